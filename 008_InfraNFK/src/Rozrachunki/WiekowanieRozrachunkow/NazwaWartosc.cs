/*
 * Holds a label and a decimal amount, set only by the constructor, shown as one summary line in
 * the report header.
 */
namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
    /// <summary>Opisana kwota (wiersz podsumowania raportu)</summary>
    public class NazwaWartosc
    {
        public NazwaWartosc(string nazwa, decimal wartosc)
        {
            Nazwa = nazwa;
            Wartosc = wartosc;
        }

        public string Nazwa { get; private set; }

        public decimal Wartosc { get; private set; }
    }
}
