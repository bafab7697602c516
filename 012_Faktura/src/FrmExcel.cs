/*
 * Dialog that writes a DataView to a spreadsheet file named by the user. The constructor builds
 * the controls and proposes a file in the temp folder. The save button calls Zapisz and closes the
 * form only when the write succeeds; otherwise the error is shown and the form stays open so the
 * path can be corrected. Zapisz can also be called directly, without showing the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.C1Excel;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Faktura
{
    /// <summary>
    /// Zapis zestawienia (widoku danych) do arkusza Excel: wiersz nagłówków z nazwami kolumn, potem wiersze widoku
    /// w jego kolejności; plik .xlsx albo .xls według rozszerzenia
    /// </summary>
    internal class FrmExcel : Form
    {
        readonly DataView dane;
        readonly TextBox tbxPlik = new TextBox { Name = "tbxPlik", Location = new Point(12, 30), Width = 420 };
        readonly Button btnZapisz = new Button { Name = "btnZapisz", Text = "&Zapisz", Location = new Point(276, 64) };
        readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Powrót", Location = new Point(357, 64), DialogResult = DialogResult.Cancel };

        public FrmExcel(Uprawnienia upr, DataView dane, XOkresy okres)
        {
            this.dane = dane;
            Text = "Zestawienie do arkusza Excel";
            ClientSize = new Size(444, 100);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Plik arkusza:", Location = new Point(12, 10), AutoSize = true });
            // The proposed path is the file Zestawienie.xlsx in the current user's temp folder.
            tbxPlik.Text = Path.Combine(Path.GetTempPath(), "Zestawienie.xlsx");
            Controls.AddRange(new Control[] { tbxPlik, btnZapisz, btnAnuluj });
            CancelButton = btnAnuluj;
            btnZapisz.Click += btnZapisz_Click;
        }

        /// <summary>Zapisuje widok do pliku arkusza</summary>
        public void Zapisz(string plik)
        {
            C1XLBook ksiazka = new C1XLBook();
            XLSheet arkusz = ksiazka.Sheets[0];
            // Headers come from every column of the underlying table, in the table's order. The
            // rows, by contrast, follow the view's filter and sort.
            for (int k = 0; k < dane.Table.Columns.Count; k++)
                arkusz[0, k].Value = dane.Table.Columns[k].ColumnName;
            for (int w = 0; w < dane.Count; w++)
                for (int k = 0; k < dane.Table.Columns.Count; k++)
                    arkusz[w + 1, k].Value = dane[w][k] == DBNull.Value ? null : dane[w][k];
            ksiazka.Save(plik);
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            try
            {
                Zapisz(tbxPlik.Text);
                MessageBox.Show("Zestawienie zapisano w pliku " + tbxPlik.Text, "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {
                // Any failure, from the path or from the save, ends here and leaves the form open.
                MessageBox.Show(ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
