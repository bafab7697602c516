/*
 * Backs a WinForms editor for one amount definition: group, code, name, function type, kind and
 * name, percentage, precision, three optional selection patterns (accounts, documents, registry
 * objects) and a type-specific extra-conditions sub-control. The host calls Init first, optionally
 * sets DaneWprowadzoneWyk and DaneWprowadzoneParam to edit an existing record, then calls
 * Inicjalizacja, and finally OdczytajDaneWprowadzone to rebuild both properties from the controls.
 * The three function combos form a cascade: the type picks which kinds are loaded, type and kind
 * pick which names are loaded, and the type also decides which sub-control fills the
 * extra-conditions panel. Each pattern combo holds "P|name" or "G|name" codes behind a leading "no
 * selection" row, and changing it reloads the matching grid's data set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra;
using Infra.Standardy;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Bezpieczenstwo;

namespace Infra.NFK.GeneratorPK
{
    public partial class UcDefinicjaKwotPodstawa : UserControl
    {
        /// <summary>
        /// Permissions passed to Init; its Login is written as the operator for private patterns
        /// and as the creating and modifying user.
        /// </summary>
        Uprawnienia upr;        
        /// <summary>
        /// Created in Init; supplies function types, kinds and names and checks whether a code
        /// already exists, so every refresh method needs Init to have run first.
        /// </summary>
        private CntrlGeneratorPK cntrl;
        /// <summary>
        /// Group type passed both to the group list query and to the group search dialog, so the
        /// combo and the dialog offer the same groups.
        /// </summary>
        private const char TypGrupyEtykiet = 'P';
        /// <summary>
        /// Sub-control now docked in the extra-conditions panel; null when no function type is
        /// selected. Its concrete class decides how OdczytajDaneWprowadzone collects parameters.
        /// </summary>
        Control kontrolkaDodatkowychWarunkow = null;
        /// <summary>
        /// Period passed to every controller and sub-control; its okresO field is stored in the new
        /// record and used in the duplicate-code check.
        /// </summary>
        XOkresy okres;

        /// <summary>
        /// The designer gives the three pattern combos a fixed position only, so they are anchored
        /// left and right here to stretch with their expander headers.
        /// </summary>
        public UcDefinicjaKwotPodstawa()
        {
            InitializeComponent();
            cmbWyborDok.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            cmbWyborKont.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            cmbWyborObEw.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Must be called before Inicjalizacja, because the refresh methods and event handlers read
        /// upr, okres and cntrl.
        /// </summary>
        public void Init(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            this.cntrl = new CntrlGeneratorPK(upr, okres);
        }

        /// <summary>
        /// When false, UstawRozmiarScroll clears the minimum scroll size and the control stops
        /// reserving vertical scroll space.
        /// </summary>
        private bool autoScrollWPionie = true;
        /// <summary>
        /// Określa czy kontrolka automatycznie ma wyświetlać pasek przesuwania w pionie, jeżeli jej
        /// zawartość się nie mieści w dostępny obszarze
        /// </summary>
        [DefaultValue(true)]
        [Category("INFRA")]
        [Description("Określa czy kontrolka automatycznie ma wyświetlać pasek przesuwania w pionie, jeżeli jej " +
            "zawartość się nie mieści w dostępny obszarze")]
        bool AutoScrollWPionie
        {
            get
            {
                return autoScrollWPionie;
            }
            // Setting it recomputes the scroll size at once instead of waiting for the next layout
            // pass.
            set
            {
                autoScrollWPionie = value;
                UstawRozmiarScroll();
            }
        }

        /// <summary>
        /// Last selected account pattern code, for example "P|name"; OdswiezDefinicjeWyboruKont
        /// updates it on every selection change and it is null while the "no selection" row is
        /// chosen.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Browsable(false)]
        public string DaneWprowadzoneWyborKont { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneWyborDok { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneWyborObEw { get; private set; }

        /// <summary>
        /// Record being edited. Set it before Inicjalizacja to load an existing definition and lock
        /// its group and code; OdczytajDaneWprowadzone replaces it with a new object built from the
        /// controls.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public FKEtykietyFunkcjeWyk DaneWprowadzoneWyk { get; set; }

        /// <summary>
        /// Parameters of the extra-conditions sub-control. They are handed to that sub-control only
        /// when its type matches DaneWprowadzoneWyk.typFunkcji, and read back from it by
        /// OdczytajDaneWprowadzone.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public FKEtykietyFunkcjeParam[] DaneWprowadzoneParam { get; set; }

        /// <summary>
        /// Order matters: the type list is loaded before kinds and names because both read
        /// cmbTypFunkcji, and the sub-control and combo states are set before any stored values are
        /// copied in.
        /// </summary>
        public void Inicjalizacja()
        {
            OdswiezGrupy(null);
            OdswiezTypyFunkcji();
            OdswiezRodzajeFunkcji(null);
            OdswiezFunkcje(null);

            UstawFormeTypFunkcji();
            WlaczWylaczComboBoxy();

            // A null argument makes each list select its first row, the "no selection" entry.
            OdswiezListeWyboruKont(null);
            OdswiezListeWyboruDokumentow(null);
            OdswiezListeWyboruObEw(null);

            // Edit mode. Copying the stored type into cmbTypFunkcji raises SelectedIndexChanged
            // when the index changes, which reloads the kind and name lists and rebuilds the
            // sub-control with DaneWprowadzoneParam.
            if (DaneWprowadzoneWyk != null)
            {
                PrzepiszDaneDoKontrolek();
                // Group and code are not editable on an existing record; the duplicate-code check
                // in txtKodDefinicji__CustomValidation also runs only when DaneWprowadzoneWyk is
                // null.
                cmbGrupaPK.ReadOnly = true;
                cmbGrupaPK.TabStop = false;
                txtKodDefinicji.ReadOnly = true;
                txtKodDefinicji.TabStop = false;
            }
        }

        /// <summary>
        /// Builds a new DaneWprowadzoneWyk from the current control values and then asks the active
        /// sub-control to fill DaneWprowadzoneParam for it.
        /// </summary>
        public void OdczytajDaneWprowadzone()
        {
            string wybKontSymbol = WybranyWyborKontSymbol;
            string wybKontNazwa = null;
            string wybKontOperator = null;
            // Splits the pattern code into the stored pair: for "P|name" the name is "name" and
            // the operator is the current login; for "G|name" the operator is an empty string.
            // Substring(2) skips the letter and the separator.
            if (!string.IsNullOrEmpty(wybKontSymbol))
            {
                bool czyPrywatnie = wybKontSymbol[0] == 'P';
                wybKontNazwa = wybKontSymbol.Substring(2);
                wybKontOperator = czyPrywatnie ? upr.Login : string.Empty;
            }
            string wybObEwSymbol = WybranyWyborObEwSymbol;
            string wybObEwNazwa = null;
            string wybObEwOperator = null;
            if (!string.IsNullOrEmpty(wybObEwSymbol))
            {
                bool czyPrywatnie = wybObEwSymbol[0] == 'P';
                wybObEwNazwa = wybObEwSymbol.Substring(2);
                wybObEwOperator = czyPrywatnie ? upr.Login : string.Empty;
            }
            string wybDokSymbol = WybranyWyborDokSymbol;
            string wybDokNazwa = null;
            string wybDokOperator = null;
            if (!string.IsNullOrEmpty(wybDokSymbol))
            {
                bool czyPrywatnie = wybDokSymbol[0] == 'P';
                wybDokNazwa = wybDokSymbol.Substring(2);
                wybDokOperator = czyPrywatnie ? upr.Login : string.Empty;
            }
            
            // Only the fields belonging to the chosen function type get values; the rest stay null
            // and go into the record as null.
            string funKwotaORodzaj = null;
            string funRozrRodzaj = null;
            int? funRozrPoz = null;
            string funVatRodzaj = null;
            int? funVatPoz = null;
            string funTypWartosciORodzaj = null;
            int? funTypWartosciOPoz = null;
            string kolumnyDefinicji = string.Empty;
            // An empty percentage field gives null rather than zero.
            decimal? procKwoty = txtProcKwoty.ValueIsDbNull ? (decimal?)null : (decimal)txtProcKwoty.Value;
            char? typFunkcji = null;
            if (cmbTypFunkcji.SelectedIndex >= 0)
            {
                typFunkcji = cmbTypFunkcji.SelectedValue.ToString()[0];
                int wartosc;
                // The name combo's value means different things per type: for 'O' it is the stored
                // function code, while for 'V' and 'R' it is parsed as an integer position and the
                // kind combo supplies the kind. A non-numeric value leaves the position null.
                switch (typFunkcji.Value)
                {
                    case 'O':
                        funKwotaORodzaj = cmbNazwaFunkcji.SelectedValue.ToString();
                        break;
                    case 'V':
                        funVatRodzaj = cmbRodzajFunkcji.SelectedValue.ToString();
                        if (int.TryParse(cmbNazwaFunkcji.SelectedValue.ToString(), out wartosc))
                        {
                            funVatPoz = wartosc;
                        }
                        break;
                    case 'R':
                        funRozrRodzaj = cmbRodzajFunkcji.SelectedValue.ToString();
                        if (int.TryParse(cmbNazwaFunkcji.SelectedValue.ToString(), out wartosc))
                        {
                            funRozrPoz = wartosc;
                        }
                        break;
                }
            }
            // Creation and modification are both stamped with the current login and time, so a
            // re-read record always carries the time of this call.
            DaneWprowadzoneWyk = new FKEtykietyFunkcjeWyk(okres.okresO,
                cmbGrupaPK.SelectedValue as string,
                txtKodDefinicji.Text,
                txtNazwaDefinicjiKwoty.Text,
                cmbTypFunkcji.SelectedValue.ToString()[0],
                Convert.ToInt32(txtPrecyzja.Value),
                wybKontNazwa,
                wybKontOperator,               
                wybDokNazwa,
                wybDokOperator,
                wybObEwNazwa,
                wybObEwOperator,
                funKwotaORodzaj,
                funRozrRodzaj,
                funRozrPoz,
                funVatRodzaj,
                funVatPoz,
                funTypWartosciORodzaj,
                funTypWartosciOPoz,
                kolumnyDefinicji,
                procKwoty,
                upr.Login,
                DateTime.Now,
                upr.Login,
                DateTime.Now);
            
            // Each sub-control class reads its own fields against the freshly built record; when
            // no sub-control exists, DaneWprowadzoneParam keeps its previous value.
            if (kontrolkaDodatkowychWarunkow is UcDefinicjaKwotyDodWarObr)
            {
                UcDefinicjaKwotyDodWarObr kontrolkaDodWarOb = (UcDefinicjaKwotyDodWarObr)kontrolkaDodatkowychWarunkow;
                kontrolkaDodWarOb.OdczytajDaneWprowadzone(DaneWprowadzoneWyk);
                DaneWprowadzoneParam = kontrolkaDodWarOb.DaneWprowadzoneParam;
            }
            else if (kontrolkaDodatkowychWarunkow is UcDefinicjaKwotyDodWarRozr)
            {
                UcDefinicjaKwotyDodWarRozr kontrolkaDodWarRozr = (UcDefinicjaKwotyDodWarRozr)kontrolkaDodatkowychWarunkow;
                kontrolkaDodWarRozr.OdczytajDaneWprowadzone(DaneWprowadzoneWyk);
                DaneWprowadzoneParam = kontrolkaDodWarRozr.DaneWprowadzoneParam;

            }
            else if (kontrolkaDodatkowychWarunkow is UcDefinicjaKwotyDodWarVat)
            {
                UcDefinicjaKwotyDodWarVat kontrolkaDodWarVat = (UcDefinicjaKwotyDodWarVat)kontrolkaDodatkowychWarunkow;
                kontrolkaDodWarVat.OdczytajDaneWprowadzone(DaneWprowadzoneWyk);
                DaneWprowadzoneParam = kontrolkaDodWarVat.DaneWprowadzoneParam;
            }
        }

        /// <summary>
        /// Copies DaneWprowadzoneWyk into the controls. The type is set first so its change event
        /// loads the kinds, and the kind is set before the name so the name list matches it.
        /// </summary>
        private void PrzepiszDaneDoKontrolek()
        {
            cmbGrupaPK.SelectedValue = DaneWprowadzoneWyk.grupaEtykiet;
            txtKodDefinicji.Text = DaneWprowadzoneWyk.kodFunkcjiEtykiet;
            txtNazwaDefinicjiKwoty.Text = DaneWprowadzoneWyk.nzFunkcjiEtykiet;
            cmbTypFunkcji.SelectedValue = DaneWprowadzoneWyk.typFunkcji.ToString();

            switch (DaneWprowadzoneWyk.typFunkcji.Value)
            {
                case 'O':
                    cmbNazwaFunkcji.SelectedValue = DaneWprowadzoneWyk.funkcjaObrotySalda;
                    break;
                case 'V':
                    cmbRodzajFunkcji.SelectedValue = DaneWprowadzoneWyk.wzrVatRodz;
                    // The stored position is turned into a string because the name combo's Kod
                    // values are strings; for example position 3 selects the item whose Kod is
                    // "3".
                    cmbNazwaFunkcji.SelectedValue = DaneWprowadzoneWyk.nrFunkcjiVat.Value.ToString();
                    break;
                case 'R':
                    cmbRodzajFunkcji.SelectedValue = DaneWprowadzoneWyk.wzrRozrRodz;
                    cmbNazwaFunkcji.SelectedValue = DaneWprowadzoneWyk.nrFunkcjiRozrach.Value.ToString();
                    break;
            }

            // Empty stored values leave the fields as they are, so a missing percentage stays
            // empty rather than becoming zero.
            if (DaneWprowadzoneWyk.procKwoty != null)
            {
                txtProcKwoty.Value = DaneWprowadzoneWyk.procKwoty.Value;
            }

            if (DaneWprowadzoneWyk.precyzja != null)
            {
                txtPrecyzja.Value = DaneWprowadzoneWyk.precyzja;
            }

            // Wybór kont
            if (!string.IsNullOrEmpty(DaneWprowadzoneWyk.wyborKontSymbDef))
            {
                // Rebuilds the combo code from the stored pair: an empty operator gives "G|" plus
                // the name, any other operator value, null included, gives "P|" plus the name.
                string wybKontSymbol = (DaneWprowadzoneWyk.wyborKontOperator == string.Empty ? "G" : "P") + "|" + DaneWprowadzoneWyk.wyborKontSymbDef;
                cmbWyborKont.SelectedValue = wybKontSymbol;
            }
            // Wybór dokumentów
            if (!string.IsNullOrEmpty(DaneWprowadzoneWyk.wyborDokSymbDef))
            {
                string wybDokSymbol = (DaneWprowadzoneWyk.wyborDokOperator == string.Empty ? "G" : "P") + "|" + DaneWprowadzoneWyk.wyborDokSymbDef;
                cmbWyborDok.SelectedValue = wybDokSymbol;
            }
            // Wybór obiektów ewidencyjnych
            if (!string.IsNullOrEmpty(DaneWprowadzoneWyk.wyborObEwSymbDef))
            {
                string wybObEwSymbol = (DaneWprowadzoneWyk.wyborObEwOperator == string.Empty ? "G" : "P") + "|" + DaneWprowadzoneWyk.wyborObEwSymbDef;
                cmbWyborObEw.SelectedValue = wybObEwSymbol;
            }

        }

        /// <summary>
        /// Sizes the scroll area to the main panel's preferred height at the current width; width 0
        /// means only a vertical bar can appear.
        /// </summary>
        private void UstawRozmiarScroll()
        {
            if (!autoScrollWPionie)
            {
                this.AutoScrollMinSize = Size.Empty;
                return;
            }

            Size rozmiar = pnlGlowny.GetPreferredSize(this.Size);
            this.AutoScrollMinSize = new Size(0, rozmiar.Height);
        }

        /// <summary>
        /// The kind combo needs a selected type and the name combo needs both a type and a kind,
        /// mirroring the lists each one can hold.
        /// </summary>
        private void WlaczWylaczComboBoxy()
        {
            bool wlaczRodzaj = cmbTypFunkcji.SelectedIndex >= 0;
            bool nazwaDostepna = cmbRodzajFunkcji.SelectedIndex >= 0;

            cmbRodzajFunkcji.Enabled = wlaczRodzaj;
            cmbNazwaFunkcji.Enabled = wlaczRodzaj && nazwaDostepna;
        }

        /// <summary>
        /// Reloads all groups of type TypGrupyEtykiet; with a null code the binding decides which
        /// row ends up selected.
        /// </summary>
        private void OdswiezGrupy(string kodDoZaznaczenia)
        {
            KodOpis[] kody = FKEtykietyGrupy.DajWszystkoSkrot(TypGrupyEtykiet);
            bdsGrupy.DataSource = new ObjectBindingList<KodOpis>(kody);
            if (kodDoZaznaczenia != null)
            {
                cmbGrupaPK.SelectedValue = kodDoZaznaczenia;
            }
        }

        private void OdswiezTypyFunkcji()
        {
            bdsTypFunkcji.DataSource = new ObjectBindingList<KodOpis>(cntrl.DajTypyFunkcji());
            WlaczWylaczComboBoxy();
        }

        /// <summary>
        /// With a null argument the current kind is kept if the new list still contains it, so
        /// changing type keeps a kind code valid for both types. Without a type the list is empty.
        /// </summary>
        private void OdswiezRodzajeFunkcji(string kodDoZaznaczenia)
        {
            if (kodDoZaznaczenia == null)
                kodDoZaznaczenia = cmbRodzajFunkcji.SelectedValue as string;

            KodOpis[] kody;
            if (cmbTypFunkcji.SelectedIndex >= 0)
            {
                char typFunkcji = cmbTypFunkcji.SelectedValue.ToString()[0];
                kody = cntrl.DajRodzajeFunkcji(typFunkcji);
            }
            else
            {
                kody = new KodOpis[0];
            }
            bdsRodzajFunkcji.DataSource = new ObjectBindingList<KodOpis>(kody);
            if (kodDoZaznaczenia != null)
            {
                int idx = bdsRodzajFunkcji.Find("Kod", kodDoZaznaczenia);
                if (idx >= 0)
                {
                    cmbRodzajFunkcji.SelectedIndex = idx;
                }
            }
            WlaczWylaczComboBoxy();
        }

        /// <summary>
        /// Reselects the requested name, or the current one when null is passed. If that code is
        /// missing from the new list, the first name is chosen, or nothing if the list is empty.
        /// For example, switching to a kind whose names are "1" and "2" while "5" was selected
        /// selects "1".
        /// </summary>
        private void OdswiezFunkcje(string kodDoZaznaczenia)
        {
            if (kodDoZaznaczenia == null)
                kodDoZaznaczenia = cmbNazwaFunkcji.SelectedValue as string;

            KodOpis[] kody;
            if (cmbTypFunkcji.SelectedIndex >= 0 && cmbRodzajFunkcji.SelectedIndex >= 0)
            {
                char typFunkcji = cmbTypFunkcji.SelectedValue.ToString()[0];
                string rodzFunkcji = cmbRodzajFunkcji.SelectedValue.ToString();
                kody = cntrl.DajFunkcje(typFunkcji, rodzFunkcji );
            }
            else
            {
                kody = new KodOpis[0];
            }
            bdsFunkcje.DataSource = new ObjectBindingList<KodOpis>(kody);
            if (kodDoZaznaczenia != null)
            {
                int idx = bdsFunkcje.Find("Kod", kodDoZaznaczenia);
                if (idx >= 0)
                {
                    cmbNazwaFunkcji.SelectedIndex = idx;
                }
                else
                {
                    if (bdsFunkcje.Count > 0)
                    {
                        cmbNazwaFunkcji.SelectedIndex = 0;
                    }
                    else
                    {
                        cmbNazwaFunkcji.SelectedIndex = -1;
                    }
                }
            }
            // The chosen name can change which period fields the 'O' sub-control must load, so
            // that is recomputed after every refresh.
            UstawFormeNazwaFunkcji();
        }

        /// <summary>
        /// Replaces the extra-conditions sub-control with one matching the selected type and ends
        /// by updating its period flags.
        /// </summary>
        private void UstawFormeTypFunkcji()
        {
            // The children are copied first because Clear only detaches them; they are then
            // disposed so the old sub-control releases its handles and bindings.
            var dooczyszczenia = pnlDodWarunki.ZawartoscRozwinieta.Controls.Cast<Control>().ToArray();
            pnlDodWarunki.ZawartoscRozwinieta.Controls.Clear();
            foreach (Control c in dooczyszczenia)
                c.Dispose();
            kontrolkaDodatkowychWarunkow = null;
            if (cmbTypFunkcji.SelectedIndex >= 0)
            {
                char typFunkcji = cmbTypFunkcji.SelectedValue.ToString()[0];
                switch (typFunkcji)
                {
                    case 'O':
                        UcDefinicjaKwotyDodWarObr kontrolkaDodWarOb = new UcDefinicjaKwotyDodWarObr();
                        kontrolkaDodWarOb.Init(upr, okres);
                        // Stored parameters are passed on only when the record has the same type,
                        // so switching to another type starts that sub-control empty.
                        if ((DaneWprowadzoneWyk != null) && (DaneWprowadzoneWyk.typFunkcji == typFunkcji))
                        {
                            kontrolkaDodWarOb.DaneWprowadzoneParam = DaneWprowadzoneParam;
                        }
                        // The sub-control's Inicjalizacja runs after Init and after its parameters
                        // are assigned, the same order this control requires from its host.
                        kontrolkaDodWarOb.Inicjalizacja();
                        kontrolkaDodatkowychWarunkow = kontrolkaDodWarOb;
                        break;
                    case 'R':
                        UcDefinicjaKwotyDodWarRozr kontrolkaDodWarRozr = new UcDefinicjaKwotyDodWarRozr();
                        kontrolkaDodWarRozr.Init(upr, okres);
                        if ((DaneWprowadzoneWyk != null) && (DaneWprowadzoneWyk.typFunkcji == typFunkcji))
                        {
                            kontrolkaDodWarRozr.DaneWprowadzoneParam = DaneWprowadzoneParam;

                        }
                        kontrolkaDodWarRozr.Inicjalizacja();
                        kontrolkaDodatkowychWarunkow = kontrolkaDodWarRozr;
                        break;
                    case 'V':
                        UcDefinicjaKwotyDodWarVat kontrolkaDodWarVat = new UcDefinicjaKwotyDodWarVat();
                        kontrolkaDodWarVat.Init(upr, okres);
                        if ((DaneWprowadzoneWyk != null) && (DaneWprowadzoneWyk.typFunkcji == typFunkcji))
                        {
                            kontrolkaDodWarVat.DaneWprowadzoneParam = DaneWprowadzoneParam;

                        }
                        kontrolkaDodWarVat.Inicjalizacja();
                        kontrolkaDodatkowychWarunkow = kontrolkaDodWarVat;
                        break;
                }
            }

            if (kontrolkaDodatkowychWarunkow != null)
            {
                kontrolkaDodatkowychWarunkow.Dock = DockStyle.Fill;
                pnlDodWarunki.ZawartoscRozwinieta.Controls.Add(kontrolkaDodatkowychWarunkow);
            }
            else
            {
                // With no type selected, a centered hint is shown in a one-cell table instead of a
                // sub-control.
                Label lbl = new Label();
                lbl.Anchor = AnchorStyles.None;
                lbl.Text = "Proszę wybrać typ funkcji";
                lbl.AutoSize = true;
                TableLayoutPanel tab = new TableLayoutPanel();
                tab.RowCount = 1;
                tab.ColumnCount = 1;
                tab.Dock = DockStyle.Fill;
                tab.Controls.Add(lbl,0,0);
                pnlDodWarunki.ZawartoscRozwinieta.Controls.Add(tab);
            }
            UstawFormeNazwaFunkcji();
        }

        /// <summary>
        /// Only the 'O' sub-control has the period flags. They come from the controller for the
        /// selected function name and are both false when no name is selected.
        /// </summary>
        private void UstawFormeNazwaFunkcji()
        {
            if (cmbTypFunkcji.SelectedIndex >= 0)
            {
                char typFunkcji = cmbTypFunkcji.SelectedValue.ToString()[0];
                if (typFunkcji == 'O')
                {
                    UcDefinicjaKwotyDodWarObr kontrolkaDodWarOb = kontrolkaDodatkowychWarunkow as UcDefinicjaKwotyDodWarObr;
                    if (kontrolkaDodWarOb != null)
                    {
                        string nazwaFun = cmbNazwaFunkcji.SelectedValue as string;
                        bool okresOd;
                        bool okresDo;
                        if (nazwaFun != null)
                            cntrl.ParametryWykazuCzyWczytujeSieOkresyDlaKolumny(nazwaFun, out okresOd, out okresDo);
                        else
                        {
                            okresOd = false; okresDo = false;
                        }
                        kontrolkaDodWarOb.WczytacOkresOd = okresOd;
                        kontrolkaDodWarOb.WczytacOkresDo = okresDo;
                    }
                }
            }
        }

        #region Obsługa wyboru kont

        /// <summary>
        /// Returns the selected account pattern code, or null while the first row is selected,
        /// because index 0 is the "no selection" entry added by OdswiezListeWyboruKont.
        /// </summary>
        private string WybranyWyborKontSymbol
        {
            get
            {
                string symb = null;
                if (cmbWyborKont.SelectedIndex >= 1)
                {
                    symb = cmbWyborKont.SelectedValue as string;
                }
                return symb;
            }
        }

        private string WybranyWyborDokSymbol
        {
            get
            {
                string symb = null;
                if (cmbWyborDok.SelectedIndex >= 1)
                {
                    symb = cmbWyborDok.SelectedValue as string;
                }
                return symb;
            }
        }

        private string WybranyWyborObEwSymbol
        {
            get
            {
                string symb = null;
                if (cmbWyborObEw.SelectedIndex >= 1)
                {
                    symb = cmbWyborObEw.SelectedValue as string;
                }
                return symb;
            }
        }


        /// <summary>
        /// Loads the account pattern codes and places the "no selection" row at index 0, so list
        /// positions are one past the positions in the returned array.
        /// </summary>
        private void OdswiezListeWyboruKont(string kodDoZaznaczenia)
        {
            CntrlZarzadzanieRaportami c = new NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
            KodOpis[] symbole = c.DajSymboleWyboruKont(true);
            var lista = new Infra.Formy.ObjectBindingList<KodOpis>(symbole);
            lista.Insert(0, new KodOpis("brak wyboru (wszystkie konta)", "brak wyboru (wszystkie konta)"));
            bdsWyborKontSymb.DataSource = lista;
            
            // Żeby C1Combo zaktualizowało się poprawnie, trzeba rozwinąć je w prawo i ponownie zwinąć
            cmbWyborKont.DroppedDown = true;
            cmbWyborKont.DroppedDown = false;

            // A requested code is selected only if it exists in the returned codes; otherwise the
            // current selection is kept. A null code selects the "no selection" row.
            if (kodDoZaznaczenia != null)
            {
                if (symbole.Any(w => w.Kod == kodDoZaznaczenia))
                    cmbWyborKont.SelectedValue = kodDoZaznaczenia;
            }
            else
            {
                cmbWyborKont.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The account expander may be toggled only while a real pattern is selected.
        /// </summary>
        private void OdswiezPanelWyborKont()
        {
            bool wybranoSymbol = (!String.IsNullOrEmpty(WybranyWyborKontSymbol));
            pnlWyborKont.PozwolNaZwijanieRozwijanie = wybranoSymbol;
        }

        /// <summary>
        /// Clears the grid's table and reloads it for the selected pattern, passing the name after
        /// the "P|" or "G|" prefix and whether it is private; with "no selection" the grid stays
        /// empty.
        /// </summary>
        private void OdswiezDefinicjeWyboruKont()
        {
            CntrlZarzadzanieRaportami c = new NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
            dsWybKont.FKWyborKontDef.Clear();
            string sym = WybranyWyborKontSymbol;
            if (!String.IsNullOrEmpty(sym))
            {
                bool czyPrywatnie = sym[0] == 'P';
                c.DajWyborKontDefinicje(dsWybKont, sym.Substring(2), czyPrywatnie);
            }

            // Saves the code that was just loaded so the host can read which pattern the grid
            // shows.
            DaneWprowadzoneWyborKont = WybranyWyborKontSymbol;
        }

        #endregion

        #region Obsługa wyboru dokumentów

        /// <summary>
        /// Same scheme as the account list: the "no selection" row is at index 0 and the real codes
        /// follow.
        /// </summary>
        private void OdswiezListeWyboruDokumentow(string kodDoZaznaczenia)
        {
            CntrlZarzadzanieRaportami c = new Infra.NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
            KodOpis[] symbole = c.DajSymboleWyboruDokumentow(true);
            var lista = new Infra.Formy.ObjectBindingList<KodOpis>(symbole);
            lista.Insert(0, new KodOpis("brak wyboru (wszystkie dokumenty)", "brak wyboru (wszystkie dokumenty)"));
            bdsWyborDokSymb.DataSource = lista;

            // Żeby C1Combo zaktualizowało się poprawnie, trzeba rozwinąć je w prawo i ponownie zwinąć
            cmbWyborDok.DroppedDown = true;
            cmbWyborDok.DroppedDown = false;

            // A code not among the returned ones leaves the current selection as it was.
            if (kodDoZaznaczenia != null)
            {
                if (symbole.Any(w => w.Kod == kodDoZaznaczenia))
                    cmbWyborDok.SelectedValue = kodDoZaznaczenia;
            }
            else
            {
                cmbWyborDok.SelectedIndex = 0;
            }
        }

        private void OdswiezPanelWyborDokumentow()
        {
            bool wybranoSymbol = (!String.IsNullOrEmpty(WybranyWyborDokSymbol));
            pnlWyborDok.PozwolNaZwijanieRozwijanie = wybranoSymbol;
        }

        /// <summary>
        /// Clears and reloads the document grid for the selected pattern, then saves its code.
        /// </summary>
        private void OdswiezDefinicjeWyboruDokumentow()
        {
            CntrlZarzadzanieRaportami c = new NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
            dsWybDok.FKWyborDokDef.Clear();
            string sym = WybranyWyborDokSymbol;
            if (!String.IsNullOrEmpty(sym))
            {
                bool czyPrywatnie = sym[0] == 'P';
                c.DajWyborDokDefinicje(dsWybDok, sym.Substring(2), czyPrywatnie);
            }

            DaneWprowadzoneWyborDok = WybranyWyborDokSymbol;
        }

        #endregion

        #region Obsługa wyboru obiektów ewidencyjnych

        /// <summary>
        /// Same scheme as the other two lists, with its own "no selection" row at index 0.
        /// </summary>
        private void OdswiezListeWyboruObEw(string kodDoZaznaczenia)
        {
            CntrlZarzadzanieRaportami c = new Infra.NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
            KodOpis[] symbole = c.DajSymboleWyboruObEw(true);
            var lista = new Infra.Formy.ObjectBindingList<KodOpis>(symbole);
            lista.Insert(0, new KodOpis("brak wyboru (wszystkie obiekty)", "brak wyboru (wszystkie obiekty)"));
            bdsWyborObEwSymb.DataSource = lista;

            // Żeby C1Combo zaktualizowało się poprawnie, trzeba rozwinąć je w prawo i ponownie zwinąć
            cmbWyborObEw.DroppedDown = true;
            cmbWyborObEw.DroppedDown = false;

            if (kodDoZaznaczenia != null)
            {
                if (symbole.Any(w => w.Kod == kodDoZaznaczenia))
                    cmbWyborObEw.SelectedValue = kodDoZaznaczenia;
            }
            else
            {
                cmbWyborObEw.SelectedIndex = 0;
            }
        }

        private void OdswiezPanelWyborObEw()
        {
            bool wybranoSymbol = (!String.IsNullOrEmpty(WybranyWyborObEwSymbol));
            pnlWyborObEw.PozwolNaZwijanieRozwijanie = wybranoSymbol;
        }

        /// <summary>
        /// Clears and reloads the registry object grid for the selected pattern, then saves its
        /// code.
        /// </summary>
        private void OdswiezDefinicjeWyboruObEw()
        {
            CntrlZarzadzanieRaportami c = new NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
            dsWybObEw.FKWyborObEwDef.Clear();
            string sym = WybranyWyborObEwSymbol;
            if (!String.IsNullOrEmpty(sym))
            {
                bool czyPrywatnie = sym[0] == 'P';
                c.DajWyborObEwDefinicje(dsWybObEw, sym.Substring(2), czyPrywatnie);
            }

            DaneWprowadzoneWyborObEw = sym;
        }

        #endregion
        
        /// <summary>
        /// The group combo shows the full text of each item instead of only the Kod column named as
        /// DisplayMember.
        /// </summary>
        private void cmbGrupaPK_Format(object sender, ListControlConvertEventArgs e)
        {
            if (e.ListItem is KodOpis)
            {
                e.Value = e.ListItem.ToString();
            }
        }

        /// <summary>
        /// Opens the group search dialog starting at the current group. If the dialog returns
        /// nothing, the current group is kept and reselected after the list reloads, so groups
        /// changed in the dialog appear.
        /// </summary>
        private void cmbGrupaPK_BtnSzukajClick(object sender, EventArgs e)
        {
            CntrlFKEtykietyGrupy cntrFunkcje = new CntrlFKEtykietyGrupy(upr, okres);
            FKEtykietyGrupy akt = null;
            KodOpis tmp = cmbGrupaPK.SelectedItem as KodOpis;
            if (tmp != null)
            {
                akt = FKEtykietyGrupy.DajObiekt(tmp.Kod);
            }
            FKEtykietyGrupy wynik = cntrFunkcje.Szukaj(akt, TypGrupyEtykiet, this);
            if (wynik != null)
            {
                akt = wynik;
            }
            OdswiezGrupy(akt != null ? akt.grupaEtykiet : null);
        }

        /// <summary>
        /// Kinds are refreshed before names because the name list depends on the selected kind; the
        /// sub-control is rebuilt last for the new type.
        /// </summary>
        private void cmbTypFunkcji_SelectedIndexChanged(object sender, EventArgs e)
        {
            OdswiezRodzajeFunkcji(null);
            OdswiezFunkcje(null);
            UstawFormeTypFunkcji();
        }

        /// <summary>
        /// Only the name list depends on the kind; the sub-control stays the same.
        /// </summary>
        private void cmbRodzajFunkcji_SelectedIndexChanged(object sender, EventArgs e)
        {
            OdswiezFunkcje(null);
        }

        private void cmbNazwaFunkcji_SelectedIndexChanged(object sender, EventArgs e)
        {
           UstawFormeNazwaFunkcji();
        }

        /// <summary>
        /// Loads the current pattern, lets the user search, and reloads the list selecting the
        /// result. If the search returns nothing, the previous code is reselected, or the "no
        /// selection" row if there was none.
        /// </summary>
        private void cmbWyborKont_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                CntrlZarzadzanieRaportami c = new NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
                string symbol = WybranyWyborKontSymbol;
                FKWyborKontWyk sym = null;
                if (!string.IsNullOrEmpty(symbol))
                {
                    // The code has the form "P|name" or "G|name"; part 0 says whether it is
                    // private and part 1 is the name.
                    string[] poczs = symbol.Split('|');
                    bool czyPrywatny = poczs[0] == "P";
                    sym = c.DajWybKontWykaz(poczs[1], czyPrywatny);
                }

                FKWyborKontWyk wyb = c.WyszukajWyborKont(sym, true, this);
                if (wyb != null)
                {
                    // An empty operator on the result gives a "G" code and a non-empty one a "P"
                    // code, the same mapping PrzepiszDaneDoKontrolek uses.
                    symbol = (string.IsNullOrEmpty(wyb.operator_) ? "G" : "P") + "|" + wyb.wyborKontSymbDef;
                }
                OdswiezListeWyboruKont(symbol);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca wyboru kont", "Wybór wzorca wyboru kont", ex);
            }
        }

        /// <summary>
        /// Every change, including one made by reloading the list, refreshes the grid and the saved
        /// code.
        /// </summary>
        private void cmbWyborKont_SelectedValueChanged(object sender, EventArgs e)
        {
            OdswiezDefinicjeWyboruKont();
        }

        /// <summary>
        /// Same flow as the account search, using the document pattern calls.
        /// </summary>
        private void cmbWyborDok_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                CntrlZarzadzanieRaportami c = new NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
                string symbol = WybranyWyborDokSymbol;
                FKWyborDokWyk sym = null;
                if (!string.IsNullOrEmpty(symbol))
                {
                    string[] poczs = symbol.Split('|');
                    bool czyPrywatny = poczs[0] == "P";
                    sym = c.DajWybDokWykaz(poczs[1], czyPrywatny);
                }

                FKWyborDokWyk wyb = c.WyszukajWyborDok(sym, true, this);
                if (wyb != null)
                {
                    symbol = (string.IsNullOrEmpty(wyb.operator_) ? "G" : "P") + "|" + wyb.wyborDokSymbDef;
                }
                OdswiezListeWyboruDokumentow(symbol);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca wyboru dokumentów", "Wybór wzorca wyboru dokumentów", ex);
            }
        }

        private void cmbWyborDok_SelectedValueChanged(object sender, EventArgs e)
        {
            OdswiezDefinicjeWyboruDokumentow();
        }

        /// <summary>
        /// Same flow as the account search; for registry objects the result's operator is in
        /// operDef.
        /// </summary>
        private void cmbWyborObEw_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                CntrlZarzadzanieRaportami c = new NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
                string symbol = WybranyWyborObEwSymbol;
                FKWyborObEwWyk sym = null;
                if (!string.IsNullOrEmpty(symbol))
                {
                    string[] poczs = symbol.Split('|');
                    bool czyPrywatny = poczs[0] == "P";
                    sym = c.DajWyborObEwWykaz(poczs[1], czyPrywatny);
                }

                FKWyborObEwWyk wyb = c.WyszukajWyborObEw(sym, true, this);
                if (wyb != null)
                {
                    symbol = (string.IsNullOrEmpty(wyb.operDef) ? "G" : "P") + "|" + wyb.wyborObEwSymbDef;
                }
                OdswiezListeWyboruObEw(symbol);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca wyboru obiektów ewidencyjnych", "Wybór wzorca wyboru obiektów ewidencyjnych", ex);
            }
        }
        
        private void cmbWyborObEw_SelectedValueChanged(object sender, EventArgs e)
        {
            OdswiezDefinicjeWyboruObEw();
        }

        /// <summary>
        /// Checks for a duplicate code only when adding a new definition and only once a group and
        /// a non-empty code exist; a match for the period, group and code is reported as a critical
        /// error.
        /// </summary>
        void txtKodDefinicji__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            if (DaneWprowadzoneWyk == null && cmbGrupaPK.SelectedIndex >= 0 && !string.IsNullOrEmpty(txtKodDefinicji.Text))
            {   // dodajemy nowy element
                if (cntrl.CzyIstniejeWykazKwot(okres.okresO, cmbGrupaPK.SelectedValue as string, txtKodDefinicji.Text))
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Podany symbol już istnieje";
                }
            }
        }

        /// <summary>
        /// Each layout pass of the main panel recomputes the scroll height, so expanding or
        /// collapsing panels updates the scroll bar.
        /// </summary>
        private void pnlGlowny_Layout(object sender, LayoutEventArgs e)
        {
            UstawRozmiarScroll();
        }

    }
}
