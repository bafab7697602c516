/*
 * Maps PrezentacjaWartosciEnum to a one-letter code ("W" for Wiersze, "K" for Kolumny) and a
 * label, and parses the code back. Both directions throw ArgumentException for anything outside
 * these two members.
 */
using System;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class PrezentacjaWartosciEnumRozszerzenia
    {
        public static String DajKod(this PrezentacjaWartosciEnum status)
        {
            switch (status)
            {
                case PrezentacjaWartosciEnum.Wiersze:
                    return "W";
                case PrezentacjaWartosciEnum.Kolumny:
                    return "K";
                default:
                    throw new ArgumentException();
            }
        }
        public static String DajOpis(this PrezentacjaWartosciEnum status)
        {
            switch (status)
            {
                case PrezentacjaWartosciEnum.Wiersze:
                    return "Wiersze";
                case PrezentacjaWartosciEnum.Kolumny:
                    return "Kolumny";
                default:
                    throw new ArgumentException();
            }
        }
    }
    public static class PrezentacjaWartosciEnumParser
    {
        public static PrezentacjaWartosciEnum Parse(string kod)
        {
            // Matching is against DajKod's result, ordinal and case-sensitive. Here "K" means
            // Kolumny, though the same letter means Kwartal for OkresVATOkresEnum, so each code
            // must go through its own parser.
            if (kod == PrezentacjaWartosciEnumRozszerzenia.DajKod(PrezentacjaWartosciEnum.Wiersze))
                return PrezentacjaWartosciEnum.Wiersze;
            if (kod == PrezentacjaWartosciEnumRozszerzenia.DajKod(PrezentacjaWartosciEnum.Kolumny))
                return PrezentacjaWartosciEnum.Kolumny;
            throw new ArgumentException("kod");
        }
    }
}
