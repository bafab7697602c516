/*
 * Fills the MDTDecyzjeWITD table of the caller's DataSet with overdue decisions read through
 * baza.PolDajDS_DA, keys it on NrDec and returns that same DataSet. Each query judges overdue
 * status with four OR branches, one per stage (base term, GITD, court, instalments). Each branch
 * compares that stage's due date with @0, and that stage's amount plus reminder costs with
 * payments. The single-decision method counts payments and costs only up to @0, while the range
 * methods use all-time totals and first clamp their date bounds. Beyond that, the methods differ
 * in their filters: debtors abroad or at home, reminders present or absent, and the interest flag.
 */
using System;
using System.Data;
using Infra.Standardy;
using Infra.Bazy;
using Infra.Formy;
using System.Windows.Forms;
using Infra.Obliczenia;

namespace Infra.Mandaty {
    public partial class MDTDecyzjeWITD: IKlasaDziedzinowa {
        /// <summary>
        /// Loads one decision, named by nrDec, if it is overdue on naDzien and has the interest
        /// flag WskOdsetki=1; used for interest calculation. Payments and reminder costs count only
        /// up to naDzien, so the result is as of that day rather than today.
        /// </summary>
        public static DataSet DajPrzeterminowaneRptOdsetkiDecyzja(DataSet ds, DateTime naDzien, String nrDec)
        {
            // Parameters bind by position: @0 is naDzien and @1 is nrDec. nrDec.Length sets the
            // parameter size, so a null nrDec throws here before any query runs.
            baza.PolDajDS_DA(
                "SELECT d.WskOdsetki," + "\r\n"
                + "0 Wybrana, d.dluznik, l.nzSkr DluznikNazwa, d.nrDec, (select count(*) from MDTUpomnieniaWITD u1 where u1.nrdec=d.nrdec and u1.aktywne=1) Upomnienie, "
                + "d.nrPorz, d.dataWystawienia, d.dataOtrzymania, d.terminPlatnosci, d.kwotaDecyzji, d.nrPary, d.nrKonta, "
                + "d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, "
                + "d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, "
                + "d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, "
                + "d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, "
                + "(select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec) Zaplacono," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom," + "\r\n"
                + "COALESCE((select sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec and z.Data<=@0), 0) ZaplaconoPrBank," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia," + "\r\n"
                + "COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki,"+ "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0) ZaplaconoBezRat," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) ZaplaconoWRatach," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty," + "\r\n"
                + "COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0) KosztUpomnien," + "\r\n"
                + "COALESCE((select sum(r.KwotaRaty) from MDTRatyWITD r where r.NrDec=d.NrDec), 0) SumaRat," + "\r\n"
                + "(dbo.MDTDecAktualnaKwotaNaDzienWITD(d.NrDec, @0) - dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)) DoZaplaty, " + "\r\n"
                + "DataUmorzenia, DataSkutCzyn,"+ "\r\n"
                + "d.DataKoniecOdsetek, " + "\r\n"      
                + "d.NrPostSad, " + "\r\n"
                + "d.UwagiUpom, " + "\r\n"
                + "d.UwagiGITD, " + "\r\n"
                + "d.UwagiSad, " + "\r\n"
                + "d.UwagiUlga, " + "\r\n"
                + "d.UwagiTytul, " + "\r\n"
                + "d.DataPrzedawnienia" + "\r\n"
                + "FROM GetMDTDluznicyWITD l, MDTDecyzjeWITD d WHERE d.NrDec=@1 AND d.WskOdsetki=1 AND d.dluznik=l.symbol AND\r\n"
                + "(\r\n"
                + "((d.WskGITD=0 OR (d.WskGITD=1 AND d.DataWplGITD>@0)) AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL) OR (d.WskRaty=1 AND ((SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0)>@0)) OR d.DataRozstRaty IS NULL) AND (d.WskSad=0 OR (d.WskSad=1 AND d.DataRozstSad IS NOT NULL AND d.DataRozstSad>@0)) AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0))" + "\r\n"
                + "OR \r\n"
                + "(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL) OR (d.WskRaty=1 AND ((SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0)>@0)) OR d.DataRozstRaty IS NULL) AND (d.WskSad=0 OR (d.WskSad=1 AND d.DataRozstSad IS NOT NULL AND d.DataRozstSad>@0)) AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0))" + "\r\n"
                + "OR\r\n"
                + "(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL) OR (d.WskRaty=1 AND ((SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0)>@0)) OR d.DataRozstRaty IS NULL) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0))" + "\r\n"
                + "OR\r\n"
                + "(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0)) ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)"
                , "MDTDecyzjeWITD", ds, naDzien, DbType.DateTime, 4, nrDec, DbType.String, nrDec.Length);
            // Setting the key throws if NrDec repeats in the table. That cannot happen here,
            // because the query filters on a single NrDec.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
                // The table ends with one row or none. It is empty when the decision lacks
                // WskOdsetki=1, is not overdue on naDzien, or its debtor symbol has no row in
                // GetMDTDluznicyWITD, so check Rows.Count before reading. Zaplacono and SumaRat
                // are all-time totals, and Zaplacono is NULL when the decision has no payments.
                // The other Zaplacono columns and KosztUpomnien stop at naDzien and fall back to
                // 0. DoZaplaty is the amount due on naDzien, minus payments made by then, plus the
                // costs of reminders issued by then, for example 1000 - 300 + 15 = 715.
                return ds;
        }

        /// <summary>
        /// Lists overdue decisions for debtors abroad (Poczta='ZAGRANICA') that are not suspended
        /// and have no enforcement title. Only decisions issued between odDnia and doDnia are
        /// included.
        /// </summary>
        public static DataSet DajPrzeterminowaneZagrWydruk(DataSet ds, DateTime odDnia, DateTime doDnia, DateTime naDzien)
        {
            // SQL Server datetime cannot hold dates before 1 January 1753. Raising smaller values,
            // such as DateTime.MinValue from an empty picker, keeps the parameter in range and
            // still means "no lower bound".
            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            // A doDnia before 1753 becomes exactly 1 January 1753, so the range then keeps only
            // decisions issued up to that instant. An odDnia later than doDnia gives an empty
            // table rather than an error. Both bounds compare inclusively with dataWystawienia. So
            // if that column holds a time, a doDnia at midnight leaves out a decision issued later
            // that same day. The result has only Lp (the decision's nrPorz), nrDec and
            // kwotaDecyzji, which is the decided amount, not what remains to pay.
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));
            // @0 is naDzien, @1 is odDnia and @2 is doDnia, matching the order of the trailing
            // arguments. Unlike the single-decision query, payments and reminder costs here are
            // not cut off at naDzien. naDzien only decides which due dates count as past.
            baza.PolDajDS_DA(
                "SELECT d.nrPorz Lp, d.nrDec, d.kwotaDecyzji FROM GetMDTDluznicyWITD l, MDTDecyzjeWITD d WHERE d.dluznik=l.symbol AND l.Poczta='ZAGRANICA' AND d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.dataWystawienia>=@1 AND d.dataWystawienia<=@2 AND\r\n"
                + "(\r\n"
                + "(d.WskGITD=0 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplaconoWITD(d.NrDec))" + "\r\n"
                + "OR \r\n"
                + "(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplaconoWITD(d.NrDec))" + "\r\n"
                + "OR\r\n"
                + "(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplaconoWITD(d.NrDec))" + "\r\n"
                + "OR\r\n"
                + "(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplaconoWITD(d.NrDec)) ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)"
                , "MDTDecyzjeWITD", ds, naDzien, DbType.DateTime, 4, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);
            // The key requires each NrDec to appear once. The query joins each decision only to
            // its debtor, so uniqueness depends on GetMDTDluznicyWITD giving one row per symbol.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
            // The instalment branch needs an instalment dated before naDzien. MAX over no such
            // rows is NULL, the comparison is then unknown, and only the other branches can keep
            // the decision. When the branch applies, the amount due is KwotaRaty minus the
            // instalments dated after naDzien, plus all reminder costs. For example, 1200 - 800 +
            // 0 = 400 keeps the row if less than 400 was paid, and drops it at exactly 400 because
            // the test is strict. This printout ignores reminders, so a decision is listed whether
            // or not one is active.
            return ds;
        }

        /// <summary>
        /// Feeds the reminder form with overdue decisions that have no active reminder yet. Wybrana
        /// starts at 0 for every row.
        /// </summary>
        public static DataSet DajPrzeterminowaneUpomFrmMDTDecyzje(DataSet ds, DateTime odDnia, DateTime doDnia, DateTime naDzien, int dluzRodzaj)
        {
            // Clamped to the SQL Server datetime minimum; see DajPrzeterminowaneZagrWydruk.
            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            // dluzRodzaj passes through KlauzulaDluznicy, and the returned text is spliced in as
            // SQL, not as a parameter. It goes after the closing parenthesis of the OR group and
            // before ORDER BY, so it must be empty or read as a continuation of the WHERE clause.
            // Unlike the printouts, no Poczta filter applies, so debtors at home and abroad both
            // appear. A decision with WskGITD=1 and WskSad=1 can pass only the court or instalment
            // branch, because the GITD branch requires WskSad=0. In the court branch, KwotaSad and
            // DataSad decide.
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));
            // The terminPlatnosci column picks the due date from the stage the decision is at:
            // original term, GITD date, court date, or the date of the only instalment. When a
            // stage is flagged but its date is missing, the column is NULL.
            baza.PolDajDS_DA(
                "SELECT d.WskOdsetki," + "\r\n"
                + "0 Wybrana, d.dluznik, l.nzSkr DluznikNazwa, " + "\r\n"
                + "l.SyAnal, " + "\r\n"
                + "CASE (l.rodzPlat) WHEN '1' THEN 'Podmiot niebędący osobą fizyczną' WHEN '0' THEN 'Osoba fizyczna' ELSE l.RodzPlat END FormaPrawna," + "\r\n"
                + "d.nrDec, (select count(*) from MDTUpomnieniaWITD u1 where u1.nrdec=d.nrdec and u1.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, " + "\r\n"
                + "CASE WHEN (d.WskGITD=0 AND d.WskRaty=0 AND d.WskSad=0) THEN d.TerminPlatnosci" + "\r\n"
                + "WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NULL) THEN NULL" + "\r\n"
                + "WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NOT NULL) THEN d.DataGITD" + "\r\n"
                + "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NULL) THEN NULL" + "\r\n"
                + "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NOT NULL) THEN NULL" + "\r\n"
                + "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NOT NULL) THEN d.DataSad" + "\r\n"
                + "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataSad IS NOT NULL) THEN d.DataSad" + "\r\n"
                + "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataGITD IS NOT NULL) THEN d.DataGITD" + "\r\n"
                + "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL) THEN d.TerminPlatnosci" + "\r\n"
                + "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRatyWITD r Where r.NrDec=d.NrDec)=1) THEN (select DataRaty from MDTRatyWITD r Where r.NrDec=d.NrDec) " + "\r\n"
                + "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRatyWITD r Where r.NrDec=d.NrDec)=1) THEN NULL END terminPlatnosci, " + "\r\n"
                + "d.kwotaDecyzji, " + "\r\n"
                + "dbo.MDTDecAktualnaKwotaWITD(d.NrDec) KwotaDecyzjiAkt," + "\r\n"
                + "d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, "
                + "d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, "
                + "(select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec) Zaplacono," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('1') and ws.NrDec=d.NrDec), 0) OpKomDec," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('2') and ws.NrDec=d.NrDec), 0) OpKomOds," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('3') and ws.NrDec=d.NrDec), 0) OpKomUpom," + "\r\n"
                + "COALESCE((select sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) ZaplaconoPrBank," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia," + "\r\n"
                + "COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki," + "\r\n"
                + "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0)" + "\r\n"
                + "WHEN 0 THEN CASE d.WskRaty WHEN 0 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) WHEN 1 THEN 0 END END ZaplaconoBezRat," + "\r\n"
                + "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) " + "\r\n"
                + "WHEN 0 THEN CASE d.WskRaty WHEN 1 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) WHEN 0 THEN 0 END END ZaplaconoWRatach," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty," + "\r\n"
                + "COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0) KosztUpomnien," + "\r\n"
                + "COALESCE((select sum(r.KwotaRaty) from MDTRatyWITD r where r.NrDec=d.NrDec), 0) SumaRat," + "\r\n"
                + "(dbo.MDTDecAktualnaKwotaWITD(d.NrDec) - dbo.MDTDecZaplaconoWITD(d.NrDec) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)) DoZaplaty, " + "\r\n"
                + "DataUmorzenia, DataSkutCzyn," + "\r\n"
                + "d.DataKoniecOdsetek, " + "\r\n"
                + "d.NrPostSad, " + "\r\n"
                + "d.UwagiUpom, " + "\r\n"
                + "d.UwagiGITD, " + "\r\n"
                + "d.UwagiSad, " + "\r\n"
                + "d.UwagiUlga, " + "\r\n"
                + "d.UwagiTytul, " + "\r\n"
                + "d.DataPrzedawnienia" + "\r\n"
                + "FROM GetMDTDluznicyWITD l, MDTDecyzjeWITD d " + "\r\n"
                + "WHERE d.dluznik=l.symbol AND d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.dataWystawienia>=@1 AND d.dataWystawienia<=@2 AND\r\n"
                + "(select count(*) from MDTUpomnieniaWITD u1 where u1.nrdec=d.nrdec and u1.aktywne=1)=0 AND" + "\r\n"
                + "(\r\n"
                + "(d.WskGITD=0 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0) > dbo.MDTDecZaplaconoWITD(d.NrDec))" + "\r\n"
                + "OR \r\n"
                + "(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0) > dbo.MDTDecZaplaconoWITD(d.NrDec))" + "\r\n"
                + "OR\r\n"
                + "(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplaconoWITD(d.NrDec))" + "\r\n"
                + "OR\r\n"
                + "(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplaconoWITD(d.NrDec))" + KlauzulaDluznicy(dluzRodzaj) + " ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)"
                , "MDTDecyzjeWITD", ds, naDzien, DbType.DateTime, 4, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);
            // NrDec is unique here for the same reason as in DajPrzeterminowaneZagrWydruk.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
            // The WHEN clauses of the terminPlatnosci CASE are tried in order. So with WskGITD=1,
            // WskSad=1 and WskRaty=0 the column is DataSad, or NULL when DataSad is missing. When
            // WskRaty=1 with KwotaRaty set and either no instalment or two or more, no WHEN holds
            // and the column is NULL. For WskOdsetki=0, the whole payment total goes into
            // ZaplaconoBezRat when WskRaty=0, or into ZaplaconoWRatach when WskRaty=1, and the
            // other column gets 0. For example, payments of 100 + 5 + 2 give 107 and 0.
            // FormaPrawna shows text for rodzPlat '1' and '0' and passes other codes through
            // unchanged.
            return ds;
        }

        /// <summary>
        /// Printout of domestic overdue decisions that have no active reminder yet, issued between
        /// odDnia and doDnia.
        /// </summary>
        public static DataSet DajPrzeterminowaneUpomWydruk(DataSet ds, DateTime odDnia, DateTime doDnia, DateTime naDzien)
        {
            // Clamped to the SQL Server datetime minimum; see DajPrzeterminowaneZagrWydruk.
            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            // l.Poczta<>'ZAGRANICA' also drops debtors whose Poczta is NULL, because that
            // comparison is unknown. Such debtors appear in neither this list nor
            // DajPrzeterminowaneZagrWydruk. Overdue status here uses all-time payments and
            // reminder costs, so a payment dated after naDzien still counts against the debt. A
            // decision is left out as soon as any of its reminders is active, whatever that
            // reminder's dates. With WskRaty=1 and KwotaRaty set, only the instalment branch can
            // apply. A flagged GITD or court stage with no date leaves the decision to the
            // remaining branches.
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));
            // KwotaDecyzji in this output is the remaining debt, not the decided amount: current
            // amount plus reminder costs minus payments. Example: 400 + 12 - 150 = 262.
            baza.PolDajDS_DA(
                "SELECT d.nrPorz Lp, CASE ISNULL(d.nrDecGITD, '') WHEN '' THEN d.nrDec ELSE d.nrDecGITD END NrDec, l.nz1+' '+l.nz2+' '+l.nz3 DluznikNazwa, " + "\r\n"
                + "dbo.MDTDecAktualnaKwotaWITD(d.NrDec)+ COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)-dbo.MDTDecZaplaconoWITD(d.NrDec) KwotaDecyzji " + "\r\n"
                + "FROM GetMDTDluznicyWITD l, MDTDecyzjeWITD d" + "\r\n"
                + "WHERE d.dluznik=l.symbol AND l.Poczta<>'ZAGRANICA' AND d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.dataWystawienia>=@1 AND d.dataWystawienia<=@2 AND\r\n"
                + "(select count(*) from MDTUpomnieniaWITD u1 where u1.nrdec=d.nrdec and u1.aktywne=1)=0 AND" + "\r\n"
                + "(\r\n"
                + "(d.WskGITD=0 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0) > dbo.MDTDecZaplaconoWITD(d.NrDec))" + "\r\n"
                + "OR \r\n"
                + "(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0) > dbo.MDTDecZaplaconoWITD(d.NrDec))" + "\r\n"
                + "OR\r\n"
                + "(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplaconoWITD(d.NrDec))" + "\r\n"
                + "OR\r\n"
                + "(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplaconoWITD(d.NrDec)) ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)"
                , "MDTDecyzjeWITD", ds, naDzien, DbType.DateTime, 4, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);
            // The key is on the displayed number, which may be nrDecGITD. Two decisions with the
            // same GITD number would make this line throw.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
            // Lp is the decision's nrPorz, not a running number. Rows are ordered by issue year
            // and then by nrPorz converted to an integer, so a non-numeric nrPorz makes the query
            // fail with a conversion error. DluznikNazwa joins nz1, nz2 and nz3 with '+', which
            // under SQL Server's default settings gives NULL if any part is NULL. The printed
            // amount starts from MDTDecAktualnaKwotaWITD. The filter instead compares the stage
            // amount (KwotaDecyzji, KwotaGITD or KwotaSad) with payments, so the two can disagree
            // when that function returns something other than the stage amount.
            return ds;
        }

        /// <summary>
        /// Printout of domestic decisions ready for an enforcement title. Each must have an active
        /// reminder whose payment date passed before naDzien and still have an amount owing.
        /// </summary>
        public static DataSet DajPrzeterminowaneTytWydruk(DataSet ds, DateTime odDnia, DateTime doDnia, DateTime naDzien)
        {
            // Clamped to the SQL Server datetime minimum; see DajPrzeterminowaneZagrWydruk.
            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            // The reminder join and the top(1) subquery tie each row to the active reminder with
            // the latest DataWyst. If two active reminders share that DataWyst, the subquery has
            // no further ordering, so which NrUpomnienia is shown is not fixed. The DataPlat test
            // counts any active reminder whose payment date is before naDzien, not only the one
            // shown. Inside the COALESCE subqueries, the alias u names their own
            // MDTUpomnieniaWITD. So those sums cover every reminder of the decision, active or
            // not, not just the joined one.
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));
            // Here the amount owed is the GITD amount, or the decision amount when GITD is null,
            // minus all payments. Reminder costs are left out. Example: kwotaGITD null,
            // kwotaDecyzji 500, paid 200 gives 300.
            baza.PolDajDS_DA(
                "SELECT d.nrPorz Lp, CASE ISNULL(d.nrDecGITD, '') WHEN '' THEN d.nrDec ELSE d.nrDecGITD END NrDec, l.nz1+' '+l.nz2+' '+l.nz3 DluznikNazwa, "
                + "ISNULL(d.kwotaGITD, d.kwotaDecyzji)-ISNULL((select SUM(wpl.Kwota)+sum(wpl.oplataKomornicza)+sum(wpl.prowizjaBankowa) from MDTWplatyWITD wpl where d.NrDec=wpl.NrDec), 0) KwotaDecyzji, "
                + "u.NrUpomnienia, d.Uwagi "
                + "FROM GetMDTDluznicyWITD l, MDTDecyzjeWITD d, MDTUpomnieniaWITD u "
                + "WHERE d.NrDec=u.NrDec AND u.aktywne=1 AND u.NrUpomnienia=(select top(1) u2.NrUpomnienia from MDTUpomnieniaWITD u2 where u2.NrDec=d.NrDec and u2.aktywne=1 order by u2.DataWyst desc) AND d.dluznik=l.symbol AND l.Poczta<>'ZAGRANICA' AND d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.dataWystawienia>=@1 AND d.dataWystawienia<=@2 AND (ISNULL(d.kwotaGITD, d.kwotaDecyzji)-ISNULL((select SUM(wpl.Kwota)+sum(wpl.oplataKomornicza)+sum(wpl.prowizjaBankowa) from MDTWplatyWITD wpl where d.NrDec=wpl.NrDec), 0))>0 AND\r\n"
                + "(select count(*) from MDTUpomnieniaWITD u1 where u1.nrdec=d.nrdec and u1.aktywne=1 and u1.DataPlat IS NOT NULL AND u1.DataPlat<@0)>0 AND\r\n"
                + "((d.WskGITD=0 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplaconoWITD(d.NrDec))" + "\r\n"
                + "OR \r\n"
                + "(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplaconoWITD(d.NrDec))" + "\r\n"
                + "OR\r\n"
                + "(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplaconoWITD(d.NrDec))" + "\r\n"
                + "OR\r\n"
                + "(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplaconoWITD(d.NrDec)) ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)"
                , "MDTDecyzjeWITD", ds, naDzien, DbType.DateTime, 4, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);
            // Only the latest active reminder of a decision is joined, so two active reminders
            // do not repeat NrDec; two decisions sharing a displayed nrDecGITD still make it throw.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
            // A decision is listed only if ISNULL(kwotaGITD, kwotaDecyzji) minus all payments is
            // above 0, in addition to the stage test, which also adds reminder costs. For example,
            // take kwotaGITD 300, paid 300 and reminder cost 20, with the GITD dates in place. The
            // GITD branch holds because 320 > 300, but 300 - 300 = 0 fails the first test, so the
            // row is left out. When a court or instalment amount is set, the printed KwotaDecyzji
            // still starts from kwotaGITD or kwotaDecyzji, not from KwotaSad or KwotaRaty. Uwagi
            // is copied from the decision row.
            return ds;
        }
	}
}
