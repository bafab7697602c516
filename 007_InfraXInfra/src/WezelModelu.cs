namespace Infra.XInfra
{
    /// <summary>Węzeł modelu struktury organizacyjnej: kod i nazwa (np. komórki, stanowiska)</summary>
    public class WezelModelu
    {
        public WezelModelu()
        {
        }

        public WezelModelu(string kod, string nazwa)
        {
            Kod = kod;
            Nazwa = nazwa;
        }

        public string Kod { get; set; }
        public string Nazwa { get; set; }

        public override string ToString() => Kod + " " + Nazwa;
    }
}
