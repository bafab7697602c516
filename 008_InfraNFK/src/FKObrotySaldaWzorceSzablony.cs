/*
 * Maps rows of the FKObrotySaldaWzorceSzablony table to objects and back. Each row is keyed by
 * period, operator, template symbol and row number. All SQL runs through a static DostepBd and
 * reads the login from a static Uprawnienia, so SetBaza and SetUprawnienia must be called before
 * any query or write. Readers either fill a caller's DataSet or build one object through
 * DataRow2FKObrotySaldaWzorceSzablony. Writers insert, update, delete or copy rows, stamping the
 * current login and the server time. Usun rewrites the row through Modyfikuj and then deletes it,
 * inside a transaction it commits only if it opened it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using Infra.Bezpieczenstwo;
using Infra.Narzedzia;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK
{
	/// <summary>
	/// Each instance mirrors one row; okresO, operator_, wzrObrSaldaSymb and
	/// wzrObrSaldaNrKolWiersza together form the key used by every single-row where clause below.
	/// </summary>
	[InitDb]
	[InitUpr]
	public class FKObrotySaldaWzorceSzablony: IKlasaDziedzinowa{
		/// <summary>
		/// Sent as DbType.Int16 with size 2 in the single-row statements, but as Int32 with size 4
		/// in DajWszystko(int, DataSet) and KopiujSzablony.
		/// </summary>
		public int? okresO;
		/// <summary>
		/// The trailing underscore is needed because operator is a C# keyword; it maps to the
		/// Operator column.
		/// </summary>
		public string operator_;
		public string wzrObrSaldaSymb;
		public int? wzrObrSaldaNrKolWiersza;
		public string funObrSaldaSymb;
		/// <summary>
		/// OperZaloz and DataCzasZaloz are set on insert from the login and GetDate; Oper and
		/// DataCzas are restamped on every insert and update.
		/// </summary>
		public string operZaloz;
		public DateTime? dataCzasZaloz;
		public string oper;
		public DateTime? dataCzas;

		/// <summary>
		/// Shared by all instances; it stays null until SetBaza runs, so any query before that
		/// throws NullReferenceException.
		/// </summary>
		static DostepBd baza;
		public static void SetBaza(DostepBd baza1){ baza=baza1; }

		/// <summary>
		/// Only its Login is read, by Dopisz, Modyfikuj, Usun and KopiujSzablony, and it must be
		/// non-null because its Length is taken.
		/// </summary>
		static Uprawnienia upr;
		public static void SetUprawnienia(Uprawnienia upr1){ upr=upr1; }

		/// <summary>
		/// Only copies the values and touches no database; Dopisz still ignores the four audit
		/// arguments.
		/// </summary>
		public FKObrotySaldaWzorceSzablony(int? okresO, string operator_, string wzrObrSaldaSymb, int? wzrObrSaldaNrKolWiersza, string funObrSaldaSymb, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
		{
			this.okresO = okresO;
			this.operator_ = operator_;
			this.wzrObrSaldaSymb = wzrObrSaldaSymb;
			this.wzrObrSaldaNrKolWiersza = wzrObrSaldaNrKolWiersza;
			this.funObrSaldaSymb = funObrSaldaSymb;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}

		public FKObrotySaldaWzorceSzablony()
		{
		}

		/// <summary>
		/// Loads the whole table into ds, then sets the four-column composite key so callers can
		/// use Rows.Find with the same key order.
		/// </summary>
		public static DataSet DajWszystko(DataSet ds){
			baza.PolDajDS_DA("select okresO, operator, wzrObrSaldaSymb, wzrObrSaldaNrKolWiersza, funObrSaldaSymb, operZaloz, dataCzasZaloz, oper, dataCzas from FKObrotySaldaWzorceSzablony",
				"FKObrotySaldaWzorceSzablony",
				ds);
			ds.Tables["FKObrotySaldaWzorceSzablony"].PrimaryKey=new DataColumn[]{ds.Tables["FKObrotySaldaWzorceSzablony"].Columns["OkresO"], ds.Tables["FKObrotySaldaWzorceSzablony"].Columns["Operator"], ds.Tables["FKObrotySaldaWzorceSzablony"].Columns["WzrObrSaldaSymb"], ds.Tables["FKObrotySaldaWzorceSzablony"].Columns["WzrObrSaldaNrKolWiersza"], };
			return ds;
		}

		public static FKObrotySaldaWzorceSzablony DajObiekt(int? okresO, string operator_, string wzrObrSaldaSymb, int? wzrObrSaldaNrKolWiersza){
			// Every parameter is passed as a triple of value, DbType and size: null becomes DBNull
			// with size 1, and a string uses its Length, so "AB" is sent as ("AB", AnsiString, 2).
			// A null key part compares with = and so matches no row under standard SQL null
			// semantics.
			DataTable dt=baza.PolDajDT_DA("select okresO, operator, wzrObrSaldaSymb, wzrObrSaldaNrKolWiersza, funObrSaldaSymb, operZaloz, dataCzasZaloz, oper, dataCzas from FKObrotySaldaWzorceSzablony where OkresO=@0 AND Operator=@1 AND WzrObrSaldaSymb=@2 AND WzrObrSaldaNrKolWiersza=@3",
				okresO==null ? DBNull.Value : (object)okresO, DbType.Int16, okresO==null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wzrObrSaldaSymb == null ? DBNull.Value : (object)wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb == null ? 1 : wzrObrSaldaSymb.Length, wzrObrSaldaNrKolWiersza==null ? DBNull.Value : (object)wzrObrSaldaNrKolWiersza, DbType.Int16, wzrObrSaldaNrKolWiersza==null ? 1 : 2);
			FKObrotySaldaWzorceSzablony ret=null;
			// Only the first row is used; when no row matches, the method returns null.
			if(dt.Rows.Count>0)ret=DataRow2FKObrotySaldaWzorceSzablony(dt.Rows[0]);
			return ret;
		}

		public static Boolean CzyIstnieje(int? okresO, string operator_, string wzrObrSaldaSymb, int? wzrObrSaldaNrKolWiersza){
			// The key parameters are packed as in DajObiekt, and any count above zero counts as
			// existing.
			bool ret = baza.PolDajInt("select count(*) from FKObrotySaldaWzorceSzablony where OkresO=@0 AND Operator=@1 AND WzrObrSaldaSymb=@2 AND WzrObrSaldaNrKolWiersza=@3",
				okresO==null ? DBNull.Value : (object)okresO, DbType.Int16, okresO==null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wzrObrSaldaSymb == null ? DBNull.Value : (object)wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb == null ? 1 : wzrObrSaldaSymb.Length, wzrObrSaldaNrKolWiersza==null ? DBNull.Value : (object)wzrObrSaldaNrKolWiersza, DbType.Int16, wzrObrSaldaNrKolWiersza==null ? 1 : 2)>0;
			return ret;
			}

		public bool Dopisz() {
			// Both OperZaloz (@5) and Oper (@6) are bound to upr.Login and both dates come from
			// the server's GetDate(), so the object's own audit fields are not written; the result
			// is true whenever PolBezW returns.
			baza.PolBezW("insert into FKObrotySaldaWzorceSzablony(OkresO, Operator, WzrObrSaldaSymb, WzrObrSaldaNrKolWiersza, FunObrSaldaSymb, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate(), @6, GetDate())",
				okresO==null ? DBNull.Value : (object)okresO, DbType.Int16, okresO==null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wzrObrSaldaSymb == null ? DBNull.Value : (object)wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb == null ? 1 : wzrObrSaldaSymb.Length, wzrObrSaldaNrKolWiersza==null ? DBNull.Value : (object)wzrObrSaldaNrKolWiersza, DbType.Int16, wzrObrSaldaNrKolWiersza==null ? 1 : 2, funObrSaldaSymb == null ? DBNull.Value : (object)funObrSaldaSymb, DbType.AnsiString, funObrSaldaSymb == null ? 1 : funObrSaldaSymb.Length, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
			}

		public bool Modyfikuj() {
			// @0 to @3 and @8 to @11 are bound from the same key fields, so the key columns are
			// rewritten with their own values and the row is found by the object's current key.
			// OperZaloz and DataCzasZaloz are written back from the object, so an object whose
			// audit fields are null would clear them. A key that matches nothing changes no row
			// and still yields true.
			baza.PolBezW("update FKObrotySaldaWzorceSzablony set OkresO=@0, Operator=@1, WzrObrSaldaSymb=@2, WzrObrSaldaNrKolWiersza=@3, FunObrSaldaSymb=@4, OperZaloz=@5, DataCzasZaloz=@6, Oper=@7, DataCzas=GetDate() where OkresO=@8 and Operator=@9 and WzrObrSaldaSymb=@10 and WzrObrSaldaNrKolWiersza=@11",
				okresO==null ? DBNull.Value : (object)okresO, DbType.Int16, okresO==null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wzrObrSaldaSymb == null ? DBNull.Value : (object)wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb == null ? 1 : wzrObrSaldaSymb.Length, wzrObrSaldaNrKolWiersza==null ? DBNull.Value : (object)wzrObrSaldaNrKolWiersza, DbType.Int16, wzrObrSaldaNrKolWiersza==null ? 1 : 2, funObrSaldaSymb == null ? DBNull.Value : (object)funObrSaldaSymb, DbType.AnsiString, funObrSaldaSymb == null ? 1 : funObrSaldaSymb.Length, operZaloz == null ? DBNull.Value : (object)operZaloz, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz==null ? DBNull.Value : (object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz==null ? 1 : 4, upr.Login, DbType.AnsiString, upr.Login.Length, okresO==null ? DBNull.Value : (object)okresO, DbType.Int16, okresO==null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wzrObrSaldaSymb == null ? DBNull.Value : (object)wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb == null ? 1 : wzrObrSaldaSymb.Length, wzrObrSaldaNrKolWiersza==null ? DBNull.Value : (object)wzrObrSaldaNrKolWiersza, DbType.Int16, wzrObrSaldaNrKolWiersza==null ? 1 : 2);
			return true;
			}

		public bool Usun() {
			// otworzylem is true only when this call started the transaction, so only then does
			// Usun commit or roll back and close the connection; otherwise the caller's
			// transaction decides.
			baza.OtworzPolaczenie();
			bool otworzylem=baza.OtworzTransakcje();

			// These local fields only update the object; Modyfikuj itself writes Oper from
			// upr.Login and DataCzas from GetDate().
			this.oper=upr.Login;
			this.dataCzas=DateTime.Now;
			try{
				// The update runs first, within the same transaction, so the row carries the
				// deleting login and time at the moment it is removed.
				Modyfikuj();

				baza.PolBezW("delete from FKObrotySaldaWzorceSzablony where OkresO=@0 and Operator=@1 and WzrObrSaldaSymb=@2 and WzrObrSaldaNrKolWiersza=@3 ",
					okresO==null ? DBNull.Value : (object)okresO, DbType.Int16, okresO==null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wzrObrSaldaSymb == null ? DBNull.Value : (object)wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb == null ? 1 : wzrObrSaldaSymb.Length, wzrObrSaldaNrKolWiersza==null ? DBNull.Value : (object)wzrObrSaldaNrKolWiersza, DbType.Int16, wzrObrSaldaNrKolWiersza==null ? 1 : 2);
				if (otworzylem){ baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
			}catch(Exception ex){
				// Rolls back only a transaction this call opened, then rethrows the error to the
				// caller.
				if(otworzylem){ baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
				throw ex;
			}
			return true;
			}

		/// <summary>
		/// Each column is read through its string form and parsed back, and each sits in its own
		/// try, so a missing column or an unparsable value leaves only that field null instead of
		/// failing the row. DateTime values make a round trip through text in the current culture.
		/// </summary>
		public static FKObrotySaldaWzorceSzablony DataRow2FKObrotySaldaWzorceSzablony(DataRow dr){
			try{
				FKObrotySaldaWzorceSzablony ret=new FKObrotySaldaWzorceSzablony();
				try{ ret.okresO=dr.IsNull("OkresO") ? null : (int?)Int32.Parse(dr["OkresO"].ToString()); }catch{}
				try{ ret.operator_=dr.IsNull("Operator") ? null : (string)dr["Operator"].ToString(); }catch{}
				try{ ret.wzrObrSaldaSymb=dr.IsNull("WzrObrSaldaSymb") ? null : (string)dr["WzrObrSaldaSymb"].ToString(); }catch{}
				try{ ret.wzrObrSaldaNrKolWiersza=dr.IsNull("WzrObrSaldaNrKolWiersza") ? null : (int?)Int32.Parse(dr["WzrObrSaldaNrKolWiersza"].ToString()); }catch{}
				try{ ret.funObrSaldaSymb=dr.IsNull("FunObrSaldaSymb") ? null : (string)dr["FunObrSaldaSymb"].ToString(); }catch{}
				try{ ret.operZaloz=dr.IsNull("OperZaloz") ? null : (string)dr["OperZaloz"].ToString(); }catch{}
				try{ ret.dataCzasZaloz=dr.IsNull("DataCzasZaloz") ? null : (DateTime?)DateTime.Parse(dr["DataCzasZaloz"].ToString()); }catch{}
				try{ ret.oper=dr.IsNull("Oper") ? null : (string)dr["Oper"].ToString(); }catch{}
				try{ ret.dataCzas=dr.IsNull("DataCzas") ? null : (DateTime?)DateTime.Parse(dr["DataCzas"].ToString()); }catch{}
				return ret;
			}catch{
				return null;
			}
		}

		/// <summary>
		/// Linear scan that compares the string forms of the four key columns and returns the index
		/// of the first match, or -1. A null nullable int prints as "" just as DBNull does, so null
		/// keys match; operator_ and wzrObrSaldaSymb must be non-null because ToString is called on
		/// them.
		/// </summary>
		public static int SzukajPozWDT(FKObrotySaldaWzorceSzablony x, DataTable dt){
			if(x==null)return -1;
			int i=0;
			while(i<dt.Rows.Count)
			{
				if( dt.Rows[i]["OkresO"].ToString()!=x.okresO.ToString() || dt.Rows[i]["Operator"].ToString()!=x.operator_.ToString() || dt.Rows[i]["WzrObrSaldaSymb"].ToString()!=x.wzrObrSaldaSymb.ToString() || dt.Rows[i]["WzrObrSaldaNrKolWiersza"].ToString()!=x.wzrObrSaldaNrKolWiersza.ToString()){i++; continue;}else{break;}
			}
			if(i!=dt.Rows.Count) return i;
			return -1;
		}

		/// <summary>
		/// Returns the first row whose column, as a string, equals wartKolumny, converted to an
		/// object; an unknown column name throws inside the try, so it returns null exactly like a
		/// value that is not found.
		/// </summary>
		public static FKObrotySaldaWzorceSzablony SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt){
			try{
				int i=0;
				while(i<dt.Rows.Count)
				{
					if( dt.Rows[i][nazwaKolumny].ToString()!=wartKolumny){i++; continue;}else{break;}
				}
				if(i==dt.Rows.Count) return null;
				return DataRow2FKObrotySaldaWzorceSzablony(dt.Rows[i]);
			}catch{
				return null;
			}
			}

		#region Metody z interface'u IKlasaDziedzinowa

		/// <summary>
		/// Every interface member returns a fixed empty result (null, false or an empty string),
		/// whatever key is given.
		/// </summary>
		public IKlasaDziedzinowa I_PobierzObiekt(string klucz){
			return null;
		}
		public bool I_SprawdzPoprawnosc(string klucz){
			return false;
		}
		public string I_PobierzOpis(string klucz){
			return "";
		}
		public string I_DajKlucz(){
			return "";
		}
		#endregion Metody z interface'u IKlasaDziedzinowa

		/// <summary>
		/// Same as the unfiltered overload but limited to one period; here okresO is sent as Int32
		/// with size 4.
		/// </summary>
		public static DataSet DajWszystko(int okres, DataSet ds){
			baza.PolDajDS_DA("select okresO, operator, wzrObrSaldaSymb, wzrObrSaldaNrKolWiersza, funObrSaldaSymb, operZaloz, dataCzasZaloz, oper, dataCzas from FKObrotySaldaWzorceSzablony where OkresO=@0",
				"FKObrotySaldaWzorceSzablony",
				ds, okres, DbType.Int32, 4);
			ds.Tables["FKObrotySaldaWzorceSzablony"].PrimaryKey=new DataColumn[]{ds.Tables["FKObrotySaldaWzorceSzablony"].Columns["OkresO"], ds.Tables["FKObrotySaldaWzorceSzablony"].Columns["Operator"], ds.Tables["FKObrotySaldaWzorceSzablony"].Columns["WzrObrSaldaSymb"], ds.Tables["FKObrotySaldaWzorceSzablony"].Columns["WzrObrSaldaNrKolWiersza"], };
			return ds;
		}

		/// <summary>
		/// Joins the function table to add its FunObrSaldaNz column under the alias
		/// FKObrotySaldaFunkcjeFunObrSaldaNz. The inner join with FkObrotySaldaWzorce keeps only
		/// templates whose WzrObrSaldaDla equals the code for raportDla; rows with no matching
		/// function or template are dropped. No primary key is set on the loaded table.
		/// </summary>
		public static void DajWszystkoOkresOMod(int okresO, string operator_, RaportDlaEnum raportDla, DataSet ds){

			// A null operator is replaced by an empty string so that Length can be taken and rows
			// stored with an empty Operator match.
			if(operator_ == null){
				operator_ = string.Empty;
			}

			string sql = 
				"SELECT\tSzablony.OkresO, Szablony.Operator, Szablony.WzrObrSaldaSymb, Szablony.WzrObrSaldaNrKolWiersza, Szablony.FunObrSaldaSymb, Szablony.OperZaloz, Szablony.DataCzasZaloz, Szablony.Oper, Szablony.DataCzas, Fun.FunObrSaldaNz FKObrotySaldaFunkcjeFunObrSaldaNz\r\n" +
				"FROM\tFKObrotySaldaWzorceSzablony Szablony\r\n" +
				"INNER JOIN FkObrotySaldaFunkcje Fun\r\n" +
				"    ON  Fun.FunObrSaldaSymb = Szablony.FunObrSaldaSymb\r\n" +
				"INNER JOIN FkObrotySaldaWzorce Wzorce\r\n" +
				"    ON  Wzorce.OkresO = Szablony.OkresO\r\n" +
				"    AND Wzorce.Operator = Szablony.Operator\r\n" +
				"    AND Wzorce.WzrObrSaldaSymb = Szablony.WzrObrSaldaSymb\r\n" +
				"WHERE\tSzablony.OkresO = @0\r\n" +
				"    AND Szablony.Operator = @1\r\n";

			// The template-type filter is appended as @2, and its length comes from calling DajKod
			// a second time.
			baza.PolDajDS_DA(sql+("    AND Wzorce.WzrObrSaldaDla = @2"), "FKObrotySaldaWzorceSzablony", ds, okresO,
				DbType.Int16, 2, operator_, 
				DbType.AnsiString, operator_.Length, RaportDlaEnumRozszerzenia.DajKod(raportDla), DbType.AnsiString, RaportDlaEnumRozszerzenia.DajKod(raportDla).Length);
		}

		/// <summary>
		/// Same join with functions but without the template-type filter; wzrObrSaldaSymb must be
		/// non-null because its Length is read.
		/// </summary>
		public static void DajWszystkoOkresOWzorzec(int okresO, string wzrObrSaldaSymb, string operator_, DataSet ds){

			if(operator_ == null){
				operator_ = string.Empty;
			}

			string sql = 
				"SELECT\tSzablony.OkresO, Szablony.Operator, Szablony.WzrObrSaldaSymb, Szablony.WzrObrSaldaNrKolWiersza, Szablony.FunObrSaldaSymb, Szablony.OperZaloz, Szablony.DataCzasZaloz, Szablony.Oper, Szablony.DataCzas, Fun.FunObrSaldaNz FKObrotySaldaFunkcjeFunObrSaldaNz\r\n" +
				"FROM\tFKObrotySaldaWzorceSzablony Szablony\r\n" +
				"INNER JOIN FkObrotySaldaFunkcje Fun\r\n" +
				"    ON  Fun.FunObrSaldaSymb = Szablony.FunObrSaldaSymb\r\n" +
				"WHERE\tSzablony.OkresO = @0\r\n" +
				"    AND Szablony.WzrObrSaldaSymb = @1\r\n" +
				"    AND Szablony.Operator = @2";

			baza.PolDajDS_DA(sql, "FKObrotySaldaWzorceSzablony", ds, okresO, 
				DbType.Int16, 2, 
				wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb.Length,
				operator_, DbType.AnsiString, operator_.Length);
		}


		/// <summary>
		/// Removes every row of one template in one period, whatever its row number; a null
		/// operator is treated as an empty string, as in the readers.
		/// </summary>
		public static void UsunSzablonyDlaWzorca(int okresO, string wzrObrSaldaSymb, string operator_){

			if(operator_ == null){
				operator_ = string.Empty;
			}

			string sql =
				"DELETE\tFROM FKObrotySaldaWzorceSzablony\t\r\n" +
				"WHERE\tOkresO = @0\r\n"+
				"\tAND\tWzrObrSaldaSymb = @1\r\n" +
				"    AND Operator = @2";

			baza.PolBezW(sql, okresO, DbType.Int16, 2,
				wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb.Length, 
				operator_, DbType.AnsiString, operator_.Length);
		}

		public static void KopiujSzablony(
			int okresOZrodlo, string wzrObrSaldaSymbZrodlo, string operatorZrodlo,
			int okresOCel, string wzrObrSaldaSymbCel, string operatorCel
		){
			string sql =
				"INSERT\tINTO FKObrotySaldaWzorceSzablony (OkresO, Operator, WzrObrSaldaSymb, WzrObrSaldaNrKolWiersza, FunObrSaldaSymb, OperZaloz, DataCzasZaloz, Oper, DataCzas)\r\n" +
				"SELECT\t@3, @5, @4, WzrObrSaldaNrKolWiersza, FunObrSaldaSymb, @6, GETDATE(), @6, GETDATE()\r\n" +
				"FROM\tFKObrotySaldaWzorceSzablony\r\n" +
				"WHERE\tOkresO = @0\r\n" +
				"\tAND\tWzrObrSaldaSymb = @1\r\n" +
				"    AND Operator = @2";

			baza.PolBezW(sql, okresOZrodlo, DbType.Int32, 4,
				wzrObrSaldaSymbZrodlo, DbType.AnsiString, wzrObrSaldaSymbZrodlo.Length, 
				operatorZrodlo, DbType.AnsiString, operatorZrodlo.Length,
				okresOCel, DbType.Int32, 4,
				wzrObrSaldaSymbCel, DbType.AnsiString, wzrObrSaldaSymbCel.Length, 
				operatorCel, DbType.AnsiString, operatorCel.Length,
				upr.Login, DbType.AnsiString, upr.Login.Length);
		}
	}
}
