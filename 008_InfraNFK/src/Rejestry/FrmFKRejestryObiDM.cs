/*
 * Dialog that picks the record objects bound to one register. On Load the controller fills dsAll
 * with the period's objects and dsSelected with the register's own, and both are shown keyed by
 * SySlow. OK commits the selection and saves it through the controller. DialogResult becomes OK
 * only after a successful save; an exception leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Rejestry
{
    /// <summary>Obiekty ewidencyjne rejestru: wybór z obiektów ewidencyjnych okresu</summary>
    public class FrmFKRejestryObiDM : FrmPowiazaniaNFK
    {
        readonly DSRejestry dsAll = new DSRejestry();
        readonly DSRejestry dsSelected = new DSRejestry();

        public FrmFKRejestryObiDM(Uprawnienia upr, CntrlRejestry cntrl, FKRejestry ent, XOkresy okres)
        {
            Text = "Obiekty ewidencyjne rejestru " + ent.syRejestru + " - " + ent.nzRejestru;
            Load += (s, e) =>
            {
                cntrl.GetDataObiDM(dsAll, dsSelected, ent.syRejestru);
                Pokaz(dsAll.FKObiekty, dsSelected.FKObiekty, "SySlow", "NzSlow");
            };
            btnOk.Click += (s, e) =>
            {
                try
                {
                    // The picked list must be committed before the controller compares the two
                    // datasets.
                    ZatwierdzWybrane();
                    cntrl.ZapiszPowiazaniaRejestryObiekty(dsAll, dsSelected, ent);
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                }
            };
            CntrlXOkresy.ExtendForm(this, okres, false);
        }
    }
}
