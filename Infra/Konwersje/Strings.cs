using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Infra.Konwersje
{
    /// <summary>Operacje na tekstach</summary>
    public static class Strings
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
    }
}
