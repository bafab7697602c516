namespace Infra.NFK.Pomocnicze
{
    /// <summary>
    /// Klasa reprezentująca dane pomocnicze definicji obrotu księgi.
    /// </summary>
    public class ObrotyWaluta : Obroty
    {
        /// <summary>
        /// Waluta.
        /// </summary>
        public string SyWal { get; set; }

        /// <summary>
        /// Część obrotowa strony WN dla waluty.
        /// </summary>
        public decimal ObrotyWalWN { get; set; }

        /// <summary>
        /// Część obrotowa strony MA dla waluty.
        /// </summary>
        public decimal ObrotyWalMA { get; set; }
    }
}
