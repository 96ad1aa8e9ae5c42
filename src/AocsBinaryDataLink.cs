namespace ZenneRel
{
    /// <summary>
    /// Link of a stored file to an article, by id or code (the code decides when both are given).
    /// With AttributeName the file is stored as that article attribute instead of an attachment.
    /// </summary>
    public class AocsBinaryDataLink
    {
        #region Public Variables

        public int? ArticleId { get; set; }
        public string ArticleCode { get; set; }
        public string AttributeName { get; set; }
        public AocsBinaryDataLinks_Types? LinkType { get; set; }
        public AocsBinaryDataLinks_FileModes? FileMode { get; set; }
        public int? ESklep { get; set; }
        /// <summary>
        /// An existing attachment link is changed only when this is true.
        /// </summary>
        public bool? UpdateLink { get; set; }

        #endregion
    }
}
