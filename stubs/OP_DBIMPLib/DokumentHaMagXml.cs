// Stand-in for the ERP's API (OP_DBIMPLib), written from this library's calls: the XML import of
// warehouse documents. CzytajXml loads the file (a missing or malformed file fails with the IO or
// XML exception) and keeps what it read in the company's database, where Wczytane lists it.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using CDNBase;

namespace OP_DBIMPLib
{
    public interface IDokumentHaMagXml
    {
        ILogin Login { get; set; }
        void CzytajXml(string file, string transform);
    }

    public class DokumentHaMagXmlClass : IDokumentHaMagXml
    {
        private const string Tabela = "DBImp.DokumentHaMagXml";

        public ILogin Login { get; set; }
        public string Plik { get; private set; }
        public string Transformata { get; private set; }
        public XmlDocument Xml { get; private set; }

        public void CzytajXml(string file, string transform)
        {
            if (!(Login is Zalogowanie zalogowanie))
                throw new COMException("Brak zalogowania do firmy");
            var xml = new XmlDocument();
            xml.Load(file);
            Plik = file;
            Transformata = transform;
            Xml = xml;
            lock (zalogowanie.Baza)
                zalogowanie.Baza.Tabela(Tabela).Add(this);
        }

        // The imports read in the company the login is bound to.
        public static IList<DokumentHaMagXmlClass> Wczytane(ILogin login)
        {
            return ((Zalogowanie)login).Baza.Tabela(Tabela).Cast<DokumentHaMagXmlClass>().ToList();
        }
    }
}
