/*
 * Computes foreign-exchange differences for open currency settlements and books them as decrees
 * and settlement records under a given document header. The two public entry points only open
 * FrmRozniceKursowe modally, passing this controller and a flag that selects balance-sheet mode.
 * DajParametryDoPobraniaRDekretow builds the ParametryRozr selection, and
 * WykonajNaliczenieRoznicKursowych takes such parameters and loads the settlement card rows
 * through CntrlKartotekiRozr. It then computes a PLN difference per row, drops groups that net to
 * zero, aggregates the rest and writes everything in one database transaction. All methods share
 * the permissions and period given to the constructor.
 */
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Rozrachunki.Kartoteki;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using ObInfDOK;
using System;
using System.Data;
using System.Linq;

namespace Infra.NFK.RozniceKursowe
{
    /// <summary>
    /// Each method works with the permissions and period held in the two fields; the Login from the
    /// permissions is stamped as the creating operator on every record written.
    /// </summary>
    [InfraExecutable("Infra", "Różnice kursowe")]
    public class CntrlRozniceKursowe
    {
        Uprawnienia upr;
        /// <summary>
        /// Current period; its okresO is used for global option and rate lookups and its dataOd
        /// marks where the current period begins.
        /// </summary>
        XOkresy okres;

        public CntrlRozniceKursowe(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }
        /// <summary>
        /// Zwraca uchwyt do instancji kontrolera klasy.
        /// </summary>
        /// <returns>
        /// Uchwyt do instancji kontrolera klasy.
        /// </returns>
        public static CntrlRozniceKursowe DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            // Builds a new controller on every call; nothing is cached between calls.
            return new CntrlRozniceKursowe(upr, okres);
        }

        /// <summary>
        /// Dodaj różnice kursowe automatycznie
        /// </summary>
        [InfraExecutable("NFK", "Różnice kursowe")]
        public void PokazAutomatyczneRozniceKursowe()
        {
            // Regular mode: the false flag is passed to the form, and the using block disposes the
            // form once the modal dialog closes.
            using (FrmRozniceKursowe frm = new FrmRozniceKursowe(upr, this, false, okres))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Dodaj bilansowe różnice kursowe automatycznie
        /// </summary>
        [InfraExecutable("NFK", "Różnice kursowe bilansowe")]
        public void PokazAutomatyczneRozniceKursoweBilansowe()
        {
            // Balance-sheet mode: the form gets true, which later requires an operation date for
            // the calculation.
            using (FrmRozniceKursowe frm = new FrmRozniceKursowe(upr, this, true, okres))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Returns the number of decrees written. When no row produces a difference, the header is
        /// still inserted if it does not exist, with both turnovers set to zero.
        /// </summary>
        internal int WykonajNaliczenieRoznicKursowych(int okresO, FKDowNag dowNag, ParametryRozr parametry, bool czyRKBilansowe, DateTime? dataOperacji,
                                                      IRaportPostepu reporter)
        {
            // Balance-sheet rates are fetched for this date later, so it must be present before
            // any data is loaded.
            if (czyRKBilansowe && !dataOperacji.HasValue)
                throw new ArgumentNullException("Naliczenie niemożliwe: dla naliczenia różnic kursowych bilansowych należy podać datę operacji.");

            var cntrlRozr = new CntrlKartotekiRozr(upr, okres);
            var okresRK = XOkresy.DajXOkres(okresO);
            var daneRozr = new DSKartotekiRozr();
            cntrlRozr.DajDaneKartotekiRozr(parametry, daneRozr);
            // Second table of the same shape that receives only rows with a nonzero difference,
            // extended with the rate used, the difference amount and the side it is booked on.
            var daneDoKartoteki = new DSKartotekiRozr();
            var kolKursDok = daneDoKartoteki.DaneDoKartoteki.Columns.Add("kursDokladny", typeof(decimal));
            var kolKwotaRK = daneDoKartoteki.DaneDoKartoteki.Columns.Add("kwotaRK", typeof(decimal));
            var kolZStronyRK = daneDoKartoteki.DaneDoKartoteki.Columns.Add("zStronyRK", typeof(string));

            var parWalutyAlternatywnej = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "080OPCJEREJ(WAL)");
            // The alternative-currency option is on only when the global object exists and its
            // aktywny flag is set.
            var czyWalutaAlternatywna = parWalutyAlternatywnej != null && parWalutyAlternatywnej.aktywny.Value;

            // May be null; the alternative-currency branch below is taken only when it has a
            // value.
            var poprzedniOkresO = XOkresy.DajPoprzedniOkresO(okres.okresO);
            XTabKursowBanki bankPoprzOkres = null;
            // Rates are cached by currency symbol and date, so each pair is fetched at most once
            // per run.
            var cacheKursow = new CacheObiektow<XTabKursowWalut, string, DateTime>();
            // Stamped on the decree side holding the settlement account and on every settlement
            // record: 'B' in balance-sheet mode, 'Z' otherwise.
            char rodzajRoznKurs = czyRKBilansowe ? 'B' : 'Z';
            // Array.BinarySearch assumes this array is sorted by the same comparison XTPKOpisSkrot
            // uses; szukConta is reused as the search key for every lookup.
            var xTpkOpisy = XTPKOpis.DajWszystkoSkrot(okresO);
            var szukConta = new XTPKOpisSkrot();
            
            string kontoRozniceKursoweDodatnie;
            // Balance-sheet mode prefers its own parameter and falls back to the regular one when
            // that is null or empty.
            if (czyRKBilansowe)
            {
                kontoRozniceKursoweDodatnie = FKParGlob.DajWartoscParametru(okresO,
                    "615|DodatnieRoznKursoweBil", null);
                if (string.IsNullOrEmpty(kontoRozniceKursoweDodatnie))
                {
                    kontoRozniceKursoweDodatnie = FKParGlob.DajWartoscParametru(okresO,
                        "610|DodatnieRoznKursowe", null);
                }
            }
            else
            {
                kontoRozniceKursoweDodatnie = FKParGlob.DajWartoscParametru(okresO,
                    "610|DodatnieRoznKursowe", null);
            }
            // An account named in the parameters but absent from the chart of accounts counts as
            // not set.
            if (kontoRozniceKursoweDodatnie != null)
            {
                szukConta.Konto = kontoRozniceKursoweDodatnie;
                if (Array.BinarySearch(xTpkOpisy, szukConta) < 0)
                    kontoRozniceKursoweDodatnie = null;
            }
            
            string kontoRozniceKursoweUjemne;
            if (czyRKBilansowe)
            {
                kontoRozniceKursoweUjemne = FKParGlob.DajWartoscParametru(okresO,
                    "635|UjemneRoznKursoweBil", null);
                if (string.IsNullOrEmpty(kontoRozniceKursoweUjemne))
                {
                    kontoRozniceKursoweUjemne = FKParGlob.DajWartoscParametru(okresO,
                        "630|UjemneRoznKursowe", null);
                }
            }
            else
            {
                kontoRozniceKursoweUjemne = FKParGlob.DajWartoscParametru(okresO,
                    "630|UjemneRoznKursowe", null);
            }
            if (kontoRozniceKursoweUjemne != null)
            {
                szukConta.Konto = kontoRozniceKursoweUjemne;
                if (Array.BinarySearch(xTpkOpisy, szukConta) < 0)
                    kontoRozniceKursoweUjemne = null;
            }
            // Both accounts are required because every decree posts against one of them, depending
            // on the sign of the difference.
            if (kontoRozniceKursoweDodatnie == null || kontoRozniceKursoweUjemne == null)
                throw new InvalidOperationException("Ustal prawidłowe konto do zaksięgowania różnic kursowych dodatnich i ujemnych " +
                    "w parametrach globalnych modułu FK w grupie \"Rozrachunki\" i wykonaj ponownie naliczenia różnic kursowych");

            foreach (var pozRK in daneRozr.DaneDoKartoteki)
            {
                // Rows are skipped when they have no account, have StatusR "R" or "Z", have a null
                // RKursowa or one starting with "B", or sit on an account that is not found or not
                // marked as a currency account.
                if (pozRK.IsKontoNull())
                    continue;
                if (pozRK.StatusR == "R" || pozRK.StatusR == "Z")
                    continue;
                if (pozRK.IsRKursowaNull() || pozRK.RKursowa.StartsWith("B"))
                    continue;
                szukConta.Konto = pozRK.Konto;
                var indeksKonta = Array.BinarySearch(xTpkOpisy, szukConta);
                if (indeksKonta < 0 || !xTpkOpisy[indeksKonta].Walutowe)
                    continue;

                var roznKurs = 0m;
                var kurs = 1m;
                var czyRoznKursWyliczona = false;
                // For rows whose RKursowa starts with "Z", "P" or "R" the difference is taken
                // straight from the PLN balances and the rate formula below is skipped; e.g.
                // SaldoPlnMA 120 and SaldoPlnWN 100 give 20.
                if (!pozRK.IsRKursowaNull())
                    if (pozRK.RKursowa.StartsWith("Z") || pozRK.RKursowa.StartsWith("P") || pozRK.RKursowa.StartsWith("R"))
                {
                    roznKurs = pozRK.SaldoPlnMA - pozRK.SaldoPlnWN;
                    kurs = 1.0m;
                    czyRoznKursWyliczona = true;
                }
                else if (czyRKBilansowe)
                {
                    // Balance-sheet mode: the NBP mean rate on the operation date, read through
                    // the cache.
                    var symbBanku = "NBP";
                    var dataObOd = dataOperacji.Value;
                    kurs = cacheKursow.DajObiekt(pozRK.SyWalDekretu, dataObOd,
                        (sWal, dtKur) => PobierzKursWalut(okres.okresO, sWal, symbBanku, dtKur)).kursSredni.Value;
                }
                else if (!pozRK.IsSaldoWalWNNull() && pozRK.SaldoWalWN != 0 ||
                    !pozRK.IsSaldoWalMANull() && pozRK.SaldoWalMA != 0 ||
                    !pozRK.IsSaldoPlnWNNull() && pozRK.SaldoPlnWN != 00 ||
                    !pozRK.IsSaldoPlnMANull() && pozRK.SaldoPlnMA != 0)
                {
                    // Rows booked in a month before the current period's month use the NBP mean
                    // rate of the day before the period start, but only with the
                    // alternative-currency option on and a previous period known.
                    var okrObecny = new RokMiesiac(okres.dataOd);
                    var okrFK = new RokMiesiac(pozRK.rok, pozRK.mies);
                    if (czyWalutaAlternatywna && poprzedniOkresO.HasValue && okrFK < okrObecny)
                    {
                        var symbBanku = "NBP";
                        // The NBP bank entry for the previous period is looked up once per run and
                        // created when missing; a failed insert is only logged to debug output and
                        // the calculation continues.
                        if (bankPoprzOkres == null)
                        {
                            bankPoprzOkres = XTabKursowBanki.DajObiekt(poprzedniOkresO.Value, symbBanku);
                            if (bankPoprzOkres == null)
                            {
                                bankPoprzOkres = new XTabKursowBanki(poprzedniOkresO.Value, symbBanku, '2', "",
                                    symbBanku, null, "", ' ', "", upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                                try
                                {
                                    bankPoprzOkres.Dopisz();
                                }
                                catch (Exception ex)
                                {
                                    KonsolaBledow.WypiszBladNaDebug("Wystąpił błąd przy dopisywaniu banku", ex);

                                }
                            }
                        }

                        // For a period starting on the first of a month this is the last day of
                        // the previous month.
                        var dataObOd = okres.dataOd.AddDays(-1); // poprzedni dzień do daty początku okresu
                        kurs = cacheKursow.DajObiekt(pozRK.SyWalDekretu, dataObOd,
                        (sWal, dtKur) => PobierzKursWalut(poprzedniOkresO.Value, sWal, symbBanku, dtKur)).kursSredni.Value;
                    }
                    else
                    {
                        // Otherwise the rate comes from the decree's own currency data. On the
                        // row's side, when the stored rate and currency match the row and both the
                        // currency amount and the unit multiplier are nonzero, rate = PLN amount /
                        // currency amount / unit, e.g. 430 / 100 / 1 = 4.30. Failing that,
                        // KursRozl is divided by KursJednPrzelRozl when the latter is nonzero,
                        // else KursRozl is used as is; a side other than WN or MA gives rate 1.
                        var dek = FKDekretyWaluta.DajObiekt(pozRK.okresO, pozRK.rok, pozRK.mies, pozRK.DowodNr, pozRK.NrPozycjiKs, pozRK.NrDekretu);
                        if (pozRK.ZStrony == "WN")
                            if (Convert.ToDecimal(dek.kursRozlWN.Value) == pozRK.KursRozl && string.Equals(dek.syWalRozlWN, pozRK.SyWalRozl, StringComparison.CurrentCultureIgnoreCase) &&
                                dek.dekretKwotaWalRozlWN != 0 &&
                                dek.kursJednPrzelRozlWN != 0)
                                kurs = FKDekrety.DajObiekt(pozRK.okresO, pozRK.rok, pozRK.mies, pozRK.DowodNr, pozRK.NrPozycjiKs, pozRK.NrDekretu).dekretKwotaWN.Value /
                                    dek.dekretKwotaWalRozlWN.Value / dek.kursJednPrzelRozlWN.Value;
                            else if (pozRK.KursJednPrzelRozl != 0)
                                kurs = pozRK.KursRozl / (decimal)pozRK.KursJednPrzelRozl;
                            else
                                kurs = pozRK.KursRozl;
                        else if (pozRK.ZStrony == "MA")
                            if (Convert.ToDecimal(dek.kursRozlMA.Value) == pozRK.KursRozl && string.Equals(dek.syWalRozlMA, pozRK.SyWalRozl, StringComparison.CurrentCultureIgnoreCase) &&
                                dek.dekretKwotaWalRozlMA != 0 &&
                                dek.kursJednPrzelRozlMA != 0)
                                kurs = FKDekrety.DajObiekt(pozRK.okresO, pozRK.rok, pozRK.mies, pozRK.DowodNr, pozRK.NrPozycjiKs, pozRK.NrDekretu).dekretKwotaMA.Value /
                                    dek.dekretKwotaWalRozlMA.Value / dek.kursJednPrzelRozlMA.Value;
                            else if (pozRK.KursJednPrzelRozl != 0)
                            {
                                // E.g. KursRozl 430 per 100 units gives 4.30 per unit.
                                kurs = pozRK.KursRozl / (decimal)pozRK.KursJednPrzelRozl;
                            }
                            else
                                kurs = pozRK.KursRozl;
                        else
                            kurs = 1.0m;
                    }
                }
                else
                    kurs = pozRK.KursRozl;

                // Difference = currency balance revalued at the rate, rounded to 2 places away
                // from zero, minus the PLN balance. E.g. WN 100 units at 4.30 gives 430.00; with
                // PLN WN 420 the difference is +10, booked on WN. A negative result goes to MA.
                if (!czyRoznKursWyliczona)
                    roznKurs = Math.Round((pozRK.SaldoWalWN - pozRK.SaldoWalMA) * kurs, 2, MidpointRounding.AwayFromZero) -
                        (pozRK.SaldoPlnWN - pozRK.SaldoPlnMA);

                if (roznKurs != 0)
                {
                    // ImportRow appends a copy at the end of the table, so the last row is the one
                    // that receives the three extra columns.
                    daneDoKartoteki.DaneDoKartoteki.ImportRow(pozRK);
                    var nowyWiersz = daneDoKartoteki.DaneDoKartoteki[daneDoKartoteki.DaneDoKartoteki.Count - 1];
                    nowyWiersz[kolKursDok] = kurs;
                    nowyWiersz[kolKwotaRK] = roznKurs;
                    nowyWiersz[kolZStronyRK] = roznKurs >= 0 ? "WN" : "MA";
                }
            }

            // usunięcie wierszy, które się zerują w ramach grup
            foreach (var grupaRK in daneDoKartoteki.DaneDoKartoteki.GroupBy(
                rdek => new { rdek.Konto, rdek.NrPary, rdek.SyWalRozl }).Where(
                grupa => grupa.Sum(g => (decimal)g[kolKwotaRK]) == 0).Select(grupa => grupa.ToArray()).ToArray())
            {
                // Groups are keyed by account, pair number and settlement currency, e.g. +15 and
                // -15 in the same pair cancel out. They are materialised with ToArray first, so
                // rows are deleted outside the grouping enumeration.
                foreach (var pozRK in grupaRK)
                    pozRK.Delete();
            }
            // Commits the deletions so the deleted rows leave the table and the queries below
            // never read fields of a deleted row.
            daneDoKartoteki.AcceptChanges();

            // One decree per account and side, numbered from 1 in the order built, all under
            // position 1 of the header; each gets one settlement record per pair and currency.
            var listaDekretow = new System.Collections.Generic.List<FKDekrety>();
            var listaRDekretow = new System.Collections.Generic.List<FKRDekrety>();
            foreach (var linia in
                daneDoKartoteki.DaneDoKartoteki.
                Select(rdek => new { rdek, zStronyRK = (string)rdek[kolZStronyRK] }).
                GroupBy(a => new { Konto = a.rdek.Konto, zStronyRK = a.zStronyRK }, a => a.rdek).
                Select(grupaKZR => new { Konto = grupaKZR.Key.Konto, ZStrony = grupaKZR.Key.zStronyRK, Dane = grupaKZR.ToArray() }))
            {
				var l = linia;
                // For an MA group the amounts are negative, so the sum is negated below to keep
                // the booked amount positive.
                var kwotaRK = l.Dane.Sum(d => (decimal)d[kolKwotaRK]);
                // WN side debits the settlement account and credits the positive-differences
                // account; MA side debits the negative-differences account and credits the
                // settlement account. Both sides carry the same positive amount.
                var dek = new FKDekrety()
                {
                    okresO = dowNag.okresO,
                    rok = dowNag.rok,
                    mies = dowNag.mies,
                    dowodNr = dowNag.dowodNr,
                    nrPozycjiKs = 1,
                    nrDekretu = listaDekretow.Count() + 1,
                    dokLp = null,
                    dekretLpDz = 0,
                    dekretDokNr = dowNag.dowodNr,
                    dekretDokDtWys = dowNag.dowodDtSporzadzenia,
                    dekretTresc = "Różnica kursowa",
                    dekretOpis = "",
                    kontoWN = l.ZStrony == "WN" ? l.Konto : kontoRozniceKursoweUjemne,
                    kontoMA = l.ZStrony == "WN" ? kontoRozniceKursoweDodatnie : l.Konto,
                    dekretKwotaWN = l.ZStrony == "WN" ? kwotaRK : -kwotaRK,
                    dekretKwotaMA = l.ZStrony == "WN" ? kwotaRK : -kwotaRK,
                    rKursowaWN = l.ZStrony == "WN" ? rodzajRoznKurs : ' ',
                    rKursowaMA = l.ZStrony == "WN" ? ' ' : rodzajRoznKurs,
                    podatekWN = ' ',
                    dataZobPodWN = null,
                    podatekMA = ' ',
                    dataZobPodMA = null,
                    operZaloz = upr.Login,
                    dataCzasZaloz = DateTime.Now,
                };
                listaDekretow.Add(dek);

                // Settlement positions are numbered from 1 within each decree.
                var nrPozycjiRozr = 0;
                // The side is constant inside a decree, so this splits the decree's rows by
                // account, pair number and currency, one settlement record per group.
                foreach (var m in l.Dane.GroupBy(d => new
                              {
                                  Konto = d.Konto, NrPary = d.NrPary, SyRozliczeniaWal = d.SyWalRozl,
                                  zStronyRK = (string)d[kolZStronyRK]
                              }).
                    Select(grupaGlowna => new { Konto = grupaGlowna.Key.Konto, NrPary = grupaGlowna.Key.NrPary, SyWalRozl = grupaGlowna.Key.SyRozliczeniaWal,
                        ZStrony = grupaGlowna.Key.zStronyRK, Dane = grupaGlowna.ToArray()}))
                {
					var mk = m;
                    // Rate fields on the settlement record come from the first row of the group
                    // only.
                    var pozRK1 = mk.Dane.First();
                    var saldoZRozlikwidowanychPlac = mk.Dane.Sum(g => (decimal)g[kolKwotaRK]);
                    // Linked to its decree through the same header keys and nrDekretu. Only the
                    // PLN balance on the decree's side is set, as a positive amount; both currency
                    // balances are zero.
                    var rdek = new FKRDekrety()
                    {
                        okresO = dek.okresO,
                        rok = dek.rok,
                        mies = dek.mies,
                        dowodNr = dek.dowodNr,
                        nrPozycjiKs = dek.nrPozycjiKs,
                        nrDekretu = dek.nrDekretu,
                        zStrony = mk.ZStrony,
                        nrPozycjiRozr = nrPozycjiRozr + 1,
                        rodzOperRozr = "",
                        statusR = 'N',
                        saldoRozlWN = mk.ZStrony == "WN" ? saldoZRozlikwidowanychPlac : 0,
                        saldoRozlMA = mk.ZStrony == "WN" ? 0 : -saldoZRozlikwidowanychPlac,
                        saldoRozlWalWN = 0,
                        saldoRozlWalMA = 0,
                        statusWalR = 'R',
                        syWalRozl = mk.SyWalRozl,
                        kursRozl = pozRK1.KursRozl,
                        kursJednPrzelRozl = pozRK1.KursJednPrzelRozl,
                        dataKursuRozl = !pozRK1.IsDataKursuRozlNull() ? pozRK1.DataKursuRozl : (DateTime?)null,
                        tKursuOkresO = null,
                        tKursuBank = null,
                        tKursuNz = "",
                        syRozrachTran = "ZR",
                        nrPary = mk.NrPary,
                        nrParyArchiwum = 0,
                        rozlZatwierdzone = false,
                        dekretTermZapl = null,
                        dekretIloscDniZapl = 0,
                        dekretDtZaplaty = dowNag.dowodDtSporzadzenia,
                        rKursowa = rodzajRoznKurs,
                        wskNotyOds = false,
                        nrNoty = "",
                        wskPrzelewu = false,
                        nrPrzelewu = "",
                        archiwum = false,
                        ostatnieKonto = mk.Konto,
                        archiwumDataOd = null,
                        ostatniOkresO = okresO,
                        kontoDataDo = okresRK.dataOd,
                        operZaloz = upr.Login,
                        dataCzasZaloz = DateTime.Now
                    };
                    listaRDekretow.Add(rdek);
                    nrPozycjiRozr++;
                }
            }

            // Sums of nullable amounts default to zero for an empty list; the two totals are equal
            // since every decree books one amount on both sides.
            dowNag.dowodObWN = listaDekretow.Sum(d => d.dekretKwotaWN) ?? 0m;
            dowNag.dowodObMA = listaDekretow.Sum(d => d.dekretKwotaMA) ?? 0m;

            // Inserts the header only if it is not there yet, then all decrees, then all
            // settlement records. Any exception from an insert skips the commit request below.
            using (var trans = IoC.DajObiekt<ITransakcjaBD>())
            {
                if (!FKDowNag.CzyIstnieje(dowNag.okresO, dowNag.rok, dowNag.mies, dowNag.dowodNr))
                    dowNag.DopiszNowy();

                foreach (var pozDekrety in listaDekretow)
                    pozDekrety.Dopisz();

                foreach (var pozRDekrety in listaRDekretow)
                    pozRDekrety.Dopisz();

                trans.ZatwierdzPrzyDispose();

            }

            // Count of decrees, one per account and side.
            return listaDekretow.Count();
        }

        /// <summary>
        /// Cache factory: delegates to CntrlXTabKursowWalut for the period passed in, which may
        /// differ from the controller's own period.
        /// </summary>
        private XTabKursowWalut PobierzKursWalut(int okresO, string syWaluty, string symbBanku, DateTime dataObOd)
        {
            var cntrlKW = new CntrlXTabKursowWalut(upr, okres);
            return cntrlKW.DajKursZBazyLubInternetu(okresO, syWaluty, symbBanku, dataObOd);
        }

        /// <summary>
        /// Builds selection parameters for the settlement query: the date mode depends on how the
        /// chosen month's reference date relates to the preparation and operation dates.
        /// </summary>
        internal ParametryRozr DajParametryDoPobraniaRDekretow(DateTime dataSporzadzenia, DateTime dataOperacji, RokMiesiac rokMiesiac,
                                                               FKWyborKontWyk wybKont, FKWyborObEwWyk wybObEw,
                                                               DSWybKont dsWybKont, DSWyborObEw dsWybObEw)
        {
            var pKasyBankuRozr = new ParametryRozr();
            DateTime dataDok;
            // Month 1..12 gives the last day of that month, month 0 gives January 1, and any other
            // value gives December 31 of the year.
            if (1 <= rokMiesiac.Miesiac && rokMiesiac.Miesiac <= 12)
                dataDok = rokMiesiac.KoniecMiesiaca;
            else if (rokMiesiac.Miesiac == 0)
                dataDok = new DateTime((int)rokMiesiac.Rok, 1, 1);
            else
                dataDok = new DateTime((int)rokMiesiac.Rok, 12, 31);

            // When both given dates are on or after the reference date, the selection is by that
            // year-month with the state on the reference date. Otherwise the later of the two
            // decides: a later preparation date selects by booking date and a later or equal
            // operation date selects by operation date, each from January 1 of its year to that
            // date.
            if (dataDok <= dataSporzadzenia && dataDok <= dataOperacji)
            {
                pKasyBankuRozr.RodzajDat = RodzajDatRozrEnum.RokMiesiac;
                pKasyBankuRozr.RokMiesiacOd = rokMiesiac;
                pKasyBankuRozr.RokMiesiacDo = rokMiesiac;
                pKasyBankuRozr.StanNaDzien = dataDok;
            }
            else if (dataSporzadzenia > dataOperacji)
            {
                pKasyBankuRozr.RodzajDat = RodzajDatRozrEnum.WgDatyKsiegowej;
                pKasyBankuRozr.OkresOd = new DateTime(dataSporzadzenia.Year, 1, 1);
                pKasyBankuRozr.OkresDo = dataSporzadzenia;
                pKasyBankuRozr.StanNaDzien = dataSporzadzenia;
            }
            else
            {
                pKasyBankuRozr.RodzajDat = RodzajDatRozrEnum.WgDatyOperacji;
                pKasyBankuRozr.OkresOd = new DateTime(dataOperacji.Year, 1, 1);
                pKasyBankuRozr.OkresDo = dataOperacji;
                pKasyBankuRozr.StanNaDzien = dataOperacji;
            }

            // Only booked documents are read, including those in closed months, limited to
            // unsettled or partly settled items that have a balance at the end.
            pKasyBankuRozr.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            pKasyBankuRozr.StatusRozliczenia = new StatusRozliczeniaEnum[] { StatusRozliczeniaEnum.Nierozliczone, StatusRozliczeniaEnum.RozliczoneCzesciowo };
            pKasyBankuRozr.WzorzecSelekcji = WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemNaKoniec;
            // A saved account selection is used by its symbol and counts as private when it has an
            // operator; otherwise every entered definition row is converted, in order, into the
            // array.
            if (wybKont != null)
            {
                pKasyBankuRozr.WyborKontSymbolPrywatny = !string.IsNullOrEmpty(wybKont.operator_);
                pKasyBankuRozr.WyborKontSymbol = wybKont.wyborKontSymbDef;
                pKasyBankuRozr.WyborKontMetoda = WyborKontMetodaEnum.WgDefinicji;
            }
            else
            {
                var definicjeFK = new FKWyborKontDef[dsWybKont.FKWyborKontDef.Count];
                int i = 0;
                foreach (var def in dsWybKont.FKWyborKontDef)
                {
                    definicjeFK[i] = FKWyborKontDef.DataRow2FKWyborKontDef(def);
                    ++i;
                }
                pKasyBankuRozr.WyborKontWprowadzanyDefinicja = definicjeFK;
                pKasyBankuRozr.WyborKontMetoda = WyborKontMetodaEnum.Wprowadzany;
            }
            // Same choice for the record selection: saved definition by symbol, or the entered
            // rows converted one by one.
            if (wybObEw != null)
            {
                pKasyBankuRozr.WyborObEwSymbolPrywatny = !string.IsNullOrEmpty(wybObEw.operDef);
                pKasyBankuRozr.WyborObEwSymbol = wybObEw.wyborObEwSymbDef;
                pKasyBankuRozr.WyborObEwMetoda = WyborObEwMetodaEnum.WgDefinicji;
            }
            else
            {
                var definicjeFK = new FKWyborObEwDef[dsWybObEw.FKWyborObEwDef.Count];
                int i = 0;
                foreach (var def in dsWybObEw.FKWyborObEwDef)
                {
                    definicjeFK[i] = FKWyborObEwDef.DataRow2FKWyborObEwDef(def);
                    ++i;
                }
                pKasyBankuRozr.WyborObEwWprowadzanyDefinicja = definicjeFK;
                pKasyBankuRozr.WyborObEwMetoda = WyborObEwMetodaEnum.Wprowadzany;
            }

            return pKasyBankuRozr;
        }
    }
}
