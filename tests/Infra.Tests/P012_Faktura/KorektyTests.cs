/*
 * Tests the invoice correction list opened through CntrlListaKorekt, with a local KSeF service
 * whose address goes into the KSEFADRES parameter. Each test gets a sales register TSKO, a
 * correction register TKKO, ADMIN rights to the correction register and invoice 7 with two items
 * dated today. Dispose removes all of it and restores the parameter; the constructor calls it
 * first to clear leftovers of an interrupted run. One test adds a correction, sends it, and checks
 * the database, the grid and the XML the service stored. The other removes the operator's rights
 * before sending and checks that nothing is sent.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Faktura;
using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;
using Stubs.KSeF;
using Xunit;

namespace Infra.Tests.P012
{
    /// <summary>
    /// Lista korekt faktur (FrmListaKorekt), której nic w programie nie otwiera: otwarta przez CntrlListaKorekt, wystawia
    /// korektę do wprowadzonej faktury i wysyła ją do KSeF (stand-in stubs/KSeF pod adresem parametru KSEFADRES)
    /// </summary>
    public class KorektyTests : IDisposable
    {
        /// <summary>
        /// Four-character codes, matching the length 4 given for the AnsiString parameters.
        /// </summary>
        const string RejFaktur = "TSKO", RejKorekt = "TKKO";
        static readonly DateTime DataFaktury = DateTime.Today;
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly XOkresy okres = CntrlXOkresy.DajOkresFirmy();
        /// <summary>
        /// Own folder per test; the service writes each received invoice there.
        /// </summary>
        readonly SerwerKSeF ksef = new SerwerKSeF(Path.Combine(Path.GetTempPath(), "p012_ksef_" + Guid.NewGuid().ToString("N")), 0);
        /// <summary>
        /// The original parameter value; while it is null, Dispose leaves the parameter alone.
        /// </summary>
        readonly string adresKSeF;

        public KorektyTests()
        {
            // adresKSeF is still null here, so this only deletes rows.
            Dispose();
            // Read before the service address overwrites it, so Dispose can put it back.
            adresKSeF = baza.PolDajStr("select WartoscParam from FAParGlob where SyParam='KSEFADRES'");
            ksef.Start();
            baza.PolBezW("update FAParGlob set WartoscParam=@0 where SyParam='KSEFADRES'", ksef.Adres, DbType.AnsiString, ksef.Adres.Length);
            // The sales register comes first and the correction register (RejKorekt true) second;
            // both are numbered monthly ('M').
            Sql("insert into FARejFakt (RejestrFaktur, Nazwa, FormatNumeruFaktury, ZnakRozdzielenia, SposobNumeracji, RejKorekt, RejSprzedazy) values " +
                "(@0, 'Sprzedaż test', 'NMR', '/', 'M', false, true), (@1, 'Korekty test', 'NMR', '/', 'M', true, true)");
            // Rights only to the correction register; the second test deletes this row to take
            // them away.
            Sql("insert into FAOper_Rejestr (Oper, RejestrFaktur) values ('ADMIN', @1)");
            Sql("insert into FAFaktNag (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, FormatNumeruFaktury, ZnakRozdzielajacy, DataSprzedazy, DataWystawienia, TerminZaplaty, " +
                "WalutaSymbol, PlatnikSySlow, PlatnikSyKth, PlatnikNaSkrKth, PlatnikNaKth1, PlatnikUlica, PlatnikNrDomu, PlatnikKodPoczt, PlatnikPoczta, PlatnikNIP) " +
                "values (@0, 7, @3, @4, 'NMR', '/', @2, @2, @2, 'PLN', 'KA', 'K01', 'Odbiorca Test', 'Odbiorca Test sp. z o.o.', 'Długa', '5', '25-001', 'Kielce', '1234563218')");
            // Item A is 2 × 100 = 200 with VAT 46; item B is 1 × 50 = 50 with VAT 11.5.
            Sql("insert into FAFaktPoz (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp, NazwaPozycji1, JednostkaMiary, Ilosc, CenaJednostkowa, CenaPoUpuscie, NettoWartosc, " +
                "PozVat, VatProcent, VatWartosc) values (@0, 7, @3, @4, 1, 'Usługa A', 'szt', 2, 100, 100, 200, '23%', 23, 46), (@0, 7, @3, @4, 2, 'Usługa B', 'szt', 1, 50, 50, 50, '23%', 23, 11.5)");
        }

        public void Dispose()
        {
            // Child tables are cleared before their headers.
            foreach (string t in new[] { "FAKorPozDodInfo", "FAKorPoz", "FAKorNagDodInfo", "FAKorNag" })
                Sql("delete from " + t + " where RejestrKorekt=@1");
            foreach (string t in new[] { "FAFaktPoz", "FAFaktNag", "FAOper_Rejestr" })
                Sql("delete from " + t + " where RejestrFaktur in (@0, @1)");
            Sql("delete from FARejFakt where RejestrFaktur in (@0, @1)");
            if (adresKSeF != null) baza.PolBezW("update FAParGlob set WartoscParam=@0 where SyParam='KSEFADRES'", adresKSeF, DbType.AnsiString, adresKSeF.Length);
            ksef.Dispose();
        }

        void Sql(string sql) => baza.PolBezW(sql, RejFaktur, DbType.AnsiString, 4, RejKorekt, DbType.AnsiString, 4, DataFaktury, DbType.DateTime, 8,
            DataFaktury.Year, DbType.Int32, 4, DataFaktury.Month, DbType.Int32, 4);
        DataTable Dt(string sql) => baza.PolDajDT_DA(sql, RejKorekt, DbType.AnsiString, 4);

        /// <summary>
        /// The first correction of the current month in the monthly numbered register.
        /// </summary>
        string NrKorekty => "1/" + DateTime.Today.ToString("MM") + "/" + DateTime.Today.Year;

        /// <summary>Zaznacza korektę testu na liście i wysyła zaznaczone do KSeF (pytanie: Tak)</summary>
        void WyslijDoKSeF(Form f)
        {
            InfraFlexGrid grid = Okna.Kontrolka<InfraFlexGrid>(f, "grid");
            // Finds the row of this register and ticks its Wybor cell, so only this correction is
            // sent.
            grid[grid._SzukajWiersza(new[] { "RejestrKorekt", RejKorekt }), "Wybor"] = true;
            Okna.Kontrolka<Button>(f, "btnKSeF").PerformClick();
        }

        [Fact]
        public void KorektaWystawionaNaLiscieIWyslanaDoKSeF()
        {
            string naLiscie = null, nrKSeFNaLiscie = null;
            // Handlers in order: the list window, the correction dialog opened by Dopisz, and the
            // Yes answer to the send question.
            Okna.Obsluz(() => { new CntrlListaKorekt(Srodowisko.Upr, okres).PokazListe(null); return true; }, f =>
            {
                Okna.Kontrolka<InfraForm5Buttons>(f, "infraForm5Buttons1").BtnDopisz.PerformClick();
                InfraFlexGrid grid = Okna.Kontrolka<InfraFlexGrid>(f, "grid");
                int w = grid._SzukajWiersza(new[] { "RejestrKorekt", RejKorekt });
                // The grid texts are read before sending, then the same row is searched again for
                // the KSeF number.
                naLiscie = grid[w, "NrKorektyText"] + " " + grid[w, "NrFakturyText"] + " " + Convert.ToDecimal(grid[w, "Netto"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                WyslijDoKSeF(f);
                nrKSeFNaLiscie = grid[grid._SzukajWiersza(new[] { "RejestrKorekt", RejKorekt }), "NrKSeF"].ToString();
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<ComboBox>(dm, "cmbRejestrKorekt").SelectedItem = RejKorekt;
                Okna.Kontrolka<ComboBox>(dm, "cmbRejestrFaktur").SelectedItem = RejFaktur;
                Okna.Kontrolka<TextBox>(dm, "txtNrFaktury").Text = "7";
                Okna.Kontrolka<TextBox>(dm, "txtMiesiac").Text = DataFaktury.Month.ToString();
                Okna.Kontrolka<TextBox>(dm, "txtRok").Text = DataFaktury.Year.ToString();
                Okna.Kontrolka<Button>(dm, "btnPobierz").PerformClick();
                DataTable pozycje = (DataTable)Okna.Kontrolka<DataGridView>(dm, "grid").DataSource;
                Assert.Equal(2, pozycje.Rows.Count);
                // Quantity of item A goes from 2 to 1, so the correction is -1 × 100 = -100 net
                // and -23 VAT; item B is unchanged and not stored.
                pozycje.Rows[0]["IloscPo"] = 1m;
                Okna.Kontrolka<TextBox>(dm, "txtPrzyczyna").Text = "Zwrot towaru";
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
            }, Okna.Odpowiedz(DialogResult.Yes));

            Assert.Equal(NrKorekty + " " + RejFaktur + " 7/" + DataFaktury.ToString("MM") + "/" + DataFaktury.Year + " -100.00", naLiscie);
            DataTable poz = Dt("select Lp, Ilosc, NettoWartosc, VatWartosc from FAKorPoz where RejestrKorekt=@0");
            Assert.Single(poz.Rows);
            Assert.Equal(-1m, Convert.ToDecimal(poz.Rows[0]["Ilosc"]));
            Assert.Equal(-23m, Convert.ToDecimal(poz.Rows[0]["VatWartosc"]));
            string nrKSeF = Dt("select NrKSeF from FAKorNagDodInfo where RejestrKorekt=@0").Rows[0][0].ToString();
            // The expected prefix followed by today's date in yyyyMMdd.
            Assert.StartsWith("5261040828-" + DateTime.Today.ToString("yyyyMMdd") + "-", nrKSeF);
            Assert.Equal(nrKSeF, nrKSeFNaLiscie);
            XNamespace ns = SerwerKSeF.PrzestrzenFA3;
            // The service stores each invoice under its KSeF number as <number>.xml.
            XElement fa = XDocument.Load(Path.Combine(ksef.Folder, nrKSeF + ".xml")).Root.Element(ns + "Fa");
            Assert.Equal("KOR", fa.Element(ns + "RodzajFaktury").Value);
            Assert.Equal(NrKorekty, fa.Element(ns + "P_2").Value);
            // P_15 = -100 net + -23 VAT = -123.00.
            Assert.Equal("-123.00", fa.Element(ns + "P_15").Value);
            Assert.Equal("7/" + DataFaktury.ToString("MM") + "/" + DataFaktury.Year, fa.Element(ns + "DaneFaKorygowanej").Element(ns + "NrFaKorygowanej").Value);
        }

        [Fact]
        public void KorektaRejestruBezPrawOperatoraNieIdzieDoKSeF()
        {
            Okna.Obsluz(() => { new CntrlListaKorekt(Srodowisko.Upr, okres).PokazListe(null); return true; }, f =>
            {
                Okna.Kontrolka<InfraForm5Buttons>(f, "infraForm5Buttons1").BtnDopisz.PerformClick();
                // The rights disappear after the correction is saved and before it is sent.
                Sql("delete from FAOper_Rejestr where RejestrFaktur=@1");
                WyslijDoKSeF(f);
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<ComboBox>(dm, "cmbRejestrKorekt").SelectedItem = RejKorekt;
                Okna.Kontrolka<ComboBox>(dm, "cmbRejestrFaktur").SelectedItem = RejFaktur;
                Okna.Kontrolka<TextBox>(dm, "txtNrFaktury").Text = "7";
                Okna.Kontrolka<TextBox>(dm, "txtMiesiac").Text = DataFaktury.Month.ToString();
                Okna.Kontrolka<TextBox>(dm, "txtRok").Text = DataFaktury.Year.ToString();
                Okna.Kontrolka<Button>(dm, "btnPobierz").PerformClick();
                ((DataTable)Okna.Kontrolka<DataGridView>(dm, "grid").DataSource).Rows[1]["CenaPo"] = 40m;
                Okna.Kontrolka<TextBox>(dm, "txtPrzyczyna").Text = "Rabat";
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
            }, Okna.Odpowiedz(DialogResult.Yes));
            // The correction is saved, but with no KSeF info row and no file on the service.
            Assert.Single(Dt("select * from FAKorNag where RejestrKorekt=@0").Rows);
            Assert.Empty(Dt("select * from FAKorNagDodInfo where RejestrKorekt=@0").Rows);
            Assert.Empty(Directory.GetFiles(ksef.Folder));
        }
    }
}
