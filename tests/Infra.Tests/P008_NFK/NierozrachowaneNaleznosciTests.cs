/*
 * Builds one contractor's invoices and payments in the current year, then runs the
 * overdue-receivables report with the balance date at the end of month 6 and checks the
 * contractor's summary row. The form action sets the period, status, balance date, two overdue
 * ranges and the account, then prints. The printout action copies the grid rows out before
 * closing, so the assertions run only after both windows are gone.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.NFK;
using Infra.NFK.Rozrachunki.WiekowanieRozrachunkow;
using Infra.NFK.ZarzadzanieRaportami;
using Xunit;
using static Infra.Tests.P008.RozrachunkiTests;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Nierozrachowane i przeterminowane należności w okresach (stan na 30.06): należności kontrahenta po terminie
    /// w przedziałach 1-30 i od 31 dni (jedna częściowo zapłacona), w terminie, nierozliczona zapłata; suma wg analityki.
    /// </summary>
    [Collection("Rozrachunki")]
    public class NierozrachowaneNaleznosciTests
    {
        [Fact]
        public void NaleznosciPrzeterminowaneWPrzedzialach()
        {
            int rok = DateTime.Today.Year;
            Kontrahent("TNR01", "Odbiorca Nierozrachowane");
            Dowod("TNR01", 1, 3, 2, "201-TNR01", "700", 1000m, "NA", "FV 1/03");   // termin 16.03: po terminie 106 dni
            Dowod("TNR01", 2, 6, 10, "201-TNR01", "700", 400m, "NA", "FV 2/06");   // termin 24.06: po terminie 6 dni
            Dowod("TNR01", 3, 6, 25, "201-TNR01", "700", 300m, "NA", "FV 3/06");   // termin 09.07: w terminie
            Dowod("TNR01", 4, 3, 20, "130", "201-TNR01", 600m, "ZR", "WB 4/03");
            // Settles payment 4 against invoice 1 for 600, leaving 400 of the 1000 open; that
            // remainder is more than 30 days late at the balance date, so it falls in the
            // from-31-days range.
            Rozliczenie("TNR01", 4, 1, 600m, 3, 20);
            Dowod("TNR01", 5, 6, 5, "130", "201-TNR01", 150m, "ZR", "WB 5/06");    // zapłata nierozliczona

            DataRow[] wiersze = null;
            Assert.True(Srodowisko.Uruchom("Nierozrachowane i przeterminowane należności w okresach", f =>
            {
                var okresDo = Okna.Kontrolka<InfraC1Combo>(f, "cmbOkresDo");
                var okresy = (BindingSource)okresDo.DataSource;
                okresy.Position = okresy.Cast<DataRowView>().ToList().FindIndex(r => Convert.ToInt32(r["Rok"]) == rok && Convert.ToInt32(r["Mies"]) == 12);
                Okna.Kontrolka<InfraCheckBoxComboBox>(f, "cmbStatusDokumentow")._CheckedItems = new object[] { StatusDokumentowEnum.Zaksiegowany };
                Okna.Kontrolka<InfraDateEdit>(f, "ideStanNaDzien").Value = new DateTime(rok, 6, 30);
                WiekowanieRozrachunkowTests.Przedzialy(Okna.Kontrolka<UcPodzialNaOkresy>(f, "ucPodzialNaOkresyPrzeterminowane"), (1, 30), (31, null));
                Okna.Kontrolka<UcWyborKontPanel>(f, "ucWyborKontPanel1").ZastosujWyborKont(new[] { new FKWyborKontDef { wyborKontLpDef = 1, wyborKontRodzDef = 'L', wyborKontDzialanie = '+', wyborKontKontoZTPK = "201-TNR01" } });
                Okna.Kontrolka<Button>(f, "btnDrukuj").PerformClick();
                f.Close();
            }, wydruk =>
            {
                wiersze = Okna.Kontrolka<DataGridView>(wydruk, "grid").Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToArray();
                wydruk.Close();
            }));

            // Values are formatted with the current culture, which is why the expected text uses a
            // decimal comma; a DBNull column shows as '-'. For example, 400m becomes "400,00", and
            // the six values are joined with '|'.
            string Kwoty(DataRow r) => string.Join("|", new[] { "Fun310", "Fun315", "Fun320|0", "Fun320|1", "Fun325", "Fun345" }
                .Select(k => r.IsNull(k) ? "-" : ((decimal)r[k]).ToString("0.00")));
            // saldo należności = po terminie (1-30, od 31) + w terminie; zapłata nierozliczona osobno
            Assert.Equal(new[] { "1100,00|800,00|400,00|400,00|300,00|150,00" },
                wiersze.Where(r => r["Fun111"] as string == "TNR01" && (int)r["CustPoziomSumy"] > 0).Select(Kwoty).ToArray());
        }
    }
}
