namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Zrodlo danych WybKont wykorzystywane w kolumnach raportu
    /// </summary>
    public static class WybKontDzialanieEnumRozszerzenia
    {
        /// <summary>
        /// Zwraca kod przypisany do parametru
        /// </summary>
        /// <param name="wybKont">parametr typu WybKontDzialanieEnum</param>
        /// <returns></returns>
        public static string DajKod(this WybKontDzialanieEnum wybKont)
        {
            // Only Plus and Minus have codes; any other value, including an undefined cast
            // integer, throws rather than yielding an empty code.
            switch (wybKont)
            {
                case WybKontDzialanieEnum.Plus:
                    return "+";
                case WybKontDzialanieEnum.Minus:
                    return "-";
                default:
                    throw new System.ArgumentException("Nieznany kod dla działania: " + wybKont.ToString());
            }
        }
    }

    /// <summary>
    /// Zrodlo danych WybKont wykorzystywane w kolumnach raportu
    /// </summary>
    public static class WybKontDzialanieEnumParser
    {
        /// <summary>
        /// Inverse of DajKod: "+" gives Plus, "-" gives Minus. Comparison is exact, so null, empty,
        /// " +" or any other text throws.
        /// </summary>
        public static WybKontDzialanieEnum Parse(string kod)
        {
            if (kod == WybKontDzialanieEnum.Plus.DajKod())
                return WybKontDzialanieEnum.Plus;
            if (kod == WybKontDzialanieEnum.Minus.DajKod())
                return WybKontDzialanieEnum.Minus;
            throw new System.ArgumentException("kod");
        }
    }
}
