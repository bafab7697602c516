/*
 * Modal dialog that collects the sales invoice register and the zero-VAT flag for an invoice. The
 * caller sets the public fields rejestrFaktur, zerowyVAT and walutowy before showing it. Load
 * fills the register list and applies those values, and OK copies the choices back. Closing
 * without OK clears rejestrFaktur, so an empty register tells the caller the dialog was cancelled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace CRM
{
	/// <summary>
	/// Dane faktury wystawianej ze zleceń: rejestr faktur sprzedaży (podpowiedź: rejestrFaktur) i zerowa stawka VAT (podpowiedź:
	/// zerowyVAT; przy fakturze walutowej - walutowy - także do zmiany); rezygnacja zostawia rejestrFaktur pusty
	/// </summary>
	internal class FrmDaneDoFaktury : Form
	{
		private Uprawnienia upr;
		private XOkresy okres;
		public bool zerowyVAT;
		public bool walutowy;
		public string rejestrFaktur = "";
		private ComboBox cbRejestr = new ComboBox { Name = "cbRejestr", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 30), Width = 300 };
		private CheckBox cbZerowyVAT = new CheckBox { Name = "cbZerowyVAT", Text = "Zerowa stawka VAT", Location = new Point(12, 60), AutoSize = true };
		private Button btnOK = new Button { Name = "btnOK", Text = "&OK", Location = new Point(156, 92) };
		private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", Location = new Point(237, 92), DialogResult = DialogResult.Cancel };

		public FrmDaneDoFaktury(Uprawnienia upr, XOkresy okres)
		{
			this.upr = upr;
			this.okres = okres;
			Text = "Dane do faktury";
			ClientSize = new Size(326, 126);
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Controls.AddRange(new Control[] { new Label { Text = "Rejestr faktur", Location = new Point(12, 10), AutoSize = true }, cbRejestr, cbZerowyVAT, btnOK, btnAnuluj });
			AcceptButton = btnOK;
			CancelButton = btnAnuluj;
			// The list is filled on Load rather than in the constructor, so field values the
			// caller sets after construction are applied.
			Load += (s, e) =>
			{
				cbRejestr.DataSource = Faktura.FARejFakt.DajWszystkoSprzedaz(new DataSet()).Tables["FARejFakt"];
				cbRejestr.DisplayMember = "Nazwa";
				cbRejestr.ValueMember = "RejestrFaktur";
				if (!string.IsNullOrEmpty(rejestrFaktur)) cbRejestr.SelectedValue = rejestrFaktur;
				cbZerowyVAT.Checked = zerowyVAT;
				// Zero VAT can be changed only for a foreign-currency invoice or when it is
				// already on; otherwise the box stays disabled and unchecked.
				cbZerowyVAT.Enabled = walutowy || zerowyVAT;
			};
			btnOK.Click += (s, e) =>
			{
				// With no register selected, for example when the list is empty, OK does nothing
				// and the dialog stays open.
				if (cbRejestr.SelectedValue == null) return;
				rejestrFaktur = cbRejestr.SelectedValue.ToString();
				zerowyVAT = cbZerowyVAT.Checked;
				DialogResult = DialogResult.OK;
			};
			FormClosed += (s, e) => { if (DialogResult != DialogResult.OK) rejestrFaktur = ""; };
		}
	}
}
