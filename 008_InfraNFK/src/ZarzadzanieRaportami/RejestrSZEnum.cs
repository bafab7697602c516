/*
 * Converts RejestrSZEnum to the code "S" or "Z" and to a Polish label, and back from the code
 * through RejestrSZEnumParser. Parse tests each member's DajKod result in order, so the codes and
 * the parser cannot drift apart.
 */
using System;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class RejestrSZEnumRozszerzenia
    {
        public static String DajKod(this RejestrSZEnum status)
        {
            switch (status)
            {
                case RejestrSZEnum.RejestrSprzedazy:
                    return "S";
                case RejestrSZEnum.RejestrZakupu:
                    return "Z";
                // Any value other than the two members, such as a cast integer, ends here; DajOpis
                // throws the same way.
                default:
                    throw new ArgumentException();
            }
        }
        public static string DajOpis(this RejestrSZEnum status)
        {
            switch (status)
            {
                case RejestrSZEnum.RejestrSprzedazy:
                    return "Rejestr sprzedaży";
                case RejestrSZEnum.RejestrZakupu:
                    return "Rejestr zakupu";
                default:
                    throw new ArgumentException();
            }
        }
    }
    public static class RejestrSZEnumParser
    {
        public static RejestrSZEnum Parse(string kod)
        {
            // Null or lowercase input matches neither code.
            if (kod == RejestrSZEnumRozszerzenia.DajKod(RejestrSZEnum.RejestrSprzedazy))
                return RejestrSZEnum.RejestrSprzedazy;
            if (kod == RejestrSZEnumRozszerzenia.DajKod(RejestrSZEnum.RejestrZakupu))
                return RejestrSZEnum.RejestrZakupu;
            throw new ArgumentException("kod");
        }
    }
}
