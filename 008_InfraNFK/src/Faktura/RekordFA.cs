using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Infra.Bazy;

namespace Faktura
{
    /// <summary>
    /// Wspólny zapis i odczyt klas dziedzinowych modułu Faktura: publiczne pola obiektu to kolumny tabeli
    /// o tej samej nazwie (pole rejestrFaktur - kolumna RejestrFaktur); wartości idą jako parametry @0, @1, …
    /// </summary>
    public static class RekordFA
    {
        static IEnumerable<FieldInfo> Pola(Type t) => t.GetFields(BindingFlags.Public | BindingFlags.Instance);

        static string Kolumna(FieldInfo p) => char.ToUpper(p.Name[0]) + p.Name.Substring(1);

        /// <summary>Obiekt z wiersza; kolumna, której brak w wierszu, zostawia pole bez zmian</summary>
        public static T ZWiersza<T>(DataRow dr) where T : new()
        {
            if (dr == null) return default(T);
            T x = new T();
            foreach (FieldInfo p in Pola(typeof(T)))
            {
                string k = Kolumna(p);
                if (!dr.Table.Columns.Contains(k)) continue;
                p.SetValue(x, Zamien(dr[k], p.FieldType));
            }
            return x;
        }

        /// <summary>Pierwszy wiersz wyniku jako obiekt albo null</summary>
        public static T Pierwszy<T>(DataTable dt) where T : class, new()
        {
            return dt.Rows.Count > 0 ? ZWiersza<T>(dt.Rows[0]) : null;
        }

        static object Zamien(object w, Type typ)
        {
            Type podst = Nullable.GetUnderlyingType(typ) ?? typ;
            if (w == null || w == DBNull.Value)
                return typ == typeof(string) || podst != typ ? null : Activator.CreateInstance(typ);
            if (podst == typeof(char))
            {
                string s = w.ToString();
                return s.Length > 0 ? s[0] : ' ';
            }
            if (podst == typeof(bool) && !(w is bool)) return Convert.ToInt32(w) != 0;
            return Convert.ChangeType(w, podst);
        }

        /// <summary>Parametry (wartość, DbType, rozmiar) dla wartości pól obiektu</summary>
        static object[] Parametry(object x, IEnumerable<FieldInfo> pola)
        {
            List<object> p = new List<object>();
            foreach (FieldInfo f in pola)
            {
                object w = f.GetValue(x);
                // a char field read from NULL holds '\0': it is written back as NULL
                object v = w is char c ? (c == '\0' ? null : c.ToString()) : w;
                p.Add(v ?? DBNull.Value);
                p.Add(Typ(Nullable.GetUnderlyingType(f.FieldType) ?? f.FieldType));
                p.Add(v is string s ? Math.Max(s.Length, 1) : 0);
            }
            return p.ToArray();
        }

        static DbType Typ(Type t)
        {
            if (t == typeof(int)) return DbType.Int32;
            if (t == typeof(long)) return DbType.Int64;
            if (t == typeof(decimal)) return DbType.Decimal;
            if (t == typeof(double) || t == typeof(float)) return DbType.Double;
            if (t == typeof(bool)) return DbType.Boolean;
            if (t == typeof(DateTime)) return DbType.DateTime;
            return DbType.AnsiString;
        }

        /// <summary>Dopisuje obiekt do tabeli: wszystkie jego publiczne pola</summary>
        public static void Dopisz(DostepBd baza, string tabela, object x)
        {
            List<FieldInfo> pola = Pola(x.GetType()).ToList();
            string sql = "insert into " + tabela + " (" + string.Join(", ", pola.Select(Kolumna)) + ") values (" +
                string.Join(", ", pola.Select((p, i) => "@" + i)) + ")";
            baza.PolBezW(sql, Parametry(x, pola));
        }

        /// <summary>Zmienia wiersz o kluczu z podanych pól: pozostałe pola obiektu</summary>
        public static void Modyfikuj(DostepBd baza, string tabela, object x, params string[] klucz)
        {
            List<FieldInfo> pola = Pola(x.GetType()).Where(p => !klucz.Contains(p.Name)).ToList();
            List<FieldInfo> kl = klucz.Select(k => x.GetType().GetField(k)).ToList();
            string sql = "update " + tabela + " set " + string.Join(", ", pola.Select((p, i) => Kolumna(p) + "=@" + i)) +
                " where " + string.Join(" and ", kl.Select((p, i) => Kolumna(p) + "=@" + (pola.Count + i)));
            baza.PolBezW(sql, Parametry(x, pola.Concat(kl)));
        }
    }
}
