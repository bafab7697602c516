/*
 * Gives each of the three OkresVATRodzajEnum values a one-letter code ("O", "P", "B") and a Polish
 * label, and turns a code back into the value. Parse checks the input against DajKod for each
 * member in turn, so changing a code in DajKod also changes what Parse accepts.
 */
using System;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class OkresVATRodzajEnumRozszerzenia
    {
        public static String DajKod(this OkresVATRodzajEnum status)
        {
            switch (status)
            {
                case OkresVATRodzajEnum.OkresObrachunkowy:
                    return "O";
                case OkresVATRodzajEnum.OkresPodatkowy:
                    return "P";
                case OkresVATRodzajEnum.BezWyboruOkresu:
                    return "B";
                default:
                    // Reached for any value without a case, such as an integer cast to the enum;
                    // DajOpis throws the same way.
                    throw new ArgumentException();
            }
        }
        public static string DajOpis(this OkresVATRodzajEnum status)
        {
            switch (status)
            {
                case OkresVATRodzajEnum.OkresPodatkowy:
                    return "Okres podatkowy";
                case OkresVATRodzajEnum.OkresObrachunkowy:
                    return "Okres obrachunkowy";
                case OkresVATRodzajEnum.BezWyboruOkresu:
                    return "Bez wyboru okresu";
                default:
                    throw new ArgumentException();
            }
        }
    }
    public static class OkresVATRodzajEnumParser
    {
        public static OkresVATRodzajEnum Parse(string kod)
        {
            // Exact string match: a lowercase letter or null matches nothing and ends at the
            // throw.
            if (kod == OkresVATRodzajEnumRozszerzenia.DajKod(OkresVATRodzajEnum.OkresObrachunkowy))
                return OkresVATRodzajEnum.OkresObrachunkowy;
            if (kod == OkresVATRodzajEnumRozszerzenia.DajKod(OkresVATRodzajEnum.OkresPodatkowy))
                return OkresVATRodzajEnum.OkresPodatkowy;
            if (kod == OkresVATRodzajEnumRozszerzenia.DajKod(OkresVATRodzajEnum.BezWyboruOkresu))
                return OkresVATRodzajEnum.BezWyboruOkresu;
            throw new ArgumentException("kod");
        }
    }
}
