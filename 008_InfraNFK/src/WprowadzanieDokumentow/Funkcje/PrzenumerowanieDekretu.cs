/*
 * Plain mutable holder of four public integer fields, with no behavior, defaults zero.
 */
namespace Infra.NFK.WprowadzanieDokumentow.Funkcje
{
    public class PrzenumerowanieDekretu
    {
        public int pierwotnyNrPozycji;
        public int pierwotnyNrDekretu;
        public int aktualnyNrPozycji;
        public int aktualnyNrDekretu;

    }
}
