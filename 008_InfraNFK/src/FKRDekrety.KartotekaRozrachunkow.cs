/*
 * Reads settlement-tracked entries from FKRDekrety, with their document, account, contractor and
 * currency data, into the typed table dt. The method checks that the date mode has its start
 * bound. It then builds one SQL text, splicing in an optional #WybraneKonta join, IN lists for
 * document status and transaction code, and either a single-entry key filter or the full selection
 * filter. Two OUTER APPLY blocks sum each entry's settlements from the range start and after the
 * as-of point, and the SELECT derives balances, movements and status from those sums. Finally the
 * arguments become positional values @0 to @17 for baza.PolDajDS_DA, which receives dt's table
 * name and DataSet as its target.
 */
using Infra.Bazy;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.Rozrachunki.Kartoteki;
using Infra.Standardy;
using Infra.Typy;
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;

namespace Infra.NFK
{
    public partial class FKRDekrety : IKlasaDziedzinowa
    {
        private static void DajRDekretyDoKartotekiRozr(
            int okresO, DateTime? dataOd, DateTime stanNaDzien, RodzajDatRozrEnum rodzajDat, DateTime? dataDo,
            RokMiesiac? miesiacOd, RokMiesiac? miesiacDo,
            WzorzecSelekcjiRozrEnum? selekcja, StatusRozliczeniaEnum[] statusRozliczenia, string [] statusyDowodow, string syWalRozl,
            string[] syRozrachTran,
            bool wyborKontPrzezTabeleTym, int? rokRDekretu, int? miesRDekretu, string dowodNrRDekretu, int? nrPozycjiKsRDekretu, int? nrDekretuRDekretu, string zStronyRDekretu, int? nrPozycjiRozrRDekretu,
            DSKartotekiRozr.DaneDoKartotekiDataTable dt)
        {

            // Selection by posting date or by operation date compares the dates against @1, so a
            // start date is required.
            if (rodzajDat == RodzajDatRozrEnum.WgDatyKsiegowej || rodzajDat == RodzajDatRozrEnum.WgDatyOperacji)
            {
                // Only the 'K' and 'O' modes read @1, both in the selection filter and in the
                // start-of-range settlement sums; month mode uses @14 there and never reads @1 or
                // @2. The bounds differ: a settlement dated exactly @1 counts in the Od sum (>=),
                // while one dated exactly @2 is left out of the Do sum (>). Both ends therefore
                // fall inside the range, and a settlement dated on either bound adds to RozlPln,
                // the movement within the range.
                if (!dataOd.HasValue)
                {
                    // Thrown before any SQL is built or run, so dt is left unchanged. The check
                    // looks only at rodzajDat, so a dataOd given in month mode is still sent as @1
                    // but has no effect.
                    throw new ArgumentNullException("Data od musi mieć wartość jeżeli rodzajDat to WgDatyKsiegowej lub WgDatyOperacji");
                }
            }
            // Selection by month compares Rok*100+Mies against @14, which is null without
            // miesiacOd. miesiacDo may be omitted; it then defaults to 500012, meaning no upper
            // bound.
            if (rodzajDat == RodzajDatRozrEnum.RokMiesiac && !miesiacOd.HasValue)
            {
                   // Month bounds are compared as Rok*100+Mies, and the OkresOpis mapping shows
                   // months 0, 90 and 91 in use for BO, BZ and BK. For a year R, BO gives R*100,
                   // which sorts before January at R*100+1. BK gives R*100+91, which sorts after
                   // December at R*100+12 but before the next year's BO at R*100+100. A month
                   // range from BO to BK thus spans the whole year.
                   throw new ArgumentNullException("Miesiąc od i miesiąc do muszą mieć wartość jeżeli rodzajDat to RokMiesiac");
            }

            // Stays empty when statusyDowodow is null or has no elements, and then no document
            // status filter is added. The fragment is concatenated onto the filter branch of the
            // WHERE ternary, because + binds tighter than ?:. It therefore takes effect only in
            // the selection mode, and a single-entry lookup ignores it. The same holds for the
            // transaction code list below.
            string statusySql = String.Empty;
            // For example, {"BK", "Z"} yields AND DowNag.DowodStatus IN ('BK', 'Z'). The values
            // are compared with the raw DowodStatus codes, not with the labels such as
            // BK-zaksięgowane that the SELECT list returns in its DowodStatus column, so a caller
            // must pass codes.
            if (statusyDowodow != null && statusyDowodow.Length > 0)
            {
                // Each value is enclosed in quotes with any embedded quote doubled, then joined
                // into an IN list. A null element turns into an empty item between the quotes.
                statusySql = @" AND DowNag.DowodStatus IN ('" + String.Join("', '", statusyDowodow.Select(s => s == null ? null : s.Replace("'", "''"))) + "')";
            }

            // Restricts RDekrety.SyRozrachTran, the code that also joins FKRozrachTran, matched on
            // the entry's own OkresO, for the Rozrachunek and SyRozrachTran output columns. The
            // output SyRozrachTran holds the code, a dash and the name, whereas this filter
            // compares the bare code, so a value read back from dt would not match here.
            string rozrachTranSql = string.Empty;
            // With both lists given, each fragment is ANDed on, so a row must match one value from
            // each list. An element that is an empty string becomes '' and matches only entries
            // whose code is empty. A null array and an empty array behave the same and add no
            // filter.
            if (syRozrachTran != null && syRozrachTran.Length > 0)
            {
                rozrachTranSql = @" AND RDekrety.SyRozrachTran IN ('" + String.Join("', '", syRozrachTran.Select(s => s == null ? null : s.Replace("'", "''"))) + "')";
            }

            // The fragment goes right after the FROM on FKRDekretyOkres and before the left joins.
            // That function is called with @0 for both of its first two arguments and with the key
            // parameters @7 to @13. Its OstatnieKonto column drives both this join and the
            // XTPKOpis join that supplies account and contractor columns. Although FKRDekrety is
            // left-joined, the later INNER JOIN on FKDowNag compares RDekrety columns. A function
            // row without a matching FKRDekrety row therefore never reaches the output.
            string wybraneKontaJoinSql = string.Empty;
            // When false, no account restriction applies beyond what FKRDekretyOkres returns.
            // Inner joins here multiply rows: a KontoTPK listed twice in #WybraneKonta repeats
            // each of its entries in dt, and so does more than one XOkresy row for @0. An @0
            // without an XOkresy row yields no rows at all. The temp table is only read, never
            // created or dropped here, so the caller controls its contents and lifetime.
            if (wyborKontPrzezTabeleTym)
            {
                // With this join, only accounts listed in the #WybraneKonta temporary table are
                // included. That table must already exist on the same connection, or the query
                // fails.
                wybraneKontaJoinSql = @"INNER JOIN #WybraneKonta Konta
	ON	Konta.KontoTPK = RDekretyOkres.OstatnieKonto";
            }
            // RozliczonoOdSuma sums the settlements dated from the start of the range (@1 or @14)
            // onward. RozliczonoDoSuma sums those dated after the "as of" day (@2 or @15), plus,
            // by month, any from a later period than @0. Rows where the entry is the settled side
            // are negated; rows where it is the settling side keep their sign. SaldoPln adds the
            // Do sum back to the stored balance to give the balance as of @2. DekretPln adds the
            // Od sum back to give the amount at the start. RozlPln is their difference, the
            // movement within the range. For example, a debit entry with stored balance 100 and a
            // settlement of 40 made after @2 (Do sum -40) shows SaldoPln 100 - (-40) = 140.
            string sql = @"SELECT 
	RDekrety.okresO,
	RDekrety.rok,
	RDekrety.mies,
	RDekrety.DowodNr,
	RDekrety.NrPozycjiKs,
	RDekrety.NrDekretu,
	RDekrety.ZStrony,
	RDekrety.NrPozycjiRozr,

	STR(RDekrety.rok) + '/' + CASE RDekrety.mies
                       WHEN 0 THEN 'BO'
                       WHEN 1 THEN '01'
                       WHEN 2 THEN '02'
                       WHEN 3 THEN '03'
                       WHEN 4 THEN '04'
                       WHEN 5 THEN '05'
                       WHEN 6 THEN '06'
                       WHEN 7 THEN '07'
                       WHEN 8 THEN '08'
                       WHEN 9 THEN '09'
                       WHEN 10 THEN '10'
                       WHEN 11 THEN '11'
                       WHEN 12 THEN '12'
                       WHEN 90 THEN 'BZ'
                       WHEN 91 THEN 'BK'
    END AS OkresOpis,
    DowNag.SyRejestru,
	DowNag.DowodDtSporzadzenia,

	REPLACE(STR(RDekrety.NrPozycjiKs, CONVERT(INT,ISNULL((SELECT TekstParam FROM FKParGlob WHERE SyParam='10NrPoz' AND OkresO=@0),3))), ' ', '0')+'/'
		+ REPLACE(STR(RDekrety.NrDekretu, CONVERT(INT,ISNULL((SELECT TekstParam FROM FKParGlob WHERE SyParam='20NrDek' AND OkresO=@0),3))), ' ', '0')+'/'
		+ REPLACE(STR(RDekrety.NrPozycjiRozr, CONVERT(INT,ISNULL((SELECT TekstParam FROM FKParGlob WHERE SyParam='30NrRozr' AND OkresO=@0),3))), ' ', '0') AS NrRDekretuOpis,

	CASE DowNag.DowodStatus
		WHEN 'Z' THEN 'Z-Zatwierdzone' --UZYTKOWNIK1 Z-zamknięty
		WHEN 'BK' THEN 'BK-zaksięgowane' --UZYTKOWNIK1 zaksięgowany
		WHEN  'BZ' THEN 'BZ-do zaksięgowania'
		WHEN 'B' THEN 'B-do zatwierdzenia'
		WHEN 'N' THEN 'N-niezbilansowane' --UZYTKOWNIK1 niezbilansowany
		WHEN 'BW' THEN 'BW-wstrzymane' --UZYTKOWNIK1 wstrzymany
		ELSE DowNag.DowodStatus
	END DowodStatus,
    FkTran.RozrachTran,
	CASE FKTran.RozrachTran
		 WHEN 'N' THEN 'N-Należność'
		 WHEN 'Z' THEN 'Z-Zobowiązanie'
		 WHEN 'R' THEN 'R-Zapłata'
		 WHEN 'K' THEN 'K-Kompensata'
		 ELSE ''
	END AS Rozrachunek,
	FKTran.SyRozrachTran + ' - ' + FKTran.NzRozrachTran AS SyRozrachTran,
	tpk.Konto,
	(SELECT	TOP(1)	tpk2.NzKonta	 
			FROM	XTPKOpis tpk2 
			WHERE	tpk.OkresO = tpk2.OkresO 
			AND tpk.KontoParent = tpk2.Konto)
	AS NzKontaParent,
    tpk.SySlow,
	tpk.Analityka,
	tpk.SySlow + '-' + tpk.Analityka AS Kth,
	tpk.NzKonta AS NzKth,
    LTRIM(RTRIM(kth.NaKth1 + ' ' + kth.NaKth2 + ' ' + kth.NaKth3 + ' ' + kth.NaKth4 + ' ' + kth.NaKth5 + ' ' + kth.NaKth6)) AS NzPelnaKth,
    kth.NIP as NipKth,
    --docelowo ma być ta linijka: dbo.AdresJakoTekst(kth.Ulica, kthMiasto.NMiasta, kthPoczta.NMiasta, kth.KodPoczt, kth.NrDomu, kth.NrLokalu, kth.SyKraj, kthPanstwo.NaPl, ', ') AS AdresKth,
	kth.kodPoczt + ' ' + (CASE WHEN kthPoczta.NMiasta IS NOT NULL AND kthPoczta.NMiasta = '' THEN kthMiasto.NMiasta ELSE kthPoczta.NMiasta END) + ', '
	+ (CASE WHEN kth.ulica IS NOT NULL AND kth.ulica <> '' AND kthMiasto.NMiasta IS NOT NULL AND kthMiasto.NMiasta <> '' AND kthPoczta.NMiasta IS NOT NULL AND kthPoczta.NMiasta <> '' AND kthMiasto.NMiasta <> kthPoczta.NMiasta THEN kthMiasto.NMiasta + ', ' ELSE '' END)
	+ (CASE WHEN kth.ulica IS NOT NULL AND kth.ulica <> '' THEN kth.ulica ELSE (CASE WHEN kthMiasto.NMiasta IS NOT NULL AND kthMiasto.NMiasta <> '' THEN kthMiasto.NMiasta ELSE (CASE WHEN kthPoczta.NMiasta IS NOT NULL AND kthPoczta.NMiasta <> NULL THEN kthPoczta.NMiasta ELSE '' END) END) END)
	+ ' ' + kth.NrDomu + (CASE WHEN kth.NrLokalu IS NOT NULL AND kth.NrLokalu <> '' THEN '/' + kth.NrLokalu ELSE '' END) 
	+ (CASE WHEN kth.SyKraj IS NOT NULL AND kth.SyKraj <> '' AND kth.SyKraj <> 'PL' THEN ', ' + (CASE WHEN kthPanstwo.NaPL IS NOT NULL AND kthPanstwo.NaPL <> '' THEN kthPanstwo.NaPL ELSE kth.SyKraj END) ELSE '' END) AS AdresKth,
    CONVERT(INT, kthInfo1.Info1War) AS IleDniNaleznosci,
	CONVERT(INT, kthInfo1.Info2War) AS IleDniZobowiazan,
	CONVERT(DECIMAL(12,2), REPLACE(kthInfo2.Info1War, ',', '.')) AS KredytNaleznosci,
	CONVERT(DECIMAL(12,2), REPLACE(kthInfo2.Info2War, ',', '.')) AS KredytZobowiazan,
	CASE RDekrety.RozlZatwierdzone
		WHEN 1 THEN 'Tak'
		ELSE 'Nie'
	END RozlZatwierdzone,
	CASE  
		WHEN RozliczonoDoSuma.IleRozlDo = 0 
			 AND RDekrety.SaldoRozlWN - RDekrety.SaldoRozlMA = 0
			 AND RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA = 0
		THEN 
			CASE RDekrety.StatusR
				WHEN 'Z' THEN 'Z - Zatwierdzone'
				else 'R - Rozliczone'
			END 
		WHEN RozliczonoOdSuma.IleRozlOd > RozliczonoDoSuma.IleRozlDo
			 AND (RozliczonoDoSuma.IleRozlDo > 0
				OR 
				RDekrety.SaldoRozlWN - RDekrety.SaldoRozlMA <> 0
				OR
				RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA <> 0)
		THEN 'C - Częściowo rozl.'
		WHEN RozliczonoOdSuma.IleRozlOd = RozliczonoDoSuma.IleRozlDo
			AND (RozliczonoDoSuma.IleRozlDo > 0
				OR 
				RDekrety.SaldoRozlWN - RDekrety.SaldoRozlMA <> 0
				OR
				RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA <> 0)
		THEN 'N - Nierozliczone'
		ELSE 'B - Błąd'
	END StatusR,
	CASE  
		WHEN RozliczonoDoSuma.IleRozlDo = 0 
			AND RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA = 0
		THEN 
			CASE RDekrety.StatusR
				WHEN 'Z' THEN 'Z - Zatwierdzone'
				else 'R - Rozliczone'
			END 
		WHEN RozliczonoOdSuma.IleRozlOd > RozliczonoDoSuma.IleRozlDo 
			 AND (RozliczonoDoSuma.IleRozlDo > 0
				OR 
				RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA <> 0)
		THEN 'C - Częściowo rozl.'
		WHEN RozliczonoOdSuma.IleRozlOd = RozliczonoDoSuma.IleRozlDo 
			 AND (RozliczonoDoSuma.IleRozlDo > 0
				OR 
				RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA <> 0)
		THEN 'N - Nierozliczone'
		ELSE 'B - Błąd'
	END StatusWalR,
	dekret.DekretDokDTWys,
	RDekrety.DekretTermZapl,
	dekret.DekretDokNr,
	RDekrety.NrPary,
	CASE RDekrety.ZStrony
		WHEN 'WN' THEN RDekrety.SaldoRozlWN - ISNULL(RozliczonoDoSuma.RozlPLN, 0)
		ELSE RDekrety.SaldoRozlMA + ISNULL(RozliczonoDoSuma.RozlPLN, 0)
	END AS SaldoPln,
	CASE RDekrety.ZStrony
		WHEN 'WN' THEN - ISNULL(RozliczonoOdSuma.RozlPLN, 0)  
						+ ISNULL(RozliczonoDoSuma.RozlPLN, 0)
		ELSE ISNULL(RozliczonoOdSuma.RozlPLN, 0)  
			- ISNULL(RozliczonoDoSuma.RozlPLN, 0)
	END RozlPln,
	CASE RDekrety.ZStrony
		WHEN 'WN' THEN RDekrety.SaldoRozlWN - ISNULL(RozliczonoOdSuma.RozlPLN, 0)
		ELSE RDekrety.SaldoRozlMA + ISNULL(RozliczonoOdSuma.RozlPLN, 0)
	END AS DekretPln,
	RDekrety.SyWalRozl,
	CASE RDekrety.ZStrony
		WHEN 'WN' THEN RDekrety.SaldoRozlWalWN - ISNULL(RozliczonoDoSuma.RozlWal, 0) 
		ELSE RDekrety.SaldoRozlWalMA + ISNULL(RozliczonoDoSuma.RozlWal, 0)
	END SaldoWal,
	CASE RDekrety.ZStrony
		WHEN 'WN' THEN - ISNULL(RozliczonoOdSuma.RozlWal, 0) 
						+ ISNULL(RozliczonoDoSuma.RozlWal, 0)
		ELSE ISNULL(RozliczonoOdSuma.RozlWal, 0) 
						 - ISNULL(RozliczonoDoSuma.RozlWal, 0) 
	END RozlWal,
	CASE RDekrety.ZStrony
		WHEN 'WN' THEN RDekrety.SaldoRozlWalWN - ISNULL(RozliczonoOdSuma.RozlWal, 0) 
		ELSE RDekrety.SaldoRozlWalMA + ISNULL(RozliczonoOdSuma.RozlWal, 0) 
	END DekretWal,
	CASE RDekrety.ZStrony 
		WHEN 'WN'THEN RDekrety.SaldoRozlWN - ISNULL(RozliczonoDoSuma.RozlPLN, 0)
		ELSE 0
	END AS SaldoPlnWN,
	CASE RDekrety.ZStrony
		WHEN 'WN' THEN - ISNULL(RozliczonoOdSuma.RozlPLN, 0) 
						+ ISNULL(RozliczonoDoSuma.RozlPLN, 0)
		ELSE 0
	END RozlPlnWN,
	CASE RDekrety.ZStrony
		WHEN 'WN' THEN RDekrety.SaldoRozlWN - ISNULL(RozliczonoOdSuma.RozlPLN, 0)
		ELSE 0
	END DekretPlnWN,
	CASE RDekrety.ZStrony
		WHEN 'MA'THEN RDekrety.SaldoRozlMA + ISNULL(RozliczonoDoSuma.RozlPLN, 0)
		ELSE 0
	END AS SaldoPlnMA,
	CASE RDekrety.ZStrony
		WHEN 'MA' THEN ISNULL(RozliczonoOdSuma.RozlPLN, 0) 
						- ISNULL(RozliczonoDoSuma.RozlPLN, 0)
		ELSE 0
	END RozlPlnMA,
	CASE RDekrety.ZStrony
		WHEN 'MA' THEN RDekrety.SaldoRozlMA + ISNULL(RozliczonoOdSuma.RozlPLN, 0) 
		ELSE 0
	END DekretPlnMA,

	CASE RDekrety.ZStrony
		WHEN 'WN'THEN RDekrety.SaldoRozlWalWN - ISNULL(RozliczonoDoSuma.RozlWal, 0) 
		ELSE 0
	END AS SaldoWalWN,

	CASE RDekrety.ZStrony
		WHEN 'WN' THEN - ISNULL(RozliczonoOdSuma.RozlWal, 0) 
						+ ISNULL(RozliczonoDoSuma.RozlWal, 0)
		ELSE 0
	END RozlWalWN,
	CASE RDekrety.ZStrony
		WHEN 'WN' THEN RDekrety.SaldoRozlWalWN - ISNULL(RozliczonoOdSuma.RozlWal, 0) 
		ELSE 0
	END DekretWalWN,

	CASE RDekrety.ZStrony
		WHEN 'MA'THEN RDekrety.SaldoRozlWalMA + ISNULL(RozliczonoDoSuma.RozlWal, 0)
		ELSE 0
	END AS SaldoWalMA,
	CASE RDekrety.ZStrony
		WHEN 'MA' THEN ISNULL(RozliczonoOdSuma.RozlWal, 0) 
						- ISNULL(RozliczonoDoSuma.RozlWal, 0) 
		ELSE 0
	END RozlWalMA,
	CASE RDekrety.ZStrony
		WHEN 'MA' THEN RDekrety.SaldoRozlWalMA + ISNULL(RozliczonoOdSuma.RozlWal, 0) 
		ELSE 0
	END DekretWalMA,
	RDekrety.KursRozl,
    RDekrety.KursJednPrzelRozl,
	RDekrety.DataKursuRozl,
	RDekrety.TKursuBank,
	RDekrety.TKursuNz,
	CASE RDekrety.RKursowa
		WHEN 'B' THEN 'B - Bilansowa'
		WHEN 'Z' THEN 'Z - Zrealizowana'
		WHEN 'R' THEN 'R - Rozl. PLN-wal'
		ELSE ''
	END AS RKursowa,
	RDekrety.DekretDtZaplaty,
	DowNag.DowodDtOperacji,
	RDekrety.DekretIloscDniZapl,
	DowNag.DowodDtKsiegowania,
	dekret.DekretTresc,

	CASE RDekrety.ZStrony
		WHEN 'WN' THEN dekretWaluta.SyWalWN 
		ELSE dekretWaluta.SyWalMA 
	END AS SyWalDekretu,

	CASE RDekrety.ZStrony
		WHEN 'WN' THEN dekretWaluta.KursWN
		ELSE dekretWaluta.KursMA	 
	END AS KursDekretu,

	CASE RDekrety.ZStrony
		WHEN 'WN' THEN dekretWaluta.DekretDataKursuWN
		ELSE dekretWaluta.DekretDataKursuMA
	END AS DekretDataKursuDekretu,

	CASE RDekrety.ZStrony
		WHEN 'WN' THEN dekretWaluta.TKursuBankWN
		ELSE dekretWaluta.TKursuBankMA
	END AS TKursuBankDekretu,

	CASE RDekrety.ZStrony
		WHEN 'WN' THEN dekretWaluta.TKursuNzWN
		ELSE dekretWaluta.TKursuNzMA
	END AS TKursuNzDekretu,
	tpk.KontoParent AS KontoParent,
	RDekrety.NrNoty,
	RDekrety.NrPrzelewu,
	RDekrety.RodzOperRozr,
	
	RozliczonoOdSuma.RozlWN1 - RozliczonoDoSuma.RozlWN1 as RozlWN1,
	RozliczonoOdSuma.RozlMA1 - RozliczonoDoSuma.RozlMA1 as RozlMA1,
	RozliczonoOdSuma.RozlWalWN1 - RozliczonoDoSuma.RozlWalWN1 as RozlWalWN1,
	RozliczonoOdSuma.RozlWalMA1 - RozliczonoDoSuma.RozlWalMA1 as RozlWalMA1,

	RozliczonoOdSuma.RozlWN2 - RozliczonoDoSuma.RozlWN2 as RozlWN2,
	RozliczonoOdSuma.RozlMA2 - RozliczonoDoSuma.RozlMA2 as RozlMA2,
	RozliczonoOdSuma.RozlWalWN2 - RozliczonoDoSuma.RozlWalWN2 as RozlWalWN2,
	RozliczonoOdSuma.RozlWalMA2 - RozliczonoDoSuma.RozlWalMA2 as RozlWalMA2,
    
    RozliczonoOdSuma.IleRozl1 - RozliczonoDoSuma.IleRozl1 as IleRozl1,
    RozliczonoOdSuma.IleRozl2 - RozliczonoDoSuma.IleRozl2 as IleRozl2,

	dekret.NrKsef

FROM FKRDekretyOkres(@0, @0, @7, @8, @9, @10, @11, @12, @13) RDekretyOkres
" + wybraneKontaJoinSql + @"
LEFT OUTER JOIN FKRDekrety RDekrety
	ON RDekrety.OkresO = RDekretyOkres.OkresO
	AND RDekrety.Rok = RDekretyOkres.Rok
	AND RDekrety.Mies = RDekretyOkres.Mies
	AND RDekrety.DowodNr = RDekretyOkres.DowodNr
	AND RDekrety.NrPozycjiKs = RDekretyOkres.NrPozycjiKs
	AND RDekrety.NrDekretu = RDekretyOkres.NrDekretu
	AND RDekrety.ZStrony = RDekretyOkres.ZStrony
	AND RDekrety.NrPozycjiRozr = RDekretyOkres.NrPozycjiRozr

LEFT OUTER JOIN FKRozrachTran FKTran
	ON	FKTran.OkresO = RDekrety.OkresO
	AND	FKTran.SyRozrachTran = RDekrety.SyRozrachTran

LEFT OUTER JOIN XTPKOpis tpk
	ON tpk.OkresO = @0 
	AND tpk.Konto = RDekretyOkres.OstatnieKonto
LEFT OUTER JOIN XSlKthInfo kthInfo1
      ON kthInfo1.SySlow = tpk.SySlow and kthInfo1.SyKth=tpk.Analityka and kthInfo1.SyInfo='100TerminZaplat'
LEFT OUTER JOIN XSlKthInfo kthInfo2
      ON kthInfo2.SySlow = tpk.SySlow and kthInfo2.SyKth=tpk.Analityka and kthInfo2.SyInfo='200LimitKredytu '
LEFT OUTER JOIN XSlKth kth
	ON	kth.SySlow = tpk.SySlow
	AND	kth.SyKth = tpk.Analityka
LEFT OUTER JOIN XSlMiast kthMiasto
	ON	kth.IdMiejscowosc = kthMiasto.NrMiasta
LEFT OUTER JOIN XSlMiast kthPoczta
	ON	kth.IdPocztaMiejsc = kthPoczta.NrMiasta
LEFT OUTER JOIN XPanstwa kthPanstwo
	ON	kth.Sykraj = kthPanstwo.SyKraj
OUTER APPLY
(
	SELECT 
			ISNULL(SUM(Rozliczenia.Rozl),0) AS RozlPLN,
			ISNULL(SUM(Rozliczenia.RozlWal),0) AS RozlWal,
			COUNT(*) as IleRozlOd,
            ISNULL(SUM(Rozliczenia.FlagaRozl1),0) as IleRozl1,
            ISNULL(SUM(Rozliczenia.FlagaRozl2),0) as IleRozl2,
            ISNULL(SUM(Rozliczenia.RozlWN1),0) as RozlWN1,
			ISNULL(SUM(Rozliczenia.RozlMA1),0) as RozlMA1,
			ISNULL(SUM(Rozliczenia.RozlWalWN1),0) as RozlWalWN1,
			ISNULL(SUM(Rozliczenia.RozlWalMA1),0) as RozlWalMA1,
			ISNULL(SUM(Rozliczenia.RozlWN2),0) as RozlWN2,
			ISNULL(SUM(Rozliczenia.RozlMA2),0) as RozlMA2,
			ISNULL(SUM(Rozliczenia.RozlWalWN2),0) as RozlWalWN2,
			ISNULL(SUM(Rozliczenia.RozlWalMA2),0) as RozlWalMA2
			
	FROM
	(
		SELECT	OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, 
				-(KwotaRozlWN - KwotaRozlMA) as Rozl, 
				-(KwotaRozlWalWN - KwotaRozlWalMA) * KursWzajemny as RozlWal, 
				
				CASE WHEN ZStronyRozl = 'WN' THEN -(KwotaRozlWN - KwotaRozlMA) ELSE 0 END AS RozlWN1, 
				CASE WHEN ZStronyRozl = 'MA' THEN -(KwotaRozlMA - KwotaRozlWN) ELSE 0 END AS RozlMA1, 
				CASE WHEN ZStronyRozl = 'WN' THEN -(KwotaRozlWN - KwotaRozlMA) * KursWzajemny ELSE 0 END AS RozlWalWN1, 
				CASE WHEN ZStronyRozl = 'MA' THEN -(KwotaRozlMA - KwotaRozlWN) * KursWzajemny ELSE 0 END AS RozlWalMA1, 
								
				0 as RozlWN2, 
				0 as RozlMA2, 
				0 as RozlWalWN2, 
				0 as RozlWalMA2,

                1 as FlagaRozl1,
                0 as FlagaRozl2
                
		 FROM	FKRDekretyRozliczenia
		 WHERE	OkresO = RDekrety.OkresO
			AND Rok = RDekrety.Rok
			AND Mies = RDekrety.Mies
			AND DowodNr = RDekrety.DowodNr
			AND NrPozycjiKs = RDekrety.NrPozycjiKs
			AND NrDekretu = RDekrety.NrDekretu
			AND ZStrony = RDekrety.ZStrony
			AND NrPozycjiRozr = RDekrety.NrPozycjiRozr
			AND	(('k'=@3 AND RozliczDtSporzadzenia >=@1)
				OR
				 ('o'=@3 AND RozliczDtOperacji >=@1)
				OR
				 ('m'=@3 AND RokRozliczenia*100+MiesRozliczenia >= @14))
		UNION ALL
		SELECT	OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, 
				-(KwotaRozlWN - KwotaRozlMA) as Rozl, 
				-(KwotaRozlWalWN - KwotaRozlWalMA) * KursWzajemny as RozlWal, 
				
				CASE WHEN ZStronyRozl = 'WN' THEN -(KwotaRozlWN - KwotaRozlMA) ELSE 0 END AS RozlWN1, 
				CASE WHEN ZStronyRozl = 'MA' THEN -(KwotaRozlMA - KwotaRozlWN) ELSE 0 END AS RozlMA1, 
				CASE WHEN ZStronyRozl = 'WN' THEN -(KwotaRozlWN - KwotaRozlMA) * KursWzajemny ELSE 0 END AS RozlWalWN1, 
				CASE WHEN ZStronyRozl = 'MA' THEN -(KwotaRozlMA - KwotaRozlWN) * KursWzajemny ELSE 0 END AS RozlWalMA1, 
								
				0 as RozlWN2, 
				0 as RozlMA2, 
				0 as RozlWalWN2, 
				0 as RozlWalMA2,

                1 as FlagaRozl1,
                0 as FlagaRozl2
                
		FROM	FKRDekretyRozliczeniaTemp
		 WHERE	OkresO = RDekrety.OkresO
			AND Rok = RDekrety.Rok
			AND Mies = RDekrety.Mies
			AND DowodNr = RDekrety.DowodNr
			AND NrPozycjiKs = RDekrety.NrPozycjiKs
			AND NrDekretu = RDekrety.NrDekretu
			AND ZStrony = RDekrety.ZStrony
			AND NrPozycjiRozr = RDekrety.NrPozycjiRozr
			AND	(('k'=@3 AND RozliczDtSporzadzenia >=@1)
				OR
				 ('o'=@3 AND RozliczDtOperacji >=@1)
				OR
				 ('m'=@3 AND RokRozliczenia*100+MiesRozliczenia >= @14))

		UNION ALL		
		SELECT	OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, 
				(KwotaRozlWN - KwotaRozlMA) as Rozl, 
				(KwotaRozlWalWN - KwotaRozlWalMA) * KursWzajemny  as RozlWal, 

				0 as RozlWN1, 
				0 as RozlMA1, 
				0 as RozlWalWN1, 
				0 as RozlWalMA1, 
				
				KwotaRozlWN as RozlWN2,
				KwotaRozlMA as RozlMA2, 
				KwotaRozlWalWN as RozlWalWN2, 
				KwotaRozlWalMA as RozlWalMA2,

                0 as FlagaRozl1,
                1 as FlagaRozl2
				
		FROM	FKRDekretyRozliczenia
		WHERE	OkresORozl = RDekrety.OkresO
			AND RokRozl = RDekrety.Rok
			AND MiesRozl = RDekrety.Mies
			AND DowodNrRozl = RDekrety.DowodNr
			AND NrPozycjiKsRozl = RDekrety.NrPozycjiKs
			AND NrDekretuRozl = RDekrety.NrDekretu
			AND ZStronyRozl = RDekrety.ZStrony
			AND NrPozycjiRozrRozl = RDekrety.NrPozycjiRozr
			AND	(('k'=@3 AND RozliczDtSporzadzenia >=@1)
				OR
				 ('o'=@3 AND RozliczDtOperacji >=@1)
				OR
				 ('m'=@3 AND RokRozliczenia*100+MiesRozliczenia >= @14))
		UNION ALL
		SELECT	OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, 
				(KwotaRozlWN - KwotaRozlMA) as Rozl, 
				(KwotaRozlWalWN - KwotaRozlWalMA) * KursWzajemny  as RozlWal, 

				0 as RozlWN1, 
				0 as RozlMA1, 
				0 as RozlWalWN1, 
				0 as RozlWalMA1, 
				
				KwotaRozlWN as RozlWN2,
				KwotaRozlMA as RozlMA2, 
				KwotaRozlWalWN as RozlWalWN2, 
				KwotaRozlWalMA as RozlWalMA2,

                0 as FlagaRozl1,
                1 as FlagaRozl2 
				
		FROM	FKRDekretyRozliczeniaTemp
		WHERE	OkresORozl = RDekrety.OkresO
			AND RokRozl = RDekrety.Rok
			AND MiesRozl = RDekrety.Mies
			AND DowodNrRozl = RDekrety.DowodNr
			AND NrPozycjiKsRozl = RDekrety.NrPozycjiKs
			AND NrDekretuRozl = RDekrety.NrDekretu
			AND ZStronyRozl = RDekrety.ZStrony
			AND NrPozycjiRozrRozl = RDekrety.NrPozycjiRozr
			AND	(('k'=@3 AND RozliczDtSporzadzenia >=@1)
				OR
				 ('o'=@3 AND RozliczDtOperacji>=@1)
				OR
				 ('m'=@3 AND RokRozliczenia*100+MiesRozliczenia >= @14))	

	) as Rozliczenia 
) RozliczonoOdSuma

OUTER APPLY
(
	SELECT 
			ISNULL(SUM(Rozliczenia.Rozl),0) AS RozlPLN,
			ISNULL(SUM(Rozliczenia.RozlWal),0) AS RozlWal,
			COUNT(*) as IleRozlDo,
            ISNULL(SUM(Rozliczenia.FlagaRozl1),0) as IleRozl1,
            ISNULL(SUM(Rozliczenia.FlagaRozl2),0) as IleRozl2,
			ISNULL(SUM(Rozliczenia.RozlWN1),0) as RozlWN1,
			ISNULL(SUM(Rozliczenia.RozlMA1),0) as RozlMA1,
			ISNULL(SUM(Rozliczenia.RozlWalWN1),0) as RozlWalWN1,
			ISNULL(SUM(Rozliczenia.RozlWalMA1),0) as RozlWalMA1,
			ISNULL(SUM(Rozliczenia.RozlWN2),0) as RozlWN2,
			ISNULL(SUM(Rozliczenia.RozlMA2),0) as RozlMA2,
			ISNULL(SUM(Rozliczenia.RozlWalWN2),0) as RozlWalWN2,
			ISNULL(SUM(Rozliczenia.RozlWalMA2),0) as RozlWalMA2
			
	FROM
	(
		SELECT	OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, 
				-(KwotaRozlWN - KwotaRozlMA) as Rozl, 
				-(KwotaRozlWalWN - KwotaRozlWalMA) * KursWzajemny as RozlWal, 
				
				CASE WHEN ZStronyRozl = 'WN' THEN -(KwotaRozlWN - KwotaRozlMA) ELSE 0 END AS RozlWN1, 
				CASE WHEN ZStronyRozl = 'MA' THEN -(KwotaRozlMA - KwotaRozlWN) ELSE 0 END AS RozlMA1, 
				CASE WHEN ZStronyRozl = 'WN' THEN -(KwotaRozlWN - KwotaRozlMA) * KursWzajemny ELSE 0 END AS RozlWalWN1, 
				CASE WHEN ZStronyRozl = 'MA' THEN -(KwotaRozlMA - KwotaRozlWN) * KursWzajemny ELSE 0 END AS RozlWalMA1, 
								
				0 as RozlWN2, 
				0 as RozlMA2, 
				0 as RozlWalWN2, 
				0 as RozlWalMA2,

                1 as FlagaRozl1,
                0 as FlagaRozl2
                
		FROM	FKRDekretyRozliczenia
		 WHERE	OkresO = RDekrety.OkresO
			AND Rok = RDekrety.Rok
			AND Mies = RDekrety.Mies
			AND DowodNr = RDekrety.DowodNr
			AND NrPozycjiKs = RDekrety.NrPozycjiKs
			AND NrDekretu = RDekrety.NrDekretu
			AND ZStrony = RDekrety.ZStrony
			AND NrPozycjiRozr = RDekrety.NrPozycjiRozr
			AND	(('k'=@3 AND RozliczDtSporzadzenia >@2)
				OR
				 ('o'=@3 AND RozliczDtOperacji >@2)
				OR
				 ('m'=@3 AND RokRozliczenia*100+MiesRozliczenia > @15
					OR
 				    'm'=@3 AND OkresORozliczenia>@0))
		UNION ALL
		SELECT	OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, 
				-(KwotaRozlWN - KwotaRozlMA) as Rozl, 
				-(KwotaRozlWalWN - KwotaRozlWalMA) * KursWzajemny as RozlWal, 
				
				CASE WHEN ZStronyRozl = 'WN' THEN -(KwotaRozlWN - KwotaRozlMA) ELSE 0 END AS RozlWN1, 
				CASE WHEN ZStronyRozl = 'MA' THEN -(KwotaRozlMA - KwotaRozlWN) ELSE 0 END AS RozlMA1, 
				CASE WHEN ZStronyRozl = 'WN' THEN -(KwotaRozlWN - KwotaRozlMA) * KursWzajemny ELSE 0 END AS RozlWalWN1, 
				CASE WHEN ZStronyRozl = 'MA' THEN -(KwotaRozlMA - KwotaRozlWN) * KursWzajemny ELSE 0 END AS RozlWalMA1, 
								
				0 as RozlWN2, 
				0 as RozlMA2, 
				0 as RozlWalWN2, 
				0 as RozlWalMA2,

                1 as FlagaRozl1,
                0 as FlagaRozl2
                
		FROM	FKRDekretyRozliczeniaTemp
		 WHERE	OkresO = RDekrety.OkresO
			AND Rok = RDekrety.Rok
			AND Mies = RDekrety.Mies
			AND DowodNr = RDekrety.DowodNr
			AND NrPozycjiKs = RDekrety.NrPozycjiKs
			AND NrDekretu = RDekrety.NrDekretu
			AND ZStrony = RDekrety.ZStrony
			AND NrPozycjiRozr = RDekrety.NrPozycjiRozr
			AND	(('k'=@3 AND RozliczDtSporzadzenia >@2)
				OR
				 ('o'=@3 AND RozliczDtOperacji >@2)
				OR
				 ('m'=@3 AND RokRozliczenia*100+MiesRozliczenia > @15
					OR
 				    'm'=@3 AND OkresORozliczenia>@0))

		UNION ALL		
		SELECT	OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, 
				(KwotaRozlWN - KwotaRozlMA) as Rozl, 
				(KwotaRozlWalWN - KwotaRozlWalMA) * KursWzajemny  as RozlWal, 

				0 as RozlWN1, 
				0 as RozlMA1, 
				0 as RozlWalWN1, 
				0 as RozlWalMA1, 
				
				KwotaRozlWN as RozlWN2,
				KwotaRozlMA as RozlMA2, 
				KwotaRozlWalWN as RozlWalWN2, 
				KwotaRozlWalMA as RozlWalMA2,

                0 as FlagaRozl1,
                1 as FlagaRozl2
 
				
		FROM	FKRDekretyRozliczenia
		WHERE	OkresORozl = RDekrety.OkresO
			AND RokRozl = RDekrety.Rok
			AND MiesRozl = RDekrety.Mies
			AND DowodNrRozl = RDekrety.DowodNr
			AND NrPozycjiKsRozl = RDekrety.NrPozycjiKs
			AND NrDekretuRozl = RDekrety.NrDekretu
			AND ZStronyRozl = RDekrety.ZStrony
			AND NrPozycjiRozrRozl = RDekrety.NrPozycjiRozr
			AND	(('k'=@3 AND RozliczDtSporzadzenia >@2)
				OR
				 ('o'=@3 AND RozliczDtOperacji >@2)
				OR
				 ('m'=@3 AND RokRozliczenia*100+MiesRozliczenia > @15
					OR
 				    'm'=@3 AND OkresORozliczenia>@0))
		UNION ALL
		SELECT	OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, 
				(KwotaRozlWN - KwotaRozlMA) as Rozl, 
				(KwotaRozlWalWN - KwotaRozlWalMA) * KursWzajemny  as RozlWal, 

				0 as RozlWN1, 
				0 as RozlMA1, 
				0 as RozlWalWN1, 
				0 as RozlWalMA1, 
				
				KwotaRozlWN as RozlWN2,
				KwotaRozlMA as RozlMA2, 
				KwotaRozlWalWN as RozlWalWN2, 
				KwotaRozlWalMA as RozlWalMA2,

                0 as FlagaRozl1,
                1 as FlagaRozl2
				
		FROM	FKRDekretyRozliczeniaTemp
		WHERE	OkresORozl = RDekrety.OkresO
			AND RokRozl = RDekrety.Rok
			AND MiesRozl = RDekrety.Mies
			AND DowodNrRozl = RDekrety.DowodNr
			AND NrPozycjiKsRozl = RDekrety.NrPozycjiKs
			AND NrDekretuRozl = RDekrety.NrDekretu
			AND ZStronyRozl = RDekrety.ZStrony
			AND NrPozycjiRozrRozl = RDekrety.NrPozycjiRozr
			AND	(('k'=@3 AND RozliczDtSporzadzenia >@2)
				OR
				 ('o'=@3 AND RozliczDtOperacji>@2)
				OR
				 ('m'=@3 AND RokRozliczenia*100+MiesRozliczenia > @15
					OR
 				    'm'=@3 AND OkresORozliczenia>@0))

	) as Rozliczenia 
) RozliczonoDoSuma

LEFT OUTER JOIN  FKDekretyWaluta dekretWaluta
	ON dekretWaluta.OkresO=RDekrety.OkresO 
		AND dekretWaluta.Rok=RDekrety.Rok 
		AND dekretWaluta.Mies=RDekrety.Mies 
		AND dekretWaluta.DowodNr=RDekrety.DowodNr 
		AND dekretWaluta.NrPozycjiKs=RDekrety.NrPozycjiKs 
		AND dekretWaluta.NrDekretu=RDekrety.NrDekretu 
LEFT OUTER JOIN  FKDekrety dekret 
	ON RDekrety.OkresO=dekret.OkresO
		AND RDekrety.Rok=dekret.Rok
		AND RDekrety.Mies=dekret.Mies
		AND RDekrety.DowodNr=dekret.DowodNr
		AND RDekrety.NrPozycjiKs=dekret.NrPozycjiKs
		AND RDekrety.NrDekretu=dekret.NrDekretu
INNER JOIN FKDowNag DowNag
	ON	RDekrety.OkresO = DowNag.OkresO
	AND	RDekrety.Rok = DowNag.Rok
	AND RDekrety.Mies = DowNag.Mies
	AND RDekrety.DowodNr = DowNag.DowodNr
INNER JOIN XOkresy
	ON	XOkresy.OkresO = @0

WHERE " +
                (rokRDekretu != null && miesRDekretu != null && !String.IsNullOrEmpty(dowodNrRDekretu) ?
                @"RDekrety.OkresO = @0
    AND RDekrety.Rok = @7
    AND RDekrety.Mies = @8
    AND RDekrety.DowodNr = @9
    AND RDekrety.NrPozycjiKs = @10
    AND RDekrety.NrDekretu = @11
    AND RDekrety.ZStrony = @12
    AND RDekrety.NrPozycjiRozr = @13"
:
@"((@7 IS NULL
    OR @8 IS NULL
    OR @9 IS NULL
    OR @10 IS NULL
    OR @11 IS NULL
    OR @12 IS NULL
    OR @13 IS NULL)
	AND RDekrety.KontoDataDo >= XOkresy.DataOd
	AND (RDekrety.Archiwum = 0 
		OR RDekrety.ArchiwumDataOd < XOkresy.DataOd)
	--oraz bez okresów późniejszych niż @0
	AND RDekrety.OkresO <= @0
-- Rodzaj dat =@3: 'M'- wg miesięcy, 'K' - wg daty księgowej, 'O' - wg daty operacji
-- Selekcja =@5: 'N' - z okresu; 'S' z saldem w okresie, 'Z' z saldem na koniec
	AND 
	(
	 ('N' = @5 --dekrety z okresu
	   AND	
		('K' = @3 AND DowNag.DowodDtSporzadzenia >= @1 AND DowNag.DowodDtSporzadzenia <= @4
		OR
		'O' = @3 AND DowNag.DowodDtOperacji >= @1 AND DowNag.DowodDtOperacji <= @4
		OR 
		'M' = @3 AND RDekrety.Rok*100+RDekrety.Mies >= @14 AND RDekrety.Rok*100+RDekrety.Mies <=@15))
	 OR 
	 ('S' = @5 --dekrety z okresu + wcześniejsze gdy na początku miały saldo
	   AND	
		(
		('K' = @3 AND DowNag.DowodDtSporzadzenia >= @1 AND DowNag.DowodDtSporzadzenia <= @4
		OR
		'O' = @3 AND DowNag.DowodDtOperacji >= @1 AND DowNag.DowodDtOperacji <= @4
		OR 
		'M' = @3 AND RDekrety.Rok*100+RDekrety.Mies >= @14 AND RDekrety.Rok*100+RDekrety.Mies <=@15)
	   OR 
			(('K' = @3 AND DowNag.DowodDtSporzadzenia < @1
	   	     OR
		     'O' = @3 AND DowNag.DowodDtOperacji < @1
		     OR
		     'M' = @3 AND RDekrety.Rok*100+RDekrety.Mies < @14)
	 	    AND 
		    (RDekrety.SaldoRozlWN - RDekrety.SaldoRozlMA 
			  - ISNULL(RozliczonoOdSuma.RozlPLN, 0)  <> 0
		     OR 
		     RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA 
			  - ISNULL(RozliczonoOdSuma.RozlWal, 0) <> 0))))
	 OR 
	 ('Z' = @5 ----dekrety które na koniec okresu miały saldo w pln lub w walucie
		    AND 
		    (RDekrety.SaldoRozlWN - RDekrety.SaldoRozlMA 
			  - ISNULL(RozliczonoDoSuma.RozlPLN, 0)  <> 0
		     OR 
		     RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA 
			  - ISNULL(RozliczonoDoSuma.RozlWal, 0) <> 0)
			AND  		
			('K' = @3 AND DowNag.DowodDtSporzadzenia <= @4
			OR
			'O' = @3 AND DowNag.DowodDtOperacji <= @4
			OR 
			'M' = @3 AND RDekrety.Rok*100+RDekrety.Mies <=@15))

	)
	AND 
--statusu rozliczenia =@6
	-- rozliczone na dzień @2, ( RozlDo=0 i Saldo=0 )
	((@6 like '%R%' AND RozliczonoDoSuma.IleRozlDo = 0 
		AND RDekrety.SaldoRozlWN - RDekrety.SaldoRozlMA = 0
		AND RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA = 0)
	 OR
	 -- częściowo rozliczone w okresie od @1 do @2, ( RozlOd>RozlDo i ( RozlDo>0 lub Saldo<>0 ) )
	 @6 like '%C%' AND RozliczonoOdSuma.IleRozlOd > RozliczonoDoSuma.IleRozlDo
		AND (RozliczonoDoSuma.IleRozlDo > 0
			OR 
			RDekrety.SaldoRozlWN - RDekrety.SaldoRozlMA <> 0
			OR
			RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA <> 0)
	OR
	-- nierozliczone w okresie od @1 do @2, ( RozlOd=RozlDo i ( RozlDo>0 lub Saldo<>0 ) )
	@6 like '%N%' AND RozliczonoOdSuma.IleRozlOd = RozliczonoDoSuma.IleRozlDo 
		AND (RozliczonoDoSuma.IleRozlDo > 0
			OR 
			RDekrety.SaldoRozlWN - RDekrety.SaldoRozlMA <> 0
			OR
			RDekrety.SaldoRozlWalWN - RDekrety.SaldoRozlWalMA <> 0))
    AND
    (@17 IS NULL 
        OR RDekrety.SyWalRozl = @17))
    "
    + statusySql + rozrachTranSql);
            // The three LIKE tests in the SQL mirror the StatusR column, so a row that passes
            // shows the matching letter; StatusWalR repeats them on the currency balance alone.
            // IleRozlOd and IleRozlDo count rows from FKRDekretyRozliczenia and
            // FKRDekretyRozliczeniaTemp. The entry can appear either as the settled side, matched
            // on the plain key columns, or as the settling side, matched on the key columns ending
            // in Rozl. For example, an entry settled once before @1, once inside the range and
            // once after @2 has IleRozlOd 2 and IleRozlDo 1, so it is C.
            string kodyStatusowRozliczenia = null;
            // An empty array joins to an empty string, which no LIKE pattern containing a letter
            // matches, so the filter mode then returns no rows, just as with null. Single-entry
            // lookups don't read @6, so there the value has no effect.
            if (statusRozliczenia != null)
            {
                // The status codes are joined with '|', and the SQL tests the result with LIKE
                // '%R%', '%C%' and '%N%'. Each code must therefore be a distinct letter that
                // cannot appear inside another code. A null array sends DBNull, so @6 LIKE is
                // never true and the status filter drops every row.
                kodyStatusowRozliczenia = String.Join("|", statusRozliczenia.Select(s => s.DajKod()));
            }
            // Every branch assigns it, which C# requires before the call reads it. In the clamping
            // branches, new DateTime throws ArgumentOutOfRangeException for a year outside 1 to
            // 9999, so an out-of-range Rok fails here, before the query runs.
            DateTime koniecMiesiacaDo;
            // A month outside 1 to 12 is clamped to the first or last month of its year. For
            // example, month 0 gives January 31 and month 13 gives December 31 of the year.
            // Without miesiacDo the value is a far-future date.
            if (miesiacDo != null)
            {
                // Months 90 and 91 also take the upper branch, and 0 (BO) takes this one. Only
                // koniecMiesiacaDo sees the clamping: @15 is built from the raw Rok and Miesiac,
                // so a bound of BK stays R*100+91.
                if (miesiacDo.Value.Miesiac < 1)
                {
                    // Rok is cast to int for the DateTime constructor, and BO ends on the same day
                    // as January.
                    koniecMiesiacaDo = new DateTime((int)miesiacDo.Value.Rok, 1, 31);
                } 
                else if (miesiacDo.Value.Miesiac > 12)
                {
                    // BZ, BK and any other month above 12 end on the year's last day, the same as
                    // December.
                    koniecMiesiacaDo = new DateTime((int)miesiacDo.Value.Rok, 12, 31);
                }
                else
                {
                    // Months 1 to 12 take their end date from RokMiesiac's own KoniecMiesiaca.
                    koniecMiesiacaDo = miesiacDo.Value.KoniecMiesiaca; 
                }
            }
            else
            {
                // Chosen when the range has no upper month, the same case in which @15 becomes
                // 500012. The date lies inside both the .NET DateTime range and the SQL Server
                // datetime range, so DbType.DateTime accepts it.
                koniecMiesiacaDo = new DateTime(5000, 12, 13);
            }

			// Parameters are positional: the SQL reads @0 to @17, so this list must keep the same
			// order. @7 to @13 are unlabelled and hold the year, month, document number, ledger
			// line, entry number, side and settlement line of a single entry. @14 and @15 are the
			// month bounds as yyyymm. @16 is passed but never read by the query. @17 is the
			// settlement currency code.
			baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet,
                okresO, DbType.Int32, 4,  //0
                dataOd, DbType.DateTime, 4, //1
                stanNaDzien, DbType.DateTime, 4, //2
                rodzajDat.DajKod(), DbType.AnsiString, rodzajDat.DajKod().Length, //3
                dataDo ?? SqlDateTime.MaxValue.Value, DbType.DateTime, 4, //4
                (selekcja != null ? (object)selekcja.Value.DajKod() : DBNull.Value), DbType.AnsiString, selekcja != null ? selekcja.Value.DajKod().Length : 1, //5
                (kodyStatusowRozliczenia != null ? (object)kodyStatusowRozliczenia : DBNull.Value), DbType.AnsiString, kodyStatusowRozliczenia != null ? kodyStatusowRozliczenia.Length : 1, //6
                (rokRDekretu != null ? (object)rokRDekretu : DBNull.Value), DbType.Int32, rokRDekretu != null ? 4 : 1,
                (miesRDekretu != null ? (object)miesRDekretu : DBNull.Value), DbType.Int32, miesRDekretu != null ? 4 : 1,
                (dowodNrRDekretu != null ? (object)dowodNrRDekretu : DBNull.Value), DbType.AnsiString, dowodNrRDekretu != null ? dowodNrRDekretu.Length : 1,
                (nrPozycjiKsRDekretu != null ? (object)nrPozycjiKsRDekretu : DBNull.Value), DbType.Int32, nrPozycjiKsRDekretu != null ? 4 : 1,
                (nrDekretuRDekretu != null ? (object)nrDekretuRDekretu : DBNull.Value), DbType.Int32, nrDekretuRDekretu != null ? 4 : 1,
                (zStronyRDekretu != null ? (object)zStronyRDekretu : DBNull.Value), DbType.AnsiString, zStronyRDekretu != null ? zStronyRDekretu.Length : 1,
                (nrPozycjiRozrRDekretu != null ? (object)nrPozycjiRozrRDekretu : DBNull.Value), DbType.Int32, nrPozycjiRozrRDekretu != null ? 4 : 1,
                (miesiacOd != null ? miesiacOd.Value.Rok * 100 + miesiacOd.Value.Miesiac : (object)DBNull.Value), DbType.Int32, miesiacOd != null ? 4 : 1,
                (miesiacDo != null ? miesiacDo.Value.Rok * 100 + miesiacDo.Value.Miesiac : (object)500012), DbType.Int32, 4,
                koniecMiesiacaDo, DbType.DateTime, 4,
                (!String.IsNullOrEmpty(syWalRozl) ? (object)syWalRozl : DBNull.Value), DbType.AnsiString, !String.IsNullOrEmpty(syWalRozl) ? syWalRozl.Length : 1);
        }


    }
}
