namespace Infra.NFK.Pomocnicze
{
    /// <summary>
    /// Obroty konta w walucie.
    /// </summary>
    public class ObrotyWalutaKonto : ObrotyWaluta
    {
        /// <summary>
        /// Konto.
        /// </summary>
        public string Konto { get; set; }
    }
}
