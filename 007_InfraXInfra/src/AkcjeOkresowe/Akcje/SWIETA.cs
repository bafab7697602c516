/*
 * Adds missing statutory holidays to the holiday dictionary. RUN walks the current and next year
 * and computes each year's days with DajSwieta. It inserts only dates XSwieta does not already
 * hold, stamped with the operator's login.
 */
using System;
using System.Collections.Generic;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra.AkcjeOkresowe.Akcje
{
    /// <summary>Akcja okresowa SWIETA: dopisuje do słownika świąt brakujące święta ustawowe bieżącego i następnego roku</summary>
    public static class SWIETA
    {
        public static void RUN(UtilAkcjeOkresowe akcja, Uprawnienia upr)
        {
            for (int rok = DateTime.Today.Year; rok <= DateTime.Today.Year + 1; rok++)
                foreach (KeyValuePair<DateTime, string> s in DajSwieta(rok))
                    if (!XSwieta.CzyIstnieje(s.Key)) new XSwieta { data = s.Key, nazwa = s.Value, oper = upr.Login }.Dopisz();
        }

        /// <summary>Dni ustawowo wolne od pracy w roku (stałe i ruchome, liczone od Wielkanocy)</summary>
        public static SortedDictionary<DateTime, string> DajSwieta(int rok)
        {
            DateTime wielkanoc = Wielkanoc(rok);
            // The dictionary is sorted by date, so callers get the days in calendar order.
            SortedDictionary<DateTime, string> s = new SortedDictionary<DateTime, string>
            {
                [new DateTime(rok, 1, 1)] = "Nowy Rok",
                [new DateTime(rok, 1, 6)] = "Święto Trzech Króli",
                [wielkanoc] = "Wielkanoc",
                [wielkanoc.AddDays(1)] = "Poniedziałek Wielkanocny",
                [new DateTime(rok, 5, 1)] = "Święto Pracy",
                [new DateTime(rok, 5, 3)] = "Święto Konstytucji 3 Maja",
                [wielkanoc.AddDays(49)] = "Zielone Świątki",
                [wielkanoc.AddDays(60)] = "Boże Ciało",
                [new DateTime(rok, 8, 15)] = "Wniebowzięcie NMP",
                [new DateTime(rok, 11, 1)] = "Wszystkich Świętych",
                [new DateTime(rok, 11, 11)] = "Narodowe Święto Niepodległości",
                [new DateTime(rok, 12, 25)] = "Boże Narodzenie (pierwszy dzień)",
                [new DateTime(rok, 12, 26)] = "Boże Narodzenie (drugi dzień)"
            };
            // Years before 2025 get thirteen days; from 2025 on, Wigilia makes fourteen.
            if (rok >= 2025) s[new DateTime(rok, 12, 24)] = "Wigilia Bożego Narodzenia";
            return s;
        }

        /// <summary>Niedziela Wielkanocna (algorytm Meeusa/Jonesa/Butchera)</summary>
        static DateTime Wielkanoc(int rok)
        {
            // Example for rok 2024: a 10, b 20, c 24, d 5, e 0, f 1, g 6, then h 4, i 6, k 0 and l
            // 5.
            int a = rok % 19, b = rok / 100, c = rok % 100, d = b / 4, e = b % 4, f = (b + 8) / 25, g = (b - f + 1) / 3;
            int h = (19 * a + b - d - g + 15) % 30, i = c / 4, k = c % 4, l = (32 + 2 * e + 2 * i - h - k) % 7, m = (a + 11 * h + 22 * l) / 451;
            // Continuing the example, m is 0 and the sum is 123, so miesiac is 123/31 = 3 and
            // dzien is 123%31+1 = 31.
            int miesiac = (h + l - 7 * m + 114) / 31, dzien = (h + l - 7 * m + 114) % 31 + 1;
            return new DateTime(rok, miesiac, dzien);
        }
    }
}
