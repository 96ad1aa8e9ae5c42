// Stand-in for the ERP's API (CDNTwrb1), written from this library's calls: stored files and
// their links to articles. DodajPlik reads the file's content into the object.
using System.IO;
using CDNBase;

namespace CDNTwrb1
{
    public interface IDanaBinarna
    {
        int ID { get; }
        string Nazwa { get; set; }
        string NazwaPliku { get; set; }
        void DodajPlik(string path);
    }

    public class DanaBinarnaClass : Obiekt, IDanaBinarna
    {
        public string Nazwa { get; set; }
        public string NazwaPliku { get; set; }
        public byte[] Dane { get; set; }

        public void DodajPlik(string path)
        {
            Dane = File.ReadAllBytes(path);
        }
    }

    public interface IDaneBinarneLink
    {
        int DABID { get; set; }
        string NazwaPliku { get; set; }
        int WBazie { get; set; }
        int Typ { get; set; }
        int FileMode { get; set; }
        int ESklep { get; set; }
    }

    public class DaneBinarneLinkClass : Obiekt, IDaneBinarneLink
    {
        public int DABID { get; set; }
        public string NazwaPliku { get; set; }
        public int WBazie { get; set; }
        public int Typ { get; set; }
        public int FileMode { get; set; }
        public int ESklep { get; set; }
    }
}
