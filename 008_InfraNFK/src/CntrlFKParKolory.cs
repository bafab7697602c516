/*
 * Holds the table of colour parameters read by the FK windows, each entry a symbol and a
 * description. Install adds to the period the parameters it does not have yet. Parameters that
 * already exist are left alone, so Install can run again without overwriting colours already set.
 */
using System;
using System.Drawing;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Kontroler parametrów kolorów okien FK okresu (FKParKolory)</summary>
    public class CntrlFKParKolory
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;

        /// <summary>Parametry kolorów, które czytają okna FK, z nazwami</summary>
        static readonly string[,] Parametry =
        {
            { "10KolOb", "Obroty i salda - parametry podstawowe" }, { "20KolOb", "Obroty i salda - parametry dodatkowe" },
            { "30KolOb", "Obroty i salda - wiersz zestawienia" }, { "10KolEw", "Ewidencja - pierwsza grupa pól" },
            { "20KolEw", "Ewidencja - druga grupa pól" }, { "30KolEw", "Ewidencja - trzecia grupa pól" }, { "40KolEw", "Ewidencja - czwarta grupa pól" },
            { "10KolDzK", "Dzienniki - parametry podstawowe" }, { "15KolDzK", "Dzienniki - parametry dodatkowe" }, { "20KolDzK", "Dzienniki - zakładka 2" },
            { "25KolDzK", "Dzienniki - zakładka 3" }, { "30KolDzK", "Dzienniki - zakładka 4" }, { "35KolDzK", "Dzienniki - zakładka 5" }, { "40KolDzK", "Dzienniki - zakładka 6" },
            { "25KolKartK", "Kartoteki - parametry podstawowe" }, { "30KolKartK", "Kartoteki - parametry dodatkowe" }, { "40KolKartK", "Kartoteki - wiersz" },
            { "10KolRozrK", "Rozrachunki - parametry podstawowe" }, { "15KolRozrK", "Rozrachunki - parametry dodatkowe" }, { "40KolRozrK", "Rozrachunki - zakładka 1" },
            { "45KolRozrK", "Rozrachunki - zakładka 2" }, { "50KolRozrK", "Rozrachunki - zakładka 3" }, { "55KolRozrK", "Rozrachunki - zakładka 4" },
            { "60KolRozrK", "Rozrachunki - zakładka 5" }, { "10KolZ3T", "Zestawienie - tytuł" }, { "11KolZ3WN", "Zestawienie - strona WN" },
            { "12KolZ3MA", "Zestawienie - strona MA" }
        };

        public CntrlFKParKolory(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlFKParKolory DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlFKParKolory(upr, okres);
        }

        /// <summary>Dopisuje do okresu brakujące parametry kolorów z kolorem domyślnym (tło okna)</summary>
        public void Install()
        {
            // The default colour and the applied colour start equal, both set to the ARGB value of
            // SystemColors.Control on this machine.
            int kolor = SystemColors.Control.ToArgb();
            // GetLength(0) counts the rows of the table: 27 pairs, one per parameter.
            for (int i = 0; i < Parametry.GetLength(0); i++)
            {
                // Skipping symbols that already exist keeps Install from creating duplicates or
                // resetting colours that were already chosen.
                if (FKParKolory.CzyIstnieje(okres.okresO, Parametry[i, 0])) continue;
                new FKParKolory
                {
                    // Column 0 of the table gives the symbol and column 1 the description.
                    okresO = okres.okresO, syParam = Parametry[i, 0], naParam = Parametry[i, 1], kolorDomyslny = kolor, kolorStosowany = kolor,
                    oper = upr.Login, dataCzas = DateTime.Now
                }.Dopisz();
            }
        }
    }
}
