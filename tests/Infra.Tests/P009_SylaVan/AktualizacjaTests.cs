/*
 * Calls the database update plugin through its contract interface against the shared test
 * database. The first test drops the version table so the plugin starts from version 0.0.0. It
 * then runs the update twice, checking that the second run only reports the current version, and
 * loads installation data without changing the user count. The second test points the connection
 * at a database name that does not exist and expects the failure wrapped in an
 * ApplicationException.
 */
using System;
using Infra.Narzedzia;
using InfraAktualizacjaContracts;
using Xunit;

namespace Infra.Tests.P009
{
    /// <summary>Wtyczka aktualizacji bazy (009) wywołana przez kontrakt, jak robi to program aktualizujący</summary>
    public class AktualizacjaTests
    {
        readonly IAktualizacjaSystemu wtyczka = new SylaVan.AktualizacjaSystemu();

        [Fact]
        public void AktualizujeStruktureDoWersjiWtyczkiIWpisujeDaneInstalacyjne()
        {
            string polaczenie = Srodowisko.Baza().ConnectionString;
            var baza = Srodowisko.Baza();
            // Without the version table the database reads as version 0.0.0, which forces a full
            // structure update.
            baza.PolBezW("drop table if exists XWersjaBazy");
            // Counted before installation data is loaded, to show that loading adds no duplicate
            // users.
            int uzytkownicy = baza.PolDajInt("select count(*) from XUzytkownicy");

            wtyczka.AktualizujBaze(polaczenie);
            Version wersja = wtyczka.DajWersjeBazy();
            // The database records only major and minor, so the plugin's version is compared with
            // its build number set to 0.
            Assert.Equal(new Version(wersja.Major, wersja.Minor, 0), AnalizaBazySql.DajWersjeBazy(baza));
            Assert.StartsWith("Zmieniono strukturę bazy z wersji 0.0.0", ZmianaStruktur.ostatniKomunikat);

            wtyczka.AktualizujBaze(polaczenie);
            Assert.StartsWith("Struktura bazy w wersji", ZmianaStruktur.ostatniKomunikat);

            wtyczka.WczytajDaneInstalacyjne(polaczenie);
            Assert.Equal(uzytkownicy, baza.PolDajInt("select count(*) from XUzytkownicy"));
            Assert.StartsWith("Zapisano dane instalacyjne", DaneInstalacyjne.ostatniKomunikat);
        }

        [Fact]
        public void NieudanaZmianaStrukturDajeBladZKomunikatem()
        {
            // Prefixing the database name makes the connection fail; the name must show up in the
            // message.
            string zlaBaza = Srodowisko.Baza().ConnectionString.Replace("Database=", "Database=brak_");
            var ex = Assert.Throws<ApplicationException>(() => wtyczka.AktualizujBaze(zlaBaza));
            Assert.StartsWith("Wystąpił błąd przy zmianie struktur bazy danych:", ex.Message);
            Assert.Contains("brak_", ex.Message);
        }
    }
}
