/*
 * Adds, modifies and deletes one counterparty in the counterparty dictionary through
 * NorreVioInterop, and checks the database rows after each step. The integration reads its
 * dictionary symbol and encrypted connection string from an ini file in the ApplicationData
 * folder. The test therefore points XDG_CONFIG_HOME at a fresh temp directory and writes the ini
 * file there before creating the interop object. The integration keeps permissions and the
 * dictionary symbol in statics for the whole process, so the finally block resets them and
 * reinitialises the program classes for later tests.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Infra.Kryptografia;
using Infra.XInfra.Integracje;
using NorreVio;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Kontrahenci RSAqua w słowniku kontrahentów: NorreVioInterop (016) woła przez refleksję XInfraIntegration z nfk.dll,
    /// która łączy się z bazą z pliku NorreVio.dll.ini (słownik kontrahentów, połączenie) i zapamiętuje uprawnienia na cały proces
    /// </summary>
    public class XInfraIntegrationTests
    {
        /// <summary>
        /// External id of the test counterparty; RsId + 1 serves as an id that never gets a link.
        /// </summary>
        const long RsId = 970042;
        /// <summary>
        /// Symbol the integration is expected to derive from the id: left-padded with zeros to 20
        /// characters, so 970042 becomes fourteen zeros followed by 970042.
        /// </summary>
        static readonly string SyKth = "970042".PadLeft(20, '0');

        static DataTable Dt(string sql) => Srodowisko.Upr.DajDostepBd().PolDajDT_DA(sql);
        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);

        /// <summary>
        /// Every test in the class fails at construction unless the shared environment is logged in
        /// as ADMIN.
        /// </summary>
        public XInfraIntegrationTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        [Fact]
        public void KontrahentRSAquaDopisanyZmienionyIUsuniety()
        {
            // Both values are saved so the finally block can put them back whatever the
            // integration changed.
            string stary = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), staryS = IntegracjeBaseClass.sySlow;
            // A unique folder per run, so an ini file left by another run is never read.
            string katalog = Path.Combine(Path.GetTempPath(), "p008-xinfra-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", katalog);
            try
            {
                // The first line is the dictionary symbol and the second the encrypted connection
                // string of the test database. The file is written before the interop object is
                // created, so the integration connects to the test database.
                File.WriteAllLines(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NorreVio.dll.ini"),
                    new[] { "KTH", CryptoStringHelper.Encrypt(Srodowisko.Baza().ConnectionString, "<encryption-key-placeholder>") });
                using (NorreVioInterop nv = new NorreVioInterop())
                {
                    // 0 means no link exists yet for this id; after DopiszKth the same call
                    // returns 1.
                    Assert.Equal(0, nv.SprawdzKth(RsId));
                    // numer z przedrostkiem słownika, uzupełniony zerami do długości symbolu KTH; miejscowość spoza słownika dopisana
                    Assert.Equal("KTH%" + SyKth, nv.DopiszKth(RsId, "KTH%970042", "Wodociągi Testowe", "Spółka z o.o.", "ul. Lipowa 5/2",
                        "05-999 Wodnica Testowa", "123-456-78-90", null, "kowalski01", null));
                    // The left join brings in the town name from the place dictionary, which shows
                    // the town was added there.
                    DataRow k = Dt("select k.*, m.NMiasta from XSlKth k left join XSlMiast m on m.NrMiasta = k.IdMiejscowosc " +
                        "where k.SySlow = 'KTH' and k.SyKth = '" + SyKth + "'").Rows[0];
                    // Shows how the inputs are split. Name and legal form are joined with a space,
                    // the NIP loses its dashes, "ul. Lipowa 5/2" becomes street, house and flat,
                    // and the postal field splits into code and town. The operator login is
                    // prefixed and cut to ten characters.
                    Assert.Equal(new object[] { "Wodociągi Testowe Spółka z o.o.", "1234567890", true, "ul. Lipowa", "5", "2", "05-999", "Wodnica Testowa", "RSAkowalsk" },
                        new[] { "NaKth1", "NIPKlucz", "PlaciVAT", "Ulica", "NrDomu", "NrLokalu", "KodPoczt", "NMiasta", "Oper" }.Select(c => k[c]).ToArray());
                    // The link table keeps the external id as text under the dictionary and
                    // symbol.
                    Assert.Equal("970042", Dt("select ExtId1 from XSlKthExtId where SySlow = 'KTH' and SyKth = '" + SyKth + "'").Rows[0][0]);
                    Assert.Equal(1, nv.SprawdzKth(RsId));

                    Assert.Equal("KTH%" + SyKth, nv.ModyfikujKth(RsId, null, "kowalski01"));
                    // An id without a link gives "-1" instead of a symbol.
                    Assert.Equal("-1", nv.ModyfikujKth(RsId + 1, null, "kowalski01"));

                    // powiązanie i kontrahent usunięte; drugi raz nie ma czego usuwać
                    Assert.Equal(0, nv.UsunKth(RsId, "KTH%" + SyKth, "kowalski01"));
                    Assert.Equal(0, Dt("select * from XSlKth where SySlow = 'KTH' and SyKth = '" + SyKth + "'").Rows.Count);
                    Assert.Equal(0, nv.SprawdzKth(RsId));
                    // Return code 2 is what a delete gives once the link and the counterparty are
                    // gone.
                    Assert.Equal(2, nv.UsunKth(RsId, null, "kowalski01"));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", stary);
                // Cleanup runs even when an assertion failed; the link rows go before the
                // counterparty and the added town.
                Sql("delete from XSlKthExtId where SySlow = 'KTH' and SyKth = '" + SyKth + "'");
                Sql("delete from XSlKth where SySlow = 'KTH' and SyKth = '" + SyKth + "'");
                Sql("delete from XSlMiast where NMiasta = 'Wodnica Testowa'");
                // uprawnienia zapamiętane przez integrację i klasy związane z jej bazą wracają do programu
                typeof(IntegracjeBaseClass).GetField("uprUtworzone", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                IntegracjeBaseClass.sySlow = staryS;
                // Runs after the static cache is cleared, so the program classes are rebuilt on
                // the program's own permissions.
                Srodowisko.Start.InicjujKlasy();
            }
        }
    }
}
