// Stand-in for the ERP's API (CDNTwrb1), written from this library's calls: attribute
// definitions and the attributes of documents and articles.
using CDNBase;

namespace CDNTwrb1
{
    public interface IDefAtrybut
    {
        int ID { get; }
    }

    public interface DefAtrybut : IDefAtrybut
    {
        string Kod { get; set; }
        string Nazwa { get; set; }
    }

    public class DefAtrybutClass : Obiekt, DefAtrybut
    {
        public string Kod { get; set; }
        public string Nazwa { get; set; }
    }

    public interface IDokAtrybut
    {
        int DeAID { get; set; }
        string Wartosc { get; set; }
    }

    public class DokAtrybutClass : Obiekt, IDokAtrybut
    {
        public int DeAID { get; set; }
        public string Wartosc { get; set; }
    }

    public interface ITwrAtrybut
    {
        int DeAID { get; set; }
        string Wartosc { get; set; }
        int CzyDrukowac { get; set; }
        int CzyPrzenosic { get; set; }
        int DABID { get; set; }
    }

    public class TwrAtrybutClass : Obiekt, ITwrAtrybut
    {
        public int DeAID { get; set; }
        public string Wartosc { get; set; }
        public int CzyDrukowac { get; set; }
        public int CzyPrzenosic { get; set; }
        public int DABID { get; set; }
    }
}
