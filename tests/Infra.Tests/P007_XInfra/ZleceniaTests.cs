/*
 * Drives four XInfra dictionary windows end to end. Each test opens a window by its menu title
 * through Srodowisko.Uruchom and presses its buttons in the first lambda. The remaining lambdas
 * answer, in listed order, the dialogs and confirmations those presses open. Results are checked
 * with SQL counts and values. Most tests end by deleting what they added and asserting it is gone.
 */
using System.Windows.Forms;
using Xunit;
using static Infra.Tests.P007_XInfra.Pomoc;

namespace Infra.Tests.P007_XInfra
{
    public class ZleceniaTests
    {
        /// <summary>
        /// Sets SelectedValue rather than the shown text of the combo box found by name, so wartosc
        /// must be a value from the combo's value member.
        /// </summary>
        static void Wybierz(Form f, string pole, string wartosc) => Okna.Kontrolka<ComboBox>(f, pole).SelectedValue = wartosc;

        [Fact]
        public void Struktura_symbolu_z_czlonami()
        {
            // Windows after the form, in order: the new definition dialog, two member dialogs
            // opened by btnCzlonDodaj, the edit dialog, and Yes to the delete confirmation.
            Srodowisko.Uruchom("Definicja struktur symobli", f =>
            {
                Klik(f, "btnDodaj");
                Assert.Equal(2, Ile("select count(*) from XStruSymbCzl where Tablica = 'EMKAIM'"));
                Wiersz(f, "Tablica", "EMKAIM");
                Klik(f, "btnZmien");
                Assert.Equal("Indeksy", Str("select OpisDef from XStruSymb where Tablica = 'EMKAIM'"));
                Wiersz(f, "Tablica", "EMKAIM");
                Klik(f, "btnUsun");
                Assert.Equal(0, Ile("select count(*) from XStruSymbCzl where Tablica = 'EMKAIM'"));
                f.Close();
            },
            d =>
            {
                Wybierz(d, "tablica", "EMKAIM"); Wpisz(d, "dlugKol", "7"); Wpisz(d, "iloCzl", "2");
                // Total length 7 with two members. The first member dialog shows 5. After it is
                // set to 3 with separator '/', the second dialog shows 3, so the second default
                // depends on what the first dialog saved.
                Klik(d, "btnCzlonDodaj"); Klik(d, "btnCzlonDodaj"); Klik(d, "btnOK");
            },
            c => { Assert.Equal("5", Okna.Kontrolka<Control>(c, "dlCzl").Text); Wpisz(c, "dlCzl", "3"); Wpisz(c, "znakRozdz", "/"); Klik(c, "btnOK"); },
            c => { Assert.Equal("3", Okna.Kontrolka<Control>(c, "dlCzl").Text); Klik(c, "btnOK"); },
            d => { Wpisz(d, "opisDef", "Indeksy"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes));
        }

        [Fact]
        public void Slownik_zlecen_usuwa_zlecenie_z_wykonawca()
        {
            // Windows in order: add Z/2, rename it, the executor dialog with the symbol locked,
            // Yes to deleting Z/2, OK to the window shown after that, add Z/3, and Yes to deleting
            // Z/3.
            Srodowisko.Uruchom("Słownik zleceń", f =>
            {
                // Rows.Find needs values for both primary key columns of the grid's table.
                Assert.Equal("Remont hali", Tabela(f).Rows.Find(new object[] { 1, "Z/1" })["NzZlec"]);
                Klik(f, "btnDodaj");
                Wiersz(f, "SyZlec", "Z/2");
                Klik(f, "btnZmien");
                Assert.Equal("Malowanie biura", Str("select NzZlec from XSZlec where SyZlec = 'Z/2'"));
                Wiersz(f, "SyZlec", "Z/2");
                Klik(f, "btnWykonawca");
                Wiersz(f, "SyZlec", "Z/2");
                Klik(f, "btnUsun");
                // The sum is 2, one executor row plus the order itself, so an order with an
                // executor survives the confirmed delete. Z/3 below has no executor and is
                // removed.
                Assert.Equal(2, Ile("select count(*) from XSZlecWyk where SyZlec = 'Z/2'") + Ile("select count(*) from XSZlec where SyZlec = 'Z/2'"));
                Klik(f, "btnDodaj");
                Wiersz(f, "SyZlec", "Z/3");
                Klik(f, "btnUsun");
                Assert.Equal(0, Ile("select count(*) from XSZlec where SyZlec = 'Z/3'"));
                f.Close();
            },
            d => { Wpisz(d, "syZlec", "Z/2"); Wpisz(d, "nzZlec", "Malowanie"); Klik(d, "btnOK"); },
            d => { Wpisz(d, "nzZlec", "Malowanie biura"); Klik(d, "btnOK"); },
            d => { Assert.False(Okna.Kontrolka<Control>(d, "syZlec").Enabled); Wybierz(d, "syStan", "K02"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes),
            Okna.Odpowiedz(DialogResult.OK),
            d => { Wpisz(d, "syZlec", "Z/3"); Wpisz(d, "nzZlec", "Sprzątanie"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes));
        }

        [Fact]
        public void Wykonawcy_zlecen_zamykaja_zlecenie_najpozniejsza_data()
        {
            // Windows in order: new executor K02 for Z/1, closing date 2030-06-20 for K02,
            // 2030-06-10 for K01, and Yes to deleting K02.
            Srodowisko.Uruchom("Wykonawcy zleceń produkcyjnych", f =>
            {
                Klik(f, "btnDodaj");
                Wiersz(f, "SyStan", "K02");
                Klik(f, "btnZmien");
                // K01 has no date yet, so the order's DzZam stays null although K02 is dated.
                Assert.Null(Str("select DzZam from XSZlec where SyZlec = 'Z/1'"));
                Wiersz(f, "SyStan", "K01");
                Klik(f, "btnZmien");
                // Both executors are dated, and the order takes the later one: 20 June over 10
                // June.
                Assert.Equal(1, Ile("select count(*) from XSZlec where SyZlec = 'Z/1' and DzZam = '2030-06-20'"));
                Wiersz(f, "SyStan", "K02");
                Klik(f, "btnUsun");
                // With K02 removed, K01's 10 June is the latest date left.
                Assert.Equal(1, Ile("select count(*) from XSZlec where SyZlec = 'Z/1' and DzZam = '2030-06-10'"));
                f.Close();
            },
            d => { Wybierz(d, "syZlec", "Z/1"); Wybierz(d, "syStan", "K02"); Klik(d, "btnOK"); },
            d => { Wpisz(d, "dzZam", "2030-06-20"); Klik(d, "btnOK"); },
            d => { Wpisz(d, "dzZam", "2030-06-10"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes));
        }
    

        [Fact]
        public void Modele_struktur_organizacyjnych()
        {
            // Windows in order: new model for NKP, the segment list (one row added, then closed),
            // the segment dialog opened from it with SSG, the rename dialog, and Yes to the
            // delete.
            Srodowisko.Uruchom("Wykaz wszystkich struktur organizacyjnych", f =>
            {
                Assert.Contains("Firma", f.Text);
                Klik(f, "btnDodaj");
                // One add writes three rows sharing NrDef: the list entry, its module NKP and its
                // segment SSG.
                Assert.Equal(1, Ile("select count(*) from XSOWykaz w join XSOUser u on u.NrDef = w.NrDef join XSODef d on d.NrDef = w.NrDef where w.Nazwa = 'Struktura kadrowa' and u.SymbolModulu = 'NKP' and d.SySlow = 'SSG'"));
                // The new NrDef, read through Ile, must be among the numbers the controller
                // returns for NKP with segment SSG.
                Assert.Contains(Ile("select NrDef from XSOWykaz where Nazwa = 'Struktura kadrowa'"), new Infra.XInfra.CntrlXSOWykaz(Srodowisko.Upr, Infra.XInfra.CntrlXOkresy.DajOkresFirmy()).DajNumeryDefinicjiDlaModeliZSegmentami("NKP", 1, "SSG"));
                int nr = Ile("select NrDef from XSOWykaz where Nazwa = 'Struktura kadrowa'");
                Wiersz(f, "NrDef", nr);
                Klik(f, "btnZmien");
                Assert.Equal("Struktura płacowa", Str("select Nazwa from XSOWykaz where NrDef = " + nr));
                Wiersz(f, "NrDef", nr);
                Klik(f, "btnUsun");
                // The delete removes the model from all three tables.
                Assert.Equal(0, Ile("select count(*) from XSOWykaz where NrDef = " + nr) + Ile("select count(*) from XSOUser where NrDef = " + nr) + Ile("select count(*) from XSODef where NrDef = " + nr));
                f.Close();
            },
            d => { Wpisz(d, "nazwa", "Struktura kadrowa"); Wybierz(d, "symbolModulu", "NKP"); Klik(d, "btnOK"); },
            s => { Klik(s, "btnDodaj"); Assert.Equal(1, Tabela(s).Rows.Count); s.Close(); },
            s => { Wybierz(s, "sySlow", "SSG"); Klik(s, "btnOK"); },
            m => { Wpisz(m, "nazwa", "Struktura płacowa"); Klik(m, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes));
        }
    }
}
