/*
 * Builds and shows the printed general-ledger account cards: one block per account with its
 * postings, followed by optional subreports of carry-over, per-period, per-account and
 * whole-statement totals. PokazWyborParametrow creates the print window around the settings
 * dialog, and PokazWydruk then clones the parameters, loads the accounts, builds columns from the
 * DekretyKonta table, wires the sum subreports and scales the layout before showing it. While the
 * report renders, the StartSection handlers reload each account's postings into the shared ds and
 * feed five sum datasets. Two of these are rebuilt per account, and three (whole statement,
 * balance and off-balance accounts) accumulate over the run. CustPoziomSumy drives all sums: 0 is
 * a posting row, 1–99 rows from cntrl.WyliczSumy are renumbered to 102, 100–104 are carry-over and
 * running totals, the same plus 50 hold balance columns, and statement copies are shifted by 100
 * or 200.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Report;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.OkresySprawozdawcze;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;
using Wydruki.Podstawy;
using Wydruki.Prezentacja;

namespace Infra.NFK.Kartoteki.Wydruk
{
    #region Kartoteki

    /// <summary>
    /// Invisible form that only hosts the C1 report definitions for the general-ledger account
    /// cards; it is never shown, and PokazWyborParametrow must run before PokazWydruk.
    /// </summary>
    public class RptKartoteki : Form
    {
        /// <summary>
        /// Permissions, passed on to the settings dialog, the print window and the controllers
        /// created here.
        /// </summary>
        private readonly Uprawnienia upr;
        /// <summary>
        /// Controller that creates the posting columns, loads accounts and postings, computes
        /// grouped sums and turns debit/credit pairs into balance values.
        /// </summary>
        private readonly CntrlKartoteki cntrl;
        /// <summary>
        /// Shared dataset: XTPKOpis holds the accounts printed by the main report, while
        /// DekretyKonta and SumyKonta are cleared and reloaded for each account in
        /// rptDetale_StartSection.
        /// </summary>
        private DSKartotekiKsiegaGlowna ds;
        /// <summary>
        /// Totals for the account being printed; cleared at each account and summed in the postings
        /// subreport footer.
        /// </summary>
        private DSKartotekiKsiegaGlowna dsSumaKonta;
        /// <summary>
        /// Per-period totals inside one account; its period rows are dropped at every group header
        /// so each group starts from the carry-over rows only.
        /// </summary>
        private DSKartotekiKsiegaGlowna dsSumaKontaZaOkres;
        /// <summary>
        /// Whole-statement totals over all accounts; reset only in rptDetale_StartReport and
        /// finished in the main report footer.
        /// </summary>
        private DSKartotekiKsiegaGlowna dsSumaZestawienia;
        /// <summary>
        /// Statement totals limited to accounts for which DajCzyKontoBilansowe returns true.
        /// </summary>
        private DSKartotekiKsiegaGlowna dsSumaZestawieniaBilansowe;
        /// <summary>
        /// Statement totals limited to accounts for which DajCzyKontoBilansowe returns false.
        /// </summary>
        private DSKartotekiKsiegaGlowna dsSumaZestawieniaPozabilansowe;

        /// <summary>
        /// KontoPrezentacja of the single account row placed in each statement dataset, so sums
        /// from every account fold into one set of rows under this key.
        /// </summary>
        private const string KontoKluczSumaZestawienia = "Suma zestawienia";
        /// <summary>
        /// Names of the numbered DekretyKonta columns filled by the sum code; PokazWydruk sets each
        /// to null when the table has no such column, and every writer checks for null first.
        /// </summary>
        private string dsSumaKolumna15 = "150";
        private string dsSumaKolumna16 = "160";
        private string dsSumaKolumna21 = "210";
        private string dsSumaKolumna22 = "220";
        private string dsSumaKolumna13 = "130";
        private string dsSumaKolumna14 = "140";
        private string dsSumaKolumna19 = "190";
        private string dsSumaKolumna20 = "200";
        private string dsSumaKolumna17 = "170";
        /// <summary>
        /// Main report data: one item per account in ds.XTPKOpis; bdsDekrety is recreated for every
        /// account to feed the postings subreport.
        /// </summary>
        private BindingSource bds;
        private BindingSource bdsDekrety;
        /// <summary>
        /// Print window created only by PokazWyborParametrow; it owns the main report and supplies
        /// translated texts, options and the print format.
        /// </summary>
        private FrmWydruk cWydruk;
        /// <summary>
        /// Column managers for the four report parts; menNaglowki holds the reference widths and
        /// the others are synchronised to it after every width change.
        /// </summary>
        private MenedzerKolumnRaportu menDetale;
        private MenedzerKolumnRaportu menKonta;
        private MenedzerKolumnRaportu menNaglowki;
        private MenedzerKolumnRaportu menNumery;
        /// <summary>
        /// Caches bool parameter values by symbol; a value that cannot be parsed is stored as false
        /// and is never read again.
        /// </summary>
        private readonly Dictionary<string, bool> parametryCache = new Dictionary<string, bool>();
        private ParametryKartotek parametryRaportu;
        private ParametryKartotek parametryRaportuSumaKonta;
        private ParametryKartotek parametryRaportuSumaKontaZaOkres;
        private ParametryKartotek parametryRaportuSumaZestawienia;
        /// <summary>
        /// Caches bool option values by symbol in the same way as parametryCache.
        /// </summary>
        private readonly Dictionary<string, bool> opcjeCache = new Dictionary<string, bool>();
        /// <summary>
        /// True when any of the currency columns held by dsSumaKolumna19, 20, 21 or 22 exists;
        /// without them the sum filters keep only rows with an empty currency.
        /// </summary>
        private bool saKolumnyWalutowe;
        /// <summary>
        /// Account separator settings for the current period, used to find an account's synthetic
        /// part and its composite name.
        /// </summary>
        private ZnakiSpecjalneKonta znakiKonta;
        /// <summary>
        /// Sort column names applied to postings, without CustPoziomSumy; their order decides which
        /// columns a sum row shows, hides or marks.
        /// </summary>
        private string[] kolumnySortowania;
        /// <summary>
        /// Report range, taken from the parameters or, when missing, from the period's start and
        /// end dates.
        /// </summary>
        private RokMiesiac rokMiesiacOd;
        private RokMiesiac rokMiesiacDo;
        private string dodatkowyFiltrDekrety;
        /// <summary>
        /// Synthetic accounts of the current period, searched by Array.BinarySearch, so they must
        /// stay in the order that XTPKOpisSkrot compares by.
        /// </summary>
        private XTPKOpisSkrot[] wszystkieSyntetyki;
        private XOkresy okres;

        /// <summary>
        /// Only stores its arguments and loads the designer reports; nothing is read from the
        /// database until PokazWydruk.
        /// </summary>
        public RptKartoteki(Uprawnienia upr, CntrlKartoteki cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.cntrl = cntrl;
            this.upr = upr;
            bds = new BindingSource();
        }

        /// <summary>
        /// Returns true when the print window was not cancelled; on cancel the window is disposed
        /// here, and otherwise it is kept in cWydruk for PokazWydruk.
        /// </summary>
        public bool PokazWyborParametrow(IWin32Window oknoRodzica)
        {
            using (FrmWyborUstawien frmWyborUstawien = new FrmWyborUstawien("FK-EW-KARTOTEKIK-01", "NFK", upr, null, okres))
            {
                frmWyborUstawien.WariantPreferencjaCzcionki = FrmWyborUstawien.WariantPreferencjiCzciocnki.OgolnaCzcionkaWydruku;
                frmWyborUstawien.KluczFormatWydrukuWariant = "KartotekiKonta";

                // The designer reports for the selection block, legend, header row, number row and
                // account details are handed over here, and ZwrocParametryAutoSkalowania is passed
                // as the callback that decides how each report is rescaled later.
                cWydruk = new FrmWydruk(oknoRodzica, upr, "NFK", "FK-EW-KARTOTEKIK-01", rptRaportWyboru, rptLegenda, rptTabelaNaglowkow, rptTabelaNumerow, rptDetale, null, null, false,
                    ZwrocParametryAutoSkalowania,
                    new BindingSource(), null,
                    frmWyborUstawien,
                    false,
                    okres,
                    null);

                // The result is read from Anuluj right after construction, before the settings
                // dialog is disposed at the end of the using block.
                bool rb = !cWydruk.Anuluj;
                if (cWydruk.Anuluj)
                    cWydruk.Dispose();
                return rb;
            }
        }

        public void PokazWydruk(ParametryKartotek parametry, Dictionary<string, int> szerokoscKolumn, string dodatkowyFiltrDekrety, IWin32Window oknoRodzica)
        {
            // cWydruk is created only by PokazWyborParametrow, and every report object used below
            // hangs off it.
            if (cWydruk == null)
            {
                throw new InvalidOperationException("Przed wydrukowaniem trzeba wywołać PokazWyborParametrow!");
            }
            // Cloning keeps the caller's object unchanged, because the leading period column is
            // removed from DodatkoweSumyNrKolumn below.
            parametry = (ParametryKartotek)parametry.Clone();
            this.parametryRaportu = parametry;
            this.dodatkowyFiltrDekrety = dodatkowyFiltrDekrety;

            // Both lookups depend on the period, and ZnajdzDanejSyntetyke needs them before any
            // page renders.
            this.znakiKonta = FKParGlob.DajZnakiSpecjalneKonta(okres.okresO);
            wszystkieSyntetyki = XTPKOpis.DajWszystkoZPoziomuSkrot(okres.okresO, 0);

            // ustawienie domyślnie jako bieżący okres
            this.rokMiesiacOd = parametryRaportu.OkresOd ?? new RokMiesiac(okres.dataOd);
            this.rokMiesiacDo = parametryRaportu.OkresDo ?? new RokMiesiac(okres.dataDo);

            // Attached at run time rather than in the designer, because the postings subreport is
            // reached through a field of rptDetale.
            RptDetalePodraportDekerty.StartSection += RptDetalePodraportDekerty_StartSection;

            // The selectable card functions carry a character count per numbered column, which
            // sets the width of amount and date columns.
            DSWzorceWydrukowKartotek dsFKKartoteki = new DSWzorceWydrukowKartotek();
            CntrlZarzadzanieRaportami cntrlZarzadzanieRaportami = new CntrlZarzadzanieRaportami(upr, okres);
            cntrlZarzadzanieRaportami.DajKartotekiFunkcjeDoWyboru(dsFKKartoteki.FKKartotekiFunkcjeWybor);

            // Width per character in twips; a column with a count of 12 gets 70 × 12 = 840 twips.
            const float twipsNaZnak = 70;

            // Columns are created first so that every clone below gets the same DekretyKonta
            // layout, including the numbered columns, but no rows.
            this.ds = new DSKartotekiKsiegaGlowna();
            cntrl.UtworzKolumnyDekretyKonta(parametry, ds);
            dsSumaKonta = (DSKartotekiKsiegaGlowna)ds.Clone();
            dsSumaKontaZaOkres = (DSKartotekiKsiegaGlowna)ds.Clone();
            dsSumaZestawienia = (DSKartotekiKsiegaGlowna)ds.Clone();
            dsSumaZestawieniaBilansowe = (DSKartotekiKsiegaGlowna)ds.Clone();
            dsSumaZestawieniaPozabilansowe = (DSKartotekiKsiegaGlowna)ds.Clone();

            // Example: ["ExprRokMiesiac", "X"] becomes ["X"], while a list holding only the period
            // column becomes null; the period sums are produced by the period subreport instead.
            if (parametryRaportu.DodatkoweSumyNrKolumn != null && parametryRaportu.DodatkoweSumyNrKolumn.Length > 0 &&
                parametryRaportu.DodatkoweSumyNrKolumn[0] == this.ds.DekretyKonta.ExprRokMiesiacColumn.ColumnName)
            {
                // konto za okres na podstawie sum z dekretów nie jest policzone
                if (parametryRaportu.DodatkoweSumyNrKolumn.Length == 1)
                {
                    parametryRaportu.DodatkoweSumyNrKolumn = null;
                }
                else
                {
                    string[] pozostaleKolumny = new string[parametryRaportu.DodatkoweSumyNrKolumn.Length - 1];
                    Array.Copy(parametryRaportu.DodatkoweSumyNrKolumn, 1, pozostaleKolumny, 0, pozostaleKolumny.Length);
                    parametryRaportu.DodatkoweSumyNrKolumn = pozostaleKolumny;
                }
            }
            // Each checked name stays set only if the column exists, so the sum code can skip
            // columns that the chosen layout does not have.
            this.dsSumaKolumna15 = dsSumaKonta.DekretyKonta.Columns.Contains(dsSumaKolumna15) ? dsSumaKolumna15 : null;
            this.dsSumaKolumna16 = dsSumaKonta.DekretyKonta.Columns.Contains(dsSumaKolumna16) ? dsSumaKolumna16 : null;
            this.dsSumaKolumna21 = dsSumaKonta.DekretyKonta.Columns.Contains(dsSumaKolumna21) ? dsSumaKolumna21 : null;
            this.dsSumaKolumna22 = dsSumaKonta.DekretyKonta.Columns.Contains(dsSumaKolumna22) ? dsSumaKolumna22 : null;
            this.dsSumaKolumna13 = dsSumaKonta.DekretyKonta.Columns.Contains(dsSumaKolumna13) ? dsSumaKolumna13 : null;
            this.dsSumaKolumna14 = dsSumaKonta.DekretyKonta.Columns.Contains(dsSumaKolumna14) ? dsSumaKolumna14 : null;
            this.dsSumaKolumna19 = dsSumaKonta.DekretyKonta.Columns.Contains(dsSumaKolumna19) ? dsSumaKolumna19 : null;
            this.dsSumaKolumna20 = dsSumaKonta.DekretyKonta.Columns.Contains(dsSumaKolumna20) ? dsSumaKolumna20 : null;
            this.dsSumaKolumna17 = dsSumaKonta.DekretyKonta.Columns.Contains(dsSumaKolumna17) ? dsSumaKolumna17 : null;
            this.saKolumnyWalutowe = this.dsSumaKolumna19 != null || this.dsSumaKolumna20 != null || this.dsSumaKolumna21 != null || this.dsSumaKolumna22 != null;


            // The sort string is split into column names, and CustPoziomSumy is left out because
            // it never appears as a printed column.
            string sort = cntrl.DajSortowanieDoZastosowania(ds, parametry);
            kolumnySortowania = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sort)
                .Where(k => k.Nazwa != ds.DekretyKonta.CustPoziomSumyColumn.ColumnName).Select(k => k.Nazwa).ToArray();


            // Account totals are grouped by KontoPrezentacja alone, so WyliczSumy returns one sum
            // per account and currency.
            parametryRaportuSumaKonta = (ParametryKartotek)parametry.Clone();
            {
                parametryRaportuSumaKonta.UporzadkowanieMetoda = UporzadkowanieMetodaEnum.Wprowadzany;
                parametryRaportuSumaKonta.UporzadkowanieWprowadzanyDefinicja = ds.DekretyKonta.KontoPrezentacjaColumn.ColumnName;
                parametryRaportuSumaKonta.DodatkoweSumyNrKolumn = new string[] { ds.DekretyKonta.KontoPrezentacjaColumn.ColumnName, };
            }
            // Period totals are grouped by the period column, giving one sum per period within the
            // account.
            parametryRaportuSumaKontaZaOkres = (ParametryKartotek)parametry.Clone();
            {
                parametryRaportuSumaKontaZaOkres.DodatkoweSumyNrKolumn = new string[] { ds.DekretyKonta.ExprRokMiesiacColumn.ColumnName, };
            }
            // Statement totals are grouped by CustNazwaSumy, with the headers on the three
            // statement datasets set from the report range just below.
            parametryRaportuSumaZestawienia = (ParametryKartotek)parametry.Clone();
            {
                parametryRaportuSumaZestawienia.UporzadkowanieMetoda = UporzadkowanieMetodaEnum.Wprowadzany;
                parametryRaportuSumaZestawienia.UporzadkowanieWprowadzanyDefinicja = ds.DekretyKonta.CustNazwaSumyColumn.ColumnName;
                parametryRaportuSumaZestawienia.DodatkoweSumyNrKolumn = new string[] { ds.DekretyKonta.CustNazwaSumyColumn.ColumnName, };
            }
            // The header text stored under KluczDekretyKontaNazwaKolumny describes the range, with
            // months 1–12 formatted as MM/yyyy and other month values through
            // FUNOkresyOperatoraOpisSkrot.
            dsSumaZestawienia.DekretyKonta.CustNazwaSumyColumn.ExtendedProperties.Add(DSKartotekiKsiegaGlowna.KluczDekretyKontaNazwaKolumny,
                "zestawienie za okres od " + DajOpisMiesiacaDoSumyRaportu(this.rokMiesiacOd) + " do " + DajOpisMiesiacaDoSumyRaportu(this.rokMiesiacDo));
            dsSumaZestawieniaBilansowe.DekretyKonta.CustNazwaSumyColumn.ExtendedProperties.Add(DSKartotekiKsiegaGlowna.KluczDekretyKontaNazwaKolumny,
                "konta bilansowe za okres od " + DajOpisMiesiacaDoSumyRaportu(this.rokMiesiacOd) + " do " + DajOpisMiesiacaDoSumyRaportu(this.rokMiesiacDo));
            dsSumaZestawieniaPozabilansowe.DekretyKonta.CustNazwaSumyColumn.ExtendedProperties.Add(DSKartotekiKsiegaGlowna.KluczDekretyKontaNazwaKolumny,
                "konta pozabilansowe za okres od " + DajOpisMiesiacaDoSumyRaportu(this.rokMiesiacOd) + " do " + DajOpisMiesiacaDoSumyRaportu(this.rokMiesiacDo));
            // Loads the accounts into ds.XTPKOpis; bds then drives one detail section of rptDetale
            // per account.
            cntrl.PobierzKontaDoKartoteki(parametry, ds);
            bds = new BindingSource(ds, ds.XTPKOpis.TableName);

            // Needs rokMiesiacOd, rokMiesiacDo and parametryRaportu, so it has to run after they
            // are set.
            WypelnijRaportWyboru();

            #region Utworzenie kolumn
            // menKonta has no container field; it is used only to read the current account row
            // while rptDetale renders.
            menKonta = new MenedzerKolumnRaportu(rptDetale, SectionTypeEnum.Detail, null);

            menNaglowki = new MenedzerKolumnRaportu(rptTabelaNaglowkow, SectionTypeEnum.Header, RptNaglowekPoleManedzerKolumn);
            menNumery = new MenedzerKolumnRaportu(rptTabelaNumerow, SectionTypeEnum.Header, RptNumeryPoleManedzerKolumn);
            menDetale = new MenedzerKolumnRaportu(RptDetalePodraportDekerty, SectionTypeEnum.Detail, RptDetaleDekretyPoleMenedzerKolumn);

            int i = 0;
            // Rok, Mc, document number, period, marker, account keys, currency and raw amount
            // columns, plus the two sum helper columns, are only used for grouping and sums and
            // are never printed as columns; i counts the printed columns only.
            foreach (DataColumn kol in ds.DekretyKonta.Columns)
            {
                if (kol != ds.DekretyKonta.RokColumn &&
                    kol != ds.DekretyKonta.McColumn &&
                    kol != ds.DekretyKonta.DowodNrColumn &&
                    kol != ds.DekretyKonta.ExprRokMiesiacColumn &&
                    kol != ds.DekretyKonta.ZnacznikColumn &&
                    kol != ds.DekretyKonta.KontoPrezentacjaColumn &&
                    kol != ds.DekretyKonta.KontoTPKColumn &&
                    kol != ds.DekretyKonta.SyWalutyColumn &&
                    kol != ds.DekretyKonta.DekretKwotaWalWNColumn &&
                    kol != ds.DekretyKonta.DekretKwotaWalMAColumn &&
                    kol != ds.DekretyKonta.DekretKwotaWNColumn &&
                    kol != ds.DekretyKonta.DekretKwotaMAColumn &&
                    kol != ds.DekretyKonta.CustPoziomSumyColumn &&
                    kol != ds.DekretyKonta.CustNazwaSumyColumn)
                {
                    // A column keeps its own value type only when it has one and holds one line
                    // per row; multi-line or untyped columns are treated as text for sizing.
                    Type typDanychWartosciPojedynczej = (Type)kol.ExtendedProperties[DSKartotekiKsiegaGlowna.KluczDekretyKontaTypDanychWartosci];
                    Type typDanychWartoscRaportu;
                    if (typDanychWartosciPojedynczej != null)
                    {
                        if ((int)kol.ExtendedProperties[DSKartotekiKsiegaGlowna.KluczDekretyKontaIloscWierszy] == 1)
                        {
                            typDanychWartoscRaportu = typDanychWartosciPojedynczej;
                        }
                        else
                        {
                            typDanychWartoscRaportu = typeof(string);
                        }
                    }
                    else
                    {
                        typDanychWartoscRaportu = typeof(string);
                    }
                    bool szerokoscJakoKwotaSieZmiesci = typDanychWartoscRaportu == typeof(decimal);
                    bool szerokoscJakoDataSieZmiesci = typDanychWartoscRaportu == typeof(DateTime);
                    float szerokoscKolumny;
                    {
                        short kartKol;
                        // Only amount or date columns whose name parses as a short number take
                        // their width from the function list; First requires a matching KartKol
                        // entry.
                        if ((szerokoscJakoKwotaSieZmiesci || szerokoscJakoDataSieZmiesci) && short.TryParse(kol.ColumnName, out kartKol))
                        {
                            int iloscZnakow = dsFKKartoteki.FKKartotekiFunkcjeWybor.First(k => k.KartKol == kartKol).IloscZnakow;
                            szerokoscKolumny = twipsNaZnak * iloscZnakow;
                        }
                        else
                        {
                            // Other columns use the on-screen width from szerokoscKolumn, which
                            // must contain the column name; the twips value is reduced to 70 %.
                            szerokoscKolumny = C1.C1Excel.C1XLBook.PixelsToTwips(szerokoscKolumn[kol.ColumnName]) * 0.7f;
                        }
                    }

                    // The header text is the stored display name, then "Okres" for the period
                    // column, then the raw column name.
                    string nazwaKolumny;
                    if (kol.ExtendedProperties.ContainsKey(DSKartotekiKsiegaGlowna.KluczDekretyKontaNazwaKolumny))
                    {
                        nazwaKolumny = (string)kol.ExtendedProperties[DSKartotekiKsiegaGlowna.KluczDekretyKontaNazwaKolumny];
                    }
                    else if (kol == ds.DekretyKonta.ExprRokMiesiacColumn)
                    {
                        nazwaKolumny = "Okres";
                    }
                    else
                    {
                        nazwaKolumny = kol.ColumnName;
                    }
                    // The header column sets the absolute width that the number and posting
                    // columns are synchronised to.
                    KolumnaStala kolNaglowka = new KolumnaStala("nag" + i, nazwaKolumny)
                    {
                        KolorTla = Color.LightGray,
                        Anchor = AnchorEnum.Horizontal,
                        StylKolumny =
                        {
                            SizeType = SizeType.Absolute,
                            Width = szerokoscKolumny
                        },
                        MarginesLewo = 50,
                        MarginesPrawo = 50,
                        Wyrownanie = FieldAlignEnum.Center
                    };
                    menNaglowki.DodajKolumne(kolNaglowka);

                    // Numbers start at 1 and follow the printed column order.
                    KolumnaStala kolNr = new KolumnaStala("nr" + i, (i + 1).ToString())
                    {
                        MarginesLewo = 50,
                        MarginesPrawo = 50,
                        Wyrownanie = FieldAlignEnum.GeneralNumber
                    };
                    menNumery.DodajKolumne(kolNr);

                    // The four balance columns held by dsSumaKolumna15, 16, 21 and 22 never get
                    // the sum marker next to their values.
                    bool wpiszZnakSumyObokWartosci = kol.ColumnName != dsSumaKolumna15 &&
                                                     kol.ColumnName != dsSumaKolumna16 &&
                                                     kol.ColumnName != dsSumaKolumna21 &&
                                                     kol.ColumnName != dsSumaKolumna22;
                    KolumnaKartoteki kolDet = new KolumnaKartoteki(kol, wpiszZnakSumyObokWartosci)
                    {
                        MarginesLewo = 50,
                        MarginesPrawo = 50
                    };
                    menDetale.DodajKolumne(kolDet);

                    i++;
                }
            }

            // Number and posting columns copy the header widths, so the three tables line up.
            menNumery.SynchronizujKolumnyWgManagera(menNaglowki);
            menDetale.SynchronizujKolumnyWgManagera(menNaglowki);
            #endregion

            // Numbered columns passed to every sum subreport, in the order RptDodSumy receives
            // them.
            string[] poziomySalda = "130,140,190,200,170,150,160,210,220".Split(',').Where(p => p.Length > 0).ToArray();

            // Options read once through the cache: per-period sums, per-account sums and statement
            // sums.
            bool sumyColumny = DajWartoscOpcji("010SUMMC1");
            bool sumyPoziomyOkres = DajWartoscOpcji("010SUMOK1");
            bool sumyZestawienia = DajWartoscOpcji("010SUMW1");

            // The carry-over subreport exists only when the range starts at month 1 or later;
            // otherwise the header section of the postings subreport is hidden.
            if (parametry.OkresOd != null && parametry.OkresOd.Value.Miesiac > 0)
            {
                RptDodSumy rptDodSumy = new RptDodSumy();
                RptDetaleDekretyPolePodraportSumyZPrzeniesienia.Subreport = rptDodSumy.DajRaport(parametry, poziomySalda, menDetale, dsSumaKonta.DekretyKonta.CustNazwaSumyColumn.ColumnName, WyswietlanieLiniiEnum.NiePokazuj, Color.White);
            }
            else
            {
                this.RptDetalePodraportDekerty.Sections[SectionTypeEnum.Header].Visible = false;
            }

            Field polePodraportSumyMcRok = RptDetaleDekretyPolePodraportSumyMcRok;
            // Without per-period sums both the field and its section are hidden.
            if (sumyColumny)
            {
                RptDodSumy rptDodSumy = new RptDodSumy();
                polePodraportSumyMcRok.Subreport = rptDodSumy.DajRaport(parametry, poziomySalda, menDetale, dsSumaKontaZaOkres.DekretyKonta.CustNazwaSumyColumn.ColumnName, WyswietlanieLiniiEnum.NiePokazuj, Color.White);
            }
            else
            {
                polePodraportSumyMcRok.Visible = false;
                polePodraportSumyMcRok.ParentSection.Visible = false;
            }

            // Account totals are skipped when the range is a single period and per-period sums are
            // shown, and their lines span half the width unless the period subreport is present.
            if (sumyPoziomyOkres && !(parametry.OkresDo.Equals(parametry.OkresOd) && sumyColumny))
            {
                RptDodSumy rptDodSumy = new RptDodSumy();
                WyswietlanieLiniiEnum wyswLinie = sumyColumny ? WyswietlanieLiniiEnum.PokazujGdyPodraportJestWidoczny : WyswietlanieLiniiEnum.PokazujNaPolowieSzerokosci;
                RptDetaleDekretyPolePodraportSumyKonto.Subreport = rptDodSumy.DajRaport(parametry, poziomySalda, menDetale, dsSumaKonta.DekretyKonta.CustNazwaSumyColumn.ColumnName, wyswLinie, Color.LightGray);
            }
            else
            {
                RptDetaleDekretyPolePodraportSumyKonto.Visible = false;
            }

            // Statement totals are skipped when there is at most one account and its totals are
            // already printed, either as account sums or as the period sums of a single-period
            // range.
            if (sumyZestawienia &&
                !(bds.Count <= 1 &&
                  (sumyPoziomyOkres || (sumyColumny && parametry.OkresOd.Equals(parametry.OkresDo)))))
            {
                RptDodSumy rptDodSumy = new RptDodSumy();
                RptDetalePolePodraportSumaZestawienia.Subreport = rptDodSumy.DajRaport(parametry, poziomySalda, menDetale, dsSumaZestawienia.DekretyKonta.CustNazwaSumyColumn.ColumnName, WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci, Color.LightGray);
            }
            else
            {
                RptDetalePolePodraportSumaZestawienia.Visible = false;
            }

            // Set after all subreports are wired so the first detail section already sees the
            // column managers.
            rptDetale.DataSource.Recordset = bds;

            // The main report is fitted to the page first, then each part is fitted to the main
            // report's width, and only then is everything scaled down to 70 %.
            SkalowanieRaportow skalowanieRaportu = new SkalowanieRaportow();
            skalowanieRaportu.DostosujSzerokoscDoStrony(cWydruk.RaportGlowny);
            skalowanieRaportu.DostosujSzerokoscDoRaportu(rptRaportWyboru, cWydruk.RaportGlowny);
            skalowanieRaportu.DostosujSzerokoscDoRaportu(rptTabelaNaglowkow, cWydruk.RaportGlowny);
            skalowanieRaportu.DostosujSzerokoscDoRaportu(rptTabelaNumerow, cWydruk.RaportGlowny);
            skalowanieRaportu.DostosujSzerokoscDoRaportu(rptDetale, cWydruk.RaportGlowny);
            skalowanieRaportu.DostosujSzerokoscDoRaportu(rptLegenda, cWydruk.RaportGlowny);
            // The period subreport is resized only when it was created above.
            if (RptDetaleDekretyPolePodraportSumyMcRok.Subreport != null)
                skalowanieRaportu.DostosujSzerokoscDoRaportu(polePodraportSumyMcRok.Subreport, cWydruk.RaportGlowny);

            skalowanieRaportu.SkalujRaport(cWydruk.RaportGlowny,
                new ParametrySkalowania
                {
                    SkalowacPodraporty = true,
                    WspolczynnikSkalowania = 0.7,
                    SkalujCzcionke = true,
                    SkalujWPionie = true
                }
            );

            // Runs after the 70 % scaling so the font checks see the reduced size.
            SkalujCzcionkiWgWartosciPreferowanych();

            // The window is modal; it is disposed as soon as the user closes it.
            cWydruk.ShowDialog(oknoRodzica);
            cWydruk.Dispose();
        }

        /// <summary>
        /// Applies the print format's margins and font limits to the already scaled report and then
        /// stretches the rule lines to the column area.
        /// </summary>
        private void SkalujCzcionkiWgWartosciPreferowanych()
        {
            XWydrukiFormaty wydrukiFormaty = cWydruk.DajFormatWydruku();

            // Defaults when the print format or one of its values is missing: 200-twip margins, 6
            // pt minimum and 8.5 pt preferred font.
            double marginesGoraTwips = 200;
            double marginesDolTwips = 200;
            double marginesLewoTwips = 200;
            double marginesPrawoTwips = 200;

            float czcionkaMinimalnaWPt = 6;
            float czcionkaPreferowanaWPt = 8.5F;
            if (wydrukiFormaty != null)
            {
                // Format margins are in millimetres, converted through inches to twips; 10 mm is
                // about 0.394 in, or about 567 twips.
                if (wydrukiFormaty.marginesGora.HasValue)
                    marginesGoraTwips = SkalowanieRaportow.InchesToTwips(SkalowanieRaportow.MmToInch(Convert.ToDouble(wydrukiFormaty.marginesGora.Value)));
                if (wydrukiFormaty.marginesDol.HasValue)
                    marginesDolTwips = SkalowanieRaportow.InchesToTwips(SkalowanieRaportow.MmToInch(Convert.ToDouble(wydrukiFormaty.marginesDol.Value)));
                if (wydrukiFormaty.marginesLewo.HasValue)
                    marginesLewoTwips = SkalowanieRaportow.InchesToTwips(SkalowanieRaportow.MmToInch(Convert.ToDouble(wydrukiFormaty.marginesLewo.Value)));
                if (wydrukiFormaty.marginesPrawo.HasValue)
                    marginesPrawoTwips = SkalowanieRaportow.InchesToTwips(SkalowanieRaportow.MmToInch(Convert.ToDouble(wydrukiFormaty.marginesPrawo.Value)));
                if (wydrukiFormaty.czcionkaMinimalnaPt.HasValue)
                    czcionkaMinimalnaWPt = Convert.ToSingle(wydrukiFormaty.czcionkaMinimalnaPt.Value);
                if (wydrukiFormaty.czcionkaPreferowanaPt.HasValue)
                    czcionkaPreferowanaWPt = Convert.ToSingle(wydrukiFormaty.czcionkaPreferowanaPt.Value);
            }


            // Margins are applied before the font checks because they change the area the columns
            // have to fit in.
            new SkalowanieRaportow().MinimalizujMarginesy(cWydruk.RaportGlowny, marginesGoraTwips, marginesDolTwips, marginesLewoTwips,
                marginesPrawoTwips);

            // The minimum is enforced first and with forced scaling; for a 5 pt detail font and a
            // 6 pt minimum the factor is 6 / 5 = 1.2.
            if (this.rptDetale.Font.Size < czcionkaMinimalnaWPt)
            {
                double wspSkalCzcionki = czcionkaMinimalnaWPt / this.rptDetale.Font.Size;
                this.SkalujCzcionkeDoWspolczynnika(wspSkalCzcionki, wymusSkalowanie: true);
            }

            // The preferred size is checked against the font left by the first pass and is not
            // forced, so wide layouts may keep a smaller font.
            if (this.rptDetale.Font.Size < czcionkaPreferowanaWPt)
            {
                double wspSkalCzcionki = czcionkaPreferowanaWPt / this.rptDetale.Font.Size;
                this.SkalujCzcionkeDoWspolczynnika(wspSkalCzcionki, wymusSkalowanie: false);
            }

            // All rule lines and the account label take the summed header column width, which may
            // have changed during font scaling.
            int szer = this.menNaglowki.SzerokoscObszaruObliczonaZKolumn;
            this.RptDetaleDekretyPoleLiniaDol.Width = szer;
            this.RptDetaleDekretyPoleLiniaGora1.Width = szer;
            this.RptDetaleDekretyPoleLiniaGora2.Width = szer;
            this.RptDetaleDekretyPoleLiniaRokMiesiacHeader.Width = szer;
            this.RptDetalePoleLiniaDol.Width = szer;
            this.RptNaglowekPoleLiniaDol.Width = szer;
            this.RptNaglowekPoleLiniaGora.Width = szer;
            this.RptNumeryPoleLiniaDol.Width = szer;
            this.RptDetalePoleKonto.Width = szer;
        }

        /// <summary>
        /// Scales the report by a font factor while keeping the columns within the printable area,
        /// rotating to landscape first if needed.
        /// </summary>
        private void SkalujCzcionkeDoWspolczynnika(double wspSkalCzcionki, bool wymusSkalowanie)
        {
            SkalowanieRaportow skalowanieRaportu = new SkalowanieRaportow();

            int szerokoscNaglowkow = this.menNaglowki.SzerokoscObszaruObliczonaZKolumn;
            double szerokoscNaglowkowPoSkalowaniu = szerokoscNaglowkow * wspSkalCzcionki;
            // A portrait report whose scaled headers would not fit is turned to landscape before
            // the fit is checked again.
            if (this.menNaglowki.SzerokoscObszaru < szerokoscNaglowkowPoSkalowaniu &&
                this.cWydruk.RaportGlowny.Layout.Orientation != OrientationEnum.Landscape)
            {
                skalowanieRaportu.ObrocRaport(this.cWydruk.RaportGlowny);
            }

            double wspSkalowania;
            // SzerokoscObszaru is read again here, so after a rotation it reflects the wider
            // landscape area.
            if (this.menNaglowki.SzerokoscObszaru < szerokoscNaglowkowPoSkalowaniu)
            {
                // Forced: columns are narrowed first so they fit after font scaling; with headers
                // 10000 twips, factor 1.2 and area 11000, columns shrink to 10000 × 11000 / 12000
                // ≈ 9167 and return to 11000 after scaling.
                if (wymusSkalowanie)
                {
                    // traktuj czcionkę minimalną jako bezwględną wartość
                    double wspSkalowaniaKolumn = this.menNaglowki.SzerokoscObszaru / szerokoscNaglowkowPoSkalowaniu;

                    // skalowanie nagłówków by zmieściły się dane
                    foreach (KolumnaRaportu kol in this.menNaglowki.Kolumny)
                    {
                        kol.StylKolumny.Width = Convert.ToSingle(kol.StylKolumny.Width * wspSkalowaniaKolumn);
                    }
                    this.menNumery.SynchronizujKolumnyWgManagera(menNaglowki);
                    this.menDetale.SynchronizujKolumnyWgManagera(menNaglowki);

                    // skalowanie czcionki
                    wspSkalowania = wspSkalCzcionki;
                }
                else
                {
                    // skalowanie szerokości obszaru - jak to nie wystarczy to się raport rozszerzy wieloma stronami
                    double wspSkalowaniaKolumn = this.menNaglowki.SzerokoscObszaru / szerokoscNaglowkow;
                    // Not forced: the factor is limited to what the area allows but never below 1;
                    // area 11000 and headers 10000 give 1.1 instead of 1.2, and an area smaller
                    // than the headers gives 1.
                    wspSkalowania = Math.Max(1, wspSkalowaniaKolumn);
                }
            }
            else
            {
                // skalowanie czcionki
                wspSkalowania = wspSkalCzcionki;
            }

            var parametrySkalowania = new ParametrySkalowania
            {
                SkalujWPionie = true,
                SkalujCzcionke = true,
                WspolczynnikSkalowania = wspSkalowania,
                SkalowacPodraporty = true
            };
            // Report scaling also changes the column widths, so they are set again from their own
            // values times the same factor just after.
            skalowanieRaportu.SkalujRaport(cWydruk.RaportGlowny, parametrySkalowania);

            // ponownie wymusz szerokość kolumn (bo skalowanie je zmieniło i zostało to przeliczone)
            foreach (KolumnaRaportu kol in this.menNaglowki.Kolumny)
            {
                // Each header column is multiplied by the factor, and number and posting columns
                // are synchronised to the result.
                kol.StylKolumny.Width = Convert.ToSingle(kol.StylKolumny.Width * wspSkalowania);
            }
            this.menNumery.SynchronizujKolumnyWgManagera(menNaglowki);
            this.menDetale.SynchronizujKolumnyWgManagera(menNaglowki);

            // skalowanie podraportów
            // (porządek ma znacznie względem tego, kiedy wykonano ważną operacje: SynchronizujKolumnyWgManagera(menNaglowki); ;-)
            this.PrzeskalujKolumnyPodraportuSum(wspSkalowania, this.RptDetaleDekretyPolePodraportSumyZPrzeniesienia.Subreport);
            // Every sum subreport is passed, even one never created; the helper skips a null
            // subreport.
            this.PrzeskalujKolumnyPodraportuSum(wspSkalowania, this.RptDetaleDekretyPolePodraportSumyMcRok.Subreport);
            this.PrzeskalujKolumnyPodraportuSum(wspSkalowania, this.RptDetaleDekretyPolePodraportSumyKonto.Subreport);
            this.PrzeskalujKolumnyPodraportuSum(wspSkalowania, this.RptDetalePolePodraportSumaZestawienia.Subreport);
        }

        /// <summary>
        /// Multiplies the widths of a sum subreport's columns; it does nothing when the subreport
        /// is missing or its Tag holds no column manager.
        /// </summary>
        private void PrzeskalujKolumnyPodraportuSum(double wspolczynnik, C1Report subreport)
        {
            if (subreport != null && subreport.Tag != null)
            {
                // The Tag must hold the MenedzerKolumnRaportu of that subreport.
                var menagerDoSkalowania = (MenedzerKolumnRaportu)subreport.Tag;
                foreach (KolumnaRaportu kol in menagerDoSkalowania.Kolumny)
                {
                    kol.StylKolumny.Width = Convert.ToSingle(kol.StylKolumny.Width * wspolczynnik);
                }
            }
        }

        /// <summary>
        /// Callback for the print window: null leaves the header, number, detail and legend reports
        /// to this class's own sizing, and other reports scale horizontally by the width ratio,
        /// e.g. 8000 / 10000 = 0.8.
        /// </summary>
        private ParametrySkalowania ZwrocParametryAutoSkalowania(C1Report raport, double szerokoscPoczatkowa, double szerokoscAktualna)
        {
            ParametrySkalowania param;
            if (raport == this.rptTabelaNaglowkow || raport == this.rptTabelaNumerow || raport == this.rptDetale || raport == rptLegenda)
            {
                param = null;
            }
            else
            {
                double skalaSzerokosci = szerokoscAktualna / szerokoscPoczatkowa;
                param = new ParametrySkalowania
                {
                    SkalujWPoziomie = true,
                    WspolczynnikSkalowaniaPoziom = skalaSzerokosci
                };
            }

            return param;
        }

        #region Pomocnicze funkcje
        /// <summary>
        /// Months 1–12 give the month start formatted as MM/yyyy; any other value gives
        /// FUNOkresyOperatoraOpisSkrot of the month followed by the year.
        /// </summary>
        private static string DajOpisMiesiacaDoSumyRaportu(RokMiesiac rokMiesiac)
        {
            if (1 <= rokMiesiac.Miesiac && rokMiesiac.Miesiac <= 12)
                return rokMiesiac.PoczatekMiesiaca.ToString("MM/yyyy");
            return ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(rokMiesiac.Miesiac) + " " + rokMiesiac.Rok;
        }

        /// <summary>
        /// Reads a bool print parameter once per symbol; a missing or non-boolean value counts as
        /// false.
        /// </summary>
        private bool DajWartoscParametru(string symbol)
        {
            bool rb;
            if (!parametryCache.TryGetValue(symbol, out rb))
            {
                rb = false;
                try
                {
                    rb = bool.Parse(cWydruk.DajWartoscParametru(symbol));
                }
                catch
                {
                }
                parametryCache.Add(symbol, rb);
            }
            return rb;
        }

        /// <summary>
        /// Reads a bool print option once per symbol; as with parameters, an unparsable value is
        /// cached as false for the rest of this instance.
        /// </summary>
        private bool DajWartoscOpcji(string symbol)
        {
            bool rb;
            if (!opcjeCache.TryGetValue(symbol, out rb))
            {
                rb = false;
                try
                {
                    rb = bool.Parse(cWydruk.DajWartoscOpcji(symbol));
                }
                catch
                {
                }
                opcjeCache.Add(symbol, rb);
            }
            return rb;
        }

        /// <summary>
        /// Balance side of the account's synthetic part, passed to cntrl.DajWartoscSalda.
        /// </summary>
        private string DajStroneSalda(string konto)
        {
            return ZnajdzDanejSyntetyke(konto).StronaSalda;
        }

        /// <summary>
        /// Only a synthetic type of "P", in any letter case, counts as off-balance; every other
        /// type, including an empty one, counts as balance.
        /// </summary>
        private bool DajCzyKontoBilansowe(string konto)
        {
            return !string.Equals(ZnajdzDanejSyntetyke(konto).TpKonta, "P", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// The synthetic key of the account is searched in the sorted array; the account's
        /// synthetic part has to be present there, as a negative index from BinarySearch would fail
        /// on the array read.
        /// </summary>
        private XTPKOpisSkrot ZnajdzDanejSyntetyke(string konto)
        {
            string klucz = XTPKOpis.DajSyntetyke(konto, znakiKonta);
            int index = Array.BinarySearch(wszystkieSyntetyki, new XTPKOpisSkrot(klucz));
            return wszystkieSyntetyki[index];
        }

        /// <summary>
        /// Maps months 1–12 to consecutive text ids starting at 25000 (month 3 gives 25002); any
        /// other value throws, so callers check the range first.
        /// </summary>
        private string DajNazweMiesiacaTlum(short miesiac)
        {
            switch (miesiac)
            {
                case 1: return cWydruk.DajTekst(25000);
                case 2: return cWydruk.DajTekst(25001);
                case 3: return cWydruk.DajTekst(25002);
                case 4: return cWydruk.DajTekst(25003);
                case 5: return cWydruk.DajTekst(25004);
                case 6: return cWydruk.DajTekst(25005);
                case 7: return cWydruk.DajTekst(25006);
                case 8: return cWydruk.DajTekst(25007);
                case 9: return cWydruk.DajTekst(25008);
                case 10: return cWydruk.DajTekst(25009);
                case 11: return cWydruk.DajTekst(25010);
                case 12: return cWydruk.DajTekst(25011);
                default: throw new ArgumentOutOfRangeException("miesiac");
            }
        }
        #endregion

        #region Raport wyboru
        /// <summary>
        /// Designer fields are looked up by name on each access, so renaming a field in the report
        /// definition breaks these properties.
        /// </summary>
        public Field RaportWyboruPoleOkresKartoteki
        {
            get { return this.rptRaportWyboru.Fields["lblOkresKartoteki"]; }
        }

        public Field RaportWyboruDokumenty
        {
            get { return rptRaportWyboru.Fields["dokumenty"]; }
        }

        public Field RaportWyboruPoleOpcjeDodatkowe
        {
            get { return rptRaportWyboru.Fields["pozostaleOpcje"]; }
        }

        /// <summary>
        /// Fills the selection block: range with the open or closed status of the covered reporting
        /// periods, document statuses, and the remaining options in front of and after the field's
        /// designer text.
        /// </summary>
        private void WypelnijRaportWyboru()
        {
            // okres
            string dataOd = "";
            string dataDo = "";
            // Months 1–12 are printed as a two-digit number with the translated name; other month
            // values are described by FUNOkresyOperatoraOpisSkrot.
            if (1 <= this.rokMiesiacOd.Miesiac && this.rokMiesiacOd.Miesiac <= 12)
            {
                dataOd = string.Format("od {0:00} ({1}) {2} r.",
                    this.rokMiesiacOd.Miesiac,
                    DajNazweMiesiacaTlum(this.rokMiesiacOd.Miesiac),
                    this.rokMiesiacOd.Rok);
            }
            else
            {
                dataOd = string.Format("od {0:00} {1} r.", ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(this.rokMiesiacOd.Miesiac), rokMiesiacOd.Rok);
            }
            if (1 <= this.rokMiesiacDo.Miesiac && this.rokMiesiacDo.Miesiac <= 12)
            {
                dataDo = string.Format("do {0:00} ({1}) {2} r.",
                    this.rokMiesiacDo.Miesiac,
                    DajNazweMiesiacaTlum(this.rokMiesiacDo.Miesiac),
                    this.rokMiesiacDo.Rok);
            }
            else
            {
                dataDo = string.Format("do {0:00} {1} r.", ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(this.rokMiesiacDo.Miesiac), rokMiesiacDo.Rok);
            }

            string statusyOkresowSprawozdawczych;

            {
                // Loads the reporting periods of the current period to decide the status shown
                // after the range.
                var dsStatusokresu = new DSOkresySprawozdawczeSkrot();
                var okSprCntrl = new CntrlOkresySprawozdawcze(this.upr, this.okres);
                okSprCntrl.DajOkresySkrot(this.okres.okresO, dsStatusokresu);
                // Periods and range limits are compared as year × 100 + month; a missing start
                // gives year × 100, which includes month 0, and a missing end gives year × 100 +
                // 99, which covers every month value of that year.
                var okresy = dsStatusokresu.FKOkresySprawozdawcze
                    .Select(o => new { o = o, rokMc = o.Rok * 100 + o.Mies })
                    .Select(a => new { okresMc = a, poczatekRaportu = (parametryRaportu.OkresOd != null) ? parametryRaportu.OkresOd.Value.Rok * 100 + parametryRaportu.OkresOd.Value.Miesiac : this.okres.dataOd.Year * 100 })
                    .Select(a => new { okresPoczatek = a, koniecRaportu = (parametryRaportu.OkresDo != null) ? parametryRaportu.OkresDo.Value.Rok * 100 + parametryRaportu.OkresDo.Value.Miesiac : this.okres.dataDo.Year * 100 + 99 })
                    .Where(a => a.okresPoczatek.poczatekRaportu <= a.okresPoczatek.okresMc.rokMc && a.okresPoczatek.okresMc.rokMc <= a.koniecRaportu)
                    .Select(a => a.okresPoczatek.okresMc.o);

                // Closed only when every period in range has a status starting with "Z"; with no
                // period in range All returns true and the closed text is shown.
                if (okresy.All(o => o.Status.StartsWith("Z")))
                {
                    statusyOkresowSprawozdawczych = cWydruk.DajTekst(15); // zamknięty
                }
                else
                {
                    statusyOkresowSprawozdawczych = cWydruk.DajTekst(16); // otwarty
                }
            }

            // One line made of the range caption, both limits and the status in brackets.
            this.RaportWyboruPoleOkresKartoteki.Text = string.Format("{0} {1} {2} ({3})", cWydruk.DajTekst(11), dataOd, dataDo, statusyOkresowSprawozdawczych);

            // dokumenty

            var opDokumentowRaportu = new System.Text.StringBuilder();

            // Each status pair adds one text, so selecting both statuses of a pair does not repeat
            // it.
            if (this.parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.Zaksiegowany) ||
               this.parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.ZaksiegowanyMcZamkniety))
            {
                opDokumentowRaportu.Append(" ").Append(cWydruk.DajTekst(420));
            }

            if (this.parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.ZbilansowanyZatwierdzony) ||
                this.parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony))
            {
                opDokumentowRaportu.Append(" ").Append(cWydruk.DajTekst(430));
            }

            if (this.parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.Niezbilansowany))
            {
                opDokumentowRaportu.Append(" ").Append(cWydruk.DajTekst(440));
            }

            // Appended to the text the designer already put in the field.
            this.RaportWyboruDokumenty.Text += opDokumentowRaportu.ToString();

            // pozostałe opcje

            var pozostaleOpcjeSortowanie = new System.Text.StringBuilder();
            // The account selection line is printed for a named definition, or for an entered
            // definition only when it has at least one entry.
            if ((this.parametryRaportu.WyborKontMetoda == WyborKontMetodaEnum.WgDefinicji ||
                this.parametryRaportu.WyborKontMetoda == WyborKontMetodaEnum.Wprowadzany &&
                this.parametryRaportu.WyborKontWprowadzanyDefinicja != null && this.parametryRaportu.WyborKontWprowadzanyDefinicja.Length != 0))
            {
                pozostaleOpcjeSortowanie
                    .Append(cWydruk.DajTekst(108))
                    .Append(": ");
                if (this.parametryRaportu.WyborKontMetoda == WyborKontMetodaEnum.WgDefinicji)
                {
                    // A named definition is shown as "P|" or "G|" followed by its symbol,
                    // depending on the private flag.
                    pozostaleOpcjeSortowanie.Append((parametryRaportu.WyborKontSymbolPrywatny ? "P" : "G") + "|" + parametryRaportu.WyborKontSymbol);
                }
                else
                {
                    foreach (var t in this.parametryRaportu.WyborKontWprowadzanyDefinicja)
                    {
                        // Each entry starts with its action in brackets; range entries show both
                        // limits, mask entries the mask and list entries the account, while any
                        // other kind adds nothing after the action.
                        pozostaleOpcjeSortowanie.Append("(").Append(t.wyborKontDzialanie.Value).Append(")");
                        switch (t.wyborKontRodzDef.Value)
                        {
                            case 'P':
                                pozostaleOpcjeSortowanie.Append(cWydruk.DajTekst(9996))
                                    .Append(" ")
                                    .Append(t.wyborKontPrzedzOd)
                                    .Append(" ")
                                    .Append(cWydruk.DajTekst(9997))
                                    .Append(" ")
                                    .Append(t.wyborKontPrzedzDo)
                                    .Append(";");
                                break;
                            case 'M':
                                pozostaleOpcjeSortowanie.Append(t.wyborKontKluczMaska).Append(";");
                                break;
                            case 'L':
                                pozostaleOpcjeSortowanie.Append(t.wyborKontKontoZTPK).Append(";");
                                break;
                        }
                    }
                }
                pozostaleOpcjeSortowanie.AppendLine();
            }

            // Options shared by all selection methods: account level, zero cards, objects,
            // ordering, extra sums and sums-only mode.
            var pozostaleOpcjeWspolne = new System.Text.StringBuilder();
            pozostaleOpcjeWspolne.Append(" ");
            pozostaleOpcjeWspolne.Append(cWydruk.DajTekst(460)).Append(" (");
            switch (this.parametryRaportu.PoziomKontRodzaj)
            {
                case PoziomKontEnum.KontaDoPoziomu: pozostaleOpcjeWspolne.Append(cWydruk.DajTekst(530)); break;
                case PoziomKontEnum.KontaTylkoZPoziomu: pozostaleOpcjeWspolne.Append(cWydruk.DajTekst(540)); break;
            }
            pozostaleOpcjeWspolne.Append(": ");
            // Level 0 and level 99 have their own texts; any other level is printed as a number.
            switch (this.parametryRaportu.PoziomKontPoziom)
            {
                case 0: pozostaleOpcjeWspolne.Append(cWydruk.DajTekst(101)); break;
                case 99: pozostaleOpcjeWspolne.Append(cWydruk.DajTekst(102)); break;
                default: pozostaleOpcjeWspolne.Append(this.parametryRaportu.PoziomKontPoziom); break;
            }
            pozostaleOpcjeWspolne.Append(")");
            // Added only when cards with zero turnover and balance are left out.
            if (!this.parametryRaportu.UwzglednicKartotekiZerowe)
            {
                //kartoteki z obrotami i saldem zero nie będą wydrukowane
                pozostaleOpcjeWspolne.Append(" ")
                    .Append(cWydruk.DajTekst(525));
            }

            pozostaleOpcjeWspolne.Append(" ").Append(cWydruk.DajTekst(500)).Append(" (");
            // Object lists are joined with commas; an unlisted enum value falls back to its code.
            switch (this.parametryRaportu.ObiektyEwidencyjne)
            {
                case ObiektyEwidencyjneEnum.Wszystkie:
                    pozostaleOpcjeWspolne.Append(cWydruk.DajTekst(550));
                    break;
                case ObiektyEwidencyjneEnum.BezWybranychObiektow:
                    pozostaleOpcjeWspolne.Append(cWydruk.DajTekst(710))
                        .Append(" ").Append(String.Join(", ", parametryRaportu.ObiektyEwidencyjneSymbole));
                    break;
                case ObiektyEwidencyjneEnum.TylkoWybraneObiekty:
                    pozostaleOpcjeWspolne.Append(cWydruk.DajTekst(720))
                        .Append(" ").Append(String.Join(", ", parametryRaportu.ObiektyEwidencyjneSymbole));
                    break;
                default:
                    pozostaleOpcjeWspolne.Append(parametryRaportu.ObiektyEwidencyjne.DajKod());
                    break;
            }
            pozostaleOpcjeWspolne.Append(")");

            Formy.KolumnaSortowania[] kolumny = null;

            pozostaleOpcjeWspolne.Append(" ").Append(cWydruk.DajTekst(2010)).Append(" (");
            // A named ordering is shown as "P|" or "G|" plus its symbol, and kolumny stays null,
            // which changes how the extra sums are listed below.
            if (parametryRaportu.UporzadkowanieMetoda.Value == UporzadkowanieMetodaEnum.WgDefinicji)
            {
                pozostaleOpcjeWspolne.Append((parametryRaportu.UporzadkowanieSymbolPrywatny ? "P" : "G") + '|' + parametryRaportu.UporzadkowanieSymbol);
            }
            else
            {
                // The period column is listed first under its own name, and the other columns use
                // the first line of their display name.
                var poleSortowania = new List<Formy.KolumnaSortowania>();
                // pole extra
                poleSortowania.Add(new Formy.KolumnaSortowania { Nazwa = ds.DekretyKonta.ExprRokMiesiacColumn.ColumnName, WyswietlanaNazwa = "Rok / Miesiąc" });
                // normalne pola
                foreach (DataColumn pole in ds.DekretyKonta.Columns)
                {
                    if (pole != ds.DekretyKonta.ExprRokMiesiacColumn)
                    {
                        string nazwaWyswietlana = pole.ColumnName;
                        if (pole.ExtendedProperties.ContainsKey(DSKartotekiKsiegaGlowna.KluczDekretyKontaNazwaKolumny))
                        {
                            nazwaWyswietlana = (string)pole.ExtendedProperties[DSKartotekiKsiegaGlowna.KluczDekretyKontaNazwaKolumny];
                            nazwaWyswietlana = nazwaWyswietlana.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)[0];
                        }
                        poleSortowania.Add(new Formy.KolumnaSortowania { Nazwa = pole.ColumnName, WyswietlanaNazwa = nazwaWyswietlana });
                    }
                }
                kolumny = poleSortowania.ToArray();
                // Applies the stored sort string to the list so that each column gets its sort
                // direction before the description is built.
                SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(parametryRaportu.UporzadkowanieWprowadzanyDefinicja, kolumny);

                pozostaleOpcjeWspolne.Append(SortZlozonyNarzedzia.DajSortStringPrezentacja(kolumny));
            }
            pozostaleOpcjeWspolne.Append(")");

            // With a named ordering the raw column names are printed; otherwise only sorted
            // columns that are also in the extra sums list are printed, by display name.
            if (parametryRaportu.DodatkoweSumyNrKolumn != null && parametryRaportu.DodatkoweSumyNrKolumn.Length > 0)
            {
                pozostaleOpcjeWspolne.Append(" ").Append(cWydruk.DajTekst(2015)).Append(" (");
                if (kolumny == null)
                {
                    pozostaleOpcjeWspolne.Append(string.Join(", ", parametryRaportu.DodatkoweSumyNrKolumn));
                }
                else
                {
                    var wyswietlaneNazwyKolumnDodatkowychSum = new List<string>();
                    foreach (var kol in kolumny)
                    {
                        if (kol.KierunekSortowania != SortOrder.None && parametryRaportu.DodatkoweSumyNrKolumn.Contains(kol.Nazwa))
                        {
                            wyswietlaneNazwyKolumnDodatkowychSum.Add(kol.WyswietlanaNazwa);
                        }
                    }
                    pozostaleOpcjeWspolne.Append(String.Join(", ", wyswietlaneNazwyKolumnDodatkowychSum));
                }
                pozostaleOpcjeWspolne.Append(")");
            }
            if (parametryRaportu.PokazTylkoSumy)
            {
                pozostaleOpcjeWspolne.Append(" ").Append(cWydruk.DajTekst(2018));
            }

            // Final order: account selection line, the field's designer text, then the shared
            // options.
            string pozostaleOpcje = pozostaleOpcjeSortowanie + this.RaportWyboruPoleOpcjeDodatkowe.Text + pozostaleOpcjeWspolne;

            this.RaportWyboruPoleOpcjeDodatkowe.Text = pozostaleOpcje;
        }
        #endregion

        #region Tabela z numerami kolumn
        /// <summary>
        /// Fields of the column number table: the column manager container and the bottom rule
        /// line.
        /// </summary>
        public Field RptNumeryPoleManedzerKolumn
        {
            get { return rptTabelaNumerow.Fields["menedzerKolumn"]; }
        }

        public Field RptNumeryPoleLiniaDol
        {
            get { return rptTabelaNumerow.Fields["lnDol"]; }
        }
        #endregion

        #region Tabela z nazwami kolumn
        /// <summary>
        /// Fields of the column header table: the column manager container and the top and bottom
        /// rule lines.
        /// </summary>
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
        #endregion

        #region Dekrety
        #region Nagłówki wierzszy przeglądu
        /// <summary>
        /// Postings subreport, held by the rptDekrety field of the account details report; its
        /// fields below are reached through it.
        /// </summary>
        public C1Report RptDetalePodraportDekerty
        {
            get { return rptDetale.Fields["rptDekrety"].Subreport; }
        }
        #endregion

        #region Lista dekretów
        public C1.Win.C1Report.Field RptDetaleDekretyPoleMenedzerKolumn
        {
            get { return RptDetalePodraportDekerty.Fields["menedzerKolumn"]; }
        }



        /// <summary>
        /// Container fields of the carry-over, per-period and per-account sum subreports inside the
        /// postings subreport.
        /// </summary>
        public C1.Win.C1Report.Field RptDetaleDekretyPolePodraportSumyZPrzeniesienia
        {
            get { return RptDetalePodraportDekerty.Fields["rptSumaZPrzeniesienia"]; }
        }

        public C1.Win.C1Report.Field RptDetaleDekretyPolePodraportSumyMcRok
        {
            get { return RptDetalePodraportDekerty.Fields["rptSumaRokMc"]; }
        }
        public C1.Win.C1Report.Field RptDetaleDekretyPolePodraportSumyKonto
        {
            get { return RptDetalePodraportDekerty.Fields["rptSumaKonto"]; }
        }

        /// <summary>
        /// The statement totals field belongs to the account details report itself, not to the
        /// postings subreport.
        /// </summary>
        public Field RptDetalePolePodraportSumaZestawienia
        {
            get { return this.rptDetale.Fields["rptSumaZestawienia"]; }
        }

        /// <summary>
        /// Rule lines of the postings subreport, stretched to the column area after font scaling.
        /// </summary>
        public C1.Win.C1Report.Field RptDetaleDekretyPoleLiniaGora1
        {
            get { return RptDetalePodraportDekerty.Fields["lnGora1"]; }
        }

        public C1.Win.C1Report.Field RptDetaleDekretyPoleLiniaGora2
        {
            get { return RptDetalePodraportDekerty.Fields["lnGora2"]; }
        }

        public C1.Win.C1Report.Field RptDetaleDekretyPoleLiniaRokMiesiacHeader
        {
            get { return RptDetalePodraportDekerty.Fields["lnRokMiesiacHeader"]; }
        }

        public C1.Win.C1Report.Field RptDetaleDekretyPoleLiniaDol
        {
            get { return RptDetalePodraportDekerty.Fields["lnDol"]; }
        }
        #endregion
        #endregion

        #region Wiersz konta
        /// <summary>
        /// Account caption of each detail section; its text is set per account and its page break
        /// is set before each account after the first.
        /// </summary>
        public C1.Win.C1Report.Field RptDetalePoleKonto
        {
            get { return rptDetale.Fields["lblKonto"]; }
        }

        public C1.Win.C1Report.Field RptDetalePoleLiniaDol
        {
            get { return rptDetale.Fields["lnDol"]; }
        }
        #endregion

        #region Dodawnie sum
        #region Dodawanie sum zeróweg na podstawie (0, 1)
        /// <summary>
        /// Adds the carry-over turnover of one account into dsSuma under the given
        /// KontoPrezentacja, as four rows per currency: 100 carry-over, 101 of which opening
        /// balance, 103 running total without the opening balance, and 104 running total with it.
        /// </summary>
        private void DodajSumyZPrzeniesieniaINarastDoSumKonta(string kontoPrezentacja, IEnumerable<DSKartotekiKsiegaGlowna.SumyKontaRow> sumyKonta, DSKartotekiKsiegaGlowna dsSuma, bool wyliczSalda)
        {
            // The account row has to be in dsSuma.XTPKOpis already, either imported for the
            // account or added as the statement key row.
            DSKartotekiKsiegaGlowna.XTPKOpisRow kontoRow = dsSuma.XTPKOpis.FindByKontoPrezentacja(kontoPrezentacja);

            foreach (var sumaKonta in sumyKonta)
            {
                // A sum without a currency symbol fills only the base amounts; a currency sum also
                // fills the currency amounts.
                bool zwyklaWaluta = sumaKonta.IsSyWalNull();

                // Rows are found or created per account, level and currency, so repeated calls for
                // the statement key accumulate across accounts.
                DSKartotekiKsiegaGlowna.DekretyKontaRow wierszZPrzeniesienia = DajWierszSumyPoczatkowejDlaKonta(dsSuma, kontoRow, zwyklaWaluta ? null : sumaKonta.SyWal, 100, "Z przeniesienia", "w tym:");
                wierszZPrzeniesienia.DekretKwotaWN += sumaKonta.ZPrzeniesieniaWN;
                wierszZPrzeniesienia.DekretKwotaMA += sumaKonta.ZPrzeniesieniaMA;
                if (!zwyklaWaluta)
                {
                    wierszZPrzeniesienia.DekretKwotaWalWN += sumaKonta.ZPrzeniesieniaWN;
                    wierszZPrzeniesienia.DekretKwotaWalMA += sumaKonta.ZPrzeniesieniaMA;
                }
                WyliczSaldaIWpiszOborty(wierszZPrzeniesienia, wyliczSalda);

                DSKartotekiKsiegaGlowna.DekretyKontaRow wierszWTymBO = DajWierszSumyPoczatkowejDlaKonta(dsSuma, kontoRow, zwyklaWaluta ? null : sumaKonta.SyWal, 101, "W tym BO", "w tym:");
                wierszWTymBO.DekretKwotaWN += sumaKonta.ZPrzeniesieniaBOWN;
                wierszWTymBO.DekretKwotaMA += sumaKonta.ZPrzeniesieniaBOMA;
                if (!zwyklaWaluta)
                {
                    wierszWTymBO.DekretKwotaWalWN += sumaKonta.ZPrzeniesieniaBOWN;
                    wierszWTymBO.DekretKwotaWalMA += sumaKonta.ZPrzeniesieniaBOMA;
                }
                WyliczSaldaIWpiszOborty(wierszWTymBO, wyliczSalda);

                // Example: carry-over debit 500 with opening balance debit 200 puts 300 in row 103
                // and 500 in row 104.
                DSKartotekiKsiegaGlowna.DekretyKontaRow sumaNarastWynikDzialalnosci = DajWierszSumyPoczatkowejDlaKonta(dsSuma, kontoRow, zwyklaWaluta ? null : sumaKonta.SyWal, 103, "Narastająco od początku okresu bez BO", "w tym:");
                sumaNarastWynikDzialalnosci.DekretKwotaWN += sumaKonta.ZPrzeniesieniaWN - sumaKonta.ZPrzeniesieniaBOWN;
                sumaNarastWynikDzialalnosci.DekretKwotaMA += sumaKonta.ZPrzeniesieniaMA - sumaKonta.ZPrzeniesieniaBOMA;
                if (!zwyklaWaluta)
                {
                    sumaNarastWynikDzialalnosci.DekretKwotaWalWN += sumaKonta.ZPrzeniesieniaWN - sumaKonta.ZPrzeniesieniaBOWN;
                    sumaNarastWynikDzialalnosci.DekretKwotaWalMA += sumaKonta.ZPrzeniesieniaMA - sumaKonta.ZPrzeniesieniaBOMA;
                }
                WyliczSaldaIWpiszOborty(sumaNarastWynikDzialalnosci, wyliczSalda);

                DSKartotekiKsiegaGlowna.DekretyKontaRow sumaNarast = DajWierszSumyPoczatkowejDlaKonta(dsSuma, kontoRow, zwyklaWaluta ? null : sumaKonta.SyWal, 104, "Narastająco od początku okresu z BO:", "w tym:");
                sumaNarast.DekretKwotaWN += sumaKonta.ZPrzeniesieniaWN;
                sumaNarast.DekretKwotaMA += sumaKonta.ZPrzeniesieniaMA;
                if (!zwyklaWaluta)
                {
                    sumaNarast.DekretKwotaWalWN += sumaKonta.ZPrzeniesieniaWN;
                    sumaNarast.DekretKwotaWalMA += sumaKonta.ZPrzeniesieniaMA;
                }
                WyliczSaldaIWpiszOborty(sumaNarast, wyliczSalda);
            }
        }

        /// <summary>
        /// Writes the carry-over balances of one account into the balance columns of rows 150, 151,
        /// 153 and 154, which mirror rows 100, 101, 103 and 104.
        /// </summary>
        private void DodajSumySaldZPrzeniesieniaINarastDoSumKonta(string kontoPrezentacja, IEnumerable<DSKartotekiKsiegaGlowna.SumyKontaRow> sumyKonta, DSKartotekiKsiegaGlowna dsSuma)
        {
            DSKartotekiKsiegaGlowna.XTPKOpisRow kontoRow = dsSuma.XTPKOpis.FindByKontoPrezentacja(kontoPrezentacja);

            foreach (var sumaKonta in sumyKonta)
            {
                bool zwyklaWaluta = sumaKonta.IsSyWalNull();

                DSKartotekiKsiegaGlowna.DekretyKontaRow wierszZPrzeniesienia = DajWierszSumyPoczatkowejDlaKonta(dsSuma, kontoRow,
                    zwyklaWaluta ? null : sumaKonta.SyWal,
                    150, "Z przeniesienia", "w tym:");
                // The values are assigned to the balance columns directly; the currency balance
                // columns are written only for a currency sum.
                if (dsSumaKolumna15 != null)
                    wierszZPrzeniesienia[dsSumaKolumna15] = sumaKonta.ZPrzeniesieniaWN;
                if (dsSumaKolumna16 != null)
                    wierszZPrzeniesienia[dsSumaKolumna16] = sumaKonta.ZPrzeniesieniaMA;
                if (dsSumaKolumna21 != null && !zwyklaWaluta)
                    wierszZPrzeniesienia[dsSumaKolumna21] = sumaKonta.ZPrzeniesieniaWN;
                if (dsSumaKolumna22 != null && !zwyklaWaluta)
                    wierszZPrzeniesienia[dsSumaKolumna22] = sumaKonta.ZPrzeniesieniaMA;

                DSKartotekiKsiegaGlowna.DekretyKontaRow wierszWTymBO = DajWierszSumyPoczatkowejDlaKonta(dsSuma, kontoRow,
                    zwyklaWaluta ? null : sumaKonta.SyWal,
                    151, "W tym BO", "w tym:");
                if (dsSumaKolumna15 != null)
                    wierszWTymBO[dsSumaKolumna15] = sumaKonta.ZPrzeniesieniaBOWN;
                if (dsSumaKolumna16 != null)
                    wierszWTymBO[dsSumaKolumna16] = sumaKonta.ZPrzeniesieniaBOMA;
                if (dsSumaKolumna21 != null && !zwyklaWaluta)
                    wierszWTymBO[dsSumaKolumna21] = sumaKonta.ZPrzeniesieniaBOWN;
                if (dsSumaKolumna22 != null && !zwyklaWaluta)
                    wierszWTymBO[dsSumaKolumna22] = sumaKonta.ZPrzeniesieniaBOMA;

                DSKartotekiKsiegaGlowna.DekretyKontaRow sumaNarastWynikDzialalnosci = DajWierszSumyPoczatkowejDlaKonta(dsSuma, kontoRow,
                    zwyklaWaluta ? null : sumaKonta.SyWal,
                    153, "Narastająco od początku okresu bez BO", "w tym:");
                // Row 153 gets carry-over minus opening balance, e.g. 500 − 200 = 300.
                if (dsSumaKolumna15 != null)
                    sumaNarastWynikDzialalnosci[dsSumaKolumna15] = sumaKonta.ZPrzeniesieniaWN - sumaKonta.ZPrzeniesieniaBOWN;
                if (dsSumaKolumna16 != null)
                    sumaNarastWynikDzialalnosci[dsSumaKolumna16] = sumaKonta.ZPrzeniesieniaMA - sumaKonta.ZPrzeniesieniaBOMA;
                if (dsSumaKolumna21 != null && !zwyklaWaluta)
                    sumaNarastWynikDzialalnosci[dsSumaKolumna21] = sumaKonta.ZPrzeniesieniaWN - sumaKonta.ZPrzeniesieniaBOWN;
                if (dsSumaKolumna22 != null && !zwyklaWaluta)
                    sumaNarastWynikDzialalnosci[dsSumaKolumna22] = sumaKonta.ZPrzeniesieniaMA - sumaKonta.ZPrzeniesieniaBOMA;

                DSKartotekiKsiegaGlowna.DekretyKontaRow sumaNarast = DajWierszSumyPoczatkowejDlaKonta(dsSuma, kontoRow,
                    zwyklaWaluta ? null : sumaKonta.SyWal,
                    154, "Narastająco od początku okresu z BO:", "w tym:");
                if (dsSumaKolumna15 != null)
                    sumaNarast[dsSumaKolumna15] = sumaKonta.ZPrzeniesieniaWN;
                if (dsSumaKolumna16 != null)
                    sumaNarast[dsSumaKolumna16] = sumaKonta.ZPrzeniesieniaMA;
                if (dsSumaKolumna21 != null && !zwyklaWaluta)
                    sumaNarast[dsSumaKolumna21] = sumaKonta.ZPrzeniesieniaWN;
                if (dsSumaKolumna22 != null && !zwyklaWaluta)
                    sumaNarast[dsSumaKolumna22] = sumaKonta.ZPrzeniesieniaMA;
            }
        }


        /// <summary>
        /// Returns the sum row for the account, level and currency, creating it with zero amounts,
        /// year 0 and month 0 when it is missing; a null currency matches only rows without one.
        /// </summary>
        DSKartotekiKsiegaGlowna.DekretyKontaRow DajWierszSumyPoczatkowejDlaKonta(DSKartotekiKsiegaGlowna dsSuma, DSKartotekiKsiegaGlowna.XTPKOpisRow kontoRow, string waluta, int poziomSumy, string nazwaSumyPLN, string nazwaSumyWal)
        {
            DSKartotekiKsiegaGlowna.DekretyKontaRow dekret = dsSuma.DekretyKonta.FirstOrDefault(
                k => k.KontoPrezentacja == kontoRow.KontoPrezentacja && k.CustPoziomSumy == poziomSumy
                && ((k.IsSyWalutyNull() && waluta == null) || (!k.IsSyWalutyNull() && k.SyWaluty == waluta))
                );

            if (dekret == null)
            {
                // A new row takes the currency name for currency sums and the base name otherwise,
                // and is added to the table before it is returned, so the next lookup finds it.
                dekret = dsSuma.DekretyKonta.NewDekretyKontaRow();
                {
                    dekret.XTPKOpisRow = kontoRow;

                    dekret.KontoPrezentacja = kontoRow.KontoPrezentacja;
                    dekret.KontoTPK = kontoRow.KontoTPK;

                    dekret.Znacznik = false;
                    dekret.Rok = 0;
                    dekret.Mc = 0;
                    dekret.CustPoziomSumy = poziomSumy;
                    if (waluta != null)
                    {
                        dekret.SyWaluty = waluta;
                        dekret.CustNazwaSumy = nazwaSumyWal;
                    }
                    else
                    {
                        dekret.CustNazwaSumy = nazwaSumyPLN;
                    }
                    dekret.DekretKwotaWN = 0;
                    dekret.DekretKwotaMA = 0;
                    dekret.DekretKwotaWalWN = 0;
                    dekret.DekretKwotaWalMA = 0;
                }
                dsSuma.DekretyKonta.AddDekretyKontaRow(dekret);
            }

            return dekret;
        }

        /// <summary>
        /// Fills the derived columns of a sum row: balances from its debit and credit amounts when
        /// wyliczSalda is true, and in every case the turnover copies and the currency symbol.
        /// </summary>
        void WyliczSaldaIWpiszOborty(DSKartotekiKsiegaGlowna.DekretyKontaRow dekret, bool wyliczSalda)
        {
            if (wyliczSalda)
            {
                // The balance side comes from the account's synthetic part, so the
                // KontoPrezentacja of the row must belong to a known synthetic.
                string stronaSalda = DajStroneSalda(dekret.KontoPrezentacja);
                if (dsSumaKolumna15 != null)
                    dekret[dsSumaKolumna15] = cntrl.DajWartoscSalda(dekret.DekretKwotaWN, dekret.DekretKwotaMA, "WN", stronaSalda);
                if (dsSumaKolumna16 != null)
                    dekret[dsSumaKolumna16] = cntrl.DajWartoscSalda(dekret.DekretKwotaWN, dekret.DekretKwotaMA, "MA", stronaSalda);

                // Currency balances need both currency amounts to be non-null.
                if (dsSumaKolumna21 != null && !dekret.IsDekretKwotaWalWNNull() && !dekret.IsDekretKwotaWalMANull())
                    dekret[dsSumaKolumna21] = cntrl.DajWartoscSalda(dekret.DekretKwotaWalWN, dekret.DekretKwotaWalMA, "WN", stronaSalda);
                if (dsSumaKolumna22 != null && !dekret.IsDekretKwotaWalWNNull() && !dekret.IsDekretKwotaWalMANull())
                    dekret[dsSumaKolumna22] = cntrl.DajWartoscSalda(dekret.DekretKwotaWalWN, dekret.DekretKwotaWalMA, "MA", stronaSalda);
            }

            // The turnover columns copy the debit and credit amounts, and currency copies are
            // skipped when an amount is null.
            if (dsSumaKolumna13 != null) dekret[dsSumaKolumna13] = dekret.DekretKwotaWN;
            if (dsSumaKolumna14 != null) dekret[dsSumaKolumna14] = dekret.DekretKwotaMA;
            if (dsSumaKolumna19 != null && !dekret.IsDekretKwotaWalWNNull()) dekret[dsSumaKolumna19] = dekret.DekretKwotaWalWN;
            if (dsSumaKolumna20 != null && !dekret.IsDekretKwotaWalMANull()) dekret[dsSumaKolumna20] = dekret.DekretKwotaWalMA;
            if (dsSumaKolumna17 != null && !dekret.IsSyWalutyNull()) dekret[dsSumaKolumna17] = dekret.SyWaluty;
        }
        #endregion

        #region Dodawanie sum dopiero na etapiu wywołania nie danych
        /// <summary>
        /// Groups the rows of dsSuma with cntrl.WyliczSumy, then renumbers each resulting row with
        /// level 1–99 to 102 and adds its amounts to rows 103 and 104 of the same currency.
        /// </summary>
        void WyliczSumeZaOkresDlaKonta(DSKartotekiKsiegaGlowna dsSuma, ParametryKartotek parametrySumy, bool wyliczSalda)
        {
            this.cntrl.WyliczSumy(dsSuma, parametrySumy, true);

            // Rows 103 and 104 for each currency must already be there, created by
            // DodajSumyZPrzeniesieniaINarastDoSumKonta, since First needs a match.
            foreach (DSKartotekiKsiegaGlowna.DekretyKontaRow dekretOryg in dsSuma.DekretyKonta.Where(d => d.CustPoziomSumy < 100 && d.CustPoziomSumy > 0))
            {
                string syWaluta = dekretOryg.IsSyWalutyNull() ? "" : dekretOryg.SyWaluty;
                // Currencies are compared with null read as an empty string, so base rows match
                // base rows.
                DSKartotekiKsiegaGlowna.DekretyKontaRow sumaZOpisem = dsSuma.DekretyKonta
                    .Select(d => new { d, syWaluty = d.IsSyWalutyNull() ? "" : d.SyWaluty })
                    .Where(a => a.d.CustPoziomSumy == 103 && a.syWaluty == syWaluta)
                    .Select(a => a.d)
                    .First();
                DSKartotekiKsiegaGlowna.DekretyKontaRow narost = dsSuma.DekretyKonta
                    .Select(d => new { d, syWaluty = d.IsSyWalutyNull() ? "" : d.SyWaluty })
                    .Where(a => a.d.CustPoziomSumy == 104 && a.syWaluty == syWaluta)
                    .Select(a => a.d)
                    .First();

                // Currency period rows are relabelled so they print as a sub-line of the base
                // total.
                if (syWaluta != "")
                    dekretOryg.CustNazwaSumy = "w tym:";

                // Level 102 moves the row out of the 1–99 range the filters and the next call
                // would treat as raw sums.
                dekretOryg.CustPoziomSumy = 102;

                WyliczSaldaIWpiszOborty(dekretOryg, wyliczSalda);

                // Example: row 103 at 300 and 104 at 500 plus a period debit of 50 become 350 and
                // 550, and both balances are recomputed.
                sumaZOpisem.DekretKwotaWN += dekretOryg.DekretKwotaWN;
                sumaZOpisem.DekretKwotaMA += dekretOryg.DekretKwotaMA;
                sumaZOpisem.DekretKwotaWalWN += dekretOryg.DekretKwotaWalWN;
                sumaZOpisem.DekretKwotaWalMA += dekretOryg.DekretKwotaWalMA;
                WyliczSaldaIWpiszOborty(sumaZOpisem, wyliczSalda);

                narost.DekretKwotaWN += dekretOryg.DekretKwotaWN;
                narost.DekretKwotaMA += dekretOryg.DekretKwotaMA;
                narost.DekretKwotaWalWN += dekretOryg.DekretKwotaWalWN;
                narost.DekretKwotaWalMA += dekretOryg.DekretKwotaWalMA;
                WyliczSaldaIWpiszOborty(narost, wyliczSalda);
            }
        }

        /// <summary>
        /// Adds the balance columns of every dsSumaKonta row at poziomSumyKonta into the row at
        /// poziomSumySumySald under kontoPrezentacja, creating that row per currency when needed.
        /// </summary>
        void SumujSaldaDoSumyZestawienia(DSKartotekiKsiegaGlowna dsSumaZestawienia, int poziomSumySumySald, string kontoPrezentacja, DSKartotekiKsiegaGlowna dsSumaKonta, int poziomSumyKonta)
        {
            var suma = dsSumaKonta.DekretyKonta.Where(d => d.CustPoziomSumy == poziomSumyKonta).ToArray();

            DSKartotekiKsiegaGlowna.XTPKOpisRow kontoRow = dsSumaZestawienia.XTPKOpis.FindByKontoPrezentacja(kontoPrezentacja);

            foreach (var wiersz in suma)
            {
                bool zwyklaWaluta = wiersz.IsSyWalutyNull();

                // Found or created under kontoPrezentacja and the source row's currency, with
                // empty names for rows created here.
                DSKartotekiKsiegaGlowna.DekretyKontaRow przeniesienie = DajWierszSumyPoczatkowejDlaKonta(dsSumaZestawienia, kontoRow, zwyklaWaluta ? null : wiersz.SyWaluty, poziomSumySumySald, "", "");
                if (dsSumaKolumna15 != null) SumujWartosci(przeniesienie, wiersz, dsSumaKolumna15);
                if (dsSumaKolumna16 != null) SumujWartosci(przeniesienie, wiersz, dsSumaKolumna16);
                // Currency balances are carried only from rows whose two currency amounts are
                // non-null.
                if (dsSumaKolumna21 != null && !wiersz.IsDekretKwotaWalWNNull() && !wiersz.IsDekretKwotaWalMANull()) SumujWartosci(przeniesienie, wiersz, dsSumaKolumna21);
                if (dsSumaKolumna22 != null && !wiersz.IsDekretKwotaWalWNNull() && !wiersz.IsDekretKwotaWalMANull()) SumujWartosci(przeniesienie, wiersz, dsSumaKolumna22);
            }
        }

        /// <summary>
        /// Adds one column of wierszWartosci to wierszSumy, with null in either row read as 0; the
        /// column must hold decimals.
        /// </summary>
        private void SumujWartosci(DSKartotekiKsiegaGlowna.DekretyKontaRow wierszSumy, DSKartotekiKsiegaGlowna.DekretyKontaRow wierszWartosci, string kolumnaWartosci)
        {
            if (kolumnaWartosci != null)
            {
                decimal wartPrecyzowana = 0;
                if (!wierszSumy.IsNull(kolumnaWartosci)) wartPrecyzowana = (decimal)wierszSumy[kolumnaWartosci];
                decimal wartDodPrecyzowana = 0;
                if (!wierszWartosci.IsNull(kolumnaWartosci)) wartDodPrecyzowana = (decimal)wierszWartosci[kolumnaWartosci];
                wierszSumy[kolumnaWartosci] = wartPrecyzowana + wartDodPrecyzowana;
            }
        }
        #endregion
        #endregion

        #region Events
        #region Raport
        /// <summary>
        /// Runs once per rendering: the statement sets are emptied and each gets its key account
        /// row so later lookups under the key find a parent row.
        /// </summary>
        private void rptDetale_StartReport(object sender, EventArgs e)
        {
            // Cleared so the first account never starts with a forced page break left from an
            // earlier run.
            this.RptDetalePoleKonto.ForcePageBreak = ForcePageBreakEnum.None;

            this.dsSumaZestawienia.Clear();
            this.dsSumaZestawienia.XTPKOpis.AddXTPKOpisRow(KontoKluczSumaZestawienia, KontoKluczSumaZestawienia, KontoKluczSumaZestawienia, 0, null);

            this.dsSumaZestawieniaBilansowe.Clear();
            this.dsSumaZestawieniaBilansowe.XTPKOpis.AddXTPKOpisRow(KontoKluczSumaZestawienia, KontoKluczSumaZestawienia, KontoKluczSumaZestawienia, 0, null);

            this.dsSumaZestawieniaPozabilansowe.Clear();
            this.dsSumaZestawieniaPozabilansowe.XTPKOpis.AddXTPKOpisRow(KontoKluczSumaZestawienia, KontoKluczSumaZestawienia, KontoKluczSumaZestawienia, 0, null);
        }
        #endregion

        #region Przed
        /// <summary>
        /// Detail: sets up one account, loading its postings and seeding its sum sets. Footer:
        /// completes the three statement sets, merges them into dsSumaZestawienia and filters what
        /// the statement subreport shows.
        /// </summary>
        private void rptDetale_StartSection(object sender, ReportEventArgs e)
        {
            if (e.Section == SectionTypeEnum.Detail)
            {
                #region Konto - wiersz
                // parametry
                if (this.DajWartoscOpcji("010KartN1") && this.menKonta.BiezacyIndexWiersza > 0)
                {
                    // With the page-per-account option, every account after the first starts on a
                    // new page.
                    RptDetalePoleKonto.ForcePageBreak = ForcePageBreakEnum.Before;
                }

                // dane
                DSKartotekiKsiegaGlowna.XTPKOpisRow konto = (DSKartotekiKsiegaGlowna.XTPKOpisRow)((DataRowView)this.menKonta.BiezaceDaneWiersza).Row;

                // The main account is always first, followed by any aggregated accounts, and all
                // of them are passed to the postings query.
                string[] kontaTPK;
                if (konto.IsKontaTPKAgregowaneNull())
                {
                    kontaTPK = new string[] { konto.KontoTPK };
                }
                else
                {
                    var listaKont = (List<string>)konto.KontaTPKAgregowane;
                    kontaTPK = new string[listaKont.Count + 1];
                    kontaTPK[0] = konto.KontoTPK;
                    listaKont.CopyTo(kontaTPK, 1);
                }

                try
                {
                    // The composite name of the main account is built from the name parts; if that
                    // lookup throws, the caption falls back to the account's own name.
                    var opisy = XTPKOpis.NazwaZlozonaKonta(kontaTPK[0], znakiKonta, okres.okresO).AsEnumerable().Select(r => (string)r["Nazwa"]).ToArray();
                    this.RptDetalePoleKonto.Text = "Konto " + konto.KontoPrezentacja + " " + String.Join(" ", opisy);
                }
                catch
                {
                    this.RptDetalePoleKonto.Text = "Konto " + konto.KontoPrezentacja + " " + konto.NzKonta;
                }
                #endregion

                #region Konto - lista dekretów
                // Both tables are cleared before loading because ds is shared by all accounts.
                ds.DekretyKonta.Clear();
                ds.SumyKonta.Clear();
                cntrl.PobierzDekretyKonta(konto.KontoPrezentacja, kontaTPK, parametryRaportu, ds);

                // The sort of the default view is copied to the new binding source, which
                // otherwise starts unsorted.
                string filtr = ds.DekretyKonta.DefaultView.Sort;
                this.bdsDekrety = new BindingSource(ds, ds.DekretyKonta.TableName);
                bdsDekrety.Sort = filtr;

                filtr = null;
                // Sums-only mode keeps rows with a non-zero level; with an extra filter too, the
                // result is "(CustPoziomSumy <> 0) AND (extra)".
                if (parametryRaportu.PokazTylkoSumy)
                    filtr = ds.DekretyKonta.CustPoziomSumyColumn.ColumnName + " <> 0";
                if (!String.IsNullOrEmpty(dodatkowyFiltrDekrety))
                {
                    if (!string.IsNullOrEmpty(filtr))
                    {
                        filtr = "(" + filtr + ") AND (" + dodatkowyFiltrDekrety + ")";
                    }
                    else
                    {
                        filtr = dodatkowyFiltrDekrety;
                    }
                }
                bdsDekrety.Filter = filtr;

                // The postings subreport then renders only this account's rows.
                RptDetalePodraportDekerty.DataSource.Recordset = this.bdsDekrety;
                #endregion

                #region Dla nagłowków sum

                {
                    // Only the per-account sets are cleared; the statement sets keep what earlier
                    // accounts added.
                    dsSumaKonta.Clear();
                    dsSumaKontaZaOkres.Clear();

                    // For the two per-account sets this is the row the carry-over code finds by
                    // KontoPrezentacja; in the statement set it sits beside the key row as the
                    // parent of postings copied in later.
                    dsSumaKonta.XTPKOpis.ImportRow(konto);
                    dsSumaKontaZaOkres.XTPKOpis.ImportRow(konto);
                    dsSumaZestawienia.XTPKOpis.ImportRow(konto);

                    // dodaj sumy z przeniesienia
                    DodajSumyZPrzeniesieniaINarastDoSumKonta(konto.KontoPrezentacja, konto.GetSumyKontaRows().Where(s => s.ObrotySaldo == "Obroty"), dsSumaKonta, true);
                    // Turnover rows become carry-over rows with balances computed, once for the
                    // account totals and once for the period totals.
                    DodajSumyZPrzeniesieniaINarastDoSumKonta(konto.KontoPrezentacja, konto.GetSumyKontaRows().Where(s => s.ObrotySaldo == "Obroty"), dsSumaKontaZaOkres, true);

                    // For the statement, turnover is added under the key without computing
                    // balances; the balance values come from the account's "Salda" rows on the
                    // next line instead.
                    DodajSumyZPrzeniesieniaINarastDoSumKonta(KontoKluczSumaZestawienia, konto.GetSumyKontaRows().Where(s => s.ObrotySaldo == "Obroty"), dsSumaZestawienia, false);
                    DodajSumySaldZPrzeniesieniaINarastDoSumKonta(KontoKluczSumaZestawienia, konto.GetSumyKontaRows().Where(s => s.ObrotySaldo == "Salda"), dsSumaZestawienia);

                    // The same turnover and balances also go to exactly one of the two split
                    // statement sets, chosen by the account's synthetic type.
                    if (DajCzyKontoBilansowe(konto.KontoPrezentacja))
                    {
                        this.dsSumaZestawieniaBilansowe.XTPKOpis.ImportRow(konto);
                        DodajSumyZPrzeniesieniaINarastDoSumKonta(KontoKluczSumaZestawienia, konto.GetSumyKontaRows().Where(s => s.ObrotySaldo == "Obroty"), dsSumaZestawieniaBilansowe, false);
                        DodajSumySaldZPrzeniesieniaINarastDoSumKonta(KontoKluczSumaZestawienia, konto.GetSumyKontaRows().Where(s => s.ObrotySaldo == "Salda"), dsSumaZestawieniaBilansowe);
                    }
                    else
                    {
                        this.dsSumaZestawieniaPozabilansowe.XTPKOpis.ImportRow(konto);
                        DodajSumyZPrzeniesieniaINarastDoSumKonta(KontoKluczSumaZestawienia, konto.GetSumyKontaRows().Where(s => s.ObrotySaldo == "Obroty"), dsSumaZestawieniaPozabilansowe, false);
                        DodajSumySaldZPrzeniesieniaINarastDoSumKonta(KontoKluczSumaZestawienia, konto.GetSumyKontaRows().Where(s => s.ObrotySaldo == "Salda"), dsSumaZestawieniaPozabilansowe);
                    }
                }
                #endregion
                return;
            }


            if (e.Section == SectionTypeEnum.Footer)
            {
                #region Zestawienia dodatkowe
                // The statement block is built only when the statement subreport was created in
                // PokazWydruk.
                C1Report rptSumaKrajowe = RptDetalePolePodraportSumaZestawienia.Subreport;
                if (rptSumaKrajowe != null)
                {
                    #region Suma zestawienia
                    {
                        // Balances are not recomputed here, because statement balances are sums of
                        // account balances, not balances of summed turnover.
                        WyliczSumeZaOkresDlaKonta(dsSumaZestawienia, parametryRaportuSumaZestawienia, false);

                        // Rows 100–149 are moved under the key so that
                        // DajWierszSumyPoczatkowejDlaKonta, which matches on KontoPrezentacja,
                        // finds them rather than creating new rows.
                        var dekretyZestawienia = dsSumaZestawienia.DekretyKonta.Where(dekret => dekret.CustPoziomSumy >= 100 && dekret.CustPoziomSumy < 150).ToArray();
                        foreach (var dekretOryg in dekretyZestawienia)
                        {
                            dekretOryg.KontoPrezentacja = KontoKluczSumaZestawienia;
                        }
                        // For each level p, balance columns from rows p + 50 are added into rows
                        // p; a balance of 700 in row 152 ends up in row 102.
                        foreach (var poziom in dekretyZestawienia.Select(dekret => dekret.CustPoziomSumy).Distinct())
                        {
                            SumujSaldaDoSumyZestawienia(dsSumaZestawienia, poziom, KontoKluczSumaZestawienia, dsSumaZestawienia, poziom + 50);
                        }
                    }

                    {
                        WyliczSumeZaOkresDlaKonta(dsSumaZestawieniaBilansowe, parametryRaportuSumaZestawienia, false);
                        var dekretyBilansowe = dsSumaZestawieniaBilansowe.DekretyKonta.Where(dekret => dekret.CustPoziomSumy >= 100 && dekret.CustPoziomSumy < 150).ToArray();
                        foreach (var d in dekretyBilansowe)
                        {
                            d.KontoPrezentacja = KontoKluczSumaZestawienia;
                        }
                        foreach (var poziom in dekretyBilansowe.Select(dekret => dekret.CustPoziomSumy).Distinct())
                        {
                            SumujSaldaDoSumyZestawienia(dsSumaZestawieniaBilansowe, poziom, KontoKluczSumaZestawienia, dsSumaZestawieniaBilansowe, poziom + 50);
                        }
                    }

                    {
                        WyliczSumeZaOkresDlaKonta(dsSumaZestawieniaPozabilansowe, parametryRaportuSumaZestawienia, false);
                        var dekretyPozabilansowe = dsSumaZestawieniaPozabilansowe.DekretyKonta.Where(dekret => dekret.CustPoziomSumy >= 100 && dekret.CustPoziomSumy < 150).ToArray();
                        foreach (var d in dekretyPozabilansowe)
                        {
                            d.KontoPrezentacja = KontoKluczSumaZestawienia;
                        }
                        foreach (var poziom in dekretyPozabilansowe.Select(dekret => dekret.CustPoziomSumy).Distinct())
                        {
                            SumujSaldaDoSumyZestawienia(dsSumaZestawieniaPozabilansowe, poziom, KontoKluczSumaZestawienia, dsSumaZestawieniaPozabilansowe, poziom + 50);
                        }
                    }
                    #endregion

                    #region Skopiowanie
                    // Balance-account rows are copied as levels 200 and up, and off-balance rows
                    // as 300 and up; the source level is restored after each ImportRow, and level
                    // 112 is never copied.
                    foreach (var sumaKonto in dsSumaZestawieniaBilansowe.DekretyKonta.Where(d => d.CustPoziomSumy >= 100 && d.CustPoziomSumy != 112))
                    {
                        sumaKonto.CustPoziomSumy += 100;
                        dsSumaZestawienia.DekretyKonta.ImportRow(sumaKonto);
                        sumaKonto.CustPoziomSumy -= 100;
                    }
                    foreach (var sumaKonto in dsSumaZestawieniaPozabilansowe.DekretyKonta.Where(d => d.CustPoziomSumy >= 100 && d.CustPoziomSumy != 112))
                    {
                        sumaKonto.CustPoziomSumy += 200;
                        dsSumaZestawienia.DekretyKonta.ImportRow(sumaKonto);
                        sumaKonto.CustPoziomSumy -= 200;
                    }
                    #endregion

                    // One filter per block, joined with OR, so each block keeps its own level
                    // range and option choices.
                    List<string> filtryZestawienia = new List<string>();
                    List<string> tmp;

                    #region Zwykłe waluty
                    tmp = new List<string>();
                    // Currency rows stay only when currency columns exist and the option allows
                    // them; otherwise only rows with an empty currency remain.
                    if (!saKolumnyWalutowe || !DajWartoscOpcji("040SUMW4"))
                        tmp.Add(String.Format("({0} IS NULL OR {0} = '')", dsSumaZestawienia.DekretyKonta.SyWalutyColumn.ColumnName));
                    tmp.Add(dsSumaZestawienia.DekretyKonta.CustPoziomSumyColumn.ColumnName + " >= 102");
                    tmp.Add(dsSumaZestawienia.DekretyKonta.CustPoziomSumyColumn.ColumnName + " < 150");
                    // Rows 103 and 104 (203/204, 303/304) are shown only when their options are
                    // on.
                    if (!DajWartoscOpcji("020SUMW2")) tmp.Add(dsSumaZestawienia.DekretyKonta.CustPoziomSumyColumn.ColumnName + " <> 103");
                    if (!DajWartoscOpcji("030SUMW3")) tmp.Add(dsSumaZestawienia.DekretyKonta.CustPoziomSumyColumn.ColumnName + " <> 104");
                    filtryZestawienia.Add("(" + String.Join(" AND ", tmp) + ")");
                    #endregion
                    #region Konta bilansowe
                    tmp.Clear();
                    if (!saKolumnyWalutowe || !DajWartoscOpcji("040SUMW4"))
                        tmp.Add(String.Format("({0} IS NULL OR {0} = '')", dsSumaZestawienia.DekretyKonta.SyWalutyColumn.ColumnName));
                    tmp.Add(dsSumaZestawienia.DekretyKonta.CustPoziomSumyColumn.ColumnName + " >= 202");
                    tmp.Add(dsSumaZestawienia.DekretyKonta.CustPoziomSumyColumn.ColumnName + " < 250");
                    if (!DajWartoscOpcji("020SUMW2")) tmp.Add(dsSumaZestawienia.DekretyKonta.CustPoziomSumyColumn.ColumnName + " <> 203");
                    if (!DajWartoscOpcji("030SUMW3")) tmp.Add(dsSumaZestawienia.DekretyKonta.CustPoziomSumyColumn.ColumnName + " <> 204");
                    filtryZestawienia.Add("(" + String.Join(" AND ", tmp) + ")");
                    #endregion
                    #region Konta pozabilansowe
                    tmp.Clear();
                    if (!saKolumnyWalutowe || !DajWartoscOpcji("040SUMW4"))
                        tmp.Add(String.Format("({0} IS NULL OR {0} = '')", dsSumaZestawienia.DekretyKonta.SyWalutyColumn.ColumnName));
                    tmp.Add(dsSumaZestawienia.DekretyKonta.CustPoziomSumyColumn.ColumnName + " >= 302");
                    tmp.Add(dsSumaZestawienia.DekretyKonta.CustPoziomSumyColumn.ColumnName + " < 350");
                    if (!DajWartoscOpcji("020SUMW2")) tmp.Add(dsSumaZestawienia.DekretyKonta.CustPoziomSumyColumn.ColumnName + " <> 303");
                    if (!DajWartoscOpcji("030SUMW3")) tmp.Add(dsSumaZestawienia.DekretyKonta.CustPoziomSumyColumn.ColumnName + " <> 304");
                    filtryZestawienia.Add("(" + String.Join(" AND ", tmp) + ")");
                    #endregion
                    // Example with both options off and no currency columns: each block reads
                    // "((SyWaluty IS NULL OR SyWaluty = '') AND CustPoziomSumy >= 102 AND
                    // CustPoziomSumy < 150 AND CustPoziomSumy <> 103 AND CustPoziomSumy <> 104)".
                    RptDodSumy.UstawDane(dsSumaZestawienia, rptSumaKrajowe, String.Join(" OR ", filtryZestawienia));
                }
                #endregion
            }
        }

        /// <summary>
        /// Sections of the postings subreport: the header shows carry-over rows, group headers
        /// reset period sums, details copy postings into the sum sets and format sum rows, group
        /// footers show period totals, and the footer closes the account.
        /// </summary>
        private void RptDetalePodraportDekerty_StartSection(object sender, ReportEventArgs e)
        {
            if (e.Section == SectionTypeEnum.Header)
            {
                #region Nagłówek tabeli
                C1Report sumaZPrzeniesienia = this.RptDetaleDekretyPolePodraportSumyZPrzeniesienia.Subreport;
                if (sumaZPrzeniesienia != null)
                {
                    var filtryRaportuSum = new List<string>();
                    if (!saKolumnyWalutowe)
                        filtryRaportuSum.Add(String.Format("({0} IS NULL OR {0} = '')", dsSumaKonta.DekretyKonta.SyWalutyColumn.ColumnName));
                    // Only rows 100 and 101 are shown above the postings; running totals appear in
                    // the later subreports.
                    filtryRaportuSum.Add(dsSumaKonta.DekretyKonta.CustPoziomSumyColumn.ColumnName + " IN (100, 101)");
                    RptDodSumy.UstawDane(dsSumaKonta, sumaZPrzeniesienia, String.Join(" AND ", filtryRaportuSum));
                }
                #endregion
            }
            else if (e.Section == SectionTypeEnum.GroupHeader1)
            {
                #region Usunięcie wierszy sum z okresu
                // Runs backwards because removing a row shifts the indexes of the rows after it.
                for (int i = dsSumaKontaZaOkres.DekretyKonta.Count - 1; i >= 0; i--)
                {
                    DSKartotekiKsiegaGlowna.DekretyKontaRow wiersz = dsSumaKontaZaOkres.DekretyKonta[i];
                    // Rows below 100 and the 102 period rows belong to the previous group;
                    // carry-over and running totals stay.
                    if (wiersz.CustPoziomSumy < 100 || wiersz.CustPoziomSumy == 102)
                    {
                        dsSumaKontaZaOkres.DekretyKonta.RemoveDekretyKontaRow(wiersz);
                    }
                }
                #endregion
            }
            else if (e.Section == SectionTypeEnum.Detail)
            {
                #region Dane wiersza
                #region Dodanie bierzącego wiersza
                // The current posting row as seen through menDetale, which also tells which row
                // the subreport is formatting.
                DSKartotekiKsiegaGlowna.DekretyKontaRow dekret = (DSKartotekiKsiegaGlowna.DekretyKontaRow)((DataRowView)this.menDetale.BiezaceDaneWiersza).Row;
                // Posting rows, or every row in sums-only mode, are copied into all sum sets; the
                // account row is imported only when a set has none yet.
                if (dekret.CustPoziomSumy == 0 || this.parametryRaportu.PokazTylkoSumy)
                {
                    // dodanie definicji nagłówka do podsumowania
                    if (dsSumaKonta.XTPKOpis.Count == 0)
                        dsSumaKonta.XTPKOpis.ImportRow(dekret.XTPKOpisRow);
                    if (dsSumaKontaZaOkres.XTPKOpis.Count == 0)
                        dsSumaKontaZaOkres.XTPKOpis.ImportRow(dekret.XTPKOpisRow);

                    // dodanie wiersza
                    int level = dekret.CustPoziomSumy;
                    // In sums-only mode the copies are stored as plain level-0 rows without a sum
                    // name so that WyliczSumy groups them again; only the level is restored on the
                    // source row afterwards.
                    if (this.parametryRaportu.PokazTylkoSumy)
                    {
                        dekret.CustPoziomSumy = 0;
                        dekret.SetCustNazwaSumyNull();
                    }
                    // Every copy goes to both per-account sets, to the statement set and to
                    // exactly one of the two split statement sets.
                    dsSumaKonta.DekretyKonta.ImportRow(dekret);
                    dsSumaKontaZaOkres.DekretyKonta.ImportRow(dekret);
                    dsSumaZestawienia.DekretyKonta.ImportRow(dekret);
                    if (DajCzyKontoBilansowe(dekret.KontoPrezentacja))
                    {
                        dsSumaZestawieniaBilansowe.DekretyKonta.ImportRow(dekret);
                    }
                    else
                    {
                        dsSumaZestawieniaPozabilansowe.DekretyKonta.ImportRow(dekret);
                    }
                    if (this.parametryRaportu.PokazTylkoSumy)
                    {
                        dekret.CustPoziomSumy = level;
                    }
                }
                #endregion

                #region Formatowanie wierszy
                #region Wiersz dekretu
                // The column objects are shared by all rows, so a posting row has to undo the
                // italics, markers and hiding that a previous sum row set.
                if (dekret.CustPoziomSumy == 0)
                {
                    foreach (KolumnaKartoteki kol in this.menDetale.Kolumny)
                    {
                        if (kol.Czcionka.Italic)
                        {
                            kol.Czcionka.Italic = false;
                        }
                        kol.WpiszZnakSumyObokWartosci = false;
                        kol.UkryjWartosc = false;
                    }
                }
                #endregion

                #region Wiersz z sumami
                else
                {
                    // Sum rows are italic and hide the balance columns, except in sums-only mode
                    // where the row keeps the normal look.
                    foreach (KolumnaKartoteki kolumna in this.menDetale.Kolumny)
                    {
                        if (!this.parametryRaportu.PokazTylkoSumy)
                        {
                            kolumna.Czcionka.Italic = true;
                            if (kolumna.NazwaKolumny == dsSumaKolumna15 ||
                                kolumna.NazwaKolumny == dsSumaKolumna16 ||
                                kolumna.NazwaKolumny == dsSumaKolumna21 ||
                                kolumna.NazwaKolumny == dsSumaKolumna22)
                            {
                                kolumna.UkryjWartosc = true;
                            }
                        }

                        // Only columns that are part of the sort order are hidden or marked,
                        // depending on the row's level.
                        int index = kolumnySortowania.FirstIndexOf(k => k == kolumna.NazwaKolumny);
                        if (index >= 0)
                        {
                            // With sort columns [A, B, C]: level 1 marks all three, level 2 hides
                            // C and marks A and B, level 3 hides B and C and marks A.
                            int indexOdciecia = kolumnySortowania.Length - dekret.CustPoziomSumy;
                            if (index > indexOdciecia)
                            {
                                kolumna.UkryjWartosc = true;
                            }
                            else
                            {
                                kolumna.WpiszZnakSumyObokWartosci = true;
                                e.Text = "∑ " + e.Text;
                            }
                        }
                    }
                }
                #endregion
                #endregion
                #endregion
            }
            else if (e.Section == SectionTypeEnum.GroupFooter1)
            {
                #region Konto suma za okres
                // Period totals are built only when the period subreport was created in
                // PokazWydruk.
                C1Report rptSumaMcRok = RptDetaleDekretyPolePodraportSumyMcRok.Subreport;
                if (rptSumaMcRok != null)
                {
                    #region Obliczenie wierszy okresu i saldów
                    // Balances are computed per period from the summed turnover, with the
                    // carry-over rows already in the set.
                    WyliczSumeZaOkresDlaKonta(dsSumaKontaZaOkres, parametryRaportuSumaKontaZaOkres, true);
                    #endregion

                    #region Wyświetlenie sum w miesiącach
                    var filtryRaportuSum = new List<string>();
                    // Shows rows 102 and up, with running totals and currency rows controlled by
                    // the period sum options.
                    if (!saKolumnyWalutowe || !DajWartoscOpcji("040SUMMC4"))
                        filtryRaportuSum.Add(String.Format("({0} IS NULL OR {0} = '')", dsSumaKontaZaOkres.DekretyKonta.SyWalutyColumn.ColumnName));
                    filtryRaportuSum.Add(dsSumaKontaZaOkres.DekretyKonta.CustPoziomSumyColumn.ColumnName + " >= 102");
                    if (!DajWartoscOpcji("020SUMMC2")) filtryRaportuSum.Add(dsSumaKontaZaOkres.DekretyKonta.CustPoziomSumyColumn.ColumnName + " <> 103");
                    if (!DajWartoscOpcji("030SUMMC3")) filtryRaportuSum.Add(dsSumaKontaZaOkres.DekretyKonta.CustPoziomSumyColumn.ColumnName + " <> 104");
                    RptDodSumy.UstawDane(dsSumaKontaZaOkres, rptSumaMcRok, String.Join(" AND ", filtryRaportuSum));
                    #endregion
                }
                #endregion
            }
            else if (e.Section == SectionTypeEnum.Footer)
            {
                #region Konto suma na przeglądzie
                // Account totals are grouped by KontoPrezentacja, and balances are computed from
                // the account's own turnover.
                WyliczSumeZaOkresDlaKonta(dsSumaKonta, parametryRaportuSumaKonta, true);
                // Each account total level p of 100–149 is added into the statement balance rows p
                // + 50, which the statement footer later folds back into rows p.
                var dekretyP = dsSumaKonta.DekretyKonta.Where(dekret => dekret.CustPoziomSumy >= 100 && dekret.CustPoziomSumy < 150).Select(dekret => dekret.CustPoziomSumy).Distinct().ToArray();
                foreach (var d in dekretyP)
                {
                    SumujSaldaDoSumyZestawienia(dsSumaZestawienia, d + 50, KontoKluczSumaZestawienia, dsSumaKonta, d);
                }

                // The balance type is taken from the row at the index just below the current one;
                // with index 0 this step is skipped and the account's balances reach only the main
                // statement set.
                if (menDetale.BiezacyIndexWiersza > 0)
                {
                    DSKartotekiKsiegaGlowna.DekretyKontaRow dekretBil = (DSKartotekiKsiegaGlowna.DekretyKontaRow)((DataRowView)this.menDetale.DajDaneDlaWiersza(this.menDetale.BiezacyIndexWiersza - 1)).Row;
                    if (DajCzyKontoBilansowe(dekretBil.KontoPrezentacja))
                    {
                        #region Suma zestawienia bilansowego
                        foreach (var d in dekretyP)
                        {
                            SumujSaldaDoSumyZestawienia(dsSumaZestawieniaBilansowe, d + 50, KontoKluczSumaZestawienia, dsSumaKonta, d);
                        }
                        #endregion
                    }
                    else
                    {
                        #region Suma zestawienia pozabilansowego
                        foreach (var d in dekretyP)
                        {
                            SumujSaldaDoSumyZestawienia(dsSumaZestawieniaPozabilansowe, d + 50, KontoKluczSumaZestawienia, dsSumaKonta, d);
                        }
                        #endregion
                    }
                }
                #endregion

                #region Raport z sumami za konto
                C1Report rptSumaKonto = RptDetaleDekretyPolePodraportSumyKonto.Subreport;
                if (rptSumaKonto != null)
                {
                    #region Nazwy sum
                    // The base-currency period total is renamed to show the account and the report
                    // range.
                    DSKartotekiKsiegaGlowna.DekretyKontaRow podatnik = dsSumaKonta.DekretyKonta.FirstOrDefault(d => d.CustPoziomSumy == 102 && (d.IsSyWalutyNull() || d.SyWaluty == ""));
                    if (podatnik != null)
                    {
                        podatnik.CustNazwaSumy = "Razem konto " + podatnik.KontoPrezentacja + " za okres od " + DajOpisMiesiacaDoSumyRaportu(this.rokMiesiacOd) + " do " + DajOpisMiesiacaDoSumyRaportu(this.rokMiesiacDo);
                    }
                    #endregion

                    var filtryRaportuSum = new List<string>();
                    // The same rules as the period filter, using the per-account options.
                    if (!saKolumnyWalutowe || !DajWartoscOpcji("040SUMOK4"))
                        filtryRaportuSum.Add(String.Format("({0} IS NULL OR {0} = '')", dsSumaKonta.DekretyKonta.SyWalutyColumn.ColumnName));
                    filtryRaportuSum.Add(dsSumaKonta.DekretyKonta.CustPoziomSumyColumn.ColumnName + " >= 102");
                    if (!DajWartoscOpcji("020SUMOK2")) filtryRaportuSum.Add(dsSumaKonta.DekretyKonta.CustPoziomSumyColumn.ColumnName + " <> 103");
                    if (!DajWartoscOpcji("030SUMOK3")) filtryRaportuSum.Add(dsSumaKonta.DekretyKonta.CustPoziomSumyColumn.ColumnName + " <> 104");
                    RptDodSumy.UstawDane(dsSumaKonta, rptSumaKonto, String.Join(" AND ", filtryRaportuSum));
                }
                #endregion
            }
        }
        #endregion
        #endregion

        #region Designer
        /// <summary>
        /// Designer-created report definitions; they are loaded from resources in
        /// InitializeComponent and reconfigured in PokazWydruk.
        /// </summary>
        private IContainer components;
        private C1Report rptTabelaNumerow;
        private C1Report rptTabelaNaglowkow;
        private C1Report rptDetale;
        private C1Report rptRaportWyboru;
        private C1Report rptLegenda;
        private System.Windows.Forms.Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Also releases the print window kept since PokazWyborParametrow.
            if (disposing && cWydruk != null)
            {
                cWydruk.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads the five report definitions from the form's resources and wires the StartReport
        /// and StartSection handlers of rptDetale; the label is only a note on the hidden form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RptKartoteki));
            this.rptTabelaNumerow = new C1Report();
            this.rptTabelaNaglowkow = new C1Report();
            this.rptDetale = new C1Report();
            this.rptRaportWyboru = new C1Report();
            this.rptLegenda = new C1Report();
            this.label1 = new System.Windows.Forms.Label();
            ((ISupportInitialize)(this.rptTabelaNumerow)).BeginInit();
            ((ISupportInitialize)(this.rptTabelaNaglowkow)).BeginInit();
            ((ISupportInitialize)(this.rptDetale)).BeginInit();
            ((ISupportInitialize)(this.rptRaportWyboru)).BeginInit();
            ((ISupportInitialize)(this.rptLegenda)).BeginInit();
            this.SuspendLayout();
            // 
            // rptTabelaNumerow
            // 
            this.rptTabelaNumerow.ReportDefinition = resources.GetString("rptTabelaNumerow.ReportDefinition");
            this.rptTabelaNumerow.ReportName = "New Report";
            // 
            // rptTabelaNaglowkow
            // 
            this.rptTabelaNaglowkow.ReportDefinition = resources.GetString("rptTabelaNaglowkow.ReportDefinition");
            this.rptTabelaNaglowkow.ReportName = "New Report";
            // 
            // rptDetale
            // 
            this.rptDetale.ReportDefinition = resources.GetString("rptDetale.ReportDefinition");
            this.rptDetale.ReportName = "RptDetale";
            this.rptDetale.StartReport += new EventHandler(this.rptDetale_StartReport);
            this.rptDetale.StartSection += new ReportEventHandler(this.rptDetale_StartSection);
            // 
            // rptRaportWyboru
            // 
            this.rptRaportWyboru.ReportDefinition = resources.GetString("rptRaportWyboru.ReportDefinition");
            this.rptRaportWyboru.ReportName = "raportWyboru";
            // 
            // rptLegenda
            // 
            this.rptLegenda.ReportDefinition = resources.GetString("rptLegenda.ReportDefinition");
            this.rptLegenda.ReportName = "Legenda";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(56, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(330, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Forma nie będzie wyświetalana - służy jedynie jako konterner raportu";
            // 
            // RptKartoteki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 193);
            this.Controls.Add(this.label1);
            this.Name = "RptKartoteki";
            this.Text = "RptKartoteki";
            ((ISupportInitialize)(this.rptTabelaNumerow)).EndInit();
            ((ISupportInitialize)(this.rptTabelaNaglowkow)).EndInit();
            ((ISupportInitialize)(this.rptDetale)).EndInit();
            ((ISupportInitialize)(this.rptRaportWyboru)).EndInit();
            ((ISupportInitialize)(this.rptLegenda)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion
}
