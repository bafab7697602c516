/*
 * Sets up the Czynsze module. The class attributes tag it with code CZM, and its instance methods
 * use the permissions and period passed to the constructor. Opening a period first adds the CZM
 * module record if it is missing. It then writes the period-module entry and reports the result in
 * a dialog. The export entry point passes the same permissions and period to an export dialog. The
 * static Alert compares the embedded menu file with the copy next to the assembly and rewrites
 * that copy when their lengths differ.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Linq;

using Infra;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Infra.Czynsze;
using Infra.Czynsze.Integracje;

namespace Infra.Czynsze
{
    [InfraExecutable("CZM", "Czynsze")]
    [DbVersion(2, 80)]
    [InfraAlert]
    public class CntrlCzynsze
    {
        private Uprawnienia upr;
        private XInfra.XOkresy okres;

        public CntrlCzynsze(Bezpieczenstwo.Uprawnienia upr, XInfra.XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlCzynsze DajUchwyt(Bezpieczenstwo.Uprawnienia upr, XInfra.XOkresy okres)
        {
            return new CntrlCzynsze(upr, okres);
        }

        public void OtworzOkres(int okres)
        {
            // The record uses the year and month of the period's start date, plus the current user
            // and time. The parameter okres here is a period number and hides the field with the
            // same name, so the stored field is not used in this method.
            XOkresyModuly xOkresyModuly = new XOkresyModuly("CZM", okres, XOkresy.DajXOkres(okres).dataOd.Year, XOkresy.DajXOkres(okres).dataOd.Month, "O", upr.Login, DateTime.Now,
                                                   DateTime.Now, "", DateTime.MinValue, "", DateTime.MinValue, upr.Login, DateTime.Now);
            if (!XModuly.CzyIstnieje("CZM"))
            {
                XModuly ml = new XModuly(
                    "CZM",          //  modul
                    50,             //  priorytet
                    50,             //  priorytet_okres
                    "Czynsze",      //  nazwa_skrocona
                    1,              //  zamykaj_auto
                    0,              //  nr_wydruku
                    '\0',           //  podkatalog
                    DateTime.Today  //  data
                );
                // Any insert error is swallowed, so opening the period goes ahead even if the
                // module record could not be added.
                try { ml.Dopisz(); }
                catch { }
            }
            // A failure while opening the period is shown to the user, and the
            // confirmation appears only on success.
            try
            {
                xOkresyModuly.DopiszOtworz(upr);
                OknaDialogowe.AsteriskSzablon("Moduł otwarty w okresie");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Czynsze", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        [InfraExecutable("CZM", "Czynsze: Eksport sald do RSAqua")]
        public void Wydruk02()
        {
            // The using block disposes the dialog once it closes.
            using (RSAquaSaldoExport eksp = new RSAquaSaldoExport(upr, okres)) { eksp.ShowDialog(null); }
        }

        public static void Alert()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string xml = "Infra.Czynsze.Resources.Menu12_NCZ.xml";
            using (Stream stream = assembly.GetManifestResourceStream(xml))
            {
                if (stream != null)
                {
                    var info = new DirectoryInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                    FileInfo[] files = info.GetFiles("Menu12_NCZ.xml");
                    // Only an existing copy is replaced; if no matching file is found, nothing is
                    // written. Length is the only test, so a changed menu of the same size is left
                    // as it is.
                    if (files.Any() && files[0].Length != stream.Length)
                    {
                        files[0].Delete();
                        using (Stream ostream = files[0].Create())
                        {
                            byte[] mainContent = new byte[stream.Length];
                            stream.Read(mainContent, 0, (int)stream.Length);
                            ostream.Write(mainContent, 0, mainContent.Length);
                            ostream.Flush();
                            ostream.Close();
                            stream.Close();
                        };
                        OknaDialogowe.AsteriskSzablon("Zaktualizowano menu modułu Czynsze. Proszę zrestartować aplikację NORREVIO", "Aktualizacja Menu");
                    }
                }
            }
        }
    }
}
