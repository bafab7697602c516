/*
 * Tests CntrlOkresySprawozdawcze, the reporting-month controller, on the firm's current period:
 * picking and opening December through its window, and computing turnovers from decrees per
 * document, per month and at final closing. The constructor reads the year of month 12 and then
 * runs Dispose. Dispose deletes the test document and the current turnovers of the test accounts,
 * clears every month-12 turnover row, resets month 12 to 'O' and empties its log. Dopisz seeds a
 * December document whose amounts the turnover assertions trace, and Suma reads a single
 * aggregate, treating an empty sum as zero.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.NFK;
using Infra.NFK.OkresySprawozdawcze;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Okresy sprawozdawcze: wybór miesiąca w oknie okresów (Szukaj, jak okna dowodów), otwarcie miesiąca z okna,
    /// obroty księgowanego dowodu (bieżące) i obroty miesiąca dla celów sprawozdawczości (także przy zamknięciu końcowym)
    /// </summary>
    public class OkresySprawozdawczeTests : IDisposable
    {
        const string Dowod = "TOKRSPR/1";
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly XOkresy okres = CntrlXOkresy.DajOkresFirmy();
        readonly short rok;

        public OkresySprawozdawczeTests()
        {
            // Year of month 12 in that period; both the test document and the turnover calls use
            // it.
            rok = (short)baza.PolDajInt("select Rok from FKOkresySprawozdawcze where OkresO=@0 and Mies=12", okres.okresO, DbType.Int16, 2);
            Dispose();
        }

        public void Dispose()
        {
            // Binds the period as @0 and the document number as @1; the statements that reference
            // only @0 leave the second value unused.
            object[] k = { okres.okresO, DbType.Int16, 2, Dowod, DbType.AnsiString, Dowod.Length };
            baza.PolBezW("delete from FKDekretyWaluta where OkresO=@0 and DowodNr=@1", k);
            baza.PolBezW("delete from FKDekrety where OkresO=@0 and DowodNr=@1", k);
            baza.PolBezW("delete from FKDowNag where OkresO=@0 and DowodNr=@1", k);
            // Current turnovers are removed only for accounts starting with T9, the test accounts,
            // whereas the monthly tables below are cleared for month 12 across all accounts.
            baza.PolBezW("delete from FKTPKObrotyBiezace where OkresO=@0 and Konto like 'T9%'", k);
            baza.PolBezW("delete from FKTPKObrotyBiezaceWaluta where OkresO=@0 and Konto like 'T9%'", k);
            baza.PolBezW("delete from FKTPKObrotyWaluta where OkresO=@0 and Mies=12", k);
            baza.PolBezW("delete from FKTPKObroty where OkresO=@0 and Mies=12", k);
            // Month 12 goes back to 'O', the status that the opening test and the final closing
            // both change.
            baza.PolBezW("update FKOkresySprawozdawcze set Status='O' where OkresO=@0 and Mies=12", k);
            baza.PolBezW("delete from FKOkresySprawozdawcze_LOG where OkresO=@0 and Mies=12", k);
        }

        /// <summary>Dowód w grudniu: 100 Wn T901 / Ma T902 i 40 EUR (160 zł) Wn T901 / Ma T903</summary>
        void Dopisz(string status)
        {
            baza.PolBezW("insert into FKDowNag (OkresO, Rok, Mies, DowodNr, DowodStatus) values (@0, @1, 12, @2, @3)",
                okres.okresO, DbType.Int16, 2, rok, DbType.Int16, 2, Dowod, DbType.AnsiString, Dowod.Length, status, DbType.AnsiString, status.Length);
            // Each row holds the position number, debit account, amount and credit account; every
            // decree gets NrDekretu 1 and the same amount on both sides through the repeated @5.
            object[,] d = { { 1, "T901", 100m, "T902" }, { 2, "T901", 160m, "T903" } };
            for (int i = 0; i < 2; i++)
                baza.PolBezW("insert into FKDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA) values (@0, @1, 12, @2, @3, 1, @4, @5, @6, @5)",
                    okres.okresO, DbType.Int16, 2, rok, DbType.Int16, 2, Dowod, DbType.AnsiString, Dowod.Length, d[i, 0], DbType.Int16, 2,
                    d[i, 1], DbType.AnsiString, 4, d[i, 2], DbType.Decimal, 9, d[i, 3], DbType.AnsiString, 4);
            // Position 2 also carries 40 EUR on both sides, the currency counterpart of its 160.
            baza.PolBezW("insert into FKDekretyWaluta (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, SyWalWN, DekretKwotaWalWN, SyWalMA, DekretKwotaWalMA) values (@0, @1, 12, @2, 2, 1, 'EUR', 40, 'EUR', 40)",
                okres.okresO, DbType.Int16, 2, rok, DbType.Int16, 2, Dowod, DbType.AnsiString, Dowod.Length);
        }

        /// <summary>
        /// sum() over no rows returns NULL, which arrives as DBNull and is mapped to 0, so an
        /// absent turnover compares equal to 0m.
        /// </summary>
        decimal Suma(string sql) { object w = baza.PolDajDT_DA(sql, okres.okresO, DbType.Int16, 2).Rows[0][0]; return w is DBNull ? 0m : Convert.ToDecimal(w); }

        [Fact]
        public void OtwarcieIWyborMiesiacaWOknie()
        {
            // Month 12 is set to 'N' so that the window's open button has a status to change.
            baza.PolBezW("update FKOkresySprawozdawcze set Status='N' where OkresO=@0 and Mies=12", okres.okresO, DbType.Int16, 2);
            FKOkresySprawozdawcze wybrany = Okna.Obsluz(() => new CntrlOkresySprawozdawcze(Srodowisko.Upr, okres).Szukaj(null), f =>
            {
                // Selects the month-12 row and opens it, then must find and select the same row
                // again before OK returns it as the choice.
                Assert.True(Okna.Kontrolka<Formy.C1FlexDataTree>(f, "dgMain")._UstawNaWierszu(0, "Mies", "12"));
                Okna.Kontrolka<Button>(f, "btnOtwarcie").PerformClick();
                Assert.True(Okna.Kontrolka<Formy.C1FlexDataTree>(f, "dgMain")._UstawNaWierszu(0, "Mies", "12"));
                Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
            }, Okna.Odpowiedz(DialogResult.OK));
            // The returned month must be open, and the opening is logged exactly once with action
            // Otwarcie.
            Assert.Equal(12, wybrany.mies);
            Assert.Equal("O", wybrany.status);
            Assert.Equal(1, baza.PolDajInt("select count(*) from FKOkresySprawozdawcze_LOG where OkresO=@0 and Mies=12 and Status='O' and Akcja='Otwarcie'",
                okres.okresO, DbType.Int16, 2));
        }

        [Fact]
        public void ObrotyDowoduIMiesiacaZDekretow()
        {
            Dopisz("BK");
            var cntrl = new CntrlOkresySprawozdawcze(Srodowisko.Upr, okres);
            // Posting of the document is run with both flag values, and the totals below are taken
            // across both calls.
            cntrl.NaliczenieObrotowOkresDowod(okres.okresO, rok, 12, Dowod, true);
            cntrl.NaliczenieObrotowOkresDowod(okres.okresO, rok, 12, Dowod, false);
            // obroty bieżące dodało wprowadzenie dekretów: księgowanie ich nie podwaja
            Assert.Equal(0m, Suma("select sum(ObrotyWN) from FKTPKObrotyBiezace where OkresO=@0 and Konto='T901'"));
            // Without a month filter, T901's debit turnover totals 520, which is twice 100 + 160;
            // T903's credit total of 320 is twice 160.
            Assert.Equal(520m, Suma("select sum(ObrotyWN) from FKTPKObroty where OkresO=@0 and Konto='T901'"));
            Assert.Equal(320m, Suma("select sum(ObrotyMA) from FKTPKObroty where OkresO=@0 and Konto='T903'"));
            // In the EUR table, T901 has a PLN debit of 160, the PLN value of the 40 EUR position.
            Assert.Equal(160m, Suma("select sum(ObrotyWN) from FKTPKObrotyWaluta where OkresO=@0 and Konto='T901' and SyWaluty='EUR'"));
            // Clears the month-12 turnovers so that the monthly recomputation starts from nothing.
            cntrl.UsuwanieObrotowTPKiTPKWaluta(okres.okresO, rok, 12);

            cntrl.NaliczenieObrotowOkres(okres.okresO, rok, 12, true, true);
            // Recomputing the month from decrees gives T901 a debit of 100 + 160 = 260 and T903 a
            // currency credit of 40.
            Assert.Equal(260m, Suma("select sum(ObrotyWN) from FKTPKObroty where OkresO=@0 and Mies=12 and Konto='T901'"));
            Assert.Equal(40m, Suma("select sum(ObrotyWalMA) from FKTPKObrotyWaluta where OkresO=@0 and Mies=12 and Konto='T903'"));
            cntrl.UsuwanieObrotowTPKiTPKWaluta(okres.okresO, rok, 12);
            // After removal the sum is NULL, which Suma turns into 0.
            Assert.Equal(0m, Suma("select sum(ObrotyWN) from FKTPKObroty where OkresO=@0 and Mies=12 and Konto='T901'"));

            // Final closing must set the status to 'ZK' and leave the month-12 credit turnovers of
            // T902 and T903 at 100 + 160 = 260.
            cntrl.ZamknijKoncowo(FKOkresySprawozdawcze.DajObiekt(okres.okresO, rok, 12));
            Assert.Equal("ZK", FKOkresySprawozdawcze.DajObiekt(okres.okresO, rok, 12).status);
            Assert.Equal(260m, Suma("select sum(ObrotyMA) from FKTPKObroty where OkresO=@0 and Mies=12 and Konto in ('T902', 'T903')"));

            // Once the document is switched to status 'B', a recomputation with the first flag
            // false must yield no FKTPKObroty rows.
            baza.PolBezW("update FKDowNag set DowodStatus='B' where OkresO=@0 and DowodNr=@1", okres.okresO, DbType.Int16, 2, Dowod, DbType.AnsiString, Dowod.Length);
            Assert.Equal(0, cntrl.NaliczenieObrotowOkres(okres.okresO, rok, 12, false, true).FKTPKObroty.Count);
        }
    }
}
