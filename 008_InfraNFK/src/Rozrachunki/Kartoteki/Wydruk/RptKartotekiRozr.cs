/*
 * Builds the printed account-card report for settlement accounts on top of C1Report definitions
 * held by a form that is never shown. PokazWyborParametrow creates the FrmWydruk print window, and
 * PokazWydruk then copies and regroups the entries, lays out the dynamic columns and attaches the
 * RptDodSumy sum subreports. It scales pages and fonts and shows the preview. While rptDetale
 * renders, rptDetale_StartSection filters each account's entries into an earlier-period and a
 * current-period binding source, computes that account's sum datasets and adds them to
 * dsSumaZestawienia for the grand total printed in the footer. Detail rows carry CustPoziomSumy 0,
 * sum rows carry levels 100 to 112, and a non-empty CustSyWaluty marks a currency row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Report;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using System.ComponentModel;
using drawing = System.Drawing;
using Infra.XInfra;
using System.Data;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK.Rozrachunki.Kartoteki.Wydruk
{
    /// <summary>
    /// Hidden form that holds the C1 report definitions for the receivables and payables account
    /// cards. PokazWyborParametrow must run before PokazWydruk, because it creates the print window
    /// that owns the main report.
    /// </summary>
    public class RptKartotekiRozr : Form
    {
        #region Pola prywatne
        private Uprawnienia upr;
        private CntrlKartotekiRozr cntrl;
        /// <summary>
        /// Print window that owns the main report, the texts returned by DajTekst and the print
        /// options; PokazWyborParametrow or WyplenijRaportWyboruDlaWydrukuZewnetrznego sets it,
        /// most methods read through it, and Dispose of this form releases it as well.
        /// </summary>
        private Wydruki.Prezentacja.FrmWydruk cWydruk;
        /// <summary>
        /// Placeholder until PokazWydruk replaces it with a view of XTPKOpis limited to accounts
        /// that are chosen and not hidden; rptDetale prints one detail section per row, and its
        /// Count decides whether the grand total and the spacing after each account appear.
        /// </summary>
        private System.Windows.Forms.BindingSource bds;
        /// <summary>
        /// Both entry sources are rebuilt for every account in rptDetale_StartSection: this one
        /// holds rows with CustWydrukGrupaDanychBiez false (groups 1 and 2), bdsDekrety holds rows
        /// with it true (group 3), and the sum methods read them, so they must be assigned before
        /// the sums are computed.
        /// </summary>
        private System.Windows.Forms.BindingSource bdsDekretyOkrPrzed;
        private System.Windows.Forms.BindingSource bdsDekrety;
        /// <summary>
        /// The working copy built by PrzygotujDaneDoWydruku; the dataset passed by the caller is
        /// never changed here, but this copy gains and loses sum rows and has its sign flipped
        /// temporarily while sums are computed.
        /// </summary>
        private DSKartotekiRozr ds;
        private NFK.ZarzadzanieRaportami.ParametryRozr parametryRaportu;
        private string rodzajRozr;
        /// <summary>
        /// Stays null unless the report has an analytic-area selection; when it is null every
        /// settlement account passes the account filter of the sum methods.
        /// </summary>
        private NFK.ZarzadzanieRaportami.DSWyborObEw dsWybObEw;
        /// <summary>
        /// Account plan descriptions for the period, used to check each account's RodzRozrach and
        /// its SySlow/SyAnal pair before sums are fetched.
        /// </summary>
        private NFK.PlanKont.DSXTPKOpis dsXTPKOpis;
        private Dictionary<string, bool> parametryCache = new Dictionary<string, bool>();
        /// <summary>
        /// Caches each option symbol read by DajWartoscOpcji, including the default used when
        /// reading fails, so the print window is asked once per symbol.
        /// </summary>
        private Dictionary<string, bool> opcjeCache = new Dictionary<string, bool>();
        private XInfra.ZnakiSpecjalneKonta znakiKonta;
        /// <summary>
        /// Every print flag starts true and is overwritten in PokazWydruk from the print options;
        /// the plain ones drive the per-period sum subreports, the Konta ones the per-account sums
        /// and the Wydawnictwa ones the grand total.
        /// </summary>
        private bool drukowacSumyZaOkres = true;
        private bool drukowacNarastajacoBezBO = true;
        private bool drukowacNarastajacoZBO = true;
        private bool drukowacWartosciDlaWalutRozl = true;
        private bool drukowacSumyZaOkresKonta = true;
        private bool drukowacNarastajacoBezBOKonta = true;
        private bool drukowacNarastajacoZBOKonta = true;
        private bool drukowacWartosciDlaWalutRozlKonta = true;
        private bool drukowacSumyZaOkresWydawnictwa = true;
        private bool drukowacNarastajacoBezBOWydawnictwa = true;
        private bool drukowacNarastajacoZBOWydawnictwa = true;
        private bool drukowacWartosciDlaWalutRozlWydawnictwa = true;
        /// <summary>
        /// Settlement lines are printed either for every row with open settlements
        /// (drukowacRozliczenia without TylkoWidoczne) or only for rows listed in
        /// wierszeZPokazanymRozl (TylkoWidoczne); see
        /// RptDetaleDekretyIDekretyOkrPrzed_StartSection.
        /// </summary>
        private bool drukowacRozliczenia = true;
        private bool drukowacRozliczeniaTylkoWidoczne = true;
        /// <summary>
        /// menNaglowki is the master layout: after every change to its column widths the other
        /// table managers are synchronised to it, so headers, numbers, entries and settlement lines
        /// stay aligned.
        /// </summary>
        private MenedzerKolumnRaportu menNaglowki;
        private MenedzerKolumnRaportu menNumery;
        private MenedzerKolumnRaportu menDetaleOkrPrzed;
        private MenedzerKolumnRaportu menDetale;
        private MenedzerKolumnRaportu menDetaleRozlOkrPrzed;
        private MenedzerKolumnRaportu menDetaleRozl;
        /// <summary>
        /// menKonta adds no columns; it is used only to read the current account row and its index
        /// while rptDetale renders.
        /// </summary>
        private MenedzerKolumnRaportu menKonta;
        /// <summary>
        /// Sum levels stored in CustPoziomSumy: 100 balance brought forward, 101 carried forward,
        /// 110 total, 111 cumulative without the opening balance, 112 cumulative with it; detail
        /// rows have 0.
        /// </summary>
        private const int PoziomSumyBO = 100;
        private const int PoziomSumyZPrzeniesienia = 101;
        private const int PoziomSumyRazemKonto = 110;
        private const int PoziomSumyNarastajacoBezBO = 111;
        private const int PoziomSumyNarastajacoZBO = 112;
        /// <summary>
        /// Has the same value 111 as PoziomSumyNarastajacoBezBO, so a filter on 111 selects both;
        /// WyliczSumeOkr stores its carried-forward total under PoziomSumyNarastajacoBezBO.
        /// </summary>
        private const int PoziomSumyRazemZPrzeniesieniem = 111;
        /// <summary>
        /// Function numbers whose columns may be summed; columns are named by the function number
        /// as text, so the sum code indexes rows with funkcja.ToString().
        /// </summary>
        private short[] wszystkieFunkcjeKtoreMoznaSumowac;
        /// <summary>
        /// The subset of summable functions whose sign OdwrocZnakWFunkcjachDoSumy flips;
        /// currency-value functions are excluded unless the currency-code function is used in the
        /// data.
        /// </summary>
        private short[] funkcjeKtoreSumowac;
        /// <summary>
        /// Empty clone of ds that collects the 110, 111 and 112 rows of every printed account;
        /// cleared at the start of each run so totals of a previous run are not added again.
        /// </summary>
        private NFK.Rozrachunki.Kartoteki.DSKartotekiRozr dsSumaZestawienia;
        /// <summary>
        /// Keys of rows whose settlements are expanded on screen; a new key is built for each
        /// printed row and searched with Array.IndexOf, so matching relies on how
        /// KluczWierszaDSKartotekiRozr defines equality.
        /// </summary>
        private KluczWierszaDSKartotekiRozr[] wierszeZPokazanymRozl;
        /// <summary>
        /// Defaults to false and is read from the print options in PokazWydruk.
        /// </summary>
        private bool kazdeKontoOdNowejStrony;
        private XOkresy okres;

        private System.ComponentModel.IContainer components;
        private C1.Win.C1Report.C1Report rptTabelaNumerow;
        private C1.Win.C1Report.C1Report rptLegenda;
        private C1.Win.C1Report.C1Report rptRaportWyboru;
        private C1.Win.C1Report.C1Report rptDetale;
        private C1.Win.C1Report.C1Report rptTabelaNaglowkow;
        private System.Windows.Forms.Label label1;
        #endregion

        #region Pola
        /// <summary>
        /// Exposes the selection-parameters report so other print paths can reuse its layout.
        /// </summary>
        public C1.Win.C1Report.C1Report RaportWyboru
        {
            get { return rptRaportWyboru; }
        }
        #endregion

        #region Konstruktor
        /// <summary>
        /// Keeps the permissions, controller and period used by every later query and connects both
        /// entry subreports to one StartSection handler.
        /// </summary>
        public RptKartotekiRozr(Uprawnienia upr, CntrlKartotekiRozr cntrl, XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;
            this.cntrl = cntrl;
            this.upr = upr;
            this.bds = new System.Windows.Forms.BindingSource();

            // Both entry subreports share the handler, which tells them apart by sender; the
            // subreports are fields of rptDetale, so InitializeComponent must have loaded the
            // definitions first.
            RptDetalePodraportDekretyOkrPrzed.StartSection += new ReportEventHandler(RptDetaleDekretyIDekretyOkrPrzed_StartSection);
            RptDetalePodraportDekerty.StartSection += new ReportEventHandler(RptDetaleDekretyIDekretyOkrPrzed_StartSection);
        }

        #endregion

        #region Publiczne metody
        /// <summary>
        /// Creates the print window from the settings dialog with this form's five report
        /// definitions and the auto-scaling callback, and returns true unless the user cancelled;
        /// on cancel the window is disposed at once.
        /// </summary>
        public bool PokazWyborParametrow(IWin32Window oknoRodzica)
        {
            // The settings object lives only for this block and is disposed when the block ends,
            // after FrmWydruk has been constructed with it.
            using (Wydruki.Prezentacja.FrmWyborUstawien ustawienia = new Wydruki.Prezentacja.FrmWyborUstawien(
                                "FK-EW-KARTOTEKIR",
                                "NFK",
                                upr,
                                null,
                                okres ))
            {
                ustawienia.WariantPreferencjaCzcionki = Wydruki.Prezentacja.FrmWyborUstawien.WariantPreferencjiCzciocnki.TylkoPreferencje;
                ustawienia.KluczFormatWydrukuWariant = "KartotekiR01";
                // Default preferred font size of 6.75 pt offered by the settings dialog.
                ustawienia.PrefCzcionkiDomyslnaPreferowanaWielkoscPt = new decimal(6.75);

                cWydruk = new Wydruki.Prezentacja.FrmWydruk(
                        oknoRodzica,
                        upr,
                        "NFK",
                        "FK-EW-KARTOTEKIR",
                        rptRaportWyboru,
                        rptLegenda,
                        rptTabelaNaglowkow,
                        rptTabelaNumerow,
                        rptDetale,
                        null,
                        null,
                        false,
                        ZwrocParametryAutoSkalowania,
                        new BindingSource(),
                        null,
                        ustawienia,
                        false,
                        okres,
                        null );
                // Anuluj is read straight after the constructor returns; the result is negated so
                // true means the user accepted.
                bool wynik = !cWydruk.Anuluj;
                if (cWydruk.Anuluj)
                {
                    cWydruk.Dispose();
                }

                return wynik;
            }
        }

        /// <summary>
        /// Prepares the data, column layout, sum subreports and scaling, then shows the print
        /// preview modally. It throws when PokazWyborParametrow has not created cWydruk.
        /// </summary>
        public void PokazWydruk(
            NFK.ZarzadzanieRaportami.ParametryRozr parametry,
            string rodzajRozr,
            DSKartotekiRozr ds,
            Dictionary<string, int> szerokoscKolumn,
            KluczWierszaDSKartotekiRozr[] wierszeZPokazanymRozl,
            IWin32Window oknoRodzica
            )
        {
            // cWydruk is created only by PokazWyborParametrow or
            // WyplenijRaportWyboruDlaWydrukuZewnetrznego, and the whole layout below depends on
            // its main report.
            if (cWydruk == null)
            {
                throw new InvalidOperationException("Przed wydrukowaniem trzeba wywołać PokazWyborParametrow!");
            }

            #region Inicjalizacja pól
            // Four colours come from the period settings with gray fallbacks: kolorBO backs the
            // header cells, kolorSumyRozl the settlement columns, kolorSaldRozl the account sums
            // and kolorSumWartRozl the grand total.
            drawing.Color kolorBO = FKParKolory.DajKolorStosowanyLubDomyslny(
                okres.okresO,
                "100KolRozrR",
                drawing.Color.FromArgb(211, 211, 211) );
            drawing.Color kolorSumyRozl = FKParKolory.DajKolorStosowanyLubDomyslny(
                okres.okresO,
                "101KolRozrR",
                drawing.Color.FromArgb(239, 239, 239) );
            drawing.Color kolorSaldRozl = FKParKolory.DajKolorStosowanyLubDomyslny(
                okres.okresO,
                "102KolRozrR",
                drawing.Color.FromArgb(230, 230, 230) );
            drawing.Color kolorSumWartRozl = FKParKolory.DajKolorStosowanyLubDomyslny(
                okres.okresO,
                "103KolRozrR",
                drawing.Color.FromArgb(211, 211, 211) );

            // Order matters: PrzygotujParametryDoWydruku reads the field rodzajRozr, and
            // PrzygotujDaneDoWydruku reads both the field parametryRaportu and the prepared
            // ordering, so these assignments must run in this sequence.
            this.rodzajRozr = rodzajRozr;
            this.parametryRaportu = PrzygotujParametryDoWydruku(parametry);
            this.ds = PrzygotujDaneDoWydruku(ds, parametryRaportu);
            // DataSet.Clone copies only the schema, so the grand-total collector starts empty with
            // the same tables and columns.
            this.dsSumaZestawienia = (DSKartotekiRozr)this.ds.Clone();
            this.wierszeZPokazanymRozl = wierszeZPokazanymRozl;

            // Special account characters for the period, needed to build composite account names
            // in rptDetale_StartSection.
            this.znakiKonta = FKParGlob.DajZnakiSpecjalneKonta(okres.okresO);

            dsXTPKOpis = new NFK.PlanKont.DSXTPKOpis();
            // Loads every account description of the period at once, so the per-account sum
            // methods look accounts up locally instead of querying for each one.
            XInfra.XTPKOpis.DajWszystkoOkresO(dsXTPKOpis, okres.okresO);
            NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami cntrlRap = new NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);

            // An area selection is loaded only for a selection by definition, or for an entered
            // selection with at least one definition row; in any other case dsWybObEw stays null
            // and no area filter applies.
            if( parametryRaportu.WyborObEwMetoda != null
                && (parametryRaportu.WyborObEwMetoda == NFK.ZarzadzanieRaportami.WyborObEwMetodaEnum.WgDefinicji
                    || (parametryRaportu.WyborObEwMetoda == NFK.ZarzadzanieRaportami.WyborObEwMetodaEnum.Wprowadzany
                            && parametryRaportu.WyborObEwWprowadzanyDefinicja != null
                            && parametryRaportu.WyborObEwWprowadzanyDefinicja.Length > 0 ) ) )
            {
                this.dsWybObEw = new NFK.ZarzadzanieRaportami.DSWyborObEw();

                if (parametryRaportu.WyborObEwMetoda == NFK.ZarzadzanieRaportami.WyborObEwMetodaEnum.WgDefinicji)
                {
                    cntrlRap.DajObEwWgDefinicji(
                        parametryRaportu.WyborObEwSymbol,
                        parametryRaportu.WyborObEwSymbolPrywatny,
                        this.dsWybObEw.WyborObEw );
                }
                else
                {
                    cntrlRap.DajObEwWgDefinicji(
                        parametryRaportu.WyborObEwWprowadzanyDefinicja,
                        dsWybObEw.WyborObEw );
                }
            }
            NFK.ZarzadzanieRaportami.DSWzorceWydrukowRozr dsWzorceRozr = new NFK.ZarzadzanieRaportami.DSWzorceWydrukowRozr();
            // Loads the selectable functions with their IloscZnakow, which sets the width of
            // single-function numeric columns below.
            cntrlRap.DajRozrFunkcjeDoWyboru(rodzajRozr, dsWzorceRozr.FKRozrachunkiFunkcjeWybor);

            // Width per character: a single-function numeric column whose function has 12
            // characters gets 70 × 12 = 840, in the same units as the PixelsToTwips widths of the
            // other columns.
            const float czcionkaWymaganaDlaPojedynczejCyfry = 70f;
            this.bds = new BindingSource(this.ds, this.ds.XTPKOpis.TableName);
            // Keeps only accounts marked CustWybor and not marked CustUkryj, giving a filter such
            // as "CustWybor=true AND CustUkryj=false".
            this.bds.Filter =
                this.ds.XTPKOpis.CustWyborColumn.ColumnName + "=true AND "
                + this.ds.XTPKOpis.CustUkryjColumn.ColumnName + "=false";
            #endregion
            #region Wykownaie raportu
            // Needs rodzajRozr and parametryRaportu set above, because the title and option lines
            // are built from them.
            this.WypelnijRaportWyboru();

            #region Ustawienie kolumn
            // Managers are created before any column is added; each header-type manager writes
            // into its report's header, each detail one into the detail section of its subreport.
            menKonta = new MenedzerKolumnRaportu(
                this.rptDetale,
                SectionTypeEnum.Detail,
                null );

            menNaglowki = new MenedzerKolumnRaportu(
                this.rptTabelaNaglowkow,
                SectionTypeEnum.Header,
                this.RptNaglowekPoleManedzerKolumn );
            menNumery = new MenedzerKolumnRaportu(
                this.rptTabelaNumerow,
                SectionTypeEnum.Header,
                this.RptNumeryPoleManedzerKolumn );

            menDetaleOkrPrzed = new MenedzerKolumnRaportu(
                this.RptDetalePodraportDekretyOkrPrzed,
                SectionTypeEnum.Detail,
                this.RptDetaleDekretyOkrPrzedPoleMenedzerKolumn );

            menDetale = new MenedzerKolumnRaportu(
                this.RptDetalePodraportDekerty,
                SectionTypeEnum.Detail,
                this.RptDetaleDekretyPoleMenedzerKolumn );

            // Settlement lines live in a subreport nested inside each entry subreport, so their
            // managers are built on that inner Subreport.
            menDetaleRozlOkrPrzed = new MenedzerKolumnRaportu(
                this.RptDetaleDekretyOkrPrzedPolePodraportDekretyRozl.Subreport,
                SectionTypeEnum.Detail,
                this.RptDetaleDekretyOkrPrzedDekretyRozlPoleMenedzerKolumn );

            menDetaleRozl = new MenedzerKolumnRaportu(
                this.RptDetaleDekretyPolePodraportDekretyRozl.Subreport,
                SectionTypeEnum.Detail,
                this.RptDetaleDekretyDekretyRozlPoleMenedzerKolumn );

            // Only columns tagged with KluczKolumnaDynamiczna become printed columns; indexKolumny
            // counts just those, so the printed numbers run 1, 2, 3 without gaps.
            int indexKolumny = 0;
            foreach (DataColumn kolumna in this.ds.DajTabeleDlaRodzajuRozr(rodzajRozr).Columns)
            {
                if( kolumna.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaDynamiczna) )
                {
                    // Every column that is not decimal is laid out as text, so only decimal
                    // columns can take the width derived from IloscZnakow.
                    Type typKolumny = ( kolumna.DataType == typeof(decimal) ? typeof(decimal) : typeof(string) );

                    bool czyLiczbowa = (typKolumny == typeof(decimal));
                    bool czyData = (typKolumny == typeof(DateTime));
                    // The functions behind a column come from its extended properties; a column
                    // must carry KluczFunkcje or the cast yields null and Length throws.
                    short[] funkcjeKolumny = (short[])kolumna.ExtendedProperties[DSKartotekiRozr.KluczFunkcje];

                    float szerPola;
                    // A numeric column backed by exactly one function gets a width from that
                    // function's character count, found with First, which throws if the function
                    // is missing from the list; any other column takes its on-screen width.
                    if ((czyLiczbowa || czyData) && funkcjeKolumny.Length == 1 )
                    {
                        short nrFunkcji = funkcjeKolumny[0];
                        int ileZnakow =
                            dsWzorceRozr.FKRozrachunkiFunkcjeWybor.First(k => k.NrFunkcji == nrFunkcji).IloscZnakow;
                        szerPola = czcionkaWymaganaDlaPojedynczejCyfry * ileZnakow;
                    }
                    else
                    {
                        // Other columns reuse the width shown on screen, converted from pixels to
                        // twips and cut to 70%; szerokoscKolumn must contain every dynamic column
                        // name or the lookup throws.
                        szerPola = C1.C1Excel.C1XLBook.PixelsToTwips(szerokoscKolumn[kolumna.ColumnName]);
                        szerPola = szerPola * 0.7f;
                    }

                    string nazwaKolumny;
                    // A display name stored in KluczKolumnaNazwa wins over the raw column name in
                    // the header.
                    if (kolumna.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaNazwa))
                    {
                        nazwaKolumny = (string)kolumna.ExtendedProperties[DSKartotekiRozr.KluczKolumnaNazwa];
                    }
                    else
                    {
                        nazwaKolumny = kolumna.ColumnName;
                    }

                    // Header cells get names "nag0", "nag1" and so on, and the number cells below
                    // use "nr0", "nr1", with texts "1", "2" and onward.
                    KolumnaStala kolumnaNaglowka = new KolumnaStala( "nag" + indexKolumny.ToString(), nazwaKolumny );
                    kolumnaNaglowka.KolorTla = kolorBO;
                    kolumnaNaglowka.Anchor = AnchorEnum.TopAndBottom;
                    kolumnaNaglowka.StylKolumny.SizeType = SizeType.Absolute;
                    kolumnaNaglowka.StylKolumny.Width = szerPola;
                    kolumnaNaglowka.MarginesLewo = 50;
                    kolumnaNaglowka.MarginesPrawo = 50;
                    kolumnaNaglowka.Wyrownanie = FieldAlignEnum.CenterTop;
                    menNaglowki.DodajKolumne(kolumnaNaglowka);

                    KolumnaStala kolumnaNumerNaglowka = new KolumnaStala( "nr" + indexKolumny.ToString(),
                                    ( indexKolumny + 1 ).ToString() );
                    kolumnaNumerNaglowka.MarginesLewo = 50;
                    kolumnaNumerNaglowka.MarginesPrawo = 50;
                    kolumnaNumerNaglowka.Wyrownanie = FieldAlignEnum.CenterBottom;
                    menNumery.DodajKolumne(kolumnaNumerNaglowka);

                    bool czyZasumowac = false;
                    bool czyRozliczenie = false;
                    #region KolDetaleOkrPrzed
                    // Each column is added to both entry managers and both settlement managers, so
                    // all four tables always have the same column count as the header.
                    KolumnaKartoteki kolDetOkrPrzed = new KolumnaKartoteki( kolumna, czyZasumowac );

                    kolDetOkrPrzed.MarginesLewo = 50;
                    kolDetOkrPrzed.MarginesPrawo = 50;

                    menDetaleOkrPrzed.DodajKolumne(kolDetOkrPrzed);
                    #endregion

                    #region KolDetale
                    KolumnaKartoteki kolDet = new KolumnaKartoteki( kolumna, czyZasumowac );

                    kolDet.MarginesLewo = 50;
                    kolDet.MarginesPrawo = 50;

                    menDetale.DodajKolumne(kolDet);
                    #endregion

                    #region KolDetaleRozl
                    // Settlement columns get the kolorSumyRozl background so settlement lines
                    // stand out from the entries they belong to.
                    KolumnaKartoteki kolDetRozlOkrPrzed = new KolumnaKartoteki(kolumna, czyRozliczenie);

                    kolDetRozlOkrPrzed.MarginesLewo = 50;
                    kolDetRozlOkrPrzed.MarginesPrawo = 50;
                    kolDetRozlOkrPrzed.KolorTla = kolorSumyRozl;

                    menDetaleRozlOkrPrzed.DodajKolumne(kolDetRozlOkrPrzed);
                    #endregion

                    #region KolDetaleRozl
                    KolumnaKartoteki kolDetRozl = new KolumnaKartoteki(kolumna, czyRozliczenie);

                    kolDetRozl.MarginesLewo = 50;
                    kolDetRozl.MarginesPrawo = 50;
                    kolDetRozl.KolorTla = kolorSumyRozl;

                    menDetaleRozl.DodajKolumne(kolDetRozl);
                    #endregion

                    indexKolumny += 1;
                }
            }
            // Copies the header manager's column widths to the other tables;
            // SkalujCzcionkeDoWspolczynnika repeats this after it rescales the headers.
            menNumery.SynchronizujKolumnyWgManagera(menNaglowki);
            menDetaleOkrPrzed.SynchronizujKolumnyWgManagera(menNaglowki);
            menDetale.SynchronizujKolumnyWgManagera(menNaglowki);
            menDetaleRozlOkrPrzed.SynchronizujKolumnyWgManagera(menNaglowki);
            menDetaleRozl.SynchronizujKolumnyWgManagera(menNaglowki);

            //Tymczasowo wymagane, gdy generowane są funkcje, które nie powinny wystąpić w obu walutach
            bool czyFunkcjaStaleWWalucieRozlNotowania
                = cntrl.CzyWykorzystanoFunkcje(this.ds, rodzajRozr, Int16.Parse(cntrl.KolumnaFunkcjaSyWaluty));

            //Kolumna kodu waluty jest drukowana w sposób specjalny, bo sumujemy wiersze walutowe również w wartościach pln
            string kolumnaKoduWaluty = cntrl.DajKolumnyPrezentacyjneZFunkcjami(
                    this.ds,
                    rodzajRozr,
                    new short[] { Int16.Parse(cntrl.KolumnaFunkcjaSyWaluty) }).FirstOrDefault();

            // Without the currency-code function in the data, currency-value functions are left
            // out of the summed set; with it, every summable function is summed.
            wszystkieFunkcjeKtoreMoznaSumowac = cntrl.DajKolumnyKtoreMoznaSumowacDodatkoweSumy(rodzajRozr);
            if (!czyFunkcjaStaleWWalucieRozlNotowania)
            {
                funkcjeKtoreSumowac = wszystkieFunkcjeKtoreMoznaSumowac
                    .Except( cntrl.DajKolumnyZWartosciamiWalutowymi() ).ToArray();
            }
            else
            {
                funkcjeKtoreSumowac = wszystkieFunkcjeKtoreMoznaSumowac;
            }
            // Names of the presentation columns that show the summed functions; every RptDodSumy
            // subreport below receives them.
            string[] funkcjePrezentacyjneKTorSumowac
                = cntrl.DajKolumnyPrezentacyjneZFunkcjami( this.ds, rodzajRozr, funkcjeKtoreSumowac );
            #endregion

            #region Czytanie ustawien drukowania
            // Each option uses the current field value as its default, so a missing or unreadable
            // option leaves the setting as declared above.
            kazdeKontoOdNowejStrony = DajWartoscOpcji("010KartRN1", kazdeKontoOdNowejStrony);

            drukowacSumyZaOkres = DajWartoscOpcji("010RSumOK1", drukowacSumyZaOkres);
            drukowacNarastajacoBezBO = DajWartoscOpcji("020RSumOK2", drukowacNarastajacoBezBO);
            drukowacNarastajacoZBO = DajWartoscOpcji("030RSumOK3", drukowacNarastajacoZBO);
            drukowacWartosciDlaWalutRozl = DajWartoscOpcji("040RSumOK4", drukowacWartosciDlaWalutRozl);

            drukowacSumyZaOkresKonta = DajWartoscOpcji("010RSumK1", drukowacSumyZaOkresKonta);
            drukowacNarastajacoBezBOKonta = DajWartoscOpcji("020RSumK2", drukowacNarastajacoBezBOKonta);
            drukowacNarastajacoZBOKonta = DajWartoscOpcji("030RSumK3", drukowacNarastajacoZBOKonta);
            drukowacWartosciDlaWalutRozlKonta = DajWartoscOpcji("040RSumK4", drukowacWartosciDlaWalutRozlKonta);

            drukowacSumyZaOkresWydawnictwa = DajWartoscOpcji("010RSumW1", drukowacSumyZaOkresWydawnictwa);
            drukowacNarastajacoBezBOWydawnictwa = DajWartoscOpcji("020RSumW2", drukowacNarastajacoBezBOWydawnictwa);
            drukowacNarastajacoZBOWydawnictwa = DajWartoscOpcji("030RSumW3", drukowacNarastajacoZBOWydawnictwa);
            drukowacWartosciDlaWalutRozlWydawnictwa = DajWartoscOpcji("040RSumW4", drukowacWartosciDlaWalutRozlWydawnictwa);

            drukowacRozliczenia = DajWartoscOpcji("010RozlWsz", drukowacRozliczenia);
            drukowacRozliczeniaTylkoWidoczne = DajWartoscOpcji("020RozlWid", drukowacRozliczeniaTylkoWidoczne);

            // Lines of the earlier sum subreports are drawn after the sum name; settlement lines
            // there are not drawn.
            WyswietlanieLiniiEnum wyswLiniiSumy = WyswietlanieLiniiEnum.PokazujZaNazwaSumy;
            WyswietlanieLiniiEnum wyswLiniiRozl = WyswietlanieLiniiEnum.NiePokazuj;
            #endregion
            #region SumowaniePrzed

            // The earlier-period opening subreport exists only when cumulative sums with the
            // opening balance are printed; its rows are later filtered by DajFiltrOkrPrzedPrzed,
            // which then always contains levels 100 and 101.
            if (drukowacNarastajacoZBO)
            {
                RptDodSumy dodSumaPrzed = new RptDodSumy();
                // All sum subreports take the layout of menDetale, so their columns line up with
                // the current-period entries.
                this.RptDetaleDekretyOkrPrzedPolePodraportSumyPrzed.Subreport
                    = dodSumaPrzed.DajRaport(
                        parametry,
                        funkcjePrezentacyjneKTorSumowac,
                        kolumnaKoduWaluty,
                        this.menDetale,
                        this.ds.RAP_FAKTUR.CustNazwaSumyColumn.ColumnName,
                        wyswLiniiSumy,
                        wyswLiniiRozl,
                        drawing.Color.White);
            }
            else
            {
                this.RptDetaleDekretyOkrPrzedPolePodraportSumyPrzed.Visible = false;
            }

            // The current-period opening subreport is always built; at render time it receives
            // only level 101 rows.
            RptDodSumy dodSumaPrzed2 = new RptDodSumy();
            this.RptDetaleDekretyPolePodraportSumyPrzed.Subreport
                = dodSumaPrzed2.DajRaport(
                    parametry,
                    funkcjePrezentacyjneKTorSumowac,
                    kolumnaKoduWaluty,
                    this.menDetale,
                    this.ds.RAP_FAKTUR.CustNazwaSumyColumn.ColumnName,
                    wyswLiniiSumy,
                    wyswLiniiRozl,
                    drawing.Color.White);
            #endregion

            #region SumowaniePo
            WyswietlanieLiniiEnum wyswLiniiSumy2 = WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci;
            WyswietlanieLiniiEnum wyswLiniiRozl2 = WyswietlanieLiniiEnum.PokazujZaNazwaSumy;
            // Both closing subreports exist when any of the three period sums is printed, which
            // keeps DajFiltrOkrPrzedPo and DajFiltrOkrPo from producing an empty list.
            if (drukowacSumyZaOkres || drukowacNarastajacoBezBO || drukowacNarastajacoZBO)
            {
                RptDodSumy dodSumaPo = new RptDodSumy();
                this.RptDetaleDekretyOkrPrzedPolePodraportSumyPo.Subreport = dodSumaPo.DajRaport(
                    parametry,
                    funkcjePrezentacyjneKTorSumowac,
                    kolumnaKoduWaluty,
                    this.menDetale,
                    this.ds.RAP_FAKTUR.CustNazwaSumyColumn.ColumnName,
                    wyswLiniiSumy2,
                    wyswLiniiRozl2,
                    drawing.Color.White);

                RptDodSumy dodSumaPo2 = new RptDodSumy();
                this.RptDetaleDekretyPolePodraportSumyPo.Subreport = dodSumaPo2.DajRaport(
                    parametry,
                    funkcjePrezentacyjneKTorSumowac,
                    kolumnaKoduWaluty,
                    this.menDetale,
                    this.ds.RAP_FAKTUR.CustNazwaSumyColumn.ColumnName,
                    wyswLiniiSumy2,
                    wyswLiniiRozl2,
                    drawing.Color.White);
            }
            else
            {
                this.RptDetaleDekretyOkrPrzedPolePodraportSumyPo.Visible = false;
                this.RptDetaleDekretyPolePodraportSumyPo.Visible = false;
            }

            #region SumyKonta
            // The per-account sum subreport is built when any of its three kinds is printed and
            // gets the kolorSaldRozl background.
            if (drukowacSumyZaOkresKonta
                    || drukowacNarastajacoBezBOKonta
                    || drukowacNarastajacoZBOKonta)
            {
                WyswietlanieLiniiEnum wyswLiniiSumyKonta = WyswietlanieLiniiEnum.PokazujZaNazwaSumy;
                WyswietlanieLiniiEnum wyswLiniiRozlKonta = WyswietlanieLiniiEnum.PokazujZaNazwaSumy;

                RptDodSumy dodSumaKonta = new RptDodSumy();
                this.RptDetalePolePodraportSumyKonta.Subreport = dodSumaKonta.DajRaport(
                    parametry,
                    funkcjePrezentacyjneKTorSumowac,
                    kolumnaKoduWaluty,
                    this.menDetale,
                    this.ds.RAP_FAKTUR.CustNazwaSumyColumn.ColumnName,
                    wyswLiniiSumyKonta,
                    wyswLiniiRozlKonta,
                    kolorSaldRozl);
            }
            else
            {
                this.RptDetalePolePodraportSumyKonta.Visible = false;
            }

            #endregion
            #region SumyZestawienia
            // A grand total is built only for more than one printed account; for one account it
            // would repeat that account's sums.
            if (bds.Count > 1
                && (drukowacSumyZaOkresWydawnictwa
                        || drukowacNarastajacoBezBOWydawnictwa
                        || drukowacNarastajacoZBOWydawnictwa) )
            {
                RptDodSumy dodSumaZestawienie = new RptDodSumy();
                this.RptDetalePolePodraportSumaZestawienia.Subreport = dodSumaZestawienie.DajRaport(
                    parametry,
                    funkcjePrezentacyjneKTorSumowac,
                    kolumnaKoduWaluty,
                    this.menDetale,
                    this.ds.RAP_FAKTUR.CustNazwaSumyColumn.ColumnName,
                    WyswietlanieLiniiEnum.PokazujZaNazwaSumy,
                    WyswietlanieLiniiEnum.PokazujZaNazwaSumy,
                    kolorSumWartRozl );
            }
            else
            {
                this.RptDetalePolePodraportSumaZestawienia.Visible = false;
            }
            #endregion

            // No spacing after each account when each account starts a new page or only one
            // account is printed; otherwise the gap equals the account label's height.
            if (kazdeKontoOdNowejStrony || bds.Count < 2)
            {
                this.RptDetalePoleOdstepPoKonto.Visible = false;
            }
            else
            {
                this.ZmienWysokoscPolaPodraportu( RptDetalePoleOdstepPoKonto, this.RptDetalePoleKonto.Height );
            }

            // Gaps after the earlier and current entry blocks are half the account label's height.
            this.ZmienWysokoscPolaPodraportu( RptDetaleDekretyOkrPrzedOdstepPo, this.RptDetalePoleKonto.Height / 2 );
            this.ZmienWysokoscPolaPodraportu( RptDetaleDekretyPoleOdstepPo, this.RptDetalePoleKonto.Height / 2 );
            #endregion

            // Binds the filtered account list only now, after every subreport and column is in
            // place.
            this.rptDetale.DataSource.Recordset = this.bds;

            SkalowanieRaportow skaluj = new SkalowanieRaportow();
            // Widths are first fitted to the page, then every part is aligned to the main report,
            // and the main report with its subreports is scaled to 0.7 vertically and in font
            // size.
            skaluj.DostosujSzerokoscDoStrony(this.cWydruk.RaportGlowny);
            skaluj.DostosujSzerokoscDoRaportu(rptRaportWyboru, cWydruk.RaportGlowny);
            skaluj.DostosujSzerokoscDoRaportu(rptTabelaNaglowkow, cWydruk.RaportGlowny);
            skaluj.DostosujSzerokoscDoRaportu(rptTabelaNumerow, cWydruk.RaportGlowny);
            skaluj.DostosujSzerokoscDoRaportu(rptDetale, cWydruk.RaportGlowny);
            skaluj.DostosujSzerokoscDoRaportu(rptLegenda, cWydruk.RaportGlowny);
            skaluj.SkalujRaport(
                cWydruk.RaportGlowny,
                new ParametrySkalowania { SkalujWPionie = true, SkalujCzcionke = true, WspolczynnikSkalowania = 0.7, SkalowacPodraporty = true });
            // Settlement subreports get a further 0.8 on top of the main scaling, so settlement
            // lines print smaller than the entries above them.
            skaluj.SkalujRaport(menDetaleRozlOkrPrzed.Raport, new ParametrySkalowania { SkalujCzcionke = true, SkalujWPionie = true, WspolczynnikSkalowania = 0.8 });
            skaluj.SkalujRaport(menDetaleRozl.Raport, new ParametrySkalowania { SkalujCzcionke = true, SkalujWPionie = true, WspolczynnikSkalowania = 0.8 });

            // Font sizes are adjusted last, because this step reads the widths produced by the
            // scaling above and may turn the page to landscape.
            SkalujCzcionkiWgWartosciPreferowanych();

            // The preview is modal; after it closes the print window is disposed here.
            cWydruk.ShowDialog(oknoRodzica);
            cWydruk.Dispose();
            #endregion
        }

        /// <summary>
        /// Applies the print format preferences: margins in millimetres converted to twips (200
        /// twips by default), then a minimum font of 6 pt and a preferred 8.5 pt unless the format
        /// sets others, then resizes the full-width lines to the new column width.
        /// </summary>
        private void SkalujCzcionkiWgWartosciPreferowanych()
        {
            Wydruki.Podstawy.XWydrukiFormaty preferowaneParametryFormatuWydruku = cWydruk.DajFormatWydruku();
            double marginesGora = 200;
            double marginesDol = 200;
            double marginesLewo = 200;
            double marginesPrawo = 200;
            float wartoscMinimalna = 6;
            float wartoscPreferowana = 8.5F;
            // Each preference that is null keeps its default, so a format may set only some
            // margins or only one font size.
            if (preferowaneParametryFormatuWydruku != null)
            {
                if (preferowaneParametryFormatuWydruku.marginesGora != null)
                {
                    marginesGora
                        = SkalowanieRaportow.InchesToTwips(
                        SkalowanieRaportow.MmToInch(
                            Convert.ToDouble(preferowaneParametryFormatuWydruku.marginesGora.Value) ) );
                }
                if (preferowaneParametryFormatuWydruku.marginesDol != null)
                {
                    marginesDol
                        = SkalowanieRaportow.InchesToTwips(
                        SkalowanieRaportow.MmToInch(
                            Convert.ToDouble(preferowaneParametryFormatuWydruku.marginesDol.Value) ) );
                }
                if (preferowaneParametryFormatuWydruku.marginesLewo != null)
                {
                    marginesLewo
                        = SkalowanieRaportow.InchesToTwips(
                        SkalowanieRaportow.MmToInch(
                            Convert.ToDouble(preferowaneParametryFormatuWydruku.marginesLewo.Value) ) );
                }
                if (preferowaneParametryFormatuWydruku.marginesPrawo != null)
                {
                    marginesPrawo
                        = SkalowanieRaportow.InchesToTwips(
                        SkalowanieRaportow.MmToInch(
                            Convert.ToDouble(preferowaneParametryFormatuWydruku.marginesPrawo.Value) ) );
                }
                if (preferowaneParametryFormatuWydruku.czcionkaMinimalnaPt != null)
                {
                    wartoscMinimalna = Convert.ToSingle(preferowaneParametryFormatuWydruku.czcionkaMinimalnaPt.Value);
                }
                if (preferowaneParametryFormatuWydruku.czcionkaPreferowanaPt != null)
                {
                    wartoscPreferowana = Convert.ToSingle(preferowaneParametryFormatuWydruku.czcionkaPreferowanaPt.Value);
                }
            }
            (new SkalowanieRaportow()).MinimalizujMarginesy( this.cWydruk.RaportGlowny, marginesGora, marginesDol, marginesLewo, marginesPrawo );

            //Czcionka minimalna
            double wspSkalCzcionki = wartoscMinimalna / rptDetale.Font.Size;
            // Forces the font down or up to the minimum: with rptDetale at 8 pt and a minimum of 6
            // pt the factor is 6 / 8 = 0.75, applied even if the columns then need narrowing.
            this.SkalujCzcionkeDoWspolczynnika(wspSkalCzcionki, true);
            //Czcionka preferowana
            if (rptDetale.Font.Size < wartoscPreferowana)
            {
                // If the font is still below the preferred size it is grown without forcing: from
                // 6 pt to 8.5 pt the factor is about 1.417, but SkalujCzcionkeDoWspolczynnika
                // grows only as far as the width allows.
                wspSkalCzcionki = wartoscPreferowana / rptDetale.Font.Size;
                this.SkalujCzcionkeDoWspolczynnika(wspSkalCzcionki, false);
            }

            // Lines and the account label span the whole table, so after scaling they take the
            // header manager's summed column width.
            int szerokoscRaportuPoSkalowaniu = this.menNaglowki.SzerokoscObszaruObliczonaZKolumn;
            this.RptDetalePoleLiniaGoraKonto.Width = szerokoscRaportuPoSkalowaniu;
            this.RptDetalePoleLiniaDolKonto.Width = szerokoscRaportuPoSkalowaniu;
            this.RptDetaleDekretyPoleLiniaRokMiesiacHeader.Width = szerokoscRaportuPoSkalowaniu;
            this.RptDetaleDekretyOkrPrzedPoleLiniaRokMiesiacHeader.Width = szerokoscRaportuPoSkalowaniu;
            this.RptDetalePoleLiniaDol.Width = szerokoscRaportuPoSkalowaniu;
            this.RptNaglowekPoleLiniaDol.Width = szerokoscRaportuPoSkalowaniu;
            this.RptNaglowekPoleLiniaGora.Width = szerokoscRaportuPoSkalowaniu;
            this.RptNumeryPoleLiniaDol.Width = szerokoscRaportuPoSkalowaniu;
            this.RptDetalePoleKonto.Width = szerokoscRaportuPoSkalowaniu;
        }

        /// <summary>
        /// Scales the font by wspSkalCzcionki and the column widths by a factor that keeps the
        /// table inside the printable width. If the scaled table is too wide the page is first
        /// turned to landscape; when it is still too wide, a forced call keeps the font factor and
        /// squeezes the widths, while an unforced call grows both only as far as fits and never
        /// shrinks.
        /// </summary>
        private void SkalujCzcionkeDoWspolczynnika(double wspSkalCzcionki, bool wymusSkalowanie)
        {
            SkalowanieRaportow skaluj = new SkalowanieRaportow();
            int szerObszarNaglowkow = this.menNaglowki.SzerokoscObszaruObliczonaZKolumn;
            double szerokoscPoSkalowaniuCzcionki = szerObszarNaglowkow * wspSkalCzcionki;
            // Landscape is chosen only when the scaled width exceeds the area and the page is not
            // landscape already.
            if (this.menNaglowki.SzerokoscObszaru < szerokoscPoSkalowaniuCzcionki)
            {
                if (cWydruk.RaportGlowny.Layout.Orientation != OrientationEnum.Landscape)
                {
                    skaluj.ObrocRaport(this.cWydruk.RaportGlowny);
                }
            }

            double wspolczynnikSkalowaniaCzcionki;
            double wspolczynnikSkalowaniaSzerokosci;
            // SzerokoscObszaru is read again after the possible rotation, so a page turned to
            // landscape may now hold the scaled table.
            if (this.menNaglowki.SzerokoscObszaru < szerokoscPoSkalowaniuCzcionki)
            {
                if (wymusSkalowanie)
                {
                    // Forced case: a table 9500 wide after scaling with an area of 9000 keeps font
                    // factor 0.95 and gets width factor 0.95 × 9000 / 9500 = 0.9, ending exactly
                    // at the area width.
                    double wspSkalSzer
                        = this.menNaglowki.SzerokoscObszaru / szerokoscPoSkalowaniuCzcionki;
                    wspolczynnikSkalowaniaCzcionki = wspSkalCzcionki;
                    wspolczynnikSkalowaniaSzerokosci = wspSkalCzcionki * wspSkalSzer;
                }
                else
                {
                    // Unforced case: a table 10000 wide with an area of 9000 gives 0.9, and
                    // Math.Max makes it 1.0, so neither font nor widths change; only a table
                    // narrower than the area grows.
                    double wspSkalSzer = this.menNaglowki.SzerokoscObszaru / szerObszarNaglowkow;
                    wspolczynnikSkalowaniaCzcionki = Math.Max(1.0, wspSkalSzer);
                    wspolczynnikSkalowaniaSzerokosci = wspolczynnikSkalowaniaCzcionki;
                }
            }
            else
            {
                // The table fits, so font and widths grow or shrink by the same factor.
                wspolczynnikSkalowaniaCzcionki = wspSkalCzcionki;
                wspolczynnikSkalowaniaSzerokosci = wspolczynnikSkalowaniaCzcionki;
            }

            ParametrySkalowania sk = new ParametrySkalowania { SkalujWPionie = true, SkalujCzcionke = true,
                WspolczynnikSkalowania = wspolczynnikSkalowaniaCzcionki, SkalowacPodraporty = true };
            skaluj.SkalujRaport( this.cWydruk.RaportGlowny, sk );

            // Only the header manager is rescaled directly; the synchronisation below copies its
            // new widths to the other tables.
            foreach (KolumnaRaportu kol in this.menNaglowki.Kolumny)
            {
                kol.StylKolumny.Width
                    = Convert.ToSingle(kol.StylKolumny.Width * wspolczynnikSkalowaniaSzerokosci);
            }

            menNumery.SynchronizujKolumnyWgManagera(menNaglowki);
            menDetaleOkrPrzed.SynchronizujKolumnyWgManagera(menNaglowki);
            menDetale.SynchronizujKolumnyWgManagera(menNaglowki);
            menDetaleRozlOkrPrzed.SynchronizujKolumnyWgManagera(menNaglowki);
            menDetaleRozl.SynchronizujKolumnyWgManagera(menNaglowki);

            int iloscGrupWidocznych = rptDetale.Groups
                .Cast<C1.Win.C1Report.Group>().Count(g => g.SectionFooter.Visible);

            // Sum subreports keep their own column managers, so they are rescaled with the same
            // width factor to stay aligned; subreports that were never built are skipped inside
            // PrzeskalujKolumnyPodraportuSum.
            PrzeskalujKolumnyPodraportuSum(
                wspolczynnikSkalowaniaSzerokosci,
                RptDetaleDekretyOkrPrzedPolePodraportSumyPrzed.Subreport);
            PrzeskalujKolumnyPodraportuSum(
                wspolczynnikSkalowaniaSzerokosci,
                RptDetaleDekretyPolePodraportSumyPrzed.Subreport);
            PrzeskalujKolumnyPodraportuSum(
                wspolczynnikSkalowaniaSzerokosci,
                RptDetaleDekretyOkrPrzedPolePodraportSumyPo.Subreport);
            PrzeskalujKolumnyPodraportuSum(
                wspolczynnikSkalowaniaSzerokosci,
                RptDetaleDekretyPolePodraportSumyPo.Subreport);
            PrzeskalujKolumnyPodraportuSum(
                wspolczynnikSkalowaniaSzerokosci,
                RptDetalePolePodraportSumyKonta.Subreport);
            PrzeskalujKolumnyPodraportuSum(
                wspolczynnikSkalowaniaSzerokosci,
                RptDetalePolePodraportSumaZestawienia.Subreport);
        }

        /// <summary>
        /// Multiplies every column width of a sum subreport by wspolczynnik, taking its column
        /// manager from Tag; a null subreport or one without a Tag is left alone, and a Tag of any
        /// other type makes the cast throw.
        /// </summary>
        private void PrzeskalujKolumnyPodraportuSum(double wspolczynnik, C1Report subreport)
        {
            if (subreport != null && subreport.Tag != null)
            {
                MenedzerKolumnRaportu menedzer = (MenedzerKolumnRaportu)subreport.Tag;
                foreach (KolumnaRaportu kol in menedzer.Kolumny)
                {
                    kol.StylKolumny.Width = Convert.ToSingle(kol.StylKolumny.Width * wspolczynnik);
                }
            }
        }
        #endregion

        #region Metody prywatne

        /// <summary>
        /// Returns a copy of the parameters whose entered ordering starts with the presented
        /// account and then the current-data flag, followed by the ordering chosen by the user.
        /// Rows are then grouped per account, and because false sorts before true, earlier-period
        /// rows come before current ones.
        /// </summary>
        private ParametryRozr PrzygotujParametryDoWydruku(ParametryRozr parametry)
        {
            // The caller's parameters are cloned, so the changed ordering affects only this print.
            ParametryRozr parametryRaportu = (ParametryRozr)parametry.Clone();
            string sortWgParametrow = DajSortowanieWgParametrow(parametry);
            cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(parametryRaportu, rodzajRozr, ref sortWgParametrow);
            KolumnaSortowania[] kolumnySortowania
                = cntrl.DajKolumnyWzorcaJakoKolumnySort(parametryRaportu, rodzajRozr);
            SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(
                sortWgParametrow,
                kolumnySortowania );

            // This dataset serves only as a source of column names for the two leading sort keys.
            DSKartotekiRozr ds = new DSKartotekiRozr();
            List<KolumnaSortowania> sortTmp = new List<KolumnaSortowania>(kolumnySortowania);
            sortTmp.Insert( 0,
                new KolumnaSortowania()
                {
                    Nazwa = ds.RAP_FAKTUR.CustWydrukKontoPrezColumn.ColumnName,
                    KierunekSortowania = SortOrder.Ascending
                } );

            sortTmp.Insert(
                1,
                new KolumnaSortowania()
                {
                    Nazwa = ds.RAP_FAKTUR.CustWydrukGrupaDanychBiezColumn.ColumnName,
                    KierunekSortowania = SortOrder.Ascending
                });

            // Example: a user ordering of [CustDowodNr] becomes [CustWydrukKontoPrez,
            // CustWydrukGrupaDanychBiez, CustDowodNr], stored as an entered ordering for this kind
            // of settlement.
            string nowyWzorzecSortowania = SortZlozonyNarzedzia.DajSortStringBindingSource(sortTmp.ToArray());
            parametryRaportu.UstawUporzadkowanieMetoda(
                rodzajRozr,
                NFK.ZarzadzanieRaportami.UporzadkowanieMetodaEnum.Wprowadzany );
            parametryRaportu.UstawUporzadkowanieWprowadzanyDefinicja(rodzajRozr, nowyWzorzecSortowania);

            return parametryRaportu;
        }

        /// <summary>
        /// Takes a sort string that already starts with the presented account and the current-data
        /// flag, as PrzygotujParametryDoWydruku makes it, and inserts CustWydrukGrupa third, so
        /// within the earlier block group 1 prints before group 2.
        /// </summary>
        private string DajSortDoWydruku(string sortStringWgParametrow, DSKartotekiRozr ds)
        {
            List<KolumnaSortowania> ret
                = new List<KolumnaSortowania>(
                    SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortStringWgParametrow) );

            // Any sort string without those two leading columns is rejected with ArgumentException
            // instead of producing a report grouped the wrong way.
            if (ret.Count < 2
                || ret[0].Nazwa != ds.RAP_FAKTUR.CustWydrukKontoPrezColumn.ColumnName
                || ret[1].Nazwa != ds.RAP_FAKTUR.CustWydrukGrupaDanychBiezColumn.ColumnName )
            {
                throw new ArgumentException("Sortowanie powinno zaczynas sie od CustWydrukKontoPrez i CustWydrukGrupaDanychBiez", "sortStringWgParametrow");
            }

            // Example: [CustWydrukKontoPrez, CustWydrukGrupaDanychBiez, X] becomes
            // [CustWydrukKontoPrez, CustWydrukGrupaDanychBiez, CustWydrukGrupa, X].
            ret.Insert(
                2,
                new KolumnaSortowania()
                {
                    Nazwa = ds.RAP_FAKTUR.CustWydrukGrupaColumn.ColumnName,
                    KierunekSortowania = SortOrder.Ascending
                } );
            return SortZlozonyNarzedzia.DajSortStringBindingSource(ret.ToArray());
        }

        /// <summary>
        /// Copies the caller's data with its rows and removes existing sums. It sets each row's
        /// presented account (the aggregate it belongs to, or itself) and assigns groups. After
        /// sorting by the parameter ordering it recomputes sums with the controller, adjusts the
        /// new sum rows, and re-sorts the view for printing.
        /// </summary>
        private DSKartotekiRozr PrzygotujDaneDoWydruku(DSKartotekiRozr ds, NFK.ZarzadzanieRaportami.ParametryRozr parametryRozr)
        {
            DSKartotekiRozr dsKopia = (DSKartotekiRozr)ds.Copy();
            cntrl.UsunSumy(dsKopia, rodzajRozr);

            var slAgregaty = cntrl.DajKontaIIchAgregaty(dsKopia);
            DataTable dtWybor = dsKopia.DajTabeleDlaRodzajuRozr(rodzajRozr);
            string kolumnaKontoDokladne = dsKopia.RAP_FAKTUR.CustKontoColumn.ColumnName;
            string kolKontoPrez = ds.RAP_FAKTUR.CustWydrukKontoPrezColumn.ColumnName;

            foreach (DataRow wiersz in dtWybor.Rows)
            {
                // CustKonto is cast to string, so every row of the chosen table must have an
                // account value.
                string konto = (string)wiersz[kolumnaKontoDokladne];
                if (slAgregaty.ContainsKey(konto))
                {
                    // An account listed in the aggregate map is printed under its aggregate, so
                    // several accounts share one card.
                    wiersz[kolKontoPrez] = slAgregaty[konto];
                }
                else
                {
                    wiersz[kolKontoPrez] = konto;
                }
            }

            #region Podział grup dla dekretów
            // Group 1 is a dated row before the period start okres.dataOd, group 2 a row before
            // the report's OkresOd, group 3 everything else including rows without a date; only
            // group 3 counts as current data.
            string kolumnaWydrukGrupaDekrety = ds.RAP_FAKTUR.CustWydrukGrupaColumn.ColumnName;
            string kolumnaWydrukGrupaBiez = ds.RAP_FAKTUR.CustWydrukGrupaDanychBiezColumn.ColumnName;
            string kolumnaDataWgRodzajDekrety = ds.RAP_FAKTUR.CustDataWgRodzajColumn.ColumnName;
            foreach (DataRow wierszDekret in dtWybor.Rows)
            {
                int grupa = 3;
                if (!wierszDekret.IsNull(kolumnaDataWgRodzajDekrety))
                {
                    DateTime dataDekretu = (DateTime)wierszDekret[kolumnaDataWgRodzajDekrety];
                    if (dataDekretu < okres.dataOd)
                    {
                        grupa = 1;
                    }
                    else if( parametryRaportu.OkresOd != null )
                    {
                        if( dataDekretu < parametryRaportu.OkresOd )
                        {
                            grupa = 2;
                        }
                    }
                }
                wierszDekret[kolumnaWydrukGrupaDekrety] = grupa;
                wierszDekret[kolumnaWydrukGrupaBiez] = (grupa == 3);
            }
            #endregion

            // The view is sorted by the user's ordering before WyliczSumy runs and re-sorted for
            // printing afterwards.
            string sortWgParametrow = parametryRozr.DajUporzadkowanieWprowadzanyDefinicja(rodzajRozr);
            string sortString = cntrl.DajSortowanieDoZastosowania( sortWgParametrow );
            dtWybor.DefaultView.Sort = sortString;

            cntrl.WyliczSumy(dsKopia, rodzajRozr, parametryRozr);

            // Sum rows go to group 3 when current and group 2 otherwise, and take the presented
            // account into CustKonto, so the per-account filters by CustKonto find them with that
            // account.
            string kolumnaPoziomSumy = ds.RAP_FAKTUR.CustPoziomSumyColumn.ColumnName;
            foreach (DataRow sumy in dtWybor.Rows)
            {
                if (!sumy.IsNull(kolumnaPoziomSumy)
                    && ((int)sumy[kolumnaPoziomSumy]) > 0)
                {
                    if ((bool)sumy[kolumnaWydrukGrupaBiez])
                    {
                        sumy[kolumnaWydrukGrupaDekrety] = 3;
                    }
                    else
                    {
                        sumy[kolumnaWydrukGrupaDekrety] = 2;
                    }
                    sumy[kolumnaKontoDokladne] = sumy[kolKontoPrez];
                }
            }

            // The print ordering puts CustWydrukGrupa third, so the sums assigned to group 2 above
            // print in the group 2 block.
            string wzrosemWydruk
                = DajSortDoWydruku(sortWgParametrow, ds);
            dtWybor.DefaultView.Sort = cntrl.DajSortowanieDoZastosowania(wzrosemWydruk);
            return dsKopia;
        }

        /// <summary>
        /// Fills only the selection report for a print window created elsewhere; the window becomes
        /// cWydruk, so disposing this form also disposes it.
        /// </summary>
        public void WyplenijRaportWyboruDlaWydrukuZewnetrznego(
            Wydruki.Prezentacja.FrmWydruk cWydruk,
            ZarzadzanieRaportami.ParametryRozr parametry,
            string rodzajRozr)
        {
            this.rodzajRozr = rodzajRozr;
            this.parametryRaportu = parametry;
            this.cWydruk = cWydruk;

            this.WypelnijRaportWyboru();
        }

        #region Parametry Skalowania
        /// <summary>
        /// Scaling callback for the print window: no automatic scaling (null) for the header,
        /// number, detail and legend reports, and for any other report, such as the selection
        /// report, a horizontal factor of current over initial width, for example 12000 / 10000 =
        /// 1.2.
        /// </summary>
        private ParametrySkalowania ZwrocParametryAutoSkalowania(
            C1Report raport,
            double szerokoscPoczatkowa,
            double szerokoscAktualna)
        {
            ParametrySkalowania ret;
            if (raport == this.rptTabelaNaglowkow ||
                raport == this.rptTabelaNumerow ||
                raport == this.rptDetale ||
                raport == this.rptLegenda)
            {
                ret = null;
            }
            else
            {
                ret = new ParametrySkalowania
                {
                    SkalujWPoziomie = true,
                    WspolczynnikSkalowaniaPoziom = szerokoscAktualna / szerokoscPoczatkowa
                };
            }
            return ret;
        }

        #endregion

        #region Wypełnianie raportu wyboru
        /// <summary>
        /// Maps months 1 to 12 onto the consecutive text numbers 25000 to 25011 of the print
        /// window; any other value throws ArgumentOutOfRangeException, so callers check the range
        /// first.
        /// </summary>
        private string DajNazweMiesiacaTlum(short miesiac)
        {
            switch (miesiac)
            {
                case 1:
                    return cWydruk.DajTekst(25000);
                case 2:
                    return cWydruk.DajTekst(25001);
                case 3:
                    return cWydruk.DajTekst(25002);
                case 4:
                    return cWydruk.DajTekst(25003);
                case 5:
                    return cWydruk.DajTekst(25004);
                case 6:
                    return cWydruk.DajTekst(25005);
                case 7:
                    return cWydruk.DajTekst(25006);
                case 8:
                    return cWydruk.DajTekst(25007);
                case 9:
                    return cWydruk.DajTekst(25008);
                case 10:
                    return cWydruk.DajTekst(25009);
                case 11:
                    return cWydruk.DajTekst(25010);
                case  12:
                    return cWydruk.DajTekst(25011);
                default:
                    throw new ArgumentOutOfRangeException("miesiac");
            }
        }

        /// <summary>
        /// Writes two fields of the selection report: a title with the kind of settlement,
        /// settlement status, period and balance date, and an options block with date kind,
        /// document status, account, area and document selections, account level, ordering and
        /// extra sums.
        /// </summary>
        private void WypelnijRaportWyboru()
        {
            //Tytułowa linia
            List<string> tytulowaLinia = new List<string>();
            // The subtitle names the kind of settlement: RAP_FAKTUR and RAP_ZAPLAT get one text
            // each, RAPORT joins both, and any other kind only gets the common opening text.
            string liniaPodtytulu = cWydruk.DajTekst(1500) + " ";
            if (rodzajRozr == "RAP_FAKTUR")
            {
                liniaPodtytulu += cWydruk.DajTekst(1505) + " ";
            }
            else if (rodzajRozr == "RAP_ZAPLAT")
            {
                liniaPodtytulu += cWydruk.DajTekst(1506) + " ";
            }
            else if (rodzajRozr == "RAPORT")
            {
                liniaPodtytulu +=
                    cWydruk.DajTekst(1505) + " "
                        + cWydruk.DajTekst(9999) + " "
                        + cWydruk.DajTekst(1506) + " ";
            }

            // All three statuses print one combined text; only Rozliczone prints its own text;
            // exactly Nierozliczone and RozliczoneCzesciowo print a third; any other mix lists
            // each status's text separated by commas.
            if (parametryRaportu.StatusRozliczenia != null)
            {
                if (parametryRaportu.StatusRozliczenia.Contains(
                        NFK.ZarzadzanieRaportami.StatusRozliczeniaEnum.Nierozliczone)
                    && parametryRaportu.StatusRozliczenia.Contains(NFK.ZarzadzanieRaportami.StatusRozliczeniaEnum.Rozliczone)
                    && parametryRaportu.StatusRozliczenia.Contains(NFK.ZarzadzanieRaportami.StatusRozliczeniaEnum.RozliczoneCzesciowo) )
                {
                    liniaPodtytulu += cWydruk.DajTekst(1510);
                }
                else if ( parametryRaportu.StatusRozliczenia.Contains(NFK.ZarzadzanieRaportami.StatusRozliczeniaEnum.Rozliczone)
                    && parametryRaportu.StatusRozliczenia.Length == 1 )
                {
                    liniaPodtytulu += cWydruk.DajTekst(1511);
                }
                else if (parametryRaportu.StatusRozliczenia.Contains(NFK.ZarzadzanieRaportami.StatusRozliczeniaEnum.Nierozliczone)
                    && parametryRaportu.StatusRozliczenia.Contains(NFK.ZarzadzanieRaportami.StatusRozliczeniaEnum.RozliczoneCzesciowo)
                    && parametryRaportu.StatusRozliczenia.Length == 2 )
                {
                    liniaPodtytulu += cWydruk.DajTekst(1512);
                }
                else
                {
                    string[] opisyStatusow = parametryRaportu.StatusRozliczenia
                        .Select( s => { switch (s)
                        {
                            case NFK.ZarzadzanieRaportami.StatusRozliczeniaEnum.RozliczoneCzesciowo:
                                return cWydruk.DajTekst(1516);
                            case NFK.ZarzadzanieRaportami.StatusRozliczeniaEnum.Nierozliczone:
                                return cWydruk.DajTekst(1517);
                            case NFK.ZarzadzanieRaportami.StatusRozliczeniaEnum.Rozliczone:
                                return cWydruk.DajTekst(1515);
                            default:
                                return "";
                        } }
                        ).ToArray();
                    liniaPodtytulu += string.Join(", ", opisyStatusow);
                }
            }

            tytulowaLinia.Add(liniaPodtytulu);

            List<string> okresPrezentacji = new List<string>();

            // Selection by balance within the period adds a leading text before the period
            // description.
            if (parametryRaportu.WzorzecSelekcji == NFK.ZarzadzanieRaportami.WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemWOkresie)
            {
                okresPrezentacji.Add(cWydruk.DajTekst(1501));
            }

            string ktoryOkres;
            // For year-month ranges, text 15 is shown when every reporting period in the range has
            // a status starting with "Z", otherwise text 16; with no period in the range All
            // returns true, so text 15 is shown.
            if (parametryRaportu.RodzajDat == NFK.ZarzadzanieRaportami.RodzajDatRozrEnum.RokMiesiac)
            {
                NFK.OkresySprawozdawcze.DSOkresySprawozdawczeSkrot dsOs = new NFK.OkresySprawozdawcze.DSOkresySprawozdawczeSkrot();
                NFK.OkresySprawozdawcze.CntrlOkresySprawozdawcze cntrlOS = new NFK.OkresySprawozdawcze.CntrlOkresySprawozdawcze(upr, okres);
                cntrlOS.DajOkresySkrot(okres.okresO, dsOs);
                // Periods and limits are compared as year × 100 + month, so month 3 of year Y
                // becomes Y*100+3; the constant PoziomSumyBO supplies the 100.
                if (dsOs.FKOkresySprawozdawcze
                        .Select(o => { int rt = o.Rok * PoziomSumyBO + o.Mies; return new { o, rt }; } )
                        .Where( a =>
                            {
                                // Without RokMiesiacOd the range starts at the year of
                                // okres.dataOd with month 0, and without RokMiesiacDo it ends at
                                // month 99 of the year of okres.dataDo, so all months of those
                                // years qualify.
                                var rok
                                    = parametryRaportu.RokMiesiacOd != null
                                    ? (parametryRaportu.RokMiesiacOd.Value.Rok * PoziomSumyBO
                                            + parametryRaportu.RokMiesiacOd.Value.Miesiac)
                                    : okres.dataOd.Year * PoziomSumyBO;
                                var poczatekRaportu = rok;

                                var rok2
                                    = parametryRaportu.RokMiesiacDo != null
                                    ? (parametryRaportu.RokMiesiacDo.Value.Rok * PoziomSumyBO
                                            + parametryRaportu.RokMiesiacDo.Value.Miesiac)
                                    : okres.dataDo.Year * PoziomSumyBO + 99;
                                var koniecRaportu = rok2;
                                return a.rt >= poczatekRaportu && a.rt <= koniecRaportu;
                            } )
                        .Select( a => a.o )
                        .All(o => o.Status.StartsWith("Z")) )
                {
                    ktoryOkres = "(" + cWydruk.DajTekst(15) + ")";
                }
                else
                {
                    ktoryOkres = "(" + cWydruk.DajTekst(16) + ")";
                }

                if (parametryRaportu.RokMiesiacOd != null)
                {
                    string dataOd;
                    // Months 1 to 12 print a two-digit number with the month name; other month
                    // numbers print the short description from FUNOkresyOperatoraOpisSkrot.
                    if ( 1 <= parametryRaportu.RokMiesiacOd.Value.Miesiac
                            && parametryRaportu.RokMiesiacOd.Value.Miesiac <= 12 )
                    {
                        dataOd = cWydruk.DajTekst(9996).ToLower() + " "
                                + string.Format(
                                    "{0:00} ({1}) {2} r.",
                                    parametryRaportu.RokMiesiacOd.Value.Miesiac,
                                    DajNazweMiesiacaTlum(parametryRaportu.RokMiesiacOd.Value.Miesiac),
                                    parametryRaportu.RokMiesiacOd.Value.Rok);
                    }
                    else
                    {
                        dataOd = cWydruk.DajTekst(9996).ToLower() + " "
                                + string.Format(
                                    "{0:00} {1} r.",
                                    Infra.NFK.WprowadzanieDokumentow
                                        .Funkcje.ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(
                                            parametryRaportu.RokMiesiacOd.Value.Miesiac),
                                    parametryRaportu.RokMiesiacOd.Value.Rok);
                    }
                    okresPrezentacji.Add(dataOd);
                }

                // Without an end month the current month is printed as the end of the range.
                var Mies = parametryRaportu.RokMiesiacDo ?? new Infra.Typy.RokMiesiac(DateTime.Today);
                string dataDo;
                if (Mies.Miesiac >= 1 && Mies.Miesiac <= 12)
                {
                    dataDo = cWydruk.DajTekst(9997).ToLower() + " "
                            + string.Format(
                                "{0:00} ({1}) {2} r.",
                                Mies.Miesiac,
                                DajNazweMiesiacaTlum(Mies.Miesiac),
                                Mies.Rok);
                }
                else
                {
                    dataDo
                        = cWydruk.DajTekst(9997).ToLower() + " "
                            + string.Format(
                                "{0:00} {1} r.",
                                Infra.NFK.WprowadzanieDokumentow.Funkcje
                                    .ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(Mies.Miesiac),
                                Mies.Rok);
                }
                okresPrezentacji.Add(dataDo);
                okresPrezentacji.Add(ktoryOkres);
            }
            else
            {
                // For date ranges the start is printed only if OkresOd is set, and a missing
                // OkresDo prints today's date.
                if (parametryRaportu.OkresOd != null)
                {
                    okresPrezentacji.Add(cWydruk.DajTekst(12) + " " + cWydruk.DajTekst(9996).ToLower() + " " + parametryRaportu.OkresOd.Value.ToShortDateString());
                }
                okresPrezentacji.Add(cWydruk.DajTekst(9997).ToLower() + " " + (parametryRaportu.OkresDo ?? DateTime.Today).ToShortDateString());
            }

            tytulowaLinia.Add(string.Join(" ", okresPrezentacji));

            //Z którego okresu jest stan na dzień
            tytulowaLinia.Add(
                (parametryRaportu.RodzajDat == NFK.ZarzadzanieRaportami.RodzajDatRozrEnum.WgDatyKsiegowej
                        || parametryRaportu.RodzajDat == NFK.ZarzadzanieRaportami.RodzajDatRozrEnum.RokMiesiac
                        ? cWydruk.DajTekst(1531)
                        : cWydruk.DajTekst(1532))
                    + " " + cWydruk.DajTekst(9997).ToLower() + " "
                    + (parametryRaportu.StanNaDzien ?? DateTime.Today).ToShortDateString());

            // Joins the subtitle, the period and the balance-date line, where the balance date
            // defaults to today and its leading text depends on whether dates are by booking date
            // or year-month.
            RaportWyboruPoleTytulLinie.Text = string.Join(Environment.NewLine, tytulowaLinia);

            //Status dokumentów
            StringBuilder linijkaOpcji = new StringBuilder();
            // The first option line tells booking dates (text 1541) from any other kind of date
            // (text 1542).
            linijkaOpcji.Append(cWydruk.DajTekst(1540)).Append(" ");
            if (parametryRaportu.RodzajDat == NFK.ZarzadzanieRaportami.RodzajDatRozrEnum.WgDatyKsiegowej)
            {
                linijkaOpcji.Append(cWydruk.DajTekst(1541));
            }
            else
            {
                linijkaOpcji.Append(cWydruk.DajTekst(1542));
            }
            // Document status texts are joined with commas; two statuses of the same kind share a
            // single text, so at most three texts appear.
            var statusDokumentowBuilder = new StringBuilder();
            statusDokumentowBuilder.Append(cWydruk.DajTekst(410)).Append(":");
            bool dodanyOpis = false;
            if ( parametryRaportu.StatusDokumentow.Contains(NFK.ZarzadzanieRaportami.StatusDokumentowEnum.Zaksiegowany)
                || parametryRaportu.StatusDokumentow.Contains(NFK.ZarzadzanieRaportami.StatusDokumentowEnum.ZaksiegowanyMcZamkniety) )
            {
                statusDokumentowBuilder.Append(" ").Append(cWydruk.DajTekst(420));
                dodanyOpis = true;
            }
            if ( parametryRaportu.StatusDokumentow.Contains(NFK.ZarzadzanieRaportami.StatusDokumentowEnum.ZbilansowanyZatwierdzony)
                || parametryRaportu.StatusDokumentow.Contains(NFK.ZarzadzanieRaportami.StatusDokumentowEnum.ZbilansowanyNiezatwierdzony) )
            {
                if (dodanyOpis) { statusDokumentowBuilder.Append(","); }
                statusDokumentowBuilder.Append(" ").Append(cWydruk.DajTekst(430));
                dodanyOpis = true;
            }
            if (parametryRaportu.StatusDokumentow.Contains(NFK.ZarzadzanieRaportami.StatusDokumentowEnum.Niezbilansowany))
            {
                if (dodanyOpis) { statusDokumentowBuilder.Append(","); }
                statusDokumentowBuilder.Append(" ").Append(cWydruk.DajTekst(440));
                dodanyOpis = true;
            }

            #region Parametry wyboru kont
            // The account selection prints "P|" for a private or "G|" for a shared definition
            // followed by its symbol, or each entered rule as its action in parentheses followed
            // by the range, the mask or the listed account.
            StringBuilder wyborKont = new StringBuilder();
            if (parametryRaportu.WyborKontMetoda != null
                && (
                    parametryRaportu.WyborKontMetoda == NFK.ZarzadzanieRaportami.WyborKontMetodaEnum.WgDefinicji
                    || (
                        parametryRaportu.WyborKontMetoda == NFK.ZarzadzanieRaportami.WyborKontMetodaEnum.Wprowadzany
                        && parametryRaportu.WyborKontWprowadzanyDefinicja != null
                        && parametryRaportu.WyborKontWprowadzanyDefinicja.Length > 0 ) ) )
            {
                wyborKont.Append(cWydruk.DajTekst(108)).Append(": ");
                if (parametryRaportu.WyborKontMetoda == NFK.ZarzadzanieRaportami.WyborKontMetodaEnum.WgDefinicji)
                {
                    wyborKont.Append((parametryRaportu.WyborKontSymbolPrywatny ? "P" : "G") + "|" + parametryRaportu.WyborKontSymbol);
                }
                else if (parametryRaportu.WyborKontWprowadzanyDefinicja != null)
                {
                    foreach (FKWyborKontDef w in parametryRaportu.WyborKontWprowadzanyDefinicja)
                    {
                        wyborKont.Append("(").Append(w.wyborKontDzialanie.Value).Append(")");
                        switch (w.wyborKontRodzDef.Value)
                        {
                            case 'P':
                                wyborKont.Append(cWydruk.DajTekst(9996))
                                    .Append(" ")
                                    .Append(w.wyborKontPrzedzOd)
                                    .Append(" ")
                                    .Append(cWydruk.DajTekst(9997))
                                    .Append(" ")
                                    .Append(w.wyborKontPrzedzDo)
                                    .Append(";");
                                break;
                            case 'M':
                                wyborKont.Append(w.wyborKontKluczMaska).Append(";");
                                break;
                            case 'L':
                                wyborKont.Append(w.wyborKontKontoZTPK).Append(";");
                                break;
                        }
                    }
                }
            }
            #endregion
            #region Parametry wyboru obszarów ewidencji
            // Entered area rules are ordered by group number, then by WyborWg1, with '+' before
            // other actions; groups join with "] LUB [", different WyborWg1 values in a group with
            // " I ", and rules sharing WyborWg1 with " LUB ".
            StringBuilder stWyborParObEw = new StringBuilder();
            if ( parametryRaportu.WyborObEwMetoda != null
                && (
                    parametryRaportu.WyborObEwMetoda ==
                        NFK.ZarzadzanieRaportami.WyborObEwMetodaEnum.WgDefinicji
                    || (parametryRaportu.WyborObEwMetoda ==
                                NFK.ZarzadzanieRaportami.WyborObEwMetodaEnum.Wprowadzany
                            && parametryRaportu.WyborObEwWprowadzanyDefinicja != null
                            && parametryRaportu.WyborObEwWprowadzanyDefinicja.Length > 0
                    )
                ) )
            {
                stWyborParObEw.Append(cWydruk.DajTekst(1600)).Append(": ");
                if (parametryRaportu.WyborObEwMetoda
                        == NFK.ZarzadzanieRaportami.WyborObEwMetodaEnum.WgDefinicji
                )
                {
                    stWyborParObEw.Append((parametryRaportu.WyborObEwSymbolPrywatny ? "P" : "G") + "|" + parametryRaportu.WyborObEwSymbol);
                }
                else if (parametryRaportu.WyborObEwWprowadzanyDefinicja != null)
                {
                    NFK.ZarzadzanieRaportami.DSWyborObEw dsWyborObEw = new NFK.ZarzadzanieRaportami.DSWyborObEw();
                    NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami fun = new NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
                    fun.DajWyborObEwPytania(dsWyborObEw);

                    // Each rule is paired with its question by NrPytania; the nested anonymous
                    // types only carry the sort keys and are flattened back to rule and question
                    // at the end.
                    var defs
                        = parametryRaportu.WyborObEwWprowadzanyDefinicja
                            .Select(d => new { d, pytanie = dsWyborObEw.FKWyborObEwPytania.FindByNrPytania((short)d.nrPytania.Value) })
                            .Select(a => new { a, wyborWg1 = a.pytanie.WyborWg1 })
                            .Select(a => new { a, dzialanieSort = a.a.d.wyborObEwDzialanie.Value == '+' ? 0 : 1 })
                            .OrderBy(a => a.a.a.d.wyborObEwLpGrupy)
                            .ThenBy(a => a.a.wyborWg1)
                            .ThenBy(a => a.dzialanieSort)
                            .Select(a => new { a.a.a.d, a.a.a.pytanie });

                    int lpGrupyPoprzedni = -1;
                    string poprzWyborWg1 = null;
                    stWyborParObEw.Append("[");
                    // pocLoc marks where the current run of alternatives starts, so parentheses
                    // can be inserted around it once the run is known to hold more than one rule.
                    int pocLoc = stWyborParObEw.Length;
                    int warLoc = 1;
                    bool dodanyNawias = false;
                    foreach (var def in defs)
                    {
                        if (poprzWyborWg1 != null)
                        {
                            if (lpGrupyPoprzedni != def.d.wyborObEwLpGrupy)
                            {
                                if (dodanyNawias && warLoc > 1)
                                {
                                    stWyborParObEw.Insert(pocLoc, "(");
                                    stWyborParObEw.Append(")");
                                }
                                stWyborParObEw.Append("] LUB [");
                                pocLoc = stWyborParObEw.Length;
                                warLoc = 1;
                                dodanyNawias = false;
                            }
                            else if (poprzWyborWg1 != def.pytanie.WyborWg1)
                            {
                                // Example: rules A=x, A=y, B=z in one group give "[((+) A-… = x
                                // LUB (+) A-… = y) I (+) B-… = z]", because the A run of two is
                                // wrapped when B starts.
                                if (warLoc > 1)
                                {
                                    stWyborParObEw.Insert(pocLoc, "(");
                                    stWyborParObEw.Append(")");
                                }
                                stWyborParObEw.Append(" I ");
                                pocLoc = stWyborParObEw.Length;
                                warLoc = 1;
                                dodanyNawias = true;
                            }
                            else
                            {
                                stWyborParObEw.Append(" LUB ");
                                warLoc++;
                            }
                        }
                        stWyborParObEw.Append("(").Append(def.d.wyborObEwDzialanie.Value).Append(")").Append(" ");
                        stWyborParObEw.Append(def.pytanie.Grupa1Pytania).Append("-").Append(def.pytanie.WyborWg2);
                        switch (def.d.wyborObEwRodzDef.Value)
                        {
                            case 'P':
                                stWyborParObEw.Append(" ").Append(cWydruk.DajTekst(9996))
                                            .Append(" ").Append(def.d.wyborObEwKluczOd.Trim()).Append(" ")
                                            .Append(cWydruk.DajTekst(9997)).Append(def.d.wyborObEwKluczDo.Trim());
                                break;
                            case 'M':
                                stWyborParObEw.Append(" *= ").Append(def.d.wyborObEwKluczMaska.Trim());
                                break;
                            case 'L':
                                stWyborParObEw.Append(" = ").Append(def.d.wyborObEwKlucz.Trim());
                                break;
                        }
                        lpGrupyPoprzedni = def.d.wyborObEwLpGrupy.Value;
                        poprzWyborWg1 = def.pytanie.WyborWg1;
                    }
                    stWyborParObEw.Append("]");
                }
            }
            #endregion
            #region Parametry wyboru dokumentow
            // Document selection prints each entered rule's type text, its action, and then either
            // a register kind with its name or a range, mask or key.
            StringBuilder wyborDok = new StringBuilder();
            if (parametryRaportu.WyborDokMetoda != null
                &&(
                    parametryRaportu.WyborDokMetoda ==
                            NFK.ZarzadzanieRaportami.WyborDokumentowMetodaEnum.WgDefinicji
                    || (parametryRaportu.WyborDokMetoda ==
                            NFK.ZarzadzanieRaportami.WyborDokumentowMetodaEnum.Wprowadzany
                        && parametryRaportu.WyborDokWprowadzanyDefinicja != null
                        && parametryRaportu.WyborDokWprowadzanyDefinicja.Length > 0
                    )
                )
            )
            {
                wyborDok.Append(cWydruk.DajTekst(444)).Append(": ");
                if (parametryRaportu.WyborDokMetoda
                        == NFK.ZarzadzanieRaportami.WyborDokumentowMetodaEnum.WgDefinicji
                        )
                {
                    wyborDok.Append((parametryRaportu.WyborDokSymbolPrywatny ? "P" : "G") + "|" + parametryRaportu.WyborDokSymbol);
                }
                else if (parametryRaportu.WyborDokWprowadzanyDefinicja != null)
                {
                        foreach (FKWyborDokDef w in parametryRaportu.WyborDokWprowadzanyDefinicja)
                        {
                            switch (w.wyborDokWg)
                            {
                                case "10RR":
                                    wyborDok.Append(cWydruk.DajTekst(1004)).Append(" ");
                                    break;
                                case "20SR":
                                    wyborDok.Append(cWydruk.DajTekst(1005)).Append(" ");
                                    break;
                                case "30RD":
                                    wyborDok.Append(cWydruk.DajTekst(1006)).Append(" ");
                                    break;
                                case "40DK":
                                    wyborDok.Append(cWydruk.DajTekst(1007)).Append(" ");
                                    break;
                            }
                            wyborDok.Append("(").Append(w.wyborDokDzialanie.Value).Append(")");
                            // For the "10RR" type the key is looked up with
                            // FKRejestryRodzaje.DajObiekt for the period, and the found kind's
                            // nzRodzRej is printed after the key.
                            if (w.wyborDokWg == "10RR")
                            {
                                FKRejestryRodzaje rr = FKRejestryRodzaje.DajObiekt(okres.okresO, w.wyborDokKlucz);
                                wyborDok.Append(w.wyborDokKlucz).Append("-").Append(rr.nzRodzRej).Append(";");
                            }
                            else
                            {
                                switch (w.wyborDokRodzDef.Value)
                                {
                                    case 'P':
                                        wyborDok.Append(cWydruk.DajTekst(9996))
                                                .Append(" ")
                                                .Append(w.wyborDokKluczOd)
                                                .Append(" ")
                                                .Append(cWydruk.DajTekst(9997))
                                                .Append(w.wyborDokKluczDo)
                                                .Append(";");
                                        break;
                                    case 'M':
                                        wyborDok.Append(w.wyborDokKluczMaska).Append(";");
                                        break;
                                    case 'L':
                                        wyborDok.Append(w.wyborDokKlucz).Append(";");
                                        break;
                                }
                            }
                        }
                }
            }
            #endregion
            #region Poziom kont
            // Account level prints the kind of limit and then the level, where the values 0 and 99
            // print fixed texts instead of the number.
            StringBuilder stPoziomKont = new StringBuilder();
            stPoziomKont.Append(cWydruk.DajTekst(460)).Append(" (");
            switch (parametryRaportu.PoziomKontRodzaj)
            {
                case NFK.ZarzadzanieRaportami.PoziomKontEnum.KontaDoPoziomu:
                    stPoziomKont.Append(cWydruk.DajTekst(530));
                    break;
                case NFK.ZarzadzanieRaportami.PoziomKontEnum.KontaTylkoZPoziomu:
                    stPoziomKont.Append(cWydruk.DajTekst(540));
                    break;
            }
            stPoziomKont.Append(": ");
            var poziom = parametryRaportu.PoziomKontPoziom;
            switch (poziom)
            {
                case 0:
                    stPoziomKont.Append(cWydruk.DajTekst(PoziomSumyZPrzeniesienia));
                    break;
                case 99:
                    stPoziomKont.Append(cWydruk.DajTekst(102));
                    break;
                default:
                    stPoziomKont.Append(parametryRaportu.PoziomKontPoziom);
                    break;
            }
            stPoziomKont.Append(")");
            #endregion

            // Ordering and extra sums are described only when the kind of settlement is known; the
            // sort columns are rebuilt the same way as in PrzygotujParametryDoWydruku.
            if (rodzajRozr != null)
            {
                stPoziomKont.Append(" ").Append(cWydruk.DajTekst(2010)).Append(" (");
                string sortString = DajSortowanieWgParametrow(parametryRaportu);
                cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(parametryRaportu, rodzajRozr, ref sortString);
                KolumnaSortowania[] kolumnySort =
                    cntrl.DajKolumnyWzorcaJakoKolumnySort(parametryRaportu, rodzajRozr);
                SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, kolumnySort);

                stPoziomKont.Append(SortZlozonyNarzedzia.DajSortStringPrezentacja(kolumnySort));
                stPoziomKont.Append(")");

                // Extra-sum columns are named in the order of the sort columns and only when that
                // column is actually sorted; without sort columns the raw column entries are
                // listed.
                if (parametryRaportu.DodatkoweSumyNrKolumn(rodzajRozr) != null
                    && parametryRaportu.DodatkoweSumyNrKolumn(rodzajRozr).Length > 0)
                {
                    stPoziomKont.Append(" ").Append(cWydruk.DajTekst(2015)).Append(" (");
                    if (kolumnySort == null)
                    {
                        stPoziomKont.Append(string.Join(", ", parametryRaportu.DodatkoweSumyNrKolumn(rodzajRozr)));
                    }
                    else
                    {
                        List<string> wybrKolumnyNazwy = new List<string>();
                        foreach (KolumnaSortowania kol in kolumnySort)
                        {
                            if (kol.KierunekSortowania != SortOrder.None
                                && parametryRaportu.DodatkoweSumyNrKolumn(rodzajRozr).Contains(kol.Nazwa) )
                            {
                                wybrKolumnyNazwy.Add(kol.WyswietlanaNazwa);
                            }
                        }
                        stPoziomKont.Append(string.Join(", ", wybrKolumnyNazwy));
                    }
                    stPoziomKont.Append(")");
                }

                if (parametryRaportu.PokazTylkoSumy(rodzajRozr))
                {
                    stPoziomKont.Append(" ").Append(cWydruk.DajTekst(2018));
                }
            }

            // Empty selection blocks are left out, so the options field has no blank lines.
            string opisObecne
                = linijkaOpcji.ToString() + Environment.NewLine
                    + statusDokumentowBuilder.ToString() + Environment.NewLine
                    + (wyborKont.Length > 0 ? wyborKont.ToString() + Environment.NewLine : "")
                    + (stWyborParObEw.Length > 0 ? stWyborParObEw.ToString() + Environment.NewLine : "")
                    + (wyborDok.Length > 0 ? wyborDok.ToString() + Environment.NewLine : "" )
                    + stPoziomKont.ToString();
            RaportWyboruPoleOpcjeDodatkowe.Text = opisObecne;
        }

        #endregion

        #region Różne metody
        /// <summary>
        /// Reads the ordering the report manager applies for these parameters and the current field
        /// rodzajRozr, corrects it against the presentation template and converts it into a sort
        /// string usable by binding sources.
        /// </summary>
        private string DajSortowanieWgParametrow(ParametryRozr parametry)
        {
            var menedzer = new NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
            var wzorzecSortowania
                = menedzer.DajStosowaneUporzadkowanieRozrZParametrow(parametry, rodzajRozr);

            cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(parametry, rodzajRozr, ref wzorzecSortowania);

            string sortString = cntrl.DajSortowanieDoZastosowania(wzorzecSortowania);
            return sortString;
        }

        /// <summary>
        /// Levels for the earlier-period opening subreport: that subreport exists only when
        /// cumulative sums with the opening balance are printed, so the filter is always
        /// "CustPoziomSumy IN (100,101)".
        /// </summary>
        private string DajFiltrOkrPrzedPrzed()
        {
            List<string> poziomySum = new List<string>();
            if (drukowacNarastajacoZBO)
            {
                poziomySum.Add(PoziomSumyBO.ToString());
            }
            if (drukowacNarastajacoZBO || drukowacNarastajacoBezBO)
            {
                poziomySum.Add(PoziomSumyZPrzeniesienia.ToString());
            }
            return ds.KSIEGOWO.CustPoziomSumyColumn.ColumnName + " IN ("
                    + string.Join(",", poziomySum) + ")";
        }

        /// <summary>
        /// Levels for the earlier-period closing subreport: with all three flags set the filter is
        /// "CustPoziomSumy IN (110,111,112)"; at least one flag is set whenever the subreport
        /// exists.
        /// </summary>
        private string DajFiltrOkrPrzedPo()
        {
            List<string> poziomySum = new List<string>();
            if (drukowacSumyZaOkres)
            {
                poziomySum.Add(PoziomSumyRazemKonto.ToString());
            }
            if (drukowacNarastajacoBezBO)
            {
                poziomySum.Add(PoziomSumyNarastajacoBezBO.ToString());
            }
            if (drukowacNarastajacoZBO)
            {
                poziomySum.Add(PoziomSumyNarastajacoZBO.ToString());
            }
            return ds.KSIEGOWO.CustPoziomSumyColumn.ColumnName + " IN ("
                    + string.Join(",", poziomySum) + ")";
        }

        /// <summary>
        /// Levels for the current-period closing subreport: WyliczSumeOkr produces levels 101, 110
        /// and 111 only, so printing cumulative sums with or without the opening balance both
        /// select 111.
        /// </summary>
        private string DajFiltrOkrPo()
        {
            List<string> poziomySum = new List<string>();
            if (drukowacSumyZaOkres)
            {
                poziomySum.Add(PoziomSumyRazemKonto.ToString());
            }
            if (drukowacNarastajacoBezBO
                || drukowacNarastajacoZBO)
            {
                poziomySum.Add(PoziomSumyNarastajacoBezBO.ToString());
            }
            return ds.KSIEGOWO.CustPoziomSumyColumn.ColumnName + " IN ("
                    + string.Join(",", poziomySum) + ")";
        }

        /// <summary>
        /// Returns null instead of a filter when all three account sums are printed; otherwise it
        /// lists the levels of the chosen ones, such as "CustPoziomSumy IN (110,112)".
        /// </summary>
        private string DajFiltrSumyKonta()
        {
            if (drukowacSumyZaOkresKonta
                && drukowacNarastajacoBezBOKonta
                && drukowacNarastajacoZBOKonta)
            {
                return null;
            }
            else
            {

            List<string> poziomySum = new List<string>();
            if (drukowacSumyZaOkresKonta)
            {
                poziomySum.Add(PoziomSumyRazemKonto.ToString());
            }
            if (drukowacNarastajacoBezBOKonta)
            {
                poziomySum.Add(PoziomSumyNarastajacoBezBO.ToString());
            }
            if (drukowacNarastajacoZBOKonta)
            {
                poziomySum.Add(PoziomSumyNarastajacoZBO.ToString());
            }
            return ds.KSIEGOWO.CustPoziomSumyColumn.ColumnName + " IN ("
                    + string.Join(",", poziomySum) + ")";
            }
        }

        /// <summary>
        /// Same rule for the grand total: null when all three kinds are printed, otherwise an IN
        /// list of the chosen levels.
        /// </summary>
        private string DajFiltrSumyZestawienia()
        {
            if (drukowacSumyZaOkresWydawnictwa
                && drukowacNarastajacoBezBOWydawnictwa
                && drukowacNarastajacoZBOWydawnictwa)
            {
                return null;
            }
            else
            {
                List<string> poziomySum = new List<string>();
                if (drukowacSumyZaOkresWydawnictwa)
                {
                    poziomySum.Add(PoziomSumyRazemKonto.ToString());
                }
                if (drukowacNarastajacoBezBOWydawnictwa)
                {
                    poziomySum.Add(PoziomSumyNarastajacoBezBO.ToString());
                }
                if (drukowacNarastajacoZBOWydawnictwa)
                {
                    poziomySum.Add(PoziomSumyNarastajacoZBO.ToString());
                }
                return ds.KSIEGOWO.CustPoziomSumyColumn.ColumnName + " IN ("
                        + string.Join(",", poziomySum) + ")";
            }
        }

        /// <summary>
        /// Changes a field's height and moves every field lying below it in the same section by the
        /// difference, then resizes the section. It grows the section first and shrinks it last, so
        /// no field ever extends past the section.
        /// </summary>
        public void ZmienWysokoscPolaPodraportu( C1.Win.C1Report.Field poleDoZmiany, double wysokosc )
        {
            C1.Win.C1Report.C1Report r = poleDoZmiany.ParentReport;

            double wysokoscSurowa = poleDoZmiany.Height;
            double roznica = wysokosc - wysokoscSurowa;
            // Example: a field growing from 300 to 500 adds 200 to the section and moves each
            // field whose Top is below this field's Top down by 200; fields starting at the same
            // Top stay put.
            if( roznica > 0 )
            {
                r.Sections[poleDoZmiany.Section].Height += roznica;
                poleDoZmiany.Height = wysokosc;
                foreach( C1.Win.C1Report.Field f in r.Sections[poleDoZmiany.Section].Fields )
                {
                    if( f.Top > poleDoZmiany.Top )
                        f.Top += roznica;
                }
            }
            else if( roznica < 0 )
            {
                poleDoZmiany.Height = wysokosc;
                foreach( C1.Win.C1Report.Field f in r.Sections[poleDoZmiany.Section].Fields )
                {
                    if( f.Top > poleDoZmiany.Top )
                        f.Top += roznica;
                }
                r.Sections[poleDoZmiany.Section].Height += roznica;
            }
        }
        #endregion

        #region Kontorla RptDetale Events
        /// <summary>
        /// Clears the page break left by the previous account, so the first card does not start
        /// with a break, and empties the grand-total collector before any account adds to it.
        /// </summary>
        private void rptDetale_StartReport(object sender, EventArgs e)
        {
            this.RptDetalePoleKonto.ForcePageBreak = ForcePageBreakEnum.None;
            this.dsSumaZestawienia.Clear();
        }

        /// <summary>
        /// For each account row it sets the title, filters the entries into the earlier and current
        /// sources, and computes and binds every per-account sum subreport before the section
        /// prints. It then adds the account's sums to the grand total; the footer prints that
        /// total.
        /// </summary>
        void rptDetale_StartSection(object sender, ReportEventArgs e)
        {
            if (e.Section == SectionTypeEnum.Detail)
            {
                // A page break is requested from the second account on; the setting stays on the
                // label for every later account.
                if (this.kazdeKontoOdNowejStrony && menKonta.BiezacyIndexWiersza>0)
                {
                    this.RptDetalePoleKonto.ForcePageBreak = ForcePageBreakEnum.Before;
                }

                // The current account row comes from the manager's current data, a DataRowView
                // over XTPKOpis.
                DSKartotekiRozr.XTPKOpisRow kartW = (DSKartotekiRozr.XTPKOpisRow)((DataRowView)menKonta.BiezaceDaneWiersza).Row;

                // An account whose card aggregates other accounts is filtered by its own account
                // followed by every aggregated one, so two aggregated accounts give three values.
                string[] poszczKonta;
                if( kartW.IsKontaTPKAgregowaneNull() )
                {
                    poszczKonta = new string[1] { kartW.KontoTPK };
                }
                else
                {
                    List<string> kPod = (List<string>)kartW.KontaTPKAgregowane;
                    poszczKonta = new string[kPod.Count + 1];

                    poszczKonta[0] = kartW.KontoTPK;
                    kPod.CopyTo( poszczKonta, 1 );
                }

                // The title uses the composite name built from the account and the special account
                // characters; if building it throws for any reason, the plain NzKonta name is used
                // instead.
                try
                {
                    string[] krPod
                        = XInfra.XTPKOpis.NazwaZlozonaKonta(poszczKonta[0], znakiKonta, okres.okresO)
                            .AsEnumerable()
                            .Select( r => (string)r["Nazwa"] )
                            .ToArray();
                    this.RptDetalePoleKonto.Text = "Konto " + kartW.KontoPrezentacja + " " + string.Join( " ", krPod );
                }
                catch
                {
                    this.RptDetalePoleKonto.Text = "Konto " + kartW.KontoPrezentacja + " " + kartW.NzKonta;
                }

                // Both sources reuse the view's sort string, which carries the print ordering set
                // by PrzygotujDaneDoWydruku.
                string sortDefaultBinString = ds.DajTabeleDlaRodzajuRozr(rodzajRozr).DefaultView.Sort;
                this.bdsDekretyOkrPrzed = new BindingSource(this.ds, ds.DajTabeleDlaRodzajuRozr(rodzajRozr).TableName );
                this.bdsDekretyOkrPrzed.Sort = sortDefaultBinString;

                this.bdsDekrety = new BindingSource(this.ds, ds.DajTabeleDlaRodzajuRozr(rodzajRozr).TableName);
                this.bdsDekrety.Sort = sortDefaultBinString;

                // Example for accounts A and B: "(CustKonto IN ('A','B') OR ((CustKonto='' OR
                // CustKonto IS NULL ) AND CustPoziomSumy <> 0 ) )", so sum rows without an account
                // also appear on every card.
                string filtruj = "(" + ds.RAP_FAKTUR.CustKontoColumn.ColumnName
                        + string.Format(" IN ('{0}')", string.Join( "','", poszczKonta ) )
                        + " OR (("
                            + ds.RAP_FAKTUR.CustKontoColumn.ColumnName + "=''"
                            + " OR " + ds.RAP_FAKTUR.CustKontoColumn.ColumnName + " IS NULL )"
                            + " AND " + ds.RAP_FAKTUR.CustPoziomSumyColumn.ColumnName + " <> 0 ) )";
                // When only sums are requested every detail row (level 0) is dropped from both
                // blocks.
                if (parametryRaportu.PokazTylkoSumy(rodzajRozr))
                {
                    filtruj = filtruj + " AND (" + ds.RAP_FAKTUR.CustPoziomSumyColumn.ColumnName + " <> 0)";
                }

                // The same account filter is split by the current-data flag, giving the earlier
                // block its group 1 and 2 rows and the current block its group 3 rows.
                string filtr1
                    = ds.RAP_FAKTUR.CustWydrukGrupaDanychBiezColumn.ColumnName
                        + "=false AND ("
                        + filtruj + ")";
                string filtr2
                    = ds.RAP_FAKTUR.CustWydrukGrupaDanychBiezColumn.ColumnName
                        + "=true AND ("
                        + filtruj + ")";

                this.bdsDekretyOkrPrzed.Filter = filtr1;
                this.bdsDekrety.Filter = filtr2;

                this.RptDetalePodraportDekretyOkrPrzed.DataSource.Recordset = this.bdsDekretyOkrPrzed;
                this.RptDetalePodraportDekerty.DataSource.Recordset = this.bdsDekrety;

                #region Wyliczanie Sum podraportów
                // Must run after the entry sources are assigned, because the earlier-period sums
                // read the rows of bdsDekretyOkrPrzed.
                DSKartotekiRozr dsPodsumowaniaOkrPrzed = this.WyliczSumeOkrPrzed(poszczKonta);

                if (this.RptDetaleDekretyOkrPrzedPolePodraportSumyPrzed.Subreport != null)
                {
                    RptDodSumy.UstawDane(
                        dsPodsumowaniaOkrPrzed,
                        this.rodzajRozr,
                        this.RptDetaleDekretyOkrPrzedPolePodraportSumyPrzed.Subreport,
                        this.DajFiltrOkrPrzedPrzed() );
                }
                if (this.RptDetaleDekretyOkrPrzedPolePodraportSumyPo.Subreport != null)
                {
                    RptDodSumy.UstawDane(
                        dsPodsumowaniaOkrPrzed,
                        this.rodzajRozr,
                        this.RptDetaleDekretyOkrPrzedPolePodraportSumyPo.Subreport,
                        this.DajFiltrOkrPrzedPo() );
                }

                var dsPodsumowaniaOkr = this.WyliczSumeOkr(poszczKonta);

                // The current-period opening subreport shows only the carried-forward level 101.
                string przed = dsPodsumowaniaOkr.KSIEGOWO.CustPoziomSumyColumn.ColumnName
                    + " = " + PoziomSumyZPrzeniesienia.ToString();

                if (RptDetaleDekretyPolePodraportSumyPrzed.Visible)
                {
                    RptDodSumy.UstawDane(
                        dsPodsumowaniaOkr,
                        this.rodzajRozr,
                        this.RptDetaleDekretyPolePodraportSumyPrzed.Subreport,
                        przed );
                }

                if (RptDetaleDekretyPolePodraportSumyPo.Subreport != null)
                {
                    RptDodSumy.UstawDane(
                        dsPodsumowaniaOkr,
                        this.rodzajRozr,
                        this.RptDetaleDekretyPolePodraportSumyPo.Subreport,
                        this.DajFiltrOkrPo() );

                    // The closing subreport's field height is re-estimated for every account,
                    // since the number of sum and currency rows changes from card to card.
                    double nowaWysokoscPo = RptDodSumy.OszacujWysokosc(RptDetaleDekretyPolePodraportSumyPo.Subreport);
                    ZmienWysokoscPolaPodraportu( RptDetaleDekretyPolePodraportSumyPo, nowaWysokoscPo );
                }

                // Combines the earlier and current sums of this account into its own 110, 111 and
                // 112 rows.
                var dsPodsumowaniaKONTA
                    = this.WyliczSumeKonta(kartW.KontoPrezentacja, dsPodsumowaniaOkrPrzed, dsPodsumowaniaOkr);

                if( this.RptDetalePolePodraportSumyKonta.Subreport != null )
                {
                    RptDodSumy.UstawDane(
                        dsPodsumowaniaKONTA,
                        this.rodzajRozr,
                        this.RptDetalePolePodraportSumyKonta.Subreport,
                        this.DajFiltrSumyKonta() );

                    double nowaWysokoscKonto = RptDodSumy.OszacujWysokosc(RptDetalePolePodraportSumyKonta.Subreport);
                    ZmienWysokoscPolaPodraportu( RptDetalePolePodraportSumyKonta, nowaWysokoscKonto );
                }

                // Runs for every account even when the grand total is not printed, so
                // dsSumaZestawienia always holds all printed accounts.
                DodajSumeKontaDoSumyZestawienia(dsPodsumowaniaKONTA);
                #endregion
            }
            else if( e.Section == SectionTypeEnum.Footer )
            {
                // The grand total is computed in the footer, after every account's sums have been
                // collected.
                if( this.RptDetalePolePodraportSumaZestawienia.Subreport != null )
                {
                    var dsPodsumowaniaZestawienie = this.WyliczSumeZestawienia();
                    RptDodSumy.UstawDane(
                        dsPodsumowaniaZestawienie,
                        this.rodzajRozr,
                        this.RptDetalePolePodraportSumaZestawienia.Subreport,
                        this.DajFiltrSumyZestawienia() );
                }
            }
        }

        /// <summary>
        /// For each entry row, either shows the nested settlement subreport filtered to that
        /// entry's settlements or hides it. Settlements show for a detail row whose two settlement
        /// counts differ, when all settlements are requested, or for a row listed as expanded when
        /// only visible ones are requested.
        /// </summary>
        void RptDetaleDekretyIDekretyOkrPrzed_StartSection(object sender, ReportEventArgs e)
        {
            if (e.Section == SectionTypeEnum.Detail)
            {
                C1.Win.C1Report.Field lnRozlGora;
                MenedzerKolumnRaportu menKol;
                // The sender tells which entry subreport is printing, giving the matching
                // settlement field and column manager.
                if( sender == this.RptDetalePodraportDekretyOkrPrzed )
                {
                    lnRozlGora = RptDetaleDekretyOkrPrzedPolePodraportDekretyRozl;
                    menKol = this.menDetaleOkrPrzed;
                }
                else
                {
                    lnRozlGora = RptDetaleDekretyPolePodraportDekretyRozl;
                    menKol = this.menDetale;
                }

                DataRow r = ((DataRowView)menKol.BiezaceDaneWiersza).Row;
                bool czyWyswietlacRozliczenia = false;
                // Only detail rows (level 0) with both counts filled can qualify; a row with
                // counts 3 and 1 qualifies, and a row with 2 and 2 does not.
                if ((int)r[ds.RAP_FAKTUR.CustPoziomSumyColumn.ColumnName] == 0
                    && !r.IsNull(ds.RAP_FAKTUR.CustIleRozl1Column.ColumnName)
                    && !r.IsNull(ds.RAP_FAKTUR.CustIleRozl2Column.ColumnName) )
                {
                    int wRozl = (int)r[ds.RAP_FAKTUR.CustIleRozl1Column.ColumnName];
                    int zRozl = (int)r[ds.RAP_FAKTUR.CustIleRozl2Column.ColumnName];
                    if (wRozl-zRozl != 0)
                    {
                        czyWyswietlacRozliczenia = true;
                    }
                }
                if ((czyWyswietlacRozliczenia && !drukowacRozliczeniaTylkoWidoczne && this.drukowacRozliczenia)
                    || (drukowacRozliczeniaTylkoWidoczne
                        && wierszeZPokazanymRozl != null
                        && Array.IndexOf(
                            wierszeZPokazanymRozl,
                            new KluczWierszaDSKartotekiRozr(r) ) > -1) )
                {
                    lnRozlGora.Visible = true;
                    // Settlements are loaded on demand before filtering, so only rows actually
                    // printed with settlements are fetched.
                    this.SprawdzIPobierzWierszeRozl(r);
                    // The filter matches the entry's full key: year, month, document number, item,
                    // entry, side and settlement item, with the two string values quoted.
                    string filtrRozl = string.Format(
                        "{0}={1} AND {2}={3} AND {4}='{5}' AND {6}={7} AND {8}={9} AND {10}='{11}' AND {12}={13}",
                        ds.RAP_FAKTUR.CustRokColumn.ColumnName, (short)r[ds.RAP_FAKTUR.CustRokColumn.ColumnName],
                        ds.RAP_FAKTUR.CustMiesColumn.ColumnName, (short)r[ds.RAP_FAKTUR.CustMiesColumn.ColumnName],
                        ds.RAP_FAKTUR.CustDowodNrColumn.ColumnName, (string)r[ds.RAP_FAKTUR.CustDowodNrColumn.ColumnName],
                        ds.RAP_FAKTUR.CustNrPozycjiKsColumn.ColumnName, (short)r[ds.RAP_FAKTUR.CustNrPozycjiKsColumn.ColumnName],
                        ds.RAP_FAKTUR.CustNrDekretuColumn.ColumnName, (short)r[ds.RAP_FAKTUR.CustNrDekretuColumn.ColumnName],
                        ds.RAP_FAKTUR.CustZStronyColumn.ColumnName, (string)r[ds.RAP_FAKTUR.CustZStronyColumn.ColumnName],
                        ds.RAP_FAKTUR.CustNrPozycjiRozrColumn.ColumnName, (short)r[ds.RAP_FAKTUR.CustNrPozycjiRozrColumn.ColumnName]);

                    // A new source is built for each row over the settlement table for this kind
                    // of settlement, so each row's filter does not disturb the others.
                    BindingSource bdsRozl = new BindingSource();
                    bdsRozl.DataSource = ds;
                    bdsRozl.DataMember = ds.DajTabeleRozlDlaRodzajuRozr(rodzajRozr).TableName;
                    bdsRozl.Filter = filtrRozl;

                    lnRozlGora.Subreport.DataSource.Recordset = bdsRozl;
                }
                else
                {
                    lnRozlGora.Visible = false;
                }
            }
        }

        /// <summary>
        /// When the entry's only child settlement row has an empty CustGuid, the same empty-key row
        /// is removed from all four settlement tables. The real settlements are then loaded into ds
        /// with the entry's key, so a later call sees real rows and does not fetch again.
        /// </summary>
        private void SprawdzIPobierzWierszeRozl(DataRow dane)
        {
            // The first child relation of the entries table leads to the settlement rows.
            DataRow[] wiersze = dane.GetChildRows(dane.Table.ChildRelations[0]);
            if (wiersze.Length == 1
                && ((string)wiersze[0][ds.RAP_FAKTUR_ROZL.CustGuidColumn.ColumnName]) == "")
            {
                short okresO = (short)dane[ds.RAP_FAKTUR.CustOkresOColumn.ColumnName];
                short rok = (short)dane[ds.RAP_FAKTUR.CustRokColumn.ColumnName];
                short mies = (short)dane[ds.RAP_FAKTUR.CustMiesColumn.ColumnName];
                string dokNr = (string)dane[ds.RAP_FAKTUR.CustDowodNrColumn.ColumnName];
                short poz = (short)dane[ds.RAP_FAKTUR.CustNrPozycjiKsColumn.ColumnName];
                short nrDekretu = (short)dane[ds.RAP_FAKTUR.CustNrDekretuColumn.ColumnName];
                string zStrony = (string)dane[ds.RAP_FAKTUR.CustZStronyColumn.ColumnName];
                short nrPozR = (short)dane[ds.RAP_FAKTUR.CustNrPozycjiRozrColumn.ColumnName];
                //Oczyszczenie
                ds.RAP_FAKTUR_ROZL.RemoveRAP_FAKTUR_ROZLRow(
                    ds.RAP_FAKTUR_ROZL.FindByCustGuidCustNrPozycjiRozrCustZStronyCustNrDekretuCustNrPozycjiKsCustDowodNrCustMiesCustRokCustOkresO("", nrPozR, zStrony, nrDekretu, poz, dokNr, mies, rok, okresO)
                    );

                ds.RAP_ZAPLAT_ROZL.RemoveRAP_ZAPLAT_ROZLRow(
                    ds.RAP_ZAPLAT_ROZL.FindByCustGuidCustNrPozycjiRozrCustZStronyCustNrDekretuCustNrPozycjiKsCustDowodNrCustMiesCustRokCustOkresO("", nrPozR, zStrony, nrDekretu, poz, dokNr, mies, rok, okresO)
                    );

                ds.KSIEGOWO_ROZL.RemoveKSIEGOWO_ROZLRow(
                    ds.KSIEGOWO_ROZL.FindByCustGuidCustNrPozycjiRozrCustZStronyCustNrDekretuCustNrPozycjiKsCustDowodNrCustMiesCustRokCustOkresO("", nrPozR, zStrony, nrDekretu, poz, dokNr, mies, rok, okresO)
                    );

                ds.RAPORT_ROZL.RemoveRAPORT_ROZLRow(
                    ds.RAPORT_ROZL.FindByCustGuidCustNrPozycjiRozrCustZStronyCustNrDekretuCustNrPozycjiKsCustDowodNrCustMiesCustRokCustOkresO("", nrPozR, zStrony, nrDekretu, poz, dokNr, mies, rok, okresO)
                    );

                cntrl.DajRDekretyRozliczajaceDlaKartotekiRozr(
                    parametryRaportu,
                    okresO,
                    rok,
                    mies,
                    dokNr,
                    poz,
                    nrDekretu,
                    zStrony,
                    nrPozR,
                    ds
                    );
            }
        }

        /// <summary>
        /// Builds the sums shown around the earlier-period block. The brought-forward balance minus
        /// group 1 entries forms level 100, and level 111 comes from carried data without the
        /// balance. Level 110 totals this block, an optional carried-forward row forms level 101,
        /// and level 112 comes from cumulative sums plus the brought-forward balance.
        /// </summary>
        private DSKartotekiRozr WyliczSumeOkrPrzed(string[] kontaTPK)
        {
            DSKartotekiRozr dsPodsumowania = (DSKartotekiRozr)ds.Clone();
            DataTable tab = dsPodsumowania.DajTabeleDlaRodzajuRozr(rodzajRozr);

            // Only accounts whose plan row has a RodzRozrach starting with R or r are queried;
            // with an area selection the account's SySlow/SyAnal pair must also be selected, and
            // an account without SySlow is then skipped.
            List<string> kontaWg = new List<string>();
            foreach (string konto in kontaTPK)
            {
                NFK.PlanKont.DSXTPKOpis.XTPKOpisRow xTPKOpisRow
                    = this.dsXTPKOpis.XTPKOpis.FindByOkresOKonto((short)okres.okresO, konto);
                if (xTPKOpisRow?.RodzRozrach.FirstOrDefault() is char pierwszaLiteraRodzRozr && (
                        pierwszaLiteraRodzRozr == 'R'
                        || pierwszaLiteraRodzRozr == 'r' ) )
                {
                    if (this.dsWybObEw == null
                        || (!xTPKOpisRow.IsSySlowNull()
                                && dsWybObEw.WyborObEw.FindBySySlowAnalityka(
                                    xTPKOpisRow.SySlow,
                                    xTPKOpisRow.SyAnal ) != null )
                        )
                    {
                        kontaWg.Add(konto);
                    }
                }
            }

            cntrl.DajDaneBODoWydruku(parametryRaportu, dsPodsumowania, rodzajRozr, kontaWg.ToArray());
            var instBO
                = dsPodsumowania.DajTabeleDlaRodzajuRozr(rodzajRozr).Rows.Cast<DataRow>().ToArray();
            // Group 1 rows, entries before the period start, are negated so that DodajSumy
            // subtracts them from the balance brought forward.
            var dekretyOkrRozliczajace
                = this.bdsDekretyOkrPrzed.Cast<DataRowView>().Select(rv => new { rv, row = rv.Row })
                    .Where( a => (int)a.row[ds.KSIEGOWO.CustWydrukGrupaColumn.ColumnName] == 1 )
                    .Select( a => a.row )
                    .ToArray();
            this.OdwrocZnakWFunkcjachDoSumy(dekretyOkrRozliczajace);

            var sumaAllBO
                = this.DodajSumy(
                    dsPodsumowania,
                    PoziomSumyBO,
                    "Z przeniesienia BO",
                    instBO,
                    dekretyOkrRozliczajace
                );
            // The sign is restored right after the sum, because these are live rows of ds that are
            // printed and summed again later.
            sumaAllBO = this.UsunWierszeWalutoweZWartosciami0(dsPodsumowania, sumaAllBO, true);
            this.OdwrocZnakWFunkcjachDoSumy(dekretyOkrRozliczajace);
            this.WyliczSaldoWWierszachSum(sumaAllBO);
            // Rows of level 0 are the fetched detail data; deleting them backwards keeps the
            // indexes valid and leaves only sum rows for printing.
            for (int i = tab.Rows.Count - 1; i >= 0; i--)
            {
                DataRow wiersz = tab.Rows[i];
                if ((int)wiersz[dsPodsumowania.KSIEGOWO.CustPoziomSumyColumn.ColumnName] == 0)
                {
                    wiersz.Delete();
                }
            }
            dsPodsumowania.AcceptChanges();

            // The helper table is emptied before the next fetch so data of the previous step is
            // not included.
            dsPodsumowania.DaneDoKartoteki.Clear();
            cntrl.DajDaneZPrzeniesieniaBezBODoWydruku(parametryRaportu, dsPodsumowania, rodzajRozr, kontaWg.ToArray());
            var instNarastajaco
                = cntrl.WyliczSumeCalkowita(
                    dsPodsumowania,
                    new BindingSource(
                        dsPodsumowania,
                        dsPodsumowania.DajTabeleDlaRodzajuRozr(rodzajRozr).TableName
                    ),
                    rodzajRozr,
                    PoziomSumyNarastajacoBezBO,
                    "Narastająco bez BO",
                    true
                );
            instNarastajaco = UsunWierszeWalutoweZWartosciami0(dsPodsumowania, instNarastajaco, true);
            WyliczSaldoWWierszachSum(instNarastajaco);
            ZmienNazweSumyDlaWierszyWalutowych(instNarastajaco);
            for (int i = tab.Rows.Count - 1; i >= 0; i--)
            {
                DataRow wiersz = tab.Rows[i];
                if ((int)wiersz[dsPodsumowania.KSIEGOWO.CustPoziomSumyColumn.ColumnName] == 0)
                {
                    wiersz.Delete();
                }
            }
            dsPodsumowania.AcceptChanges();

            // The block total is computed inside ds from bdsDekretyOkrPrzed, then each row is
            // copied into this dataset and deleted from ds, so ds does not keep a sum row that the
            // entry filters would show.
            dsPodsumowania.DaneDoKartoteki.Clear();
            var instRazem = cntrl.WyliczSumeCalkowita(
                ds,
                this.bdsDekretyOkrPrzed,
                rodzajRozr,
                PoziomSumyRazemKonto,
                "Razem",
                true );
            instRazem = UsunWierszeWalutoweZWartosciami0(ds, instRazem, false);
            ZmienNazweSumyDlaWierszyWalutowych(instRazem);
            for (int i = 0; i < instRazem.Length; i++)
            {
                DataRow wrazem = instRazem[i];
                DataRow wsumyDoWydr = tab.LoadDataRow(wrazem.ItemArray, true);
                wrazem.Delete();
                instRazem[i] = wsumyDoWydr;
            }
            this.ds.AcceptChanges();

            #region Okres poprzedzający
            // The carried-forward row appears only when the report starts after the period start;
            // its value is the cumulative sum minus group 2 entries, computed with the same
            // temporary negation.
            if (this.parametryRaportu.OkresOd.GetValueOrDefault(okres.dataOd) > this.okres.dataOd)
            {
                string dataOd = "Z przeniesienia od " + okres.dataOd.ToShortDateString();
                if (this.parametryRaportu.OkresOd != null)
                {
                    dataOd += " do " + (this.parametryRaportu.OkresOd.Value.AddDays(-1)).ToShortDateString();
                }

                var dekretyOkrOgolem
                    = this.bdsDekretyOkrPrzed.Cast<DataRowView>().Select( rv => new { rv, row = rv.Row } )
                        .Where( a => (int)a.row[ds.KSIEGOWO.CustWydrukGrupaColumn.ColumnName] == 2 )
                        .Select( a => a.row )
                        .ToArray();
                this.OdwrocZnakWFunkcjachDoSumy(dekretyOkrOgolem);

                var instOgolemOkr
                    = this.DodajSumy(
                        dsPodsumowania,
                        PoziomSumyZPrzeniesienia,
                        dataOd,
                        dekretyOkrOgolem,
                        instNarastajaco
                    );
                instOgolemOkr = this.UsunWierszeWalutoweZWartosciami0(dsPodsumowania, instOgolemOkr, true);
                WyliczSaldoWWierszachSum(instOgolemOkr);
                this.OdwrocZnakWFunkcjachDoSumy(dekretyOkrOgolem);
            }
            #endregion

            // Level 112 adds the cumulative sum, the level 100 rows and the now positive group 1
            // rows; since level 100 already subtracted group 1, for BO 1000, group 1 200 and
            // cumulative 300 it gives 300 + 800 + 200 = 1300.
            var insterRazemZOKrPrzedem
                = this.DodajSumy(
                    dsPodsumowania,
                    PoziomSumyNarastajacoZBO,
                    "Narastająco z BO",
                    instNarastajaco,
                    sumaAllBO,
                    dekretyOkrRozliczajace
                );
            insterRazemZOKrPrzedem = this.UsunWierszeWalutoweZWartosciami0(dsPodsumowania, insterRazemZOKrPrzedem, true);
            this.WyliczSaldoWWierszachSum(insterRazemZOKrPrzedem);
            return dsPodsumowania;
        }

        /// <summary>
        /// Builds the sums shown around the current block: the carried total with its "Razem z
        /// przeniesieniem" label stored under level 111, the block total at level 110 from
        /// bdsDekrety, and a level 101 carried-forward row equal to level 111 minus the block
        /// total.
        /// </summary>
        private DSKartotekiRozr WyliczSumeOkr(string[] kontaTPK)
        {
            DSKartotekiRozr dsPodsumowania = (DSKartotekiRozr)ds.Clone();
            DataTable tab = dsPodsumowania.DajTabeleDlaRodzajuRozr(rodzajRozr);

            List<string> kontaWg = new List<string>();
            foreach (string konto in kontaTPK)
            {
                NFK.PlanKont.DSXTPKOpis.XTPKOpisRow xTPKOpisRow
                    = this.dsXTPKOpis.XTPKOpis.FindByOkresOKonto((short)okres.okresO, konto);
                if (xTPKOpisRow?.RodzRozrach.FirstOrDefault() is char pierwszaLiteraRodzRozr && (
                        pierwszaLiteraRodzRozr == 'R'
                        || pierwszaLiteraRodzRozr == 'r' ) )
                {
                    if ( this.dsWybObEw == null
                        || (!xTPKOpisRow.IsSySlowNull()
                                && dsWybObEw.WyborObEw.FindBySySlowAnalityka(
                                    xTPKOpisRow.SySlow,
                                    xTPKOpisRow.SyAnal ) != null ) )
                    {
                        kontaWg.Add(konto);
                    }
                }
            }

            cntrl.DajDaneRazemZPrzeniesieniemDoWydruku(parametryRaportu, dsPodsumowania, rodzajRozr, kontaWg.ToArray());
            var instnarastajaco
                = cntrl.WyliczSumeCalkowita(
                    dsPodsumowania,
                    new BindingSource(dsPodsumowania, dsPodsumowania.DajTabeleDlaRodzajuRozr(rodzajRozr).TableName),
                    rodzajRozr,
                    PoziomSumyNarastajacoBezBO,
                    "Razem z przeniesieniem",
                    true );
            instnarastajaco = UsunWierszeWalutoweZWartosciami0(dsPodsumowania, instnarastajaco, true);
            WyliczSaldoWWierszachSum(instnarastajaco);
            ZmienNazweSumyDlaWierszyWalutowych(instnarastajaco);
            for (int i = tab.Rows.Count - 1; i >= 0; i--)
            {
                DataRow wiersz = tab.Rows[i];
                if ((int)wiersz[dsPodsumowania.KSIEGOWO.CustPoziomSumyColumn.ColumnName] == 0)
                {
                    wiersz.Delete();
                }
            }
            dsPodsumowania.AcceptChanges();


            // As in the earlier block, the total is computed in ds from bdsDekrety, copied in as
            // level 110 and removed from ds.
            dsPodsumowania.DaneDoKartoteki.Clear();
            var instOkres = cntrl.WyliczSumeCalkowita(
                ds,
                this.bdsDekrety,
                rodzajRozr,
                PoziomSumyRazemKonto,
                "Razem",
                true );
            instOkres = UsunWierszeWalutoweZWartosciami0(ds, instOkres, false);
            ZmienNazweSumyDlaWierszyWalutowych(instOkres);
            for (int i = 0; i < instOkres.Length; i++)
            {
                DataRow w = instOkres[i];
                DataRow wPod = tab.LoadDataRow(w.ItemArray, true);
                w.Delete();
                instOkres[i] = wPod;
            }
            ds.AcceptChanges();

            #region Okres poprzedzający
            // The carried-forward label lists whichever of OkresOd and OkresDo are set.
            string okresOd = "Z przeniesienia";
            if (parametryRaportu.OkresOd != null)
            {
                okresOd += " od " + parametryRaportu.OkresOd.Value.ToShortDateString();
            }
            if (parametryRaportu.OkresDo != null)
            {
                okresOd += " do " + parametryRaportu.OkresDo.Value.ToShortDateString();
            }

            // instOkres now holds this dataset's copies, so negating them changes only sum rows;
            // with a carried total of 900 and a block total of 250 the level 101 row is 900 − 250
            // = 650.
            this.OdwrocZnakWFunkcjachDoSumy(instOkres);
            var OgolemOkr
                = this.DodajSumy(
                    dsPodsumowania,
                    PoziomSumyZPrzeniesienia,
                    okresOd,
                    instOkres,
                    instnarastajaco
                );
            OgolemOkr = this.UsunWierszeWalutoweZWartosciami0(dsPodsumowania, OgolemOkr, true);
            WyliczSaldoWWierszachSum(OgolemOkr);
            this.OdwrocZnakWFunkcjachDoSumy(instOkres);
            #endregion

            return dsPodsumowania;
        }

        /// <summary>
        /// Combines one account's earlier and current sums. Level 110 is earlier 110 plus current
        /// 110, level 111 is earlier 111 plus current 111, and level 112 is earlier 112 plus
        /// current 111; for 500 at earlier 112 and 200 at current 111 the account's 112 is 700.
        /// </summary>
        private DSKartotekiRozr WyliczSumeKonta(
            string kontoPrezentacja,
            DSKartotekiRozr dsSumaOkrPrzed,
            DSKartotekiRozr dsSuma)
        {
            DSKartotekiRozr dsPodsumowania = (DSKartotekiRozr)ds.Clone();
            DataTable tab = dsPodsumowania.DajTabeleDlaRodzajuRozr(rodzajRozr);

            var konto
                = dsSumaOkrPrzed.DajTabeleDlaRodzajuRozr(rodzajRozr).Rows.Cast<DataRow>()
                    .Where( d => (int)d[dsPodsumowania.KSIEGOWO.CustPoziomSumyColumn.ColumnName] == PoziomSumyRazemKonto )
                    .ToArray();
            var konOkres
                = dsSuma.DajTabeleDlaRodzajuRozr(rodzajRozr).Rows.Cast<DataRow>()
                    .Where( d => (int)d[dsPodsumowania.KSIEGOWO.CustPoziomSumyColumn.ColumnName] == PoziomSumyRazemKonto )
                    .ToArray();
            var insterKonto
                = this.DodajSumy(
                    dsPodsumowania,
                    PoziomSumyRazemKonto,
                    "Razem konto " + kontoPrezentacja,
                    konto,
                    konOkres
                );
            insterKonto = this.UsunWierszeWalutoweZWartosciami0(dsPodsumowania, insterKonto, false);

            var narPrzedKOrB
                = dsSumaOkrPrzed.DajTabeleDlaRodzajuRozr(rodzajRozr).Rows.Cast<DataRow>()
                    .Where( d => (int)d[dsPodsumowania.KSIEGOWO.CustPoziomSumyColumn.ColumnName] == PoziomSumyNarastajacoBezBO )
                    .ToArray();
            var narPrzedZBO
                = dsSumaOkrPrzed.DajTabeleDlaRodzajuRozr(rodzajRozr).Rows.Cast<DataRow>()
                     .Where( d => (int)d[dsPodsumowania.KSIEGOWO.CustPoziomSumyColumn.ColumnName] == PoziomSumyNarastajacoZBO )
                     .ToArray();
            var narOkresK
                = dsSuma.DajTabeleDlaRodzajuRozr(rodzajRozr).Rows.Cast<DataRow>()
                     .Where( d => (int)d[dsPodsumowania.KSIEGOWO.CustPoziomSumyColumn.ColumnName] == PoziomSumyNarastajacoBezBO )
                     .ToArray();

            var narKokresZBO
                = this.DodajSumy(
                    dsPodsumowania,
                    PoziomSumyNarastajacoBezBO,
                    "Narastająco bez BO",
                    narPrzedKOrB,
                    narOkresK
                );
            narKokresZBO = this.UsunWierszeWalutoweZWartosciami0(dsPodsumowania, narKokresZBO, true);
            this.WyliczSaldoWWierszachSum(narKokresZBO);

            var NarPrzedBONarKokresZBO
                = this.DodajSumy(
                    dsPodsumowania,
                    PoziomSumyNarastajacoZBO,
                    "Narastająco z BO",
                    narPrzedZBO,
                    narOkresK
                );
            NarPrzedBONarKokresZBO = this.UsunWierszeWalutoweZWartosciami0(dsPodsumowania, NarPrzedBONarKokresZBO, true);
            this.WyliczSaldoWWierszachSum(NarPrzedBONarKokresZBO);
            return dsPodsumowania;
        }

        /// <summary>
        /// Sums, level by level, the 110, 111 and 112 rows collected from every printed account
        /// into one set of grand-total rows labelled for the whole report.
        /// </summary>
        private DSKartotekiRozr WyliczSumeZestawienia()
        {
            DSKartotekiRozr dsPodsumowania = (DSKartotekiRozr)ds.Clone();
            dsPodsumowania.DajTabeleDlaRodzajuRozr(rodzajRozr);
            string kolumnaPoziomSumy = dsPodsumowania.KSIEGOWO.CustPoziomSumyColumn.ColumnName;

            var zOkr = this.dsSumaZestawienia.DajTabeleDlaRodzajuRozr(rodzajRozr).Rows
                        .Cast<DataRow>()
                        .Where(d => (int)d[kolumnaPoziomSumy] == PoziomSumyRazemKonto)
                        .ToArray();
            var insterZestawienie
                = DodajSumy(
                        dsPodsumowania,
                        PoziomSumyRazemKonto,
                        "Razem zestawienie",
                        zOkr
                );
            insterZestawienie = this.UsunWierszeWalutoweZWartosciami0(dsPodsumowania, insterZestawienie, false);

            var narBO
                = this.dsSumaZestawienia.DajTabeleDlaRodzajuRozr(rodzajRozr).Rows
                        .Cast<DataRow>()
                        .Where(d => (int)d[kolumnaPoziomSumy] == PoziomSumyNarastajacoBezBO)
                        .ToArray();
            var narBOInster
                = this.DodajSumy(
                        dsPodsumowania,
                        PoziomSumyNarastajacoBezBO,
                        "Narastająco bez BO",
                        narBO
                );
            narBOInster = this.UsunWierszeWalutoweZWartosciami0(dsPodsumowania, narBOInster, true);
            this.WyliczSaldoWWierszachSum(narBOInster);

            var narZBO
                = this.dsSumaZestawienia.DajTabeleDlaRodzajuRozr(rodzajRozr).Rows
                        .Cast<DataRow>()
                        .Where(d => (int)d[kolumnaPoziomSumy] == PoziomSumyNarastajacoZBO)
                        .ToArray();
            var narZBOInster
                = this.DodajSumy(
                        dsPodsumowania,
                        PoziomSumyNarastajacoZBO,
                        "Narastająco z BO",
                        narZBO
                );
            narZBOInster = this.UsunWierszeWalutoweZWartosciami0(dsPodsumowania, narZBOInster, true);
            this.WyliczSaldoWWierszachSum(narZBOInster);

            return dsPodsumowania;
        }

        /// <summary>
        /// Copies this account's 110, 111 and 112 rows into the grand-total collector. A level with
        /// only rows without a currency code is copied with the code set to "PLN"; in a mixed level
        /// only the currency rows are copied, as DodajSumy selects them.
        /// </summary>
        private void DodajSumeKontaDoSumyZestawienia(DSKartotekiRozr dsSumaKonta)
        {
            string kolumnaPoziomSumy = this.dsSumaZestawienia.KSIEGOWO.CustPoziomSumyColumn.ColumnName;
            DataTable tabKonta = dsSumaKonta.DajTabeleDlaRodzajuRozr(rodzajRozr);
            DataTable tabZestaw = this.dsSumaZestawienia.DajTabeleDlaRodzajuRozr(rodzajRozr);

            var sumy
                = new[]
                    {
                        tabKonta.Rows.Cast<DataRow>()
                            .Where( d => (int)d[kolumnaPoziomSumy] == PoziomSumyRazemKonto )
                            .ToArray(),
                        tabKonta.Rows.Cast<DataRow>()
                            .Where( d => (int)d[kolumnaPoziomSumy] == PoziomSumyNarastajacoBezBO )
                            .ToArray(),
                        tabKonta.Rows.Cast<DataRow>()
                            .Where( d => (int)d[kolumnaPoziomSumy] == PoziomSumyNarastajacoZBO )
                            .ToArray()
                    };

            foreach (var suma in sumy)
            {
                // The check is made per level, so one level may be copied as PLN while another
                // keeps only its currency rows.
                bool czyWszystkieWierszeWPLN = this.CzySumaZawieraTylkoWartosciWPLN(suma);
                for (int i = 0; i < suma.Length; i++)
                {
                    DataRow w = suma[i];
                    if (czyWszystkieWierszeWPLN)
                    {
                        tabZestaw.LoadDataRow(w.ItemArray, true)[this.ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName] = "PLN";
                    }
                    else if ((string)w[this.ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName] != "")
                    {
                        tabZestaw.LoadDataRow(w.ItemArray, true);
                    }
                }
            }
        }

        /// <summary>
        /// For KSIEGOWO only, derives balances from turnovers in each sum row and writes them, with
        /// amount, balance and settled value, back through the controller's function columns; other
        /// kinds of settlement are left unchanged.
        /// </summary>
        private void WyliczSaldoWWierszachSum(DataRow[] wiersze)
        {
            if (this.rodzajRozr == "KSIEGOWO")
            {
                foreach( DataRow w in wiersze)
                {
                    decimal? wn = null;
                    if (!w.IsNull(cntrl.KolumnaFunkcjaObrotyWN))
                        wn = (decimal)w[cntrl.KolumnaFunkcjaObrotyWN];

                    decimal? walwn = null;
                    if (!w.IsNull(cntrl.KolumnaFunkcjaObrotyWalWN))
                        walwn = (decimal)w[cntrl.KolumnaFunkcjaObrotyWalWN];

                    decimal? ma = null;
                    if (!w.IsNull(cntrl.KolumnaFunkcjaObrotyMA))
                        ma = (decimal)w[cntrl.KolumnaFunkcjaObrotyMA];

                    decimal? walma = null;
                    if (!w.IsNull(cntrl.KolumnaFunkcjaObrotyWalMA))
                        walma = (decimal)w[cntrl.KolumnaFunkcjaObrotyWalMA];

                    // Example: Wn 300 and Ma 120 give saldo Wn 180 and saldo Ma 0, kwota 420,
                    // saldo 180 and rozliczono 240; a missing turnover counts as zero.
                    decimal saldoWN = Math.Max(decimal.Zero, wn.GetValueOrDefault(decimal.Zero) - ma.GetValueOrDefault(decimal.Zero));
                    decimal saldoMA = Math.Max(decimal.Zero, ma.GetValueOrDefault(decimal.Zero) - wn.GetValueOrDefault(decimal.Zero));

                    decimal? saldoWalWN = null;
                    decimal? saldoWalMA = null;

                    // Currency balances are written only when at least one currency turnover is
                    // present, so rows without currency keep those columns untouched.
                    if (walwn != null || walma != null)
                    {
                        saldoWalWN = Math.Max(decimal.Zero, walwn.GetValueOrDefault(decimal.Zero) - walma.GetValueOrDefault(decimal.Zero));
                        saldoWalMA = Math.Max(decimal.Zero, walma.GetValueOrDefault(decimal.Zero) - walwn.GetValueOrDefault(decimal.Zero));
                    }

                    w[cntrl.KolumnaFunkcjaSaldoWN] = saldoWN;
                    w[cntrl.KolumnaFunkcjaSaldoMA] = saldoMA;
                    // kwota, saldo i rozliczono bez strony (wiersze z dekretów ich nie mają) jak w pozycjach: kwota = Wn + Ma,
                    // saldo = saldo Wn + saldo Ma, rozliczono = kwota - saldo
                    decimal kwota = wn.GetValueOrDefault(decimal.Zero) + ma.GetValueOrDefault(decimal.Zero);
                    w[cntrl.KolumnaFunkcjaKwota] = kwota;
                    w[cntrl.KolumnaFunkcjaSaldo] = saldoWN + saldoMA;
                    w[cntrl.KolumnaFunkcjaRozliczono] = kwota - saldoWN - saldoMA;

                    if (saldoWalWN != null)
                    {
                        w[cntrl.KolumnaFunkcjaSaldoWalWN] = saldoWalWN.Value;
                    }
                    if (saldoWalMA != null)
                    {
                        w[cntrl.KolumnaFunkcjaSaldoWalMA] = saldoWalMA.Value;
                    }

                    // The seven derived columns are handed to PrzepiszWartosciDoKolumnZWzorca
                    // after they are written.
                    cntrl.PrzepiszWartosciDoKolumnZWzorca(
                        w,
                        cntrl.KolumnaFunkcjaSaldoWN,
                        cntrl.KolumnaFunkcjaSaldoWalWN,
                        cntrl.KolumnaFunkcjaSaldoMA,
                        cntrl.KolumnaFunkcjaSaldoWalMA,
                        cntrl.KolumnaFunkcjaKwota,
                        cntrl.KolumnaFunkcjaSaldo,
                        cntrl.KolumnaFunkcjaRozliczono );
                }
            }
        }

        /// <summary>
        /// Negates in place the columns of the functions in funkcjeKtoreSumowac, leaving nulls as
        /// they are; a second call restores the values, which is why every caller negates and
        /// restores around one sum.
        /// </summary>
        private void OdwrocZnakWFunkcjachDoSumy(DataRow[] wiersze)
        {
            foreach (DataRow w in wiersze)
            {
                    foreach (short funkcja in funkcjeKtoreSumowac)
                    {
                        var kolFunkcji = funkcja.ToString();
                        if (!w.IsNull(kolFunkcji))
                        {
                            w[kolFunkcji] = - (decimal)w[kolFunkcji];
                        }
                    }
            }
        }

        /// <summary>
        /// Sums several groups of sum rows into new rows of the given level and name. A group with
        /// only rows without a currency code is temporarily labelled "PLN" and included whole; in
        /// any other group only currency rows take part. Afterwards the labels are restored and
        /// currency rows are renamed.
        /// </summary>
        private DataRow[] DodajSumy(DSKartotekiRozr dsSumy, int poziomSumyCalkowitej, string nazwaSumy, params DataRow[][] sumy)
        {
            IEnumerable<DataRow> sumyDoWyliczenia = Enumerable.Empty<DataRow>();
            bool[] zmiana = new bool[sumy.Length];

            for (int i = 0; i < sumy.Length; i++)
            {
                DataRow[] mozSumy = sumy[i];
                zmiana[i] = false;
                // An empty group has no codes, so it is not treated as PLN and contributes
                // nothing.
                if (this.CzySumaZawieraTylkoWartosciWPLN(mozSumy))
                {
                    zmiana[i] = true;
                    this.ZmienSyWaluty(mozSumy, "", "PLN");
                    sumyDoWyliczenia = sumyDoWyliczenia.Concat(mozSumy);
                }
                else
                {
                    // Example: a group with one row without a code and one EUR row contributes
                    // only the EUR row.
                    var tmp = mozSumy.Where( w => (string)w[ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName] != "" );
                    sumyDoWyliczenia = sumyDoWyliczenia.Concat(tmp);
                }
            }

            var wynik
                = cntrl.WyliczSumeCalkowita(
                    dsSumy,
                    sumyDoWyliczenia.ToArray(),
                    rodzajRozr,
                    poziomSumyCalkowitej,
                    nazwaSumy,
                    true );

            // zmiana records which groups were relabelled, so exactly those get their codes set
            // back to empty strings.
            for (int i = 0; i < sumy.Length; i++)
            {
                if (zmiana[i])
                {
                    DataRow[] mozSumy = sumy[i];
                    this.ZmienSyWaluty(mozSumy, "PLN", "");
                }
            }

            this.ZmienNazweSumyDlaWierszyWalutowych(wynik);
            return wynik;
        }

        /// <summary>
        /// True only when every row has an empty currency code; an empty array or any coded row
        /// gives false.
        /// </summary>
        private bool CzySumaZawieraTylkoWartosciWPLN(DataRow[] wierszeSum)
        {
            string[] waluty
                = wierszeSum.Select(w => (string)w[ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName])
                        .Distinct()
                        .ToArray();
            if (waluty.Length == 1 && waluty[0] == "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces the currency code only in rows whose current code equals syWalutyObecny.
        /// </summary>
        private void ZmienSyWaluty(DataRow[] wiersze, string syWalutyObecny, string syWalutyNowy)
        {
            foreach (DataRow w in wiersze)
            {
                if ((string)w[ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName] == syWalutyObecny)
                {
                    w[ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName] = syWalutyNowy;
                }
            }
        }

        /// <summary>
        /// In a set that mixes rows without a currency code and currency rows, deletes each
        /// currency row whose inspected columns are all zero or null. It inspects only functions
        /// used in dsSumy, either the four turnover functions or every summable one, and returns
        /// the rows that remain.
        /// </summary>
        private DataRow[] UsunWierszeWalutoweZWartosciami0(
            DSKartotekiRozr dsSumy,
            DataRow[] dane,
            bool sprawdzTylkoKolumnyObrotow)
        {
            string[] waluty
                = dane.Select( w => (string)w[ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName] )
                    .Distinct()
                    .ToArray();
            List<DataRow> wynik = new List<DataRow>(dane.Length);
            // A set of only currency rows, or only rows without a code, is returned unchanged.
            if (waluty.Length > 1 && waluty.Contains(""))
            {
                short[] funkcjeWykorzystane = cntrl.DajWykorzystaneFunkcje(dsSumy, rodzajRozr);
                short[] funkcjeKtoreMogaBycWalutowe;
                if (sprawdzTylkoKolumnyObrotow)
                {
                    funkcjeKtoreMogaBycWalutowe = new[]{
                        Int16.Parse(this.cntrl.KolumnaFunkcjaObrotyWN),
                        Int16.Parse(cntrl.KolumnaFunkcjaObrotyMA),
                        Int16.Parse(cntrl.KolumnaFunkcjaObrotyWalWN),
                        Int16.Parse(cntrl.KolumnaFunkcjaObrotyWalMA),
                    };
                }
                else
                {
                    funkcjeKtoreMogaBycWalutowe = this.wszystkieFunkcjeKtoreMoznaSumowac;
                }
                string[] kolumnyKtorePrzeglada =
                    funkcjeWykorzystane.Intersect(funkcjeKtoreMogaBycWalutowe)
                        .Select(k => k.ToString())
                        .ToArray();

                // Example: rows without a code and in EUR where the EUR row has Wn 0 and Ma 0: the
                // EUR row is deleted and only the first row is returned.
                foreach (DataRow w in dane)
                {
                    if ((string)w[ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName] != "")
                    {
                        bool wszystkieRowne0 = true;
                        foreach (string kol in kolumnyKtorePrzeglada)
                        {
                            if (!w.IsNull(kol) && (decimal)w[kol] != 0M)
                            {
                                wszystkieRowne0 = false;
                                break;
                            }
                        }
                        if (wszystkieRowne0)
                        {
                            w.Delete();
                        }
                        else
                        {
                            wynik.Add(w);
                        }
                    }
                    else
                    {
                        wynik.Add(w);
                    } 
                }
                // Deleted rows are removed for good only when something was deleted, so untouched
                // sets keep their row states.
                if (wynik.Count != dane.Length)
                {
                    dsSumy.DajTabeleDlaRodzajuRozr(rodzajRozr).AcceptChanges();
                    dsSumy.AcceptChanges();
                }
            }
            else
            {
                wynik.AddRange(dane);
            }
            return wynik.ToArray();
        }

        /// <summary>
        /// Currency rows are labelled "w tym:" so they print as a breakdown under the total row.
        /// </summary>
        private void ZmienNazweSumyDlaWierszyWalutowych(DataRow[] dane)
        {
            foreach (DataRow w in dane)
            {
                if ((string)w[ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName] != "")
                {
                    w[ds.RAP_FAKTUR.CustNazwaSumyColumn.ColumnName] = "w tym:";
                }
            }
        }
        #endregion
        #region Ustawienia
        /// <summary>
        /// Returns the cached value of an option, or reads it from the print window and parses it
        /// as bool; any failure, including a missing option, keeps the given default, which is then
        /// cached too. cWydruk must exist before the first call.
        /// </summary>
        private bool DajWartoscOpcji(string symbol, bool wartoscDomyslna)
        {
            bool wynik;
            if (!opcjeCache.TryGetValue(symbol, out wynik))
            {
                wynik = wartoscDomyslna;
                try { wynik = bool.Parse(cWydruk.DajWartoscOpcji(symbol)); }
                catch { }
                opcjeCache.Add(symbol, wynik);
            }
            return wynik;
        }

        #endregion
        #endregion

        #region Pola raportów
        /// <summary>
        /// Fields are looked up by name in the report definitions on every access, so the names
        /// here must match those in the resources.
        /// </summary>
        public C1.Win.C1Report.Field RaportWyboruPoleTytulLinie
        {
            get { return rptRaportWyboru.Fields["lblTytulLinie"]; }
        }

        public C1.Win.C1Report.Field RaportWyboruPoleOpcjeDodatkowe
        {
            get { return rptRaportWyboru.Fields["pozostaleOpcje"]; }
        }

        public C1.Win.C1Report.Field RptNaglowekPoleManedzerKolumn
        {
            get { return rptTabelaNaglowkow.Fields["menedzerKolumn"]; }
        }
        public C1.Win.C1Report.Field RptNaglowekPoleLiniaGora
        {
            get { return rptTabelaNaglowkow.Fields["lnGora"]; }
        }
        public C1.Win.C1Report.Field RptNaglowekPoleLiniaDol
        {
            get { return rptTabelaNaglowkow.Fields["lnDol"]; }
        }


        public C1.Win.C1Report.Field RptNumeryPoleManedzerKolumn
        {
            get { return rptTabelaNumerow.Fields["menedzerKolumn"]; }
        }

        public C1.Win.C1Report.Field RptNumeryPoleLiniaDol
        {
            get { return rptTabelaNumerow.Fields["lnDol"]; }
        }

        /// <summary>
        /// Subreports are taken from rptDetale's fields each time, so these properties always
        /// return the ones currently attached to the definition.
        /// </summary>
        public C1.Win.C1Report.C1Report RptDetalePodraportDekerty
        {
            get { return (C1.Win.C1Report.C1Report)rptDetale.Fields["rptDekrety"].Subreport; }
        }

        public C1.Win.C1Report.C1Report RptDetalePodraportDekretyOkrPrzed
        {
            get { return (C1.Win.C1Report.C1Report)rptDetale.Fields["rptDekretyOkrPrzed"].Subreport; }
        }
        public C1.Win.C1Report.Field RptDetaleDekretyPoleMenedzerKolumn
        {
            get { return RptDetalePodraportDekerty.Fields["menedzerKolumn"]; }
        }
        public C1.Win.C1Report.Field RptDetaleDekretyOkrPrzedPoleMenedzerKolumn
        {
            get { return RptDetalePodraportDekretyOkrPrzed.Fields["menedzerKolumn"]; }
        }

        public C1.Win.C1Report.Field RptDetaleDekretyPolePodraportSumyPrzed
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["rptSumaPrzed"]; }
        }
        public C1.Win.C1Report.Field RptDetaleDekretyOkrPrzedPolePodraportSumyPrzed
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["rptSumaPrzedOkresPrzed"]; }
        }


        public C1.Win.C1Report.Field RptDetaleDekretyPolePodraportSumyPo
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["rptSumaPo"]; }
        }
        public C1.Win.C1Report.Field RptDetaleDekretyOkrPrzedPolePodraportSumyPo
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["rptSumaPoOkresPrzed"]; }
        }

        /// <summary>
        /// The settlement subreport fields sit inside the entry subreports, so these properties
        /// only work after those subreports are loaded.
        /// </summary>
        public C1.Win.C1Report.Field RptDetaleDekretyPolePodraportDekretyRozl
        {
            get { return RptDetalePodraportDekerty.Fields["rptDekretyRozl"]; }
        }

        public C1.Win.C1Report.Field RptDetaleDekretyOkrPrzedPolePodraportDekretyRozl
        {
            get { return RptDetalePodraportDekretyOkrPrzed.Fields["rptDekretyRozl"]; }
        }

        public C1.Win.C1Report.Field RptDetaleDekretyDekretyRozlPoleMenedzerKolumn
        {
            get { return RptDetaleDekretyPolePodraportDekretyRozl.Subreport.Fields["menedzerKolumn"]; }
        }
        public C1.Win.C1Report.Field RptDetaleDekretyOkrPrzedDekretyRozlPoleMenedzerKolumn
        {
            get { return RptDetaleDekretyOkrPrzedPolePodraportDekretyRozl.Subreport.Fields["menedzerKolumn"]; }
        }

        public C1.Win.C1Report.Field RptDetalePoleLiniaGoraKonto
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["lnGoraKonto"]; }
        }
        public C1.Win.C1Report.Field RptDetalePoleLiniaDolKonto
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["lnDolKonto"]; }
        }

        public C1.Win.C1Report.Field RptDetaleDekretyPoleLiniaGora2
        {
            get { return RptDetalePodraportDekerty.Fields["lnGora2"]; }
        }
        public C1.Win.C1Report.Field RptDetaleDekretyOkrPrzedPoleLiniaGora2
        {
            get { return RptDetalePodraportDekretyOkrPrzed.Fields["lnGora2"]; }
        }

        public C1.Win.C1Report.Field RptDetaleDekretyPoleLiniaRokMiesiacHeader
        {
            get { return rptDetale.Fields["lnRokMiesiacHeader"]; }
        }

        public C1.Win.C1Report.Field RptDetaleDekretyOkrPrzedPoleLiniaRokMiesiacHeader
        {
            get { return rptDetale.Fields["lnRokMiesiacHeaderOkresPrzed"]; }
        }

        public C1.Win.C1Report.Field RptDetaleDekretyPoleOdstepPo
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["lblOdstepPo"]; }
        }

        public C1.Win.C1Report.Field RptDetaleDekretyOkrPrzedOdstepPo
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["lblOdstepPoOkresPrzed"]; }
        }

        public C1.Win.C1Report.Field RptDetalePoleKonto
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["lblKonto"]; }
        }

        public C1.Win.C1Report.Field RptDetalePolePodraportSumyKonta
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["rptSumaKonta"]; }
        }
        public C1.Win.C1Report.Field RptDetalePoleOdstepPoKonto
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["lblOdstepPoKonto"]; }
        }

        public C1.Win.C1Report.Field RptDetalePoleLiniaDol
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["lnDol"]; }
        }

        public C1.Win.C1Report.Field RptDetalePolePodraportSumaZestawienia
        {
            get { return (C1.Win.C1Report.Field)rptDetale.Fields["rptSumaZestawienia"]; }
        }
        #endregion

        #region Kod projektanta
        /// <summary>
        /// Also disposes the print window, so this form owns cWydruk, including one passed in
        /// through WyplenijRaportWyboruDlaWydrukuZewnetrznego.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && cWydruk != null)
            {
                cWydruk.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads the five report definitions from the form's resources and connects rptDetale's
        /// StartReport and StartSection events to the handlers that reset and compute the
        /// per-account data.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptKartotekiRozr));
            this.rptTabelaNumerow = new C1.Win.C1Report.C1Report();
            this.rptLegenda = new C1.Win.C1Report.C1Report();
            this.rptRaportWyboru = new C1.Win.C1Report.C1Report();
            this.rptDetale = new C1.Win.C1Report.C1Report();
            this.rptTabelaNaglowkow = new C1.Win.C1Report.C1Report();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.rptTabelaNumerow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptLegenda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptRaportWyboru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptDetale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptTabelaNaglowkow)).BeginInit();
            this.SuspendLayout();
            // 
            // rptTabelaNumerow
            // 
            this.rptTabelaNumerow.ReportDefinition = resources.GetString("rptTabelaNumerow.ReportDefinition");
            this.rptTabelaNumerow.ReportName = "New Report";
            // 
            // rptLegenda
            // 
            this.rptLegenda.ReportDefinition = resources.GetString("rptLegenda.ReportDefinition");
            this.rptLegenda.ReportName = "Legenda";
            // 
            // rptRaportWyboru
            // 
            this.rptRaportWyboru.ReportDefinition = resources.GetString("rptRaportWyboru.ReportDefinition");
            this.rptRaportWyboru.ReportName = "raportWyboru";
            // 
            // rptDetale
            // 
            this.rptDetale.ReportDefinition = resources.GetString("rptDetale.ReportDefinition");
            this.rptDetale.ReportName = "RptDetale";
            this.rptDetale.StartReport += new System.EventHandler(this.rptDetale_StartReport);
            this.rptDetale.StartSection += new C1.Win.C1Report.ReportEventHandler(this.rptDetale_StartSection);
            // 
            // rptTabelaNaglowkow
            // 
            this.rptTabelaNaglowkow.ReportDefinition = resources.GetString("rptTabelaNaglowkow.ReportDefinition");
            this.rptTabelaNaglowkow.ReportName = "New Report";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(95, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(330, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Forma nie będzie wyświetalana - służy jedynie jako konterner raportu";
            // 
            // RptKartotekiRozr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 267);
            this.Controls.Add(this.label1);
            this.Name = "RptKartotekiRozr";
            this.Text = "RptKartotekiRozr";
            ((System.ComponentModel.ISupportInitialize)(this.rptTabelaNumerow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptLegenda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptRaportWyboru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptDetale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptTabelaNaglowkow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
