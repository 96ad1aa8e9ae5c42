/*
 * Wraps an ERP COM login for a host program: reading customers, articles, discounts and
 * warehouses, running SQL against the company database, storing files and linking them to
 * articles, checking the program's licence and importing XML documents. The login, application
 * object and module flags are static and shared by every instance. Each look-up opens a session
 * from that login, so iLogin must be set before any of these methods runs. SQL goes either through
 * one shared connection kept open between calls (sqlQuery) or through a connection opened and
 * closed per call (sqlQuery2, sqlExecuteNonQuery2). Files are saved through the ERP session first,
 * and their new Id is then used to create article links or attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CDNBase;
using System.Data.SqlClient;
using System.Data;

namespace ZenneRel
{
    public partial class ZenneRelService
    {
        #region Fields
        /// <summary>
        /// Rules per document type; a dictionary key is unique, so each document type has at most
        /// one rule object.
        /// </summary>
        public Dictionary<AocsDocument.DocumentTypes, AocsDocumentTypeRules> AocsDocumentTypeDic;
        public CDNHlmn.DokumentyHaMag OptimaDocumetnsQuictTmp;
        /// <summary>
        /// These login and licence values are static, so all instances of the service in the
        /// process share one ERP login and one application object.
        /// </summary>
        private static string _optimaPath;
        /// <summary>
        /// Every method here that opens a session calls CreateSession on this login, so it must be
        /// set before any of them is called.
        /// </summary>
        private static CDNBase.ILogin iLogin;
        protected static CDNBase.ApplicationClass Application;
        private static string _appVersion;
        private static string _hasp;
        private static string _companyName;
        private static string _programId;
        private static LoginServices.ILoginService _loginService;
        // Module flags of the standard login, set by the client before logging in (same defaults as
        // RalmeDor.OptimaConnect).
        public static bool modul_KP = false;
        public static bool modul_KH = false;
        public static bool modul_KHP = false;
        public static bool modul_ST = false;
        public static bool modul_FA = false;
        /// <summary>
        /// Of the standard flags only modul_MAG_HANDEL and modul_KB start as true. Because every
        /// subscription flag starts as false, the subscription login derives its modules from these
        /// by default.
        /// </summary>
        public static bool modul_MAG_HANDEL = true;
        public static bool modul_PK = false;
        public static bool modul_PKXL = false;
        public static bool modul_CRM = false;
        public static bool modul_ANL = false;
        public static bool modul_DET = false;
        public static bool modul_BIU = false;
        public static bool modul_SRW = false;
        public static bool modul_ODB = false;
        public static bool modul_KB = true;
        public static bool modul_KBP = false;
        public static bool modul_HAP = false;
        // Module flags of the subscription login. When none is set, SubscriptionLoginModuleResolver
        // derives the modules from the flags above.
        public static bool modul_SUBSKRYPCJA_PODSTAWOWY = false;
        public static bool modul_SUBSKRYPCJA_FINANSEBASIC = false;
        public static bool modul_SUBSKRYPCJA_FINANSEPRO = false;
        public static bool modul_SUBSKRYPCJA_LOGISTYKABASIC = false;
        public static bool modul_SUBSKRYPCJA_LOGISTYKAPRO = false;
        public static bool modul_SUBSKRYPCJA_RETAILBASIC = false;
        public static bool modul_SUBSKRYPCJA_RETAILPRO = false;
        public static bool modul_SUBSKRYPCJA_HRBASIC = false;
        public static bool modul_SUBSKRYPCJA_HRPRO = false;
        public static bool modul_SUBSKRYPCJA_DODATKOWY_FA = false;
        public static bool modul_SUBSKRYPCJA_DODATKOWY_CRM = false;
        public static bool modul_SUBSKRYPCJA_DODATKOWY_KH = false;
        public static bool modul_SUBSKRYPCJA_DODATKOWY_OBD = false;
        public static bool modul_SUBSKRYPCJA_DODATKOWY_OW = false;
        public static bool modul_SUBSKRYPCJA_DODATKOWY_ST = false;
        /// <summary>
        /// The shared connection used by sqlQuery. It is opened on first use, and
        /// sqlConnectionClose sets it back to null so that the next query opens a new one.
        /// </summary>
        private SqlConnection connection;
        private SqlConnection connection_DBConfig;
        private bool addDocumentGlobalTransation;
        private ITransactionOpt transactionAddDocument;
        private AdoSession SesjaAddDocument;
        /// <summary>
        /// Replaced by each call to GetArticles or GetDiscounts, so it refers to the session of the
        /// most recent call only.
        /// </summary>
        private AdoSession SesjaTmp;
        public AocsDaneFirmowe aocsDaneFirmowe;
        private bool? _isIntegratedSecurity;
        // Read through SesjaTmp, the service's own session for look-ups (LoadCustomers, GetArticles, GetDiscounts).
        private CDNBase.ICollection Customers;
        private CDNTwrb1.Towary Articles;
        private CDNTwrb1.Rabaty Discounts;
        private CDNTwrb1.TwrGrupy ArticleGroups;
        /// <summary>
        /// Holds only the most recently loaded set. Each LoadWarehouses call replaces it, which is
        /// why the list methods read it immediately after loading.
        /// </summary>
        private CDNHlmn.Magazyny Warehouses;
        #endregion

        #region Constans variables

        private const string Detal_Price_Type_Name = "detaliczna";
        private const int Detal_Price_Type_Id = 5;
        private int? DefaultDetalPriceTypeId = null;

        /// <summary>
        /// The licence list that ZenneRelSecurityCheck searches. It must be filled before that
        /// check reaches the list look-up.
        /// </summary>
        private List<ZenneRelSecurity> ZenneRelSecurityList;

        #endregion
        #region Events & EventHandlers

        public delegate void SessionStateChangedHandler(char IN_OUT);

        /// <summary>
        /// Static, so a handler attached here receives the state changes of every instance; it gets
        /// a single character as its argument.
        /// </summary>
        public static event SessionStateChangedHandler SessionStateChanged;

        #endregion

        #region Optima API objects        

        protected static string ErrMsg;
        /// <summary>
        /// Read-only access to the static login; it differs from the private field only in letter
        /// case.
        /// </summary>
        public static CDNBase.ILogin ilogin { get { return iLogin; } }

        #endregion

        #region Variables
        /// <summary>
        /// Defaults to false, so foreign-currency items get VAT 0 unless the client sets the
        /// property.
        /// </summary>
        private bool _vatNaFakturachWwalucie = false;

        #endregion

        #region Properies
        /// <summary>
        /// Whether items of a foreign-currency document keep their VAT rate; otherwise they get 0.
        /// </summary>
        public bool VatNaFakturachWwalucie
        {
            get { return _vatNaFakturachWwalucie; }
            set { _vatNaFakturachWwalucie = value; }
        }

        public static void SetApplicationAppTodayDateToNow()
        {
            // Converts today to an OLE Automation date, which counts days from 1899-12-30. For
            // example, 2000-01-01 gives 36526. DateTime.Today has no time part, so the result is
            // always a whole number.
            var currentDateToDouble = (DateTime.Today - new DateTime(1899, 12, 30)).TotalDays;
            // The application object is static, so this sets the application date for every
            // instance at once.
            Application.AppToday = currentDateToDouble;
        }

        public static string AppVersion
        {
            get { return _appVersion; }
        }

        public static Version AppVersionNumber
        {
            get 
            {
                // Null means no version has been read. Otherwise the string is parsed on every
                // read: "2022.5.1.1234" gives Version 2022.5.1.1234, and a string Version cannot
                // parse throws here.
                if (AppVersion == null)
                {
                    return null;
                }
                else
                {
                    return new Version(AppVersion);
                }
            }
        }


        #endregion

        public ICollection GetCustomers()
        {
            // LoadCustomers refills the field first, so the collection returned reflects a fresh
            // load.
            LoadCustomers();
            return Customers;
        }
        public CDNTwrb1.Towary GetArticles()
        {
            // A new session is opened on every call. The returned collection belongs to it, and it
            // also replaces SesjaTmp.
            SesjaTmp = iLogin.CreateSession();
            Articles = (CDNTwrb1.Towary)SesjaTmp.CreateObject("CDN.Towary", null);
            return Articles;
        }
        public CDNTwrb1.Rabaty GetDiscounts()
        {
            // Same pattern as GetArticles: a fresh session replaces SesjaTmp and owns the returned
            // collection.
            SesjaTmp = iLogin.CreateSession();
            Discounts = (CDNTwrb1.Rabaty)SesjaTmp.CreateObject("CDN.Rabaty", null);
            return Discounts;
        }

        /// <summary>
        /// Reads the warehouses through the given session, so what follows finds them in it.
        /// </summary>
        public void LoadWarehouses(CDNBase.AdoSession Sesja)
        {
            Warehouses = (CDNHlmn.Magazyny)Sesja.CreateObject("CDN.Magazyny", null);
        }

        #region GetWarehouseSymbolList(CDNBase.AdoSession Sesja)
        public List<string> GetWarehouseSymbolList()
        {
            // This overload opens its own session; the other one lets the caller reuse a session
            // it already has.
            CDNBase.AdoSession Sesja = iLogin.CreateSession();
            return GetWarehouseSymbolList(Sesja);
        }
        public List<string> GetWarehouseSymbolList(CDNBase.AdoSession Sesja)
        {
            LoadWarehouses(Sesja);

            List<string> WSList = new List<string>();
            // The cast is needed to enumerate the warehouses. The symbols come back in collection
            // order, one per warehouse, and repeated symbols are kept.
            foreach (CDNHlmn.IMagazyn warehouse in (CDNBase.IAdoCollection)Warehouses)
            {
                WSList.Add(warehouse.Symbol);
            }
            return WSList;
        }
        #endregion
        public List<IdAndValue> GetWarehouseIAVList()
        {
            // Same as GetWarehouseSymbolList, but each item pairs the warehouse ID with its
            // symbol.
            CDNBase.AdoSession Sesja = iLogin.CreateSession();
            return GetWarehouseIAVList(Sesja);
        }
        #region GetWarehouseIAVList(CDNBase.AdoSession Sesja)
        public List<IdAndValue> GetWarehouseIAVList(CDNBase.AdoSession Sesja)
        {
            LoadWarehouses(Sesja);

            List<IdAndValue> WSList = new List<IdAndValue>();
            foreach (CDNHlmn.IMagazyn warehouse in (CDNBase.IAdoCollection)Warehouses)
            {
                WSList.Add(new IdAndValue { Id = warehouse.ID, Value = warehouse.Symbol });
            }
            return WSList;
        }
        #endregion
        #region SQL: sqlConnectionOpen(), sqlConnectionClose(), sqlQuery, sqlQuery2, sqlExecuteNonQuery(2)

        // The connection string given to the constructor is used; without one it is built from
        // the ERP login, as RalmeDor.OptimaConnect does.
        private SqlConnection sqlNewConnection()
        {
            try
            {
                // The built string is stored in the field, so every later connection reuses it
                // without asking the login again.
                if (string.IsNullOrEmpty(connectionString))
                    connectionString = RalmeDor.OptimaConnect.GetConnectionString(iLogin);
                SqlConnection sqlConnection = new SqlConnection(connectionString);
                sqlConnection.Open();
                return sqlConnection;
            }
            catch (Exception e)
            {
                // Only the message of the original exception survives; its type and stack trace
                // are lost in the wrapper.
                throw new Exception("Błąd podczas ustanawiania połączenie sql: " + e.Message);
            }
        }

        /// <summary>
        /// Opens the service's shared connection, which sqlQuery uses, unless it is already open.
        /// </summary>
        public void sqlConnectionOpen()
        {
            // A connection that exists but is not Open, for example Closed or Broken, is closed
            // and dropped so that the next check opens a new one. An Open connection is kept as it
            // is.
            if (connection != null && connection.State != ConnectionState.Open)
                sqlConnectionClose();
            if (connection == null)
                connection = sqlNewConnection();
        }

        public void sqlConnectionClose()
        {
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
        }

        /// <summary>
        /// Runs the query on the shared connection, opening it when needed. It stays open until
        /// sqlConnectionClose or logout.
        /// </summary>
        public DataTable sqlQuery(string query, List<SqlParameter> parameters = null)
        {
            sqlConnectionOpen();
            // The shared connection stays open after this returns, so repeated look-ups avoid
            // reconnecting.
            return sqlFill(connection, query, parameters);
        }

        /// <summary>
        /// Runs the query on a connection of its own, closed afterwards.
        /// </summary>
        public DataTable sqlQuery2(string query, List<SqlParameter> parameters = null)
        {
            // Disposing closes the connection after the fill; the DataTable is disconnected and
            // stays usable.
            using (SqlConnection sqlConnection = sqlNewConnection())
            {
                return sqlFill(sqlConnection, query, parameters);
            }
        }

        private static DataTable sqlFill(SqlConnection sqlConnection, string query, List<SqlParameter> parameters)
        {
            DataSet ds = new DataSet();
            // The connection passed in is already open, so the adapter uses it and leaves it open.
            var adapter = new SqlDataAdapter(query, sqlConnection);
            if (parameters != null)
            {
                adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());
            }
            // 900 seconds, that is 15 minutes, for each query.
            adapter.SelectCommand.CommandTimeout = 900;
            adapter.Fill(ds);
            // Only the first result set is returned. A query must produce at least one, or there
            // is no table at index 0.
            return ds.Tables[0];
        }

        public int sqlExecuteNonQuery(string query)
        {
            // Same as sqlExecuteNonQuery2 with no parameters.
            return sqlExecuteNonQuery2(query, null);
        }

        /// <summary>
        /// Runs the statement on a connection of its own, closed afterwards, and returns the number
        /// of rows affected.
        /// </summary>
        public int sqlExecuteNonQuery2(string query, List<SqlParameter> parameters)
        {
            using (SqlConnection sqlConnection = sqlNewConnection())
            using (SqlCommand cmd = new SqlCommand(query, sqlConnection))
            {
                // 6000 seconds, that is 100 minutes, far longer than the 900 seconds used for
                // queries.
                cmd.CommandTimeout = 6000;
                if (parameters != null)
                {
                    cmd.Parameters.AddRange(parameters.ToArray());
                }
                return cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region DebugConsoleWriteLine(string text)

        private void DebugConsoleWriteLine(string text)
        {
            // Writes only when DebugConsole is set; otherwise the text is dropped.
            if (DebugConsole)
                Console.WriteLine(text);
        }

        #endregion

        #region sqlUpdateBinaryData(int id, byte[] byteArray)

        public void sqlUpdateBinaryData(int id, byte[] byteArray)
        {
            // The content goes in as a parameter rather than in the text, so arrays of any length
            // are sent as binary data, while the id is written into the SQL text.
            string sql = $@"
UPDATE [CDN].[DaneBinarne]
SET [DAB_Wartosc] = @DAB_Wartosc      
WHERE [DAB_DABID] = {id}";

            List<SqlParameter> parameterList = new List<SqlParameter>();
            parameterList.Add(new SqlParameter("@DAB_Wartosc", byteArray));

            // The row count is discarded, so an id that matches no row changes nothing and raises
            // no error.
            sqlExecuteNonQuery2(sql, parameterList);

        }

        #endregion
        #region sqlGetArticleIdByBinaryDataId(int dbl_dabId)
        public int? sqlGetArticleIdByBinaryDataId(int dbl_dabId)
        {
            List<SqlParameter> parameterList = new List<SqlParameter>()
            {
                new SqlParameter("@DBL_DabId", dbl_dabId)
            };

            string sql = @"SELECT 
                        	DBL_TwrID
                          FROM 
                        	CDN.DaneBinarneLinki WITH(NOLOCK)
                          WHERE
                        	DBL_DabId = @DBL_DabId";

            // Runs on the shared connection, which stays open afterwards.
            DataTable dataTable = sqlQuery(sql, parameterList);
            try
            {
                // With no row, Rows[0] throws and the result is null. A database null becomes "",
                // which fails to convert and also gives null. When several rows match, only the
                // first is used.
                return Convert.ToInt32(dataTable.Rows[0][0].ToString());
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region sqlGetBinaryDataByLink(int dbl_dblid, bool getBinaryDataArray = true)

        public AocsBinaryData sqlGetBinaryDataByLink(int dbl_dblid, bool getBinaryDataArray = true)
        {
            string sql = @"select
                            DAB_DABID,
                            DAB_NazwaPliku,
                            DAB_Nazwa,
                            DBL_DBLID, 
                            DBL_WBazie,
                            DBL_NazwaPliku,
                            DBL_Sciezka,
                            DAB_Wartosc,
                            DAB_TS_Mod
                            from cdn.danebinarnelinki
                            left outer join cdn.Danebinarne on DBL_DabId = DAB_DABID
                            where DBL_DBLID = @DblId";

            var parameterList = new List<SqlParameter>()
            {
                new SqlParameter("@DblId", dbl_dblid)
            };

            // Uses the shared connection; a link id with no row ends in the exception below.
            var sqlResult = sqlQuery(sql, parameterList);
            if (sqlResult == null || sqlResult.Rows.Count == 0)
            {
                throw new Exception($"Nie znaleziono danych binarnych DBL_DBLID = {dbl_dblid}");
            }

            //1/0 – z dysku/z bazy danych

            if (sqlResult.AsEnumerable().FirstOrDefault().Field<short>("DBL_WBazie") == 1)
            {
                // plik w bazie

                return sqlResult.AsEnumerable().Select(dr => new AocsBinaryData
                {
                    FileName = dr.Field<string>("DAB_NazwaPliku"),
                    FilePath = null,    // Nie wystepuje
                    Id = dr.Field<int>("DAB_DABID"),
                    Name = dr.Field<string>("DAB_Nazwa"),
                    Version = dr.Field<DateTime>("DAB_TS_Mod"),
                    BinnaryDataArray = getBinaryDataArray ? dr.Field<byte[]>("DAB_Wartosc") : null,
                }).FirstOrDefault();
            }
            else
            {
                // Raised for any flag value other than 1 in the first row; no data is returned in
                // that case.
                throw new NotImplementedException("sqlGetBinaryDataByLink binaryRow.Field<short>(\"DBL_WBazie\") != 1");
            }
        }

        public AocsBinaryData sqlGetBinaryData(int id, bool getBinaryDataArray = true)
        {
            // Runs on its own connection through sqlQuery2, and TOP 1 limits the result to at most
            // one row.
            string sql = "SELECT TOP 1 * FROM [CDN].[DaneBinarne] With(nolock) WHERE [DAB_DABID]  = " + id;
            // When no row matches, FirstOrDefault yields null instead of throwing. Id comes from
            // the argument, not from the row.
            return sqlQuery2(sql).AsEnumerable().Select(dr => new AocsBinaryData
            {
                FileName = dr.Field<string>("DAB_NazwaPliku"),
                FilePath = null,    // Nie wystepuje
                Id = id,
                Name = dr.Field<string>("DAB_Nazwa"),
                Version = dr.Field<DateTime>("DAB_TS_Mod"),
                BinnaryDataArray = getBinaryDataArray ? dr.Field<byte[]>("DAB_Wartosc") : null,
            }).FirstOrDefault();
        }

        #endregion
        #region SaveBinaryData(AocsBinaryData aocsBinaryData)

        /// <summary>
        /// Finds the stored file by Id first, then by file name when overwriteByFileName is set, and
        /// creates a new one only when addNewFile is set. The file content, name and file name are
        /// then written and saved, and the new Id is copied back into aocsBinaryData. After that the
        /// article links are created or updated.
        /// </summary>
        public void SaveBinaryData(AocsBinaryData aocsBinaryData, bool overwriteByFileName, bool addNewFile)
        {
            // One session for the file and its direct article links; SaveAttributes opens another.
            CDNBase.AdoSession Sesja = iLogin.CreateSession();
            CDNBase.ICollection daneBinarne = (CDNBase.ICollection)Sesja.CreateObject("CDN.DaneBinarne", null);

            CDNTwrb1.IDanaBinarna binaryDataItemSearch = null;
            if (aocsBinaryData.Id != null)
            {
                try
                {
                    // An Id with no matching record stops the save here; it never falls back to
                    // the name look-up or to adding a new record.
                    binaryDataItemSearch = (CDNTwrb1.IDanaBinarna)daneBinarne[("DAB_DABID = " + aocsBinaryData.Id.ToString())];
                }
                catch (Exception)
                {
                    throw new Exception($"Brak pliku w bazie o id '{aocsBinaryData.Id}'");
                }
            }

            // Reached only when no record came from the Id look-up. The file name is matched after
            // doubling its quotes.
            if (binaryDataItemSearch == null && overwriteByFileName)
            {
                try
                {
                    binaryDataItemSearch = (CDNTwrb1.IDanaBinarna)daneBinarne[("DAB_NazwaPliku like '" + aocsBinaryData.FileName?.Replace("'", "''") + "'")];
                }
                catch (Exception)
                {
                    // A failed name lookup is tolerated. The record then stays null and either gets
                    // added or triggers the "missing file" error below.
                }
            }
            if (binaryDataItemSearch == null)
            {
                if (addNewFile)
                {
                    // The new record is created in this session and gets its ID only when
                    // Sesja.Save runs below.
                    binaryDataItemSearch = (CDNTwrb1.IDanaBinarna)daneBinarne.AddNew(null);
                }
                else
                {
                    throw new Exception("Brak pliku w bazie");
                }
            }
            // Content, name and file name are written in this order whether the record was found
            // or new, so a found record is overwritten.
            binaryDataItemSearch.DodajPlik(aocsBinaryData.FilePath);
            binaryDataItemSearch.Nazwa = aocsBinaryData.Name;
            binaryDataItemSearch.NazwaPliku = aocsBinaryData.FileName;
            // Saving here, before any link is made, is what gives a new record the ID the links
            // need.
            Sesja.Save();
            // Copied back so both the caller and the link code below see the saved ID.
            aocsBinaryData.Id = binaryDataItemSearch.ID;

            if (aocsBinaryData.LinkList != null && aocsBinaryData.LinkList.Count > 0)
            {
                CDNTwrb1.Towary Articles = null;
                CDNTwrb1.ITowar Article = null;
                Articles = (CDNTwrb1.Towary)Sesja.CreateObject("CDN.Towary", null);
                foreach (AocsBinaryDataLink link in aocsBinaryData.LinkList)
                {
                    // A link with neither an article id nor a code is skipped without error.
                    if (link.ArticleId != null || !String.IsNullOrWhiteSpace(link.ArticleCode))
                    {
                        if (aocsBinaryData.Id > 0)
                        {
                            if (!string.IsNullOrWhiteSpace(link.AttributeName))
                            {
                                // Attribute links go through SaveAttributes with overwrite false,
                                // so an attribute the article already has is left unchanged.
                                SaveAttributes(link, false, aocsBinaryData);
                            }
                            else
                            {
                                if (link.ArticleId != null)
                                {
                                    try
                                    {
                                        // The id is looked up first. If a code is also given, the
                                        // code look-up below runs after it and replaces Article,
                                        // so the code wins.
                                        Article = (CDNTwrb1.ITowar)((CDNBase.IAdoCollection)Articles)[$"Twr_TwrId = {link.ArticleId}"];
                                    }
                                    catch (Exception)
                                    {
                                        throw new Exception($"Brak towaru o id '{link.ArticleId}'");
                                    }
                                }
                                if (!string.IsNullOrWhiteSpace(link.ArticleCode))
                                {
                                    try
                                    {
                                        Article = (CDNTwrb1.ITowar)((CDNBase.IAdoCollection)Articles)[$"Twr_Kod like '{link.ArticleCode.Replace("'", "''")}'"];
                                    }
                                    catch (Exception)
                                    {
                                        throw new Exception($"Brak towaru o kodzie '{link.ArticleCode}'");
                                    }
                                }

                                // A failed look-up of an existing link is swallowed, and null here
                                // means a new link is added below.
                                CDNTwrb1.IDaneBinarneLink tmpLink = null;
                                try
                                {
                                    tmpLink = (CDNTwrb1.IDaneBinarneLink)Article.Zalaczniki[$"DBL_DabId={aocsBinaryData.Id}"];
                                }
                                catch (Exception)
                                {
                                }

                                if (tmpLink == null)
                                {
                                    // These are checked only for new links. An update keeps the
                                    // link's own values where they are not given.
                                    if (link.LinkType == null)
                                    {
                                        throw new Exception("Link.LinkType is null");
                                    }

                                    if (link.FileMode == null)
                                    {
                                        throw new Exception("Link.FileMode is null");
                                    }

                                    tmpLink = (CDNTwrb1.IDaneBinarneLink)Article.Zalaczniki.AddNew(null);
                                    tmpLink.DABID = aocsBinaryData.Id.Value;
                                    tmpLink.NazwaPliku = aocsBinaryData.FileName;
                                    tmpLink.WBazie = 1;
                                    // LinkType and FileMode have been checked for null above, so
                                    // these casts succeed.
                                    tmpLink.Typ = (int)link.LinkType;
                                    tmpLink.FileMode = (int)link.FileMode;
                                    // ESklep defaults to 0 when it is not given.
                                    tmpLink.ESklep = link.ESklep ?? 0;
                                    // Each new link is saved as soon as it is added, one save per
                                    // link.
                                    Sesja.Save();
                                }
                                else
                                {
                                    // An existing link is changed only when UpdateLink is true;
                                    // otherwise it is left as it is.
                                    if (link.UpdateLink == true)
                                    {
                                        tmpLink.DABID = aocsBinaryData.Id.Value;
                                        tmpLink.NazwaPliku = aocsBinaryData.FileName;
                                        tmpLink.WBazie = 1;
                                        tmpLink.Typ = (int?)link.LinkType ?? tmpLink.Typ;
                                        tmpLink.FileMode = (int?)link.FileMode ?? tmpLink.FileMode;
                                        // Unlike Typ and FileMode, ESklep is not kept from the
                                        // link: when it is not given, 0 is written.
                                        tmpLink.ESklep = link.ESklep ?? 0;
                                        Sesja.Save();


                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the saved file as the article attribute named in the link, on the article given by
        /// code or else by id: the attribute holds the file (DABID) and shows its file name. An
        /// attribute the article already has is changed only when overwrite is set.
        /// </summary>
        public void SaveAttributes(AocsBinaryDataLink link, bool overwrite, AocsBinaryData aocsBinaryData)
        {
            // Opens a session of its own, separate from the one used by SaveBinaryData.
            CDNBase.AdoSession Sesja = iLogin.CreateSession();
            CDNBase.IAdoCollection towary = (CDNBase.IAdoCollection)Sesja.CreateObject("CDN.Towary", null);
            bool byCode = !string.IsNullOrWhiteSpace(link.ArticleCode);
            CDNTwrb1.ITowar towar;
            try
            {
                // A non-blank code takes precedence over the id. When the code is blank, the id is
                // used even if it is null, and then the look-up fails with the "id" message.
                towar = (CDNTwrb1.ITowar)towary[byCode ? $"Twr_Kod like '{link.ArticleCode.Replace("'", "''")}'" : $"Twr_TwrId = {link.ArticleId}"];
            }
            catch (Exception)
            {
                throw new Exception(byCode ? $"Brak towaru o kodzie '{link.ArticleCode}'" : $"Brak towaru o id '{link.ArticleId}'");
            }
            CDNTwrb1.DefAtrybut definicja;
            try
            {
                // The attribute definition is matched on DeA_Kod, with quotes in the name doubled.
                definicja = (CDNTwrb1.DefAtrybut)((CDNBase.ICollection)Sesja.CreateObject("CDN.DefAtrybuty", null))[$"[DeA_Kod] like '{link.AttributeName.Replace("'", "''")}'"];
            }
            catch (Exception)
            {
                throw new Exception($"Brak definicji atrybutu '{link.AttributeName}'");
            }
            // An existing attribute is found by its definition ID, not by its value.
            CDNTwrb1.ITwrAtrybut atrybut = towar.Atrybuty.Cast<CDNTwrb1.ITwrAtrybut>().FirstOrDefault(a => a.DeAID == definicja.ID);
            // With overwrite false, an attribute the article already has is left unchanged and
            // nothing is saved.
            if (atrybut != null && !overwrite)
                return;
            // Either the existing attribute is reused or a new one is added. Both get the same
            // three values written below.
            atrybut = atrybut ?? (CDNTwrb1.ITwrAtrybut)towar.Atrybuty.AddNew(null);
            atrybut.DeAID = definicja.ID;
            atrybut.Wartosc = aocsBinaryData.FileName;
            atrybut.DABID = aocsBinaryData.Id.Value;
            // Saved in this method's own session, independently of any session the caller holds.
            Sesja.Save();
        }
        #endregion


        #region ZenneRelSecurityCheck(string programId, string haspKeyNumber)

        private void ZenneRelSecurityCheck(string programId, string haspKeyNumber)
        {
            // These program ids skip every check below, including the global switch and the key
            // list.
            if (programId == Settings.programIdOpen)
                return;
            if (programId == Settings.programIdWelbelioOxCBLCore)
                return;
            if (programId == Settings.programIdWelbelioOAtomStoreXmlLoaderWorker)
                return;
            if (programId == Settings.programIdWelbelioODralelinService)
                return;
            if (programId == Settings.programIdFashionTabDocumentsGenerator)
                return;
            if (programId == Settings.programIdWelbelioEdiWinService)
                return;
            if (programId == Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA)
                return;
            if (programId == Settings.programIdFuturityERPStocktaking)
                return;
            if (programId == Settings.programIdXsaleConnectorPptima)
                return;

            // When the global check is turned off, any other program passes as well.
            if (!Settings.WelbelioOSecCheck)
                return;

            // The exemption window applies only when both ends are set. It includes both ends, so
            // a time equal to Begin or End passes.
            if (Settings.WelbelioOSecUncheck_Begin != null && Settings.WelbelioOSecUncheck_End != null)
            {
                if (Settings.WelbelioOSecUncheck_Begin <= DateTime.Now && Settings.WelbelioOSecUncheck_End >= DateTime.Now)
                    return;
            }

            // Passes when some entry has the same HASP key and is either a superuser or lists this
            // program id. Two conditions must hold: the key must match, and either the entry is a
            // superuser or its program list, which may be null, contains the id.
            if (ZenneRelSecurityList.FirstOrDefault(a => a.HASPKeyNumber == haspKeyNumber && ((a.superUser == true) || (a.ProgramList != null && a.ProgramList.Exists(b => b == programId)))) != null)
            {
                return;
            }
            else
            {
                // A key of "0" gets its own message instead of the invalid-key one.
                if (haspKeyNumber == "0")
                    throw new Exception("Brak klucza hasp");

                // KeyNumberShow decides only whether the rejected key number appears in the
                // message; the check fails either way.
                if (Settings.KeyNumberShow)
                    throw new Exception("WelbelioSec, niepoprawny numer klucza hasp (" + haspKeyNumber + ")");
                else
                    throw new Exception("WelbelioSec, niepoprawny numer klucza hasp");
            }
        }

        #endregion



        #region ImportEcode(String file, String transformata)
        public void ImportEcode(String file, String transformata)
        {
            // Uses a new session; the import object below takes that session's login.
            CDNBase.AdoSession Sesja = iLogin.CreateSession();
            Sesja.CreateObject("DBImp.DokumentHaMagXml", null);
            OP_DBIMPLib.IDokumentHaMagXml dokumentHaMagXml = (OP_DBIMPLib.IDokumentHaMagXml)Sesja.CreateObject("DBImp.DokumentHaMagXml", null);
            // The import object needs the session's login set before CzytajXml is called.
            dokumentHaMagXml.Login = Sesja.Login;
            // Reads the file at the given path, passing transformata along with it.
            dokumentHaMagXml.CzytajXml(file, transformata);
        }



        #endregion

    }
}
