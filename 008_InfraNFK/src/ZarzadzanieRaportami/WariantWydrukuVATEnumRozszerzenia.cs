/*
 * Maps each WariantWydrukuVATEnum value to a short code and to a Polish description for display.
 * WariantWydrukuVATEnumParser compares input text against these codes to get back to the enum, so
 * the codes must stay distinct. The descriptions play no part in parsing.
 */
namespace Infra.NFK.ZarzadzanieRaportami {
    public static class WariantWydrukuVATEnumRozszerzenia {
        /// <summary>
        /// Each code is a letter, a hyphen and a letter, and all ten are different. If two variants
        /// returned the same code, Parse would always return whichever comes first in its if-chain.
        /// </summary>
        public static string DajKod(this WariantWydrukuVATEnum status) {
            switch (status) {
                case WariantWydrukuVATEnum.ObrachunkowyWszystkie: return "O-W";
                case WariantWydrukuVATEnum.ObrachunkowyWszystkieInneMiesiace: return "O-P";
                case WariantWydrukuVATEnum.ObrachunkowyWybranyStatusVAT: return "O-S";
                case WariantWydrukuVATEnum.ObrachunkowyWybranaOperacjaVAT: return "O-O";
                case WariantWydrukuVATEnum.PodatkowyWszystkie: return "P-W";
                case WariantWydrukuVATEnum.PodatkowyWszystkieInneOkresy: return "P-I";
                case WariantWydrukuVATEnum.PodatkowyWybranyStatusVAT: return "P-S";
                case WariantWydrukuVATEnum.PodatkowyWybranaOperacjaVAT: return "P-O";
                case WariantWydrukuVATEnum.BezOkresuWybranyStatusVAT: return "B-S";
                case WariantWydrukuVATEnum.BezOkresuWybranaOperacjaVAT: return "B-O";
                // Any value outside the ten named members, such as an integer cast to the enum,
                // throws here instead of producing a code.
                default:
                    throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Returns display text for a variant. The wording can change without affecting DajKod or
        /// Parse.
        /// </summary>
        public static string DajOpis(this WariantWydrukuVATEnum status) {
            switch (status) {
                case WariantWydrukuVATEnum.ObrachunkowyWszystkie: return "Wszystkie z okresu obrachunkowego";
                case WariantWydrukuVATEnum.ObrachunkowyWszystkieInneMiesiace: return "Wszystkie zakwalifikowane do innych miesięcy";
                case WariantWydrukuVATEnum.ObrachunkowyWybranyStatusVAT: return "Wybrany status VAT, okres obrachunkowy";
                case WariantWydrukuVATEnum.ObrachunkowyWybranaOperacjaVAT: return "Wybrana operacja VAT, okres obrachunkowy";
                case WariantWydrukuVATEnum.PodatkowyWszystkie: return "Wszystkie z okresu podatkowego";
                case WariantWydrukuVATEnum.PodatkowyWszystkieInneOkresy: return "Zakwalifikowane do okresu podatkowego z innych okresów";
                case WariantWydrukuVATEnum.PodatkowyWybranyStatusVAT: return "Wybrany status VAT, okres podatkowy";
                case WariantWydrukuVATEnum.PodatkowyWybranaOperacjaVAT: return "Wybrana operacja VAT, okres podatkowy";
                case WariantWydrukuVATEnum.BezOkresuWybranyStatusVAT: return "Wybrany status VAT bez wyboru okresu";
                case WariantWydrukuVATEnum.BezOkresuWybranaOperacjaVAT: return "Wybrana operacja VAT bez wyboru okresu";
                // Unlisted values throw here as well, the same as in DajKod.
                default:
                    throw new System.ArgumentException();
            }
        }
    }
}
