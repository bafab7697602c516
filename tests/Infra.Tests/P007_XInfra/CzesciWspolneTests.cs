/*
 * Tests shared infrastructure pieces against a live test database reached through Srodowisko.Upr
 * and Pomoc: reading KSeF FA3 purchase invoices into foreign-document structures with currency
 * conversion, reading connection settings and the contractor dictionary for integrations, enum
 * code parsers, the periodic holiday action, year-dependent PKD lookup and the Sunday-period
 * settings window. Most tests delete or insert rows first and remove their own rows at the end.
 * They therefore depend on the seeded start data and on sharing one database.
 */
using System;
using System.IO;
using System.Linq;
using Infra.Kryptografia;
using Infra.XInfra.Integracje;
using Infra.XInfra.KSeF;
using Infra.XInfra.Wspolne;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Xunit;

namespace Infra.Tests.P007_XInfra
{
    public class CzesciWspolneTests
    {
        /// <summary>
        /// Sample invoice in EUR with a header rate of 4.30. Net 100.00 at 23% gives VAT 23.00 and
        /// gross 123.00. The buyer's NIP has no dashes, while the seller's has them.
        /// </summary>
        const string Faktura = @"<Faktura xmlns='http://crd.gov.pl/wzor/2025/06/25/13775/'>
 <Podmiot1><DaneIdentyfikacyjne><NIP>111-111-11-11</NIP><Nazwa>Dostawca SA</Nazwa></DaneIdentyfikacyjne>
  <Adres><KodKraju>DE</KodKraju><AdresL1>Lange 1</AdresL1><AdresL2>Berlin</AdresL2></Adres></Podmiot1>
 <Podmiot2><DaneIdentyfikacyjne><NIP>5261040828</NIP><Nazwa>Firma</Nazwa></DaneIdentyfikacyjne></Podmiot2>
 <Fa><KodWaluty>EUR</KodWaluty><P_1>2025-03-01</P_1><P_2>FV/1</P_2><KursWalutyZ>4.30</KursWalutyZ>
  <P_13_1>100.00</P_13_1><P_14_1>23.00</P_14_1><P_15>123.00</P_15>
  <FaWiersz><NrWierszaFa>1</NrWierszaFa><Indeks>T1</Indeks><P_7>Towar</P_7><P_11>100.00</P_11><P_12>23</P_12></FaWiersz></Fa>
</Faktura>";

        [Fact]
        public void Faktura_KSeF_zakupu_w_walucie_przeliczona_na_PLN()
        {
            Assert.NotNull(Srodowisko.Upr);
            // okno faktur zakupu KSeF dopisuje przy otwarciu własną, nowszą grupę systemu 1 (słownik KSEF): tu grupa z danych startowych
            Srodowisko.Upr.DajDostepBd().PolBezW("delete from XIDokObceGrupy where GrupaDokRodzSystemu = 'K' and PodgrupaNrSystemu = '1' and SySlowKth <> 'KTH'");
            // Our NIP is passed with dashes and still matches Podmiot2, so the test expects the
            // extractor to treat us as the buyer.
            var w = KSeFExtractorFA3.ExtractFromXml(Faktura, "KSEF-1", "526-104-08-28", 1);
            Assert.Equal("NABYWCA", w.MojaRolaPodmiotu);
            Assert.Equal('1', w.DokDoD.nrSystemu);
            // Header amounts are multiplied by the rate: 123.00 × 4.30 = 528.90 gross, and 100.00
            // × 4.30 = 430.00 net.
            Assert.Equal(528.90m, w.DokDoD.kwotaBrutto);
            Assert.Equal(430.00m, w.DokDoD.netto1);
            // Only the first rate bucket (P_13_1/P_14_1) is filled, so the second rate stays 0.
            Assert.Equal(0, w.DokDoD.procVAT2);
            // The row carries Indeks T1, yet the position index is expected to be empty.
            Assert.Equal("", w.PozDoD[0].indeks);
            // The seller becomes the foreign contractor, with its name, its country and the
            // dictionary left in place by the delete above.
            Assert.Equal("Dostawca SA", w.KthObcy.nazwaSkr);
            Assert.Equal("DE", w.KthObcy.syKraj);
            Assert.Equal("KTH", w.KthObcy.rdAnalityk);
            // A NIP that matches neither party yields null instead of a result.
            Assert.Null(KSeFExtractorFA3.ExtractFromXml(Faktura, "KSEF-1", "9999999999", 1));
        }

        [Fact]
        public void Faktura_KSeF_z_kursem_w_wierszu_przeliczona_na_PLN_i_stawka_0_WDT()
        {
            Assert.NotNull(Srodowisko.Upr);
            Srodowisko.Upr.DajDostepBd().PolBezW("delete from XIDokObceGrupy where GrupaDokRodzSystemu = 'K' and PodgrupaNrSystemu = '1' and SySlowKth <> 'KTH'");
            // Moves the rate from the header into the row as KursWaluty and turns the rate text
            // into "0 WDT". Conversion must then use the row rate, and the rate must be read from
            // its leading number.
            string xml = Faktura.Replace("<KursWalutyZ>4.30</KursWalutyZ>", "").Replace("<P_12>23</P_12>", "<P_12>0 WDT</P_12><KursWaluty>4.30</KursWaluty>");
            var w = KSeFExtractorFA3.ExtractFromXml(xml, "KSEF-2", "526-104-08-28", 1);
            // Gross is still 528.90, so the row rate is applied to the header totals too; the
            // position's 100.00 becomes 430.00.
            Assert.Equal(528.90m, w.DokDoD.kwotaBrutto);
            Assert.Equal((decimal?)430.00m, w.PozDoD[0].kwota1);
            Assert.Equal((double?)0, w.PozDoD[0].procVat);
            // The "0 WDT" rate gives a numeric 0 and the display code "0%".
            Assert.Equal("0%", w.PozDoD[0].pozVat);
        }

        [Fact]
        public void Integracja_laczy_sie_z_baza_z_pliku_ustawien_i_bierze_slownik_z_parametrow()
        {
            string katalog = Path.Combine(Path.GetTempPath(), "p007-ini");
            string stary = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Directory.CreateDirectory(katalog);
            // On Unix, .NET resolves SpecialFolder.ApplicationData from XDG_CONFIG_HOME. Pointing
            // it at a temp directory puts the settings file there, and the finally block restores
            // the old value.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", katalog);
            try
            {
                string ini = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NorreVio.dll.ini");
                // The settings file holds the contractor dictionary symbol on its first line and
                // the encrypted connection string of the test database on the second.
                File.WriteAllLines(ini, new[] { "KTH", CryptoStringHelper.Encrypt(Srodowisko.Baza().ConnectionString, "<encryption-key-placeholder>") });
                // Keeps any existing SYSLOWKTH parameter so it can be put back at the end.
                string bylo = Pomoc.Str("select Wartosc from UtilParams where Login = 'RSAQUA_PAR' and Parametr = 'SYSLOWKTH'");
                Pomoc.Db.PolBezW("delete from UtilParams where Login = 'RSAQUA_PAR' and Parametr = 'SYSLOWKTH'; insert into UtilParams (Login, Parametr, Wartosc) values ('RSAQUA_PAR', 'SYSLOWKTH', 'KA')");
                var u = new IntegracjeBaseClass().DajUprawnieniaTestowe();
                Assert.Equal("RSAINSTALA", u.Login);
                Assert.True(u.CzyUprawniony("FK", "SLOW", "REJESTRY"));
                // When the UtilParams entry exists, the dictionary symbol comes from it, not from
                // the file.
                Assert.Equal("KA", IntegracjeBaseClass.sySlow);
                Pomoc.Db.PolBezW("delete from UtilParams where Login = 'RSAQUA_PAR' and Parametr = 'SYSLOWKTH'");
                new IntegracjeBaseClass().DajUprawnieniaTestowe();
                // Without the entry, the symbol falls back to the file's first line, "KTH". sySlow
                // is static, so each DajUprawnieniaTestowe call overwrites it.
                Assert.Equal("KTH", IntegracjeBaseClass.sySlow);
                // T turns the saved value into the value, type and length triple that PolBezW
                // binds to @0.
                if (bylo != null) Pomoc.Db.PolBezW("insert into UtilParams (Login, Parametr, Wartosc) values ('RSAQUA_PAR', 'SYSLOWKTH', @0)", Pomoc.T(bylo));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", stary);
            }
        }

        [Fact]
        public void Kody_wyliczen_czytane_z_powrotem()
        {
            Assert.Equal(TypUmowyEnum.UmowaZlecenie, KPEnumParser.DajTypUmowy(TypUmowyEnum.UmowaZlecenie.DajKod()));
            // A code that maps to no value falls back to UmowaCywilnoprawna instead of throwing.
            Assert.Equal(TypUmowyEnum.UmowaCywilnoprawna, KPEnumParser.DajTypUmowy("?"));
            Assert.Equal(DzienTygodniaNiedzieliEnum.Sobota, KPEnumParser.DajDzienTygodniaNiedzieli("6"));
            // Null is rejected with FormatException. Parse is case-sensitive: "K" gives Kwartal,
            // while "k" throws.
            Assert.Throws<FormatException>(() => KPEnumParser.DajRodzajGodzinPracy(null));
            Assert.Equal(MiesiacKwartalEnum.Kwartal, MiesiacKwartalEnumParser.Parse("K"));
            Assert.Throws<ArgumentException>(() => MiesiacKwartalEnumParser.Parse("k"));
            // The decimal is read as hours.minutes, not fractional hours: 7.30 is 7 h 30 min, not
            // 7 h 18 min.
            Assert.Equal(new TimeSpan(7, 30, 0), (TimeSpan)WymiarCzasuHMS.FromInfraSqlHM(7.30m));
        }
    

        [Fact]
        public void Akcja_okresowa_dopisuje_swieta_raz_w_okresie()
        {
            Assert.NotNull(Srodowisko.Upr);
            // The holiday list depends on the year: the 24 December key is absent for the earlier
            // year and present for the later one.
            Assert.Equal(new DateTime(2024, 3, 31), Infra.XInfra.AkcjeOkresowe.Akcje.SWIETA.DajSwieta(2024).Keys.ElementAt(2));
            Assert.DoesNotContain(new DateTime(2024, 12, 24), Infra.XInfra.AkcjeOkresowe.Akcje.SWIETA.DajSwieta(2024).Keys);
            Assert.Contains(new DateTime(2025, 12, 24), Infra.XInfra.AkcjeOkresowe.Akcje.SWIETA.DajSwieta(2025).Keys);
            // Clearing both the run log and XSwieta makes the SWIETA action due again.
            Pomoc.Db.PolBezW("delete from UtilAkcjeOkresowe; delete from XSwieta");
            Infra.XInfra.AkcjeOkresowe.CntrlAkcjeOkresowe.Alert();
            int rok = DateTime.Today.Year;
            // Alert ran the action and inserted the current year's holidays once. The triple after
            // the SQL binds @0 as an 8-byte DateTime.
            Assert.Equal(1, Pomoc.Ile("select count(*) from XSwieta where Data = @0", new DateTime(rok, 11, 11), System.Data.DbType.DateTime, 8));
            Assert.Equal(1, Pomoc.Ile("select count(*) from UtilAkcjeOkresowe where Kod = 'SWIETA' and OstatnieUruchomienie = @0", DateTime.Today, System.Data.DbType.DateTime, 8));
            Pomoc.Db.PolBezW("delete from XSwieta");
            // With today's run already recorded, a second Alert in the same period must not refill
            // the table, so the count stays 0.
            Infra.XInfra.AkcjeOkresowe.CntrlAkcjeOkresowe.Alert();
            Assert.Equal(0, Pomoc.Ile("select count(*) from XSwieta"));
            // Calling the action itself rather than going through Alert refills XSwieta after the
            // step above left it empty.
            Infra.XInfra.AkcjeOkresowe.Akcje.SWIETA.RUN(null, Srodowisko.Upr);
        }
    

        [Fact]
        public void PKD_w_wersji_obowiazujacej_w_roku_modulu()
        {
            Assert.NotNull(Srodowisko.Upr);
            // One PKD symbol with three versions, for a past, a current and a future year.
            Pomoc.Db.PolBezW("insert into XPKD (Rok, SyPKD, NzPKD) values (2007, '99.99.Z', 'stara'), (2025, '99.99.Z', 'nowa'), (2099, '99.99.Z', 'przyszła')");
            var dt = Infra.XInfra.XPKD.DajWszystkoRok(new System.Data.DataSet(), "FAKT").Tables["XPKD"];
            // For module FAKT only the version in force in the module's year comes back, so
            // exactly one row with "nowa" is expected.
            Assert.Equal("nowa", Assert.Single(dt.Rows.Cast<System.Data.DataRow>(), r => r["SyPKD"].Equals("99.99.Z"))["NzPKD"]);
            Pomoc.Db.PolBezW("delete from XPKD where SyPKD = '99.99.Z'");
        }
    

        [Fact]
        public void Doba_niedzielna_od_soboty_konczy_sie_w_niedziele()
        {
            Assert.NotNull(Srodowisko.Upr);
            var v = new Infra.XInfra.XKP.Kalendarze.KPSlKalendarze.KPParNiedzielaView { Name = "widok" };
            // Okna.Obsluz shows the form modally and runs the first handler on it. The last
            // handler answers the date dialog that Dopisz opens.
            Okna.Obsluz(() => { using (var f = new System.Windows.Forms.Form()) { f.Controls.Add(v); f.ShowDialog(); } return 0; },
                f =>
                {
                    v.OdswiezDane();
                    Okna.Kontrolka<System.Windows.Forms.BindingNavigator>(f, "bindingNavigator").Items["toolStripButtonDopisz"].PerformClick();
                    // A new entry defaults to a period that starts on day 6 at hour 22 and ends on
                    // Sunday.
                    Assert.Equal("Niedziela", v.WybranyWiersz.CustDzienTygZak);
                    Assert.Equal(1, Pomoc.Ile("select count(*) from KPParNiedziela where DtPoczN = 6 and GodzPoczN = 22"));
                    f.Close();
                },
                d => { Pomoc.Wpisz(d, "odDnia", "2025-01-01"); Pomoc.Klik(d, "btnOK"); });
            // A date after the new entry's OdDnia finds that entry, while a date before every
            // entry gets null.
            Assert.Equal(6, Infra.XInfra.XKPSlowniki.KPParNiedziela.DajObiektDlaDaty(new DateTime(2025, 3, 1)).dtPoczN);
            Assert.Null(Infra.XInfra.XKPSlowniki.KPParNiedziela.DajObiektDlaDaty(new DateTime(1900, 1, 1)));
            Pomoc.Db.PolBezW("delete from KPParNiedziela where OdDnia = '2025-01-01'");
        }
    }
}
