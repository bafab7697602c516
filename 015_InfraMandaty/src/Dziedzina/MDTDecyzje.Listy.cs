using System;
using System.Data;
using Infra.Obliczenia;

namespace Infra.Mandaty
{
  /// <summary>Listy i wydruki decyzji o tym samym układzie co listy decyzji WITD (MDTDecyzjeWITD).</summary>
  public partial class MDTDecyzje
  {
		/// <summary>
		/// Zwraca dataset z listą decyzji WITD z ratami. Dane są posortowane od najstarszej decyzji.
		/// Do datasetu dodawana jest kolumna: Upomnienie, KwotaDecyzjiAkt, Zaplacono, ZaplaconoDecyzji, ZaplaconoOplKom, ZaplaconoUpomnienia, KosztUpomnien, DoZaplaty
		/// </summary>
		/// <param name="ds">Obiekt DataSet do którego będą dodane dane.</param>
		/// <param name="odDnia">Data od której będzie następowało wyszukiwanie.</param>
		/// <param name="doDnia">Data do której będzie następowało wyszukiwanie.</param>
		/// <param name="dluzRodzaj">Rodzaj dłużnika: (1) - tylko podmioty, (2) - tylko osoby fizyczne, (3) - wszyscy).</param>
		/// <returns>Lista decyzji wystawionych w danym okresie.</returns>
		public static DataSet DajRatyFrmMDTDecyzje(DataSet ds, DateTime odDnia, DateTime doDnia, int dluzRodzaj)
		{

			// The date floor is the same as in DajSadFrmMDTDecyzje. This list differs only in the
			// wskRaty=1 filter.
			odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
			doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

			// OBJAŚNIENIE ZAPYTANIA
			// Jeżeli decyzja nie ma rat, odsetek ani nie jest w sądzie - deadline=terminPlatnosci
			baza.PolDajDS_DA("select d.WskOdsetki, 0 Wybrana,\r\n"+
						   "d.dluznik, l.nzSkr DluznikNazwa, \r\n" +
						   "l.SyAnal, \r\n"+
						   "CASE (l.rodzPlat) WHEN '1' THEN 'Podmiot niebędący osobą fizyczną' WHEN '0' THEN 'Osoba fizyczna' ELSE l.RodzPlat END FormaPrawna,\r\n" +
						   "d.nrDec, (select count(*) from MDTUpomnienia u where u.nrdec=d.nrdec and u.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, \r\n" +	
						   "CASE WHEN (d.WskGITD=0 AND d.WskRaty=0 AND d.WskSad=0) THEN d.TerminPlatnosci\r\n" +
							
						   // Jeżeli jest w GITD ale nie ma daty GITD to deadline=NULL, a jeżeli ma datę GITD to deadline=data GITD
						   "WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NULL) THEN NULL\r\n" +
						   "WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NOT NULL) THEN d.DataGITD\r\n" +
							  						   
						   // Jeżeli decyzja jest w sądzie oraz nie ma daty sadu to deadline=NULL
						   "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NULL) THEN NULL\r\n" +
						   "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NOT NULL) THEN NULL\r\n" +

						   // Jeżeli decyzja jest w sądzie oraz ma datę sądu - deadline=data sadu				
						   "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NOT NULL) THEN d.DataSad\r\n" +
							
						   // Jeżeli decyzja ma raty, ale nie ma kwoty raty - deadline=data sądu, data GITD albo termin płatności
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataSad IS NOT NULL) THEN d.DataSad\r\n" +
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataGITD IS NOT NULL) THEN d.DataGITD\r\n" +
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL) THEN d.TerminPlatnosci\r\n" +

						   // Jeżeli decyzja ma raty i jest jedna rata to deadline=data raty
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRaty r Where r.NrDec=d.NrDec)=1) THEN (select DataRaty from MDTRaty r Where r.NrDec=d.NrDec) \r\n" +

						   // Jeżeli decyzja ma raty i są inne niż jedna raty to deadline=NULL(od razu ma popaść w aktualne)
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRaty r Where r.NrDec=d.NrDec)=1) THEN NULL END terminPlatnosci, \r\n" +
						
						   "d.kwotaDecyzji, \r\n" +
						   "dbo.MDTDecAktualnaKwota(d.NrDec) KwotaDecyzjiAkt,\r\n" +
						   "d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, (select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec) Zaplacono,\r\n" +
						
						   //// ETAP WYLICZANIE SUMARYCZNYCH KWOT ZAPŁACONYCH OD POCZATKU ISNTNIENIA

						   "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('1') and ws.NrDec=d.NrDec), 0) OpKomDec,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('2') and ws.NrDec=d.NrDec), 0) OpKomOds,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('3') and ws.NrDec=d.NrDec), 0) OpKomUpom,\r\n" +
						   "COALESCE((select sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec), 0) ZaplaconoPrBank,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia,\r\n" +
						   "COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki,\r\n" +
						
						   //// ETAP WYLICZANIA SUMARYCZNYCH KWOT ZAPŁACONYCH Z ROZBICIEM NA DECYZJE BEZ/Z RATAMI
						
						   "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0)\r\n" +
						   "WHEN 0 THEN CASE d.WskRaty WHEN 0 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec), 0) WHEN 1 THEN 0 END END ZaplaconoBezRat,\r\n" +
						
						   "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) \r\n" +
						   "WHEN 0 THEN CASE d.WskRaty WHEN 1 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec), 0) WHEN 0 THEN 0 END END ZaplaconoWRatach,\r\n" +
						
						   // Kwota Nadpłaty, suma upomnień, suma rat
						   "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty,\r\n" +
						   "COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0) KosztUpomnien,\r\n"+
						   "COALESCE((select sum(r.KwotaRaty) from MDTRaty r where r.NrDec=d.NrDec), 0) SumaRat,\r\n" +
						
						   // Pozostało do zapłaty
						   "(dbo.MDTDecAktualnaKwota(d.NrDec) - dbo.MDTDecZaplacono(d.NrDec) + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)) DoZaplaty, \r\n" +
						   "DataUmorzenia, DataSkutCzyn,\r\n" +
						   "d.DataKoniecOdsetek, \r\n" +
						   "d.NrPostSad, \r\n" +
						   "d.UwagiUpom, \r\n" +
						   "d.UwagiGITD, \r\n" +
						   "d.UwagiSad, \r\n" +
						   "d.UwagiUlga, \r\n" +
						   "d.UwagiTytul, \r\n" +
						   "d.DataPrzedawnienia\r\n" +

						   "from MDTDecyzje d, MDTDluznicy l where d.dluznik=l.symbol AND d.wskRaty=1 AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1" +
						   KlauzulaDluznicy(dluzRodzaj) +
						   " ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzje", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

			// The key needs NrDec to be unique and non-null in the result, the same rule as in
			// DajSadFrmMDTDecyzje.
			ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzje"].Columns["NrDec"] };

			return ds;
		}

		/// <summary>
		/// Zwraca dataset z listą tytułów. Dane są posortowane od najstarszej decyzji.
		/// Do datasetu dodawana jest kolumna: Upomnienie, KwotaDecyzjiAkt, Zaplacono, ZaplaconoDecyzji, ZaplaconoOplKom, ZaplaconoUpomnienia, KosztUpomnien, DoZaplaty
		/// </summary>
		/// <param name="ds">Obiekt DataSet do którego będą dodane dane.</param>
		/// <param name="odDnia">Data od której będzie następowało wyszukiwanie.</param>
		/// <param name="doDnia">Data do której będzie następowało wyszukiwanie.</param>
		/// <param name="dluzRodzaj">Rodzaj dłużnika: (1) - tylko podmioty, (2) - tylko osoby fizyczne, (3) - wszyscy).</param>
		/// <returns>Lista tytułów wystawionych w danym okresie.</returns>
		public static DataSet DajTytulFrmMDTDecyzje(DataSet ds, DateTime odDnia, DateTime doDnia, int dluzRodzaj)
		{
			// The date floor is the same as in DajSadFrmMDTDecyzje. This list differs only in the
			// wskTytul=1 filter.
			odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
			doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

			// OBJAŚNIENIE ZAPYTANIA
			// Jeżeli decyzja nie ma rat, odsetek ani nie jest w sądzie - deadline=terminPlatnosci
			baza.PolDajDS_DA("select d.WskOdsetki, 0 Wybrana,\r\n" +
						   "d.dluznik, l.nzSkr DluznikNazwa, \r\n" +
						   "l.SyAnal, \r\n" +
						   "CASE (l.rodzPlat) WHEN '1' THEN 'Podmiot niebędący osobą fizyczną' WHEN '0' THEN 'Osoba fizyczna' ELSE l.RodzPlat END FormaPrawna,\r\n" +
						   "d.nrDec, (select count(*) from MDTUpomnienia u where u.nrdec=d.nrdec and u.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, \r\n" +
						   "CASE WHEN (d.WskGITD=0 AND d.WskRaty=0 AND d.WskSad=0) THEN d.TerminPlatnosci\r\n" +

						   // Jeżeli jest w GITD ale nie ma daty GITD to deadline=NULL, a jeżeli ma datę GITD to deadline=data GITD
						   "WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NULL) THEN NULL\r\n" +
						   "WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NOT NULL) THEN d.DataGITD\r\n" +

						   // Jeżeli decyzja jest w sądzie oraz nie ma daty sadu to deadline=NULL
						   "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NULL) THEN NULL\r\n" +
						   "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NOT NULL) THEN NULL\r\n" +

						   // Jeżeli decyzja jest w sądzie oraz ma datę sądu - deadline=data sadu				
						   "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NOT NULL) THEN d.DataSad\r\n" +

						   // Jeżeli decyzja ma raty, ale nie ma kwoty raty - deadline=data sądu, data GITD albo termin płatności
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataSad IS NOT NULL) THEN d.DataSad\r\n" +
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataGITD IS NOT NULL) THEN d.DataGITD\r\n" +
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL) THEN d.TerminPlatnosci\r\n" +

						   // Jeżeli decyzja ma raty i jest jedna rata to deadline=data raty
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRaty r Where r.NrDec=d.NrDec)=1) THEN (select DataRaty from MDTRaty r Where r.NrDec=d.NrDec) \r\n" +

						   // Jeżeli decyzja ma raty i są inne niż jedna raty to deadline=NULL(od razu ma popaść w aktualne)
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRaty r Where r.NrDec=d.NrDec)=1) THEN NULL END terminPlatnosci, \r\n" +
						
						   "d.kwotaDecyzji, \r\n" +
						   "dbo.MDTDecAktualnaKwota(d.NrDec) KwotaDecyzjiAkt,\r\n" +
						   "d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, (select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec) Zaplacono,\r\n" +
						
						   //// ETAP WYLICZANIE SUMARYCZNYCH KWOT ZAPŁACONYCH OD POCZATKU ISNTNIENIA

						   "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('1') and ws.NrDec=d.NrDec), 0) OpKomDec,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('2') and ws.NrDec=d.NrDec), 0) OpKomOds,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('3') and ws.NrDec=d.NrDec), 0) OpKomUpom,\r\n" +
						   "COALESCE((select sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec), 0) ZaplaconoPrBank,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia,\r\n" +
						   "COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki,\r\n" +
						
						   //// ETAP WYLICZANIA SUMARYCZNYCH KWOT ZAPŁACONYCH Z ROZBICIEM NA DECYZJE BEZ/Z RATAMI
						
						   "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0)\r\n" +
						   "WHEN 0 THEN CASE d.WskRaty WHEN 0 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec), 0) WHEN 1 THEN 0 END END ZaplaconoBezRat,\r\n" +
						
						   "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) \r\n" +
						   "WHEN 0 THEN CASE d.WskRaty WHEN 1 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec), 0) WHEN 0 THEN 0 END END ZaplaconoWRatach,\r\n" +
						
						   // Kwota Nadpłaty, suma upomnień, suma rat
						   "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty,\r\n" +
						   "COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0) KosztUpomnien,\r\n" +
						   "COALESCE((select sum(r.KwotaRaty) from MDTRaty r where r.NrDec=d.NrDec), 0) SumaRat,\r\n" +
						
						   // Pozostało do zapłaty
						   "(dbo.MDTDecAktualnaKwota(d.NrDec) - dbo.MDTDecZaplacono(d.NrDec) + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)) DoZaplaty, \r\n" +
						   "DataUmorzenia, DataSkutCzyn,\r\n" +
						   "d.DataKoniecOdsetek, \r\n" +
						   "d.NrPostSad, \r\n" +
						   "d.UwagiUpom, \r\n" +
						   "d.UwagiGITD, \r\n" +
						   "d.UwagiSad, \r\n" +
						   "d.UwagiUlga, \r\n" +
						   "d.UwagiTytul, \r\n" +
						   "d.DataPrzedawnienia\r\n" +

						   "from MDTDecyzje d, MDTDluznicy l where d.dluznik=l.symbol AND d.wskTytul=1 AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1"
						   + KlauzulaDluznicy(dluzRodzaj) +
						   " ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzje", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

			// The key needs NrDec to be unique and non-null in the result, the same rule as in
			// DajSadFrmMDTDecyzje.
			ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzje"].Columns["NrDec"] };

			return ds;
		}

        public static DataSet DajWszystkoSpecyfikacjaKarNalozonych(DateTime dataOd, DateTime dataDo, DataSet ds) {
            dataOd = Math2.Max(dataOd, new DateTime(1753, 1, 1));
            dataDo = Math2.Max(dataDo, new DateTime(1753, 1, 1));

            // NrDec is rebuilt for display only when global parameter '05NumDec_' reads 'True'.
            // Then it gets the fixed prefix, the '10NumWITD_' text and a '0' pad when the fourth
            // character is '/'. For example "123/19" becomes "...0123/19". The raw number stays in
            // NrDecMDT. The Upom subquery must find at most one active reminder per decision, or
            // the statement fails.
            baza.PolDajDS_DA(
                "select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) Lp, CASE l.Poczta WHEN 'ZAGRANICA' THEN l.nz1+' '+l.nz2+' '+l.nz3+' - ZAGRANICA' ELSE l.nz1+' '+l.nz2+' '+l.nz3+', '+m.NMiasta+', '+l.Ulica+ CASE(l.NrDomu) WHEN '' THEN '' ELSE ' '+l.NrDomu + CASE (l.NrLokalu) WHEN '' THEN '' ELSE '/'+l.NrLokalu END END+', '+l.Kod+' '+l.Poczta END Dluznik, CASE(p1.TekstParam) WHEN 'True' THEN ('WITD.DI.0152.'+p.TekstParam+CASE WHEN SUBSTRING(d.nrDec, 4, 1)='/' THEN '0' ELSE '' END + d.nrDec) ELSE d.nrDec END NrDec, d.nrDec NrDecMDT, d.dataWystawienia, d.kwotaDecyzji Kwota, (COALESCE((select u.Koszt from MDTUpomnienia u where u.NrDec=d.NrDec and u.Aktywne=1), 0)) Upom, 0 Odsetki, d.WskOdsetki from MDTDecyzje d LEFT OUTER JOIN MDTParGlob p ON p.SyParam='10NumWITD_' LEFT OUTER JOIN MDTParGlob p1 ON p1.SyParam='05NumDec_', MDTDluznicy l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta where d.dluznik=l.symbol AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1 ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)",
                "MDTDecyzje", ds, dataOd, DbType.DateTime, 4, dataDo, DbType.DateTime, 4);

            // The key here is the display NrDec, not the raw one, so every built number must be
            // distinct and non-null. If '05NumDec_' is 'True' but '10NumWITD_' is missing, the
            // concatenation is NULL and setting the key fails.
            ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzje"].Columns["NrDec"] };
            return ds;
        }

        public static DataSet DajWszystkoSpecyfikacjaKarNalozonychDataWpr(DateTime dataOd, DateTime dataDo, DataSet ds)
        {
			// SQL Server datetime cannot hold dates before 1 January 1753, so lower values (such
			// as DateTime.MinValue) are raised to that day before they are sent as DbType.DateTime
			// parameters.
			if (dataOd < new DateTime(1753, 1, 1))
				dataOd = new DateTime(1753, 1, 1);
			if (dataDo < new DateTime(1753, 1, 1))
				dataDo = new DateTime(1753, 1, 1);
            // When parameter 05NumDec_ is 'True', NrDec is prefixed with 'WITD.DI.0152.' and the
            // 10NumWITD_ text, and a '0' is added when the fourth character is '/'. For example,
            // '123/X' becomes '0123/X'. NrDecMDT always keeps the raw number. Each SyParam should
            // have one MDTParGlob row, or the joins repeat every decision.
            baza.PolDajDS_DA(@"select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) Lp, CASE l.Poczta WHEN 'ZAGRANICA' THEN l.nz1+' '+l.nz2+' '+l.nz3+' - ZAGRANICA' ELSE l.nz1+' '+l.nz2+' '+l.nz3+', '+m.NMiasta+', '+l.Ulica+
CASE(l.NrDomu) WHEN '' THEN '' ELSE ' '+l.NrDomu + CASE (l.NrLokalu) WHEN '' THEN '' ELSE '/'+l.NrLokalu END END
+ ', '+l.Kod+' '+l.Poczta END Dluznik, CASE(p1.TekstParam) WHEN 'True' THEN ('WITD.DI.0152.'+p.TekstParam+CASE WHEN SUBSTRING(d.nrDec, 4, 1)='/' THEN '0' ELSE '' END + d.nrDec) ELSE d.nrDec END NrDec, d.nrDec NrDecMDT, d.dataWystawienia, d.kwotaDecyzji
Kwota, (COALESCE((select u.Koszt from MDTUpomnienia u where u.NrDec=d.NrDec and u.Aktywne=1), 0)) Upom, 0 Odsetki, d.WskOdsetki from MDTDecyzje d LEFT OUTER JOIN MDTParGlob p ON p.SyParam='10NumWITD_' LEFT OUTER JOIN MDTParGlob p1 ON p1.SyParam='05NumDec_', MDTDluznicy l LEFT OUTER JOIN XSlMiast m ON l.NrMiasta=m.NrMiasta where
d.dluznik=l.symbol AND d.dataWprowadzenia>=@0 AND d.dataWprowadzenia<=@1 ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzje", ds, dataOd, DbType.DateTime, 4, dataDo, DbType.DateTime, 4);
            // The key is the formatted NrDec, so setting it fails if two rows format to the same
            // number. The Upom subquery also needs at most one active reminder per decision, or
            // the query errors.
            ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] {
                ds.Tables["MDTDecyzje"].Columns["NrDec"]};
            return ds;
        }

		/// <summary>
		/// Funkcja zwraca maksymalny numer porządkowy decyzji w danym roku.
		/// </summary>
		/// <param name="rok">Rok.</param>
		/// <returns>Maksymalny numer porządkowy decyzji w danym roku.</returns>
		public static int DajMaxNumerPorz(int rok)
		{
			// Any failure returns 0. That covers a query error and a non-numeric NrPorz that
			// CONVERT cannot turn into INT.
			try
			{
				// Comparing as INT puts 10 above 9, whereas a text comparison would return '9'.
				// The year test uses DataWystawienia, so a decision numbered in one year but dated
				// in another is counted under its date's year.
				return baza.PolDajInt("select max(CONVERT(INT, NrPorz)) from MDTDecyzje where DATEPART(YEAR, DataWystawienia)=@0", rok, DbType.Int32, 4);
			}
			catch
			{
				return 0;
			}
		}

        /// <summary>
        /// Feeds the reminder form with overdue decisions that have no active reminder yet. Wybrana
        /// starts at 0 for every row.
        /// </summary>
        public static DataSet DajPrzeterminowaneUpomFrmMDTDecyzje(DataSet ds, DateTime odDnia, DateTime doDnia, DateTime naDzien, int dluzRodzaj)
        {
            // Clamped to the SQL Server datetime minimum; see DajPrzeterminowaneZagrWydruk.
            odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
            doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));
            // The terminPlatnosci column picks the due date from the stage the decision is at:
            // original term, GITD date, court date, or the date of the only instalment. When a
            // stage is flagged but its date is missing, the column is NULL.
            baza.PolDajDS_DA(
                "SELECT d.WskOdsetki," + "\r\n"
                + "0 Wybrana, d.dluznik, l.nzSkr DluznikNazwa, " + "\r\n"
                + "l.SyAnal, " + "\r\n"
                + "CASE (l.rodzPlat) WHEN '1' THEN 'Podmiot niebędący osobą fizyczną' WHEN '0' THEN 'Osoba fizyczna' ELSE l.RodzPlat END FormaPrawna," + "\r\n"
                + "d.nrDec, (select count(*) from MDTUpomnienia u1 where u1.nrdec=d.nrdec and u1.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, " + "\r\n"
                + "CASE WHEN (d.WskGITD=0 AND d.WskRaty=0 AND d.WskSad=0) THEN d.TerminPlatnosci" + "\r\n"
                + "WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NULL) THEN NULL" + "\r\n"
                + "WHEN (d.WskGITD=1 AND d.WskRaty=0 AND d.WskSad=0 AND d.DataGITD IS NOT NULL) THEN d.DataGITD" + "\r\n"
                + "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NULL) THEN NULL" + "\r\n"
                + "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NULL AND d.DataGITD IS NOT NULL) THEN NULL" + "\r\n"
                + "WHEN (d.WskSad=1 AND d.WskRaty=0 AND d.DataSad IS NOT NULL) THEN d.DataSad" + "\r\n"
                + "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataSad IS NOT NULL) THEN d.DataSad" + "\r\n"
                + "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL AND d.DataGITD IS NOT NULL) THEN d.DataGITD" + "\r\n"
                + "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NULL) THEN d.TerminPlatnosci" + "\r\n"
                + "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRaty r Where r.NrDec=d.NrDec)=1) THEN (select DataRaty from MDTRaty r Where r.NrDec=d.NrDec) " + "\r\n"
                + "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRaty r Where r.NrDec=d.NrDec)=1) THEN NULL END terminPlatnosci, " + "\r\n"
                + "d.kwotaDecyzji, " + "\r\n"
                + "dbo.MDTDecAktualnaKwota(d.NrDec) KwotaDecyzjiAkt," + "\r\n"
                + "d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, "
                + "d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, "
                + "(select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec) Zaplacono," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('1') and ws.NrDec=d.NrDec), 0) OpKomDec," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('2') and ws.NrDec=d.NrDec), 0) OpKomOds," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty in ('3') and ws.NrDec=d.NrDec), 0) OpKomUpom," + "\r\n"
                + "COALESCE((select sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec), 0) ZaplaconoPrBank," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia," + "\r\n"
                + "COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegoly ws where ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki," + "\r\n"
                + "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0)" + "\r\n"
                + "WHEN 0 THEN CASE d.WskRaty WHEN 0 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec), 0) WHEN 1 THEN 0 END END ZaplaconoBezRat," + "\r\n"
                + "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) " + "\r\n"
                + "WHEN 0 THEN CASE d.WskRaty WHEN 1 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplaty z where z.NrDec=d.NrDec), 0) WHEN 0 THEN 0 END END ZaplaconoWRatach," + "\r\n"
                + "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegoly ws where ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty," + "\r\n"
                + "COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0) KosztUpomnien," + "\r\n"
                + "COALESCE((select sum(r.KwotaRaty) from MDTRaty r where r.NrDec=d.NrDec), 0) SumaRat," + "\r\n"
                + "(dbo.MDTDecAktualnaKwota(d.NrDec) - dbo.MDTDecZaplacono(d.NrDec) + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)) DoZaplaty, " + "\r\n"
                + "DataUmorzenia, DataSkutCzyn," + "\r\n"
                + "d.DataKoniecOdsetek, " + "\r\n"
                + "d.NrPostSad, " + "\r\n"
                + "d.UwagiUpom, " + "\r\n"
                + "d.UwagiGITD, " + "\r\n"
                + "d.UwagiSad, " + "\r\n"
                + "d.UwagiUlga, " + "\r\n"
                + "d.UwagiTytul, " + "\r\n"
                + "d.DataPrzedawnienia" + "\r\n"
                + "FROM MDTDluznicy l, MDTDecyzje d " + "\r\n"
                + "WHERE d.dluznik=l.symbol AND d.WskWstrzymaj=0 AND d.WskTytul=0 AND d.dataWystawienia>=@1 AND d.dataWystawienia<=@2 AND\r\n"
                + "(select count(*) from MDTUpomnienia u1 where u1.nrdec=d.nrdec and u1.aktywne=1)=0 AND" + "\r\n"
                + "(\r\n"
                + "(d.WskGITD=0 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND (d.TerminPlatnosci IS NOT NULL AND d.TerminPlatnosci<@0) AND d.KwotaDecyzji + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0) > dbo.MDTDecZaplacono(d.NrDec))" + "\r\n"
                + "OR \r\n"
                + "(d.WskGITD=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.WskSad=0 AND d.DataGITD IS NOT NULL AND d.DataGITD<@0 AND d.KwotaGITD + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0) > dbo.MDTDecZaplacono(d.NrDec))" + "\r\n"
                + "OR\r\n"
                + "(d.WskSad=1 AND (d.WskRaty=0 OR (d.WskRaty=1 AND d.KwotaRaty IS NULL)) AND d.DataSad IS NOT NULL AND d.DataSad<@0 AND d.KwotaSad + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))" + "\r\n"
                + "OR\r\n"
                + "(d.WskRaty=1 AND (SELECT MAX(r.DataRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty<@0)<@0) AND d.KwotaRaty - ISNULL((SELECT SUM(r.KwotaRaty) FROM MDTRaty r WHERE d.NrDec=r.NrDec AND r.DataRaty>@0), 0) + COALESCE((select sum(u.Koszt) from MDTUpomnienia u where u.NrDec=d.NrDec), 0)>dbo.MDTDecZaplacono(d.NrDec))" + KlauzulaDluznicy(dluzRodzaj) + " ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)"
                , "MDTDecyzje", ds, naDzien, DbType.DateTime, 4, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);
            // NrDec is unique here for the same reason as in DajPrzeterminowaneZagrWydruk.
            ds.Tables["MDTDecyzje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzje"].Columns["NrDec"] };
            return ds;
        }

  }
}
