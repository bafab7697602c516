/*
 * Dialog that sends one HTML e-mail to a contractor. When the controller points to an order, the
 * subject and body are pre-filled with the order's status. Sending takes the sender account from
 * the controller and builds mailer settings from it. The typed body is converted to HTML line
 * breaks, and the mailer returns an error text that is empty on success. Any error keeps the
 * dialog open; only a successful send closes it with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace CRM
{
	/// <summary>
	/// Wysłanie e-maila HTML do kontrahenta z domyślnego konta pocztowego firmy: adresy (rozdzielone '|'),
	/// temat i treść; przy zleceniu temat i treść mówią o jego statusie.
	/// </summary>
	internal class FrmEMail : Form
	{
		private Uprawnienia upr;
		private CntrlEMail cntrl;
		private XOkresy okres;
		private TextBox txtDo = new TextBox { Name = "txtDo", Dock = DockStyle.Fill };
		private TextBox txtTemat = new TextBox { Name = "txtTemat", Dock = DockStyle.Fill };
		private TextBox txtTresc = new TextBox { Name = "txtTresc", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
		private Button btnWyslij = new Button { Name = "btnWyslij", Text = "&Wyślij" };
		private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

		public FrmEMail(Uprawnienia upr, CntrlEMail cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			Text = "E-mail do kontrahenta " + cntrl.sySlow + " " + cntrl.syKth;
			Size = new Size(560, 420);
			StartPosition = FormStartPosition.CenterParent;
			TableLayoutPanel tab = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
			tab.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));
			tab.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			tab.RowStyles.Add(new RowStyle(SizeType.Absolute, 28));
			tab.RowStyles.Add(new RowStyle(SizeType.Absolute, 28));
			tab.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
			tab.Controls.Add(new Label { Text = "Do", AutoSize = true }, 0, 0);
			tab.Controls.Add(txtDo, 1, 0);
			tab.Controls.Add(new Label { Text = "Temat", AutoSize = true }, 0, 1);
			tab.Controls.Add(txtTemat, 1, 1);
			tab.Controls.Add(new Label { Text = "Treść", AutoSize = true }, 0, 2);
			tab.Controls.Add(txtTresc, 1, 2);
			FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
			przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnWyslij });
			Controls.Add(tab);
			Controls.Add(przyciski);
			CancelButton = btnAnuluj;
			// Both conditions are needed: doZlecenia alone does not guarantee that an order header
			// is loaded.
			if (cntrl.doZlecenia && cntrl.crmZlecNag != null)
			{
				CRMStatusyRealizacji status = CRMStatusyRealizacji.DajObiekt(cntrl.crmZlecNag.statusRealizacji);
				txtTemat.Text = "Zlecenie " + cntrl.crmZlecNag.nrZlec;
				// If the status code has no dictionary entry, the raw code is shown instead of its
				// name.
				txtTresc.Text = "Zlecenie " + cntrl.crmZlecNag.nrZlec + " ma status: " + (status == null ? cntrl.crmZlecNag.statusRealizacji : status.nazwa) + ".";
			}
			btnWyslij.Click += btnWyslij_Click;
		}

		private void btnWyslij_Click(object sender, EventArgs e)
		{
			if (txtDo.Text.Trim() == "")
			{
				OknaDialogowe.WarningSzablon("Podaj adres e-mail", "Uwaga", this);
				return;
			}
			XNaszaPoczta nadawca = cntrl.DajNadawce();
			// A missing company mail account is reported as an error and nothing is sent.
			if (nadawca == null)
			{
				OknaDialogowe.ErrorSzablon("Brak konta pocztowego firmy", "Błąd", this);
				return;
			}
			string status;
			try
			{
				// Newlines become <br> because the body is sent as HTML; the subject and body are
				// passed without trimming.
				status = new BriveTra.Mailer(cntrl.DajUstawienia(nadawca)).WyslijEMailHTML(txtDo.Text.Trim(), txtTemat.Text, txtTresc.Text.Replace(Environment.NewLine, "<br>"), "", false);
			}
			catch (Exception ex)
			{
				// An exception becomes the same kind of status text as a mailer error, so both
				// paths share the one message below.
				status = ex.Message;
			}
			// An empty status means success; any other text is shown and the form stays open.
			if (status != "")
			{
				OknaDialogowe.ErrorSzablon("Błąd wysyłki: " + status, "Błąd", this);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
