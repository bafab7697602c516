/*
 * Exercises CntrlAbsencje against the database. Umowa seeds a contract, its change history and a
 * working calendar. The single test then reads working time, checks which calendar applies on each
 * side of the change, saves a leave absence and verifies the stored day and hour counts. Last, it
 * checks that an overlapping absence and one outside the contract fail validation. Umowa both
 * clears and recreates every row for NrEwid and NrKal, so the test never depends on leftovers, and
 * the same deletes at the end leave nothing behind.
 */
using System;
using System.Data;
using Infra.KP.Kadry.KPEKP.Logika;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>Czas pracy z kalendarza umowy i rejestracja absencji (CntrlAbsencje, jak go tworzy lista płac: new CntrlAbsencje(upr))</summary>
    public class AbsencjeTests
    {
        /// <summary>
        /// Each access asks the shared environment for a new database accessor; nothing is kept in
        /// the class.
        /// </summary>
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();

        static void Sql(string sql, params object[] p) => Baza.PolBezW(sql, p);

        const int NrEwid = 6406, NrKal = 64;

        /// <summary>
        /// Umowa UP/6406 od 2031-01-01 z kalendarzem 64 od zmiany 2031-06-01 (wcześniej kalendarz 0); kalendarz 64: 2-6 czerwca 2031 dni robocze po 8 godzin,
        /// 7 i 8 wolne, 9 czerwca brak w kalendarzu
        /// </summary>
        static void Umowa()
        {
            // Deleting first makes the setup repeatable, even if a previous run left rows for this
            // employee number.
            foreach (var t in new[] { "KPKUPiC", "KPKHP", "KPAbsenc" })
                Sql("delete from " + t + " where NrEwid=@0", NrEwid, DbType.Int32, 4);
            Sql("delete from KPKalenDaty where NrKal=@0", NrKal, DbType.Int32, 4);
            Sql("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, DataUmowyOd) values (@0, '1', 'UP/6406', 'P', '2031-01-01')", NrEwid, DbType.Int32, 4);
            // The 'U' row starts the contract on calendar 0 and the 'A' row switches it to
            // calendar 64; KPJakiKalPrac is checked against both below.
            Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, Kalendarz) values (@0, '1', 'UP/6406', '2031-01-01', 'U', 0), (@0, '1', 'UP/6406', '2031-06-01', 'A', @1)",
                NrEwid, DbType.Int32, 4, NrKal, DbType.Int32, 4);
            // Days 2 to 6 are 'R' with 8 nominal hours and days 7 and 8 are 'W' with 0, so the
            // range 2..8 gives 5 working days and 5 × 8 = 40 hours.
            for (int d = 2; d <= 8; d++)
                Sql("insert into KPKalenDaty (NrKal, DataDD, RodzajDnia, GodzNom) values (@0, @1, @2, @3)", NrKal, DbType.Int32, 4, new DateTime(2031, 6, d), DbType.DateTime, 8,
                    d <= 6 ? "R" : "W", DbType.AnsiString, 1, d <= 6 ? 8m : 0m, DbType.Decimal, 9);
            // KPEKP_ABS_Zapisz needs the absence code TABW in the dictionary; on conflict do
            // nothing makes the insert harmless when the row already exists.
            Sql("insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl, RodzMiEw) values ('A', 'TABW', 'Urlop', 'W', 'D') on conflict do nothing");
        }

        [Fact]
        public void CzasPracyZKalendarzaUmowyIRejestracjaAbsencji()
        {
            Umowa();
            var absencje = new CntrlAbsencje(Srodowisko.Upr);
            var umowa = new UmowaIdentyfikator(NrEwid, '1', "UP/6406");

            DniGodzRobocze dni;
            // This returns true because every day of the range has a calendar row.
            Assert.True(absencje.KPKalCzasRob(new DateTime(2031, 6, 2), new DateTime(2031, 6, 8), umowa, out dni));
            Assert.Equal(5, dni.DniRobocze);
            Assert.Equal(40m, dni.GodzinyRobocze.InfraSqlHM);
            // 9 czerwca nie ma w kalendarzu: kalendarz niekompletny; przed zmianą 1 czerwca umowa ma kalendarz 0
            Assert.False(absencje.KPKalCzasRob(new DateTime(2031, 6, 2), new DateTime(2031, 6, 9), NrEwid, "1", "UP/6406", out dni));
            Assert.Equal(new[] { 0, 64 }, new[] { absencje.KPJakiKalPrac(umowa, new DateTime(2031, 5, 31)).Kalendarz, absencje.KPJakiKalPrac(umowa, new DateTime(2031, 6, 1)).Kalendarz });

            // urlop 4-8 czerwca: 5 dni kalendarzowych, 3 robocze, 24 godziny
            var urlop = absencje.KPEKP_ABS_Zapisz(NrEwid, "1", "UP/6406", "TABW", "NKP", 2031, DateTime.Now, TrybUdzieleniaAbsencjiEnum.Wniosek, CzasAbsencjiEnum.CałyOkres,
                new DateTime(2031, 6, 4), new DateTime(2031, 6, 8), new WymiarCzasuHMS(), new WymiarCzasuHMS(), false, "WU", "", null, "", true, true, false, null, null, "", "");
            // The stored row is read back directly, so the counts computed by the save are
            // checked, not only the returned object.
            var zapisana = Baza.PolDajDT_DA("select NrAbsencji, DniKalend, DniRobocze, GodzRobocze from KPAbsenc where NrEwid=@0", NrEwid, DbType.Int32, 4).Rows;
            Assert.Single(zapisana);
            // Leave on days 4..8 spans 5 calendar days, of which 4, 5 and 6 are working days: 3
            // days and 3 × 8 = 24 hours; days 7 and 8 add nothing.
            Assert.Equal(new object[] { urlop.nrAbsencji, 5m, 3m, 24m }, new object[] { Convert.ToInt32(zapisana[0][0]), Convert.ToDecimal(zapisana[0][1]),
                Convert.ToDecimal(zapisana[0][2]), Convert.ToDecimal(zapisana[0][3]) });
            // The window ends on day 4, the first day of the leave, and the absence is still
            // found, so sharing one end day counts as overlapping.
            Assert.Single(absencje.DajAbsencjeWOkresie(umowa, new DateTime(2031, 6, 1), new DateTime(2031, 6, 4), true));

            // druga absencja na 3-4 czerwca koliduje z urlopem; poza okresem umowy (przed 2031-01-01) też nie
            string[] testy;
            // Days 3..4 share day 4 with the saved leave, so validation returns false and the
            // messages in testy report the collision.
            Assert.False(absencje.KPEKP_ABS_Valid(NrEwid, "1", "UP/6406", "TABW", "NKP", 2031, TrybUdzieleniaAbsencjiEnum.Wniosek, CzasAbsencjiEnum.CałyOkres,
                new DateTime(2031, 6, 3), new DateTime(2031, 6, 4), new WymiarCzasuHMS(), new WymiarCzasuHMS(), null, out testy, false));
            Assert.Contains("koliduje", string.Join(" ", testy));
            Assert.False(absencje.KPEKP_ABS_Valid(NrEwid, "1", "UP/6406", "TABW", "NKP", 2030, TrybUdzieleniaAbsencjiEnum.Wniosek, CzasAbsencjiEnum.CałyOkres,
                new DateTime(2030, 12, 30), new DateTime(2030, 12, 31), new WymiarCzasuHMS(), new WymiarCzasuHMS(), null, out testy, false));
            Assert.Contains("poza okres umowy", string.Join(" ", testy));

            // Cleanup mirrors the start of Umowa; the XSlSkPl row is kept, and the on conflict
            // clause in Umowa tolerates that.
            foreach (var t in new[] { "KPKUPiC", "KPKHP", "KPAbsenc" })
                Sql("delete from " + t + " where NrEwid=@0", NrEwid, DbType.Int32, 4);
            Sql("delete from KPKalenDaty where NrKal=@0", NrKal, DbType.Int32, 4);
        }
    }
}
