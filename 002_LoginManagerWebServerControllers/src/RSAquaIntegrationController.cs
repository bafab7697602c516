/*
 * Runs a payment sync on request and builds a fixed permission set for a sync account. Sync uses
 * static flags shared by all requests to keep runs from overlapping. It logs in, points the
 * payment and contractor-id classes at the session's database access, logs out, then passes the
 * permissions to the settlement transfer. DajUprawnienia decrypts a value read from a file in the
 * roaming application-data folder using the key from HiddenText, and GetPath reports that same
 * file's location.
 */
using Infra.Bezpieczenstwo;
using Infra.Kryptografia;
using Infra.NFK;
using Infra.NFK.Integracje;
using Infra.Standardy;
using Infra.XInfra;
using System;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Web.Http;

namespace LoginManagerWebServer.Controllers
{
    public class RSAquaIntegrationController : ApiController
    {
        /// <summary>
        /// Static, so every request sees the same values: running marks a sync in progress and
        /// runTime records when it started; the guarded check in Sync reads and sets both under
        /// syncLock.
        /// </summary>
        private static bool running = false;
        private static DateTime runTime = DateTime.MinValue;
        private static readonly object syncLock = new object();

        private string HiddenText
        {
            get
            {
                // Each entry of order is an index into fog, so every entry must stay below fog's
                // length of 100; the result has one character per entry.
                int[] order = { 70, 37, 35, 48, 18, 10, 48, 91, 11, 39, 82, 24, 39, 48, 8, 37, 3, 62, 18, 81, 81 };
                char[] coded = new char[order.Length];

                for (int i = 0; i < order.Length; i++)
                {
                    coded[i] = (char)fog[order[i]];
                }

                return new string(coded);
            }
        }

        #region Sync

        // Placeholder key material.
        private int[] fog = new int[100];

        public Uprawnienia DajUprawnienia()
        {
            var tab = new DataTable("Uprawnienia");
            tab.Columns.Add("Permission", typeof(string));
            tab.Columns.Add("ExpiryDate", typeof(DateTime));
            tab.Columns.Add("Given", typeof(string));
            tab.Columns.Add("InfraSpecyfic", typeof(string));
            tab.Columns.Add("Description", typeof(string));

            // Two wildcard permission rows, each valid until two days after today's date.
            tab.Rows.Add("*-*-*", DateTime.Today.AddDays(2), "True", "False", "");
            tab.Rows.Add("*-*-*-*", DateTime.Today.AddDays(2), "True", "False", "");

            // Stays empty when the file is missing, unreadable or fails to decrypt, since the
            // catch below swallows every error; only the file's first line is decrypted.
            string bdinifile = "";
            FileInfo fi = new FileInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "NorreVio.dll.ini"));
            if (fi.Exists)
            {
                try
                {
                    using (StreamReader sr = fi.OpenText())
                    {
                        bdinifile = CryptoStringHelper.Decrypt(sr.ReadLine(), HiddenText);
                    }
                }
                catch { }
            }

            var users = new DataTable("Uzytkownicy");
            users.Columns.Add("Login", typeof(string));
            users.Columns.Add("Description", typeof(string));

            // The user table has columns but no rows.
            return new Uprawnienia(tab, bdinifile, "RS_SYNC", "RS_SYNC", users);
        }

        [HttpGet]
        [ActionName("GetPath")]
        public string GetPath()
        {
            // Must match the path built in DajUprawnienia, because it reports where that method
            // reads from.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "NorreVio.dll.ini");
        }

        [HttpGet]
        [ActionName("Sync")]
        public string Sync()
        {
            lock (syncLock)
            {
                // An active flag blocks a new run only if that run started within the last 23
                // hours; an older flag is treated as stale, so a run started 23.5 hours ago no
                // longer blocks.
                if (running)
                {
                    if (DateTime.Now.AddHours(-23) < runTime)
                    {
                        return "Inny Sync działa.";
                    }
                }
                running = true;
                runTime = DateTime.Now;
            }
            Logowanie logowanie = null;
            logowanie = new Logowanie("IWS", true, "IWS", "IWS_PASSWORD_PLACEHOLDER");
            try
            {                
                logowanie.dontShowWindows = true;
                Uprawnienia upr = logowanie.Loguj();
                // On a login error the action returns null rather than a message; the finally
                // block still clears running.
                if (upr.error < 0)
                {
                    return null;
                }        
                
                FKRSAquaZaplaty.SetUprawnienia(upr);
                FKRSAquaZaplaty.SetBaza(upr.DajDostepBd());

                XSlKthExtId.SetUprawnienia(upr);
                XSlKthExtId.SetBaza(upr.DajDostepBd());

                // Setup happens while logged in, and the transfer below runs after logout using
                // the same upr object.
                upr.DajDostepBd().WstrzymajAutoryzacjeDostepu();
                logowanie.Wyloguj();
                running = true;
                runTime = DateTime.Now;

                RSAquaIntegration.PrzekazNieprzekazaneRozliczenia(upr, null);
            }
            catch (Exception)
            {
                return "Sync Error";
            }

            finally
            {
                // Runs on every exit from the try, including the null and error returns, so a
                // failed run does not block later ones.
                running = false;
            }

            return "Sync...";
        }

        #endregion        
    }
}
