/*
 * Keeps translated account names per period, account and language in XTPKOpisJez. Parametry builds
 * one ordered list of value, DbType, size triples shared by insert, update and delete, with the
 * key at @0 to @2 and the data at @3 to @6. Reads fill a DataSet table or test existence, and
 * DataRow2XTPKOpisJez maps a row back. SetBaza must run first.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>Nazwa konta planu kont okresu w innym języku (tabela XTPKOpisJez).</summary>
    [InitDb]
    public class XTPKOpisJez
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Kolumny = "OkresO, Konto, SyJezyka, NzKonta, NzPelnaKonta, Oper, DataCzas";

        public int? okresO;
        public string konto;
        public string syJezyka;
        public string nzKonta;
        public string nzPelnaKonta;
        public string oper;
        public DateTime? dataCzas;

        private object[] Parametry()
        {
            // Null nullable fields become DBNull, but a missing dataCzas becomes the local
            // DateTime.Now, so the time stamp comes from the client rather than the server. The
            // sizes bound parameter lengths, e.g. 100 for Konto and 3 for SyJezyka.
            return new object[] {
                (object)okresO ?? DBNull.Value, DbType.Int32, 4, konto, DbType.AnsiString, 100, syJezyka, DbType.AnsiString, 3,
                (object)nzKonta ?? DBNull.Value, DbType.AnsiString, 255, (object)nzPelnaKonta ?? DBNull.Value, DbType.AnsiString, 512,
                (object)oper ?? DBNull.Value, DbType.AnsiString, 30, (object)dataCzas ?? DateTime.Now, DbType.DateTime, 8 };
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XTPKOpisJez(" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // The key @0 to @2 is only matched, so the period, account and language of a row
            // cannot be changed here.
            baza.PolBezW("update XTPKOpisJez set NzKonta=@3, NzPelnaKonta=@4, Oper=@5, DataCzas=@6 where OkresO=@0 and Konto=@1 and SyJezyka=@2", Parametry());
            return true;
        }

        public bool Usun()
        {
            // The full list is passed, although only @0 to @2 appear in the statement.
            baza.PolBezW("delete from XTPKOpisJez where OkresO=@0 and Konto=@1 and SyJezyka=@2", Parametry());
            return true;
        }

        public static bool CzyIstnieje(int okresO, string konto, string syJezyka)
        {
            // Existence is judged by fetching matching rows and counting them; no count(*) query
            // is used.
            return baza.PolDajDT_DA("select Konto from XTPKOpisJez where OkresO=@0 and Konto=@1 and SyJezyka=@2",
                okresO, DbType.Int32, 4, konto, DbType.AnsiString, 100, syJezyka, DbType.AnsiString, 3).Rows.Count > 0;
        }

        /// <summary>Tłumaczenia nazw kont okresu do tabeli "XTPKOpisJez" zbioru.</summary>
        public static DataSet DajWszystko(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from XTPKOpisJez where OkresO=@0 order by Konto, SyJezyka", "XTPKOpisJez", ds, okresO, DbType.Int32, 4);
            return ds;
        }

        public static XTPKOpisJez DataRow2XTPKOpisJez(DataRow dr)
        {
            // DataCzas is cast directly, so when not NULL the column must hold a DateTime value.
            return new XTPKOpisJez {
                okresO = dr.IsNull("OkresO") ? (int?)null : Convert.ToInt32(dr["OkresO"]),
                konto = dr["Konto"].ToString(),
                syJezyka = dr["SyJezyka"].ToString(),
                nzKonta = dr.IsNull("NzKonta") ? null : dr["NzKonta"].ToString(),
                nzPelnaKonta = dr.IsNull("NzPelnaKonta") ? null : dr["NzPelnaKonta"].ToString(),
                oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(),
                dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : (DateTime)dr["DataCzas"] };
        }
    }
}
