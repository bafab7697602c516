/*
 * Modal window that lists persons of the default register. WywolanieInfraMenu refills the reused
 * DataSet, binds it to the grid and shows the dialog. Wybierz, run by the button or by a double
 * click, re-reads the full XKOP record by key and passes it to WybranoOsobe, which derived windows
 * override. Only in Pomoc mode does a choice also close the window with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Formy;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.XInfra.XKP
{
    /// <summary>
    /// Okno wyboru osób kartoteki XKOP ("XKP" - pracownicy): lista osób; Wybierz (lub dwuklik) wybiera osobę
    /// wskazaną na liście. W trybie pomocy wybór zamyka okno.
    /// </summary>
    public class OknoWyborOsobXKOP : Form, IObslugaWywolaniaInfraMenu
    {
        private readonly DataSet osoby = new DataSet();
        private readonly DataGridView gridOsoby = new DataGridView { Name = "gridOsoby", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
        private readonly Button btnWybierz = new Button { Name = "btnWybierz", Text = "&Wybierz" };
        private readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// In the default mode the window stays open after a choice; UstawTrybPracySlownika must be
        /// called before showing the window to change that.
        /// </summary>
        private TrybPracySlownikaEnum trybPracy = TrybPracySlownikaEnum.AdministrowaniePelne;

        public OknoWyborOsobXKOP()
        {
            Text = "Wybór osób";
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // With RightToLeft flow the first control, btnZamknij, ends up at the right edge.
            dol.Controls.AddRange(new Control[] { btnZamknij, btnWybierz });
            Controls.Add(gridOsoby);
            Controls.Add(dol);
            CancelButton = btnZamknij;
            btnWybierz.Click += (s, e) => Wybierz();
            // RowIndex is -1 for the header row, so double-clicking a column header selects
            // nothing.
            gridOsoby.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Wybierz(); };
        }

        public void UstawTrybPracySlownika(TrybPracySlownikaEnum tryb)
        {
            trybPracy = tryb;
        }

        /// <summary>Wczytuje osoby kartoteki i pokazuje okno</summary>
        public void WywolanieInfraMenu(IWin32Window oknoRodzica)
        {
            // Empties the rows kept from a previous opening before the same table is refilled.
            if (osoby.Tables.Contains("XKOP"))
                osoby.Tables["XKOP"].Clear();
            XKOP.DajWszystko(osoby, XKOP.DefaultSymbolXNagObEw);
            gridOsoby.DataSource = osoby.Tables["XKOP"];
            ShowDialog(oknoRodzica);
        }

        private void Wybierz()
        {
            DataRowView r = gridOsoby.CurrentRow?.DataBoundItem as DataRowView;
            if (r == null) return;
            // The grid holds only some columns, so the whole record is read again; if it no longer
            // exists, null is passed on.
            XKOP xkop = XKOP.DajObiekt(r["SySlow"].ToString().Trim(), Convert.ToInt32(r["NrEwid"]));
            WybranoOsobe(xkop);
            if (trybPracy == TrybPracySlownikaEnum.Pomoc)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>Osoba wybrana z listy (okna pochodne wczytują jej dane)</summary>
        protected virtual void WybranoOsobe(XKOP xkop)
        {
        }
    }
}
