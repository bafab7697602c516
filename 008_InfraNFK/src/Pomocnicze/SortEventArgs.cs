using System;

namespace Infra.NFK.Pomocnicze
{
    /// <summary>
    /// Dane zdarzenia w którym zaszła zmiana sortowania.
    /// </summary>
    public class SortEventArgs : EventArgs
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="kolumna">Kolumna po której nastapiła zmiana sortowania.</param>
        /// <param name="czyRosnaco">Informuje czy sortowanie będzie rosnące, czy malejące.</param>
        public SortEventArgs(string kolumna, bool czyRosnaco)
        {
            // Kolumna has a private setter, so the column is fixed for the life of the event while
            // handlers may still flip CzyRosnaco.
            Kolumna = kolumna;
            CzyRosnaco = czyRosnaco;
            // Starts false so the raiser can tell whether any handler took over the sort; a
            // handler that sets the direction is expected to set this to true.
            Ustawiono = false;
        }

        /// <summary>
        /// Informuje po której kolumniej nastapiła zmiana sortowania.
        /// </summary>
        public string Kolumna { get; private set; }

        /// <summary>
        /// Informuje czy sortowanie będzie rosnące, czy malejące.
        /// </summary>
        public bool CzyRosnaco { get; set; }

        /// <summary>
        /// Informuje czy kod obsługuący zmianę sortowania ustawił wartość wartość true
        /// czy false.
        /// </summary>
        public bool Ustawiono { get; set; }
    }
}
