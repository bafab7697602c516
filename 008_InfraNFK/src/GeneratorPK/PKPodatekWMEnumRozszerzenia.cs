/*
 * Turns PKPodatekWMEnum values into a one-letter tax classification code (DajKod) or a label for
 * screens (DajOpis). The two methods are independent but list the same four members, and a member
 * missing from either switch reaches the default branch and throws ArgumentException.
 */
using System;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Rozszerzające metody dla wyliczenia PKPodatekWMEnum
    /// </summary>
    public static class PKPodatekWMEnumRozszerzenia
    {
        /// <summary>
        /// Podaje kod klasyfikacji podatkowej
        /// </summary>
        /// <param name="alg"></param>
        /// <returns></returns>
        public static String DajKod(this PKPodatekWMEnum alg)
        {
            // Each code is the first letter of the member name, e.g. Tymczasowe gives "T"; the
            // four letters are distinct, so a code leads back to one member.
            switch (alg)
            {
                case PKPodatekWMEnum.Podatkowe:
                    return "P";
                case PKPodatekWMEnum.Niepodatkowe:
                    return "N";
                case PKPodatekWMEnum.Tymczasowe:
                    return "T";
                case PKPodatekWMEnum.Zmienne:
                    return "Z";
                default:
                    throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Opis słowny (na ekrany)
        /// </summary>
        /// <param name="rodzaj"></param>
        /// <returns></returns>
        public static String DajOpis(this PKPodatekWMEnum rodzaj)
        {

            switch (rodzaj)
            {
                case PKPodatekWMEnum.Podatkowe:
                    return "Podatkowe";
                case PKPodatekWMEnum.Niepodatkowe:
                    return "Niepodatkowe";
                case PKPodatekWMEnum.Tymczasowe:
                    // Only this label adds a note in brackets to the member name; the other three
                    // return the name unchanged.
                    return "Tymczasowe (przejściowe)";
                case PKPodatekWMEnum.Zmienne:
                    return "Zmienne";
                default: throw new System.ArgumentException();
            }
        }
    }
}
