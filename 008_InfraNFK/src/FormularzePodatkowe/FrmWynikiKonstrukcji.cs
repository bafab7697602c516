/*
 * Shows the outcome of building a tax form: its name, whether it was created, the construction
 * errors and remarks, and the form content. The content is either indented XML or "field = value"
 * lines. Setting DaneWprowadzone refreshes every control through PokazDane. The save and hand-over
 * buttons are enabled only for a created form; saving goes through ZapiszDoPliku, and hand-over
 * passes the same result to CntrlEPodatnik.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Infra.Standardy;
using Infra.XInfra;
using Infra.NFK.FormularzePodatkowe.Katalog;
using Infra.NFK.FormularzePodatkowe.EPodatnik;

namespace Infra.NFK.FormularzePodatkowe
{
    /// <summary>
    /// Wynik utworzenia formularza podatkowego: nazwa, czy utworzono, błędy i uwagi konstrukcji oraz treść
    /// formularza (plik XML albo wartości pól); "Zapisz" zapisuje treść do pliku.
    /// </summary>
    public class FrmWynikiKonstrukcji : Form
    {
        private XOkresy okres;
        private WynikKonstrukcjiFormularza dane;

        private Label lblNazwa;
        private ListBox lstBledy;
        private TextBox txtTresc;
        private Button btnZapisz;
        private Button btnEPodatnik;
        private Button btnZamknij;
        private SaveFileDialog dlgZapisz;

        public FrmWynikiKonstrukcji(XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>Pokazywany wynik utworzenia formularza</summary>
        public WynikKonstrukcjiFormularza DaneWprowadzone
        {
            get { return dane; }
            // Only assigning a result refreshes the window; later changes to fields of the same
            // object are not shown.
            set { dane = value; PokazDane(); }
        }

        /// <summary>Treść formularza: plik XML albo wiersze "numer pola = wartość"</summary>
        public string TrescFormularza
        {
            get
            {
                if (dane == null) return "";
                // XML takes precedence over field values. Here it comes as one unindented string,
                // unlike the indented view built in PokazDane.
                if (dane.FormularzXML != null) return dane.FormularzXML.OuterXml;
                if (dane.FormularzPoleWartosc != null)
                    return string.Join(Environment.NewLine, dane.FormularzPoleWartosc.Select(p => p.NumerPolaEPodatnik + " = " + p.WartoscPolaEPodatnik));
                return "";
            }
        }

        private void PokazDane()
        {
            // With no result every control is cleared and both action buttons are disabled.
            lblNazwa.Text = dane == null ? "" : dane.Nazwa + (dane.CzyUtworzono ? "" : " - formularza nie utworzono");
            lstBledy.Items.Clear();
            if (dane?.BledyIUwagiKonstrukcji != null)
                lstBledy.Items.AddRange(dane.BledyIUwagiKonstrukcji);
            if (dane?.FormularzXML != null)
            {
                var sb = new StringBuilder();
                // Indentation and the dropped declaration apply only to the display; ZapiszDoPliku
                // writes the content through its own Save.
                using (var w = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                    dane.FormularzXML.Save(w);
                txtTresc.Text = sb.ToString();
            }
            else
                txtTresc.Text = TrescFormularza;
            btnZapisz.Enabled = dane != null && dane.CzyUtworzono;
            btnEPodatnik.Enabled = dane != null && dane.CzyUtworzono;
        }

        /// <summary>Zapisuje treść formularza do pliku</summary>
        public void ZapiszDoPliku(string nazwaPliku)
        {
            if (dane?.FormularzXML != null)
                dane.FormularzXML.Save(nazwaPliku);
            else
                System.IO.File.WriteAllText(nazwaPliku, TrescFormularza, Encoding.UTF8);
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            try
            {
                // A slash separates folders in a path, so it is replaced. A result named "A/B"
                // with XML is offered as "A-B.xml", otherwise with the .txt extension; with no
                // result the base name is "formularz".
                dlgZapisz.FileName = (dane?.Nazwa ?? "formularz").Replace('/', '-') + (dane?.FormularzXML != null ? ".xml" : ".txt");
                if (dlgZapisz.ShowDialog(this) == DialogResult.OK)
                    ZapiszDoPliku(dlgZapisz.FileName);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Nie udało się zapisać formularza", "Błąd", ex);
            }
        }

        /// <summary>Przekazuje formularz do programu ePodatnik i pokazuje jego okno główne</summary>
        private void btnEPodatnik_Click(object sender, EventArgs e)
        {
            try
            {
                new CntrlEPodatnik().PrzekazFormularzDoEPodatnikaOtworzOknoGlowne(dane, this, okres);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Nie udało się przekazać formularza do programu ePodatnik", "Błąd", ex);
            }
        }

        /// <summary>Okno ePodatnika odwołuje się do tego okna przez cały czas jego pracy (CntrlEPodatnik)</summary>
        public override object InitializeLifetimeService()
        {
            // A null lease gives the remoting lifetime no limit, so a remote reference to this
            // window does not expire while it is in use.
            return null;
        }

        /// <summary>
        /// Builds the controls in code. Docking is laid out from the last added control, so the
        /// text box set to Fill is added first and the button panel last. As a result the buttons
        /// take the bottom, the label then the error list take the top, and the text box fills the
        /// rest. Buttons flow right to left, so Zamknij sits at the right edge.
        /// </summary>
        private void InitializeComponent()
        {
            lblNazwa = new Label { Dock = DockStyle.Top, Height = 24, Name = "lblNazwa" };
            lstBledy = new ListBox { Dock = DockStyle.Top, Height = 120, Name = "lstBledy", HorizontalScrollbar = true };
            txtTresc = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Name = "txtTresc" };
            btnZapisz = new Button { Text = "Zapisz do pliku", Width = 120, Name = "btnZapisz" };
            btnEPodatnik = new Button { Text = "Przekaż do ePodatnika", Width = 150, Name = "btnEPodatnik" };
            btnZamknij = new Button { Text = "Zamknij", Width = 90, Name = "btnZamknij", DialogResult = DialogResult.Cancel };
            dlgZapisz = new SaveFileDialog { Filter = "Pliki XML (*.xml)|*.xml|Wszystkie pliki (*.*)|*.*" };
            var przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.Add(btnZamknij);
            przyciski.Controls.Add(btnZapisz);
            przyciski.Controls.Add(btnEPodatnik);
            btnZapisz.Click += btnZapisz_Click;
            btnEPodatnik.Click += btnEPodatnik_Click;
            Controls.Add(txtTresc);
            Controls.Add(lstBledy);
            Controls.Add(lblNazwa);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            ClientSize = new System.Drawing.Size(800, 560);
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmWynikiKonstrukcji";
            Text = "Utworzony formularz";
        }
    }
}
