/*
 * Modal dialog for entering one text, single-line or multi-line, filled in beforehand with a
 * starting value. Its ShowDialog hides the Form version and returns the text on OK or null on
 * cancel, so callers can tell an empty entry ("") apart from cancellation.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Okno wpisania jednego tekstu: tytuł, opis pola, pole jedno- albo wielowierszowe z tekstem początkowym.
    /// ShowDialog zwraca wpisany tekst, a null, gdy okno anulowano.
    /// </summary>
    public class FrmTextInputForm : Form
    {
        private TextBox txtTekst = new TextBox { Name = "txtTekst" };
        private Button btnOK = new Button { Name = "btnOK", Text = "&OK", DialogResult = DialogResult.OK };
        private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

        public FrmTextInputForm(string tytul, string opis, bool wieleLinii, string tekst)
        {
            Text = tytul;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, wieleLinii ? 200 : 90);
            txtTekst.Multiline = wieleLinii;
            // In multi-line mode Enter inserts a new line, which is why AcceptButton is set only
            // for the single-line field.
            txtTekst.AcceptsReturn = wieleLinii;
            txtTekst.ScrollBars = wieleLinii ? ScrollBars.Vertical : ScrollBars.None;
            // A null starting text shows an empty field.
            txtTekst.Text = tekst ?? "";
            txtTekst.SetBounds(10, 28, 400, wieleLinii ? 130 : 20);
            btnOK.Location = new Point(250, ClientSize.Height - 30);
            btnAnuluj.Location = new Point(335, ClientSize.Height - 30);
            Controls.AddRange(new Control[] { new Label { Text = opis, Location = new Point(10, 8), AutoSize = true }, txtTekst, btnOK, btnAnuluj });
            if (!wieleLinii) AcceptButton = btnOK;
            CancelButton = btnAnuluj;
        }

        /// <summary>Największa liczba znaków tekstu</summary>
        public int MaksymalnaDlugoscTekstu
        {
            get { return txtTekst.MaxLength; }
            // Limits what can be typed into the field, using the TextBox's MaxLength.
            set { txtTekst.MaxLength = value; }
        }

        /// <summary>Pokazuje okno; wpisany tekst albo null, gdy anulowano</summary>
        public new string ShowDialog(IWin32Window wlasciciel)
        {
            // Called through a Form reference, the base ShowDialog runs instead and returns a
            // DialogResult, not the text.
            return base.ShowDialog(wlasciciel) == DialogResult.OK ? txtTekst.Text : null;
        }
    }
}
