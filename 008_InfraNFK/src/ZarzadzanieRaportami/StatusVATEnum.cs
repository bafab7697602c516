/*
 * Gives each StatusVATEnum value a code and a Polish description, and parses codes back to values.
 * Unlike the other enum helpers, the code is the member name itself, so DajKod and
 * StatusVATEnumParser round-trip through the enum's own names and need no table.
 */
using System;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class StatusVATEnumRozszerzenia
    {
        public static string DajKod(this StatusVATEnum status)
        {
            // For example, StatusVATEnum.KCzesc gives "KCzesc", while a value with no named member
            // gives its number as text.
            return status.ToString();
        }
        public static String DajOpis(this StatusVATEnum status)
        {
            switch (status)
            {
                case StatusVATEnum.Bez:
                    return "Bez wyboru statusu VAT";
                case StatusVATEnum.BezKwalif:
                    return "Bez kwalifikacji z wybranego okresu";
                case StatusVATEnum.BezKwalifW:
                    return "Bez kwalifikacji wszystkie";
                case StatusVATEnum.KCalosc:
                    return "Zakwalifikowana do deklaracji VAT w całości";
                case StatusVATEnum.KCzesc:
                    return "Zakwalifikowana do deklaracji VAT w części";
                case StatusVATEnum.KDoZmian:
                    return "Zakwalifikowana do deklaracji VAT mc/rok do późniejszej zmiany (data graniczna)";
                case StatusVATEnum.KKorCalosc:
                    return "Zakwalifikowana do korekty deklaracji w całości";
                case StatusVATEnum.KKorCzesc:
                    return "Zakwalifikowana do korekty deklaracji w części";
                case StatusVATEnum.VatCalosc:
                    return "Ujęta w deklaracji VAT w całości";
                case StatusVATEnum.VatCzesc:
                    return "Ujęta w deklaracji VAT w części";
                case StatusVATEnum.VatZmiana:
                    return "Ujęta w deklaracji VAT do późniejszej zmiany";
                case StatusVATEnum.VatKorektaCalosc:
                    return "Ujęta w korekcie deklaracji w całości";
                case StatusVATEnum.VatKorektaCzesc:
                    return "Ujęta w korekcie deklaracji w części";
                // Reached for any value outside the thirteen members listed above.
                default:
                    throw new ArgumentException();
            }
        }
    }
    public static class StatusVATEnumParser
    {
        public static StatusVATEnum Parse(string kod)
        {
            StatusVATEnum stat;
            // Enum.TryParse is case-sensitive here, so "kcalosc" fails. It also accepts a numeric
            // string such as "2" and returns the value with that number. For null or unmatched
            // input TryParse returns false and the method throws.
            if (!Enum.TryParse(kod, out stat))
                throw new ArgumentException("kod");
            return stat;
        }
    }
}
