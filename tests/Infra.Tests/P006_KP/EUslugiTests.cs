/*
 * Tests importing leave requests from the e-services server and sending decisions back to it,
 * using one SerwerEUslugi per test process. The server is created lazily on first use, and its
 * address is written to the EUSLUGI_ADRES parameter before any test imports. Requests are queued
 * on the server with DodajWniosek and imported by running the import window. The tests then check
 * the resulting KPAbsenc rows and the server's per-request status and messages. Requests start on
 * a Monday some weeks ahead, so the working-day counts do not depend on the weekday of today.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infra.KP.Dziedzinowa;
using Stubs.EUslugi;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>Wnioski urlopowe z e-usługi (006): pobranie z serwera (stand-in stubs/EUslugi) i akceptacja</summary>
    public class EUslugiTests
    {
        // jeden serwer dla wszystkich testów: numery wniosków nie powtarzają się w bazie
        // na wolnym porcie (testy mogą iść równolegle w kilku procesach); parametr EUSLUGI_ADRES wskazuje na niego
        static readonly Lazy<SerwerEUslugi> jedenSerwer = new Lazy<SerwerEUslugi>(() =>
        {
            // Port 0 leaves the choice of a free port to the system, and the temp folder name is
            // unique for each process.
            SerwerEUslugi s = new SerwerEUslugi(Path.Combine(Path.GetTempPath(), "euslugi-" + Guid.NewGuid().ToString("N")), 0);
            s.Start();
            Srodowisko.Upr.DajDostepBd().PolBezW("update KPParGlob set TekstParam=@0 where OkresO=0 and SyParam='EUSLUGI_ADRES'", s.Adres, System.Data.DbType.AnsiString, s.Adres.Length);
            return s;
        });
        /// <summary>
        /// Every instance shares the same server, so requests from different tests build up on it.
        /// </summary>
        readonly SerwerEUslugi serwer = jedenSerwer.Value;

        public EUslugiTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        /// <summary>
        /// Days to the next Monday are (8 − DayOfWeek) % 7, with 0 turned into 7 so that today is
        /// never chosen; on a Wednesday (3) that gives 5, and each requested week adds 7.
        /// </summary>
        static DateTime Poniedzialek(int tygodni) => DateTime.Today.AddDays(7 * tygodni + ((8 - (int)DateTime.Today.DayOfWeek) % 7 == 0 ? 7 : (8 - (int)DateTime.Today.DayOfWeek) % 7));

        // komunikat o powodzeniu: tytuł okna "Imoprt wniosków o urlop"
        static void Pobierz() => Srodowisko.Uruchom("Pobieranie wniosków urlopowych z serwera e-usługi",
            Okna.Odpowiedz(DialogResult.Yes), f => { Assert.Equal("Imoprt wniosków o urlop", f.Text); f.Close(); });

        [Fact]
        public void PobieraPoprawnyWniosekIOdrzucaBledne()
        {
            DateTime od = Poniedzialek(5);
            // od to od + 7 is 8 calendar days, of which 6 are working days as asserted below:
            // Monday to Friday plus the next Monday.
            string dobry = serwer.DodajWniosek(1, "1", "UP/1", "UW", od, od.AddDays(7), "wypoczynek");
            string zlyKod = serwer.DodajWniosek(1, "1", "UP/1", "ZC", od.AddDays(14), od.AddDays(15));
            string poUmowie = serwer.DodajWniosek(2, "1", "UP/2", "UW", new DateTime(DateTime.Today.Year + 1, 3, 1), new DateTime(DateTime.Today.Year + 1, 3, 2));
            // This request lies inside the first one's range, so it collides with the UW absence
            // once that absence has been saved by the same import.
            string kolizja = serwer.DodajWniosek(1, "1", "UP/1", "UZ", od.AddDays(2), od.AddDays(2));
            Pobierz();

            KPAbsenc a = KPAbsenc.DajObiektDokumentu("EU", dobry);
            // wniosekAkceptacja stays null after the import, because acceptance is a separate
            // step.
            Assert.Equal(new object[] { 1, "UW", od, od.AddDays(7), 8m, 6m, 'P', null }, new object[] { a.nrEwid, a.kodAbsencji, a.dataOd, a.dataDo, a.dniKalend, a.dniRobocze, a.podstDodat, a.wniosekAkceptacja });
            Assert.Equal("P", serwer.Status(dobry));
            // Rejected requests get status B and no absence, while the accepted import gets P.
            Assert.Equal(new[] { "B", "B", "B" }, new[] { zlyKod, poUmowie, kolizja }.Select(serwer.Status));
            Assert.Null(KPAbsenc.DajObiektDokumentu("EU", kolizja));
            string[] listy = serwer.Listy().Select(l => (string)l).ToArray();
            Assert.Contains(listy, l => l.Contains("ZC nie jest kodem urlopu"));
            Assert.Contains(listy, l => l.Contains("wykracza poza okres umowy UP/2"));
            Assert.Contains(listy, l => l.Contains("koliduje z absencją UW"));

            // ponowne pobranie: nic nowego do pobrania
            Pobierz();
            // The count is still one, so a second import does not duplicate a request that was
            // already imported.
            Assert.Equal(1, Srodowisko.Upr.DajDostepBd().PolDajInt("select count(*) from KPAbsenc where SyDokumentu='EU' and NrDokumentu=@0", dobry, System.Data.DbType.AnsiString, dobry.Length));
        }

        [Fact]
        public void AkceptacjaIOdrzucenieWnioskuTrafiaDoEUslugi()
        {
            DateTime od = Poniedzialek(10);
            string w1 = serwer.DodajWniosek(1, "1", "UP/1", "UW", od, od.AddDays(1));
            string w2 = serwer.DodajWniosek(1, "1", "UP/1", "UZ", od.AddDays(7), od.AddDays(7));
            Pobierz();
            Srodowisko.Uruchom("Akceptacja lub odrzucenie wniosków urlopowych pobranych z serwera e-usługi", f =>
            {
                DataGridView grid = Okna.Kontrolka<DataGridView>(f, "grid");
                DataGridViewRow Wiersz(string nr) => grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["NrDokumentu"].Value.ToString() == nr);
                grid.CurrentCell = Wiersz(w1).Cells["NrDokumentu"];
                // The current cell chooses the request that the button acts on.
                Okna.Kontrolka<Button>(f, "btnAkceptuj").PerformClick();
                grid.CurrentCell = Wiersz(w2).Cells["NrDokumentu"];
                Okna.Kontrolka<Button>(f, "btnOdrzuc").PerformClick();
                // Both handled requests leave the list of pending requests.
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => new[] { w1, w2 }.Contains(r.Cells["NrDokumentu"].Value.ToString()));
                f.Close();
            });
            KPAbsenc a1 = KPAbsenc.DajObiektDokumentu("EU", w1), a2 = KPAbsenc.DajObiektDokumentu("EU", w2);
            // Accepted means T with operator ADMIN and no cancellation; rejected means N with the
            // absence marked cancelled, and the server then shows A and O.
            Assert.Equal(new object[] { 'T', "ADMIN", null }, new object[] { a1.wniosekAkceptacja, a1.wniosekOperAkcept, a1.anulowanie });
            Assert.Equal(new object[] { 'N', true }, new object[] { a2.wniosekAkceptacja, a2.anulowanie });
            Assert.Equal(new[] { "A", "O" }, new[] { serwer.Status(w1), serwer.Status(w2) });
        }

        [Fact]
        public void BrakSerweraKonczyImportKomunikatemBledu()
        {
            Bazy.DostepBd baza = Srodowisko.Upr.DajDostepBd();
            string adres = serwer.Adres;
            // Points the parameter at an address where no server answers, so the import fails; the
            // finally block restores the shared server's address for the other tests.
            baza.PolBezW("update KPParGlob set TekstParam='http://127.0.0.1:9/' where OkresO=0 and SyParam='EUSLUGI_ADRES'");
            try
            {
                // The error text is read from the message window with EZLATests.Komunikat.
                Srodowisko.Uruchom("Pobieranie wniosków urlopowych z serwera e-usługi", Okna.Odpowiedz(DialogResult.Yes),
                    f => { Assert.Equal("Błąd", f.Text); Assert.Contains("Wystąpił błąd podczas importu wniosków o urlop", EZLATests.Komunikat(f)); f.Close(); });
            }
            finally
            {
                baza.PolBezW("update KPParGlob set TekstParam=@0 where OkresO=0 and SyParam='EUSLUGI_ADRES'", adres, System.Data.DbType.AnsiString, adres.Length);
            }
        }
    }
}
