namespace Infra.NFK.Pomocnicze
{
    /// <summary>Obroty konta w walucie w miesiącu okresu obrachunkowego</summary>
    public class ObrotyWalutaKontoOkres : ObrotyWaluta
    {
        public int OkresO { get; set; }
        public int Rok { get; set; }
        public int Mies { get; set; }
        public string Konto { get; set; }
    }
}
