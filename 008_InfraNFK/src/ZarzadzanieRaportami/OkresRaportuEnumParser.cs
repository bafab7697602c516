/*
 * Converts a one-letter code back to an OkresRaportuEnum value by comparing it with the codes
 * DajKod returns, so the letters are defined only in OkresRaportuEnumRozszerzenia.
 */
namespace Infra.NFK.ZarzadzanieRaportami {
        public static class OkresRaportuEnumParser {
        public static OkresRaportuEnum Parse(char kod)
        {
            // 'R' becomes "R", so both overloads use the same comparison.
            return Parse(kod.ToString());
        }

        public static OkresRaportuEnum Parse(string kod)
        {
            if (kod == OkresRaportuEnumRozszerzenia.DajKod(OkresRaportuEnum.DlaRaportu))
            {
                return OkresRaportuEnum.DlaRaportu;
            }

            if (kod == OkresRaportuEnumRozszerzenia.DajKod(OkresRaportuEnum.DlaKolumnyWiersza))
            {
                return OkresRaportuEnum.DlaKolumnyWiersza;
            }

            // Anything else throws, including null, "" and lowercase "r", because == compares
            // strings exactly.
            throw new System.ArgumentException("kod");
        }
    }
}
