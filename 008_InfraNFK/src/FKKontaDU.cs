using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Słownik DU konta syntetycznego okresu (tabela FKKontaDU): słowniki dodatkowych urządzeń (np. klasyfikacji
    /// budżetowej), których symbole dekrety na koncie (i jego analitykach) niosą. Kluczem jest okres, konto i słownik.
    /// </summary>
    [InitDb]
    public class FKKontaDU
    {
        public int? okresO;
        public string konto;
        public string sySlow;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        const string Kolumny = "OkresO, Konto, SySlow, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        /// <summary>
        /// Słowniki DU konta syntetycznego: zapisane dla niego albo dla jego analityk (konto, znak rozdzielający, dalsze
        /// człony - także ujęte w znaki otwierający i zamykający)
        /// </summary>
        public static DataTable WykazKontoDU(string kontoSynt, char znakR, char znakOtw, char znakZam, XOkresy okres)
        {
            return baza.PolDajDT_DA("select " + Kolumny + " from FKKontaDU where OkresO=@0 and (Konto=@1 or Konto like @2) order by Konto, SySlow",
                okres.okresO, DbType.Int16, 2, kontoSynt, DbType.AnsiString, 0, kontoSynt + znakR + "%", DbType.AnsiString, 0);
        }

        public static DataSet DajWszystkoDlaOkresuO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from FKKontaDU where OkresO=@0 order by Konto, SySlow", "FKKontaDU", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into FKKontaDU (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6)", okresO, DbType.Int16, 2, konto, DbType.AnsiString, 0,
                sySlow, DbType.AnsiString, 0, operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8);
            return true;
        }

        public static FKKontaDU DataRow2FKKontaDU(DataRow dr)
        {
            return new FKKontaDU
            {
                okresO = PolaFK.I(dr, "OkresO"), konto = PolaFK.T(dr, "Konto"), sySlow = PolaFK.T(dr, "SySlow"), operZaloz = PolaFK.T(dr, "OperZaloz"),
                dataCzasZaloz = PolaFK.D(dr, "DataCzasZaloz"), oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }
}
