// Stand-in for the ERP's API (CDNBase), written from this library's calls: the session.
// CreateObject makes the object a ProgID names (Rejestr); Save gives new objects their IDs and
// makes them visible to the other sessions of the same company.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CDNBase
{
    public interface IAdoSession
    {
        ADODB.Connection Connection { get; }
        object CreateObject(string progId, object filter);
        void Save();
    }

    public interface ITransactionOpt
    {
    }

    public class AdoSession : IAdoSession
    {
        internal AdoSession(ILogin login, Baza baza)
        {
            Login = login;
            Baza = baza;
        }

        internal Baza Baza { get; }

        // Objects added to the session's collections, saved on Save.
        internal List<Tuple<List<object>, object>> Nowe { get; } = new List<Tuple<List<object>, object>>();

        public ILogin Login { get; }

        public ADODB.Connection Connection => (ADODB.Connection)Login.GetConnection(0);

        public object CreateObject(string progId, object filter)
        {
            if (!Rejestr.ProgId.TryGetValue(progId, out var utworz))
                throw new COMException("Nieznany obiekt: " + progId);
            object o = utworz(this, progId);
            return filter is string f ? ((ICollection)o)[f] : o;
        }

        public void Save()
        {
            lock (Baza)
            {
                foreach (var nowy in Nowe)
                    nowy.Item1.Add(nowy.Item2);
                Nowe.Clear();
                Baza.NadajId();
            }
        }
    }
}
