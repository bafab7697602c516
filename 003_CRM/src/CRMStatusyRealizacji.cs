/*
 * Maintains the list of fulfilment statuses in CRMStatusyRealizacji, keyed by statusSymbol, each
 * with a name, a sort number and two flags. The static baza and upr must be set through SetBaza
 * and SetUprawnienia before use. Single statuses go through DajObiekt and
 * DataRow2CRMStatusyRealizacji, and the full list goes through DajWszystko into a DataSet. The
 * write methods bind every field as a parameter and stamp the login and the server time.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMStatusyRealizacji odpowiada za dostęp do tabeli CRMStatusyRealizacji: statusy realizacji zleceń, klucz: StatusSymbol.
	// ---------------------------------------------------------
	[InitDb]
	[InitUpr]
	public partial class CRMStatusyRealizacji
	{
		public string statusSymbol;
		public string nazwa;
		/// <summary>
		/// Sort position used by DajWszystko; it may be null.
		/// </summary>
		public int? lp;
		/// <summary>
		/// Nullable flags keep three states (true, false and not set), and each is stored as it is.
		/// </summary>
		public bool? czyMailPrzyStarcie;
		public bool? czyFaktura;
		public string oper;
		public DateTime? dataCzas;
		static private DostepBd baza;
		static private Uprawnienia upr;

		static public void SetBaza(DostepBd baza1) { baza = baza1; }
		static public void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		const string Kolumny = "StatusSymbol, Nazwa, Lp, CzyMailPrzyStarcie, CzyFaktura, Oper, DataCzas";

		public static CRMStatusyRealizacji DajObiekt(string statusSymbol)
		{
			DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from CRMStatusyRealizacji where StatusSymbol=@0", (object)statusSymbol ?? DBNull.Value, DbType.AnsiString, statusSymbol == null ? 1 : statusSymbol.Length);
			return dt.Rows.Count > 0 ? DataRow2CRMStatusyRealizacji(dt.Rows[0]) : null;
		}

		public static bool CzyIstnieje(string statusSymbol)
		{
			return baza.PolDajInt("select count(*) from CRMStatusyRealizacji where StatusSymbol=@0", (object)statusSymbol ?? DBNull.Value, DbType.AnsiString, statusSymbol == null ? 1 : statusSymbol.Length) > 0;
		}

		public bool Dopisz()
		{
			// Parameters @0 through @5 follow the column list; a null lp or flag goes as DBNull,
			// not as 0 or false.
			baza.PolBezW("insert into CRMStatusyRealizacji(StatusSymbol, Nazwa, Lp, CzyMailPrzyStarcie, CzyFaktura, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate())", (object)statusSymbol ?? DBNull.Value, DbType.AnsiString, statusSymbol == null ? 1 : statusSymbol.Length, (object)nazwa ?? DBNull.Value, DbType.AnsiString, nazwa == null ? 1 : nazwa.Length, (object)lp ?? DBNull.Value, DbType.Int32, 8, (object)czyMailPrzyStarcie ?? DBNull.Value, DbType.Boolean, 8, (object)czyFaktura ?? DBNull.Value, DbType.Boolean, 8, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		public bool Modyfikuj()
		{
			// All non-key columns are rewritten, so a field left null clears its stored value;
			// statusSymbol at @5 picks the row.
			baza.PolBezW("update CRMStatusyRealizacji set Nazwa=@0, Lp=@1, CzyMailPrzyStarcie=@2, CzyFaktura=@3, Oper=@4, DataCzas=GetDate() where StatusSymbol=@5", (object)nazwa ?? DBNull.Value, DbType.AnsiString, nazwa == null ? 1 : nazwa.Length, (object)lp ?? DBNull.Value, DbType.Int32, 8, (object)czyMailPrzyStarcie ?? DBNull.Value, DbType.Boolean, 8, (object)czyFaktura ?? DBNull.Value, DbType.Boolean, 8, upr.Login, DbType.AnsiString, upr.Login.Length, (object)statusSymbol ?? DBNull.Value, DbType.AnsiString, statusSymbol == null ? 1 : statusSymbol.Length);
			return true;
		}

		public bool Usun()
		{
			// Deletes by symbol alone, and returns true whether or not a row matched.
			baza.PolBezW("delete from CRMStatusyRealizacji where StatusSymbol=@0", (object)statusSymbol ?? DBNull.Value, DbType.AnsiString, statusSymbol == null ? 1 : statusSymbol.Length);
			return true;
		}

		public static CRMStatusyRealizacji DataRow2CRMStatusyRealizacji(DataRow dr)
		{
			CRMStatusyRealizacji ent = new CRMStatusyRealizacji();
			ent.statusSymbol = dr.IsNull("StatusSymbol") ? null : dr["StatusSymbol"].ToString();
			ent.nazwa = dr.IsNull("Nazwa") ? null : dr["Nazwa"].ToString();
			ent.lp = dr.IsNull("Lp") ? null : (int?)Convert.ToInt32(dr["Lp"]);
			// Convert.ToBoolean turns the stored bit into a bool, and NULL stays null, unlike the
			// plain bool in CRMProdukty.
			ent.czyMailPrzyStarcie = dr.IsNull("CzyMailPrzyStarcie") ? null : (bool?)Convert.ToBoolean(dr["CzyMailPrzyStarcie"]);
			ent.czyFaktura = dr.IsNull("CzyFaktura") ? null : (bool?)Convert.ToBoolean(dr["CzyFaktura"]);
			ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)Convert.ToDateTime(dr["DataCzas"]);
			return ent;
		}

		/// <summary>Wszystkie statusy (tabela "CRMStatusyRealizacji"), według Lp.</summary>
		public static DataSet DajWszystko(DataSet ds)
		{
			// Fills the table "CRMStatusyRealizacji" in the caller's DataSet, ordered by Lp and
			// then by symbol, so statuses with the same Lp come in symbol order. SQL Server sorts
			// a null Lp before all numbers.
			baza.PolDajDS_DA("select " + Kolumny + " from CRMStatusyRealizacji order by Lp, StatusSymbol", "CRMStatusyRealizacji", ds);
			return ds;
		}
	}
}
