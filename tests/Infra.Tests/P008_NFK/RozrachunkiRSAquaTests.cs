/*
 * Covers two pieces the RSAqua integration relies on. The first is decoding an invoice number text
 * by the format of its invoice register, checked with two temporary registers in FARejFakt. The
 * second is the FKRSAquaZaplaty payment queue: rows are added directly or through
 * RSAquaIntegration, found by key, amounts and status, and marked sent with a report id. A row
 * marked sent leaves the unsent search, and a deleted row can no longer be fetched. Every row made
 * here is deleted by its register symbol or decree key.
 */
using System;
using System.Data;
using System.Linq;
using Faktura;
using Infra.Bazy;
using Infra.NFK;
using Infra.NFK.Integracje;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Rozrachunki a RSAqua: numer faktury z numeru dokumentu według formatu rejestru (po nim integracja szuka
    /// klucza faktury) i kolejka zapłat FKRSAquaZaplaty (dopisanie, wyszukanie nieprzekazanej, przekazanie, usunięcie).
    /// Bez parametrów RSAQUA_PAR integracja jest wyłączona i nie dotyka rozliczeń.
    /// </summary>
    public class RozrachunkiRSAquaTests
    {
        /// <summary>
        /// The statement runs without reading results. Texts are pasted into the SQL unquoted, so
        /// they must not contain quotes.
        /// </summary>
        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);

        [Fact]
        public void NumerFakturyWedlugFormatuRejestru()
        {
            var upr = Srodowisko.Upr;
            // Registers left by an earlier run are removed first, because Dopisz adds new rows.
            Sql("delete from FARejFakt where RejestrFaktur in ('TSTR1', 'TSTR2')");
            new FARejFakt { rejestrFaktur = "TSTR1", nazwa = "Test NMR", formatNumeruFaktury = "NMR", znakRozdzielenia = "/" }.Dopisz();
            // TSTR2 uses the SRN format with "-" and is marked as a correction register, which the
            // decoded register must report.
            new FARejFakt { rejestrFaktur = "TSTR2", nazwa = "Test SRN", formatNumeruFaktury = "SRN", znakRozdzielenia = "-", rejKorekt = true }.Dopisz();

            int rok, mies, nr; bool ok; FARejFakt rej;
            // In the NMR format with "/", the text with number 12 and month 3 decodes to that
            // number, month and year, and the register comes back through rej.
            FAFaktNag.OdkodujNrFaktTekst("12/03/2026", "TSTR1", out rok, out mies, out nr, out ok, out rej);
            Assert.True(ok);
            Assert.Equal(new[] { 2026, 3, 12 }, new[] { rok, mies, nr });
            Assert.False(rej.rejKorekt.Value);
            // numer dowodu księgowego faktury: symbol rejestru, spacja, numer (DajNrDokum)
            var fn = new FAFaktNag { rejestrFaktur = "TSTR1", nrFaktury = 7, rokSprzedazy = 2025, miesiacSprzedazy = 11, formatNumeruFaktury = "NMR", znakRozdzielajacy = "/" };
            // DajNrDokum builds the number text from the header fields. Decoding it gives back
            // year, month 11 and number 7, so the two methods agree for NMR.
            FAFaktNag.OdkodujNrFaktTekst(fn.DajNrDokum(), "TSTR1", out rok, out mies, out nr, out ok, out rej);
            Assert.True(ok);
            Assert.Equal(new[] { 2025, 11, 7 }, new[] { rok, mies, nr });

            // In the SRN format the text holds the register symbol, year and number. Month is not
            // checked here.
            FAFaktNag.OdkodujNrFaktTekst("TSTR2-2026-5", "TSTR2", out rok, out mies, out nr, out ok, out rej);
            Assert.True(ok);
            Assert.Equal(2026, rok);
            Assert.Equal(5, nr);
            Assert.True(rej.rejKorekt.Value);

            // numer innego rejestru albo nie w formacie: nieodkodowany, zera
            FAFaktNag.OdkodujNrFaktTekst("TSTR1-2026-5", "TSTR2", out rok, out mies, out nr, out ok, out rej);
            Assert.False(ok);
            // A text that does not fit NMR fails with the number left at 0.
            FAFaktNag.OdkodujNrFaktTekst("FV/12/2026", "TSTR1", out rok, out mies, out nr, out ok, out rej);
            Assert.False(ok);
            Assert.Equal(0, nr);
            // For an unknown register, decoding fails and rej is null.
            FAFaktNag.OdkodujNrFaktTekst("1/1/2026", "BRAKREJ", out rok, out mies, out nr, out ok, out rej);
            Assert.False(ok);
            Assert.Null(rej);
            Sql("delete from FARejFakt where RejestrFaktur in ('TSTR1', 'TSTR2')");
        }

        /// <summary>
        /// Follows one payment queue key from adding rows to deleting them.
        /// </summary>
        [Fact]
        public void KolejkaZaplatRSAqua()
        {
            var upr = Srodowisko.Upr;
            const string klucz = "TST-RSAQUA-1";
            // Rows of the key from an earlier run are removed so that the counts below see only
            // this run.
            Sql("delete from FKRSAquaZaplaty where FKDekretKlucz = '" + klucz + "'");

            long lp = FKRSAquaZaplaty.DajNastLpZap();
            var nadplata = new FKRSAquaZaplaty(klucz, 1, lp, null, null, null, null, RSAquaIntegration.StatusNadplata, "Nadpłata", 100m, 0m,
                new DateTime(2026, 3, 5), "0", 11, -99, -99, false, "KTH", "K001", upr.Login, DateTime.Now);
            // Saving for deferred synchronisation writes the row, and it uses up lp, as the next
            // check shows.
            RSAquaIntegration.ZaplataZapiszDoOdroczonejSynchronizacji(nadplata, false);
            Assert.True(FKRSAquaZaplaty.DajNastLpZap() > lp);
            // The second row has no lpZap of its own but carries the invoice data and idFaktury
            // "555".
            new FKRSAquaZaplaty(klucz, 1, null, 1, 2026, 3, "R1", RSAquaIntegration.StatusRozliczenie, "FV 1|Rozliczenie faktury", 40m, 2m,
                new DateTime(2026, 3, 6), "555", 11, -99, -99, false, "KTH", "K001", upr.Login, DateTime.Now).Dopisz();

            var ds = new DSZaplaty();
            // Both rows of key and position 1 are returned with the overpayment first, so index 1
            // is the settlement row with interest 2.
            FKRSAquaZaplaty.DajZaplatyDlaRozliczenia(klucz, 1, ds);
            Assert.Equal(2, ds.FKRSAquaZaplaty.Count);
            Assert.Equal(100m, ds.FKRSAquaZaplaty[0].KwotaZap);
            Assert.Equal(2m, ds.FKRSAquaZaplaty[1].KwotaOds);
            Assert.Equal("K001", ds.FKRSAquaZaplaty[1].SyKthERP);
            Assert.Equal(-99, ds.FKRSAquaZaplaty[1].IdKth);

            // nieprzekazana nadpłata o tych kwotach (usunięcie nadpłaty znosi się z nią)
            var n = FKRSAquaZaplaty.DajObiektNieprzekazanyDlaKwotIStatusu(klucz, 1, 100m, 0m, RSAquaIntegration.StatusNadplata);
            Assert.NotNull(n);
            Assert.Equal(lp, n.lpZap);
            Assert.Null(FKRSAquaZaplaty.DajObiektNieprzekazanyDlaKwotIStatusu(klucz, 1, 100m, 0m, RSAquaIntegration.StatusUsunietaNadplata));

            var nieprzekazane = new DataSet();
            RSAquaIntegration.DajNieprzekazaneRozliczenia(nieprzekazane);
            // DajNieprzekazaneRozliczenia reads every unsent row in the database, so rows are
            // filtered by this key.
            var moje = nieprzekazane.DataTable2Obiekt(FKRSAquaZaplaty.DataRow2FKRSAquaZaplaty).Where(z => z.fKDekretKlucz == klucz).ToArray();
            Assert.Equal(2, moje.Length);

            // przekazana: nie wraca do kolejki ani do wyszukiwania nieprzekazanych
            n.przekazano = true;
            n.numer_raportu_id = 321;
            // Modyfikuj stores the sent flag and report id 321, which DajObiekt then reads back.
            n.Modyfikuj();
            Assert.Null(FKRSAquaZaplaty.DajObiektNieprzekazanyDlaKwotIStatusu(klucz, 1, 100m, 0m, RSAquaIntegration.StatusNadplata));
            Assert.Equal(321, FKRSAquaZaplaty.DajObiekt(lp).numer_raportu_id);
            var dsR = new DataSet();
            // The settlement row is still unsent and is listed by its status.
            FKRSAquaZaplaty.DajZaplatyDlaStatusu(RSAquaIntegration.StatusRozliczenie, dsR);
            Assert.Contains(dsR.DataTable2Obiekt(FKRSAquaZaplaty.DataRow2FKRSAquaZaplaty), z => z.fKDekretKlucz == klucz && z.idFaktury == "555");

            // Usun deletes the overpayment row by its lpZap, and the delete that follows removes
            // the settlement row.
            n.Usun();
            Assert.Null(FKRSAquaZaplaty.DajObiekt(lp));
            Sql("delete from FKRSAquaZaplaty where FKDekretKlucz = '" + klucz + "'");

            // bez parametrów RSAQUA_PAR integracja wyłączona: żadne konto do niej nie należy
            Assert.False(RSAquaIntegration.CzyWlaczonaIntegracjaRozliczen());
            Assert.False(RSAquaIntegration.CzyKontoZawarteWIntegracji(new RSAquaParametry(), "201-1"));
            // With Konto1 set to 201, the analytic account 201-1 belongs to the integration, and
            // with empty parameters it does not.
            Assert.True(RSAquaIntegration.CzyKontoZawarteWIntegracji(new RSAquaParametry { Konto1 = "201" }, "201-1"));
        }
    }
}
