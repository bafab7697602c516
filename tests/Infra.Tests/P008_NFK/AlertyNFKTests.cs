/*
 * Checks two NFK repair alerts against rows the tests insert directly. One fills in the reduced
 * (R) amounts of a partially deductible VAT position once and logs it. The other takes a posted
 * document out of edit mode and rebuilds current turnover. Dispose runs before and after each
 * test, so every run starts without leftover test rows, repair markers or log entries.
 */
using System;
using System.Data;
using System.IO;
using Infra.Bazy;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Alert naprawy pozycji dokumentów z VAT częściowo odliczanym (OpiNie): pozycja z procentem odliczenia i zerowymi
    /// kwotami odliczenia dostaje je wyliczone, raz; lista naprawionych dowodów trafia do dziennika zdarzeń XLog
    /// </summary>
    public class AlertyNFKTests : IDisposable
    {
        const string Dowod = "TOPINIE/1";
        const string Log = "Log_NaprawaOpiNie.infra";
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly int okresO = CntrlXOkresy.DajOkresFirmy().okresO;

        /// <summary>
        /// Cleaning up in the constructor too clears rows left by a run that stopped before
        /// Dispose.
        /// </summary>
        public AlertyNFKTests() => Dispose();

        public void Dispose()
        {
            // Parameters come in threes (value, database type, size), bound in order to @0 and @1.
            object[] k = { okresO, DbType.Int16, 2, Dowod, DbType.AnsiString, Dowod.Length };
            baza.PolBezW("delete from FKDokPoz where OkresO=@0 and DowodNr=@1", k);
            baza.PolBezW("delete from FKDokVat where OkresO=@0 and DowodNr=@1", k);
            // Removes the marker the repair sets once done; if it were left in place, the next
            // run's repair would be skipped.
            baza.PolBezW("delete from UtilParams where Login='MODUL_NFK' and Parametr like 'NAPR_OPINIE_%'");
            baza.PolBezW("delete from XLog where Grupa like 'OpiNie_%'");
            baza.PolBezW("delete from FKDekrety where OkresO=@0 and DowodNr='TNAPRDOW/1'", k);
            baza.PolBezW("delete from FKDowNag where OkresO=@0 and DowodNr='TNAPRDOW/1'", k);
            baza.PolBezW("delete from FKTPKObrotyBiezace where OkresO=@0 and Konto like 'T70%'", k);
            if (File.Exists(Log)) File.Delete(Log);
        }

        /// <summary>
        /// Reads one column of the single test position; Rows[0] throws if the row is missing.
        /// </summary>
        decimal Kwota(string kolumna) => Convert.ToDecimal(baza.PolDajDT_DA("select " + kolumna + " from FKDokPoz where OkresO=@0 and DowodNr=@1",
            okresO, DbType.Int16, 2, Dowod, DbType.AnsiString, Dowod.Length).Rows[0][0]);

        [Fact]
        public void NaprawaOpiNieWyliczaKwotyOdliczeniaRaz()
        {
            object[] k = { okresO, DbType.Int16, 2, Dowod, DbType.AnsiString, Dowod.Length };
            baza.PolBezW("insert into FKDokVat (OkresO, Rok, Mies, DowodNr, DokLp, CzyVatNaliczony, RokVatNaliczony, MiesiacVatNaliczony) values (@0, 2026, 3, @1, 1, true, 2026, 3)", k);
            baza.PolBezW("insert into FKDokPoz (OkresO, Rok, Mies, DowodNr, DokLp, DokLpPoz, KwotaPozNetto, KwotaPozVat, KwotaPozBrutto, ProcentR, KwotaPozNettoR, KwotaPozVatR, KwotaPozBruttoR)" +
                " values (@0, 2026, 3, @1, 1, 1, 100, 23, 123, 40, 0, 0, 0)", k);

            NFK.Alerty.NaprawaOpiNieAlert.Alert();

            // With ProcentR 40, each R amount is 40% of the full one: net 100 gives 40, VAT 23
            // gives 9.2, and gross 123 gives 49.2.
            Assert.Equal(40m, Kwota("KwotaPozNettoR"));
            Assert.Equal(9.2m, Kwota("KwotaPozVatR"));
            Assert.Equal(49.2m, Kwota("KwotaPozBruttoR"));
            // After the repair, marker NAPR_OPINIE_1 holds T.
            Assert.Equal("T", UtilParams.DajObiekt("MODUL_NFK", "NAPR_OPINIE_1").wartosc);
            // The log line must name the document, the old NettoR of 0 and the expected 40.
            Assert.Equal(1, baza.PolDajInt("select count(*) from XLog where Grupa like 'OpiNie_%' and Wiadomosc like '%" + Dowod + "%NettoR = 0%a winna być 40%'"));

            // naprawa wykonana: alert jej nie powtarza
            baza.PolBezW("update FKDokPoz set KwotaPozNettoR=0 where OkresO=@0 and DowodNr=@1", k);
            NFK.Alerty.NaprawaOpiNieAlert.Alert();
            Assert.Equal(0m, Kwota("KwotaPozNettoR"));
        }

        /// <summary>Dowód zaksięgowany pozostawiony w trybie edycji przez operatora (np. po awarii): alert zdejmuje blokadę i nalicza od nowa obroty bieżące okresu</summary>
        [Fact]
        public void NaprawaDowodowOdblokowujeIPrzeliczaObroty()
        {
            object[] k = { okresO, DbType.Int16, 2, Srodowisko.Upr.Login, DbType.AnsiString, Srodowisko.Upr.Login.Length };
            // A BK document in edit mode held by the current login, with one decree of 55 from
            // T701 to T702.
            baza.PolBezW("insert into FKDowNag (OkresO, Rok, Mies, DowodNr, DowodStatus, TrybEdycji, Oper) values (@0, 2026, 3, 'TNAPRDOW/1', 'BK', true, @1)", k);
            baza.PolBezW("insert into FKDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA) values (@0, 2026, 3, 'TNAPRDOW/1', 1, 1, 'T701', 55, 'T702', 55)", k);

            NFK.Alerty.NaprawaDowodowAlert.Alert();

            Assert.Equal(0, baza.PolDajInt("select count(*) from FKDowNag where OkresO=@0 and DowodNr='TNAPRDOW/1' and TrybEdycji", k));
            // The 55 is that decree's WN amount; Dispose deletes these turnover rows for T70
            // accounts.
            Assert.Equal(55, baza.PolDajInt("select sum(ObrotyWN) from FKTPKObrotyBiezace where OkresO=@0 and Konto='T701'", k));
        }
    }
}
