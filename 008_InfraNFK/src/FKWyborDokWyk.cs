/*
 * Maps rows of the FKWyborDokWyk table to objects and back, keyed by OkresO, Operator and
 * WyborDokSymbDef. Static methods read whole tables, single rows or code/description lists through
 * the shared static database object. Instance methods insert, update or delete the row matching
 * the instance's key, and stamp the current login taken from the shared permissions object. Both
 * statics must be set through SetBaza and SetUprawnienia before any query runs.
 * DataRow2FKWyborDokWyk is the common converter that the lookup and search helpers use to turn a
 * fetched row into an object.
 */
using System;
using System.Data;

using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

using Infra.Standardy;
using Infra.Formy;
using Infra.Typy;

namespace Infra.NFK
{
    [InitDb, InitUpr]
    public class FKWyborDokWyk : IKlasaDziedzinowa
    {


        /// <summary>
        /// Public fields mirror the table columns one to one; okresO, operator_ and wyborDokSymbDef
        /// together form the key used in every WHERE clause.
        /// </summary>
        public Int32? okresO;
        public String operator_;
        public String wyborDokSymbDef;
        public String wyborDokNzDef;
        public String wyborDokDefOpis;
        public String wyborDokWgJakie;
        public Boolean? czyWpisInstalacyjny;
        public String operZaloz;
        public DateTime? dataCzasZaloz;
        public String oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Both are static, shared by every instance and read without null checks, so SetBaza and
        /// SetUprawnienia must run before any data method; upr supplies the login stamped on
        /// insert, update and delete.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) {baza = baza1;}
        public static void SetUprawnienia(Uprawnienia upr1) {upr = upr1;}

        /// <summary>
        /// Copies every column value as given, without checks; Dopisz and Modyfikuj later decide
        /// which of these reach the database.
        /// </summary>
        public FKWyborDokWyk(Int32? okresO, String operator_, String wyborDokSymbDef, String wyborDokNzDef, String wyborDokDefOpis, String wyborDokWgJakie, Boolean? czyWpisInstalacyjny, String operZaloz, DateTime? dataCzasZaloz, String oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.operator_ = operator_;
            this.wyborDokSymbDef = wyborDokSymbDef;
            this.wyborDokNzDef = wyborDokNzDef;
            this.wyborDokDefOpis = wyborDokDefOpis;
            this.wyborDokWgJakie = wyborDokWgJakie;
            this.czyWpisInstalacyjny = czyWpisInstalacyjny;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

    	/// <summary>
    	/// Leaves every field null; DataRow2FKWyborDokWyk starts from this and fills the fields one
    	/// by one.
    	/// </summary>
    	public FKWyborDokWyk(){}

        // Wyszukiwanie
        public static DataSet DajWszystko(DataSet ds)
        {
            // Fills the FKWyborDokWyk table of ds with every row, whatever the period.
            baza.PolDajDS_DA("select okresO, operator, wyborDokSymbDef, wyborDokNzDef, wyborDokDefOpis, wyborDokWgJakie, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKWyborDokWyk", "FKWyborDokWyk", ds);
            // Declares the three key columns as the table's primary key so callers can use
            // Rows.Find. The names differ in case from the SELECT list but still resolve, since
            // DataColumnCollection falls back to a case-insensitive match.
            ds.Tables["FKWyborDokWyk"].PrimaryKey = new DataColumn[] { ds.Tables["FKWyborDokWyk"].Columns["OkresO"], ds.Tables["FKWyborDokWyk"].Columns["Operator"], ds.Tables["FKWyborDokWyk"].Columns["WyborDokSymbDef"] };
        	return ds;
        }

        public static FKWyborDokWyk DajObiekt(Int32? okresO, String operator_, String wyborDokSymbDef)
        {
            // Each parameter is a triple of value, DbType and size. Null becomes DBNull with size
            // 1, the Int16 period uses size 2 and strings use their length, so operator_ "AB"
            // gives ("AB", AnsiString, 2). Returns the first matching row converted, or null when
            // nothing matches.
            DataTable dt = baza.PolDajDT_DA( "select okresO, operator, wyborDokSymbDef, wyborDokNzDef, wyborDokDefOpis, wyborDokWgJakie, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKWyborDokWyk where OkresO=@0 AND Operator=@1 AND WyborDokSymbDef=@2",(object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)operator_ ?? DBNull.Value, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, (object)wyborDokSymbDef ?? DBNull.Value, DbType.AnsiString, wyborDokSymbDef == null ? 1 : wyborDokSymbDef.Length);
            FKWyborDokWyk x=null;
            if (dt.Rows.Count > 0) x = DataRow2FKWyborDokWyk(dt.Rows[0]);
            return x;
        }


        public static Boolean CzyIstnieje(Int32? okresO, String operator_, String wyborDokSymbDef)
        {
			// True when at least one row has the given key. A null key part is sent as DBNull, and
			// under standard SQL null comparison an equality against NULL matches no row, so such
			// a call yields false.
			return baza.PolDajInt("select count(*) from FKWyborDokWyk where OkresO=@0 AND Operator=@1 AND WyborDokSymbDef=@2",(object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)operator_ ?? DBNull.Value, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, (object)wyborDokSymbDef ?? DBNull.Value, DbType.AnsiString, wyborDokSymbDef == null ? 1 : wyborDokSymbDef.Length) > 0;
        }

        public bool Dopisz()
        {
            // Values @0 to @6 come from the instance. Both OperZaloz and Oper get the current
            // login and both timestamps come from the server's GetDate(), so the instance's
            // operZaloz, dataCzasZaloz, oper and dataCzas are not written. Errors from the call
            // are not caught here.
            baza.PolBezW("insert into FKWyborDokWyk(OkresO, Operator, WyborDokSymbDef, WyborDokNzDef, WyborDokDefOpis, WyborDokWgJakie, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @8, GetDate())",(object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)operator_ ?? DBNull.Value, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, (object)wyborDokSymbDef ?? DBNull.Value, DbType.AnsiString, wyborDokSymbDef == null ? 1 : wyborDokSymbDef.Length, (object)wyborDokNzDef ?? DBNull.Value, DbType.AnsiString, wyborDokNzDef == null ? 1 : wyborDokNzDef.Length, (object)wyborDokDefOpis ?? DBNull.Value, DbType.AnsiString, wyborDokDefOpis == null ? 1 : wyborDokDefOpis.Length, (object)wyborDokWgJakie ?? DBNull.Value, DbType.AnsiString, wyborDokWgJakie == null ? 1 : wyborDokWgJakie.Length, (object)czyWpisInstalacyjny ?? DBNull.Value, DbType.Boolean, czyWpisInstalacyjny == null ? 1 : 1, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
        }

           public bool Modyfikuj()
        {
            // The WHERE clause (@10 to @12) uses the same key values as the SET clause, so only
            // the non-key columns of an existing row can change. The creation stamp is rewritten
            // from the instance, Oper becomes the current login and DataCzas the server time. When
            // no row matches, the table is unchanged and the method still returns true.
            baza.PolBezW("update FKWyborDokWyk set OkresO=@0, Operator=@1, WyborDokSymbDef=@2, WyborDokNzDef=@3, WyborDokDefOpis=@4, WyborDokWgJakie=@5, CzyWpisInstalacyjny=@6, OperZaloz=@7, DataCzasZaloz=@8, Oper=@9, DataCzas=GetDate() where OkresO=@10 and Operator=@11 and WyborDokSymbDef=@12",(object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)operator_ ?? DBNull.Value, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, (object)wyborDokSymbDef ?? DBNull.Value, DbType.AnsiString, wyborDokSymbDef == null ? 1 : wyborDokSymbDef.Length, (object)wyborDokNzDef ?? DBNull.Value, DbType.AnsiString, wyborDokNzDef == null ? 1 : wyborDokNzDef.Length, (object)wyborDokDefOpis ?? DBNull.Value, DbType.AnsiString, wyborDokDefOpis == null ? 1 : wyborDokDefOpis.Length, (object)wyborDokWgJakie ?? DBNull.Value, DbType.AnsiString, wyborDokWgJakie == null ? 1 : wyborDokWgJakie.Length, (object)czyWpisInstalacyjny ?? DBNull.Value, DbType.Boolean, czyWpisInstalacyjny == null ? 1 : 1, (object)operZaloz ?? DBNull.Value, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, (object)dataCzasZaloz ?? DBNull.Value, DbType.DateTime, dataCzasZaloz == null ? 1 : 4, upr.Login, DbType.AnsiString, upr.Login.Length, (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)operator_ ?? DBNull.Value, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, (object)wyborDokSymbDef ?? DBNull.Value, DbType.AnsiString, wyborDokSymbDef == null ? 1 : wyborDokSymbDef.Length);
			return true;
        }

           public bool Usun()
        {
			baza.OtworzPolaczenie();
			// The flag returned here decides below whether this method commits or rolls back and
			// closes the connection, or leaves both to whoever began the transaction.
			Boolean czyTransakcja = baza.OtworzTransakcje();
            this.oper = upr.Login;
            this.dataCzas = DateTime.Now;
            try
            {
                // The update runs first, inside the same transaction, so the row carries the
                // current login and server time in Oper and DataCzas right before it is deleted;
                // if the delete fails, the rollback undoes that stamp too.
                this.Modyfikuj();
                baza.PolBezW("delete from FKWyborDokWyk where OkresO=@0 and Operator=@1 and WyborDokSymbDef=@2 ", (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)operator_ ?? DBNull.Value, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, (object)wyborDokSymbDef ?? DBNull.Value, DbType.AnsiString, wyborDokSymbDef == null ? 1 : wyborDokSymbDef.Length);
				if (czyTransakcja){baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie();}
            }
            catch (Exception ex)
            {
                // On failure the transaction is rolled back only when this method opened it, and
                // the exception is then passed on to the caller.
                if (czyTransakcja){baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie();}
                throw ex;
            }
            return true;
        }

    /// <summary>
    /// Builds an object from a row field by field, with each field in its own try, so a missing
    /// column or a failed parse leaves only that field null. For example, a row without a DataCzas
    /// column still yields an object with the other ten fields set. Values are parsed from their
    /// ToString text, so OkresO 5 becomes "5" and then 5; any other failure makes the outer catch
    /// return null.
    /// </summary>
    public static FKWyborDokWyk DataRow2FKWyborDokWyk(System.Data.DataRow dr)
    {
        try
        {
            FKWyborDokWyk x = new FKWyborDokWyk();
            try { x.okresO = dr.IsNull("OkresO") ? (Int32?)null : Int32.Parse(dr["OkresO"].ToString()); }
            catch { }
            try { x.operator_ = dr.IsNull("Operator") ? null : dr["Operator"].ToString(); }
            catch { }
            try { x.wyborDokSymbDef = dr.IsNull("WyborDokSymbDef") ? null : dr["WyborDokSymbDef"].ToString(); }
            catch { }
            try { x.wyborDokNzDef = dr.IsNull("WyborDokNzDef") ? null : dr["WyborDokNzDef"].ToString(); }
            catch { }
            try { x.wyborDokDefOpis = dr.IsNull("WyborDokDefOpis") ? null : dr["WyborDokDefOpis"].ToString(); }
            catch { }
            try { x.wyborDokWgJakie = dr.IsNull("WyborDokWgJakie") ? null : dr["WyborDokWgJakie"].ToString(); }
            catch { }
            try { x.czyWpisInstalacyjny = dr.IsNull("CzyWpisInstalacyjny") ? (Boolean?)null : Boolean.Parse(dr["CzyWpisInstalacyjny"].ToString()); }
            catch { }
            try { x.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); }
            catch { }
            try { x.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
            catch { }
            try { x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
            catch { }
            try { x.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); }
            catch { }
            return x;
        }
        catch { return null; }
    }


    /// <summary>
    /// Funkcja wyszukuje wiersz w tabeli data table, ktory na konkretnych kolumnach zawiera takie same wartosci jak dodany parametr FKWyborDokWyk
    /// </summary>
    /// <param name="x"> Parametr reprezentujacy obiekt typu FKWyborDokWyk, ktorego wartosci nalezy porownac z wartosciami zawartymi w datatable</param>
    /// <param name="dt"> Tabela danych typu DataTable </param>
    /// <returns>Numer wiersza szukanego obiektu w tabeli danych. Jesli obiekt nie zostal znaleziony funkcja zwraca -1</returns>
    public static int SzukajPozWDT(FKWyborDokWyk x, DataTable dt)
    {
        // A null object yields -1 without touching the table.
        if (x != null)
        {
            int p;
            // The loop body is empty: it only advances p until a row's three key columns, compared
            // as text, equal the object's key. For okresO 5, a row with OkresO 5 matches because
            // both sides give "5".
            for (p = 0; (p < dt.Rows.Count) && !(dt.Rows[p]["OkresO"].ToString() == x.okresO.ToString() && dt.Rows[p]["Operator"].ToString() == x.operator_.ToString() && dt.Rows[p]["WyborDokSymbDef"].ToString() == x.wyborDokSymbDef.ToString()); p++);
            {
                // p equals the row count only when the loop ran past the last row, meaning no
                // match was found.
                if (p != dt.Rows.Count) return p;
                else return -1;
            }
        }
        else return -1;
    }
                /// <summary>
    /// Funkcja szuka we wskazanej tabeli i kolumnie szukanego wyrazu. Jeśli znajdzie zwróci jego obiekt. 
    /// </summary>
    /// <param name="nazwaKolumny"> Parametr reprezentujacy nazwe kolumny, w ktorej chcemy szukac</param>
    /// <param name="wartKolumny"> Parametr reprezentujacy wartosc, ktorej szukamy w kolumnie</param>
    /// <param name="dt"> Tabela danych typu DataTable </param>
    /// <returns>Obiekt szukanego wiersza z szukanym elementem w tabeli danych. Jesli obiekt nie zostal znaleziony funkcja zwraca nulla</returns>
    public static FKWyborDokWyk SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
    {
        try
        {
            int p;
            // Linear scan for the first row whose column text equals wartKolumny exactly; a column
            // name not in the table throws, and the catch below turns that into null.
            for (p = 0; (p < dt.Rows.Count) && !(dt.Rows[p][nazwaKolumny].ToString() == wartKolumny); p++) ;
            {
                // Returns the first match converted by DataRow2FKWyborDokWyk, or null when p
                // reached the end.
                if (p == dt.Rows.Count) return null;
                else return DataRow2FKWyborDokWyk(dt.Rows[p]); ;
            }
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// The IKlasaDziedzinowa members here return fixed values for any key: no object, false, and
    /// empty strings.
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

    
        // specyficzne	
         public static System.Data.DataSet DajWszystko(int okres, System.Data.DataSet ds)
        {
            // Loads only the rows of one period into the FKWyborDokWyk table of ds; this overload
            // passes its parameter as one object array with DbType.Int32 and size 4.
            baza.PolDajDS_DA("select okresO, operator, wyborDokSymbDef, wyborDokNzDef, wyborDokDefOpis, wyborDokWgJakie, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKWyborDokWyk where OkresO=@0",
                    "FKWyborDokWyk", ds, new Object[] { okres, System.Data.DbType.Int32, 4 });
            // Same three-column primary key as the unfiltered DajWszystko.
            ds.Tables["FKWyborDokWyk"].PrimaryKey = new DataColumn[] { ds.Tables["FKWyborDokWyk"].Columns["OkresO"], ds.Tables["FKWyborDokWyk"].Columns["Operator"],  ds.Tables["FKWyborDokWyk"].Columns["WyborDokSymbDef"], };
            return ds;
        }

         public static void DajWszystkoOkresOMod(int okresO, String operator_, System.Data.DataSet ds)
        {
            // A null operator becomes an empty string so its Length can serve as the parameter
            // size, and the query then matches rows whose Operator is empty.
            if (operator_ == null) operator_ = string.Empty;
            string command = @"SELECT    okresO, operator, wyborDokSymbDef, wyborDokNzDef, wyborDokDefOpis, wyborDokWgJakie, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas 
FROM    FKWyborDokWyk
WHERE   OkresO = @0
    AND Operator = @1" ;

            // Fills the FKWyborDokWyk table of ds with the rows for this period and operator;
            // unlike DajWszystko it sets no primary key and returns nothing, so the caller reads
            // ds.
            baza.PolDajDS_DA(command, "FKWyborDokWyk", ds
                , new object[] {okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length});
        
        }
        public static KodOpis[] DajWszystkoSkrot(int okresO, String operator_)
        {
            // Same null-to-empty rule as DajWszystkoOkresOMod.
            if (operator_ == null) operator_ = string.Empty;

            string command = @"SELECT	wyborDokSymbDef, wyborDokNzDef
FROM	FKWyborDokWyk
WHERE	OkresO = @0
	AND	Operator = @1" ;

            System.Collections.Generic.List<KodOpis> list = new System.Collections.Generic.List<KodOpis>();
            // The using block disposes the reader; each row becomes a KodOpis built from
            // WyborDokSymbDef and WyborDokNzDef, in that column order.
            using (System.Data.IDataReader idr = baza.PolDajDataReader(command, okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length))
            {
                while (idr.Read())
                    list.Add(new Infra.Typy.KodOpis( idr.GetString(0), idr.GetString(1)));
            }
            // Returns an empty array when no row matches, otherwise the pairs in reader order.
            return list.ToArray();
        }
    }
}
