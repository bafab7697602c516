/*
 * Reads and writes rows of CRMGrupyProduktow_XSlKth, each a percentage discount keyed by the three
 * strings sySlow, syKth and kodGrupy. All methods go through the static baza and upr, which every
 * instance shares, so SetBaza and SetUprawnienia must run before any call. Reads return an object
 * built by DataRow2CRMGrupyProduktow_XSlKth. Dopisz, Modyfikuj and Usun send the instance's own
 * fields as parameters and stamp Oper with upr.Login and DataCzas with the server clock.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMGrupyProduktow_XSlKth odpowiada za dostęp do tabeli CRMGrupyProduktow_XSlKth: upust kontrahenta na grupę produktów, klucz: SySlow, SyKth i KodGrupy.
	// ---------------------------------------------------------
	[InitDb]
	[InitUpr]
	public partial class CRMGrupyProduktow_XSlKth
	{
		public string sySlow;
		public string syKth;
		public string kodGrupy;
		public decimal? upustProcent;
		public string oper;
		public DateTime? dataCzas;
		static private DostepBd baza;
		static private Uprawnienia upr;

		static public void SetBaza(DostepBd baza1) { baza = baza1; }
		static public void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		/// <summary>
		/// Shared select list; DataRow2CRMGrupyProduktow_XSlKth reads these column names, and
		/// DataRow.IsNull throws on a column that is not in the row, so every name here must stay.
		/// </summary>
		const string Kolumny = "SySlow, SyKth, KodGrupy, UpustProcent, Oper, DataCzas";

		public static CRMGrupyProduktow_XSlKth DajObiekt(string sySlow, string syKth, string kodGrupy)
		{
			// Arguments follow the SQL as value, DbType, size triples for @0, @1, @2. A null key
			// goes as DBNull with size 1; otherwise the size is the string length, so "AB" gives
			// 2.
			DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from CRMGrupyProduktow_XSlKth where SySlow=@0 and SyKth=@1 and KodGrupy=@2", (object)sySlow ?? DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, (object)syKth ?? DBNull.Value, DbType.AnsiString, syKth == null ? 1 : syKth.Length, (object)kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length);
			// Only the first row is used, and no match gives null rather than an exception.
			return dt.Rows.Count > 0 ? DataRow2CRMGrupyProduktow_XSlKth(dt.Rows[0]) : null;
		}

		public static bool CzyIstnieje(string sySlow, string syKth, string kodGrupy)
		{
			return baza.PolDajInt("select count(*) from CRMGrupyProduktow_XSlKth where SySlow=@0 and SyKth=@1 and KodGrupy=@2", (object)sySlow ?? DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, (object)syKth ?? DBNull.Value, DbType.AnsiString, syKth == null ? 1 : syKth.Length, (object)kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length) > 0;
		}

		public bool Dopisz()
		{
			// The key and discount come from the fields, Oper from upr.Login (its Length is read,
			// so it must be non-null) and DataCzas from GetDate() on the server; the oper and
			// dataCzas fields are not sent.
			baza.PolBezW("insert into CRMGrupyProduktow_XSlKth(SySlow, SyKth, KodGrupy, UpustProcent, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate())", (object)sySlow ?? DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, (object)syKth ?? DBNull.Value, DbType.AnsiString, syKth == null ? 1 : syKth.Length, (object)kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length, (object)upustProcent ?? DBNull.Value, DbType.Decimal, 8, upr.Login, DbType.AnsiString, upr.Login.Length);
			// True whenever PolBezW returns; it says nothing about how many rows were written.
			return true;
		}

		public bool Modyfikuj()
		{
			// The set values come first and the key last: @0 is the discount, @1 the login and @2
			// to @4 are sySlow, syKth and kodGrupy. The key is never changed here, so moving a
			// discount to another key needs Usun and then Dopisz.
			baza.PolBezW("update CRMGrupyProduktow_XSlKth set UpustProcent=@0, Oper=@1, DataCzas=GetDate() where SySlow=@2 and SyKth=@3 and KodGrupy=@4", (object)upustProcent ?? DBNull.Value, DbType.Decimal, 8, upr.Login, DbType.AnsiString, upr.Login.Length, (object)sySlow ?? DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, (object)syKth ?? DBNull.Value, DbType.AnsiString, syKth == null ? 1 : syKth.Length, (object)kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length);
			return true;
		}

		public bool Usun()
		{
			baza.PolBezW("delete from CRMGrupyProduktow_XSlKth where SySlow=@0 and SyKth=@1 and KodGrupy=@2", (object)sySlow ?? DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, (object)syKth ?? DBNull.Value, DbType.AnsiString, syKth == null ? 1 : syKth.Length, (object)kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length);
			return true;
		}

		public static CRMGrupyProduktow_XSlKth DataRow2CRMGrupyProduktow_XSlKth(DataRow dr)
		{
			CRMGrupyProduktow_XSlKth ent = new CRMGrupyProduktow_XSlKth();
			ent.sySlow = dr.IsNull("SySlow") ? null : dr["SySlow"].ToString();
			ent.syKth = dr.IsNull("SyKth") ? null : dr["SyKth"].ToString();
			ent.kodGrupy = dr.IsNull("KodGrupy") ? null : dr["KodGrupy"].ToString();
			// Convert.ToDecimal accepts whatever numeric type the provider returns, and a NULL
			// discount stays null instead of becoming 0.
			ent.upustProcent = dr.IsNull("UpustProcent") ? null : (decimal?)Convert.ToDecimal(dr["UpustProcent"]);
			ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)Convert.ToDateTime(dr["DataCzas"]);
			return ent;
		}
	}
}
