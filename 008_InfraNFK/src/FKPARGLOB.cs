/*
 * Maps rows of the FKParGlob table, keyed by period (OkresO) and parameter symbol (SyParam), to
 * FKParGlob objects and back. The static methods share one DostepBd and one Uprawnienia, set
 * through SetBaza and SetUprawnienia, so those setters must run before any query. The static
 * methods either fill a DataSet table named "FKParGlob" with a two-column primary key, read single
 * column values, or turn a row into an object through DataRow2FKParGlob. The instance methods
 * Dopisz, Modyfikuj and Usun write the public fields back. The remaining helpers search an already
 * loaded DataTable row by row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Typy;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK
/// <summary>
/// Klasa reprezentuje parametry globalne. Zawiera metody sk³adaj¹ce siê z 
/// zapyta odnosz¹cych siê bezpoœrednio do tej klasy.
/// </summary>
///
{
    [Infra.Formy.InitDb]
    [Infra.Formy.InitUpr]
    public class FKParGlob : IKlasaDziedzinowa, IParametr
    {
        /// <summary>
        /// Shared by every instance and static method. It stays null until SetBaza runs, so any
        /// query before that throws NullReferenceException.
        /// </summary>
        private static Infra.Bazy.DostepBd baza;
        /// <summary>
        /// Only Usun reads this, to take the Login it stamps into oper before deleting.
        /// </summary>
        private static Infra.Bezpieczenstwo.Uprawnienia upr;
        public static void SetBaza(Infra.Bazy.DostepBd baza1)
        {
            baza = baza1;
        }
        public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
        {
            upr = upr1;
        }

        /// <summary>
        /// okresO and syParam together form the key. Every lookup, update and delete matches on it,
        /// and it is the primary key given to the loaded DataSet tables.
        /// </summary>
        public int okresO;
        public string syParam = "";
        public char typ;
        public string naParam = "";
        public string syGrupy = "";
        public string naGrupy = "";
        public string tekstParam = "";
        public string dodOpisParam = "";
        public string status = "";
        public bool aktywna;
        public string oper = "";
        /// <summary>
        /// The default is parsed from text with the current culture. This is unambiguous because
        /// the day and the month are both 1.
        /// </summary>
        public DateTime dataCzas = System.Convert.ToDateTime("1-1-1753");

        /// <summary>
        /// Copies each value as given, with no checks. A null string here makes Dopisz and
        /// Modyfikuj throw when they read its Length.
        /// </summary>
        public FKParGlob(int okresO, string syParam, char typ, string naParam, string syGrupy, string naGrupy, string tekstParam, string dodOpisParam, string status, bool aktywna, string oper, DateTime dataCzas)
        {
            this.okresO = okresO;
            this.syParam = syParam;
            this.typ = typ;
            this.naParam = naParam;
            this.syGrupy = syGrupy;
            this.naGrupy = naGrupy;
            this.tekstParam = tekstParam;
            this.dodOpisParam = dodOpisParam;
            this.status = status;
            this.aktywna = aktywna;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }
        /// <summary>
        /// The constructor
        /// </summary>
        /// 
        public FKParGlob()
        {
        }
        /// <summary>
        /// Funkcja pobiera wszystkie rekordy, dla podanego parametru syGrupy, z tabeli FKParGlob.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="syGrupy">String</param>
        /// <param name="okres">XOkresy</param>
        /// <returns>DataSet</returns>
        /// 
        public static DataSet DajWszystkoSyGrupy(DataSet ds, string syGrupy, XOkresy okres)
        {
            // Values bind positionally as triples of value, DbType and size. The string size comes
            // from syGrupy.Length, so a null syGrupy throws before any query runs. Only rows of
            // exactly this period are returned.
            baza.PolDajDS_DA("select okresO, syParam, typ, naParam, syGrupy, naGrupy, tekstParam, dodOpisParam, status, aktywna, oper, dataCzas " +
                             "from FKParGlob where SyGrupy=@0 and OkresO=@1", "FKParGlob", ds,
                             syGrupy, DbType.String, syGrupy.Length,
                             okres.okresO, DbType.Int32, 4);
            // The key is set after the fill so the table can be searched by (OkresO, SyParam). The
            // column name lookup ignores case, so the lower-case names in the select still match.
            ds.Tables["FKParGlob"].PrimaryKey = new DataColumn[] { ds.Tables["FKParGlob"].Columns["OkresO"], ds.Tables["FKParGlob"].Columns["SyParam"], };
            return ds;
        }
        /// <summary>
        /// Funkcja pobiera wszystkie rekordy z tabeli FKParGlob.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="okres">XOkresy</param>
        /// <returns>DataSet</returns>
        public static DataSet DajWszystko(DataSet ds, XOkresy okres)
        {
            // Unlike the group query, this also returns rows stored under period -1. For period 5,
            // rows of periods 5 and -1 both come back, and a symbol present in both stays as two
            // distinct keys.
            baza.PolDajDS_DA("select okresO, syParam, typ, naParam, syGrupy, naGrupy, tekstParam, dodOpisParam, status, aktywna, oper, dataCzas " +
                             "from FKParGlob where OkresO=@0 OR OkresO=-1", "FKParGlob", ds,
                             okres.okresO, DbType.Int32, 4);
            ds.Tables["FKParGlob"].PrimaryKey = new DataColumn[] { ds.Tables["FKParGlob"].Columns["OkresO"], ds.Tables["FKParGlob"].Columns["SyParam"], };
            return ds;
        }
        /// <summary>
        /// Funkcja pobiera rekord wg podanych: okresO, syParam i zwraca obiekt klasy FKParGlob.
        /// </summary>
        /// <param name="okresO">Int</param>
        /// <param name="syParam">String</param>
        /// <returns>FKParGlob</returns>
        /// 
        public static FKParGlob DajObiekt(int okresO, string syParam)
        {
            // The period binds as Int16 with size 2 and the symbol as AnsiString, matching the
            // other single-row queries.
            DataTable dt = baza.PolDajDT_DA("select okresO, syParam, typ, naParam, syGrupy, naGrupy, tekstParam, dodOpisParam, status, aktywna, oper, dataCzas " +
                               "from FKParGlob where OkresO=@0 AND SyParam=@1",
                               okresO, DbType.Int16, 2,
                               syParam, DbType.AnsiString, syParam.Length);
            FKParGlob fKParGlob = null;
            // A missing row gives null rather than an exception. If several rows match, only the
            // first is converted.
            if (dt.Rows.Count > 0)
            {
                fKParGlob = DataRow2FKParGlob(dt.Rows[0]);
            }
            return fKParGlob;
        }
        public static XInfra.ZnakiSpecjalneKonta DajZnakiSpecjalneKonta(int okresO)
        {
            // Issues three separate queries and takes the first character of each value. Each
            // stored value must therefore be at least one character long, or the indexer throws.
            return new XInfra.ZnakiSpecjalneKonta(
                FKParGlob.DajWartoscParametru(okresO, "10ZnakR")[0],
                FKParGlob.DajWartoscParametru(okresO, "20ZnakSOtw")[0],
                FKParGlob.DajWartoscParametru(okresO, "30ZnakSZam")[0]);
        }
        /// <summary>
        /// Sprawdza czy rekord ju¿ istnieje.
        /// </summary>
        /// <param name="okresO">Int</param>
        /// <param name="syParam">String</param>
        /// <returns>bool</returns>
        /// 
        public static bool CzyIstnieje(int okresO, string syParam)
        {
            // Counts the matching rows, so any count of one or more yields true.
            return baza.PolDajInt("select count(*) from FKParGlob where OkresO=@0 AND SyParam=@1",
                                  okresO, DbType.Int16, 2,
                                  syParam, DbType.AnsiString, syParam.Length) > 0;
        }
        /// <summary>
        /// Funkcja dopisuje nowy rekord do tabeli FKParGlob.
        /// </summary>
        /// <returns>bool</returns>
        /// 
        public bool Dopisz()
        {
            // Inserts the fields exactly as they stand and does not set oper or dataCzas itself.
            // typ binds as a one-character fixed string. Failures surface only as exceptions from
            // PolBezW, since the method returns true in every other case.
            baza.PolBezW("insert into FKParGlob(OkresO, SyParam, Typ, NaParam, SyGrupy, NaGrupy, TekstParam," +
                         " DodOpisParam, Status, Aktywna, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, " +
                         "@6, @7, @8, @9, @10, @11)",
                         okresO, DbType.Int16, 2,
                         syParam, DbType.AnsiString, syParam.Length,
                         typ, DbType.StringFixedLength, 1,
                         naParam, DbType.AnsiString, naParam.Length,
                         syGrupy, DbType.AnsiString, syGrupy.Length,
                         naGrupy, DbType.AnsiString, naGrupy.Length,
                         tekstParam, DbType.AnsiString, tekstParam.Length,
                         dodOpisParam, DbType.AnsiString, dodOpisParam.Length,
                         status, DbType.AnsiString, status.Length,
                         aktywna, DbType.Boolean, 1,
                         oper, DbType.AnsiString, oper.Length,
                         dataCzas, DbType.DateTime, 4);
            return true;
        }
        public static string DajWartoscParametru(int okresO, string syParam)
        {
            // Reads only TekstParam. What comes back for a missing row or a NULL value is whatever
            // PolDajStr returns; the overload below instead substitutes a caller-given default.
            string sql = 
                "SELECT	TekstParam\r\n" +
                "FROM	FKParGlob\r\n" +
                "WHERE	OkresO = @0\r\n" +
                "	AND	SyParam = @1"
                ;
            return baza.PolDajStr(sql,
                                  okresO, DbType.Int16, 2,
                                  syParam, DbType.AnsiString, syParam.Length);
        }
        public static string DajWartoscParametru(int okresO, string syParam, string wartoscDomyslna)
        {
            string sql =
                "SELECT	TekstParam\r\n" +
                "FROM	FKParGlob\r\n" +
                "WHERE	OkresO = @0\r\n" +
                "	AND	SyParam = @1"
                ;

            // The default survives when no row is found or the value is NULL. For example, asking
            // for a missing symbol with default "0" returns "0".
            string wartosc = wartoscDomyslna;
            using (System.Data.IDataReader dr = baza.PolDajDataReader(sql,
                                                                      okresO, DbType.Int16, 2,
                                                                      syParam, DbType.AnsiString, syParam.Length))
            {
                // Only the first row is read, and the using block disposes of the reader
                // afterwards.
                if (dr.Read() && !dr.IsDBNull(0))
                    wartosc = dr.GetString(0);
            }

            return wartosc;
        }
        public static string DajNazweParametru(int okresO, string syParam)
        {
            // Same lookup as DajWartoscParametru, but it returns the parameter's name column
            // (NaParam) instead of its text value.
            string sql =
                "SELECT	NaParam\r\n" +
                "FROM	FKParGlob\r\n" +
                "WHERE	OkresO = @0\r\n" +
                "	AND	SyParam = @1"
                ;
            return baza.PolDajStr(sql,
                                  okresO, DbType.Int16, 2,
                                  syParam, DbType.AnsiString, syParam.Length);
        }
        public static KodOpis[] DajParametrySkrotGrupa(int okresO, string syGrupy)
        {
            // Lists the symbol and name of every parameter in one group for one period, without
            // the period -1 rows.
            string sql =
                "SELECT	SyParam, NaParam\r\n" +
                "FROM	FKParGlob\r\n" +
                "WHERE	OkresO = @0\r\n" +
                "	AND	SyGrupy = @1"
                ;
            var res = new List<KodOpis>();

            using (System.Data.IDataReader dr = baza.PolDajDataReader(sql,
                                                                      okresO, DbType.Int16, 2,
                                                                      syGrupy, DbType.AnsiString, syGrupy.Length))
            {
                while (dr.Read())
                {
                    // GetString does not accept NULL, so a row with a NULL SyParam or NaParam
                    // throws out of the loop.
                    var rekord = new KodOpis { Kod = dr.GetString(0), Opis = dr.GetString(1) };
                    res.Add(rekord);
                }
            }
            // When no row matches, the result is an empty array.
            return res.ToArray();
        }
        /// <summary>
        /// Funkcja modyfikuje rekord w tabeli FKParGlob.
        /// </summary>
        /// <returns>bool</returns>
        /// 
        public bool Modyfikuj()
        {
            // The WHERE clause binds the same okresO and syParam as the SET list (@12 and @13
            // repeat @0 and @1). The key therefore cannot be changed here; only the other columns
            // of that row are rewritten. If no row matches, nothing changes and true is still
            // returned.
            baza.PolBezW("update FKParGlob set OkresO=@0, SyParam=@1, Typ=@2, NaParam=@3, SyGrupy=@4, NaGrupy=@5, TekstParam=@6," +
                         " DodOpisParam=@7, Status=@8, Aktywna=@9, Oper=@10, DataCzas=@11 where OkresO=@12 and SyParam=@13",
                        okresO, DbType.Int16, 2,
                        syParam, DbType.AnsiString, syParam.Length,
                        typ, DbType.StringFixedLength, 1,
                        naParam, DbType.AnsiString, naParam.Length,
                        syGrupy, DbType.AnsiString, syGrupy.Length,
                        naGrupy, DbType.AnsiString, naGrupy.Length,
                        tekstParam, DbType.AnsiString, tekstParam.Length,
                        dodOpisParam, DbType.AnsiString, dodOpisParam.Length,
                        status, DbType.AnsiString, status.Length,
                        aktywna, DbType.Boolean, 1,
                        oper, DbType.AnsiString, oper.Length,
                        dataCzas, DbType.DateTime, 4,
                        okresO, DbType.Int16, 2,
                        syParam, DbType.AnsiString, syParam.Length);
            return true;
        }
        /// <summary>
        /// Like DajWszystko(ds, okres), but it takes the period as a plain int and leaves out the
        /// period -1 rows. The reversed parameter order is what separates the two overloads.
        /// </summary>
        public static DataSet DajWszystko(int okres, DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, syParam, typ, naParam, syGrupy, naGrupy, tekstParam, dodOpisParam, status, aktywna, oper, dataCzas " +
                             "from FKParGlob where OkresO=@0", "FKParGlob", ds,
                             okres, DbType.Int32, 4);
            ds.Tables["FKParGlob"].PrimaryKey = new DataColumn[] { ds.Tables["FKParGlob"].Columns["OkresO"], ds.Tables["FKParGlob"].Columns["SyParam"], };
            return ds;
        }
        /// <summary>
        /// Funkcja usuwa rekord z tabeli FKParGlob.
        /// </summary>
        /// <returns>bool</returns>
        /// 
        public bool Usun()
        {
            // The commit or rollback and the closing of the connection happen here only when
            // OtworzTransakcje returned true. Otherwise they are left to whoever opened the
            // transaction.
            baza.OtworzPolaczenie();
            bool wTransakcji = baza.OtworzTransakcje();

            // The login and current time are stamped into the fields before the update, so the row
            // records who deleted it and when just before it disappears.
            oper = upr.Login;
            dataCzas = System.DateTime.Now;

            try
            {
                // Must run before the delete, because afterwards there is no row left for the
                // update to match.
                Modyfikuj();                // standardowa historia
                baza.PolBezW("delete from FKParGlob where OkresO=@0 and SyParam=@1 ",
                             okresO, DbType.Int16, 2,
                             syParam, DbType.AnsiString, syParam.Length);

                if (wTransakcji)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception ex)
            {
                // A failure in either statement rolls back both when the transaction is local,
                // then the exception is raised again.
                if (wTransakcji)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw ex;
            }
            
            // Reached only when both statements succeed.
            return true;
        }
        /// <summary>
        /// Funkcja konwertuje datarow na obiekt FKParGlob.
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns></returns>
        /// 
        public static FKParGlob DataRow2FKParGlob(DataRow dr)
        {
            try
            {
                // Each column is read in its own try, so a missing column or unparsable value
                // leaves only that field at its default. Even a null row yields an object of
                // defaults, because each failing access is caught one by one.
                FKParGlob nowy = new FKParGlob();
                try
                { nowy.okresO = int.Parse(dr["OkresO"].ToString()); }
                catch { };
                try
                { nowy.syParam = dr["SyParam"].ToString(); }
                catch { };
                // A NULL or empty Typ converts to "", whose first-character lookup throws, leaving
                // typ as '\0'.
                try
                { nowy.typ = dr["Typ"].ToString()[0]; }
                catch { };
                try
                { nowy.naParam = dr["NaParam"].ToString(); }
                catch { };
                try
                { nowy.syGrupy = dr["SyGrupy"].ToString(); }
                catch { };
                try
                { nowy.naGrupy = dr["NaGrupy"].ToString(); }
                catch { };
                try
                { nowy.tekstParam = dr["TekstParam"].ToString(); }
                catch { };
                try
                { nowy.dodOpisParam = dr["DodOpisParam"].ToString(); }
                catch { };
                try
                { nowy.status = dr["Status"].ToString(); }
                catch { };
                // bool.Parse accepts only "True" or "False", ignoring case. A NULL value, or text
                // such as "1", leaves aktywna false.
                try
                { nowy.aktywna = bool.Parse(dr["Aktywna"].ToString()); }
                catch { };
                try
                { nowy.oper = dr["Oper"].ToString(); }
                catch { };
                // The value round-trips through text in the current culture. Since the default
                // DateTime text format has no fractional seconds, milliseconds are lost.
                try
                { nowy.dataCzas = DateTime.Parse(dr["DataCzas"].ToString()); }
                catch { };

                return nowy;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Funkcja szuka podanego rekordu z klasy FKParGlob w datatable i je zwraca.
        /// </summary>
        /// <param name="x">FKParGlob</param>
        /// <param name="dt">DataTable</param>
        /// <returns></returns>
        /// 
        public static int SzukajPozWDT(FKParGlob x, DataTable dt)
        {
            // Scans from the top and compares the text forms of OkresO and SyParam. It returns the
            // index of the first match; for example, a match in the fourth row returns 3. No match
            // or a null x returns -1.
            if (x != null)
            {
                int cnt = 0;
                while (cnt < dt.Rows.Count && (dt.Rows[cnt]["OkresO"].ToString() != x.okresO.ToString()
                || dt.Rows[cnt]["SyParam"].ToString() != x.syParam.ToString()))
                    cnt++;
                if (cnt != dt.Rows.Count)
                    return cnt;
                else
                    return -1;
            }
            else return -1;
        }
        /// <summary>
        /// Funkcja szuka podanego rekordu z klasy FKParGlob w datatable i je zwraca.
        /// </summary>
        /// <param name="nazwaKolumny">String</param>
        /// <param name="wartKolumny">String</param>
        /// <param name="dt">DataTable</param>
        /// <returns></returns>
        /// 
        public static FKParGlob SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            // An unknown column name or a null table throws inside the try and yields null, the
            // same result as no match.
            try
            {
                int cnt = 0;
                // Compares the column's text form with wartKolumny, so only the first matching row
                // is converted.
                while (cnt < dt.Rows.Count && dt.Rows[cnt][nazwaKolumny].ToString() != wartKolumny)
                    cnt++;
                if (cnt != dt.Rows.Count)
                    return DataRow2FKParGlob(dt.Rows[cnt]);
                else
                    return null;
            }
            catch
            {
                return null;
            }
        }
        #region metody interfejsu IKlasaDziedzinowa

        /// <summary>
        /// These interface members ignore klucz and return fixed values.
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

        #region metody interfejsu IParametr
        /// <summary>
        /// Queries the database afresh, using none of this instance's fields, and yields null when
        /// no row exists.
        /// </summary>
        public IParametr DajParametr(int okresO, string parametr)
        {
            return FKParGlob.DajObiekt(okresO, parametr);
        }
        public string DajWartosc()
        {
            // Returns the value held in this instance's field, without reading the database again.
            return this.tekstParam;
        }
        #endregion
    }
}
