/*
 * Lets the user edit translations into a chosen non-Polish language, in one of three modes picked
 * in cmbTrybTlumaczenia: list entries (dgMain), category names (dgKat), or a hosted
 * text-translation window in pnl. cntrl.GetData fills the shared ds, which feeds bdsSource,
 * bdsKategorie and bdsJezyki, and the language combo is built from ds.XJezyki. Both translation
 * columns are edited through txtKomentarz. When it loses focus, a changed value is written through
 * cntrl, the data is reloaded and the grid row is restored. The constructor wires the bindings,
 * Load fills the combo and selects mode 0, and each time the form becomes visible the data is
 * reloaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Infra.Formy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using Wydruki.Prezentacja;
using Wydruki.Podstawy;

using C1.Win.C1FlexGrid;


namespace Infra.NFK
{
	public partial class FrmFkObEwJez : Form, IFormaTlumaczenia
	{
		/// <summary>
		/// Cntrl does data access and updates. SupressKeyEvents(true) is set while the cell editor
		/// has focus or the texts mode is active, and reset when focus leaves.
		/// </summary>
		CntrlFKObEw cntrl;
    	/// <summary>
    	/// Shows the Opis field as notes on NzSlow cells of dgMain. Each reload builds a new one,
    	/// and the previous one is first disabled and disposed.
    	/// </summary>
    	Infra.Formy.CellNoteManager cmgr;
    	Infra.Bezpieczenstwo.Uprawnienia upr;

		/// <summary>
		/// Controller for the text-translation window. It stays null until mode 2 is first selected
		/// and is reused after that.
		/// </summary>
		CntrlXWydrukiWykJez c;
		/// <summary>
		/// Window created by c, embedded in pnl as a borderless child.
		/// </summary>
		Form f;

		/// <summary>
		/// Set while txtKomentarz_Leave runs, so that a nested Leave returns at once. The handler
		/// detaches grids and moves focus, which can raise focus events.
		/// </summary>
		bool exit = false;
		XOkresy okres;

		/// <summary>
		/// Read from item 2 in the constructor, so the item can be re-added after
		/// TlumaczenieTekstowDostepne removes it.
		/// </summary>
		private readonly string tlumaczenieTekstowOpis;

		/// <summary>
		/// Editor text captured on Enter. Escape puts it back.
		/// </summary>
		string starytext="";

		public bool DrukujWidoczny
		{
			get { return btnDrukuj.Visible; }
			set { btnDrukuj.Visible = value; }
		}

		/// <summary>
		/// Text translation counts as available exactly when the mode combo has three items.
		/// Removing it first moves a selection at index 2 back to 0, which raises the mode change
		/// handler and switches the form to list mode.
		/// </summary>
		public bool TlumaczenieTekstowDostepne
		{
			get { return cmbTrybTlumaczenia.Items.Count == 3; }
			set
			{
				if (value && !TlumaczenieTekstowDostepne)
					cmbTrybTlumaczenia.Items.Add(tlumaczenieTekstowOpis);
				else if (!value && TlumaczenieTekstowDostepne)
				{
					if (cmbTrybTlumaczenia.SelectedIndex == 2)
						cmbTrybTlumaczenia.SelectedIndex = 0;
					// Runs only when value is false and the item is present.
					cmbTrybTlumaczenia.Items.RemoveAt(2);
				}
			}
		}

		/// <summary>
		/// Holds a language set before the form is created. Load passes it to InitCmbJezyki.
		/// </summary>
		string jezykPoczatkowy = String.Empty;
		public string Jezyk
		{
			// Before creation this returns the stored value. After creation it returns the
			// selected symbol, or null if the combo has no items.
			get
			{
				string result = null;
				
				if (!this.Created)
					result = jezykPoczatkowy;
				else if (cmbJezyki.Items.Count > 0)
					result = (string)cmbJezyki.SelectedItem;

				return result;
			}
			set
			{
				// After creation, the combo text is set only when the value differs from the
				// current one, so no redundant selection-change reload happens. Any exception from
				// setting the text is ignored.
				if (!this.Created)
					jezykPoczatkowy = value;
				else if (value != Jezyk)
				{
					try
					{
						cmbJezyki.Text = value;
					}
					catch { };
				}
			}
		}

		internal FrmFkObEwJez(BindingSource bds, DSFKObEw ds, CntrlFKObEw cntrl, Uprawnienia upr, XOkresy okres)
		{
			this.InitializeComponent();
			this.okres = okres;

			Narzedzia.PoprawUlozenieToolStrip(this.toolStripContainer1.TopToolStripPanel);
			// Replaces the designer's binding source with the caller's. The grid and the navigator
			// therefore share the caller's position, filter and sort.
			this.bdsSource = bds;
            this.bdsKategorie.DataSource = ds;
			this.dgMain.DataSource = this.bdsSource;
            this.dgKat.DataSource = this.bdsKategorie;

			// Must run before anything can remove item 2 from the mode combo.
			this.tlumaczenieTekstowOpis = (string)cmbTrybTlumaczenia.Items[2];

			this.infraBindingNavigator1.BindingSource = this.bdsSource;
			this.infraWordExcelToolStrip1._Grid = dgMain;
			this.filterCheckBox1.Grid = dgMain;
			this.bdsSource.CurrentChanged += new EventHandler(bdsFKObEw_CurrentChanged);

			this.bdsJezyki.DataSource = ds;

			this.ds = ds;

			this.cntrl = cntrl;
			this.upr = upr;

      		// Both translation columns share one editor, so the Enter, Leave and Escape handlers
      		// branch on the mode to know which grid is being edited.
      		dgMain.Cols["NzSlowJez"].Editor = txtKomentarz;
            dgKat.Cols["NazwaJez"].Editor = txtKomentarz;
			// Overrides the designer's 512-character limit.
			txtKomentarz.MaxLength = 35;

			txtKomentarz.Multiline = true;
			txtKomentarz.BorderStyle = BorderStyle.None;

			// Without the update permission, both grids are read-only and the editor is never
			// opened.
			if (!upr.CzyUprawniony("FK", "SLOW", "OBEWJEZ", "AKTUALIZACJA"))
			{
				dgKat.AllowEditing = false;
				dgMain.AllowEditing = false;
			}

			if (!upr.CzyUprawniony("FK", "SLOW", "OBEW", "DRUKUJ"))
			{
				btnDrukuj.Enabled = false;
			}
		}


		/// <summary>
		/// Jezyk is read before the reload, so the current selection survives the rebuild of the
		/// combo.
		/// </summary>
		public void OdswiezJezyki(string wybranyJezyk)
		{

			string starywybor = Jezyk; // zapamietuj wybrany obiekt
			GetData();
			InitCmbJezyki(starywybor);
		}


		/// <summary>
		/// Loads ds for the language currently in the combo text. The sort goes on bdsSource, which
		/// is the caller's binding source. The note manager is rebuilt because the grid rows have
		/// been replaced.
		/// </summary>
		private void GetData()
		{
			cntrl.GetData(this.ds, cmbJezyki.Text);
			this.bdsSource.Sort = "LpPrezentacji ASC";

			if (this.cmgr != null)
			{
				cmgr.Enabled = false;
				cmgr.Dispose();
			}
			this.cmgr = new CellNoteManager(this.dgMain, "Opis", "NzSlow");
		}


		/// <summary>
		/// Adds every XJezyki symbol except PL, compared upper-cased, so pl is skipped too. An
		/// empty selectedItem selects the first entry. Setting the selection raises
		/// cmbJezyki_SelectedIndexChanged, which reloads the data.
		/// </summary>
		private void InitCmbJezyki(string selectedItem)
		{
			cmbJezyki.Items.Clear();
			for (int i = 0; i < ds.XJezyki.Rows.Count; i++)
				if (ds.XJezyki[i].SyJezyka.ToUpper() != "PL")
					cmbJezyki.Items.Add(ds.XJezyki[i].SyJezyka);

			if (selectedItem != "")
				cmbJezyki.Text = selectedItem;
			else
				cmbJezyki.SelectedIndex = 0;
		}


		/// <summary>
		/// Called after a grid has been detached and reattached in txtKomentarz_Leave. It puts back
		/// the column captions and rebuilds the note manager on the new rows.
		/// </summary>
		private void RestoreGrids()
		{
			this.dgMain.Cols["SySlow"].Caption = "Symbol";
			this.dgMain.Cols["NzSlow"].Caption = "Nazwa";
			this.dgMain.Cols["NzSlowJez"].Caption = "Tłumaczenie";
			this.dgKat.Cols["Kategoria"].Caption = "Symbol";
			this.dgKat.Cols["NazwaPL"].Caption = "Nazwa kategori";
			this.dgKat.Cols["NazwaJez"].Caption = "Tłumaczenie";


			if (this.cmgr != null)
			{
				cmgr.Enabled = false;
				cmgr.Dispose();
			}
			this.cmgr = new CellNoteManager(this.dgMain, "Opis", "NzSlow");
		}


		/// <summary>
		/// Raised after the language dictionary closes and before the data is reloaded.
		/// </summary>
		public event EventHandler ZmianaListyJezykow;
		protected virtual void OnZmianaJezyka(EventArgs e)
		{
			if (this.ZmianaJezyka != null)
			{
				this.ZmianaJezyka(this, e);
			}
		}
    
		protected virtual void OnZmianaListyJezykow(EventArgs e)
		{
			if (this.ZmianaListyJezykow != null)
			{
				this.ZmianaListyJezykow(this, e);
			}
		}
		public event EventHandler ZmianaJezyka;

		#region Form Events

		/// <summary>
		/// Setting SelectedIndex to 0 raises the mode change handler, which sets up list mode. The
		/// status labels are filled for whatever row is current at load.
		/// </summary>
		private void FrmFkObEwJez_Load(object sender, EventArgs e)
		{
			this.InitCmbJezyki(jezykPoczatkowy);
			this.bdsFKObEw_CurrentChanged(null, null);

			cmbTrybTlumaczenia.SelectedIndex = 0;
		}


		/// <summary>
		/// Fills the status bar with the user description and timestamp for the last change and for
		/// creation of the current row. If there is no current row, or the cast fails, both labels
		/// show "(brak)".
		/// </summary>
		private void bdsFKObEw_CurrentChanged(object sender, System.EventArgs e)
		{
			DSFKObEw.FKObEwRow row = null;

			if (this.bdsSource.Current != null)
			{
				try
				{
					row = (DSFKObEw.FKObEwRow)((System.Data.DataRowView)this.bdsSource.Current).Row;
				}
				catch
				{

				}
			}

			if (row != null)
			{

				this.lblAktualizacjaOperatorDataCzas.Text = this.upr.DajOpisUzytkownika(row.Oper) + " " + row.DataCzas.ToString();
				this.lblZalozenieOperatorDataCzas.Text = this.upr.DajOpisUzytkownika(row.OperZaloz) + " " + row.DataCzasZaloz.ToString();
			}
			else
			{
				this.lblAktualizacjaOperatorDataCzas.Text = "(brak)";
				this.lblZalozenieOperatorDataCzas.Text = "(brak)";
			}
		}


		private void btnJezyki_Click(object sender, EventArgs e)
		{
			// Opens the language dictionary search with this form as owner. A returned language
			// becomes the new selection. Otherwise the previous selection is kept.
			XJezyki jezyk = CntrlXJezyki.DajUchwyt(upr, okres).Szukaj(this);
			string starywybor = Jezyk; // zapamietuj wybrany obiekt

			OnZmianaListyJezykow(EventArgs.Empty);
			GetData();

			if (jezyk != null)
				starywybor = jezyk.syJezyka;   // ustaw na nowo wybrany
			InitCmbJezyki(starywybor);
		}


		private void FrmFkObEwJez_Shown(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Reloads every time the form is shown. Hiding it clears the grid filter.
		/// </summary>
		private void FrmFkObEwJez_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				this.GetData();

				if (cmbTrybTlumaczenia.SelectedIndex == 0)
				{
					if (this.cmgr != null)
					{
						cmgr.Enabled = false;
						cmgr.Dispose();
					}
					this.cmgr = new CellNoteManager(this.dgMain, "Opis", "NzSlow");
				}
			}
			else 
				filterCheckBox1.Checked = false;
		}
		#endregion Form Events

		#region Tabela Wykazów tłumaczenie,kategorie i  tabela tłumaczenie kategorii
		private void cmbTrybTlumaczenia_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The filter and key suppression are reset first, so no mode inherits them from the
			// previous one.
			this.filterCheckBox1.Checked = false;
			cntrl.SupressKeyEvents(false);

			switch (this.cmbTrybTlumaczenia.SelectedIndex)
			{
				// tłumaczenie wykazu///////////////////////////////////////
				case 0:
					this.pnl.Visible = false;

					this.dgKat.Visible = false;
					this.dgMain.Visible = true;

					this.infraBindingNavigator1.Enabled = true;
					this.infraBindingNavigator1.BindingSource = this.bdsSource;

					this.filterCheckBox1.Enabled = true;
					this.filterCheckBox1.Checked = false;
					this.filterCheckBox1.Grid = this.dgMain;

					this.infraWordExcelToolStrip1.Enabled = true;
					this.infraWordExcelToolStrip1._Grid = this.dgMain;

					if (!upr.CzyUprawniony("FK", "SLOW", "OBEW", "DRUKUJ"))
						btnDrukuj.Enabled = false;
					else
						btnDrukuj.Enabled = true;
					try
					{
						if (this.cmgr != null)
						{
							cmgr.Enabled = false;
							cmgr.Dispose();
						}
						this.cmgr = new CellNoteManager(this.dgMain, "Opis", "NzSlow");
					}
					catch { }
					break;

				// tłumaczenie nazw kategorii //////////////////////////////
				case 1:
					this.pnl.Visible = false;
					dgMain.Visible = false;
					dgKat.Visible = true;
					// Printing covers only the list, so it is disabled for categories.
					btnDrukuj.Enabled = false;
					this.infraBindingNavigator1.Enabled = true;
					this.infraBindingNavigator1.BindingSource = this.bdsSource;

					this.filterCheckBox1.Enabled = true;
					this.filterCheckBox1.Checked = false;
					this.filterCheckBox1.Grid = this.dgKat;

					this.infraWordExcelToolStrip1.Enabled = true;
					this.infraWordExcelToolStrip1._Grid = this.dgKat;

					try
					{
						this.cmgr.Enabled = false;
					}
					catch { }
					break;


				// tłumaczenie tekstów //////////////////////////////////////
				case 2:
					// Key events stay suppressed for the whole time text mode is active. On the
					// first entry c is still null, so ZmienJezyk throws and the exception is
					// swallowed. The window created below already gets the current language.
					cntrl.SupressKeyEvents(true);
					try
					{
						c.ZmienJezyk(cmbJezyki.Text);
					}
					catch { }

					this.pnl.Visible = true;
					this.dgMain.Visible = false;
					this.dgKat.Visible = false;
					this.btnDrukuj.Enabled = false;

					this.filterCheckBox1.Enabled = false;
					this.infraWordExcelToolStrip1.Enabled = false;
					this.infraBindingNavigator1.Enabled = false;
					try
					{
						this.cmgr.Enabled = false;
					}
					catch { }
					if (c == null)
					{
						c = new CntrlXWydrukiWykJez(upr, "NFK", "FK-SL-OBEW", okres);
						f = c.DajOkno(cmbJezyki.Text);

						// TopLevel must be false before a form can be given a parent control.
						f.TopLevel = false;
						f.FormBorderStyle = FormBorderStyle.None;

						f.Parent = pnl;
						f.Dock = DockStyle.Fill;

						f.Show();
					}
					break;
			}

		}
		#endregion Tabela Wykazów tłumaczenie,kategorie i  tabela tłumaczenie kategorii

		#region Grid Events


		private void dgMain_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
		{
		}


		#endregion Grid Events

		#region Events do tłumaczenia txtKomentarz

		/// <summary>
		/// Copies the current cell into the editor and remembers it. A null cell makes ToString
		/// throw, so the editor starts empty. Key events are suppressed while the editor has focus.
		/// </summary>
		private void txtKomentarz_Enter(object sender, EventArgs e)
		{
			switch (this.cmbTrybTlumaczenia.SelectedIndex)
			{
				case 0:
					try
					{
						this.txtKomentarz.Text = dgMain[dgMain.Row, "NzSlowJez"].ToString();
					}
					catch
					{
						this.txtKomentarz.Text = "";
					}
					this.starytext = txtKomentarz.Text;
					break;

				case 1:
					try
					{
						this.txtKomentarz.Text = dgKat[dgKat.Row, "NazwaJez"].ToString();
					}
					catch
					{
						this.txtKomentarz.Text = "";
					}
					this.starytext = txtKomentarz.Text;
					break;
			}
			cntrl.SupressKeyEvents(true);
		}


		/// <summary>
		/// Writes only when the grid value differs from the editor text. If reading the cell
		/// throws, nieZmieniony stays false and the write goes ahead. Example: a null translation
		/// cell and an empty edit are still written.
		/// </summary>
		private void txtKomentarz_Leave(object sender, EventArgs e)
		{
			if (exit == true)
				return;

			exit = true;

			switch (this.cmbTrybTlumaczenia.SelectedIndex)
			{
				//TŁUMACZENIE WYKAZU 
				case 0:
					try
					{
						bool nieZmieniony = false;

						try
						{
							nieZmieniony = (dgMain[dgMain.Row, "NzSlowJez"].ToString() == this.txtKomentarz.Text);
						}
						catch
						{
						}


						if (!nieZmieniony)
						{
							cntrl.AktualizacjaWykaz(this.cmbJezyki.Text,
								dgMain[dgMain.Row, "SySlow"].ToString(),
								this.txtKomentarz.Text);

							// The row index is saved before the grid is detached and reloaded. If
							// that index is no longer valid, the last row is selected instead.
							int row = dgMain.Row;
							dgMain.DataSource = null;
							GetData();
							dgMain.DataSource = bdsSource;
							RestoreGrids();

							try
							{
								dgMain.Row = row;
							}
							catch
							{
								dgMain.Row = dgMain.Rows.Count - 1;
							}

							this.dgMain.Select();
						}
					}
					catch (Exception err)
					{
						OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, err);
					}

					break;

				//TŁUMACZENIE KATEGORII  
				case 1:

					try
					{
						bool nieZmieniony = false;

						try
						{
							nieZmieniony = (dgKat[dgKat.Row, "NazwaJez"].ToString() == this.txtKomentarz.Text);
						}
						catch
						{
						}


						if (!nieZmieniony)
						{
							// The category key is passed as the first character of Kategoria. An
							// empty symbol throws, and the outer catch shows the failure dialog.
							cntrl.AktualizacjaKategoria(this.cmbJezyki.Text,
								dgKat[dgKat.Row, "Kategoria"].ToString()[0],
								this.txtKomentarz.Text);

							int row = dgKat.Row;
							dgKat.DataSource = null;
							GetData();
							dgKat.DataSource = bdsKategorie;
							RestoreGrids();
							
							try
							{
								dgKat.Row = row;
							}
							catch
							{
								dgKat.Row = dgKat.Rows.Count - 1;
							}

							this.dgKat.Select();
						}
					}
					catch (Exception err)
					{
						OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, err);
					}
					break;
			}


			// Reached in every mode, including 2, because every exception above is caught. The
			// guard and key suppression are therefore always reset.
			cntrl.SupressKeyEvents(false);
			exit = false;
		}


		private void txtKomentarz_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// Escape is handled in txtKomentarz_PreviewKeyDown. This only stops the key press
				// from reaching the editor.
				e.SuppressKeyPress = true;
			}
		}

		#endregion Events do txtKomentarz


		#region Events do Tłumaczenia tekstów

		/// <summary>
		/// A new language reloads the data, notifies subscribers, and retargets the text window if
		/// it exists.
		/// </summary>
		private void cmbJezyki_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.GetData();
			OnZmianaJezyka(EventArgs.Empty);
			if (c != null)
			{
				try
				{
					c.ZmienJezyk(cmbJezyki.Text);
				}
				catch
				{
				}
			}
		}

		#endregion Events do Tłumaczenia tekstów

		#region do drukowania

		private void btnDrukuj_Click(object sender, EventArgs e)
		{
			#region Drukowanie
			// The report definitions are reloaded from resources on every print. Without this, the
			// += below would append the period and language again on each print.
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmFkObEwJez));
			repDetale.ReportDefinition = resources.GetString("repDetale.ReportDefinition");
			repRaportWyboru.ReportDefinition = resources.GetString("repRaportWyboru.ReportDefinition");
			repTabelaNazw.ReportDefinition = resources.GetString("repTabelaNazw.ReportDefinition");
			repTabelaNumerow.ReportDefinition = resources.GetString("repTabelaNumerow.ReportDefinition");
			repTabelaFiltra.ReportDefinition = resources.GetString("repTabelaFiltra.ReportDefinition");

			// The print copy gets the list's filter and sort, so it shows the same rows in the
			// same order. Its data is fetched separately into dsWydruk for the chosen language and
			// period.
			bdsWydruk.Filter = this.bdsSource.Filter;
			dsWydruk.FKObEw.Clear();
			FKObEw.DajDaneDoWydruku(dsWydruk, this.cmbJezyki.Text, this.okres );
			bdsWydruk.DataSource = this.dsWydruk;
			bdsWydruk.DataMember = "FKObEw";
			bdsWydruk.Sort = this.bdsSource.Sort;

			// Maps upper-case column names to the headings the print dialog shows. The same three
			// names are passed as the column list.
			Dictionary<string, string> naglowki = new Dictionary<string, string>();
			naglowki.Add("SYSLOW", "Symbol");
			naglowki.Add("NZSLOW", "Nazwa");
			naglowki.Add("NZSLOWJEZ", "Tłumaczenie");

			using (FrmWydruk frmWydruk = new FrmWydruk(this, this.upr, "NFK", "FK-SL-OBEW", this.repRaportWyboru, null, this.repTabelaNazw, this.repTabelaNumerow, this.repDetale,
					 this.repTabelaFiltra, this.bdsWydruk, naglowki, this.okres, new String[] {"SYSLOW", "NZSLOW", "NZSLOWJEZ"}))
			{
				// Cancelling the print dialog leaves the reports unbound and unchanged.
				if (frmWydruk.Anuluj)
					return;

				repDetale.DataSource.Recordset = bdsWydruk;

				var linia = repRaportWyboru.Fields["Linia1"];
				linia.Text += " " + okres.dataOd.ToShortDateString() + " - " + okres.dataDo.ToShortDateString();

				if (this.cmbJezyki.Text.ToUpper() != "PL")
				{
					linia = repRaportWyboru.Fields["Linia2"];
					linia.Text += " " + ds.XJezyki.FindBySyJezyka(this.cmbJezyki.Text).Nazwa;
				}
				else
					repRaportWyboru.Fields["Linia2"].Visible = false;

				frmWydruk.PokazSlownik();
			}
			#endregion
		}
		#endregion

		#region Przycisk odśwież

		/// <summary>
		/// Positions are restored by index, not by record. If rows were added or removed, the
		/// cursor can land on a different record. The language combo is then rebuilt around the
		/// current language.
		/// </summary>
		private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
		{
			int pos1 = this.bdsSource.Position;
			int pos2 = this.bdsJezyki.Position;
			
			this.GetData();

			this.bdsSource.Position = pos1;
			this.bdsJezyki.Position = pos2;

			string wybranyJezyk = cmbJezyki.Text;
			this.InitCmbJezyki(wybranyJezyk);

		}

		internal void UncheckFilter()
		{
			this.filterCheckBox1.Checked = false;
		}

		#endregion Przycisk odśwież


		/// <summary>
		/// Escape puts back the text captured on Enter and moves focus to the grid. The resulting
		/// Leave finds the text equal to the cell, so nothing is written unless the cell was null.
		/// </summary>
		private void txtKomentarz_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.txtKomentarz.Text = starytext;
				switch (this.cmbTrybTlumaczenia.SelectedIndex)
				{
					case 0: this.dgMain.Select(); break;
					case 1: this.dgKat.Select(); break;
				}
			}
		}

		private void cmbJezyki_KeyDown(object sender, KeyEventArgs e)
		{
			// F5 in the language combo does the same as the dictionary button, but only while the
			// form is enabled.
			if (e.KeyCode == Keys.F5 && this.Enabled)
			{
				btnJezyki_Click(this, EventArgs.Empty);
			}
		}


	}
}
