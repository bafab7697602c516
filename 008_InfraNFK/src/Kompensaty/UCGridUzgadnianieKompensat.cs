using Infra.NFK.Rozrachunki;

namespace Infra.NFK.Kompensaty
{
    /// <summary>
    /// Pary kompensat okna uzgadniania: rozrachunki zaznaczone na zakładce kompensat w parach WN–MA, jak pary rozliczeń
    /// (UCGridUzgadnianieRozrachunkow); zapis kompensat rozlicza je kolejką w walutach (CntrlRozrachunki.DajKolejkeRozliczenKompensat)
    /// </summary>
    public class UCGridUzgadnianieKompensat : UCGridUzgadnianieRozrachunkow
    {
    }
}
