using System;
using System.Data;

namespace Infra.NFK
{
    /// <summary>Odczyt pól wiersza bazy do pól klas dziedzinowych schematów (DBNull i brak kolumny dają null)</summary>
    internal static class PolaFK
    {
        static object W(DataRow dr, string k) => dr.Table.Columns.Contains(k) && dr[k] != DBNull.Value ? dr[k] : null;

        public static string T(DataRow dr, string k) => W(dr, k)?.ToString();
        public static int? I(DataRow dr, string k) { object o = W(dr, k); return o == null ? (int?)null : Convert.ToInt32(o); }
        public static short? S(DataRow dr, string k) { object o = W(dr, k); return o == null ? (short?)null : Convert.ToInt16(o); }
        public static decimal? N(DataRow dr, string k) { object o = W(dr, k); return o == null ? (decimal?)null : Convert.ToDecimal(o); }
        public static bool? B(DataRow dr, string k) { object o = W(dr, k); return o == null ? (bool?)null : Convert.ToBoolean(o); }
        public static DateTime? D(DataRow dr, string k) { object o = W(dr, k); return o == null ? (DateTime?)null : Convert.ToDateTime(o); }
        public static char? Z(DataRow dr, string k) { string s = T(dr, k); return string.IsNullOrEmpty(s) ? (char?)null : s[0]; }

        /// <summary>Znak jako tekst parametru (brak i '\0' dają null)</summary>
        public static string Znak(char? z) => z == null || z == '\0' ? null : z.ToString();

        /// <summary>
        /// Parametry kolejnych rodzajów rejestrów z listy "KA, BA" (dopisane do p; symbole także w apostrofach, "'KA', 'BA'"); zwraca ich nazwy
        /// rozdzielone przecinkami
        /// </summary>
        public static string ListaRodzajow(string rdRejestru, System.Collections.Generic.List<object> p)
        {
            var nazwy = new System.Collections.Generic.List<string>();
            foreach (string rd in (rdRejestru ?? "").Split(','))
            {
                string r = rd.Trim().Trim('\'');
                if (r == "") continue;
                nazwy.Add("@" + p.Count / 3);
                p.Add(r);
                p.Add(DbType.AnsiString);
                p.Add(r.Length);
            }
            return nazwy.Count > 0 ? string.Join(", ", nazwy) : "NULL";
        }
    }
}
