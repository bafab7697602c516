/*
 * Serves as a base dialog for editing one dictionary entry. A derived form calls Pole once per
 * field, which puts a label and its control into one row of a two-column grid and can register the
 * control as required. Clicking OK or pressing Enter runs Sprawdz, and only a true result sets
 * DialogResult to OK, which closes the modal dialog. Anuluj closes it without any check.
 */
using System.Drawing;
using System.Windows.Forms;
using Infra.Standardy;

namespace Infra.NFK
{
    /// <summary>
    /// Okno danych pozycji słownika NFK: pola z etykietami jedno pod drugim, OK i Anuluj.
    /// OK zamyka okno tylko wtedy, gdy wymagane pola są wypełnione.
    /// </summary>
    public class FrmDaneNFK : Form
    {
        /// <summary>
        /// Filled by Pole in registration order, and Sprawdz walks the list in that order, so the
        /// first empty field is the one that gets focus.
        /// </summary>
        readonly System.Collections.Generic.List<Control> wymagane = new System.Collections.Generic.List<Control>();
        readonly TableLayoutPanel pola = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
        internal readonly Button btnOk = new Button { Name = "btnOk", Text = "OK" };
        internal readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel };

        public FrmDaneNFK()
        {
            ClientSize = new Size(480, 200);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            pola.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            pola.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // RightToLeft puts the first added button at the right edge, so Anuluj is rightmost
            // and OK sits to its left.
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOk });
            // The Fill grid is added before the Bottom strip because docking starts from the last
            // added control, so the strip takes its 36 pixels first and the grid fills what
            // remains.
            Controls.Add(pola);
            Controls.Add(przyciski);
            AcceptButton = btnOk;
            CancelButton = btnAnuluj;
            // btnOk carries no DialogResult of its own, so in this class the form closes with OK
            // only through this handler, after validation.
            btnOk.Click += (s, e) => { if (Sprawdz()) DialogResult = DialogResult.OK; };
        }

        /// <summary>Dodaje pole z etykietą; pole wymagane musi być wypełnione</summary>
        protected T Pole<T>(string etykieta, T kontrolka, bool wymagane = true) where T : Control
        {
            if (wymagane) this.wymagane.Add(kontrolka);
            kontrolka.Dock = DockStyle.Fill;
            pola.Controls.Add(new Label { Text = etykieta, AutoSize = true, Anchor = AnchorStyles.Left });
            pola.Controls.Add(kontrolka);
            return kontrolka;
        }

        /// <summary>Czy dane są poprawne; domyślnie: wymagane pola niepuste</summary>
        protected virtual bool Sprawdz()
        {
            foreach (Control c in wymagane)
                if (c.Enabled && c.Text.Trim() == "")
                {
                    OknaDialogowe.WarningSzablon("Proszę wypełnić pole", Text, this);
                    c.Select();
                    return false;
                }
            return true;
        }
    }
}
