/*
 * Talks to the KSeF service at the address held in the global parameter KSEFADRES. Every public
 * method goes through Wykonaj, which takes the firm's NIP from the active XFC feature, keeps only
 * its digits and turns any exception into a KseferyResult. Lists of received invoices and the
 * marking of an invoice as received use a receiver tag, P plus NIP for purchases and W plus NIP
 * for sales, so the two sides track receipt separately. Each request goes through the byte-level
 * Wywolaj, which returns the HTTP status instead of throwing on error statuses; Sprawdz then turns
 * any non-2xx status into BladKSeF.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.KSeF
{
    /// <summary>
    /// Połączenie z usługą KSeF pod adresem parametru globalnego KSEFADRES (XParGlob): faktury firmy (NIP aktywnej cechy
    /// firmy XFC) jeszcze nieodebrane przez program - zakupowe (firma nabywcą) i sprzedażowe (firma sprzedawcą) - z ich
    /// XML FA(3), oznaczenie faktury jako odebranej, wizualizacja PDF faktury i numer KSeF faktury sprzedaży o numerze.
    /// </summary>
    public class KseferyConnector
    {
        /// <summary>
        /// Name of the XParGlob parameter whose text is the base address of the service; it is read
        /// again on every request.
        /// </summary>
        const string ParametrAdresu = "KSEFADRES";
        readonly Uprawnienia upr;

        public KseferyConnector(Uprawnienia upr)
        {
            this.upr = upr;
        }

        public class IncomingInvoiceExportItem
        {
            public string KsefId { get; set; }
            public string InvoiceXml { get; set; }
        }

        public class OutgoingInvoiceErpExportItem
        {
            public string KsefId { get; set; }
            public string InvoiceXml { get; set; }
        }

        public class IncomingInvoicesExportResult
        {
            public bool ImportSuccessful { get; set; }
            public string ImportErrorMessage { get; set; }
            /// <summary>Faktury, na których firma jest nabywcą (Podmiot2)</summary>
            public List<IncomingInvoiceExportItem> Podmiot2 { get; set; }
            public List<IncomingInvoiceExportItem> Podmiot3 { get; set; }
            public List<IncomingInvoiceExportItem> PodmiotUpowazniony { get; set; }
        }

        public class OutgoingInvoicesErpExportResult
        {
            public bool ImportSuccessful { get; set; }
            public string ImportErrorMessage { get; set; }
            public List<OutgoingInvoiceErpExportItem> Invoices { get; set; }
        }

        public class IncomingInvoicePdfResult
        {
            public string Base64Content { get; set; }
        }

        public class OutgoingInvoicePdfResult
        {
            public string Base64Content { get; set; }
        }

        public class OutgoingInvoiceKsefIdResult
        {
            public string InvoiceNumber { get; set; }
            public string KsefReferenceNumber { get; set; }
        }

        /// <summary>Faktury zakupowe firmy jeszcze nieodebrane</summary>
        public KseferyResult<IncomingInvoicesExportResult> FetchIncomingInvoices()
        {
            // Lists invoices whose buyer is the firm's NIP and that the P-tag receiver has not
            // collected; each item carries the KSeF number and the full XML.
            return Wykonaj(nip => new IncomingInvoicesExportResult
            {
                ImportSuccessful = true,
                Podmiot2 = Faktury("nabywca", nip, "P" + nip).Select(f => new IncomingInvoiceExportItem { KsefId = f.Key, InvoiceXml = f.Value }).ToList(),
                Podmiot3 = new List<IncomingInvoiceExportItem>(),
                PodmiotUpowazniony = new List<IncomingInvoiceExportItem>()
            });
        }

        /// <summary>Faktury sprzedażowe firmy jeszcze nieodebrane</summary>
        public KseferyResult<OutgoingInvoicesErpExportResult> FetchOutgoingInvoices()
        {
            // Lists invoices whose seller is the firm's NIP and that the W-tag receiver has not
            // collected, so sales receipt is tracked apart from purchases.
            return Wykonaj(nip => new OutgoingInvoicesErpExportResult
            {
                ImportSuccessful = true,
                Invoices = Faktury("nip", nip, "W" + nip).Select(f => new OutgoingInvoiceErpExportItem { KsefId = f.Key, InvoiceXml = f.Value }).ToList()
            });
        }

        public KseferyResult<bool> MarkIncomingInvoiceExported(string nrKsef)
        {
            // Marking uses the same P tag that FetchIncomingInvoices filters on, so a marked
            // invoice drops out of the next incoming list.
            return Wykonaj(nip => Oznacz(nrKsef, "P" + nip));
        }

        public KseferyResult<bool> MarkOutgoingInvoiceExported(string nrKsef)
        {
            return Wykonaj(nip => Oznacz(nrKsef, "W" + nip));
        }

        public KseferyResult<IncomingInvoicePdfResult> GetIncomingInvoicePdf(string nrKsef)
        {
            return Wykonaj(nip => new IncomingInvoicePdfResult { Base64Content = Pdf(nrKsef) });
        }

        public KseferyResult<OutgoingInvoicePdfResult> GetOutgoingInvoicePdf(string nrKsef)
        {
            return Wykonaj(nip => new OutgoingInvoicePdfResult { Base64Content = Pdf(nrKsef) });
        }

        /// <summary>Numer KSeF faktury sprzedaży firmy o numerze; bez numeru (Data null), gdy KSeF jej nie ma</summary>
        public KseferyResult<OutgoingInvoiceKsefIdResult> GetOutgoingInvoiceKsefId(string nrFaktury)
        {
            return Wykonaj(nip =>
            {
                int status;
                string tresc = Wywolaj("GET", "faktury/numer?nip=" + Uri.EscapeDataString(nip) + "&nrFaktury=" + Uri.EscapeDataString(nrFaktury ?? ""), out status);
                // A 404 is not an error here: the lambda returns null, so the result has Success
                // true and Data null.
                if (status == 404) return null;
                Sprawdz(status, tresc);
                // The body is the KSeF number as plain text; Trim removes surrounding whitespace
                // such as a trailing newline.
                return new OutgoingInvoiceKsefIdResult { InvoiceNumber = nrFaktury, KsefReferenceNumber = tresc.Trim() };
            });
        }

        /// <summary>Wynik wywołania: dane albo błąd (komunikat, kod HTTP)</summary>
        KseferyResult<T> Wykonaj<T>(Func<string, T> wywolanie)
        {
            try
            {
                XOkresy okres = CntrlXOkresy.DajOkresFirmy();
                XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
                // Only digits are kept, so a NIP typed as 123-456-78-90 becomes 1234567890; a
                // missing firm or NIP leaves an empty string and the call is never made.
                string nip = new string((firma?.nIP ?? "").Where(char.IsDigit).ToArray());
                if (nip.Length == 0)
                    return new KseferyResult<T> { ErrorMessagePl = "Brak NIP-u firmy dla bieżącego okresu." };
                return new KseferyResult<T> { Success = true, Data = wywolanie(nip) };
            }
            catch (BladKSeF e)
            {
                // Service errors keep the HTTP status both as a number string in ErrorCode and as
                // StatusCode, so callers can branch on codes such as 404 or 500.
                return new KseferyResult<T> { ErrorMessagePl = e.Message, ErrorCode = ((int)e.Status).ToString(), StatusCode = e.Status };
            }
            catch (Exception e)
            {
                // Every other exception, including a missing KSEFADRES address or a network
                // failure with no HTTP response, becomes a generic connection error with no status
                // code.
                return new KseferyResult<T> { ErrorMessagePl = "Błąd połączenia z KSeF: " + e.Message };
            }
        }

        /// <summary>Numery KSeF i XML faktur listy (nip = sprzedawcy, nabywca = nabywcy) nieodebranych przez odbiorcę</summary>
        List<KeyValuePair<string, string>> Faktury(string parametr, string nip, string odbiorca)
        {
            int status;
            // The list response is XML whose root holds Faktura elements with an NrKSeF attribute;
            // the invoice XML is then fetched one invoice at a time.
            string lista = Wywolaj("GET", "faktury?" + parametr + "=" + Uri.EscapeDataString(nip) + "&nieodebrane=" + Uri.EscapeDataString(odbiorca), out status);
            Sprawdz(status, lista);
            List<KeyValuePair<string, string>> wynik = new List<KeyValuePair<string, string>>();
            foreach (XElement f in XDocument.Parse(lista).Root.Elements("Faktura"))
            {
                string nr = (string)f.Attribute("NrKSeF");
                string xml = Wywolaj("GET", "faktury/" + Uri.EscapeDataString(nr), out status);
                // A failure on any single invoice throws, so the whole list call fails and no
                // partial list is returned.
                Sprawdz(status, xml);
                wynik.Add(new KeyValuePair<string, string>(nr, xml));
            }
            return wynik;
        }

        bool Oznacz(string nrKsef, string odbiorca)
        {
            int status;
            // The POST body is empty, so ContentLength is set to 0 in Wywolaj; a null number is
            // sent as an empty path segment.
            string tresc = Wywolaj("POST", "faktury/" + Uri.EscapeDataString(nrKsef ?? "") + "/odebrana?przez=" + Uri.EscapeDataString(odbiorca), out status);
            Sprawdz(status, tresc);
            return true;
        }

        string Pdf(string nrKsef)
        {
            if (string.IsNullOrWhiteSpace(nrKsef))
                throw new BladKSeF(HttpStatusCode.BadRequest, "Brak numeru KSeF faktury.");
            int status;
            byte[] pdf = Wywolaj("GET", "faktury/" + Uri.EscapeDataString(nrKsef) + "/pdf", out status, true);
            // The body is decoded as text only when the status is not 200, so that the error
            // message can show it; a 200 body is kept as raw PDF bytes and returned as Base64.
            Sprawdz(status, status == 200 ? "" : Encoding.UTF8.GetString(pdf));
            return Convert.ToBase64String(pdf);
        }

        static void Sprawdz(int status, string tresc)
        {
            // Any status from 200 to 299 counts as success; everything else throws with the status
            // and the response text.
            if (status < 200 || status > 299)
                throw new BladKSeF((HttpStatusCode)status, "KSeF: błąd " + status + ": " + tresc);
        }

        string Wywolaj(string metoda, string sciezka, out int status)
        {
            // Text responses are the raw bytes decoded as UTF-8.
            return Encoding.UTF8.GetString(Wywolaj(metoda, sciezka, out status, true));
        }

        byte[] Wywolaj(string metoda, string sciezka, out int status, bool binarnie)
        {
            // The address is looked up in the firm's current period on every call, so a change to
            // the parameter takes effect without rebuilding the connector.
            XParGlob adres = XParGlob.DajObiekt(CntrlXOkresy.DajOkresFirmy().okresO, ParametrAdresu);
            if (adres == null || string.IsNullOrWhiteSpace(adres.tekstParam))
                throw new InvalidOperationException("Brak adresu KSeF (parametr " + ParametrAdresu + ")");
            // Trailing slashes are removed from the configured address so that exactly one slash
            // separates it from the relative path.
            HttpWebRequest z = (HttpWebRequest)WebRequest.Create(adres.tekstParam.Trim().TrimEnd('/') + "/" + sciezka);
            z.Method = metoda;
            if (metoda == "POST")
                z.ContentLength = 0;
            HttpWebResponse o;
            try { o = (HttpWebResponse)z.GetResponse(); }
            catch (WebException e) when (e.Response is HttpWebResponse) { o = (HttpWebResponse)e.Response; }
            using (o)
            using (MemoryStream m = new MemoryStream())
            {
                // The status and the whole body are read before the response is disposed, and the
                // body is returned even for error statuses.
                status = (int)o.StatusCode;
                o.GetResponseStream().CopyTo(m);
                return m.ToArray();
            }
        }

        /// <summary>
        /// Raised by Sprawdz and Pdf; it carries the HTTP status that Wykonaj copies into the
        /// result.
        /// </summary>
        class BladKSeF : Exception
        {
            public readonly HttpStatusCode Status;
            public BladKSeF(HttpStatusCode status, string komunikat) : base(komunikat) { Status = status; }
        }
    }
}
