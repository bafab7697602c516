/*
 * Maps each of the two document-selection methods to a one-letter code and a Polish description,
 * and parses a code back into the method. Parse compares its input against DajKod results, so each
 * code is defined once in the switch. DajKod followed by Parse returns the original value.
 */
using System;
namespace Infra.NFK.ZarzadzanieRaportami {
    public static class WyborDokumentowMetodaEnumRozszerzenia {
        public static string DajKod(this WyborDokumentowMetodaEnum metoda) {
            switch (metoda) {
                case WyborDokumentowMetodaEnum.Wprowadzany:
                    return "W";
                case WyborDokumentowMetodaEnum.WgDefinicji:
                    return "R";
                default:
                    // Any value outside the two named cases, such as an integer cast to the enum,
                    // throws instead of producing a code.
                    throw new ArgumentException();
            }
        }

        public static string DajOpis(this WyborDokumentowMetodaEnum metoda) {
            switch (metoda) {
                case WyborDokumentowMetodaEnum.Wprowadzany:
                    return "Wybór dokumentów wprowadzany";
                case WyborDokumentowMetodaEnum.WgDefinicji:
                    return "Wybór dokumentów według definicji";
                default:
                    throw new ArgumentException();
            }
        }
    }

    public static class WyborDokumentowMetodaEnumParser {
        public static WyborDokumentowMetodaEnum Parse(string kod) {
            // String == is ordinal and case-sensitive, so "w" or " W" does not match. A null input
            // fails both tests and reaches the throw.
            if (kod == WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany)) {
                return WyborDokumentowMetodaEnum.Wprowadzany;
            }
            else if (kod == WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.WgDefinicji)) {
                return WyborDokumentowMetodaEnum.WgDefinicji;
            }
            else {
                // The message is the literal text "kod", not the rejected input.
                throw new ArgumentException("kod");
            }
        }
    }
}
