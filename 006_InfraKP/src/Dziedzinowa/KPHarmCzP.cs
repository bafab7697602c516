/*
 * Turns one day of a contract's work schedule into a KPHarmCzP object. Each field is read from the
 * column of the same name, with no checks, and the class has no database access of its own.
 */
using System;
using System.Data;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Dzień harmonogramu czasu pracy umowy (tabela KPHarmCzP): kalendarz, okres rozliczeniowy, rodzaj dnia, zmiana, planowany początek pracy, godziny nominalne (GG.MM), absencja dnia, zamknięcie miesiąca
    /// </summary>
    public class KPHarmCzP
    {
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public DateTime? dataDD;
        public char? podstDodat;
        /// <summary>
        /// Here nrKal is int?, while KPCzPBilans holds the same column as short?.
        /// </summary>
        public int? nrKal;
        public short? okresR;
        public string rodzajDnia;
        public int? nrZmiany;
        public DateTime? planRozpPracy;
        public decimal? godzNomin;
        public string kodAbsencji;
        public int? nrAbsencji;
        public bool? zamkniety;
        public string oper;
        public DateTime? dataCzas;

        public static KPHarmCzP DataRow2KPHarmCzP(DataRow dr)
        {
            KPHarmCzP x = new KPHarmCzP();
            x.nrEwid = Kol.I(dr, "NrEwid");
            x.typUmowy = Kol.C(dr, "TypUmowy");
            x.nrUmowy = Kol.T(dr, "NrUmowy");
            x.dataDD = Kol.Dt(dr, "DataDD");
            x.podstDodat = Kol.C(dr, "PodstDodat");
            x.nrKal = Kol.I(dr, "NrKal");
            // OkresR is read as int and narrowed to short? by an explicit cast; a null stays null.
            x.okresR = (short?)Kol.I(dr, "OkresR");
            x.rodzajDnia = Kol.T(dr, "RodzajDnia");
            x.nrZmiany = Kol.I(dr, "NrZmiany");
            x.planRozpPracy = Kol.Dt(dr, "PlanRozpPracy");
            x.godzNomin = Kol.D(dr, "GodzNomin");
            x.kodAbsencji = Kol.T(dr, "KodAbsencji");
            x.nrAbsencji = Kol.I(dr, "NrAbsencji");
            x.zamkniety = Kol.B(dr, "Zamkniety");
            x.oper = Kol.T(dr, "Oper");
            x.dataCzas = Kol.Dt(dr, "DataCzas");
            return x;
        }
    }
}
