/*
 * Maps WalutaEnum currency choices to codes and Polish labels and parses codes back;
 * WalutaEnumParser.Parse builds each expected code from DajKod, so the two stay in step when a
 * code changes.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class WalutaEnumRozszerzenia
    {
        public static string DajKod(this WalutaEnum rodzaj)
        {
            switch (rodzaj)
            {
                case WalutaEnum.PLN: return "Pln";
                case WalutaEnum.PLNIInne: return "Pln+";
                case WalutaEnum.TylkoKontaWalutowe: return "WAL";
                case WalutaEnum.TylkoKontaWalutoweWWalucie: return "WALW";
                default: throw new System.ArgumentException();
            }
        }

        public static string DajOpis(this WalutaEnum rodzaj)
        {
            switch (rodzaj)
            {
                case WalutaEnum.PLN: return "PLN";
                case WalutaEnum.PLNIInne: return "PLN + inne waluty";
                case WalutaEnum.TylkoKontaWalutowe: return "Tylko konta walutowe (wszystkie waluty)";
                case WalutaEnum.TylkoKontaWalutoweWWalucie: return "Tylko konta walutowe (wybrana waluta)";
                default: throw new System.ArgumentException();
            }
        }
    }

    public static class WalutaEnumParser
    {
        public static WalutaEnum Parse(string kod)
        {
            // Upper-casing both sides makes parsing case insensitive: "pln+" becomes "PLN+" and
            // matches PLNIInne. A null kod fails here with NullReferenceException before any
            // check.
            kod = kod.ToUpper();
            if (kod == WalutaEnumRozszerzenia.DajKod(WalutaEnum.PLN).ToUpper())
                return WalutaEnum.PLN;

            if (kod == WalutaEnumRozszerzenia.DajKod(WalutaEnum.PLNIInne).ToUpper())
                return WalutaEnum.PLNIInne;

            // Whole-string equality keeps "WAL" and "WALW" apart: "walw" fails this check and
            // matches the next one.
            if (kod == WalutaEnumRozszerzenia.DajKod(WalutaEnum.TylkoKontaWalutowe).ToUpper())
                return WalutaEnum.TylkoKontaWalutowe;

            if (kod == WalutaEnumRozszerzenia.DajKod(WalutaEnum.TylkoKontaWalutoweWWalucie).ToUpper())
                return WalutaEnum.TylkoKontaWalutoweWWalucie;

            // Unmatched codes throw with the message kod.
            throw new System.ArgumentException("kod");
        }
    }
}
