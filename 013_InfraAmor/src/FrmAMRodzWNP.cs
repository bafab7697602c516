/*
 * Shows the year's WNP kinds in a read-only grid bound to the AMRodzWNP table of its own DSAmor,
 * and Odswiez reloads that table after every change. Adding and changing go through the
 * controller, and the kind it returns tells Odswiez which row to make current. Deleting asks for
 * confirmation and then reloads. After Szukaj the form also works as a picker: Wybierz, Enter or a
 * double-click closes it with OK and leaves the chosen kind in DaneWprowadzoneWybranyObiekt.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using Infra.Amor.WyborRoku;

namespace Infra.Amor
{
    /// <summary>
    /// Słownik rodzajów WNP roku: przegląd, dodawanie, zmiana i usuwanie rodzajów, a w trybie szukania wybór rodzaju
    /// </summary>
    public class FrmAMRodzWNP : Form
    {
        readonly CntrlAMRodzWNP cntrl;
        /// <summary>
        /// The grid stays bound to this table, and Odswiez refills it in place.
        /// </summary>
        readonly DSAmor ds = new DSAmor();
        /// <summary>
        /// Null until a row is picked, so a form closed any other way reports no choice.
        /// </summary>
        AMRodzWNP wybrany;

        internal readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        internal readonly Button btnDodaj = new Button { Name = "btnDodaj", Text = "Dodaj" };
        internal readonly Button btnZmien = new Button { Name = "btnZmien", Text = "Zmień" };
        internal readonly Button btnUsun = new Button { Name = "btnUsun", Text = "Usuń" };
        internal readonly Button btnWybierz = new Button { Name = "btnWybierz", Text = "Wybierz", Visible = false };
        /// <summary>
        /// Closes a modally shown form with Cancel.
        /// </summary>
        internal readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmAMRodzWNP(CntrlAMRodzWNP cntrl, Uprawnienia upr, XOkresy okres, AMRodzWNP obiekt)
        {
            this.cntrl = cntrl;
            // The year is read once, when the form is built.
            Text = "Słownik rodzajów WNP - rok " + CntrlWyborRoku.Rok;
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // The right-to-left flow puts the first control, Zamknij, at the right edge.
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnWybierz, btnUsun, btnZmien, btnDodaj });
            Controls.Add(grid);
            // The panel, added last, is docked first, so the grid fills the space above it.
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            grid.DataSource = ds.AMRodzWNP;
            btnDodaj.Click += (s, e) => Odswiez(cntrl.Dopisz(this));
            // Nothing happens without a current row. The row is read twice, giving two separate
            // objects.
            btnZmien.Click += (s, e) => { if (Biezacy() != null) Odswiez(cntrl.Modyfikuj(this, Biezacy())); };
            btnUsun.Click += (s, e) => Usun();
            btnWybierz.Click += (s, e) => Wybierz();
            // Double-click picks a row only in search mode.
            grid.CellDoubleClick += (s, e) => { if (btnWybierz.Visible) Wybierz(); };
            Load += (s, e) => Odswiez(obiekt);
        }

        /// <summary>Rodzaj wybrany w trybie szukania</summary>
        public AMRodzWNP DaneWprowadzoneWybranyObiekt => wybrany;

        /// <summary>Rodzaj w bieżącym wierszu</summary>
        AMRodzWNP Biezacy()
        {
            if (grid.CurrentRow == null) return null;
            // Binding to a DataTable makes each item a DataRowView. The result is a fresh object
            // built from that row.
            return new AMRodzWNP(((DataRowView)grid.CurrentRow.DataBoundItem).Row);
        }

        /// <summary>Wczytuje rodzaje i ustawia się na wskazanym</summary>
        void Odswiez(AMRodzWNP naObiekcie)
        {
            // Emptying the table first keeps only freshly read rows. If the read fails, the
            // message is shown and the grid stays empty.
            ds.AMRodzWNP.Clear();
            try
            {
                cntrl.GetData(ds);
            }
            catch (Exception ex)
            {
                OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
            }
            // A null object skips positioning.
            if (naObiekcie == null) return;
            // Cell values are compared with the symbol by Equals. The last equal row becomes
            // current, and with no match the current row stays where it was.
            foreach (DataGridViewRow r in grid.Rows)
                if (Equals(r.Cells["RodzWNP"].Value, naObiekcie.rodzWNP))
                    grid.CurrentCell = r.Cells["RodzWNP"];
        }

        void Usun()
        {
            AMRodzWNP x = Biezacy();
            // Stops when there is no row or the user does not answer Yes.
            if (x == null || OknaDialogowe.Usunac(this) != DialogResult.Yes) return;
            try
            {
                // False means no row was deleted. In every case the grid is reloaded below.
                if (!cntrl.Usun(x)) OknaDialogowe.UsuniecieNiePowiodloSie(this);
            }
            catch (Exception ex)
            {
                OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
            }
            Odswiez(null);
        }

        void Wybierz()
        {
            wybrany = Biezacy();
            // With no row the form stays open and wybrany stays null.
            if (wybrany == null) return;
            DialogResult = DialogResult.OK;
        }

        /// <summary>Tryb szukania: przycisk wyboru rodzaju</summary>
        public void Szukaj()
        {
            btnWybierz.Visible = true;
            // Enter now picks the current row.
            AcceptButton = btnWybierz;
        }
    }
}
