/*
 * Reads and writes rows of table FKObrotySaldaSelekcjaWyk through the static DostepBd baza, with
 * upr supplying the current login for audit columns and for filtering by operator. A row is
 * identified by period, operator, function symbol and pattern symbol, and DajObiekt, CzyIstnieje,
 * Modyfikuj and Usun all bind those four as @-parameters. DataRow2FKObrotySaldaSelekcjaWyk turns a
 * fetched DataRow back into an object, and the SzukajPozWDT methods search DataTables that are
 * already loaded. SetBaza and SetUprawnienia must run before any data method, because every query
 * goes through those shared statics. Usun runs an audit update and the delete inside one
 * transaction.
 */
using System;
using System.Linq;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.Typy;

namespace Infra.NFK
{
	/// <summary>
	/// Selekcja obrotów i sald, wykluczana w liczonych saódach, wykonywanych wg różnych
	/// alternatywnych grup funkcji wartości domyślnych
	/// </summary>
	[InitDb]
	[InitUpr]
	public class FKObrotySaldaSelekcjaWyk : IKlasaDziedzinowa
	{
		/// <summary>
		/// okresO, operator_, selekcjaObrSaldaSymb and selekcjaSymbFun together form the key that
		/// lookups, updates and deletes match on, in the WHERE order OkresO, Operator,
		/// SelekcjaObrSaldaSymb, SelekcjaSymbFun.
		/// </summary>
		public int? okresO;
		public string operator_;
		public string selekcjaSymbFun;
		public string selekcjaObrSaldaSymb;
		public string selekcjaNzDef;
		public string selekcjaObrSaldaOpis;
		public bool? czyWpisInstalacyjny;
		/// <summary>
		/// Dopisz ignores these four audit fields and writes the login and server time instead;
		/// Modyfikuj writes operZaloz and dataCzasZaloz as held, but takes Oper and DataCzas from
		/// the login and server time.
		/// </summary>
		public string operZaloz;
		public DateTime? dataCzasZaloz;
		public string oper;
		public DateTime? dataCzas;
		/// <summary>
		/// Shared by every instance and static method; nothing here checks for null, so a call made
		/// before SetBaza or SetUprawnienia fails on first use.
		/// </summary>
		private static DostepBd baza;
		private static Uprawnienia upr;
		public static void SetBaza(DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		/// <summary>
		/// Copies every value without validation; string key fields left null are later sent as
		/// DBNull.
		/// </summary>
		public FKObrotySaldaSelekcjaWyk(
			int? okresO,
			string operator_,
			string selekcjaSymbFun,
			string selekcjaObrSaldaSymb,
			string selekcjaNzDef,
			string selekcjaObrSaldaOpis,
			bool? czyWpisInstalacyjny,
			string operZaloz,
			DateTime? dataCzasZaloz,
			string oper,
			DateTime? dataCzas
			)
		{
			this.okresO = okresO;
			this.operator_ = operator_;
			this.selekcjaSymbFun = selekcjaSymbFun;
			this.selekcjaObrSaldaSymb = selekcjaObrSaldaSymb;
			this.selekcjaNzDef = selekcjaNzDef;
			this.selekcjaObrSaldaOpis = selekcjaObrSaldaOpis;
			this.czyWpisInstalacyjny = czyWpisInstalacyjny;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}

		/// <summary>
		/// Used by DataRow2FKObrotySaldaSelekcjaWyk, which fills the fields one by one.
		/// </summary>
		public FKObrotySaldaSelekcjaWyk()
		{
		}

		/// <summary>
		/// Loads the whole table into ds under the table name FKObrotySaldaSelekcjaWyk, adding to
		/// any table of that name already in ds.
		/// </summary>
		public static System.Data.DataSet DajWszystko(System.Data.DataSet ds)
		{
			baza.PolDajDS_DA(
				"select okresO, operator, selekcjaSymbFun, selekcjaObrSaldaSymb, selekcjaNzDef, selekcjaObrSaldaOpis, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas " +
				"from FKObrotySaldaSelekcjaWyk",
				"FKObrotySaldaSelekcjaWyk",
				ds
				);
			// Sets the four-column key so that Rows.Find works on the loaded table; ADO.NET
			// refuses the key if the loaded rows repeat a key combination. The column names are
			// looked up case-insensitively against the lower-case names in the select.
			ds.Tables["FKObrotySaldaSelekcjaWyk"].PrimaryKey = new System.Data.DataColumn[] {
				ds.Tables["FKObrotySaldaSelekcjaWyk"].Columns["OkresO"],
				ds.Tables["FKObrotySaldaSelekcjaWyk"].Columns["Operator"],
				ds.Tables["FKObrotySaldaSelekcjaWyk"].Columns["SelekcjaObrSaldaSymb"],
				ds.Tables["FKObrotySaldaSelekcjaWyk"].Columns["SelekcjaSymbFun"],
											};
			return ds;
		}

		/// <summary>
		/// Returns the row with this exact key, or null when none matches; a null key part becomes
		/// DBNull, and "= NULL" matches no row in SQL.
		/// </summary>
		public static FKObrotySaldaSelekcjaWyk DajObiekt(int? okresO, string operator_, string selekcjaSymbFun, string selekcjaObrSaldaSymb)
		{
			DostepBd baza1 = baza;
			string zapytanie = "select okresO, operator, selekcjaSymbFun, selekcjaObrSaldaSymb, selekcjaNzDef, selekcjaObrSaldaOpis, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas " +
				"from FKObrotySaldaSelekcjaWyk " +
				"where OkresO=@0 AND Operator=@1 AND SelekcjaObrSaldaSymb=@2 AND SelekcjaSymbFun=@3";
			// Each parameter is a triple of value, DbType and size, in @0, @1… order, so the
			// pattern symbol comes before the function symbol here, unlike the constructor order.
			// A null value gets size 1, OkresO gets size 2 as Int16, and a string gets its length,
			// e.g. "AB" gives 2.
			object[] paramy1 = new object[] {
				okresO==null ? System.DBNull.Value : (object)okresO,
				System.Data.DbType.Int16,
				okresO==null ? 1 : 2,
				operator_==null ? System.DBNull.Value : (object)operator_,
				System.Data.DbType.AnsiString,
				operator_==null ? 1 : operator_.Length,
				selekcjaObrSaldaSymb==null ? System.DBNull.Value : (object)selekcjaObrSaldaSymb,
				System.Data.DbType.AnsiString,
				selekcjaObrSaldaSymb==null ? 1 : selekcjaObrSaldaSymb.Length,
				selekcjaSymbFun==null ? System.DBNull.Value : (object)selekcjaSymbFun,
				System.Data.DbType.AnsiString,
				selekcjaSymbFun==null ? 1 : selekcjaSymbFun.Length,
													};
			System.Data.DataTable dt = baza1.PolDajDT_DA(zapytanie, paramy1);
			FKObrotySaldaSelekcjaWyk x = null;
			// The key should select at most one row; only the first row is converted.
			if (dt.Rows.Count>0)
			{
				x = DataRow2FKObrotySaldaSelekcjaWyk(dt.Rows[0]);
			}
			return x;
		}

		/// <summary>
		/// Uses the same key binding as DajObiekt but counts rows instead of fetching them.
		/// </summary>
		public static bool CzyIstnieje(int? okresO, string operator_, string selekcjaSymbFun, string selekcjaObrSaldaSymb)
		{
			DostepBd baza1 = baza;
			string zapytanie = "select count(*) from FKObrotySaldaSelekcjaWyk " +
					"where OkresO=@0 AND Operator=@1 AND SelekcjaObrSaldaSymb=@2 AND SelekcjaSymbFun=@3";
			object[] paramy1 = new object[] {
				okresO==null ? System.DBNull.Value : (object)okresO,
				System.Data.DbType.Int16,
				okresO==null ? 1 : 2,
				operator_==null ? System.DBNull.Value : (object)operator_,
				System.Data.DbType.AnsiString,
				operator_==null ? 1 : operator_.Length,
				selekcjaObrSaldaSymb==null ? System.DBNull.Value : (object)selekcjaObrSaldaSymb,
				System.Data.DbType.AnsiString,
				selekcjaObrSaldaSymb==null ? 1 : selekcjaObrSaldaSymb.Length,
				selekcjaSymbFun==null ? System.DBNull.Value : (object)selekcjaSymbFun,
				System.Data.DbType.AnsiString,
				selekcjaSymbFun==null ? 1 : selekcjaSymbFun.Length,
					};
			return baza1.PolDajInt(zapytanie, paramy1)>0;
		}

		/// <summary>
		/// Inserts this object as a new row and returns true unconditionally; both timestamps come
		/// from the server's GetDate().
		/// </summary>
		public bool Dopisz()
		{
			DostepBd baza1 = baza;
			string zapytanie = "insert into FKObrotySaldaSelekcjaWyk(" +
				"OkresO, Operator, SelekcjaSymbFun, SelekcjaObrSaldaSymb, SelekcjaNzDef, SelekcjaObrSaldaOpis, " +
				"CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas) " +
				"values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @8, GetDate())";
			// This array follows column order, with the function symbol before the pattern symbol,
			// to match @2 and @3 in the insert.
			object[] paramy1 = new object[] {
				okresO==null ? System.DBNull.Value : (object)okresO,
				System.Data.DbType.Int16,
				okresO==null ? 1 : 2,
				
				operator_==null ? System.DBNull.Value : (object)operator_,
				System.Data.DbType.AnsiString,
				operator_==null ? 1 : operator_.Length,
				selekcjaSymbFun==null ? System.DBNull.Value : (object)selekcjaSymbFun,
				System.Data.DbType.AnsiString,
				selekcjaSymbFun==null ? 1 : selekcjaSymbFun.Length,
				selekcjaObrSaldaSymb==null ? System.DBNull.Value : (object)selekcjaObrSaldaSymb,
				System.Data.DbType.AnsiString,
				selekcjaObrSaldaSymb==null ? 1 : selekcjaObrSaldaSymb.Length,
				selekcjaNzDef==null ? System.DBNull.Value : (object)selekcjaNzDef,
				System.Data.DbType.AnsiString,
				selekcjaNzDef==null ? 1 : selekcjaNzDef.Length,
				selekcjaObrSaldaOpis==null ? System.DBNull.Value : (object)selekcjaObrSaldaOpis,
				System.Data.DbType.AnsiString,
				selekcjaObrSaldaOpis==null ? 1 : selekcjaObrSaldaOpis.Length,
				czyWpisInstalacyjny==null ? System.DBNull.Value : (object)czyWpisInstalacyjny,
				System.Data.DbType.Boolean,
				czyWpisInstalacyjny==null ? 1 : 1,
				upr.Login,
				System.Data.DbType.AnsiString,
				upr.Login.Length,
				upr.Login,
				System.Data.DbType.AnsiString,
				upr.Login.Length,
													};
			baza1.PolBezW(zapytanie, paramy1);
			
			return true;
		}

		/// <summary>
		/// Rewrites every column of the row found by the current key and returns true
		/// unconditionally. The SET and WHERE clauses take the key values from the same fields, so
		/// this method cannot move a row to a different key.
		/// </summary>
		public bool Modyfikuj()
		{
			DostepBd baza1 = baza;
			string zapytanie = "update FKObrotySaldaSelekcjaWyk set OkresO=@0, Operator=@1, SelekcjaSymbFun=@2, SelekcjaObrSaldaSymb=@3, SelekcjaNzDef=@4, SelekcjaObrSaldaOpis=@5, CzyWpisInstalacyjny=@6, OperZaloz=@7, DataCzasZaloz=@8, Oper=@9, DataCzas=GetDate() where OkresO=@10 and Operator=@11 and SelekcjaObrSaldaSymb=@12 and SelekcjaSymbFun=@13";
			// Fourteen triples: @0–@8 are field values, @9 is the login for Oper, and @10–@13
			// repeat the key in WHERE order.
			object[] paramy1 = new object[] {
				okresO==null ? System.DBNull.Value : (object)okresO,
				System.Data.DbType.Int16,
				okresO==null ? 1 : 2,
				
				operator_==null ? System.DBNull.Value : (object)operator_,
				System.Data.DbType.AnsiString,
				operator_==null ? 1 : operator_.Length,
				selekcjaSymbFun==null ? System.DBNull.Value : (object)selekcjaSymbFun,
				System.Data.DbType.AnsiString,
				selekcjaSymbFun==null ? 1 : selekcjaSymbFun.Length,
				selekcjaObrSaldaSymb==null ? System.DBNull.Value : (object)selekcjaObrSaldaSymb,
				System.Data.DbType.AnsiString,
				selekcjaObrSaldaSymb==null ? 1 : selekcjaObrSaldaSymb.Length,
				selekcjaNzDef==null ? System.DBNull.Value : (object)selekcjaNzDef,
				System.Data.DbType.AnsiString,
				selekcjaNzDef==null ? 1 : selekcjaNzDef.Length,
				selekcjaObrSaldaOpis==null ? System.DBNull.Value : (object)selekcjaObrSaldaOpis,
				System.Data.DbType.AnsiString,
				selekcjaObrSaldaOpis==null ? 1 : selekcjaObrSaldaOpis.Length,
				czyWpisInstalacyjny==null ? System.DBNull.Value : (object)czyWpisInstalacyjny,
				System.Data.DbType.Boolean,
				czyWpisInstalacyjny==null ? 1 : 1,
				operZaloz==null ? System.DBNull.Value : (object)operZaloz,
				System.Data.DbType.AnsiString,
				operZaloz==null ? 1 : operZaloz.Length,
				dataCzasZaloz==null ? System.DBNull.Value : (object)dataCzasZaloz,
				System.Data.DbType.DateTime,
				dataCzasZaloz==null ? 1 : 4,
				upr.Login,
				System.Data.DbType.AnsiString,
				upr.Login.Length,
				okresO==null ? System.DBNull.Value : (object)okresO,
				System.Data.DbType.Int16,
				okresO==null ? 1 : 2,
				operator_==null ? System.DBNull.Value : (object)operator_,
				System.Data.DbType.AnsiString,
				operator_==null ? 1 : operator_.Length,
				selekcjaObrSaldaSymb==null ? System.DBNull.Value : (object)selekcjaObrSaldaSymb,
				System.Data.DbType.AnsiString,
				selekcjaObrSaldaSymb==null ? 1 : selekcjaObrSaldaSymb.Length,
				selekcjaSymbFun==null ? System.DBNull.Value : (object)selekcjaSymbFun,
				System.Data.DbType.AnsiString,
				selekcjaSymbFun==null ? 1 : selekcjaSymbFun.Length,
													};
			baza1.PolBezW(zapytanie, paramy1);
			
			return true;
		}

		/// <summary>
		/// Deletes the row with this object's key after first stamping it through Modyfikuj, so
		/// Oper and DataCzas hold the deleting login and server time just before the delete.
		/// </summary>
		public bool Usun()
		{
			baza.OtworzPolaczenie();
			// The connection and transaction are committed or rolled back and closed here only
			// when OtworzTransakcje returned true; otherwise they are left to whoever holds them.
			bool czyJuzJestTran = baza.OtworzTransakcje();
				// These in-memory values are not what Modyfikuj sends: it binds upr.Login directly
				// and uses GetDate() for DataCzas.
				oper = upr.Login;
				dataCzas = DateTime.Now;
			try
			{
				// Runs inside the same transaction as the delete, so a failure in either step
				// reaches the rollback below.
				Modyfikuj();
				DostepBd baza1 = baza;
				string zapytanie = "delete from FKObrotySaldaSelekcjaWyk where OkresO=@0 and Operator=@1 and SelekcjaObrSaldaSymb=@2 and SelekcjaSymbFun=@3 ";
				object[] paramy1 = new object[] {
				okresO==null ? System.DBNull.Value : (object)okresO,
				System.Data.DbType.Int16,
				okresO==null ? 1 : 2,
				operator_==null ? System.DBNull.Value : (object)operator_,
				System.Data.DbType.AnsiString,
				operator_==null ? 1 : operator_.Length,
				selekcjaObrSaldaSymb==null ? System.DBNull.Value : (object)selekcjaObrSaldaSymb,
				System.Data.DbType.AnsiString,
				selekcjaObrSaldaSymb==null ? 1 : selekcjaObrSaldaSymb.Length,
				selekcjaSymbFun==null ? System.DBNull.Value : (object)selekcjaSymbFun,
				System.Data.DbType.AnsiString,
				selekcjaSymbFun==null ? 1 : selekcjaSymbFun.Length,
													};
				baza1.PolBezW(zapytanie, paramy1);
				if (czyJuzJestTran) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
			}
			catch(Exception ex)
			{
				if (czyJuzJestTran) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
				throw ex;
			}
			return true;
		}

		/// <summary>
		/// Each column is read in its own try with an empty catch, so a missing column or an
		/// unparsable value leaves just that field null while the others still fill. Any other
		/// exception returns null.
		/// </summary>
		public static FKObrotySaldaSelekcjaWyk DataRow2FKObrotySaldaSelekcjaWyk(System.Data.DataRow dr)
		{
			try
			{
				FKObrotySaldaSelekcjaWyk x = new FKObrotySaldaSelekcjaWyk();
				// The value is parsed from its string form, e.g. a numeric 7 becomes "7" and then
				// 7.
				try { x.okresO = dr.IsNull("OkresO") ? null : (int?)int.Parse(dr["OkresO"].ToString()); } catch { }
				try { x.operator_ = dr.IsNull("Operator") ? null : (string)dr["Operator"].ToString(); } catch { }
				try { x.selekcjaSymbFun = dr.IsNull("SelekcjaSymbFun") ? null : (string)dr["SelekcjaSymbFun"].ToString(); } catch { }
				try { x.selekcjaObrSaldaSymb = dr.IsNull("SelekcjaObrSaldaSymb") ? null : (string)dr["SelekcjaObrSaldaSymb"].ToString(); } catch { }
				try { x.selekcjaNzDef = dr.IsNull("SelekcjaNzDef") ? null : (string)dr["SelekcjaNzDef"].ToString(); } catch { }
				try { x.selekcjaObrSaldaOpis = dr.IsNull("SelekcjaObrSaldaOpis") ? null : (string)dr["SelekcjaObrSaldaOpis"].ToString(); } catch { }
				// bool.Parse accepts the "True"/"False" text that a boolean column gives through
				// ToString.
				try { x.czyWpisInstalacyjny = dr.IsNull("CzyWpisInstalacyjny") ? null : (bool?)bool.Parse(dr["CzyWpisInstalacyjny"].ToString()); } catch { }
				try { x.operZaloz = dr.IsNull("OperZaloz") ? null : (string)dr["OperZaloz"].ToString(); } catch { }
				try { x.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? null : (DateTime?)DateTime.Parse(dr["DataCzasZaloz"].ToString()); } catch { }
				try { x.oper = dr.IsNull("Oper") ? null : (string)dr["Oper"].ToString(); } catch { }
				try { x.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)DateTime.Parse(dr["DataCzas"].ToString()); } catch { }
				return x;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Linear scan that returns the index of the first row whose four key columns match x,
		/// comparing string forms; it returns -1 when x is null or nothing matches. x's string key
		/// fields must be non-null, or ToString on them throws. A null okresO becomes "", which
		/// equals the "" that a DBNull cell gives.
		/// </summary>
		public static int SzukajPozWDT(FKObrotySaldaSelekcjaWyk x, System.Data.DataTable dt)
		{
			if (x!=null)
			{
				int i;
				// All the work happens in the loop condition; the empty body only advances i, and
				// the loop stops at the first match or at Rows.Count.
				for(i=0;
						i<dt.Rows.Count &&
					!(
					dt.Rows[i]["OkresO"].ToString() == x.okresO.ToString() &&
					dt.Rows[i]["Operator"].ToString() == x.operator_.ToString() &&
					dt.Rows[i]["SelekcjaObrSaldaSymb"].ToString() == x.selekcjaObrSaldaSymb.ToString() &&
					dt.Rows[i]["SelekcjaSymbFun"].ToString() == x.selekcjaSymbFun.ToString()
					);
					i++);
				if (i!=dt.Rows.Count)
				{
					return i;
				}
				else
				{
					return -1;
				}
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Returns the first row whose named column, as a string, equals wartKolumny, converted to
		/// an object. It returns null when no row matches, and also when any exception occurs, such
		/// as an unknown column name or a null table.
		/// </summary>
		public static FKObrotySaldaSelekcjaWyk SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, System.Data.DataTable dt)
		{
			try
			{
				int i;
				for(i=0;
						i<dt.Rows.Count &&
						!dt.Rows[i][nazwaKolumny].ToString().Equals(wartKolumny);
						i++);
				if (i==dt.Rows.Count) { return null; }
				return DataRow2FKObrotySaldaSelekcjaWyk(dt.Rows[i]);
		
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns null for every key.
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

		/// <summary>
		/// Same as DajWszystko(ds) but limited to one period; OkresO is bound here as Int32 of size
		/// 4, passed as loose arguments rather than an array.
		/// </summary>
		public static System.Data.DataSet DajWszystko(int okres, System.Data.DataSet ds)
		{
			baza.PolDajDS_DA(
				"select okresO, operator, selekcjaSymbFun, selekcjaObrSaldaSymb, selekcjaNzDef, selekcjaObrSaldaOpis, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas " +
				"from FKObrotySaldaSelekcjaWyk " +
				"where OkresO=@0",
				"FKObrotySaldaSelekcjaWyk",
				ds,
				okres, System.Data.DbType.Int32, 4
				);
			ds.Tables["FKObrotySaldaSelekcjaWyk"].PrimaryKey = new System.Data.DataColumn[] {
				ds.Tables["FKObrotySaldaSelekcjaWyk"].Columns["OkresO"],
				ds.Tables["FKObrotySaldaSelekcjaWyk"].Columns["Operator"],
				ds.Tables["FKObrotySaldaSelekcjaWyk"].Columns["SelekcjaObrSaldaSymb"],
				ds.Tables["FKObrotySaldaSelekcjaWyk"].Columns["SelekcjaSymbFun"],
											};
			return ds;
		}

		/// <summary>
		/// Fills ds with the current login's rows for one period whose function symbol belongs to
		/// the group funkcjaGrupa in FKWartDomyslneFun, leaving out the symbol symbFunWykluczony.
		/// Unlike DajWszystko, it sets no primary key.
		/// </summary>
		public static void DajWszystkoOkresOGrupaBezSymbOper(int okresO, string funkcjaGrupa, string symbFunWykluczony, System.Data.DataSet ds)
		{
			// The inner join keeps only rows whose function symbol has a matching
			// FKWartDomyslneFun entry for the same period, so rows without one are dropped.
			string zapytanie =
				"SELECT\tWyk.OkresO, Wyk.Operator, Wyk.SelekcjaSymbFun, Wyk.SelekcjaObrSaldaSymb, SelekcjaNzDef, Wyk.SelekcjaObrSaldaOpis, Wyk.czyWpisInstalacyjny, Wyk.OperZaloz, Wyk.DataCzasZaloz, Wyk.Oper, Wyk.DataCzas" +
				"\r\nFROM\tFKObrotySaldaSelekcjaWyk Wyk" +
				"\r\nINNER JOIN\tFKWartDomyslneFun Fun" +
				"\r\n\tON\tWyk.OkresO = Fun.OkresO" +
				"\r\n\tAND\tWyk.SelekcjaSymbFun = Fun.WDomSymbFun" +
				"\r\nWHERE\tWyk.OkresO = @0" + 
                "\r\n    AND Wyk.Operator = @1" +
				"\r\n\tAND\tFun.WDomGrupa = @2" + 
                "\r\n    AND Fun.WDomSymbFun <> @3";
			// funkcjaGrupa and symbFunWykluczony must be non-null, since their Length is read
			// while the arguments are built.
			baza.PolDajDS_DA(
				zapytanie,
				"FKObrotySaldaSelekcjaWyk",
				ds,
				okresO, System.Data.DbType.Int32, 4,
                upr.Login, System.Data.DbType.AnsiString, upr.Login.Length,
				funkcjaGrupa, System.Data.DbType.AnsiString, funkcjaGrupa.Length,
				symbFunWykluczony, System.Data.DbType.AnsiString, symbFunWykluczony.Length);
		}

		/// <summary>
		/// Same query as DajWszystkoOkresOGrupaBezSymbOper, but restricted to rows whose Operator
		/// is the empty string, not to the current login.
		/// </summary>
		public static void DajWszystkoOkresOGrupaBezSymb(int okresO, string funkcjaGrupa, string symbFunWykluczony, System.Data.DataSet ds)
		{
			string zapytanie =
				"SELECT\tWyk.OkresO, Wyk.Operator, Wyk.SelekcjaSymbFun, Wyk.SelekcjaObrSaldaSymb, SelekcjaNzDef, Wyk.SelekcjaObrSaldaOpis, Wyk.czyWpisInstalacyjny, Wyk.OperZaloz, Wyk.DataCzasZaloz, Wyk.Oper, Wyk.DataCzas" +
				"\r\nFROM\tFKObrotySaldaSelekcjaWyk Wyk" +
				"\r\nINNER JOIN\tFKWartDomyslneFun Fun" +
				"\r\n\tON\tWyk.OkresO = Fun.OkresO" +
				"\r\n\tAND\tWyk.SelekcjaSymbFun = Fun.WDomSymbFun" +
				"\r\nWHERE\tWyk.OkresO = @0" + 
                "\r\n    AND Wyk.Operator = ''" +
				"\r\n\tAND\tFun.WDomGrupa = @1" + 
                "\r\n    AND Fun.WDomSymbFun <> @2";
			baza.PolDajDS_DA(
				zapytanie,
				"FKObrotySaldaSelekcjaWyk",
				ds,
				okresO, System.Data.DbType.Int32, 4,
				funkcjaGrupa, System.Data.DbType.AnsiString, funkcjaGrupa.Length,
				symbFunWykluczony, System.Data.DbType.AnsiString, symbFunWykluczony.Length);
		}

		/// <summary>
		/// Dla funkcji podstawywania dekretów z pojedynczego banku -> jej wzorce obrotów/salda automatycznie wykluczane
		/// Zwraca tablicę kluczy ze Składnikami i ich opis, czyli wg zastarzałej konwanecji "Kod,Opis"
		/// </summary>
		public static KodOpis[] DajWzorceSkrotDlaFunkcji(int okresO, string operator_, string funkcja)
		{
			// A null operator is turned into an empty string, so it selects rows stored with an
			// empty Operator rather than matching nothing.
			if (operator_ == null) { operator_ = string.Empty; }
			string zapytanie = "SELECT\tSelekcjaObrSaldaSymb, SelekcjaNzDef" +
				"\r\nFROM\tFKObrotySaldaSelekcjaWyk" +
				"\r\nWHERE\tOkresO = @0" + 
                "\r\n    AND Operator = @1" +
				"\r\n    AND SelekcjaSymbFun = @2";
			// funkcja must be non-null because its Length is read here; OkresO is bound as Int16
			// of size 2.
			System.Data.DataTable dt = baza.PolDajDT_DA(zapytanie, new object[] {
				okresO, System.Data.DbType.Int16, 2,
                operator_, System.Data.DbType.AnsiString, operator_.Length,
				funkcja, System.Data.DbType.AnsiString, funkcja.Length,
				}); 
			// One KodOpis per row in query order; no matching rows give an empty array, not null.
			KodOpis[] result = new KodOpis[dt.Rows.Count];
			for(int i = 0; i<result.Length; i++)
			{
				System.Data.DataRow dr = dt.Rows[i];
				// The casts assume the key column is a non-null string. A NULL SelekcjaNzDef
				// gives a null description.
				result[i] = new KodOpis(
					(string)dr[0], 
					dr.IsNull(1) ? null : (string)dr[1]);
			}
			return result;
		}
	}
}
