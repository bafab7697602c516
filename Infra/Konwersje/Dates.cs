/*
 * Maps a month number to its Polish name, from a fixed twelve-entry table.
 */
namespace Infra.Konwersje
{
    /// <summary>
    /// Daty: nazwy miesięcy
    /// </summary>
    public static class Dates
    {
        private static readonly string[] miesiace = { "styczeń", "luty", "marzec", "kwiecień", "maj", "czerwiec",
            "lipiec", "sierpień", "wrzesień", "październik", "listopad", "grudzień" };

        /// <summary>Polska nazwa miesiąca 1..12</summary>
        public static string DajNazweMiesiacaPL(int miesiac)
        {
            // The index is miesiac - 1, so 1 gives "styczeń"; values outside 1..12 throw
            // IndexOutOfRangeException.
            return miesiace[miesiac - 1];
        }
    }
}
