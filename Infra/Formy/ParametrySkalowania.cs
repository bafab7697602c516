namespace Infra.Formy
{
    /// <summary>
    /// Jak przeskalować raport (SkalowanieRaportow.SkalujRaport): w pionie (położenie i wysokość pól, wysokość sekcji)
    /// i czcionkę współczynnikiem WspolczynnikSkalowania, w poziomie (położenie i szerokość pól) współczynnikiem
    /// WspolczynnikSkalowaniaPoziom (SkalowacPodraporty: czy także podraporty, gdy raport je ma)
    /// </summary>
    public class ParametrySkalowania
    {
        public bool SkalujWPionie { get; set; }
        public bool SkalujWPoziomie { get; set; }
        public bool SkalujCzcionke { get; set; }
        public bool SkalowacPodraporty { get; set; }
        public double WspolczynnikSkalowania { get; set; } = 1;
        public double WspolczynnikSkalowaniaPoziom { get; set; } = 1;
    }
}
