/*
 * Shows a modal dialog that gathers the features of a new employee document (type, template, date
 * and journal symbol) and, for type "S", a seniority kind and a date range from which the document
 * date is worked out. The constructor fills ds.Typy through UstawCmbTypDok, which in turn fills
 * ds.Wzorce through UstawCmbWzorDok. The type, date and seniority controls feed back into one
 * another through their change handlers. OK validates the form and asks cntrl to create the
 * document, and Pokaz returns that result to the caller, or null when the dialog is cancelled or
 * creation fails.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.KP.Dziedzinowa;
using Infra.XInfra.XKP.Dziedzinowa;
using Infra.XInfra.XKP.StrukturyDanychKP;
using ObInfDOK;

namespace Infra.KP.Kadry.KPDOKPRAC
{
    public partial class FrmKPDOKPRACD : Form
    {
        private Bezpieczenstwo.Uprawnienia upr;
        private CntrlKPDOKPRAC cntrl;
        private int nrEwid;
        private string typUmowy;
        private string nrUmowy;
		/// <summary>
		/// Updated from the type combo's selected value by cmbTypDok_SelectedIndexChanged, so it
		/// can change after construction.
		/// </summary>
		private string typDok;
        /// <summary>
        /// Kept in step with dtpDataDok by dtpDataDok_ValueChanged and used as the date for the
        /// pay-system lookup in the template search.
        /// </summary>
        private DateTime? dataDok;
        private string kategoria;
        private string kodUmowy;
	    private string sysWynagr;
		/// <summary>
		/// Result handed back by Pokaz, set only when cntrl returns a created document.
		/// </summary>
		KPDokPrac ret;
        /// <summary>
        /// True when the last template load came from KPZDokU; this picks which search dialog
        /// cmbWzorDok_BtnSzukajClick opens.
        /// </summary>
        private bool kpzdoku;
        private string wzorDok;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        /// <summary>
        /// Loaded only when typUmowy is non-empty; the seniority validators read its contract start
        /// and end dates.
        /// </summary>
        private KPKUPiC kpkupic;
        /// <summary>
        /// Set by WyliczDateStazu when a range date falls outside the contract and read by the two
        /// custom validators.
        /// </summary>
        private bool bladdtOd=false, bladdtDo=false;
        /// <summary>
        /// True only in seniority mode (typDok "S"); it switches the range controls on and makes
        /// them required.
        /// </summary>
        private bool tylkoStaz;
        private XOkresy okres;        
        Infra.XInfra.XKP.Dziedzinowa.KPParGlob parametr;
        public FrmKPDOKPRACD(Bezpieczenstwo.Uprawnienia upr, CntrlKPDOKPRAC cntrl, int nrEwid, string typUmowy, string nrUmowy, string typDok, DateTime? dataDok, string kategoria, XOkresy okres)
            : this(upr, cntrl, nrEwid, typUmowy, nrUmowy, typDok, dataDok, kategoria, null, true, okres)
        {

        }

        public FrmKPDOKPRACD(Bezpieczenstwo.Uprawnienia upr,CntrlKPDOKPRAC cntrl, int nrEwid, string typUmowy, string nrUmowy, string typDok, DateTime? dataDok, string kategoria, string wzorDok, bool dodacInfraFormExtendera, XOkresy okres)
        {
            // Must run first, because every later step reads or sets designer controls.
            InitializeComponent();
            this.okres = okres;
            if (dodacInfraFormExtendera) { DodajInfraFormExtender(); }
            this.upr = upr;
            this.cntrl = cntrl;
            this.nrEwid = nrEwid;
            this.typUmowy = typUmowy;
            this.nrUmowy = nrUmowy;
			this.typDok = typDok;
            this.dataDok = dataDok;
            this.wzorDok = wzorDok;
            this.kategoria = kategoria;

            try
            {
                // A failed lookup is swallowed and leaves parametr null, which the branches below
                // and the OK handler both check.
                parametr = Infra.XInfra.XKP.Dziedzinowa.KPParGlob.DajObiekt(0, "GFDZIENNIK");
            }
            catch { }
            
            // When the journal parameter exists and kategoria is not "NKCDOK", the symbol is fixed
            // to it. For "NKCDOK" the field is emptied and hidden together with its label.
            // Otherwise the field stays editable and required.
            if (parametr != null && kategoria != "NKCDOK")
            {
                txtSymbolDziennika.Text = parametr.tekstParam;
                 txtSymbolDziennika.ReadOnly = true;
                
            }
            else if(kategoria == "NKCDOK")
            {
                txtSymbolDziennika.Text = "";
                txtSymbolDziennika.ReadOnly = true;
                txtSymbolDziennika.Visible = false;
                label4.Visible = false;
            }

			if (typUmowy == "" || typUmowy == null)
			{
				dtpDataDok.Value = DateTime.Today;
			}
			else
			{
                // Only the first character of typUmowy is passed as the contract type.
                kpkupic = KPKUPiC.DajObiekt(typUmowy[0], nrEwid, nrUmowy);
                kodUmowy = kpkupic.kodUmowy; ;
                if (dataDok != null)
                {
                    // A date given by the caller is locked so it cannot be edited.
                    dtpDataDok.Value= (DateTime)dataDok;
                    dtpDataDok.ReadOnly = true;
                }
			}

            if (tylkoStaz) 
            {
                dtpDataStazuOd.Value = kpkupic.dataUmowyOd;
                if (kpkupic.dataZakoncz.Year > 1900)
                    dtpDataStazuDo.Value = kpkupic.dataZakoncz;
            }

            // Fills the type list and then the template list before the seniority mode is decided
            // below.
            UstawCmbTypDok();

            tylkoStaz= true;
            // Seniority mode is entered only for typDok exactly "S". The document date is then
            // cleared and locked, because WyliczDateStazu fills it.
            if (typDok == null || typDok != "S")
            {
                tylkoStaz = false;
            }
            else
            {
                UstawCmbStaze();
                dtpDataDok.ValueIsDbNull = true;
                dtpDataDok.ReadOnly = true;
            }

            // One flag drives enabled state, required state and visibility, so hidden range fields
            // are not validated as required outside seniority mode.
            this.cmbRodzStaz.Enabled = tylkoStaz;
            this.dtpDataStazuOd.Enabled = tylkoStaz;
            this.dtpDataStazuDo.Enabled = tylkoStaz;
            this.dtpDataStazuOd._Wymagane = tylkoStaz;
            this.dtpDataStazuDo._Wymagane = tylkoStaz;
            this.dtpDataStazuOd.Visible = tylkoStaz;
            this.dtpDataStazuDo.Visible = tylkoStaz;
            this.labelNastJubileusz.Visible = tylkoStaz;
            this.labelPrzedzial.Visible = tylkoStaz;
            // ObInfDOK is pointed at the connection parameter of the current period; if that
            // parameter is missing, only an error dialog is shown.
            var par = XParGlob.DajObiekt(okres.okresO, "10ConStr");
            if(par==null)
            {
                Standardy.OknaDialogowe.ErrorSzablon("Proszę zainstalować parametry domyślne systemu INFRA");
            }
            else
                ObInfDOK.Start.UstawSrodowisko(par.tekstParam, Application.StartupPath);
            if (dodacInfraFormExtendera)
            {
                Infra.XInfra.CntrlXOkresy.ExtendForm(this, okres, false);
            }
        }

        /// <summary>
        /// Blocks until the dialog closes; returns null after Anuluj or a failed create.
        /// </summary>
        internal KPDokPrac Pokaz(IWin32Window oknoRodzica)
        {
            this.ShowDialog(oknoRodzica);
            return ret;
        }

        /// <summary>
        /// The extender is owned by components, so it is disposed with the form, and it sits in the
        /// bottom panel next to the buttons.
        /// </summary>
        private void DodajInfraFormExtender()
        {
            infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.infraFormExtender1.Location = new System.Drawing.Point(3, 9);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 2;
        }

		/// <summary>
		/// Loads templates from KPZDokU first and falls back to ObInfDOK by kategoria and typDok
		/// when that yields no rows. kpzdoku records which source succeeded last; if the KPZDokU
		/// call throws, kpzdoku keeps its previous value.
		/// </summary>
		private void UstawCmbWzorDok()
		{
			ds.Wzorce.Clear();
			try
			{
                Infra.KP.Kadry.KPZDOKU.KPZDokU.DajWzorceFrmKPDOKPRACD(ds, typUmowy, kodUmowy, typDok);
                kpzdoku = true;
			}
			catch
			{
            }
            if (ds.Wzorce.Rows.Count == 0)
            {
                try
                {
                    var par = XParGlob.DajObiekt(okres.okresO, "10ConStr");
                    if (par == null)
                    {
                        Standardy.OknaDialogowe.ErrorSzablon("Proszę zainstalować parametry domyślne systemu INFRA");
                    }
                    else
                        ObInfDOK.Start.UstawSrodowisko(par.tekstParam, Application.StartupPath);
                    ObInfDOK.Wzorce.DajWszystkoKategoriaTyp(ds, kategoria, typDok);
                    kpzdoku = false;
                }
                catch
                {
                }
            }
			// Clears any required-field error left on the combo from before the refill.
			cmbWzorDok._ClearErrors();
		}

		/// <summary>
		/// Builds the type list in one of three ways. With no typDok and no contract, there is a
		/// single "I" row. With no typDok but with a contract, the rows come from KPDokPrac, and
		/// the combo is locked if exactly one row comes back. With a given typDok, there is one row
		/// chosen by its first character. Rows whose Data is null leave the date editable (see
		/// bdsTypy_CurrentChanged).
		/// </summary>
		private void UstawCmbTypDok()
		{
			this.cmbTypDok.ReadOnly = false;
			if (typDok == null || typDok == "")
			{
				if (typUmowy == "" || typUmowy == null)
				{
					ds.Typy.Clear();
					// SetDataNull on the row keeps dtpDataDok editable when this row becomes
					// current.
					ds.Typy.AddTypyRow("I", "Informacja", DateTime.Now).SetDataNull();
					cmbTypDok.ReadOnly = true;
					cmbTypDok.SelectedIndex = 0;
				}
				else
				{
					ds.Typy.Clear();
					try
					{
                        if(kategoria!="NKCDOK")
						    KPDokPrac.DajTypyDokumentuFrmKPDOKPRACD(ds, this.nrEwid, this.cntrl.typUmowy[0], nrUmowy);
                        else
                            KPDokPrac.DajTypyDokumentuFrmKPDOKPRACD_UC(ds, nrEwid, cntrl.typUmowy[0], nrUmowy);
                        if (ds.Typy.Rows.Count == 1)
                        {
                            cmbTypDok.ReadOnly = true;
                            cmbTypDok.SelectedIndex = 0;
                        }
					}
					catch { }
				}
			}
			else
			{
				ds.Typy.Clear();
				// Example: typDok "Z" with kategoria "NKCDOK" gives the row ("ZC", "Zakończenie",
				// dataDok). The U, A, P, Z and R cases read dataDok.Value, so these types need a
				// non-null date from the caller. "S" falls back to today's date when dataDok is
				// null.
				switch (typDok[0].ToString())
				{
					case "I":
							ds.Typy.AddTypyRow(kategoria=="NKCDOK"?"I":"I", "Informacja", DateTime.Today).SetDataNull();
                            break;
					case "U":
						ds.Typy.AddTypyRow(kategoria == "NKCDOK" ? "UC" : "U", "Umowa", dataDok.Value);
						break;
					case "A":
						ds.Typy.AddTypyRow("A", "Aneks", dataDok.Value);
						break;
					case "P":
						ds.Typy.AddTypyRow("P", "Zmiana płac", dataDok.Value);
						break;
					case "Z":
                        ds.Typy.AddTypyRow( kategoria == "NKCDOK" ? "ZC" : "Z" , "Zakończenie", dataDok.Value);
						break;
					case "R":
                        ds.Typy.AddTypyRow(kategoria == "NKCDOK" ? "RC" : "R", "Rachunek", dataDok.Value);
						break;
					case "S":
						ds.Typy.AddTypyRow("S", "Staż", (dataDok==null)?DateTime.Today:dataDok.Value);
						break;
				}
				cmbTypDok.ReadOnly = true;
				cmbTypDok.SelectedIndex = 0;
			}
			// Called directly so that typDok matches the locked selection and the templates are
			// reloaded for it.
			cmbTypDok_SelectedIndexChanged(null, null);
			cmbTypDok._ClearErrors();
			UstawCmbWzorDok();
		}

        /// <summary>
        /// Any load failure is swallowed and leaves the seniority list empty.
        /// </summary>
        private void UstawCmbStaze()
        {
            ds.Staze.Clear();
            try
            {
                XInfra.XKPSlowniki.KPStazNaglowki.DajWszystko(ds, ds.Staze.TableName);
            }
            catch{}
            cmbRodzStaz._ClearErrors();
        }

        /// <summary>
        /// Runs only when the kind combo is enabled, a kind is selected and both range dates are
        /// set. If either date falls outside the contract, it flags that date, shows the error and
        /// returns false without touching the document date. Otherwise it compares the seniority at
        /// both ends of the range and may set dtpDataDok. In every other case it returns true.
        /// </summary>
        private bool WyliczDateStazu()
        {
            bool ustaw = false;
            labelNastJubileusz.Text = "";
            if (cmbRodzStaz.Enabled && cmbRodzStaz.SelectedValue !=null && !dtpDataStazuOd.ValueIsDbNull && !dtpDataStazuDo.ValueIsDbNull)  
            {
                KPKUPiC cntrlu = KPKUPiC.DajObiekt(typUmowy[0],nrEwid, nrUmowy);
                if(!cntrlu.SprawdzDateWOkresieUmowy(dtpDataStazuOd.Value))
                {
                    bladdtOd = true;
                    dtpDataStazuOd._IsOk();
                }
                else bladdtOd = false;

                if (!cntrlu.SprawdzDateWOkresieUmowy(dtpDataStazuDo.Value))
                {
                    bladdtDo = true;
                    dtpDataStazuDo._IsOk();
                }
                else bladdtDo = false;

                if (bladdtOd || bladdtDo) return false;

                // The selected kind value is parsed as an int to load the seniority record for
                // this contract.
                KPUPStaz cntrlS = KPUPStaz.DajObiekt(nrEwid, cntrlu.typUmowy, cntrlu.nrUmowy, int.Parse(cmbRodzStaz.SelectedValue.ToString()));
                decimal stazOd=KPUPStaz.LICZSTAZ(cntrlS, dtpDataStazuOd.Value);
                decimal stazDo = KPUPStaz.LICZSTAZ(cntrlS, dtpDataStazuDo.Value);

                XInfra.XKPSlowniki.KPStazTWymiary stOd = KPUPStaz.LICZWYMIARST(cntrlS, stazOd);
                XInfra.XKPSlowniki.KPStazTWymiary stDo = KPUPStaz.LICZWYMIARST(cntrlS, stazDo);

                if (stOd != null && stDo != null)
                {
                    if (stDo.wymiar > stOd.wymiar)//jeżeli nowy staż kwalifikuje do innej grupy stażu (nowy wymiar większy)
                    {
                        // Example: if the end of the range reaches a higher wymiar whose stazMin
                        // is 10, the document date becomes the day before the 10th anniversary of
                        // dataCiagl.
                        dtpDataDok.Value = cntrlS.dataCiagl.Value.AddYears((int)stDo.stazMin).AddDays(-1);
                        ustaw = true;
                    }
                    else if ((stDo.wymiar == stOd.wymiar) && stDo.stazMax > 0)
                    {
                        // The next anniversary falls at stazMax years from dataCiagl and is shown
                        // in the label.
                        DateTime dtNast = cntrlS.dataCiagl.Value.AddYears((int)stDo.stazMax);
                        labelNastJubileusz.Text = "Najbliższy jubil.: " + dtNast.ToShortDateString();
                        if (cmbRodzStaz.SelectedValue.ToString() == "5")//emerytalny
                        {
                            dtpDataDok.Value = dtpDataStazuDo.Value;
                            ustaw = true;
                        }
                    }
                }
            }
            // This reset is reached whenever the range check passed or the calculation was
            // skipped, so stale errors are cleared.
            bladdtOd = bladdtDo = false;
            dtpDataStazuOd._ClearErrors();
            dtpDataStazuDo._ClearErrors();
            // The document date is emptied unless one of the branches above set it.
            dtpDataDok.ValueIsDbNull = !ustaw;
            return true;
        }

		private void button2_Click(object sender, EventArgs e)
        {
			ret = null;
			Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
        {
			// Validate runs the required checks and the custom validators of the range dates.
			if (Formy.InfraFormExtender.Validate(this))
			{
                if (typDok == "Z" && kpkupic.nrUmSwiadPr == "")
                {
                    Standardy.OknaDialogowe.WarningSzablon("Umowa nie została zakończona z opcją wystawienia świadectwa pracy. Dokument może zawierać niepełne dane i jest tylko symulacją. Aby wystawić właściwe świadectwo pracy wykonaj ponownie zakończenie umowy z opcją wydania świadectwa pracy.", "Uwaga", this);
                }

                // For kategoria "NKPDOK" with no journal parameter yet, one is stored from the
                // typed symbol, so later dialogs prefill and lock it. A failed save is ignored.
                if (parametr == null && kategoria == "NKPDOK")
                {

                    parametr = new KPParGlob(0, "GFDZIENNIK", 'C', "Symbol dzi. pism działu KADR", "GFDOKK",
                    "Dokumenty działu KADR", txtSymbolDziennika.Text, "", "", "", true, upr.Login, DateTime.Now);
                    try
                    {
                        parametr.Dopisz();
                    }
                    catch { }
                }


				try
				{
                    // A template value that is not a string is passed as null. The dialog closes
                    // only when a document comes back; on an exception the error is shown and the
                    // dialog stays open.
                    ret = cntrl.TworzNowyDokumentInternal(dtpDataDok.Value, typDok, cmbWzorDok.SelectedValue as string, txtSymbolDziennika.Text, null, false, true, false, this);
					if (ret!=null)
					{
						Close();
					}
				}
				catch (Exception ex)
				{
                    Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    ret = null;
				}
			}
		}

		private void dtpDataDok_ValueChanged(object sender, EventArgs e)
		{
			dataDok = dtpDataDok.Value;
		}

		private void cmbTypDok_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
                // A null selection throws here; the exception is swallowed and typDok is left
                // unchanged.
                typDok = cmbTypDok.SelectedValue.ToString();
                UstawCmbWzorDok();
            }
            catch { }
        }

		private void cmbWzorDok_BtnSzukajClick(object sender, EventArgs e)
		{
            // A false kpzdoku opens the ObInfDOK template search, with type and category set
            // statically on Wzorce first. A true kpzdoku opens the KPZDokU search, filtered by the
            // contract code and the pay system valid at dataDok.
            if (!kpzdoku)
            {
                try
                {
                    ObInfDOK.WzorceCntrl wc = new ObInfDOK.WzorceCntrl();
                    ObInfDOK.Wzorce.SetTyp(typDok);
                    ObInfDOK.Wzorce.SetKategoria(kategoria);
                    string sym = wc.Szukaj(this);
                    // The list is reloaded before selecting the returned symbol, because the
                    // search may have added templates.
                    UstawCmbWzorDok();
                    cmbWzorDok.SelectedValue = sym;
                    cmbWzorDok._ClearErrors();
                }
                catch { }
            }
            else
            {
                try
                {
                    Infra.KP.Kadry.KPZDOKU.CntrlKPZDokU cr = new KPZDOKU.CntrlKPZDokU(upr, okres);
                    cr.Kategoria = kategoria;
                    SymbolOpis so=null;
                    // With no document date, no pay system is looked up and null is passed as the
                    // filter.
                    if(dataDok!=null)
                        so = Dziedzinowa.KPKHP.DajSystemWynagrodzeniaPracyPracownika(
                            new Infra.XInfra.XKP.StrukturyDanychKP.UmowaIdentyfikator(nrEwid, Infra.XInfra.XKP.KPEnumParser.DajTypUmowy(typUmowy), nrUmowy),
                            (DateTime)dataDok);
                    var zdu = cr.Szukaj(typUmowy, kodUmowy, so == null ? null : so.Symbol, this);

                    UstawCmbWzorDok();
                    string sym = zdu.symbolDok;
                    cmbWzorDok.SelectedValue = sym;
                    cmbWzorDok._ClearErrors();
                }
                catch { }
            }
		}

        private void bdsTypy_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                // Throws when there is no current row; the exception is caught and nothing
                // changes.
                DSKPDOKPRACD.TypyRow tr = (DSKPDOKPRACD.TypyRow)((DataRowView)bdsTypy.Current).Row;
                if (tr.IsDataNull())
                {
                    dtpDataDok.ReadOnly = false;

                }
                else
                {
                    dtpDataDok.ReadOnly = true;
                    dtpDataDok.Value = tr.Data;
                }
                UstawCmbWzorDok();
            }
            catch { }
        }

        private void cmbRodzStaz_BtnSzukajClick(object sender, EventArgs e)
		{
            Infra.XInfra.XKPSlowniki.KPStazNaglowki r = Infra.XInfra.XKPSlowniki.CtrlKPSlStaz.DajUchwyt(upr, okres).WywolanieSlownikPomocZPelnaObsluga(this, null);
            // Kinds are reloaded because the dictionary dialog can edit them, and then the
            // returned kind is selected.
            UstawCmbStaze();
            
            cmbRodzStaz.SelectedValue = r.rodzStazu;
            cmbRodzStaz._ClearErrors();
		}

        private void cmbRodzStaz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change of kind recomputes the seniority date.
            WyliczDateStazu();
        }

        private void dtpDataStazu_ValueChanged(object sender, EventArgs e)
        {
            // Shared by both range pickers.
            WyliczDateStazu();
        }

        private void dtpDataStazuOd__CustomValidation(object sender, Formy.CustomValidationEventArgs e)
        {
            if (dtpDataStazuOd.Enabled)
            {
                try
                {
                    // The flag is OR-ed, so an error already found by WyliczDateStazu stays set. A
                    // start date before the contract start also counts as an error. If kpkupic is
                    // null, the exception is swallowed and only the existing flag applies.
                    bladdtOd = bladdtOd || kpkupic.dataUmowyOd > dtpDataStazuOd.Value;
                }
                catch
                {
                }
                if (bladdtOd)
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Data poza okresem umowy";
                }
            }
        }

        private void dtpDataStazuDo__CustomValidation(object sender, Formy.CustomValidationEventArgs e)
        {
            if (dtpDataStazuDo.Enabled)
            {
                try
                {
                    // The end-date test applies only when dataZakoncz has a year above 1900. An
                    // end date on or after dataZakoncz is then an error.
                    bladdtDo = bladdtDo || (kpkupic.dataZakoncz.Year > 1900 ? dtpDataStazuDo.Value >= kpkupic.dataZakoncz : false);
                }
                catch
                {
                }
                if (bladdtDo)
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Data poza okresem umowy";
                }
            }
        }
    }
}
