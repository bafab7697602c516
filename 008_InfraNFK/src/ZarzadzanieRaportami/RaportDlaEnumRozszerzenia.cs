/*
 * Gives each RaportDlaEnum value the one-letter code that RaportDlaEnumParser expects.
 */
namespace Infra.NFK.ZarzadzanieRaportami {
        public static class RaportDlaEnumRozszerzenia {
        public static string DajKod(this RaportDlaEnum rodzajRaportu)
        {
            switch (rodzajRaportu)
            {
                case RaportDlaEnum.Konta:
                    return "K";
                case RaportDlaEnum.Obiekty:
                    return "O";
                default:
                    // Values outside the two named members, for example a cast integer, throw
                    // instead of producing a code.
                    throw new System.ArgumentException();
            }
        }
    }
}
