using System.Configuration;
using System.Net;
using System.Text;

namespace Infra.XInfra.EInfra.Uzytkowe
{
    /// <summary>
    /// Czynności użytkowe e-usługi: e-mail do pracownika wysyłany przez serwer e-usługi (adres: parametr EUSLUGI_ADRES),
    /// który zna adres pracownika.
    /// </summary>
    public class CntrlEInfraUzytkowe
    {
        public void KPWyslijEMail(int nrEwid, string temat, string tresc)
        {
            string adres = XKP.Dziedzinowa.KPParGlob.DajWartosc(0, "EUSLUGI_ADRES");
            if (string.IsNullOrEmpty(adres))
                throw new ConfigurationErrorsException("Brak adresu serwera e-usługi (parametr EUSLUGI_ADRES)");
            using (WebClient klient = new WebClient { Encoding = Encoding.UTF8 })
            {
                klient.QueryString.Add("temat", temat);
                klient.UploadString(adres.TrimEnd('/') + "/poczta/" + nrEwid, "POST", tresc ?? "");
            }
        }
    }
}
