/*
 * Lists staff data verification errors for one person or for everyone, and lets the operator fix,
 * e-mail or print them. The grid reads the KPKUPiCKontrolaView table through a BindingSource, so
 * the selected row is taken from bs.Current rather than from the grid. Data is loaded when the
 * form opens and again after each fix, while e-mail and printing work on the rows already shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.KP.Alerty.Widok
{
    /// <summary>
    /// Raport błędów (weryfikacji danych kadrowych): zapisy osób, do których operator ma prawa; "Popraw" otwiera okno
    /// procedury wskazanego zapisu i sprawdza osobę od nowa, "E-mail" powiadamia osoby z zapisami tej procedury
    /// </summary>
    public class FrmKPKUPiCKontrola : Form
    {
        private CntrlKPKUPICKontrola cntrl;
        private int nrEwid;
        private Uprawnienia upr;
        private DSKPAlerty ds = new DSKPAlerty();
        private BindingSource bs = new BindingSource();
        private InfraFlexGrid grid = new InfraFlexGrid { Name = "grid", Dock = DockStyle.Fill, AllowEditing = false };
        private Button btnPopraw = new Button { Name = "btnPopraw", Text = "&Popraw" };
        private Button btnEmail = new Button { Name = "btnEmail", Text = "&E-mail" };
        private Button btnDrukuj = new Button { Name = "btnDrukuj", Text = "&Drukuj" };
        private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        /// <summary>nrEwid: zapisy tej osoby, 0 - wszystkich</summary>
        public FrmKPKUPiCKontrola(CntrlKPKUPICKontrola cntrl, int nrEwid, Uprawnienia upr)
        {
            this.cntrl = cntrl;
            this.nrEwid = nrEwid;
            this.upr = upr;
            Text = "Raport błędów - weryfikacja danych kadrowych";
            Size = new Size(1000, 520);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            dol.Controls.AddRange(new Control[] { btnZamknij, btnDrukuj, btnEmail, btnPopraw });
            Controls.Add(grid);
            Controls.Add(dol);
            CancelButton = btnZamknij;
            bs.DataSource = ds;
            bs.DataMember = ds.KPKUPiCKontrolaView.TableName;
            grid.DataSource = bs;
            // These columns must exist in the bound view; they stay in the data but are hidden
            // from the grid.
            foreach (string k in new[] { "TypUmowy", "PodstDodat", "Oper", "OperKadr", "OperPlac", "DataCzas" })
                grid.Cols[k].Visible = false;
            Load += (s, e) => Wczytaj();
            btnPopraw.Click += (s, e) =>
            {
                DSKPAlerty.KPKUPiCKontrolaViewRow r = Biezacy();
                if (r == null) return;
                cntrl.WykonajAkcjeDlaProcedury(r, this);
                // Reloads after the fix so the list reflects the current state of the data.
                Wczytaj();
            };
            btnEmail.Click += (s, e) =>
            {
                DSKPAlerty.KPKUPiCKontrolaViewRow r = Biezacy();
                // The whole data set is passed along with the selected row's procedure number.
                if (r != null) cntrl.WyslijEmail(ds, r.NrProcedury);
            };
            btnDrukuj.Click += (s, e) => cntrl.Drukuj(grid, bs, Text, this);
        }

        private DSKPAlerty.KPKUPiCKontrolaViewRow Biezacy()
        {
            // Returns null when the list is empty or no row is current, and the buttons then do
            // nothing.
            return bs.Current is DataRowView v ? (DSKPAlerty.KPKUPiCKontrolaViewRow)v.Row : null;
        }

        private void Wczytaj()
        {
            // The table is cleared first so that reloading replaces the rows instead of adding to
            // them.
            ds.KPKUPiCKontrolaView.Clear();
            cntrl.PobierzDaneView(ds, nrEwid);
        }
    }
}
