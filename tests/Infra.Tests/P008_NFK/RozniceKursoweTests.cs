/*
 * Checks the two exchange difference functions on a currency account of one contractor. Vouchers
 * are written straight into the tables with Dowod from RozrachunkiTests and then turned into EUR
 * settlements by WEuro. Nalicz runs the menu function for March and reads back the single decree
 * and settlements it generated, and its finally block always deletes every voucher on the account.
 * The class shares the Rozrachunki collection with RozrachunkiTests, so xUnit does not run them in
 * parallel while both change the same tables.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK;
using Infra.NFK.ZarzadzanieRaportami;
using Xunit;
using static Infra.Tests.P008.RozrachunkiTests;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Różnice kursowe: rozrachunki w EUR na walutowym koncie kontrahenta; nowy dowód (rejestr PK01) z dekretem różnicy
    /// na konto 750 (dodatnie) albo 751 (ujemne) i rozrachunkiem różnicy na koncie kontrahenta.
    /// </summary>
    [Collection("Rozrachunki")]
    public class RozniceKursoweTests
    {
        /// <summary>
        /// The statement runs on the current user's database access without reading results.
        /// </summary>
        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);
        static DataTable Dt(string sql) => Srodowisko.Upr.DajDostepBd().PolDajDT_DA(sql);
        /// <summary>
        /// Uses invariant culture so decimals reach SQL with a dot, e.g. 4.30, whatever the current
        /// culture.
        /// </summary>
        static string K(decimal d) => d.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>Usuwa dowody z dekretami na koncie kontrahenta (wprowadzone i wygenerowane różnice kursowe)</summary>
        static void UsunDowody(string kth)
        {
            string konto = "201-" + kth;
            // Each distinct voucher with a decree on the account is deleted from settlements
            // through decrees down to the header FKDowNag. This also covers generated vouchers,
            // which the T-prefix delete in Kontrahent does not reach.
            foreach (DataRow d in Dt("select distinct OkresO, Rok, Mies, DowodNr from FKDekrety where KontoWN = '" + konto + "' or KontoMA = '" + konto + "'").Rows)
                foreach (string t in new[] { "FKRDekretyRozliczenia", "FKRDekrety", "FKDekretyWaluta", "FKDekrety", "FKDowNag" })
                    Sql("delete from " + t + " where OkresO = " + d[0] + " and Rok = " + d[1] + " and Mies = " + d[2] + " and DowodNr = '" + d[3] + "'");
        }

        /// <summary>Walutowe konto kontrahenta bez dowodów</summary>
        static void KontrahentWalutowy(string kth)
        {
            string konto = "201-" + kth;
            // The account's vouchers are removed before Kontrahent recreates the account, and the
            // currency flag is set afterwards because Kontrahent inserts the account without it.
            UsunDowody(kth);
            Kontrahent(kth, "Kontrahent " + kth);
            Sql("update XTPKOpis set Walutowe = true where OkresO = 1 and Konto = '" + konto + "'");
        }

        /// <summary>Rozrachunek dowodu w EUR: kwota w walucie po kursie (strona konta kontrahenta), dekret walutowy</summary>
        static void WEuro(string kth, int nr, string strona, decimal kwotaWal, decimal kurs)
        {
            // s is "WN" or "MA" and completes column names, e.g. SaldoRozlWal + "MA" gives
            // SaldoRozlWalMA.
            string dowodNr = "T" + kth + "-" + nr, s = strona;
            // The settlement keeps its PLN balance from Dowod and gains the EUR currency, the rate
            // and the currency balance on the given side.
            Sql("update FKRDekrety set SyWalRozl = 'EUR', KursRozl = " + K(kurs) + ", KursJednPrzelRozl = 1, SaldoRozlWal" + s + " = " + K(kwotaWal) + " where DowodNr = '" + dowodNr + "'");
            // The currency decree takes its key from the voucher header, with position 1 and
            // decree 1, the only decree Dowod writes. The currency amount and rate are the same
            // for booking and for settlement.
            Sql("insert into FKDekretyWaluta (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DekretKwotaWal" + s + ", SyWal" + s + ", Kurs" + s + ", KursJednPrzel" + s +
                ", DekretKwotaWalRozl" + s + ", SyWalRozl" + s + ", KursRozl" + s + ", KursJednPrzelRozl" + s + ", OperZaloz, DataCzasZaloz, Oper, DataCzas) select OkresO, Rok, Mies, DowodNr, 1, 1, " +
                K(kwotaWal) + ", 'EUR', " + K(kurs) + ", 1, " + K(kwotaWal) + ", 'EUR', " + K(kurs) + ", 1, 'ADMIN', now(), 'ADMIN', now() from FKDowNag where DowodNr = '" + dowodNr + "'");
        }

        /// <summary>
        /// Uruchamia naliczenie (menu) dla konta kontrahenta w marcu (daty: koniec marca); zwraca dekrety różnic
        /// (KontoWN|KontoMA|kwota) i rozrachunki różnic (strona|saldo|RKursowa) wygenerowanego dowodu
        /// </summary>
        static (string[] dekrety, string[] rozrachunki) Nalicz(string menu, string kth)
        {
            string komunikat = null;
            try
            {
                Assert.True(Srodowisko.Uruchom(menu, f =>
                {
                    var miesiac = Okna.Kontrolka<ComboBox>(f, "cmbMiesiac");
                    // Items are texts like "year/03" for the current year. If the text is missing,
                    // IndexOf gives -1 and no month is chosen.
                    miesiac.SelectedIndex = miesiac.Items.IndexOf(DateTime.Today.Year + "/03");
                    Okna.Kontrolka<ComboBox>(f, "cmbRejestr").SelectedValue = "PK01";
                    // A single account choice with kind 'L' and action '+' limits the run to the
                    // contractor's account.
                    Okna.Kontrolka<UcWyborKontPanel>(f, "ucWyborKontPanel").ZastosujWyborKont(new[] { new FKWyborKontDef { wyborKontLpDef = 1, wyborKontRodzDef = 'L', wyborKontDzialanie = '+', wyborKontKontoZTPK = "201-" + kth } });
                    Okna.Kontrolka<Button>(f, "btnNalicz").PerformClick();
                    f.Close();
                }, Okna.Odpowiedz(DialogResult.OK, t => komunikat = t)));
                Assert.Contains("dekretów różnic kursowych 1", komunikat);
                string konto = "201-" + kth;
                // Generated decrees are recognised by their text 'Różnica kursowa' on the
                // contractor account.
                var dekrety = Dt("select KontoWN, KontoMA, DekretKwotaWN, DekretKwotaMA, Rok, Mies, DowodNr from FKDekrety where DekretTresc = 'Różnica kursowa' and (KontoWN = '" + konto + "' or KontoMA = '" + konto + "')");
                Assert.Equal(1, dekrety.Rows.Count);
                DataRow d = dekrety.Rows[0];
                // numer dowodu jest kolejnym numerem rejestru w miesiącu: dowód wskazują rok, miesiąc i numer
                string dowod = "OkresO = 1 and Rok = " + d["Rok"] + " and Mies = " + d["Mies"] + " and DowodNr = '" + d["DowodNr"] + "'";
                // The voucher holds only this decree, so its WN total must equal the decree
                // amount.
                Assert.Equal(Convert.ToDecimal(d["DekretKwotaWN"]), Convert.ToDecimal(Dt("select DowodObWN from FKDowNag where " + dowod).Rows[0][0]));
                // ToString("0.00") uses the current culture, so the expected strings like "100,00"
                // assume a comma as the decimal separator. Decrees come as KontoWN|KontoMA|WN|MA.
                // Settlements come as side|WN balance|MA balance|RKursowa|currency|account.
                return (new[] { d["KontoWN"] + "|" + d["KontoMA"] + "|" + Convert.ToDecimal(d["DekretKwotaWN"]).ToString("0.00") + "|" + Convert.ToDecimal(d["DekretKwotaMA"]).ToString("0.00") },
                    Dt("select ZStrony, SaldoRozlWN, SaldoRozlMA, RKursowa, SyWalRozl, OstatnieKonto from FKRDekrety where " + dowod).Rows.Cast<DataRow>()
                        .Select(r => r["ZStrony"] + "|" + Convert.ToDecimal(r["SaldoRozlWN"]).ToString("0.00") + "|" + Convert.ToDecimal(r["SaldoRozlMA"]).ToString("0.00") + "|" + r["RKursowa"] + "|" + r["SyWalRozl"] + "|" + r["OstatnieKonto"]).ToArray());
            }
            finally
            {
                // dowody testu (także wygenerowany, do zatwierdzenia) nie zostają w bazie dla innych testów
                UsunDowody(kth);
            }
        }

        /// <summary>
        /// Faktura 1000 EUR po 4,30 (4300 zł) zapłacona 1000 EUR po 4,40 (4400 zł), rozliczona w walucie w całości:
        /// na zapłacie zostaje 100 zł - dodatnia różnica kursowa zrealizowana: Wn konto kontrahenta / Ma 750
        /// </summary>
        [Fact]
        public void RozniceKursoweZrealizowaneRozliczonejFaktury()
        {
            // The invoice is booked WN at 1000 × 4.30 = 4300 PLN and the payment MA at 1000 × 4.40
            // = 4400 PLN.
            KontrahentWalutowy("TRK01");
            Dowod("TRK01", 1, 3, 2, "201-TRK01", "700", 4300m, "NA", "FV 1/03 EUR");
            Dowod("TRK01", 2, 3, 10, "130", "201-TRK01", 4400m, "ZR", "WB 2/03 EUR");
            WEuro("TRK01", 1, "WN", 1000m, 4.30m);
            WEuro("TRK01", 2, "MA", 1000m, 4.40m);
            int rok = DateTime.Today.Year;
            // The settlement row pairs payment T...-2 (MA) with invoice T...-1 (WN) for 4300 PLN
            // and 1000 EUR, dated the tenth of March in the current year.
            Sql("insert into FKRDekretyRozliczenia (OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr, " +
                "OkresORozl, RokRozl, MiesRozl, DowodNrRozl, NrPozycjiKsRozl, NrDekretuRozl, ZStronyRozl, NrPozycjiRozrRozl, KwotaRozlWN, KwotaRozlMA, KwotaRozlWalWN, KwotaRozlWalMA, " +
                "RodzajRozliczenia, RozliczDtSporzadzenia, RozliczDtOperacji, KursWzajemny, Archiwum, KontoDataDo, OstatniOkresO, OstatnieKonto, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (1, " +
                rok + ", 3, 'TTRK01-2/TTRK01-1', 1, " + rok + ", 3, 'TTRK01-2', 1, 1, 'MA', 1, 1, " + rok + ", 3, 'TTRK01-1', 1, 1, 'WN', 1, 0, 4300, 0, 1000, 'RRN', '" +
                rok + "-03-10', '" + rok + "-03-10', 1, false, '" + rok + "-01-01', 1, '201-TRK01', 'ADMIN', now(), 'ADMIN', now())");
            // The invoice is fully settled both in PLN and in EUR.
            Sql("update FKRDekrety set SaldoRozlWN = 0, SaldoRozlWalWN = 0, StatusR = 'R', StatusWalR = 'R' where DowodNr = 'TTRK01-1'");
            // The payment keeps 4400 - 4300 = 100 PLN with a zero EUR balance: status C in PLN and
            // R in currency. This left-over amount is what becomes the realised difference.
            Sql("update FKRDekrety set SaldoRozlMA = 100, SaldoRozlWalMA = 0, StatusR = 'C', StatusWalR = 'R' where DowodNr = 'TTRK01-2'");

            var (dekrety, rozrachunki) = Nalicz("Różnice kursowe", "TRK01");
            Assert.Equal(new[] { "201-TRK01|750|100,00|100,00" }, dekrety);
            // The generated settlement sits on the WN side for 100 with RKursowa Z.
            Assert.Equal(new[] { "WN|100,00|0,00|Z|EUR|201-TRK01" }, rozrachunki);
        }

        /// <summary>
        /// Nierozliczona faktura 1000 EUR po 4,30 (4300 zł) wyceniona kursem średnim NBP z dnia operacji 4,25 (4250 zł):
        /// ujemna różnica bilansowa 50 zł: Wn 751 / Ma konto kontrahenta
        /// </summary>
        [Fact]
        public void RozniceKursoweBilansoweNierozliczonejFaktury()
        {
            KontrahentWalutowy("TRK02");
            Dowod("TRK02", 1, 3, 2, "201-TRK02", "700", 4300m, "NA", "FV 3/03 EUR");
            WEuro("TRK02", 1, "WN", 1000m, 4.30m);
            // The month-end day the balance valuation uses for the exchange rate.
            string dzien = "'" + DateTime.Today.Year + "-03-31'";
            // A rate already stored for that day is removed so that the inserted 4.25 is the only
            // one.
            Sql("delete from XTabKursowWalut where OkresO = 1 and TKursuBank = 'NBP' and SyWaluty = 'EUR' and DataObOd = " + dzien);
            // JePrzelicz 1 makes the rate apply per one EUR, so the valuation is 1000 × 4.25 =
            // 4250 against 4300 booked.
            Sql("insert into XTabKursowWalut (OkresO, TKursuBank, SyWaluty, DataObOd, KursSredni, JePrzelicz, NrTabeli) values (1, 'NBP', 'EUR', " + dzien + ", 4.25, 1, '063/A/NBP')");

            var (dekrety, rozrachunki) = Nalicz("Różnice kursowe bilansowe", "TRK02");
            // The rate row is removed before the asserts, so a failing assert still leaves the
            // rate table as it was.
            Sql("delete from XTabKursowWalut where OkresO = 1 and TKursuBank = 'NBP' and SyWaluty = 'EUR' and DataObOd = " + dzien);
            Assert.Equal(new[] { "751|201-TRK02|50,00|50,00" }, dekrety);
            // The settlement of the difference is on the MA side for 50 with RKursowa B.
            Assert.Equal(new[] { "MA|0,00|50,00|B|EUR|201-TRK02" }, rozrachunki);
        }
    }
}
