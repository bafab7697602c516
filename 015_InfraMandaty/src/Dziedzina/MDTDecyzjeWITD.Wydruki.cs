/*
 * Loads into the caller's DataSet a printable list of WITD decisions issued between odDnia and
 * doDnia that still carry a positive balance on doDnia, joined with the debtor's address and the
 * city name. Both dates are raised to the SQL Server datetime minimum before they become @0 and
 * @1. The SQL works out the row number, the current payment date, a state description and the
 * reminder cost, and the filled table is keyed by NrDec.
 */
using System;
using System.Data;
using Infra.Automaty;
using Infra.Obliczenia;

namespace Infra.Mandaty
{
  /// <summary>Zestawienie decyzji WITD niezapłaconych w okresie, jak to samo zestawienie decyzji.</summary>
  public partial class MDTDecyzjeWITD
  {

        public static DataSet DajWszystkoFrmMDTDecyzjeNiezapOkresWydruk(DataSet ds, DateTime odDnia, DateTime doDnia)
        {
            // SQL Server datetime starts at 1753, so DateTime.MinValue as an open start would fail
            // as a parameter; Math2.Max keeps the later of the two dates.
            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

            // Same layout as the period print. Here Odsetki is the balance as of @1, and the WHERE
            // keeps only decisions where that balance is above zero. For example, 500 due minus
            // 500 paid by doDnia leaves the row out.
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
(dbo.MDTDecAktualnaKwotaNaDzienWITD(d.NrDec, @1) - dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @1)) Odsetki,
d.WskOdsetki
from MDTDecyzjeWITD d, GetMDTDluznicyWITD l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta
where d.Dluznik=l.Symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 AND (dbo.MDTDecAktualnaKwotaNaDzienWITD(d.NrDec, @1) - dbo.MDTDecZaplaconoNaDzienWITD(d.NrDec, @1))>0 ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);
   
            // Throws if NrDec is not unique in the result.
            ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };

            return ds;
        }
  }
}
