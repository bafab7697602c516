using System;
using System.Configuration;
using System.Net;
using System.Text;

namespace Infra.XInfra.EInfra
{
    /// <summary>
    /// Połączenie z portalem WWW EInfra (faktury wystawiane na stronie, kontrahenci strony): parametry operatora EINFRA w UtilParams -
    /// ADRES (adres portalu), UZYTKOWNIK i HASLO (konto klienta na portalu, wysyłane w nagłówku Basic)
    /// </summary>
    static class PortalEInfra
    {
        public const string Login = "EINFRA";

        public static string Parametr(string parametr) => UtilParams.DajObiekt(Login, parametr)?.wartosc ?? "";

        public static string Adres()
        {
            string adres = Parametr("ADRES");
            if (adres.Length == 0)
                throw new ConfigurationErrorsException("Brak adresu portalu EInfra (parametr ADRES operatora EINFRA)");
            return adres.EndsWith("/") ? adres : adres + "/";
        }

        public static WebClient Klient()
        {
            WebClient klient = new WebClient { Encoding = Encoding.UTF8 };
            klient.Headers[HttpRequestHeader.Authorization] = "Basic " +
                Convert.ToBase64String(Encoding.UTF8.GetBytes(Parametr("UZYTKOWNIK") + ":" + Parametr("HASLO")));
            return klient;
        }
    }
}
