/*
 * Converts a stored code back into one of six PKPozycjaWMEnum members by comparing it with the
 * code PKPozycjaWMEnumRozszerzenia.DajKod yields for each member, so codes round-trip through
 * DajKod and Parse.
 */
namespace Infra.NFK.GeneratorPK
{
    using System;

    public static class PKPozycjaWMEnumParser
    {
        public static PKPozycjaWMEnum Parse(string kod)
        {
            // Members are tried in this fixed order, and the first equal code decides the result.
            if (kod == PKPozycjaWMEnumRozszerzenia.DajKod(PKPozycjaWMEnum.Wyksiegowanie))
                return PKPozycjaWMEnum.Wyksiegowanie;
            else if (kod == PKPozycjaWMEnumRozszerzenia.DajKod(PKPozycjaWMEnum.Techniczny))
                return PKPozycjaWMEnum.Techniczny;
            else if (kod == PKPozycjaWMEnumRozszerzenia.DajKod(PKPozycjaWMEnum.Przeksiegowanie))
                return PKPozycjaWMEnum.Przeksiegowanie;
            else if (kod == PKPozycjaWMEnumRozszerzenia.DajKod(PKPozycjaWMEnum.Doksiegowanie))
                return PKPozycjaWMEnum.Doksiegowanie;
            else if (kod == PKPozycjaWMEnumRozszerzenia.DajKod(PKPozycjaWMEnum.Korekta))
                return PKPozycjaWMEnum.Korekta;
            else if (kod == PKPozycjaWMEnumRozszerzenia.DajKod(PKPozycjaWMEnum.DaneKonto))
                return PKPozycjaWMEnum.DaneKonto;

            // A code that matches none of the six members throws here instead of picking a
            // fallback, so a member added to the enum without a branch above also fails here.
            throw new ArgumentException("kod");
        }
    }
}
