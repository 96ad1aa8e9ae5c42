namespace ZenneRel
{
    /// <summary>
    /// Component of a recipe: an existing article, by code, and its quantity.
    /// </summary>
    public class AocsArticleRecipeComponent
    {
        #region Public Variables

        public string ArticleCode { get; set; }
        public double Quantity { get; set; }

        #endregion
    }
}
