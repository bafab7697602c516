// Stand-in for ObInfDOK.Druk: fills a template's markers (<<NAME>>) with the values given by
// ZapamietajZnacznik and shows the document; "Zapamiętaj" writes it to a file (NazwaDokumentyDoZapisuNaDysk)
// for the caller to store, "Bez zapamiętania" leaves with DialogResult.Ignore.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ObInfDOK
{
    public class Druk : Form
    {
        public static bool WyborDrukarki;
        public static bool PokazDokument = true;
        public static bool Zapamietaj;
        public static bool PozwolNaWyjscieBezZapamietania = true;
        public static bool TylkoOdczyt;
        public static string ZapamietajDokumentJako = "";
        /// <summary>Liczba egzemplarzy i drukarka wydruku bez edycji</summary>
        public static UstawieniaDrukowaniaWorda UstawieniaDrukowania = new UstawieniaDrukowaniaWorda();

        readonly string wzorzec;
        readonly Dictionary<string, string> znaczniki = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly TextBox txtDokument = new TextBox { Name = "txtDokument", Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
        readonly Button btnZapamietaj = new Button { Name = "btnZapamietaj", Text = "&Zapamiętaj", DialogResult = DialogResult.OK, AutoSize = true };
        readonly Button btnBezZapamietania = new Button { Name = "btnBezZapamietania", Text = "&Bez zapamiętania", DialogResult = DialogResult.Ignore, AutoSize = true };

        /// <summary>Dokument wg pliku wzorca (ścieżka z Wzorce.DajDokument albo Dokumenty.DajDokument)</summary>
        public Druk(string sciezkaWzorca)
        {
            wzorzec = File.ReadAllText(sciezkaWzorca, Encoding.UTF8);
            Text = "Dokument";
            Size = new Size(700, 500);
            StartPosition = FormStartPosition.CenterParent;
            var przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.Add(btnBezZapamietania);
            przyciski.Controls.Add(btnZapamietaj);
            Controls.Add(txtDokument);
            Controls.Add(przyciski);
        }

        /// <summary>Wartość znacznika &lt;&lt;nazwa&gt;&gt;</summary>
        public void ZapamietajZnacznik(string nazwa, string wartosc)
        {
            znaczniki[nazwa] = wartosc ?? "";
        }

        /// <summary>Treść wzorca z wypełnionymi znacznikami</summary>
        public string Tresc
        {
            get
            {
                var sb = new StringBuilder(wzorzec);
                foreach (var z in znaczniki)
                    sb.Replace("<<" + z.Key + ">>", z.Value);
                return sb.ToString();
            }
        }

        /// <summary>Plik z dokumentem do zapamiętania (po zamknięciu okna)</summary>
        public string NazwaDokumentyDoZapisuNaDysk { get; private set; } = "";

        /// <summary>
        /// Wydruk bez pokazania dokumentu: wypełniony dokument, tyle razy, ile egzemplarzy, trafia do pliku
        /// wydruku modułu (w miejsce drukarki); zwraca jego ścieżkę.
        /// </summary>
        public string DrukujBezEdycji()
        {
            int ile = UstawieniaDrukowania == null || UstawieniaDrukowania.NumCopies < 1 ? 1 : UstawieniaDrukowania.NumCopies;
            string drukarka = UstawieniaDrukowania == null || string.IsNullOrEmpty(UstawieniaDrukowania.Printer) ? "domyslna" : UstawieniaDrukowania.Printer;
            var sb = new StringBuilder();
            for (int i = 0; i < ile; i++)
                sb.Append(i > 0 ? "\f" : "").Append(Tresc);
            return Pliki.Zapisz("wydruk_" + drukarka, sb.ToString());
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            txtDokument.Text = Tresc;
            txtDokument.ReadOnly = TylkoOdczyt;
            btnZapamietaj.Visible = Zapamietaj;
            btnBezZapamietania.Visible = PozwolNaWyjscieBezZapamietania || !Zapamietaj;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            NazwaDokumentyDoZapisuNaDysk = Pliki.Zapisz(string.IsNullOrEmpty(ZapamietajDokumentJako) ? "dokument" : ZapamietajDokumentJako, txtDokument.Text);
            base.OnFormClosed(e);
        }
    }
}
