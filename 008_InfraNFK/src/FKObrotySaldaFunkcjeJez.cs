/*
 * Maps rows of table FKObrotySaldaFunkcjeJez, keyed by FunObrSaldaSymb plus SyJezyka, to objects
 * and back, with load-all, single read, existence check, insert, update and delete. The static
 * DostepBd and Uprawnienia are shared by every instance and must be set through SetBaza and
 * SetUprawnienia before any other call, since the methods dereference them and the writes take the
 * operator name from upr.Login. DajObiekt and SzukajPozWDTPoKolumnie both turn rows into objects
 * through DataRow2FKObrotySaldaFunkcjeJez. DajFunkcjeDoTlumaczeniaWJezyku lists every
 * FKObrotySaldaFunkcje row next to its text in one language.
 */
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;
using System;
using System.Data;
using System.Windows.Forms;
namespace Infra.NFK
{
    [InitDb]
    [InitUpr]
    public class FKObrotySaldaFunkcjeJez : IKlasaDziedzinowa {
		public string funObrSaldaSymb;
		public string syJezyka;
		public string funObrSaldaNzRaport1;
		public string funObrSaldaNzRaport2;
		public string operZaloz;
		public DateTime? dataCzasZaloz;
		public string oper;
		public DateTime? dataCzas;

        /// <summary>
        /// Static, so one connection object serves all instances; replacing it through SetBaza
        /// affects every later call.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

		public FKObrotySaldaFunkcjeJez(
			string funObrSaldaSymb
			, string syJezyka
			, string funObrSaldaNzRaport1
			, string funObrSaldaNzRaport2
			, string operZaloz
			, DateTime? dataCzasZaloz
			, string oper
			, DateTime? dataCzas
		) {
			this.funObrSaldaSymb = funObrSaldaSymb;
			this.syJezyka = syJezyka;
			this.funObrSaldaNzRaport1 = funObrSaldaNzRaport1;
			this.funObrSaldaNzRaport2 = funObrSaldaNzRaport2;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}
		public FKObrotySaldaFunkcjeJez() { }

		/// <summary>
		/// Loads every row into the table of that name in ds, then sets a two-column primary key so
		/// rows can be found by symbol and language; the key lookups use different letter case than
		/// the select, which DataTable column lookup accepts.
		/// </summary>
		public static DataSet DajWszystko(DataSet ds) {
            baza.PolDajDS_DA(@"select funObrSaldaSymb, syJezyka, funObrSaldaNzRaport1, funObrSaldaNzRaport2, operZaloz, dataCzasZaloz, oper, dataCzas from FKObrotySaldaFunkcjeJez", "FKObrotySaldaFunkcjeJez", ds);
			ds.Tables["FKObrotySaldaFunkcjeJez"].PrimaryKey = new DataColumn[] {ds.Tables["FKObrotySaldaFunkcjeJez"].Columns["FunObrSaldaSymb"], ds.Tables["FKObrotySaldaFunkcjeJez"].Columns["SyJezyka"]};
			return ds;
		}

		public static FKObrotySaldaFunkcjeJez DajObiekt(string funObrSaldaSymb, string syJezyka) {
			// Each parameter is passed as value, DbType and size; a null string becomes
			// DBNull.Value with size 1, otherwise the size is the string length, so "ABC" is sent
			// with size 3.
			DataTable dt = baza.PolDajDT_DA(
				@"select funObrSaldaSymb, syJezyka, funObrSaldaNzRaport1, funObrSaldaNzRaport2, operZaloz, dataCzasZaloz, oper, dataCzas from FKObrotySaldaFunkcjeJez " +
				"where FunObrSaldaSymb=@0 AND SyJezyka=@1"
                    , (object)funObrSaldaSymb ?? DBNull.Value, DbType.AnsiString, (funObrSaldaSymb == null ? 1 : funObrSaldaSymb.Length), (object)syJezyka ?? DBNull.Value, DbType.AnsiString, (syJezyka == null ? 1 : syJezyka.Length));
			FKObrotySaldaFunkcjeJez FKObrotySaldaFunkcjeJezTmp = null;
			// Only the first row is used; with no match the result is null.
			if (dt.Rows.Count > 0)
				FKObrotySaldaFunkcjeJezTmp = DataRow2FKObrotySaldaFunkcjeJez(dt.Rows[0]);
			return FKObrotySaldaFunkcjeJezTmp;
		}

		public static bool CzyIstnieje(string funObrSaldaSymb, string syJezyka) {
			return baza.PolDajInt(
				@"select count(*) from FKObrotySaldaFunkcjeJez " +
				"where FunObrSaldaSymb=@0 AND SyJezyka=@1"
				, (object)funObrSaldaSymb ?? DBNull.Value, DbType.AnsiString, (funObrSaldaSymb == null ? 1 : funObrSaldaSymb.Length), (object)syJezyka ?? DBNull.Value, DbType.AnsiString, (syJezyka == null ? 1 : syJezyka.Length)) > 0;
		}

		/// <summary>
		/// Both timestamps come from the server's GetDate() and both operator columns from
		/// upr.Login, so the object's own audit fields are ignored on insert and are not refreshed
		/// afterwards; the result is always true.
		/// </summary>
		public bool Dopisz() {
			baza.PolBezW(@"insert into FKObrotySaldaFunkcjeJez(FunObrSaldaSymb, SyJezyka, FunObrSaldaNzRaport1, FunObrSaldaNzRaport2, OperZaloz, DataCzasZaloz, Oper, DataCzas) " + 
				@"values (@0, @1, @2, @3, @4, GetDate(), @5, GetDate())", 
				(object)funObrSaldaSymb ?? DBNull.Value, DbType.AnsiString, (funObrSaldaSymb == null ? 1 : funObrSaldaSymb.Length), (object)syJezyka ?? DBNull.Value, DbType.AnsiString, (syJezyka == null ? 1 : syJezyka.Length), 
				(object)funObrSaldaNzRaport1 ?? DBNull.Value, DbType.AnsiString, (funObrSaldaNzRaport1 == null ? 1 : funObrSaldaNzRaport1.Length), (object)funObrSaldaNzRaport2 ?? DBNull.Value, DbType.AnsiString, (funObrSaldaNzRaport2 == null ? 1 : funObrSaldaNzRaport2.Length), 
				upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
    	    return true;
    	}
		public bool Modyfikuj() {
			// The where clause uses the same key fields as the set clause, so this can never move
			// a row to a new key. OperZaloz and DataCzasZaloz are written back from the fields, so
			// they should hold the loaded values; DataCzas is always set by the server.
			baza.PolBezW(@"update FKObrotySaldaFunkcjeJez " +
				"set FunObrSaldaSymb=@0, SyJezyka=@1, FunObrSaldaNzRaport1=@2, FunObrSaldaNzRaport2=@3, OperZaloz=@4, DataCzasZaloz=@5, Oper=@6, DataCzas=GetDate() " + 
				"where FunObrSaldaSymb=@7 and SyJezyka=@8" 
				, (object)funObrSaldaSymb ?? DBNull.Value, DbType.AnsiString, (funObrSaldaSymb == null ? 1 : funObrSaldaSymb.Length), (object)syJezyka ?? DBNull.Value, DbType.AnsiString, (syJezyka == null ? 1 : syJezyka.Length), 
				(object)funObrSaldaNzRaport1 ?? DBNull.Value, DbType.AnsiString, (funObrSaldaNzRaport1 == null ? 1 : funObrSaldaNzRaport1.Length), (object)funObrSaldaNzRaport2 ?? DBNull.Value, DbType.AnsiString, (funObrSaldaNzRaport2 == null ? 1 : funObrSaldaNzRaport2.Length), 
				(object)operZaloz ?? DBNull.Value, DbType.AnsiString, (operZaloz == null ? 1 : operZaloz.Length), (dataCzasZaloz == null ? (object)DBNull.Value : dataCzasZaloz), DbType.DateTime, (dataCzasZaloz == null ? 1 : 4), 
				upr.Login, DbType.AnsiString, upr.Login.Length, (object)funObrSaldaSymb ?? DBNull.Value, DbType.AnsiString, (funObrSaldaSymb == null ? 1 : funObrSaldaSymb.Length), (object)syJezyka ?? DBNull.Value, DbType.AnsiString, (syJezyka == null ? 1 : syJezyka.Length));
    	    return true;
    	}

    	public bool Usun() {
            // OtworzTransakcje reports whether this call started the transaction; only then does
            // Usun commit or roll back and close, leaving an outer transaction to its owner.
            baza.OtworzPolaczenie();
            bool czyNowaTransakcja = baza.OtworzTransakcje();
    	    this.oper = upr.Login;
        	// Only oper reaches the database here; Modyfikuj writes DataCzas from GetDate(), not
        	// from this field.
        	this.dataCzas = DateTime.Now;
    	    try
    	    {
    			// Stamps the row with the current login inside the same transaction just before
    			// deleting it, so if the delete fails the stamp is rolled back too.
    			Modyfikuj();
    			baza.PolBezW("delete from FKObrotySaldaFunkcjeJez where FunObrSaldaSymb=@0 and SyJezyka=@1 ", (object)funObrSaldaSymb ?? DBNull.Value, DbType.AnsiString, (funObrSaldaSymb == null ? 1 : funObrSaldaSymb.Length), (object)syJezyka ?? DBNull.Value, DbType.AnsiString, (syJezyka == null ? 1 : syJezyka.Length));
    	        if (czyNowaTransakcja)
    	        {
    	            baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
    	        }
    	    }
    	    catch (Exception ex) {
    	        if (czyNowaTransakcja) {
    	            baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw ex;
    	    }  
    	    return true;
    	}

		/// <summary>
		/// Each field is read in its own try, so a missing or unreadable column leaves only that
		/// field null while the rest are filled.
		/// </summary>
		public static FKObrotySaldaFunkcjeJez DataRow2FKObrotySaldaFunkcjeJez(DataRow dr) {
			try {
				FKObrotySaldaFunkcjeJez FKObrotySaldaFunkcjeJezTmp = new FKObrotySaldaFunkcjeJez();
				try {FKObrotySaldaFunkcjeJezTmp.funObrSaldaSymb = (dr.IsNull("FunObrSaldaSymb") ? null : dr["FunObrSaldaSymb"].ToString());} catch {}
				try {FKObrotySaldaFunkcjeJezTmp.syJezyka = (dr.IsNull("SyJezyka") ? null : dr["SyJezyka"].ToString());} catch {}
				try {FKObrotySaldaFunkcjeJezTmp.funObrSaldaNzRaport1 = (dr.IsNull("FunObrSaldaNzRaport1") ? null : dr["FunObrSaldaNzRaport1"].ToString());} catch {}
				try {FKObrotySaldaFunkcjeJezTmp.funObrSaldaNzRaport2 = (dr.IsNull("FunObrSaldaNzRaport2") ? null : dr["FunObrSaldaNzRaport2"].ToString());} catch {}
				try {FKObrotySaldaFunkcjeJezTmp.operZaloz = (dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString());} catch {}
				// Dates go through their string form and DateTime.Parse, so they depend on the
				// current culture round-tripping the same text.
				try {FKObrotySaldaFunkcjeJezTmp.dataCzasZaloz = (dr.IsNull("DataCzasZaloz") ? null : (DateTime?)DateTime.Parse(dr["DataCzasZaloz"].ToString()));} catch {}
				try {FKObrotySaldaFunkcjeJezTmp.oper = (dr.IsNull("Oper") ? null : dr["Oper"].ToString());} catch {}
				try {FKObrotySaldaFunkcjeJezTmp.dataCzas = (dr.IsNull("DataCzas") ? null : (DateTime?)DateTime.Parse(dr["DataCzas"].ToString()));} catch {}
				return FKObrotySaldaFunkcjeJezTmp;
			} catch {
				return null;
			}
		}

        /// <summary>
        /// Linear scan comparing both key columns as strings; returns the row index of the first
        /// match, or -1 for no match or a null x.
        /// </summary>
        public static int SzukajPozWDT(FKObrotySaldaFunkcjeJez x, DataTable dt) {
            if (x != null) {
                int tmp = 0;
                while (tmp < dt.Rows.Count && 
                    (dt.Rows[tmp]["FunObrSaldaSymb"].ToString() != x.funObrSaldaSymb.ToString() 
                      || dt.Rows[tmp]["SyJezyka"].ToString() != x.syJezyka.ToString()
                    )
                ) 
                {
                    tmp++;
                }
                if (tmp != dt.Rows.Count)
                {
                    return tmp;
                }
                else {
                    return -1;
                }
            }
            return -1;
        }
        /// <summary>
        /// Returns the first row whose named column, as a string, equals wartKolumny; any
        /// exception, such as an unknown column name, yields null instead.
        /// </summary>
        public static FKObrotySaldaFunkcjeJez SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt) {
            try
            {
                int tmp = 0;
                while (tmp < dt.Rows.Count && (dt.Rows[tmp][nazwaKolumny].ToString() != wartKolumny))
                {
                    tmp++;
                }
                if (tmp != dt.Rows.Count)
                {
                    return DataRow2FKObrotySaldaFunkcjeJez(dt.Rows[tmp]);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }
        #region IKlasaDziedzinowa Members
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

        public static void DajFunkcjeDoTlumaczeniaWJezyku(string syJezyka, DataTable dt) {
            string zapSQL = @"SELECT	Fun.FunObrSaldaSymb, @0 SyJezyka, Jez.FunObrSaldaNzRaport1, Jez.FunObrSaldaNzRaport2, Jez.OperZaloz, Jez.DataCzasZaloz, Jez.Oper, Jez.DataCzas, Fun.FunObrSaldaNzRaport1 PLFunObrSaldaNzRaport1, Fun.FunObrSaldaNzRaport2 PLFunObrSaldaNzRaport2
FROM	FKObrotySaldaFunkcjeJez Jez
RIGHT OUTER JOIN	FKObrotySaldaFunkcje Fun
	ON	Jez.FunObrSaldaSymb = Fun.FunObrSaldaSymb
	AND	Jez.SyJezyka = @0";
            // Results go into dt.DataSet under dt.TableName, so dt must belong to a DataSet; a
            // null syJezyka throws here on Length.
            baza.PolDajDS_DA(zapSQL, dt.TableName, dt.DataSet, syJezyka, DbType.AnsiString, syJezyka.Length);
        }
    }
}
