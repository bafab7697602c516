/*
 * Collects the counterparty data for a document window in one of three modes picked in
 * cmbJakKontrahent: index 0 picks a counterparty from a group list, index 1 picks a person, and
 * index 2 is one-off manual entry. The entered values live in private fields behind the
 * DaneWprowadzone* properties, and each setter raises DaneChanged only on a real change while
 * blokadaZdarzeniaDaneChanged is false. _UstawDane must run first; until then upr is null and the
 * mode handler does nothing. Selection cascades: a group change reloads the symbol list, and a
 * symbol change copies that row into the read-only fields and loads bank accounts with a default
 * preselected. Text boxes push their text into the properties on Leave, or on TextChanged when
 * they are not focused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.Refleksja;
using Infra.XInfra.Slowniki;
using Infra.XInfra.XKP;
using Infra.Bezpieczenstwo;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    public partial class UcDaneKontrahenta_OLD : UserControl
    {
        #region Pola prywatne
        /// <summary>
        /// Permissions passed in _UstawDane and handed to every search dialog; while it is null,
        /// cmbJakKontrahent_SelectedIndexChanged returns at once.
        /// </summary>
        Uprawnienia upr;

        /// <summary>
        /// Period number used for every data load and, through XOkresy.DajXOkres, for the search
        /// dialogs; it stays 0 until _UstawDane sets it.
        /// </summary>
        int okresO = 0;
        /// <summary>
        /// Date handed to XKontaBankowe.DajKontoDomyslne when a default bank account is chosen for
        /// a newly selected counterparty; it may be null.
        /// </summary>
        DateTime? dowodDtSporzadzenia = null;

        /// <summary>
        /// Backing fields for manual entry start as empty strings, while sySlow, syKth and the bank
        /// fields start as null; IsNullOrEmpty checks treat both the same, but String.Equals in the
        /// setters does not.
        /// </summary>
        string naSkr = "";
        string naKth1 = "";
        string naKth2 = "";
        string naKth3 = "";
        string naKth4 = "";
        string ulica = "";
        string nrDomu = "";
        string nrLokalu = "";
        string nip = "";
        /// <summary>
        /// When true, OnDaneChanged stays silent. Handlers save the old value, set it to true, make
        /// many property changes, restore the old value and raise one event. Restoring rather than
        /// clearing matters when handlers nest: _UstawDane sets true, the mode handler saves true,
        /// restores true, and its closing OnDaneChanged is then suppressed too.
        /// </summary>
        bool blokadaZdarzeniaDaneChanged = false;

        /** 
          * Obiekt zawiera klasy danych  fKObEw i odpowiednią im kategorią
          * 
          **/
        ILookup<string, string> kategorieFkObEw = null;

        #endregion

        #region Konstruktory
        /// <summary>
        /// Konstruktor
        /// </summary>
        public UcDaneKontrahenta_OLD()
        {
            // Only builds the controls; no list data is loaded until _UstawDane is called.
            InitializeComponent();
        }
        #endregion

        #region Pola public

        /// <summary>
        /// SySłow wykorzystanej grupy kontrahentów
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneSySlow
        {
            get 
            {
                return sySlow;
            }
            set
            {
                // C# string != compares by value, so assigning the same group symbol again raises
                // no event.
                if (sySlow != value)
                {
                    sySlow = value;
                    OnDaneChanged();
                }
            }
        }
        /// <summary>
        /// Null means no group; set from cmbFKObEw.SelectedValue on every group text change and
        /// reset to null when switching to manual entry.
        /// </summary>
        string sySlow = null;

        /// <summary>
        /// SyKth wykorzystanego kontrahenta
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneSyKth
        {
            get
            {
                return syKth;
            }
            set
            {
                if (syKth != value)
                {
                    syKth = value;
                    OnDaneChanged();
                }
            }
        }
        /// <summary>
        /// Set from the current bdsKth row in cmbSyKth_TextChanged; together with sySlow it decides
        /// whether _UstawDane restores list mode or manual mode.
        /// </summary>
        string syKth = null;
        
        /// <summary>
        /// Zwraca true jeżeli kontrahent wybrany jest z listy kontrahentów
        /// </summary>
        /// <remarks>
        /// Zwraca true tylko jeżeli podano SySłow i SyKth
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DaneWprowadzoneCzyKontrahentZListy
        {
            get 
            {
                // True only in mode 0 with both symbols non-empty. Example: a person picked in
                // mode 1 has both symbols set, yet this still returns false because SelectedIndex
                // is 1.
                return cmbJakKontrahent.SelectedIndex == 0 && !string.IsNullOrEmpty(DaneWprowadzoneSySlow) && !string.IsNullOrEmpty(DaneWprowadzoneSyKth);
            }
        }

        /// <summary>
        /// Liter "L" lub "W" określający czy kontrahent jest z listy kontrahentów czy wprowadzany ręcznie
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneJakKontrahent
        {
            get
            {
                // "W" covers mode 1, mode 2 and an incomplete selection in mode 0, since only the
                // property above is checked.
                if (DaneWprowadzoneCzyKontrahentZListy)
                    return "L";
                else
                    return "W";
            }
        }

        /// <summary>
        /// Symbol kraju banku konta bankowego
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneKontoBankoweSyKraj
        {
            get
            {
                return kontoBankoweSyKraj;
            }
            set
            {
                // The three bank account parts are set one after another in
                // cmbNumerKonta_TextChanged, so choosing an account can raise up to three
                // DaneChanged events.
                if (kontoBankoweSyKraj != value)
                {
                    kontoBankoweSyKraj = value;
                    OnDaneChanged();
                }
            }
        }
        /// <summary>
        /// Null when no account is selected; ZnajdzIndeksKonta then returns -1.
        /// </summary>
        private string kontoBankoweSyKraj = null;

        /// <summary>
        /// Numer banku konta bankowego
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneKontoBankoweNrBanku
        {
            get
            {
                return kontoBankoweNrBanku;
            }
            set
            {
                if (kontoBankoweNrBanku != value)
                {
                    kontoBankoweNrBanku = value;
                    OnDaneChanged();
                }
            }
        }
        private string kontoBankoweNrBanku = null;

        /// <summary>
        /// Nr konta bankowego
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneKontoBankoweNrKonta
        {
            get
            {
                return kontoBankoweNrKonta;
            }
            set
            {
                if (kontoBankoweNrKonta != value)
                {
                    kontoBankoweNrKonta = value;
                    OnDaneChanged();
                }
            }
        }
        private string kontoBankoweNrKonta = null;

        /// <summary>
        /// Nazwa skrócona w przypadku wprowadzania danych jednorazowo
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNaSkr
        {
            get 
            {
                return naSkr;
            }
            set
            {
                // The static String.Equals accepts nulls; null and "" count as different, so a
                // first assignment of "" over null still raises DaneChanged.
                if (!String.Equals(naSkr, value))
                {
                    naSkr = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Symbol kraju w przypadku jednorazowego wprowadzania danych
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneSyKraj
        {
            get
            {
                return syKraj;
            }
            set
            {
                if (!String.Equals(syKraj, value))
                {
                    syKraj = value;
                    OnDaneChanged();
                }
            }
        }
        /// <summary>
        /// Holds the text of cmbKraj, written in cmbKraj_TextChanged.
        /// </summary>
        string syKraj = null;

        /// <summary>
        /// Nazwa 1 w przypadku wprowadzania danych ręcznie
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNaKth1
        {
            get
            {
                return naKth1;
            }
            set
            {
                if (!String.Equals(naKth1, value))
                {
                    naKth1 = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Nazwa 2 w przypadku wprowadzania danych ręcznie
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNaKth2
        {
            get
            {
                return naKth2;
            }
            set
            {
                if (!String.Equals(naKth2, value))
                {
                    naKth2 = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Nazwa 3 w przypadku wprowadzania danych ręcznie
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNaKth3
        {
            get
            {
                return naKth3;
            }
            set
            {
                if (!String.Equals(naKth3, value))
                {
                    naKth3 = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Nazwa 4 w przypadku wprowadzania danych ręcznie
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNaKth4
        {
            get 
            {
                return naKth4;
            }
            set
            {
                if (!String.Equals(naKth4, value))
                {
                    naKth4 = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Adres - kod pocztowy w przypadku wprowadzania danych ręcznie
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneKodPoczt
        {
            get
            {
                // Callers never see null here, but the setter compares against the raw field, so
                // assigning "" while the field is null counts as a change.
                return kodPoczt != null ? kodPoczt : "";
            }
            set
            {
                if (!String.Equals(kodPoczt, value))
                {
                    kodPoczt = value;
                    OnDaneChanged();
                }
            }
        }
        string kodPoczt = null;

        /// <summary>
        /// Adres - miasto w przypadku wprowadzania danych ręcznie
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public short DaneWprowadzoneNrMiasta
        {
            get
            {
                // Zero means no city; _UstawDane skips restoring the city combo in that case.
                return nrMiasta;
            }
            set
            {
                if (nrMiasta != value)
                {
                    nrMiasta = value;
                    OnDaneChanged();
                }
            }
        }
        /// <summary>
        /// Written only by cmbMiasto_SelectedValueChanged or by the caller before _UstawDane.
        /// </summary>
        short nrMiasta = 0;

        /// <summary>
        /// Adres - miasto w przypadku wprowadzania danych ręcznie
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNMiasta
        {
            get
            {
                // Read live from the combo instead of a field, so it has no setter and raises no
                // DaneChanged of its own.
                return cmbMiasto.SelectedText;
            }
        }

        /// <summary>
        /// Adres - ulica w przypadku wprowadzania danych ręcznie
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneUlica
        {
            get
            {
                return ulica;
            }
            set
            {
                if (!String.Equals(ulica, value))
                {
                    ulica = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Adres - dom Nr w przypadku wprowadzania danych ręcznie
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNrDomu
        {
            get
            {
                return nrDomu;
            }
            set
            {
                if (!String.Equals(nrDomu, value))
                {
                    nrDomu = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Adres - dom Nr w przypadku wprowadzania danych ręcznie
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNrLokalu
        {
            get 
            {
                return nrLokalu;
            }
            set
            {
                if (!String.Equals(nrLokalu, value))
                {
                    nrLokalu = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Nr Identyfikacji podatkowej
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNIP
        {
            get
            {
                return nip;
            }
            set
            {
                if (!String.Equals(nip, value))
                {
                    nip = value;
                    OnDaneChanged();
                }
            }
        }
        #endregion

        #region Zdarzenia
        /// <summary>
        /// Zdarzenie wywoływane jeżeli zmieniły się dane wprowadzone na kontrolce
        /// </summary>
        [Description("Zdarzenie wywoływane jeżeli zmieniły się dane wprowadzone na kontrolce")]
        public event EventHandler DaneChanged;
        #endregion

        #region Operacje publiczne
        /// <summary>
        /// Loads the lists and puts the control into its starting mode. For a new document
        /// (czyModyfikacja false) it selects mode 0. For an edit, the caller must first fill the
        /// DaneWprowadzone* properties; this method then restores either a list selection or the
        /// manual fields from them. The lists load before anything is selected, because a selection
        /// can only match rows already in the bound tables.
        /// </summary>
        public void _UstawDane(Uprawnienia upr, int okresO, DateTime? dowodDtSporzadzenia, bool czyModyfikacja)
        {
            this.upr = upr;
            this.okresO = okresO;
            this.dowodDtSporzadzenia = dowodDtSporzadzenia;

            // Groups load first because they also rebuild kategorieFkObEw, which the mode-0 filter
            // reads; countries load so cmbKraj can resolve a stored symbol.
            GetDataFKObEwKontrolka();
            GetDataXPanstwa();

            if (!czyModyfikacja)
            {
                // The flag keeps the mode switch quiet; the handler saves and restores this true
                // value, so its own closing OnDaneChanged is suppressed as well.
                blokadaZdarzeniaDaneChanged = true;
                cmbJakKontrahent.SelectedIndex = 0;                
                blokadaZdarzeniaDaneChanged = false;
            }
            else
            {
                // Both symbols present means the stored data came from the counterparty list;
                // anything else is restored as manual entry.
                if (!string.IsNullOrEmpty(DaneWprowadzoneSySlow) && !string.IsNullOrEmpty(DaneWprowadzoneSyKth))
                {
                    blokadaZdarzeniaDaneChanged = true;
                    // Local copies are taken before the combos change, because the cascade
                    // overwrites the properties: the mode switch clears the group text, which
                    // resets DaneWprowadzoneSySlow, and picking the symbol preselects a default
                    // account that replaces the bank triple.
                    var sySkraj = DaneWprowadzoneKontoBankoweSyKraj; 
                    var nrBanku = DaneWprowadzoneKontoBankoweNrBanku;
                    var nrKonta = DaneWprowadzoneKontoBankoweNrKonta;

                    var sySlow = DaneWprowadzoneSySlow;
                    var syKth = DaneWprowadzoneSyKth;

                    // If a stored value is not among the combo rows, the exception is swallowed
                    // and the remaining selections keep whatever the cascade left.
                    try
                    {
                        cmbJakKontrahent.SelectedIndex = 0;
                        cmbFKObEw.SelectedValue = sySlow;                        
                        cmbSyKth.SelectedValue = syKth;
                    }
                    catch { }

                    // By now cmbSyKth_TextChanged has loaded this counterparty's accounts into
                    // bdsNumerKonta, so the saved triple can be searched; -1 leaves no account
                    // selected and overrides the default chosen by the cascade.
                    var indexKonta = ZnajdzIndeksKonta(sySkraj, nrBanku, nrKonta);
                    cmbNumerKonta.SelectedIndex = indexKonta;

                    blokadaZdarzeniaDaneChanged = false;
                }
                else
                {
                    blokadaZdarzeniaDaneChanged = true;
                    // Switching to manual mode reconfigures the fields and sets both list symbols
                    // to null; the controls are then filled from the properties one by one.
                    cmbJakKontrahent.SelectedIndex = 2;

                    // Only the short name is guarded against empty; the name and address boxes
                    // below are assigned even when their property is empty.
                    if (!string.IsNullOrEmpty(DaneWprowadzoneNaSkr))
                    {
                        txtNaSkrKth.Text = DaneWprowadzoneNaSkr;
                        // Each programmatic fill is followed by _ClearErrors on that field.
                        txtNaSkrKth._ClearErrors();
                    }

                    if (!string.IsNullOrEmpty(DaneWprowadzoneSyKraj))
                    {
                        try
                        {
                            cmbKraj.SelectedValue = DaneWprowadzoneSyKraj;
                        }
                        catch{}
                    }

                    txtNazwa1.Text = DaneWprowadzoneNaKth1;
                    txtNazwa1._ClearErrors();
                    txtNazwa2.Text = DaneWprowadzoneNaKth2;
                    txtNazwa2._ClearErrors();
                    txtNazwa3.Text = DaneWprowadzoneNaKth3;
                    txtNazwa3._ClearErrors();
                    txtNazwa4.Text = DaneWprowadzoneNaKth4;
                    txtNazwa4._ClearErrors();
                    txtKod.Text = DaneWprowadzoneKodPoczt;
                    txtKod._ClearErrors();
                    // Zero means no stored city, so the combo is left as the mode switch set it.
                    if (DaneWprowadzoneNrMiasta != 0)
                    {
                        try
                        {
                            // The short is boxed as an int before being given to the combo; a
                            // value the combo rejects is swallowed.
                            cmbMiasto.SelectedValue = (int)DaneWprowadzoneNrMiasta;
                        }
                        catch { }
                    }
                    txtUlica.Text = DaneWprowadzoneUlica;
                    txtUlica._ClearErrors();
                    txtDom.Text = DaneWprowadzoneNrDomu;
                    txtDom._ClearErrors();
                    txtLokal.Text = DaneWprowadzoneNrLokalu;
                    txtLokal._ClearErrors();

                    blokadaZdarzeniaDaneChanged = false;
                }
            }
        }

        #endregion

        #region Metody prywatne
        /// <summary>
        /// Raises DaneChanged only when someone subscribed and the suppression flag is off.
        /// </summary>
        private void OnDaneChanged()
        {
            if (DaneChanged != null && !blokadaZdarzeniaDaneChanged)
                DaneChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clearing before the reload keeps repeated calls, such as after the country search
        /// dialog, from adding duplicate rows to the table behind cmbKraj.
        /// </summary>
        private void GetDataXPanstwa()
        {
            dsMain.XPanstwa.Clear();
            XPanstwa.DajWszystko(dsMain);
        }

        /// <summary>
        /// Fills FKObEwCtrl with groups of category "K", groups of category "O" and the group with
        /// symbol "XKP", all in one table, then rebuilds kategorieFkObEw, which maps each category
        /// to the group symbols in that table. Mode 0 and mode 1 build their group filters from
        /// this lookup.
        /// </summary>
        private void GetDataFKObEwKontrolka()
	    {
            dsMain.FKObEwCtrl.Clear();

            // pobieranie kontrahentów
            FKObEw.DajSySlowNzSlowDlaKategorii(dsMain, "K", okresO, "FKObEwCtrl");

            // pobieranie osób
            FKObEw.DajSySlowNzSlowDlaKategorii(dsMain, "O", okresO, "FKObEwCtrl");

            // pobieranie płatników
            FKObEw.DajSySlowNzSlowDlaSySlow(dsMain, "XKP", okresO, "FKObEwCtrl");

            /** 
                * Odczyt loookup o typach składników deklaracji podatkowych
                * 
            **/
            var dsXNagObEw = new Infra.XInfra.Slowniki.XNagObEw.DSXNagObEw();
            // Header rows go into a separate data set so each FKObEwCtrl row can be matched to its
            // category by SySlow.
            XNagObEw.DajWszystko(dsXNagObEw, '\0');

            // ToLookup groups symbols by category. Example: rows A and B of category K and C of
            // category O give K → [A, B] and O → [C]; a symbol present in several rows appears
            // that many times under its category.
            kategorieFkObEw = (from fkObEw in dsMain.FKObEwCtrl
                                               let xNagObEw = dsXNagObEw.XNagObEw.FindBySySlow(fkObEw.SySlow)
                                               select (new { SySlow = fkObEw.SySlow, Kategoria = xNagObEw.Kategoria })).ToLookup(nag => nag.Kategoria, nag => nag.SySlow);
	    }

        /// <summary>
        /// Refills XSlKth, the table behind cmbSyKth, for the current mode. Mode 0 loads
        /// counterparties of the selected group, mode 1 converts person records into XSlKth rows,
        /// and mode 2 leaves the table empty after the clear.
        /// </summary>
        private void GetDataXSlKthKontrolka()
        {
            dsMain.XSlKth.Clear();

            // pobieranie kontrahentów
            if (cmbJakKontrahent.SelectedIndex == 0)
            {
                // With no group selected, SelectedValue is null and ToString throws; the catch
                // swallows that and the symbol list stays empty.
                try
                {
                    XSlKth.DajWszystkoDlaSySlows(dsMain, new string[] { cmbFKObEw.SelectedValue.ToString() });
                }
                catch { }

            }
            // pobieranie osób
            else if (cmbJakKontrahent.SelectedIndex == 1)
            {
                // Person records are reloaded for the chosen group each time, so the loop below
                // only sees that group's people.
                dsMain.XKOP.Clear();
                if (cmbFKObEw.SelectedValue != null)
                {
                    XKOP.DajWszystko(dsMain, cmbFKObEw.SelectedValue.ToString());

                    foreach (DSOknoDokumentu.XKOPRow rOsoba in dsMain.XKOP)
                    {
                        // Each person becomes a counterparty-shaped row, so cmbSyKth and
                        // cmbSyKth_TextChanged handle people exactly like listed counterparties.
                        DSOknoDokumentu.XSlKthRow rKth = dsMain.XSlKth.NewXSlKthRow();

                        rKth.SySlow = rOsoba.SySlow;
                        // The person's evidence number, as text, becomes the symbol shown in
                        // cmbSyKth and later stored in DaneWprowadzoneSyKth.
                        rKth.SyKth = rOsoba.NrEwid.ToString();
                        rKth.TypKth = "W";

                        rKth.SyKraj = rOsoba.AdStKraj;
                        rKth.NaSkrKth = rOsoba.NazwaSkr;
                        // Surname and both first names are joined with spaces and trimmed.
                        // Example: "A", "B" and an empty second name give "A B " and then "A B".
                        rKth.NaKth1 = (rOsoba.Nazwisko + " " + rOsoba.Imie1 + " " + rOsoba.Imie2).Trim();
                        rKth.NaKth2 = "";
                        rKth.NaKth3 = "";
                        rKth.NaKth4 = "";
                        rKth.KodPoczt = rOsoba.AdStKod;

                        // Nullable address numbers are copied only when present; otherwise the
                        // column stays null, and cmbSyKth_TextChanged then clears the city combo.
                        if (!rOsoba.IsAdStNrPocztaNull())
                            rKth.IdPocztaMiejsc = rOsoba.AdStNrPoczta;
                        if (!rOsoba.IsAdStNrMiastaNull())
                            rKth.IdMiejscowosc = rOsoba.AdStNrMiasta;

                        rKth.Ulica = rOsoba.AdStUlica;
                        rKth.NrDomu = rOsoba.AdStNrDomu;
                        rKth.NrLokalu = rOsoba.AdStNrMiesz;
                        rKth.PlaciVAT = true;
                        rKth.NIP = rOsoba.NIP;
                        // NIPKlucz receives the same value as NIP.
                        rKth.NIPKlucz = rOsoba.NIP;
                        rKth.NIPUE = "";
                        rKth.Pesel = rOsoba.PESEL;
                        rKth.Regon = "";
                        rKth.OperOtw = rOsoba.OperZaloz;
                        rKth.DataOtw = rOsoba.DataZaloz;
                        rKth.Oper = rOsoba.Oper;
                        rKth.DataCzas = rOsoba.DataCzas;
                        dsMain.XSlKth.AddXSlKthRow(rKth);
                    }
                }
            }
        }

        /// <summary>
        /// Loads accounts for the current group and symbol into the table behind cmbNumerKonta; if
        /// either is missing the table stays empty, so any later index search gives -1.
        /// </summary>
        private void GetDataXKontaBankowe()
        {
            dsKontaBankowe.XKontaBankowe.Clear();
            if (!string.IsNullOrEmpty(DaneWprowadzoneSySlow) && !string.IsNullOrEmpty(DaneWprowadzoneSyKth))
            {
                XKontaBankowe.DajWszystkoSySlowSyKth(dsKontaBankowe, DaneWprowadzoneSySlow, DaneWprowadzoneSyKth);
            }
        }

        /// <summary>
        /// Szuka indeksu konta na podstawie podanych parametrów
        /// </summary>
        /// <param name="syKraj"></param>
        /// <param name="nrBanku"></param>
        /// <param name="nrKonta"></param>
        /// <returns>Zwraca -1 jeżeli nie znaleziono konta, lub indeks konta</returns>
        private int ZnajdzIndeksKonta(string syKraj, string nrBanku, string nrKonta)
        {
            // Linear search over bdsNumerKonta in binding-source order, returning the first row
            // where all three parts match exactly. The index suits cmbNumerKonta.SelectedIndex
            // because that combo is bound to the same binding source. Returns -1 when any argument
            // is null or empty or no row matches.
            int indexKonta = -1;
            if (!string.IsNullOrEmpty(syKraj) && !string.IsNullOrEmpty(nrBanku) && !string.IsNullOrEmpty(nrKonta))
            {
                for (int i = 0; i < bdsNumerKonta.Count; i++)
                {
                    var dataRow = ((DSXKontaBankowe.XKontaBankoweRow)((DataRowView)bdsNumerKonta[i]).Row);
                    if (dataRow.SyKraj == syKraj && dataRow.NrBanku == nrBanku && dataRow.NrKonta == nrKonta)
                    {
                        indexKonta = i;
                        break;
                    }
                }
            }
            return indexKonta;
        }
        #endregion

        /// <summary>
        /// Reconfigures every field for the chosen mode: which fields are editable, in the tab
        /// order and required, and which group symbols the group combo offers. It does nothing in
        /// design mode or before _UstawDane has set upr.
        /// </summary>
        private void cmbJakKontrahent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Infra.Formy.Narzedzia.DesignMode)
                return;

            if(upr == null)
                return;

            int jakKth = cmbJakKontrahent.SelectedIndex;
            switch (jakKth) 
            {
                // Kontrahent z listy kontrahentów
                case 0:
                {
					// operacje modyfikacji wykonywane poza kodem będącym poniżej
                    var blokadaZdarzeniaDaneChangedOld = blokadaZdarzeniaDaneChanged;
                    // Clearing the combos and boxes below fires their change handlers, which write
                    // into the properties; the flag keeps those writes silent until the single
                    // event at the end.
                    blokadaZdarzeniaDaneChanged = true;
                    
                    // kontrolka Konto bankowe
                    lblNumerKonta.Visible = true;
                    // The account combo is shown but stays read-only; cmbSyKth_TextChanged unlocks
                    // it once a counterparty is picked.
                    cmbNumerKonta.Visible = true;
                    cmbNumerKonta.ReadOnly = true;                    
                    cmbNumerKonta.TabStop = false;
                    cmbNumerKonta.Text = "";                    

                    // kontrolka FKObEw
                    cmbFKObEw.ReadOnly = false;
                    cmbFKObEw.TabStop = true;
                    // Clearing the group text fires cmbFKObEw_TextChanged, which empties the
                    // symbol list and resets DaneWprowadzoneSySlow.
                    cmbFKObEw.Text = "";
                    cmbFKObEw._Wymagane = true;

                    // kontrolka Kth 
                    cmbSyKth.ReadOnly = false;
                    cmbSyKth.TabStop = true;
                    cmbSyKth.Text = "";
                    cmbSyKth._Wymagane = true;

                    // kontrolka na skróconej nazwy
                    txtNaSkrKth.ReadOnly = true;
                    txtNaSkrKth.TabStop = false;
                    txtNaSkrKth.Text = "";
                    txtNaSkrKth._PoleWymagane = false;

                    cmbKraj.ReadOnly = true;
                    cmbKraj.TabStop = false;
                    cmbKraj.Text = "";
                    cmbKraj._Wymagane = false;

                    // kontrolka na skrócona nazwa kraju
                    txtKraj.ReadOnly = true;
                    txtKraj.TabStop = false;
                    txtKraj.Text = "";
                    txtKraj._PoleWymagane = false;

                    // kontrolka na NIP-a
                    txtNIP.ReadOnly = true;
                    txtNIP.TabStop = false;
                    txtNIP.Text = "";
                    // NIP and postal code limits go back to the wide values; cmbKraj_TextChanged
                    // narrows them to 13 and 6 when the country text is "PL".
                    txtNIP.MaxLength = 20;
                    txtNIP._PoleWymagane = false;

                    txtNazwa1.ReadOnly = true;
                    txtNazwa1.TabStop = false;
                    txtNazwa1.Text = "";
                    txtNazwa1._PoleWymagane = false;
                    txtNazwa2.ReadOnly = true;
                    txtNazwa2.TabStop = false;
                    txtNazwa2.Text = "";
                    txtNazwa2._PoleWymagane = false;
                    txtNazwa3.ReadOnly = true;
                    txtNazwa3.TabStop = false;
                    txtNazwa3.Text = "";
                    txtNazwa3._PoleWymagane = false;
                    txtNazwa4.ReadOnly = true;
                    txtNazwa4.TabStop = false;
                    txtNazwa4.Text = "";
                    txtNazwa4._PoleWymagane = false;

                    txtKod.ReadOnly = true;
                    txtKod.TabStop = false;
                    txtKod.Text = "";
                    txtKod.MaxLength = 15;
                    txtKod._PoleWymagane = false;

                    cmbMiasto.ReadOnly = true;
                    cmbMiasto.TabStop = false;
                    // -1 clears the city selection; the combo's own handler then writes the new
                    // value into DaneWprowadzoneNrMiasta.
                    cmbMiasto.SelectedValue = -1;                    
                    cmbMiasto._Wymagane = false;            

                    txtUlica.ReadOnly = true;
                    txtUlica.TabStop = false;
                    txtUlica.Text = "";
                    txtUlica._PoleWymagane = false;

                    txtDom.ReadOnly = true;
                    txtDom.TabStop = false;
                    txtDom.Text = "";
                    txtDom._PoleWymagane = false;

                    txtLokal.ReadOnly = true;
                    txtLokal.TabStop = false;
                    txtLokal.Text = "";
                    txtLokal._PoleWymagane = false;

                    // mechanizm filtrujący na poziomie operatora
                    var pobranieGrupyKthZustawienOperatora = FKDowUstawieniaOperator.DajObiekt(okresO, upr.Login);
                    if (pobranieGrupyKthZustawienOperatora != null && pobranieGrupyKthZustawienOperatora.czyGrupaKth.Value)
                        // domyślnie wpisana grupa z ustawień operatora
                        cmbFKObEw.SelectedValue = pobranieGrupyKthZustawienOperatora.grupaKth;

                    // Limits the group combo to category K symbols. Example: K → [A, B] gives the
                    // filter "SySlow IN ('A','B')"; the column name comes from the typed table.
                    // "1=0" matches no row, so the list is empty when the lookup is missing or has
                    // no K entry.
                    if (kategorieFkObEw != null)
                    {
                        if (kategorieFkObEw.Contains("K"))
                        {
                            // status odzwierciedla czy wszystko ok, a jeżeli tak to filtrowane jest cmbFKObEw - prezentowane klasy dziedzinowe (klasy dziedzinowe DSOknoDokumentu.FKObEwCtrlRow)
                            bdsFKObEw.Filter = dsMain.FKObEwCtrl.SySlowColumn.ColumnName + " IN ('" + String.Join("','", kategorieFkObEw["K"]) + "')";
                        }
                        // Lista zawiera dane ale nie kontrahenci więc nie prezentowana jest żadna lista
                        else
                            bdsFKObEw.Filter = "1=0";
                    }
                    else
                        // Prezentowana nie jest żadna lista
                        bdsFKObEw.Filter = "1=0";



                    // Restores the caller's flag before raising; when called from _UstawDane the
                    // flag is still true, so this event is suppressed.
                    blokadaZdarzeniaDaneChanged = blokadaZdarzeniaDaneChangedOld;
                    OnDaneChanged();
                    break;
                }

                // deklarant wybrany z listy osób (albo Płatnik albo Płatnik-Deklarant) (DaneWprowadzoneCzyKontrahentZListy == false)
                case 1:
                {
					// operacje modyfikacji wykonywane poza kodem będącym poniżej
                    bool blokadaZdarzeniaDaneChangedOld = blokadaZdarzeniaDaneChanged;
                    // Same field layout as mode 0, except the bank account row is hidden because
                    // people have no account list here.
                    blokadaZdarzeniaDaneChanged = true;
                    
                    // kontrolka Konto bankowe
                    lblNumerKonta.Visible = false; ;
                    cmbNumerKonta.Visible = false;
                    cmbNumerKonta.ReadOnly = true;
                    cmbNumerKonta.TabStop = false;
                    cmbNumerKonta.Text = "";

                    // kontrolka FKObEw
                    cmbFKObEw.ReadOnly = false;
                    cmbFKObEw.TabStop = true;
                    cmbFKObEw.Text = "";
                    cmbFKObEw._Wymagane = true;

                    // kontrolka Kth 
                    cmbSyKth.ReadOnly = false;
                    cmbSyKth.TabStop = true;
                    cmbSyKth.Text = "";
                    cmbSyKth._Wymagane = true;

                    // kontrolka na skróconą nazwę
                    txtNaSkrKth.ReadOnly = true;
                    txtNaSkrKth.TabStop = false;
                    txtNaSkrKth.Text = "";
                    txtNaSkrKth._PoleWymagane = false;

                    cmbKraj.ReadOnly = true;
                    cmbKraj.TabStop = false;
                    cmbKraj.Text = "";
                    cmbKraj._Wymagane = false;

                    // kontrolka na skróconą nazwę kraju
                    txtKraj.ReadOnly = true;
                    txtKraj.TabStop = false;
                    txtKraj.Text = "";
                    txtKraj._PoleWymagane = false;

                    // kontrolka na NIP
                    txtNIP.ReadOnly = true;
                    txtNIP.TabStop = false;
                    txtNIP.Text = "";
                    txtNIP.MaxLength = 20;
                    txtNIP._PoleWymagane = false;

                    txtNazwa1.ReadOnly = true;
                    txtNazwa1.TabStop = false;
                    txtNazwa1.Text = "";
                    txtNazwa1._PoleWymagane = false;
                    txtNazwa2.ReadOnly = true;
                    txtNazwa2.TabStop = false;
                    txtNazwa2.Text = "";
                    txtNazwa2._PoleWymagane = false;
                    txtNazwa3.ReadOnly = true;
                    txtNazwa3.TabStop = false;
                    txtNazwa3.Text = "";
                    txtNazwa3._PoleWymagane = false;
                    txtNazwa4.ReadOnly = true;
                    txtNazwa4.TabStop = false;
                    txtNazwa4.Text = "";
                    txtNazwa4._PoleWymagane = false;

                    txtKod.ReadOnly = true;
                    txtKod.TabStop = false;
                    txtKod.Text = "";
                    txtKod.MaxLength = 15;
                    txtKod._PoleWymagane = false;

                    cmbMiasto.ReadOnly = true;
                    cmbMiasto.TabStop = false;
                    cmbMiasto.SelectedValue = -1;
                    cmbMiasto._Wymagane = false;

                    txtUlica.ReadOnly = true;
                    txtUlica.TabStop = false;
                    txtUlica.Text = "";
                    txtUlica._PoleWymagane = false;

                    txtDom.ReadOnly = true;
                    txtDom.TabStop = false;
                    txtDom.Text = "";
                    txtDom._PoleWymagane = false;

                    txtLokal.ReadOnly = true;
                    txtLokal.TabStop = false;
                    txtLokal.Text = "";
                    txtLokal._PoleWymagane = false;

                    // pobranie listy typów deklarantów
                    var typySzukaneDlaDeklaranta = new List<string>();
                    typySzukaneDlaDeklaranta.Add("XKP");

                    // Lista zawiera dane dla osób
                    if (kategorieFkObEw != null && kategorieFkObEw.Contains("O"))
                        typySzukaneDlaDeklaranta.AddRange(kategorieFkObEw["O"]);

                    bdsFKObEw.Filter = dsMain.FKObEwCtrl.SySlowColumn.ColumnName + " IN ('" + String.Join("','", typySzukaneDlaDeklaranta) + "')";

                    blokadaZdarzeniaDaneChanged = blokadaZdarzeniaDaneChangedOld;
                    OnDaneChanged();
                    break;
                }

                // Jednorazowe wprowadzenie kontrahenta
                case 2:
                {
                    // kontrolka Konto bankowe
                    lblNumerKonta.Visible = false;
                    // Manual mode: group and symbol are locked, emptied and not required, while
                    // short name, country and NIP become editable and required; names and address
                    // become editable with their required settings left as they were.
                    cmbNumerKonta.Visible = false;
                    cmbNumerKonta.ReadOnly = true;
                    cmbNumerKonta.TabStop = false;
                    cmbNumerKonta.Text = "";

                    // kontrolka FKObEw
                    cmbFKObEw._Wymagane = false;
                    cmbFKObEw.ReadOnly = true;
                    cmbFKObEw.TabStop = false;
                    cmbFKObEw.Text = "";
                    cmbFKObEw._ClearErrors();

                    // kontrolka Kth
                    cmbSyKth._Wymagane = false;
                    cmbSyKth.ReadOnly = true;
                    cmbSyKth.TabStop = false;
                    cmbSyKth.Text = "";
                    cmbSyKth._ClearErrors();

                    // kontrolka na skróconą nazwę
                    txtNaSkrKth.ReadOnly = false;
                    txtNaSkrKth.TabStop = true;
                    txtNaSkrKth.Text = "";
                    txtNaSkrKth._PoleWymagane = true;

                    cmbKraj.ReadOnly = false;
                    cmbKraj.TabStop = true;
                    cmbKraj.Text = "";
                    cmbKraj._Wymagane = true;

                    // kontrolka na skróconą nazwę kraju
                    txtKraj.ReadOnly = true;
                    txtKraj.TabStop = false;
                    txtKraj.Text = "";

                    // kontrolka na NIP-a
                    txtNIP.ReadOnly = false;
                    txtNIP.TabStop = true;
                    txtNIP.Text = "";
                    txtNIP.MaxLength = 20;
                    txtNIP._PoleWymagane = true;

                    txtNazwa1.ReadOnly = false;
                    txtNazwa1.TabStop = true;
                    txtNazwa1.Text = "";
                    txtNazwa2.ReadOnly = false;
                    txtNazwa2.TabStop = true;
                    txtNazwa2.Text = "";
                    txtNazwa3.ReadOnly = false;
                    txtNazwa3.TabStop = true;
                    txtNazwa3.Text = "";
                    txtNazwa4.ReadOnly = false;
                    txtNazwa4.TabStop = true;
                    txtNazwa4.Text = "";

                    txtKod.ReadOnly = false;
                    txtKod.TabStop = true;
                    txtKod.Text = "";
                    txtKod.MaxLength = 15;

                    cmbMiasto.ReadOnly = false;
                    cmbMiasto.TabStop = true;
                    cmbMiasto.SelectedValue = -1;

                    txtUlica.ReadOnly = false;
                    txtUlica.TabStop = true;
                    txtUlica.Text = "";

                    txtDom.ReadOnly = false;
                    txtDom.TabStop = true;
                    txtDom.Text = "";

                    txtLokal.ReadOnly = false;
                    txtLokal.TabStop = true;
                    txtLokal.Text = "";
                    
                    // Rozpoczęcie edycji przechodzi w pole na skróconą nazwę kontrahenta
                    txtNaSkrKth.Select();

					// operacje modyfikacji wykonywane poza kodem będącym poniżej
                    bool blokadaZdarzeniaDaneChangedOld1 = blokadaZdarzeniaDaneChanged;
                    // Here the flag is raised only after the fields were cleared, so change
                    // handlers fired by those clears ran with the caller's flag value.
                    blokadaZdarzeniaDaneChanged = true;
                    // Usunięcie dotychczasowo ustawianych danych kontrahenta
                    DaneWprowadzoneSyKth = null;
                    DaneWprowadzoneSySlow = null;
                    // Przy wprowadzaniu ręcznym filtr cmbFKObEw nie przepuszcza żadnej grupy, więc lista jest pusta
                    bdsFKObEw.Filter = "0=1";

                    blokadaZdarzeniaDaneChanged = blokadaZdarzeniaDaneChangedOld1;

                    OnDaneChanged();
                    break;
                }
            }
        }

        /// <summary>
        /// Opens the group search dialog: mode 0 offers category "K" and mode 1 offers "O" and "X";
        /// in mode 2 nothing happens. Cancelling returns null and changes nothing.
        /// </summary>
        private void cmbFKObEw_BtnSzukajClick(object sender, EventArgs e)
        {
            if (cmbJakKontrahent.SelectedIndex == 0)
            {
                var cntrlSlownika = new CntrlFKObEw(upr, XOkresy.DajXOkres(okresO));
                var fkObEw = cntrlSlownika.Szukaj(this.FindForm(), new string[] { "K" });

                if (fkObEw != null)
                {
                    // The groups are reloaded so the returned symbol is present in FKObEwCtrl
                    // before it is selected; the reload also rebuilds kategorieFkObEw.
                    GetDataFKObEwKontrolka();
                    cmbFKObEw.SelectedValue = fkObEw.sySlow;
                }
            }
            // deklarantów nic pozostaje - nie grupujemy  
            // tylko pozostają platnicy i osoby
            else if (cmbJakKontrahent.SelectedIndex == 1)
            {
                var cntrlSlownika = new CntrlFKObEw(upr, XOkresy.DajXOkres(okresO));
                var fkObEw = cntrlSlownika.Szukaj(this.FindForm(), new string[] { "O", "X" });

                if (fkObEw != null)
                {
                    GetDataFKObEwKontrolka();
                    cmbFKObEw.SelectedValue = fkObEw.sySlow;
                }
            }
        }

        /// <summary>
        /// Any text change in the group combo reloads the symbol list for the new group and stores
        /// the selected group symbol, raising one DaneChanged at the end.
        /// </summary>
        private void cmbFKObEw_TextChanged(object sender, EventArgs e)
        {
            // operacje modyfikacji wykonywane poza kodem będącym poniżej
            bool blokadaZdarzeniaDaneChangedOld = blokadaZdarzeniaDaneChanged;
            blokadaZdarzeniaDaneChanged = true;
            // The reload runs first and empties cmbSyKth's list, so a symbol from the previous
            // group cannot stay selected; a null SelectedValue casts to a null symbol.
            GetDataXSlKthKontrolka();
            DaneWprowadzoneSySlow = (string)cmbFKObEw.SelectedValue;
            // operacje modyfikacji wykonywane poza kodem będącym poniżej
            blokadaZdarzeniaDaneChanged = blokadaZdarzeniaDaneChangedOld;

            OnDaneChanged();
        }

        /// <summary>
        /// Opens a search for a counterparty or person in the selected group and selects the result
        /// in cmbSyKth. Mode 0 uses the counterparty dictionary dialog; mode 1 uses a
        /// reflection-based dialog keyed by the group symbol, whose key becomes the symbol. Both
        /// need a group and do nothing without one.
        /// </summary>
        private void cmbSyKth_BtnSzukajClick(object sender, EventArgs e)
        {
            if (cmbJakKontrahent.SelectedIndex == 0)
            {
                if (cmbFKObEw.SelectedValue != null)
                {
                    CntrlXSlKth cntrlXSlKth = new CntrlXSlKth(upr, XOkresy.DajXOkres(okresO));
                    XSlKth slKth = cntrlXSlKth.Szukaj(new string[] { cmbFKObEw.SelectedValue.ToString() }, this.FindForm());

                    if (slKth != null)
                    {
                        // The reload makes sure the returned symbol exists in bdsKth before it is
                        // selected.
                        GetDataXSlKthKontrolka();
                        cmbSyKth.SelectedValue = slKth.syKth;
                    }
                }
            }
            // deklarantów nic pozostaje - nie grupujemy  
            // tylko pozostają platnicy i osoby
            else if (cmbJakKontrahent.SelectedIndex == 1)
            {
                // wybór szukanej grupy - bez tego nie można zrobić filtrowania po SySlow
                if (cmbFKObEw.SelectedValue != null)
                {
                    IKlasaDziedzinowa szukanyRekord = new CntrlRefleksja(upr, XOkresy.DajXOkres(okresO)).DajObiektSzukanie(
                        (string)cmbFKObEw.SelectedValue, this, null);

                    if (szukanyRekord != null)
                    {
                        GetDataXSlKthKontrolka();
                        // I_DajKlucz supplies the value matched against SyKth, which for people is
                        // the evidence number text built in GetDataXSlKthKontrolka.
                        cmbSyKth.SelectedValue = szukanyRekord.I_DajKlucz();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the current symbol row into the display fields, stores the symbol, loads that
        /// counterparty's bank accounts and preselects its default account for the document date.
        /// </summary>
        private void cmbSyKth_TextChanged(object sender, EventArgs e)
        {
            if (!cmbSyKth.Enabled)
                return;

            DSOknoDokumentu.XSlKthRow rowKth = null;

            try 
            {
                // With an empty list, Current is null and reading Row throws; the catch returns
                // without touching any field.
                rowKth = (DSOknoDokumentu.XSlKthRow)((DataRowView)bdsKth.Current).Row;                
            }
            catch 
            {
                return;
            }

            // operacje modyfikacji wykonywane poza kodem będącym poniżej
            bool blokadaZdarzeniaDaneChangedOld = blokadaZdarzeniaDaneChanged;
            // The text boxes below are unfocused, so their TextChanged handlers push each value
            // into the properties; the flag keeps those writes silent.
            blokadaZdarzeniaDaneChanged = true;

            txtNazwa1.Text = rowKth.NaKth1;
            txtNazwa2.Text = rowKth.NaKth2;
            txtNazwa3.Text = rowKth.NaKth3;
            txtNazwa4.Text = rowKth.NaKth4;


            if (!rowKth.IsSyKrajNull())
            {
                cmbKraj.SelectedValue = rowKth.SyKraj;
                // For a non-"PL" EU country the NIP shows as country, space and EU number (e.g.
                // "DE" and "123" give "DE 123"); otherwise the plain NIP is shown.
                var panstwo = XPanstwa.DajObiekt(rowKth.SyKraj);
                if (rowKth.SyKraj != "PL" && panstwo.czyUE)
                    txtNIP.Text = rowKth.SyKraj + " " + rowKth.NIPUE;
                else
                    txtNIP.Text = rowKth.NIP;
            }
            else
            {
                // A row without a country clears the country combo and its error state.
                cmbKraj.SelectedIndex = -1;
                cmbKraj._ClearErrors();
                txtNIP.Text = rowKth.NIP;
            }

            txtKod.Text = rowKth.KodPoczt;
            if (!rowKth.IsIdMiejscowoscNull())
            {
                // The city id is boxed as an int for the combo; a null id clears the city instead.
                cmbMiasto.SelectedValue = (int)rowKth.IdMiejscowosc;
            }
            else
            {
                cmbMiasto.SelectedValue = -1;
                cmbMiasto._ClearErrors();
            }
            txtUlica.Text = rowKth.Ulica;
            txtDom.Text = rowKth.NrDomu;
            txtLokal.Text = rowKth.NrLokalu;


            // The symbol must be stored before the account load and the default lookup, since both
            // read DaneWprowadzoneSyKth.
            DaneWprowadzoneSyKth = rowKth.SyKth;

            // Account choice becomes possible only once a counterparty is picked.
            cmbNumerKonta.ReadOnly = false;
            cmbNumerKonta.TabStop = true;
            GetDataXKontaBankowe();
            // The default account for this group, symbol and document date may be null, which
            // leaves index -1 and no account selected.
            var kontoDomyslnie = XKontaBankowe.DajKontoDomyslne(DaneWprowadzoneSySlow, DaneWprowadzoneSyKth, dowodDtSporzadzenia);

            var indexKonta = -1;
            if (kontoDomyslnie != null)
            {
                indexKonta = ZnajdzIndeksKonta(kontoDomyslnie.syKraj, kontoDomyslnie.nrBanku, kontoDomyslnie.nrKonta);
            }
            cmbNumerKonta.SelectedIndex = indexKonta;            

            // operacje modyfikacji wykonywane poza kodem będącym poniżej
            blokadaZdarzeniaDaneChanged = blokadaZdarzeniaDaneChangedOld;
            OnDaneChanged();
        }

        /// <summary>
        /// Pushes only programmatic changes, made while the box is unfocused; while the user types,
        /// the value waits for Leave, so DaneChanged fires once per edit instead of per keystroke.
        /// </summary>
        private void txtNaSkrKth_TextChanged(object sender, EventArgs e)
        {
            if (!txtNaSkrKth.Focused)
                DaneWprowadzoneNaSkr = txtNaSkrKth.Text;
        }

        /// <summary>
        /// Leave always pushes the text; the setter ignores it when unchanged.
        /// </summary>
        private void txtNaSkrKth_Leave(object sender, EventArgs e)
        {
            DaneWprowadzoneNaSkr = txtNaSkrKth.Text;
        }

        /// <summary>
        /// Country search dialog; the countries are reloaded before selecting so the returned
        /// symbol is in the bound table.
        /// </summary>
        private void cmbKraj_BtnSzukajClick(object sender, EventArgs e)
        {
            CntrlXPanstwa cntrl = new CntrlXPanstwa(upr, XOkresy.DajXOkres(okresO));
            XPanstwa xPanstwa = cntrl.Szukaj(this.FindForm());
            if (xPanstwa != null)
            {
                GetDataXPanstwa();
                cmbKraj.SelectedValue = xPanstwa.syKraj;
            }
        }

        /// <summary>
        /// Tells the city combo the country and adjusts limits: for "PL" NIP allows 13 characters
        /// and postal code 6, and longer existing values are cleared (e.g. a 15-character NIP
        /// becomes ""); other countries allow 20 and 15.
        /// </summary>
        private void cmbKraj_TextChanged(object sender, EventArgs e)
        {
            cmbMiasto._Kraj = cmbKraj.Text;
            if (cmbKraj.Text == "PL")
            {
                if (txtNIP.Text.Length > 13)
                    txtNIP.Text = "";
                if (txtKod.Text.Length > 6)
                    txtKod.Text = "";
                txtNIP.MaxLength = 13;
                txtKod.MaxLength = 6;
            }
            else
            {
                txtNIP.MaxLength = 20;
                txtKod.MaxLength = 15;
            }
            // The text is stored; value and display member are both SyKraj, so text and value
            // agree.
            DaneWprowadzoneSyKraj = cmbKraj.Text;
        }

        /// <summary>
        /// Mirrors the selected account into the three bank properties, or sets all three to null
        /// when no account is selected or the binding source has no current row.
        /// </summary>
        private void cmbNumerKonta_TextChanged(object sender, EventArgs e)
        {
            DSXKontaBankowe.XKontaBankoweRow rowKonto = null;
            if (cmbNumerKonta.SelectedIndex >= 0 && bdsNumerKonta.Current != null)
                rowKonto = (DSXKontaBankowe.XKontaBankoweRow)((DataRowView)bdsNumerKonta.Current).Row;

            if (rowKonto != null)
            {
                DaneWprowadzoneKontoBankoweSyKraj = rowKonto.SyKraj;
                DaneWprowadzoneKontoBankoweNrBanku = rowKonto.NrBanku;
                DaneWprowadzoneKontoBankoweNrKonta = rowKonto.NrKonta;
            }
            else
            {
                DaneWprowadzoneKontoBankoweSyKraj = null;
                DaneWprowadzoneKontoBankoweNrBanku = null;
                DaneWprowadzoneKontoBankoweNrKonta = null;
            }
        }

        /// <summary>
        /// Opens the account search for the current group and symbol, reloads the accounts and
        /// selects the returned one by matching all three parts; any exception is shown in an error
        /// dialog instead of escaping.
        /// </summary>
        private void cmbNumerKonta_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                var okres = XOkresy.DajXOkres(okresO);
                var kontoBankowe = new CntrlXKontaBankowe(CntrlXKontaBankowe.Slownik.Kontrahenta, upr, okres, 
                    DaneWprowadzoneSySlow, DaneWprowadzoneSyKth).Szukaj(this);

                if (kontoBankowe != null)
                {
                    GetDataXKontaBankowe();
                    var indexKonta = ZnajdzIndeksKonta(kontoBankowe.syKraj, kontoBankowe.nrBanku, kontoBankowe.nrKonta);
                    cmbNumerKonta.SelectedIndex = indexKonta;
                }                
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd w funkcji wyszukiwania konta bankowego", "Błąd", ex);
            }
        }

        /// <summary>
        /// Same deferred-push pattern as the short name: programmatic changes go through at once,
        /// typed ones on Leave.
        /// </summary>
        private void txtNIP_TextChanged(object sender, EventArgs e)
        {
            if (!txtNIP.Focused)
                DaneWprowadzoneNIP = txtNIP.Text;
        }

        private void txtNIP_Leave(object sender, EventArgs e)
        {
            DaneWprowadzoneNIP = txtNIP.Text;
        }

        /// <summary>
        /// The four name boxes, postal code, street, house and flat all follow the same focus rule
        /// as the short name.
        /// </summary>
        private void txtNazwa1_TextChanged(object sender, EventArgs e)
        {
            if (!txtNazwa1.Focused)
                DaneWprowadzoneNaKth1 = txtNazwa1.Text;
        }

        private void txtNazwa1_Leave(object sender, EventArgs e)
        {
            DaneWprowadzoneNaKth1 = txtNazwa1.Text;
        }

        private void txtNazwa2_TextChanged(object sender, EventArgs e)
        {
            if (!txtNazwa2.Focused)
                DaneWprowadzoneNaKth2 = txtNazwa2.Text;
        }

        private void txtNazwa2_Leave(object sender, EventArgs e)
        {
            DaneWprowadzoneNaKth2 = txtNazwa2.Text;
        }

        private void txtNazwa3_TextChanged(object sender, EventArgs e)
        {
            if (!txtNazwa3.Focused)
                DaneWprowadzoneNaKth3 = txtNazwa3.Text;
        }

        private void txtNazwa3_Leave(object sender, EventArgs e)
        {
            DaneWprowadzoneNaKth3 = txtNazwa3.Text;
        }

        private void txtNazwa4_TextChanged(object sender, EventArgs e)
        {
            if (!txtNazwa4.Focused)
                DaneWprowadzoneNaKth4 = txtNazwa4.Text;
        }

        private void txtNazwa4_Leave(object sender, EventArgs e)
        {
            DaneWprowadzoneNaKth4 = txtNazwa4.Text;
        }

        private void txtKod_TextChanged(object sender, EventArgs e)
        {
            if (!txtKod.Focused)
                DaneWprowadzoneKodPoczt = txtKod.Text;
        }

        private void txtKod_Leave(object sender, EventArgs e)
        {
            DaneWprowadzoneKodPoczt = txtKod.Text;
        }

        /// <summary>
        /// Unlike the text boxes there is no focus check, so every selection change in the city
        /// combo reaches DaneWprowadzoneNrMiasta at once.
        /// </summary>
        private void cmbMiasto_SelectedValueChanged(object sender, EventArgs e)
        {
            DaneWprowadzoneNrMiasta = (short)cmbMiasto.SelectedValue;
        }

        private void txtUlica_TextChanged(object sender, EventArgs e)
        {
            if (!txtUlica.Focused)
                DaneWprowadzoneUlica = txtUlica.Text;
        }

        private void txtUlica_Leave(object sender, EventArgs e)
        {
            DaneWprowadzoneUlica = txtUlica.Text;
        }

        private void txtDom_TextChanged(object sender, EventArgs e)
        {
            if (!txtDom.Focused)
                DaneWprowadzoneNrDomu = txtDom.Text;
        }

        private void txtDom_Leave(object sender, EventArgs e)
        {
            DaneWprowadzoneNrDomu = txtDom.Text;
        }

        /// <summary>
        /// The flat number completes the address fields; like the others it reaches its property
        /// only when the box is unfocused or left.
        /// </summary>
        private void txtLokal_TextChanged(object sender, EventArgs e)
        {
            if (!txtLokal.Focused)
                DaneWprowadzoneNrLokalu = txtLokal.Text;
        }

        private void txtLokal_Leave(object sender, EventArgs e)
        {
            DaneWprowadzoneNrLokalu = txtLokal.Text;
        }
    }
}
