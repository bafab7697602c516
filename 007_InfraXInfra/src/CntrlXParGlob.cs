/*
 * Shows a window listing one group of global parameters for a period and lets their values be
 * edited. A module subclasses CntrlXParGlob and supplies GetData, which fills the XParGlob table,
 * and Zapis, which stores it. The window calls GetData when it loads and again after each save. It
 * calls Zapis only from its Zapisz button, which is hidden in read-only mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>
    /// Kontroler parametrów globalnych modułu (grupa parametrów okresu): okno z wykazem parametrów,
    /// w którym zmienia się ich wartości; moduł podaje, skąd parametry czyta (GetData) i jak je zapisuje (Zapis)
    /// </summary>
    public abstract class CntrlXParGlob
    {
        protected Uprawnienia upr;
        protected string syGrupy;
        protected XOkresy okres;

        protected CntrlXParGlob(Uprawnienia upr, string syGrupy, XOkresy okres)
        {
            this.upr = upr;
            this.syGrupy = syGrupy;
            this.okres = okres;
        }

        /// <summary>Wczytuje parametry do tabeli XParGlob zbioru</summary>
        public abstract void GetData(DSXParGlob ds);

        /// <summary>Zapisuje zmienione parametry z tabeli XParGlob zbioru</summary>
        public abstract void Zapis(DSXParGlob ds);

        public virtual void PokazSlownik()
        {
            // The default call opens a modal, editable window with no parent.
            PokazSlownik(true, null, false);
        }

        /// <summary>Okno parametrów; tylkoOdczyt: bez zmiany wartości i zapisu</summary>
        public void PokazSlownik(bool modal, IWin32Window oknoRodzica, bool tylkoOdczyt)
        {
            FrmXParGlob f = new FrmXParGlob(this, okres, tylkoOdczyt);
            if (modal)
            {
                // A modal form is disposed here once it closes; a modeless form is only shown and
                // left open.
                using (f) f.ShowDialog(oknoRodzica);
            }
            else f.Show(oknoRodzica);
        }
    }

    /// <summary>Wykaz parametrów grupy: wartość (TekstParam) zmienia się w siatce, Zapisz zapisuje zmienione</summary>
    public class FrmXParGlob : Form
    {
        readonly CntrlXParGlob cntrl;
        readonly DSXParGlob ds = new DSXParGlob();
        internal readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, AutoGenerateColumns = false
        };
        internal readonly Button btnZapisz = new Button { Name = "btnZapisz", Text = "Zapisz" };
        internal readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmXParGlob(CntrlXParGlob cntrl, XOkresy okres, bool tylkoOdczyt)
        {
            this.cntrl = cntrl;
            Text = "Parametry";
            ClientSize = new Size(720, 420);
            StartPosition = FormStartPosition.CenterParent;
            grid.Columns.Add(Kolumna("NaGrupy", "Grupa", true));
            grid.Columns.Add(Kolumna("SyParam", "Symbol", true));
            grid.Columns.Add(Kolumna("NaParam", "Parametr", true));
            // Only the value column can become editable, and only when the window is not
            // read-only; the other three columns are always read-only.
            grid.Columns.Add(Kolumna("TekstParam", "Wartość", tylkoOdczyt));
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow the first control, Zamknij, sits at the right edge and
            // Zapisz to its left.
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnZapisz });
            btnZapisz.Visible = !tylkoOdczyt;
            Controls.Add(grid);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            btnZapisz.Click += (s, e) => Zapisz();
            CntrlXOkresy.ExtendForm(this, okres, false);
            Load += (s, e) => Wczytaj();
        }

        static DataGridViewTextBoxColumn Kolumna(string nazwa, string naglowek, bool tylkoOdczyt)
        {
            return new DataGridViewTextBoxColumn { Name = nazwa, DataPropertyName = nazwa, HeaderText = naglowek, ReadOnly = tylkoOdczyt };
        }

        void Wczytaj()
        {
            // The grid is unbound while GetData refills the table and bound again once the rows
            // are in place.
            grid.DataSource = null;
            cntrl.GetData(ds);
            // AcceptChanges marks every loaded row as unchanged. After editing, only the rows the
            // user altered are in Modified state when Zapis receives the set.
            ds.AcceptChanges();
            grid.DataSource = ds.XParGlob;
        }

        void Zapisz()
        {
            // Ending both the cell edit and the binding edit pushes a value still being typed into
            // its DataRow. Without this, the last change would not reach Zapis.
            grid.EndEdit();
            BindingContext[ds.XParGlob].EndCurrentEdit();
            cntrl.Zapis(ds);
            // Reloading after Zapis shows the stored values and resets the row states for the next
            // round of edits.
            Wczytaj();
        }
    }
}
