/*
 * Renders Optima print layouts (Wydruk) to PDF files through the Optima print API and returns
 * their bytes. For invoices, the document is loaded through the static ZenneRelService.ilogin
 * session, and its fields become dynamic variables for the layout. The layout is either the given
 * print id or the default chosen by ManagerWydrukow, and it goes to DoPrint in Export mode, which
 * writes a PDF with a GUID name. The WithLock wrappers take a named system mutex around the whole
 * cycle of generating, reading and deleting the file. GetDefaultPrintByDocId reports which default
 * layout applies to a given document.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using CDNHlmn;
using Optima.Common;
using Optima.Common.Logic.Wydruki;
using Optima.Common.View.WinForms.Wydruki;
using Optima.Common.Logic.DynamicParametersLanguage;

namespace ZenneRel.Print { 
    public class WelbelioOptimaConnectPrintService
    {
        /// <summary>
        /// Set only by the constructor that takes a service. GenerateInvoicePrintPDFWithLock calls
        /// TraNagDocumentExists on it, so that method needs an instance built with a service.
        /// </summary>
        private ZenneRelService _optimaConnectService;
        public WelbelioOptimaConnectPrintService() {}

        public WelbelioOptimaConnectPrintService(ZenneRelService optimaService)
        {
            _optimaConnectService = optimaService;
        }

        #region Print methods

        /// <summary>
        /// Selects the output branch in DoPrint. The public methods in this class pass only Export.
        /// </summary>
        private enum PrintDeviceType
        {
            Default = 0,
            DefaultPrinter = 1,
            DefualtPrinterWithCopy = 2,
            OtherPrinter = 3,
            OtherPrinterWithCopy = 4,
            Preview = 5,
            PreviewWithCopy = 6,
            Export = 7
        }

        /// <summary>
        /// Sets generatedFilePath to the exported PDF path, or leaves it empty when DoPrint exports
        /// nothing for the layout type. exportFilePath is a directory, not a file name.
        /// </summary>
        public void GenerateInvoicePrintPDF(int documentId, string exportFilePath, int? optimaPrintId, bool isStandard, out string generatedFilePath)
        {
            generatedFilePath = string.Empty;

            ProcedureId procedureId = ProcedureId.FakturaSprzedazy;
            // Loads the document with the same TrN_TrNID filter that is later applied to the
            // layout. The fields read below come from this object.
            DokumentHaMag doc = (DokumentHaMag)ZenneRelService.ilogin.CreateSession().CreateObject("CDN.DokumentyHaMag", "TrN_TrNID = " + documentId.ToString());

            // Uses the primary key number unless it is blank or "0", and in that case falls back
            // to HASPKeyNumberEx. The result appears in CDN_Aplikacja.
            string hasp = ZenneRelService.ilogin.Application.HASPKeyNumber.ToString();
            if (string.IsNullOrWhiteSpace(hasp) || hasp == "0")
                 hasp = ZenneRelService.ilogin.Application.HASPKeyNumberEx.ToString();
            string appVersionSubtext = string.Format(", v. {0}", ZenneRelService.AppVersion);

            // Dictionary.Add throws on a duplicate key. Each key must therefore be added once,
            // which is why the two correction branches below must stay mutually exclusive.
            IDictionary<string, DynamicVariable> _zmienneDyn = new Dictionary<string, DynamicVariable>();
            _zmienneDyn.Add("FVMarza", new DynamicVariable("FVMarza", doc.FVMarza, DynamicVariableValueType.Integer));
            // Empty for PLN, otherwise the document's currency symbol, e.g. "EUR".
            _zmienneDyn.Add("SymbolWal", new DynamicVariable("SymbolWal", doc.WalutaSymbol == "PLN" ? string.Empty : doc.WalutaSymbol));
            _zmienneDyn.Add("TrNID", new DynamicVariable("TrNID", documentId, DynamicVariableValueType.Integer, DynamicVariableValueRange.AfterLoad));
            _zmienneDyn.Add("CDN_Tekst1", new DynamicVariable("CDN_Tekst1", "Faktura sprzedaży", DynamicVariableValueType.String, DynamicVariableValueRange.AfterLoad));
            _zmienneDyn.Add("EMAIL_TO", new DynamicVariable("EMAIL_TO", doc.Podmiot.Email, DynamicVariableValueType.String, DynamicVariableValueRange.AfterLoad));
            _zmienneDyn.Add("EMAIL_ATTACHFILEPREFIX", new DynamicVariable("EMAIL_ATTACHFILEPREFIX", doc.NumerPelny, DynamicVariableValueType.String, DynamicVariableValueRange.AfterLoad));
            _zmienneDyn.Add("TrN_TrNId", new DynamicVariable("TrN_TrNId", documentId , DynamicVariableValueType.Integer, DynamicVariableValueRange.AfterLoad));
            _zmienneDyn.Add("Identyfikator", new DynamicVariable("Identyfikator", documentId, DynamicVariableValueType.Integer, DynamicVariableValueRange.AfterLoad));


            // Type 302 is the type that GetProcedureIdByDocType maps to FakturaSprzedazy. Korekta
            // 1, 2 or 3 adds these variables, with IDENTYFIKATOR_FA taken from ZwrID.
            if (doc.TypDokumentu == 302 && (doc.Korekta == 1 || doc.Korekta == 2 || doc.Korekta == 3))
            {
                _zmienneDyn.Add("IDENTYFIKATOR_FA", new DynamicVariable("IDENTYFIKATOR_FA", doc.ZwrID, DynamicVariableValueType.Integer, DynamicVariableValueRange.AfterLoad));
                _zmienneDyn.Add("CDN_TYTULFAKTURYKRAJOWEJ", new DynamicVariable("CDN_TYTULFAKTURYKRAJOWEJ", "Faktura VAT", DynamicVariableValueType.String, DynamicVariableValueRange.AfterLoad));
                _zmienneDyn.Add("CDN_TYTULFAKTURYPOZAUNIJNEJ", new DynamicVariable("CDN_TYTULFAKTURYPOZAUNIJNEJ", "Faktura eksportowa", DynamicVariableValueType.String, DynamicVariableValueRange.AfterLoad));
                _zmienneDyn.Add("DRUKOWACMPP", new DynamicVariable("DRUKOWACMPP", 0, DynamicVariableValueType.Integer, DynamicVariableValueRange.AfterLoad));
                _zmienneDyn.Add("CDN_DANEJEDNOSTKISAMORZADOWEJNAWYDRUKU", new DynamicVariable("CDN_DANEJEDNOSTKISAMORZADOWEJNAWYDRUKU", true, DynamicVariableValueType.Bool, DynamicVariableValueRange.AfterLoad));

            }

            // Korekta 7 cannot also be 1 to 3, so this branch never runs together with the one
            // above. Keys such as DRUKOWACMPP are therefore added only once.
            if (doc.TypDokumentu == 302 && doc.Korekta == 7)
            {
                _zmienneDyn.Add("CDN_TYTULFAKTURYKRAJOWEJ", new DynamicVariable("CDN_TYTULFAKTURYKRAJOWEJ", "Faktura VAT", DynamicVariableValueType.String, DynamicVariableValueRange.AfterLoad));
                _zmienneDyn.Add("TRN_ZWRID", new DynamicVariable("TRN_ZWRID", doc.ZwrID, DynamicVariableValueType.Integer, DynamicVariableValueRange.AfterLoad));
                _zmienneDyn.Add("CZYELEMENTYZORGINALNEJ", new DynamicVariable("CZYELEMENTYZORGINALNEJ", false, DynamicVariableValueType.Bool, DynamicVariableValueRange.AfterLoad));
                _zmienneDyn.Add("CDN_TYTULFAKTURYPOZAUNIJNEJ", new DynamicVariable("CDN_TYTULFAKTURYPOZAUNIJNEJ", "Faktura eksportowa", DynamicVariableValueType.String, DynamicVariableValueRange.AfterLoad));
                _zmienneDyn.Add("DRUKOWACMPP", new DynamicVariable("DRUKOWACMPP", 0, DynamicVariableValueType.Integer, DynamicVariableValueRange.AfterLoad));
                _zmienneDyn.Add("CDN_DANEJEDNOSTKISAMORZADOWEJNAWYDRUKU", new DynamicVariable("CDN_DANEJEDNOSTKISAMORZADOWEJNAWYDRUKU", true, DynamicVariableValueType.Bool, DynamicVariableValueRange.AfterLoad));

            }


            // Example: AppVersion "1.2" and key 123 give "... Optima, v. 1.2, nr klucza 123". A
            // blank AppVersion drops the ", v. ..." part entirely.
            _zmienneDyn.Add("CDN_Aplikacja", new DynamicVariable("CDN_Aplikacja", string.Format("Comarch ERP Optima{0}, nr klucza {1}", string.IsNullOrWhiteSpace(ZenneRelService.AppVersion) ? "" : appVersionSubtext, hasp), DynamicVariableValueType.String, DynamicVariableValueRange.AfterLoad));
            
            Wydruk wydruk= null;
            if (optimaPrintId.HasValue)
            {
                System.Console.WriteLine(Directory.GetCurrentDirectory());

                // Builds the layout directly from the explicit id with one copy. The dynamic
                // variables reach it later, as DoPrint arguments.
                wydruk = new Wydruk(isStandard, optimaPrintId.Value);
                wydruk.IloscKopii = 1;
            }
            else
            {
                // Without an id, the default layout for FakturaSprzedazy with _kontID 1 is used.
                // GetDefaultPrint throws if none is defined.
                int _kontID = 1;
                wydruk = GetDefaultPrint(procedureId, _kontID,  RodzajWydruku.Format, _zmienneDyn);
            }

            if (wydruk.Typ == TypWydruku.GenRap)
            {
                wydruk.TypOkna = WydrukTypOkna.ModalnePokazqGenerujqAnuluj;
                wydruk.GenRapReportType = 2;
                wydruk.GenRapNewReportInitObjects = "FakturaSpr";
                wydruk.GenRapContextAttribute = procedureId.ToString();
                _zmienneDyn.Add("IDENTYFIKATOR", new DynamicVariable("Identyfikator", documentId, DynamicVariableValueType.Integer));
            }

            // Restricts the layout's data to this one document, using the same filter that loaded
            // it above.
            wydruk.FiltrAplikacji = "TrN_TrNID = " + documentId.ToString();

            // Exports a single copy. DoPrint generates the file name inside exportFilePath and
            // returns the full path.
            DoPrint(wydruk, PrintDeviceType.Export, _zmienneDyn, null, 1, null, null, exportFilePath, out generatedFilePath);
        }

        /// <summary>
        /// Passing a null print id makes GenerateInvoicePrintPDF fall back to the default invoice
        /// layout.
        /// </summary>
        public void GenerateDefaultInvoicePrintPDF(int documentId, string exportFilePath, bool isStandard, out string generatedFilePath)
        {
            GenerateInvoicePrintPDF(documentId, exportFilePath, null, isStandard, out generatedFilePath);
        }

        /// <summary>
        /// Holds the named mutex for the whole cycle: existence check, generation, reading the
        /// bytes and deleting the file. The access rule grants Everyone Modify and Synchronize, so
        /// callers in other processes and accounts can wait on the same name.
        /// </summary>
        public byte[] GenerateInvoicePrintPDFWithLock(int documentId, string exportFilePath, int? optimaPrintId, bool isStandard, string mutexName)
        {
            bool createdNew;
            var mutexSecurity = new MutexSecurity();
            mutexSecurity.AddAccessRule(new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.Modify | MutexRights.Synchronize, AccessControlType.Allow));
            // Created without initial ownership, so ownership comes only from WaitOne below, which
            // waits with no timeout.
            var mutex = new Mutex(false, mutexName, out createdNew, mutexSecurity);

            try
            {
                mutex.WaitOne();
            }
            catch (AbandonedMutexException) //happens when the whole process has terminated without releasing mutex
            {
                //no need to release - we are the ones who acquired it
            }

            // Declared before the try so the finally can delete whatever path was produced. An
            // empty path makes the delete do nothing.
            var generatedFilePath = string.Empty;
            try
            {
                // Checks that the document exists before any COM object is created or print work
                // starts.
                if (!_optimaConnectService.TraNagDocumentExists(documentId))
                    throw new Exception(string.Format("Nie znaleziono dokumentu. Id '{0}'", documentId));

                GenerateInvoicePrintPDF(documentId, exportFilePath, optimaPrintId, isStandard, out generatedFilePath);

                // If DoPrint exported nothing, the path is empty, File.Exists returns false, and
                // this throws.
                if (!File.Exists(generatedFilePath))
                    throw new Exception(string.Format("nie znaleziono wygenerowanego pliku w lokalizacji: '{0}'", generatedFilePath));

                // Reads the bytes before the finally block deletes the file.
                return File.ReadAllBytes(generatedFilePath);
            }
            finally
            {
                // The nested finally releases and disposes the mutex even when deleting the file
                // throws.
                try
                {
                    DeleteGeneratePrintFile(generatedFilePath);
                }
                finally
                {
                    //to remove lock
                    if (mutex != null)
                    {
                        mutex.ReleaseMutex();
                        mutex.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Prints any layout by id with a caller-supplied filter and no dynamic variables, and
        /// takes no lock. The generated file is always removed before the method returns or throws.
        /// </summary>
        public byte[] GeneratePrint(int printId, bool isStadardPrint, string printFilter, string exportDirectory)
        {
            if (string.IsNullOrWhiteSpace(exportDirectory))
                throw new ArgumentNullException("exportDirectory");

            var wydruk = new Wydruk(isStadardPrint, printId);
            wydruk.FiltrAplikacji = printFilter;

            var generatedPrintFilePath = string.Empty;
            try
            {
                DoPrint(wydruk, PrintDeviceType.Export, null, null, 1, null, null, exportDirectory, out generatedPrintFilePath);

                // Same as in the invoice path: an empty path means nothing was exported, and this
                // throws.
                if (!File.Exists(generatedPrintFilePath))
                    throw new FileNotFoundException($"Nie znaleziono wygenerowanego pliku wydruku w lokalizacji: '{generatedPrintFilePath}'", generatedPrintFilePath);

                return File.ReadAllBytes(generatedPrintFilePath);
            }
            finally
            {
                DeleteGeneratePrintFile(generatedPrintFilePath);
            }
        }

        /// <summary>
        /// Runs GeneratePrint under the same named-mutex pattern as
        /// GenerateInvoicePrintPDFWithLock.
        /// </summary>
        public byte[] GeneratePrintWithLock(int printId, bool isStadardPrint, string printFilter, string exportDirectory, string mutexName)
        {
            bool createdNew;
            var mutexSecurity = new MutexSecurity();
            mutexSecurity.AddAccessRule(new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.Modify | MutexRights.Synchronize, AccessControlType.Allow));
            var mutex = new Mutex(false, mutexName, out createdNew, mutexSecurity);

            try
            {
                mutex.WaitOne();
            }
            catch (AbandonedMutexException) //happens when the whole process has terminated without releasing mutex
            {
                //no need to release - we are the ones who acquired it
            }

            try
            {
                return GeneratePrint(printId, isStadardPrint, printFilter, exportDirectory);
            }
            finally
            {
                // Runs after GeneratePrint's own finally, so the file is deleted while the lock is
                // still held.
                mutex?.ReleaseMutex();
                mutex?.Dispose();
            }
        }

        /// <summary>
        /// Dispatches on deviceType, and only Export sets generatedFilePath. The settings check
        /// comes before the Export check, so Export with non-null settings prints to that printer
        /// and returns an empty path. Callers in this class pass null settings.
        /// </summary>
        private void DoPrint(Wydruk w, PrintDeviceType deviceType, IDictionary<string, DynamicVariable> _zmienneDynamiczne, IList<object> _zaznaczenia,
           short copyCount, string printerName, PrinterSettings settings, string exportFilePath, out string generatedFilePath)
        {
            if (w.Typ == TypWydruku.GenRap)
                throw new Exception("Wydruk typu GenRap nie jest obsługiwany.");

            generatedFilePath = string.Empty;

            // Default lets the layout choose its own device. When that device is Podglad, the
            // preview form is loaded first.
            if (deviceType == PrintDeviceType.Default)
            {
                if (w.DomyslnyTypUrzadzenia == UrzadzenieWydrukuTyp.Podglad)
                {
                    LoadCVWF();
                }
                w.Wykonaj(_zmienneDynamiczne, _zaznaczenia);
            }
            else if (deviceType == PrintDeviceType.Preview)
            {
                // Like the other preview branches, loads the preview form before showing the
                // output.
                LoadCVWF();
                w.Podgladaj(_zmienneDynamiczne, _zaznaczenia);
            }
            else if (deviceType == PrintDeviceType.PreviewWithCopy)
            {
                // Preview device whose parameters enable ZKopiami.
                var urzPodPar = new UrzadzenieWydrukuParametryPodgladu();
                urzPodPar.ZKopiami = true;
                var urzadzenie = new UrzadzenieWydruku(
                    UrzadzenieWydrukuTyp.Podglad,
                    new UrzadzenieWydrukuParametry(urzPodPar));
                LoadCVWF();
                w.Wykonaj(urzadzenie, _zmienneDynamiczne, _zaznaczenia);
            }
            else if (deviceType == PrintDeviceType.DefaultPrinter)
            {
                w.Drukuj(_zmienneDynamiczne, _zaznaczenia);
            }
            else if (deviceType == PrintDeviceType.DefualtPrinterWithCopy)
            {
                w.Drukuj(copyCount, _zmienneDynamiczne, _zaznaczenia);
            }
            else if (deviceType == PrintDeviceType.OtherPrinter)
            {
                w.Drukuj(printerName, _zmienneDynamiczne, _zaznaczenia);
            }
            else if (deviceType == PrintDeviceType.OtherPrinterWithCopy)
            {
                w.Drukuj(printerName, copyCount, _zmienneDynamiczne, _zaznaczenia);
            }
            else if (settings != null)
            {
                // Sends the output to the printer described by settings, regardless of deviceType,
                // except for the earlier enum cases that matched first.
                var urzDrukPar = new UrzadzenieWydrukuParametryDrukarki(settings);
                var urzadzenie = new UrzadzenieWydruku(
                    UrzadzenieWydrukuTyp.Drukarka,
                    new UrzadzenieWydrukuParametry(urzDrukPar));
                w.Wykonaj(urzadzenie, _zmienneDynamiczne, _zaznaczenia);
            }
            else if (deviceType == PrintDeviceType.Export)
            {
                // For Crystal layouts, writes "<guid>.pdf" into exportFilePath. API errors are
                // written to the console and rethrown unchanged.
                if (w.Typ == TypWydruku.Crystal)
                {
                    var outputName = $"{Guid.NewGuid()}.pdf";
                    generatedFilePath = Path.Combine(exportFilePath, outputName);

                    Console.WriteLine("Crystal PintTo: {0}", generatedFilePath);

                    try
                    {
                        w.EksportujDoPliku(UrzadzenieWydrukuFormatEksportu.Pdf, generatedFilePath, _zmienneDynamiczne);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Błąd API podczas generowania wydruku: " + ex.ToString());
                        throw;
                    }
                }

                if (w.Typ == TypWydruku.GenRap)
                {
                    var outputName = $"{Guid.NewGuid()}.pdf";
                    generatedFilePath = Path.Combine(exportFilePath, outputName);

                    Console.WriteLine("GenRap PintTo: {0}", generatedFilePath);
                    w.EksportujDoPliku(UrzadzenieWydrukuFormatEksportu.Pdf, generatedFilePath, _zmienneDynamiczne);
                }

                // SPrint layouts export the same way as Crystal, but without the console log of
                // errors. For any other layout type, generatedFilePath stays empty.
                if (w.Typ == TypWydruku.SPrint)
                {
                    var outputName = $"{Guid.NewGuid()}.pdf";
                    generatedFilePath = Path.Combine(exportFilePath, outputName);

                    Console.WriteLine("sPrint PintTo: {0}", generatedFilePath);
                    w.EksportujDoPliku(UrzadzenieWydrukuFormatEksportu.Pdf, generatedFilePath, _zmienneDynamiczne);
                }
            }

            if (w.Typ == TypWydruku.GenRap)
            {
                switch (deviceType)
                {
                    case PrintDeviceType.Default:
                    case PrintDeviceType.DefaultPrinter:
                    case PrintDeviceType.DefualtPrinterWithCopy:
                    case PrintDeviceType.OtherPrinter:
                    case PrintDeviceType.OtherPrinterWithCopy:
                    case PrintDeviceType.Export:
                        Thread.Sleep(10000);
                        break;
                }
            }
        }

        /// <summary>
        /// Ładowanie formy wydruków
        /// </summary>
        private void LoadCVWF()
        {
            // Only constructs PrintViewCOMImplementation and discards the reference, so the
            // construction itself is the whole effect. Every preview branch calls it first.
            PrintViewCOMImplementation printView = new PrintViewCOMImplementation();
        }

        /// <summary>
        /// Zwraca domyślny wydruk
        /// </summary>
        private Wydruk GetDefaultPrint(ProcedureId _procID, int _kontID, RodzajWydruku _rodzajWydruku, IDictionary<string, DynamicVariable> _zmienneDyn)
        {
            // RodzajWydruku.Format selects FormatWydruku, and any other kind selects
            // RaportBazodanowy. No print cache is passed.
            ManagerWydrukow menag = new ManagerWydrukow(_procID, _kontID, (_rodzajWydruku == RodzajWydruku.Format ? RodzajeWydrukow.FormatWydruku : RodzajeWydrukow.RaportBazodanowy), (CacheWydrukow)null);
            // The variables are registered on the manager, not on the returned layout.
            menag.DodajZmienneDynamiczne(_zmienneDyn);
            Wydruk domyslnyWydruk = menag.DomyslnyWydruk;
            // Throws instead of returning null. The message names the procedure and _kontID, e.g.
            // "(FakturaSprzedazy, 1)".
            if (domyslnyWydruk == null)
                throw new Exception("Brak wydruku domyślnego dla wywołania (" + _procID.ToString() + ", " + _kontID.ToString() + ")");
            return domyslnyWydruk;
        }

        /// <summary>
        /// Reports the default layout for any document type that GetProcedureIdByDocType supports,
        /// and throws for other types. Only the base subset of invoice variables is registered,
        /// without the correction extras.
        /// </summary>
        public AocsPrintInfo GetDefaultPrintByDocId(int trn_trnID)
        {
            int _kontID = 1;
            DokumentHaMag doc = (DokumentHaMag)ZenneRelService.ilogin.CreateSession().CreateObject("CDN.DokumentyHaMag", "TrN_TrNID = " + trn_trnID.ToString());
            ProcedureId procedureId = GetProcedureIdByDocType(doc.TypDokumentu);
            IDictionary<string, DynamicVariable> zmienneDyn = new Dictionary<string, DynamicVariable>();
            zmienneDyn.Add("FVMarza", new DynamicVariable("FVMarza", doc.FVMarza, DynamicVariableValueType.Integer));
            zmienneDyn.Add("SymbolWal", new DynamicVariable("SymbolWal", doc.WalutaSymbol == "PLN" ? string.Empty : doc.WalutaSymbol));
            zmienneDyn.Add("TrNID", new DynamicVariable("TrNID", trn_trnID, DynamicVariableValueType.Integer, DynamicVariableValueRange.AfterLoad));
            zmienneDyn.Add("CDN_Tekst1", new DynamicVariable("CDN_Tekst1", "Faktura sprzedaży", DynamicVariableValueType.String, DynamicVariableValueRange.AfterLoad));
            zmienneDyn.Add("EMAIL_TO", new DynamicVariable("EMAIL_TO", doc.Podmiot.Email, DynamicVariableValueType.String, DynamicVariableValueRange.AfterLoad));
            zmienneDyn.Add("EMAIL_ATTACHFILEPREFIX", new DynamicVariable("EMAIL_ATTACHFILEPREFIX", doc.NumerPelny, DynamicVariableValueType.String, DynamicVariableValueRange.AfterLoad));

            Wydruk wydruk = GetDefaultPrint(procedureId, _kontID, RodzajWydruku.Format, zmienneDyn);
            if (wydruk == null)
                return null;

            // Copies the layout's id, standard flag, GenRap flag and copy count, so a caller can
            // later pass PrintId and IsStandardPrint to the print methods.
            return new AocsPrintInfo()
            {
                PrintId = wydruk.ID,
                IsStandardPrint = wydruk.Standardowy,
                IsGenrapPrint = wydruk.Typ == TypWydruku.GenRap,
                Copies = wydruk.IloscKopii
            };
        }

        /// <summary>
        /// Maps numeric document types to print procedures, e.g. 305 to Zamówienie and 312 to
        /// PrzesunięciaMagazynowe. Any unlisted code, e.g. 310, throws.
        /// </summary>
        private ProcedureId GetProcedureIdByDocType(int type)
        {
            switch (type)
            {
                case 302:     return ProcedureId.FakturaSprzedazy;
                case 305:    return ProcedureId.Zamówienie;
                case 308:    return ProcedureId.ZamówienieDoDostawcy;
                case 320:    return ProcedureId.OfertaSprzedaży ;
                case 301:    return ProcedureId.FakturaZakupu;
                case 309:    return ProcedureId.Dostawa;
                case 306:    return ProcedureId.WydaniaZewnętrzne;
                case 307:    return ProcedureId.PrzyjęciaZewnętrzne;
                case 304:    return ProcedureId.PrzychódWewnętrzny;
                case 303:    return ProcedureId.RozchódWewnętrzny;
                case 312:    return ProcedureId.PrzesunięciaMagazynowe;
                default: throw new Exception("Nieobsługiwany typ dokumentu");
            }
        }

        /// <summary>
        /// Deletes the generated file and a sibling copy whose name starts with "Kopia ". Missing
        /// files and an empty path do nothing.
        /// </summary>
        private void DeleteGeneratePrintFile(string generatedPrintFilePath)
        {
            if (File.Exists(generatedPrintFilePath))
                File.Delete(generatedPrintFilePath);

            var filename = Path.GetFileName(generatedPrintFilePath);
            var replaceName = "Kopia " + filename;
            if (!string.IsNullOrEmpty(filename))
            {
                // Example: "C:\out\abc.pdf" becomes "C:\out\Kopia abc.pdf".
                var otherGeneratePrintFilePath = generatedPrintFilePath.Replace(filename, replaceName);
                if (File.Exists(otherGeneratePrintFilePath))
                    File.Delete(otherGeneratePrintFilePath);
            }
        }
        #endregion
    }
}
