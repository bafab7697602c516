namespace Infra.NFK.PlanKont.ObrotySalda
{
    /// <summary>
    /// Okres naliczenia kolumny zestawienia: miesiąc (CzyNaliczacMc) albo przedział dni.
    /// </summary>
    public class KolumnyOkresy
    {
        public short OkresO { get; set; }
        public short NrKol { get; set; }
        public Infra.Typy.RokMiesiac RokMiesiac { get; set; }
        public Infra.Typy.PrzedzialCzasu PrzedzialCzasu { get; set; }
        public bool CzyNaliczacMc { get; set; }
    }
}
