/*
 * Shows order-quantity totals for a date range in three grids, chained master-detail over one
 * dataset: dates, then groups, then products. On load the controller fills the status table, the
 * list box is built from it, and totals are loaded for the default dates. Changing a date or a
 * status choice hides the grids and shows the refresh button. Refresh rebuilds the status filter
 * in the controller's statusy field and reloads the totals; the Excel button does the same and
 * then exports the dataset.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.Formy;
using Infra.Bezpieczenstwo;

namespace CRM
{
    public partial class FrmZlecStatIlosci : Form
    {
        private Uprawnienia upr;
        CntrlZlecenia cntrl;
        XOkresy okres;

		internal FrmZlecStatIlosci(
            Uprawnienia pUpr,
            CntrlZlecenia pCntrl, 
            XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            CntrlXOkresy.ExtendForm(this, okres, false);
            upr = pUpr;
            cntrl = pCntrl;
        }

        internal void Pokaz(IWin32Window oknoRodzica)
        {
            this.ShowDialog(oknoRodzica);
        }

        private void btnPokaz_Click(object sender, EventArgs e)
        {
            // An empty string means no filter, and it stays empty when item 0 or nothing is
            // checked. Otherwise symbols A and B checked give ('A', 'B'). It must be set before
            // the DajSumyZaOkres call below.
            cntrl.statusy = "";
            if (!clbStatusy.CheckedItems.Contains(clbStatusy.Items[0]) && clbStatusy.CheckedItems.Count > 0)
            {
				cntrl.statusy = "(";
                for (int i = 0; i < clbStatusy.CheckedItems.Count; i++)
                {
                    if (i > 0) cntrl.statusy += ", ";
                    string itemkod = clbStatusy.CheckedItems[i].ToString();
					// The symbol is the text before " - ", which is the format WpiszStatusy gives
					// each item.
					itemkod = itemkod.Substring(0, itemkod.IndexOf(" - "));
					cntrl.statusy += "'" + itemkod + "'";
                }
				cntrl.statusy += ")";
            }

			DateTime d1 = dataOD.Value;
			DateTime d2 = dataDO.Value;
            cntrl.DajSumyZaOkres(d1, d2, this.ds);
            // Showing the grids again marks the results as matching the current inputs.
            btnPokaz.Visible = false;
			this.gridDaty.Visible = true;
			this.gridIlosci.Visible = true;
			this.gridProdukty.Visible = true;
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            // This repeats btnPokaz_Click so the export uses the current choices, and the two must
            // be kept in step.
            cntrl.statusy = "";
            if (!clbStatusy.CheckedItems.Contains(clbStatusy.Items[0]) && clbStatusy.CheckedItems.Count > 0)
            {
				cntrl.statusy = "(";
                for (int i = 0; i < clbStatusy.CheckedItems.Count; i++)
                {
                    if (i > 0) cntrl.statusy += ", ";
                    string itemkod = clbStatusy.CheckedItems[i].ToString();
					itemkod = itemkod.Substring(0, itemkod.IndexOf(" - "));
					cntrl.statusy += "'" + itemkod + "'";
                }
				cntrl.statusy += ")";
            }

			DateTime d1 = dataOD.Value;
			DateTime d2 = dataDO.Value;
            cntrl.DajSumyZaOkres(d1, d2, this.ds);
            btnPokaz.Visible = false;
			this.gridDaty.Visible = true;
			this.gridIlosci.Visible = true;
			this.gridProdukty.Visible = true;
			using (FrmZlecDoExcela f = new FrmZlecDoExcela(this.ds))
			{
				f.Eksport();
			}
		}

        private void FrmZlecStatIlosci_Load(object sender, EventArgs e)
        {
			// Statuses are loaded into ds first so that WpiszStatusy can read the
			// CRMStatusyRealizacji table.
			cntrl.DajStatusy(this.ds);
			WpiszStatusy(this.ds);
            cntrl.DajSumyZaOkres(dataOD.Value, dataDO.Value, this.ds);
        }

        void WpiszStatusy(DataSet ds)
        {
            clbStatusy.Items.Clear();
		    // The handlers treat index 0 as the "all" choice, so it must stay first.
		    clbStatusy.Items.Add("Wszystkie", true);
            foreach (DataRow dr in ds.Tables["CRMStatusyRealizacji"].Rows)
            {
                CRMStatusyRealizacji status = CRMStatusyRealizacji.DataRow2CRMStatusyRealizacji(dr);
				clbStatusy.Items.Add(status.statusSymbol + " - " + status.nazwa, false);
            }
        }

        private void dataOD_ValueChanged(object sender, EventArgs e)
        {
            // The shown results no longer match the dates, so the grids stay hidden until Pokaż
            // reloads them.
            btnPokaz.Visible = true;
			this.gridDaty.Visible = false;
			this.gridIlosci.Visible = false;
			this.gridProdukty.Visible = false;
        }

        private void dataDO_ValueChanged(object sender, EventArgs e)
        {
            btnPokaz.Visible = true;
			this.gridDaty.Visible = false;
			this.gridIlosci.Visible = false;
			this.gridProdukty.Visible = false;
        }

        private void clbStatusy_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // This keeps "Wszystkie" and single statuses exclusive. Checking item 0 clears the
            // rest, and checking another item clears item 0. Unchecking leaves the rest as they
            // are, so everything can end up unchecked, which the handlers treat as no filter.
            if (e.Index == 0 && e.NewValue == CheckState.Checked)
            {
                for (int i = 1; i < clbStatusy.Items.Count; i++)
                {
                    clbStatusy.SetItemChecked(i, false);
                }
            }
            else if (e.Index > 0 && e.NewValue == CheckState.Checked)
            {
                clbStatusy.SetItemChecked(0, false);
            }
            btnPokaz.Visible = true;
			this.gridDaty.Visible = false;
			this.gridIlosci.Visible = false;
			this.gridProdukty.Visible = false;
        }
    }
}
