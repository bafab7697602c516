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
    /// w zakładce "Dekrety księgowo" z kolumnami wzorca dopisanego w programie (F3 na "Wzorzec kartoteki", "Dopisz")
    /// i jej wydruk.
    /// </summary>
    [Collection("Rozrachunki")]
    public class KartotekaRozrachunkowTests
    {
        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);
        static string Kwota(object k) => k is DBNull ? "" : Convert.ToDecimal(k).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

        [Fact]
        public void KartotekaKontrahentaZSaldem()
        {
            Kontrahent("TKR01", "Kontrahent Kartoteka");
            Dowod("TKR01", 1, 3, 2, "201-TKR01", "700", 1000m, "NA", "FV 5/03");
            Dowod("TKR01", 2, 3, 10, "130", "201-TKR01", 600m, "ZR", "WB 6/03");
            Rozliczenie("TKR01", 2, 1, 600m, 3, 10);

            DSKartotekiRozr ds = null;
            string[] naWydruku = null;
            Sql("delete from FKRozrachunkiWzorceSzablony where WzrRozrSymb = 'TKS'");
            Sql("delete from FKRozrachunkiWzorce where WzrRozrSymb = 'TKS'");
            try
            {
            Assert.True(Srodowisko.Uruchom("Kartoteka rozrachunków", f =>
            {
                var uc = Okna.K<UCKartotekiRozr>(f, "ucKartotekiRozr");
                Assert.Equal("KSIEGOWO", uc.RodzajRozr);
                // F3 na wzorcu kartoteki: okno wzorców operatora, w nim "Dopisz"
                var wzorce = Okna.K<Infra.Formy.InfraC1Combo>(f, "cmbWzorzecKartoteki");
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(wzorce, new object[] { new KeyEventArgs(Keys.F3) });
                wzorce.SelectedValue = "P|TKS";
                Okna.K<Button>(f, "btnPokaz").PerformClick();
                ds = uc.DajGridZakladki("KSIEGOWO").DataSet;
                Okna.K<Button>(f, "btnDrukuj").PerformClick();
                f.Close();
            }, okno =>
            {
                Okna.K<Button>(okno, "btnDopisz").PerformClick();
                okno.Close();
            }, dm =>
            {
                Okna.K<TextBox>(dm, "txtSymbolWzorca").Text = "TKS";
                Okna.K<TextBox>(dm, "txtNazwa").Text = "Kartoteka testowa";
                // funkcje: numer dowodu, numer dokumentu, saldo - każda jako kolejna kolumna
                var dostepne = Okna.K<C1FlexGrid>(dm, "dgDostepneFunkcje");
                foreach (int nr in new[] { 30, 180, 210 })
                {
                    dostepne.Select(Enumerable.Range(dostepne.Rows.Fixed, dostepne.Rows.Count - dostepne.Rows.Fixed)
                        .Single(r => Convert.ToInt32(((DataRowView)dostepne.Rows[r].DataSource)["NrFunkcji"]) == nr), dostepne.Cols.Fixed);
                    Okna.K<Button>(dm, "btnDodajFunkcje").PerformClick();
                }
                Okna.K<Button>(dm, "btnOK").PerformClick();
            }, wydruk =>
            {
                var g = Okna.K<DataGridView>(wydruk, "grid");
                naWydruku = g.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row)
                    .Where(r => r["KontoTPK"] as string == "201-TKR01").Select(r => r["KontoPrezentacja"] + "|" + r["NzKonta"]).ToArray();
                wydruk.Close();
            }));
            var dane = ds.DaneDoKartoteki.Where(r => r.Konto == "201-TKR01").OrderBy(r => r.DowodNr)
                .Select(r => r.DowodNr + "|" + Kwota(r.SaldoPlnWN) + "|" + Kwota(r.SaldoPlnMA)).ToArray();
            Assert.Equal(new[] { "TTKR01-1|400.00|0.00", "TTKR01-2|0.00|0.00" }, dane);
            // pozycje zakładki (faktura i zapłata) w kolumnach wzorca: numer dowodu, numer dokumentu, saldo
            Assert.Equal(new[] { "TTKR01-1|FV 5/03|400.00", "TTKR01-2|WB 6/03|0.00" }, ds.KSIEGOWO.Where(r => r.CustKonto == "201-TKR01")
                .Select(r => r["KolPrez0"] + "|" + r["KolPrez1"] + "|" + Kwota(r["KolPrez2"])).OrderBy(x => x).ToArray());
            // wydruk: kartoteka konta kontrahenta
            Assert.Equal(new[] { "201-TKR01|Kontrahent Kartoteka" }, naWydruku);
            }
            finally
            {
                Sql("delete from FKRozrachunkiWzorceSzablony where WzrRozrSymb = 'TKS'");
                Sql("delete from FKRozrachunkiWzorce where WzrRozrSymb = 'TKS'");
            }
        }
    }
}
