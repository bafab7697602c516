// Stand-in for CsvHelper 2.x, the members the e-ZLA import of 006 (Infra.KP.ImportZUS) calls: a CsvConfiguration
// (Delimiter, HasHeaderRecord, WillThrowOnMissingField, RegisterClassMap), class maps by header name
// (CsvClassMap<T>.Map(x => x.P).Name("header")) and CsvReader.GetRecords<T>() reading RFC 4180 records
// (quoted fields, doubled quotes, line breaks inside quotes) into objects; empty cells give null for
// nullable properties, values are converted with the current culture.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace CsvHelper.Configuration
{
    public class CsvConfiguration
    {
        internal readonly Dictionary<Type, CsvClassMap> mapy = new Dictionary<Type, CsvClassMap>();
        public string Delimiter { get; set; } = ",";
        public bool HasHeaderRecord { get; set; } = true;
        public bool WillThrowOnMissingField { get; set; } = true;
        public CultureInfo CultureInfo { get; set; } = CultureInfo.CurrentCulture;

        public void RegisterClassMap<TMap>() where TMap : CsvClassMap, new()
        {
            CsvClassMap mapa = new TMap();
            mapy[mapa.TypObiektu] = mapa;
        }
    }

    public abstract class CsvClassMap
    {
        internal readonly List<CsvPropertyMap> Wlasciwosci = new List<CsvPropertyMap>();
        internal abstract Type TypObiektu { get; }
    }

    public abstract class CsvClassMap<T> : CsvClassMap
    {
        internal override Type TypObiektu => typeof(T);

        protected CsvPropertyMap Map(Expression<Func<T, object>> wyrazenie)
        {
            Expression e = wyrazenie.Body;
            if (e is UnaryExpression u) e = u.Operand;
            CsvPropertyMap m = new CsvPropertyMap((PropertyInfo)((MemberExpression)e).Member);
            Wlasciwosci.Add(m);
            return m;
        }
    }

    public class CsvPropertyMap
    {
        internal PropertyInfo Wlasciwosc;
        internal string Naglowek;
        internal CsvPropertyMap(PropertyInfo w) { Wlasciwosc = w; Naglowek = w.Name; }

        public CsvPropertyMap Name(string naglowek)
        {
            Naglowek = naglowek;
            return this;
        }
    }
}

namespace CsvHelper
{
    using CsvHelper.Configuration;

    /// <summary>Missing column when the configuration says WillThrowOnMissingField</summary>
    public class CsvMissingFieldException : Exception
    {
        public CsvMissingFieldException(string komunikat) : base(komunikat) { }
    }

    public class CsvReader : IDisposable
    {
        readonly TextReader czytnik;
        readonly CsvConfiguration konfiguracja;

        public CsvReader(TextReader czytnik, CsvConfiguration konfiguracja)
        {
            this.czytnik = czytnik;
            this.konfiguracja = konfiguracja;
        }

        public IEnumerable<T> GetRecords<T>() where T : new()
        {
            CsvClassMap mapa;
            List<CsvPropertyMap> pola = konfiguracja.mapy.TryGetValue(typeof(T), out mapa)
                ? mapa.Wlasciwosci
                : typeof(T).GetProperties().Where(p => p.CanWrite).Select(p => new CsvPropertyMap(p)).ToList();
            string[] naglowek = konfiguracja.HasHeaderRecord ? CzytajRekord() : null;
            int[] kolumny = pola.Select((p, i) => naglowek == null ? i : Array.IndexOf(naglowek, p.Naglowek)).ToArray();
            if (konfiguracja.WillThrowOnMissingField)
                for (int i = 0; i < kolumny.Length; i++)
                    if (kolumny[i] < 0) throw new CsvMissingFieldException("Brak kolumny '" + pola[i].Naglowek + "'");
            string[] rekord;
            while ((rekord = CzytajRekord()) != null)
            {
                if (rekord.Length == 1 && rekord[0] == "") continue;
                T obiekt = new T();
                for (int i = 0; i < pola.Count; i++)
                {
                    if (kolumny[i] < 0 || kolumny[i] >= rekord.Length) continue;
                    pola[i].Wlasciwosc.SetValue(obiekt, Zamien(rekord[kolumny[i]], pola[i].Wlasciwosc.PropertyType));
                }
                yield return obiekt;
            }
        }

        object Zamien(string tekst, Type typ)
        {
            Type podstawowy = Nullable.GetUnderlyingType(typ);
            if (typ == typeof(string)) return tekst;
            if (string.IsNullOrWhiteSpace(tekst))
                return podstawowy != null || !typ.IsValueType ? null : Activator.CreateInstance(typ);
            return TypeDescriptor.GetConverter(podstawowy ?? typ).ConvertFromString(null, konfiguracja.CultureInfo, tekst.Trim());
        }

        /// <summary>Następny rekord (pola), null na końcu pliku</summary>
        string[] CzytajRekord()
        {
            int c = czytnik.Peek();
            if (c < 0) return null;
            List<string> pola = new List<string>();
            StringBuilder pole = new StringBuilder();
            bool wCudzyslowie = false;
            char separator = konfiguracja.Delimiter[0];
            while ((c = czytnik.Read()) >= 0)
            {
                char z = (char)c;
                if (wCudzyslowie)
                {
                    if (z == '"')
                    {
                        if (czytnik.Peek() == '"') { pole.Append('"'); czytnik.Read(); }
                        else wCudzyslowie = false;
                    }
                    else pole.Append(z);
                }
                else if (z == '"') wCudzyslowie = true;
                else if (z == separator) { pola.Add(pole.ToString()); pole.Clear(); }
                else if (z == '\r') { if (czytnik.Peek() == '\n') czytnik.Read(); break; }
                else if (z == '\n') break;
                else pole.Append(z);
            }
            pola.Add(pole.ToString());
            return pola.ToArray();
        }

        /// <summary>
        /// Dispose here does nothing, so the TextReader given to the constructor stays open; the
        /// real CsvHelper reader disposes its parser, and with it the TextReader, unless told to
        /// leave it open.
        /// </summary>
        public void Dispose() { }
    }
}
