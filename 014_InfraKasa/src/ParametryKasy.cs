/*
 * Builds SQL parameter lists and reads typed values from DataRow columns for the kasa classes.
 * Each writer returns a triple of value, DbType and size, with null turned into DBNull. L joins
 * the triples in argument order, so the nth triple fills placeholder @n.
 */
using System;
using System.Data;
using System.Linq;

namespace Infra.Kasa
{
    /// <summary>Parametry poleceń SQL (trójki wartość, typ, rozmiar) i odczyt kolumn wierszy dla klas kasy</summary>
    internal static class ParametryKasy
    {
        internal static object[] L(params object[][] parametry) => parametry.SelectMany(p => p).ToArray();
        /// <summary>
        /// The size is the string length, or 1 for null or empty text. An empty string is sent as
        /// itself, not as DBNull.
        /// </summary>
        internal static object[] T(string w) => new object[] { (object)w ?? DBNull.Value, DbType.AnsiString, w == null || w.Length == 0 ? 1 : w.Length };
        internal static object[] C(char? w) => T(w.HasValue ? w.Value.ToString() : null);
        internal static object[] I(int? w) => new object[] { (object)w ?? DBNull.Value, DbType.Int32, 4 };
        /// <summary>
        /// The int is cast to short. Outside the Int16 range it wraps under default unchecked
        /// arithmetic, so 40000 becomes -25536.
        /// </summary>
        internal static object[] S(int? w) => new object[] { w.HasValue ? (object)(short)w.Value : DBNull.Value, DbType.Int16, 2 };
        internal static object[] D(decimal? w) => new object[] { (object)w ?? DBNull.Value, DbType.Decimal, 9 };
        internal static object[] B(bool? w) => new object[] { (object)w ?? DBNull.Value, DbType.Boolean, 1 };
        internal static object[] Dt(DateTime? w) => new object[] { (object)w ?? DBNull.Value, DbType.DateTime, 8 };

        internal static string T(DataRow r, string k) => r.IsNull(k) ? null : r[k].ToString();
        /// <summary>
        /// Returns the first character of the column text, or null when the column is null or
        /// empty.
        /// </summary>
        internal static char? C(DataRow r, string k) => r.IsNull(k) || r[k].ToString().Length == 0 ? (char?)null : r[k].ToString()[0];
        internal static int? I(DataRow r, string k) => r.IsNull(k) ? (int?)null : Convert.ToInt32(r[k]);
        internal static decimal? D(DataRow r, string k) => r.IsNull(k) ? (decimal?)null : Convert.ToDecimal(r[k]);
        internal static bool? B(DataRow r, string k) => r.IsNull(k) ? (bool?)null : Convert.ToBoolean(r[k]);
        internal static DateTime? Dt(DataRow r, string k) => r.IsNull(k) ? (DateTime?)null : Convert.ToDateTime(r[k]);
    }
}
