/*
 * Tests for the rent module's menu functions: dictionaries of ownership forms, component groups
 * and building price lists, tenants, price recalculation, printouts and a balance export. Each
 * test opens a function by its menu name through Srodowisko.Uruchom; the first handler receives
 * the main window and each later one the next window that opens, such as an add dialog, an edit
 * dialog or a Yes confirmation. Small helpers find controls by name, select a grid row by a column
 * value and read single values from the database. Expected numbers come from the shared test data
 * (January charges, areas and prices), so tests that change it restore it before they end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Czynsze;
using Xunit;

namespace Infra.Tests.P005
{
    /// <summary>Funkcje menu modułu czynszów (005): słowniki, wydruki, przeliczenia, eksport</summary>
    public class CzynszeTests
    {
        public CzynszeTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        /// <summary>
        /// Reads one value as text; the SQL parameters follow the query.
        /// </summary>
        static string Str(string sql, params object[] p) => Srodowisko.Upr.DajDostepBd().PolDajStr(sql, p);

        /// <summary>Ustawia siatkę na wierszu o wartości kolumny</summary>
        static void Wiersz(Form f, string kolumna, string wartosc)
        {
            DataGridView g = Okna.Kontrolka<DataGridView>(f, "grid");
            // Single fails the test when no row or more than one row holds the value, and ToString
            // fails on a null cell, so the column must be filled in every row.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[kolumna].Value.ToString() == wartosc).Cells[kolumna];
        }

        static void Klik(Form f, string przycisk) => Okna.Kontrolka<Button>(f, przycisk).PerformClick();
        static void Wpisz(Form f, string pole, string tekst) => Okna.Kontrolka<TextBox>(f, pole).Text = tekst;

        [Fact]
        public void FormyWlasnosciListujeDopisujeZmieniaIUsuwa()
        {
            int przed = 0, po = 0, poUsunieciu = 0;
            // Handlers in order: the main window, the add dialog, the edit dialog, and the Yes
            // answer to the delete confirmation.
            Srodowisko.Uruchom("Czynsze: Formy własności", f =>
            {
                przed = Okna.Kontrolka<DataGridView>(f, "grid").Rows.Count;
                Klik(f, "btnDopisz");
                po = Okna.Kontrolka<DataGridView>(f, "grid").Rows.Count;
                // The row with code T is the one just added, so edit and delete both act on it.
                Wiersz(f, "KodFormy", "T");
                Klik(f, "btnZmien");
                Klik(f, "btnUsun");
                poUsunieciu = Okna.Kontrolka<DataGridView>(f, "grid").Rows.Count;
                f.Close();
            }, dm => { Wpisz(dm, "txtKodFormy", "T"); Wpisz(dm, "txtNazwaFormy", "Testowa"); Klik(dm, "btnOK"); },
            zm =>
            {
                Wpisz(zm, "txtNazwaFormy", "Dzierżawa");
                Klik(zm, "btnOK");
                Assert.Equal("Dzierżawa", Str("select NazwaFormy from CZFormyWlasnosci where KodFormy='T'"));
            }, Okna.Odpowiedz(DialogResult.Yes));
            // The data starts with three forms, and after add and delete the count returns to
            // three.
            Assert.Equal(3, przed);
            Assert.Equal(przed + 1, po);
            Assert.Equal(przed, poUsunieciu);
        }

        [Fact]
        public void FormaWlasnosciOIstniejacymKodzieNieDopisujeSie()
        {
            string ostrzezenie = null;
            // Handlers in order: the main window, the add dialog, and the warning window that the
            // duplicate code N brings up.
            Srodowisko.Uruchom("Czynsze: Formy własności", f => { Klik(f, "btnDopisz"); f.Close(); },
                dm => { Wpisz(dm, "txtKodFormy", "N"); Klik(dm, "btnOK"); Klik(dm, "btnAnuluj"); },
                w => { ostrzezenie = w.Text; w.Close(); });
            Assert.Equal("Uwaga", ostrzezenie);
            // The existing form N keeps its name Najem, so the rejected add did not overwrite it.
            Assert.Equal("Najem", CZFormyWlasnosci.DajObiekt("N").nazwaFormy);
        }

        [Fact]
        public void FormaWlasnosciLokatorowNieDajeSieUsunac()
        {
            // Deleting form N throws, and the follow-up read shows the row is still there.
            Assert.Throws<InvalidOperationException>(() => CZFormyWlasnosci.DajObiekt("N").Usun());
            Assert.NotNull(CZFormyWlasnosci.DajObiekt("N"));
        }

        [Fact]
        public void GrupySkladnikowDopisujePrzydzielaSkladnikiZmieniaIUsuwa()
        {
            string skladnikiGrupy = null;
            // Handlers in order: add dialog, component assignment dialog, Yes to the delete
            // confirmation, OK to the window that follows, and the edit dialog.
            Srodowisko.Uruchom("Czynsze: Grupy skladników", f =>
            {
                // There are four groups before the add.
                Assert.Equal(4, Okna.Kontrolka<DataGridView>(f, "grid").Rows.Count);
                Klik(f, "btnDopisz");
                Klik(f, "btnSkladniki");
                skladnikiGrupy = string.Join(",", Okna.Kontrolka<ListBox>(f, "lstSkladniki").Items.Cast<object>());
                Klik(f, "btnUsun");
                Klik(f, "btnZmien");
                f.Close();
            }, dm => { Okna.Kontrolka<ComboBox>(dm, "cmbTypGrupy").SelectedValue = "K"; Wpisz(dm, "txtGrupaSkladnikow", "TST"); Wpisz(dm, "txtNzGrupy", "Testowa"); Klik(dm, "btnOK"); },
            sk =>
            {
                CheckedListBox clb = Okna.Kontrolka<CheckedListBox>(sk, "clbSkladniki");
                // SM is the only component offered for a new K group.
                Assert.Equal(new[] { "SM  - Wywóz nieczystości" }, clb.Items.Cast<object>().Select(o => o.ToString()));
                clb.SetItemChecked(0, true);
                Klik(sk, "btnOK");
            }, Okna.Odpowiedz(DialogResult.Yes), Okna.Odpowiedz(DialogResult.OK, t => { }),
            zm => { Wpisz(zm, "txtNzGrupy", "Wywóz"); Klik(zm, "btnOK"); });
            Assert.Equal("SM Wywóz nieczystości", skladnikiGrupy);
            // Checking SM in the dialog writes the group code into the component row.
            Assert.Equal("TST", Str("select GrupaOplatDoKosztow from CZSkladniki where KodSkladnika='SM'"));
            Assert.Equal("Wywóz", CZGrupySkladnikow.DajObiekt('K', "TST").nzGrupy);
        }

        [Fact]
        public void CennikiBudynkowDopisujeZmieniaIUsuwaCene()
        {
            int przed = 0, po = 0, poUsunieciu = 0;
            Srodowisko.Uruchom("Czynsze: Cenniki - budynki", f =>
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
                Okna.Kontrolka<ComboBox>(dm, "cmbSkladnik").SelectedValue = "CO";
                Okna.Kontrolka<DateTimePicker>(dm, "dtpDataCeny").Value = new DateTime(2030, 1, 1);
                Wpisz(dm, "txtCena", "3,25");
                Klik(dm, "btnOK");
            }, zm =>
            {
                Wpisz(zm, "txtCena", "3.40");
                Klik(zm, "btnOK");
                Assert.Equal("3.4000", Str("select cast(Cena as varchar) from CZCennikiBudynki where KodSkladnika='CO' and DataCeny='2030-01-01'"));
            }, Okna.Odpowiedz(DialogResult.Yes));
            // Two prices exist at the start, three after the add, two after the delete.
            Assert.Equal(2, przed);
            Assert.Equal(3, po);
            Assert.Equal(2, poUsunieciu);
        }

        [Fact]
        public void PrzeliczenieOplatBierzeNowaCeneCennikaPodstawowego()
        {
            int rok = DateTime.Today.Year;
            // A price-list row with empty KodBudynku is the basic price for number 1, dated 1
            // January of the current year, so it applies to the January recalculation.
            Srodowisko.Upr.DajDostepBd().PolBezW("insert into CZCennikiBudynki (NrCennika, KodBudynku, KodSkladnika, DataCeny, Cena) values (1, '', 'CZ', @0, 5.5)",
                new DateTime(rok, 1, 1), System.Data.DbType.DateTime, 8);
            try
            {
                // Recalculating list 1 for January of the current year rewrites the CZ charges;
                // the OK handler answers the closing message.
                Srodowisko.Uruchom("Czynsze: Przeliczenie opłat po zmianie w cenniku", f =>
                {
                    Okna.Kontrolka<ComboBox>(f, "cmbCennik").SelectedValue = 1;
                    Wpisz(f, "txtRok", rok.ToString());
                    Wpisz(f, "txtMc", "1");
                    Klik(f, "btnOK");
                }, Okna.Odpowiedz(DialogResult.OK));
                // B01: 50 m² po 5,50 (cennik podstawowy); B02 ma własną cenę 6,00
                Assert.Equal("275.0000 297.0000", Str("select cast(WartoscNetto as varchar) + ' ' + cast(WartoscBrutto as varchar) from CZNaliczeniaMc where KodBudynku='B01' and NrLokalu='1' and KodSkladnika='CZ' and Mc=1"));
                // B02 keeps its own price, so 360.00 = 60 × 6.00 is unchanged by the basic price.
                Assert.Equal("360.0000", Str("select cast(WartoscNetto as varchar) from CZNaliczeniaMc where KodBudynku='B02' and KodSkladnika='CZ' and Mc=1"));
            }
            finally
            {
                // Removing the row and recalculating again is what returns the January charges to
                // their earlier values for the tests that follow.
                Srodowisko.Upr.DajDostepBd().PolBezW("delete from CZCennikiBudynki where NrCennika=1 and KodBudynku='' and KodSkladnika='CZ' and DataCeny=@0",
                    new DateTime(rok, 1, 1), System.Data.DbType.DateTime, 8);
                CZNaliczeniaMc.PrzeliczWgCennika(1, rok, 1);
            }
            // 250.00 = 50 × 5.00, the charge after the basic price row is gone.
            Assert.Equal("250.0000", Str("select cast(WartoscNetto as varchar) from CZNaliczeniaMc where KodBudynku='B01' and NrLokalu='1' and KodSkladnika='CZ' and Mc=1"));
        }

        [Fact]
        public void LokatorzyDopisujeZmieniaIUsuwaLokatora()
        {
            int przed = 0, po = 0, poUsunieciu = 0;
            Srodowisko.Uruchom("Czynsze: Lokatorzy", f =>
            {
                Assert.Equal("B01", Okna.Kontrolka<ComboBox>(f, "cmbBudynek").SelectedValue);
                przed = Okna.Kontrolka<DataGridView>(f, "grid").Rows.Count;
                Klik(f, "btnDopisz");
                po = Okna.Kontrolka<DataGridView>(f, "grid").Rows.Count;
                Klik(f, "btnZmien");
                Klik(f, "btnUsun");
                poUsunieciu = Okna.Kontrolka<DataGridView>(f, "grid").Rows.Count;
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<ComboBox>(dm, "cmbLokal").SelectedValue = "2";
                Okna.Kontrolka<ComboBox>(dm, "cmbSlownik").SelectedValue = "CZL";
                Okna.Kontrolka<ComboBox>(dm, "cmbKontrahent").SelectedValue = "L003";
                Wpisz(dm, "txtNrUmowy", "U/4");
                Klik(dm, "btnOK");
            }, zm =>
            {
                // The edit dialog opens on the tenant just added, showing L003 by name.
                Assert.Equal("Zając Ewa", Okna.Kontrolka<ComboBox>(zm, "cmbKontrahent").Text);
                Wpisz(zm, "txtNrUmowy", "U/4a");
                Klik(zm, "btnOK");
                // The new tenant on flat 2 gets LpLokatora 2.
                Assert.Equal("U/4a", Str("select NrUmowy from CZLokatorzy where KodBudynku='B01' and NrLokalu='2' and LpLokatora=2"));
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal(2, przed);
            Assert.Equal(3, po);
            Assert.Equal(2, poUsunieciu);
        }

        [Fact]
        public void LokatoraZNaliczeniamiNieUsuwaSie()
        {
            // Tenant 1 of flat 1 in B01 has charges, and the delete throws.
            Assert.Throws<InvalidOperationException>(() => CZLokatorzy.DajObiekt("B01", "1", "1", 1).Usun());
            Assert.Equal("U/3", CZLokatorzy.DajDlaNajemcy("CZL", "L003").nrUmowy);
        }

        /// <summary>Okno wydruku: wiersze raportu i tekst warunków</summary>
        static Action<Form> Wydruk(Action<DataGridView, string> sprawdz) => f =>
        {
            sprawdz(Okna.Kontrolka<DataGridView>(f, "grid"), Okna.Kontrolka<TextBox>(f, "txtRaportWyboru").Text);
            f.Close();
        };

        [Fact]
        public void ZestawienieWymiarowOplatPokazujeNaliczeniaMiesiaca()
        {
            string rok = DateTime.Today.Year.ToString();
            // Handlers in order: the parameters window, then the report window.
            Srodowisko.Uruchom("Czynsze: Lokatorzy: Zestawienie bieżących wymiarów opłat czynszu",
                w => { Wpisz(w, "txtRok", rok); Wpisz(w, "txtMc", "1"); Klik(w, "btnOK"); },
                Wydruk((g, warunki) =>
                {
                    // Twelve charge rows for January.
                    Assert.Equal(12, g.Rows.Count);
                    Assert.Equal("Miesiąc (mc/rok): 1/" + rok, warunki);
                    DataGridViewRow r = g.Rows.Cast<DataGridViewRow>().First(x => x.Cells["KodBudynku"].Value.ToString() == "B02" && x.Cells["KodSkladnika"].Value.ToString() == "CZ");
                    Assert.Equal("Zając Ewa", r.Cells["Najemca"].Value);
                    // 388.80 = 360.00 net for B02 CZ × 1.08.
                    Assert.Equal(388.8m, Convert.ToDecimal(r.Cells["WartoscBrutto"].Value));
                }));
        }

        [Fact]
        public void ListaNajemcowWybranejFormyWlasnosci()
        {
            Srodowisko.Uruchom("Czynsze: Lokatorzy: Lista najemców / właścicieli lokali",
                w => { Okna.Kontrolka<ComboBox>(w, "cmbForma").SelectedValue = "N"; Klik(w, "btnOK"); },
                Wydruk((g, warunki) =>
                {
                    // Only tenants with form N appear, in this order.
                    Assert.Equal(new[] { "Nowak Anna", "Zając Ewa" }, g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Najemca"].Value.ToString()));
                    Assert.Equal("Forma własności: Najem, tylko zajmujący lokal dziś", warunki);
                }));
        }

        [Fact]
        public void EksportSaldDoRSAquaZapisujePlik()
        {
            string plik = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "rsaqua_p005.csv");
            // The file is deleted first so the lines read below come from this export only.
            System.IO.File.Delete(plik);
            Srodowisko.Uruchom("Czynsze: Eksport sald do RSAqua",
                f =>
                {
                    Okna.Kontrolka<DateTimePicker>(f, "dtpNaDzien").Value = new DateTime(DateTime.Today.Year, 1, 1);
                    Wpisz(f, "txtPlik", plik);
                    Klik(f, "btnEksportuj");
                }, Okna.Odpowiedz(DialogResult.OK));
            string[] wiersze = System.IO.File.ReadAllLines(plik);
            Assert.Equal("NrUmowy;Najemca;KodBudynku;NrDomu;NrLokalu;Saldo", wiersze[0]);
            // naliczenia styczniowe B01/1/1: czynsz 270,00 + c.o. 162,00 + nieczystości 64,80 + woda 43,20
            Assert.Equal("U/1;Nowak Anna;B01;1;1;540.00", wiersze[1]);
            // A header and three tenant lines.
            Assert.Equal(4, wiersze.Length);
        }

        [Fact]
        public void WydrukNaliczenGrupySkladnikowZaOkres()
        {
            int rok = DateTime.Today.Year;
            Srodowisko.Uruchom("Czynsze: Zestawienie wybranych naliczeń czynszów za okres", w =>
            {
                Okna.Kontrolka<Infra.Formy.InfraC1Combo>(w, "cmbGrupaSkladnikow").SelectedValue = "MED";
                Okna.Kontrolka<RadioButton>(w, "rbnSkladniki").Checked = true;
                Okna.Kontrolka<CheckBox>(w, "chkSumyNaBudynki").Checked = true;
                // The same year on both ends and month 1 on both ends restrict the report to
                // January.
                foreach (string n in new[] { "nudRokOd", "nudRokDo" }) Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(w, n).Value = rok;
                foreach (string n in new[] { "nudMcOd", "nudMcDo" }) Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(w, n).Value = 1;
                Klik(w, "btnOK");
            }, Wydruk((g, warunki) =>
            {
                // na lokatora: c.o. i woda (grupa Media) oraz suma grupy
                Assert.Equal(9, g.Rows.Count);
                Assert.Equal("Grupa: Media", g.Rows[2].Cells["NazwaSkladnika"].Value);
                // Row 2 is the first tenant's group total: 162.00 + 43.20 = 205.20.
                Assert.Equal(205.2m, Convert.ToDecimal(g.Rows[2].Cells["WartoscBrutto"].Value));
                Assert.Equal("Grupa składników: Media Miejscowość: Wszystkie, Ulica: Wszystkie, Budynek: Wszystkie, Okres od(mc/rok): 1/" + rok + ", Okres do(mc/rok): 1/" + rok, warunki);
            }));
        }

        [Fact]
        public void WydrukZmianLokaliPokazujeZmienioneLokale()
        {
            Srodowisko.Upr.DajDostepBd().PolBezW("insert into CZLokaleZmiany (KodBudynku, NrDomu, NrLokalu, DataZmiany, OpisZmiany) values ('B02', '5', '1', @0, 'Zmiana liczby osób')",
                DateTime.Today, System.Data.DbType.DateTime, 8);
            // The form is built directly instead of through the menu, and the lambda returns 0
            // only because Obsluz needs a result.
            Okna.Obsluz(() => { new FrmCZLokaleWydrukZmiany(Srodowisko.Upr, new CntrlCZLokale(Srodowisko.Upr, null), null).PokazWydruk(null); return 0; },
                w => Klik(w, "btnOK"),
                Wydruk((g, warunki) => Assert.Equal("B02", g.Rows.Cast<DataGridViewRow>().Single().Cells["KodBudynku"].Value)));
        }
    }
}
