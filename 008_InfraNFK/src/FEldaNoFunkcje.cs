/*
 * Maps rows of the FEldaNoFunkcje table to objects of this class and back. Static methods load the
 * whole table into a DataSet, fetch one row by its two-part key or test whether it exists.
 * Instance methods insert, update or delete the row named by the object's own field values. Every
 * row read from the database passes through DataRow2FEldaNoFunkcje, and the two search helpers
 * over already loaded DataTables use it too. Usun runs Modyfikuj and the delete in one
 * transaction, so the row is stamped with the current login just before it is removed.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Rows of FEldaNoFunkcje are keyed by group and symbol together. SetBaza and SetUprawnienia
    /// must both run before any database method. Every query goes through the static baza, and
    /// every write reads upr.Login.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FEldaNoFunkcje : Standardy.IKlasaDziedzinowa
    {
        /// <summary>
        /// The public fields mirror the table's columns one to one. Oper and dataCzas are filled
        /// only on reading, because Dopisz and Modyfikuj write upr.Login and the server's GetDate()
        /// instead.
        /// </summary>
        public String funSerwGrupa;
        public String funSerwSymbol;
        public String funSerwTyt;
        public String funSerwOpis;
        public String oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by every instance and by the static methods, so one call to SetBaza affects all
        /// later reads and writes of this class.
        /// </summary>
        private static DostepBd baza;

        private static Bezpieczenstwo.Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Bezpieczenstwo.Uprawnienia upr1)
        {
            upr = upr1;
        }

        public FEldaNoFunkcje(String funSerwGrupa, String funSerwSymbol, String funSerwTyt, String funSerwOpis, String oper, DateTime? dataCzas)
        {
            this.funSerwGrupa = funSerwGrupa;
            this.funSerwSymbol = funSerwSymbol;
            this.funSerwTyt = funSerwTyt;
            this.funSerwOpis = funSerwOpis;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public FEldaNoFunkcje()
        {
        }

        /// <summary>
        /// Loads every row into the table named FEldaNoFunkcje inside the given DataSet and returns
        /// that same DataSet. The key columns are looked up as FunSerwGrupa and FunSerwSymbol,
        /// although the query selects camel-cased names. DataColumnCollection falls back to a
        /// case-insensitive match, so both columns are found. With the two-column primary key set,
        /// Rows.Find works on group and symbol, and a duplicate pair in the table raises an error.
        /// </summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select funSerwGrupa, funSerwSymbol, funSerwTyt, funSerwOpis, oper, dataCzas from FEldaNoFunkcje", "FEldaNoFunkcje", ds);
            ds.Tables["FEldaNoFunkcje"].PrimaryKey = new DataColumn[] {ds.Tables["FEldaNoFunkcje"].Columns["FunSerwGrupa"],
                                                                       ds.Tables["FEldaNoFunkcje"].Columns["FunSerwSymbol"]};
            return ds;
        }

        public static FEldaNoFunkcje DajObiekt(String funSerwGrupa, String funSerwSymbol)
        {
            // Each parameter is passed as a value, then DbType.AnsiString, then a size. A null
            // string goes as DBNull with size 1; otherwise the size is the string's length, so
            // "ABC" is sent with size 3. Only the first matching row is converted, and null is
            // returned when nothing matches.
            DataTable dt = baza.PolDajDT_DA("select funSerwGrupa, funSerwSymbol, funSerwTyt, funSerwOpis, oper, dataCzas from FEldaNoFunkcje where FunSerwGrupa=@0 AND FunSerwSymbol=@1", 
                                            (object)funSerwGrupa ?? DBNull.Value, DbType.AnsiString, funSerwGrupa == null ? 1 : funSerwGrupa.Length,
                                            (object)funSerwSymbol ?? DBNull.Value, DbType.AnsiString, funSerwSymbol == null ? 1 : funSerwSymbol.Length);
            FEldaNoFunkcje FEldaNoFunkcje = null;
            if (dt.Rows.Count > 0)
            {
                FEldaNoFunkcje = DataRow2FEldaNoFunkcje(dt.Rows[0]);
            }
            return FEldaNoFunkcje;
        }

        public static bool CzyIstnieje(String funSerwGrupa, String funSerwSymbol)
        {
            // True when count(*) for the key pair is at least one, so the answer stays the same
            // whether one or several rows match.
            return baza.PolDajInt("select count(*) from FEldaNoFunkcje where FunSerwGrupa=@0 AND FunSerwSymbol=@1",
                                  (object)funSerwGrupa ?? DBNull.Value, DbType.AnsiString, funSerwGrupa == null ? 1 : funSerwGrupa.Length,
                                  (object)funSerwSymbol ?? DBNull.Value, DbType.AnsiString, funSerwSymbol == null ? 1 : funSerwSymbol.Length) > 0;
        }

        public bool Dopisz()
        {
	DostepBd baza = FEldaNoFunkcje.baza;
            // The object's oper and dataCzas are ignored here: Oper takes the current login and
            // DataCzas the server clock. The method returns true whenever PolBezW does not throw.
            baza.PolBezW("insert into FEldaNoFunkcje(FunSerwGrupa, FunSerwSymbol, FunSerwTyt, FunSerwOpis, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate())",
                          (object)funSerwGrupa ?? DBNull.Value, DbType.AnsiString, funSerwGrupa == null ? 1 : funSerwGrupa.Length,
                          (object)funSerwSymbol ?? DBNull.Value, DbType.AnsiString, funSerwSymbol == null ? 1 : funSerwSymbol.Length,
                          (object)funSerwTyt ?? DBNull.Value, DbType.AnsiString, funSerwTyt == null ? 1 : funSerwTyt.Length,
                          (object)funSerwOpis ?? DBNull.Value, DbType.AnsiString, funSerwOpis == null ? 1 : funSerwOpis.Length,
                          FEldaNoFunkcje.upr.Login, DbType.AnsiString, FEldaNoFunkcje.upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
	DostepBd baza = FEldaNoFunkcje.baza;
            // The SET list writes the key columns with the same values the WHERE clause matches
            // on, since @0 and @5 both come from funSerwGrupa and @1 and @6 from funSerwSymbol.
            // This method therefore cannot move a row to a new key. It only rewrites the title,
            // the description, the login and the time.
            baza.PolBezW("update FEldaNoFunkcje set FunSerwGrupa=@0, FunSerwSymbol=@1, FunSerwTyt=@2, FunSerwOpis=@3, Oper=@4, DataCzas=GetDate() where FunSerwGrupa=@5 and FunSerwSymbol=@6",
                          (object)funSerwGrupa ?? DBNull.Value, DbType.AnsiString, funSerwGrupa == null ? 1 : funSerwGrupa.Length,
                          (object)funSerwSymbol ?? DBNull.Value, DbType.AnsiString, funSerwSymbol == null ? 1 : funSerwSymbol.Length,
                          (object)funSerwTyt ?? DBNull.Value, DbType.AnsiString, funSerwTyt == null ? 1 : funSerwTyt.Length,
                          (object)funSerwOpis ?? DBNull.Value, DbType.AnsiString, funSerwOpis == null ? 1 : funSerwOpis.Length,
                          FEldaNoFunkcje.upr.Login, DbType.AnsiString, FEldaNoFunkcje.upr.Login.Length,
                          (object)funSerwGrupa ?? DBNull.Value, DbType.AnsiString, funSerwGrupa == null ? 1 : funSerwGrupa.Length,
                          (object)funSerwSymbol ?? DBNull.Value, DbType.AnsiString, funSerwSymbol == null ? 1 : funSerwSymbol.Length);
            return true;
        }

        public bool Usun()
        {
            // The result of OtworzTransakcje decides ownership. Only when it is true does this
            // method commit or roll back and close the connection; when it is false, both are left
            // as they were.
            baza.OtworzPolaczenie();
            bool transakcja = baza.OtworzTransakcje();
            // The fields are set to match the stamp that Modyfikuj writes, although the stored
            // DataCzas comes from GetDate() and not from DateTime.Now.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                // When this method owns the transaction and the delete then fails, the rollback
                // also undoes this update.
                Modyfikuj();
                baza.PolBezW("delete from FEldaNoFunkcje where "
                           + "FunSerwGrupa=@0 and "
                           + "FunSerwSymbol=@1 ",
                                                       (object)funSerwGrupa ?? DBNull.Value, DbType.AnsiString, funSerwGrupa == null ? 1 : funSerwGrupa.Length,
                           (object)funSerwSymbol ?? DBNull.Value, DbType.AnsiString, funSerwSymbol == null ? 1 : funSerwSymbol.Length);
                if (transakcja)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception ex)
            {
                if (transakcja)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                // The exception is rethrown after the rollback, so callers see the failure; true
                // is returned only when both statements succeed.
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Each column is read in its own try block. A column missing from the row, or a DataCzas
        /// value that DateTime.Parse cannot read, leaves only that field null while the others are
        /// still filled. DataCzas is converted through its string form, so parsing follows the
        /// current culture.
        /// </summary>
        public static FEldaNoFunkcje DataRow2FEldaNoFunkcje(DataRow dr)
        {
            try
            {
                FEldaNoFunkcje FEldaNoFunkcje = new FEldaNoFunkcje();
                try
                {
                    FEldaNoFunkcje.funSerwGrupa = dr.IsNull("FunSerwGrupa") ? null : dr["FunSerwGrupa"].ToString();
                }
                catch
                {
                }
                try
                {
                    FEldaNoFunkcje.funSerwSymbol = dr.IsNull("FunSerwSymbol") ? null : dr["FunSerwSymbol"].ToString();
                }
                catch
                {
                }
                try
                {
                    FEldaNoFunkcje.funSerwTyt = dr.IsNull("FunSerwTyt") ? null : dr["FunSerwTyt"].ToString();
                }
                catch
                {
                }
                try
                {
                    FEldaNoFunkcje.funSerwOpis = dr.IsNull("FunSerwOpis") ? null : dr["FunSerwOpis"].ToString();
                }
                catch
                {
                }
                try
                {
                    FEldaNoFunkcje.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
                }
                catch
                {
                }
                try
                {
                    FEldaNoFunkcje.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString());
                }
                catch
                {
                }
                return FEldaNoFunkcje;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Scans the rows in order and compares both key columns as strings. It returns the index
        /// of the first match, or -1 when x is null or no row matches. Example: for rows (A,1) and
        /// (A,2), an x with group A and symbol 2 gives 1.
        /// </summary>
        public static int SzukajPozWDT(FEldaNoFunkcje x, DataTable dt)
        {
            if (x != null)
            {
                int poz = 0;
                while (poz < dt.Rows.Count && !(dt.Rows[poz]["FunSerwGrupa"].ToString() == x.funSerwGrupa.ToString() && dt.Rows[poz]["FunSerwSymbol"].ToString() == x.funSerwSymbol.ToString())) poz++;
                if (poz != dt.Rows.Count) return poz;
                else return -1;
            }
            else return -1;
        }

        /// <summary>
        /// Returns the first row whose named column, taken as a string, equals wartKolumny,
        /// converted through DataRow2FEldaNoFunkcje. No match gives null, and so does any
        /// exception, such as an unknown column name.
        /// </summary>
        public static FEldaNoFunkcje SzukajPozWDTPoKolumnie(String nazwaKolumny, String wartKolumny, DataTable dt)
        {
            try
            {
                int poz = 0;
                while (poz < dt.Rows.Count && dt.Rows[poz][nazwaKolumny].ToString() != wartKolumny) poz++;
                if (poz == dt.Rows.Count) return null;
                else return DataRow2FEldaNoFunkcje(dt.Rows[poz]);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The four interface members return fixed values whatever klucz is: null, false and two
        /// empty strings.
        /// </summary>
        public Standardy.IKlasaDziedzinowa I_PobierzObiekt(String klucz)
        {
            return null;
        }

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
    }
}
