/*
 * Lists the registers and posting schemes of one document group and lets the user change the
 * current row in FrmFKDokObceSchematyDM. Odswiez runs when the dialog opens and again after each
 * OK from the editor. czyTylkoNowe is stored from the open call and passed to OdswiezDSGrupy on
 * every reload, so the filter stays the same after edits.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    /// <summary>
    /// Rejestry i schematy dekretacji grupy pobieranych dokumentów (XIDokObceRejestrySchematy);
    /// przydział wiersza zmienia okno FrmFKDokObceSchematyDM.
    /// </summary>
    public partial class FrmFKDokObceSchematy : Form
    {
        private XOkresy okres;
        private Uprawnienia upr;
        private CntrlObceSystemy cntrl;
        private XIDokObceGrupy grupa;
        private bool czyTylkoNowe;

        public FrmFKDokObceSchematy(XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
        }

        public DialogResult OtworzFrmFKDokObceSchematy(IWin32Window oknoRodzica, Uprawnienia upr, CntrlObceSystemy cntrl, XIDokObceGrupy grupa, bool czyTylkoNowe)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.grupa = grupa;
            this.czyTylkoNowe = czyTylkoNowe;
            Odswiez();
            return ShowDialog(oknoRodzica);
        }

        private void Odswiez()
        {
            // A null group leaves the grid empty, and then btnZmien_Click finds no current row and
            // does nothing.
            grid.DataSource = grupa == null ? null : cntrl.OdswiezDSGrupy(grupa.okresO.Value, grupa, czyTylkoNowe).XIDokObceRejestrySchematy;
        }

        private void btnZmien_Click(object sender, EventArgs e)
        {
            if (grid.CurrentRow == null) return;
            using (FrmFKDokObceSchematyDM dm = new FrmFKDokObceSchematyDM(okres))
            {
                dm.XidokoGrupa = grupa;
                // The grid is bound to a DataTable, so each bound item is a DataRowView, and its
                // Row is converted to the object that the editor expects.
                dm.XidokoRejSch = XIDokObceRejestrySchematy.DataRow2XIDokObceRejestrySchematy(((DataRowView)grid.CurrentRow.DataBoundItem).Row);
                if (dm.OtworzFrmFKDokObceSchematyDM(this, upr) == DialogResult.OK) Odswiez();
            }
        }
    }
}
