/*
 * Asks for one new realisation status to apply to several selected orders at once. Status fills
 * the list from cntrl.DajStatusy, preselects the starting status and shows the dialog; the OK
 * button closes it through its own DialogResult. The chosen StatusSymbol is returned, or the
 * starting status when the dialog is cancelled or nothing is selected. The list of orders is used
 * only for its count in the prompt.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace CRM
{
	/// <summary>
	/// Zmiana statusu wielu zleceń naraz: wybór nowego statusu; zwraca wybrany status albo status początkowy,
	/// gdy okno zamknięto bez OK.
	/// </summary>
	internal class FrmZleceniaStatusGrupowo : Form
	{
		private Uprawnienia upr;
		private CntrlZlecenia cntrl;
		private XOkresy okres;
		private DSCRMStatusyRealizacji ds = new DSCRMStatusyRealizacji();
		private ComboBox cbStatusy = new ComboBox { Name = "cbStatusy", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 36), Width = 300 };
		private Label lblIle = new Label { Name = "lblIle", Location = new Point(12, 12), AutoSize = true };
		private Button btnOK = new Button { Name = "btnOK", Text = "&OK", Location = new Point(156, 70), DialogResult = DialogResult.OK };
		private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", Location = new Point(237, 70), DialogResult = DialogResult.Cancel };

		public FrmZleceniaStatusGrupowo(Uprawnienia upr, CntrlZlecenia cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			Text = "Zmiana statusu zleceń";
			ClientSize = new Size(326, 104);
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Controls.AddRange(new Control[] { lblIle, cbStatusy, btnOK, btnAnuluj });
			AcceptButton = btnOK;
			CancelButton = btnAnuluj;
		}

		public string Status(string statusPocz, ArrayList entArray, IWin32Window oknoRodzica)
		{
			lblIle.Text = "Nowy status " + entArray.Count + " zaznaczonych zleceń:";
			cntrl.DajStatusy(ds);
			cbStatusy.DataSource = ds.CRMStatusyRealizacji;
			cbStatusy.DisplayMember = "Nazwa";
			cbStatusy.ValueMember = "StatusSymbol";
			// A null starting status is matched as an empty symbol.
			cbStatusy.SelectedValue = statusPocz ?? "";
			// Cancel and an empty selection both fall back to statusPocz, so the result can be
			// null only when statusPocz was null.
			if (ShowDialog(oknoRodzica) != DialogResult.OK || cbStatusy.SelectedValue == null)
				return statusPocz;
			return cbStatusy.SelectedValue.ToString();
		}
	}
}
