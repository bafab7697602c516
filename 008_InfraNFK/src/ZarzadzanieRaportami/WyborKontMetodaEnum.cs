/*
 * Gives the two account-selection methods the same "W"/"R" codes and descriptions, with a matching
 * Parse. Because the document-selection methods use the same letters, a stored code alone does not
 * show which enum it belongs to.
 */
using System;
namespace Infra.NFK.ZarzadzanieRaportami {
    public static class WyborKontMetodaEnumRozszerzenia {
        public static string DajKod(this WyborKontMetodaEnum metoda) {
            switch (metoda) {
                case WyborKontMetodaEnum.Wprowadzany:
                    return "W";
                case WyborKontMetodaEnum.WgDefinicji:
                    return "R";
                default:
                    // The default case makes unlisted values fail in both DajKod and DajOpis.
                    throw new ArgumentException();
            }
        }

        public static string DajOpis(this WyborKontMetodaEnum metoda) {
            switch (metoda) {
                case WyborKontMetodaEnum.Wprowadzany:
                    return "Wybór kont wprowadzany";
                case WyborKontMetodaEnum.WgDefinicji:
                    return "Wybór kont według definicji";
                default:
                    throw new ArgumentException();
            }
        }
    }

    public static class WyborKontMetodaEnumParser {
        public static WyborKontMetodaEnum Parse(string kod) {
            // Exact comparison means "r", "" and null all throw. For example, "R" fails this test
            // and matches the next one, giving WgDefinicji.
            if (kod == WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany)) {
                return WyborKontMetodaEnum.Wprowadzany;
            }
            else if (kod == WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.WgDefinicji)) {
                return WyborKontMetodaEnum.WgDefinicji;
            }
            else {
                throw new ArgumentException("kod");
            }
        }
    }
}
