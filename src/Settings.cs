/*
 * Gathers fixed process-wide values as public static fields of an internal class: a version
 * string, two boolean switches, a pair of optional DateTime boundaries, and long groups of string
 * identifiers under the program, user and Hasps regions. None of the fields is const or readonly,
 * so any code in the assembly can reassign them at runtime, and every later reader in the process
 * sees the change. Static initialization runs once, before the class is first used. The class only
 * declares these values and reads none of them itself.
 */
using System;

namespace ZenneRel
{
    internal class Settings
    {
        #region Signature
        /// <summary>
        /// The constructor is empty and every member is static, so an instance carries no state;
        /// values are reached through the type name.
        /// </summary>
        public Settings()
        {
        }
        #endregion

        #region Public Variables

        /// <summary>
        /// Stored as text, so any equality or ordering test on it is a string comparison rather
        /// than a numeric one; a value with an extra trailing zero would not be equal.
        /// </summary>
        public static string AOCVersion = "1.172";
        /// <summary>
        /// Initialised to true; as a static field, one assignment changes it for the whole process.
        /// </summary>
        public static bool KeyNumberShow = true;

        /// <summary>
        /// This flag and the two nullable DateTime values below share a name stem; the DateTime?
        /// type lets either boundary be set to null.
        /// </summary>
        public static bool WelbelioOSecCheck = true;
        /// <summary>
        /// new DateTime(year, month, day) yields midnight with DateTimeKind.Unspecified, so
        /// comparing it with DateTime.Now or DateTime.UtcNow involves no time-zone conversion. As
        /// initialised, Begin is earlier than End.
        /// </summary>
        public static DateTime? WelbelioOSecUncheck_Begin = new DateTime(2018, 4, 18);
        /// <summary>
        /// Also midnight with unspecified kind, so whether the End day itself counts depends on
        /// whether a reader compares with &lt; or &lt;=.
        /// </summary>
        public static DateTime? WelbelioOSecUncheck_End = new DateTime(2018, 5, 1);

        #endregion

        #region Program Ids

        /// <summary>
        /// Program identifiers are plain strings. Most follow a prefix, an exclamation mark and
        /// then a component name, but several entries below do not. Code that matches on them must
        /// use each stored value exactly as written, because == on C# strings is ordinal and
        /// case-sensitive.
        /// </summary>
        public static string programIdWelbelioODralelinService = "WelbelioO!DralelinService";
        /// <summary>
        /// Unlike its neighbours, this value contains spaces and has no exclamation mark.
        /// </summary>
        public static string programIdTalderixEmailer = "Talderix Emailer Client";
        public static string programIdWelbelioODralelinEksporter = "WelbelioO!DralelinEksporter";
        public static string programIdWelbelioOImporterInwentaryzacji = "WelbelioO!ImporterInwentaryzacji";
        public static string programIdWelbelioOPeldedorImporter = "WelbelioO!PeldedorImporter";
        public static string programIdWelbelioOQualavanIEFramework = "WelbelioO!QualavanIEFramework";
        public static string programIdWelbelioOAkordImport = "WelbelioO!AkordImport";
        public static string programIdWelbelioOxCBLCore = "WelbelioO!xCBLCore";
        /// <summary>
        /// Some entries use a different prefix before the exclamation mark, so the prefix alone
        /// does not group related values.
        /// </summary>
        public static string programIdAlpoOCMImporter = "AlpoO!CMImporter";
        public static string programIdAlpoOPeldedorMM = "AlpoO!PeldedorMM";
        public static string programIdWelbelioOPeldedorMM = "WelbelioO!PeldedorMM";
        public static string programIdWelbelioOAtomStoreXmlLoaderWorker = "WelbelioO!AtomStoreXmlLoaderWorker";
        public static string programIdWelbelioOBriroVia = "WelbelioO!BriroVia";
        public static string programIdWelbelioOEvvovex = "WelbelioO!Evvovex";
        public static string programIdWelbelioOPrinterManagement = "WelbelioO!PrinterManagement";
        /// <summary>
        /// The field name leaves out the stem that the value carries; lookups must use the value.
        /// </summary>
        public static string programIdWelreVoDocumentsGenerator = "WelbelioO!WelreVoDocumentsGenerator";
        /// <summary>
        /// No exclamation mark separates the parts of this value.
        /// </summary>
        public static string programIdWelbelioEdiWinService = "WelbelioEdiWinService";
        public static string programIdWelbelioOPaymentSettlement = "WelbelioO!PaymentSettlement";
        /// <summary>
        /// A separate identifier from the one above; the values differ only by the trailing digit,
        /// so they never compare equal.
        /// </summary>
        public static string programIdWelbelioOPaymentSettlement2 = "WelbelioO!PaymentSettlement2";
        public static string programIdWelbelioOAllegro = "WelbelioO!Allegro";
        public static string programIdWelbelioOSyvoriaImporter = "WelbelioO!SyvoriaImporter";
        public static string programIdWelbelioOFileImport = "WelbelioO!FileImport";
        public static string programIdWelbelioOTaurusDocuments = "WelbelioO!TaurusDocuments";
        public static string programIdWelbelioODecreesImporter = "WelbelioO!DecreesImporter";
        public static string programIdWelbelioOLorroZoDocumentsGenerator = "WelbelioO!LorroZoDocumentsGenerator";
        public static string programIdWelbelioONorvodexMMGenerator = "WelbelioO!NorvodexMMGenerator";
        /// <summary>
        /// A short plain word with no prefix or separator.
        /// </summary>
        public static string programIdOpen = "Open";
        public static string programIdWelbelioOConradXmlImporter = "WelbelioO!ConradXmlImporter";
        public static string programIdWelbelioOImporterPlikowWagiSamochodowej = "WelbelioO!ImporterPlikowWagiSamochodowej";
        /// <summary>
        /// The value does not follow the "WelbelioO!" pattern that the field name suggests.
        /// </summary>
        public static string programIdWelbelioODPD = "RalmeDor";
        public static string programIdWelbelioOAgrDocumentsGenerator = "WelbelioO!AgrDocumentsGenerator";
        public static string programIdTalderixOImporterPojazdow = "TalderixO!ImporterPojazdow";
        public static string programIdWelbelioOExcelVatIporter = "WelbelioO!ExcelVatIporter";
        public static string programIdWelbelioOInPost = "WelbelioO!Inpost";
        public static string programIdWelbelioOImporterZapisowKsiegowych = "WelbelioO!ImporterZapisowKsiegowych";
        public static string programIdWelbelioOAptusShop = "WelbelioO!AptusShop";
        public static string programIdWelbelioOUMWCopy = "WelbelioO!UMWCopy";
        public static string programIdWelbelioOImporterPrzyjecZewnetrznych = "WelbelioO!ImporterPrzyjecZewnetrznych";
        public static string programIdWelbelioOPWPART = "WelbelioO!PWPART";
        public static string programIdWelbelioOArticleExcelToFTPZennoZa = "WelbelioO!ArticleExcelToFTPZennoZa";
        /// <summary>
        /// Written as one joined word with no separator.
        /// </summary>
        public static string programIdWelbelioFileNamesCYREDOR = "WelbelioFileNamesCYREDOR";
        /// <summary>
        /// The field name says WelbelioO, but the value uses the AlpoO prefix.
        /// </summary>
        public static string programIdWelbelioOFidelioImporter = "AlpoO!FidelioImporter";
        public static string programIdTalderixOWZConfirmation = "TalderixO!WZConfirmation";
        public static string programIdWelbelioOImporterIPK = "WelbelioO!ImporterIPK";
        public static string programIdWelbelioOImporterKP = "WelbelioO!ImporterKP";
        /// <summary>
        /// From here on, field names mix the programID, program and programId spellings, so a
        /// search for one spelling misses the others.
        /// </summary>
        public static string programIDWelbelioWorkflowOAllegro = "WelbelioWorkflowO!Allegro";
        public static string programIDWelbelioOTimeParticipation = "WelbelioO!TimeParticipation";
        public static string programIDWelbelioWorkflowOPrestaShop = "WelbelioWorkflowO!PrestaShop";
        /// <summary>
        /// Here the exclamation mark ends the value instead of separating two parts.
        /// </summary>
        public static string programIDWelbelioWorkflowDPDO = "WelbelioWorkflowDPDO!";
        public static string programWelbelioODHL = "WelbelioO!DHL";
        public static string programWelbelioOImporterFZ = "WelbelioO!ImporterFZ";
        /// <summary>
        /// The text in the value after the shared stem does not match the field name's JWBO suffix.
        /// </summary>
        public static string programWelbelioWorkflowJWBO = "WelbelioWorkflowLORROTO!O";
        public static string programWelbelioWorkflowWorkerO = "WelbelioWorkflowWorker!O";
        public static string programWelbelioWorkflowWorkerOPrinter = "WelbelioWorkflowWorkerOPrinter";
        public static string programWelbelioOZennoZaImporter = "WelbelioO!ZennoZaImporter";
        public static string programWelbelioORabenFileIntegrator = "WelbelioO!RabenFileIntegrator";
        public static string programWelbelioOGPExport = "WelbelioO!GPExport";
        public static string programWelbelioWorkflowSynemexO = "WelbelioWorkflowSynemex!O";
        public static string programIdWelbelioORiderImporter = "WelbelioO!RiderImporter";
        public static string programIdWelbelioOShoper = "WelbelioO!Shoper";
        public static string programIdWelbelioWorkflowOShoper = "WelbelioWorkflowO!Shoper";
        public static string programIdWelbelioOTBA = "WelbelioO!TBA";
        public static string programIdWelbelioGLS = "WelbelioGLS";
        public static string programIdWelbelioOOvertimeImporter = "WelbelioO!OvertimeImporter";
        public static string programIdWelbelioOBrivirioImporterRO = "WelbelioO!BrivirioImporterRO";
        public static string programIdWelbelioODocument2Customer = "WelbelioO!Document2Customer";
        public static string programIdWelbelioOAssecoMigrator = "WelbelioO!AssecoMigrator";
        public static string programIdWelbelioWorkflowOMelteRia = "WelbelioWorkflowO!MelteRia";
        public static string programWelbelioOptimaExcelArticleExporter = "WelbelioOptimaExcelArticleExporter";
        public static string programWelbelioOLorsatiaPzImporter = "WelbelioO!LorsatiaPzImporter";
        public static string programWelbelioCouriersCodSettlements = "WelbelioCouriersCodSettlements";
        public static string programWelbelioOBratevikImporter = "WelbelioO!BratevikImporter";
        public static string programWelbelioWorkflowOBridebex = "WelbelioWorkflowO!Bridebex";
        public static string programWelbelioOXmlVatImporter = "WelbelioO!XmlVatImporter";
        public static string programAlpoOWorkTimeImporter = "AlpoO!WorkTimeImporter";
        public static string programIdWelbelioONordalioMigrator = "WelbelioO!NordalioMigrator";
        /// <summary>
        /// This entry and the next name similar workers but place the stem in different positions,
        /// so neither value can be derived from the other.
        /// </summary>
        public static string programIdWorkflowWorkerWelbelioWMSERPXL = "WorkflowWorkerWelbelioWMSERPXL";
        public static string programIdWorkflowWorkerWelbelioWMSERPOPTIMA = "WelbelioWorkflowWorkerWMSERPOPTIMA";
        public static string programIdWelbelioWorkflowWorker = "WelbelioWorkflowWorker";
        public static string programIdTalderixOVatRegisterImporter = "TalderixO!VatRegisterImporter";
        /// <summary>
        /// This value carries none of the group's usual prefixes.
        /// </summary>
        public static string programIdFuturityERPStocktaking = "FuturityERPStocktaking";
        public static string programIdTalderixOImporterDodatkowKadrowych = "TalderixO!ImporterDodatkowKadrowych";
        public static string programIdTalderixSpawGenerateRwPw = "TalderixSpawGenerateRwPw";
        
        /// <summary>
        /// Lower-case, hyphen-separated values like this one and the next follow a different
        /// convention from the rest of the group.
        /// </summary>
        public static string programIdBritelioOrdersImporter = "britelio-optima-orders-importer";

        public static string programIdXsaleConnectorPptima = "xsale-connector-optima";

        public static string programIdFashionTabDocumentsGenerator = "FashionTabDocumentsGenerator";
        public static string programIdWelbelioOConhpolImporter = "WelbelioO!ConhpolImporter";
        public static string programIdWelbelioOGaldanixXmlImporter = "WelbelioO!GaldanixXmlImporter";
        public static string programIdWelbelioOLanriBex = "WelbelioO!LanriBex";
        public static string programIdWelbelioORavenOutdoorDocumentsGenerator = "WelbelioO!RavenOutdoorDocumentsGenerator";
        /// <summary>
        /// The last program identifier; its exclamation mark sits before the final letter, as in a
        /// few workflow entries above.
        /// </summary>
        public static string programWelbelioWorkflowGreenpointO = "WelbelioWorkflowGreenpoint!O";

        #endregion

        #region User Ids

        /// <summary>
        /// User identifiers are mostly upper-case tokens, but some are mixed case, lower case with
        /// hyphens, or contain spaces and non-ASCII letters. Since C# string equality is
        /// case-sensitive, each must be matched exactly as stored.
        /// </summary>
        public static string userId_Welnolix = "WELNOLIX";
        public static string userId_Renladex = "RENLADEX";
        public static string userId_Norvodex = "NORVODEX";
        public static string userId_Renraria = "RENRARIA";
        public static string userId_Cyredor = "CYREDOR";
        public static string userId_Teltenia = "TELTENIA";
        public static string userId_FENTATIA = "FENTATIA";
        /// <summary>
        /// Mixed-case values such as this one and the next differ from the upper-case style above,
        /// so exact case matters in comparisons.
        /// </summary>
        public static string userId_Obtanix = "Obtanix";
        public static string userId_Daltavex = "Daltavex";
        public static string userId_ECS = "ECS";
        public static string userId_SELBENIX = "SELBENIX";
        public static string userId_ELVETO = "ELVETO";
        public static string userId_Bratalix = "BRATALIX";
        /// <summary>
        /// The stored text differs from the field name's suffix; code matching on this field sees
        /// only the stored text.
        /// </summary>
        public static string userId_LORROTO = "BRAVAREL";
        public static string userId_TalneVan = "TalneVan";
        public static string userId_MELNEVAN = "MELNEVAN";
        public static string userId_SyneMex = "SYNEMEX";
        public static string userId_Rider = "RIDER";
        public static string userId_Goliat = "GOLIAT";
        public static string userId_SolroTro = "SOLROTRO";
        public static string userId_Brivirio = "BRIVIRIO";
        public static string userId_Lynx = "LYNX";
        public static string userId_Braverix = "BRAVERIX";
        public static string userId_Syrotra = "Syrotra";
        public static string userId_Perfect = "PERFECT";
        public static string userId_MelsaTra = "MELSATRA";
        public static string userId_OBTAVEL = "OBTAVEL";
        public static string userId_ObleBex = "ObleBex";
        public static string userId_Zenveren = "Zenveren";
        public static string userId_MelteRia = "MelteRia";
        public static string userId_OBDEMEX = "OBDEMEX";
        public static string userId_CYSATIA = "CYSATIA";
        public static string userId_Obsara = "Obsara";
        public static string userId_RALVIRIX = "RALVIRIX";
        /// <summary>
        /// Another entry whose value does not repeat its field name.
        /// </summary>
        public static string userId_Dis_Pack = "SYROZO";
        public static string userId_AG = "AG";
        public static string userId_Zalleto = "Zalleto";
        public static string userId_Rowerek = "Rowerek";
        public static string userId_Welnevik = "Welnevik";
        public static string userId_Treader = "Treader";
        public static string userId_Belvelia = "Belvelia";
        public static string userId_VelnoVio = "VelnoVio";
        public static string userId_Fenriria = "Fenriria";
        public static string userId_Bridebex = "Bridebex";
        public static string userId_Ralrario = "Ralrario";
        public static string userId_SytaVex = "SytaVex";
        public static string userId_Galretix = "GALRETIX";
        public static string userId_Torx = "Torx";
        public static string userId_CAMP_AND_TRAILER = "CAMP_AND_TRAILER";
        public static string userId_Dranelio = "Dranelio";
        public static string userId_AP = "AP";
        public static string userId_Ixtaza = "Ixtaza";
        /// <summary>
        /// Lower case with a hyphen, unlike most user values.
        /// </summary>
        public static string userId_Nordalio_Trade = "nordalio-trade";
        /// <summary>
        /// This value contains spaces and a non-ASCII letter, so it must be stored and compared as
        /// Unicode text, without trimming or case folding.
        /// </summary>
        public static string userId_MeldelioPawelZalmevio = "Meldelio Paweł Zalmevio";
        public static string userId_BMS = "BMS";
        public static string userId_Synovel = "SynoVel";
        public static string userId_Meritum = "Meritum";
        public static string userId_Aldaro = "Aldaro";
        public static string userId_PRITATEC = "PRITATEC";
        public static string userId_MelriLix = "MelriLix";
        public static string userId_Magnat = "Magnat";
        public static string userId_Obmerex = "Obmerex";
        public static string userId_JaldaLix = "JaldaLix";
        /// <summary>
        /// The value differs from RALVIRIX above only in case.
        /// </summary>
        public static string userId_Ralvirix = "Ralvirix";
        public static string userId_BGS = "BGS";
        public static string userId_BRIBELOR = "BRIBELOR";
        public static string userId_FenteRa = "FenteRa";
        public static string userId_RENMETO = "RENMETO";
        public static string userId_TALRATOR = "TALRATOR";
        public static string userId_BELNOVIK = "BELNOVIK";
        public static string userId_GreenPoint = "GreenPoint";
        public static string userId_JOBSPLUS = "JOBSPLUS";
        public static string userId_JalraNix = "JalraNix";
        public static string userId_Multi_Gastro = "Multi_Gastro";
        public static string userId_NordeDor = "NordeDor";
        public static string userId_Nygus = "Nygus";
        public static string userId_SportService = "SportService";

        #endregion

        #region Hasps

        /// <summary>
        /// Values in this region are digit strings kept as text, so their length and any leading
        /// zeros stay exactly as written. They run from eight to ten digits, and the field name
        /// normally repeats the value.
        /// </summary>
        public static string haspId_5000064857 = "5000064857";
        public static string haspId_5000117653 = "5000117653";
        public static string haspId_5000057228 = "5000057228";
        public static string haspId_5000056777 = "5000056777";
        public static string haspId_5000059938 = "5000059938";
        public static string haspId_5000057347 = "5000057347";
        public static string haspId_2040758648 = "2040758648";
        /// <summary>
        /// An eight-digit value, the shortest in the region.
        /// </summary>
        public static string haspId_91925231 = "91925231";
        public static string haspId_6831841544 = "6831841544";
        public static string haspId_5000040756 = "5000040756";
        public static string haspId_5000005264 = "5000005264";
        public static string haspId_5000006235 = "5000006235";
        public static string haspId_5000006521 = "5000006521";
        public static string haspId_5000002205 = "5000002205";
        public static string haspId_5000068828 = "5000068828";
        public static string haspId_5000010909 = "5000010909";
        public static string haspId_1928949639 = "1928949639";
        /// <summary>
        /// The field name keeps a leading zero that the value lacks, so a comparison against the
        /// zero-padded ten-character form will not match.
        /// </summary>
        public static string haspId_0494578596 = "494578596";
        public static string haspId_5000194369 = "5000194369";
        public static string haspId_5000136155 = "5000136155";
        public static string haspId_5000130729 = "5000130729";
        public static string haspId_746552361 = "746552361";
        public static string haspId_5000227366 = "5000227366";
        public static string haspId_5000007266 = "5000007266";
        public static string haspId_5000014864 = "5000014864";
        public static string haspId_1642253770 = "1642253770";
        public static string haspId_5000007067 = "5000007067";
        public static string haspId_5000013148 = "5000013148";
        public static string haspId_5000013147 = "5000013147";
        public static string haspId_5000012756 = "5000012756";
        public static string haspId_5000015831 = "5000015831";
        public static string haspId_511536899 = "511536899";
        public static string haspId_809890882 = "809890882";
        public static string haspId_5000014196 = "5000014196";
        public static string haspId_5000070478 = "5000070478";
        public static string haspId_1348203358 = "1348203358";
        public static string haspId_1586340786 = "1586340786";
        public static string haspId_5000011180 = "5000011180";
        public static string haspId_848434615 = "848434615";
        public static string haspId_207796383 = "207796383";
        public static string haspId_5000019363 = "5000019363";
        public static string haspId_5000011423 = "5000011423";
        public static string haspId_5000019095 = "5000019095";
        public static string haspId_5000013319 = "5000013319";
        public static string haspId_1822824408 = "1822824408";
        public static string haspId_5000041529 = "5000041529";
        public static string haspId_885797461 = "885797461";
        public static string haspId_1059709595 = "1059709595";
        public static string haspId_5000022801 = "5000022801";
        public static string haspId_5000021918 = "5000021918";
        public static string haspId_5000023277 = "5000023277";
        public static string haspId_1949949061 = "1949949061";
        public static string haspId_5000023146 = "5000023146";
        public static string haspId_5000186116 = "5000186116";
        public static string haspId_5000186118 = "5000186118";
        public static string haspId_1381310036 = "1381310036";
        public static string haspId_5000009640 = "5000009640";
        public static string haspId_1530380684 = "1530380684";
        public static string haspId_5000013764 = "5000013764";
        public static string haspId_5000013765 = "5000013765";
        public static string haspId_1407086681 = "1407086681";
        public static string haspId_2007315961 = "2007315961";
        public static string haspId_1293477536 = "1293477536";
        public static string haspId_415855552 = "415855552";
        public static string haspId_5000025967 = "5000025967";
        public static string haspId_5000027486 = "5000027486";
        public static string haspId_5000026854 = "5000026854";
        public static string haspId_1014979731 = "1014979731";
        public static string haspId_512554720 = "512554720";
        public static string haspId_5000020254 = "5000020254";
        public static string haspId_607086119 = "607086119";
        public static string haspId_5000031886 = "5000031886";
        public static string haspId_5000028957 = "5000028957";
        public static string haspId_5000031746 = "5000031746";
        public static string haspId_5000002511 = "5000002511";
        public static string haspId_5000034156 = "5000034156";
        public static string haspId_1307667690 = "1307667690";
        public static string haspId_1472504910 = "1472504910";
        public static string haspId_5000034480 = "5000034480";
        public static string haspId_1416737739 = "1416737739";
        public static string haspId_5000065880 = "5000065880";
        public static string haspId_5000001579 = "5000001579";
        public static string haspId_5000035438 = "5000035438";
        public static string haspId_1240817128 = "1240817128";
        public static string haspId_1986225936 = "1986225936";
        public static string haspId_1909483410 = "1909483410";
        public static string haspId_5000036967 = "5000036967";
        public static string haspId_959924887 = "959924887";
        public static string haspId_5000016843 = "5000016843";
        public static string haspId_5000035002 = "5000035002";
        public static string haspId_5000063355 = "5000063355";
        public static string haspId_5000054089 = "5000054089";
        public static string haspId_5000064904 = "5000064904";
        public static string haspId_354046841 = "354046841";
        public static string haspId_5000041345 = "5000041345";
        public static string haspId_5000053805 = "5000053805";
        /// <summary>
        /// The field name has one digit more than the value; comparisons see only the stored
        /// ten-digit text.
        /// </summary>
        public static string haspId_10833624555 = "1083362455";
        public static string haspId_1215590364 = "1215590364";
        public static string haspId_5000059697 = "5000059697";
        public static string haspId_5000061590 = "5000061590";
        public static string haspId_5000117400 = "5000117400";
        public static string haspId_5000117678 = "5000117678";
        public static string haspId_5000145510 = "5000145510";
        public static string haspId_5000123935 = "5000123935";
        public static string haspId_5000149496 = "5000149496";
        /// <summary>
        /// The last entry; the class keeps each identifier as its own static field rather than in a
        /// collection, so adding one means declaring another field.
        /// </summary>
        public static string haspId_5000020636 = "5000020636";
        
        #endregion

    }
}
