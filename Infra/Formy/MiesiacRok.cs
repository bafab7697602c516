namespace Infra.Formy
{
    /// <summary>Miesiąc i rok wybrane w oknie (np. miesiąc dokumentów do dekretacji)</summary>
    public class MiesiacRok
    {
        public int Miesiac { get; set; }
        public int Rok { get; set; }

        public MiesiacRok(int miesiac, int rok)
        {
            Miesiac = miesiac;
            Rok = rok;
        }
    }
}
