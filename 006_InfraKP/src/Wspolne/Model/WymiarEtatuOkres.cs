using C = Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Wspolne.Model
{
    /// <summary>
    /// Wymiar etatu pracownika dla wybranego okresu.
    /// </summary>
    /// <remarks>Uwaga, klasa pomocnicza! Używana w Edytor Zarządzeń oraz KSE.</remarks>
    public class WymiarEtatuOkres
    {
        /// <summary>
        /// Wymiar etatu pracownika
        /// </summary>
        public C.WymiarEtatu WymiarEtatu { get; set; }
        /// <summary>
        /// Wybrany przedział czasu określający obowiązywanie wymiaru etatu.
        /// </summary>
        public Infra.Typy.PrzedzialCzasu Okres { get; set; }
    }
}
