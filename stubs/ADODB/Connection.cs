// Stand-in for the ERP's API (ADODB as the ERP hands it out), written from this library's calls.
// There is no database behind it: opening a recordset throws.
using System;

namespace ADODB
{
    public interface _Connection
    {
        string ConnectionString { get; }
    }

    public interface Connection : _Connection
    {
    }

    public class ConnectionClass : Connection
    {
        internal ConnectionClass(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; }
    }

    public enum CursorTypeEnum
    {
        adOpenStatic = 3,
    }

    public enum LockTypeEnum
    {
        adLockReadOnly = 1,
    }

    public class Recordset
    {
        public void Open(object source, object activeConnection, CursorTypeEnum cursorType, LockTypeEnum lockType, int options)
        {
            throw new NotSupportedException("Recordset.Open: the ERP stand-in has no database");
        }
    }

    public class RecordsetClass : Recordset
    {
    }
}
