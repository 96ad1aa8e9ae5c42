/*
 * Logs the service into the ERP's COM API, reports logins and logouts through RabbitService, and
 * creates warehouse and sales documents from existing ones. A login (OptimaLoginAuto, or
 * OptimaLoginWindow) sets the working directory to the install directory, then fills the static
 * Application and iLogin; Login adds a licence check for the reported HASP number; OptimaLogout
 * clears both again. The generation methods need that login, because each opens an AdoSession from
 * iLogin. They read source ids and the source warehouse through the SQL helper, hand an ADO
 * recordset of ids to SerwisHaMag.AgregujDokumenty2, and save the session. The PWP methods instead
 * build an AocsDocument and add it through AddFullyDocumentGetAocsAddFullyDocumentReturn. JPK_V7
 * codes and other attributes are written onto generated documents with
 * RalmeDor.OptimaConnect.setAttribute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using ADODB;
using CDNBase;
using CDNHlmn;
using ZenneRel.Services.Rabbit;
using ZenneRel.Tools;
using ZenneRel.LoginServices;

namespace ZenneRel
{
    public partial class ZenneRelService
    {
        /// <summary>
        /// Requires a non-blank connection string to the ERP company database. Chaining to this()
        /// runs the parameterless constructor first, so its setup is done before the field is
        /// stored.
        /// </summary>
        public ZenneRelService(string connectionString)
            : this()
        {
            if (string.IsNullOrWhiteSpace(connectionString))
                throw new ArgumentException("Ciąg połączenia do bazy Optimy (connectionString) nie może być pusty.", nameof(connectionString));

            this.connectionString = connectionString;
        }

        /// <summary>
        /// Builds a second connection string for the configuration database by copying
        /// connectionString and replacing only its catalog. For example, a string with Initial
        /// Catalog=Firma1 and configDatabseName "CfgDb" keeps the same server and credentials but
        /// gets Initial Catalog=CfgDb.
        /// </summary>
        public ZenneRelService(string connectionString, string configDatabseName)
            : this(connectionString)
        {
            // The chained constructor has already checked and stored connectionString, so only the
            // configuration database name is checked here.
            if (string.IsNullOrWhiteSpace(configDatabseName))
                throw new ArgumentException("Nazwa bazy konfiguracyjnej Optimy (configDatabseName) nie może być pusta.", nameof(configDatabseName));

            SqlConnectionStringBuilder cbuilder = new SqlConnectionStringBuilder(connectionString);
            cbuilder.InitialCatalog = configDatabseName;
            connectionString_DBConfig = cbuilder.ToString();
        }

        /// <summary>
        /// Window login with no path, so the install directory comes from GetOptimaPath.
        /// </summary>
        protected static void OptimaLoginWindow()
        {
            OptimaLoginWindow(null);
        }

        protected static void OptimaLoginWindow(string? OptimaPath)
        {
            // A given path is used only when it is non-empty and exists. The working directory
            // becomes the directory resolved from it that holds Interop\ICDNBase.dll, so the
            // ApplicationClass below is created with that directory current.
            if (OptimaPath != null && OptimaPath.Length > 0 && Directory.Exists(OptimaPath))
            {
                Environment.CurrentDirectory = OptimaInstallationPath.ResolveExistingDirectoryContaining("Interop\\ICDNBase.dll", OptimaPath);
            }
            else
            {
                Environment.CurrentDirectory = GetOptimaPath();
            }


            // Creates a new application object, replacing any earlier static one, and locks it.
            // The LockApp result becomes iLogin, which the rest of the class uses to open
            // sessions.
            Application = new ApplicationClass();
            iLogin = Application.LockApp(255, 5000, null, null, null, null);

        }


        /// <summary>
        /// Sets the working directory, records the API file version, can move the application date
        /// back, locks the application, and then logs in either by subscription or by the classic
        /// module flags. Application and iLogin stay set for later calls.
        /// </summary>
        protected static void OptimaLoginAuto(string? Operator, string? Haslo, string? Baza, string? OptimaPath, DateTime? today, out string HASPErrorDesc)
        {
            // The out value starts empty, so callers get an empty string when no HASP error text
            // is read at the end.
            HASPErrorDesc = string.Empty;
            // True when any of the seventeen classic module flags is set; only the
            // non-subscription branch needs it.
            bool isAnyModule = modul_KP || modul_KH || modul_KHP || modul_ST || modul_FA || modul_MAG_HANDEL ||
                modul_PK || modul_PKXL || modul_CRM || modul_ANL || modul_DET || modul_BIU || modul_SRW ||
                modul_ODB || modul_KB || modul_KBP || modul_HAP;

            if (OptimaPath != null && OptimaPath.Length > 0 && Directory.Exists(OptimaPath))
            {
                Environment.CurrentDirectory = OptimaInstallationPath.ResolveExistingDirectoryContaining("Interop\\ICDNBase.dll", OptimaPath);
            }
            else
            {
                Environment.CurrentDirectory = GetOptimaPath();
            }

            // Skipped when no working directory was resolved; otherwise the file version of
            // Interop\ICDNBase.dll found from that directory is stored in _appVersion.
            if (!string.IsNullOrWhiteSpace(Environment.CurrentDirectory))
            {
                string apiBasePath = OptimaInstallationPath.ResolveRequiredFile("Interop\\ICDNBase.dll", Environment.CurrentDirectory);
                FileVersionInfo baseInfo = FileVersionInfo.GetVersionInfo(apiBasePath);
                _appVersion = baseInfo.FileVersion;
            }

            Application = new ApplicationClass();

            // The application date is first reset to the current date, so the shift below is
            // always counted from today.
            SetApplicationAppTodayDateToNow(); 

            if (today != null)
            {
                // Runs only when the requested date differs from today. diffDays counts whole days
                // back and is negative for a future date. For today minus 3 days and AppToday
                // 45000, it gives 3 and sets AppToday to 44997. Convert.ToInt32 rounds a
                // fractional result to the nearest whole day, ties to even.
                if (today?.Day != DateTime.Today.Day || today?.Month != DateTime.Today.Month || today?.Year != DateTime.Today.Year)
                {
                    double diffDays = (DateTime.Today - ((DateTime)today).Date).TotalDays;
                    double applicationToday = Application.AppToday - diffDays;
                    int intDate = Convert.ToInt32(applicationToday);
                    Application.AppToday = (double)intDate;
                }


            }

            // The application is locked before the login call. This LockApp result stays in iLogin
            // only until one of the login calls below replaces it.
            iLogin = Application.LockApp(1, 5000, null, null, null, null);
            bool isSubscription = false;
            // A failure of the subscription check does not stop the login. It counts as a
            // non-subscription key, and the classic module login is used.
            try
            {
                isSubscription = Application.IsSubscriptionKeyTypeForCompany(Operator, Baza) != 0;
            }
            catch
            {
                isSubscription = false;
            }
            // Subscription login maps both the classic and the subscription flags to a
            // subscription module set through SubscriptionLoginModuleResolver, and fails when that
            // set is empty.
            if (isSubscription)
            {
                SubscriptionLoginModules subscriptionModules = SubscriptionLoginModuleResolver.Resolve(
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
                    modul_SUBSKRYPCJA_PODSTAWOWY,
                    modul_SUBSKRYPCJA_FINANSEBASIC,
                    modul_SUBSKRYPCJA_FINANSEPRO,
                    modul_SUBSKRYPCJA_LOGISTYKABASIC,
                    modul_SUBSKRYPCJA_LOGISTYKAPRO,
                    modul_SUBSKRYPCJA_RETAILBASIC,
                    modul_SUBSKRYPCJA_RETAILPRO,
                    modul_SUBSKRYPCJA_HRBASIC,
                    modul_SUBSKRYPCJA_HRPRO,
                    modul_SUBSKRYPCJA_DODATKOWY_FA,
                    modul_SUBSKRYPCJA_DODATKOWY_CRM,
                    modul_SUBSKRYPCJA_DODATKOWY_KH,
                    modul_SUBSKRYPCJA_DODATKOWY_OBD,
                    modul_SUBSKRYPCJA_DODATKOWY_OW,
                    modul_SUBSKRYPCJA_DODATKOWY_ST);

                if (!subscriptionModules.HasAnyModule)
                    throw new Exception("Brak konfiguracji modułów dla logowania subskrypcyjnego");

                iLogin = Application.LoginSubscription(
                    Operator,
                    Haslo,
                    Baza,
                    subscriptionModules.ModulPodstawowy,
                    subscriptionModules.ModulFinanseBasic,
                    subscriptionModules.ModulFinansePro,
                    subscriptionModules.ModulLogistykaBasic,
                    subscriptionModules.ModulLogistykaPro,
                    subscriptionModules.ModulRetailBasic,
                    subscriptionModules.ModulRetailPro,
                    subscriptionModules.ModulHrBasic,
                    subscriptionModules.ModulHrPro,
                    subscriptionModules.ModulDodatkowyFa,
                    subscriptionModules.ModulDodatkowyCrm,
                    subscriptionModules.ModulDodatkowyKh,
                    subscriptionModules.ModulDodatkowyObd,
                    subscriptionModules.ModulDodatkowyOw,
                    subscriptionModules.ModulDodatkowySt);

            }
            else
            {
                // Classic login needs at least one of the seventeen module flags; Type.Missing
                // fills the last optional COM argument.
                if (!isAnyModule)
                    throw new Exception("Brak konfiguracji modułów");

                iLogin = Application.Login(Operator, Haslo, Baza, modul_KP, modul_KH, modul_KHP, modul_ST, modul_FA,
                    modul_MAG_HANDEL, modul_PK, modul_PKXL, modul_CRM, modul_ANL, modul_DET, modul_BIU,
                    modul_SRW, modul_ODB, modul_KB, modul_KBP, modul_HAP, Type.Missing);
            }

            // HASPErrorDesc is copied from the logged-in application when there is one; otherwise
            // it keeps the empty value set at the start.
            if (iLogin != null && ilogin.Application != null)
                HASPErrorDesc = iLogin.Application.HASPErrorDesc;

        }

        /// <summary>
        /// The login reference is dropped first, then the login service, when present, or the
        /// application's UnlockApp releases the session. Success or failure goes to RabbitService
        /// with status 1 or -1. The exception is not rethrown, and Application is cleared in every
        /// case.
        /// </summary>
        protected static void OptimaLogout()
        {
            // The time the logout began; both reports pass it.
            DateTime start = DateTime.Now;
            iLogin = null;
            try
            {
                if (_loginService != null)
                    _loginService.Logout();
                else if (Application != null)
                    Application.UnlockApp();

                // The routing key is built from the HASP number, company and program id that Login
                // keeps, the same values the login reports use.
                RabbitService.SetRoutingKey(_hasp, _companyName, _programId);
                RabbitService.SendLogoutInfo(1, string.Format("API {0}", AppVersion), null, null, start);


            }
            catch (Exception e)
            {
                // Same report with status -1 and the exception text. The exception stops here, so
                // a failed unlock still leads to Application being cleared.
                RabbitService.SetRoutingKey(_hasp, _companyName, _programId);
                RabbitService.SendLogoutInfo(-1, string.Format("API {0}", AppVersion), e.Message, e.StackTrace, start);

            }

            Application = null;
        }

        /// <summary>
        /// Logs in for the client program programId through OptimaLoginAuto and then checks the
        /// licence for the HASP key the application reports. A refused licence, like any failed
        /// login, is reported, logged out and rethrown.
        /// </summary>
        public void Login(string programId, string? Operator, string? Haslo, string? Baza, string? OptimaPath, DateTime? today, out string HASPErrorDesc)
        {
            // start is the login start time that both the success and failure reports carry.
            DateTime start = DateTime.Now;
            // These fields are set before the try so the failure report in the catch can route by
            // program and company. _hasp is cleared so that a failure before the key is read sends
            // no key number from an earlier login.
            _programId = programId;
            _companyName = Baza;
            _hasp = null;
            try
            {
                OptimaLoginAuto(Operator, Haslo, Baza, OptimaPath, today, out HASPErrorDesc);
                // The resolved install directory is kept for the OptimaPath property.
                _optimaPath = Environment.CurrentDirectory;

                // As in the print service: a blank or "0" key number falls back to the extended one.
                _hasp = iLogin.Application.HASPKeyNumber.ToString();
                if (string.IsNullOrWhiteSpace(_hasp) || _hasp == "0")
                    _hasp = iLogin.Application.HASPKeyNumberEx.ToString();

                ZenneRelSecurityCheck(programId, _hasp);
            }
            catch (Exception e)
            {
                // The failure report goes out before OptimaLogout, which then sends its own logout
                // report. The bare throw keeps the original exception and stack trace.
                RabbitService.SetRoutingKey(_hasp, _companyName, _programId);
                RabbitService.SendLoginInfo(-1, string.Format("API {0}", AppVersion), e.Message, e.StackTrace, start);
                OptimaLogout();
                throw;
            }

            // Reached only after the licence check passes; the success report is sent and
            // subscribers get 'I' for a started session.
            RabbitService.SetRoutingKey(_hasp, _companyName, _programId);
            RabbitService.SendLoginInfo(1, string.Format("API {0}", AppVersion), null, null, start);
            SessionStateChanged?.Invoke('I');
        }

        /// <summary>
        /// The SQL helper connection is closed before the COM logout, then subscribers get 'O'.
        /// </summary>
        public void Logout()
        {
            sqlConnectionClose();
            OptimaLogout();
            SessionStateChanged?.Invoke('O');
        }

        private static string GetOptimaPath()
        {
            return RalmeDor.OptimaConnect.GetOptimaPath();
        }

        /// <summary>
        /// Install directory that Login records right after OptimaLoginAuto returns.
        /// </summary>
        public string OptimaPath
        {
            get
            {
                return _optimaPath;
            }
        }

        /// <summary>
        /// Returns an empty string when no one is logged in and "err" when reading the company name
        /// throws an Exception.
        /// </summary>
        public string FirmName
        {
            get
            {
                var firmName = string.Empty;
                try
                {
                    if (iLogin != null)
                        firmName = iLogin.Firm.Name;
                }
                catch (Exception)
                {
                    firmName = "err";
                }

                return firmName;
            }
        }

        /// <summary>
        /// Overload without a warehouse; the source warehouse is then read from the first source
        /// document.
        /// </summary>
        public int generateDocument_From_ManyDocuments(List<int> sourceIdList,
            AocsDocument.DocumentTypes sourceDocumentType,
            AocsDocument.DocumentTypes targetDocumentType)
        {
            return generateDocument_From_ManyDocuments(sourceIdList, sourceDocumentType, targetDocumentType, null);
        }

        public int generateDocument_From_ManyDocuments(List<int> sourceIdList,
            AocsDocument.DocumentTypes sourceDocumentType,
            AocsDocument.DocumentTypes targetDocumentType, int? warehouseId)
        {
            // Selects only those of the given ids whose document is of the source type; these form
            // the recordset of originals for aggregation. Ids 10, 11 and 12 give "... in
            // (10,11,12)".
            string sql_ids = $"select TrN_TrNId as ID from cdn.TraNag where TrN_TypDokumentu = {AocsDocumentTypeDic[sourceDocumentType].OptimaDocumentType} and TrN_TrNId in ({string.Join(",", sourceIdList)})";

            // The warehouse query is built from the first id as soon as the string is formed. An
            // empty sourceIdList therefore throws InvalidOperationException even when warehouseId
            // is given.
            string sql_warehouseId = $"select top 1 TrN_MagZrdId from cdn.TraNag where TrN_TypDokumentu = {AocsDocumentTypeDic[sourceDocumentType].OptimaDocumentType} and TrN_TrNId=" + sourceIdList.First().ToString() + "";

            // Stays 0 when neither warehouseId nor a row for the first document supplies a
            // warehouse.
            int warehouseSourceId = 0;

            // One session from the current login carries the id recordset and the generated
            // document, so Login must have run first.
            AdoSession Sesja = iLogin.CreateSession();
            ADODB.Connection connection = Sesja.Connection;
            ADODB.Recordset Rec = new ADODB.RecordsetClass();

            // Opens the SQL helper connection for the warehouse lookup; this method leaves it
            // open.
            sqlConnectionOpen();
            if (warehouseId != null)
                warehouseSourceId = warehouseId.Value;
            else
            {
                var retValue = sqlQuery(sql_warehouseId);
                if ((retValue != null) && (retValue.Rows.Count > 0))
                    warehouseSourceId = Convert.ToInt32(retValue.Rows[0]["TrN_MagZrdId"].ToString());
            }

            // A static, read-only recordset over the session's ADO connection holds the ids to
            // aggregate.
            Rec.Open(sql_ids, connection, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);

            // AgregujDokumenty2 turns the originals in the recordset into a document of the target
            // type, taken from the given warehouse. The new id comes back in resId and is returned
            // after the session is saved.
            SerwisHaMag SerwisHaMag = (SerwisHaMag)Sesja.CreateObject("Cdn.SerwisHaMag", null);
            SerwisHaMag.AgregujDokumenty2(AocsDocumentTypeDic[sourceDocumentType].OptimaDocumentType, Rec, warehouseSourceId,
                AocsDocumentTypeDic[targetDocumentType].OptimaDocumentType, out int resLiczbaOryginalow, out int resRodzajDokumentu, out int resId);
            Sesja.Save();
            return resId;
        }

        /// <summary>
        /// Returns the new document's id and passes its kind out through rodzajDokumentu.
        /// </summary>
        public int generatePA_From_WZ(int wzId, out int rodzajDokumentu)
        {
            return generate_PA_From_WZ(wzId, out rodzajDokumentu);
        }

        public int generatePA_From_WZ(int wzId)
        {
            return generate_PA_From_WZ(wzId, out var rodzajDokumentu);
        }

        /// <summary>
        /// Same flow as the many-documents method, but for one source document of type WZ turned
        /// into PA; the warehouse is always read from that document.
        /// </summary>
        private int generate_PA_From_WZ(int wzId, out int rodzajDokumentu)
        {

            // Both queries filter by the WZ type. An id of another type finds no row, so the
            // recordset is empty and the warehouse stays 0.
            string sql_ids = $"select top 1 TrN_TrNId as ID from cdn.TraNag where TrN_TypDokumentu = {AocsDocumentTypeDic[AocsDocument.DocumentTypes.WZ].OptimaDocumentType} and TrN_TrNId=" + wzId.ToString() + "";

            string sql_warehouseId = $"select top 1 TrN_MagZrdId from cdn.TraNag where TrN_TypDokumentu = {AocsDocumentTypeDic[AocsDocument.DocumentTypes.WZ].OptimaDocumentType} and TrN_TrNId=" + wzId.ToString() + "";

            int warehouseSourceId = 0;

            AdoSession Sesja = iLogin.CreateSession();
            ADODB.Connection connection = Sesja.Connection;
            ADODB.Recordset Rec = new ADODB.RecordsetClass();

            sqlConnectionOpen();
            var retValue = sqlQuery(sql_warehouseId);
            if ((retValue != null) && (retValue.Rows.Count > 0))
                warehouseSourceId = Convert.ToInt32(retValue.Rows[0]["TrN_MagZrdId"].ToString());

            Rec.Open(sql_ids, connection, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);

            SerwisHaMag SerwisHaMag = (SerwisHaMag)Sesja.CreateObject("Cdn.SerwisHaMag", null);
            SerwisHaMag.AgregujDokumenty2(AocsDocumentTypeDic[AocsDocument.DocumentTypes.WZ].OptimaDocumentType, Rec, warehouseSourceId,
                AocsDocumentTypeDic[AocsDocument.DocumentTypes.PA].OptimaDocumentType, out int resLiczbaOryginalow, out int resRodzajDokumentu, out int resId);
            Sesja.Save();
            // The kind reported by the aggregation is passed out together with the new id.
            rodzajDokumentu = resRodzajDokumentu;
            return resId;
        }

        /// <summary>
        /// Like the PA generation, but the target type is FS. When JPK_V7 codes are given, they are
        /// set on the new document within the same session before it is saved.
        /// </summary>
        public int generateFA_From_WZ(int wzId, out int rodzajDokumentu, List<string>? JPKV7Codes)
        {
            string sql_ids = $"select top 1 TrN_TrNId as ID from cdn.TraNag where TrN_TypDokumentu = {AocsDocumentTypeDic[AocsDocument.DocumentTypes.WZ].OptimaDocumentType} and TrN_TrNId=" + wzId.ToString() + "";

            string sql_warehouseId = $"select top 1 TrN_MagZrdId from cdn.TraNag where TrN_TypDokumentu = {AocsDocumentTypeDic[AocsDocument.DocumentTypes.WZ].OptimaDocumentType} and TrN_TrNId=" + wzId.ToString() + "";

            int warehouseSourceId = 0;

            AdoSession Sesja = iLogin.CreateSession();
            ADODB.Connection connection = Sesja.Connection;
            ADODB.Recordset Rec = new ADODB.RecordsetClass();

            sqlConnectionOpen();
            var retValue = sqlQuery(sql_warehouseId);
            if ((retValue != null) && (retValue.Rows.Count > 0))
                warehouseSourceId = Convert.ToInt32(retValue.Rows[0]["TrN_MagZrdId"].ToString());

            Rec.Open(sql_ids, connection, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);

            SerwisHaMag SerwisHaMag = (SerwisHaMag)Sesja.CreateObject("Cdn.SerwisHaMag", null);
            SerwisHaMag.AgregujDokumenty2(AocsDocumentTypeDic[AocsDocument.DocumentTypes.WZ].OptimaDocumentType, Rec, warehouseSourceId,
                AocsDocumentTypeDic[AocsDocument.DocumentTypes.FS].OptimaDocumentType, out int resLiczbaOryginalow, out int resRodzajDokumentu, out int resId);

            // Codes are written before Sesja.Save, so the save that stores the document follows
            // the attribute changes.
            if (JPKV7Codes != null)
                addJPKV7CodesToDokumentHaMag(Sesja, resId, JPKV7Codes);

            Sesja.Save();
            rodzajDokumentu = resRodzajDokumentu;
            return resId;
        }

        /// <summary>
        /// Turns check rules into the list of JPK_V7 codes to use. It returns null for a null list
        /// and an empty list when no rule applies, and each returned code has been found in the
        /// code dictionary.
        /// </summary>
        public List<String> checkJPKV7Codes(List<JPKV7CodeCheck> JPKV7CodeCheckList, int? DokumentZrodlowyId)
        {

            if (JPKV7CodeCheckList != null)
            {
                List<string> wynik = new List<string>();
                foreach (JPKV7CodeCheck jPKV7CodeCheck in JPKV7CodeCheckList)
                {
                    switch (jPKV7CodeCheck.JPKV7CodeCheckType)
                    {
                        // DodajZawsze always adds the code once it is found in the dictionary; a
                        // missing code throws.
                        case JPKV7CodeCheckType.DodajZawsze:
                            int? idJPKV7 = sqlGetIdKodyJPKV7(jPKV7CodeCheck.JPKV7Code);
                            if (idJPKV7 == null)
                                throw new Exception($"checkJPKV7Codes Nie znaleziono JPKV7 o kodzie {jPKV7CodeCheck.JPKV7Code}");
                            wynik.Add(jPKV7CodeCheck.JPKV7Code);
                            break;
                        // This rule needs the source document id. A lookup that does not return
                        // exactly one row skips the code without an error.
                        case JPKV7CodeCheckType.NaDokZrodlowymKontrahentZPozaKraju:
                            if (DokumentZrodlowyId == null)
                                throw new Exception($"checkJPKV7Codes Enum JPKV7CodeCheckType.NaDokZrodlowymKontrahentZPozaKraju wymaga parametru DokumentZrodlowyId");
                            string sql = $"Select TOP (1) [TrN_Export] from cdn.TraNag with (nolock) where TrN_TrNId = {DokumentZrodlowyId.Value}";
                            var retValue = sqlQuery(sql);
                            if ((retValue == null) || (retValue.Rows.Count != 1))
                                break;
                            // Every TrN_Export value other than 6 leaves the code out. With 6, the
                            // code must still exist in the dictionary, or the method throws.
                            int nrExport = Convert.ToInt32(retValue.Rows[0]["TrN_Export"].ToString());
                            //1 KRAJOWA, 2 KRAJOWA z rejestrem VAT rownym 5, 3 WEWNATRZWSPOLNOTOWA, 4 WEWNATRZWSPOLNOTOWA z rejestrem VAT rownym 5, 5 ZAGRANICZNA, 6 ZAGRANICZNA z rejestrem VAT rownym 5, 9 OSS
                            if (nrExport != 6)
                                break;
                            idJPKV7 = sqlGetIdKodyJPKV7(jPKV7CodeCheck.JPKV7Code);
                            if (idJPKV7 == null)
                                throw new Exception($"checkJPKV7Codes Nie znaleziono JPKV7 o kodzie {jPKV7CodeCheck.JPKV7Code}");
                            wynik.Add(jPKV7CodeCheck.JPKV7Code);
                            break;

                        // Any other rule value throws, so an unknown rule is never skipped
                        // silently.
                        default:
                            throw new Exception($"checkJPKV7Codes Kod {jPKV7CodeCheck.JPKV7CodeCheckType} dla enum JPKV7CodeCheckType jest nie poprawny");
                    }
                }

                return wynik;

            }

            return null;
        }

        /// <summary>
        /// Opens the generated document through the session's DokumentyHaMag collection by its id
        /// and sets the codes on it; a null list does nothing.
        /// </summary>
        private void addJPKV7CodesToDokumentHaMag(AdoSession Sesja, int idDokumentu, List<string>? JPKV7Codes)
        {
            if (JPKV7Codes != null)
            {
                IDokumentHaMag dokumentHaMag = null;

                DokumentyHaMag dokumentyHaMag = (DokumentyHaMag)Sesja.CreateObject("CDN.DokumentyHaMag", null);

                try
                {
                    // A failed lookup prints a warning naming the id and rethrows, so the caller's
                    // save is not reached.
                    dokumentHaMag = (IDokumentHaMag)dokumentyHaMag["TrN_TrNID = " + idDokumentu.ToString() + ""];
                }
                catch (Exception)
                {
                    Console.WriteLine("Ostrzeżenie: dokument id " + idDokumentu.ToString() + " został usunięty na bazie");
                    Sesja = null;
                    throw;
                }

                setJPKV7Attributes(dokumentHaMag, JPKV7Codes);
            }
        }

        /// <summary>
        /// Sets each JPK_V7 code on the document as the attribute of that code, with the code as its
        /// value. The caller saves the document; the definitions are read in a session of their own.
        /// </summary>
        private void setJPKV7Attributes(IDokumentHaMag dokumentHaMag, List<string> JPKV7Codes)
        {
            CDNBase.AdoSession sesjaDefinicji = iLogin.CreateSession();
            // The attribute name is the code after EscapeSqlText, and the value is the code as
            // given.
            foreach (string kod in JPKV7Codes)
                RalmeDor.OptimaConnect.setAttribute(sesjaDefinicji, dokumentHaMag, EscapeSqlText(kod), kod);
        }

        /// <summary>
        /// Id of the JPK_V7 code in the ERP's JPK_V7 code dictionary, or null when it is not there.
        /// </summary>
        private int? sqlGetIdKodyJPKV7(string code)
        {
            // The code goes in as a parameter, and at most one row is read; a NULL id in that row
            // also yields null.
            DataTable dt = sqlQuery("SELECT TOP 1 KV7_KV7ID FROM CDN.KodyJPKV7 WITH(NOLOCK) WHERE KV7_Kod = @Kod",
                new List<SqlParameter> { new SqlParameter("@Kod", code) });
            return dt.Rows.Count > 0 ? dt.Rows[0].Field<int?>(0) : null;
        }

        /// <summary>
        /// Builds a PWP document from the RO's product lines and adds it. The SQL connection is
        /// always closed at the end, and default is returned when the RO has no such lines.
        /// </summary>
        public AocsAddFullyDocumentReturn GeneratePWPandRWSByRO(int roId)
        {
            try
            {
                AdoSession Sesja = iLogin.CreateSession();
                ADODB.Connection connection = Sesja.Connection;
                ADODB.Recordset Rec = new ADODB.RecordsetClass();

                // Takes only the lines whose article has Twr_Produkt = 1. Each line becomes its
                // own element, so an article that appears on two lines is added twice.
                string sqlSelectRoItems = @$"Select * from cdn.TraElem with (nolock) join cdn.Towary with(nolock) on TrE_TwrId = Twr_TwrId and Twr_Produkt = 1 where TrE_TrNId = {roId}";

                sqlConnectionOpen();
                var retValue = sqlQuery(sqlSelectRoItems);
                if ((retValue == null) || (retValue.Rows.Count == 0))
                    return default;

                AocsDocument aocsDocument = new AocsDocument();
                aocsDocument.DocumentType = AocsDocument.DocumentTypes.PWP;
                // Net-based document dated today. The decimal TraElem quantity is converted to
                // double for each element.
                aocsDocument.dokumentOdNetto = true;
                aocsDocument.DataDokumentu = DateTime.Today;
                List<AocsDocumentElement> elementy = new List<AocsDocumentElement>();
                foreach (DataRow item in retValue.Rows)
                {
                    elementy.Add(new AocsDocumentElement
                    {
                        Kod = item.Field<string>("TrE_TwrKod"),
                        ElemIlosc = Convert.ToDouble(item.Field<decimal>("TrE_Ilosc")),
                        Nazwa = item.Field<string>("TrE_TwrNazwa")
                    });
                }

                aocsDocument.Elementy = elementy;

                // The document is added with the default PWP rules, and its id and full number are
                // returned.
                return AddFullyDocumentGetAocsAddFullyDocumentReturn(aocsDocument, AocsAddFullyRulesDefaults.DocumentPWPRules);
            }
            finally
            {
                sqlConnectionClose();
            }
        }

        /// <summary>
        /// Stock-aware variant: only the shortfall of each product is produced, and the session is
        /// saved after the document is added.
        /// </summary>
        public AocsAddFullyDocumentReturn GeneratePWPandRWSByROStock(int roId)
        {
            try
            {
                AdoSession Sesja = iLogin.CreateSession();
                // For each product article on the document (TrE_TwrTyp = 1, Twr_Produkt = 1), the
                // inner query sums the ordered quantity per article and source warehouse. Stock is
                // the floor of the TwrIlosci quantities on undated rows or on the latest dated row
                // at or before now. The outer query keeps only articles whose stock is below the
                // ordered quantity. Example: ordered 10, stock 3.7 floors to 3, so StockRequired
                // is 7.
                const string sql = @"SELECT *, 
                                    ItemQuantity - StockQuantity AS StockRequired
                                     FROM
                                    (
	                                    SELECT 
	                                    TrE_TwrId, 
	                                    Mag_Symbol AS WarehouseCode,
	                                    Sum(Tre_Ilosc) AS ItemQuantity,
	                                    (
		                                    (SELECT 
		                                    FLOOR(SUM(TwI_Ilosc)) as Stany
		                                    from cdn.TwrIlosci  as Ilosci WITH(NOLOCK)
		                                    join CDN.Towary WITH(NOLOCK) ON TwI_TwrId = Twr_TwrId
		                                    where 
		                                    TwI_MagId = Mag_MagId AND
		                                    TwI_TwrId = Tre_TwrId AND
		                                    (TwI_Data IS NULL OR TwI_Data = (SELECT TOP 1 TwI_Data FROM CDN.TwrIlosci  WHERE Ilosci.TwI_TwrId = TwI_TwrId AND ((Ilosci.TwI_MagId IS NULL AND TwI_MagId IS NULL) OR  Ilosci.TwI_MagId = TwI_MagId) AND TwI_Data <= CURRENT_TIMESTAMP  ORDER BY TwI_Data DESC))
		                                    group by TwI_TwrId)
	                                    ) AS StockQuantity,
	                                    TrE_TwrNazwa AS ArticleName,
	                                    TrE_TwrKod AS ArticleCode
	                                    FROM
	                                    CDN.TraNag WITH(NOLOCK)
	                                    JOIN CDN.TraElem WITH(NOLOCK) ON TrE_TrNId = TrN_TrNID
	                                    JOIN CDN.Magazyny WITH(NOLOCK) ON TrN_MagZrdId = Mag_MagId
	                                    JOIN CDN.Towary WITH(NOLOCK) ON TrE_TwrId = Twr_TwrId AND Twr_Produkt = 1
	                                    WHERE
	                                    TrN_TrNID = @DocumentId AND
	                                    TrE_TwrTyp = 1
	                                    GROUP BY Tre_TwrId, Mag_Symbol, Mag_MagId, TrE_TwrNazwa, TrE_TwrKod
                                    ) AS ItemsWithStock
                                    WHERE StockQuantity < ItemQuantity
                                    ";

                // The RO id goes into the query as a parameter rather than as text.
                var sqlParameters = new List<SqlParameter>
                {
                    new SqlParameter("@DocumentId",roId)
                };

                sqlConnectionOpen();
                var retValue = sqlQuery(sql, sqlParameters);
                if ((retValue == null) || (retValue.Rows.Count == 0))
                    return default;

                AocsDocument aocsDocument = new AocsDocument();
                aocsDocument.DocumentType = AocsDocument.DocumentTypes.PWP;
                aocsDocument.dokumentOdNetto = true;
                aocsDocument.DataDokumentu = DateTime.Today;
                // Every row comes from the single RO header, so all rows share one warehouse
                // symbol and the first row's value serves for all.
                aocsDocument.MagazynZrodlowy = retValue.Rows[0].Field<string>("WarehouseCode");
                List<AocsDocumentElement> elementy = new List<AocsDocumentElement>();
                foreach (DataRow item in retValue.Rows)
                {
                    // ElemIlosc is the shortfall (StockRequired), not the ordered quantity.
                    elementy.Add(new AocsDocumentElement
                    {
                        Kod = item.Field<string>("ArticleCode"),
                        ElemIlosc = Convert.ToDouble(item.Field<decimal>("StockRequired")),
                        Nazwa = item.Field<string>("ArticleName")
                    });
                }

                aocsDocument.Elementy = elementy;

                var result = AddFullyDocumentGetAocsAddFullyDocumentReturn(aocsDocument, AocsAddFullyRulesDefaults.DocumentPWPRules);
                // The session created at the start is saved after
                // AddFullyDocumentGetAocsAddFullyDocumentReturn returns.
                Sesja.Save();
                return result;
            }
            catch (COMException e)
            {
                // COM errors go through AocsCOMExceptionInfo.CheckException; if it returns, the
                // original exception is rethrown.
                ZenneRel.AocsException.AocsCOMExceptionInfo.CheckException(e);
                throw;
            }
            finally
            {

                sqlConnectionClose();
            }
        }

        /// <summary>
        /// Adds the document with the kind and type its DocumentType has in AocsDocumentTypeDic,
        /// confirmed at once. Only the customers and warehouses that type takes are used: buyer and
        /// recipient are found by their codes, the payer and the warehouses go on by code. Returns
        /// the new document's id and full number.
        /// </summary>
        public AocsAddFullyDocumentReturn AddFullyDocumentGetAocsAddFullyDocumentReturn(AocsDocument aocsDocument, AocsAddFullyRules rules)
        {
            // DocumentType must be set: .Value throws InvalidOperationException when it is null,
            // and a type missing from AocsDocumentTypeDic throws KeyNotFoundException. The payer
            // and warehouses the type does not use are cleared on the caller's own object.
            AocsDocumentTypeRules typeRules = AocsDocumentTypeDic[aocsDocument.DocumentType.Value];
            if (!typeRules.Customer3)
                aocsDocument.KontrahentPlatnik = null;
            if (!typeRules.Warehouse1)
                aocsDocument.MagazynZrodlowy = null;
            if (!typeRules.Warehouse2)
                aocsDocument.MagazynDocelowy = null;

            // Returns null when the type does not use this customer or no acronym is given.
            // Otherwise the customer list is loaded before the lookup, and an unknown acronym
            // throws with the acronym in the message.
            int? customerId(bool required, AocsCustomer customer)
            {
                if (!required || string.IsNullOrWhiteSpace(customer?.Akronim))
                    return null;
                this.LoadCustomers();
                return this.GetCustomerId(customer.Akronim) ?? throw new Exception(string.Format("Brak kontrahenta o akronimie '{0}'", customer.Akronim));
            }

            IDokumentHaMag dokument = AddDocument(aocsDocument, typeRules.OptimaKind, typeRules.OptimaDocumentType, false,
                customerId(typeRules.Customer1, aocsDocument.Kontrahent), customerId(typeRules.Customer2, aocsDocument.KontrahentOdbiorca),
                true, true, (int)DocumentStates.zatwierdzony, true, 0, false, false, rules);
            return new AocsAddFullyDocumentReturn { Id = dokument.ID, Number = dokument.NumerPelny };
        }

        /// <summary>
        /// Shorter overloads of generateFA_From_WZ that leave out the kind, the codes, or both.
        /// </summary>
        public int generateFA_From_WZ(int wzId)
        {
            return generateFA_From_WZ(wzId, out var rodzajDokumentu, null);
        }

        public int generateFA_From_WZ(int wzId, List<string>? JPKV7Codes)
        {
            return generateFA_From_WZ(wzId, out var rodzajDokumentu, JPKV7Codes);
        }

        public int generateFA_From_WZ(int wzId, out int rodzajDokumentu)
        {
            return generateFA_From_WZ(wzId, out rodzajDokumentu, null);
        }

        /// <summary>
        /// Overload without attributes.
        /// </summary>
        public int generateWZ_From_RO(int roId, out int rodzajDokumentu)
        {
            return generateWZ_From_RO(roId, out rodzajDokumentu, null);
        }

        /// <summary>
        /// Aggregates the RO into a WZ with fixed type numbers and saves. When the call reports id
        /// 1, the WZ is looked up through the document relations instead. Any attributes go on the
        /// resulting document.
        /// </summary>
        public int generateWZ_From_RO(int roId, out int rodzajDokumentu, Dictionary<string, string>? attributeDic)
        {
            AdoSession Sesja = iLogin.CreateSession();
            ADODB.Connection connection = Sesja.Connection;
            ADODB.Recordset Rec = new ADODB.RecordsetClass();

            string sql_ids = $"select top 1 TrN_TrNId as ID from cdn.TraNag where TrN_TypDokumentu = 308" +
                " and TrN_TrNId=" + roId.ToString() + "";

            string sql_warehouseId = $"select top 1 TrN_MagZrdId from cdn.TraNag where TrN_TypDokumentu = {AocsDocumentTypeDic[AocsDocument.DocumentTypes.RO].OptimaDocumentType}" +
                " and TrN_TrNId=" + roId.ToString() + "";

            // Stays 0 when the RO row is not found.
            int warehouseSourceId = 0;

            sqlConnectionOpen();
            var retValue = sqlQuery(sql_warehouseId);
            if ((retValue != null) && (retValue.Rows.Count > 0))
                warehouseSourceId = Convert.ToInt32(retValue.Rows[0]["TrN_MagZrdId"].ToString());

            Rec.Open(sql_ids, connection, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);

            SerwisHaMag SerwisHaMag = (SerwisHaMag)Sesja.CreateObject("Cdn.SerwisHaMag", null);
            SerwisHaMag.AgregujDokumenty2(308, Rec, warehouseSourceId,
                306, out int resLiczbaOryginalow, out int resRodzajDokumentu, out int resId);
            Sesja.Save();
            // Takes the newest related document, the highest TrR_TrNId among relations of type 306
            // whose TrR_FaId is this RO with type 308. Its type, kind and id replace the
            // aggregation results, and no such relation throws.
            if (resId == 1)
            {
                //Brak dostepności, WZ nie została wystawiona. Sprawdzam czy istnieje wzId
                
                string sqlGetDocumentWzFromRo = $@"select 
	                            TrN_TrNID,
	                            TrN_TypDokumentu,
	                            TrN_Rodzaj,
	                            TrN_NumerPelny
                            from
	                            CDN.TraNag
                            WHERE
	                            TrN_TrNID = (SELECT MAX(TrR_TrNId) As WzId 
                                            FROM cdn.TraNagRelacje 
                                            WHERE TrR_TrNTyp = 306 AND TrR_FaTyp = 308 AND TrR_FaId = @DocumentIdFA)";

                var sqlParams = new List<SqlParameter>
                {
                    new SqlParameter("@DocumentIdFA",roId)
                };

                var resultTable = sqlQuery(sqlGetDocumentWzFromRo, sqlParams);
                if (resultTable != null && resultTable.Rows != null && resultTable.Rows.Count > 0)
                {
                    resLiczbaOryginalow = resultTable.Rows[0].Field<int>("TrN_TypDokumentu");
                    resRodzajDokumentu = resultTable.Rows[0].Field<int>("TrN_Rodzaj");
                    resId = resultTable.Rows[0].Field<int>("TrN_TrNID");
                }
                else
                {

                    throw new Exception($"Nie znaleziono wygenerowanego dokumentu WZ. RO id={roId}");
                }
            }

            // SaveAttributes opens the document by id alone and saves the session again.
            if (attributeDic != null && attributeDic.Count > 0)
                SaveAttributes(resId, attributeDic, null, Sesja);
            rodzajDokumentu = resRodzajDokumentu;
            return resId;

        }


        /// <summary>
        /// Variant for an aggregation that can produce several WZ documents from one RO.
        /// </summary>
        public List<int> generateWZs_From_RO(int roId, out int rodzajDokumentu, Dictionary<string, string>? attributeDic)
        {
            AdoSession Sesja = iLogin.CreateSession();
            ADODB.Connection connection = Sesja.Connection;
            ADODB.Recordset Rec = new ADODB.RecordsetClass();

            string sql_ids = $"select top 1 TrN_TrNId as ID from cdn.TraNag where TrN_TypDokumentu = 308" +
                " and TrN_TrNId=" + roId.ToString() + "";

            sqlConnectionOpen();
            // A missing warehouse becomes 0. maxTrnId is the highest document id before
            // aggregation, and related WZ ids above it are taken as the new ones: max 1200 with
            // related 1150, 1201 and 1202 returns 1201 and 1202.
            var warehouseSourceId = GetWarehouseSourceId(roId) ?? 0;
            var maxTrnId = GetMaxTrNId();


            Rec.Open(sql_ids, connection, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);

            SerwisHaMag SerwisHaMag = (SerwisHaMag)Sesja.CreateObject("Cdn.SerwisHaMag", null);
            // The single-id output is discarded; the new ids come from the relations read after
            // saving.
            SerwisHaMag.AgregujDokumenty2(308, Rec, warehouseSourceId, 306, out int resLiczbaOryginalow, out int resRodzajDokumentu, out int _);
            Sesja.Save();

            // A null list, or one with no id above the snapshot, throws.
            var createdWzIdLst = GetWzIdListRelatedToRo(roId)?.Where(a => a > maxTrnId).ToList();
            if (createdWzIdLst == null || createdWzIdLst.Count == 0)
                throw new Exception($"Nie znaleziono wygenerowanego dokumentu WZ. RO id={roId}");

            // Each new document gets the same attributes, with a session save per document.
            if (attributeDic != null && attributeDic.Count > 0)
                foreach (var id in createdWzIdLst)
                    SaveAttributes(id, attributeDic, null, Sesja);

            // rodzajDokumentu is the one kind from the aggregation, shared by all returned ids.
            rodzajDokumentu = resRodzajDokumentu;
            return createdWzIdLst;

        }

        /// <summary>
        /// Sets the attributes (code, value) on the saved document with the given id, of the given
        /// type when one is given, and saves the session.
        /// </summary>
        public void SaveAttributes(int documentId, Dictionary<string, string> attributes, int? documentType, AdoSession session)
        {
            // Filter example: documentId 15 with documentType null gives "[TrN_TrNID]=15"; with
            // documentType 2 it also appends " and [TrN_TypDokumentu]=2".
            IDokumentHaMag dokument = (IDokumentHaMag)((DokumentyHaMag)session.CreateObject("CDN.DokumentyHaMag", null))[
                "[TrN_TrNID]=" + documentId + (documentType.HasValue ? " and [TrN_TypDokumentu]=" + documentType.Value : "")];
            // Attribute codes pass through EscapeSqlText; values are set as given.
            foreach (var attribute in attributes)
                RalmeDor.OptimaConnect.setAttribute(session, dokument, EscapeSqlText(attribute.Key), attribute.Value);
            // A single save follows all the attribute changes.
            session.Save();
        }
    }
}
