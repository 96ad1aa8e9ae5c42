// Stand-in for the ERP's API (CDNBase), written from this library's calls: evaluates the filters
// the library passes to collections: "Col = n", "Col = 'text'", "Col like 'text'" (quotes doubled
// inside, % and _ as wildcards), "[Col]=n and [Col]=n", any case, spaces optional.
// A column "Pfx_Name" is the object's property Name; "Pfx_PfxName" is Name too, "Pfx_PfxID" is ID.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace CDNBase
{
    internal static class Filtr
    {
        private static readonly Regex warunek = new Regex(
            @"\G\s*\[?(?<col>\w+)\]?\s*(?<op>=|like)\s*(?:'(?<s>(?:[^']|'')*)'|(?<n>[^\s']+))\s*(?:and\b|$)",
            RegexOptions.IgnoreCase);

        internal static bool Pasuje(object o, object filter)
        {
            string f = Convert.ToString(filter, CultureInfo.InvariantCulture);
            int pozycja = 0;
            bool pasuje = true;
            foreach (Match m in warunek.Matches(f))
            {
                pozycja = m.Index + m.Length;
                string wartosc = m.Groups["s"].Success ? m.Groups["s"].Value.Replace("''", "'") : m.Groups["n"].Value;
                string pole = Convert.ToString(Kolumna(o, m.Groups["col"].Value).GetValue(o), CultureInfo.InvariantCulture) ?? "";
                if (m.Groups["op"].Value == "=")
                    pasuje &= string.Equals(pole, wartosc, StringComparison.OrdinalIgnoreCase);
                else
                    pasuje &= Regex.IsMatch(pole, "^" + Regex.Escape(wartosc).Replace("%", ".*").Replace("_", ".") + "$",
                        RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            if (pozycja == 0 || pozycja != f.Length)
                throw new COMException("Nieprawidłowy filtr: " + f);
            return pasuje;
        }

        private static PropertyInfo Kolumna(object o, string kolumna)
        {
            int i = kolumna.IndexOf('_');
            string prefiks = i > 0 ? kolumna.Substring(0, i) : "";
            string nazwa = kolumna.Substring(i + 1);
            var wlasciwosci = o.GetType().GetProperties();
            var p = wlasciwosci.FirstOrDefault(w => string.Equals(w.Name, nazwa, StringComparison.OrdinalIgnoreCase));
            if (p == null && prefiks.Length > 0 && nazwa.StartsWith(prefiks, StringComparison.OrdinalIgnoreCase))
                p = wlasciwosci.FirstOrDefault(w => string.Equals(w.Name, nazwa.Substring(prefiks.Length), StringComparison.OrdinalIgnoreCase));
            if (p == null)
                throw new COMException("Nieznana kolumna: " + kolumna);
            return p;
        }
    }
}
