// Stand-in for the ERP's API (CDNHeal), written from this library's calls: categories, document
// definitions, numerators, exchange rate types and the KPR/RYC enums.
using CDNBase;

namespace CDNHeal
{
    public interface Kategoria
    {
    }

    public class KategoriaClass : Obiekt, Kategoria
    {
        public string KodSzczegol { get; set; }
        public int Typ { get; set; }
    }

    public interface DefinicjaDokumentu
    {
    }

    public class DefinicjaDokumentuClass : Obiekt, DefinicjaDokumentu
    {
    }

    // A document's numerator: the library sets its properties by name.
    public class Numerator
    {
        public int NumerNr { get; set; }
        public string Rejestr { get; set; }
        public DefinicjaDokumentu DefinicjaDokumentu { get; set; }
    }

    public interface TypKursuWaluty
    {
    }

    public class TypKursuWalutyClass : Obiekt, TypKursuWaluty
    {
    }

    public class TypyKursowWalut : Kolekcja
    {
        internal TypyKursowWalut(AdoSession sesja, string progId) : base(sesja, progId, () => new TypKursuWalutyClass())
        {
        }
    }

    public enum KPR
    {
    }

    public enum RYC
    {
    }
}
