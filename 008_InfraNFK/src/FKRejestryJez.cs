/*
 * Keeps the name of an accounting register in another language, one row per period, language and
 * register. All members use one shared DostepBd that SetBaza must assign first.
 * DajWszystkoFrmFKRejestryJez lists every register of the period next to its translation.
 * DajObiekt and DataRow2FKRejestryJez rebuild objects from rows, and Dopisz and Modyfikuj write a
 * new translation or change an existing one.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Nazwa rejestru w języku obcym (kluczem jest okres, język i rejestr)</summary>
    [InitDb]
    public class FKRejestryJez
    {
        /// <summary>
        /// Period key, sent as a 16-bit integer in every statement, so it must fit the Int16 range.
        /// </summary>
        public int okresO;
        public string syJezyka = "";
        public string syRejestru = "";
        public string nzRejestruJez = "";
        public string operZaloz = "";
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        /// <summary>
        /// Static and shared; it is null until SetBaza runs.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public FKRejestryJez(int okresO, string syJezyka, string syRejestru, string nzRejestruJez, string operZaloz, DateTime dataCzasZaloz, string oper, DateTime dataCzas)
        {
            this.okresO = okresO;
            this.syJezyka = syJezyka;
            this.syRejestru = syRejestru;
            // A null name becomes empty, because Dopisz and Modyfikuj read nzRejestruJez.Length
            // for the parameter size.
            this.nzRejestruJez = nzRejestruJez ?? "";
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>Rejestry okresu z nazwą w języku (tabela Tlumaczenia; bez tłumaczenia: pusta nazwa)</summary>
        public static DataSet DajWszystkoFrmFKRejestryJez(DataSet ds, string syJezyka, XOkresy okres)
        {
            // Starts from FKRejestry and tests the language in the join condition instead of
            // WHERE. Every register of the period is therefore listed, and one without a
            // translation gets null NzRejestruJez, Oper and DataCzas. The period triple comes
            // before the language triple to match @0 and @1.
            baza.PolDajDS_DA("select r.OkresO, r.SyRejestru, r.NzRejestru, j.NzRejestruJez, j.Oper, j.DataCzas from FKRejestry r" +
                " left outer join FKRejestryJez j on j.OkresO=r.OkresO and j.SyRejestru=r.SyRejestru and j.SyJezyka=@1 where r.OkresO=@0 order by r.LpRejestru, r.SyRejestru",
                "Tlumaczenia", ds, okres.okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length);
            return ds;
        }

        /// <summary>Nazwy rejestrów w językach w okresie (tabela FKRejestryJez)</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            // Plain rows of the period for all languages, in table FKRejestryJez, in the shape
            // DataRow2FKRejestryJez expects.
            return baza.PolDajDS_DA("select okresO, syJezyka, syRejestru, nzRejestruJez, operZaloz, dataCzasZaloz, oper, dataCzas from FKRejestryJez where OkresO=@0",
                "FKRejestryJez", ds, okresO, DbType.Int16, 2);
        }

        /// <summary>
        /// Null timestamps become the class default date; other columns go through ToString, so a
        /// null becomes an empty string.
        /// </summary>
        public static FKRejestryJez DataRow2FKRejestryJez(DataRow r)
        {
            return new FKRejestryJez(Convert.ToInt32(r["OkresO"]), r["SyJezyka"].ToString(), r["SyRejestru"].ToString(), r["NzRejestruJez"].ToString(),
                r["OperZaloz"].ToString(), r["DataCzasZaloz"] == DBNull.Value ? Convert.ToDateTime("1-1-1753") : (DateTime)r["DataCzasZaloz"], r["Oper"].ToString(),
                r["DataCzas"] == DBNull.Value ? Convert.ToDateTime("1-1-1753") : (DateTime)r["DataCzas"]);
        }

        /// <summary>
        /// One translation by its full key, or null when the row does not exist.
        /// </summary>
        public static FKRejestryJez DajObiekt(int okresO, string syJezyka, string syRejestru)
        {
            DataTable dt = baza.PolDajDT_DA("select okresO, syJezyka, syRejestru, nzRejestruJez, operZaloz, dataCzasZaloz, oper, dataCzas from FKRejestryJez" +
                " where OkresO=@0 and SyJezyka=@1 and SyRejestru=@2",
                okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length, syRejestru, DbType.AnsiString, syRejestru.Length);
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            return new FKRejestryJez(Convert.ToInt32(r["OkresO"]), r["SyJezyka"].ToString(), r["SyRejestru"].ToString(), r["NzRejestruJez"].ToString(),
                r["OperZaloz"].ToString(), (DateTime)r["DataCzasZaloz"], r["Oper"].ToString(), (DateTime)r["DataCzas"]);
        }

        /// <summary>
        /// Inserts every field, with placeholders bound in triple order; an error from PolBezW
        /// propagates, otherwise the result is true.
        /// </summary>
        public bool Dopisz()
        {
            baza.PolBezW("insert into FKRejestryJez(OkresO, SyJezyka, SyRejestru, NzRejestruJez, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7)",
                okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length, syRejestru, DbType.AnsiString, syRejestru.Length, nzRejestruJez, DbType.AnsiString, nzRejestruJez.Length,
                operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public bool Modyfikuj()
        {
            baza.PolBezW("update FKRejestryJez set NzRejestruJez=@3, Oper=@4, DataCzas=@5 where OkresO=@0 and SyJezyka=@1 and SyRejestru=@2",
                okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length, syRejestru, DbType.AnsiString, syRejestru.Length, nzRejestruJez, DbType.AnsiString, nzRejestruJez.Length,
                oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }
    }
}
