// Stand-in for the ERP's API (CDNBase), written from this library's calls: collections.
// The indexer and Delete take the filters the library writes (see Filtr); no match throws a
// COMException, as the ERP does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace CDNBase
{
    public interface ICollection : IEnumerable
    {
        object this[object filter] { get; }
        object AddNew(object clone = null);
        void Delete(object filter);
    }

    public interface IAdoCollection : ICollection
    {
    }

    // A collection of a session (saved objects of one ProgID; new ones join them on Save) or a
    // sub-collection of an object (holds its items, saved with the parent).
    public class Kolekcja : IAdoCollection
    {
        private readonly AdoSession sesja;
        private readonly List<object> elementy;
        private readonly Func<object> nowy;

        internal Kolekcja(AdoSession sesja, string progId, Func<object> nowy)
        {
            this.sesja = sesja;
            elementy = sesja.Baza.Tabela(progId);
            this.nowy = nowy;
        }

        internal Kolekcja(Func<object> nowy)
        {
            elementy = new List<object>();
            this.nowy = nowy;
        }

        public object this[object filter]
        {
            get
            {
                var o = elementy.FirstOrDefault(e => Filtr.Pasuje(e, filter));
                if (o == null)
                    throw new COMException("Nie znaleziono obiektu: " + filter);
                return o;
            }
        }

        public object AddNew(object clone = null)
        {
            var o = nowy();
            if (sesja != null)
                sesja.Nowe.Add(Tuple.Create(elementy, o));
            else
                elementy.Add(o);
            return o;
        }

        public void Delete(object filter)
        {
            if (elementy.RemoveAll(e => Filtr.Pasuje(e, filter)) == 0)
                throw new COMException("Nie znaleziono obiektu: " + filter);
        }

        public IEnumerator GetEnumerator()
        {
            return elementy.ToArray().GetEnumerator();
        }
    }
}
