/*
 * Checks the menu function that passes queued payments of a chosen status to RSAqua, using a
 * temporary RSAqua data set with one contractor and a starting balance. Two payments with a
 * test-only status are written under one decree key. The transfer form is then run with that
 * status as "before" and P as "after", and the message shown afterwards is read. The accepted row
 * must gain status P, the sent flag and one ZAPLATA line in the RSAqua file, and it must lower the
 * contractor balance from the next day on. The other row keeps its status.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK;
using Infra.NFK.Integracje;
using Infra.NFK.Integracje.RSAqua;
using Infra.Tests.P002;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Przekazanie do RSAqua zapłat o wskazanym statusie (z menu): zapłata przyjęta przez RSAqua dostaje status "po",
    /// odrzucona zostaje ze statusem "przed"
    /// </summary>
    public class RSAquaPrzekazanieTests
    {
        /// <summary>
        /// Only contractor 9101 is defined in the RSAqua data, and the second payment points at
        /// 9102, so that row is the one left unsent.
        /// </summary>
        [Fact]
        public void PrzekazanieZaplatOStatusie()
        {
            var upr = Srodowisko.Upr;
            // RSAquaDane takes lines of RSAqua data: an operator tied to the current user's login
            // and contractor 9101, whose last field is the starting balance later read back as
            // 10000. The using block keeps rs.Plik available until the last check.
            using (var rs = new RSAquaDane("OPERATOR;1;" + upr.Login, "KONTRAHENT;9101;PL27114020040000300201355387;10000"))
            {
                const string klucz = "TST-RSAQUA-ST";
                const string status = "Q";
                // Rows left with status Q by an earlier run would be passed on too and change the
                // counted total. The size argument 1 matches the one-character status.
                Srodowisko.Baza().PolBezW("delete from FKRSAquaZaplaty where Status = @0", status, System.Data.DbType.AnsiString, 1);
                // The two rows take lp and lp + 1, so DajObiekt can fetch each one after the
                // transfer.
                long lp = FKRSAquaZaplaty.DajNastLpZap();
                new FKRSAquaZaplaty(klucz, 1, lp, null, null, null, null, status, "Nadpłata", 25m, 1.5m,
                    new DateTime(2026, 2, 3), "0", 3, -99, 9101, false, "KTH", "K001", upr.Login, DateTime.Now).Dopisz();
                // This row has the same key but position 2 and contractor 9102, which RSAquaDane
                // does not define.
                new FKRSAquaZaplaty(klucz, 2, lp + 1, null, null, null, null, status, "Nadpłata", 5m, 0m,
                    new DateTime(2026, 2, 3), "0", 3, -99, 9102, false, "KTH", "K002", upr.Login, DateTime.Now).Dopisz();

                string komunikat = null;
                Srodowisko.Uruchom("Przekazanie rozliczeń do RSAqua",
                    f =>
                    {
                        Okna.Kontrolka<TextBox>(f, "txtStatusPrzed").Text = status;
                        Okna.Kontrolka<TextBox>(f, "txtStatusPo").Text = "P";
                        Okna.Kontrolka<Button>(f, "btnPrzekaz").PerformClick();
                        f.Close();
                    },
                    m => { komunikat = SprawozdaniaRB28Tests.Komunikat(m); m.Close(); });

                // The message counts both rows sent, including the one RSAqua turns down.
                Assert.Contains("Przekazano: 2", komunikat);
                var przyjeta = FKRSAquaZaplaty.DajObiekt(lp);
                Assert.Equal("P", przyjeta.status);
                Assert.True(przyjeta.przekazano == true);
                // Amounts are written in hundredths after the report id the accepted row received:
                // 25 becomes 2500 and 1.5 becomes 150.
                Assert.Single(File.ReadAllLines(rs.Plik), l => l.StartsWith("ZAPLATA;" + przyjeta.numer_raportu_id + ";9101;2500;150;"));
                // saldo w RSAqua maleje o zapłatę od dnia po jej dacie
                Assert.Equal(10000, RSAquaIntegration.DajSaldoKthNaDzien(9101, new DateTime(2026, 2, 3)).Value.saldo);
                // From the next day the balance drops by 2500 + 150, so 10000 - 2650 = 7350.
                Assert.Equal(7350, RSAquaIntegration.DajSaldoKthNaDzien(9101, new DateTime(2026, 2, 4)).Value.saldo);
                var odrzucona = FKRSAquaZaplaty.DajObiekt(lp + 1);
                Assert.Equal(status, odrzucona.status);
                Assert.True(odrzucona.przekazano == false);
                // Deleting by decree key removes both rows, whatever status each ended with.
                Srodowisko.Baza().PolBezW("delete from FKRSAquaZaplaty where FKDekretKlucz = @0", klucz, System.Data.DbType.AnsiString, klucz.Length);
            }
        }
    }
}
