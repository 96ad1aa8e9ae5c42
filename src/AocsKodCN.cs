/*
 * Holds one code record of four fields; only Kod does work in its setter, where it shortens long
 * input to at most eight characters.
 */
namespace ZenneRel
{
    public class AocsKodCN
    {
        #region Private Variables

        private string _kod;
        private string _opis;
        private string _jednostkaUzupelniajaca;
        private bool _masa;

        #endregion

        #region Public Variables

        public string Kod
        {
            get
            {
                return _kod;
            }
            set
            {
                // Keeps only the first eight characters, so "ABCDEFGHIJ" becomes "ABCDEFGH" while
                // "ABC" is stored as is; a null value throws NullReferenceException when Length is
                // read.
                if (value.Length > 8)
                    _kod = value.Substring(0, 8);
                else
                    _kod = value;
            }
        }

        public string Opis
        {
            get { return _opis; }
            set { _opis = value; }
        }

        public string JednostkaUzupelniajaca
        {
            get { return _jednostkaUzupelniajaca; }
            set { _jednostkaUzupelniajaca = value; }
        }

        public bool Masa
        {
            get { return _masa; }
            set { _masa = value; }
        }

        #endregion
    }
}
