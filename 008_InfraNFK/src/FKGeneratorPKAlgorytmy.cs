/*
 * Lists and inserts the generator algorithms of one accounting period through a static DostepBd
 * set by SetBaza. Dopisz fills in missing creation data from the current operator and time.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Algorytmy generatora poleceń księgowania okresu (tabela FKGeneratorPKAlgorytmy): symbol algorytmu (FKGeneratorPKWykaz.Algorytm) i jego nazwa</summary>
    [InitDb]
    public class FKGeneratorPKAlgorytmy
    {
        public int? okresO;
        public string algorytm;
        public string nzAlgorytmu;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Algorytmy okresu do tabeli FKGeneratorPKAlgorytmy zbioru</summary>
        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            // Unlike the other list methods, this returns whatever PolDajDS_DA returns instead of
            // returning ds directly.
            return baza.PolDajDS_DA("select OkresO, Algorytm, NzAlgorytmu, OperZaloz, DataCzasZaloz, Oper, DataCzas from FKGeneratorPKAlgorytmy where OkresO=@0",
                "FKGeneratorPKAlgorytmy", ds, okresO, DbType.Int16, 2);
        }

        public bool Dopisz()
        {
            // When operZaloz or dataCzasZaloz is null, the insert records oper and dataCzas as the
            // creation data. A new object with only the current operator set therefore gets both
            // pairs of columns filled alike. String sizes are passed as 0.
            baza.PolBezW("insert into FKGeneratorPKAlgorytmy (OkresO, Algorytm, NzAlgorytmu, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6)",
                okresO, DbType.Int16, 2, algorytm, DbType.AnsiString, 0, nzAlgorytmu, DbType.AnsiString, 0,
                operZaloz ?? oper, DbType.AnsiString, 0, dataCzasZaloz ?? dataCzas, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8);
            return true;
        }

        public static FKGeneratorPKAlgorytmy DataRow2FKGeneratorPKAlgorytmy(DataRow dr)
        {
            return new FKGeneratorPKAlgorytmy
            {
                okresO = PolaFK.I(dr, "OkresO"), algorytm = PolaFK.T(dr, "Algorytm"), nzAlgorytmu = PolaFK.T(dr, "NzAlgorytmu"), operZaloz = PolaFK.T(dr, "OperZaloz"),
                dataCzasZaloz = PolaFK.D(dr, "DataCzasZaloz"), oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }
}
