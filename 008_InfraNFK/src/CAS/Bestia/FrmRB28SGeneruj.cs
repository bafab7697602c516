/*
 * Collects the unit, a month range within one year, the period kind and the test flag. It passes
 * them to CntrlRB28S.TworzFormularz and saves the returned XmlDocument to the chosen path. The
 * combo boxes hold enum names as strings, so the selected text is passed on as the unit type and
 * parsed back into MiesiacKwartalEnum. Generuj runs its check, the build and the save inside one
 * try, so any failure is reported and the form stays open for another attempt.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;

namespace Infra.NFK.CAS.Bestia
{
    /// <summary>
    /// Tworzenie sprawozdania Rb-28S (paczka sprawozdań Bestii): jednostka, okres od-do, miesięczne albo kwartalne,
    /// dane testowe; plik XML zapisywany pod podaną nazwą
    /// </summary>
    public class FrmRB28SGeneruj : Form
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly ComboBox cbTypJednostki = new ComboBox { Name = "cbTypJednostki", DropDownStyle = ComboBoxStyle.DropDownList };
        readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa" };
        readonly TextBox txtSymbol = new TextBox { Name = "txtSymbol" };
        readonly TextBox txtGminaTyp = new TextBox { Name = "txtGminaTyp" };
        readonly TextBox txtPowiatTyp = new TextBox { Name = "txtPowiatTyp" };
        readonly NumericUpDown numRok = new NumericUpDown { Name = "numRok", Minimum = 1900, Maximum = 2999 };
        readonly NumericUpDown numMiesOd = new NumericUpDown { Name = "numMiesOd", Minimum = 1, Maximum = 12 };
        readonly NumericUpDown numMiesDo = new NumericUpDown { Name = "numMiesDo", Minimum = 1, Maximum = 12 };
        readonly ComboBox cbTypOkresu = new ComboBox { Name = "cbTypOkresu", DropDownStyle = ComboBoxStyle.DropDownList };
        readonly CheckBox chkDaneTestowe = new CheckBox { Name = "chkDaneTestowe", Text = "Dane testowe" };
        readonly TextBox txtPlik = new TextBox { Name = "txtPlik" };
        readonly Button btnPlik = new Button { Name = "btnPlik", Text = "..." };
        readonly Button btnGeneruj = new Button { Name = "btnGeneruj", Text = "Generuj" };
        readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmRB28SGeneruj(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            Text = "Sprawozdanie Rb-28S";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = btnZamknij;
            // The items are the t_JednostkaTyp member names, and index 0 is selected so that
            // SelectedItem has a value when Generuj casts it.
            cbTypJednostki.Items.AddRange(Enum.GetNames(typeof(t_JednostkaTyp)));
            cbTypJednostki.SelectedIndex = 0;
            cbTypOkresu.Items.AddRange(Enum.GetNames(typeof(MiesiacKwartalEnum)));
            cbTypOkresu.SelectedIndex = 0;
            // The defaults are January through the current month of the current year.
            numRok.Value = DateTime.Today.Year;
            numMiesOd.Value = 1;
            numMiesDo.Value = DateTime.Today.Month;
            // Without a period no lookup is made, and when no active record is found the name
            // stays blank for the user to type.
            XFirmaCechy firma = okres == null ? null : XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (firma != null)
                txtNazwa.Text = firma.naSkrFirmy;
            // The default file is in the user's Documents folder, and the "..." button can replace
            // it.
            txtPlik.Text = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Rb28s.xml");
            Control[] wiersze = { Wiersz("Typ jednostki", cbTypJednostki), Wiersz("Nazwa", txtNazwa), Wiersz("Symbol", txtSymbol),
                Wiersz("Typ gminy", txtGminaTyp), Wiersz("Typ powiatu", txtPowiatTyp), Wiersz("Rok", numRok), Wiersz("Miesiąc od", numMiesOd),
                Wiersz("Miesiąc do", numMiesDo), Wiersz("Okresy", cbTypOkresu), Wiersz("", chkDaneTestowe), Wiersz("Plik", txtPlik, btnPlik) };
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnGeneruj });
            Controls.Add(przyciski);
            // Top-docked rows are added from last to first because the last added control docks
            // first; this keeps wiersze[0] at the top and the rows in array order.
            for (int i = wiersze.Length - 1; i >= 0; i--)
                Controls.Add(wiersze[i]);
            // Allows 28 pixels per row plus 44 for the 36-pixel button bar and a margin, so 11
            // rows give 352.
            ClientSize = new System.Drawing.Size(460, wiersze.Length * 28 + 44);
            btnPlik.Click += (s, e) =>
            {
                // The dialog opens on the current path, and cancelling leaves the text unchanged.
                using (SaveFileDialog d = new SaveFileDialog { Filter = "XML|*.xml", FileName = txtPlik.Text })
                    if (d.ShowDialog(this) == DialogResult.OK) txtPlik.Text = d.FileName;
            };
            btnGeneruj.Click += (s, e) => Generuj();
        }

        /// <summary>
        /// Builds one 28-pixel row: the label sits at left 8 and the field runs from 130 to 440, or
        /// is narrowed to end at 400 so an extra control fits at 405 to 440.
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
                // Both months use numRok, so the range never crosses a year; for example, months 3
                // to 2 are refused before anything is built.
                if (numMiesOd.Value > numMiesDo.Value)
                {
                    OknaDialogowe.ErrorSzablon("Miesiąc od nie może być późniejszy niż miesiąc do.", "Sprawozdanie Rb-28S", this);
                    return;
                }
                // Enum.Parse can read the combo text back because the items were filled from the
                // same enum's names.
                System.Xml.XmlDocument xml = new CntrlRB28S(upr, okres).TworzFormularz((string)cbTypJednostki.SelectedItem, txtNazwa.Text, txtSymbol.Text,
                    txtGminaTyp.Text, txtPowiatTyp.Text, new RokMiesiac((int)numRok.Value, (int)numMiesOd.Value), new RokMiesiac((int)numRok.Value, (int)numMiesDo.Value),
                    (MiesiacKwartalEnum)Enum.Parse(typeof(MiesiacKwartalEnum), (string)cbTypOkresu.SelectedItem), chkDaneTestowe.Checked);
                // XmlDocument.Save replaces an existing file, and an invalid path throws into the
                // catch below.
                xml.Save(txtPlik.Text);
                OknaDialogowe.AsteriskSzablon("Sprawozdanie zapisano w pliku " + txtPlik.Text, "Sprawozdanie Rb-28S");
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Nie udało się utworzyć sprawozdania Rb-28S", "Błąd", ex);
            }
        }
    }
}
