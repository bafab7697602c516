/*
 * Maps each PKPodatekAlgWMEnum value handled here to two strings: DajKod gives the code written to
 * the typ column of PK_PODATEK_ALG, and DajOpis gives the text shown on screens. Both switches
 * cover the same three members, so a member added to one must be added to the other.
 */
using System;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Rozszerzające metody dla wyliczenia PKPodatekAlgWMEnum
    /// </summary>
    public static class PKPodatekAlgWMEnumRozszerzenia
    {
        /// <summary>
        /// Podaje kod algorytmu (kolumna typ w PK_PODATEK_ALG)
        /// </summary>
        /// <param name="alg"></param>
        /// <returns></returns>
        public static String DajKod(this PKPodatekAlgWMEnum alg)
        {
            // Each code is the member name letter for letter, e.g. NowaData gives "NowaData"; any
            // value without a case, such as an out-of-range cast integer, throws ArgumentException
            // with no message.
            switch (alg)
            {
                case PKPodatekAlgWMEnum.NowyRodz:
                    return "NowyRodz";
                case PKPodatekAlgWMEnum.NowaData:
                    return "NowaData";
                case PKPodatekAlgWMEnum.Dekret:
                    return "Dekret";
                default:
                    throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Opis słowny (na ekrany)
        /// </summary>
        /// <param name="rodzaj"></param>
        /// <returns></returns>
        public static String DajOpis(this PKPodatekAlgWMEnum rodzaj)
        {

            switch (rodzaj)
            {
                case PKPodatekAlgWMEnum.NowyRodz:
                    return "Nowy rodzaj klasyfikacji zapisów z domyślną datą podatkową";
                case PKPodatekAlgWMEnum.NowaData:
                    return "Nowy rodzaj klasyfikacji zapisów ze wskazaną datą podatkową";
                case PKPodatekAlgWMEnum.Dekret:
                    return "Informacja z dekretów";
                default: throw new System.ArgumentException();
            }
        }
    }
}
