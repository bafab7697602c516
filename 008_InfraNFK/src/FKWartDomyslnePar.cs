/*
 * Maps rows of the FKWartDomyslnePar table to objects and back, using the static database access
 * object and the permissions object, which must both be set before any data method runs. A record
 * is keyed by the period, function symbol, operator and parameter symbol. Static methods load
 * whole tables into a DataSet or fetch single objects. Instance methods insert, update or delete
 * the record that the current field values identify. Writes stamp the current login and the server
 * time. The filtered loaders can merge the current login's own rows with rows stored under an
 * empty operator, so that the login's rows override them.
 */
namespace Infra.NFK
{
    using System;
    using System.Data;
    using Infra.Bazy;
    using Infra.Formy;
    using Infra.Standardy;

    [InitDb]
    [InitUpr]
    public class FKWartDomyslnePar : IKlasaDziedzinowa, ICloneable
    {
        /// <summary>
        /// The first of the four key fields: period, function symbol, operator and parameter symbol
        /// together locate one row in every query and write.
        /// </summary>
        public Int32? okresO;
        public String wDomSymbFun;
        public String wDomOperator;
        public String wDomSymbPar;
        public String wDomWartPar;
        public String wDomNzPar;
        public String wDomOpisPar;
        /// <summary>
        /// Filled only when reading; Dopisz and Modyfikuj write upr.Login and GetDate() instead of
        /// the values held in oper and dataCzas.
        /// </summary>
        public String oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by every instance and static method; any call made before SetBaza fails on a null
        /// reference.
        /// </summary>
        private static Infra.Bazy.DostepBd baza;
        /// <summary>
        /// Supplies the Login that writes record as the operator and that the "Oper" loaders filter
        /// by; set it with SetUprawnienia before those calls.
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

        public FKWartDomyslnePar(Int32? okresO, String wDomSymbFun, String wDomOperator, String wDomSymbPar, String wDomWartPar, String wDomNzPar, String wDomOpisPar, String oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.wDomSymbFun = wDomSymbFun;
            this.wDomOperator = wDomOperator;
            this.wDomSymbPar = wDomSymbPar;
            this.wDomWartPar = wDomWartPar;
            this.wDomNzPar = wDomNzPar;
            this.wDomOpisPar = wDomOpisPar;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Leaves every field null; DataRow2FKWartDomyslnePar then fills the fields one by one.
        /// </summary>
        public FKWartDomyslnePar()
        {
        }

        /// <summary>
        /// Fills or refreshes the table named FKWartDomyslnePar in ds with every row, then gives it
        /// the four-column key so that Rows.Find and merges can match rows by that key.
        /// </summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select "
                + "okresO, wDomSymbFun, wDomOperator, wDomSymbPar, wDomWartPar, wDomNzPar, wDomOpisPar, oper, dataCzas"
                + " from "
                + "FKWartDomyslnePar"
                + ""
                , "FKWartDomyslnePar", ds);
            // The capitalised column names still resolve because DataColumnCollection lookups
            // ignore case when the name is unambiguous.
            ds.Tables["FKWartDomyslnePar"].PrimaryKey = new DataColumn[] { ds.Tables["FKWartDomyslnePar"].Columns["OkresO"], ds.Tables["FKWartDomyslnePar"].Columns["WDomSymbFun"], ds.Tables["FKWartDomyslnePar"].Columns["WDomOperator"], ds.Tables["FKWartDomyslnePar"].Columns["WDomSymbPar"] };
            return ds;
        }

        /// <summary>
        /// Returns the single row matching the full key, or null when no row matches.
        /// </summary>
        public static FKWartDomyslnePar DajObiekt(Int32? okresO, String wDomSymbFun, String wDomOperator, String wDomSymbPar)
        {
            Infra.Bazy.DostepBd baza1 = baza;
            string sqlcmd = "select " +
                "okresO, wDomSymbFun, wDomOperator, wDomSymbPar, wDomWartPar, wDomNzPar, wDomOpisPar, oper, dataCzas" +
                " from " +
                        "FKWartDomyslnePar" +
                " where " +
                        "OkresO=@0 AND WDomSymbFun=@1 AND WDomOperator=@2 AND WDomSymbPar=@3"
                ;
            // Each parameter is a triple of value, DbType and size: a null value becomes DBNull
            // with size 1, the Int16 period has size 2, and a string uses its length, so "ABC"
            // gives size 3.
            object[] par = new object[] { okresO ?? (object) DBNull.Value, System.Data.DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, wDomOperator ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomOperator == null ? 1 : wDomOperator.Length, wDomSymbPar ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomSymbPar == null ? 1 : wDomSymbPar.Length };
            DataTable dt = baza1.PolDajDT_DA(sqlcmd, par);
            FKWartDomyslnePar obiekt = null;
            if (dt.Rows.Count > 0)
            {
                obiekt = DataRow2FKWartDomyslnePar(dt.Rows[0]);
            }

            return obiekt;
        }

        /// <summary>
        /// Counts the rows that match the full key, so any count above zero means the record
        /// exists.
        /// </summary>
        public static bool CzyIstnieje(Int32? okresO, String wDomSymbFun, String wDomOperator, String wDomSymbPar)
        {
            Infra.Bazy.DostepBd baza1 = baza;
            string sqlcmd = "select count(*) from FKWartDomyslnePar where OkresO=@0 AND WDomSymbFun=@1 AND WDomOperator=@2 AND WDomSymbPar=@3";
            object[] par = new object[] { okresO ?? (object) DBNull.Value, System.Data.DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, wDomOperator ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomOperator == null ? 1 : wDomOperator.Length, wDomSymbPar ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomSymbPar == null ? 1 : wDomSymbPar.Length };
            return (baza1.PolDajInt(sqlcmd, par) > 0);
        }

        /// <summary>
        /// Inserts the current fields as a new row; DataCzas comes from the server's GetDate(), and
        /// Oper comes from the login, not from the oper field.
        /// </summary>
        public bool Dopisz()
        {
        Infra.Bazy.DostepBd baza1 = baza;
            string sqlcmd = "insert into " +
                        "FKWartDomyslnePar(" +
                                "OkresO, WDomSymbFun, WDomOperator, WDomSymbPar, WDomWartPar, WDomNzPar, WDomOpisPar, Oper, DataCzas" +
                        ") values (" +
                                "@0, @1, @2, @3, @4, @5, @6, @7, GetDate())"
                ;
                // Eight triples for @0 to @7; the eighth carries upr.Login, which must not be null
                // because its Length is read.
                object[] par = new object[] { okresO ?? (object) DBNull.Value, System.Data.DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, wDomOperator ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomOperator == null ? 1 : wDomOperator.Length, wDomSymbPar ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomSymbPar == null ? 1 : wDomSymbPar.Length, wDomWartPar ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomWartPar == null ? 1 : wDomWartPar.Length, wDomNzPar ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomNzPar == null ? 1 : wDomNzPar.Length, wDomOpisPar ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomOpisPar == null ? 1 : wDomOpisPar.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length };
                baza1.PolBezW(sqlcmd, par);
            return true;
        }

        /// <summary>
        /// Rewrites the row found by the object's own key. The SET and WHERE clauses take the same
        /// four key values, so this method cannot move a record to a new key; only the value, name,
        /// description, operator and time change.
        /// </summary>
        public bool Modyfikuj()
        {
        Infra.Bazy.DostepBd baza1 = baza;
            string sqlcmd = "update " +
                        "FKWartDomyslnePar" +
                " set " +
                        "OkresO=@0, WDomSymbFun=@1, WDomOperator=@2, WDomSymbPar=@3, WDomWartPar=@4, WDomNzPar=@5, WDomOpisPar=@6, Oper=@7, DataCzas=GetDate()" +
                " where " +
                        "OkresO=@8 and WDomSymbFun=@9 and WDomOperator=@10 and WDomSymbPar=@11 "
                ;
                // Twelve triples: @0 to @7 match the insert, and @8 to @11 repeat the key for the
                // WHERE clause.
                object[] par = new object[] { okresO ?? (object) DBNull.Value, System.Data.DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, wDomOperator ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomOperator == null ? 1 : wDomOperator.Length, wDomSymbPar ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomSymbPar == null ? 1 : wDomSymbPar.Length, wDomWartPar ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomWartPar == null ? 1 : wDomWartPar.Length, wDomNzPar ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomNzPar == null ? 1 : wDomNzPar.Length, wDomOpisPar ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomOpisPar == null ? 1 : wDomOpisPar.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, okresO ?? (object) DBNull.Value, System.Data.DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, wDomOperator ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomOperator == null ? 1 : wDomOperator.Length, wDomSymbPar ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomSymbPar == null ? 1 : wDomSymbPar.Length };
                baza1.PolBezW(sqlcmd, par);
            return true;
        }

        /// <summary>
        /// Deletes the record inside a transaction. It first runs Modyfikuj, so the row carries the
        /// current login and server time just before the DELETE.
        /// </summary>
        public bool Usun()
        {
            baza.OtworzPolaczenie();
            // True only if this call started the transaction; if a caller already holds one,
            // commit, rollback and closing are left to that caller.
            bool otwarlemTrans = baza.OtworzTransakcje();
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                // Modyfikuj takes Oper from upr.Login and the time from GetDate(), so the two
                // assignments above change only this object's fields.
                this.Modyfikuj();
                Infra.Bazy.DostepBd baza1 = baza;
                string sqlcmd = "delete from "
                        + "FKWartDomyslnePar "
                        + "where "
                        + "OkresO=@0 and WDomSymbFun=@1 and WDomOperator=@2 and WDomSymbPar=@3 ";
                object[] par = new object[] { okresO ?? (object) DBNull.Value, System.Data.DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, wDomOperator ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomOperator == null ? 1 : wDomOperator.Length, wDomSymbPar ?? (object) DBNull.Value, System.Data.DbType.AnsiString, wDomSymbPar == null ? 1 : wDomSymbPar.Length };
                baza1.PolBezW(sqlcmd, par);
                if (otwarlemTrans)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception e)
            {
                // Rolls back only a transaction this method opened, then rethrows so the caller
                // sees the failure.
                if (otwarlemTrans)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }

                throw e;
            }

            return true;
        }

        /// <summary>
        /// Builds an object from a row. Each column is read in its own try block, so a missing or
        /// unparsable column leaves that one field null while the rest are still read.
        /// </summary>
        public static FKWartDomyslnePar DataRow2FKWartDomyslnePar(DataRow dr)
        {
            try
            {
                FKWartDomyslnePar obiekt = new FKWartDomyslnePar();
                
                try
                {obiekt.okresO = dr.IsNull("OkresO") ? (Int32?) null : Int32.Parse(dr["OkresO"].ToString());
                } catch {}
                try
                {obiekt.wDomSymbFun = dr.IsNull("WDomSymbFun") ? null : dr["WDomSymbFun"].ToString();
                } catch {}
                try
                {obiekt.wDomOperator = dr.IsNull("WDomOperator") ? null : dr["WDomOperator"].ToString();
                } catch {}
                try
                {obiekt.wDomSymbPar = dr.IsNull("WDomSymbPar") ? null : dr["WDomSymbPar"].ToString();
                } catch {}
                try
                {obiekt.wDomWartPar = dr.IsNull("WDomWartPar") ? null : dr["WDomWartPar"].ToString();
                } catch {}
                try
                {obiekt.wDomNzPar = dr.IsNull("WDomNzPar") ? null : dr["WDomNzPar"].ToString();
                } catch {}
                try
                {obiekt.wDomOpisPar = dr.IsNull("WDomOpisPar") ? null : dr["WDomOpisPar"].ToString();
                } catch {}
                try
                {obiekt.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
                } catch {}
                // DateTime.Parse reads the text that the column's value produces under the current
                // culture.
                try
                {obiekt.dataCzas = dr.IsNull("DataCzas") ? (DateTime?) null : DateTime.Parse(dr["DataCzas"].ToString());
                } catch {}
                return obiekt;
            }
            catch
            {
                return null;
            }
        }
                
        /// <summary>
        /// Returns the index of the first row whose four key columns match x when both are compared
        /// as strings, or -1 when none match or x is null.
        /// </summary>
        public static int SzukajPozWDT(FKWartDomyslnePar x, DataTable dt)
        {
            if (x != null)
            {
                int i;
                // The loop has an empty body: it stops at the first row where all four comparisons
                // are equal. A null okresO turns into "", which is also the text of a DBNull cell,
                // so a null key part matches a DB null.
                for (i = 0; i < dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[i]["WDomSymbFun"].ToString() != x.wDomSymbFun.ToString() || dt.Rows[i]["WDomOperator"].ToString() != x.wDomOperator.ToString() || dt.Rows[i]["WDomSymbPar"].ToString() != x.wDomSymbPar.ToString()); i++);
                if (i != dt.Rows.Count)
                {
                    return i;
                }

                return -1;
            }

            return -1;
        }

        /// <summary>
        /// Linear search by the text of one column; returns the first matching row as an object, or
        /// null when nothing matches or the lookup throws, for example on an unknown column name.
        /// </summary>
        public static FKWartDomyslnePar SzukajPozWDTPoKolumnie(String nazwaKolumny, String wartKolumny, DataTable dt)
        {
            try
            {
                int i;
                for (i = 0; i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny; i++);
                if (i == dt.Rows.Count)
                {
                    return null;
                }
                else
                {
                    return DataRow2FKWartDomyslnePar(dt.Rows[i]);
                }
            }
            catch
            {
                return null;
            }
        }

        #region Interfejs IKlasaDziedzinowa

        /// <summary>
        /// Always returns null, whatever key is given.
        /// </summary>
        public IKlasaDziedzinowa I_PobierzObiekt(String klucz)
        {
            return null;
        }

        /// <summary>
        /// Always returns false, whatever key is given.
        /// </summary>
        public bool I_SprawdzPoprawnosc(String klucz)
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
        #endregion Interfejs IKlasaDziedzinowa

        /// <summary>
        /// Same as DajWszystko but limited to one period; here the period is sent as Int32 with
        /// size 4.
        /// </summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select "
                + "okresO, wDomSymbFun, wDomOperator, wDomSymbPar, wDomWartPar, wDomNzPar, wDomOpisPar, oper, dataCzas"
                + " from "
                + "FKWartDomyslnePar" +
                " where " + "OkresO=@0"
                + "", "FKWartDomyslnePar", ds, new object[] { okresO, System.Data.DbType.Int32, 4 });
            ds.Tables["FKWartDomyslnePar"].PrimaryKey = new DataColumn[] { ds.Tables["FKWartDomyslnePar"].Columns["OkresO"], ds.Tables["FKWartDomyslnePar"].Columns["WDomSymbFun"], ds.Tables["FKWartDomyslnePar"].Columns["WDomOperator"], ds.Tables["FKWartDomyslnePar"].Columns["WDomSymbPar"] };
            return ds;
        }

        /// <summary>
        /// Fills ds with the parameters of every function in group wDomGrupa for the period, as
        /// seen by the current login. The first SELECT takes the login's own rows. The second takes
        /// rows with an empty operator only where no row exists for the login with the same period,
        /// function and parameter symbol. For each parameter the login's row replaces the shared
        /// one.
        /// </summary>
        public static void DajWszystkoOkresOGrupaOper(int okresO, string wDomGrupa, DataSet ds)
        {
            // The sort key is the parameter symbol's leading number: if the third character is a
            // digit, the first three characters are used, otherwise the first two. "105x" sorts as
            // 105 and "12A" as 12. Symbols must start with at least two digits, or the CAST fails.
            string sql = @"SELECT	OkresO, WDomSymbFun, WDomOperator, WDomSymbPar, WDomWartPar, WDomNzPar, WDomOpisPar, Oper, DataCzas
FROM
(
	SELECT	Par.OkresO, Par.WDomSymbFun, Par.WDomOperator, Par.WDomSymbPar, Par.WDomWartPar, Par.WDomNzPar, Par.wDomOpisPar, Par.Oper, Par.DataCzas
	FROM	FKWartDomyslnePar Par
	INNER JOIN	FKWartDomyslneFun Fun
		ON	Par.OkresO = Fun.OkresO
		AND	Par.WDomSymbFun = Fun.WDomSymbFun
	WHERE	Par.OkresO = @0
		AND	Fun.WDomGrupa = @1
		AND	Par.WDomOperator = @2
	UNION
	SELECT	Par.OkresO, Par.WDomSymbFun, Par.WDomOperator, Par.WDomSymbPar, Par.WDomWartPar, Par.WDomNzPar, Par.wDomOpisPar, Par.Oper, Par.DataCzas
	FROM	FKWartDomyslnePar Par
	INNER JOIN	FKWartDomyslneFun Fun
		ON	Par.OkresO = Fun.OkresO
		AND	Par.WDomSymbFun = Fun.WDomSymbFun
	WHERE	Par.OkresO = @0
		AND	Fun.WDomGrupa = @1
		AND	Par.WDomOperator = ''
        AND (SELECT COUNT(*)
             FROM   FKWartDomyslnePar ParWew
             WHERE  ParWew.OkresO = Par.OkresO
                AND ParWew.WDomSymbFun = Par.WDomSymbFun
                AND ParWew.WDomSymbPar = Par.WDomSymbPar
                AND ParWew.WDomOperator = @2) = 0
) Parametry
ORDER BY	WDomSymbFun, CASE WHEN RIGHT(LEFT(WDomSymbPar, 3), 1) IN ('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') THEN CAST(LEFT(WDomSymbPar, 3) AS INT) ELSE CAST(LEFT(WDomSymbPar, 2) AS INT) END";
            // @2 is the current login, so upr must be set; wDomGrupa must not be null because its
            // Length is read.
            baza.PolDajDS_DA(sql, "FKWartDomyslnePar", ds, new object[] { okresO, System.Data.DbType.Int16, 2, wDomGrupa, System.Data.DbType.AnsiString, wDomGrupa.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length });
        }
        
        /// <summary>
        /// Like DajWszystkoOkresOGrupaOper, but it returns only the rows with an empty operator for
        /// the group and ignores the login.
        /// </summary>
        public static void DajWszystkoOkresOGrupa(int okresO, string wDomGrupa, DataSet ds)
        {
            string sql = @"SELECT	Par.OkresO, Par.WDomSymbFun, Par.WDomOperator, Par.WDomSymbPar, Par.WDomWartPar, Par.WDomNzPar, Par.wDomOpisPar, Par.Oper, Par.DataCzas
FROM	FKWartDomyslnePar Par
INNER JOIN	FKWartDomyslneFun Fun
	ON	Par.OkresO = Fun.OkresO
	AND	Par.WDomSymbFun = Fun.WDomSymbFun
WHERE	Par.OkresO = @0
	AND	Fun.WDomGrupa = @1
	AND	Par.WDomOperator = ''
ORDER BY	Par.WDomSymbFun, CASE WHEN RIGHT(LEFT(Par.WDomSymbPar, 3), 1) IN ('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') THEN CAST(LEFT(WDomSymbPar, 3) AS INT) ELSE CAST(LEFT(Par.WDomSymbPar, 2) AS INT) END";
            baza.PolDajDS_DA(sql, "FKWartDomyslnePar", ds, new object[] { okresO, System.Data.DbType.Int16, 2, wDomGrupa, System.Data.DbType.AnsiString, wDomGrupa.Length });
        }

        /// <summary>
        /// Works like the group variant, but for one function symbol and with no join: the login's
        /// own rows, plus rows with an empty operator for parameters the login has no row for.
        /// </summary>
        public static void DajWszystkoOkresOFunkcjaOper(int okresO, string funkcja, DataSet ds)
        {
            string sql = @"SELECT	OkresO, WDomSymbFun, WDomOperator, WDomSymbPar, WDomWartPar, WDomNzPar, WDomOpisPar, Oper, DataCzas
FROM
(
	SELECT	Par.OkresO, Par.WDomSymbFun, Par.WDomOperator, Par.WDomSymbPar, Par.WDomWartPar, Par.WDomNzPar, Par.wDomOpisPar, Par.Oper, Par.DataCzas
	FROM	FKWartDomyslnePar Par
	WHERE	Par.OkresO = @0
		AND	Par.WDomSymbFun = @1
		AND	Par.WDomOperator = @2
	UNION
	SELECT	Par.OkresO, Par.WDomSymbFun, Par.WDomOperator, Par.WDomSymbPar, Par.WDomWartPar, Par.WDomNzPar, Par.wDomOpisPar, Par.Oper, Par.DataCzas
	FROM	FKWartDomyslnePar Par
	WHERE	Par.OkresO = @0
		AND	Par.WDomSymbFun = @1
		AND	Par.WDomOperator = ''
        AND (SELECT COUNT(*)
             FROM   FKWartDomyslnePar ParWew
             WHERE  ParWew.OkresO = Par.OkresO
                AND ParWew.WDomSymbFun = Par.WDomSymbFun
                AND ParWew.WDomSymbPar = Par.WDomSymbPar
                AND ParWew.WDomOperator = @2) = 0
) Parametry
ORDER BY	WDomSymbFun, CASE WHEN RIGHT(LEFT(WDomSymbPar, 3), 1) IN ('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') THEN CAST(LEFT(WDomSymbPar, 3) AS INT) ELSE CAST(LEFT(WDomSymbPar, 2) AS INT) END";
            // funkcja and upr.Login must not be null, because their lengths become the parameter
            // sizes.
            baza.PolDajDS_DA(sql, "FKWartDomyslnePar", ds, new object[] { okresO, System.Data.DbType.Int16, 2, funkcja, System.Data.DbType.AnsiString, funkcja.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length });
        }

        /// <summary>
        /// Returns only the rows with an empty operator for one function and period, in the same
        /// numeric order of parameter symbols.
        /// </summary>
        public static void DajWszystkoOkresOFunkcjaGlobal(int okresO, string funkcja, DataSet ds)
        {
            string sql = @"SELECT	Par.OkresO, Par.WDomSymbFun, Par.WDomOperator, Par.WDomSymbPar, Par.WDomWartPar, Par.WDomNzPar, Par.wDomOpisPar, Par.Oper, Par.DataCzas
FROM	FKWartDomyslnePar Par
WHERE	Par.OkresO = @0
	AND	Par.WDomSymbFun = @1
	AND	Par.WDomOperator = ''
ORDER BY	Par.WDomSymbFun, CASE WHEN RIGHT(LEFT(Par.WDomSymbPar, 3), 1) IN ('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') THEN CAST(LEFT(Par.WDomSymbPar, 3) AS INT) ELSE CAST(LEFT(Par.WDomSymbPar, 2) AS INT) END";
            baza.PolDajDS_DA(sql, "FKWartDomyslnePar", ds, new object[] { okresO, System.Data.DbType.Int16, 2, funkcja, System.Data.DbType.AnsiString, funkcja.Length });
        }

        #region ICloneable Members

        /// <summary>
        /// A shallow copy; every field is a string or a nullable value, so changing a field of the
        /// copy never changes the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
