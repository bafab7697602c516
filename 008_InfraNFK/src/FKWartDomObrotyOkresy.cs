/*
 * Maps rows of the FKWartDomObrotyOkresy table to objects and back, keyed by the four columns
 * OkresO, Operator, WzrObrSaldaSymb and WzrObrSaldaNrKolWiersza. The static database and
 * permission holders must be set through SetBaza and SetUprawnienia before any other member runs,
 * because every query goes through them. Static readers fill a caller's DataSet or return one
 * object built by DataRow2FKWartDomObrotyOkresy. Instance methods insert, update or delete the row
 * matching the object's current key. Usun runs an update and then a delete in one transaction.
 * Helpers also search a loaded DataTable and read or delete a template's period rows.
 */
using System;
using System.Data;
using Infra;
using Infra.Bazy;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.NFK
{
	/// <summary>
	/// One object stands for one table row; a row is identified by its four key fields, so two
	/// objects with equal keys refer to the same row.
	/// </summary>
	[InitDb]
	[InitUpr]
	public class FKWartDomObrotyOkresy : IKlasaDziedzinowa
	{
		/// <summary>
		/// The first four fields form the row key used in every WHERE clause below; changing them
		/// on an object changes which row Modyfikuj and Usun target.
		/// </summary>
		public int? okresO;
		public string operator_;
		public string wzrObrSaldaSymb;
		public int? wzrObrSaldaNrKolWiersza;
		public string funObrSaldaSymb;
		public int? wzrObrSaldaOkresDomRokOd;
		public int? wzrObrSaldaOkresDomMcOd;
		public int? wzrObrSaldaOkresDomRokDo;
		public int? wzrObrSaldaOkresDomMcDo;
		public DateTime? wzrObrSaldaDomDataDo;
		public DateTime? wzrObrSaldaDomDataOd;
		/// <summary>
		/// These four audit fields are ignored by Dopisz, which stamps them from the login and
		/// server time; Modyfikuj writes back operZaloz and dataCzasZaloz as they are held.
		/// </summary>
		public string operZaloz;
		public DateTime? dataCzasZaloz;
		public string oper;
		public DateTime? dataCzas;

		/// <summary>
		/// Shared by every instance and every call, so one SetBaza call affects the whole process;
		/// calling a data method first dereferences null.
		/// </summary>
		static DostepBd baza = null; 
		static Uprawnienia upr = null;
		public static void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}
		
		public static void SetUprawnienia(Uprawnienia upr1)
		{
			upr = upr1;
		}
		
		public FKWartDomObrotyOkresy(int? okresO, string operator_, string wzrObrSaldaSymb, int? wzrObrSaldaNrKolWiersza, string funObrSaldaSymb, int? wzrObrSaldaOkresDomRokOd, int? wzrObrSaldaOkresDomMcOd, int? wzrObrSaldaOkresDomRokDo, int? wzrObrSaldaOkresDomMcDo, DateTime? wzrObrSaldaDomDataDo, DateTime? wzrObrSaldaDomDataOd, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
		{
			this.okresO = okresO;
			this.operator_ = operator_;
			this.wzrObrSaldaSymb = wzrObrSaldaSymb;
			this.wzrObrSaldaNrKolWiersza = wzrObrSaldaNrKolWiersza;
			this.funObrSaldaSymb = funObrSaldaSymb;
			this.wzrObrSaldaOkresDomRokOd = wzrObrSaldaOkresDomRokOd;
			this.wzrObrSaldaOkresDomMcOd = wzrObrSaldaOkresDomMcOd;
			this.wzrObrSaldaOkresDomRokDo = wzrObrSaldaOkresDomRokDo;
			this.wzrObrSaldaOkresDomMcDo = wzrObrSaldaOkresDomMcDo;
			this.wzrObrSaldaDomDataDo = wzrObrSaldaDomDataDo;
			this.wzrObrSaldaDomDataOd = wzrObrSaldaDomDataOd;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}
		
		public FKWartDomObrotyOkresy() {}

		/// <summary>
		/// Loads the whole table into a table of ds with the same name and marks the four key
		/// columns as its primary key, so callers can use Rows.Find on it.
		/// </summary>
		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select okresO, operator, wzrObrSaldaSymb, wzrObrSaldaNrKolWiersza, funObrSaldaSymb, wzrObrSaldaOkresDomRokOd, wzrObrSaldaOkresDomMcOd, wzrObrSaldaOkresDomRokDo, wzrObrSaldaOkresDomMcDo, wzrObrSaldaDomDataDo, wzrObrSaldaDomDataOd, operZaloz, dataCzasZaloz, oper, dataCzas from FKWartDomObrotyOkresy", "FKWartDomObrotyOkresy", ds);
			// Key columns are looked up by capitalised names while the SELECT uses lowercase ones;
			// DataColumnCollection falls back to a case-insensitive match, so "OkresO" finds
			// okresO.
			ds.Tables["FKWartDomObrotyOkresy"].PrimaryKey = new DataColumn[] { ds.Tables["FKWartDomObrotyOkresy"].Columns["OkresO"], ds.Tables["FKWartDomObrotyOkresy"].Columns["Operator"], ds.Tables["FKWartDomObrotyOkresy"].Columns["WzrObrSaldaSymb"], ds.Tables["FKWartDomObrotyOkresy"].Columns["WzrObrSaldaNrKolWiersza"] };
			return ds;
		}

		/// <summary>
		/// Returns the first matching row as an object, or null when the key finds nothing.
		/// </summary>
		public static FKWartDomObrotyOkresy DajObiekt(int? okresO, string operator_, string wzrObrSaldaSymb, int? wzrObrSaldaNrKolWiersza)
		{
			// Every parameter is passed as a value, DbType and size triple; a null value becomes
			// DBNull with size 1, a short takes 2 and a string its own length, for example "ABC"
			// gives size 3.
			DataTable dt = baza.PolDajDT_DA("select okresO, operator, wzrObrSaldaSymb, wzrObrSaldaNrKolWiersza, funObrSaldaSymb, wzrObrSaldaOkresDomRokOd, wzrObrSaldaOkresDomMcOd, wzrObrSaldaOkresDomRokDo, wzrObrSaldaOkresDomMcDo, wzrObrSaldaDomDataDo, wzrObrSaldaDomDataOd, operZaloz, dataCzasZaloz, oper, dataCzas from FKWartDomObrotyOkresy where OkresO=@0 AND Operator=@1 AND WzrObrSaldaSymb=@2 AND WzrObrSaldaNrKolWiersza=@3", okresO==null ? (object)DBNull.Value : (object)(int)okresO, DbType.Int16, okresO==null ? 1 : 2, operator_==null ? (object)DBNull.Value : operator_, DbType.AnsiString, operator_==null ? 1 : operator_.Length, wzrObrSaldaSymb==null ? (object)DBNull.Value : wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb==null ? 1 : wzrObrSaldaSymb.Length, wzrObrSaldaNrKolWiersza==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaNrKolWiersza, DbType.Int16, wzrObrSaldaNrKolWiersza==null ? 1 : 2);
			FKWartDomObrotyOkresy x = null;
			if(dt.Rows.Count > 0)
				x = DataRow2FKWartDomObrotyOkresy(dt.Rows[0]);
			return x;
		}
		
		/// <summary>
		/// Counts rows matching the key and reports true when the count is above zero; it does not
		/// load the row.
		/// </summary>
		public static bool CzyIstnieje(int? okresO, string operator_, string wzrObrSaldaSymb, int? wzrObrSaldaNrKolWiersza)
		{
			return baza.PolDajInt("select count(*) from FKWartDomObrotyOkresy where OkresO=@0 AND Operator=@1 AND WzrObrSaldaSymb=@2 AND WzrObrSaldaNrKolWiersza=@3", okresO==null ? (object)DBNull.Value : (object)(int)okresO, DbType.Int16, okresO==null ? 1 : 2, operator_==null ? (object)DBNull.Value : operator_, DbType.AnsiString, operator_==null ? 1 : operator_.Length, wzrObrSaldaSymb==null ? (object)DBNull.Value : wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb==null ? 1 : wzrObrSaldaSymb.Length, wzrObrSaldaNrKolWiersza==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaNrKolWiersza, DbType.Int16, wzrObrSaldaNrKolWiersza==null ? 1 : 2) > 0;
		}

		/// <summary>
		/// Inserts the object's fields as a new row; both the creator and the last-change operator
		/// come from upr.Login and both timestamps from GetDate(). It returns true on every path
		/// that gets past the insert.
		/// </summary>
		public bool Dopisz()
		{
			// Thirteen placeholders cover fifteen columns because the two timestamps are GetDate()
			// and @11 and @12 both carry the login.
			baza.PolBezW("insert into FKWartDomObrotyOkresy(OkresO, Operator, WzrObrSaldaSymb, WzrObrSaldaNrKolWiersza, FunObrSaldaSymb, WzrObrSaldaOkresDomRokOd, WzrObrSaldaOkresDomMcOd, WzrObrSaldaOkresDomRokDo, WzrObrSaldaOkresDomMcDo, WzrObrSaldaDomDataDo, WzrObrSaldaDomDataOd, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, GetDate(), @12, GetDate())", okresO==null ? (object)DBNull.Value : (object)(int)okresO, DbType.Int16, okresO==null ? 1 : 2, operator_==null ? (object)DBNull.Value : operator_, DbType.AnsiString, operator_==null ? 1 : operator_.Length, wzrObrSaldaSymb==null ? (object)DBNull.Value : wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb==null ? 1 : wzrObrSaldaSymb.Length, wzrObrSaldaNrKolWiersza==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaNrKolWiersza, DbType.Int16, wzrObrSaldaNrKolWiersza==null ? 1 : 2, funObrSaldaSymb==null ? (object)DBNull.Value : funObrSaldaSymb, DbType.AnsiString, funObrSaldaSymb==null ? 1 : funObrSaldaSymb.Length, wzrObrSaldaOkresDomRokOd==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaOkresDomRokOd, DbType.Int16, wzrObrSaldaOkresDomRokOd==null ? 1 : 2, wzrObrSaldaOkresDomMcOd==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaOkresDomMcOd, DbType.Int16, wzrObrSaldaOkresDomMcOd==null ? 1 : 2, wzrObrSaldaOkresDomRokDo==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaOkresDomRokDo, DbType.Int16, wzrObrSaldaOkresDomRokDo==null ? 1 : 2, wzrObrSaldaOkresDomMcDo==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaOkresDomMcDo, DbType.Int16, wzrObrSaldaOkresDomMcDo==null ? 1 : 2, wzrObrSaldaDomDataDo==null ? (object)DBNull.Value : (object)(DateTime)wzrObrSaldaDomDataDo, DbType.DateTime, wzrObrSaldaDomDataDo==null ? 1 : 4, wzrObrSaldaDomDataOd==null ? (object)DBNull.Value : (object)(DateTime)wzrObrSaldaDomDataOd, DbType.DateTime, wzrObrSaldaDomDataOd==null ? 1 : 4, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		/// <summary>
		/// Rewrites every column of the row found by the object's key. Because the WHERE uses the
		/// same key fields as the SET, the key columns receive their current values again. Oper
		/// becomes the login and DataCzas the server time.
		/// </summary>
		public bool Modyfikuj()
		{
			baza.PolBezW("update FKWartDomObrotyOkresy set OkresO=@0, Operator=@1, WzrObrSaldaSymb=@2, WzrObrSaldaNrKolWiersza=@3, FunObrSaldaSymb=@4, WzrObrSaldaOkresDomRokOd=@5, WzrObrSaldaOkresDomMcOd=@6, WzrObrSaldaOkresDomRokDo=@7, WzrObrSaldaOkresDomMcDo=@8, WzrObrSaldaDomDataDo=@9, WzrObrSaldaDomDataOd=@10, OperZaloz=@11, DataCzasZaloz=@12, Oper=@13, DataCzas=GetDate() where OkresO=@14 and Operator=@15 and WzrObrSaldaSymb=@16 and WzrObrSaldaNrKolWiersza=@17", okresO==null ? (object)DBNull.Value : (object)(int)okresO, DbType.Int16, okresO==null ? 1 : 2, operator_==null ? (object)DBNull.Value : operator_, DbType.AnsiString, operator_==null ? 1 : operator_.Length, wzrObrSaldaSymb==null ? (object)DBNull.Value : wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb==null ? 1 : wzrObrSaldaSymb.Length, wzrObrSaldaNrKolWiersza==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaNrKolWiersza, DbType.Int16, wzrObrSaldaNrKolWiersza==null ? 1 : 2, funObrSaldaSymb==null ? (object)DBNull.Value : funObrSaldaSymb, DbType.AnsiString, funObrSaldaSymb==null ? 1 : funObrSaldaSymb.Length, wzrObrSaldaOkresDomRokOd==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaOkresDomRokOd, DbType.Int16, wzrObrSaldaOkresDomRokOd==null ? 1 : 2, wzrObrSaldaOkresDomMcOd==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaOkresDomMcOd, DbType.Int16, wzrObrSaldaOkresDomMcOd==null ? 1 : 2, wzrObrSaldaOkresDomRokDo==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaOkresDomRokDo, DbType.Int16, wzrObrSaldaOkresDomRokDo==null ? 1 : 2, wzrObrSaldaOkresDomMcDo==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaOkresDomMcDo, DbType.Int16, wzrObrSaldaOkresDomMcDo==null ? 1 : 2, wzrObrSaldaDomDataDo==null ? (object)DBNull.Value : (object)(DateTime)wzrObrSaldaDomDataDo, DbType.DateTime, wzrObrSaldaDomDataDo==null ? 1 : 4, wzrObrSaldaDomDataOd==null ? (object)DBNull.Value : (object)(DateTime)wzrObrSaldaDomDataOd, DbType.DateTime, wzrObrSaldaDomDataOd==null ? 1 : 4, operZaloz==null ? (object)DBNull.Value : operZaloz, DbType.AnsiString, operZaloz==null ? 1 : operZaloz.Length, dataCzasZaloz==null ? (object)DBNull.Value : (object)(DateTime)dataCzasZaloz, DbType.DateTime, dataCzasZaloz==null ? 1 : 4, upr.Login, DbType.AnsiString, upr.Login.Length, okresO==null ? (object)DBNull.Value : (object)(int)okresO, DbType.Int16, okresO==null ? 1 : 2, operator_==null ? (object)DBNull.Value : operator_, DbType.AnsiString, operator_==null ? 1 : operator_.Length, wzrObrSaldaSymb==null ? (object)DBNull.Value : wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb==null ? 1 : wzrObrSaldaSymb.Length, wzrObrSaldaNrKolWiersza==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaNrKolWiersza, DbType.Int16, wzrObrSaldaNrKolWiersza==null ? 1 : 2);
			return true;
		}

		/// <summary>
		/// Stamps the row with the current login and time through Modyfikuj and then deletes it,
		/// both inside one transaction.
		/// </summary>
		public bool Usun()
		{
			baza.OtworzPolaczenie();
			// Only when OtworzTransakcje returns true does this method commit or roll back and
			// close the connection; otherwise the surrounding code is left to end them.
			bool czyByloOtwarteTrans=baza.OtworzTransakcje();
			oper = upr.Login;
			// DataCzas in the table gets GetDate() from Modyfikuj, so this value only updates the
			// in-memory object.
			dataCzas = DateTime.Now;
			try {
				// The update must precede the delete so the last operator and time reach the row
				// before it is removed.
				Modyfikuj();
				baza.PolBezW("delete from FKWartDomObrotyOkresy where OkresO=@0 and Operator=@1 and WzrObrSaldaSymb=@2 and WzrObrSaldaNrKolWiersza=@3 ", okresO==null ? (object)DBNull.Value : (object)(int)okresO, DbType.Int16, okresO==null ? 1 : 2, operator_==null ? (object)DBNull.Value : operator_, DbType.AnsiString, operator_==null ? 1 : operator_.Length, wzrObrSaldaSymb==null ? (object)DBNull.Value : wzrObrSaldaSymb, DbType.AnsiString, wzrObrSaldaSymb==null ? 1 : wzrObrSaldaSymb.Length, wzrObrSaldaNrKolWiersza==null ? (object)DBNull.Value : (object)(int)wzrObrSaldaNrKolWiersza, DbType.Int16, wzrObrSaldaNrKolWiersza==null ? 1 : 2);
				if(czyByloOtwarteTrans) {
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch(Exception e) {
				// On any failure the update and the delete roll back together when this method
				// owns the transaction, and the exception is rethrown.
				if(czyByloOtwarteTrans) {
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw e;
			}
			return true;
		}

		/// <summary>
		/// Builds an object from a row by converting each cell to text and parsing it. Each field
		/// has its own try, so a missing column or unparsable value leaves only that field null.
		/// </summary>
		public static FKWartDomObrotyOkresy DataRow2FKWartDomObrotyOkresy(DataRow dr)
		{
			try {
				FKWartDomObrotyOkresy x = new FKWartDomObrotyOkresy();
				// Parsing goes through ToString, so a short 12 becomes "12" and then 12; dates
				// round-trip through the current culture's text form.
				try { x.okresO = dr.IsNull("OkresO") ? null : (int?)int.Parse(dr["OkresO"].ToString()); } catch {}
				try { x.operator_ = dr.IsNull("Operator") ? null : (string)dr["Operator"].ToString(); } catch {}
				try { x.wzrObrSaldaSymb = dr.IsNull("WzrObrSaldaSymb") ? null : (string)dr["WzrObrSaldaSymb"].ToString(); } catch {}
				try { x.wzrObrSaldaNrKolWiersza = dr.IsNull("WzrObrSaldaNrKolWiersza") ? null : (int?)int.Parse(dr["WzrObrSaldaNrKolWiersza"].ToString()); } catch {}
				try { x.funObrSaldaSymb = dr.IsNull("FunObrSaldaSymb") ? null : (string)dr["FunObrSaldaSymb"].ToString(); } catch {}
				try { x.wzrObrSaldaOkresDomRokOd = dr.IsNull("WzrObrSaldaOkresDomRokOd") ? null : (int?)int.Parse(dr["WzrObrSaldaOkresDomRokOd"].ToString()); } catch {}
				try { x.wzrObrSaldaOkresDomMcOd = dr.IsNull("WzrObrSaldaOkresDomMcOd") ? null : (int?)int.Parse(dr["WzrObrSaldaOkresDomMcOd"].ToString()); } catch {}
				try { x.wzrObrSaldaOkresDomRokDo = dr.IsNull("WzrObrSaldaOkresDomRokDo") ? null : (int?)int.Parse(dr["WzrObrSaldaOkresDomRokDo"].ToString()); } catch {}
				try { x.wzrObrSaldaOkresDomMcDo = dr.IsNull("WzrObrSaldaOkresDomMcDo") ? null : (int?)int.Parse(dr["WzrObrSaldaOkresDomMcDo"].ToString()); } catch {}
				try { x.wzrObrSaldaDomDataDo = dr.IsNull("WzrObrSaldaDomDataDo") ? null : (DateTime?)DateTime.Parse(dr["WzrObrSaldaDomDataDo"].ToString()); } catch {}
				try { x.wzrObrSaldaDomDataOd = dr.IsNull("WzrObrSaldaDomDataOd") ? null : (DateTime?)DateTime.Parse(dr["WzrObrSaldaDomDataOd"].ToString()); } catch {}
				try { x.operZaloz = dr.IsNull("OperZaloz") ? null : (string)dr["OperZaloz"].ToString(); } catch {}
				try { x.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? null : (DateTime?)DateTime.Parse(dr["DataCzasZaloz"].ToString()); } catch {}
				try { x.oper = dr.IsNull("Oper") ? null : (string)dr["Oper"].ToString(); } catch {}
				try { x.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)DateTime.Parse(dr["DataCzas"].ToString()); } catch {}
				return x;
			} catch { return null; }
		}
		
		/// <summary>
		/// Scans dt for the row whose four key cells match x as text and returns its index, or -1
		/// when none does or x is null.
		/// </summary>
		public static int SzukajPozWDT(FKWartDomObrotyOkresy x, DataTable dt)
		{
			if(x != null) {
				int i=0;
				// A null int? field and a DBNull cell both print as an empty string, so a null key
				// part matches a null cell. operator_ and wzrObrSaldaSymb must be non-null, since
				// ToString is called on them.
				while(i < dt.Rows.Count &&
				   (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() ||
				   dt.Rows[i]["Operator"].ToString() != x.operator_.ToString() ||
				   dt.Rows[i]["WzrObrSaldaSymb"].ToString() != x.wzrObrSaldaSymb.ToString() ||
				   dt.Rows[i]["WzrObrSaldaNrKolWiersza"].ToString() != x.wzrObrSaldaNrKolWiersza.ToString()))
					i++;
				// The loop stops either on a match or at Rows.Count, so i equal to Count means no
				// row matched.
				if(i != dt.Rows.Count)
					return i;
				else
					return -1;
			}
			else
				return -1;
		}

		/// <summary>
		/// Returns the first row whose named column, as text, equals wartKolumny, converted to an
		/// object. A null cell compares as "". An unknown column throws inside the try and yields
		/// null.
		/// </summary>
		public static FKWartDomObrotyOkresy SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try {
				int i = 0;
				while(i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
				
				if(i == dt.Rows.Count)
					return null;
				else
					return DataRow2FKWartDomObrotyOkresy(dt.Rows[i]);
			} catch {
				return null;
			}
		}
		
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
		/// Same as DajWszystko but loads only the rows of one OkresO; the parameter goes as Int32
		/// with size 4, not the Int16 used elsewhere.
		/// </summary>
		public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
		{
			baza.PolDajDS_DA(
				 "select okresO, operator, wzrObrSaldaSymb"
				+ ", wzrObrSaldaNrKolWiersza, funObrSaldaSymb"
				+ ", wzrObrSaldaOkresDomRokOd, wzrObrSaldaOkresDomMcOd"
				+ ", wzrObrSaldaOkresDomRokDo, wzrObrSaldaOkresDomMcDo"
				+ ", wzrObrSaldaDomDataDo, wzrObrSaldaDomDataOd"
				+ ", operZaloz, dataCzasZaloz"
				+ ", oper, dataCzas"
				+ " from FKWartDomObrotyOkresy"
				+ " where OkresO=@0"
				, "FKWartDomObrotyOkresy", ds
				, okresO, DbType.Int32, 4
			);
			
			ds.Tables["FKWartDomObrotyOkresy"].PrimaryKey = new DataColumn[] {
				  ds.Tables["FKWartDomObrotyOkresy"].Columns["OkresO"]
				, ds.Tables["FKWartDomObrotyOkresy"].Columns["Operator"]
				, ds.Tables["FKWartDomObrotyOkresy"].Columns["WzrObrSaldaSymb"]
				, ds.Tables["FKWartDomObrotyOkresy"].Columns["WzrObrSaldaNrKolWiersza"]
			};

			return ds;
		}
		
		/// <summary>
		/// Loads into table FKWartDomObrotyOkresy of ds one row per template row of the given
		/// period, operator and template symbol. Stored period values are joined where they exist,
		/// so template rows without them come back with null period and audit columns. The function
		/// name is added as column FKObrotySaldaFunkcjeFunObrSaldaNz, and no primary key is set.
		/// </summary>
		public static void DajWszystkoWzorzecOper(int okresO, string operator_, string wzorzec, DataSet ds)
		{
			// A null operator_ becomes empty so operator_.Length can be taken and the query
			// matches an empty Operator. wzorzec has no such guard and must not be null.
			if(operator_ == null)
				operator_ = string.Empty;
			
			string sql =
				 "SELECT"
				+ "	Szablony.OkresO, Szablony.Operator, Szablony.WzrObrSaldaSymb"
				+ ", Szablony.WzrObrSaldaNrKolWiersza, Szablony.FunObrSaldaSymb"
				+ ", Okresy.WzrObrSaldaOkresDomRokOd, Okresy.WzrObrSaldaOkresDomMcOd"
				+ ", Okresy.WzrObrSaldaOkresDomRokDo, Okresy.WzrObrSaldaOkresDomMcDo"
				+ ", Okresy.WzrObrSaldaDomDataDo, Okresy.WzrObrSaldaDomDataOd"
				+ ", Okresy.OperZaloz, Okresy.DataCzasZaloz"
				+ ", Okresy.Oper, Okresy.DataCzas"
				+ ", Funkcje.FunObrSaldaNz FKObrotySaldaFunkcjeFunObrSaldaNz\r\n"
				+ "FROM	FKObrotySaldaWzorceSzablony Szablony\r\n"
				+ "LEFT OUTER JOIN FKWartDomObrotyOkresy Okresy\r\n"
				+ "	ON	Szablony.OkresO = Okresy.OkresO\r\n"
				+ "	AND	Szablony.Operator = Okresy.Operator\r\n"
				+ "	AND	Szablony.WzrObrSaldaSymb = Okresy.WzrObrSaldaSymb\r\n"
				+ "	AND	Szablony.WzrObrSaldaNrKolWiersza = Okresy.WzrObrSaldaNrKolWiersza\r\n"
				+ "LEFT OUTER JOIN	FKObrotySaldaFunkcje Funkcje\r\n"
				+ "	ON	Szablony.FunObrSaldaSymb = Funkcje.FunObrSaldaSymb\r\n"

				+ "WHERE	Szablony.OkresO = @0\r\n"
				+ "	AND Szablony.Operator = @1\r\n"
				+ "	AND	Szablony.WzrObrSaldaSymb = @2";

			baza.PolDajDS_DA(sql, "FKWartDomObrotyOkresy", ds
				, okresO , DbType.Int16, 2
				, operator_, DbType.AnsiString, operator_.Length
				, wzorzec, DbType.AnsiString, wzorzec.Length
			);
		}
		
		/// <summary>
		/// Deletes every row of one period, operator and template symbol, whatever its row number.
		/// Unlike Usun it opens no transaction of its own and does not stamp the rows first.
		/// </summary>
		public static void UsunWszystkoWzorzecOper(int okresO, string operator_, string wzorzec)
		{
			// As above, null operator_ turns into an empty string for the Length call; wzorzec
			// must be non-null.
			if(operator_ == null)
				operator_ = string.Empty;
			
			string sql =
				 "DELETE\r\n"
				+ "FROM	FKWartDomObrotyOkresy\r\n"
				+ "WHERE	OkresO = @0\r\n"
				+ "	AND Operator = @1\r\n"
				+ "	AND	WzrObrSaldaSymb = @2"
			;

			baza.PolBezW(sql
				, okresO , DbType.Int16, 2
				, operator_, DbType.AnsiString, operator_.Length
				, wzorzec, DbType.AnsiString, wzorzec.Length
			);
		}
	}
}
