/*
 * Maps rows of the FKOkresyStatusyRejestracji table, keyed by the pair okresO and okresStatusRej,
 * to objects and back, with reads into DataSets, single-row lookups, insert, update and delete.
 * Every method goes through the static baza, and the writes also read the login from the static
 * upr, so SetBaza and SetUprawnienia must run before any query or write. Writes take the operator
 * from upr.Login and the time from the server's GetDate(), not from the object's own oper and
 * dataCzas. Usun chains Modyfikuj and a delete in one transaction, and the search helpers locate
 * rows in tables already loaded.
 */
using System;
using Infra.Bazy;
using System.Data;
using System.Data.Odbc;
using Infra.Standardy;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using System.Windows.Forms;
using Infra.Formy;

namespace Infra.NFK {
	#region FKOkresyStatusyRejestracji
	[InitDb][InitUpr]
	public class FKOkresyStatusyRejestracji : IKlasaDziedzinowa {
		public Int32? okresO;
		public Int32? okresStatusRej;
		public string opisStatusRej;
		public string symbolModulu;
		public string oper;
		public DateTime? dataCzas;

		/// <summary>
		/// Both setters fill static fields shared by every instance, so one database and one
		/// permission set serve the whole class.
		/// </summary>
		public static void SetBaza(DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		private static DostepBd baza;
		private static Uprawnienia upr;

		#region konstruktor
		public FKOkresyStatusyRejestracji(Int32? okresO, Int32? okresStatusRej, string opisStatusRej, string symbolModulu, string oper, DateTime? dataCzas) {
			this.okresO = okresO;
			this.okresStatusRej = okresStatusRej;
			this.opisStatusRej = opisStatusRej;
			this.symbolModulu = symbolModulu;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}
		public FKOkresyStatusyRejestracji() {
		}
		#endregion

		#region DajWszystko
		public static DataSet DajWszystko(DataSet ds) {
			baza.PolDajDS_DA("select okresO, okresStatusRej, opisStatusRej, symbolModulu, oper, dataCzas from FKOkresyStatusyRejestracji", "FKOkresyStatusyRejestracji", ds);
			// The composite key is set after the fill; column lookup by name ignores case, so it
			// finds the lower-case columns returned by the select.
			ds.Tables["FKOkresyStatusyRejestracji"].PrimaryKey = new DataColumn[] { ds.Tables["FKOkresyStatusyRejestracji"].Columns["OkresO"], ds.Tables["FKOkresyStatusyRejestracji"].Columns["OkresStatusRej"] };
			return ds;
		}
		#endregion
		#region DajObiekt
		public static FKOkresyStatusyRejestracji DajObiekt(Int32? okresO, Int32? okresStatusRej) {
			// Each parameter is passed as a value, DbType and size: a null key goes as DBNull with
			// size 1, any other as size 2.
			DataTable dt =
				baza.PolDajDT_DA("select okresO, okresStatusRej, opisStatusRej, symbolModulu, oper, dataCzas from FKOkresyStatusyRejestracji where OkresO=@0 AND OkresStatusRej=@1"
				, okresO == null ? (object)DBNull.Value : okresO, DbType.Int16, okresO == null ? 1 : 2, okresStatusRej == null ? (object)DBNull.Value : okresStatusRej, DbType.Int16, okresStatusRej == null ? 1 : 2);
			FKOkresyStatusyRejestracji r = null;
			// Only the first returned row is converted; with no rows the method returns null.
			if (dt.Rows.Count > 0) r = DataRow2FKOkresyStatusyRejestracji(dt.Rows[0]);
			return r;
		}
		#endregion
		#region CzyIstnieje
		public static bool CzyIstnieje(Int32? okresO, Int32? okresStatusRej) {
			return
				baza.PolDajInt("select count(*) from FKOkresyStatusyRejestracji where OkresO=@0 AND OkresStatusRej=@1"
				, okresO == null ? (object)DBNull.Value : okresO, DbType.Int16, okresO == null ? 1 : 2, okresStatusRej == null ? (object)DBNull.Value : okresStatusRej, DbType.Int16, okresStatusRej == null ? 1 : 2)
				> 0;
		}
		#endregion

		#region Dopisz
		public bool Dopisz() {
			// Oper is bound from upr.Login rather than the oper field, and string sizes follow the
			// text length, or 1 when the value is null.
			baza.PolBezW("insert into FKOkresyStatusyRejestracji(OkresO, OkresStatusRej, OpisStatusRej, SymbolModulu, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate())"
				, okresO == null ? (object)DBNull.Value : okresO, DbType.Int16, okresO == null ? 1 : 2, okresStatusRej == null ? (object)DBNull.Value : okresStatusRej, DbType.Int16, okresStatusRej == null ? 1 : 2, (object)opisStatusRej ?? DBNull.Value, DbType.AnsiString, opisStatusRej == null ? 1 : opisStatusRej.Length, (object)symbolModulu ?? DBNull.Value, DbType.AnsiString, symbolModulu == null ? 1 : symbolModulu.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}
		#endregion
		#region Modyfikuj
		public bool Modyfikuj() {
			// The WHERE clause uses the same current key values as the SET clause, so this
			// rewrites the row in place and never moves it to another key; its real effect is new
			// text, module, operator and time.
			baza.PolBezW("update FKOkresyStatusyRejestracji set OkresO=@0, OkresStatusRej=@1, OpisStatusRej=@2, SymbolModulu=@3, Oper=@4, DataCzas=GetDate() where OkresO=@5 and OkresStatusRej=@6"
				, okresO == null ? (object)DBNull.Value : okresO, DbType.Int16, okresO == null ? 1 : 2, okresStatusRej == null ? (object)DBNull.Value : okresStatusRej, DbType.Int16, okresStatusRej == null ? 1 : 2, (object)opisStatusRej ?? DBNull.Value, DbType.AnsiString, opisStatusRej == null ? 1 : opisStatusRej.Length, (object)symbolModulu ?? DBNull.Value, DbType.AnsiString, symbolModulu == null ? 1 : symbolModulu.Length, upr.Login, DbType.AnsiString, upr.Login.Length,
okresO == null ? (object)DBNull.Value : okresO, DbType.Int16, okresO == null ? 1 : 2, okresStatusRej == null ? (object)DBNull.Value : okresStatusRej, DbType.Int16, okresStatusRej == null ? 1 : 2);
			return true;
		}
		#endregion

		public bool Usun() {
			baza.OtworzPolaczenie();
			// The result tells whether this call began the transaction; only then does Usun commit
			// or roll back and close the connection itself.
			bool jestT = baza.OtworzTransakcje();
			oper = upr.Login;
			dataCzas = DateTime.Now;
			try {
				// The update runs first, in the same transaction, so the row is stamped with the
				// current login and server time just before it is deleted.
				Modyfikuj();
				baza.PolBezW("delete from FKOkresyStatusyRejestracji where OkresO=@0 and OkresStatusRej=@1 ", okresO == null ? (object)DBNull.Value : okresO, DbType.Int16, okresO == null ? 1 : 2, okresStatusRej == null ? (object)DBNull.Value : okresStatusRej, DbType.Int16, okresStatusRej == null ? 1 : 2);
				if (jestT) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
			} catch (Exception ex) { if (jestT) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }; throw ex; }
			return true;
		}
		#region FKOkresyStatusyRejestracji DataRow2FKOkresyStatusyRejestracji(DataRow dr)
		public static FKOkresyStatusyRejestracji DataRow2FKOkresyStatusyRejestracji(DataRow dr) {
			try {
				FKOkresyStatusyRejestracji tmp = new FKOkresyStatusyRejestracji();
				// Each field has its own try, so a missing or unparseable column leaves only that
				// field null; for example, a DataCzas text that DateTime.Parse rejects gives
				// dataCzas null while the other fields keep their values.
				try { tmp.okresO = dr.IsNull("OkresO") ? (Int32?)null : Int32.Parse(dr["OkresO"].ToString()); } catch { }
				try { tmp.okresStatusRej = dr.IsNull("OkresStatusRej") ? (Int32?)null : Int32.Parse(dr["OkresStatusRej"].ToString()); } catch { }
				try { tmp.opisStatusRej = dr.IsNull("OpisStatusRej") ? null : dr["OpisStatusRej"].ToString(); } catch { }
				try { tmp.symbolModulu = dr.IsNull("SymbolModulu") ? null : dr["SymbolModulu"].ToString(); } catch { }
				try { tmp.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); } catch { }
				try { tmp.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); } catch { }
				return tmp;
			} catch { }
			return null;
		}
		#endregion

		#region int SzukajPozWDT(FKOkresyStatusyRejestracji x, DataTable dt)
		public static int SzukajPozWDT(FKOkresyStatusyRejestracji x, DataTable dt) {
			if (x != null) {
				int p = 0;
				while (p < dt.Rows.Count && (dt.Rows[p]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[p]["OkresStatusRej"].ToString() != x.okresStatusRej.ToString())) p++;
				// Returns the row index, or -1 when the scan reaches the end without a match.
				if (p != dt.Rows.Count) return p;
				return -1;
			}
			return -1;
		}
		#endregion

		#region FKOkresyStatusyRejestracji SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		public static FKOkresyStatusyRejestracji SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt) {
			try {
				int p = 0;
				while (p < dt.Rows.Count && dt.Rows[p][nazwaKolumny].ToString() != wartKolumny) p++;
				if (p == dt.Rows.Count) return null;
				return DataRow2FKOkresyStatusyRejestracji(dt.Rows[p]);
			} catch { }
			return null;
		}
		#endregion

		#region IKlasaDziedzinowa
		public IKlasaDziedzinowa I_PobierzObiekt(string klucz) {
			return null;
		}
		public bool I_SprawdzPoprawnosc(string klucz) {
			return false;
		}
		public string I_PobierzOpis(string klucz) {
			return "";
		}
		public string I_DajKlucz() {
			return "";
		}
		#endregion

		#region DataSet DajWszystko(int okresO, DataSet ds)
		public static DataSet DajWszystko(int okresO, DataSet ds) {
			// Unlike the other queries, this one has a single filter, passed as a non-null Int32
			// of size 4. It fills the same table name and sets the same composite key.
			baza.PolDajDS_DA("select okresO, okresStatusRej, opisStatusRej, symbolModulu, oper, dataCzas from FKOkresyStatusyRejestracji where OkresO=@0"
				, "FKOkresyStatusyRejestracji", ds, okresO, DbType.Int32, 4);
			ds.Tables["FKOkresyStatusyRejestracji"].PrimaryKey = new DataColumn[] { ds.Tables["FKOkresyStatusyRejestracji"].Columns["OkresO"], ds.Tables["FKOkresyStatusyRejestracji"].Columns["OkresStatusRej"] };
			return ds;
		}
		#endregion
	}
	#endregion


}
