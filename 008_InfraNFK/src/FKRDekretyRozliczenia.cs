/*
 * Reads, copies, renumbers, deletes and sums rows of FKRDekretyRozliczenia and of its per-operator
 * copy FKRDekretyRozliczeniaTemp. Each row has a key side in unsuffixed columns (OkresO, Rok,
 * Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr) and a settled side in the same
 * columns suffixed Rozl. WarunekStrony and ParametryDekretu build the per-side predicate and its
 * eight parameters, and most methods either OR the two sides together or sum each side separately.
 * When a document is saved, PrzeniesRDekretyRozliczeniaDowoduDoTemp moves its rows to the temp
 * table with renumbered positions, PrzenumerujRDekretyRozliczeniaDekretuTempNowe can renumber them
 * there, and PrzeniesRDekretyRozliczeniaDowoduDoProdukcyjnej copies them back for the same login.
 * All SQL goes through baza, with parameters given as value, DbType and size triples numbered from
 * @0.
 */
using System;
using System.Linq;
using System.Data;
using Infra.Formy;
using Infra.Bazy;
using Infra.NFK.Rozrachunki;
using System.Collections.Generic;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;

namespace Infra.NFK
{
	public partial class FKRDekretyRozliczenia : Infra.Standardy.IKlasaDziedzinowa
	{
		/// <summary>
		/// Pobiera do datatable dt dekrety rozliczeń dla wskazanych kont na zadany dzień.
		/// </summary>
		/// <param name="konta">Tablica symboli kont</param>
		/// <param name="stan">Stan na dzień w kontekście ksiegowym lub operacyjnym</param>
		/// <param name="dataOd">Data graniczna, dekrety rozliczeń muszą być zarejestrowane w dniu tej daty lub później</param>
		/// <param name="dataDo">Data graniczna, dekrety rozliczeń muszą być zarejestrowane w dniu tej daty lub wcześniej</param>
		/// <param name="dt">FKRDekretyRozliczeniaDataTable, w którym zostaną zwrócone wyniki</param>
		public static void DajRDekretyRozliczeniaDlaKont(string[] konta, StanNaDzienEnum stan, DateTime? dataOd, DateTime? dataDo, DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaDataTable dt)
		{
			// Only these two states are accepted because the SQL below has branches only for the
			// codes 'K' and 'O'. A state whose code is anything else would filter out every row.
			if (stan != StanNaDzienEnum.StanNaDzienKsiegowy && stan != StanNaDzienEnum.StanNaDzienOperacji)
			{
				// The check runs before any query, so on failure dt and its DataSet are left as
				// they were.
				throw new ArgumentException("Tylko StanNaDzienKsiegowy lub StanNaDzienOperacji są obsługiwane", "stan");
			}


			// Account symbols are inlined into the SQL text rather than sent as parameters, so
			// they are quoted here. For example, ["200", "201"] becomes '200','201'.
			string kontaZ; // konta, których dekrety mają być prezentowane
			if (konta != null)
			{
				// Each single quote inside a symbol is doubled before quoting, so O'B becomes
				// 'O''B' and cannot end the literal early.
				kontaZ = "'" + string.Join("','", konta.Select(k => k == null ? null : k.Replace("'", "''"))) + "'";
			}
			else
			{
				kontaZ = "''"; // brak kont -> do gridview nie zostanie zwrócony żaden wynik
			}

			// Four SELECTs are combined with UNION, and since UNION matches columns by position,
			// every branch must keep the same column order. Branches one and two read
			// FKRDekretyRozliczenia, joined to FKRdekrety through the unsuffixed columns
			// (StronaRozl 1) and then through the Rozl columns (StronaRozl 0). Branches three and
			// four do the same for FKRDekretyRozliczeniaTemp (TabelaTemp 1). The StronaRozl 0
			// branches swap WN and MA and multiply foreign amounts by KursWzajemny; for example,
			// KwotaRozlWalMA 100 with KursWzajemny 0.25 gives RozliczonoWalWN 25. A temp row with
			// no FKRdekrety match has a NULL OstatnieKonto and fails the IN filter.
			string sql = @"SELECT	Rozl.OkresORozliczenia,
			Rozl.RokRozliczenia,
			Rozl.MiesRozliczenia,
			Rozl.NrRozliczenia,
			Rozl.OkresORozl as OkresOGrid,
			Rozl.RokRozl as RokGrid,
			Rozl.MiesRozl as MiesGrid,
			Rozl.DowodNrRozl as DowodNrGrid,
			Rozl.NrPozycjiKsRozl as NrPozycjiKsGrid,
			Rozl.NrDekretuRozl as NrDekretuGrid,
			Rozl.ZStronyRozl as ZStronyGrid,
			Rozl.NrPozycjiRozrRozl as NrPozycjiRozrGrid,
            Rozl.KwotaRozlWN,
            Rozl.KwotaRozlMA,
            Rozl.KwotaRozlWalWN,
            Rozl.KwotaRozlWalMA,
            Rozl.KursWzajemny,
			Rozl.KwotaRozlWN as RozliczonoWN,
			Rozl.KwotaRozlMA as RozliczonoMA,
			Rozl.KwotaRozlWalWN as RozliczonoWalWN,
			Rozl.KwotaRozlWalMA as RozliczonoWalMA,
			Rozl.RodzajRozliczenia,
			FKTran.RozrachTran FKRozrachTranRozrachtran,
			FKDowNag.DowodStatus FKDowNagDowodStatus,
			FKDowNag.SyRejestru FKDowNagSyRejestru,
			FKDowNag.DowodDtOperacji FKDowNagDowodDtOperacji,
			FKDowNag.DowodDtSporzadzenia FKDowNagDowodDtSporzadzenia,
			FKRdekrety.SyWalRozl FKRdekretySyWalRozl,
			FKRdekrety.DekretDtZaplaty FKRdekretyDekretDtZaplaty,
			FKRdekrety.DekretTermZapl FKRdekretyDekretTerminZapl,
            FKRdekrety.OkresO AS FKRdekretyOkresO,
            FKRdekrety.Rok AS FKRdekretyRok,
            FKRdekrety.Mies AS FKRdekretyMies,
			FKRdekrety.DowodNr FKRdekretyDowodNr,
			FKRdekrety.NrPozycjiKs FKRdekretyNrPozycjiKs,
			FKRdekrety.NrDekretu FKRdekretyNrDekretu,
            FKRdekrety.ZStrony AS FKRdekretyZStrony,
			FKRdekrety.NrPozycjiRozr FKRdekretyNrPozycjiRozr,
			FKRdekrety.NrPary FKRdekretyNrPary,
			FKDekrety.DekretDokNr FKDekretyDekretDokNr,
            CAST(1 AS BIT) AS StronaRozl,
            CAST(0 AS BIT) AS TabelaTemp
	FROM	FKRDekretyRozliczenia Rozl
	INNER JOIN FKRdekrety
		ON	Rozl.OkresO = FKRdekrety.OkresO
		AND	Rozl.Rok = FKRdekrety.Rok
		AND Rozl.Mies = FKRdekrety.Mies
		AND Rozl.DowodNr = FKRdekrety.DowodNr
		AND Rozl.NrPozycjiKs = FKRdekrety.NrPozycjiKs
		AND Rozl.NrDekretu = FKRdekrety.NrDekretu
		AND Rozl.ZStrony = FKRdekrety.ZStrony
		AND Rozl.NrPozycjiRozr = FKRdekrety.NrPozycjiRozr
	INNER JOIN FKRozrachTran FKTran
		ON	FKTran.OkresO = FKRdekrety.OkresO
		AND	FKTran.SyRozrachTran = FKRdekrety.SyRozrachTran
	INNER JOIN FKDowNag
		ON	FKDowNag.OkresO = FKRDekrety.OkresO
		AND	FKDowNag.Rok = FKRDekrety.Rok
		AND	FKDowNag.Mies = FKRDekrety.Mies
		AND	FKDowNag.DowodNr = FKRDekrety.DowodNr
	INNER JOIN FKDekrety
		ON	FKDekrety.OkresO = FKRdekrety.OkresO
		AND	FKDekrety.Rok = FKRdekrety.Rok
		AND	FKDekrety.Mies = FKRdekrety.Mies
		AND	FKDekrety.DowodNr = FKRdekrety.DowodNr
		AND	FKDekrety.NrPozycjiKs = FKRdekrety.NrPozycjiKs
		AND	FKDekrety.NrDekretu = FKRdekrety.NrDekretu
	WHERE	FKRDekrety.OstatnieKonto IN (" + kontaZ + @")
        AND ((@0 = 'K' AND (Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia >= @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia <= @2))
		        OR (@0 = 'O' AND (Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji >= @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji <= @2))
	    )
UNION
	SELECT	Rozl.OkresORozliczenia,
			Rozl.RokRozliczenia,
			Rozl.MiesRozliczenia,
			Rozl.NrRozliczenia,
			Rozl.OkresO as OkresOGrid,
			Rozl.Rok as RokGrid,
			Rozl.Mies as MiesGrid,
			Rozl.DowodNr as DowodNrGrid,
			Rozl.NrPozycjiKs as NrPozycjiKsGrid,
			Rozl.NrDekretu as NrDekretuGrid,
			Rozl.ZStrony as ZStronyGrid,
			Rozl.NrPozycjiRozr as NrPozycjiRozrGrid,
            Rozl.KwotaRozlWN,
            Rozl.KwotaRozlMA,
            Rozl.KwotaRozlWalWN,
            Rozl.KwotaRozlWalMA,
            Rozl.KursWzajemny,
			Rozl.KwotaRozlMA as RozliczonoWN, --celowo zmiana stron!
			Rozl.KwotaRozlWN as RozliczonoMA, --celowo zmiana stron!
			Rozl.KwotaRozlWalMA * Rozl.KursWzajemny as RozliczonoWalWN, --celowo zmiana stron!
			Rozl.KwotaRozlWalWN * Rozl.KursWzajemny as RozliczonoWalMA, --celowo zmiana stron!
			Rozl.RodzajRozliczenia,
			FKTran.RozrachTran FKRozrachTranRozrachtran,
			FKDowNag.DowodStatus FKDowNagDowodStatus,
			FKDowNag.SyRejestru FKDowNagSyRejestru,
			FKDowNag.DowodDtOperacji FKDowNagDowodDtOperacji,
			FKDowNag.DowodDtSporzadzenia FKDowNagDowodDtSporzadzenia,
			FKRdekrety.SyWalRozl FKRdekretySyWalRozl,
			FKRdekrety.DekretDtZaplaty FKRdekretyDekretDtZaplaty,
			FKRdekrety.DekretTermZapl FKRdekretyDekretTerminZapl,
            FKRdekrety.OkresO AS FKRdekretyOkresO,
            FKRdekrety.Rok AS FKRdekretyRok,
            FKRdekrety.Mies AS FKRdekretyMies,
			FKRdekrety.DowodNr FKRdekretyDowodNr,
			FKRdekrety.NrPozycjiKs FKRdekretyNrPozycjiKs,
			FKRdekrety.NrDekretu FKRdekretyNrDekretu,
            FKRdekrety.ZStrony AS FKRdekretyZStrony,
			FKRdekrety.NrPozycjiRozr FKRdekretyNrPozycjiRozr,
			FKRdekrety.NrPary FKRdekretyNrPary,
			FKDekrety.DekretDokNr FKDekretyDekretDokNr,
            CAST(0 AS BIT) AS StronaRozl,
            CAST(0 AS BIT) AS TabelaTemp
	FROM	FKRDekretyRozliczenia Rozl
	INNER JOIN FKRdekrety
		ON	Rozl.OkresORozl = FKRdekrety.OkresO
		AND	Rozl.RokRozl = FKRdekrety.Rok
		AND Rozl.MiesRozl = FKRdekrety.Mies
		AND Rozl.DowodNrRozl = FKRdekrety.DowodNr
		AND Rozl.NrPozycjiKsRozl = FKRdekrety.NrPozycjiKs
		AND Rozl.NrDekretuRozl = FKRdekrety.NrDekretu
		AND Rozl.ZStronyRozl = FKRdekrety.ZStrony
		AND Rozl.NrPozycjiRozrRozl = FKRdekrety.NrPozycjiRozr
	INNER JOIN FKRozrachTran FKTran
		ON	FKTran.OkresO = FKRdekrety.OkresO
		AND	FKTran.SyRozrachTran = FKRdekrety.SyRozrachTran
	INNER JOIN FKDowNag
		ON	FKDowNag.OkresO = FKRDekrety.OkresO
		AND	FKDowNag.Rok = FKRDekrety.Rok
		AND	FKDowNag.Mies = FKRDekrety.Mies
		AND	FKDowNag.DowodNr = FKRDekrety.DowodNr
	INNER JOIN FKDekrety
		ON	FKDekrety.OkresO = FKRdekrety.OkresO
		AND	FKDekrety.Rok = FKRdekrety.Rok
		AND	FKDekrety.Mies = FKRdekrety.Mies
		AND	FKDekrety.DowodNr = FKRdekrety.DowodNr
		AND	FKDekrety.NrPozycjiKs = FKRdekrety.NrPozycjiKs
		AND	FKDekrety.NrDekretu = FKRdekrety.NrDekretu
	WHERE	FKRDekrety.OstatnieKonto IN (" + kontaZ + @")
        AND ((@0 = 'K' AND (Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia >= @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia <= @2))
		        OR (@0 = 'O' AND (Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji >= @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji <= @2))
	    )
UNION
	SELECT	Rozl.OkresORozliczenia,
			Rozl.RokRozliczenia,
			Rozl.MiesRozliczenia,
			Rozl.NrRozliczenia,
			Rozl.OkresORozl as OkresOGrid,
			Rozl.RokRozl as RokGrid,
			Rozl.MiesRozl as MiesGrid,
			Rozl.DowodNrRozl as DowodNrGrid,
			Rozl.NrPozycjiKsRozl as NrPozycjiKsGrid,
			Rozl.NrDekretuRozl as NrDekretuGrid,
			Rozl.ZStronyRozl as ZStronyGrid,
			Rozl.NrPozycjiRozrRozl as NrPozycjiRozrGrid,
            Rozl.KwotaRozlWN,
            Rozl.KwotaRozlMA,
            Rozl.KwotaRozlWalWN,
            Rozl.KwotaRozlWalMA,
            Rozl.KursWzajemny,
			Rozl.KwotaRozlWN as RozliczonoWN,
			Rozl.KwotaRozlMA as RozliczonoMA,
			Rozl.KwotaRozlWalWN as RozliczonoWalWN,
			Rozl.KwotaRozlWalMA as RozliczonoWalMA,
			Rozl.RodzajRozliczenia,
			FKTran.RozrachTran FKRozrachTranRozrachtran,
			FKDowNag.DowodStatus FKDowNagDowodStatus,
			FKDowNag.SyRejestru FKDowNagSyRejestru,
			FKDowNag.DowodDtOperacji FKDowNagDowodDtOperacji,
			FKDowNag.DowodDtSporzadzenia FKDowNagDowodDtSporzadzenia,
			FKRdekrety.SyWalRozl FKRdekretySyWalRozl,
			FKRdekrety.DekretDtZaplaty FKRdekretyDekretDtZaplaty,
			FKRdekrety.DekretTermZapl FKRdekretyDekretTerminZapl,
            FKRdekrety.OkresO AS FKRdekretyOkresO,
            FKRdekrety.Rok AS FKRdekretyRok,
            FKRdekrety.Mies AS FKRdekretyMies,
			FKRdekrety.DowodNr FKRdekretyDowodNr,
			FKRdekrety.NrPozycjiKs FKRdekretyNrPozycjiKs,
			FKRdekrety.NrDekretu FKRdekretyNrDekretu,
            FKRdekrety.ZStrony AS FKRdekretyZStrony,
			FKRdekrety.NrPozycjiRozr FKRdekretyNrPozycjiRozr,
			FKRdekrety.NrPary FKRdekretyNrPary,
			FKDekrety.DekretDokNr FKDekretyDekretDokNr,
            CAST(1 AS BIT) AS StronaRozl,
            CAST(1 AS BIT) AS TabelaTemp
	FROM	FKRDekretyRozliczeniaTemp Rozl
	LEFT OUTER JOIN FKRdekrety
		ON	Rozl.OkresO = FKRdekrety.OkresO
		AND	Rozl.Rok = FKRdekrety.Rok
		AND Rozl.Mies = FKRdekrety.Mies
		AND Rozl.DowodNr = FKRdekrety.DowodNr
		AND Rozl.NrPozycjiKs = FKRdekrety.NrPozycjiKs
		AND Rozl.NrDekretu = FKRdekrety.NrDekretu
		AND Rozl.ZStrony = FKRdekrety.ZStrony
		AND Rozl.NrPozycjiRozr = FKRdekrety.NrPozycjiRozr
	LEFT OUTER JOIN FKRozrachTran FKTran
		ON	FKTran.OkresO = FKRdekrety.OkresO
		AND	FKTran.SyRozrachTran = FKRdekrety.SyRozrachTran
	LEFT OUTER JOIN FKDowNag
		ON	FKDowNag.OkresO = FKRDekrety.OkresO
		AND	FKDowNag.Rok = FKRDekrety.Rok
		AND	FKDowNag.Mies = FKRDekrety.Mies
		AND	FKDowNag.DowodNr = FKRDekrety.DowodNr
	LEFT OUTER JOIN FKDekrety
		ON	FKDekrety.OkresO = FKRdekrety.OkresO
		AND	FKDekrety.Rok = FKRdekrety.Rok
		AND	FKDekrety.Mies = FKRdekrety.Mies
		AND	FKDekrety.DowodNr = FKRdekrety.DowodNr
		AND	FKDekrety.NrPozycjiKs = FKRdekrety.NrPozycjiKs
		AND	FKDekrety.NrDekretu = FKRdekrety.NrDekretu
	WHERE	FKRDekrety.OstatnieKonto IN (" + kontaZ + @")
        AND ((@0 = 'K' AND (Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia >= @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia <= @2))
		        OR (@0 = 'O' AND (Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji >= @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji <= @2))
	    )
UNION
	SELECT	Rozl.OkresORozliczenia,
			Rozl.RokRozliczenia,
			Rozl.MiesRozliczenia,
			Rozl.NrRozliczenia,
			Rozl.OkresO as OkresOGrid,
			Rozl.Rok as RokGrid,
			Rozl.Mies as MiesGrid,
			Rozl.DowodNr as DowodNrGrid,
			Rozl.NrPozycjiKs as NrPozycjiKsGrid,
			Rozl.NrDekretu as NrDekretuGrid,
			Rozl.ZStrony as ZStronyGrid,
			Rozl.NrPozycjiRozr as NrPozycjiRozrGrid,
            Rozl.KwotaRozlWN,
            Rozl.KwotaRozlMA,
            Rozl.KwotaRozlWalWN,
            Rozl.KwotaRozlWalMA,
            Rozl.KursWzajemny,
			Rozl.KwotaRozlMA as RozliczonoWN, --celowo zmiana stron!
			Rozl.KwotaRozlWN as RozliczonoMA, --celowo zmiana stron!
			Rozl.KwotaRozlWalMA * Rozl.KursWzajemny as RozliczonoWalWN, --celowo zmiana stron!
			Rozl.KwotaRozlWalWN * Rozl.KursWzajemny as RozliczonoWalMA, --celowo zmiana stron!
			Rozl.RodzajRozliczenia,
			FKTran.RozrachTran FKRozrachTranRozrachtran,
			FKDowNag.DowodStatus FKDowNagDowodStatus,
			FKDowNag.SyRejestru FKDowNagSyRejestru,
			FKDowNag.DowodDtOperacji FKDowNagDowodDtOperacji,
			FKDowNag.DowodDtSporzadzenia FKDowNagDowodDtSporzadzenia,
			FKRdekrety.SyWalRozl FKRdekretySyWalRozl,
			FKRdekrety.DekretDtZaplaty FKRdekretyDekretDtZaplaty,
			FKRdekrety.DekretTermZapl FKRdekretyDekretTerminZapl,
            FKRdekrety.OkresO AS FKRdekretyOkresO,
            FKRdekrety.Rok AS FKRdekretyRok,
            FKRdekrety.Mies AS FKRdekretyMies,
			FKRdekrety.DowodNr FKRdekretyDowodNr,
			FKRdekrety.NrPozycjiKs FKRdekretyNrPozycjiKs,
			FKRdekrety.NrDekretu FKRdekretyNrDekretu,
            FKRdekrety.ZStrony AS FKRdekretyZStrony,
			FKRdekrety.NrPozycjiRozr FKRdekretyNrPozycjiRozr,
			FKRdekrety.NrPary FKRdekretyNrPary,
			FKDekrety.DekretDokNr FKDekretyDekretDokNr,
            CAST (0 AS BIT) AS StronaRozl,
            CAST (1 AS BIT) AS TabelaTemp
	FROM	FKRDekretyRozliczeniaTemp Rozl
	LEFT OUTER JOIN FKRdekrety
		ON	Rozl.OkresORozl = FKRdekrety.OkresO
		AND	Rozl.RokRozl = FKRdekrety.Rok
		AND Rozl.MiesRozl = FKRdekrety.Mies
		AND Rozl.DowodNrRozl = FKRdekrety.DowodNr
		AND Rozl.NrPozycjiKsRozl = FKRdekrety.NrPozycjiKs
		AND Rozl.NrDekretuRozl = FKRdekrety.NrDekretu
		AND Rozl.ZStronyRozl = FKRdekrety.ZStrony
		AND Rozl.NrPozycjiRozrRozl = FKRdekrety.NrPozycjiRozr
	LEFT OUTER JOIN FKRozrachTran FKTran
		ON	FKTran.OkresO = FKRdekrety.OkresO
		AND	FKTran.SyRozrachTran = FKRdekrety.SyRozrachTran
	LEFT OUTER JOIN FKDowNag
		ON	FKDowNag.OkresO = FKRDekrety.OkresO
		AND	FKDowNag.Rok = FKRDekrety.Rok
		AND	FKDowNag.Mies = FKRDekrety.Mies
		AND	FKDowNag.DowodNr = FKRDekrety.DowodNr
	LEFT OUTER JOIN FKDekrety
		ON	FKDekrety.OkresO = FKRdekrety.OkresO
		AND	FKDekrety.Rok = FKRdekrety.Rok
		AND	FKDekrety.Mies = FKRdekrety.Mies
		AND	FKDekrety.DowodNr = FKRdekrety.DowodNr
		AND	FKDekrety.NrPozycjiKs = FKRdekrety.NrPozycjiKs
		AND	FKDekrety.NrDekretu = FKRdekrety.NrDekretu
	WHERE	FKRDekrety.OstatnieKonto IN (" + kontaZ + @")
        AND ((@0 = 'K' AND (Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia >= @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia <= @2))
		        OR (@0 = 'O' AND (Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji >= @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji <= @2))
	    )";
			// The SQL uses @0 for the state code, @1 for dataOd and @2 for dataDo, so the three
			// value/type/size triples must stay in this order. A missing date is sent as DBNull,
			// which makes "@2 IS NULL" true and drops the upper bound. When dataOd is missing, ">=
			// @1" compares with NULL and is never true, so only settlements whose date column is
			// NULL pass. The size is the code's length for the string and 4 or 1 for the dates;
			// results are loaded into dt.TableName inside dt.DataSet.
			baza.PolDajDS_DA(sql
				, dt.TableName
				, dt.DataSet
				, StanNaDzienEnumRozszerzenia.DajKod(stan), DbType.AnsiString, StanNaDzienEnumRozszerzenia.DajKod(stan).Length
				, dataOd.HasValue ? dataOd.Value : (object)DBNull.Value, DbType.DateTime, dataOd.HasValue ? 4 : 1
				, dataDo.HasValue ? dataDo.Value : (object)DBNull.Value, DbType.DateTime, dataDo.HasValue ? 4 : 1
			);
		}

		#region Rozliczenia dowodu, dekretu, rozrachunku dekretu

		/// <summary>
		/// Warunek na jedną stronę rozliczenia (sufiks "" – strona klucza, "Rozl" – strona rozliczana) dla dowodu @0–@3,
		/// pozycji @4 i dekretu @5 (-1: wszystkie), strony @6 i pozycji rozrachunku @7 (NULL: wszystkie).
		/// </summary>
		static string WarunekStrony(string s)
		{
			// For example, s = "Rozl" yields "(OkresORozl=@0 AND RokRozl=@1 AND MiesRozl=@2 AND
			// DowodNrRozl=@3 ...". The tests @4 = -1, @5 = -1, @6 IS NULL and @7 IS NULL are the
			// wildcards, so with all four set the predicate matches every row of the document on
			// that side. Callers must supply @0–@7 in this order, as ParametryDekretu does.
			return "(OkresO" + s + "=@0 AND Rok" + s + "=@1 AND Mies" + s + "=@2 AND DowodNr" + s + "=@3"
				+ " AND (@4 = -1 OR NrPozycjiKs" + s + "=@4) AND (@5 = -1 OR NrDekretu" + s + "=@5)"
				+ " AND (@6 IS NULL OR ZStrony" + s + "=@6) AND (@7 IS NULL OR NrPozycjiRozr" + s + "=@7))";
		}

		static object[] ParametryDekretu(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu, string zStrony, int? nrPozycjiRozr)
		{
			// Sizes are 2 for the Int16 values and the string length for dowodNr and zStrony, with
			// 1 used when zStrony is sent as DBNull.
			return new object[] { okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr, DbType.AnsiString, dowodNr.Length,
				nrPozycjiKs ?? -1, DbType.Int16, 2, nrDekretu ?? -1, DbType.Int16, 2,
				zStrony ?? (object)DBNull.Value, DbType.AnsiString, zStrony == null ? 1 : zStrony.Length,
				nrPozycjiRozr.HasValue ? (object)nrPozycjiRozr.Value : DBNull.Value, DbType.Int16, 2 };
		}

		/// <summary>
		/// Loads into ds, under a table named after tabela, every row of tabela in which the
		/// requested document or entry appears on either side. The table name is concatenated into
		/// the SQL, and the callers here pass only the two fixed table names.
		/// </summary>
		static void DajWszystkoDlaDekretu(string tabela, int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu, string zStrony, int? nrPozycjiRozr, DataSet ds)
		{
			// OR joins the two side predicates, so a row whose two sides both match is still
			// returned once.
			baza.PolDajDS_DA("SELECT * FROM " + tabela + " WHERE " + WarunekStrony("") + " OR " + WarunekStrony("Rozl"), tabela, ds,
				ParametryDekretu(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, nrPozycjiRozr));
		}

		/// <summary>Rozliczenia, w których dekret (nrPozycjiKs, nrDekretu: -1 to wszystkie) lub jego rozrachunek jest po którejkolwiek stronie.</summary>
		public static void DajWszystkoDlaDekretuLubRDekretu(int okresO, int rok, int mies, string dowodNr, int nrPozycjiKs, int nrDekretu, string zStrony, int? nrPozycjiRozr, DataSet ds)
		{
			// The ints are passed through as they are, so the caller widens the match with -1 for
			// nrPozycjiKs or nrDekretu and with null for zStrony or nrPozycjiRozr.
			DajWszystkoDlaDekretu("FKRDekretyRozliczenia", okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, nrPozycjiRozr, ds);
		}

		/// <summary>
		/// Uses the same match on FKRDekretyRozliczeniaTemp. The predicate has no OperTemp test, so
		/// rows of every operator are loaded.
		/// </summary>
		public static void DajWszystkoDlaDekretuLubRDekretuZTabeliTemp(int okresO, int rok, int mies, string dowodNr, int nrPozycjiKs, int nrDekretu, string zStrony, int? nrPozycjiRozr, DataSet ds)
		{
			DajWszystkoDlaDekretu("FKRDekretyRozliczeniaTemp", okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, nrPozycjiRozr, ds);
		}

		/// <summary>Rozliczenia, w których dekret dowodu jest po którejkolwiek stronie.</summary>
		public static void DajWszystkoDlaDowodu(int okresO, int rok, int mies, string dowodNr, DataSet ds)
		{
			// All four entry-level arguments are null and become wildcards, so every row with the
			// document on either side is loaded.
			DajWszystkoDlaDekretu("FKRDekretyRozliczenia", okresO, rok, mies, dowodNr, null, null, null, null, ds);
		}

		/// <summary>
		/// Temp counterpart of DajWszystkoDlaDowodu, again returning rows of every operator.
		/// </summary>
		public static void DajWszystkoDlaDowoduZTabeliTemp(int okresO, int rok, int mies, string dowodNr, DataSet ds)
		{
			// The null arguments become wildcards, so every row with the document on either side
			// is loaded.
			DajWszystkoDlaDekretu("FKRDekretyRozliczeniaTemp", okresO, rok, mies, dowodNr, null, null, null, null, ds);
		}

		/// <summary>Rozliczenia zarejestrowane w okresie obrachunkowym.</summary>
		public static void DajWszystkoOkresORozliczenia(int okresO, DataSet ds)
		{
			// Filters only on OkresORozliczenia and ignores the periods OkresO and OkresORozl of
			// the two sides.
			baza.PolDajDS_DA("SELECT * FROM FKRDekretyRozliczenia WHERE OkresORozliczenia = @0", "FKRDekretyRozliczenia", ds, okresO, DbType.Int16, 2);
		}

		/// <summary>Usuwa rozliczenia dowodu (obie strony) z tabeli stałej i tymczasowej, bez zmiany sald rozrachunków.</summary>
		public static void UsunRozliczenieDowodu(int? okresO, int? rok, int? mies, string dowodNr)
		{
			// The permanent table is cleared first. The temp delete that follows has no OperTemp
			// test, so it removes temporary rows of every operator for this document.
			UsunRozliczenieDowoduTylkoProdukcyjna(okresO, rok, mies, dowodNr);
			// The arguments are the same as in the permanent delete, so both tables lose the same
			// document-level rows on either side.
			baza.PolBezW("DELETE FROM FKRDekretyRozliczeniaTemp WHERE " + WarunekStrony("") + " OR " + WarunekStrony("Rozl"),
				ParametryDekretu(okresO, rok, mies, dowodNr, null, null, null, null));
		}

		/// <summary>
		/// Deletes every permanent row that has the document on either side and leaves
		/// FKRDekretyRozliczeniaTemp alone; UsunRozliczenieDowodu calls this and then also clears
		/// the temp table.
		/// </summary>
		public static void UsunRozliczenieDowoduTylkoProdukcyjna(int? okresO, int? rok, int? mies, string dowodNr)
		{
			// ParametryDekretu gets nulls for all four entry-level arguments, so all positions,
			// entries, sides and settlement items of the document match.
			baza.PolBezW("DELETE FROM FKRDekretyRozliczenia WHERE " + WarunekStrony("") + " OR " + WarunekStrony("Rozl"),
				ParametryDekretu(okresO, rok, mies, dowodNr, null, null, null, null));
		}

		/// <summary>
		/// Przy zapisie dowodu (dekrety zapisywane na nowo): rozliczenia dowodu przechodzą z tabeli stałej do tymczasowej operatora,
		/// z numerami pozycji i dekretów po przenumerowaniu w edycji oraz – gdy nowyDowodNr niepusty – z nowym numerem, rokiem i
		/// miesiącem dowodu. Wraca je PrzeniesRDekretyRozliczeniaDowoduDoProdukcyjnej.
		/// </summary>
		public static void PrzeniesRDekretyRozliczeniaDowoduDoTemp(DataSet ds, int? okresO, int? rok, int? mies, string dowodNr, string login,
			List<PrzenumerowanieDekretu> przenumerowania, string nowyDowodNr, int? nowyRok, int? nowyMies)
		{
			// The rows are read into a local DataSet, so the loop walks a fixed snapshot while
			// each row is rewritten into the temp table.
			DataSet rozliczenia = new DataSet();
			DajWszystkoDlaDekretu("FKRDekretyRozliczenia", okresO, rok, mies, dowodNr, null, null, null, null, rozliczenia);
			// Each permanent row produces exactly one temp row. The two checks below run
			// independently, so a row whose two sides both belong to the document gets both sides
			// renumbered.
			foreach (DataRow wiersz in rozliczenia.Tables[0].Rows)
			{
				FKRDekretyRozliczenia r = DataRow2FKRDekretyRozliczenia(wiersz);
				r.Usun();
				// The comparisons use nullable ints, so a null okresO equals a null column value.
				// Key-side numbers are translated from the pre-edit numbering to the current one;
				// for example, a mapping (2,1)->(3,1) turns NrPozycjiKs 2, NrDekretu 1 into 3, 1.
				if (r.okresO == okresO && r.rok == rok && r.mies == mies && r.dowodNr == dowodNr)
				{
					PrzenumerujStrone(przenumerowania, ref r.nrPozycjiKs, ref r.nrDekretu);
					// Year and month change only when a new value is given. A non-empty
					// nowyDowodNr with a null nowyRok therefore keeps the old Rok.
					if (!string.IsNullOrEmpty(nowyDowodNr)) { r.dowodNr = nowyDowodNr; r.rok = nowyRok ?? r.rok; r.mies = nowyMies ?? r.mies; }
				}
				// This is the same rule applied to the Rozl side, using that side's own period,
				// year, month and document number.
				if (r.okresORozl == okresO && r.rokRozl == rok && r.miesRozl == mies && r.dowodNrRozl == dowodNr)
				{
					PrzenumerujStrone(przenumerowania, ref r.nrPozycjiKsRozl, ref r.nrDekretuRozl);
					if (!string.IsNullOrEmpty(nowyDowodNr)) { r.dowodNrRozl = nowyDowodNr; r.rokRozl = nowyRok ?? r.rokRozl; r.miesRozl = nowyMies ?? r.miesRozl; }
				}
				// The INSERT uses @0–@35. The three triples appended here become @33 (operZaloz,
				// defaulting to login), @34 (dataCzasZaloz, defaulting to the current time) and
				// @35 (login). DajParametryKolumn must therefore yield exactly @0–@32 in
				// kolumnyRozliczenia order. A null login would fail on Length.
				object[] p = r.DajParametryKolumn().Concat(new object[] { r.operZaloz ?? login, DbType.AnsiString, (r.operZaloz ?? login).Length,
					r.dataCzasZaloz ?? DateTime.Now, DbType.DateTime, 4, login, DbType.AnsiString, login.Length }).ToArray();
				// @35 appears twice: once in the slot before GetDate() and once as OperTemp, which
				// ties the copied row to this login.
				// PrzeniesRDekretyRozliczeniaDowoduDoProdukcyjnej later selects rows by that
				// OperTemp value.
				baza.PolBezW("INSERT INTO FKRDekretyRozliczeniaTemp(" + kolumnyRozliczenia + ", OperTemp) VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, @34, @35, GetDate(), @35)", p);
			}
		}

		/// <summary>
		/// Finds the first mapping whose original position and entry equal the side's current
		/// values, with null read as 0, and writes both current numbers back through the refs
		/// straight into the row object's fields. With a null list or no match, both values stay
		/// unchanged.
		/// </summary>
		static void PrzenumerujStrone(List<PrzenumerowanieDekretu> przenumerowania, ref int? nrPozycjiKs, ref int? nrDekretu)
		{
			int poz = nrPozycjiKs ?? 0, dek = nrDekretu ?? 0;
			PrzenumerowanieDekretu p = przenumerowania == null ? null : przenumerowania.FirstOrDefault(x => x.pierwotnyNrPozycji == poz && x.pierwotnyNrDekretu == dek);
			if (p != null)
			{
				nrPozycjiKs = p.aktualnyNrPozycji;
				nrDekretu = p.aktualnyNrDekretu;
			}
		}

		/// <summary>Rozliczenia dowodu z tabeli tymczasowej operatora przechodzą do tabeli stałej (po zapisie dowodu).</summary>
		public static void PrzeniesRDekretyRozliczeniaDowoduDoProdukcyjnej(int? okresO, int? rok, int? mies, string dowodNr, string login)
		{
			// login is appended as @8, directly after the eight triples from ParametryDekretu.
			object[] p = ParametryDekretu(okresO, rok, mies, dowodNr, null, null, null, null).Concat(new object[] { login, DbType.AnsiString, login.Length }).ToArray();
			// The INSERT and the DELETE share this condition, so exactly the copied rows are
			// removed. OperTemp = @8 keeps other operators' temp rows of the same document in
			// place.
			string warunek = "(" + WarunekStrony("") + " OR " + WarunekStrony("Rozl") + ") AND OperTemp = @8";
			// The copy must run before the delete, or the rows would be lost. Only
			// kolumnyRozliczenia is copied, so OperTemp does not reach the permanent table.
			baza.PolBezW("INSERT INTO FKRDekretyRozliczenia(" + kolumnyRozliczenia + ") SELECT " + kolumnyRozliczenia + " FROM FKRDekretyRozliczeniaTemp WHERE " + warunek, p);
			baza.PolBezW("DELETE FROM FKRDekretyRozliczeniaTemp WHERE " + warunek, p);
		}

		/// <summary>Zmiana numeru pozycji i dekretu (w edycji dowodu) w rozliczeniach tymczasowych operatora, po obu stronach.</summary>
		public static void PrzenumerujRDekretyRozliczeniaDekretuTempNowe(int? okresO, int? rok, int? mies, string dowodNr, int nrPozycjiKs, int nrDekretu,
			int nowyNrPozycjiKs, int nowyNrDekretu, string login)
		{
			// The ints are passed as values, so nrPozycjiKs or nrDekretu equal to -1 would
			// renumber every position or entry of the document. The new numbers become @8 and @9,
			// and login becomes @10.
			object[] p = ParametryDekretu(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, null, null)
				.Concat(new object[] { nowyNrPozycjiKs, DbType.Int16, 2, nowyNrDekretu, DbType.Int16, 2, login, DbType.AnsiString, login.Length }).ToArray();
			// Two UPDATEs are needed because the key and settled sides sit in different columns.
			// The second WHERE reads only Rozl columns, which the first UPDATE does not touch, so
			// a row with the entry on both sides is renumbered on both.
			baza.PolBezW("UPDATE FKRDekretyRozliczeniaTemp SET NrPozycjiKs = @8, NrDekretu = @9 WHERE " + WarunekStrony("") + " AND OperTemp = @10", p);
			baza.PolBezW("UPDATE FKRDekretyRozliczeniaTemp SET NrPozycjiKsRozl = @8, NrDekretuRozl = @9 WHERE " + WarunekStrony("Rozl") + " AND OperTemp = @10", p);
		}

		/// <summary>
		/// Suma kolumny rozliczeń rozrachunku(ów) dekretu: w tabeli stałej wg numerów pierwotnych (sprzed edycji dowodu),
		/// w tymczasowej wg bieżących. Strona klucza bierze kolumnaKlucz, strona rozliczana kolumnaRozl.
		/// </summary>
		static decimal SumaRozliczen(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu,
			int? pierwotnyNrPozycji, int? pierwotnyNrDekretu, string zStrony, int? nrPozycjiRozr, string kolumnaKlucz, string kolumnaRozl)
		{
			// string.Format fills {0} with the table name, so the SQL must contain no other
			// braces. Each COALESCE turns a SUM over no matching rows, which is NULL, into 0.
			string sql = "SELECT COALESCE((SELECT SUM(" + kolumnaKlucz + ") FROM {0} WHERE " + WarunekStrony("") + "), 0)"
				+ " + COALESCE((SELECT SUM(" + kolumnaRozl + ") FROM {0} WHERE " + WarunekStrony("Rozl") + "), 0)";
			decimal suma = 0m;
			// The permanent table is queried first, using the original numbers from before the
			// edit; the temp table is queried with the current numbers. The two results are added
			// together.
			foreach (bool temp in new[] { false, true })
			{
				// When no original numbers are given, the current ones are used for the permanent
				// table too.
				object[] p = temp ? ParametryDekretu(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, nrPozycjiRozr)
					: ParametryDekretu(okresO, rok, mies, dowodNr, pierwotnyNrPozycji ?? nrPozycjiKs, pierwotnyNrDekretu ?? nrDekretu, zStrony, nrPozycjiRozr);
				// The temp query has no OperTemp test, so rows of every operator are counted.
				DataTable dt = baza.PolDajDT_DA(string.Format(sql, temp ? "FKRDekretyRozliczeniaTemp" : "FKRDekretyRozliczenia"), p);
				// The single scalar result cannot be DBNull because both halves are wrapped in
				// COALESCE.
				suma += Convert.ToDecimal(dt.Rows[0][0]);
			}
			return suma;
		}

		/// <summary>
		/// nrPozycjiRozr is passed as null, so a settlement on any settlement item of the entry
		/// counts. A null nrPozycjiKs, nrDekretu or zStrony widens the match further.
		/// </summary>
		public static bool CzySaRozliczeniaDekretu(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu,
			int? pierwotnyNrPozycji, int? pierwotnyNrDekretu, string zStrony)
		{
			return CzySaRozliczeniaRDekretu(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, pierwotnyNrPozycji, pierwotnyNrDekretu, zStrony, null);
		}

		public static bool CzySaRozliczeniaRDekretu(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu,
			int? pierwotnyNrPozycji, int? pierwotnyNrDekretu, string zStrony, int? nrPozycjiRozr)
		{
			// With "1" as both columns, each matching row adds 1 per matching side. The sum is
			// thus a row count, and for example 2 key-side rows in the permanent table plus 1
			// settled-side row in temp give 3, so any positive value means a settlement exists.
			return SumaRozliczen(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, pierwotnyNrPozycji, pierwotnyNrDekretu, zStrony, nrPozycjiRozr, "1", "1") > 0m;
		}

		/// <summary>Kwota rozliczona rozrachunku dekretu (PLN, strona WN) – ze strony rozliczanej kwoty stron są zamienione.</summary>
		public static decimal DajRozliczenieRDekretuPLNWN(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu,
			int? pierwotnyNrPozycji, int? pierwotnyNrDekretu, string zStrony, int? nrPozycjiRozr)
		{
			// Adds the key side's KwotaRozlWN to the settled side's KwotaRozlMA. For example, a
			// key-side row with WN 100 and a settled-side row with MA 40 give 140.
			return SumaRozliczen(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, pierwotnyNrPozycji, pierwotnyNrDekretu, zStrony, nrPozycjiRozr, "KwotaRozlWN", "KwotaRozlMA");
		}

		public static decimal DajRozliczenieRDekretuPLNMA(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu,
			int? pierwotnyNrPozycji, int? pierwotnyNrDekretu, string zStrony, int? nrPozycjiRozr)
		{
			// This mirrors the WN variant: the key side's MA is added to the settled side's WN.
			return SumaRozliczen(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, pierwotnyNrPozycji, pierwotnyNrDekretu, zStrony, nrPozycjiRozr, "KwotaRozlMA", "KwotaRozlWN");
		}

		public static decimal DajRozliczenieRDekretuWalWN(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu,
			int? pierwotnyNrPozycji, int? pierwotnyNrDekretu, string zStrony, int? nrPozycjiRozr)
		{
			// Key-side foreign amounts are taken as they are, while settled-side amounts are first
			// multiplied by KursWzajemny. For example, a key-side WalWN of 10 plus a settled-side
			// WalMA of 20 at KursWzajemny 0.5 gives 20.
			return SumaRozliczen(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, pierwotnyNrPozycji, pierwotnyNrDekretu, zStrony, nrPozycjiRozr, "KwotaRozlWalWN", "KwotaRozlWalMA * KursWzajemny");
		}

		public static decimal DajRozliczenieRDekretuWalMA(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu,
			int? pierwotnyNrPozycji, int? pierwotnyNrDekretu, string zStrony, int? nrPozycjiRozr)
		{
			// This mirrors the WalWN variant: the settled side's KwotaRozlWalWN is converted with
			// KursWzajemny before it is added.
			return SumaRozliczen(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, pierwotnyNrPozycji, pierwotnyNrDekretu, zStrony, nrPozycjiRozr, "KwotaRozlWalMA", "KwotaRozlWalWN * KursWzajemny");
		}

		/// <summary>
		/// Rozliczenia rozrachunku dekretu (tabela stała i tymczasowa) do uzgadniania rozrachunków: kolumny bez prefiksu to
		/// rozrachunek, dla którego pobrano (relacja z FKRdekrety), kolumny Grid i FKRdekrety… to rozrachunek drugiej strony,
		/// StronaRozl – rozrachunek jest stroną rozliczaną, Rozliczono… – kwoty rozliczone po jego stronach.
		/// Gdy tylkoNierozliczone, a stan nie jest aktualny: tylko rozliczenia z datą (księgową lub operacji) po dataOd
		/// i nie po dataDo (gdy podana).
		/// </summary>
		public static void DajRDekretyRozliczeniaUzgadnianieRozrachunkowDlaRDekretu(int okresO, int rok, int mies, string dowodNr, int nrPozycjiKs, int nrDekretu,
			string zStrony, int nrPozycjiRozr, StanNaDzienEnum stan, DateTime? dataOd, DateTime? dataDo, bool tylkoNierozliczone,
			DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaDataTable dt)
		{
			// "A" makes the @8 = 'A' test true, so no date filter applies when tylkoNierozliczone
			// is false.
			string kod = tylkoNierozliczone ? StanNaDzienEnumRozszerzenia.DajKod(stan) : "A";
			// sql starts empty so that the first SELECT gets no UNION ALL prefix.
			string sql = "";
			// The loops build four SELECTs: for each table, one with the requested entry on the
			// unsuffixed side and one with it on the Rozl side. UNION ALL keeps duplicates, so a
			// row with the entry on both sides appears twice, once with each StronaRozl value.
			foreach (string tabela in new[] { "FKRDekretyRozliczenia", "FKRDekretyRozliczeniaTemp" })
			{
				foreach (bool stronaRozl in new[] { false, true })
				{
					// wlasna is the suffix of the side matched against @0–@7, and druga is the
					// other side. The druga columns fill the Grid and FKRdekrety… outputs and
					// drive the join to FKRdekrety. With stronaRozl true, for example, the WHERE
					// tests OkresORozl and the join uses OkresO.
					string wlasna = stronaRozl ? "Rozl" : "", druga = stronaRozl ? "" : "Rozl";
					// All eight keys are compared with plain equality, so -1 or NULL are not
					// wildcards here. A row with a NULL date always passes. The lower bound is
					// strict (> @9) and the upper bound inclusive (<= @10), so a settlement dated
					// exactly dataOd is excluded. As above, the column order must stay the same in
					// all four branches.
					sql += (sql == "" ? "" : " UNION ALL ") + @"SELECT Rozl.OkresORozliczenia, Rozl.RokRozliczenia, Rozl.MiesRozliczenia, Rozl.NrRozliczenia,
	Rozl.OkresO" + wlasna + " AS OkresO, Rozl.Rok" + wlasna + " AS Rok, Rozl.Mies" + wlasna + " AS Mies, Rozl.DowodNr" + wlasna + @" AS DowodNr,
	Rozl.NrPozycjiKs" + wlasna + " AS NrPozycjiKs, Rozl.NrDekretu" + wlasna + " AS NrDekretu, Rozl.ZStrony" + wlasna + " AS ZStrony, Rozl.NrPozycjiRozr" + wlasna + @" AS NrPozycjiRozr,
	Rozl.OkresO" + druga + " AS OkresOGrid, Rozl.Rok" + druga + " AS RokGrid, Rozl.Mies" + druga + " AS MiesGrid, Rozl.DowodNr" + druga + @" AS DowodNrGrid,
	Rozl.NrPozycjiKs" + druga + " AS NrPozycjiKsGrid, Rozl.NrDekretu" + druga + " AS NrDekretuGrid, Rozl.ZStrony" + druga + " AS ZStronyGrid, Rozl.NrPozycjiRozr" + druga + @" AS NrPozycjiRozrGrid,
	Rozl.KwotaRozlWN, Rozl.KwotaRozlMA, Rozl.KwotaRozlWalWN, Rozl.KwotaRozlWalMA, Rozl.KursWzajemny,
	" + (stronaRozl ? "Rozl.KwotaRozlMA AS RozliczonoWN, Rozl.KwotaRozlWN AS RozliczonoMA, Rozl.KwotaRozlWalMA * Rozl.KursWzajemny AS RozliczonoWalWN, Rozl.KwotaRozlWalWN * Rozl.KursWzajemny AS RozliczonoWalMA"
		: "Rozl.KwotaRozlWN AS RozliczonoWN, Rozl.KwotaRozlMA AS RozliczonoMA, Rozl.KwotaRozlWalWN AS RozliczonoWalWN, Rozl.KwotaRozlWalMA AS RozliczonoWalMA") + @",
	Rozl.RodzajRozliczenia, FKTran.RozrachTran FKRozrachTranRozrachtran,
	FKDowNag.DowodStatus FKDowNagDowodStatus, FKDowNag.SyRejestru FKDowNagSyRejestru, FKDowNag.DowodDtOperacji FKDowNagDowodDtOperacji, FKDowNag.DowodDtSporzadzenia FKDowNagDowodDtSporzadzenia,
	FKRdekrety.SyWalRozl FKRdekretySyWalRozl, FKRdekrety.DekretDtZaplaty FKRdekretyDekretDtZaplaty, FKRdekrety.DekretTermZapl FKRdekretyDekretTerminZapl,
	Rozl.OkresO" + druga + " AS FKRdekretyOkresO, Rozl.Rok" + druga + " AS FKRdekretyRok, Rozl.Mies" + druga + " AS FKRdekretyMies, Rozl.DowodNr" + druga + @" AS FKRdekretyDowodNr,
	Rozl.NrPozycjiKs" + druga + " AS FKRdekretyNrPozycjiKs, Rozl.NrDekretu" + druga + " AS FKRdekretyNrDekretu, Rozl.ZStrony" + druga + " AS FKRdekretyZStrony, Rozl.NrPozycjiRozr" + druga + @" AS FKRdekretyNrPozycjiRozr,
	FKRdekrety.NrPary FKRdekretyNrPary, FKDekrety.DekretDokNr FKDekretyDekretDokNr,
	" + (stronaRozl ? "CAST(1 AS BIT)" : "CAST(0 AS BIT)") + " AS StronaRozl, " + (tabela.EndsWith("Temp") ? "CAST(1 AS BIT)" : "CAST(0 AS BIT)") + @" AS TabelaTemp
FROM " + tabela + @" Rozl
LEFT OUTER JOIN FKRdekrety ON Rozl.OkresO" + druga + " = FKRdekrety.OkresO AND Rozl.Rok" + druga + " = FKRdekrety.Rok AND Rozl.Mies" + druga + @" = FKRdekrety.Mies
	AND Rozl.DowodNr" + druga + " = FKRdekrety.DowodNr AND Rozl.NrPozycjiKs" + druga + " = FKRdekrety.NrPozycjiKs AND Rozl.NrDekretu" + druga + @" = FKRdekrety.NrDekretu
	AND Rozl.ZStrony" + druga + " = FKRdekrety.ZStrony AND Rozl.NrPozycjiRozr" + druga + @" = FKRdekrety.NrPozycjiRozr
LEFT OUTER JOIN FKRozrachTran FKTran ON FKTran.OkresO = FKRdekrety.OkresO AND FKTran.SyRozrachTran = FKRdekrety.SyRozrachTran
LEFT OUTER JOIN FKDowNag ON FKDowNag.OkresO = FKRdekrety.OkresO AND FKDowNag.Rok = FKRdekrety.Rok AND FKDowNag.Mies = FKRdekrety.Mies AND FKDowNag.DowodNr = FKRdekrety.DowodNr
LEFT OUTER JOIN FKDekrety ON FKDekrety.OkresO = FKRdekrety.OkresO AND FKDekrety.Rok = FKRdekrety.Rok AND FKDekrety.Mies = FKRdekrety.Mies
	AND FKDekrety.DowodNr = FKRdekrety.DowodNr AND FKDekrety.NrPozycjiKs = FKRdekrety.NrPozycjiKs AND FKDekrety.NrDekretu = FKRdekrety.NrDekretu
WHERE Rozl.OkresO" + wlasna + " = @0 AND Rozl.Rok" + wlasna + " = @1 AND Rozl.Mies" + wlasna + " = @2 AND Rozl.DowodNr" + wlasna + @" = @3
	AND Rozl.NrPozycjiKs" + wlasna + " = @4 AND Rozl.NrDekretu" + wlasna + " = @5 AND Rozl.ZStrony" + wlasna + " = @6 AND Rozl.NrPozycjiRozr" + wlasna + @" = @7
	AND (@8 = 'A'
		OR (@8 = 'K' AND (Rozl.RozliczDtSporzadzenia IS NULL OR ((@9 IS NULL OR Rozl.RozliczDtSporzadzenia > @9) AND (@10 IS NULL OR Rozl.RozliczDtSporzadzenia <= @10))))
		OR (@8 = 'O' AND (Rozl.RozliczDtOperacji IS NULL OR ((@9 IS NULL OR Rozl.RozliczDtOperacji > @9) AND (@10 IS NULL OR Rozl.RozliczDtOperacji <= @10)))))";
				}
			}
			// The parameter order is: @0–@7 for the entry, @8 for kod with a fixed size of 1, @9
			// for dataOd and @10 for dataDo. Date sizes stay 4 even when DBNull is sent. dowodNr
			// and zStrony must not be null, since their Length is read.
			baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet,
				okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr, DbType.AnsiString, dowodNr.Length,
				nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2, zStrony, DbType.AnsiString, zStrony.Length, nrPozycjiRozr, DbType.Int16, 2,
				kod, DbType.AnsiString, 1,
				dataOd.HasValue ? (object)dataOd.Value : DBNull.Value, DbType.DateTime, 4,
				dataDo.HasValue ? (object)dataDo.Value : DBNull.Value, DbType.DateTime, 4);
		}

		/// <summary>
		/// This overload passes dataStanu as the lower bound only and leaves dataDo null, so later
		/// settlements are not cut off.
		/// </summary>
		public static void DajRDekretyRozliczeniaUzgadnianieRozrachunkowDlaRDekretu(int okresO, int rok, int mies, string dowodNr, int nrPozycjiKs, int nrDekretu,
			string zStrony, int nrPozycjiRozr, StanNaDzienEnum stan, DateTime? dataStanu, bool tylkoNierozliczone,
			DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaDataTable dt)
		{
			// The null dataDo becomes DBNull, which makes "@10 IS NULL" true and drops the upper
			// date limit.
			DajRDekretyRozliczeniaUzgadnianieRozrachunkowDlaRDekretu(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, nrPozycjiRozr, stan, dataStanu, null, tylkoNierozliczone, dt);
		}
		#endregion
	}
}
