// Stand-in for the ePodatnik application (the tax authority's e-Deklaracje gateway, as the tax forms reach it): a small
// HTTP server on 127.0.0.1 that keeps taxpayers and the documents passed for them in a folder:
//   GET  wersja                          the application's API version (text, e.g. 1.2.7)
//   GET  podatnicy                       <Podatnicy> of <Podatnik Id Nazwa/>
//   POST podatnicy                       body: the taxpayer's name; 201 <Podatnik Id Nazwa/>
//   POST dokumenty?modul=&podatnik=&nazwa=[&typ=&wersja=]
//                                        body: the document's XML (modules JPK, ETw: signed or not; Declarations:
//                                        <Pola><Pole Numer Wartosc/></Pola>); 201 <Dokument Id NrReferencyjny Status/>
//                                        with the document's number and status "Przyjęty", 400 with the reason when the
//                                        body is not well-formed XML, the module is unknown or the taxpayer is missing
//   GET  dokumenty[?modul=&podatnik=]    <Dokumenty> of <Dokument Id Modul Podatnik Nazwa Typ Wersja NrReferencyjny Status Data/>
//   GET  dokumenty/<Id>                  the document with its content, 404 when none
// Files: podatnicy.xml and dokumenty/<Id>.xml in the folder.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Stubs.EDeklaracje
{
    public class SerwerEPodatnik : IDisposable
    {
        public const string WersjaApi = "1.2.7";
        static readonly string[] Moduly = { "Declarations", "JPK", "ETw" };
        readonly object blokada = new object();
        HttpListener sluchacz;

        public string Folder { get; private set; }
        public int Port { get; private set; }
        public string Adres => "http://127.0.0.1:" + Port + "/";

        /// <summary>Serwer z danymi w folderze; port 0 - wolny port</summary>
        public SerwerEPodatnik(string folder, int port)
        {
            Folder = folder;
            Directory.CreateDirectory(Path.Combine(folder, "dokumenty"));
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
            new Thread(() =>
            {
                while (sluchacz.IsListening)
                {
                    HttpListenerContext k;
                    try { k = sluchacz.GetContext(); }
                    catch { break; }
                    try { Obsluz(k); }
                    catch (Exception e) { Odpowiedz(k, 500, e.Message); }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (sluchacz != null && sluchacz.IsListening) sluchacz.Stop();
            sluchacz?.Close();
        }

        string PlikPodatnikow => Path.Combine(Folder, "podatnicy.xml");

        XElement Podatnicy()
        {
            return File.Exists(PlikPodatnikow) ? XElement.Load(PlikPodatnikow) : new XElement("Podatnicy");
        }

        XElement[] Dokumenty()
        {
            return Directory.GetFiles(Path.Combine(Folder, "dokumenty"), "*.xml").Select(XElement.Load)
                .OrderBy(d => (int)d.Attribute("Id")).ToArray();
        }

        void Obsluz(HttpListenerContext k)
        {
            string[] sciezka = k.Request.Url.AbsolutePath.Trim('/').Split('/');
            string metoda = k.Request.HttpMethod;
            var q = k.Request.QueryString;
            lock (blokada)
            {
                if (sciezka[0] == "wersja" && metoda == "GET")
                    Odpowiedz(k, 200, WersjaApi);
                else if (sciezka[0] == "podatnicy" && metoda == "GET")
                    Odpowiedz(k, 200, Podatnicy().ToString());
                else if (sciezka[0] == "podatnicy" && metoda == "POST")
                {
                    string nazwa = Tresc(k).Trim();
                    if (nazwa.Length == 0) { Odpowiedz(k, 400, "Brak nazwy podatnika"); return; }
                    XElement p = Podatnicy();
                    var nowy = new XElement("Podatnik", new XAttribute("Id", p.Elements().Select(e => (int)e.Attribute("Id")).DefaultIfEmpty(0).Max() + 1),
                        new XAttribute("Nazwa", nazwa));
                    p.Add(nowy);
                    p.Save(PlikPodatnikow);
                    Odpowiedz(k, 201, nowy.ToString());
                }
                else if (sciezka[0] == "dokumenty" && metoda == "POST")
                    Przyjmij(k, q["modul"], q["podatnik"], q["nazwa"], q["typ"], q["wersja"]);
                else if (sciezka[0] == "dokumenty" && metoda == "GET" && sciezka.Length == 1)
                    Odpowiedz(k, 200, new XElement("Dokumenty", Dokumenty()
                        .Where(d => (q["modul"] == null || (string)d.Attribute("Modul") == q["modul"]) && (q["podatnik"] == null || (string)d.Attribute("Podatnik") == q["podatnik"]))
                        .Select(d => new XElement("Dokument", d.Attributes()))).ToString());
                else if (sciezka[0] == "dokumenty" && metoda == "GET")
                {
                    string plik = Path.Combine(Folder, "dokumenty", Path.GetFileName(sciezka[1]) + ".xml");
                    if (File.Exists(plik)) Odpowiedz(k, 200, File.ReadAllText(plik));
                    else Odpowiedz(k, 404, "Nie ma dokumentu " + sciezka[1]);
                }
                else
                    Odpowiedz(k, 404, "Nieznane polecenie");
            }
        }

        void Przyjmij(HttpListenerContext k, string modul, string podatnik, string nazwa, string typ, string wersja)
        {
            if (!Moduly.Contains(modul)) { Odpowiedz(k, 400, "Nieznany moduł: " + modul); return; }
            if (!Podatnicy().Elements().Any(p => (string)p.Attribute("Id") == podatnik)) { Odpowiedz(k, 400, "Nie ma podatnika " + podatnik); return; }
            XElement tresc;
            try { tresc = XElement.Parse(Tresc(k)); }
            catch (XmlException e) { Odpowiedz(k, 400, "Dokument nie jest poprawnym XML: " + e.Message); return; }
            int id = Dokumenty().Select(d => (int)d.Attribute("Id")).DefaultIfEmpty(0).Max() + 1;
            var dok = new XElement("Dokument", new XAttribute("Id", id), new XAttribute("Modul", modul), new XAttribute("Podatnik", podatnik),
                new XAttribute("Nazwa", nazwa ?? ""), new XAttribute("Typ", typ ?? ""), new XAttribute("Wersja", wersja ?? ""),
                new XAttribute("NrReferencyjny", Guid.NewGuid().ToString("N")), new XAttribute("Status", "Przyjęty"),
                new XAttribute("Data", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)), tresc);
            dok.Save(Path.Combine(Folder, "dokumenty", id + ".xml"));
            Odpowiedz(k, 201, new XElement("Dokument", dok.Attribute("Id"), dok.Attribute("NrReferencyjny"), dok.Attribute("Status")).ToString());
        }

        static string Tresc(HttpListenerContext k)
        {
            using (var r = new StreamReader(k.Request.InputStream, Encoding.UTF8))
                return r.ReadToEnd();
        }

        static void Odpowiedz(HttpListenerContext k, int kod, string tekst)
        {
            byte[] b = Encoding.UTF8.GetBytes(tekst);
            k.Response.StatusCode = kod;
            k.Response.ContentType = tekst.StartsWith("<") ? "application/xml; charset=utf-8" : "text/plain; charset=utf-8";
            k.Response.ContentLength64 = b.Length;
            k.Response.OutputStream.Write(b, 0, b.Length);
            k.Response.Close();
        }
    }
}
