/*
 * Runs the ledger's register screens through their menu entries and checks the database after each
 * step. Each test passes Srodowisko.Uruchom a callback for the main form, then one callback for
 * each dialog it opens, in the order they appear. The order is add, change, and a Yes answer to
 * the delete question, and the main callback presses the buttons that open these dialogs. Rows are
 * picked by a column value with Wskaz. The counts read with Ile show that what a test adds, it
 * also removes.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>Rejestry NFK z menu: wykazy rejestrów i kas, konta rejestrów, dokumenty kasy; opisy do dekretacji</summary>
    public class RejestryTests
    {
        /// <summary>
        /// Runs a scalar SQL count through the current user's database access. Symbols are pasted
        /// into the text, so they must not contain quotes.
        /// </summary>
        static int Ile(string sql) => Srodowisko.Upr.DajDostepBd().PolDajInt(sql);

        /// <summary>
        /// Single throws when no row or more than one row holds the value, and a null cell fails on
        /// ToString. Setting CurrentCell is what makes the next Zmien or Usun act on that row.
        /// </summary>
        static void Wskaz(DataGridView g, string kolumna, string wartosc) =>
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[kolumna].Value.ToString() == wartosc).Cells[kolumna];

        /// <summary>
        /// PerformClick raises the button's Click as if the user pressed it, so the dialog
        /// callbacks run inside this call.
        /// </summary>
        static void Klik(Form f, string przycisk) => Okna.Kontrolka<Button>(f, przycisk).PerformClick();

        /// <summary>Wykaz rejestrów (wszystkich albo kas): dopisanie rejestru z numeracją miesięczną, zmiana, usunięcie</summary>
        [Theory]
        [InlineData("Wykaz rejestrów", "RJ01")]
        [InlineData("Wykaz kas - rejestrów kasowych", "KA02")]
        public void WykazRejestrow(string funkcja, string symbol)
        {
            // Filled inside the form callback and checked only after the window has closed.
            int przed = 0, po = 0;
            Srodowisko.Uruchom(funkcja, f =>
            {
                DataGridView g = Okna.Kontrolka<DataGridView>(f, "grid");
                przed = g.Rows.Count;
                Klik(f, "btnDodaj");
                po = g.Rows.Count;
                // The add dialog must have stored monthly numbering (M) with numbering kind A.
                Assert.Equal(1, Ile("select count(*) from FKRejestry where SyRejestru='" + symbol + "' and JakOkresNum='M' and JakNumeracja='A'"));
                Assert.Equal(13, Ile("select count(*) from FKStosNumDok where KluczNumeracji='" + symbol + "' and GrupaDok='DOW'"));
                Wskaz(g, "SyRejestru", symbol);
                Klik(f, "btnZmien");
                Assert.Equal(1, Ile("select count(*) from FKRejestry where SyRejestru='" + symbol + "' and NzRejestru='Kasa zmieniona'"));
                // zakładka osadza okno, które wczytuje wspólny DataSet w swoim Load, gdy się pokaże: po obsłużeniu zdarzeń okna
                Okna.Kontrolka<TabControl>(f, "tabControl1").SelectedIndex = 1;
                Application.DoEvents();
                Assert.True(Okna.Kontrolka<DataGridView>(f, "gridMaster").Rows.Count >= 2);
                // The test switches back to the first tab and pumps events so that grid g is the
                // active list again before a row is picked in it.
                Okna.Kontrolka<TabControl>(f, "tabControl1").SelectedIndex = 0;
                Application.DoEvents();
                // The row is picked again by symbol rather than by index, because the tab round
                // trip may have moved the current cell.
                Wskaz(g, "SyRejestru", symbol);
                Klik(f, "btnUsun");
                f.Close();
            }, dm =>
            {
                // The same values are typed for both theory cases, so the cash register kind KA is
                // used even when the list of all registers is open.
                Okna.Kontrolka<TextBox>(dm, "txtSyRejestru").Text = symbol;
                Okna.Kontrolka<TextBox>(dm, "txtNazwa").Text = "Kasa pomocnicza";
                Okna.Kontrolka<ComboBox>(dm, "cmbRdRejestru").SelectedValue = "KA";
                Okna.Kontrolka<ComboBox>(dm, "cmbJakOkresNum").SelectedValue = "M";
                // These asserts show that KA and M exist in the combo lists. A value the list
                // lacks would not become the SelectedValue.
                Assert.Equal("KA", Okna.Kontrolka<ComboBox>(dm, "cmbRdRejestru").SelectedValue);
                Assert.Equal("M", Okna.Kontrolka<ComboBox>(dm, "cmbJakOkresNum").SelectedValue);
                Klik(dm, "btnOk");
                Assert.Equal(DialogResult.OK, dm.DialogResult);
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtNazwa").Text = "Kasa zmieniona";
                Klik(dm, "btnOk");
            }, Okna.Odpowiedz(DialogResult.Yes));
            // The list must already hold a register, and adding one must show exactly one more
            // row.
            Assert.True(przed >= 1);
            Assert.Equal(przed + 1, po);
            // After the Yes answer, neither the register nor its numbering rows may remain.
            Assert.Equal(0, Ile("select count(*) from FKRejestry where SyRejestru='" + symbol + "'"));
            Assert.Equal(0, Ile("select count(*) from FKStosNumDok where KluczNumeracji='" + symbol + "'"));
        }

        /// <summary>Konto rejestru: przypisanie, zmiana, usunięcie relacji</summary>
        [Theory]
        [InlineData("Relacja Rejestr - Konto")]
        [InlineData("Konta kasy")]
        public void KontaRejestrow(string funkcja)
        {
            // Works on register KA01: it links account 101, changes it to 101-1 and deletes the
            // link. The row is picked again before each button because the grid is refilled in
            // between.
            Srodowisko.Uruchom(funkcja, f =>
            {
                DataGridView g = Okna.Kontrolka<DataGridView>(f, "grid");
                Wskaz(g, "SyRejestru", "KA01");
                Klik(f, "btnDodaj");
                Assert.Equal(1, Ile("select count(*) from FKRejestryKonta where SyRejestru='KA01' and Konto='101'"));
                Wskaz(g, "SyRejestru", "KA01");
                Klik(f, "btnZmien");
                Assert.Equal(1, Ile("select count(*) from FKRejestryKonta where SyRejestru='KA01' and Konto='101-1'"));
                Wskaz(g, "SyRejestru", "KA01");
                Klik(f, "btnUsun");
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtKonto").Text = "101";
                Klik(dm, "btnOk");
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtKonto").Text = "101-1";
                Klik(dm, "btnOk");
            }, Okna.Odpowiedz(DialogResult.Yes));
            // Zero rows remain only if KA01 had no account linked before the test.
            Assert.Equal(0, Ile("select count(*) from FKRejestryKonta where SyRejestru='KA01'"));
        }

        /// <summary>Rodzaje raportów kasowych: dokumenty kasy KA01 - KW dopisany, KP usunięty</summary>
        [Fact]
        public void RodzajeRaportowKasowych()
        {
            Srodowisko.Uruchom("Rodzaje raportów kasowych", f =>
            {
                Wskaz(Okna.Kontrolka<DataGridView>(f, "gridMaster"), "SyRejestru", "KA01");
                // KA01 starts with one document type.
                Assert.Equal(1, Okna.Kontrolka<DataGridView>(f, "gridDetail").Rows.Count);
                Klik(f, "btnPowiazania");
                // One type added (KW) and one removed (KP) leave the detail count at one.
                Assert.Equal(1, Okna.Kontrolka<DataGridView>(f, "gridDetail").Rows.Count);
                Klik(f, "btnZamknij");
            }, dm =>
            {
                // SelectedValue selects by value in each list, so KW must be available and KP must
                // already be chosen for KA01.
                ListBox dostepne = Okna.Kontrolka<ListBox>(dm, "lstDostepne"), wybrane = Okna.Kontrolka<ListBox>(dm, "lstWybrane");
                dostepne.SelectedValue = "KW";
                Klik(dm, "btnDodaj");
                wybrane.SelectedValue = "KP";
                Klik(dm, "btnUsun");
                Klik(dm, "btnOk");
            });
            Assert.Equal(1, Ile("select count(*) from FKRejestryDokumenty where SyRejestru='KA01' and SyDokumentu='KW'"));
            Assert.Equal(0, Ile("select count(*) from FKRejestryDokumenty where SyRejestru='KA01' and SyDokumentu='KP'"));
        }

        /// <summary>
        /// Adds a description for register KA01, renames it, and deletes it.
        /// </summary>
        [Fact]
        public void OpisyDoDekretacji()
        {
            int przed = 0, po = 0;
            Srodowisko.Uruchom("Opisy do dekretacji", f =>
            {
                DataGridView g = Okna.Kontrolka<DataGridView>(f, "grid");
                przed = g.Rows.Count;
                Klik(f, "btnDodaj");
                po = g.Rows.Count;
                Wskaz(g, "OpisTresc", "Opis testowy");
                Klik(f, "btnZmien");
                Wskaz(g, "OpisTresc", "Opis zmieniony");
                Klik(f, "btnUsun");
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<Infra.Formy.InfraCombo>(dm, "cmbRejestr").SelectedValue = "KA01";
                Okna.Kontrolka<Infra.Formy.InfraTextBox>(dm, "txtTresc").Text = "Opis testowy";
                Okna.Kontrolka<CheckBox>(dm, "chkDowod").Checked = true;
                Klik(dm, "btnOK");
            }, dm =>
            {
                Okna.Kontrolka<Infra.Formy.InfraTextBox>(dm, "txtTresc").Text = "Opis zmieniony";
                Klik(dm, "btnOK");
            }, Okna.Odpowiedz(DialogResult.Yes));
            // Exactly one description must exist before the add.
            Assert.Equal(1, przed);
            Assert.Equal(przed + 1, po);
            // The pattern 'Opis %y' matches both "Opis testowy" and "Opis zmieniony", so neither
            // text may remain after the delete.
            Assert.Equal(0, Ile("select count(*) from FKOpisyDekrety where OpisTresc like 'Opis %y'"));
        }
    }
}
