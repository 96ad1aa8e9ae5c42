/*
 * Chooses an upper-case country code for a document, or null when none applies.
 */
namespace ZenneRel.Services
{
    internal static class DocumentCountryPolicy
    {
        internal static string GetCountryCode(
            AocsDocument document,
            int transactionType,
            bool updateBuyerOnDocument,
            bool updateRecipientOnDocument)
        {
            // Only RO documents with DostawaWewnatrzunijna or Procedura_OSS get a country; all
            // other combinations give null.
            if (document.DocumentType != AocsDocument.DocumentTypes.RO
                || (transactionType != (int)ExportType.DostawaWewnatrzunijna && transactionType != (int)ExportType.Procedura_OSS))
            {
                return null;
            }

            var customer = document.KontrahentOdbiorca ?? document.Kontrahent;
            // The flag follows the chosen customer: the recipient when present, otherwise the
            // buyer.
            var shouldUseCustomer = document.KontrahentOdbiorca != null
                ? updateRecipientOnDocument
                : updateBuyerOnDocument;

            // A value of " de " becomes "DE"; a blank code or an unset flag gives null.
            return shouldUseCustomer && !string.IsNullOrWhiteSpace(customer?.KrajISO)
                ? customer.KrajISO.Trim().ToUpperInvariant()
                : null;
        }
    }
}
