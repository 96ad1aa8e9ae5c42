/*
 * Creates new trade and warehouse documents in cdn.TraNag from existing ones, and adjusts
 * documents after they are created. Most generate methods follow the same path. They open or reuse
 * an AdoSession and read the source header's TrN_MagZrdId with sqlQuery. They then open a one-row
 * ADODB recordset selecting the source id and pass it to SerwisHaMag.AgregujDokumenty2 with a
 * source type code and a requested result type code. Finally they save the session and return the
 * new id. generateDocument_From_Document instead builds the target by hand through the
 * DokumentyHaMag collection, copying header fields and elements one by one. Type codes come either
 * from integer literals or from AocsDocumentTypeDic, which must be filled before those methods
 * run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ZenneRel
{
    public partial class ZenneRelService
    {
        #region Private Methods
        /// <summary>
        /// Funkcja zwraca listę powiązanych WZ dla RO
        /// </summary>
        /// <param name="roId"></param>
        /// <returns></returns>
        private List<int> GetWzIdListRelatedToRo(int roId)
        {
            // Returns each TrR_TrNId from the relation rows whose TrR_FaId is roId, limited to the
            // literal type pair 306 and 308; several matching rows give several ids, and
            // duplicates are kept.
            string query = @"SELECT TrR_TrNId
                                            FROM cdn.TraNagRelacje 
                                            WHERE TrR_TrNTyp = 306 AND TrR_FaTyp = 308 AND TrR_FaId = @DocumentIdFA";

            List<SqlParameter> parameters = new List<SqlParameter>()
            {
                new SqlParameter("@DocumentIdFA",roId)
            };

            // The id is passed as a SqlParameter rather than concatenated into the text.
            var data = sqlQuery(query, parameters);
            // A null result from sqlQuery turns into an empty list, so callers never receive null.
            if (data != null)
            {
                return data.AsEnumerable().Select(dr => dr.Field<int>("TrR_TrNId")).ToList();
            }
            return new List<int>();
        }

        /// <summary>
        /// Funkcja zwraca aktualny numer NTID faktury. TrN_TrNID wspilny dla dokumentu typu magazynowego i handlowego.
        /// </summary>
        /// <returns></returns>
        private int? GetMaxTrNId()
        {
            // MAX runs over the whole table with NOLOCK. The result is null both when sqlQuery2
            // returns null and when the table is empty, because MAX then yields one row holding a
            // database null, which Field<int?> reads as null.
            string query = @"SELECT MAX(TrN_TrNID) FROM CDN.TraNag WITH(NOLOCK)";
            var data = sqlQuery2(query);

            if (data == null)
            {
                return null;
            }
            return data.Rows[0].Field<int?>(0);
        }

        /// <summary>
        /// Funkcja zwraca pole TrN_MagZrdId w dokumencie referencyjnym.
        /// </summary>
        /// <param name="documentId"></param>
        /// <returns></returns>
        private int? GetWarehouseSourceId(int documentId)
        {
            // There is no TrN_TypDokumentu filter, unlike the inline warehouse queries below, so a
            // document of any type matches; the int id can only put digits and a sign into the SQL
            // text.
            string query = "select top 1 TrN_MagZrdId from cdn.TraNag WITH(NOLOCK) where TrN_TrNId=" + documentId.ToString();
            var data = sqlQuery2(query);
            // A null table gives null, but a table with no rows makes Rows[0] throw; a database
            // null in TrN_MagZrdId comes back as null.
            if (data == null)
            {
                return null;
            }
            return data.Rows[0].Field<int?>(0);
        }
        #endregion

        /// <summary>
        /// Aggregates the document faId into a new document of the WZ entry's type. It then reads
        /// back the generated header to report its id, kind and full number. The optional session
        /// lets the caller make this part of a larger unit of work.
        /// </summary>
        public int generateWZ_From_FA(int faId, out int rodzajDokumentu, out string numerPelny, CDNBase.AdoSession session = null)
        {
            // Assigned first so the out parameter has a value on every path, including the throw
            // at the end.
            numerPelny = string.Empty;

            // With a caller's session, the work joins that session and is not saved here (see the
            // check before the read-back); otherwise a new session is created and saved by this
            // method.
            CDNBase.AdoSession adoSession = session;
            if (session == null)
            {
                adoSession = iLogin.CreateSession();
            }

            CDNBase.IAdoSession iAdoSession = adoSession;
            ADODB.Connection connection = iAdoSession.Connection;

            // The aggregation service is created inside the same session, so the document it
            // produces belongs to that session's work.
            CDNHlmn.SerwisHaMag serwisHaMag = iAdoSession.CreateObject("Cdn.SerwisHaMag", null) as CDNHlmn.SerwisHaMag;
            CDNHlmn.ISerwisHaMag iSerwisHaMag = serwisHaMag;

            ADODB.Recordset recordset = new ADODB.Recordset();

            // This one-column ID result is the recordset passed to AgregujDokumenty2; an id of
            // another document type gives an empty recordset.
            string query = "select top 1 TrN_TrNId as ID from cdn.TraNag where TrN_TypDokumentu = 302 and TrN_TrNId=" + faId.ToString();

            // Fetch the WarehouseSourceId from the database
            string queryForWarehouseSourceId = "select top 1 TrN_MagZrdId from cdn.TraNag where TrN_TypDokumentu = " + AocsDocumentTypeDic[AocsDocument.DocumentTypes.FS].OptimaDocumentType.ToString()
                                + " and TrN_TrNId=" + faId.ToString();

            // Stays 0 when the source row is missing. A database null in TrN_MagZrdId becomes an
            // empty string through ToString, and Convert.ToInt32 then throws a FormatException.
            int warehouseSourceId = 0;
            var data = sqlQuery(queryForWarehouseSourceId);
            if (data.Rows.Count > 0)
            {
                warehouseSourceId = Convert.ToInt32(data.Rows[0]["TrN_MagZrdId"].ToString());
            }


            // Static, read-only cursor; the last argument 1 is the ADO adCmdText option, meaning
            // the text is run as a SQL command.
            recordset.Open(query, connection, ADODB.CursorTypeEnum.adOpenStatic,
                        ADODB.LockTypeEnum.adLockReadOnly, 1);
            int optimaResultDocumentType;

            // Arguments are the source type code, the recordset of source ids, the source
            // warehouse and the requested result type. The outs are the result type (discarded
            // here), the result kind and the new document id.
            iSerwisHaMag.AgregujDokumenty2(AocsDocumentTypeDic[AocsDocument.DocumentTypes.FS].OptimaDocumentType,
                recordset,
                warehouseSourceId,
                AocsDocumentTypeDic[AocsDocument.DocumentTypes.WZ].OptimaDocumentType, //rodzajDok_Wynik
                out _, // wynikTyp
                out optimaResultDocumentType,
                out int resultID);

            // Save only when the session was created here; a caller-supplied session is left for
            // the caller to save.
            if (session == null)
            {
                iAdoSession.Save();
            }

            // Set from the service's out value; the read-back below may replace it when no id came
            // back.
            rodzajDokumentu = optimaResultDocumentType;

            // Aby dowiedzieć sie jaki numer dokumentu wygenerowalo Optima i jaka dokladna wartosc DokumentTypu i Rodzaju skorzystalem z ponizszego uproszczenia.
            string queryForGeneratedDocument = @"select 
	                            TrN_TrNID,
	                            TrN_TypDokumentu,
	                            TrN_Rodzaj,
	                            TrN_NumerPelny
                            from
	                            CDN.TraNag WITH(NOLOCK)
                            WHERE
	                            TrN_FaId = @DocumentIdFA";

            List<SqlParameter> parameters = new List<SqlParameter>()
            {
                new SqlParameter("@DocumentIdFA",faId)
            };

            // The generated header is found by TrN_FaId pointing at the source id. With no ORDER
            // BY, when several rows link to the same source, which one is Rows[0] is not fixed.
            var generatedDocumentData = sqlQuery(queryForGeneratedDocument, parameters);
            if (generatedDocumentData != null && generatedDocumentData.Rows.Count > 0)
            {
                // A resultID of 0 from the service is replaced by the id and kind of the row
                // found; numerPelny is always taken from that row.
                if (resultID == 0)
                {
                    resultID = generatedDocumentData.Rows[0].Field<int>("TrN_TrNID");
                    rodzajDokumentu = generatedDocumentData.Rows[0].Field<int>("TrN_Rodzaj");
                }
                numerPelny = generatedDocumentData.Rows[0].Field<string>("TrN_NumerPelny");
            }

            else
            {
                // This throw happens after the Save above, so with an owned session the aggregated
                // document is already stored when the caller sees the exception.
                throw new Exception($"Nie znaleziono wygenerowanego dokumentu WZ. TrN_FaId={faId}");
            }
            return resultID;
        }



        /// <summary>
        /// Follows the same flow as generateWZ_From_FA, with the PA entry as the source type and
        /// the literal 305 in the recordset query. The same session rules apply: a caller's session
        /// is joined and left unsaved, otherwise a new one is created and saved.
        /// </summary>
        public int generateWZ_From_PA(int paId, out int rodzajDokumentu, out string numerPelny, CDNBase.AdoSession session = null)
        {
            numerPelny = string.Empty;

            CDNBase.AdoSession adoSession = session;
            if (session == null)
            {
                adoSession = iLogin.CreateSession();
            }

            CDNBase.IAdoSession iAdoSession = adoSession;
            ADODB.Connection connection = iAdoSession.Connection;

            CDNHlmn.SerwisHaMag serwisHaMag = iAdoSession.CreateObject("Cdn.SerwisHaMag", null) as CDNHlmn.SerwisHaMag;
            CDNHlmn.ISerwisHaMag iSerwisHaMag = serwisHaMag;

            ADODB.Recordset recordset = new ADODB.Recordset();

            // The recordset filter uses the literal 305, while the warehouse lookup below uses the
            // PA entry's OptimaDocumentType; both must select the paId row for the aggregation to
            // have input.
            string query = "select top 1 TrN_TrNId as ID from cdn.TraNag where TrN_TypDokumentu = 305 and TrN_TrNId=" + paId.ToString();

            // Fetch the WarehouseSourceId from the database
            string queryForWarehouseSourceId = "select top 1 TrN_MagZrdId from cdn.TraNag where TrN_TypDokumentu = " + AocsDocumentTypeDic[AocsDocument.DocumentTypes.PA].OptimaDocumentType.ToString()
                                + " and TrN_TrNId=" + paId.ToString();

            // Stays 0 when no PA row is found; a null TrN_MagZrdId throws in Convert.ToInt32.
            int warehouseSourceId = 0;
            var data = sqlQuery(queryForWarehouseSourceId);
            if (data.Rows.Count > 0)
            {
                warehouseSourceId = Convert.ToInt32(data.Rows[0]["TrN_MagZrdId"].ToString());
            }


            recordset.Open(query, connection, ADODB.CursorTypeEnum.adOpenStatic,
                        ADODB.LockTypeEnum.adLockReadOnly, 1);
            int optimaResultDocumentType;


            // Requests the WZ entry's type as the result; the first out value is discarded.
            iSerwisHaMag.AgregujDokumenty2(AocsDocumentTypeDic[AocsDocument.DocumentTypes.PA].OptimaDocumentType,
                recordset,
                warehouseSourceId,
                AocsDocumentTypeDic[AocsDocument.DocumentTypes.WZ].OptimaDocumentType, //rodzajDok_Wynik
                out _, // wynikTyp
                out optimaResultDocumentType,
                out int resultID);

            // Only a session created inside this method is saved here.
            if (session == null)
            {
                iAdoSession.Save();
            }

            rodzajDokumentu = optimaResultDocumentType;

            // Aby dowiedzieć sie jaki numer dokumentu wygenerowalo Optima i jaka dokladna wartosc DokumentTypu i Rodzaju skorzystalem z ponizszego uproszczenia.
            string queryForGeneratedDocument = @"select 
	                            TrN_TrNID,
	                            TrN_TypDokumentu,
	                            TrN_Rodzaj,
	                            TrN_NumerPelny
                            from
	                            CDN.TraNag WITH(NOLOCK)
                            WHERE
	                            TrN_FaId = @DocumentIdFA";

            List<SqlParameter> parameters = new List<SqlParameter>()
            {
                new SqlParameter("@DocumentIdFA",paId)
            };

            // The read-back matches TrN_FaId against paId, so the generated document is located
            // through that column here as well.
            var generatedDocumentData = sqlQuery(queryForGeneratedDocument, parameters);
            if (generatedDocumentData != null && generatedDocumentData.Rows.Count > 0)
            {
                // When the service returned id 0, the id and kind are taken from the first linked
                // row.
                if (resultID == 0)
                {
                    resultID = generatedDocumentData.Rows[0].Field<int>("TrN_TrNID");
                    rodzajDokumentu = generatedDocumentData.Rows[0].Field<int>("TrN_Rodzaj");
                }
                numerPelny = generatedDocumentData.Rows[0].Field<string>("TrN_NumerPelny");
            }

            else
            {
                // Thrown after any Save above, so with an owned session the generated document
                // already exists when this exception is seen.
                throw new Exception($"Nie znaleziono wygenerowanego dokumentu WZ. TrN_FaId={paId}");
            }
            return resultID;
        }

        /// <summary>
        /// Aggregates a source document into a new one using only literal codes (source 309, result
        /// 301). It always opens and saves its own session and does not read back the generated
        /// number.
        /// </summary>
        public int generateFZ_From_ZD(int zdId, out int rodzajDokumentu)
        {
            CDNBase.AdoSession adoSession = iLogin.CreateSession();
            CDNBase.IAdoSession iAdoSession = adoSession;
            ADODB.Connection connection = iAdoSession.Connection;

            CDNHlmn.SerwisHaMag serwisHaMag = iAdoSession.CreateObject("Cdn.SerwisHaMag", null) as CDNHlmn.SerwisHaMag;
            CDNHlmn.ISerwisHaMag iSerwisHaMag = serwisHaMag;

            ADODB.Recordset recordset = new ADODB.Recordset();

            // The recordset filter and the warehouse filter use different sources for the type
            // code (the literal versus the ZD entry); both must match the zdId row.
            string query = "select top 1 TrN_TrNId as ID from cdn.TraNag where TrN_TypDokumentu = 309 and TrN_TrNId=" + zdId.ToString();

            // Fetch the WarehouseSourceId from the database
            string queryForWarehouseSourceId = "select top 1 TrN_MagZrdId from cdn.TraNag where TrN_TypDokumentu = " + AocsDocumentTypeDic[AocsDocument.DocumentTypes.ZD].OptimaDocumentType.ToString()
                                + " and TrN_TrNId=" + zdId.ToString();

            int warehouseSourceId = 0;


            // sqlConnectionOpen is called before sqlQuery here, whereas the FA and PA methods call
            // sqlQuery without it.
            sqlConnectionOpen();
            var data = sqlQuery(queryForWarehouseSourceId);
            if (data.Rows.Count > 0)
            {
                warehouseSourceId = Convert.ToInt32(data.Rows[0]["TrN_MagZrdId"].ToString());
            }


            recordset.Open(query, connection, ADODB.CursorTypeEnum.adOpenStatic,
                        ADODB.LockTypeEnum.adLockReadOnly, 1);
            int optimaResultDocumentType;

            // Literal codes are passed rather than dictionary entries; rodzajDokumentu is returned
            // as received, with no fallback when resultID is 0.
            iSerwisHaMag.AgregujDokumenty2(309,
                recordset,
                warehouseSourceId,
                301, //rodzajDok_Wynik
                out _, // wynikTyp
                out optimaResultDocumentType,
                out int resultID);

            // Saved unconditionally, since the session is always created in this method.
            iAdoSession.Save();


            rodzajDokumentu = optimaResultDocumentType;


            return resultID;
        }

        /// <summary>
        /// Same flow as generateFZ_From_ZD, differing only in the requested result code (307
        /// instead of 301).
        /// </summary>
        public int generatePZ_From_ZD(int zdId, out int rodzajDokumentu)
        {
            CDNBase.AdoSession adoSession = iLogin.CreateSession();
            CDNBase.IAdoSession iAdoSession = adoSession;
            ADODB.Connection connection = iAdoSession.Connection;

            CDNHlmn.SerwisHaMag serwisHaMag = iAdoSession.CreateObject("Cdn.SerwisHaMag", null) as CDNHlmn.SerwisHaMag;
            CDNHlmn.ISerwisHaMag iSerwisHaMag = serwisHaMag;

            ADODB.Recordset recordset = new ADODB.Recordset();

            string query = "select top 1 TrN_TrNId as ID from cdn.TraNag where TrN_TypDokumentu = 309 and TrN_TrNId=" + zdId.ToString();

            // Fetch the WarehouseSourceId from the database
            string queryForWarehouseSourceId = "select top 1 TrN_MagZrdId from cdn.TraNag where TrN_TypDokumentu = " + AocsDocumentTypeDic[AocsDocument.DocumentTypes.ZD].OptimaDocumentType.ToString()
                                + " and TrN_TrNId=" + zdId.ToString();

            int warehouseSourceId = 0;

            // Called before sqlQuery, as in the other ZD method.
            sqlConnectionOpen();
            var data = sqlQuery(queryForWarehouseSourceId);
            if (data.Rows.Count > 0)
            {
                warehouseSourceId = Convert.ToInt32(data.Rows[0]["TrN_MagZrdId"].ToString());
            }


            recordset.Open(query, connection, ADODB.CursorTypeEnum.adOpenStatic,
                        ADODB.LockTypeEnum.adLockReadOnly, 1);
            int optimaResultDocumentType;

            // Passes source 309 and result 307; the service's kind and id are returned without a
            // read-back.
            iSerwisHaMag.AgregujDokumenty2(309,
                recordset,
                warehouseSourceId,
                307, //rodzajDok_Wynik
                out _, // wynikTyp
                out optimaResultDocumentType,
                out int resultID);

            // Saved unconditionally, since this method always creates its own session.
            iAdoSession.Save();


            rodzajDokumentu = optimaResultDocumentType;


            return resultID;
        }

        /// <summary>
        /// Function generating WZ according to RO
        /// </summary>
        /// <param name="roId"></param>
        /// <returns>resultId</returns>
        public int generateWZ_From_RO(int roId)
        {
            int rodzajDokumentu;

            // Delegates to the overload that takes an out kind and an attribute dictionary,
            // passing null for the dictionary and dropping the kind.
            return generateWZ_From_RO(roId, out rodzajDokumentu, null);
        }

        /// <summary>
        /// Function generating WZ according to RO
        /// </summary>
        /// <param name="roId"></param>
        /// <returns>resultId</returns>
        public int generateWZ_From_RO(int roId, Dictionary<string, string> attributeDic)
        {
            int rodzajDokumentu;

            // Passes attributeDic through unchanged and drops the kind returned by the overload.
            return generateWZ_From_RO(roId, out rodzajDokumentu, attributeDic);
        }

        /// <summary>
        /// Function generating ZD according to RO
        /// </summary>
        /// <param name="roId"></param>
        /// <returns>resultId</returns>
        public int generateZD_From_RO(int roId)
        {
            // Always works in a new session and saves it; literal codes 308 to 309 are used, and
            // every out value except the id is discarded.
            CDNBase.AdoSession adoSession = iLogin.CreateSession();
            CDNBase.IAdoSession iAdoSession = adoSession;
            ADODB.Connection connection = iAdoSession.Connection;

            ADODB.Recordset recordset = new ADODB.Recordset();
            string query = "select top 1 TrN_TrNId as ID from cdn.TraNag where TrN_TypDokumentu = 308 and TrN_TrNId=" + roId.ToString();
            // The recordset is opened before the warehouse lookup; the two steps are independent.
            recordset.Open(query, connection, ADODB.CursorTypeEnum.adOpenStatic,
                        ADODB.LockTypeEnum.adLockReadOnly, 1);

            var serwisHaMag = iAdoSession.CreateObject("Cdn.SerwisHaMag", null) as CDNHlmn.SerwisHaMag;
            // magazyn zrodlowy RO, jak w pozostałych metodach
            int warehouseSourceId = GetWarehouseSourceId(roId) ?? 0;
            // GetWarehouseSourceId has no type filter and maps a null result to 0 through ??; an
            // existing row with no rows returned makes it throw instead.
            serwisHaMag.AgregujDokumenty2(308, recordset, warehouseSourceId, 309, out _, out _, out int resultID);

            // Saved unconditionally, since this method always creates its own session.
            iAdoSession.Save();

            return resultID;
        }

        /// <summary>
        /// Funkcja generujaca FA na podstawie dokumentu FPF
        /// </summary>
        /// <param name="fpfId"></param>
        /// <returns>resultId</returns>
        public int generateFA_From_FPF(int fpfId, out int rodzajDokumentu)
        {
            // Set to 0 first so the out value exists before the possible throw; the exception
            // message therefore always reports 0 for TrN_Rodzaj.
            rodzajDokumentu = 0;

            CDNBase.AdoSession adoSession = iLogin.CreateSession();
            CDNBase.IAdoSession iAdoSession = adoSession;
            ADODB.Connection connection = iAdoSession.Connection;

            ADODB.Recordset recordset = new ADODB.Recordset();
            string query = "select top 1 TrN_TrNId as ID from cdn.TraNag where TrN_TypDokumentu = " + AocsDocumentTypeDic[AocsDocument.DocumentTypes.FPF].OptimaDocumentType.ToString()
                + " and TrN_TrNId=" + fpfId.ToString();

            // Fetch the WarehouseSourceId from the database
            string queryForWarehouseSourceId = "select top 1 TrN_MagZrdId from cdn.TraNag where TrN_TypDokumentu = " + AocsDocumentTypeDic[AocsDocument.DocumentTypes.FPF].OptimaDocumentType.ToString()
                                + " and TrN_TrNId=" + fpfId.ToString();

            int warehouseSourceId = 0;

            // The SQL connection is opened before the lookup that decides whether the source
            // exists.
            sqlConnectionOpen();
            var data = sqlQuery(queryForWarehouseSourceId);
            // Unlike the FA, PA and ZD methods, a missing source header throws here, before any
            // recordset is opened or COM object is created.
            if (data.Rows.Count > 0)
            {
                warehouseSourceId = Convert.ToInt32(data.Rows[0]["TrN_MagZrdId"].ToString());
            }
            else
            {
                throw new Exception($"Nie znaleziono dokumentu FPF do przekształcenia. TrN_TrNID='{fpfId}', TrN_Rodzaj='{rodzajDokumentu}'");
            }

            recordset.Open(query, connection, ADODB.CursorTypeEnum.adOpenStatic,
                        ADODB.LockTypeEnum.adLockReadOnly, 1);

            CDNHlmn.SerwisHaMag serwisHaMag = iAdoSession.CreateObject("Cdn.SerwisHaMag", null) as CDNHlmn.SerwisHaMag;

            // Source type is the FPF entry and the requested result type is the FS entry; the new
            // kind is read from the service's out value.
            serwisHaMag.AgregujDokumenty2(AocsDocumentTypeDic[AocsDocument.DocumentTypes.FPF].OptimaDocumentType,
                recordset,
                warehouseSourceId,
                AocsDocumentTypeDic[AocsDocument.DocumentTypes.FS].OptimaDocumentType, //rodzajDok_Wynik
                out _, // wynikTyp
                out int optimaResultDocumentType,
                out int resultID);

            rodzajDokumentu = optimaResultDocumentType;

            // The kind is assigned before Save, and the id is returned as the service reported it,
            // with no read-back.
            iAdoSession.Save();

            return resultID;
        }

        /// <summary>
        /// Function generating FA/FS or PA according to RO
        /// </summary>
        /// <param name="roId"></param>
        /// <param name="dokKind">value 1 generates FA; value 2 generates PA</param>
        /// <returns>resultId</returns>
        public int generateFaPa_From_RO(int roId, int dokKind, out int rodzajDokumentu)
        {
            // Set to 0 first so the out value exists before the possible throw.
            rodzajDokumentu = 0;

            CDNBase.AdoSession adoSession = iLogin.CreateSession();
            CDNBase.IAdoSession iAdoSession = adoSession;
            ADODB.Connection connection = iAdoSession.Connection;

            ADODB.Recordset recordset = new ADODB.Recordset();
            string query = "select top 1 TrN_TrNId as ID from cdn.TraNag where TrN_TypDokumentu = " + AocsDocumentTypeDic[AocsDocument.DocumentTypes.RO].OptimaDocumentType.ToString()
                + " and TrN_TrNId=" + roId.ToString();

            // Fetch the WarehouseSourceId from the database
            string queryForWarehouseSourceId = "select top 1 TrN_MagZrdId from cdn.TraNag where TrN_TypDokumentu = " + AocsDocumentTypeDic[AocsDocument.DocumentTypes.RO].OptimaDocumentType.ToString()
                                + " and TrN_TrNId=" + roId.ToString();

            // A missing RO header throws before any COM work, in the same way as the FPF method.
            int warehouseSourceId = 0;
            sqlConnectionOpen();
            var data = sqlQuery(queryForWarehouseSourceId);
            if (data.Rows.Count > 0)
            {
                warehouseSourceId = Convert.ToInt32(data.Rows[0]["TrN_MagZrdId"].ToString());
            }
            else
            {
                throw new Exception($"Nie znaleziono dokumentu RO do przekształcenia. TrN_TrNID='{roId}', TrN_Rodzaj='{rodzajDokumentu}'");
            }

            recordset.Open(query, connection, ADODB.CursorTypeEnum.adOpenStatic,
                        ADODB.LockTypeEnum.adLockReadOnly, 1);

            CDNHlmn.SerwisHaMag serwisHaMag = iAdoSession.CreateObject("Cdn.SerwisHaMag", null) as CDNHlmn.SerwisHaMag;

            // Pre-initialised because both branches below assign them only through out arguments.
            int optimaDocumentType = 0;
            int optimaResultDocumentType = 0;
            int resultID = 0;

            // Only the value 1 requests the FS entry's type; any other value, not just 2, requests
            // the PA entry's type.
            if (dokKind == 1)
            {
                serwisHaMag.AgregujDokumenty2(AocsDocumentTypeDic[AocsDocument.DocumentTypes.RO].OptimaDocumentType,
                    recordset,
                    warehouseSourceId,
                    AocsDocumentTypeDic[AocsDocument.DocumentTypes.FS].OptimaDocumentType, //rodzajDok_Wynik
                    out optimaDocumentType, // wynikTyp
                    out optimaResultDocumentType,
                    out resultID);

                // The kind comes straight from the service's out value in both branches.
                rodzajDokumentu = optimaResultDocumentType;
            }
            else
            {
                serwisHaMag.AgregujDokumenty2(AocsDocumentTypeDic[AocsDocument.DocumentTypes.RO].OptimaDocumentType,
                    recordset,
                    warehouseSourceId,
                     AocsDocumentTypeDic[AocsDocument.DocumentTypes.PA].OptimaDocumentType, //rodzajDok_Wynik
                    out optimaDocumentType,
                    out optimaResultDocumentType,
                    out resultID);

                rodzajDokumentu = optimaResultDocumentType;
            }

            // A single Save covers whichever branch ran.
            iAdoSession.Save();

            return resultID;
        }

        /// <summary>
        /// Reads the document with the given id in a new session of its own.
        /// </summary>
        public CDNHlmn.IDokumentHaMag GetDocument(int documentId)
        {
            // The session created here is passed on and not saved by this method.
            return GetDocument(iLogin.CreateSession(), documentId);
        }

        /// <summary>
        /// Reads the document with the given id in the given session, so what the caller changes
        /// on it is saved with that session. An unknown id throws.
        /// </summary>
        public CDNHlmn.IDokumentHaMag GetDocument(CDNBase.AdoSession session, int documentId)
        {
            // The DokumentyHaMag indexer takes a filter string; documentId is an int, so the text
            // holds only digits and a sign.
            return (CDNHlmn.IDokumentHaMag)((CDNHlmn.DokumentyHaMag)session.CreateObject("CDN.DokumentyHaMag", null))["TrN_TrNID = " + documentId];
        }

        // Settings for target document
        public void SetNumerator(int trnId, int ddfId)
        {
            // The document and the definition are loaded in this one session, so the Save below
            // stores the numerator change.
            CDNBase.AdoSession session = iLogin.CreateSession();

            CDNHlmn.IDokumentHaMag dokument = GetDocument(session, trnId);
            CDNBase.ICollection ddCollection = session.CreateObject("CDN.DefinicjeDokumentow", null) as CDNBase.ICollection;
            CDNHeal.DefinicjaDokumentu definicja = null;
            try
            {
                // Any failure of the lookup, not only a missing id, is rethrown as a
                // missing-definition message, and the original exception is not attached.
                definicja = (CDNHeal.DefinicjaDokumentu)ddCollection[$"DDf_DDfID = {ddfId}"];
            }
            catch (Exception ex)
            {
                throw new Exception($"Brak definicji o Id {ddfId}");
            }

            // The definition object is assigned to the document's Numerator through the
            // SetProperty helper rather than set directly.
            SetProperty(dokument.Numerator, "DefinicjaDokumentu", definicja);

            session.Save();
        }

        public void SetTrybNettoVAT(int trnId, bool vatPaymentInPLN)
        {
            CDNBase.AdoSession session = iLogin.CreateSession();
            // true is written as 1 and false as 0; the document is loaded in the same session that
            // is saved on the next line.
            GetDocument(session, trnId).TrybNettoVAT = vatPaymentInPLN ? 1 : 0;
            session.Save();
        }

        /// <summary>
        /// Funkcja kasuje pozycje zerowe na podstawie przekazanych nazw pozycji do skasowania lub wszystkie pozycje zerowe
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="positionNames">nazwy pozycji do anulowania gdy cena jest zerowa; gdy NULL to jezeli pozycja bedzie zerowa zostanie anulowana</param>
        public void RemoveZeroPosition(int docId, string[] positionNames)
        {
            // A single session holds the document and its deletions, and all of them are written
            // by the Save at the end.
            CDNBase.AdoSession session = iLogin.CreateSession(); //open sesji
            ADODB.Connection cnn = session.Connection;

            CDNHlmn.DokumentyHaMag doks = (CDNHlmn.DokumentyHaMag)session.CreateObject("CDN.DokumentyHaMag", null); //obiekt do zarządzania dokumentami
            CDNHlmn.IDokumentHaMag dokument = GetDocument(session, docId); //odczyt dokumetu

            // Elements are removed from dokument.Elementy by TrE_TrEID while that same collection
            // is being enumerated.
            foreach (CDNHlmn.ElementHaMag element in dokument.Elementy)
            {
                // A null or empty positionNames selects every zero-value element. Otherwise an
                // element is removed only when its Wartosc is exactly 0 and its TowarKod is in the
                // list, compared with the default case-sensitive string equality. For example,
                // with names {"A"}, a zero line for "a" is kept.
                if (positionNames != null && positionNames.Length > 0)
                {
                    if (element.Wartosc == 0m && positionNames.Contains(element.TowarKod))
                        dokument.Elementy.Delete($"TrE_TrEID = {element.ID}");
                }
                else
                {
                    if (element.Wartosc == 0m)
                        dokument.Elementy.Delete($"TrE_TrEID = {element.ID}");
                }
            }

            session.Save();
        }
        /// <summary>
        /// Defaults both date flags to false and discards the generated number, so the new document
        /// keeps the dates AddNew gives it.
        /// </summary>
        public int generateDocument_From_Document(int documentId, AocsDocument.DocumentTypes outputDocumentType, bool copyPrices, bool copyWarehouse1, bool copyWarehouse2, string outputWarehouse1Code, string outputWarehouse2Code, int? outputPriceTypeLp)
        {
            string generatedDocumentNumber;
            return generateDocument_From_Document(documentId, outputDocumentType, copyPrices, copyWarehouse1, copyWarehouse2, outputWarehouse1Code, outputWarehouse2Code, outputPriceTypeLp, false, false, out generatedDocumentNumber);
        }

        public int generateDocument_From_Document(int documentId, AocsDocument.DocumentTypes outputDocumentType, bool copyPrices, bool copyWarehouse1, bool copyWarehouse2, string outputWarehouse1Code, string outputWarehouse2Code, int? outputPriceTypeLp, bool copyDateDok, bool copyDateWyst, out string generatedDocumentNumber)
        {
            generatedDocumentNumber = string.Empty;

            // AocsDocumentTypeDic must be filled before this method runs; a null dictionary throws
            // before any session is opened.
            if (AocsDocumentTypeDic == null)
            {
                throw new Exception("AocsDocumentTypeDic not inited");
            }

            // FirstOrDefault scans the pairs for the requested type, and its Value supplies both
            // the kind and the type code set on the new header.
            var aocsDocumentType = AocsDocumentTypeDic.FirstOrDefault(a => a.Key == outputDocumentType);
            var rodzaj = aocsDocumentType.Value.OptimaKind; // rodzaj dokumentu FA - 302001
            var typDokumentu = aocsDocumentType.Value.OptimaDocumentType; // TrN_TypDokumentu 302 Faktura sprzedaży

            int documentResultId = 0;

            var session = iLogin.CreateSession();
            try
            {
                CDNHlmn.DokumentyHaMag docks = session.CreateObject("CDN.DokumentyHaMag", null) as CDNHlmn.DokumentyHaMag;

                CDNHlmn.IDokumentHaMag dokument_Zrodlowy = null;
                try
                {
                    // Any failure of the indexer is reported as a missing document id, and the
                    // original exception is not attached.
                    dokument_Zrodlowy = (CDNHlmn.IDokumentHaMag)docks[$"TrN_TrNID = {documentId}"]; // dokument zrodlowy
                }
                catch (Exception)
                {
                    throw new Exception($"Brak dokumentu id: {documentId}");
                }
                // The source must be neither cancelled nor in the buffer; only documents in
                // another state can be copied.
                if (dokument_Zrodlowy.Bufor == (int)DocumentStates.anulowany)
                {
                    throw new Exception("Dokument anulowany");
                }
                if (dokument_Zrodlowy.Bufor == (int)DocumentStates.bufor)
                {
                    throw new Exception("Dokument w buforze");
                }

                // Only the pairing of source kind 302101 with a PW output turns this on; every
                // other pairing copies all lines as they are.
                bool copyNegativeQuantity = false;
                // Chck if RW-RW with only negative Quantity. CopyNegativeQuantity is set to copy only negative quantity items.
                if (dokument_Zrodlowy.Rodzaj == 302101 && outputDocumentType == AocsDocument.DocumentTypes.PW)
                {
                    copyNegativeQuantity = true;
                }


                CDNHlmn.IDokumentHaMag dokument_Docelowy = null;
                // dokument_Docelowy is always null at this point, so a new document is always
                // added to the collection.
                if (dokument_Docelowy == null)
                {
                    dokument_Docelowy = (CDNHlmn.IDokumentHaMag)docks.AddNew(null);

                    // Kind and type code are set right after AddNew, before the other fields are
                    // filled; the target always starts in the buffer state.
                    dokument_Docelowy.Rodzaj = rodzaj;
                    dokument_Docelowy.TypDokumentu = typDokumentu;
                    dokument_Docelowy.Bufor = (int)DocumentStates.bufor; // dokument trafia do bufora, do księgowania
                }

                dokument_Docelowy.Podmiot = dokument_Zrodlowy.Podmiot;
                dokument_Docelowy.Odbiorca = dokument_Zrodlowy.Odbiorca;
                // The remarks begin with the source's full number, followed by a line break and
                // then the source's own remarks.
                dokument_Docelowy.Uwagi = $"{dokument_Zrodlowy.NumerPelny} {Environment.NewLine}{dokument_Zrodlowy.Uwagi}";
                if (copyDateDok)
                    dokument_Docelowy.DataDok = dokument_Zrodlowy.DataDok;
                if (copyDateWyst)
                    dokument_Docelowy.DataWys = dokument_Zrodlowy.DataWys;

                CDNHlmn.Magazyny magazyny = session.CreateObject("CDN.Magazyny", null) as CDNHlmn.Magazyny;

                // The copy flag takes precedence over the warehouse code. When the flag is false
                // and the code is blank, MagazynZrodlowyID keeps whatever AddNew set.
                if (copyWarehouse1)
                {
                    dokument_Docelowy.MagazynZrodlowyID = dokument_Zrodlowy.MagazynZrodlowyID;
                }
                else if(!string.IsNullOrWhiteSpace(outputWarehouse1Code))
                {
                    CDNHlmn.IMagazyn magazyn_;
                    try
                    {
                        // Single quotes in the code are doubled so the symbol stays one SQL string
                        // literal in the filter; a failed lookup is rethrown as a
                        // missing-warehouse message.
                        magazyn_ = (CDNHlmn.IMagazyn)magazyny[$"Mag_Symbol = '{outputWarehouse1Code.Replace("'", "''")}'"];
                    }
                    catch (Exception)
                    {
                        throw new Exception($"Brak magazynu '{outputWarehouse1Code}'");
                    }
                    dokument_Docelowy.MagazynZrodlowyID = magazyn_.ID;
                }

                // Target warehouse follows the same rules as the source warehouse: the flag wins,
                // and a blank code leaves the field untouched.
                if (copyWarehouse2)
                {
                    dokument_Docelowy.MagazynDocelowyID = dokument_Zrodlowy.MagazynDocelowyID;
                }
                else if (!string.IsNullOrWhiteSpace(outputWarehouse2Code))
                {
                    CDNHlmn.IMagazyn magazyn;
                    try
                    {
                        // Quotes are doubled here too; the symbol must match Mag_Symbol for the
                        // indexer to find the warehouse.
                        magazyn = (CDNHlmn.IMagazyn)magazyny[$"Mag_Symbol = '{outputWarehouse2Code.Replace("'", "''")}'"];
                    }
                    catch (Exception)
                    {
                        throw new Exception($"Brak magazynu '{outputWarehouse2Code}'");
                    }
                    dokument_Docelowy.MagazynDocelowyID = magazyn.ID;
                }

                CDNBase.ICollection dokument_Zrodlowy_elementy = dokument_Zrodlowy.Elementy;
                CDNBase.ICollection dokument_Docelowy_elementy = dokument_Docelowy.Elementy;
                foreach (CDNHlmn.IElementHaMag element in dokument_Zrodlowy_elementy)
                {
                    if (!copyNegativeQuantity || element.Ilosc < 0)
                    {
                        CDNHlmn.IElementHaMag element_Docelowy = (CDNHlmn.IElementHaMag)dokument_Docelowy_elementy.AddNew(null);

                        // The article is set and WywolajPrzeliczAgregaty is called before the
                        // description, quantities and prices are written, so those later
                        // assignments override anything the recalculation puts there.
                        element_Docelowy.TowarID = element.TowarID;
                        element_Docelowy.WywolajPrzeliczAgregaty();
                        element_Docelowy.TowarOpis = element.TowarOpis;

                        // Both quantities are made positive with Math.Abs only in negative-copy
                        // mode; otherwise they are copied with their sign.
                        if (copyNegativeQuantity)
                        {
                            element_Docelowy.Ilosc = Math.Abs(element.Ilosc);
                            element_Docelowy.IloscJM = Math.Abs(element.IloscJM);
                        }
                        else
                        {
                            element_Docelowy.Ilosc = element.Ilosc;
                            element_Docelowy.IloscJM = element.IloscJM;
                        }

                        // copyPrices copies both price fields. Otherwise, when a price number is
                        // given, only CenaWWD is set from TwrCeny, and a missing price row leaves
                        // the element's own price.
                        if (copyPrices)
                        {
                            element_Docelowy.CenaWWD = element.CenaWWD;
                            element_Docelowy.Cena0WD = element.Cena0WD;
                        }
                        else if (outputPriceTypeLp != null)
                        {
                            // The article id and price number are both ints, so the interpolated
                            // SQL text holds only numbers.
                            string query = $"select top 1 twc_wartosc from  [CDN].[TwrCeny] where [TwC_TwrID] ={element_Docelowy.TowarID}  and TwC_TwCNumer ={outputPriceTypeLp}";
                            DataTable data = sqlQuery(query);
                            if (data.Rows.Count > 0)
                            {
                                // The cast needs twc_wartosc to come back as a decimal; a database
                                // null here throws an InvalidCastException.
                                element_Docelowy.CenaWWD = (decimal)data.Rows[0][0];
                            }
                        }
                    }
                }

                // One Save stores the header and all copied lines together.
                session.Save();

                // The id and full number are read after Save, once the document has been written.
                documentResultId = dokument_Docelowy.ID;
                generatedDocumentNumber = dokument_Docelowy.NumerPelny;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace; on this path the Save above has not run.
                throw;
            }

            return documentResultId;
        }
    }
}
