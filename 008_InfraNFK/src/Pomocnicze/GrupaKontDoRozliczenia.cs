namespace Infra.NFK.Pomocnicze
{
    /// <summary>
    /// Grupa kont rozliczanych razem: identyfikator grupy, algorytm i metoda rozliczania, konta grupy
    /// </summary>
    public class GrupaKontDoRozliczenia : System.IComparable<GrupaKontDoRozliczenia>
    {
        public string IdGrupy { get; set; }
        public string AlgRozGrupy { get; set; }
        public string MetRozGrupy { get; set; }
        public string[] KontaWGrupie { get; set; }

        /// <summary>Porządek według identyfikatora grupy (wyszukiwanie binarne grup po IdGrupy)</summary>
        public int CompareTo(GrupaKontDoRozliczenia inna) => System.Collections.Generic.Comparer<string>.Default.Compare(IdGrupy, inna?.IdGrupy);
    }
}
