/*
 * Builds parameter arrays and reads row values for this module's DostepBd calls. Par turns a value
 * into a (value, DbType, size) triple, and L concatenates the triples so that the n-th one becomes
 * @n. Kol does the reverse on reading, mapping DBNull or a missing column to null.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Infra.KP
{
    /// <summary>Parametry zapytań DostepBd: trójki (wartość, DbType, rozmiar); null idzie jako DBNull z rozmiarem 1</summary>
    internal static class Par
    {
        /// <summary>
        /// An empty string is sent with size 1 too, not 0.
        /// </summary>
        public static object[] T(string w) => new object[] { (object)w ?? DBNull.Value, DbType.AnsiString, w == null || w.Length == 0 ? 1 : w.Length };
        /// <summary>
        /// A char is sent as one-character text.
        /// </summary>
        public static object[] C(char? w) => T(w.HasValue ? w.Value.ToString() : null);
        public static object[] I(int? w) => new object[] { (object)w ?? DBNull.Value, DbType.Int32, w.HasValue ? 4 : 1 };
        public static object[] D(decimal? w) => new object[] { (object)w ?? DBNull.Value, DbType.Decimal, w.HasValue ? 9 : 1 };
        public static object[] B(bool? w) => new object[] { (object)w ?? DBNull.Value, DbType.Boolean, 1 };
        public static object[] Dt(DateTime? w) => new object[] { (object)w ?? DBNull.Value, DbType.DateTime, w.HasValue ? 8 : 1 };

        /// <summary>Trójki kolejnych parametrów (@0, @1, …) w jednej tablicy</summary>
        public static object[] L(params object[][] parametry)
        {
            List<object> wynik = new List<object>();
            foreach (object[] p in parametry) wynik.AddRange(p);
            // Example: L(T("KP"), I(2024)) gives {"KP", AnsiString, 2, 2024, Int32, 4}, so "KP" is
            // @0 and 2024 is @1.
            return wynik.ToArray();
        }
    }

    /// <summary>Odczyt wartości kolumn wiersza danych (DBNull i brak kolumny: null; teksty bez spacji na końcu)</summary>
    internal static class Kol
    {
        static object W(DataRow dr, string kolumna) => dr.Table.Columns.Contains(kolumna) && !dr.IsNull(kolumna) ? dr[kolumna] : null;
        public static string T(DataRow dr, string k) { object w = W(dr, k); return w == null ? null : w.ToString().TrimEnd(); }
        /// <summary>
        /// Only the first character of the trimmed text is kept; empty text gives null.
        /// </summary>
        public static char? C(DataRow dr, string k) { string w = T(dr, k); return string.IsNullOrEmpty(w) ? (char?)null : w[0]; }
        public static int? I(DataRow dr, string k) { object w = W(dr, k); return w == null ? (int?)null : Convert.ToInt32(w); }
        public static decimal? D(DataRow dr, string k) { object w = W(dr, k); return w == null ? (decimal?)null : Convert.ToDecimal(w); }
        public static bool? B(DataRow dr, string k) { object w = W(dr, k); return w == null ? (bool?)null : Convert.ToBoolean(w); }
        public static DateTime? Dt(DataRow dr, string k) { object w = W(dr, k); return w == null ? (DateTime?)null : Convert.ToDateTime(w); }
    }
}
