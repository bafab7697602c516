/*
 * Implements compensation, the offsetting of open settlement balances of a counterparty: it shows
 * dialogs for picking counterparties and printing, builds the list of counterparties that have
 * something to offset, writes the compensation entries into a voucher dataset, saves that voucher
 * and prepares data for its printout. The only state shared between methods is the permissions
 * object and the period. DopiszFKDowNagDoDSObsDowodu must add the voucher header before
 * GenerujDekretyDoDowoduKompensaty runs, because that method and KompensujRDekretyZeStrony read
 * the header as FKDowNag[0]. ZapiszDowodKompensaty then saves the header, entries, currency rows
 * and settlement rows in one call. GenerujDekretyDoDowoduKompensaty finds each row's side with
 * DajStroneRDekretu and its open amount with DajSaldoRDekretu, then hands each side to
 * KompensujRDekretyZeStrony.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Pomocnicze;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.Obliczenia;
using Infra.Standardy;
using Infra.XInfra;
using Infra.NFK.Kompensaty.Wydruk;
using FKRdekretyRow = Infra.NFK.Rozrachunki.DSUzgadnianieRozrachunkow.FKRdekretyRow;
using FKDowNagRow = Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDowNagRow;
using FKDekretyRow = Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDekretyRow;
using FKDekretyWalutaRow = Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDekretyWalutaRow;
using FKRDekretyRow = Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKRDekretyRow;

namespace Infra.NFK.Kompensaty
{
    /// <summary>
    /// Holds only the permissions and period given to the constructor. Every method builds its own
    /// datasets and helper controllers from these two values, so an instance keeps no other state
    /// between calls.
    /// </summary>
    [InfraExecutable("NFK", "Kompensaty")]
    [DbVersion(2, 80)]
    public class CntrlKompensaty
    {
        /// <summary>
        /// Gives the operator login that is stamped on every created row, and is passed on to the
        /// dialogs, the report and the helper controllers.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Its okresO selects the account descriptions and the exchange-rate table. It is also
        /// passed on to the dialogs and controllers.
        /// </summary>
        private XOkresy okres;

        public CntrlKompensaty(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }
        
        /// <summary>
        /// Returns a new controller on each call; no instance is kept for reuse.
        /// </summary>
        public static CntrlKompensaty DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlKompensaty(upr, okres);
        }

        /// <summary>
        /// Opens the counterparty selection dialog modally and passes this controller so the dialog
        /// can call back into it. The form is disposed once it closes.
        /// </summary>
        [InfraExecutable("NFK", "Kompensaty - uzgadnianie kontrahentów")]
        public void PokazSlownik()
        {
            using (FrmWyborKth f = new FrmWyborKth(this, upr, okres))
                f.ShowDialog();
        }

        /// <summary>
        /// Printing happens inside the FormClosing handler, and only when the user closes the
        /// conditions dialog with DialogResult OK. The report gets the entered conditions, with the
        /// dialog that is still open as its owner. Closing the dialog from code, or with any other
        /// result, prints nothing.
        /// </summary>
        [InfraExecutable("NFK", "Kompensaty - wdruk dokumentu")]
        public void PokazWydrukDokumentuKompensaty()
        {
            using (var f = new Wydruk.FrmKompensataDokumentWarunki(okres))
            {
                f.FormClosing += (s, ev) =>
                {
                    if (ev.CloseReason == CloseReason.UserClosing && f.DialogResult == DialogResult.OK)
                    {
                        var wydruk = new Wydruk.RptKompensataDokument(upr, this, okres);
                        wydruk.PokazWydruk(f.DaneWprowadzone, f);
                    }
                };
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Fills ds.WyborKthPrezentacja with at most one row per counterparty, meaning one pair of
        /// SySlow and Analityka. The loaded rows are split per counterparty, account and currency.
        /// Rows of one counterparty are grouped by comparing each row with the previous key, so
        /// they must arrive next to each other. A group is tested and possibly added when the key
        /// changes, and the last group is handled after the loop. The two flags choose which kind
        /// of offsetting makes a group qualify.
        /// </summary>
        public void DajKontrahentowDoKompensat(DateTime doDnia, string[] syWalut, bool doRozlWRamachJednegoKonta, bool doRozlNaRoznychKontach, DSWyborKth ds)
        {
            // Controls both the clearing of the presentation table and every row added to it
            // below.
            bool tylkoDane = true;

            // W tej procedurze występuje część program używa narzuconej specyfiki jaką jest fakt że rekordy kontrahentów i z kolejnych kont są oddzielnymi wierszami w tabeli. 

            List<string> klucze = new List<string>();
            //==============================================

            ds.WyborKth.Clear();
            if (tylkoDane)
                ds.WyborKthPrezentacja.Clear();

            // Loads the candidate rows into the WyborKth table. The removal loop that follows
            // drops rows that have no dictionary code or no analytic code.
            FKRDekrety.PobierzDoKompensatKontarh(doDnia, okres.okresO, ds, ds.WyborKth.TableName);

            //usuwamy braki danych (konta rozrachunkowe bez kontrahenta), jak przy uzgadnianiu
            for (int i = ds.WyborKth.Rows.Count - 1; i >= 0; i--)
                if (ds.WyborKth[i].IsSySlowNull() || ds.WyborKth[i].IsAnalitykaNull())
                    ds.WyborKth.Rows.RemoveAt(i);
            // Sorted with the default string comparison, which is the same ordering
            // Array.BinarySearch uses later to check whether a row's account has a description.
            string[] wszystkieOpisyKont = XInfra.XTPKOpis.DajWszystkieKonta(okres.okresO);
            Array.Sort(wszystkieOpisyKont);

            // Key of the group being built. A row whose SySlow or Analityka differs from these
            // values closes the previous group and starts a new one.
            var lastSySlowKth = "+=aaa-----aaaaaaaaaaaaa";
            var lastAnalityka = "+=aaa-----aaaaaaaaaaaaa";
            // Last account written into tekstKonto. Consecutive rows on the same account therefore
            // show the account number only once. It is reset at each group start.
            var lastKonto = "+=aaa-----aaaaaaaaaaaaa";

            // Cell texts for the presentation row. The lines for each account or currency are
            // joined with Environment.NewLine, so one grid cell can show several lines.
            string tekstSySlowKth = "";
            string tekstAnalityka = "";
            //Nagłówki pól w datagridView
            string tekstKonto = "";
            string tekstSyWal = "";
            string tekstKwotaWNKomp = "";
            string tekstKwotaMAKomp = "";
            string tekstKwotaWNVerif = "";
            string tekstKwotaMAVerif = "";
            string tekstIleFak = "";
            string tekstIleFakVerif = "";

            // Set when any row of the group has IleRozrachTranN or IleRozrachTranZ above zero.
            // When doRozlWRamachJednegoKonta is set, a group is shown only if both flags are true.
            bool czyRozlRoz = false, czyRozlJedn = false;
            bool czyNicWiecejDoRozlNaRoznychKontach = false;
            bool czyNicDoRozlWRamachJednegoKonta = false;

            DSWyborKth.WyborKthRow row = null;
            // Group totals of SaldoRozlMA and SaldoRozlWN, compared below with the sum of per-row
            // minimums.
            decimal kwotaRozlMA = 0;
            decimal kwotaRozlWN = 0;
            decimal sumaMinKwotRozlKthPrezWyb = 0; // suma kwot dla kthSK, Analityki, syWaluty wziętych tylko do dalszego rozliczenia
            // Running WN and MA totals kept alongside the amounts above.
            decimal sortKwotaWNVerif = 0;
            decimal sortKwotaMAVerif = 0;

            // Item counts for the group: sortIleFak adds IleMA and sortIleFakVerif adds IleWN.
            decimal sortIleFak = 0;
            decimal sortIleFakVerif = 0;
            //==============================
            for (int a = 0; a < ds.WyborKth.Rows.Count; a++)
            {
                // Taken before the group check, so the text appended at the end of the loop body
                // covers every row, including the first row of a new group.
                row = ds.WyborKth[a];
                // Start of a new group. The previous group is tested and possibly emitted first,
                // and only then are the accumulators reset.
                if (ds.WyborKth[a].SySlow != lastSySlowKth || ds.WyborKth[a].Analityka != lastAnalityka)
                {
                    // Still empty on the very first row, so nothing is emitted before a group has
                    // been built.
                    if (tekstSySlowKth != "") // liczone na poprzednich kontach
                    {
                        // Nothing can be offset within a single account when the sum of per-row
                        // min(MA, WN) is zero. Example: rows with MA 100 / WN 0 and MA 0 / WN 40
                        // give a sum of 0.
                        czyNicDoRozlWRamachJednegoKonta = sumaMinKwotRozlKthPrezWyb == 0;
                        // Offsetting across accounts adds nothing when min(|MA total|, |WN total|)
                        // equals the per-row minimum sum. In the example above, min(100, 40) is 40
                        // against a sum of 0, so offsetting across accounts is still possible.
                        czyNicWiecejDoRozlNaRoznychKontach
                            = Math.Min(Math.Abs(kwotaRozlMA), Math.Abs(kwotaRozlWN)) == sumaMinKwotRozlKthPrezWyb;

                        // The && operators bind before ||. A side whose total is zero but which
                        // has more than one item (IleMA for MA, IleWN for WN) also makes the group
                        // qualify under either mode.
                        bool czyStronaZerowaZWielomaFakturami = kwotaRozlMA == 0 && sortIleFak > 1 || kwotaRozlWN == 0 && sortIleFakVerif > 1;

                        // The group qualifies when a requested mode finds something to offset.
                        // When both flags are false, no group is ever emitted.
                        if ((doRozlWRamachJednegoKonta && (!czyNicDoRozlWRamachJednegoKonta || czyStronaZerowaZWielomaFakturami))
                            || (doRozlNaRoznychKontach && (!czyNicWiecejDoRozlNaRoznychKontach || czyStronaZerowaZWielomaFakturami)))
                        {
                            // With the within-one-account mode on, the group also needs rows with
                            // IleRozrachTranN above zero and rows with IleRozrachTranZ above zero.
                            // With that mode off, the condition above decides on its own.
                            if (!doRozlWRamachJednegoKonta || czyRozlRoz && czyRozlJedn)
                            {
                                if (tylkoDane)
                                    ds.WyborKthPrezentacja.AddWyborKthPrezentacjaRow(true, tekstSySlowKth, tekstAnalityka, tekstKonto, tekstSyWal, tekstKwotaWNVerif, tekstKwotaMAVerif, tekstKwotaWNKomp, tekstKwotaMAKomp);
                            }
                        }
                    }

                    // Per-group list of the accounts that have a description, refilled for every
                    // row at the end of the loop body.
                    klucze.Clear();

                    // Clears every text and total so nothing carries over from the previous
                    // counterparty.
                    tekstSySlowKth = "";
                    tekstAnalityka = "";
                    tekstKonto = "";
                    tekstSyWal = "";
                    tekstKwotaWNKomp = "";
                    tekstKwotaMAKomp = "";
                    tekstKwotaWNVerif = "";
                    tekstKwotaMAVerif = "";
                    tekstIleFak = "";
                    tekstIleFakVerif = "";

                    kwotaRozlMA = 0;
                    kwotaRozlWN = 0;
                    sumaMinKwotRozlKthPrezWyb = 0;
                    sortKwotaWNVerif = 0;
                    sortKwotaMAVerif = 0;
                    sortIleFak = 0;
                    sortIleFakVerif = 0;

                    czyRozlRoz = false;
                    czyRozlJedn = false;
                    bool czyGrupaNaRoznychKontach = false; // czy w analityce kto z Kontoem
                    lastSySlowKth = row.SySlow;
                    lastAnalityka = row.Analityka;
                    // Reset so the first account of the new group is always written.
                    lastKonto = "+=aaa-----aaaaaaaaaaaaa";
                    // A forward scan from the current row to the end of the group records which
                    // requested currencies appear and whether the group spans more than one
                    // account.
                    string pierwszeKontoGrupy = row.Konto;
                    var laSyWalRozl = new List<string>();

                    tekstSySlowKth = row.SySlow;
                    tekstAnalityka = row.Analityka;
                    for (int i = a; i < ds.WyborKth.Rows.Count; i++)
                    {
                        var f = ds.WyborKth[i];
                        if (f.SySlow != lastSySlowKth || f.Analityka != lastAnalityka)
                            break;// koniec dla danej Analityki i kta.

                        // Each currency is listed once, in the order it is first seen, and only if
                        // it appears in syWalut.
                        if (!laSyWalRozl.Contains(f.SyWalRozl))
                        {
                            if (syWalut.Contains(f.SyWalRozl))
                                laSyWalRozl.Add(f.SyWalRozl);
                        }

                        if (f.Konto != pierwszeKontoGrupy)
                            czyGrupaNaRoznychKontach = true;
                    }

                    // Group spanning several accounts: the totals are built here, once at the
                    // group start, per requested currency over every row of the group. The per-row
                    // text at the end of the loop body still adds each row's own lines.
                    if (czyGrupaNaRoznychKontach)
                    {
                        bool pierwszeWyliczWart = false;
                        foreach (string b in laSyWalRozl)
                        {
                            // For currency b, adds only the rows of the current group in that
                            // currency. Rows in currencies missing from syWalut never reach
                            // laSyWalRozl and are left out.
                            for (int i = a; i < ds.WyborKth.Rows.Count; i++)
                            {
                                var f = ds.WyborKth[i];
                                if (f.SySlow != lastSySlowKth || f.Analityka != lastAnalityka)
                                    break;// koniec

                                if (f.SyWalRozl == b)
                                {
                                    kwotaRozlMA += f.SaldoRozlMA;
                                    kwotaRozlWN += f.SaldoRozlWN;

                                    sumaMinKwotRozlKthPrezWyb += Math.Min(f.SaldoRozlMA, f.SaldoRozlWN);

                                    sortKwotaWNVerif += f.SaldoRozlWN;
                                    sortKwotaMAVerif += f.SaldoRozlMA;

                                    sortIleFakVerif += f.IleWN;
                                    sortIleFak += f.IleMA;
                                }
                            }

                            // The first currency line of tekstKonto starts with the "Razem: "
                            // label. Each later currency starts a new line.
                            if (pierwszeWyliczWart)
                            {
                                tekstKonto += Environment.NewLine;
                            }
                            else
                            {
                                tekstKonto = "Razem: ";
                                pierwszeWyliczWart = true;
                            }
                            
                            // From the second currency on, the values of each column are separated
                            // from the previous currency's values by a line break.
                            if (tekstSyWal != "")
                            {
                                tekstSyWal += Environment.NewLine;
                                tekstKwotaWNKomp += Environment.NewLine;
                                tekstKwotaMAKomp += Environment.NewLine;
                                tekstKwotaWNVerif += Environment.NewLine;
                                tekstKwotaMAVerif += Environment.NewLine;
                            }

                            tekstSyWal += b;
                            // N2 formatting gives two decimals and group separators taken from the
                            // current culture.
                            tekstKwotaWNVerif += kwotaRozlWN.ToString("N2");
                            tekstKwotaMAVerif += kwotaRozlMA.ToString("N2");
                            tekstIleFakVerif += sortIleFakVerif.ToString("N2");
                            tekstIleFak += sortIleFak.ToString("N2");
                            tekstKwotaWNKomp += sumaMinKwotRozlKthPrezWyb.ToString("N2");
                        }
                    }
                    else
                    {
                        //Pierszy rekord bez dalszych zagłeieński. Czyli stary model.

                        kwotaRozlMA += ds.WyborKth[a].SaldoRozlMA;
                        // Group on a single account: only the current row enters the totals here.
                        // Its currency is not checked against syWalut, unlike in the branch above.
                        kwotaRozlWN += ds.WyborKth[a].SaldoRozlWN;

                        sortIleFakVerif += ds.WyborKth[a].IleWN;
                        sortIleFak += ds.WyborKth[a].IleMA;
                        // Adds the row's smaller balance. For example, MA 300 and WN 120 add 120.
                        sumaMinKwotRozlKthPrezWyb += Math.Min(ds.WyborKth[a].SaldoRozlMA, ds.WyborKth[a].SaldoRozlWN);

                        sortKwotaWNVerif += ds.WyborKth[a].SaldoRozlWN;
                        sortKwotaMAVerif += ds.WyborKth[a].SaldoRozlMA;
                    }
                }

                // The list is sorted, so a non-negative result means the account has a
                // description. Each such account is added once.
                if (Array.BinarySearch(wszystkieOpisyKont, row.Konto) >= 0)
                {
                    if (!klucze.Contains(row.Konto))
                        klucze.Add(row.Konto);
                }

                // Checked on every row, so a single row of the group is enough to set each flag.
                if (row.IleRozrachTranN > 0)
                    czyRozlRoz = true;
                if (row.IleRozrachTranZ > 0)
                    czyRozlJedn = true;

                // Display lines for each row, added only for requested currencies. Every line
                // after the first starts with a line break in each column.
                if (syWalut.Contains(row.SyWalRozl))
                {
                    if (tekstKonto != "")
                    {
                        tekstKonto += Environment.NewLine;
                        tekstSyWal += Environment.NewLine;
                        tekstKwotaWNVerif += Environment.NewLine;
                        tekstKwotaMAVerif += Environment.NewLine;
                        tekstKwotaWNKomp += Environment.NewLine;
                        tekstKwotaMAKomp += Environment.NewLine;
                    }

                    // The account is written only when it differs from the previous row's account,
                    // so further currencies on the same account leave that line of the account
                    // cell empty.
                    if (row.Konto != lastKonto)
                    {
                        tekstKonto += row.Konto;
                        lastKonto = row.Konto;
                    }

                    tekstSyWal += row.SyWalRozl;

                    tekstKwotaWNVerif += row.SaldoRozlWN.ToString("N2");
                    tekstKwotaMAVerif += row.SaldoRozlMA.ToString("N2");
                    // Both compensation columns show min(WN, MA) of the row. For example, WN 250
                    // and MA 80 show 80 in each column.
                    tekstKwotaWNKomp += Math.Min(row.SaldoRozlWN, row.SaldoRozlMA).ToString("N2");
                    tekstKwotaMAKomp += Math.Min(row.SaldoRozlWN, row.SaldoRozlMA).ToString("N2");
                }
            }

            //================
            //  po petli
            //===========================
            if (tekstKonto.Trim() != "")
            {
                // The loop never tests the last group, so the same test used at a group change is
                // applied here. It runs only when that group produced some account text.
                czyNicDoRozlWRamachJednegoKonta = sumaMinKwotRozlKthPrezWyb == 0;
                czyNicWiecejDoRozlNaRoznychKontach = Math.Min(Math.Abs(kwotaRozlMA), Math.Abs(kwotaRozlWN)) == sumaMinKwotRozlKthPrezWyb;
                
                bool czyStronaZerowaZWielomaFakturami = kwotaRozlMA == 0 && sortIleFak > 1 || kwotaRozlWN == 0 && sortIleFakVerif > 1;

                if ((doRozlWRamachJednegoKonta && (!czyNicDoRozlWRamachJednegoKonta || czyStronaZerowaZWielomaFakturami))
                    || (doRozlNaRoznychKontach && (!czyNicWiecejDoRozlNaRoznychKontach || czyStronaZerowaZWielomaFakturami)))
                {
                    if (!doRozlWRamachJednegoKonta || czyRozlRoz && czyRozlJedn)
                    {
                        if (tylkoDane)
                            ds.WyborKthPrezentacja.AddWyborKthPrezentacjaRow(true, tekstSySlowKth, tekstAnalityka, tekstKonto, tekstSyWal, tekstKwotaWNVerif, tekstKwotaMAVerif, tekstKwotaWNKomp, tekstKwotaMAKomp);
                    }
                }
            }
        }

        /// <summary>
        /// Adds compensation entries to the voucher whose header is FKDowNag[0] and returns the
        /// number of FKDekrety rows added. The queued settlement rows are grouped by settlement
        /// currency. Within each currency, the WN side and the MA side are offset against each
        /// other up to the smaller of their open totals.
        /// </summary>
        public int GenerujDekretyDoDowoduKompensaty(DSFKObslugaDowodu dsObsDowodu, FKRdekretyRow[] kolejkaRDekretow, string trescDekretu, string opisDekretu, DateTime dataZaplaty, string syRozrachTran, Int16 nrPozycjiKs, IRaportPostepu reporter)
        {
            FKDowNagRow nowyDowodKompensaty = dsObsDowodu.FKDowNag[0];

            // Counted before anything is added, so the return value covers only rows created by
            // this call. Existing entries that get amounts added are not counted.
            int liczbaDekretowPrzed = dsObsDowodu.FKDekrety.Count;
            // Groups the queued rows by SyWalRozl. Within each currency the rows keep their queue
            // order, and they are used up in that order.
            var rDekretyWgWaluty = new Dictionary<string, List<FKRdekretyRow>>();
            foreach (FKRdekretyRow r in kolejkaRDekretow)
            {
                List<FKRdekretyRow> dekrety;
                if (!rDekretyWgWaluty.TryGetValue(r.SyWalRozl, out dekrety))
                {
                    dekrety = new List<FKRdekretyRow>();
                    rDekretyWgWaluty.Add(r.SyWalRozl, dekrety);
                }
                dekrety.Add(r);
            }

            // Shared by both sides and all currencies. It maps each source entry key to the
            // voucher entry created for it, so later rows from the same source entry add to that
            // entry instead of creating a new one.
            var przenumerowanieDekretow = new Dictionary<KluczDekretu, KluczDekretu>();

            foreach (string walutaRozliczenia in rDekretyWgWaluty.Keys)
            {
                // The rate date is the day before the voucher's preparation date.
                DateTime dataKursuWaluty = nowyDowodKompensaty.DowodDtSporzadzenia.AddDays(-1);

                // PLN needs no lookup. For any other currency, a missing rate stops the whole
                // generation.
                decimal kursNBPDep = walutaRozliczenia == "PLN"
                    ? 1
                    : new XInfra.CntrlXTabKursowWalut(upr, okres).DajKursZBazyLubInternetu(okres.okresO, walutaRozliczenia, "NBP", dataKursuWaluty).kursSredni.Value; //rzucenie wyjątku jeśli nie ma kursu waluty


                var rDekretyWaluty = rDekretyWgWaluty[walutaRozliczenia];

                var rDekretyWnListDoKomp = new List<FKRdekretyRow>();
                var rDekretyMaListDoKomp = new List<FKRdekretyRow>();

                // Najpierw przygotowuję podział na Wn i Ma.
                foreach (var r in rDekretyWaluty)
                {
                    // Skips rows with no side (both residuals null or zero) and rows whose amount
                    // on their side is not positive.
                    var strona = DajStroneRDekretu(r);
                    if (strona == StronaEnum.WN)
                    {
                        if (DajSaldoRDekretu(r, strona.Value) > 0)
                            rDekretyWnListDoKomp.Add(r);

                    }
                    else if (strona == StronaEnum.MA)
                    {
                        if (DajSaldoRDekretu(r, strona.Value) > 0)
                            rDekretyMaListDoKomp.Add(r);
                    }
                }
                decimal sumaWnSaldoPoRozr = rDekretyWnListDoKomp.Sum(r => DajSaldoRDekretu(r, StronaEnum.WN));
                decimal sumaMaSaldoPoRozr = rDekretyMaListDoKomp.Sum(r => DajSaldoRDekretu(r, StronaEnum.MA));

                // The amount to offset in this currency is the smaller side total. Example: WN 500
                // + 300 = 800 against MA 600 gives 600, so MA closes fully and 200 stays open on
                // WN.
                decimal sumaSaldWMinMax = Math.Min(sumaWnSaldoPoRozr, sumaMaSaldoPoRozr);
                // Each side is used up in list order until that amount is reached. The remaining
                // balance each call returns is not used here.
                KompensujRDekretyZeStrony(dsObsDowodu, przenumerowanieDekretow, sumaSaldWMinMax, rDekretyWnListDoKomp.ToArray(), StronaEnum.WN, trescDekretu, opisDekretu, walutaRozliczenia, kursNBPDep, dataKursuWaluty, dataZaplaty, syRozrachTran, nrPozycjiKs);
                KompensujRDekretyZeStrony(dsObsDowodu, przenumerowanieDekretow, sumaSaldWMinMax, rDekretyMaListDoKomp.ToArray(), StronaEnum.MA, trescDekretu, opisDekretu, walutaRozliczenia, kursNBPDep, dataKursuWaluty, dataZaplaty, syRozrachTran, nrPozycjiKs);
            }
            // Header totals are recomputed over every entry of the voucher, including entries that
            // existed before this call.
            dsObsDowodu.FKDowNag[0].DowodObWN = dsObsDowodu.FKDekrety.Sum(d => d.DekretKwotaWN);
            dsObsDowodu.FKDowNag[0].DowodObMA = dsObsDowodu.FKDekrety.Sum(d => d.DekretKwotaMA);

            return dsObsDowodu.FKDekrety.Count - liczbaDekretowPrzed;
        }

        /// <summary>
        /// Saves everything the methods above added to the dataset in a single call to ZapiszDowod.
        /// </summary>
        public void ZapiszDowodKompensaty(DSFKObslugaDowodu dsObsDowodu)
        {
            CntrlObslugaDowodow cntrlObsDow = new CntrlObslugaDowodow(upr, okres);
            cntrlObsDow.ZapiszDowod(dsObsDowodu, false, null, null);
        }


        /// <summary>
        /// Kompensuje rozrachunek będący podstawą operacji rozliczenia. Zapisuje operacje rozliczeń w dowodzie wypłaty jako FKdekrety. Aktualizuje wiersze FKRDekrety które dekret rozrahcunku. Update tabile FKRDekrety
        /// </summary>
        /// <returns>Saldo pozostałe do skompensowania.</returns>
        public decimal KompensujRDekretyZeStrony(DSFKObslugaDowodu dsObsDowodu, Dictionary<KluczDekretu, KluczDekretu> przenumerowanieDekretow, decimal saldoDoKomp, FKRdekretyRow[] rDekrety, StronaEnum strona, string trescDekretu, string opisDekretu, string syWaluty, decimal kursWal, DateTime dataKursu, DateTime dataZaplaty, string syRozrachTran, Int16 nrPozycjiKs)
        {
            // For zero or negative input nothing is added, and 0 is returned rather than the
            // input.
            if (saldoDoKomp <= 0)
            {
                return 0;
            }
            // Loaded only for currencies other than PLN. Every later use of xwalObiekt sits behind
            // the same non-PLN check.
            XWykazWalut xwalObiekt = null;
            if (syWaluty != "PLN")
            {
                xwalObiekt = XWykazWalut.DajObiekt(syWaluty);
            }

            FKDowNagRow naglowekDowodu = dsObsDowodu.FKDowNag[0];

            // Each row takes the smaller of its own open amount and what is still left to offset,
            // so the last row used may close only partly.
            foreach (FKRdekretyRow rDekret in rDekrety)
            {
                if (saldoDoKomp == 0)
                    break;

                // Example: with 600 to offset and rows open for 500 and 300, the first row closes
                // 500 and leaves 100. The second row closes 100, leaving 0, and the loop stops.
                decimal kwotaDoZamkniecia = Math.Min(DajSaldoRDekretu(rDekret, strona), saldoDoKomp);
                decimal kwotaDoZamknieciaWaluta;
                // The amount is converted as amount × rate / jePrzelicz and rounded half away from
                // zero to two decimals. Example: 123.45 at rate 4.3215 with jePrzelicz 1 gives
                // 533.49.
                if (syWaluty != "PLN")
                {
                    //przeliczenie kwoty w walucie na PLN
                    kwotaDoZamknieciaWaluta = Math.Round(kwotaDoZamkniecia * kursWal / (decimal)xwalObiekt.jePrzelicz, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    kwotaDoZamknieciaWaluta = kwotaDoZamkniecia;
                }

                // The source entry read from the database. Its document number, tax markers and
                // tax-obligation dates are copied to the voucher entry.
                FKDekrety fkd = FKDekrety.DajObiekt(rDekret.OkresO, rDekret.Rok, rDekret.Mies, rDekret.DowodNr, rDekret.NrPozycjiKs, rDekret.NrDekretu);
                var klucz = new KluczDekretu(rDekret.OkresO, rDekret.Rok, rDekret.Mies, rDekret.DowodNr, rDekret.NrPozycjiKs, rDekret.NrDekretu);

                KluczDekretu obecnyKluczNowegoDekretu;

                // The first time a source entry is seen, it gets the next entry number under
                // nrPozycjiKs. That number is the highest number already in the dataset plus one,
                // or 1 when there is none.
                if (!przenumerowanieDekretow.TryGetValue(klucz, out obecnyKluczNowegoDekretu))
                {
                    // Znajdź maksymalną wartość przechowywaną w kluczach NrDekretu + 1
                    var maxNrDekretu = dsObsDowodu.FKDekrety.Where(d => d.NrPozycjiKs == nrPozycjiKs).Select(d => d.NrDekretu).DefaultIfEmpty().Max(); // bo zawsze do 0 wartość defaultowa

                    maxNrDekretu++;
                    obecnyKluczNowegoDekretu = new KluczDekretu(naglowekDowodu.OkresO, naglowekDowodu.Rok, naglowekDowodu.Mies, naglowekDowodu.DowodNr, nrPozycjiKs, maxNrDekretu);
                    przenumerowanieDekretow.Add(klucz, obecnyKluczNowegoDekretu);
                }

                // If an earlier row of the same source entry already created this entry, the entry
                // is reused and the amounts below are added to it.
                FKDekretyRow nowyDekret = dsObsDowodu.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(obecnyKluczNowegoDekretu.OkresO, obecnyKluczNowegoDekretu.Rok, obecnyKluczNowegoDekretu.Mies, obecnyKluczNowegoDekretu.DowodNr, obecnyKluczNowegoDekretu.NrPozycjiKs, obecnyKluczNowegoDekretu.NrDekretu);
                if (nowyDekret == null)
                {
                    // A new entry starts with zero amounts and empty tax markers. The fields for
                    // the side being processed are filled in below.
                    nowyDekret = dsObsDowodu.FKDekrety.NewFKDekretyRow();

                    nowyDekret.OkresO = naglowekDowodu.OkresO;
                    nowyDekret.Rok = naglowekDowodu.Rok;
                    nowyDekret.Mies = naglowekDowodu.Mies;
                    nowyDekret.DowodNr = naglowekDowodu.DowodNr;
                    nowyDekret.NrPozycjiKs = obecnyKluczNowegoDekretu.NrPozycjiKs;
                    nowyDekret.NrDekretu = obecnyKluczNowegoDekretu.NrDekretu;
                    nowyDekret.SetDokLpNull();
                    nowyDekret.DekretLpDz = 0;
                    nowyDekret.DekretDokNr = fkd.dekretDokNr;
                    nowyDekret.DekretDokDtWys = naglowekDowodu.DowodDtOperacji;

                    nowyDekret.DekretTresc = trescDekretu;
                    nowyDekret.DekretOpis = opisDekretu;
                    // -- KwotaWN i KwotaMA poniżej
                    nowyDekret.RKursowaWN = '\0';
                    nowyDekret.RKursowaMA = '\0';
                    nowyDekret.PodatekWN = '\0';
                    nowyDekret.PodatekMA = '\0';
                    nowyDekret.DekretySySchematu = null;
                    nowyDekret.DekretKwotaWN = 0;
                    nowyDekret.DekretKwotaMA = 0;

                    nowyDekret.OperZaloz = upr.Login;
                    nowyDekret.DataCzasZaloz = DateTime.Now;
                    nowyDekret.Oper = upr.Login;
                    nowyDekret.DataCzas = DateTime.Now;
                    dsObsDowodu.FKDekrety.AddFKDekretyRow(nowyDekret);
                }

                // Only the side being processed is written, using the row's OstatnieKonto as the
                // account. The .Value on the tax marker throws if the source entry has no marker
                // on that side.
                if (strona == StronaEnum.WN)
                {
                    nowyDekret.KontoWN = rDekret.OstatnieKonto;
                    nowyDekret.DekretKwotaWN += kwotaDoZamknieciaWaluta;
                    nowyDekret.PodatekWN = fkd.podatekWN.Value;

                    if (fkd.dataZobPodWN.HasValue)
                        nowyDekret.DataZobPodWN = fkd.dataZobPodWN.Value;
                }
                else
                {
                    nowyDekret.KontoMA = rDekret.OstatnieKonto;
                    nowyDekret.DekretKwotaMA += kwotaDoZamknieciaWaluta;
                    nowyDekret.PodatekMA = fkd.podatekMA.Value;

                    if (fkd.dataZobPodMA.HasValue)
                        nowyDekret.DataZobPodMA = fkd.dataZobPodMA.Value;
                }

                // The currency row is created once per voucher entry with neutral values
                // (conversion units 1). The side being processed then gets the currency, the NBP
                // rate, the date and the added amounts.
                if (syWaluty != "PLN")
                {
                    FKDekretyWalutaRow dekretWaluta = dsObsDowodu.FKDekretyWaluta.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(obecnyKluczNowegoDekretu.OkresO, obecnyKluczNowegoDekretu.Rok, obecnyKluczNowegoDekretu.Mies, obecnyKluczNowegoDekretu.DowodNr, obecnyKluczNowegoDekretu.NrPozycjiKs, obecnyKluczNowegoDekretu.NrDekretu);

                    if (dekretWaluta == null)
                    {
                        dekretWaluta = dsObsDowodu.FKDekretyWaluta.NewFKDekretyWalutaRow();
                        dekretWaluta.OkresO = naglowekDowodu.OkresO;
                        dekretWaluta.Rok = naglowekDowodu.Rok;
                        dekretWaluta.Mies = naglowekDowodu.Mies;
                        dekretWaluta.DowodNr = naglowekDowodu.DowodNr;
                        dekretWaluta.NrPozycjiKs = obecnyKluczNowegoDekretu.NrPozycjiKs;
                        dekretWaluta.NrDekretu = obecnyKluczNowegoDekretu.NrDekretu;

                        // wszystkie wartości Waluta i ich przelicz zerowe dla wn ipotm ma
                        dekretWaluta.DekretKwotaWalWN = 0;
                        dekretWaluta.KursWN = 0;
                        dekretWaluta.KursJednPrzelWN = 1;
                        dekretWaluta.TKursuNzWN = "";
                        dekretWaluta.DekretKwotaWalMA = 0;
                        dekretWaluta.KursMA = 0;
                        dekretWaluta.KursJednPrzelMA = 1;
                        dekretWaluta.TKursuNzMA = "";

                        dekretWaluta.DekretKwotaWalRozlWN = 0;
                        dekretWaluta.KursRozlWN = 1;
                        dekretWaluta.KursJednPrzelRozlWN = 1;
                        dekretWaluta.DekretKwotaWalRozlMA = 0;
                        dekretWaluta.KursRozlMA = 1;
                        dekretWaluta.KursJednPrzelRozlMA = 1;

                        dekretWaluta.OperZaloz = upr.Login;
                        dekretWaluta.DataCzasZaloz = DateTime.Now;
                        dekretWaluta.Oper = upr.Login;
                        dekretWaluta.DataCzas = DateTime.Now;
                        dsObsDowodu.FKDekretyWaluta.AddFKDekretyWalutaRow(dekretWaluta);
                    }
                    if (strona == StronaEnum.WN)
                    {
                        // The currency amount is added in the same way as the PLN amount, and the
                        // same value also goes into the settlement-currency amount.
                        dekretWaluta.DekretKwotaWalWN += kwotaDoZamkniecia;
                        dekretWaluta.SyWalWN = syWaluty;
                        dekretWaluta.DekretDataKursuWN = dataKursu;
                        dekretWaluta.KursWN = Convert.ToSingle(kursWal);
                        dekretWaluta.KursJednPrzelWN = Convert.ToInt16(xwalObiekt.jePrzelicz);
                        dekretWaluta.TKursuBankWN = "NBP";

                        dekretWaluta.DekretKwotaWalRozlWN += kwotaDoZamkniecia;
                        dekretWaluta.SyWalRozlWN = syWaluty;
                        dekretWaluta.KursRozlWN = Convert.ToSingle(kursWal);
                        dekretWaluta.KursJednPrzelRozlWN = Convert.ToInt16(xwalObiekt.jePrzelicz);
                    }
                    else
                    {
                        dekretWaluta.DekretKwotaWalMA += kwotaDoZamkniecia;
                        dekretWaluta.SyWalMA = syWaluty;
                        dekretWaluta.DekretDataKursuMA = dataKursu;
                        dekretWaluta.KursMA = Convert.ToSingle(kursWal);
                        dekretWaluta.KursJednPrzelMA = Convert.ToInt16(xwalObiekt.jePrzelicz);
                        dekretWaluta.TKursuBankMA = "NBP";
                        dekretWaluta.DekretKwotaWalRozlMA += kwotaDoZamkniecia;
                        dekretWaluta.SyWalRozlMA = syWaluty;
                        dekretWaluta.KursRozlMA = Convert.ToSingle(kursWal);
                        dekretWaluta.KursJednPrzelRozlMA = Convert.ToInt16(xwalObiekt.jePrzelicz);
                    }
                }
                // The settlement row being closed, read from the database. Its operation type,
                // currency, pair number and last-account data are copied to the new row.
                FKRDekrety bazaDanychDekretGlowny = FKRDekrety.DajObiekt(
                    rDekret.OkresO, rDekret.Rok, rDekret.Mies, rDekret.DowodNr,
                    rDekret.NrPozycjiKs, rDekret.NrDekretu, rDekret.ZStrony, rDekret.NrPozycjiRozr);
                // A new settlement row on the voucher entry, on the side being processed, with
                // status N.
                FKRDekretyRow rDekretSrd = dsObsDowodu.FKRDekrety.NewFKRDekretyRow();
                rDekretSrd.OkresO = nowyDekret.OkresO;
                rDekretSrd.Rok = nowyDekret.Rok;
                rDekretSrd.Mies = nowyDekret.Mies;
                rDekretSrd.DowodNr = nowyDekret.DowodNr;
                rDekretSrd.NrPozycjiKs = nowyDekret.NrPozycjiKs;
                rDekretSrd.NrDekretu = nowyDekret.NrDekretu;
                rDekretSrd.ZStrony = (strona == StronaEnum.WN ? "WN" : "MA");
                // One more than the settlement rows already attached to this voucher entry, so
                // repeated use of one entry numbers its rows 1, 2, 3 and so on.
                rDekretSrd.NrPozycjiRozr = (short)(nowyDekret.GetFKRDekretyRows().Length + 1);
                rDekretSrd.RodzOperRozr = bazaDanychDekretGlowny.rodzOperRozr;
                rDekretSrd.StatusR = "N";
                rDekretSrd.StatusWalR = "N";
                // Open-amount columns: the Wal fields get the amount in the settlement currency
                // and the plain fields get the PLN amount. The opposite side is set to zero. For
                // PLN the two amounts are equal.
                if (strona == StronaEnum.MA)
                {
                    rDekretSrd.SaldoRozlWalWN = 0;
                    rDekretSrd.SaldoRozlWN = 0;
                    rDekretSrd.SaldoRozlWalMA = kwotaDoZamkniecia;
                    rDekretSrd.SaldoRozlMA = kwotaDoZamknieciaWaluta;
                }
                else
                {
                    rDekretSrd.SaldoRozlWalWN = kwotaDoZamkniecia;
                    rDekretSrd.SaldoRozlWN = kwotaDoZamknieciaWaluta;
                    rDekretSrd.SaldoRozlWalMA = 0;
                    rDekretSrd.SaldoRozlMA = 0;
                }

                rDekretSrd.StatusWalR = "N";
                rDekretSrd.SyWalRozl = bazaDanychDekretGlowny.syWalRozl;

                // For other currencies the row keeps the NBP rate, the conversion units, the rate
                // date and the period of the closed row. For PLN the rate is 1 and the rate
                // details are null.
                if (syWaluty != "PLN")
                {

                    rDekretSrd.KursRozl = kursWal;
                    rDekretSrd.KursJednPrzelRozl = (short)xwalObiekt.jePrzelicz;
                    rDekretSrd.DataKursuRozl = dataKursu;
                    rDekretSrd.TKursuOkresO = (short)bazaDanychDekretGlowny.okresO.Value;
                    rDekretSrd.TKursuBank = "NBP";
                    rDekretSrd.TKursuNz = "";
                }
                else
                {
                    rDekretSrd.KursRozl = 1;
                    rDekretSrd.KursJednPrzelRozl = 1;
                    rDekretSrd.SetDataKursuRozlNull();
                    rDekretSrd.SetTKursuOkresONull();
                    rDekretSrd.SetTKursuBankNull();
                    rDekretSrd.TKursuNz = "";
                }

                // Istotne parametry dla zapisu rozrachunkd do bazy danych;
                rDekretSrd.SyRozrachTran = syRozrachTran;
                rDekretSrd.NrPary = bazaDanychDekretGlowny.nrPary;
                rDekretSrd.NrParyArchiwum = 0;
                rDekretSrd.RozlZatwierdzone = false;
                rDekretSrd.SetDekretTermZaplNull();
                rDekretSrd.DekretIloscDniZapl = 0;
                // The payment date comes from the caller. The due date is null and the day count
                // is zero.
                rDekretSrd.DekretDtZaplaty = dataZaplaty;

                rDekretSrd.RKursowa = "";
                rDekretSrd.WskNotyOds = false;
                rDekretSrd.NrNoty = "";
                rDekretSrd.WskPrzelewu = false;
                rDekretSrd.NrPrzelewu = "";
                rDekretSrd.Archiwum = false;

                rDekretSrd.OstatnieKonto = bazaDanychDekretGlowny.ostatnieKonto;
                rDekretSrd.SetArchiwumDataOdNull();
                // The .Value calls throw if the closed row has no last period or no account end
                // date.
                rDekretSrd.OstatniOkresO = (short)bazaDanychDekretGlowny.ostatniOkresO.Value;
                rDekretSrd.KontoDataDo = bazaDanychDekretGlowny.kontoDataDo.Value;

                rDekretSrd.OperZaloz = upr.Login;
                rDekretSrd.DataCzasZaloz = DateTime.Now;
                rDekretSrd.Oper = upr.Login;
                rDekretSrd.DataCzas = DateTime.Now;

                try
                {
                    // Adding fails when the table already holds a row with the same key, and the
                    // exception reaches the caller.
                    dsObsDowodu.FKRDekrety.AddFKRDekretyRow(rDekretSrd);
                }
                catch (Exception)
                {
                    throw;
                }

                // The amount is reduced in settlement currency, so the returned remainder is in
                // that currency too.
                saldoDoKomp -= kwotaDoZamkniecia;

            }
            return saldoDoKomp;
        }

        /// <summary>
        /// Copies a voucher header object into a new FKDowNag row. The compensation methods read it
        /// back as FKDowNag[0], so it has to be the first header in the dataset. Registration gets
        /// the current login and today's date. Approval, posting, editing and correction fields
        /// start empty or null.
        /// </summary>
        public void DopiszFKDowNagDoDSObsDowodu(DSFKObslugaDowodu dsObsDowodu, FKDowNag fkDN)
        {
            FKDowNagRow nowyDowod = dsObsDowodu.FKDowNag.NewFKDowNagRow();
            nowyDowod.OkresO = (Int16)fkDN.okresO;
            nowyDowod.Rok = (Int16)fkDN.rok;
            nowyDowod.Mies = (Int16)fkDN.mies;
            nowyDowod.DowodNr = fkDN.dowodNr;
            nowyDowod.SyDanych = fkDN.syDanych;
            nowyDowod.OkresStatusRej = (Int16)fkDN.okresStatusRej;
            nowyDowod.DowodStatus = fkDN.dowodStatus;
            nowyDowod.SyRejestru = fkDN.syRejestru;
            nowyDowod.SyDokumentu = fkDN.syDokumentu;
            nowyDowod.DowodLpDz = (Int16)fkDN.dowodLpDz;
            // The .Value call throws when dowodLpDzKolWpr is missing. Missing dates and totals
            // below become the type's default value (DateTime.MinValue or 0).
            nowyDowod.DowodLpDzKolWpr = fkDN.dowodLpDzKolWpr.Value;
            nowyDowod.DowodDtSporzadzenia = fkDN.dowodDtSporzadzenia.GetValueOrDefault();
            if (fkDN.dowodDtWpisuWKsiegach.HasValue)
            {
                nowyDowod.DowodDtWpisuWKsiegach = fkDN.dowodDtWpisuWKsiegach.Value;
            }
            else
            {
                nowyDowod.SetDowodDtWpisuWKsiegachNull();
            }

            nowyDowod.DowodDtOperacji = fkDN.dowodDtOperacji.GetValueOrDefault();
            nowyDowod.DowodTresc = fkDN.dowodTresc;
            nowyDowod.DowodOpis = fkDN.dowodOpis;
            nowyDowod.DowodObWN = fkDN.dowodObWN.GetValueOrDefault();
            nowyDowod.DowodObMA = fkDN.dowodObMA.GetValueOrDefault();

            //operatorzy i data rejestracji
            nowyDowod.OperRejestrujacy = upr.Login;
            nowyDowod.DowodDtrejestracji = DateTime.Today;
            nowyDowod.OperZatwierdzajacy = "";
            nowyDowod.SetDowodDtZatwierdzeniaNull();
            nowyDowod.OperKsiegujacy = "";
            nowyDowod.SetDowodDtKsiegowaniaNull();
            nowyDowod.TrybEdycji = false;
            nowyDowod.OperEdycji = "";
            nowyDowod.SetDowodDtEdycjiNull();
            nowyDowod.Korekta = false;
            nowyDowod.SetDowKorOkresONull();
            nowyDowod.SetDowKorMiesNull();
            nowyDowod.SetDowKorRokNull();
            nowyDowod.SetDowKorDowodNrNull();
            // A missing dowodNrStos becomes 0.
            nowyDowod.DowodNrStos = fkDN.dowodNrStos.HasValue ? (Int16)fkDN.dowodNrStos : (Int16)0;
            nowyDowod.BzBo = false;
            nowyDowod.Oper = upr.Login;
            nowyDowod.DataCzas = DateTime.Now;
            try
            {
                dsObsDowodu.FKDowNag.AddFKDowNagRow(nowyDowod);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Open amount of a settlement row on the given side, with the choice of pair made only by
        /// RKursowa.
        /// </summary>
        public decimal DajSaldoRDekretu(FKRdekretyRow rDekret, StronaEnum strona)
        {
            return DajSaldoRDekretuAutoLubWalLubPLN(rDekret, strona);
        }

        /// <summary>
        /// Returns one of two differences of residuals, picked by RKursowa. A blank RKursowa, or
        /// one holding only the null character, uses the CustPozostaloWalWN/MA pair. Any other
        /// value uses the CustPozostaloWN/MA pair. Null residuals count as zero.
        /// </summary>
        public decimal DajSaldoRDekretuAutoLubWalLubPLN(FKRdekretyRow rDekret, StronaEnum strona, bool? czyWaluta = null)
        {
            
            // A string made of the single null character, treated the same as a blank RKursowa.
            string puste = '\0'.ToString();

            bool czyKasaTransferKit = !string.IsNullOrWhiteSpace(rDekret.RKursowa) && rDekret.RKursowa != puste;

            decimal obiektCustWN = 0, obiektCustMA = 0, obiektCustWalutaWN = 0, obiektCustWalutaMA = 0;

            if (!rDekret.IsCustPozostaloWNNull()) obiektCustWN = rDekret.CustPozostaloWN;
            if (!rDekret.IsCustPozostaloMANull()) obiektCustMA = rDekret.CustPozostaloMA;
            if (!rDekret.IsCustPozostaloWalWNNull()) obiektCustWalutaWN = rDekret.CustPozostaloWalWN;
            if (!rDekret.IsCustPozostaloWalMANull())  obiektCustWalutaMA = rDekret.CustPozostaloWalMA;

            decimal saldoDoZwrotu;
            if (strona == StronaEnum.WN)
            {
                // On the WN side the result is MA minus WN, so a negative WN residual counts as an
                // open WN amount. Example with a blank RKursowa: CustPozostaloWalWN -250 and a
                // null CustPozostaloWalMA give 0 - (-250) = 250.
                decimal waluta = obiektCustMA - obiektCustWN;
                decimal PLN = obiektCustWalutaMA - obiektCustWalutaWN;

                // True zeroes the CustPozostalo difference and false zeroes the Wal difference. If
                // the zeroed one is the one RKursowa selects below, the result is 0. Null leaves
                // both differences as they are.
                if (czyWaluta.HasValue && czyWaluta == true)
                {
                    waluta = 0;
                }
                else if (czyWaluta.HasValue && czyWaluta == false)
                {
                    PLN = 0;
                }

                if (czyKasaTransferKit)
                    saldoDoZwrotu = waluta;
                else
                    saldoDoZwrotu = PLN;
            }
            else
            {
                // The MA side mirrors the WN side: WN minus MA.
                decimal waluta = obiektCustWN - obiektCustMA;
                decimal PLN = obiektCustWalutaWN - obiektCustWalutaMA;

                if (czyWaluta.HasValue && czyWaluta == true)
                {
                    waluta = 0;
                }
                else if (czyWaluta.HasValue && czyWaluta == false)
                {
                    PLN = 0;
                }

                if (czyKasaTransferKit)
                    saldoDoZwrotu = waluta;
                else
                    saldoDoZwrotu = PLN;
            }

            return saldoDoZwrotu;
        }


        /// <summary>
        /// The side comes from the sign of the residuals. CustPozostaloWN is checked first and
        /// decides alone when it is non-null and non-zero: negative means WN and positive means MA.
        /// Otherwise CustPozostaloMA decides: positive means WN and negative means MA. If both are
        /// null or zero, the result is null.
        /// </summary>
        public StronaEnum? DajStroneRDekretu(FKRdekretyRow rDekret)
        {
            StronaEnum? strona = null;

            if (!rDekret.IsCustPozostaloWNNull() && rDekret.CustPozostaloWN != 0)
            {
                if (rDekret.CustPozostaloWN > 0)
                {
                    strona = StronaEnum.MA;
                }
                else
                {
                    strona = StronaEnum.WN;

                }
            }
            else if (!rDekret.IsCustPozostaloMANull() && rDekret.CustPozostaloMA != 0)
            {
                if (rDekret.CustPozostaloMA > 0)
                {
                    strona = StronaEnum.WN;
                }
                else
                {
                    strona = StronaEnum.MA;
                }
            }
            return strona;
        }

        /// <summary>
        /// Builds the print data for a compensation voucher. It gives one Kontrahent row per
        /// counterparty and Dekrety rows that pair WN and MA documents line by line. Each amount is
        /// shown in PLN, with an optional currency line, and totals are added per counterparty.
        /// </summary>
        public DSKompensataWydruk DajDaneDoWydruku(KluczDowodu dowod)
        {
            var ds = new DSKompensataWydruk();

            var cntrlDow = new CntrlObslugaDowodow(upr, okres);

            // Account descriptions for the period, searched by Konto with a binary search below.
            var opisyKont = XTPKOpis.DajWszystkoSkrot(dowod.OkresO);

            var dsSlKth = new DSXSlKth();
            var cSlKth = new CntrlXSlKth(upr, okres);
            // Loads the whole counterparty dictionary once.
            XSlKth.DajWszystko(dsSlKth);

            var dsObsDow = new DSFKObslugaDowodu();
            // The voucher, with its entries and settlement rows, read into a dataset for lookups.
            cntrlDow.WczytajDaneDoModyfikacji(dsObsDow, FKDowNag.DajObiekt(dowod.OkresO, dowod.Rok, dowod.Mies, dowod.DowodNr));

            // Settlement links of this voucher. Each row connects one settlement row to the row it
            // settled.
            DataSet dekretyRozrachunkow = new DataSet();
            FKRDekretyRozliczenia.DajWszystkoDlaDowodu(dowod.OkresO, dowod.Rok, dowod.Mies, dowod.DowodNr, dekretyRozrachunkow);

            // Source vouchers loaded so far, keyed by the settled row's key, so each one is loaded
            // only once.
            var dowodyFaktur = new Dictionary<KluczDowodu, DSFKObslugaDowodu>();

            FKDowNag fKDowNag = FKDowNag.DajObiekt(dowod.OkresO, dowod.Rok, dowod.Mies, dowod.DowodNr);
            DSFKObslugaDowodu dsFKDowNag = new DSFKObslugaDowodu();
            cntrlDow.WczytajDaneDoModyfikacji(dsFKDowNag, fKDowNag);

            // mapaDekrety maps a settlement row on this voucher to the other end of its link.
            // mapaKth maps the same key to its counterparty row.
            var mapaDekrety = new Dictionary<KluczRDekretu, KluczRDekretu>();
            var mapaKth = new Dictionary<KluczRDekretu, DSKompensataWydruk.KontrahentRow>();

            foreach (DataRow dek in dekretyRozrachunkow.Tables[0].Rows)
            {
                FKRDekretyRozliczenia rDekret = FKRDekretyRozliczenia.DataRow2FKRDekretyRozliczenia(dek);

                var kluczRoz = new KluczRDekretu((short)rDekret.okresO, (short)rDekret.rok, (short)rDekret.mies, rDekret.dowodNr, (short)rDekret.nrPozycjiKs, (short)rDekret.nrDekretu, rDekret.zStrony, (short)rDekret.nrPozycjiRozr);

                var kluczNal = new KluczRDekretu((short)rDekret.okresORozl, (short)rDekret.rokRozl, (short)rDekret.miesRozl, rDekret.dowodNrRozl, (short)rDekret.nrPozycjiKsRozl, (short)rDekret.nrDekretuRozl, rDekret.zStronyRozl, (short)rDekret.nrPozycjiRozrRozl);//Parametry muszą być brane z rozliczenia


                KluczRDekretu aktualnykluczFaktura, aktualnyKluczAktualizacja;
                // When kluczRoz compares equal to the voucher key, the first end of the link is
                // this voucher's row and the other end is the settled document. Otherwise the two
                // roles are swapped.
                if (dowod == kluczRoz)
                {
                    aktualnyKluczAktualizacja = kluczRoz;
                    aktualnykluczFaktura = kluczNal;
                }
                else
                {
                    aktualnyKluczAktualizacja = kluczNal;
                    aktualnykluczFaktura = kluczRoz;
                }


                // The account of this voucher's row leads, through its description, to the
                // counterparty's dictionary and analytic codes.
                string kontoDok = FKRDekrety.DajKontoRDekretuWgWarstwyRoz(aktualnyKluczAktualizacja.OkresO, aktualnyKluczAktualizacja.Rok, aktualnyKluczAktualizacja.Mies, aktualnyKluczAktualizacja.DowodNr, aktualnyKluczAktualizacja.NrPozycjiKs, aktualnyKluczAktualizacja.NrDekretu, aktualnyKluczAktualizacja.ZStrony, aktualnyKluczAktualizacja.NrPozycjiRozr);

                // The account must be present in the account-description list; a miss gives a negative
                // index and indexing fails.
                int indeksKonta = Array2.BinarySearchWartosc(opisyKont, kontoDok, k => k.Konto);
                XTPKOpisSkrot opisKonta = opisyKont[indeksKonta];
                string sySlow = opisKonta.SySlow;
                string analityka = opisKonta.Analityka;


                // Links whose account maps to no counterparty in the dictionary are skipped and do
                // not appear on the printout.
                DSXSlKth.XSlKthRow kthDok = dsSlKth.XSlKth.FindBySySlowSyKth(sySlow, analityka);
                if (kthDok != null)
                {
                    // One Kontrahent row per dictionary and counterparty code. The name and
                    // address text come from CntrlXSlKth.
                    DSKompensataWydruk.KontrahentRow kth = ds.Kontrahent.FindBySySlowKthSyKth(kthDok.SySlow, kthDok.SyKth);
                    if (kth == null)
                    {
                        XSlKth slKth = XSlKth.DataRow2XSlKth(kthDok);
                        kth = ds.Kontrahent.AddKontrahentRow(kthDok.SySlow, kthDok.SyKth, cSlKth.DajNazweKth(slKth, " "), cSlKth.DajAdresKth(slKth), string.Empty, string.Empty);

                    }
                    // Dictionary.Add throws when the same settlement key appears in two links.
                    mapaKth.Add(aktualnyKluczAktualizacja, kth);
                    mapaDekrety.Add(aktualnyKluczAktualizacja, aktualnykluczFaktura);

                    if (!dowodyFaktur.ContainsKey(aktualnykluczFaktura))
                    {
                        var dsFaktury = new DSFKObslugaDowodu();
                        FKDowNag fkda = FKDowNag.DajObiekt(aktualnykluczFaktura.OkresO, aktualnykluczFaktura.Rok, aktualnykluczFaktura.Mies, aktualnykluczFaktura.DowodNr);
                        cntrlDow.WczytajDaneDoModyfikacji(dsFaktury, fkda);

                        dowodyFaktur.Add(aktualnykluczFaktura, dsFaktury);
                    }
                }
            }

            //Tworz listę warstw W rozliczenia tych co mają Dekret

            foreach (DSFKObslugaDowodu.FKRDekretyRow rDekretywTablicy in dsObsDow.FKRDekrety)
            {
                // Only settlement rows found in mapaDekrety are printed. The matching row in the
                // source voucher gives the document number and issue date, and the amount comes
                // from this voucher's entry.
                KluczRDekretu kluczRD = new KluczRDekretu(rDekretywTablicy.OkresO, rDekretywTablicy.Rok, rDekretywTablicy.Mies, rDekretywTablicy.DowodNr, rDekretywTablicy.NrPozycjiKs, rDekretywTablicy.NrDekretu, rDekretywTablicy.ZStrony, rDekretywTablicy.NrPozycjiRozr);
                if (mapaDekrety.ContainsKey(kluczRD))
                {
                    KluczRDekretu kluczFaktury = mapaDekrety[kluczRD]; //KEY from rozrach
                    DSFKObslugaDowodu.FKRDekretyRow rDekretFaktury = dowodyFaktur[kluczFaktury].FKRDekrety.FindByNrPozycjiRozrZStronyNrDekretuNrPozycjiKsDowodNrMiesRokOkresO(kluczFaktury.NrPozycjiRozr, kluczFaktury.ZStrony, kluczFaktury.NrDekretu, kluczFaktury.NrPozycjiKs, kluczFaktury.DowodNr, kluczFaktury.Mies, kluczFaktury.Rok, kluczFaktury.OkresO);

                    DSKompensataWydruk.KontrahentRow kthKompensaty = mapaKth[kluczRD];

                    if (rDekretywTablicy.ZStrony == "WN")
                    {
                        // Fills the first row of this counterparty that has no WN amount yet. The
                        // n-th WN item therefore lands on the same line as the n-th MA item.
                        DSKompensataWydruk.DekretyRow dekretWN = ds.Dekrety.Where(w => w.SySlowKth == kthKompensaty.SySlowKth && w.SyKth == kthKompensaty.SyKth && w.IsKwotaDokumentuWNNull()).FirstOrDefault();

                        if (dekretWN == null)
                        {
                            dekretWN = ds.Dekrety.NewDekretyRow();
                            dekretWN.SySlowKth = kthKompensaty.SySlowKth;
                            dekretWN.SyKth = kthKompensaty.SyKth;
                            ds.Dekrety.AddDekretyRow(dekretWN);
                        }

                        dekretWN.NrDokumentuWN = rDekretFaktury.FKDekretyRowParent.DekretDokNr;
                        dekretWN.DataDokumentuWN = rDekretFaktury.FKDekretyRowParent.DekretDokDtWys;
                        dekretWN.KwotaDokumentuWN = rDekretywTablicy.FKDekretyRowParent.DekretKwotaWN;

                        // The currency is shown only when the entry has a currency row with a WN
                        // currency other than PLN, compared without regard to case.
                        var walutaDekretu = rDekretywTablicy.FKDekretyRowParent.GetFKDekretyWalutaRows().DefaultIfEmpty().FirstOrDefault();
                        if (walutaDekretu != null)
                        {
                            if (!walutaDekretu.IsSyWalWNNull() && !string.Equals(walutaDekretu.SyWalWN, "PLN", StringComparison.CurrentCultureIgnoreCase))
                            {
                                dekretWN.KwotaDokumentuWalWN = walutaDekretu.DekretKwotaWalWN;
                                dekretWN.SyWalWN = walutaDekretu.SyWalWN;
                            }
                        }
                        // The display text is the PLN amount, with a second line holding the
                        // currency code and currency amount when they are present. Example:
                        // 533.49, then EUR 123.45.
                        dekretWN.OpisKwotaWNZWaluta = dekretWN.KwotaDokumentuWN.ToString("N2");
                        if (!dekretWN.IsSyWalWNNull())
                        {
                            dekretWN.OpisKwotaWNZWaluta = dekretWN.OpisKwotaWNZWaluta + Environment.NewLine + dekretWN.SyWalWN + " " + dekretWN.KwotaDokumentuWalWN.ToString("N2");
                        }
                    }
                    else
                    {
                        // Same pairing as the WN side: fills the first row of this counterparty
                        // that has no MA amount yet.
                        DSKompensataWydruk.DekretyRow dekretMa = ds.Dekrety.Where(w => w.SySlowKth == kthKompensaty.SySlowKth && w.SyKth == kthKompensaty.SyKth && w.IsKwotaDokumentuMANull()).FirstOrDefault();
                        if (dekretMa == null)
                        {
                            dekretMa = ds.Dekrety.NewDekretyRow();
                            dekretMa.SySlowKth = kthKompensaty.SySlowKth;
                            dekretMa.SyKth = kthKompensaty.SyKth;
                            ds.Dekrety.AddDekretyRow(dekretMa);
                        }

                        dekretMa.NrDokumentuMA = rDekretFaktury.FKDekretyRowParent.DekretDokNr;
                        dekretMa.DataDokumentuMA = rDekretFaktury.FKDekretyRowParent.DekretDokDtWys;
                        dekretMa.KwotaDokumentuMA = rDekretywTablicy.FKDekretyRowParent.DekretKwotaMA;

                        // The MA currency is shown only when it is present and is not PLN,
                        // compared without regard to case.
                        var walutaDekretu = rDekretywTablicy.FKDekretyRowParent.GetFKDekretyWalutaRows().DefaultIfEmpty().FirstOrDefault();
                        if (walutaDekretu != null)
                        {
                            if (!walutaDekretu.IsSyWalMANull() && !string.Equals(walutaDekretu.SyWalMA, "PLN", StringComparison.CurrentCultureIgnoreCase))
                            {
                                dekretMa.KwotaDokumentuWalMA = walutaDekretu.DekretKwotaWalMA;
                                dekretMa.SyWalMA = walutaDekretu.SyWalMA;
                            }
                        }
                        dekretMa.OpisKwotaMAZWaluta = dekretMa.KwotaDokumentuMA.ToString("N2");
                        if (!dekretMa.IsSyWalMANull())
                        {
                            dekretMa.OpisKwotaMAZWaluta = dekretMa.OpisKwotaMAZWaluta + Environment.NewLine + dekretMa.SyWalMA + " " + dekretMa.KwotaDokumentuWalMA.ToString("N2");
                        }
                    }
                }
            }

            // Per-counterparty totals: the PLN sum of each side, then one line per currency,
            // ordered by currency code, holding that currency's sum.
            foreach (DSKompensataWydruk.KontrahentRow k in ds.Kontrahent)
            {
                DSKompensataWydruk.DekretyRow[] dekretyKthKompensaty = k.GetDekretyRows();
                DSKompensataWydruk.DekretyRow[] dekretyWN = dekretyKthKompensaty.Where(d => !d.IsKwotaDokumentuWNNull()).ToArray();
                DSKompensataWydruk.DekretyRow[] dekretyMA = dekretyKthKompensaty.Where(d => !d.IsKwotaDokumentuMANull()).ToArray();
                decimal sumaWN = dekretyWN.Sum(d => d.KwotaDokumentuWN);
                decimal sumaMA = dekretyMA.Sum(d => d.KwotaDokumentuMA);

                // Example: WN items of EUR 100, USD 50 and EUR 20 give the lines EUR 120.00 and
                // USD 50.00.
                var grupyWN = dekretyWN.Where(d => !d.IsSyWalWNNull()).GroupBy(d => d.SyWalWN).Select(grupa => new { SyWal = grupa.Key, Kwota = grupa.Sum(g => g.KwotaDokumentuWalWN) }).OrderBy(sumy => sumy.SyWal).ToList();
                var grupyMA = dekretyMA.Where(d => !d.IsSyWalMANull()).GroupBy(d => d.SyWalMA).Select(grupa => new { SyWal = grupa.Key, Kwota = grupa.Sum(g => g.KwotaDokumentuWalMA) }).OrderBy(sumy => sumy.SyWal).ToList();

                k.OpisSumaKwotaWNZWaluta = sumaWN.ToString("N2");
                if (grupyWN.Any())
                {
                    k.OpisSumaKwotaWNZWaluta = k.OpisSumaKwotaWNZWaluta + Environment.NewLine + string.Join(Environment.NewLine, grupyWN.Select(s => s.SyWal + " " + s.Kwota.ToString("N2")).ToList());
                }

                k.OpisSumaKwotaMAZWaluta = sumaMA.ToString("N2");
                if (grupyMA.Any())
                {
                    k.OpisSumaKwotaMAZWaluta = k.OpisSumaKwotaMAZWaluta + Environment.NewLine + string.Join(Environment.NewLine, grupyMA.Select(s => s.SyWal + " " + s.Kwota.ToString("N2")).ToList());
                }
            }

            return ds;
        }
    }
}
