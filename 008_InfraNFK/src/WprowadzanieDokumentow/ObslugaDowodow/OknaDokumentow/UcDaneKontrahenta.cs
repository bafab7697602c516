/*
 * Collects the counterparty data for an accounting document in one of three modes, chosen in
 * cmbJakKontrahent. Index 0 picks a counterparty from a list under a group of category "K". Index
 * 1 picks a person under group "XKP" or a category "O" group. Index 2 takes a one-off counterparty
 * typed into the name, NIP and address fields. _UstawDane must be called first: it stores
 * permissions and period, loads the group and country dictionaries, and then either sets defaults
 * for a new document or restores mode and field values from the DaneWprowadzone properties.
 * Control handlers push user input into those properties, whose setters raise DaneChanged only on
 * a real change. blokadaZdarzeniaDaneChanged silences the event during bulk updates, and each
 * handler saves and restores the caller's flag.
 */
using Infra.XInfra;
using Infra.XInfra.Refleksja;
using Infra.XInfra.XKP;
namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using global::Infra.Bezpieczenstwo;
    using global::Infra.Formy;

    /// <summary>
    /// Kontrolka dajace podstawowe dane kontrahenta
    /// </summary>
    public partial class UcDaneKontrahenta : UserControl
    {
        private string tytulGroupboxa = "Dane kontrahenta";
        /// <summary>
        /// Pobiera lub ustawia tytuł groupboxa
        /// </summary>
        [DefaultValue("Dane kontrahenta")]
        [Category("INFRA")]
        [Description("Pobiera lub ustawia tytuł groupboxa")]
        public string TytulGroupboxa
        {
            // The caption is read from and written to the group box itself, so the property always
            // reflects what is on screen; the designer sets the initial "Dane kontrahenta".
            get { return this.groupBox1.Text; }
            set { this.groupBox1.Text = value; }
        }

        /// <summary>
        /// Permissions supplied by _UstawDane. cmbJakKontrahent_SelectedIndexChanged returns early
        /// while this is null, so mode switching has no effect before _UstawDane runs.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Accounting period passed to every dictionary load and to each search dialog through
        /// XOkresy.DajXOkres.
        /// </summary>
        private int okresO;
        private DateTime? dowodDtSporzadzenia;
        /// <summary>
        /// While true, OnDaneChanged raises nothing. It is set around programmatic multi-field
        /// changes, so that listeners get at most one DaneChanged when the change is complete, or
        /// none at all in _UstawDane.
        /// </summary>
        private bool blokadaZdarzeniaDaneChanged = false;

        /// <summary>
        /// Backing fields of the DaneWprowadzone properties. sySlow and syKth identify a list
        /// counterparty, and the three kontoBankowe fields together identify one XKontaBankowe row.
        /// </summary>
        private string sySlow;
        private string syKth;
        private string kontoBankoweSyKraj;
        private string kontoBankoweNrBanku;
        private string kontoBankoweNrKonta;
        /// <summary>
        /// These start as "", while syKraj, kodPoczt and nrMiasta start as null.
        /// DaneWprowadzoneKodPoczt hides its null by returning String.Empty.
        /// </summary>
        private string naSkr = "";
        private string syKraj;
        private string naKth1 = "";
        private string naKth2 = "";
        private string naKth3 = "";
        private string naKth4 = "";
        private string kodPoczt;
        private short? nrMiasta;
        private string ulica = "";
        private string nrDomu = "";
        private string nrLokalu = "";
        private string nip = "";

        /// <summary>
        /// Grupy kategorii do FKObEw
        /// </summary>
        private ILookup<string, string> kategorieFkObEw = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public UcDaneKontrahenta()
        {
            // Only builds the child controls. No dictionary data is loaded and upr stays null
            // until _UstawDane is called.
            this.InitializeComponent();
        }

        /// <summary>
        /// Ustawianie kontrolki
        /// </summary>
        /// <param name="upr">Uprawnienia</param>
        /// <param name="okresO">Okres księgowy, do którego ma należeć dokument.</param>
        /// <param name="dowodDtSporzadzenia">Data sporządzenia dowodu</param>
        /// <param name="czyModyfikacja">Czy modyfikacja</param>
        public void _UstawDane(
            Uprawnienia upr,
            int okresO,
            DateTime? dowodDtSporzadzenia,
            bool czyModyfikacja)
        {
            this.upr = upr;
            this.okresO = okresO;
            this.dowodDtSporzadzenia = dowodDtSporzadzenia;
            // The group table and kategorieFkObEw must exist before the mode is set below, because
            // the mode handler builds the bdsFKObEw filter from kategorieFkObEw.
            this.GetDataFKObEwKontrolka();
            this.GetDataXPanstwa();

            // New document: mode 0 is selected with the event blocked, and a default group is
            // chosen if one can be found.
            if (!czyModyfikacja)
            {
                this.blokadaZdarzeniaDaneChanged = true;
                this.cmbJakKontrahent.SelectedIndex = 0;

                // Count is taken after the mode handler has applied the "K" filter. A single
                // remaining group is selected outright; otherwise the operator's saved group is
                // used, but only when czyGrupaKth is true and grupaKth is not empty.
                if (this.bdsFKObEw.Count == 1)
                {
                    this.cmbFKObEw.SelectedIndex = 0;
                }
                else
                {
                    // Any exception while reading operator settings or searching is swallowed,
                    // which leaves the group unselected.
                    try
                    {
                        var operatorFKDowUstawienia = FKDowUstawieniaOperator.DajObiekt(this.okresO, upr.Login);
                        if (operatorFKDowUstawienia != null &&
                            operatorFKDowUstawienia.czyGrupaKth == true &&
                            !string.IsNullOrEmpty(operatorFKDowUstawienia.grupaKth))
                        {
                            // BindingSource.Find searches the filtered view by the SySlow column
                            // and returns -1 when nothing matches. The index is therefore a
                            // position in the same list that cmbFKObEw shows.
                            int index = this.bdsFKObEw.Find(this.dsMain.FKObEwCtrl.SySlowColumn.ColumnName, operatorFKDowUstawienia.grupaKth);
                            if (index >= 0)
                            {
                                this.cmbFKObEw.SelectedIndex = index;
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // The flag is cleared without calling OnDaneChanged, so setting defaults raises no
                // DaneChanged for the caller.
                this.blokadaZdarzeniaDaneChanged = false;
            }
            else
            {
                // Edit mode. A non-empty group symbol together with a non-empty counterparty
                // symbol means a list counterparty. Anything else is restored as a one-off
                // counterparty in mode 2.
                if (!(string.IsNullOrEmpty(this.DaneWprowadzoneSySlow) || string.IsNullOrEmpty(this.DaneWprowadzoneSyKth)))
                {
                    this.blokadaZdarzeniaDaneChanged = true;
                    // The bank-account triple is copied first. Switching to mode 0 clears
                    // cmbNumerKonta's text, and cmbNumerKonta_TextChanged then sets these three
                    // properties to null.
                    string aktualnaWartSyKrajKB = this.DaneWprowadzoneKontoBankoweSyKraj;
                    string aktualnaWartNrBankuKB = this.DaneWprowadzoneKontoBankoweNrBanku;
                    string aktualnaWartNrKontaKB = this.DaneWprowadzoneKontoBankoweNrKonta;

                    // The symbols are copied for the same reason: clearing cmbFKObEw's text in the
                    // mode handler runs cmbFKObEw_TextChanged, which overwrites
                    // DaneWprowadzoneSySlow.
                    string sySlow = this.DaneWprowadzoneSySlow;
                    string syKth = this.DaneWprowadzoneSyKth;

                    try
                    {
                        // The order matters. The mode is set first, which resets the fields and
                        // the filter. Then the group is set, which reloads the counterparty list.
                        // Only then can WybierzKth find the counterparty. Exceptions are
                        // swallowed.
                        this.cmbJakKontrahent.SelectedIndex = 0;
                        this.cmbFKObEw.SelectedValue = sySlow;
                        this.cmbSyKth2.WybierzKth(sySlow, syKth);
                    }
                    catch
                    {
                    }

                    // The saved account is looked up by its three keys in whatever bank-account
                    // rows are loaded at this point. -1 leaves no account selected.
                    int wybrano = this.ZnajdzIndeksKonta(aktualnaWartSyKrajKB, aktualnaWartNrBankuKB, aktualnaWartNrKontaKB);
                    this.cmbNumerKonta.SelectedIndex = wybrano;
                    this.blokadaZdarzeniaDaneChanged = false;
                }
                else
                {
                    this.blokadaZdarzeniaDaneChanged = true;
                    // Mode 2 makes the one-off fields editable and clears them. Each
                    // DaneWprowadzone value is then copied into its control, and _ClearErrors
                    // resets that field's validation state after the programmatic fill.
                    this.cmbJakKontrahent.SelectedIndex = 2;
                    if (!string.IsNullOrEmpty(this.DaneWprowadzoneNaSkr))
                    {
                        this.txtNaSkrKth.Text = this.DaneWprowadzoneNaSkr;
                        this.txtNaSkrKth._ClearErrors();
                    }
                    this.txtNIP.Text = this.DaneWprowadzoneNIP;
                    this.txtNIP._ClearErrors();
                    if (!string.IsNullOrEmpty(this.DaneWprowadzoneSyKraj))
                    {
                        try
                        {
                            // Selecting a country runs cmbKraj_TextChanged, which sets the city
                            // combo's country and the NIP and postal-code length limits. A failure
                            // is swallowed and leaves the country unset.
                            this.cmbKraj.SelectedValue = this.DaneWprowadzoneSyKraj;
                        }
                        catch
                        {
                        }
                    }

                    this.txtNazwa1.Text = this.DaneWprowadzoneNaKth1;
                    this.txtNazwa1._ClearErrors();
                    this.txtNazwa2.Text = this.DaneWprowadzoneNaKth2;
                    this.txtNazwa2._ClearErrors();
                    this.txtNazwa3.Text = this.DaneWprowadzoneNaKth3;
                    this.txtNazwa3._ClearErrors();
                    this.txtNazwa4.Text = this.DaneWprowadzoneNaKth4;
                    this.txtNazwa4._ClearErrors();

                    this.txtKod.Text = this.DaneWprowadzoneKodPoczt;
                    this.txtKod._ClearErrors();
                    // Both null and 0 mean no stored city, and then the city combo is left as the
                    // mode switch set it.
                    if (this.DaneWprowadzoneNrMiasta != null && this.DaneWprowadzoneNrMiasta != 0)
                    {
                        try
                        {
                            this.cmbMiasto.SelectedValue = (int)this.DaneWprowadzoneNrMiasta;
                        }
                        catch
                        {
                        }
                    }

                    this.txtUlica.Text = this.DaneWprowadzoneUlica;
                    this.txtUlica._ClearErrors();
                    this.txtDom.Text = this.DaneWprowadzoneNrDomu;
                    this.txtDom._ClearErrors();
                    this.txtLokal.Text = this.DaneWprowadzoneNrLokalu;
                    this.txtLokal._ClearErrors();
                    this.blokadaZdarzeniaDaneChanged = false;
                }
            }
        }

        [Description("Zdarzenie wywoływane jeżeli zmieniły się dane wprowadzone na kontrolce")]
        public event EventHandler DaneChanged;

        /// <summary>
        /// Metoda wywoływana, jeżeli zmieniły się dane na kontrolce
        /// </summary>
        private void OnDaneChanged()
        {
            // Raised only when there is a subscriber and no bulk update is blocking it.
            if (this.DaneChanged != null && !this.blokadaZdarzeniaDaneChanged)
                this.DaneChanged(this, EventArgs.Empty);
        }

        private void GetDataXPanstwa()
        {
            // The table is cleared before reloading, so repeated calls, such as after the country
            // search dialog, replace the rows instead of adding to them.
            this.dsMain.XPanstwa.Clear();
            Infra.XInfra.XPanstwa.DajWszystko(this.dsMain);
        }

        private void GetDataFKObEwKontrolka()
        {
            // FKObEwCtrl is filled from three queries into the same table: groups of category "K",
            // groups of category "O", and the single group "XKP".
            this.dsMain.FKObEwCtrl.Clear();
            FKObEw.DajSySlowNzSlowDlaKategorii(this.dsMain, "K", this.okresO, this.dsMain.FKObEwCtrl.TableName);
            FKObEw.DajSySlowNzSlowDlaKategorii(this.dsMain, "O", this.okresO, this.dsMain.FKObEwCtrl.TableName);
            FKObEw.DajSySlowNzSlowDlaSySlow(this.dsMain, "XKP", this.okresO, this.dsMain.FKObEwCtrl.TableName);

            // Every loaded group's SySlow is looked up in the full XNagObEw dictionary to get its
            // Kategoria. The result is a lookup from category to group symbols. For example,
            // groups A and B of category K and C of category O give "K" → {A, B} and "O" → {C},
            // which the mode handler turns into bdsFKObEw filters.
            var dsXNagObEw = new Infra.XInfra.Slowniki.XNagObEw.DSXNagObEw();
            Infra.XInfra.XNagObEw.DajWszystko(dsXNagObEw, '\0');
            this.kategorieFkObEw = this.dsMain.FKObEwCtrl.Select(
                    fkObEw =>
                    new
                    {
                        fkObEw,
                        xNagObEw = dsXNagObEw.XNagObEw.FindBySySlow(fkObEw.SySlow)
                    })
                .Select(a => new { a.fkObEw.SySlow, a.xNagObEw.Kategoria })
                .ToLookup(nag => nag.Kategoria, nag => nag.SySlow);
        }

        private void GetDataXSlKthKontrolka()
        {
            // An empty array is the default. In mode 2, or when loading throws, the counterparty
            // combo ends up with no entries.
            Standardy.KatalogKth.Kontrahent[] dajWszystko = new Standardy.KatalogKth.Kontrahent[0];
            if (this.cmbJakKontrahent.SelectedIndex == 0)
            {
                try
                {
                    // Mode 0 lists XSlKth counterparties of the selected group. With no group
                    // selected, SelectedValue.ToString() throws and the catch leaves the list
                    // empty.
                    dajWszystko = XSlKth.DajWszystkoJakoKontrahent(this.cmbFKObEw.SelectedValue.ToString(), null);
                }
                catch
                {
                }
            }
            else if (this.cmbJakKontrahent.SelectedIndex == 1)
            {
                try
                {
                    // Mode 1 lists the XKOP persons of the selected group instead.
                    dajWszystko = XKOP.DajWszystkoJakoKontrahent((string)this.cmbFKObEw.SelectedValue);
                }
                catch
                {
                }
            }

            // The list is replaced and then the selection is cleared, so every reload drops the
            // previously chosen counterparty.
            this.cmbSyKth2.UstawDane(dajWszystko);
            this.cmbSyKth2.WyczyscWybor();
        }

        private void GetDataXKontaBankowe()
        {
            // Accounts are loaded only when both the group and the counterparty symbol are set.
            // Otherwise the account list stays empty.
            this.dsKontaBankowe.XKontaBankowe.Clear();
            if (!(string.IsNullOrEmpty(this.DaneWprowadzoneSySlow) || string.IsNullOrEmpty(this.DaneWprowadzoneSyKth)))
            {
                XKontaBankowe.DajWszystkoSySlowSyKth(dsKontaBankowe, this.DaneWprowadzoneSySlow, this.DaneWprowadzoneSyKth);
            }
        }

        /// <summary>
        /// A linear scan over bdsNumerKonta in view order that returns a position usable as
        /// cmbNumerKonta.SelectedIndex. If any key is null or empty, or no row matches all three
        /// with ordinal ==, the result is -1. For example, rows [X, Y] with Y matching give 1.
        /// </summary>
        private int ZnajdzIndeksKonta(string syKraj, string nrBanku, string nrKonta)
        {
            int wybrano = -1;
            if (!(string.IsNullOrEmpty(syKraj) || string.IsNullOrEmpty(nrBanku) || string.IsNullOrEmpty(nrKonta)))
            {
                for (int i = 0; i < this.bdsNumerKonta.Count; i++)
                {
                    var xKontaBankowe = (DSXKontaBankowe.XKontaBankoweRow)((DataRowView)this.bdsNumerKonta[i]).Row;
                    if (xKontaBankowe.SyKraj == syKraj && xKontaBankowe.NrBanku == nrBanku && xKontaBankowe.NrKonta == nrKonta)
                    {
                        wybrano = i;
                        break;
                    }
                }
            }

            return wybrano;
        }

        #region Zdarzenia kontrolki

        private void cmbJakKontrahent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing happens while Narzedzia.DesignMode is true, or before _UstawDane has
            // supplied permissions.
            if (Narzedzia.DesignMode)
                return;
            if (this.upr == null)
                return;
            int wKontrolkiMam = cmbJakKontrahent.SelectedIndex;
            switch (wKontrolkiMam)
            {
                // Mode 0, list counterparty. Group and counterparty become editable and required.
                // Every one-off field becomes read-only, cleared, not required and skipped by Tab.
                // The bank-account combo is shown but read-only.
                case 0:
                    {
                        // The caller's flag is saved, so that a call nested inside _UstawDane
                        // keeps the block on after this case finishes.
                        bool pierwotna = this.blokadaZdarzeniaDaneChanged;
                        this.blokadaZdarzeniaDaneChanged = true;
                        this.lblNumerKonta.Visible = true;
                        this.cmbNumerKonta.Visible = true;
                        this.cmbNumerKonta.ReadOnly = true;
                        this.cmbNumerKonta.TabStop = false;
                        // Clearing the account text runs cmbNumerKonta_TextChanged, which sets the
                        // three bank-account properties to null.
                        this.cmbNumerKonta.Text = "";

                        this.cmbFKObEw.ReadOnly = false;
                        this.cmbFKObEw.TabStop = true;
                        // Clearing the group text, when it was not already empty, runs
                        // cmbFKObEw_TextChanged. That handler reloads an empty counterparty list
                        // and resets DaneWprowadzoneSySlow.
                        this.cmbFKObEw.Text = "";
                        this.cmbFKObEw._Wymagane = true;

                        this.cmbSyKth2.ReadOnly = false;
                        this.cmbSyKth2.TabStop = true;
                        this.cmbSyKth2.ValueIsDbNull = true;
                        this.cmbSyKth2._Wymagane = true;

                        this.txtNaSkrKth.ReadOnly = true;
                        this.txtNaSkrKth.TabStop = false;
                        this.txtNaSkrKth.Text = "";
                        this.txtNaSkrKth._PoleWymagane = false;

                        this.cmbKraj.ReadOnly = true;
                        this.cmbKraj.TabStop = false;
                        this.cmbKraj.Text = "";
                        this.cmbKraj._Wymagane = false;
                        this.txtKraj.ReadOnly = true;
                        this.txtKraj.TabStop = false;
                        this.txtKraj.Text = "";
                        this.txtKraj._PoleWymagane = false;
                        this.txtNIP.ReadOnly = true;
                        this.txtNIP.TabStop = false;
                        this.txtNIP.Text = "";
                        // The NIP limit of 20 and the postal-code limit of 15 match the non-"PL"
                        // limits used by cmbKraj_TextChanged.
                        this.txtNIP.MaxLength = 20;
                        this.txtNIP._PoleWymagane = false;

                        this.txtNazwa1.ReadOnly = true;
                        this.txtNazwa1.TabStop = false;
                        this.txtNazwa1.Text = "";
                        this.txtNazwa1._PoleWymagane = false;

                        this.txtNazwa2.ReadOnly = true;
                        this.txtNazwa2.TabStop = false;
                        this.txtNazwa2.Text = "";
                        this.txtNazwa2._PoleWymagane = false;

                        this.txtNazwa3.ReadOnly = true;
                        this.txtNazwa3.TabStop = false;
                        this.txtNazwa3.Text = "";
                        this.txtNazwa3._PoleWymagane = false;

                        this.txtNazwa4.ReadOnly = true;
                        this.txtNazwa4.TabStop = false;
                        this.txtNazwa4.Text = "";
                        this.txtNazwa4._PoleWymagane = false;

                        this.txtKod.ReadOnly = true;
                        this.txtKod.TabStop = false;
                        this.txtKod.Text = "";
                        this.txtKod.MaxLength = 15;
                        this.txtKod._PoleWymagane = false;

                        this.cmbMiasto.ReadOnly = true;
                        this.cmbMiasto.TabStop = false;
                        this.cmbMiasto.SelectedValue = -1;
                        this.cmbMiasto._Wymagane = false;

                        this.txtUlica.ReadOnly = true;
                        this.txtUlica.TabStop = false;
                        this.txtUlica.Text = "";
                        this.txtUlica._PoleWymagane = false;

                        this.txtDom.ReadOnly = true;
                        this.txtDom.TabStop = false;
                        this.txtDom.Text = "";
                        this.txtDom._PoleWymagane = false;

                        this.txtLokal.ReadOnly = true;
                        this.txtLokal.TabStop = false;
                        this.txtLokal.Text = "";
                        this.txtLokal._PoleWymagane = false;
                        // The operator's saved group is applied whenever czyGrupaKth is true.
                        var operatorFKDowUstawienia = FKDowUstawieniaOperator.DajObiekt(this.okresO, this.upr.Login);
                        if (operatorFKDowUstawienia != null && operatorFKDowUstawienia.czyGrupaKth == true)
                        {
                            this.cmbFKObEw.SelectedValue = operatorFKDowUstawienia.grupaKth;
                        }

                        // Only category "K" groups stay visible. For "K" → {A, B} the filter is
                        // "SySlow IN ('A','B')". When the lookup has no "K" entry, or has not been
                        // built, "1=0" hides every row.
                        if (this.kategorieFkObEw != null)
                        {
                            if (this.kategorieFkObEw.Contains("K"))
                            {
                                this.bdsFKObEw.Filter = this.dsMain.FKObEwCtrl.SySlowColumn.ColumnName + " IN ('" + string.Join("','", this.kategorieFkObEw["K"]) + "')";
                            }
                            else
                            {
                                this.bdsFKObEw.Filter = "1=0";
                            }
                        }
                        else
                        {
                            this.bdsFKObEw.Filter = "1=0";
                        }

                        // The caller's flag is restored and exactly one DaneChanged is raised for
                        // the whole mode switch, unless the caller still blocks it.
                        this.blokadaZdarzeniaDaneChanged = pierwotna;
                        this.OnDaneChanged();
                    }

                    break;

                // Mode 1, person as counterparty. The field states match mode 0, except that the
                // bank-account label and combo are hidden.
                case 1:
                    {
                        bool pierwotna = this.blokadaZdarzeniaDaneChanged;
                        this.blokadaZdarzeniaDaneChanged = true;
                        this.lblNumerKonta.Visible = false;
                        this.cmbNumerKonta.Visible = false;
                        this.cmbNumerKonta.ReadOnly = true;
                        this.cmbNumerKonta.TabStop = false;
                        this.cmbNumerKonta.Text = "";

                        this.cmbFKObEw.ReadOnly = false;
                        this.cmbFKObEw.TabStop = true;
                        this.cmbFKObEw.Text = "";
                        this.cmbFKObEw._Wymagane = true;
                        this.cmbSyKth2.ReadOnly = false;
                        this.cmbSyKth2.TabStop = true;
                        this.cmbSyKth2.ValueIsDbNull = true;
                        this.cmbSyKth2._Wymagane = true;

                        this.txtNaSkrKth.ReadOnly = true;
                        this.txtNaSkrKth.TabStop = false;
                        this.txtNaSkrKth.Text = "";
                        this.txtNaSkrKth._PoleWymagane = false;

                        this.cmbKraj.ReadOnly = true;
                        this.cmbKraj.TabStop = false;
                        this.cmbKraj.Text = "";
                        this.cmbKraj._Wymagane = false;
                        this.txtKraj.ReadOnly = true;
                        this.txtKraj.TabStop = false;
                        this.txtKraj.Text = "";
                        this.txtKraj._PoleWymagane = false;
                        this.txtNIP.ReadOnly = true;
                        this.txtNIP.TabStop = false;
                        this.txtNIP.Text = "";
                        this.txtNIP.MaxLength = 20;
                        this.txtNIP._PoleWymagane = false;

                        this.txtNazwa1.ReadOnly = true;
                        this.txtNazwa1.TabStop = false;
                        this.txtNazwa1.Text = "";
                        this.txtNazwa1._PoleWymagane = false;

                        this.txtNazwa2.ReadOnly = true;
                        this.txtNazwa2.TabStop = false;
                        this.txtNazwa2.Text = "";
                        this.txtNazwa2._PoleWymagane = false;

                        this.txtNazwa3.ReadOnly = true;
                        this.txtNazwa3.TabStop = false;
                        this.txtNazwa3.Text = "";
                        this.txtNazwa3._PoleWymagane = false;

                        this.txtNazwa4.ReadOnly = true;
                        this.txtNazwa4.TabStop = false;
                        this.txtNazwa4.Text = "";
                        this.txtNazwa4._PoleWymagane = false;

                        this.txtKod.ReadOnly = true;
                        this.txtKod.TabStop = false;
                        this.txtKod.Text = "";
                        this.txtKod.MaxLength = 15;
                        this.txtKod._PoleWymagane = false;

                        this.cmbMiasto.ReadOnly = true;
                        this.cmbMiasto.TabStop = false;
                        this.cmbMiasto.SelectedValue = -1;
                        this.cmbMiasto._Wymagane = false;

                        this.txtUlica.ReadOnly = true;
                        this.txtUlica.TabStop = false;
                        this.txtUlica.Text = "";
                        this.txtUlica._PoleWymagane = false;

                        this.txtDom.ReadOnly = true;
                        this.txtDom.TabStop = false;
                        this.txtDom.Text = "";
                        this.txtDom._PoleWymagane = false;

                        this.txtLokal.ReadOnly = true;
                        this.txtLokal.TabStop = false;
                        this.txtLokal.Text = "";
                        this.txtLokal._PoleWymagane = false;
                        // "XKP" is always in the list, so this filter never empties the group
                        // list. For "O" → {C} the filter becomes "SySlow IN ('XKP','C')".
                        List<string> slowa = new List<string>();
                        slowa.Add("XKP");
                        if (this.kategorieFkObEw != null)
                        {
                            if (this.kategorieFkObEw.Contains("O"))
                            {
                                slowa.AddRange(this.kategorieFkObEw["O"]);
                            }
                        }

                        this.bdsFKObEw.Filter = this.dsMain.FKObEwCtrl.SySlowColumn.ColumnName + " IN ('" + string.Join("','", slowa) + "')";
                        this.blokadaZdarzeniaDaneChanged = pierwotna;
                        this.OnDaneChanged();
                    }

                    break;

                // Mode 2, one-off counterparty. Group and counterparty become read-only and not
                // required, and their errors are cleared. Short name, country and NIP become
                // editable and required. The name and address fields become editable, and focus
                // moves to the short name.
                case 2:
                    {
                        this.lblNumerKonta.Visible = false;
                        this.cmbNumerKonta.Visible = false;
                        this.cmbNumerKonta.ReadOnly = true;
                        this.cmbNumerKonta.TabStop = false;
                        this.cmbNumerKonta.Text = "";

                        this.cmbFKObEw._Wymagane = false;
                        this.cmbFKObEw.ReadOnly = true;
                        this.cmbFKObEw.TabStop = false;
                        this.cmbFKObEw.Text = "";
                        this.cmbFKObEw._ClearErrors();
                        this.cmbSyKth2._Wymagane = false;
                        this.cmbSyKth2.ReadOnly = true;
                        this.cmbSyKth2.TabStop = false;
                        this.cmbSyKth2.ValueIsDbNull = true;
                        this.cmbSyKth2._ClearErrors();

                        this.txtNaSkrKth.ReadOnly = false;
                        this.txtNaSkrKth.TabStop = true;
                        this.txtNaSkrKth.Text = "";
                        this.txtNaSkrKth._PoleWymagane = true;
                        this.cmbKraj.ReadOnly = false;
                        this.cmbKraj.TabStop = true;
                        this.cmbKraj.Text = "";
                        this.cmbKraj._Wymagane = true;
                        // txtKraj stays read-only because it is cmbKraj's KontrolkaOpisu and shows
                        // the NaPL column of the chosen country.
                        this.txtKraj.ReadOnly = true;
                        this.txtKraj.TabStop = false;
                        this.txtKraj.Text = "";
                        this.txtNIP.ReadOnly = false;
                        this.txtNIP.TabStop = true;
                        this.txtNIP.Text = "";
                        this.txtNIP.MaxLength = 20;
                        this.txtNIP._PoleWymagane = true;

                        this.txtNazwa1.ReadOnly = false;
                        this.txtNazwa1.TabStop = true;
                        this.txtNazwa1.Text = "";

                        this.txtNazwa2.ReadOnly = false;
                        this.txtNazwa2.TabStop = true;
                        this.txtNazwa2.Text = "";

                        this.txtNazwa3.ReadOnly = false;
                        this.txtNazwa3.TabStop = true;
                        this.txtNazwa3.Text = "";

                        this.txtNazwa4.ReadOnly = false;
                        this.txtNazwa4.TabStop = true;
                        this.txtNazwa4.Text = "";

                        this.txtKod.ReadOnly = false;
                        this.txtKod.TabStop = true;
                        this.txtKod.Text = "";
                        this.txtKod.MaxLength = 15;

                        this.cmbMiasto.ReadOnly = false;
                        this.cmbMiasto.TabStop = true;
                        this.cmbMiasto.SelectedValue = -1;

                        this.txtUlica.ReadOnly = false;
                        this.txtUlica.TabStop = true;
                        this.txtUlica.Text = "";

                        this.txtDom.ReadOnly = false;
                        this.txtDom.TabStop = true;
                        this.txtDom.Text = "";

                        this.txtLokal.ReadOnly = false;
                        this.txtLokal.TabStop = true;
                        this.txtLokal.Text = "";
                        this.txtNaSkrKth.Select();

                        bool pierwotna = this.blokadaZdarzeniaDaneChanged;
                        this.blokadaZdarzeniaDaneChanged = true;
                        // Clearing both symbols makes DaneWprowadzoneCzyKontrahentZListy false.
                        // The "0=1" filter leaves the group combo with no rows.
                        this.DaneWprowadzoneSyKth = null;
                        this.DaneWprowadzoneSySlow = null;
                        this.bdsFKObEw.Filter = "0=1";
                        this.blokadaZdarzeniaDaneChanged = pierwotna;
                        this.OnDaneChanged();
                    }

                    break;
            }
        }

        /// <summary>
        /// The group search dialog is limited to category "K" in mode 0 and to "O" and "X" in mode
        /// 1, and does nothing in mode 2. After a pick the group table is reloaded, so that groups
        /// added in the dialog can be selected.
        /// </summary>
        private void cmbFKObEw_BtnSzukajClick(object sender, EventArgs e)
        {
            if (this.cmbJakKontrahent.SelectedIndex == 0)
            {
                CntrlFKObEw cntrl = new CntrlFKObEw(this.upr, XOkresy.DajXOkres(this.okresO));
                var wynik = cntrl.Szukaj(this.FindForm(), new string[] { "K" });
                if (wynik != null)
                {
                    this.GetDataFKObEwKontrolka();
                    this.cmbFKObEw.SelectedValue = wynik.sySlow;
                }
            }
            else if (this.cmbJakKontrahent.SelectedIndex == 1)
            {
                CntrlFKObEw cntrl = new CntrlFKObEw(this.upr, XOkresy.DajXOkres(this.okresO));
                var wynik = cntrl.Szukaj(this.FindForm(), new string[] { "O", "X" });
                if (wynik != null)
                {
                    this.GetDataFKObEwKontrolka();
                    this.cmbFKObEw.SelectedValue = wynik.sySlow;
                }
            }
        }

        private void cmbFKObEw_TextChanged(object sender, EventArgs e)
        {
            // Any group text change reloads the counterparty list, which clears the chosen
            // counterparty. It then stores the selected group. DaneChanged is raised once, at the
            // end.
            bool pierwotna = this.blokadaZdarzeniaDaneChanged;
            this.blokadaZdarzeniaDaneChanged = true;
            this.GetDataXSlKthKontrolka();
            this.DaneWprowadzoneSySlow = (string)this.cmbFKObEw.SelectedValue;
            this.blokadaZdarzeniaDaneChanged = pierwotna;
            this.OnDaneChanged();
        }

        private void cmbSyKth2_BtnSzukajClick(object sender, EventArgs e)
        {
            // Runs only when a group is selected. The current counterparty key is kept, so the
            // code can tell whether the dialog changed it.
            string sySlow = this.cmbFKObEw.SelectedValue as string;

            if (sySlow != null)
            {
                string daneWprowadzoneSyKth = this.cmbSyKth2._WybranyKontrahent?.SyKth;

                string pierwotnaWartSyKth = daneWprowadzoneSyKth;
                if (this.cmbJakKontrahent.SelectedIndex == 0)
                {
                    CntrlXSlKth cntrl = new CntrlXSlKth(this.upr, XOkresy.DajXOkres(this.okresO));
                    // In mode 0, CntrlXSlKth searches counterparties of the group, starting from
                    // the current one.
                    var wynik = cntrl.Szukaj(sySlow, daneWprowadzoneSyKth, this.FindForm());
                    if (wynik != null)
                    {
                        daneWprowadzoneSyKth = wynik.syKth;
                    }
                }
                else if (this.cmbJakKontrahent.SelectedIndex == 1)
                {
                    var cntrl = new CntrlRefleksja(this.upr, XOkresy.DajXOkres(this.okresO));
                    // In mode 1, CntrlRefleksja searches the group's objects, and the key comes
                    // from I_DajKlucz.
                    var wynik = cntrl.DajObiektSzukanie(sySlow, this, null);
                    if (wynik != null)
                    {
                        daneWprowadzoneSyKth = wynik.I_DajKlucz();
                    }
                }

                // The list is reloaded, so new entries from the dialog are present, and then the
                // chosen key is reselected.
                this.GetDataXSlKthKontrolka();

                if (daneWprowadzoneSyKth != null)
                    this.cmbSyKth2.WybierzKth(sySlow, daneWprowadzoneSyKth);
                // When the key did not change, including a cancelled dialog,
                // cmbSyKth2_ValueChanged is called directly, so its handling still runs after the
                // reload.
                if (pierwotnaWartSyKth == daneWprowadzoneSyKth)
                {
                    this.cmbSyKth2_ValueChanged(this.cmbSyKth2, EventArgs.Empty);
                }
            }
        }

        private void txtNaSkrKth_TextChanged(object sender, EventArgs e)
        {
            // Shared by every text field: TextChanged stores the text only when the box is not
            // focused, as with programmatic changes. While the user types, the value is stored on
            // Leave, so DaneChanged fires once per edit instead of once per keystroke.
            if (!this.txtNaSkrKth.Focused)
                this.DaneWprowadzoneNaSkr = this.txtNaSkrKth.Text;
        }

        private void txtNaSkrKth_Leave(object sender, EventArgs e)
        {
            // Commits the edit when focus leaves the field. The setter raises DaneChanged only if
            // the text differs.
            this.DaneWprowadzoneNaSkr = this.txtNaSkrKth.Text;
        }

        private void cmbKraj_BtnSzukajClick(object sender, EventArgs e)
        {
            // After a pick the country table is reloaded, so that countries added in the dialog
            // can be selected.
            CntrlXPanstwa cntrl = new CntrlXPanstwa(this.upr, XOkresy.DajXOkres(this.okresO));
            var wynik = cntrl.Szukaj(this.FindForm());
            if (wynik != null)
            {
                this.GetDataXPanstwa();
                this.cmbKraj.SelectedValue = wynik.syKraj;
            }
        }

        private void cmbKraj_TextChanged(object sender, EventArgs e)
        {
            // The city combo receives the country code text.
            this.cmbMiasto._Kraj = this.cmbKraj.Text;

            // For "PL" (a case-sensitive test here) the NIP is limited to 13 characters and the
            // postal code to 6, and longer current values are cleared first. For example, a
            // 15-character NIP is wiped, while "123-456-78-90" (13 characters) is kept. Every
            // other country gets 20 and 15.
            if (this.cmbKraj.Text == "PL")
            {
                if (this.txtNIP.Text.Length > 13)
                {
                    this.txtNIP.Text = "";
                }

                if (this.txtKod.Text.Length > 6)
                {
                    this.txtKod.Text = "";
                }

                this.txtNIP.MaxLength = 13;
                this.txtKod.MaxLength = 6;
            }
            else
            {
                this.txtNIP.MaxLength = 20;
                this.txtKod.MaxLength = 15;
            }

            // The country is stored before the NIP handler is rerun, because that handler decides
            // on validation from DaneWprowadzoneSyKraj.
            this.DaneWprowadzoneSyKraj = this.cmbKraj.Text;

            this.txtNIP_TextChanged(this.txtNIP, EventArgs.Empty);
        }
   #endregion

        #region Metody kontrolki

        private void cmbNumerKonta_TextChanged(object sender, EventArgs e)
        {
            DSXKontaBankowe.XKontaBankoweRow dr = null;
            // The current row is read only when the combo has a selection. Otherwise all three
            // keys become null. Each setter raises its own DaneChanged, so one change can raise up
            // to three events.
            if (this.cmbNumerKonta.SelectedIndex >= 0 && this.bdsNumerKonta.Current != null)
            {
                dr = (DSXKontaBankowe.XKontaBankoweRow)((DataRowView)this.bdsNumerKonta.Current).Row;
            }

            if (dr != null)
            {
                this.DaneWprowadzoneKontoBankoweSyKraj = dr.SyKraj;
                this.DaneWprowadzoneKontoBankoweNrBanku = dr.NrBanku;
                this.DaneWprowadzoneKontoBankoweNrKonta = dr.NrKonta;
            }
            else
            {
                this.DaneWprowadzoneKontoBankoweSyKraj = null;
                this.DaneWprowadzoneKontoBankoweNrBanku = null;
                this.DaneWprowadzoneKontoBankoweNrKonta = null;
            }
        }

        private void cmbNumerKonta_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                var xokresy = XOkresy.DajXOkres(this.okresO);
                // The dialog is scoped to the current group and counterparty. After a pick the
                // accounts are reloaded and the picked one is selected by its three keys, or -1 if
                // it is not among them. Any exception is shown in an error dialog.
                CntrlXKontaBankowe cntrl = new CntrlXKontaBankowe(CntrlXKontaBankowe.Slownik.XKontaBankowe, this.upr, xokresy, this.DaneWprowadzoneSySlow, this.DaneWprowadzoneSyKth);
                var wynik = cntrl.Szukaj(this);
                if (wynik != null)
                {
                    this.GetDataXKontaBankowe();
                    int index = this.ZnajdzIndeksKonta(wynik.syKraj, wynik.nrBanku, wynik.nrKonta);
                    this.cmbNumerKonta.SelectedIndex = index;
                }
            }
            catch (Exception ex)
            {
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w funkcji wyszukiwania konta bankowego", "Błąd", ex);
            }
        }

        private void txtNIP_TextChanged(object sender, EventArgs e)
        {
            if (!this.txtNIP.Focused)
            {
                this.DaneWprowadzoneNIP = this.txtNIP.Text;
            }

            // Validation happens only when the stored country is "PL", compared ignoring case.
            // Dashes are removed, and exactly 10 remaining characters are passed to nipCheck. For
            // example, "123-456-78-90" becomes "1234567890". Anything else resets the indicator.
            if (string.Equals("PL", this.DaneWprowadzoneSyKraj, StringComparison.CurrentCultureIgnoreCase))
            {
                if (txtNIP.Text != "" && txtNIP.Text.Replace("-", "").Length == 10)
                {
                    this.nipCheck.SprawdzNIP(txtNIP.Text.Replace("-", ""));
                }
                else
                {
                    this.nipCheck.Reset();
                }
            }
            else
            {
                this.nipCheck.Reset();
            }
        }

        private void txtNIP_Leave(object sender, EventArgs e)
        {
            this.DaneWprowadzoneNIP = this.txtNIP.Text;
        }

        private void txtNazwa1_TextChanged(object sender, EventArgs e)
        {
            if (!this.txtNazwa1.Focused)
            {
                this.DaneWprowadzoneNaKth1 = this.txtNazwa1.Text;
            }
        }

        private void txtNazwa1_Leave(object sender, EventArgs e)
        {
            this.DaneWprowadzoneNaKth1 = this.txtNazwa1.Text;
        }

        private void txtNazwa2_TextChanged(object sender, EventArgs e)
        {
            if (!this.txtNazwa2.Focused)
            {
                this.DaneWprowadzoneNaKth2 = this.txtNazwa2.Text;
            }
        }

        private void txtNazwa2_Leave(object sender, EventArgs e)
        {
            this.DaneWprowadzoneNaKth2 = this.txtNazwa2.Text;
        }

        private void txtNazwa3_TextChanged(object sender, EventArgs e)
        {
            if (!this.txtNazwa3.Focused)
            {
                this.DaneWprowadzoneNaKth3 = this.txtNazwa3.Text;
            }
        }

        private void txtNazwa3_Leave(object sender, EventArgs e)
        {
            this.DaneWprowadzoneNaKth3 = this.txtNazwa3.Text;
        }

        private void txtNazwa4_TextChanged(object sender, EventArgs e)
        {
            if (!this.txtNazwa4.Focused)
            {
                this.DaneWprowadzoneNaKth4 = this.txtNazwa4.Text;
            }
        }

        private void txtNazwa4_Leave(object sender, EventArgs e)
        {
            this.DaneWprowadzoneNaKth4 = this.txtNazwa4.Text;
        }

        private void txtKod_TextChanged(object sender, EventArgs e)
        {
            if (!this.txtKod.Focused)
            {
                this.DaneWprowadzoneKodPoczt = this.txtKod.Text;
            }
        }

        private void txtKod_Leave(object sender, EventArgs e)
        {
            this.DaneWprowadzoneKodPoczt = this.txtKod.Text;
        }

        private void cmbMiasto_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedValue is unboxed as short. The -1 assigned by the mode handler is stored as
            // null.
            var val = (short)cmbMiasto.SelectedValue;
            if (val == -1)
            {
                this.DaneWprowadzoneNrMiasta = null;
            }
            else
            {
                this.DaneWprowadzoneNrMiasta = val;
            }
        }

        private void txtUlica_TextChanged(object sender, EventArgs e)
        {
            if (!this.txtUlica.Focused)
            {
                this.DaneWprowadzoneUlica = this.txtUlica.Text;
            }
        }

        private void txtUlica_Leave(object sender, EventArgs e)
        {
            this.DaneWprowadzoneUlica = this.txtUlica.Text;
        }

        private void txtDom_TextChanged(object sender, EventArgs e)
        {
            if (!this.txtDom.Focused)
            {
                this.DaneWprowadzoneNrDomu = this.txtDom.Text;
            }
        }

        private void txtDom_Leave(object sender, EventArgs e)
        {
            this.DaneWprowadzoneNrDomu = this.txtDom.Text;
        }

        private void txtLokal_TextChanged(object sender, EventArgs e)
        {
            if (!this.txtLokal.Focused)
            {
                this.DaneWprowadzoneNrLokalu = this.txtLokal.Text;
            }
        }

        private void txtLokal_Leave(object sender, EventArgs e)
        {
            this.DaneWprowadzoneNrLokalu = this.txtLokal.Text;
        }

        #endregion

        #region daneWprowadzone

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneSySlow
        {
            get { return this.sySlow; }
            set
            {
                // Reference types here compare with string ==, so assigning an equal value raises
                // nothing.
                if (this.sySlow != value)
                {
                    this.sySlow = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneSyKth
        {
            get { return this.syKth; }
            set
            {
                if (this.syKth != value)
                {
                    this.syKth = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DaneWprowadzoneCzyKontrahentZListy
        {
            // True only in mode 0 with both symbols non-empty. A person picked in mode 1 gives
            // false.
            get { return this.cmbJakKontrahent.SelectedIndex == 0 && !String.IsNullOrEmpty(DaneWprowadzoneSySlow) && !String.IsNullOrEmpty(DaneWprowadzoneSyKth); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneJakKontrahent
        {
            get
            {
                // "L" for a list counterparty, and "W" in every other case, including a person
                // selected in mode 1.
                if (this.DaneWprowadzoneCzyKontrahentZListy) return "L";
                else return "W";
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneKontoBankoweSyKraj
        {
            get { return this.kontoBankoweSyKraj; }
            set
            {
                if (this.kontoBankoweSyKraj != value)
                {
                    this.kontoBankoweSyKraj = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneKontoBankoweNrBanku
        {
            get { return this.kontoBankoweNrBanku; }
            set
            {
                if (this.kontoBankoweNrBanku != value)
                {
                    this.kontoBankoweNrBanku = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneKontoBankoweNrKonta
        {
            get { return this.kontoBankoweNrKonta; }
            set
            {
                if (this.kontoBankoweNrKonta != value)
                {
                    this.kontoBankoweNrKonta = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNaSkr
        {
            get { return this.naSkr; }
            set
            {
                // String.Equals treats null and "" as different, so switching between them counts
                // as a change and raises DaneChanged.
                if (!String.Equals(this.naSkr, value))
                {
                    this.naSkr = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneSyKraj
        {
            get { return this.syKraj; }
            set
            {
                if (!String.Equals(this.syKraj, value))
                {
                    this.syKraj = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNaKth1
        {
            get { return this.naKth1; }
            set
            {
                if (!String.Equals(this.naKth1, value))
                {
                    this.naKth1 = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNaKth2
        {
            get { return this.naKth2; }
            set
            {
                if (!String.Equals(this.naKth2, value))
                {
                    this.naKth2 = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNaKth3
        {
            get { return this.naKth3; }
            set
            {
                if (!String.Equals(this.naKth3, value))
                {
                    this.naKth3 = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNaKth4
        {
            get { return this.naKth4; }
            set
            {
                if (!String.Equals(this.naKth4, value))
                {
                    this.naKth4 = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneKodPoczt
        {
            // A null postal code is returned as String.Empty, but the setter still compares
            // against the raw field.
            get { return this.kodPoczt ?? String.Empty; }
            set
            {
                if (!String.Equals(this.kodPoczt, value))
                {
                    this.kodPoczt = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public short? DaneWprowadzoneNrMiasta
        {
            get { return this.nrMiasta; }
            set
            {
                // Nullable comparison: null and 0 are different values, so moving between them
                // raises DaneChanged.
                if (this.nrMiasta != value)
                {
                    this.nrMiasta = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNMiasta
        {
            // No backing field: the text is read from cmbMiasto at the moment the property is
            // read.
            get { return this.cmbMiasto.SelectedText; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneUlica
        {
            get { return this.ulica; }
            set
            {
                if (!String.Equals(this.ulica, value))
                {
                    this.ulica = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNrDomu
        {
            get { return this.nrDomu; }
            set
            {
                if (!String.Equals(this.nrDomu, value))
                {
                    this.nrDomu = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNrLokalu
        {
            get { return this.nrLokalu; }
            set
            {
                if (!String.Equals(this.nrLokalu, value))
                {
                    this.nrLokalu = value;
                    this.OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNIP
        {
            get { return this.nip; }
            set
            {
                if (!String.Equals(this.nip, value))
                {
                    this.nip = value;
                    this.OnDaneChanged();
                }
            }
        }
        #endregion
    }
}
