/*
 * Collects the unit data, a month range within one year and the test flag. It passes them to
 * CntrlRB28.TworzFormularz and writes the returned XmlDocument to the chosen path. The unit type
 * and symbol are free text, while the identifier and budget part come from numeric boxes as whole
 * numbers. Generuj wraps the check, the build and the save in one try, so any failure is reported
 * and the form stays open.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.CAS.Trezor.Trezor3.RB28
{
    /// <summary>
    /// Tworzenie sprawozdania RB-28 (plik interfejsu Trezor): jednostka (typ, identyfikator, nazwa, część budżetowa, symbol),
    /// okres od-do, dane testowe; plik XML zapisywany pod podaną nazwą
    /// </summary>
    public class FrmRB28Generuj : Form
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly TextBox txtTypJednostki = new TextBox { Name = "txtTypJednostki" };
        /// <summary>
        /// Maximum int.MaxValue keeps the int cast in Generuj in range; the default minimum is 0
        /// and there are no decimal places.
        /// </summary>
        readonly NumericUpDown numIdentyfikator = new NumericUpDown { Name = "numIdentyfikator", Maximum = int.MaxValue };
        readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa" };
        /// <summary>
        /// Limited to the range 0 through 999.
        /// </summary>
        readonly NumericUpDown numCzesc = new NumericUpDown { Name = "numCzesc", Maximum = 999 };
        readonly TextBox txtSymbol = new TextBox { Name = "txtSymbol" };
        readonly NumericUpDown numRok = new NumericUpDown { Name = "numRok", Minimum = 1900, Maximum = 2999 };
        readonly NumericUpDown numMiesOd = new NumericUpDown { Name = "numMiesOd", Minimum = 1, Maximum = 12 };
        readonly NumericUpDown numMiesDo = new NumericUpDown { Name = "numMiesDo", Minimum = 1, Maximum = 12 };
        readonly CheckBox chkDaneTestowe = new CheckBox { Name = "chkDaneTestowe", Text = "Dane testowe" };
        readonly TextBox txtPlik = new TextBox { Name = "txtPlik" };
        readonly Button btnPlik = new Button { Name = "btnPlik", Text = "..." };
        readonly Button btnGeneruj = new Button { Name = "btnGeneruj", Text = "Generuj" };
        readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmRB28Generuj(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            Text = "Sprawozdanie RB-28";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = btnZamknij;
            // Starts at January through the current month of this year.
            numRok.Value = DateTime.Today.Year;
            numMiesOd.Value = 1;
            numMiesDo.Value = DateTime.Today.Month;
            // The name is prefilled from the period's active firm record when one exists;
            // otherwise the user types it.
            XFirmaCechy firma = okres == null ? null : XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (firma != null)
                txtNazwa.Text = firma.naSkrFirmy;
            // The default output is Rb28.xml in the user's Documents folder.
            txtPlik.Text = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Rb28.xml");
            Control[] wiersze = { Wiersz("Typ jednostki", txtTypJednostki), Wiersz("Identyfikator", numIdentyfikator), Wiersz("Nazwa", txtNazwa),
                Wiersz("Część budżetowa", numCzesc), Wiersz("Symbol", txtSymbol), Wiersz("Rok", numRok), Wiersz("Miesiąc od", numMiesOd),
                Wiersz("Miesiąc do", numMiesDo), Wiersz("", chkDaneTestowe), Wiersz("Plik", txtPlik, btnPlik) };
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnGeneruj });
            Controls.Add(przyciski);
            // Rows are added in reverse because the last added top-docked control is placed
            // highest, which keeps the rows in array order.
            for (int i = wiersze.Length - 1; i >= 0; i--)
                Controls.Add(wiersze[i]);
            // Ten rows give 10 * 28 + 44 = 324 pixels, which covers the rows, the 36-pixel button
            // bar and a small margin.
            ClientSize = new System.Drawing.Size(460, wiersze.Length * 28 + 44);
            btnPlik.Click += (s, e) =>
            {
                using (SaveFileDialog d = new SaveFileDialog { Filter = "XML|*.xml", FileName = txtPlik.Text })
                    if (d.ShowDialog(this) == DialogResult.OK) txtPlik.Text = d.FileName;
            };
            btnGeneruj.Click += (s, e) => Generuj();
        }

        /// <summary>
        /// The field ends at 440, or at 400 when a 35-pixel extra control sits at 405.
        /// </summary>
        static Control Wiersz(string etykieta, Control pole, Control dodatkowe = null)
        {
            Panel p = new Panel { Dock = DockStyle.Top, Height = 28 };
            p.Controls.Add(new Label { Text = etykieta, Left = 8, Top = 6, Width = 120 });
            pole.SetBounds(130, 3, dodatkowe == null ? 310 : 270, 22);
            p.Controls.Add(pole);
            if (dodatkowe != null)
            {
                dodatkowe.SetBounds(405, 2, 35, 24);
                p.Controls.Add(dodatkowe);
            }
            return p;
        }

        void Generuj()
        {
            try
            {
                // Both ends use the same year, so only the month order needs checking; for
                // example, May to March is refused with a message.
                if (numMiesOd.Value > numMiesDo.Value)
                {
                    OknaDialogowe.ErrorSzablon("Miesiąc od nie może być późniejszy niż miesiąc do.", "Sprawozdanie RB-28", this);
                    return;
                }
                // Both RokMiesiac values take numRok, so months 1 and 6 describe January to June
                // of that year.
                System.Xml.XmlDocument xml = new CntrlRB28(upr, okres).TworzFormularz(txtTypJednostki.Text, (int)numIdentyfikator.Value, txtNazwa.Text,
                    (int)numCzesc.Value, txtSymbol.Text, new RokMiesiac((int)numRok.Value, (int)numMiesOd.Value), new RokMiesiac((int)numRok.Value, (int)numMiesDo.Value),
                    chkDaneTestowe.Checked);
                // Replaces any existing file, and an invalid or locked path throws into the catch.
                xml.Save(txtPlik.Text);
                OknaDialogowe.AsteriskSzablon("Sprawozdanie zapisano w pliku " + txtPlik.Text, "Sprawozdanie RB-28");
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Nie udało się utworzyć sprawozdania RB-28", "Błąd", ex);
            }
        }
    }
}
