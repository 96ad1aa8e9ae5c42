/*
 * Builds xCBL XML files from an ERP document and its lines, always in the same order of steps.
 * Each public method loads a template, writes the header values, appends party data to the
 * template's party elements and adds one ItemDetail per document line to ListOfItemDetail, then
 * saves. Every lookup goes through Find, which matches by local name anywhere in the document, so
 * each element the code fills must already exist in the template. New elements take the root's
 * namespace. The line counter lp starts at 1 for each document and follows the order of Elementy,
 * whatever numbers the buyer uses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CDNHlmn;

namespace ZenneRel
{
    /// <summary>
    /// Writes xCBL (EDI) documents for an ERP document. Each starts from the XML template named by
    /// xmlSource (a relative name is looked up in the xCBL folder beside the program), fills its
    /// header, parties and items, and saves the result under savePath as
    /// "&lt;root element&gt;_&lt;document number&gt;.xml". The path of the written file is returned.
    /// </summary>
    public static class ZenneRelXCBL
    {
        #region Public

        /// <summary>
        /// An order response: the buyer party gets no Ident, and BuyerLineItemNum can only come
        /// from the line attribute, because no id-to-number dictionary is passed.
        /// </summary>
        public static string GenerateXMLFromXMLAndSalesOrderAccepted(IDokumentHaMag iDokHaMag, string sellerIdent, string savePath, Dictionary<string, string> jmOEDic,
            AocsDaneFirmowe aocsDaneFirmowe, string podmiotKrajISO, string newForeignNumber, string xmlSource, string operatorName,
            string AttributeName_REQUESTEDDELIVERYDATE, string AttributeName_BUYERLINEITEMNUM)
        {
            XDocument xml = LoadTemplate(xmlSource);
            FillHeader(xml, iDokHaMag, "OrderResponseNumber", "OrderResponseIssueDate", newForeignNumber, operatorName);
            FillParty(xml, "SellerParty", sellerIdent, aocsDaneFirmowe);
            FillParty(xml, "BuyerParty", null, iDokHaMag, podmiotKrajISO);

            XElement items = Find(xml.Root, "ListOfItemDetail");
            int lp = 0;
            foreach (IElementHaMag element in iDokHaMag.Elementy)
            {
                items.Add(Item(xml, iDokHaMag, element, ++lp, BuyerLineItemNum(element, null, AttributeName_BUYERLINEITEMNUM), jmOEDic, AttributeName_REQUESTEDDELIVERYDATE));
            }
            // Returns the path of the saved file, never its content.
            return Save(xml, iDokHaMag, savePath, false);
        }

        /// <summary>
        /// Unlike the other two methods, returnFileContent can make this one return the XML text
        /// instead of the path. Buyer and bill-to get the idents passed in, and a null ident leaves
        /// that party without an Ident element.
        /// </summary>
        public static string GenerateXMLFromXMLAndSalesInvoiceMain(IDokumentHaMag iDokHaMag, string sellerIdent, string savePath, Dictionary<int, string> elementIdLineNumber,
            Dictionary<string, string> jmOEDic, AocsDaneFirmowe aocsDaneFirmowe, string podmiotKrajISO, string odbiorcaKrajISO, string newForeignNumber, string xmlSource, string operatorName,
            string AttributeName_REQUESTEDDELIVERYDATE, string AttributeName_BUYERLINEITEMNUM, bool returnFileContent, string buyerIdent, string billToIdent)
        {
            XDocument xml = LoadTemplate(xmlSource);
            FillHeader(xml, iDokHaMag, "InvoiceNumber", "InvoiceIssueDate", newForeignNumber, operatorName);
            Find(xml.Root, "SaleDate").SetValue(Date(iDokHaMag.DataSprzedazy));
            Find(xml.Root, "PaymentDueDate").SetValue(Date(iDokHaMag.Termin));
            FillParty(xml, "SellerParty", sellerIdent, aocsDaneFirmowe);
            FillParty(xml, "BuyerParty", buyerIdent, iDokHaMag, podmiotKrajISO);
            // The invoice is paid by the buyer: the bill-to party is the buyer under its own ident.
            FillParty(xml, "BillToParty", billToIdent, iDokHaMag, podmiotKrajISO);
            // Ship-to takes the recipient (Odb) name, NIP and address with the recipient's country
            // code, and never gets an Ident.
            FillParty(xml, "ShipToParty", null, iDokHaMag, odbiorcaKrajISO, true);

            XElement items = Find(xml.Root, "ListOfItemDetail");
            int lp = 0;
            foreach (IElementHaMag element in iDokHaMag.Elementy)
            {
                items.Add(Item(xml, iDokHaMag, element, ++lp, BuyerLineItemNum(element, elementIdLineNumber, AttributeName_BUYERLINEITEMNUM), jmOEDic, AttributeName_REQUESTEDDELIVERYDATE));
            }
            return Save(xml, iDokHaMag, savePath, returnFileContent);
        }

        /// <summary>
        /// A quantity correction: each of its lines is paired with the corrected document's line of
        /// the same article. The correction line's quantity is the change; the quantities before and
        /// after the correction come from the corrected line. roDataDok is the date of the buyer's
        /// order (RO).
        /// </summary>
        public static string GenerateXMLFromXmlAndQuantityCorrectionInvoice(IDokumentHaMag iDokHaMag, IDokumentHaMag iDokHaMagKorygowany, string sellerIdent, string savePath,
            Dictionary<int, string> elementIdLineNumber, Dictionary<string, string> jmOEDic, AocsDaneFirmowe aocsDaneFirmowe, string podmiotKrajISO, string odbiorcaKrajISO,
            string newForeignNumber, string xmlSource, string operatorName, string AttributeName_REQUESTEDDELIVERYDATE, string AttributeName_BUYERLINEITEMNUM, DateTime? roDataDok)
        {
            XDocument xml = LoadTemplate(xmlSource);
            FillHeader(xml, iDokHaMag, "InvoiceNumber", "InvoiceIssueDate", newForeignNumber, operatorName);
            XElement corrected = Find(xml.Root, "CorrectedInvoice");
            // This Find searches only below CorrectedInvoice, so the template's InvoiceNumber and
            // InvoiceIssueDate inside that element get the corrected document's values.
            Find(corrected, "InvoiceNumber").SetValue(iDokHaMagKorygowany.NumerPelny ?? "");
            Find(corrected, "InvoiceIssueDate").SetValue(Date(iDokHaMagKorygowany.DataDok));
            // With no order date the element is kept but left empty.
            Find(xml.Root, "BuyerOrderDate").SetValue(roDataDok.HasValue ? Date(roDataDok.Value) : "");
            FillParty(xml, "SellerParty", sellerIdent, aocsDaneFirmowe);
            FillParty(xml, "BuyerParty", null, iDokHaMag, podmiotKrajISO);
            FillParty(xml, "ShipToParty", null, iDokHaMag, odbiorcaKrajISO, true);

            // A copy of the corrected lines, so that a line already paired can be removed and is
            // not paired twice.
            List<IElementHaMag> correctedLines = iDokHaMagKorygowany.Elementy.Cast<IElementHaMag>().ToList();
            XElement items = Find(xml.Root, "ListOfItemDetail");
            int lp = 0;
            foreach (IElementHaMag element in iDokHaMag.Elementy)
            {
                // Pairs with the first line that is still unpaired and has the same article code.
                // For example, corrected lines A(10) and A(5) with correction lines A(-2) and
                // A(-1) pair 10 with -2 and 5 with -1. With no match correctedLine is null, and
                // List.Remove(null) then changes nothing.
                IElementHaMag correctedLine = correctedLines.FirstOrDefault(e => e.TowarKod == element.TowarKod);
                correctedLines.Remove(correctedLine);
                // The correction line's own buyer number wins; the paired corrected line's number
                // is used only when it has none.
                string buyerLineItemNum = BuyerLineItemNum(element, elementIdLineNumber, AttributeName_BUYERLINEITEMNUM)
                    ?? (correctedLine == null ? null : BuyerLineItemNum(correctedLine, elementIdLineNumber, AttributeName_BUYERLINEITEMNUM));
                XElement item = Item(xml, iDokHaMag, element, ++lp, buyerLineItemNum, jmOEDic, AttributeName_REQUESTEDDELIVERYDATE);
                // Example: before 10 and a change of -2 give QuantityAfterCorrection 8. An
                // unpaired line has before 0, so its after value equals the change.
                double before = correctedLine?.IloscJM ?? 0;
                // These are added after Item has built the line, so they come last in ItemDetail,
                // after the optional RequestedDeliveryDate.
                item.Add(new XElement(xml.Root.Name.Namespace + "QuantityBeforeCorrection", before),
                    new XElement(xml.Root.Name.Namespace + "QuantityAfterCorrection", before + element.IloscJM));
                items.Add(item);
            }
            return Save(xml, iDokHaMag, savePath, false);
        }

        #endregion

        #region Private

        private static XDocument LoadTemplate(string xmlSource)
        {
            // If xmlSource is an absolute path, Path.Combine returns it unchanged and the xCBL
            // folder is not used.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xCBL", xmlSource);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException($"Nie znaleziono pliku szablonu xCBL '{path}'.", path);
            }
            return XDocument.Load(path);
        }

        // The first element of that name under the container; the template must hold it.
        private static XElement Find(XElement container, string name)
        {
            // Descendants excludes the container itself and walks in document order. Only the
            // local name is compared, so a match is found in any namespace. A missing element
            // stops generation with InvalidDataException before anything is saved.
            return container.Descendants().FirstOrDefault(e => e.Name.LocalName == name)
                ?? throw new InvalidDataException($"Szablon xCBL nie zawiera elementu '{name}'.");
        }

        // The foreign number (the buyer's order number) is the document's own unless a new one is given.
        private static void FillHeader(XDocument xml, IDokumentHaMag iDokHaMag, string numberName, string dateName, string newForeignNumber, string operatorName)
        {
            Find(xml.Root, numberName).SetValue(iDokHaMag.NumerPelny ?? "");
            Find(xml.Root, dateName).SetValue(Date(iDokHaMag.DataDok));
            // A null or empty newForeignNumber falls back to the document's NumerObcy. Every null
            // value here is written as an empty element, never omitted.
            Find(xml.Root, "BuyerOrderNumber").SetValue((string.IsNullOrEmpty(newForeignNumber) ? iDokHaMag.NumerObcy : newForeignNumber) ?? "");
            Find(xml.Root, "Currency").SetValue(iDokHaMag.WalutaSymbol ?? "");
            Find(xml.Root, "OperatorName").SetValue(operatorName ?? "");
        }

        private static void FillParty(XDocument xml, string partyName, string ident, AocsDaneFirmowe firma)
        {
            // A null firma still fills the party, with every field empty, because each member
            // access is null-conditional.
            FillParty(xml, partyName, ident, firma?.Nazwa, firma?.Nip, Street(firma?.Ulica, firma?.NrDomu, firma?.NrLokalu), firma?.KodPocztowy, firma?.Miasto, firma?.KrajISO);
        }

        // The buyer (Pod...) or, for the ship-to party, the recipient (Odb...) of the document.
        private static void FillParty(XDocument xml, string partyName, string ident, IDokumentHaMag iDokHaMag, string krajISO, bool recipient = false)
        {
            // adres and the OdbNumerNIP or PodNumerNIP object are dereferenced without a null
            // check, so the document must supply them.
            IAdres adres = recipient ? iDokHaMag.OdbAdres : iDokHaMag.PodAdres;
            FillParty(xml, partyName, ident,
                recipient ? iDokHaMag.OdbNazwa1 : iDokHaMag.PodNazwa1,
                recipient ? iDokHaMag.OdbNumerNIP.Nip : iDokHaMag.PodNumerNIP.Nip,
                Street(adres.Ulica, adres.NrDomu, adres.NrLokalu), adres.KodPocztowyZKreska, adres.Miasto, krajISO);
        }

        private static void FillParty(XDocument xml, string partyName, string ident, string name, string nip, string street, string postalCode, string city, string countryISO)
        {
            XNamespace ns = xml.Root.Name.Namespace;
            // The fields are appended to the existing party element, so calling this twice for the
            // same party would duplicate them. XContainer.Add skips a null argument, so a null
            // ident leaves out only the Ident element.
            Find(xml.Root, partyName).Add(
                ident == null ? null : new XElement(ns + "Ident", ident),
                new XElement(ns + "Name", name ?? ""),
                new XElement(ns + "TaxIdent", nip ?? ""),
                new XElement(ns + "Street", street),
                new XElement(ns + "PostalCode", postalCode ?? ""),
                new XElement(ns + "City", city ?? ""),
                new XElement(ns + "Country", countryISO ?? ""));
        }

        private static string Date(DateTime date)
        {
            // The invariant culture fixes the form as four-digit year, month and day joined by
            // hyphens, whatever the machine's culture.
            return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private static string Street(string ulica, string nrDomu, string nrLokalu)
        {
            // Example: street "Long", house "5", flat "2" gives "Long 5/2". With no street name,
            // Trim removes the space and leaves "5". With street and house both missing but a flat
            // given, the result is "/2".
            string street = ((ulica ?? "") + " " + (nrDomu ?? "")).Trim();
            return string.IsNullOrEmpty(nrLokalu) ? street : street + "/" + nrLokalu;
        }

        private static string Attribute(IElementHaMag element, string code)
        {
            // A null code gives null without reading the attributes, as does an attribute that is
            // absent. Callers then leave out the matching optional element.
            return code == null ? null : element.Atrybuty.Cast<ElementAtrybutClass>().FirstOrDefault(a => a.Kod == code)?.Wartosc;
        }

        // The buyer's line number: given by element id, otherwise the line's attribute.
        private static string BuyerLineItemNum(IElementHaMag element, Dictionary<int, string> elementIdLineNumber, string AttributeName_BUYERLINEITEMNUM)
        {
            // An entry in the dictionary is used even if its value is null, and the attribute is
            // then not consulted.
            return elementIdLineNumber != null && elementIdLineNumber.TryGetValue(element.ID, out string lineNumber)
                ? lineNumber
                : Attribute(element, AttributeName_BUYERLINEITEMNUM);
        }

        // The unit goes out as the EDI unit jmOEDic maps it to, or as it is when not mapped. The
        // unit price is net: CenaWWD is gross on documents counted from gross (TypNB 2).
        private static XElement Item(XDocument xml, IDokumentHaMag iDokHaMag, IElementHaMag element, int lp, string buyerLineItemNum, Dictionary<string, string> jmOEDic, string AttributeName_REQUESTEDDELIVERYDATE)
        {
            XNamespace ns = xml.Root.Name.Namespace;
            string requestedDeliveryDate = Attribute(element, AttributeName_REQUESTEDDELIVERYDATE);
            // Example: with jmOEDic mapping "A" to "B", a line in unit "A" is written as "B". A
            // null JM skips the lookup and is written empty.
            string unit = element.JM != null && jmOEDic != null && jmOEDic.TryGetValue(element.JM, out string unitOE) ? unitOE : element.JM;
            return new XElement(ns + "ItemDetail",
                new XElement(ns + "LineItemNum", lp),
                buyerLineItemNum == null ? null : new XElement(ns + "BuyerLineItemNum", buyerLineItemNum),
                new XElement(ns + "SellerPartNumber", element.TowarKod ?? ""),
                new XElement(ns + "Quantity", element.IloscJM),
                new XElement(ns + "UnitOfMeasure", unit ?? ""),
                new XElement(ns + "UnitPrice", iDokHaMag.TypNB == 2 ? element.CenaWWDPogl : element.CenaWWD),
                new XElement(ns + "VATRate", element.Stawka),
                new XElement(ns + "NetValue", element.WartoscNetto),
                new XElement(ns + "GrossValue", element.WartoscBrutto),
                requestedDeliveryDate == null ? null : new XElement(ns + "RequestedDeliveryDate", requestedDeliveryDate));
        }

        private static string Save(XDocument xml, IDokumentHaMag iDokHaMag, string savePath, bool returnFileContent)
        {
            // Splitting on the invalid file-name characters and joining with "_" replaces each
            // such character by "_". Example: root Invoice and number "FS/12" give
            // "Invoice_FS_12.xml". A null number falls back to the document ID.
            string fileName = xml.Root.Name.LocalName + "_" + string.Join("_", (iDokHaMag.NumerPelny ?? iDokHaMag.ID.ToString()).Split(Path.GetInvalidFileNameChars())) + ".xml";
            string path = Path.Combine(savePath, fileName);
            // XDocument.Save overwrites an existing file, so the same root and number saved again
            // replace the earlier file.
            xml.Save(path);
            // The content is read back from the saved file, so the file is written in both cases.
            return returnFileContent ? File.ReadAllText(path) : path;
        }

        #endregion
    }
}
