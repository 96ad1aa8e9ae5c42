/*
 * Covers logging in and out of ZenneRelService: a licensed program name is refused without a key,
 * at least one module flag must be set, a login dated in the past moves the application date back
 * by whole days, and Logout clears the company name and raises one state event. The tests share
 * static state (ilogin, the module flags and the SessionStateChanged event), so each restores what
 * it changed in finally.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace ZenneRel.Tests
{
    public class LoginTests
    {
        // A client program deriving from the service that logs in with the module flags as they
        // stand and reads the application's working date.
        private class Client : ZenneRelService
        {
            /// <summary>
            /// Logs in as ADMIN with an empty password and discards the out value; the module flags
            /// are used as they currently stand.
            /// </summary>
            public static void LoginAuto(string company) => OptimaLoginAuto("ADMIN", "", company, ErpTestService.OptimaFolder, null, out _);
            public static double AppToday => Application.AppToday;
        }

        [Fact]
        public void PublicLoginRefusesLicensedProgramWithoutHaspKeyAndLogsOut()
        {
            var service = new ZenneRelService();
            var states = new List<char>();
            ZenneRelService.SessionStateChangedHandler handler = c => states.Add(c);
            ZenneRelService.SessionStateChanged += handler;
            try
            {
                // With this program name and no key the login throws.
                var e = Assert.Throws<Exception>(() => service.Login("WelbelioO!BriroVia", "ADMIN", "", "LoginRefused", ErpTestService.OptimaFolder, null, out _));

                Assert.Equal("Brak klucza hasp", e.Message);
                // A refused login leaves no ilogin, an empty FirmName and raises no state event.
                Assert.Null(ZenneRelService.ilogin);
                Assert.Equal("", service.FirmName);
                Assert.Empty(states);
            }
            finally
            {
                ZenneRelService.SessionStateChanged -= handler;
            }
        }

        [Fact]
        public void LoginWithoutAnyModuleFlagIsRefused()
        {
            // The static flags are saved first and restored in finally, so later tests see them
            // unchanged.
            bool magHandel = ZenneRelService.modul_MAG_HANDEL, kb = ZenneRelService.modul_KB;
            ZenneRelService.modul_MAG_HANDEL = false;
            ZenneRelService.modul_KB = false;
            try
            {
                var e = Assert.Throws<Exception>(() => Client.LoginAuto("LoginNoModules"));
                Assert.Equal("Brak konfiguracji modułów", e.Message);
            }
            finally
            {
                ZenneRelService.modul_MAG_HANDEL = magHandel;
                ZenneRelService.modul_KB = kb;
                // Logout runs however the login ended.
                ErpTestService.Logout();
            }
        }

        [Fact]
        public void LoginOnAnotherDayMovesAppTodayByWholeDays()
        {
            // An evening three days ago is three whole days back, whatever the hour.
            ErpTestService.Login("LoginToday", DateTime.Today.AddDays(-3).AddHours(18));
            try
            {
                // AppToday is an OLE Automation date; 18:00 three days ago compares equal to
                // midnight three days ago, so the hour is dropped.
                Assert.Equal(DateTime.Today.AddDays(-3).ToOADate(), Client.AppToday);
            }
            finally
            {
                ErpTestService.Logout();
            }
        }

        [Fact]
        public void LogoutEndsTheSession()
        {
            ZenneRelService service = ErpTestService.Login("LoginLogout");
            Assert.Equal("LoginLogout", service.FirmName);
            var states = new List<char>();
            ZenneRelService.SessionStateChangedHandler handler = c => states.Add(c);
            ZenneRelService.SessionStateChanged += handler;
            try
            {
                service.Logout();

                Assert.Equal("", service.FirmName);
                // Logout raises SessionStateChanged exactly once, with 'O'.
                Assert.Equal(new[] { 'O' }, states);
            }
            finally
            {
                ZenneRelService.SessionStateChanged -= handler;
            }
        }
    }
}
