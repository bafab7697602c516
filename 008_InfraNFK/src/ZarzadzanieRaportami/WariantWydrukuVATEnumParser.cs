/*
 * Turns a short text code back into a WariantWydrukuVATEnum value, reversing DajKod. Each branch
 * asks DajKod for one variant's code and compares it with the input, so the code strings are
 * written only in the extension class. A new enum member therefore needs both a case there and a
 * branch here, or its code will not parse.
 */
namespace Infra.NFK.ZarzadzanieRaportami {
    public static class WariantWydrukuVATEnumParser {
        public static WariantWydrukuVATEnum Parse(string kod) {
            // Comparison is exact, case-sensitive string equality. For example, "P-I" fails the
            // first five checks and matches the PodatkowyWszystkieInneOkresy branch, while "p-i"
            // or " P-I" matches nothing.
            if (kod == WariantWydrukuVATEnumRozszerzenia.DajKod(WariantWydrukuVATEnum.ObrachunkowyWszystkie)) {
                return WariantWydrukuVATEnum.ObrachunkowyWszystkie;
            } else if (kod == WariantWydrukuVATEnumRozszerzenia.DajKod(WariantWydrukuVATEnum.ObrachunkowyWszystkieInneMiesiace)) {
                return WariantWydrukuVATEnum.ObrachunkowyWszystkieInneMiesiace;
            } else if (kod == WariantWydrukuVATEnumRozszerzenia.DajKod(WariantWydrukuVATEnum.ObrachunkowyWybranyStatusVAT)) {
                return WariantWydrukuVATEnum.ObrachunkowyWybranyStatusVAT;
            } else if (kod == WariantWydrukuVATEnumRozszerzenia.DajKod(WariantWydrukuVATEnum.ObrachunkowyWybranaOperacjaVAT)) {
                return WariantWydrukuVATEnum.ObrachunkowyWybranaOperacjaVAT;
            } else if (kod == WariantWydrukuVATEnumRozszerzenia.DajKod(WariantWydrukuVATEnum.PodatkowyWszystkie)) {
                return WariantWydrukuVATEnum.PodatkowyWszystkie;
            } else if (kod == WariantWydrukuVATEnumRozszerzenia.DajKod(WariantWydrukuVATEnum.PodatkowyWszystkieInneOkresy)) {
                return WariantWydrukuVATEnum.PodatkowyWszystkieInneOkresy;
            } else if (kod == WariantWydrukuVATEnumRozszerzenia.DajKod(WariantWydrukuVATEnum.PodatkowyWybranyStatusVAT)) {
                return WariantWydrukuVATEnum.PodatkowyWybranyStatusVAT;
            } else if (kod == WariantWydrukuVATEnumRozszerzenia.DajKod(WariantWydrukuVATEnum.PodatkowyWybranaOperacjaVAT)) {
                return WariantWydrukuVATEnum.PodatkowyWybranaOperacjaVAT;
            } else if (kod == WariantWydrukuVATEnumRozszerzenia.DajKod(WariantWydrukuVATEnum.BezOkresuWybranyStatusVAT)) {
                return WariantWydrukuVATEnum.BezOkresuWybranyStatusVAT;
            } else if (kod == WariantWydrukuVATEnumRozszerzenia.DajKod(WariantWydrukuVATEnum.BezOkresuWybranaOperacjaVAT)) {
                return WariantWydrukuVATEnum.BezOkresuWybranaOperacjaVAT;
            } else {
                // Reached for null, empty or any unrecognised code. Note that "kod" is passed as
                // the exception message, not as the parameter name.
                throw new System.ArgumentException("kod");                
            }
        }
    }
}
