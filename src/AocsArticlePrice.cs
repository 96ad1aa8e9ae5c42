namespace ZenneRel
{
    /// <summary>
    /// One price of an article card, found by its number (PriceLp) or, without one, by the price
    /// type's name. Value and margin are written only when given.
    /// </summary>
    public class AocsArticlePrice
    {
        #region Public Variables

        public int? PriceLp { get; set; }
        public string PriceName { get; set; }
        public decimal? Value { get; set; }
        public decimal? MarginPercent { get; set; }

        #endregion
    }
}
