/*
 * Describes one VAT register entry: document identity, customer and payer data, several dates, two
 * sets of currency-rate fields, declaration and classification flags, and a list of per-rate
 * items. The constructor creates an empty item list so callers can add items straight away. Every
 * other member starts at its type default, with nullable values null and decimals zero. The two
 * rate-type getters rewrite their backing field when they read certain markers, so the stored
 * value changes on read, not on write.
 */
using System;
using System.Collections.Generic;

namespace ZenneRel
{
    public class AocsVATRegister
    {
        #region Public Variables

        public AocsVATRegister()
        {
            // Creating the list here makes VatRegisterItems non-null after construction, though
            // the public setter can still replace it with null.
            VatRegisterItems = new List<AocsVATRegisterItem>();
        }

        public string DocumentNumber { get; set; }

        public string CustomerCode { get; set; }

        public string CustomerNIP { get; set; }

        /// <summary>
        /// Czy kupujący jest podatnikiem
        /// </summary>
        public bool? CustomerIsVatPayer { get; set; }

        public string PayerCode { get; set; }

        public string PayerNIP { get; set; }

        public string Categroy { get; set; }

        public DateTime? DocumentDate { get; set; }

        public DateTime? SalesDate { get; set; }

        /// <summary>
        /// Termin zapłaty
        /// </summary>
        public DateTime? PayDate { get; set; }

        public DateTime? TaxDate { get; set; }

        public DateTime? TaxDeductDate { get; set; }

        public decimal NetValue { get; set; }

        public DateTime? PaymentDate { get; set; }

        public string DocumentPaymentForm { get; set; }

        public VATRegisterType VATRegisterType { get; set; }

        public decimal VATRateValue { get; set; }

        public string VATRegisterCode { get; set; }

        public List<AocsVATRegisterItem> VatRegisterItems { get; set; }

        public bool Correction { get; set; }

        public string CurrencySymbol { get; set; }

        public decimal? KursL { get; set; }

        public int? KursM { get; set; }

        public DateTime? DateExchangeRate { get; set; }

        public bool? Deklaracja_VAT27 { get; set; }

        public bool? Deklaracja_VATUE { get; set; }

        public bool? Deklaracja_VAT7 { get; set; }

        public decimal? AkcyzaNaWegiel { get; set; }

        public KPR? AkcyzaNaWegiel_KPR { get; set; }

        /// <summary>
        /// Czy dokument ma trafić to JPKZ (true) czy JPKV (false)
        /// </summary>
        public bool? JPK_FA { get; set; }


        /// <summary>
        /// Dokument jest do JPKV;
        /// </summary>
        public bool? DokWewnetrzny { get; set; }

        public string KorektaNumer { get; set; }

        public bool? MetodaKasowa { get; set; }

        /// <summary>
        /// Dokument posiada paragon fiskalny
        /// </summary>
        public bool? Fiskalna { get; set; }

        /// <summary>
        /// Sprzedaż detaliczna
        /// </summary>
        public bool? Detaliczna { get; set; }

        public ExportType? Eksport { get; set; }

        /// <summary>
        /// Faktura jest finalna. Dotyczy WD.
        /// </summary>
        public bool? Finalny { get; set; }

        public string IdentyfikatorKsiegowy { get; set; }

        /// <summary>
        /// Dotyczy VATMarża
        /// </summary>
        public bool? Rolnik { get; set; }

        public int? RokMies { get; set; }


        /// <summary>
        /// Begins a second set of rate fields whose names mirror KursL, KursM, DateExchangeRate and
        /// TypKursu with a _Vat suffix; the two sets are stored independently.
        /// </summary>
        public bool? InnyKursDoKsiegowania { get; set; }

        public decimal? KursL_Vat { get; set; }

        public int? KursM_Vat { get; set; }

        public DateTime? DateExchangeRate_VAT { get; set; }

        public bool? VatWPLN { get; set; }

        private string _typKursu;

        public string TypKursu
        {
            get
            {
                // Null passes straight through, which also keeps ToUpper below from ever running
                // on null.
                if (_typKursu == null)
                    return null;

                // Only an exact "--" becomes "<-->", and the result is written back to the field,
                // so this and every later read return the marker form.
                if (_typKursu == "--")
                    _typKursu = "<-->";
                // This check ignores case, so "nie", "Nie" and "NIE" all become "<NIE>". ToUpper
                // uses the current culture. An already rewritten "<NIE>" or "<-->" does not match
                // either test again, so repeated reads are stable.
                if (_typKursu.ToUpper() == "NIE")
                    _typKursu = "<NIE>";

                return _typKursu;
            }
            set { _typKursu = value; }
        }



        private string _typKursu_Vat;

        public string TypKursu_Vat
        {
            get
            {
                if (_typKursu_Vat == null)
                    return null;

                // Same normalization as TypKursu, applied to a separate field, so the two
                // properties can hold different markers.
                if (_typKursu_Vat == "--")
                    _typKursu_Vat = "<-->";
                if (_typKursu_Vat.ToUpper() == "NIE")
                    _typKursu_Vat = "<NIE>";

                return _typKursu_Vat;
            }
            set { _typKursu_Vat = value; }
        }

        #endregion

        #region Nullable Settings

        /// <summary>
        /// Czy kwoty dekretowane na kontach powinny być netto
        /// </summary>
        public bool? OdNetto;

        #endregion
    }
}
