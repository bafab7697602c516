/*
 * Integration test of the inflow and outflow forecast report for July of the current year. It
 * creates a counterparty and three receivables through the shared settlement-test helpers, sets
 * the date range and an account selection on the form, then prints. It reads both the summary text
 * and the grid rows from the window opened by printing. The Rozrachunki collection makes xUnit run
 * it serially with the other tests of that collection.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.NFK;
using Infra.NFK.ZarzadzanieRaportami;
using Xunit;
using static Infra.Tests.P008.RozrachunkiTests;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Wpływy i wydatki: przewidywane wpływy w lipcu z należności kontrahenta (termin zapłaty 14 dni od dokumentu) — w okresie,
    /// po terminie przed okresem, po okresie; wybór kont: konto kontrahenta.
    /// </summary>
    [Collection("Rozrachunki")]
    public class WplywyIWydatkiTests
    {
        [Fact]
        public void PrzewidywaneWplywyWOkresie()
        {
            int rok = DateTime.Today.Year;
            Kontrahent("TWP01", "Odbiorca Wplywy");
            Dowod("TWP01", 1, 3, 2, "201-TWP01", "700", 1000m, "NA", "FV 1/03");   // termin 16.03: przed okresem
            Dowod("TWP01", 2, 6, 25, "201-TWP01", "700", 300m, "NA", "FV 2/06");   // termin 09.07: w okresie
            Dowod("TWP01", 3, 7, 25, "201-TWP01", "700", 200m, "NA", "FV 3/07");   // termin 08.08: po okresie

            string[] sumy = null;
            DataRow[] wiersze = null;
            Assert.True(Srodowisko.Uruchom("Wpływy i wydatki", f =>
            {
                Okna.Kontrolka<InfraDateEdit>(f, "ideZakresOd").Value = new DateTime(rok, 7, 1);
                Okna.Kontrolka<InfraDateEdit>(f, "ideZakresDo").Value = new DateTime(rok, 7, 31);
                // The selection adds (operation '+') the single account 201-TWP01, so only this
                // counterparty's receivables enter the report.
                Okna.Kontrolka<UcWyborKontPanel>(f, "ucWyborKontPanel1").ZastosujWyborKont(new[] { new FKWyborKontDef { wyborKontLpDef = 1, wyborKontRodzDef = 'L', wyborKontDzialanie = '+', wyborKontKontoZTPK = "201-TWP01" } });
                Okna.Kontrolka<Button>(f, "btnDrukuj").PerformClick();
                f.Close();
            }, wydruk =>
            {
                // Captured inside the callback because the window is closed before the asserts
                // run.
                sumy = Okna.Kontrolka<TextBox>(wydruk, "txtRaportWyboru").Lines;
                wiersze = Okna.Kontrolka<DataGridView>(wydruk, "grid").Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToArray();
                wydruk.Close();
            }));

            // Returns the trimmed text after the last colon of the one summary line with the given
            // prefix; Single fails if the label is missing or repeated.
            string Suma(string poczatek) => sumy.Single(l => l.StartsWith(poczatek)).Split(':').Last().Trim();
            // 300 is the only invoice due inside July and 1000 is overdue before July. The total
            // of 1300 leaves out the 200 invoice due in August.
            Assert.Equal(300m.ToString("n2"), Suma("Razem termin zapłaty od"));
            Assert.Equal(1000m.ToString("n2"), Suma("Termin zapłaty przed"));
            Assert.Equal(1300m.ToString("n2"), Suma("Razem:"));
            // w kolumnie "Przewidywane wpływy" tylko faktura z terminem w lipcu
            Assert.Equal(new[] { "TTWP01-2|300,00" }, wiersze.Where(r => (int)r["CustPoziomSumy"] == 0 && !r.IsNull("Fun330|0"))
                .Select(r => r["Fun800"] + "|" + ((decimal)r["Fun330|0"]).ToString("0.00")).ToArray());
        }
    }
}
