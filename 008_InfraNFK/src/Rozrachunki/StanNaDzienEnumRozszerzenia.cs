/*
 * Extension method that maps each of three StanNaDzienEnum values to a one-letter code; any other
 * value throws ArgumentException naming that value.
 */
using System;

namespace Infra.NFK.Rozrachunki
{
    public static class StanNaDzienEnumRozszerzenia
    {
        public static string DajKod(this StanNaDzienEnum stan)
        {
            switch (stan)
            {
                case StanNaDzienEnum.StanAktualny:
                    return "A";
                case StanNaDzienEnum.StanNaDzienKsiegowy:
                    return "K";
                case StanNaDzienEnum.StanNaDzienOperacji:
                    return "O";
                // Reached by any value outside these three cases, such as an integer cast to the
                // enum.
                default:
                    throw new ArgumentException("Nieznany kod dla stanu: " + stan.ToString());
            }
        }
    }
}
