namespace System
{
    /// <summary>
    /// Rozszerzenia tekstu używane w całym programie
    /// </summary>
    public static class RozszerzeniaTekstu
    {
        /// <summary>Pierwsze znaki tekstu, najwyżej dlugosc (null zostaje null)</summary>
        public static string Left(this string tekst, int dlugosc)
        {
            return tekst == null || tekst.Length <= dlugosc ? tekst : tekst.Substring(0, dlugosc);
        }

        /// <summary>Tekst zakodowany do użycia w adresie URL</summary>
        public static string ToEscapedString(this string tekst)
        {
            return Uri.EscapeDataString(tekst ?? "");
        }
    }
}
