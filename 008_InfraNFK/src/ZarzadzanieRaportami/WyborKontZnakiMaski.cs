using System;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Characters with special meaning in an account-selection mask; all four differ, so a mask
    /// character maps to at most one wildcard role.
    /// </summary>
    public class WyborKontZnakiMaski
    {
        /// <summary>
        /// DowolnyZnak to '?'
        /// </summary>
        public const Char DowolnyZnak = '?';
        /// <summary>
        /// DowolneZnaki to '*'
        /// </summary>
        public const Char DowolneZnaki = '*';
        /// <summary>
        /// DowolnaAnalityka to '@'
        /// </summary>
        public const Char DowolnaAnalityka = '@';
        /// <summary>
        /// AgregacjaAnalityki to '$'
        /// </summary>
        public const Char AgregacjaAnalityki = '$';
    }
}
