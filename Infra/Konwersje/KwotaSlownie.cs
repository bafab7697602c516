/*
 * Spells out an amount in Polish words for the whole units, followed by the currency text and the
 * fraction as hundredths. DajKwoteSlownie rounds the amount and splits it. Slownie walks the whole
 * part three digits at a time from the lowest group, Trojka spells one group, and Forma picks the
 * grammatical form of the group name.
 */
using System;
using System.Collections.Generic;

namespace Infra.Konwersje
{
    /// <summary>Kwota słownie po polsku: złote (jednostki waluty) słownie, grosze ułamkiem, np. "sto dwadzieścia trzy PLN 45/100"</summary>
    public static class KwotaSlownie
    {
        static readonly string[] Jednosci = { "", "jeden", "dwa", "trzy", "cztery", "pięć", "sześć", "siedem", "osiem", "dziewięć" };
        static readonly string[] Nastki = { "dziesięć", "jedenaście", "dwanaście", "trzynaście", "czternaście", "piętnaście", "szesnaście", "siedemnaście", "osiemnaście", "dziewiętnaście" };
        static readonly string[] Dziesiatki = { "", "", "dwadzieścia", "trzydzieści", "czterdzieści", "pięćdziesiąt", "sześćdziesiąt", "siedemdziesiąt", "osiemdziesiąt", "dziewięćdziesiąt" };
        static readonly string[] Setki = { "", "sto", "dwieście", "trzysta", "czterysta", "pięćset", "sześćset", "siedemset", "osiemset", "dziewięćset" };
        // forma dla 1, 2-4, 5+ (tysiące, miliony, miliardy)
        static readonly string[][] Rzedy = { new[] { "", "", "" }, new[] { "tysiąc", "tysiące", "tysięcy" }, new[] { "milion", "miliony", "milionów" }, new[] { "miliard", "miliardy", "miliardów" } };

        public static string DajKwoteSlownie(decimal kwota, string waluta)
        {
            bool minus = kwota < 0;
            // Rounding to two places first keeps grosze in 0..99: 12.345 becomes 12.35, which
            // splits into 12 and 35. The sign is kept aside and written as "minus ".
            kwota = Math.Round(Math.Abs(kwota), 2, MidpointRounding.AwayFromZero);
            long calosc = (long)Math.Truncate(kwota);
            int grosze = (int)((kwota - calosc) * 100);
            string slowa = calosc == 0 ? "zero" : Slownie(calosc);
            return (minus ? "minus " : "") + slowa + " " + waluta + " " + grosze.ToString("00") + "/100";
        }

        static string Slownie(long liczba)
        {
            var czesci = new List<string>();
            // Each pass takes the lowest three digits: rzad 0 is units, 1 thousands, 2 millions, 3
            // billions, and 10^12 or more overruns Rzedy. Zero groups are skipped and words are
            // prepended, so the highest group comes first. For example, 2001005 gives groups 5, 1
            // and 2, which read "dwa miliony tysiąc pięć".
            for (int rzad = 0; liczba > 0; rzad++, liczba /= 1000)
            {
                int trojka = (int)(liczba % 1000);
                if (trojka == 0)
                    continue;
                string s = Trojka(trojka);
                if (rzad > 0)
                    s = (trojka == 1 ? "" : s + " ") + Rzedy[rzad][Forma(trojka)];
                czesci.Insert(0, s.Trim());
            }
            return string.Join(" ", czesci);
        }

        static string Trojka(int n)
        {
            int s = n / 100, d = n / 10 % 10, j = n % 10;
            string w = Setki[s];
            // A tens digit of 1 picks a teen word, indexed by the units digit, so 217 gives
            // "dwieście siedemnaście". Empty table entries leave extra spaces, which the split
            // below removes.
            w += " " + (d == 1 ? Nastki[j] : Dziesiatki[d] + " " + Jednosci[j]);
            return string.Join(" ", w.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        static int Forma(int n)
        {
            if (n == 1) return 0;
            int j = n % 10, d = n / 10 % 10;
            // Form 1 is used for endings 2-4 except 12-14, so 23 gives "tysiące"; 12, 25 and 101
            // give "tysięcy".
            return j >= 2 && j <= 4 && d != 1 ? 1 : 2;
        }
    }
}
