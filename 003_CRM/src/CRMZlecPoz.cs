/*
 * Maps rows of the CRMZlecPoz table, keyed by order number and Lp, to and from CRMZlecPoz objects,
 * and fills print markers for one line. SetBaza and SetUprawnienia must run first, because every
 * query goes through the shared baza and every write stamps Oper with upr.Login. The server's
 * GetDate() always sets the date column. DajObiekt, CzyIstnieje, Modyfikuj and Usun all find the
 * row by NrZlec and Lp, and DataRow2CRMZlecPoz turns a fetched row back into an object.
 * ZnacznikiWord reads the product, its translated name and the entered parameter values to build
 * the markers for a document.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMZlecPoz odpowiada za dostęp do tabeli CRMZlecPoz: pozycje (produkty) zleceń, klucz: NrZlec i Lp.
	// ---------------------------------------------------------
	[InitDb]
	[InitUpr]
	public partial class CRMZlecPoz
	{
		/// <summary>
		/// nrZlec and lp together form the key that every lookup, update and delete filters on.
		/// </summary>
		public string nrZlec;
		public int? lp;
		public string kodGrupyProduktow;
		public string kodProduktu;
		public decimal? ilosc;
		public decimal? cena;
		public bool? czyCenaBrutto;
		public int? okresOVat;
		public string pozVat;
		public string uwagi;
		public string oper;
		public DateTime? dataCzas;
		/// <summary>
		/// Shared by all instances and set once through SetBaza.
		/// </summary>
		static private DostepBd baza;
		static private Uprawnienia upr;

		static public void SetBaza(DostepBd baza1) { baza = baza1; }
		static public void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		/// <summary>
		/// DajObiekt and DajWszystko share this column list, so DataRow2CRMZlecPoz can read every
		/// column from the rows either of them returns.
		/// </summary>
		const string Kolumny = "NrZlec, Lp, KodGrupyProduktow, KodProduktu, Ilosc, Cena, CzyCenaBrutto, OkresOVat, PozVat, Uwagi, Oper, DataCzas";

		public static CRMZlecPoz DajObiekt(string nrZlec, int? lp)
		{
			// The arguments follow the SQL in groups of three. Each group is a value (null becomes
			// DBNull.Value), a DbType and a length: the text length for strings (1 when null) and
			// 8 for other types. @0 and @1 take the groups in order.
			DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from CRMZlecPoz where NrZlec=@0 and Lp=@1", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)lp ?? DBNull.Value, DbType.Int32, 8);
			// Only the first row is used, and no matching row gives null rather than an exception.
			return dt.Rows.Count > 0 ? DataRow2CRMZlecPoz(dt.Rows[0]) : null;
		}

		public static bool CzyIstnieje(string nrZlec, int? lp)
		{
			// True when the count for the key is at least one.
			return baza.PolDajInt("select count(*) from CRMZlecPoz where NrZlec=@0 and Lp=@1", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)lp ?? DBNull.Value, DbType.Int32, 8) > 0;
		}

		public bool Dopisz()
		{
			// Oper comes from upr.Login, not from the field, so upr must be set and have a login.
			// DataCzas is filled by GetDate() on the server, so the object's oper and dataCzas
			// fields are ignored here.
			baza.PolBezW("insert into CRMZlecPoz(NrZlec, Lp, KodGrupyProduktow, KodProduktu, Ilosc, Cena, CzyCenaBrutto, OkresOVat, PozVat, Uwagi, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, GetDate())", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)lp ?? DBNull.Value, DbType.Int32, 8, (object)kodGrupyProduktow ?? DBNull.Value, DbType.AnsiString, kodGrupyProduktow == null ? 1 : kodGrupyProduktow.Length, (object)kodProduktu ?? DBNull.Value, DbType.AnsiString, kodProduktu == null ? 1 : kodProduktu.Length, (object)ilosc ?? DBNull.Value, DbType.Decimal, 8, (object)cena ?? DBNull.Value, DbType.Decimal, 8, (object)czyCenaBrutto ?? DBNull.Value, DbType.Boolean, 8, (object)okresOVat ?? DBNull.Value, DbType.Int32, 8, (object)pozVat ?? DBNull.Value, DbType.AnsiString, pozVat == null ? 1 : pozVat.Length, (object)uwagi ?? DBNull.Value, DbType.AnsiString, uwagi == null ? 1 : uwagi.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			// Returns true whenever PolBezW returns. A failed insert shows up as whatever PolBezW
			// raises, never as false.
			return true;
		}

		public bool Modyfikuj()
		{
			// Here the key goes last as @9 and @10, after the changed columns. Oper and DataCzas
			// are refreshed on every change, the same way as in Dopisz.
			baza.PolBezW("update CRMZlecPoz set KodGrupyProduktow=@0, KodProduktu=@1, Ilosc=@2, Cena=@3, CzyCenaBrutto=@4, OkresOVat=@5, PozVat=@6, Uwagi=@7, Oper=@8, DataCzas=GetDate() where NrZlec=@9 and Lp=@10", (object)kodGrupyProduktow ?? DBNull.Value, DbType.AnsiString, kodGrupyProduktow == null ? 1 : kodGrupyProduktow.Length, (object)kodProduktu ?? DBNull.Value, DbType.AnsiString, kodProduktu == null ? 1 : kodProduktu.Length, (object)ilosc ?? DBNull.Value, DbType.Decimal, 8, (object)cena ?? DBNull.Value, DbType.Decimal, 8, (object)czyCenaBrutto ?? DBNull.Value, DbType.Boolean, 8, (object)okresOVat ?? DBNull.Value, DbType.Int32, 8, (object)pozVat ?? DBNull.Value, DbType.AnsiString, pozVat == null ? 1 : pozVat.Length, (object)uwagi ?? DBNull.Value, DbType.AnsiString, uwagi == null ? 1 : uwagi.Length, upr.Login, DbType.AnsiString, upr.Login.Length, (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)lp ?? DBNull.Value, DbType.Int32, 8);
			return true;
		}

		public bool Usun()
		{
			// Deletes only the row that matches both key parts of this object.
			baza.PolBezW("delete from CRMZlecPoz where NrZlec=@0 and Lp=@1", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)lp ?? DBNull.Value, DbType.Int32, 8);
			return true;
		}

		/// <summary>
		/// Every column in Kolumny must exist in the row's table, because DataRow.IsNull throws for
		/// an unknown column name. Null cells become null fields.
		/// </summary>
		public static CRMZlecPoz DataRow2CRMZlecPoz(DataRow dr)
		{
			CRMZlecPoz ent = new CRMZlecPoz();
			ent.nrZlec = dr.IsNull("NrZlec") ? null : dr["NrZlec"].ToString();
			ent.lp = dr.IsNull("Lp") ? null : (int?)Convert.ToInt32(dr["Lp"]);
			ent.kodGrupyProduktow = dr.IsNull("KodGrupyProduktow") ? null : dr["KodGrupyProduktow"].ToString();
			ent.kodProduktu = dr.IsNull("KodProduktu") ? null : dr["KodProduktu"].ToString();
			ent.ilosc = dr.IsNull("Ilosc") ? null : (decimal?)Convert.ToDecimal(dr["Ilosc"]);
			ent.cena = dr.IsNull("Cena") ? null : (decimal?)Convert.ToDecimal(dr["Cena"]);
			ent.czyCenaBrutto = dr.IsNull("CzyCenaBrutto") ? null : (bool?)Convert.ToBoolean(dr["CzyCenaBrutto"]);
			ent.okresOVat = dr.IsNull("OkresOVat") ? null : (int?)Convert.ToInt32(dr["OkresOVat"]);
			ent.pozVat = dr.IsNull("PozVat") ? null : dr["PozVat"].ToString();
			ent.uwagi = dr.IsNull("Uwagi") ? null : dr["Uwagi"].ToString();
			ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)Convert.ToDateTime(dr["DataCzas"]);
			return ent;
		}

		/// <summary>Pozycje zlecenia (tabela "CRMZlecPoz"), według Lp.</summary>
		public static DataSet DajWszystko(DataSet ds, string nrZlec)
		{
			// Results go into the "CRMZlecPoz" table of the given DataSet, ordered by Lp. The same
			// DataSet is returned so the call can be chained.
			baza.PolDajDS_DA("select " + Kolumny + " from CRMZlecPoz where NrZlec=@0 order by Lp", "CRMZlecPoz", ds, (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length);
			return ds;
		}

		/// <summary>
		/// Znaczniki pozycji w dokumencie, numerowane jej Lp: ZLPOZ{lp}PRODUKT (nazwa w języku druku, gdy jest),
		/// ZLPOZ{lp}JM, ZLPOZ{lp}ILOSC, ZLPOZ{lp}CENA, ZLPOZ{lp}PARAMETRY (parametry wprowadzone "nazwa=wartość;").
		/// </summary>
		public void ZnacznikiWord(ObInfDOK.Druk obDruk, string jezyk)
		{
			// The marker prefix is numbered by the line: for lp 3 the markers become
			// ZLPOZ3PRODUKT, ZLPOZ3JM and so on. The last marker reads lp.Value, so lp must be
			// set.
			string p = "ZLPOZ" + lp;
			CRMProdukty produkt = CRMProdukty.DajObiekt(kodGrupyProduktow, kodProduktu);
			// The translated record is looked up only when the language is neither null nor PL. In
			// those two cases the base product is used.
			CRMProduktyJez produktJez = jezyk == null || jezyk == "PL" ? null : CRMProduktyJez.DajObiekt(kodGrupyProduktow, kodProduktu, jezyk);
			// The name is chosen in this order: the translated name when a translated record
			// exists, then the product name, then an empty string when the product is not found.
			obDruk.ZapamietajZnacznik(p + "PRODUKT", produktJez != null ? produktJez.nazwa : produkt == null ? "" : produkt.nazwa);
			obDruk.ZapamietajZnacznik(p + "JM", produktJez != null ? produktJez.jednMiary : produkt == null ? "" : produkt.jednMiary);
			// A null quantity or price prints as zero. "n2" gives two decimals with the current
			// culture's separators, so 1234.5 becomes 1,234.50 under an English culture.
			obDruk.ZapamietajZnacznik(p + "ILOSC", (ilosc ?? 0).ToString("n2"));
			obDruk.ZapamietajZnacznik(p + "CENA", (cena ?? 0).ToString("n2"));
			obDruk.ZapamietajZnacznik(p + "PARAMETRY", CRMZlecPozWart.DajDoFakturyWartosciWprowadzone(nrZlec, lp.Value));
		}
	}
}
