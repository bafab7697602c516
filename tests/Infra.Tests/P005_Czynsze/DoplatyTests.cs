/*
 * Tests for rent subsidies: the subsidy register window, rejection of invalid subsidies, the
 * subsidy printout for a period and posting subsidies to an FK voucher. Subsidies and charges are
 * seeded with direct SQL, using numbers above 9100 and years far from the base data so they do not
 * mix with existing rows. The posting test seeds May 2037 charges, runs the posting window, then
 * checks the voucher header, its entries, the account added to the chart of accounts and which
 * charges were marked with the voucher number.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Czynsze;
using Xunit;

namespace Infra.Tests.P005
{
    /// <summary>Dopłaty do czynszów: rejestr dopłat, wydruk za okres, księgowanie dopłat dowodem FK</summary>
    public class DoplatyTests
    {
        /// <summary>
        /// Reads one value as text; both helpers run SQL without parameters.
        /// </summary>
        static string Str(string sql) => Srodowisko.Upr.DajDostepBd().PolDajStr(sql);
        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);
        static void Klik(Form f, string przycisk) => Okna.Kontrolka<Button>(f, przycisk).PerformClick();
        static void Wpisz(Form f, string pole, string tekst) => Okna.Kontrolka<TextBox>(f, pole).Text = tekst;

        /// <summary>
        /// lokal is three SQL literals (building, house, flat) and doDnia a quoted date or null,
        /// because both are pasted into the statement as given; the tenant number is always 1 and
        /// the dictionary CZL.
        /// </summary>
        static void Doplata(int nr, string lokal, string kth, string od, string doDnia, string kwota) =>
            Sql("insert into CZDoplaty (NrDoplaty, KodBudynku, NrDomu, NrLokalu, LpLokatora, NajemcaSySlow, NajemcaSyKth, DataOd, DataDo, KwotaDoplaty, NrDecyzji)"
                + $" values ({nr}, {lokal}, 1, 'CZL', '{kth}', '{od}', {doDnia}, {kwota}, 'D/{nr}')");

        [Fact]
        public void RejestrDoplatDopisujeZmieniaIUsuwa()
        {
            int przed = 0, po = 0, poUsunieciu = 0;
            // Handlers in order: main window, add dialog, edit dialog, and the Yes answer to the
            // delete confirmation.
            Srodowisko.Uruchom("Czynsze: Rejestr dopłat", f =>
            {
                przed = Okna.Kontrolka<DataGridView>(f, "grid").Rows.Count;
                Klik(f, "btnDopisz");
                po = Okna.Kontrolka<DataGridView>(f, "grid").Rows.Count;
                Klik(f, "btnZmien");
                Klik(f, "btnUsun");
                poUsunieciu = Okna.Kontrolka<DataGridView>(f, "grid").Rows.Count;
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<ComboBox>(dm, "cmbSlownik").SelectedValue = "CZL";
                Okna.Kontrolka<ComboBox>(dm, "cmbKontrahent").SelectedValue = "L002";
                // The amount is typed with a decimal comma.
                Wpisz(dm, "txtKwota", "150,5");
                Wpisz(dm, "txtNrDecyzji", "DEC/R1");
                Klik(dm, "btnOK");
                // lokal i lp lokatora z lokalu, który najemca zajmuje
                Assert.Equal("B01/1/2/1", Str("select KodBudynku + '/' + NrDomu + '/' + NrLokalu + '/' + cast(LpLokatora as varchar) from CZDoplaty where NrDecyzji='DEC/R1'"));
            }, zm =>
            {
                Wpisz(zm, "txtKwota", "160");
                Klik(zm, "btnOK");
                Assert.Equal("160.00", Str("select cast(KwotaDoplaty as varchar) from CZDoplaty where NrDecyzji='DEC/R1'"));
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal(przed + 1, po);
            Assert.Equal(przed, poUsunieciu);
            // After the delete no row with this decision number remains.
            Assert.Equal("0", Str("select cast(count(*) as varchar) from CZDoplaty where NrDecyzji='DEC/R1'"));
        }

        [Fact]
        public void DoplataNieLokatoraIBezKwotyJestOdrzucana()
        {
            var ostrzezenia = new System.Collections.Generic.List<string>();
            Action<Form> uwaga = w => { ostrzezenia.Add(w.Text); w.Close(); };
            // Both warnings are handled by the same handler, which records the window title and
            // closes it.
            Srodowisko.Uruchom("Czynsze: Rejestr dopłat", f => { Klik(f, "btnDopisz"); f.Close(); }, dm =>
            {
                Okna.Kontrolka<ComboBox>(dm, "cmbSlownik").SelectedValue = "CZL";
                // płatnik zbiorczy nie zajmuje lokalu
                Okna.Kontrolka<ComboBox>(dm, "cmbKontrahent").SelectedValue = "L000";
                Wpisz(dm, "txtKwota", "100");
                Wpisz(dm, "txtNrDecyzji", "DEC/R2");
                Klik(dm, "btnOK");
                // The second attempt has a tenant who occupies a flat but a zero amount, so it is
                // refused as well.
                Okna.Kontrolka<ComboBox>(dm, "cmbKontrahent").SelectedValue = "L001";
                Wpisz(dm, "txtKwota", "0");
                Klik(dm, "btnOK");
                Klik(dm, "btnAnuluj");
            }, uwaga, uwaga);
            Assert.Equal(new[] { "Uwaga", "Uwaga" }, ostrzezenia);
            // Neither attempt saved a row.
            Assert.Equal("0", Str("select cast(count(*) as varchar) from CZDoplaty where NrDecyzji='DEC/R2'"));
        }

        [Fact]
        public void WydrukDoplatPokazujeDoplatyPrzyslugujaceWOkresie()
        {
            // 9101 ends 31 March and overlaps the period; 9102 starts 1 March and overlaps; 9103
            // starts in June, after the period, and is left out.
            Doplata(9101, "'B01', '1', '1'", "L001", "2036-01-01", "'2036-03-31'", "120");
            Doplata(9102, "'B02', '5', '1'", "L003", "2036-03-01", "'2036-12-31'", "80");
            Doplata(9103, "'B01', '1', '2'", "L002", "2036-06-01", "'2036-12-31'", "90");
            Srodowisko.Uruchom("Czynsze: Wydruk dopłat za okres", w =>
            {
                Okna.Kontrolka<DateTimePicker>(w, "dtpDataOd").Value = new DateTime(2036, 3, 1);
                Okna.Kontrolka<DateTimePicker>(w, "dtpDataDo").Value = new DateTime(2036, 4, 30);
                Klik(w, "btnOK");
            }, f =>
            {
                DataGridView g = Okna.Kontrolka<DataGridView>(f, "grid");
                // Rows numbered up to 9100 are filtered out so the base data does not affect the
                // check.
                Assert.Equal(new[] { "Nowak Anna 120.00", "Zając Ewa 80.00" },
                    g.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToInt32(r.Cells["NrDoplaty"].Value) > 9100)
                        .Select(r => r.Cells["NaSkrKth"].Value + " " + Convert.ToDecimal(r.Cells["KwotaDoplaty"].Value).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));
                Assert.Equal("Okres: 2036-03-01 - 2036-04-30", Okna.Kontrolka<TextBox>(f, "txtRaportWyboru").Text);
                f.Close();
            });
        }

        [Fact]
        public void KsiegowanieDoplatZapisujeDowodFKIOznaczaNaliczenia()
        {
            // naliczenia maja 2037 trzech lokatorów; dopłatę mają dwaj
            Sql("insert into CZNaliczeniaMc (Rok, Mc, KodBudynku, NrDomu, NrLokalu, LpLokatora, KodSkladnika, NrDowodu, RodzajDokumentu, CzyDokumentKorekty,"
                + " WartoscBrutto, SySlowPlatnika, SyKthPlatnika) select 2037, 5, KodBudynku, NrDomu, NrLokalu, LpLokatora, s.KodSkladnika, '', 'N', false, 100,"
                + " NajemcaSySlow, NajemcaSyKth from CZLokatorzy cross join (values ('CZ'), ('CO')) s(KodSkladnika) where NrUmowy in ('U/1', 'U/2', 'U/3')");
            // 9201 covers all of 2037 and 9202 starts 1 May with no end, so both apply to May; the
            // U/2 tenant has no subsidy.
            Doplata(9201, "'B01', '1', '1'", "L001", "2037-01-01", "'2037-12-31'", "100");
            Doplata(9202, "'B02', '5', '1'", "L003", "2037-05-01", "null", "50.25");
            DateTime data = DateTime.Today;
            int wierszy = 0;
            Srodowisko.Uruchom("Czynsze: Księgowanie dopłat do FK", f =>
            {
                Wpisz(f, "txtRok", "2037");
                Wpisz(f, "txtMc", "5");
                Wpisz(f, "txtRejestr", "PK01");
                Wpisz(f, "txtNrDowodu", "DOT-T1");
                Wpisz(f, "txtSchemat", "CZDOT");
                Wpisz(f, "txtKontoDotacji", "240");
                Klik(f, "btnOK");
            }, w =>
            {
                // The grid lists one row per subsidised tenant; every row is selected before
                // posting.
                var t = (DSCZDoplaty.CZNaliczeniaMcDataTable)Okna.Kontrolka<DataGridView>(w, "grid").DataSource;
                wierszy = t.Count;
                foreach (DSCZDoplaty.CZNaliczeniaMcRow r in t) r.Wybor = true;
                // 100.00 + 50.25 = 150.25; the comma is replaced so the check passes with either
                // decimal separator.
                Assert.Equal("Suma dopłat: 150.25", Okna.Kontrolka<Label>(w, "lblSuma").Text.Replace(',', '.'));
                Klik(w, "btnKsieguj");
                // The window is closed only if posting left it open.
                if (w.Visible) w.Close();
            });
            Assert.Equal(2, wierszy);
            string dowod = $" where OkresO=1 and Rok={data.Year} and Mies={data.Month} and DowodNr='DOT-T1'";
            // Debit and credit totals of the voucher are both 150.25.
            Assert.Equal("PK01 150.25 150.25", Str("select SyRejestru + ' ' + cast(cast(DowodObWN as numeric(12,2)) as varchar) + ' ' + cast(cast(DowodObMA as numeric(12,2)) as varchar) from FKDowNag" + dowod));
            // One debit on the subsidy account and one credit per tenant account, in entry order.
            Assert.Equal("240 WN 150.25;201-L001 MA 100.00;201-L003 MA 50.25", Str("select string_agg(case when DekretKwotaWN <> 0 then KontoWN + ' WN ' else KontoMA + ' MA ' end"
                + " + cast(cast(DekretKwotaWN + DekretKwotaMA as numeric(12,2)) as varchar), ';' order by NrDekretu) from FKDekrety" + dowod));
            // konto lokatora dopisane do planu kont z definicji 201-CZL, rozrachunek z parą z umowy i miesiąca
            Assert.Equal("Nowak Anna", Str("select NzKonta from XTPKOpis where OkresO=1 and Konto='201-L001'"));
            // Entry 3 is the L003 credit; its pair number joins contract, year and month.
            Assert.Equal("U/3/2037/5", Str("select NrPary from FKRDekrety" + dowod + " and NrDekretu=3"));
            // Ordering descending puts DOT-T1 first: the two subsidised tenants' four charges
            // carry the voucher number, the other tenant's two stay empty.
            Assert.Equal("DOT-T1:4;:2", Str("select string_agg(NrDowodu + ':' + cast(n as varchar), ';' order by NrDowodu desc) from"
                + " (select NrDowodu, count(*) n from CZNaliczeniaMc where Rok=2037 and Mc=5 group by NrDowodu) x"));
        }
    }
}
