/*
 * Pairs an integer id with a string value; ToString returns only the value text, which is null if
 * Value was never set.
 */
namespace ZenneRel
{
    public class IdAndValue
    {
        #region Public Variables

        private int _id;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _value;

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        #region Signature

        public override string ToString()
        {
            return _value;
        }

        #endregion 
    }
}
