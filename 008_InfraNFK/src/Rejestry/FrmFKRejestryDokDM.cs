/*
 * Dialog that picks the document kinds entered in one register. On Load the controller fills dsAll
 * with every kind and dsSelected with the register's current kinds, and both are shown keyed by
 * SyDokumentu. OK commits the picked list, then saves the difference through the controller.
 * DialogResult is set only after a successful save, so an exception leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Rejestry
{
    /// <summary>Rodzaje dokumentów wprowadzanych w rejestrze: wybór z wszystkich rodzajów okresu</summary>
    public class FrmFKRejestryDokDM : FrmPowiazaniaNFK
    {
        readonly DSRejestry dsAll = new DSRejestry();
        readonly DSRejestry dsSelected = new DSRejestry();

        public FrmFKRejestryDokDM(Uprawnienia upr, CntrlRejestry cntrl, FKRejestry ent, XOkresy okres)
        {
            Text = "Dokumenty rejestru " + ent.syRejestru + " - " + ent.nzRejestru;
            Load += (s, e) =>
            {
                cntrl.GetDataDokDM(dsAll, dsSelected, ent.syRejestru);
                Pokaz(dsAll.FKDokumenty, dsSelected.FKDokumenty, "SyDokumentu", "NzDokumentu");
            };
            btnOk.Click += (s, e) =>
            {
                try
                {
                    // The selection must be committed into the datasets before the controller
                    // compares dsAll with dsSelected.
                    ZatwierdzWybrane();
                    cntrl.ZapiszPowiazaniaRejestryDokumenty(dsAll, dsSelected, ent);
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
