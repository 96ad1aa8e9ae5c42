namespace ZenneRel
{
    /// <summary>
    /// Attribute of a document, item or article: the definition's code and the value. The flags
    /// are used for new article attributes only.
    /// </summary>
    public class AocsAttribute
    {
        #region Public Variables

        public string Kod { get; set; }
        public string Wartosc { get; set; }
        public bool Drukowac { get; set; }
        public bool PrzenosicNaTransakcje { get; set; }

        #endregion
    }
}
