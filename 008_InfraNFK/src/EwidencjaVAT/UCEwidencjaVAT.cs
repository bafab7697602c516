/*
 * A WinForms control that shows VAT register data on tabs and remembers when that data is stale.
 * Tabs show invoices, registers and register kinds, and a last tab shows summary totals. Init must
 * run first, because it creates the controller that every later load and recalculation goes
 * through. Assigning Parametry does not reload anything: ZastosujParametry compares the new
 * settings with the stored copy, raises refresh flags and shows the yellow "data out of date" bar.
 * OdswiezDaneWgParametrow, called directly or from the bar's link, then rebuilds columns, loads or
 * recalculates data, and rebinds the grids as the flags require, before clearing them. All three
 * register grids share the dataset ds; each grid binds to its own table in it, chosen by the tab's
 * Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.XInfra;
using System.Diagnostics;
using Infra.Typy;
using System.Text;
using C1.Win.C1FlexGrid;

namespace Infra.NFK.EwidencjaVAT
{
    public class UCEwidencjaVAT : UserControl
    {
        #region Constructors

        /// <summary>
        /// The panel is already set up here, but Init has not run yet. So cntrl, upr and okres stay
        /// null until Init is called.
        /// </summary>
        public UCEwidencjaVAT()
        {
            InitializeComponent();
            PokazUkryjPanelWymaganeOdswiezenie();
        }

        /// <summary>
        /// This must be called before any refresh, sum recalculation or PokazDaneZDataSet. Those go
        /// through cntrl, and Init is where cntrl is created. The period reaches the three register
        /// grids only; the summary-totals grid does not get it here.
        /// </summary>
        public void Init(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;

            cntrl = new CntrlEwidencjaVAT(upr, okres);

            gridVatFaktury.Okres = okres;
            gridVatRej.Okres = okres;
            gridVatRdRej.Okres = okres;
        }

        #endregion

        #region Fields

        /// <summary>
        /// This becomes true when data is first shown, either by a refresh or by PokazDaneZDataSet.
        /// While it is false, the stale-data bar stays hidden and filter changes do not recalculate
        /// sums.
        /// </summary>
        private bool gridUtworzony;

        /// <summary>
        /// This holds a clone of the last parameters given to Parametry, or those passed to
        /// PokazDaneZDataSet. ZastosujParametry compares new values with it to decide which refresh
        /// flags to raise.
        /// </summary>
        private ParametryEwVAT parametry;
        private CntrlEwidencjaVAT cntrl;
        private Uprawnienia upr;
        private XOkresy okres;
        /// <summary>
        /// This is set once the controller has added its function columns to ds, so OdswiezKolumny
        /// adds them only the first time.
        /// </summary>
        private bool utworzonoKolumnyWszystkichFunkcji;

        /// <summary>
        /// Pending work recorded by ZastosujParametry and carried out by OdswiezDaneWgParametrow.
        /// The flags ask, in turn, for columns to be rebuilt from the presentation templates, for
        /// data to be reloaded from the database, for values to be recalculated from the data
        /// already loaded, and for ordering and extra sums to be reapplied.
        /// </summary>
        private bool odswiezycKolumnySiatki;
        private bool odswiezycDane;
        private bool odswiezycWartosciZDanych;
        private bool odswiezycSumy;
        /// <summary>
        /// This widens the next refresh from the selected tab to every tab. It does not mark the
        /// data as stale by itself, so WymaganeOdswiezenie ignores it.
        /// </summary>
        private bool odswiezacWszystkieZakladkiPrzyRefresh;

        #endregion

        #region Properties

        [DefaultValue(true)]
        public bool PokazKolumneAkcjaNaKluczu
        {
            get { return pokazKolumneAkcjaNaKluczu; }
            set { pokazKolumneAkcjaNaKluczu = value; }
        }

        public bool PokazPasekPostepu
        {
            get { return pokazPasekPostepu; }
            set { pokazPasekPostepu = value; }
        }

        [DefaultValue(true)]
        public bool PokazZakladkeVatRdRej
        {
            get { return pokazZakladkeVatRdRej; }
            set
            {
                // Showing a tab again appends it at the end, so tab indexes change. For example,
                // if all four tabs are shown and VatRej is hidden and then shown again, it moves
                // from index 1 to index 3, after "Sumy zbiorcze". Code that stores indexes should
                // look them up again with DajIndexZakladki.
                if (pokazZakladkeVatRdRej != value)
                {
                    // Zmiana gdy są zmienne
                    if (value)
                        tcZakladki.TabPages.Add(tabRdRejestrow);
                    else
                        tcZakladki.TabPages.Remove(tabRdRejestrow);
                    pokazZakladkeVatRdRej = value;
                }
            }
        }

        [DefaultValue(true)]
        public bool PokazZakladkeVatRej
        {
            get { return pokazZakladkeVatRej; }
            set
            {
                if (pokazZakladkeVatRej != value)
                {
                    // Zmiana gdy są zmienne
                    if (value)
                        tcZakladki.TabPages.Add(tabRejestry);
                    else
                        tcZakladki.TabPages.Remove(tabRejestry);
                    pokazZakladkeVatRej = value;
                }
            }
        }

        [DefaultValue(true)]
        public bool PokazZakladkeVatFaktury
        {
            get { return pokazZakladkeVatFaktury; }
            set
            {
                if (pokazZakladkeVatFaktury != value)
                {
                    // Zmiana gdy są zmienne
                    if (value)
                        tcZakladki.TabPages.Add(tabFaktury);
                    else
                        tcZakladki.TabPages.Remove(tabFaktury);
                    pokazZakladkeVatFaktury = value;
                }
            }
        }

        [DefaultValue(true)]
        public bool PokazZakladkeSumyZbiorcze
        {
            get { return pokazZakladkeSumyZbiorcze; }
            set
            {
                if (pokazZakladkeSumyZbiorcze != value)
                {
                    // Zmiana gdy są zmienne
                    if (value)
                        tcZakladki.TabPages.Add(tabSumyZbiorcze);
                    else
                        tcZakladki.TabPages.Remove(tabSumyZbiorcze);
                    pokazZakladkeSumyZbiorcze = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool GridUtworzony
        {
            get { return gridUtworzony; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WymaganeOdswiezenie
        {
            // This is true while any work flag is set. The flags are raised by assigning Parametry
            // and cleared only by OdswiezDaneWgParametrow.
            get { return odswiezycKolumnySiatki || odswiezycDane || odswiezycWartosciZDanych || odswiezycSumy; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RodzajEwVAT
        {
            // This returns the Tag of the selected page: "VatFaktury", "VatRej" or "VatRdRej" for
            // the register tabs, and an empty string for the summary-totals tab.
            get { return tcZakladki.SelectedTab.Tag as string; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int AktywnaZakladkaIndex
        {
            get { return tcZakladki.SelectedIndex; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParametryEwVAT Parametry
        {
            // This returns the stored clone, not the object that was assigned.
            get { return parametry; }
            set
            {
                // Assigning null is ignored and leaves the current parameters and flags as they
                // are.
                if (value != null)
                    ZastosujParametry(value);
            }
        }

        #endregion

        #region Public Methods & events

        [Description("Zdarzenie kiedy zmienila się wybrana zakładka")]
        public event EventHandler AktywnaZakladkaChanged;

        /// <summary>
        /// This returns null when the index is past the last tab or the page's Tag is empty. So the
        /// summary-totals tab gives null, never an empty string.
        /// </summary>
        public string DajRodzajEwVATZakladki(int index)
        {
            string rodzajEwVAT = null;
            if (index < tcZakladki.TabCount)
            {
                string tag = tcZakladki.TabPages[index].Tag as string;
                if (!string.IsNullOrEmpty(tag))
                    rodzajEwVAT = tag;
            }
            return rodzajEwVAT;
        }
        public UCGridSumyZbiorczeVAT DajGridSumyZbiorczeVAT()
        {
            return ucGridSumyZbiorcze;
        }
        /// <summary>
        /// This gives null for the summary-totals tab. Otherwise it takes the first control on the
        /// page, which the designer sets up as that tab's register grid.
        /// </summary>
        public UCGridEwidencjaVAT DajGridZakladki(int index)
        {
            UCGridEwidencjaVAT grid = null;
            if (!string.IsNullOrEmpty(DajRodzajEwVATZakladki(index)))
                grid = tcZakladki.TabPages[index].Controls[0] as UCGridEwidencjaVAT;
            return grid;
        }

        /// <summary>
        /// This looks the tab up by its current position, so it keeps working after tabs are hidden
        /// and shown again. It returns null when the kind is not on any visible tab.
        /// </summary>
        public UCGridEwidencjaVAT DajGridZakladki(string rodzajRozr)
        {
            UCGridEwidencjaVAT grid = null;
            for (int i = 0; i < tcZakladki.TabCount; i++)
            {
                if (DajRodzajEwVATZakladki(i) == rodzajRozr)
                {
                    grid = DajGridZakladki(i);
                    break;
                }
            }
            return grid;
        }

        /// <summary>
        /// This returns -1 when no visible tab has the kind. Passing null matches the
        /// summary-totals tab, because its kind is reported as null.
        /// </summary>
        public int DajIndexZakladki(string rodzajRozr)
        {
            int index = -1;
            for (int i = 0; i < tcZakladki.TabCount; i++)
            {
                if (DajRodzajEwVATZakladki(i) == rodzajRozr)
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

        /// <summary>
        /// The order matters. Columns are rebuilt before data is bound, and a database reload
        /// includes the value recalculation, so the else branch runs only when no reload is needed.
        /// When only odswiezycSumy is set, the work goes straight to ZastosujDaneIKolumny, for the
        /// selected tab alone.
        /// </summary>
        public void OdswiezDaneWgParametrow()
        {
            if (odswiezycKolumnySiatki || odswiezycDane || odswiezycWartosciZDanych || odswiezycSumy)
            {
                // This is set before any work starts, so that after the flags are cleared below,
                // PokazUkryjPanelWymaganeOdswiezenie judges visibility with the grid counted as
                // shown.
                gridUtworzony = true;

                if (odswiezycKolumnySiatki)
                    OdswiezKolumny(true);

                if (odswiezycDane)
                {
                    OdswiezDane(true);

                    // After a reload, the summary-totals tab is rebuilt on its own. Its parameters
                    // are derived from the current register parameters, raw data is fetched into a
                    // separate dataset, the result columns are created in a second dataset, values
                    // are calculated from one into the other, and the result goes to
                    // ucGridSumyZbiorcze. None of this touches ds.
                    CntrlZarzadzanieRaportami cntrlZarzadzanieRaportami = new CntrlZarzadzanieRaportami(upr, okres);
                    Stopwatch swPobierzDane = new Stopwatch();

                    swPobierzDane.Start();
                    DSEwidencjaVAT dsDane = new DSEwidencjaVAT();
                    DSSumyZbiorczeVAT dsWynikowe = new DSSumyZbiorczeVAT();

                    ParametrySumyZbiorczeVAT paramSumyZbiorczeVAT = cntrlZarzadzanieRaportami.DajParametrySumyZbiorczeZParametrowEwVAT(parametry);
                    cntrl.DajDaneSumyZbiorczeVAT(paramSumyZbiorczeVAT, dsDane);
                    swPobierzDane.Stop();

                    swPobierzDane.Reset();
                    swPobierzDane.Start();
                    cntrl.UtworzKolumnyWartosciSumyZbiorczeVAT(paramSumyZbiorczeVAT, dsWynikowe);
                    swPobierzDane.Stop();


                    swPobierzDane.Reset();
                    swPobierzDane.Start();
                    cntrl.OdswiezWartosciZDanychSumyZbiorczeVAT(paramSumyZbiorczeVAT, dsDane, dsWynikowe, true, false);
                    swPobierzDane.Stop();

                    ucGridSumyZbiorcze.UstawDane(dsWynikowe);
                }
                else if (odswiezycWartosciZDanych)
                    OdswiezDane(false);

                ZastosujDaneIKolumny(odswiezacWszystkieZakladkiPrzyRefresh);
            }
            // The flags are cleared even when nothing was pending, so calling this twice in a row
            // does the work only once.
            odswiezycKolumnySiatki = false;
            odswiezycDane = false;
            odswiezycWartosciZDanych = false;
            odswiezycSumy = false;
            odswiezacWszystkieZakladkiPrzyRefresh = false;

            PokazUkryjPanelWymaganeOdswiezenie();
        }

        /// <summary>
        /// The given rows are merged into the existing ds, not swapped in, so it is left to the
        /// caller that ds holds no older rows. The function columns are marked as created, so a
        /// later OdswiezKolumny will not add them again. The refresh flags and the stale-data bar
        /// are left as they are.
        /// </summary>
        public void PokazDaneZDataSet(ParametryEwVAT parametry, DSEwidencjaVAT dsDane)
        {
            this.parametry = parametry;
            this.ds.Merge(dsDane);

            utworzonoKolumnyWszystkichFunkcji = true;
            gridUtworzony = true;
            ZastosujDaneIKolumny(true);
        }

        #endregion

        #region Private

        /// <summary>
        /// The first call, when no parameters are stored, raises every work flag except the value
        /// recalculation, because a database reload recalculates values anyway. Later calls raise
        /// only the flags for the groups of settings that differ. In every case a clone is stored,
        /// so later changes to the caller's object are not seen as already applied.
        /// </summary>
        private void ZastosujParametry(ParametryEwVAT noweParametry)
        {
            if (parametry != null)
            {
                // Dane
                if (!(parametry.OkresRodzaj.Equals(noweParametry.OkresRodzaj) &&
                    parametry.OkresOkres.Equals(noweParametry.OkresOkres) &&
                    parametry.OkresMiesiacOd.Equals(noweParametry.OkresMiesiacOd) &&
                    parametry.OkresMiesiacDo.Equals(noweParametry.OkresMiesiacDo) &&
                    parametry.OkresKwartal.Equals(noweParametry.OkresKwartal) &&
                    parametry.WariantWydruku.Equals(noweParametry.WariantWydruku) &&
                    parametry.RejestrSprzedazyZakupu.Equals(noweParametry.RejestrSprzedazyZakupu) &&
                    ArrayEquals(parametry.StatusDokumentow, noweParametry.StatusDokumentow) &&
                    ArrayEquals(parametry.StatusyVAT, noweParametry.StatusyVAT)))
                {
                    odswiezycDane = true;
                    odswiezacWszystkieZakladkiPrzyRefresh = true;
                }

                // A change to this setting does not need a reload; values are recalculated from
                // the rows already loaded.
                if (parametry.FakturyDoParagonu != noweParametry.FakturyDoParagonu)
                {
                    odswiezycWartosciZDanych = true;
                    odswiezacWszystkieZakladkiPrzyRefresh = true;
                }

                // Sumowanie dokumentów i definicja sumowania
                if (!parametry.WyborDokMetoda.Equals(noweParametry.WyborDokMetoda) ||
                    parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji &&
                    (!string.Equals(parametry.WyborDokSymbol, noweParametry.WyborDokSymbol) ||
                    !string.Equals(parametry.WyborDokSymbolPrywatny, noweParametry.WyborDokSymbolPrywatny)) ||
                    ((int)parametry.WyborDokMetoda.Value) == 0 && !ArrayEquals(parametry.WyborDokWprowadzanyDefinicja, noweParametry.WyborDokWprowadzanyDefinicja,
                        (d1, d2) => WyborDokCompare(d1, d2))) // domyslnie 0 oznacza: WyborDokumentowMetodaEnum.RecznieWprowadzasz, więc porównujemy Rodzaje sumowania
                {
                    odswiezycWartosciZDanych = true;
                    odswiezacWszystkieZakladkiPrzyRefresh = true;
                }

                // Prezentacja faktury i definicja prezentacji    
                if (!string.Equals(parametry.WzorzecPrezentacjiFaktury, noweParametry.WzorzecPrezentacjiFaktury) ||
                    !string.Equals(parametry.WzorzecPrezentacjiFakturyPrywatny, noweParametry.WzorzecPrezentacjiFakturyPrywatny) ||
                    !string.Equals(parametry.WzorzecPrezentacjiRejestry, noweParametry.WzorzecPrezentacjiRejestry) ||
                    !string.Equals(parametry.WzorzecPrezentacjiRejestryPrywatny, noweParametry.WzorzecPrezentacjiRejestryPrywatny) ||
                    !string.Equals(parametry.WzorzecPrezentacjiRdRejestru, noweParametry.WzorzecPrezentacjiRdRejestru) ||
                    !string.Equals(parametry.WzorzecPrezentacjiRdRejestruPrywatny, noweParametry.WzorzecPrezentacjiRdRejestruPrywatny))
                {
                    odswiezycKolumnySiatki = true;
                    odswiezycWartosciZDanych = true;
                    odswiezacWszystkieZakladkiPrzyRefresh = true;
                }

                // Uporządkowanie
                if (!parametry.UporzadkowanieFakturyMetoda.Equals(noweParametry.UporzadkowanieFakturyMetoda) ||
                    !string.Equals(parametry.UporzadkowanieFakturySymbol, noweParametry.UporzadkowanieFakturySymbol) ||
                    !string.Equals(parametry.UporzadkowanieFakturySymbolPrywatny, noweParametry.UporzadkowanieFakturySymbolPrywatny) ||
                    !parametry.UporzadkowanieRejestryMetoda.Equals(noweParametry.UporzadkowanieRejestryMetoda) ||
                    !string.Equals(parametry.UporzadkowanieRejestrySymbol, noweParametry.UporzadkowanieRejestrySymbol) ||
                    !string.Equals(parametry.UporzadkowanieRejestrySymbolPrywatny, noweParametry.UporzadkowanieRejestrySymbolPrywatny) ||
                    !parametry.UporzadkowanieRdRejestruMetoda.Equals(noweParametry.UporzadkowanieRdRejestruMetoda) ||
                    !string.Equals(parametry.UporzadkowanieRdRejestruSymbol, noweParametry.UporzadkowanieRdRejestruSymbol) ||
                    !string.Equals(parametry.UporzadkowanieRdRejestruSymbolPrywatny, noweParametry.UporzadkowanieRdRejestruSymbolPrywatny) ||
                    (int)(parametry.UporzadkowanieFakturyMetoda ?? UporzadkowanieMetodaEnum.WgDefinicji) == 0 &&
                         !string.Equals(parametry.UporzadkowanieFakturyWprowadzanyDefinicja, noweParametry.UporzadkowanieFakturyWprowadzanyDefinicja) ||
                    (int)(parametry.UporzadkowanieRejestryMetoda ?? UporzadkowanieMetodaEnum.WgDefinicji) == 0 &&
                        !string.Equals(parametry.UporzadkowanieRejestryWprowadzanyDefinicja, noweParametry.UporzadkowanieRejestryWprowadzanyDefinicja) ||
                    (int)(parametry.UporzadkowanieRdRejestruMetoda ?? UporzadkowanieMetodaEnum.WgDefinicji) == 0 &&
                        !string.Equals(parametry.UporzadkowanieRdRejestruWprowadzanyDefinicja, noweParametry.UporzadkowanieRdRejestruWprowadzanyDefinicja) ||
                    !ArrayEquals(parametry.DodatkoweSumyNrKolumnVatFaktury, noweParametry.DodatkoweSumyNrKolumnVatFaktury) ||
                    !ArrayEquals(parametry.DodatkoweSumyNrKolumnVatRej, noweParametry.DodatkoweSumyNrKolumnVatRej) ||
                    !ArrayEquals(parametry.DodatkoweSumyNrKolumnVatRdRej, noweParametry.DodatkoweSumyNrKolumnVatRdRej) ||
                    !parametry.PokazTylkoSumyVatFaktury == noweParametry.PokazTylkoSumyVatFaktury ||
                    !parametry.PokazTylkoSumyVatRej == noweParametry.PokazTylkoSumyVatRej ||
                    !parametry.PokazTylkoSumyVatRdRej == noweParametry.PokazTylkoSumyVatRdRej)
                {
                    odswiezycSumy = true;
                }

            }
            else
            {
                odswiezycKolumnySiatki = true;
                odswiezycDane = true;
                odswiezycSumy = true;
                odswiezacWszystkieZakladkiPrzyRefresh = true;
            }

            parametry = (ParametryEwVAT)noweParametry.Clone();

            PokazUkryjPanelWymaganeOdswiezenie();
        }

        /// <summary>
        /// Two nulls count as equal, and null against an array counts as different. Otherwise the
        /// elements are compared in order with their default equality, so { 1, 2 } and { 2, 1 }
        /// differ.
        /// </summary>
        private bool ArrayEquals<T>(T[] a1, T[] a2)
        {
            return (a1 == null && a2 == null) ||
                (a1 != null && a2 != null && a1.SequenceEqual(a2));
        }

        /// <summary>
        /// Arrays of different lengths are unequal before any element is looked at. With equal
        /// lengths, the first pair that comp does not map to 0 ends the check with false.
        /// </summary>
        private bool ArrayEquals<T>(T[] a1, T[] a2, Comparison<T> comp)
        {
            if (a1 == null && a2 == null)
                return true;
            else if (a1 != null && a2 != null && a1.Length == a2.Length)
            {
                for (int i = 0; i < a1.Length; i++)
                    if (comp(a1[i], a2[i]) != 0)
                        return false;
            }
            else
                return false;

            return true;
        }
        /// <summary>
        /// This only tests equality, returning 0 when all nine fields match and 1 otherwise. It
        /// gives no ordering, so it must not be used for sorting.
        /// </summary>
        private int WyborDokCompare(FKWyborDokDef d1, FKWyborDokDef d2)
        {
            return (string.Equals(d1.operator_, d2.operator_) &&
                string.Equals(d1.wyborDokSymbDef, d2.wyborDokSymbDef) &&
                d1.wyborDokLpDef == d2.wyborDokLpDef &&
                d1.wyborDokRodzDef.Equals(d2.wyborDokRodzDef) &&
                d1.wyborDokDzialanie.Equals(d2.wyborDokDzialanie) &&
                string.Equals(d1.wyborDokKluczMaska, d2.wyborDokKluczMaska) &&
                string.Equals(d1.wyborDokKluczOd, d2.wyborDokKluczOd) &&
                string.Equals(d1.wyborDokKluczDo, d2.wyborDokKluczDo) &&
                string.Equals(d1.wyborDokKlucz, d2.wyborDokKlucz))
                    ? 0 : 1;
        }

        /// <summary>
        /// The bar shows only when data has been displayed and some work flag is pending. The
        /// layout row is changed only when visibility actually flips. Hiding sets the row to
        /// absolute height 0 so it takes no space, and showing switches it back to AutoSize.
        /// </summary>
        private void PokazUkryjPanelWymaganeOdswiezenie()
        {
            bool bylWidoczny = pnlDaneNieaktualne.Visible;

            if (gridUtworzony && WymaganeOdswiezenie)
                pnlDaneNieaktualne.Visible = true;
            else
                pnlDaneNieaktualne.Visible = false;

            if (bylWidoczny != pnlDaneNieaktualne.Visible)
            {
                int row = tableLayoutPanel1.GetRow(pnlDaneNieaktualne);
                if (!pnlDaneNieaktualne.Visible)
                {
                    tableLayoutPanel1.RowStyles[row].SizeType = SizeType.Absolute;
                    tableLayoutPanel1.RowStyles[row].Height = 0f;
                }
                else
                    tableLayoutPanel1.RowStyles[row].SizeType = SizeType.AutoSize;
            }
        }

        /// <summary>
        /// With pobierzDaneZBazy true, rows are fetched from the database into ds and then values
        /// are recalculated. With false, only the recalculation runs on the rows already in ds.
        /// Drawing of the tabs is paused for the whole operation and resumed in finally, even if an
        /// exception is thrown.
        /// </summary>
        private void OdswiezDane(bool pobierzDaneZBazy)
        {
            RedrawManager redrawManager = new RedrawManager();
            redrawManager.SuspendDrawing(tcZakladki);
            try
            {

                // Before ds is filled, each register tab's grid is bound to a fresh, empty
                // dataset. While the dialog runs, no grid is bound to ds; ZastosujDaneIKolumny
                // binds them back to ds afterwards.
                DSEwidencjaVAT dsDane = new DSEwidencjaVAT();

                for (int i = 0; i < tcZakladki.TabCount; i++)
                {
                    string rodzajEwVAT = DajRodzajEwVATZakladki(i);
                    if (!string.IsNullOrEmpty(rodzajEwVAT))
                        DajGridZakladki(i).UstawDane(dsDane, parametry, rodzajEwVAT,
                            new BindingSource(dsDane, dsDane.DajTabeleDlaRodzajuEwVat(rodzajEwVAT).TableName));
                }

                string informacja;
                if (pobierzDaneZBazy)
                    informacja = "Pobieranie danych, proszę czekać...";
                else
                    informacja = "Odświeżanie danych, proszę czekać...";

                // The work runs inside a modal progress dialog with a marquee bar that cannot be
                // cancelled. If it ends with Abort, the dialog's error is shown to the user; no
                // exception is thrown to the caller.
                RaportPostepuDialog logi = new RaportPostepuDialog();
                logi.InformacjaFormat = informacja;
                logi.Text = "Rejestry VAT";
                logi.InformacjaPoczatkowa = informacja;
                logi.StylPaskaPostepu = ProgressBarStyle.Marquee;
                logi.MoznaAnulowac = false;
                logi.Logika = reporter =>
                {

                    if (pobierzDaneZBazy)
                        cntrl.DajDaneEwidencjaVAT(parametry, ds, true);
                    cntrl.OdswiezWartosciZDanych(parametry, ds);

                    return null;
                };
                logi.ShowDialog(this.FindForm());

                if (logi.DialogResult == DialogResult.Abort)
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", logi.Blad);
            }
            finally
            {
                redrawManager.ResumeDrawing(tcZakladki);
            }
        }

        /// <summary>
        /// This runs after a grid's filter changes. Ordering and extra sums are reapplied to the
        /// selected tab's rows under that grid's extra filter, with redraw turned off so the grid
        /// is not repainted halfway. Before any data has been shown, nothing happens.
        /// </summary>
        private void OdswiezSumyNaGridziePoZmianieFiltra()
        {
            if (gridUtworzony)
            {
                UCGridEwidencjaVAT grid = DajGridZakladki(RodzajEwVAT);
                grid.Redraw = false;
                cntrl.ZastosujUporzadkowanieIDodatkoweSumyEwVAT(parametry, ds, RodzajEwVAT, true, grid.DodatkowyFiltr);

                grid.OdswiezSumyPoZmianieFiltra();
                grid.Redraw = true;
            }
        }

        /// <summary>
        /// The function columns are added to ds only the first time. After that, the
        /// template-driven columns are rebuilt for every tab, or only for the selected one,
        /// depending on the argument.
        /// </summary>
        private void OdswiezKolumny(bool odswiezacWszystkieZakladki)
        {
            if (!utworzonoKolumnyWszystkichFunkcji)
            {
                cntrl.UtworzKolumnyFunkcji(ds);
                utworzonoKolumnyWszystkichFunkcji = true;
            }

            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(upr, okres);

            if (odswiezacWszystkieZakladki)
            {
                for (int i = 0; i < tcZakladki.TabCount; i++)
                {
                    string rodzajEwVAT = DajRodzajEwVATZakladki(i);
                    if (rodzajEwVAT != null)
                        cntrl.UtworzKolumnyEwVATWgWzorca(parametry, ds, rodzajEwVAT);
                }
            }
            else
            {
                string rodzajEwVAT = RodzajEwVAT;
                if (rodzajEwVAT != null)
                    cntrl.UtworzKolumnyEwVATWgWzorca(parametry, ds, rodzajEwVAT);
            }
        }

        /// <summary>
        /// Each call returns a new BindingSource over the table in ds for the given kind, so every
        /// rebind starts a fresh currency position.
        /// </summary>
        private BindingSource DajBindingSourceDlaZakladki(string rodzajEwVAT)
        {
            return new BindingSource(ds, ds.DajTabeleDlaRodzajuEwVat(rodzajEwVAT).TableName);
        }

        /// <summary>
        /// With true, every tab is bound, including the summary-totals tab, whose null kind is
        /// skipped in ZastosujDaneIKolumnyDoZakladki. With false, only the selected tab is bound,
        /// which leaves the other tabs showing their earlier binding.
        /// </summary>
        private void ZastosujDaneIKolumny(bool odswiezacWszystkieZakladki)
        {
            if (odswiezacWszystkieZakladki)
            {
                for (int i = 0; i < tcZakladki.TabCount; i++)
                {
                    string rodzajEwVATZakladki = DajRodzajEwVATZakladki(i);
                    ZastosujDaneIKolumnyDoZakladki(rodzajEwVATZakladki);
                }
            }
            else
                ZastosujDaneIKolumnyDoZakladki(RodzajEwVAT);
        }

        /// <summary>
        /// Ordering and extra sums are applied to the data before the grid is bound, so the grid
        /// shows them straight away. The key-action column is never shown on the invoices tab; the
        /// other tabs follow PokazKolumneAkcjaNaKluczu.
        /// </summary>
        private void ZastosujDaneIKolumnyDoZakladki(string rodzajEwVATZakladki)
        {
            if (!string.IsNullOrEmpty(rodzajEwVATZakladki))
            {
                cntrl.ZastosujUporzadkowanieIDodatkoweSumyEwVAT(parametry, ds, rodzajEwVATZakladki, true, null);

                UCGridEwidencjaVAT grid = DajGridZakladki(rodzajEwVATZakladki);
                if (rodzajEwVATZakladki != "VatFaktury")
                    grid.PokazKolumneAkcjaNaKluczu = pokazKolumneAkcjaNaKluczu;
                else
                    grid.PokazKolumneAkcjaNaKluczu = false;
                grid.UstawDane(ds, parametry, rodzajEwVATZakladki,
                    DajBindingSourceDlaZakladki(rodzajEwVATZakladki));
            }
        }

        /// <summary>
        /// Derived styles are cached under a name built from the source style and each override
        /// that has a value, ending with "|". For example, a source style named "Normal" with only
        /// a left margin of 10 gives "NormalLM10|". A second request with the same values returns
        /// the cached style instead of adding another. Only the left margin is replaced; the right,
        /// top and bottom margins come from the source style.
        /// </summary>
        private CellStyle DajStyl(Dictionary<string, CellStyle> styleCache, InfraFlexGrid grid,
            CellStyle stylZrodlowy,
            int? lewyMargines, float? rozmiarCzcionki, TextAlignEnum? wyrownanie, Color? backColor)
        {
            StringBuilder nazwaNowegoStylu = new StringBuilder();
            nazwaNowegoStylu.Append(stylZrodlowy.Name);

            if (lewyMargines.HasValue) nazwaNowegoStylu.Append("LM").Append(lewyMargines.Value);
            if (rozmiarCzcionki.HasValue) nazwaNowegoStylu.Append("RC").Append(rozmiarCzcionki.Value);
            if (wyrownanie.HasValue) nazwaNowegoStylu.Append("TA").Append((int)wyrownanie.Value);
            if (backColor.HasValue) nazwaNowegoStylu.Append("BC").Append(backColor.Value.ToArgb());
            nazwaNowegoStylu.Append("|");

            string nazwa = nazwaNowegoStylu.ToString();
            CellStyle nowyStyl;
            if (!styleCache.TryGetValue(nazwa, out nowyStyl))
            {
                nowyStyl = grid.Styles.Add(nazwa, stylZrodlowy);
                if (lewyMargines.HasValue) nowyStyl.Margins = new System.Drawing.Printing.Margins(
                    lewyMargines.Value, stylZrodlowy.Margins.Right,
                    stylZrodlowy.Margins.Top, stylZrodlowy.Margins.Bottom);
                if (rozmiarCzcionki.HasValue) nowyStyl.Font = new Font(nowyStyl.Font.FontFamily, rozmiarCzcionki.Value);
                if (wyrownanie.HasValue) nowyStyl.TextAlign = wyrownanie.Value;
                if (backColor.HasValue) nowyStyl.BackColor = backColor.Value;
                styleCache.Add(nazwa, nowyStyl);
            }
            return nowyStyl;
        }

        #endregion

        #region Events

        private void tcZakladki_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnAktywnaZakladkaChanged();
        }

        private void dgKartoteka_FiltrChanged(object sender, EventArgs e)
        {
            // Wywolaj odswiezanie danych po wyjsciu z zdarzenie. Dzieki temu
            // ze sie odswiezaja to dane wybrane przez uzytkownika, a nie dane
            // wczesniej używane do filtrowania. Zachodzilo to np. jak się robiło
            // "Znajdź i zastąp"
            this.BeginInvoke((Action)OdswiezSumyNaGridziePoZmianieFiltra);
        }

        private void lnkOdswiezDane_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OdswiezDaneWgParametrow();
        }

        #endregion

        #region Akcja na kluczu

        [Description("Zdarzenie kiedy ma zostać otwarte okno akcji na kluczu")]
        public event EventHandler AkcjaNaKluczClicked;

        /// <summary>
        /// The register and register-kind grids both raise the same event from this control, with
        /// this control as sender, so a handler can tell which tab was used only through
        /// AktywnaZakladkaIndex or RodzajEwVAT.
        /// </summary>
        private void gridVatRej_AkcjaNaKluczClicked(object sender, EventArgs e)
        {
            OnAkcjaNaKluczClicked();
        }

        private void gridVatRdRej_AkcjaNaKluczClicked(object sender, EventArgs e)
        {
            OnAkcjaNaKluczClicked();
        }

        protected virtual void OnAkcjaNaKluczClicked()
        {
            if (AkcjaNaKluczClicked != null)
                AkcjaNaKluczClicked(this, EventArgs.Empty);
        }

        #endregion

        protected virtual void OnAktywnaZakladkaChanged()
        {
            if (AktywnaZakladkaChanged != null)
                AktywnaZakladkaChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// These start as true to match the DefaultValue attributes and the designer, which puts
        /// all four tabs on the tab control.
        /// </summary>
        private bool pokazPasekPostepu = true;
        private bool pokazKolumneAkcjaNaKluczu = true;

        private bool pokazZakladkeVatRdRej = true;

        private bool pokazZakladkeVatRej = true;

        private bool pokazZakladkeVatFaktury = true;

        private bool pokazZakladkeSumyZbiorcze = true;

        #region Component Designer generated code

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TabControl tcZakladki;
        private TabPage tabFaktury;
        private TabPage tabRejestry;
        private TabPage tabRdRejestrow;
        private TabPage tabSumyZbiorcze;
        private UCGridEwidencjaVAT gridVatFaktury;
        private UCGridEwidencjaVAT gridVatRej;
        private UCGridEwidencjaVAT gridVatRdRej;
        private TableLayoutPanel pnlDaneNieaktualne;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label2;
        private LinkLabel lnkOdswiezDane;
        private DSEwidencjaVAT ds;
        private UCGridSumyZbiorczeVAT ucGridSumyZbiorcze;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 of tableLayoutPanel1 holds the stale-data bar and row 1 holds the tabs. Each
        /// page's Tag is the kind key used to find the grid and its table in ds. The summary-totals
        /// page has an empty Tag, so it is never treated as a register tab.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tcZakladki = new TabControl();
            this.tabFaktury = new TabPage();
            this.gridVatFaktury = new UCGridEwidencjaVAT();
            this.tabRejestry = new TabPage();
            this.gridVatRej = new UCGridEwidencjaVAT();
            this.tabRdRejestrow = new TabPage();
            this.gridVatRdRej = new UCGridEwidencjaVAT();
            this.tabSumyZbiorcze = new TabPage();
            this.ucGridSumyZbiorcze = new UCGridSumyZbiorczeVAT();
            this.pnlDaneNieaktualne = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.label2 = new Label();
            this.lnkOdswiezDane = new LinkLabel();
            this.ds = new DSEwidencjaVAT();
            this.tableLayoutPanel1.SuspendLayout();
            this.tcZakladki.SuspendLayout();
            this.tabFaktury.SuspendLayout();
            this.tabRejestry.SuspendLayout();
            this.tabRdRejestrow.SuspendLayout();
            this.tabSumyZbiorcze.SuspendLayout();
            this.pnlDaneNieaktualne.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize)(this.ds)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tcZakladki, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlDaneNieaktualne, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(848, 499);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tcZakladki
            // 
            this.tcZakladki.Controls.Add(this.tabFaktury);
            this.tcZakladki.Controls.Add(this.tabRejestry);
            this.tcZakladki.Controls.Add(this.tabRdRejestrow);
            this.tcZakladki.Controls.Add(this.tabSumyZbiorcze);
            this.tcZakladki.Dock = DockStyle.Fill;
            this.tcZakladki.Location = new Point(3, 51);
            this.tcZakladki.Name = "tcZakladki";
            this.tcZakladki.SelectedIndex = 0;
            this.tcZakladki.Size = new Size(842, 445);
            this.tcZakladki.TabIndex = 11;
            this.tcZakladki.SelectedIndexChanged += new EventHandler(this.tcZakladki_SelectedIndexChanged);
            // 
            // tabFaktury
            // 
            this.tabFaktury.Controls.Add(this.gridVatFaktury);
            this.tabFaktury.Location = new Point(4, 22);
            this.tabFaktury.Name = "tabFaktury";
            this.tabFaktury.Padding = new Padding(3);
            this.tabFaktury.Size = new Size(834, 419);
            this.tabFaktury.TabIndex = 0;
            this.tabFaktury.Tag = "VatFaktury";
            this.tabFaktury.Text = "VAT Faktury";
            this.tabFaktury.UseVisualStyleBackColor = true;
            // 
            // gridVatFaktury
            // 
            this.gridVatFaktury.Dock = DockStyle.Fill;
            this.gridVatFaktury.Location = new Point(3, 3);
            this.gridVatFaktury.Name = "gridVatFaktury";
            this.gridVatFaktury.Size = new Size(828, 413);
            this.gridVatFaktury.TabIndex = 0;
            this.gridVatFaktury.FiltrChanged += new EventHandler(this.dgKartoteka_FiltrChanged);
            // 
            // tabRejestry
            // 
            this.tabRejestry.Controls.Add(this.gridVatRej);
            this.tabRejestry.Location = new Point(4, 22);
            this.tabRejestry.Name = "tabRejestry";
            this.tabRejestry.Padding = new Padding(3);
            this.tabRejestry.Size = new Size(834, 419);
            this.tabRejestry.TabIndex = 1;
            this.tabRejestry.Tag = "VatRej";
            this.tabRejestry.Text = "VAT Rejestry";
            this.tabRejestry.UseVisualStyleBackColor = true;
            // 
            // gridVatRej
            // 
            this.gridVatRej.Dock = DockStyle.Fill;
            this.gridVatRej.Location = new Point(3, 3);
            this.gridVatRej.Name = "gridVatRej";
            this.gridVatRej.Size = new Size(828, 413);
            this.gridVatRej.TabIndex = 0;
            this.gridVatRej.UkryjPrzyciskPokazDowod = true;
            this.gridVatRej.AkcjaNaKluczClicked += new EventHandler(this.gridVatRej_AkcjaNaKluczClicked);
            this.gridVatRej.FiltrChanged += new EventHandler(this.dgKartoteka_FiltrChanged);
            // 
            // tabRdRejestrow
            // 
            this.tabRdRejestrow.Controls.Add(this.gridVatRdRej);
            this.tabRdRejestrow.Location = new Point(4, 22);
            this.tabRdRejestrow.Name = "tabRdRejestrow";
            this.tabRdRejestrow.Padding = new Padding(3);
            this.tabRdRejestrow.Size = new Size(834, 419);
            this.tabRdRejestrow.TabIndex = 2;
            this.tabRdRejestrow.Tag = "VatRdRej";
            this.tabRdRejestrow.Text = "VAT Rodzaje rejestrów";
            this.tabRdRejestrow.UseVisualStyleBackColor = true;
            // 
            // gridVatRdRej
            // 
            this.gridVatRdRej.Dock = DockStyle.Fill;
            this.gridVatRdRej.Location = new Point(3, 3);
            this.gridVatRdRej.Name = "gridVatRdRej";
            this.gridVatRdRej.Size = new Size(828, 413);
            this.gridVatRdRej.TabIndex = 0;
            this.gridVatRdRej.UkryjPrzyciskPokazDowod = true;
            this.gridVatRdRej.AkcjaNaKluczClicked += new EventHandler(this.gridVatRdRej_AkcjaNaKluczClicked);
            this.gridVatRdRej.FiltrChanged += new EventHandler(this.dgKartoteka_FiltrChanged);
            // 
            // tabSumyZbiorcze
            // 
            this.tabSumyZbiorcze.Controls.Add(this.ucGridSumyZbiorcze);
            this.tabSumyZbiorcze.Location = new Point(4, 22);
            this.tabSumyZbiorcze.Name = "tabSumyZbiorcze";
            this.tabSumyZbiorcze.Padding = new Padding(3);
            this.tabSumyZbiorcze.Size = new Size(834, 419);
            this.tabSumyZbiorcze.TabIndex = 3;
            this.tabSumyZbiorcze.Tag = "";
            this.tabSumyZbiorcze.Text = "Sumy zbiorcze";
            this.tabSumyZbiorcze.UseVisualStyleBackColor = true;
            // 
            // ucGridSumyZbiorcze
            // 
            this.ucGridSumyZbiorcze.Dock = DockStyle.Fill;
            this.ucGridSumyZbiorcze.Location = new Point(3, 3);
            this.ucGridSumyZbiorcze.Name = "ucGridSumyZbiorcze";
            this.ucGridSumyZbiorcze.Size = new Size(828, 413);
            this.ucGridSumyZbiorcze.TabIndex = 0;
            // 
            // pnlDaneNieaktualne
            // 
            this.pnlDaneNieaktualne.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlDaneNieaktualne.BackColor = Color.Gold;
            this.pnlDaneNieaktualne.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.pnlDaneNieaktualne.ColumnCount = 1;
            this.pnlDaneNieaktualne.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.pnlDaneNieaktualne.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.pnlDaneNieaktualne.Location = new Point(3, 3);
            this.pnlDaneNieaktualne.Name = "pnlDaneNieaktualne";
            this.pnlDaneNieaktualne.RowCount = 1;
            this.pnlDaneNieaktualne.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.pnlDaneNieaktualne.Size = new Size(842, 42);
            this.pnlDaneNieaktualne.TabIndex = 13;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = AnchorStyles.None;
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lnkOdswiezDane, 1, 0);
            this.tableLayoutPanel3.Location = new Point(174, 14);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new Size(493, 13);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(407, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Prezentowane dane nieodpowiadają wybranym parametrom. Prosze odświeżyć dane.";
            // 
            // lnkOdswiezDane
            // 
            this.lnkOdswiezDane.AutoSize = true;
            this.lnkOdswiezDane.Location = new Point(416, 0);
            this.lnkOdswiezDane.Name = "lnkOdswiezDane";
            this.lnkOdswiezDane.Size = new Size(74, 13);
            this.lnkOdswiezDane.TabIndex = 1;
            this.lnkOdswiezDane.TabStop = true;
            this.lnkOdswiezDane.Text = "Odśwież dane";
            this.lnkOdswiezDane.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkOdswiezDane_LinkClicked);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSEwidencjaVAT";
            this.ds.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // UCEwidencjaVAT
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCEwidencjaVAT";
            this.Size = new Size(848, 499);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tcZakladki.ResumeLayout(false);
            this.tabFaktury.ResumeLayout(false);
            this.tabRejestry.ResumeLayout(false);
            this.tabRdRejestrow.ResumeLayout(false);
            this.tabSumyZbiorcze.ResumeLayout(false);
            this.pnlDaneNieaktualne.ResumeLayout(false);
            this.pnlDaneNieaktualne.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize)(this.ds)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
