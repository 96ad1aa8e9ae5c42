/*
 * Runs the xCBL generator in ZenneRelXCBL on ERP documents built here and checks the XML it
 * produces with LINQ to XML. Document creates a buyer customer, a recipient customer and a
 * document whose lines carry prices and buyer line numbers derived from their position. Each
 * generator call gets that document together with the unit map JmOE, the seller data Firma and the
 * attribute codes that name which line attributes to read. Party and Items flatten the result into
 * arrays so that a whole block is compared at once. Each test logs in under its own name before
 * building documents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CDNHlmn;
using Xunit;

namespace ZenneRel.Tests
{
    // The public jobs read the operator and the country codes with SQL first, so the generator is
    // run here through ZenneRelXCBL on documents made through the stand-in.
    public class XcblTests
    {
        /// <summary>
        /// A unit found here is replaced by its EDI code, so szt becomes PCE. Any other unit is
        /// written unchanged, as the mb line in the invoice test shows.
        /// </summary>
        private static readonly Dictionary<string, string> JmOE = new Dictionary<string, string> { ["szt"] = "PCE", ["kg"] = "KGM" };
        /// <summary>
        /// This is the source of the seller block: street, house number and flat number are
        /// expected to be joined as Długa 5/2 in SellerParty.
        /// </summary>
        private static readonly AocsDaneFirmowe Firma = new AocsDaneFirmowe { Nazwa = "Firma Sp. z o.o.", Nip = "5250000000", Ulica = "Długa", NrDomu = "5", NrLokalu = "2", KodPocztowy = "00-001", Miasto = "Warszawa", KrajISO = "PL" };

        // A document made as a client makes it: buyer and recipient data from the input, one line
        // per (code, unit, quantity), each line carrying its buyer line number as an attribute.
        private static IDokumentHaMag Document(ZenneRelService svc, AocsDocument.DocumentTypes type, int rodzaj, int typ, params (string code, string unit, double quantity)[] lines)
        {
            // The two customers are saved before the document is added, so their IDs can be passed
            // to AddDocument as buyer and recipient.
            var s = ZenneRelService.ilogin.CreateSession();
            var customers = (CDNBase.ICollection)s.CreateObject("CDN.Kontrahenci", null);
            var buyer = (CDNHeal.KontrahentClass)customers.AddNew(null);
            var recipient = (CDNHeal.KontrahentClass)customers.AddNew(null);
            s.Save();
            // Line i, counted from 0, gets price 10*(i+1) and BUYERLINEITEMNUM 10*(i+1). The first
            // line therefore gets 10 and "10", the second 20 and "20", which is what the Items
            // assertions expect.
            var doc = new AocsDocument
            {
                DocumentType = type,
                NumerObcy = "ZAM/15",
                dokumentOdNetto = true,
                Kontrahent = new AocsCustomer { Akronim = "NABYWCA", Nazwa1 = "Nabywca GmbH", Nip = "DE123", Ulica = "Hauptstr.", NrDomu = "1", Miasto = "Berlin" },
                KontrahentOdbiorca = new AocsCustomer { Akronim = "ODBIORCA", Nazwa1 = "Odbiorca Sp. z o.o.", Miasto = "Kraków" },
                Elementy = lines.Select((l, i) => new AocsDocumentElement
                {
                    Kod = l.code, ElemJednostka = l.unit, ElemIlosc = l.quantity, ElemCena = 10m * (i + 1), Stawka = 23m,
                    Atrybuty = new List<AocsAttribute> { new AocsAttribute { Kod = "BUYERLINEITEMNUM", Wartosc = (10 * (i + 1)).ToString() } }
                }).ToList()
            };
            return svc.AddDocument(doc, rodzaj, typ, false, buyer.ID, recipient.ID, true, true, 1, true, 0, false);
        }

        private static string SaveDir()
        {
            return Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xcbl-out")).FullName;
        }

        private static string[] Party(XDocument xml, string name)
        {
            // Single throws when the named element is missing or repeated. Child values come back
            // in document order, so the expected arrays follow the template's element order, with
            // an empty string for a child left empty.
            return xml.Root.Descendants(name).Single().Elements().Select(e => e.Value).ToArray();
        }

        private static (string, string, string, string, string)[] Items(XDocument xml)
        {
            // The string cast yields null for a missing child, so a line that lacks an element
            // fails the tuple comparison instead of throwing here.
            return xml.Root.Descendants("ItemDetail").Select(i => ((string)i.Element("BuyerLineItemNum"), (string)i.Element("SellerPartNumber"),
                (string)i.Element("Quantity"), (string)i.Element("UnitOfMeasure"), (string)i.Element("UnitPrice"))).ToArray();
        }

        [Fact]
        public void SalesOrderAcceptedWritesTheOrderResponseWithPartiesAndItemsInEdiUnits()
        {
            var svc = ErpTestService.Login("XcblOrder");
            var ro = Document(svc, AocsDocument.DocumentTypes.RO, 308000, 308, ("TOWAR-A", "szt", 2), ("TOWAR-B", "kg", 1.5));
            // The attribute is added in memory after the document is already saved. The generator,
            // given this attribute code, is expected to write it as a RequestedDeliveryDate for
            // the first line only.
            var date = (ElementAtrybutClass)ro.Elementy.Cast<IElementHaMag>().First().Atrybuty.AddNew(null);
            date.Kod = "REQUESTEDDELIVERYDAT";
            date.Wartosc = "2030-01-31";

            string path = ZenneRelXCBL.GenerateXMLFromXMLAndSalesOrderAccepted(ro, "5900000000001", SaveDir(), JmOE, Firma, "DE", "", "OrderResponse.xml",
                "Jan Kowalski", "REQUESTEDDELIVERYDAT", "BUYERLINEITEMNUM");

            var xml = XDocument.Load(path);
            Assert.Equal((ro.NumerPelny, "ZAM/15", "Jan Kowalski"),
                ((string)xml.Root.Descendants("OrderResponseNumber").Single(), (string)xml.Root.Descendants("BuyerOrderNumber").Single(), (string)xml.Root.Descendants("OperatorName").Single()));
            Assert.Equal(new[] { "5900000000001", "Firma Sp. z o.o.", "5250000000", "Długa 5/2", "00-001", "Warszawa", "PL" }, Party(xml, "SellerParty"));
            // The buyer address has no flat number, so no slash follows the house number. The
            // country is the one passed to the generator, not one from the customer.
            Assert.Equal(new[] { "Nabywca GmbH", "DE123", "Hauptstr. 1", "", "Berlin", "DE" }, Party(xml, "BuyerParty"));
            // The quantity 1.5 is written with a decimal point and the unit as KGM. The prices and
            // line numbers are the ones Document derived.
            Assert.Equal(new[] { ("10", "TOWAR-A", "2", "PCE", "10"), ("20", "TOWAR-B", "1.5", "KGM", "20") }, Items(xml));
            Assert.Equal(new[] { "2030-01-31" }, xml.Root.Descendants("RequestedDeliveryDate").Select(d => d.Value));
        }

        [Fact]
        public void InvoiceTakesLineNumbersByElementIdAndCorrectionPairsItsLinesWithTheCorrectedInvoice()
        {
            var svc = ErpTestService.Login("XcblInvoice");
            var fs = Document(svc, AocsDocument.DocumentTypes.FS, 302000, 302, ("TOWAR-A", "szt", 2), ("TOWAR-B", "mb", 3));
            // Keys are element IDs. The first line's entry 7 overrides its attribute value 10,
            // while the second line, which is not in the map, keeps 20 from its BUYERLINEITEMNUM
            // attribute.
            var lineNumbers = new Dictionary<int, string> { [fs.Elementy.Cast<IElementHaMag>().First().ID] = "7" };

            // This method returns the XML text rather than a path, so the result is read with
            // Parse below. The IXBUYER and IXBILL arguments are expected as the first child of
            // BuyerParty and of BillToParty.
            string content = ZenneRelXCBL.GenerateXMLFromXMLAndSalesInvoiceMain(fs, "5900000000001", SaveDir(), lineNumbers, JmOE, Firma, "DE", "PL", "ZAM/99", "Invoice.xml",
                "", "REQUESTEDDELIVERYDAT", "BUYERLINEITEMNUM", true, "IXBUYER", "IXBILL");

            var xml = XDocument.Parse(content);
            Assert.Equal((fs.NumerPelny, "ZAM/99"), ((string)xml.Root.Descendants("InvoiceNumber").Single(), (string)xml.Root.Descendants("BuyerOrderNumber").Single()));
            Assert.Equal(("IXBUYER", "IXBILL"), (Party(xml, "BuyerParty")[0], Party(xml, "BillToParty")[0]));
            // ShipToParty comes from the recipient, whose street and postal code are not set, and
            // its country PL matches the second country argument.
            Assert.Equal(new[] { "Odbiorca Sp. z o.o.", "", "", "", "Kraków", "PL" }, Party(xml, "ShipToParty"));
            // A unit jmOEDic does not map goes out as it is.
            Assert.Equal(new[] { ("7", "TOWAR-A", "2", "PCE", "10"), ("20", "TOWAR-B", "3", "mb", "20") }, Items(xml));

            // This correction of -1 on TOWAR-B is paired below with fs, where that line had a
            // quantity of 3.
            var korekta = Document(svc, AocsDocument.DocumentTypes.FAKI, 302001, 302, ("TOWAR-B", "mb", -1));
            string path = ZenneRelXCBL.GenerateXMLFromXmlAndQuantityCorrectionInvoice(korekta, fs, "5900000000001", SaveDir(), null, JmOE, Firma, "DE", "PL", "", "InvoiceCorr.xml",
                "", "REQUESTEDDELIVERYDAT", "BUYERLINEITEMNUM", new DateTime(2030, 1, 2));

            xml = XDocument.Load(path);
            var corrected = xml.Root.Descendants("CorrectedInvoice").Single();
            Assert.Equal((korekta.NumerPelny, fs.NumerPelny, "2030-01-02"),
                ((string)xml.Root.Element("InvoiceHeader").Element("InvoiceNumber"), (string)corrected.Element("InvoiceNumber"), (string)xml.Root.Descendants("BuyerOrderDate").Single()));
            var item = xml.Root.Descendants("ItemDetail").Single();
            // Worked through: 3 before the correction plus -1 gives 2 after it. Only the corrected
            // line appears, and the date argument is expected back as BuyerOrderDate.
            Assert.Equal(("TOWAR-B", "-1", "3", "2"), ((string)item.Element("SellerPartNumber"), (string)item.Element("Quantity"),
                (string)item.Element("QuantityBeforeCorrection"), (string)item.Element("QuantityAfterCorrection")));
        }

        [Fact]
        public void MissingTemplateFailsNamingTheFile()
        {
            var svc = ErpTestService.Login("XcblTemplate");
            // A valid document is built first, so the only input missing is the template file
            // Brak.xml.
            var ro = Document(svc, AocsDocument.DocumentTypes.RO, 308000, 308, ("TOWAR-A", "szt", 1));

            var e = Assert.Throws<FileNotFoundException>(() => ZenneRelXCBL.GenerateXMLFromXMLAndSalesOrderAccepted(ro, "5900000000001", SaveDir(), JmOE, Firma, "PL", "",
                "Brak.xml", "", "REQUESTEDDELIVERYDAT", "BUYERLINEITEMNUM"));
            Assert.StartsWith("Nie znaleziono pliku szablonu xCBL", e.Message);
            // The exception's FileName carries the template path, which is expected to end with
            // the name that was passed in.
            Assert.EndsWith("Brak.xml", e.FileName);
        }
    }
}
