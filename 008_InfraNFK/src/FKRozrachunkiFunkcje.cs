using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
	/// <summary>
	/// Funkcje (kolumny) wzorców wydruków rozrachunków dla rodzajów raportów: wszystkie, sumowane, do uporządkowania,
	/// do wyboru we wzorcu oraz klucze agregacji sum wiekowania
	/// </summary>
	[InitDb]
	public static class FKRozrachunkiFunkcje
	{
		private static DostepBd baza;
		public static void SetBaza(DostepBd baza1) { baza = baza1; }

		const string kolumny = "WzrRozrRodz, NrFunkcji, RozrFunFunkcjaNz, TypKol, IloscZnakow, CzyKluczSumy";

		/// <summary>Wszystkie funkcje do tabeli "FKRozrachunkiFunkcje" zbioru danych</summary>
		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select " + kolumny + " from FKRozrachunkiFunkcje order by WzrRozrRodz, NrFunkcji", "FKRozrachunkiFunkcje", ds);
			return ds;
		}

		static void Daj(string warunek, string wzrRozrRodz, DataTable dt)
		{
			baza.PolDajDS_DA("select " + kolumny + " from FKRozrachunkiFunkcje where " + warunek + " and (@0 is null or WzrRozrRodz = @0) order by WzrRozrRodz, NrFunkcji",
				dt.TableName, dt.DataSet, wzrRozrRodz ?? (object)DBNull.Value, DbType.AnsiString, wzrRozrRodz == null ? 1 : Math.Max(wzrRozrRodz.Length, 1));
		}

		/// <summary>Funkcje sumowane rodzaju raportu (null: wszystkich rodzajów)</summary>
		public static void DajFunkcjeDoSumowania(string wzrRozrRodz, DataTable dt)
		{
			Daj("CzySumowana = true", wzrRozrRodz, dt);
		}

		/// <summary>Funkcje, według których można porządkować raport rodzaju (null: wszystkich rodzajów)</summary>
		public static void DajFunkcjeDoUporzadkowania(string wzrRozrRodz, DataTable dt)
		{
			Daj("CzyUporzadkowanie = true", wzrRozrRodz, dt);
		}

		/// <summary>Funkcje do wyboru w kolumnach wzorca wydruku rodzaju</summary>
		public static void DajFunkcjeDoWyboru(string wzrRozrRodz, DataTable dt)
		{
			Daj("CzyWybor = true", wzrRozrRodz, dt);
		}

		/// <summary>Funkcje wiekowania (rodzaj WIEKOWANIE), według których agreguje się wiersze sum (klucze sum)</summary>
		public static void DajFunkcjeWiekowaniaDoAgregacji(DataTable dt)
		{
			Daj("CzyKluczSumy = true", "WIEKOWANIE", dt);
		}
	}
}
