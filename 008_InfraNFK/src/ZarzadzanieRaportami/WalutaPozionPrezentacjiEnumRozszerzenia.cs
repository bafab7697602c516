/*
 * Maps WalutaPozionPrezentacjiEnum, which by its labels sets whether currency shows on the lowest
 * chosen analytic level or on every account level, to a one-letter code and a Polish label.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class WalutaPozionPrezentacjiEnumRozszerzenia
    {
        /// <summary>
        /// ParametryRaportu holds this value as a nullable property, so callers must unwrap it
        /// before calling; any value other than the two members throws ArgumentException.
        /// </summary>
        public static string DajKod(this WalutaPozionPrezentacjiEnum rodzaj)
        {
            switch (rodzaj)
            {
                case WalutaPozionPrezentacjiEnum.NaNajnizszejWybranejAnalityce: return "N";
                case WalutaPozionPrezentacjiEnum.NaWszystkichPoziomachKonta: return "W";
                default: throw new System.ArgumentException();
            }
        }

        public static string DajOpis(this WalutaPozionPrezentacjiEnum rodzaj)
        {
            switch (rodzaj)
            {
                case WalutaPozionPrezentacjiEnum.NaNajnizszejWybranejAnalityce: return "Prezentacja waluty na najniższej wybranej analityce";
                case WalutaPozionPrezentacjiEnum.NaWszystkichPoziomachKonta: return "Prezentacja waluty na wszystkich poziomach konta";
                default: throw new System.ArgumentException();
            }
        }
    }
}
