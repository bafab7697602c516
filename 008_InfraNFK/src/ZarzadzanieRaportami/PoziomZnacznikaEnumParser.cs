/*
 * Converts a code read from storage back into a PoziomZnacznikaEnum value by comparing it with
 * DajKod of each handled member, so the accepted strings always match what DajKod writes.
 */
using System;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Klasa umożliwiająca odczytanie typu.
    /// </summary>
    public static class PoziomZnacznikaEnumParser
    {
        /// <summary>
        /// rzuca ArgumentException
        /// </summary>
        public static PoziomZnacznikaEnum Parse(string kod)
        {
            if (kod == PoziomZnacznikaEnumRozszerzenia.DajKod(PoziomZnacznikaEnum.ZnacznikiDoPoziomu))
            {
                return PoziomZnacznikaEnum.ZnacznikiDoPoziomu;
            }
            else if (kod == PoziomZnacznikaEnumRozszerzenia.DajKod(PoziomZnacznikaEnum.ZnacznikiTylkoZPoziomu))
            {
                return PoziomZnacznikaEnum.ZnacznikiTylkoZPoziomu;
            }
            else
            {
                // Any other string ends here, including null, empty or differently cased codes,
                // since == compares ordinally.
                throw new ArgumentException("kod");
            }
        }
    }
}
