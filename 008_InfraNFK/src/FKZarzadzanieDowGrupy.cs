/*
 * Maps rows of the FKZarzadzanieDowGrupy table, keyed by period, function code and group, to
 * objects of this class and back. SetBaza and SetUprawnienia must be called before any database
 * call, because every query runs through the shared static baza, and every write takes the
 * operator login from upr. LoadAll and LoadByPeriod fill a DataSet table and give it a
 * three-column key. FindOne and CzyIstnieje query single rows, FindIndexInTable and FindByColumn
 * search an already loaded DataTable, and Dopisz, Update and Usun write the instance's fields
 * back. DataRow2FKZarzadzanieDowGrupy builds instances from rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.NFK
{
	[InitDb]
	[InitUpr]
	
public class FKZarzadzanieDowGrupy : IKlasaDziedzinowa
{
	

	
	public Int32? okresO;
	
	/// <summary>
	/// Holds the SyFunkcja column: the constructor's syFunkcja parameter, every SQL statement and
	/// DataRow2FKZarzadzanieDowGrupy all map it there.
	/// </summary>
	public String FunctionCode;
	
	public String syGrupa;
	
	public String opisFunkcja;
	
	public String opisGrupa;
	
	public String operZaloz;
	
	public DateTime? dataCzasZaloz;
	
	public String oper;
	
	public DateTime? dataCzas;
	

	
		/// <summary>
		/// Shared by all instances and static methods, and null until SetBaza runs, so any database
		/// call made earlier throws NullReferenceException.
		/// </summary>
		private static DostepBd baza;
		
		 /// <summary>
		 /// Supplies Login for the OperZaloz and Oper columns, so it must be set before Dopisz,
		 /// Update or Usun.
		 /// </summary>
		 private static Bezpieczenstwo.Uprawnienia upr;
	public static DataSet LoadByPeriod(int okres, DataSet ds)
	{
		// Parameters follow the select text as value, DbType, size triples; here the period is
		// bound as Int32 with size 4.
		baza.PolDajDS_DA("select okresO, syFunkcja, syGrupa, opisFunkcja, opisGrupa, operZaloz, dataCzasZaloz, oper, dataCzas from FKZarzadzanieDowGrupy where OkresO=@0", "FKZarzadzanieDowGrupy", ds, okres, DbType.Int32, 4);
		// DataColumnCollection falls back to a case-insensitive name lookup, so "OkresO" finds the
		// selected okresO column. Assigning the key throws if loaded rows repeat a period,
		// function and group combination.
		ds.Tables["FKZarzadzanieDowGrupy"].PrimaryKey = new DataColumn[] {ds.Tables["FKZarzadzanieDowGrupy"].Columns["OkresO"], ds.Tables["FKZarzadzanieDowGrupy"].Columns["SyFunkcja"], ds.Tables["FKZarzadzanieDowGrupy"].Columns["SyGrupa"]};
		return ds;
	}
		
	public static void SetBaza(DostepBd baza1)
	{
		FKZarzadzanieDowGrupy.baza=baza1;
	}
	
	public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
	{
		FKZarzadzanieDowGrupy.upr=upr1;
	}

	
	public FKZarzadzanieDowGrupy(    Int32? okresO, String syFunkcja, String syGrupa, String opisFunkcja, String opisGrupa, String operZaloz, DateTime? dataCzasZaloz, String oper, DateTime? dataCzas)	
	{
		this.okresO = okresO;
		this.FunctionCode = syFunkcja;
		this.syGrupa = syGrupa;
		this.opisFunkcja = opisFunkcja;
		this.opisGrupa = opisGrupa;
		this.operZaloz = operZaloz;
		this.dataCzasZaloz = dataCzasZaloz;
		this.oper = oper;
		this.dataCzas = dataCzas;
	}
	
	public FKZarzadzanieDowGrupy()
	{
	}

	public static DataSet LoadAll(DataSet ds)
	{
		baza.PolDajDS_DA("select okresO, syFunkcja, syGrupa, opisFunkcja, opisGrupa, operZaloz, dataCzasZaloz, oper, dataCzas from FKZarzadzanieDowGrupy", "FKZarzadzanieDowGrupy", ds);
		ds.Tables["FKZarzadzanieDowGrupy"].PrimaryKey = new DataColumn[] {ds.Tables["FKZarzadzanieDowGrupy"].Columns["OkresO"], ds.Tables["FKZarzadzanieDowGrupy"].Columns["SyFunkcja"], ds.Tables["FKZarzadzanieDowGrupy"].Columns["SyGrupa"]};
		return ds;
	}
	public static FKZarzadzanieDowGrupy FindOne(Int32? okresO, String syFunkcja, String syGrupa)
	{
		// A null key part is bound as DBNull with size 1, and strings pass their Length as size.
		// The result is built from the first returned row, or is null when nothing matches.
		DataTable dt=baza.PolDajDT_DA("select okresO, syFunkcja, syGrupa, opisFunkcja, opisGrupa, operZaloz, dataCzasZaloz, oper, dataCzas from FKZarzadzanieDowGrupy where OkresO=@0 AND SyFunkcja=@1 AND SyGrupa=@2", (okresO==null?(object)DBNull.Value:okresO), DbType.Int16, (okresO==null?1:2), (syFunkcja==null?(object)DBNull.Value:syFunkcja), DbType.AnsiString, (syFunkcja==null?1:syFunkcja.Length), (syGrupa==null?(object)DBNull.Value:syGrupa), DbType.AnsiString, (syGrupa==null?1:syGrupa.Length));
		FKZarzadzanieDowGrupy x=null;
		if (dt.Rows.Count>0) 
		{
			x=DataRow2FKZarzadzanieDowGrupy(dt.Rows[0]);
		}
		return x;
	}
	public static bool CzyIstnieje(Int32? okresO, String syFunkcja, String syGrupa)
	{
		object wynik = baza.PolDajInt("select count(*) from FKZarzadzanieDowGrupy where OkresO=@0 AND SyFunkcja=@1 AND SyGrupa=@2", (okresO==null?(object)DBNull.Value:okresO), DbType.Int16, (okresO==null?1:2), (syFunkcja==null?(object)DBNull.Value:syFunkcja), DbType.AnsiString, (syFunkcja==null?1:syFunkcja.Length), (syGrupa==null?(object)DBNull.Value:syGrupa), DbType.AnsiString, (syGrupa==null?1:syGrupa.Length));
		// count(*) comes back boxed, and the unboxing cast to int assumes the helper returns an
		// Int32.
		return ((int)wynik > 0);
	}

	///<summary>
	///	 Zwraca true gdy operacja się powiodła
	/// </summary>
	public bool Dopisz()
	{
		// Both OperZaloz and Oper get upr.Login, and both timestamps come from the server's
		// GetDate(). The instance's own audit fields are neither sent nor updated, and the result
		// is always true.
		baza.PolBezW("insert into FKZarzadzanieDowGrupy(OkresO, SyFunkcja, SyGrupa, OpisFunkcja, OpisGrupa, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate(), @6, GetDate())", (okresO==null?(object)DBNull.Value:okresO), DbType.Int16, (okresO==null?1:2), (FunctionCode==null?(object)DBNull.Value:FunctionCode), DbType.AnsiString, (FunctionCode==null?1:FunctionCode.Length), (syGrupa==null?(object)DBNull.Value:syGrupa), DbType.AnsiString, (syGrupa==null?1:syGrupa.Length), (opisFunkcja==null?(object)DBNull.Value:opisFunkcja), DbType.AnsiString, (opisFunkcja==null?1:opisFunkcja.Length), (opisGrupa==null?(object)DBNull.Value:opisGrupa), DbType.AnsiString, (opisGrupa==null?1:opisGrupa.Length), upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
		return true;
	}
	///<summary>
	///	 Zwraca true gdy operacja się powiodła
	/// </summary>
	public bool Update()
	{
		// The key columns are set to the same values used in the WHERE, so this cannot move a row
		// to a new key. OperZaloz and DataCzasZaloz are rewritten from the fields, so null fields
		// clear them.
		baza.PolBezW("update FKZarzadzanieDowGrupy set OkresO=@0, SyFunkcja=@1, SyGrupa=@2, OpisFunkcja=@3, OpisGrupa=@4, OperZaloz=@5, DataCzasZaloz=@6, Oper=@7, DataCzas=GetDate() where OkresO=@8 and SyFunkcja=@9 and SyGrupa=@10", (okresO==null?(object)DBNull.Value:okresO), DbType.Int16, (okresO==null?1:2), (FunctionCode==null?(object)DBNull.Value:FunctionCode), DbType.AnsiString, (FunctionCode==null?1:FunctionCode.Length), (syGrupa==null?(object)DBNull.Value:syGrupa), DbType.AnsiString, (syGrupa==null?1:syGrupa.Length), (opisFunkcja==null?(object)DBNull.Value:opisFunkcja), DbType.AnsiString, (opisFunkcja==null?1:opisFunkcja.Length), (opisGrupa==null?(object)DBNull.Value:opisGrupa), DbType.AnsiString, (opisGrupa==null?1:opisGrupa.Length), (operZaloz==null?(object)DBNull.Value:operZaloz), DbType.AnsiString, (operZaloz==null?1:operZaloz.Length), (dataCzasZaloz==null?(object)DBNull.Value:dataCzasZaloz), DbType.DateTime, (dataCzasZaloz==null?1:4), upr.Login, DbType.AnsiString, upr.Login.Length, (okresO==null?(object)DBNull.Value:okresO), DbType.Int16, (okresO==null?1:2), (FunctionCode==null?(object)DBNull.Value:FunctionCode), DbType.AnsiString, (FunctionCode==null?1:FunctionCode.Length), (syGrupa==null?(object)DBNull.Value:syGrupa), DbType.AnsiString, (syGrupa==null?1:syGrupa.Length));
		return true;
	}
	///<summary>
	///	 Zwraca true gdy operacja się powiodła
	/// </summary>
	public bool Usun()
	{
		baza.OtworzPolaczenie();
		// When OtworzTransakcje returns false, this method neither commits, rolls back nor closes;
		// it leaves those to the caller.
		bool czyTransakcja = baza.OtworzTransakcje();
		// Update stamps Oper and DataCzas from upr.Login and the server clock itself, so these
		// assignments only keep the in-memory object in step.
		oper = upr.Login;
		dataCzas = DateTime.Now;
		try
		{
		// Runs inside the same transaction, so the last-change stamp and the delete succeed or
		// roll back together.
		Update();
		baza.PolBezW("delete from FKZarzadzanieDowGrupy where OkresO=@0 and SyFunkcja=@1 and SyGrupa=@2 ", (okresO==null?(object)DBNull.Value:okresO), DbType.Int16, (okresO==null?1:2), (FunctionCode==null?(object)DBNull.Value:FunctionCode), DbType.AnsiString, (FunctionCode==null?1:FunctionCode.Length), (syGrupa==null?(object)DBNull.Value:syGrupa), DbType.AnsiString, (syGrupa==null?1:syGrupa.Length));
		if (czyTransakcja)
		{
		baza.ZamknijTransakcje(true);
		baza.ZamknijPolaczenie();
		}
		return true;
		}
		catch(Exception e)
		{ if (czyTransakcja)
		{
			// Rolls back the update and the delete before rethrowing to the caller.
			baza.ZamknijTransakcje(false);
			baza.ZamknijPolaczenie();
			}
			throw e;
		}

	}

	///<summary>
	///	 Zwraca wiersz tablicy przetworzony na obiekt
	/// </summary>
	public static FKZarzadzanieDowGrupy DataRow2FKZarzadzanieDowGrupy(DataRow dr)
	{
		// The outer catch returns null, but each field has its own catch, so a failing column only
		// leaves that field at its default.
		try
		{
			FKZarzadzanieDowGrupy x=new FKZarzadzanieDowGrupy();
			
			try {
				// A DBNull value gives "", which Int32.Parse rejects, so okresO stays null; a
				// missing column throws ArgumentException, which is caught the same way.
				x.okresO = Int32.Parse(dr["OkresO"].ToString());
			} 
			catch {}  
			
			try {
				// String columns holding DBNull become "" rather than null.
				x.FunctionCode =  dr["SyFunkcja"].ToString();
			} 
			catch {}  
			
			try {
				x.syGrupa =  dr["SyGrupa"].ToString();
			} 
			catch {}  
			
			try {
				x.opisFunkcja =  dr["OpisFunkcja"].ToString();
			} 
			catch {}  
			
			try {
				x.opisGrupa =  dr["OpisGrupa"].ToString();
			} 
			catch {}  
			
			try {
				x.operZaloz =  dr["OperZaloz"].ToString();
			} 
			catch {}  
			
			try {
				// Parses the culture-formatted text of the value; for example, DBNull gives "",
				// the parse fails, and dataCzasZaloz stays null.
				x.dataCzasZaloz = DateTime.Parse(dr["DataCzasZaloz"].ToString());
			} 
			catch {}  
			
			try {
				x.oper =  dr["Oper"].ToString();
			} 
			catch {}  
			
			try {
				x.dataCzas = DateTime.Parse(dr["DataCzas"].ToString());
			} 
			catch {}  
			
			return x;
		}
		catch
		{
			return null;
		}
	}

	///<summary>
	///	 Zwraca -1 w przypadku nie znalezienia pozycji w tabeli lub indeks pozycji w tabeli (wiersza), odpowiadającej szukanemu obiektowi
	/// </summary>
	public static int FindIndexInTable(FKZarzadzanieDowGrupy x, DataTable dt)
	{
		if (x!=null)
		{
		int i;
		for (i=0; i<dt.Rows.Count; i++)
		{
			// Compares as strings. A null okresO renders as "", while a null FunctionCode or
			// syGrupa throws, because no catch surrounds this loop.
			if (dt.Rows[i]["OkresO"].ToString()==x.okresO.ToString() && dt.Rows[i]["SyFunkcja"].ToString()==x.FunctionCode.ToString() && dt.Rows[i]["SyGrupa"].ToString()==x.syGrupa.ToString()) break;
		}
		// The loop stops at the first match, so i only equals Rows.Count when no row matched.
		if (i!=dt.Rows.Count) return i; else return -1;
		}
		else return -1;
	}

	/// <summary>
	/// Returns the first row whose column text equals wartKolumny. A null result means either no
	/// match or an unknown column name, since the catch swallows the lookup exception.
	/// </summary>
	public static FKZarzadzanieDowGrupy FindByColumn(string nazwaKolumny, string wartKolumny, DataTable dt)
	{
		try
		{
		
			int i=0;
			while (i<dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString()!=wartKolumny) i++;
			if (i==dt.Rows.Count)
				return null;

			else
				return DataRow2FKZarzadzanieDowGrupy(dt.Rows[i]);

		}
		catch
		{
			return null;
		}
	}
	#region IKlasaDziedzinowa

	/// <summary>
	/// The interface members ignore klucz and return constant values: null, false, "" and "".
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

	#endregion //IKlasaDziedzinowa
}
}
