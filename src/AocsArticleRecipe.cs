using System.Collections.Generic;

namespace ZenneRel
{
    /// <summary>
    /// Recipe of a composite article: the quantity it makes, in Unit, from its components.
    /// </summary>
    public class AocsArticleRecipe
    {
        #region Public Variables

        public string Code { get; set; }
        public double Quantity { get; set; }
        public string Unit { get; set; }
        public List<AocsArticleRecipeComponent> Components { get; set; }

        #endregion
    }
}
