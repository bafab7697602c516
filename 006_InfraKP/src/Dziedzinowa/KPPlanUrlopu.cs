/*
 * Holds one leave-plan entry as nullable fields and builds it from a data row; the class runs no
 * queries of its own.
 */
using System;
using System.Data;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Pozycja planu urlopów (tabela KPPlanUrlopu); nrAbsencji wiąże plan z zarejestrowaną absencją
    /// </summary>
    public class KPPlanUrlopu
    {
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public char? podstDodat;
        public DateTime? okresOd;
        public DateTime? okresDo;
        public string kodAbsencji;
        public int? nrAbsencji;
        public string uwagi;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Fills every field from the row's column of the same name, one field per column from
        /// NrEwid to DataCzas.
        /// </summary>
        public static KPPlanUrlopu DataRow2KPPlanUrlopu(DataRow dr)
        {
            KPPlanUrlopu x = new KPPlanUrlopu();
            x.nrEwid = Kol.I(dr, "NrEwid");
            x.typUmowy = Kol.C(dr, "TypUmowy");
            x.nrUmowy = Kol.T(dr, "NrUmowy");
            x.podstDodat = Kol.C(dr, "PodstDodat");
            x.okresOd = Kol.Dt(dr, "OkresOd");
            x.okresDo = Kol.Dt(dr, "OkresDo");
            x.kodAbsencji = Kol.T(dr, "KodAbsencji");
            x.nrAbsencji = Kol.I(dr, "NrAbsencji");
            x.uwagi = Kol.T(dr, "Uwagi");
            x.oper = Kol.T(dr, "Oper");
            x.dataCzas = Kol.Dt(dr, "DataCzas");
            return x;
        }
    }
}
