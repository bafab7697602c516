using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Infralib.WebAPI
{
    /// <summary>
    /// Sprawdzanie par NIP — konto na białej liście podatników VAT (usługa zewnętrzna). Adres usługi: ustawienie
    /// "BialaKsiegaAdres" (np. http://127.0.0.1:8770/); zapytanie GET {adres}?nip=…&amp;konto=…&amp;data=RRRR-MM-DD, odpowiedź:
    /// kod wyniku (ZGODNE, NIEZGODNE, NIEZNANY). Bez adresu, przy błędzie łączności albo nieznanej odpowiedzi: NIEZNANY.
    /// Wyniki są w kolejności zapytań.
    /// </summary>
    public static class SvcBialaKsiega
    {
        public static Task<Model.BialaKsiegaWynik[]> AsyncSprawdzKonta(Model.BialaKsiegaQuery[] zapytania)
        {
            string adres = ConfigurationManager.AppSettings["BialaKsiegaAdres"];
            return Task.Run(() => zapytania.Select(z => Sprawdz(adres, z)).ToArray());
        }

        static Model.BialaKsiegaWynik Sprawdz(string adres, Model.BialaKsiegaQuery z)
        {
            var wynik = new Model.BialaKsiegaWynik { Data = z.data, NIP = z.NIP, konto = z.Konto, Rezultat = Model.BialaKsiegaRezultat.NIEZNANY };
            if (string.IsNullOrEmpty(adres)) return wynik;
            try
            {
                using (var klient = new WebClient())
                {
                    string odp = klient.DownloadString(adres + "?nip=" + Uri.EscapeDataString(z.NIP ?? "") + "&konto=" + Uri.EscapeDataString(z.Konto ?? "")
                        + "&data=" + z.data.ToString("yyyy-MM-dd")).Trim();
                    Model.BialaKsiegaRezultat r;
                    if (Enum.TryParse(odp, out r)) wynik.Rezultat = r;
                }
            }
            catch (WebException) { }
            return wynik;
        }
    }
}

namespace Infralib.WebAPI.Model
{
    /// <summary>Para do sprawdzenia na białej liście na dzień</summary>
    public class BialaKsiegaQuery
    {
        public DateTime data { get; set; }
        public string NIP { get; set; }
        public string Konto { get; set; }
    }

    public enum BialaKsiegaRezultat
    {
        ZGODNE,
        NIEZGODNE,
        NIEZNANY
    }

    /// <summary>Wynik sprawdzenia pary na dzień</summary>
    public class BialaKsiegaWynik
    {
        public DateTime Data { get; set; }
        public string NIP { get; set; }
        public string konto { get; set; }
        public BialaKsiegaRezultat Rezultat { get; set; }
    }
}
