/*
 * Shows the status history of one job in a read-only grid; Pokaz loads the history through the
 * controller and opens the dialog only if loading succeeded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace CRM
{
	/// <summary>Historia zmian statusu zlecenia (kiedy, kto, co), od najstarszej.</summary>
	internal class FrmZleceniaHistoria : Form
	{
		private Uprawnienia upr;
		private CntrlZlecenia cntrl;
		private XOkresy okres;
		private DSZleceniaHistoria ds = new DSZleceniaHistoria();
		private InfraFlexGrid dg = new InfraFlexGrid { Name = "dg", Dock = DockStyle.Fill, AllowEditing = false };
		private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };

		public FrmZleceniaHistoria(Uprawnienia upr, CntrlZlecenia cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			Size = new Size(700, 400);
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(dg);
			Controls.Add(btnZamknij);
			CancelButton = btnZamknij;
		}

		public void Pokaz(string nrZlec, IWin32Window oknoRodzica)
		{
			Text = "Historia zlecenia " + nrZlec;
			try
			{
				cntrl.DajHistorie(nrZlec, ds);
			}
			catch (Exception ex)
			{
				// The error is shown over the parent window because this form has not been shown
				// yet, and the dialog is then not opened at all.
				OknaDialogowe.PobranieDanychNiePowiodloSie(oknoRodzica, ex);
				return;
			}
			// The grid is bound only after a successful load, just before the modal dialog opens.
			dg.DataSource = ds.CRMZlecHistoria;
			ShowDialog(oknoRodzica);
		}
	}
}
