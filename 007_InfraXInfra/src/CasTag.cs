/*
 * CasTag maps rows of the XSlZnacznikiCAS table, keyed by OkresO and ZnacznikCAS, to objects with
 * public fields. Static read methods load many rows into a caller's DataSet or DataTable;
 * DajObiekt and CzyIstnieje look up one key. Dopisz, Modyfikuj and Usun write the current
 * instance. Every query goes through the static baza, and every write stamps the login from the
 * static upr, so SetBaza and SetUprawnienia must be called before any other member. Query
 * parameters are passed as a flat sequence of triples (value, DbType, size), and @n names the n-th
 * triple.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// CasTag - Słownik znaczników CAS 
    /// </summary>
    [InitDb]
    [InitUpr]
    public class CasTag : IKlasaDziedzinowa
    {
        /// <summary>
        /// These initial values only survive on objects built with the parameterless constructor;
        /// DataRow2XSlZnacznikiCAS overwrites each field whose column is present and parses, and
        /// keeps the value here otherwise.
        /// </summary>
        public System.Nullable<Int32> okresO = 0;
        public System.Nullable<Int32> poziomZnaczCAS = 0;
        public String znacznikCAS = "";
        public String nazwaZnacznika = "";
        public String nazwaOstPoziom = "";
        public String znacznikCASParent = "";
        public System.Nullable<Boolean> czyOstatniPoziom = false;
        public String stronaSalda = "";
        public String rdZnaczCAS = "";
        public System.Nullable<Int32> nrZOiS = 0;
        public String znacznikCIT = "";
        /// <summary>
        /// Dopisz and Modyfikuj write upr.Login to the Oper column, not this field, so assigning it
        /// here has no effect on the stored row.
        /// </summary>
        public String oper = "";
        /// <summary>
        /// Not sent by Dopisz or Modyfikuj; the database fills DataCzas with GetDate() on every
        /// insert and update.
        /// </summary>
        public System.Nullable<DateTime> dataCzas = DateTime.MinValue;

		/// <summary>
		/// Copies all thirteen values as given, nulls included, with no checks.
		/// </summary>
		public CasTag(System.Nullable<Int32>okresO, 
					System.Nullable<Int32>poziomZnaczCAS, 
					String znacznikCAS, 
					String nazwaZnacznika, 
					String nazwaOstPoziom, 
					String znacznikCASParent, 
					System.Nullable<Boolean>czyOstatniPoziom, 
					String stronaSalda, 
					String rdZnaczCAS, 
					System.Nullable<Int32>nrZOiS, 
					String znacznikCIT, 
					String oper, 
					System.Nullable<DateTime>dataCzas)
        {            
            this.okresO = okresO;            
            this.poziomZnaczCAS = poziomZnaczCAS;            
            this.znacznikCAS = znacznikCAS;            
            this.nazwaZnacznika = nazwaZnacznika;            
            this.nazwaOstPoziom = nazwaOstPoziom;            
            this.znacznikCASParent = znacznikCASParent;            
            this.czyOstatniPoziom = czyOstatniPoziom;            
            this.stronaSalda = stronaSalda;            
            this.rdZnaczCAS = rdZnaczCAS;            
            this.nrZOiS = nrZOiS;            
            this.znacznikCIT = znacznikCIT;            
            this.oper = oper;            
            this.dataCzas = dataCzas;            
        }

        /// <summary>
        /// Used by DataRow2XSlZnacznikiCAS, which then fills the fields one by one.
        /// </summary>
        public CasTag()
        {
        }

        /// <summary>
        /// Zwraca wszystkie rekordy
        /// </summary>
        /// <returns>DataSet z wszystkimi rekordami</returns>
		public static DataSet DajWszystko(DataSet ds)
        {
            // Fills or creates the table named XSlZnacznikiCAS inside ds, so ds must not be null.
            baza.PolDajDS_DA("select okresO, poziomZnaczCAS, znacznikCAS, nazwaZnacznika, nazwaOstPoziom, znacznikCASParent, czyOstatniPoziom, stronaSalda, rdZnaczCAS, nrZOiS, znacznikCIT, oper, dataCzas from XSlZnacznikiCAS", "XSlZnacznikiCAS", ds);
            // The key on OkresO and ZnacznikCAS allows ds.Tables["XSlZnacznikiCAS"].Rows.Find by
            // both values; it finds the lowercase selected columns because DataColumnCollection
            // falls back to a case-insensitive name match.
            ds.Tables["XSlZnacznikiCAS"].PrimaryKey = new DataColumn[] { 
												ds.Tables["XSlZnacznikiCAS"].Columns["OkresO"],  
												ds.Tables["XSlZnacznikiCAS"].Columns["ZnacznikCAS"] 
										         };
            return ds;
        }

         ///<summary>
         ///Zwraca rekord po kluczu podstawowym
         ///</summary>
         ///<returns>CasTag</returns>
		public static CasTag DajObiekt(System.Nullable<Int32> okresO, String znacznikCAS)
        {
            // Each key is one triple; okresO goes as Int16 of size 2, and a null key becomes
            // DBNull with size 1, which under standard SQL comparison matches no row.
            DataTable dt = baza.PolDajDT_DA("select okresO, poziomZnaczCAS, znacznikCAS, nazwaZnacznika, nazwaOstPoziom, znacznikCASParent, czyOstatniPoziom, stronaSalda, rdZnaczCAS, nrZOiS, znacznikCIT, oper, dataCzas from XSlZnacznikiCAS "
                + "where "
					+ "OkresO=@0 AND "
					+ "ZnacznikCAS=@1", 
					okresO.HasValue ? (object)okresO : DBNull.Value, System.Data.DbType.Int16, !okresO.HasValue ? 1 : 2, 
					znacznikCAS??(object)DBNull.Value, System.Data.DbType.AnsiString, znacznikCAS == null ? 1 : znacznikCAS.Length );
            // Stays null when nothing matches; if several rows came back only the first would be
            // converted.
            CasTag casTag = null;
            if (dt.Rows.Count > 0)
            {
                casTag = DataRow2XSlZnacznikiCAS(dt.Rows[0]);
            }
            return casTag;
        }

		/// <summary>
        /// Check if entity exists
        /// </summary>
        /// <returns>true or false</returns>
		public static bool CzyIstnieje(System.Nullable<Int32> okresO, String znacznikCAS)
        {
			// True when at least one row has this key, using the same parameter triples as
			// DajObiekt.
			return baza.PolDajInt("select count(*) from XSlZnacznikiCAS where "
					+ "OkresO=@0 AND "
					+ "ZnacznikCAS=@1", 
					okresO.HasValue ? (object)okresO : DBNull.Value, System.Data.DbType.Int16, !okresO.HasValue ? 1 : 2, 
					znacznikCAS??(object)DBNull.Value, System.Data.DbType.AnsiString, znacznikCAS == null ? 1 : znacznikCAS.Length ) > 0;                
        }

        /// <summary>
        /// DajWszystkoDlaOkresu - Zwraca wszystkie rekordy dla danego okresu.
        /// </summary>
        /// <param name="okresO">Okres, dla którego mają być zwrócone wszystkie rekordy.</param>
        public static void DajWszystkoDlaOkresu(int okresO, DataTable dt)
        {
            // select * brings every column, so DataRow2XSlZnacznikiCAS can fill all fields from
            // these rows.
            string sql = "select *\r\nfrom XSlZnacznikiCAS\r\nWHERE OkresO = @0";
            // Rows land in dt's own DataSet under dt.TableName, so dt must already belong to a
            // DataSet.
            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet, okresO, DbType.Int32, 4);
        }

        /// <summary>
        /// rdZnacznikCas must not be null, because its Length gives the parameter size.
        /// </summary>
        public static void DajWszystkoRdZnacznik(int okresO, string rdZnacznikCas, DataTable dt)
        {
            string sql = "select * \r\n" +
                "from XSlZnacznikiCAS\r\n" +
                "WHERE OkresO = @0 AND\r\n" +
                "RdZnaczCAS = @1"
                ;
            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet
                , okresO, DbType.Int32, 4
                , rdZnacznikCas, DbType.AnsiString, rdZnacznikCas.Length);        
        }

        public static void DajWszystkoZnacznikCas(int okresO, string[] znacznikiCas, DataTable dt)
        {
            // The period is the first triple (@0), so list values added by DodajParametryListy are
            // numbered from @1.
            List<object> parametry = new List<object> { okresO, DbType.Int32, 4 };
            // With znacznikiCas {"A","BC"} the clause becomes "ZnacznikCAS IN (@1, @2)" and
            // parametry grows from 3 to 9 items.
            string sql = "select * \r\n" +
                "from XSlZnacznikiCAS\r\n" +
                "WHERE OkresO = @0 \r\n" +
                "AND ZnacznikCAS IN (" + DodajParametryListy(znacznikiCas, parametry) + ")"
                ;
            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet, parametry.ToArray());        
        }

        /// <summary>
        /// Keeps rows of the period whose RdZnaczCAS is outside the list; under standard SQL a NULL
        /// RdZnaczCAS makes NOT IN unknown, so such rows are left out too.
        /// </summary>
        public static void DajWszystkoBezRdZnacznik(int okresO, string[] rdZnacznikCas, DataTable dt)
        {
            List<object> parametry = new List<object> { okresO, DbType.Int32, 4 };
            string sql = "select * \r\n" +
                "from XSlZnacznikiCAS\r\n" +
                "WHERE OkresO = @0 AND\r\n" +
                "(RdZnaczCAS NOT IN (" + DodajParametryListy(rdZnacznikCas, parametry) + "))"
                ;
            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet, parametry.ToArray());        
        }

        /// <summary>
        /// Dopisuje wartości listy jako parametry i zwraca ich nazwy rozdzielone przecinkami.
        /// </summary>
        private static string DodajParametryListy(string[] wartosci, List<object> parametry)
        {
            // An empty array would give "IN ()", which is not valid SQL; one empty string is used
            // instead, so the IN variant matches only ZnacznikCAS equal to '' and the NOT IN
            // variant excludes only RdZnaczCAS equal to ''.
            if (wartosci.Length == 0)
                wartosci = new string[] { "" };
            string[] nazwy = new string[wartosci.Length];
            for (int i = 0; i < wartosci.Length; i++)
            {
                // A null entry is sent as an empty string, not DBNull.
                string wartosc = wartosci[i] ?? "";
                // The next index is the number of whole triples already in parametry, e.g. 3 items
                // give @1 and 6 give @2; this holds only while parametry contains complete
                // triples.
                nazwy[i] = "@" + (parametry.Count / 3);
                parametry.Add(wartosc);
                parametry.Add(DbType.AnsiString);
                // Size is at least 1 so that an empty string still gets a valid parameter size.
                parametry.Add(wartosc.Length == 0 ? 1 : wartosc.Length);
            }
            return string.Join(", ", nazwy);
        }

		/// <summary>
        /// Dopisz rekord do bazy
        /// </summary>
        /// <returns></returns>
        public Boolean Dopisz()
        {     
			// Twelve triples fill @0–@11 in column order; Oper comes from upr.Login, so upr must
			// be set and its Login not null, and DataCzas comes from GetDate().
			baza.PolBezW("insert into XSlZnacznikiCAS("
					+ "OkresO, "
					+ "PoziomZnaczCAS, "
					+ "ZnacznikCAS, "
					+ "NazwaZnacznika, "
					+ "NazwaOstPoziom, "
					+ "ZnacznikCASParent, "
					+ "CzyOstatniPoziom, "
					+ "StronaSalda, "
					+ "RdZnaczCAS, "
					+ "NrZOiS, "
					+ "ZnacznikCIT, "
					+ "Oper, "
					+ "DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, GetDate())", 
					okresO.HasValue ? (object)okresO : DBNull.Value, System.Data.DbType.Int16, !okresO.HasValue ? 1 : 2, 
					poziomZnaczCAS.HasValue ? (object)poziomZnaczCAS : DBNull.Value, System.Data.DbType.Int32, !poziomZnaczCAS.HasValue ? 1 : 4, 
					znacznikCAS??(object)DBNull.Value, System.Data.DbType.AnsiString, znacznikCAS == null ? 1 : znacznikCAS.Length, 
					nazwaZnacznika??(object)DBNull.Value, System.Data.DbType.AnsiString, nazwaZnacznika == null ? 1 : nazwaZnacznika.Length, 
					nazwaOstPoziom??(object)DBNull.Value, System.Data.DbType.AnsiString, nazwaOstPoziom == null ? 1 : nazwaOstPoziom.Length, 
					znacznikCASParent??(object)DBNull.Value, System.Data.DbType.AnsiString, znacznikCASParent == null ? 1 : znacznikCASParent.Length, 
					czyOstatniPoziom.HasValue ? (object)czyOstatniPoziom : DBNull.Value, System.Data.DbType.Boolean, !czyOstatniPoziom.HasValue ? 1 : 1, 
					stronaSalda??(object)DBNull.Value, System.Data.DbType.AnsiString, stronaSalda == null ? 1 : stronaSalda.Length, 
					rdZnaczCAS??(object)DBNull.Value, System.Data.DbType.AnsiString, rdZnaczCAS == null ? 1 : rdZnaczCAS.Length, 
					nrZOiS.HasValue ? (object)nrZOiS : DBNull.Value, System.Data.DbType.Int32, !nrZOiS.HasValue ? 1 : 4, 
					znacznikCIT??(object)DBNull.Value, System.Data.DbType.AnsiString, znacznikCIT == null ? 1 : znacznikCIT.Length, 
					upr.Login, System.Data.DbType.AnsiString, upr.Login.Length);
           // Returns true whenever PolBezW returns without throwing; there is no other result.
           return true;            
        }

		/// <summary>
        /// Modyfikuj rekord w bazie
        /// </summary>
        /// <returns></returns>
        public Boolean Modyfikuj()
        {     
			// The WHERE key (@12, @13) is built from the same current fields as the new values, so
			// the update finds the row by the object's present OkresO and ZnacznikCAS; a changed
			// key field targets a different row rather than renaming the old one.
			baza.PolBezW("update XSlZnacznikiCAS set OkresO=@0, PoziomZnaczCAS=@1, ZnacznikCAS=@2, NazwaZnacznika=@3, NazwaOstPoziom=@4, ZnacznikCASParent=@5, CzyOstatniPoziom=@6, StronaSalda=@7, RdZnaczCAS=@8, NrZOiS=@9, ZnacznikCIT=@10, Oper=@11, DataCzas=GetDate() "
                + "where "
					+ "OkresO=@12 AND "
					+ "ZnacznikCAS=@13", 
					okresO.HasValue ? (object)okresO : DBNull.Value, System.Data.DbType.Int16, !okresO.HasValue ? 1 : 2, 
					poziomZnaczCAS.HasValue ? (object)poziomZnaczCAS : DBNull.Value, System.Data.DbType.Int32, !poziomZnaczCAS.HasValue ? 1 : 4, 
					znacznikCAS??(object)DBNull.Value, System.Data.DbType.AnsiString, znacznikCAS == null ? 1 : znacznikCAS.Length, 
					nazwaZnacznika??(object)DBNull.Value, System.Data.DbType.AnsiString, nazwaZnacznika == null ? 1 : nazwaZnacznika.Length, 
					nazwaOstPoziom??(object)DBNull.Value, System.Data.DbType.AnsiString, nazwaOstPoziom == null ? 1 : nazwaOstPoziom.Length, 
					znacznikCASParent??(object)DBNull.Value, System.Data.DbType.AnsiString, znacznikCASParent == null ? 1 : znacznikCASParent.Length, 
					czyOstatniPoziom.HasValue ? (object)czyOstatniPoziom : DBNull.Value, System.Data.DbType.Boolean, !czyOstatniPoziom.HasValue ? 1 : 1, 
					stronaSalda??(object)DBNull.Value, System.Data.DbType.AnsiString, stronaSalda == null ? 1 : stronaSalda.Length, 
					rdZnaczCAS??(object)DBNull.Value, System.Data.DbType.AnsiString, rdZnaczCAS == null ? 1 : rdZnaczCAS.Length, 
					nrZOiS.HasValue ? (object)nrZOiS : DBNull.Value, System.Data.DbType.Int32, !nrZOiS.HasValue ? 1 : 4, 
					znacznikCIT??(object)DBNull.Value, System.Data.DbType.AnsiString, znacznikCIT == null ? 1 : znacznikCIT.Length, 
					upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, 
					okresO.HasValue ? (object)okresO : DBNull.Value, System.Data.DbType.Int16, !okresO.HasValue ? 1 : 2, 
					znacznikCAS??(object)DBNull.Value, System.Data.DbType.AnsiString, znacznikCAS == null ? 1 : znacznikCAS.Length);
           // Returns true without checking how many rows the update touched.
           return true;                      
        }

        /// <summary>
        /// Delete entity
        /// </summary>
        /// <returns>True - if sucessfull, False otherwise</returns>
		public Boolean Usun()
        {      
        	// lok_transakcja is true when this call started the transaction; only then does Usun
        	// commit or roll back and close the connection, otherwise the enclosing caller does.
        	baza.OtworzPolaczenie();
        	bool lok_transakcja = baza.OtworzTransakcje();
			// Keeps the object in line with what the following Modyfikuj writes (login and current
			// time) before the row is removed.
			oper = upr.Login;
			dataCzas = DateTime.Now;        	
        	try
        	{
        	// Stamps Oper and DataCzas on the row, then deletes it, both inside the same
        	// transaction so neither persists alone if the delete fails.
        	Modyfikuj();
			baza.PolBezW("delete from XSlZnacznikiCAS where "
					+ "OkresO=@0 AND "
					+ "ZnacznikCAS=@1 ",  
					okresO.HasValue ? (object)okresO : DBNull.Value, System.Data.DbType.Int16, !okresO.HasValue ? 1 : 2, 
					znacznikCAS??(object)DBNull.Value, System.Data.DbType.AnsiString, znacznikCAS == null ? 1 : znacznikCAS.Length);            
        	// When a caller owns the transaction, the commit is left to that caller.
        	if (lok_transakcja)
        	{
				baza.ZamknijTransakcje(true);
				baza.ZamknijPolaczenie();
			}
	       }
	        catch(Exception ee)
    	    {
    		      // Rolls back the update and delete only if this call opened the transaction,
    		      // then passes the exception on to the caller.
    		      if (lok_transakcja) 
    		      {
					  baza.ZamknijTransakcje(false);          	
					  baza.ZamknijPolaczenie();
    		      }
    		      throw ee;
    	    }
           // Reached only when both statements ran without throwing.
           return true;
        }   
		
        /// <summary>
        /// Konwersja DataRow na rekord typu CasTag
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static CasTag DataRow2XSlZnacznikiCAS(DataRow dr)
        {
            // The outer catch turns an unexpected failure, such as a null dr, into a null result.
            try
            {
                    CasTag x = new CasTag();                        
                    // Each field has its own try so that a missing column or a value that fails to
                    // parse leaves that field at its default instead of aborting the whole row;
                    // e.g. a row without nrZOiS keeps nrZOiS = 0.
                    try { x.okresO = dr.IsNull("okresO") ? null : (System.Nullable<Int32>)int.Parse(dr["okresO"].ToString()); } catch { /* tu moze byc blad jak nie ma pola */ }                    
                    try { x.poziomZnaczCAS = dr.IsNull("poziomZnaczCAS") ? null : (System.Nullable<Int32>)int.Parse(dr["poziomZnaczCAS"].ToString()); } catch { /* tu moze byc blad jak nie ma pola */ }                    
                    try { x.znacznikCAS = dr.IsNull("znacznikCAS") ? null : dr["znacznikCAS"].ToString(); } catch { /* tu moze byc blad jak nie ma pola */ }                    
                    try { x.nazwaZnacznika = dr.IsNull("nazwaZnacznika") ? null : dr["nazwaZnacznika"].ToString(); } catch { /* tu moze byc blad jak nie ma pola */ }                    
                    try { x.nazwaOstPoziom = dr.IsNull("nazwaOstPoziom") ? null : dr["nazwaOstPoziom"].ToString(); } catch { /* tu moze byc blad jak nie ma pola */ }                    
                    try { x.znacznikCASParent = dr.IsNull("znacznikCASParent") ? null : dr["znacznikCASParent"].ToString(); } catch { /* tu moze byc blad jak nie ma pola */ }                    
                    // Boolean.Parse accepts the "True"/"False" text that a bool column gives from
                    // ToString.
                    try { x.czyOstatniPoziom = dr.IsNull("czyOstatniPoziom") ? null : (System.Nullable<Boolean>)Boolean.Parse(dr["czyOstatniPoziom"].ToString()); } catch { /* tu moze byc blad jak nie ma pola */ }                    
                    try { x.stronaSalda = dr.IsNull("stronaSalda") ? null : dr["stronaSalda"].ToString(); } catch { /* tu moze byc blad jak nie ma pola */ }                    
                    try { x.rdZnaczCAS = dr.IsNull("rdZnaczCAS") ? null : dr["rdZnaczCAS"].ToString(); } catch { /* tu moze byc blad jak nie ma pola */ }                    
                    try { x.nrZOiS = dr.IsNull("nrZOiS") ? null : (System.Nullable<Int32>)int.Parse(dr["nrZOiS"].ToString()); } catch { /* tu moze byc blad jak nie ma pola */ }                    
                    try { x.znacznikCIT = dr.IsNull("znacznikCIT") ? null : dr["znacznikCIT"].ToString(); } catch { /* tu moze byc blad jak nie ma pola */ }                    
                    try { x.oper = dr.IsNull("oper") ? null : dr["oper"].ToString(); } catch { /* tu moze byc blad jak nie ma pola */ }                    
                    // The date round-trips through its text form, so parsing follows the current
                    // culture's format.
                    try { x.dataCzas = dr.IsNull("dataCzas") ? null : (System.Nullable<DateTime>)DateTime.Parse(dr["dataCzas"].ToString()); } catch { /* tu moze byc blad jak nie ma pola */ }                
                    return x;             
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Szukam w tablicy (np. tej przetransformowanej) pozycji, zwróci -1 jak nie znajdzie.
        /// </summary>
        /// <param name="x">CasTag</param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static int SzukajPozWDT(CasTag x, DataTable dt)
        {

            // A null x counts as not found.
            if (x == null)
                return -1;
            int ktora;
            // Linear scan comparing the text forms of OkresO and ZnacznikCAS; a null x.znacznikCAS
            // throws here, and the first matching row wins.
            for (ktora = 0; ktora < dt.Rows.Count; ktora++)
                if (dt.Rows[ktora]["OkresO"].ToString() == x.okresO.ToString() && dt.Rows[ktora]["ZnacznikCAS"].ToString() == x.znacznikCAS.ToString()) break;
            // The loop leaves ktora equal to Rows.Count only when no row matched.
            if (ktora != dt.Rows.Count)
                return ktora;
            else
                return -1;
        }

        /// <summary>
        /// Szuka pierwszego wiersza, w którym kolumna ma podaną wartość; zwróci null jak nie znajdzie.
        /// </summary>
        /// <param name="nazwaKolumny"></param>
        /// <param name="wartKolumny"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static CasTag SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            // Any failure, such as a column name not in dt, also yields null.
            try
            {
                int ktora;
                for (ktora = 0; ktora < dt.Rows.Count; ktora++)
                {
                    // Compares the column's text form exactly, so a DBNull cell only matches an
                    // empty string.
                    if (dt.Rows[ktora][nazwaKolumny].ToString() == wartKolumny) break;
                }
                if (ktora == dt.Rows.Count)
                    return null;
                // Converts the first matching row; later matches are ignored.
                return DataRow2XSlZnacznikiCAS(dt.Rows[ktora]);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Pobiera obiekt o danym kluczu
        /// </summary>
        /// <param name="klucz"></param>
        /// <returns></returns>
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            // Always null for any key; this instance does no lookup.
            return null;
        }

        /// <summary>
        /// Sprawdza poprawność kodu
        /// </summary>
        /// <param name="klucz"></param>
        /// <returns></returns>
        public bool I_SprawdzPoprawnosc(string klucz)
        {
            // Always false, so every key is reported as not valid.
            return false;
        }

        /// <summary>
        /// Pobiera opis (lub coś do wyświetlenia)
        /// </summary>
        /// <param name="klucz"></param>
        /// <returns></returns>
        public string I_PobierzOpis(string klucz)
        {
            // Always an empty description.
            return "";
        }

        /// <summary>
        /// Pobiera całość jako klucz 
        /// </summary>
        /// <returns></returns>
        public string I_DajKlucz()
        {
            // Always an empty key, whatever the field values are.
            return "";
        }

        /// <summary>
        /// Static and shared by every CasTag instance; stays null until SetBaza is called, and all
        /// queries use it.
        /// </summary>
        private static DostepBd baza;  
        private static Uprawnienia upr;

        /// <summary>
        /// Replaces the shared connection helper for all later calls.
        /// </summary>
        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }        

        /// <summary>
        /// Supplies the login written to Oper by Dopisz, Modyfikuj and Usun.
        /// </summary>
        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }  

    }

}
