/*
 * Edits the descriptive fields of one generator indicator. The DaneWprowadzoneXTabWskWyk setter
 * fills the text boxes and keeps the object, and its getter writes the trimmed texts back into
 * that object. If no object was set, the getter creates a new one for the current period. Closing
 * with OK is refused while the symbol is empty. The value and symbol arrays are only held for the
 * caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.GeneratorPK.Wskazniki
{
    /// <summary>
    /// Dane wskaźnika generatora PK: symbol, nazwa, rodzaj, grupa i funkcja etykiet; wartości i symbole wskaźnika
    /// przechodzą przez okno bez zmian
    /// </summary>
    public class FrmXTabWskWykDM : Form
    {
        readonly XOkresy okres;
        readonly TextBox txtSyTabWsk = new TextBox { Name = "txtSyTabWsk" };
        readonly TextBox txtNzTabWsk = new TextBox { Name = "txtNzTabWsk" };
        readonly TextBox txtRodzajWsk = new TextBox { Name = "txtRodzajWsk" };
        readonly TextBox txtGrupaEtykiet = new TextBox { Name = "txtGrupaEtykiet" };
        readonly TextBox txtKodFunkcjiEtykiet = new TextBox { Name = "txtKodFunkcjiEtykiet" };
        readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
        readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Holds the object passed to the setter, so the getter updates that object and its fields
        /// that are not on this form are kept.
        /// </summary>
        XTabWskWyk wyk;

        public FrmXTabWskWykDM(Uprawnienia upr, CntrlGeneratorPK cntrl, XOkresy okres)
        {
            this.okres = okres;
            Text = "Wskaźnik";
            StartPosition = FormStartPosition.CenterParent;
            var uklad = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            string[] etykiety = { "Symbol", "Nazwa", "Rodzaj", "Grupa etykiet", "Funkcja etykiet" };
            TextBox[] pola = { txtSyTabWsk, txtNzTabWsk, txtRodzajWsk, txtGrupaEtykiet, txtKodFunkcjiEtykiet };
            // Each label goes in column 0 and its text box in column 1 of row i, so the two arrays
            // must stay in the same order.
            for (int i = 0; i < pola.Length; i++)
            {
                uklad.Controls.Add(new Label { Text = etykiety[i], AutoSize = true }, 0, i);
                pola[i].Width = 240;
                uklad.Controls.Add(pola[i], 1, i);
            }
            var przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow, the first control added (Anuluj) ends up rightmost and OK
            // sits to its left.
            przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
            // The docked Fill panel is added before the Bottom panel. Docking starts from the last
            // control added, so the buttons take the bottom strip first and the layout fills the
            // rest.
            Controls.Add(uklad);
            Controls.Add(przyciski);
            ClientSize = new Size(400, 220);
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
            FormClosing += (s, e) =>
            {
                // Only an OK close is checked, so Anuluj always closes. An empty symbol keeps the
                // form open after the message.
                if (DialogResult == DialogResult.OK && txtSyTabWsk.Text.Trim().Length == 0)
                {
                    OknaDialogowe.AsteriskSzablon("Podaj symbol wskaźnika");
                    e.Cancel = true;
                }
            };
        }

        public XTabWskWyk DaneWprowadzoneXTabWskWyk
        {
            get
            {
                // A new indicator gets only the current period from here; the other fields come
                // from the text boxes.
                XTabWskWyk w = wyk ?? new XTabWskWyk { okresO = okres.okresO };
                w.syTabWsk = txtSyTabWsk.Text.Trim();
                w.nzTabWsk = txtNzTabWsk.Text.Trim();
                w.rodzajWsk = txtRodzajWsk.Text.Trim();
                // Empty label group and label function are stored as null, not as empty strings.
                w.grupaEtykiet = txtGrupaEtykiet.Text.Trim().Length == 0 ? null : txtGrupaEtykiet.Text.Trim();
                w.kodFunkcjiEtykiet = txtKodFunkcjiEtykiet.Text.Trim().Length == 0 ? null : txtKodFunkcjiEtykiet.Text.Trim();
                return w;
            }
            set
            {
                wyk = value;
                txtSyTabWsk.Text = value == null ? "" : value.syTabWsk;
                // The symbol can be edited only for a new indicator (value null).
                txtSyTabWsk.ReadOnly = value != null;
                txtNzTabWsk.Text = value == null ? "" : value.nzTabWsk;
                txtRodzajWsk.Text = value == null ? "" : value.rodzajWsk;
                txtGrupaEtykiet.Text = value == null ? "" : value.grupaEtykiet;
                txtKodFunkcjiEtykiet.Text = value == null ? "" : value.kodFunkcjiEtykiet;
            }
        }

        /// <summary>
        /// The arrays default to empty, so a caller that never sets them reads an empty array, not
        /// null.
        /// </summary>
        public XTabWskWart[] DaneWprowadzoneXTabWskWart { get; set; } = new XTabWskWart[0];

        public XTabWskSymbole[] DaneWprowadzoneXTabWskSymbole { get; set; } = new XTabWskSymbole[0];
    }
}
