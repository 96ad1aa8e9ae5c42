// Stand-in for the ERP's print engine, written from this library's calls: the print procedures
// the library names (Print/WelbelioOptimaConnectPrintService.cs).
namespace Optima.Common
{
    public enum ProcedureId
    {
        FakturaSprzedazy = 1,
        Zamówienie,
        ZamówienieDoDostawcy,
        OfertaSprzedaży,
        FakturaZakupu,
        Dostawa,
        WydaniaZewnętrzne,
        PrzyjęciaZewnętrzne,
        PrzychódWewnętrzny,
        RozchódWewnętrzny,
        PrzesunięciaMagazynowe
    }
}
