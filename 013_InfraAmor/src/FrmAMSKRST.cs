/*
 * Lists the year's KŚT groups in a read-only grid bound to the AMSKRST table of its own DSAmor,
 * and Odswiez reloads that table after each change. Adding and changing are handed to the
 * controller, and the group it returns is the row Odswiez moves to. Deleting needs a Yes and then
 * reloads. After Szukaj, Wybierz, Enter or a double-click closes the form with OK and leaves the
 * chosen group in DaneWprowadzoneWybranyObiekt.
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
    /// Klasyfikacja Środków Trwałych roku: przegląd, dodawanie, zmiana i usuwanie grup KŚT, a w trybie szukania wybór grupy KŚT
    /// </summary>
    public class FrmAMSKRST : Form
    {
        readonly CntrlAMSKRST cntrl;
        /// <summary>
        /// The grid's data source; Odswiez refills it without rebinding.
        /// </summary>
        readonly DSAmor ds = new DSAmor();
        /// <summary>
        /// Stays null unless a row is picked, which is how a cancelled search shows up.
        /// </summary>
        AMSKRST wybrany;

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

        public FrmAMSKRST(CntrlAMSKRST cntrl, Uprawnienia upr, XOkresy okres, AMSKRST obiekt)
        {
            this.cntrl = cntrl;
            // The title takes the year once, at construction.
            Text = "Klasyfikacja Środków Trwałych - rok " + CntrlWyborRoku.Rok;
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // The right-to-left flow places Zamknij, added first, at the right edge.
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnWybierz, btnUsun, btnZmien, btnDodaj });
            Controls.Add(grid);
            // The panel, added last, is docked first, leaving the grid the area above it.
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            grid.DataSource = ds.AMSKRST;
            btnDodaj.Click += (s, e) => Odswiez(cntrl.Dopisz(this));
            // Requires a current row. Biezacy runs twice, so the controller gets its own copy of
            // the row.
            btnZmien.Click += (s, e) => { if (Biezacy() != null) Odswiez(cntrl.Modyfikuj(this, Biezacy())); };
            btnUsun.Click += (s, e) => Usun();
            btnWybierz.Click += (s, e) => Wybierz();
            // Double-click picks a row only after Szukaj.
            grid.CellDoubleClick += (s, e) => { if (btnWybierz.Visible) Wybierz(); };
            Load += (s, e) => Odswiez(obiekt);
        }

        /// <summary>Grupa KŚT wybrana w trybie szukania</summary>
        public AMSKRST DaneWprowadzoneWybranyObiekt => wybrany;

        /// <summary>Grupa KŚT w bieżącym wierszu</summary>
        AMSKRST Biezacy()
        {
            if (grid.CurrentRow == null) return null;
            // Items of a grid bound to a DataTable are DataRowViews. A new AMSKRST is built from
            // the underlying row.
            return new AMSKRST(((DataRowView)grid.CurrentRow.DataBoundItem).Row);
        }

        /// <summary>Wczytuje grupy KŚT i ustawia się na wskazanej</summary>
        void Odswiez(AMSKRST naObiekcie)
        {
            // The table is cleared first so only the new read remains. A failed read is reported
            // and leaves the grid empty.
            ds.AMSKRST.Clear();
            try
            {
                cntrl.GetData(ds);
            }
            catch (Exception ex)
            {
                OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
            }
            // A null object leaves the position alone.
            if (naObiekcie == null) return;
            // Each KRST cell is compared with krst by Equals on the boxed values. The last equal
            // row becomes current, and with no match the current row stays where it was.
            foreach (DataGridViewRow r in grid.Rows)
                if (Equals(r.Cells["KRST"].Value, naObiekcie.krst))
                    grid.CurrentCell = r.Cells["KRST"];
        }

        void Usun()
        {
            AMSKRST x = Biezacy();
            // Returns without a row or without confirmation.
            if (x == null || OknaDialogowe.Usunac(this) != DialogResult.Yes) return;
            try
            {
                // False means nothing was deleted. The reload below runs in every case.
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
            // Without a row nothing is chosen and the form stays open.
            if (wybrany == null) return;
            DialogResult = DialogResult.OK;
        }

        /// <summary>Tryb szukania: przycisk wyboru grupy KŚT</summary>
        public void Szukaj()
        {
            btnWybierz.Visible = true;
            // Enter now triggers the pick.
            AcceptButton = btnWybierz;
        }
    }
}
