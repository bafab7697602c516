/*
 * Provides rounding to an arbitrary step and a small recursive-descent evaluator for decimal
 * arithmetic expressions. ObliczWyrazenie builds a Parser over the text with its spaces removed,
 * parses one sum, and then requires that the whole text was consumed. SprawdzWyrazenie turns any
 * exception from that into false. Suma, Iloczyn and Czynnik share the Pozycja cursor and call one
 * another, so * and / bind tighter than + and -, and both levels group to the left.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Infra.Obliczenia
{
    /// <summary>
    /// Zaokrąglanie kwot do dokładności (w górę, w dół, matematycznie) i wyrażenia arytmetyczne (+ - * /, nawiasy, liczby z
    /// kropką, nazwy parametrów) liczone na decimal.
    /// </summary>
    public static partial class Math2
    {
        /// <summary>
        /// Divides by the step, rounds, and multiplies back: 12.30 with step 0.25 gives ceil(49.2)
        /// = 50, so 12.50. A zero step throws DivideByZeroException.
        /// </summary>
        public static decimal ZaokraglijWGore(decimal wartosc, decimal dokladnosc) => Math.Ceiling(wartosc / dokladnosc) * dokladnosc;

        public static decimal ZaokraglijWDol(decimal wartosc, decimal dokladnosc) => Math.Floor(wartosc / dokladnosc) * dokladnosc;

        /// <summary>
        /// Midpoints go away from zero: 0.125 with step 0.05 gives 2.5, rounded to 3, so 0.15.
        /// </summary>
        public static decimal ZaokraglijMat(decimal wartosc, decimal dokladnosc) => Math.Round(wartosc / dokladnosc, MidpointRounding.AwayFromZero) * dokladnosc;

        /// <summary>Wartość wyrażenia; nieznany parametr, błąd składni albo dzielenie przez zero - wyjątek</summary>
        public static object ObliczWyrazenie(string wyrazenie, Dictionary<string, object> parametry)
        {
            Parser p = new Parser(wyrazenie, parametry);
            decimal w = p.Suma();
            // Parsing stops at the first character no rule accepts, so "2)3" leaves ")3" and is
            // rejected here.
            if (p.Pozycja < p.Tekst.Length)
                throw new FormatException("Nieoczekiwany znak w wyrażeniu: " + p.Tekst.Substring(p.Pozycja));
            return w;
        }

        /// <summary>Czy wyrażenie daje się policzyć z podanymi parametrami</summary>
        public static bool SprawdzWyrazenie(string wyrazenie, Dictionary<string, object> parametry)
        {
            try
            {
                ObliczWyrazenie(wyrazenie, parametry);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private class Parser
        {
            public readonly string Tekst;
            public int Pozycja;
            private readonly Dictionary<string, object> parametry;

            public Parser(string tekst, Dictionary<string, object> parametry)
            {
                // Only spaces are removed; a tab or other whitespace stops parsing and ends in an
                // exception.
                Tekst = (tekst ?? "").Replace(" ", "");
                this.parametry = parametry ?? new Dictionary<string, object>();
            }

            private char Znak => Pozycja < Tekst.Length ? Tekst[Pozycja] : '\0';

            public decimal Suma()
            {
                decimal w = Iloczyn();
                while (Znak == '+' || Znak == '-')
                    w = Tekst[Pozycja++] == '+' ? w + Iloczyn() : w - Iloczyn();
                return w;
            }

            private decimal Iloczyn()
            {
                decimal w = Czynnik();
                while (Znak == '*' || Znak == '/')
                    w = Tekst[Pozycja++] == '*' ? w * Czynnik() : w / Czynnik();
                return w;
            }

            private decimal Czynnik()
            {
                // Unary signs recurse, so "--2" is 2 and "2*-3" is -6.
                if (Znak == '-') { Pozycja++; return -Czynnik(); }
                if (Znak == '+') { Pozycja++; return Czynnik(); }
                if (Znak == '(')
                {
                    Pozycja++;
                    decimal w = Suma();
                    if (Znak != ')') throw new FormatException("Brak nawiasu zamykającego");
                    Pozycja++;
                    return w;
                }
                int start = Pozycja;
                // A run of digits and dots is read as one number, so "1.2.3" reaches decimal.Parse
                // and throws FormatException.
                if (char.IsDigit(Znak) || Znak == '.')
                {
                    while (char.IsDigit(Znak) || Znak == '.') Pozycja++;
                    return decimal.Parse(Tekst.Substring(start, Pozycja - start), CultureInfo.InvariantCulture);
                }
                while (char.IsLetterOrDigit(Znak) || Znak == '_') Pozycja++;
                if (Pozycja == start) throw new FormatException("Oczekiwana liczba albo parametr");
                string nazwa = Tekst.Substring(start, Pozycja - start);
                object wartosc;
                // The lookup uses the dictionary's own key comparer. The value is converted with
                // invariant culture, so the string "1.5" works, a null value counts as 0, and
                // non-numeric text throws.
                if (!parametry.TryGetValue(nazwa, out wartosc))
                    throw new ArgumentException("Nieznany parametr wyrażenia: " + nazwa);
                return Convert.ToDecimal(wartosc, CultureInfo.InvariantCulture);
            }
        }
    }
}
