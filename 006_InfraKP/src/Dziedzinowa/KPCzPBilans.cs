/*
 * Turns one row of the monthly working-time balance into a KPCzPBilans object; the class holds no
 * database access and only carries the values. Each field is read from the column of the same
 * name, with no checks and no derived values.
 */
using System;
using System.Data;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Bilans czasu pracy umowy za miesiąc w okresie rozliczeniowym kalendarza (tabela KPCzPBilans); godziny GG.MM
    /// </summary>
    public class KPCzPBilans
    {
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public char? podstDodat;
        public int? rok;
        public int? miesiac;
        public short? okresR;
        public short? nrKal;
        public decimal? godzNom;
        public decimal? godzPracy;
        public decimal? godzNomOkresR;
        public decimal? godzPracyOkresR;
        public decimal? godzPracyOkresRPrzel;
        public decimal? godzNadl50;
        public decimal? godzNadl100;
        public decimal? godzDoOdbioru;
        public decimal? godzOdebrane;
        public bool? zamkniety;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Returns a new object on every call; the row is only read, never changed.
        /// </summary>
        public static KPCzPBilans DataRow2KPCzPBilans(DataRow dr)
        {
            KPCzPBilans x = new KPCzPBilans();
            x.nrEwid = Kol.I(dr, "NrEwid");
            x.typUmowy = Kol.C(dr, "TypUmowy");
            x.nrUmowy = Kol.T(dr, "NrUmowy");
            x.podstDodat = Kol.C(dr, "PodstDodat");
            x.rok = Kol.I(dr, "Rok");
            x.miesiac = Kol.I(dr, "Miesiac");
            // OkresR and NrKal are read as int and narrowed to short? by an explicit cast; a null
            // column value stays null.
            x.okresR = (short?)Kol.I(dr, "OkresR");
            x.nrKal = (short?)Kol.I(dr, "NrKal");
            x.godzNom = Kol.D(dr, "GodzNom");
            x.godzPracy = Kol.D(dr, "GodzPracy");
            x.godzNomOkresR = Kol.D(dr, "GodzNomOkresR");
            x.godzPracyOkresR = Kol.D(dr, "GodzPracyOkresR");
            x.godzPracyOkresRPrzel = Kol.D(dr, "GodzPracyOkresRPrzel");
            x.godzNadl50 = Kol.D(dr, "GodzNadl50");
            x.godzNadl100 = Kol.D(dr, "GodzNadl100");
            x.godzDoOdbioru = Kol.D(dr, "GodzDoOdbioru");
            x.godzOdebrane = Kol.D(dr, "GodzOdebrane");
            x.zamkniety = Kol.B(dr, "Zamkniety");
            x.oper = Kol.T(dr, "Oper");
            x.dataCzas = Kol.Dt(dr, "DataCzas");
            return x;
        }
    }
}
