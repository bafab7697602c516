/*
 * Reads and writes the document types of an accounting period, kept in table FKDokumenty and keyed
 * by period number OkresO and symbol SyDokumentu. Every reader and writer goes through one shared
 * DostepBd, so SetBaza must be called before anything else. The readers fill a "FKDokumenty" table
 * in the caller's DataSet. DataRow2FKDokumenty turns a row holding the full column list into an
 * object, and that object's Dopisz, Modyfikuj or Usun write it back.
 */
using System.Linq;
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Rodzaj dokumentu księgowego okresu (np. KP - kasa przyjmie, KW - kasa wyda, FV - faktura)</summary>
    [InitDb]
    public class FKDokumenty
    {
        public int okresO;
        public string syDokumentu = "";
        public string nzDokumentu = "";
        public string operZaloz = "";
        /// <summary>
        /// This default stays when a read row has NULL in DataCzasZaloz. Day and month in the
        /// string are both 1, so day-first and month-first parsing give the same date.
        /// </summary>
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        public FKDokumenty() { }

        /// <summary>Rodzaj dokumentu okresu (import z obcych systemów zakłada go z symbolem grupy dokumentów)</summary>
        public FKDokumenty(int okresO, string syDokumentu, string nzDokumentu, bool czyInstalacyjny, bool czyBlokada, string operZaloz, DateTime dataCzasZaloz, string oper, DateTime dataCzas)
        {
            this.okresO = okresO; this.syDokumentu = syDokumentu; this.nzDokumentu = nzDokumentu;
            this.operZaloz = operZaloz; this.dataCzasZaloz = dataCzasZaloz; this.oper = oper; this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Shared by all instances and static methods; it is null until SetBaza runs, so any query
        /// before that throws.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Wszystkie rodzaje dokumentów okresu (tabela FKDokumenty: symbol i nazwa)</summary>
        public static DataSet DajWszystkoFrmFKRejestryDokDM(DataSet ds, XOkresy okres)
        {
            // Loads only the symbol and name, so these rows cannot go to DataRow2FKDokumenty,
            // which indexes all seven columns.
            baza.PolDajDS_DA("select SyDokumentu, NzDokumentu from FKDokumenty where OkresO=@0 order by SyDokumentu", "FKDokumenty", ds, okres.okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Rodzaje dokumentów okresu (tabela FKDokumenty: okres, symbol i nazwa)</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select OkresO, SyDokumentu, NzDokumentu from FKDokumenty where OkresO=@0 order by SyDokumentu", "FKDokumenty", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Słownik rodzajów dokumentów okresu (tabela FKDokumenty)</summary>
        public static DataSet DajWszystko(DataSet ds, XOkresy okres)
        {
            // The only reader whose column list matches DataRow2FKDokumenty; rows come sorted by
            // symbol.
            baza.PolDajDS_DA("select okresO, syDokumentu, nzDokumentu, operZaloz, dataCzasZaloz, oper, dataCzas from FKDokumenty where OkresO=@0 order by SyDokumentu",
                "FKDokumenty", ds, okres.okresO, DbType.Int16, 2);
            return ds;
        }

        public static bool CzyIstnieje(int okresO, string syDokumentu)
        {
            // syDokumentu must not be null, because its Length sizes the parameter. The result is
            // true when at least one row has this period and symbol.
            return baza.PolDajInt("select count(*) from FKDokumenty where OkresO=@0 and SyDokumentu=@1", okresO, DbType.Int16, 2, syDokumentu, DbType.AnsiString, syDokumentu.Length) > 0;
        }

        public bool Dopisz()
        {
            // Writes all seven fields as they are; the result is always true and the affected row
            // count is not checked.
            baza.PolBezW("insert into FKDokumenty(OkresO, SyDokumentu, NzDokumentu, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6)",
                okresO, DbType.Int16, 2, syDokumentu, DbType.AnsiString, syDokumentu.Length, nzDokumentu, DbType.AnsiString, nzDokumentu.Length,
                operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public bool Modyfikuj()
        {
            // Rewrites only the name and the last-change operator and time; the key and the
            // creation fields stay as inserted. When no row matches, nothing changes and the
            // result is still true.
            baza.PolBezW("update FKDokumenty set NzDokumentu=@2, Oper=@3, DataCzas=@4 where OkresO=@0 and SyDokumentu=@1",
                okresO, DbType.Int16, 2, syDokumentu, DbType.AnsiString, syDokumentu.Length, nzDokumentu, DbType.AnsiString, nzDokumentu.Length,
                oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        /// <summary>Usuwa rodzaj dokumentu razem z jego powiązaniami z rejestrami</summary>
        public bool Usun()
        {
            // tr tells whether this call opened the transaction. Only then does it commit or roll
            // back and close the connection; otherwise ending both is left to whoever opened them.
            bool tr = baza.OtworzTransakcje();
            try
            {
                // The register links are deleted first, so no FKRejestryDokumenty row is left
                // pointing at a removed type. Both deletes share the one transaction.
                baza.PolBezW("delete from FKRejestryDokumenty where OkresO=@0 and SyDokumentu=@1", okresO, DbType.Int16, 2, syDokumentu, DbType.AnsiString, syDokumentu.Length);
                baza.PolBezW("delete from FKDokumenty where OkresO=@0 and SyDokumentu=@1", okresO, DbType.Int16, 2, syDokumentu, DbType.AnsiString, syDokumentu.Length);
                if (tr) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                // A failure in either delete rolls both back, and the exception is rethrown.
                if (tr) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }

        /// <summary>
        /// Indexes all seven columns directly, so a missing column throws. A NULL text column
        /// becomes "", and a NULL date keeps the field's default.
        /// </summary>
        public static FKDokumenty DataRow2FKDokumenty(DataRow dr)
        {
            FKDokumenty x = new FKDokumenty();
            x.okresO = Convert.ToInt32(dr["OkresO"]);
            x.syDokumentu = dr["SyDokumentu"].ToString();
            x.nzDokumentu = dr["NzDokumentu"].ToString();
            x.operZaloz = dr["OperZaloz"].ToString();
            if (dr["DataCzasZaloz"] != DBNull.Value) x.dataCzasZaloz = (DateTime)dr["DataCzasZaloz"];
            x.oper = dr["Oper"].ToString();
            if (dr["DataCzas"] != DBNull.Value) x.dataCzas = (DateTime)dr["DataCzas"];
            return x;
        }
    
        /// <summary>Nazwa rodzaju dokumentu okresu; pusta, gdy go nie ma.</summary>
        public static string DajNazweDokumentu(int okresO, string syDokumentu)
        {
            DataTable dt = baza.PolDajDT_DA("select NzDokumentu from FKDokumenty where OkresO=@0 and SyDokumentu=@1", okresO, DbType.Int16, 2, syDokumentu, DbType.AnsiString, syDokumentu.Length);
            // Returns "" both when no row matches and when the stored name is NULL.
            return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? "" : (string)dt.Rows[0][0];
        }
}
}
