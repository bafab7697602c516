/*
 * Lets the user choose which register entries are linked to a record by moving rows between two
 * list boxes bound to DataViews. A derived form calls Pokaz with the full table and the table of
 * existing links. Przenies copies the selected available row into the links, and the < button
 * deletes the selected link. After every change Odswiez rewrites the RowFilter on the left view so
 * that linked rows disappear from it, and ZatwierdzWybrane commits the pending changes in the
 * links table.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.NFK
{
    /// <summary>
    /// Okno powiązań pozycji z rejestrem: pozycje dostępne po lewej, powiązane po prawej,
    /// przyciski przenoszące zaznaczoną pozycję; OK zapisuje powiązania
    /// </summary>
    public class FrmPowiazaniaNFK : Form
    {
        internal readonly ListBox lstDostepne = new ListBox { Name = "lstDostepne", Dock = DockStyle.Fill };
        internal readonly ListBox lstWybrane = new ListBox { Name = "lstWybrane", Dock = DockStyle.Fill };
        internal readonly Button btnDodaj = new Button { Name = "btnDodaj", Text = ">" };
        internal readonly Button btnUsun = new Button { Name = "btnUsun", Text = "<" };
        internal readonly Button btnOk = new Button { Name = "btnOk", Text = "OK" };
        internal readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// These fields are set only in Pokaz, yet the button handlers and Odswiez read them, so
        /// Pokaz must run before either button is used.
        /// </summary>
        DataTable dostepne, wybrane;
        string klucz;

        public FrmPowiazaniaNFK()
        {
            ClientSize = new Size(640, 400);
            StartPosition = FormStartPosition.CenterParent;
            TableLayoutPanel t = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3 };
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60));
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            FlowLayoutPanel srodek = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            srodek.Controls.AddRange(new Control[] { btnDodaj, btnUsun });
            t.Controls.Add(lstDostepne, 0, 0);
            t.Controls.Add(srodek, 1, 0);
            t.Controls.Add(lstWybrane, 2, 0);
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOk });
            Controls.Add(t);
            Controls.Add(przyciski);
            CancelButton = btnAnuluj;
            // The lambda reads the wybrane field when it is clicked, so it always targets the
            // table passed to the latest Pokaz call.
            btnDodaj.Click += (s, e) => Przenies(lstDostepne, wybrane);
            // Delete removes a row added in this session outright and marks an older row Deleted.
            // Either way the default DataView hides it, and Odswiez then lets the row show again
            // on the left.
            btnUsun.Click += (s, e) => { DataRowView v = lstWybrane.SelectedItem as DataRowView; if (v != null) v.Row.Delete(); Odswiez(); };
        }

        /// <summary>Pokazuje pozycje: wszystkie (bez już powiązanych) i powiązane; klucz - kolumna symbolu</summary>
        protected void Pokaz(DataTable wszystkie, DataTable powiazane, string klucz, string opis)
        {
            this.dostepne = wszystkie;
            this.wybrane = powiazane;
            this.klucz = klucz;
            foreach (ListBox l in new[] { lstDostepne, lstWybrane })
            {
                l.DisplayMember = opis;
                l.ValueMember = klucz;
            }
            lstDostepne.DataSource = new DataView(wszystkie);
            lstWybrane.DataSource = new DataView(powiazane);
            Odswiez();
        }

        void Przenies(ListBox z, DataTable dokad)
        {
            DataRowView v = z.SelectedItem as DataRowView;
            if (v == null) return;
            // ImportRow copies the row, with its values and row state, into the links table; the
            // source row is not removed and is hidden only by the filter.
            dokad.ImportRow(v.Row);
            Odswiez();
        }

        /// <summary>Lista dostępnych pomija pozycje już powiązane</summary>
        void Odswiez()
        {
            string bez = "";
            foreach (DataRow r in wybrane.Rows)
                if (r.RowState != DataRowState.Deleted)
                    bez += (bez.Length > 0 ? ", " : "") + "'" + r[klucz].ToString().Replace("'", "''") + "'";
            ((DataView)lstDostepne.DataSource).RowFilter = bez.Length > 0 ? klucz + " not in (" + bez + ")" : "";
        }

        /// <summary>Powiązane pozycje po zmianach (bez usuniętych)</summary>
        protected void ZatwierdzWybrane()
        {
            // AcceptChanges drops the rows marked Deleted and makes added rows Unchanged, so the
            // table then holds only the final set of links.
            wybrane.AcceptChanges();
        }
    }
}
