/*
 * Edits one job: the header fields and the item list, with item changes saved immediately. Dodaj
 * and Modyfikuj set the entity, fill the controls through Wypelnij and show the dialog. Zapisz
 * validates and writes the header, giving a new job its number on the first save. Item buttons
 * first make sure the header is stored, hand the job and item to the controller, then recompute
 * the job value from all items, store it and reload the grid. The zapisane flag, set by any
 * successful header save, decides what the caller gets back, so a job saved before an item edit is
 * returned even if the dialog is closed with Zamknij.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.Standardy.KatalogKth;
using Infra.XInfra;

namespace CRM
{
	/// <summary>
	/// Zlecenie: nagłówek (grupa produktów, daty, płatnik, zapłata, status, waluta, zaliczka, uwagi) i pozycje z dodatkami.
	/// Dodaj zwraca zapisane zlecenie albo null; Modyfikuj zwraca zlecenie (niezmienione po rezygnacji); w podglądzie bez zapisu.
	/// </summary>
	internal class FrmZleceniaDM : Form
	{
		private Uprawnienia upr;
		private CntrlZlecenia cntrl;
		private XOkresy okres;
		private CRMZlecNag ent;
		/// <summary>
		/// nowe stays true until the first successful insert; zapisane becomes true after any
		/// successful header save and stays true.
		/// </summary>
		private bool nowe, zapisane;
		private DSCRMGrupyProduktow dsGrupy = new DSCRMGrupyProduktow();
		private DSCRMStatusyRealizacji dsStatusy = new DSCRMStatusyRealizacji();
		/// <summary>
		/// Replaced with a new DataSet on every reload of the items.
		/// </summary>
		private DataSet dsPoz = new DataSet();
		private ComboBox cbGrupa = new ComboBox { Name = "cbGrupa", DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
		private DateTimePicker dtpDataZlec = new DateTimePicker { Name = "dtpDataZlec", Format = DateTimePickerFormat.Short, Width = 110 };
		private DateTimePicker dtpDataRealizacji = new DateTimePicker { Name = "dtpDataRealizacji", Format = DateTimePickerFormat.Short, Width = 110 };
		private ComboBox cbSySlow = new ComboBox { Name = "cbSySlow", DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
		private InfraKthCombo cbxSyKth = new InfraKthCombo { Name = "cbxSyKth", Width = 145, DataType = typeof(Kontrahent), _NazwaPola = "Płatnik", _Wymagane = true, DropDownFormClassName = "Infra.Formy.InfraKthComboForm" };
		private TextBox txtSymbolZaplaty = new TextBox { Name = "txtSymbolZaplaty", Width = 60 };
		private DateTimePicker dtpTerminZaplaty = new DateTimePicker { Name = "dtpTerminZaplaty", Format = DateTimePickerFormat.Short, Width = 110 };
		private ComboBox cbStatus = new ComboBox { Name = "cbStatus", DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
		private TextBox txtWaluta = new TextBox { Name = "txtWaluta", Width = 50 };
		private NumericUpDown nudZaliczka = new NumericUpDown { Name = "nudZaliczka", DecimalPlaces = 2, Maximum = 100000000, Width = 110 };
		private TextBox txtUwagi = new TextBox { Name = "txtUwagi", Width = 400 };
		private TextBox txtUwagiFakt = new TextBox { Name = "txtUwagiFakt", Width = 400 };
		private DataGridView dgPoz = new DataGridView { Name = "dgPoz", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
		private Button btnDodajPoz = new Button { Name = "btnDodajPoz", Text = "Dopisz pozycję", AutoSize = true };
		private Button btnZmienPoz = new Button { Name = "btnZmienPoz", Text = "Zmień pozycję", AutoSize = true };
		private Button btnUsunPoz = new Button { Name = "btnUsunPoz", Text = "Usuń pozycję", AutoSize = true };
		private Button btnDodatki = new Button { Name = "btnDodatki", Text = "Dodatek do pozycji", AutoSize = true };
		private Button btnZapisz = new Button { Name = "btnZapisz", Text = "Zapisz" };
		private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

		public FrmZleceniaDM(Uprawnienia upr, CntrlZlecenia cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			ClientSize = new Size(820, 600);
			StartPosition = FormStartPosition.CenterParent;
			TableLayoutPanel nag = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
			// Each call adds one label and one panel; with two columns, that fills exactly one row
			// of the header table.
			void Wiersz(string etykieta, params Control[] c)
			{
				nag.Controls.Add(new Label { Text = etykieta, AutoSize = true, Anchor = AnchorStyles.Left });
				FlowLayoutPanel p = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
				p.Controls.AddRange(c);
				nag.Controls.Add(p);
			}
			Wiersz("Grupa produktów", cbGrupa);
			Wiersz("Data zlecenia / realizacji", dtpDataZlec, dtpDataRealizacji);
			Wiersz("Płatnik", cbSySlow, cbxSyKth);
			Wiersz("Sposób zapłaty / termin", txtSymbolZaplaty, dtpTerminZaplaty);
			Wiersz("Status", cbStatus);
			Wiersz("Waluta / zaliczka", txtWaluta, nudZaliczka);
			Wiersz("Uwagi", txtUwagi);
			Wiersz("Uwagi do faktury", txtUwagiFakt);
			FlowLayoutPanel pozPrzyciski = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
			pozPrzyciski.Controls.AddRange(new Control[] { btnDodajPoz, btnZmienPoz, btnUsunPoz, btnDodatki });
			FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			przyciski.Controls.AddRange(new Control[] { btnZamknij, btnZapisz });
			Controls.Add(dgPoz);
			Controls.Add(pozPrzyciski);
			Controls.Add(nag);
			Controls.Add(przyciski);
			CancelButton = btnZamknij;
			// Choosing a dictionary narrows the contractor combo to that dictionary and reloads
			// its data.
			cbSySlow.SelectedIndexChanged += (s, e) => { if (cbSySlow.SelectedValue != null) { cbxSyKth._FiltrSySlow = cbSySlow.SelectedValue.ToString(); cbxSyKth.PobierzDane(); } };
			cbxSyKth.BtnSzukajClick += (s, e) =>
			{
				// Search works only inside a chosen dictionary.
				if (cbSySlow.SelectedValue == null) return;
				XSlKth k = new CntrlXSlKth(upr, okres).Szukaj(cbSySlow.SelectedValue.ToString(), this);
				if (k != null) cbxSyKth.WybierzKth(k.sySlow, k.syKth);
			};
			btnZapisz.Click += (s, e) => { if (Zapisz()) DialogResult = DialogResult.OK; };
			// The header is saved before the item dialog so a new job already has a number to
			// attach items to; if the save fails, no item dialog opens.
			btnDodajPoz.Click += (s, e) => { if (Zapisz()) { cntrl.crmZlecNag = ent; cntrl.edycja = false; cntrl.DodajPoz(this, false); ZapiszWartosc(); WczytajPozycje(); } };
			btnZmienPoz.Click += (s, e) => { CRMZlecPoz p = BiezacaPozycja(); if (p != null) { cntrl.crmZlecNag = ent; cntrl.crmZlecPoz = p; cntrl.edycja = true; cntrl.ModyfikujPoz(p, this, false); ZapiszWartosc(); WczytajPozycje(); } };
			// Extras go through DodajPoz with true as its last argument; afterwards only the item
			// grid is reloaded.
			btnDodatki.Click += (s, e) => { CRMZlecPoz p = BiezacaPozycja(); if (p != null) { cntrl.crmZlecNag = ent; cntrl.crmZlecPoz = p; cntrl.DodajPoz(this, true); WczytajPozycje(); } };
			btnUsunPoz.Click += (s, e) =>
			{
				CRMZlecPoz p = BiezacaPozycja();
				if (p == null || OknaDialogowe.Usunac(this) != DialogResult.Yes) return;
				// A failed deletion is reported, but the job value and the grid are still
				// refreshed from the stored items.
				try { p.Usun(); } catch (Exception ex) { OknaDialogowe.UsuniecieNiePowiodloSie(this, ex); }
				ZapiszWartosc();
				WczytajPozycje();
			};
		}

		public CRMZlecNag Dodaj(string pSyJezyka, IWin32Window oknoRodzica)
		{
			nowe = true;
			Text = "Zlecenie - dopisywanie";
			// Defaults for a new job: today's order and delivery dates, payment due in 14 days,
			// currency PLN, zero amounts, and the period of the okres passed in.
			ent = new CRMZlecNag { syJezyka = pSyJezyka, dataZlec = DateTime.Today, dataRealizacji = DateTime.Today, terminZaplaty = DateTime.Today.AddDays(14), syWaluty = "PLN", okresO = okres.okresO, zaliczka = 0, zaplacono = 0, wartoscZlec = 0 };
			Wypelnij(false);
			ShowDialog(oknoRodzica);
			return zapisane ? ent : null;
		}

		public CRMZlecNag Modyfikuj(CRMZlecNag pEnt, bool tylkoPodglad, IWin32Window oknoRodzica)
		{
			ent = pEnt;
			Text = "Zlecenie " + ent.nrZlec + (tylkoPodglad ? " - podgląd" : " - modyfikacja");
			Wypelnij(tylkoPodglad);
			ShowDialog(oknoRodzica);
			// After a save, the job is read again by number so the caller gets the stored values;
			// otherwise the same object is returned.
			return zapisane ? CRMZlecNag.DajObiekt(ent.nrZlec) : pEnt;
		}

		private void Wypelnij(bool tylkoPodglad)
		{
			cntrl.DajGrupyProduktow(dsGrupy);
			// The row with Kod ' RAZEM' is left out of the product group choice.
			DataView grupy = new DataView(dsGrupy.CRMGrupyProduktow) { RowFilter = "Kod <> ' RAZEM'" };
			cbGrupa.DataSource = grupy;
			cbGrupa.DisplayMember = "Nazwa";
			cbGrupa.ValueMember = "Kod";
			cntrl.DajStatusy(dsStatusy);
			cbStatus.DataSource = dsStatusy.CRMStatusyRealizacji;
			cbStatus.DisplayMember = "Nazwa";
			cbStatus.ValueMember = "StatusSymbol";
			DataSet dsSlow = new DataSet();
			XNagObEw.DajWszystkoSingleTableKategoria(dsSlow, 'K');
			cbSySlow.DataSource = dsSlow.Tables["XNagObEw"];
			cbSySlow.DisplayMember = "NzSlow";
			cbSySlow.ValueMember = "SySlow";
			// Combos are bound before any value is selected, because SelectedValue works against
			// the data source; a null value keeps the default selection.
			if (ent.kodGrupyProduktow != null) cbGrupa.SelectedValue = ent.kodGrupyProduktow;
			if (ent.dataZlec.HasValue) dtpDataZlec.Value = ent.dataZlec.Value;
			if (ent.dataRealizacji.HasValue) dtpDataRealizacji.Value = ent.dataRealizacji.Value;
			if (ent.platnikSySlow != null)
			{
				cbSySlow.SelectedValue = ent.platnikSySlow;
				// The contractor is picked after its dictionary has been set in cbSySlow.
				cbxSyKth.WybierzKth(ent.platnikSySlow, ent.platnikSyKth);
			}
			else if (cbSySlow.SelectedValue != null)
				cbxSyKth._FiltrSySlow = cbSySlow.SelectedValue.ToString();
			txtSymbolZaplaty.Text = ent.symbolZaplaty ?? "";
			if (ent.terminZaplaty.HasValue) dtpTerminZaplaty.Value = ent.terminZaplaty.Value;
			if (ent.statusRealizacji != null) cbStatus.SelectedValue = ent.statusRealizacji;
			txtWaluta.Text = ent.syWaluty ?? "PLN";
			nudZaliczka.Value = ent.zaliczka ?? 0;
			txtUwagi.Text = ent.uwagi ?? "";
			txtUwagiFakt.Text = ent.uwagiFakt ?? "";
			btnZapisz.Visible = !tylkoPodglad;
			// Preview mode hides Zapisz and disables all item buttons, so no save path can be
			// reached from the buttons.
			btnDodajPoz.Enabled = btnZmienPoz.Enabled = btnUsunPoz.Enabled = btnDodatki.Enabled = !tylkoPodglad;
			WczytajPozycje();
		}

		private void WczytajPozycje()
		{
			dsPoz = new DataSet();
			// A new job has no number yet, so its item grid stays empty; when no table comes back,
			// the grid gets a null DataSource.
			if (ent.nrZlec != null)
				CRMZlecPoz.DajWszystko(dsPoz, ent.nrZlec);
			dgPoz.DataSource = dsPoz.Tables.Count > 0 ? dsPoz.Tables[0] : null;
		}

		private CRMZlecPoz BiezacaPozycja()
		{
			DataRowView w = dgPoz.CurrentRow?.DataBoundItem as DataRowView;
			if (w == null)
				OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji", "Uwaga!");
			return w == null ? null : CRMZlecPoz.DataRow2CRMZlecPoz(w.Row);
		}

		/// <summary>
		/// Wartość zlecenia z jego pozycji, jak na fakturze ze zleceń: ilość × cena; do ceny netto VAT stawki pozycji (brutto)
		/// </summary>
		private decimal WartoscPozycji()
		{
			decimal wartosc = 0;
			// Items are read again from the stored data, not from the grid.
			foreach (DataRow r in CRMZlecPoz.DajWszystko(new DataSet(), ent.nrZlec).Tables[0].Rows)
			{
				CRMZlecPoz p = CRMZlecPoz.DataRow2CRMZlecPoz(r);
				// Example: quantity 3 at price 10.005 gives 30.015, which rounds half away from
				// zero to 30.02; at a 23% rate, VAT is 6.9046, rounded to 6.90, adding 36.92.
				decimal kwota = Math.Round((p.ilosc ?? 0) * (p.cena ?? 0), 2, MidpointRounding.AwayFromZero);
				// Gross prices get no VAT. Otherwise the rate is looked up by the item's VAT
				// period, or the form's period when the item has none, together with its VAT
				// position.
				XTabVat vat = p.czyCenaBrutto == true ? null : XTabVat.DajObiekt(p.okresOVat ?? okres.okresO, p.pozVat);
				// A missing rate or a negative percentage counts as 0% VAT.
				decimal procVat = vat == null || vat.procVat < 0 ? 0 : (decimal)vat.procVat;
				wartosc += kwota + Math.Round(kwota * procVat / 100, 2, MidpointRounding.AwayFromZero);
			}
			return wartosc;
		}

		/// <summary>Zapisuje wartość zlecenia po zmianie jego pozycji</summary>
		private void ZapiszWartosc()
		{
			ent.wartoscZlec = WartoscPozycji();
			// The whole header is written again, with every field as currently held in ent.
			ent.Modyfikuj();
		}

		/// <summary>Zapisuje nagłówek (nowe zlecenie dostaje kolejny numer); false, gdy dane są niepełne albo zapis się nie udał</summary>
		private bool Zapisz()
		{
			Kontrahent kth = cbxSyKth.Value as Kontrahent;
			// Product group, a contractor with a non-blank symbol, and status are all required.
			if (cbGrupa.SelectedValue == null || kth == null || string.IsNullOrWhiteSpace(kth.SyKth) || cbStatus.SelectedValue == null)
			{
				OknaDialogowe.AsteriskSzablon("Wybierz grupę produktów, płatnika i status zlecenia", "Uwaga!");
				return false;
			}
			// The contractor must exist in the dictionary even when it was chosen from the combo.
			if (!XSlKth.CzyIstnieje(kth.SySlow, kth.SyKth))
			{
				OknaDialogowe.AsteriskSzablon("Brak kontrahenta " + kth.SySlow + " " + kth.SyKth, "Uwaga!");
				return false;
			}
			// The payment method is optional, but a non-blank symbol must name an existing method.
			if (txtSymbolZaplaty.Text.Trim().Length > 0 && XSposobyZaplaty.DajObiekt(txtSymbolZaplaty.Text.Trim()) == null)
			{
				OknaDialogowe.AsteriskSzablon("Brak sposobu zapłaty '" + txtSymbolZaplaty.Text + "'", "Uwaga!");
				return false;
			}
			ent.kodGrupyProduktow = cbGrupa.SelectedValue.ToString();
			ent.dataZlec = dtpDataZlec.Value.Date;
			ent.dataRealizacji = dtpDataRealizacji.Value.Date;
			ent.platnikSySlow = kth.SySlow;
			ent.platnikSyKth = kth.SyKth;
			ent.symbolZaplaty = txtSymbolZaplaty.Text.Trim();
			ent.terminZaplaty = dtpTerminZaplaty.Value.Date;
			ent.statusRealizacji = cbStatus.SelectedValue.ToString();
			// A blank currency becomes PLN; any other value is stored trimmed and upper-cased.
			ent.syWaluty = txtWaluta.Text.Trim().Length == 0 ? "PLN" : txtWaluta.Text.Trim().ToUpper();
			ent.zaliczka = nudZaliczka.Value;
			ent.uwagi = txtUwagi.Text;
			ent.uwagiFakt = txtUwagiFakt.Text;
			// A new job has no items yet, so its value starts at 0.
			ent.wartoscZlec = nowe ? 0 : WartoscPozycji();
			try
			{
				if (nowe)
				{
					ent.nrZlecNumer = CRMZlecNag.DajNastNumer();
					// The job number is the string form of the next numeric value.
					ent.nrZlec = ent.nrZlecNumer.ToString();
					ent.Dopisz();
					// zlecenie dopisane w zamówieniu (FrmZamowDM: Dopisz zlecenie) należy do tego zamówienia
					if (cntrl.crmZamow != null)
						new CRMZamow_Zlec { idZamow = cntrl.crmZamow.idZamow.Value, nrZlec = ent.nrZlec }.Dopisz();
					nowe = false;
				}
				else
					ent.Modyfikuj();
			}
			catch (Exception ex)
			{
				// Number fields are cleared so the next attempt draws a new number; nowe stays
				// true, so that attempt is again an insert.
				if (nowe) { ent.nrZlec = null; ent.nrZlecNumer = null; }
				OknaDialogowe.ErrorSzablon("Zapis zlecenia nie powiódł się", ex);
				return false;
			}
			zapisane = true;
			// Once saved, the title switches to modification, matching the update path taken by
			// later saves.
			Text = "Zlecenie " + ent.nrZlec + " - modyfikacja";
			return true;
		}
	}
}
