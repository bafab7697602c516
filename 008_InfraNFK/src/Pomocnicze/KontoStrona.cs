namespace Infra.NFK.Pomocnicze
{
    /// <summary>Konto i strona dekretu (WN albo MA)</summary>
    public class KontoStrona
    {
        public string Konto { get; set; }
        public string Strona { get; set; }
    }
}
