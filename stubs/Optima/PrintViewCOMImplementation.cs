// Stand-in for the ERP's print engine, written from this library's calls: the print preview form
// the library constructs before a preview. The stand-in has no windows, so there is nothing to load.
namespace Optima.Common.View.WinForms.Wydruki
{
    public class PrintViewCOMImplementation
    {
    }
}
