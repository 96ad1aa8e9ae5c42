namespace ZenneRel
{
    /// <summary>
    /// Rules used by the documents the library generates itself. Each call returns a new object,
    /// so a caller's change does not carry over to the next document.
    /// </summary>
    public static class AocsAddFullyRulesDefaults
    {
        /// <summary>
        /// A PWP has no customer of its own, is always net and carries no attributes, so none of
        /// the rules is switched on.
        /// </summary>
        public static AocsAddFullyRules DocumentPWPRules => new AocsAddFullyRules();
    }
}
