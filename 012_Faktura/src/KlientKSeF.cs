using System;
using System.IO;
using System.Net;
using System.Text;

namespace Faktura
{
    /// <summary>
    /// Połączenie z KSeF (Krajowy System e-Faktur) pod adresem parametru modułu KSEFADRES: wysłanie faktury albo
    /// korekty w strukturze FA(3) (odpowiedź: nadany numer KSeF) i odczyt numeru KSeF faktury sprzedawcy o numerze.
    /// </summary>
    internal class KlientKSeF
    {
        readonly string adres;

        internal KlientKSeF()
        {
            FAParGlob p = FAParGlob.DajObiekt("KSEFADRES");
            if (p == null || string.IsNullOrWhiteSpace(p.wartoscParam))
                throw new InvalidOperationException("Brak adresu KSeF (parametr modułu KSEFADRES)");
            adres = p.wartoscParam.Trim().TrimEnd('/') + "/";
        }

        /// <summary>Wysyła dokument FA(3); numer KSeF, który mu nadano (także gdy był przyjęty wcześniej)</summary>
        internal string Wyslij(string xml)
        {
            HttpWebRequest z = (HttpWebRequest)WebRequest.Create(adres + "faktury");
            z.Method = "POST";
            z.ContentType = "application/xml; charset=utf-8";
            byte[] b = new UTF8Encoding(false).GetBytes(xml);
            z.ContentLength = b.Length;
            using (Stream s = z.GetRequestStream()) s.Write(b, 0, b.Length);
            int status;
            string tresc = Odpowiedz(z, out status);
            if (status == 201 || status == 409) return tresc.Trim();
            throw new InvalidOperationException("KSeF odrzucił dokument (" + status + "): " + tresc);
        }

        /// <summary>Numer KSeF faktury sprzedawcy o numerze albo null, gdy KSeF jej nie ma</summary>
        internal string DajNrKSeF(string nipSprzedawcy, string nrFaktury)
        {
            HttpWebRequest z = (HttpWebRequest)WebRequest.Create(adres + "faktury/numer?nip=" + Uri.EscapeDataString(nipSprzedawcy ?? "") +
                "&nrFaktury=" + Uri.EscapeDataString(nrFaktury ?? ""));
            int status;
            string tresc = Odpowiedz(z, out status);
            if (status == 200) return tresc.Trim();
            if (status == 404) return null;
            throw new InvalidOperationException("KSeF: błąd " + status + ": " + tresc);
        }

        static string Odpowiedz(HttpWebRequest z, out int status)
        {
            HttpWebResponse o;
            try { o = (HttpWebResponse)z.GetResponse(); }
            catch (WebException e) when (e.Response is HttpWebResponse) { o = (HttpWebResponse)e.Response; }
            using (o)
            using (StreamReader r = new StreamReader(o.GetResponseStream(), Encoding.UTF8))
            {
                status = (int)o.StatusCode;
                return r.ReadToEnd();
            }
        }
    }
}
