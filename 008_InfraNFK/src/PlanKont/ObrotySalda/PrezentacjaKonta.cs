namespace Infra.NFK.PlanKont.ObrotySalda
{
    /// <summary>
    /// Prezentacja wiersza konta w siatce zestawienia: dane, kolor, rozwinięcie analityki i walut.
    /// </summary>
    public class PrezentacjaKonta
    {
        public KontaDoZestObrotySalda Dane { get; set; }
        public System.Drawing.Color Kolor { get; set; }
        /// <summary>Analityka konta rozwinięta.</summary>
        public bool? Rozwiniete { get; set; }
        /// <summary>Kwoty w walutach rozwinięte.</summary>
        public bool? WalutaRozwiniete { get; set; }
        /// <summary>Waluty kwot konta, posortowane.</summary>
        public string[] WalutySymbole { get; set; }
    }
}
