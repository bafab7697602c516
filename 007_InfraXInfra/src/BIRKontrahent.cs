
/*
 * Declares a plain mutable class of public fields with no methods, so callers read and write each
 * value directly and nothing is validated or formatted.
 */
namespace Infra.XInfra
{
    /// <summary>
    /// Text fields start as empty strings, so a new instance can be read or concatenated without
    /// null checks unless a caller assigns null.
    /// </summary>
    public class BIRKontrahent
    {
        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool fizyczna;
        /// <summary>
        /// Nullable, so null stays distinct from zero; both nullable fields start as null.
        /// </summary>
        public int? adSiedzMiejscowosc_Nr;
        public int? adSiedzMiejscowoscPoczty_Nr;

        public string nazwa = "";
        public string nazwaSkrocona = "";

        public string adSiedzKraj_Symbol = "";
        public string adSiedzKraj_Nazwa = "";

        public string adSiedzWojewodztwo_Symbol = "";
        public string adSiedzWojewodztwo_Nazwa = "";

        public string adSiedzPowiat_Symbol = "";
        public string adSiedzPowiat_Nazwa = "";

        public string adSiedzGmina_Symbol = "";
        public string adSiedzGmina_Nazwa = "";

        public string adSiedzKodPocztowy = "";
        public string adSiedzMiejscowoscPoczty_Symbol = "";
        public string adSiedzMiejscowoscPoczty_Nazwa = "";

        public string adSiedzMiejscowosc_Symbol = "";
        public string adSiedzMiejscowosc_Nazwa = "";

        public string adSiedzUlica_Symbol = "";
        public string adSiedzUlica_Nazwa = "";

        public string adSiedzNumerNieruchomosci = "";
        public string adSiedzNumerLokalu = "";

        public string numerTelefonu = "";
        public string numerFaksu = "";
        public string adresEmail = "";
        public string adresStronyinternetowej = "";
        public string nip = "";
        public string regon = "";

        /// <summary>
        /// An empty value here cannot be told apart from one explicitly set to empty.
        /// </summary>
        public string krs = "";
    }
}
