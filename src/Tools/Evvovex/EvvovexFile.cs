/*
 * Holds one file as a first line, a second line and an optional list of further lines, and renders
 * them as text, one per line. A separate path field is kept alongside and is not used by ToString.
 */
using System.Collections.Generic;
using System.Text;

namespace ZenneRel.Tools.Evvovex
{
    public class EvvovexFile
    {
        #region Public Variables

        public EvvovexLine1 line1;
        public EvvovexLine2 line2;
        public List<EvvovexLine3> line3List;

        #endregion

        #region Support Variables

        public string fileFullPath;

        #endregion

        #region Signature

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();

            // line1 and line2 are dereferenced without checks, so both must be set before calling;
            // a null line3List is simply skipped.
            text.AppendLine(line1.ToString());
            text.AppendLine(line2.ToString());
            if (line3List != null)
            {
                foreach (var line3 in line3List)
                {
                    text.AppendLine(line3.ToString());
                }                
            }
                

            return text.ToString();
        }

        #endregion
    }
}
