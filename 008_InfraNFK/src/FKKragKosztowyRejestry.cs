/*
 * Reads and inserts the rows of FKKragKosztowyRejestry that link a cost circle of a period to a
 * register, through a static database handle that SetBaza must set first.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Rejestry kręgu kosztowego okresu (tabela FKKragKosztowyRejestry): krąg (FKKragKosztowyWyk) i rejestr, którego dowody obejmuje</summary>
    [InitDb]
    public class FKKragKosztowyRejestry
    {
        public int? okresO;
        public string syKregu;
        public string syRejestru;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Rejestry kręgów okresu do tabeli FKKragKosztowyRejestry zbioru</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            // Loads every link of the period into the FKKragKosztowyRejestry table of the given
            // set, with no sorting, and returns whatever PolDajDS_DA returns.
            return baza.PolDajDS_DA("select OkresO, SyKregu, SyRejestru, OperZaloz, DataCzasZaloz, Oper, DataCzas from FKKragKosztowyRejestry where OkresO=@0",
                "FKKragKosztowyRejestry", ds, okresO, DbType.Int16, 2);
        }

        public bool Dopisz()
        {
            // When the creation operator or time is unset, the last-change value is written into
            // the creation column too, so a row built with only oper and dataCzas still gets a
            // creation stamp.
            baza.PolBezW("insert into FKKragKosztowyRejestry (OkresO, SyKregu, SyRejestru, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6)",
                okresO, DbType.Int16, 2, syKregu, DbType.AnsiString, 0, syRejestru, DbType.AnsiString, 0,
                operZaloz ?? oper, DbType.AnsiString, 0, dataCzasZaloz ?? dataCzas, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8);
            // Returns true unconditionally; it never reports false.
            return true;
        }

        public static FKKragKosztowyRejestry DataRow2FKKragKosztowyRejestry(DataRow dr)
        {
            return new FKKragKosztowyRejestry
            {
                okresO = PolaFK.I(dr, "OkresO"), syKregu = PolaFK.T(dr, "SyKregu"), syRejestru = PolaFK.T(dr, "SyRejestru"), operZaloz = PolaFK.T(dr, "OperZaloz"),
                dataCzasZaloz = PolaFK.D(dr, "DataCzasZaloz"), oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }
}
