/*
 * Loads the marker groups of one period into a DataSet, inserts a group row, and maps a DataRow to
 * an object. All database work goes through a static DostepBd that SetBaza must set first.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Grupa znaczników dokumentów okresu (tabela FKZnacznikiGrupa): symbol grupy, do której należą znaczniki FKZnacznikiWykaz, i jej nazwa</summary>
    [InitDb]
    public class FKZnacznikiGrupa
    {
        public int? okresO;
        public string znacznikiGrupa;
        public string znacznikiGrupaNz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Grupy znaczników okresu do tabeli FKZnacznikiGrupa zbioru</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            // Loads only rows of the given period, sorted by group symbol.
            return baza.PolDajDS_DA("select OkresO, ZnacznikiGrupa, ZnacznikiGrupaNz, Oper, DataCzas from FKZnacznikiGrupa where OkresO=@0 order by ZnacznikiGrupa",
                "FKZnacznikiGrupa", ds, okresO, DbType.Int16, 2);
        }

        public bool Dopisz()
        {
            // Unlike FKZnacznikiWykaz.Dopisz, this takes oper and dataCzas from the fields as they
            // stand. Null fields are passed without conversion to DBNull, and strings are sent
            // with size 0.
            baza.PolBezW("insert into FKZnacznikiGrupa (OkresO, ZnacznikiGrupa, ZnacznikiGrupaNz, Oper, DataCzas) values (@0, @1, @2, @3, @4)",
                okresO, DbType.Int16, 2, znacznikiGrupa, DbType.AnsiString, 0, znacznikiGrupaNz, DbType.AnsiString, 0, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8);
            return true;
        }

        public static FKZnacznikiGrupa DataRow2FKZnacznikiGrupa(DataRow dr)
        {
            return new FKZnacznikiGrupa
            {
                okresO = PolaFK.I(dr, "OkresO"), znacznikiGrupa = PolaFK.T(dr, "ZnacznikiGrupa"), znacznikiGrupaNz = PolaFK.T(dr, "ZnacznikiGrupaNz"),
                oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }
}
