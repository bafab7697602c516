namespace Infra.Bazy
{
    /// <summary>
    /// Wartość parametru liczbowego z precyzją i skalą (np. new Paczka(kwota, 10, 2) dla decimal(10,2)).
    /// DostepBd podaje ją jako wartość parametru z tą precyzją i skalą.
    /// </summary>
    public class Paczka
    {
        public object wartosc;
        public byte precyzja;
        public byte skala;

        public Paczka(object wartosc, byte precyzja, byte skala)
        {
            this.wartosc = wartosc;
            this.precyzja = precyzja;
            this.skala = skala;
        }
    }
}
