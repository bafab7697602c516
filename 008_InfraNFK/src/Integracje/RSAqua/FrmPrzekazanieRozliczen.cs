/*
 * Lets the user choose which payment status to send to RSAqua and which status to set afterwards,
 * then runs the transfer inside a cancellable progress dialog. The click handler checks both
 * fields, loads every payment that has the first status, and sends each eligible one to RSAqua.
 * When a save succeeds, it stores the second status on that payment. A final message reports
 * whether the run finished or was cancelled, and how many payments were processed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.XInfra;
using Infra.Formy;
using Infra.Typy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Automaty;

namespace Infra.NFK.Integracje.RSAqua
{
    /// <summary>
    /// Formatka do przekazania do RSAqua zapłat o wskazanym statusie
    /// </summary>
    public partial class FrmPrzekazanieRozliczen : Form
    {
        /// <summary>
        /// Permissions from the constructor, passed to every RSAqua save call.
        /// </summary>
        private readonly Uprawnienia upr;
        private Infra.XInfra.XOkresy okres;

        public FrmPrzekazanieRozliczen(Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            InitializeComponent();
            this.upr = upr;
            this.okres = okres;
        }

        private void btnPrzekaz_Click(object sender, EventArgs e)
        {
            // Both statuses are required, so an empty or whitespace-only field stops the handler
            // before any data is read.
            if (string.IsNullOrWhiteSpace(txtStatusPrzed.Text) || string.IsNullOrWhiteSpace(txtStatusPo.Text))
            {
                MessageBox.Show("Proszę wypełnić statusy");
                return;
            }

            // Using the same value before and after is allowed only after confirmation, because
            // those payments would keep the status that selects them.
            if (txtStatusPrzed.Text == txtStatusPo.Text)
            {
                if (MessageBox.Show("Status przed jest taki sam jak status po, kontynuować?", "Taki sam status", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    return;
            }

            using (var bgw = new RaportPostepuDialog())
            {
                bgw.MoznaAnulowac = true;
                // The statuses are read once, before the work starts, so the loop uses fixed
                // values instead of reading the text boxes.
                string statusPrzed = this.txtStatusPrzed.Text;
                string statusPo = this.txtStatusPo.Text;
                // Counts every payment visited, whether it was sent, failed or skipped. This is
                // the number shown at the end, including after a cancel.
                int ile = 0;
                bgw.Logika = (reporter) =>
                {
                    try
                    {
                        var ds = new DataSet();
                        FKRSAquaZaplaty.DajZaplatyDlaStatusu(statusPrzed, ds);
                        var zaplaty = ds.DataTable2Obiekt(FKRSAquaZaplaty.DataRow2FKRSAquaZaplaty);
                        // The progress total is the payment count, and it advances by one for each
                        // payment.
                        Infra.Standardy.RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, zaplaty.Length);
                        foreach (var fkzap in zaplaty)
                        {
                            string ostatnieKonto = null;
                            // A payment without idKth can still be sent if all four settlement
                            // fields are set and a settlement decree is found for them. In that
                            // case the decree's last account only acts as the condition for
                            // sending.
                            if (!fkzap.idKth.HasValue && fkzap.okresORozliczenia.HasValue && fkzap.rokRozliczenia.HasValue && fkzap.miesRozliczenia.HasValue && fkzap.nrRozliczenia != null)
                            {
                                //nie ma idKth
                                var ROZseria = fkzap.okresORozliczenia;
                                var ROZrok = fkzap.rokRozliczenia;
                                var ROZmiesiac = fkzap.miesRozliczenia;
                                var ROZnumer = fkzap.nrRozliczenia;
                                var zdek = Infra.NFK.FKRDekretyRozliczenia.DajObiekt(ROZseria, ROZrok, ROZmiesiac, ROZnumer);
                                if (zdek != null)
                                {
                                    ostatnieKonto = zdek.ostatnieKonto;
                                }
                            }
                            // Payments with neither idKth nor a found account are skipped and keep
                            // their current status.
                            if (fkzap.idKth.HasValue || ostatnieKonto != null)
                            {
                                var wynik = RSAquaIntegration.ZaplataPrzekazZapisz(fkzap, true, upr, true, true);
                                // A negative result means the save failed. The status is then left
                                // unchanged, so the payment is selected again by a later run with
                                // the same status.
                                if (wynik < 0)
                                {
                                    InfraToastNotifier.Blad("Niepowodzenie zapisania zapłaty w RSAqua: " + wynik.ToString(), "");
                                }
                                else
                                {
                                    fkzap.status = statusPo;
                                    fkzap.Modyfikuj();
                                }
                            }

                            ile++;
                            Infra.Standardy.RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
                        }
                        Infra.Standardy.RaportPostepuRozszerzenia.RaportKoniecPracyEx(reporter);
                    }
                    catch (AnulujException)
                    {
                        // Cancelling ends the loop early. Payments already saved keep their new
                        // status, and ile holds the count reached so far.
                        reporter.AnulowaniePrzetworzone = true;
                    }
                    return ile;
                };

                var res = bgw.ShowDialog(this);
                // Abort shows the error kept by the dialog and skips the summary message.
                if (res == DialogResult.Abort)
                {
                    MessageBox.Show("Wystąpił błąd: " + bgw.Blad.ToString(), "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                bool czyOk = res == DialogResult.OK;
                MessageBox.Show((czyOk ? "Zakonczono" : "Anulowano przed zakończeniem") + Environment.NewLine + "Przekazano: " + ile + " rozliczeń");

            }
        }
    }
}
