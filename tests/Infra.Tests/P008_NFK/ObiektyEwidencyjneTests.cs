/*
 * Drives the evidence-objects window, opened from the menu of the "Wykaz rejestrów" window,
 * against the real database. The constructor seeds one XNagObEw header keyed by Slownik and one
 * XTPKOpis account keyed by Konto in the company period. Each test hands Srodowisko.Uruchom one
 * action per window it expects to appear. The actions click through the embedded tab forms,
 * reaching private fields and handlers by reflection where the forms expose nothing. Assertions
 * then count FKObEw and XNagObEwJez rows with SQL. Dispose deletes every row keyed by the two
 * constants, so a test starts and ends on the same data.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Okno obiektów ewidencyjnych okresu (z okna rejestrów): dołączenie słownika analityk z planu kont do okresu z jego atrybutami,
    /// konta planu z analityką obiektu, usunięcie obiektu z okresu
    /// </summary>
    public class ObiektyEwidencyjneTests : IDisposable
    {
        /// <summary>
        /// Key of every row the tests create or delete; it is always bound with length 10, matching
        /// the SySlow parameters.
        /// </summary>
        const string Slownik = "TOBEWR";
        /// <summary>
        /// Account key of the seeded XTPKOpis row, bound with length 20; the accounts-tab assertion
        /// counts grid rows showing it.
        /// </summary>
        const string Konto = "TOBEW-1";
        /// <summary>
        /// Instance fields are evaluated again for each test, since xUnit builds a new class
        /// instance per test method.
        /// </summary>
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        /// <summary>
        /// Period that the FKObEw inserts and every count made by Ile are limited to.
        /// </summary>
        readonly int okresO = CntrlXOkresy.DajOkresFirmy().okresO;

        public ObiektyEwidencyjneTests()
        {
            // Clears rows left by an interrupted earlier run, so the inserts below do not collide
            // with them and the counts start from zero.
            Dispose();
            baza.PolBezW("insert into XNagObEw (SySlow, NzSlow, Kategoria, KonstrukcjaWykazu) values (@0, 'Analityki testowe', 'R', 'P')", Slownik, DbType.String, 10);
            // The account is seeded at level 1 in the same period that FKObEw rows are read from.
            baza.PolBezW("insert into XTPKOpis (OkresO, Poziom, SySlow, Konto, NzKonta) values (@0, 1, 'KONTR', @1, 'Konto testowe obiektów')",
                okresO, DbType.Int32, 4, Konto, DbType.String, 20);
        }

        public void Dispose()
        {
            // Rows that reference the Slownik key are removed before its XNagObEw header.
            baza.PolBezW("delete from FKObEw where SySlow=@0", Slownik, DbType.String, 10);
            baza.PolBezW("delete from XNagObEw where SySlow=@0", Slownik, DbType.String, 10);
            baza.PolBezW("delete from XTPKOpis where Konto=@0", Konto, DbType.String, 20);
            baza.PolBezW("delete from XNagObEwJez where SySlow=@0", Slownik, DbType.String, 10);
        }

        /// <summary>
        /// Reads a non-public instance field by name; an unknown name makes GetField return null,
        /// so the GetValue call throws, and a wrong T fails the cast.
        /// </summary>
        static T Pole<T>(object o, string nazwa) =>
            (T)o.GetType().GetField(nazwa, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(o);

        /// <summary>Wpisuje tekst do edytora komórki zakładki i opuszcza go (zapis następuje przy wyjściu z edytora)</summary>
        static void Wpisz(Form zakladka, string tekst)
        {
            // Setting Text alone saves nothing, because the tab saves in its Leave handler.
            Control edytor = Pole<Control>(zakladka, "txtKomentarz");
            edytor.Text = tekst;
            // Invokes that private handler directly, with the editor as sender, in place of focus
            // leaving the editor.
            zakladka.GetType().GetMethod("txtKomentarz_Leave", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(zakladka, new object[] { edytor, EventArgs.Empty });
        }

        /// <summary>
        /// The condition is appended as raw SQL, so it must begin with " and"; an empty string
        /// counts all rows of the test dictionary in the period.
        /// </summary>
        int Ile(string warunek) => baza.PolDajInt("select count(*) from FKObEw where OkresO=@0 and SySlow=@1" + warunek, okresO, DbType.Int32, 4, Slownik, DbType.String, 10);

        /// <summary>
        /// Flattens the menu depth first, with each item before its drop-down children, so an item
        /// nested at any depth can be found by its Name.
        /// </summary>
        static System.Collections.Generic.IEnumerable<ToolStripItem> Pozycje(ToolStripItemCollection pozycje) =>
            pozycje.Cast<ToolStripItem>().SelectMany(p => new[] { p }.Concat(p is ToolStripMenuItem m ? Pozycje(m.DropDownItems) : Enumerable.Empty<ToolStripItem>()));

        /// <summary>
        /// Tab contents are Forms embedded as child controls; Find searches all descendants, and
        /// Single throws when no Form or more than one has that name.
        /// </summary>
        static Form Zakladka(Form okno, string nazwa) => (Form)okno.Controls.Find(nazwa, true).Single(c => c is Form);

        [Fact]
        public void DolaczenieSlownikaDoOkresuKontaUsuniecie()
        {
            // The -1 and false starting values make the final assertions fail if the window step
            // never ran.
            Form rejestry = null;
            int kontaObiektu = -1;
            bool naLiscie = false;
            Srodowisko.Uruchom("Wykaz rejestrów", f =>
            {
                rejestry = f;
                // Opening the objects window makes Uruchom pass that window to the next action.
                Pozycje(Okna.Kontrolka<MenuStrip>(f, "menuStrip1").Items).Single(p => p.Name == "obiektyEwidencyjneFKToolStripMenuItem1").PerformClick();
            }, z =>
            {
                Form wyk = Zakladka(z, "FrmFkObEwWyk");
                // Attaching goes through the selection window and the attributes window handled by
                // the later actions, before this click returns.
                Okna.Kontrolka<Button>(wyk, "btnAktualizacja").PerformClick();
                // Exactly one row must carry the entered attributes; for example, "A, B" typed
                // into txtZespoly is expected back as 'A,B', and numPoziom 3 as Poziom=3.
                Assert.Equal(1, Ile(" and FormatAnal='2' and Poziom=3 and WgZespolu='A,B' and not CzyZnakiRozdz"));
                InfraFlexGrid g = Okna.Kontrolka<InfraFlexGrid>(wyk, "dgMain");
                g._UstawNaWierszu("SySlow", Slownik);
                // Confirms that the grid landed on the test row, because the removal below acts on
                // the current row.
                naLiscie = g[g.Row, "SySlow"].ToString() == Slownik;
                // The confirmation this raises is answered Yes by the last action, so afterwards
                // no FKObEw row may remain.
                Okna.Kontrolka<Button>(wyk, "btnUsun").PerformClick();

                InfraFlexGrid konta = Okna.Kontrolka<InfraFlexGrid>(Zakladka(z, "FrmFkObEwKonta"), "dgMain");
                // Only data rows are scanned: with Fixed=1 and Count=4, rows 1 to 3 are checked.
                kontaObiektu = Enumerable.Range(konta.Rows.Fixed, konta.Rows.Count - konta.Rows.Fixed).Count(i => konta[i, "Konta"].ToString() == Konto);
                // The child window closes before the register window, so that Uruchom can return.
                z.Close();
                rejestry.Close();
            }, wybor =>
            {
                DataGridView g = Okna.Kontrolka<DataGridView>(wybor, "grid");
                // Single throws if the test dictionary is missing from the list or listed twice.
                g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["SySlow"].Value.ToString() == Slownik).Cells["SySlow"];
                Okna.Kontrolka<Button>(wybor, "btnWybierz").PerformClick();
            }, atrybuty =>
            {
                // Typed with a space after the comma; the count above expects it stored as 'A,B'.
                Okna.Kontrolka<TextBox>(atrybuty, "txtZespoly").Text = "A, B";
                Okna.Kontrolka<RadioButton>(atrybuty, "rbDoPoziomu").Checked = true;
                Okna.Kontrolka<NumericUpDown>(atrybuty, "numPoziom").Value = 3;
                Okna.Kontrolka<Button>(atrybuty, "btnOK").PerformClick();
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.True(naLiscie);
            Assert.Equal(0, Ile(""));
            Assert.Equal(1, kontaObiektu);
        }

        /// <summary>Obiekt słownika w okresie, potem okno obiektów z menu okna rejestrów: krok na jego zakładkach, dalej okna, które krok otwiera</summary>
        void NaZakladkachObiektu(Action<Form> krok, params Action<Form>[] dalej)
        {
            // Puts the object in the period directly, so these tests cover only the tabs and not
            // the attach flow.
            baza.PolBezW("insert into FKObEw (OkresO, SySlow, Oper, DataCzas) values (@0, @1, 'TEST', now())", okresO, DbType.Int32, 4, Slownik, DbType.String, 10);
            Form rejestry = null;
            // The two fixed actions come first and dalej is appended after them, so windows opened
            // by krok are handled by dalej in order.
            Srodowisko.Uruchom("Wykaz rejestrów", new Action<Form>[] { f =>
            {
                rejestry = f;
                Pozycje(Okna.Kontrolka<MenuStrip>(f, "menuStrip1").Items).Single(p => p.Name == "obiektyEwidencyjneFKToolStripMenuItem1").PerformClick();
            }, z =>
            {
                // The finally block closes both windows even when krok throws; the exception still
                // propagates and fails the test instead of leaving windows open.
                try
                {
                    krok(z);
                }
                finally
                {
                    z.Close();
                    rejestry.Close();
                }
            } }.Concat(dalej).ToArray());
        }

        [Fact]
        public void KomentarzObiektu()
        {
            NaZakladkachObiektu(z =>
            {
                // Selects the test object first, so the comment tab edits that object's row.
                Okna.Kontrolka<InfraFlexGrid>(Zakladka(z, "FrmFkObEwWyk"), "dgMain")._UstawNaWierszu("SySlow", Slownik);
                Wpisz(Zakladka(z, "FrmFkObEwKom"), "Komentarz testu obiektów");
            });
            // The comment must be stored on the object's FKObEw row, in the Komentarz512 column.
            Assert.Equal(1, Ile(" and Komentarz512='Komentarz testu obiektów'"));
        }

        /// <summary>Zakładka tłumaczeń: nazwa obiektu w języku EN zapisana przy wyjściu z edytora i na wydruku zakładki w tym języku</summary>
        [Fact]
        public void TlumaczenieNazwyIWydrukWJezyku()
        {
            string[] naWydruku = null;
            NaZakladkachObiektu(z =>
            {
                Form jez = Zakladka(z, "FrmFkObEwJez");
                // The language form sits in a TabPage of the "zakladki" control, so its Parent is
                // the page to select.
                Okna.Kontrolka<TabControl>(z, "zakladki").SelectedTab = (TabPage)jez.Parent;
                // A ToolStripComboBox is a ToolStrip item and not a Control, so Controls.Find
                // cannot reach it; it is read through reflection instead.
                Pole<ToolStripComboBox>(jez, "cmbJezyki").SelectedItem = "EN";
                Okna.Kontrolka<InfraFlexGrid>(jez, "dgMain")._UstawNaWierszu("SySlow", Slownik);
                Wpisz(jez, "Test analytics");
                // The print window that opens is handled by the next action.
                Okna.Kontrolka<Button>(jez, "btnDrukuj").PerformClick();
            }, wydruk =>
            {
                // Keeps only rows for the test dictionary, each formatted as "NzSlow|NzSlowJez";
                // exactly one row is expected.
                naWydruku = Okna.Kontrolka<DataGridView>(wydruk, "grid").Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row)
                    .Where(r => r["SySlow"].ToString() == Slownik).Select(r => r["NzSlow"] + "|" + r["NzSlowJez"]).ToArray();
                wydruk.Close();
            });
            // The translation is saved in XNagObEwJez under SyJezyka 'EN' when the editor is left.
            Assert.Equal("Test analytics", baza.PolDajStr("select NzSlowJez from XNagObEwJez where SySlow=@0 and SyJezyka='EN'", Slownik, DbType.String, 10));
            Assert.Equal(new[] { "Analityki testowe|Test analytics" }, naWydruku);
        }

        /// <summary>
        /// Wydruk wykazu obiektów (zakładka wykazu) w języku wybranym w oknie wydruku: okno wydruku pyta o język, wybrany EN -
        /// obiekt z nazwą zapisaną w tym języku
        /// </summary>
        [Fact]
        public void WydrukWykazuWJezykuZOknaWydruku()
        {
            // The translation is inserted directly, so only the print path is exercised; Dispose
            // removes it.
            baza.PolBezW("insert into XNagObEwJez (SyJezyka, SySlow, NzSlowJez) values ('EN', @0, 'Test analytics')", Slownik, DbType.String, 10);
            string[] naWydruku = null;
            // The print button first opens a language window, handled by the first of the
            // following actions, and then the print window.
            NaZakladkachObiektu(z => Okna.Kontrolka<Button>(Zakladka(z, "FrmFkObEwWyk"), "btnDrukuj").PerformClick(), jezyk =>
            {
                Okna.Kontrolka<ComboBox>(jezyk, "cmbJezyk").SelectedValue = "EN";
                Okna.Kontrolka<Button>(jezyk, "btnOK").PerformClick();
            }, wydruk =>
            {
                naWydruku = Okna.Kontrolka<DataGridView>(wydruk, "grid").Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row)
                    .Where(r => r["SySlow"].ToString() == Slownik).Select(r => r["NzSlow"] + "|" + r["NzSlowJez"]).ToArray();
                wydruk.Close();
            });
            Assert.Equal(new[] { "Analityki testowe|Test analytics" }, naWydruku);
        }
    }
}
