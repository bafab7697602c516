namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>Typ składnika płacy: słownik składników (XSlSkPl.SySlowSkPl) i typ składnika w nim (TypSkPl), np. ("A", "GO") - urlopy wypoczynkowe</summary>
    public class TypSkladnikaPlacy
    {
        public TypSkladnikaPlacy(string sySlowSkPl, string typSkPl)
        {
            SySlowSkPl = sySlowSkPl;
            TypSkPl = typSkPl;
        }

        public string SySlowSkPl { get; }
        public string TypSkPl { get; }
    }
}
