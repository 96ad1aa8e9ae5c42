namespace ZenneRel.Print
{
    /// <summary>
    /// The default print layout of a document's type, as GetDefaultPrintByDocId reports it.
    /// </summary>
    public class AocsPrintInfo
    {
        #region Public Variables

        public int PrintId { get; set; }
        public bool IsStandardPrint { get; set; }
        public bool IsGenrapPrint { get; set; }
        public int Copies { get; set; }

        #endregion
    }
}
