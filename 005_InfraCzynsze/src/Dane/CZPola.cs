using System;
using System.Data;

namespace Infra.Czynsze
{
    /// <summary>
    /// Pomoc klas danych czynszów: parametry zapytań (trójki wartość, typ, rozmiar: @0, @1, …) i odczyt pól wiersza
    /// </summary>
    internal static class CZPola
    {
        /// <summary>Parametry z wartości: typ bazy wg typu wartości; null to NULL bez typu (typ daje kolumna), znak to tekst jednoznakowy</summary>
        public static object[] Par(params object[] wartosci)
        {
            object[] p = new object[wartosci.Length * 3];
            for (int i = 0; i < wartosci.Length; i++)
            {
                object w = wartosci[i];
                if (w is char) w = w.ToString();
                DbType typ = w is int ? DbType.Int32 : w is decimal ? DbType.Decimal : w is DateTime ? DbType.DateTime
                    : w is bool ? DbType.Boolean : w == null ? DbType.Object : DbType.AnsiString;
                p[i * 3] = w;
                p[i * 3 + 1] = typ;
                p[i * 3 + 2] = w is string ? Math.Max(1, ((string)w).Length) : 0;
            }
            return p;
        }

        public static string Str(DataRow dr, string kolumna) { return dr.IsNull(kolumna) ? "" : dr[kolumna].ToString(); }
        public static int? Int(DataRow dr, string kolumna) { return dr.IsNull(kolumna) ? (int?)null : Convert.ToInt32(dr[kolumna]); }
        public static decimal? Dec(DataRow dr, string kolumna) { return dr.IsNull(kolumna) ? (decimal?)null : Convert.ToDecimal(dr[kolumna]); }
        public static DateTime? Dat(DataRow dr, string kolumna) { return dr.IsNull(kolumna) ? (DateTime?)null : Convert.ToDateTime(dr[kolumna]); }
        public static bool? Bool(DataRow dr, string kolumna) { return dr.IsNull(kolumna) ? (bool?)null : Convert.ToBoolean(dr[kolumna]); }
        public static char? Znak(DataRow dr, string kolumna)
        {
            string s = Str(dr, kolumna);
            return s.Length == 0 ? (char?)null : s[0];
        }
    }
}
