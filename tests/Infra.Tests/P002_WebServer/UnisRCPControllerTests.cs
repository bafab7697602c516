/*
 * Tests the UnisRCP controller over real HTTP. One employee (99201) is seeded with a contract, a
 * leave limit and three absences. DATA_RCP is set to the start of the current year and KATALOG_RCP
 * to a fresh temporary folder. Login JSON is then posted to four actions. Wrong passwords must
 * return -1 or false and create no folder. The right password must write four CSV files, whose
 * lines for this employee are compared exactly, plus one export log row. The finally block removes
 * the rows and restores both parameters.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Xunit;

namespace Infra.Tests.P002
{
    /// <summary>
    /// Kontroler UnisRCP przez HTTP z uruchomionego serwera: z dobrym loginem eksportuje do katalogu KATALOG_RCP
    /// pracowników, limity urlopów, absencje od DATA_RCP i anulowane absencje z danych kadrowych (006); złe hasło
    /// daje błąd logowania
    /// </summary>
    public class UnisRCPControllerTests
    {
        /// <summary>
        /// Every seeded row and every cleanup delete keys on this number, so it must not belong to
        /// a real employee.
        /// </summary>
        const int NrEwid = 99201;

        static void Sql(string sql) => Srodowisko.Baza().PolBezW(sql);

        /// <summary>
        /// Runs before seeding to clear leftovers of an aborted run, and again in finally.
        /// </summary>
        static void Usun()
        {
            foreach (string t in new[] { "KPAbsenc", "KPLimityAbsPrac", "KPKUPiC", "XKOP" })
                Sql("delete from " + t + " where NrEwid = " + NrEwid);
        }

        [Fact]
        public void EksportDoUnisRCP()
        {
            Assert.NotNull(Srodowisko.Upr);
            int rok = DateTime.Today.Year;
            string katalog = Path.Combine(Path.GetTempPath(), "unisrcp-" + Guid.NewGuid().ToString("N"));
            // Both old values are joined with '|' and split again in finally. Restoring them only
            // works if neither value contains '|'.
            string stareParametry = string.Join("|", new[] { "DATA_RCP", "KATALOG_RCP" }.Select(p => Srodowisko.Baza().PolDajStr("select TekstParam from KPParGlob where OkresO = 0 and SyParam = '" + p + "'")));
            Usun();
            try
            {
                Sql("update KPParGlob set TekstParam = '" + rok + "-01-01' where OkresO = 0 and SyParam = 'DATA_RCP'");
                Sql("update KPParGlob set TekstParam = '" + katalog + "' where OkresO = 0 and SyParam = 'KATALOG_RCP'");
                Sql("insert into XKOP (SySlow, NrEwid, Nazwisko, Imie1, PESEL) values ('XKP', " + NrEwid + ", 'Rcpowski', 'Jan', '80010112345')");
                Sql("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, DataUmowyOd) values (" + NrEwid + ", '1', 'U/RCP', '" + (rok - 1) + "-01-01')");
                Sql("insert into KPLimityAbsPrac (NrEwid, TypUmowy, NrUmowy, KodSkl, DataUprawn) values (" + NrEwid + ", '1', 'U/RCP', 'UW', '" + rok + "-01-01')");
                // Absence 1 ends before DATA_RCP (December of last year). Absence 2 lies inside
                // the export period. Absence 3 is cancelled ('T' with DataAnul). The assertions
                // expect only absence 2 in Absencje.csv and only absence 3 in Anulowane.csv.
                Sql("insert into KPAbsenc (TypUmowy, NrEwid, NrAbsencji, NrUmowy, KodAbsencji, DataOd, DataDo, DniRobocze, Anulowanie, DataAnul) values " +
                    "('1', " + NrEwid + ", 1, 'U/RCP', 'UW', '" + (rok - 1) + "-12-01', '" + (rok - 1) + "-12-02', 2, 'N', null), " +
                    "('1', " + NrEwid + ", 2, 'U/RCP', 'UW', '" + rok + "-01-02', '" + rok + "-01-04', 3, 'N', null), " +
                    "('1', " + NrEwid + ", 3, 'U/RCP', 'UW', '" + rok + "-01-10', '" + rok + "-01-10', 1, 'T', '" + rok + "-01-05')");

                using (var www = new SerwerWWW())
                using (var http = new HttpClient())
                {
                    // Sends the JSON body to the named action and returns the raw response text.
                    // Blocking on Result keeps the test synchronous.
                    Func<string, string, string> post = (akcja, haslo) => http.PostAsync(www.Adres + "UnisRCP/" + akcja,
                        new StringContent("{\"Login\":\"IWS\",\"password\":\"" + haslo + "\"}", Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
                    Assert.Equal("-1", post("Limity", "zle"));
                    Assert.Equal("false", post("Pracownicy", "zle"));
                    // Failed logins must not even create the export folder.
                    Assert.False(Directory.Exists(katalog));

                    Assert.Equal("99", post("Limity", "IWS_PASSWORD_PLACEHOLDER"));
                    Assert.Equal("true", post("Pracownicy", "IWS_PASSWORD_PLACEHOLDER"));
                    Assert.Equal("true", post("Absencje", "IWS_PASSWORD_PLACEHOLDER"));
                    Assert.Equal("true", post("Anulowane", "IWS_PASSWORD_PLACEHOLDER"));
                }

                // Keeps only the lines starting with "99201;", so other employees in the database
                // cannot affect the comparisons.
                Func<string, string[]> moje = plik => File.ReadAllLines(Path.Combine(katalog, plik)).Where(l => l.StartsWith(NrEwid + ";")).ToArray();
                Assert.Equal(new[] { NrEwid + ";Rcpowski;Jan;80010112345;1;U/RCP;" + (rok - 1) + "-01-01;" }, moje("Pracownicy.csv"));
                Assert.Equal(new[] { NrEwid + ";1;U/RCP;UW;" + rok + "-01-01;3" }, moje("LimityUrlop.csv"));
                Assert.Equal(new[] { NrEwid + ";1;U/RCP;2;UW;" + rok + "-01-02;" + rok + "-01-04;3" }, moje("Absencje.csv"));
                Assert.Equal(new[] { NrEwid + ";1;U/RCP;3;UW;" + rok + "-01-10;" + rok + "-01-10;" + rok + "-01-05" }, moje("Anulowane.csv"));
                // The log row is matched on the full path, which is unique through its GUID
                // folder. Exactly one row proves a single Absencje export by operator IWS.
                Assert.Equal(1, Srodowisko.Baza().PolDajInt("select count(*) from RCPEksportLog where Plik = '" + Path.Combine(katalog, "Absencje.csv") + "' and Oper = 'IWS'"));
            }
            finally
            {
                Usun();
                string[] stare = stareParametry.Split('|');
                Sql("update KPParGlob set TekstParam = '" + stare[0] + "' where OkresO = 0 and SyParam = 'DATA_RCP'");
                Sql("update KPParGlob set TekstParam = '" + stare[1] + "' where OkresO = 0 and SyParam = 'KATALOG_RCP'");
            }
        }
    }
}
