/*
 * Keeps the product name and unit of measure in several languages in CRMProduktyJez, one row per
 * group code, product code and language. The static baza and upr are shared across instances and
 * must be set through SetBaza and SetUprawnienia before any call. Lookups build an object with
 * DataRow2CRMProduktyJez. Dopisz, Modyfikuj and Usun take all values from the instance fields and
 * stamp the login and the server time.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMProduktyJez odpowiada za dostęp do tabeli CRMProduktyJez: nazwy i jednostki miary produktów w językach, klucz: KodGrupy, KodProduktu i Jezyk.
	// ---------------------------------------------------------
	[InitDb]
	[InitUpr]
	public partial class CRMProduktyJez
	{
		public string kodGrupy;
		public string kodProduktu;
		public string jezyk;
		public string nazwa;
		public string jednMiary;
		public string oper;
		public DateTime? dataCzas;
		static private DostepBd baza;
		static private Uprawnienia upr;

		static public void SetBaza(DostepBd baza1) { baza = baza1; }
		static public void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		/// <summary>
		/// Column list used by DajObiekt; it must keep every column that DataRow2CRMProduktyJez
		/// reads.
		/// </summary>
		const string Kolumny = "KodGrupy, KodProduktu, Jezyk, Nazwa, JednMiary, Oper, DataCzas";

		public static CRMProduktyJez DajObiekt(string kodGrupy, string kodProduktu, string jezyk)
		{
			// Each of the three keys goes as DBNull with size 1 when null, and otherwise as
			// AnsiString sized to its length, so a language code "EN" gives size 2.
			DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from CRMProduktyJez where KodGrupy=@0 and KodProduktu=@1 and Jezyk=@2", (object)kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length, (object)kodProduktu ?? DBNull.Value, DbType.AnsiString, kodProduktu == null ? 1 : kodProduktu.Length, (object)jezyk ?? DBNull.Value, DbType.AnsiString, jezyk == null ? 1 : jezyk.Length);
			// Only the first matching row is used, and the result is null when the triple has no
			// row.
			return dt.Rows.Count > 0 ? DataRow2CRMProduktyJez(dt.Rows[0]) : null;
		}

		public static bool CzyIstnieje(string kodGrupy, string kodProduktu, string jezyk)
		{
			// Binds the keys the same way as DajObiekt but only counts, so no row is mapped.
			return baza.PolDajInt("select count(*) from CRMProduktyJez where KodGrupy=@0 and KodProduktu=@1 and Jezyk=@2", (object)kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length, (object)kodProduktu ?? DBNull.Value, DbType.AnsiString, kodProduktu == null ? 1 : kodProduktu.Length, (object)jezyk ?? DBNull.Value, DbType.AnsiString, jezyk == null ? 1 : jezyk.Length) > 0;
		}

		public bool Dopisz()
		{
			// Six parameters map to @0 through @5 in column order, and DataCzas comes from
			// GetDate() on the server rather than from a parameter. No existence check is made
			// here, so callers choose between Dopisz and Modyfikuj, for instance with CzyIstnieje.
			baza.PolBezW("insert into CRMProduktyJez(KodGrupy, KodProduktu, Jezyk, Nazwa, JednMiary, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate())", (object)kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length, (object)kodProduktu ?? DBNull.Value, DbType.AnsiString, kodProduktu == null ? 1 : kodProduktu.Length, (object)jezyk ?? DBNull.Value, DbType.AnsiString, jezyk == null ? 1 : jezyk.Length, (object)nazwa ?? DBNull.Value, DbType.AnsiString, nazwa == null ? 1 : nazwa.Length, (object)jednMiary ?? DBNull.Value, DbType.AnsiString, jednMiary == null ? 1 : jednMiary.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		public bool Modyfikuj()
		{
			// Only Nazwa and JednMiary change; the three key values at @3 to @5 select the row and
			// stay the same.
			baza.PolBezW("update CRMProduktyJez set Nazwa=@0, JednMiary=@1, Oper=@2, DataCzas=GetDate() where KodGrupy=@3 and KodProduktu=@4 and Jezyk=@5", (object)nazwa ?? DBNull.Value, DbType.AnsiString, nazwa == null ? 1 : nazwa.Length, (object)jednMiary ?? DBNull.Value, DbType.AnsiString, jednMiary == null ? 1 : jednMiary.Length, upr.Login, DbType.AnsiString, upr.Login.Length, (object)kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length, (object)kodProduktu ?? DBNull.Value, DbType.AnsiString, kodProduktu == null ? 1 : kodProduktu.Length, (object)jezyk ?? DBNull.Value, DbType.AnsiString, jezyk == null ? 1 : jezyk.Length);
			return true;
		}

		public bool Usun()
		{
			// Removes one language version only; the product's other languages remain.
			baza.PolBezW("delete from CRMProduktyJez where KodGrupy=@0 and KodProduktu=@1 and Jezyk=@2", (object)kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length, (object)kodProduktu ?? DBNull.Value, DbType.AnsiString, kodProduktu == null ? 1 : kodProduktu.Length, (object)jezyk ?? DBNull.Value, DbType.AnsiString, jezyk == null ? 1 : jezyk.Length);
			return true;
		}

		public static CRMProduktyJez DataRow2CRMProduktyJez(DataRow dr)
		{
			CRMProduktyJez ent = new CRMProduktyJez();
			ent.kodGrupy = dr.IsNull("KodGrupy") ? null : dr["KodGrupy"].ToString();
			ent.kodProduktu = dr.IsNull("KodProduktu") ? null : dr["KodProduktu"].ToString();
			ent.jezyk = dr.IsNull("Jezyk") ? null : dr["Jezyk"].ToString();
			ent.nazwa = dr.IsNull("Nazwa") ? null : dr["Nazwa"].ToString();
			// A null name or unit stays null rather than becoming an empty string.
			ent.jednMiary = dr.IsNull("JednMiary") ? null : dr["JednMiary"].ToString();
			ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)Convert.ToDateTime(dr["DataCzas"]);
			return ent;
		}
	}
}
