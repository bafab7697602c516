/*
 * Converts RodzajKontEnum account kinds to short codes and Polish labels and back. DajKod and
 * DajOpis switch over the same eight members. RodzajKontEnumParser.Parse reverses DajKod by
 * calling it for each member in turn, so the codes are written in one place. A new member needs a
 * case in DajKod and a check in Parse, or Parse will reject its code.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class RodzajKontEnumRozszerzenia
    {
        /// <summary>
        /// Each of the eight codes differs from the others, which Parse relies on so that a code
        /// maps back to one member; for example "WK5" gives WynikoweKosztZespol5.
        /// </summary>
        public static string DajKod(this RodzajKontEnum rodzaj)
        {
            switch (rodzaj)
            {
                case RodzajKontEnum.Wszystkie: return "All";
                case RodzajKontEnum.Bilansowe: return "B";
                case RodzajKontEnum.WynikoweKosztZespol4: return "WK4";
                case RodzajKontEnum.WynikoweKosztZespol5: return "WK5";
                case RodzajKontEnum.WynikoweKosztZespol7: return "WK7";
                case RodzajKontEnum.WynikowePrzychod: return "WP";
                case RodzajKontEnum.TechniczneBilansowe: return "T";
                case RodzajKontEnum.Pozabilansowe: return "P";
                default: throw new System.ArgumentException();
            }
        }

        public static string DajOpis(this RodzajKontEnum rodzaj)
        {
            switch (rodzaj)
            {
                case RodzajKontEnum.Wszystkie: return "Wszystkie";
                case RodzajKontEnum.Bilansowe: return "Bilansowe";
                case RodzajKontEnum.WynikoweKosztZespol4: return "Wynikowe koszt (zespół 4)";
                case RodzajKontEnum.WynikoweKosztZespol5: return "Wynikowe koszt (zespół 5)";
                case RodzajKontEnum.WynikoweKosztZespol7: return "Wynikowe koszt (zespół 7)";
                case RodzajKontEnum.WynikowePrzychod: return "Wynikowe przychód";
                case RodzajKontEnum.TechniczneBilansowe: return "Techniczne bilansowe";
                case RodzajKontEnum.Pozabilansowe: return "Pozabilansowe";
                default: throw new System.ArgumentException();
            }
        }

    }

    public static class RodzajKontEnumParser
    {
        /// <summary>
        /// Comparison is ordinal and case sensitive, so "b" is rejected while "B" returns
        /// Bilansowe; a null kod matches no check and reaches the throw, because string equality
        /// with null is false.
        /// </summary>
        public static RodzajKontEnum Parse(string kod)
        {
            if (kod == RodzajKontEnumRozszerzenia.DajKod(RodzajKontEnum.Wszystkie))
                return RodzajKontEnum.Wszystkie;

            if (kod == RodzajKontEnumRozszerzenia.DajKod(RodzajKontEnum.Bilansowe))
                return RodzajKontEnum.Bilansowe;

            if (kod == RodzajKontEnumRozszerzenia.DajKod(RodzajKontEnum.WynikoweKosztZespol4))
                return RodzajKontEnum.WynikoweKosztZespol4;

            if (kod == RodzajKontEnumRozszerzenia.DajKod(RodzajKontEnum.WynikoweKosztZespol5))
                return RodzajKontEnum.WynikoweKosztZespol5;

            if (kod == RodzajKontEnumRozszerzenia.DajKod(RodzajKontEnum.WynikoweKosztZespol7))
                return RodzajKontEnum.WynikoweKosztZespol7;

            if (kod == RodzajKontEnumRozszerzenia.DajKod(RodzajKontEnum.WynikowePrzychod))
                return RodzajKontEnum.WynikowePrzychod;

            if (kod == RodzajKontEnumRozszerzenia.DajKod(RodzajKontEnum.TechniczneBilansowe))
                return RodzajKontEnum.TechniczneBilansowe;

            if (kod == RodzajKontEnumRozszerzenia.DajKod(RodzajKontEnum.Pozabilansowe))
                return RodzajKontEnum.Pozabilansowe;

            // Any code that DajKod does not produce ends here; the exception message is the text
            // kod.
            throw new System.ArgumentException("kod");
        }
    }

}
