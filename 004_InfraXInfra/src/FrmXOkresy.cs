/*
 * Browses accounting periods in a grid bound to a typed dataset table and drives adding, changing
 * and deleting through CntrlXOkresy; Szukaj reuses the same form as a picker. Every change goes
 * through Odswiez, which reloads the whole table and moves the cursor to the period returned by
 * the controller. Biezacy re-reads the current row's period by its number each time. In picker
 * mode the Wybierz button and a double-click store the period in wybrany and close with OK, and
 * Szukaj returns it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik okresów obrachunkowych: przegląd, dodawanie, zmiana i usuwanie okresów,
    /// a w trybie szukania wybór okresu
    /// </summary>
    public class FrmXOkresy : Form
    {
        readonly Uprawnienia upr;
        readonly CntrlXOkresy cntrl;
        readonly XOkresy okres;
        readonly DSXOkresy ds = new DSXOkresy();
        XOkresy wybrany;

        internal readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        internal readonly Button btnDodaj = new Button { Name = "btnDodaj", Text = "Dodaj" };
        internal readonly Button btnZmien = new Button { Name = "btnZmien", Text = "Zmień" };
        internal readonly Button btnUsun = new Button { Name = "btnUsun", Text = "Usuń" };
        internal readonly Button btnWybierz = new Button { Name = "btnWybierz", Text = "Wybierz", Visible = false };
        internal readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmXOkresy(Uprawnienia upr, CntrlXOkresy cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Okresy obrachunkowe";
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnWybierz, btnUsun, btnZmien, btnDodaj });
            Controls.Add(grid);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            // The grid shows the dataset table directly, so refilling the table in Odswiez updates
            // the grid.
            grid.DataSource = ds.XOkresy;
            // The controller's result is the period to move to; a null result only reloads the
            // grid and leaves the cursor where it is.
            btnDodaj.Click += (s, e) => Odswiez(cntrl.Dodaj(this));
            btnZmien.Click += (s, e) => { if (Biezacy() != null) Odswiez(cntrl.Modyfikuj(Biezacy(), this)); };
            btnUsun.Click += (s, e) => Usun();
            btnWybierz.Click += (s, e) => Wybierz();
            // A double-click selects only in picker mode; while browsing it does nothing.
            grid.CellDoubleClick += (s, e) => { if (btnWybierz.Visible) Wybierz(); };
            Load += (s, e) => Odswiez(null);
        }

        /// <summary>Okres w bieżącym wierszu</summary>
        XOkresy Biezacy()
        {
            if (grid.CurrentRow == null) return null;
            // The row supplies only the number; the full period is fetched from the controller.
            return cntrl.DajXOkresy((int)grid.CurrentRow.Cells["OkresO"].Value);
        }

        /// <summary>Wczytuje okresy i ustawia się na wskazanym</summary>
        void Odswiez(XOkresy naOkresie)
        {
            cntrl.DajDane(ds);
            if (naOkresie == null) return;
            // Rows are scanned for a matching OkresO; with no match the current cell stays where
            // the reload left it.
            foreach (DataGridViewRow r in grid.Rows)
                if ((int)r.Cells["OkresO"].Value == naOkresie.okresO)
                    grid.CurrentCell = r.Cells["OkresO"];
        }

        void Usun()
        {
            XOkresy x = Biezacy();
            if (x == null) return;
            // Only the last period may be deleted; any other period is refused before confirmation
            // is asked.
            if (!cntrl.CzyOstatniOkres(x.dataDo))
            {
                OknaDialogowe.WarningSzablon("Usunąć można tylko ostatni okres obrachunkowy", "Usuwanie", this);
                return;
            }
            if (OknaDialogowe.Usunac(this) != DialogResult.Yes) return;
            try
            {
                cntrl.Usun(x);
            }
            catch (Exception ex)
            {
                OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
            }
            // Reloads even after a failed delete, so the grid shows what the database holds.
            Odswiez(null);
        }

        void Wybierz()
        {
            wybrany = Biezacy();
            if (wybrany == null) return;
            DialogResult = DialogResult.OK;
        }

        /// <summary>Pokazuje słownik w trybie szukania; zwraca wybrany okres albo null</summary>
        public XOkresy Szukaj(IWin32Window oknoRodzica)
        {
            btnWybierz.Visible = true;
            // Setting AcceptButton here means Enter picks the current period only in picker mode.
            AcceptButton = btnWybierz;
            return ShowDialog(oknoRodzica) == DialogResult.OK ? wybrany : null;
        }
    }
}
