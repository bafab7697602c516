/*
 * Maps rows of CRMZlecPozDodatki to and from CRMZlecPozDodatki objects. Each row is an add-on of
 * an order line, keyed by NrZlec, Lp and NrKol. Like the line class, it needs SetBaza and
 * SetUprawnienia before use: all SQL goes through the static baza, and inserts and updates write
 * upr.Login into Oper and the server date into DataCzas. Single-row reads, the existence check,
 * update and delete all filter on the full three-part key, while DajWszystkoDlaNrZlec returns
 * every add-on of an order. DataRow2CRMZlecPozDodatki converts any fetched row and tolerates
 * tables that lack the two dictionary columns.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMZlecPozDodatki odpowiada za dostęp do tabeli CRMZlecPozDodatki: dodatki (dopłaty, rabaty procentowe) pozycji zleceń, klucz: NrZlec, Lp i NrKol.
	// ---------------------------------------------------------
	[InitDb]
	[InitUpr]
	public partial class CRMZlecPozDodatki
	{
		public string nrZlec;
		public int? lp;
		public int? nrKol;
		public string pozycja;
		public decimal? ilosc;
		public decimal? cenaProcent;
		public int? okresOVat;
		public string pozVat;
		public string kodSlownika;
		public string kodWgSlow;
		public string oper;
		public DateTime? dataCzas;
		static private DostepBd baza;
		static private Uprawnienia upr;

		static public void SetBaza(DostepBd baza1) { baza = baza1; }
		static public void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		/// <summary>
		/// KodSlownika and KodWgSlow sit at the end of the list, and the insert and update also
		/// keep them last.
		/// </summary>
		const string Kolumny = "NrZlec, Lp, NrKol, Pozycja, Ilosc, CenaProcent, OkresOVat, PozVat, Oper, DataCzas, KodSlownika, KodWgSlow";

		public static CRMZlecPozDodatki DajObiekt(string nrZlec, int? lp, int? nrKol)
		{
			// The three key parts are sent as groups of value, DbType and length, in the same
			// order as @0, @1 and @2.
			DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from CRMZlecPozDodatki where NrZlec=@0 and Lp=@1 and NrKol=@2", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)lp ?? DBNull.Value, DbType.Int32, 8, (object)nrKol ?? DBNull.Value, DbType.Int32, 8);
			// Returns the first matching row, or null when the key is not found.
			return dt.Rows.Count > 0 ? DataRow2CRMZlecPozDodatki(dt.Rows[0]) : null;
		}

		public static bool CzyIstnieje(string nrZlec, int? lp, int? nrKol)
		{
			// A count greater than zero means the three-part key is already taken.
			return baza.PolDajInt("select count(*) from CRMZlecPozDodatki where NrZlec=@0 and Lp=@1 and NrKol=@2", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)lp ?? DBNull.Value, DbType.Int32, 8, (object)nrKol ?? DBNull.Value, DbType.Int32, 8) > 0;
		}

		public bool Dopisz()
		{
			// @8 is upr.Login and GetDate() sits between @8 and @9, so the two dictionary codes
			// bind to @9 and @10 even though they follow DataCzas in the column list.
			baza.PolBezW("insert into CRMZlecPozDodatki(NrZlec, Lp, NrKol, Pozycja, Ilosc, CenaProcent, OkresOVat, PozVat, Oper, DataCzas, KodSlownika, KodWgSlow) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, GetDate(), @9, @10)", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)lp ?? DBNull.Value, DbType.Int32, 8, (object)nrKol ?? DBNull.Value, DbType.Int32, 8, (object)pozycja ?? DBNull.Value, DbType.AnsiString, pozycja == null ? 1 : pozycja.Length, (object)ilosc ?? DBNull.Value, DbType.Decimal, 8, (object)cenaProcent ?? DBNull.Value, DbType.Decimal, 8, (object)okresOVat ?? DBNull.Value, DbType.Int32, 8, (object)pozVat ?? DBNull.Value, DbType.AnsiString, pozVat == null ? 1 : pozVat.Length, upr.Login, DbType.AnsiString, upr.Login.Length, (object)kodSlownika ?? DBNull.Value, DbType.AnsiString, kodSlownika == null ? 1 : kodSlownika.Length, (object)kodWgSlow ?? DBNull.Value, DbType.AnsiString, kodWgSlow == null ? 1 : kodWgSlow.Length);
			return true;
		}

		public bool Modyfikuj()
		{
			// Placeholders are numbered by argument position, not by their order in the text. @5
			// is the login, the key is @6 to @8, and the dictionary codes at the end of the
			// argument list are @9 and @10. Any new argument must keep this numbering aligned.
			baza.PolBezW("update CRMZlecPozDodatki set Pozycja=@0, Ilosc=@1, CenaProcent=@2, OkresOVat=@3, PozVat=@4, Oper=@5, DataCzas=GetDate(), KodSlownika=@9, KodWgSlow=@10 where NrZlec=@6 and Lp=@7 and NrKol=@8", (object)pozycja ?? DBNull.Value, DbType.AnsiString, pozycja == null ? 1 : pozycja.Length, (object)ilosc ?? DBNull.Value, DbType.Decimal, 8, (object)cenaProcent ?? DBNull.Value, DbType.Decimal, 8, (object)okresOVat ?? DBNull.Value, DbType.Int32, 8, (object)pozVat ?? DBNull.Value, DbType.AnsiString, pozVat == null ? 1 : pozVat.Length, upr.Login, DbType.AnsiString, upr.Login.Length, (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)lp ?? DBNull.Value, DbType.Int32, 8, (object)nrKol ?? DBNull.Value, DbType.Int32, 8, (object)kodSlownika ?? DBNull.Value, DbType.AnsiString, kodSlownika == null ? 1 : kodSlownika.Length, (object)kodWgSlow ?? DBNull.Value, DbType.AnsiString, kodWgSlow == null ? 1 : kodWgSlow.Length);
			// Returns true whenever PolBezW returns; nothing here reports how many rows changed.
			return true;
		}

		public bool Usun()
		{
			// Removes the one add-on identified by order, line and column number.
			baza.PolBezW("delete from CRMZlecPozDodatki where NrZlec=@0 and Lp=@1 and NrKol=@2", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)lp ?? DBNull.Value, DbType.Int32, 8, (object)nrKol ?? DBNull.Value, DbType.Int32, 8);
			return true;
		}

		/// <summary>Dodatki wszystkich pozycji zlecenia, po Lp i NrKol (tabela dt przestaje być potrzebna: zwracana jest nowa).</summary>
		public static DataTable DajWszystkoDlaNrZlec(string nrZlec, DataTable dt)
		{
			// Runs a fresh query on every call and returns its table, sorted by Lp and then NrKol.
			return baza.PolDajDT_DA("select " + Kolumny + " from CRMZlecPozDodatki where NrZlec=@0 order by Lp, NrKol", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length);
		}

		public static CRMZlecPozDodatki DataRow2CRMZlecPozDodatki(DataRow dr)
		{
			// The ten base columns must be present in the row's table, or IsNull throws.
			CRMZlecPozDodatki ent = new CRMZlecPozDodatki();
			ent.nrZlec = dr.IsNull("NrZlec") ? null : dr["NrZlec"].ToString();
			ent.lp = dr.IsNull("Lp") ? null : (int?)Convert.ToInt32(dr["Lp"]);
			ent.nrKol = dr.IsNull("NrKol") ? null : (int?)Convert.ToInt32(dr["NrKol"]);
			ent.pozycja = dr.IsNull("Pozycja") ? null : dr["Pozycja"].ToString();
			ent.ilosc = dr.IsNull("Ilosc") ? null : (decimal?)Convert.ToDecimal(dr["Ilosc"]);
			ent.cenaProcent = dr.IsNull("CenaProcent") ? null : (decimal?)Convert.ToDecimal(dr["CenaProcent"]);
			ent.okresOVat = dr.IsNull("OkresOVat") ? null : (int?)Convert.ToInt32(dr["OkresOVat"]);
			ent.pozVat = dr.IsNull("PozVat") ? null : dr["PozVat"].ToString();
			ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)Convert.ToDateTime(dr["DataCzas"]);
			// Columns.Contains is checked first for the two dictionary codes, so a row from a
			// table without them yields null instead of an exception.
			ent.kodSlownika = dr.Table.Columns.Contains("KodSlownika") && !dr.IsNull("KodSlownika") ? dr["KodSlownika"].ToString() : null;
			ent.kodWgSlow = dr.Table.Columns.Contains("KodWgSlow") && !dr.IsNull("KodWgSlow") ? dr["KodWgSlow"].ToString() : null;
			return ent;
		}
	}
}
