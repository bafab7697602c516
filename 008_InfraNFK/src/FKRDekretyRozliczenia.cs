using System;
using System.Linq;
using System.Data;
using Infra.Formy;
using Infra.Bazy;
using Infra.NFK.Rozrachunki;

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
		public static void DajRDekretyRozliczeniaDlaKont(string[] konta, StanNaDzienEnum stan, DateTime? dataOd, DateTime? dataDo, FKRDekretyRozliczeniaDataTable dt)
		{
			// Only these two states have a code that the SQL's @0 test recognises ('K' or 'O').
			// Any other state would match neither branch of the date filter and return no rows, so
			// it is rejected here instead.
			if (stan != StanNaDzienEnum.StanNaDzienKsiegowy && stan != StanNaDzienEnum.StanNaDzienOperacji)
			{
				throw new ArgumentException("Tylko StanNaDzienKsiegowy lub StanNaDzienOperacji są obsługiwane", "stan");
			}


			// This holds the quoted, comma-separated account list that is inserted into the IN
			// clause of all four SELECTs.
			string kontaZ; // konta, których dekrety mają być prezentowane
			if (konta != null)
			{
				// Each account symbol is wrapped in quotes and any apostrophe inside it is
				// doubled, because the list is pasted straight into the SQL text and not passed as
				// a parameter. For example, { "201", "O'K" } becomes '201','O''K'. A null element
				// becomes an empty entry between quotes, and string.Join with an empty array gives
				// '' as well.
				kontaZ = "'" + string.Join("','", konta.Select(k => k == null ? null : k.Replace("'", "''"))) + "'";
			}
			else
			{
				// A null array gives the list IN (''), which keeps the SQL valid.
				kontaZ = "''"; // brak kont -> do gridview nie zostanie zwrócony żaden wynik
			}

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
        AND ((@0 = 'K' AND (Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia > @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia <= @2))
		        OR (@0 = 'O' AND (Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji > @1)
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
        AND ((@0 = 'K' AND (Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia > @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia <= @2))
		        OR (@0 = 'O' AND (Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji > @1)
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
        AND ((@0 = 'K' AND (Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia > @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia <= @2))
		        OR (@0 = 'O' AND (Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji > @1)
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
        AND ((@0 = 'K' AND (Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia > @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtSporzadzenia IS NULL OR Rozl.RozliczDtSporzadzenia <= @2))
		        OR (@0 = 'O' AND (Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji > @1)
                             AND (@2 IS NULL OR Rozl.RozliczDtOperacji IS NULL OR Rozl.RozliczDtOperacji <= @2))
	    )";
			// The SQL uses @0 for the state code, @1 for dataOd and @2 for dataDo, so the three
			// value/type/size triples must stay in this order. A missing date is sent as DBNull,
			// which makes "@2 IS NULL" true and drops the upper bound. When dataOd is missing, ">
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
	}
}
