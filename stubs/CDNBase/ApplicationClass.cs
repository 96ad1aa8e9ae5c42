// Stand-in for the ERP's API (CDNBase), written from this library's calls: login and licence info.
// There is no HASP key here: the key number is 0 and nothing can set another one.
using System;

namespace CDNBase
{
    public class ApplicationClass
    {
        public double AppToday { get; set; } = DateTime.Today.ToOADate();

        public ILogin LockApp(int flags, int timeoutMs, object a, object b, object c, object d)
        {
            return new Zalogowanie(null);
        }

        public ILogin Login(string user, string pwd, string company,
            bool kp, bool kh, bool khp, bool st, bool fa, bool magHandel, bool pk, bool pkxl, bool crm,
            bool anl, bool det, bool biu, bool srw, bool odb, bool kb, bool kbp, bool hap, object extra)
        {
            return new Zalogowanie(company);
        }

        public ILogin LoginSubscription(string user, string pwd, string company,
            object m1, object m2, object m3, object m4, object m5, object m6, object m7, object m8,
            object m9, object m10, object m11, object m12, object m13, object m14, object m15)
        {
            return new Zalogowanie(company);
        }

        // The stand-in has no key at all, so no subscription key either.
        public int IsSubscriptionKeyTypeForCompany(string op, string company)
        {
            return 0;
        }

        public void UnlockApp()
        {
        }
    }

    public interface ILogin
    {
        AdoSession CreateSession();
        object GetConnection(int n);
        IApplication Application { get; }
        IFirm Firm { get; }
    }

    public interface IApplication
    {
        int HASPKeyNumber { get; }
        string HASPKeyNumberEx { get; }
        string HASPErrorDesc { get; }
    }

    public interface IFirm
    {
        string Name { get; }
    }

    internal class Zalogowanie : ILogin, IApplication, IFirm
    {
        private readonly string company;

        internal Zalogowanie(string company)
        {
            this.company = company;
        }

        public AdoSession CreateSession()
        {
            if (company == null)
                throw new InvalidOperationException("Brak zalogowania do firmy");
            return new AdoSession(this, Baza);
        }

        internal Baza Baza => Baza.Firmy(company);

        public object GetConnection(int n)
        {
            return new ADODB.ConnectionClass(
                "Provider=SQLOLEDB.1;Database=" + company + ";Extended Properties=\"Server=localhost;Trusted_Connection=yes\"");
        }

        public IApplication Application => this;
        public IFirm Firm => this;
        public string Name => company;

        public int HASPKeyNumber => 0;
        public string HASPKeyNumberEx => "0";
        public string HASPErrorDesc => "Brak klucza HASP";
    }
}
