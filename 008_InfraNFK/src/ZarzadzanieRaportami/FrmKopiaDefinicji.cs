/*
 * Asks for the symbol and name of a copy of a report definition in a small fixed dialog. OK closes
 * the dialog only when the trimmed symbol is non-empty and CzyIstnieje, which subclasses override,
 * does not report it as taken; otherwise a warning is shown and the dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Okno kopii definicji raportu: symbol i nazwa nowej definicji; OK tylko z niepustym symbolem, którego jeszcze nie ma
    /// (CzyIstnieje). Okna kopii wzorców i wyborów dziedziczą z niego.
    /// </summary>
    public class FrmKopiaDefinicji : Form
    {
        /// <summary>
        /// Protected so subclasses can read the entered symbol and name after the dialog returns
        /// OK.
        /// </summary>
        protected readonly TextBox txtSymbol = new TextBox();
        protected readonly TextBox txtNazwa = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnAnuluj = new Button();

        public FrmKopiaDefinicji(string zrodlo)
        {
            this.Text = "Kopia: " + zrodlo;
            this.ClientSize = new Size(420, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            Controls.Add(new Label { Text = "Symbol", Location = new Point(10, 14), AutoSize = true });
            txtSymbol.Location = new Point(110, 10);
            txtSymbol.Width = 150;
            Controls.Add(txtSymbol);
            Controls.Add(new Label { Text = "Nazwa", Location = new Point(10, 44), AutoSize = true });
            txtNazwa.Location = new Point(110, 40);
            txtNazwa.Width = 300;
            Controls.Add(txtNazwa);
            btnOK.Text = "OK";
            btnOK.Location = new Point(250, 82);
            btnOK.Click += btnOK_Click;
            btnAnuluj.Text = "Anuluj";
            btnAnuluj.Location = new Point(335, 82);
            // Cancel closes through its DialogResult alone, with no validation.
            btnAnuluj.DialogResult = DialogResult.Cancel;
            Controls.Add(btnOK);
            Controls.Add(btnAnuluj);
            // Enter runs the same validating handler as clicking OK, and Escape maps to Anuluj.
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
        }

        /// <summary>Czy definicja o symbolu już jest; nadpisywane przez okna kopii.</summary>
        protected virtual bool CzyIstnieje(string symbol)
        {
            // The base accepts any symbol; duplicate checking exists only where a subclass
            // overrides this.
            return false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Leading and trailing spaces are removed before both checks, so "  " counts as empty.
            string symbol = txtSymbol.Text.Trim();
            if (symbol.Length == 0 || CzyIstnieje(symbol))
            {
                MessageBox.Show(this, symbol.Length == 0 ? "Podaj symbol." : "Symbol " + symbol + " już jest.", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Set only after validation passes, so the caller sees OK only for an accepted symbol.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
