/*
 * Lets a user reconcile counterparty settlement accounts and automatically match open settlement
 * entries in pairs. The two dialog entry points check the FK/ROZRACH/UZG permission before opening
 * their forms, and the forms receive this controller so they can call back into it.
 * DajKontrahentowDoUzgadniania reads settlement rows into a DSWyborKth dataset, groups consecutive
 * rows by SySlow and Analityka, and builds one multi-line presentation row per counterparty.
 * AutomatycznieRozlicz groups the chosen accounts by settlement group, then runs passes of
 * PobierzParyDoRozliczen. Each pass walks the numbered scenarios, finds a partner with
 * ZnajdzDekFK2GrupaKontOdDo and computes amounts with WyznaczKwotyRozl, and every pair is then
 * written in its own transaction. All methods share the permissions and period given to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infra.Testy;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using Infra.Standardy;
using Infra.NFK.Pomocnicze;
using Infra.Typy;
using Infra.Automaty;
using Infra.NFK.Integracje;
using Infra.Obliczenia;

namespace Infra.NFK.Rozrachunki {

    /// <summary>
    /// The instance holds only the user's permissions and the current period; each query scopes its
    /// data with okres.okresO, and the login from upr is stamped on the settlements it creates.
    /// </summary>
    [InfraExecutable("Infra", "Uzgadnianie")]
    [DbVersion(2, 80)]
    public class CntrlUzgadnianie {

        /// <summary>
        /// Used for permission checks, for the database access handed to temporary tables, and for
        /// the login written into settlement numbers and audit fields.
        /// </summary>
        Uprawnienia upr;
        /// <summary>
        /// Its okresO value is passed to every feature, decree and scenario query, so all results
        /// belong to this one period.
        /// </summary>
        XOkresy okres;



        public CntrlUzgadnianie(Uprawnienia upr, XOkresy okres) {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Returns a new controller on every call; nothing is cached between calls.
        /// </summary>
        public static CntrlUzgadnianie DajUchwyt(Uprawnienia upr, XOkresy okres) {
            return new CntrlUzgadnianie(upr, okres);
        }

        [InfraExecutable("NFK", "Rozrachunki - uzgadnianie kontrahentów")]
        [InfraPerm("FK", "ROZRACH", "UZG")]
        public void PokazSlownik() {
            // The permission is checked again at run time besides the attribute; without it the
            // user sees the standard dialog and no form is opened.
            if (!upr.CzyUprawniony("FK", "ROZRACH", "UZG")) {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            // The form gets this controller so it can call its methods; the using block disposes
            // the form after the modal dialog closes.
            using (var f = new FrmWyborKth(this, upr, okres)) {
                f.ShowDialog();
            }
        }

        [InfraExecutable("NFK", "Rozrachunki - uzgadnianie wszystkich kontrahentów miesiącami")]
        [InfraPerm("FK", "ROZRACH", "UZG")]
        public void PokazUzgadnianieWszystkichMiesiacami() {
            // Same permission rule as the single-counterparty dictionary: no permission means a
            // message and an early return.
            if (!upr.CzyUprawniony("FK", "ROZRACH", "UZG")) {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            // The form for all counterparties by month also receives this controller, permissions
            // and period, and is disposed once it is closed.
            using (var f = new UzgadnianieWieluKth.FrmUzgadnianieWszystkichMiesiacami(this, upr, okres)) {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Zwraca konta, które przy zapisie dowodu powinny byś uzgadniane z kontami po stronie WN
        /// </summary>
        public string[] DajKontaDowoduDoAutomatycznegoRozliczeniaPrzyZapisieDowodu(KluczDowodu dowod) {
            // Collects the accounts of one document whose settlement features ask for automatic
            // settlement of type "AutoDow"; the caller gets them in the document's account order.
            List<string> ret = new List<string>();
            var ds = new DSWyborKth();
            // The document key (period, year, month, number) selects the accounts that appear in
            // its decrees; if an account occurs twice, it can be returned twice.
            string[] konta = FKDekrety.DajKontaDowodu(dowod.OkresO, dowod.Rok, dowod.Mies, dowod.DowodNr);
            // The accounts go into a temporary table so the feature query can select by that
            // table's name; the table is disposed as soon as the features are loaded into the
            // dataset.
            using (TabelaTymczasowaKonto tt = new TabelaTymczasowaKonto(upr.DajDostepBd())) {
                tt.WstawDane(konta);
                FKRozrachunkiCechy.DajRozrachunkiCechyKontZWyboremKont(okres.okresO, tt.NazwaTabeli, ds.FKRozrachunkiCechyKont);
            }
            foreach (var konto in konta) {
                // Each account is looked up in the loaded features with a linear search; an
                // account that has no feature row is skipped and never returned.
                var row = (from r in ds.FKRozrachunkiCechyKont where r.Konto == konto select r).FirstOrDefault();
                if (row != null) {
                    bool autoRoz = false;
                    string autoRozJak = null;

                    // When the account belongs to a settlement group (GrupaRoz not null), the
                    // group's flags win over the account's own; a null flag counts as false and a
                    // null method as null.
                    if (!row.IsGrupaRozNull()) {

                        autoRoz = row.IsGrupaAutoRozNull() ? false : row.GrupaAutoRoz;
                        autoRozJak = row.IsGrupaAutoRozJakNull() ? null : row.GrupaAutoRozJak;
                    } else {
                        autoRoz = row.IsAutoRozNull() ? false : row.AutoRoz;
                        autoRozJak = row.IsAutoRozJakNull() ? null : row.AutoRozJak;
                    }

                    // The method name is compared case-insensitively in the current culture, so a
                    // flag of true with "autodow" also qualifies, while a null method never does.
                    if (autoRoz && string.Equals(autoRozJak, "AutoDow", StringComparison.CurrentCultureIgnoreCase))
                        ret.Add(konto);
                }
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Pobiera listę kontrahentów z kartoteki rozrachunków
        /// </summary>
        /// <param name="doDnia">data do której kontrahenci są analizowani</param>
        /// <param name="syWalut">wyłącznie kontrahenci w walutach (aby pominąć sztuczne PLN)</param>
        /// <param name="ds">dataset do którego dane będą zaczytane</param>
        public void DajKontrahentowDoUzgadniania(DateTime doDnia, string[] syWalut, bool doRozlWRamachJednegoKonta, bool doRozlNaRoznychKontach, DSWyborKth ds) {
            // This local is set to true and never changed, so the presentation table is always
            // cleared and filled by the code below.
            bool pokazujWszystkieKontrahenty = true;
            List<string> listaKont = new List<string>();

            // Both result tables are cleared first, so calling this again for another date or
            // currency list does not add to earlier results.
            ds.WyborKth.Clear();

            if (pokazujWszystkieKontrahenty)
                ds.WyborKthPrezentacja.Clear();

            // Grouping below compares each row only with the row before it, so rows of one SySlow
            // and Analityka must come back next to each other; if they are split, the counterparty
            // shows up as several presentation rows.
            FKRDekrety.PobierzDoUzgadnianiaKontarh(doDnia, okres.okresO, ds, ds.WyborKth.TableName);

            //usuwamy braki danych
            for (int i = ds.WyborKth.Rows.Count - 1; i >= 0; i--) {
                var row = (DSWyborKth.WyborKthRow)ds.WyborKth.Rows[i];

                if (row.IsSySlowNull() || row.IsAnalitykaNull())
                    ds.WyborKth.Rows.Remove(row);
            }

            // Sorted because Array.BinarySearch, used below to test whether a row's account is a
            // settlement account, needs sorted input.
            string[] wszystkieKontaRozr = XTPKOpis.DajWszystkieKonta(okres.okresO);
            Array.Sort(wszystkieKontaRozr);


            // Starting markers for the series comparison; the first data row differs from them and
            // so opens the first series, while konto_kom makes the first row's account be printed.
            string kom_SySlow = "+=aaa-----aaaaaaaaaaaaa";
            string kom_Analityka = "+=aaa-----aaaaaaaaaaaaa";
            string konto_kom = "+=aaa-----aaaaaaaaaaaaa";

            // These strings build the cells of one presentation row, with one newline-separated
            // line per account or currency line, so the columns line up line by line in the grid.
            string sySlow = "";
            string analityka = "";

            string konta = "";
            string sywaluty = "";

            string saldoRozlWN = "";
            string saldoRozlMA = "";
            string saldoRozl = "";

            string ileWN = "";
            string ileWNSuma = "";
            string ileMA = "";


            bool czyRozlWRamachTegoSamegoKonta = false;
            bool czyRozlNaRoznychKontach = false;
            DSWyborKth.WyborKthRow pierwszyRekord = null;

            // Decimal totals for the current counterparty; they decide whether the counterparty is
            // shown at all, while the strings only carry what is displayed.
            decimal s_SaldoRozlMA = 0;
            decimal s_SaldoRozlWN = 0;

            decimal saldoRozl_Sum = 0;

            decimal s_SaldoRozlWN_dodatnie = 0;

            decimal s_SaldoRozlMA_dodatnie = 0;

            decimal s_IleWN = 0;
            decimal s_IleMA = 0;

            // Each row either opens a new series, where the previous counterparty is judged and
            // emitted and the new one is scanned ahead, or it only appends its own detail line.
            for (int i = 0; i < ds.WyborKth.Rows.Count; i++) {
                // Despite its name, this is the current row i, not the first row of the series.
                pierwszyRekord = ds.WyborKth[i];

                if (ds.WyborKth[i].SySlow != kom_SySlow || ds.WyborKth[i].Analityka != kom_Analityka) //rozpoczyna sie nowa seria rekordudow ktore dotycza tego samego syslow i analityki
                {

                    // sySlow is empty only before the first series, so the first boundary emits
                    // nothing.
                    if (sySlow != "") {
                        // saldoRozl_Sum adds min(MA, WN) for each row; e.g. rows (WN 100, MA 0)
                        // and (WN 0, MA 60) give 0, which marks settlement within one account as
                        // done.
                        czyRozlWRamachTegoSamegoKonta = saldoRozl_Sum == 0; //czy są rozliczenia kontrahenta tylko w ramach jednego konta
                        // Compares the smaller of the two side totals with the per-row minimum
                        // sum; for the rows (WN 100, MA 0) and (WN 0, MA 60) this is 60 against 0,
                        // so the flag is false, while a single row (WN 100, MA 60) gives 60 = 60
                        // and true.
                        czyRozlNaRoznychKontach = Math.Min(Math.Abs(s_SaldoRozlMA), Math.Abs(s_SaldoRozlWN)) == saldoRozl_Sum; // czy rozliczenia odbywają się na różnych kontach


                        // A side whose total is zero but that still has more than one item
                        // counted, e.g. s_SaldoRozlMA 0 with s_IleMA 2, means entries that cancel
                        // each other remain and are worth showing.
                        bool czyPozostalaKompensata = (s_SaldoRozlMA == 0 && s_IleMA > 1) || (s_SaldoRozlWN == 0 && s_IleWN > 1);

                        // && binds tighter than ||, so each caller option is tied only to its own
                        // test; the counterparty is listed when a chosen kind of settlement is
                        // still incomplete or compensation remains.
                        if (doRozlWRamachJednegoKonta && (!czyRozlWRamachTegoSamegoKonta || czyPozostalaKompensata) ||
                            doRozlNaRoznychKontach && (!czyRozlNaRoznychKontach || czyPozostalaKompensata)) {
                            if (pokazujWszystkieKontrahenty)
                                ds.WyborKthPrezentacja.AddWyborKthPrezentacjaRow(
                                    true,
                                    sySlow,
                                    analityka,
                                    konta,
                                    sywaluty,
                                    saldoRozlWN,
                                    saldoRozlMA,
                                    saldoRozl,
                                    ileWN
                                );
                        }

                    }



                    // Everything is reset before the new series is loaded; konto_kom is not reset,
                    // so if the new series starts with the same account as the last row, that
                    // account is not printed again.
                    listaKont.Clear();

                    sySlow = "";
                    analityka = "";
                    konta = "";
                    sywaluty = "";
                    ileWNSuma = "";
                    ileWNSuma = "";
                    saldoRozlWN = "";
                    saldoRozlMA = "";
                    saldoRozl = "";
                    ileWN = "";

                    s_SaldoRozlMA = 0;
                    s_SaldoRozlWN = 0;

                    saldoRozl_Sum = 0;

                    s_SaldoRozlWN_dodatnie = 0;

                    s_SaldoRozlMA_dodatnie = 0;

                    s_IleWN = 0;
                    s_IleMA = 0;

                    // czyWieleKont and the currency list are filled by a forward scan that stops
                    // at the first row of another counterparty.
                    bool czyWieleKont = false;
                    kom_SySlow = ds.WyborKth[i].SySlow;
                    kom_Analityka = ds.WyborKth[i].Analityka;
                    string kom_Konto = ds.WyborKth[i].Konto;
                    var walutyKontrahenta = new List<string>();

                    //sprawdzamy czy dotyczy wielu kont
                    sySlow = ds.WyborKth[i].SySlow;
                    analityka = ds.WyborKth[i].Analityka;

                    // Scans from the current row to the end of the series without moving i; the
                    // outer loop still visits these rows later for their detail lines.
                    for (int j = i; j < ds.WyborKth.Rows.Count; j++) {
                        DSWyborKth.WyborKthRow row = ds.WyborKth[j];
                        if (row.SySlow != kom_SySlow || row.Analityka != kom_Analityka)
                            break;

                        // A currency is recorded once and only if the caller asked for it, so
                        // accounts in other currencies add nothing to the totals of a counterparty
                        // with many accounts.
                        if (!walutyKontrahenta.Contains(row.SyWalRozl) && syWalut.Contains(row.SyWalRozl))
                            walutyKontrahenta.Add(row.SyWalRozl);


                        if (row.Konto != kom_Konto)
                            czyWieleKont = true;
                    }

                    //przygotowuje wartości poszczególnych wierszy


                    if (czyWieleKont) {
                        // Marks whether the "Razem: " label has been put into the account column
                        // yet.
                        bool czyWypelnilsieAnalityka = false;

                        foreach (var sywal in walutyKontrahenta) {
                            // The totals are snapshotted before each currency, so the difference
                            // after the inner loop is that currency's subtotal; e.g. WN totals of
                            // 300 after EUR and 500 after USD give a USD line of 200.
                            decimal p_SaldoRozlMA = s_SaldoRozlMA, p_SaldoRozlWN = s_SaldoRozlWN, p_SaldoRozl_Sum = saldoRozl_Sum, p_IleWN = s_IleWN, p_IleMA = s_IleMA;
                            //wyciągam z dataset'u wiersze dotyczące kont, które mają być uzgadniane, oraz ich sumy przy okazji
                            for (int j = i; j < ds.WyborKth.Rows.Count; j++) {
                                DSWyborKth.WyborKthRow row = ds.WyborKth[j];
                                if (row.SySlow != kom_SySlow || row.Analityka != kom_Analityka)
                                    break;

                                // Only rows in the current currency add to the totals, which
                                // therefore keep summing across all requested currencies of the
                                // counterparty.
                                if (row.SyWalRozl == sywal) {
                                    s_SaldoRozlMA += row.SaldoRozlMA;
                                    s_SaldoRozlWN += row.SaldoRozlWN;
                                    saldoRozl_Sum += Math.Min(row.SaldoRozlMA, row.SaldoRozlWN);

                                    s_SaldoRozlWN_dodatnie += row.SaldoRozlWN;
                                    s_SaldoRozlMA_dodatnie += row.SaldoRozlMA;

                                    s_IleWN += row.IleWN;
                                    s_IleMA += row.IleMA;
                                }
                            }


                            // The account column gets "Razem: " on its first line and a bare
                            // newline for each further currency, so it keeps one line for every
                            // currency line.
                            if (czyWypelnilsieAnalityka)
                                konta += Environment.NewLine;
                            else {
                                konta = "Razem: ";
                                czyWypelnilsieAnalityka = true;
                            }

                            // From the second currency on, each value column starts a new line
                            // before its subtotal is appended.
                            if (sywaluty != "") {
                                sywaluty += Environment.NewLine;
                                saldoRozlWN += Environment.NewLine;
                                saldoRozlMA += Environment.NewLine;
                                saldoRozl += Environment.NewLine;
                                ileWN += Environment.NewLine;
                            }

                            sywaluty += sywal;
                            // "N2" formats with two decimals and the current culture's group
                            // separator, e.g. 1234.5 becomes "1,234.50" in an English culture.
                            saldoRozlWN += (s_SaldoRozlWN - p_SaldoRozlWN).ToString("N2");
                            saldoRozlMA += (s_SaldoRozlMA - p_SaldoRozlMA).ToString("N2");
                            ileWNSuma += (s_IleWN - p_IleWN).ToString("N2");
                            ileMA += (s_IleMA - p_IleMA).ToString("N2");
                            saldoRozl += (saldoRozl_Sum - p_SaldoRozl_Sum).ToString("N2");

                        }
                    }
                    else {
                        //nie wiele kont - wypelniam zmienne z całego wiersza
                        s_SaldoRozlMA += ds.WyborKth[i].SaldoRozlMA;
                        // With a single account, the totals are taken from the series' first row
                        // alone; later rows of that counterparty only add detail lines.
                        s_SaldoRozlWN += ds.WyborKth[i].SaldoRozlWN;
                        s_IleWN += ds.WyborKth[i].IleWN;
                        s_IleMA += ds.WyborKth[i].IleMA;

                        saldoRozl_Sum += Math.Min(ds.WyborKth[i].SaldoRozlMA, ds.WyborKth[i].SaldoRozlWN);

                        s_SaldoRozlWN_dodatnie += ds.WyborKth[i].SaldoRozlWN;
                        s_SaldoRozlMA_dodatnie += ds.WyborKth[i].SaldoRozlMA;
                    }
                }


                //wypełniam dane z poszczególnego wiersza

                if (Array.BinarySearch(wszystkieKontaRozr, pierwszyRekord.Konto) >= 0 && !listaKont.Contains(pierwszyRekord.Konto))
                    listaKont.Add(pierwszyRekord.Konto);

                // A detail line is written only for rows in a requested currency; rows in other
                // currencies leave no text.
                if (syWalut.Contains(pierwszyRekord.SyWalRozl)) {

                    // konta is non-empty once a totals block or an earlier detail line exists, so
                    // each new line is separated by a newline in every column.
                    if (konta != "") {
                        konta += Environment.NewLine;
                        sywaluty += Environment.NewLine;
                        saldoRozlWN += Environment.NewLine;
                        saldoRozlMA += Environment.NewLine;
                        saldoRozl += Environment.NewLine;
                        ileWN += Environment.NewLine;
                    }


                    // The account is printed only when it differs from the last printed one, so
                    // consecutive lines of the same account show it once and leave the rest blank.
                    if (pierwszyRekord.Konto != konto_kom) {
                        konta += pierwszyRekord.Konto;
                        konto_kom = pierwszyRekord.Konto;
                    }

                    sywaluty += pierwszyRekord.SyWalRozl;
                    saldoRozlWN += pierwszyRekord.SaldoRozlWN.ToString("N2");
                    saldoRozlMA += pierwszyRekord.SaldoRozlMA.ToString("N2");
                    // The settled part of a single row is the smaller of its two sides, matching
                    // what is added to saldoRozl_Sum.
                    saldoRozl += Math.Min(pierwszyRekord.SaldoRozlWN, pierwszyRekord.SaldoRozlMA).ToString("N2");
                    ileWN += pierwszyRekord.IleWN.ToString("N2");
                }

            }

            // A series is judged only when the next one starts, so the last counterparty is judged
            // here; if its account column is empty or blank, nothing is emitted.
            if (konta.Trim() != "") {
                czyRozlWRamachTegoSamegoKonta = saldoRozl_Sum == 0; //czy są rozliczenia kontrahenta tylko w ramach jednego konta
                czyRozlNaRoznychKontach = Math.Min(Math.Abs(s_SaldoRozlMA), Math.Abs(s_SaldoRozlWN)) == saldoRozl_Sum; // czy rozliczenia odbywają się na różnych kontach


                bool czyPozostalaKompensata = (s_SaldoRozlMA == 0 && s_IleMA > 1) || (s_SaldoRozlWN == 0 && s_IleWN > 1);

                if (doRozlWRamachJednegoKonta && (!czyRozlWRamachTegoSamegoKonta || czyPozostalaKompensata) ||
                    doRozlNaRoznychKontach && (!czyRozlNaRoznychKontach || czyPozostalaKompensata)) {
                    if (pokazujWszystkieKontrahenty)
                        ds.WyborKthPrezentacja.AddWyborKthPrezentacjaRow(
                            true,
                            sySlow,
                            analityka,
                            konta,
                            sywaluty,
                            saldoRozlWN,
                            saldoRozlMA,
                            saldoRozl,
                            ileWN
                        );
                }

            }

        }

        /// <summary>
        /// Służy do automatycznego rozliczenia pozycji (kontrahent + konto z rozliczeniem)
        /// </summary>
        public int AutomatycznieRozlicz(string[] kontaDoAnalizy, string[] waluty, DateTime dataDo, IRaportPostepu reporter = null) {
            // Counts the pairs written to the database, and this count is the method's result.
            int dodaneRozlWDokumentach = 0;
            // The integration is treated as active only when parameter "Konto1" of "RSAQUA_PAR"
            // exists and has a non-empty value.
            var urlParams = UtilParams.DajObiekt("RSAQUA_PAR", "Konto1");
            var czyWykorzystywaneRSAqua = urlParams != null && urlParams.wartosc != null && urlParams.wartosc != "";

            try {
                reporter.RaportWiadomoscEx("Przygotowanie listy kont");
                // Only accounts in the list whose settlement features enable automatic settlement
                // take part, grouped by settlement group or by the account itself.
                var kontaWGrupach = DajKontaDoAnalizyPogrupowaneWgGrupyRoz(kontaDoAnalizy);

                // One settlement controller is used for updating decrees after every pair in all
                // passes.
                var cntrlRTFFK = CntrlRozrachunki.DajUchwyt(upr, okres);
                int nrGrupy = 0;
                // Each pass pairs at most one entry per group and returns only the groups it
                // paired, so later passes revisit just those groups; the loop ends at the first
                // pass that pairs nothing, and an empty input runs no pass and returns 0.
                while (kontaWGrupach.Length > 0) {

                    nrGrupy++;
                    // A fresh dataset per pass keeps pairs from earlier passes from being written
                    // a second time.
                    var dsu = new DSUzgadnianie();

                    reporter.RaportWiadomoscEx($"Przebieg {nrGrupy}: tworzenie par rozliczeniowych");
                    kontaWGrupach = PobierzParyDoRozliczen(kontaWGrupach, waluty, dataDo, dsu, reporter);


                    //w tej chwili to tylko rejestracja rozliczeń
                    int nrPary = 0;
                    int iloscPar = dsu.RozliczeniaGrupKont.Count;
                    foreach (var parazkontami in dsu.RozliczeniaGrupKont) {

                        nrPary++;
                        reporter.RaportWiadomoscEx($"Przebieg {nrGrupy}: rozliczanie pary {nrPary} z {iloscPar}");
                        // Copies the prepared pair into the settlement record; key strings are
                        // trimmed and ArchiwumDataOd stays null when the pair row marked it null.
                        FKRDekretyRozliczenia nfk_Rozl = new FKRDekretyRozliczenia(
                                    (int?)parazkontami.OkresORozliczenia,
                                    (int?)parazkontami.RokRozliczenia,
                                    (int?)parazkontami.MiesRozliczenia,
                                    parazkontami.NrRozliczenia.Trim(),
                                    (int?)parazkontami.OkresO,
                                    (int?)parazkontami.Rok,
                                    (int?)parazkontami.Mies,
                                    parazkontami.DowodNr.Trim(),

                                    (int?)parazkontami.NrPozycjiKs,
                                    (int?)parazkontami.NrDekretu,
                                    parazkontami.ZStrony,
                                    (int?)parazkontami.NrPozycjiRozr,

                                    (int?)parazkontami.OkresORozl,
                                    (int?)parazkontami.RokRozl,
                                    (int?)parazkontami.MiesRozl,
                                    parazkontami.DowodNrRozl.Trim(),


                                    (int?)parazkontami.NrPozycjiKsRozl,
                                    (int?)parazkontami.NrDekretuRozl,
                                    parazkontami.ZStronyRozl,
                                    (int?)parazkontami.NrPozycjiRozrRozl,

                                    (decimal?)parazkontami.KwotaRozlWN,
                                    (decimal?)parazkontami.KwotaRozlMA,
                                    (decimal?)parazkontami.KwotaRozlWalWN,
                                    (decimal?)parazkontami.KwotaRozlWalMA,
                                    parazkontami.RodzajRozliczenia,
                                    (DateTime?)parazkontami.RozliczDtSporzadzenia,
                                    (DateTime?)parazkontami.RozliczDtOperacji,
                                    (decimal?)parazkontami.KursWzajemny,
                                    (bool?)parazkontami.Archiwum,
                                    parazkontami.IsArchiwumDataOdNull() ? (DateTime?)null : (DateTime?)parazkontami.ArchiwumDataOd,

                                    (DateTime?)parazkontami.KontoDataDo,
                                    (int?)parazkontami.OstatniOkresO,
                                    parazkontami.OstatnieKonto,

                                    parazkontami.OperZaloz,
                                    (DateTime?)parazkontami.DataCzasZaloz,
                                    parazkontami.Oper,
                                    (DateTime?)parazkontami.DataCzas
                                    );


                        // Each pair has its own transaction: the settlement is added, optionally
                        // passed to RSAqua and applied to the decrees, and ZatwierdzPrzyDispose is
                        // reached only after all three steps finished.
                        using (ITransakcjaBD bt = IoC.DajObiekt<ITransakcjaBD>()) {
                            nfk_Rozl.Dopisz();

                            // przerzucamy to rozliczenie całe na RSAqua
                            if (czyWykorzystywaneRSAqua) {
                                RSAquaIntegration.PrzetwarzajFKRDekretyRozliczenia(nfk_Rozl, upr, okres);
                            }

                            // The next pass reads the decrees from the database again, so the
                            // balances it pairs on include the effect of this update.
                            cntrlRTFFK.AktualizujRDekretyWgRozliczenia(nfk_Rozl, false, null, null, null);
                            bt.ZatwierdzPrzyDispose();
                        }

                        // Counted only after the transaction block for this pair is left.
                        dodaneRozlWDokumentach++;
                    }
                }
            }
            catch (AnulujException e) {
                // On cancellation the loop stops, the reporter's flag is set and the count of
                // pairs handled so far is returned; pairs written in their own earlier
                // transactions are not undone here.
                reporter.AnulowaniePrzetworzone = false;
            }
            return dodaneRozlWDokumentach;
        }

        /// <summary>
        /// Pobiera rozrachunkowe konta, na których zostały zdefiniowane cechy do rozliczeńi pogrupowane według grupy rozliczeniowej
        /// </summary>
        private GrupaKontDoRozliczenia[] DajKontaDoAnalizyPogrupowaneWgGrupyRoz(string[] kontaDoAnalizy) {
            // Settlement features are read for the listed accounts through a temporary table, in
            // the same way as for a single document.
            var ds = new DSWyborKth();
            using (TabelaTymczasowaKonto tt = new TabelaTymczasowaKonto(upr.DajDostepBd())) {
                tt.WstawDane(kontaDoAnalizy);
                FKRozrachunkiCechy.DajRozrachunkiCechyKontZWyboremKont(okres.okresO, tt.NazwaTabeli, ds.FKRozrachunkiCechyKont);
            }

            // The clone keeps the caller's array order; the sorted copy serves only the binary
            // search in the query.
            string[] kontaDoAnalizySort = (string[])kontaDoAnalizy.Clone();
            Array.Sort(kontaDoAnalizySort);

            // The group key is the settlement group number as text, or the account itself when the
            // account has no group; e.g. accounts 201-01 and 201-02 in group 5 form group "5",
            // while ungrouped 202-01 forms group "202-01".
            var kontaWGrupach = (

                          from cechyRozrach in ds.FKRozrachunkiCechyKont
                          where Array.BinarySearch(kontaDoAnalizySort, cechyRozrach.Konto) >= 0 // tylko konta do analizy
                          let kluczGrupy = (cechyRozrach.IsGrupaRozNull() ? cechyRozrach.Konto : cechyRozrach.GrupaRoz.ToString())

                          let algRoz = cechyRozrach.IsGrupaRozNull() ? cechyRozrach.AlgRoz : cechyRozrach.GrupaAlgRoz
                          let metRoz = cechyRozrach.IsGrupaRozNull() ? cechyRozrach.MetRoz : cechyRozrach.GrupaMetRoz
                          let autoRoz = cechyRozrach.IsGrupaAutoRozNull() ? cechyRozrach.AutoRoz : cechyRozrach.GrupaAutoRoz

                          where autoRoz // tylko konta oznaczone do autorozrachowania

                          group cechyRozrach by kluczGrupy into grupa

                          let pierwszeKonto = grupa.First()
                          let algRozGrupy = (pierwszeKonto.IsGrupaRozNull() ? pierwszeKonto.AlgRoz : pierwszeKonto.GrupaAlgRoz)
                          let metRozGrupy = (pierwszeKonto.IsGrupaRozNull() ? pierwszeKonto.MetRoz : pierwszeKonto.GrupaMetRoz)

                          select new GrupaKontDoRozliczenia {
                              // The algorithm and method of a group come from its first account,
                              // so accounts of a group are expected to share them.
                              IdGrupy = grupa.Key,
                              AlgRozGrupy = algRozGrupy,
                              MetRozGrupy = metRozGrupy,
                              KontaWGrupie = (from k in grupa
                                              select k.Konto).ToArray()
                          }
            ).ToArray();

            // Groups come out in the order the query grouping produces them;
            // PobierzParyDoRozliczen sorts its own copy.
            return kontaWGrupach;
        }

        /// <summary>
        /// Tworzy pary rozliczeniowe w dsu.RozliczeniaGrupKont na podstawie kont do analizy i scenariuszy rozliczeń i zwraca rozliczone grupy kont
        /// </summary>
        private GrupaKontDoRozliczenia[] PobierzParyDoRozliczen(GrupaKontDoRozliczenia[] kontaWGrupach, string[] waluty, DateTime dataDo, DSUzgadnianie dsu, IRaportPostepu reporter = null) {
            //klonuję, bo kolejność nie ma znaczenia a sortuję funkcja dekretFK1.GrupaKont ==d.GrupaKont && dekretFK2.GrupaKont ==d.GrupaKont dla dużej ilości słowników jest wąskim gardłem (np. 700k kontrahentów vs 500k dekretów)
            kontaWGrupach = (GrupaKontDoRozliczenia[])kontaWGrupach.Clone();
            // The copy is sorted because Array2.BinarySearchWartosc later looks groups up by
            // IdGrupy, which needs this order to follow that key.
            Array.Sort(kontaWGrupach);

            // Collects each group that got a pair in this call; a group is added at most once,
            // because pairing ends the loop over that group's entries.
            List<GrupaKontDoRozliczenia> rozliczoneGrupy = new List<GrupaKontDoRozliczenia>(kontaWGrupach.Length);


            // Scenarios are reloaded for the period; only positive numbers run, in ascending
            // order, so lower-numbered scenarios get the first chance to pair a group.
            dsu.ScenariuszRozliczenia.Clear();
            dsu.FillScenariuszRozliczenia(okres.okresO);

            var dsuk = new DSUzgadnianie();
            var scenariusze = dsu.ScenariuszRozliczenia.Where(s => s.NrScenariusza > 0).OrderBy(s => s.NrScenariusza);


            // All periods are loaded once so that DataDo of the last period of a pair can be
            // looked up without a query per pair.
            DSXOkresy okresyDS = new Infra.XInfra.DSXOkresy();
            XOkresy.DajWszystko(okresyDS);

            // Open decree entries of the given groups, currencies and end date are loaded once and
            // shared by all scenarios of this pass.
            var rDekrety = FKRDekrety.PobierzRDekretyDoRozliczen(okres.okresO, kontaWGrupach, waluty, dataDo);




            // Both sorted arrays are shallow clones holding the same entry objects, which lets
            // ZnajdzDekFK2GrupaKontOdDo skip the entry itself by reference.
            var rDekretySortGrupa = (RDekretyDoRozliczen[])rDekrety.Clone();
            // Both comparers must keep entries with the same GrupaKont together, because a binary
            // search by GrupaKont followed by a walk to the edges of the run is made on both
            // arrays.
            Array.Sort(rDekretySortGrupa, new RDekretyDoRozliczenSortIdGrupyDekretTerDataZapComparer());

            var rDekretySortCharAlgMet = (RDekretyDoRozliczen[])rDekrety.Clone();
            Array.Sort(rDekretySortCharAlgMet, new RDekretyDoRozliczenSortIdGrupyAlgMetComparer());


            // Groups paired in this call; DajRDekretyWGrupachKont skips them, so later scenarios
            // do not pair a group again in the same pass.
            HashSet<string> sparowaneGrupy = new HashSet<string>();

            foreach (var scenariusz in scenariusze) {
                RDekretyDoRozliczen[] rDekretyFK1Sort;
                // "R" in the scenario picks the array sorted by group, decree and dates; any other
                // value picks the one sorted by algorithm and method, which also sets the order in
                // which FK2 candidates are tried.
                if (scenariusz.RozrachTranFK1 == "R")
                    rDekretyFK1Sort = rDekretySortGrupa;
                else
                    rDekretyFK1Sort = rDekretySortCharAlgMet;

                RDekretyDoRozliczen[] rDekretyFK2Sort;
                if (scenariusz.RozrachTranFK2 == "R")
                    rDekretyFK2Sort = rDekretySortGrupa;
                else
                    rDekretyFK2Sort = rDekretySortCharAlgMet;


                // Enumerated lazily, so the check against sparowaneGrupy happens as each group is
                // reached.
                var rDekretyWGrupach = DajRDekretyWGrupachKont(rDekretyFK1Sort, sparowaneGrupy);
                foreach (var rDekretyWGrupie in rDekretyWGrupach) {
                    foreach (var dekretFK1 in rDekretyWGrupie) {

                        //filtrujemy spośród dekretów po uzgodnieniach istniejących grup kont tylko dekrety z dekretFK1.GrupaKont
                        int index = Array2.BinarySearchWartosc(rDekretyFK2Sort, dekretFK1.GrupaKont, d => d.GrupaKont);
                        {

                            //znajdujemy początek i koniec sekwencji
                            int indexStart = index - 1;
                            // For example, keys A, B, B, B, C with a hit at index 2 give
                            // indexStart 1 and indexEnd 3, a run of length 3.
                            while (indexStart >= 0) {
                                if (rDekretyFK2Sort[indexStart].GrupaKont != dekretFK1.GrupaKont)
                                    break;
                                indexStart--;
                            }
                            indexStart++;

                            int indexEnd = index + 1;
                            while (indexEnd < rDekretyFK2Sort.Length) {
                                if (rDekretyFK2Sort[indexEnd].GrupaKont != dekretFK1.GrupaKont)
                                    break;
                                indexEnd++;
                            }
                            indexEnd--;
                            //w zakresie indexStart, indexEnd są tylko dekrety z dokumentFK1.GrupaKont

                            //filtrujemy spośród podzbioru - według rodzaju rozrachunku

                            bool czyPasujeTransakcja = false;
                            // FK1 filter: "W" accepts any type; otherwise the type must match
                            // case-insensitively, and for "N" and "Z" the sign of the currency
                            // balance must agree with ZnakRozl, while "R" accepts either sign.
                            if (scenariusz.RozrachTranFK1 == "W")
                                czyPasujeTransakcja = true;
                            else if (string.Equals(dekretFK1.RozrachTran, scenariusz.RozrachTranFK1, StringComparison.CurrentCultureIgnoreCase)) {
                                if (scenariusz.RozrachTranFK1 == "N") {
                                    // For "N" with "ZMNIEJSZ", the entry must have a negative
                                    // currency WN balance or a positive currency MA balance; "Z"
                                    // uses the opposite signs.
                                    if (scenariusz.ZnakRozl == "ZMNIEJSZ" && (dekretFK1.SaldoRozlWalWN < 0 || dekretFK1.SaldoRozlWalMA > 0) ||
                                    scenariusz.ZnakRozl == "ZWIEKSZ" && (dekretFK1.SaldoRozlWalWN > 0 || dekretFK1.SaldoRozlWalMA < 0) ||
                                    scenariusz.ZnakRozl == "NIEDOTYCZY"
                                    )
                                        czyPasujeTransakcja = true;
                                }
                                else if (scenariusz.RozrachTranFK1 == "Z") {




                                    if (scenariusz.ZnakRozl == "ZMNIEJSZ" && (dekretFK1.SaldoRozlWalWN > 0 || dekretFK1.SaldoRozlWalMA < 0) ||
                                    scenariusz.ZnakRozl == "ZWIEKSZ" && (dekretFK1.SaldoRozlWalWN < 0 || dekretFK1.SaldoRozlWalMA > 0) ||
                                    scenariusz.ZnakRozl == "NIEDOTYCZY"
                                    )
                                        czyPasujeTransakcja = true;


                                }
                                else if (scenariusz.RozrachTranFK1 == "R")
                                    czyPasujeTransakcja = true;
                            }

                            {
                                //filtrujemy według różnicy kursowej
                                if (scenariusz.Scenariusz != "rkurs" || (!string.IsNullOrWhiteSpace(dekretFK1.RKursowa) && dekretFK1.RKursowa != "\0"))
                                    if (scenariusz.Scenariusz == "rkurs" || string.IsNullOrWhiteSpace(dekretFK1.RKursowa) || dekretFK1.RKursowa == "\0") {


                                    if (czyPasujeTransakcja) {
                                        // The length passed is indexEnd - indexStart + 1, so the
                                        // whole run of FK1's group is searched.
                                        var dekFK2 = ZnajdzDekFK2GrupaKontOdDo(dekretFK1, rDekretyFK2Sort, indexStart, indexEnd - indexStart + 1, scenariusz);
                                        if (dekFK2 != null) {
                                            bool czyPasujeWaluta = false;
                                            // A pair counts only if both entries share the last
                                            // account and neither is being edited; outside "rkurs"
                                            // they must also share the settlement currency.
                                            if (scenariusz.Scenariusz == "rkurs" || dekretFK1.SyWalRozl == dekFK2.SyWalRozl)
                                                if (dekretFK1.OstatnieKonto == dekFK2.OstatnieKonto && !dekretFK1.TrybEdycji && !dekFK2.TrybEdycji)
                                                    czyPasujeWaluta = true;

                                            // An FK1 entry with no currency in "korDok" or
                                            // "korPara" still marks the group as paired even when
                                            // no pair is recorded.
                                            bool czyPasujeSyWalNull = false;
                                            if (dekretFK1.SyWalRozl == null)
                                                if (scenariusz.Scenariusz == "korDok" || scenariusz.Scenariusz == "korPara")
                                                    czyPasujeSyWalNull = true;

                                            if (czyPasujeWaluta || czyPasujeSyWalNull) {
                                                //rejestruję grupę kont jako sparowaną, aby nie wyszukiwać w pętli dokumentów z zsrtonami
                                                lock (sparowaneGrupy)
                                                    sparowaneGrupy.Add(dekretFK1.GrupaKont);

                                                //jeśli grupy zostały sparowane tylko w kwestii dostorzenia ewentualnych różnic kursowych to wychodzimy z pętli
                                                if (!czyPasujeWaluta)
                                                    break;

                                                // Period and year are maxima taken separately, and
                                                // the month comes from the larger year*100+month;
                                                // e.g. year 5 month 11 against year 6 month 2 gives
                                                // max(511, 602) = 602, so month 2 of year 6.
                                                int okresO = Math.Max(dekretFK1.OkresO, dekFK2.OkresO);
                                                int rok = Math.Max(dekretFK1.Rok, dekFK2.Rok);
                                                int mies = Math.Max(dekretFK1.Rok * 100 + dekretFK1.Mies, dekFK2.Rok * 100 + dekFK2.Mies) - rok * 100;

                                                decimal kwotaRozlWN; decimal kwotaRozlMA; decimal kwotaRozlWalWN; decimal kwotaRozlWalMA;
                                                WyznaczKwotyRozl(scenariusz.Scenariusz, dekretFK1, dekFK2, out kwotaRozlWN, out kwotaRozlMA, out kwotaRozlWalWN, out kwotaRozlWalMA);
                                                // The type is "A" followed by both transaction
                                                // types, e.g. "ANZ" for an "N" entry paired with a
                                                // "Z" entry.
                                                string rodzajRozliczenia = "A" + dekretFK1.RozrachTran + dekFK2.RozrachTran;

                                                DateTime rozliczDtSporzadzenia = Math2.Max(dekretFK1.DowodDtSporzadzenia, dekFK2.DowodDtSporzadzenia);
                                                DateTime rozliczDtOperacji = Math2.Max(dekretFK1.DowodDtOperacji, dekFK2.DowodDtOperacji);

                                                int ostatniOkresO;
                                                string ostatnieKonto;
                                                // The entry with the later OstatniOkresO provides
                                                // both the last period and the last account; on a
                                                // tie FK1 wins.
                                                if (dekretFK1.OstatniOkresO >= dekFK2.OstatniOkresO) {
                                                    ostatniOkresO = dekretFK1.OstatniOkresO;
                                                    ostatnieKonto = dekretFK1.OstatnieKonto;
                                                } else {
                                                    ostatniOkresO = dekFK2.OstatniOkresO;
                                                    ostatnieKonto = dekFK2.OstatnieKonto;
                                                }

                                                // The cast to short and FindByOkresO expect this
                                                // period to be among the periods loaded above.
                                                DateTime kontoDataDo = okresyDS.XOkresy.FindByOkresO((short)ostatniOkresO).DataDo;

                                                // Every automatic pair gets a mutual rate of 1 and
                                                // is not archived.
                                                decimal kursWzajemny = 1;
                                                bool archiwum = false;
                                                DateTime? archiwumDataOd = null;



                                                //dodaje grupę kont pogrupowane według algorytmu i metody do tabeli DSUzgadnianie.RozliczeniaGrupKont)
                                                //tworzę grupę kont, która jest przygotowana do rozliczenia
                                                GrupaKontDoRozliczenia grupaKontDoRozliczenia;

                                                // The settlement number is the login followed by an
                                                // upper-case GUID in "D" format, so every pair gets
                                                // its own number.
                                                lock (dsu.RozliczeniaGrupKont) {
                                                    var rozliczenieGrupyKont = dsu.RozliczeniaGrupKont.AddRozliczeniaGrupKontRow(
                                                    dekretFK1.GrupaKont,
                                                    czyPasujeWaluta,
                                                    czyPasujeSyWalNull,
                                                    scenariusz.NrScenariusza,
                                                    okresO, rok, mies,
                                                    upr.Login + Guid.NewGuid().ToString("D").ToUpper(),

                                                    dekretFK1.OkresO, dekretFK1.Rok, dekretFK1.Mies, dekretFK1.DowodNr, dekretFK1.NrPozycjiKs, dekretFK1.NrDekretu, dekretFK1.ZStrony, dekretFK1.NrPozycjiRozr,
                                                    dekFK2.OkresO, dekFK2.Rok, dekFK2.Mies, dekFK2.DowodNr, dekFK2.NrPozycjiKs, dekFK2.NrDekretu, dekFK2.ZStrony, dekFK2.NrPozycjiRozr,

                                                    kwotaRozlWN, kwotaRozlMA, kwotaRozlWalWN, kwotaRozlWalMA,
                                                    rodzajRozliczenia, rozliczDtSporzadzenia, rozliczDtOperacji, kursWzajemny,

                                                    archiwum,
                                                    archiwumDataOd ?? DateTime.MaxValue,
                                                    kontoDataDo, ostatniOkresO, ostatnieKonto,

                                                    upr.Login, DateTime.Now, upr.Login, DateTime.Now
                                                        );
                                                    // The row is first filled with DateTime.MaxValue and
                                                    // then set to null, which AutomatycznieRozlicz turns
                                                    // into a null date.
                                                    if (archiwumDataOd == null)
                                                        rozliczenieGrupyKont.SetArchiwumDataOdNull();

                                                    // dodaje informacje nt. pogrupowanych kont do rozliczenia DSUzgadnianie.RozliczeniaGrupKont)
                                                    int iGK = Array2.BinarySearchWartosc(kontaWGrupach, dekretFK1.GrupaKont, k => k.IdGrupy);
                                                    grupaKontDoRozliczenia = kontaWGrupach[iGK];
                                                    rozliczoneGrupy.Add(grupaKontDoRozliczenia);
                                                }
                                                // Only one pair per group is made in each call; the
                                                // break ends the loop over the group's entries, and
                                                // further pairs wait for the next pass.
                                                break;

                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The groups returned are exactly the ones worth revisiting; an empty result ends the
            // passes in AutomatycznieRozlicz.
            return rozliczoneGrupy.ToArray();
        }

        /// <summary>
        /// Oblicza faktyczne wartości do rozliczenia
        /// </summary>
        private static void WyznaczKwotyRozl(string scenariusz, RDekretyDoRozliczen dekFK1, RDekretyDoRozliczen dekFK2, out decimal kwotaRozlWN, out decimal kwotaRozlMA, out decimal kwotaRozlWalWN, out decimal kwotaRozlWalMA) {
            // Outside "rkurs", the currency amounts are found first and the PLN amounts after
            // them, each side limited by the smaller open balance.
            if (scenariusz != "rkurs") {

                kwotaRozlWalWN = 0;
                // If FK2 is not on the WN side, FK1's open WN currency amount is settled against
                // FK2's MA currency balance; e.g. FK1 WN 100, MA 20 leaves 80, so FK2 MA 50 gives
                // 50 and FK2 MA 120 gives 80.
                if (dekFK2.ZStrony != "WN") {
                    //mniejsza wartość

                    decimal nieRozliczonaKwotaRozlWalWN = dekFK1.SaldoRozlWalWN - dekFK1.SaldoRozlWalMA;
                    // The branch for negative balances picks the value nearer zero: with 50 open
                    // and FK2 at -30, -50 < -30, so -30 is taken.
                    if (dekFK2.SaldoRozlWalMA >= 0 && nieRozliczonaKwotaRozlWalWN >= dekFK2.SaldoRozlWalMA
                        || dekFK2.SaldoRozlWalMA < 0 && nieRozliczonaKwotaRozlWalWN < dekFK2.SaldoRozlWalMA)
                        kwotaRozlWalWN = dekFK2.SaldoRozlWalMA;
                    else
                        kwotaRozlWalWN = nieRozliczonaKwotaRozlWalWN;
                }


                kwotaRozlWalMA = 0;
                // The mirror of the WN case: FK1's open MA amount is settled against FK2's WN
                // currency balance unless FK2 is on the MA side.
                if (dekFK2.ZStrony != "MA") {
                    //mniejsza wartość

                    decimal nieRozliczonaKwotaRozlWalMA = dekFK1.SaldoRozlWalMA - dekFK1.SaldoRozlWalWN;
                    if (dekFK2.SaldoRozlWalWN >= 0 && nieRozliczonaKwotaRozlWalMA >= dekFK2.SaldoRozlWalWN
                        || dekFK2.SaldoRozlWalWN < 0 && nieRozliczonaKwotaRozlWalMA < dekFK2.SaldoRozlWalWN)
                        kwotaRozlWalMA = dekFK2.SaldoRozlWalWN;
                    else
                        kwotaRozlWalMA = nieRozliczonaKwotaRozlWalMA;
                }




                kwotaRozlWN = 0;

                decimal walutaFK1NaWaluteFK2Przelicznik;
                FKDekrety dekret_dekretFK1;
                FKDekretyWaluta dekretWaluta_dekretFK1;

                //konwersja kwot - rozliczanie na waluty
                if (dekFK2.ZStrony != "WN") {

                    // In PLN the same smaller-amount rule is applied to the base balances instead
                    // of the currency balances.
                    if (dekFK1.SyWalRozl == "PLN") {
                        //mniejsza wartość

                        decimal nieRozliczonaKwotaRozlWN = dekFK1.SaldoRozlWN - dekFK1.SaldoRozlMA;
                        if (dekFK2.SaldoRozlMA >= 0 && nieRozliczonaKwotaRozlWN >= dekFK2.SaldoRozlMA
                            || dekFK2.SaldoRozlMA < 0 && nieRozliczonaKwotaRozlWN < dekFK2.SaldoRozlMA)
                            kwotaRozlWN = dekFK2.SaldoRozlMA;
                        else
                            kwotaRozlWN = nieRozliczonaKwotaRozlWN;
                    }
                    else {
                        //mniejsza wartość
                        decimal nieRozliczonaKwotaRozlWalWN = dekFK1.SaldoRozlWalWN - dekFK1.SaldoRozlWalMA;
                        // When FK2's currency balance is the limiting one, the PLN amount comes
                        // from FK2; otherwise FK1's whole open PLN WN balance is taken.
                        if (dekFK2.SaldoRozlWalMA >= 0 && nieRozliczonaKwotaRozlWalWN >= dekFK2.SaldoRozlWalMA
                            || dekFK2.SaldoRozlWalMA < 0 && nieRozliczonaKwotaRozlWalWN < dekFK2.SaldoRozlWalMA)
                            {

                            // Rate per unit, e.g. KursRozl 430 with KursJednPrzelRozl 100 gives
                            // 4.30.
                            walutaFK1NaWaluteFK2Przelicznik = dekFK1.KursRozl / (decimal)dekFK1.KursJednPrzelRozl;


                            // If the stored currency data of FK1's decree has the same currency,
                            // rate and unit, the rate is recomputed as amount / currency amount /
                            // unit; any exception while loading is ignored and the rate above is
                            // kept.
                            try {
                                dekret_dekretFK1 = FKDekrety.DajObiekt(dekFK1.OkresO, dekFK1.Rok, dekFK1.Mies, dekFK1.DowodNr, dekFK1.NrPozycjiKs, dekFK1.NrDekretu);
                                dekretWaluta_dekretFK1 = FKDekretyWaluta.DajObiekt(dekFK1.OkresO, dekFK1.Rok, dekFK1.Mies, dekFK1.DowodNr, dekFK1.NrPozycjiKs, dekFK1.NrDekretu);
                                if (dekret_dekretFK1 != null && dekretWaluta_dekretFK1 != null) {
                                    if (dekretWaluta_dekretFK1.syWalRozlWN == dekFK1.SyWalRozl && (decimal)dekretWaluta_dekretFK1.kursRozlWN.Value == dekFK1.KursRozl && dekretWaluta_dekretFK1.kursJednPrzelRozlWN == dekFK1.KursJednPrzelRozl)
                                        walutaFK1NaWaluteFK2Przelicznik = dekret_dekretFK1.dekretKwotaWN.Value / dekretWaluta_dekretFK1.dekretKwotaWalRozlWN.Value / (decimal)dekretWaluta_dekretFK1.kursJednPrzelRozlWN.Value;
                                }
                            }
                            catch { }

                            // If the currency amount equals FK2's whole currency balance, FK2's
                            // PLN balance is taken as it is; otherwise the converted value is
                            // rounded to two decimals, e.g. 50 × 4.3057 = 215.285 becomes 215.29.
                            if (kwotaRozlWalWN == dekFK2.SaldoRozlWalMA)
                                kwotaRozlWN = dekFK2.SaldoRozlMA;
                            else
                                kwotaRozlWN = Math.Round((dekFK2.SaldoRozlWalMA * walutaFK1NaWaluteFK2Przelicznik), 2, MidpointRounding.AwayFromZero);
                        }
                        else
                            kwotaRozlWN = dekFK1.SaldoRozlWN - dekFK1.SaldoRozlMA;
                    }
                }

                kwotaRozlMA = 0;
                //konwersja kwot - rozliczanie na waluty
                if (dekFK2.ZStrony != "MA") {

                    // Same PLN rule for the MA side: the smaller of FK1's open MA amount and FK2's
                    // WN balance.
                    if (dekFK1.SyWalRozl == "PLN") {

                        decimal nieRozliczonaKwotaRozlMA = dekFK1.SaldoRozlMA - dekFK1.SaldoRozlWN;
                        if (dekFK2.SaldoRozlWN >= 0 && nieRozliczonaKwotaRozlMA >= dekFK2.SaldoRozlWN
                            || dekFK2.SaldoRozlWN < 0 && nieRozliczonaKwotaRozlMA < dekFK2.SaldoRozlWN)
                            kwotaRozlMA = dekFK2.SaldoRozlWN;
                        else
                            kwotaRozlMA = nieRozliczonaKwotaRozlMA;
                    }
                    else {

                        // As on the WN side, FK2's limiting WN currency balance leads to FK2's PLN
                        // amount; otherwise FK1's open PLN MA balance is used.
                        decimal nieRozliczonaKwotaRozlWalMA = dekFK1.SaldoRozlWalMA - dekFK1.SaldoRozlWalWN;
                        if (dekFK2.SaldoRozlWalWN >= 0 && nieRozliczonaKwotaRozlWalMA >= dekFK2.SaldoRozlWalWN
                            || dekFK2.SaldoRozlWalWN < 0 && nieRozliczonaKwotaRozlWalMA < dekFK2.SaldoRozlWalWN)
                            {
                            walutaFK1NaWaluteFK2Przelicznik = dekFK1.KursRozl / (decimal)dekFK1.KursJednPrzelRozl;

                            try {
                                dekret_dekretFK1 = FKDekrety.DajObiekt(dekFK1.OkresO, dekFK1.Rok, dekFK1.Mies, dekFK1.DowodNr, dekFK1.NrPozycjiKs, dekFK1.NrDekretu);
                                dekretWaluta_dekretFK1 = FKDekretyWaluta.DajObiekt(dekFK1.OkresO, dekFK1.Rok, dekFK1.Mies, dekFK1.DowodNr, dekFK1.NrPozycjiKs, dekFK1.NrDekretu);
                                if (dekret_dekretFK1 != null && dekretWaluta_dekretFK1 != null) {
                                    if (dekretWaluta_dekretFK1.syWalRozlMA == dekFK1.SyWalRozl && (decimal)dekretWaluta_dekretFK1.kursRozlMA.Value == dekFK1.KursRozl && dekretWaluta_dekretFK1.kursJednPrzelRozlMA == dekFK1.KursJednPrzelRozl)
                                        walutaFK1NaWaluteFK2Przelicznik = dekret_dekretFK1.dekretKwotaMA.Value / dekretWaluta_dekretFK1.dekretKwotaWalRozlMA.Value / (decimal)dekretWaluta_dekretFK1.kursJednPrzelRozlMA.Value;
                                }
                            }
                            catch { }


                            if (kwotaRozlWalMA == dekFK2.SaldoRozlWalWN)
                                kwotaRozlMA = dekFK2.SaldoRozlWN;
                            else
                                kwotaRozlMA = Math.Round((dekFK2.SaldoRozlWalWN * walutaFK1NaWaluteFK2Przelicznik), 2, MidpointRounding.AwayFromZero);
                        }
                        else {
                            kwotaRozlMA = dekFK1.SaldoRozlMA - dekFK1.SaldoRozlWN;
                        }
                    }
                }
            }
            else {
                //rozliczam różnice kursowe
                kwotaRozlWalWN = 0;
                kwotaRozlWalMA = 0;

                // In "rkurs" no currency amount is settled; entries on the same side cancel FK1's
                // PLN balance on the other column with a negated value, e.g. FK1 WN 12.40 gives
                // kwotaRozlMA -12.40.
                if (dekFK1.ZStrony == dekFK2.ZStrony) {
                    if (dekFK2.ZStrony == "WN") {
                        kwotaRozlWN = 0;
                        kwotaRozlMA = -dekFK1.SaldoRozlWN;
                    }
                    else {
                        kwotaRozlWN = -dekFK1.SaldoRozlMA;
                        kwotaRozlMA = 0;
                    }
                }
                else {
                    if (dekFK2.ZStrony != "WN") {
                        // On opposite sides, when FK2 has no currency WN balance and FK1's MA
                        // excess does not exceed FK2's WN balance, FK1's net WN is settled;
                        // otherwise FK2's MA balance is taken.
                        if (dekFK2.SaldoRozlWalWN == 0 && (dekFK1.SaldoRozlMA - dekFK1.SaldoRozlWN) <= dekFK2.SaldoRozlWN) // uzgadniamy w obrębie waluty PLN i/lub PLN 0
                            kwotaRozlWN = dekFK1.SaldoRozlWN - dekFK1.SaldoRozlMA;
                        else
                            kwotaRozlWN = dekFK2.SaldoRozlMA;
                    }
                    else {
                        kwotaRozlWN = 0;
                    }


                    if (dekFK2.ZStrony != "MA") {
                        // The mirror check for the MA column uses FK2's MA balances and FK1's net
                        // WN excess.
                        if (dekFK2.SaldoRozlWalMA == 0 && (dekFK1.SaldoRozlWN - dekFK1.SaldoRozlMA) <= dekFK2.SaldoRozlMA)
                            kwotaRozlMA = dekFK1.SaldoRozlMA - dekFK1.SaldoRozlWN;
                        else
                            kwotaRozlMA = dekFK2.SaldoRozlWN;
                    }
                    else {
                        kwotaRozlMA = 0;
                    }
                }
            }

        }





        /// <summary>
        /// Pobiera dekrety z grupami
        /// </summary>
        private IEnumerable<IEnumerable<RDekretyDoRozliczen>> DajRDekretyWGrupachKont(RDekretyDoRozliczen[] rDekrety, HashSet<string> sparowaneGrupy) {

            // A null or empty array gives no groups. Otherwise the sorted array is split into runs
            // of equal GrupaKont, e.g. keys A, A, B give ranges 0..1 and 2..2.
            if (rDekrety != null && rDekrety.Length > 0) {

                int indexStart = 0;
                var gkluczPoprzedni = rDekrety[indexStart].GrupaKont;

                for (int i = 1; i < rDekrety.Length; i++) {
                    if (rDekrety[i].GrupaKont != gkluczPoprzedni) {
                        // sparowaneGrupy is read only when a run ends, so a group paired while
                        // earlier runs were processed is skipped as well.
                        if (!sparowaneGrupy.Contains(gkluczPoprzedni))
                            yield return DajRDekretyOdDo(indexStart, i - 1, rDekrety);

                        gkluczPoprzedni = rDekrety[i].GrupaKont;
                        indexStart = i;
                    }
                }


                // The last run has no following key to close it, so it is yielded after the loop.
                if (!sparowaneGrupy.Contains(gkluczPoprzedni))
                    yield return DajRDekretyOdDo(indexStart, rDekrety.Length - 1, rDekrety);
            }
        }

        /// <summary>
        /// Pobiera dokumenty FK w danym przedziale tablicy.
        /// </summary>
        /// <param name="indexOd">indeks od którego pobieramy dokumenty</param>
        /// <param name="indexDo">indeks do którego pobieramy dokumenty (włącznie)</param>
        /// <param name="rDekrety">tablica dokumentów FK</param>
        private IEnumerable<RDekretyDoRozliczen> DajRDekretyOdDo(int indexOd, int indexDo, RDekretyDoRozliczen[] rDekrety) {
            // The upper bound is inclusive, and the items are produced lazily from the shared
            // array.
            for (int i = indexOd; i <= indexDo; i++)
                yield return rDekrety[i];
        }


        /// <summary>
        /// Scans the run of FK1's group in the order of the chosen FK2 array and returns the first
        /// entry that passes every filter, so the sort order decides which partner is preferred.
        /// </summary>
        private RDekretyDoRozliczen ZnajdzDekFK2GrupaKontOdDo(RDekretyDoRozliczen dekFK1, RDekretyDoRozliczen[] rDekretySortGrupa, int indexStart, int dlugosc, DSUzgadnianie.ScenariuszRozliczeniaRow scenariusz) {
            //posortowane są dekrety według grupy, która musi być jednakowa
            for (int i = indexStart; i < indexStart + dlugosc; i++) {
                var dekFK2 = rDekretySortGrupa[i];
                // Both sorted arrays hold the same objects, so a reference check is enough to skip
                // FK1 itself.
                if (ReferenceEquals(dekFK2, dekFK1))
                    continue;//szybszy niż Equals

                // Entries marked with an exchange difference are never returned as the partner.
                if (string.IsNullOrWhiteSpace(dekFK2.RKursowa) || dekFK2.RKursowa == "\0") {
                    // The "Para" algorithm and the "korPara" scenario need the same pair number
                    // after trimming; "korDok" needs the same document and DokLp.
                    if (dekFK1.GrupaAlgRoz == "Para" && dekFK2.NrPary.Trim() != dekFK1.NrPary.Trim())
                        continue;
                    if (scenariusz.Scenariusz == "korPara" && dekFK2.NrPary.Trim() != dekFK1.NrPary.Trim())
                        continue;
                    if (scenariusz.Scenariusz == "korDok" && (dekFK1.OkresO != dekFK2.OkresO || dekFK1.Rok != dekFK2.Rok || dekFK1.Mies != dekFK2.Mies || dekFK1.DowodNr != dekFK2.DowodNr || dekFK1.DokLp != dekFK2.DokLp))
                        continue;

                    bool czyPasujeTransakcja = false;
                    // FK2 filter: "W" accepts any type; otherwise the types must match, "rkurs"
                    // then accepts any sign, "N" needs a positive currency WN or negative MA
                    // balance, "Z" the reverse, and "R" any sign.
                    if (scenariusz.RozrachTranFK2 == "W")
                        czyPasujeTransakcja = true;
                    else if (string.Equals(dekFK2.RozrachTran, scenariusz.RozrachTranFK2, StringComparison.CurrentCultureIgnoreCase)) {
                        if (scenariusz.Scenariusz == "rkurs")
                            czyPasujeTransakcja = true;
                        else {
                            if (scenariusz.RozrachTranFK2 == "N" && (dekFK2.SaldoRozlWalWN > 0 || dekFK2.SaldoRozlWalMA < 0) ||
                            scenariusz.RozrachTranFK2 == "Z" && (dekFK2.SaldoRozlWalWN < 0 || dekFK2.SaldoRozlWalMA > 0) ||
                            scenariusz.RozrachTranFK2 == "R")
                                czyPasujeTransakcja = true;
                        }
                    }

                    if (czyPasujeTransakcja) {
                        //filtruję na bazie znaku rozliczeń
                        bool czyPasujeZnakRozl = false;
                        // "ZMNIEJSZ" needs currency balances pointing in opposite directions, e.g.
                        // FK1 with WN 100 and FK2 with MA 100; "ZWIEKSZ" needs the same direction.
                        if (scenariusz.ZnakRozl == "ZMNIEJSZ") {
                            if ((dekFK1.SaldoRozlWalWN > 0 || dekFK1.SaldoRozlWalMA < 0) && (dekFK2.SaldoRozlWalWN < 0 || dekFK2.SaldoRozlWalMA > 0) ||
                                (dekFK1.SaldoRozlWalWN < 0 || dekFK1.SaldoRozlWalMA > 0) && (dekFK2.SaldoRozlWalWN > 0 || dekFK2.SaldoRozlWalMA < 0))
                                czyPasujeZnakRozl = true;
                        }
                        else if (scenariusz.ZnakRozl == "ZWIEKSZ") {
                            if ((dekFK1.SaldoRozlWalWN > 0 || dekFK1.SaldoRozlWalMA < 0) && (dekFK2.SaldoRozlWalWN > 0 || dekFK2.SaldoRozlWalMA < 0) ||
                                (dekFK1.SaldoRozlWalWN < 0 || dekFK1.SaldoRozlWalMA > 0) && (dekFK2.SaldoRozlWalWN < 0 || dekFK2.SaldoRozlWalMA > 0))
                                czyPasujeZnakRozl = true;
                        }
                        else if (scenariusz.ZnakRozl == "NIEDOTYCZY") {

                            // "NIEDOTYCZY" uses net PLN balances: "rkurs" only needs both to be
                            // non-zero, other scenarios need opposite signs; any other ZnakRozl
                            // value matches nothing.
                            if (scenariusz.Scenariusz == "rkurs" && (dekFK1.SaldoRozlWN - dekFK1.SaldoRozlMA) != 0 && (dekFK2.SaldoRozlWN - dekFK2.SaldoRozlMA) != 0)//możliwe nadpłaty na różnych znakach np.
                                czyPasujeZnakRozl = true;
                            else if (((dekFK1.SaldoRozlWN - dekFK1.SaldoRozlMA) > 0 && (dekFK2.SaldoRozlWN - dekFK2.SaldoRozlMA) < 0) ||
                              (dekFK1.SaldoRozlWN - dekFK1.SaldoRozlMA) < 0 && (dekFK2.SaldoRozlWN - dekFK2.SaldoRozlMA) > 0)
                                czyPasujeZnakRozl = true;
                        }

                        if (czyPasujeZnakRozl) {
                            bool czyPasujeScenariusz = false;
                            // "dekret" needs the same period, year, document, position and decree
                            // number, and "pozks" the same fields without the decree number; the
                            // month is not compared in either case.
                            if (scenariusz.Scenariusz == "dekret") {
                                if (dekFK1.OkresO == dekFK2.OkresO && dekFK1.Rok == dekFK2.Rok && dekFK1.DowodNr == dekFK2.DowodNr && dekFK1.NrPozycjiKs == dekFK2.NrPozycjiKs && dekFK1.NrDekretu == dekFK2.NrDekretu)
                                    czyPasujeScenariusz = true;
                            }
                            else if (scenariusz.Scenariusz == "pozks") {
                                if (dekFK1.OkresO == dekFK2.OkresO && dekFK1.Rok == dekFK2.Rok && dekFK1.DowodNr == dekFK2.DowodNr && dekFK1.NrPozycjiKs == dekFK2.NrPozycjiKs)
                                    czyPasujeScenariusz = true;
                            }
                            else
                                czyPasujeScenariusz = true;


                            if (czyPasujeScenariusz) {
                                bool czyZgodnoscPar = false;

                                if (scenariusz.Scenariusz == "korPara" && scenariusz.ZnakRozl == "ZWIEKSZ" && !string.IsNullOrEmpty(dekFK1.NrPary) && dekFK1.NrPary.Trim() == dekFK2.NrPary.Trim())
                                    czyZgodnoscPar = true;
                                else if (scenariusz.Scenariusz == "korPara" && scenariusz.ZnakRozl == "ZMNIEJSZ")
                                    czyZgodnoscPar = true;
                                else
                                    czyZgodnoscPar = true;

                                if (czyZgodnoscPar) {
                                    bool czyZgodnoscDokRozl = false;

                                    // In "korDok" with "ZWIEKSZ", FK2's correction reference must
                                    // point at FK1's document and item; "ZMNIEJSZ" passes, and
                                    // "korDok" with any other sign mode fails.
                                    if (scenariusz.Scenariusz == "korDok" && scenariusz.ZnakRozl == "ZWIEKSZ" && dekFK1.OkresO == dekFK2.DokKorOkresO && dekFK1.Rok == dekFK2.DokKorRok && dekFK1.Mies == dekFK2.DokKorMies && dekFK1.DowodNr == dekFK2.DokKorDowodNr && dekFK1.DokLp == dekFK2.DokKorDokLp)
                                        czyZgodnoscDokRozl = true;
                                    else if (scenariusz.Scenariusz == "korDok" && scenariusz.ZnakRozl == "ZMNIEJSZ")
                                        czyZgodnoscDokRozl = true;
                                    else if (scenariusz.Scenariusz != "korDok")
                                        czyZgodnoscDokRozl = true;

                                    if (czyZgodnoscDokRozl)
                                        return dekFK2;

                                }
                            }
                        }
                    }

                }
            }

            // Null means no partner in this run, so the caller goes on to the next FK1 entry of
            // the group.
            return null;
        }


    }
}
