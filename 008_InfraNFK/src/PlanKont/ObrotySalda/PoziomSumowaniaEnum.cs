namespace Infra.NFK.PlanKont.ObrotySalda
{
    /// <summary>
    /// Poziomy kont sumowane w sumie zestawienia.
    /// </summary>
    public enum PoziomSumowaniaEnum
    {
        TylkoSyntetyka,
        KazdyPoziom,
        SyntetykaIOstatniaAnalityka
    }
}
