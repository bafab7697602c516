/*
 * Shows a list of WITD decisions, filtered by mode, debtor group and issue period, by filling the
 * typed dataset behind the grid and its binding source. LoadData is the one reload path: filter
 * changes, refresh and most dialogs end by calling it. Two flags guard it: init holds off loading
 * until the form is shown, and loaded keeps the detail panel from reacting while the table is
 * refilled. The mode combo picks the query that fills the table, which extra controls appear and
 * which print branch runs. The current row's NrDec is turned into a decision object for the edit,
 * payment, reminder, instalment and remark dialogs.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Infra.Formy;
using System.Data;
using Infra.Standardy;

using Infra.XInfra;
using Infra.Bezpieczenstwo;


using Infra.Automaty;

using Infra.Mandaty;


namespace Infra.Mandaty.DecyzjeWITD
{
	public partial class FrmDecyzjeWITD : Form
	{
        /// <summary>
        /// Controller handed on to the edit dialog, the printouts and the spreadsheet export; this
        /// form calls nothing on it directly.
        /// </summary>
        CntrlDecyzjeWITD cntrl;
        /// <summary>
        /// Permission and user context: gates the reminder button and supplies the login recorded
        /// on saved titles and e-mail parameters.
        /// </summary>
        Uprawnienia upr;
        XOkresy okres;
        /// <summary>Decyzja, na której okno staje po otwarciu (albo null)</summary>
        MDTDecyzjeWITD decyzja;
        /// <summary>Decyzja wybrana przyciskiem OK</summary>
        public MDTDecyzjeWITD wartosc;
        /// <summary>
        /// Stays false until FrmDecyzje_Shown has set the combos and the end date, so the
        /// ValueChanged and SelectedIndexChanged events raised during that setup do not start a
        /// load.
        /// </summary>
        bool init;
        /// <summary>
        /// False while LoadData clears and refills the table, so bds_CurrentChanged ignores the
        /// position changes this causes; LoadData refreshes the details itself once it is done.
        /// </summary>
        bool loaded;

        /// <summary>
        /// Lista decyzji WITD: tryb (wszystkie, niedostarczone, przeterminowane do upomnienia / tytułu, wstrzymane, odwołania
        /// GITD, sądowe, raty, tytuły), dłużnicy krajowi / zagraniczni, okres wystawienia; zmiana decyzji, wpłaty,
        /// upomnienie, harmonogram rat, uwagi, wydruki i specyfikacje. Z decyzją okno staje na niej po otwarciu.
        /// </summary>
        public FrmDecyzjeWITD(CntrlDecyzjeWITD cntrl, Uprawnienia upr, XOkresy okres, MDTDecyzjeWITD decyzja = null)
            {
            // The decision is only stored here; positioning on it waits until Shown, after the
            // first load.
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
            this.decyzja = decyzja;
            InitializeComponent();
            // New decisions are not created or deleted from this list, so those two buttons are
            // hidden.
            infraForm5Buttons1.BtnDopisz.Visible = false;
            infraForm5Buttons1.BtnUsun.Visible = false;
            }

        /// <summary>Szczegóły bieżącej decyzji pod listą; bez niej pola są puste</summary>
        private void bds_CurrentChanged(object sender, EventArgs e)
            {
            // Skipped during a reload; LoadData calls this handler itself with null arguments when
            // it finishes.
            if (!loaded)
                return;
            DataRowView w = bds.Current as DataRowView;
            DSDecyzjeWITD.MDTDecyzjeWITDRow r = w == null ? null : (DSDecyzjeWITD.MDTDecyzjeWITDRow)w.Row;
            // A missing row or a null reminder cost gives 0, which PokazSzczegoly shows as empty
            // when the row is missing.
            PokazSzczegoly(r, r == null || r.IsKosztUpomnienNull() ? 0 : r.KosztUpomnien);
            }

        /// <summary>Staje na decyzji w liście i pokazuje jej szczegóły z kosztem upomnień</summary>
        private void UstawDecyzje(MDTDecyzjeWITD d, decimal kosztUpomnien)
            {
            // Moves the grid cursor by NrDec. FindByNrDec may return null if the decision is not
            // in the loaded table, and then every detail field is cleared.
            dg._UstawNaWierszu("NrDec", d.nrDec);
            PokazSzczegoly(ds.MDTDecyzjeWITD.FindByNrDec(d.nrDec), kosztUpomnien);
            }

        private void PokazSzczegoly(DSDecyzjeWITD.MDTDecyzjeWITDRow r, decimal kosztUpomnien)
            {
            // The instalment schedule button is enabled only when the row exists and its WskRaty
            // flag is set and true; a null flag counts as no instalments.
            btnRatyHarmonogram.Enabled = r != null && !r.IsWskRatyNull() && r.WskRaty;
            btnWplata.Enabled = r != null;
            txtNrDec.Text = r == null ? "" : r.NrDec;
            // Amounts use the N2 format of the current culture, so 1234.5 shows as 1,234.50 in an
            // English culture; a null column leaves the box empty.
            txtKwotaAkt.Text = r == null || r.IsKwotaDecyzjiAktNull() ? "" : r.KwotaDecyzjiAkt.ToString("N2");
            txtZaplacono.Text = r == null || r.IsZaplaconoNull() ? "" : r.Zaplacono.ToString("N2");
            txtKosztUpomnien.Text = r == null ? "" : kosztUpomnien.ToString("N2");
            txtDoZaplaty.Text = r == null || r.IsDoZaplatyNull() ? "" : r.DoZaplaty.ToString("N2");
            txtTermin.Text = r == null || r.IsTerminPlatnosciNull() ? "" : r.TerminPlatnosci.ToShortDateString();
            }

        /// <summary>Sumy kolumn kwot listy w wierszu pod nią</summary>
        private void bds_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
            {
            // Totals cover every row in the table, not only those the binding source shows, and
            // null amounts add 0.
            decimal kwota = 0, zaplacono = 0, doZaplaty = 0;
            foreach (DSDecyzjeWITD.MDTDecyzjeWITDRow r in ds.MDTDecyzjeWITD.Rows)
                {
                // Deleted rows are skipped because reading their column values throws.
                if (r.RowState == DataRowState.Deleted) continue;
                kwota += r.IsKwotaDecyzjiNull() ? 0 : r.KwotaDecyzji;
                zaplacono += r.IsZaplaconoNull() ? 0 : r.Zaplacono;
                doZaplaty += r.IsDoZaplatyNull() ? 0 : r.DoZaplaty;
                }
            // Writes the totals into row 1 of the separate totals grid, under the matching
            // columns.
            dgTotal[1, "KwotaDecyzji"] = kwota;
            dgTotal[1, "Zaplacono"] = zaplacono;
            dgTotal[1, "DoZaplaty"] = doZaplaty;
            }

		//---------------
		private void LoadData()
		{
			if (!init)
				return;
			// A picker year below 1900 means the dates are not set up yet, so no query is run.
			if (dtpOd.Value.Year < 1900)
				return;
			if (dtpDo.Value.Year < 1900)
				return;

			// Mode-specific controls are reset first and then turned back on only by the cases
			// that need them.
			lblPrzeterminowane.Visible = false;
			dtpNaDzien.Visible = false;
			dg.Cols["Wybrana"].Visible = false;
			btnUpomnienie.Visible = false;

			// The grid row index is kept so the cursor can come back to the same position after
			// the refill.
			int wiersz = dg.Row;

			loaded = false;
			ds.MDTDecyzjeWITD.Clear();

			//decyzje wszystkie
			switch (cmbTryb.SelectedIndex)
			{
				case 0:
					btnUpomnienie.Visible = false;
					dg.Cols["Wybrana"].Visible = false;
					// A disabled date picker passes DateTime.MinValue or MaxValue, so the period
					// has no bound on that side.
					MDTDecyzjeWITD.DajWszystkoFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex); 
					break;

				case 1:
					btnUpomnienie.Visible = false;
					dg.Cols["Wybrana"].Visible = false;
					MDTDecyzjeWITD.DajWszystkoFrmMDTDecyzjeNiedostarczone(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex); 
					break;

				case 2:
					dtpNaDzien.Visible = true;
					lblPrzeterminowane.Visible = true;
					// When the as-of date has not been set, it defaults to the period end date.
					if (dtpNaDzien.Value.Year < 1900) dtpNaDzien.Value = dtpDo.Value;
					dg.Cols["Wybrana"].Visible = true;
					// The reminder button appears only in this mode and only for users granted the
					// new-reminder right.
					btnUpomnienie.Visible = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAWITD", "NOWY");
					MDTDecyzjeWITD.DajPrzeterminowaneUpomFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, dtpNaDzien.Value, cmbDluznicy.SelectedIndex); 
				break;

				case 3:
					dtpNaDzien.Visible = true;
					lblPrzeterminowane.Visible = true;
					if (dtpNaDzien.Value.Year < 1900) dtpNaDzien.Value = dtpDo.Value;
					dg.Cols["Wybrana"].Visible = true;
					btnUpomnienie.Visible = false;
					MDTDecyzjeWITD.DajPrzeterminowaneTytFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, dtpNaDzien.Value, cmbDluznicy.SelectedIndex); 
				break;
				
				case 4:  //wstrzymane
					btnUpomnienie.Visible = false;
					dg.Cols["Wybrana"].Visible = false;
					MDTDecyzjeWITD.DajWstrzymaneFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex); 
				break;

				case 5:
					btnUpomnienie.Visible = false;
					dg.Cols["Wybrana"].Visible = false;
					MDTDecyzjeWITD.DajGITDFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex); 
				break;

				case 6:
					btnUpomnienie.Visible = false;
					dg.Cols["Wybrana"].Visible = false;
					MDTDecyzjeWITD.DajSadFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex); 
				break;

				case 7:
					dg.Cols["Wybrana"].Visible = false;
					btnUpomnienie.Visible = false;
					MDTDecyzjeWITD.DajRatyFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex); 
				break;

				case 8:
					// The selection column is shown here so several titles can be checked and
					// printed together.
					dg.Cols["Wybrana"].Visible = true;
					btnUpomnienie.Visible = false;
					MDTDecyzjeWITD.DajTytulFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex);
				break;
			}
			// Set before the cursor is restored so the final detail refresh is not ignored.
			loaded = true;
			try
			{
				dg.Row = wiersz;
			}
			catch
			{
				// If the old row index can no longer be set after the refill, the cursor goes to
				// the last row.
				dg.Row = dg.Rows.Count - 1;
			}
			bds_CurrentChanged(null, null);
		}

		//------------
		private void infraForm5Buttons1_ZmienClick(object sender, EventArgs e)
		{
			if (bds.Current == null)
			{
				InfraToastNotifier.Ostrzezenie("Nie zaznaczono pozycji", "");
				return;
			}

			// The decision object is read by NrDec, not built from the grid row, so the edit
			// dialog gets the stored version.
			MDTDecyzjeWITD wartosc = MDTDecyzjeWITD.DajObiekt(((DSDecyzjeWITD.MDTDecyzjeWITDRow)(((DataRowView)bds.Current).Row)).NrDec);
			using (FrmDecyzjeWITDDM frm = new FrmDecyzjeWITDDM(cntrl, upr, okres))
			{
				if (frm.Modyfikuj(this, wartosc) == DialogResult.OK)
				{
					MDTDecyzjeWITD decyzja = frm.wartosc;
					// The reload clears the table, so the cursor is then placed on the edited
					// decision by its number.
					LoadData();
					dg._UstawNaWierszu("NrDec", decyzja.nrDec);
				}
			}
			
		}

		//------------
		private void btnRatyHarmonogram_Click(object sender, EventArgs e)
		{
			// The schedule is opened for the number shown in the detail box, which
			// bds_CurrentChanged keeps in step with the current row.
			using (FrmRatyWITDView frm = new FrmRatyWITDView(txtNrDec.Text, okres))
			{
				frm.ShowDialog(this);
			}
		}

		//------------
		private void FrmDecyzje_Shown(object sender, EventArgs e)
		{
			{
				cmbDluznicy.SelectedIndex = 0;
				cmbTryb.SelectedIndex     = 0;

				// Setting this while init is still false raises ValueChanged without loading; init
				// is set next, so the change of dtpOd that follows runs the first load with both
				// dates in place.
				dtpDo.Value      = DateTime.Today;
				init = true;
				dtpOd.Value      = DateTime.Today.AddYears(-1);
				if (this.decyzja != null)
				{
					// FindByNrDec can only find the decision if it lies in the year just loaded.
					// If it does not, the call returns null and the decision is not preset.
					DSDecyzjeWITD.MDTDecyzjeWITDRow wierszDec = ds.MDTDecyzjeWITD.FindByNrDec(decyzja.nrDec);
					if (wierszDec != null)
						UstawDecyzje(decyzja, wierszDec.KosztUpomnien);
				}
			}
		}

		//------------
		private void btnWplata_Click(object sender, EventArgs e) 
		{
			if (bds.Current == null)
			{
				InfraToastNotifier.Ostrzezenie("Nie zaznaczono pozycji", "");
				return;
			}

			// Opens the payment dialog for the current decision; the list is reloaded afterwards
			// whatever the dialog's result, so paid and due amounts refresh.
			using (FrmWplatyWITD frm = new FrmWplatyWITD(MDTDecyzjeWITD.DajObiekt(((DSDecyzjeWITD.MDTDecyzjeWITDRow)(((DataRowView)bds.Current).Row)).NrDec), new CntrlMDTWplatyWITD(upr, okres), upr, okres))
			{
				frm.ShowDialog(this);
			}
			LoadData();
		}
		//--------------
		private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
		{
			LoadData();
		}

		//---------------
		private void dtpOd_ValueChanged(object sender, EventArgs e)
		{
			LoadData();
		}
		//---------------
		private void dtpDo_ValueChanged(object sender, EventArgs e)
		{
			LoadData();
		}
		//---------------
		private void dtpDo_Click(object sender, EventArgs e)
		{
		}
		//---------------
		private void dtpNaDzien_ValueChanged(object sender, EventArgs e)
		{
			LoadData();
		}
		//---------------
		private void btnUpomnienie_Click(object sender, EventArgs e)
		{
			if (bds.Current == null)
				return;
			// The reminder is created for the current row only; the check boxes of the selection
			// column play no part here.
			MDTDecyzjeWITD decyzja = MDTDecyzjeWITD.DajObiekt(((DSDecyzjeWITD.MDTDecyzjeWITDRow)(((DataRowView)bds.Current).Row)).NrDec);
			CntrlMDTUpomnieniaWITD cum = new CntrlMDTUpomnieniaWITD(upr, okres);
			cum.DodajUpomnienie(decyzja, this);
			LoadData();
		}
		//------------------
		private void infraForm5Buttons1_DrukujClick(object sender, EventArgs e)
		{
			// Nothing is printed when the grid holds only its fixed header rows.
			if (dg.Rows.Count == dg.Rows.Fixed)
				return;
			// Stays -1 unless a chooser dialog closes with OK, so a cancelled chooser ends the
			// method.
			int wybrana = -1;
			switch (cmbTryb.SelectedIndex)
			{
				case 0:  // standardowy wydruk
					using (Decyzje.FrmDecyzjeWydrukWybor fm = new Decyzje.FrmDecyzjeWydrukWybor(this.okres))
					{
						if (fm.ShowDialog(this) == DialogResult.OK)
						{
							wybrana = fm.Wynik;
						}
					}

					if (wybrana == -1)
						return;
					switch (wybrana)
					{
						case 0:     // miesięczny
							using (FrmWyborMiesiacaWITD frm = new FrmWyborMiesiacaWITD(dtpOd.Value, okres))
							{
								if (frm.ShowDialog(this) == DialogResult.OK)
								{
									DateTime miesiac = frm.DaneWprowadzoneMiesiac;
									// Any day of the chosen month becomes its first day;
									// AddMonths(1).AddDays(-1) then gives the last day, so a
									// February pick prints from the 1st to the 28th or 29th.
									miesiac = new DateTime(miesiac.Year, miesiac.Month, 1);
									using (FrmDecyzjeWITDWydruk raport = new FrmDecyzjeWITDWydruk(upr, cntrl, okres))
									{
										raport.PokazWydruk(this, miesiac, miesiac.AddMonths(1).AddDays(-1));
									}
								}
							}
							break;
						case 1:     // decyzje w okresie
							using (FrmDecyzjeWITDOkresWydruk raport = new FrmDecyzjeWITDOkresWydruk(upr, cntrl, okres))
							{
								raport.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
							}
							break;
						case 2:     // decyzje niezapłacone w okresie
							using (FrmDecyzjeWITDNiezapOkresWydruk raport = new FrmDecyzjeWITDNiezapOkresWydruk(upr, cntrl, okres))
							{
								raport.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
							}
							break;
					}
				break;
		
				case 1:    // decyzje niedostarczone
					using (FrmDecyzjeWITDNiedostarczoneWydruk frm = new FrmDecyzjeWITDNiedostarczoneWydruk(upr, cntrl, okres))
					{
						frm.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
					}
					break;

				case 2:    // upomnienia
					using (FrmWydrukWITDWybor frm = new FrmWydrukWITDWybor(this.okres))
					{
						if (frm.ShowDialog(this) == DialogResult.OK)
						{
    						wybrana = frm.Wynik;
						}
					}
					if (wybrana == -1)
						return;

					if (wybrana == 0)
						using (FrmDecyzjeWITDWymagalneKrajWydruk raport = new FrmDecyzjeWITDWymagalneKrajWydruk(upr, cntrl, okres))
						{
							// The domestic variant also gets the loaded dataset; the foreign one
							// below gets only the dates.
							raport.PokazWydruk(this, dtpOd.Value, dtpDo.Value, dtpNaDzien.Value, ds);
						}

					if (wybrana == 1)
						using (FrmDecyzjeWITDWymagalneZagrWydruk raport = new FrmDecyzjeWITDWymagalneZagrWydruk(upr, cntrl, okres))
						{
							raport.PokazWydruk(this, dtpOd.Value, dtpDo.Value, dtpNaDzien.Value);
						}

					if (wybrana == 2) // zaznaczone upomnienia
					{
						DSMDTUpomnieniaWITDWydruk dsum = new DSMDTUpomnieniaWITDWydruk();
						for (
								int key =  dg.Rows.Fixed;
								key < dg.Rows.Count;
								key++)
							{
								// Both cells are compared as text with true.ToString(), so a row
								// counts only when its selection and its reminder flag both read
								// as true.
								if (dg[key, "Wybrana"             ].ToString() == true.ToString() &&
								    dg[key, "Upomnienie"          ].ToString() == true.ToString())
								{
									// For each such row the active reminder of the decision is
									// looked up and its print data is appended to dsum.
									MDTUpomnieniaWITD.DajPojedynczeUpomnienieWydruk(dsum, MDTUpomnieniaWITD.DajAktywneUpomnienie(dg[key, "NrDec"].ToString()).nrUpomnienia, okres);
							}
						}
						// If no checked row had a reminder, no print form is opened.
						if (dsum.MDTUpomnieniaWITD.Count == 0)
							return;
						FrmMDTUpomnieniaWITDWydruk frmum = new FrmMDTUpomnieniaWITDWydruk(upr, okres);
						frmum.DrukujUpomnienia(dsum, this);
					}
				break;

				case 3:
					using (FrmDecyzjeWITDWymTytKrajWydruk raport = new FrmDecyzjeWITDWymTytKrajWydruk(upr, cntrl, okres))
					{
						raport.PokazWydruk(this, dtpOd.Value, dtpDo.Value, dtpNaDzien.Value, ds);
					}
					break;

			    case 5:
					using (FrmDecyzjeWITDOdwOkresWydruk raport = new FrmDecyzjeWITDOdwOkresWydruk(upr, cntrl, okres))
						{
							raport.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
						}
					break;
				case 6:
					using (FrmDecyzjeWITDSkargiOkresWydruk raport = new FrmDecyzjeWITDSkargiOkresWydruk(upr, cntrl, okres))
					{
						raport.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
					}
					break;

				case 7:
					using (FrmDecyzjeWITDRatyOkresWydruk raport = new FrmDecyzjeWITDRatyOkresWydruk(upr, cntrl, okres))
					{
						raport.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
					}
					break;

				case 8: // tytuł
					using (FrmWydrukTytulyWITDWybor frm = new FrmWydrukTytulyWITDWybor(this.okres))
					{
						if (frm.ShowDialog(this) == DialogResult.OK)
						{
    						wybrana = frm.Wynik;
						}
					}
					if (wybrana == -1)
						return;

					if (wybrana == 0)
						using (FrmTytulyWITDWydruk raport = new FrmTytulyWITDWydruk(this.upr, this.cntrl, okres))
						{
							raport.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
						}

					if (wybrana == 1) // zaznaczone tytuły
					{
						for (
								int key =  dg.Rows.Fixed;
								key < dg.Rows.Count;
								key++)
							{
								// Each checked row with the title flag is printed separately
								// through DrukujTytul, one after another.
								if (dg[key, "Wybrana"             ].ToString() == true.ToString() &&
								    dg[key, "WskTytul"            ].ToString() == true.ToString())
							{
		 					    	this.DrukujTytul(MDTDecyzjeWITD.DajObiekt(dg[key, "NrDec"].ToString()));
							}
						}
					}

					break;

				// The withheld mode has no printout.
				case 4:
					break;
			}
		}

		public void DrukujTytul(MDTDecyzjeWITD decyzja)
		{
			// Global parameter read as text with "False" as the default; only a case-insensitive
			// "true" enables the electronic path below.
			string appEPOD = MDTParGlob.DajWartoscParametru("01TytEPOD_", false.ToString());
			MDTTytulyWITD tytul = MDTTytulyWITD.DajObiekt(decyzja.nrDec);
			if (tytul != null)
			{
				string doc = "";
				// Only stored documents shorter than 100 bytes are decoded as ASCII to look for
				// the marker prefix; longer ones keep doc empty and go to the file path.
				if (tytul.dokument != null &&
					tytul.dokument.Length > 0 && 
					tytul.dokument.Length < 100)
					try
					{
						doc = System.Text.Encoding.ASCII.GetString(tytul.dokument);
					}
					catch
					{}
				// With the flag on and a stored marker starting with "eTW", the title is shown in
				// the TW1 form instead of as a file.
				if (appEPOD.ToLower() == true.ToString().ToLower() && doc != null && doc.StartsWith("eTW"))
				{
					TW1FormWITD frmTW1 = new TW1FormWITD();
					frmTW1.FillTW1(decyzja, this.upr, this, okres, null);
				}
				else
				{

					// The stored bytes are written to tytul.pdf in the temp folder, replacing any
					// file already there.
					System.IO.FileInfo fileInfo = new System.IO.FileInfo(System.IO.Path.GetTempPath() + "\\tytul.pdf");
					if (fileInfo.Exists)
						fileInfo.Delete();
					System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fileInfo.Create());
					bw.Write(tytul.dokument);
					bw.Close();

					// The viewer path is read from a registry key under HKEY_CLASSES_ROOT and the
					// call waits until that process exits, so the file can be read back only after
					// the user is done with it.
					System.Diagnostics.Process.Start(
						new System.Diagnostics.ProcessStartInfo(
							(string) Microsoft.Win32.Registry.GetValue(
							"HKEY_CLASSES_ROOT\\Software\\Adobe\\Acrobat\\Exe", 
							null, 
							string.Empty),
							"\"" + fileInfo.FullName + "\"")).WaitForExit();
					
					// The file is read back whole, deleted, and the bytes replace the stored
					// document, so changes made in the viewer are saved with the current login and
					// time.
					System.IO.FileStream fs = fileInfo.OpenRead();
					System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
					byte[] plik = new byte[fs.Length];
					int    numBytes = Convert.ToInt32(fs.Length);
					plik = br.ReadBytes(numBytes);
					br.Close();
					if (fileInfo.Exists)
						fileInfo.Delete();

					tytul.dokument = plik;
					try
					{
						tytul.oper       = upr.Login;
						tytul.dataCzas   = DateTime.Now;
						tytul.Modyfikuj();
					}
					catch (Exception exc)
					{
						// A failed save is reported in a dialog and the method returns normally.
						OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, exc);
					}
				}
			}
			else
			{
				// Without a stored title the TW1 form is opened to fill one for the decision.
				TW1FormWITD frmTW1 = new TW1FormWITD();
				frmTW1.FillTW1(decyzja, this.upr, this, okres, null);

			}

		}

		private void groupBox5_Enter(object sender, EventArgs e)
		{

		}

		private void label15_Click(object sender, EventArgs e)
		{

		}

		private void specyfikacjaKarNałożonychWOkresieelektronicznaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DateTime dateFrom, dateTo;
			string nazwa = "";
			// The target file is chosen first, then the period; cancelling either stops the
			// export.
			if (sfdExcel.ShowDialog(this) == DialogResult.Cancel)
				return;
			nazwa = sfdExcel.FileName;
			using (Decyzje.FrmWyborOkresu fw = new Decyzje.FrmWyborOkresu(dtpOd.Value, dtpDo.Value, okres))
			{
				if (fw.ShowDialog(this) == DialogResult.Cancel)
					return;
				dateFrom = fw.DaneWprowadzoneOkresOd;
				dateTo   = fw.DaneWprowadzoneOkresDo;
			}
			XlsSpecyfikacjaKarNalozonychWITD xls = new XlsSpecyfikacjaKarNalozonychWITD(upr, cntrl);
			// The fourth argument is false here and true in the entry-date variant further down.
			xls.Export(dateFrom, dateTo, nazwa, false, okres);
			InfraToastNotifier.Informacja("Zestawienie wygenerowane pomyślnie", "");
		}

		private void specyfikacjaKarNałożonychWOkresiepapierowaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DateTime dateFrom, dateTo;
			using (Decyzje.FrmWyborOkresu fw = new Decyzje.FrmWyborOkresu(dtpOd.Value, dtpDo.Value, okres))
			{
				if (fw.ShowDialog(this) == DialogResult.Cancel)
					return;
				dateFrom = fw.DaneWprowadzoneOkresOd;
				dateTo   = fw.DaneWprowadzoneOkresDo;
			}

			DSSpecyfikacjaKarNalozonychWITD data = new DSSpecyfikacjaKarNalozonychWITD();
			MDTDecyzjeWITD.DajWszystkoSpecyfikacjaKarNalozonych(dateFrom, dateTo, data);

			// The user's e-mail is kept as a per-login parameter and offered as the prompt's
			// default.
			UtilParams up = UtilParams.DajObiekt(upr.Login, "MDTEMAIL");
			string txt = new FrmTextInputForm("Email", "Proszę podać adres email", false, up == null ? "" : up.wartosc).ShowDialog(this);
			// A null answer means the prompt was cancelled, and no report is shown.
			if (txt == null)
				return;
			// A parameter is created only when none exists; this handler does not write an
			// existing value back.
			if (up == null)
			{
				up = new UtilParams(upr.Login, "MDTEMAIL", txt, upr.Login, DateTime.Now);
				up.Dopisz();
			}

			// The single Params row carries the title with the chosen dates, the user description,
			// the e-mail and a global parameter's text for the report header.
			data.Params.AddParamsRow("Specyfikacja kar nałożonych w drodze decyzji administracyjnych od dnia " + dateFrom.ToShortDateString() + ". do dnia " + dateTo.ToShortDateString() + ". roku *  (wpływ do GFK)", upr.DajOpisUzytkownika(upr.Login), txt, MDTParGlob.DajObiekt("20NumTel_").tekstParam);

			using (FrmSpecyfikacjaKarNalozonychWITD frm = new FrmSpecyfikacjaKarNalozonychWITD(upr, okres))
			{
				frm.PokazRaport(data, this);
			}

		}

		private void specyfikacjaKarNałożonychWOkresieDataWprowadzeniapapierowaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DateTime dateFrom, dateTo;
			using (Decyzje.FrmWyborOkresu fw = new Decyzje.FrmWyborOkresu(dtpOd.Value, dtpDo.Value, okres))
			{
				if (fw.ShowDialog(this) == DialogResult.Cancel)
					return;
				dateFrom = fw.DaneWprowadzoneOkresOd;
				dateTo   = fw.DaneWprowadzoneOkresDo;
			}

			DSSpecyfikacjaKarNalozonychWITD data = new DSSpecyfikacjaKarNalozonychWITD();
			// Same flow as the handler above, but the data is read by entry date rather than by
			// issue date.
			MDTDecyzjeWITD.DajWszystkoSpecyfikacjaKarNalozonychDataWpr(dateFrom, dateTo, data);

			UtilParams up = UtilParams.DajObiekt(upr.Login, "MDTEMAIL");
			string txt = new FrmTextInputForm("Email", "Proszę podać adres email", false, up == null ? "" : up.wartosc).ShowDialog(this);
			if (txt == null)
				return;
			if (up == null)
			{
				up = new UtilParams(upr.Login, "MDTEMAIL", txt, upr.Login, DateTime.Now);
				up.Dopisz();
			}

			data.Params.AddParamsRow("Specyfikacja kar nałożonych w drodze decyzji administracyjnych od dnia " + dateFrom.ToShortDateString() + ". do dnia " + dateTo.ToShortDateString() + ". roku *  (wpływ do GFK)", upr.DajOpisUzytkownika(upr.Login), txt, MDTParGlob.DajObiekt("20NumTel_").tekstParam);

			using (FrmSpecyfikacjaKarNalozonychWITD frm = new FrmSpecyfikacjaKarNalozonychWITD(upr, okres))
			{
				frm.PokazRaport(data, this);
			}
		}

		private void SpecyfikacjaEgzekucjiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DateTime miesiac;
			using (FrmWyborMiesiacaWITD frm = new FrmWyborMiesiacaWITD(dtpOd.Value, okres))
			{
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					miesiac = frm.DaneWprowadzoneMiesiac;
					// The month is reduced to its first day; the report receives a new empty
					// dataset and the user context.
					miesiac = new DateTime(miesiac.Year, miesiac.Month, 1);
					using (FrmSpecyfikacjaEgzekucjiWITDWydruk raport = new FrmSpecyfikacjaEgzekucjiWITDWydruk())
					{
						DSSpecyfikacjaEgzekucjiWITD data = new DSSpecyfikacjaEgzekucjiWITD();
						raport.PokazRaport(miesiac, data, upr, this);
					}
				}
			}
		}

		private void specyfikacjaKarNałożonychWOkresieDataWprowadzeniaelektronicznaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DateTime dateFrom, dateTo;
			string nazwa = "";
			if (sfdExcel.ShowDialog(this) == DialogResult.Cancel)
				return;
			nazwa = sfdExcel.FileName;
			using (Decyzje.FrmWyborOkresu fw = new Decyzje.FrmWyborOkresu(dtpOd.Value, dtpDo.Value, okres))
			{
				if (fw.ShowDialog(this) == DialogResult.Cancel)
					return;
				dateFrom = fw.DaneWprowadzoneOkresOd;
				dateTo   = fw.DaneWprowadzoneOkresDo;
			}
			XlsSpecyfikacjaKarNalozonychWITD xls = new XlsSpecyfikacjaKarNalozonychWITD(upr, cntrl);
			xls.Export(dateFrom, dateTo, nazwa, true, okres);
			InfraToastNotifier.Informacja("Zestawienie wygenerowane pomyślnie", "");
		}

		private
		void infraForm5Buttons1_OkClick(object sender, EventArgs e)
		{
			if (bds.Current == null)
			{
				InfraToastNotifier.Ostrzezenie("Nie zaznaczono pozycji", "");
				return;
			}
			// Used when the form acts as a picker: the caller reads wartosc after the OK result.
			wartosc = MDTDecyzjeWITD.DajObiekt(((DSDecyzjeWITD.MDTDecyzjeWITDRow)(((DataRowView)bds.Current).Row)).NrDec);
			DialogResult = DialogResult.OK;
			Close();
		}

		//---------------
		private void dg_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Uses the grid's current row, not the row in the event arguments.
			MDTDecyzjeWITD decyzja = MDTDecyzjeWITD.DajObiekt(dg[dg.Row, "NrDec"].ToString());
			Dictionary<string,string> teksty = new Dictionary<string,string>();
			// Only remarks that are not blank become tabs, each under a fixed caption.
			if (!string.IsNullOrWhiteSpace(decyzja.uwagi))
				teksty.Add("Uwagi", decyzja.uwagi);
			if (!string.IsNullOrWhiteSpace(decyzja.uwagiGITD))
				teksty.Add("Uwagi GITD", decyzja.uwagiGITD);
			if (!string.IsNullOrWhiteSpace(decyzja.uwagiSad))
				teksty.Add("Uwagi sąd", decyzja.uwagiSad);
			if (!string.IsNullOrWhiteSpace(decyzja.uwagiTytul))
				teksty.Add("Uwagi tytuł", decyzja.uwagiTytul);
			if (!string.IsNullOrWhiteSpace(decyzja.uwagiUlga))
				teksty.Add("Uwagi ulga", decyzja.uwagiUlga);
			if (!string.IsNullOrWhiteSpace(decyzja.uwagiUpom))
				teksty.Add("Uwagi upomnienie", decyzja.uwagiUpom);

			// With no remarks at all no dialog is shown.
			if (teksty.Keys.Count > 0)
				using (Formy.FrmTabbedKomentarz frm = new Formy.FrmTabbedKomentarz(teksty))
				{
					frm.ShowDialog(this);
				}
		}

		private void cmbDluznicy_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Moves to the first data row so the reload restores the cursor at the top; the
				// catch covers a grid with no rows to select.
				dg.Row = dg.Rows.Fixed;
			}
			catch
			{}
			LoadData();
		}

		private void chkWszystkieDecyzje_CheckedChanged(object sender, EventArgs e)
		{
			if (chkWszystkieDecyzje.Checked)
			{
				// Disabled pickers make LoadData query without date bounds.
				dtpOd.Enabled = false;
				dtpDo.Enabled = false;
			}
			else
			{
				dtpOd.Enabled = true;
				dtpDo.Enabled = true;
			}
			LoadData();
		}

		private void dg_AfterScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			// Keeps the totals grid scrolled in line with the main grid so each sum stays under
			// its column.
			dgTotal.ScrollPosition = dg.ScrollPosition;
		}
	}
}
