namespace Infra.NFK.Pomocnicze
{
    /// <summary>
    /// Klasa reprezentująca dane pojedynczego obrotu.
    /// </summary>
    public class Obroty
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public Obroty()
        {
            // Both sides start at zero so turnover can be summed with += without a separate
            // first-entry case.
            ObrotyWN = decimal.Zero;
            ObrotyMA = decimal.Zero;
        }

        /// <summary>
        /// Częśc obrotowa strony WN dla waluty.
        /// </summary>
        public decimal ObrotyWN { get; set; }

        /// <summary>
        /// Częśc obrotowa strony MA dla waluty.
        /// </summary>
        public decimal ObrotyMA { get; set; }
    }
}
