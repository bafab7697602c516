using System;
using System.Collections.Generic;
using System.Linq;

namespace Infra.Konwersje
{
    public static partial class Strings
    {
        /// <summary>Tekst skrócony do najwyżej dlugosc znaków (null zostaje null)</summary>
        public static string LimitLength(string tekst, int dlugosc)
        {
            if (tekst == null || tekst.Length <= dlugosc) return tekst;
            return tekst.Substring(0, Math.Max(dlugosc, 0));
        }

        /// <summary>Pierwszy tekst niepusty (null, gdy żadnego nie ma)</summary>
        public static string PierwszaNiepusta(params string[] teksty)
        {
            return teksty?.FirstOrDefault(t => !string.IsNullOrEmpty(t));
        }

        /// <summary>Tekst uzupełniony z lewej zerami do długości (null i brak długości: bez zmian)</summary>
        public static string DopZerami(string tekst, int? dlugosc)
        {
            if (tekst == null || !dlugosc.HasValue) return tekst;
            return tekst.PadLeft(dlugosc.Value, '0');
        }

        /// <summary>
        /// Numer podatkowy kontrahenta: w kraju Unii (poza PL) NIP unijny (albo zwykły) poprzedzony symbolem kraju,
        /// gdy go nie ma, w pozostałych NIP (albo unijny); bezSeparatorow: bez kresek i spacji. Brak numeru: wartoscWRazieBrak.
        /// </summary>
        public static string DajNumerNIP(string nip, string nipUE, string syKraj, bool czyKrajUE, bool bezSeparatorow, string wartoscWRazieBrak)
        {
            bool ue = czyKrajUE && !string.IsNullOrEmpty(syKraj) && !syKraj.Equals("PL", StringComparison.OrdinalIgnoreCase);
            string numer = ue ? PierwszaNiepusta(nipUE?.Trim(), nip?.Trim()) : PierwszaNiepusta(nip?.Trim(), nipUE?.Trim());
            if (string.IsNullOrEmpty(numer)) return wartoscWRazieBrak;
            if (bezSeparatorow) numer = new string(numer.Where(z => z != '-' && z != ' ').ToArray());
            if (ue && !numer.StartsWith(syKraj, StringComparison.OrdinalIgnoreCase)) numer = syKraj.ToUpper() + numer;
            return numer.Length == 0 ? wartoscWRazieBrak : numer;
        }

        /// <summary>
        /// Adres w wierszach: ulica z numerem domu i lokalu (bez ulicy: miejscowość z numerem), kod pocztowy z pocztą
        /// (albo miejscowością), kraj (poza Polską)
        /// </summary>
        public static string DajAdres(string miejscowosc, string poczta, string kodPocztowy, string ulica, string numerDomu, string numerLokalu, string kodKraju, string nazwaKraju)
        {
            string numer = (numerDomu ?? "").Trim();
            if (!string.IsNullOrWhiteSpace(numerLokalu)) numer += "/" + numerLokalu.Trim();
            string pierwszy = ((string.IsNullOrWhiteSpace(ulica) ? miejscowosc : ulica) ?? "").Trim();
            pierwszy = (pierwszy + " " + numer).Trim();
            string drugi = ((kodPocztowy ?? "").Trim() + " " + (PierwszaNiepusta(poczta?.Trim(), miejscowosc?.Trim()) ?? "")).Trim();
            List<string> wiersze = new List<string> { pierwszy, drugi };
            if (!string.IsNullOrWhiteSpace(kodKraju) && !kodKraju.Trim().Equals("PL", StringComparison.OrdinalIgnoreCase))
                wiersze.Add((nazwaKraju ?? kodKraju).Trim());
            return string.Join(Environment.NewLine, wiersze.Where(w => w.Length > 0));
        }

        /// <summary>Odległość edycyjna Levenshteina: najmniejsza liczba wstawień, usunięć i zamian znaków z a na b</summary>
        public static int CalcLevenshteinDistance(string a, string b)
        {
            a = a ?? ""; b = b ?? "";
            int[] poprzedni = new int[b.Length + 1], biezacy = new int[b.Length + 1];
            for (int j = 0; j <= b.Length; j++) poprzedni[j] = j;
            for (int i = 1; i <= a.Length; i++)
            {
                biezacy[0] = i;
                for (int j = 1; j <= b.Length; j++)
                    biezacy[j] = Math.Min(Math.Min(poprzedni[j] + 1, biezacy[j - 1] + 1), poprzedni[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                int[] t = poprzedni; poprzedni = biezacy; biezacy = t;
            }
            return poprzedni[b.Length];
        }

        /// <summary>
        /// Ile słów kluczowych występuje w tekście po kolei (każde dalej niż poprzednie znalezione); puste słowa
        /// się nie liczą
        /// </summary>
        public static int IleKeywordowWKolejnosci(string tekst, string[] slowa)
        {
            if (string.IsNullOrEmpty(tekst) || slowa == null) return 0;
            int ile = 0, pozycja = 0;
            foreach (string s in slowa)
            {
                if (string.IsNullOrEmpty(s)) continue;
                int i = tekst.IndexOf(s, pozycja, StringComparison.OrdinalIgnoreCase);
                if (i < 0) continue;
                ile++;
                pozycja = i + s.Length;
            }
            return ile;
        }
    }
}
