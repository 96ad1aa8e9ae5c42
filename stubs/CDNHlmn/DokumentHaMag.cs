// Stand-in for the ERP's API (CDNHlmn), written from this library's calls: warehouse and sales
// documents. Save gives a new document its ID and a plain full number "<TypDokumentu>/<ID>".
using System;
using CDNBase;

namespace CDNHlmn
{
    public interface IDokumentHaMag
    {
        int ID { get; }
        ICollection Atrybuty { get; }
        ICollection Elementy { get; }
        int Bufor { get; set; }
        DateTime DataDok { get; set; }
        DateTime DataKur { get; set; }
        DateTime DataSprzedazy { get; set; }
        DateTime DataWys { get; set; }
        int FVMarza { get; set; }
        int FVMarzaRodzaj { get; set; }
        OP_KASBOLib.FormaPlatnosci FormaPlatnosci { get; set; }
        CDNHeal.Kategoria Kategoria { get; set; }
        int Korekta { get; }
        double KursL { get; set; }
        int KursM { get; set; }
        int MagazynDocelowyID { get; set; }
        int MagazynZrodlowyID { get; set; }
        string NrListuPrzewozowego { get; set; }
        string NumerObcy { get; set; }
        string NumerPelny { get; }
        CDNHeal.Numerator Numerator { get; }
        IAdres OdbAdres { get; }
        int OdbID { get; set; }
        string OdbNazwa1 { get; set; }
        string OdbNazwa2 { get; set; }
        string OdbNazwa3 { get; set; }
        string OdbNipKraj { get; set; }
        INumerNIP OdbNumerNIP { get; }
        string OdbTelefon { get; set; }
        CDNHeal.IPodmiot Odbiorca { get; set; }
        string Odebral { get; set; }
        CDNHeal.IPodmiot Platnik { get; set; }
        IAdres PodAdres { get; }
        string PodNazwa1 { get; set; }
        string PodNazwa2 { get; set; }
        string PodNazwa3 { get; set; }
        INumerNIP PodNumerNIP { get; }
        CDNHeal.IPodmiot Podmiot { get; set; }
        int Rodzaj { get; set; }
        DateTime Termin { get; set; }
        int TrybNettoVAT { get; set; }
        int TypDokumentu { get; set; }
        CDNHeal.TypKursuWaluty TypKursuWaluty { get; set; }
        int TypNB { get; set; }
        string Uwagi { get; set; }
        string WalutaSymbol { get; set; }
        int ZwrID { get; }
        int BlokadaGeneracjiPlatnosciPrzyZapisie(int blokada);
    }

    public interface DokumentHaMag : IDokumentHaMag
    {
    }

    public class DokumentHaMagClass : Obiekt, DokumentHaMag
    {
        internal DokumentHaMagClass(Baza baza)
        {
            Elementy = new Kolekcja(() => new ElementHaMagClass(baza));
        }

        public ICollection Atrybuty { get; } = new Kolekcja(() => new CDNTwrb1.DokAtrybutClass());
        public ICollection Elementy { get; }
        public int Bufor { get; set; }
        public DateTime DataDok { get; set; } = DateTime.Today;
        public DateTime DataKur { get; set; } = DateTime.Today;
        public DateTime DataSprzedazy { get; set; } = DateTime.Today;
        public DateTime DataWys { get; set; } = DateTime.Today;
        public int FVMarza { get; set; }
        public int FVMarzaRodzaj { get; set; }
        public OP_KASBOLib.FormaPlatnosci FormaPlatnosci { get; set; }
        public CDNHeal.Kategoria Kategoria { get; set; }
        public int Korekta { get; set; }
        public double KursL { get; set; } = 1;
        public int KursM { get; set; } = 1;
        public int MagazynDocelowyID { get; set; }
        public int MagazynZrodlowyID { get; set; }
        public string NrListuPrzewozowego { get; set; }
        public string NumerObcy { get; set; }
        public string NumerPelny { get; set; }
        public CDNHeal.Numerator Numerator { get; } = new CDNHeal.Numerator();
        public IAdres OdbAdres { get; } = new Adres();
        public int OdbID { get; set; }
        public string OdbNazwa1 { get; set; }
        public string OdbNazwa2 { get; set; }
        public string OdbNazwa3 { get; set; }
        public string OdbNipKraj { get; set; }
        public INumerNIP OdbNumerNIP { get; } = new NumerNIP();
        public string OdbTelefon { get; set; }
        public CDNHeal.IPodmiot Odbiorca { get; set; } = new CDNHeal.KontrahentClass();
        public string Odebral { get; set; }
        public CDNHeal.IPodmiot Platnik { get; set; } = new CDNHeal.KontrahentClass();
        public IAdres PodAdres { get; } = new Adres();
        public string PodNazwa1 { get; set; }
        public string PodNazwa2 { get; set; }
        public string PodNazwa3 { get; set; }
        public INumerNIP PodNumerNIP { get; } = new NumerNIP();
        public CDNHeal.IPodmiot Podmiot { get; set; } = new CDNHeal.KontrahentClass();
        public int Rodzaj { get; set; }
        public DateTime Termin { get; set; } = DateTime.Today;
        public int TrybNettoVAT { get; set; }
        public int TypDokumentu { get; set; }
        public CDNHeal.TypKursuWaluty TypKursuWaluty { get; set; }
        public int TypNB { get; set; }
        public string Uwagi { get; set; }
        public string WalutaSymbol { get; set; } = "PLN";
        public int ZwrID { get; set; }
        // The stand-in generates no payments, so there is nothing to block.
        public int BlokadaGeneracjiPlatnosciPrzyZapisie(int blokada)
        {
            return 0;
        }

        internal override void Zapisany()
        {
            if (string.IsNullOrEmpty(NumerPelny))
                NumerPelny = TypDokumentu + "/" + ID;
        }
    }

    public class DokumentyHaMag : Kolekcja
    {
        internal DokumentyHaMag(AdoSession sesja, string progId) : base(sesja, progId, () => new DokumentHaMagClass(sesja.Baza))
        {
        }

        public new IDokumentHaMag this[object filter] => (IDokumentHaMag)base[filter];
    }

    public interface IAdres
    {
        string Kraj { get; set; }
        string Ulica { get; set; }
        string KodPocztowyZKreska { get; set; }
        string Miasto { get; set; }
        string Wojewodztwo { get; set; }
        string NrDomu { get; set; }
        string NrLokalu { get; set; }
        string Dodatkowe { get; set; }
    }

    public class Adres : IAdres
    {
        public string Kraj { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowyZKreska { get; set; }
        public string Miasto { get; set; }
        public string Wojewodztwo { get; set; }
        public string NrDomu { get; set; }
        public string NrLokalu { get; set; }
        public string Dodatkowe { get; set; }
    }

    public interface INumerNIP
    {
        string Nip { get; set; }
        string NipE { get; set; }
    }

    public class NumerNIP : INumerNIP
    {
        public string Nip { get; set; }
        public string NipE { get; set; }
    }
}
