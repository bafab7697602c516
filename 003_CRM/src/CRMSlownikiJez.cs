/*
 * Holds translations of entries in auxiliary dictionaries as rows of CRMSlownikiJez, keyed by
 * dictionary code, entry code and language, each with a name. All calls use the static baza and
 * upr, which SetBaza and SetUprawnienia must set first. Reads pass through DataRow2CRMSlownikiJez.
 * Writes send the instance's fields and stamp Oper with the login and DataCzas with the server
 * time.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMSlownikiJez odpowiada za dostęp do tabeli CRMSlownikiJez: nazwy pozycji słowników pomocniczych w językach, klucz: KodSlownika, Kod i Jezyk.
	// ---------------------------------------------------------
	[InitDb]
	[InitUpr]
	public partial class CRMSlownikiJez
	{
		public string kodSlownika;
		public string kod;
		public string jezyk;
		public string nazwa;
		public string oper;
		public DateTime? dataCzas;
		static private DostepBd baza;
		static private Uprawnienia upr;

		static public void SetBaza(DostepBd baza1) { baza = baza1; }
		static public void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		/// <summary>
		/// Must stay in step with the columns DataRow2CRMSlownikiJez reads, because a missing one
		/// makes IsNull throw.
		/// </summary>
		const string Kolumny = "KodSlownika, Kod, Jezyk, Nazwa, Oper, DataCzas";

		public static CRMSlownikiJez DajObiekt(string kodSlownika, string kod, string jezyk)
		{
			// The three keys bind to @0, @1 and @2 in that order; passing kod and kodSlownika in
			// swapped positions finds a different row or none.
			DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from CRMSlownikiJez where KodSlownika=@0 and Kod=@1 and Jezyk=@2", (object)kodSlownika ?? DBNull.Value, DbType.AnsiString, kodSlownika == null ? 1 : kodSlownika.Length, (object)kod ?? DBNull.Value, DbType.AnsiString, kod == null ? 1 : kod.Length, (object)jezyk ?? DBNull.Value, DbType.AnsiString, jezyk == null ? 1 : jezyk.Length);
			return dt.Rows.Count > 0 ? DataRow2CRMSlownikiJez(dt.Rows[0]) : null;
		}

		public static bool CzyIstnieje(string kodSlownika, string kod, string jezyk)
		{
			// True for any count above zero, so it can serve as a check before Dopisz.
			return baza.PolDajInt("select count(*) from CRMSlownikiJez where KodSlownika=@0 and Kod=@1 and Jezyk=@2", (object)kodSlownika ?? DBNull.Value, DbType.AnsiString, kodSlownika == null ? 1 : kodSlownika.Length, (object)kod ?? DBNull.Value, DbType.AnsiString, kod == null ? 1 : kod.Length, (object)jezyk ?? DBNull.Value, DbType.AnsiString, jezyk == null ? 1 : jezyk.Length) > 0;
		}

		public bool Dopisz()
		{
			// Five triples fill @0 through @4. Oper is upr.Login, whose Length is read, so a null
			// login throws before any SQL runs.
			baza.PolBezW("insert into CRMSlownikiJez(KodSlownika, Kod, Jezyk, Nazwa, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate())", (object)kodSlownika ?? DBNull.Value, DbType.AnsiString, kodSlownika == null ? 1 : kodSlownika.Length, (object)kod ?? DBNull.Value, DbType.AnsiString, kod == null ? 1 : kod.Length, (object)jezyk ?? DBNull.Value, DbType.AnsiString, jezyk == null ? 1 : jezyk.Length, (object)nazwa ?? DBNull.Value, DbType.AnsiString, nazwa == null ? 1 : nazwa.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		public bool Modyfikuj()
		{
			// Only Nazwa, Oper and DataCzas change; the key triple at @2 to @4 stays fixed.
			baza.PolBezW("update CRMSlownikiJez set Nazwa=@0, Oper=@1, DataCzas=GetDate() where KodSlownika=@2 and Kod=@3 and Jezyk=@4", (object)nazwa ?? DBNull.Value, DbType.AnsiString, nazwa == null ? 1 : nazwa.Length, upr.Login, DbType.AnsiString, upr.Login.Length, (object)kodSlownika ?? DBNull.Value, DbType.AnsiString, kodSlownika == null ? 1 : kodSlownika.Length, (object)kod ?? DBNull.Value, DbType.AnsiString, kod == null ? 1 : kod.Length, (object)jezyk ?? DBNull.Value, DbType.AnsiString, jezyk == null ? 1 : jezyk.Length);
			return true;
		}

		public bool Usun()
		{
			// Deletes the translation for this one language; the entry in other languages stays.
			baza.PolBezW("delete from CRMSlownikiJez where KodSlownika=@0 and Kod=@1 and Jezyk=@2", (object)kodSlownika ?? DBNull.Value, DbType.AnsiString, kodSlownika == null ? 1 : kodSlownika.Length, (object)kod ?? DBNull.Value, DbType.AnsiString, kod == null ? 1 : kod.Length, (object)jezyk ?? DBNull.Value, DbType.AnsiString, jezyk == null ? 1 : jezyk.Length);
			return true;
		}

		public static CRMSlownikiJez DataRow2CRMSlownikiJez(DataRow dr)
		{
			CRMSlownikiJez ent = new CRMSlownikiJez();
			ent.kodSlownika = dr.IsNull("KodSlownika") ? null : dr["KodSlownika"].ToString();
			ent.kod = dr.IsNull("Kod") ? null : dr["Kod"].ToString();
			ent.jezyk = dr.IsNull("Jezyk") ? null : dr["Jezyk"].ToString();
			ent.nazwa = dr.IsNull("Nazwa") ? null : dr["Nazwa"].ToString();
			ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			// DataCzas holds the value GetDate() stored at the last write, converted to DateTime?.
			ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)Convert.ToDateTime(dr["DataCzas"]);
			return ent;
		}
	}
}
