/*
 * Data-transfer classes for documents and their parts. AocsDocument gathers header values, three
 * AocsCustomer parties, a list of AocsDocumentElement lines (each may carry
 * AocsDocumentElementPartie entries), attributes and AocsDocumentOBD entries.
 * AocsDocumentCrmContact, AocsDocumentFullType and AocsDocumentKB are separate holders of the same
 * kind. Nearly every member is a field or a pass-through property without checks, so values are
 * kept exactly as assigned. Logic exists only in SetKurs, ElemIloscDisp and the DocumentKBType
 * setter, which keeps two other properties in step.
 */
using System;
using System.Collections.Generic;

namespace ZenneRel
{
    /// <summary>
    /// Mixes public fields with properties over private fields. Neither form checks or converts
    /// anything, and the only list that starts non-null is the element list built by the
    /// constructor.
    /// </summary>
    public class AocsDocument
    {
        string _kategoriaDokumentu;
        int _optimaDocumentId;
        string _optimaDocumentNumber;
        int? _optimaDocumentBufor;
        /// <summary>
        /// Nullable, so null means no type has been chosen; an unset non-nullable enum would
        /// instead read as RO, the member numbered 0.
        /// </summary>
        public DocumentTypes? DocumentType;
        DateTime? _dataKursu;
        DocCourseType? _TypKursu;
        string _walutaDok;
        int? _kursM;
        double? _kursL;
        AocsCustomer _kontrahent;
        AocsCustomer _kontrahentOdbiorca;
        AocsCustomer _kontrahentPlatnik;
        bool _itemsOnWholeWareshouse;
        string _numerObcy;
        List<AocsDocumentElement> _elementy;
        string _opisDok;
        public DateTime? DataWystawienia;
        public DateTime? DataDokumentu;
        public DateTime? DataSprzedazy;
        public string MagazynZrodlowy;
        public string MagazynDocelowy;
        public string FormaPlatnosci;
        public int? TerminPlatnosci;
        public DateTime? DataPlatnosci;
        public bool? dokumentOdNetto;
        /// <summary>
        /// These two public flags start false, and nothing in this class reads or writes them;
        /// callers own their meaning and reset.
        /// </summary>
        public bool _performed_DeleteDuplicatedForeingNumberDocumentIfInBuffor;
        public bool _performed_EditDocumentWhenExistDocumentOptimaId;
        int? _numeratorNumerNr;
        string _numeratorSeria;
        string _osobaOdbierajacaDokument;
        string _numerDokumentuKorygowanego;
        string _korektaTytulem;
        AocsMarginProcedure? _proceduraMarzy;
        bool _fakturaMarzy;
        /// <summary>
        /// Not created by the constructor, so it stays null until a caller assigns a list; check it
        /// before adding or iterating.
        /// </summary>
        public List<AocsAttribute> Atrybuty;

        /// <summary>
        /// Members take numbers from 0 in declared order, so RO is 0 and ED is 23. Inserting or
        /// reordering members shifts the number of every later member, which changes any value
        /// stored or cast as an int.
        /// </summary>
        public enum DocumentTypes
        {

            RO,
            FPF,
            MM,
            PZ,
            FZ,
            FS,
            FS_fromPA,
            PA,
            AI,
            WZ,
            RW,
            PW,
            ZD,
            FSM,
            FAKI,
            FAKW,
            FAK,
            PWP,
            FAKV,
            BO,
            FZKI,
            FZKW,
            FZKV,
            ED
        }


        public string KategoriaDokumentu
        {
            get { return _kategoriaDokumentu; }
            set { _kategoriaDokumentu = value; }
        }
        public int OptimaDocumentId
        {
            get { return _optimaDocumentId; }
            set { _optimaDocumentId = value; }
        }
        public string OptimaDocumentNumber
        {
            get { return _optimaDocumentNumber; }
            set { _optimaDocumentNumber = value; }
        }
        public int? OptimaDocumentBufor
        {
            get { return _optimaDocumentBufor; }
            set { _optimaDocumentBufor = value; }
        }

        public DateTime? DataKursu
        {
            get { return _dataKursu; }
            set { _dataKursu = value; }
        }

        public DocCourseType? TypKursu
        {
            get { return _TypKursu; }
            set { _TypKursu = value; }
        }

        public string WalutaDok
        {
            get { return _walutaDok; }
            set { _walutaDok = value; }
        }

        /// <summary>
        /// Stores the rate in KursL and fixes KursM at 1. For example, SetKurs(4.25) leaves KursL =
        /// 4.25 and KursM = 1. Assigning KursL directly leaves KursM unchanged, and it may still be
        /// null.
        /// </summary>
        public void SetKurs(double value)
        {
            this.KursL = value;
            this.KursM = 1;
        }

        /// <summary>
        /// Null until SetKurs runs or a caller assigns it; SetKurs always overwrites it with 1.
        /// </summary>
        public int? KursM
        {
            get { return _kursM; }
            set { _kursM = value; }
        }

        /// <summary>
        /// Stored as a double? while element prices are decimal?, so mixing the two in arithmetic
        /// needs an explicit conversion.
        /// </summary>
        public double? KursL
        {
            get { return _kursL; }
            set { _kursL = value; }
        }

        /// <summary>
        /// Kontrahent, KontrahentOdbiorca and KontrahentPlatnik are independent references that all
        /// start null. Setting one does not fill the others.
        /// </summary>
        public AocsCustomer Kontrahent
        {
            get { return _kontrahent; }
            set { _kontrahent = value; }
        }
        public AocsCustomer KontrahentOdbiorca
        {
            get { return _kontrahentOdbiorca; }
            set { _kontrahentOdbiorca = value; }
        }
        public AocsCustomer KontrahentPlatnik
        {
            get { return _kontrahentPlatnik; }
            set { _kontrahentPlatnik = value; }
        }

        public bool ItemsOnWholeWareshouse
        {
            get { return _itemsOnWholeWareshouse; }
            set { _itemsOnWholeWareshouse = value; }
        }

        /// <summary>
        /// The setter swaps the whole list, including for null, so code that later adds to Elementy
        /// must not assume the constructor's list is still in place.
        /// </summary>
        public List<AocsDocumentElement> Elementy
        {
            get { return _elementy; }
            set { _elementy = value; }
        }
        public string OpisDok
        {
            get { return _opisDok; }
            set { _opisDok = value; }
        }
        public string NumerObcy
        {
            get { return _numerObcy; }
            set { _numerObcy = value; }
        }
        public int? NumeratorNumerNr
        {
            get { return _numeratorNumerNr; }
            set { _numeratorNumerNr = value; }
        }

        public string NumeratorSeria
        {
            get { return _numeratorSeria; }
            set { _numeratorSeria = value; }
        }

        public string OsobaOdbierajacaDokument
        {
            get { return _osobaOdbierajacaDokument; }
            set { _osobaOdbierajacaDokument = value; }
        }
        public string NumerDokumentuKorygowanego
        {
            get { return _numerDokumentuKorygowanego; }
            set { _numerDokumentuKorygowanego = value; }
        }
        /// <summary>
        /// The property name differs from its backing field _korektaTytulem, so callers and
        /// serializers see KorektaTytule.
        /// </summary>
        public string KorektaTytule
        {
            get { return _korektaTytulem; }
            set { _korektaTytulem = value; }
        }
        public AocsMarginProcedure? ProceduraMarzy
        {
            get { return _proceduraMarzy; }
            set { _proceduraMarzy = value; }
        }

        public bool FakturaMarzy
        {
            get { return _fakturaMarzy; }
            set { _fakturaMarzy = value; }
        }
        /// <summary>
        /// Like Atrybuty, this public field is null until a caller assigns a list.
        /// </summary>
        public List<AocsDocumentOBD> DocumentOBDList;


        bool _ustawDomyslnaDateRezerwacji;

        public bool UstawDomyslnaDateRezerwacji
        {
            get { return _ustawDomyslnaDateRezerwacji; }
            set { _ustawDomyslnaDateRezerwacji = value; }
        }



        /// <summary>
        /// Only the element list is pre-built here; every other reference-type member starts null
        /// and every nullable member starts without a value.
        /// </summary>
        public AocsDocument()
        {
            this._elementy = new List<AocsDocumentElement>();
        }


    }


    /// <summary>
    /// Plain holder; it does not check that TaskDateTimeTo falls after TaskDateTimeForm, or that
    /// the dates are set when Task is true.
    /// </summary>
    public class AocsDocumentCrmContact
    {
        bool _task;
        DateTime? _taskDateTimeForm;
        DateTime? _taskDateTimeTo;
        string _topic;
        string _description;
        string _customerCode;
        AocsCustomerAgent _customerAgent;
        bool _isClosed;

        public bool Task
        {
            get { return _task; }
            set { _task = value; }
        }
        public DateTime? TaskDateTimeForm
        {
            get { return _taskDateTimeForm; }
            set { _taskDateTimeForm = value; }
        }
        public DateTime? TaskDateTimeTo
        {
            get { return _taskDateTimeTo; }
            set { _taskDateTimeTo = value; }
        }
        public string Topic
        {
            get { return _topic; }
            set { _topic = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string CustomerCode
        {
            get { return _customerCode; }
            set { _customerCode = value; }
        }
        public AocsCustomerAgent CustomerAgent
        {
            get { return _customerAgent; }
            set { _customerAgent = value; }
        }
        public bool IsClosed
        {
            get { return _isClosed; }
            set { _isClosed = value; }
        }
    }


    /// <summary>
    /// Quantity is a non-nullable double, so an entry built without it reads as 0. ValueDate stays
    /// null unless assigned.
    /// </summary>
    public class AocsDocumentElementPartie
    {
        string _code;
        string _Value;
        DateTime? _valueDate;
        double _quantity;

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        public DateTime? ValueDate
        {
            get { return _valueDate; }
            set { _valueDate = value; }
        }
        public double Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
    }


    /// <summary>
    /// Adds line-level values to whatever AocsArticle provides. Most members are nullable, so a
    /// line can leave prices, rate and discount unset rather than 0.
    /// </summary>
    public class AocsDocumentElement : AocsArticle
    {

        int? _id;
        int? _orderElementId;
        string _elemJednostka;
        int _elemLp;
        string _elemOpis;
        double _elemIlosc;
        decimal? _elemCena;
        decimal? _elemWartosc;
        int? _elemLpCeny;
        string _elemWaluta;
        string _elemNazwa;
        decimal? _optimaElementCenaJednNetto;
        decimal? _optimaElementCenaJednBrutto;
        decimal? _optimaElementStawka;
        /// <summary>
        /// Unlike AocsDocument's element list, this list is never created here; Partie reads as
        /// null until a caller assigns one.
        /// </summary>
        List<AocsDocumentElementPartie> _partie;
        decimal? _stawka;
        AocsVatFlag? _flagaVat;
        string _kategoriaPrzychodow;
        decimal? rabat;

        public int? Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public int? OrderElementId
        {
            get { return _orderElementId; }
            set { _orderElementId = value; }
        }
        public string ElemJednostka
        {
            get { return _elemJednostka; }
            set { _elemJednostka = value; }
        }

        public int ElemLp
        {
            get { return _elemLp; }
            set { _elemLp = value; }
        }

        public string ElemOpis
        {
            get { return _elemOpis; }
            set { _elemOpis = value; }
        }
        public double ElemIlosc
        {
            get { return _elemIlosc; }
            set { _elemIlosc = value; }
        }
        /// <summary>
        /// Read-only text form of the quantity, using up to four decimals, dropping trailing zeros
        /// and rounding the rest, in the current culture's decimal separator. For example, 2.5
        /// gives "2.5", 3.0 gives "3" and 1.23456 gives "1.2346".
        /// </summary>
        public string ElemIloscDisp
        {
            get { return _elemIlosc.ToString("0.####"); }
        }
        public decimal? ElemCena
        {
            get { return _elemCena; }
            set { _elemCena = value; }
        }
        public decimal? ElemWartosc
        {
            get { return _elemWartosc; }
            set { _elemWartosc = value; }
        }

        public int? ElemLpCeny
        {
            get { return _elemLpCeny; }
            set { _elemLpCeny = value; }
        }
        public string ElemWaluta
        {
            get { return _elemWaluta; }
            set { _elemWaluta = value; }
        }
        public string ElemNazwa
        {
            get { return _elemNazwa; }
            set { _elemNazwa = value; }
        }
        public decimal? OptimaElementCenaJednNetto
        {
            get { return _optimaElementCenaJednNetto; }
            set { _optimaElementCenaJednNetto = value; }
        }
        public decimal? OptimaElementCenaJednBrutto
        {
            get { return _optimaElementCenaJednBrutto; }
            set { _optimaElementCenaJednBrutto = value; }
        }
        public decimal? OptimaElementStawka
        {
            get { return _optimaElementStawka; }
            set { _optimaElementStawka = value; }
        }
        public List<AocsDocumentElementPartie> Partie
        {
            get { return _partie; }
            set { _partie = value; }
        }
        public decimal? Stawka
        {
            get { return _stawka; }
            set { _stawka = value; }
        }

        public AocsVatFlag? FlagaVAT
        {
            get { return _flagaVat; }
            set { _flagaVat = value; }
        }

        public string KategoriaPrzychodow
        {
            get { return _kategoriaPrzychodow; }
            set { _kategoriaPrzychodow = value; }
        }

        public decimal? Rabat
        {
            get { return rabat; }
            set { rabat = value; }
        }
    }

    /// <summary>
    /// Pairs one DocumentTypes member with an int kind, so the same type can appear with more than
    /// one kind.
    /// </summary>
    public class AocsDocumentFullType
    {
        public AocsDocument.DocumentTypes DocumentType { get; set; }
        public int DocumentKind { get; set; }
    }


    /// <summary>
    /// The DocumentKBType setter is the only member with logic. DocumentDate and Value are
    /// non-nullable, so unset they read as DateTime.MinValue and 0.
    /// </summary>
    public class AocsDocumentKB
    {
        string _customerCode;
        DateTime _documentDate;
        string _accountCode;
        int? _documentID;
        string _docCurrency;
        string _docDescription;
        string _RatesTypyName;
        /// <summary>
        /// Nullable double, separate from the decimal Value; nothing here multiplies the two or
        /// checks that a rate exists when DocCurrency is set.
        /// </summary>
        double? _exchangeRates;
        decimal _value;
        DocumentKBTypes _documentKBType;
        string _documentKBTypeString;
        DocumentKBDirection _direction;
        string _categoryCode;
        string _contraAccount;

        public string CustomerCode
        {
            get { return _customerCode; }
            set { _customerCode = value; }
        }
        public DateTime DocumentDate
        {
            get { return _documentDate; }
            set { _documentDate = value; }
        }
        public string AccountCode
        {
            get { return _accountCode; }
            set { _accountCode = value; }
        }
        public string ForeignNumber { get; set; }

        public int? DocumentID
        {
            get { return _documentID; }
            set { _documentID = value; }
        }
        public string DocCurrency
        {
            get { return _docCurrency; }
            set { _docCurrency = value; }
        }
        public string DocDescription
        {
            get { return _docDescription; }
            set { _docDescription = value; }
        }


        public string RatesTypyName
        {
            get { return _RatesTypyName; }
            set { _RatesTypyName = value; }
        }
        public double? ExchangeRates
        {
            get { return _exchangeRates; }
            set { _exchangeRates = value; }
        }

        public decimal Value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// Setting the type also rewrites DocumentKBTypeString and Direction, so those two should
        /// be assigned after this property if a caller wants other values. Until this setter first
        /// runs, the string is null and Direction is its 0 member.
        /// </summary>
        public DocumentKBTypes DocumentKBType
        {
            get { return _documentKBType; }
            set
            {
                _documentKBType = value;
                // Unset maps to null; every other member maps to its own name, for example a
                // member named X gives "X".
                DocumentKBTypeString = value == DocumentKBTypes.Unset ? null : value.ToString();
                // This cast picks the DocumentKBDirection member with the same underlying number.
                // If no member has that number, the raw number is still stored as an unnamed enum
                // value, not rejected.
                Direction = (DocumentKBDirection)value;
            }
        }
        public string DocumentKBTypeString
        {
            get { return _documentKBTypeString; }
            set { _documentKBTypeString = value; }
        }
        public DocumentKBDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        public string CategoryCode
        {
            get { return _categoryCode; }
            set { _categoryCode = value; }
        }
        public string ContraAccount
        {
            get { return _contraAccount; }
            set { _contraAccount = value; }
        }


        /// <summary>
        /// An auto-property with no initializer, so it stays null unless a caller creates and
        /// assigns an address.
        /// </summary>
        public BuyerAddress BuyerAddress { get; set; }
    }

}
