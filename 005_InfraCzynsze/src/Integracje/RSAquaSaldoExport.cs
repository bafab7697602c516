/*
 * Writes each tenant's balance as of a chosen day to a semicolon-separated text file. The click
 * handler checks that a file name is given and calls Zapisz. It then either reports a failure and
 * stays open, or shows how many tenants were written and closes with OK. Zapisz builds the whole
 * file in memory from the Salda table and writes it in one step. Pole cleans each text field so
 * that it cannot add columns or lines.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Czynsze.Integracje
{
    /// <summary>
    /// Eksport sald lokatorów do systemu RSAqua: saldo na dzień (CZNaliczeniaMc.DajSaldaLokatorow) każdego lokatora
    /// zapisane do pliku tekstowego CSV (UTF-8, średnik): nagłówek, potem wiersz na lokatora - umowa, najemca,
    /// budynek, dom, lokal, saldo z kropką dziesiętną i dwoma miejscami
    /// </summary>
    public class RSAquaSaldoExport : Form
    {
        private Uprawnienia upr;
        private XOkresy okres;
        private DateTimePicker dtpNaDzien = new DateTimePicker { Name = "dtpNaDzien", Format = DateTimePickerFormat.Short, Width = 120 };
        private TextBox txtPlik = new TextBox { Name = "txtPlik", Width = 380 };
        private Button btnWybierz = new Button { Name = "btnWybierz", Text = "...", Width = 30 };
        private Button btnEksportuj = new Button { Name = "btnEksportuj", Text = "&Eksportuj" };
        private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public RSAquaSaldoExport(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            Text = "Eksport sald do RSAqua";
            Size = new Size(560, 170);
            StartPosition = FormStartPosition.CenterParent;
            dtpNaDzien.Value = DateTime.Today;
            // The default file is in the user's Documents folder, with today's date in yyyyMMdd
            // form in its name; the "..." button can change it.
            txtPlik.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "RSAqua_salda_" + DateTime.Today.ToString("yyyyMMdd") + ".csv");
            TableLayoutPanel tab = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3 };
            tab.Controls.Add(new Label { Text = "Saldo na dzień", AutoSize = true });
            tab.Controls.Add(dtpNaDzien);
            tab.Controls.Add(new Label());
            tab.Controls.Add(new Label { Text = "Plik", AutoSize = true });
            tab.Controls.Add(txtPlik);
            tab.Controls.Add(btnWybierz);
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnEksportuj });
            Controls.Add(tab);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            btnWybierz.Click += (s, e) =>
            {
                // The dialog opens at the current path, and the box changes only when the dialog
                // ends with OK.
                using (SaveFileDialog d = new SaveFileDialog { Filter = "Pliki CSV|*.csv|Wszystkie pliki|*.*", FileName = txtPlik.Text })
                    if (d.ShowDialog(this) == DialogResult.OK) txtPlik.Text = d.FileName;
            };
            btnEksportuj.Click += btnEksportuj_Click;
        }

        private void btnEksportuj_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtPlik.Text))
            {
                OknaDialogowe.WarningSzablon("Podaj plik eksportu", "Uwaga", this);
                return;
            }
            int n;
            try
            {
                // Any exception from fetching the balances or writing the file is shown as an
                // error, and the form stays open.
                n = Zapisz(dtpNaDzien.Value.Date, txtPlik.Text.Trim());
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Eksport sald nie powiódł się", "Błąd", this, ex);
                return;
            }
            OknaDialogowe.AsteriskSzablon("Zapisano salda lokatorów: " + n + Environment.NewLine + txtPlik.Text.Trim(), "Eksport sald do RSAqua", this);
            DialogResult = DialogResult.OK;
        }

        /// <summary>Zapisuje salda na dzień do pliku; zwraca liczbę lokatorów</summary>
        private static int Zapisz(DateTime naDzien, string plik)
        {
            DataTable salda = CZNaliczeniaMc.DajSaldaLokatorow(naDzien, new DataSet()).Tables["Salda"];
            // The header row comes first, and every line ends with CR LF.
            StringBuilder sb = new StringBuilder("NrUmowy;Najemca;KodBudynku;NrDomu;NrLokalu;Saldo\r\n");
            foreach (DataRow r in salda.Rows)
                sb.Append(string.Join(";", Pole(r["NrUmowy"]), Pole(r["Najemca"]), Pole(r["KodBudynku"]), Pole(r["NrDomu"]), Pole(r["NrLokalu"]),
                    Convert.ToDecimal(r["Saldo"]).ToString("0.00", CultureInfo.InvariantCulture))).Append("\r\n");
            // UTF8Encoding(false) writes no byte order mark, and an existing file is overwritten.
            File.WriteAllText(plik, sb.ToString(), new UTF8Encoding(false));
            // The count is the number of tenant rows, not counting the header.
            return salda.Rows.Count;
        }

        /// <summary>Tekst pola bez średników i końców wierszy, które rozbiłyby wiersz pliku</summary>
        private static string Pole(object o)
        {
            // DBNull becomes an empty field, semicolons turn into commas, and CR or LF turn into
            // spaces, so "a;b" followed by a line break and "c" becomes "a,b c".
            return (o == DBNull.Value ? "" : o.ToString()).Replace(";", ",").Replace("\r", " ").Replace("\n", " ");
        }
    }
}
