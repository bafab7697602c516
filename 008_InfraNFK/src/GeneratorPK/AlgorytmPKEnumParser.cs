/*
 * Turns a stored code string back into an AlgorytmPKEnum by comparing it with the code DajKod
 * gives for each value in turn, so parsing and DajKod share one mapping.
 */
using System;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Klasa umozliwiajaca parsowanie algorytmu PK.
    /// </summary>
    public static class AlgorytmPKEnumParser
    {
        /// <summary>
        /// Metoda umozliwiajaca parsowanie algorytmu PK.
        /// </summary>
        /// <param name="kod">Kod algorytmu PK.</param>
        /// <returns>Algorytm PK.</returns>
        public static AlgorytmPKEnum Parse(string kod)
        {
            // String == compares ordinally and case-sensitively, so "WgPodstawy" matches but
            // "wgpodstawy" falls through, and null never matches.
            if (kod == AlgorytmPKEnumRozszerzenia.DajKod(AlgorytmPKEnum.Podstawa))
                return AlgorytmPKEnum.Podstawa;
            if (kod == AlgorytmPKEnumRozszerzenia.DajKod(AlgorytmPKEnum.Konwersja))
                return AlgorytmPKEnum.Konwersja;
            if (kod == AlgorytmPKEnumRozszerzenia.DajKod(AlgorytmPKEnum.Wskazanie))
                return AlgorytmPKEnum.Wskazanie;
            if (kod == AlgorytmPKEnumRozszerzenia.DajKod(AlgorytmPKEnum.Wskaznik))
                return AlgorytmPKEnum.Wskaznik;
            if (kod == AlgorytmPKEnumRozszerzenia.DajKod(AlgorytmPKEnum.WezDoWsk))
                return AlgorytmPKEnum.WezDoWsk;
            if (kod == AlgorytmPKEnumRozszerzenia.DajKod(AlgorytmPKEnum.PominWsk))
                return AlgorytmPKEnum.PominWsk;
            // Any code DajKod cannot produce, including null or empty, ends here; the message is
            // only the parameter name.
            throw new ArgumentException("kod");
        }
    }
}
