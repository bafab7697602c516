/*
 * Drives the "CAS - Funkcje etykiet" window through its buttons. It reads a seeded row T10CAS from
 * the grid, adds T11CAS, edits it, deletes T10CAS, and then checks the table. The handler for the
 * main window clicks Dodaj, Zmień and Usuń in turn. The following handlers fill the add dialog,
 * fill the edit dialog and answer Yes to the delete question, in that order. Values read inside
 * the window are kept in locals and asserted after it closes.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Infra.Tests.P010
{
    /// <summary>CAS - Funkcje etykiet: wykaz funkcji etykiet wszystkich okresów; dopisanie, zmiana i usunięcie funkcji</summary>
    public class FunkcjeEtykietTests
    {
        static int Ile(string sql) => Srodowisko.Upr.DajDostepBd().PolDajInt(sql);

        static void Klik(Form f, string przycisk) => Okna.Kontrolka<Button>(f, przycisk).PerformClick();

        /// <summary>
        /// SingleOrDefault gives null when the code is absent, which is how the deletion is
        /// detected; a duplicated code throws.
        /// </summary>
        static DataGridViewRow Wiersz(DataGridView g, string kod) =>
            g.Rows.Cast<DataGridViewRow>().SingleOrDefault(r => r.Cells["KodFunkcjiEtykiet"].Value.ToString() == kod);

        [Fact]
        public void FunkcjeEtykiet()
        {
            var bd = Srodowisko.Upr.DajDostepBd();
            // Removes both codes first, so rows left by an earlier run cannot break the insert or
            // SingleOrDefault.
            bd.PolBezW("delete from FKEtykietyFunkcjeWyk where KodFunkcjiEtykiet in ('T10CAS', 'T11CAS')");
            bd.PolBezW("insert into FKEtykietyFunkcjeWyk (OkresO, GrupaEtykiet, KodFunkcjiEtykiet, NzFunkcjiEtykiet, TypFunkcji, Precyzja, FunkcjaObrotySalda, Oper, DataCzas)" +
                " values (1, 'CASDOCH', 'T10CAS', 'Dochody bieżące', 'O', 2, 'ObrWN', 'ADMIN', now())");
            string nazwa = null;
            // Starts true, so it only becomes false if the grid check after deletion actually ran.
            bool poUsunieciu = true;
            Srodowisko.Uruchom("CAS - Funkcje etykiet", f =>
            {
                DataGridView g = Okna.Kontrolka<DataGridView>(f, "grid");
                nazwa = Wiersz(g, "T10CAS").Cells["NzFunkcjiEtykiet"].Value.ToString();
                Klik(f, "btnDodaj");
                // Setting the current cell chooses the row that Zmień opens.
                g.CurrentCell = Wiersz(g, "T11CAS").Cells["KodFunkcjiEtykiet"];
                Klik(f, "btnZmien");
                g.CurrentCell = Wiersz(g, "T10CAS").Cells["KodFunkcjiEtykiet"];
                Klik(f, "btnUsun");
                poUsunieciu = Wiersz(g, "T10CAS") != null;
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "grupaEtykiet").Text = "CASDOCH";
                Okna.Kontrolka<TextBox>(dm, "kodFunkcjiEtykiet").Text = "T11CAS";
                Okna.Kontrolka<TextBox>(dm, "nzFunkcjiEtykiet").Text = "Dochody majątkowe";
                Okna.Kontrolka<TextBox>(dm, "typFunkcji").Text = "O";
                Okna.Kontrolka<TextBox>(dm, "funkcjaObrotySalda").Text = "ObrMA";
                Klik(dm, "btnOK");
            }, dm =>
            {
                // In edit mode the key code is read-only, so only other fields such as precision
                // can change.
                Assert.False(Okna.Kontrolka<TextBox>(dm, "kodFunkcjiEtykiet").Enabled);
                Okna.Kontrolka<TextBox>(dm, "precyzja").Text = "0";
                Klik(dm, "btnOK");
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal("Dochody bieżące", nazwa);
            Assert.False(poUsunieciu);
            // OperZaloz shows the creator was recorded as the logged-in ADMIN; all edited fields
            // and precision 0 must match in one row.
            Assert.Equal(1, Ile("select count(*) from FKEtykietyFunkcjeWyk where KodFunkcjiEtykiet='T11CAS' and GrupaEtykiet='CASDOCH'" +
                " and NzFunkcjiEtykiet='Dochody majątkowe' and TypFunkcji='O' and FunkcjaObrotySalda='ObrMA' and Precyzja=0 and OperZaloz='ADMIN'"));
            Assert.Equal(0, Ile("select count(*) from FKEtykietyFunkcjeWyk where KodFunkcjiEtykiet='T10CAS'"));
            bd.PolBezW("delete from FKEtykietyFunkcjeWyk where KodFunkcjiEtykiet in ('T10CAS', 'T11CAS')");
        }
    }
}
