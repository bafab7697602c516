/*
 * Shows one set of account cards: an account list on the left, a summary grid of totals per
 * currency, and tabs holding one entry grid per kind code plus a turnover-and-balance grid.
 * Assigning Parametry does not reload anything. It compares the new parameters with the stored
 * copy and sets refresh flags, and a gold panel then asks the user to refresh.
 * OdswiezDaneWgParametrow runs the flagged steps in a fixed order: columns, accounts, data, then
 * totals and tab binding, then the turnover grid. All grids draw on one typed data set, ds, and
 * the tab grids are bound to a copy of it cut down to the checked accounts whenever some visible
 * account is unchecked. Init must run before any refresh because it creates the controller that
 * every load and calculation goes through.
 */
using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Pomocnicze;
using Infra.NFK.PlanKont;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infra.Testy;

namespace Infra.NFK.Rozrachunki.Kartoteki
{
    /// <summary>
    /// A tab page whose Tag holds a kind code carries a UCGridKartotekiRozr as its first control;
    /// the turnover tab has no Tag, and that null is how every loop here skips it.
    /// </summary>
    public class UCKartotekiRozr : UserControl
    {
        #region Formatki

        /// <summary>
        /// Becomes true on the first OdswiezDaneWgParametrow that has work to do and is never
        /// reset; until then the stale-data panel stays hidden and filter-driven total
        /// recalculation is skipped.
        /// </summary>
        private bool gridUtworzony;
        /// <summary>
        /// Baseline clone of the last assigned parameters; ZastosujParametry compares each new set
        /// against it, and null means nothing was assigned yet, so every flag is raised.
        /// </summary>
        private ParametryRozr parametry;
        /// <summary>
        /// Created in Init; every load, column, sum and turnover step calls it, so none of them may
        /// run before Init.
        /// </summary>
        private CntrlKartotekiRozr cntrl;

        private Uprawnienia upr;
        private Infra.XInfra.XOkresy okres;

        /// <summary>
        /// While true, dgKonta_AfterEdit ignores edits and raises no flags; OdswiezKonta and
        /// UkryjKontaBezDanych hold it around their bulk writes to account rows.
        /// </summary>
        private bool blokadaOdswiezeniaDaneKonta = false;
        /// <summary>
        /// Read only by OdswiezKonta: when false, accounts are loaded without the progress dialog
        /// and exceptions are caught there; other loads always use the dialog.
        /// </summary>
        private bool pokazPasekPostepu = true;

        /// <summary>
        /// Guards the one-time UtworzKolumnyFunkcji call in OdswiezKolumny, so function columns are
        /// added to ds only once per control.
        /// </summary>
        private bool utworzonoKolumnyWszystkichFunkcji = false;

        #region Styl dla grida podsumowania

        /// <summary>
        /// Keyed by the names DajStyl builds, so each distinct combination of overrides is added to
        /// dgSumy.Styles once instead of on every paint.
        /// </summary>
        private Dictionary<String, CellStyle> styleCacheGridPodsumowanie = new Dictionary<string, CellStyle>();
        /// <summary>
        /// Column whose header cell shows the select-all check glyph and whose header click toggles
        /// all visible accounts.
        /// </summary>
        private C1.Win.C1FlexGrid.Column kolumnaWyborKonta;
        /// <summary>
        /// Currency column of dgSumy; PLN rows get an extra left margin in it.
        /// </summary>
        private C1.Win.C1FlexGrid.Column kolumnaSumyWaluta;

        /// <summary>
        /// Font size factor for PLN rows in dgSumy and settlement rows in tab grids, e.g. an 8.25
        /// pt grid font gives 8.25 × 0.9 = 7.425 pt.
        /// </summary>
        private float wspolczynnikCzcionkiPodsumowaniePLN = 0.9f;

        private Guid idZadaniaOdswiezenia = Guid.Empty;

        #endregion

        public UCKartotekiRozr()
        {
            InitializeComponent();
            // The designer leaves the panel visible; with gridUtworzony still false this hides it
            // and collapses its layout row to zero height.
            PokazUkryjPanelWymaganeOdswiezenie();
            // Only account rows with CustUkryj = 0 are listed; UkryjKontaBezDanych sets that flag
            // to drop accounts without matching data.
            bdsKonta.Filter = ds.XTPKOpis.CustUkryjColumn.ColumnName + "= 0";
            dgKonta.OriginalFilter = bdsKonta.Filter;
            kolumnaWyborKonta = dgKonta.Cols[ds.XTPKOpis.CustWyborColumn.ColumnName];
            this.kolumnaSumyWaluta = this.dgSumy.Cols[ds.Podsumowanie.CustWalutaPrezColumn.ColumnName];
            var kSumyObrotyWN = this.dgSumy.Cols[ds.Podsumowanie.CustObrotyWNColumn.ColumnName];
            var kSumyObrotyMA = this.dgSumy.Cols[ds.Podsumowanie.CustObrotyMAColumn.ColumnName];
            var kSumySaldoTransakcjiWN = this.dgSumy.Cols[ds.Podsumowanie.CustSaldoTransakcjiWNColumn.ColumnName];
            var kSumySaldoTransakcjiMA = this.dgSumy.Cols[ds.Podsumowanie.CustSaldoTransakcjiMAColumn.ColumnName];
            var kSumySaldoKontWN = this.dgSumy.Cols[ds.Podsumowanie.CustSaldoKontWNColumn.ColumnName];
            var kSumySaldoKontMA = this.dgSumy.Cols[ds.Podsumowanie.CustSaldoKontMAColumn.ColumnName];
            var kSumySaldoSaldWN = this.dgSumy.Cols[ds.Podsumowanie.CustSaldoSaldWNColumn.ColumnName];
            var kSumySaldoSaldMA = this.dgSumy.Cols[ds.Podsumowanie.CustSaldoSaldMAColumn.ColumnName];

            // dgSumy has three fixed header rows and merges fixed cells only, so equal texts in
            // neighbouring header cells join: "Waluta" written in all three rows becomes one tall
            // cell, and each group caption spans its WN and MA columns.
            this.dgSumy.Rows[this.dgSumy.Rows.Fixed - 3].AllowMerging = true;
            this.dgSumy.Rows[this.dgSumy.Rows.Fixed - 2].AllowMerging = true;
            this.dgSumy.Rows[this.dgSumy.Rows.Fixed - 1].AllowMerging = true;

            // A space is written into all three header rows of column 0 so they hold equal text
            // and merge into one cell.
            this.dgSumy[this.dgSumy.Rows.Fixed - 3, 0] = " ";
            this.dgSumy[this.dgSumy.Rows.Fixed - 2, 0] = " ";
            this.dgSumy[this.dgSumy.Rows.Fixed - 1, 0] = " ";
            this.dgSumy[this.dgSumy.Rows.Fixed - 3, this.kolumnaSumyWaluta.Index] = "Waluta";
            this.dgSumy[this.dgSumy.Rows.Fixed - 2, this.kolumnaSumyWaluta.Index] = "Waluta";
            this.dgSumy[this.dgSumy.Rows.Fixed - 1, this.kolumnaSumyWaluta.Index] = "Waluta";
            this.dgSumy[this.dgSumy.Rows.Fixed - 3, kSumyObrotyWN.Index] = "Obroty";
            this.dgSumy[this.dgSumy.Rows.Fixed - 3, kSumyObrotyMA.Index] = "Obroty";
            this.dgSumy[this.dgSumy.Rows.Fixed - 1, kSumyObrotyWN.Index] = "WN";
            this.dgSumy[this.dgSumy.Rows.Fixed - 1, kSumyObrotyMA.Index] = "MA";
            this.dgSumy[this.dgSumy.Rows.Fixed - 3, kSumySaldoTransakcjiWN.Index] = "Saldo transakcji (nierozliczone)";
            this.dgSumy[this.dgSumy.Rows.Fixed - 3, kSumySaldoTransakcjiMA.Index] = "Saldo transakcji (nierozliczone)";
            this.dgSumy[this.dgSumy.Rows.Fixed - 1, kSumySaldoTransakcjiWN.Index] = "WN";
            this.dgSumy[this.dgSumy.Rows.Fixed - 1, kSumySaldoTransakcjiMA.Index] = "MA";
            this.dgSumy[this.dgSumy.Rows.Fixed - 3, kSumySaldoKontWN.Index] = "Saldo kont";
            this.dgSumy[this.dgSumy.Rows.Fixed - 3, kSumySaldoKontMA.Index] = "Saldo kont";
            this.dgSumy[this.dgSumy.Rows.Fixed - 1, kSumySaldoKontWN.Index] = "WN";
            this.dgSumy[this.dgSumy.Rows.Fixed - 1, kSumySaldoKontMA.Index] = "MA";
            this.dgSumy[this.dgSumy.Rows.Fixed - 3, kSumySaldoSaldWN.Index] = "Saldo sald";
            this.dgSumy[this.dgSumy.Rows.Fixed - 3, kSumySaldoSaldMA.Index] = "Saldo sald";
            this.dgSumy[this.dgSumy.Rows.Fixed - 1, kSumySaldoSaldWN.Index] = "WN";
            this.dgSumy[this.dgSumy.Rows.Fixed - 1, kSumySaldoSaldMA.Index] = "MA";

            this.gridObrotySalda.Init(upr, okres);
            // Pushes the PLN row colour and font factor to each tab grid that has a kind code.
            this.UstawStylWierszyRozlWSiatkach();
        }

        /// <summary>
        /// Creates the controller and passes the period to the turnover grid and the four tab
        /// grids; it has to come before the first refresh, because every refresh step calls the
        /// controller.
        /// </summary>
        public void Init(Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;

            this.cntrl = new CntrlKartotekiRozr(upr, okres);
            gridObrotySalda.Init(upr, okres);
            this.gridRAP_FAKTUR.Okres = okres;
            this.gridRAP_ZAPLAT.Okres = okres;
            this.gridKSIEGOWO.Okres = okres;
            this.gridRAPORT.Okres = okres;
        }

        /// <summary>
        /// Background for PLN rows in dgSumy and for settlement rows in the tab grids.
        /// </summary>
        private Color kolorSumyWPLN = Color.LightCyan;

        #endregion

        #region Propertiesy

        /// <summary>
        /// Getter returns the stored clone. A non-null value is compared and cloned by
        /// ZastosujParametry, which only raises flags. Null is ignored, so the previous parameters
        /// stay in force.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParametryRozr Parametry
        {
            get { return parametry; }
            set
            {
                if (value != null)
                {
                    ZastosujParametry(value);
                }
            }
        }

        public bool PokazPasekPostepu { get { return pokazPasekPostepu; } set { pokazPasekPostepu = value; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool GridUtworzony
        {
            get { return gridUtworzony; }
        }

        /// <summary>
        /// True while any of the five refresh flags is pending; the panel is shown only when
        /// gridUtworzony is also true.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WymaganeOdswiezenie
        {
            get { return odswiezycKonta || odswiezycKolumnySiatki || odswiezycDane || odswiezycWartosciZDanych || odswiezycSumy; }
        }

        /// <summary>
        /// Tag of the selected tab, which is null for the turnover tab.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RodzajRozr { get { return tcZakladki.SelectedTab.Tag as string; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int AktywnaZakladkaIndex
        {
            get { return tcZakladki.SelectedIndex; }
            set { tcZakladki.SelectedIndex = value; }
        }

        /// <summary>
        /// Setting the colour reapplies it at once to every tab grid; dgSumy picks it up on its
        /// next paint.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color KolorSumyWPLN
        {
            get { return kolorSumyWPLN; }
            set
            {
                kolorSumyWPLN = value;
                UstawStylWierszyRozlWSiatkach();
            }
        }

        /// <summary>
        /// Normal and alternate rows get the same colour, so the list shows no banding.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color KolorListyKont
        {
            get { return dgKonta.Styles.Normal.BackColor; }
            set { dgKonta.Styles.Normal.BackColor = value; dgKonta.Styles.Alternate.BackColor = dgKonta.Styles.Normal.BackColor; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UCGridObrotySalda GridObrotySalda
        {
            get { return gridObrotySalda; }
        }

        /// <summary>
        /// Filtered turnover data from the last OdswiezGridObrotow; stays null until the turnover
        /// tab has been computed once.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KontaDoZestObrotySalda[] DaneObrotowISald
        {
            get { return this.daneObrotyISaldaPrzefiltrowane; }
        }

        #endregion

        #region Eventy

        [Description("Zdarzenie kiedy zmienila się wybrana zakładka")]
        public event EventHandler AktywnaZakladkaChanged;

        /// <summary>
        /// Raised from tcZakladki_SelectedIndexChanged before any deferred turnover calculation
        /// runs.
        /// </summary>
        protected virtual void OnAktywnaZakladkaChanged()
        {
            if (AktywnaZakladkaChanged != null)
            {
                AktywnaZakladkaChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Relayed from any of the four tab grids, with this control as sender.
        /// </summary>
        [Description("Zdarzenie kiedy użytkownik kliknął na nagłówku aby posortować listę")]
        public event EventHandler<SortEventArgs> SortPrzezNaglowek;

        #endregion

        #region Metody

        /// <summary>
        /// Returns the tab's Tag, or null when it is missing or empty, so callers can compare with
        /// null only.
        /// </summary>
        public String DajRodzajRozrZakladki(int index)
        {
            String rodzajRozr = null;
            var tag = tcZakladki.TabPages[index].Tag as String;
            if (!string.IsNullOrEmpty(tag))
            {
                rodzajRozr = tag;
            }
            return rodzajRozr;
        }

        /// <summary>
        /// Null for tabs without a kind code; otherwise the first control on the page is taken as
        /// the grid.
        /// </summary>
        public UCGridKartotekiRozr DajGridZakladki(int index)
        {
            UCGridKartotekiRozr grid = null;
            if (!string.IsNullOrEmpty(DajRodzajRozrZakladki(index)))
            {
                grid = tcZakladki.TabPages[index].Controls[0] as UCGridKartotekiRozr;
            }
            return grid;
        }

        /// <summary>
        /// Linear search over tabs; the first tab whose kind matches wins, and null is returned
        /// when none does.
        /// </summary>
        public UCGridKartotekiRozr DajGridZakladki(String rodzajRozr)
        {
            UCGridKartotekiRozr grid = null;
            for (int i = 0; i < tcZakladki.TabCount; i++)
            {
                if (DajRodzajRozrZakladki(i) == rodzajRozr)
                {
                    grid = DajGridZakladki(i);
                    break;
                }
            }
            return grid;
        }

        /// <summary>
        /// Same search as DajGridZakladki, returning the tab index, or -1 when no tab matches.
        /// </summary>
        public int DajIndexZakladki(string rodzajRozr)
        {
            int index = -1;
            for (int i = 0; i < tcZakladki.TabCount; i++)
            {
                if (DajRodzajRozrZakladki(i) == rodzajRozr)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        public void UstawKolorTlaZakladki(int index, Color kolor)
        {
            tcZakladki.TabPages[index].BackColor = kolor;
        }

        public void OdswiezDaneWgParametrow()
        {
            // With no flag set, nothing is reloaded, and the code after the block only clears
            // flags and hides the panel.
            if (odswiezycKonta || odswiezycKolumnySiatki || odswiezycDane || odswiezycWartosciZDanych || odswiezycSumy)
            {
                gridUtworzony = true;

                // Columns are rebuilt first, for every tab, ahead of loading and binding.
                if (odswiezycKolumnySiatki)
                {
                    OdswiezKolumny(true);
                }

                // Redraw is switched off around the account and data steps and restored to its
                // earlier value afterwards, so rows changing one by one are not repainted.
                bool redrawDgKonta = dgKonta.Redraw;
                dgKonta.Redraw = false;

                if (odswiezycKonta)
                {
                    OdswiezKonta();
                }

                var pobieracDane = false;

                if (odswiezycDane)
                {
                    pobieracDane = true;
                }

                // odswiezycDane fetches from the database and recomputes values;
                // odswiezycWartosciZDanych alone recomputes values from rows already in ds without
                // a database fetch.
                if (odswiezycDane)
                {
                    OdswiezDane(pobieracDane);
                }
                else if (odswiezycWartosciZDanych)
                {
                    OdswiezDane(false);
                }

                dgKonta.Redraw = redrawDgKonta;

                // Runs whenever any flag was set, including odswiezycSumy alone: it rebuilds the
                // summary and binds either every tab or only the active one.
                ZastosujDaneIKolumny(odswiezacWszystkieZakladkiPrzyRefresh);

                // The turnover grid is computed now only if its tab is active; otherwise it is
                // deferred until the tab is selected.
                OdswiezGridObrotow();
            }

            /* Po odświeżeniu amykamy informację o potrzebie odświeżenia */
            odswiezycKonta = false;
            odswiezycKolumnySiatki = false;
            odswiezycDane = false;
            odswiezycWartosciZDanych = false;
            odswiezycSumy = false;

            // Reset with the flags, so a later change that raises only odswiezycSumy rebinds just
            // the active tab.
            odswiezacWszystkieZakladkiPrzyRefresh = false;

            PokazUkryjPanelWymaganeOdswiezenie();
        }

        /// <summary>
        /// Set when a refresh happened while another tab was active; every tab switch then calls
        /// OdswiezGridObrotow, which clears it only once the turnover tab is the active one.
        /// </summary>
        private bool gridObrotowWymagaOdswiezeniaPrzyZmianieZakladki = false;
        /// <summary>
        /// Unfiltered turnover rows for the checked accounts; FiltrujDaneObrotyISalda derives the
        /// next field from it.
        /// </summary>
        KontaDoZestObrotySalda[] daneObrotyISalda;
        private KontaDoZestObrotySalda[] daneObrotyISaldaPrzefiltrowane;
        /// <summary>
        /// Current row of the account list, or null when the binding has no position or current
        /// item.
        /// </summary>
        private DSKartotekiRozr.XTPKOpisRow WybraneKonto
        {
            get
            {
                DSKartotekiRozr.XTPKOpisRow konto = null;
                if (bdsKonta.Position >= 0 && bdsKonta.Current != null)
                {
                    konto = (DSKartotekiRozr.XTPKOpisRow)((DataRowView)bdsKonta.Current).Row;
                }
                return konto;
            }
        }

        /// <summary>
        /// When true, ZastosujDaneIKolumny rebinds every tab; when false, only the active tab.
        /// </summary>
        private bool odswiezacWszystkieZakladkiPrzyRefresh = false;

        /// <summary>
        /// Tabs without a kind code give a null grid and are skipped, so the turnover grid is left
        /// as it is.
        /// </summary>
        private void UstawStylWierszyRozlWSiatkach()
        {
            for (int i = 0; i < tcZakladki.TabCount; i++)
            {
                var grid = DajGridZakladki(i);
                if (grid != null)
                {
                    grid.KolorWierszyRozl = KolorSumyWPLN;
                    grid.WspolczynnikCzcionkiWierszeRozl = wspolczynnikCzcionkiPodsumowaniePLN;
                }
            }
        }

        /// <summary>
        /// Works only when the active tab has no kind code, which is the turnover tab. The worker
        /// collects the checked accounts, computes their turnover and filters it. If the dialog
        /// ends with Abort, the error is shown and the method returns without touching the grid or
        /// the deferral flag.
        /// </summary>
        private void OdswiezGridObrotow()
        {
            if (DajRodzajRozrZakladki(AktywnaZakladkaIndex) == null)
            {
                using (var paskPostepu = new RaportPostepuDialog())
                {
                    paskPostepu.InformacjaFormat = "Wyliczanie obrotów i sald, proszę czekać...";
                    paskPostepu.Text = "Kartoteki rozrachunków";
                    paskPostepu.InformacjaPoczatkowa = "Wyliczanie obrotów i sald, proszę czekać...";
                    paskPostepu.StylPaskaPostepu = ProgressBarStyle.Marquee;
                    paskPostepu.MoznaAnulowac = false;
                    paskPostepu.Logika = (reporter) =>
                    {
                        String[] wybraneKonta = this.cntrl.DajWybraneKonta(this.ds);
                        this.daneObrotyISalda = cntrl.DajDaneObrotyISalda(this.parametry, wybraneKonta, this.ds);
                        this.daneObrotyISaldaPrzefiltrowane = cntrl.FiltrujDaneObrotyISalda(this.parametry, daneObrotyISalda);
                        return null;
                    };

                    paskPostepu.ShowDialog(FindForm());
                    if (paskPostepu.DialogResult == DialogResult.Abort)
                    {
                        OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", paskPostepu.Blad);
                        return;
                    }

                    // The temporary pattern is created, used to build report parameters and
                    // removed again within one ITransakcjaBD scope taken from IoC.
                    using (IoC.DajObiekt<ITransakcjaBD>())
                    {
                        FKObrotySaldaWzorce wzorzecTymczasowy; FKObrotySaldaWzorceSzablony[] wzorzecTymczasowyWiersz;
                        /* Stworzenie tymczasowego wzorca */
                        this.cntrl.StworzWzorzecTymczasowyDlaObrotowkiWgKartotekiRozr(out wzorzecTymczasowy, out wzorzecTymczasowyWiersz);
                        ParametryRaportu parametryDoObrotowki = cntrl.DajParametryDlaObrotowkiZKartotekiRozr(this.parametry, wzorzecTymczasowy,
                            wzorzecTymczasowyWiersz);
                        // An empty array replaces a null filtered result, so the grid always
                        // receives a collection.
                        gridObrotySalda.UstawDane(parametryDoObrotowki, daneObrotyISaldaPrzefiltrowane ?? new KontaDoZestObrotySalda[]{});

                        /* Usunięcie tymczasowego wzorca */

                        this.cntrl.UsunWzorzecTymczasowyDlaObrotwkiWgKartotekiRozr(wzorzecTymczasowy);
                    }
                }
                this.gridObrotowWymagaOdswiezeniaPrzyZmianieZakladki = false;
            }
            else
            {
                this.gridObrotowWymagaOdswiezeniaPrzyZmianieZakladki = true;
            }
        }

        #endregion
        #region Odswieżanie danych

        /// <summary>
        /// Maps each group of changed parameters to the cheapest set of refresh steps. Period,
        /// dates or statuses need a database fetch. Account level needs an account rebuild without
        /// a fetch. Document and register selection need only a value recalculation. Presentation
        /// patterns need columns and values. Ordering and extra sums need only totals, and only for
        /// the active tab.
        /// </summary>
        private void ZastosujParametry(ParametryRozr noweParametry)
        {
            if (parametry != null)
            {
                // Any change of period, month range, balance date, date type, selection pattern or
                // status lists forces a database fetch on every tab.
                if (!parametry.OkresOd.Equals(noweParametry.OkresOd)
                    || !parametry.OkresDo.Equals(noweParametry.OkresDo)
                    || !parametry.RokMiesiacOd.Equals(noweParametry.RokMiesiacOd)
                    || !parametry.RokMiesiacDo.Equals(noweParametry.RokMiesiacDo)
                    || !parametry.StanNaDzien.Equals(noweParametry.StanNaDzien)
                    || !parametry.RodzajDat.Equals(noweParametry.RodzajDat)
                    || !parametry.WzorzecSelekcji.Equals(noweParametry.WzorzecSelekcji)
                    || !ArrayEquals(parametry.StatusRozliczenia, noweParametry.StatusRozliczenia)
                    || !ArrayEquals(parametry.StatusDokumentow, noweParametry.StatusDokumentow)
                    )
                {
                    odswiezycDane = true;
                    odswiezacWszystkieZakladkiPrzyRefresh = true;
                }

                // The symbol pair is compared only when the old method is WgDefinicji, and the
                // entered definitions only when it is Wprowadzany. A change reloads data and
                // accounts and recomputes values on every tab.
                if (!this.parametry.WyborKontMetoda.Equals(noweParametry.WyborKontMetoda)
                    || (this.parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji
                        && (this.parametry.WyborKontSymbol != noweParametry.WyborKontSymbol || this.parametry.WyborKontSymbolPrywatny != noweParametry.WyborKontSymbolPrywatny))
                    || (this.parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.Wprowadzany
                        && !ArrayEquals(this.parametry.WyborKontWprowadzanyDefinicja, noweParametry.WyborKontWprowadzanyDefinicja, this.WyborKontCompare)))
                {
                    odswiezycDane = true;
                    odswiezycKonta = true;
                    odswiezycWartosciZDanych = true;
                    odswiezacWszystkieZakladkiPrzyRefresh = true;
                }

                // Account level changes rebuild the account list and recompute values from data
                // already loaded, without a new fetch.
                if (parametry.PoziomKontPoziom != noweParametry.PoziomKontPoziom || parametry.PoziomKontRodzaj != noweParametry.PoziomKontRodzaj)
                {
                    odswiezycKonta = true;
                    odswiezycWartosciZDanych = true;
                    odswiezacWszystkieZakladkiPrzyRefresh = true;
                }

                // Document selection follows the same method, symbol and definition rule as
                // accounts, but it only recomputes values from the loaded data.
                if (!this.parametry.WyborDokMetoda.Equals(noweParametry.WyborDokMetoda)
                    || (this.parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji
                        && (this.parametry.WyborDokSymbol != noweParametry.WyborDokSymbol || this.parametry.WyborDokSymbolPrywatny != noweParametry.WyborDokSymbolPrywatny))
                    || (this.parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.Wprowadzany
                        && !ArrayEquals(this.parametry.WyborDokWprowadzanyDefinicja, noweParametry.WyborDokWprowadzanyDefinicja, this.WyborDokCompare)))
                {
                    odswiezycWartosciZDanych = true;
                    odswiezacWszystkieZakladkiPrzyRefresh = true;
                }

                // Register selection uses the same rule as documents and likewise only recomputes
                // values.
                if (!this.parametry.WyborObEwMetoda.Equals(noweParametry.WyborObEwMetoda)
                    || (this.parametry.WyborObEwMetoda.Value == WyborObEwMetodaEnum.WgDefinicji
                        && (this.parametry.WyborObEwSymbol != noweParametry.WyborObEwSymbol || this.parametry.WyborObEwSymbolPrywatny != noweParametry.WyborObEwSymbolPrywatny))
                    || (this.parametry.WyborObEwMetoda.Value == WyborObEwMetodaEnum.Wprowadzany
                        && !ArrayEquals(this.parametry.WyborObEwWprowadzanyDefinicja, noweParametry.WyborObEwWprowadzanyDefinicja, this.WyborObEwCompare)))
                {
                    odswiezycWartosciZDanych = true;
                    odswiezacWszystkieZakladkiPrzyRefresh = true;
                }

                // Any presentation pattern change, public or private, rebuilds the grid columns
                // and recomputes values on every tab.
                if (this.parametry.WzorzecPrezentacjiDekretyKsiegowo != noweParametry.WzorzecPrezentacjiDekretyKsiegowo
                    || this.parametry.WzorzecPrezentacjiDekretyKsiegowoPrywatny != noweParametry.WzorzecPrezentacjiDekretyKsiegowoPrywatny
                    || this.parametry.WzorzecPrezentacjiDekretyRaportowo != noweParametry.WzorzecPrezentacjiDekretyRaportowo
                    || this.parametry.WzorzecPrezentacjiDekretyRaportowoPrywatny != noweParametry.WzorzecPrezentacjiDekretyRaportowoPrywatny
                    || this.parametry.WzorzecPrezentacjiDekretyRozliczajace != noweParametry.WzorzecPrezentacjiDekretyRozliczajace
                    || this.parametry.WzorzecPrezentacjiDekretyRozliczajacePrywatny != noweParametry.WzorzecPrezentacjiDekretyRozliczajacePrywatny
                    || this.parametry.WzorzecPrezentacjiDekretyRozliczane != noweParametry.WzorzecPrezentacjiDekretyRozliczane
                    || this.parametry.WzorzecPrezentacjiDekretyRozliczanePrywatny != noweParametry.WzorzecPrezentacjiDekretyRozliczanePrywatny)
                {
                    odswiezycKolumnySiatki = true;
                    odswiezycWartosciZDanych = true;
                    odswiezacWszystkieZakladkiPrzyRefresh = true;
                }

                // Entered ordering definitions are compared only when the old method is
                // Wprowadzany, and a null method counts as WgDefinicji. A change here raises only
                // odswiezycSumy and leaves the all-tabs flag alone, so only the active tab is
                // rebuilt.
                if (!(this.parametry.UporzadkowanieDekretyKsiegowoMetoda == noweParametry.UporzadkowanieDekretyKsiegowoMetoda
                    && this.parametry.UporzadkowanieDekretyKsiegowoSymbol == noweParametry.UporzadkowanieDekretyKsiegowoSymbol
                    && this.parametry.UporzadkowanieDekretyKsiegowoSymbolPrywatny == noweParametry.UporzadkowanieDekretyKsiegowoSymbolPrywatny
                    && this.parametry.UporzadkowanieDekretyRaportowoMetoda == noweParametry.UporzadkowanieDekretyRaportowoMetoda
                    && this.parametry.UporzadkowanieDekretyRaportowoSymbol == noweParametry.UporzadkowanieDekretyRaportowoSymbol
                    && this.parametry.UporzadkowanieDekretyRaportowoSymbolPrywatny == noweParametry.UporzadkowanieDekretyRaportowoSymbolPrywatny
                    && this.parametry.UporzadkowanieDekretyRozliczajaceMetoda == noweParametry.UporzadkowanieDekretyRozliczajaceMetoda
                    && this.parametry.UporzadkowanieDekretyRozliczajaceSymbol == noweParametry.UporzadkowanieDekretyRozliczajaceSymbol
                    && this.parametry.UporzadkowanieDekretyRozliczajaceSymbolPrywatny == noweParametry.UporzadkowanieDekretyRozliczajaceSymbolPrywatny
                    && this.parametry.UporzadkowanieDekretyRozliczaneMetoda == noweParametry.UporzadkowanieDekretyRozliczaneMetoda
                    && this.parametry.UporzadkowanieDekretyRozliczaneSymbol == noweParametry.UporzadkowanieDekretyRozliczaneSymbol
                    && this.parametry.UporzadkowanieDekretyRozliczaneSymbolPrywatny == noweParametry.UporzadkowanieDekretyRozliczaneSymbolPrywatny
                    && ((this.parametry.UporzadkowanieDekretyKsiegowoMetoda ?? UporzadkowanieMetodaEnum.WgDefinicji) != UporzadkowanieMetodaEnum.Wprowadzany
                        || string.Equals(this.parametry.UporzadkowanieDekretyKsiegowoWprowadzanyDefinicja, noweParametry.UporzadkowanieDekretyKsiegowoWprowadzanyDefinicja))
                    && ((this.parametry.UporzadkowanieDekretyRaportowoMetoda ?? UporzadkowanieMetodaEnum.WgDefinicji) != UporzadkowanieMetodaEnum.Wprowadzany
                        || string.Equals(this.parametry.UporzadkowanieDekretyRaportowoWprowadzanyDefinicja, noweParametry.UporzadkowanieDekretyRaportowoWprowadzanyDefinicja))
                    && ((this.parametry.UporzadkowanieDekretyRozliczajaceMetoda ?? UporzadkowanieMetodaEnum.WgDefinicji) != UporzadkowanieMetodaEnum.Wprowadzany
                        || string.Equals(this.parametry.UporzadkowanieDekretyRozliczajaceWprowadzanyDefinicja, noweParametry.UporzadkowanieDekretyRozliczajaceWprowadzanyDefinicja))
                    && ((this.parametry.UporzadkowanieDekretyRozliczaneMetoda ?? UporzadkowanieMetodaEnum.WgDefinicji) != UporzadkowanieMetodaEnum.Wprowadzany
                        || string.Equals(this.parametry.UporzadkowanieDekretyRozliczaneWprowadzanyDefinicja, noweParametry.UporzadkowanieDekretyRozliczaneWprowadzanyDefinicja))
                    && this.ArrayEquals(this.parametry.DodatkoweSumyNrKolumnDekretyKsiegowo, noweParametry.DodatkoweSumyNrKolumnDekretyKsiegowo)
                    && this.ArrayEquals(this.parametry.DodatkoweSumyNrKolumnDekretyRaportowo, noweParametry.DodatkoweSumyNrKolumnDekretyRaportowo)
                    && this.ArrayEquals(this.parametry.DodatkoweSumyNrKolumnDekretyRozliczajace, noweParametry.DodatkoweSumyNrKolumnDekretyRozliczajace)
                    && this.ArrayEquals(this.parametry.DodatkoweSumyNrKolumnDekretyRozliczane, noweParametry.DodatkoweSumyNrKolumnDekretyRozliczane)
                    && this.parametry.PokazTylkoSumyDekretyKsiegowo == noweParametry.PokazTylkoSumyDekretyKsiegowo
                    && this.parametry.PokazTylkoSumyDekretyRaportowo == noweParametry.PokazTylkoSumyDekretyRaportowo
                    && this.parametry.PokazTylkoSumyDekretyRozliczajace == noweParametry.PokazTylkoSumyDekretyRozliczajace
                    && this.parametry.PokazTylkoSumyDekretyRozliczane == noweParametry.PokazTylkoSumyDekretyRozliczane
                    ))
                {
                    odswiezycSumy = true;
                }
            }
            else
            {
                // On first assignment odswiezycWartosciZDanych is not needed, because
                // odswiezycDane already recomputes values after fetching.
                odswiezycKonta = true;
                odswiezycKolumnySiatki = true;
                odswiezycDane = true;
                odswiezycSumy = true;

                odswiezacWszystkieZakladkiPrzyRefresh = true;
            }

            // A clone is kept as the baseline rather than the caller's instance.
            this.parametry = (ParametryRozr)noweParametry.Clone();
            PokazUkryjPanelWymaganeOdswiezenie();
        }

        /// <summary>
        /// Two nulls are equal, a null and a non-null array are not, and otherwise elements are
        /// compared in order with default equality: [1,2] vs [1,2] gives true, null vs [] gives
        /// false.
        /// </summary>
        private bool ArrayEquals<T>(T[] a1, T[] a2)
        {
            return (a1 == null && a2 == null) || (a1 != null && a2 != null && a1.SequenceEqual(a2));
        }

        /// <summary>
        /// Arrays must match in length; any pair for which comp returns non-zero makes them
        /// unequal, and two nulls are equal.
        /// </summary>
        private bool ArrayEquals<T>(T[] a1, T[] a2, Comparison<T> comp)
        {
            if ((a1 == null && a2 == null) || (a1 != null && a2 != null && a1.Length == a2.Length)) {
                for (int i = 0; a1 != null && i < a1.Length; i++)
                {
                    if (comp(a1[i], a2[i]) != 0)
                        return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns 0 when every field matches and 1 otherwise, so it serves only as an equality
        /// test for ArrayEquals and does not order definitions.
        /// </summary>
        private int WyborKontCompare(FKWyborKontDef d1, FKWyborKontDef d2)
        {
            return !(string.Equals(d1.operator_, d2.operator_)
                     && string.Equals(d1.wyborKontSymbDef, d2.wyborKontSymbDef)
                     && d1.wyborKontLpDef == d2.wyborKontLpDef
                     && d1.wyborKontRodzDef.Equals(d2.wyborKontRodzDef)
                     && d1.wyborKontDzialanie.Equals(d2.wyborKontDzialanie)
                     && string.Equals(d1.wyborKontKluczMaska, d2.wyborKontKluczMaska)
                     && string.Equals(d1.wyborKontPrzedzOd, d2.wyborKontPrzedzOd)
                     && string.Equals(d1.wyborKontPrzedzDo, d2.wyborKontPrzedzDo)
                     && string.Equals(d1.wyborKontKontoZTPK, d2.wyborKontKontoZTPK)) ? 1 : 0;
        }

        /// <summary>
        /// Equality test for document definitions in the same 0/1 form as WyborKontCompare.
        /// </summary>
        private int WyborDokCompare(FKWyborDokDef d1, FKWyborDokDef d2)
        {
            return !(string.Equals(d1.operator_, d2.operator_)
                     && string.Equals(d1.wyborDokSymbDef, d2.wyborDokSymbDef)
                     && d1.wyborDokLpDef == d2.wyborDokLpDef
                     && d1.wyborDokRodzDef.Equals(d2.wyborDokRodzDef)
                     && d1.wyborDokDzialanie.Equals(d2.wyborDokDzialanie)
                     && string.Equals(d1.wyborDokKluczMaska, d2.wyborDokKluczMaska)
                     && string.Equals(d1.wyborDokKluczOd, d2.wyborDokKluczOd)
                     && string.Equals(d1.wyborDokKluczDo, d2.wyborDokKluczDo)
                     && string.Equals(d1.wyborDokKlucz, d2.wyborDokKlucz)) ? 1 : 0;
        }

        /// <summary>
        /// Equality test for register definitions in the same 0/1 form, also comparing group number
        /// and question number.
        /// </summary>
        private int WyborObEwCompare(FKWyborObEwDef d1, FKWyborObEwDef d2)
        {
            return !(string.Equals(d1.operDef, d2.operDef)
                         && string.Equals(d1.wyborObEwSymbDef, d2.wyborObEwSymbDef)
                         && d1.wyborObEwLpGrupy == d2.wyborObEwLpGrupy
                         && d1.nrPytania == d2.nrPytania
                         && d1.wyborObEwLpDef == d2.wyborObEwLpDef
                         && d1.wyborObEwRodzDef.Equals(d2.wyborObEwRodzDef)
                         && d1.wyborObEwDzialanie.Equals(d2.wyborObEwDzialanie)
                         && string.Equals(d1.wyborObEwKluczMaska, d2.wyborObEwKluczMaska)
                         && string.Equals(d1.wyborObEwKluczOd, d2.wyborObEwKluczOd)
                         && string.Equals(d1.wyborObEwKluczDo, d2.wyborObEwKluczDo)
                         && string.Equals(d1.wyborObEwKlucz, d2.wyborObEwKlucz)) ? 1 : 0;
        }

        private void PokazUkryjPanelWymaganeOdswiezenie()
        {
            var wcześniejWidoczny = pnlDaneNieaktualne.Visible;
            if (gridUtworzony && WymaganeOdswiezenie)
            {
                pnlDaneNieaktualne.Visible = true;
            }
            else
            {
                pnlDaneNieaktualne.Visible = false;
            }

            // The layout row is changed only when visibility actually flipped. A hidden panel gets
            // an absolute zero-height row so it takes no space, and a shown panel gets an AutoSize
            // row.
            if (wcześniejWidoczny != pnlDaneNieaktualne.Visible)
            {
                var wiersz = tableLayoutPanel1.GetRow(pnlDaneNieaktualne);
                if (!pnlDaneNieaktualne.Visible)
                {
                    tableLayoutPanel1.RowStyles[wiersz].SizeType = SizeType.Absolute;
                    tableLayoutPanel1.RowStyles[wiersz].Height = 0;
                }
                else
                {
                    tableLayoutPanel1.RowStyles[wiersz].SizeType = SizeType.AutoSize;
                }
            }
        }

        /// <summary>
        /// Set by ZastosujParametry: rebuild the account list in OdswiezKonta.
        /// </summary>
        private bool odswiezycKonta;
        /// <summary>
        /// Rebuild grid columns from the presentation patterns in OdswiezKolumny.
        /// </summary>
        private bool odswiezycKolumnySiatki;
        /// <summary>
        /// Fetch data from the database in OdswiezDane(true).
        /// </summary>
        private bool odswiezycDane;
        /// <summary>
        /// Recompute values from data already in ds in OdswiezDane(false).
        /// </summary>
        private bool odswiezycWartosciZDanych;
        /// <summary>
        /// Recompute totals and rebind tabs; also raised by changing account check boxes.
        /// </summary>
        private bool odswiezycSumy;

        /// <summary>
        /// Odświeża informacje o kontach na liście
        /// </summary>
        private void OdswiezKonta()
        {
            // Grid position is saved by the KontoPrezentacja column and restored after rebinding,
            // so the list returns to the same account where it still exists.
            Infra.Formy.PozycjaSiatki pozycjaSiatki = dgKonta._DajPozycjeSiatki(new string[] { ds.XTPKOpis.KontoPrezentacjaColumn.ColumnName });
            /* 
             * Pobranie przekazywanych wcześniejszych wyborów, wybrane konta będą wyszukiwnane wg tablicy posortowanej binarnie
             */
            string[] wybraneKonta = new string[] { };

            var redraw = dgKonta.Redraw;
            dgKonta.Redraw = false;
            // The grid is detached and binding suspended while ds.XTPKOpis is refilled, so neither
            // reacts to each changed row.
            dgKonta.DataSource = null;

            bdsKonta.SuspendBinding();
            blokadaOdswiezeniaDaneKonta = true;

            // If loading fails, the error is shown and the method continues with whatever rows
            // were loaded, still marking and rebinding them.
            if (PokazPasekPostepu)
            {
                using (var paskPostepu = new RaportPostepuDialog())
                {
                    paskPostepu.InformacjaFormat = "Pobieranie kont, proszę czekać...";
                    paskPostepu.Text = "Kartoteki rozrachunków";
                    paskPostepu.InformacjaPoczatkowa = "Pobieranie kont, proszę czekać...";
                    paskPostepu.StylPaskaPostepu = ProgressBarStyle.Marquee;
                    paskPostepu.MoznaAnulowac = false;
                    paskPostepu.Logika = (reporter) =>
                    {
                        this.cntrl.PobierzKontaDoKartoteki(this.parametry, this.ds);
                        return null;
                    };

                    paskPostepu.ShowDialog(FindForm());
                    if (paskPostepu.DialogResult == DialogResult.Abort)
                    {
                        OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", paskPostepu.Blad);
                    }
                }
            }
            else
            {
                try
                {
                    this.cntrl.PobierzKontaDoKartoteki(this.parametry, this.ds);
                }
                catch (Exception e)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", e);
                }
            }

            // With wybraneKonta empty, the first branch applies to each row, so every loaded
            // account is marked as checked.
            foreach (DSKartotekiRozr.XTPKOpisRow Wiersz in ds.XTPKOpis)
            {
                if (wybraneKonta.Length == 0)
                {
                    /* 
                     * Przy pierwszym ładowaniu ustawiamy wszystkie wiersze jako wybrane
                     */
                    Wiersz.CustWybor = true;
                }
                else if (Array.BinarySearch(wybraneKonta, Wiersz.KontoPrezentacja) >= 0)
                {
                    Wiersz.CustWybor = true;
                }
            }
            bdsKonta.ResumeBinding();
            dgKonta.DataSource = bdsKonta;

            dgKonta._PrzywrocPozycjeSiatki(pozycjaSiatki);
            dgKonta.Redraw = redraw;

            // Cleared only after rebinding, so the CustWybor writes above are not taken as user
            // edits.
            blokadaOdswiezeniaDaneKonta = false;
        }

        /// <summary>
        /// Pobiera dane z serwera i odświeża wartości dla wszystkich zakładek
        /// </summary>
        private void OdswiezDane(bool pobierzDaneZBazy)
        {
            // Drawing of the tab control is suspended, and the finally block resumes it even if a
            // step throws.
            RedrawManager redrawManager = new RedrawManager();
            redrawManager.SuspendDrawing(tcZakladki);

            try
            {
                // Each tab grid is first pointed at a fresh empty data set, so none stays bound to
                // ds (which dsOgraniczonyDoKont may be) while the worker refills it;
                // ZastosujDaneIKolumny binds the real data afterwards.
                DSKartotekiRozr dataSetTymczasowy = new DSKartotekiRozr();

                for (int i = 0; i < tcZakladki.TabCount; i++)
                {
                    string rodzajRozr = DajRodzajRozrZakladki(i);
                    if (!string.IsNullOrEmpty(rodzajRozr))
                    {
                        var grid = DajGridZakladki(i);
                        grid.UstawDane(dataSetTymczasowy, this.parametry, rodzajRozr, new BindingSource(dataSetTymczasowy,
                            dataSetTymczasowy.DajTabeleDlaRodzajuRozr(rodzajRozr).TableName));
                    }
                }

                string informacja;
                if (pobierzDaneZBazy)
                {
                    informacja = "Pobieranie danych, proszę czekać...";
                }
                else {
                    informacja = "Odświeżanie danych, proszę czekać...";
                }

                using (var paskPostepu = new RaportPostepuDialog())
                {
                    paskPostepu.InformacjaFormat = informacja;
                    paskPostepu.Text = "Kartoteki rozrachunków";
                    paskPostepu.InformacjaPoczatkowa = informacja;
                    paskPostepu.StylPaskaPostepu = ProgressBarStyle.Marquee;
                    paskPostepu.MoznaAnulowac = false;
                    paskPostepu.Logika = (reporter) =>
                    {
                        // The database fetch happens only when requested; values are always
                        // recomputed, and the temporary settlement rows are added last.
                        if (pobierzDaneZBazy)
                        {
                            this.cntrl.DajDaneKartotekiRozr(this.parametry, ds);
                        }

                        this.cntrl.OdswiezWartosciZDanych(this.parametry, ds);
                        WstawTymczasoweWierszeRozl();
                        return null;
                    };

                    paskPostepu.ShowDialog(FindForm());
                    if (paskPostepu.DialogResult == DialogResult.Abort)
                    {
                        OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", paskPostepu.Blad);
                    }

                    // Runs even after an error, hiding accounts that have no matching data in
                    // whatever ds now holds.
                    UkryjKontaBezDanych();
                    dgKonta.Refresh();
                }
            }
            finally
            {
                redrawManager.ResumeDrawing(tcZakladki);
            }
        }

        /// <summary>
        /// Wstawienie tymczasowych dekretów tworzonych na podstawie dekretów z zerową kwotą z dodatkowymi wiersami rozliczeń o wartości 0
        /// Co pozwala na zobaczenie dekretów z zerową kwotą, które posiadają dodatkowe wiersze rozliczeń
        /// </summary>
        private void WstawTymczasoweWierszeRozl() {
            // Kinds are taken from the parameters' function symbol, and each kind's table is
            // paired with its settlement table in ds.
            var cntrlZarzadzanieRaportami = new CntrlZarzadzanieRaportami(upr, okres);
            var listaRodzajowRozr = cntrlZarzadzanieRaportami.DajRodzajeRozr(this.parametry.FunkcjaSymbol);
            foreach (var rodzajRozr in listaRodzajowRozr) {
                var t = ds.DajTabeleDlaRodzajuRozr(rodzajRozr.Kod);
                var tabelaRozl = ds.DajTabeleRozlDlaTabeli(t);
                var listaKolumnaDoSkopiowania = new List<string>();
                // Only writable, non-function, non-dynamic columns that also exist by name in the
                // settlement table are copied.
                foreach (DataColumn kolumna in t.Columns)
                {
                    if (kolumna.ExtendedProperties[DSKartotekiRozr.KluczKolumnaFunkcji] == null
                        && kolumna.ExtendedProperties[DSKartotekiRozr.KluczKolumnaDynamiczna] == null
                        && !kolumna.ReadOnly
                        && tabelaRozl.Columns.Contains(kolumna.ColumnName))
                    {
                        listaKolumnaDoSkopiowania.Add(kolumna.ColumnName);
                    }
                }

                foreach (DataRow wiersz in t.Rows) {
                    // Only top-level rows (CustPoziomSumy 0) with both counts present qualify;
                    // column names come from RAP_FAKTUR and are looked up by name in each kind's
                    // table.
                    if ((int) wiersz[ds.RAP_FAKTUR.CustPoziomSumyColumn.ColumnName] == 0
                        && !wiersz.IsNull(ds.RAP_FAKTUR.CustIleRozl1Column.ColumnName) 
                        && !wiersz.IsNull(ds.RAP_FAKTUR.CustIleRozl2Column.ColumnName)) {
                        int ile1 = (int) wiersz[ds.RAP_FAKTUR.CustIleRozl1Column.ColumnName];
                        int ile2 = (int) wiersz[ds.RAP_FAKTUR.CustIleRozl2Column.ColumnName];
                        // E.g. counts 0 and 2 add one child row, while 0 and 0 add nothing; the
                        // new row gets an empty Guid and the copied values.
                        if (ile1 + ile2 != 0) {
                            var r1 = tabelaRozl.NewRow();
                            r1[ds.RAP_FAKTUR_ROZL.CustGuidColumn.ColumnName] = "";
                            foreach (var kolumna in listaKolumnaDoSkopiowania) {
                                r1[kolumna] = wiersz[kolumna];
                            }

                            tabelaRozl.Rows.Add(r1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queued with BeginInvoke from the filter event, so it runs after the grid has applied its
        /// new filter. Only the active tab's grid is recomputed, using that grid's extra filter and
        /// the data set bound to the tab grids.
        /// </summary>
        private void OdswiezSumyNaGridziePoZmianieFiltra() {
            // Skipped before the first refresh, when the tab grids hold no real data yet.
            if (gridUtworzony)
            {
                var grid = this.DajGridZakladki(RodzajRozr);
                grid.Redraw = false;
                // Ordering and extra sums are recomputed on the account-restricted set, using the
                // active grid's own extra filter.
                cntrl.ZastosujUporzadkowanieIDodatkoweSumyRozr(parametry, dsOgraniczonyDoKont, RodzajRozr, true, grid.DodatkowyFiltr);
                grid.OdswiezSumyPoZmianieFiltra();
                grid.Redraw = true;
            }
        }

        private void OdswiezKolumny(bool odswiezacWszystkieZakladki)
        {
            // Function columns are added to ds once for the control's lifetime; pattern columns
            // are rebuilt on each call.
            if (!this.utworzonoKolumnyWszystkichFunkcji)
            {
                this.cntrl.UtworzKolumnyFunkcji(ds);
                this.utworzonoKolumnyWszystkichFunkcji = true;
            }

            var cntrlZarzadzanieRaportami = new CntrlZarzadzanieRaportami(upr, okres);
            // True rebuilds every tab with a kind code; false only the active one, and the
            // turnover tab is skipped in both cases.
            if (odswiezacWszystkieZakladki)
            {
                for (int i = 0; i < tcZakladki.TabCount; i++)
                {
                    string rodzajRozr = DajRodzajRozrZakladki(i);
                    if (rodzajRozr != null)
                    {
                        this.cntrl.UtworzKolumnyKartotekiRozrWgWzorca(this.parametry, ds, rodzajRozr);
                    }
                }
            }
            else
            {
                var rodzajRozr = RodzajRozr;
                if (rodzajRozr != null)
                {
                    this.cntrl.UtworzKolumnyKartotekiRozrWgWzorca(this.parametry, ds, rodzajRozr);
                }
            }
        }

        private BindingSource DajBindingSourceDlaZakladki(string rodzajRozr)
        {
            string[] konta = this.cntrl.DajWybraneKonta(ds);
            BindingSource bdsRodzajRozr = new BindingSource(ds, ds.DajTabeleDlaRodzajuRozr(rodzajRozr).TableName);
            // Builds a filter such as CustKonto IN ('201','202') from the checked accounts.
            bdsRodzajRozr.Filter = "CustKonto IN ('" + string.Join("','", konta) + "')";
            return bdsRodzajRozr;
        }

        /// <summary>
        /// Either ds itself, when every visible account is checked, or a copy of it without rows of
        /// unchecked accounts; the tab grids are bound to it.
        /// </summary>
        private DSKartotekiRozr dsOgraniczonyDoKont;

        private void StworzDataSetWgWybranychKont()
        {
            // With every visible account checked, the same instance is reused and no copy is made.
            if (CzyWszystkieKontaWybrane())
            {
                this.dsOgraniczonyDoKont = this.ds;
                return;
            }

            this.dsOgraniczonyDoKont = (DSKartotekiRozr)ds.Copy();

            string[] wybraneKonta = this.cntrl.DajWybraneKonta(ds);
            for (int i = 0; i < tcZakladki.TabCount; i++)
            {
                string rodzajRozr = DajRodzajRozrZakladki(i);
                if (rodzajRozr != null)
                {
                    DataTable tabela = this.dsOgraniczonyDoKont.DajTabeleDlaRodzajuRozr(rodzajRozr);
                    DataColumn kolumnaKonto = tabela.Columns[dsOgraniczonyDoKont.KSIEGOWO.CustKontoColumn.ColumnName];
                    DataTable tabelaRozl = this.dsOgraniczonyDoKont.DajTabeleRozlDlaTabeli(tabela);

                    tabela.BeginLoadData();
                    tabelaRozl.BeginLoadData();

                    // Iterates backwards because Delete removes added rows at once and only marks
                    // unchanged ones. Each removed row first drops its children in the table's
                    // first child relation. BinarySearch answers correctly only if the
                    // checked-account array is sorted.
                    for (int j = tabela.Rows.Count - 1; j >= 0; j--)
                    {
                        DataRow wiersz = tabela.Rows[j];
                        string konto = (string)wiersz[kolumnaKonto];
                        if (Array.BinarySearch(wybraneKonta, konto) < 0)
                        {
                            foreach (DataRow childWiersz in wiersz.GetChildRows(tabela.ChildRelations[0]))
                            {
                                childWiersz.Delete();
                            }

                            wiersz.Delete();
                        }
                    }

                    tabela.EndLoadData();
                    tabelaRozl.EndLoadData();
                }
            }

            // Accepting changes physically removes rows marked as deleted, so the grids never see
            // them.
            this.dsOgraniczonyDoKont.AcceptChanges();
        }

        private void ZastosujDaneIKolumny(bool odswiezacWszystkieZakladki)
        {
            /* Najpierw wyliczamy tablicę sum (wymagane przez inne metody) - wyliczane są dla wszystkich wybranych kont */
            WyliczTabeleSum();

            /* Wyliczamy dsOgraniczonyDoKont na podstawie wybranych wierszy, wyliczane są właściwe sumy na gridzie */
            StworzDataSetWgWybranychKont();

            // All tabs, or only the active one; null kinds are ignored inside
            // ZastosujDaneIKolumnyDoZakladki.
            if (odswiezacWszystkieZakladki)
            {
                for (int i = 0; i < tcZakladki.TabCount; i++)
                {
                    string rodzajRozrZakladki = DajRodzajRozrZakladki(i);
                    ZastosujDaneIKolumnyDoZakladki(rodzajRozrZakladki);
                }
            }
            else
            {
                var rodzajRozrZakladki = RodzajRozr;
                ZastosujDaneIKolumnyDoZakladki(rodzajRozrZakladki);
            }
        }

        private void ZastosujDaneIKolumnyDoZakladki(string rodzajRozrZakladki)
        {
            // The turnover tab's null kind does nothing. Otherwise the restricted set must already
            // exist, ordering and sums are recomputed without an extra filter, and the grid is
            // rebound through a new BindingSource.
            if (rodzajRozrZakladki != null)
            {
                if (dsOgraniczonyDoKont == null)
                {
                    throw new InvalidOperationException("Najpierw należy przygotować dsOgraniczonyDoKont (metoda StworzDataSetWgWybranychKont)");
                }

                this.cntrl.ZastosujUporzadkowanieIDodatkoweSumyRozr(parametry, dsOgraniczonyDoKont, rodzajRozrZakladki, true, null);
                var grid = DajGridZakladki(rodzajRozrZakladki);
                grid.UstawDane(this.dsOgraniczonyDoKont, this.parametry, rodzajRozrZakladki,
                    new BindingSource(this.dsOgraniczonyDoKont, this.dsOgraniczonyDoKont.DajTabeleDlaRodzajuRozr(rodzajRozrZakladki).TableName));
            }
        }

        private void WyliczTabeleSum()
        {
            // Binding and redraw of the summary grid are paused while the controller regenerates
            // the Podsumowanie table for all checked accounts.
            this.bdsSumy.SuspendBinding();
            this.dgSumy.Redraw = false;

            /* regieneracja tymczasowej tabeli sum */
            string[] wybraneKonta = this.cntrl.DajWybraneKonta(ds);
            this.cntrl.WyliczTabeleSum(this.ds, wybraneKonta);
            
            this.bdsSumy.ResumeBinding();
            this.dgSumy.Redraw = true;
        }

        /// <summary>
        /// Ustawia właściwość w DataRow CustUkryj, celem ukrycia wiersza
        /// </summary>
        private void UkryjKontaBezDanych()
        {
            // The previous lock value is saved and restored at the end, so a caller that already
            // holds the lock keeps it.
            bool blokadaOdswiezeniaDaneKontaPrzedZmiana = this.blokadaOdswiezeniaDaneKonta;
            blokadaOdswiezeniaDaneKonta = true;
            // Distinct accounts with matching data, sorted so BinarySearch can look them up.
            string[] kontaZDanymi =
                ds.DaneDoKartoteki.Where(dane => dane.CustPasuje)
                  .Select(dane => dane.Konto)
                  .Distinct()
                  .ToArray();
            Array.Sort(kontaZDanymi);

            dgKonta.DataSource = null;
            bdsKonta.SuspendBinding();
            bool redraw = dgKonta.Redraw;
            dgKonta.Redraw = false;

            foreach (DSKartotekiRozr.XTPKOpisRow konto in ds.XTPKOpis)
            {
                // An aggregated account stays visible if any of its underlying accounts has data:
                // with KontaTPKAgregowane {A, B} and data only for B, it is shown.
                if (!konto.IsKontaTPKAgregowaneNull())
                {
                    string[] kontaDane = ((List<string>)konto.KontaTPKAgregowane).ToArray();
                    if (kontaDane.Any(k => Array.BinarySearch(kontaZDanymi, k) >= 0))
                    {
                        konto.CustUkryj = false;
                    }
                    else
                    {
                        konto.CustUkryj = true;
                    }
                }
                else
                {
                    if (Array.BinarySearch(kontaZDanymi, konto.KontoPrezentacja) >= 0)
                    {
                        konto.CustUkryj = false;
                    }
                    else
                    {
                        konto.CustUkryj = true;
                    }
                }
            }
            bdsKonta.ResumeBinding();
            dgKonta.DataSource = bdsKonta;
            dgKonta.Redraw = redraw;
            blokadaOdswiezeniaDaneKonta = blokadaOdswiezeniaDaneKontaPrzedZmiana;
        }
        #endregion

        /// <summary>
        /// Hidden accounts are ignored, so an empty or fully hidden list counts as all checked.
        /// </summary>
        private bool CzyWszystkieKontaWybrane()
        {
            bool wszystkieWybrane = true;
            foreach (DSKartotekiRozr.XTPKOpisRow konto in ds.XTPKOpis)
            {
                if (!konto.CustUkryj && !konto.CustWybor)
                {
                    wszystkieWybrane = false;
                    break;
                }
            }
            return wszystkieWybrane;
        }

        /// <summary>
        /// If every visible account is checked, all visible ones are cleared; otherwise all visible
        /// ones are checked. Hidden rows keep their state either way.
        /// </summary>
        private void ZaznaczOdznaczWszystkieKonta()
        {
            bool wszystkieWybrane = !CzyWszystkieKontaWybrane();

            foreach (DSKartotekiRozr.XTPKOpisRow konto in ds.XTPKOpis)
            {
                if (!konto.CustUkryj)
                {
                    konto.CustWybor = wszystkieWybrane;
                }
            }

            // The refresh flags are raised only after the first refresh; the list is repainted in
            // both cases so the header glyph follows.
            if (gridUtworzony)
            {
                odswiezacWszystkieZakladkiPrzyRefresh = true;
                odswiezycSumy = true;
                PokazUkryjPanelWymaganeOdswiezenie();
            }

            dgKonta.Refresh();
        }

        /// <summary>
        /// Builds a key from the source style name and each override given, e.g. "Normal" + "LM8" +
        /// "RC7.425" + "|". The first time a key is seen, it creates a style derived from the
        /// source and caches it.
        /// </summary>
        private CellStyle DajStyl(Dictionary<string, CellStyle> styleCache, InfraFlexGrid grid, CellStyle stylZrodlowy, int? lewyMargines, float? rozmiarCzcionki,
            TextAlignEnum? wyrownanie, Color? backColor
            )
        {
            StringBuilder nazwaStyluSB = new StringBuilder();
            nazwaStyluSB.Append(stylZrodlowy.Name);
            if (lewyMargines != null)
            {
                nazwaStyluSB.Append("LM").Append(lewyMargines.Value);
            }
            if (rozmiarCzcionki != null)
            {
                nazwaStyluSB.Append("RC").Append(rozmiarCzcionki.Value);
            }
            if (wyrownanie != null)
            {
                nazwaStyluSB.Append("TA").Append((int)wyrownanie.Value);
            }
            if (backColor != null)
            {
                nazwaStyluSB.Append("BC").Append(backColor.Value.ToArgb());
            }
            nazwaStyluSB.Append("|");
            String nazwaStylu = nazwaStyluSB.ToString();
            CellStyle styl;

            if (!styleCache.TryGetValue(nazwaStylu, out styl))
            {
                styl = grid.Styles.Add(nazwaStylu, stylZrodlowy);
                if (lewyMargines != null)
                {
                    styl.Margins = new System.Drawing.Printing.Margins(lewyMargines.Value, stylZrodlowy.Margins.Right, stylZrodlowy.Margins.Top, stylZrodlowy.Margins.Bottom);
                }
                if (rozmiarCzcionki != null)
                {
                    styl.Font = new Font(styl.Font.FontFamily, rozmiarCzcionki.Value);
                }
                if (wyrownanie != null)
                {
                    styl.TextAlign = wyrownanie.Value;
                }
                if (backColor != null)
                {
                    styl.BackColor = backColor.Value;
                }

                styleCache.Add(nazwaStylu, styl);
            }
            return styl;
        }

        /// <summary>
        /// The event is raised first, then any deferred turnover calculation runs if the new tab is
        /// the turnover tab.
        /// </summary>
        private void tcZakladki_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnAktywnaZakladkaChanged();
            if (this.gridObrotowWymagaOdswiezeniaPrzyZmianieZakladki)
            {
                this.OdswiezGridObrotow();
            }
        }

        #region Zdarzenia z siatki konta

        private void dgKonta_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Only header row 0 of the check column gets a glyph, showing whether all visible
            // accounts are checked.
            if (e.Row == 0 && dgKonta.Cols[e.Col] == this.kolumnaWyborKonta)
            {
                if (CzyWszystkieKontaWybrane())
                {
                    e.Image = dgKonta.Glyphs[GlyphEnum.Checked];
                }
                else {
                    e.Image = dgKonta.Glyphs[GlyphEnum.Unchecked];
                }
            }
        }

        private void dgKonta_Click(object sender, EventArgs e)
        {
            var hit = dgKonta.HitTest();
            // A click on that header cell toggles all visible accounts instead of editing a single
            // row.
            if (hit.Row == 0 && dgKonta.Cols[hit.Column] == this.kolumnaWyborKonta)
            {
                ZaznaczOdznaczWszystkieKonta();
            }
        }

        private void dgKonta_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // A user edit of a check box raises only the totals flag, on all tabs; no database
            // fetch is needed.
            if (!blokadaOdswiezeniaDaneKonta)
            {
                odswiezacWszystkieZakladkiPrzyRefresh = true;
                odswiezycSumy = true;
                PokazUkryjPanelWymaganeOdswiezenie();
                dgKonta.Refresh();
            }
        }

        #endregion

        #region Zdarzenia z siatki sumy

        private void dgSumy_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Only data cells outside the fixed rows and columns are restyled.
            if (
                e.Row >= this.dgSumy.Rows.Fixed
                && e.Col >= this.dgSumy.Cols.Fixed)
            {
                var wiersz = this.dgSumy.Rows[e.Row];
                /* Zmieniamy wygląd tylko wierszy sum dla PLN */
                if (wiersz.DataSource != null && ((DSKartotekiRozr.PodsumowanieRow)((DataRowView)wiersz.DataSource).Row).CustWierszPLN != 0)
                {
                    // PLN rows get a smaller font, an 8-pixel left margin in the currency column,
                    // right-top alignment in decimal columns, and the PLN background on every row
                    // except the current one.
                    int? lewyMargines;
                    lewyMargines = null;
                    if (e.Col == this.kolumnaSumyWaluta.Index)
                    {
                        lewyMargines = 8;
                    }
                    TextAlignEnum? wyrownanie;
                    wyrownanie = null;
                    if (this.dgSumy.Cols[e.Col].DataType == typeof(decimal))
                    {
                        wyrownanie = TextAlignEnum.RightTop;
                    }

                    Color? backColor;
                    backColor = null;
                    if (e.Row != this.dgSumy.Row)
                    {
                        backColor = kolorSumyWPLN;
                    }

                    e.Style = this.DajStyl(this.styleCacheGridPodsumowanie, this.dgSumy, e.Style, lewyMargines, this.dgSumy.Styles.Normal.Font.Size * this.wspolczynnikCzcionkiPodsumowaniePLN, wyrownanie,
                        backColor);
                }
            }
        }

        #endregion

        #region Zdarzenia z gridów

        private void dgKartoteka_FiltrChanged(object sender, System.EventArgs e)
        {
            // Deferred with BeginInvoke so the totals are recomputed after the grid finishes
            // applying its new filter.
            BeginInvoke((Action)OdswiezSumyNaGridziePoZmianieFiltra);
        }

        private void dgKartoteka_SortPrzezNaglowek(object sender, SortEventArgs e)
        {
            if (SortPrzezNaglowek != null)
                SortPrzezNaglowek(this, e);
        }

        #endregion

        private void lnkOdswiezDane_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Runs exactly the pending flagged steps, the same as a call from outside.
            OdswiezDaneWgParametrow();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: a five-row, two-column table with a 200-pixel account column. Each tab
        /// Tag is set to its kind code here, the turnover tab gets no Tag, and all four tab grids
        /// share the same filter and sort handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCKartotekiRozr));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgKonta = new Infra.Formy.InfraFlexGrid();
            this.bdsKonta = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSKartotekiRozr();
            this.lblWybraneKonto = new System.Windows.Forms.Label();
            this.lblKonta = new System.Windows.Forms.Label();
            this.filterCheckBox2 = new Infra.Formy.FilterCheckBox();
            this.tcZakladki = new System.Windows.Forms.TabControl();
            this.tabDekretyRozliczane = new System.Windows.Forms.TabPage();
            this.gridRAP_FAKTUR = new UCGridKartotekiRozr();
            this.tabDekretyRozliczajace = new System.Windows.Forms.TabPage();
            this.gridRAP_ZAPLAT = new UCGridKartotekiRozr();
            this.tabDekretyKsiegowo = new System.Windows.Forms.TabPage();
            this.gridKSIEGOWO = new UCGridKartotekiRozr();
            this.tabDekretyRaportowo = new System.Windows.Forms.TabPage();
            this.gridRAPORT = new UCGridKartotekiRozr();
            this.tabObrotyISalda = new System.Windows.Forms.TabPage();
            this.gridObrotySalda = new Infra.NFK.PlanKont.ObrotySalda.UCGridObrotySalda();
            this.dgSumy = new Infra.Formy.InfraFlexGrid();
            this.bdsSumy = new System.Windows.Forms.BindingSource(this.components);
            this.pnlDaneNieaktualne = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.lnkOdswiezDane = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKonta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKonta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.tcZakladki.SuspendLayout();
            this.tabDekretyRozliczane.SuspendLayout();
            this.tabDekretyRozliczajace.SuspendLayout();
            this.tabDekretyKsiegowo.SuspendLayout();
            this.tabDekretyRaportowo.SuspendLayout();
            this.tabObrotyISalda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSumy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSumy)).BeginInit();
            this.pnlDaneNieaktualne.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dgKonta, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblWybraneKonto, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblKonta, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.filterCheckBox2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.tcZakladki, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.dgSumy, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlDaneNieaktualne, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(848, 499);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // dgKonta
            // 
            this.dgKonta.AllowEditing = true;
            this.dgKonta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgKonta.AutoSearchDelay = 5D;
            this.dgKonta.ColumnInfo = resources.GetString("dgKonta.ColumnInfo");
            this.dgKonta.DataSource = this.bdsKonta;
            this.dgKonta.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgKonta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgKonta.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgKonta.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgKonta.Location = new System.Drawing.Point(3, 16);
            this.dgKonta.Name = "dgKonta";
            this.dgKonta.OriginalFilter = "";
            this.dgKonta.Rows.Count = 2;
            this.dgKonta.Rows.DefaultSize = 17;
            this.dgKonta.Rows.Fixed = 2;
            this.tableLayoutPanel1.SetRowSpan(this.dgKonta, 3);
            this.dgKonta.Size = new System.Drawing.Size(194, 457);
            this.dgKonta.StyleInfo = resources.GetString("dgKonta.StyleInfo");
            this.dgKonta.TabIndex = 10;
            this.dgKonta.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgKonta_AfterEdit);
            this.dgKonta.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgKonta_OwnerDrawCell);
            this.dgKonta.Click += new System.EventHandler(this.dgKonta_Click);
            // 
            // bdsKonta
            // 
            this.bdsKonta.DataMember = "XTPKOpis";
            this.bdsKonta.DataSource = this.ds;
            this.bdsKonta.Filter = "";
            // 
            // ds
            // 
            this.ds.DataSetName = "DSKartotekiRozr";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // lblWybraneKonto
            // 
            this.lblWybraneKonto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWybraneKonto.AutoSize = true;
            this.lblWybraneKonto.Location = new System.Drawing.Point(203, 0);
            this.lblWybraneKonto.Name = "lblWybraneKonto";
            this.lblWybraneKonto.Size = new System.Drawing.Size(83, 13);
            this.lblWybraneKonto.TabIndex = 9;
            this.lblWybraneKonto.Text = "Kartoteka konta";
            // 
            // lblKonta
            // 
            this.lblKonta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblKonta.AutoSize = true;
            this.lblKonta.Location = new System.Drawing.Point(3, 0);
            this.lblKonta.Name = "lblKonta";
            this.lblKonta.Size = new System.Drawing.Size(35, 13);
            this.lblKonta.TabIndex = 8;
            this.lblKonta.Text = "Konta";
            // 
            // filterCheckBox2
            // 
            this.filterCheckBox2.AutoSize = true;
            this.filterCheckBox2.Grid = null;
            this.filterCheckBox2.Location = new System.Drawing.Point(3, 479);
            this.filterCheckBox2.Name = "filterCheckBox2";
            this.filterCheckBox2.Size = new System.Drawing.Size(42, 17);
            this.filterCheckBox2.TabIndex = 7;
            this.filterCheckBox2.TabStop = false;
            this.filterCheckBox2.Text = "F&iltr";
            this.filterCheckBox2.UseVisualStyleBackColor = true;
            // 
            // tcZakladki
            // 
            this.tcZakladki.Controls.Add(this.tabDekretyRozliczane);
            this.tcZakladki.Controls.Add(this.tabDekretyRozliczajace);
            this.tcZakladki.Controls.Add(this.tabDekretyKsiegowo);
            this.tcZakladki.Controls.Add(this.tabDekretyRaportowo);
            this.tcZakladki.Controls.Add(this.tabObrotyISalda);
            this.tcZakladki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcZakladki.Location = new System.Drawing.Point(203, 204);
            this.tcZakladki.Name = "tcZakladki";
            this.tableLayoutPanel1.SetRowSpan(this.tcZakladki, 2);
            this.tcZakladki.SelectedIndex = 0;
            this.tcZakladki.Size = new System.Drawing.Size(642, 292);
            this.tcZakladki.TabIndex = 11;
            this.tcZakladki.SelectedIndexChanged += new System.EventHandler(this.tcZakladki_SelectedIndexChanged);
            // 
            // tabDekretyRozliczane
            // 
            this.tabDekretyRozliczane.Controls.Add(this.gridRAP_FAKTUR);
            this.tabDekretyRozliczane.Location = new System.Drawing.Point(4, 22);
            this.tabDekretyRozliczane.Name = "tabDekretyRozliczane";
            this.tabDekretyRozliczane.Padding = new System.Windows.Forms.Padding(3);
            this.tabDekretyRozliczane.Size = new System.Drawing.Size(634, 266);
            this.tabDekretyRozliczane.TabIndex = 0;
            this.tabDekretyRozliczane.Tag = "RAP_FAKTUR";
            this.tabDekretyRozliczane.Text = "Dekrety rozliczane";
            this.tabDekretyRozliczane.UseVisualStyleBackColor = true;
            // 
            // gridRAP_FAKTUR
            // 
            this.gridRAP_FAKTUR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRAP_FAKTUR.Location = new System.Drawing.Point(3, 3);
            this.gridRAP_FAKTUR.Name = "gridRAP_FAKTUR";
            this.gridRAP_FAKTUR.Size = new System.Drawing.Size(628, 260);
            this.gridRAP_FAKTUR.TabIndex = 0;
            this.gridRAP_FAKTUR.FiltrChanged += new System.EventHandler(this.dgKartoteka_FiltrChanged);
            this.gridRAP_FAKTUR.SortPrzezNaglowek += new System.EventHandler<SortEventArgs>(this.dgKartoteka_SortPrzezNaglowek);
            // 
            // tabDekretyRozliczajace
            // 
            this.tabDekretyRozliczajace.Controls.Add(this.gridRAP_ZAPLAT);
            this.tabDekretyRozliczajace.Location = new System.Drawing.Point(4, 22);
            this.tabDekretyRozliczajace.Name = "tabDekretyRozliczajace";
            this.tabDekretyRozliczajace.Padding = new System.Windows.Forms.Padding(3);
            this.tabDekretyRozliczajace.Size = new System.Drawing.Size(634, 266);
            this.tabDekretyRozliczajace.TabIndex = 1;
            this.tabDekretyRozliczajace.Tag = "RAP_ZAPLAT";
            this.tabDekretyRozliczajace.Text = "Dekrety rozliczające";
            this.tabDekretyRozliczajace.UseVisualStyleBackColor = true;
            // 
            // gridRAP_ZAPLAT
            // 
            this.gridRAP_ZAPLAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRAP_ZAPLAT.Location = new System.Drawing.Point(3, 3);
            this.gridRAP_ZAPLAT.Name = "gridRAP_ZAPLAT";
            this.gridRAP_ZAPLAT.Size = new System.Drawing.Size(628, 260);
            this.gridRAP_ZAPLAT.TabIndex = 0;
            this.gridRAP_ZAPLAT.FiltrChanged += new System.EventHandler(this.dgKartoteka_FiltrChanged);
            this.gridRAP_ZAPLAT.SortPrzezNaglowek += new System.EventHandler<SortEventArgs>(this.dgKartoteka_SortPrzezNaglowek);
            // 
            // tabDekretyKsiegowo
            // 
            this.tabDekretyKsiegowo.Controls.Add(this.gridKSIEGOWO);
            this.tabDekretyKsiegowo.Location = new System.Drawing.Point(4, 22);
            this.tabDekretyKsiegowo.Name = "tabDekretyKsiegowo";
            this.tabDekretyKsiegowo.Size = new System.Drawing.Size(634, 266);
            this.tabDekretyKsiegowo.TabIndex = 2;
            this.tabDekretyKsiegowo.Tag = "KSIEGOWO";
            this.tabDekretyKsiegowo.Text = "Dekrety księgowo";
            this.tabDekretyKsiegowo.UseVisualStyleBackColor = true;
            // 
            // gridKSIEGOWO
            // 
            this.gridKSIEGOWO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridKSIEGOWO.Location = new System.Drawing.Point(0, 0);
            this.gridKSIEGOWO.Name = "gridKSIEGOWO";
            this.gridKSIEGOWO.Size = new System.Drawing.Size(634, 266);
            this.gridKSIEGOWO.TabIndex = 0;
            this.gridKSIEGOWO.FiltrChanged += new System.EventHandler(this.dgKartoteka_FiltrChanged);
            this.gridKSIEGOWO.SortPrzezNaglowek += new System.EventHandler<SortEventArgs>(this.dgKartoteka_SortPrzezNaglowek);
            // 
            // tabDekretyRaportowo
            // 
            this.tabDekretyRaportowo.Controls.Add(this.gridRAPORT);
            this.tabDekretyRaportowo.Location = new System.Drawing.Point(4, 22);
            this.tabDekretyRaportowo.Name = "tabDekretyRaportowo";
            this.tabDekretyRaportowo.Size = new System.Drawing.Size(634, 266);
            this.tabDekretyRaportowo.TabIndex = 3;
            this.tabDekretyRaportowo.Tag = "RAPORT";
            this.tabDekretyRaportowo.Text = "Dekrety raportowo";
            this.tabDekretyRaportowo.UseVisualStyleBackColor = true;
            // 
            // gridRAPORT
            // 
            this.gridRAPORT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRAPORT.Location = new System.Drawing.Point(0, 0);
            this.gridRAPORT.Name = "gridRAPORT";
            this.gridRAPORT.Size = new System.Drawing.Size(634, 266);
            this.gridRAPORT.TabIndex = 0;
            this.gridRAPORT.FiltrChanged += new System.EventHandler(this.dgKartoteka_FiltrChanged);
            this.gridRAPORT.SortPrzezNaglowek += new System.EventHandler<SortEventArgs>(this.dgKartoteka_SortPrzezNaglowek);
            // 
            // tabObrotyISalda
            // 
            this.tabObrotyISalda.Controls.Add(this.gridObrotySalda);
            this.tabObrotyISalda.Location = new System.Drawing.Point(4, 22);
            this.tabObrotyISalda.Name = "tabObrotyISalda";
            this.tabObrotyISalda.Padding = new System.Windows.Forms.Padding(3);
            this.tabObrotyISalda.Size = new System.Drawing.Size(634, 266);
            this.tabObrotyISalda.TabIndex = 4;
            this.tabObrotyISalda.Text = "Obroty i salda";
            this.tabObrotyISalda.UseVisualStyleBackColor = true;
            // 
            // gridObrotySalda
            // 
            this.gridObrotySalda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridObrotySalda.Location = new System.Drawing.Point(3, 3);
            this.gridObrotySalda.Name = "gridObrotySalda";
            this.gridObrotySalda.Size = new System.Drawing.Size(628, 260);
            this.gridObrotySalda.TabIndex = 1;
            // 
            // dgSumy
            // 
            this.dgSumy.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            this.dgSumy.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.dgSumy.AutoSearchDelay = 5D;
            this.dgSumy.ColumnInfo = resources.GetString("dgSumy.ColumnInfo");
            this.dgSumy.DataSource = this.bdsSumy;
            this.dgSumy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgSumy.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgSumy.ExtendLastCol = false;
            this.dgSumy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgSumy.Location = new System.Drawing.Point(203, 64);
            this.dgSumy.Name = "dgSumy";
            this.dgSumy.OriginalFilter = "";
            this.dgSumy.Rows.Count = 3;
            this.dgSumy.Rows.DefaultSize = 17;
            this.dgSumy.Rows.Fixed = 3;
            this.dgSumy.ShowThemedHeaders = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Rows;
            this.dgSumy.Size = new System.Drawing.Size(642, 134);
            this.dgSumy.StyleInfo = resources.GetString("dgSumy.StyleInfo");
            this.dgSumy.TabIndex = 12;
            this.dgSumy.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgSumy_OwnerDrawCell);
            // 
            // bdsSumy
            // 
            this.bdsSumy.DataMember = "Podsumowanie";
            this.bdsSumy.DataSource = this.ds;
            this.bdsSumy.Filter = "";
            // 
            // pnlDaneNieaktualne
            // 
            this.pnlDaneNieaktualne.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlDaneNieaktualne.BackColor = System.Drawing.Color.Gold;
            this.pnlDaneNieaktualne.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.pnlDaneNieaktualne.ColumnCount = 1;
            this.pnlDaneNieaktualne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlDaneNieaktualne.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.pnlDaneNieaktualne.Location = new System.Drawing.Point(203, 16);
            this.pnlDaneNieaktualne.Name = "pnlDaneNieaktualne";
            this.pnlDaneNieaktualne.RowCount = 1;
            this.pnlDaneNieaktualne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlDaneNieaktualne.Size = new System.Drawing.Size(642, 42);
            this.pnlDaneNieaktualne.TabIndex = 13;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lnkOdswiezDane, 1, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(73, 14);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(496, 13);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(410, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Prezentowane dane nie odpowiadają wybranym parametrom. Prosze odświeżyć dane.";
            // 
            // lnkOdswiezDane
            // 
            this.lnkOdswiezDane.AutoSize = true;
            this.lnkOdswiezDane.Location = new System.Drawing.Point(419, 0);
            this.lnkOdswiezDane.Name = "lnkOdswiezDane";
            this.lnkOdswiezDane.Size = new System.Drawing.Size(74, 13);
            this.lnkOdswiezDane.TabIndex = 1;
            this.lnkOdswiezDane.TabStop = true;
            this.lnkOdswiezDane.Text = "Odśwież dane";
            this.lnkOdswiezDane.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOdswiezDane_LinkClicked);
            // 
            // UCKartotekiRozr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCKartotekiRozr";
            this.Size = new System.Drawing.Size(848, 499);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKonta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKonta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.tcZakladki.ResumeLayout(false);
            this.tabDekretyRozliczane.ResumeLayout(false);
            this.tabDekretyRozliczajace.ResumeLayout(false);
            this.tabDekretyKsiegowo.ResumeLayout(false);
            this.tabDekretyRaportowo.ResumeLayout(false);
            this.tabObrotyISalda.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSumy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSumy)).EndInit();
            this.pnlDaneNieaktualne.ResumeLayout(false);
            this.pnlDaneNieaktualne.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Infra.Formy.FilterCheckBox filterCheckBox2;
        private System.Windows.Forms.Label lblKonta;
        private System.Windows.Forms.Label lblWybraneKonto;
        private Infra.Formy.InfraFlexGrid dgKonta;
        /// <summary>
        /// The shared typed data set behind the accounts list, the summary grid and, directly or as
        /// a copy, the tab grids.
        /// </summary>
        private DSKartotekiRozr ds;
        /// <summary>
        /// Account list binding on XTPKOpis, filtered to rows with CustUkryj = 0.
        /// </summary>
        private System.Windows.Forms.BindingSource bdsKonta;
        /// <summary>
        /// Tab pages whose Tag gives the kind code used throughout this control.
        /// </summary>
        private System.Windows.Forms.TabControl tcZakladki;
        private System.Windows.Forms.TabPage tabDekretyRozliczane;
        private System.Windows.Forms.TabPage tabDekretyRozliczajace;
        private System.Windows.Forms.TabPage tabDekretyKsiegowo;
        private System.Windows.Forms.TabPage tabDekretyRaportowo;
        private System.Windows.Forms.TabPage tabObrotyISalda;
        private UCGridKartotekiRozr gridRAP_FAKTUR;
        private UCGridKartotekiRozr gridRAP_ZAPLAT;
        private UCGridKartotekiRozr gridKSIEGOWO;
        private UCGridKartotekiRozr gridRAPORT;
        private Infra.NFK.PlanKont.ObrotySalda.UCGridObrotySalda gridObrotySalda;
        private Infra.Formy.InfraFlexGrid dgSumy;
        /// <summary>
        /// Summary binding on the Podsumowanie table that WyliczTabeleSum regenerates.
        /// </summary>
        private System.Windows.Forms.BindingSource bdsSumy;
        /// <summary>
        /// Gold stale-data panel, shown only after the first refresh and while a refresh flag is
        /// pending.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel pnlDaneNieaktualne;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lnkOdswiezDane;
    }
}
