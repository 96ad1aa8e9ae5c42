// Stand-in for the ERP's API (CDNHeal), written from this library's calls: customers.
using CDNBase;

namespace CDNHeal
{
    public interface IPodmiot
    {
        int ID { get; }
        string Email { get; }
    }

    public interface IKontrahent
    {
        IWaluta Waluta { get; }
        int Algorytm { get; }
        CDNHlmn.IAdres Adres { get; }
        string Nazwa1 { get; }
        string Nazwa2 { get; }
    }

    public interface IWaluta
    {
        string Symbol { get; }
    }

    public class KontrahentClass : Obiekt, IKontrahent, IPodmiot
    {
        public string Kod { get; set; }
        public string Nip { get; set; }
        public string Email { get; set; }
        public int Algorytm { get; set; }
        public IWaluta Waluta { get; } = new WalutaClass();
        public CDNHlmn.IAdres Adres { get; } = new CDNHlmn.Adres();
        public string Nazwa1 { get; set; }
        public string Nazwa2 { get; set; }
    }

    public class WalutaClass : IWaluta
    {
        public string Symbol { get; set; }
    }
}
