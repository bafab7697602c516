/*
 * Re-runs the payment calculation for settlements in a chosen month range. The button handler
 * reads both pickers and starts a cancellable progress dialog. Inside the dialog,
 * DajRozliczeniaBezZaplat selects the period's settlements that still have no FKRSAquaZaplaty row.
 * Each one is then passed in turn to RSAquaIntegration.PrzetwarzajFKRDekretyRozliczenia. A counter
 * captured by the worker lambda is read after the dialog closes to report how many were processed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.Typy;

namespace Infra.NFK.Integracje.RSAqua
{
    /// <summary>
    /// Formatka do ponownego naliczenia zapłat w FKRSAquaZaplaty: rozliczenia okresu z miesięcy od - do,
    /// które nie mają jeszcze zapłat w FKRSAquaZaplaty, przechodzą przez RSAquaIntegration.PrzetwarzajFKRDekretyRozliczenia
    /// </summary>
    public partial class FrmNaliczenieRozliczenDoFKRSAquaZaplaty : Form
    {
        private readonly Uprawnienia upr;
        private Infra.XInfra.XOkresy okres;

        public FrmNaliczenieRozliczenDoFKRSAquaZaplaty(Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            InitializeComponent();
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Rozliczenia okresu z miesięcy od - do (włącznie) bez zapłat w FKRSAquaZaplaty</summary>
        private DataTable DajRozliczeniaBezZaplat(DateTime od, DateTime doDnia)
        {
            // Months compare as Rok*100+Mies, so Rok 5 with Mies 12 gives 512, which falls before
            // Rok 6 with Mies 1 (601), and both ends are inclusive. The not-exists test matches on
            // period, year, month and number, so settlements that already have payments are
            // skipped and a second run picks up only what is left.
            return upr.DajDostepBd().PolDajDT_DA("select r.* from FKRDekretyRozliczenia r where r.OkresORozliczenia=@0 " +
                "and r.RokRozliczenia*100+r.MiesRozliczenia between @1 and @2 and not exists (select 1 from FKRSAquaZaplaty z " +
                "where z.OkresORozliczenia=r.OkresORozliczenia and z.RokRozliczenia=r.RokRozliczenia and z.MiesRozliczenia=r.MiesRozliczenia " +
                "and z.NrRozliczenia=r.NrRozliczenia) order by r.RokRozliczenia, r.MiesRozliczenia, r.NrRozliczenia",
                okres.okresO, DbType.Int32, 4, od.Year * 100 + od.Month, DbType.Int32, 4, doDnia.Year * 100 + doDnia.Month, DbType.Int32, 4);
        }

        private void btnNalicz_Click(object sender, EventArgs e)
        {
            // Only the year and month of each picker are used, because the pickers show a yyyy-MM
            // format and the query compares month keys.
            DateTime od = dtpOd.Value.Date, doDnia = dtpDo.Value.Date;
            using (var bgw = new RaportPostepuDialog())
            {
                bgw.MoznaAnulowac = true;
                // The lambda captures this counter and the message box reads it after ShowDialog
                // returns, so it also holds the partial count when the run is cancelled.
                int ile = 0;
                bgw.Logika = (reporter) =>
                {
                    try
                    {
                        DataTable rozliczenia = DajRozliczeniaBezZaplat(od, doDnia);
                        RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, rozliczenia.Rows.Count);
                        foreach (DataRow r in rozliczenia.Rows)
                        {
                            // Each settlement is counted only after its processing returns, so an
                            // exception leaves the counter at the number already finished.
                            RSAquaIntegration.PrzetwarzajFKRDekretyRozliczenia(FKRDekretyRozliczenia.DataRow2FKRDekretyRozliczenia(r), upr, okres);
                            ile++;
                            RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
                        }
                        RaportPostepuRozszerzenia.RaportKoniecPracyEx(reporter);
                    }
                    catch (AnulujException)
                    {
                        // Cancellation is caught here, so the lambda still returns the partial
                        // count instead of ending with an error.
                        reporter.AnulowaniePrzetworzone = true;
                    }
                    return ile;
                };
                var res = bgw.ShowDialog(this);
                // The code treats Abort as a failure and reads the error from bgw.Blad; any other
                // result is reported as finished (OK) or cancelled.
                if (res == DialogResult.Abort)
                {
                    MessageBox.Show("Wystąpił błąd: " + bgw.Blad.ToString(), "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                MessageBox.Show((res == DialogResult.OK ? "Zakonczono" : "Anulowano przed zakończeniem") + Environment.NewLine
                    + "Naliczono: " + ile + " rozliczeń");
            }
        }
    }
}
