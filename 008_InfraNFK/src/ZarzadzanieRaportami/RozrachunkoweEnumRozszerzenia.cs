/*
 * Maps RozrachunkoweEnum, the settlement-account choice held in ParametryRaportu.Rozrachunkowe, to
 * a one-letter code and a Polish label; other values throw ArgumentException.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class RozrachunkoweEnumRozszerzenia
    {
        /// <summary>
        /// The letters N, W and O are unique within this enum only; N and W also appear with other
        /// meanings in ObiektyEwidencyjneEnumRozszerzenia, so a code alone does not tell which enum
        /// it came from.
        /// </summary>
        public static string DajKod(this RozrachunkoweEnum rodzaj)
        {
            switch (rodzaj)
            {
                case RozrachunkoweEnum.NiezdefiniowanyWybor: return "N";
                case RozrachunkoweEnum.WszystkieRozrachunkowe: return "W";
                case RozrachunkoweEnum.RozrachunkoweDlaObiektuEwid: return "O";
                default: throw new System.ArgumentException();
            }
        }

        public static string DajOpis(this RozrachunkoweEnum rodzaj)
        {
            switch (rodzaj)
            {
                case RozrachunkoweEnum.NiezdefiniowanyWybor: return "Niedefiniowany wybór";
                case RozrachunkoweEnum.WszystkieRozrachunkowe: return "Wszystkie rozrachunkowe";
                case RozrachunkoweEnum.RozrachunkoweDlaObiektuEwid: return "Rozrachunkowe dla obiektu ewidencyjnego";
                default: throw new System.ArgumentException();
            }
        }
    }
}
