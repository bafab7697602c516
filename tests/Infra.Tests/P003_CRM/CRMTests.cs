/*
 * Drives CRM menu functions through their windows. Covered are the colour-group dictionary,
 * product parameters and their language names, the shop integration window against a local stub
 * shop, and the spreadsheet window. Two validation cases check that invalid data is refused. Each
 * test opens a menu entry through Srodowisko.Uruchom. The first lambda handles the main window and
 * each further lambda handles the next window the clicks open. Values are captured into locals and
 * asserted after the windows close, together with database checks. Every test requires the ADMIN
 * login.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CRM;
using Infra.Formy;
using Stubs.Quavalin;
using Xunit;

namespace Infra.Tests.P003
{
    /// <summary>Funkcje menu modułu CRM (003)</summary>
    public class CRMTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this login check runs before each one.
        /// </summary>
        public CRMTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        static string Str(string sql, params object[] p) => Srodowisko.Upr.DajDostepBd().PolDajStr(sql, p);
        static InfraForm5Buttons Przyciski(Form f) => Okna.Kontrolka<InfraForm5Buttons>(f, "infraForm5Buttons1");
        /// <summary>
        /// Handles a warning message box titled "Uwaga" by confirming it with OK. Tests whose input
        /// must be rejected use it.
        /// </summary>
        static void Ostrzezenie(Form f) { Assert.Equal("Uwaga", f.Text); Okna.Odpowiedz(DialogResult.OK)(f); }

        [Fact]
        public void GrupyKolorowDopisujeZmieniaKoloryIUsuwa()
        {
            int przed = 0, po = 0, poUsunieciu = 0;
            // The handlers follow the clicks in order: main window, add dialog (BtnDopisz),
            // colours window (btnKolory), change dialog (BtnZmien), and the Yes answer to the
            // delete question (BtnUsun).
            Srodowisko.Uruchom("CRM: Słownik grup kolorów", f =>
            {
                InfraFlexGrid dg = Okna.Kontrolka<InfraFlexGrid>(f, "dg");
                przed = dg.Rows.Count;
                Przyciski(f).BtnDopisz.PerformClick();
                po = dg.Rows.Count;
                Okna.Kontrolka<Button>(f, "btnKolory").PerformClick();
                Przyciski(f).BtnZmien.PerformClick();
                Przyciski(f).BtnUsun.PerformClick();
                poUsunieciu = dg.Rows.Count;
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtKod").Text = "TKOL";
                Okna.Kontrolka<TextBox>(dm, "txtNazwa").Text = "Testowa";
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
            }, kolory =>
            {
                DataTable t = (DataTable)Okna.Kontrolka<DataGridView>(kolory, "grid").DataSource;
                // The values go in column order group code, colour code, name. The database check
                // at the end looks for exactly KodGrupy TKOL, Kod RED and Nazwa Czerwony.
                t.Rows.Add("TKOL", "RED", "Czerwony");
                Okna.Kontrolka<Button>(kolory, "btnZapisz").PerformClick();
                kolory.Close();
            }, zmiana =>
            {
                // In the change dialog the code must be read-only; only the name may change.
                Assert.True(Okna.Kontrolka<TextBox>(zmiana, "txtKod").ReadOnly);
                Okna.Kontrolka<TextBox>(zmiana, "txtNazwa").Text = "Zmieniona";
                Okna.Kontrolka<Button>(zmiana, "btnOK").PerformClick();
                Assert.Equal("Zmieniona", CRMGrupyKolorow.DajObiekt("TKOL").nazwa);
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal(przed + 1, po);
            Assert.Equal(przed, poUsunieciu);
            // This runs after the group has been deleted. It shows that deleting a group leaves
            // its colours in CRMKolory.
            Assert.Equal("Czerwony", Str("select Nazwa from CRMKolory where KodGrupy='TKOL' and Kod='RED'"));
            Assert.Null(CRMGrupyKolorow.DajObiekt("TKOL"));
        }

        [Fact]
        public void ParametryProduktowDopisujeZmieniaJezykIUsuwa()
        {
            string grupy = null;
            Srodowisko.Uruchom("CRM: Parametry produktów", f =>
            {
                // The grid's BindingSource wraps a DataTable. Its Kod column lists the product
                // groups offered, joined with commas.
                grupy = string.Join(",", ((DataTable)((BindingSource)Okna.Kontrolka<InfraFlexGrid>(f, "dgGrupy").DataSource).DataSource).Rows.Cast<DataRow>().Select(r => r["Kod"]));
                Przyciski(f).BtnDopisz.PerformClick();
                Przyciski(f).BtnZmien.PerformClick();
                Okna.Kontrolka<Button>(f, "btnJezDopisz").PerformClick();
                Przyciski(f).BtnUsun.PerformClick();
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtKod").Text = "WYS";
                Okna.Kontrolka<TextBox>(dm, "txtNazwa").Text = "Wysokość";
                Okna.Kontrolka<ComboBox>(dm, "cmbTypWartosci").SelectedIndex = 1;
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
            }, zmiana =>
            {
                Assert.Equal("WYS", Okna.Kontrolka<TextBox>(zmiana, "txtKod").Text);
                Okna.Kontrolka<TextBox>(zmiana, "txtNazwa").Text = "Wysokość rolety";
                Okna.Kontrolka<Button>(zmiana, "btnOK").PerformClick();
                Assert.Equal("Wysokość rolety", CRMProduktyPar.DajObiekt("ROLETY", "R1", "WYS").nazwa);
            }, jez =>
            {
                Okna.Kontrolka<TextBox>(jez, "txtJezyk").Text = "EN";
                Okna.Kontrolka<TextBox>(jez, "txtNazwa").Text = "Height";
                Okna.Kontrolka<Button>(jez, "btnOK").PerformClick();
            }, Okna.Odpowiedz(DialogResult.Yes));
            // grupa bez produktów pominięta; produkt z ceną wyliczaną dostaje parametry ceny i waluty
            Assert.Equal("ROLETY", grupy);
            Assert.True(CRMProduktyPar.CzyIstnieje("ROLETY", "R2", "ZZZ_CENA"));
            Assert.Equal("PLN", CRMProduktyPar.DajObiekt("ROLETY", "R2", "ZZZ_WALUTA").wyrazenie);
            // These asserts run after WYS has been deleted. Its EN name survives the deletion, and
            // the other parameter KOLOR of R1 is untouched.
            Assert.Equal("Height", CRMProduktyParJez.DajObiekt("ROLETY", "R1", "WYS", "EN").nazwa);
            Assert.Null(CRMProduktyPar.DajObiekt("ROLETY", "R1", "WYS"));
            Assert.True(CRMProduktyPar.CzyIstnieje("ROLETY", "R1", "KOLOR"));
        }

        /// <summary>Stand-in API sklepu pod adresem z ustawienia QuavalinAdres, z tokenem T0K</summary>
        static SerwerQuavalin UruchomSklep()
        {
            // The port is taken from QuavalinAdres so that the window's base address, checked in
            // PobierzZamowienia, reaches this stub. The stub accepts token T0K and keeps its data
            // in a unique temporary folder.
            var sklep = new SerwerQuavalin(Path.Combine(Path.GetTempPath(), "p003_q_" + Guid.NewGuid().ToString("N")), new Uri(ConfigurationManager.AppSettings["QuavalinAdres"]).Port, "T0K");
            // The stored order is dated 5 March 2024, the same day PobierzZamowienia enters, so
            // that request finds exactly this order.
            sklep.ZapiszZamowienia(new DateTime(2024, 3, 5), "[{\"order_id\":7,\"number\":\"ZAM/7\",\"status\":1,\"total_brutto\":123.45,\"create_date\":\"2024-03-05T10:00:00\",\"items\":[{\"item_id\":1,\"name\":\"Roleta\",\"quantity\":2}]}]");
            sklep.Start();
            return sklep;
        }

        /// <summary>
        /// Returns a main-window handler. It types the token, asks for the orders of that day and
        /// passes the text shown in txtWynik to sprawdz.
        /// </summary>
        static Action<Form> PobierzZamowienia(string token, Action<string> sprawdz) => f =>
        {
            Assert.Equal(ConfigurationManager.AppSettings["QuavalinAdres"], Okna.Kontrolka<TextBox>(f, "txtAdresBazowy").Text);
            Okna.Kontrolka<TextBox>(f, "txtToken").Text = token;
            Okna.Kontrolka<InfraDateEdit>(f, "ideDzienZamowien").Value = new DateTime(2024, 3, 5);
            Okna.Kontrolka<Button>(f, "btnZamowieniaZDnia").PerformClick();
            sprawdz(Okna.Kontrolka<TextBox>(f, "txtWynik").Text);
            f.Close();
        };

        [Fact]
        public void IntegracjaPobieraZamowieniaZDnia()
        {
            using (UruchomSklep())
                Srodowisko.Uruchom("CRM: Integracja", PobierzZamowienia("T0K", wynik =>
                {
                    Assert.Contains("\"number\": \"ZAM/7\"", wynik);
                    Assert.Contains("GetOrdersResponse", wynik);
                }));
        }

        [Fact]
        public void IntegracjaZlyTokenPokazujeBlad()
        {
            // With a wrong token the window also shows a message, answered with OK by the extra
            // handler.
            using (UruchomSklep())
                Srodowisko.Uruchom("CRM: Integracja", PobierzZamowienia("zly", wynik => Assert.DoesNotContain("ZAM/7", wynik)),
                    Okna.Odpowiedz(DialogResult.OK));
        }

        [Fact]
        public void IntegracjaExcelPokazujeTabeleIZapisujeArkusz()
        {
            string plik = null, kody = null;
            int slowniki = 0;
            Srodowisko.Uruchom("CRM: Integracja - Exel", f =>
            {
                InfraFlexGrid grid = Okna.Kontrolka<InfraFlexGrid>(f, "grid");
                Okna.Kontrolka<Button>(f, "btnProduktyPar").PerformClick();
                Assert.False(grid.Cols["Wyrazenie"].Visible);
                // Data rows run from Rows.Fixed to Rows.Count - 1, which skips the fixed header
                // rows. The Kod values are joined with commas.
                kody = string.Join(",", Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Select(r => grid[r, "Kod"]));
                // Excel() returns the path of the file it wrote. The test later checks that this
                // file is not empty.
                plik = grid.Excel();
                Okna.Kontrolka<Button>(f, "btnSlowniki").PerformClick();
                slowniki = grid.Rows.Count - grid.Rows.Fixed;
                foreach (string b in new[] { "btnGrupy", "btnProdukty", "btnWykazSlowmikow" })
                    Okna.Kontrolka<Button>(f, b).PerformClick();
                f.Close();
            });
            Assert.Contains("SZER", kody);
            Assert.Contains("KOLOR", kody);
            Assert.True(new FileInfo(plik).Length > 0);
            // The dictionaries view must list exactly two data rows.
            Assert.Equal(2, slowniki);
        }

        [Fact]
        public void GrupaKolorowOIstniejacymKodzieNieJestDopisywana()
        {
            // The group is added in code first, so adding code TDUP in the dialog is a duplicate.
            // OK must bring the warning; Cancel then closes the dialog.
            new CRMGrupyKolorow("TDUP", "Pierwsza", null, null).Dopisz();
            Srodowisko.Uruchom("CRM: Słownik grup kolorów", f =>
            {
                Przyciski(f).BtnDopisz.PerformClick();
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtKod").Text = "TDUP";
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
                Okna.Kontrolka<Button>(dm, "btnAnuluj").PerformClick();
            }, Ostrzezenie);
            // The first name is kept, so the duplicate overwrote nothing.
            Assert.Equal("Pierwsza", CRMGrupyKolorow.DajObiekt("TDUP").nazwa);
        }

        [Fact]
        public void ParametrZNieliczbowaPrecyzjaNieJestZapisywany()
        {
            Srodowisko.Uruchom("CRM: Parametry produktów", f =>
            {
                Przyciski(f).BtnDopisz.PerformClick();
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<TextBox>(dm, "txtKod").Text = "ZLY";
                // A non-numeric precision must bring the warning, and the parameter must not be
                // saved.
                Okna.Kontrolka<TextBox>(dm, "txtPrecyzja").Text = "dwa";
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
                Okna.Kontrolka<Button>(dm, "btnAnuluj").PerformClick();
            }, Ostrzezenie);
            Assert.False(CRMProduktyPar.CzyIstnieje("ROLETY", "R1", "ZLY"));
        }
    }
}
