/*
 * Provides a generic dialog for editing the rows of one table that belong to one person or
 * contract. The caller gives the table, the editable columns, the key columns and the fixed column
 * values. Wczytaj loads matching rows into an unbound grid and keeps each source DataRow in the
 * grid row's Tag. On save, PrzeniesWiersze copies grid contents back into the DataTable, and
 * Zapisz turns each row state into an insert, update or delete inside one transaction. Row states
 * drive the statements, so Wczytaj must have run before any save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Standardy;

namespace Infra.KP.Kadry
{
    /// <summary>
    /// Edycja zapisów tabeli kadrowej jednej osoby (lub jej umowy): wiersze można zmieniać, dopisywać i usuwać;
    /// Zapisz zapisuje zmiany w jednej transakcji (klucz zapisu - podane kolumny klucza)
    /// </summary>
    public class FrmEdycjaZapisowOsoby : Form
    {
        private DostepBd baza;
        private string tabela;
        private string[] kolumny;
        /// <summary>
        /// Identifies a row for update and delete. The original values of these columns go into the
        /// where clause, so editing a key column in the grid moves the row found under its old key.
        /// </summary>
        private string[] klucz;
        /// <summary>
        /// Maps column name to value. The map serves as the load filter, as the default values of
        /// new rows and as inserted values, but it is never part of the update's set list.
        /// </summary>
        private Dictionary<string, object> stale;
        /// <summary>
        /// After PrzeniesWiersze, the row states of this table record the user's edits;
        /// AcceptChanges clears them after a save.
        /// </summary>
        private DataTable dane;
        /// <summary>
        /// AllowUserToAddRows keeps a trailing placeholder row, which PrzeniesWiersze leaves out.
        /// </summary>
        private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = true, AllowUserToDeleteRows = true };
        private Button btnZapisz = new Button { Name = "btnZapisz", Text = "&Zapisz" };
        /// <summary>
        /// Closes the dialog without saving, so grid edits not yet saved are lost.
        /// </summary>
        private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        /// <summary>stale: kolumny wyznaczające osobę/umowę (filtr zapisów i wartości dopisywanych wierszy)</summary>
        public FrmEdycjaZapisowOsoby(DostepBd baza, string tytul, string tabela, string[] kolumny, string[] klucz, Dictionary<string, object> stale)
        {
            this.baza = baza;
            this.tabela = tabela;
            this.kolumny = kolumny;
            this.klucz = klucz;
            this.stale = stale;
            Text = tytul;
            Size = new Size(900, 450);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            dol.Controls.AddRange(new Control[] { btnZamknij, btnZapisz });
            Controls.Add(grid);
            Controls.Add(dol);
            CancelButton = btnZamknij;
            // Saving leaves the dialog open, so the user can keep editing and save again.
            btnZapisz.Click += (s, e) => Zapisz();
            Load += (s, e) => Wczytaj();
        }

        /// <summary>
        /// Flattens values into value, DbType, size triples for the database calls. Null becomes
        /// DBNull with DbType.Object. DateTime, int and decimal get their own types. Strings become
        /// AnsiString with their length but at least 1, and any other type, such as bool or short,
        /// becomes AnsiString with size 8. Example: 12 and "ab" give 12, Int32, 8, "ab",
        /// AnsiString, 2.
        /// </summary>
        private object[] Parametry(IEnumerable<object> wartosci) =>
            wartosci.SelectMany(w => new object[] { w ?? DBNull.Value, w == null || w == DBNull.Value ? DbType.Object : w is DateTime ? DbType.DateTime : w is int ? DbType.Int32 : w is decimal ? DbType.Decimal : DbType.AnsiString, w is string ? Math.Max(((string)w).Length, 1) : 8 }).ToArray();

        private string Warunek(IEnumerable<string> k, int od) => string.Join(" and ", k.Select((c, i) => c + "=@" + (od + i)));

        private void Wczytaj()
        {
            // Fixed columns are selected too, so inserts can read them from each row. Keys and
            // Values of the same dictionary enumerate in the same order, so @0..@n-1 match the
            // values passed.
            DataTable t = baza.PolDajDT_DA("select " + string.Join(", ", stale.Keys.Concat(kolumny)) + " from " + tabela + " where " + Warunek(stale.Keys, 0), Parametry(stale.Values));
            // nazwy kolumn jak w programie (baza może je zwracać małymi literami)
            foreach (string c in stale.Keys.Concat(kolumny))
                t.Columns[c].ColumnName = c;
            // Default values make every NewRow carry the fixed values, which is how inserts get
            // them, since the grid has no fixed columns.
            foreach (KeyValuePair<string, object> s in stale)
                t.Columns[s.Key].DefaultValue = s.Value;
            dane = t;
            // siatka bez wiązania z tabelą: wiersze przenosi do niej Zapisz (wiązana siatka Mono po pierwszej komórce
            // nowego wiersza dopisuje do źródła następny, pusty wiersz, a jej indeksy wierszy rozchodzą się z widokiem)
            foreach (string c in kolumny)
                grid.Columns.Add(t.Columns[c].DataType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn { Name = c, HeaderText = c }
                    : new DataGridViewTextBoxColumn { Name = c, HeaderText = c, ValueType = t.Columns[c].DataType });
            // Each grid row's Tag holds its source DataRow; a null Tag marks a row the user added.
            foreach (DataRow r in t.Rows)
                grid.Rows[grid.Rows.Add(kolumny.Select(c => r[c]).ToArray())].Tag = r;
        }

        /// <summary>Wiersze siatki do tabeli: nowe dopisane, zmienione wartości ustawione, wiersze usunięte z siatki usunięte</summary>
        private void PrzeniesWiersze()
        {
            List<DataGridViewRow> wiersze = grid.Rows.Cast<DataGridViewRow>().Where(w => !w.IsNewRow).ToList();
            // Rows whose grid row is gone are deleted. ToArray is needed because deleting an Added
            // row removes it from the collection during the loop, and already deleted rows are
            // skipped so a second save leaves them alone.
            foreach (DataRow r in dane.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && !wiersze.Any(w => w.Tag == r)).ToArray())
                r.Delete();
            foreach (DataGridViewRow w in wiersze)
            {
                // NewRow already holds the fixed column defaults.
                DataRow r = (DataRow)w.Tag ?? dane.NewRow();
                // Assigns a value only when it differs, so an untouched row stays Unchanged and
                // produces no update; empty cells become DBNull.
                foreach (string c in kolumny)
                    if (!Equals(r[c], w.Cells[c].Value ?? DBNull.Value))
                        r[c] = w.Cells[c].Value ?? DBNull.Value;
                if (w.Tag == null)
                    dane.Rows.Add(r);
                // Setting the Tag makes a second save treat this row as existing instead of adding
                // it again.
                w.Tag = r;
            }
        }

        private void Zapisz()
        {
            // Commits the cell being edited so its value reaches the grid before copying.
            grid.EndEdit();
            PrzeniesWiersze();
            // Commit and rollback below happen only when this call reports an opened transaction.
            bool otwarta = baza.OtworzTransakcje();
            try
            {
                // Deleted rows are still enumerated here, because they stay in the collection
                // until AcceptChanges.
                foreach (DataRow r in dane.Rows.Cast<DataRow>().ToArray())
                {
                    // Fixed columns come first, then the editable ones; insert parameters follow
                    // this order.
                    string[] wszystkie = stale.Keys.Concat(kolumny).ToArray();
                    // Inserts number every column @0 onward. Updates set the editable columns as
                    // @0..@k-1 and match the key from @k with original values; with twelve
                    // editable columns the key starts at @12. Deletes can read only the original
                    // key values of a deleted row.
                    if (r.RowState == DataRowState.Added)
                        baza.PolBezW("insert into " + tabela + " (" + string.Join(", ", wszystkie) + ") values (" + string.Join(", ", wszystkie.Select((c, i) => "@" + i)) + ")",
                            Parametry(wszystkie.Select(c => r[c])));
                    else if (r.RowState == DataRowState.Modified)
                        baza.PolBezW("update " + tabela + " set " + string.Join(", ", kolumny.Select((c, i) => c + "=@" + i)) + " where " + Warunek(klucz, kolumny.Length),
                            Parametry(kolumny.Select(c => r[c]).Concat(klucz.Select(c => r[c, DataRowVersion.Original]))));
                    else if (r.RowState == DataRowState.Deleted)
                        baza.PolBezW("delete from " + tabela + " where " + Warunek(klucz, 0), Parametry(klucz.Select(c => r[c, DataRowVersion.Original])));
                }
                if (otwarta) baza.ZamknijTransakcje(true);
                // Row states are reset only after every statement succeeded. On failure they
                // remain, so a retry issues the same statements.
                dane.AcceptChanges();
            }
            catch (Exception ex)
            {
                // Rolls back, shows the error and leaves the dialog open with the user's edits.
                if (otwarta) baza.ZamknijTransakcje(false);
                OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
            }
        }
    }
}
