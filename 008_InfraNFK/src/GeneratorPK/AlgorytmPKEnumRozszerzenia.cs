using System;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Rozszerzenia dla typu AlgorytmPKEnum.
    /// </summary>
    public static class AlgorytmPKEnumRozszerzenia
    {
        /// <summary>
        /// Metoda rozszerzajaca umozliwiajaca otrzymanie kodu algorytmu PK.
        /// </summary>
        /// <param name="rodzaj">Rodzaj algorytmu PK.</param>
        /// <returns>Kod rodzaju algorytmu PK.</returns>
        public static string DajKod(this AlgorytmPKEnum rodzaj)
        {
            // Parse maps codes back through these values, so each must stay distinct and unchanged
            // once stored, or saved records stop parsing.
            switch (rodzaj)
            {
                case AlgorytmPKEnum.Podstawa: return "WgPodstawy";
                case AlgorytmPKEnum.Konwersja: return "WgTabKonw";
                case AlgorytmPKEnum.Wskazanie: return "WgWskazan";
                case AlgorytmPKEnum.Wskaznik: return "WgTabWsk";
                // The last two members use their own names as codes, unlike the first four, which
                // carry a "Wg" prefix.
                case AlgorytmPKEnum.WezDoWsk: return "WezDoWsk";
                case AlgorytmPKEnum.PominWsk: return "PominWsk";
                // Only a value cast from an integer outside the six declared members gets here.
                default: throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Metoda rozszerzajaca umozliwiajaca otrzymanie opisu algorytmu PK.
        /// </summary>
        /// <param name="rodzaj">Rodzaj algorytmu PK.</param>
        /// <returns>Opis rodzaju algorytmu PK.</returns>
        public static string DajOpis(this AlgorytmPKEnum rodzaj)
        {
            // These texts are shown to the user and never parsed back, so rewording them is safe
            // for stored data.
            switch (rodzaj)
            {
                case AlgorytmPKEnum.Podstawa: return "Z podstawy";
                case AlgorytmPKEnum.Konwersja: return "Konwersja";
                case AlgorytmPKEnum.Wskazanie: return "Wskazanie";
                case AlgorytmPKEnum.Wskaznik: return "Wskaźnik";
                case AlgorytmPKEnum.WezDoWsk: return "Weź do wskaźnika";
                case AlgorytmPKEnum.PominWsk: return "Pomiń przy naliczeniu wskaźnika";
                default: throw new System.ArgumentException();
            }
        }
    }
}
