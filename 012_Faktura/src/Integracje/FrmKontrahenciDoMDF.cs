/*
 * Sends a chosen range of contractors from one contractor group to the MDF service, one controller
 * call per contractor. When the form is shown it loads the groups into the group list. Picking a
 * group enables both contractor pickers and filters them to that group. OK checks the group and
 * the range, reads the MDFLOGIN parameter, loads the contractors in the range and passes each one
 * to the controller's KontrahentDoMDF. The trace label shows the symbol of the contractor being
 * sent.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra;
using Infra.Standardy;
using Infra.Standardy.KatalogKth;
using Faktura;



namespace Faktura.Integracje
{
	public partial class FrmKontrahenciDoMDF : System.Windows.Forms.Form
	{

		/// <summary>
		/// Controller passed in by the caller; it performs each transfer to MDF.
		/// </summary>
		CntrlIntegracje cntrl;

		internal FrmKontrahenciDoMDF(CntrlIntegracje pCntrl)
		{
			InitializeComponent();
			cntrl = pCntrl;
			this.ifeExtender.ExtendForm(this, null);
		}

		private void FrmKontrahenciDoMDF_Shown(object sender, EventArgs e)
		{
			lblSlad.Text = "";
			lblSlad.Refresh();
			DajNagObEw();
		}

		private void DajNagObEw()
		{
			// Clears the table first so a repeated load does not leave old group rows next to the
			// new ones; the binding source feeds these rows to the group list.
			dsxSlKth.XNagObEw.Clear();

			Infra.XInfra.XNagObEw.DajWszystkoSingleTableKategoria(dsxSlKth, 'K');
		}

		private void cbSySlow_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedValue is null when no group is selected, for example when the list is empty;
			// in that case both pickers are disabled.
			if (cbSySlow.SelectedValue != null)
			{
				this.cbxSyKthOd.Enabled = true;
				this.cbxSyKthOd._FiltrSySlow = cbSySlow.SelectedValue.ToString();
				this.cbxSyKthDo.Enabled = true;
				this.cbxSyKthDo._FiltrSySlow = cbSySlow.SelectedValue.ToString();
			}
			else
			{
				this.cbxSyKthOd.Enabled = false;
				this.cbxSyKthDo.Enabled = false;

			}
		}

		private void btnAnuluj_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (this.cbSySlow.SelectedValue == null)
			{
				MessageBox.Show("Nie wybrano grupy kontrahentów", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			int od = 0;
			int PoKtoDo = 0;

			// A failed parse, such as an empty picker, leaves the value at 0.
			int.TryParse(this.cbxSyKthOd.Text, out od);
			int.TryParse(this.cbxSyKthDo.Text, out PoKtoDo);

			// If both pickers are empty, the range becomes 0..9999999. If only the lower bound is
			// given, for example 200, the upper bound stays 0 and the check below rejects the
			// range. An empty lower bound with an upper bound of 150 gives 0..150.
			if ((od == 0) && (PoKtoDo == 0))
			{
				od = 0;
				PoKtoDo = 9999999;
			}
			else
			{
				if (od > PoKtoDo)
				{
					MessageBox.Show("Niepoprawny przedział kontrahentów", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			KontrahenciExport(od, PoKtoDo);
			Close();
		}

		private void KontrahenciExport(int pKthOd, int pKthDo)
		{
			string MDFLOGIN = FAParGlob.DajObiekt("MDFLOGIN").wartoscParam;
			if (string.IsNullOrEmpty(MDFLOGIN))
			{
				MessageBox.Show("Nie można znaleźć parametru MDFLOGIN. Sprawdź konfigurację.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Parsowanie parametru MDFLOGIN
			// Format: MDFUser|MDFUserPassword|MDFAPIUser|MDFAPIUserPassword
			string[] loginParams = MDFLOGIN.Split('|');
			// Only the first four fields are used; any extra fields are accepted and ignored.
			if (loginParams.Length < 4)
			{
				MessageBox.Show("Niepoprawny format parametru MDFLOGIN. Oczekiwany format: MDFUser|MDFUserPassword|MDFAPIUser|MDFAPIUserPassword", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
							}

			string MDFUser = loginParams[0];
			string MDFUserPassword = loginParams[1];
			string MDFAPIUser = loginParams[2];
			string MDFAPIUserPassword = loginParams[3];

			DataSet dsSlKth = new DataSet();

			// Both bounds are passed as seven-digit zero-padded symbols, so 42 becomes 0000042;
			// 9999999 is the largest such value.
			Infra.XInfra.XSlKth.DajWszystkoDlaPrzedzialuSymboli(dsSlKth, this.cbSySlow.SelectedValue.ToString(), pKthOd.ToString("0000000"), pKthDo.ToString("0000000"));
			foreach (DataRow row in dsSlKth.Tables[0].Rows)
			{
				Infra.XInfra.XSlKth xslkth = Infra.XInfra.XSlKth.DataRow2XSlKth(row);

				lblSlad.Text = "Kontrahent: " + xslkth.syKth;
				// Refresh repaints the label at once, because the loop holds the UI thread until
				// every contractor has been sent.
				lblSlad.Refresh();

				cntrl.KontrahentDoMDF(MDFUser, MDFUserPassword, MDFAPIUser, MDFAPIUserPassword, xslkth);
			}
		}


	}
}
