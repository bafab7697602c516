/*
 * Base dialog for editing dictionary entries. Its helpers add label and control pairs row by row
 * to a two-column table. OK calls the virtual Zapisz and closes with OK only when it returns true.
 * An exception from Zapisz is shown as an add or change failure, chosen by nowy, and the dialog
 * stays open. Subclasses set nowy before showing the dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infra.Standardy;

namespace Infra.Czynsze
{
    /// <summary>
    /// Okno dopisania lub zmiany pozycji słownika czynszów: pola z opisami, OK zapisuje (Zapisz), Anuluj zamyka.
    /// Gdy Zapisz zwróci false albo zgłosi wyjątek, okno zostaje otwarte.
    /// </summary>
    public class FrmCZEdycja : Form
    {
        /// <summary>
        /// The first column is fixed at 160 px for labels and the second takes the rest; each
        /// helper adds the label first, so the pair fills one row.
        /// </summary>
        protected TableLayoutPanel tab = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        protected Button btnOK = new Button { Name = "btnOK", Text = "&OK" };
        /// <summary>
        /// Cancel closes the dialog through its DialogResult without calling Zapisz.
        /// </summary>
        protected Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };
        /// <summary>true przy dopisywaniu, false przy zmianie</summary>
        protected bool nowy;

        public FrmCZEdycja()
        {
            Size = new Size(460, 320);
            StartPosition = FormStartPosition.CenterParent;
            tab.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160));
            tab.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
            Controls.Add(tab);
            Controls.Add(przyciski);
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
            // btnOK has no DialogResult of its own, so the dialog closes only when Zapisz returns
            // true.
            btnOK.Click += (s, e) =>
            {
                try
                {
                    if (Zapisz()) DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    if (nowy) OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                }
            };
        }

        /// <summary>Sprawdza pola i zapisuje; false zostawia okno otwarte</summary>
        protected virtual bool Zapisz() { return true; }

        /// <summary>Ostrzeżenie o błędnym polu; zwraca false</summary>
        protected bool Blad(string tekst, Control pole)
        {
            // Returns false so subclasses can write return Blad(...) and keep the dialog open on
            // the bad field.
            OknaDialogowe.WarningSzablon(tekst, "Uwaga", this);
            pole.Focus();
            return false;
        }

        void Etykieta(string opis) { tab.Controls.Add(new Label { Text = opis, AutoSize = true, Anchor = AnchorStyles.Left }); }

        protected TextBox Tekst(string nazwa, string opis, string wartosc, int dlugosc)
        {
            Etykieta(opis);
            // A null value shows as empty text; MaxLength limits typing.
            TextBox t = new TextBox { Name = nazwa, Text = wartosc ?? "", MaxLength = dlugosc, Dock = DockStyle.Fill };
            tab.Controls.Add(t);
            return t;
        }

        protected ComboBox Lista(string nazwa, string opis, DataTable dane, string wartosci, string opisy, object wartosc)
        {
            Etykieta(opis);
            ComboBox c = new ComboBox { Name = nazwa, DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
            tab.Controls.Add(c);
            c.DisplayMember = opisy;
            c.ValueMember = wartosci;
            c.DataSource = dane;
            // With null the binding keeps its default first item.
            if (wartosc != null) c.SelectedValue = wartosc;
            return c;
        }

        protected DateTimePicker Data(string nazwa, string opis, DateTime? wartosc, bool mozePusta)
        {
            Etykieta(opis);
            DateTimePicker d = new DateTimePicker { Name = nazwa, Format = DateTimePickerFormat.Short, ShowCheckBox = mozePusta, Dock = DockStyle.Fill };
            // A null date shows today. The checkbox is cleared only for an empty date when an
            // empty date is allowed; otherwise it stays checked.
            d.Value = wartosc ?? DateTime.Today;
            d.Checked = wartosc != null || !mozePusta;
            tab.Controls.Add(d);
            return d;
        }

        /// <summary>
        /// Gives null only for an optional picker that is unchecked, and drops the time of day.
        /// </summary>
        protected static DateTime? Data(DateTimePicker d) { return d.ShowCheckBox && !d.Checked ? (DateTime?)null : d.Value.Date; }

        /// <summary>Liczba z pola (przecinek lub kropka); false, gdy tekst nie jest liczbą</summary>
        protected static bool Liczba(TextBox t, out decimal wynik)
        {
            // Commas become dots before invariant parsing: "12,5" gives 12.5, while "1.234,5"
            // turns into "1.234.5" and fails.
            return decimal.TryParse(t.Text.Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out wynik);
        }
    }
}
