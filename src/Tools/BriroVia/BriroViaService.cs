/*
 * Looks up a customer through the service. When both the customer and its address exist, it
 * returns the two name lines and a one-line address built from street, house number and unit
 * number, and reports true. The out values start as empty strings, so on a false result callers
 * get empty text rather than null.
 */
using System.Text;

namespace ZenneRel.Tools.BriroVia
{
    public static class BriroViaService
    {
        public static bool GetCustomerData(ZenneRelService aoc, string customerCode,
            out string CustomerName1, out string CustomerName2, out string CustomerAddress)
        {
            CustomerName1 = string.Empty;
            CustomerName2 = string.Empty;
            CustomerAddress = string.Empty;

            var kontrahent = aoc.GetCustomer(customerCode);

            // A customer without an address is reported as not found, the same as a missing
            // customer.
            if (kontrahent != null && kontrahent.Adres != null)
            {

                var adres = new StringBuilder();
                adres.Append(kontrahent.Adres.Ulica);

                if (!string.IsNullOrWhiteSpace(kontrahent.Adres.NrDomu))
                {
                    if (adres.Length > 0)
                        adres.Append(" ");
                    adres.Append(kontrahent.Adres.NrDomu);
                }

                if (!string.IsNullOrWhiteSpace(kontrahent.Adres.NrLokalu))
                {
                    if (adres.Length > 0)
                    {
                        // Example: street "Long", house "5", unit "2" gives "Long 5/2"; with no
                        // house number it gives "Long 2"; with only a unit it gives "2". A slash
                        // appears only between house and unit numbers.
                        if (!string.IsNullOrWhiteSpace(kontrahent.Adres.NrDomu))
                        {
                            adres.Append("/");
                        }
                        else
                        {
                            adres.Append(" ");
                        }
                    }


                    adres.Append(kontrahent.Adres.NrLokalu);
                }

                // The name lines are copied as the customer holds them and may be null even though
                // the method returns true.
                CustomerName1 = kontrahent.Nazwa1;
                CustomerName2 = kontrahent.Nazwa2;
                CustomerAddress =  adres.ToString();
                return true;
            }

            return false;
        }
    }
}
