using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Infra.Konwersje
{
    /// <summary>Operacje na tekstach</summary>
    public static partial class Strings
    {
        /// <summary>Tekst pocięty na kawałki o podanej długości (ostatni może być krótszy)</summary>
        public static string[] SplitLength(string tekst, int dlugosc)
        {
            List<string> kawalki = new List<string>();
            for (int i = 0; i < tekst.Length; i += dlugosc)
                kawalki.Add(tekst.Substring(i, System.Math.Min(dlugosc, tekst.Length - i)));
            return kawalki.ToArray();
        }

        /// <summary>Czy tekst pasuje do maski: '*' to dowolny ciąg znaków, '?' to jeden znak</summary>
        public static bool PorownajWildcard(string maska, string tekst, bool ignorujWielkosc)
        {
            string wzorzec = "^" + Regex.Escape(maska ?? "").Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return Regex.IsMatch(tekst ?? "", wzorzec, ignorujWielkosc ? RegexOptions.IgnoreCase : RegexOptions.None);
        }

        /// <summary>
        /// Słowo w formie zgodnej z liczebnikiem: rdzeń z końcówką dla 1, dla 2-4 (bez 12-14) albo dla pozostałych liczb,
        /// np. (2, "dekre", "t", "ty", "tów") daje "dekrety", (5, ...) "dekretów"
        /// </summary>
        public static string OdmienSlowoWgLiczebnika(long liczba, string rdzen, string koncowka1, string koncowka2do4, string koncowka5)
        {
            long n = System.Math.Abs(liczba);
            if (n == 1) return rdzen + koncowka1;
            long j = n % 10, d = n % 100;
            return rdzen + (j >= 2 && j <= 4 && (d < 12 || d > 14) ? koncowka2do4 : koncowka5);
        }
    }
}
