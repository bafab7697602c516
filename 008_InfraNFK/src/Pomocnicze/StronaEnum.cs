namespace Infra.NFK.Pomocnicze
{
    /// <summary>Strona dekretu: Winien albo Ma</summary>
    public enum StronaEnum
    {
        WN,
        MA
    }
}
