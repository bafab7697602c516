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
    }
}
