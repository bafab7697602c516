/*
 * Checks the amount rules of WITD decisions in two places: the MDTDecyzjeWITD and
 * MDTUpomnieniaWITD methods, and database functions with the same meaning. The constructor seeds
 * one decision of 1000 with a GITD change to 800, two payments and two reminders; Dispose removes
 * them, reminders first. Kwota runs a scalar SQL query with @0 set to the decision number and @1
 * set to an optional day.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Mandaty;
using Xunit;

namespace Infra.Tests.P015
{
    /// <summary>Reguły kwot decyzji WITD: zapłacono, kwota aktualna (po zmianach), koszty upomnień, do zapłaty</summary>
    public class KwotyTests : IDisposable
    {
        const string Nr = "WITD/T/9";
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();

        public KwotyTests()
        {
            Sql("insert into MDTDecyzjeWITD (NrDec, NrPorz, Dluznik, DataWystawienia, TerminPlatnosci, KwotaDecyzji, WskGITD, KwotaGITD, DataRozstGITD) values (@0, '9', 1, '2026-01-05', '2026-01-26', 1000, 1, 800, '2026-02-10')");
            // The first payment is 100 plus charges of 5 and 1, the second is 200. The expected
            // total of 306 shows that charges count as paid.
            Sql("insert into MDTWplatyWITD (NrDec, NrKol, Data, Kwota, OplataKomornicza, ProwizjaBankowa) values (@0, 1, '2026-02-01', 100, 5, 1), (@0, 2, '2026-03-01', 200, 0, 0)");
            // Reminder costs are 11.60 and 12; only the second reminder is active.
            Sql("insert into MDTUpomnieniaWITD (NrUpomnienia, NrDec, DataWyst, Koszt, Aktywne) values ('U/T/91', @0, '2026-02-02', 11.60, 0), ('U/T/92', @0, '2026-03-02', 12, 1)");
        }

        public void Dispose()
        {
            foreach (string t in new[] { "MDTUpomnieniaWITD", "MDTWplatyWITD", "MDTDecyzjeWITD" })
                Sql("delete from " + t + " where NrDec=@0");
        }

        void Sql(string sql) => baza.PolBezW(sql, Nr, DbType.AnsiString, Nr.Length);
        decimal Kwota(string sql, DateTime? dzien = null) =>
            Convert.ToDecimal(baza.PolDajDT_DA(sql, Nr, DbType.AnsiString, Nr.Length, (object)dzien ?? DBNull.Value, DbType.DateTime, 4).Rows[0][0]);

        [Fact]
        public void ZaplaconoSumujeWszystkieWplatyDoDnia()
        {
            Assert.Equal(306m, MDTDecyzjeWITD.DajObiekt(Nr).Zaplacono());
            // On a day between the two payments only the first counts: 100 + 5 + 1 = 106.
            Assert.Equal(106m, Kwota("select dbo.MDTDecZaplaconoNaDzienWITD(@0, @1)", new DateTime(2026, 2, 15)));
            // Before the first payment nothing has been paid.
            Assert.Equal(0m, Kwota("select dbo.MDTDecZaplaconoNaDzienWITD(@0, @1)", new DateTime(2026, 1, 31)));
        }

        [Fact]
        public void KwotaAktualnaToKwotaOstatniejZmianyWMocy()
        {
            Assert.Equal(800m, MDTDecyzjeWITD.DajObiekt(Nr).KwotaDecyzjiPoZmianach());
            Assert.Equal(800m, Kwota("select dbo.MDTDecAktualnaKwotaWITD(@0)"));
            // Before the GITD decision date the original 1000 still applies.
            Assert.Equal(1000m, Kwota("select dbo.MDTDecAktualnaKwotaNaDzienWITD(@0, @1)", new DateTime(2026, 2, 9)));
            // Adds a later court change to 700; the most recent change in force then gives the
            // current amount.
            Sql("update MDTDecyzjeWITD set WskSad=1, KwotaSad=700, DataRozstSad='2026-04-01' where NrDec=@0");
            Assert.Equal(700m, MDTDecyzjeWITD.DajObiekt(Nr).KwotaDecyzjiPoZmianach());
            Assert.Equal(700m, Kwota("select dbo.MDTDecAktualnaKwotaWITD(@0)"));
            // On a day after the GITD date but before the court date, the GITD amount applies.
            Assert.Equal(800m, Kwota("select dbo.MDTDecAktualnaKwotaNaDzienWITD(@0, @1)", new DateTime(2026, 3, 31)));
        }

        [Fact]
        public void DoZaplatyToKwotaAktualnaMinusZaplaconoPlusKosztyUpomnien()
        {
            // The sum includes the inactive reminder as well: 11.60 + 12 = 23.60.
            Assert.Equal(23.60m, MDTUpomnieniaWITD.DajSumeKosztowUpomnienia(Nr));
            Assert.Equal("U/T/92", MDTUpomnieniaWITD.DajAktywneUpomnienie(Nr).nrUpomnienia);
            // Rows.Find requires a primary key on the loaded table, so the table is keyed by
            // NrDec.
            DataSet ds = MDTDecyzjeWITD.DajWszystkoFrmMDTDecyzjeNiedostarczone(new DataSet(), new DateTime(2026, 1, 1), new DateTime(2026, 1, 31), 0);
            DataRow r = ds.Tables["MDTDecyzjeWITD"].Rows.Find(Nr);
            Assert.Equal(306m, Convert.ToDecimal(r["Zaplacono"]));
            Assert.Equal(23.60m, Convert.ToDecimal(r["KosztUpomnien"]));
            // 800 − 306 + 23.60 = 517.60.
            Assert.Equal(800m - 306m + 23.60m, Convert.ToDecimal(r["DoZaplaty"]));
        }
    }
}
