// Stand-in for the ERP's API (CDNHlmn), written from this library's calls: warehouses.
using CDNBase;

namespace CDNHlmn
{
    public interface IMagazyn
    {
        int ID { get; }
        string Symbol { get; }
    }

    public class MagazynClass : Obiekt, IMagazyn
    {
        public string Symbol { get; set; }
    }

    public class Magazyny : Kolekcja
    {
        internal Magazyny(AdoSession sesja, string progId) : base(sesja, progId, () => new MagazynClass())
        {
        }
    }
}
