/*
 * Shows a turnover-and-balance statement in a C1 FlexGrid, with one row per account, one value
 * column per presentation-template entry, and total rows added at the end. UstawDane is the entry
 * point: it compares the new report parameters with the previous ones, appends balance and
 * off-balance totals as pseudo-accounts, and then either rebuilds the columns (OdswiezGrid) or
 * only rebinds the rows (OdswiezDane). Cell text is supplied on demand by dg_GetUnboundValue.
 * dg_OwnerDrawCell first builds per-row PrezentacjaKonta state (colour, expand flags, currency
 * symbols), kept in each row's UserData, and then paints indentation, icons and split PLN/currency
 * text. Clicks on the icon columns collapse or expand account subtrees and currency lines. Init
 * should run before Load or UstawDane, because Inicjalizacja builds its controllers from the
 * stored permissions and period.
 */
using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infra.Typy;
using Infra.Standardy;

namespace Infra.NFK.PlanKont.ObrotySalda
{
    public partial class UCGridObrotySalda : UserControl
    {
        private Uprawnienia upr;
        private CntrlObrotySalda cntrl;
        private CntrlZarzadzanieRaportami cZarzadzanie;
        private CntrlPlanKont cPlanKont;
        private ParametryRaportu parametry;
        /// <summary>
        /// Rows currently bound to the grid: the caller's accounts followed by the total
        /// pseudo-rows, or null when UstawDane received null.
        /// </summary>
        private IEnumerable<KontaDoZestObrotySalda> dane;
        /// <summary>
        /// Per-row presentation state keyed by WyborKontoPrezentacja. WyznaczPrezentacjeWierszy
        /// rebuilds it, and PrezentacjaKont exposes it.
        /// </summary>
        private Dictionary<string, PrezentacjaKonta> prezentacjaDict;
        private int kolumnaKonta = 1; //kolumna konta
        private int kolumnaNazwyKonta = 2; //kolumna nazwy konta
        private int kolumnaRozwijaniaKont = 0;
        /// <summary>
        /// Indexes of the currency toggle column and the hidden currency-symbol column. The -1
        /// defaults are replaced in the constructor by lookups on column name.
        /// </summary>
        private int kolumnaRozwijaniaWaluty = -1;
        private int kolumnaSymboliWaluty = -1;
        /// <summary>
        /// Number of designer-defined columns, captured once by Inicjalizacja. Every grid column at
        /// or beyond this index is a template value column, numbered from 1 as NrKolWiersza.
        /// </summary>
        private int liczbaStalychKolumn;
        private int liczbaKolumnWzorca;
        private RodzajRaportuEnum rodzajRaportu;
        private OkresRaportuEnum okresRaportu;
        private Image imgRozwinKonta;
        private Image imgZwinKonta;
        private Image imgPrzyciskGrid;
        /// <summary>
        /// Two row background colours, filled by Inicjalizacja. The group colour index cycles
        /// modulo this length.
        /// </summary>
        private Color[] koloryWierszy;
        /// <summary>
        /// Zero formatted with the culture's "n" format. It is printed wherever an account has no
        /// amount for a column or currency, so line counts stay aligned.
        /// </summary>
        private string wartoscZero;
        /// <summary>
        /// Pixel width of "WWW" in the grid font. It is used to reserve a right margin wide enough
        /// for a currency symbol.
        /// </summary>
        private int szerokoscKolumnyZWalutami;
        private CellStyle stylWyswietlaniaWartosci;
        private int marginesPrzyciskuNazwyKonta;
        /// <summary>
        /// Foreground colour for currency lines and currency symbols in value cells.
        /// </summary>
        private Color kolorWaluty;
        /// <summary>
        /// Set once the columns are built from a template and reported through GridUtworzony. It is
        /// cleared when parameters, data or the template are missing, or when the rebuild fails.
        /// </summary>
        private bool gridUtworzony = false;
        /// <summary>
        /// Guards Inicjalizacja so the controllers and colours are created only once.
        /// </summary>
        private bool inicjalizacjaWykonana = false;
        private XOkresy okres;
        /// <summary>
        /// Styles created by DajStyl, keyed by the source style name plus every override, so each
        /// combination is added to dg.Styles only once.
        /// </summary>
        private Dictionary<string, CellStyle> styleCache = new Dictionary<string, CellStyle>();

        /// <summary>
        /// Resolves column indexes, prepares the shared value style and moves fixed-column captions
        /// into the header rows. Controllers are created later, in Inicjalizacja.
        /// </summary>
        public UCGridObrotySalda()
        {
            InitializeComponent();
            // Images are loaded from manifest resources of the executing assembly. The minus and
            // plus images serve both the account toggle and the currency toggle.
            imgZwinKonta = DajObrazekZZasobow("Infra.NFK.Ikony.Minus.png");
            imgRozwinKonta = DajObrazekZZasobow("Infra.NFK.Ikony.plus.png");
            imgPrzyciskGrid = DajObrazekZZasobow("Infra.NFK.Ikony.GridButton.bmp");

            kolumnaRozwijaniaKont = 0;
            // Column positions are resolved by name from the designer layout, and the rest of the
            // class compares cell columns against these indexes.
            kolumnaRozwijaniaWaluty = dg.Cols["Waluta"].Index;
            kolumnaSymboliWaluty = dg.Cols["WalutaSymbol"].Index;

            kolumnaKonta = dg.Cols["KontoKonto"].Index;
            kolumnaNazwyKonta = dg.Cols["KontoNazwa"].Index;

            // The symbol column is never shown. Its text is painted into the right margin of each
            // value cell by dg_OwnerDrawCell.
            dg.Cols[kolumnaSymboliWaluty].Visible = false;

            wartoscZero = ((decimal)0).ToString("n");
            // Shared style for every value column. Its data type is string because cells hold
            // preformatted multi-line text; it is right aligned, and OdswiezWalutyWGridzie later
            // sets its right margin.
            stylWyswietlaniaWartosci = dg.Styles.Add("STYL_WARTOSCI", dg.Styles.Normal);
            stylWyswietlaniaWartosci.DataType = typeof(string);
            stylWyswietlaniaWartosci.TextAlign = TextAlignEnum.RightCenter;

            // Gap in pixels between the right edge of a name cell and its button image. dg_Click
            // uses the same value to hit-test the button.
            marginesPrzyciskuNazwyKonta = 6;

            Column kolKonta = dg.Cols[kolumnaKonta];
            Column kolNazwyKonta = dg.Cols[kolumnaNazwyKonta];
            Column kolRozwWaluty = dg.Cols[kolumnaRozwijaniaWaluty];
            // Captions of the three fixed columns move into the second-to-last fixed row (row 2 of
            // the 4 fixed rows), and the column caption is cleared. These headers then sit in the
            // same row as the period texts that OdswiezGrid writes for value columns.
            dg[dg.Rows.Fixed - 2, kolumnaKonta] = kolKonta.Caption;
            kolKonta.Caption = null;
            dg[dg.Rows.Fixed - 2, kolumnaNazwyKonta] = kolNazwyKonta.Caption;
            kolNazwyKonta.Caption = null;
            dg[dg.Rows.Fixed - 2, kolumnaRozwijaniaWaluty] = kolRozwWaluty.Caption;
            kolRozwWaluty.Caption = null;
            // Only column 0, the account toggle column, stays in place during horizontal
            // scrolling.
            dg.Cols.Frozen = 1;
            // A temporary bitmap provides a Graphics object just for MeasureString. Both objects
            // are disposed by the using blocks.
            using (var tmpBmp = new Bitmap(100, 100))
            using (var g = Graphics.FromImage(tmpBmp))
            {
                var szerWWW = g.MeasureString("WWW", dg.Styles.Normal.Font);
                szerokoscKolumnyZWalutami = (int)szerWWW.Width;
            }
        }

        /// <summary>
        /// Stores the permissions and period that Inicjalizacja passes to the controllers.
        /// okres.okresO is also read by UstawDane and OdswiezGrid.
        /// </summary>
        public void Init(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public bool GridUtworzony => gridUtworzony;

        /// <summary>
        /// Null until WyznaczPrezentacjeWierszy has run at least once.
        /// </summary>
        public Dictionary<string, PrezentacjaKonta> PrezentacjaKont => prezentacjaDict;

        public void UstawDane(ParametryRaportu noweParametry, IEnumerable<KontaDoZestObrotySalda> noweDane)
        {
            // Ensures the controllers and liczbaStalychKolumn exist even when this runs before
            // Load.
            Inicjalizacja();
            bool czyOdswiezycCalyGrid = false;
            bool czyOdswiezycWaluty = false;
            // A full rebuild is needed on the first call, or when the grid still has only its
            // fixed columns because no template columns were created.
            if (parametry == null || dg.Cols.Count == liczbaStalychKolumn)
            {
                czyOdswiezycCalyGrid = true;
            }
            else
            {
                // A change to the template, the period mode or the period kind changes the column
                // set or its headers, so the grid is rebuilt.
                if (parametry.WzorzecPrezentacji != noweParametry.WzorzecPrezentacji) czyOdswiezycCalyGrid = true;
                else if (parametry.OkresRaportu != noweParametry.OkresRaportu) czyOdswiezycCalyGrid = true;
                else if (parametry.OkresRodzaj != noweParametry.OkresRodzaj) czyOdswiezycCalyGrid = true;
                else if (parametry.OkresRaportu == OkresRaportuEnum.DlaRaportu && parametry.OkresRodzaj == OkresRodzajEnum.Dzien)
                {
                    // Also rebuilds when the old day is null, because Equals is only consulted
                    // when the old value exists. Null followed by null still rebuilds.
                    if (!(parametry.OkresDzien.HasValue && parametry.OkresDzien.Equals(noweParametry.OkresDzien))) czyOdswiezycCalyGrid = true;
                }
                else if (parametry.OkresRaportu == OkresRaportuEnum.DlaRaportu && parametry.OkresRodzaj == OkresRodzajEnum.Miesiac)
                {
                    // Same rule for monthly reports: a missing old month or a different new month
                    // forces a rebuild.
                    if (!(parametry.OkresMc.HasValue && parametry.OkresMc.Equals(noweParametry.OkresMc))) czyOdswiezycCalyGrid = true;
                }
                else if (parametry.OkresRaportu == OkresRaportuEnum.DlaKolumnyWiersza)
                {
                    // Per-column periods are compared by the reports controller. Any difference
                    // forces a rebuild, since the header period texts would change.
                    if (!cZarzadzanie.CzyOkresyKolumnTakieSame(parametry.OkresRodzaj, parametry.OkresyKolumny, noweParametry.OkresyKolumny)) czyOdswiezycCalyGrid = true;
                }
                if (!czyOdswiezycCalyGrid)
                {
                    // A change of currency mode alone keeps the columns and only adjusts the
                    // currency column and the value margins.
                    if (parametry.Waluta != noweParametry.Waluta) czyOdswiezycWaluty = true;
                }
            }
            // The new parameters are stored before the totals are built, because
            // DajSumyZestawieniaJakoKonta reads parametry.
            parametry = noweParametry;
            if (noweDane != null)
            {
                var znakiKonta = FKParGlob.DajZnakiSpecjalneKonta(okres.okresO);
                // Totals are computed for every level and returned as balance and off-balance
                // dictionaries keyed by level.
                cntrl.WyliczSumeZestawienia(okres.okresO, noweDane.ToArray(), parametry, PoziomSumowaniaEnum.KazdyPoziom, out var sumaBilansWydawnictwa, out var sumaPozaBilansWydawnictwa);
                // Each total dictionary becomes pseudo-accounts appended after the real accounts,
                // balance totals first. Their keys are wrapped in the special opening and closing
                // account characters.
                var nowaLiczbaKont = noweDane.Concat(DajSumyZestawieniaJakoKonta("Razem bilansowe", znakiKonta.ZnakOtwierajacy + "Suma bilansowe" + znakiKonta.ZnakZamykajacy, znakiKonta, sumaBilansWydawnictwa)).Concat(DajSumyZestawieniaJakoKonta("Razem pozabilansowe", znakiKonta.ZnakOtwierajacy + "Suma Pozabilansowe" + znakiKonta.ZnakZamykajacy, znakiKonta, sumaPozaBilansWydawnictwa));
                // Materialised into an array so later enumerations and the binding list do not
                // rerun the Concat chain.
                dane = nowaLiczbaKont.ToArray();
            }
            else
            {
                dane = noweDane;
            }

            // After a full rebuild, OdswiezGrid already refreshes currencies and data. The
            // separate currency refresh below therefore runs only on the lighter path.
            if (czyOdswiezycCalyGrid) OdswiezGrid();
            else OdswiezDane();
            if (!czyOdswiezycCalyGrid & czyOdswiezycWaluty)
                OdswiezWalutyWGridzie();
        }

        /// <summary>
        /// Counts the text lines a row's value cells hold; PoprawWysokoscWierszy uses this to group
        /// rows of equal height. Currency lines count only when the mode is not PLN and the row is
        /// currency-expanded with at least one symbol; the PLN modes add one line for the PLN
        /// amount. Two-line accounts double the count before that extra line: PLNIInne with two
        /// symbols gives (1 + 2) * 2 + 1 = 7, or 1 + 2 + 1 = 4 without doubling.
        /// </summary>
        public int DajLiczbeWierszyPrezentacjiKonta(ParametryRaportu parametry, KontaDoZestObrotySalda konto, PrezentacjaKonta prezentacjaKonta)
        {
            bool czyPokazacDeponalia = CzyWyswietlacPoDwaWierszeWartosci(konto);
            int liczbaWierszy;
            int wiekszyOWiersz;
            if ( parametry.Waluta != WalutaEnum.PLN &&
                prezentacjaKonta.WalutaRozwiniete != null 
                && prezentacjaKonta.WalutaRozwiniete.Value 
                && prezentacjaKonta.WalutySymbole != null 
                && prezentacjaKonta.WalutySymbole.Length > 0)
            {
                if (parametry.Waluta == WalutaEnum.PLNIInne ||
                    parametry.Waluta == WalutaEnum.TylkoKontaWalutowe)
                {
                    liczbaWierszy = 1 + prezentacjaKonta.WalutySymbole.Length;
                    wiekszyOWiersz = 1;
                }
                else
                {
                    liczbaWierszy = prezentacjaKonta.WalutySymbole.Length;
                    wiekszyOWiersz = 0;
                }
            }
            else
            {
                liczbaWierszy = 1;
                wiekszyOWiersz = 0;
            }
            return ((czyPokazacDeponalia) ? (liczbaWierszy * 2) : (liczbaWierszy)) + wiekszyOWiersz;
        }

        /// <summary>
        /// Builds a new presentation dictionary for the rows, in the order given, and stores it in
        /// prezentacjaDict. Dictionary.Add throws on a repeated WyborKontoPrezentacja. Colour
        /// grouping and the expand flag look at the previous and next rows, so children are
        /// expected directly after their parent.
        /// </summary>
        public Dictionary<string, PrezentacjaKonta> WyznaczPrezentacjeWierszy(ParametryRaportu parametry, KontaDoZestObrotySalda[] dane)
        {
            prezentacjaDict = new Dictionary<string, PrezentacjaKonta>();
            if (dane != null)
            {
                // When no level setting is given, currencies are shown on the lowest selected
                // analytic level.
                WalutaPozionPrezentacjiEnum pozPrezWal = parametry.WalutaPoziomPrezentacji ?? WalutaPozionPrezentacjiEnum.NaNajnizszejWybranejAnalityce;
                var znakiKonta = cZarzadzanie.DajZnakiSpecjalneKonta();
                // kolor starts at -1 so the first row gets colour index 0.
                int kolor = -1;
                string syntetyka = null;
                for (int i = 0; i < dane.Length; i++)
                {
                    var dane1 = dane[i];
                    PrezentacjaKonta prez;
                    prezentacjaDict.Add(dane1.WyborKontoPrezentacja, prez = new PrezentacjaKonta()
                    {
                        Dane = dane1
                    });
                    //wyliczenie koloru wiersza grida
                    if (syntetyka == null || !dane1.WyborKontoPrezentacja.StartsWith(syntetyka))
                        kolor = (kolor + 1) % koloryWierszy.Length;
                    // A row keeps the previous colour while its key starts with the synthetic part
                    // of the row before it, and moves to the next colour otherwise. With two
                    // colours, groups alternate 0, 1, 0.
                    prez.Kolor = koloryWierszy[kolor];
                    //end. wyliczenie koloru wiersza grida
                    syntetyka = XTPKOpis.DajSyntetyke(dane1.WyborKontoPrezentacja, znakiKonta);

                    //wyliczenie flagi rozwiniecia dla analityki
                    if (!dane1.DaneKonta.Ksiegowalny && i < dane.Length - 1)
                    {
                        // A non-postable account is expandable only if the next row's key starts
                        // with its own key. Other rows keep Rozwiniete null and show no toggle
                        // icon.
                        var daneNastepne = dane[i + 1];
                        if (daneNastepne != null && daneNastepne.WyborKontoPrezentacja.StartsWith(dane1.WyborKontoPrezentacja))
                        {
                            prez.Rozwiniete = true;
                        }
                    }
                    //wyliczenie symboli w kolumnie z walutami
                    if (parametry.Waluta == WalutaEnum.PLN ||
                        !dane1.DaneKonta.Walutowe ||
                        parametry.Waluta == WalutaEnum.TylkoKontaWalutoweWWalucie ||
                        dane1.Kwoty.SelectMany(k => k.KwotyWaluta).FirstOrDefault() == null)
                    {
                        // Rows failing the currency test keep WalutySymbole and WalutaRozwiniete
                        // null because continue skips the rest of the loop. The exception is
                        // single-currency mode, when some amount exists in the chosen currency.
                        if (parametry.Waluta != WalutaEnum.TylkoKontaWalutoweWWalucie)
                        {
                            continue;
                        }
                        if (dane1.Kwoty.SelectMany(k => k.KwotyWaluta).FirstOrDefault(kw => kw.SyWaluty == parametry.WalutaSymbol) == null)
                        {
                            continue;
                        }
                    }
                    // Single-currency mode lists only the chosen symbol. Other modes list every
                    // distinct symbol found in any column's amounts.
                    if (parametry.Waluta == WalutaEnum.TylkoKontaWalutoweWWalucie)
                        prez.WalutySymbole = new string[1] { parametry.WalutaSymbol };
                    else
                        prez.WalutySymbole = (from kwotyPln in dane1.Kwoty from kwotyWal in kwotyPln.KwotyWaluta select kwotyWal.SyWaluty).Distinct().ToArray();
                    // Sorting fixes the line order, so symbols, values and row heights line up
                    // across all columns of the row.
                    Array.Sort(prez.WalutySymbole);
                    // Total pseudo-rows always show their currency lines. Real rows follow the
                    // chosen level setting.
                    if (!dane1.CzyRoboczyWierszSumy)
                    {
                        switch (pozPrezWal)
                        {
                            case WalutaPozionPrezentacjiEnum.NaNajnizszejWybranejAnalityce:
                                // In CIT mode, or when the level setting is 99, currency lines
                                // expand on postable accounts. Otherwise they expand only on
                                // accounts at exactly the chosen level.
                                if (parametry.CzyObrotowkaCit || parametry.PoziomKontPoziom == 99)
                                    prez.WalutaRozwiniete = dane1.DaneKonta.Ksiegowalny;
                                else
                                    prez.WalutaRozwiniete = dane1.DaneKonta.Poziom == parametry.PoziomKontPoziom;
                                break;
                            case WalutaPozionPrezentacjiEnum.NaWszystkichPoziomachKonta:
                                prez.WalutaRozwiniete = true;
                                break;
                        }
                    }

                    else prez.WalutaRozwiniete = true;
                    //end. wyliczenie symboli w kolumnie z walutami

                }

                // Second pass: sets the initial collapsed state of expandable groups. The
                // parameterless WyznaczPrezentacjeWierszy then turns this state into row heights.
                if (parametry.CzyObrotowkaCit)
                {
                    for (int j = 0; j < dane.Length; j++)
                    {
                        var dane1 = dane[j];
                        if (!dane1.CzyRoboczyWierszSumy)
                        {
                            PrezentacjaKonta prez = prezentacjaDict[dane1.WyborKontoPrezentacja];
                            if (prez.Rozwiniete != null)
                            {
                                if (prez.Rozwiniete.Value == true) //true == rozwiniete
                                {
                                    // In CIT mode an expanded group collapses when the next row is
                                    // postable. It also collapses when the tree-marker cut-off
                                    // applies and the row is at or below the marker level in the
                                    // tree.
                                    bool czyZwinactPoziomKontaSyntetycznegoOstatni = (j < dane.Length - 1) && (dane[j + 1].DaneKonta.Ksiegowalny);
                                    bool? czyZwinactPoziomPrefiksu = (parametry.PoziomZnacznikaRodzaj == PoziomZnacznikaEnum.ZnacznikiDoPoziomu) && (parametry.CzyPoziomZnacznikaOstatni == false) && (dane1.PoziomWDrzewie >= parametry.PoziomZnacznikaWDrzewie);

                                    if (czyZwinactPoziomPrefiksu == true) czyZwinactPoziomKontaSyntetycznegoOstatni = true;

                                    if (czyZwinactPoziomKontaSyntetycznegoOstatni == true)  prez.Rozwiniete = false;

                                }
                            }
                        }
                    }
                }
                else
                {
                    // Outside CIT mode, with a chosen depth other than 99, expanded groups at or
                    // below that account level start collapsed.
                    if (parametry.PoziomKontRodzaj == PoziomKontEnum.KontaDoPoziomu && parametry.PoziomKontPoziom != 99)
                    {
                        for (int j = 0; j < dane.Length; j++)
                        {
                            var dane1 = dane[j];
                            if (!dane1.CzyRoboczyWierszSumy)
                            {
                                PrezentacjaKonta prez = prezentacjaDict[dane1.WyborKontoPrezentacja];
                                if (prez.Rozwiniete != null)
                                {
                                    if (prez.Rozwiniete.Value == true && dane1.DaneKonta.Poziom >= parametry.PoziomKontPoziom) //true == rozwiniete
                                    {
                                        prez.Rozwiniete = false;
                                    }
                                }
                            }
                        }
                    }
                }


            }
            return prezentacjaDict;
        }

        /// <summary>
        /// Loads an embedded image by its full manifest name, which includes the namespace and
        /// folder prefix.
        /// </summary>
        private Bitmap DajObrazekZZasobow(string strName)
        {
            return new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(strName));
        }

        private void ZwinKonta(int wierszGrida)
        {
            ZwinKonta(wierszGrida, true, true);
        }

        /// <summary>
        /// Hides the subtree below a group row. It walks forward until a row is at the same or a
        /// higher tree level, or its key no longer starts with the group key. Each such row gets
        /// height 0, and nested groups are marked collapsed so a later expand shows only direct
        /// children. Callers that collapse many groups pass false to skip redraw and column
        /// autosize, then restore Redraw themselves.
        /// </summary>
        private void ZwinKonta(int wierszGrida, bool odswiezGrida, bool poprawSzerokoscKolumnyKonto)
        {
            PrezentacjaKonta prezentacjaGrupy = (PrezentacjaKonta)dg.Rows[wierszGrida].UserData;
            prezentacjaGrupy.Rozwiniete = false;
            dg.Redraw = false;
            for (int i = wierszGrida + 1; i < dg.Rows.Count; i++)
            {
                var wiersz = dg.Rows[i];
                PrezentacjaKonta prez = (PrezentacjaKonta)wiersz.UserData;
                KontaDoZestObrotySalda konto = prez.Dane;
                if (konto.PoziomWDrzewie <= prezentacjaGrupy.Dane.PoziomWDrzewie)
                    break;
                if (!konto.WyborKontoPrezentacja.StartsWith(prezentacjaGrupy.Dane.WyborKontoPrezentacja))
                    break;
                if (prez.Rozwiniete != null) prez.Rozwiniete = false;
                dg.Rows[i].Height = 0;
            }
            if (poprawSzerokoscKolumnyKonto) dg.AutoSizeCol(kolumnaKonta);
            if (odswiezGrida) dg.Redraw = true;
        }

        /// <summary>
        /// Shows only the direct children (tree level + 1) of the group. Deeper rows stay at height
        /// 0, and nested groups are reset to collapsed so their plus icons match their hidden
        /// children. The account column is autosized afterwards, because newly visible indented
        /// keys may need more width.
        /// </summary>
        private void RozwinKonta(int wierszGrida)
        {
            PrezentacjaKonta prezentacjaGrupy = (PrezentacjaKonta)dg.Rows[wierszGrida].UserData;
            prezentacjaGrupy.Rozwiniete = true;
            dg.Redraw = false;
            for (int i = wierszGrida + 1; i < dg.Rows.Count; i++)
            {
                var wiersz = dg.Rows[i];
                PrezentacjaKonta prez = (PrezentacjaKonta)wiersz.UserData;
                KontaDoZestObrotySalda konto = prez.Dane;
                if (konto.PoziomWDrzewie <= prezentacjaGrupy.Dane.PoziomWDrzewie)
                    break;
                if (!konto.WyborKontoPrezentacja.StartsWith(prezentacjaGrupy.Dane.WyborKontoPrezentacja))
                    break;
                if (prez.Rozwiniete != null) prez.Rozwiniete = false;
                if (konto.PoziomWDrzewie == prezentacjaGrupy.Dane.PoziomWDrzewie + 1)
                    dg.AutoSizeRow(i);
                else
                    wiersz.Height = 0;
            }
            dg.AutoSizeCol(kolumnaKonta);
            dg.Redraw = true;
        }

        /// <summary>
        /// Sets the currency flag to collapsed and writes freshly built text into the symbol cell
        /// and every value cell of the row. The row height is then fitted to the new line count.
        /// </summary>
        private void ZwinWaluty(int wierszGrida)
        {
            PrezentacjaKonta prezentacjaGrupy = (PrezentacjaKonta)dg.Rows[wierszGrida].UserData;
            prezentacjaGrupy.WalutaRozwiniete = false;
            var konto = prezentacjaGrupy.Dane;
            dg[wierszGrida, kolumnaSymboliWaluty] = DajWartoscKolumnySymboliWalut(wierszGrida, konto);
            for (int i = liczbaStalychKolumn; i < dg.Cols.Count; i++)
            {
                dg[wierszGrida, i] = DajWartoscKolumnyWartosci(wierszGrida, i, konto);
            }
            dg._DopasujWysokoscWiersza(wierszGrida, true);
        }
        /// <summary>
        /// Mirror of ZwinWaluty with the flag set to expanded, so the same text builders add one
        /// line per currency symbol.
        /// </summary>
        private void RozwinWaluty(int wierszGrida)
        {
            PrezentacjaKonta prezentacjaGrupy = (PrezentacjaKonta)dg.Rows[wierszGrida].UserData;
            prezentacjaGrupy.WalutaRozwiniete = true;
            var konto = prezentacjaGrupy.Dane;
            dg[wierszGrida, kolumnaSymboliWaluty] = DajWartoscKolumnySymboliWalut(wierszGrida, konto);
            for (int i = liczbaStalychKolumn; i < dg.Cols.Count; i++)
            {
                dg[wierszGrida, i] = DajWartoscKolumnyWartosci(wierszGrida, i, konto);
            }
            dg._DopasujWysokoscWiersza(wierszGrida, true);
        }

        /// <summary>
        /// Lazy setup run from every owner-draw call. dg.Tag marks it as done, so it runs once per
        /// binding, and OdswiezDane clears the tag to force it again. It links each grid row to its
        /// PrezentacjaKonta through UserData, applies the initial collapsed groups, sizes the
        /// account column and normalises row heights.
        /// </summary>
        private void WyznaczPrezentacjeWierszy()
        {
            if (dg.Tag == null && dane != null)
            {
                prezentacjaDict = WyznaczPrezentacjeWierszy(parametry, dane.ToArray());
                int wierszZMaxDl = -1;
                int maxDl = 0;
                // Also tracks the row with the longest key, so the account column can be sized
                // from that one row.
                for (int i = dg.Rows.Fixed; i < dg.Rows.Count; i++)
                {
                    var wiersz = dg.Rows[i];
                    KontaDoZestObrotySalda dane1 = (KontaDoZestObrotySalda)wiersz.DataSource;
                    PrezentacjaKonta prez = prezentacjaDict[dane1.WyborKontoPrezentacja];
                    wiersz.UserData = prez;
                    int dl = dane1.WyborKontoPrezentacja.Length;
                    if (dl > maxDl)
                    {
                        maxDl = dl;
                        wierszZMaxDl = i;
                    }
                }
                // The marker is set before the work below, so any owner-draw triggered during it
                // does not repeat the setup.
                dg.Tag = true;
                dg.Redraw = false;
                // CIT mode collapses the groups flagged in the second pass. The other branch
                // collapses flagged groups exactly at the chosen level, which also hides all their
                // deeper descendants.
                if (parametry.CzyObrotowkaCit)
                {
                    for (int i = dg.Rows.Fixed; i < dg.Rows.Count; i++)
                    {
                        var prezentacja = (PrezentacjaKonta)dg.Rows[i].UserData;
                        if (prezentacja.Rozwiniete != null)
                        {
                            if (prezentacja.Rozwiniete.Value == false)
                            {
                                ZwinKonta(i, false, false);
                            }
                        }
                    }
                }
                else
                {
                    if (parametry.PoziomKontRodzaj == PoziomKontEnum.KontaDoPoziomu && parametry.PoziomKontPoziom != 99)
                    {
                        for (int i = dg.Rows.Fixed; i < dg.Rows.Count; i++)
                        {
                            var wiersz = dg.Rows[i];
                            var konto = (KontaDoZestObrotySalda)wiersz.DataSource;

                            var prezentacja = (PrezentacjaKonta)wiersz.UserData;
                            if (prezentacja.Rozwiniete != null)
                                if (konto.DaneKonta.Poziom == parametry.PoziomKontPoziom)
                                {
                                    ZwinKonta(i, false, false);
                                }
                        }
                    }
                }
                // With no data rows, width -1 returns the account column to the grid's default
                // width.
                if (wierszZMaxDl >= 0)
                {
                    dg._DopasujSzerokoscKolumnyDlaWiersza(kolumnaKonta, wierszZMaxDl, 0, true);
                }
                else
                {
                    dg.Cols[kolumnaKonta].Width = -1;
                }
                dg.Redraw = true;
                PoprawWysokoscWierszy();
            }
        }

        /// <summary>
        /// Converts one totals dictionary into pseudo-accounts, one per level key, in ascending key
        /// order. Key 0 gives synthetic totals and key 99 the last analytic level; other keys are
        /// named by number, e.g. key 2 gives "Razem bilansowe analityka poziom 2". In CIT mode the
        /// name has no suffix. Each total's position i in its array becomes column number i + 1,
        /// matching NrKolWiersza of real amounts.
        /// </summary>
        private IEnumerable<KontaDoZestObrotySalda> DajSumyZestawieniaJakoKonta(string nazwaGrupySumy, string roboczaSyntetyka, ZnakiSpecjalneKonta znakiKonta, Dictionary<int, SumaZestawienia[]> sumaWydawnictwa)
        {
            List<KontaDoZestObrotySalda> konta = new List<KontaDoZestObrotySalda>();
            var gwk = sumaWydawnictwa.Keys.ToArray();
            Array.Sort(gwk);
            foreach (var gw in gwk)
            {
                var sumy = sumaWydawnictwa[gw];

                string nzKonta = nazwaGrupySumy;
                if (!parametry.CzyObrotowkaCit)
                {
                    if (gw == 0) nzKonta += ": konta syntetyczne";
                    else if (gw == 99) nzKonta += " analityka ostatni poziom";
                    else nzKonta += " analityka poziom " + gw.ToString();
                }

                var konto = new KontaDoZestObrotySalda();
                konto.CzyRoboczyWierszSumy = true;
                // Level keys above 0 are appended after the separator, so every total row gets a
                // distinct dictionary key.
                konto.WyborKontoPrezentacja = roboczaSyntetyka + ((gw > 0) ? (znakiKonta.ZnakRozdzielajacy + gw.ToString()) : "");
                // Poziom is clamped to 0 for the synthetic total and 1 for any analytic total. The
                // row counts as a currency row if any column has currency sums.
                konto.DaneKonta = new XTPKOpisSkrot()
                {
                    Poziom = (short)Math.Min(gw, 1),
                    NzKonta = nzKonta,
                    Konto = konto.WyborKontoPrezentacja,
                    Walutowe = sumy.Any(s => s.SumaWaluta.Count > 0),
                };
                for (int i = 0; i < sumy.Length; i++)
                {
                    var sumaZestawienia = sumy[i];
                    var kwoty = new KwotyDoZestObrotySalda
                    {
                        KwotaZest1 = sumaZestawienia.SumaKwota1,
                        KwotaZest2 = sumaZestawienia.SumaKwota2,
                        NrKolWiersza = (short)(i + 1)
                    };
                    for (int j = 0; j < sumaZestawienia.SumaWaluta.Count; j++)
                    {
                        var sumaWaluta = sumaZestawienia.SumaWaluta[j];
                        var kwotaWaluta = new KwotyDoZestObrotySaldaWaluta
                        {
                            KwotaZest1Wal = sumaWaluta.SumaKwota1Wal,
                            KwotaZest2Wal = sumaWaluta.SumaKwota2Wal,
                            SyWaluty = sumaWaluta.SyWaluty
                        };
                        kwoty.KwotyWaluta.Add(kwotaWaluta);
                    }
                    konto.Kwoty.Add(kwoty);
                }
                konta.Add(konto);
            }
            return konta;
        }

        /// <summary>
        /// Builds the period text shown above a value column. A grid column maps to template column
        /// number 1 + (column - fixed count): with 6 fixed columns, grid column 7 is column 2.
        /// Columns without period entries, and the four BO functions, get an empty string.
        /// </summary>
        private string DajOpisOkresuDlaKolumny(int kolumnaGrid, string funkcja, KolumnyOkresy[] kolumnyOkresy)
        {
            string opis = string.Empty;
            {
                int nrKol = 1 + (kolumnaGrid - liczbaStalychKolumn);
                var kolOkresy = kolumnyOkresy.Where(kolOkres => kolOkres.NrKol == nrKol).ToArray();
                if (kolOkresy.Length == 0)
                {
                    return opis;
                }
                // Monthly mode uses the earliest and latest month of the column. Single-month
                // functions show the earliest month, cumulative ones show "do" the latest, and
                // range functions show "od … do …". Months outside 1–12 are described by the
                // operator-period helper instead of a month name.
                if (parametry.OkresRodzaj == OkresRodzajEnum.Miesiac)
                {
                    var okresOd = kolOkresy.Min(kolOkres => kolOkres.RokMiesiac);
                    var okresDo = kolOkresy.Max(kolOkres => kolOkres.RokMiesiac);
                    switch (funkcja)
                    {
                        case "BOObrotyWN":
                        case "BOObrotyMA":
                        case "BOSaldoWN":
                        case "BOSaldoMA":
                            break;

                        case "ObrotyWNMc":
                        case "ObrotyMAMc":
                        case "SaldoWNMc":
                        case "SaldoMAMc":
                            {
                                string strMc = ((1 <= okresOd.Miesiac && okresOd.Miesiac <= 12) ? Infra.Konwersje.Dates.DajNazweMiesiacaPL((int)okresOd.Miesiac) : Infra.NFK.WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(okresOd.Miesiac));
                                opis = $"{strMc} {okresOd.Rok}";
                            }
                            break;

                        case "ObrotyNarastWNBezBO":
                        case "ObrotyNarastMABezBO":
                        case "ObrotyNarastWNzBO":
                        case "ObrotyNarastMAzBO":
                        case "SaldoNarastWNBezBO":
                        case "SaldoNarastMABezBO":
                        case "SaldoNarastWNzBO":
                        case "SaldoNarastMAzBO":
                            {
                                string strMcDo = ((1 <= okresDo.Miesiac && okresDo.Miesiac <= 12) ? Infra.Konwersje.Dates.DajNazweMiesiacaPL((int)okresDo.Miesiac) : Infra.NFK.WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(okresDo.Miesiac));
                                opis = $"do {strMcDo} {okresDo.Rok}";
                            }
                            break;

                        case "SaldoWNOkr":
                        case "SaldoMAOkr":
                        case "ObrotyWNOkr":
                        case "ObrotyMAOkr":
                            {
                                string strOd = ((1 <= okresOd.Miesiac && okresOd.Miesiac <= 12) ? Infra.Konwersje.Dates.DajNazweMiesiacaPL((int)okresOd.Miesiac) : Infra.NFK.WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(okresOd.Miesiac));
                                string strDo = ((1 <= okresDo.Miesiac && okresDo.Miesiac <= 12) ? Infra.Konwersje.Dates.DajNazweMiesiacaPL((int)okresDo.Miesiac) : Infra.NFK.WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(okresDo.Miesiac));
                                opis = $"od {strOd} {okresOd.Rok} do {strDo} {okresDo.Rok}";
                            }
                            break;
                    }
                }
                else
                {
                    // Daily mode takes the start date from the month start of the report day, or
                    // from the column's configured start, or uses DateTime.MinValue when none is
                    // set.
                    DateTime dataOd, dataDo;
                    if (parametry.OkresRaportu == OkresRaportuEnum.DlaRaportu)
                    {
                        dataOd = new RokMiesiac(parametry.OkresDzien.Value).PoczatekMiesiaca;
                    }
                    else
                    {
                        // nrKol - 1 turns the 1-based column number into an index into
                        // OkresyKolumny.
                        var okr = parametry.OkresyKolumny[nrKol - 1];
                        if (okr != null && okr.wzrObrSaldaDomDataOd != null)
                            dataOd = okr.wzrObrSaldaDomDataOd.Value;
                        else
                            dataOd = DateTime.MinValue;
                    }

                    {
                        // The end date defaults to the start date. It becomes the latest DataDo
                        // among entries whose CzyNaliczacMc is false, when any such entries exist.
                        dataDo = dataOd;
                        var niezalicza = kolOkresy.FirstOrDefault(ok => ok.CzyNaliczacMc == false);
                        if (niezalicza != null)
                        {
                            dataDo = kolOkresy.Where(ok => ok.CzyNaliczacMc == false).Max(ok => ok.PrzedzialCzasu.DataDo.Value);
                        }
                    }


                    switch (funkcja)
                    {
                        case "BOObrotyWN":
                        case "BOObrotyMA":
                        case "BOSaldoWN":
                        case "BOSaldoMA":
                            break;

                        case "ObrotyWNMc":
                        case "ObrotyMAMc":
                        case "SaldoWNMc":
                        case "SaldoMAMc":
                        case "ObrotyNarastWNBezBO":
                        case "ObrotyNarastMABezBO":
                        case "ObrotyNarastWNzBO":
                        case "ObrotyNarastMAzBO":
                        case "SaldoNarastWNBezBO":
                        case "SaldoNarastMABezBO":
                        case "SaldoNarastWNzBO":
                        case "SaldoNarastMAzBO":
                            {
                                opis = "do " + dataDo.ToShortDateString();
                            }
                            break;

                        case "SaldoWNOkr":
                        case "SaldoMAOkr":
                        case "ObrotyWNOkr":
                        case "ObrotyMAOkr":
                            {
                                opis = "od " + dataOd.ToShortDateString() + " do " + dataDo.ToShortDateString();
                            }
                            break;
                    }
                }
            }
            return opis;
        }

        /// <summary>
        /// Rebuilds the value columns from the presentation template and then rebinds the rows.
        /// Missing parameters, data or template reduce the grid to its fixed columns and mark it as
        /// not built. The function-name and template tables are cleared before refilling, so rows
        /// from an earlier template do not remain.
        /// </summary>
        private void OdswiezGrid()
        {
            if (parametry == null || dane == null)
            {
                bds.DataSource = null;
                dg.Cols.Count = liczbaStalychKolumn;
                gridUtworzony = false;
                return;
            }
            try
            {
                int okresO = okres.okresO;
                var wzorzec = cntrl.DajWzorzecPrezentacji(okresO, parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny);
                if (wzorzec == null)
                {
                    bds.DataSource = null;
                    dg.Cols.Count = liczbaStalychKolumn;
                    gridUtworzony = false;
                    return;
                }
                dsObrotySalda.FKObrotySaldaWzorceSzablony.Clear();
                dsObrotySalda.FKObrotySaldaFunkcje.Clear();
                cntrl.DajNazwyFunkcjiDoRaportu(dsObrotySalda.FKObrotySaldaFunkcje);
                cntrl.DajFunkcjeDlaWzorcaPrezentacji(okresO, parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny, dsObrotySalda.FKObrotySaldaWzorceSzablony);
                liczbaKolumnWzorca = dsObrotySalda.FKObrotySaldaWzorceSzablony.Count;

                // Report kind and period mode are parsed from the template's stored codes. Only
                // the columns report kind creates value columns here.
                rodzajRaportu = RodzajRaportuEnumParser.Parse(wzorzec.wzrObrSaldaRodzRap.Value);
                okresRaportu = OkresRaportuEnumParser.Parse(wzorzec.wzrObrSaldaJakOkres.Value);

                var kolumny = cntrl.DajOkresyDlaKolumnZestawienia(okresO, parametry, okresRaportu, dsObrotySalda);

                if (rodzajRaportu == RodzajRaportuEnum.Kolumny)
                {
                    // Each template row fills the column at fixed count + NrKolWiersza - 1. The
                    // column keeps the template row in UserData, which the value and symbol
                    // builders read to learn the function symbol.
                    dg.Cols.Count = liczbaStalychKolumn + liczbaKolumnWzorca;
                    foreach (DSObrotySalda.FKObrotySaldaWzorceSzablonyRow rowWzorzec in dsObrotySalda.FKObrotySaldaWzorceSzablony)
                    {
                        Column kolumna = dg.Cols[liczbaStalychKolumn + rowWzorzec.WzrObrSaldaNrKolWiersza - 1];
                        kolumna.Style = stylWyswietlaniaWartosci;
                        kolumna.AllowEditing = false;

                        var row = dsObrotySalda.FKObrotySaldaFunkcje.FindByFunObrSaldaSymb(rowWzorzec.FunObrSaldaSymb);
                        kolumna.Caption = row.FunObrSaldaNzRaport1;
                        kolumna.UserData = rowWzorzec;
                        // The caption row holds the first name part, the second-to-last fixed row
                        // holds the period text, and the last fixed row holds the second name
                        // part.
                        dg[dg.Rows.Fixed - 2, kolumna.Index] = DajOpisOkresuDlaKolumny(kolumna.Index, rowWzorzec.FunObrSaldaSymb, kolumny);
                        dg[dg.Rows.Fixed - 1, kolumna.Index] = row.FunObrSaldaNzRaport2;
                    }
                }
                gridUtworzony = true;
                OdswiezWalutyWGridzie();
                OdswiezDane();
            }
            catch (Exception e)
            {
                // Any failure is shown to the user and leaves GridUtworzony false. Columns already
                // set before the failure stay as they are.
                OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie odświeżania danych", "Odświeżanie danych", e);
                gridUtworzony = false;
            }
        }

        /// <summary>
        /// Adjusts the layout for the currency mode. PLN hides the currency toggle column and
        /// leaves a 1-pixel right margin. Other modes reserve the measured symbol width plus 2
        /// pixels in every value cell; dg_OwnerDrawCell paints the symbols there.
        /// </summary>
        private void OdswiezWalutyWGridzie()
        {
            bool czyPokazacKolumnyWalutyWWalucie;
            int szerokoscKolumnyWaluty;
            if (parametry.Waluta == WalutaEnum.PLN)
            {
                czyPokazacKolumnyWalutyWWalucie = false;
                szerokoscKolumnyWaluty = 1;
            }
            else
            {
                czyPokazacKolumnyWalutyWWalucie = true;
                szerokoscKolumnyWaluty = szerokoscKolumnyZWalutami + 2;
            }
            dg.Cols[kolumnaRozwijaniaWaluty].Visible = czyPokazacKolumnyWalutyWWalucie;
            stylWyswietlaniaWartosci.Margins.Right = szerokoscKolumnyWaluty;
            var szer = dg.Cols[kolumnaRozwijaniaKont].Width;
            dg.Cols[kolumnaRozwijaniaKont].Width = szer;
        }

        /// <summary>
        /// Rebinds the current rows. Clearing dg.Tag makes the next owner-draw rebuild row
        /// presentation for the new rows. The width of column 0 is saved before the rebind and
        /// written back after it.
        /// </summary>
        private void OdswiezDane()
        {
            var szer = dg.Cols[kolumnaRozwijaniaKont].Width;
            dg.Tag = null;
            bds.DataSource = new ObjectBindingList<KontaDoZestObrotySalda>(dane);
            dg.Cols[kolumnaRozwijaniaKont].Width = szer;
        }

        /// <summary>
        /// AutoSizeRow runs only once per distinct line count, and the result is copied to other
        /// visible rows with the same count. Hidden rows (height 0) stay hidden. For example, 500
        /// single-line rows and 20 four-line rows need just two AutoSizeRow calls.
        /// </summary>
        private void PoprawWysokoscWierszy()
        {
            dg.Redraw = false;
            Dictionary<int, int> wysokosciWierszow = new Dictionary<int, int>();
            for (int i = dg.Rows.Fixed; i < dg.Rows.Count; i++)
            {
                if (dg.Rows[i].Height != 0)
                {
                    var prez = (PrezentacjaKonta)dg.Rows[i].UserData;
                    var konto = prez.Dane;
                    int liczbaWierszy = DajLiczbeWierszyPrezentacjiKonta(parametry, konto, prez);
                    int wysokoscWiersza;
                    if (wysokosciWierszow.TryGetValue(liczbaWierszy, out wysokoscWiersza) == false)
                    {
                        dg.AutoSizeRow(i);
                        wysokoscWiersza = dg.Rows[i].Height;
                        wysokosciWierszow[liczbaWierszy] = wysokoscWiersza;
                    }
                    dg.Rows[i].Height = wysokoscWiersza;
                }

            }
            dg.Redraw = true;
        }

        /// <summary>
        /// Symbol text for a row without a template column. Passing -1 makes the second symbol line
        /// appear in two-line mode, as it does for a balance column.
        /// </summary>
        private string DajWartoscKolumnySymboliWalut(int wiersz, KontaDoZestObrotySalda konto)
        {
            return DajWartoscKolumnySymboliWalut(wiersz, -1, konto);
        }

        /// <summary>
        /// Two value lines are used for non-postable accounts whose balance kind is "D" when
        /// balances are in TPKi mode.
        /// </summary>
        private bool CzyWyswietlacPoDwaWierszeWartosci(KontaDoZestObrotySalda konto)
        {
            return (parametry.Salda == SaldaEnum.TPKi && konto.DaneKonta.JakieSaldo == "D" && konto.DaneKonta.Ksiegowalny == false);
        }

        /// <summary>
        /// Builds the symbol text line by line in step with DajWartoscKolumnyWartosci. The PLN
        /// modes start with a blank line for the PLN amount, or two blank lines in two-line mode.
        /// When the row is expanded, one symbol follows per currency; in two-line mode the symbol
        /// is repeated on a second line only for balance columns. Example: PLNIInne, symbols EUR
        /// and USD, one-line account gives "", "EUR", "USD" joined by newlines.
        /// </summary>
        private string DajWartoscKolumnySymboliWalut(int wiersz, int kolumna, KontaDoZestObrotySalda konto)
        {
            StringBuilder sbWal = new StringBuilder();
            PrezentacjaKonta prezentacjaWiersza = (PrezentacjaKonta)dg.Rows[wiersz].UserData;
            DSObrotySalda.FKObrotySaldaWzorceSzablonyRow rowWzorzec = null;
            if (kolumna >= 0)
            {
                rowWzorzec = (DSObrotySalda.FKObrotySaldaWzorceSzablonyRow)dg.Cols[kolumna].UserData;
            }
            bool czyWyswietlacPoDwaWierszeWartosci = CzyWyswietlacPoDwaWierszeWartosci(konto);
            bool czyWyswietlacSaldoPrzed = rowWzorzec == null || rowWzorzec.FunObrSaldaSymb.Contains("Saldo");
            bool czyCosZostaloWyswietlonePLN = false;
            if (parametry.Waluta == WalutaEnum.PLN || parametry.Waluta == WalutaEnum.PLNIInne || parametry.Waluta == WalutaEnum.TylkoKontaWalutowe)
            {
                sbWal.Append("");
                czyCosZostaloWyswietlonePLN = true;
                if (czyWyswietlacPoDwaWierszeWartosci)
                {
                    sbWal.AppendLine().Append("");
                }
            }

            if (prezentacjaWiersza.WalutaRozwiniete != null)
            {
                if (prezentacjaWiersza.WalutaRozwiniete.Value == true)
                {
                    foreach (var sywal in prezentacjaWiersza.WalutySymbole)
                    {
                        // The flag records whether a line already exists, so the first symbol gets
                        // no leading newline when no PLN line was written.
                        if (czyCosZostaloWyswietlonePLN)
                        {
                            sbWal.AppendLine();
                        }
                        else czyCosZostaloWyswietlonePLN = true;
                        sbWal.Append(sywal);
                        if (czyWyswietlacPoDwaWierszeWartosci)
                        {
                            sbWal.AppendLine();
                            if (czyWyswietlacSaldoPrzed)
                            {
                                sbWal.Append(sywal);
                            }
                        }
                    }
                }
            }

            return sbWal.ToString();
        }

        /// <summary>
        /// Builds the multi-line text of a value cell, finding amounts by column number 1 + (column
        /// - fixed count). In TPK mode, a "D" account in a balance column shows the second amount
        /// instead of the first. In two-line mode each figure gets a second line, holding the
        /// second amount only in balance columns. Missing amounts print wartoscZero. Example:
        /// PLNIInne, EUR and USD expanded, one-line account gives three lines: PLN, EUR, USD.
        /// </summary>
        private string DajWartoscKolumnyWartosci(int wiersz, int kolumna, KontaDoZestObrotySalda konto)
        {
            StringBuilder sbWal = new StringBuilder();
            int nrKol = 1 + (kolumna - liczbaStalychKolumn);
            KwotyDoZestObrotySalda kwoty = konto.Kwoty.FirstOrDefault(k => k.NrKolWiersza == nrKol);
            PrezentacjaKonta prezentacjaWiersza = (PrezentacjaKonta)dg.Rows[wiersz].UserData;
            DSObrotySalda.FKObrotySaldaWzorceSzablonyRow rowWzorzec = (DSObrotySalda.FKObrotySaldaWzorceSzablonyRow)dg.Cols[kolumna].UserData;
            bool czySaldoPrzedWWierszu2 = (parametry.Salda == SaldaEnum.TPK && konto.DaneKonta.JakieSaldo == "D" && rowWzorzec.FunObrSaldaSymb.Contains("Saldo"));
            bool czyWyswietlacPoDwaWierszeWartosci = CzyWyswietlacPoDwaWierszeWartosci(konto);
            bool czyWyswietlacSaldoPrzed = czyWyswietlacPoDwaWierszeWartosci && rowWzorzec.FunObrSaldaSymb.Contains("Saldo");
            if (parametry.Waluta == WalutaEnum.PLN || parametry.Waluta == WalutaEnum.PLNIInne || parametry.Waluta == WalutaEnum.TylkoKontaWalutowe)
            {
                if (kwoty != null)
                {
                    if (czySaldoPrzedWWierszu2)
                    {
                        sbWal.Append(kwoty.KwotaZest2.ToString("n"));
                    }
                    else
                    {
                        sbWal.Append(kwoty.KwotaZest1.ToString("n"));
                        if (czyWyswietlacPoDwaWierszeWartosci)
                        {
                            sbWal.AppendLine();
                            if (czyWyswietlacSaldoPrzed)
                            {
                                sbWal.Append(kwoty.KwotaZest2.ToString("n"));
                            }
                        }
                    }
                }
                else
                {
                    sbWal.Append(wartoscZero);
                    if (czyWyswietlacPoDwaWierszeWartosci)
                    {
                        sbWal.AppendLine();
                        if (czyWyswietlacSaldoPrzed)
                        {
                            sbWal.Append(wartoscZero);
                        }
                    }
                }
            }

            if (prezentacjaWiersza.WalutaRozwiniete != null)
            {
                if (prezentacjaWiersza.WalutaRozwiniete.Value == true)
                {
                    foreach (var sywal in prezentacjaWiersza.WalutySymbole)
                    {
                        // A newline goes in only after existing text, so in single-currency mode
                        // without a PLN line the first currency amount starts the cell.
                        if (sbWal.Length > 0)
                        {
                            sbWal.AppendLine();
                        }
                        KwotyDoZestObrotySaldaWaluta kwWal = null;
                        // A currency missing from this column's amounts prints zero, which keeps
                        // lines aligned with the symbol list.
                        if (kwoty != null)
                            kwWal = kwoty.KwotyWaluta.FirstOrDefault(k => k.SyWaluty == sywal);
                        if (kwWal != null)
                        {
                            if (czySaldoPrzedWWierszu2)
                            {
                                sbWal.Append(kwWal.KwotaZest2Wal.ToString("n"));
                            }
                            else
                            {
                                sbWal.Append(kwWal.KwotaZest1Wal.ToString("n"));
                                if (czyWyswietlacPoDwaWierszeWartosci)
                                {
                                    sbWal.AppendLine();
                                    if (czyWyswietlacSaldoPrzed)
                                    {
                                        sbWal.Append(kwWal.KwotaZest2Wal.ToString("n"));
                                    }
                                }
                            }
                        }
                        else
                        {
                            sbWal.Append(wartoscZero);
                            if (czyWyswietlacPoDwaWierszeWartosci)
                            {
                                sbWal.AppendLine();
                                if (czyWyswietlacSaldoPrzed)
                                {
                                    sbWal.Append(wartoscZero);
                                }
                            }
                        }
                    }
                }
            }

            return sbWal.ToString();
        }

        /// <summary>
        /// Splits cell text and symbol text so PLN and currency lines can be drawn in different
        /// colours over the same rectangle. The PLN part keeps its first line (two in two-line
        /// mode), then adds blank lines standing in for the currency lines. The currency part
        /// starts with matching blank lines, so each line keeps its vertical position. Modes
        /// without a PLN line put everything in the currency part; rows without symbols put
        /// everything in the PLN part.
        /// </summary>
        private void PodzielWartoscNaPLNiWalute(string wartoscKomorki, string wartoscSymboli, KontaDoZestObrotySalda konto, PrezentacjaKonta prezentacjaKonta, out string wartoscPLN, out string wartoscWaluta, out string symbolePLN, out string symboleWaluta)
        {
            if (prezentacjaKonta.WalutySymbole != null && prezentacjaKonta.WalutySymbole.Length > 0)
            {
                if (parametry.Waluta == WalutaEnum.PLN || parametry.Waluta == WalutaEnum.PLNIInne || parametry.Waluta == WalutaEnum.TylkoKontaWalutowe)
                {
                    int lenNewLine = System.Environment.NewLine.Length;
                    int idx = wartoscKomorki.IndexOf(System.Environment.NewLine, 0);
                    int idxS = wartoscSymboli.IndexOf(System.Environment.NewLine, 0);
                    string strNewLine = System.Environment.NewLine;
                    StringBuilder sbDopisek = new StringBuilder();
                    for (int i = 0; i < prezentacjaKonta.WalutySymbole.Length; i++)
                    {
                        sbDopisek.AppendLine();
                    }
                    if (CzyWyswietlacPoDwaWierszeWartosci(konto))
                    {
                        // In two-line mode, the second newline marks the end of the PLN block.
                        idx = wartoscKomorki.IndexOf(System.Environment.NewLine, idx + 1);
                        idxS = wartoscSymboli.IndexOf(System.Environment.NewLine, idxS + 1);
                        strNewLine += System.Environment.NewLine;
                        for (int i = 0; i < prezentacjaKonta.WalutySymbole.Length; i++)
                        {
                            sbDopisek.AppendLine();
                        }
                    }
                    var dopisek = sbDopisek.ToString();
                    // Example: text "1,00 NL 2,00 NL 3,00" with two symbols gives PLN "1,00 NL NL
                    // NL" and currency "NL 2,00 NL 3,00".
                    wartoscPLN = wartoscKomorki.Substring(0, idx + lenNewLine) + dopisek;
                    symbolePLN = wartoscSymboli.Substring(0, idxS + lenNewLine) + dopisek;
                    wartoscWaluta = strNewLine + wartoscKomorki.Substring(idx + lenNewLine);
                    symboleWaluta = strNewLine + wartoscSymboli.Substring(idxS + lenNewLine);
                }
                else
                {
                    wartoscPLN = string.Empty;
                    symbolePLN = string.Empty;
                    wartoscWaluta = wartoscKomorki;
                    symboleWaluta = wartoscSymboli;
                }
            }
            else
            {
                wartoscPLN = wartoscKomorki;
                wartoscWaluta = string.Empty;
                symbolePLN = wartoscSymboli;
                symboleWaluta = string.Empty;
            }
        }

        /// <summary>
        /// Any exception from the plan-of-accounts controller is reported to the user as the
        /// account being an aggregate of several accounts.
        /// </summary>
        private void PokazNazwePelnaKonta(KontaDoZestObrotySalda konto)
        {
            try
            {
                cPlanKont.PelnaNazwaKonta(konto.KontoTPK, this.FindForm());
            }
            catch
            {
                MessageBox.Show("Nie można pokazać nawy pełnej konta, gdyż wybrane konto jest agregatem wielu kont.", "Pełna nazwa konta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Maps a document status to its display text. Statuses not listed give an empty string.
        /// </summary>
        private string DajOpisDlaStatusuDokumentu(StatusDokumentowEnum status)
        {
            string opis = string.Empty;
            switch (status)
            {
                case StatusDokumentowEnum.Zaksiegowany:
                    opis = "Zaksięgowane";
                    break;
                case StatusDokumentowEnum.ZaksiegowanyMcZamkniety:
                    opis = "Zaksięgowane";
                    break;
                case StatusDokumentowEnum.ZbilansowanyNiezatwierdzony:
                    opis = "Robocze zbilansowane";
                    break;
                case StatusDokumentowEnum.ZbilansowanyZatwierdzony:
                    opis = "Robocze zbilansowane";
                    break;
                case StatusDokumentowEnum.Niezbilansowany:
                    opis = "Robocze niezbilansowane";
                    break;
            }
            return opis;
        }

        /// <summary>
        /// Returns a cached style derived from stylZrodlowy with the given non-null overrides. The
        /// key is the source style name plus a tagged fragment per override, ending in "|"; for
        /// example, source "STYL_WARTOSCI" with left margin 1 gives "STYL_WARTOSCILM1|".
        /// dg_OwnerDrawCell chains these calls, so derived styles become sources and their names
        /// grow with each step. The cache keeps one grid style per distinct chain.
        /// </summary>
        private CellStyle DajStyl(CellStyle stylZrodlowy, BorderDirEnum? borderDir, Color? borderColor, Color? backColor, int? lewyMargines, int? prawyMargines, TextAlignEnum? wyrownanie, bool? czyPogrubienie, ImageAlignEnum? wyrownanieObrazka)
        {
            StringBuilder sbKluczStylu = new StringBuilder();
            sbKluczStylu.Append(stylZrodlowy.Name);
            if (borderDir != null) sbKluczStylu.Append("BorD").Append((int)borderDir.Value);
            if (borderColor != null) sbKluczStylu.Append("BorC").Append(borderColor.Value.ToArgb());
            if (backColor != null) sbKluczStylu.Append("BC").Append(backColor.Value.ToArgb());
            if (lewyMargines != null) sbKluczStylu.Append("LM").Append(lewyMargines.Value);
            if (prawyMargines != null) sbKluczStylu.Append("PM").Append(prawyMargines.Value);
            if (wyrownanie != null) sbKluczStylu.Append("TA").Append((int)wyrownanie.Value);
            if (czyPogrubienie != null) sbKluczStylu.Append("Bol").Append(czyPogrubienie.Value);
            if (wyrownanieObrazka != null) sbKluczStylu.Append("IA").Append(wyrownanieObrazka.Value);
            sbKluczStylu.Append("|");

            var strKey = sbKluczStylu.ToString();
            CellStyle style;
            if (!styleCache.TryGetValue(strKey, out style))
            {
                style = dg.Styles.Add(strKey, stylZrodlowy);
                if (borderDir != null) style.Border.Direction = borderDir.Value;
                if (borderColor != null) style.Border.Color = borderColor.Value;
                if (backColor != null) style.BackColor = backColor.Value;
                if (lewyMargines != null) style.Margins = new Margins(lewyMargines.Value, stylZrodlowy.Margins.Right, stylZrodlowy.Margins.Top, stylZrodlowy.Margins.Bottom);
                if (prawyMargines != null) style.Margins = new Margins(stylZrodlowy.Margins.Left, prawyMargines.Value, stylZrodlowy.Margins.Top, stylZrodlowy.Margins.Bottom);
                if (wyrownanie != null) style.TextAlign = wyrownanie.Value;
                if (czyPogrubienie != null)
                {
                    FontStyle tmpFs = czyPogrubienie.Value ? FontStyle.Bold : FontStyle.Regular;
                    // A new Font is created only when the requested weight differs from the
                    // current one.
                    if (style.Font.Style != tmpFs)
                    {
                        style.Font = new Font(style.Font, tmpFs);
                    }
                }
                if (wyrownanieObrazka != null) style.ImageAlign = wyrownanieObrazka.Value;
                styleCache.Add(strKey, style);
            }
            return style;
        }

        /// <summary>
        /// Runs once, on Load or on the first UstawDane, whichever comes first. The current column
        /// count is taken as the fixed-column count, so this must run before OdswiezGrid adds
        /// template columns. In the designer, the controllers and colours are not created.
        /// </summary>
        private void Inicjalizacja()
        {
            if (!inicjalizacjaWykonana)
            {
                liczbaStalychKolumn = dg.Cols.Count;
                if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && !DesignMode)
                {
                    cntrl = new CntrlObrotySalda(upr, okres);
                    cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);
                    cPlanKont = new CntrlPlanKont(upr, okres);
                    cPlanKont.UstawXTPKOpis();

                    var kolXokres = okres;
                    // The first row colour is a configured parameter that falls back to the grid's
                    // normal background. The second colour is white.
                    koloryWierszy = new Color[]{
                        FKParKolory.DajKolorStosowanyLubDomyslny(kolXokres.okresO, "30KolOb", dg.Styles[CellStyleEnum.Normal].BackColor),
                        Color.White
                    };
                     kolorWaluty = FKParKolory.DajKolorStosowanyLubDomyslny(kolXokres.okresO, "10KolOb", ForeColor);
                }
                inicjalizacjaWykonana = true;
            }
        }

        /// <summary>
        /// Indent depth for the account column. It adds one extra level when SySlowObiektow is
        /// non-empty.
        /// </summary>
        private int DajPoziomDoPrezentacji(int poziomKonta)
        {
            if (!string.IsNullOrEmpty(parametry.SySlowObiektow))
            {
                return 1 + poziomKonta;
            }
            else return poziomKonta;
        }

        private void UCGridObrotySalda_Load(object sender, EventArgs e)
        {
            Inicjalizacja();
        }

        /// <summary>
        /// Supplies text for unbound cells from the row's bound account. The account column shows
        /// WyborKontoPrezentacja when SySlowObiektow is set together with the only-from-level mode,
        /// and the print variant otherwise. Value columns get the multi-line text from
        /// DajWartoscKolumnyWartosci.
        /// </summary>
        private void dg_GetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            if (e.Row >= dg.Rows.Fixed && e.Col >= dg.Cols.Fixed)
            {
                var wiersz = dg.Rows[e.Row];
                if (wiersz.DataSource != null)
                {
                    KontaDoZestObrotySalda konto = (KontaDoZestObrotySalda)wiersz.DataSource;
                    var kol = dg.Cols[e.Col];
                    if (kol.Name == "KontoKonto")
                    {
                        if (parametry.SySlowObiektow != null && parametry.PoziomKontRodzaj == PoziomKontEnum.KontaTylkoZPoziomu)
                        {
                            e.Value = konto.WyborKontoPrezentacja;
                        }
                        else
                        {
                            e.Value = konto.WyborKontoPrezentacjaDoWydrukow;
                        }
                    }
                    else if (kol.Name == "KontoNazwa")
                    {
                        e.Value = konto.DaneKonta.NzKonta;
                    }
                    else if (kol.Index == kolumnaSymboliWaluty)
                    {
                        e.Value = DajWartoscKolumnySymboliWalut(e.Row, konto);
                    }
                    else if (e.Col >= liczbaStalychKolumn)
                    {
                        e.Value = DajWartoscKolumnyWartosci(e.Row, e.Col, konto);
                    }
                }
            }

        }

        /// <summary>
        /// Paints every cell. It first ensures row presentation exists, then draws header rows
        /// centred with borders. Data rows get derived styles: bold for negative account levels,
        /// group background colour, indentation, toggle icons and the name button. Value cells get
        /// split PLN/currency text, with symbols in the reserved right margin. Errors are only
        /// traced, so one failing cell does not stop the rest of the painting.
        /// </summary>
        private void dg_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            try
            {
                WyznaczPrezentacjeWierszy();
                if (e.Row < dg.Rows.Fixed)
                {
                    var oldStyle = e.Style;
                    BorderDirEnum kierunekKrawedzi = BorderDirEnum.Horizontal;
                    // Upper header rows get borders in both directions. The last header row gets
                    // horizontal borders only.
                    if (e.Row < dg.Rows.Fixed - 1)
                    {
                        kierunekKrawedzi = BorderDirEnum.Both;
                    }
                    e.Style = DajStyl(e.Style, kierunekKrawedzi, SystemColors.ControlDark, null, null, null, TextAlignEnum.CenterCenter, null, null);
                    e.DrawCell();
                    e.Style = oldStyle;
                    e.Handled = true;
                }
                else
                {
                    var style = e.Style;
                    var wiersz = dg.Rows[e.Row];
                    PrezentacjaKonta prezentacja = (PrezentacjaKonta)wiersz.UserData;
                    KontaDoZestObrotySalda konto = (KontaDoZestObrotySalda)wiersz.DataSource;

                    bool? czyPogrubienieCzcionki = null;
                    if (konto.DaneKonta.Poziom < 0) czyPogrubienieCzcionki = true;
                    // Each DajStyl call derives from the previous result, so overrides accumulate:
                    // vertical border, then margins and alignment, then background colour.
                    e.Style = DajStyl(style, (BorderDirEnum.Vertical), null, null, null, null, null, czyPogrubienieCzcionki, null);

                    if (dg.Cols[e.Col].Style.Name == stylWyswietlaniaWartosci.Name)
                    {
                        e.Style = DajStyl(e.Style, null, null, null, stylWyswietlaniaWartosci.Margins.Left, stylWyswietlaniaWartosci.Margins.Right, stylWyswietlaniaWartosci.TextAlign, czyPogrubienieCzcionki, null);
                    }
                    else
                    {
                        e.Style = DajStyl(e.Style, null, null, null, 1, null, null, czyPogrubienieCzcionki, null);
                    }

                    //konto rysujemy nie podświetlone innym kolorem wiersza i nie prez. manewr
                    if (dg.RowSel != e.Row || (dg.ColSel == e.Col) && dg.Focused)
                    {
                        // Because && binds tighter than ||, the group colour applies to every row
                        // except the selected one. It also applies to the selected row's current
                        // cell while the grid has focus.
                        e.Style = DajStyl(e.Style, null, null, prezentacja.Kolor, null, null, null, czyPogrubienieCzcionki, null);
                    }
                    if (e.Col == kolumnaRozwijaniaKont)
                    {
                        if (prezentacja.Rozwiniete != null)
                        {
                            if (prezentacja.Rozwiniete.Value == true)
                            {
                                e.Image = imgZwinKonta;
                            }
                            else
                            {
                                e.Image = imgRozwinKonta;
                            }
                        }
                    }
                    else if (e.Col == kolumnaKonta)
                    {
                        // Account keys are indented 5 pixels per tree level. For example, level 2
                        // with SySlowObiektow set adds (2 + 1) * 5 = 15 pixels to the left margin.
                        e.Style = DajStyl(e.Style, null, null, null, e.Style.Margins.Left + DajPoziomDoPrezentacji(konto.PoziomWDrzewie) * 5, null, null, czyPogrubienieCzcionki, null);
                    }
                    else if (e.Col == kolumnaNazwyKonta)
                    {
                        // The right margin keeps the button image marginesPrzyciskuNazwyKonta
                        // pixels from the cell edge, matching the hit-test in dg_Click.
                        e.Style = DajStyl(e.Style, null, null, null, null, marginesPrzyciskuNazwyKonta, null, czyPogrubienieCzcionki, ImageAlignEnum.RightCenter);
                        e.Image = imgPrzyciskGrid;
                    }
                    else if (e.Col == kolumnaRozwijaniaWaluty)
                    {
                        e.Style = DajStyl(e.Style, null, null, null, null, null, null, null, ImageAlignEnum.CenterCenter);
                        if (prezentacja.WalutaRozwiniete != null)
                        {
                            if (prezentacja.WalutaRozwiniete.Value == true)
                            {
                                e.Image = imgZwinKonta;
                            }
                            else
                            {
                                e.Image = imgRozwinKonta;
                            }
                        }
                    }
                    else if (e.Col >= liczbaStalychKolumn && parametry.Waluta != WalutaEnum.PLN)
                    {
                        if (prezentacja.WalutaRozwiniete != null)
                        {
                            if (prezentacja.WalutaRozwiniete.Value == true && prezentacja.WalutySymbole != null && prezentacja.WalutySymbole.Length > 0)
                            {

                                var oldFore = e.Style.ForeColor;
                                // e.Text holds the multi-line text from DajWartoscKolumnyWartosci.
                                // It is drawn in two passes: first the PLN part with background
                                // and borders, then the currency part, content only, in
                                // kolorWaluty.
                                var wartoscKomorki = e.Text;
                                var wartoscSymboli = DajWartoscKolumnySymboliWalut(e.Row, e.Col, konto);
                                string wartoscPLN, wartoscWaluta, symbolePLN, symboleWaluta;
                                PodzielWartoscNaPLNiWalute(wartoscKomorki, wartoscSymboli, konto, prezentacja, out wartoscPLN, out wartoscWaluta, out symbolePLN, out symboleWaluta);
                                e.Text = wartoscPLN;
                                e.DrawCell();
                                e.Text = wartoscWaluta;
                                e.Style.ForeColor = kolorWaluty;
                                e.DrawCell(DrawCellFlags.Content);
                                var sz = e.Graphics.MeasureString(wartoscSymboli, e.Style.Font);
                                // Symbols go into the reserved right margin. The rectangle starts
                                // one pixel inside the margin and is as tall as the whole symbol
                                // text, so each symbol lines up with its value line.
                                var rect = new Rectangle(e.Bounds.X + e.Bounds.Width - e.Style.Margins.Right + 1, e.Bounds.Y + e.Style.Margins.Top, e.Style.Margins.Right - 1, (int)sz.Height);
                                e.Graphics.DrawString(symbolePLN, e.Style.Font, new SolidBrush(oldFore), rect);
                                e.Graphics.DrawString(symboleWaluta, e.Style.Font, new SolidBrush(kolorWaluty), rect);
                                e.Style.ForeColor = oldFore;
                                // Colour and text are restored because e.Style comes from the
                                // shared style cache, and the changed ForeColor would otherwise
                                // leak into other cells.
                                e.Text = wartoscKomorki;
                                e.Handled = true;
                            }
                        }
                    }

                    // Cells not painted by one of the branches above are drawn normally.
                    if (e.Handled == false)
                    {
                        e.DrawCell();
                        e.Handled = true;
                    }

                    //krawędź szara
                    e.Style = DajStyl(e.Style, BorderDirEnum.Both, Color.DarkGray, null, null, null, null, czyPogrubienieCzcionki, null);
                    // A dark grey border is drawn over the finished cell in both directions. Then
                    // the event's original style is put back.
                    e.DrawCell(DrawCellFlags.Border);
                    e.Style = style;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Błąd przy rysowaniu. (Row, col): ({0}, {1}), styl: \"{2}\"", e.Row, e.Col, e.Style?.Name));
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Handles clicks on data rows. The button area of a name cell opens the full account name,
        /// and the two toggle columns collapse or expand the account subtree or the currency lines.
        /// Rows whose toggle flag is null ignore clicks.
        /// </summary>
        private void dg_Click(object sender, EventArgs e)
        {
            HitTestInfo hitTestInfo = dg.HitTest();
            if (hitTestInfo.Row >= dg.Rows.Fixed)
            {
                if (hitTestInfo.Column == kolumnaNazwyKonta)
                {
                    var wiersz = dg.Rows[hitTestInfo.Row];
                    Rectangle rect = dg.GetCellRect(hitTestInfo.Row, hitTestInfo.Column, false);
                    Point pt = new Point(hitTestInfo.X - rect.X, hitTestInfo.Y - rect.Y);
                    // Button rectangle in cell coordinates, right-aligned with the same margin
                    // used in drawing and centred vertically. For example, a 150-pixel cell and a
                    // 12-pixel image give x from 132 to 144.
                    var t = new Rectangle(rect.Width - imgPrzyciskGrid.Width - marginesPrzyciskuNazwyKonta, (rect.Height - imgPrzyciskGrid.Height) / 2, imgPrzyciskGrid.Width, imgPrzyciskGrid.Height);
                    if (t.Contains(pt))
                    {
                        var konto = (KontaDoZestObrotySalda)wiersz.DataSource;
                        PokazNazwePelnaKonta(konto);
                        return;
                    }
                }
                else if (hitTestInfo.Column == kolumnaRozwijaniaKont)
                {
                    var prezentacjaGrupy = (PrezentacjaKonta)dg.Rows[hitTestInfo.Row].UserData;
                    if (prezentacjaGrupy.Rozwiniete != null)
                    {
                        if (prezentacjaGrupy.Rozwiniete.Value == true)
                        {
                            ZwinKonta(hitTestInfo.Row);
                            return;
                        }
                        else
                        {
                            RozwinKonta(hitTestInfo.Row);
                            return;
                        }
                    }
                }
                else if (hitTestInfo.Column == kolumnaRozwijaniaWaluty)
                {
                    var prezentacjaGrupy = (PrezentacjaKonta)dg.Rows[hitTestInfo.Row].UserData;
                    if (prezentacjaGrupy.WalutaRozwiniete != null)
                    {
                        if (prezentacjaGrupy.WalutaRozwiniete.Value == true)
                        {
                            ZwinWaluty(hitTestInfo.Row);
                            return;
                        }
                        else
                        {
                            RozwinWaluty(hitTestInfo.Row);
                            return;
                        }
                    }
                }
            }
        }
    }
}
