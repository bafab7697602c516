using System;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Rozszerzenia dla typu WskaznikKontoDocEnum.
    /// </summary>
    public static class WskaznikKontoDocEnumRozszerzenia
    {
        /// <summary>
        /// Metoda rozszerzajaca umozliwiajaca otrzymanie kodu wskaznika konta docelowego.
        /// </summary>
        /// <param name="rodzaj">Rodzaj wskaznika konta docelowego DOC.</param>
        /// <returns>Kod rodzaju wskaznika konta docelowego.</returns>
        public static string DajKod(this WskaznikKontoDocEnum rodzaj)
        {
            // Each code must stay unique within this switch, because
            // WskaznikKontoDocEnumParser.Parse compares against these values to map a stored code
            // back to its kind.
            switch (rodzaj)
            {
                case WskaznikKontoDocEnum.Podstawa: return "P";
                case WskaznikKontoDocEnum.Docelowe: return "D";
                // Reached only by a value cast from an integer outside the declared members, for
                // example (WskaznikKontoDocEnum)5.
                default: throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Metoda rozszerzajaca umozliwiajaca otrzymanie opisu wskaznika konta docelowego.
        /// </summary>
        /// <param name="rodzaj">Rodzaj wskaznika konta docelowego DOC.</param>
        /// <returns>Opis rodzaju wskaznika konta docelowego.</returns>
        public static string DajOpis(this WskaznikKontoDocEnum rodzaj)
        {
            // Descriptions are for display only and are never parsed back, so they may change
            // without affecting stored codes.
            switch (rodzaj)
            {
                case WskaznikKontoDocEnum.Podstawa: return "Z konta podstawy";
                case WskaznikKontoDocEnum.Docelowe: return "Z konta docelowego";
                default: throw new System.ArgumentException();
            }
        }
    }
}
