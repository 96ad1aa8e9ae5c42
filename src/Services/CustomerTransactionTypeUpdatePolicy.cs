/*
 * Pure, stateless rules for a document's recipient. They decide whether the recipient's
 * transaction type is written back, whether both VAT-number fields are blank so they should be
 * cleared, and which country code fills in for a missing VAT number.
 */
namespace ZenneRel.Services
{
    internal static class CustomerTransactionTypeUpdatePolicy
    {
        internal static bool ShouldUpdateRecipient(
            int? recipientId,
            int? buyerId,
            int? currentTransactionType,
            int? originalTransactionType,
            bool intrastatEnabled,
            bool updateRecipient)
        {
            if (!updateRecipient || !recipientId.HasValue)
            {
                return false;
            }

            // Matches the lifted nullable equality, so this is true only when the buyer holds the
            // same value; recipient 5 and buyer 5 stop here, while buyer null continues.
            if (recipientId.GetValueOrDefault() == buyerId.GetValueOrDefault() &&
                recipientId.HasValue == buyerId.HasValue)
            {
                return false;
            }

            if (!currentTransactionType.HasValue)
            {
                return false;
            }

            // Lifted inequality: current 3 against original null counts as changed, and so does 3
            // against 4.
            var transactionTypeChanged =
                currentTransactionType.GetValueOrDefault() != originalTransactionType.GetValueOrDefault()
                || currentTransactionType.HasValue != originalTransactionType.HasValue;

            // An enabled intrastat flag forces the update even when the type is unchanged.
            return transactionTypeChanged || intrastatEnabled;
        }
    }

    internal static class RecipientDocumentVatNumberPolicy
    {
        internal static bool ShouldClear(string nip, string nipE)
        {
            return string.IsNullOrWhiteSpace(nip)
                   && string.IsNullOrWhiteSpace(nipE);
        }

        internal static string GetCountryCodeForMissingVatNumber(
            int? transactionType,
            string nipPrefix,
            string countryIso)
        {
            // A null type is compared as 0, so any type other than Procedura_OSS yields an empty
            // code.
            if (transactionType.GetValueOrDefault() != (int)ExportType.Procedura_OSS)
            {
                return string.Empty;
            }

            // A non-blank prefix wins over countryIso; both are trimmed before use.
            if (!string.IsNullOrWhiteSpace(nipPrefix))
            {
                return nipPrefix.Trim();
            }

            return !string.IsNullOrWhiteSpace(countryIso)
                ? countryIso.Trim()
                : string.Empty;
        }
    }
}
