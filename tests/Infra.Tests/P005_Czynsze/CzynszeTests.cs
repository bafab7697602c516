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

        static string Str(string sql, params object[] p) => Srodowisko.Upr.DajDostepBd().PolDajStr(sql, p);

        /// <summary>Ustawia siatkę na wierszu o wartości kolumny</summary>
        static void Wiersz(Form f, string kolumna, string wartosc)
        {
            DataGridView g = Okna.K<DataGridView>(f, "grid");
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[kolumna].Value.ToString() == wartosc).Cells[kolumna];
        }

        static void Klik(Form f, string przycisk) => Okna.K<Button>(f, przycisk).PerformClick();
        static void Wpisz(Form f, string pole, string tekst) => Okna.K<TextBox>(f, pole).Text = tekst;

        [Fact]
        public void FormyWlasnosciListujeDopisujeZmieniaIUsuwa()
        {
            int przed = 0, po = 0, poUsunieciu = 0;
            Srodowisko.Uruchom("Czynsze: Formy własności", f =>
            {
                przed = Okna.K<DataGridView>(f, "grid").Rows.Count;
                Klik(f, "btnDopisz");
                po = Okna.K<DataGridView>(f, "grid").Rows.Count;
                Wiersz(f, "KodFormy", "T");
                Klik(f, "btnZmien");
                Klik(f, "btnUsun");
                poUsunieciu = Okna.K<DataGridView>(f, "grid").Rows.Count;
                f.Close();
            }, dm => { Wpisz(dm, "txtKodFormy", "T"); Wpisz(dm, "txtNazwaFormy", "Testowa"); Klik(dm, "btnOK"); },
            zm =>
            {
                Wpisz(zm, "txtNazwaFormy", "Dzierżawa");
                Klik(zm, "btnOK");
                Assert.Equal("Dzierżawa", Str("select NazwaFormy from CZFormyWlasnosci where KodFormy='T'"));
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal(3, przed);
            Assert.Equal(przed + 1, po);
            Assert.Equal(przed, poUsunieciu);
        }

        [Fact]
        public void FormaWlasnosciLokatorowNieDajeSieUsunac()
        {
            Assert.Throws<InvalidOperationException>(() => CZFormyWlasnosci.DajObiekt("N").Usun());
            Assert.NotNull(CZFormyWlasnosci.DajObiekt("N"));
        }

        [Fact]
        public void GrupySkladnikowDopisujePrzydzielaSkladnikiZmieniaIUsuwa()
        {
            string skladnikiGrupy = null;
            Srodowisko.Uruchom("Czynsze: Grupy skladników", f =>
            {
                Assert.Equal(4, Okna.K<DataGridView>(f, "grid").Rows.Count);
                Klik(f, "btnDopisz");
                Klik(f, "btnSkladniki");
                skladnikiGrupy = string.Join(",", Okna.K<ListBox>(f, "lstSkladniki").Items.Cast<object>());
                Klik(f, "btnUsun");
                Klik(f, "btnZmien");
                f.Close();
            }, dm => { Okna.K<ComboBox>(dm, "cmbTypGrupy").SelectedValue = "K"; Wpisz(dm, "txtGrupaSkladnikow", "TST"); Wpisz(dm, "txtNzGrupy", "Testowa"); Klik(dm, "btnOK"); },
            sk =>
            {
                CheckedListBox clb = Okna.K<CheckedListBox>(sk, "clbSkladniki");
                Assert.Equal(new[] { "SM  - Wywóz nieczystości" }, clb.Items.Cast<object>().Select(o => o.ToString()));
                clb.SetItemChecked(0, true);
                Klik(sk, "btnOK");
            }, Okna.Odpowiedz(DialogResult.Yes), Okna.Odpowiedz(DialogResult.OK, t => { }),
            zm => { Wpisz(zm, "txtNzGrupy", "Wywóz"); Klik(zm, "btnOK"); });
            Assert.Equal("SM Wywóz nieczystości", skladnikiGrupy);
            Assert.Equal("TST", Str("select GrupaOplatDoKosztow from CZSkladniki where KodSkladnika='SM'"));
            Assert.Equal("Wywóz", CZGrupySkladnikow.DajObiekt('K', "TST").nzGrupy);
        }

        [Fact]
        public void CennikiBudynkowDopisujeZmieniaIUsuwaCene()
        {
            int przed = 0, po = 0, poUsunieciu = 0;
            Srodowisko.Uruchom("Czynsze: Cenniki - budynki", f =>
            {
                przed = Okna.K<DataGridView>(f, "grid").Rows.Count;
                Klik(f, "btnDopisz");
                po = Okna.K<DataGridView>(f, "grid").Rows.Count;
                Klik(f, "btnZmien");
                Klik(f, "btnUsun");
                poUsunieciu = Okna.K<DataGridView>(f, "grid").Rows.Count;
                f.Close();
            }, dm =>
            {
                Okna.K<ComboBox>(dm, "cmbSkladnik").SelectedValue = "CO";
                Okna.K<DateTimePicker>(dm, "dtpDataCeny").Value = new DateTime(2030, 1, 1);
                Wpisz(dm, "txtCena", "3,25");
                Klik(dm, "btnOK");
            }, zm =>
            {
                Wpisz(zm, "txtCena", "3.40");
                Klik(zm, "btnOK");
                Assert.Equal("3.4000", Str("select cast(Cena as varchar) from CZCennikiBudynki where KodSkladnika='CO' and DataCeny='2030-01-01'"));
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal(2, przed);
            Assert.Equal(3, po);
            Assert.Equal(2, poUsunieciu);
        }

        [Fact]
        public void PrzeliczenieOplatBierzeNowaCeneCennikaPodstawowego()
        {
            int rok = DateTime.Today.Year;
            Srodowisko.Upr.DajDostepBd().PolBezW("insert into CZCennikiBudynki (NrCennika, KodBudynku, KodSkladnika, DataCeny, Cena) values (1, '', 'CZ', @0, 5.5)",
                new DateTime(rok, 1, 1), System.Data.DbType.DateTime, 8);
            try
            {
                Srodowisko.Uruchom("Czynsze: Przeliczenie opłat po zmianie w cenniku", f =>
                {
                    Okna.K<ComboBox>(f, "cmbCennik").SelectedValue = 1;
                    Wpisz(f, "txtRok", rok.ToString());
                    Wpisz(f, "txtMc", "1");
                    Klik(f, "btnOK");
                }, Okna.Odpowiedz(DialogResult.OK));
                // B01: 50 m² po 5,50 (cennik podstawowy); B02 ma własną cenę 6,00
                Assert.Equal("275.0000 297.0000", Str("select cast(WartoscNetto as varchar) + ' ' + cast(WartoscBrutto as varchar) from CZNaliczeniaMc where KodBudynku='B01' and NrLokalu='1' and KodSkladnika='CZ' and Mc=1"));
                Assert.Equal("360.0000", Str("select cast(WartoscNetto as varchar) from CZNaliczeniaMc where KodBudynku='B02' and KodSkladnika='CZ' and Mc=1"));
            }
            finally
            {
                Srodowisko.Upr.DajDostepBd().PolBezW("delete from CZCennikiBudynki where NrCennika=1 and KodBudynku='' and KodSkladnika='CZ' and DataCeny=@0",
                    new DateTime(rok, 1, 1), System.Data.DbType.DateTime, 8);
                CZNaliczeniaMc.PrzeliczWgCennika(1, rok, 1);
            }
            Assert.Equal("250.0000", Str("select cast(WartoscNetto as varchar) from CZNaliczeniaMc where KodBudynku='B01' and NrLokalu='1' and KodSkladnika='CZ' and Mc=1"));
        }
    }
}
