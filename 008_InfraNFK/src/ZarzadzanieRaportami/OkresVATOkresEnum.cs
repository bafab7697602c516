/*
 * Maps each value of OkresVATOkresEnum to a one-letter code ("M" or "K") and a Polish display
 * label, and parses such a code back to the value. The parser compares its input against DajKod's
 * output rather than against literals, so both directions stay in step. Any other enum value or
 * code throws ArgumentException.
 */
using System;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class OkresVATOkresEnumRozszerzenia
    {
        public static String DajKod(this OkresVATOkresEnum status)
        {
            switch (status)
            {
                case OkresVATOkresEnum.Miesiac:
                    return "M";
                case OkresVATOkresEnum.Kwartal:
                    return "K";
                default:
                    throw new ArgumentException();
            }
        }
        public static String DajOpis(this OkresVATOkresEnum status)
        {
            switch (status)
            {
                case OkresVATOkresEnum.Miesiac:
                    return "Miesiąc";
                case OkresVATOkresEnum.Kwartal:
                    return "Kwartał";
                default:
                    throw new ArgumentException();
            }
        }
    }
    public static class OkresVATOkresEnumParser
    {
        public static OkresVATOkresEnum Parse(string kod)
        {
            // The comparison is ordinal and case-sensitive, so "m", null or an empty string match
            // nothing and end at the throw.
            if (kod == OkresVATOkresEnumRozszerzenia.DajKod(OkresVATOkresEnum.Miesiac))
                return OkresVATOkresEnum.Miesiac;
            if (kod == OkresVATOkresEnumRozszerzenia.DajKod(OkresVATOkresEnum.Kwartal))
                return OkresVATOkresEnum.Kwartal;
            throw new ArgumentException("kod");
        }
    }
}
