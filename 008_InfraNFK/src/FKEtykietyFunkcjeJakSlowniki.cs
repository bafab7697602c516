/*
 * Reads and writes rows of the FKEtykietyFunkcjeJakSlowniki table, where every row is identified
 * by the four values okresO, grupaEtykiet, kodFunkcjiEtykiet and lp. Static methods load rows into
 * a DataSet table with that four-column primary key, or load one row as an object. Instance
 * methods insert, update or delete the row that matches the object's own key fields. All database
 * access goes through the static DostepBd set by SetBaza, and writes stamp the login of the static
 * Uprawnienia set by SetUprawnienia, so both setters must run before any other member.
 * DataRow2FKEtykietyFunkcjeJakSlowniki turns a row into an object for DajObiekt and
 * SzukajPozWDTPoKolumnie.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Guid = System.Guid;

namespace Infra.NFK
{
	[InitDb]
	[InitUpr]
	public class FKEtykietyFunkcjeJakSlowniki : IKlasaDziedzinowa 
	{
		/// <summary>
		/// okresO, grupaEtykiet, kodFunkcjiEtykiet and lp together form the key used in every WHERE
		/// clause and in the in-memory PrimaryKey, so changing any of them on an object makes
		/// Modyfikuj and Usun target a different row.
		/// </summary>
		public Int32? okresO;
		public String grupaEtykiet;
		public String kodFunkcjiEtykiet;
		public Int32? lp;
		public String sySlowPodstawy;
		public String algZmian;
		public Int32? okresODocelowy;
		public String sySlowDocelowy;
		public String syTabKonw;
		public String syTabWsk;
		public String analityka;
		/// <summary>
		/// operZaloz/dataCzasZaloz and oper/dataCzas hold who created or last changed the row and
		/// when; Dopisz ignores these four fields and fills the columns from upr.Login and the
		/// server's GetDate() instead.
		/// </summary>
		public String operZaloz;
		public DateTime? dataCzasZaloz;
		public String oper;
		public DateTime? dataCzas;
		/// <summary>
		/// Static, so every instance and every static method shares one connection object and one
		/// set of permissions; the setters below simply overwrite them.
		/// </summary>
		private static DostepBd baza;
		private static Uprawnienia upr;
		public static void SetBaza(DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		/// <summary>
		/// Copies all fifteen values as given, with no validation and no database access.
		/// </summary>
		public FKEtykietyFunkcjeJakSlowniki(Int32? okresO, String grupaEtykiet, String kodFunkcjiEtykiet, Int32? lp, String sySlowPodstawy, String algZmian, Int32? okresODocelowy, String sySlowDocelowy, String syTabKonw, String syTabWsk, String analityka, String operZaloz, DateTime? dataCzasZaloz, String oper, DateTime? dataCzas)
		{
			this.okresO = okresO;
			this.grupaEtykiet = grupaEtykiet;
			this.kodFunkcjiEtykiet = kodFunkcjiEtykiet;
			this.lp = lp;
			this.sySlowPodstawy = sySlowPodstawy;
			this.algZmian = algZmian;
			this.okresODocelowy = okresODocelowy;
			this.sySlowDocelowy = sySlowDocelowy;
			this.syTabKonw = syTabKonw;
			this.syTabWsk = syTabWsk;
			this.analityka = analityka;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}
		
		/// <summary>
		/// Leaves every field null; DataRow2FKEtykietyFunkcjeJakSlowniki starts from this and fills
		/// the fields one by one.
		/// </summary>
		public FKEtykietyFunkcjeJakSlowniki()
		{
		}


		/// <summary>
		/// Fills or creates the table named FKEtykietyFunkcjeJakSlowniki inside the caller's
		/// DataSet with every row, then returns that same DataSet.
		/// </summary>
		public static DataSet DajWszystko(DataSet ds) 
		{
			baza.PolDajDS_DA(@"select okresO, grupaEtykiet, kodFunkcjiEtykiet, lp, sySlowPodstawy, algZmian, okresODocelowy, sySlowDocelowy, syTabKonw, syTabWsk, analityka, operZaloz, dataCzasZaloz, oper, dataCzas from FKEtykietyFunkcjeJakSlowniki", "FKEtykietyFunkcjeJakSlowniki", ds);
			// The SELECT uses lower-case names such as okresO while this looks up OkresO;
			// DataColumnCollection falls back to a case-insensitive match, so the lookup still
			// finds the column. Setting the key lets callers use Rows.Find, and it throws if the
			// loaded rows repeat a key.
			ds.Tables["FKEtykietyFunkcjeJakSlowniki"].PrimaryKey=new DataColumn[]{ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["OkresO"],ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["GrupaEtykiet"],ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["KodFunkcjiEtykiet"],ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["Lp"]};
			return ds;
		}

		/// <summary>
		/// Returns the row whose four key columns match the arguments, or null when the query
		/// returns no rows.
		/// </summary>
		public static FKEtykietyFunkcjeJakSlowniki DajObiekt(Int32? okresO, String grupaEtykiet, String kodFunkcjiEtykiet, Int32? lp)  
		{
			DataTable DT;
			DostepBd Baza=baza;

			string Sql=@"select okresO, grupaEtykiet, kodFunkcjiEtykiet, lp, sySlowPodstawy, algZmian, okresODocelowy, sySlowDocelowy, syTabKonw, syTabWsk, analityka, operZaloz, dataCzasZaloz, oper, dataCzas from FKEtykietyFunkcjeJakSlowniki where OkresO=@0 AND GrupaEtykiet=@1 AND KodFunkcjiEtykiet=@2 AND Lp=@3";

			// Each parameter is passed as a value, DbType and size triple; a null argument becomes
			// DBNull with size 1, a string gets its own length as size (for example "AB" gives 2),
			// and an integer gets size 2 to match DbType.Int16.
			DT=Baza.PolDajDT_DA(Sql, 
					  (okresO.HasValue ? (object)okresO : DBNull.Value), DbType.Int16,  okresO.HasValue ? 2 : 1, 
					  grupaEtykiet!=null ? (object)grupaEtykiet : DBNull.Value, DbType.AnsiString,  grupaEtykiet==null ? 1 : grupaEtykiet.Length, 
					  kodFunkcjiEtykiet!=null ? (object)kodFunkcjiEtykiet : DBNull.Value, DbType.AnsiString,  kodFunkcjiEtykiet==null ? 1 : kodFunkcjiEtykiet.Length, 
					  (lp.HasValue ? (object)lp : DBNull.Value), DbType.Int16,  lp.HasValue ? 2 : 1
					 );
			FKEtykietyFunkcjeJakSlowniki X=null;
			if(DT.Rows.Count>0) 
			{
				X=DataRow2FKEtykietyFunkcjeJakSlowniki(DT.Rows[0]);
			}
			return X;
		}

		/// <summary>
		/// Uses the same key filter and parameter triples as DajObiekt, but asks only for count(*),
		/// so no row is converted.
		/// </summary>
		public static Boolean CzyIstnieje(Int32? okresO, String grupaEtykiet, String kodFunkcjiEtykiet, Int32? lp)  
		{
			DataTable DT;
			DostepBd Baza=baza;

			string Sql=@"select count(*) from FKEtykietyFunkcjeJakSlowniki where OkresO=@0 AND GrupaEtykiet=@1 AND KodFunkcjiEtykiet=@2 AND Lp=@3";

			int c=Baza.PolDajInt(Sql, 
					  (okresO.HasValue ? (object)okresO : DBNull.Value), DbType.Int16,  okresO.HasValue ? 2 : 1, 
					  grupaEtykiet!=null ? (object)grupaEtykiet : DBNull.Value, DbType.AnsiString,  grupaEtykiet==null ? 1 : grupaEtykiet.Length, 
					  kodFunkcjiEtykiet!=null ? (object)kodFunkcjiEtykiet : DBNull.Value, DbType.AnsiString,  kodFunkcjiEtykiet==null ? 1 : kodFunkcjiEtykiet.Length, 
					  (lp.HasValue ? (object)lp : DBNull.Value), DbType.Int16,  lp.HasValue ? 2 : 1
					 );
			return c>0;
		}

		/// <summary>
		/// Inserts the object's eleven data fields; OperZaloz and Oper both get upr.Login, and both
		/// timestamps come from the server's GetDate(), so this call needs SetUprawnienia to have
		/// run first.
		/// </summary>
		public Boolean Dopisz()
		{
			DostepBd Baza=baza;
			string Sql = @"insert into FKEtykietyFunkcjeJakSlowniki(OkresO, GrupaEtykiet, KodFunkcjiEtykiet, Lp, SySlowPodstawy, AlgZmian, OkresODocelowy, SySlowDocelowy, SyTabKonw, SyTabWsk, Analityka, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, GetDate(), @12, GetDate())";

			Baza.PolBezW(Sql, 
				(okresO.HasValue ? (object)okresO : DBNull.Value), DbType.Int16,  okresO.HasValue ? 2 : 1, 
				grupaEtykiet!=null ? (object)grupaEtykiet : DBNull.Value, DbType.AnsiString,  grupaEtykiet==null ? 1 : grupaEtykiet.Length, 
				kodFunkcjiEtykiet!=null ? (object)kodFunkcjiEtykiet : DBNull.Value, DbType.AnsiString,  kodFunkcjiEtykiet==null ? 1 : kodFunkcjiEtykiet.Length, 
				(lp.HasValue ? (object)lp : DBNull.Value), DbType.Int16,  lp.HasValue ? 2 : 1, 
				sySlowPodstawy!=null ? (object)sySlowPodstawy : DBNull.Value, DbType.AnsiString,  sySlowPodstawy==null ? 1 : sySlowPodstawy.Length, 
				algZmian!=null ? (object)algZmian : DBNull.Value, DbType.AnsiString,  algZmian==null ? 1 : algZmian.Length, 
				(okresODocelowy.HasValue ? (object)okresODocelowy : DBNull.Value), DbType.Int16,  okresODocelowy.HasValue ? 2 : 1, 
				sySlowDocelowy!=null ? (object)sySlowDocelowy : DBNull.Value, DbType.AnsiString,  sySlowDocelowy==null ? 1 : sySlowDocelowy.Length, 
				syTabKonw!=null ? (object)syTabKonw : DBNull.Value, DbType.AnsiString,  syTabKonw==null ? 1 : syTabKonw.Length, 
				syTabWsk!=null ? (object)syTabWsk : DBNull.Value, DbType.AnsiString,  syTabWsk==null ? 1 : syTabWsk.Length, 
				analityka!=null ? (object)analityka : DBNull.Value, DbType.AnsiString,  analityka==null ? 1 : analityka.Length, 
				upr.Login, DbType.AnsiString, upr.Login.Length, 
				upr.Login, DbType.AnsiString, upr.Login.Length 
				);
			// The method ends by returning true whatever happened before it, so the value tells
			// the caller nothing beyond reaching the end.
			return true;
		}

		/// <summary>
		/// Rewrites every column of the row matched by the object's current key, including the key
		/// columns themselves. Both the SET and the WHERE parts take the key from the same fields,
		/// so this method cannot move a row to a new key.
		/// </summary>
		public Boolean Modyfikuj()
		{
			DostepBd Baza=baza;
			string Sql = @"update FKEtykietyFunkcjeJakSlowniki set OkresO=@0, GrupaEtykiet=@1, KodFunkcjiEtykiet=@2, Lp=@3, SySlowPodstawy=@4, AlgZmian=@5, OkresODocelowy=@6, SySlowDocelowy=@7, SyTabKonw=@8, SyTabWsk=@9, Analityka=@10, OperZaloz=@11, DataCzasZaloz=@12, Oper=@13, DataCzas=GetDate() where OkresO=@14 and GrupaEtykiet=@15 and KodFunkcjiEtykiet=@16 and Lp=@17";

			// Parameters @0 to @12 fill the SET list and @14 to @17 repeat the key for the WHERE
			// clause. operZaloz and dataCzasZaloz are sent back from the object, so an object
			// built with nulls there writes nulls over the stored creation data, while one loaded
			// through DajObiekt keeps them.
			Baza.PolBezW(Sql, 
				(okresO.HasValue ? (object)okresO : DBNull.Value), DbType.Int16,  okresO.HasValue ? 2 : 1, 
				grupaEtykiet!=null ? (object)grupaEtykiet : DBNull.Value, DbType.AnsiString,  grupaEtykiet==null ? 1 : grupaEtykiet.Length, 
				kodFunkcjiEtykiet!=null ? (object)kodFunkcjiEtykiet : DBNull.Value, DbType.AnsiString,  kodFunkcjiEtykiet==null ? 1 : kodFunkcjiEtykiet.Length, 
				(lp.HasValue ? (object)lp : DBNull.Value), DbType.Int16,  lp.HasValue ? 2 : 1, 
				sySlowPodstawy!=null ? (object)sySlowPodstawy : DBNull.Value, DbType.AnsiString,  sySlowPodstawy==null ? 1 : sySlowPodstawy.Length, 
				algZmian!=null ? (object)algZmian : DBNull.Value, DbType.AnsiString,  algZmian==null ? 1 : algZmian.Length, 
				(okresODocelowy.HasValue ? (object)okresODocelowy : DBNull.Value), DbType.Int16,  okresODocelowy.HasValue ? 2 : 1, 
				sySlowDocelowy!=null ? (object)sySlowDocelowy : DBNull.Value, DbType.AnsiString,  sySlowDocelowy==null ? 1 : sySlowDocelowy.Length, 
				syTabKonw!=null ? (object)syTabKonw : DBNull.Value, DbType.AnsiString,  syTabKonw==null ? 1 : syTabKonw.Length, 
				syTabWsk!=null ? (object)syTabWsk : DBNull.Value, DbType.AnsiString,  syTabWsk==null ? 1 : syTabWsk.Length, 
				analityka!=null ? (object)analityka : DBNull.Value, DbType.AnsiString,  analityka==null ? 1 : analityka.Length, 
				operZaloz!=null ? (object)operZaloz : DBNull.Value, DbType.AnsiString,  operZaloz==null ? 1 : operZaloz.Length, 
				(dataCzasZaloz!=null ? (object) dataCzasZaloz: DBNull.Value), DbType.DateTime,  dataCzasZaloz==null ? 1 : 4, 
				upr.Login, DbType.AnsiString, upr.Login.Length,
				(okresO.HasValue ? (object)okresO : DBNull.Value), DbType.Int16,  okresO.HasValue ? 2 : 1, 
				grupaEtykiet!=null ? (object)grupaEtykiet : DBNull.Value, DbType.AnsiString,  grupaEtykiet==null ? 1 : grupaEtykiet.Length, 
				kodFunkcjiEtykiet!=null ? (object)kodFunkcjiEtykiet : DBNull.Value, DbType.AnsiString,  kodFunkcjiEtykiet==null ? 1 : kodFunkcjiEtykiet.Length, 
				(lp.HasValue ? (object)lp : DBNull.Value), DbType.Int16,  lp.HasValue ? 2 : 1
				);
			return true;
		}

		/// <summary>
		/// Stamps the row with the current login and server time through Modyfikuj, then deletes
		/// it, both inside one transaction when OtworzTransakcje reports that it opened one.
		/// </summary>
		public Boolean Usun()
		{
			baza.OtworzPolaczenie();
			// Commit, rollback and closing the connection below run only when this flag is true.
			bool transakcja=baza.OtworzTransakcje();

			// Modyfikuj writes Oper from upr.Login and DataCzas from GetDate() on the server, so
			// the local DateTime.Now stored here changes only the in-memory object.
			oper = upr.Login;
			dataCzas = DateTime.Now;

			try
			{
				// The update runs before the delete, so the row carries the deleting operator and
				// time at the moment it is removed.
				Modyfikuj();

				DostepBd Baza=baza;
				string SqlWyr = @"delete from FKEtykietyFunkcjeJakSlowniki where OkresO=@0 and GrupaEtykiet=@1 and KodFunkcjiEtykiet=@2 and Lp=@3 ";

				Baza.PolBezW(SqlWyr, 
					(okresO.HasValue ? (object)okresO : DBNull.Value), DbType.Int16,  okresO.HasValue ? 2 : 1, 
					grupaEtykiet!=null ? (object)grupaEtykiet : DBNull.Value, DbType.AnsiString,  grupaEtykiet==null ? 1 : grupaEtykiet.Length, 
					kodFunkcjiEtykiet!=null ? (object)kodFunkcjiEtykiet : DBNull.Value, DbType.AnsiString,  kodFunkcjiEtykiet==null ? 1 : kodFunkcjiEtykiet.Length, 
					(lp.HasValue ? (object)lp : DBNull.Value), DbType.Int16,  lp.HasValue ? 2 : 1
					);

				if(transakcja)
				{
					Baza.ZamknijTransakcje(true);
					Baza.ZamknijPolaczenie();
				}
			}
			catch (Exception E)
			{
				// On any failure the transaction, if this call owns it, is rolled back and the
				// connection closed before the exception is passed on to the caller.
				if(transakcja)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw E;
			}
			return true;
		}

		/// <summary>
		/// Converts every column through ToString and then parses it, so an integer cell holding 5
		/// becomes "5" and then 5 again. Each field has its own try, so a missing or unparsable
		/// column leaves only that field null and the rest still fill.
		/// </summary>
		public static FKEtykietyFunkcjeJakSlowniki DataRow2FKEtykietyFunkcjeJakSlowniki(System.Data.DataRow dr)
		{
			try
			{
				FKEtykietyFunkcjeJakSlowniki X=new FKEtykietyFunkcjeJakSlowniki();
				try { X.okresO = dr.IsNull("OkresO") ? (Int32?) null : Int32.Parse(dr["OkresO"].ToString()); } catch {}
				try { X.grupaEtykiet = dr.IsNull("GrupaEtykiet") ? null : (String) dr["GrupaEtykiet"].ToString(); } catch {}
				try { X.kodFunkcjiEtykiet = dr.IsNull("KodFunkcjiEtykiet") ? null : (String) dr["KodFunkcjiEtykiet"].ToString(); } catch {}
				try { X.lp = dr.IsNull("Lp") ? (Int32?) null : Int32.Parse(dr["Lp"].ToString()); } catch {}
				try { X.sySlowPodstawy = dr.IsNull("SySlowPodstawy") ? null : (String) dr["SySlowPodstawy"].ToString(); } catch {}
				try { X.algZmian = dr.IsNull("AlgZmian") ? null : (String) dr["AlgZmian"].ToString(); } catch {}
				try { X.okresODocelowy = dr.IsNull("OkresODocelowy") ? (Int32?) null : Int32.Parse(dr["OkresODocelowy"].ToString()); } catch {}
				try { X.sySlowDocelowy = dr.IsNull("SySlowDocelowy") ? null : (String) dr["SySlowDocelowy"].ToString(); } catch {}
				try { X.syTabKonw = dr.IsNull("SyTabKonw") ? null : (String) dr["SyTabKonw"].ToString(); } catch {}
				try { X.syTabWsk = dr.IsNull("SyTabWsk") ? null : (String) dr["SyTabWsk"].ToString(); } catch {}
				try { X.analityka = dr.IsNull("Analityka") ? null : (String) dr["Analityka"].ToString(); } catch {}
				try { X.operZaloz = dr.IsNull("OperZaloz") ? null : (String) dr["OperZaloz"].ToString(); } catch {}
				try { X.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?) null : DateTime.Parse(dr["DataCzasZaloz"].ToString()); } catch {}
				try { X.oper = dr.IsNull("Oper") ? null : (String) dr["Oper"].ToString(); } catch {}
				try { X.dataCzas = dr.IsNull("DataCzas") ? (DateTime?) null : DateTime.Parse(dr["DataCzas"].ToString()); } catch {}
				return X;
			}
			catch { return null; }
		}


		/// <summary>
		/// Returns the index of the first row whose four key cells equal the object's key as text,
		/// -1 when nothing matches, and -1 when x is null.
		/// </summary>
		public static int SzukajPozWDT(FKEtykietyFunkcjeJakSlowniki x, DataTable dt)
		{
			if(x==null)
				return -1;

			int i;
			// A null Int32? and a DBNull cell both turn into an empty string, so a null key part
			// matches a DBNull cell. grupaEtykiet and kodFunkcjiEtykiet must not be null, since
			// ToString is called on them.
			for(i=0; i<dt.Rows.Count; i++)
			{
				//es sie podoba ale dziala... na razie
				if((dt.Rows[i]["OkresO"].ToString() == x.okresO.ToString()) && (dt.Rows[i]["GrupaEtykiet"].ToString() == x.grupaEtykiet.ToString()) && (dt.Rows[i]["KodFunkcjiEtykiet"].ToString() == x.kodFunkcjiEtykiet.ToString()) && (dt.Rows[i]["Lp"].ToString() == x.lp.ToString())) //tak mozna porownywac nullable
					break;
			}
			if(i==dt.Rows.Count)
				return -1;
			return i;
		}

		/// <summary>
		/// Compares cells as text against wartKolumny and converts the first matching row. Any
		/// exception, such as a column name the table does not have, gives null, the same result as
		/// no match.
		/// </summary>
		public static FKEtykietyFunkcjeJakSlowniki SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				int i;
				for(i=0; i<dt.Rows.Count; i++)
				{
					//es sie podoba ale dziala... na razie
					if(dt.Rows[i][nazwaKolumny].ToString() == wartKolumny)
						break;
				}
				if(i==dt.Rows.Count)
					return null;
				return DataRow2FKEtykietyFunkcjeJakSlowniki(dt.Rows[i]);
			}
			catch
			{
				return null;
			}
		}

		#region Interfejs IKlasaDziedzinowa

		/// <summary>
		/// All four members of this interface ignore klucz and return fixed values: null, false and
		/// two empty strings.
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
		#endregion

		/// <summary>
		/// Same as DajWszystko but only for one okresO; here the parameter is sent as Int32 with
		/// size 4, and it cannot be null because the argument is a plain int.
		/// </summary>
		public static DataSet DajWszystkoOkresO(DataSet ds, int okresO) 
		{
			baza.PolDajDS_DA(
				@"select okresO, grupaEtykiet, kodFunkcjiEtykiet, lp, sySlowPodstawy, algZmian, okresODocelowy, sySlowDocelowy, syTabKonw, syTabWsk, analityka, operZaloz, dataCzasZaloz, oper, dataCzas from FKEtykietyFunkcjeJakSlowniki where OkresO=@0", 
				"FKEtykietyFunkcjeJakSlowniki", ds,
				okresO, DbType.Int32, 4
				);
			ds.Tables["FKEtykietyFunkcjeJakSlowniki"].PrimaryKey=new DataColumn[]{
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["OkresO"],
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["GrupaEtykiet"],
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["KodFunkcjiEtykiet"],
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["Lp"]
			};
			return ds;
		}

		/// <summary>
		/// Narrows the load to rows that have both the given okresO and the given okresODocelowy.
		/// </summary>
		public static DataSet DajWszystkoOkresODocelowy(DataSet ds, int okresO, int okresODocelowy) 
		{
			baza.PolDajDS_DA(
				@"select okresO, grupaEtykiet, kodFunkcjiEtykiet, lp, sySlowPodstawy, algZmian, okresODocelowy, sySlowDocelowy, syTabKonw, syTabWsk, analityka, operZaloz, dataCzasZaloz, oper, dataCzas from FKEtykietyFunkcjeJakSlowniki where OkresO=@0 AND OkresODocelowy=@1", 
				"FKEtykietyFunkcjeJakSlowniki", ds,
				okresO, DbType.Int32, 4, 
				okresODocelowy, DbType.Int32, 4
				);
			ds.Tables["FKEtykietyFunkcjeJakSlowniki"].PrimaryKey=new DataColumn[]{
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["OkresO"],
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["GrupaEtykiet"],
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["KodFunkcjiEtykiet"],
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["Lp"]
			};
			return ds;
		}


		/// <summary>
		/// Uses select *, so the table gets whatever columns the database table has. grupaEtykiet
		/// must not be null, because its Length gives the parameter size.
		/// </summary>
		public static DataSet DajWszystkoOkresOGrupaEtykiet(int okresO, string grupaEtykiet, DataSet ds) 
		{
			baza.PolDajDS_DA(
				@"select * from FKEtykietyFunkcjeJakSlowniki
where okresO = @0
    AND grupaEtykiet = @1", "FKEtykietyFunkcjeJakSlowniki", ds,
				okresO, DbType.Int16, 2, 
				grupaEtykiet, DbType.AnsiString, grupaEtykiet.Length
				);
			ds.Tables["FKEtykietyFunkcjeJakSlowniki"].PrimaryKey=new DataColumn[]{
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["OkresO"],
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["GrupaEtykiet"],
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["KodFunkcjiEtykiet"],
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["Lp"]
			};
			return ds;
		}



		/// <summary>
		/// Loads every lp for one combination of okresO, grupaEtykiet and kodFunkcjiEtykiet. Both
		/// strings must not be null, because their Length is read.
		/// </summary>
		public static DataSet DajWszystkoWykaz(int okresO, string grupaEtykiet, string kodFunkcjiEtykiet, DataSet ds) 
		{
			baza.PolDajDS_DA(
				@"select okresO, grupaEtykiet, kodFunkcjiEtykiet, lp, sySlowPodstawy, algZmian, okresODocelowy, sySlowDocelowy, syTabKonw, syTabWsk, analityka, operZaloz, dataCzasZaloz, oper, dataCzas from FKEtykietyFunkcjeJakSlowniki
where okresO = @0
    AND grupaEtykiet = @1
    AND kodFunkcjiEtykiet = @2", 
				"FKEtykietyFunkcjeJakSlowniki", ds,
				okresO, DbType.Int16, 2, 
				grupaEtykiet, DbType.AnsiString, grupaEtykiet.Length,
				kodFunkcjiEtykiet, DbType.AnsiString, kodFunkcjiEtykiet.Length
				);
			ds.Tables["FKEtykietyFunkcjeJakSlowniki"].PrimaryKey=new DataColumn[]{
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["OkresO"],
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["GrupaEtykiet"],
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["KodFunkcjiEtykiet"],
				ds.Tables["FKEtykietyFunkcjeJakSlowniki"].Columns["Lp"]
			};
			return ds;
		}

		/// <summary>
		/// Deletes every lp for the given okresO, grupaEtykiet and kodFunkcjiEtykiet in one
		/// statement. Unlike Usun, it does not stamp the rows first and does not open or close a
		/// transaction itself.
		/// </summary>
		public static void UsunDlaWykazu(int okresO, string grupaEtykiet, string kodFunkcjiEtykiet)
		{
			string SqlWyr =@"DELETE FROM FKEtykietyFunkcjeJakSlowniki 
WHERE   okresO = @0
    AND grupaEtykiet = @1
    AND kodFunkcjiEtykiet = @2";
			baza.PolBezW(SqlWyr,
				okresO, DbType.Int16,  2, 
				grupaEtykiet, DbType.AnsiString, grupaEtykiet.Length, 
				kodFunkcjiEtykiet, DbType.AnsiString, kodFunkcjiEtykiet.Length);
		}

	}
}
