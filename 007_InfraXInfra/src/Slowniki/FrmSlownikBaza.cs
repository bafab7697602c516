/*
 * Provides a base list window that shows a derived form's table in a read-only grid and routes
 * Add, Modify and Delete to virtual methods, which act on the current row. Every action is wrapped
 * so an exception is shown in a message box, and the grid is then reloaded. In search mode the
 * Select button appears, and the object built from the chosen row is returned when the dialog
 * closes with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Standardy;

namespace Infra.XInfra
{
    /// <summary>
    /// Okno słownika: wiersze w siatce, przyciski Dodaj, Zmień, Usuń, Zamknij, a w trybie szukania Wybierz.
    /// Klasa pochodna podaje tabelę (Wczytaj) i wykonuje działania na wskazanym wierszu.
    /// </summary>
    public class FrmSlownikBaza : Form
    {
        internal readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };
        internal readonly FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        internal readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };
        internal readonly Button btnWybierz = new Button { Name = "btnWybierz", Text = "Wybierz", Visible = false };
        internal readonly Button btnUsun = new Button { Name = "btnUsun", Text = "Usuń" };
        internal readonly Button btnZmien = new Button { Name = "btnZmien", Text = "Zmień" };
        internal readonly Button btnDodaj = new Button { Name = "btnDodaj", Text = "Dodaj" };
        /// <summary>
        /// Set by Wybierz just before the dialog closes; SzukajObiektu returns it only when the
        /// result is OK.
        /// </summary>
        object wybrany;

        public FrmSlownikBaza() : this("") { }

        public FrmSlownikBaza(string tytul)
        {
            Text = tytul;
            ClientSize = new Size(640, 400);
            StartPosition = FormStartPosition.CenterParent;
            // With right-to-left flow, the first button added sits at the far right: Zamknij
            // outermost, Dodaj leftmost.
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnWybierz, btnUsun, btnZmien, btnDodaj });
            Controls.Add(grid);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            // The value returned by Dodaj is ignored here; the list is reloaded in any case.
            btnDodaj.Click += (s, e) => Wykonaj(() => Dodaj(), OknaDialogowe.DodawanieNiePowiodloSie);
            // The row is read when the button is clicked, and nothing happens when the grid has no
            // current row.
            btnZmien.Click += (s, e) => { DataRow r = Biezacy; if (r != null) Wykonaj(() => Zmien(r), OknaDialogowe.ModyfikacjaNiePowiodlaSie); };
            btnUsun.Click += (s, e) =>
            {
                DataRow r = Biezacy;
                // Delete runs only after the user confirms; the lambda returns null so the void
                // Usun fits Wykonaj's signature.
                if (r != null && OknaDialogowe.Usunac(this) == DialogResult.Yes)
                    Wykonaj(() => { Usun(r); return null; }, (o, ex) => OknaDialogowe.UsuniecieNiePowiodloSie(o, ex));
            };
            btnWybierz.Click += (s, e) => Wybierz();
            // Double-clicking the header row (RowIndex -1) is ignored. In search mode a
            // double-click picks the row; otherwise it behaves like Zmien, but only while that
            // button is visible.
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex < 0) return; if (btnWybierz.Visible) Wybierz(); else if (btnZmien.Visible) btnZmien.PerformClick(); };
            // Data is loaded on Load, so derived constructors and search setup can finish before
            // the first Wczytaj.
            Load += (s, e) => Odswiez();
        }

        /// <summary>Tabela pokazywana w siatce (wczytana na nowo)</summary>
        protected virtual DataTable Wczytaj() => null;
        /// <summary>Dodaje obiekt (zwykle oknem edycji); zwraca dodany albo null</summary>
        protected virtual object Dodaj() => null;
        /// <summary>Zmienia obiekt wiersza; zwraca zmieniony albo null</summary>
        protected virtual object Zmien(DataRow wiersz) => null;
        /// <summary>Usuwa obiekt wiersza</summary>
        protected virtual void Usun(DataRow wiersz) { }
        /// <summary>Obiekt wiersza zwracany w trybie szukania</summary>
        protected virtual object Obiekt(DataRow wiersz) => wiersz;

        /// <summary>Wiersz bieżący siatki albo null</summary>
        protected DataRow Biezacy => (grid.CurrentRow?.DataBoundItem as DataRowView)?.Row;

        /// <summary>Wczytuje dane na nowo</summary>
        public void Odswiez()
        {
            try
            {
                DataTable dt = Wczytaj();
                // A null table leaves the grid as it is. Rebinding happens only when Wczytaj
                // returns a different table object, so a table refilled in place stays bound.
                if (dt != null && grid.DataSource != dt) grid.DataSource = dt;
            }
            catch (Exception ex)
            {
                OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
            }
        }

        /// <summary>Dodatkowy przycisk okna</summary>
        protected Button DodajPrzycisk(string nazwa, string tekst, Action akcja)
        {
            Button b = new Button { Name = nazwa, Text = tekst, AutoSize = true };
            // Exceptions from the extra action are reported, but unlike the standard buttons it
            // does not trigger a reload.
            b.Click += (s, e) => { try { akcja(); } catch (Exception ex) { OknaDialogowe.ErrorSzablon(this, ex); } };
            przyciski.Controls.Add(b);
            return b;
        }

        /// <summary>
        /// Shared by the standard buttons: an exception goes to the given message callback, and
        /// Odswiez always runs afterwards, whether the action succeeded or failed.
        /// </summary>
        void Wykonaj(Func<object> akcja, Action<IWin32Window, Exception> blad)
        {
            try
            {
                akcja();
            }
            catch (Exception ex)
            {
                blad(this, ex);
            }
            Odswiez();
        }

        void Wybierz()
        {
            DataRow r = Biezacy;
            if (r == null) return;
            // Derived forms convert the row into their entity; the base returns the DataRow
            // itself.
            wybrany = Obiekt(r);
            DialogResult = DialogResult.OK;
        }

        /// <summary>Okno w trybie szukania: zwraca obiekt wybranego wiersza albo null</summary>
        protected object SzukajObiektu(IWin32Window oknoRodzica)
        {
            // Accept (Enter) picks the current row instead of closing, and the Select button shows
            // only during this call.
            btnWybierz.Visible = true;
            AcceptButton = btnWybierz;
            return ShowDialog(oknoRodzica) == DialogResult.OK ? wybrany : null;
        }
    }
}
