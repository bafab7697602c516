/*
 * Static queries on a partial domain class that read penalty decisions and their debtor data into
 * a DataSet the caller supplies, for on-screen lists, printouts and spreadsheet specifications.
 * Each method clamps its two date bounds and passes one SQL text to baza.PolDajDS_DA, with those
 * bounds as @0 and @1. The result is read back from the table named MDTDecyzjeWITD, NrDec is set
 * as that table's primary key, and the same DataSet is returned. Payments, instalments and
 * reminders are totalled per decision by correlated subqueries keyed on NrDec.
 */
using System;
using System.Data;

using Infra;
using Infra.Bazy;
using Infra.Obliczenia;
using Infra.Standardy;

using Wydruki;

using Infra.Mandaty;
using Mdt = Infra.Mandaty;


namespace Infra.Mandaty {
    public partial class MDTDecyzjeWITD: IKlasaDziedzinowa {

        /// <summary>
        /// Lists issued decisions that have no DataOtrzymania and WskTytul=0, joined to debtor
        /// data, with payment breakdowns and the amount outstanding. dluzRodzaj only reaches
        /// KlauzulaDluznicy, whose text lands after the last WHERE condition and before ORDER BY,
        /// so it must read as a continuation of that WHERE clause. DoZaplaty is
        /// MDTDecAktualnaKwotaWITD minus MDTDecZaplaconoWITD plus all reminder costs, e.g. 500 −
        /// 200 + 30 = 330. When WskOdsetki is 1, ZaplaconoBezRat and ZaplaconoWRatach take detail
        /// kinds G and R. When it is 0, the whole payment total goes to one of them by WskRaty and
        /// the other gets 0.
        /// </summary>
        public static DataSet DajWszystkoFrmMDTDecyzjeNiedostarczone(DataSet ds, DateTime odDnia, DateTime doDnia, int dluzRodzaj) {

            // 1753-01-01 is the earliest value SQL Server's datetime type holds, so lifting the
            // bounds to it keeps a default DateTime.MinValue from overflowing the DbType.DateTime
            // parameters. Nothing orders the two bounds, so a doDnia earlier than odDnia simply
            // matches no rows.
            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

            // terminPlatnosci picks one date per case. With no appeal, court or instalment flag it
            // is TerminPlatnosci, and with WskGITD=1 it is DataGITD, NULL while that date is
            // missing. With WskSad=1 it is DataSad, NULL while DataSad is missing even if DataGITD
            // exists. For instalments without KwotaRaty it is DataSad, then DataGITD, then
            // TerminPlatnosci. With KwotaRaty set, only exactly one MDTRatyWITD row yields that
            // row's DataRaty, and any other count gives NULL. Zaplacono has no COALESCE, so a
            // decision without payments shows NULL there while the other sums show 0.
            baza.PolDajDS_DA(
                "select d.WskOdsetki, 0 Wybrana,\r\n" +
                "d.dluznik, l.nzSkr DluznikNazwa, \r\n" +
                "l.SyAnal, \r\n" +
                "CASE (l.rodzPlat) WHEN '1' THEN 'Podmiot niebędący osobą fizyczną' WHEN '0' THEN 'Osoba fizyczna' ELSE l.RodzPlat END FormaPrawna,\r\n" +
                "d.nrDec, (select count(*) from MDTUpomnieniaWITD u where u.nrdec=d.nrdec and u.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, \r\n" +
                "CASE WHEN (d.WskGITD=0 AND d.WskRaty=0 AND d.WskSad=0) THEN d.TerminPlatnosci\r\n" +
                "WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NULL) THEN NULL\r\n" +
                "WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NOT NULL) THEN d.DataGITD\r\n" +
                "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NULL) THEN NULL\r\n" +
                "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NOT NULL) THEN NULL\r\n" +
                "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NOT NULL) THEN d.DataSad\r\n" +
                "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataSad IS NOT NULL) THEN d.DataSad\r\n" +
                "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataGITD IS NOT NULL) THEN d.DataGITD\r\n" +
                "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL) THEN d.TerminPlatnosci\r\n" +
                "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRatyWITD r Where r.NrDec=d.NrDec)=1) THEN (select DataRaty from MDTRatyWITD r Where r.NrDec=d.NrDec) \r\n" +
                "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRatyWITD r Where r.NrDec=d.NrDec)=1) THEN NULL END terminPlatnosci, \r\n" +
                "d.kwotaDecyzji, \r\n" +
                "dbo.MDTDecAktualnaKwotaWITD(d.NrDec) KwotaDecyzjiAkt,\r\n" +
                "d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataSad, d.wynikSad, d.kwotaSad, d.wskWstrzymaj, d.wskRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, (select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec) Zaplacono,\r\n" +
                "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji,\r\n" +
                "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom,\r\n" +
                "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('1') and ws.NrDec=d.NrDec), 0) OpKomDec,\r\n" +
                "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('2') and ws.NrDec=d.NrDec), 0) OpKomOds,\r\n" +
                "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('3') and ws.NrDec=d.NrDec), 0) OpKomUpom,\r\n" +
                "COALESCE((select sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) ZaplaconoPrBank,\r\n" +
                "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia,\r\n" +
                "COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki,\r\n" +
                "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0)\r\n" +
                "WHEN 0 THEN CASE d.WskRaty WHEN 0 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) WHEN 1 THEN 0 END END ZaplaconoBezRat,\r\n" +
                "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) \r\n" +
                "WHEN 0 THEN CASE d.WskRaty WHEN 1 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) WHEN 0 THEN 0 END END ZaplaconoWRatach,\r\n" +
                "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty,\r\n" +
                "COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0) KosztUpomnien,\r\n" +
                "COALESCE((select sum(r.KwotaRaty) from MDTRatyWITD r where r.NrDec=d.NrDec), 0) SumaRat,\r\n" +
                "(dbo.MDTDecAktualnaKwotaWITD(d.NrDec) - dbo.MDTDecZaplaconoWITD(d.NrDec) + COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0)) DoZaplaty, \r\n" +
                "DataUmorzenia, DataSkutCzyn,\r\n" +
                "d.DataKoniecOdsetek, \r\n" +
                "d.NrPostSad, \r\n" +
                "d.UwagiUpom, \r\n" +
                "d.UwagiGITD, \r\n" +
                "d.UwagiSad, \r\n" +
                "d.UwagiUlga, \r\n" +
                "d.UwagiTytul, \r\n" +
                "d.DataPrzedawnienia\r\n" +
                "from MDTDecyzjeWITD d, GetMDTDluznicyWITD l where d.dluznik=l.symbol AND d.WskTytul=0 AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 AND d.DataOtrzymania IS NULL" +
                  KlauzulaDluznicy(dluzRodzaj)+ "  ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
                "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

            // Columns["NrDec"] finds the query's lower-case nrDec because DataColumnCollection
            // falls back to a case-insensitive name match. The key lets Rows.Find look up a
            // decision number. Setting it throws if the loaded rows repeat a NrDec, e.g. when
            // GetMDTDluznicyWITD returns two rows for one symbol.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
            return ds;
        }

        /// <summary>
        /// Printout of decisions without DataOtrzymania. Unlike the list above it has no WskTytul=0
        /// or debtor-kind condition, and it adds a mailing address and a status text. The issue
        /// date is returned under the DataOtrzymania name. NMiasta becomes 'ZAGRANICA' when Poczta
        /// is empty and stays NULL when no XSlMiast row matches. Info adds one sentence per set
        /// flag. For example, WskWstrzymaj=1 and WskGITD=1 with WynikGITD 'X' give 'Decyzja
        /// wstrzymana. Odwołanie GITD. X. ', while a NULL or empty result adds no trailing '. '.
        /// </summary>
        public static DataSet DajWszystkoFrmMDTDecyzjeNiedostarczoneWydruk(DataSet ds, DateTime odDnia, DateTime doDnia) {

            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

            // Lp counts rows by NrPorz alone, while the final ORDER BY sorts by year first. Across
            // years the numbering can differ from the printed order. For instalment cases, the
            // date is the latest instalment before @1 while payments trail the sum due by then,
            // and otherwise the first instalment after @1. Missing payments or instalments count
            // as zero. A suspended or titled decision gets NULL.
            baza.PolDajDS_DA(
                "select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) Lp,\r\n" +
                "l.nz1+' '+l.nz2+' '+l.nz3 NzSkr,\r\n" +
                "l.Ulica,\r\n" +
                "l.Kod,\r\n" +
                "CASE l.Poczta WHEN '' THEN 'ZAGRANICA' ELSE m.NMiasta END NMiasta,\r\n" +
                "l.Poczta,\r\n" +
                "d.NrDec,\r\n" +
                "d.KwotaDecyzji,\r\n" +
                "d.DataWystawienia DataOtrzymania,\r\n" +
                "CASE WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskRaty=1 AND d.WynikRaty<>'' AND COALESCE((SELECT SUM(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa) FROM MDTWplatyWITD w WHERE w.NrDec=d.NrDec), 0)<COALESCE((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE r.DataRaty<@1 AND r.NrDec=d.NrDec), 0) THEN (SELECT TOP(1) r.DataRaty FROM MDTRatyWITD r WHERE r.NrDec=d.NrDec AND r.DataRaty<@1 ORDER BY DataRaty DESC) \r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskRaty=1 AND d.WynikRaty<>'' AND COALESCE((SELECT SUM(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa) FROM MDTWplatyWITD w WHERE w.NrDec=d.NrDec), 0)>=COALESCE((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE r.DataRaty<@1 AND r.NrDec=d.NrDec), 0) THEN (SELECT TOP(1) r.DataRaty FROM MDTRatyWITD r WHERE r.NrDec=d.NrDec AND r.DataRaty>@1 ORDER BY DataRaty ASC)\r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NOT NULL THEN d.DataSad\r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskGITD=1 AND d.WskSad=0 AND d.WskRaty=0 AND d.DataGITD IS NOT NULL THEN d.DataGITD\r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskGITD=0 AND d.WskSad=0 AND d.WskRaty=0 AND d.TerminPlatnosci IS NOT NULL THEN d.TerminPlatnosci\r\n" +
                "END TerminPlatnosci,\r\n" +
                "CASE WskWstrzymaj WHEN 1 THEN 'Decyzja wstrzymana. ' ELSE '' END\r\n" +
                "+\r\n" +
                "CASE WskGITD WHEN 1 THEN 'Odwołanie GITD. ' + COALESCE(WynikGITD, '') + CASE COALESCE(WynikGITD, '') WHEN '' THEN '' ELSE '. ' END ELSE '' END\r\n" +
                "+\r\n" +
                "CASE WskSad WHEN 1 THEN 'Postępowanie sądowe. ' + COALESCE(WynikSad, '') + CASE COALESCE(WynikSad, '') WHEN '' THEN '' ELSE '. ' END ELSE '' END\r\n" +
                "+\r\n" +
                "CASE WskRaty WHEN 1 THEN 'Wniosek o ulgę w spłacie. ' + COALESCE(WynikRaty, '') + CASE COALESCE(WynikRaty, '') WHEN '' THEN '' ELSE '. ' END ELSE '' END\r\n" +
                "AS Info,\r\n" +
                "Uwagi\r\n" +
                "from MDTDecyzjeWITD d, GetMDTDluznicyWITD l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta\r\n" +
                "where d.Dluznik=l.Symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 AND d.DataOtrzymania IS NULL  ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
                "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
            return ds;
        }

        /// <summary>
        /// Printout of appeals still waiting for a result: WskGITD=1, WynikGITD NULL or empty, and
        /// DataWplGITD no later than doDnia. A NULL DataWplGITD fails that comparison, so such rows
        /// are left out. DoZaplaty here is the original KwotaDecyzji minus MDTDecZaplaconoWITD,
        /// with neither the current-amount function nor reminder costs, e.g. 500 − 120 = 380.
        /// </summary>
        public static DataSet DajWszystkoFrmMDTDecyzjeOdwOkresWydruk(DataSet ds, DateTime odDnia, DateTime doDnia) {

            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

            // Unlike the other printouts, NMiasta tests Poczta for the literal 'ZAGRANICA', and
            // COALESCE turns a missing city into an empty string instead of NULL.
            baza.PolDajDS_DA(
                "select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) Lp,\r\n" +
                "l.nz1+' '+l.nz2+' '+l.nz3 NzSkr,\r\n" +
                "l.Ulica,\r\n" +
                "l.Kod,\r\n" +
                "COALESCE(CASE l.Poczta WHEN 'ZAGRANICA' THEN 'ZAGRANICA' ELSE m.NMiasta END,'') NMiasta,\r\n" +
                "l.Poczta,\r\n" +
                "d.NrDec,\r\n" +
                "d.KwotaDecyzji,\r\n" +
                "d.DataWplGITD,\r\n" +
                "(d.KwotaDecyzji)-(select dbo.MDTDecZaplaconoWITD(d.NrDec)) DoZaplaty\r\n" +
                "from MDTDecyzjeWITD d, GetMDTDluznicyWITD l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta\r\n" +
                "where d.Dluznik=l.Symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 and d.WskGITD=1 and (d.WynikGITD IS NULL OR d.WynikGITD='') and DataWplGITD<=@1 ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
                "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
            return ds;
        }

        /// <summary>
        /// Printout of court cases with no result yet (WskSad=1, WynikSad NULL or empty). The
        /// amount and DoZaplaty use KwotaGITD whenever WskGITD is not 0 and KwotaDecyzji otherwise,
        /// e.g. KwotaGITD 300 with 50 paid gives 250. The issue date is returned as DataWplGITD, so
        /// the column names match the appeal printout.
        /// </summary>
        public static DataSet DajWszystkoFrmMDTDecyzjeSkargiOkresWydruk(DataSet ds, DateTime odDnia, DateTime doDnia) {

            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

            baza.PolDajDS_DA(
                "select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) Lp,\r\n" +
                "l.nz1+' '+l.nz2+' '+l.nz3 NzSkr,\r\n" +
                "l.Ulica,\r\n" +
                "l.Kod,\r\n" +
                "CASE l.Poczta WHEN '' THEN 'ZAGRANICA' ELSE m.NMiasta END NMiasta,\r\n" +
                "l.Poczta,\r\n" +
                "d.NrDec,\r\n" +
                "case WskGITD WHEN 0 THEN d.KwotaDecyzji ELSE d.KwotaGITD END KwotaDecyzji,\r\n" +
                "d.DataWystawienia DataWplGITD,\r\n" +
                "(case WskGITD WHEN 0 THEN d.KwotaDecyzji ELSE d.KwotaGITD END)-(select dbo.MDTDecZaplaconoWITD(d.NrDec)) DoZaplaty\r\n" +
                "from MDTDecyzjeWITD d, GetMDTDluznicyWITD l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta\r\n" +
                "where d.Dluznik=l.Symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 and d.WskSad=1 and (d.WynikSad IS NULL OR d.WynikSad='') ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
                "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
            return ds;
        }

        /// <summary>
        /// Printout of instalment requests that have no KwotaRaty yet (WskRaty=1), returning
        /// DataWplywuRaty under the DataWplGITD name. Unlike the appeal and court printouts it has
        /// no DoZaplaty column.
        /// </summary>
        public static DataSet DajWszystkoFrmMDTDecyzjeRatyOkresWydruk(DataSet ds, DateTime odDnia, DateTime doDnia) {

            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

            baza.PolDajDS_DA(
                "select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) Lp,\r\n" +
                "l.nz1+' '+l.nz2+' '+l.nz3 NzSkr,\r\n" +
                "l.Ulica,\r\n" +
                "l.Kod,\r\n" +
                "CASE l.Poczta WHEN '' THEN 'ZAGRANICA' ELSE m.NMiasta END NMiasta,\r\n" +
                "l.Poczta,\r\n" +
                "d.NrDec,\r\n" +
                "d.KwotaDecyzji,\r\n" +
                "d.DataWplywuRaty DataWplGITD\r\n" +
                "from MDTDecyzjeWITD d, GetMDTDluznicyWITD l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta\r\n" +
                "where d.Dluznik=l.Symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 and d.WskRaty=1 and d.KwotaRaty IS NULL ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
                "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
            return ds;
        }

        /// <summary>
        /// Spreadsheet specification of every decision issued in the range, whatever its delivery
        /// or title state, with all status columns and the same TerminPlatnosci rule as the
        /// undelivered printout. Its parameters come as dataOd, dataDo, ds, while the form methods
        /// take the DataSet first.
        /// </summary>
        public static DataSet DajWszystkoXlsSpecyfikacjaKarNalozonych(DateTime dataOd, DateTime dataDo, DataSet ds) {
            dataOd = Math2.Max(dataOd, new DateTime(1753, 1, 1));
            dataDo = Math2.Max(dataDo, new DateTime(1753, 1, 1));

            // Instalment dates are compared strictly with @1, so an instalment dated exactly
            // doDnia is returned by neither branch. Example: instalments of 100 on 10 Jan and 10
            // Feb, doDnia 15 Feb and payments of 150 give 150 < 200, so the date is 10 Feb. With
            // 200 paid it is the first instalment after 15 Feb, or NULL if there is none.
            // Suspended or titled decisions, and those with WynikRaty empty or NULL, fall through
            // to NULL.
            baza.PolDajDS_DA(
                "select d.dluznik, l.nz1+' '+l.nz2+' '+l.nz3 DluznikNazwa, d.nrDec, (select count(*) from MDTUpomnieniaWITD u where u.nrdec=d.nrdec and u.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, \r\n" +
                "    CASE WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskRaty=1 AND d.WynikRaty<>'' AND COALESCE((SELECT SUM(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa) FROM MDTWplatyWITD w WHERE w.NrDec=d.NrDec), 0)<COALESCE((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE r.DataRaty<@1 AND r.NrDec=d.NrDec), 0) THEN (SELECT TOP(1) r.DataRaty FROM MDTRatyWITD r WHERE r.NrDec=d.NrDec AND r.DataRaty<@1 ORDER BY DataRaty DESC) \r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskRaty=1 AND d.WynikRaty<>'' AND COALESCE((SELECT SUM(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa) FROM MDTWplatyWITD w WHERE w.NrDec=d.NrDec), 0)>=COALESCE((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE r.DataRaty<@1 AND r.NrDec=d.NrDec), 0) THEN (SELECT TOP(1) r.DataRaty FROM MDTRatyWITD r WHERE r.NrDec=d.NrDec AND r.DataRaty>@1 ORDER BY DataRaty ASC)\r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NOT NULL THEN d.DataSad\r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskGITD=1 AND d.WskSad=0 AND d.WskRaty=0 AND d.DataGITD IS NOT NULL THEN d.DataGITD\r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskGITD=0 AND d.WskSad=0 AND d.WskRaty=0 AND d.TerminPlatnosci IS NOT NULL THEN d.TerminPlatnosci\r\n" +
                "END TerminPlatnosci, d.kwotaDecyzji, d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, (select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec) Zaplacono from MDTDecyzjeWITD d, GetMDTDluznicyWITD l where d.dluznik=l.symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)" +
                "", "MDTDecyzjeWITD", ds, dataOd, DbType.DateTime, 4, dataDo, DbType.DateTime, 4);

            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
            return ds;
        }

        /// <summary>
        /// Same columns and date rules as DajWszystkoXlsSpecyfikacjaKarNalozonych, but the range is
        /// matched against dataWprowadzenia while rows are still sorted by issue year and NrPorz. A
        /// NULL dataWprowadzenia leaves the row out.
        /// </summary>
        public static DataSet DajWszystkoXlsSpecyfikacjaKarNalozonychDataWpr(DateTime dataOd, DateTime dataDo, DataSet ds) {
            dataOd = Math2.Max(dataOd, new DateTime(1753, 1, 1));
            dataDo = Math2.Max(dataDo, new DateTime(1753, 1, 1));

            baza.PolDajDS_DA(
                "select d.dluznik, l.nz1+' '+l.nz2+' '+l.nz3 DluznikNazwa, d.nrDec, (select count(*) from MDTUpomnieniaWITD u where u.nrdec=d.nrdec and u.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, \r\n" +
                "CASE WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskRaty=1 AND d.WynikRaty<>'' AND COALESCE((SELECT SUM(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa) FROM MDTWplatyWITD w WHERE w.NrDec=d.NrDec), 0)<COALESCE((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE r.DataRaty<@1 AND r.NrDec=d.NrDec), 0) THEN (SELECT TOP(1) r.DataRaty FROM MDTRatyWITD r WHERE r.NrDec=d.NrDec AND r.DataRaty<@1 ORDER BY DataRaty DESC) \r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskRaty=1 AND d.WynikRaty<>'' AND COALESCE((SELECT SUM(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa) FROM MDTWplatyWITD w WHERE w.NrDec=d.NrDec), 0)>=COALESCE((SELECT SUM(r.KwotaRaty) FROM MDTRatyWITD r WHERE r.DataRaty<@1 AND r.NrDec=d.NrDec), 0) THEN (SELECT TOP(1) r.DataRaty FROM MDTRatyWITD r WHERE r.NrDec=d.NrDec AND r.DataRaty>@1 ORDER BY DataRaty ASC)\r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NOT NULL THEN d.DataSad\r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskGITD=1 AND d.WskSad=0 AND d.WskRaty=0 AND d.DataGITD IS NOT NULL THEN d.DataGITD\r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskGITD=0 AND d.WskSad=0 AND d.WskRaty=0 AND d.TerminPlatnosci IS NOT NULL THEN d.TerminPlatnosci\r\n" +
                "END TerminPlatnosci, d.kwotaDecyzji, d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, (select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec) Zaplacono from MDTDecyzjeWITD d, GetMDTDluznicyWITD l where d.dluznik=l.symbol AND d.dataWprowadzenia>=@0 AND d.dataWprowadzenia<=@1 ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)" +
                "", "MDTDecyzjeWITD", ds, dataOd, DbType.DateTime, 4, dataDo, DbType.DateTime, 4);

            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
            return ds;
        }

        /// <summary>
        /// Specification listing with one address string per debtor, a display decision number and
        /// the cost of the active reminder. Odsetki is a constant 0 returned beside WskOdsetki, and
        /// NrDecMDT keeps the raw number.
        /// </summary>
        public static DataSet DajWszystkoSpecyfikacjaKarNalozonych(DateTime dataOd, DateTime dataDo, DataSet ds) {
            dataOd = Math2.Max(dataOd, new DateTime(1753, 1, 1));
            dataDo = Math2.Max(dataDo, new DateTime(1753, 1, 1));

            // For Poczta 'ZAGRANICA', Dluznik is the name plus ' - ZAGRANICA'. Otherwise it joins
            // name, city, street, house number with '/flat' when present, postcode and post
            // office. Under SQL Server's default null concatenation, a missing XSlMiast city makes
            // the whole string NULL. When p1.TekstParam is 'True', NrDec gets the fixed prefix and
            // p.TekstParam, plus '0' when the fourth character is '/', so '123/2021' ends in
            // '0123/2021'. A missing p1 row leaves the raw number. The Upom subquery needs at most
            // one active reminder per decision, or the statement fails.
            baza.PolDajDS_DA(
                "select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) Lp, CASE l.Poczta WHEN 'ZAGRANICA' THEN l.nz1+' '+l.nz2+' '+l.nz3+' - ZAGRANICA' ELSE l.nz1+' '+l.nz2+' '+l.nz3+', '+m.NMiasta+', '+l.Ulica+ CASE(l.NrDomu) WHEN '' THEN '' ELSE ' '+l.NrDomu + CASE (l.NrLokalu) WHEN '' THEN '' ELSE '/'+l.NrLokalu END END+', '+l.Kod+' '+l.Poczta END Dluznik, CASE(p1.TekstParam) WHEN 'True' THEN ('WITD.DI.0152.'+p.TekstParam+CASE WHEN SUBSTRING(d.nrDec, 4, 1)='/' THEN '0' ELSE '' END + d.nrDec) ELSE d.nrDec END NrDec, d.nrDec NrDecMDT, d.dataWystawienia, d.kwotaDecyzji Kwota, (COALESCE((select u.Koszt from MDTUpomnieniaWITD u where u.NrDec=d.NrDec and u.Aktywne=1), 0)) Upom, 0 Odsetki, d.WskOdsetki from MDTDecyzjeWITD d LEFT OUTER JOIN MDTParGlob p ON p.SyParam='10NumWITD_' LEFT OUTER JOIN MDTParGlob p1 ON p1.SyParam='05NumDec_', GetMDTDluznicyWITD l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta where d.dluznik=l.symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
                "MDTDecyzjeWITD", ds, dataOd, DbType.DateTime, 4, dataDo, DbType.DateTime, 4);

            // The key here is the formatted NrDec, not NrDecMDT. When p1 says 'True' but no p row
            // exists, the concatenation yields NULL, and setting the key fails on that row.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };
            return ds;
        }
    }
}
