/*
 * Drives the error report window through Srodowisko.Uruchom and reads the alerts it lists for one
 * employee from its grid. The first test seeds a contract with missing data that ends in five
 * days. It then checks the alert texts and the date stamped in XWersjaDb. The second test seeds
 * history rows with no calendar or job size, and clicks btnPopraw twice to open the history
 * editor. Each editor handler corresponds to one click, in order, as the assertions on poPierwszej
 * show. The handlers edit rows with simulated mouse and keyboard events, and the test checks the
 * saved KPKHP rows and that the related alerts are gone after the second run.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infra.Formy;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>Raport błędów (006): weryfikacja danych kadrowych i jej widok</summary>
    public class AlertyTests
    {
        /// <summary>
        /// Every test instance stops at once unless the shared environment is logged in as ADMIN.
        /// </summary>
        public AlertyTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();

        /// <summary>
        /// Only rows after the fixed header rows are scanned, from Rows.Fixed to the end; the
        /// comment text is returned only for rows whose NrEwid matches, so alerts for other
        /// employees are ignored.
        /// </summary>
        static string[] Komentarze(Form f, int nrEwid)
        {
            InfraFlexGrid g = Okna.Kontrolka<InfraFlexGrid>(f, "grid");
            return Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed).Where(r => (int)g[r, "NrEwid"] == nrEwid).Select(r => (string)g[r, "Komentarz256"]).ToArray();
        }

        [Fact]
        public void RaportBledowWykrywaBrakiWUmowieIKoniecUmowy()
        {
            Baza.PolBezW("insert into XKOP (SySlow, NrEwid, Nazwisko, Imie1, DataUrodz, Plec) values ('XKP', 3, 'Wiśniewski', 'Piotr', @0, 'M')", new DateTime(1970, 1, 1), DbType.DateTime, 8);
            // The contract ends five days from today, which yields the 'Termin umowy upływa za 5
            // dni' alert. No KPKHP rows are inserted, so there is no calendar or job size either.
            Baza.PolBezW("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd, DataUmowyDo) values (3, '1', 'UP/3', 'P', '02', @0, @1)",
                DateTime.Today.AddDays(-300), DbType.DateTime, 8, DateTime.Today.AddDays(5), DbType.DateTime, 8);
            string[] alerty = null;
            // The alerts are copied out inside the handler, while the report form is still open,
            // and only then is the form closed.
            Srodowisko.Uruchom("Raport błędów", Okna.Odpowiedz(DialogResult.Yes), f =>
            {
                alerty = Komentarze(f, 3);
                f.Close();
            });
            Assert.Contains(alerty, a => a.StartsWith("Niekompletne dane w umowie:UP/3"));
            Assert.Contains("Brak wskazania kalendarza lub etatu w umowie o pracę", alerty);
            Assert.Contains("Brak limitu urlopu do umowy o pracę w roku " + DateTime.Today.Year, alerty);
            Assert.Contains("Termin umowy upływa za 5 dni", alerty);
            Assert.Contains("Brak kodu ubezpieczenia ZUS", alerty);
            // Running the report stamps today's date on the KPALERT row of XWersjaDb.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(Baza.PolDajDT_DA("select DataAktual from XWersjaDb where Symbol='KPALERT'").Rows[0][0]));
        }
    
        /// <summary>Naciśnięcie klawisza w siatce (jej KeyDown, jak z klawiatury)</summary>
        static void Klawisz(DataGridView g, Keys klawisz) =>
            typeof(DataGridView).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new KeyEventArgs(klawisz) });

        /// <summary>Kliknięcie nagłówka wiersza siatki (zaznacza cały wiersz)</summary>
        static void KliknijNaglowek(DataGridView g, int wiersz)
        {
            // The point is 3 pixels from the left edge and 3 below the top of the row, inside the
            // row header, so the grid selects the whole row as a header click does.
            var e = new MouseEventArgs(MouseButtons.Left, 1, 3, g.GetRowDisplayRectangle(wiersz, false).Y + 3, 0);
            // Down then up, as in a real click; both handlers are protected, so they are reached
            // through reflection.
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(DataGridView).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { e });
        }

        /// <summary>Wpisuje wartości w kolejne komórki od podanej, przechodząc Tabem (ostatnia zostaje w edycji)</summary>
        static void Wpisz(DataGridView g, int wiersz, string kolumna, params string[] wartosci)
        {
            // Setting CurrentCell first puts the first value into the named column; the later
            // values follow the grid's Tab order.
            g.CurrentCell = g.Rows[wiersz].Cells[kolumna];
            for (int i = 0; i < wartosci.Length; i++)
            {
                // A Tab before every value except the first commits the previous edit and moves
                // on, so the last value stays uncommitted in the editor.
                if (i > 0) Klawisz(g, Keys.Tab);
                // EditingControl exists only once editing has begun, so BeginEdit must come before
                // Text is set.
                g.BeginEdit(true);
                g.EditingControl.Text = wartosci[i];
            }
        }

        /// <summary>
        /// Uses the current culture's short date pattern, the same form in which the grid shows
        /// dates and the test parses them back.
        /// </summary>
        static string Data(DateTime d) => d.ToString("d");

        /// <summary>Wiersz siatki edycji z zapisem o danym typie zmiany</summary>
        static int Wiersz(DataGridView g, string typZmiany) => g.Rows.Cast<DataGridViewRow>().First(w => !w.IsNewRow && (string)w.Cells["TypZmiany"].Value == typZmiany).Index;

        /// <summary>
        /// History rows for employee 4, ordered by change date; the assertions compare them in this
        /// order.
        /// </summary>
        static DataTable Zmiany() => Baza.PolDajDT_DA("select DataZmiany, TypZmiany, KodUmowy, Kalendarz, Etat from KPKHP where NrEwid = 4 order by DataZmiany");

        [Fact]
        public void PoprawienieUmowyUsuwaJejBledyZRaportu()
        {
            // Four dates going back a year, half a year, a quarter and a month. The seeded history
            // uses rok, pol and miesiac, and kwartal is used for the row added in the editor.
            DateTime rok = DateTime.Today.AddYears(-1), pol = DateTime.Today.AddMonths(-6), kwartal = DateTime.Today.AddMonths(-3), miesiac = DateTime.Today.AddMonths(-1);
            Baza.PolBezW("insert into XKOP (SySlow, NrEwid, Nazwisko, Imie1, DataUrodz, Plec) values ('XKP', 4, 'Zieliński', 'Adam', @0, 'M')", new DateTime(1975, 3, 3), DbType.DateTime, 8);
            Baza.PolBezW("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd) values (4, '1', 'UP/4', 'P', '01', @0)", rok, DbType.DateTime, 8);
            // umowa i aneks bez kalendarza i etatu, między nimi zmiana spoza sprawdzania (do usunięcia)
            foreach (var z in new[] { Tuple.Create(rok, "U"), Tuple.Create(pol, "Z"), Tuple.Create(miesiac, "A") })
                Baza.PolBezW("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, KodUmowy, Zaklad, Komorka, StanowPr, SysWynagr, MiejsceWypl, MiejscePracy) " +
                    "values (4, '1', 'UP/4', @0, @1, @2, '01', 'Z1', 'K1', 'S1', 'W1', 'M1', 'P1')", z.Item1, DbType.DateTime, 8, z.Item2, DbType.AnsiString, 1, rok, DbType.DateTime, 8);
            string[] posrednie = null, po = null;
            string[][] pokazane = null;
            DataTable poPierwszej = null;
            Srodowisko.Uruchom("Raport błędów", Okna.Odpowiedz(DialogResult.Yes), f =>
            {
                InfraFlexGrid g = Okna.Kontrolka<InfraFlexGrid>(f, "grid");
                // The contract alert row for employee 4 is the one with NrProcedury 1. It is
                // recomputed before each click rather than stored, so it follows the current grid
                // content.
                Func<int> umowa = () => Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed).First(r => (int)g[r, "NrEwid"] == 4 && (int)g[r, "NrProcedury"] == 1);
                g.Row = umowa();
                // This opens the first editor. After it closes, the alerts and the KPKHP rows are
                // captured as the intermediate state.
                Okna.Kontrolka<Button>(f, "btnPopraw").PerformClick();
                posrednie = Komentarze(f, 4);
                poPierwszej = Zmiany();
                g.Row = umowa();
                Okna.Kontrolka<Button>(f, "btnPopraw").PerformClick();
                po = Komentarze(f, 4);
                f.Close();
            }, edycja =>
            {
                // usunięcie zmiany spoza sprawdzania, dopisanie nowej przez wiersz nowy siatki (Delete na nim nic nie usuwa),
                // kalendarz wpisany w zapis umowy (jeszcze w edycji przy zapisie)
                DataGridView g = Okna.Kontrolka<DataGridView>(edycja, "grid");
                // Selects the 'Z' row through its header, and Delete then removes it.
                KliknijNaglowek(g, Wiersz(g, "Z"));
                Klawisz(g, Keys.Delete);
                // Adds a row dated kwartal through the grid's new-row line, filling columns from
                // DataZmiany on in Tab order; the last two values, 2 and X2, end up in Kalendarz
                // and Etat, as the later assertions show.
                Wpisz(g, g.NewRowIndex, "DataZmiany", Data(kwartal), "Z", Data(rok), "01", "Z1", "K1", "S1", "W1", "M1", "P1", "2", "X2");
                // NewRowIndex now points past the row just typed, so this click and Delete target
                // the empty line and must leave the added row in place.
                KliknijNaglowek(g, g.NewRowIndex);
                Klawisz(g, Keys.Delete);
                // The calendar of the U row is still in edit when Save is clicked, so the save has
                // to pick up an uncommitted cell.
                Wpisz(g, Wiersz(g, "U"), "Kalendarz", "1");
                Okna.Kontrolka<Button>(edycja, "btnZapisz").PerformClick();
                edycja.Close();
            }, edycja =>
            {
                // zapisane wiersze pokazane znowu; umowa i aneks uzupełnione
                DataGridView g = Okna.Kontrolka<DataGridView>(edycja, "grid");
                pokazane = g.Rows.Cast<DataGridViewRow>().Where(w => !w.IsNewRow)
                    .Select(w => new[] { "DataZmiany", "TypZmiany", "Kalendarz", "Etat" }.Select(c => w.Cells[c].FormattedValue.ToString()).ToArray()).OrderBy(w => DateTime.Parse(w[0])).ToArray();
                // The second editor fills the remaining gaps: Etat for U, then for A calendar 1
                // followed by Etat X1 through Tab.
                Wpisz(g, Wiersz(g, "U"), "Etat", "X1");
                Wpisz(g, Wiersz(g, "A"), "Kalendarz", "1", "X1");
                Okna.Kontrolka<Button>(edycja, "btnZapisz").PerformClick();
                edycja.Close();
            });
            // After the first save the Z row at pol is gone and the new row at kwartal is present,
            // giving three rows.
            Assert.Equal(new[] { rok, kwartal, miesiac }, poPierwszej.Rows.Cast<DataRow>().Select(r => (DateTime)r["DataZmiany"]));
            // U now has calendar 1 but no Etat, the added Z row has 2 and X2, and A still has 0
            // and an empty Etat, so the contract is still incomplete.
            Assert.Equal(new object[] { "U", 1, "", "Z", 2, "X2", "A", 0, "" }, poPierwszej.Rows.Cast<DataRow>().SelectMany(r => new[] { r["TypZmiany"], r["Kalendarz"], r["Etat"] }));
            Assert.Contains("Brak wskazania kalendarza lub etatu w umowie o pracę", posrednie);
            Assert.Equal(new[] { new[] { Data(rok), "U", "1", "" }, new[] { Data(kwartal), "Z", "2", "X2" }, new[] { Data(miesiac), "A", "0", "" } }, pokazane);
            Assert.Equal(new object[] { "U", 1, "X1", "Z", 2, "X2", "A", 1, "X1" }, Zmiany().Rows.Cast<DataRow>().SelectMany(r => new[] { r["TypZmiany"], r["Kalendarz"], r["Etat"] }));
            Assert.DoesNotContain(po, a => a.StartsWith("Niekompletne dane"));
            Assert.DoesNotContain("Brak wskazania kalendarza lub etatu w umowie o pracę", po);
            // The ZUS code alert remains, because none of the edits touch it.
            Assert.Contains("Brak kodu ubezpieczenia ZUS", po);
        }
    }
}
