/*
 * Maps a code string to one of four PKPodatekWMEnum members by testing it against
 * PKPodatekWMEnumRozszerzenia.DajKod for each member in turn, so the code-to-enum mapping stays
 * defined in one place.
 */
namespace Infra.NFK.GeneratorPK
{
    using System;

    public static class PKPodatekWMEnumParser
    {
        public static PKPodatekWMEnum Parse(string kod)
        {
            // Passing DajKod(PKPodatekWMEnum.Podatkowe) returns Podatkowe here, and the other
            // branches are never reached.
            if (kod == PKPodatekWMEnumRozszerzenia.DajKod(PKPodatekWMEnum.Podatkowe))
                return PKPodatekWMEnum.Podatkowe;
            else if (kod == PKPodatekWMEnumRozszerzenia.DajKod(PKPodatekWMEnum.Niepodatkowe))
                return PKPodatekWMEnum.Niepodatkowe;
            else if (kod == PKPodatekWMEnumRozszerzenia.DajKod(PKPodatekWMEnum.Tymczasowe))
                return PKPodatekWMEnum.Tymczasowe;
            else if (kod == PKPodatekWMEnumRozszerzenia.DajKod(PKPodatekWMEnum.Zmienne))
                return PKPodatekWMEnum.Zmienne;

            // Reached for any code other than the four above; the message is the text kod.
            throw new ArgumentException("kod");
        }
    }
}
