/*
 * Shows registers with their bound record objects in a master-detail grid. odswiez reloads ds
 * through the controller and rebinds both grids, first on Load and again after Powiązania.
 * Powiązania opens the binding editor for the current register, reports any error and then
 * refreshes.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Rejestry
{
    /// <summary>
    /// Zakładka "Powiązania Rejestry - obiekty ewidencyjne": rejestry i obiekty ewidencyjne rejestru;
    /// Powiązania zmienia listę obiektów bieżącego rejestru
    /// </summary>
    public class FrmFKRejestryObi : FrmRejestryMasterDetail
    {
        internal readonly Button btnPowiazania = new Button { Name = "btnPowiazania", Text = "Powiązania...", AutoSize = true };

        public FrmFKRejestryObi(Uprawnienia upr, CntrlRejestry cntrl, DSRejestry ds, XOkresy okres)
        {
            Text = "Powiązania rejestry - obiekty ewidencyjne";
            przyciski.Controls.Add(btnPowiazania);
            Action odswiez = () =>
            {
                cntrl.GetDataObi(ds);
                Pokaz(ds.FKObiektyMaster, ds.FKObiektyDetail);
            };
            Load += (s, e) => odswiez();
            btnPowiazania.Click += (s, e) =>
            {
                string sy = BiezacyRejestr();
                // Nothing happens when no register is current.
                if (sy == null) return;
                try
                {
                    cntrl.PowiazaniaRejestryObiekty(FKRejestry.DajObiekt(okres.okresO, sy), this);
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ErrorSzablon(this, ex);
                }
                // Refreshes after the try/catch, so the grids show the stored state even after an
                // error.
                odswiez();
            };
        }
    }
}
