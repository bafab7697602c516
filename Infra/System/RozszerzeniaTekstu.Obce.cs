namespace System
{
    public static partial class RozszerzeniaTekstu
    {
        /// <summary>Znaki od start o długości dlugosc; z czyWyjatek poza tekstem wyjątek (jak Substring), bez niego przycięte jak Substr</summary>
        public static string Substr(this string tekst, int start, int dlugosc, bool czyWyjatek)
        {
            return czyWyjatek ? tekst.Substring(start, dlugosc) : tekst.Substr(start, dlugosc);
        }

        /// <summary>Liczba całkowita z tekstu liczby ("23", "23.00", "8,5" daje 8); tekst, który nie jest liczbą, daje 0</summary>
        public static int ToInt(this string tekst)
        {
            decimal d;
            return decimal.TryParse((tekst ?? "").Trim().Replace(',', '.'), Globalization.NumberStyles.Number, Globalization.CultureInfo.InvariantCulture, out d) ? (int)d : 0;
        }
    }
}
