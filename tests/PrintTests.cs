/*
 * Tests WelbelioOptimaConnectPrintService, whose exports here are text files listing the layout,
 * filter, copies and variables, so assertions read their lines. Each test instance gets its own
 * temp folder, created in the constructor and deleted with its contents in Dispose. Invoice saves
 * a sales invoice through AddDocument for a buyer made in a host session; HostDocument saves a
 * bare warehouse document with type, correction kind and corrected id set directly. Tests then
 * print by document id, by layout id with a filter, and under a named mutex.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CDNHlmn;
using Xunit;
using ZenneRel.Print;

namespace ZenneRel.Tests
{
    public class PrintTests : IDisposable
    {
        /// <summary>
        /// A random suffix keeps separate instances and runs from sharing a folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "PrintTests-" + Guid.NewGuid());

        public PrintTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Deletes the folder and any export left in it.
            Directory.Delete(folder, true);
        }

        // A sales invoice made through the library for a buyer the host holds (made through the ERP's session).
        private static int Invoice(ZenneRelService svc, string currency = null, bool margin = false)
        {
            var s = ZenneRelService.ilogin.CreateSession();
            var buyer = (CDNHeal.KontrahentClass)((CDNBase.ICollection)s.CreateObject("CDN.Kontrahenci", null)).AddNew(null);
            // This e-mail is what the export must show as EMAIL_TO.
            buyer.Email = "biuro@example.pl";
            s.Save();
            var doc = new AocsDocument { DocumentType = AocsDocument.DocumentTypes.FS, WalutaDok = currency, FakturaMarzy = margin };
            // The same host record serves as buyer and recipient.
            return svc.AddDocument(doc, 302000, 302, false, buyer.ID, buyer.ID, false, false, 1, true, 0, false).ID;
        }

        // A document the library cannot make (a correction of an invoice, another type), saved as the host would.
        private static int HostDocument(int type, int korekta = 0, int zwrId = 0)
        {
            var s = ZenneRelService.ilogin.CreateSession();
            var doc = (DokumentHaMagClass)((CDNBase.ICollection)s.CreateObject("CDN.DokumentyHaMag", null)).AddNew(null);
            (doc.TypDokumentu, doc.Korekta, doc.ZwrID) = (type, korekta, zwrId);
            s.Save();
            return doc.ID;
        }

        [Fact]
        public void GenerateInvoicePrintPDFExportsTheLayoutWithTheDocumentFilterAndVariables()
        {
            var svc = ErpTestService.Login("PrintInvoice");
            int id = Invoice(svc, "EUR", margin: true);

            // 42 is passed as the layout id and appears in the export's first line.
            new WelbelioOptimaConnectPrintService(svc).GenerateInvoicePrintPDF(id, folder, 42, false, out string path);

            Assert.Equal(folder, Path.GetDirectoryName(path));
            var lines = File.ReadAllLines(path);
            // The first three lines are fixed: layout and format, the filter on this document id,
            // and the copy count.
            Assert.Equal(new[] { "Wydruk 42 (własny, Crystal), eksport Pdf", "Filtr: TrN_TrNID = " + id, "Kopie: 1" }, lines.Take(3));
            // margin true becomes FVMarza = 1, and the currency goes into SymbolWal.
            Assert.Contains("FVMarza = 1 (Integer)", lines);
            Assert.Contains("SymbolWal = EUR (String)", lines);
            // Variables marked AfterLoad carry document data: the id, buyer e-mail, full number,
            // and an application string ending with the service version and key number 0.
            Assert.Contains($"TrN_TrNId = {id} (Integer, AfterLoad)", lines);
            Assert.Contains("EMAIL_TO = biuro@example.pl (String, AfterLoad)", lines);
            Assert.Contains($"EMAIL_ATTACHFILEPREFIX = {svc.GetDocument(id).NumerPelny} (String, AfterLoad)", lines);
            Assert.Contains(lines, l => l.StartsWith("CDN_Aplikacja = ") && l.EndsWith($", v. {ZenneRelService.AppVersion}, nr klucza 0 (String, AfterLoad)"));
            // A plain invoice carries neither correction variable.
            Assert.DoesNotContain(lines, l => l.StartsWith("IDENTYFIKATOR_FA") || l.StartsWith("TRN_ZWRID"));
        }

        [Fact]
        public void GenerateDefaultInvoicePrintPDFUsesTheLayoutGetDefaultPrintByDocIdReports()
        {
            var svc = ErpTestService.Login("PrintDefault");
            int id = Invoice(svc);
            var print = new WelbelioOptimaConnectPrintService(svc);

            // The layout reported here is the one the default export uses, so its PrintId must
            // head the file.
            var info = print.GetDefaultPrintByDocId(id);
            print.GenerateDefaultInvoicePrintPDF(id, folder, false, out string path);

            Assert.Equal((true, false, 1), (info.IsStandardPrint, info.IsGenrapPrint, info.Copies));
            var lines = File.ReadAllLines(path);
            Assert.Equal($"Wydruk {info.PrintId} (standardowy, Crystal), eksport Pdf", lines[0]);
            // With no currency SymbolWal is empty.
            Assert.Contains("SymbolWal =  (String)", lines);
        }

        [Theory]
        [InlineData(2, "IDENTYFIKATOR_FA")]
        [InlineData(7, "TRN_ZWRID")]
        public void ACorrectionCarriesTheCorrectedInvoiceUnderItsOwnVariable(int korekta, string variable)
        {
            var svc = ErpTestService.Login("PrintCorrection" + korekta);
            int invoice = Invoice(svc);
            // The correction points to the invoice through ZwrID.
            int correction = HostDocument(302, korekta, invoice);

            new WelbelioOptimaConnectPrintService(svc).GenerateInvoicePrintPDF(correction, folder, 42, true, out string path);

            var lines = File.ReadAllLines(path);
            Assert.Contains($"{variable} = {invoice} (Integer, AfterLoad)", lines);
            Assert.Contains("CDN_TYTULFAKTURYKRAJOWEJ = Faktura VAT (String, AfterLoad)", lines);
            Assert.Contains("DRUKOWACMPP = 0 (Integer, AfterLoad)", lines);
            // The trailing space matches only the variable of exactly that name.
            Assert.DoesNotContain(lines, l => l.StartsWith((korekta == 7 ? "IDENTYFIKATOR_FA" : "TRN_ZWRID") + " "));
        }

        [Fact]
        public void GetDefaultPrintByDocIdRejectsAnUnsupportedDocumentType()
        {
            var svc = ErpTestService.Login("PrintUnsupported");
            // Type 310 has no default print and is refused.
            int id = HostDocument(310);

            var e = Assert.Throws<Exception>(() => new WelbelioOptimaConnectPrintService(svc).GetDefaultPrintByDocId(id));
            Assert.Equal("Nieobsługiwany typ dokumentu", e.Message);
        }

        [Fact]
        public void GeneratePrintReturnsTheExportAndDeletesItAndABlankFolderThrows()
        {
            ErpTestService.Login("PrintAnyLayout");
            var print = new WelbelioOptimaConnectPrintService();

            // GeneratePrint returns the exported bytes and deletes the file, leaving the folder
            // empty.
            var bytes = print.GeneratePrint(7, true, "TrN_TrNID = 5", folder);

            Assert.StartsWith("Wydruk 7 (standardowy, Crystal), eksport Pdf" + Environment.NewLine + "Filtr: TrN_TrNID = 5", System.Text.Encoding.UTF8.GetString(bytes));
            Assert.Empty(Directory.GetFiles(folder));
            // A blank export folder throws, naming the parameter exportDirectory.
            Assert.Equal("exportDirectory", Assert.Throws<ArgumentNullException>(() => print.GeneratePrint(7, true, "", " ")).ParamName);
        }

        [Fact]
        public void GeneratePrintWithLockReleasesTheLockAfterAnExportAndAfterAFailure()
        {
            ErpTestService.Login("PrintWithLock");
            var print = new WelbelioOptimaConnectPrintService();
            string mutexName = "PrintTests-" + Guid.NewGuid();
            // Tries the mutex from a thread-pool thread without waiting: a mutex is owned per
            // thread, so the test thread could take it again even while still holding it.
            bool FreeForAnotherThread() => Task.Run(() => { using (var m = new Mutex(false, mutexName)) { bool taken = m.WaitOne(0); if (taken) m.ReleaseMutex(); return taken; } }).Result;

            // With false the first line names a non-standard layout.
            var bytes = print.GeneratePrintWithLock(7, false, "TrN_TrNID = 5", folder, mutexName);

            Assert.StartsWith("Wydruk 7 (własny", System.Text.Encoding.UTF8.GetString(bytes));
            Assert.Empty(Directory.GetFiles(folder));
            // The lock is free after a successful export.
            Assert.True(FreeForAnotherThread());
            // A null folder throws, and the lock must still be released afterwards.
            Assert.Throws<ArgumentNullException>(() => print.GeneratePrintWithLock(7, false, "", null, mutexName));
            Assert.True(FreeForAnotherThread());
        }
    }
}
