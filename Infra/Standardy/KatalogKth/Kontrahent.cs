namespace Infra.Standardy.KatalogKth
{
    /// <summary>
    /// Kontrahent z katalogu kontrahentów: słownik (grupa kontrahentów) i symbol kontrahenta w nim
    /// </summary>
    public class Kontrahent
    {
        public string SySlow { get; set; }
        public string SyKth { get; set; }
        /// <summary>Nazwa skrócona kontrahenta (gdy ją podano)</summary>
        public string NazwaSkr { get; set; }

        public override string ToString() => SyKth;
    }
}
