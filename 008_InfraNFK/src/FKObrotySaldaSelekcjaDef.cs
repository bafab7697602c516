/*
 * Maps rows of the FKObrotySaldaSelekcjaDef table to objects and back, through a static DostepBd
 * and Uprawnienia that SetBaza and SetUprawnienia must install before any other member is called.
 * A row is identified by five columns: OkresO, Operator, SelekcjaObrSaldaSymb, SelekcjaSymbFun and
 * SelekcjaObrSymbPar. Reads fill a DataSet or DataTable, and DataRow2FKObrotySaldaSelekcjaDef
 * turns a row into an object. Every write from this class sets Oper to the current login and
 * DataCzas to the server's GETDATE(). The later query methods join the default-value tables
 * FKWartDomyslneFun and FKWartDomyslnePar and order parameters by their numeric prefix.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// One instance holds one row. The static methods query or change whole sets of rows, and the
    /// instance methods write the row whose five key values the instance holds.
    /// </summary>
    [InitDb(), InitUpr()]
    public class FKObrotySaldaSelekcjaDef : IKlasaDziedzinowa
    {
    #region POLA_I_KONSTRUKTORY
        /// <summary>
        /// First key part. Every parameterised call sends it as DbType.Int16 with size 2, or as
        /// DBNull with size 1 when it is null.
        /// </summary>
        public int? okresO;
        public string operator_;
        public string selekcjaSymbFun;
        public string selekcjaObrSaldaSymb;
        public string selekcjaObrSymbPar;
        public string selekcjaObrWartPar;
        /// <summary>
        /// Dopisz and Modyfikuj ignore this value and store upr.Login instead. Only reads through
        /// DataRow2FKObrotySaldaSelekcjaDef fill it from the database.
        /// </summary>
        public string oper;
        /// <summary>
        /// Writes never send this value, because the SQL sets DataCzas=GetDate(), so it reflects
        /// the server clock only after a fresh read.
        /// </summary>
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by every instance and every static method. It is null until SetBaza runs, so any
        /// earlier call throws NullReferenceException.
        /// </summary>
        static DostepBd baza;
        /// <summary>
        /// Its Login is sent with each write and used as a filter in
        /// DajWszystkoOkresOGrupaBezSymbOperMod. A null Login makes those calls throw on .Length.
        /// </summary>
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Copies all eight values as given, with no checks. Null key parts are sent to the
        /// database as DBNull.
        /// </summary>
        public FKObrotySaldaSelekcjaDef(int? okresO, string operator_, string selekcjaSymbFun, string selekcjaObrSaldaSymb, string selekcjaObrSymbPar, string selekcjaObrWartPar, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.operator_ = operator_;
            this.selekcjaSymbFun = selekcjaSymbFun;
            this.selekcjaObrSaldaSymb = selekcjaObrSaldaSymb;
            this.selekcjaObrSymbPar = selekcjaObrSymbPar;
            this.selekcjaObrWartPar = selekcjaObrWartPar;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }
        /// <summary>
        /// Used by DataRow2FKObrotySaldaSelekcjaDef, which then sets each field one at a time.
        /// </summary>
        public FKObrotySaldaSelekcjaDef()
        { }
    #endregion POLA_I_KONSTRUKTORY
    #region METODY_DOSTEPU_DO_BAZY_DANYCH
        /// <summary>
        /// Loads every row into a table named FKObrotySaldaSelekcjaDef in ds, then sets the five
        /// key columns as that table's PrimaryKey so Rows.Find can be used on it. The SELECT names
        /// columns such as okresO, while the key lookup asks for OkresO. This works because
        /// DataColumnCollection falls back to a case-insensitive match.
        /// </summary>
        public static System.Data.DataSet DajWszystko(System.Data.DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, operator, selekcjaSymbFun, selekcjaObrSaldaSymb, selekcjaObrSymbPar, selekcjaObrWartPar, oper, dataCzas from FKObrotySaldaSelekcjaDef", "FKObrotySaldaSelekcjaDef", ds);

            ds.Tables["FKObrotySaldaSelekcjaDef"].PrimaryKey = new System.Data.DataColumn[] { ds.Tables["FKObrotySaldaSelekcjaDef"].Columns["OkresO"], ds.Tables["FKObrotySaldaSelekcjaDef"].Columns["Operator"], ds.Tables["FKObrotySaldaSelekcjaDef"].Columns["SelekcjaObrSaldaSymb"], ds.Tables["FKObrotySaldaSelekcjaDef"].Columns["SelekcjaSymbFun"], ds.Tables["FKObrotySaldaSelekcjaDef"].Columns["SelekcjaObrSymbPar"] };

            return ds;
        }
        public static FKObrotySaldaSelekcjaDef DajObiekt(int? okresO, string operator_, string selekcjaSymbFun, string selekcjaObrSaldaSymb, string selekcjaObrSymbPar)
        {
            DataTable dt = baza.PolDajDT_DA("select okresO, operator, selekcjaSymbFun, selekcjaObrSaldaSymb, selekcjaObrSymbPar, selekcjaObrWartPar, oper, dataCzas from FKObrotySaldaSelekcjaDef where OkresO=@0 AND Operator=@1 AND SelekcjaObrSaldaSymb=@2 AND SelekcjaSymbFun=@3 AND SelekcjaObrSymbPar=@4", okresO ?? (object)DBNull.Value, DbType.Int16, okresO != null ? 2 : 1, operator_ ?? (object)DBNull.Value, DbType.AnsiString, null == operator_ ? 1 : operator_.Length, selekcjaObrSaldaSymb ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaObrSaldaSymb ? 1 : selekcjaObrSaldaSymb.Length, selekcjaSymbFun ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaSymbFun ? 1 : selekcjaSymbFun.Length, selekcjaObrSymbPar ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaObrSymbPar ? 1 : selekcjaObrSymbPar.Length);

            FKObrotySaldaSelekcjaDef x = null;

            if (dt.Rows.Count > 0)
                x = DataRow2FKObrotySaldaSelekcjaDef(dt.Rows[0]);

            return x;
        }
        /// <summary>
        /// Uses the same key parameters as DajObiekt, but counts the rows instead of loading them.
        /// It returns true when the count is 1 or more.
        /// </summary>
        public static bool CzyIstnieje(int? okresO, string operator_, string selekcjaSymbFun, string selekcjaObrSaldaSymb, string selekcjaObrSymbPar)
        {
            return (int)(baza.PolDajInt("select count(*) from FKObrotySaldaSelekcjaDef where OkresO=@0 AND Operator=@1 AND SelekcjaObrSaldaSymb=@2 AND SelekcjaSymbFun=@3 AND SelekcjaObrSymbPar=@4", okresO ?? (object)DBNull.Value, DbType.Int16, okresO != null ? 2 : 1, operator_ ?? (object)DBNull.Value, DbType.AnsiString, null == operator_ ? 1 : operator_.Length, selekcjaObrSaldaSymb ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaObrSaldaSymb ? 1 : selekcjaObrSaldaSymb.Length, selekcjaSymbFun ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaSymbFun ? 1 : selekcjaSymbFun.Length, selekcjaObrSymbPar ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaObrSymbPar ? 1 : selekcjaObrSymbPar.Length)) > 0;
        }
        public bool Dopisz()
        {
            baza.PolBezW("insert into FKObrotySaldaSelekcjaDef(OkresO, Operator, SelekcjaSymbFun, SelekcjaObrSaldaSymb, SelekcjaObrSymbPar, SelekcjaObrWartPar, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, GetDate())", okresO ?? (object)DBNull.Value, DbType.Int16, okresO != null ? 2 : 1, operator_ ?? (object)DBNull.Value, DbType.AnsiString, null == operator_ ? 1 : operator_.Length, selekcjaSymbFun ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaSymbFun ? 1 : selekcjaSymbFun.Length, selekcjaObrSaldaSymb ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaObrSaldaSymb ? 1 : selekcjaObrSaldaSymb.Length, selekcjaObrSymbPar ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaObrSymbPar ? 1 : selekcjaObrSymbPar.Length, selekcjaObrWartPar ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaObrWartPar ? 1 : selekcjaObrWartPar.Length, upr.Login, DbType.AnsiString, upr.Login.Length);

            return true;
        }
        public bool Modyfikuj()
        {
            baza.PolBezW("update FKObrotySaldaSelekcjaDef set OkresO=@0, Operator=@1, SelekcjaSymbFun=@2, SelekcjaObrSaldaSymb=@3, SelekcjaObrSymbPar=@4, SelekcjaObrWartPar=@5, Oper=@6, DataCzas=GetDate() where OkresO=@7 and Operator=@8 and SelekcjaObrSaldaSymb=@9 and SelekcjaSymbFun=@10 and SelekcjaObrSymbPar=@11", okresO ?? (object)DBNull.Value, DbType.Int16, okresO != null ? 2 : 1, operator_ ?? (object)DBNull.Value, DbType.AnsiString, null == operator_ ? 1 : operator_.Length, selekcjaSymbFun ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaSymbFun ? 1 : selekcjaSymbFun.Length, selekcjaObrSaldaSymb ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaObrSaldaSymb ? 1 : selekcjaObrSaldaSymb.Length, selekcjaObrSymbPar ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaObrSymbPar ? 1 : selekcjaObrSymbPar.Length, selekcjaObrWartPar ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaObrWartPar ? 1 : selekcjaObrWartPar.Length, upr.Login, DbType.AnsiString, upr.Login.Length, okresO ?? (object)DBNull.Value, DbType.Int16, okresO != null ? 2 : 1, operator_ ?? (object)DBNull.Value, DbType.AnsiString, null == operator_ ? 1 : operator_.Length, selekcjaObrSaldaSymb ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaObrSaldaSymb ? 1 : selekcjaObrSaldaSymb.Length, selekcjaSymbFun ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaSymbFun ? 1 : selekcjaSymbFun.Length, selekcjaObrSymbPar ?? (object)DBNull.Value, DbType.AnsiString, null == selekcjaObrSymbPar ? 1 : selekcjaObrSymbPar.Length);

            return true;
        }
        /// <summary>
        /// Stamps the row through Modyfikuj and then deletes it, both inside the transaction from
        /// OtworzTransakcje. The commit with ZamknijTransakcje(true), or the rollback with false,
        /// and the close of the connection happen only when OtworzTransakcje returned true. Any
        /// exception is rethrown after the rollback.
        /// </summary>
        public bool Usun()
        {
            baza.OtworzPolaczenie();
            bool transakcja = baza.OtworzTransakcje();
            // These two assignments change only the object in memory. Modyfikuj stores upr.Login
            // and GetDate() whatever these fields hold.
            this.oper = upr.Login;
            this.dataCzas = DateTime.Now;
            try
            {
                // The update runs before the delete in the same transaction, so the row carries
                // the current login and time when it is removed. If the delete fails, the rollback
                // also undoes this update.
                this.Modyfikuj();
                baza.PolBezW("delete from FKObrotySaldaSelekcjaDef where OkresO=@0 and Operator=@1 and SelekcjaObrSaldaSymb=@2 and SelekcjaSymbFun=@3 and SelekcjaObrSymbPar=@4 ", this.okresO ?? (object)DBNull.Value, DbType.Int16, this.okresO != null ? 2 : 1, this.operator_ ?? (object)DBNull.Value, DbType.AnsiString, null == this.operator_ ? 1 : this.operator_.Length, this.selekcjaObrSaldaSymb ?? (object)DBNull.Value, DbType.AnsiString, null == this.selekcjaObrSaldaSymb ? 1 : this.selekcjaObrSaldaSymb.Length, this.selekcjaSymbFun ?? (object)DBNull.Value, DbType.AnsiString, null == this.selekcjaSymbFun ? 1 : this.selekcjaSymbFun.Length, this.selekcjaObrSymbPar ?? (object)DBNull.Value, DbType.AnsiString, null == this.selekcjaObrSymbPar ? 1 : this.selekcjaObrSymbPar.Length);

                if (transakcja)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception e)
            {
                if (transakcja)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw e;
            }

            return true;
        }

        /// <summary>
        /// Each field is read in its own try block, so a bad value, such as a non-numeric OkresO or
        /// a missing column, leaves only that field at null and the rest still fill. A database
        /// NULL also gives null. Values go through ToString before parsing: an OkresO cell of 15
        /// becomes "15", then 15. DateTime.Parse uses the current culture.
        /// </summary>
        public static FKObrotySaldaSelekcjaDef DataRow2FKObrotySaldaSelekcjaDef(System.Data.DataRow dr)
        {
            try
            {
                FKObrotySaldaSelekcjaDef x = new FKObrotySaldaSelekcjaDef();
                try { x.okresO = dr.IsNull("OkresO") ? (int?)null : (int?)int.Parse(dr["OkresO"].ToString()); }
                catch { }
                try { x.operator_ = dr.IsNull("Operator") ? (string)null : dr["Operator"].ToString(); }
                catch { }
                try { x.selekcjaSymbFun = dr.IsNull("SelekcjaSymbFun") ? (string)null : dr["SelekcjaSymbFun"].ToString(); }
                catch { }
                try { x.selekcjaObrSaldaSymb = dr.IsNull("SelekcjaObrSaldaSymb") ? (string)null : dr["SelekcjaObrSaldaSymb"].ToString(); }
                catch { }
                try { x.selekcjaObrSymbPar = dr.IsNull("SelekcjaObrSymbPar") ? (string)null : dr["SelekcjaObrSymbPar"].ToString(); }
                catch { }
                try { x.selekcjaObrWartPar = dr.IsNull("SelekcjaObrWartPar") ? (string)null : dr["SelekcjaObrWartPar"].ToString(); }
                catch { }
                try { x.oper = dr.IsNull("Oper") ? (string)null : dr["Oper"].ToString(); }
                catch { }
                try { x.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : (DateTime?)DateTime.Parse(dr["DataCzas"].ToString()); }
                catch { }
                // The outer catch is reached only if creating the object fails, and then the
                // method returns null instead of throwing.
                return x;
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// Scans rows from index 0 and stops at the first row whose five key columns, compared as
        /// strings, all equal x's values. It returns that index, or -1 when x is null or nothing
        /// matches. Example: three rows with a match at the second gives 1, and no match ends the
        /// loop at 3, giving -1. A null okresO becomes "", which matches a DBNull cell. The four
        /// string key fields must not be null, or the ToString calls on them throw.
        /// </summary>
        public static int SzukajPozWDT(FKObrotySaldaSelekcjaDef x, System.Data.DataTable dt)
        {
            if (x != null)
            {
                int poz;
                for (poz = 0; poz < dt.Rows.Count && (dt.Rows[poz]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[poz]["Operator"].ToString() != x.operator_.ToString() || dt.Rows[poz]["SelekcjaObrSaldaSymb"].ToString() != x.selekcjaObrSaldaSymb.ToString() || dt.Rows[poz]["SelekcjaSymbFun"].ToString() != x.selekcjaSymbFun.ToString() || dt.Rows[poz]["SelekcjaObrSymbPar"].ToString() != x.selekcjaObrSymbPar.ToString()); poz++) ;
                if (poz != dt.Rows.Count) return poz;
                else return -1;
            }
            return -1;
        }

        /// <summary>
        /// Returns the first row whose value in nazwaKolumny, as a string, equals wartKolumny,
        /// converted to an object. An empty table or no match gives null. An unknown column name
        /// throws inside the try and also gives null.
        /// </summary>
        public static FKObrotySaldaSelekcjaDef SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, System.Data.DataTable dt)
        {
            try
            {
                int i;

                for (i = 0; i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny; i++) ;

                if (i == dt.Rows.Count) return null;

                return DataRow2FKObrotySaldaSelekcjaDef(dt.Rows[i]);
            }
            catch { return null; }
        }

    #region Interfejs_IKlasaDostepuDoBazy
        /// <summary>
        /// These four interface members return fixed values (null, false and empty strings) and
        /// read no data, so callers using the interface get nothing from this class.
        /// </summary>
        public Infra.Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz)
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
    #endregion
    #region WŁASNE_METODY_SPECYFICZNE_DLA_MIASTO
        /// <summary>
        /// Same as the parameterless overload but limited to one OkresO, which is sent here as
        /// Int32 with size 4, not Int16. It sets the same five-column PrimaryKey.
        /// </summary>
        public static DataSet DajWszystko(int okres, System.Data.DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, operator, selekcjaSymbFun, selekcjaObrSaldaSymb, selekcjaObrSymbPar, selekcjaObrWartPar, oper, dataCzas from FKObrotySaldaSelekcjaDef where OkresO=@0", "FKObrotySaldaSelekcjaDef", ds, okres, DbType.Int32, 4);

            ds.Tables["FKObrotySaldaSelekcjaDef"].PrimaryKey = new DataColumn[] { ds.Tables["FKObrotySaldaSelekcjaDef"].Columns["OkresO"], ds.Tables["FKObrotySaldaSelekcjaDef"].Columns["Operator"], ds.Tables["FKObrotySaldaSelekcjaDef"].Columns["SelekcjaObrSaldaSymb"], ds.Tables["FKObrotySaldaSelekcjaDef"].Columns["SelekcjaSymbFun"], ds.Tables["FKObrotySaldaSelekcjaDef"].Columns["SelekcjaObrSymbPar"] };
            return ds;
        }

        public static void DajWszystkoOkresOGrupaBezSymbOperMod(int okresO, string funkcjaGrupa, string symbFunWykluczony, DataSet ds)
        {
            string zapytanie = "SELECT\tDef.OkresO, Def.Operator, Def.SelekcjaSymbFun, Def.SelekcjaObrSaldaSymb, Def.SelekcjaObrSymbPar, Def.SelekcjaObrWartPar, Def.Oper, Def.DataCzas, Par.WDomNzPar FKWartDomyslneParWDomNzPar\r\nFROM\tFKObrotySaldaSelekcjaDef Def\r\nINNER JOIN\tFKWartDomyslneFun Fun\r\n\tON\tDef.OkresO = Fun.OkresO\r\n\tAND\tDef.SelekcjaSymbFun = Fun.WDomSymbFun\r\nLEFT OUTER JOIN\tFKWartDomyslnePar Par\r\n\tON\tDef.OkresO = Par.OkresO\r\n\tAND\tDef.SelekcjaSymbFun = Par.WDomSymbFun\r\n\tAND\tDef.SelekcjaObrSymbPar = Par.WDomSymbPar\r\n\tAND\tPar.WDomOperator = ''\r\nWHERE\tDef.OkresO = @0\r\n    AND Def.Operator = @1\r\n\tAND\tFun.WDomGrupa = @2\r\n    AND Fun.WDomSymbFun <> @3\r\nORDER BY\tDef.SelekcjaSymbFun, CASE WHEN RIGHT(LEFT(SelekcjaObrSymbPar, 3), 1) IN ('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') THEN CAST(LEFT(SelekcjaObrSymbPar, 3) AS INT) ELSE CAST(LEFT(SelekcjaObrSymbPar, 2) AS INT) END";

            baza.PolDajDS_DA(zapytanie, "FKObrotySaldaSelekcjaDef", ds, okresO, DbType.Int32, 4, upr.Login, DbType.AnsiString, upr.Login.Length, funkcjaGrupa, DbType.AnsiString, funkcjaGrupa.Length, symbFunWykluczony, DbType.AnsiString, symbFunWykluczony.Length);
        }

        /// <summary>
        /// The same query as DajWszystkoOkresOGrupaBezSymbOperMod without the Operator filter, so
        /// definitions of every operator are returned. Null funkcjaGrupa or symbFunWykluczony
        /// throws on .Length.
        /// </summary>
        public static void DajWszystkoOkresOGrupaBezSymbMod(int okresO, string funkcjaGrupa, string symbFunWykluczony, DataSet ds)
        {
            string zapytanie = "SELECT\tDef.OkresO, Def.Operator, Def.SelekcjaSymbFun, Def.SelekcjaObrSaldaSymb, Def.SelekcjaObrSymbPar, Def.SelekcjaObrWartPar, Def.Oper, Def.DataCzas, Par.WDomNzPar FKWartDomyslneParWDomNzPar\r\nFROM\tFKObrotySaldaSelekcjaDef Def\r\nINNER JOIN\tFKWartDomyslneFun Fun\r\n\tON\tDef.OkresO = Fun.OkresO\r\n\tAND\tDef.SelekcjaSymbFun = Fun.WDomSymbFun\r\nLEFT OUTER JOIN\tFKWartDomyslnePar Par\r\n\tON\tDef.OkresO = Par.OkresO\r\n\tAND\tDef.SelekcjaSymbFun = Par.WDomSymbFun\r\n\tAND\tDef.SelekcjaObrSymbPar = Par.WDomSymbPar\r\n\tAND\tPar.WDomOperator = ''\r\nWHERE\tDef.OkresO = @0\r\n\tAND\tFun.WDomGrupa = @1\r\n    AND Fun.WDomSymbFun <> @2\r\nORDER BY\tDef.SelekcjaSymbFun, CASE WHEN RIGHT(LEFT(SelekcjaObrSymbPar, 3), 1) IN ('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') THEN CAST(LEFT(SelekcjaObrSymbPar, 3) AS INT) ELSE CAST(LEFT(SelekcjaObrSymbPar, 2) AS INT) END";

            baza.PolDajDS_DA(zapytanie, "FKObrotySaldaSelekcjaDef", ds, okresO, DbType.Int32, 4, funkcjaGrupa, DbType.AnsiString, funkcjaGrupa.Length, symbFunWykluczony, DbType.AnsiString, symbFunWykluczony.Length);
        }

        /// <summary>
        /// A null operator becomes an empty string, which matches rows stored with an empty
        /// Operator. With no join to FKWartDomyslneFun, definitions are returned even when their
        /// function has no entry there. The ordering and the FKWartDomyslneParWDomNzPar column are
        /// the same as in the grouped queries.
        /// </summary>
        public static void DajWszystkoDlaWykazu(int okresO, string funkcja, string symbolWyk, string operator_, DataSet ds)
        {
            if (operator_ == null) operator_ = string.Empty;
            string zapytanie = "SELECT\tDef.OkresO, Def.Operator, Def.SelekcjaSymbFun, Def.SelekcjaObrSaldaSymb, Def.SelekcjaObrSymbPar, Def.SelekcjaObrWartPar, Def.Oper, Def.DataCzas, Par.WDomNzPar FKWartDomyslneParWDomNzPar\r\nFROM\tFKObrotySaldaSelekcjaDef Def\r\nLEFT OUTER JOIN\tFKWartDomyslnePar Par\r\n\tON\tDef.OkresO = Par.OkresO\r\n\tAND\tDef.SelekcjaSymbFun = Par.WDomSymbFun\r\n\tAND\tDef.SelekcjaObrSymbPar = Par.WDomSymbPar\r\n\tAND\tPar.WDomOperator = ''\r\nWHERE\tDef.OkresO = @0\r\n\tAND\tDef.SelekcjaSymbFun = @1\r\n    AND Def.SelekcjaObrSaldaSymb = @2\r\n    AND Def.Operator = @3\r\nORDER BY\tDef.SelekcjaSymbFun, CASE WHEN RIGHT(LEFT(SelekcjaObrSymbPar, 3), 1) IN ('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') THEN CAST(LEFT(SelekcjaObrSymbPar, 3) AS INT) ELSE CAST(LEFT(SelekcjaObrSymbPar, 2) AS INT) END";

            baza.PolDajDS_DA(zapytanie, "FKObrotySaldaSelekcjaDef", ds, okresO, DbType.Int32, 4, funkcja, DbType.AnsiString, funkcja.Length, symbolWyk, DbType.AnsiString, symbolWyk.Length, operator_, DbType.AnsiString, operator_.Length);
        }

        public static void KopiujDefinicje(int okresOZrodlo, string operatorZrodlo, string symbFunkcjiZrodlo, string symbolZrodlo, int okresOCel, string operatorCel, string symbFunkcjiCel, string symbCel)
        {
            if (operatorZrodlo == null) operatorZrodlo = string.Empty;
            if (operatorCel == null) operatorCel = string.Empty;
            string zapytanie = "INSERT\tINTO FKObrotySaldaSelekcjaDef (OkresO, Operator, SelekcjaSymbFun, SelekcjaObrSaldaSymb, SelekcjaObrSymbPar, SelekcjaObrWartPar, Oper, DataCzas)\r\nSELECT\t@4, @5, @6, @7, SelekcjaObrSymbPar, SelekcjaObrWartPar, @8, GETDATE()\r\nFROM\tFKObrotySaldaSelekcjaDef\r\nWHERE\tOkresO = @0\r\n    AND Operator = @1\r\n    AND SelekcjaSymbFun = @2\r\n\tAND\tSelekcjaObrSaldaSymb = @3";

            baza.PolBezW(zapytanie, okresOZrodlo, DbType.Int32, 4, operatorZrodlo, DbType.AnsiString, operatorZrodlo.Length, symbFunkcjiZrodlo, DbType.AnsiString, symbFunkcjiZrodlo.Length, symbolZrodlo, DbType.AnsiString, symbolZrodlo.Length, okresOCel, DbType.Int32, 4, operatorCel, DbType.AnsiString, operatorCel.Length, symbFunkcjiCel, DbType.AnsiString, symbFunkcjiCel.Length, symbCel, DbType.AnsiString, symbCel.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
        }

        /// <summary>
        /// Removes every parameter row of one set in a single DELETE. Unlike Usun, it does not
        /// stamp Oper and DataCzas first and opens no transaction of its own. A null operator
        /// becomes an empty string, and symbFunkcji and symb must not be null.
        /// </summary>
        public static void UsunWszystkoDlaWykazu(int okresO, string operator_, string symbFunkcji, string symb)
        {
            if (operator_ == null) operator_ = string.Empty;
            string zapytanie = "DELETE\tFROM FKObrotySaldaSelekcjaDef\r\nWHERE\tOkresO = @0\r\n    AND Operator = @1\r\n    AND SelekcjaSymbFun = @2\r\n\tAND\tSelekcjaObrSaldaSymb = @3";

            baza.PolBezW(zapytanie, okresO, DbType.Int32, 4, operator_, DbType.AnsiString, operator_.Length, symbFunkcji, DbType.AnsiString, symbFunkcji.Length, symb, DbType.AnsiString, symb.Length);
        }
    #endregion
    }
}
