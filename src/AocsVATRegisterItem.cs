namespace ZenneRel
{
    /// <summary>
    /// One VAT rate line of a register entry.
    /// </summary>
    public class AocsVATRegisterItem
    {
        public AocsVATRegisterItem()
        {
            // VatDeduction is nullable but starts as No rather than null.
            VatDeduction = AocsVatDeduction.No;
        }

        public decimal NetValue { get; set; }

        public decimal VatRateValue { get; set; }

        public string Category { get; set; }

        public string CatDescription { get; set; }

        public PurchaseKindDictionary? PurchaseKind { get; set; }

        public AocsVatDeduction? VatDeduction { get; set; }

        /// <summary>
        /// W celu zachowania zgodności z Optimą. Ustawienie by converter wiedział czy musi ustawić -1 czy 0.
        /// </summary>
        public VatFlag VatFlag { get; set; }

        public CDNHeal.KPR? KPR { get; set; }

        public CDNHeal.RYC? RYC { get; set; }
    }
}
