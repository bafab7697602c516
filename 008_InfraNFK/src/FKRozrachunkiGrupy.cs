/*
 * Reads and inserts the settlement groups of one period in table FKRozrachunkiGrupy, where a row
 * is keyed by period and group number. Every query goes through the static DostepBd set by
 * SetBaza. Dopisz also reads the operator login from the Uprawnienia set by SetUprawnienia, so
 * both setters must run before any other call. Rows come back either as a whole table filled into
 * the caller's DataSet or as one object built by DataRow2FKRozrachunkiGrupy, which DajObiekt also
 * uses.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.NFK
{
	/// <summary>
	/// Grupa rozliczeniowa kont rozrachunkowych okresu: wspólne dla kont grupy (reguł FKRozrachunkiCechy z GrupaRoz)
	/// algorytm i metoda rozliczania oraz automatyczne rozliczanie
	/// </summary>
	[InitDb]
	[InitUpr]
	public class FKRozrachunkiGrupy : IKlasaDziedzinowa
	{
		public int? okresO;
		public int? grupaRoz;
		public string nzGrupy;
		public string algRoz;
		public string metRoz;
		public bool? autoRoz;
		public string autoRozJak;
		public string operZaloz;
		public DateTime? dataCzasZaloz;
		public string oper;
		public DateTime? dataCzas;
		private static DostepBd baza;
		private static Uprawnienia upr;

		public static void SetBaza(DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		const string kolumny = "OkresO, GrupaRoz, NzGrupy, AlgRoz, MetRoz, AutoRoz, AutoRozJak, OperZaloz, DataCzasZaloz, Oper, DataCzas";

		/// <summary>Grupy okresu do tabeli "FKRozrachunkiGrupy" zbioru danych</summary>
		public static DataSet DajWszystko(int okresO, DataSet ds)
		{
			// The period is sent as Int16 with size 2, so a value outside the Int16 range cannot
			// be used as a filter.
			baza.PolDajDS_DA("select " + kolumny + " from FKRozrachunkiGrupy where OkresO = @0", "FKRozrachunkiGrupy", ds, okresO, DbType.Int16, 2);
			return ds;
		}

		public static FKRozrachunkiGrupy DajObiekt(int okresO, int grupaRoz)
		{
			DataTable dt = baza.PolDajDT_DA("select " + kolumny + " from FKRozrachunkiGrupy where OkresO = @0 and GrupaRoz = @1", okresO, DbType.Int16, 2, grupaRoz, DbType.Int16, 2);
			// When no row matches the key, the method returns null and does not throw.
			return dt.Rows.Count > 0 ? DataRow2FKRozrachunkiGrupy(dt.Rows[0]) : null;
		}

		public Boolean Dopisz()
		{
			// Parameters go as value, DbType, size triples. A null string becomes DBNull with size
			// 1, and Math.Max keeps an empty string at size 1 too. A null autoRoz is stored as
			// false. OperZaloz falls back to the current login and DataCzasZaloz to the local
			// clock. Oper (@9) is always the current login, and DataCzas is always the server's
			// GetDate().
			baza.PolBezW("insert into FKRozrachunkiGrupy(" + kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, GetDate())",
				okresO, DbType.Int16, 2, grupaRoz, DbType.Int16, 2, nzGrupy ?? (object)DBNull.Value, DbType.AnsiString, nzGrupy == null ? 1 : Math.Max(nzGrupy.Length, 1),
				algRoz ?? (object)DBNull.Value, DbType.AnsiString, algRoz == null ? 1 : Math.Max(algRoz.Length, 1), metRoz ?? (object)DBNull.Value, DbType.AnsiString, metRoz == null ? 1 : Math.Max(metRoz.Length, 1),
				autoRoz ?? false, DbType.Boolean, 1, autoRozJak ?? (object)DBNull.Value, DbType.AnsiString, autoRozJak == null ? 1 : Math.Max(autoRozJak.Length, 1),
				operZaloz ?? upr.Login, DbType.AnsiString, (operZaloz ?? upr.Login).Length, dataCzasZaloz ?? DateTime.Now, DbType.DateTime, 4, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		public static FKRozrachunkiGrupy DataRow2FKRozrachunkiGrupy(DataRow dr)
		{
			// jest lets a row from a narrower select, or a row with NULLs, map without errors: a
			// missing or NULL column leaves its field null.
			Func<string, bool> jest = k => dr.Table.Columns.Contains(k) && !dr.IsNull(k);
			return new FKRozrachunkiGrupy
			{
				okresO = jest("OkresO") ? Convert.ToInt32(dr["OkresO"]) : (int?)null,
				grupaRoz = jest("GrupaRoz") ? Convert.ToInt32(dr["GrupaRoz"]) : (int?)null,
				nzGrupy = jest("NzGrupy") ? dr["NzGrupy"].ToString() : null,
				algRoz = jest("AlgRoz") ? dr["AlgRoz"].ToString() : null,
				metRoz = jest("MetRoz") ? dr["MetRoz"].ToString() : null,
				autoRoz = jest("AutoRoz") ? Convert.ToBoolean(dr["AutoRoz"]) : (bool?)null,
				autoRozJak = jest("AutoRozJak") ? dr["AutoRozJak"].ToString() : null,
				operZaloz = jest("OperZaloz") ? dr["OperZaloz"].ToString() : null,
				dataCzasZaloz = jest("DataCzasZaloz") ? Convert.ToDateTime(dr["DataCzasZaloz"]) : (DateTime?)null,
				oper = jest("Oper") ? dr["Oper"].ToString() : null,
				dataCzas = jest("DataCzas") ? Convert.ToDateTime(dr["DataCzas"]) : (DateTime?)null
			};
		}

		#region I_Metody
		public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
		{
			return null;
		}
		public bool I_SprawdzPoprawnosc(string klucz)
		{
			return false;
		}
		public string I_PobierzOpis(string klucz)
		{
			return "";
		}
		public string I_DajKlucz()
		{
			return "";
		}
		#endregion
	}
}
