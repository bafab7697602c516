/*
 * Loads ledger settlement entries for two screens by building SQL text and handing it, with its
 * parameters, to baza.PolDajDS_DA, which fills a typed table already owned by a DataSet. The first
 * method picks entries for a list of accounts and adds four sets of summed settlements, from the
 * settlement table and from its temporary copy, so that each row carries both its stored balance
 * and the amounts that move it. The second method reloads a single entry by its eight-part key and
 * swaps in the converted account when a later period uses another settlement layer. Both methods
 * rely on placeholder numbers in the SQL matching the order of the value, DbType and size triples
 * passed, so SQL text and parameter lists must be edited together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Standardy;
using Infra.NFK.Rozrachunki;

#pragma warning disable 1591

namespace Infra.NFK 
{
	public partial class FKRDekrety : IKlasaDziedzinowa
	{
        /// <summary>
        /// Returns entries of period okresO whose last account, as given by FKRDekretyOkres for
        /// that period, is in konta. It adds the transaction type, document header and posting
        /// text, and keeps only entries whose document has TrybEdycji 0, whose KontoDataDo is not
        /// before the period start, and that are either not archived or were archived before that
        /// start. The code of stan chooses the date rule: 'A' keeps every entry, or only those with
        /// StatusR or StatusWalR of N or C when tylkoNierozliczone is set; 'K' and 'O' keep entries
        /// whose document preparation or operation date is on or before dataStanu.
        /// </summary>
        public static void DajRDekretyDoUzgadnianiaRozrachunkow(
            int okresO
            , string sySlow
            , string analityka
            , string[] konta
            , StanNaDzienEnum stan
            , DateTime? dataStanu
            , Boolean tylkoNierozliczone
            , DSUzgadnianieRozrachunkow.FKRdekretyDataTable dt
        )
        {
            // Holds the account values as flat triples, appended to the fixed parameters only
            // after those are built, so that the first account lands at position @4.
            List<object> parametryKont = new List<object>();
            // Receives only the placeholder names, or an empty literal, and is spliced into the IN
            // clause on FKRDekOk.OstatnieKonto; the account values themselves travel as
            // parameters.
            string tabKonta;
            // A null array and a zero-length array both take the else branch, so in either case no
            // account is matched.
            if(konta != null && konta.Length > 0)
            {
                // One placeholder name per account, with indexes kept aligned with konta, so that
                // String.Join yields the names in the same order as their triples.
                string[] nazwyKont = new string[konta.Length];
                // The index i sets both the placeholder number (4 + i) and the position of the
                // triple in parametryKont, which keeps the two in step. With two accounts,
                // placeholders @4 and @5 match the triples at list positions 12..14 and 15..17
                // once the four fixed triples come first.
                for (int i = 0; i < konta.Length; i++)
                {
                    // A null account is sent as an empty string, so it only matches entries whose
                    // last account is empty.
                    string konto = konta[i] ?? String.Empty;
                    // Account placeholders start at @4 because @0 to @3 are taken by the fixed
                    // parameters added afterwards; with three accounts the IN list becomes
                    // "@4,@5,@6".
                    nazwyKont[i] = "@" + (4 + i);
                    // The value is the account text after the null check, so it is never null when
                    // it reaches the parameter list.
                    parametryKont.Add(konto);
                    // Each parameter is passed to PolDajDS_DA as a triple of value, DbType and
                    // size, so the three Adds must stay together and in this order.
                    parametryKont.Add(DbType.AnsiString);
                    // The size is the text length of this account, so an account of six characters
                    // is sent with size 6, and an account replaced by an empty string is sent with
                    // size 0.
                    parametryKont.Add(konto.Length);
                }
                // Joins the names with commas and no spaces, for example "@4" for one account or
                // "@4,@5,@6" for three, and the result drops straight into the parentheses of IN
                // in the query.
                tabKonta = String.Join(",", nazwyKont);
            }
            else
            {
                // An empty literal keeps the IN clause valid SQL when no accounts are given; the
                // comment notes that no rows come back then.
                tabKonta = "''"; //gdyby nie by³o kont, wówczas nie zostan¹ zwrócone ¿adne wiersze
            }
    	    // Rozl1 sums settlements where this entry is the first side and Rozl2 where it is the
    	    // settled side (keys ending in Rozl); the Temp variants read the same sums from the
    	    // temporary settlement table. The remaining balance adds Rozl1 and subtracts Rozl2
    	    // with opposite signs, so the two sides cancel. For example a balance of 100 WN minus
    	    // 0 MA, with Rozl1 giving 0 WN and 100 MA, nets to zero, and the entry is dropped when
    	    // only unsettled entries are requested.
    	    String polecenie = @"SELECT FKRdekrety.OkresO
      ,FKRdekrety.Rok
      ,FKRdekrety.Mies
      ,FKRdekrety.DowodNr
      ,FKRdekrety.NrPozycjiKs
      ,FKRdekrety.NrDekretu
      ,FKRdekrety.ZStrony
      ,FKRdekrety.NrPozycjiRozr
      ,FKRdekrety.RodzOperRozr
      ,FKRdekrety.StatusR
      ,FKRdekrety.SaldoRozlWN
      ,FKRdekrety.SaldoRozlMA
      ,FKRdekrety.SaldoRozlWalWN
      ,FKRdekrety.SaldoRozlWalMA
      ,FKRdekrety.StatusWalR
      ,FKRdekrety.SyWalRozl
      ,FKRdekrety.KursRozl
      ,FKRdekrety.KursJednPrzelRozl
      ,FKRdekrety.DataKursuRozl
      ,FKRdekrety.TKursuOkresO
      ,FKRdekrety.TKursuBank
      ,FKRdekrety.TKursuNz
      ,FKRdekrety.SyRozrachTran
      ,FKRdekrety.NrPary
      ,FKRdekrety.NrParyArchiwum
      ,FKRdekrety.RozlZatwierdzone
      ,FKRdekrety.DekretTermZapl
      ,FKRdekrety.DekretIloscDniZapl
      ,FKRdekrety.DekretDtZaplaty
      ,FKRdekrety.RKursowa
      ,FKRdekrety.WskNotyOds
      ,FKRdekrety.NrNoty
      ,FKRdekrety.WskPrzelewu
      ,FKRdekrety.NrPrzelewu
      ,FKRdekrety.Archiwum
      ,FKRDekOk.OstatnieKonto
      ,FKRdekrety.ArchiwumDataOd
      ,FKRdekrety.OstatniOkresO
      ,FKRdekrety.KontoDataDo
      ,FKRdekrety.OperZaloz
      ,FKRdekrety.DataCzasZaloz
      ,FKRdekrety.Oper
      ,FKRdekrety.DataCzas
      ,FKTran.RozrachTran FKRozrachTranRozrachtran
      ,FKDowNag.DowodDtOperacji FKDowNagDowodDtOperacji
      ,FKDowNag.DowodDtSporzadzenia FKDowNagDowodDtSporzadzenia
      ,FKDowNag.DowodStatus FKDowNagDowodStatus
      ,FKDowNag.SyRejestru FKDowNagSyRejestru
      ,FKDekrety.DekretTresc FKDekretyDekretTresc
      ,FKDekrety.DekretDokNr FKDekretyDekretDokNr
      ,COALESCE(Rozl1Sumy.SumaKwotaRozlWN, 0) Rozl1KwotaRozlWN
      ,COALESCE(Rozl1Sumy.SumaKwotaRozlMA, 0) Rozl1KwotaRozlMA
      ,COALESCE(Rozl2Sumy.SumaKwotaRozlWN, 0) Rozl2KwotaRozlWN
      ,COALESCE(Rozl2Sumy.SumaKwotaRozlMA, 0) Rozl2KwotaRozlMA
      ,COALESCE(Rozl1TempSumy.SumaKwotaRozlWN, 0) RozlTemp1KwotaRozlWN
      ,COALESCE(Rozl1TempSumy.SumaKwotaRozlMA, 0) RozlTemp1KwotaRozlMA
      ,COALESCE(Rozl2TempSumy.SumaKwotaRozlWN, 0) RozlTemp2KwotaRozlWN
      ,COALESCE(Rozl2TempSumy.SumaKwotaRozlMA, 0) RozlTemp2KwotaRozlMA
      ,COALESCE(Rozl1Sumy.SumaWalWNRazyKurs, 0) Rozl1KwotaRozlWalWN
      ,COALESCE(Rozl1Sumy.SumaWalMARazyKurs, 0) Rozl1KwotaRozlWalMA
      ,COALESCE(Rozl2Sumy.SumaKwotaRozlWalWN, 0) Rozl2KwotaRozlWalWN
      ,COALESCE(Rozl2Sumy.SumaKwotaRozlWalMA, 0) Rozl2KwotaRozlWalMA
      ,COALESCE(Rozl1TempSumy.SumaWalWNRazyKurs, 0) RozlTemp1KwotaRozlWalWN
      ,COALESCE(Rozl1TempSumy.SumaWalMARazyKurs, 0) RozlTemp1KwotaRozlWalMA
      ,COALESCE(Rozl2TempSumy.SumaKwotaRozlWalWN, 0) RozlTemp2KwotaRozlWalWN
      ,COALESCE(Rozl2TempSumy.SumaKwotaRozlWalMA, 0) RozlTemp2KwotaRozlWalMA
FROM FKRDekretyOkres(@0, default, default, default, default, default, default, default, default) FKRDekOk
INNER JOIN  FKRDekrety
    ON  FKRDekOk.OkresO = FKRDekrety.OkresO
    AND FKRDekOk.Rok = FKRDekrety.Rok
    AND FKRDekOk.Mies = FKRDekrety.Mies
    AND FKRDekOk.DowodNr = FKRDekrety.DowodNr
    AND FKRDekOk.NrPozycjiKS = FKRDekrety.NrPozycjiKS
    AND FKRDekOk.NrDekretu = FKRDekrety.NrDekretu
    AND FKRDekOk.ZStrony = FKRDekrety.ZStrony
    AND FKRDekOk.NrPozycjiRozr = FKRDekrety.NrPozycjiRozr
INNER JOIN FKRozrachTran FKTran
      ON    FKTran.OkresO = FKRdekrety.OkresO
      AND   FKTran.SyRozrachTran = FKRdekrety.SyRozrachTran
INNER JOIN FKDowNag
      ON    FKDowNag.OkresO = FKRDekrety.OkresO
      AND   FKDowNag.Rok = FKRDekrety.Rok
      AND   FKDowNag.Mies = FKRDekrety.Mies
      AND   FKDowNag.DowodNr = FKRDekrety.DowodNr
INNER JOIN FKDekrety
      ON    FKDekrety.OkresO = FKRDekrety.OkresO
      AND   FKDekrety.Rok = FKRDekrety.Rok
      AND   FKDekrety.Mies = FKRDekrety.Mies
      AND   FKDekrety.DowodNr = FKRDekrety.DowodNr
      AND   FKDekrety.NrPozycjiKs = FKRDekrety.NrPozycjiKS
      AND   FKDekrety.NrDekretu = FKRDekrety.NrDekretu
LEFT OUTER JOIN
(
	SELECT		RozlWew.OkresO,
				RozlWew.Rok,
				RozlWew.Mies,
				RozlWew.DowodNr,
				RozlWew.NrPozycjiKs,
				RozlWew.NrDekretu,
				RozlWew.ZStrony,
				RozlWew.NrPozycjiRozr,
				COALESCE(SUM(RozlWew.KwotaRozlWN), 0) SumaKwotaRozlWN,
				COALESCE(SUM(RozlWew.KwotaRozlMA), 0) SumaKwotaRozlMA,
				COALESCE(SUM(RozlWew.KwotaRozlWalWN), 0) SumaKwotaRozlWalWN,
				COALESCE(SUM(RozlWew.KwotaRozlWalMA), 0) SumaKwotaRozlWalMA,
				COALESCE(SUM(RozlWew.KwotaRozlWalWN * RozlWew.KursWzajemny), 0) SumaWalWNRazyKurs,
				COALESCE(SUM(RozlWew.KwotaRozlWalMA * RozlWew.KursWzajemny), 0) SumaWalMARazyKurs
	FROM	FKRDekretyRozliczenia RozlWew
    WHERE   (@3 = 'W' --W - zak³adka wszystkie (tylkoNierozliczone == false)
				OR  @1 = 'A'
				OR (@1 = 'K' AND (RozlWew.RozliczDtSporzadzenia IS NULL OR RozlWew.RozliczDtSporzadzenia > @2))
				OR (@1 = 'O' AND (RozlWew.RozliczDtOperacji IS NULL OR RozlWew.RozliczDtOperacji > @2)))
    GROUP BY	RozlWew.OkresO,
				RozlWew.Rok,
				RozlWew.Mies,
				RozlWew.DowodNr,
				RozlWew.NrPozycjiKs,
				RozlWew.NrDekretu,
				RozlWew.ZStrony,
				RozlWew.NrPozycjiRozr
) Rozl1Sumy 
	ON	FKRDekrety.OkresO = Rozl1Sumy.OkresO
	AND	FKRDekrety.Rok = Rozl1Sumy.Rok
	AND FKRDekrety.Mies = Rozl1Sumy.Mies
	AND FKRDekrety.DowodNr = Rozl1Sumy.DowodNr
	AND FKRDekrety.NrPozycjiKs = Rozl1Sumy.NrPozycjiKs
	AND FKRDekrety.NrDekretu = Rozl1Sumy.NrDekretu
	AND FKRDekrety.ZStrony = Rozl1Sumy.ZStrony
	AND FKRDekrety.NrPozycjiRozr = Rozl1Sumy.NrPozycjiRozr
	
	
LEFT OUTER JOIN
(
	SELECT		RozlWew.OkresORozl,
				RozlWew.RokRozl,
				RozlWew.MiesRozl,
				RozlWew.DowodNrRozl,
				RozlWew.NrPozycjiKsRozl,
				RozlWew.NrDekretuRozl,
				RozlWew.ZStronyRozl,
				RozlWew.NrPozycjiRozrRozl,
				COALESCE(SUM(RozlWew.KwotaRozlWN), 0) SumaKwotaRozlWN,
				COALESCE(SUM(RozlWew.KwotaRozlMA), 0) SumaKwotaRozlMA,
				COALESCE(SUM(RozlWew.KwotaRozlWalWN), 0) SumaKwotaRozlWalWN,
				COALESCE(SUM(RozlWew.KwotaRozlWalMA), 0) SumaKwotaRozlWalMA,
				COALESCE(SUM(RozlWew.KwotaRozlWalWN * RozlWew.KursWzajemny), 0) SumaWalWNRazyKurs,
				COALESCE(SUM(RozlWew.KwotaRozlWalMA * RozlWew.KursWzajemny), 0) SumaWalMARazyKurs
	FROM	FKRDekretyRozliczenia RozlWew
    WHERE   (@3 = 'W' --W - zak³adka wszystkie (tylkoNierozliczone == false)
				OR  @1 = 'A'
				OR (@1 = 'K' AND (RozlWew.RozliczDtSporzadzenia IS NULL OR RozlWew.RozliczDtSporzadzenia > @2))
				OR (@1 = 'O' AND (RozlWew.RozliczDtOperacji IS NULL OR RozlWew.RozliczDtOperacji > @2)))
    GROUP BY	RozlWew.OkresORozl,
				RozlWew.RokRozl,
				RozlWew.MiesRozl,
				RozlWew.DowodNrRozl,
				RozlWew.NrPozycjiKsRozl,
				RozlWew.NrDekretuRozl,
				RozlWew.ZStronyRozl,
				RozlWew.NrPozycjiRozrRozl
) Rozl2Sumy 
	ON	FKRDekrety.OkresO = Rozl2Sumy.OkresORozl
	AND	FKRDekrety.Rok = Rozl2Sumy.RokRozl
	AND FKRDekrety.Mies = Rozl2Sumy.MiesRozl
	AND FKRDekrety.DowodNr = Rozl2Sumy.DowodNrRozl
	AND FKRDekrety.NrPozycjiKs = Rozl2Sumy.NrPozycjiKsRozl
	AND FKRDekrety.NrDekretu = Rozl2Sumy.NrDekretuRozl
	AND FKRDekrety.ZStrony = Rozl2Sumy.ZStronyRozl
	AND FKRDekrety.NrPozycjiRozr = Rozl2Sumy.NrPozycjiRozrRozl

LEFT OUTER JOIN
(
	SELECT		RozlWew.OkresO,
				RozlWew.Rok,
				RozlWew.Mies,
				RozlWew.DowodNr,
				RozlWew.NrPozycjiKs,
				RozlWew.NrDekretu,
				RozlWew.ZStrony,
				RozlWew.NrPozycjiRozr,
				COALESCE(SUM(RozlWew.KwotaRozlWN), 0) SumaKwotaRozlWN,
				COALESCE(SUM(RozlWew.KwotaRozlMA), 0) SumaKwotaRozlMA,
				COALESCE(SUM(RozlWew.KwotaRozlWalWN), 0) SumaKwotaRozlWalWN,
				COALESCE(SUM(RozlWew.KwotaRozlWalMA), 0) SumaKwotaRozlWalMA,
				COALESCE(SUM(RozlWew.KwotaRozlWalWN * RozlWew.KursWzajemny), 0) SumaWalWNRazyKurs,
				COALESCE(SUM(RozlWew.KwotaRozlWalMA * RozlWew.KursWzajemny), 0) SumaWalMARazyKurs
	FROM	FKRDekretyRozliczeniaTemp RozlWew
    WHERE   (@3 = 'W' --W - zak³adka wszystkie (tylkoNierozliczone == false)
				OR  @1 = 'A'
				OR (@1 = 'K' AND (RozlWew.RozliczDtSporzadzenia IS NULL OR RozlWew.RozliczDtSporzadzenia > @2))
				OR (@1 = 'O' AND (RozlWew.RozliczDtOperacji IS NULL OR RozlWew.RozliczDtOperacji > @2)))
    GROUP BY	RozlWew.OkresO,
				RozlWew.Rok,
				RozlWew.Mies,
				RozlWew.DowodNr,
				RozlWew.NrPozycjiKs,
				RozlWew.NrDekretu,
				RozlWew.ZStrony,
				RozlWew.NrPozycjiRozr
) Rozl1TempSumy 
	ON	FKRDekrety.OkresO = Rozl1TempSumy.OkresO
	AND	FKRDekrety.Rok = Rozl1TempSumy.Rok
	AND FKRDekrety.Mies = Rozl1TempSumy.Mies
	AND FKRDekrety.DowodNr = Rozl1TempSumy.DowodNr
	AND FKRDekrety.NrPozycjiKs = Rozl1TempSumy.NrPozycjiKs
	AND FKRDekrety.NrDekretu = Rozl1TempSumy.NrDekretu
	AND FKRDekrety.ZStrony = Rozl1TempSumy.ZStrony
	AND FKRDekrety.NrPozycjiRozr = Rozl1TempSumy.NrPozycjiRozr

LEFT OUTER JOIN
(
	SELECT		RozlWew.OkresORozl,
				RozlWew.RokRozl,
				RozlWew.MiesRozl,
				RozlWew.DowodNrRozl,
				RozlWew.NrPozycjiKsRozl,
				RozlWew.NrDekretuRozl,
				RozlWew.ZStronyRozl,
				RozlWew.NrPozycjiRozrRozl,
				COALESCE(SUM(RozlWew.KwotaRozlWN), 0) SumaKwotaRozlWN,
				COALESCE(SUM(RozlWew.KwotaRozlMA), 0) SumaKwotaRozlMA,
				COALESCE(SUM(RozlWew.KwotaRozlWalWN), 0) SumaKwotaRozlWalWN,
				COALESCE(SUM(RozlWew.KwotaRozlWalMA), 0) SumaKwotaRozlWalMA,
				COALESCE(SUM(RozlWew.KwotaRozlWalWN * RozlWew.KursWzajemny), 0) SumaWalWNRazyKurs,
				COALESCE(SUM(RozlWew.KwotaRozlWalMA * RozlWew.KursWzajemny), 0) SumaWalMARazyKurs
	FROM	FKRDekretyRozliczeniaTemp RozlWew
    WHERE   (@3 = 'W' --W - zak³adka wszystkie (tylkoNierozliczone == false)
				OR  @1 = 'A'
				OR (@1 = 'K' AND (RozlWew.RozliczDtSporzadzenia IS NULL OR RozlWew.RozliczDtSporzadzenia > @2))
				OR (@1 = 'O' AND (RozlWew.RozliczDtOperacji IS NULL OR RozlWew.RozliczDtOperacji > @2)))
    GROUP BY	RozlWew.OkresORozl,
				RozlWew.RokRozl,
				RozlWew.MiesRozl,
				RozlWew.DowodNrRozl,
				RozlWew.NrPozycjiKsRozl,
				RozlWew.NrDekretuRozl,
				RozlWew.ZStronyRozl,
				RozlWew.NrPozycjiRozrRozl
) Rozl2TempSumy 
	ON	FKRDekrety.OkresO = Rozl2TempSumy.OkresORozl
	AND	FKRDekrety.Rok = Rozl2TempSumy.RokRozl
	AND FKRDekrety.Mies = Rozl2TempSumy.MiesRozl
	AND FKRDekrety.DowodNr = Rozl2TempSumy.DowodNrRozl
	AND FKRDekrety.NrPozycjiKs = Rozl2TempSumy.NrPozycjiKsRozl
	AND FKRDekrety.NrDekretu = Rozl2TempSumy.NrDekretuRozl
	AND FKRDekrety.ZStrony = Rozl2TempSumy.ZStronyRozl
	AND FKRDekrety.NrPozycjiRozr = Rozl2TempSumy.NrPozycjiRozrRozl

WHERE
	FKDowNag.TrybEdycji = 0
AND FKRDekOk.OstatnieKonto IN (" + tabKonta + @")
AND   FKRDekrety.KontoDataDo >= (SELECT DataOd FROM XOkresy WHERE OkresO = @0)
AND (FKRDekrety.Archiwum = 0 
      OR FKRDekrety.ArchiwumDataOd < (SELECT DataOd FROM XOkresy WHERE OkresO = @0))
AND ((      @1 = 'A'
        AND (@3 = 'W' --W - zak³adka wszystkie (tylkoNierozliczone == false)
        OR  (   FKRDekrety.StatusR IN ('N', 'C')
                  OR  FKRDekrety.StatusWalR IN ('N', 'C'))
        ))
      OR    (@1 = 'K'
            AND   FKDowNag.DowodDtSporzadzenia <= @2
      )
      OR    (@1 = 'O'
            AND   FKDowNag.DowodDtOperacji <= @2
      )
)
AND (
    @3 = 'W' --W - zak³adka wszystkie (tylkoNierozliczone == false)
	OR
		  (       
				  FKRDekrety.SaldoRozlWN - FKRDekrety.SaldoRozlMA 
				+ COALESCE(Rozl1Sumy.SumaKwotaRozlWN, 0) - COALESCE(Rozl1Sumy.SumaKwotaRozlMA, 0)
				- COALESCE(Rozl2Sumy.SumaKwotaRozlWN, 0) + COALESCE(Rozl2Sumy.SumaKwotaRozlMA, 0)
				+ COALESCE(Rozl1TempSumy.SumaKwotaRozlWN, 0) - COALESCE(Rozl1TempSumy.SumaKwotaRozlMA, 0)
				- COALESCE(Rozl2TempSumy.SumaKwotaRozlWN, 0) + COALESCE(Rozl2TempSumy.SumaKwotaRozlMA, 0)
		  ) <> 0
	OR    (
				  FKRDekrety.SaldoRozlWalWN - FKRDekrety.SaldoRozlWalMA 
				+ COALESCE(Rozl1Sumy.SumaWalWNRazyKurs, 0) - COALESCE(Rozl1Sumy.SumaWalMARazyKurs, 0)
				- COALESCE(Rozl2Sumy.SumaKwotaRozlWalWN, 0) + COALESCE(Rozl2Sumy.SumaKwotaRozlWalMA, 0)
				+ COALESCE(Rozl1TempSumy.SumaWalWNRazyKurs, 0) - COALESCE(Rozl1TempSumy.SumaWalMARazyKurs, 0)
				- COALESCE(Rozl2TempSumy.SumaKwotaRozlWalWN, 0) + COALESCE(Rozl2TempSumy.SumaKwotaRozlWalMA, 0)
		  ) <> 0
)";

            // Parameter order fixes the SQL placeholders: @0 period, @1 balance-as-of code, @2
            // balance date, @3 'N' or 'W'. Account parameters follow from @4 on, so anything
            // inserted here shifts every account placeholder built above.
            List<object> parametry = new List<object>
            {
                okresO
                    , DbType.Int32, 4
                , StanNaDzienEnumRozszerzenia.DajKod(stan)
                    , DbType.AnsiString, StanNaDzienEnumRozszerzenia.DajKod(stan).Length
                , (dataStanu.HasValue) ? dataStanu.Value : (object)DBNull.Value
                    , DbType.DateTime, (dataStanu.HasValue) ? 4 : 1
                , ((tylkoNierozliczone) ? 'N' : 'W')
                    , DbType.AnsiStringFixedLength, 1
            };
            // The account triples must come last so that their positions match the @4 onwards
            // names built in the loop.
            parametry.AddRange(parametryKont);

            // The query results fill the table named dt.TableName in dt.DataSet, and the column
            // aliases in the SELECT, such as FKDowNagDowodStatus or Rozl1KwotaRozlWN, must match
            // that table's columns. For 'K' and 'O' the settlement sums include only rows with no
            // date of that kind or a date after dataStanu, while for 'A' or with @3 set to 'W'
            // they include every row. In the currency balance, the first-side sums are multiplied
            // by KursWzajemny and the settled-side sums are used as stored. An entry is returned
            // when either the base balance or the currency balance is nonzero.
            baza.PolDajDS_DA(
                polecenie
                , dt.TableName
                , dt.DataSet
                , parametry.ToArray()
            );
        }

        /// <summary>
        /// Reloads one ledger entry by its full eight-part key so the caller can compare it with a
        /// copy held earlier. The document's edit-mode columns are returned as well.
        /// </summary>
        public static void DajRDekretDoSprawdzeniaZmian(
            int biezacyOkresO
            , int okresORDekretu
            , int rok
            , int mies
            , string dowodNr
            , int nrPozycjiKs
            , int nrDekretu
            , string zStrony
            , int nrPozycjiRozr
            , DSRozrachunkiZmiany.FKRdekretyDataTable dt
        )
        {
            // When a later period has a different layer than the current period @8, the converted
            // account from FKDekretyKonwersja for the current layer replaces the stored last
            // account. If there is no later layer or no conversion row, the stored one is kept.
            String polecenie = @"SELECT FKRdekrety.OkresO
      ,FKRdekrety.Rok
      ,FKRdekrety.Mies
      ,FKRdekrety.DowodNr
      ,FKRdekrety.NrPozycjiKs
      ,FKRdekrety.NrDekretu
      ,FKRdekrety.ZStrony
      ,FKRdekrety.NrPozycjiRozr
      ,FKRdekrety.SaldoRozlWN
      ,FKRdekrety.SaldoRozlMA
      ,FKRdekrety.SaldoRozlWalWN
      ,FKRdekrety.SaldoRozlWalMA
      ,FKRdekrety.SyWalRozl
      ,FKRdekrety.SyRozrachTran
      ,FKRdekrety.NrPary
      ,FKRdekrety.DekretTermZapl
      ,CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND FKDekretyKonwersja.Konto IS NOT NULL THEN FKDekretyKonwersja.Konto
			ELSE FKRdekrety.OstatnieKonto
		END OstatnieKonto
      ,FKDowNag.DowodDtOperacji FKDowNagDowodDtOperacji
      ,FKDowNag.DowodDtSporzadzenia FKDowNagDowodDtSporzadzenia
      ,FKDowNag.TrybEdycji FKDowNagTrybEdycji
      ,FKDowNag.OperEdycji FKDowNagOperEdycji
FROM FKRdekrety
LEFT OUTER JOIN FKOkresyWarstwyRoz WarstwaRozBiez
	ON	WarstwaRozBiez.OkresO = @8
OUTER APPLY 
( 
	SELECT	TOP(1) WarstwaRoz 
	FROM	FKOkresyWarstwyRoz WarstwaRozNastWew
	WHERE	WarstwaRozNastWew.OkresO > @8
		AND	WarstwaRozNastWew.WarstwaRoz <> WarstwaRozBiez.WarstwaRoz
) WarstwaRozNast
LEFT OUTER JOIN FKDekretyKonwersja
	ON	FKDekretyKonwersja.WarstwaRoz = WarstwaRozBiez.WarstwaRoz
	AND	FKDekretyKonwersja.OkresO = FKRdekrety.OkresO
	AND FKDekretyKonwersja.Rok = FKRdekrety.Rok
	AND FKDekretyKonwersja.Mies = FKRdekrety.Mies
	AND FKDekretyKonwersja.DowodNr = FKRdekrety.DowodNr
	AND FKDekretyKonwersja.NrPozycjiKs = FKRdekrety.NrPozycjiKs
	AND FKDekretyKonwersja.NrDekretu = FKRdekrety.NrDekretu
	AND FKDekretyKonwersja.ZStrony = FKRdekrety.ZStrony
INNER JOIN FKDowNag
	ON	FKDowNag.OkresO = FKRDekrety.OkresO
	AND	FKDowNag.Rok = FKRDekrety.Rok
	AND	FKDowNag.Mies = FKRDekrety.Mies
	AND	FKDowNag.DowodNr = FKRDekrety.DowodNr
WHERE   FKRdekrety.OkresO = @0
    AND FKRdekrety.Rok = @1
    AND FKRdekrety.Mies = @2
    AND FKRdekrety.DowodNr = @3
    AND FKRdekrety.NrPozycjiKs = @4
    AND FKRdekrety.NrDekretu = @5
    AND FKRdekrety.ZStrony = @6
    AND FKRdekrety.NrPozycjiRozr = @7";

            // The current period is passed last because it is @8, after the eight key parts @0 to
            // @7. The entry's own period fills @0 and can differ from it.
            baza.PolDajDS_DA(
                polecenie
                , dt.TableName
                    , dt.DataSet
                    , okresORDekretu
                        , DbType.Int32, 4
                    , rok
                        , DbType.Int32, 4
                    , mies
                        , DbType.Int32, 4
                    , dowodNr
                        , DbType.AnsiString, dowodNr.Length
                    , nrPozycjiKs
                        , DbType.Int32, 4
                    , nrDekretu
                        , DbType.Int32, 4
                    , zStrony
                        , DbType.AnsiString, zStrony.Length
                    , nrPozycjiRozr
                        , DbType.Int32, 4
                    , biezacyOkresO
                        , DbType.Int32, 4
            );
        }
    }
}
