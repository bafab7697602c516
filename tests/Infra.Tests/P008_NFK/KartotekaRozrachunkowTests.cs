using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.Rozrachunki.Kartoteki;
using Xunit;
using static Infra.Tests.P008.RozrachunkiTests;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Kartoteka rozrachunków: rozrachunki kontrahenta (faktura rozliczona częściowo zapłatą) z saldem na dzień
    /// w zakładce "Dekrety księgowo" i jej wydruk.
    /// </summary>
    [Collection("Rozrachunki")]
    public class KartotekaRozrachunkowTests
    {
        [Fact]
        public void KartotekaKontrahentaZSaldem()
        {
            Kontrahent("TKR01", "Kontrahent Kartoteka");
            Dowod("TKR01", 1, 3, 2, "201-TKR01", "700", 1000m, "NA", "FV 5/03");
            Dowod("TKR01", 2, 3, 10, "130", "201-TKR01", 600m, "ZR", "WB 6/03");
            Rozliczenie("TKR01", 2, 1, 600m, 3, 10);

            DSKartotekiRozr ds = null;
            string[] naWydruku = null;
            Assert.True(Srodowisko.Uruchom("Kartoteka rozrachunków", f =>
            {
                Okna.K<Button>(f, "btnPokaz").PerformClick();
                var uc = Okna.K<UCKartotekiRozr>(f, "ucKartotekiRozr");
                ds = uc.DajGridZakladki("KSIEGOWO").DataSet;
                Okna.K<Button>(f, "btnDrukuj").PerformClick();
                f.Close();
            }, wydruk =>
            {
                var g = Okna.K<DataGridView>(wydruk, "grid");
                naWydruku = g.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row)
                    .Where(r => r["KontoTPK"] as string == "201-TKR01").Select(r => r["KontoPrezentacja"] + "|" + r["NzKonta"]).ToArray();
                wydruk.Close();
            }));
            var dane = ds.DaneDoKartoteki.Where(r => r.Konto == "201-TKR01").OrderBy(r => r.DowodNr)
                .Select(r => r.DowodNr + "|" + r.SaldoPlnWN.ToString("0.00") + "|" + r.SaldoPlnMA.ToString("0.00")).ToArray();
            Assert.Equal(new[] { "TTKR01-1|400,00|0,00", "TTKR01-2|0,00|0,00" }, dane);
            Assert.Equal(2, ds.KSIEGOWO.Count(r => r.CustKonto == "201-TKR01"));
            // wydruk: kartoteka konta kontrahenta
            Assert.Equal(new[] { "201-TKR01|Kontrahent Kartoteka" }, naWydruku);
        }
    }
}
