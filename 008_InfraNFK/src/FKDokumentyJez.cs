/*
 * Maps rows of the FKDokumentyJez table, which are per-language names of documents keyed by
 * period, language code and document code, to objects and DataSets. The static database and
 * permissions handles must be set through SetBaza and SetUprawnienia before any query or write,
 * and every instance shares them. Each SQL call passes its parameters as triples of value, DbType
 * and size. Reads either fill a named table in a caller's DataSet with a primary key set or build
 * one object through DataRow2FKDokumentyJez. Usun stamps the row with the current login and time
 * and then deletes it, inside one transaction.
 */
namespace Infra.NFK
{
    using System;
    using System.Data;
    using Infra.Bazy;
    using Infra.Bezpieczenstwo;
    using Infra.Standardy;
    
    #pragma warning disable 108, 114
    
    [global::Infra.Formy.InitDb]
    [global::Infra.Formy.InitUpr]
    [global::Infra.Formy.DbVersion(1, 25)]
    public class FKDokumentyJez: IKlasaDziedzinowa
    {
        public Int32 okresO = 0;
        private static DostepBd baza = null;
        private static Uprawnienia upr = null;
        
        /// <summary>
        /// Stores the shared database handle used by every static and instance method; until it is
        /// set, any call dereferences null.
        /// </summary>
        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }
        
        /// <summary>
        /// Usun reads Login from this handle, so it must be set before deleting.
        /// </summary>
        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }
        public String syJezyka = "";
        public String syDokumentu = "";
        public String nazwaJez = "";
        public String operZaloz = "";
        /// <summary>
        /// Default timestamp used when a row gives no parsable date, for example a DBNull that
        /// turns into an empty string.
        /// </summary>
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public String oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753"); 
        public FKDokumentyJez(Int32 okresO, String syJezyka, String syDokumentu, String nazwaJez, String operZaloz, DateTime dataCzasZaloz, String oper, DateTime dataCzas)
        {
            this.okresO = okresO;
            this.syJezyka = syJezyka;
            this.syDokumentu = syDokumentu;
            this.nazwaJez = nazwaJez;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }
        
        public FKDokumentyJez()
        {
        }
        
        /// <summary>
        /// Fills or adds to the "FKDokumentyJez" table of ds with all rows and sets the
        /// three-column key. Column lookups by name ignore case when no exact match exists, so
        /// "OkresO" finds the selected "okresO".
        /// </summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, syJezyka, syDokumentu, nazwaJez, operZaloz, dataCzasZaloz, oper, dataCzas from FKDokumentyJez", "FKDokumentyJez", ds);
            ds.Tables["FKDokumentyJez"].PrimaryKey = new DataColumn[]{ds.Tables["FKDokumentyJez"].Columns["OkresO"], ds.Tables["FKDokumentyJez"].Columns["SyJezyka"], ds.Tables["FKDokumentyJez"].Columns["SyDokumentu"]};
            return ds;
        }
        
        public static FKDokumentyJez DajObiekt(Int32 okresO, String syJezyka, String syDokumentu)
        {
            // String parameter sizes come from their Length, so a null key argument throws before
            // the query runs.
            DataTable dt = baza.PolDajDT_DA("select okresO, syJezyka, syDokumentu, nazwaJez, operZaloz, dataCzasZaloz, oper, dataCzas from FKDokumentyJez where OkresO=@0 AND SyJezyka=@1 AND SyDokumentu=@2" ,okresO,  DbType.Int16, 2,  syJezyka, DbType.AnsiString, syJezyka.Length,  syDokumentu, DbType.AnsiString, syDokumentu.Length);
            FKDokumentyJez obj = null;
            // Only the first matching row is used, and null means no row was found.
            if(dt.Rows.Count > 0)
            {
                obj = DataRow2FKDokumentyJez(dt.Rows[0]);
            }
            return obj;
        }
        
        public static Boolean CzyIstnieje(Int32 okresO, String syJezyka, String syDokumentu)
        {
            // True when the count of rows with this three-part key is above zero.
            return (baza.PolDajInt("select count(*) from FKDokumentyJez where OkresO=@0 AND SyJezyka=@1 AND SyDokumentu=@2" ,okresO,  DbType.Int16, 2,  syJezyka, DbType.AnsiString, syJezyka.Length,  syDokumentu, DbType.AnsiString, syDokumentu.Length) > 0);
        }
        
        public Boolean Dopisz()
        {
            // Inserts the current field values; the result is always true and does not reflect the
            // outcome of the statement.
            baza.PolBezW("insert into FKDokumentyJez(OkresO, SyJezyka, SyDokumentu, NazwaJez, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7)", okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length, syDokumentu, DbType.AnsiString, syDokumentu.Length, nazwaJez, DbType.AnsiString, nazwaJez.Length, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }
        
        public Boolean Modyfikuj()
        {
            // The WHERE clause uses the same current field values as the SET clause. The row is
            // therefore found by its present key, and the key columns are written back unchanged.
            baza.PolBezW("update FKDokumentyJez set OkresO=@0, SyJezyka=@1, SyDokumentu=@2, NazwaJez=@3, OperZaloz=@4, DataCzasZaloz=@5, Oper=@6, DataCzas=@7 where OkresO=@8 and SyJezyka=@9 and SyDokumentu=@10" , okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length, syDokumentu, DbType.AnsiString, syDokumentu.Length, nazwaJez, DbType.AnsiString, nazwaJez.Length, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4,  okresO,  DbType.Int16, 2,  syJezyka, DbType.AnsiString, syJezyka.Length,  syDokumentu, DbType.AnsiString, syDokumentu.Length );
            return true;
        }
        
        public Boolean Usun()
        {
            // The update and the delete run in one transaction, so a failure in either rolls back
            // both when this method opened the transaction.
            baza.OtworzPolaczenie();
            Boolean w = baza.OtworzTransakcje();
            // Before the row is removed, the operator and timestamp are overwritten with the
            // current login and time and saved through Modyfikuj.
            this.oper = upr.Login;
            this.dataCzas = DateTime.Now;
            try
            {
                this.Modyfikuj();
                baza.PolBezW("delete from FKDokumentyJez where OkresO=@0 and SyJezyka=@1 and SyDokumentu=@2 " , okresO, DbType.Int16, 2,  syJezyka, DbType.AnsiString, syJezyka.Length,  syDokumentu, DbType.AnsiString, syDokumentu.Length );
                // Commit and close happen only when OtworzTransakcje returned true; otherwise the
                // transaction and connection are left as they are.
                if(w)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception e)
            {
                // Rolls back under the same condition before rethrowing the original exception to
                // the caller.
                if(w)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw e;
            }
            return true;
        }
        
        /// <summary>
        /// Every field is read inside its own try, so a missing column or an unparsable value
        /// leaves that field at its default. For example, a DBNull DataCzas gives "" and
        /// DateTime.Parse throws, so dataCzas stays at 1753-01-01.
        /// </summary>
        public static FKDokumentyJez DataRow2FKDokumentyJez(DataRow dr)
        {
            try
            {
                FKDokumentyJez x = new FKDokumentyJez();
                try{ x.okresO = Int32.Parse(dr["OkresO"].ToString());}
                catch{}
                try{ x.syJezyka = dr["SyJezyka"].ToString();}
                catch{}
                try{ x.syDokumentu = dr["SyDokumentu"].ToString();}
                catch{}
                try{ x.nazwaJez = dr["NazwaJez"].ToString();}
                catch{}
                try{ x.operZaloz = dr["OperZaloz"].ToString();}
                catch{}
                try{ x.dataCzasZaloz = DateTime.Parse(dr["DataCzasZaloz"].ToString());}
                catch{}
                try{ x.oper = dr["Oper"].ToString();}
                catch{}
                try{ x.dataCzas = DateTime.Parse(dr["DataCzas"].ToString());}
                catch{}
                return x;
            }
            catch { return null; }
        }
        
        /// <summary>
        /// Linear scan for the row whose three key columns equal the object's fields, compared as
        /// strings: okresO 5 matches a cell whose text is "5". Returns the row index, or -1 when
        /// there is no match or x is null.
        /// </summary>
        public static Int32 SzukajPozWDT(FKDokumentyJez x, DataTable dt)
        {
            if(x != null)
            {
                Int32 j = 0;
                for(; j < dt.Rows.Count && (dt.Rows[j]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[j]["SyJezyka"].ToString() != x.syJezyka.ToString() || dt.Rows[j]["SyDokumentu"].ToString() != x.syDokumentu.ToString()); j++)
                {
                }
                if(j != dt.Rows.Count)
                    return j;
                else
                    return -1;
            }
            else
                return -1;
        }
        
        /// <summary>
        /// Returns the first row whose named column reads as wartKolumny, converted to an object.
        /// It returns null when no row matches or when the lookup throws, for example because the
        /// column name is unknown.
        /// </summary>
        public static FKDokumentyJez SzukajPozWDTPoKolumnie(String nazwaKolumny, String wartKolumny, DataTable dt)
        {
            try
            {
                Int32 j = 0;
                for(; j < dt.Rows.Count && dt.Rows[j][nazwaKolumny].ToString() != wartKolumny; j++) ;
                if(j == dt.Rows.Count)
                    return null;
                else
                    return DataRow2FKDokumentyJez(dt.Rows[j]);
            }
            catch { return null; }
        }
        
        #region IKlasaDziedzinowa Members
        
        /// <summary>
        /// These interface members return fixed values: null, false or empty strings.
        /// </summary>
        public IKlasaDziedzinowa I_PobierzObiekt(String klucz)
        {
            return null;
        }
        
        public Boolean I_SprawdzPoprawnosc(String klucz)
        {
            return false;
        }
        
        public String I_PobierzOpis(String klucz)
        {
            return "";
        }
        
        public String I_DajKlucz()
        {
            return "";
        }
        
        #endregion
        
        /// <summary>
        /// The left join from FKDokumenty lists every document of the period once. NazwaJez and the
        /// audit columns are DBNull when no translation exists for syJezyka. Since the language is
        /// fixed by the join condition, OkresO plus SyDokumentu is enough as the key.
        /// </summary>
        public static DataSet DajWszystkoJezPrezentacja(DataSet ds, Int32 okresO, String syJezyka)
        {
            baza.PolDajDS_DA("select d.OkresO, d.SyDokumentu, d.NzDokumentu as NazwaPL, j.NazwaJez, j.OperZaloz, j.DataCzasZaloz, j.Oper, j.DataCzas from FKDokumenty d LEFT OUTER JOIN FKDokumentyJez j ON d.OkresO=j.OkresO AND d.SyDokumentu=j.SyDokumentu AND j.SyJezyka=@0 WHERE d.OkresO=@1", "FKDokumentyJez", ds, syJezyka, DbType.String, syJezyka.Length, okresO, DbType.Int16, 2);
            ds.Tables["FKDokumentyJez"].PrimaryKey = new DataColumn[]{ds.Tables["FKDokumentyJez"].Columns["OkresO"], ds.Tables["FKDokumentyJez"].Columns["SyDokumentu"]};
            return ds;
        }
        
        /// <summary>
        /// Same result as DajWszystkoJezPrezentacja; the query only adds line breaks between the
        /// selected columns.
        /// </summary>
        public static DataSet DajWszystkoWydrukFrmFKDokumentyJez(DataSet ds, Int32 okresO, String syJezyka)
        {
            baza.PolDajDS_DA("select \r\nd.OkresO, \r\nd.SyDokumentu, \r\nd.NzDokumentu as NazwaPL, \r\nj.NazwaJez, \r\nj.OperZaloz, \r\nj.DataCzasZaloz, \r\nj.Oper, \r\nj.DataCzas \r\nfrom FKDokumenty d LEFT OUTER JOIN FKDokumentyJez j ON d.OkresO=j.OkresO AND d.SyDokumentu=j.SyDokumentu AND j.SyJezyka=@0 WHERE d.OkresO=@1", "FKDokumentyJez", ds, syJezyka, DbType.String, syJezyka.Length, okresO, DbType.Int16, 2);
            ds.Tables["FKDokumentyJez"].PrimaryKey = new DataColumn[]{ds.Tables["FKDokumentyJez"].Columns["OkresO"], ds.Tables["FKDokumentyJez"].Columns["SyDokumentu"]};
            return ds;
        }
        
        /// <summary>
        /// Loads every language and document row for one period and keys the table by all three
        /// columns, as DajWszystko does.
        /// </summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, Int32 okresO)
        {
            baza.PolDajDS_DA("select okresO, syJezyka, syDokumentu, nazwaJez, operZaloz, dataCzasZaloz, oper, dataCzas from FKDokumentyJez where OkresO=@0", "FKDokumentyJez", ds, okresO, DbType.Int32, 4);
            ds.Tables["FKDokumentyJez"].PrimaryKey = new DataColumn[]{ds.Tables["FKDokumentyJez"].Columns["OkresO"], ds.Tables["FKDokumentyJez"].Columns["SyJezyka"], ds.Tables["FKDokumentyJez"].Columns["SyDokumentu"]};
            return ds;
        }
    }
}
