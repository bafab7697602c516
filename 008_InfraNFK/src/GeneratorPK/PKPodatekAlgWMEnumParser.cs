/*
 * Reverses PKPodatekAlgWMEnumRozszerzenia.DajKod for PKPodatekAlgWMEnum, testing the input against
 * each member's code in turn and returning the first match.
 */
namespace Infra.NFK.GeneratorPK
{
    using System;

    public static class PKPodatekAlgWMEnumParser
    {
        public static PKPodatekAlgWMEnum Parse(string kod)
        {
            // Checks run in this order, so if two members ever shared a code, the earlier member
            // would win.
            if (kod == PKPodatekAlgWMEnumRozszerzenia.DajKod(PKPodatekAlgWMEnum.NowyRodz))
                return PKPodatekAlgWMEnum.NowyRodz;
            else if (kod == PKPodatekAlgWMEnumRozszerzenia.DajKod(PKPodatekAlgWMEnum.NowaData))
                return PKPodatekAlgWMEnum.NowaData;
            else if (kod == PKPodatekAlgWMEnumRozszerzenia.DajKod(PKPodatekAlgWMEnum.Dekret))
                return PKPodatekAlgWMEnum.Dekret;

            // An unmatched code, such as one for a member not listed above, throws rather than
            // returning a default.
            throw new ArgumentException("kod");
        }
    }
}
