/*
 * Edits one surcharge or discount of an order line in a modal dialog, following the same steps as
 * the order line editor. Dodaj seeds a new entry from the line held in cntrl.crmZlecPoz, and
 * Modyfikuj takes an existing one. Wypelnij loads the VAT list and the fields, and BtnOK_Click
 * validates, numbers and saves. Both entry points return nothing; the outcome is only in the
 * form's DialogResult, which becomes OK solely after a successful save.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace CRM
{
	/// <summary>
	/// Dodatek (dopłata, rabat) pozycji zlecenia (pozycja: cntrl.crmZlecPoz): nazwa, ilość, cena albo procent, stawka VAT okresu
	/// </summary>
	internal class FrmZleceniaPozDodDM : Form
	{
		private Uprawnienia upr;
		private CntrlZlecenia cntrl;
		private XOkresy okres;
		private CRMZlecPozDodatki ent;
		private bool nowy;
		private TextBox txtPozycja = new TextBox { Name = "txtPozycja", Width = 300 };
		private NumericUpDown nudIlosc = new NumericUpDown { Name = "nudIlosc", DecimalPlaces = 3, Maximum = 100000000, Value = 1, Width = 110 };
		/// <summary>
		/// Unlike the line price, this field accepts negative values, so a discount can be entered
		/// as a negative amount or percentage.
		/// </summary>
		private NumericUpDown nudCenaProcent = new NumericUpDown { Name = "nudCenaProcent", DecimalPlaces = 2, Minimum = -100000000, Maximum = 100000000, Width = 110 };
		private ComboBox cbVat = new ComboBox { Name = "cbVat", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
		private Button btnOK = new Button { Name = "btnOK", Text = "&OK" };
		private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

		public FrmZleceniaPozDodDM(Uprawnienia upr, CntrlZlecenia cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			ClientSize = new Size(460, 180);
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			TableLayoutPanel t = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
			void Wiersz(string etykieta, Control c) { t.Controls.Add(new Label { Text = etykieta, AutoSize = true, Anchor = AnchorStyles.Left }); t.Controls.Add(c); }
			Wiersz("Dodatek", txtPozycja);
			Wiersz("Ilość", nudIlosc);
			Wiersz("Cena / procent", nudCenaProcent);
			Wiersz("Stawka VAT", cbVat);
			FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
			Controls.Add(t);
			Controls.Add(przyciski);
			AcceptButton = btnOK;
			CancelButton = btnAnuluj;
			btnOK.Click += BtnOK_Click;
		}

		public void Dodaj(IWin32Window oknoRodzica)
		{
			nowy = true;
			Text = "Dodatek pozycji " + cntrl.crmZlecPoz.lp + " zlecenia " + cntrl.crmZlecPoz.nrZlec + " - dopisywanie";
			// A new entry inherits the line's VAT rate, which Wypelnij then preselects.
			ent = new CRMZlecPozDodatki { nrZlec = cntrl.crmZlecPoz.nrZlec, lp = cntrl.crmZlecPoz.lp, pozVat = cntrl.crmZlecPoz.pozVat };
			Wypelnij();
			ShowDialog(oknoRodzica);
		}

		public void Modyfikuj(CRMZlecPozDodatki pEnt, IWin32Window oknoRodzica)
		{
			ent = pEnt;
			Text = "Dodatek " + ent.nrKol + " pozycji " + ent.lp + " zlecenia " + ent.nrZlec + " - modyfikacja";
			Wypelnij();
			ShowDialog(oknoRodzica);
		}

		private void Wypelnij()
		{
			cbVat.DataSource = XTabVat.DajWszystkoOkresO(okres.okresO, new DataSet()).Tables["XTabVat"];
			cbVat.DisplayMember = "PozVat";
			cbVat.ValueMember = "PozVat";
			if (ent.pozVat != null) cbVat.SelectedValue = ent.pozVat;
			txtPozycja.Text = ent.pozycja ?? "";
			nudIlosc.Value = ent.ilosc ?? 1;
			nudCenaProcent.Value = ent.cenaProcent ?? 0;
		}

		private void BtnOK_Click(object sender, EventArgs e)
		{
			// A name made only of spaces counts as empty; the trimmed name is what gets stored.
			if (txtPozycja.Text.Trim().Length == 0 || cbVat.SelectedValue == null)
			{
				OknaDialogowe.AsteriskSzablon("Podaj nazwę dodatku i stawkę VAT", "Uwaga!");
				return;
			}
			ent.pozycja = txtPozycja.Text.Trim();
			ent.ilosc = nudIlosc.Value;
			ent.cenaProcent = nudCenaProcent.Value;
			ent.okresOVat = okres.okresO;
			ent.pozVat = cbVat.SelectedValue.ToString();
			try
			{
				if (nowy)
				{
					DataTable dt = CRMZlecPozDodatki.DajWszystkoDlaNrZlec(ent.nrZlec, null);
					ent.nrKol = dt.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["Lp"]) == ent.lp).Select(r => Convert.ToInt32(r["NrKol"])).DefaultIfEmpty(0).Max() + 1;
					ent.Dopisz();
				}
				else
					ent.Modyfikuj();
			}
			catch (Exception ex)
			{
				if (nowy) OknaDialogowe.DodawanieNiePowiodloSie(this, ex); else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
				// Returning keeps the dialog open for another attempt.
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
