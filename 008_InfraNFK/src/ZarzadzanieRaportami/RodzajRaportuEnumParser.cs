/*
 * Matches a one-letter code against RodzajRaportuEnumRozszerzenia.DajKod to get back a
 * RodzajRaportuEnum value, so parsing and coding share one mapping.
 */
namespace Infra.NFK.ZarzadzanieRaportami {
        public static class RodzajRaportuEnumParser {
        public static RodzajRaportuEnum Parse(char kod)
        {
            return Parse(kod.ToString());
        }

        public static RodzajRaportuEnum Parse(string kod)
        {
            // "K" means Kolumny here, but other values in the other two enums.
            if (kod == RodzajRaportuEnumRozszerzenia.DajKod(RodzajRaportuEnum.Kolumny))
            {
                return RodzajRaportuEnum.Kolumny;
            }

            if (kod == RodzajRaportuEnumRozszerzenia.DajKod(RodzajRaportuEnum.Wiersze))
            {
                return RodzajRaportuEnum.Wiersze;
            }

            // Null, empty, lowercase and unknown letters throw.
            throw new System.ArgumentException("kod");
        }
    }
}
