namespace Infra.NFK.Dzienniki
{
    /// <summary>
    /// Plain data holder for one journal currency column; values are never validated.
    /// </summary>
    public class KolumnaWaluty
    {
        /// <summary>
        /// Strona (Wn/Ma)
        /// </summary>
        public string Strona { get; set; }

        /// <summary>
        /// Symbol waluty
        /// </summary>
        public string SyWaluty { get; set; }
    }
}
