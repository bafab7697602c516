using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.NFK.Rozrachunki.Kartoteki;
using Xunit;
using static Infra.Tests.P008.RozrachunkiTests;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Kartoteka rozrachunków: rozrachunki kontrahenta (faktura rozliczona częściowo zapłatą) z saldem na dzień
    /// w zakładce "Dekrety księgowo" z kolumnami wzorca dopisanego w programie (F3 na "Wzorzec kartoteki", "Dopisz"),
    /// saldo kont i wydruk z sumami (z przeniesienia, razem, narastająco).
    /// </summary>
    [Collection("Rozrachunki")]
    public class KartotekaRozrachunkowTests
    {
        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);
        static string Kwota(object k) => k is DBNull ? "" : Convert.ToDecimal(k).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>Kwoty (kwota, saldo, rozliczono) ostatniego wiersza sumy wydruku o tej nazwie</summary>
        static string Suma(string[] linie, string nazwa) =>
            string.Join("|", linie.Skip(Array.LastIndexOf(linie, nazwa) + 1).Take(3)).Replace('\u00a0', ' ');

        /// <summary>Rozliczenie faktury zapłatą w oknie "Rozrachunki - uzgadnianie kontrahenta" (zaznaczone obie, Zapisz)</summary>
        static void RozliczWOknie(string kth, int nrNaleznosci, int nrZaplaty)
        {
            Assert.True(Srodowisko.Uruchom("Rozrachunki - uzgadnianie kontrahenta", f =>
            {
                f.Bounds = new System.Drawing.Rectangle(0, 0, 1270, 1000);
                WybierzKontrahenta(f, kth);
                var g = Okna.Kontrolka<Infra.Formy.C1FlexDataTree>(f, "dgtreeDekretyNierozrachowane");
                Zaznacz(g, Wiersz(g, kth, nrNaleznosci), "CustWybor");
                Zaznacz(g, Wiersz(g, kth, nrZaplaty), "CustWybor");
                Okna.Kontrolka<Button>(f, "btnZapisz").PerformClick();
                f.Close();
            }));
        }

        /// <summary>
        /// Kartoteka konta kontrahenta wpisanego w panelu wyboru kont: pozycje zakładki "Dekrety księgowo" w kolumnach wzorca (numer
        /// dowodu, dokumentu, kwota dekretu, saldo, rozliczono), saldo kont, wydruk z pozycjami i sumami (kwota, saldo, rozliczono): bez
        /// zakresu dat "Z przeniesienia" zero, "Razem z przeniesieniem" i "Narastająco bez BO" równe "Razem"; za marzec "Z przeniesienia"
        /// do końca lutego niesie rozliczone w lutym faktura i zapłata; wzorzec dopisany i zmieniony w oknie wzorców (F3), gdzie stoi
        /// pod swoją grupą
        /// </summary>
        [Fact]
        public void KartotekaKontrahentaZSaldem()
        {
            Kontrahent("TKR01", "Kontrahent Kartoteka");
            Dowod("TKR01", 1, 3, 2, "201-TKR01", "700", 1000m, "NA", "FV 5/03");
            Dowod("TKR01", 2, 3, 10, "130", "201-TKR01", 600m, "ZR", "WB 6/03");
            Dowod("TKR01", 3, 2, 5, "201-TKR01", "700", 200m, "NA", "FV 9/02");
            Dowod("TKR01", 4, 2, 20, "130", "201-TKR01", 200m, "ZR", "WB 10/02");
            RozliczWOknie("TKR01", 1, 2);
            RozliczWOknie("TKR01", 3, 4);
            // plan kont zestawień (zakładka "Obroty i salda") jest w pamięci procesu przez minutę od ostatniego użycia: bez konta
            // testowego, gdy inny test go wczytał
            foreach (var klucz in System.Runtime.Caching.MemoryCache.Default.Select(p => p.Key).Where(x => x.StartsWith("CntrlObrotySalda|")).ToList())
                System.Runtime.Caching.MemoryCache.Default.Remove(klucz);

            DSKartotekiRozr ds = null;
            string[] pozycje = null, naWydruku = null, naWydrukuZaMarzec = null, wDrzewie = null;
            decimal saldoKontWN = 0;
            string[] przyciski = null, obroty = null, sumy = null;
            Sql("delete from FKRozrachunkiWzorceSzablony where WzrRozrSymb = 'TKS'");
            Sql("delete from FKRozrachunkiWzorce where WzrRozrSymb = 'TKS'");
            Func<DSKartotekiRozr, string[]> kolumny = d => d.KSIEGOWO.Where(r => r.CustKonto == "201-TKR01")
                .Select(r => r["KolPrez0"] + "|" + r["KolPrez1"] + "|" + Kwota(r["KolPrez2"]) + "|" + Kwota(r["KolPrez3"]) + "|" + Kwota(r["KolPrez4"]))
                .OrderBy(x => x).ToArray();
            try
            {
            Assert.True(Srodowisko.Uruchom("Kartoteka rozrachunków", f =>
            {
                var uc = Okna.Kontrolka<UCKartotekiRozr>(f, "ucKartotekiRozr");
                Assert.Equal("KSIEGOWO", uc.RodzajRozr);
                ObrotySaldaTests.WpiszKonta(f, "201-TKR01");
                // F3 na wzorcu kartoteki: okno wzorców operatora, w nim "Dopisz"
                var wzorce = Okna.Kontrolka<Infra.Formy.InfraC1Combo>(f, "cmbWzorzecKartoteki");
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(wzorce, new object[] { new KeyEventArgs(Keys.F3) });
                wzorce.SelectedValue = "P|TKS";
                Okna.Kontrolka<Button>(f, "btnPokaz").PerformClick();
                ds = uc.DajGridZakladki("KSIEGOWO").DataSet;
                pozycje = kolumny(ds);
                // sumy w nagłówku kartoteki pokazane jak kwoty (format kolumn siatki sum)
                var dgSumy = Okna.Kontrolka<C1FlexGrid>(f, "dgSumy");
                sumy = Enumerable.Range(dgSumy.Rows.Fixed, dgSumy.Rows.Count - dgSumy.Rows.Fixed).SelectMany(r => dgSumy.Cols.Cast<Column>()
                    .Where(c => c.DataType == typeof(decimal)).Select(c => dgSumy.GetDataDisplay(r, c.Index) + "|" + Convert.ToDecimal(dgSumy[r, c.Index]).ToString("N2"))).ToArray();
                saldoKontWN = Convert.ToDecimal(dgSumy[dgSumy.Rows.Fixed, "CustSaldoKontWN"]);
                Okna.Kontrolka<Button>(f, "btnDrukuj").PerformClick();
                // kartoteki za marzec: luty przed zakresem
                Okna.Kontrolka<Infra.Formy.InfraDateEdit>(f, "ideZakresOd").Value = new DateTime(DateTime.Today.Year, 3, 1);
                Okna.Kontrolka<Infra.Formy.InfraDateEdit>(f, "ideZakresDo").Value = new DateTime(DateTime.Today.Year, 3, 31);
                Okna.Kontrolka<Button>(f, "btnPokaz").PerformClick();
                Okna.Kontrolka<Button>(f, "btnDrukuj").PerformClick();
                // stan na dzień przed zapłatą (i rozliczeniem): faktura cała nierozliczona
                Okna.Kontrolka<Infra.Formy.InfraDateEdit>(f, "ideStanNaDzien").Value = new DateTime(DateTime.Today.Year, 3, 5);
                Okna.Kontrolka<Button>(f, "btnPokaz").PerformClick();
                ds = uc.DajGridZakladki("KSIEGOWO").DataSet;
                // zakładka "Obroty i salda" kliknięta: obroty Wn i Ma konta kontrahenta w siatce obrotów (okno na cały ekran)
                f.Bounds = new System.Drawing.Rectangle(0, 0, 1270, 1000);
                var zakladki = Okna.Kontrolka<TabControl>(f, "tcZakladki");
                zakladki.SelectedTab = zakladki.TabPages["tabObrotyISalda"];
                var dgObroty = (C1FlexGrid)uc.GridObrotySalda.Controls.Find("dg", true).Single();
                // wiersze siatki opisane przy jej pierwszym narysowaniu
                var czas = System.Diagnostics.Stopwatch.StartNew();
                while (dgObroty.Tag == null && czas.Elapsed.TotalSeconds < 20) { f.Refresh(); Application.DoEvents(); }
                obroty = Enumerable.Range(dgObroty.Rows.Fixed, dgObroty.Rows.Count - dgObroty.Rows.Fixed)
                    .Where(r => dgObroty.GetDataDisplay(r, "KontoKonto") == "201-TKR01")
                    .SelectMany(r => Enumerable.Range(0, dgObroty.Cols.Count).Where(c => dgObroty.Cols[c].Visible && (dgObroty[0, c] as string) == "Obroty okresu")
                        .Select(c => dgObroty[dgObroty.Rows.Fixed - 1, c] + " " + dgObroty.GetDataDisplay(r, c))).ToArray();
                f.Close();
            }, okno =>
            {
                Okna.Kontrolka<Button>(okno, "btnDopisz").PerformClick();
                // wzorzec pod swoją grupą (rodzajem kartoteki): zaznaczony kliknięciem, zmieniony
                var drzewo = Okna.Kontrolka<Infra.Formy.C1FlexDataTree>(okno, "flexTree");
                int grupa = Enumerable.Range(drzewo.Rows.Fixed, drzewo.Rows.Count - drzewo.Rows.Fixed)
                    .Single(r => (drzewo.Rows[r].DataSource as DataRowView)?["WzrRozrRodz"].ToString() == "KSIEGOWO");
                var podrzedna = drzewo.ChildGrid(grupa);
                Assert.NotNull(podrzedna);
                wDrzewie = Enumerable.Range(podrzedna.Rows.Fixed, podrzedna.Rows.Count - podrzedna.Rows.Fixed)
                    .Select(r => (podrzedna.Rows[r].DataSource as DataRowView)?["WzrRozrSymb"].ToString()).ToArray();
                int w = Enumerable.Range(podrzedna.Rows.Fixed, podrzedna.Rows.Count - podrzedna.Rows.Fixed)
                    .Single(r => (podrzedna.Rows[r].DataSource as DataRowView)?["WzrRozrSymb"].ToString() == "TKS");
                podrzedna.Controls.OfType<DataGridView>().Single().Focus();
                Kliknij(podrzedna, w, "WzrRozrNazwa");
                przyciski = new[] { "btnOK", "btnKopia", "btnZmien", "btnUsun" }.Where(b => Okna.Kontrolka<Button>(okno, b).Enabled).ToArray();
                Okna.Kontrolka<Button>(okno, "btnZmien").PerformClick();
                okno.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtSymbolWzorca").Text = "TKS";
                Okna.Kontrolka<TextBox>(dm, "txtNazwa").Text = "Kartoteka testowa";
                // funkcje: numer dowodu, numer dokumentu, kwota dekretu, saldo, rozliczono - każda jako kolejna kolumna
                var dostepne = Okna.Kontrolka<C1FlexGrid>(dm, "dgDostepneFunkcje");
                foreach (int nr in new[] { 30, 180, 200, 210, 220 })
                {
                    dostepne.Select(Enumerable.Range(dostepne.Rows.Fixed, dostepne.Rows.Count - dostepne.Rows.Fixed)
                        .Single(r => Convert.ToInt32(((DataRowView)dostepne.Rows[r].DataSource)["NrFunkcji"]) == nr), dostepne.Cols.Fixed);
                    Okna.Kontrolka<Button>(dm, "btnDodajFunkcje").PerformClick();
                }
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
            }, zmiana =>
            {
                Okna.Kontrolka<TextBox>(zmiana, "txtNazwa").Text = "Kartoteka testowa zmieniona";
                Okna.Kontrolka<Button>(zmiana, "btnOK").PerformClick();
            }, wydruk =>
            {
                naWydruku = Okna.Kontrolka<TextBox>(wydruk, "txtWydruk").Lines;
                wydruk.Close();
            }, wydruk =>
            {
                naWydrukuZaMarzec = Okna.Kontrolka<TextBox>(wydruk, "txtWydruk").Lines;
                wydruk.Close();
            }));
            Assert.NotEmpty(sumy);
            Assert.All(sumy, x => Assert.Equal(x.Split('|')[1], x.Split('|')[0]));
            // obroty i salda: obroty konta jak w księdze (faktura Wn 1000, zapłata Ma 600)
            Assert.Equal(new[] { "Wn 1\u00a0000,00", "Ma 600,00" }, obroty);
            Assert.Contains("TKS", wDrzewie);
            Assert.Equal(new[] { "btnOK", "btnKopia", "btnZmien", "btnUsun" }, przyciski);
            Assert.Equal("Kartoteka testowa zmieniona", Srodowisko.Upr.DajDostepBd().PolDajStr("select WzrRozrNazwa from FKRozrachunkiWzorce where WzrRozrSymb = 'TKS'"));
            // pozycje: numer dowodu, numer dokumentu, kwota dekretu, saldo, rozliczono
            Assert.Equal(new[] { "TTKR01-1|FV 5/03|1000.00|400.00|600.00", "TTKR01-2|WB 6/03|600.00|0.00|600.00",
                "TTKR01-3|FV 9/02|200.00|0.00|200.00", "TTKR01-4|WB 10/02|200.00|0.00|200.00" }, pozycje);
            // saldo konta (strona salda wg znaku): Wn 1200 - Ma 800
            Assert.Equal(400m, saldoKontWN);
            // wydruk: konto kontrahenta i pod nim jego pozycje
            Assert.Contains(naWydruku, l => l.Contains("201-TKR01") && l.Contains("Kontrahent Kartoteka"));
            Assert.Contains(naWydruku, l => l.Contains("FV 5/03") && l.Contains("TTKR01-1"));
            Assert.Contains(naWydruku, l => l.Contains("WB 6/03") && l.Contains("TTKR01-2"));
            // sumy wydruku (kwota, saldo, rozliczono): bez zakresu wszystko w okresie, nic z przeniesienia
            Assert.Equal("0,00|0,00|0,00", Suma(naWydruku, "Z przeniesienia"));
            foreach (string suma in new[] { "Razem", "Razem z przeniesieniem", "Narastająco bez BO" })
                Assert.Equal("2 000,00|400,00|1 600,00", Suma(naWydruku, suma));
            // za marzec: z przeniesienia do końca lutego faktura i zapłata lutego (rozliczone), marzec bez przeniesienia
            var marzec = new DateTime(DateTime.Today.Year, 3, 1);
            Assert.Equal("400,00|0,00|400,00", Suma(naWydrukuZaMarzec, "Z przeniesienia od " + marzec.AddMonths(-2).ToShortDateString() + " do " + marzec.AddDays(-1).ToShortDateString()));
            Assert.Equal("0,00|0,00|0,00", Suma(naWydrukuZaMarzec, "Z przeniesienia od " + marzec.ToShortDateString() + " do " + marzec.AddMonths(1).AddDays(-1).ToShortDateString()));
            Assert.Equal("1 600,00|400,00|1 200,00", Suma(naWydrukuZaMarzec, "Razem z przeniesieniem"));
            Assert.Equal("2 000,00|400,00|1 600,00", Suma(naWydrukuZaMarzec, "Narastająco bez BO"));
            // stan na 5 marca (przed rozliczeniem z 10 marca): faktura i zapłata z pełnym saldem, nic nie rozliczono
            Assert.Equal(new[] { "TTKR01-1|FV 5/03|1000.00|1000.00|0.00", "TTKR01-2|WB 6/03|600.00|600.00|0.00" }, kolumny(ds));
            }
            finally
            {
                Sql("delete from FKRozrachunkiWzorceSzablony where WzrRozrSymb = 'TKS'");
                Sql("delete from FKRozrachunkiWzorce where WzrRozrSymb = 'TKS'");
            }
        }
    }
}
