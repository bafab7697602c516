/*
 * Drop-down window for the contractor field. Load expects the field in Tag and uses it to size the
 * window, fill the grid from DajListe and select the row whose SyKth equals the field text. A
 * double-click or Enter sends the current row's SySlow and SyKth back through WybierzKth and
 * closes the window. Esc or leaving the window closes it without a choice.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Lista rozwijana pola wyboru kontrahenta (InfraKthCombo): kontrahenci słownika pola; wybór (dwuklik, Enter) ustawia
    /// kontrahenta w polu, Esc i opuszczenie listy ją zamykają
    /// </summary>
    public class InfraKthComboForm : Form
    {
        /// <summary>
        /// Read-only, whole-row, single selection: the current row is always exactly one contractor
        /// or none.
        /// </summary>
        readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };

        public InfraKthComboForm()
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            KeyPreview = true;
            Controls.Add(grid);
            // Header clicks have RowIndex -1 and are ignored.
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Wybierz(); };
            KeyDown += (s, e) =>
            {
                // KeyPreview routes these keys to the form before the grid sees them.
                if (e.KeyCode == Keys.Enter) { Wybierz(); e.Handled = true; }
                else if (e.KeyCode == Keys.Escape) { Close(); e.Handled = true; }
            };
            // Activating another window closes the list without a choice.
            Deactivate += (s, e) => Close();
            Load += (s, e) =>
            {
                // With no field in Tag the window stays empty.
                InfraKthCombo pole = Tag as InfraKthCombo;
                if (pole == null) return;
                // At least as wide as the field, wider when _DropDownWidth is larger; the height
                // is fixed at 300.
                Size = new Size(Math.Max(pole._DropDownWidth, pole.Width), 300);
                grid.DataSource = pole.DajListe();
                // The SySlow column is shown only when the field asks for it; the Contains check
                // covers lists without that column.
                if (grid.Columns.Contains("SySlow")) grid.Columns["SySlow"].Visible = pole._PokazKolumneSySlow;
                // Compares the trimmed field text with each row's SyKth and stops at the first
                // match; with no match, the grid keeps its default current cell.
                foreach (DataGridViewRow w in grid.Rows)
                    if (Convert.ToString(w.Cells["SyKth"].Value) == pole.Text.Trim()) { grid.CurrentCell = w.Cells["SyKth"]; break; }
            };
        }

        void Wybierz()
        {
            InfraKthCombo pole = Tag as InfraKthCombo;
            // With no field or no current row (for example an empty list), the window just closes
            // and the field is unchanged.
            DataRowView w = grid.CurrentRow?.DataBoundItem as DataRowView;
            if (pole != null && w != null) pole.WybierzKth(w["SySlow"].ToString(), w["SyKth"].ToString());
            Close();
        }
    }
}
