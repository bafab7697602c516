/*
 * Builds three read-only views of decisions into the table named "MDTDecyzjeWITD" of a DataSet the
 * caller passes in: a full list with computed payment columns, a simple print list and a print
 * list for a period with the current payment deadline and a status text. All three follow the same
 * steps. They raise both dates to the SQL Server floor, run one query through the shared static
 * baza with the two dates bound as @0 and @1, and key the table on NrDec. Because every call fills
 * the same table name, a DataSet should hold one of these views at a time.
 */
using System;
using System.Data;
using Infra.Obliczenia;

namespace Infra.Mandaty
{
  /// <summary>Listy i wydruki decyzji WITD o tym samym układzie co listy decyzji (MDTDecyzje).</summary>
  public partial class MDTDecyzjeWITD
  {
		/// <summary>
		/// Full list for the decisions form, filtered by issue date and, through KlauzulaDluznicy,
		/// by debtor kind (1 domestic, 2 foreign, anything else all). The terminPlatnosci CASE is
		/// tried top-down. With no appeal, court case or instalments it takes TerminPlatnosci. With
		/// an appeal only it takes DataGITD, or NULL. With a court case it takes DataSad, or NULL.
		/// With instalments but no KwotaRaty it takes DataSad, else DataGITD, else TerminPlatnosci.
		/// With KwotaRaty and exactly one MDTRatyWITD row it takes that row's date, and with more
		/// rows no branch matches, which gives NULL. DoZaplaty is the current amount minus the paid
		/// amount plus reminder costs, e.g. 500 - 200 + 16 = 316.
		/// </summary>
		public static DataSet DajWszystkoFrmMDTDecyzje(DataSet ds, DateTime odDnia, DateTime doDnia, int dluzRodzaj)
		{
            // SQL Server datetime cannot hold dates before 1753-01-01, so DateTime.MinValue or any
            // earlier date from a picker is raised to that floor before binding. Both ends are
            // inclusive, and a time part on doDnia cuts off decisions issued later that day.
            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            // After both raises, a range with odDnia later than doDnia simply yields an empty
            // table rather than an error.
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

            // Fills the "MDTDecyzjeWITD" table of the passed DataSet. Each summed column is wrapped in
            // COALESCE so that decisions with no payments, reminders or instalments show 0 instead
            // of NULL.
            baza.PolDajDS_DA(@"select d.WskOdsetki, 0 Wybrana,
d.dluznik, 
l.nzSkr DluznikNazwa, 
d.nrDec, 
(select count(*) from MDTUpomnieniaWITD u where u.nrdec=d.nrdec and u.aktywne=1) Upomnienie, 
d.nrPorz, 
d.dataWystawienia, 
d.dataOtrzymania, 
CASE WHEN (d.WskGITD=0 AND d.WskRaty=0 AND d.WskSad=0) THEN d.TerminPlatnosci
WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NULL) THEN NULL
WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NOT NULL) THEN d.DataGITD
WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NULL) THEN NULL
WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NOT NULL) THEN NULL
WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NOT NULL) THEN d.DataSad
WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataSad IS NOT NULL) THEN d.DataSad
WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataGITD IS NOT NULL) THEN d.DataGITD
WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL) THEN d.TerminPlatnosci
WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRatyWITD r Where r.NrDec=d.NrDec)=1) THEN (select DataRaty from MDTRatyWITD r Where r.NrDec=d.NrDec) 
WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRatyWITD r Where r.NrDec=d.NrDec)=1) THEN NULL END terminPlatnosci, 
d.kwotaDecyzji, 
dbo.MDTDecAktualnaKwotaWITD(d.NrDec) KwotaDecyzjiAkt,
d.nrPary, 
d.nrKonta, 
d.wskGITD, 
d.dataWplGITD, 
d.dataRozstGITD, 
d.dataGITD, 
d.dataOtrzGITD, 
d.wynikGITD, 
d.nrDecGITD, 
d.kwotaGITD, 
d.wskSad, 
d.dataSad, 
d.wynikSad, 
d.kwotaSad, 
d.wskWstrzymaj, 
d.wskRaty, 
d.kwotaRaty, 
d.wskTytul, 
d.kwotaTytul, 
d.dataTytul, 
d.nrTyt, 
d.Uwagi,
d.DataKoniecOdsetek, 
d.NrPostSad, 
d.UwagiUpom, 
d.UwagiGITD, 
d.UwagiSad, 
d.UwagiUlga, 
d.UwagiTytul, 
d.DataPrzedawnienia, 
d.oper, 
d.dataCzas, 
COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) Zaplacono,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('1') and ws.NrDec=d.NrDec), 0) OpKomDec,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('2') and ws.NrDec=d.NrDec), 0) OpKomOds,
COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('3') and ws.NrDec=d.NrDec), 0) OpKomUpom,
COALESCE((select sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) ZaplaconoPrBank,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia,
COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki,
CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0)
WHEN 0 THEN CASE d.WskRaty WHEN 0 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) WHEN 1 THEN 0 END END ZaplaconoBezRat,
CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) 
WHEN 0 THEN CASE d.WskRaty WHEN 1 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) WHEN 0 THEN 0 END END ZaplaconoWRatach,
COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty,
COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0) KosztUpomnien,
COALESCE((select sum(r.KwotaRaty) from MDTRatyWITD r where r.NrDec=d.NrDec), 0) SumaRat,
(dbo.MDTDecAktualnaKwotaWITD(d.NrDec) - dbo.MDTDecZaplaconoWITD(d.NrDec) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)) DoZaplaty, 
DataUmorzenia, DataSkutCzyn
from MDTDecyzjeWITD d, GetMDTDluznicyWITD l where d.dluznik=l.symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1" + KlauzulaDluznicy(dluzRodzaj) +
" ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);
			
			// Keying on NrDec lets callers use Rows.Find. Setting the key throws if the result
			// holds the same NrDec twice.
			ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
			
			// Returns the same DataSet instance that was passed in, so callers may chain the call
			// or ignore the result.
			return ds;
		}

        /// <summary>
        /// Print list over all debtors, with no debtor-kind filter, carrying only address and basic
        /// decision data. Rows are sorted by year and then by NrPorz, while Lp ignores the year. So
        /// a later-year NrPorz 2 placed after an earlier-year NrPorz 5 prints Lp 1 after Lp 2.
        /// NrPorz must convert to INT, or the whole query fails. The issue date comes back as
        /// DataDec, not DataWystawienia.
        /// </summary>
        public static DataSet DajWszystkoFrmMDTDecyzjeWydruk(DataSet ds, DateTime odDnia, DateTime doDnia)
        {
            // Same 1753 floor as in the full list, applied to both ends.
            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

            // The Lp column numbers rows by NrPorz alone. Foreign debtors get an empty city
            // because their postal town is the 'ZAGRANICA' marker.
            baza.PolDajDS_DA(@"select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) Lp,
l.nz1+' '+l.nz2+' '+l.nz3 NzSkr,
l.Ulica,
l.Kod,
CASE l.Poczta WHEN 'ZAGRANICA' THEN '' ELSE m.NMiasta END NMiasta,
l.Poczta,
d.NrDec,
d.KwotaDecyzji,
d.DataWystawienia DataDec,
d.DataOtrzymania DataOdb
from MDTDecyzjeWITD d, GetMDTDluznicyWITD l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta
where d.Dluznik=l.Symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1  ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

            // Throws if NrDec is not unique in the result.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };

            return ds;
        }

        public static DataSet DajWszystkoFrmMDTDecyzjeOkresWydruk(DataSet ds, DateTime odDnia, DateTime doDnia)
        {
            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            // Both ends are raised before binding, exactly as in the other two lists.
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

            // Here an empty Poczta is shown as 'ZAGRANICA' in the city column.
            baza.PolDajDS_DA(@"select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) Lp,
l.nz1+' '+l.nz2+' '+l.nz3 NzSkr,
l.Ulica,
l.Kod,
CASE l.Poczta WHEN '' THEN 'ZAGRANICA' ELSE m.NMiasta END NMiasta,
l.Poczta,
d.NrDec,
d.KwotaDecyzji,
d.DataOtrzymania,
CASE WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskRaty=1 AND d.WynikRaty<>'' AND COALESCE((SELECT SUM(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa) FROM MDTWplatyWITD w WHERE w.NrDec=d.NrDec), 0)<COALESCE((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE r.DataRaty<@1 AND r.NrDec=d.NrDec), 0) THEN (SELECT TOP(1) r.DataRaty FROM MDTRatyWITD r WHERE r.NrDec=d.NrDec AND r.DataRaty<@1 ORDER BY DataRaty DESC) 
	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskRaty=1 AND d.WynikRaty<>'' AND COALESCE((SELECT SUM(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa) FROM MDTWplatyWITD w WHERE w.NrDec=d.NrDec), 0)>=COALESCE((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE r.DataRaty<@1 AND r.NrDec=d.NrDec), 0) THEN (SELECT TOP(1) r.DataRaty FROM MDTRatyWITD r WHERE r.NrDec=d.NrDec AND r.DataRaty>@1 ORDER BY DataRaty ASC)
	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NOT NULL THEN d.DataSad
	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskGITD=1 AND d.WskSad=0 AND d.WskRaty=0 AND d.DataGITD IS NOT NULL THEN d.DataGITD
	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskGITD=0 AND d.WskSad=0 AND d.WskRaty=0 AND d.TerminPlatnosci IS NOT NULL THEN d.TerminPlatnosci
END TerminPlatnosci,
CASE WskWstrzymaj WHEN 1 THEN 'Decyzja wstrzymana. ' ELSE '' END
+
CASE WskGITD WHEN 1 THEN 'Odwołanie GITD. ' + WynikGITD + CASE WynikGITD WHEN '' THEN '' ELSE '. ' END ELSE '' END
+
CASE WskSad WHEN 1 THEN 'Postępowanie sądowe. ' + WynikSad + CASE WynikSad WHEN '' THEN '' ELSE '. ' END ELSE '' END
+
CASE WskRaty WHEN 1 THEN 'Wniosek o ulgę w spłacie. ' + WynikRaty + CASE WynikRaty WHEN '' THEN '' ELSE '. ' END ELSE '' END
AS Info,
d.DataWystawienia,
(COALESCE((select u.Koszt from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.Aktywne=1), 0)) Upom, 
0 Odsetki,
d.WskOdsetki
from MDTDecyzjeWITD d, GetMDTDluznicyWITD l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta
where d.Dluznik=l.Symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1  ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

            // Throws if NrDec is not unique in the result.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };

            // The caller's DataSet now carries this print layout under the same table name as the
            // other two lists.
            return ds;
        }

  }
}
