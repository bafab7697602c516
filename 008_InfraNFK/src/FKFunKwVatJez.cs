/*
 * Reads and writes the foreign-language names of a VAT qualification function, one row per
 * language and symbol, through a static DostepBd that SetBaza must set first. DajObiekt builds
 * objects through the full constructor, the only one, and Dopisz and Modyfikuj write them back.
 * The year, month and kind are stored on insert but never used to find the row.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Nazwy funkcji kwalifikacji VAT w języku obcym (kluczem jest język i symbol funkcji)</summary>
    [InitDb]
    public class FKFunKwVatJez
    {
        public int rokObOd;
        public int mcObOd;
        public string syJezyka = "";
        public char jakiVat;
        public string syFunKwVat = "";
        public string nzFunkcjiJez1 = "";
        public string nzFunkcjiJez2 = "";
        public string operZaloz = "";
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>
        /// Null names become empty strings because Dopisz and Modyfikuj read their Length. The
        /// other strings are stored as given and must not be null for those methods.
        /// </summary>
        public FKFunKwVatJez(int rokObOd, int mcObOd, string syJezyka, char jakiVat, string syFunKwVat, string nzFunkcjiJez1, string nzFunkcjiJez2,
            string operZaloz, DateTime dataCzasZaloz, string oper, DateTime dataCzas)
        {
            this.rokObOd = rokObOd;
            this.mcObOd = mcObOd;
            this.syJezyka = syJezyka;
            this.jakiVat = jakiVat;
            this.syFunKwVat = syFunKwVat;
            this.nzFunkcjiJez1 = nzFunkcjiJez1 ?? "";
            this.nzFunkcjiJez2 = nzFunkcjiJez2 ?? "";
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>Tłumaczenie funkcji na język albo null</summary>
        public static FKFunKwVatJez DajObiekt(string syJezyka, string syFunKwVat)
        {
            // Both arguments must be non-null because their Length is read. The query has no
            // ordering, so if several rows share a language and symbol, which one lands in row 0
            // is left to the database.
            DataTable dt = baza.PolDajDT_DA("select rokObOd, mcObOd, syJezyka, jakiVat, syFunKwVat, nzFunkcjiJez1, nzFunkcjiJez2, operZaloz, dataCzasZaloz, oper, dataCzas" +
                " from FKFunKwVatJez where SyJezyka=@0 and SyFunKwVat=@1", syJezyka, DbType.AnsiString, syJezyka.Length, syFunKwVat, DbType.AnsiString, syFunKwVat.Length);
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            // An empty JakiVat makes the [0] index throw, and a null DataCzasZaloz or DataCzas
            // makes its cast throw, so those columns must be filled.
            return new FKFunKwVatJez(Convert.ToInt32(r["RokObOd"]), Convert.ToInt32(r["McObOd"]), r["SyJezyka"].ToString(), r["JakiVat"].ToString()[0],
                r["SyFunKwVat"].ToString(), r["NzFunkcjiJez1"].ToString(), r["NzFunkcjiJez2"].ToString(),
                r["OperZaloz"].ToString(), (DateTime)r["DataCzasZaloz"], r["Oper"].ToString(), (DateTime)r["DataCzas"]);
        }

        public bool Dopisz()
        {
            // Eleven triples bind @0 to @10 in column order; the method returns true
            // unconditionally.
            baza.PolBezW("insert into FKFunKwVatJez(RokObOd, McObOd, SyJezyka, JakiVat, SyFunKwVat, NzFunkcjiJez1, NzFunkcjiJez2, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                " values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)",
                rokObOd, DbType.Int16, 2, mcObOd, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length, jakiVat.ToString(), DbType.AnsiStringFixedLength, 1,
                syFunKwVat, DbType.AnsiString, syFunKwVat.Length, nzFunkcjiJez1, DbType.AnsiString, nzFunkcjiJez1.Length, nzFunkcjiJez2, DbType.AnsiString, nzFunkcjiJez2.Length,
                operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public bool Modyfikuj()
        {
            // Updates every row with this language and symbol, whatever its RokObOd, McObOd or
            // JakiVat. Those columns and the creation fields stay unchanged. @0 and @1 form the
            // key, and the names and operator follow from @2.
            baza.PolBezW("update FKFunKwVatJez set NzFunkcjiJez1=@2, NzFunkcjiJez2=@3, Oper=@4, DataCzas=@5 where SyJezyka=@0 and SyFunKwVat=@1",
                syJezyka, DbType.AnsiString, syJezyka.Length, syFunKwVat, DbType.AnsiString, syFunKwVat.Length,
                nzFunkcjiJez1, DbType.AnsiString, nzFunkcjiJez1.Length, nzFunkcjiJez2, DbType.AnsiString, nzFunkcjiJez2.Length,
                oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }
    }
}
