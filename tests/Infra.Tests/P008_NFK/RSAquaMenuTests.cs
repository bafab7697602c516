using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Formy;
using Infra.NFK;
using Infra.NFK.Integracje;
using Infra.NFK.Integracje.RSAqua;
using Infra.Tests.P002;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Menu kooperacji z RSAqua (CntrlRSAquaMenu) uruchamiane jak z programu, z zamiennikiem RS_DLL (stubs/RSAqua):
    /// przekazanie nieprzekazanych zapłat, ponowne naliczenie FKRSAquaZaplaty z rozliczeń, sprawdzenie sald jednego
    /// i wielu kontrahentów. Kontrahenci i dowody jak w RozrachunkiTests; parametry RSAQUA_PAR tylko na czas testu.
    /// </summary>
    [Collection("Rozrachunki")]
    public class RSAquaMenuTests
    {
        /// <summary>
        /// Runs SQL with no result; the helpers below concatenate values straight into the SQL
        /// text.
        /// </summary>
        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);

        /// <summary>Parametry integracji (konto rozrachunków z odbiorcami 201, numeracja 3) na czas akcji</summary>
        static void ZParametrami(Action akcja)
        {
            // Deletes before inserting so that rows left behind by an interrupted run do not
            // duplicate the keys.
            Sql("delete from UtilParams where Login = 'RSAQUA_PAR'");
            Sql("insert into UtilParams (Login, Parametr, Wartosc) values ('RSAQUA_PAR', 'Konto1', '201'), ('RSAQUA_PAR', 'Konto1A1', '201'), " +
                "('RSAQUA_PAR', 'NumerId', '3')");
            // The finally block removes the parameters even when an assert inside the action
            // throws.
            try { akcja(); }
            finally { Sql("delete from UtilParams where Login = 'RSAQUA_PAR'"); }
        }

        /// <summary>Powiązanie kontrahenta z RSAqua; obroty i salda trzymają plan kont minutę w pamięci: dopisane konta czyta od nowa</summary>
        static void PowiazZRSAqua(string kth, long id)
        {
            System.Runtime.Caching.MemoryCache.Default.Remove("CntrlObrotySalda|XTPKOpisSkrot|1");
            // Delete then insert keeps exactly one external id per contractor.
            Sql("delete from XSlKthExtId where SySlow = 'KTH' and SyKth = '" + kth + "'");
            Sql("insert into XSlKthExtId (SySlow, SyKth, ExtId1) values ('KTH', '" + kth + "', '" + id + "')");
        }

        /// <summary>Usuwa dowody, rozliczenia i konto kontrahenta testu (jak RozrachunkiTests.Kontrahent przed dopisaniem)</summary>
        static void Usun(params string[] kontrahenci)
        {
            foreach (string kth in kontrahenci)
            {
                // Settlements on the contractor's 201 account are deleted before the voucher
                // tables that they point to.
                Sql("delete from FKRDekretyRozliczenia where OstatnieKonto = '201-" + kth + "'");
                foreach (string t in new[] { "FKRDekrety", "FKDekrety", "FKDowNag" })
                    Sql("delete from " + t + " where DowodNr like 'T" + kth + "-%'");
                Sql("delete from XTPKOpis where OkresO = 1 and Konto = '201-" + kth + "'");
                Sql("delete from XSlKthExtId where SySlow = 'KTH' and SyKth = '" + kth + "'");
            }
        }

        [Fact]
        public void PrzekazanieWszystkichNieprzekazanychZaplat()
        {
            var upr = Srodowisko.Upr;
            // The stub receives an operator line and contractor 9301 with balance 5000; disposing
            // it at the end of the using block ends the stub for the next test.
            using (var rs = new RSAquaDane("OPERATOR;1;" + upr.Login, "KONTRAHENT;9301;PL27114020040000300201355387;5000"))
            {
                const string klucz = "TST-RSAQUA-NP";
                // Clears any earlier run of this key, so that the queue holds exactly one unsent
                // payment under this key.
                Sql("delete from FKRSAquaZaplaty where FKDekretKlucz = '" + klucz + "'");
                long lp = FKRSAquaZaplaty.DajNastLpZap();
                // An overpayment of 12.00 for contractor 9301, saved as not yet sent.
                new FKRSAquaZaplaty(klucz, 1, lp, null, null, null, null, RSAquaIntegration.StatusNadplata, "Nadpłata", 12m, 0m,
                    new DateTime(2026, 4, 7), "0", 3, -99, 9301, false, "KTH", "K001", upr.Login, DateTime.Now).Dopisz();

                string komunikat = null;
                // The second delegate handles the message box that appears after sending and
                // stores its text for the assert.
                Assert.True(Srodowisko.Uruchom("Przekazanie wszystkich nieprzekazanych zapłat do RSAqua",
                    f => { Okna.Kontrolka<Button>(f, "btnPrzekaz").PerformClick(); f.Close(); },
                    m => { komunikat = SprawozdaniaRB28Tests.Komunikat(m); m.Close(); }));

                Assert.Contains("Zakonczono", komunikat);
                var z = FKRSAquaZaplaty.DajObiekt(lp);
                Assert.True(z.przekazano == true);
                // Exactly one ZAPLATA line carries the payment's report id, contractor 9301 and
                // the amount 12.00 written as 1200.
                Assert.Single(File.ReadAllLines(rs.Plik), l => l.StartsWith("ZAPLATA;" + z.numer_raportu_id + ";9301;1200;0;"));
                // The stub balance drops by the sent payment: 5000 − 1200 = 3800.
                Assert.Equal(3800, RSAquaIntegration.DajSaldoKthNaDzien(9301, new DateTime(2026, 4, 8)).Value.saldo);
                Sql("delete from FKRSAquaZaplaty where FKDekretKlucz = '" + klucz + "'");
            }
        }

        [Fact]
        public void NaliczenieZaplatZRozliczen()
        {
            // Builds an invoice of 1000 and a bank payment of 300 for TQ001, then settles 300 of
            // the payment against the invoice.
            RozrachunkiTests.Kontrahent("TQ001", "Odbiorca RSAqua");
            RozrachunkiTests.Dowod("TQ001", 1, 3, 2, "201-TQ001", "700", 1000m, "NA", "FV 1/03");
            RozrachunkiTests.Dowod("TQ001", 2, 3, 10, "130", "201-TQ001", 300m, "ZR", "WB 10/03");
            RozrachunkiTests.Rozliczenie("TQ001", 2, 1, 300m, 3, 10);
            const string nr = "TTQ001-2/TTQ001-1";
            // Also removes queue rows of the contractor, so the count below sees only what this
            // run computed.
            Sql("delete from FKRSAquaZaplaty where NrRozliczenia = '" + nr + "' or SyKthERP = 'TQ001'");
            int rok = DateTime.Today.Year;
            string komunikat = null;
            Action<Form> nalicz = f =>
            {
                Okna.Kontrolka<DateTimePicker>(f, "dtpOd").Value = new DateTime(rok, 3, 1);
                Okna.Kontrolka<DateTimePicker>(f, "dtpDo").Value = new DateTime(rok, 3, 1);
                Okna.Kontrolka<Button>(f, "btnNalicz").PerformClick();
                f.Close();
            };
            // Returns the unsent queue entries for this settlement number only, so other rows in
            // the queue do not affect the count.
            Func<FKRSAquaZaplaty[]> moje = () =>
            {
                var ds = new DataSet();
                FKRSAquaZaplaty.DajZaplatyNieprzekazane(ds);
                return ds.DataTable2Obiekt(FKRSAquaZaplaty.DataRow2FKRSAquaZaplaty).Where(z => z.nrRozliczenia == nr).ToArray();
            };
            using (new RSAquaDane("OPERATOR;1;" + Srodowisko.Upr.Login))
                ZParametrami(() =>
                {
                    Assert.True(Srodowisko.Uruchom("Nalicz ponownie dane w FKRSAquaZaplaty", nalicz, m => { komunikat = SprawozdaniaRB28Tests.Komunikat(m); m.Close(); }));
                    Assert.Contains("Naliczono: ", komunikat);
                    // The first run adds exactly one entry for the settlement.
                    Assert.Single(moje());
                    // rozliczenie z zapłatą w kolejce nie jest naliczane drugi raz
                    Assert.True(Srodowisko.Uruchom("Nalicz ponownie dane w FKRSAquaZaplaty", nalicz, m => m.Close()));
                });

            // After the second run there is still one entry, and it holds the settlement data.
            var r = Assert.Single(moje());
            Assert.Equal(RSAquaIntegration.StatusRozliczenie, r.status);
            Assert.Equal(300m, r.kwotaZap);
            Assert.Equal("KTH", r.sySlowERP);
            Assert.Equal("TQ001", r.syKthERP);
            // The payment date comes from the payment voucher of 10 March, not from the invoice.
            Assert.Equal(new DateTime(rok, 3, 10), r.dataZap);
            Sql("delete from FKRSAquaZaplaty where NrRozliczenia = '" + nr + "' or SyKthERP = 'TQ001'");
            Usun("TQ001");
        }

        [Fact]
        public void SprawdzenieSaldaKontrahenta()
        {
            RozrachunkiTests.Kontrahent("TQ002", "Odbiorca Saldo");
            RozrachunkiTests.Dowod("TQ002", 1, 3, 2, "201-TQ002", "700", 1000m, "NA", "FV 2/03");
            RozrachunkiTests.Dowod("TQ002", 2, 3, 12, "130", "201-TQ002", 250m, "ZR", "WB 12/03");
            // Links TQ002 to RSAqua id 9302, which matches the stub's contractor line.
            PowiazZRSAqua("TQ002", 9302);
            string saldoERP = null, saldoRS = null;
            using (new RSAquaDane("KONTRAHENT;9302;PL27114020040000300201355387;80000"))
                ZParametrami(() => Assert.True(Srodowisko.Uruchom("Sprawdzenie sald w RSAqua", f =>
                {
                    RozrachunkiTests.WybierzKontrahenta(f, "TQ002");
                    Okna.Kontrolka<InfraDateEdit>(f, "ideDataSalda").Value = new DateTime(DateTime.Today.Year, 12, 31);
                    Okna.Kontrolka<Button>(f, "btnSprawdzSaldo").PerformClick();
                    saldoERP = Okna.Kontrolka<TextBox>(f, "txtSaldoINFRA").Text;
                    saldoRS = Okna.Kontrolka<TextBox>(f, "txtSaldoRS").Text;
                    f.Close();
                })));
            // The ERP balance is 1000 − 250 = 750, formatted with N2 in the current culture as the
            // text box shows it.
            Assert.Equal(750m.ToString("N2"), saldoERP);
            // The stub value 80000 is shown as 800.00.
            Assert.Equal(800m.ToString("N2"), saldoRS);
            Usun("TQ002");
        }

        [Fact]
        public void SprawdzenieSaldWieluKontrahentow()
        {
            RozrachunkiTests.Kontrahent("TQ003", "Odbiorca Zgodny");
            RozrachunkiTests.Dowod("TQ003", 1, 3, 2, "201-TQ003", "700", 400m, "NA", "FV 3/03");
            RozrachunkiTests.Kontrahent("TQ004", "Odbiorca Niezgodny");
            RozrachunkiTests.Dowod("TQ004", 1, 3, 2, "201-TQ004", "700", 600m, "NA", "FV 4/03");
            RozrachunkiTests.Kontrahent("TQ005", "Odbiorca Bez RSAqua");
            PowiazZRSAqua("TQ003", 9303);
            PowiazZRSAqua("TQ004", 9304);
            // Linking with id 0 also clears the cached chart of accounts, and the next line then
            // removes the link, so TQ005 stays with no RSAqua id.
            PowiazZRSAqua("TQ005", 0);
            Sql("delete from XSlKthExtId where SySlow = 'KTH' and SyKth = 'TQ005'");
            DSPorownanieSald.SaldaDataTable salda = null;
            using (new RSAquaDane("KONTRAHENT;9303;PL1;40000", "KONTRAHENT;9304;PL2;10000"))
                ZParametrami(() => Assert.True(Srodowisko.Uruchom("Sprawdzenie sald w RSAqua wielu kth", f =>
                {
                    Okna.Kontrolka<RadioButton>(f, "rbWskazaniKth").Checked = true;
                    // One contractor per line, as dictionary and symbol separated by a semicolon.
                    Okna.Kontrolka<TextBox>(f, "txtKontrahenci").Text = "KTH;TQ003\r\nKTH;TQ004\r\nKTH;TQ005";
                    Okna.Kontrolka<InfraDateEdit>(f, "ideDataSalda").Value = new DateTime(DateTime.Today.Year, 12, 31);
                    Okna.Kontrolka<Button>(f, "btnSprawdzSaldo").PerformClick();
                    // The comparison result is kept only in the form's private dsSalda field, so
                    // reflection reads it before the form closes.
                    salda = ((DSPorownanieSald)f.GetType().GetField("dsSalda", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f)).Salda;
                    f.Close();
                })));
            // The unlinked contractor still gets a row, so three rows.
            Assert.Equal(3, salda.Count);
            var zgodny = salda.Single(s => s.SyKth == "TQ003");
            Assert.Equal(400m, zgodny.SaldoKthERP);
            // The stub value 40000 gives 400.00, equal to the ERP balance, so the balances match.
            Assert.Equal(400m, zgodny.SaldoKthRS);
            Assert.True(zgodny.CzySaldoZgodne);
            var niezgodny = salda.Single(s => s.SyKth == "TQ004");
            Assert.Equal(600m, niezgodny.SaldoKthERP);
            // The stub value 10000 gives 100.00 against an ERP balance of 600.00, so they differ.
            Assert.Equal(100m, niezgodny.SaldoKthRS);
            Assert.False(niezgodny.CzySaldoZgodne);
            // bez powiązania z RSAqua: brak salda RSAqua i porównania
            var bez = salda.Single(s => s.SyKth == "TQ005");
            Assert.True(bez.IsSaldoKthRSNull());
            Assert.True(bez.IsCzySaldoZgodneNull());
            Usun("TQ003", "TQ004", "TQ005");
        }
    }
}
