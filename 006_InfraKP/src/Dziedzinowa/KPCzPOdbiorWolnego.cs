/*
 * Turns one row of time off taken for overtime into a KPCzPOdbiorWolnego object. Each field is
 * read from the column of the same name, and the object has no database access of its own.
 */
using System;
using System.Data;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Odbiór czasu wolnego za godziny nadliczbowe zapisu ewidencji (tabela KPCzPOdbiorWolnego)
    /// </summary>
    public class KPCzPOdbiorWolnego
    {
        public int? nrEwid;
        public int? lpPoz;
        public char? typUmowy;
        public string nrUmowy;
        /// <summary>
        /// Together with nrEwid, typUmowy and nrUmowy, lpZapisu names the working-time record whose
        /// overtime is being taken as time off.
        /// </summary>
        public int? lpZapisu;
        public DateTime? dataOdbioru;
        /// <summary>
        /// The hour of taking time off is read into its own DateTime?, apart from dataOdbioru.
        /// </summary>
        public DateTime? godzinaOdbioru;
        public decimal? czasWolny;
        public decimal? przelicznik;
        public int? nrAbsencji;
        public bool? decyzjaPracodawcy;
        public string oper;
        public DateTime? dataCzas;

        public static KPCzPOdbiorWolnego DataRow2KPCzPOdbiorWolnego(DataRow dr)
        {
            KPCzPOdbiorWolnego x = new KPCzPOdbiorWolnego();
            x.nrEwid = Kol.I(dr, "NrEwid");
            x.lpPoz = Kol.I(dr, "LpPoz");
            x.typUmowy = Kol.C(dr, "TypUmowy");
            x.nrUmowy = Kol.T(dr, "NrUmowy");
            x.lpZapisu = Kol.I(dr, "LpZapisu");
            x.dataOdbioru = Kol.Dt(dr, "DataOdbioru");
            x.godzinaOdbioru = Kol.Dt(dr, "GodzinaOdbioru");
            x.czasWolny = Kol.D(dr, "CzasWolny");
            x.przelicznik = Kol.D(dr, "Przelicznik");
            x.nrAbsencji = Kol.I(dr, "NrAbsencji");
            x.decyzjaPracodawcy = Kol.B(dr, "DecyzjaPracodawcy");
            x.oper = Kol.T(dr, "Oper");
            x.dataCzas = Kol.Dt(dr, "DataCzas");
            return x;
        }
    }
}
