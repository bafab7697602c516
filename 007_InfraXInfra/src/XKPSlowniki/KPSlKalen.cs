/*
 * Loads work calendars into a DataSet table and turns each row into an object; SetBaza must run
 * before DajWszystko, because the query goes through the shared static database handle.
 */
using System;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra.XKPSlowniki
{
    /// <summary>
    /// Słownik kalendarzy pracy (KP); klasa dostaje bazę jak inne klasy słowników
    /// </summary>
    [Infra.Formy.InitDb]
    public class KPSlKalen
    {
        static DostepBd baza;

        public int nrKalend;
        public char systemCzasuPracy;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Wszystkie kalendarze (tabela KPSlKalen w ds)</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select NrKal, SystemCzasuPracy from KPSlKalen", "KPSlKalen", ds);
            return ds;
        }

        public static KPSlKalen DataRow2KPSlKalen(DataRow dr)
        {
            // A null or empty SystemCzasuPracy becomes a space; otherwise only its first character
            // is kept, so "AB" gives 'A'.
            string system = dr.IsNull("SystemCzasuPracy") ? "" : dr["SystemCzasuPracy"].ToString();
            return new KPSlKalen { nrKalend = Convert.ToInt32(dr["NrKal"]), systemCzasuPracy = system.Length == 0 ? ' ' : system[0] };
        }
    }
}
