/*
 * Maps rows of the FKGruntyOperacje table to objects of this class and back, with every query
 * going through the shared static DostepBd handle. Static readers load the whole table into a
 * DataSet keyed on SymbolOperacji, fetch one object by key, or test whether a key exists. Instance
 * methods insert, update or delete the row that matches the object's own fields, stamping Oper
 * with the Uprawnienia login and DataCzas with the server's GetDate(). SetBaza and SetUprawnienia
 * must be called before any database method, since those methods read these shared static fields.
 * The I_ methods expose lookup by string key through IKlasaDziedzinowa.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Narzedzia;
using Infra.Standardy;
using Infra.Formy ;


namespace Infra.NFK
{
/// <summary>
	/// Klasa FKGruntyOperacje
	/// Tabela: FKGruntyOperacje
	/// </summary>
	[InitDb]
	[InitUpr]
	public class FKGruntyOperacje : IKlasaDziedzinowa
	{
	/// <summary>
	/// Baza danych.
	/// </summary>
	private static DostepBd baza;
	/// <summary>
	/// Supplies the login written to OperZaloz and Oper on writes; it is shared by all instances.
	/// </summary>
	private static Uprawnienia upr;

	/// <summary>
	/// Both setters replace the handle for every instance at once.
	/// </summary>
	public static void SetBaza(DostepBd baza1) 
      { baza =baza1; }

	public static void SetUprawnienia(Uprawnienia upr1) 
      { upr =upr1; } 


		/// <summary>
		/// Fields mirror the table's columns; symbolOperacji is the key used by every lookup,
		/// update and delete.
		/// </summary>
		public String symbolOperacji;
		public String nazwaOperacji;
		public String operZaloz;
		public System.Nullable<DateTime> dataCzasZaloz;
		public String oper;
		public System.Nullable<DateTime> dataCzas;

		public FKGruntyOperacje ( 	String symbolOperacji,  
 	String nazwaOperacji,  
 	String operZaloz,  
 	System.Nullable<DateTime> dataCzasZaloz,  
 	String oper,  
 	System.Nullable<DateTime> dataCzas)
		{   // Konstruktor
        this.symbolOperacji=symbolOperacji;
        this.nazwaOperacji=nazwaOperacji;
        this.operZaloz=operZaloz;
        this.dataCzasZaloz=dataCzasZaloz;
        this.oper=oper;
        this.dataCzas=dataCzas;
		}

		public FKGruntyOperacje() 
		{   // Konstruktor
		}

     // ======================= Metody klasy
 

     // Tworzy DataSet z wszystkich rekordów wybranych z wszystkich pol tablicy danych.
     public static DataSet DajWszystko(DataSet ds) 
       {
       // Fills a table named FKGruntyOperacje into the caller's DataSet, and that same DataSet is
       // returned.
       baza.PolDajDS_DA("select "+
            "symbolOperacji, "+
            "nazwaOperacji, "+
            "operZaloz, "+
            "dataCzasZaloz, "+ 
            "oper, "+
            "dataCzas "+ 
          "from FKGruntyOperacje",
          "FKGruntyOperacje", ds);

       // The primary key lets callers use Rows.Find by symbol. "SymbolOperacji" still finds the
       // selected symbolOperacji column because DataColumnCollection falls back to a
       // case-insensitive name match.
       ds.Tables["FKGruntyOperacje"].PrimaryKey = new DataColumn[]
          {ds.Tables["FKGruntyOperacje"].Columns["SymbolOperacji"]};

       return ds;
       }
 
     // Pobieranie obiektów
     // Wczytuje dane o obiekcie o zadanym kluczu do obiektu FKGruntyOperacje.
     public static FKGruntyOperacje DajObiekt(String symbolOperacji) 
       {
       FKGruntyOperacje res=null; DataTable dt;

       // Each parameter is passed as a value, DbType and size triple: a null key goes as DBNull
       // with size 1, while "AB" goes as AnsiString with size 2.
       dt=baza.PolDajDT_DA("select "+
               "symbolOperacji, "+
               "nazwaOperacji, "+
               "operZaloz, "+
               "dataCzasZaloz, "+ 
               "oper, "+
               "dataCzas "+ 
            "from FKGruntyOperacje "+ 
            "where SymbolOperacji=@0"
            ,symbolOperacji==null ? System.DBNull.Value : (object)symbolOperacji, DbType.AnsiString, symbolOperacji==null ? 1 : symbolOperacji.Length
         );
       // Only the first row is read; with no rows the result stays null.
       if (dt.Rows.Count>0) res=DataRow2FKGruntyOperacje(dt.Rows[0]);

       return res;
       }

     // Sprawdza czy istnieje obiekt o zadanym kluczu. 
     public static bool CzyIstnieje(String symbolOperacji) 
      {
	  // The count is compared with zero, so duplicate rows still yield true.
	  return baza.PolDajInt("select count(*) from FKGruntyOperacje "+ 
            "where SymbolOperacji=@0"
            ,symbolOperacji==null ? System.DBNull.Value : (object)symbolOperacji, DbType.AnsiString, symbolOperacji==null ? 1 : symbolOperacji.Length
         ) >0;
      }

     public bool Dopisz()
       {
       // The object's operZaloz and dataCzasZaloz are not sent: the login fills both OperZaloz and
       // Oper, and GetDate() fills both timestamps. The method returns true without inspecting
       // PolBezW's result.
       baza.PolBezW("insert into FKGruntyOperacje("+ 
       "SymbolOperacji, "+ 
       "NazwaOperacji, "+
       "OperZaloz, "+ 
       "DataCzasZaloz, "+ 
       "Oper, DataCzas) values (" +
 "@0" //symbolOperacji
 +", " +
 "@1" //nazwaOperacji
 +", " +
 "@2" //operZaloz
 + ", GetDate(), " +
 "@3" //oper
 + ", GetDate())",
  
       symbolOperacji==null ? System.DBNull.Value : (object)symbolOperacji, DbType.AnsiString, symbolOperacji==null ? 1 : symbolOperacji.Length
        ,
       nazwaOperacji==null ? System.DBNull.Value : (object)nazwaOperacji, DbType.AnsiString, nazwaOperacji==null ? 1 : nazwaOperacji.Length
        ,
       upr.Login, DbType.AnsiString, upr.Login.Length
        ,
       upr.Login, DbType.AnsiString, upr.Login.Length
       );
       return true;
       }

     public bool Modyfikuj()
       {
       // The WHERE uses the same symbolOperacji as the SET, so the key cannot be changed here.
       // operZaloz and dataCzasZaloz are written back from the fields, so leaving them null clears
       // the creation stamp; a present date goes with size 4.
       baza.PolBezW("update FKGruntyOperacje set "+ 
        "SymbolOperacji=@0" //symbolOperacji
	+ ", "+ 
        "NazwaOperacji=@1" //nazwaOperacji
 	+", "+ 
      	"OperZaloz=@2" //operZaloz
	+ ", "+ 
        "DataCzasZaloz=@3" //dataCzasZaloz
	+ ", "+ 
        "Oper=@4" //oper
	+ ", "+ 
        "DataCzas=GetDate() "+ 
        "where "+ 
        "SymbolOperacji=@5", 

        
       symbolOperacji==null ? System.DBNull.Value : (object)symbolOperacji, DbType.AnsiString, symbolOperacji==null ? 1 : symbolOperacji.Length
        ,
       nazwaOperacji==null ? System.DBNull.Value : (object)nazwaOperacji, DbType.AnsiString, nazwaOperacji==null ? 1 : nazwaOperacji.Length
        ,
       operZaloz==null ? System.DBNull.Value : (object)operZaloz, DbType.AnsiString, operZaloz==null ? 1 : operZaloz.Length
        ,
       !dataCzasZaloz.HasValue ? System.DBNull.Value : (object)dataCzasZaloz, DbType.DateTime, !dataCzasZaloz.HasValue ? 1 : 4
        ,
       upr.Login, DbType.AnsiString, upr.Login.Length
        ,
       symbolOperacji==null ? System.DBNull.Value : (object)symbolOperacji, DbType.AnsiString, symbolOperacji==null ? 1 : symbolOperacji.Length
);

       return true;
       }

     public bool Usun()
       {
       baza.OtworzPolaczenie();
       // When this returns true, this method owns the transaction and must commit or roll it back
       // itself.
       bool trans=baza.OtworzTransakcje();
       // Modyfikuj writes the login and GetDate() regardless, so the row is stamped with who
       // deleted it, inside the same transaction, just before the delete.
       oper=upr.Login;   dataCzas=System.DateTime.Now;
       try{
       Modyfikuj();

       baza.PolBezW("delete from FKGruntyOperacje where SymbolOperacji=@0 ",
        
       symbolOperacji==null ? System.DBNull.Value : (object)symbolOperacji, DbType.AnsiString, symbolOperacji==null ? 1 : symbolOperacji.Length
);

      // On success or on an exception, the transaction and connection are closed only when trans
      // is true; otherwise they are left to whoever opened them. The exception is rethrown.
      if (trans) {baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie();};
      }
      catch(Exception e) {if (trans) {baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie();}; throw e;};
       return true;
       }


     // Funkcje pomocnicze
      public static FKGruntyOperacje  DataRow2FKGruntyOperacje(DataRow dr)
       {
		 // The outer catch turns any failure outside the per-field guards into a null result.
		 try{
         FKGruntyOperacje x=new FKGruntyOperacje();

		 // Each column has its own try, so a missing or unconvertible column leaves just that
		 // field null.
		 try{ x.symbolOperacji=   dr.IsNull("SymbolOperacji") ? null : dr["SymbolOperacji"].ToString(); } catch {} 
		 try{ x.nazwaOperacji=   dr.IsNull("NazwaOperacji") ? null : dr["NazwaOperacji"].ToString(); } catch {} 
		 try{ x.operZaloz=   dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); } catch {} 
		 // Dates pass through ToString and DateTime.Parse, so they round-trip through the current
		 // culture's text format.
		 try{ x.dataCzasZaloz=  (System.Nullable<DateTime>) ( dr.IsNull("DataCzasZaloz") ? (System.Nullable<DateTime>)null : DateTime.Parse(dr["DataCzasZaloz"].ToString())); } catch {} 
		 try{ x.oper=   dr.IsNull("Oper") ? null : dr["Oper"].ToString(); } catch {} 
		 try{ x.dataCzas=  (System.Nullable<DateTime>) ( dr.IsNull("DataCzas") ? (System.Nullable<DateTime>)null : DateTime.Parse(dr["DataCzas"].ToString())); } catch {} 
 
		return x;
            } 
         catch {return null;}
        }

      /// <summary>
      /// Compares the text of each SymbolOperacji cell with the object's key. With three rows and a
      /// match at the second, it returns 1; with no match the loop ends at i==3 and returns -1.
      /// </summary>
      public static int SzukajPozWDT(FKGruntyOperacje x, DataTable dt)
        {
          if (x != null)
             {int i; for(i=0; i<dt.Rows.Count; i++) 
                if (dt.Rows[i]["SymbolOperacji"].ToString() == x.symbolOperacji.ToString()) break;
              if (i!=dt.Rows.Count) return i; else return -1;
             }
          else return -1;
        }

      public static FKGruntyOperacje  SzukajPozWDTPoKolumnie(String nazwaKolumny,String wartKolumny, DataTable dt)
       {
         try{
          // Returns the first row whose cell text equals wartKolumny, converted to an object. It
          // returns null when nothing matches, and also when the column name is absent, because
          // that exception is caught.
          int i; for(i=0; i<dt.Rows.Count; i++) 
                if (dt.Rows[i][nazwaKolumny].ToString() == wartKolumny) break;
          if (i==dt.Rows.Count) return null; else 
             return DataRow2FKGruntyOperacje (dt.Rows[i]);
            } 
           catch {return null;}
        }

      // Funkcje implementujace interfejs
      public IKlasaDziedzinowa I_PobierzObiekt(String klucz)
	{
          // The interface methods treat the string key as symbolOperacji and delegate to the
          // static lookups.
          return DajObiekt(klucz); 
	}

      public bool I_SprawdzPoprawnosc(String klucz)
	{
	 return CzyIstnieje(klucz);
	}

      public String I_PobierzOpis(String klucz)
	{
	// The description shown for a key is its operation name.
	return DajObiekt(klucz).nazwaOperacji;
	}

      public String I_DajKlucz()
	{
	return symbolOperacji;
	}
	}


}
