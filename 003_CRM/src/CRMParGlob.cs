/*
 * Stores CRM module parameters as rows of CRMParGlob keyed by syParam, each with a name and a
 * string value. The static baza and upr serve all calls and must be set by SetBaza and
 * SetUprawnienia before use. DajObiekt and DataRow2CRMParGlob turn one row into an object.
 * DajWartoscString builds on DajObiekt to give callers a plain string that needs no null check.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMParGlob odpowiada za dostęp do tabeli CRMParGlob: parametry modułu CRM, klucz: SyParam.
	// ---------------------------------------------------------
	[InitDb]
	[InitUpr]
	public partial class CRMParGlob
	{
		public string syParam;
		public string naParam;
		public string wartoscParam;
		public string oper;
		public DateTime? dataCzas;
		static private DostepBd baza;
		static private Uprawnienia upr;

		static public void SetBaza(DostepBd baza1) { baza = baza1; }
		static public void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		const string Kolumny = "SyParam, NaParam, WartoscParam, Oper, DataCzas";

		public static CRMParGlob DajObiekt(string syParam)
		{
			DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from CRMParGlob where SyParam=@0", (object)syParam ?? DBNull.Value, DbType.AnsiString, syParam == null ? 1 : syParam.Length);
			return dt.Rows.Count > 0 ? DataRow2CRMParGlob(dt.Rows[0]) : null;
		}

		public static bool CzyIstnieje(string syParam)
		{
			// count(*) > 0, so the answer is true for one or more matching rows.
			return baza.PolDajInt("select count(*) from CRMParGlob where SyParam=@0", (object)syParam ?? DBNull.Value, DbType.AnsiString, syParam == null ? 1 : syParam.Length) > 0;
		}

		public bool Dopisz()
		{
			// Every value is stored as a string, so a caller that reads wartoscParam must parse
			// its own format.
			baza.PolBezW("insert into CRMParGlob(SyParam, NaParam, WartoscParam, Oper, DataCzas) values (@0, @1, @2, @3, GetDate())", (object)syParam ?? DBNull.Value, DbType.AnsiString, syParam == null ? 1 : syParam.Length, (object)naParam ?? DBNull.Value, DbType.AnsiString, naParam == null ? 1 : naParam.Length, (object)wartoscParam ?? DBNull.Value, DbType.AnsiString, wartoscParam == null ? 1 : wartoscParam.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		public bool Modyfikuj()
		{
			// The key goes last as @3. NaParam and WartoscParam are always overwritten, so a null
			// field writes NULL.
			baza.PolBezW("update CRMParGlob set NaParam=@0, WartoscParam=@1, Oper=@2, DataCzas=GetDate() where SyParam=@3", (object)naParam ?? DBNull.Value, DbType.AnsiString, naParam == null ? 1 : naParam.Length, (object)wartoscParam ?? DBNull.Value, DbType.AnsiString, wartoscParam == null ? 1 : wartoscParam.Length, upr.Login, DbType.AnsiString, upr.Login.Length, (object)syParam ?? DBNull.Value, DbType.AnsiString, syParam == null ? 1 : syParam.Length);
			return true;
		}

		public bool Usun()
		{
			baza.PolBezW("delete from CRMParGlob where SyParam=@0", (object)syParam ?? DBNull.Value, DbType.AnsiString, syParam == null ? 1 : syParam.Length);
			return true;
		}

		public static CRMParGlob DataRow2CRMParGlob(DataRow dr)
		{
			CRMParGlob ent = new CRMParGlob();
			ent.syParam = dr.IsNull("SyParam") ? null : dr["SyParam"].ToString();
			ent.naParam = dr.IsNull("NaParam") ? null : dr["NaParam"].ToString();
			ent.wartoscParam = dr.IsNull("WartoscParam") ? null : dr["WartoscParam"].ToString();
			ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)Convert.ToDateTime(dr["DataCzas"]);
			return ent;
		}

		/// <summary>Wartość parametru; "" gdy parametru nie ma.</summary>
		public static string DajWartoscString(string syParam)
		{
			// One database round trip per call with no caching, so a value changed elsewhere shows
			// at the next call.
			CRMParGlob par = DajObiekt(syParam);
			// A missing row and a NULL value both give "", so the caller cannot tell them apart:
			// an absent key and a stored NULL each return "".
			return par == null || par.wartoscParam == null ? "" : par.wartoscParam;
		}
	}
}
