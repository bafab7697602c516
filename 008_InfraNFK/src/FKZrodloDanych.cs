/*
 * Maps rows of the FKZrodloDanych table, keyed by period and source symbol, to objects with nine
 * public fields. It offers static reads, an existence check, a row-to-object converter and linear
 * searches over an already loaded table. Instances insert, update and delete themselves. All of
 * this goes through a static database object and a static permissions object, and both must be set
 * with SetBaza and SetUprawnienia before any query runs. Writes stamp the login from the
 * permissions object and the database server's clock. A period-copy routine and two combo-box
 * queries over document headers build on the same calls.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;
using C1.Win.C1List;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.NFK.OkresyObrachunkowe;


namespace Infra.NFK
{
	[InitDb]
	[InitUpr]
	public class FKZrodloDanych : IKlasaDziedzinowa
	{

		 public int? okresO;
		 public string syDanych;
		 public string nzZrodlaDanych;
		 public string komentarz512;
		 public bool? infra;
		 public string operZaloz;
		 public DateTime? dataCzasZaloz;
		 public string oper;
		 public DateTime? dataCzas;


		/// <summary>
		/// Shared by every instance and every static method; it stays null until SetBaza is called,
		/// so any query made before that throws.
		/// </summary>
		static DostepBd baza;
		/// <summary>
		/// Only its Login is read, by Dopisz, Modyfikuj, Usun and KopiujDoNowegoOkresu;
		/// Login.Length is taken directly, so the login must not be null.
		/// </summary>
		static Uprawnienia upr;

		/// <summary>
		/// Ustawia bazę danych dostępną dla wszystkich obiektów tej klasy
		/// </summary>
		public static void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}//SetBaza

		public static void SetUprawnienia (Uprawnienia upr1)
		{
			upr=upr1;
		}

		public FKZrodloDanych( int? okresO,  string syDanych,  string nzZrodlaDanych,  string komentarz512,  bool? infra,  string operZaloz,  DateTime? dataCzasZaloz,  string oper,  DateTime? dataCzas)
		{
			this.okresO = okresO; 
			this.syDanych = syDanych; 
			this.nzZrodlaDanych = nzZrodlaDanych; 
			this.komentarz512 = komentarz512; 
			this.infra = infra; 
			this.operZaloz = operZaloz; 
			this.dataCzasZaloz = dataCzasZaloz; 
			this.oper = oper; 
			this.dataCzas = dataCzas; 
		}//pierwszy konstruktor
		 public FKZrodloDanych() {}

		  public static DataSet DajWszystko(DataSet ds)       
		  {
		    baza.PolDajDS_DA("select okresO, syDanych, nzZrodlaDanych, komentarz512, infra, operZaloz, dataCzasZaloz, oper, dataCzas from FKZrodloDanych", "FKZrodloDanych", ds);
		    // The key is set after the fill so Rows.Find can locate a row by (OkresO, SyDanych);
		    // column lookup by name in a DataTable ignores case, so "OkresO" finds the selected
		    // column okresO.
		    ds.Tables["FKZrodloDanych"].PrimaryKey =  new DataColumn[] {ds.Tables["FKZrodloDanych"].Columns["OkresO"], ds.Tables["FKZrodloDanych"].Columns["SyDanych"]};
		    return ds;
		  }

		  public static FKZrodloDanych DajObiekt(int? okresO, string syDanych)
		  {
		    
		    // Each parameter is passed as a triple of value, DbType and size, and a null value
		    // becomes DBNull with size 1; under standard SQL comparison a NULL key matches no row,
		    // so this then returns null.
		    DataTable dt=baza.PolDajDT_DA("select okresO, syDanych, nzZrodlaDanych, komentarz512, infra, operZaloz, dataCzasZaloz, oper, dataCzas from FKZrodloDanych where OkresO=@0 AND SyDanych=@1", 
													okresO==null?DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2, syDanych==null?DBNull.Value:(object)syDanych, DbType.AnsiString, syDanych==null?1:syDanych.Length);
		    FKZrodloDanych obj=null;
		    // Only the first returned row is mapped; no row gives null.
		    if (dt.Rows.Count>0) obj=DataRow2FKZrodloDanych(dt.Rows[0]);
		    return obj;
		  }

		  public static bool CzyIstnieje(int? okresO, string syDanych)
		  {		    
		  // True when the count of rows with this key is above zero.
		  return baza.PolDajInt("select count(*) from FKZrodloDanych where OkresO=@0 AND SyDanych=@1", 
													okresO==null?DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2, syDanych==null?DBNull.Value:(object)syDanych, DbType.AnsiString, syDanych==null?1:syDanych.Length)>0;
		  }

		  public bool Dopisz()
		  {
		      // The creator, last operator and both timestamps are not taken from the fields: both
		      // operator columns get upr.Login and both dates get GetDate(). The method returns
		      // true unconditionally, so a failure can only reach the caller as an exception.
		      baza.PolBezW("insert into FKZrodloDanych(OkresO, SyDanych, NzZrodlaDanych, Komentarz512, Infra, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate(), @6, GetDate())", 
													okresO==null?DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2, syDanych==null?DBNull.Value:(object)syDanych, DbType.AnsiString, syDanych==null?1:syDanych.Length, nzZrodlaDanych==null?DBNull.Value:(object)nzZrodlaDanych, DbType.AnsiString, nzZrodlaDanych==null?1:nzZrodlaDanych.Length, komentarz512==null?DBNull.Value:(object)komentarz512, DbType.AnsiString, komentarz512==null?1:komentarz512.Length,
infra==null?DBNull.Value:(object)infra, DbType.Boolean, infra==null?1:1,
upr.Login,
DbType.AnsiString, upr.Login.Length,
upr.Login,
DbType.AnsiString, upr.Login.Length
);
		    return true;
		  }

		  public bool Modyfikuj()
		  {
		    // The key columns are set from the same field values used in the WHERE clause, so this
		    // cannot move a row to a new key. A null operZaloz or dataCzasZaloz writes NULL over
		    // the stored creation data. Oper gets upr.Login and DataCzas gets GetDate(); the
		    // dataCzas field is ignored.
		    baza.PolBezW("update FKZrodloDanych set OkresO=@0, SyDanych=@1, NzZrodlaDanych=@2, Komentarz512=@3, Infra=@4, OperZaloz=@5, DataCzasZaloz=@6, Oper=@7, DataCzas=GetDate() where OkresO=@8 and SyDanych=@9", 
													okresO==null?DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2, syDanych==null?DBNull.Value:(object)syDanych, DbType.AnsiString, syDanych==null?1:syDanych.Length, nzZrodlaDanych==null?DBNull.Value:(object)nzZrodlaDanych, DbType.AnsiString, nzZrodlaDanych==null?1:nzZrodlaDanych.Length, komentarz512==null?DBNull.Value:(object)komentarz512, DbType.AnsiString, komentarz512==null?1:komentarz512.Length,
infra==null?DBNull.Value:(object)infra, DbType.Boolean, infra==null?1:1,
operZaloz==null?DBNull.Value:(object)operZaloz, DbType.AnsiString, operZaloz==null?1:operZaloz.Length,
dataCzasZaloz==null?DBNull.Value:(object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz==null?1:4,
upr.Login,
DbType.AnsiString, upr.Login.Length,
okresO==null?DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2, syDanych==null?DBNull.Value:(object)syDanych, DbType.AnsiString, syDanych==null?1:syDanych.Length);
		    return true;
		    
		  }

	      public bool Usun()
	      {
	            baza.OtworzPolaczenie();
	            // The return value decides ownership: only when it is true does this method end
	            // the transaction and close the connection; otherwise both are left to whoever
	            // opened them.
	            bool czyTransakcja=baza.OtworzTransakcje();
	            
			    // These assignments only change the object in memory, because Modyfikuj writes
			    // upr.Login and GetDate() itself.
			    oper=upr.Login;
			    dataCzas=DateTime.Now;
	            
	            try
	            {
	                // The update runs first in the same transaction, so the row carries the
	                // deleting login and time just before it is removed; if the delete fails, both
	                // steps are rolled back together.
	                Modyfikuj();
	                baza.PolBezW("delete from FKZrodloDanych where OkresO=@0 and SyDanych=@1 ",
							okresO==null?DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2, syDanych==null?DBNull.Value:(object)syDanych, DbType.AnsiString, syDanych==null?1:syDanych.Length);
	                
	                if (czyTransakcja)
	                {
			            baza.ZamknijTransakcje(true);
			            baza.ZamknijPolaczenie();
	                }
	                
	            }
	            catch (Exception exc)
	            {
			            // Rolls back only a transaction this call opened, then passes the
			            // exception on.
			            if (czyTransakcja)
			            {
		                 baza.ZamknijTransakcje(false);
			             baza.ZamknijPolaczenie();
			            }
		            throw (exc);
	            }    
	            return true;              
	      }


		  /// <summary>
		  /// Each column is read in its own try block, so a failed parse leaves only that field
		  /// null and the others are still filled. For example, a bit column Infra reads as "True"
		  /// and bool.Parse gives true. Null comes back only if creating the object itself fails.
		  /// </summary>
		  public static FKZrodloDanych DataRow2FKZrodloDanych(DataRow dr)
		  {
		    try
		    {
		      FKZrodloDanych result=new FKZrodloDanych();
		      try {result.okresO= dr.IsNull("OkresO")?null:(int?)(int.Parse(dr["OkresO"].ToString()));} catch {}
		      try {result.syDanych=dr.IsNull("SyDanych")?null:dr["SyDanych"].ToString();} catch {}
		      try {result.nzZrodlaDanych=dr.IsNull("NzZrodlaDanych")?null:dr["NzZrodlaDanych"].ToString();} catch {}
		      try {result.komentarz512=dr.IsNull("Komentarz512")?null:dr["Komentarz512"].ToString();} catch {}
		      try {result.infra= dr.IsNull("Infra")?null:(bool?)(bool.Parse(dr["Infra"].ToString()));} catch {}
		      try {result.operZaloz=dr.IsNull("OperZaloz")?null:dr["OperZaloz"].ToString();} catch {}
		      // The date goes through ToString and Parse in the current culture's general format,
		      // which holds whole seconds only.
		      try {result.dataCzasZaloz= dr.IsNull("DataCzasZaloz")?null:(DateTime?)(DateTime.Parse(dr["DataCzasZaloz"].ToString()));} catch {}
		      try {result.oper=dr.IsNull("Oper")?null:dr["Oper"].ToString();} catch {}
		      try {result.dataCzas= dr.IsNull("DataCzas")?null:(DateTime?)(DateTime.Parse(dr["DataCzas"].ToString()));} catch {}


		      return result;
		    }catch {return null;}
		  }

	/// <summary>
    /// Wyszukuje w tabeli daną wartość - x na podstawie właściowości obiektu będącego zbiorem klucza głównego
    /// </summary>
    /// <param name="x">obiekt, którego wartość szuka</param>
    /// <param name="dt">tabela, w której szuka</param>
    /// <returns>zwraca index tego elementu w tabeli</returns>
		  public static int SzukajPozWDT(FKZrodloDanych x, DataTable dt )
		  {
		    // A null object is reported as not found (-1).
		    if (x!=null)
		    {
			int i=0;
			while (i<dt.Rows.Count)
			{
			// Rows are compared as strings, e.g. a row OkresO of 5 gives "5", matching x.okresO of
			// 5. A null okresO gives "", which matches only rows whose OkresO is DBNull.
			if ((dt.Rows[i]["OkresO"].ToString()!= x.okresO.ToString()) || (dt.Rows[i]["SyDanych"].ToString()!= x.syDanych.ToString()))
			    i++;
			else break;
			};
			// Reaching the end of the table means no row matched, giving -1; otherwise i is the
			// first matching index.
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
        /// Szuka elementu o danej wartości w tabeli w polu opisywanym przez nazwę kolumny
        /// </summary>
        /// <param name="nazwaKolumny">Nazwa kolumny, wg. której poszukiwany będzie element</param>
        /// <param name="wartKolumny">Wartość szukana</param>
        /// <param name="dt">Tabela, w której będzie szukane</param>
		  public static FKZrodloDanych SzukajPozWDTPoKolumnie (string nazwaKolumny, string wartKolumny, DataTable dt)
		  {
		    // The catch also covers an unknown column name, which then returns null just like no
		    // match.
		    try
		    {

		      // Exact, case-sensitive comparison of each row's value as text; the first matching
		      // row is converted.
		      int i=0;
		      while(i<dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString()!=wartKolumny) i++;
		      if (i==dt.Rows.Count)
		      {
		        return null;
		      }
		      return DataRow2FKZrodloDanych(dt.Rows[i]);

		    }
		    catch
		    {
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

		public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)       
		{
		    // The period is sent as Int16 with size 2; the key is set afterwards as in
		    // DajWszystko.
		    baza.PolDajDS_DA("select okresO, syDanych, NzZrodlaDanych, komentarz512, infra, operZaloz, dataCzasZaloz, oper, dataCzas from FKZrodloDanych WHERE OkresO=@0", 
							"FKZrodloDanych", ds, okresO, DbType.Int16, 2);
		    ds.Tables["FKZrodloDanych"].PrimaryKey =  new DataColumn[] {ds.Tables["FKZrodloDanych"].Columns["OkresO"], ds.Tables["FKZrodloDanych"].Columns["SyDanych"]};
		    return ds;
		}

		public static int KopiujDoNowegoOkresu (DSOtwarciexsd ds, int poprzOkresO/*Otwarcie oparte na danych z poprz. okresu*/, int okres/*na potrzeby okresu*/)
		{/*pobieram ZrodlaDanych do DS, by tym samym tworzyc filtry wymagane w aplikacjach zaladowanych w nowym okresie*/
		
		    // Loads the previous period's rows into the typed DataSet; here the period is passed
		    // as Int32 with size 4.
		    baza.PolDajDS_DA("select okresO, syDanych, NzZrodlaDanych, komentarz512, infra, operZaloz, dataCzasZaloz, oper, dataCzas from FKZrodloDanych WHERE OkresO=@0", 
							"FKZrodloDanych", ds, poprzOkresO, DbType.Int32, 4);
	            ds.Tables["FKZrodloDanych"].PrimaryKey =  new DataColumn[] {ds.Tables["FKZrodloDanych"].Columns["OkresO"], ds.Tables["FKZrodloDanych"].Columns["SyDanych"]};
		    int ilu=0;
		    foreach(DSOtwarciexsd.FKZrodloDanychRow row in ds.FKZrodloDanych.Rows)
		    {
		    try
		    {
		       FKZrodloDanych nowy=FKZrodloDanych.DataRow2FKZrodloDanych(row);
		       // Only the period changes, and SyDanych and the descriptive fields are copied. The
		       // oper and dataCzas assignments do not reach the database, because Dopisz stamps
		       // upr.Login and GetDate() itself.
		       nowy.okresO=okres;
		       nowy.dataCzas=DateTime.Now;
		       nowy.oper=upr.Login;
		       nowy.Dopisz();

		       
		       // Counts successful inserts; the first failure is rethrown and ends the loop, so
		       // the count is returned only when every row was copied.
		       ilu++;
		    }
		    catch(Exception exc)
		    {
		    throw(exc);
		    }
		    }
		    
		    return ilu;			
		}		
		
		

		
		
	  #region ComboDoPracyDokumentem

			public static void DajZrodlaDanychFrmFKDowDoZaksOper(System.Data.DataSet ds, string oper, string klauzulaStatus, bool innych, Infra.XInfra.XOkresy okres)
			{
				// Clearing first makes the fill replace the old list instead of appending to it;
				// the empty catch covers the first call, when the table does not exist yet.
				try{ds.Tables["ZrodlaDanychDoZaks"].Rows.Clear();}catch {}

				// Lists each source used by document headers of the given period whose status is
				// in klauzulaStatus. That text is pasted into the SQL as the list after IN, so it
				// must be a parenthesised list such as "(1,2)". Depending on innych, the headers
				// are those registered by other operators or by this one. Here oper is sent as
				// DbType.String, not AnsiString.
				baza.PolDajDS_DA(@"SELECT distinct s.SyDanych, s.NzZrodlaDanych
from FKDowNag as n, FKZrodloDanych as s
where 
n.SyDanych=s.SyDanych
and
n.OkresO=@0
and n.DowodStatus IN " + klauzulaStatus + @"
and " + (innych? "n.operRejestrujacy<>@1":"n.operRejestrujacy=@1") + @"
order by s.SyDanych", "ZrodlaDanychDoZaks", ds, okres.okresO, DbType.Int16, 2,
oper, DbType.String, oper.Length);
			}			

			public static void DajZrodlaDanychFrmFKDowDoZatwOper(System.Data.DataSet ds, string oper, string klauzulaStatus, bool innych, Infra.XInfra.XOkresy okres)
			{
				// Same query and clearing as the previous method; only the target table name
				// differs.
				try{ds.Tables["ZrodlaDanychDoZatw"].Rows.Clear();}catch {}

				baza.PolDajDS_DA(@"SELECT distinct s.SyDanych, s.NzZrodlaDanych
from FKDowNag as n, FKZrodloDanych as s
where 
n.SyDanych=s.SyDanych
and
n.OkresO=@0
and n.DowodStatus IN " + klauzulaStatus + @"
and " + (innych? "n.operRejestrujacy<>@1":"n.operRejestrujacy=@1") + @"
order by s.SyDanych", "ZrodlaDanychDoZatw", ds, okres.okresO, DbType.Int16, 2,
oper, DbType.String, oper.Length);
			}	

	#endregion ComboDoPracydokumentem	

	}//class
}//namespace
