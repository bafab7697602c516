/*
 * UI tests drive each NFK dictionary window through add, edit and delete, then check the outcome
 * in the database. For every window, Srodowisko.Uruchom gets a menu function name and a callback
 * that works the main grid form. The handlers after that callback are matched, in order, to the
 * windows the clicks open: the new-entry dialog, the edit dialog, then the answer to the delete
 * confirmation. Counts are written to captured locals inside the callbacks and asserted after
 * Uruchom returns. Each test removes its own rows, and the final SQL count checks that nothing is
 * left behind.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>Słowniki NFK z menu: lista, dopisanie, zmiana i usunięcie pozycji</summary>
    public class SlownikiNFKTests
    {
        /// <summary>
        /// Runs a scalar SQL query and returns the integer result. The tests use it with count(*)
        /// to check database state directly, without relying on what the grid shows.
        /// </summary>
        static int Ile(string sql) => Srodowisko.Upr.DajDostepBd().PolDajInt(sql);

        /// <summary>
        /// Every dictionary form is expected to hold its grid in a control named "grid".
        /// </summary>
        static DataGridView Siatka(Form f) => Okna.Kontrolka<DataGridView>(f, "grid");

        /// <summary>Ustawia siatkę na wierszu, którego kolumna ma podaną wartość</summary>
        static void Wskaz(Form f, string kolumna, object wartosc)
        {
            DataGridView g = Siatka(f);
            // Single throws when no row matches or when several do, so a leftover duplicate fails
            // the test at this point. Both sides are compared through ToString, so a numeric cell
            // matches a string argument. A null cell value throws. Setting CurrentCell is what
            // makes the following Zmien or Usun button act on this row.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[kolumna].Value.ToString() == wartosc.ToString()).Cells[kolumna];
        }

        /// <summary>
        /// PerformClick runs the click handler synchronously, so any dialog it opens is handled by
        /// the next queued handler before this call returns.
        /// </summary>
        static void Klik(Form f, string przycisk) => Okna.Kontrolka<Button>(f, przycisk).PerformClick();

        [Fact]
        public void WykazWzorcowTPK()
        {
            // The values are read inside the UI callback but asserted only after Uruchom returns.
            int przed = 0, po = 0;
            Srodowisko.Uruchom("Wykaz wzorców TPK", f =>
            {
                przed = Siatka(f).Rows.Count;
                Klik(f, "btnDodaj");
                po = Siatka(f).Rows.Count;
                Wskaz(f, "NzWzorca", "Wzorzec testowy");
                Klik(f, "btnZmien");
                // The edit dialog changed NzWzorca, so the row is now found by its new name.
                // Looking it up by the old name would make Single throw.
                Wskaz(f, "NzWzorca", "Wzorzec zmieniony");
                Klik(f, "btnUsun");
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtNazwa").Text = "Wzorzec testowy";
                Klik(dm, "btnOk");
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtNazwa").Text = "Wzorzec zmieniony";
                Klik(dm, "btnOk");
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.True(przed >= 1);
            Assert.Equal(przed + 1, po);
            // Checking both names proves that the renamed row was deleted, not just the original
            // one.
            Assert.Equal(0, Ile("select count(*) from FKWykazWzorceTPK where NzWzorca in ('Wzorzec testowy', 'Wzorzec zmieniony')"));
        }

        [Fact]
        public void FormatyNumerowDokumentow()
        {
            int przed = 0, po = 0;
            Srodowisko.Uruchom("Formaty numerów dokumentów", f =>
            {
                przed = Siatka(f).Rows.Count;
                Klik(f, "btnDodaj");
                po = Siatka(f).Rows.Count;
                // The lookup column is the symbol, which the edit leaves unchanged, so both
                // lookups use the same value.
                Wskaz(f, "SyFormatuNum", "XXXXM-999");
                Klik(f, "btnZmien");
                Wskaz(f, "SyFormatuNum", "XXXXM-999");
                Klik(f, "btnUsun");
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<ComboBox>(dm, "cmbGrupaDok").SelectedValue = "DOW";
                Okna.Kontrolka<TextBox>(dm, "txtSymbol").Text = "XXXXM-999";
                Klik(dm, "btnOk");
            }, dm =>
            {
                // Editing must not allow the document group to change.
                Assert.False(Okna.Kontrolka<ComboBox>(dm, "cmbGrupaDok").Enabled);
                Okna.Kontrolka<TextBox>(dm, "txtNazwa").Text = "Rejestr, miesiąc, numer";
                Klik(dm, "btnOk");
                // This runs inside the edit handler right after OK, so the update must already be
                // committed when the dialog's OK handler finishes.
                Assert.Equal(1, Ile("select count(*) from FKFormatyNumDok where SyFormatuNum='XXXXM-999' and NzFormatuNum='Rejestr, miesiąc, numer'"));
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal(przed + 1, po);
            Assert.Equal(0, Ile("select count(*) from FKFormatyNumDok where SyFormatuNum='XXXXM-999'"));
        }

        /// <summary>Grupy etykiet jednego typu (albo wszystkie): dopisana grupa dostaje typ słownika</summary>
        [Theory]
        [InlineData("Generator poleceń księgowań - grupy kwot (PK)", "P", 1)]
        [InlineData("Grupy etykiet (CAS)", "C", 1)]
        [InlineData("Grupy etykiet (wszystkie)", "P", 2)]
        public void GrupyEtykiet(string funkcja, string typ, int grupWBazie)
        {
            int przed = 0, po = 0;
            Srodowisko.Uruchom(funkcja, f =>
            {
                przed = Siatka(f).Rows.Count;
                Klik(f, "btnDodaj");
                po = Siatka(f).Rows.Count;
                // Checked right after adding: the new group must carry the type that belongs to
                // the dictionary it was opened from. The "wszystkie" case expects type P.
                Assert.Equal(1, Ile("select count(*) from FKEtykietyGrupy where GrupaEtykiet='TEST' and TypGrEtykiet='" + typ + "'"));
                Wskaz(f, "GrupaEtykiet", "TEST");
                Klik(f, "btnZmien");
                Assert.Equal(1, Ile("select count(*) from FKEtykietyGrupy where GrupaEtykiet='TEST' and NzGrupy='Grupa zmieniona'"));
                Wskaz(f, "GrupaEtykiet", "TEST");
                Klik(f, "btnUsun");
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtGrupa").Text = "TEST";
                Okna.Kontrolka<TextBox>(dm, "txtNazwa").Text = "Grupa testowa";
                Klik(dm, "btnOk");
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtNazwa").Text = "Grupa zmieniona";
                Klik(dm, "btnOk");
            }, Okna.Odpowiedz(DialogResult.Yes));
            // This is an exact count, so the test depends on seed data. It expects one group in
            // each typed list and two in the list of all groups.
            Assert.Equal(grupWBazie, przed);
            Assert.Equal(przed + 1, po);
            Assert.Equal(0, Ile("select count(*) from FKEtykietyGrupy where GrupaEtykiet='TEST'"));
        }

        [Fact]
        public void RodzajeTransakcjiRozrachunkowych()
        {
            int przed = 0, po = 0;
            Srodowisko.Uruchom("Rodzaje transakcji rozrachunkowych", f =>
            {
                przed = Siatka(f).Rows.Count;
                Klik(f, "btnDodaj");
                po = Siatka(f).Rows.Count;
                // The symbol field becomes read-only when editing, so the row keeps the same key
                // after the change.
                Wskaz(f, "SyRozrachTran", "TT");
                Klik(f, "btnZmien");
                Wskaz(f, "SyRozrachTran", "TT");
                Klik(f, "btnUsun");
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<Infra.Formy.InfraTextBox>(dm, "txtRodzajDokumentu").Text = "TT";
                Okna.Kontrolka<Infra.Formy.InfraTextBox>(dm, "txtNazwa").Text = "Nota testowa";
                Okna.Kontrolka<Infra.Formy.InfraCombo>(dm, "cmbRodzajRozrachunku").SelectedIndex = 0;
                Okna.Kontrolka<Infra.Formy.NumbersTextBox>(dm, "txtIloscDni").Text = "14";
                Klik(dm, "btnOK");
            }, dm =>
            {
                Assert.True(Okna.Kontrolka<Infra.Formy.InfraTextBox>(dm, "txtRodzajDokumentu").ReadOnly);
                // The assertion below expects index 2 to store RozrachTran='R' with RozrachZaplata
                // set. If the combo's item order changes, this breaks.
                Okna.Kontrolka<Infra.Formy.InfraCombo>(dm, "cmbRodzajRozrachunku").SelectedIndex = 2;
                Okna.Kontrolka<Infra.Formy.NumbersTextBox>(dm, "txtIloscDni").Text = "30";
                Klik(dm, "btnOK");
                Assert.Equal(1, Ile("select count(*) from FKRozrachTran where SyRozrachTran='TT' and RozrachTran='R' and RozrachZaplata and DniDoZaplaty=30"));
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal(przed + 1, po);
            Assert.Equal(0, Ile("select count(*) from FKRozrachTran where SyRozrachTran='TT'"));
        }

        [Fact]
        public void WykazProjektowTPK()
        {
            int przed = 0, po = 0;
            Srodowisko.Uruchom("Wykaz projektów TPK", f =>
            {
                przed = Siatka(f).Rows.Count;
                Klik(f, "btnDodaj");
                po = Siatka(f).Rows.Count;
                // Same pattern as the TPK template test: the edit renames the key column used for
                // the lookup.
                Wskaz(f, "NzProjektu", "Projekt testowy");
                Klik(f, "btnZmien");
                Wskaz(f, "NzProjektu", "Projekt zmieniony");
                Klik(f, "btnUsun");
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<Infra.Formy.InfraTextBox>(dm, "txtProjekt").Text = "Projekt testowy";
                Klik(dm, "btnOk");
            }, dm =>
            {
                Okna.Kontrolka<Infra.Formy.InfraTextBox>(dm, "txtProjekt").Text = "Projekt zmieniony";
                Klik(dm, "btnOk");
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal(przed + 1, po);
            Assert.Equal(0, Ile("select count(*) from FKWykazProjektyTPK where NzProjektu in ('Projekt testowy', 'Projekt zmieniony')"));
        }

        [Fact]
        public void RodzajeRejestrow()
        {
            int przed = 0, po = 0;
            Srodowisko.Uruchom("Rodzaje rejestrów", f =>
            {
                przed = Siatka(f).Rows.Count;
                Klik(f, "btnDodaj");
                po = Siatka(f).Rows.Count;
                Wskaz(f, "RdRejestru", "XX");
                Klik(f, "btnZmien");
                Wskaz(f, "RdRejestru", "XX");
                Klik(f, "btnUsun");
                Wskaz(f, "RdRejestru", "KA");
                Klik(f, "btnUsun");
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtRdRejestru").Text = "XX";
                Okna.Kontrolka<TextBox>(dm, "txtNazwa").Text = "Rejestr testowy";
                Okna.Kontrolka<ComboBox>(dm, "cmbRdDziennika").SelectedValue = "Z";
                Klik(dm, "btnOk");
            }, dm =>
            {
                Assert.True(Okna.Kontrolka<TextBox>(dm, "txtRdRejestru").ReadOnly);
                Okna.Kontrolka<TextBox>(dm, "txtNazwa").Text = "Rejestr zmieniony";
                // No database check here, unlike the other edit handlers: the row is written only
                // after this dialog closes.
                Klik(dm, "btnOk");
                // zapis po zamknięciu okna danych
            }, Okna.Odpowiedz(DialogResult.Yes),
            // wpisu instalacyjnego nie można usunąć
            Okna.Odpowiedz(DialogResult.Yes), Okna.Odpowiedz(DialogResult.OK));
            Assert.Equal(przed + 1, po);
            Assert.Equal(0, Ile("select count(*) from FKRejestryRodzaje where RdRejestru='XX'"));
            Assert.Equal(1, Ile("select count(*) from FKRejestryRodzaje where RdRejestru='KA'"));
        }

        [Fact]
        public void ZapiszWartosciInstalacyjne()
        {
            // Running twice shows the operation is idempotent. A second run must not add rows, so
            // the exact counts below would catch duplicates.
            for (int i = 0; i < 2; i++)
                Srodowisko.Uruchom("Zapisz wartości instalacyjne", Okna.Odpowiedz(DialogResult.OK));
            // The expected 6, 3 and 1 are exact counts of installation rows for period 1. They
            // have to match what the function writes.
            Assert.Equal(6, Ile("select count(*) from FKRejestryRodzaje where OkresO=1 and CzyWpisInstalacyjny"));
            Assert.Equal(3, Ile("select count(*) from FKRozrachTran where OkresO=1 and CzyWpisInstalacyjny"));
            Assert.Equal(1, Ile("select count(*) from FKGrupyDok where OkresO=1 and GrupaDok='DOW'"));
        }

        [Fact]
        public void FunkcjeKwalifikacjiVAT()
        {
            int przed = 0, po = 0;
            Srodowisko.Uruchom("Funkcje kwalifikacji podatku VAT", f =>
            {
                przed = Siatka(f).Rows.Count;
                Klik(f, "btnDodaj");
                po = Siatka(f).Rows.Count;
                Wskaz(f, "SyFunKwVat", "TST");
                Klik(f, "btnZmien");
                // Checked inside the form callback after the edit dialog returns, with the VAT
                // kind now B.
                Assert.Equal(1, Ile("select count(*) from FKFunKwVat where SyFunKwVat='TST' and JakiVat='B'"));
                Wskaz(f, "SyFunKwVat", "TST");
                Klik(f, "btnUsun");
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtSymbol").Text = "TST";
                Okna.Kontrolka<TextBox>(dm, "txtNazwa1").Text = "Funkcja testowa";
                Klik(dm, "btnOk");
            }, dm =>
            {
                Okna.Kontrolka<ComboBox>(dm, "cmbJakiVat").SelectedValue = "B";
                Klik(dm, "btnOk");
            }, Okna.Odpowiedz(DialogResult.Yes));
            // An exact count of existing functions, so this also depends on seed data.
            Assert.Equal(2, przed);
            Assert.Equal(przed + 1, po);
            Assert.Equal(0, Ile("select count(*) from FKFunKwVat where SyFunKwVat='TST'"));
        }

        /// <summary>Parametry operatora: pierwszy zapis dopisuje ustawienia, następny je zmienia</summary>
        [Fact]
        public void ParametryOperatora()
        {
            // ODB is saved first and DOST second. Each run opens the window, ticks the checkbox,
            // sets the group and confirms.
            foreach (string grupa in new[] { "ODB", "DOST" })
                Srodowisko.Uruchom("FK - Parametry operatora (wprowadzanie dokumentów)", f =>
                {
                    Okna.Kontrolka<CheckBox>(f, "chkGrupaKth").Checked = true;
                    Okna.Kontrolka<TextBox>(f, "txtGrupaKth").Text = grupa;
                    Klik(f, "btnOk");
                });
            // Exactly one row per login and period means the second save updated the row instead
            // of inserting another.
            Assert.Equal(1, Ile("select count(*) from FKDowUstawieniaOperator where Login='ADMIN' and OkresO=1"));
            // The stored group is DOST, the value from the last run, so the update actually
            // replaced the earlier value.
            Assert.Equal(1, Ile("select count(*) from FKDowUstawieniaOperator where Login='ADMIN' and CzyGrupaKth and GrupaKth='DOST'"));
        }
    }
}
