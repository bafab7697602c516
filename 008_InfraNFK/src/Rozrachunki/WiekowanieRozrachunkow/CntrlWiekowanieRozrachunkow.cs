/*
 * Builds aging reports of settlement entries: opens the report dialogs after a permission check,
 * checks the aging intervals and turns them into date ranges, creates one data column per function
 * number (or per function and interval), fills one row per entry and appends group total rows.
 * Data flows from DajDaneWiekowanieRozrachunkow, which loads entries, to OdswiezWartosciZDanych,
 * which filters them, fills the WIEKOWANIE table through WypelnijFunkcjeWgDanychWTabeliWiekowania
 * and then calls ZastosujUporzadkowanieIDodatkoweSumyRozr to sort and total. Columns are linked
 * only by name and extended properties: function columns are named by DajNazweKolumnyFunkcji, and
 * template columns list the function numbers they show. The column-building methods must therefore
 * run before rows are filled or totals computed. The only instance state is the permission object
 * and the period, set in the constructor.
 */
#region Using
using System;
using System.Data;
using System.Linq;
using Infra.NFK.Rozrachunki.Kartoteki;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using Wydruki;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.NFK.Rozrachunki.WiekowanieRozrachunkow.Wydawnictwa;
using System.Collections.Generic;
using C1.C1Excel;
using Infra.NFK.Pisma;
using Syncfusion.Windows.Forms.PdfViewer;
using Infra.Narzedzia;

#endregion

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
    /// <summary>
    /// Holds only the permission object and the period; every report step creates its own helper
    /// controllers and datasets, so one instance can serve repeated refreshes. The interval checks
    /// and date arithmetic are static because they need neither field.
    /// </summary>
    [InfraExecutable("Infra", "Rozrachunki")]
    public class CntrlWiekowanieRozrachunkow
    {
        /// <summary>
        /// Permission set used for the runtime checks in the Pokaz methods and handed on to every
        /// helper controller and form this class creates.
        /// </summary>
        private Uprawnienia upr;

        /// <summary>
        /// Stores both arguments as they are; neither is checked for null here, so a null period
        /// only fails later where okresO, dataOd or dataDo is read.
        /// </summary>
        public CntrlWiekowanieRozrachunkow(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Factory that returns a new controller on each call; nothing is cached or shared between
        /// the returned instances.
        /// </summary>
        public static CntrlWiekowanieRozrachunkow DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            CntrlWiekowanieRozrachunkow cntrl = new CntrlWiekowanieRozrachunkow(upr, okres);
            return cntrl;
        }

        /// <summary>
        /// Opens the aging report dialog; the attributes only declare the entry point and the
        /// required permission, the permission itself is checked again at run time inside the
        /// method.
        /// </summary>
        [InfraExecutable("NFK", "Wiekowanie rozrachunków")]
        [InfraPerm("FK", "EW", "KARTOTEKIR")]
        public void PokazWiekowanieRozrachunkow()
        {
            // The same three-part permission key as the InfraPerm attribute; without this check
            // the dialog would open for any caller that reaches the method directly.
            if (upr.CzyUprawniony("FK", "EW", "KARTOTEKIR"))
            {
                // A period controller is created only to turn the function symbol into a code and
                // description that the form receives.
                CntrlObrotySalda cntrlSymbolFunkcji = new CntrlObrotySalda(upr, okres);
                KodOpis funkcja = cntrlSymbolFunkcji.DajKodOpisFunkcji(SymbolFunkcjiWiekowania);

                // The form gets this controller so it can call back into the column, fill and
                // total methods; ShowDialog blocks until the form closes, and the using block
                // disposes it afterwards.
                using (FrmWiekowanieRozrachunkow frm = new FrmWiekowanieRozrachunkow(upr, this, funkcja, okres))
                {
                    frm.ShowDialog();
                    return;
                }
            }
            else
            {
                // No exception is raised for a missing permission; the user only sees the standard
                // dialog and the method returns.
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
        }

        /// <summary>
        /// Opens the expected income and expenses dialog after its own permission check; it follows
        /// the same pattern as the aging dialog.
        /// </summary>
        [InfraExecutable("NFK", "Wpływy i wydatki")]
        [InfraPerm("FK", "EW", "ROZRACHWPLYWYWYDATKI")]
        public void PokazWplywyIWydatki()
        {
            if (upr.CzyUprawniony("FK", "EW", "ROZRACHWPLYWYWYDATKI"))
            {
                CntrlObrotySalda cntrlSymbolFunkcji = new CntrlObrotySalda(upr, okres);
                // Looks up the description with the aging function symbol, the same one the aging
                // dialog uses.
                KodOpis funkcja = cntrlSymbolFunkcji.DajKodOpisFunkcji(SymbolFunkcjiWiekowania);

                using (FrmWplywyIWydatki frm = new FrmWplywyIWydatki(upr, this, funkcja, okres))
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
        }

        /// <summary>
        /// Opens the dialog for unsettled and overdue receivables by period; its permission key is
        /// the one the income and expenses dialog checks.
        /// </summary>
        [InfraExecutable("NFK", "Nierozrachowane i przeterminowane należności w okresach")]
        [InfraPerm("FK", "EW", "ROZRACHWPLYWYWYDATKI")]
        public void PokazNierozrachIPrzetermNalWOkresach()
        {
            if (upr.CzyUprawniony("FK", "EW", "ROZRACHWPLYWYWYDATKI"))
            {
                CntrlObrotySalda cntrlSymbolFunkcji = new CntrlObrotySalda(upr, okres);
                KodOpis funkcja = cntrlSymbolFunkcji.DajKodOpisFunkcji(SymbolFunkcjiWiekowania);

                // Like the other dialogs, the form receives this controller, the function
                // description and the period, and is disposed when the modal call returns.
                using (FrmNierozrachIPrzetermNalWOkresach frm = new FrmNierozrachIPrzetermNalWOkresach(upr, this, funkcja, okres))
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
        }

        /// <summary>
        /// Function symbol passed to DajKodOpisFunkcji by all three dialog entry points.
        /// </summary>
        public const string SymbolFunkcjiWiekowania = "FK-Rozrachunki-02";
        /// <summary>
        /// Settlement kind string every function predicate insists on; it is also used to pick rows
        /// from the function registry and template tables.
        /// </summary>
        public const string RodzajRozrWiekowanie = "WIEKOWANIE";
        /// <summary>
        /// Function number placed first in the temporary income and expenses template.
        /// </summary>
        public const Int16 NumerFunkcjiKth = 110;
        /// <summary>
        /// Function number used as a case label when rows are filled; its column receives the entry
        /// account.
        /// </summary>
        public const Int16 NumerFunkcjiKonto = 700;
        /// <summary>
        /// Function number whose column receives the payment due date; it is also part of the
        /// income and expenses template.
        /// </summary>
        public const Int16 NumerFunkcjiTerminPlatnosci = 940;

        #region Staly symbol funkcji

        /// <summary>
        /// Function whose column is summed as the earlier-due amount of income in
        /// WplywyWydatkiWyliczSumyOkresPrzed ('W').
        /// </summary>
        public const Int16 NumerFunkcjiPrzeterminowaneNaleznosci = 315;
        /// <summary>
        /// Function whose column is summed as unsettled payments of income in
        /// WplywyWydatkiWyliczSumyOkresPrzed ('W').
        /// </summary>
        public const Int16 NumerFunkcjiZaplatyNaleznosci = 345;
        /// <summary>
        /// Counterpart of 315 for expenses ('Y') in WplywyWydatkiWyliczSumyOkresPrzed.
        /// </summary>
        public const Int16 NumerFunkcjiPrzeterminowaneZobowiazania = 415;
        /// <summary>
        /// Counterpart of 345 for expenses ('Y') in WplywyWydatkiWyliczSumyOkresPrzed.
        /// </summary>
        public const Int16 NumerFunkcjiZaplatyZobowiazan = 445;

        #endregion

        #region Data

        /// <summary>
        /// Period used in most data calls; the code reads its okresO, dataOd and dataDo members as
        /// the accounting period key and default date bounds.
        /// </summary>
        private XOkresy okres;

        #endregion

        #region Metody publiczne

        /// <summary>
        /// Checks one interval in isolation; a null upper bound counts as Int32.MaxValue, i.e.
        /// open-ended. Day intervals allow from equal to to (5–5 passes), month intervals need from
        /// strictly below to (2–2 fails), so a month interval always spans at least one month.
        /// </summary>
        public static bool CzyOkresOdDoPoprawny(PodzialNaOkresyWiekowaniaEnum podzial, TerminoweNieterminoweEnum rodzajWiekowania, int wartoscOd, int? wartoscDo)
        {
            switch (podzial)
            {
                case PodzialNaOkresyWiekowaniaEnum.Dni:
                    // For the Nieterminowe kind in days the lower bound must be at least 1, so 0
                    // is rejected; for Terminowe it may be 0. WyliczTerminyOdDo relies on this
                    // when it subtracts the bounds from the aging date.
                    if (rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe)
                    {
                        return wartoscOd >= 1 && wartoscOd <= (wartoscDo ?? Int32.MaxValue);
                    }
                    else
                    {
                        return wartoscOd >= 0 && wartoscOd <= (wartoscDo ?? Int32.MaxValue);
                    }
                case PodzialNaOkresyWiekowaniaEnum.Miesiace:
                    return wartoscOd >= 0 && wartoscOd < (wartoscDo ?? Int32.MaxValue);
                default:
                    // An enum value outside the two known splits is a programming error and is
                    // reported by exception, not by returning false.
                    throw new ArgumentException("Nieznana wartość parametru", "podzial");
            }
        }

        /// <summary>
        /// Validates a whole set of intervals and returns a message for the first problem. An empty
        /// array passes with an empty message. Checking order: every lower bound must be set, then
        /// intervals are sorted by lower bound and each is checked alone and against the one
        /// before.
        /// </summary>
        public static bool CzyOkresyPoprawne(PodzialNaOkresyWiekowaniaEnum podzial, TerminoweNieterminoweEnum rodzajWiekowania, WiekowanieOdDo[] okresy, out string komentarz)
        {
            // Upper bound of the previous sorted interval; -1 before the first one so the first
            // interval has nothing to overlap.
            int ostatniaDataDoUzywana = -1;

            // All lower bounds are checked before sorting because OrderBy reads WartoscOd.Value,
            // which would throw on a missing value.
            foreach (WiekowanieOdDo okres in okresy)
            {
                if (okres.WartoscOd == null)
                {
                    komentarz = "Nie zdefiniowano wartości od";
                    return false;
                }
            }

            // The sort does not change the caller's array; the interval numbers in the messages
            // refer to positions in this sorted order, counted from 1.
            WiekowanieOdDo[] okresyPosortowane = okresy.OrderBy(o => o.WartoscOd.Value).ToArray();
            for (int i = 0; i < okresyPosortowane.Length; i++)
            {
                WiekowanieOdDo okres = okresyPosortowane[i];
                var dataDo = okres.WartoscDo;
                // Each interval must first pass the single-interval rules; failing one stops the
                // whole check.
                if (!CzyOkresOdDoPoprawny(podzial, rodzajWiekowania, okres.WartoscOd.Value, dataDo))
                {
                    komentarz = "Okres " + (i + 1) + " jest niepoprawny";
                    return false;
                }

                // The overlap rule only compares neighbours in sorted order, which is enough
                // because lower bounds ascend.
                if (i > 0)
                {
                    switch (podzial)
                    {
                        // Days must not share an end: 1–30 then 30–60 fails, 1–30 then 31–60
                        // passes. Months may share one: 0–1 then 1–2 passes, because
                        // WyliczTerminyOdDo maps shared month bounds to adjacent, non-overlapping
                        // dates.
                        case PodzialNaOkresyWiekowaniaEnum.Dni:
                            //musi zachodzic ostatniaDataDoUzywana < okres.WartoscOd
                            if (ostatniaDataDoUzywana >= okres.WartoscOd)
                            {
                                komentarz = "Dla podziału wg dni okresy muszą być rozłączne (okres: " + (i) + " oraz: " + (i + 1) + ")";
                                return false;
                            }
                            break;
                        case PodzialNaOkresyWiekowaniaEnum.Miesiace:
                            //musi zachodzic ostatniaDataDoUzywana <= okres.WartoscOd
                            if (ostatniaDataDoUzywana > okres.WartoscOd)
                            {
                                komentarz = "Okresy: " + i + " oraz " + (i + 1) + " zawierają te same miesiące";
                                return false;
                            }
                            break;
                        default:
                            throw new ArgumentException("podzial");
                    }
                }

                // An open-ended interval sets the remembered bound to Int32.MaxValue, so any
                // interval sorted after it fails the overlap check.
                ostatniaDataDoUzywana = dataDo ?? Int32.MaxValue;
            }

            komentarz = String.Empty;
            return true;
        }

        /// <summary>
        /// Metoda zakłada, że wszystkie przedziały są ciągłe
        /// </summary>
        public static bool WyliczTerminyOdDo(TerminoweNieterminoweEnum rodzajWiekowania, DateTime wiekowanieNaDzien, PodzialNaOkresyWiekowaniaEnum podzial,
            int wartoscOd, int? wartoscDo, out DateTime? terminOd, out DateTime? terminDo)
        {
            // Turns one interval into a date range relative to the aging date; the summary's
            // continuity assumption means neighbouring intervals are expected to meet exactly. An
            // invalid interval returns false with both dates null, so callers must check the
            // result before using the dates.
            if (!CzyOkresOdDoPoprawny(podzial, rodzajWiekowania, wartoscOd, wartoscDo))
            {
                terminOd = null;
                terminDo = null;
                return false;
            }
            switch (podzial)
            {
                // In days, the Nieterminowe kind counts backwards: with aging day D, from 1 and to
                // 30, the range is D−30 to D−1; an open upper bound leaves the start null, meaning
                // no earlier limit.
                case PodzialNaOkresyWiekowaniaEnum.Dni:
                    if (rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe)
                    {
                        if (wartoscDo != null)
                        {
                            terminOd = wiekowanieNaDzien.AddDays(-wartoscDo.Value);
                        }
                        else
                        {
                            terminOd = null;
                        }
                        terminDo = wiekowanieNaDzien.AddDays(-wartoscOd);
                    }
                    else
                    {
                        // The Terminowe kind counts forwards: from 0 and to 30 gives D to D+30; an
                        // open upper bound leaves the end null.
                        terminOd = wiekowanieNaDzien.AddDays(wartoscOd);
                        if (wartoscDo != null)
                        {
                            terminDo = wiekowanieNaDzien.AddDays(wartoscDo.Value);
                        }
                        else
                        {
                            terminDo = null;
                        }
                    }
                    break;
                case PodzialNaOkresyWiekowaniaEnum.Miesiace:
                    // Months backwards, with D on day 15: from 0 gives end D−1 (day 14); from 1
                    // gives D+1 minus one month minus one day, day 15 of the previous month. The
                    // start for to 1 is D+1 minus one month, day 16 of the previous month, so
                    // interval 0–1 ends where 1–2 begins.
                    if (rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe)
                    {
                        if (wartoscOd == 0)
                        {
                            terminDo = wiekowanieNaDzien.AddDays(-1);
                        }
                        else
                        {
                            terminDo = wiekowanieNaDzien.AddDays(1).AddMonths(-wartoscOd).AddDays(-1);
                        }

                        if (wartoscDo != null)
                        {
                            DateTime tmp = wiekowanieNaDzien.AddDays((1)).AddMonths(-wartoscDo.Value);
                            terminOd = tmp;
                        }
                        else
                        {
                            terminOd = null;
                        }
                    }
                    else
                    {
                        // Whether D is the last day of its month decides how month arithmetic is
                        // adjusted, since AddMonths clamps days that do not exist in the target
                        // month.
                        DateTime nastepnyDzien = wiekowanieNaDzien.AddDays(1);
                        Boolean czyOstatniDzienMiesiaca = nastepnyDzien.Month != wiekowanieNaDzien.Month;
                        if (wartoscOd == 0)
                        {
                            terminOd = wiekowanieNaDzien;
                        }
                        else
                        {
                            // For from above 0 the range starts one day after D, shifted by the
                            // month count; with D on day 15 and from 1 this is day 16 of the next
                            // month.
                            terminOd = wiekowanieNaDzien.AddDays(1).AddMonths(wartoscOd);
                        }

                        // When D is not a month end and AddMonths clamped the start so its day is
                        // not after D's day, one day is added so the start stays after the
                        // previous interval's end.
                        if (!czyOstatniDzienMiesiaca && wartoscOd != 0)
                        {
                            if (terminOd.Value.Day <= wiekowanieNaDzien.Day)
                            {
                                terminOd = terminOd.Value.AddDays(1);
                            }
                        }

                        if (wartoscDo != null)
                        {
                            // The end is D plus the upper bound in months; when D is a month end,
                            // it is moved to the last day of the target month, so a 30-day month
                            // end plus one month lands on day 31 of a 31-day month.
                            terminDo = wiekowanieNaDzien.AddMonths(wartoscDo.Value);
                            if (czyOstatniDzienMiesiaca)
                            {
                                terminDo = new DateTime(terminDo.Value.Year, terminDo.Value.Month, 1).AddMonths(1).AddDays(-1);
                            }
                        }
                        else
                        {
                            terminDo = null;
                        }
                    }
                    break;
                default:
                    // Unknown split values are reported as an exception, like in
                    // CzyOkresOdDoPoprawny.
                    throw new ArgumentException("Nieznana wartośc parametru", "podzial");
            }
            return true;
        }

        /// <summary>
        /// Passes all arguments unchanged to ExcelWiekowanie, which receives this controller too so
        /// the export can use its column helpers.
        /// </summary>
        public void ZapiszDoExcela(string nazwaPliku, ParametryRozr parametry, FKWartDomyslnePar[] parametryTab, string syWalRozl, Boolean czyWalutaPLNPrzeliczeniowa,
            DateTime wiekowanieNaDzien, string[] syRozrachTran, DSWiekowanieRozrachunkow ds, IRaportPostepu reporter)
        {
            ExcelWiekowanie eksport = new ExcelWiekowanie(upr, this, okres);
            eksport.ZapiszDoExcela(nazwaPliku, parametry, parametryTab, syWalRozl, czyWalutaPLNPrzeliczeniowa,
            wiekowanieNaDzien, syRozrachTran, ds, reporter);
        }

        /// <summary>
        /// True for the function numbers that get one column per Nieterminowe interval (320–323 and
        /// 420–423); any other settlement kind than RodzajRozrWiekowanie throws ArgumentException.
        /// </summary>
        public bool CzyFunkcjaWPrzedzialachNieterminowych(string rodzajRozr, Int16 nrFunkcji)
        {
            if (rodzajRozr != RodzajRozrWiekowanie)
            {
                throw new ArgumentException("Zły rodzaj rozr", "rodzajRozr");
            }

            // The set is rebuilt on every call; Contains is a linear search over eight values.
            Int16[] terminoweNieterminowe = new Int16[] {320, 321, 322, 323, 420, 421, 422, 423};
            Boolean powinnaBycPoKolumnachDlaWszystkichOkresow = terminoweNieterminowe.Contains(nrFunkcji);
            return powinnaBycPoKolumnachDlaWszystkichOkresow;
        }

        /// <summary>
        /// True for the function numbers that get one column per Terminowe interval (330–333 and
        /// 430–433); the kind check throws like the other predicates.
        /// </summary>
        public bool CzyFunkcjaWPrzedzialachTerminowych(string rodzajRozr, Int16 nrFunkcji)
        {
            if (rodzajRozr != RodzajRozrWiekowanie)
            {
                throw new ArgumentException("Zły rodzaj rozr", "rodzajRozr");
            }

            Int16[] terminoweNieterminowe = new Int16[] { 330, 331, 332, 333, 430, 431, 432, 433 };
            Boolean powinnaBycPoKolumnachDlaWszystkichOkresow = terminoweNieterminowe.Contains(nrFunkcji);
            return powinnaBycPoKolumnachDlaWszystkichOkresow;
        }

        /// <summary>
        /// True for the per-interval functions of the receivables group, 320–323 and 330–333; with
        /// the two interval predicates it splits columns into the four kinds used when reordering.
        /// </summary>
        public bool CzyFunkcjaNaleznosci(string rodzajRozr, Int16 nrFunkcji)
        {
            if (rodzajRozr != RodzajRozrWiekowanie)
            {
                throw new ArgumentException("Zły rodzaj rozr", "rodzajRozr");
            }

            Int16[] terminoweNieterminowe = new Int16[] {320, 321, 322, 323, 330, 331, 332, 333};
            Boolean powinnaBycPoKolumnachDlaWszystkichOkresow = terminoweNieterminowe.Contains(nrFunkcji);
            return powinnaBycPoKolumnachDlaWszystkichOkresow;
        }

        /// <summary>
        /// True for the per-interval functions of the liabilities group, 420–423 and 430–433.
        /// </summary>
        public bool CzyFunkcjaZobowiazan(string rodzajRozr, Int16 nrFunkcji)
        {
            if (rodzajRozr != RodzajRozrWiekowanie)
            {
                throw new ArgumentException("Zły rodzaj rozr", "rodzajRozr");
            }

            Int16[] terminoweNieterminowe = new Int16[] {420, 421, 422, 423, 430, 431, 432, 433};
            Boolean powinnaBycPoKolumnachDlaWszystkichOkresow = terminoweNieterminowe.Contains(nrFunkcji);
            return powinnaBycPoKolumnachDlaWszystkichOkresow;
        }

        /// <summary>
        /// Adds one data column per aging function found in the registry. Per-interval functions
        /// get one column per interval; the rest get a single column. Column names clash on a
        /// second call with the same dataset, because DataColumnCollection.Add rejects duplicate
        /// names.
        /// </summary>
        public void UtworzKolumnyFunkcji(DSWiekowanieRozrachunkow ds, PodzialNaOkresyWiekowaniaEnum podzial, WiekowanieOdDo[] okresyNieterminowe, WiekowanieOdDo[] okresyTerminowe)
        {
            // The full function registry is read into a fresh dataset; only rows whose settlement
            // kind equals RodzajRozrWiekowanie, ignoring case, are used.
            DSKartotekiRozr dsFunkcje = new DSKartotekiRozr();
            FKRozrachunkiFunkcje.DajWszystko(dsFunkcje);

            DataTable tabWiekowanie = ds.WIEKOWANIE;
            foreach (DSKartotekiRozr.FKRozrachunkiFunkcjeRow fun in dsFunkcje.FKRozrachunkiFunkcje)
            {
                if (String.Equals(fun.WzrRozrRodz, RodzajRozrWiekowanie, StringComparison.CurrentCultureIgnoreCase))
                {
                    Boolean czyFunkcjaZRoznymiNazwamiKolumn = false;
                    WiekowanieOdDo[] okresy = null;
                    // Nieterminowe wins if a number were in both sets; the choice selects which
                    // interval list sets the column count.
                    if (CzyFunkcjaWPrzedzialachNieterminowych(fun.WzrRozrRodz, fun.NrFunkcji))
                    {
                        czyFunkcjaZRoznymiNazwamiKolumn = true;
                        okresy = okresyNieterminowe;
                    }
                    else if (CzyFunkcjaWPrzedzialachTerminowych(fun.WzrRozrRodz, fun.NrFunkcji))
                    {
                        czyFunkcjaZRoznymiNazwamiKolumn = true;
                        okresy = okresyTerminowe;
                    }

                    // Single column case: named like Fun310 and tagged with its function number so
                    // the fill loop can find the value to write.
                    if (!czyFunkcjaZRoznymiNazwamiKolumn)
                    {
                        DataColumn kol = new DataColumn();
                        kol.ColumnName = DajNazweKolumnyFunkcji(fun.NrFunkcji);

                        String formatDecimal = null;
                        // Column type comes from the registry code: D gives DateTime, N gives
                        // Decimal with a display format, anything else gives String.
                        switch (fun.TypKol)
                        {
                            case "D":
                                kol.DataType = typeof(DateTime);
                                break;
                            case "N":
                                kol.DataType = typeof(Decimal);
                                formatDecimal = DajFormatFunkcjiDecimal(fun.NrFunkcji);
                                break;
                            default:
                                kol.DataType = typeof(String);
                                break;
                        }

                        // The function number tag is what WypelnijFunkcjeWgDanychWTabeliWiekowania
                        // and DajKolumnyKtoreMoznaSumowacDodatkoweSumy read, so a column without
                        // it is never filled or summed.
                        kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczKolumnaFunkcji, fun.NrFunkcji);
                        if (formatDecimal != null)
                        {
                            kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczFormatLiczby, formatDecimal);
                        }
                        tabWiekowanie.Columns.Add(kol);
                    }
                    else
                    {
                        // With three intervals, function 320 yields Fun320|0, Fun320|1 and
                        // Fun320|2; an empty interval list yields no column for that function at
                        // all.
                        for (int i = 0; i < okresy.Length; i++)
                        {
                            DataColumn kol = new DataColumn();
                            kol.ColumnName = DajNazweKolumnyFunkcji(fun.NrFunkcji, i);

                            String formatDecimal = null;
                            switch (fun.TypKol)
                            {
                                case "D":
                                    kol.DataType = typeof(DateTime);
                                    break;
                                case "N":
                                    kol.DataType = typeof(Decimal);
                                    formatDecimal = DajFormatFunkcjiDecimal(fun.NrFunkcji);
                                    break;
                                default:
                                    kol.DataType = typeof(String);
                                    break;
                            }

                            kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczKolumnaFunkcji, fun.NrFunkcji);
                            // The interval index tag is compared with the entry's interval index
                            // during filling, so only the column of the matching interval receives
                            // a value.
                            kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczKolumnaNrPrzedzialu, i);

                            if (formatDecimal != null)
                            {
                                kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczFormatLiczby, formatDecimal);
                            }
                            tabWiekowanie.Columns.Add(kol);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the presentation columns from a saved print template: each template column
        /// becomes one KolPrez column, or one column per interval when it shows a single
        /// per-interval function. An empty or null template name returns at once and leaves any
        /// existing presentation columns in place.
        /// </summary>
        public void UtworzKolumnyWiekowaniaWgWzorca(String wzorzecPrezentacji, bool wzorzecPrezentacjiPrywatny, DSWiekowanieRozrachunkow ds, PodzialNaOkresyWiekowaniaEnum podzial, WiekowanieOdDo[] okresyNieterminowe, WiekowanieOdDo[] okresyTerminowe)
        {
            if (String.IsNullOrEmpty(wzorzecPrezentacji))
            {
                return;
            }
            DataTable tabWiekowanie = ds.WIEKOWANIE;

            // The columns are copied into an array first because removing from the collection
            // while enumerating it directly would throw.
            foreach (DataColumn col in tabWiekowanie.Columns.Cast<DataColumn>().ToArray())
            {
                if (col.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaDynamiczna))
                {
                    tabWiekowanie.Columns.Remove(col);
                }
            }

            CntrlZarzadzanieRaportami cntrl = new CntrlZarzadzanieRaportami(upr, okres);
            DSWzorceWydrukowRozr dsWzorzec = new DSWzorceWydrukowRozr();
            // Loads the template definition for the given name, its private flag and the aging
            // kind into a new dataset.
            cntrl.DajDefinicjeWzorcaWydrukowRozr(wzorzecPrezentacji, wzorzecPrezentacjiPrywatny, RodzajRozrWiekowanie, dsWzorzec);

            // GroupBy keeps groups in the order their first row appears in the loaded table, not
            // sorted by NrKolWyd; within a group rows are ordered by NrWierszaWyd, which is the
            // order their values are later joined.
            var wzorzecGrupyPoNumerze = dsWzorzec.FKRozrachunkiWzorceSzablony.Cast<DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyRow>().GroupBy(f => f.NrKolWyd).Select(grupaFun => new { NrKolWyd = grupaFun.Key, Wiersze = grupaFun.OrderBy(w => w.NrWierszaWyd) });
            String prefixKolumn = "KolPrez";

            // Counter for KolPrez names; it restarts at 0 on each call, which works because
            // earlier presentation columns were removed above.
            int licznikObiektowDynamicznych = 0;
            foreach (var grupa in wzorzecGrupyPoNumerze)
            {
                Int32 licznikWierszyWKolumnie = grupa.Wiersze.Count();

                Type typKolumny;
                string formatDecimal = null;
                // Only a single-row template column keeps the function's own type; several rows
                // are joined into text, so their column is a String.
                if (licznikWierszyWKolumnie == 1)
                {
                    switch (grupa.Wiersze.First().TypKol)
                    {
                        case "D":
                            typKolumny = typeof(DateTime);
                            break;
                        case "N":
                            typKolumny = typeof(Decimal);
                            formatDecimal = DajFormatFunkcjiDecimal(grupa.Wiersze.First().NrFunkcji);
                            break;
                        default:
                            typKolumny = typeof(String);
                            break;
                    }
                }
                else
                {
                    //Ciąg połączonych dane wyłącznie tekstowe
                    typKolumny = typeof(String);
                }

                // Per-interval treatment also needs a single row; a multi-row column containing
                // such a function still gets just one text column.
                bool czyFunkcjaZWykresem = false;
                WiekowanieOdDo[] okresy = null;
                if (licznikWierszyWKolumnie == 1)
                {
                    Int16 nrFunkcji = grupa.Wiersze.First().NrFunkcji;
                    if (CzyFunkcjaWPrzedzialachNieterminowych(RodzajRozrWiekowanie, nrFunkcji))
                    {
                        czyFunkcjaZWykresem = true;
                        okresy = okresyNieterminowe;
                    }
                    else if (CzyFunkcjaWPrzedzialachTerminowych(RodzajRozrWiekowanie, nrFunkcji))
                    {
                        czyFunkcjaZWykresem = true;
                        okresy = okresyTerminowe;
                    }
                }

                if (!czyFunkcjaZWykresem)
                {
                    // Short header: each row's two report-name parts joined by a newline and
                    // trimmed, then rows joined by newlines; the full header joins the function
                    // names instead.
                    var tekst_NzRaport = String.Join(Environment.NewLine, grupa.Wiersze.Select(w => (w.RozrFunNzRaport1 + Environment.NewLine + w.RozrFunNzRaport2).Trim()));
                    var tekst_NzFunkcja = String.Join(Environment.NewLine, grupa.Wiersze.Select(w => w.RozrFunFunkcjaNz));

                    DataColumn kol = new DataColumn();
                    // Name, type and tags are set before adding, since the later steps find these
                    // columns only by their KluczKolumnaDynamiczna and KluczFunkcje tags.
                    kol.ColumnName = prefixKolumn + licznikObiektowDynamicznych;
                    licznikObiektowDynamicznych++;

                    kol.DataType = typKolumny;
                    kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczKolumnaDynamiczna, true);
                    kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczKolumnaNazwa, tekst_NzRaport);
                    kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczKolumnaNazwaPelna, tekst_NzFunkcja);
                    // The function list stored here is what PrzepiszWartosciDoKolumnZWzorca uses
                    // to find source columns named Fun plus each number.
                    kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczFunkcje, grupa.Wiersze.Select(w => w.NrFunkcji).ToArray());
                    if (formatDecimal != null)
                    {
                        kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczFormatLiczby, formatDecimal);
                    }
                    tabWiekowanie.Columns.Add(kol);
                }
                else
                {
                    DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyRow tylkoWiersz = grupa.Wiersze.First();

                    // One column per interval; the header shows the split and bounds, for example
                    // "dni: 1 - 30", or ">= 91" for an open interval.
                    for (int iDoOkresow = 0; iDoOkresow < okresy.Length; iDoOkresow++)
                    {
                        WiekowanieOdDo przedzial = okresy[iDoOkresow];

                        string typPodzialuNazwa;
                        switch (podzial)
                        {
                            case PodzialNaOkresyWiekowaniaEnum.Dni:
                                typPodzialuNazwa = "dni";
                                break;
                            case PodzialNaOkresyWiekowaniaEnum.Miesiace:
                                typPodzialuNazwa = "m-ce";
                                break;
                            default:
                                typPodzialuNazwa = "?";
                                break;
                        }

                        String napisOkresu = tylkoWiersz.RozrFunNzRaport1 + Environment.NewLine + typPodzialuNazwa + ": ";
                        if (przedzial.WartoscDo != null)
                        {
                            napisOkresu += przedzial.WartoscOd + " - " + przedzial.WartoscDo;
                        }
                        else
                        {
                            napisOkresu += ">= " + przedzial.WartoscOd;
                        }

                        DataColumn kol = new DataColumn();
                        kol.ColumnName = prefixKolumn + licznikObiektowDynamicznych;
                        licznikObiektowDynamicznych++;

                        kol.DataType = typKolumny;
                        kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczKolumnaDynamiczna, true);
                        kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczKolumnaNazwa, napisOkresu);
                        kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczKolumnaNazwaPelna, napisOkresu);
                        kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczFunkcje, grupa.Wiersze.Select(w => w.NrFunkcji).ToArray());
                        // The interval index makes PrzepiszWartosciDoKolumnZWzorca copy only from
                        // the matching Fun column, e.g. Fun320|1 for index 1.
                        kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczKolumnaNrPrzedzialu, iDoOkresow);
                        if (formatDecimal != null)
                        {
                            kol.ExtendedProperties.Add(DSWiekowanieRozrachunkow.KluczFormatLiczby, formatDecimal);
                        }
                        tabWiekowanie.Columns.Add(kol);
                    }
                }
            }

            // Reordering runs after all columns exist, because it groups neighbouring per-interval
            // columns by position.
            ZmienKolejnoscKolumnPrezentacji(ds);
        }

        /// <summary>
        /// Renames headers of presentation columns that show function 330 or 430 alone; columns
        /// showing several functions keep their names.
        /// </summary>
        internal void PodmienNazwyKolumnPrezentacjiWplywyWydatki(DSWiekowanieRozrachunkow ds)
        {
            foreach (DataColumn kol in ds.WIEKOWANIE.Columns)
            {
                if (kol.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaDynamiczna))
                {
                    // The as cast gives null for a column without a function list, which is
                    // skipped.
                    short[] funkcja = kol.ExtendedProperties[DSWiekowanieRozrachunkow.KluczFunkcje] as short[];
                    if (funkcja != null && funkcja.Length == 1)   // dla % jest funkcja ma wiele zakresów
                    {
                        const short sNalezne = 330;
                        const short sZobowiazania = 430;

                        if (funkcja[0] == sNalezne)
                        {
                            kol.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNazwa] = "Przewidywane wpływy";
                            kol.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNazwaPelna] = "Przewidywane wpływy";
                        }
                        else if (funkcja[0] == sZobowiazania)
                        {
                            kol.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNazwa] = "Przewidywane wydatki";
                            kol.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNazwaPelna] = "Przewidywane wydatki";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Obecnie najprostszy algorytm
        /// </summary>
        public void ZmienKolejnoscKolumnPrezentacji(DSWiekowanieRozrachunkow ds)
        {
            // Reorders columns so each run of per-interval columns of the same kind is interleaved
            // by interval. Worked example, two functions and three intervals:
            // 320|0,320|1,320|2,322|0,322|1,322|2 becomes 320|0,322|0,320|1,322|1,320|2,322|2.
            // Other columns keep their places.
            DataTable tabWiekowanie = ds.WIEKOWANIE;

            // nowaKolejnosc[source index] holds the target index of each column; it is filled run
            // by run while scanning.
            int[] nowaKolejnosc = new int[tabWiekowanie.Columns.Count];
            int poprzedniTyp = 0; //0 - wszystko inne, 1 - naleznosci niaterminowe, 2 zobowiazania niaterminowe, 3 naleznosci terminowe, 4 zobowiazania terminowe
            Int16 poprzedniaFunkcja = 0;
            int aktualnaWielkoscPodgrupy = 0; //wielkość podgrupy tj grupy z tym sami typem i innym numerem funkcji
            // Start index of the run not yet placed; each finished run is written from here up to
            // the current column.
            int poprzedniIUkladanyIndex = 0;
            for (int i = 0; i <= tabWiekowanie.Columns.Count; i++) //celowy idxOutOfRange na końcu, aby ułożyć resztę kolumn
            {
                int typKolumnyAktualnej = 0;
                short funkcjaAktualna = 0;
                // At the extra final index there is no column, so the kind stays 0 and the last
                // run is closed.
                if (i < tabWiekowanie.Columns.Count)
                {
                    DataColumn kolAktualna = tabWiekowanie.Columns[i];
                    if (!kolAktualna.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaDynamiczna))
                    {
                        typKolumnyAktualnej = 0;
                    }
                    else
                    {
                        // A presentation column with several functions holds joined text and
                        // counts as kind 0, like data columns without the presentation tag.
                        short[] funkcje = (short[])kolAktualna.ExtendedProperties[DSWiekowanieRozrachunkow.KluczFunkcje];
                        if (funkcje.Length > 1)
                        {
                            typKolumnyAktualnej = 0;
                        }
                        else
                        {
                            funkcjaAktualna = funkcje[0];

                            if (CzyFunkcjaWPrzedzialachNieterminowych(RodzajRozrWiekowanie, funkcjaAktualna))
                            {
                                if (CzyFunkcjaNaleznosci(RodzajRozrWiekowanie, funkcjaAktualna))
                                {
                                    typKolumnyAktualnej = 1;
                                }
                                else if (CzyFunkcjaZobowiazan(RodzajRozrWiekowanie, funkcjaAktualna))
                                {
                                    typKolumnyAktualnej = 2;
                                }
                            }
                            else if (CzyFunkcjaWPrzedzialachTerminowych(RodzajRozrWiekowanie, funkcjaAktualna))
                            {
                                if (CzyFunkcjaNaleznosci(RodzajRozrWiekowanie, funkcjaAktualna))
                                {
                                    typKolumnyAktualnej = 3;
                                }
                                else if (CzyFunkcjaZobowiazan(RodzajRozrWiekowanie, funkcjaAktualna))
                                {
                                    typKolumnyAktualnej = 4;
                                }
                            }
                        }
                    }
                }

                // A run closes when the current column is kind 0 or differs in kind from the
                // previous one; a kind 0 column forms a run of its own of length one.
                if (i > 0)
                {
                    if (typKolumnyAktualnej == 0 || typKolumnyAktualnej != poprzedniTyp)
                    {
                        //Grupa została skończona, rozkładamy ją tak aby najpierw były zaw kol dla danego typu w danym przedziale, potem dla drugiego typu w danym przedziale itd.
                        int liczbaFunkcji = (i - poprzedniIUkladanyIndex) / aktualnaWielkoscPodgrupy; //liczba różnych funkcji (typu P% A% Z% P$ Z$)

                        // With run start s, three intervals and two functions, interval g of
                        // function f is taken from s + g + f·3 and written to consecutive targets,
                        // which gives the interleaving above.
                        int indexOd = poprzedniIUkladanyIndex;
                        for (int grupa = 0; grupa < liczbaFunkcji; grupa++)
                        {
                            for (int ktoraFunkcja = 0; ktoraFunkcja < aktualnaWielkoscPodgrupy; ktoraFunkcja++)
                            {
                                // The integer division assumes every function in the run has the
                                // same number of columns; this holds because all functions of one
                                // kind take their columns from the same interval list.
                                int indexZrodlowy = poprzedniIUkladanyIndex + grupa + ktoraFunkcja * liczbaFunkcji;
                                nowaKolejnosc[indexZrodlowy] = indexOd; //przesuwamy do nowej lokacji
                                indexOd++;
                            }
                        }
                        // The next run starts at the current column.
                        poprzedniIUkladanyIndex = i;
                    }
                }

                // The function count of a run grows only when the function number changes inside a
                // run of the same nonzero kind; any other case starts a new count of 1, so the
                // divisor is never 0.
                if (typKolumnyAktualnej != 0 && poprzedniTyp != 0 && typKolumnyAktualnej == poprzedniTyp)
                {
                    if (poprzedniaFunkcja != funkcjaAktualna)
                    {
                        aktualnaWielkoscPodgrupy++;
                    }
                }
                else
                {
                    aktualnaWielkoscPodgrupy = 1;
                }

                poprzedniaFunkcja = funkcjaAktualna;
                poprzedniTyp = typKolumnyAktualnej;
            }

            // Pairs of source and target index are applied in ascending target order; SetOrdinal
            // then puts each column at its final position without disturbing those already placed
            // before it.
            List<Tuple<int, int>> zTego = new List<Tuple<int, int>>();
            for (int iTabKolKtoraPrzemiescic = 0; iTabKolKtoraPrzemiescic < nowaKolejnosc.Length; iTabKolKtoraPrzemiescic++)
            {
                zTego.Add(new Tuple<int, int>(iTabKolKtoraPrzemiescic, nowaKolejnosc[iTabKolKtoraPrzemiescic]));
            }
            // Columns are captured by their original positions first, since SetOrdinal shifts
            // indexes in the live collection.
            DataColumn[] kolumny = tabWiekowanie.Columns.Cast<DataColumn>().ToArray();
            foreach (Tuple<int, int> przesuniecie in zTego.OrderBy(t => t.Item2))
            {
                kolumny[przesuniecie.Item1].SetOrdinal(przesuniecie.Item2);
            }
        }

        /// <summary>
        /// Name of a single function column, e.g. Fun310; every lookup by name in this class
        /// depends on this form.
        /// </summary>
        public string DajNazweKolumnyFunkcji(Int16 nrFunkcji)
        {
            return "Fun" + nrFunkcji.ToString();
        }

        /// <summary>
        /// Name of a per-interval column, e.g. Fun320|2 for the third interval.
        /// </summary>
        public string DajNazweKolumnyFunkcji(Int16 nrFunkcji, Int32 indexPrzedzialuWiekowania)
        {
            return "Fun" + nrFunkcji.ToString() + "|" + indexPrzedzialuWiekowania;
        }

        /// <summary>
        /// Returns true and keeps sortString when the helper accepts it against the template's sort
        /// columns; otherwise replaces it with the sort string built from all template columns and
        /// returns false.
        /// </summary>
        public Boolean SprawdzIPoprawSortStringWgWzorcaPrezentacji(String wzorzecPrezentacji, Boolean wzorzecPrezentacjiPrywatny, ref String sortString)
        {
            KolumnaSortowania[] kolumnySortowaniaWzorca = DajKolumnyWzorcaJakoKolumnySort(wzorzecPrezentacji, wzorzecPrezentacjiPrywatny);

            Boolean poprawiony = SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, kolumnySortowaniaWzorca);
            if (poprawiony)
            {
                return true;
            }
            else
            {
                sortString = SortZlozonyNarzedzia.DajSortStringBindingSource(kolumnySortowaniaWzorca);
                return false;
            }
        }

        /// <summary>
        /// Builds the presentation columns into a throwaway dataset only to learn which functions
        /// the template uses. With empty interval lists, per-interval functions create no columns
        /// and so never appear in the result.
        /// </summary>
        public KolumnaSortowania[] DajKolumnyWzorcaJakoKolumnySort(String wzorzecPrezentacji, bool wzorzecPrezentacjiPrywatny)
        {
            DSWiekowanieRozrachunkow ds = new DSWiekowanieRozrachunkow();
            UtworzKolumnyWiekowaniaWgWzorca(wzorzecPrezentacji, wzorzecPrezentacjiPrywatny, ds, PodzialNaOkresyWiekowaniaEnum.Dni, new WiekowanieOdDo[0], new WiekowanieOdDo[0]);
            KolumnaSortowania[] kolumnySortowaniaWzorca = DajKolumnyWzorcaJakoKolumnySort(ds);

            return kolumnySortowaniaWzorca;
        }

        /// <summary>
        /// Maps each function used by the dataset's presentation columns to a sort column named Fun
        /// plus the number, with the registry's function name for display. The result follows first
        /// use across columns; functions missing from the ordering registry are left out.
        /// </summary>
        public KolumnaSortowania[] DajKolumnyWzorcaJakoKolumnySort(DSWiekowanieRozrachunkow ds)
        {
            CntrlZarzadzanieRaportami cntrl = new CntrlZarzadzanieRaportami(upr, okres);
            DSUporzadkowanieRozr dsUporzadkowanieRozr = new DSUporzadkowanieRozr();
            cntrl.DajRozrFunkcjeDoUporzadkowania(RodzajRozrWiekowanie, dsUporzadkowanieRozr.FKRozrachunkiFunkcje);

            List<KolumnaSortowania> kolumnySortowaniaWzorca = new List<KolumnaSortowania>();
            var wykorzystaneFunkcje = DajWykorzystaneFunkcje(ds);
            for (int i = 0; i < wykorzystaneFunkcje.Length; i++)
            {
                var funkcja = wykorzystaneFunkcje[i];
                // The registry is searched per function with a linear FirstOrDefault; the first
                // row of the aging kind with that number is used.
                DSUporzadkowanieRozr.FKRozrachunkiFunkcjeRow nazwyFunkcji = dsUporzadkowanieRozr.FKRozrachunkiFunkcje.FirstOrDefault(f => f.WzrRozrRodz == RodzajRozrWiekowanie && f.NrFunkcji == funkcja);
                if (nazwyFunkcji != null)
                {
                    kolumnySortowaniaWzorca.Add(new KolumnaSortowania() {Nazwa = DajNazweKolumnyFunkcji(nazwyFunkcji.NrFunkcji), WyswietlanaNazwa = nazwyFunkcji.RozrFunFunkcjaNz});
                }
            }
            return kolumnySortowaniaWzorca.ToArray();
        }

        /// <summary>
        /// Same mapping as DajKolumnyWzorcaJakoKolumnySort, but the names come from the registry
        /// list of functions used for aggregation, so only those functions become grouping columns
        /// for totals.
        /// </summary>
        public KolumnaSortowania[] DajKolumnyWzorcaJakoKolumnySortTylkoAgregatyDoSum(DSWiekowanieRozrachunkow ds)
        {
            CntrlZarzadzanieRaportami cntrl = new CntrlZarzadzanieRaportami(upr, okres);
            DSUporzadkowanieRozr dsUporzadkowanieRozr = new DSUporzadkowanieRozr();
            cntrl.DajRozrFunkcjeWiekowanieDoAgregacji(dsUporzadkowanieRozr.FKRozrachunkiFunkcje);

            List<KolumnaSortowania> kolumnySortowaniaWzorca = new List<KolumnaSortowania>();
            var wykorzystaneFunkcje = DajWykorzystaneFunkcje(ds);
            for (int i = 0; i < wykorzystaneFunkcje.Length; i++)
            {
                var funkcja = wykorzystaneFunkcje[i];
                DSUporzadkowanieRozr.FKRozrachunkiFunkcjeRow nazwyFunkcji = dsUporzadkowanieRozr.FKRozrachunkiFunkcje.FirstOrDefault(f => f.WzrRozrRodz == RodzajRozrWiekowanie && f.NrFunkcji == funkcja);
                if (nazwyFunkcji != null)
                {
                    kolumnySortowaniaWzorca.Add(new KolumnaSortowania() {Nazwa = DajNazweKolumnyFunkcji(nazwyFunkcji.NrFunkcji), WyswietlanaNazwa = nazwyFunkcji.RozrFunFunkcjaNz});
                }
            }
            return kolumnySortowaniaWzorca.ToArray();
        }

        /// <summary>
        /// Names of Decimal function columns whose number is in the summable registry, and when
        /// tylkoWykorzystaneWeWzorcu is true also used by the template. Presentation columns lack
        /// the function tag and are never returned.
        /// </summary>
        public String[] DajKolumnyKtoreMoznaSumowacDodatkoweSumy(DSWiekowanieRozrachunkow ds, Boolean tylkoWykorzystaneWeWzorcu)
        {
            var typeofDecimal = typeof(Decimal);
            DSUporzadkowanieRozr dsUporzadkowanieRozr = new DSUporzadkowanieRozr();
            FKRozrachunkiFunkcje.DajFunkcjeDoSumowania(RodzajRozrWiekowanie, dsUporzadkowanieRozr.FKRozrachunkiFunkcje);
            var funkcjeDoSumowania =
                dsUporzadkowanieRozr.FKRozrachunkiFunkcje.Cast<DSUporzadkowanieRozr.FKRozrachunkiFunkcjeRow>().Select(f => f.NrFunkcji).ToArray();
            // Both number arrays are sorted because Array.BinarySearch below is only meaningful on
            // sorted input.
            Array.Sort(funkcjeDoSumowania);

            var funkcjeWykorzystane = DajWykorzystaneFunkcje(ds);
            Array.Sort(funkcjeWykorzystane);

            // Per-interval columns share their function's number, so Fun320|0, Fun320|1 and so on
            // all pass or fail together.
            String[] kolumnyDoSumowania = ds.WIEKOWANIE.Columns.Cast<DataColumn>()
                .Where(k => k.DataType == typeofDecimal && k.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaFunkcji))
                .Select(k => new {k, funkcjaKolumny = (short) k.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaFunkcji]})
                .Where(a => Array.BinarySearch(funkcjeDoSumowania, a.funkcjaKolumny) >= 0 && (!tylkoWykorzystaneWeWzorcu || Array.BinarySearch(funkcjeWykorzystane, a.funkcjaKolumny) >= 0))
                .Select(a => a.k.ColumnName).ToArray();
            return kolumnyDoSumowania;
        }


        /// <summary>
        /// Loads the entries of the period into dsKartotekaRozl.DaneDoKartoteki. Missing parameters
        /// fall back to the period start, today and the period end.
        /// </summary>
        public void DajDaneWiekowanieRozrachunkow(ParametryRozr parametryKartotekiRozr, string syWalRozl, string[] syRozrachTran,
            DSKartotekiRozr dsKartotekaRozl)
        {
            DSKartotekiRozr dsFKRozrachunkiRDekret = new DSKartotekiRozr();

            CntrlKartotekiRozr cntrlRozrachunki = new CntrlKartotekiRozr(upr, okres);

            // Year-month bounds are completed only when the date kind is RokMiesiac; otherwise
            // they are passed on as given, possibly null.
            RokMiesiac? rokMiesOd = parametryKartotekiRozr.RokMiesiacOd;
            RokMiesiac? rokMiesDo = parametryKartotekiRozr.RokMiesiacDo;
            if (parametryKartotekiRozr.RodzajDat == RodzajDatRozrEnum.RokMiesiac)
            {
                cntrlRozrachunki.DajDomyslneWartosciRokMiesiacOdiRokMiesiacDoJezeliNull(ref rokMiesOd, ref rokMiesDo);
            }

            // Document statuses are converted to their codes before the data call.
            var parametryRozrStatusDok = parametryKartotekiRozr.StatusDokumentow.Select(s => s.DajKod()).ToArray();

            FKRDekrety.DajRDekretyDoKartotekiRozrDlaWiekowania(okres.okresO, parametryKartotekiRozr.OkresOd ?? okres.dataOd,
                parametryKartotekiRozr.StanNaDzien ?? DateTime.Today, parametryKartotekiRozr.RodzajDat, parametryKartotekiRozr.OkresDo ?? okres.dataDo, rokMiesOd,
                rokMiesDo, parametryKartotekiRozr.WzorzecSelekcji, parametryKartotekiRozr.StatusRozliczenia, parametryRozrStatusDok, syWalRozl,
                syRozrachTran, dsKartotekaRozl.DaneDoKartoteki);
        }

        /// <summary>
        /// Recomputes the report from loaded entries: builds optional account, document and object
        /// filters, converts intervals to date ranges, fills one row per matching entry and adds
        /// totals. Any invalid interval throws before the table is touched.
        /// </summary>
        public void OdswiezWartosciZDanych(ParametryRozr parametryKartotekiRozr, string sortUzytkownika, DateTime wiekowanieNaDzien, PodzialNaOkresyWiekowaniaEnum podzialNaOkresy, WiekowanieOdDo[] okresyNieterminowe, WiekowanieOdDo[] okresyTerminowe, DSKartotekiRozr dsDane,
            DSWiekowanieRozrachunkow ds, bool czyWalutaPLNPrzeliczeniowa, bool wyczyscTabeleWartosci)
        {

            // Stays null when no account filter applies, which means every account passes.
            String[] wybrKontaPasujaca = null;
            if (parametryKartotekiRozr.WyborKontMetoda != null)
            {
                // A filter applies when its method is WgDefinicji, or when it is the enum's
                // default value and an entered definition is not empty.
                if (parametryKartotekiRozr.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji || (parametryKartotekiRozr.WyborKontMetoda.Value == default(WyborKontMetodaEnum) && parametryKartotekiRozr.WyborKontWprowadzanyDefinicja != null && parametryKartotekiRozr.WyborKontWprowadzanyDefinicja.Length > 0))
                {
                    var cntrl = new CntrlZarzadzanieRaportami(upr, okres);
                    DSWybKont dsWybKont = new DSWybKont();
                    if (parametryKartotekiRozr.WyborKontMetoda != null)
                    {
                        // A saved definition is read by symbol, with the user's login when it is
                        // private; otherwise the entered definition text is expanded.
                        if (parametryKartotekiRozr.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji)
                        {
                            cntrl.DajKontaWgDefinicji(okres.okresO, parametryKartotekiRozr.WyborKontSymbol, parametryKartotekiRozr.WyborKontSymbolPrywatny ? upr.Login : String.Empty, null, dsWybKont.FKWyborKontRozwiniecie);
                        }
                        else
                        {
                            cntrl.DajKontaWgDefinicji(okres.okresO, parametryKartotekiRozr.WyborKontWprowadzanyDefinicja, null, dsWybKont.FKWyborKontRozwiniecie);
                        }
                    }
                    else
                    {
                        cntrl.DajKontaWgDefinicji(okres.okresO, parametryKartotekiRozr.WyborKontWprowadzanyDefinicja, null, dsWybKont.FKWyborKontRozwiniecie);
                    }
                    // Only expanded rows with an account marked as coming from the definition are
                    // kept; duplicates go and the list is sorted with the default comparer, the
                    // same one BinarySearch uses.
                    wybrKontaPasujaca = dsWybKont.FKWyborKontRozwiniecie.Where(k => !k.IsKontoTPKNull() && !k.IsZDefinicjiNull() && k.ZDefinicji).Select(k => k.KontoTPK).Distinct().ToArray();
                    Array.Sort(wybrKontaPasujaca);
                }
            }

            // Document filter: stays null when not used; otherwise the matching document keys are
            // loaded for lookup by period, year, month and number.
            DSWybDok dsWybDok = null;
            if (parametryKartotekiRozr.WyborDokMetoda != null)
            {
                if (parametryKartotekiRozr.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji || (parametryKartotekiRozr.WyborDokMetoda.Value == default(WyborDokumentowMetodaEnum) && parametryKartotekiRozr.WyborDokWprowadzanyDefinicja != null && parametryKartotekiRozr.WyborDokWprowadzanyDefinicja.Length > 0))
                {
                    dsWybDok = new DSWybDok();
                    var cntrl = new CntrlZarzadzanieRaportami(upr, okres);
                    if (parametryKartotekiRozr.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji)
                    {
                        cntrl.DajDokumentyWgDefinicji(okres.okresO, parametryKartotekiRozr.WyborDokSymbol, parametryKartotekiRozr.WyborDokSymbolPrywatny, true, dsWybDok.WyborDok);
                    }
                    else
                    {
                        cntrl.DajDokumentyWgDefinicji(okres.okresO, parametryKartotekiRozr.WyborDokWprowadzanyDefinicja, true, dsWybDok.WyborDok);
                    }
                }
            }

            // Object filter: stays null when not used; otherwise pairs of dictionary symbol and
            // analytic value are loaded for lookup.
            DSWyborObEw dsObEw = null;
            if (parametryKartotekiRozr.WyborObEwMetoda != null)
            {
                if (parametryKartotekiRozr.WyborObEwMetoda.Value == WyborObEwMetodaEnum.WgDefinicji || (parametryKartotekiRozr.WyborObEwMetoda.Value == default(WyborObEwMetodaEnum) && parametryKartotekiRozr.WyborObEwWprowadzanyDefinicja != null && parametryKartotekiRozr.WyborObEwWprowadzanyDefinicja.Length > 0))
                {
                    dsObEw = new DSWyborObEw();
                    var cntrl = new CntrlZarzadzanieRaportami(upr, okres);
                    if (parametryKartotekiRozr.WyborObEwMetoda.Value == WyborObEwMetodaEnum.WgDefinicji)
                    {
                        cntrl.DajObEwWgDefinicji(parametryKartotekiRozr.WyborObEwSymbol, parametryKartotekiRozr.WyborObEwSymbolPrywatny, dsObEw.WyborObEw);
                    }
                    else
                    {
                        cntrl.DajObEwWgDefinicji(parametryKartotekiRozr.WyborObEwWprowadzanyDefinicja, dsObEw.WyborObEw);
                    }
                }
            }

            // Ranges are computed once per refresh with the aging date, so each entry is later
            // matched by date only.
            PrzedzialCzasu[] przedzialyNieterminowe = new PrzedzialCzasu[okresyNieterminowe.Length];
            PrzedzialCzasu[] przedzialyTerminowe = new PrzedzialCzasu[okresyTerminowe.Length];
            for (int i = 0; i < okresyNieterminowe.Length; i++)
            {
                DateTime? terminOd, terminDo;
                if (WyliczTerminyOdDo(TerminoweNieterminoweEnum.Nieterminowe, wiekowanieNaDzien, podzialNaOkresy, okresyNieterminowe[i].WartoscOd.Value,
                    okresyNieterminowe[i].WartoscDo, out terminOd, out terminDo))
                {
                    przedzialyNieterminowe[i] = new PrzedzialCzasu(terminOd, terminDo);
                }
                else
                {
                    // The message counts intervals from 1 in the order given, not sorted.
                    throw new InvalidOperationException("Niepoprawny okres do wiekowania (nieterminowe, numer: " + (i + 1) + ")");
                }
            }

            for (int i = 0; i < okresyTerminowe.Length; i++)
            {
                DateTime? terminOd, terminDo;
                if (WyliczTerminyOdDo(TerminoweNieterminoweEnum.Terminowe, wiekowanieNaDzien, podzialNaOkresy, okresyTerminowe[i].WartoscOd.Value,
                    okresyTerminowe[i].WartoscDo, out terminOd, out terminDo))
                {
                    przedzialyTerminowe[i] = new PrzedzialCzasu(terminOd, terminDo);
                }
                else
                {
                    throw new InvalidOperationException("Niepoprawny okres do wiekowania (terminowe, numer: " + (i + 1) + ")");
                }
            }

            // When clearing is off, new rows are appended to what the table already holds.
            if (wyczyscTabeleWartosci)
            {
                ds.WIEKOWANIE.Clear();
            }

            foreach (DSKartotekiRozr.DaneDoKartotekiRow daneRow in dsDane.DaneDoKartoteki)
            {
                Boolean pasuje = true;
                // Filters are tried in order and the first failure decides; an entry without a
                // dictionary symbol fails the object filter whenever that filter is set.
                if (dsWybDok != null && dsWybDok.WyborDok.FindByOkresORokMiesDowodNr(daneRow.okresO, daneRow.rok, daneRow.mies, daneRow.DowodNr) == null)
                {
                    pasuje = false;
                }
                else if (wybrKontaPasujaca != null && Array.BinarySearch(wybrKontaPasujaca, daneRow.Konto) < 0)
                {
                    pasuje = false;
                }
                else if (dsObEw != null)
                {
                    if (daneRow.IsSySlowNull() || dsObEw.WyborObEw.FindBySySlowAnalityka(daneRow.SySlow, daneRow.Analityka) == null)
                    {
                        pasuje = false;
                    }
                }
                // The match flag is written back to the source row, including false, so the loaded
                // data records which entries the report used.
                daneRow.CustPasuje = pasuje;
                if (pasuje)
                {
                    WypelnijFunkcjeWgDanychWTabeliWiekowania(daneRow, ds, czyWalutaPLNPrzeliczeniowa, parametryKartotekiRozr.RodzajDat, przedzialyNieterminowe, przedzialyTerminowe,
                        wiekowanieNaDzien);
                }
            }

            // Earlier total rows are removed and totals that are zero in all used summable columns
            // are skipped.
            ZastosujUporzadkowanieIDodatkoweSumyRozr(ds, sortUzytkownika, true, okresyNieterminowe, okresyTerminowe, true);
        }

        #endregion

        #region Metody prywatne

        /// <summary>
        /// Creates one report row for an entry: picks its reference date, decides whether it falls
        /// before the aging date and which interval holds it, then writes a value into every tagged
        /// function column. Columns whose rule does not apply stay DBNull.
        /// </summary>
        private void WypelnijFunkcjeWgDanychWTabeliWiekowania(DSKartotekiRozr.DaneDoKartotekiRow daneRow, DSWiekowanieRozrachunkow ds, Boolean czyWalutaPLNPrzeliczeniowa, RodzajDatRozrEnum rodzajDat,
            PrzedzialCzasu[] przedzialyNieterminowe, PrzedzialCzasu[] przedzialyTerminowe, DateTime wiekowanieNaDzien)
        {
            DataTable tabWiekowanie = ds.WIEKOWANIE;
            DataRow row = tabWiekowanie.NewRow();

            // Level 0 marks a detail row; total rows get a level above 0, which is how UsunSumy
            // and WyliczSumy tell them apart.
            row[ds.WIEKOWANIE.CustPoziomSumyColumn.ColumnName] = 0;
            DateTime dataRDekretu;
            // The due date is preferred; the payment date is the fallback; an entry with neither
            // stops the whole refresh with an exception naming the entry.
            if (!daneRow.IsDekretTermZaplNull())
            {
                dataRDekretu = daneRow.DekretTermZapl;
            }
            else if (!daneRow.IsDekretDtZaplatyNull())
            {
                dataRDekretu = daneRow.DekretDtZaplaty;
            }
            else
            {
                throw new InvalidOperationException("Nie można przyporządkować RDekretu do wiekowania. Brak daty DekretTerminZapl oraz DekretDtZapl dla RDekretu: " + daneRow.okresO + "/" + daneRow.rok + "/" + daneRow.mies + "/" + daneRow.DowodNr + "/" + daneRow.NrPozycjiKs + "/" + daneRow.NrDekretu + "/" + daneRow.ZStrony + "/" + daneRow.NrPozycjiRozr);
            }

            int idxPrzedzialu;
            TerminoweNieterminoweEnum rodzajWiekowania;
            // TimeSpan.Days truncates toward zero, so the date must be at least one full day
            // before the aging date to count as Nieterminowe; twelve hours earlier gives Days 0
            // and the Terminowe kind.
            if (dataRDekretu.Subtract(wiekowanieNaDzien).Days < 0)
            {
                rodzajWiekowania = TerminoweNieterminoweEnum.Nieterminowe;
                // Only the list of the chosen kind is searched; an empty list always gives -1, so
                // no per-interval column receives the value.
                idxPrzedzialu = przedzialyNieterminowe.FirstIndexOf(p => p.Zawiera(dataRDekretu));
            }
            else
            {
                rodzajWiekowania = TerminoweNieterminoweEnum.Terminowe;
                idxPrzedzialu = przedzialyTerminowe.FirstIndexOf(p => p.Zawiera(dataRDekretu));
            }
            //jeżeli brak idxPrzedzialu (-1) to wpis nie mieści się w przedziale i nie są dane są pomijane

            string rozrachTran = null;
            // The transaction code is upper-cased so the checks below can compare with "N" and "Z"
            // directly; a null code matches neither.
            if (!daneRow.IsRozrachTranNull())
            {
                rozrachTran = daneRow.RozrachTran.ToUpper();
            }

            // PLN amounts are used when the settlement currency is PLN, ignoring case, or when the
            // caller asks for everything in PLN; otherwise the currency amounts are read.
            Boolean czyWalutaSyWalRozlPLN = String.Equals(daneRow.SyWalRozl, "PLN", StringComparison.CurrentCultureIgnoreCase);
            // All amounts default to 0, so a DBNull source field counts as zero in every
            // difference below.
            Decimal dekretDodatniNominal = 0;
            Decimal dekretUjemnyNominal = 0;
            Decimal saldoDodatniNominal = 0;
            Decimal saldoUjemnyNominal = 0;
            Decimal rozliczeniaDodatnieNominal = 0;
            Decimal rozliczeniaUjemneNominal = 0;
            if (czyWalutaSyWalRozlPLN || czyWalutaPLNPrzeliczeniowa)
            {
                if (!daneRow.IsDekretPlnWNNull())
                {
                    dekretDodatniNominal = daneRow.DekretPlnWN;
                }

                if (!daneRow.IsDekretPlnMANull())
                {
                    dekretUjemnyNominal = daneRow.DekretPlnMA;
                }

                if (!daneRow.IsSaldoPlnWNNull())
                {
                    saldoDodatniNominal = daneRow.SaldoPlnWN;
                }

                if (!daneRow.IsSaldoPlnMANull())
                {
                    saldoUjemnyNominal = daneRow.SaldoPlnMA;
                }

                if (!daneRow.IsRozlPlnWNNull())
                {
                    rozliczeniaDodatnieNominal = daneRow.RozlPlnWN;
                }

                if (!daneRow.IsRozlPlnMANull())
                {
                    rozliczeniaUjemneNominal = daneRow.RozlPlnMA;
                }
            }
            else
            {
                if (!daneRow.IsDekretWalWNNull())
                {
                    dekretDodatniNominal = daneRow.DekretWalWN;
                }
                if (!daneRow.IsDekretWalMANull())
                {
                    dekretUjemnyNominal = daneRow.DekretWalMA;
                }

                if (!daneRow.IsSaldoWalWNNull())
                {
                    saldoDodatniNominal = daneRow.SaldoWalWN;
                }
                if (!daneRow.IsSaldoWalMANull())
                {
                    saldoUjemnyNominal = daneRow.SaldoWalMA;
                }

                if (!daneRow.IsRozlWalWNNull())
                {
                    rozliczeniaDodatnieNominal = daneRow.RozlWalWN;
                }
                if (!daneRow.IsRozlWalMANull())
                {
                    rozliczeniaUjemneNominal = daneRow.RozlWalMA;
                }
            }

            // Only columns tagged with a function number are filled; presentation columns are
            // filled later from these by PrzepiszWartosciDoKolumnZWzorca.
            foreach (DataColumn kolumna in tabWiekowanie.Columns)
            {
                if (kolumna.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaFunkcji))
                {
                    Int16 funkcja = (Int16)kolumna.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaFunkcji];
                    switch (funkcja)
                    {
                        // Descriptive functions copy a source field when it is not null; otherwise
                        // the cell stays DBNull.
                        case 70:
                            if (!daneRow.IsRozrachunekNull())
                            {
                                row[kolumna] = daneRow.Rozrachunek;
                            }
                            break;
                        case 80:
                            if (!daneRow.IsSyRozrachTranNull())
                            {
                                row[kolumna] = daneRow.SyRozrachTran;
                            }
                            break;
                        case 110:
                            if (!daneRow.IsKthNull())
                            {
                                row[kolumna] = daneRow.Kth;
                            }
                            break;
                        case 111:
                            if (!daneRow.IsAnalitykaNull())
                            {
                                row[kolumna] = daneRow.Analityka;
                            }
                            break;
                        case 120:
                            if (!daneRow.IsNzKthNull())
                            {
                                row[kolumna] = daneRow.NzKth;
                            }
                            break;
                        case 121:
                            if (!daneRow.IsNzPelnaKthNull())
                            {
                                row[kolumna] = daneRow.NzPelnaKth;
                            }
                            break;
                        // Joins the counterparty code and name with a single space, leaving out
                        // whichever is missing; both missing gives an empty string, not DBNull.
                        case 122:
                            {
                                String nzKth = "";

                                if (!daneRow.IsKthNull())
                                {
                                    nzKth += daneRow.Kth;
                                }
                                if (!daneRow.IsNzKthNull())
                                {
                                    if (nzKth.Length > 0)
                                    {
                                        nzKth += " ";
                                    }
                                    nzKth += daneRow.NzKth;
                                }
                                row[kolumna] = nzKth;
                            }
                            break;
                        // Joins the analytic value and the counterparty name the same way as
                        // function 122.
                        case 123:
                            {
                                String nzAnal = "";

                                if (!daneRow.IsAnalitykaNull())
                                {
                                    nzAnal += daneRow.Analityka;
                                }

                                if (!daneRow.IsNzKthNull())
                                {
                                    if (nzAnal.Length > 0)
                                    {
                                        nzAnal += " ";
                                    }
                                    nzAnal += daneRow.NzKth;
                                }
                                row[kolumna] = nzAnal;
                            }
                            break;
                        case 125:
                            if (!daneRow.IsNipKthNull())
                            {
                                row[kolumna] = daneRow.NipKth;
                            }
                            break;
                        case 129:
                            if (!daneRow.IsAdresKthNull())
                            {
                                row[kolumna] = daneRow.AdresKth;
                            }
                            break;
                        case 130:
                            if (!daneRow.IsKredytNaleznosciNull())
                            {
                                row[kolumna] = daneRow.KredytNaleznosci;
                            }
                            break;
                        case 140:
                            if (!daneRow.IsIleDniNaleznosciNull())
                            {
                                row[kolumna] = daneRow.IleDniNaleznosci;
                            }
                            break;
                        case 150:
                            if (!daneRow.IsKredytZobowiazanNull())
                            {
                                row[kolumna] = daneRow.KredytZobowiazan;
                            }
                            break;
                        case 160:
                            if (!daneRow.IsIleDniZobowiazanNull())
                            {
                                row[kolumna] = daneRow.IleDniZobowiazan;
                            }
                            break;
                        // Settlement currency is copied without a null check.
                        case 290:
                            row[kolumna] = daneRow.SyWalRozl;
                            break;
                        // For "N" entries amounts are debit minus credit: with balance debit 100
                        // and credit 30, function 310 gets 70. Entries of other codes leave these
                        // columns empty.
                        case 301:
                            if (rozrachTran == "N")
                            {
                                row[kolumna] = dekretDodatniNominal - dekretUjemnyNominal;
                            }
                            break;
                        case 310:
                            if (rozrachTran == "N")
                            {
                                row[kolumna] = saldoDodatniNominal - saldoUjemnyNominal;
                            }
                            break;
                        // Count-style functions write 1 when the balance is not zero; summing them
                        // over a group counts entries with a balance.
                        case 311:
                            if (rozrachTran == "N" && (saldoDodatniNominal - saldoUjemnyNominal) != 0)
                            {
                                row[kolumna] = 1;
                            }
                            break;
                        // Like 310, but only for entries in the Nieterminowe kind.
                        case 315:
                            if (rozrachTran == "N" && rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe)
                            {
                                row[kolumna] = saldoDodatniNominal - saldoUjemnyNominal;
                            }
                            break;
                        case 316:
                            if (rozrachTran == "N" && rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe && (saldoDodatniNominal - saldoUjemnyNominal) != 0)
                            {
                                row[kolumna] = 1;
                            }
                            break;
                        // Writes the balance only into the column whose interval index equals the
                        // entry's interval; the other interval columns of 320 stay empty.
                        case 320: //nieterminowe, każdy okres 
                            if (rozrachTran == "N" && rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe)
                            {
                                Int32 idxKolumny = (Int32)kolumna.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNrPrzedzialu];
                                if (idxPrzedzialu == idxKolumny)
                                {
                                    row[kolumna] = saldoDodatniNominal - saldoUjemnyNominal;
                                }
                            }
                            break;
                        case 321: //nieterminowe, każdy okres 
                            if (rozrachTran == "N" && rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe && (saldoDodatniNominal - saldoUjemnyNominal) != 0)
                            {
                                Int32 idxKolumny = (Int32)kolumna.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNrPrzedzialu];
                                if (idxPrzedzialu == idxKolumny)
                                {
                                    row[kolumna] = +1;
                                }
                            }
                            break;
                        // Like 315, but for entries in the Terminowe kind.
                        case 325:
                            if (rozrachTran == "N" && rodzajWiekowania == TerminoweNieterminoweEnum.Terminowe)
                            {
                                row[kolumna] = saldoDodatniNominal - saldoUjemnyNominal;
                            }
                            break;
                        case 326:
                            if (rozrachTran == "N" && rodzajWiekowania == TerminoweNieterminoweEnum.Terminowe && (saldoDodatniNominal - saldoUjemnyNominal) != 0)
                            {
                                row[kolumna] = 1;
                            }
                            break;
                        case 330: //terminowe, każdy okres 
                            if (rozrachTran == "N" && rodzajWiekowania == TerminoweNieterminoweEnum.Terminowe)
                            {
                                Int32 idxKolumny = (Int32)kolumna.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNrPrzedzialu];
                                if (idxPrzedzialu == idxKolumny)
                                {
                                    row[kolumna] = saldoDodatniNominal - saldoUjemnyNominal;
                                }
                            }
                            break;
                        case 331: //terminowe, każdy okres 
                            if (rozrachTran == "N" && rodzajWiekowania == TerminoweNieterminoweEnum.Terminowe && (saldoDodatniNominal - saldoUjemnyNominal) != 0)
                            {
                                Int32 idxKolumny = (Int32)kolumna.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNrPrzedzialu];
                                if (idxPrzedzialu == idxKolumny)
                                {
                                    row[kolumna] = +1;
                                }
                            }
                            break;
                        // For entries whose code is neither "Z" nor "N", including null, a credit
                        // excess is written as a positive amount: credit 80 and debit 20 give 60.
                        case 345:
                            if (rozrachTran != "Z" && rozrachTran != "N" && (saldoUjemnyNominal - saldoDodatniNominal) > 0)
                            {
                                row[kolumna] = saldoUjemnyNominal - saldoDodatniNominal;
                            }
                            break;
                        // Combines the two cases above: the "N" balance minus the positive credit
                        // excess of other codes. An "N" entry with balance 70 writes 70; an entry
                        // of another code with excess 60 writes −60.
                        case 350:
                            {
                                Decimal zaplaty = 0;
                                if (rozrachTran == "N")
                                {
                                    zaplaty = saldoDodatniNominal - saldoUjemnyNominal;
                                }

                                Decimal przetermBezZaplaty = 0;
                                if (rozrachTran != "Z" && rozrachTran != "N" && (saldoUjemnyNominal - saldoDodatniNominal) > 0)
                                {
                                    przetermBezZaplaty = saldoUjemnyNominal - saldoDodatniNominal;
                                }
                                row[kolumna] = zaplaty - przetermBezZaplaty;
                            }
                            break;
                        // Liability functions flip the sign to credit minus debit: with credit 50
                        // and debit 0, function 410 gets 50 for a "Z" entry.
                        case 401:
                            if (rozrachTran == "Z")
                            {
                                row[kolumna] = dekretUjemnyNominal - dekretDodatniNominal;
                            }
                            break;
                        case 410:
                            if (rozrachTran == "Z")
                            {
                                row[kolumna] = saldoUjemnyNominal - saldoDodatniNominal;
                            }
                            break;
                        case 411:
                            if (rozrachTran == "Z" && (saldoUjemnyNominal - saldoDodatniNominal) != 0)
                            {
                                row[kolumna] = 1;
                            }
                            break;
                        case 415:
                            if (rozrachTran == "Z" && rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe)
                            {
                                row[kolumna] = saldoUjemnyNominal - saldoDodatniNominal;
                            }
                            break;
                        case 416:
                            if (rozrachTran == "Z" && rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe && (saldoUjemnyNominal - saldoDodatniNominal) != 0)
                            {
                                row[kolumna] = 1;
                            }
                            break;
                        // Per-interval liability balance, matched on interval index exactly like
                        // 320.
                        case 420: //nieterminowe
                            if (rozrachTran == "Z" && rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe)
                            {
                                Int32 idxKolumny = (Int32)kolumna.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNrPrzedzialu];
                                if (idxPrzedzialu == idxKolumny)
                                {
                                    row[kolumna] = saldoUjemnyNominal - saldoDodatniNominal;
                                }
                            }
                            break;
                        case 421: //nieterminowe
                            if (rozrachTran == "Z" && rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe && (saldoUjemnyNominal - saldoDodatniNominal) != 0)
                            {
                                Int32 idxKolumny = (Int32)kolumna.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNrPrzedzialu];
                                if (idxPrzedzialu == idxKolumny)
                                {
                                    row[kolumna] = +1;
                                }
                            }
                            break;
                        case 425:
                            if (rozrachTran == "Z" && rodzajWiekowania == TerminoweNieterminoweEnum.Terminowe)
                            {
                                row[kolumna] = saldoUjemnyNominal - saldoDodatniNominal;
                            }
                            break;
                        case 426:
                            if (rozrachTran == "Z" && rodzajWiekowania == TerminoweNieterminoweEnum.Terminowe && (saldoUjemnyNominal - saldoDodatniNominal) != 0)
                            {
                                row[kolumna] = +1;
                            }
                            break;
                        case 430: //terminowe
                            if (rozrachTran == "Z" && rodzajWiekowania == TerminoweNieterminoweEnum.Terminowe)
                            {
                                Int32 idxKolumny = (Int32)kolumna.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNrPrzedzialu];
                                if (idxPrzedzialu == idxKolumny)
                                {
                                    row[kolumna] = saldoUjemnyNominal - saldoDodatniNominal;
                                }
                            }
                            break;
                        case 431: //terminowe
                            if (rozrachTran == "Z" && rodzajWiekowania == TerminoweNieterminoweEnum.Terminowe && (saldoUjemnyNominal - saldoDodatniNominal) != 0)
                            {
                                Int32 idxKolumny = (Int32)kolumna.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNrPrzedzialu];
                                if (idxPrzedzialu == idxKolumny)
                                {
                                    row[kolumna] = +1;
                                }
                            }
                            break;
                        // Mirror of 345: entries of other codes with a debit excess write that
                        // excess as a positive amount.
                        case 445:
                            if (rozrachTran != "N" && rozrachTran != "Z" && (saldoDodatniNominal - saldoUjemnyNominal) > 0)
                            {
                                row[kolumna] = saldoDodatniNominal - saldoUjemnyNominal;
                            }
                            break;
                        // Mirror of 350 for liabilities: the "Z" balance minus the debit excess of
                        // other codes.
                        case 450:
                            {
                                Decimal zaplaty = 0;
                                if (rozrachTran == "Z")
                                {
                                    zaplaty = saldoUjemnyNominal - saldoDodatniNominal;
                                }

                                Decimal przetermBezZaplaty = 0;
                                if (rozrachTran != "N" && rozrachTran != "Z" && (saldoDodatniNominal - saldoUjemnyNominal) > 0)
                                {
                                    przetermBezZaplaty = saldoDodatniNominal - saldoUjemnyNominal;
                                }
                                row[kolumna] = zaplaty - przetermBezZaplaty;
                            }
                            break;
                        // Raw debit and credit balances are written for every entry, whatever its
                        // code.
                        case 510:
                            row[kolumna] = saldoDodatniNominal;
                            break;
                        case 511:
                            row[kolumna] = saldoUjemnyNominal;
                            break;
                        // Credit and debit balances only for Nieterminowe entries; Terminowe
                        // entries get 0 instead of DBNull.
                        case 520:
                            if (rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe)
                            {
                                row[kolumna] = saldoDodatniNominal;
                            }
                            else
                            {
                                row[kolumna] = 0;
                            }
                            break;
                        case 521:
                            if (rodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe)
                            {
                                row[kolumna] = saldoUjemnyNominal;
                            }
                            else
                            {
                                row[kolumna] = 0;
                            }
                            break;
                        // A constant works as a case label here because it is a compile-time
                        // Int16.
                        case NumerFunkcjiKonto:
                            if (!daneRow.IsKontoNull())
                            {
                                row[kolumna] = daneRow.Konto;
                            }
                            break;
                        case 710:
                            if (!daneRow.IsKontoParentNull())
                            {
                                row[kolumna] = daneRow.KontoParent;
                            }
                            break;
                        case 720:
                            if (!daneRow.IsNzKontaParentNull())
                            {
                                row[kolumna] = daneRow.NzKontaParent;
                            }
                            break;
                        case 800:
                            row[kolumna] = daneRow.DowodNr;
                            break;
                        case 810:
                            row[kolumna] = daneRow.SyRejestru;
                            break;
                        case 820:
                            if (!daneRow.IsDowodStatusNull())
                            {
                                row[kolumna] = daneRow.DowodStatus;
                            }
                            break;
                        case 830:
                            if (!daneRow.IsDowodDtSporzadzeniaNull())
                            {
                                row[kolumna] = daneRow.DowodDtSporzadzenia;
                            }
                            break;
                        case 840:
                            if (!daneRow.IsDowodDtOperacjiNull())
                            {
                                row[kolumna] = daneRow.DowodDtOperacji;
                            }
                            break;
                        case 850:
                            if (!daneRow.IsDowodDtKsiegowaniaNull())
                            {
                                row[kolumna] = daneRow.DowodDtKsiegowania;
                            }
                            break;
                        case 900:
                            if (!daneRow.IsDekretDokNrNull())
                            {
                                row[kolumna] = daneRow.DekretDokNr;
                            }
                            break;
                        case 901:
                            if (!daneRow.IsNrKsefNull())
                            {
                                row[kolumna] = daneRow.NrKsef;
                            }
                            break;
                        case 910:
                            row[kolumna] = daneRow.NrPary;
                            break;
                        case 920:
                            if (!daneRow.IsDekretTrescNull())
                            {
                                row[kolumna] = daneRow.DekretTresc;
                            }
                            break;
                        case 930:
                            if (!daneRow.IsDekretDokDTWysNull())
                            {
                                row[kolumna] = daneRow.DekretDokDTWys;
                            }
                            break;
                        case NumerFunkcjiTerminPlatnosci:
                            if (!daneRow.IsDekretTermZaplNull())
                            {
                                row[kolumna] = daneRow.DekretTermZapl;
                            }
                            break;
                        // Days past due at the aging date, skipped when both balances are 0 or no
                        // due date exists. A due date 10 days earlier writes 10; a due date on or
                        // after the aging moment writes 0.
                        case 945:
                            {
                                if (saldoDodatniNominal == 0 && saldoUjemnyNominal == 0)
                                {
                                    break;
                                }
                                if (daneRow.IsDekretTermZaplNull())
                                {
                                    break;
                                }
                                // The comparison uses the full timestamps, while the day count
                                // uses only the date parts.
                                if (daneRow.DekretTermZapl < wiekowanieNaDzien)
                                {
                                    row[kolumna] = (wiekowanieNaDzien.Date - daneRow.DekretTermZapl.Date).Days;
                                }
                                else
                                {
                                    row[kolumna] = 0;
                                }
                                break;
                            }
                        case 950:
                            if (!daneRow.IsDekretDtZaplatyNull())
                            {
                                row[kolumna] = daneRow.DekretDtZaplaty;
                            }
                            break;
                        case 960:
                            row[kolumna] = daneRow.DekretIloscDniZapl;
                            break;
                        // Writes the current local date, not the aging date.
                        case 990:
                            row[kolumna] = DateTime.Today;
                            break;
                        // Writes a fixed run of non-breaking space characters regardless of the
                        // entry.
                        case 999:
                            row[kolumna] = "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0";
                            break;
                    }
                }
            }
            // The row is added only after all columns are set, so the table never holds a
            // half-filled row.
            tabWiekowanie.Rows.Add(row);
        }

        /// <summary>
        /// Recomputes ratio and difference functions of a total row from its summed columns. Every
        /// column named here must exist and hold Decimal values, because a DataRow indexer throws
        /// for an unknown column name.
        /// </summary>
        private void WypelnijFunkcjeZalezneOdAgregacji(DataRow row, WiekowanieOdDo[] okresyNieterminowe, WiekowanieOdDo[] okresyTerminowe)
        {
            // Names are built with DajNazweKolumnyFunkcji so they match the columns created by
            // UtworzKolumnyFunkcji.
            String nazwaKolumny130 = DajNazweKolumnyFunkcji((Int16)130);
            String nazwaKolumny150 = DajNazweKolumnyFunkcji((Int16)150);
            String nazwaKolumny310 = DajNazweKolumnyFunkcji((Int16)310);
            String nazwaKolumny315 = DajNazweKolumnyFunkcji((Int16)315);
            String nazwaKolumny325 = DajNazweKolumnyFunkcji((Int16)325);
            String nazwaKolumny410 = DajNazweKolumnyFunkcji((Int16)410);
            String nazwaKolumny415 = DajNazweKolumnyFunkcji((Int16)415);
            String nazwaKolumny425 = DajNazweKolumnyFunkcji((Int16)425);
            String nazwaKolumny317 = DajNazweKolumnyFunkcji((Int16)317);
            String nazwaKolumny327 = DajNazweKolumnyFunkcji((Int16)327);
            String nazwaKolumnyPrzedterminAlBezZaplaty = DajNazweKolumnyFunkcji((Int16)340);
            String nazwaKolumny417 = DajNazweKolumnyFunkcji((Int16)417);
            String nazwaKolumny427 = DajNazweKolumnyFunkcji((Int16)427);
            String nazwaKolumnyPrzedterminZlBezZaplaty = DajNazweKolumnyFunkcji((Int16)440);
            String nazwaKolumnyStanIOd = DajNazweKolumnyFunkcji((Int16)510);
            String nazwaKolumnyStanIDo = DajNazweKolumnyFunkcji((Int16)511);
            String nazwaKolumnyPrzedZalIOd = DajNazweKolumnyFunkcji((Int16)550);
            String nazwaKolumnyPrzedZalIDo = DajNazweKolumnyFunkcji((Int16)551);

            // Both receivables and liabilities arrays use the Nieterminowe interval count, since
            // functions 320–323 and 420–423 take their columns from the same interval list.
            var nazwyKolWiekowanie = new String[okresyNieterminowe.Length];
            var nazwyKolPrzedterminowaneWzględemSumyWiekowania = new String[okresyNieterminowe.Length];
            var nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumy = new String[okresyNieterminowe.Length];
            var nazwyKolWiekowanieZobowiazan = new String[okresyNieterminowe.Length];
            var nazwyKolPrzedterminowaneWzględemSumyWiekowaniaZobowiazan = new String[okresyNieterminowe.Length];
            var nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumyZobowiazan = new String[okresyNieterminowe.Length];
            for (int i = 0; i < okresyNieterminowe.Length; i++)
            {
                nazwyKolWiekowanie[i] = DajNazweKolumnyFunkcji((Int16)320, i);
                nazwyKolPrzedterminowaneWzględemSumyWiekowania[i] = DajNazweKolumnyFunkcji((Int16)322, i);
                nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumy[i] = DajNazweKolumnyFunkcji((Int16)323, i);
                nazwyKolWiekowanieZobowiazan[i] = DajNazweKolumnyFunkcji((Int16)420, i);
                nazwyKolPrzedterminowaneWzględemSumyWiekowaniaZobowiazan[i] = DajNazweKolumnyFunkcji((Int16)422, i);
                nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumyZobowiazan[i] = DajNazweKolumnyFunkcji((Int16)423, i);
            }

            var nazwyKolWiekowanieTerr = new String[okresyTerminowe.Length];
            var nazwyKolPrzedterminowaneWzględemSumyWiekowaniaTerr = new String[okresyTerminowe.Length];
            var nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumyTerr = new String[okresyTerminowe.Length];
            var nazwyKolWiekowanieZobowiazanTerr = new String[okresyTerminowe.Length];
            var nazwyKolPrzedterminowaneWzględemSumyWiekowaniaZobowiazanTerr = new String[okresyTerminowe.Length];
            var nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumyZobowiazanTerr = new String[okresyTerminowe.Length];
            for (int i = 0; i < okresyTerminowe.Length; i++)
            {
                nazwyKolWiekowanieTerr[i] = DajNazweKolumnyFunkcji((Int16)330, i);
                nazwyKolPrzedterminowaneWzględemSumyWiekowaniaTerr[i] = DajNazweKolumnyFunkcji((Int16)332, i);
                nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumyTerr[i] = DajNazweKolumnyFunkcji((Int16)333, i);
                nazwyKolWiekowanieZobowiazanTerr[i] = DajNazweKolumnyFunkcji((Int16)430, i);
                nazwyKolPrzedterminowaneWzględemSumyWiekowaniaZobowiazanTerr[i] = DajNazweKolumnyFunkcji((Int16)432, i);
                nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumyZobowiazanTerr[i] = DajNazweKolumnyFunkcji((Int16)433, i);
            }

            // Missing values count as 0, so an empty group does not fail on the casts.
            Decimal kredytNaleznosci = row.IsNull(nazwaKolumny130) ? 0 : (Decimal)row[nazwaKolumny130];
            Decimal kredytZobowiazan = row.IsNull(nazwaKolumny150) ? 0 : (Decimal)row[nazwaKolumny150];
            Decimal wszystkieNaleznosci = row.IsNull(nazwaKolumny310) ? 0 : (Decimal)row[nazwaKolumny310];
            Decimal przeterminowaneNaleznosci = row.IsNull(nazwaKolumny315) ? 0 : (Decimal)row[nazwaKolumny315];
            Decimal przeterminowaneTerminowe = row.IsNull(nazwaKolumny325) ? 0 : (Decimal)row[nazwaKolumny325];
            Decimal wszystkieZobowiazania = row.IsNull(nazwaKolumny410) ? 0 : (Decimal)row[nazwaKolumny410];
            Decimal przeterminowaneZobowiazania = row.IsNull(nazwaKolumny415) ? 0 : (Decimal)row[nazwaKolumny415];
            Decimal przeterminowaneTerminoweZobowiazania = row.IsNull(nazwaKolumny425) ? 0 : (Decimal)row[nazwaKolumny425];
            Decimal przedterminowaneBezZaplat = row.IsNull(nazwaKolumnyStanIOd) ? 0 : (Decimal)row[nazwaKolumnyStanIOd];
            Decimal przedterminowaneBezZaplatBezZaliczek = row.IsNull(nazwaKolumnyStanIDo) ? 0 : (Decimal)row[nazwaKolumnyStanIDo];

            var wartosciKoW = new Decimal[okresyNieterminowe.Length];
            var wartosciKoWZl = new Decimal[okresyNieterminowe.Length];
            for (int i = 0; i < okresyNieterminowe.Length; i++)
            {
                wartosciKoW[i] = row.IsNull(nazwyKolWiekowanie[i]) ? 0 : (Decimal)row[nazwyKolWiekowanie[i]];
                wartosciKoWZl[i] = row.IsNull(nazwyKolWiekowanieZobowiazan[i]) ? 0 : (Decimal)row[nazwyKolWiekowanieZobowiazan[i]];
            }

            var wartosciKoW2 = new Decimal[okresyTerminowe.Length];
            var wartosciKoWZl2 = new Decimal[okresyTerminowe.Length];
            for (int i = 0; i < okresyTerminowe.Length; i++)
            {
                wartosciKoW2[i] = row.IsNull(nazwyKolWiekowanieTerr[i]) ? 0 : (Decimal)row[nazwyKolWiekowanieTerr[i]];
                wartosciKoWZl2[i] = row.IsNull(nazwyKolWiekowanieZobowiazanTerr[i]) ? 0 : (Decimal)row[nazwyKolWiekowanieZobowiazanTerr[i]];
            }

            // Share as a percentage: with 310 = 200 and 315 = 50, function 317 becomes 25. When
            // the divisor is 0 the cell is left as it was.
            if (wszystkieNaleznosci != 0)
            {
                row[nazwaKolumny317] = przeterminowaneNaleznosci / wszystkieNaleznosci * 100;
            }

            // Each interval's share of all receivables: with Fun320|0 = 40 and 310 = 200, Fun322|0
            // becomes 20.
            if (wszystkieNaleznosci != 0)
            {
                for (int i = 0; i < nazwyKolPrzedterminowaneWzględemSumyWiekowania.Length; i++)
                {
                    row[nazwyKolPrzedterminowaneWzględemSumyWiekowania[i]] = wartosciKoW[i] / wszystkieNaleznosci * 100;
                }
            }

            // Each interval's share of the total in 315: with Fun320|0 = 40 and 315 = 50, Fun323|0
            // becomes 80.
            if (przeterminowaneNaleznosci != 0)
            {
                for (int i = 0; i < nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumy.Length; i++)
                {
                    row[nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumy[i]] = wartosciKoW[i] / przeterminowaneNaleznosci * 100;
                }
            }

            if (wszystkieNaleznosci != 0)
            {
                row[nazwaKolumny327] = przeterminowaneTerminowe / wszystkieNaleznosci * 100;
            }

            if (wszystkieNaleznosci != 0)
            {
                for (int i = 0; i < nazwyKolPrzedterminowaneWzględemSumyWiekowaniaTerr.Length; i++)
                {
                    row[nazwyKolPrzedterminowaneWzględemSumyWiekowaniaTerr[i]] = wartosciKoW2[i] / wszystkieNaleznosci * 100;
                }
            }

            if (przeterminowaneTerminowe != 0)
            {
                for (int i = 0; i < nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumyTerr.Length; i++)
                {
                    row[nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumyTerr[i]] = wartosciKoW2[i] / przeterminowaneTerminowe * 100;
                }
            }

            // Difference of 310 and 130 when 310 is larger, else 0: with 200 and 150 the column
            // gets 50.
            if (kredytNaleznosci < wszystkieNaleznosci)
            {
                row[nazwaKolumnyPrzedterminAlBezZaplaty] = wszystkieNaleznosci - kredytNaleznosci;
            }
            else
            {
                row[nazwaKolumnyPrzedterminAlBezZaplaty] = 0;
            }

            // Liabilities repeat the same ratios with 410, 415 and 425 as bases and the 420 and
            // 430 interval columns.
            if (wszystkieZobowiazania != 0)
            {
                row[nazwaKolumny417] = przeterminowaneZobowiazania / wszystkieZobowiazania * 100;
            }

            if (wszystkieZobowiazania != 0)
            {
                for (int i = 0; i < nazwyKolPrzedterminowaneWzględemSumyWiekowaniaZobowiazan.Length; i++)
                {
                    row[nazwyKolPrzedterminowaneWzględemSumyWiekowaniaZobowiazan[i]] = wartosciKoWZl[i] / wszystkieZobowiazania * 100;
                }
            }

            if (przeterminowaneZobowiazania != 0)
            {
                for (int i = 0; i < nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumyZobowiazan.Length; i++)
                {
                    row[nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumyZobowiazan[i]] = wartosciKoWZl[i] / przeterminowaneZobowiazania * 100;
                }
            }

            if (wszystkieZobowiazania != 0)
            {
                row[nazwaKolumny427] = przeterminowaneTerminoweZobowiazania / wszystkieZobowiazania * 100;
            }

            if (wszystkieZobowiazania != 0)
            {
                for (int i = 0; i < nazwyKolPrzedterminowaneWzględemSumyWiekowaniaZobowiazanTerr.Length; i++)
                {
                    row[nazwyKolPrzedterminowaneWzględemSumyWiekowaniaZobowiazanTerr[i]] = wartosciKoWZl2[i] / wszystkieZobowiazania * 100;
                }
            }

            if (przeterminowaneTerminoweZobowiazania != 0)
            {
                for (int i = 0; i < nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumyZobowiazanTerr.Length; i++)
                {
                    row[nazwyKolPrzedterminSumaOpoznienCoPrzedzNietermWzgSumyZobowiazanTerr[i]] = wartosciKoWZl2[i] / przeterminowaneTerminoweZobowiazania * 100;
                }
            }

            // Difference of 410 and 150 when 410 is larger, else 0, like function 340.
            if (wszystkieZobowiazania > kredytZobowiazan)
            {
                row[nazwaKolumnyPrzedterminZlBezZaplaty] = wszystkieZobowiazania - kredytZobowiazan;
            }
            else
            {
                row[nazwaKolumnyPrzedterminZlBezZaplaty] = 0;
            }

            // Splits the difference of the two raw balances into two non-negative parts: 510 = 90
            // and 511 = 30 give 550 = 60 and 551 = 0.
            row[nazwaKolumnyPrzedZalIOd] = Math.Max(przedterminowaneBezZaplat - przedterminowaneBezZaplatBezZaliczek, 0);
            row[nazwaKolumnyPrzedZalIDo] = Math.Max(przedterminowaneBezZaplatBezZaliczek - przedterminowaneBezZaplat, 0);
        }

        /// <summary>
        /// Copies values from Fun columns into the presentation columns of a row. A null filter
        /// copies all; otherwise only columns showing at least one of the given functions are
        /// copied.
        /// </summary>
        public void PrzepiszWartosciDoKolumnZWzorca(DataRow row, Int16[] filtrFunkcjiKtorePrzepisac)
        {
            foreach (DataColumn col in row.Table.Columns)
            {
                if (col.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaDynamiczna))
                {
                    Int16[] funkcje = (Int16[])col.ExtendedProperties[DSWiekowanieRozrachunkow.KluczFunkcje];
                    String[] kolumnyWiekowaniaZDanejKolumnyPrezentacyjnej;
                    // A per-interval column reads only its own interval's source, e.g. Fun330|0;
                    // other columns read one source per listed function.
                    if (col.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaNrPrzedzialu))
                    {
                        Int32 idxPrzedzialu = (Int32)col.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNrPrzedzialu];
                        kolumnyWiekowaniaZDanejKolumnyPrezentacyjnej = new String[] { DajNazweKolumnyFunkcji(funkcje[0], idxPrzedzialu) };
                    }
                    else
                    {
                        kolumnyWiekowaniaZDanejKolumnyPrezentacyjnej = funkcje.Select(k => DajNazweKolumnyFunkcji(k)).ToArray();
                    }

                    if (filtrFunkcjiKtorePrzepisac == null || filtrFunkcjiKtorePrzepisac.Intersect(funkcje).Any())
                    {
                        // Several sources are joined as text, one non-null value per line in
                        // template order; when all are null the column gets an empty string.
                        if (kolumnyWiekowaniaZDanejKolumnyPrezentacyjnej.Length > 1)
                        {
                            System.Text.StringBuilder kombinacja = new System.Text.StringBuilder();
                            foreach (String nazwaKolumnyWiekowania in kolumnyWiekowaniaZDanejKolumnyPrezentacyjnej)
                            {
                                if (!row.IsNull(nazwaKolumnyWiekowania))
                                {
                                    Object val = row[nazwaKolumnyWiekowania];
                                    if (val != null)
                                    {
                                        if (kombinacja.Length > 0)
                                        {
                                            kombinacja.AppendLine();
                                        }

                                        kombinacja.Append(val);
                                    }
                                }
                            }
                            row[col] = kombinacja.ToString();
                        }
                        else
                        {
                            // A single source is copied as it is; a null source leaves the
                            // presentation cell unchanged.
                            String nazwaKolumnyWiekowania = kolumnyWiekowaniaZDanejKolumnyPrezentacyjnej[0].ToString();
                            if (!row.IsNull(nazwaKolumnyWiekowania))
                            {
                                row[col] = row[nazwaKolumnyWiekowania];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Function numbers listed by presentation columns, duplicates removed; Distinct keeps the
        /// order of first appearance, which sets the order of the sort columns built from it.
        /// </summary>
        public Int16[] DajWykorzystaneFunkcje(DSWiekowanieRozrachunkow ds)
        {
            List<Int16> funkcje = new List<short>();
            foreach (DataColumn kol in ds.WIEKOWANIE.Columns)
            {
                if (kol.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaDynamiczna))
                {
                    Int16[] tabFunkcja = (Int16[])kol.ExtendedProperties[DSWiekowanieRozrachunkow.KluczFunkcje];
                    funkcje.AddRange(tabFunkcja);
                }
            }
            return funkcje.Distinct().ToArray();
        }

        /// <summary>
        /// Display format for a Decimal function column: N0 (no decimals) for the listed day-count
        /// and count functions, N2 (two decimals) for the rest.
        /// </summary>
        public string DajFormatFunkcjiDecimal(Int16 nrFunkcji)
        {
            String formatDecimal = null;
            if (new Int16[] { 140, 160, 311, 316, 321, 326, 331, 411, 416, 421, 426, 431 }.Contains(nrFunkcji))
            {
                formatDecimal = "N0";
            }
            else
            {
                formatDecimal = "N2";
            }
            return formatDecimal;
        }

        #endregion

        #region Dodatkowe sumy

        /// <summary>
        /// Wiersze posortowane muszą być w takiej kolejności, aby zniknęły wszystkie oprócz agregowanych kolumn stringowych
        /// </summary>
        public void ZastosujUporzadkowanieIDodatkoweSumyRozr(DSWiekowanieRozrachunkow ds, String sortUzytkownika, Boolean usunPoprzednieSumy, WiekowanieOdDo[] okresyNieterminowe, WiekowanieOdDo[] okresyTerminowe, Boolean czyPomijacSumyZero)
        {
            // Sorts the rows and rebuilds total rows. Order of steps: remove old totals, build the
            // full sort with the user's columns first, sort by aggregation columns only, compute
            // totals, then apply the full sort for display.
            DataTable tabWiek = ds.WIEKOWANIE;
            if (usunPoprzednieSumy)
            {
                UsunSumy(ds);
            }

            // Starts from all template functions in template order; each has a Fun column name and
            // display name.
            KolumnaSortowania[] kolumnyAll = DajKolumnyWzorcaJakoKolumnySort(ds);

            // Each user sort column is moved to its position in the user's order and keeps its
            // direction. Example: [A,B,C,D] with "C DESC, A" becomes [C,A,B,D] with C descending.
            if (!String.IsNullOrWhiteSpace(sortUzytkownika))
            {
                KolumnaSortowania[] kolumnySortUzytkownika = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortUzytkownika);
                for (int iDocelowe = 0; iDocelowe < kolumnySortUzytkownika.Length; iDocelowe++)
                {
                    //tutaj trzeba manualnie szukać bo bez nich mogą pojawić się nowe kolumny i trzeba to uaktualnić
                    int iDoPrzemieszczenia = kolumnyAll.FirstIndexOf(k => k.Nazwa == kolumnySortUzytkownika[iDocelowe].Nazwa);
                    // The lookup result is used directly as an index, so every column named in
                    // sortUzytkownika has to be one of kolumnyAll.
                    KolumnaSortowania doPrzem = kolumnyAll[iDoPrzemieszczenia];
                    for (int j = iDoPrzemieszczenia - 1; j >= iDocelowe; j--)
                    {
                        kolumnyAll[j + 1] = kolumnyAll[j];
                    }

                    kolumnyAll[iDocelowe] = doPrzem;
                    doPrzem.KierunekSortowania = kolumnySortUzytkownika[iDocelowe].KierunekSortowania;
                }
            }

            // Columns without a direction are sorted ascending, so the built sort string names
            // every column with an explicit direction.
            foreach (var kolumna in kolumnyAll)
            {
                if (kolumna.KierunekSortowania == System.Windows.Forms.SortOrder.None)
                {
                    kolumna.KierunekSortowania = System.Windows.Forms.SortOrder.Ascending;
                }
            }
            var sortBinding_wszystkie_liscie = SortZlozonyNarzedzia.DajSortStringBindingSource(kolumnyAll);

            var sumyGrupyOk = DajKolumnyWzorcaJakoKolumnySortTylkoAgregatyDoSum(ds);
            foreach (var kolumna in sumyGrupyOk)
            {
                if (kolumna.KierunekSortowania == System.Windows.Forms.SortOrder.None)
                {
                    kolumna.KierunekSortowania = System.Windows.Forms.SortOrder.Ascending;
                }
            }
            string sortBinding_sumGrupy = SortZlozonyNarzedzia.DajSortStringBindingSource(sumyGrupyOk);

            // WyliczSumy reads the grouping keys from this sort, so the aggregation-only sort has
            // to be set before it runs.
            tabWiek.DefaultView.Sort = sortBinding_sumGrupy;
            WyliczSumy(ds, okresyNieterminowe, okresyTerminowe, czyPomijacSumyZero);

            // The final view sort covers all template columns, for display.
            tabWiek.DefaultView.Sort = sortBinding_wszystkie_liscie;
        }

        /// <summary>
        /// Removes every row with a total level above 0; rows with a null level are kept. The loop
        /// runs backwards so removals do not shift rows not yet visited.
        /// </summary>
        public void UsunSumy(DSWiekowanieRozrachunkow ds)
        {
            DataTable tabPrez = ds.WIEKOWANIE;
            String kolumnaPoziomSumNazwa = ds.WIEKOWANIE.CustPoziomSumyColumn.ColumnName;
            for (int i = tabPrez.Rows.Count - 1; i >= 0; i--)
            {
                var r = tabPrez.Rows[i];
                if (!r.IsNull(kolumnaPoziomSumNazwa) && (Int32)r[kolumnaPoziomSumNazwa] > 0)
                {
                    tabPrez.Rows.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Walks detail rows in the current view order and emits a total row whenever the grouping
        /// key changes and after the last row. Example with key column Kth: rows A 10, A 5, B 7
        /// give a total A 15 and a total B 7.
        /// </summary>
        public void WyliczSumy(DSWiekowanieRozrachunkow ds, WiekowanieOdDo[] okresyNieterminowe, WiekowanieOdDo[] okresyTerminowe, Boolean czyPomijacSumyZero)
        {
            // stosowane technicznie (kolumny, dla których wyliczane są sumy poziomu) nie są wykorzystywane do sumowania
            String kolumnaPoziomSumNazwa = ds.WIEKOWANIE.CustPoziomSumyColumn.ColumnName;
            DataTable tabWiek = ds.WIEKOWANIE;
            var wsz = tabWiek.DefaultView.Sort;
            // Grouping keys are the sort columns of the current view, minus the level column.
            var kolumnySort = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(wsz).Where(k => k.Nazwa != kolumnaPoziomSumNazwa).Select(k => k.Nazwa).ToArray();
            // Used to decide whether a total counts as zero: only summable columns that the
            // template also shows are checked.
            var kolumnySumowaneDodatkoweSumyTylkoRozrachUzyte = DajKolumnyKtoreMoznaSumowacDodatkoweSumy(ds, true);
            // All summable columns are accumulated and written into the totals, whether the
            // template shows them or not.
            var nazwyKolumnyWszDoSum = DajKolumnyKtoreMoznaSumowacDodatkoweSumy(ds, false);
            var wartosciPrev = new object[kolumnySort.Length];
            var wartosciCurr = new object[kolumnySort.Length];
            var dodatkoweWartosci = new Dictionary<string, Decimal>();
            foreach (var kolumnaNazwa in nazwyKolumnyWszDoSum)
            {
                dodatkoweWartosci.Add(kolumnaNazwa, 0);
            }

            // Only level-0 rows are read, in view order; the cast requires the level to be set on
            // every row. The array is a snapshot, so total rows added during the loop are not
            // visited.
            var listaWszystkichPlatnosci = tabWiek.DefaultView.Cast<DataRowView>().Select(d => new
            {
                drv = d,
                dr = d.Row
            }).Where(a => (Int32)a.dr[kolumnaPoziomSumNazwa] == 0).Select(a => a.dr).ToArray();

            for (int i = 0; i < listaWszystkichPlatnosci.Length; i++)
            {
                var listaKolejnaPlatnosc = listaWszystkichPlatnosci[i];
                // The first row fills the previous key; later rows reuse the key already read for
                // them as the next row in the step before.
                if (i == 0)
                {
                    WypelnijWartosciKluczaSortowaniaDoSum(listaKolejnaPlatnosc, kolumnySort, wartosciPrev);
                }
                else
                {
                    Array.Copy(wartosciCurr, wartosciPrev, wartosciPrev.Length);
                }

                foreach (var kol in nazwyKolumnyWszDoSum)
                {
                    if (!listaKolejnaPlatnosc.IsNull(kol))
                    {
                        decimal tmp = dodatkoweWartosci[kol];
                        // Each value is converted through its string form with Decimal.Parse under
                        // the current culture before it is added.
                        dodatkoweWartosci[kol] = tmp + Decimal.Parse(listaKolejnaPlatnosc[kol].ToString());
                    }
                }

                // The following row's key is read ahead; a null key array marks the last row and
                // forces the final total.
                if (i < listaWszystkichPlatnosci.Length - 1)
                {
                    DataRow wierszNastepny = listaWszystkichPlatnosci[i + 1];
                    WypelnijWartosciKluczaSortowaniaDoSum(wierszNastepny, kolumnySort, wartosciCurr);
                }
                else
                {
                    wartosciCurr = null;
                }

                int indeksZmiany;
                // A total is emitted when any key column differs, compared in sort order.
                if (wartosciCurr == null || CzyJestZmianaWartosci(wartosciPrev, wartosciCurr, out indeksZmiany))
                {
                    // The level of a total row is the number of key columns; it is created
                    // detached so it can be dropped when it is all zero.
                    DataRow wierszSumy = StworzWierszSumy(ds, wartosciPrev.Length, "", false, false);
                    foreach (var nazwaKolumnSortowania in kolumnySort)
                    {
                        if (!listaKolejnaPlatnosc.IsNull(nazwaKolumnSortowania))
                        {
                            // Key values are copied from the last row of the group, so the total
                            // carries the group's key.
                            wierszSumy[nazwaKolumnSortowania] = listaKolejnaPlatnosc[nazwaKolumnSortowania];
                        }
                    }
                    foreach (var nazwaKolumnDodatkSumy in nazwyKolumnyWszDoSum)
                    {
                        wierszSumy[nazwaKolumnDodatkSumy] = dodatkoweWartosci[nazwaKolumnDodatkSumy];
                    }

                    // Ratio columns are recomputed from the totals, because percentages cannot be
                    // summed across rows.
                    WypelnijFunkcjeZalezneOdAgregacji(wierszSumy, okresyNieterminowe, okresyTerminowe);
                    // With skipping on, a total is added only if at least one shown summable
                    // column is not zero.
                    if (!czyPomijacSumyZero || kolumnySumowaneDodatkoweSumyTylkoRozrachUzyte.Any(k => (Decimal)wierszSumy[k] != 0))
                    {
                        PrzepiszWartosciDoKolumnZWzorca(wierszSumy, null);
                        ds.WIEKOWANIE.Rows.Add(wierszSumy);
                    }

                    // Running totals are reset after every group, whether or not its row was
                    // added.
                    foreach (var nazwaKolumnDodatkSumy in nazwyKolumnyWszDoSum)
                    {
                        dodatkoweWartosci[nazwaKolumnDodatkSumy] = 0;
                    }
                }
            }
        }
        #endregion

        #region Wpływy i wydatki

        /// <summary>
        /// Summary lines for the income ('W') or expenses ('Y') report over detail rows only. Razem
        /// is the in-period amount plus the earlier-due amount minus the unsettled payments: 1000 +
        /// 200 − 50 gives 1150. Any other character throws ArgumentException.
        /// </summary>
        public NazwaWartosc[] WplywyWydatkiWyliczSumyOkresPrzed(Char wplywyWydatki, DSWiekowanieRozrachunkow ds, DateTime okresOd, DateTime okresDo)
        {
            switch (wplywyWydatki)
            {
                case 'W':
                case 'Y':
                    {
                        String nazwaKolumnyDockTerPl, nazwaKolumnyZaplPl;
                        if (wplywyWydatki == 'W')
                        {
                            // The Fun columns are looked up by their tag; they must exist, so
                            // UtworzKolumnyFunkcji has to have run on this dataset.
                            nazwaKolumnyDockTerPl = DajKolumneFunkcji(ds, NumerFunkcjiPrzeterminowaneNaleznosci);
                            nazwaKolumnyZaplPl = DajKolumneFunkcji(ds, NumerFunkcjiZaplatyNaleznosci);
                        }
                        else
                        {
                            nazwaKolumnyDockTerPl = DajKolumneFunkcji(ds, NumerFunkcjiPrzeterminowaneZobowiazania);
                            nazwaKolumnyZaplPl = DajKolumneFunkcji(ds, NumerFunkcjiZaplatyZobowiazan);
                        }
                        // The template must yield exactly one summable column that it uses; that
                        // column is read as the in-period amount, and any other count throws.
                        String[] nazwyWszystkichKolumn = DajKolumnyKtoreMoznaSumowacDodatkoweSumy(ds, true);
                        if (nazwyWszystkichKolumn.Length != 1)
                        {
                            throw new InvalidOperationException("Błędny wzorzec dla raportu przewidywanych wpływów / wydatków. Skontaktuj się z pomocą techniczną.");
                        }
                        String nazwaKolumnyWszystko = nazwyWszystkichKolumn[0];

                        Decimal dockTer = 0;
                        Decimal terPoDockPl = 0;
                        Decimal dockZaplPl = 0;
                        foreach (DSWiekowanieRozrachunkow.WIEKOWANIERow w in ds.WIEKOWANIE)
                        {
                            if (w.IsCustPoziomSumyNull() || w.CustPoziomSumy == 0) //wszystkie wyliczone sumy
                            {
                                if (!w.IsNull(nazwaKolumnyWszystko))
                                {
                                    dockTer += (Decimal)w[nazwaKolumnyWszystko];
                                }

                                if (!w.IsNull(nazwaKolumnyDockTerPl))
                                {
                                    terPoDockPl += (Decimal)w[nazwaKolumnyDockTerPl];
                                }

                                if (!w.IsNull(nazwaKolumnyZaplPl))
                                {
                                    dockZaplPl += (Decimal)w[nazwaKolumnyZaplPl];
                                }
                            }
                        }
                        // Payments are subtracted because the code treats them as reducing what is
                        // still expected.
                        Decimal terPoDockNasz = dockTer + terPoDockPl - dockZaplPl;

                        // Headers show the period bounds as short dates in the current culture.
                        return new NazwaWartosc[]
                            {
                                new NazwaWartosc("Razem termin zapłaty od " + okresOd.ToShortDateString() + " do " + okresDo.ToShortDateString(), dockTer),
                                new NazwaWartosc("Termin zapłaty przed " + okresOd.ToShortDateString(), terPoDockPl),
                                new NazwaWartosc("Zapłaty nierozliczone", dockZaplPl),
                                new NazwaWartosc("Razem", terPoDockNasz),
                            };
                    }
                default:
                    throw new ArgumentException("wplywyWydatki", "Błędna wartość, dopuszczalne 'W' lub 'Y'");
            }
        }

        /// <summary>
        /// Name of the first column tagged with the given function number, or null when none
        /// exists; single and per-interval columns both carry the tag, so the first one in column
        /// order wins.
        /// </summary>
        private string DajKolumneFunkcji(DSWiekowanieRozrachunkow ds, Int16 numerFunkcji)
        {
            var foundFun = ds.WIEKOWANIE.Columns.Cast<DataColumn>().Where(k => k.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaFunkcji)).Select(k => new
            {
                k,
                funkcjaKolumny = (Int16) k.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaFunkcji]
            }).Where(a => a.funkcjaKolumny == numerFunkcji).Select(a => a.k.ColumnName).FirstOrDefault();
            return foundFun;
        }

        #endregion

        #region Akulikacyjne

        /// <summary>
        /// Compares two key arrays position by position with Object.Equals, so boxed values compare
        /// by value and null equals null. Returns the first differing index, or -1 with false when
        /// all match; both arrays must be at least as long as the first.
        /// </summary>
        private Boolean CzyJestZmianaWartosci(object[] wartosci1, object[] wartosci2, out int indeksZmiany)
        {
            for (int i = 0; i < wartosci1.Length; i++)
            {
                var w1 = wartosci1[i];
                var w2 = wartosci2[i];
                if (!Object.Equals(w1, w2))
                {
                    indeksZmiany = i;
                    return true;
                }
            }
            indeksZmiany = -1;
            return false;
        }

        /// <summary>
        /// Reads a row's key values in sort column order into the given array, storing DBNull as
        /// null so missing keys compare equal.
        /// </summary>
        private void WypelnijWartosciKluczaSortowaniaDoSum(DataRow dane, string[] kolumnySort, object[] wartosci)
        {
            for (int i = 0; i < kolumnySort.Length; i++)
            {
                string nazwaKolumny = kolumnySort[i];
                if (dane.IsNull(nazwaKolumny))
                {
                    wartosci[i] = null;
                }
                else
                {
                    wartosci[i] = dane[nazwaKolumny];
                }
            }
        }

        #endregion

        //DataRow pozwala na transakcje
        public DataRow StworzWierszSumy(DSWiekowanieRozrachunkow ds, int poziomSumy, String nazwaSumy, Boolean wstawZera, Boolean dodajWierszDoTabeli)
        {
            // Creates a total row with the given level; with wstawZera, every Decimal column still
            // DBNull becomes 0. With dodajWierszDoTabeli false the row stays detached until the
            // caller adds it.
            DataRow row = null;
            DataTable tabWiekowanie = ds.WIEKOWANIE;
            row = tabWiekowanie.NewRow();
            // A level above 0 marks the row as a total, which UsunSumy relies on to remove it.
            row[ds.WIEKOWANIE.CustPoziomSumyColumn.ColumnName] = poziomSumy;
            if (wstawZera)
            {
                Type typeofDecimal = typeof(decimal);
                foreach (DataColumn kol in tabWiekowanie.Columns)
                {
                    if (kol.DataType == typeofDecimal && row.IsNull(kol))
                    {
                        row[kol] = 0m;
                    }
                }
            }
            if (dodajWierszDoTabeli)
            {
                tabWiekowanie.Rows.Add(row);
            }
            return row;
        }

        /// <summary>
        /// Builds the parameters for the income or expenses report: one Terminowe day interval
        /// starting at dataOd and as long as the dataOd–dataDo span, settlement kinds filtered by
        /// code, and balances as at the period end.
        /// </summary>
        public ParametryWiekowanieRozr DajParametryWiekowanieWplywyIWydatki(Char wplywyWydatki, DateTime dataOd, DateTime dataDo, String syWalRozl)
        {
            ParametryWiekowanieRozr param = new ParametryWiekowanieRozr();

            ParametryRozr parWsp = new ParametryRozr();
            param.ParametryRozr = parWsp;

            // The data selection uses a different function symbol than the aging dialogs,
            // FK-Rozrachunki-01.
            parWsp.FunkcjaSymbol = "FK-Rozrachunki-01";
            parWsp.RodzajDat = RodzajDatRozrEnum.RokMiesiac;
            parWsp.StanNaDzien = okres.dataDo;

            parWsp.WzorzecSelekcji = WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemNaKoniec;
            // Five document statuses and all three settlement statuses are included.
            parWsp.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety, StatusDokumentowEnum.ZbilansowanyNiezatwierdzony, StatusDokumentowEnum.ZbilansowanyZatwierdzony, StatusDokumentowEnum.Niezbilansowany };
            parWsp.StatusRozliczenia = new StatusRozliczeniaEnum[] { StatusRozliczeniaEnum.Nierozliczone, StatusRozliczeniaEnum.Rozliczone, StatusRozliczeniaEnum.RozliczoneCzesciowo };

            param.OkresyNieterminowe = new WiekowanieOdDo[] {};
            // From 0 days up to the span length in days measured from the aging date, which is set
            // to dataOd below; no Nieterminowe intervals are used.
            param.OkresyTerminowe = new WiekowanieOdDo[]
            {
                new WiekowanieOdDo()
                {
                    WartoscOd = 0,
                    WartoscDo = new PrzedzialCzasu(dataOd, dataDo).WyliczDlugosc().Days
                }
            };

            List<String> rodzRoz = new List<string>();

            int okresO = okres.okresO;
            DSWyborRDekret dsOkresyRDekret = new DSWyborRDekret();
            // Settlement kinds of the period are loaded; 'W' keeps kinds with code "N" and 'Y'
            // those with "Z". Any other character keeps none, giving an empty list without an
            // error.
            FKRozrachTran.DajWszystko(okresO, dsOkresyRDekret);

            foreach (DSWyborRDekret.FKRozrachTranRow roz in dsOkresyRDekret.FKRozrachTran.Rows)
            {
                if (wplywyWydatki == 'W' && roz.RozrachTran == "N")
                {
                    rodzRoz.Add(roz.SyRozrachTran);
                }
                else if (wplywyWydatki == 'Y' && roz.RozrachTran == "Z")
                {
                    rodzRoz.Add(roz.SyRozrachTran);
                }
            }
            param.RodzajeRozrach = rodzRoz.ToArray();

            param.PodzialNaOkresy = PodzialNaOkresyWiekowaniaEnum.Dni;
            // Aging is measured from dataOd, so entries due before it fall outside the single
            // Terminowe interval.
            param.WiekowanieNaDzien = dataOd;
            param.SyWalRozl = syWalRozl;
            return param;
        }

        /// <summary>
        /// Builds the parameters for unsettled and overdue receivables: year-month selection from
        /// the period's year up to okresDo, the given document statuses, the caller's Nieterminowe
        /// intervals and every settlement kind of the period.
        /// </summary>
        public ParametryWiekowanieRozr DajParametryWiekowanieNierozrachIPrzetermNalWOkresach(RokMiesiac okresDo, DateTime stanNaDzien, StatusDokumentowEnum[] statusDok, WiekowanieOdDo[] okresyNieterminowe)
        {
            ParametryWiekowanieRozr param = new ParametryWiekowanieRozr();

            ParametryRozr parWsp = new ParametryRozr();
            param.ParametryRozr = parWsp;

            parWsp.FunkcjaSymbol = "FK-Rozrachunki-01";
            parWsp.RodzajDat = RodzajDatRozrEnum.RokMiesiac;
            parWsp.StanNaDzien = okres.dataDo;
            parWsp.RokMiesiacOd = new RokMiesiac(okres.dataOd.Year, 0);
            parWsp.RokMiesiacDo = okresDo;

            parWsp.WzorzecSelekcji = WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemNaKoniec;
            // The status array is taken over as passed, without copying.
            parWsp.StatusDokumentow = statusDok; 
            parWsp.StatusRozliczenia = new StatusRozliczeniaEnum[] { StatusRozliczeniaEnum.Nierozliczone, StatusRozliczeniaEnum.Rozliczone, StatusRozliczeniaEnum.RozliczoneCzesciowo };

            param.PodzialNaOkresy = PodzialNaOkresyWiekowaniaEnum.Dni;
            param.OkresyNieterminowe = okresyNieterminowe;
            param.OkresyTerminowe = new WiekowanieOdDo[] { };

            List<String> rodzRoz = new List<string>();

            int okresO = okres.okresO;
            DSWyborRDekret dsOkresyRDekret = new DSWyborRDekret();
            FKRozrachTran.DajWszystko(okresO, dsOkresyRDekret);

            foreach (DSWyborRDekret.FKRozrachTranRow roz in dsOkresyRDekret.FKRozrachTran.Rows)
            {
                rodzRoz.Add(roz.SyRozrachTran);
            }
            param.RodzajeRozrach = rodzRoz.ToArray();

            param.WiekowanieNaDzien = stanNaDzien;
            param.SyWalRozl = null;
            // A null settlement currency with this flag set makes every entry use the PLN amounts
            // when rows are filled.
            param.WszystkieWalutyJakoWalutaPLNPrzeliczeniowa = true;
            return param;
        }

        /// <summary>
        /// Temporary template for income ('W', function 330) or expenses ('Y', function 430) with
        /// counterparty, name and due date; czyFaktury adds functions 900 and 930. The numbers are
        /// passed in this order.
        /// </summary>
        public TymczasowyWzorzecRozr StworzTymczasowyWzorzecWplywyWydatki(char wplywyWydatki, bool czyFaktury)
        {
            List<Int32> funkcje = new List<Int32>();
            funkcje.Add(NumerFunkcjiKth);
            funkcje.Add(120);
            if (wplywyWydatki == 'W')
            {
                funkcje.Add(330);
            }
            else if (wplywyWydatki == 'Y')
            {
                funkcje.Add(430);
            }
            else
            {
                // Checked after two functions are already added; the partial list is discarded
                // with the exception.
                throw new ArgumentException("Dopuszczalne wartości: W - wpływy, Y - wydatki", "wplywyWydatki");
            }
            funkcje.Add(NumerFunkcjiTerminPlatnosci);
            if (czyFaktury)
            {
                funkcje.Add(900);
                funkcje.Add(930);
            }
            // The template is bound to the period, the user and the aging kind, under a fixed
            // display name.
            TymczasowyWzorzecRozr tymczasowyWzorzec = new TymczasowyWzorzecRozr(okres.okresO, upr, RodzajRozrWiekowanie, "Wpływy i wydatki", funkcje.ToArray());
            return tymczasowyWzorzec;
        }

        /// <summary>
        /// Temporary template for the unsettled and overdue receivables report with a fixed
        /// function list, 320 giving the per-interval columns.
        /// </summary>
        public TymczasowyWzorzecRozr StworzTymczasowyWzorzecNierozrachIPrzetermNalWOkresach()
        {
            List<Int32> funkcje = new List<Int32>();

            funkcje.Add(111);
            funkcje.Add(310);
            funkcje.Add(315);
            funkcje.Add(325);
            funkcje.Add(345);
            funkcje.Add(320);
            funkcje.Add(990);

            // Built the same way as the income and expenses template, with its own display name.
            TymczasowyWzorzecRozr tymczasowyWzorzec = new TymczasowyWzorzecRozr(okres.okresO, upr, RodzajRozrWiekowanie, "Nierozrachowane i przeterminowane należności w okresach", funkcje.ToArray());
            return tymczasowyWzorzec;
        }
    }
}
