// Stand-in for the ERP's print engine, written from this library's calls: layouts (Wydruk), the
// default layout of a print procedure (ManagerWydrukow) and print devices. Exporting writes a small
// text file at the path given, made from the layout, its filter and the dynamic variables; nothing
// is rendered, and the stand-in has no printer and no preview.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using Optima.Common.Logic.DynamicParametersLanguage;

namespace Optima.Common.Logic.Wydruki
{
    public enum TypWydruku { Crystal, GenRap, SPrint }

    public enum WydrukTypOkna { ModalnePokazqGenerujqAnuluj }

    public enum RodzajWydruku { Format }

    public enum RodzajeWydrukow { FormatWydruku, RaportBazodanowy }

    public enum UrzadzenieWydrukuTyp { Podglad, Drukarka }

    public enum UrzadzenieWydrukuFormatEksportu { Pdf }

    public class CacheWydrukow { }

    public class Wydruk
    {
        // Variables given to the layout before it runs (ManagerWydrukow.DodajZmienneDynamiczne).
        internal readonly Dictionary<string, DynamicVariable> ZmienneDynamiczne = new Dictionary<string, DynamicVariable>();

        public Wydruk(bool standardowy, int id)
        {
            Standardowy = standardowy;
            ID = id;
        }

        public int ID { get; }
        public bool Standardowy { get; }
        public int IloscKopii { get; set; } = 1;
        // The stand-in's layouts are all Crystal layouts that open in a preview by default.
        public TypWydruku Typ => TypWydruku.Crystal;
        public UrzadzenieWydrukuTyp DomyslnyTypUrzadzenia => UrzadzenieWydrukuTyp.Podglad;
        public WydrukTypOkna TypOkna { get; set; }
        public int GenRapReportType { get; set; }
        public string GenRapNewReportInitObjects { get; set; }
        public string GenRapContextAttribute { get; set; }
        public string FiltrAplikacji { get; set; }

        public void EksportujDoPliku(UrzadzenieWydrukuFormatEksportu format, string sciezka, IDictionary<string, DynamicVariable> zmienne)
        {
            var tekst = new StringBuilder();
            tekst.AppendLine(string.Format("Wydruk {0} ({1}, {2}), eksport {3}", ID, Standardowy ? "standardowy" : "własny", Typ, format));
            tekst.AppendLine("Filtr: " + FiltrAplikacji);
            tekst.AppendLine("Kopie: " + IloscKopii);
            var wszystkie = new Dictionary<string, DynamicVariable>(ZmienneDynamiczne);
            if (zmienne != null)
                foreach (var z in zmienne)
                    wszystkie[z.Key] = z.Value;
            foreach (var z in wszystkie.Values)
                tekst.AppendLine(z.ToString());
            File.WriteAllText(sciezka, tekst.ToString());
        }

        public void Wykonaj(IDictionary<string, DynamicVariable> zmienne, IList<object> zaznaczenia) => throw BrakUrzadzenia();

        public void Wykonaj(UrzadzenieWydruku urzadzenie, IDictionary<string, DynamicVariable> zmienne, IList<object> zaznaczenia) => throw BrakUrzadzenia();

        public void Podgladaj(IDictionary<string, DynamicVariable> zmienne, IList<object> zaznaczenia) => throw BrakUrzadzenia();

        public void Drukuj(IDictionary<string, DynamicVariable> zmienne, IList<object> zaznaczenia) => throw BrakUrzadzenia();

        public void Drukuj(short iloscKopii, IDictionary<string, DynamicVariable> zmienne, IList<object> zaznaczenia) => throw BrakUrzadzenia();

        public void Drukuj(string drukarka, IDictionary<string, DynamicVariable> zmienne, IList<object> zaznaczenia) => throw BrakUrzadzenia();

        public void Drukuj(string drukarka, short iloscKopii, IDictionary<string, DynamicVariable> zmienne, IList<object> zaznaczenia) => throw BrakUrzadzenia();

        private static NotSupportedException BrakUrzadzenia()
        {
            return new NotSupportedException("The print engine stand-in has no printer and no preview; it only exports to a file.");
        }
    }

    public class ManagerWydrukow
    {
        private readonly ProcedureId procedura;
        private readonly Dictionary<string, DynamicVariable> zmienne = new Dictionary<string, DynamicVariable>();

        // The stand-in has one default layout per procedure, a standard one numbered after the
        // procedure, whatever the context, kind and cache.
        public ManagerWydrukow(ProcedureId procedura, int kontekst, RodzajeWydrukow rodzaj, CacheWydrukow cache)
        {
            this.procedura = procedura;
        }

        public void DodajZmienneDynamiczne(IDictionary<string, DynamicVariable> zmienneDynamiczne)
        {
            foreach (var z in zmienneDynamiczne)
                zmienne[z.Key] = z.Value;
        }

        public Wydruk DomyslnyWydruk
        {
            get
            {
                var wydruk = new Wydruk(true, (int)procedura);
                foreach (var z in zmienne)
                    wydruk.ZmienneDynamiczne[z.Key] = z.Value;
                return wydruk;
            }
        }
    }

    public class UrzadzenieWydruku
    {
        public UrzadzenieWydruku(UrzadzenieWydrukuTyp typ, UrzadzenieWydrukuParametry parametry)
        {
            Typ = typ;
            Parametry = parametry;
        }

        internal UrzadzenieWydrukuTyp Typ { get; }
        internal UrzadzenieWydrukuParametry Parametry { get; }
    }

    public class UrzadzenieWydrukuParametry
    {
        public UrzadzenieWydrukuParametry(UrzadzenieWydrukuParametryPodgladu podglad) { Podglad = podglad; }

        public UrzadzenieWydrukuParametry(UrzadzenieWydrukuParametryDrukarki drukarka) { Drukarka = drukarka; }

        internal UrzadzenieWydrukuParametryPodgladu Podglad { get; }
        internal UrzadzenieWydrukuParametryDrukarki Drukarka { get; }
    }

    public class UrzadzenieWydrukuParametryPodgladu
    {
        public bool ZKopiami { get; set; }
    }

    public class UrzadzenieWydrukuParametryDrukarki
    {
        public UrzadzenieWydrukuParametryDrukarki(PrinterSettings ustawienia) { Ustawienia = ustawienia; }

        internal PrinterSettings Ustawienia { get; }
    }
}
