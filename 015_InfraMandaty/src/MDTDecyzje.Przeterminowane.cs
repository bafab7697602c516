/*
 * Loads overdue fine decisions into the "MDTDecyzje" table of a caller-supplied DataSet for
 * several outputs: an interest report on one decision, a list of foreign-address decisions,
 * reminder and debt-title prints for domestic debtors, and a full-column list for the decisions
 * form. Each method raises its issue-date range to the SQL Server datetime floor, runs one SQL
 * statement through baza.PolDajDS_DA with positional parameters, keys the table on NrDec and
 * returns the same DataSet. Overdue status comes from the same four OR branches in every query:
 * plain decision, GITD ruling, court ruling, or instalments. In every method @0 is naDzien, so all
 * deadline tests compare against that day.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;
using Infra.Obliczenia;

namespace Infra.Mandaty
{
    public partial class MDTDecyzje: IKlasaDziedzinowa
    {
        #region Zestawienia

        /// <summary>
        /// Fills the table with the decision numbered nrDec, or leaves it without a row when that
        /// decision lacks WskOdsetki=1, is not overdue on naDzien, or has no matching debtor. nrDec
        /// must not be null, since its Length is read for the parameter size before the query runs.
        /// naDzien gets no 1753 floor here, so callers must pass a date a SQL Server datetime can
        /// hold. Zaplacono and SumaRat are summed without a date limit. In the instalment branch,
        /// KwotaRaty 1000, instalments after naDzien 400 and reminder costs 50 give 650, so 600
        /// paid keeps the row and 650 paid drops it.
        /// </summary>
        public static DataSet DajPrzeterminowaneRptOdsetkiDecyzja (DataSet ds, DateTime naDzien,
            string nrDec)
        {
            // Parameters: @0 is naDzien, @1 is nrDec. Every payment and reminder-cost sum is
            // limited to entries dated on or before @0, so the report shows the state on that day.
            // A decision qualifies only with WskOdsetki=1 and when one of four OR branches holds:
            // plain decision past TerminPlatnosci, GITD ruling past DataGITD, court ruling past
            // DataSad, or instalments past the last due date. Each branch compares the amount it
            // uses plus reminder costs with what was paid by @0.
            baza.PolDajDS_DA(@"SELECT d.WskOdsetki,
0 Wybrana, d.dluznik, l.nzSkr DluznikNazwa, d.nrDec, (select count(*) from MDTUpomnienia u1 where u1.nrdec=d.nrdec and u1.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, d.terminPlatnosci, d.kwotaDecyzji, d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, (select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec) Zaplacono,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws, MDTWplaty wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws, MDTWplaty wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom,
COALESCE((select sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec and z.Data<=@0), 0) ZaplaconoPrBank,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws, MDTWplaty wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia,
COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegoly ws, MDTWplaty wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws, MDTWplaty wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0) ZaplaconoBezRat,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws, MDTWplaty wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) ZaplaconoWRatach,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws, MDTWplaty wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty,
COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0) KosztUpomnien,
COALESCE((select sum(r.KwotaRaty) from MDTRaty r where r.NrDec=d.NrDec), 0) SumaRat,
(dbo.MDTDecAktualnaKwotaNaDzien(d.NrDec, @0) - dbo.MDTDecZaplaconoNaDzien(d.NrDec, @0) + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)) DoZaplaty
FROM MDTDluznicy l, MDTDecyzje d WHERE d.NrDec=@1 AND d.WskOdsetki=1 AND d.dluznik=l.symbol AND
(
((d.WskGITD=0 OR (d.WskGITD=1 AND d.DataWplGITD>@0)) AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL) OR (d.WskRaty=1 AND ((SELECT MAX(r.DataRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0)>@0)) OR d.DataRozstRaty IS NULL) AND (d.WskSad=0 OR (d.WskSad=1 AND d.DataRozstSad IS NOT NULL AND d.DataRozstSad>@0)) AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzien(d.NrDec, @0))
OR 
(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL) OR (d.WskRaty=1 AND ((SELECT MAX(r.DataRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0)>@0)) OR d.DataRozstRaty IS NULL) AND (d.WskSad=0 OR (d.WskSad=1 AND d.DataRozstSad IS NOT NULL AND d.DataRozstSad>@0)) AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzien(d.NrDec, @0))
OR
(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL) OR (d.WskRaty=1 AND ((SELECT MAX(r.DataRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0)>@0)) OR d.DataRozstRaty IS NULL) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzien(d.NrDec, @0))
OR
(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzien(d.NrDec, @0)) ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
"MDTDecyzje", ds, naDzien, DbType.DateTime, 4, nrDec, DbType.String, nrDec.Length);
            // NrDec is made the primary key so callers can find rows with Rows.Find. Setting it
            // throws if the query ever returns the same NrDec twice.
            ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] {ds.Tables["MDTDecyzje"].Columns["NrDec"]};
            // Returns the DataSet that was passed in, now holding the keyed table; no new DataSet
            // is created.
            return ds;
        }

        /// <summary>
        /// Lists foreign-address decisions (Poczta='ZAGRANICA') that are not suspended, have no
        /// debt title, were issued between odDnia and doDnia, and are overdue on naDzien under one
        /// of four branches. Unlike the interest report, payments and reminder costs here are not
        /// cut off at naDzien.
        /// </summary>
        public static DataSet DajPrzeterminowaneZagrWydruk(DataSet ds, DateTime odDnia, DateTime doDnia, DateTime naDzien)
        {

            // Both range bounds are raised to 1753-01-01, the smallest value a SQL Server datetime
            // parameter accepts, so DateTime.MinValue from an empty date field does not fail the
            // query.
            odDnia = Math2.Max(odDnia, new DateTime(1753, 01, 01));
            // Both bounds are inclusive, since the query tests dataWystawienia>=@1 and <=@2.
            // naDzien is bound without this floor.
            doDnia = Math2.Max(doDnia, new DateTime(1753, 01, 01));
            // Arguments bind in order, so naDzien is @0 and the range is @1 and @2. Only three
            // columns come back, and Lp is the decision's nrPorz, not a running count. The first
            // three branches need instalments off or KwotaRaty NULL, and the plain and GITD
            // branches also need WskSad=0, so a court case qualifies only through the court or
            // instalment branch. GITD example: KwotaGITD 300 plus reminder costs 20 is 320, so 310
            // paid keeps the row. In the instalment branch the inner MAX sees only dates before
            // naDzien, so it holds when some instalment falls before that day; with none, MAX is
            // NULL and the branch fails.
            baza.PolDajDS_DA(@"SELECT d.nrPorz Lp, d.nrDec, d.kwotaDecyzji FROM MDTDluznicy l, MDTDecyzje d WHERE d.dluznik=l.symbol AND l.Poczta='ZAGRANICA' AND d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.dataWystawienia>=@1 AND d.dataWystawienia<=@2 AND
(
(d.WskGITD=0 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))
OR 
(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))
OR
(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))
OR
(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec)) ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
"MDTDecyzje", ds, naDzien, DbType.DateTime, 4, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);
            // NrDec comes straight from d.nrDec, so the key holds as long as each decision yields
            // one row; a debtor symbol present twice in MDTDluznicy would repeat the decision and
            // make this throw.
            ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzje"].Columns["NrDec"] };
            // The caller's DataSet is returned with the table filled.
            return ds;
        }

        /// <summary>
        /// Reminder print: domestic debtors with no active reminder yet, overdue under the same
        /// four branches. KwotaDecyzji here is the outstanding balance (current amount plus
        /// reminder costs minus paid), not the original decision amount.
        /// </summary>
        public static DataSet DajPrzeterminowaneUpomWydruk(DataSet ds, DateTime odDnia, DateTime doDnia, DateTime naDzien)
        {
            // The range gets the same 1753 floor as in the other loaders; naDzien is passed as
            // given.
            odDnia = Math2.Max(odDnia, new DateTime(1753, 01, 01));
            // The query below skips any decision that already has an active reminder, so once a
            // reminder is made active the decision leaves the next print. Its KwotaDecyzji is a
            // balance: current amount 500 plus reminder costs 20 minus 100 paid gives 420.
            // DluznikNazwa joins nz1, nz2 and nz3 with spaces; under SQL Server's default null
            // handling a NULL part makes the whole name NULL.
            doDnia = Math2.Max(doDnia, new DateTime(1753, 01, 01));
            // NrDec shows the GITD decision number when one is set; an empty or NULL one falls
            // back to nrDec.
            baza.PolDajDS_DA(
                @"SELECT d.nrPorz Lp, CASE ISNULL(d.nrDecGITD, '') WHEN '' THEN d.nrDec ELSE d.nrDecGITD END NrDec, l.nz1+' '+l.nz2+' '+l.nz3 DluznikNazwa, dbo.MDTDecAktualnaKwota(d.NrDec)+ COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)-dbo.MDTDecZaplacono(d.NrDec) KwotaDecyzji FROM MDTDluznicy l, MDTDecyzje d
WHERE
d.dluznik=l.symbol AND l.Poczta<>'ZAGRANICA' AND d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.dataWystawienia>=@1 AND d.dataWystawienia<=@2 AND
(select count(*) from MDTUpomnienia u1 where u1.nrdec=d.nrdec and u1.aktywne=1)=0 AND
(
(d.WskGITD=0 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0) > dbo.MDTDecZaplacono(d.NrDec))
OR 
(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0) > dbo.MDTDecZaplacono(d.NrDec))
OR
(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))
OR
(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec)) ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
"MDTDecyzje", ds, naDzien, DbType.DateTime, 4, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);
            // NrDec here may be the GITD number, so two decisions sharing a nrDecGITD, or one
            // whose GITD number equals another's nrDec, make this key assignment throw.
            ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzje"].Columns["NrDec"] };
            // Returns the caller's DataSet.
            return ds;
        }

        /// <summary>
        /// Debt-title print: domestic decisions with an active reminder whose payment date has
        /// passed on naDzien and a positive balance. Reminder costs are left out of this balance.
        /// </summary>
        public static DataSet DajPrzeterminowaneTytWydruk(DataSet ds, DateTime odDnia, DateTime doDnia, DateTime naDzien)
        {

            // Only the issue-date range is floored; naDzien is used as given in the reminder and
            // deadline tests.
            odDnia = Math2.Max(odDnia, new DateTime(1753, 01, 01));
            // KwotaDecyzji uses kwotaGITD when it is not NULL, else kwotaDecyzji, minus all
            // payments: NULL kwotaGITD, 800 due and 300 paid give 500. A kwotaGITD of 0 is used as
            // is, so that balance is not positive and the row is dropped. The cost subqueries in
            // the overdue branches declare their own alias u, so they sum every reminder of the
            // decision, not only the joined one. If two active reminders share the latest
            // DataWyst, the query does not fix which one is joined.
            doDnia = Math2.Max(doDnia, new DateTime(1753, 01, 01));
            // MDTUpomnienia u is joined on the decision's latest active reminder only (as
            // DajAktywneUpomnienie picks it), so a decision comes back once even with two active
            // reminders.
            baza.PolDajDS_DA(@"SELECT d.nrPorz Lp, CASE ISNULL(d.nrDecGITD, '') WHEN '' THEN d.nrDec ELSE d.nrDecGITD END NrDec, l.nz1+' '+l.nz2+' '+l.nz3 DluznikNazwa, ISNULL(d.kwotaGITD, d.kwotaDecyzji)-ISNULL((select SUM(wpl.Kwota)+sum(wpl.oplataKomornicza)+sum(wpl.prowizjaBankowa) from MDTWplaty wpl where d.NrDec=wpl.NrDec), 0) KwotaDecyzji, u.NrUpomnienia, d.Uwagi FROM MDTDluznicy l, MDTDecyzje d, MDTUpomnienia u WHERE d.NrDec=u.NrDec AND u.aktywne=1 AND u.NrUpomnienia=(select top(1) u2.NrUpomnienia from MDTUpomnienia u2 where u2.NrDec=d.NrDec and u2.aktywne=1 order by u2.DataWyst desc) AND d.dluznik=l.symbol AND l.Poczta<>'ZAGRANICA' AND d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.dataWystawienia>=@1 AND d.dataWystawienia<=@2 AND (ISNULL(d.kwotaGITD, d.kwotaDecyzji)-ISNULL((select SUM(wpl.Kwota)+sum(wpl.oplataKomornicza)+sum(wpl.prowizjaBankowa) from MDTWplaty wpl where d.NrDec=wpl.NrDec), 0))>0 AND
(select count(*) from MDTUpomnienia u1 where u1.nrdec=d.nrdec and u1.aktywne=1 and u1.DataPlat IS NOT NULL AND u1.DataPlat<@0)>0 AND
((d.WskGITD=0 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))
OR 
(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))
OR
(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))
OR
(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec)) ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
"MDTDecyzje", ds, naDzien, DbType.DateTime, 4, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);
            // Same key rule as the reminder print: NrDec may hold the GITD number, and a repeated
            // value makes this throw.
            ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzje"].Columns["NrDec"] };
            // The caller's DataSet comes back with the table filled.
            return ds;
        }

        /// <summary>
        /// Same selection as the title print, but without the domestic filter and with the full
        /// column set for the decisions form. dluzRodzaj adds an extra debtor clause from
        /// KlauzulaDluznicy, placed before ORDER BY. Payments are not cut off at naDzien.
        /// </summary>
        public static DataSet DajPrzeterminowaneTytFrmMDTDecyzje(DataSet ds, DateTime odDnia, DateTime doDnia, DateTime naDzien, int dluzRodzaj)
        {
            // Floors the range as the other loaders do; naDzien, bound as @0, is passed as given.
            odDnia = Math2.Max(odDnia, new DateTime(1753, 01, 01));
            // Every row has Upomnienie of at least 1, because the WHERE needs an active reminder
            // whose DataPlat is before naDzien. Zaplacono has no COALESCE, so a decision with no
            // payments shows NULL there while the other sums show 0. ZaplaconoBezRat takes 'G'
            // detail sums when WskOdsetki=1; with WskOdsetki=0 it is the total paid when WskRaty=0
            // and 0 when WskRaty=1, and any other flag value gives NULL. The KlauzulaDluznicy text
            // is appended after the closing parenthesis of the OR group, so it does not fall
            // inside the last branch.
            doDnia = Math2.Max(doDnia, new DateTime(1753, 01, 01));
            // The computed terminPlatnosci picks the deadline from the stage the decision is at.
            // With instalments and one instalment row it is that row's date. The last WHEN repeats
            // the condition before it, so it never matches, and more than one instalment row falls
            // through to NULL.
            baza.PolDajDS_DA(@"SELECT d.WskOdsetki,
0 Wybrana, d.dluznik, l.nzSkr DluznikNazwa, d.nrDec, (select count(*) from MDTUpomnienia u1 where u1.nrdec=d.nrdec and u1.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, 
CASE WHEN (d.WskGITD=0 AND d.WskRaty=0 AND d.WskSad=0) THEN d.TerminPlatnosci
WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NULL) THEN NULL
WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NOT NULL) THEN d.DataGITD
WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NULL) THEN NULL
WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NOT NULL) THEN NULL
WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NOT NULL) THEN d.DataSad
WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataSad IS NOT NULL) THEN d.DataSad
WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataGITD IS NOT NULL) THEN d.DataGITD
WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL) THEN d.TerminPlatnosci
WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRaty r Where r.NrDec=d.NrDec)=1) THEN (select DataRaty from MDTRaty r Where r.NrDec=d.NrDec) 
WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRaty r Where r.NrDec=d.NrDec)=1) THEN NULL END terminPlatnosci, 
d.kwotaDecyzji, 
dbo.MDTDecAktualnaKwota(d.NrDec) KwotaDecyzjiAkt,
d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, (select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec) Zaplacono,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('1') and ws.NrDec=d.NrDec), 0) OpKomDec,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('2') and ws.NrDec=d.NrDec), 0) OpKomOds,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('3') and ws.NrDec=d.NrDec), 0) OpKomUpom,
COALESCE((select sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec), 0) ZaplaconoPrBank,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia,
COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki,
CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0)
WHEN 0 THEN CASE d.WskRaty WHEN 0 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec), 0) WHEN 1 THEN 0 END END ZaplaconoBezRat,
CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) 
WHEN 0 THEN CASE d.WskRaty WHEN 1 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec), 0) WHEN 0 THEN 0 END END ZaplaconoWRatach,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty,
COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0) KosztUpomnien,
COALESCE((select sum(r.KwotaRaty) from MDTRaty r where r.NrDec=d.NrDec), 0) SumaRat,
(dbo.MDTDecAktualnaKwota(d.NrDec) - dbo.MDTDecZaplacono(d.NrDec) + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)) DoZaplaty, 
DataUmorzenia, DataSkutCzyn,
DataKoniecOdsetek, NrPostSad, UwagiUpom, UwagiGITD, UwagiSad, UwagiUlga, UwagiTytul, DataPrzedawnienia
FROM MDTDluznicy l, MDTDecyzje d WHERE d.dluznik=l.symbol AND d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.dataWystawienia>=@1 AND d.dataWystawienia<=@2 AND
(select count(*) from MDTUpomnienia u1 where u1.nrdec=d.nrdec and u1.aktywne=1 and u1.DataPlat IS NOT NULL AND u1.DataPlat<@0)>0 AND
((d.WskGITD=0 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))
OR 
(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))
OR
(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))
OR
(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))" + KlauzulaDluznicy(dluzRodzaj) + " ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
            "MDTDecyzje", ds, naDzien, DbType.DateTime, 4, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);
            // NrDec here is d.nrDec, so the key needs the query to return each decision once; a
            // repeated debtor symbol in MDTDluznicy would repeat the row and make this throw.
            ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzje"].Columns["NrDec"] };
            // Returns the caller's DataSet with the loaded table.
            return ds;
        }
        #endregion
    }
}
