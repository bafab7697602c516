using System.Collections.Generic;

namespace System
{
    public static partial class RozszerzeniaTekstu
    {
        /// <summary>Ostatnie znaki tekstu, najwyżej dlugosc (null zostaje null)</summary>
        public static string Right(this string tekst, int dlugosc)
        {
            if (tekst == null || tekst.Length <= dlugosc) return tekst;
            return tekst.Substring(tekst.Length - Math.Max(dlugosc, 0));
        }

        /// <summary>Tekst skrócony do najwyżej dlugosc znaków (null zostaje null)</summary>
        public static string LimitLength(this string tekst, int dlugosc) => Infra.Konwersje.Strings.LimitLength(tekst, dlugosc);
    }

    /// <summary>Rozszerzenia kolekcji używane w całym programie</summary>
    public static class RozszerzeniaKolekcji
    {
        /// <summary>Indeks (od 0) pierwszego elementu spełniającego warunek; -1, gdy żaden go nie spełnia</summary>
        public static int FirstIndexOf<T>(this IEnumerable<T> elementy, Func<T, bool> warunek)
        {
            int i = 0;
            foreach (T e in elementy)
            {
                if (warunek(e)) return i;
                i++;
            }
            return -1;
        }
    }

    /// <summary>Rozszerzenia liczb i dat używane w całym programie</summary>
    public static class RozszerzeniaLiczbIDat
    {
        /// <summary>Liczba z odmienionym po niej słowem, np. 3.ToStringLiczebnik("dokument", "", "y", "ów") daje "3 dokumenty"</summary>
        public static string ToStringLiczebnik(this int liczba, string rdzen, string koncowka1, string koncowka2do4, string koncowka5)
        {
            return liczba + " " + Infra.Konwersje.Strings.OdmienSlowoWgLiczebnika(liczba, rdzen, koncowka1, koncowka2do4, koncowka5);
        }

        /// <summary>Data w postaci RRRR-MM-DD</summary>
        public static string ToStringRRRR_mm_DD(this DateTime data) => data.ToString("yyyy-MM-dd", Globalization.CultureInfo.InvariantCulture);
    }
}
