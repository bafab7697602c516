/*
 * Tests for the accounting-period module: logging in, the period dictionary window, the overlap
 * check between periods, switching the program to another period, and refusing a function to a
 * user without rights. Each test drives real forms through Okna, filling controls and clicking
 * buttons. The environment in Srodowisko is shared across tests, so a test that adds a period, a
 * user or a company-period switch removes or restores it before it ends. The order of the handlers
 * given to Okna.Obsluz and Srodowisko.Uruchom follows the order in which the windows open.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P004
{
    /// <summary>Logowanie, start i funkcje okresów obrachunkowych (004)</summary>
    public class OkresyTests
    {
        /// <summary>
        /// Every test relies on the shared session being logged in as ADMIN, so each instance
        /// checks that first.
        /// </summary>
        public OkresyTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        [Fact]
        public void OknoLogowaniaOdrzucaZleHasloIPrzyjmujeDobre()
        {
            string blad = null;
            // Obsluz runs the login call and hands the window it opens to the handler, so the
            // Uprawnienia returned by Loguj ends up in upr once the dialog closes.
            Uprawnienia upr = Okna.Obsluz(() => new Logowanie("Infra", false, null, null) { Baza = Srodowisko.Baza() }.Loguj(), f =>
            {
                // The login is typed in lower case while the session reports ADMIN, so the login
                // is matched regardless of case.
                Okna.Kontrolka<TextBox>(f, "txtLogin").Text = "admin";
                Okna.Kontrolka<TextBox>(f, "txtHaslo").Text = "zle";
                Okna.Kontrolka<Button>(f, "btnOk").PerformClick();
                // The error text is read between the two clicks, after the failed attempt and
                // before the correct password replaces it.
                blad = Okna.Kontrolka<Label>(f, "lblBlad").Text;
                Okna.Kontrolka<TextBox>(f, "txtHaslo").Text = "admin";
                Okna.Kontrolka<Button>(f, "btnOk").PerformClick();
            });
            Assert.Equal("Błędny login lub hasło", blad);
            Assert.Equal("ADMIN", upr.Login);
            Assert.True(upr.CzyUprawniony("XX", "ADMIN", "XOKRESO"));
            // The non-interactive overload, given login and password directly, reports a bad
            // password through a negative error rather than a window.
            Assert.True(new Logowanie("Infra", false, "ADMIN", "zle") { Baza = Srodowisko.Baza() }.Loguj().error < 0);
        }

        [Fact]
        public void SlownikOkresowListujeDodajeIZmienia()
        {
            int przed = 0, po = 0;
            // The last date is read before the window opens because adding a period moves it.
            DateTime ostatnia = XOkresy.DajOstatniaDate();
            Srodowisko.Uruchom("Słownik okresów obrachunkowych", f =>
            {
                DataGridView grid = Okna.Kontrolka<DataGridView>(f, "grid");
                przed = grid.Rows.Count;
                Okna.Kontrolka<Button>(f, "btnDodaj").PerformClick();
                po = grid.Rows.Count;
                Okna.Kontrolka<Button>(f, "btnZmien").PerformClick();
                f.Close();
            }, dodaj =>
            {
                Okna.Kontrolka<Button>(dodaj, "btnOk").PerformClick();
            }, zmien =>
            {
                // With ostatnia on 31 Dec, the new end is 30 Jun of the following year.
                Okna.Kontrolka<DateTimePicker>(zmien, "dtpDataDo").Value = ostatnia.AddMonths(6);
                Okna.Kontrolka<Button>(zmien, "btnOk").PerformClick();
            });
            Assert.Equal(przed + 1, po);
            // The newest period is the one just below the next free number.
            XOkresy nowy = XOkresy.DajXOkres(XOkresy.DajNastepnyNumer() - 1);
            Assert.Equal(ostatnia.AddDays(1), nowy.dataOd);
            Assert.Equal(ostatnia.AddMonths(6), nowy.dataDo);
            nowy.Usun();
        }

        [Fact]
        public void OkresNieMozeZachodzicNaInny()
        {
            XOkresy pierwszy = XOkresy.DajXOkres(1);
            // A period starting on the first period's last day counts as a collision, so a shared
            // boundary day is an overlap.
            Assert.True(XOkresy.CzyDataKolidujeZInnymOkresem(new XOkresy(99, pierwszy.dataDo, pierwszy.dataDo.AddDays(10))));
            // Number 1 is the first period's own number, so stretching it is not a collision with
            // itself.
            Assert.False(XOkresy.CzyDataKolidujeZInnymOkresem(new XOkresy(1, pierwszy.dataOd, pierwszy.dataDo.AddDays(10))));
            // The range text is the two short dates joined by " - ".
            Assert.Equal(pierwszy.dataOd.ToShortDateString() + " - " + pierwszy.dataDo.ToShortDateString(),
                XOkresy.DajZakresKolidujacegoOkresu(pierwszy.dataDo, 99));
        }

        [Fact]
        public void ZmianaOkresuPrzestawiaProgramNaWybranyOkres()
        {
            XOkresy pierwszy = CntrlXOkresy.DajOkresFirmy();
            // The new period starts the day after the last existing date and runs a year, so it
            // overlaps nothing.
            XOkresy drugi = new XOkresy(XOkresy.DajNastepnyNumer(), XOkresy.DajOstatniaDate().AddDays(1), XOkresy.DajOstatniaDate().AddYears(1));
            drugi.Dopisz();
            try
            {
                Srodowisko.Uruchom("Zmiana okresu obrachunkowego", f =>
                {
                    DataGridView grid = Okna.Kontrolka<DataGridView>(f, "grid");
                    // The row is found by its OkresO value, and Single fails the test if that
                    // number is missing or repeated.
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["OkresO"].Value == drugi.okresO).Cells[0];
                    Okna.Kontrolka<Button>(f, "btnWybierz").PerformClick();
                });
                Assert.Equal(drugi.okresO, CntrlXOkresy.DajOkresFirmy().okresO);
                // The NFK module is not available in the freshly added period.
                Assert.False(CntrlXOkresy.CzyModulDostepnyWOkresie("NFK"));
            }
            finally
            {
                // The company period is restored before the period is deleted, so the program
                // never points at a deleted period.
                CntrlXOkresy.UstawOkresUzytkownika(pierwszy);
                drugi.Usun();
            }
            // Once the original period is back, NFK is available again, showing that the earlier
            // false came from the switch.
            Assert.True(CntrlXOkresy.CzyModulDostepnyWOkresie("NFK"));
        }

        [Fact]
        public void FunkcjaBezUprawnieniaJestOdmawiana()
        {
            var baza = Srodowisko.Upr.DajDostepBd();
            // Parameters are passed as triples of value, DbType and size; the stored password is
            // the Skrot of the upper-case login and the password.
            baza.PolBezW("insert into XUzytkownicy (Login, Opis, Haslo, Aktywny) values (@0, @1, @2, 1)",
                "GOSC", DbType.AnsiString, 4, "Gość", DbType.AnsiString, 4, Logowanie.Skrot("GOSC", "gosc"), DbType.AnsiString, 64);
            try
            {
                // Logging in as lower-case gosc finds the GOSC row, again matching the login
                // regardless of case.
                Uprawnienia gosc = new Logowanie("Infra", false, "gosc", "gosc") { Baza = Srodowisko.Baza() }.Loguj();
                Assert.Equal("Gość", gosc.Opis);
                // Uruchom is expected to refuse the function, and the message window it shows is
                // answered with OK.
                bool uruchomiono = Okna.Obsluz(() => new InfraStart.Start(gosc).Uruchom(Srodowisko.Funkcja("Słownik okresów obrachunkowych")),
                    Okna.Odpowiedz(DialogResult.OK));
                Assert.False(uruchomiono);
            }
            finally
            {
                // The user is removed in finally so a failed assertion does not leave GOSC for
                // later tests.
                baza.PolBezW("delete from XUzytkownicy where Login=@0", "GOSC", DbType.AnsiString, 4);
            }
        }
    }
}
