/*
 * Runs menu functions of module 015 as ADMIN through Srodowisko.Uruchom: deposits (Kaucje),
 * reminder templates, the weighing and WITD reminder dictionaries, and the interest calculated
 * when a reminder is added. Handlers are given in the order the windows open: the main form, then
 * add, change and print dialogs where present, and finally a Yes answer for delete confirmations.
 * Values are captured inside the handlers and asserted after the window closes, against both the
 * grids and entities such as MDTKaucje, MDTUpomnieniaW and MDTUpomnieniaOdsetkiW/WITD. Rows the
 * test adds are deleted through the form or in a finally block.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Formy;
using Infra.Mandaty;
using Xunit;

namespace Infra.Tests.P015
{
    /// <summary>Funkcje menu modułu mandatów (015): kaucje, słowniki upomnień, wzorce upomnień</summary>
    public class MandatyTests
    {
        public MandatyTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        /// <summary>
        /// Parameters are passed straight to PolDajStr; here it is used only with literal SQL.
        /// </summary>
        static string Str(string sql, params object[] p) => Srodowisko.Upr.DajDostepBd().PolDajStr(sql, p);

        [Fact]
        public void KaucjeListujeDopisujeZmieniaIUsuwa()
        {
            int przed = 0, po = 0, poUsunieciu = 0;
            string saldo = null, poZmianie = null;
            Srodowisko.Uruchom("Kaucje", f =>
            {
                DataGridView grid = Okna.Kontrolka<DataGridView>(f, "grid");
                przed = grid.Rows.Count;
                Okna.Kontrolka<Button>(f, "btnDopisz").PerformClick();
                po = grid.Rows.Count;
                // The new deposit's row is found by its protocol number. With an amount of 300 and
                // transfers of 100, 50 and 0, its Saldo is expected to read "150,00".
                saldo = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["NumerProtokolu"].Value.ToString() == "P/T/1").Cells["Saldo"].Value.ToString();
                Okna.Kontrolka<Button>(f, "btnZmien").PerformClick();
                // The amount is read from the database right after the change dialog, before the
                // row is deleted.
                poZmianie = MDTKaucje.DajObiekt("P/T/1").kwota.Value.ToString("0.00");
                Okna.Kontrolka<Button>(f, "btnUsun").PerformClick();
                poUsunieciu = grid.Rows.Count;
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtNumerProtokolu").Text = "P/T/1";
                // The amount is typed with a comma as the decimal separator.
                Okna.Kontrolka<TextBox>(dm, "txtKwota").Text = "300,00";
                Okna.Kontrolka<TextBox>(dm, "txtKwotaPrzeksiegowania").Text = "100";
                Okna.Kontrolka<TextBox>(dm, "txtKwotaPrzeksiegowaniaZ").Text = "50";
                Okna.Kontrolka<TextBox>(dm, "txtKwotaPrzeksiegowaniaN").Text = "0";
                Okna.Kontrolka<TextBox>(dm, "txtDluznik").Text = "1";
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
            }, zmiana =>
            {
                Assert.Equal("P/T/1", Okna.Kontrolka<TextBox>(zmiana, "txtNumerProtokolu").Text);
                Okna.Kontrolka<TextBox>(zmiana, "txtKwota").Text = "350";
                Okna.Kontrolka<Button>(zmiana, "btnOK").PerformClick();
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal(przed + 1, po);
            Assert.Equal("150,00", saldo);
            Assert.Equal(350m.ToString("0.00"), poZmianie);
            Assert.Equal(przed, poUsunieciu);
            // After the delete, the lookup by protocol number returns null.
            Assert.Null(MDTKaucje.DajObiekt("P/T/1"));
        }

        [Fact]
        public void EdycjaWzorcaUpomnienWazeniaZapisujeIWczytujeWzorzec()
        {
            Srodowisko.Uruchom("Edycja wzorca upomnień - Ważenie", f =>
            {
                // Placeholders are stored verbatim in DOKWzorce under MDT/UPOM/UPW.
                Okna.Kontrolka<TextBox>(f, "txtTresc").Text = "Upomnienie <<NRUPOM>> do decyzji <<NRDECYZJI>>";
                Okna.Kontrolka<Button>(f, "btnZapisz").PerformClick();
            });
            Assert.Equal("Upomnienie <<NRUPOM>> do decyzji <<NRDECYZJI>>", Str("select Tresc from DOKWzorce where Kategoria='MDT' and Typ='UPOM' and Kod='UPW'"));
            string wczytany = null;
            // A second run checks that the saved template is loaded back into txtTresc; Anuluj
            // leaves it unchanged.
            Srodowisko.Uruchom("Edycja wzorca upomnień - Ważenie", f =>
            {
                wczytany = Okna.Kontrolka<TextBox>(f, "txtTresc").Text;
                Okna.Kontrolka<Button>(f, "btnAnuluj").PerformClick();
            });
            Assert.Equal("Upomnienie <<NRUPOM>> do decyzji <<NRDECYZJI>>", wczytany);
        }

        [Fact]
        public void EdycjaWzorcaUpomnienWITDZapisujeWzorzec()
        {
            Srodowisko.Uruchom("Edycja wzorca upomnień WITD", f =>
            {
                // The WITD template window opens with the name "Upomnienie WITD" already filled
                // in.
                Assert.Equal("Upomnienie WITD", Okna.Kontrolka<TextBox>(f, "txtNazwa").Text);
                Okna.Kontrolka<TextBox>(f, "txtTresc").Text = "WITD <<NRUPOM>>";
                Okna.Kontrolka<Button>(f, "btnZapisz").PerformClick();
            });
            Assert.Equal("WITD <<NRUPOM>>", Str("select Tresc from DOKWzorce where Kategoria='MDT' and Typ='UPOM' and Kod='UPWITD'"));
        }

        [Fact]
        public void SlownikUpomnienWazeniaDopisujeZmieniaIUsuwa()
        {
            int przed = 0, po = 0, poUsunieciu = 0;
            Srodowisko.Uruchom("Słownik upomnień - Ważenie", f =>
            {
                InfraFlexGrid dg = Okna.Kontrolka<InfraFlexGrid>(f, "dg");
                przed = dg.Rows.Count;
                Okna.Kontrolka<InfraForm5Buttons>(f, "infraForm5Buttons1").BtnDopisz.PerformClick();
                po = dg.Rows.Count;
                Okna.Kontrolka<InfraForm5Buttons>(f, "infraForm5Buttons1").BtnZmien.PerformClick();
                Okna.Kontrolka<InfraForm5Buttons>(f, "infraForm5Buttons1").BtnUsun.PerformClick();
                poUsunieciu = dg.Rows.Count;
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtNrUpomnienia").Text = "UW/T/1";
                Okna.Kontrolka<TextBox>(dm, "txtNrDec").Text = "W/1/2026";
                Okna.Kontrolka<DateTimePicker>(dm, "dtpDataWyst").Value = new DateTime(2026, 3, 2);
                // The cost is typed with a dot here, unlike the comma used for deposits.
                Okna.Kontrolka<TextBox>(dm, "txtKoszt").Text = "11.60";
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
            }, zmiana =>
            {
                Assert.Equal("UW/T/1", Okna.Kontrolka<TextBox>(zmiana, "txtNrUpomnienia").Text);
                Okna.Kontrolka<TextBox>(zmiana, "txtKoszt").Text = "12";
                Okna.Kontrolka<Button>(zmiana, "btnOK").PerformClick();
                // Checked inside the handler, before the main form deletes the row.
                Assert.Equal(12m, MDTUpomnieniaW.DajObiekt("UW/T/1").koszt);
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal(przed + 1, po);
            Assert.Equal(przed, poUsunieciu);
            Assert.Null(MDTUpomnieniaW.DajObiekt("UW/T/1"));
        }
        [Fact]
        public void UpomnienieWazeniaDecyzjiRatalnejLiczyOdsetkiDecyzjiRaz()
        {
            DostepBd baza = Srodowisko.Upr.DajDostepBd();
            // Decision W/R/1 of 2000 has both interest and instalments switched on, followed by
            // two instalments of 1000.
            baza.PolBezW("insert into MDTDecyzjeW (NrDec, NrPorz, Dluznik, DataWystawienia, TerminPlatnosci, KwotaDecyzji, WskOdsetki, WskRaty, Oper, DataCzas) values ('W/R/1', '7', 1, '2026-01-05', '2026-01-26', 2000, true, true, 'ADMIN', now())");
            baza.PolBezW("insert into MDTRatyW (NrDec, NrRaty, DataRaty, KwotaRaty) values ('W/R/1', 0, '2026-01-26', 1000), ('W/R/1', 1, '2026-02-09', 1000)");
            try
            {
                // Only the add dialog is driven, without a cost. The interest record is then
                // looked up by decision and reminder number.
                Srodowisko.Uruchom("Słownik upomnień - Ważenie", f =>
                {
                    Okna.Kontrolka<InfraForm5Buttons>(f, "infraForm5Buttons1").BtnDopisz.PerformClick();
                    f.Close();
                }, dm =>
                {
                    Okna.Kontrolka<TextBox>(dm, "txtNrUpomnienia").Text = "UW/R/1";
                    Okna.Kontrolka<TextBox>(dm, "txtNrDec").Text = "W/R/1";
                    Okna.Kontrolka<DateTimePicker>(dm, "dtpDataWyst").Value = new DateTime(2026, 3, 2);
                    Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
                });
                // both instalments unpaid, 10.25%: 1000 for 35 days (9.83) + 1000 for 21 days (5.90), on the reminder once
                Assert.Equal(15.73m, MDTUpomnieniaOdsetkiW.DajObiektOdsetki("W/R/1", "UW/R/1").odsetki);
            }
            finally
            {
                // Cleans up from interest to decision in finally, so a failed assertion still
                // leaves no W/R/1 rows.
                foreach (string t in new[] { "MDTUpomnieniaOdsetkiW", "MDTUpomnieniaW", "MDTRatyW", "MDTDecyzjeW" })
                    baza.PolBezW("delete from " + t + " where NrDec='W/R/1'");
            }
        }

            [Fact]
        public void SlownikUpomnienWITDDopisujeZmieniaDrukujeIUsuwa()
        {
            int przed = 0, po = 0, poUsunieciu = 0;
            string dokument = null;
            MDTUpomnieniaOdsetkiWITD odsetki = null;
            // The print dialog fills this template, replacing <<NRUPOM>> and <<KOSZTUP>> with the
            // reminder number and its cost.
            Srodowisko.Upr.DajDostepBd().PolBezW("insert into DOKWzorce (Kategoria, Typ, Kod, Nazwa, Tresc) values ('MDT', 'UPOM', 'UPWITD', 'Upomnienie WITD', 'Upomnienie <<NRUPOM>>, koszt <<KOSZTUP>>')");
            Srodowisko.Uruchom("Słownik upomnień WITD", f =>
            {
                DataGridView grid = Okna.Kontrolka<DataGridView>(f, "grid");
                przed = grid.Rows.Count;
                Okna.Kontrolka<Button>(f, "btnDopisz").PerformClick();
                po = grid.Rows.Count;
                // Interest is read right after adding, before the cost change and the deletion.
                odsetki = MDTUpomnieniaOdsetkiWITD.DajObiektOdsetki("WITD/1/2026", "UWITD/T/1");
                Okna.Kontrolka<Button>(f, "btnZmien").PerformClick();
                // Marks the current row for printing, so btnDrukuj opens the print dialog handled
                // by druk.
                grid.CurrentRow.Cells["Druk"].Value = true;
                Okna.Kontrolka<Button>(f, "btnDrukuj").PerformClick();
                Okna.Kontrolka<Button>(f, "btnUsun").PerformClick();
                poUsunieciu = grid.Rows.Count;
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtNrUpomnienia").Text = "UWITD/T/1";
                Okna.Kontrolka<TextBox>(dm, "txtNrDec").Text = "WITD/1/2026";
                Okna.Kontrolka<DateTimePicker>(dm, "dtpDataWyst").Value = new DateTime(2026, 3, 2);
                Okna.Kontrolka<TextBox>(dm, "txtKoszt").Text = "11.60";
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
            }, zmiana =>
            {
                Okna.Kontrolka<TextBox>(zmiana, "txtKoszt").Text = "12";
                Okna.Kontrolka<Button>(zmiana, "btnOK").PerformClick();
            }, druk =>
            {
                dokument = Okna.Kontrolka<TextBox>(druk, "txtDokument").Text;
                Okna.Kontrolka<Button>(druk, "btnBezZapamietania").PerformClick();
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal(przed + 1, po);
            // 1000 zł due on 26.01.2026, reminder of 02.03.2026: 35 days at 10.25% = 9.83 (above the 8.70 threshold)
            Assert.Equal(1000m, odsetki.naleznosc);
            Assert.Equal(9.83m, odsetki.odsetki);
            // The cost of 12 appears as 12.00, with the dot replaced by the current culture's
            // decimal separator to match the printed text.
            Assert.Equal("Upomnienie UWITD/T/1, koszt 12.00".Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), dokument);
            Assert.Equal(przed, poUsunieciu);
            Assert.Null(MDTUpomnieniaWITD.DajObiekt("UWITD/T/1"));
        }
    }
}
