/*
 * Drives three windows of the contract-to-cost-account assignment through their grids: the
 * missing-assignment list, the assignment editor and the print preview. Przypisz finds a contract
 * row with Wiersz, fills SyZak and KontoKosztow and saves. The tests then read the stored
 * assignment back through KPKUPiCStKosz.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.KP.Dziedzinowa;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>Przydział umów do kont i stanowisk kosztów (006): komu brak, przydział, wydruk</summary>
    public class StKoszTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test first checks that it runs as
        /// ADMIN.
        /// </summary>
        public StKoszTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        /// <summary>
        /// Scans only non-fixed rows. FirstOrDefault yields 0 when no row matches, and callers read
        /// that as absent by testing for a value above 0.
        /// </summary>
        static int Wiersz(InfraFlexGrid g, string nrUmowy) => Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed).FirstOrDefault(r => (string)g[r, "NrUmowy"] == nrUmowy);

        static void Przypisz(Form f, string nrUmowy, string konto)
        {
            InfraFlexGrid g = Okna.Kontrolka<InfraFlexGrid>(f, "grid");
            int r = Wiersz(g, nrUmowy);
            Assert.True(r > 0, "brak umowy " + nrUmowy);
            g[r, "SyZak"] = "Z1";
            g[r, "KontoKosztow"] = konto;
            Okna.Kontrolka<Button>(f, "btnZapisz").PerformClick();
        }

        [Fact]
        public void KomuBrakPokazujeUmowyBezPrzydzialuIZapisujePrzydzial()
        {
            // The start values are the opposite of what the asserts want, so a callback that never
            // runs fails the test.
            bool byla = false, poZapisie = true;
            Srodowisko.Uruchom("Przydział osób do kont i stanowisk kosztów - komu brak", f =>
            {
                byla = Wiersz(Okna.Kontrolka<InfraFlexGrid>(f, "grid"), "UP/1") > 0;
                Przypisz(f, "UP/1", "501-01");
                // After saving, the contract must drop out of the missing-assignment list.
                poZapisie = Wiersz(Okna.Kontrolka<InfraFlexGrid>(f, "grid"), "UP/1") > 0;
                f.Close();
            });
            Assert.True(byla);
            Assert.False(poZapisie);
            // The stored assignment for UP/1 is read as of today and must hold the values typed
            // into the grid.
            KPKUPiCStKosz k = KPKUPiCStKosz.DajObiekt(1, '1', "UP/1", DateTime.Today);
            Assert.Equal(new[] { "Z1", "501-01" }, new[] { k.syZak, k.kontoKosztow });
        }

        [Fact]
        public void PrzydzialZmieniaKosztyOdDnia()
        {
            string konto = null;
            Srodowisko.Uruchom("Przydział osób do kont i stanowisk kosztów", f =>
            {
                Przypisz(f, "UP/2", "502-02");
                InfraFlexGrid g = Okna.Kontrolka<InfraFlexGrid>(f, "grid");
                konto = (string)g[Wiersz(g, "UP/2"), "KontoKosztow"];
                f.Close();
            });
            Assert.Equal("502-02", konto);
            Assert.Equal("502-02", KPKUPiCStKosz.DajObiekt(2, '1', "UP/2", DateTime.Today).kontoKosztow);
        }

        [Fact]
        public void WydrukPokazujePodgladPrzydzialu()
        {
            int wierszy = 0, umow = 0;
            Srodowisko.Uruchom("Przydział osób do kont i stanowisk kosztów - wydruk", f =>
            {
                InfraFlexGrid g = Okna.Kontrolka<InfraFlexGrid>(f, "grid");
                Assert.False(g.AllowEditing);
                umow = g.Rows.Count - g.Rows.Fixed;
                Okna.Kontrolka<Button>(f, "btnDrukuj").PerformClick();
                f.Close();
            }, podglad =>
            {
                wierszy = Okna.Kontrolka<DataGridView>(podglad, "grid").Rows.Count;
                Assert.Contains("Przydział osób do kont i stanowisk kosztów", Okna.Kontrolka<Label>(podglad, "lblNaglowek").Text);
                podglad.Close();
            });
            // Requiring at least two contracts means equal grid and preview counts prove more than
            // two empty grids would.
            Assert.True(umow >= 2);
            Assert.Equal(umow, wierszy);
        }
    }
}
