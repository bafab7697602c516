/*
 * Shows registers with the document kinds bound to each, in a master-detail grid. The odswiez
 * action reloads ds through the controller, rebinds both grids and then makes the previously
 * current register current again. Powiązania opens the binding editor for the current register and
 * refreshes afterwards, whether the edit succeeded or failed.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Rejestry
{
    /// <summary>
    /// Zakładka "Powiązania Rejestry - dokumenty" (i okno rodzajów raportów kasowych): rejestry i rodzaje
    /// dokumentów wprowadzanych w rejestrze; Powiązania zmienia listę dokumentów bieżącego rejestru
    /// </summary>
    public class FrmFKRejestryDok : FrmRejestryMasterDetail
    {
        internal readonly Button btnPowiazania = new Button { Name = "btnPowiazania", Text = "Powiązania...", AutoSize = true };
        internal readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmFKRejestryDok(Uprawnienia upr, CntrlRejestry cntrl, DSRejestry ds, XOkresy okres)
        {
            Text = "Powiązania rejestry - dokumenty";
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnPowiazania });
            CancelButton = btnZamknij;
            // The symbol is read before the reload so that the same register can be made current
            // again after the grids are refilled.
            Action odswiez = () =>
            {
                string sy = BiezacyRejestr();
                cntrl.GetDataDok(ds);
                Pokaz(ds.FKDokumentyMaster, ds.FKDokumentyDetail);
                if (sy != null)
                    foreach (DataGridViewRow w in gridMaster.Rows)
                        if (w.Cells["SyRejestru"].Value.ToString() == sy) gridMaster.CurrentCell = w.Cells["SyRejestru"];
            };
            // osadzone w oknie rejestrów (zakładka) nie ma własnego zamykania
            Load += (s, e) => { btnZamknij.Visible = TopLevel; odswiez(); };
            btnPowiazania.Click += (s, e) =>
            {
                string sy = BiezacyRejestr();
                if (sy == null) return;
                try
                {
                    cntrl.PowiazaniaRejestryDokumenty(FKRejestry.DajObiekt(okres.okresO, sy), this);
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ErrorSzablon(this, ex);
                }
                // Refreshes after the try/catch, so the grids show the stored state even after an
                // error.
                odswiez();
            };
            CntrlXOkresy.ExtendForm(this, okres, false);
        }
    }
}
