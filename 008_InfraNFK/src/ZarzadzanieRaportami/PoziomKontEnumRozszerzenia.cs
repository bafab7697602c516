/*
 * Turns PoziomKontEnum, which ParametryRaportu.PoziomKontRodzaj pairs with PoziomKontPoziom, into
 * a short code or a Polish label; unknown values throw ArgumentException.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class PoziomKontEnumRozszerzenia
    {
        /// <summary>
        /// Codes are unique only within this enum: "Z" also stands for members of other enums here.
        /// </summary>
        public static string DajKod(this PoziomKontEnum poziom)
        {
            switch (poziom)
            {
                case PoziomKontEnum.KontaDoPoziomu: return "Do";
                case PoziomKontEnum.KontaTylkoZPoziomu: return "Z";
                default: throw new System.ArgumentException();
            }
        }

        public static string DajOpis(this PoziomKontEnum poziom)
        {
            switch (poziom)
            {
                case PoziomKontEnum.KontaDoPoziomu: return "Konta do poziomu";
                case PoziomKontEnum.KontaTylkoZPoziomu: return "Konta tylko z poziomu";
                default: throw new System.ArgumentException();
            }
        }
    }
}
