/*
 * Reads and inserts the rozrachunki layer assigned to an OkresO. It answers two questions by
 * joining the table with itself: whether any later OkresO has a different layer, and which OkresO
 * ends the unbroken run of the given one's layer. baza and upr are static and must be set before
 * use. The interface methods return fixed values without touching the database.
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
	/// Warstwa rozrachunków okresu obrachunkowego: okresy jednej warstwy mają wspólne konta rozrachunków; gdy po okresie
	/// jest okres innej warstwy, konta rozrachunków dekretów biorą się z konwersji (FKDekretyKonwersja)
	/// </summary>
	[InitDb]
	[InitUpr]
	public class FKOkresyWarstwyRoz : IKlasaDziedzinowa
	{
		public int okresO;
		public int warstwaRoz;
		public string oper;
		public DateTime? dataCzas;
		private static DostepBd baza;
		private static Uprawnienia upr;

		public static void SetBaza(DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		public static FKOkresyWarstwyRoz DajObiekt(int okresO)
		{
			DataTable dt = baza.PolDajDT_DA("select OkresO, WarstwaRoz, Oper, DataCzas from FKOkresyWarstwyRoz where OkresO = @0", okresO, DbType.Int32, 4);
			return dt.Rows.Count > 0 ? DataRow2FKOkresyWarstwyRoz(dt.Rows[0]) : null;
		}

		/// <summary>Warstwa okresu do tabeli "FKOkresyWarstwyRoz" zbioru danych</summary>
		public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
		{
			baza.PolDajDS_DA("select OkresO, WarstwaRoz, Oper, DataCzas from FKOkresyWarstwyRoz where OkresO = @0", "FKOkresyWarstwyRoz", ds, okresO, DbType.Int32, 4);
			return ds;
		}

		/// <summary>Czy po okresie jest okres innej warstwy rozrachunków</summary>
		public static bool CzyIstniejePozniejszaInnaWarstwaRow(int okresO)
		{
			// b is the row of the given OkresO, so with no such row the join is empty and the
			// result is false. Otherwise any later row with a different layer counts; for example,
			// 3:L1, 4:L1, 5:L2 gives true for 3.
			return baza.PolDajInt(@"select count(*) from FKOkresyWarstwyRoz w inner join FKOkresyWarstwyRoz b on b.OkresO = @0
where w.OkresO > @0 and w.WarstwaRoz <> b.WarstwaRoz", okresO, DbType.Int32, 4) > 0;
		}

		/// <summary>Ostatni okres warstwy rozrachunków okresu (przed pierwszym okresem innej warstwy); bez warstwy – sam okres</summary>
		public static FKOkresyWarstwyRoz DajOstatniOkresWarstwyRoz(int okresO)
		{
			// A candidate w shares b's layer and has no row of another layer between the given
			// OkresO (exclusive) and itself (inclusive); the descending order puts the end of the
			// run first. For 3:L1, 4:L1, 5:L2, 6:L1 and okresO 3, the candidates are 3 and 4 (6 is
			// cut off by 5), so 4 comes back.
			DataTable dt = baza.PolDajDT_DA(@"select w.OkresO, w.WarstwaRoz, w.Oper, w.DataCzas from FKOkresyWarstwyRoz w
inner join FKOkresyWarstwyRoz b on b.OkresO = @0 and b.WarstwaRoz = w.WarstwaRoz
where w.OkresO >= @0 and not exists (select 1 from FKOkresyWarstwyRoz i where i.OkresO > @0 and i.OkresO <= w.OkresO and i.WarstwaRoz <> b.WarstwaRoz)
order by w.OkresO desc", okresO, DbType.Int32, 4);
			// Without a row for okresO, the fallback object has only okresO set, with warstwaRoz
			// 0, oper null and no time.
			return dt.Rows.Count > 0 ? DataRow2FKOkresyWarstwyRoz(dt.Rows[0]) : new FKOkresyWarstwyRoz { okresO = okresO };
		}

		public Boolean Dopisz()
		{
			// WarstwaRoz comes from the field, while Oper is always upr.Login and DataCzas the
			// server's GetDate().
			baza.PolBezW("insert into FKOkresyWarstwyRoz(OkresO, WarstwaRoz, Oper, DataCzas) values (@0, @1, @2, GetDate())",
				okresO, DbType.Int32, 4, warstwaRoz, DbType.Int32, 4, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		public static FKOkresyWarstwyRoz DataRow2FKOkresyWarstwyRoz(DataRow dr)
		{
			// A column counts only when present and non-null; otherwise the field gets 0 or null.
			Func<string, bool> jest = k => dr.Table.Columns.Contains(k) && !dr.IsNull(k);
			return new FKOkresyWarstwyRoz
			{
				okresO = jest("OkresO") ? Convert.ToInt32(dr["OkresO"]) : 0,
				warstwaRoz = jest("WarstwaRoz") ? Convert.ToInt32(dr["WarstwaRoz"]) : 0,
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
