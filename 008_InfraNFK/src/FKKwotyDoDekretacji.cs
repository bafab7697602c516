/*
 * Maps the amounts to be posted (FKKwotyDoDekretacji) between rows and objects through a static
 * database handle that SetBaza must set first. All readers extend the Wszystko query, which
 * filters by period; the widest one also filters by block flag, VAT-item flag and the date from
 * which the amount applies. DataRow2FKKwotyDoDekretacji turns rows into objects and reads missing
 * flags as false.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Kwota do dekretacji (tabela FKKwotyDoDekretacji): kod kwoty dokumentu rodzaju rejestru, którą schemat dekretuje
    /// (np. 10KA(KD) - kwota dokumentu kasowego, 10ZK(B) - brutto zakupu), z nazwą, znacznikiem pozycji VAT, blokadą
    /// i datą, od której obowiązuje. Kluczem jest okres i kod kwoty.
    /// </summary>
    [InitDb]
    public class FKKwotyDoDekretacji
    {
        public int? okresO;
        public string kwotaKod;
        public string rdRejestru;
        public string nzKwoty;
        public string nzKwotySkrot;
        public bool czyPozVat;
        public bool blokada;
        public DateTime? dataObowOd;
        public string opis255;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        const string Kolumny = "OkresO, KwotaKod, RdRejestru, NzKwoty, NzKwotySkrot, CzyPozVat, Blokada, DataObowOd, Opis255, OperZaloz, DataCzasZaloz, Oper, DataCzas";
        /// <summary>
        /// Stops after the period filter so readers can add conditions or an order.
        /// </summary>
        const string Wszystko = "select " + Kolumny + " from FKKwotyDoDekretacji where OkresO=@0";

        public static FKKwotyDoDekretacji DajObiekt(int okresO, string kwotaKod)
        {
            DataTable dt = baza.PolDajDT_DA(Wszystko + " and KwotaKod=@1", okresO, DbType.Int16, 2, kwotaKod ?? "", DbType.AnsiString, 0);
            // A null code is sent as an empty string; only the first row is mapped, and no row
            // gives null.
            return dt.Rows.Count > 0 ? DataRow2FKKwotyDoDekretacji(dt.Rows[0]) : null;
        }

        /// <summary>Wszystkie kwoty okresu (tabela FKKwotyDoDekretacji)</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            // Fills the FKKwotyDoDekretacji table of the given set, sorted by register kind then
            // code, and returns the same set.
            baza.PolDajDS_DA(Wszystko + " order by RdRejestru, KwotaKod", "FKKwotyDoDekretacji", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Kwoty rodzaju rejestru</summary>
        public static DataSet DajWszystkoOkresORdRejestru(DataSet ds, string rdRejestru, XOkresy okres)
        {
            // The period number is read from okres, so a null okres throws NullReferenceException
            // before any query.
            baza.PolDajDS_DA(Wszystko + " and RdRejestru=@1 order by KwotaKod", "FKKwotyDoDekretacji", ds,
                okres.okresO, DbType.Int16, 2, rdRejestru ?? "", DbType.AnsiString, 0);
            return ds;
        }

        /// <summary>Kwoty rodzaju rejestru o podanej blokadzie i znaczniku pozycji VAT, obowiązujące w dniu</summary>
        public static DataSet DajWszystkoOkresORdRejestruBlokadaCzyPozVatDataObowOd(DataSet ds, int okresO, string rdRejestru, bool blokada, bool czyPozVat, DateTime data)
        {
            // isnull maps a NULL flag to 0, so such rows count as false, as in
            // DataRow2FKKwotyDoDekretacji. data.Date drops the time: called at 14:30 on a day,
            // rows whose DataObowOd is midnight of that day or earlier match, later ones do not,
            // and rows with no DataObowOd always pass this date condition.
            baza.PolDajDS_DA(Wszystko + " and RdRejestru=@1 and isnull(Blokada, 0)=@2 and isnull(CzyPozVat, 0)=@3 and (DataObowOd is null or DataObowOd <= @4) order by KwotaKod",
                "FKKwotyDoDekretacji", ds, okresO, DbType.Int16, 2, rdRejestru ?? "", DbType.AnsiString, 0, blokada, DbType.Boolean, 1,
                czyPozVat, DbType.Boolean, 1, data.Date, DbType.DateTime, 8);
            return ds;
        }

        public bool Dopisz()
        {
            // Thirteen triples in Kolumny order; the two bool flags are bound as DbType.Boolean.
            // Returns true unconditionally.
            baza.PolBezW("insert into FKKwotyDoDekretacji (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)",
                okresO, DbType.Int16, 2, kwotaKod, DbType.AnsiString, 0, rdRejestru, DbType.AnsiString, 0, nzKwoty, DbType.AnsiString, 0, nzKwotySkrot, DbType.AnsiString, 0,
                czyPozVat, DbType.Boolean, 1, blokada, DbType.Boolean, 1, dataObowOd, DbType.DateTime, 8, opis255, DbType.AnsiString, 0,
                operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8);
            return true;
        }

        public static FKKwotyDoDekretacji DataRow2FKKwotyDoDekretacji(DataRow dr)
        {
            // The ?? false turns a NULL CzyPozVat or Blokada into false, so both fields can be
            // plain bools.
            return new FKKwotyDoDekretacji
            {
                okresO = PolaFK.I(dr, "OkresO"), kwotaKod = PolaFK.T(dr, "KwotaKod"), rdRejestru = PolaFK.T(dr, "RdRejestru"),
                nzKwoty = PolaFK.T(dr, "NzKwoty"), nzKwotySkrot = PolaFK.T(dr, "NzKwotySkrot"), czyPozVat = PolaFK.B(dr, "CzyPozVat") ?? false, blokada = PolaFK.B(dr, "Blokada") ?? false,
                dataObowOd = PolaFK.D(dr, "DataObowOd"), opis255 = PolaFK.T(dr, "Opis255"), operZaloz = PolaFK.T(dr, "OperZaloz"),
                dataCzasZaloz = PolaFK.D(dr, "DataCzasZaloz"), oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }
}
