namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>
    /// Wymiar czasu w latach i miesiącach (staż); w bazie zapisywany jako liczba LL.MM
    /// (np. 5.03 to 5 lat i 3 miesiące)
    /// </summary>
    public class WymiarCzasuLMD
    {
        public int Lata { get; set; }
        public int Miesiace { get; set; }

        /// <summary>Wymiar jako liczba LL.MM</summary>
        public decimal WymiarLM
        {
            get { return Lata + Miesiace / 100m; }
            set
            {
                Lata = (int)decimal.Truncate(value);
                Miesiace = (int)decimal.Round((value - Lata) * 100m);
            }
        }
    }
}
