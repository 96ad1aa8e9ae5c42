using System;
using System.IO;

namespace ZenneRel.Tests
{
    /// <summary>
    /// A client program deriving from the service, as a program would: it logs in to the ERP stand-in
    /// behind the licence check through the protected OptimaLoginAuto. Each test uses its own company.
    /// </summary>
    public class ErpTestService : ZenneRelService
    {
        public static string OptimaFolder => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "optima");

        public static ErpTestService Login(string company, DateTime? today = null)
        {
            modul_MAG_HANDEL = true;
            OptimaLoginAuto("ADMIN", "", company, OptimaFolder, today, out _);
            return new ErpTestService();
        }

        public static new void Logout() => OptimaLogout();
    }
}
