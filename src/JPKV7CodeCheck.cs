namespace ZenneRel
{
    /// <summary>
    /// One JPK_V7 code with the rule that decides whether it applies to a document.
    /// </summary>
    public class JPKV7CodeCheck
    {
        #region Public Variables

        public JPKV7CodeCheckType JPKV7CodeCheckType { get; set; }

        public string JPKV7Code { get; set; }

        #endregion
    }
}
