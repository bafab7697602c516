/*
 * Maps rows of the FKWartDomyslneFun table, keyed by OkresO and WDomSymbFun, to objects of this
 * class and back. Static methods read the table into DataSets, DataTables or a KodOpis through a
 * shared DostepBd, and instance methods insert, update or delete the row for the object's key. The
 * shared baza and upr are set once through SetBaza and SetUprawnienia before any other call, and
 * writes stamp Oper with the current login and DataCzas with server time.
 * DataRow2FKWartDomyslneFun turns any fetched row into an object.
 */
using System;
using System.Data;
using System.Data.Common;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.Typy;

namespace Infra.NFK
{
	[InitDb]
	[InitUpr]
	public class FKWartDomyslneFun : IKlasaDziedzinowa
	{
		/// <summary>
		/// Each public field holds one column of the same name; okresO and wDomSymbFun together
		/// form the key used by every lookup, update and delete.
		/// </summary>
		public int? okresO;
		public string wDomSymbFun;
		public string wDomNzFun;
		public string uprawnienieFun;
		public string wDomGrupa;
		public string oper;
		public System.DateTime? dataCzas;

		/// <summary>
		/// Static and shared by every instance: all query methods use baza, and Dopisz, Modyfikuj,
		/// Usun and DajWszystkoOkresOGrupaMod read upr.Login, so both setters must run first.
		/// </summary>
		static DostepBd baza;
		static Uprawnienia upr;

		public static void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}

		public static void SetUprawnienia(Uprawnienia upr1)
		{
			upr = upr1;
		}

		public static System.Data.DataSet DajWszystko(System.Data.DataSet ds)
		{
			baza.PolDajDS_DA("select okresO, wDomSymbFun, wDomNzFun, uprawnienieFun, wDomGrupa, oper, dataCzas from FKWartDomyslneFun", "FKWartDomyslneFun", ds);
			// Setting the two-column primary key lets callers use Rows.Find with an OkresO and
			// symbol pair on the loaded table.
			ds.Tables["FKWartDomyslneFun"].PrimaryKey = new DataColumn[] { ds.Tables["FKWartDomyslneFun"].Columns["OkresO"], ds.Tables["FKWartDomyslneFun"].Columns["WDomSymbFun"] };
			return ds;
		}
		public static FKWartDomyslneFun DajObiekt(int?  okresO,  string wDomSymbFun )
		{
			// Parameters follow the @n order as value, DbType and size triples; a null value goes
			// as DBNull with size 1, and an okresO gets size 2 to match Int16.
			DataTable dt = baza.PolDajDT_DA("select okresO, wDomSymbFun, wDomNzFun, uprawnienieFun, wDomGrupa, oper, dataCzas from FKWartDomyslneFun where OkresO=@0 AND WDomSymbFun=@1", okresO == null ? (object)DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun ?? (object)DBNull.Value, DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length);

			FKWartDomyslneFun x = null;
			// Returns null when no row matches; only the first row is used.
			if (dt.Rows.Count > 0)
			{
				x = DataRow2FKWartDomyslneFun(dt.Rows[0]);
			}
			return x;
		}
		public static bool CzyIstnieje(int?  okresO,  string wDomSymbFun )
		{
			return (int)baza.PolDajInt("select count(*) from FKWartDomyslneFun where OkresO=@0 AND WDomSymbFun=@1", okresO == null ? (object)DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun ?? (object)DBNull.Value, DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length) > 0;
		}
		public bool Dopisz()
		{
			// Oper takes the current login instead of the oper field, and DataCzas comes from the
			// server's GetDate(). The result is always true and does not report whether a row was
			// inserted.
			baza.PolBezW("insert into FKWartDomyslneFun(OkresO, WDomSymbFun, WDomNzFun, UprawnienieFun, WDomGrupa, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate())", okresO == null ? (object)DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun ?? (object)DBNull.Value, DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, wDomNzFun ?? (object)DBNull.Value, DbType.AnsiString, wDomNzFun == null ? 1 : wDomNzFun.Length, uprawnienieFun ?? (object)DBNull.Value, DbType.AnsiString, uprawnienieFun == null ? 1 : uprawnienieFun.Length, wDomGrupa ?? (object)DBNull.Value, DbType.AnsiString, wDomGrupa == null ? 1 : wDomGrupa.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}
		public bool Modyfikuj()
		{
			// Because @6 and @7 come from the same fields as @0 and @1, the row is found by the
			// object's current key and its key columns are rewritten to the same values; the
			// object cannot be moved to a new key this way.
			baza.PolBezW("update FKWartDomyslneFun set OkresO=@0, WDomSymbFun=@1, WDomNzFun=@2, UprawnienieFun=@3, WDomGrupa=@4, Oper=@5, DataCzas=GetDate() where OkresO=@6 and WDomSymbFun=@7", okresO == null ? (object)DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun ?? (object)DBNull.Value, DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, wDomNzFun ?? (object)DBNull.Value, DbType.AnsiString, wDomNzFun == null ? 1 : wDomNzFun.Length, uprawnienieFun ?? (object)DBNull.Value, DbType.AnsiString, uprawnienieFun == null ? 1 : uprawnienieFun.Length, wDomGrupa ?? (object)DBNull.Value, DbType.AnsiString, wDomGrupa == null ? 1 : wDomGrupa.Length, upr.Login, DbType.AnsiString, upr.Login.Length, okresO == null ? (object)DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun ?? (object)DBNull.Value, DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length);
			return true;
		}
		public bool Usun()
		{
			baza.OtworzPolaczenie();
			// Commit and close happen below only when OtworzTransakcje returned true; otherwise
			// they are left to whoever opened them.
			bool jestTransakcja = baza.OtworzTransakcje();

			this.oper = upr.Login;
			this.dataCzas = DateTime.Now;

			try
			{
				// The update runs first so the row carries the current login and server time in
				// Oper and DataCzas at the moment it is deleted, within the same transaction.
				this.Modyfikuj();
				baza.PolBezW("delete from FKWartDomyslneFun where OkresO=@0 and WDomSymbFun=@1 ", okresO == null ? (object)DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun ?? (object)DBNull.Value, DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length);
				if (jestTransakcja)
				{
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch (Exception e)
			{
				// On any failure the transaction is rolled back, if it was opened here, and the
				// exception is rethrown.
				if (jestTransakcja)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw e;
			}
			return true;
		}
		public static FKWartDomyslneFun DataRow2FKWartDomyslneFun(DataRow dr)
		{
			try
			{
				FKWartDomyslneFun res = new FKWartDomyslneFun();

				// Each column is read in its own try, so a value that fails to parse leaves only
				// that field at null while the rest are still filled.
				try { res.okresO = dr.IsNull("OkresO") ? null : (int?)int.Parse(dr["OkresO"].ToString()); }
				catch { }


				try { res.wDomSymbFun = dr.IsNull("WDomSymbFun") ? null : dr["WDomSymbFun"].ToString(); }
				catch { }


				try { res.wDomNzFun = dr.IsNull("WDomNzFun") ? null : dr["WDomNzFun"].ToString(); }
				catch { }


				try { res.uprawnienieFun = dr.IsNull("UprawnienieFun") ? null : dr["UprawnienieFun"].ToString(); }
				catch { }


				try { res.wDomGrupa = dr.IsNull("WDomGrupa") ? null : dr["WDomGrupa"].ToString(); }
				catch { }


				try { res.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
				catch { }


				// The date goes through ToString and DateTime.Parse, so it depends on the current
				// culture's format for both steps.
				try { res.dataCzas = dr.IsNull("DataCzas") ? null : (System.DateTime?)DateTime.Parse(dr["DataCzas"].ToString()); }
				catch { }

				return res;
			}
			catch
			{
				return null;
			}
		}
		public static int SzukajPozWDT(FKWartDomyslneFun x, DataTable dt)
		{
			if (x != null)
			{
				int i = 0;
				// Rows are compared by string form: for okresO 5 and symbol "ABC", a row matches
				// when OkresO.ToString() is "5" and WDomSymbFun is "ABC". Returns the row index,
				// or -1 when nothing matches or x is null.
				while (i < dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[i]["WDomSymbFun"].ToString() != x.wDomSymbFun.ToString()))
					i++;
				if (i != dt.Rows.Count)
					return i;
				else
					return -1;
			}
			else
			{
				return -1;
			}
		}
		public static FKWartDomyslneFun SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				int i = 0;
				// Returns the first row whose column text equals wartKolumny exactly; an unknown
				// column name throws inside the try and yields null.
				while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny)
					i++;
				if (i != dt.Rows.Count)
					return FKWartDomyslneFun.DataRow2FKWartDomyslneFun(dt.Rows[i]);
				else
					return null;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// These interface members do not use klucz and return fixed values: null, false and two
		/// empty strings.
		/// </summary>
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


		public static System.Data.DataSet DajWszystkoOkresO(System.Data.DataSet ds, int okresO)
		{
			// Here okresO is sent as Int32 with size 4, unlike the Int16 used elsewhere in this
			// class.
			baza.PolDajDS_DA("select okresO, wDomSymbFun, wDomNzFun, uprawnienieFun, wDomGrupa, oper, dataCzas from FKWartDomyslneFun where OkresO=@0", "FKWartDomyslneFun", ds, okresO, DbType.Int32, 4);
			ds.Tables["FKWartDomyslneFun"].PrimaryKey = new DataColumn[] { ds.Tables["FKWartDomyslneFun"].Columns["OkresO"], ds.Tables["FKWartDomyslneFun"].Columns["WDomSymbFun"] };
			return ds;
		}

		public static void DajWszystkoOkresOGrupaMod(int okresO, string wDomGrupa, System.Data.DataSet ds)
		{
// SaParametryOper is 1 when at least one FKWartDomyslnePar row with the same period and symbol has
// WDomOperator equal to the current login (a count of 3 casts to 1), and 0 when there are none. No
// primary key is set on the filled table.
string sql = 
@"SELECT	Fun.OkresO, Fun.WDomSymbFun, Fun.WDomNzFun, Fun.UprawnienieFun, Fun.WDomGrupa, Fun.Oper, Fun.DataCzas, 
		(SELECT	CAST(COUNT(*) as BIT)
		 FROM	FKWartDomyslnePar Par
		 WHERE	Par.OkresO = Fun.OkresO
			AND	Par.WDomSymbFun = Fun.WDomSymbFun
			AND	Par.WDomOperator = @2
		) SaParametryOper
FROM	FKWartDomyslneFun Fun
WHERE	Fun.OkresO = @0
	AND	Fun.WDomGrupa = @1";


			baza.PolDajDS_DA(sql, "FKWartDomyslneFun", ds, okresO, DbType.Int16, 2, wDomGrupa, DbType.AnsiString, wDomGrupa.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
		}

        public static void DajWszystkoOkresOGrupaBezSymb(int okresO, string wDomGrupa, string symbWykluczony, System.Data.DataSet ds)
        {
            // Loads one group's functions for a period but leaves out the row whose symbol equals
            // symbWykluczony.
            string sql =
            @"SELECT	Fun.OkresO, Fun.WDomSymbFun, Fun.WDomNzFun, Fun.UprawnienieFun, Fun.WDomGrupa, Fun.Oper, Fun.DataCzas
FROM	FKWartDomyslneFun Fun
WHERE	Fun.OkresO = @0
	AND	Fun.WDomGrupa = @1
    AND Fun.WDomSymbFun <> @2";

            baza.PolDajDS_DA(sql, "FKWartDomyslneFun", ds, 
                okresO, DbType.Int16, 2, 
                wDomGrupa, DbType.AnsiString, wDomGrupa.Length, 
                symbWykluczony, DbType.AnsiString, symbWykluczony.Length);
        }

public static Infra.Typy.KodOpis DajKodOpis(int okresO, string funkcja)
{
	string sql = 
@"SELECT	WDomSymbFun, WDomNzFun
FROM	FKWartDomyslneFun
WHERE	OkresO = @0
	AND	WDomSymbFun = @1";

	Infra.Typy.KodOpis res = null;

	// Only the first row is read; res stays null when the period and symbol are not found.
	using (IDataReader rdr = baza.PolDajDataReader(sql, okresO, DbType.Int16, 2, funkcja,  DbType.AnsiString, funkcja.Length))
	{
		if (rdr.Read())
		{
			res = new Infra.Typy.KodOpis()
			{
				Kod = rdr.GetString(0), 
				Opis = rdr.GetString(1)
			};
		}
	}
	return res;
}

		public FKWartDomyslneFun()
		{
		}

		public FKWartDomyslneFun(int? okresO, string wDomSymbFun, string wDomNzFun, string uprawnienieFun, string wDomGrupa, string oper, System.DateTime? dataCzas)
		{
			this.okresO = okresO;
			this.wDomSymbFun = wDomSymbFun;
			this.wDomNzFun = wDomNzFun;
			this.uprawnienieFun = uprawnienieFun;
			this.wDomGrupa = wDomGrupa;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}
	}

}
