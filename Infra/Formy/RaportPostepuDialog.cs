/*
 * Modal progress window that runs the work on its own UI thread. OnShown queues Wykonaj, which
 * calls Logika with this dialog as IRaportPostepu, and the work reports its start, steps, messages
 * and end through the Raport methods. Each report rewrites the label from InformacjaFormat and
 * pumps messages with DoEvents; that keeps the window repainting and Anuluj clickable.
 * Cancellation is cooperative: the button only sets AnulowanieZadane, and Logika must check it and
 * set AnulowaniePrzetworzone, which decides between OK and Cancel. An exception is kept in Blad
 * and ends the dialog with Abort.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Formy.RaportPostepuBGW;
using Infra.Standardy;

namespace Infra.Formy
{
    /// <summary>
    /// Okno postępu: po pokazaniu wykonuje Logika, pokazując jej wiadomości i kroki, i zamyka się samo.
    /// DialogResult: OK - praca skończona (Wynik), Cancel - anulowana, Abort - wyjątek (Blad).
    /// </summary>
    public class RaportPostepuDialog : Form, IRaportPostepu
    {
        private Label lblInformacja = new Label { Name = "lblInformacja", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private ProgressBar pasek = new ProgressBar { Name = "pasek", Dock = DockStyle.Bottom, Height = 20 };
        private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", Dock = DockStyle.Bottom, Visible = false };
        private int iloscKrokow;
        private int wykonanoKrokow;
        private string wiadomosc = "";
        private bool pracuje;

        public RaportPostepuDialog()
        {
            Text = "Trwa przetwarzanie";
            Size = new Size(460, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = false;
            Padding = new Padding(8);
            Controls.Add(lblInformacja);
            Controls.Add(pasek);
            Controls.Add(btnAnuluj);
            // Only sets the request flag; nothing here stops Logika.
            btnAnuluj.Click += (s, e) => AnulowanieZadane = true;
        }

        /// <summary>Praca do wykonania</summary>
        public PracaZRaportem Logika { get; set; }
        /// <summary>Wynik zwrócony przez Logika</summary>
        public object Wynik { get; private set; }
        /// <summary>Wyjątek, który przerwał Logika</summary>
        public Exception Blad { get; private set; }
        /// <summary>Tekst pokazywany przed pierwszą wiadomością</summary>
        public string InformacjaPoczatkowa { get; set; } = "";
        /// <summary>Format informacji: {0} wiadomość, {1} wykonane kroki, {2} liczba kroków</summary>
        public string InformacjaFormat { get; set; } = "{0}";
        public ProgressBarStyle StylPaskaPostepu { get => pasek.Style; set => pasek.Style = value; }
        public bool MoznaAnulowac { get => btnAnuluj.Visible; set => btnAnuluj.Visible = value; }

        /// <summary>
        /// Set only by the button and read by Logika; Logika sets AnulowaniePrzetworzone to say it
        /// actually stopped.
        /// </summary>
        public bool AnulowanieZadane { get; private set; }
        public bool AnulowaniePrzetworzone { get; set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            lblInformacja.Text = InformacjaPoczatkowa;
            // Queued with BeginInvoke so the window finishes showing before the work takes over
            // the UI thread.
            BeginInvoke((Action)Wykonaj);
        }

        private void Wykonaj()
        {
            // The work runs at most once per dialog.
            if (pracuje) return;
            pracuje = true;
            DialogResult wynik;
            try
            {
                Wynik = Logika == null ? null : Logika(this);
                // A finished Logika counts as cancelled only when it reports that it handled the
                // request; a request alone still gives OK.
                wynik = AnulowaniePrzetworzone ? DialogResult.Cancel : DialogResult.OK;
            }
            catch (Exception ex)
            {
                Blad = ex;
                // The exception does not leave the dialog; the caller reads it from Blad after an
                // Abort result.
                wynik = DialogResult.Abort;
            }
            // The result is set before Close, so the caller of ShowDialog receives it.
            DialogResult = wynik;
            Close();
        }

        public void RaportPoczatekPracy(int iloscElem)
        {
            iloscKrokow = iloscElem;
            wykonanoKrokow = 0;
            if (pasek.Style != ProgressBarStyle.Marquee)
            {
                // Marquee bars ignore Maximum and Value, so they are left alone; a count of 0 is
                // raised to a Maximum of 1.
                pasek.Maximum = Math.Max(iloscElem, 1);
                pasek.Value = 0;
            }
            Pokaz();
        }

        public void RaportPostep(int iloscWykonanychElem)
        {
            // The argument is an increment, not a running total: reports of 3 and 4 give 7.
            wykonanoKrokow += iloscWykonanychElem;
            if (pasek.Style != ProgressBarStyle.Marquee)
                pasek.Value = Math.Min(wykonanoKrokow, pasek.Maximum);
            Pokaz();
        }

        public void RaportWiadomosc(string wiadomosc)
        {
            // A null message is shown as empty.
            this.wiadomosc = wiadomosc ?? "";
            Pokaz();
        }

        public void RaportKoniecPracy()
        {
            if (pasek.Style != ProgressBarStyle.Marquee)
                pasek.Value = pasek.Maximum;
            Pokaz();
        }

        private void Pokaz()
        {
            // With the format "{0} ({1}/{2})", the message "Import" after 3 of 10 steps shows
            // "Import (3/10)"; a malformed format falls back to the bare message.
            try { lblInformacja.Text = string.Format(InformacjaFormat, wiadomosc, wykonanoKrokow, iloscKrokow); }
            catch (FormatException) { lblInformacja.Text = wiadomosc; }
            // praca idzie w wątku okna: zdarzenia (odświeżenie, przycisk Anuluj) obsługiwane między krokami
            Application.DoEvents();
        }
    }
}
