/*
 * Holds the static state for one logged-in session with the CDNBase COM application and for SQL
 * access to its database. optimaLogin, or optimaLoginDec which first decrypts the password, must
 * run first: it finds the install directory, makes it the working directory, locks the application
 * and logs in with the modul_* flags, keeping the result in iLogin. GetConnectionString turns that
 * login's ADO connection string into an SqlClient one cached in connectionString, which every
 * query and execute helper reads. setAttributes writes document attributes through a COM session
 * created from iLogin, and OptimaLogout drops the shared connection and the login.
 */
using ZenneRel;
using ZenneRel.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using CDNBase;

namespace RalmeDor
{
    public static class OptimaConnect
    {
        /// <summary>
        /// Cached install directory; GetOptimaPath reuses it only while it names an existing
        /// directory.
        /// </summary>
        public static string path; // optima path
        /// <summary>
        /// Concatenated with the user name to form the secret optimaLoginDec decrypts with, so each
        /// user's stored password needs its own ciphertext.
        /// </summary>
        public static string pk = "PASSPHRASE_PLACEHOLDER"; // passphrase for encrypt/decrypt password
        /// <summary>
        /// Empty means not derived yet: every query and execute helper calls GetConnectionString
        /// when Length is 0, so a login is needed before the first query. OptimaLogout leaves this
        /// value as it is.
        /// </summary>
        public static string connectionString = string.Empty;

        /// <summary>
        /// Used only by sqlConnectionOpen and sqlConnectionClose; the query and execute helpers
        /// each open and close their own connection.
        /// </summary>
        public static SqlConnection
   connection = null;

        /// <summary>
        /// Only the WAYBILL and SESSIONID codes have defaults; the others stay null until assigned,
        /// and setAttributes passes them as the definition code to look up.
        /// </summary>
        public static string AttributeCode_DPD_XMLID;
        public static string AttributeCode_DPD_WAYBILL = "DPD_WAYBILL";
        public static string AttributeCode_DPD_XMLSTATUS;
        public static string AttributeCode_DPD_DGRDOCUMENTID;
        public static string AttributeCode_DPD_SESSIONID = "DPD_SESSIONID";
        public static string AttributeCode_DPD_SESSIONSTATUS;
        public static string AttributeCode_DPD_PACKAGEID;
        public static string AttributeCode_DPD_PACKAGESTATUS;
        public static string AttributeCode_DPD_PARCELLID;
        public static string AttributeCode_DPD_PARCELLSTATUS;
        public static string AttributeCode_DPD_SEARCHKEY;

        /// <summary>
        /// Passed positionally to Login in this declaration order; optimaLogin refuses to run when
        /// all are false. By default only MAG_HANDEL and KB are on.
        /// </summary>
        public static bool modul_KP = false;
        public static bool modul_KH = false;
        public static bool modul_KHP = false;
        public static bool modul_ST = false;
        public static bool modul_FA = false;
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

        /// <summary>
        /// Set by optimaLogin and cleared by OptimaLogout; setAttributes and the parameterless
        /// GetConnectionString dereference iLogin, so they need a login first.
        /// </summary>
        private static CDNBase.ApplicationClass Application = null;
        private static ILogin iLogin = null;

        /// <summary>
        /// Resolves the install directory in this order: the cached path if it exists, the
        /// TargetDir registry value 'path', the InstallDir value 'dir', then a fixed candidate
        /// list. Each step runs only when the previous one left no existing directory, and the
        /// result is cached in path.
        /// </summary>
        public static string GetOptimaPath()
        {
            if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path))
            {
                var registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\CDN\TargetDir");
                if (registryKey != null)
                {
                    // Overwrites path even when the value names no directory; the next
                    // Directory.Exists check decides whether to fall through.
                    path = registryKey.GetValue("path").ToString();
                }
                // nie znaleziono w gałęzi TargetDir szukamy w gałęzi InstallDir
                if (!Directory.Exists(path))
                {
                    registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\CDN\InstallDir");

                    if (registryKey != null)
                    {
                        path = registryKey.GetValue("dir").ToString();
                    }
                    if (!Directory.Exists(path))
                    {
                        // A null or blank result here means no candidate was found, and the method
                        // throws instead of returning.
                        path = OptimaInstallationPath.ResolveExistingDirectory(
                            new[] { @"D:\Program Files\Comarch ERP Optima" });
                        if (string.IsNullOrWhiteSpace(path))
                        {
                            throw new Exception("Nie wiem gdzie jest optima!?");
                        }
                    }
                }
            }
            return path;
        }

        public static List<string> getWarehouseSymbolList()
        {
            // Returns one symbol per cdn.Magazyny row; a NULL symbol comes back as a null entry.
            return sqlQuery(string.Format(@"select Mag_Symbol from cdn.Magazyny")).AsEnumerable().Select(dr => dr.Field<string>("Mag_Symbol")).ToList();
        }

    /// <summary>
    /// Maps TrN_TrNId to TrN_NumerPelny for every document whose attribute value under the waybill
    /// code equals waybill, and returns in reciver the first non-blank recipient name. An unmatched
    /// waybill gives an empty dictionary and an empty reciver.
    /// </summary>
    public static Dictionary<int, string> getDocumentNumberListByDPDWaybill(string waybill, out string reciver)
        {
            reciver = string.Empty;
            Dictionary<int, string> list = new Dictionary<int, string>();
            // In SQL, + with a NULL name part yields NULL, which ToString turns into an empty
            // string, so such a row leaves reciver for a later row to fill: rows named NULL and
            // then 'ABC Ltd' give 'ABC Ltd'.
            DataTable dt = sqlQuery(@"SELECT distinct TrN_TrNId, TrN_NumerPelny, TrN_OdbNAzwa1 + ' ' + TrN_OdbNazwa2  as  reciver FROM [CDN].[TraNag] with(nolock) join [CDN].[DokAtrybuty] da2 with(nolock) on da2.DAt_Kod = @attributeCode and da2.DAt_TrNId = TrN_TrNID WHERE da2.DAt_WartoscTxt = @waybill ",
                new Dictionary<string, object>
                {
                    { "attributeCode", (object)AttributeCode_DPD_WAYBILL ?? string.Empty },
                    { "waybill", (object)waybill ?? string.Empty }
                });
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow item in dt.Rows)
                {
                    // Dictionary.Add throws on a repeated id; DISTINCT collapses a document joined
                    // to several identical attribute rows, so each id arrives once.
                    list.Add((int)item[0], item[1].ToString());
                    if (string.IsNullOrWhiteSpace(reciver))
                    {
                        reciver = item["reciver"].ToString();
                    }                    
                }
            }
            return list;
        }

        /// <summary>
        /// Returns at most one matching document and skips those with TrN_Bufor -1. With no ORDER
        /// BY, which of several matches comes back is not fixed. It runs through the passed service
        /// and does not use connectionString.
        /// </summary>
        public static DataTable getWZDocumentByDPDWaybill(string waybill, ZenneRelService connectService)
        {
            var query = @"SELECT TOP 1 TrN_NumerPelny, TrN_TrNID, TrN_FaId, DAt_WartoscTxt, TrN_Bufor, TrN_RazemBrutto, Pod_Kod, TrN_TypDokumentu 
                            FROM CDN.TraNag
                            JOIN CDN.DokAtrybuty ON TrN_TrNID = DAt_TrNId AND DAt_Kod = @attributeCode
                            JOIN CDN.PodmiotyView ON TrN_PodID = Pod_PodId AND TrN_PodmiotTyp = Pod_PodmiotTyp
                            WHERE TrN_Bufor != -1 AND DAt_WartoscTxt = @waybill";
            // A null code or waybill becomes an empty string, so each parameter always carries a
            // value.
            var parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@attributeCode", (object)AttributeCode_DPD_WAYBILL ?? string.Empty));
            parameters.Add(new SqlParameter("@waybill", (object)waybill ?? string.Empty));

            return connectService.sqlQuery2(query, parameters);
        }

        /// <summary>
        /// Returns true when CDN.BnkZdarzenia holds at least one row for this document with
        /// BZd_DokumentTyp 1 and BZd_Rozliczono 1. TOP 1 caps the count at one, and a null or empty
        /// result gives false.
        /// </summary>
        public static bool isDocuemntUnsettled(int documentId, ZenneRelService connectService)
        {
            var query = @"SELECT TOP 1 BZd_Rozliczono
                            FROM CDN.BnkZdarzenia
                            WHERE BZd_DokumentID = {0} AND BZd_DokumentTyp =1 AND BZd_Rozliczono=1";
            // documentId is an int, so the formatted text is only a number literal.
            query = string.Format(query, documentId);
            var result = connectService.sqlQuery(query);
            return result != null && result.Rows.Count == 1;
        }


        /// <summary>
        /// A password longer than 10 characters is treated as Base64 ciphertext and decrypted with
        /// pk + user; a null password or one of up to 10 characters goes to optimaLogin unchanged.
        /// Example: user 'admin' with a 44-character stored value decrypts under pk + 'admin',
        /// while an 8-character value logs in as typed.
        /// </summary>
        public static void optimaLoginDec(string user, string password, string database)
        {
            var pass = string.Empty;
            if (password != null && password.Length > 10)
            {
                try
                {
                    pass = Crypt.DecryptStringAES(password, pk + user);
                }
                catch (Exception e)
                {
                    // Any decryption failure, including a plain password longer than 10
                    // characters, is rethrown with the user name and the inner message.
                    throw new Exception("Błędne hasło w konfiguracji (Optima), wprowadź wartość zaszyfrowaną (" + user + "): " + e.Message);
                }
            }
            else { pass = password; }
            optimaLogin(user, pass, database);
        }

        public static void optimaLogin(string user, string password, string database)
        {
            if (modul_KP == false
                && modul_KH == false
                && modul_KHP == false
                && modul_ST == false
                && modul_FA == false
                && modul_MAG_HANDEL == false
                && modul_PK == false
                && modul_PKXL == false
                && modul_CRM == false
                && modul_ANL == false
                && modul_DET == false
                && modul_BIU == false
                && modul_SRW == false
                && modul_ODB == false
                && modul_KB == false
                && modul_KBP == false
                && modul_HAP == false)
            {
                throw new Exception("Brak konfiguracji modułów");
            }
            // Both branches set the process-wide working directory to the install path before the
            // COM application is created. The else branch calls GetOptimaPath again, which throws
            // when no directory is found.
            var path = GetOptimaPath();
            if (path != null && path.Length > 0 && Directory.Exists(path))
            {
                Environment.CurrentDirectory = path;
            }
            else
            {
                Environment.CurrentDirectory = GetOptimaPath();
            }
            Application = new CDNBase.ApplicationClass();
            // LockApp is called before Login, but its return value is overwritten at once, so
            // iLogin keeps only the Login result.
            iLogin = Application.LockApp(1, 5000, null, null, null, null);
            // The module flags must stay in the order Login takes them; Type.Missing fills the
            // last optional argument.
            iLogin = Application.Login(
                        user,
                        password,
                        database,
                        modul_KP,
                        modul_KH,
                        modul_KHP,
                        modul_ST,
                        modul_FA,
                        modul_MAG_HANDEL,
                        modul_PK,
                        modul_PKXL,
                        modul_CRM,
                        modul_ANL,
                        modul_DET,
                        modul_BIU,
                        modul_SRW,
                        modul_ODB,
                        modul_KB,
                        modul_KBP,
                        modul_HAP,
                        Type.Missing);
        }

        /// <summary>
        /// Finds the definition whose DeA_Kod matches attributeCode, reuses the document's
        /// attribute row for that definition or appends a new one, and sets its text value. Nothing
        /// is saved here; the caller's session.Save() persists the change. Any failure of the
        /// definition lookup is reported as a missing definition, while a failed lookup of the
        /// document attribute just leads to a new row.
        /// </summary>
        internal static void setAttribute(CDNBase.AdoSession session, CDNHlmn.IDokumentHaMag document, string attributeCode, string attributeValueTxt)
        {
            CDNBase.ICollection definitionAttributes = (CDNBase.ICollection)session.CreateObject("CDN.DefAtrybuty", null);
            CDNTwrb1.IDefAtrybut definitionAttribute = null;
            try
            {
                // definitionAttribute is always null at this point, so the lookup always runs.
                if (definitionAttribute == null)
                    definitionAttribute = (CDNTwrb1.IDefAtrybut)definitionAttributes["[DeA_Kod] like '" + attributeCode + "'"];
            }
            catch (Exception)
            {
                throw new Exception(string.Format("Brak definicji atrybutu '{0}'", attributeCode));
            }
            CDNBase.ICollection documentAttributes = document.Atrybuty;
            CDNTwrb1.IDokAtrybut documentAttribute = null;
            try
            {
                documentAttribute = (CDNTwrb1.IDokAtrybut)(documentAttributes)["DAt_DeAId like '" + definitionAttribute.ID + "'"];
            }
            catch (Exception) { }

            // Null here means the filter matched nothing or the indexer threw; in both cases a new
            // attribute row is added.
            if (documentAttribute == null)
                documentAttribute = (CDNTwrb1.IDokAtrybut)document.Atrybuty.AddNew(null);

            documentAttribute.DeAID = definitionAttribute.ID;
            documentAttribute.Wartosc = attributeValueTxt;
        }

        /// <summary>
        /// Uses the same definition lookup as setAttribute but always appends a new attribute row
        /// without looking for an existing one, so two calls with one code leave two rows.
        /// </summary>
        static void addAttribute(CDNBase.AdoSession session, CDNHlmn.IDokumentHaMag document, string attributeCode, string attributeValueTxt)
        {
            CDNBase.ICollection definitionAttributes = (CDNBase.ICollection)session.CreateObject("CDN.DefAtrybuty", null);
            CDNTwrb1.IDefAtrybut definitionAttribute = null;
            try
            {
                if (definitionAttribute == null)
                    definitionAttribute = (CDNTwrb1.IDefAtrybut)definitionAttributes["[DeA_Kod] like '" + attributeCode + "'"];
            }
            catch (Exception)
            {
                throw new Exception(string.Format("Brak definicji atrybutu '{0}'", attributeCode));
            }
            CDNBase.ICollection documentAttributes = document.Atrybuty;
            CDNTwrb1.IDokAtrybut documentAttribute = null;

            if (documentAttribute == null)
                documentAttribute = (CDNTwrb1.IDokAtrybut)document.Atrybuty.AddNew(null);

            documentAttribute.DeAID = definitionAttribute.ID;
            documentAttribute.Wartosc = attributeValueTxt;
        }

        /// <summary>
        /// Loads document documentId in a new session from iLogin and updates one attribute per
        /// supplied argument. Nullable ids count when they have a value and strings when non-empty,
        /// so null or empty leaves that attribute untouched and cannot clear it. Returns false with
        /// a console warning when the document can't be loaded and true after a successful save;
        /// other errors are printed and rethrown. Example: with only Waybill '123' set, the waybill
        /// attribute and NrListuPrzewozowego are written and nothing else changes.
        /// </summary>
        public static bool setAttributes(int documentId, int? newInt
            , string description
            , string DPD_DgrDocumentId
            , long? sessionId
            , string sessionStatus
            , long? packageId
            , string PackageStatus
            , long? ParcelId
            , string ParcelStatus
            , string Waybill
            , string SearchKey)
        {
            CDNBase.AdoSession session = iLogin.CreateSession();
            
            try
            {
                CDNHlmn.IDokumentHaMag document = null;
                CDNHlmn.DokumentyHaMag documents = (CDNHlmn.DokumentyHaMag)session.CreateObject("CDN.DokumentyHaMag", null);

                try
                {
                    document = (CDNHlmn.IDokumentHaMag)((CDNBase.IAdoCollection)documents)["TrN_TrNID = " + documentId];
                }
                catch (Exception)
                {
                    Console.WriteLine("Ostrzeżenie: dokument id " + documentId + " został usunięty na bazie");
                    // The session is dropped without saving, so nothing is written for a missing
                    // document.
                    session = null;
                    return false;
                }

                Console.WriteLine(document.NumerPelny);

                if (newInt != null)
                {
                    setAttribute(session, document, AttributeCode_DPD_XMLID, ((int)newInt).ToString());
                }
                if (!string.IsNullOrEmpty(description))
                {
                    setAttribute(session, document, AttributeCode_DPD_XMLSTATUS, description);
                }
                if (!string.IsNullOrEmpty(DPD_DgrDocumentId))
                {
                    setAttribute(session, document, AttributeCode_DPD_DGRDOCUMENTID, DPD_DgrDocumentId);
                }
                if (sessionId != null)
                {
                    setAttribute(session, document, AttributeCode_DPD_SESSIONID, ((long)sessionId).ToString());
                }
                if (!string.IsNullOrEmpty(sessionStatus))
                {
                    setAttribute(session, document, AttributeCode_DPD_SESSIONSTATUS, sessionStatus);
                }
                if (packageId != null)
                {
                    setAttribute(session, document, AttributeCode_DPD_PACKAGEID, ((long)packageId).ToString());
                }
                if (!string.IsNullOrEmpty(PackageStatus))
                {
                    setAttribute(session, document, AttributeCode_DPD_PACKAGESTATUS, PackageStatus);
                }
                if (ParcelId != null)
                {
                    setAttribute(session, document, AttributeCode_DPD_PARCELLID, ((long)ParcelId).ToString());
                }
                if (!string.IsNullOrEmpty(ParcelStatus))
                {
                    setAttribute(session, document, AttributeCode_DPD_PARCELLSTATUS, ParcelStatus);
                }
                if (!string.IsNullOrEmpty(Waybill))
                {
                    setAttribute(session, document, AttributeCode_DPD_WAYBILL, Waybill);
                    // The waybill also goes into the document's own NrListuPrzewozowego field, not
                    // only into the attribute.
                    document.NrListuPrzewozowego = Waybill;
                }
                if (!string.IsNullOrEmpty(SearchKey))
                {
                    setAttribute(session, document, AttributeCode_DPD_SEARCHKEY, SearchKey);
                }
                document.BlokadaGeneracjiPlatnosciPrzyZapisie(1);
                // Persists all attribute changes together; an exception from any earlier
                // setAttribute skips this call, so none of them are saved.
                session.Save();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Returns, in input order, the codes from list that match no DeA_Kod in CDN.DefAtrybuty;
        /// an empty list gives an empty result. Because LIKE is used, % and _ in a code act as
        /// wildcards: 'A%' counts as existing when any code starts with A.
        /// </summary>
        public static List<string> findWhatNoExist_ArticleAtribute(List<string> list)
        {
            List<string> exceptList = new List<string>();
            // Opens the shared connection, which the per-call queries below don't use; it stays
            // open until sqlConnectionClose or OptimaLogout.
            sqlConnectionOpen();
            foreach (var item in list)
            {
                if (sqlQuery(@"select * from CDN.DefAtrybuty where DeA_Kod like @code", new Dictionary<string, object> { { "code", (object)item ?? string.Empty } }).Rows.Count == 0)
                {
                    exceptList.Add(item);
                }
            }            
            return exceptList;
        }

        public static void OptimaLogout()
        {
            sqlConnectionClose();
            iLogin = null;
            // UnlockApp errors are swallowed, including the NullReferenceException when no login
            // ever created Application, so logout runs from any state.
            try { Application.UnlockApp(); } catch (Exception) { }
            Application = null;
        }

        public static string GetConnectionString()
        {
            connectionString = GetConnectionString(iLogin);
            return connectionString;
        }

        /// <summary>
        /// Builds the SQL connection string from the ADO connection of the given ERP login.
        /// </summary>
        public static string GetConnectionString(ILogin login)
        {
            // Reads the ADO connection string of the login's connection 0 and splits it on ';', so
            // a value that itself contains ';' is cut at that point.
            string[] tabConnection = ((ADODB._Connection)login.GetConnection(0)).ConnectionString.Split(';');

            string connectionString = string.Empty;

            // Counts down once per recognised part, and the loop stops after five parts have been
            // turned into SqlClient keys. Parts with other keys, such as Provider, are dropped.
            int liczba = 5;
            foreach (string str in tabConnection)
            {
                if (liczba == 0)
                {
                    break;
                }
                // Prefixes are matched case-sensitively at the start of each part, and the output
                // keeps the input order. Example: 'User ID=sa;Password=p;Database=DB;Extended
                // Properties="Server=SRV' gives 'user=sa;password=p;Initial Catalog=DB;Data
                // Source=SRV;'.
                if (str.Length >= 9 && str.Substring(0, 9) == "Database=")
                {
                    connectionString += "Initial Catalog=" + str.Substring(9, str.Length - 9) + ";";
                    liczba--;
                }
                else if (str.Length >= 28 && str.Substring(0, 28) == "Extended Properties=\"Server=")
                {
                    connectionString += "Data Source=" + str.Substring(28, str.Length - 28) + ";";
                    liczba--;
                }
                else if (str.Length >= 9 && str.Substring(0, 9) == "Password=")
                {
                    connectionString += "password=" + str.Substring(9, str.Length - 9) + ";";
                    liczba--;
                }
                else if (str.Length >= 8 && str.Substring(0, 8) == "User ID=")
                {
                    connectionString += "user=" + str.Substring(8, str.Length - 8) + ";";
                    liczba--;
                }
                else if (str.Contains("Trusted_Connection=yes"))
                {
                    // Matched anywhere in a part, not only as its prefix.
                    connectionString += "Trusted_Connection=True;";
                    liczba--;
                }
            }
            return connectionString;
        }

        /// <summary>
        /// Creates the shared connection on first use from connectionString, deriving that first if
        /// it is empty, and opens it when it isn't already open. On any failure connection is reset
        /// to null so the next call starts over, and the error is rethrown carrying only its
        /// message.
        /// </summary>
        public static void sqlConnectionOpen()
        {
            //pobiera connection string z aplikacji na ktorej aktualnie jestesmy zalogowani
            //powinno dzialac dobrze w przypadku kiedy maja do siebie dostep
            try
            {
                if (connection == null)
                {
                    if (connectionString.Length == 0)
                    {
                        GetConnectionString();
                    }
                    connection = new SqlConnection(connectionString);
                }
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
            }
            catch (Exception e)
            {
                connection = null;
                throw new Exception("Błąd podczas ustanawiania połączenie sql: " + e.Message);
            }
        }

        /// <summary>
        /// All these overloads end in sqlQuery2(query, parameters); the forms without parameters
        /// pass null.
        /// </summary>
        public static DataTable sqlQuery(string query)
        {
            return sqlQuery2(query);
        }
        public static DataTable sqlQuery(string query, List<SqlParameter> parameters)
        {
            return sqlQuery2(query, parameters);
        }
        public static DataTable sqlQuery2(string query)
        {
            return sqlQuery2(query, null);
        }

        /// <summary>
        /// Opens a fresh connection for each call and closes it in finally, so nothing is shared
        /// between queries. Only errors while opening are wrapped in a new Exception; query errors
        /// reach the caller unchanged. Returns the first result set, and a statement that returns
        /// none leaves the DataSet empty so Tables[0] throws.
        /// </summary>
        public static DataTable sqlQuery2(string query, List<SqlParameter> parameters = null)
        {
            //pobiera connection string z aplikacji na ktorej aktualnie jestesmy zalogowani
            //powinno dzialac dobrze w przypadku kiedy maja do siebie dostep
            SqlConnection connection = null;
            try
            {
                try
                {
                    if (connectionString.Length == 0)
                    {
                        GetConnectionString();
                    }

                    connection = new SqlConnection(connectionString);
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Błąd podczas ustanawiania połączenie sql: " + e.Message);
                }

                DataSet ds = new DataSet();

                var adapter = new SqlDataAdapter(query, connection);
                if (parameters != null)
                {
                    // The given SqlParameter objects join this command's collection, so the same
                    // instances can't be passed to a second call.
                    adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());
                }
                // 900 seconds, as in the dictionary overload; the execute helpers use 6000.
                adapter.SelectCommand.CommandTimeout = 900;
                adapter.Fill(ds);
                return ds.Tables[0];
            }
            finally
            {
                if (connection != null) connection.Close();
            }

        }
        public static DataTable sqlQuery(string query, Dictionary<string, object> parametersDic)
        {
            //pobiera connection string z aplikacji na ktorej aktualnie jestesmy zalogowani
            //powinno dzialac dobrze w przypadku kiedy maja do siebie dostep
            SqlConnection conn = null;
            try
            {
                try
                {
                    if (connectionString.Length == 0)
                    {
                        GetConnectionString();
                    }

                    conn = new SqlConnection(connectionString);
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Błąd podczas ustanawiania połączenie sql: " + e.Message);
                }

                DataSet ds = new DataSet();

                var adapter = new SqlDataAdapter(query, conn);
                if (parametersDic != null)
                {
                    foreach (var par in parametersDic)
                    {
                        adapter.SelectCommand.Parameters.Add(new SqlParameter(par.Key.StartsWith("@") ? par.Key : "@" + par.Key, par.Value));
                    }
                }

                adapter.SelectCommand.CommandTimeout = 900;
                adapter.Fill(ds);
                return ds.Tables[0];
            }
            finally
            {
                if (conn != null) conn.Close();
            }

        }

        /// <summary>
        /// Closes and forgets the shared connection; it does nothing when there is none, so calling
        /// it twice is harmless.
        /// </summary>
        public static void sqlConnectionClose()
        {
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
        }

        /// <summary>
        /// Runs a statement on its own connection with a 6000-second timeout and returns the
        /// affected row count. The connection is closed in finally whether the call succeeds or
        /// fails.
        /// </summary>
        public static int sqlExecuteNonQuery(string query)
        {
            SqlConnection connection = null;
            SqlCommand cmd = null;

            try
            {
                try
                {
                    if (connectionString.Length == 0)
                    {
                        GetConnectionString();
                    }

                    connection = new SqlConnection(connectionString);
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Błąd podczas ustanawiania połączenie sql: " + e.Message);
                }

                cmd = new SqlCommand(query, connection);
                cmd.CommandTimeout = 6000;
                cmd.CommandText = query;

                return cmd.ExecuteNonQuery();
            }

            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                if (connection != null) connection.Close();
            }
        }

        /// <summary>
        /// Parameterised form of sqlExecuteNonQuery with the same '@' prefixing as the dictionary
        /// sqlQuery; it discards the affected row count.
        /// </summary>
        public static void sqlExecuteNonQuery(string query, Dictionary<string, object> parametersDic)
        {
            SqlConnection connection = null;
            SqlCommand cmd = null;

            try
            {
                try
                {
                    if (connectionString.Length == 0)
                    {
                        GetConnectionString();
                    }

                    connection = new SqlConnection(connectionString);
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Błąd podczas ustanawiania połączenie sql: " + e.Message);
                }

                cmd = new SqlCommand(query, connection);
                cmd.CommandTimeout = 6000;
                cmd.CommandText = query;

                if (parametersDic != null)
                {
                    foreach (var par in parametersDic)
                    {
                        cmd.Parameters.Add(new SqlParameter(par.Key.StartsWith("@") ? par.Key : "@" + par.Key, par.Value));
                    }
                }

                cmd.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (connection != null) connection.Close();
            }
        }
    }

}
