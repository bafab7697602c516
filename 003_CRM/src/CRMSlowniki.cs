using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMSlowniki odpowiada za dostęp do tabeli CRMSlowniki: pozycje słowników
	// pomocniczych (wartości parametrów typu S, źródła zleceń), klucz: kod słownika i kod pozycji.
	// ---------------------------------------------------------
	[InitDb]
	public class CRMSlowniki
	{
		static private DostepBd baza;

		static public void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}

		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select KodSlownika, Kod, Nazwa, Oper, DataCzas from CRMSlowniki order by KodSlownika, Kod", "CRMSlowniki", ds);
			return ds;
		}

		/// <summary>Pozycje jednego słownika, według kodu.</summary>
		public static DataSet DajWszystkoDlaSlownika(DataSet ds, string kodSlownika)
		{
			baza.PolDajDS_DA("select KodSlownika, Kod, Nazwa, Oper, DataCzas from CRMSlowniki where KodSlownika=@0 order by Kod", "CRMSlowniki", ds, (object)kodSlownika ?? DBNull.Value, DbType.AnsiString, kodSlownika == null ? 1 : kodSlownika.Length);
			return ds;
		}
	}

	// ---------------------------------------------------------
	// Klasa CRMWykazSlownikow odpowiada za dostęp do tabeli CRMWykazSlownikow: nazwy
	// słowników pomocniczych, klucz: kod słownika.
	// ---------------------------------------------------------
	[InitDb]
	public class CRMWykazSlownikow
	{
		static private DostepBd baza;

		static public void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}

		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select KodSlownika, Nazwa, Oper, DataCzas from CRMWykazSlownikow order by KodSlownika", "CRMWykazSlownikow", ds);
			return ds;
		}
	}
}
