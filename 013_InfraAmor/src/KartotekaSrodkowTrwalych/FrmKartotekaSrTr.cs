/*
 * Lists the środki of one month, chosen with the year and month spinners, and below them the parts
 * of the selected row. Each reload clears the main table and fills it through
 * AMNKaSTra.DajWszystko, limited to DaneWprowadzoneKRST when that is set. It then selects a given
 * środek and loads that środek's parts. The wczytywanie flag stops selection changes during the
 * fill from loading parts for every row that passes. Adding and changing open FrmKartotekaSrTrDM
 * for the month shown. Deleting stamps the operator and the time first. When PrzyciskOKWidoczny is
 * set, OK or a double click returns the current środek in DaneWprowadzone.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.Amor.KartotekaSrodkowTrwalych
{
    /// <summary>
    /// Kartoteka środków trwałych w miesiącu: przegląd środków z ich częściami składowymi, dodawanie, zmiana
    /// i usuwanie środków, a z przyciskiem OK wybór środka
    /// </summary>
    public class FrmKartotekaSrTr : Form
    {
        readonly CntrlKartotekaSrTr cntrl;
        readonly Uprawnienia upr;
        readonly DSAmor ds = new DSAmor();
        /// <summary>Trwa wczytywanie środków: zmiany wiersza w tym czasie nie wczytują części</summary>
        bool wczytywanie;

        /// <summary>
        /// Only years 1900–2999 and months 1–12 can be shown; assigning a value outside these
        /// ranges in Load would throw ArgumentOutOfRangeException.
        /// </summary>
        internal readonly NumericUpDown nudRok = new NumericUpDown { Name = "nudRok", Minimum = 1900, Maximum = 2999, Width = 60 };
        internal readonly NumericUpDown nudMies = new NumericUpDown { Name = "nudMies", Minimum = 1, Maximum = 12, Width = 45 };
        internal readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        internal readonly DataGridView gridCzSkl = new DataGridView
        {
            Name = "gridCzSkl", Dock = DockStyle.Bottom, Height = 120, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        internal readonly Button btnDodaj = new Button { Name = "btnDodaj", Text = "Dodaj" };
        internal readonly Button btnZmien = new Button { Name = "btnZmien", Text = "Zmień" };
        internal readonly Button btnUsun = new Button { Name = "btnUsun", Text = "Usuń" };
        internal readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", Visible = false };
        internal readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmKartotekaSrTr(CntrlKartotekaSrTr cntrl, Uprawnienia upr, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.upr = upr;
            Text = "Kartoteka środków trwałych";
            ClientSize = new Size(640, 440);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel miesiac = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            miesiac.Controls.AddRange(new Control[] { new Label { Text = "Rok:", AutoSize = true }, nudRok, new Label { Text = "Miesiąc:", AutoSize = true }, nudMies });
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnOK, btnUsun, btnZmien, btnDodaj });
            // WinForms docks later-added controls first. The buttons therefore take the very
            // bottom, the parts grid sits above them, the spinners take the top, and the list
            // fills the rest.
            Controls.Add(grid);
            Controls.Add(gridCzSkl);
            Controls.Add(miesiac);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            grid.DataSource = ds.AMNKaSTra;
            gridCzSkl.DataSource = ds.AMCzSkl;
            // Null makes the dialog start empty, in adding mode.
            btnDodaj.Click += (s, e) => Edytuj(null);
            btnZmien.Click += (s, e) => { if (Biezacy() != null) Edytuj(Biezacy()); };
            btnUsun.Click += (s, e) => Usun();
            btnOK.Click += (s, e) => Wybierz();
            grid.CellDoubleClick += (s, e) => { if (btnOK.Visible) Wybierz(); };
            grid.SelectionChanged += (s, e) => { if (!wczytywanie) PokazCzesci(); };
            Load += (s, e) =>
            {
                // The starting month is whatever the controller returns for today's year and
                // month, so it can differ from the current month.
                RokMiesiac rm = cntrl.WyznaczRokMiesiacDlaKaSTra(new RokMiesiac(DateTime.Today.Year, DateTime.Today.Month));
                nudRok.Value = rm.Rok;
                nudMies.Value = rm.Miesiac;
                // Selects the środek the caller placed in DaneWprowadzone before showing the form.
                Odswiez(DaneWprowadzone);
                // The handlers are attached only after the first load, so setting the spinners
                // above causes no extra reloads. From then on, each change reloads with no row to
                // select.
                nudRok.ValueChanged += (s1, e1) => Odswiez(null);
                nudMies.ValueChanged += (s1, e1) => Odswiez(null);
            };
        }

        /// <summary>Czy widać przycisk OK wybierający środek</summary>
        public bool PrzyciskOKWidoczny
        {
            get { return btnOK.Visible; }
            // OK is the Enter button only while it is visible; hiding it clears AcceptButton.
            set { btnOK.Visible = value; AcceptButton = value ? btnOK : null; }
        }

        /// <summary>Grupa KŚT, do której kartoteka ogranicza środki (null: wszystkie)</summary>
        public int? DaneWprowadzoneKRST { get; set; }

        /// <summary>Środek wskazany przy otwarciu, a po OK wybrany</summary>
        public AMNKaSTra DaneWprowadzone { get; set; }

        /// <summary>
        /// Read from the spinners on every use, so queries and dialogs always use the month
        /// currently shown.
        /// </summary>
        RokMiesiac Miesiac => new RokMiesiac((int)nudRok.Value, (int)nudMies.Value);

        /// <summary>Środek w bieżącym wierszu</summary>
        AMNKaSTra Biezacy()
        {
            if (grid.CurrentRow == null) return null;
            return new AMNKaSTra(((DataRowView)grid.CurrentRow.DataBoundItem).Row);
        }

        /// <summary>Wczytuje środki miesiąca i ustawia się na wskazanym</summary>
        void Odswiez(AMNKaSTra naObiekcie)
        {
            wczytywanie = true;
            ds.AMNKaSTra.Clear();
            try
            {
                AMNKaSTra.DajWszystko(Miesiac, DaneWprowadzoneKRST, ds);
            }
            catch (Exception ex)
            {
                OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
            }
            // Cleared before selecting, so moving to the given row loads its parts in the usual
            // way. The PokazCzesci call below covers the case where the selection did not move.
            wczytywanie = false;
            if (naObiekcie != null)
                foreach (DataGridViewRow r in grid.Rows)
                    if (Equals(r.Cells["KRST"].Value, naObiekcie.krst) && Equals(r.Cells["NrInw"].Value, naObiekcie.nrInw))
                        grid.CurrentCell = r.Cells["NrInw"];
            PokazCzesci();
        }

        /// <summary>Części składowe bieżącego środka</summary>
        void PokazCzesci()
        {
            // Emptied first, so a missing current row or a failed query never leaves parts of the
            // previous środek on screen.
            ds.AMCzSkl.Clear();
            AMNKaSTra x = Biezacy();
            if (x == null) return;
            try
            {
                // Parts are looked up by the środek's year, krst and nrInw; the month is not used.
                cntrl.GetDataCzSkl(ds, x.rok, x.krst, x.nrInw);
            }
            catch (Exception ex)
            {
                OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
            }
        }

        void Edytuj(AMNKaSTra obiekt)
        {
            // The dialog is disposed after it closes. The list reloads only on OK, and then
            // selects the saved środek.
            using (FrmKartotekaSrTrDM dialog = new FrmKartotekaSrTrDM(upr, Miesiac, obiekt))
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Odswiez(dialog.DaneWprowadzoneObiekt);
        }

        void Usun()
        {
            AMNKaSTra x = Biezacy();
            if (x == null || OknaDialogowe.Usunac(this) != DialogResult.Yes) return;
            // Operator and time are set on the object just before Usun, which passes them to
            // AMUsuniete with the delete.
            x.oper = upr.Login;
            x.dataCzas = DateTime.Now;
            try
            {
                if (!x.Usun()) OknaDialogowe.UsuniecieNiePowiodloSie(this);
            }
            catch (Exception ex)
            {
                OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
            }
            // Reloads whatever the outcome, with no row to select.
            Odswiez(null);
        }

        void Wybierz()
        {
            // Without a current row the form stays open and DaneWprowadzone keeps its previous
            // value.
            if (Biezacy() == null) return;
            DaneWprowadzone = Biezacy();
            DialogResult = DialogResult.OK;
        }
    }
}
