// Stand-in for the ERP's API (OP_KASBOLib), written from this library's calls: payment methods.
using CDNBase;

namespace OP_KASBOLib
{
    public interface FormaPlatnosci
    {
        int Termin { get; set; }
    }

    public class FormaPlatnosciClass : Obiekt, FormaPlatnosci
    {
        public string Nazwa { get; set; }
        public int Termin { get; set; }
    }
}
