/*
 * Base window for rent dictionaries: a read-only grid over the table from Wczytaj, with add,
 * change and delete buttons that call overridable methods and refresh on success. Every action
 * runs through Wykonaj, so an exception shows the matching error dialog instead of escaping the
 * click handler. Odswiez reloads the table and puts the cursor back on the same primary key, or on
 * kluczPoOdswiezeniu when a subclass has set it, as after adding a row. Permissions are applied
 * once on load, and only when an Uprawnienia object was given.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Okno słownika czynszów: siatka wierszy z przyciskami Dopisz, Zmień, Usuń i Zamknij; w trybie wyboru
    /// (PokazOK) przycisk OK zamyka okno z wybranym wierszem. Okna słowników podają dane i czynności.
    /// </summary>
    public class FrmCZSlownik : Form
    {
        protected Uprawnienia upr;
        protected XOkresy okres;
        protected DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
        protected FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
        protected Button btnOK = new Button { Name = "btnOK", Text = "&OK", Visible = false };
        protected Button btnDopisz = new Button { Name = "btnDopisz", Text = "&Dopisz" };
        protected Button btnZmien = new Button { Name = "btnZmien", Text = "&Zmień" };
        protected Button btnUsun = new Button { Name = "btnUsun", Text = "&Usuń" };
        protected Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmCZSlownik() : this("", null, null) { }

        public FrmCZSlownik(string tytul, Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            Text = tytul;
            Size = new Size(800, 480);
            StartPosition = FormStartPosition.CenterParent;
            // With right-to-left flow the first control sits rightmost, so Zamknij ends up on the
            // right and OK on the left.
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnUsun, btnZmien, btnDopisz, btnOK });
            Controls.Add(grid);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            // OK closes the dialog only when a row is current.
            btnOK.Click += (s, e) => { if (Biezacy != null) DialogResult = DialogResult.OK; };
            btnDopisz.Click += (s, e) => Wykonaj(() => { if (Dopisz()) Odswiez(); }, OknaDialogowe.DodawanieNiePowiodloSie);
            btnZmien.Click += (s, e) =>
            {
                DataRow r = Biezacy;
                // The row is taken before the action, and the refresh runs only when Zmien reports
                // a change.
                if (r != null) Wykonaj(() => { if (Zmien(r)) Odswiez(); }, OknaDialogowe.ModyfikacjaNiePowiodlaSie);
            };
            btnUsun.Click += (s, e) =>
            {
                DataRow r = Biezacy;
                // Deletion asks for confirmation first. Usun returns nothing, so the grid is
                // reloaded after every deletion that does not throw.
                if (r != null && OknaDialogowe.Usunac(this) == DialogResult.Yes)
                    Wykonaj(() => { Usun(r); Odswiez(); }, (o, ex) => OknaDialogowe.UsuniecieNiePowiodloSie(o, ex));
            };
            // A double-click selects a row only in selection mode; otherwise it does nothing.
            grid.CellDoubleClick += (s, e) => { if (btnOK.Visible) btnOK.PerformClick(); };
            // Data is loaded on Load, after the subclass constructor has finished, so the
            // overrides see their fields already set.
            Load += (s, e) => { if (upr != null) UstawPrzyciski(); Odswiez(); };
        }

        /// <summary>Uprawnienia do zmian w słownikach czynszów: dopisanie, zmiana, usunięcie</summary>
        protected virtual void UstawPrzyciski()
        {
            btnDopisz.Enabled = upr.CzyUprawniony("CZYNSZE", "SLOWNIKI", "NOWY");
            btnZmien.Enabled = upr.CzyUprawniony("CZYNSZE", "SLOWNIKI", "ZMIANA");
            btnUsun.Enabled = upr.CzyUprawniony("CZYNSZE", "SLOWNIKI", "USUN");
        }

        /// <summary>Tabela wierszy słownika (wczytana na nowo)</summary>
        protected virtual DataTable Wczytaj() { return null; }
        /// <summary>Dopisanie wiersza; true, gdy dopisano</summary>
        protected virtual bool Dopisz() { return false; }
        /// <summary>Zmiana wiersza; true, gdy zmieniono</summary>
        protected virtual bool Zmien(DataRow r) { return false; }
        protected virtual void Usun(DataRow r) { }

        /// <summary>Wiersz danych bieżącego wiersza siatki; null, gdy siatka jest pusta</summary>
        protected DataRow Biezacy
        {
            get
            {
                // DataBoundItem is a DataRowView when the grid is bound to a DataTable or its
                // view; anything else gives null.
                DataRowView v = grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as DataRowView;
                return v == null ? null : v.Row;
            }
        }

        /// <summary>Tryb wyboru: widoczny przycisk OK</summary>
        protected void PokazOK()
        {
            btnOK.Visible = true;
            AcceptButton = btnOK;
        }

        /// <summary>Klucz wiersza, na którym ustawić siatkę po następnym odświeżeniu (np. dopisanego)</summary>
        protected object[] kluczPoOdswiezeniu;

        /// <summary>Wczytuje wiersze na nowo; siatka zostaje na tym samym wierszu albo na kluczPoOdswiezeniu</summary>
        protected void Odswiez()
        {
            DataRow r = Biezacy;
            // A key set in kluczPoOdswiezeniu wins; otherwise the key is taken from the current
            // row before reloading. For example, a two-column key with values K and A gives the
            // array {"K", "A"}.
            object[] klucz = kluczPoOdswiezeniu ?? (r == null ? null : Array.ConvertAll(r.Table.PrimaryKey, k => r[k]));
            // The key is cleared at once so that a key set for one refresh is not reused by a
            // later one.
            kluczPoOdswiezeniu = null;
            try
            {
                // A table without a primary key gives an empty key, which the length check below
                // skips, so the grid stays where binding put it.
                grid.DataSource = Wczytaj();
                foreach (DataGridViewRow w in grid.Rows)
                    if (klucz != null && klucz.Length > 0 && CzyKlucz(w.DataBoundItem as DataRowView, klucz))
                    {
                        grid.CurrentCell = w.Cells[0];
                        break;
                    }
            }
            catch (Exception ex)
            {
                OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
            }
        }

        static bool CzyKlucz(DataRowView v, object[] klucz)
        {
            // A grid row that is not a DataRowView gets an empty key and so matches no non-empty
            // key.
            DataColumn[] pk = v == null ? new DataColumn[0] : v.Row.Table.PrimaryKey;
            if (pk.Length != klucz.Length) return false;
            // Equals compares boxed values including their type, so each key part must have the
            // same .NET type as its column.
            for (int i = 0; i < pk.Length; i++)
                if (!Equals(v.Row[pk[i]], klucz[i])) return false;
            return true;
        }

        void Wykonaj(Action akcja, Action<IWin32Window, Exception> blad)
        {
            try
            {
                akcja();
            }
            catch (Exception ex)
            {
                // The error goes to the given dialog, with this window as its owner.
                blad(this, ex);
            }
        }
    }
}
