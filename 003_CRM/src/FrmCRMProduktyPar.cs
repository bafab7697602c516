/*
 * Browser for product parameters, laid out as four linked grids: product groups, products of the
 * current group, parameters of the current product, and their names in languages. Changing the
 * current row in one grid refilters the next through a chain of Filtruj methods. These methods
 * also write the selected codes into cntrl.kodGrupy, cntrl.kodProduktu and cntrl.kod, where the
 * add dialog reads them. All data comes from one typed DataSet filled by cntrl.GetData. After
 * every change the whole set is reloaded and the previous selection is restored by its codes.
 * Szukaj switches on the OK button so the form returns the current parameter.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace CRM
{
	/// <summary>
	/// Parametry produktów: grupy produktów, produkty wybranej grupy, parametry wybranego produktu
	/// (dopisywanie, zmiana, usuwanie) i nazwy wybranego parametru w językach. W trybie wyszukiwania
	/// (Szukaj) przycisk OK zwraca zaznaczony parametr.
	/// </summary>
	public class FrmCRMProduktyPar : Form
	{
		private Uprawnienia upr;
		private CntrlCRMProduktyPar cntrl;
		private XOkresy okres;
		private DSCRMProduktyPar ds = new DSCRMProduktyPar();
		private BindingSource bsGrupy = new BindingSource(), bsProdukty = new BindingSource(), bsPar = new BindingSource(), bsJez = new BindingSource();
		private InfraFlexGrid dgGrupy = new InfraFlexGrid { Name = "dgGrupy", Dock = DockStyle.Fill, AllowEditing = false };
		private InfraFlexGrid dgProdukty = new InfraFlexGrid { Name = "dgProdukty", Dock = DockStyle.Fill, AllowEditing = false };
		private InfraFlexGrid dg = new InfraFlexGrid { Name = "dg", Dock = DockStyle.Fill, AllowEditing = false };
		private InfraFlexGrid dgJez = new InfraFlexGrid { Name = "dgJez", Dock = DockStyle.Fill, AllowEditing = false };
		private InfraForm5Buttons infraForm5Buttons1 = new InfraForm5Buttons { Name = "infraForm5Buttons1", Dock = DockStyle.Left, Width = 400 };
		private Button btnJezDopisz = new Button { Name = "btnJezDopisz", Text = "Dopisz język", Width = 90 };
		private Button btnJezZmien = new Button { Name = "btnJezZmien", Text = "Zmień język", Width = 90 };
		private Button btnJezUsun = new Button { Name = "btnJezUsun", Text = "Usuń język", Width = 90 };
		private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
		private CRMProduktyPar wybrany;

		public FrmCRMProduktyPar(Uprawnienia upr, CntrlCRMProduktyPar cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			Text = "Parametry produktów";
			Size = new Size(1000, 640);
			StartPosition = FormStartPosition.CenterParent;
			TableLayoutPanel tab = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
			tab.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35));
			tab.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65));
			tab.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
			tab.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
			tab.Controls.Add(Ramka("Grupy produktów", dgGrupy), 0, 0);
			tab.Controls.Add(Ramka("Produkty", dgProdukty), 0, 1);
			tab.Controls.Add(Ramka("Parametry produktu", dg), 1, 0);
			FlowLayoutPanel jez = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
			jez.Controls.AddRange(new Control[] { btnJezDopisz, btnJezZmien, btnJezUsun });
			GroupBox ramkaJez = Ramka("Nazwy parametru w językach", dgJez);
			ramkaJez.Controls.Add(jez);
			tab.Controls.Add(ramkaJez, 1, 1);
			Panel dol = new Panel { Dock = DockStyle.Bottom, Height = 28 };
			dol.Controls.AddRange(new Control[] { infraForm5Buttons1, btnZamknij });
			Controls.Add(tab);
			Controls.Add(dol);
			CancelButton = btnZamknij;
			infraForm5Buttons1.BtnOkVisible = false;
			infraForm5Buttons1.BtnDrukuj.Visible = false;
			// One right gates each pair of buttons: the parameter button and the matching language
			// button.
			infraForm5Buttons1.BtnDopisz.Enabled = btnJezDopisz.Enabled = upr.CzyUprawniony("CRM", "SLOWNIKI", "NOWY");
			infraForm5Buttons1.BtnZmien.Enabled = btnJezZmien.Enabled = upr.CzyUprawniony("CRM", "SLOWNIKI", "ZMIANA");
			infraForm5Buttons1.BtnUsun.Enabled = btnJezUsun.Enabled = upr.CzyUprawniony("CRM", "SLOWNIKI", "USUN");
			infraForm5Buttons1.OkClick += (s, e) => { wybrany = Biezacy(); if (wybrany != null) DialogResult = DialogResult.OK; };
			infraForm5Buttons1.DopiszClick += Dopisz_Click;
			infraForm5Buttons1.ZmienClick += Zmien_Click;
			infraForm5Buttons1.UsunClick += Usun_Click;
			btnJezDopisz.Click += JezDopisz_Click;
			btnJezZmien.Click += JezZmien_Click;
			btnJezUsun.Click += JezUsun_Click;
			// Each binding source's CurrentChanged drives the filter of the next level, so moving
			// through groups cascades down to languages.
			bsGrupy.CurrentChanged += (s, e) => FiltrujProdukty();
			bsProdukty.CurrentChanged += (s, e) => FiltrujParametry();
			bsPar.CurrentChanged += (s, e) => FiltrujJezyki();
			// The first load restores the group and product already held in the controller; no
			// parameter is preselected.
			Load += (s, e) => { GetData(cntrl.kodGrupy, cntrl.kodProduktu, null); CntrlXOkresy.ExtendForm(this, okres, true); };
		}

		private static GroupBox Ramka(string opis, Control c)
		{
			GroupBox g = new GroupBox { Text = opis, Dock = DockStyle.Fill };
			g.Controls.Add(c);
			return g;
		}

		/// <summary>Okno wyboru parametru: zwraca parametr wybrany przyciskiem OK albo null.</summary>
		public CRMProduktyPar Szukaj()
		{
			infraForm5Buttons1.BtnOkVisible = true;
			AcceptButton = infraForm5Buttons1.BtnOk;
			// Unlike the other dialogs here, this one is shown without an owner window.
			return ShowDialog() == DialogResult.OK ? wybrany : null;
		}

		/// <summary>
		/// Builds a quoted literal for a filter expression and doubles apostrophes, so A'B becomes
		/// 'A''B'. Null gives '' and so matches only empty codes.
		/// </summary>
		private static string Tekst(string s) { return "'" + (s ?? "").Replace("'", "''") + "'"; }

		private void GetData(string kodGrupy, string kodProduktu, string kod)
		{
			try
			{
				cntrl.GetData(ds);
			}
			catch (Exception ex)
			{
				OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
				return;
			}
			bsGrupy.DataSource = ds.CRMGrupyProduktow;
			bsProdukty.DataSource = ds.CRMProdukty;
			// Parameters use their own DataView, sorted by LpPrezentacji and then Kod. Their
			// filter is set on that view's RowFilter, not on bsPar.Filter.
			bsPar.DataSource = new DataView(ds.CRMProduktyPar, "", "LpPrezentacji, Kod", DataViewRowState.CurrentRows);
			bsJez.DataSource = ds.CRMProduktyParJez;
			dgGrupy.DataSource = bsGrupy;
			dgProdukty.DataSource = bsProdukty;
			dg.DataSource = bsPar;
			dgJez.DataSource = bsJez;
			// If no row index is found (-1), Math.Max falls back to the first group.
			if (kodGrupy != null)
				bsGrupy.Position = Math.Max(0, ds.CRMGrupyProduktow.Rows.IndexOf(ds.CRMGrupyProduktow.FindByKod(kodGrupy)));
			// The filter is applied explicitly, so products match the current group even when no
			// CurrentChanged arrives, and before the product row is searched.
			FiltrujProdukty();
			// The product is searched only among the rows the group filter left visible.
			if (kodProduktu != null)
				UstawNaWierszu(bsProdukty, "KodProduktu", kodProduktu);
			FiltrujParametry();
			if (kod != null)
				UstawNaWierszu(bsPar, "Kod", kod);
			FiltrujJezyki();
		}

		/// <summary>
		/// Scans the visible rows and compares column text. The first match wins; with no match the
		/// position stays unchanged.
		/// </summary>
		private static void UstawNaWierszu(BindingSource bs, string kolumna, string wartosc)
		{
			for (int i = 0; i < bs.Count; i++)
				if (((DataRowView)bs[i])[kolumna].ToString() == wartosc)
				{
					bs.Position = i;
					return;
				}
		}

		private void FiltrujProdukty()
		{
			// With no current group the code becomes null, which Tekst turns into an empty
			// literal.
			cntrl.kodGrupy = bsGrupy.Current is DataRowView g ? g["Kod"].ToString() : null;
			bsProdukty.Filter = "KodGrupy=" + Tekst(cntrl.kodGrupy);
			// Each level calls the next, so one call here refreshes products, parameters and
			// languages.
			FiltrujParametry();
		}

		private void FiltrujParametry()
		{
			// No current product gives "" rather than null, which Dopisz_Click treats as no
			// product chosen.
			cntrl.kodProduktu = bsProdukty.Current is DataRowView p ? p["KodProduktu"].ToString() : "";
			// Filtering is skipped until GetData has set the parameter view as the data source.
			if (bsPar.DataSource is DataView v)
				v.RowFilter = "KodGrupy=" + Tekst(cntrl.kodGrupy) + " and KodProduktu=" + Tekst(cntrl.kodProduktu);
			FiltrujJezyki();
		}

		private void FiltrujJezyki()
		{
			cntrl.kod = bsPar.Current is DataRowView p ? p["Kod"].ToString() : "";
			// Languages filter on all three codes, so only names of the current parameter show.
			bsJez.Filter = "KodGrupy=" + Tekst(cntrl.kodGrupy) + " and KodProduktu=" + Tekst(cntrl.kodProduktu) + " and Kod=" + Tekst(cntrl.kod);
		}

		private CRMProduktyPar Biezacy()
		{
			// Returns an object built from the current parameter row by DataRow2CRMProduktyPar, or
			// null when no row is current.
			return bsPar.Current is DataRowView w ? CRMProduktyPar.DataRow2CRMProduktyPar(w.Row) : null;
		}

		private CRMProduktyParJez BiezacyJezyk()
		{
			return bsJez.Current is DataRowView w ? CRMProduktyParJez.DataRow2CRMProduktyParJez(w.Row) : null;
		}

		private void Dopisz_Click(object sender, EventArgs e)
		{
			// A parameter can be added only for a selected product; cntrl.kodProduktu is empty
			// when no product is current.
			if (string.IsNullOrEmpty(cntrl.kodProduktu))
			{
				OknaDialogowe.WarningSzablon("Wybierz produkt", "Uwaga", this);
				return;
			}
			CRMProduktyPar ent = cntrl.Dodaj(this);
			// The data is reloaded and the new parameter is reselected by its three codes.
			if (ent != null)
				GetData(ent.kodGrupy, ent.kodProduktu, ent.kod);
		}

		private void Zmien_Click(object sender, EventArgs e)
		{
			CRMProduktyPar ent = Biezacy();
			if (ent == null)
				return;
			ent = cntrl.Modyfikuj(ent, this);
			if (ent != null)
				GetData(ent.kodGrupy, ent.kodProduktu, ent.kod);
		}

		private void Usun_Click(object sender, EventArgs e)
		{
			CRMProduktyPar ent = Biezacy();
			if (ent == null || OknaDialogowe.Usunac(this) != DialogResult.Yes)
				return;
			try
			{
				cntrl.Usun(ent);
			}
			catch (Exception ex)
			{
				OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
				return;
			}
			// The deleted parameter no longer exists, so only its group and product are
			// reselected.
			GetData(ent.kodGrupy, ent.kodProduktu, null);
		}

		private void JezDopisz_Click(object sender, EventArgs e)
		{
			// Language names belong to a parameter, and cntrl.kod is empty when no parameter is
			// current.
			if (string.IsNullOrEmpty(cntrl.kod))
			{
				OknaDialogowe.WarningSzablon("Wybierz parametr", "Uwaga", this);
				return;
			}
			CRMProduktyParJez ent = cntrl.DodajJezyk(this);
			if (ent != null)
				GetData(ent.kodGrupy, ent.kodProduktu, ent.kod);
		}

		private void JezZmien_Click(object sender, EventArgs e)
		{
			CRMProduktyParJez ent = BiezacyJezyk();
			if (ent == null)
				return;
			ent = cntrl.ModyfikujJezyk(ent, this);
			if (ent != null)
				GetData(ent.kodGrupy, ent.kodProduktu, ent.kod);
		}

		private void JezUsun_Click(object sender, EventArgs e)
		{
			CRMProduktyParJez ent = BiezacyJezyk();
			if (ent == null || OknaDialogowe.Usunac(this) != DialogResult.Yes)
				return;
			try
			{
				// Language rows are deleted directly on the object, not through the controller.
				ent.Usun();
			}
			catch (Exception ex)
			{
				OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
				return;
			}
			// The reload keeps the same group, product and parameter selected.
			GetData(ent.kodGrupy, ent.kodProduktu, ent.kod);
		}
	}
}
