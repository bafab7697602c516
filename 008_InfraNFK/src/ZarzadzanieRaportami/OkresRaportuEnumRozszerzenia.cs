/*
 * Maps each OkresRaportuEnum value to the one-letter code that OkresRaportuEnumParser reads back.
 */
namespace Infra.NFK.ZarzadzanieRaportami {
        public static class OkresRaportuEnumRozszerzenia {
        public static string DajKod(this OkresRaportuEnum okres)
        {
            switch (okres)
            {
                case OkresRaportuEnum.DlaRaportu:
                    return "R";
                case OkresRaportuEnum.DlaKolumnyWiersza:
                    return "K";
                default:
                    // Any other value, such as an integer cast to the enum, throws.
                    throw new System.ArgumentException();
            }
        }
    }
}
