/*
 * Reads products from CRMProdukty, keyed by group code and product code. It has no write methods
 * and needs only baza, set through SetBaza. DajWszystko loads every product into a DataSet table
 * with a two-column primary key, DajObiekt fetches one product as an object through
 * DataRow2CRMProdukty, and CzyIstnieje checks a whole group.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMProdukty odpowiada za dostęp do tabeli CRMProdukty (produkty grup
	// produktów), klucz: kod grupy i kod produktu.
	// ---------------------------------------------------------
	[InitDb]
	public class CRMProdukty
	{
		public string kodGrupy;
		public string kodProduktu;
		public string nazwa;
		public string jednMiary;
		public int? okresOVat;
		public string pozVat;
		public bool wyliczCene;
		public string oper;
		public DateTime? dataCzas;
		static private DostepBd baza;

		static public void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}

		// ------------------------------
		public static DataSet DajWszystko(DataSet ds)
		{
			// Also selects NzPozVat and SWW, which DataRow2CRMProdukty does not map, so only
			// DataSet users see them.
			baza.PolDajDS_DA("select KodGrupy, KodProduktu, Nazwa, JednMiary, OkresOVat, PozVat, NzPozVat, SWW, WyliczCene, Oper, DataCzas from CRMProdukty order by KodGrupy, KodProduktu", "CRMProdukty", ds);
			// The key lets callers use Rows.Find with a pair of group and product codes. ADO.NET
			// throws while setting it if the two columns hold a duplicate pair or a null.
			ds.Tables["CRMProdukty"].PrimaryKey = new DataColumn[] { ds.Tables["CRMProdukty"].Columns["KodGrupy"], ds.Tables["CRMProdukty"].Columns["KodProduktu"] };
			return ds;
		}

		// ------------------------------
		public static CRMProdukty DajObiekt(string kodGrupy, string kodProduktu)
		{
			DataTable dt = baza.PolDajDT_DA("select KodGrupy, KodProduktu, Nazwa, JednMiary, OkresOVat, PozVat, WyliczCene, Oper, DataCzas from CRMProdukty where KodGrupy=@0 and KodProduktu=@1", (object)kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length, (object)kodProduktu ?? DBNull.Value, DbType.AnsiString, kodProduktu == null ? 1 : kodProduktu.Length);
			return dt.Rows.Count > 0 ? DataRow2CRMProdukty(dt.Rows[0]) : null;
		}

		// ------------------------------
		/// <summary>Czy grupa produktów ma choć jeden produkt.</summary>
		public static bool CzyIstnieje(string kodGrupy)
		{
			// Filters on kodGrupy alone, so true means the group has at least one product,
			// whatever its product code.
			return baza.PolDajInt("select count(*) from CRMProdukty where KodGrupy=@0", (object)kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length) > 0;
		}

		// ---------------------------------------------------------------
		public static CRMProdukty DataRow2CRMProdukty(DataRow dr)
		{
			CRMProdukty ent = new CRMProdukty();
			ent.kodGrupy = dr.IsNull("KodGrupy") ? null : dr["KodGrupy"].ToString();
			ent.kodProduktu = dr.IsNull("KodProduktu") ? null : dr["KodProduktu"].ToString();
			ent.nazwa = dr.IsNull("Nazwa") ? null : dr["Nazwa"].ToString();
			ent.jednMiary = dr.IsNull("JednMiary") ? null : dr["JednMiary"].ToString();
			// int? keeps a NULL period as null instead of 0.
			ent.okresOVat = dr.IsNull("OkresOVat") ? null : (int?)Convert.ToInt32(dr["OkresOVat"]);
			ent.pozVat = dr.IsNull("PozVat") ? null : dr["PozVat"].ToString();
			// A NULL flag reads as false, because the plain bool has no null state.
			ent.wyliczCene = !dr.IsNull("WyliczCene") && Convert.ToBoolean(dr["WyliczCene"]);
			ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)Convert.ToDateTime(dr["DataCzas"]);
			return ent;
		}
	}
}
