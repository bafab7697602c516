/*
 * Maps rows of the FEldaNoGrupy table to objects of this class and back. Static methods load the
 * table, fetch or test one group by its key, and fill a typed table with groups joined to their
 * functions. Instance methods insert, update or delete the row named by funSerwGrupa. Every row
 * read from the database passes through DataRow2FEldaNoGrupy, as do the search helpers over loaded
 * DataTables. Usun wraps a stamping update and the delete in one transaction when it can open one.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;
using Infra.NFK.FunkcjeSerwisowe;

namespace Infra.NFK
{
    /// <summary>
    /// Rows of FEldaNoGrupy are keyed by the group alone, and FEldaNoFunkcje rows point to a
    /// group through the same FunSerwGrupa value. SetBaza and SetUprawnienia must run before any
    /// database method, since queries use the static baza and writes read upr.Login.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FEldaNoGrupy : Standardy.IKlasaDziedzinowa
    {
        /// <summary>
        /// The public fields mirror the columns. Oper and dataCzas are only read back, because
        /// writes store upr.Login and the server time.
        /// </summary>
        public String funSerwGrupa;
        public String funRodz;
        public String funSerwGrupaNz;
        public String funSerwGrupaOpis;
        public String oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Static, so every instance and static method uses whichever DostepBd was passed last to
        /// SetBaza.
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

        public FEldaNoGrupy(String funSerwGrupa, String funRodz, String funSerwGrupaNz, String funSerwGrupaOpis, String oper, DateTime? dataCzas)
        {
            this.funSerwGrupa = funSerwGrupa;
            this.funRodz = funRodz;
            this.funSerwGrupaNz = funSerwGrupaNz;
            this.funSerwGrupaOpis = funSerwGrupaOpis;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public FEldaNoGrupy()
        {
        }

        /// <summary>
        /// Loads all groups into the DataSet table named FEldaNoGrupy and returns the same DataSet.
        /// The key column is found despite the camel-cased select name, because column lookup falls
        /// back to a case-insensitive match. With the single-column key, Rows.Find takes just the
        /// group, and two rows with the same group raise an error.
        /// </summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select funSerwGrupa, funRodz, funSerwGrupaNz, funSerwGrupaOpis, oper, dataCzas from FEldaNoGrupy", "FEldaNoGrupy", ds);
            ds.Tables["FEldaNoGrupy"].PrimaryKey = new DataColumn[] {ds.Tables["FEldaNoGrupy"].Columns["FunSerwGrupa"]};
            return ds;
        }

        public static FEldaNoGrupy DajObiekt(String funSerwGrupa)
        {
            // A null group is sent as DBNull with size 1; otherwise the size equals the string
            // length, so "GR01" is sent with size 4. The method returns the first matching row as
            // an object, or null when none matches.
            DataTable dt = baza.PolDajDT_DA("select funSerwGrupa, funRodz, funSerwGrupaNz, funSerwGrupaOpis, oper, dataCzas from FEldaNoGrupy where FunSerwGrupa=@0", 
                                            (object)funSerwGrupa ?? DBNull.Value, DbType.AnsiString, funSerwGrupa == null ? 1 : funSerwGrupa.Length);
            FEldaNoGrupy FEldaNoGrupy = null;
            if (dt.Rows.Count > 0)
            {
                FEldaNoGrupy = DataRow2FEldaNoGrupy(dt.Rows[0]);
            }
            return FEldaNoGrupy;
        }

        public static bool CzyIstnieje(String funSerwGrupa)
        {
            // True when at least one row has this group.
            return baza.PolDajInt("select count(*) from FEldaNoGrupy where FunSerwGrupa=@0",
                                  (object)funSerwGrupa ?? DBNull.Value, DbType.AnsiString, funSerwGrupa == null ? 1 : funSerwGrupa.Length) > 0;
        }

        public bool Dopisz()
        {
	DostepBd baza = FEldaNoGrupy.baza;
            // Oper and DataCzas come from upr.Login and GetDate(), not from the object's fields.
            // The method returns true unless PolBezW throws.
            baza.PolBezW("insert into FEldaNoGrupy(FunSerwGrupa, FunRodz, FunSerwGrupaNz, FunSerwGrupaOpis, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate())",
                          (object)funSerwGrupa ?? DBNull.Value, DbType.AnsiString, funSerwGrupa == null ? 1 : funSerwGrupa.Length,
                          (object)funRodz ?? DBNull.Value, DbType.AnsiString, funRodz == null ? 1 : funRodz.Length,
                          (object)funSerwGrupaNz ?? DBNull.Value, DbType.AnsiString, funSerwGrupaNz == null ? 1 : funSerwGrupaNz.Length,
                          (object)funSerwGrupaOpis ?? DBNull.Value, DbType.AnsiString, funSerwGrupaOpis == null ? 1 : funSerwGrupaOpis.Length,
                          FEldaNoGrupy.upr.Login, DbType.AnsiString, FEldaNoGrupy.upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
	DostepBd baza = FEldaNoGrupy.baza;
            // Both @0 and @5 are bound to funSerwGrupa, so the key written equals the key matched.
            // The update changes funRodz, the name, the description and the stamp, but never the
            // group itself.
            baza.PolBezW("update FEldaNoGrupy set FunSerwGrupa=@0, FunRodz=@1, FunSerwGrupaNz=@2, FunSerwGrupaOpis=@3, Oper=@4, DataCzas=GetDate() where FunSerwGrupa=@5",
                          (object)funSerwGrupa ?? DBNull.Value, DbType.AnsiString, funSerwGrupa == null ? 1 : funSerwGrupa.Length,
                          (object)funRodz ?? DBNull.Value, DbType.AnsiString, funRodz == null ? 1 : funRodz.Length,
                          (object)funSerwGrupaNz ?? DBNull.Value, DbType.AnsiString, funSerwGrupaNz == null ? 1 : funSerwGrupaNz.Length,
                          (object)funSerwGrupaOpis ?? DBNull.Value, DbType.AnsiString, funSerwGrupaOpis == null ? 1 : funSerwGrupaOpis.Length,
                          FEldaNoGrupy.upr.Login, DbType.AnsiString, FEldaNoGrupy.upr.Login.Length,
                          (object)funSerwGrupa ?? DBNull.Value, DbType.AnsiString, funSerwGrupa == null ? 1 : funSerwGrupa.Length);
            return true;
        }

        public bool Usun()
        {
            // Commit or rollback and closing the connection happen only when OtworzTransakcje
            // returns true; otherwise they are left to whoever opened the transaction.
            baza.OtworzPolaczenie();
            bool transakcja = baza.OtworzTransakcje();
            // The fields are set to mirror the stamp; the stored time still comes from the
            // database's GetDate().
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                // The row is stamped with the login and server time just before it is deleted, in
                // one transaction. FEldaNoFunkcje rows with this group are not touched here.
                Modyfikuj();
                baza.PolBezW("delete from FEldaNoGrupy where "
                           + "FunSerwGrupa=@0 ",
                                                       (object)funSerwGrupa ?? DBNull.Value, DbType.AnsiString, funSerwGrupa == null ? 1 : funSerwGrupa.Length);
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
                // The exception is rethrown after any rollback, so a failed delete never returns
                // false.
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Each field is read in its own try block, so a missing column or an unparsable DataCzas
        /// leaves just that field null. An exception outside those blocks makes the method return
        /// null.
        /// </summary>
        public static FEldaNoGrupy DataRow2FEldaNoGrupy(DataRow dr)
        {
            try
            {
                FEldaNoGrupy FEldaNoGrupy = new FEldaNoGrupy();
                try
                {
                    FEldaNoGrupy.funSerwGrupa = dr.IsNull("FunSerwGrupa") ? null : dr["FunSerwGrupa"].ToString();
                }
                catch
                {
                }
                try
                {
                    FEldaNoGrupy.funRodz = dr.IsNull("FunRodz") ? null : dr["FunRodz"].ToString();
                }
                catch
                {
                }
                try
                {
                    FEldaNoGrupy.funSerwGrupaNz = dr.IsNull("FunSerwGrupaNz") ? null : dr["FunSerwGrupaNz"].ToString();
                }
                catch
                {
                }
                try
                {
                    FEldaNoGrupy.funSerwGrupaOpis = dr.IsNull("FunSerwGrupaOpis") ? null : dr["FunSerwGrupaOpis"].ToString();
                }
                catch
                {
                }
                try
                {
                    FEldaNoGrupy.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
                }
                catch
                {
                }
                try
                {
                    FEldaNoGrupy.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString());
                }
                catch
                {
                }
                return FEldaNoGrupy;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Compares only the FunSerwGrupa column as a string. Example: for rows A, B and C, an x
        /// with group B gives 1, and group D gives -1. A null x also gives -1.
        /// </summary>
        public static int SzukajPozWDT(FEldaNoGrupy x, DataTable dt)
        {
            if (x != null)
            {
                int poz = 0;
                while (poz < dt.Rows.Count && !(dt.Rows[poz]["FunSerwGrupa"].ToString() == x.funSerwGrupa.ToString())) poz++;
                if (poz != dt.Rows.Count) return poz;
                else return -1;
            }
            else return -1;
        }

        /// <summary>
        /// Returns the first row whose named column, as a string, equals wartKolumny. The result is
        /// null when nothing matches or when any exception occurs, such as an unknown column name.
        /// </summary>
        public static FEldaNoGrupy SzukajPozWDTPoKolumnie(String nazwaKolumny, String wartKolumny, DataTable dt)
        {
            try
            {
                int poz = 0;
                while (poz < dt.Rows.Count && dt.Rows[poz][nazwaKolumny].ToString() != wartKolumny) poz++;
                if (poz == dt.Rows.Count) return null;
                else return DataRow2FEldaNoGrupy(dt.Rows[poz]);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// These interface members return fixed values whatever klucz is: null, false and two empty
        /// strings.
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

        /// <summary>
        /// Pobiera grupy oraz funkcje z bazy danych
        /// </summary>
        public static void DajGrupyIFunkcje(DSFunkcjeSerwisowe.FEldaNoGrupyDataTable dt)
        {
            // Because of the inner join, groups with no functions are left out. A group with three
            // functions yields three rows, each repeating the group columns. Function columns are
            // aliased with the FEldaNoFunkcje prefix to match the typed table's column names.
            // Oper and DataCzas are the group's, not the function's.
            string q = "SELECT\tGrupy.FunSerwGrupa, Grupy.FunRodz, Grupy.FunSerwGrupaNz, Grupy.FunSerwGrupaOpis, Grupy.Oper, Grupy.DataCzas, Funkcje.FunSerwSymbol FEldaNoFunkcjeFunSerwSymbol, Funkcje.FunSerwTyt FEldaNoFunkcjeFunSerwTyt, Funkcje.FunSerwOpis FEldaNoFunkcjeFunSerwOpis\r\n"
                     + "FROM\tFEldaNoGrupy Grupy\r\n"
                     + "INNER JOIN\tFEldaNoFunkcje Funkcje\r\n"
                     + "\tON\tGrupy.FunSerwGrupa = Funkcje.FunSerwGrupa";

            // The rows are loaded into dt.DataSet under dt.TableName, so dt must already belong to
            // a DataSet for the typed table to receive them.
            baza.PolDajDS_DA(q, dt.TableName, dt.DataSet);
        }
    }
}
