// Stand-in for the national e-invoice system KSeF: a small HTTP server on 127.0.0.1 that takes and serves invoices
// (and corrections) in the FA(3) XML structure, kept in a folder as <KSeF number>.xml:
//   POST faktury                       body: FA(3) XML; 201 with the KSeF number given to it (text), 400 for a document
//                                      that is not FA(3) or lacks the seller's NIP, number or date, 409 with the number
//                                      already given when the seller's invoice of that number was taken before
//   GET  faktury/numer?nip=&nrFaktury= the KSeF number of the seller's invoice of that number (text), 404 when none
//   GET  faktury[?nip=&od=&do=]        the list of invoices (the seller's, issued between the dates): <Faktury> of
//                                      <Faktura NrKSeF NIP NIPNabywcy NrFaktury DataWystawienia RodzajFaktury/>
//   GET  faktury/<KSeF number>         the invoice's XML, 404 when none
//   GET  faktury?nabywca=&nieodebrane= the buyer's invoices; nieodebrane=<receiver>: only those not yet marked taken by it
//   POST faktury/<KSeF number>/odebrana?przez=<receiver>   marks the invoice taken by the receiver (file odebrane.txt)
//   GET  faktury/<KSeF number>/pdf     a PDF visualisation of the invoice (number, dates, parties, amount)
// Invoices put in the folder by hand (e.g. received ones) are listed and served the same way. A KSeF number is
// <seller's NIP>-<issue date yyyyMMdd>-<12 hex digits>-<2 hex digits of the CRC-8 of what precedes>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Stubs.KSeF
{
    public class SerwerKSeF : IDisposable
    {
        public const string PrzestrzenFA3 = "http://crd.gov.pl/wzor/2025/06/25/13775/";
        static readonly XNamespace ns = PrzestrzenFA3;
        readonly object blokada = new object();
        HttpListener sluchacz;
        Thread watek;

        public string Folder { get; private set; }
        public int Port { get; private set; }
        public string Adres => "http://127.0.0.1:" + Port + "/";

        /// <summary>Serwer faktur z folderu; port 0 - wolny port</summary>
        public SerwerKSeF(string folder, int port)
        {
            Folder = folder;
            Directory.CreateDirectory(folder);
            if (port == 0)
            {
                TcpListener t = new TcpListener(IPAddress.Loopback, 0);
                t.Start();
                port = ((IPEndPoint)t.LocalEndpoint).Port;
                t.Stop();
            }
            Port = port;
        }

        public void Start()
        {
            sluchacz = new HttpListener();
            sluchacz.Prefixes.Add(Adres);
            sluchacz.Start();
            watek = new Thread(() =>
            {
                while (sluchacz.IsListening)
                {
                    HttpListenerContext k;
                    try { k = sluchacz.GetContext(); }
                    catch { break; }
                    try { Obsluz(k); }
                    catch (Exception e) { Odpowiedz(k, 500, "text/plain", e.Message); }
                }
            }) { IsBackground = true };
            watek.Start();
        }

        public void Dispose()
        {
            if (sluchacz != null && sluchacz.IsListening) sluchacz.Stop();
            sluchacz?.Close();
        }

        void Obsluz(HttpListenerContext k)
        {
            string sciezka = k.Request.Url.AbsolutePath.Trim('/');
            string metoda = k.Request.HttpMethod;
            if (metoda == "POST" && sciezka == "faktury")
            {
                string xml;
                using (StreamReader r = new StreamReader(k.Request.InputStream, Encoding.UTF8)) xml = r.ReadToEnd();
                Przyjmij(k, xml);
            }
            else if (metoda == "GET" && sciezka == "faktury/numer")
            {
                Opis f = Faktury().FirstOrDefault(o => o.NIP == k.Request.QueryString["nip"] && o.NrFaktury == k.Request.QueryString["nrFaktury"]);
                if (f == null) Odpowiedz(k, 404, "text/plain", "Brak faktury");
                else Odpowiedz(k, 200, "text/plain", f.NrKSeF);
            }
            else if (metoda == "GET" && sciezka == "faktury")
            {
                string nip = k.Request.QueryString["nip"], nabywca = k.Request.QueryString["nabywca"], odbiorca = k.Request.QueryString["nieodebrane"];
                string[] odebrane = string.IsNullOrEmpty(odbiorca) ? new string[0] : Odebrane().Where(o => o.StartsWith(odbiorca + " ")).Select(o => o.Substring(odbiorca.Length + 1)).ToArray();
                DateTime od = Data(k.Request.QueryString["od"]) ?? DateTime.MinValue, doDnia = Data(k.Request.QueryString["do"]) ?? DateTime.MaxValue;
                XElement lista = new XElement("Faktury", Faktury()
                    .Where(o => (string.IsNullOrEmpty(nip) || o.NIP == nip) && (string.IsNullOrEmpty(nabywca) || o.NIPNabywcy == nabywca) && !odebrane.Contains(o.NrKSeF) && (o.DataWystawienia ?? DateTime.MinValue) >= od && (o.DataWystawienia ?? DateTime.MinValue) <= doDnia)
                    .OrderBy(o => o.DataWystawienia).ThenBy(o => o.NrKSeF)
                    .Select(o => new XElement("Faktura", new XAttribute("NrKSeF", o.NrKSeF), new XAttribute("NIP", o.NIP ?? ""), new XAttribute("NIPNabywcy", o.NIPNabywcy ?? ""),
                        new XAttribute("NrFaktury", o.NrFaktury ?? ""), new XAttribute("DataWystawienia", o.DataWystawienia?.ToString("yyyy-MM-dd") ?? ""),
                        new XAttribute("RodzajFaktury", o.RodzajFaktury ?? ""))));
                Odpowiedz(k, 200, "application/xml", lista.ToString());
            }
            else if (metoda == "POST" && sciezka.StartsWith("faktury/") && sciezka.EndsWith("/odebrana"))
            {
                string nr = sciezka.Substring(8, sciezka.Length - 8 - 9), przez = k.Request.QueryString["przez"];
                if (!File.Exists(Path.Combine(Folder, Path.GetFileName(nr) + ".xml")) || string.IsNullOrEmpty(przez)) Odpowiedz(k, 404, "text/plain", "Brak faktury");
                else
                {
                    lock (blokada)
                        if (!Odebrane().Contains(przez + " " + nr)) File.AppendAllText(Path.Combine(Folder, "odebrane.txt"), przez + " " + nr + "\n");
                    Odpowiedz(k, 200, "text/plain", nr);
                }
            }
            else if (metoda == "GET" && sciezka.StartsWith("faktury/") && sciezka.EndsWith("/pdf"))
            {
                string plik = Path.Combine(Folder, Path.GetFileName(sciezka.Substring(8, sciezka.Length - 8 - 4)) + ".xml");
                if (!File.Exists(plik)) Odpowiedz(k, 404, "text/plain", "Brak faktury");
                else Odpowiedz(k, 200, "application/pdf", Pdf(Path.GetFileNameWithoutExtension(plik), XDocument.Load(plik)));
            }
            else if (metoda == "GET" && sciezka.StartsWith("faktury/"))
            {
                string plik = Path.Combine(Folder, Path.GetFileName(sciezka.Substring(8)) + ".xml");
                if (!File.Exists(plik)) Odpowiedz(k, 404, "text/plain", "Brak faktury");
                else Odpowiedz(k, 200, "application/xml", File.ReadAllText(plik, Encoding.UTF8));
            }
            else Odpowiedz(k, 404, "text/plain", "Nieznane polecenie");
        }

        /// <summary>
        /// Any POST of FA(3) XML is taken here, with no authentication, session or encryption; KSeF
        /// itself takes invoices only within an authenticated session.
        /// </summary>
        void Przyjmij(HttpListenerContext k, string xml)
        {
            Opis o;
            try { o = Opisz(XDocument.Parse(xml)); }
            catch (Exception e) { Odpowiedz(k, 400, "text/plain", "Dokument nie jest poprawnym XML: " + e.Message); return; }
            if (o == null || string.IsNullOrEmpty(o.NIP) || string.IsNullOrEmpty(o.NrFaktury) || !o.DataWystawienia.HasValue)
            {
                Odpowiedz(k, 400, "text/plain", "Dokument nie jest fakturą FA(3) z NIP-em sprzedawcy, numerem i datą wystawienia");
                return;
            }
            lock (blokada)
            {
                Opis byla = Faktury().FirstOrDefault(f => f.NIP == o.NIP && f.NrFaktury == o.NrFaktury);
                if (byla != null)
                {
                    Odpowiedz(k, 409, "text/plain", byla.NrKSeF);
                    return;
                }
                string nr = NumerKSeF(o.NIP, o.DataWystawienia.Value, xml);
                File.WriteAllText(Path.Combine(Folder, nr + ".xml"), xml, new UTF8Encoding(false));
                Odpowiedz(k, 201, "text/plain", nr);
            }
        }

        /// <summary>Numer KSeF: NIP-data-12 cyfr szesnastkowych (skrót dokumentu i chwili przyjęcia)-suma kontrolna CRC-8</summary>
        static string NumerKSeF(string nip, DateTime data, string xml)
        {
            byte[] skrot;
            using (SHA256 sha = SHA256.Create())
                skrot = sha.ComputeHash(Encoding.UTF8.GetBytes(xml + DateTime.UtcNow.Ticks.ToString(CultureInfo.InvariantCulture)));
            string rdzen = nip + "-" + data.ToString("yyyyMMdd") + "-" + BitConverter.ToString(skrot, 0, 6).Replace("-", "");
            byte crc = 0;
            foreach (byte b in Encoding.ASCII.GetBytes(rdzen))
            {
                crc ^= b;
                for (int i = 0; i < 8; i++) crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            }
            return rdzen + "-" + crc.ToString("X2");
        }

        string[] Odebrane()
        {
            string plik = Path.Combine(Folder, "odebrane.txt");
            return File.Exists(plik) ? File.ReadAllLines(plik) : new string[0];
        }

        /// <summary>Jednostronicowy PDF z danymi faktury (Helvetica, tekst bez polskich znaków)</summary>
        static byte[] Pdf(string nrKSeF, XDocument d)
        {
            Opis o = Opisz(d);
            XElement fa = d.Root.Element(ns + "Fa");
            string[] linie = { "Faktura " + o.NrFaktury + " (" + o.RodzajFaktury + ")", "Numer KSeF: " + nrKSeF,
                "Data wystawienia: " + o.DataWystawienia?.ToString("yyyy-MM-dd"), "Sprzedawca NIP: " + o.NIP, "Nabywca NIP: " + o.NIPNabywcy,
                "Kwota brutto: " + (string)fa?.Element(ns + "P_15") + " " + (string)fa?.Element(ns + "KodWaluty") };
            string znaki = string.Join("", linie.Select((l, i) => "BT /F1 12 Tf 50 " + (780 - 20 * i) + " Td (" +
                new string(l.Normalize(NormalizationForm.FormD).Where(c => c < 128).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj ET\n"));
            string[] obiekty = { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>", "<< /Length " + znaki.Length + " >>\nstream\n" + znaki + "endstream" };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> przesuniecia = new List<int>();
            for (int i = 0; i < obiekty.Length; i++)
            {
                przesuniecia.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(obiekty[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(obiekty.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int p in przesuniecia) pdf.Append(p.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(obiekty.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        class Opis
        {
            public string NrKSeF, NIP, NIPNabywcy, NrFaktury, RodzajFaktury;
            public DateTime? DataWystawienia;
        }

        static Opis Opisz(XDocument d)
        {
            XElement f = d.Root;
            if (f == null || f.Name != ns + "Faktura") return null;
            XElement fa = f.Element(ns + "Fa");
            return new Opis
            {
                NIP = (string)f.Element(ns + "Podmiot1")?.Element(ns + "DaneIdentyfikacyjne")?.Element(ns + "NIP"),
                NIPNabywcy = (string)f.Element(ns + "Podmiot2")?.Element(ns + "DaneIdentyfikacyjne")?.Element(ns + "NIP"),
                NrFaktury = (string)fa?.Element(ns + "P_2"),
                DataWystawienia = Data((string)fa?.Element(ns + "P_1")),
                RodzajFaktury = (string)fa?.Element(ns + "RodzajFaktury")
            };
        }

        /// <summary>Faktury folderu (nazwa pliku bez .xml to numer KSeF); pliki, które nie są fakturą FA(3), pomija</summary>
        Opis[] Faktury()
        {
            return Directory.GetFiles(Folder, "*.xml").Select(p =>
            {
                try
                {
                    Opis o = Opisz(XDocument.Load(p));
                    if (o != null) o.NrKSeF = Path.GetFileNameWithoutExtension(p);
                    return o;
                }
                catch { return null; }
            }).Where(o => o != null).ToArray();
        }

        static DateTime? Data(string tekst)
        {
            DateTime d;
            return DateTime.TryParseExact(tekst ?? "", "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : (DateTime?)null;
        }

        static void Odpowiedz(HttpListenerContext k, int status, string typ, string tresc) => Odpowiedz(k, status, typ + "; charset=utf-8", Encoding.UTF8.GetBytes(tresc));

        static void Odpowiedz(HttpListenerContext k, int status, string typ, byte[] b)
        {
            k.Response.StatusCode = status;
            k.Response.ContentType = typ;
            k.Response.ContentLength64 = b.Length;
            k.Response.OutputStream.Write(b, 0, b.Length);
            k.Response.OutputStream.Close();
        }
    }
}
