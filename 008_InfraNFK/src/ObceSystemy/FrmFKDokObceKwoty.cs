/*
 * Shows the amounts of one document group in a grid and lets the user edit the current row in
 * FrmFKDokObceKwotyDM. Odswiez reloads the group's data set through cntrl and rebinds the grid. It
 * runs when the dialog opens and again after each OK from the edit window, so the grid shows saved
 * changes. upr, cntrl and grupa are kept from the open call for these later reloads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    /// <summary>
    /// Kwoty grupy pobieranych dokumentów (XIDokObceKwoty) i ich klasyfikacja w FK; wiersz zmienia okno FrmFKDokObceKwotyDM.
    /// </summary>
    public partial class FrmFKDokObceKwoty : Form
    {
        private XOkresy okres;
        private Uprawnienia upr;
        private CntrlObceSystemy cntrl;
        private XIDokObceGrupy grupa;
        private DSObceSystemy ds;

        public FrmFKDokObceKwoty(XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
        }

        public DialogResult OtworzFrmFKDokObceKwoty(IWin32Window oknoRodzica, Uprawnienia upr, CntrlObceSystemy cntrl, XIDokObceGrupy grupa)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.grupa = grupa;
            Odswiez();
            return ShowDialog(oknoRodzica);
        }

        private void Odswiez()
        {
            // A null group leaves ds null and the grid empty, and false asks for the data without
            // limiting it to new documents.
            ds = grupa == null ? null : cntrl.OdswiezDSGrupy(grupa.okresO.Value, grupa, false);
            grid.DataSource = ds == null ? null : ds.XIDokObceKwoty;
        }

        private void btnZmien_Click(object sender, EventArgs e)
        {
            if (grid.CurrentRow == null) return;
            using (FrmFKDokObceKwotyDM dm = new FrmFKDokObceKwotyDM(okres))
            {
                dm.XidokoGrupa = grupa;
                // The editor gets the whole amounts table together with the selected row converted
                // to an object.
                dm.DTKwoty = ds.XIDokObceKwoty;
                dm.XidokoKwota = XIDokObceKwoty.DataRow2XIDokObceKwoty(((DataRowView)grid.CurrentRow.DataBoundItem).Row);
                if (dm.OtworzFrmFKDokObceKwotyDM(this, upr) == DialogResult.OK) Odswiez();
            }
        }
    }
}
