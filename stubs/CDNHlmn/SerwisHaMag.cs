// Stand-in for the ERP's API (CDNHlmn), written from this library's calls: the document service.
// Aggregating documents works on the ERP's SQL database, which the stand-in does not have.
using System;

namespace CDNHlmn
{
    public interface ISerwisHaMag
    {
        void AgregujDokumenty2(int typZrodlowy, ADODB.Recordset dokumenty, int magazynId, int typDocelowy,
            out int a, out int b, out int c);
    }

    public class SerwisHaMag : ISerwisHaMag
    {
        public void AgregujDokumenty2(int typZrodlowy, ADODB.Recordset dokumenty, int magazynId, int typDocelowy,
            out int a, out int b, out int c)
        {
            throw new NotSupportedException("SerwisHaMag.AgregujDokumenty2: the ERP stand-in has no database");
        }
    }
}
