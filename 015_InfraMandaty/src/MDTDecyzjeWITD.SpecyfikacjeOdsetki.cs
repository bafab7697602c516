/*
 * Four static queries fill a caller-supplied DataSet with rows for decisions in MDTDecyzjeWITD,
 * each joined to the debtor view GetMDTDluznicyWITD, by passing a SQL text, a target table name,
 * the DataSet and value/DbType/4 triples to baza.PolDajDS_DA. The triples appear to bind in order
 * to @0, @1 and @2. The first two methods list decisions for a date range, by entry date or by
 * title date. The last two select overdue decisions with WskOdsetki=1 as of a given day and add
 * payment breakdowns limited to that day. Rows are sorted by issue year and then by NrPorz read as
 * an integer.
 */
using System;
using System.Linq;
using System.Data;
using Infra.Bazy;
namespace Infra.Mandaty
{
    public partial class MDTDecyzjeWITD : Standardy.IKlasaDziedzinowa
    {
        /// <summary>
        /// Lists decisions whose dataWprowadzenia falls within [dataOd, dataDo] into table
        /// MDTDecyzjeWITD, together with a formatted debtor line, a display decision number and the
        /// active reminder cost. Odsetki is returned as a constant 0 column.
        /// </summary>
        public static DataSet DajWszystkoSpecyfikacjaKarNalozonychDataWpr(DateTime dataOd, DateTime dataDo, DataSet ds)
        {
			// SQL Server datetime cannot hold dates before 1753-01-01, so earlier values such as
			// DateTime.MinValue are raised to that date before they are bound.
			if (dataOd < new DateTime(1753, 1, 1))
				dataOd = new DateTime(1753, 1, 1);
			if (dataDo < new DateTime(1753, 1, 1))
				dataDo = new DateTime(1753, 1, 1);
            // Dluznik is the three name parts plus " - ZAGRANICA" when Poczta is 'ZAGRANICA'.
            // Otherwise it is names, city, street and house number, with "/NrLokalu" added only
            // when the house number is non-empty, followed by postal code and post office. When
            // parameter '05NumDec_' reads 'True', NrDec gets the prefix and '10NumWITD_' text. A
            // '0' is inserted when the 4th character is '/': "123/2020" becomes
            // prefix+"0123/2020". NrDecMDT keeps the raw number. Lp numbers rows by NrPorz alone,
            // while the output is sorted by year first.
            baza.PolDajDS_DA(@"select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) Lp, CASE l.Poczta WHEN 'ZAGRANICA' THEN l.nz1+' '+l.nz2+' '+l.nz3+' - ZAGRANICA' ELSE l.nz1+' '+l.nz2+' '+l.nz3+', '+m.NMiasta+', '+l.Ulica+
CASE(l.NrDomu) WHEN '' THEN '' ELSE ' '+l.NrDomu + CASE (l.NrLokalu) WHEN '' THEN '' ELSE '/'+l.NrLokalu END END
+ ', '+l.Kod+' '+l.Poczta END Dluznik, CASE(p1.TekstParam) WHEN 'True' THEN ('WITD.DI.0152.'+p.TekstParam+CASE WHEN SUBSTRING(d.nrDec, 4, 1)='/' THEN '0' ELSE '' END + d.nrDec) ELSE d.nrDec END NrDec, d.nrDec NrDecMDT, d.dataWystawienia, d.kwotaDecyzji
Kwota, (COALESCE((select u.Koszt from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.Aktywne=1), 0)) Upom, 0 Odsetki, d.WskOdsetki from MDTDecyzjeWITD d LEFT OUTER JOIN MDTParGlob p ON p.SyParam='10NumWITD_' LEFT OUTER JOIN MDTParGlob p1 ON p1.SyParam='05NumDec_', GetMDTDluznicyWITD l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta where
d.dluznik=l.symbol AND d.dataWprowadzenia>=@0 AND d.dataWprowadzenia<=@1 ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzjeWITD", ds, dataOd, DbType.DateTime, 4, dataDo, DbType.DateTime, 4);
            // The key is the displayed NrDec column, which may carry the prefix, so lookups by key
            // must use that form. Assigning the key fails if two rows share a value.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] {
                ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"]};
            return ds;
        }
        /// <summary>
        /// Lists decisions whose dataTytul falls within [dataOd, dataDo], that have WskTytul=1 with
        /// a KwotaTytul and are not suspended. The rows go into table "Dane", and no primary key is
        /// set on it.
        /// </summary>
        public static DataSet DajWszystkoSpecyfikacjaEgzekucji(DateTime dataOd, DateTime dataDo, DataSet ds)
        {
			if (dataOd < new DateTime(1753, 1, 1))
				dataOd = new DateTime(1753, 1, 1);
			if (dataDo < new DateTime(1753, 1, 1))
				dataDo = new DateTime(1753, 1, 1);
            // Because of the WHERE filter, every CASE branch except the last requires WskTytul=0,
            // so KwotaDecyzjiPoZmianach always equals KwotaTytul here. Wplacono sums amount,
            // bailiff fee and bank commission over all payments, and it is NULL when none exist.
            // Raty is 1 only for two or more installment rows. In Uwagi, the suspension text never
            // appears because WskWstrzymaj=0 is required, and "Ilość rat" is appended only for 2+
            // installments.
            baza.PolDajDS_DA(@"select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) LP,
l.nz1+' '+l.nz2+' '+l.nz3 Dluznik,
d.NrDec,
d.DataWystawienia,
d.DataOtrzymania DataOdebrania,
d.KwotaDecyzji,
CASE WHEN WskGITD = 0 AND WskSad = 0 AND WskRaty = 0 AND WskTytul = 0 THEN d.KwotaDecyzji
     WHEN WskGITD = 1 AND KwotaGITD IS NOT NULL AND WskSad = 0 AND WskRaty = 0 AND WskTytul = 0 THEN d.KwotaGITD

     WHEN WskSad = 1 AND KwotaSad IS NOT NULL AND WskRaty = 0 AND WskTytul = 0 THEN d.KwotaSad

     WHEN WskRaty = 1 AND d.KwotaRaty IS NOT NULL AND WskTytul = 0 THEN d.KwotaRaty

     WHEN WskTytul = 1 AND d.KwotaTytul IS NOT NULL THEN d.KwotaTytul END KwotaDecyzjiPoZmianach,
(SELECT SUM(w.Kwota)+sum(w.oplataKomornicza)+sum(w.prowizjaBankowa) FROM MDTWplatyWITD w WHERE w.NrDec = d.NrDec) Wplacono,
CASE(SELECT COUNT(*) FROM MDTRatyWITD r WHERE r.NrDec = d.NrDec) WHEN 0 THEN 0 WHEN 1 THEN 0 ELSE 1 END Raty,
 CASE WskWstrzymaj WHEN 1 THEN 'Decyzja wstrzymana. ' ELSE '' END
 +
 CASE WskGITD WHEN 1 THEN 'Odwołanie GITD. ' + WynikGITD + CASE WynikGITD WHEN '' THEN '' ELSE '. ' END ELSE '' END
 +
 CASE WskSad WHEN 1 THEN 'Postępowanie sądowe. ' + WynikSad + CASE WynikSad WHEN '' THEN '' ELSE '. ' END ELSE '' END
 +
 CASE WskRaty WHEN 1 THEN 'Wniosek o ulgę w spłacie. ' + WynikRaty + CASE(SELECT COUNT(*) FROM MDTRatyWITD r WHERE r.NrDec = d.NrDec) WHEN 0 THEN '' WHEN 1 THEN '' ELSE ' Ilość rat: ' + CONVERT(VARCHAR, (SELECT COUNT(*) FROM MDTRatyWITD r WHERE r.NrDec = d.NrDec)) END ELSE '' END
      AS Uwagi
      from MDTDecyzjeWITD d, GetMDTDluznicyWITD l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta = m.NrMiasta
where d.Dluznik = l.Symbol AND d.dataTytul>=@0 AND d.dataTytul<=@1
AND (WskTytul = 1 AND d.KwotaTytul IS NOT NULL)
AND WskWstrzymaj=0  ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "Dane", ds, dataOd, DbType.DateTime, 4, dataDo, DbType.DateTime, 4);
            return ds;
        }
        public static DataSet DajPrzeterminowaneUpomFrmOdsetki(DataSet ds, DateTime odDnia, DateTime doDnia, DateTime naDzien)
        {
			// Only the range bounds are raised to 1753-01-01; naDzien is bound as given.
			if (odDnia < new DateTime(1753, 1, 1))
				odDnia = new DateTime(1753, 1, 1);
			if (doDnia < new DateTime(1753, 1, 1))
				doDnia = new DateTime(1753, 1, 1);
            // Zaplacono sums all payments regardless of date. The Zaplacono* breakdowns count only
            // payments with Data <= naDzien and are split by RodzWplaty code. For example, 'R' and
            // 'G' together form ZaplaconoDecyzji, while 'G' and 'R' alone give ZaplaconoBezRat and
            // ZaplaconoWRatach. DoZaplaty is the current amount minus the amount paid, both from
            // the database functions as of naDzien, plus reminder costs issued by then: 500 − 200
            // + 30 = 330. A row qualifies through any of four branches. The base branch needs
            // TerminPlatnosci before naDzien, with no GITD or court step dated on or before it.
            // The GITD branch uses DataGITD and KwotaGITD, and the court branch uses DataSad and
            // KwotaSad. The installment branch needs an installment dated before naDzien and
            // compares KwotaRaty less installments due after naDzien, plus costs: 1000 − 300 + 20
            // = 720 > 500 paid qualifies.
            baza.PolDajDS_DA(@"SELECT d.WskOdsetki,
0 Wybrana, d.dluznik, l.nzSkr DluznikNazwa, l.SyAnal, d.nrDec, (select count(*) from MDTUpomnieniaWITD u1 where u1.nrdec=d.nrdec and u1.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, d.terminPlatnosci, d.kwotaDecyzji, d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, (select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec) Zaplacono,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty = '1' and ws.NrDec=d.NrDec), 0) ZaplaconoOplKomDec,
COALESCE((select sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec and z.Data<=@0), 0) ZaplaconoPrBank,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia,
COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0) ZaplaconoBezRat,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) ZaplaconoWRatach,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty,
COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0) KosztUpomnien,
COALESCE((select sum(r.KwotaRaty) from MDTRatyWITD r where r.NrDec=d.NrDec), 0) SumaRat,
(dbo.MDTDecAktualnaKwotaNaDzienWITD(d.NrDec, @0) - dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)) DoZaplaty, 
DataUmorzenia, DataSkutCzyn,
d.DataKoniecOdsetek, 
d.NrPostSad, 
d.UwagiUpom, 
d.UwagiGITD, 
d.UwagiSad, 
d.UwagiUlga, 
d.UwagiTytul, 
d.DataPrzedawnienia
FROM GetMDTDluznicyWITD l, MDTDecyzjeWITD d WHERE d.WskOdsetki=1 AND d.dluznik=l.symbol AND d.dataWystawienia>=@1 AND d.dataWystawienia<=@2 AND
(
((d.WskGITD=0 OR (d.WskGITD=1 AND d.DataGITD IS NOT NULL AND d.DataGITD>@0)) AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL) OR (d.WskRaty=1 AND ((SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0)>@0)) OR d.DataRozstRaty IS NULL) AND (d.WskSad=0 OR (d.WskSad=1 AND d.DataSad IS NOT NULL AND d.DataSad>@0)) AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0))
OR 
(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL) OR (d.WskRaty=1 AND ((SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0)>@0)) OR d.DataRozstRaty IS NULL) AND (d.WskSad=0 OR (d.WskSad=1 AND d.DataSad IS NOT NULL AND d.DataSad>@0)) AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0))
OR
(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL) OR (d.WskRaty=1 AND ((SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0)>@0)) OR d.DataRozstRaty IS NULL) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0))
OR
(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0)) ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzjeWITD", ds, naDzien, DbType.DateTime, 4, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);
            // NrDec is the raw decision number here, so callers can find a row by the number
            // stored in MDTDecyzjeWITD.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] {
                ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"]};
            return ds;
        }
        public static DataSet DajPrzeterminowaneRptOdsetki(DataSet ds, DateTime naDzien)
        {
            // The base branch here tests DataWplGITD instead of DataGITD, and in the base and GITD
            // branches the court condition uses DataRozstSad instead of DataSad. A decision can
            // therefore qualify on a different date than in the form query. The court and
            // installment branches match the form query. In each branch the installment test
            // passes when WskRaty=0, when KwotaRaty is NULL, when an installment is due after
            // naDzien, or when DataRozstRaty is NULL.
            baza.PolDajDS_DA(@"SELECT d.WskOdsetki,
0 Wybrana, d.dluznik, l.nzSkr DluznikNazwa, d.nrDec, (select count(*) from MDTUpomnieniaWITD u1 where u1.nrdec=d.nrdec and u1.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, d.terminPlatnosci, d.kwotaDecyzji, d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, (select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec) Zaplacono,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty = '1' and ws.NrDec=d.NrDec), 0) ZaplaconoOplKomDec,
COALESCE((select sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec and z.Data<=@0), 0) ZaplaconoPrBank,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia,
COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0) ZaplaconoBezRat,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) ZaplaconoWRatach,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws, MDTWplatyWITD wp where wp.NrDec=ws.NrDec and wp.NrKol=ws.NrWplaty and wp.Data<=@0 and ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty,
COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0) KosztUpomnien,
COALESCE((select sum(r.KwotaRaty) from MDTRatyWITD r where r.NrDec=d.NrDec), 0) SumaRat,
(dbo.MDTDecAktualnaKwotaNaDzienWITD(d.NrDec, @0) - dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)) DoZaplaty, 
DataUmorzenia, DataSkutCzyn,
d.DataKoniecOdsetek, 
d.NrPostSad, 
d.UwagiUpom, 
d.UwagiGITD, 
d.UwagiSad, 
d.UwagiUlga, 
d.UwagiTytul, 
d.DataPrzedawnienia
FROM GetMDTDluznicyWITD l, MDTDecyzjeWITD d WHERE d.WskOdsetki=1 AND d.dluznik=l.symbol AND
(
((d.WskGITD=0 OR (d.WskGITD=1 AND d.DataWplGITD>@0)) AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL) OR (d.WskRaty=1 AND ((SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0)>@0)) OR d.DataRozstRaty IS NULL) AND (d.WskSad=0 OR (d.WskSad=1 AND d.DataRozstSad IS NOT NULL AND d.DataRozstSad>@0)) AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0))
OR 
(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL) OR (d.WskRaty=1 AND ((SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0)>@0)) OR d.DataRozstRaty IS NULL) AND (d.WskSad=0 OR (d.WskSad=1 AND d.DataRozstSad IS NOT NULL AND d.DataRozstSad>@0)) AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0))
OR
(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL) OR (d.WskRaty=1 AND ((SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0)>@0)) OR d.DataRozstRaty IS NULL) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0))
OR
(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.DataWyst<=@0), 0)>dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @0)) ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzjeWITD", ds, naDzien, DbType.DateTime, 4);
            // Keyed by the raw NrDec, like the form query, so rows from both methods can be
            // matched by decision number.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] {
                ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"]};
            return ds;
        }
    }
}
