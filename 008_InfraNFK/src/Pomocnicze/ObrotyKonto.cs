namespace Infra.NFK.Pomocnicze
{
    /// <summary>Obroty konta (strony WN i MA)</summary>
    public class ObrotyKonto : Obroty
    {
        public string Konto { get; set; }
    }
}
