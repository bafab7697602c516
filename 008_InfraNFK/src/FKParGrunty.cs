/*
 * Reads, inserts and updates per-OkresO text parameters of FKParGrunty, keyed by OkresO and
 * SyParam. One column list serves the selects and the insert, and the write methods stamp the
 * operator from upr when it is set.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.NFK
{
    /// <summary>
    /// Parametry wieczystego użytkowania gruntów (tabela FKParGrunty): wartość tekstowa parametru danego okresu.
    /// </summary>
    [Infra.Formy.InitDb]
    [Infra.Formy.InitUpr]
    public class FKParGrunty
    {
        private static DostepBd baza;
        private static Uprawnienia upr;
        /// <summary>
        /// baza must be set before any method runs; upr is optional, since the writes check it for
        /// null.
        /// </summary>
        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int okresO;
        public string syParam = "";
        public string naParam = "";
        public string tekstParam = "";
        public string dodOpisParam = "";
        public string status = "";
        public bool aktywna;
        public string oper = "";
        /// <summary>
        /// Set when the object is built, so an insert without an explicit time records the moment
        /// of construction.
        /// </summary>
        public DateTime dataCzas = DateTime.Now;

        private const string Kolumny = "OkresO, SyParam, NaParam, TekstParam, DodOpisParam, Status, Aktywna, Oper, DataCzas";

        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from FKParGrunty where OkresO=@0", "FKParGrunty", ds,
                okresO, DbType.Int32, 4);
            return ds;
        }

        public static FKParGrunty DajObiekt(int okresO, string syParam)
        {
            // syParam must be non-null because its Length sizes the parameter; when no row is
            // found the result is null.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from FKParGrunty where OkresO=@0 and SyParam=@1",
                okresO, DbType.Int32, 4,
                syParam, DbType.AnsiString, syParam.Length);
            return dt.Rows.Count > 0 ? DataRow2FKParGrunty(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int okresO, string syParam)
        {
            return baza.PolDajInt("select count(*) from FKParGrunty where OkresO=@0 and SyParam=@1",
                okresO, DbType.Int32, 4,
                syParam, DbType.AnsiString, syParam.Length) > 0;
        }

        public bool Dopisz()
        {
            // With upr set, the login overwrites oper, so a value set by the caller survives only
            // when upr is null.
            if (upr != null) oper = upr.Login;
            // Null strings other than syParam are written as empty strings, never as DBNull.
            baza.PolBezW("insert into FKParGrunty(" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8)",
                okresO, DbType.Int32, 4,
                syParam, DbType.AnsiString, syParam.Length,
                naParam ?? "", DbType.AnsiString, (naParam ?? "").Length,
                tekstParam ?? "", DbType.AnsiString, (tekstParam ?? "").Length,
                dodOpisParam ?? "", DbType.AnsiString, (dodOpisParam ?? "").Length,
                status ?? "", DbType.AnsiString, (status ?? "").Length,
                aktywna, DbType.Boolean, 1,
                oper ?? "", DbType.AnsiString, (oper ?? "").Length,
                dataCzas, DbType.DateTime, 4);
            return true;
        }

        public bool Modyfikuj()
        {
            if (upr != null) oper = upr.Login;
            // Unlike Dopisz, the update always refreshes dataCzas to the current time before
            // binding it.
            dataCzas = DateTime.Now;
            // Parameters are bound by position, so @0 and @1 in the where clause are the key and
            // @2 to @8 the new values, although they appear out of order in the text. OkresO and
            // SyParam cannot be changed this way.
            baza.PolBezW("update FKParGrunty set NaParam=@2, TekstParam=@3, DodOpisParam=@4, Status=@5, Aktywna=@6, Oper=@7, DataCzas=@8 where OkresO=@0 and SyParam=@1",
                okresO, DbType.Int32, 4,
                syParam, DbType.AnsiString, syParam.Length,
                naParam ?? "", DbType.AnsiString, (naParam ?? "").Length,
                tekstParam ?? "", DbType.AnsiString, (tekstParam ?? "").Length,
                dodOpisParam ?? "", DbType.AnsiString, (dodOpisParam ?? "").Length,
                status ?? "", DbType.AnsiString, (status ?? "").Length,
                aktywna, DbType.Boolean, 1,
                oper ?? "", DbType.AnsiString, (oper ?? "").Length,
                dataCzas, DbType.DateTime, 4);
            return true;
        }

        public static FKParGrunty DataRow2FKParGrunty(DataRow dr)
        {
            return new FKParGrunty
            {
                okresO = Convert.ToInt32(dr["OkresO"]),
                syParam = dr["SyParam"].ToString(),
                naParam = dr["NaParam"].ToString(),
                tekstParam = dr["TekstParam"].ToString(),
                dodOpisParam = dr["DodOpisParam"].ToString(),
                status = dr["Status"].ToString(),
                aktywna = dr["Aktywna"] != DBNull.Value && Convert.ToBoolean(dr["Aktywna"]),
                oper = dr["Oper"].ToString(),
                dataCzas = dr["DataCzas"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(dr["DataCzas"])
            };
        }
    }
}
