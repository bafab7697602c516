using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Infra.Bazy;

namespace Infra.XInfra
{
    /// <summary>
    /// Zapis i odczyt obiektów o wielu kolumnach (dokumenty obce i ich pozycje): publiczne pola obiektu to kolumny tabeli
    /// o tej samej nazwie (pole nrDokumentu - kolumna NrDokumentu); wartości idą jako parametry @0, @1, …
    /// </summary>
    internal static class Rekord
    {
        static IEnumerable<FieldInfo> Pola(Type t) => t.GetFields(BindingFlags.Public | BindingFlags.Instance);

        static string Kolumna(FieldInfo p) => char.ToUpper(p.Name[0]) + p.Name.Substring(1);

        /// <summary>Obiekt z wiersza; kolumna, której brak w wierszu (albo DBNull), zostawia pole bez zmian</summary>
        public static T ZWiersza<T>(DataRow dr) where T : new()
        {
            if (dr == null) return default(T);
            T x = new T();
            foreach (FieldInfo p in Pola(typeof(T)))
            {
                string k = Kolumna(p);
                if (!dr.Table.Columns.Contains(k) || dr.IsNull(k)) continue;
                Type typ = Nullable.GetUnderlyingType(p.FieldType) ?? p.FieldType;
                object w = dr[k];
                if (typ == typeof(char)) { string s = w.ToString(); if (s.Length > 0) p.SetValue(x, s[0]); }
                else if (typ == typeof(bool) && !(w is bool)) p.SetValue(x, Convert.ToInt32(w) != 0);
                else p.SetValue(x, Convert.ChangeType(w, typ));
            }
            return x;
        }

        static object[] Parametry(object x, IEnumerable<FieldInfo> pola)
        {
            List<object> p = new List<object>();
            foreach (FieldInfo f in pola)
            {
                object w = f.GetValue(x);
                if (w is char c) w = c.ToString();
                Type t = Nullable.GetUnderlyingType(f.FieldType) ?? f.FieldType;
                p.Add(w ?? DBNull.Value);
                p.Add(t == typeof(int) ? DbType.Int32 : t == typeof(decimal) ? DbType.Decimal : t == typeof(double) ? DbType.Double
                    : t == typeof(bool) ? DbType.Boolean : t == typeof(DateTime) ? DbType.DateTime : DbType.AnsiString);
                p.Add(w is string s ? Math.Max(s.Length, 1) : 8);
            }
            return p.ToArray();
        }

        /// <summary>Dopisuje obiekt do tabeli: wszystkie jego publiczne pola</summary>
        public static void Dopisz(DostepBd baza, string tabela, object x)
        {
            List<FieldInfo> pola = Pola(x.GetType()).ToList();
            baza.PolBezW("insert into " + tabela + " (" + string.Join(", ", pola.Select(Kolumna)) + ") values (" +
                string.Join(", ", pola.Select((p, i) => "@" + i)) + ")", Parametry(x, pola));
        }

        /// <summary>Zmienia wiersz o kluczu z podanych pól: pozostałe pola obiektu</summary>
        public static void Modyfikuj(DostepBd baza, string tabela, object x, params string[] klucz)
        {
            List<FieldInfo> pola = Pola(x.GetType()).Where(p => !klucz.Contains(p.Name)).ToList();
            List<FieldInfo> kl = klucz.Select(k => x.GetType().GetField(k)).ToList();
            baza.PolBezW("update " + tabela + " set " + string.Join(", ", pola.Select((p, i) => Kolumna(p) + " = @" + i)) +
                " where " + string.Join(" and ", kl.Select((p, i) => Kolumna(p) + " = @" + (pola.Count + i))), Parametry(x, pola.Concat(kl)));
        }
    }
}
