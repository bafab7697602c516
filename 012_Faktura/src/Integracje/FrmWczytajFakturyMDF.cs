/*
 * Asks for an invoice register, a month and a year, and has the controller fetch the MDF invoices
 * for them. When the form is shown, the month and year fields are preset to the previous month. OK
 * validates the three fields, reads the MDFLOGIN parameter and splits it into four values. It then
 * passes them with the register, month and year to the controller's DajFakturyMDF and closes the
 * form.
 */
using System;
using System.Windows.Forms;
using Infra;
using Infra.Standardy;
using Infra.Standardy.KatalogKth;
using Faktura;



namespace Faktura.Integracje
{
	public partial class FrmWczytajFakturyMDF : System.Windows.Forms.Form
	{

		CntrlIntegracje cntrl;

		internal FrmWczytajFakturyMDF(CntrlIntegracje pCntrl)
		{
			InitializeComponent();
			cntrl = pCntrl;
			this.ifeExtender.ExtendForm(this, null);
		}

		private void FrmWczytajFakturyMDF_Shown(object sender, EventArgs e)
		{
			lblSlad.Text = "";
			lblSlad.Refresh();

			// AddMonths(-1) rolls back into the previous year when needed, so in January the
			// fields get 12 and the previous year.
			tbxMies.Text = DateTime.Today.AddMonths(-1).Month.ToString();
			tbxRok.Text = DateTime.Today.AddMonths(-1).Year.ToString();
		}

		private void btnAnuluj_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			int mieis;
			// Text that does not parse leaves the value at 0, which then fails the range checks
			// below.
			int.TryParse(tbxMies.Text, out mieis);
	
			int rok;
			int.TryParse(tbxRok.Text, out rok);

			// The checks run in order: year, then month, then register. The first failure shows
			// one message and returns without importing anything.
			if ((rok < 2026) || (rok > 2050))
			{
				MessageBox.Show("Błędny rok", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if ((mieis < 1) || (mieis > 12))
			{
				MessageBox.Show("Błędny miesiąc", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (string.IsNullOrEmpty(this.tbxRejestr.Text))
			{
				MessageBox.Show("Błędny rejestr", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			ImportujFaktury(tbxRejestr.Text, mieis,rok);
			Close();
		}

		private void ImportujFaktury(string rejestr, int mies, int rok)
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
			// Fewer than four fields stops the import; any fields after the fourth are ignored.
			if (loginParams.Length < 4)
			{
				MessageBox.Show("Niepoprawny format parametru MDFLOGIN. Oczekiwany format: MDFUser|MDFUserPassword|MDFAPIUser|MDFAPIUserPassword", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
							}

			string MDFUser = loginParams[0];
			string MDFUserPassword = loginParams[1];
			string MDFAPIUser = loginParams[2];
			string MDFAPIUserPassword = loginParams[3];

			cntrl.DajFakturyMDF(MDFUser, MDFUserPassword, MDFAPIUser, MDFAPIUserPassword, rejestr, mies, rok);
		}
	}
}
