// Stand-in for the ERP's API (CDNBase), written from this library's calls: the in-memory
// database of one company (process-wide, one per company name; a new name is an empty database).
using System;
using System.Collections.Generic;

namespace CDNBase
{
    internal class Baza
    {
        private static readonly Dictionary<string, Baza> firmy = new Dictionary<string, Baza>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, List<object>> tabele = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<Type, int> liczniki = new Dictionary<Type, int>();

        internal static Baza Firmy(string company)
        {
            lock (firmy)
            {
                if (!firmy.TryGetValue(company, out var baza))
                    firmy[company] = baza = new Baza();
                return baza;
            }
        }

        // Saved objects of one ProgID (collection).
        internal List<object> Tabela(string progId)
        {
            if (!tabele.TryGetValue(progId, out var tabela))
                tabele[progId] = tabela = new List<object>();
            return tabela;
        }

        // Gives IDs to new objects and to new items of their sub-collections.
        internal void NadajId()
        {
            foreach (var tabela in tabele.Values)
                foreach (var o in tabela)
                    NadajId(o);
        }

        private void NadajId(object o)
        {
            if (!(o is Obiekt obiekt))
                return;
            if (obiekt.ID == 0)
            {
                liczniki.TryGetValue(o.GetType(), out int n);
                liczniki[o.GetType()] = obiekt.ID = n + 1;
                obiekt.Zapisany();
            }
            foreach (var p in o.GetType().GetProperties())
                if (p.PropertyType == typeof(ICollection) && p.GetValue(o) is Kolekcja kolekcja)
                    foreach (var item in kolekcja)
                        NadajId(item);
        }
    }

    // A saved object of the stand-in: gets its ID on the session's Save.
    public abstract class Obiekt
    {
        public int ID { get; internal set; }

        internal virtual void Zapisany()
        {
        }
    }
}
