/*
 * Turns a one-letter code back into a RaportDlaEnum value by matching it against
 * RaportDlaEnumRozszerzenia.DajKod.
 */
namespace Infra.NFK.ZarzadzanieRaportami {
        public static class RaportDlaEnumParser {
        public static RaportDlaEnum Parse(char kod)
        {
            return Parse(kod.ToString());
        }

        public static RaportDlaEnum Parse(string kod)
        {
            // "K" also stands for other values in the other enums, so a code means something only
            // together with the parser that reads it.
            if (kod == RaportDlaEnumRozszerzenia.DajKod(RaportDlaEnum.Konta))
            {
                return RaportDlaEnum.Konta;
            }

            if (kod == RaportDlaEnumRozszerzenia.DajKod(RaportDlaEnum.Obiekty))
            {
                return RaportDlaEnum.Obiekty;
            }

            // Null, empty and lowercase codes end up here.
            throw new System.ArgumentException("kod");
        }
    }
}
