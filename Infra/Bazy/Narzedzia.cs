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

        /// <summary>Przepisuje do wiersza cel wartości kolumn o tych samych nazwach z wiersza zrodlo (poza kolumnami tylko do odczytu)</summary>
        public static void KopiujWiersz(DataRow zrodlo, DataRow cel)
        {
            foreach (DataColumn k in zrodlo.Table.Columns)
            {
                DataColumn c = cel.Table.Columns[k.ColumnName];
                if (c == null || c.ReadOnly || c.Expression.Length > 0) continue;
                cel[c] = zrodlo[k];
            }
        }
    }
}
