// Stand-in for the ERP's API (CDNHlmn), written from this library's calls: document lines, their
// attributes and deliveries. Values are kept as written; nothing is recalculated.
using System;
using System.Linq;
using CDNBase;

namespace CDNHlmn
{
    public interface IElementHaMag
    {
        int ID { get; }
        ICollection Atrybuty { get; }
        ICollection Dostawy { get; }
        decimal Cena0 { get; set; }
        decimal Cena0WD { get; set; }
        decimal CenaWWD { get; set; }
        decimal CenaWWDPogl { get; }
        int Flaga { get; set; }
        double Ilosc { get; set; }
        double IloscJM { get; set; }
        string JM { get; set; }
        CDNHeal.Kategoria Kategoria { get; set; }
        int NumerCeny { get; set; }
        double Rabat { get; set; }
        decimal Stawka { get; set; }
        string SymbolWaluty { get; set; }
        int TowarID { get; set; }
        string TowarKod { get; set; }
        string TowarOpis { get; set; }
        decimal Wartosc { get; }
        decimal WartoscBrutto { get; set; }
        decimal WartoscNetto { get; set; }
        void UstawNazweTowaru(string nazwa);
        void WywolajPrzeliczAgregaty();
    }

    public interface ElementHaMag : IElementHaMag
    {
    }

    public class ElementHaMagClass : Obiekt, ElementHaMag
    {
        private readonly Baza baza;
        private int towarID;
        private string towarKod;

        internal ElementHaMagClass(Baza baza)
        {
            this.baza = baza;
        }

        public ICollection Atrybuty { get; } = new Kolekcja(() => new ElementAtrybutClass());
        public ICollection Dostawy { get; } = new Kolekcja(() => new DostawaElemClass());
        public decimal Cena0 { get; set; }
        public decimal Cena0WD { get; set; }
        public decimal CenaWWD { get; set; }
        public decimal CenaWWDPogl { get; set; }
        public int Flaga { get; set; }
        public double Ilosc { get; set; }
        public double IloscJM { get; set; }
        public string JM { get; set; }
        public CDNHeal.Kategoria Kategoria { get; set; }
        public int NumerCeny { get; set; }
        public double Rabat { get; set; }
        public decimal Stawka { get; set; }
        public string SymbolWaluty { get; set; }

        // TowarID and TowarKod name the line's article: setting one takes the other from the
        // company's article card, where there is one.
        public int TowarID
        {
            get => towarID;
            set
            {
                towarID = value;
                towarKod = Karta(t => t.ID == value)?.Kod ?? towarKod;
            }
        }

        public string TowarKod
        {
            get => towarKod;
            set
            {
                towarKod = value;
                towarID = Karta(t => string.Equals(t.Kod, value, StringComparison.OrdinalIgnoreCase))?.ID ?? towarID;
            }
        }

        public string TowarNazwa { get; set; }
        public string TowarOpis { get; set; }
        public decimal Wartosc { get; set; }
        public decimal WartoscBrutto { get; set; }
        public decimal WartoscNetto { get; set; }

        public void UstawNazweTowaru(string nazwa)
        {
            TowarNazwa = nazwa;
        }

        private CDNTwrb1.TowarClass Karta(Func<CDNTwrb1.TowarClass, bool> warunek)
        {
            return baza.Tabela("CDN.Towary").OfType<CDNTwrb1.TowarClass>().FirstOrDefault(warunek);
        }

        // The stand-in keeps the values as written: there is nothing to recalculate.
        public void WywolajPrzeliczAgregaty()
        {
        }
    }

    public class ElementAtrybutClass : Obiekt
    {
        public string Kod { get; set; }
        public string Wartosc { get; set; }

        // The stand-in checks nothing of the ERP's attribute rules.
        public void Verify()
        {
        }
    }

    public interface IDostawaElem
    {
        double Ilosc { get; set; }
        string Cecha1_Kod { get; }
        string Cecha2_Kod { get; }
        string Cecha3_Kod { get; }
        string Cecha4_Kod { get; }
        string Cecha5_Kod { get; }
        string Cecha6_Kod { get; }
        string Cecha7_Kod { get; }
        string Cecha8_Kod { get; }
        string Cecha9_Kod { get; }
        string Cecha10_Kod { get; }
        string Cecha1_Wartosc { get; set; }
        string Cecha2_Wartosc { get; set; }
        string Cecha3_Wartosc { get; set; }
        string Cecha4_Wartosc { get; set; }
        string Cecha5_Wartosc { get; set; }
        string Cecha6_Wartosc { get; set; }
        string Cecha7_Wartosc { get; set; }
        string Cecha8_Wartosc { get; set; }
        string Cecha9_Wartosc { get; set; }
        string Cecha10_Wartosc { get; set; }
        DateTime Cecha1_WartoscD { get; set; }
        DateTime Cecha2_WartoscD { get; set; }
        DateTime Cecha3_WartoscD { get; set; }
        DateTime Cecha4_WartoscD { get; set; }
        DateTime Cecha5_WartoscD { get; set; }
        DateTime Cecha6_WartoscD { get; set; }
        DateTime Cecha7_WartoscD { get; set; }
        DateTime Cecha8_WartoscD { get; set; }
        DateTime Cecha9_WartoscD { get; set; }
        DateTime Cecha10_WartoscD { get; set; }
    }

    // The feature codes (CechaN_Kod) are the host's delivery feature definitions: empty here
    // unless set.
    public class DostawaElemClass : Obiekt, IDostawaElem
    {
        public double Ilosc { get; set; }
        public string Cecha1_Kod { get; set; } = "";
        public string Cecha2_Kod { get; set; } = "";
        public string Cecha3_Kod { get; set; } = "";
        public string Cecha4_Kod { get; set; } = "";
        public string Cecha5_Kod { get; set; } = "";
        public string Cecha6_Kod { get; set; } = "";
        public string Cecha7_Kod { get; set; } = "";
        public string Cecha8_Kod { get; set; } = "";
        public string Cecha9_Kod { get; set; } = "";
        public string Cecha10_Kod { get; set; } = "";
        public string Cecha1_Wartosc { get; set; }
        public string Cecha2_Wartosc { get; set; }
        public string Cecha3_Wartosc { get; set; }
        public string Cecha4_Wartosc { get; set; }
        public string Cecha5_Wartosc { get; set; }
        public string Cecha6_Wartosc { get; set; }
        public string Cecha7_Wartosc { get; set; }
        public string Cecha8_Wartosc { get; set; }
        public string Cecha9_Wartosc { get; set; }
        public string Cecha10_Wartosc { get; set; }
        public DateTime Cecha1_WartoscD { get; set; }
        public DateTime Cecha2_WartoscD { get; set; }
        public DateTime Cecha3_WartoscD { get; set; }
        public DateTime Cecha4_WartoscD { get; set; }
        public DateTime Cecha5_WartoscD { get; set; }
        public DateTime Cecha6_WartoscD { get; set; }
        public DateTime Cecha7_WartoscD { get; set; }
        public DateTime Cecha8_WartoscD { get; set; }
        public DateTime Cecha9_WartoscD { get; set; }
        public DateTime Cecha10_WartoscD { get; set; }
    }
}
