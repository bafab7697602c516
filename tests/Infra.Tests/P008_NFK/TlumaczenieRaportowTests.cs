using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Tłumaczenia raportów (dzienniki, obroty i salda): nazwa funkcji kolumny raportu wpisana w języku EN w oknie tekstów
    /// raportu (pierwsza zakładka tłumacza) zostaje zapisana i wraca po odświeżeniu siatki; wyczyszczona - znika.
    /// Wydruk dziennika i zestawienia obrotów i sald w języku wybranym w oknie wydruku ma opisy kolumn z tłumaczeń.
    /// </summary>
    public class TlumaczenieRaportowTests : IDisposable
    {
        readonly Infra.Bazy.DostepBd baza = Srodowisko.Upr.DajDostepBd();

        public TlumaczenieRaportowTests() => Dispose();

        public void Dispose()
        {
            baza.PolBezW("delete from FKDziennikiFunkcjeJez where SyJezyka='EN' and WzrDzRodz='DEKRETY' and NrFunkcji=20");
            baza.PolBezW("delete from FKObrotySaldaFunkcjeJez where SyJezyka='EN' and FunObrSaldaSymb='BOSaldoWN'");
        }

        /// <summary>
        /// Wpisuje tekst w kolumnę wiersza siatki dgFunkcjeJez okna tekstów raportu (okno osadzone w zakładce dostaje ten sam
        /// krok); zwraca język okna i wartość kolumny po zapisie (siatka wczytana ponownie z bazy)
        /// </summary>
        static string Tlumacz(string funkcja, Func<DataRowView, bool> wiersz, string kolumna, string tekst)
        {
            string wynik = null;
            Action<Form> krok = f =>
            {
                if (!f.TopLevel) return;
                var g = Okna.Kontrolka<C1.Win.C1FlexGrid.C1FlexGrid>(f, "dgFunkcjeJez");
                Func<int> nr = () => Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed).Single(r => wiersz((DataRowView)g.Rows[r].DataSource));
                g.StartEditing(nr(), g.Cols[kolumna].Index);
                g.Editor.Text = tekst;
                g.FinishEditing();
                var jezyk = Potomkowie(f).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripComboBox>()).Single(c => c.Name == "cmbJezyki").Text;
                wynik = jezyk + "|" + ((DataRowView)g.Rows[nr()].DataSource)[kolumna];
                f.Close();
            };
            Srodowisko.Uruchom(funkcja, krok, krok);
            return wynik;
        }

        static System.Collections.Generic.IEnumerable<Control> Potomkowie(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Potomkowie(x)));

        [Fact]
        public void TlumaczenieNazwyFunkcjiDziennika()
        {
            const string funkcja = "Tłumaczenie raportów - dzienniki - tłumacz";
            Func<DataRowView, bool> nrDowodu = r => r["WzrDzRodz"].ToString() == "DEKRETY" && Convert.ToInt32(r["NrFunkcji"]) == 20;
            Assert.Equal("EN|Document no", Tlumacz(funkcja, nrDowodu, "DzFunNzRaport1", "Document no"));
            Assert.Equal("Document no", baza.PolDajDT_DA("select DzFunNzRaport1 from FKDziennikiFunkcjeJez where SyJezyka='EN' and WzrDzRodz='DEKRETY' and NrFunkcji=20").Rows[0][0]);
            Assert.Equal("EN|", Tlumacz(funkcja, nrDowodu, "DzFunNzRaport1", ""));
            Assert.Equal(0, baza.PolDajInt("select count(*) from FKDziennikiFunkcjeJez where SyJezyka='EN' and WzrDzRodz='DEKRETY' and NrFunkcji=20"));
        }

        [Fact]
        public void TlumaczenieNazwyFunkcjiObrotowISald()
        {
            const string funkcja = "Tłumaczenie raportów - obroty i salda konta - tłumacz";
            Func<DataRowView, bool> boSaldoWn = r => r["FunObrSaldaSymb"].ToString() == "BOSaldoWN";
            Assert.Equal("EN|OB balance", Tlumacz(funkcja, boSaldoWn, "FunObrSaldaNzRaport1", "OB balance"));
            Assert.Equal("OB balance", baza.PolDajDT_DA("select FunObrSaldaNzRaport1 from FKObrotySaldaFunkcjeJez where SyJezyka='EN' and FunObrSaldaSymb='BOSaldoWN'").Rows[0][0]);
        }

        /// <summary>Okno wyboru języka wydruku: wybiera język i zatwierdza</summary>
        static Action<Form> Jezyk(string jezyk) => f =>
        {
            Okna.Kontrolka<ComboBox>(f, "cmbJezyk").SelectedValue = jezyk;
            Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
        };

        /// <summary>
        /// Nagłówek kolumny okna wydruku, który funkcja pokazuje po "Drukuj" w języku wybranym w oknie wyboru języka;
        /// okno funkcji najpierw dostaje krok wybor (miesiące zestawienia)
        /// </summary>
        static string NaglowekWydruku(string funkcja, Action<Form> wybor, string jezyk, string kolumna)
        {
            string naglowek = null;
            // plan kont zestawień jest w pamięci procesu przez minutę od ostatniego użycia: bez kont, które inny test potem dopisał
            foreach (var klucz in System.Runtime.Caching.MemoryCache.Default.Select(p => p.Key).Where(x => x.StartsWith("CntrlObrotySalda|")).ToList())
                System.Runtime.Caching.MemoryCache.Default.Remove(klucz);
            Srodowisko.Uruchom(funkcja, f => { wybor(f); Okna.Kontrolka<Button>(f, "btnDrukuj").PerformClick(); f.Close(); }, Jezyk(jezyk), wydruk =>
            {
                naglowek = Okna.Kontrolka<DataGridView>(wydruk, "grid").Columns[kolumna].HeaderText;
                wydruk.Close();
            });
            return naglowek;
        }

        /// <summary>Wybiera w comboboksie miesiąc mies roku okresu sprawozdawczego (listopad: miesiąc dowodów testów obrotów i sald, inne testy księgują w innych)</summary>
        void Miesiac(Form f, string combo, int mies)
        {
            var c = Okna.Kontrolka<ComboBox>(f, combo);
            short rok = (short)baza.PolDajInt("select Rok from FKOkresySprawozdawcze where OkresO=@0 and Mies=12", Infra.XInfra.CntrlXOkresy.DajOkresFirmy().okresO, DbType.Int16, 2);
            c.SelectedIndex = Enumerable.Range(0, c.Items.Count).Single(i => c.Items[i] is DataRowView r ? Convert.ToInt32(r["Rok"]) == rok && Convert.ToInt32(r["Mies"]) == mies
                : c.Items[i] is Infra.Typy.RokMiesiac m && m.Rok == rok && m.Miesiac == mies);
        }

        /// <summary>
        /// Wydruk dziennika dekretów: z tłumaczeniem EN nazwy funkcji "Nr dowodu" (funkcja 20) kolumna numeru dowodu wzorca
        /// DZ-DEKRETY (c2) ma w EN opis przetłumaczony, w PL polski
        /// </summary>
        [Theory]
        [InlineData("EN", "Document no")]
        [InlineData("PL", "Nr dowodu")]
        public void WydrukDziennikaWJezyku(string jezyk, string opis)
        {
            baza.PolBezW("insert into FKDziennikiFunkcjeJez (WzrDzRodz, NrFunkcji, SyJezyka, DzFunNzRaport1, DzFunNzRaport2, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                " values ('DEKRETY', 20, 'EN', 'Document no', null, 'ADMIN', now(), 'ADMIN', now())");
            Assert.Equal(opis, NaglowekWydruku("Dziennik raporty: FKEWDziennik-01", f => { Miesiac(f, "cmbOkresDo", 11); Miesiac(f, "cmbOkresOd", 11); }, jezyk, "c2"));
        }

        /// <summary>
        /// Wydruk zestawienia obrotów i sald (wzorzec FK-OBR-01): z tłumaczeniem EN nazwy funkcji BOSaldoWN pierwsza kolumna
        /// kwot ma w EN opis przetłumaczony, w PL polski
        /// </summary>
        [Theory]
        [InlineData("EN", "OB balance")]
        [InlineData("PL", "BO saldo")]
        public void WydrukObrotowISaldWJezyku(string jezyk, string opis)
        {
            baza.PolBezW("insert into FKObrotySaldaFunkcjeJez (FunObrSaldaSymb, SyJezyka, FunObrSaldaNzRaport1, FunObrSaldaNzRaport2, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                " values ('BOSaldoWN', 'EN', 'OB balance', 'Dr', 'ADMIN', now(), 'ADMIN', now())");
            Assert.Equal(opis, NaglowekWydruku("Plan kont - obroty i salda", f => Miesiac(f, "cmbOkresMiesiac", 11), jezyk, "Kwota1"));
        }
    }
}
