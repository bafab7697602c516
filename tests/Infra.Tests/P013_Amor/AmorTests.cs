/*
 * Drives the fixed-asset module's dictionary and asset-register windows through their menu entries
 * as ADMIN, and checks row counts, saved values and deletion records on the seeded database. The
 * shared helper Slownik runs one dictionary window. Its handlers are given in the order the
 * windows open: the main form, the add dialog, the change dialog, and then a Yes answer for the
 * delete confirmation. Results are joined into one space-separated string, so each test needs only
 * a single Equal. A permission test creates a temporary user with one right and removes it in
 * finally. A rule test calls the entity classes and the controller directly.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Amor;
using Infra.Amor.KartotekaSrodkowTrwalych;
using Infra.Amor.WyborRoku;
using Infra.Bezpieczenstwo;
using Infra.Typy;
using Xunit;

namespace Infra.Tests.P013_Amor
{
    /// <summary>Słowniki i kartoteka środków trwałych (013) z menu, na bazie z danymi startowymi</summary>
    public class AmorTests
    {
        /// <summary>
        /// This is the year selected in CntrlWyborRoku. It is used both to build entities and as
        /// the year prefix of the deletion-log key.
        /// </summary>
        static int Rok => CntrlWyborRoku.Rok;

        /// <summary>
        /// Deletion records are counted with Oper='ADMIN', so every test depends on the environment
        /// being logged in as that user.
        /// </summary>
        public AmorTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        /// <summary>Funkcja słownika: wiersze, dodanie, zmiana nazwy, usunięcie dodanego; liczby wierszy i zapis usunięcia</summary>
        static string Slownik(string funkcja, string tabela, string klucz, Action<Form> wpiszKlucz)
        {
            // Holds, in order: the starting row count, the count after adding, the current row's
            // name after the change, the count after deleting, and finally the number of matching
            // deletion records.
            string wynik = "";
            Srodowisko.Uruchom(funkcja, f =>
            {
                DataGridView grid = Okna.Kontrolka<DataGridView>(f, "grid");
                // The grid is read before any button is clicked, so this is the seeded row count,
                // which is 2 for WNP kinds.
                wynik = grid.Rows.Count.ToString();
                Okna.Kontrolka<Button>(f, "btnDodaj").PerformClick();
                wynik += " " + grid.Rows.Count;
                Okna.Kontrolka<Button>(f, "btnZmien").PerformClick();
                // After the change dialog the current row is the edited one, so its Nazwa cell
                // reads "Zmieniony".
                wynik += " " + grid.CurrentRow.Cells["Nazwa"].Value;
                Okna.Kontrolka<Button>(f, "btnUsun").PerformClick();
                wynik += " " + grid.Rows.Count;
                f.Close();
            }, dodaj =>
            {
                // The key field differs per dictionary (a text box or a NumericUpDown), so the
                // caller supplies the code that types it; the name and OK steps are common to all.
                wpiszKlucz(dodaj);
                Okna.Kontrolka<TextBox>(dodaj, "txtNazwa").Text = "Nowy";
                Okna.Kontrolka<Button>(dodaj, "btnOk").PerformClick();
            }, zmien =>
            {
                Okna.Kontrolka<TextBox>(zmien, "txtNazwa").Text = "Zmieniony";
                Okna.Kontrolka<Button>(zmien, "btnOk").PerformClick();
            }, Okna.Odpowiedz(DialogResult.Yes));
            // The logged key is Rok, a slash and the dictionary key, for example Rok followed by
            // "/TST". Each @n is bound by a value, DbType and size triple. A result of 1 means
            // exactly one deletion by ADMIN was recorded.
            return wynik + " " + Srodowisko.Upr.DajDostepBd().PolDajInt("select count(*) from AMUsuniete where Tabela=@0 and Klucz=@1 and Oper='ADMIN'",
                tabela, DbType.AnsiString, 20, Rok + "/" + klucz, DbType.AnsiString, 100);
        }

        /// <summary>
        /// Two seeded rows, three after adding TST, the row renamed, back to two after deleting,
        /// and one deletion record.
        /// </summary>
        [Fact]
        public void SlownikRodzajowWNP() =>
            Assert.Equal("2 3 Zmieniony 2 1", Slownik("Słownik rodzajów WNP", "AMRodzWNP", "TST", f => Okna.Kontrolka<TextBox>(f, "txtRodzWNP").Text = "TST"));

        [Fact]
        public void KlasyfikacjaSrodkowTrwalych() =>
            Assert.Equal("2 3 Zmieniony 2 1", Slownik("Klasyfikacja Środków Trwałych", "AMSKRST", "999", f => Okna.Kontrolka<NumericUpDown>(f, "nudKRST").Value = 999));

        /// <summary>
        /// The plant dictionary starts with a single seeded row, hence 1 and 2 instead of 2 and 3.
        /// </summary>
        [Fact]
        public void SlownikZakladow() =>
            Assert.Equal("1 2 Zmieniony 1 1", Slownik("Słownik zakładów", "AMSZakl", "99", f => Okna.Kontrolka<TextBox>(f, "txtZaklad").Text = "99"));

        /// <summary>
        /// Follows the same add, change and delete flow as Slownik, but also reads the component
        /// grid and checks the Wartosc column instead of the name.
        /// </summary>
        [Fact]
        public void KartotekaSrodkowTrwalych()
        {
            string wynik = "";
            Srodowisko.Uruchom("Kartoteka środków trwałych", f =>
            {
                DataGridView grid = Okna.Kontrolka<DataGridView>(f, "grid");
                // One asset and two component rows at the start, giving "1 2" at the front of the
                // expected string.
                wynik = grid.Rows.Count + " " + Okna.Kontrolka<DataGridView>(f, "gridCzSkl").Rows.Count;
                Okna.Kontrolka<Button>(f, "btnDodaj").PerformClick();
                wynik += " " + grid.Rows.Count;
                Okna.Kontrolka<Button>(f, "btnZmien").PerformClick();
                // Wartosc holds a decimal, and the "0" format drops the fraction so 50000 can be
                // compared as text.
                wynik += " " + ((decimal)grid.CurrentRow.Cells["Wartosc"].Value).ToString("0");
                Okna.Kontrolka<Button>(f, "btnUsun").PerformClick();
                wynik += " " + grid.Rows.Count;
                f.Close();
            }, dodaj =>
            {
                // KŚT 741 must exist in the year's classification dictionary; the rule test shows
                // that an asset with a KŚT outside it is rejected.
                Okna.Kontrolka<NumericUpDown>(dodaj, "nudKRST").Value = 741;
                Okna.Kontrolka<TextBox>(dodaj, "txtNrInw").Text = "ST/0002";
                Okna.Kontrolka<TextBox>(dodaj, "txtNazwa").Text = "Samochód";
                Okna.Kontrolka<Button>(dodaj, "btnOk").PerformClick();
            }, zmien =>
            {
                Okna.Kontrolka<NumericUpDown>(zmien, "nudWartosc").Value = 50000;
                Okna.Kontrolka<Button>(zmien, "btnOk").PerformClick();
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal("1 2 2 50000 1", wynik);
        }

        [Fact]
        public void FunkcjeBezUprawnieniaOdmawiaja()
        {
            var baza = Srodowisko.Upr.DajDostepBd();
            // The stored password is Logowanie.Skrot of the login and password, so the later login
            // with "haslo" matches it.
            baza.PolBezW("insert into XUzytkownicy (Login, Opis, Haslo, Aktywny) values (@0, @0, @1, 1)",
                "AMKRST", DbType.AnsiString, 10, Logowanie.Skrot("AMKRST", "haslo"), DbType.AnsiString, 64);
            // Only NAM-SLOW-KRST is granted, so among the four functions only the KŚT dictionary
            // is expected to open.
            baza.PolBezW("insert into XUprawnienia (Login, Uprawnienie, Nadane) values (@0, @1, 1)",
                "AMKRST", DbType.AnsiString, 10, "NAM-SLOW-KRST", DbType.AnsiString, 100);
            try
            {
                // A separate Uprawnienia comes from a real login, so refusals reflect this user's
                // rights rather than ADMIN's.
                Uprawnienia upr = new Logowanie("Infra", false, "AMKRST", "haslo") { Baza = Srodowisko.Baza() }.Loguj();
                var start = new InfraStart.Start(upr);
                // A refusal shows a form titled "Brak uprawnień"; this handler asserts the title
                // and closes the form.
                Action<Form> odmowa = f => { Assert.Equal("Brak uprawnień", f.Text); f.Close(); };
                foreach (string funkcja in new[] { "Słownik rodzajów WNP", "Słownik zakładów", "Kartoteka środków trwałych" })
                    Assert.False(Okna.Obsluz(() => start.Uruchom(Srodowisko.Funkcja(funkcja)), odmowa));
                Assert.True(Okna.Obsluz(() => start.Uruchom(Srodowisko.Funkcja("Klasyfikacja Środków Trwałych")), f => f.Close()));
                // kontroler sprawdza uprawnienie także wołany poza menu
                Okna.Obsluz(() => { new CntrlKartotekaSrTr(upr, null).PokazSlownik(false, null); return 0; }, odmowa);
            }
            finally
            {
                // Rights are deleted before the user, and finally runs even after a failed
                // assertion, so the test login does not remain in XUzytkownicy.
                baza.PolBezW("delete from XUprawnienia where Login=@0", "AMKRST", DbType.AnsiString, 10);
                baza.PolBezW("delete from XUzytkownicy where Login=@0", "AMKRST", DbType.AnsiString, 10);
            }
        }

        [Fact]
        public void RegulySlownikowIKartoteki()
        {
            // KŚT ze środkami w kartotece nie da się usunąć; symbol dwa razy w roku jest odrzucany
            Assert.ThrowsAny<Exception>(() => new AMSKRST(Rok, 491, "Zestawy komputerowe") { oper = "ADMIN" }.Usun());
            // Plant "01" already exists in the year, so adding it again under another name throws.
            Assert.ThrowsAny<Exception>(() => new AMSZakl(Rok, "01", "Drugi").Dopisz());
            // Deleting a WNP kind that does not exist returns false instead of throwing.
            Assert.False(new AMRodzWNP(Rok, "BRAK", "Brak").Usun());
            // środek w KŚT spoza słownika roku jest odrzucany
            Assert.ThrowsAny<Exception>(() => new AMNKaSTra(new RokMiesiac(Rok, 1), 123, "ST/9", "Bez KŚT").Dopisz());
            // kartoteka otwiera się na żądanym miesiącu, gdy ma dane, inaczej na ostatnim wcześniejszym z danymi
            var cntrl = new CntrlKartotekaSrTr(Srodowisko.Upr, null);
            // With the seed, December of Rok has no data and January does, so January is returned.
            Assert.Equal(new RokMiesiac(Rok, 1), cntrl.WyznaczRokMiesiacDlaKaSTra(new RokMiesiac(Rok, 12)));
            // A month in the next year also falls back, across the year boundary, to January of
            // Rok.
            Assert.Equal(new RokMiesiac(Rok, 1), cntrl.WyznaczRokMiesiacDlaKaSTra(new RokMiesiac(Rok + 1, 3)));
            // A month of the previous year is returned unchanged.
            Assert.Equal(new RokMiesiac(Rok - 1, 5), cntrl.WyznaczRokMiesiacDlaKaSTra(new RokMiesiac(Rok - 1, 5)));
        }
    }
}
