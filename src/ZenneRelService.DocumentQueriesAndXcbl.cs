/*
 * Reads document data from the company database through `sqlQuery` and builds xCBL XML files by
 * gathering the inputs that `ZenneRelXCBL` needs. The SQL helpers look up document attributes,
 * linked RO foreign numbers, existence checks, operators and contractor country codes. The XML
 * generators chain these lookups: issuing operator, then operator name, then the document, then
 * both country codes (blank becomes "PL"), then `loadAocsDaneFirmowe`. That last call refills the
 * shared `aocsDaneFirmowe` field just before it is handed over. `getOperatorName` lazily opens and
 * keeps a second connection in `connection_DBConfig`, which later calls reuse.
 */
using CDNHlmn;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace ZenneRel
{
    public partial class ZenneRelService
    {
        /// <summary>
        /// Returns every attribute code/text pair of document `trnId`. It is a list, so repeated
        /// codes stay as separate pairs.
        /// </summary>
        public List<KeyValuePair<string, string>> GetDocumentAttributes(int trnId)
        {
            var sqlText = $@"SELECT DAt_Kod, DAt_WartoscTxt FROM CDN.DokAtrybuty WITH(NOLOCK) WHERE DAt_TrNId = {trnId}";
            var dt = this.sqlQuery(sqlText);

            // Callers get null rather than an empty list when there are no attributes, so they
            // must check for null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Field<string>("DAt_Kod"), x.Field<string>("DAt_WartoscTxt"))).ToList();
        }

        /// <summary>
        /// Returns `TrN_NumerObcy` of the first type-308 document linked to the given document,
        /// trying a second route when the first finds nothing. Sets `dataDok` from that row's
        /// `TrN_DataDok`.
        /// </summary>
        public string sqlGetROForeignNumberByDocumentId(int documentId, int documentTypeId, out DateTime? dataDok)
        {
            // Reset first so every return path leaves `dataDok` defined. It stays null when the
            // date column holds no `DateTime` (e.g. `DBNull`).
            dataDok = null;

            var sqlText = $@"select TOP 1 TrN_NumerObcy, TrN_DataDok from cdn.Powiazania({documentId},{documentTypeId}) Powiazania join cdn.TraNag on TraNag.TrN_TrNID  = Powiazania.TrN_TrNId where Powiazania.TrN_TypDokumentu = 308 /*RO*/ ";
            var dt = this.sqlQuery(sqlText);

            if (dt != null && dt.Rows.Count > 0)
            {
                // The type test keeps `Field<DateTime>` from throwing when the date is `DBNull`.
                if (dt.Rows[0][1] is DateTime)
                {
                    dataDok = dt.Rows[0].Field<DateTime>(1);
                }
                // A found row whose number is `DBNull` returns an empty string here, not null.
                return dt.Rows[0][0].ToString();
            }

            // Second route: runs `cdn.Powiazania` from the document referenced by this document's
            // `TrN_ZwrId`. The type argument is read from the given document's own
            // `TrN_typdokumentu`. The left join keeps linked rows without a `TraNag` match, which
            // then yield an empty number.
            sqlText = $@"select TOP 1 TrN_NumerObcy, TrN_DataDok
 from cdn.Powiazania(
 (select TOP 1 TrN_ZwrId from cdn.TraNag tk where tk.TrN_TrNID = {documentId} and TrN_ZwrId is not null ),
 (select TOP 1 TrN_typdokumentu from cdn.TraNag tk where tk.TrN_TrNID = {documentId} and TrN_ZwrId is not null )) Powiazania 
 left join cdn.TraNag on TraNag.TrN_TrNID  = Powiazania.TrN_TrNId 
 where Powiazania.TrN_TypDokumentu = 308 /*RO*/ ";


            dt = this.sqlQuery(sqlText);

            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows[0][1] is DateTime)
                {
                    dataDok = dt.Rows[0].Field<DateTime>(1);
                }
                return dt.Rows[0][0].ToString();
            }
            // Null only when neither query returned a row.
            return null;
        }

        public string sqlGetROForeignNumberByFSId(int salesInvoiceId, out DateTime? dataDok)
        {
            // Forwards with document type 302 for the sales invoice, using the linked-document
            // search above.
            return sqlGetROForeignNumberByDocumentId(salesInvoiceId, 302, out dataDok);
        }

        /// <summary>
        /// Single-query variant. It joins RO documents whose `TrN_FaId` points at the invoice, and
        /// RO documents attached to the invoice referenced by `TrN_ZwrId`. `isnull` prefers the
        /// latter. Example: invoice 50 with `TrN_ZwrId` 40 returns the number of the RO billed on
        /// 40 if present, else the one billed on 50.
        /// </summary>
        public string sqlGetROForeignNumberByFSId_OLD(int salesInvoiceId, out DateTime? dataDok)
        {
            dataDok = null;

            var sqlText = $@"select top 1  isnull(tzwrro.TrN_NumerObcy, tro.TrN_NumerObcy) as TrN_NumerObcy, isnull(tzwrro.TrN_DataDok, tro.TrN_DataDok) as TrN_DataDok  from cdn.tranag as tfa left join cdn.tranag tro on tro.TrN_FaId = tfa.TrN_TrNID left join cdn.tranag tzwr on tzwr.TrN_TrNID  = tfa.TrN_ZwrId left join cdn.tranag tzwrro on tzwrro.TrN_FaId = tzwr.TrN_TrNID  where tfa.TrN_TrNID = {salesInvoiceId}";
            var dt = this.sqlQuery(sqlText);

            // The query starts from the invoice with left joins, so an existing invoice always
            // gives a row. No RO yields an empty string; null means the invoice id was not found.
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows[0][1] is DateTime)
                {
                    dataDok = dt.Rows[0].Field<DateTime>(1);
                }
                return dt.Rows[0][0].ToString();
            }
            return null;
        }

        /// <summary>
        /// Reads `TrN_FaId` of the given RO. Null covers both a missing row and a `DBNull` column,
        /// since `Field&lt;int?&gt;` maps `DBNull` to null.
        /// </summary>
        public int? GetFSIdByRO(int roId)
        {
            var sqlText = $@"select TrN_FaId
                            from CDN.Tranag
                            where
                            TrN_TrNID = @Id";

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Id", roId));
            DataTable dt = sqlQuery(sqlText, parameters);

            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt.Rows[0].Field<int?>("TrN_FaId");
        }

        public bool TraNagDocumentExists(int documentId, int? documentType = null)
        {
            string sqlText = $@"select TrN_FaId
                            from CDN.Tranag with(nolock)
                            where
                            TrN_TrNID = @Id AND (@Type IS NULL OR TrN_TypDokumentu = @Type)";

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Id", documentId));
            // `DBNull.Value` is needed because an `SqlParameter` whose `Value` is C# null counts
            // as not supplied. The object cast lets both branches of the conditional share a type.
            parameters.Add(new SqlParameter("@Type", documentType.HasValue ? (object)documentType.Value : DBNull.Value));
            DataTable dt = sqlQuery(sqlText, parameters);

            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Despite the out name, this reads `TrN_Rodzaj`, and it is 0 when the document is missing.
        /// `Field&lt;int&gt;` throws if that column is `DBNull`.
        /// </summary>
        public bool TraNagDocumentExistsOutDocumentType(int documentId, out int documentType)
        {
            documentType = 0;

            string sqlText = $@"select TrN_Rodzaj
                            from CDN.Tranag with(nolock)
                            where
                            TrN_TrNID = @Id";

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Id", documentId));
            DataTable dt = sqlQuery(sqlText, parameters);

            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }

            documentType = dt.Rows[0].Field<int>("TrN_Rodzaj");
            return true;
        }

        public bool TraNagDocumentExists(int documentId, int documentType)
        {
            // The cast to `int?` binds the call to the optional-parameter overload. Without it
            // this overload would call itself forever.
            return TraNagDocumentExists(documentId, (int?)documentType);
        }

        #region xCBL: loadAocsDaneFirmowe(), getOperatorWystawilIdByDocumentId, getOperatorName, getKrajIsoByCustomerId

        /// <summary>
        /// Reads the company's own data (the seller of the xCBL documents) from the company database.
        /// </summary>
        public void loadAocsDaneFirmowe()
        {
            // Takes the first `CDN.Firma` row without any filter. Each call replaces
            // `aocsDaneFirmowe`; `as string` leaves null for `DBNull` columns.
            DataTable dt = sqlQuery(@"select top 1 Fir_Nazwa1, Fir_NIP, Fir_Ulica, Fir_NrDomu, Fir_NrLokalu, Fir_KodPocztowy, Fir_Miasto, Fir_KrajISO
                            from CDN.Firma with(nolock)");
            if (dt == null || dt.Rows.Count == 0)
            {
                throw new Exception("Nie odnaleziono danych firmy w bazie Optimy");
            }
            DataRow row = dt.Rows[0];
            aocsDaneFirmowe = new AocsDaneFirmowe
            {
                Nazwa = row["Fir_Nazwa1"] as string,
                Nip = row["Fir_NIP"] as string,
                Ulica = row["Fir_Ulica"] as string,
                NrDomu = row["Fir_NrDomu"] as string,
                NrLokalu = row["Fir_NrLokalu"] as string,
                KodPocztowy = row["Fir_KodPocztowy"] as string,
                Miasto = row["Fir_Miasto"] as string,
                KrajISO = row["Fir_KrajISO"] as string
            };
        }

        /// <summary>
        /// The operator who issued the document; null when none is recorded.
        /// </summary>
        public int? getOperatorWystawilIdByDocumentId(int documentId)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Id", documentId));
            DataTable dt = sqlQuery("select TrN_OpeZalID from CDN.TraNag with(nolock) where TrN_TrNID = @Id", parameters);
            // The `DBNull` test must come before the conversion, since `Convert.ToInt32` throws
            // `InvalidCastException` on `DBNull`.
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0][0] is DBNull)
            {
                return null;
            }
            return Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// The operator's name. Operators are kept in the configuration database
        /// (connectionString_DBConfig), reached through its own connection, opened once.
        /// </summary>
        public string getOperatorName(int operatorId)
        {
            // Opened on first use and kept for every later call. It is separate from the
            // connection `sqlQuery` uses.
            if (connection_DBConfig == null)
            {
                connection_DBConfig = new SqlConnection(connectionString_DBConfig);
                connection_DBConfig.Open();
            }
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Id", operatorId));
            DataTable dt = sqlFill(connection_DBConfig, "select Ope_Nazwisko from CDN.Operatorzy with(nolock) where Ope_OpeID = @Id", parameters);
            // Returns `Ope_Nazwisko` only, or an empty string when no operator row matches.
            return dt.Rows.Count == 0 ? string.Empty : dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// The contractor's ISO country code; null when the contractor is not found.
        /// </summary>
        public string getKrajIsoByCustomerId(int customerId)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Id", customerId));
            DataTable dt = sqlQuery("select Knt_KrajISO from CDN.Kontrahenci with(nolock) where Knt_KntId = @Id", parameters);
            // Null also when the country column is `DBNull`, because `as string` yields null.
            return dt == null || dt.Rows.Count == 0 ? null : dt.Rows[0][0] as string;
        }

        #endregion

        /// <summary>
        /// Builds an order response XML and returns the generator's result. Only the buyer
        /// (`Podmiot`) country code is passed on.
        /// </summary>
        public string GenerateXMLFromXMLAndSalesOrderAccepted(int documentId, string sellerIdent, string savePath, Dictionary<string, string> jmOEDic,
          string newForeignNumber = "", string xmlSource = "OrderResponse.xml",
          string AttributeName_REQUESTEDDELIVERYDATE = "REQUESTEDDELIVERYDAT",
          string AttributeName_BUYERLINEITEMNUM = "BUYERLINEITEMNUM")
        {
            int? operatorId = getOperatorWystawilIdByDocumentId(documentId);
            string operatorName = string.Empty;
            if (operatorId.HasValue)
            {
                operatorName = getOperatorName(operatorId.Value);
            }
            IDokumentHaMag iDokHaMag = GetDocument(documentId);

            var podmiotKrajISO = getKrajIsoByCustomerId(iDokHaMag.Podmiot.ID);
            var odbiorcaKrajISO = getKrajIsoByCustomerId(iDokHaMag.Odbiorca.ID);
            // A null, empty or whitespace code falls back to "PL", so the generator always gets a
            // value.
            if (string.IsNullOrWhiteSpace(podmiotKrajISO))
            {
                podmiotKrajISO = "PL";
            }
            if (string.IsNullOrWhiteSpace(odbiorcaKrajISO))
            {
                odbiorcaKrajISO = "PL";
            }
            // Must run before the generator call, since it fills the `aocsDaneFirmowe` field
            // passed on the next line.
            loadAocsDaneFirmowe();
            return ZenneRelXCBL.GenerateXMLFromXMLAndSalesOrderAccepted(iDokHaMag, sellerIdent, savePath, jmOEDic, aocsDaneFirmowe, podmiotKrajISO, newForeignNumber, xmlSource, operatorName,
                AttributeName_REQUESTEDDELIVERYDATE, AttributeName_BUYERLINEITEMNUM);
        }

        public void GenerateXMLFromXMLAndSalesInvoice(int documentId, string sellerIdent, string savePath, Dictionary<int, string> elementIdLineNumber, Dictionary<string, string> jmOEDic,
            string newForeignNumber = "", string xmlSource = "Invoice.xml")
        {
            // Passes explicit nulls, so the two attribute names become null instead of their
            // defaults. The returned string is discarded.
            GenerateXMLFromXMLAndSalesInvoice(documentId, sellerIdent, savePath, elementIdLineNumber, jmOEDic, newForeignNumber, xmlSource, null, null, null);
        }

        public string GenerateXMLFromXMLAndSalesInvoice(int documentId, string sellerIdent, string savePath, Dictionary<int, string> elementIdLineNumber, Dictionary<string, string> jmOEDic,
            string newForeignNumber = "", string xmlSource = "Invoice.xml",
            string AttributeName_REQUESTEDDELIVERYDATE = "REQUESTEDDELIVERYDAT",
            string AttributeName_BUYERLINEITEMNUM = "BUYERLINEITEMNUM",
            DateTime? roDataDok = null)
        {
            // Fixes `returnFileContent` to false and both buyer and bill-to idents to "IXVADEX".
            return GenerateXMLFromXMLAndSalesInvoiceMain(documentId, sellerIdent, savePath, elementIdLineNumber, jmOEDic, newForeignNumber, xmlSource,
                AttributeName_REQUESTEDDELIVERYDATE, AttributeName_BUYERLINEITEMNUM, roDataDok, false, "IXVADEX", "IXVADEX");
        }

        /// <summary>
        /// Chooses between an ordinary invoice and a correction. Operator, countries and company
        /// data are gathered the same way as for the order response.
        /// </summary>
        public string GenerateXMLFromXMLAndSalesInvoiceMain(int documentId, string sellerIdent, string savePath, Dictionary<int, string> elementIdLineNumber,
            Dictionary<string, string> jmOEDic, string newForeignNumber = "", string xmlSource = "Invoice.xml",
            string AttributeName_REQUESTEDDELIVERYDATE = "REQUESTEDDELIVERYDAT",
            string AttributeName_BUYERLINEITEMNUM = "BUYERLINEITEMNUM",
            DateTime? roDataDok = null,
            bool returnFileContent = false,
            string buyerIdent = "IXVADEX",
            string billToIdent = "IXVADEX")
        {
            // One session serves both `GetDocument` calls, so the invoice and the document it
            // corrects are read in the same session.
            var session = iLogin.CreateSession();
            int? operatorId = getOperatorWystawilIdByDocumentId(documentId);
            string operatorName = string.Empty;
            if (operatorId.HasValue)
            {
                operatorName = getOperatorName(operatorId.Value);
            }


            IDokumentHaMag iDokHaMag = GetDocument(session, documentId);

            var podmiotKrajISO = getKrajIsoByCustomerId(iDokHaMag.Podmiot.ID);
            var odbiorcaKrajISO = getKrajIsoByCustomerId(iDokHaMag.Odbiorca.ID);
            if (string.IsNullOrWhiteSpace(podmiotKrajISO))
            {
                podmiotKrajISO = "PL";
            }
            if (string.IsNullOrWhiteSpace(odbiorcaKrajISO))
            {
                odbiorcaKrajISO = "PL";
            }
            loadAocsDaneFirmowe();
            // A positive `ZwrID` marks a correction. Example: `ZwrID` 120 loads document 120 and
            // takes the correction path; 0 takes the ordinary path.
            if (iDokHaMag.ZwrID > 0)
            {
                IDokumentHaMag iDokHaMagKorygowany = GetDocument(session, iDokHaMag.ZwrID);

                // The correction path uses the fixed template "InvoiceCorr.xml". It ignores
                // `xmlSource`, `returnFileContent`, `buyerIdent` and `billToIdent`, but passes
                // `roDataDok`.
                return ZenneRelXCBL.GenerateXMLFromXmlAndQuantityCorrectionInvoice(iDokHaMag, iDokHaMagKorygowany, sellerIdent, savePath, elementIdLineNumber, jmOEDic, aocsDaneFirmowe, podmiotKrajISO, odbiorcaKrajISO, newForeignNumber, "InvoiceCorr.xml", operatorName,
                AttributeName_REQUESTEDDELIVERYDATE, AttributeName_BUYERLINEITEMNUM, roDataDok);
            }
            return ZenneRelXCBL.GenerateXMLFromXMLAndSalesInvoiceMain(iDokHaMag, sellerIdent, savePath, elementIdLineNumber, jmOEDic, aocsDaneFirmowe, podmiotKrajISO, odbiorcaKrajISO, newForeignNumber, xmlSource, operatorName,
                AttributeName_REQUESTEDDELIVERYDATE, AttributeName_BUYERLINEITEMNUM, returnFileContent,
                buyerIdent, billToIdent);
        }

        /// <summary>
        /// The `AddDocument` overloads form a chain, each filling one more trailing argument: this
        /// one sets `forceAddDocument` to false.
        /// </summary>
        public IDokumentHaMag AddDocument(AocsDocument aocsDocument, int rodzaj, int typDokumentu, bool rabatOptima, int? KontrahentId, int? KontrahentOdbiorcaId,
            bool podmienDaneNabywcyNaDokumencie, bool podmienDaneOdbiorcyNaDokumencie, int bufor, bool setQuantity, int saveSesionAt, bool allowEditOld = false)
        {
            return AddDocument(aocsDocument, rodzaj, typDokumentu, rabatOptima, KontrahentId, KontrahentOdbiorcaId, podmienDaneNabywcyNaDokumencie, podmienDaneOdbiorcyNaDokumencie, bufor, setQuantity, saveSesionAt, false, allowEditOld);
        }

        public IDokumentHaMag AddDocument(AocsDocument aocsDocument, int rodzaj, int typDokumentu, bool rabatOptima, int? KontrahentId, int? KontrahentOdbiorcaId,
            bool podmienDaneNabywcyNaDokumencie, bool podmienDaneOdbiorcyNaDokumencie, int bufor, bool setQuantity, int saveSesionAt, bool forceAddDocument, bool allowEditOld = false)
        {
            // Adds null `rules`.
            return AddDocument(aocsDocument, rodzaj, typDokumentu, rabatOptima, KontrahentId, KontrahentOdbiorcaId, podmienDaneNabywcyNaDokumencie, podmienDaneOdbiorcyNaDokumencie, bufor, setQuantity, saveSesionAt, forceAddDocument, allowEditOld, null);
        }

        public IDokumentHaMag AddDocument(AocsDocument aocsDocument, int rodzaj, int typDokumentu, bool rabatOptima, int? KontrahentId, int? KontrahentOdbiorcaId,
    bool podmienDaneNabywcyNaDokumencie, bool podmienDaneOdbiorcyNaDokumencie, int bufor, bool setQuantity, int saveSesionAt, bool forceAddDocument,
    bool allowEditOld = false, AocsAddFullyRules rules = null)
        {
            // Adds a final null argument for the longest overload, which does the work.
            return AddDocument(aocsDocument, rodzaj, typDokumentu, rabatOptima, KontrahentId, KontrahentOdbiorcaId, podmienDaneNabywcyNaDokumencie, podmienDaneOdbiorcyNaDokumencie, bufor, setQuantity, saveSesionAt, forceAddDocument, allowEditOld, rules, null);
        }
    }
}
