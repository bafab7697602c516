using System;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Rozszerzające metody dla wyliczenia PKKwotaAlgEnum
    /// </summary>
    public static class PKKwotaAlgEnumRozszerzenia
    {
        /// <summary>
        /// Podaje kod algorytmu liczenia kwoty (kolumna typ w PK_KWOTA_ALG)
        /// </summary>
        /// <param name="alg"></param>
        /// <returns></returns>
        public static String DajKod(this PKKwotaAlgEnum alg)
        {
            // Each code must match the stored value exactly, including the Ł in STAŁA. Renaming a
            // code breaks matching of existing rows.
            switch (alg)
            {
                case PKKwotaAlgEnum.Funkcja:
                    return "FUNKCJA";
                case PKKwotaAlgEnum.Stala:
                    return "STAŁA";
                case PKKwotaAlgEnum.Bez:
                    return "BEZ";
                default:
                    // A value outside the three members, such as an unchecked integer cast, fails
                    // here instead of producing an unknown code.
                    throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Opis słowny (na ekrany)
        /// </summary>
        /// <param name="rodzaj"></param>
        /// <returns></returns>
        public static String DajOpis(this PKKwotaAlgEnum rodzaj)
        {

            // Display text only. Keep its cases in step with DajKod when a member is added.
            switch (rodzaj)
            {
                case PKKwotaAlgEnum.Funkcja:
                    return "Kwota wg funkcji";
                case PKKwotaAlgEnum.Stala:
                    return "Kwota stała";
                case PKKwotaAlgEnum.Bez:
                    return "Bez definicji kwoty";
                default: throw new System.ArgumentException();
            }
        }
    }
}
