/*
 * Shows a DataTable in a read-only grid under a bold title, and prints the same rows page by page
 * on the printer picked in the print dialog. The constructor fixes the column list once, and both
 * the grid and the printed pages use it. During printing the wiersz field holds the next row to
 * print: the PrintPage handler moves it forward across pages, and the print button resets it
 * before each run.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Infra.Mandaty
{
  /// <summary>
  /// Podgląd wydruku zestawienia: tytuł i wiersze tabeli; "Drukuj" drukuje je na wybranej drukarce.
  /// </summary>
  public class FrmPodgladWydruku : Form
  {
    private DataTable dane;
    private string tytul;
    private string[] kolumny;
    /// <summary>
    /// Index of the next row to print, kept from one PrintPage call to the next within a single
    /// print run.
    /// </summary>
    private int wiersz;
    private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
    private Button btnDrukuj = new Button { Name = "btnDrukuj", Text = "&Drukuj" };
    private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

    /// <summary>Podgląd tabeli (kolumny: wszystkie albo podane) pod tytułem.</summary>
    public FrmPodgladWydruku(string tytul, DataTable dane, params string[] kolumny)
    {
      this.tytul = tytul;
      this.dane = dane;
      // When no names are given, every column of the table is shown in table order.
      this.kolumny = kolumny.Length > 0 ? kolumny : dane.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
      Text = tytul;
      Size = new Size(900, 550);
      StartPosition = FormStartPosition.CenterParent;
      Label lblTytul = new Label { Name = "lblTytul", Text = tytul, Dock = DockStyle.Top, Height = 28, Font = new Font(Font.FontFamily, 11, FontStyle.Bold) };
      FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
      przyciski.Controls.AddRange(new Control[] { btnZamknij, btnDrukuj });
      Controls.Add(grid);
      Controls.Add(lblTytul);
      Controls.Add(przyciski);
      CancelButton = btnZamknij;
      // Turned off so the grid shows only the chosen columns, each bound by name.
      grid.AutoGenerateColumns = false;
      foreach (string k in this.kolumny)
        grid.Columns.Add(new DataGridViewTextBoxColumn { Name = k, HeaderText = k, DataPropertyName = k });
      grid.DataSource = dane;
      btnDrukuj.Click += btnDrukuj_Click;
    }

    private void btnDrukuj_Click(object sender, EventArgs e)
    {
      using (PrintDocument dok = new PrintDocument { DocumentName = tytul })
      using (PrintDialog dlg = new PrintDialog { Document = dok, UseEXDialog = true })
      {
        if (dlg.ShowDialog(this) != DialogResult.OK)
          return;
        // Starting again at zero lets a second print from the same window print every row.
        wiersz = 0;
        dok.PrintPage += Strona;
        dok.Print();
      }
    }

    private void Strona(object sender, PrintPageEventArgs e)
    {
      using (Font f = new Font("Arial", 8))
      using (Font fb = new Font("Arial", 10, FontStyle.Bold))
      {
        float y = e.MarginBounds.Top;
        // The columns share the printable width equally: 3 columns on a margin 600 units wide get
        // 200 each.
        float szer = e.MarginBounds.Width / (float)kolumny.Length;
        e.Graphics.DrawString(tytul, fb, Brushes.Black, e.MarginBounds.Left, y);
        // Every page repeats the title and the column headers above its rows.
        y += fb.GetHeight(e.Graphics) * 2;
        for (int k = 0; k < kolumny.Length; k++)
          e.Graphics.DrawString(kolumny[k], f, Brushes.Black, new RectangleF(e.MarginBounds.Left + k * szer, y, szer, f.GetHeight(e.Graphics)));
        y += f.GetHeight(e.Graphics) * 1.5f;
        // Stops at the bottom margin or after the last row, and wiersz keeps its value so the next
        // page carries on from there.
        for (; wiersz < dane.Rows.Count && y < e.MarginBounds.Bottom; wiersz++, y += f.GetHeight(e.Graphics))
          for (int k = 0; k < kolumny.Length; k++)
            e.Graphics.DrawString(Tekst(dane.Rows[wiersz][kolumny[k]]), f, Brushes.Black, new RectangleF(e.MarginBounds.Left + k * szer, y, szer, f.GetHeight(e.Graphics)));
        // Another page is requested only while rows remain.
        e.HasMorePages = wiersz < dane.Rows.Count;
      }
    }

    private static string Tekst(object o)
    {
      if (o is DateTime) return ((DateTime)o).ToShortDateString();
      if (o is decimal) return ((decimal)o).ToString("N2");
      // Dates print in the short date format and decimals with two decimal places and group
      // separators, both in the current culture; null and DBNull print as empty text.
      return o == null || o == DBNull.Value ? "" : o.ToString();
    }
  }
}
