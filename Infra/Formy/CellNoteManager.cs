/*
 * Shows a tooltip over the cells of one column of a C1FlexGrid, with its text taken from another
 * column of the same row. Mouse events drive it: MouseMove sets the tooltip when the pointer
 * enters a new row of the target column, and MouseLeave, or moving off that column, clears it. The
 * wiersz field remembers the row whose note is on display, so moving inside the same cell does not
 * reset the tooltip. Dispose unhooks the events and detaches the manager from the grid.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Infra.Formy
{
    /// <summary>
    /// Notatki komórek siatki: tekst kolumny notatki pokazywany w dymku nad komórką kolumny opisywanej
    /// tego samego wiersza (np. opis obiektu nad jego nazwą).
    /// </summary>
    public class CellNoteManager : IDisposable
    {
        private C1FlexGrid grid;
        private readonly string kolumnaNotatki;
        private readonly string kolumnaKomorki;
        private readonly ToolTip dymek = new ToolTip();
        /// <summary>
        /// -1 means no note is on display.
        /// </summary>
        private int wiersz = -1;

        /// <summary>Czy pokazywać dymek także wtedy, gdy notatka jest pusta</summary>
        public bool PokazPusteNotatki { get; set; } = true;

        /// <summary>Czy notatki są pokazywane</summary>
        public bool Enabled { get; set; } = true;

        public CellNoteManager(C1FlexGrid grid, string kolumnaNotatki, string kolumnaKomorki)
        {
            this.grid = grid;
            this.kolumnaNotatki = kolumnaNotatki;
            this.kolumnaKomorki = kolumnaKomorki;
            grid.MouseMove += Grid_MouseMove;
            grid.MouseLeave += Grid_MouseLeave;
        }

        /// <summary>Tekst notatki wiersza (pusty, gdy siatka nie ma kolumny notatki)</summary>
        public string Notatka(int row)
        {
            // Fixed header rows, rows out of range, a missing note column and a disposed manager
            // all give an empty note.
            if (grid == null || row < grid.Rows.Fixed || row >= grid.Rows.Count || grid.Cols.IndexOf(kolumnaNotatki) < 0)
                return "";
            return Convert.ToString(grid[row, kolumnaNotatki]) ?? "";
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            int row = grid.MouseRow;
            // Compares column indexes; a missing target column gives -1, which never matches
            // because MouseCol must be at least 0.
            bool nadKomorka = Enabled && row >= grid.Rows.Fixed && grid.MouseCol >= 0 && grid.MouseCol == grid.Cols.IndexOf(kolumnaKomorki);
            if (!nadKomorka)
            {
                Grid_MouseLeave(sender, e);
                return;
            }
            // For the row already on display the tooltip is kept and not set again.
            if (row == wiersz)
                return;
            wiersz = row;
            string tekst = Notatka(row);
            if (tekst.Length > 0 || PokazPusteNotatki)
                dymek.SetToolTip(grid, tekst.Length > 0 ? tekst : " ");
            else
                dymek.SetToolTip(grid, null);
        }

        private void Grid_MouseLeave(object sender, EventArgs e)
        {
            // When no note is on display there is nothing to clear.
            if (wiersz < 0)
                return;
            wiersz = -1;
            dymek.SetToolTip(grid, null);
        }

        public void Dispose()
        {
            if (grid != null)
            {
                grid.MouseMove -= Grid_MouseMove;
                grid.MouseLeave -= Grid_MouseLeave;
                // With grid set to null, Notatka returns empty after disposal, and a second
                // Dispose skips the unhooking.
                grid = null;
            }
            dymek.Dispose();
        }
    }
}
