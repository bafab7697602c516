/*
 * Runs four exports to a time-and-attendance integration as HTTP POST actions, each logging in
 * with the login and password from the request body. Every action logs in with windows suppressed
 * and returns early when the login reports a negative error. It then registers the session's
 * database access and permissions on a set of static domain classes and builds a CntrlUnisRCP for
 * the company period to call one export. Because that registration is static and shared, the Set
 * calls must come before the controller is created and the export runs. Logout runs in finally,
 * and any exception is swallowed and reported as a failure result.
 */
using Infra.Bezpieczenstwo;
using Infra.KP.Dziedzinowa;
using Infra.KP.Integracje.UnisRCP;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.Dziedzinowa;
using Infra.XInfra.XKPSlowniki;
using LoginManagerWebServer.Model;
using System;
using System.Net.Http;
using System.Web.Http;

namespace LoginManagerWebServer.Controllers
{
    public class UnisRCPController : ApiController
    {
        private static readonly int CRMVersionMinimum = 1;

        [HttpPost]
        [ActionName("Limity")]
        public int Limity([FromBody] Credentials credentials)
        {
            // k records the last step reached: the catch swallows exceptions and the method then
            // returns k, so the caller can tell where a failure happened. For example, an
            // exception while constructing CntrlUnisRCP leaves k at 20, while full success returns
            // 99.
            int k = 0;
            // Created before the try, so the logout in finally covers every later step, including
            // a failed login.
            Logowanie l = new Logowanie("IWS", true, credentials.Login, credentials.password);
            k = 1;

            try
            {
                // Do not show Windows.
                l.dontShowWindows = true;
                k = 2;
                Uprawnienia p = l.Loguj();
                k = 3;
                // Login errors are negative, so they cannot be mistaken for the non-negative step
                // codes or for 99.
                if (p.error < 0)
                {
                    return p.error;
                }
                k = 4;
                var dbi = p.DajDostepBd();
                k = 5;
                XOkresyModuly.SetBaza(dbi);
                XOkresy.SetBaza(dbi);
                XOkresy.SetUprawnienia(p);
                RCPEksportLog.SetBaza(dbi);
                k = 6;
                RCPEksportLog.SetUprawnienia(p);
                k = 7;
                KPParGlob.SetBaza(dbi);
                k = 8;
                KPParGlob.SetUprawnienia(p);
                k = 9;
                KPKUPiC.SetBaza(dbi);
                k = 10;
                KPKUPiC.SetUprawnienia(p);
                k = 11;
                XKOPDokId.SetBaza(dbi);
                k = 12;
                XKOPDokId.SetUprawnienia(p);
                k = 13;
                KPLimityAbsPrac.SetBaza(dbi);
                k = 14;
                XSlSkPl.SetBaza(dbi);
                k = 15;
                XSlSkPl.SetUprawnienia(p);
                k = 16;
                KPLimityAbsPrac.SetBaza(dbi);
                k = 17;
                KPAbsenc.SetBaza(dbi);
                k = 18;
                KPAbsenc.SetUprawnienia(p);
                k = 19;
                KPKHP.SetBaza(dbi);
                k = 20;
                var cntrl = new CntrlUnisRCP(p, CntrlXOkresy.DajOkresFirmy());
                k = 21;
                KPParGlob.DajObiekt(0, "DATA_RCP");
                k = 22;
                // Limits are exported from January 1 of the current year, whatever today's date
                // is.
                DateTime limitOd = new DateTime(DateTime.Today.Year, 1, 1);
                k = 23;
                cntrl.KP_UNISRCP_Eksport_LimityUrlop(false, limitOd, false);
                k = 99; //Ok

                return k;
            }
            catch
            {

            }
            finally
            {
                // Runs whether the export finished, threw or the login failed, so the session
                // opened above is closed on every path through the try.
                l.Wyloguj();
            }
            return k;
        }

        [HttpPost]
        [ActionName("Pracownicy")]
        public bool Pracownicy([FromBody] Credentials credentials)
        {
            Logowanie l = new Logowanie("IWS", true, credentials.Login, credentials.password);
            try
            {
                // Nie wyświetlaj komunikatów.
                l.dontShowWindows = true;
                // Returns true only when the export finishes without throwing; a login error and
                // any exception both give false, so the caller cannot tell them apart.
                Uprawnienia p = l.Loguj();
                if (p.error < 0)
                {
                    return false;
                }
                var dbi = p.DajDostepBd();
                // This action registers more classes than the others, including KlasaDziedzinowa,
                // KPKOPInwal, KPSlKalen, XMedia and XTPKOpis, before the employee export.
                XOkresyModuly.SetBaza(dbi);
                XOkresy.SetBaza(dbi);
                XOkresy.SetUprawnienia(p);
                RCPEksportLog.SetBaza(dbi);
                RCPEksportLog.SetUprawnienia(p);
                KPParGlob.SetBaza(dbi);
                KPParGlob.SetUprawnienia(p);
                KPKUPiC.SetBaza(dbi);
                KPKUPiC.SetUprawnienia(p);
                XKOPDokId.SetBaza(dbi);
                XKOPDokId.SetUprawnienia(p);
                KPKHP.SetBaza(dbi);
                KlasaDziedzinowa.SetBaza(dbi);
                XKOP.SetUprawnienia(p);
                KPKOPInwal.SetBaza(dbi);
                KPKOPInwal.SetUprawnienia(p);
                KPKUPiCStKosz.SetBaza(dbi);
                KPKUPiCStKosz.SetUprawnienia(p);
                KPSlKalen.SetBaza(dbi);
                XMedia.SetBaza(dbi);
                XMedia.SetUprawnienia(p);
                XTPKOpis.SetBaza(dbi);
                XTPKOpis.SetUprawnienia(p);
                KPLimityAbsPrac.SetBaza(dbi);
                XSlSkPl.SetBaza(dbi);
                XSlSkPl.SetUprawnienia(p);
                KPLimityAbsPrac.SetBaza(dbi);
                KPAbsenc.SetBaza(dbi);
                KPAbsenc.SetUprawnienia(p);
                KPKHP.SetBaza(dbi);
                var cntrl = new CntrlUnisRCP(p, CntrlXOkresy.DajOkresFirmy());
                cntrl.KP_UNISRCP_Eksport_Pracownicy(false);

                return true;
            }
            catch
            {

            }
            finally
            {
                l.Wyloguj();
            }
            return false;
        }

        [HttpPost]
        [ActionName("Anulowane")]
        public bool Anulowane([FromBody] Credentials credentials)
        {
            Logowanie l = new Logowanie("IWS", true, credentials.Login, credentials.password);
            try
            {
                // Nie wyświetlaj komunikatów.
                l.dontShowWindows = true;
                Uprawnienia p = l.Loguj();
                if (p.error < 0)
                {
                    return false;
                }
                // Fewer classes are registered here than for the other exports before the
                // cancellation export runs.
                var dbi = p.DajDostepBd();
                XOkresyModuly.SetBaza(dbi);
                XOkresy.SetBaza(dbi);
                XOkresy.SetUprawnienia(p);
                RCPEksportLog.SetBaza(dbi);
                RCPEksportLog.SetUprawnienia(p);
                KPParGlob.SetBaza(dbi);
                KPParGlob.SetUprawnienia(p);
                KPKUPiC.SetBaza(dbi);
                KPKUPiC.SetUprawnienia(p);
                XKOPDokId.SetBaza(dbi);
                XKOPDokId.SetUprawnienia(p);
                KPAbsenc.SetBaza(dbi);
                KPAbsenc.SetUprawnienia(p);
                var cntrl = new CntrlUnisRCP(p, CntrlXOkresy.DajOkresFirmy());
                cntrl.KP_UNISRCP_Eksport_Anulowane(false);

                return true;
            }
            catch
            {

            }
            finally
            {
                l.Wyloguj();
            }
            return false;
        }

        [HttpPost]
        [ActionName("Absencje")]
        public bool Absencje([FromBody] Credentials credentials)
        {
            Logowanie l = new Logowanie("IWS", true, credentials.Login, credentials.password);
            try
            {
                // Nie wyświetlaj komunikatów.
                l.dontShowWindows = true;
                Uprawnienia p = l.Loguj();
                if (p.error < 0)
                {
                    return false;
                }
                var dbi = p.DajDostepBd();
                XOkresyModuly.SetBaza(dbi);
                XOkresy.SetBaza(dbi);
                XOkresy.SetUprawnienia(p);
                RCPEksportLog.SetBaza(dbi);
                RCPEksportLog.SetUprawnienia(p);
                KPParGlob.SetBaza(dbi);
                KPParGlob.SetUprawnienia(p);
                KPKUPiC.SetBaza(dbi);
                KPKUPiC.SetUprawnienia(p);
                XKOPDokId.SetBaza(dbi);
                XKOPDokId.SetUprawnienia(p);
                KPLimityAbsPrac.SetBaza(dbi);
                KPAbsenc.SetBaza(dbi);
                KPAbsenc.SetUprawnienia(p);
                KPKHP.SetBaza(dbi);
                var cntrl = new CntrlUnisRCP(p, CntrlXOkresy.DajOkresFirmy());
                var parGlob = KPParGlob.DajObiekt(0, "DATA_RCP");                
                // The start date comes from the text of the DATA_RCP global parameter, parsed with
                // the invariant culture so the server's locale cannot change its meaning. Text
                // that does not parse throws, and the catch turns that into false.
                DateTime dataOd = DateTime.Parse(parGlob.tekstParam, System.Globalization.CultureInfo.InvariantCulture);
                cntrl.KP_UNISRCP_Eksport_Absencje(false, dataOd);                

                return true;
            }
            catch
            {

            }
            finally
            {
                l.Wyloguj();
            }
            return false;
        }
    }
}
