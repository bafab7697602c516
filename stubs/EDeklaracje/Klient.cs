// Stand-in for the ePodatnik application's client library (eDeklaracje.API.Client): instead of loading the installed
// application into an application domain it talks to the stand-in server (SerwerEPodatnik) at the address of the
// environment variable EPODATNIK_ADRES or of the setting EPodatnikAdres; with neither the application counts as not
// installed. Windows of the application are plain lists of what the server keeps.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using eDeklaracje.API.Contracts;
using eDeklaracje.API.Contracts.DeclarationsModule;
using eDeklaracje.API.Contracts.ETwModule;
using eDeklaracje.API.Contracts.JPKModule;

namespace eDeklaracje.API.Client
{
    public class ApiLoader : IDisposable
    {
        readonly string adres;
        Brama brama;

        public ApiLoader()
        {
            string a = Environment.GetEnvironmentVariable("EPODATNIK_ADRES");
            if (string.IsNullOrEmpty(a)) a = ConfigurationManager.AppSettings["EPodatnikAdres"];
            adres = string.IsNullOrEmpty(a) ? null : a.TrimEnd('/') + "/";
        }

        public bool IsApplicationInstalled => adres != null;

        /// <summary>Program aplikacji (stand-in: ten serwer)</summary>
        public string ApplicationExePath => typeof(ApiLoader).Assembly.Location;

        /// <summary>Łączy się z aplikacją (czyta wersję jej API)</summary>
        public void LoadApplicationToAppDomain()
        {
            if (!IsApplicationInstalled) throw new InvalidOperationException("Program ePodatnik nie jest zainstalowany");
            brama = new Brama(adres, new Version(Polaczenie.Wyslij(adres, "GET", "wersja", null)));
        }

        public void UnloadAppDomain()
        {
            brama = null;
        }

        public IApiGateway ApiGateway
        {
            get
            {
                if (brama == null) LoadApplicationToAppDomain();
                return brama;
            }
        }

        public void Dispose()
        {
            UnloadAppDomain();
        }
    }

    static class Polaczenie
    {
        public static string Wyslij(string adres, string metoda, string sciezka, string tresc)
        {
            var z = (HttpWebRequest)WebRequest.Create(adres + sciezka);
            z.Method = metoda;
            if (tresc != null)
            {
                byte[] b = Encoding.UTF8.GetBytes(tresc);
                z.ContentType = "application/xml; charset=utf-8";
                using (Stream s = z.GetRequestStream()) s.Write(b, 0, b.Length);
            }
            try
            {
                using (var o = (HttpWebResponse)z.GetResponse())
                using (var r = new StreamReader(o.GetResponseStream(), Encoding.UTF8))
                    return r.ReadToEnd();
            }
            catch (WebException e) when (e.Response != null)
            {
                using (var r = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                    throw new InvalidOperationException("ePodatnik: " + r.ReadToEnd(), e);
            }
        }
    }

    class Brama : IApiGateway
    {
        readonly string adres;
        readonly Aplikacja aplikacja;

        public Brama(string adres, Version wersja)
        {
            this.adres = adres;
            ApiVersion = wersja;
            aplikacja = new Aplikacja(adres);
        }

        public Version ApiVersion { get; }

        public object GetService(string nazwaUslugi)
        {
            switch (nazwaUslugi)
            {
                case "IApplication":
                case "IApplication2": return aplikacja;
                case "IDeclarationsModule": return new Modul(adres, "Declarations", aplikacja);
                case "IJPKModule": return new Modul(adres, "JPK", aplikacja);
                case "IETwModule": return new Modul(adres, "ETw", aplikacja);
                default: return null;
            }
        }
    }

    class Aplikacja : IApplication2
    {
        readonly string adres;

        public Aplikacja(string adres) { this.adres = adres; }

        public TaxPayer TaxPayer { get; set; }

        public TaxPayer[] GetAllTaxPayers()
        {
            return XElement.Parse(Polaczenie.Wyslij(adres, "GET", "podatnicy", null)).Elements().Select(Podatnik).ToArray();
        }

        public TaxPayer AddTaxPayer(string nazwa)
        {
            return Podatnik(XElement.Parse(Polaczenie.Wyslij(adres, "POST", "podatnicy", nazwa)));
        }

        static TaxPayer Podatnik(XElement e) => new TaxPayer { Id = (int)e.Attribute("Id"), Name = (string)e.Attribute("Nazwa") };

        public UpdateStatusEnum UpdateGetStatus() => UpdateStatusEnum.NO_UPDATE;

        public bool UpdateIsUpdateAvailableOnLine() => false;

        public int UpdateBeginUpdateProgram()
        {
            throw new NotSupportedException("Stand-in programu ePodatnik nie ma aktualizacji");
        }

        public object UpdateDownload(IProgressReporter raport)
        {
            throw new NotSupportedException("Stand-in programu ePodatnik nie ma aktualizacji");
        }

        public IMainWindow GetMainWindow2() => new OknoGlowne(adres, TaxPayer);
    }

    class Modul : IDeclarationsModule, IJPKModule, IETwModule
    {
        readonly string adres;
        readonly string modul;
        readonly Aplikacja aplikacja;

        public Modul(string adres, string modul, Aplikacja aplikacja)
        {
            this.adres = adres;
            this.modul = modul;
            this.aplikacja = aplikacja;
        }

        int Dodaj(string nazwa, string typ, int? wersja, string xml)
        {
            if (aplikacja.TaxPayer == null) throw new InvalidOperationException("Nie wybrano podatnika");
            string sciezka = "dokumenty?modul=" + modul + "&podatnik=" + aplikacja.TaxPayer.Id + "&nazwa=" + Uri.EscapeDataString(nazwa ?? "")
                + (typ == null ? "" : "&typ=" + Uri.EscapeDataString(typ)) + (wersja == null ? "" : "&wersja=" + wersja.Value.ToString(CultureInfo.InvariantCulture));
            return (int)XElement.Parse(Polaczenie.Wyslij(adres, "POST", sciezka, xml)).Attribute("Id");
        }

        public int AddDeclaration(string typ, int? wersja, string nazwa, Dictionary<string, string> pola)
        {
            return Dodaj(nazwa, typ, wersja, new XElement("Pola", pola.Select(p => new XElement("Pole", new XAttribute("Numer", p.Key), new XAttribute("Wartosc", p.Value ?? "")))).ToString());
        }

        public int AddJPKDocument(string nazwa, string xml) => Dodaj(nazwa, null, null, xml);

        public int AddETwDocument(string nazwa, string xml) => Dodaj(nazwa, null, null, xml);

        Form Okno(int id)
        {
            XElement dok;
            try { dok = XElement.Parse(Polaczenie.Wyslij(adres, "GET", "dokumenty/" + id, null)); }
            catch (InvalidOperationException) { return null; }
            if ((string)dok.Attribute("Modul") != modul) return null;
            var f = new Form { Text = (string)dok.Attribute("Nazwa") + " - " + (string)dok.Attribute("Status"), Size = new Size(700, 500), StartPosition = FormStartPosition.CenterParent };
            f.Controls.Add(new TextBox { Name = "txtTresc", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = dok.ToString() });
            return f;
        }

        public Form GetEditTaxDeclarationWindow(int id) => Okno(id);
        public Form GetEditJPKDocumentWindow(int id) => Okno(id);
        public Form GetEditETwDocumentWindow(int id) => Okno(id);
    }

    /// <summary>Okno główne: dokumenty aktywnego modułu podatnika (numer, nazwa, status, numer referencyjny)</summary>
    class OknoGlowne : Form, IMainWindow
    {
        readonly string adres;
        readonly TaxPayer podatnik;
        readonly ListView lista = new ListView { Name = "lstDokumenty", View = View.Details, FullRowSelect = true, HideSelection = false, Dock = DockStyle.Fill };
        string modul;

        public OknoGlowne(string adres, TaxPayer podatnik)
        {
            this.adres = adres;
            this.podatnik = podatnik;
            Text = "ePodatnik" + (podatnik == null ? "" : " - " + podatnik.Name);
            Size = new Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;
            foreach (string k in new[] { "Id", "Nazwa", "Status", "Numer referencyjny", "Data" }) lista.Columns.Add(k, 150);
            Controls.Add(lista);
        }

        public void SetActiveModule(string modul)
        {
            this.modul = modul;
            lista.Items.Clear();
            string sciezka = "dokumenty?modul=" + modul + (podatnik == null ? "" : "&podatnik=" + podatnik.Id);
            foreach (XElement d in XElement.Parse(Polaczenie.Wyslij(adres, "GET", sciezka, null)).Elements())
                lista.Items.Add(new ListViewItem(new[] { "Id", "Nazwa", "Status", "NrReferencyjny", "Data" }.Select(a => (string)d.Attribute(a)).ToArray()) { Tag = (int)d.Attribute("Id") });
        }

        public void SelectObjectInActiveModule(int id)
        {
            foreach (ListViewItem w in lista.Items)
                w.Selected = (int)w.Tag == id;
        }
    }
}
