/*
 * Edits one line item of an order in a modal dialog. Dodaj builds a new item from the order header
 * held in cntrl, and Modyfikuj takes an existing one; both call Wypelnij to bind the product and
 * VAT lists and load the fields before ShowDialog. BtnOK_Click validates the input, copies the
 * controls back into the shared ent field, numbers a new item and saves it. Only a successful save
 * sets DialogResult.OK, which is what lets Dodaj and Modyfikuj return ent instead of null. The
 * nowa flag decides between insert and update and picks the failure message.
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
	/// Pozycja zlecenia (zlecenie: cntrl.crmZlecNag): produkt grupy zlecenia, ilość, cena (netto albo brutto), stawka VAT okresu,
	/// uwagi. Dodaj i Modyfikuj zwracają zapisaną pozycję albo null (rezygnacja).
	/// </summary>
	internal class FrmZleceniaPozDM : Form
	{
		private Uprawnienia upr;
		private CntrlZlecenia cntrl;
		private XOkresy okres;
		private CRMZlecPoz ent;
		/// <summary>
		/// Set only by Dodaj; it stays false on a fresh form, so Modyfikuj saves with an update.
		/// </summary>
		private bool nowa;
		private ComboBox cbProdukt = new ComboBox { Name = "cbProdukt", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
		private NumericUpDown nudIlosc = new NumericUpDown { Name = "nudIlosc", DecimalPlaces = 3, Maximum = 100000000, Value = 1, Width = 110 };
		private NumericUpDown nudCena = new NumericUpDown { Name = "nudCena", DecimalPlaces = 2, Maximum = 100000000, Width = 110 };
		private CheckBox cbBrutto = new CheckBox { Name = "cbBrutto", Text = "cena brutto", AutoSize = true };
		private ComboBox cbVat = new ComboBox { Name = "cbVat", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
		private TextBox txtUwagi = new TextBox { Name = "txtUwagi", Width = 300 };
		private Button btnOK = new Button { Name = "btnOK", Text = "&OK" };
		private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

		public FrmZleceniaPozDM(Uprawnienia upr, CntrlZlecenia cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			ClientSize = new Size(460, 230);
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			TableLayoutPanel t = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
			void Wiersz(string etykieta, Control c) { t.Controls.Add(new Label { Text = etykieta, AutoSize = true, Anchor = AnchorStyles.Left }); t.Controls.Add(c); }
			Wiersz("Produkt", cbProdukt);
			Wiersz("Ilość", nudIlosc);
			Wiersz("Cena", nudCena);
			Wiersz("", cbBrutto);
			Wiersz("Stawka VAT", cbVat);
			Wiersz("Uwagi", txtUwagi);
			FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
			Controls.Add(t);
			Controls.Add(przyciski);
			AcceptButton = btnOK;
			CancelButton = btnAnuluj;
			btnOK.Click += BtnOK_Click;
			// SelectionChangeCommitted fires only when the operator picks a product, not when
			// Wypelnij sets SelectedValue. Loading an item therefore never replaces its stored VAT
			// rate, while a manual pick copies the product's default rate when it has one.
			cbProdukt.SelectionChangeCommitted += (s, e) =>
			{
				CRMProdukty p = Produkt();
				if (p != null && !string.IsNullOrEmpty(p.pozVat)) cbVat.SelectedValue = p.pozVat;
			};
		}

		public CRMZlecPoz Dodaj(IWin32Window oknoRodzica)
		{
			nowa = true;
			Text = "Pozycja zlecenia " + cntrl.crmZlecNag.nrZlec + " - dopisywanie";
			ent = new CRMZlecPoz { nrZlec = cntrl.crmZlecNag.nrZlec, kodGrupyProduktow = cntrl.crmZlecNag.kodGrupyProduktow, czyCenaBrutto = false };
			Wypelnij();
			return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
		}

		public CRMZlecPoz Modyfikuj(CRMZlecPoz pEnt, IWin32Window oknoRodzica)
		{
			ent = pEnt;
			Text = "Pozycja " + ent.lp + " zlecenia " + ent.nrZlec + " - modyfikacja";
			Wypelnij();
			return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
		}

		private void Wypelnij()
		{
			DataSet ds = CRMProdukty.DajWszystko(new DataSet());
			// Only products of the order's product group are offered. Apostrophes are doubled so
			// that a group code containing one still forms a valid filter literal, and a null
			// group filters on an empty code.
			DataView produkty = new DataView(ds.Tables["CRMProdukty"]) { RowFilter = "KodGrupy = '" + (ent.kodGrupyProduktow ?? "").Replace("'", "''") + "'" };
			cbProdukt.DataSource = produkty;
			cbProdukt.DisplayMember = "Nazwa";
			cbProdukt.ValueMember = "KodProduktu";
			cbVat.DataSource = XTabVat.DajWszystkoOkresO(okres.okresO, new DataSet()).Tables["XTabVat"];
			cbVat.DisplayMember = "PozVat";
			cbVat.ValueMember = "PozVat";
			if (ent.kodProduktu != null) cbProdukt.SelectedValue = ent.kodProduktu;
			// A stored rate wins; otherwise the rate of whichever product is selected at this
			// point is used.
			if (ent.pozVat != null) cbVat.SelectedValue = ent.pozVat;
			else if (Produkt()?.pozVat != null) cbVat.SelectedValue = Produkt().pozVat;
			nudIlosc.Value = ent.ilosc ?? 1;
			nudCena.Value = ent.cena ?? 0;
			cbBrutto.Checked = ent.czyCenaBrutto ?? false;
			txtUwagi.Text = ent.uwagi ?? "";
		}

		private CRMProdukty Produkt()
		{
			// Looks the product up by the order's group and the selected code, so every call
			// queries afresh; it returns null when nothing is selected.
			return cbProdukt.SelectedValue == null ? null : CRMProdukty.DajObiekt(ent.kodGrupyProduktow, cbProdukt.SelectedValue.ToString());
		}

		private void BtnOK_Click(object sender, EventArgs e)
		{
			// Both lists are drop-downs, so a missing selection is the only invalid state checked
			// here; quantity and price are bounded by their controls.
			if (cbProdukt.SelectedValue == null || cbVat.SelectedValue == null)
			{
				OknaDialogowe.AsteriskSzablon("Wybierz produkt i stawkę VAT", "Uwaga!");
				return;
			}
			ent.kodProduktu = cbProdukt.SelectedValue.ToString();
			ent.ilosc = nudIlosc.Value;
			ent.cena = nudCena.Value;
			ent.czyCenaBrutto = cbBrutto.Checked;
			// The VAT rate is stored together with the period whose rate list it was picked from.
			ent.okresOVat = okres.okresO;
			ent.pozVat = cbVat.SelectedValue.ToString();
			ent.uwagi = txtUwagi.Text;
			try
			{
				if (nowa)
				{
					DataSet ds = CRMZlecPoz.DajWszystko(new DataSet(), ent.nrZlec);
					// The next line number is one above the highest existing Lp of this order:
					// items 1, 2 and 5 give 6, and an order with no items gives DefaultIfEmpty(0)
					// + 1 = 1.
					ent.lp = ds.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Lp"])).DefaultIfEmpty(0).Max() + 1;
					ent.Dopisz();
				}
				else
					ent.Modyfikuj();
			}
			catch (Exception ex)
			{
				if (nowa) OknaDialogowe.DodawanieNiePowiodloSie(this, ex); else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
				// Returning without setting DialogResult keeps the dialog open, so the operator
				// can correct the input and retry.
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
