using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using Infra.Kryptografia;
using Infra.NFK;
using Infra.NFK.Integracje;
using Xunit;

namespace Infra.Tests.P002
{
    /// <summary>
    /// Kontroler RSAquaIntegration przez HTTP z uruchomionego serwera: Sync loguje się jako IWS i przekazuje
    /// nieprzekazane zapłaty z FKRSAquaZaplaty do RSAqua (stand-in biblioteki RS_DLL, dane w pliku wskazanym
    /// w NorreVio.dll.ini); GetPath podaje ścieżkę tego pliku ustawień.
    /// </summary>
    [Collection("RSAqua")]
    public class RSAquaIntegrationControllerTests
    {
        [Fact]
        public void SyncPrzekazujeNieprzekazaneZaplaty()
        {
            Assert.NotNull(Srodowisko.Upr);
            using (var rs = new RSAquaDane("OPERATOR;4;IWS", "KONTRAHENT;9001;PL10105000997603123456789123;50000"))
            {
                const string klucz = "TST-WWW-1";
                Srodowisko.Baza().PolBezW("delete from FKRSAquaZaplaty where FKDekretKlucz = @0", klucz, System.Data.DbType.AnsiString, klucz.Length);
                long lp = FKRSAquaZaplaty.DajNastLpZap();
                new FKRSAquaZaplaty(klucz, 1, lp, 1, 2026, 3, "R1", RSAquaIntegration.StatusRozliczenie, "FV 7|Rozliczenie faktury", 120.50m, 0m,
                    new DateTime(2026, 3, 10), "5001", 7, -99, 9001, false, "KTH", "K001", "ADMIN", DateTime.Now).Dopisz();
                // kontrahent nieznany w RSAqua: zapłata zostaje nieprzekazana z kodem błędu
                new FKRSAquaZaplaty(klucz, 2, lp + 1, 1, 2026, 3, "R2", RSAquaIntegration.StatusRozliczenie, "FV 8|Rozliczenie faktury", 10m, 0m,
                    new DateTime(2026, 3, 10), "5002", 7, -99, 9002, false, "KTH", "K002", "ADMIN", DateTime.Now).Dopisz();

                using (var www = new SerwerWWW())
                using (var http = new HttpClient())
                {
                    Assert.Equal("\"" + rs.Ini.Replace("\\", "\\\\") + "\"", http.GetStringAsync(www.Adres + "RSAquaIntegration/GetPath").Result);
                    Assert.Equal("\"Sync...\"", http.GetStringAsync(www.Adres + "RSAquaIntegration/Sync").Result);
                }

                var przekazana = FKRSAquaZaplaty.DajObiekt(lp);
                Assert.True(przekazana.przekazano);
                string zaplata = File.ReadAllLines(rs.Plik).Single(l => l.StartsWith("ZAPLATA;"));
                Assert.Equal("ZAPLATA;" + przekazana.numer_raportu_id + ";9001;12050;0", string.Join(";", zaplata.Split(';').Take(5)));
                Assert.Equal("5001", zaplata.Split(';')[6]);
                var nieprzekazana = FKRSAquaZaplaty.DajObiekt(lp + 1);
                Assert.False(nieprzekazana.przekazano);
                Assert.Equal(-2, nieprzekazana.numer_raportu_id);
                Srodowisko.Baza().PolBezW("delete from FKRSAquaZaplaty where FKDekretKlucz = @0", klucz, System.Data.DbType.AnsiString, klucz.Length);
            }
        }
    }

    /// <summary>
    /// Dane RSAqua dla testu: plik danych stand-in biblioteki RS_DLL z podanymi wierszami i NorreVio.dll.ini
    /// (słownik kontrahentów, połączenie, ścieżka danych RSAqua) w katalogu ustawień użytkownika
    /// </summary>
    public sealed class RSAquaDane : IDisposable
    {
        readonly string stary = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        public readonly string Plik, Ini;

        public RSAquaDane(params string[] wiersze)
        {
            string katalog = Path.Combine(Path.GetTempPath(), "rsaqua-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            Plik = Path.Combine(katalog, "rsaqua.txt");
            File.WriteAllLines(Plik, wiersze);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", katalog);
            Ini = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NorreVio.dll.ini");
            // klucz, którym integracja odczytuje połączenie z pliku ustawień
            string klucz = (string)typeof(RSAquaIntegration).GetProperty("HiddenText",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            File.WriteAllLines(Ini, new[] { "KTH", CryptoStringHelper.Encrypt(Srodowisko.Baza().ConnectionString, klucz), Plik });
            Wyczysc();
        }

        /// <summary>Integracja trzyma ścieżkę i parametry 30 s w pamięci podręcznej: dane testu czyta od nowa</summary>
        static void Wyczysc()
        {
            foreach (var k in System.Runtime.Caching.MemoryCache.Default.Select(p => p.Key).Where(k => k.StartsWith("RS")).ToList())
                System.Runtime.Caching.MemoryCache.Default.Remove(k);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", stary);
            Wyczysc();
        }
    }
}
