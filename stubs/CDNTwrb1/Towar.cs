// Stand-in for the ERP's API (CDNTwrb1), written from this library's calls: article cards.
// A new card has the price rows 1-5 (the host's default price types) and otherwise keeps what is
// written to it.
using CDNBase;

namespace CDNTwrb1
{
    public enum ITowarTypy
    {
        Usluga = 0,
        Towar = 1,
    }

    public interface ITowar
    {
        int ID { get; }
        string Akronim { get; }
        ICollection Atrybuty { get; }
        ICollection Ceny { get; }
        ICollection Grupy { get; }
        ICollection RecepturyColl { get; }
        ICollection Zalaczniki { get; }
        int DostawcaID { get; set; }
        string EAN { get; set; }
        int EdycjaNazwy { get; set; }
        int EdycjaOpisu { get; set; }
        string Grupa { get; set; }
        string JM { get; set; }
        int KV7ID { get; set; }
        string Kod { get; set; }
        string KodDostawcy { get; set; }
        int KopiujOpis { get; set; }
        string Nazwa { get; set; }
        int NumerCeny { get; set; }
        string NumerKat { get; set; }
        string Opis { get; set; }
        int PrdID { get; set; }
        string ProducentKod { get; set; }
        int Produkt { get; set; }
        string SWW { get; set; }
        int SplitPay { get; set; }
        decimal Stawka { get; set; }
        decimal StawkaZak { get; set; }
        string StawkaVat { get; set; }
        string StawkaVatZak { get; set; }
        int TwGGIDNumer { get; set; }
        int Typ { get; set; }
        double WagaKG { get; set; }
    }

    public class TowarClass : Obiekt, ITowar
    {
        public TowarClass()
        {
            for (int numer = 1; numer <= 5; numer++)
                ((CenaClass)Ceny.AddNew()).Numer = numer;
        }

        public string Akronim { get; set; }
        public ICollection Atrybuty { get; } = new Kolekcja(() => new TwrAtrybutClass());
        public ICollection Ceny { get; } = new Kolekcja(() => new CenaClass());
        public ICollection Grupy { get; } = new Kolekcja(() => new TwrGrupaTowaruClass());
        public ICollection RecepturyColl { get; } = new Kolekcja(() => new RecepturaClass());
        public ICollection Zalaczniki { get; } = new Kolekcja(() => new DaneBinarneLinkClass());
        public int DostawcaID { get; set; }
        public string EAN { get; set; }
        public int EdycjaNazwy { get; set; }
        public int EdycjaOpisu { get; set; }
        public string Grupa { get; set; }
        public string JM { get; set; }
        public int KV7ID { get; set; }
        public string Kod { get; set; }
        public string KodDostawcy { get; set; }
        public int KopiujOpis { get; set; }
        public string Nazwa { get; set; }
        public int NumerCeny { get; set; }
        public string NumerKat { get; set; }
        public string Opis { get; set; }
        public int PrdID { get; set; }
        public string ProducentKod { get; set; }
        public int Produkt { get; set; }
        public string SWW { get; set; }
        public int SplitPay { get; set; }
        public decimal Stawka { get; set; }
        public decimal StawkaZak { get; set; }
        public string StawkaVat { get; set; }
        public string StawkaVatZak { get; set; }
        public int TwGGIDNumer { get; set; }
        public int Typ { get; set; }
        public double WagaKG { get; set; }
    }

    public class Towary : Kolekcja
    {
        internal Towary(AdoSession sesja, string progId) : base(sesja, progId, () => new TowarClass())
        {
        }
    }

    public class Rabaty : Kolekcja
    {
        internal Rabaty(AdoSession sesja, string progId) : base(sesja, progId, () => new RabatClass())
        {
        }
    }

    public class RabatClass : Obiekt
    {
    }

    // A group the card belongs to, by its path.
    public class TwrGrupaTowaruClass : Obiekt
    {
        public string Sciezka { get; set; }
    }

    public interface ICena
    {
        decimal Wartosc { get; set; }
        decimal Marza { get; set; }
    }

    public interface Cena : ICena
    {
    }

    public class CenaClass : Obiekt, Cena
    {
        public int Numer { get; set; }
        public decimal Wartosc { get; set; }
        public decimal Marza { get; set; }
    }

    public interface IReceptura
    {
        double Ilosc { get; set; }
        string JM { get; set; }
        string Kod { get; set; }
        ICollection Skladniki { get; }
    }

    public class RecepturaClass : Obiekt, IReceptura
    {
        public double Ilosc { get; set; }
        public string JM { get; set; }
        public string Kod { get; set; }
        public ICollection Skladniki { get; } = new Kolekcja(() => new SkladnikRecepturyClass());
    }

    public interface ISkladnikReceptury
    {
        ITowar Towar { get; set; }
        double IloscJM { get; set; }
    }

    public class SkladnikRecepturyClass : Obiekt, ISkladnikReceptury
    {
        public ITowar Towar { get; set; }
        public double IloscJM { get; set; }
    }
}
