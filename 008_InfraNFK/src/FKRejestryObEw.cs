/*
 * Maps rows of the FKRejestryObEw table to objects and back; the three key fields are okresO,
 * syRejestru and sySlow. All database work goes through the static baza, which SetBaza must fill
 * before any query runs. Reads come back as DataSets or DataTables, and DataRow2FKRejestryObEw
 * turns a row into an object; DajObiekt and FindByColumn depend on it. Usun stamps oper and
 * dataCzas, writes them with Update and then deletes the row, inside a transaction it may open
 * itself. The form methods join this table with FKObEw, XNagObEw and FKRejestry to fill DataSets
 * for forms.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Narzedzia;
using System.Data.OleDb;
using Infra.Standardy;
namespace Infra.NFK
{
    /// <summary>
    /// Klasa przedstawia obiekt domenowy FKRejestryObEw
    /// Jest generowana automatycznie. Można ją rozbudowywać.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKRejestryObEw : Infra.Standardy.IKlasaDziedzinowa
    {
        //Pola obiektu:

        /// <summary>
        /// Składowa wchodząca w skład klucza podstawowego (pochodzi z CASE'owej asocjacji). 
        /// </summary>
        public Int32 okresO;

        /// <summary>
        /// Atrybut logiczny. 
        /// </summary>
        public Boolean czyWpisInstalacyjny;

        /// <summary>
        /// Atrybut logiczny. 
        /// </summary>
        public Boolean blokada;
        /// <summary>
        /// Shared by every instance and static method. It stays null until SetBaza is called, so
        /// any query before that throws NullReferenceException.
        /// </summary>
        private static Infra.Bazy.DostepBd baza;
        /// <summary>
        /// Read only in Usun, for Login, so SetUprawnienia must be called before any delete.
        /// </summary>
        private static Infra.Bezpieczenstwo.Uprawnienia upr;

        public static void SetBaza(Infra.Bazy.DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1) { upr = upr1; }
        /// <summary>
        /// Składowa wchodząca w skład klucza podstawowego (pochodzi z CASE'owej asocjacji). 
        /// </summary>
        public String syRejestru = "";

        /// <summary>
        /// Składowa wchodząca w skład klucza podstawowego wielokolumnowego. 
        /// </summary>
        public String sySlow = "";

        /// <summary>
        /// Atrybut tekstowy. 
        /// </summary>
        public String operZaloz = "";

        /// <summary>
        /// Atrybut chwilowej daty i czasu. Bez milisekund. 
        /// </summary>
        public System.DateTime dataCzasZaloz = System.Convert.ToDateTime("1-1-1753");

        /// <summary>
        /// Atrybut tekstowy. 
        /// </summary>
        public String oper = "";

        /// <summary>
        /// Atrybut chwilowej daty i czasu. Bez milisekund. 
        /// </summary>
        public System.DateTime dataCzas = System.Convert.ToDateTime("1-1-1753");

        //Metody:

        /// <summary>
        /// Jedyny konstruktor tej klasy z parametrami dla wszystkich składowych obiektu.
        /// </summary>
        public FKRejestryObEw(Int32 okresO, String syRejestru, String sySlow, Boolean czyWpisInstalacyjny, Boolean blokada, String operZaloz, System.DateTime dataCzasZaloz, String oper, System.DateTime dataCzas)
        {
            // Nothing is validated here. String fields must not be null, because Dopisz, Update,
            // Usun and the key lookups read their Length when building parameters.
            this.okresO = okresO;
            this.syRejestru = syRejestru;
            this.sySlow = sySlow;
            this.czyWpisInstalacyjny = czyWpisInstalacyjny;
            this.blokada = blokada;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Konstruktor bezparametrowy tej klasy po usunięciu konstruktora z parametrami - powstał na złość deserializacji pustej listy wymaganego typu FKRejestryObEw
        /// </summary>
        public FKRejestryObEw()
        {
        }

        /// <summary>
        /// Zwraca wszystkie obiekty klasy FKRejestryObEw odczytane z BD wraz z nazwami ich atrybutów.
        /// </summary>
        public static DataSet GetAll(System.Data.DataSet ds)
        {
            // Fills the "FKRejestryObEw" table of ds with every row, without any filter.
            baza.PolDajDS_DA("select okresO, syRejestru, sySlow, czyWpisInstalacyjny, blokada, operZaloz, dataCzasZaloz, oper, dataCzas from FKRejestryObEw", "FKRejestryObEw", ds);
            // The SELECT names the columns in lower case, but DataColumnCollection falls back to a
            // case-insensitive match, so "OkresO" still resolves. With the key set, Rows.Find
            // works on three values. Setting it throws if the loaded rows hold duplicate keys.
            ds.Tables["FKRejestryObEw"].PrimaryKey = new DataColumn[] { ds.Tables["FKRejestryObEw"].Columns["OkresO"], ds.Tables["FKRejestryObEw"].Columns["SyRejestru"], ds.Tables["FKRejestryObEw"].Columns["SySlow"] };
            return ds;
        }

        /// <summary>
        /// Zwraca to co GetAll() z filtrami
        /// </summary>
        public static FKRejestryObEw DajObiekt(int okresO, String syRejestru, String sySlow)
        {
            // Parameters come in triples of value, DbType and size, in the same order as @0, @1
            // and @2. String sizes are the actual lengths, and okresO is sent as Int16 with size
            // 2.
            System.Data.DataTable dt = baza.PolDajDT_DA("select okresO, syRejestru, sySlow, czyWpisInstalacyjny, blokada, operZaloz, dataCzasZaloz, oper, dataCzas from FKRejestryObEw where OkresO=@0 AND SyRejestru=@1 AND SySlow=@2", okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, sySlow, DbType.AnsiString, sySlow.Length);
            FKRejestryObEw ff = null;
            // Only the first matching row is used. With no match the method returns null, not an
            // empty object.
            if (dt.Rows.Count > 0) ff = DataRow2FKRejestryObEw(dt.Rows[0]);
            return ff;
        }


        /// <summary>
        /// Sprawdza czy istnieje obiekt klasy FKRejestryObEw określony kluczem podstawowym.
        /// </summary>
        public static Boolean CzyIstnieje(int okresO, String syRejestru, String sySlow)
        {
            // Counts the rows that match the full key, so the result is true when at least one
            // exists.
            Int32 ile = baza.PolDajInt("select count(*) from FKRejestryObEw where OkresO=@0 AND SyRejestru=@1 AND SySlow=@2", okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, sySlow, DbType.AnsiString, sySlow.Length);
            return ile > 0;
        }

        /// <summary>
        /// Dopisuje do bazy danych nowy wiersz odpowiadający bieżącemu stanowi obiektu klasy FKRejestryObEw.
        /// </summary>
        public bool Dopisz()
        {
            // The method always returns true. A failed insert, such as a duplicate key, reaches
            // the caller as an exception thrown from PolBezW.
            baza.PolBezW("insert into FKRejestryObEw(OkresO, SyRejestru, SySlow, CzyWpisInstalacyjny, Blokada, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8)", okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, sySlow, DbType.AnsiString, sySlow.Length, czyWpisInstalacyjny, DbType.Boolean, 1, blokada, DbType.Boolean, 1, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        /// <summary>
        /// Modyfikuje w bazie danych wiersz odpowiadający bieżącemu stanowi obiektu klasy FKRejestryObEw
        /// </summary>
        public bool Update()
        {
            // The WHERE clause uses the same field values as the SET clause, so the key columns
            // are rewritten with their own values and cannot change here. Changing a key takes a
            // delete and a fresh insert.
            baza.PolBezW("update FKRejestryObEw set OkresO=@0, SyRejestru=@1, SySlow=@2, CzyWpisInstalacyjny=@3, Blokada=@4, OperZaloz=@5, DataCzasZaloz=@6, Oper=@7, DataCzas=@8 where OkresO=@9 and SyRejestru=@10 and SySlow=@11", okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, sySlow, DbType.AnsiString, sySlow.Length, czyWpisInstalacyjny, DbType.Boolean, 1, blokada, DbType.Boolean, 1, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4, okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, sySlow, DbType.AnsiString, sySlow.Length);
            return true;
        }

        /// <summary>
        /// Usuwa z bazy danych wiersz odpowiadający bieżącemu stanowi obiektu klasy FKRejestryObEw
        /// </summary>
        public bool Usun()
        {
            // The connection is opened before the transaction is requested, so both the Update and
            // the delete run on it.
            baza.OtworzPolaczenie();
            // When OtworzTransakcje returns false, this method neither ends the transaction nor
            // closes the connection, in both the success and the failure path.
            Boolean ot = baza.OtworzTransakcje();
            // The login and current time are set on the object first, so the Update below writes
            // them into the row just before it is deleted.
            this.oper = upr.Login;
            this.dataCzas = System.DateTime.Now;
            try
            {
                // Runs in the same transaction as the delete, so a rollback undoes both the stamp
                // and the delete.
                this.Update();
                baza.PolBezW("delete from FKRejestryObEw where OkresO=@0 and SyRejestru=@1 and SySlow=@2 ", okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, sySlow, DbType.AnsiString, sySlow.Length);
                if (ot)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (System.Exception e)
            {
                // Rolls back and closes only when this call opened the transaction, then rethrows
                // the exception.
                if (ot)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw e;
            }
            return true;
        }
        /// <summary>
        /// Zwraca wartości atrybutów klasy FKRejestryObEw zawartych w data row, lub null, gdy wystąpi wyjątek.
        /// </summary>
        public static FKRejestryObEw DataRow2FKRejestryObEw(System.Data.DataRow dr)
        {
            // Each field has its own try, so a missing or unparsable column leaves that field at
            // its default while the rest still load. For example, a DBNull DataCzas gives "",
            // DateTime.Parse throws, and dataCzas stays at its 1-1-1753 default.
            try
            {
                FKRejestryObEw ff = new FKRejestryObEw();
                // Goes through ToString and Int32.Parse, so a stored 5 becomes "5" and then 5, and
                // DBNull leaves 0.
                try { ff.okresO = Int32.Parse(dr["OkresO"].ToString()); }
                catch { }
                try { ff.syRejestru = dr["SyRejestru"].ToString(); }
                catch { }
                try { ff.sySlow = dr["SySlow"].ToString(); }
                catch { }
                // Boolean.Parse accepts only text such as "True" or "False". A column value of 1
                // gives "1", which throws, and the field stays false.
                try { ff.czyWpisInstalacyjny = Boolean.Parse(dr["CzyWpisInstalacyjny"].ToString()); }
                catch { }
                try { ff.blokada = Boolean.Parse(dr["Blokada"].ToString()); }
                catch { }
                try { ff.operZaloz = dr["OperZaloz"].ToString(); }
                catch { }
                // ToString and Parse both use the current culture, so the value round-trips as
                // long as the culture does not change between the two calls.
                try { ff.dataCzasZaloz = System.DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
                catch { }
                try { ff.oper = dr["Oper"].ToString(); }
                catch { }
                try { ff.dataCzas = System.DateTime.Parse(dr["DataCzas"].ToString()); }
                catch { }
                // The outer catch returns null only for failures outside the per-field blocks.
                return ff;
            }
            catch { return null; }
        }

        /// <summary>
        /// Zwraca numer wiersza (indeks typu int) z tablicy DataTable implikowany przez wiersz odpowiadający obiektowi x
        /// </summary>
        public static int FindRowIndex(FKRejestryObEw x, System.Data.DataTable dt)
        {
            // A null x gives -1, the same as a row that is not found.
            if (x != null)
            {
                // Linear scan that compares the string forms of all three key columns and stops at
                // the first full match. With x.okresO 5 and a row whose OkresO is 5, both sides
                // give "5" and that column matches.
                int i = 0;
                while (i < dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[i]["SyRejestru"].ToString() != x.syRejestru.ToString() || dt.Rows[i]["SySlow"].ToString() != x.sySlow.ToString())) ++i;
                // When the scan has run past the last row, no match exists, so -1 is returned.
                if (i != dt.Rows.Count) return i;
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Zwraca wartości atrybutów klasy FKRejestryObEw zawartych w wierszu odpowiadającemu obiektowi określonemu nazwa kolumny która identyfikuje obiekt jako klucz i wartością tej kolumny identyfikującą wiersz.
        /// </summary>
        public static FKRejestryObEw FindByColumn(string nazwaKolumny, string wartKolumny, System.Data.DataTable dt)
        {
            try
            {
                // Returns the first row whose column text equals wartKolumny exactly. An unknown
                // column name throws ArgumentException, which the catch turns into null.
                int i = 0;
                while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) ++i;
                // Running off the end of the table means no row matched, so the result is null.
                if (i == dt.Rows.Count) return null;
                return DataRow2FKRejestryObEw(dt.Rows[i]);
            }
            catch { return null; }
        }
        #region IKlasaDziedzinowa Members

        /// <summary>
        /// These interface members ignore their arguments and return fixed values: null, false, an
        /// empty string and an empty string.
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

        //metody związane z formularzami
        public static System.Data.DataSet DajWszystko(int okres, System.Data.DataSet ds)
        {
            // Same as GetAll, but limited to one period; here the period is sent as Int32 with
            // size 4.
            baza.PolDajDS_DA("select okresO, syRejestru, sySlow, czyWpisInstalacyjny, blokada, operZaloz, dataCzasZaloz, oper, dataCzas from FKRejestryObEw where OkresO=@0", "FKRejestryObEw", ds, okres, DbType.Int32, 4);
            ds.Tables["FKRejestryObEw"].PrimaryKey = new DataColumn[] { ds.Tables["FKRejestryObEw"].Columns["OkresO"], ds.Tables["FKRejestryObEw"].Columns["SyRejestru"], ds.Tables["FKRejestryObEw"].Columns["SySlow"] };
            return ds;
        }
        public static System.Data.DataSet DajWszystkoFrmFKRejestryObi(System.Data.DataTable dt, Infra.XInfra.XOkresy okres)
        {
            // Writes into dt's own DataSet under dt.TableName, so dt must already belong to a
            // DataSet. The inner joins drop any entry that has no FKObEw row in the same period or
            // no XNagObEw header. SyRejestru is renamed SyRejestruDetail.
            baza.PolDajDS_DA(@"SELECT
ro.SyRejestru AS SyRejestruDetail,
ro.SySlow,
ro.Oper,
ro.DataCzas,
ro.OperZaloz,
ro.DataCzasZaloz,
x.NzSlow,
ro.CzyWpisInstalacyjny
FROM
FKRejestryObEw ro, FKObEw o, XNagObEw x
WHERE ro.OkresO=@0 AND ro.SySlow=o.SySlow AND ro.okreso=o.okreso AND x.SySlow=o.SySlow", dt.TableName, dt.DataSet, okres.okresO, System.Data.DbType.Int16, 2);
            // Returns the DataSet that holds dt, not dt itself.
            return dt.DataSet;
        }
        public static System.Data.DataSet DajWszystkoFrmFKRejestryObiRdDziennika(System.Data.DataSet ds, string rdDziennika, Infra.XInfra.XOkresy okres)
        {
            // Like the query above, with FKRejestry joined on register and period and filtered by
            // RdDziennika. Results always go to the "FKObiektyDetail" table. rdDziennika must not
            // be null, because its Length sets the parameter size.
            baza.PolDajDS_DA(@"SELECT
ro.SyRejestru AS SyRejestruDetail,
ro.SySlow,
ro.Oper,
ro.DataCzas,
ro.OperZaloz,
ro.DataCzasZaloz,
x.NzSlow,
ro.CzyWpisInstalacyjny
FROM
FKRejestryObEw ro, FKObEw o, XNagObEw x, FKRejestry r
WHERE ro.OkresO=@0 AND ro.SySlow=o.SySlow AND x.SySlow=o.SySlow and ro.okreso=o.okreso AND r.SyRejestru=ro.SyRejestru AND r.Okreso=ro.OkresO AND r.RdDziennika=@1", "FKObiektyDetail", ds, 
okres.okresO, System.Data.DbType.Int16, 2, 
rdDziennika, System.Data.DbType.String, rdDziennika.Length);
            return ds;
        }
        public static System.Data.DataSet DajWszystkoFrmFKRejestryObiRdRejestru(System.Data.DataSet ds, string[] rdRejestru, Infra.XInfra.XOkresy okres)
        {
            // The period takes @0, and each code takes the next number. With {"A","B"}, nazwyPar
            // is {"@1","@2"} and the list ends with "A", String, 1, "B", String, 1.
            System.Collections.Generic.List<object> parametry = new System.Collections.Generic.List<object> { okres.okresO, System.Data.DbType.Int16, 2 };
            string[] nazwyPar = new string[rdRejestru.Length];
            for (int i = 0; i < rdRejestru.Length; i++)
            {
                // A null entry becomes "" so that Length works, and it then matches only an empty
                // RdRejestru.
                string rd = rdRejestru[i] ?? "";
                nazwyPar[i] = "@" + (i + 1);
                parametry.Add(rd);
                parametry.Add(System.Data.DbType.String);
                parametry.Add(rd.Length);
            }
            // An empty array gives IN (NULL). A comparison with NULL is never true, so the result
            // has no rows.
            string rdRoz = nazwyPar.Length > 0 ? string.Join(", ", nazwyPar) : "NULL";
            // Only the placeholder names are formatted into the SQL text; the code values travel
            // as parameters.
            baza.PolDajDS_DA(String.Format(@"SELECT
ro.SyRejestru AS SyRejestruDetail,
ro.SySlow,
ro.Oper,
ro.DataCzas,
ro.OperZaloz,
ro.DataCzasZaloz,
x.NzSlow,
ro.CzyWpisInstalacyjny
FROM
FKRejestryObEw ro, FKObEw o, XNagObEw x, FKRejestry r
WHERE ro.OkresO=@0 AND ro.SySlow=o.SySlow AND x.SySlow=o.SySlow and ro.okreso=o.okreso AND r.SyRejestru=ro.SyRejestru AND r.OkresO=ro.OkresO AND r.RdRejestru IN ({0})", rdRoz), "FKObiektyDetail", ds,
parametry.ToArray());
            return ds;
        }
        #region obiekty dowodu
        public static System.Data.DataSet DajWszystkoFrmFKRejestryObiDM(System.Data.DataSet ds, string syRejestru, Infra.XInfra.XOkresy okres)
        {
            // Lists the entries of one register in the period. NzSlow is built in SQL as the
            // symbol, " - " and the name, and the symbol is also returned alone as SySlow.
            baza.PolDajDS_DA(@"SELECT ro.SySlow, ro.SySlow+' - '+x.NzSlow AS NzSlow FROM FKRejestryObEw ro, XNagObEw x WHERE ro.OkresO=@0 AND ro.SyRejestru=@1 AND ro.SySlow=x.SySlow", "FKObiekty", ds, okres.okresO, System.Data.DbType.Int16, 2, syRejestru, DbType.String, syRejestru.Length);
            return ds;
        }
        public static System.Data.DataSet DajWszystkoFrmFKObiektyDowodu(System.Data.DataSet ds, int okresO, string syRejestru)
        {
            // Symbol and Nazwa are constant empty columns, added next to each entry's symbol and
            // name.
            baza.PolDajDS_DA("select o.sySlow, x.NzSlow, '' as Symbol, '' as Nazwa from FKRejestryObEw o, XNagObEw x where o.SySlow=x.SySlow and o.OkresO=@0 and o.SyRejestru=@1", "FKObiektyDowodu", ds, okresO, DbType.Int16, 2, syRejestru, DbType.String, syRejestru.Length);
            return ds;
        }
        public static bool HasObjectsForVoucher(int okresO, string syRejestru)
        {
            // True when the register holds at least one entry in the given period.
            Int32 ile = baza.PolDajInt("select count (*) from FKRejestryObEw where OkresO=@0 and SyRejestru=@1", okresO, DbType.Int16, 2, syRejestru, DbType.String, syRejestru.Length);
            return ile > 0;
        }

        #endregion
    }
}
