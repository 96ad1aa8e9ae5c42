/*
 * Exercises ZenneRelService's document operations against a company opened per test by
 * ErpTestService.Login. The operations are adding a sales invoice with its parties, lines,
 * attribute, payment form, numerator and OBD record; editing an existing document by id; failing
 * or recording errors for an unknown customer; adjusting a saved document; copying a confirmed
 * document into another type; and importing an XML file. Host creates the records the service only
 * looks up by code or id, Invoice builds the client-side document, and Saved calls AddDocument
 * with fixed arguments. Host opens its session through ZenneRelService.ilogin, so it must run
 * after Login.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CDNHlmn;
using Xunit;

namespace ZenneRel.Tests
{
    public class DocumentTests
    {
        // The host's part, made through the ERP's own session: a warehouse, a buyer and a recipient,
        // a payment form and a document attribute definition. Returns the ids.
        private static (int warehouse, int buyer, int recipient, int attribute) Host()
        {
            // All five records are added in one session and saved by the single s.Save; the
            // returned ids are read only after that Save.
            var s = ZenneRelService.ilogin.CreateSession();
            // Creates the collection named by progId, adds a new element and casts it to T; the
            // cast throws if the element is of another class.
            T add<T>(string progId) => (T)((CDNBase.ICollection)s.CreateObject(progId, null)).AddNew(null);
            var warehouse = add<MagazynClass>("CDN.Magazyny");
            // MAG1 is the code Invoice puts into MagazynZrodlowy, so the saved document can
            // resolve this warehouse's id.
            warehouse.Symbol = "MAG1";
            var buyer = add<CDNHeal.KontrahentClass>("CDN.Kontrahenci");
            buyer.Kod = "NABYWCA";
            var recipient = add<CDNHeal.KontrahentClass>("CDN.Kontrahenci");
            recipient.Kod = "ODBIORCA";
            // Found later by the name "przelew" that the first test puts into FormaPlatnosci.
            add<OP_KASBOLib.FormaPlatnosciClass>("CDN.FormyPlatnosci").Nazwa = "przelew";
            var attribute = add<CDNTwrb1.DefAtrybutClass>("CDN.DefAtrybuty");
            // ZRODLO is the attribute code the first test sends; this definition's id is what the
            // saved attribute's DeAID must equal.
            attribute.Kod = "ZRODLO";
            s.Save();
            return (warehouse.ID, buyer.ID, recipient.ID, attribute.ID);
        }

        /// <summary>
        /// One FS line per code: line i gets quantity i + 2 and price 10 × (i + 1), so two codes
        /// give (2, 10) and (3, 20), the pairs the assertions expect. Null codes are accepted; the
        /// copy test fills ArticleId instead.
        /// </summary>
        private static AocsDocument Invoice(params string[] codes)
        {
            return new AocsDocument
            {
                DocumentType = AocsDocument.DocumentTypes.FS,
                OpisDok = "Zamówienie 15",
                MagazynZrodlowy = "MAG1",
                Elementy = codes.Select((code, i) => new AocsDocumentElement { Kod = code, ElemIlosc = i + 2, ElemCena = 10m * (i + 1) }).ToList()
            };
        }

        // AddDocument as a client calls it for a sales invoice; the id of the saved document.
        private static int Saved(ZenneRelService svc, AocsDocument doc, int? buyerId, int? recipientId, int bufor = 1, bool force = false, bool allowEditOld = false)
        {
            // Only the customers, bufor, force and allowEditOld vary between callers; every other
            // argument, 302000 and 302 included, is the same for all. The ID of the returned
            // document is the result.
            return svc.AddDocument(doc, 302000, 302, false, buyerId, recipientId, false, true, bufor, true, 0, force, allowEditOld).ID;
        }

        [Fact]
        public void AddDocumentSavesCustomersWarehouseItemsAttributesPaymentFormAndNumerator()
        {
            // Each test logs into a company name of its own.
            var svc = ErpTestService.Login("DocumentsAdd");
            var host = Host();
            var doc = Invoice("TOWAR-A", "TOWAR-B");
            doc.KontrahentOdbiorca = new AocsCustomer { Akronim = "ODBIORCA", Nazwa1 = "Odbiorca Sp. z o.o.", Miasto = "Kraków" };
            doc.FormaPlatnosci = "przelew";
            doc.TerminPlatnosci = 14;
            doc.Atrybuty = new List<AocsAttribute> { new AocsAttribute { Kod = "ZRODLO", Wartosc = "sklep" } };
            doc.NumeratorSeria = "A";
            doc.NumeratorNumerNr = 7;
            doc.DocumentOBDList = new List<AocsDocumentOBD> { new AocsDocumentOBD { Title = "Skan" } };

            // GetDocument reloads the document by the id Saved returned, so the checks read the
            // saved document rather than the input object.
            var saved = svc.GetDocument(Saved(svc, doc, host.buyer, host.recipient));

            // Buyer and recipient are given as ids, while the warehouse is resolved from the code
            // MAG1.
            Assert.Equal((host.buyer, host.recipient, host.warehouse), (saved.Podmiot.ID, saved.OdbID, saved.MagazynZrodlowyID));
            // Name and city come from KontrahentOdbiorca; the host's recipient record has only its
            // code set.
            Assert.Equal(("Odbiorca Sp. z o.o.", "Kraków"), (saved.OdbNazwa1, saved.OdbAdres.Miasto));
            // Lines keep their order, and quantity and price follow Invoice's rule: 2 and 10 for
            // the first code, 3 and 20 for the second.
            Assert.Equal(new[] { ("TOWAR-A", 2.0, 10m), ("TOWAR-B", 3.0, 20m) },
                saved.Elementy.Cast<IElementHaMag>().Select(e => (e.TowarKod, e.Ilosc, e.CenaWWD)));
            // AddDocument writes the new line ids back into the client's own element objects.
            Assert.All(doc.Elementy, e => Assert.True(e.Id > 0));
            var attribute = Assert.Single(saved.Atrybuty.Cast<CDNTwrb1.IDokAtrybut>());
            Assert.Equal((host.attribute, "sklep"), (attribute.DeAID, attribute.Wartosc));
            var form = (OP_KASBOLib.FormaPlatnosciClass)saved.FormaPlatnosci;
            // TerminPlatnosci 14 ends up as the Termin of the saved payment form.
            Assert.Equal(("przelew", 14), (form.Nazwa, form.Termin));
            // NumeratorSeria maps to Rejestr and NumeratorNumerNr to NumerNr.
            Assert.Equal(("A", 7), (saved.Numerator.Rejestr, saved.Numerator.NumerNr));
            // The OBD record is fetched in a fresh session by a filter on its related document id,
            // with the column name spelled as the code spells it; it must carry the document's
            // full number and type 302.
            var obd = (CDNBase.DokumentOBD)((CDNBase.ICollection)ZenneRelService.ilogin.CreateSession().CreateObject("CDN.DokumentyOBD", null))["RealatedDocumentId = " + saved.ID];
            Assert.Equal(("Skan", saved.NumerPelny, (int?)302), (obd.Title, obd.ForeignNumber, obd.RealatedDocumentTypeId));
        }

        [Fact]
        public void AddDocumentWithAllowEditOldEditsTheDocumentOfThatIdAndTypeOnly()
        {
            var svc = ErpTestService.Login("DocumentsEdit");
            var host = Host();
            int id = Saved(svc, Invoice("TOWAR-A"), host.buyer, host.recipient);

            // Same type FS, another line and description, and the id of the document just saved.
            var edit = Invoice("TOWAR-B");
            edit.OptimaDocumentId = id;
            edit.OpisDok = "Poprawione";
            // With allowEditOld the existing id comes back instead of a new one, and the input's
            // flag records that the edit path ran.
            Assert.Equal(id, Saved(svc, edit, host.buyer, host.recipient, allowEditOld: true));
            Assert.True(edit._performed_EditDocumentWhenExistDocumentOptimaId);
            // OpisDok is stored in Uwagi, so the new description proves the edit.
            Assert.Equal("Poprawione", svc.GetDocument(id).Uwagi);

            // The same id under another document type is not that document: a new one is added.
            var other = Invoice("TOWAR-C");
            other.OptimaDocumentId = id;
            // The document type is the only difference from the edit above.
            other.DocumentType = AocsDocument.DocumentTypes.WZ;
            Assert.NotEqual(id, Saved(svc, other, host.buyer, host.recipient, allowEditOld: true));
        }

        [Fact]
        public void UnknownCustomerIdThrowsAndInForceModeIsWrittenIntoTheRemarks()
        {
            // No contractors at all: the buyer id is unknown and the default recipient (id 1) is missing.
            var svc = ErpTestService.Login("DocumentsForce");
            var doc = Invoice("TOWAR-A");
            doc.Kontrahent = new AocsCustomer { Akronim = "NIEZNANY" };
            doc.KontrahentOdbiorca = new AocsCustomer { Akronim = "ODB" };
            doc.MagazynZrodlowy = null;

            // Without force an unknown buyer id fails the whole call with this message.
            var e = Assert.Throws<Exception>(() => Saved(svc, doc, 99, null));
            Assert.Equal("Brak kontrahenta z id '99'", e.Message);

            // With force the document is saved anyway; each failing party is listed in Uwagi as
            // role, acronym, colon and error, separated by semicolons.
            var saved = svc.GetDocument(Saved(svc, doc, 99, null, force: true));
            Assert.StartsWith("BŁĘDY: Podmiot NIEZNANY:Brak kontrahenta z id '99'; Odbiorca ODB:", saved.Uwagi);
            // The original description follows the error list after a line break.
            Assert.EndsWith(Environment.NewLine + "Zamówienie 15", saved.Uwagi);
            // With no Kontrahent object the acronym is empty, leaving "Podmiot :" in the text.
            doc.Kontrahent = null;
            Assert.StartsWith("BŁĘDY: Podmiot :Brak kontrahenta z id '99';", svc.GetDocument(Saved(svc, doc, 99, null, force: true)).Uwagi);
        }

        [Fact]
        public void SetNumeratorSetTrybNettoVatAndRemoveZeroPositionChangeTheSavedDocument()
        {
            var svc = ErpTestService.Login("DocumentsAdjust");
            var host = Host();
            int id = Saved(svc, Invoice("TOWAR-A", "TOWAR-B", "TOWAR-C"), host.buyer, host.recipient);
            var s = ZenneRelService.ilogin.CreateSession();
            // A document definition with nothing set; only its id is passed to SetNumerator.
            var definition = (CDNHeal.DefinicjaDokumentuClass)((CDNBase.ICollection)s.CreateObject("CDN.DefinicjeDokumentow", null)).AddNew(null);
            s.Save();
            // The ERP values the lines; the stand-in keeps what is written, so one line gets a value.
            ((ElementHaMagClass)svc.GetDocument(id).Elementy.Cast<IElementHaMag>().Last()).Wartosc = 30m;

            // Both calls change the stored document by id; their effect is checked at the end,
            // after the removals.
            svc.SetNumerator(id, definition.ID);
            svc.SetTrybNettoVAT(id, true);
            // An id matching no definition throws with a message naming that id.
            Assert.Equal("Brak definicji o Id 99", Assert.Throws<Exception>(() => svc.SetNumerator(id, 99)).Message);

            // Named zero lines only; then every zero line.
            svc.RemoveZeroPosition(id, new[] { "TOWAR-A" });
            // TOWAR-A was zero and named, so it is removed; TOWAR-B is zero but unnamed, so it
            // stays.
            Assert.Equal(new[] { "TOWAR-B", "TOWAR-C" }, svc.GetDocument(id).Elementy.Cast<IElementHaMag>().Select(e => e.TowarKod));
            // A null list means every zero-value line: TOWAR-B goes, TOWAR-C with value 30 stays.
            svc.RemoveZeroPosition(id, null);

            var saved = svc.GetDocument(id);
            Assert.Equal("TOWAR-C", Assert.Single(saved.Elementy.Cast<IElementHaMag>()).TowarKod);
            // The numerator holds the very definition object created above.
            Assert.Same(definition, saved.Numerator.DefinicjaDokumentu);
            // SetTrybNettoVAT(true) is stored as 1.
            Assert.Equal(1, saved.TrybNettoVAT);
        }

        [Fact]
        public void GenerateDocumentFromDocumentCopiesAConfirmedDocumentIntoAnotherTypeInTheBuffer()
        {
            var svc = ErpTestService.Login("DocumentsCopy");
            var host = Host();
            // Lines given by article id: the copy carries the article id over.
            var s = ZenneRelService.ilogin.CreateSession();
            var towary = (CDNBase.ICollection)s.CreateObject("CDN.Towary", null);
            var articles = new[] { "TOWAR-A", "TOWAR-B" }.Select(code => { var t = (CDNTwrb1.TowarClass)towary.AddNew(null); t.Kod = code; return t; }).ToList();
            s.Save();
            // Two null codes give two lines with the usual quantities and prices but no article
            // code.
            var doc = Invoice(null, null);
            for (int i = 0; i < articles.Count; i++)
                doc.Elementy[i].ArticleId = articles[i].ID;
            // bufor 0 saves the source outside the buffer; the copy of a buffered document is
            // refused below.
            var source = svc.GetDocument(Saved(svc, doc, host.buyer, host.recipient, bufor: 0));

            // The out value is the full number of the new document.
            int id = svc.generateDocument_From_Document(source.ID, AocsDocument.DocumentTypes.WZ, true, true, false, null, null, null, false, false, out string number);

            var copy = svc.GetDocument(id);
            // The WZ copy gets 306000 and 306 and is placed in the buffer (Bufor 1).
            Assert.Equal((306000, 306, 1, number), (copy.Rodzaj, copy.TypDokumentu, copy.Bufor, copy.NumerPelny));
            Assert.Equal((host.buyer, host.warehouse), (copy.Podmiot.ID, copy.MagazynZrodlowyID));
            // The copy's remarks begin with the source's full number.
            Assert.StartsWith(source.NumerPelny, copy.Uwagi);
            // Each line carries over the article id, quantity and price.
            Assert.Equal(new[] { (articles[0].ID, 2.0, 10m), (articles[1].ID, 3.0, 20m) },
                copy.Elementy.Cast<IElementHaMag>().Select(e => (e.TowarID, e.Ilosc, e.CenaWWD)));
            // A copy of a document still in the buffer is refused.
            Assert.Equal("Dokument w buforze", Assert.Throws<Exception>(() => svc.generateDocument_From_Document(id, AocsDocument.DocumentTypes.FS, true, true, false, null, null, null)).Message);
        }

        [Fact]
        public void ImportEcodeHandsTheFileToTheErpImportAndAMissingFileFails()
        {
            var svc = ErpTestService.Login("DocumentsImport");
            // A temp file holding a minimal document with a single NUMER element.
            string file = Path.Combine(Path.GetTempPath(), "DocumentsImport.xml");
            File.WriteAllText(file, "<DOKUMENT><NUMER>PZ/1</NUMER></DOKUMENT>");

            svc.ImportEcode(file, "ecod.xsl");

            // Wczytane lists what the import received for this login; exactly one entry must carry
            // the path, the transform name and the parsed XML.
            var read = Assert.Single(OP_DBIMPLib.DokumentHaMagXmlClass.Wczytane(ZenneRelService.ilogin));
            Assert.Equal((file, "ecod.xsl", "PZ/1"), (read.Plik, read.Transformata, read.Xml.DocumentElement["NUMER"].InnerText));
            // A path that doesn't exist raises an IOException or a subclass of it.
            Assert.ThrowsAny<IOException>(() => svc.ImportEcode(file + ".brak", "ecod.xsl"));
        }
    }
}
