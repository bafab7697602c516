/*
 * Reads and writes the XTPKZnacznikiCAS table, which holds numbered CAS markers per account and
 * period. It offers static set-based queries and also an object for a single row with its own
 * insert, update and delete. All database work goes through the static DostepBd and Uprawnienia
 * stored by SetBaza and SetUprawnienia, so both must be set before any query runs, and writes
 * stamp upr.Login. Static queries fill a caller's DataTable or DataSet. DataRow2XTPKZnacznikiCAS
 * turns a loaded row into an object, and the SzukajPoz methods scan a table already in memory.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
	[InitDb, InitUpr]
	public class XTPKZnacznikiCAS : IKlasaDziedzinowa
	{
		/// <summary>
		/// Shared by every instance and static query. It stays null until SetBaza assigns it, so
		/// any call before that fails.
		/// </summary>
		static DostepBd baza;
		/// <summary>
		/// Supplies Login for the operator columns. It stays null until SetUprawnienia runs.
		/// </summary>
		static Uprawnienia upr;
		
		/// <summary>
		/// Loads one row per XTPKOpis account of the period, with markers 1, 2 and 3 laid side by
		/// side. The LEFT joins keep an account that lacks a marker, leaving that marker's columns
		/// NULL. Each marker name comes from NazwaOstPoziom when the dictionary's CzyOstatniPoziom
		/// is 1, and from NazwaZnacznika otherwise. Results land in dt's own DataSet under dt's
		/// name.
		/// </summary>
		public static void DajWszystkoZakladkaPlanKont(int okresO, DataTable dt)
		{
            string sql = @"SELECT K.OkresO, K.Poziom, K.Konto, K.NzKonta, K.Ksiegowalny, StatusDopisaniaInt, SySlow,
	Z1.ZnacznikCAS Znacznik1, CASE WHEN ZC1.CzyOstatniPoziom = 1 THEN ZC1.NazwaOstPoziom ELSE ZC1.NazwaZnacznika END Znacznik1Nazwa, Z1.JakieSaldo Znacznik1JakieSaldo, ZC1.StronaSalda Znacznik1StronaSalda,
	Z2.ZnacznikCAS Znacznik2, CASE WHEN ZC2.CzyOstatniPoziom = 1 THEN ZC2.NazwaOstPoziom ELSE ZC2.NazwaZnacznika END Znacznik2Nazwa, Z2.JakieSaldo Znacznik2JakieSaldo, ZC2.StronaSalda Znacznik2StronaSalda,
	Z3.ZnacznikCAS Znacznik3, CASE WHEN ZC3.CzyOstatniPoziom = 1 THEN ZC3.NazwaOstPoziom ELSE ZC3.NazwaZnacznika END Znacznik3Nazwa, Z3.JakieSaldo Znacznik3JakieSaldo, ZC3.StronaSalda Znacznik3StronaSalda
FROM XTPKOpis K
LEFT OUTER JOIN XTPKZnacznikiCAS Z1
	ON K.OkresO = Z1.OkresO
	AND K.Konto = Z1.Konto
	AND Z1.NrZnacznika = 1
LEFT OUTER JOIN XSlZnacznikiCAS ZC1
	ON Z1.OkresO = ZC1.OkresO
	AND Z1.ZnacznikCAS = ZC1.ZnacznikCAS
LEFT OUTER JOIN XTPKZnacznikiCAS Z2
	ON K.OkresO = Z2.OkresO
	AND K.Konto = Z2.Konto
	AND Z2.NrZnacznika = 2
LEFT OUTER JOIN XSlZnacznikiCAS ZC2
	ON Z2.OkresO = ZC2.OkresO
	AND Z2.ZnacznikCAS = ZC2.ZnacznikCAS
LEFT OUTER JOIN XTPKZnacznikiCAS Z3
	ON K.OkresO = Z3.OkresO
	AND K.Konto = Z3.Konto
	AND Z3.NrZnacznika = 3
LEFT OUTER JOIN XSlZnacznikiCAS ZC3
	ON Z3.OkresO = ZC3.OkresO
	AND Z3.ZnacznikCAS = ZC3.ZnacznikCAS
WHERE K.OkresO = @0";
            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet, okresO, DbType.Int32, 4);
		}
		
		/// <summary>
		/// Loads all marker rows of one number in a period. The number is sent as the first
		/// character of its decimal text, so 2 becomes '2', matching a one-character NrZnacznika
		/// column.
		/// </summary>
		public static void DajZnacznikiKontDlaNrZnacznika
			(int okresO, int nrZnacznika, DataTable dt)
		{
			string sql = @"SELECT *
FROM XTPKZnacznikiCAS Z
WHERE Z.OkresO = @0
	AND Z.NrZnacznika = @1";
			baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet, okresO, DbType.Int32, 4, nrZnacznika.ToString()[0], DbType.AnsiStringFixedLength, 1);			
		}
		
		/// <summary>
		/// The LIKE pattern is konto, then the TekstParam of the FKParGlob row for the period with
		/// the fixed SyParam key, then '%'. With a prefix "201", it matches every account starting
		/// with "201" followed by that separator text.
		/// </summary>
		public static DataSet DajWszystkoDlaNizszychKont(int okresO, String konto, int nrZnacznika, DataTable dt)
		{
			String sql = @"SELECT *
FROM XTPKZnacznikiCAS Z
WHERE Z.OkresO = @0
	AND Z.Konto like (@1 + (select TekstParam FROM FKParGlob where OkresO = @0 AND SyParam = '10ZnakR') + '%')
	AND Z.NrZnacznika = @2";			
			// Parameters go as value, DbType, size triples, in order @0, @1, @2. The returned
			// DataSet is the same object that dt belongs to.
			baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet, okresO, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length, nrZnacznika.ToString()[0], DbType.AnsiStringFixedLength, 1);		
			return dt.DataSet;
		}
		
		/// <summary>
		/// Sets the marker of the given number to znacznik on every descendant account matched by
		/// the same prefix pattern. Accounts that have no row for that number are left without one.
		/// </summary>
		public static void ZmienZnacznikDlaNizszychKont(int okresO, String konto, int nrZnacznika, string znacznik)
		{			
			string sql = @"UPDATE XTPKZnacznikiCAS
SET ZnacznikCAS = @3
WHERE OkresO = @0
	AND Konto like (@1 + (select TekstParam FROM FKParGlob where OkresO = @0 AND SyParam = '10ZnakR') + '%')
	AND NrZnacznika = @2";			
			baza.PolBezW(sql, okresO, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length, nrZnacznika.ToString()[0], DbType.AnsiStringFixedLength, 1, znacznik, DbType.AnsiString, znacznik.Length);		
		}
		
		//OkresO, Konto, NrZnacznika
		public static void UsunZnacznikDlaNizszychKont(int okresO, String konto, int nrZnacznika)
		{			
			// Removes the marker of the given number from all accounts that match the prefix
			// pattern, within the given period.
			string sql = @"DELETE Z
FROM XTPKZnacznikiCAS Z
WHERE Z.OkresO = @0
	AND Z.Konto like (@1 + (select TekstParam FROM FKParGlob where OkresO = @0 AND SyParam = '10ZnakR') + '%')
	AND Z.NrZnacznika = @2";			
			baza.PolBezW(sql, okresO, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length, nrZnacznika.ToString()[0], DbType.AnsiStringFixedLength, 1);		
		}
		
		/// <summary>
		/// Copies one marker onto every XTPKOpis account under the prefix that has no row for this
		/// marker number yet. The anti-join on Z.Konto IS NULL skips accounts that already have
		/// one, so running it again adds no duplicates and does not overwrite existing markers.
		/// </summary>
		public static void DodajZnacznikDlaNizszychKont(int okresO, String konto, int nrZnacznika, string znacznik, Char jakieSaldo)
		{			
			string sql = @"INSERT INTO XTPKZnacznikiCAS
SELECT @0, K.Konto, @2, @3, @4, @5, GETDATE(), @5, GETDATE()
FROM XTPKOpis K
LEFT OUTER JOIN XTPKZnacznikiCAS Z
	ON K.OkresO = Z.OkresO
	AND K.Konto = Z.Konto
	AND Z.NrZnacznika = @2
WHERE K.OkresO = @0
	AND K.Konto like (@1 + (select TekstParam FROM FKParGlob where OkresO = @0 AND SyParam = '10ZnakR') + '%')
	AND Z.Konto IS NULL";			
		
		//OkresO, Konto, NrZnacznika, ZnacznikCAS, JakieSaldo, OperZaloz,	DataCzasZaloz, Oper, DataCzas
			baza.PolBezW(sql, okresO, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length, nrZnacznika.ToString()[0], DbType.AnsiStringFixedLength, 1, znacznik, DbType.AnsiString, znacznik.Length, jakieSaldo, DbType.AnsiStringFixedLength, 1, upr.Login, DbType.AnsiString, upr.Login.Length);		
		}
		
		public static void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}
		
		public static void SetUprawnienia(Uprawnienia upr1)
		{
			upr = upr1;
		}
		
		/// <summary>
		/// Fields mirror the table columns. Nullable types keep NULL as null, and these initial
		/// values remain when DataRow2XTPKZnacznikiCAS cannot read a column.
		/// </summary>
		public Int32? okresO = 0;
		public String konto = "";
		public Char? nrZnacznika = '\0';
		public String znacznikCAS = "";
		public Char? jakieSaldo = '\0';
		public String operZaloz = "";
		public DateTime? dataCzasZaloz = DateTime.MinValue;
		public String oper = "";
		public DateTime? dataCzas = DateTime.MinValue;

		public XTPKZnacznikiCAS(Int32? okresO, String konto, Char? nrZnacznika, String znacznikCAS, 
		             Char? jakieSaldo, String operZaloz, DateTime? dataCzasZaloz, String oper, 
		             DateTime? dataCzas)
		{
			this.okresO = okresO;
			this.konto = konto;
			this.nrZnacznika = nrZnacznika;
			this.znacznikCAS = znacznikCAS;
			this.jakieSaldo = jakieSaldo;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}
	
		public XTPKZnacznikiCAS()
		{
		}
	
	    /// <summary>
	    /// Loads the whole table, across all periods, into ds under the name "XTPKZnacznikiCAS". It
	    /// then sets the composite key OkresO, Konto, NrZnacznika so that Rows.Find can look rows
	    /// up by it.
	    /// </summary>
	    public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select okresO, konto, "+
			  						"nrZnacznika, znacznikCAS, "+
			  						"jakieSaldo, operZaloz, "+
			  						"dataCzasZaloz, oper, "+
			  						"dataCzas "+
			  						"from XTPKZnacznikiCAS", "XTPKZnacznikiCAS", ds);
			// The column names differ in case from the SELECT aliases. DataColumnCollection still
			// resolves them because its name lookup falls back to case-insensitive matching.
			ds.Tables["XTPKZnacznikiCAS"].PrimaryKey=new System.Data.DataColumn[]{ds.Tables["XTPKZnacznikiCAS"].Columns["OkresO"], ds.Tables["XTPKZnacznikiCAS"].Columns["Konto"], ds.Tables["XTPKZnacznikiCAS"].Columns["NrZnacznika"]};
			return(ds);
		}
		
		/// <summary>
		/// Returns the row matching the full key, or null when none exists. A null key part is sent
		/// as DBNull, and "= NULL" never matches in SQL, so such a call returns null.
		/// </summary>
		public static XTPKZnacznikiCAS DajObiekt(Int32? okresO, String konto, Char? nrZnacznika)
		{
			DataTable dt = baza.PolDajDT_DA("select okresO, konto, "+
			  						"nrZnacznika, znacznikCAS, "+
			  						"jakieSaldo, operZaloz, "+
			  						"dataCzasZaloz, oper, "+
			  						"dataCzas "+
			  						"from XTPKZnacznikiCAS "+
			  						"where OkresO=@0 AND Konto=@1 AND NrZnacznika=@2", 
		                                            okresO==null ? (object)DBNull.Value : okresO, DbType.Int16, okresO==null ? 1 : 2,
		                                            konto==null ? (object)DBNull.Value : konto, DbType.AnsiString, konto==null ? 1 : konto.Length,
		                                            nrZnacznika==null ? (object)DBNull.Value : nrZnacznika, DbType.StringFixedLength, nrZnacznika==null ? 1 : 1);
			XTPKZnacznikiCAS xTPKZnacznikiCAS = null;
			if (dt.Rows.Count>0) 
			{
			  xTPKZnacznikiCAS=DataRow2XTPKZnacznikiCAS(dt.Rows[0]);
			}
			return(xTPKZnacznikiCAS);
		}
		
		/// <summary>
		/// True when at least one row has this key, using the same null handling as DajObiekt.
		/// </summary>
		public static bool CzyIstnieje(Int32? okresO, String konto, Char? nrZnacznika)
		{
			return(baza.PolDajInt("select count(*) "+
			  					"from XTPKZnacznikiCAS where OkresO=@0 AND Konto=@1 AND NrZnacznika=@2", 
												okresO==null ? (object)DBNull.Value : okresO, DbType.Int16, okresO==null ? 1 : 2,
											   konto==null ? (object)DBNull.Value : konto, DbType.AnsiString, konto==null ? 1 : konto.Length,
												nrZnacznika==null ? (object)DBNull.Value : nrZnacznika, DbType.StringFixedLength, nrZnacznika==null ? 1 : 1)>0);
		}
	
		/// <summary>
		/// Inserts this object as a new row. Both creation and modification fields get the current
		/// login and server time, so operZaloz, oper and the two date fields of the object are
		/// ignored. Always returns true; database errors come out as exceptions from PolBezW.
		/// </summary>
		public Boolean Dopisz()
		{
			baza.PolBezW("insert into XTPKZnacznikiCAS(OkresO, Konto, NrZnacznika, "+
						" ZnacznikCAS, JakieSaldo, OperZaloz, DataCzasZaloz, Oper, DataCzas) "+
						" values (@0, @1, @2, @3, @4, @5, GetDate(), @6, GetDate())", 
						okresO==null ? (object)DBNull.Value : okresO, DbType.Int16, okresO==null ? 1 : 2,
					   konto==null ? (object)DBNull.Value : konto, DbType.AnsiString, konto==null ? 1 : konto.Length,
						nrZnacznika==null ? (object)DBNull.Value : nrZnacznika, DbType.StringFixedLength, nrZnacznika==null ? 1 : 1,
					   znacznikCAS==null ? (object)DBNull.Value : znacznikCAS, DbType.AnsiString, znacznikCAS==null ? 1 : znacznikCAS.Length,
						jakieSaldo==null ? (object)DBNull.Value : jakieSaldo, DbType.StringFixedLength, jakieSaldo==null ? 1 : 1,
					   upr.Login, DbType.AnsiString, upr.Login.Length,
					   upr.Login, DbType.AnsiString, upr.Login.Length
						);
			return(true);
		}

		/// <summary>
		/// Writes every field back for the row whose key equals this object's key. The key columns
		/// are set to the same values they are matched on, so the key itself never changes here.
		/// Oper and DataCzas are taken from upr.Login and GetDate(), not from the object.
		/// </summary>
		public Boolean Modyfikuj()
		{
			baza.PolBezW("update XTPKZnacznikiCAS set "+
				         "OkresO=@0, Konto=@1, NrZnacznika=@2, ZnacznikCAS=@3, "+
				         "JakieSaldo=@4, OperZaloz=@5, DataCzasZaloz=@6, Oper=@7, "+
				         "DataCzas=GetDate() where "+
				         "OkresO=@8 and Konto=@9 and NrZnacznika=@10", 
						okresO==null ? (object)DBNull.Value : okresO, DbType.Int16, okresO==null ? 1 : 2,
					   konto==null ? (object)DBNull.Value : konto, DbType.AnsiString, konto==null ? 1 : konto.Length,
						nrZnacznika==null ? (object)DBNull.Value : nrZnacznika, DbType.StringFixedLength, nrZnacznika==null ? 1 : 1,
					   znacznikCAS==null ? (object)DBNull.Value : znacznikCAS, DbType.AnsiString, znacznikCAS==null ? 1 : znacznikCAS.Length,
						jakieSaldo==null ? (object)DBNull.Value : jakieSaldo, DbType.StringFixedLength, jakieSaldo==null ? 1 : 1,
					   operZaloz==null ? (object)DBNull.Value : operZaloz, DbType.AnsiString, operZaloz==null ? 1 : operZaloz.Length,
						dataCzasZaloz==null ? (object)DBNull.Value : dataCzasZaloz, DbType.DateTime, dataCzasZaloz==null ? 1 : 4,
					   upr.Login, DbType.AnsiString, upr.Login.Length,
					   okresO==null ? (object)DBNull.Value : okresO, DbType.Int16, okresO==null ? 1 : 2,
					   konto==null ? (object)DBNull.Value : konto, DbType.AnsiString, konto==null ? 1 : konto.Length,
						nrZnacznika==null ? (object)DBNull.Value : nrZnacznika, DbType.StringFixedLength, nrZnacznika==null ? 1 : 1
						);
			return(true);
		}

		/// <summary>
		/// Stamps the row with the current operator through Modyfikuj and then deletes it. Both
		/// statements share a transaction only when OtworzTransakcje reports opening one (trans
		/// true). In that case it commits and closes on success, or rolls back and closes before
		/// rethrowing on failure.
		/// </summary>
		public Boolean Usun()
		{
				baza.OtworzPolaczenie();
				bool trans = baza.OtworzTransakcje();
				oper = upr.Login;
				dataCzas = DateTime.Now;
				try 
				{
				Modyfikuj();
				baza.PolBezW("delete from XTPKZnacznikiCAS where "+
				         "OkresO=@0 and Konto=@1 and NrZnacznika=@2 ", 
						okresO==null ? (object)DBNull.Value : okresO, DbType.Int16, okresO==null ? 1 : 2,
					   konto==null ? (object)DBNull.Value : konto, DbType.AnsiString, konto==null ? 1 : konto.Length,
						nrZnacznika==null ? (object)DBNull.Value : nrZnacznika, DbType.StringFixedLength, nrZnacznika==null ? 1 : 1
						);
				   if (trans)
				   {
				   	baza.ZamknijTransakcje(true);
				   	baza.ZamknijPolaczenie();
				   }
				} 
				catch (Exception e) 
				{
				   if (trans)
				   {
				   	baza.ZamknijTransakcje(false);
				   	baza.ZamknijPolaczenie();
				   }
                    throw e;
				}
			
			return(true);
		}
		
		/// <summary>
		/// Each column is read in its own try block, so a column that is missing or cannot be
		/// parsed keeps the field's initial value without losing the others. For example, a row
		/// from DajWszystkoZakladkaPlanKont has no OperZaloz, so operZaloz stays "". Only char
		/// columns keep their first character.
		/// </summary>
		public static XTPKZnacznikiCAS DataRow2XTPKZnacznikiCAS(DataRow dr)
		{
			try 
			{
		  		XTPKZnacznikiCAS xTPKZnacznikiCAS = new XTPKZnacznikiCAS();
		  		try {xTPKZnacznikiCAS.okresO=dr.IsNull("OkresO") ? (Int32?) null : Int32.Parse(dr["OkresO"].ToString());} catch{}
		  		try {xTPKZnacznikiCAS.konto=dr.IsNull("Konto") ? null : dr["Konto"].ToString();} catch{}
		  		try {xTPKZnacznikiCAS.nrZnacznika=dr.IsNull("NrZnacznika") ? (Char?) null : dr["NrZnacznika"].ToString()[0];} catch{}
		  		try {xTPKZnacznikiCAS.znacznikCAS=dr.IsNull("ZnacznikCAS") ? null : dr["ZnacznikCAS"].ToString();} catch{}
		  		try {xTPKZnacznikiCAS.jakieSaldo=dr.IsNull("JakieSaldo") ? (Char?) null : dr["JakieSaldo"].ToString()[0];} catch{}
		  		try {xTPKZnacznikiCAS.operZaloz=dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString();} catch{}
		  		try {xTPKZnacznikiCAS.dataCzasZaloz=dr.IsNull("DataCzasZaloz") ? (DateTime?) null : DateTime.Parse(dr["DataCzasZaloz"].ToString());} catch{}
		  		try {xTPKZnacznikiCAS.oper=dr.IsNull("Oper") ? null : dr["Oper"].ToString();} catch{}
		  		try {xTPKZnacznikiCAS.dataCzas=dr.IsNull("DataCzas") ? (DateTime?) null : DateTime.Parse(dr["DataCzas"].ToString());} catch{}
				return(xTPKZnacznikiCAS);
			} 
			catch 
			{
			   return(null);
			}
		}
		
		/// <summary>
		/// Finds the index of the first row whose key columns equal x's key, compared as text. For
		/// example, okresO 5 matches a cell showing "5". Returns -1 when x is null or no row
		/// matches.
		/// </summary>
		public static Int32 SzukajPozWDT(XTPKZnacznikiCAS x, DataTable dt)
		{
			if (x!=null)
			{
				Int32 p=0;				
				while (p<dt.Rows.Count && (dt.Rows[p]["OkresO"].ToString()!=x.okresO.ToString() || dt.Rows[p]["Konto"].ToString()!=x.konto.ToString() || dt.Rows[p]["NrZnacznika"].ToString()!=x.nrZnacznika.ToString())) p++;
				if (p!=dt.Rows.Count)
				{
					return(p);
				}
				else
				{
					return(-1);
				}
			}
			return(-1);
		}
		
		/// <summary>
		/// Returns the first row whose named column, as text, equals wartKolumny, converted to an
		/// object. Returns null when nothing matches or when any exception occurs, for example an
		/// unknown column name.
		/// </summary>
		public static XTPKZnacznikiCAS SzukajPozWDTPoKolumnie(String nazwaKolumny, String wartKolumny, DataTable dt)
		{
			try 
			{
				Int32 p=0;				
				while (p<dt.Rows.Count && dt.Rows[p][nazwaKolumny].ToString() != wartKolumny) p++;
				if (p==dt.Rows.Count)
				{
					return(null);
				}
				else
				{
					return(DataRow2XTPKZnacznikiCAS(dt.Rows[p]));
				}
			}
			catch 
			{
				return(null);
			}
		}
		
	    /// <summary>
	    /// Interface members here return fixed values regardless of the key: null, false, or an
	    /// empty string.
	    /// </summary>
	    public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
	    {
		  return(null);
	    }
	
		public bool I_SprawdzPoprawnosc(string klucz)
	    {
	    	return(false);
		}
		
		public string I_PobierzOpis(string klucz)
		{
			return("");
		}

		public string I_DajKlucz()
		{
			return("");
		}
		    
	}
}
