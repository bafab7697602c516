using System;
using System.Data;
using System.Windows.Forms;

using Infra.Bazy;
using Infra.Formy;
using Infra.Obliczenia;


namespace Infra.Mandaty
{
	/// <summary>
	/// Obiektowa, dziedzinowa klasa do przechowywania decyzji dłużników.
	/// </summary>
	public partial class MDTDecyzjeWITD: Standardy.IKlasaDziedzinowa
	{
		#region DECYZJE WITD DO WYŚWIETLENIA                       
		/// <summary>
		/// Zwraca dataset z listą decyzji WITD skierowanych do sądu. Dane są posortowane od najstarszej decyzji.
		/// Do datasetu dodawana jest kolumna: Upomnienie, KwotaDecyzjiAkt, Zaplacono, ZaplaconoDecyzji, ZaplaconoOplKom, ZaplaconoUpomnienia, KosztUpomnien, DoZaplaty
		/// </summary>
		/// <param name="ds">Obiekt DataSet do którego będą dodane dane.</param>
		/// <param name="odDnia">Data od której będzie następowało wyszukiwanie.</param>
		/// <param name="doDnia">Data do której będzie następowało wyszukiwanie.</param>
		/// <param name="dluzRodzaj">Rodzaj dłużnika: (1) - tylko podmioty, (2) - tylko osoby fizyczne, (3) - wszyscy).</param>
		/// <returns>Lista decyzji wystawionych w danym okresie.</returns>
		public static DataSet DajSadFrmMDTDecyzje(DataSet ds, DateTime odDnia, DateTime doDnia, int dluzRodzaj)
		{
			// The 1753-01-01 floor is the lowest date SQL Server's datetime type accepts. Both
			// bounds are sent as DbType.DateTime, so an earlier value such as DateTime.MinValue
			// would be rejected by the server.
			odDnia = Math2.Max(odDnia, new DateTime(1753, 1, 1));
			doDnia = Math2.Max(doDnia, new DateTime(1753, 1, 1));

			// OBJAŚNIENIE ZAPYTANIA
			// Jeżeli decyzja nie ma rat, odsetek ani nie jest w sądzie - deadline=terminPlatnosci
			baza.PolDajDS_DA("select d.WskOdsetki, 0 Wybrana,\r\n"+
				"d.dluznik, l.nzSkr DluznikNazwa, \r\n"+
				"l.SyAnal, \r\n"+
				"CASE (l.rodzPlat) WHEN '1' THEN 'Podmiot niebędący osobą fizyczną' WHEN '0' THEN 'Osoba fizyczna' ELSE l.RodzPlat END FormaPrawna,\r\n"+
				"d.nrDec, (select count(*) from MDTUpomnieniaWITD u where u.nrdec=d.nrdec and u.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, \r\n" +	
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
				"WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRatyWITD r Where r.NrDec=d.NrDec)=1) THEN (select DataRaty from MDTRatyWITD r Where r.NrDec=d.NrDec) \r\n" +

				// Jeżeli decyzja ma raty i są inne niż jedna raty to deadline=NULL(od razu ma popaść w aktualne)
				"WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRatyWITD r Where r.NrDec=d.NrDec)=1) THEN NULL END terminPlatnosci, \r\n" +
				
				"d.kwotaDecyzji, \r\n" +
				"dbo.MDTDecAktualnaKwotaWITD(d.NrDec) KwotaDecyzjiAkt,\r\n" +
				"d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, (select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec) Zaplacono,\r\n" +
				
				//// ETAP WYLICZANIE SUMARYCZNYCH KWOT ZAPŁACONYCH OD POCZATKU ISNTNIENIA

				"COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji,\r\n" +
				"COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom,\r\n" +
				"COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('1') and ws.NrDec=d.NrDec), 0) OpKomDec,\r\n" +
				"COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('2') and ws.NrDec=d.NrDec), 0) OpKomOds,\r\n" +
				"COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('3') and ws.NrDec=d.NrDec), 0) OpKomUpom,\r\n" +
				"COALESCE((select sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) ZaplaconoPrBank,\r\n" +
				"COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia,\r\n" +
				"COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki,\r\n" +
				
				//// ETAP WYLICZANIA SUMARYCZNYCH KWOT ZAPŁACONYCH Z ROZBICIEM NA DECYZJE BEZ/Z RATAMI
				
				"CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0)\r\n" +
				"WHEN 0 THEN CASE d.WskRaty WHEN 0 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) WHEN 1 THEN 0 END END ZaplaconoBezRat,\r\n" +
				
				"CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) \r\n" +
				"WHEN 0 THEN CASE d.WskRaty WHEN 1 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) WHEN 0 THEN 0 END END ZaplaconoWRatach,\r\n" +
				
				// Kwota Nadpłaty, suma upomnień, suma rat
				"COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty,\r\n" +
				"COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0) KosztUpomnien,\r\n"+
				"COALESCE((select sum(r.KwotaRaty) from MDTRatyWITD r where r.NrDec=d.NrDec), 0) SumaRat,\r\n" +
				
				// Pozostało do zapłaty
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

				"from MDTDecyzjeWITD d, GetMDTDluznicyWITD l where d.dluznik=l.symbol AND d.wskSad=1 AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1"
				+ KlauzulaDluznicy(dluzRodzaj) +
				" order by DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

			// Setting the key needs every NrDec in the table to be unique and non-null. A debtor
			// symbol matching two rows of GetMDTDluznicyWITD would repeat the decision in the join
			// and make this assignment throw. The lookup "NrDec" finds the query's nrDec column
			// because DataColumnCollection falls back to a case-insensitive match.
			ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };

			// This returns the same DataSet that was passed in. Each row's DoZaplaty is
			// MDTDecAktualnaKwotaWITD minus MDTDecZaplaconoWITD plus the summed reminder costs,
			// for example 500 - 200 + 11.60 = 311.60. Zaplacono has no COALESCE, so it is DBNull
			// for a decision without payments, while the other paid columns give 0. Rows that
			// match no WHEN of the deadline CASE, including decisions with several instalments,
			// get NULL terminPlatnosci. Rows are sorted by issue year, then by NrPorz as an
			// integer.
			return ds;
		}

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
						   "d.nrDec, (select count(*) from MDTUpomnieniaWITD u where u.nrdec=d.nrdec and u.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, \r\n" +	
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
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRatyWITD r Where r.NrDec=d.NrDec)=1) THEN (select DataRaty from MDTRatyWITD r Where r.NrDec=d.NrDec) \r\n" +

						   // Jeżeli decyzja ma raty i są inne niż jedna raty to deadline=NULL(od razu ma popaść w aktualne)
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRatyWITD r Where r.NrDec=d.NrDec)=1) THEN NULL END terminPlatnosci, \r\n" +
						
						   "d.kwotaDecyzji, \r\n" +
						   "dbo.MDTDecAktualnaKwotaWITD(d.NrDec) KwotaDecyzjiAkt,\r\n" +
						   "d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, (select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec) Zaplacono,\r\n" +
						
						   //// ETAP WYLICZANIE SUMARYCZNYCH KWOT ZAPŁACONYCH OD POCZATKU ISNTNIENIA

						   "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('1') and ws.NrDec=d.NrDec), 0) OpKomDec,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('2') and ws.NrDec=d.NrDec), 0) OpKomOds,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('3') and ws.NrDec=d.NrDec), 0) OpKomUpom,\r\n" +
						   "COALESCE((select sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) ZaplaconoPrBank,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia,\r\n" +
						   "COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki,\r\n" +
						
						   //// ETAP WYLICZANIA SUMARYCZNYCH KWOT ZAPŁACONYCH Z ROZBICIEM NA DECYZJE BEZ/Z RATAMI
						
						   "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0)\r\n" +
						   "WHEN 0 THEN CASE d.WskRaty WHEN 0 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) WHEN 1 THEN 0 END END ZaplaconoBezRat,\r\n" +
						
						   "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) \r\n" +
						   "WHEN 0 THEN CASE d.WskRaty WHEN 1 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) WHEN 0 THEN 0 END END ZaplaconoWRatach,\r\n" +
						
						   // Kwota Nadpłaty, suma upomnień, suma rat
						   "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty,\r\n" +
						   "COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0) KosztUpomnien,\r\n"+
						   "COALESCE((select sum(r.KwotaRaty) from MDTRatyWITD r where r.NrDec=d.NrDec), 0) SumaRat,\r\n" +
						
						   // Pozostało do zapłaty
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

						   "from MDTDecyzjeWITD d, GetMDTDluznicyWITD l where d.dluznik=l.symbol AND d.wskRaty=1 AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1" +
						   KlauzulaDluznicy(dluzRodzaj) +
						   " ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

			// The key needs NrDec to be unique and non-null in the result, the same rule as in
			// DajSadFrmMDTDecyzje.
			ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };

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
						   "d.nrDec, (select count(*) from MDTUpomnieniaWITD u where u.nrdec=d.nrdec and u.aktywne=1) Upomnienie, d.nrPorz, d.dataWystawienia, d.dataOtrzymania, \r\n" +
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
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRatyWITD r Where r.NrDec=d.NrDec)=1) THEN (select DataRaty from MDTRatyWITD r Where r.NrDec=d.NrDec) \r\n" +

						   // Jeżeli decyzja ma raty i są inne niż jedna raty to deadline=NULL(od razu ma popaść w aktualne)
						   "WHEN (d.WskRaty=1 AND d.KwotaRaty IS NOT NULL AND (select count(*) from MDTRatyWITD r Where r.NrDec=d.NrDec)=1) THEN NULL END terminPlatnosci, \r\n" +
						
						   "d.kwotaDecyzji, \r\n" +
						   "dbo.MDTDecAktualnaKwotaWITD(d.NrDec) KwotaDecyzjiAkt,\r\n" +
						   "d.nrPary, d.nrKonta, d.wskGITD, d.dataWplGITD, d.dataRozstGITD, d.dataGITD, d.dataOtrzGITD, d.wynikGITD, d.nrDecGITD, d.kwotaGITD, d.wskSad, d.dataRozstSad, d.dataSad, d.wynikSad, d.kwotaSad, d.wskWstrzymaj, d.wskRaty, d.dataWplywuRaty, d.dataRozstRaty, d.wynikRaty, d.kwotaRaty, d.wskTytul, d.kwotaTytul, d.dataTytul, d.nrTyt, d.Uwagi, d.oper, d.dataCzas, (select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec) Zaplacono,\r\n" +
						
						   //// ETAP WYLICZANIE SUMARYCZNYCH KWOT ZAPŁACONYCH OD POCZATKU ISNTNIENIA

						   "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where (ws.RodzWplaty='R' OR ws.RodzWplaty='G') and ws.NrDec=d.NrDec), 0) ZaplaconoDecyzji,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('1', '2', '3') and ws.NrDec=d.NrDec), 0) ZaplaconoOplKom,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('1') and ws.NrDec=d.NrDec), 0) OpKomDec,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('2') and ws.NrDec=d.NrDec), 0) OpKomOds,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty in ('3') and ws.NrDec=d.NrDec), 0) OpKomUpom,\r\n" +
						   "COALESCE((select sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) ZaplaconoPrBank,\r\n" +
						   "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='U' and ws.NrDec=d.NrDec), 0) ZaplaconoUpomnienia,\r\n" +
						   "COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='O' and ws.NrDec=d.NrDec), 0) ZaplaconoOdsetki,\r\n" +
						
						   //// ETAP WYLICZANIA SUMARYCZNYCH KWOT ZAPŁACONYCH Z ROZBICIEM NA DECYZJE BEZ/Z RATAMI
						
						   "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='G' and ws.NrDec=d.NrDec), 0)\r\n" +
						   "WHEN 0 THEN CASE d.WskRaty WHEN 0 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) WHEN 1 THEN 0 END END ZaplaconoBezRat,\r\n" +
						
						   "CASE d.WskOdsetki WHEN 1 THEN COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='R' and ws.NrDec=d.NrDec), 0) \r\n" +
						   "WHEN 0 THEN CASE d.WskRaty WHEN 1 THEN COALESCE((select sum(z.kwota)+sum(z.oplataKomornicza)+sum(z.prowizjaBankowa) from MDTWplatyWITD z where z.NrDec=d.NrDec), 0) WHEN 0 THEN 0 END END ZaplaconoWRatach,\r\n" +
						
						   // Kwota Nadpłaty, suma upomnień, suma rat
						   "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty='N' and ws.NrDec=d.NrDec), 0) ZaplaconoNadplaty,\r\n" +
						   "COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=d.NrDec), 0) KosztUpomnien,\r\n" +
						   "COALESCE((select sum(r.KwotaRaty) from MDTRatyWITD r where r.NrDec=d.NrDec), 0) SumaRat,\r\n" +
						
						   // Pozostało do zapłaty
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

						   "from MDTDecyzjeWITD d, GetMDTDluznicyWITD l where d.dluznik=l.symbol AND d.wskTytul=1 AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1"
						   + KlauzulaDluznicy(dluzRodzaj) +
						   " ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

			// The key needs NrDec to be unique and non-null in the result, the same rule as in
			// DajSadFrmMDTDecyzje.
			ds.Tables["MDTDecyzjeWITD"].PrimaryKey = new DataColumn[] { ds.Tables["MDTDecyzjeWITD"].Columns["NrDec"] };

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
			baza.PolDajDS_DA("select ROW_NUMBER() OVER (ORDER BY CONVERT(INT, d.NrPorz) ASC) Lp, l.nz1+' '+l.nz2+' '+l.nz3 Dluznik, d.nrTyt Tytul, d.DataWystawienia DataDec, d.TerminPlatnosci TermPlat, d.kwotaTytul Kwota, d.NrDec from MDTDecyzjeWITD d, GetMDTDluznicyWITD l where d.dluznik=l.symbol AND d.wskTytul=1 AND d.dataWystawienia>=@0 AND d.dataWystawienia<=@1" +
						   " ORDER BY DATEPART(YEAR, d.DataWystawienia), CONVERT(INT, d.NrPorz)", "MDTDecyzjeWITD", ds, odDnia, DbType.DateTime, 4, doDnia, DbType.DateTime, 4);

			// No primary key is set on this table, unlike the other lists.
			return ds;
		}
		#endregion

		#region ZAPŁACONO
		/// <summary>
		/// Funkcja zwraca sumę wpłat danej Decyzji. 
		/// </summary>
		/// <returns>Kwota zapłacona dla Decyzji.</returns>
		public decimal Zaplacono()
		{
			// Any failure returns 0. That includes no decision with this nrDec (Rows[0] throws)
			// and a NULL sum (ToString gives an empty string and decimal.Parse throws).
			try
			{
				// A null nrDec is sent as DBNull with size 1. NrDec=NULL never matches, so the
				// result is 0. decimal.ToString and decimal.Parse both use the current culture, so
				// the value parses back unchanged.
				return decimal.Parse(baza.PolDajDT_DA("select dbo.MDTDecZaplaconoWITD(d.NrDec) Zaplacono " +
					"FROM MDTDecyzjeWITD d " +
					"WHERE d.NrDec=@0", nrDec == null ? (object)DBNull.Value : (object)nrDec, DbType.AnsiString, nrDec == null ? 1 : nrDec.Length).Rows[0][0].ToString());
			}
			catch
			{
				return 0M;
			}
		}

		/// <summary>
		/// Funkcja zwraca sumę zapłaconych rat danej Decyzji. 
		/// </summary>
		/// <returns>Kwota sumy zapłaconych rat Decyzji.</returns>
		public decimal ZaplaconoWRatach()
		{
			// Failures, including a query error, also collapse to 0.
			try
			{
				// Only kinds 'R' and '1' are summed. When no rows match, SUM returns NULL, which
				// parses as an empty string, throws, and ends in the catch as 0.
				return decimal.Parse(baza.PolDajDT_DA("select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.RodzWplaty IN ('R', '1') and ws.NrDec=@0", nrDec == null ? (object)DBNull.Value : (object)nrDec, DbType.AnsiString, nrDec == null ? 1 : nrDec.Length).Rows[0][0].ToString());
			}
			catch
			{
				return 0M;
			}
		}
		#endregion

		#region NUMER PORZĄDKOWY NOWEJ DECYZJI WITD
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
				return baza.PolDajInt("select max(CONVERT(INT, NrPorz)) from MDTDecyzjeWITD where DATEPART(YEAR, DataWystawienia)=@0", rok, DbType.Int32, 4);
			}
			catch
			{
				return 0;
			}
		}
		#endregion
	}
}
