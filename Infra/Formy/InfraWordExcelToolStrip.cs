/*
 * Toolbar with Word, Excel and refresh buttons. A window that subscribes to WordClick or
 * ExcelClick takes over that button. Otherwise the button writes the visible columns of _Grid to a
 * file the user picks, saved as UTF-8: either a minimal RTF document with tab-separated cells, or
 * a CSV with semicolons in which every value is quoted. Refresh only raises RefreshClick.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Infra.Formy
{
    /// <summary>
    /// Pasek: odświeżenie listy i przekazanie zawartości siatki do Worda lub Excela (plik wybrany przez
    /// użytkownika: dokument RTF lub arkusz CSV), o ile okno nie obsługuje tych przycisków samo.
    /// </summary>
    public class InfraWordExcelToolStrip : ToolStrip
    {
        /// <summary>
        /// The argument order is reversed from the usual pattern: EventArgs first, sender second.
        /// </summary>
        public delegate void ToolStripButtonClick(EventArgs args, object sender);

        public event ToolStripButtonClick RefreshClick, WordClick, ExcelClick;

        private readonly ToolStripButton btnWord = new ToolStripButton("W") { Name = "btnWord", ToolTipText = "Do Worda" };
        private readonly ToolStripButton btnExcel = new ToolStripButton("X") { Name = "btnExcel", ToolTipText = "Do Excela" };
        private readonly ToolStripButton btnOdswiez = new ToolStripButton("O") { Name = "btnOdswiez", ToolTipText = "Odśwież" };

        public InfraWordExcelToolStrip()
        {
            Items.AddRange(new ToolStripItem[] { btnWord, btnExcel, btnOdswiez });
            btnOdswiez.Click += (s, e) => RefreshClick?.Invoke(e, this);
            // Any subscriber replaces the built-in export entirely.
            btnWord.Click += (s, e) => { if (WordClick != null) WordClick(e, this); else Eksport("Dokument RTF|*.rtf", true); };
            btnExcel.Click += (s, e) => { if (ExcelClick != null) ExcelClick(e, this); else Eksport("Arkusz CSV|*.csv", false); };
        }

        /// <summary>Siatka, której zawartość przekazują przyciski Word i Excel.</summary>
        public C1FlexGrid _Grid { get; set; }

        private void Eksport(string filtr, bool rtf)
        {
            // Without a grid, or when the dialog is cancelled, no file is written.
            if (_Grid == null) return;
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = filtr })
            {
                if (dlg.ShowDialog(FindForm()) != DialogResult.OK) return;
                StringBuilder sb = new StringBuilder();
                for (int r = 0; r < _Grid.Rows.Count; r++)
                {
                    for (int c = 0; c < _Grid.Cols.Count; c++)
                    {
                        if (!_Grid.Cols[c].Visible) continue;
                        // Fixed rows (headers) take the column captions; the other rows take
                        // GetDataDisplay, the text as the grid shows it.
                        string s = r < _Grid.Rows.Fixed ? _Grid.Cols[c].Caption : _Grid.GetDataDisplay(r, c);
                        // RTF escapes the backslash first and then the braces, so the backslashes
                        // added for braces are not doubled again; each cell ends with \tab. CSV
                        // doubles inner quotes and ends each cell with a semicolon: Ala "A"
                        // becomes "Ala ""A""";.
                        sb.Append(rtf ? (s ?? "").Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}") + "\\tab " : "\"" + (s ?? "").Replace("\"", "\"\"") + "\";");
                    }
                    // Each grid row ends with an RTF paragraph mark, or a CRLF line in CSV.
                    sb.Append(rtf ? "\\par\r\n" : "\r\n");
                }
                // The RTF body is wrapped in a {\rtf1\ansi ...} group, while the CSV is written as
                // built; an existing file is overwritten.
                File.WriteAllText(dlg.FileName, rtf ? "{\\rtf1\\ansi " + sb + "}" : sb.ToString(), Encoding.UTF8);
            }
        }
    }
}
