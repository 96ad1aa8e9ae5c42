// Stand-in for the ERP's API (OP_Twrb2Lib), written from this library's calls: manufacturers.
using CDNBase;

namespace OP_Twrb2Lib
{
    public interface IProducent
    {
        int ID { get; }
    }

    public class ProducentClass : Obiekt, IProducent
    {
        public string Kod { get; set; }
    }
}
