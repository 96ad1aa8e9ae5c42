/*
 * Checks the standalone helpers: OptimaConnect's login with an encrypted password and its
 * setAttributes on a warehouse document, Crypt's AES string round trip and argument checks,
 * OptimaInstallationPath's search over candidate folders, and AocsCOMExceptionInfo's mapping of a
 * stock COMException. Only the first test needs a company. It opens a session through
 * ZenneRelService, logs that service out and keeps using the session to create records, then logs
 * in again through OptimaConnect, whose static login it ends in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using CDNHlmn;
using CDNTwrb1;
using RalmeDor;
using Xunit;
using ZenneRel.AocsException;
using ZenneRel.Tools;

namespace ZenneRel.Tests
{
    public class HelperTests
    {
        [Fact]
        public void SetAttributes_WritesWaybillAndSessionToWarehouseDocument()
        {
            const string company = "HelperWaybill";
            // The host's part: the attribute definitions and a warehouse document.
            ErpTestService.Login(company);
            // The session taken here is still used after Logout to create the definitions and the
            // document.
            var session = ZenneRelService.ilogin.CreateSession();
            ErpTestService.Logout();
            var definitions = (CDNBase.ICollection)session.CreateObject("CDN.DefAtrybuty", null);
            var waybillDefinition = (DefAtrybutClass)definitions.AddNew();
            waybillDefinition.Kod = "DPD_WAYBILL";
            var sessionDefinition = (DefAtrybutClass)definitions.AddNew();
            sessionDefinition.Kod = "DPD_SESSIONID";
            var document = (IDokumentHaMag)((DokumentyHaMag)session.CreateObject("CDN.DokumentyHaMag", null)).AddNew();
            document.TypDokumentu = 306;
            session.Save();

            // The folder is set before either login call is made.
            OptimaConnect.path = ErpTestService.OptimaFolder;
            // A password that isn't a cipher is refused with a message starting with this text.
            Assert.StartsWith("Błędne hasło w konfiguracji (Optima)",
                Assert.Throws<Exception>(() => OptimaConnect.optimaLoginDec("ADMIN", "niezaszyfrowane", company)).Message);
            // The cipher's secret is OptimaConnect.pk followed by the operator name; the Crypt
            // test shows another secret fails to decrypt.
            OptimaConnect.optimaLoginDec("ADMIN", Crypt.EncryptStringAES("tajne", OptimaConnect.pk + "ADMIN"), company);
            // Logout sits in finally so the static login ends even when an assertion fails.
            try
            {
                // The fifth argument ends up as text in DPD_SESSIONID, the eleventh in DPD_WAYBILL
                // and in NrListuPrzewozowego; true means the document was found and written.
                Assert.True(OptimaConnect.setAttributes(document.ID, null, null, null, 111, null, null, null, null, null, "LP1", null));
                // A second waybill replaces the values of the document's attributes.
                Assert.True(OptimaConnect.setAttributes(document.ID, null, null, null, 222, null, null, null, null, null, "LP2", null));
                // An id with no document gives false instead of throwing.
                Assert.False(OptimaConnect.setAttributes(document.ID + 1, null, null, null, 333, null, null, null, null, null, "LP3", null));
            }
            finally
            {
                OptimaConnect.OptimaLogout();
            }

            Assert.Equal("LP2", document.NrListuPrzewozowego);
            // Two entries after two writes show the second call replaced the values instead of
            // adding rows; ToDictionary would also throw on a repeated DeAID.
            var attributes = document.Atrybuty.Cast<IDokAtrybut>().ToDictionary(a => a.DeAID, a => a.Wartosc);
            Assert.Equal(2, attributes.Count);
            Assert.Equal("LP2", attributes[waybillDefinition.ID]);
            Assert.Equal("222", attributes[sessionDefinition.ID]);
        }

        [Fact]
        public void Crypt_DecryptsWithItsSecretOnly()
        {
            var cipher = Crypt.EncryptStringAES("hasło operatora", "sekret");
            // Decryption needs the same secret; a different one fails with a
            // CryptographicException or subclass.
            Assert.Equal("hasło operatora", Crypt.DecryptStringAES(cipher, "sekret"));
            Assert.ThrowsAny<CryptographicException>(() => Crypt.DecryptStringAES(cipher, "inny sekret"));
            // Empty or null text and secret are rejected with ArgumentNullException in both
            // directions.
            Assert.Throws<ArgumentNullException>(() => Crypt.EncryptStringAES("", "sekret"));
            Assert.Throws<ArgumentNullException>(() => Crypt.EncryptStringAES("tekst", null));
            Assert.Throws<ArgumentNullException>(() => Crypt.DecryptStringAES(null, "sekret"));
            Assert.Throws<ArgumentNullException>(() => Crypt.DecryptStringAES(cipher, ""));
        }

        [Fact]
        public void OptimaInstallationPath_FirstFolderHoldingTheFileWins()
        {
            // A unique folder under temp, deleted with its contents in finally.
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string empty = Path.Combine(root, "a"), first = Path.Combine(root, "b"), second = Path.Combine(root, "c");
            var file = Path.Combine("Interop", "ICDNBase.dll");
            Directory.CreateDirectory(empty);
            foreach (var folder in new[] { first, second })
            {
                Directory.CreateDirectory(Path.Combine(folder, "Interop"));
                File.WriteAllText(Path.Combine(folder, file), "");
            }
            try
            {
                // Candidates are tried in order: a lacks the file, so b wins although c holds it
                // too.
                Assert.Equal(Path.Combine(first, file), OptimaInstallationPath.ResolveRequiredFile(file, empty, first, second));
                // With no candidate holding the file, a DirectoryNotFoundException with this
                // message is thrown.
                Assert.Equal("Nie wiem gdzie jest optima!?",
                    Assert.Throws<DirectoryNotFoundException>(() => OptimaInstallationPath.ResolveRequiredFile(file, empty)).Message);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void CheckException_TurnsStockErrorIntoOutOfStock()
        {
            var stock = new COMException("Pozycja 1: przekroczono stan o 2 szt.");
            // Only a COMException with this stock wording becomes AocsOutOfStockException, keeping
            // its message; another COM message or another exception type passes without a throw.
            Assert.Equal(stock.Message, Assert.Throws<AocsOutOfStockException>(() => AocsCOMExceptionInfo.CheckException(stock)).Message);
            AocsCOMExceptionInfo.CheckException(new COMException("Brak towaru w magazynie"));
            AocsCOMExceptionInfo.CheckException(new InvalidOperationException("Pozycja 1: przekroczono stan o 2 szt."));
        }
    }
}
