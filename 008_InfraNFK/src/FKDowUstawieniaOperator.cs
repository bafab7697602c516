/*
 * Stores and reads one operator's settings for entering documents in an accounting period, one row
 * per period and login in table FKDowUstawieniaOperator. SetBaza and SetUprawnienia must be called
 * first, since every query goes through the static baza and DajWszystkoOkresOOperator reads the
 * login from upr. Reads run the shared kolumny select and turn a row into an object with
 * DataRow2FKDowUstawieniaOperator. Dopisz inserts the current fields, and Modyfikuj rewrites the
 * non-key columns of the row with the same period and login.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Ustawienia własne operatora do wprowadzania dokumentów w okresie: grupa kontrahentów i symbol
    /// dokumentu podpowiadane przy wprowadzaniu (każde z przełącznikiem "czy"). Kluczem jest okres i login.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKDowUstawieniaOperator
    {
        public int okresO;
        public string login = "";
        public string grupaKth = "";
        /// <summary>
        /// Nullable: null is written as DBNull and read back as null, while czySyDokumentu has no
        /// such third state.
        /// </summary>
        public bool? czyGrupaKth;
        public string syDokumentu = "";
        public bool czySyDokumentu;
        public string operZaloz = "";
        /// <summary>
        /// The row's DataCzasZaloz replaces this only when it is not null, so a read object never
        /// has a default DateTime here; dataCzas works the same way.
        /// </summary>
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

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

        /// <summary>
        /// Column list shared by both reads; DataRow2FKDowUstawieniaOperator reads these same
        /// names, so the two must change together.
        /// </summary>
        const string kolumny = "select okresO, login, grupaKth, czyGrupaKth, syDokumentu, czySyDokumentu, operZaloz, dataCzasZaloz, oper, dataCzas from FKDowUstawieniaOperator";

        /// <summary>Ustawienia zalogowanego operatora w okresie (tabela FKDowUstawieniaOperator)</summary>
        public static DataSet DajWszystkoOkresOOperator(DataSet ds, XOkresy okres)
        {
            // Parameters come as triples of value, DbType and size; the login is always the
            // logged-in operator's, not one passed in by the caller.
            baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Login=@1", "FKDowUstawieniaOperator", ds,
                okres.okresO, DbType.Int16, 2, upr.Login, DbType.AnsiString, upr.Login.Length);
            return ds;
        }

        /// <summary>Ustawienia operatora w okresie albo null</summary>
        public static FKDowUstawieniaOperator DajObiekt(int okresO, string login)
        {
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Login=@1", okresO, DbType.Int16, 2, login, DbType.AnsiString, login.Length);
            // Only the first row is mapped; period and login are expected to identify a single
            // row.
            return dt.Rows.Count > 0 ? DataRow2FKDowUstawieniaOperator(dt.Rows[0]) : null;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into FKDowUstawieniaOperator(OkresO, Login, GrupaKth, CzyGrupaKth, SyDokumentu, CzySyDokumentu, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                " values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)",
                okresO, DbType.Int16, 2, login, DbType.AnsiString, login.Length, grupaKth, DbType.AnsiString, grupaKth.Length, czyGrupaKth ?? (object)DBNull.Value, DbType.Boolean, 1,
                syDokumentu, DbType.AnsiString, syDokumentu.Length, czySyDokumentu, DbType.Boolean, 1,
                operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public bool Modyfikuj()
        {
            // Period and login only select the row; operZaloz and dataCzasZaloz are left as
            // stored.
            int zmienione = baza.PolBezW("update FKDowUstawieniaOperator set GrupaKth=@2, CzyGrupaKth=@3, SyDokumentu=@4, CzySyDokumentu=@5, Oper=@6, DataCzas=@7" +
                " where OkresO=@0 and Login=@1",
                okresO, DbType.Int16, 2, login, DbType.AnsiString, login.Length, grupaKth, DbType.AnsiString, grupaKth.Length, czyGrupaKth ?? (object)DBNull.Value, DbType.Boolean, 1,
                syDokumentu, DbType.AnsiString, syDokumentu.Length, czySyDokumentu, DbType.Boolean, 1,
                oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            // False when no row has this period and login, for example before Dopisz was called
            // for them.
            return zmienione > 0;
        }

        public static FKDowUstawieniaOperator DataRow2FKDowUstawieniaOperator(DataRow dr)
        {
            FKDowUstawieniaOperator x = new FKDowUstawieniaOperator();
            x.okresO = Convert.ToInt32(dr["OkresO"]);
            x.login = dr["Login"].ToString();
            x.grupaKth = dr["GrupaKth"].ToString();
            x.czyGrupaKth = dr["CzyGrupaKth"] == DBNull.Value ? (bool?)null : Convert.ToBoolean(dr["CzyGrupaKth"]);
            x.syDokumentu = dr["SyDokumentu"].ToString();
            // A null CzySyDokumentu reads as false.
            x.czySyDokumentu = dr["CzySyDokumentu"] != DBNull.Value && Convert.ToBoolean(dr["CzySyDokumentu"]);
            x.operZaloz = dr["OperZaloz"].ToString();
            if (dr["DataCzasZaloz"] != DBNull.Value) x.dataCzasZaloz = (DateTime)dr["DataCzasZaloz"];
            x.oper = dr["Oper"].ToString();
            if (dr["DataCzas"] != DBNull.Value) x.dataCzas = (DateTime)dr["DataCzas"];
            return x;
        }
    }
}
