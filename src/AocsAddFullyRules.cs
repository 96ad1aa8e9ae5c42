namespace ZenneRel
{
    /// <summary>
    /// Rules for adding a document: how the net/gross flag is filled and what happens to a
    /// document attribute whose definition is not found by its code.
    /// </summary>
    public class AocsAddFullyRules
    {
        #region Public Variables

        /// <summary>
        /// When neither the document nor the input buyer says net or gross, the ERP customer's
        /// algorithm decides.
        /// </summary>
        public bool DocumentSetGrossNetFlagByOptimaCustomerFlagIfNotSet { get; set; }

        /// <summary>
        /// A missing attribute definition is created.
        /// </summary>
        public bool AttirubeAddWhenNotExist { get; set; }

        /// <summary>
        /// A code not found among the definition codes is looked up among the definition names.
        /// </summary>
        public bool AttirubeSearchByName { get; set; }

        #endregion
    }
}
