/*
 * Reads a period's settlement items for payment selection, each method passing one SQL text to
 * baza with positional parameters given as value, DbType and size triples for @0, @1 and on.
 * FKRdekretyOkres exposes the FKRDekretyOkres table function, which also drives the next two
 * queries. The cash-desk query keeps items with a non-zero PLN balance that match the dictionary
 * and analytic patterns. Unless rk is set, it also filters by currency and settlement type; with
 * rk set it keeps only non-PLN items instead. The transfer query filters by packed year-month, due
 * date and analytic range, and finds bank details in invoice headers. The last method lists the
 * items that share one pair number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Infra.Formy;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Typy;



namespace Infra.NFK
{

    public partial class FKRDekrety: IKlasaDziedzinowa
    {

        /// <summary>
        /// Selects every column that the FKRDekretyOkres table function returns for one period,
        /// leaving its eight other arguments at their declared defaults. The cash-desk query below
        /// uses the same call as its row source. The transfer query instead passes explicit nulls,
        /// which gives the same rows only when those defaults are null.
        /// </summary>
        public static DataTable FKRdekretyOkres(int okres)
        {
            // The period is bound once as @0, with Int32 and size 4. Unlike the other methods
            // here, no caller table is filled; the result is the table that PolDajDT_DA returns.
            return baza.PolDajDT_DA("select * FROM FKRDekretyOkres(@0, default, default, default, default, default, default, default, default)",
                okres,
                DbType.Int32, 4
            );
        }

        /// <summary>
        /// wyszukuje i do dostarczonego datatable wpisuje listę rozrachunków i należnosci/zobowiązań dla dostarczonych parametrów
        /// </summary>
        /// <param name="okresO">okres bazuje na dacie operacji</param>
        /// <param name="SySlow">symbol słownika</param>
        /// <param name="SyKth">symbol konta syntetycznego/typu analityki</param>
        /// <param name="pSyWal">symbol waluty;domyślnie przyjmuj wartość '%' bez względu na walutę</param>
        /// <param name="pRozrachTran">aby pokazało wszystkie przyjmij wartość '%', gdy szukasz tylko należności - 'N', zobowiązań - 'Z'</param>
        /// <param name="dt">dostarczony datatable do zapełnienia</param>
        /// <returns>wypełniony datatable</returns>
        public static DataTable DajRDekretyDoWyboruKasa_HB(
            int okresO,
            string SySlow,
            string SyKth,
            string pSyWal,
            char pRozrachTran,
            DataTable dt, bool dekretDodatni,
            bool rk = false

        )
        {

            // The sign of every amount column is set by splicing "-" into the SQL text, not by a
            // parameter. With dekretDodatni false, each payable and receivable amount comes back
            // negated, e.g. a WN-MA balance of 150 is returned as -150.
            string zapyt = @"
SELECT 
	RDekrety.okresO, --ukryte PK
	RDekrety.rok, --ukryte PK
	RDekrety.mies, --ukryte PK
	RDekrety.DowodNr, --ukryte PK
	RDekrety.NrPozycjiKs, --ukryte PK
	RDekrety.NrDekretu, --ukryte PK
	RDekrety.ZStrony, --ukryte PK
	RDekrety.NrPozycjiRozr, --ukryte PK

	tpk.SySlow,
	tpk.Analityka,
	tpk.NzKonta,
	tpk.Konto,

	tpk.KontoParent,
	(SELECT	TOP(1)	tpk2.NzKonta	 
				FROM	XTPKOpis tpk2 
				WHERE	tpk.OkresO = tpk2.OkresO 
				AND tpk.KontoParent = tpk2.Konto) NzKontaParent,
	
	FKTran.SyRozrachTran + ' - '+FKTran.NzRozrachTran SymbolRozrachunku, 
	case RDekrety.ZStrony
		when 'WN' then dwn.DekretDokNr
		else dma.DekretDokNr
	end NrDokumentu,
	RDekrety.NrPary,
    RDekrety.NrPrzelewu,
	CASE	WHEN RDekrety.SaldoRozlWalMA - RDekrety.SaldoRozlWalWN > 0 
			THEN RDekrety.SaldoRozlWalMA - RDekrety.SaldoRozlWalWN 
			ELSE 0 
	END AS Saldo,
	CASE	WHEN RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA > 0 
			THEN RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA 
			ELSE 0
	END AS DoPotracenia,

	--Kwota do zapłaty N + inne (gdy saldoWN-SaldoMA>0)
	 CASE 
		WHEN @4<>'Z' AND FKTran.RozrachTran='N' 
			THEN " + (dekretDodatni ? "" : "-") + @"(RDekrety.SaldoRozlWN - RDekrety.SaldoRozlMA) 
		WHEN @4<>'Z' AND (RDekrety.SaldoRozlWN - RDekrety.SaldoRozlMA) >0 
			THEN " + (dekretDodatni ? "" : "-") + @"(RDekrety.SaldoRozlWN - RDekrety.SaldoRozlMA)
		ELSE 0
	END AS KwotaDoZaplatyPLN,
	--Kwota do wypłaty Z + inne (gdy saldoMA-SaldoWN>0)
	CASE 
		WHEN @4<>'N' AND FKTran.RozrachTran='Z' 
			THEN " + (dekretDodatni ? "" : "-") + @"(RDekrety.SaldoRozlMA - RDekrety.SaldoRozlWN)
		WHEN @4<>'N' AND (RDekrety.SaldoRozlMA - RDekrety.SaldoRozlWN) >0 
			THEN " + (dekretDodatni ? "" : "-") + @"(RDekrety.SaldoRozlMA - RDekrety.SaldoRozlWN)
		ELSE 0
	END AS KwotaDoWyplatyPLN,
	RDekrety.SyWalRozl,
	--Kwota do zapłaty N + inne (gdy saldoWN-SaldoMA>0)
	CASE 
		WHEN @4<>'Z' AND FKTran.RozrachTran='N' 
			THEN " + (dekretDodatni ? "" : "-") + @"(RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA)
		WHEN @4<>'Z' AND (RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA) >0 
			THEN " + (dekretDodatni ? "" : "-") + @"(RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA)
		ELSE 0
	END AS KwotaDoZaplatyWal,
	--Kwota do wypłaty Z + inne (gdy saldoMA-SaldoWN>0)
	CASE 
		WHEN @4<>'N' AND FKTran.RozrachTran='Z' 
			THEN " + (dekretDodatni ? "" : "-") + @"(RDekrety.SaldoRozlWalMA - RDekrety.SaldoRozlWalWN)
		WHEN @4<>'N' AND (RDekrety.SaldoRozlWalMA - RDekrety.SaldoRozlWalWN) >0 
			THEN " + (dekretDodatni ? "" : "-") + @"(RDekrety.SaldoRozlWalMA - RDekrety.SaldoRozlWalWN)
		ELSE 0
	END AS KwotaDoWyplatyWal,
	DowNag.DowodTresc,
	case RDekrety.ZStrony
		when 'WN' then dwn.DekretTresc
		else dma.DekretTresc
	end DekretTresc,
	RDekrety.DekretTermZapl,
	RDekrety.DekretDtZaplaty,
	CASE 
		WHEN ((kthInfo1.Info1War IS NULL OR kthInfo1.Info1War='W') and kthInfo2.Info1War>0) THEN 'W'
		WHEN (select count(RodzajStawek) from XSLOdsetek where RodzajStawek = kthInfo1.Info1War)>'0' THEN kthInfo1.Info1War
		ELSE ISNULL((SELECT TekstParam FROM FKParGlob WHERE SyParam='100Odsetki' AND OkresO=@0),'P')
	END AS 'RodzajStawki'

,kthInfo1.Info1War RodzajStawkiDomysl
,kthInfo2.Info1War Stawka
,kthInfo2.Info2War ileWRoku
,kthInfo3.Info1War KredytNaleznosci
,kthInfo3.Info2War KredytZobowiazan
,0 Odsetki --pozniej dopisze dla algorytmu N -niezapłacone

FROM FKRDekretyOkres(@0, default, default, default, default, default, default, default, default) RDekretyOkres
LEFT OUTER JOIN  FKRDekrety RDekrety
	ON	RDekrety.OkresO			= RDekretyOkres.OkresO
	AND RDekrety.Rok			= RDekretyOkres.Rok
	AND RDekrety.Mies			= RDekretyOkres.Mies
	AND RDekrety.DowodNr		= RDekretyOkres.DowodNr
	AND RDekrety.NrPozycjiKs	= RDekretyOkres.NrPozycjiKs
	AND RDekrety.NrDekretu		= RDekretyOkres.NrDekretu
	AND RDekrety.ZStrony		= RDekretyOkres.ZStrony
	AND RDekrety.NrPozycjiRozr	= RDekretyOkres.NrPozycjiRozr
LEFT OUTER JOIN FKRozrachTran FKTran
	ON	FKTran.OkresO = RDekrety.OkresO
	AND	FKTran.SyRozrachTran = RDekrety.SyRozrachTran
LEFT OUTER JOIN XTPKOpis tpk
	ON tpk.OkresO = @0 
	AND tpk.Konto = RDekretyOkres.OstatnieKonto
LEFT OUTER JOIN  FKDekrety dwn 
	ON	RDekretyOkres.OkresO			= dwn.OkresO
	AND RDekretyOkres.Rok		= dwn.Rok
	AND RDekretyOkres.Mies		= dwn.Mies
	AND RDekretyOkres.DowodNr	= dwn.DowodNr
	AND RDekretyOkres.NrPozycjiKs= dwn.NrPozycjiKs
	AND RDekretyOkres.NrDekretu	= dwn.NrDekretu
	AND RDekretyOkres.ZStrony='WN'
LEFT OUTER JOIN  FKDekrety dma 
	ON	RDekretyOkres.OkresO		= dma.OkresO
	AND RDekretyOkres.Rok			= dma.Rok
	AND RDekretyOkres.Mies			= dma.Mies
	AND RDekretyOkres.DowodNr		= dma.DowodNr
	AND RDekretyOkres.NrPozycjiKs	= dma.NrPozycjiKs
	AND RDekretyOkres.NrDekretu		= dma.NrDekretu
	AND RDekretyOkres.ZStrony		= 'MA'
INNER JOIN FKDowNag DowNag
	ON	RDekretyOkres.OkresO	= DowNag.OkresO
	AND	RDekretyOkres.Rok		= DowNag.Rok
	AND RDekretyOkres.Mies		= DowNag.Mies
	AND RDekretyOkres.DowodNr	= DowNag.DowodNr
INNER JOIN XOkresy
	ON	XOkresy.OkresO = @0
LEFT JOIN XSlKthInfo kthInfo1
	ON kthInfo1.SySlow	= tpk.SySlow 
	AND kthInfo1.SyKth	= tpk.Analityka 
	AND kthInfo1.SyInfo='300OdsetkiDomys'
LEFT JOIN XSlKthInfo kthInfo2
	ON kthInfo2.SySlow	= tpk.SySlow 
	AND kthInfo2.SyKth	= tpk.Analityka 
	AND kthInfo2.SyInfo='301OdsetkiUmown'
LEFT JOIN XSlKthInfo kthInfo3
	ON kthInfo3.SySlow	= tpk.SySlow 
	AND kthInfo3.SyKth	= tpk.Analityka 
	AND kthInfo3.SyInfo = '200LimitKredytu'
WHERE 
		RDekrety.KontoDataDo >= XOkresy.DataOd
	AND (RDekrety.Archiwum = 0 
		OR RDekrety.ArchiwumDataOd < XOkresy.DataOd)
	AND DowNag.TrybEdycji = 0
	AND (RDekrety.SaldoRozlWN - RDekrety.SaldoRozlMA) <>0
	AND tpk.SySlow like @1
	AND tpk.Analityka like @2" + (!rk?@"
	AND RDekrety.SyWalRozl like @3
    AND (FKTran.RozrachTran like @4
		OR ('N' = @4 AND (RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA) >0 )
		OR ('Z' = @4 AND (RDekrety.SaldoRozlWalMA - RDekrety.SaldoRozlWalWN) >0 ))":@"
	AND RDekrety.SyWalRozl not like 'PLN'") +
@"
order by ISNULL(DekretTermZapl, DekretDtZaplaty) ";


            // A null table is replaced by a new one named "Table". The caller must use the
            // returned reference, not the argument.
            if (dt == null)
            {
                // The name matters because dt.TableName is passed to the fill as the target table
                // inside the DataSet. A table supplied by the caller keeps its own name.
                dt = new DataTable("Table");
            }

            // ds stays null when dt already belongs to a DataSet. That null later tells the code
            // not to detach anything after the fill.
            DataSet ds = null;
            // The fill goes through a DataSet, so a table that has none is attached to a temporary
            // one for the call.
            if (dt.DataSet == null)
            {
                // A DataTable can belong to only one DataSet at a time, and Tables.Add throws for
                // a table owned by another set. That is why the temporary set is created only when
                // dt has none.
                ds = new DataSet();
                // After this add, dt.DataSet is the temporary set, and the fill call below
                // receives it. That call reads SySlow.Length, SyKth.Length and pSyWal.Length, so
                // none of those three may be null.
                ds.Tables.Add(dt);
            }


            // Positional parameters @0..@4 follow the order of the triples below. @4 is a single
            // fixed character: '%' matches any settlement type through LIKE, while 'N' or 'Z' also
            // pulls in items of other types whose currency balance leans that way.
            baza.PolDajDS_DA(zapyt,
                    dt.TableName,
                    dt.DataSet,
                    okresO, DbType.Int32, 32,
                    SySlow, DbType.AnsiString, SySlow.Length,
                    SyKth, DbType.AnsiString, SyKth.Length,
                    pSyWal, DbType.AnsiString, pSyWal.Length,
                    pRozrachTran, DbType.StringFixedLength, 1);


            // The temporary DataSet is detached again, so the returned table does not stay owned
            // by a set the caller never sees. A table that came with its own DataSet is left in
            // it.
            if (ds != null)
            {
                // Removal happens only after a fill that returned normally; if the fill throws, dt
                // is left inside the temporary DataSet. Removing it clears dt.DataSet, so a later
                // call with the same table attaches it to a new temporary set again.
                ds.Tables.Remove(dt);
            }

            // With rk set, @3 and @4 are still bound. @3 is then unused, while @4 still decides
            // which amount columns are filled. For example, 'N' makes both WHEN branches of each
            // payout column fail, so KwotaDoWyplatyPLN and KwotaDoWyplatyWal are 0 on every row.
            return dt;

        }

		//nowa funkcja na zapłaty
		public static DataTable DajRDekretyPrzedzial_HB(
			DataTable dt, int okresO,
			RokMiesiac? rokmcOd, RokMiesiac? rokmcDo,
            DateTime? termZaplOd, DateTime? termZaplDo,
			string sySlow, string syKthOd, string syKthDo,
			string pSyWal
		)
		{
            // Missing bounds default to a range wide enough to cover any real year and month. They
            // are then packed as year*100+month, e.g. 2024 and 3 become 202403, matching the
            // Rok*100+Mies comparison in the query.
            int rok_od = 1900;
            // With no bounds, the packed range is 190001 to 290012. Months 0, 90 and 91 pack the
            // same way; for example, 2024 with month 91 gives 202491. So a supplied upper bound of
            // 2024/12 (202412) leaves those 2024 rows out, and a lower bound of 2024/1 (202401)
            // leaves out month 0 of 2024.
            int rok_do = 2900;

            // With rokmcOd null, 190001 lies below every year from 1901 on, whatever its month, so
            // in practice no lower limit applies.
            int mies_od = 1;
            // With rokmcDo null, rok_do 2900 already puts the upper bound above every year before
            // 2900. The default month 12 therefore does not exclude months 90 and 91 in that case.
            int mies_do = 12;

            // A supplied RokMiesiac replaces the year and the month together, so a default month
            // is never combined with a supplied year.
            if (rokmcOd.HasValue)
            {
                rok_od = rokmcOd.Value.Rok;
                mies_od = rokmcOd.Value.Miesiac;
            }

            // Both packed bounds are inclusive in the query. For example, rokmcOd 2024/1 and
            // rokmcDo 2024/3 select 202401 through 202403, which is January to March 2024.
            if (rokmcDo.HasValue)
            {
                // If only rokmcDo is given, the range runs from 190001 up to that month; for
                // example, 2024/6 gives 190001 to 202406.
                rok_do = rokmcDo.Value.Rok;
                mies_do = rokmcDo.Value.Miesiac;
            }

			// Unlike the cash-desk query, items already assigned to a transfer are skipped, since
			// NrPrzelewu must be '0' or empty. Items whose currency balance is zero are also
			// excluded.
			string zapyt = @"
    SELECT 
	RDekrety.okresO, --ukryte PK
	RDekrety.rok, --ukryte PK
	RDekrety.mies, --ukryte PK
	RDekrety.DowodNr, --ukryte PK
	RDekrety.NrPozycjiKs, --ukryte PK
	RDekrety.NrDekretu, --ukryte PK
	RDekrety.ZStrony, --ukryte PK
	RDekrety.NrPozycjiRozr, --ukryte PK


	tpk.SySlow,
	tpk.Analityka,
	tpk.NzKonta,
	tpk.Konto,
    Dekrety.DekretDokNr NrDokumentu,--DokNr,
	RDekrety.DekretTermZapl,
	CASE	WHEN RDekrety.SaldoRozlWalMA - RDekrety.SaldoRozlWalWN > 0 
			THEN RDekrety.SaldoRozlWalMA - RDekrety.SaldoRozlWalWN 
			ELSE 0 
	END AS Saldo,
	CASE	WHEN RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA > 0 
			THEN RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA 
			ELSE 0
	END AS DoPotracenia,
	
 --ewentualny komentarz wykorzystywany przy kwocie DoPotracenia
	DowNag.DowodTresc,
	Dekrety.DekretTresc,
	RDekrety.DekretDtZaplaty,
	RDekrety.NrPary,

	CASE WHEN DokNag1.SyKrajBanku IS NOT NULL 
			AND DokNag1.NrBanku IS NOT NULL 
			AND DokNag1.NrKonta IS NOT NULL 
			THEN DokNag1.SyKrajBanku
		 WHEN DokNag2.SyKrajBanku IS NOT NULL 
				AND DokNag2.NrBanku IS NOT NULL 
				AND DokNag2.NrKonta IS NOT NULL 
			THEN DokNag2.SyKrajBanku
		 WHEN DokNag3.SyKrajBanku IS NOT NULL 
				AND DokNag3.NrBanku IS NOT NULL 
				AND DokNag3.NrKonta IS NOT NULL 
			THEN DokNag3.SyKrajBanku
		 ELSE 'brak'
		END AS SyKrajBanku,
	CASE WHEN DokNag1.SyKrajBanku IS NOT NULL 
			AND DokNag1.NrBanku IS NOT NULL 
			AND DokNag1.NrKonta IS NOT NULL 
			THEN DokNag1.NrBanku
		 WHEN DokNag2.SyKrajBanku IS NOT NULL 
				AND DokNag2.NrBanku IS NOT NULL 
				AND DokNag2.NrKonta IS NOT NULL 
			THEN DokNag2.NrBanku
		 WHEN DokNag3.SyKrajBanku IS NOT NULL 
				AND DokNag3.NrBanku IS NOT NULL 
				AND DokNag3.NrKonta IS NOT NULL 
			THEN DokNag3.NrBanku
		 ELSE 'brak'
		END AS NrBanku,
	CASE WHEN DokNag1.SyKrajBanku IS NOT NULL 
			AND DokNag1.NrBanku IS NOT NULL 
			AND DokNag1.NrKonta IS NOT NULL 
			THEN DokNag1.NrKonta
		 WHEN DokNag2.SyKrajBanku IS NOT NULL 
				AND DokNag2.NrBanku IS NOT NULL 
				AND DokNag2.NrKonta IS NOT NULL 
			THEN DokNag2.NrKonta
		 WHEN DokNag3.SyKrajBanku IS NOT NULL 
				AND DokNag3.NrBanku IS NOT NULL 
				AND DokNag3.NrKonta IS NOT NULL 
			THEN DokNag3.NrKonta
		 ELSE 'brak'
		END AS NrKontaBanku
	

FROM FKRDekretyOkres(@0,null,null,null,null,null,null,null,null) RDekretyOkres

INNER JOIN FKRdekrety RDekrety
	ON RDekretyOkres.OkresO=RDekrety.OkresO
		AND RDekretyOkres.Rok=RDekrety.Rok
		AND RDekretyOkres.Mies=RDekrety.Mies
		AND RDekretyOkres.DowodNr=RDekrety.DowodNr
		AND RDekretyOkres.NrPozycjiKs=RDekrety.NrPozycjiKs
		AND RDekretyOkres.NrDekretu=RDekrety.NrDekretu
		AND RDekretyOkres.ZStrony=RDekrety.ZStrony
		AND RDekretyOkres.NrPozycjiRozr=RDekrety.NrPozycjiRozr

INNER JOIN  FKDekrety Dekrety
	ON RDekrety.OkresO=Dekrety.OkresO
		AND RDekrety.Rok=Dekrety.Rok
		AND RDekrety.Mies=Dekrety.Mies
		AND RDekrety.DowodNr=Dekrety.DowodNr
		AND RDekrety.NrPozycjiKs=Dekrety.NrPozycjiKs
		AND RDekrety.NrDekretu=Dekrety.NrDekretu
INNER JOIN FKDowNag DowNag
	ON	RDekrety.OkresO = DowNag.OkresO
	AND	RDekrety.Rok = DowNag.Rok
	AND RDekrety.Mies = DowNag.Mies
	AND RDekrety.DowodNr = DowNag.DowodNr
INNER JOIN FKRejestry Rejestry
	ON	Rejestry.OkresO = DowNag.OkresO
	AND	Rejestry.SyRejestru = DowNag.SyRejestru
INNER JOIN FKRozrachTran FKTran
	ON	FKTran.OkresO = RDekrety.OkresO
	AND	FKTran.SyRozrachTran = RDekrety.SyRozrachTran
INNER JOIN XOkresy
	ON	XOkresy.OkresO = @0
LEFT OUTER JOIN XTPKOpis tpk
	ON tpk.OkresO = @0 
	AND tpk.Konto = RDekretyOkres.OstatnieKonto

--POŁĄCZENIE Z FKDokNag
--jeżeli rozrachunek jest połączony kluczem z faktura
LEFT OUTER JOIN FKDokNag DokNag1 
	ON RDekrety.OkresO=DokNag1.OkresO
		AND RDekrety.Rok=DokNag1.Rok
		AND RDekrety.Mies=DokNag1.Mies
		AND RDekrety.DowodNr=DokNag1.DowodNr
		AND Dekrety.DokLp=DokNag1.DokLp
--jeżeli dowód jest z rejestru gdzie występuje jeden dokument w dowodzie 
--oraz kth dokumentu jest taki sam jak w rozrachunku
LEFT OUTER JOIN FKDokNag DokNag2 
	ON RDekrety.OkresO=DokNag2.OkresO
		AND RDekrety.Rok=DokNag2.Rok
		AND RDekrety.Mies=DokNag2.Mies
		AND RDekrety.DowodNr=DokNag2.DowodNr
		AND Rejestry.JakKsDokument = 'A'
		AND (RDekrety.ZStrony<>'MA' OR DokNag2.SySlow		= (SELECT SySlow	FROM XTPKOpis WHERE OkresO=RDekrety.OkresO AND Konto=Dekrety.KontoMA AND RDekrety.ZStrony='MA'))
		AND (RDekrety.ZStrony<>'MA' OR DokNag2.Analityka	= (SELECT Analityka	FROM XTPKOpis WHERE OkresO=RDekrety.OkresO AND Konto=Dekrety.KontoMA AND RDekrety.ZStrony='MA'))
		AND (RDekrety.ZStrony<>'WN' OR DokNag2.SySlow		= (SELECT SySlow	FROM XTPKOpis WHERE OkresO=RDekrety.OkresO AND Konto=Dekrety.KontoWN AND RDekrety.ZStrony='WN'))
		AND (RDekrety.ZStrony<>'WN' OR DokNag2.Analityka	= (SELECT Analityka	FROM XTPKOpis WHERE OkresO=RDekrety.OkresO AND Konto=Dekrety.KontoWN AND RDekrety.ZStrony='WN'))
--jeżeli dowód jest z rejestru gdzie występuje wiele dokumentów w dowodzie 
--oraz kth dokumentu jest taki sam jak w rozrachunku
--oraz DokNr z dekretu jest taki sam jak w fakturze
LEFT OUTER JOIN FKDokNag DokNag3
	ON RDekrety.OkresO=DokNag3.OkresO
		AND RDekrety.Rok=DokNag3.Rok
		AND RDekrety.Mies=DokNag3.Mies
		AND RDekrety.DowodNr=DokNag3.DowodNr
		AND Rejestry.JakKsDokument = 'B'
		AND (RDekrety.ZStrony<>'MA' OR DokNag3.SySlow		= (SELECT SySlow	FROM XTPKOpis WHERE OkresO=RDekrety.OkresO AND Konto=Dekrety.KontoMA AND RDekrety.ZStrony='MA'))
		AND (RDekrety.ZStrony<>'MA' OR DokNag3.Analityka	= (SELECT Analityka FROM XTPKOpis WHERE OkresO=RDekrety.OkresO AND Konto=Dekrety.KontoMA AND RDekrety.ZStrony='MA'))
		AND (RDekrety.ZStrony<>'WN' OR DokNag3.SySlow		= (SELECT SySlow	FROM XTPKOpis WHERE OkresO=RDekrety.OkresO AND Konto=Dekrety.KontoWN AND RDekrety.ZStrony='WN'))
		AND (RDekrety.ZStrony<>'WN' OR DokNag3.Analityka	= (SELECT Analityka	FROM XTPKOpis WHERE OkresO=RDekrety.OkresO AND Konto=Dekrety.KontoWN AND RDekrety.ZStrony='WN'))
				AND Dekrety.DekretDokNr=DokNag3.DokNr

WHERE 

	RDekrety.KontoDataDo >= XOkresy.DataOd
	AND (RDekrety.Archiwum = 0 
			OR RDekrety.ArchiwumDataOd < XOkresy.DataOd)
	AND RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA <> 0

	AND RDekrety.Rok*100+RDekrety.Mies >= @1
	AND RDekrety.Rok*100+RDekrety.Mies <= @2
	AND (@3 IS NULL OR ISNULL(RDekrety.DekretTermZapl,Rdekrety.DekretDtZaplaty) >= @3)
	AND (@4 IS NULL OR ISNULL(RDekrety.DekretTermZapl,Rdekrety.DekretDtZaplaty) <= @4)
	--AND (@5 IS NOT NULL AND tpk.SySlow like @5)
    AND (@5 IS NULL OR tpk.SySlow like @5)
	--AND (@5 IS NOT NULL AND @6 IS NOT NULL AND @7 IS NOT NULL AND (tpk.Analityka  BETWEEN @6 AND @7)) --  like @6)
    AND (@6 IS NULL OR tpk.Analityka >=@6 )
    AND (@7 IS NULL OR tpk.Analityka <=@7) 
	AND RDekrety.SyWalRozl like @8
    
    AND (RDekrety.NrPrzelewu ='0' OR RDekrety.NrPrzelewu ='')";


			// A null payment-date bound is passed as DBNull. The query then leaves that side of
			// the range open for a missing termZaplOd or termZaplDo.
			baza.PolDajDS_DA(zapyt,
					dt.TableName,
					dt.DataSet,
					okresO, DbType.Int32, 32,
                    (rok_od * 100 + mies_od), DbType.Int32, 4,
                    (rok_do * 100 + mies_do), DbType.Int32, 4,
					termZaplOd.HasValue ? (object)termZaplOd : DBNull.Value, DbType.DateTime, termZaplOd.HasValue? 4:1,
                    termZaplDo.HasValue ? (object)termZaplDo : DBNull.Value, DbType.DateTime, termZaplDo.HasValue ? 4 : 1,
					sySlow != null ? (object)sySlow : DBNull.Value, DbType.AnsiString, sySlow != null ? sySlow.Length : 1,
					syKthOd != null ? (object)syKthOd : DBNull.Value, DbType.AnsiString, syKthOd != null ? syKthOd.Length : 1,
					syKthDo != null ? (object)syKthDo : DBNull.Value, DbType.AnsiString, syKthDo != null ? syKthDo.Length : 1,
					pSyWal, DbType.AnsiString, pSyWal.Length
				);

			// dt is filled in place and returned, so it must be non-null and already belong to a
			// DataSet, because dt.TableName and dt.DataSet are read directly; unlike the cash-desk
			// method, nothing here creates or attaches one. A null sySlow, syKthOd or syKthDo
			// leaves that filter open, but pSyWal must be non-null because its Length is read. The
			// bank country, bank number and account come from the first of the three
			// invoice-header joins that has all three fields present; otherwise each is 'brak'.
			return dt;

		}

		//nowa funkcja na zapłaty
		public static void DajDaneORozrachunkachDlaNrPary(
			int okresO, string nrPary, string strona,
			DataTable dt
		)
		{
			// Returns every settlement item carrying the given pair number in the period, with its
			// document and voucher details. A null strona returns both the WN and MA sides, while
			// 'WN' or 'MA' restricts the result to that side.
			string zapyt = @"SELECT	rDek.OkresO, rDek.Rok, rDek.Mies, rDek.DowodNr, rDek.NrPozycjiKs, rDek.NrDekretu, rDek.ZStrony, rDek.NrPozycjiRozr, dek.DokLp, nag.DokNr, dek.DekretTresc, dow.DowodDtOperacji, rDek.OstatnieKonto Konto
FROM	FKRdekrety rDek
INNER JOIN FKDekrety dek
	ON	dek.okreso = rDek.okreso
	AND dek.Rok = rDek.Rok
	AND dek.Mies = rDek.Mies
	AND dek.DowodNr = rDek.DowodNr
	AND dek.NrPozycjiKs = rDek.NrPozycjiKs
	AND dek.NrDekretu = rDek.NrDekretu
LEFT OUTER JOIN FKDokNag nag
	ON	nag.okreso = dek.okreso
	AND nag.Rok = dek.Rok
	AND nag.Mies = dek.Mies
	AND nag.DowodNr = dek.DowodNr
	AND nag.doklp = dek.dokLp
LEFT OUTER JOIN FKDowNag dow
	ON	dow.okreso = dek.okreso
	AND dow.Rok = dek.Rok
	AND dow.Mies = dek.Mies
	AND dow.DowodNr = dek.DowodNr
WHERE	rDek.OkresO = @0
	AND	rDek.NrPary = @1
	AND	(@2 IS NULL
		OR rDek.ZStrony = @2)";


			// Results are written into the supplied table, which must belong to a DataSet. nrPary
			// must not be null, because its Length is read.
			baza.PolDajDS_DA(zapyt,
					dt.TableName,
					dt.DataSet,
					okresO, DbType.Int32, 4,
					nrPary, DbType.String, nrPary.Length,
					strona == null ? DBNull.Value : (object)strona, DbType.AnsiString, strona != null ? strona.Length : 1
				);

		}
	}
}
