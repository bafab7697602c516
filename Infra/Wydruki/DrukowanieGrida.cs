/*
 * Prints or previews the visible contents of a C1FlexGrid. Each preview call snapshots the visible
 * non-fixed columns and rows as text and shows them in a modal window. A header of company, title
 * and subtitle sits above them. Clicking print hands the same snapshot to Drukuj, which asks for a
 * printer and then lays the rows out across pages in a PrintPage handler. A row index carried
 * between pages tracks where printing resumes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Wydruki.Generic
{
    /// <summary>
    /// Wydruk zawartości siatki: widoczne kolumny i wiersze pod tytułem, podtytułem i nazwą firmy. Podgląd pokazuje
    /// je w oknie; "Drukuj" drukuje je na wskazanej drukarce.
    /// </summary>
    public class DrukowanieGrida
    {
        private C1FlexGrid grid;
        private BindingSource dane;

        public DrukowanieGrida(C1FlexGrid grid, BindingSource dane)
        {
            this.grid = grid;
            this.dane = dane;
        }

        public string Tytul { get; set; }
        public string Podtytul { get; set; }
        public string NazwaFirmy { get; set; }

        /// <summary>Nagłówki widocznych kolumn danych</summary>
        private string[] Naglowki => Kolumny().Select(c => grid.Cols[c].Caption).ToArray();

        /// <summary>Teksty widocznych komórek każdego wiersza danych</summary>
        private string[][] Wiersze()
        {
            int[] kolumny = Kolumny();
            // Rows run from Rows.Fixed to the end. Math.Max keeps the count from going negative,
            // so a grid with only fixed rows gives an empty result. Hidden rows are left out, and
            // cells follow the same column order as Naglowki.
            return Enumerable.Range(grid.Rows.Fixed, Math.Max(grid.Rows.Count - grid.Rows.Fixed, 0)).Where(r => grid.Rows[r].Visible)
                .Select(r => kolumny.Select(c => Tekst(grid.GetData(r, c))).ToArray()).ToArray();
        }

        /// <summary>
        /// Column indexes in grid order, without fixed and hidden columns; Naglowki and Wiersze
        /// both use this, so headers and cells line up.
        /// </summary>
        private int[] Kolumny() => Enumerable.Range(grid.Cols.Fixed, Math.Max(grid.Cols.Count - grid.Cols.Fixed, 0)).Where(c => grid.Cols[c].Visible).ToArray();

        private static string Tekst(object o)
        {
            // Dates use the current culture's short format, and decimals get group separators and
            // two places: 1234.5 gives "1 234,50" under a Polish culture. Null and DBNull become
            // empty text.
            if (o is DateTime) return ((DateTime)o).ToShortDateString();
            if (o is decimal) return ((decimal)o).ToString("N2");
            return o == null || o == DBNull.Value ? "" : o.ToString();
        }

        /// <summary>Okno podglądu wydruku</summary>
        public void PokazPodgladWydruku(IWin32Window oknoRodzica)
        {
            // The snapshot is taken once, so later grid changes do not reach this preview or its
            // printout.
            string[] naglowki = Naglowki;
            string[][] wiersze = Wiersze();
            using (Form podglad = new Form { Name = "FrmPodgladWydrukuGrida", Text = "Podgląd wydruku - " + Tytul, Size = new Size(900, 600), StartPosition = FormStartPosition.CenterParent })
            {
                // AllowUserToAddRows false keeps the blank new-row line out of the preview.
                DataGridView siatka = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
                foreach (string n in naglowki)
                    siatka.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = n });
                foreach (string[] w in wiersze)
                    siatka.Rows.Add(w);
                Label naglowek = new Label
                {
                    Name = "lblNaglowek",
                    Dock = DockStyle.Top,
                    Height = 60,
                    Text = string.Join(Environment.NewLine, new[] { NazwaFirmy, Tytul, Podtytul }.Where(t => !string.IsNullOrEmpty(t)))
                };
                Button btnDrukuj = new Button { Name = "btnDrukuj", Text = "&Drukuj" };
                Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };
                FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                przyciski.Controls.AddRange(new Control[] { btnZamknij, btnDrukuj });
                podglad.Controls.Add(siatka);
                // The control added last docks first, so the buttons take the bottom, the header
                // the top, and the grid fills what is left.
                podglad.Controls.Add(naglowek);
                podglad.Controls.Add(przyciski);
                // Esc closes the preview through the Zamknij button.
                podglad.CancelButton = btnZamknij;
                // The print dialog is owned by the preview window, and printing uses the snapshot
                // taken above.
                btnDrukuj.Click += (s, e) => Drukuj(podglad, naglowki, wiersze);
                podglad.ShowDialog(oknoRodzica);
            }
        }

        private void Drukuj(IWin32Window okno, string[] naglowki, string[][] wiersze)
        {
            // Print runs synchronously, so the document and dialog are disposed only after all
            // pages are printed.
            using (PrintDocument dok = new PrintDocument { DocumentName = Tytul })
            using (PrintDialog dlg = new PrintDialog { Document = dok, UseEXDialog = true })
            {
                if (dlg.ShowDialog(okno) != DialogResult.OK)
                    return;
                // Index of the next row to print. The handler captures it and advances it across
                // pages, which lets each page continue where the last one stopped.
                int wiersz = 0;
                dok.PrintPage += (s, e) =>
                {
                    using (Font f = new Font("Arial", 8))
                    using (Font fb = new Font("Arial", 10, FontStyle.Bold))
                    {
                        float y = e.MarginBounds.Top;
                        // Columns share the printable width equally; Math.Max avoids dividing by
                        // zero when no column is visible.
                        float szer = e.MarginBounds.Width / (float)Math.Max(naglowki.Length, 1);
                        float h = f.GetHeight(e.Graphics);
                        // Company, title and subtitle appear only on the first page, while the
                        // column headers repeat on every page.
                        if (wiersz == 0)
                            foreach (string t in new[] { NazwaFirmy, Tytul, Podtytul }.Where(t => !string.IsNullOrEmpty(t)))
                            {
                                e.Graphics.DrawString(t, fb, Brushes.Black, e.MarginBounds.Left, y);
                                y += fb.GetHeight(e.Graphics) * 1.2f;
                            }
                        for (int k = 0; k < naglowki.Length; k++)
                            e.Graphics.DrawString(naglowki[k], fb, Brushes.Black, new RectangleF(e.MarginBounds.Left + k * szer, y, szer, h * 1.3f));
                        y += h * 1.5f;
                        // Rows are drawn while y is above the bottom margin; the loop stops with
                        // wiersz at the first row that did not fit.
                        for (; wiersz < wiersze.Length && y < e.MarginBounds.Bottom; wiersz++, y += h)
                            for (int k = 0; k < naglowki.Length; k++)
                                e.Graphics.DrawString(wiersze[wiersz][k], f, Brushes.Black, new RectangleF(e.MarginBounds.Left + k * szer, y, szer, h));
                        // Another page is requested while rows remain; with no rows, one page with
                        // just the headers is printed.
                        e.HasMorePages = wiersz < wiersze.Length;
                    }
                };
                dok.Print();
            }
        }
    }
}
