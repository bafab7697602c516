using System;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Klasa umozliwiajaca parsowanie wskaznika konta docelowego.
    /// </summary>
    public static class WskaznikKontoDocEnumParser
    {
        /// <summary>
        /// Metoda umozliwiajaca parsowanie wskaznika konta docelowego.
        /// </summary>
        /// <param name="kod">Kod wskaznika konta docelowego.</param>
        /// <returns>Wskaznik konta.</returns>
        public static WskaznikKontoDocEnum Parse(string kod)
        {
            // The comparison is ordinal and case-sensitive, so "p" is rejected, as are null and
            // the empty string.
            if (kod == WskaznikKontoDocEnumRozszerzenia.DajKod(WskaznikKontoDocEnum.Podstawa))
                return WskaznikKontoDocEnum.Podstawa;
            if (kod == WskaznikKontoDocEnumRozszerzenia.DajKod(WskaznikKontoDocEnum.Docelowe))
                return WskaznikKontoDocEnum.Docelowe;
            // Any code that matches no kind ends here with an exception instead of a default kind.
            throw new ArgumentException("kod");
        }
    }
}
