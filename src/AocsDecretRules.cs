/*
 * Declares a class whose only state is the auto-property bufor, plus an empty parameterless
 * constructor.
 */
namespace ZenneRel
{
    public class AocsDecretRules
    {
        #region Signature

        public AocsDecretRules()
        {
        }

        #endregion

        #region Public Variables

        public int bufor { get; set; }

        #endregion

    }
}
