/*
 * Sends to RSAqua all payments that have not been transferred yet and shows how many are still
 * waiting. The count comes from the first table of RSAquaIntegration.DajNieprzekazaneRozliczenia
 * and is shown once when the form is built and again after each run. The button runs the transfer
 * in a cancellable progress dialog, and it counts the pending rows before and after so it can
 * report how many were sent.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK.Integracje.RSAqua
{
    /// <summary>
    /// Formatka do przekazania do RSAqua wszystkich nieprzekazanych zapłat z FKRSAquaZaplaty
    /// </summary>
    public partial class FrmPrzekazanieNowychRozliczen : Form
    {
        private readonly Uprawnienia upr;
        private Infra.XInfra.XOkresy okres;

        public FrmPrzekazanieNowychRozliczen(Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            InitializeComponent();
            this.upr = upr;
            this.okres = okres;
            // The label is filled while the form is being built, so opening the form already runs
            // the query.
            PokazLiczbeNieprzekazanych();
        }

        private int LiczbaNieprzekazanych()
        {
            DataSet ds = RSAquaIntegration.DajNieprzekazaneRozliczenia(new DataSet());
            // An empty data set with no tables counts as zero pending payments.
            return ds.Tables.Count == 0 ? 0 : ds.Tables[0].Rows.Count;
        }

        private void PokazLiczbeNieprzekazanych()
        {
            lblNieprzekazane.Text = "Nieprzekazanych zapłat: " + LiczbaNieprzekazanych();
        }

        /// <summary>
        /// Przekazuje zapłaty w oknie postępu (z możliwością anulowania) i podaje, ile zostało nieprzekazanych.
        /// </summary>
        private void btnPrzekaz_Click(object sender, EventArgs e)
        {
            // Transferred = before minus after; with 10 pending before and 3 after, the message
            // reports 7 sent and 3 still pending.
            int przed = LiczbaNieprzekazanych();
            using (var bgw = new RaportPostepuDialog())
            {
                bgw.MoznaAnulowac = true;
                bgw.Logika = (reporter) =>
                {
                    RSAquaIntegration.PrzekazNieprzekazaneRozliczenia(upr, reporter);
                    // The transfer produces no result for the dialog, so the lambda returns null.
                    return null;
                };
                var res = bgw.ShowDialog(this);
                if (res == DialogResult.Abort)
                {
                    MessageBox.Show("Wystąpił błąd: " + bgw.Blad.ToString(), "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The count is taken again only when the run did not end in an error, and it
                // covers cancelled runs as well.
                int po = LiczbaNieprzekazanych();
                PokazLiczbeNieprzekazanych();
                MessageBox.Show((res == DialogResult.OK ? "Zakonczono" : "Anulowano przed zakończeniem") + Environment.NewLine
                    + "Przekazano: " + (przed - po) + " rozliczeń" + Environment.NewLine + "Nieprzekazanych: " + po);
            }
        }
    }
}
