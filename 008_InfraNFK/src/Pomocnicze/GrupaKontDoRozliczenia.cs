namespace Infra.NFK.Pomocnicze
{
    /// <summary>
    /// Grupa kont rozliczanych razem: identyfikator grupy, algorytm i metoda rozliczania, konta grupy
    /// </summary>
    public class GrupaKontDoRozliczenia
    {
        public string IdGrupy { get; set; }
        public string AlgRozGrupy { get; set; }
        public string MetRozGrupy { get; set; }
        public string[] KontaWGrupie { get; set; }
    }
}
