/*
 * Exercises the e-ZLA import and disposition functions end to end against the test database. For
 * an import run, a CSV with the expected header is written to a fresh temporary folder, and the
 * global DIR_eZLA parameter is pointed at that folder. The import function is then run through the
 * UI harness, and the rows it leaves in KPImportZLA and KPImportZLAUmowy are checked. The
 * disposition test skips the file step: it inserts those rows itself and drives the form's grids
 * and button to register an absence. The assertions expect person records with NrEwid 1 and 2 and
 * contract UP/1 to already exist.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>e-ZLA (006): import zaświadczeń z plików CSV ZUS i ich rejestracja jako absencji</summary>
    public class EZLATests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this login check runs before each one.
        /// </summary>
        public EZLATests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();
        static int Ile(string sql, string p) => Baza.PolDajInt(sql, p, DbType.AnsiString, p.Length);

        /// <summary>Treść okna komunikatu (MessageBox Mono trzyma ją w polu tekstowym okna)</summary>
        internal static string Komunikat(Form f) => string.Join("|", f.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f)));

        /// <summary>
        /// Only a file with this header is expected to be read: a second CSV with another header
        /// sits in the same folder and is not counted.
        /// </summary>
        const string Naglowek = "Seria,Numer,PESEL,Imię ubezpieczonego,Nazwisko ubezpieczonego,Miejsce ubezpieczenia,Seria i numer paszportu,Data urodzenia,Kod pocztowy,Miejscowość,Ulica,Numer domu,Numer lokalu,Data początku niezdolności,Data końca niezdolności,Data początku pobytu w szpitalu,Data końca pobytu w szpitalu,Wskazanie lekarskie,Kody literowe choroby,Numer statystyczny choroby,Kod pokrewieństwa,Data urodzenia osoby pod opieką,Rodzaj identyfikatora płatnika,Identyfikator płatnika,Nazwa ZOZ,Kod pocztowy ZOZ,Miejscowość ZOZ,Ulica ZOZ,Numer domu ZOZ,Numer lokalu ZOZ,Identyfikator lekarza,Imię lekarza,Nazwisko lekarza,Data wystawienia zaświadczenia,Status zaświadczenia";

        /// <summary>
        /// The incapacity runs 7 days, from od to od+6. The quoted "A,B" keeps its comma inside one
        /// field; the import splits it into Kodch1 'A' and Kodch2 'B'. The doubled quotes unescape
        /// to the clinic name Przychodnia "Zdrowie" checked later.
        /// </summary>
        static string Wiersz(string seria, string pesel, string imie, string nazwisko, DateTime od) =>
            $"{seria},0001,{pesel},{imie},{nazwisko},Firma,,1980-01-01,00-001,Warszawa,Prosta,1,,{od:yyyy-MM-dd},{od.AddDays(6):yyyy-MM-dd},,,1,\"A,B\",J06,,,NIP,1234567890,\"Przychodnia \"\"Zdrowie\"\"\",00-002,Warszawa,Leczna,5,2,12345,Adam,Lekarz,{od:yyyy-MM-dd},Wystawione";

        static string Folder(params string[] wiersze)
        {
            // A new GUID per call gives each run its own folder, so files from earlier runs are
            // never picked up.
            string folder = Path.Combine(Path.GetTempPath(), "ezla-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // UTF8Encoding(true) writes a byte order mark. Rows are joined with CRLF, and a final
            // CRLF follows the last row.
            File.WriteAllText(Path.Combine(folder, "ezla.csv"), Naglowek + "\r\n" + string.Join("\r\n", wiersze) + "\r\n", new UTF8Encoding(true));
            return folder;
        }

        static void Importuj(string folder, int ile)
        {
            // Deleting before inserting leaves exactly one DIR_eZLA value for OkresO 0, even after
            // an earlier run.
            Baza.PolBezW("delete from KPParGlob where OkresO=0 and SyParam='DIR_eZLA'");
            Baza.PolBezW("insert into KPParGlob (OkresO, SyParam, TekstParam) values (0, 'DIR_eZLA', @0)", folder, DbType.AnsiString, folder.Length);
            // The callback receives the form shown when the function ends. The expected count of
            // added rows must appear in its message text.
            Srodowisko.Uruchom("e-ZLA - Import zwolnień lekarskich z ZUS", f => { Assert.Equal("Koniec funkcji", f.Text); Assert.Contains("dopisanych pozycji: " + ile, Komunikat(f)); f.Close(); });
        }

        [Fact]
        public void ImportujeZaswiadczeniaIRozpoznajeOsoby()
        {
            DateTime od = new DateTime(DateTime.Today.Year, 2, 3);
            // Row ZA carries a PESEL that maps to person 1. ZB's PESEL matches nobody and must end
            // with NrBledu 1. ZC's Replace changes only ZC's own birth date, so that row can match
            // person 2 on name and birth date despite the different letter case.
            string folder = Folder(Wiersz("ZA", "80010112345", "Jan", "Kowalski", od), Wiersz("ZB", "99999999999", "Ktoś", "Obcy", od), Wiersz("ZC", "11111111111", "ANNA", "nowak", od).Replace(",1980-01-01,", ",1985-05-05,"));
            File.WriteAllText(Path.Combine(folder, "inny.csv"), "Kolumna,Inna\r\n1,2\r\n");
            Importuj(folder, 3);
            // A processed file is renamed with an _OK suffix, not copied, so the original name
            // disappears.
            Assert.True(File.Exists(Path.Combine(folder, "ezla.csv_OK")));
            Assert.False(File.Exists(Path.Combine(folder, "ezla.csv")));
            Assert.Equal(1, Ile("select count(*) from KPImportZLA where Seria='ZA' and NrEwid=1 and Kodch1='A' and Kodch2='B' and PrzychNazwa=@0", "Przychodnia \"Zdrowie\""));
            Assert.Equal(1, Ile("select count(*) from KPImportZLA where Seria=@0 and NrEwid is null and NrBledu=1", "ZB"));
            // bez zgodnego PESEL: po imieniu, nazwisku i dacie urodzenia
            Assert.Equal(1, Ile("select count(*) from KPImportZLA where Seria=@0 and NrEwid=2", "ZC"));
        }

        [Fact]
        public void ImportPrzypisujeUmoweOPrace()
        {
            // A single row for person 1 must import without an error and create one link to
            // contract UP/1. NrAbsencji stays null until the certificate is disposed.
            Importuj(Folder(Wiersz("ZD", "80010112345", "Jan", "Kowalski", new DateTime(DateTime.Today.Year, 3, 2))), 1);
            Assert.Equal(1, Ile("select count(*) from KPImportZLA where Seria=@0 and NrBledu is null", "ZD"));
            Assert.Equal(1, Ile("select count(*) from KPImportZLAUmowy where Seria='ZD' and TypUmowy='1' and NrUmowy=@0 and PodstDodat='P' and NrAbsencji is null", "UP/1"));
        }

        [Fact]
        public void DysponowanieRejestrujeAbsencjeZaswiadczenia()
        {
            DateTime od = new DateTime(DateTime.Today.Year, 4, 6);
            // The certificate is inserted directly with NrEwid already set, so the test does not
            // depend on the import's matching.
            Baza.PolBezW("insert into KPImportZLA (Seria, Numer, Pesel, Imie, Nazwisko, OdDnia, DoDnia, Kodch1, NrEwid) values ('ZE', '0001', '80010112345', 'Jan', 'Kowalski', @0, @1, 'A', 1)",
                od, DbType.DateTime, 8, od.AddDays(6), DbType.DateTime, 8);
            Baza.PolBezW("insert into KPImportZLAUmowy (Seria, Numer, Pesel, NrUmowy, TypUmowy, PodstDodat, Zakonczona) values ('ZE', '0001', '80010112345', @0, '1', 'P', true)", "UP/1", DbType.AnsiString, 4);
            int przed = 0, po = 0;
            Srodowisko.Uruchom("e-ZLA - Dysponowanie zwolnień lekarskich z ZUS", f =>
            {
                DataGridView g = Okna.Kontrolka<DataGridView>(f, "gridZLA");
                przed = g.Rows.Count;
                // Making a ZE cell current loads that certificate's contracts into gridUmowy,
                // which must then show exactly one row.
                g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Seria"].Value == "ZE").Cells["Seria"];
                Assert.Equal(1, Okna.Kontrolka<DataGridView>(f, "gridUmowy").Rows.Count);
                Okna.Kontrolka<ComboBox>(f, "cmbKodAbsencji").SelectedValue = "ZC";
                Okna.Kontrolka<Button>(f, "btnZarejestruj").PerformClick();
                po = g.Rows.Count;
                f.Close();
            });
            // A registered certificate drops out of gridZLA, so the grid shrinks by exactly one
            // row.
            Assert.Equal(przed - 1, po);
            // DniKalend 7 is od to od+6 inclusive. The join also proves that registration wrote
            // the new absence number back into the contract link row.
            Assert.Equal(1, Ile("select count(*) from KPAbsenc A join KPImportZLAUmowy U on U.NrAbsencji=A.NrAbsencji and A.NrEwid=1 and A.TypUmowy=U.TypUmowy where U.Seria='ZE' and A.KodAbsencji='ZC' and A.SyDokumentu=@0 and A.DniKalend=7", "ZLA"));
        }
    }
}
