// Stand-in for the ERP's API (CDNTwrb1), written from this library's calls: article groups.
// A group's GIDNumer is its ID, given on Save.
using CDNBase;

namespace CDNTwrb1
{
    public interface ITwrGrupa
    {
        int GIDNumer { get; }
        string Kod { get; set; }
        string Nazwa { get; set; }
        int GROFirma { get; set; }
        int GROLp { get; set; }
        int GROTyp { get; set; }
        int GRONumer { get; set; }
    }

    public class TwrGrupaClass : Obiekt, ITwrGrupa
    {
        public int GIDNumer => ID;
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public int GROFirma { get; set; }
        public int GROLp { get; set; }
        public int GROTyp { get; set; }
        public int GRONumer { get; set; }
    }

    public class TwrGrupy : Kolekcja
    {
        internal TwrGrupy(AdoSession sesja, string progId) : base(sesja, progId, () => new TwrGrupaClass())
        {
        }
    }
}
