using System;
using System.Data;
using Infra.Automaty;
using Infra.Obliczenia;

namespace Infra.Mandaty
{
  /// <summary>Zestawienia decyzji do wydruków okna decyzji, jak te same zestawienia decyzji WITD.</summary>
  public partial class MDTDecyzje
  {

        /// <summary>
        /// Unlike the on-screen list, this one does not exclude titled decisions and has no
        /// debtor-kind filter. An empty Poczta is printed as ZAGRANICA. The issue date is returned
        /// under the name DataOtrzymania.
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
                "CASE WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskRaty=1 AND d.WynikRaty<>'' AND COALESCE((SELECT SUM(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa) FROM MDTWplaty w WHERE w.NrDec=d.NrDec), 0)<COALESCE((SELECT SUM(r.KwotaRaty) FROM MDTRaty r WHERE r.DataRaty<@1 AND r.NrDec=d.NrDec), 0) THEN (SELECT TOP(1) r.DataRaty FROM MDTRaty r WHERE r.NrDec=d.NrDec AND r.DataRaty<@1 ORDER BY DataRaty DESC) \r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskRaty=1 AND d.WynikRaty<>'' AND COALESCE((SELECT SUM(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa) FROM MDTWplaty w WHERE w.NrDec=d.NrDec), 0)>=COALESCE((SELECT SUM(r.KwotaRaty) FROM MDTRaty r WHERE r.DataRaty<@1 AND r.NrDec=d.NrDec), 0) THEN (SELECT TOP(1) r.DataRaty FROM MDTRaty r WHERE r.NrDec=d.NrDec AND r.DataRaty>@1 ORDER BY DataRaty ASC)\r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NOT NULL THEN d.DataSad\r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskGITD=1 AND d.WskSad=0 AND d.WskRaty=0 AND d.DataGITD IS NOT NULL THEN d.DataGITD\r\n" +
                "	WHEN d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.WskGITD=0 AND d.WskSad=0 AND d.WskRaty=0 AND d.TerminPlatnosci IS NOT NULL THEN d.TerminPlatnosci\r\n" +
                "END TerminPlatnosci,\r\n" +
                "CASE WskWstrzymaj WHEN 1 THEN 'Decyzja wstrzymana. ' ELSE '' END\r\n" +
                "+\r\n" +
                "CASE WskGITD WHEN 1 THEN 'Odwołanie GITD. ' + WynikGITD + CASE WynikGITD WHEN '' THEN '' ELSE '. ' END ELSE '' END\r\n" +
                "+\r\n" +
                "CASE WskSad WHEN 1 THEN 'Postępowanie sądowe. ' + WynikSad + CASE WynikSad WHEN '' THEN '' ELSE '. ' END ELSE '' END\r\n" +
                "+\r\n" +
                "CASE WskRaty WHEN 1 THEN 'Wniosek o ulgę w spłacie. ' + WynikRaty + CASE WynikRaty WHEN '' THEN '' ELSE '. ' END ELSE '' END\r\n" +
                "AS Info,\r\n" +
                "Uwagi\r\n" +
                "from MDTDecyzje d, MDTDluznicy l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta\r\n" +
                "where d.Dluznik=l.Symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 AND d.DataOtrzymania IS NULL  ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
                "MDTDecyzje", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

            ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzje"].Columns["NrDec"] };
            return ds;
        }


        /// <summary>
        /// Lists decisions with a GITD appeal that has no result yet and was lodged by the end
        /// date. DoZaplaty here ignores the GITD amount, for example 1000 - 250 = 750. Unlike the
        /// other prints, NMiasta falls back to '' rather than NULL when no city matches.
        /// </summary>
        public static DataSet DajWszystkoFrmMDTDecyzjeOdwOkresWydruk(DataSet ds, DateTime odDnia, DateTime doDnia) {

            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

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
                "(d.KwotaDecyzji)-(select dbo.MDTDecZaplacono(d.NrDec)) DoZaplaty\r\n" +
                "from MDTDecyzje d, MDTDluznicy l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta\r\n" +
                "where d.Dluznik=l.Symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 and d.WskGITD=1 and (d.WynikGITD IS NULL OR d.WynikGITD='') and DataWplGITD<=@1 ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
                "MDTDecyzje", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

            ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzje"].Columns["NrDec"] };
            return ds;
        }


        /// <summary>
        /// Lists decisions in court with no court result. The amount switches to KwotaGITD once an
        /// appeal exists. For example, a 1000 decision cut to 600 by GITD with 100 paid shows
        /// DoZaplaty 500. DataWystawienia is returned under the name DataWplGITD.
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
                "(case WskGITD WHEN 0 THEN d.KwotaDecyzji ELSE d.KwotaGITD END)-(select dbo.MDTDecZaplacono(d.NrDec)) DoZaplaty\r\n" +
                "from MDTDecyzje d, MDTDluznicy l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta\r\n" +
                "where d.Dluznik=l.Symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 and d.WskSad=1 and (d.WynikSad IS NULL OR d.WynikSad='') ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
                "MDTDecyzje", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

            ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzje"].Columns["NrDec"] };
            return ds;
        }


        /// <summary>
        /// An instalment request counts as open while KwotaRaty is still NULL. The request date is
        /// returned under the name DataWplGITD.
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
                "from MDTDecyzje d, MDTDluznicy l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta\r\n" +
                "where d.Dluznik=l.Symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 and d.WskRaty=1 and d.KwotaRaty IS NULL ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
                "MDTDecyzje", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

            ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzje"].Columns["NrDec"] };
            return ds;
        }


		/// <summary>
		/// Zwraca dataset z listą tytułów wykonawczych do wydruku. Dane są posortowane od najstarszej decyzji.
		/// </summary>
		/// <param name="ds">Obiekt DataSet do którego będą dodane dane.</param>
		/// <param name="odDnia">Data od której będzie następowało wyszukiwanie.</param>
		/// <param name="doDnia">Data do której będzie następowało wyszukiwanie.</param>
		/// <returns>Lista tytułów do decyzji wystawionych w danym okresie.</returns>
		public static DataSet DajTytulyWydruk(DataSet ds, DateTime odDnia, DateTime doDnia)
		{
			// The 1753-01-01 floor keeps both bounds inside the range SQL Server datetime accepts.
			odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
			doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

			// There is no KlauzulaDluznicy here, so every decision with an enforcement title in
			// the range is listed, whatever the debtor kind. CONVERT(INT, d.NrPorz) needs every
			// NrPorz in the scanned rows to be numeric text, otherwise the query fails.
			baza.PolDajDS_DA("select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) Lp, l.nz1+' '+l.nz2+' '+l.nz3 Dluznik, d.nrTyt Tytul, d.DataWystawienia DataDec, d.TerminPlatnosci TermPlat, d.kwotaTytul Kwota, d.NrDec from MDTDecyzje d, MDTDluznicy l where d.dluznik=l.symbol AND d.wskTytul=1 AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1" +
						   " ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzje", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

			// No primary key is set on this table, unlike the other lists.
			return ds;
		}

        /// <summary>
        /// Lists decisions passed to enforcement whose dataTytul lies in the range, both ends
        /// inclusive, and excludes suspended ones.
        /// </summary>
        public static DataSet DajWszystkoSpecyfikacjaEgzekucji(DateTime dataOd, DateTime dataDo, DataSet ds)
        {
			if (dataOd < new DateTime(1753, 1, 1))
				dataOd = new DateTime(1753, 1, 1);
			if (dataDo < new DateTime(1753, 1, 1))
				dataDo = new DateTime(1753, 1, 1);
            // Every CASE branch before the last needs WskTytul = 0, and the WHERE requires
            // WskTytul = 1 with KwotaTytul set. So here KwotaDecyzjiPoZmianach always equals
            // KwotaTytul, and the 'Decyzja wstrzymana' text never appears. Wplacono is NULL when
            // the decision has no payments. Raty, and the count in Uwagi, only count from two
            // instalments up.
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
(SELECT SUM(w.Kwota)+sum(w.oplataKomornicza)+sum(w.prowizjaBankowa) FROM MDTWplaty w WHERE w.NrDec = d.NrDec) Wplacono,
CASE(SELECT COUNT(*) FROM MDTRaty r WHERE r.NrDec = d.NrDec) WHEN 0 THEN 0 WHEN 1 THEN 0 ELSE 1 END Raty,
 CASE WskWstrzymaj WHEN 1 THEN 'Decyzja wstrzymana. ' ELSE '' END
 +
 CASE WskGITD WHEN 1 THEN 'Odwołanie GITD. ' + WynikGITD + CASE WynikGITD WHEN '' THEN '' ELSE '. ' END ELSE '' END
 +
 CASE WskSad WHEN 1 THEN 'Postępowanie sądowe. ' + WynikSad + CASE WynikSad WHEN '' THEN '' ELSE '. ' END ELSE '' END
 +
 CASE WskRaty WHEN 1 THEN 'Wniosek o ulgę w spłacie. ' + WynikRaty + CASE(SELECT COUNT(*) FROM MDTRaty r WHERE r.NrDec = d.NrDec) WHEN 0 THEN '' WHEN 1 THEN '' ELSE ' Ilość rat: ' + CONVERT(VARCHAR, (SELECT COUNT(*) FROM MDTRaty r WHERE r.NrDec = d.NrDec)) END ELSE '' END
      AS Uwagi
      from MDTDecyzje d, MDTDluznicy l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta = m.NrMiasta
where d.Dluznik = l.Symbol AND d.dataTytul>=@0 AND d.dataTytul<=@1
AND (WskTytul = 1 AND d.KwotaTytul IS NOT NULL)
AND WskWstrzymaj=0  ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "Dane", ds, dataOd, DbType.DateTime, 4, dataDo, DbType.DateTime, 4);
            // The table is named "Dane" and, unlike the other lists, gets no primary key.
            return ds;
        }
  }
}
