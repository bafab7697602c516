using System;
using System.Data;
using System.Linq;

namespace Infra.Bazy
{
    /// <summary>Pomocnicze operacje na danych z bazy</summary>
    public static class Narzedzia
    {
        /// <summary>Obiekty klasy dziedzinowej z wierszy tabeli (konwersja: np. KPKHP.DataRow2KPKHP)</summary>
        public static T[] DataTable2Obiekt<T>(this DataTable dt, Func<DataRow, T> konwersja)
        {
            return dt.Rows.Cast<DataRow>().Select(konwersja).ToArray();
        }

        /// <summary>Obiekty z wierszy pierwszej tabeli zbioru (pusty zbiór: brak obiektów)</summary>
        public static T[] DataTable2Obiekt<T>(this DataSet ds, Func<DataRow, T> konwersja)
        {
            return ds.Tables.Count == 0 ? new T[0] : DataTable2Obiekt(ds.Tables[0], konwersja);
        }
    }
}
