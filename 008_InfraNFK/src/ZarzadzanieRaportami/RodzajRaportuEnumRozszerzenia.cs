/*
 * Maps each RodzajRaportuEnum value to the one-letter code that RodzajRaportuEnumParser turns back
 * into the value.
 */
namespace Infra.NFK.ZarzadzanieRaportami {
        public static class RodzajRaportuEnumRozszerzenia {
        public static string DajKod(this RodzajRaportuEnum rodzajRaportu)
        {
            switch (rodzajRaportu)
            {
                case RodzajRaportuEnum.Kolumny:
                    return "K";
                case RodzajRaportuEnum.Wiersze:
                    return "W";
                default:
                    // Any other value, such as a cast integer, throws.
                    throw new System.ArgumentException();
            }
        }
    }
}
