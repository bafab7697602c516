/*
 * Window that lists the leave requests waiting for a decision and records the decision for the
 * selected row. On load and after every decision, Wczytaj refills the DataSet through
 * KPAbsenc.DajWnioskiDoAkceptacji and rebinds the grid. Decyzja reloads the absence by its keys
 * and writes the decision with the time and operator login, annulling it on rejection. It saves
 * with Modyfikuj, and only after that passes the decision on through CntrlEInfra for absences that
 * came from the e-service.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.KP.Dziedzinowa;
using Infra.KP.Import.EInfra.Logika;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.KP.Import.EInfra.Widok
{
    /// <summary>
    /// Wnioski urlopowe pobrane z e-usługi, czekające na decyzję: akceptacja albo odrzucenie wskazanego wniosku
    /// (odrzucony wniosek anuluje absencję); decyzja idzie też do e-usługi, która powiadamia pracownika.
    /// </summary>
    public class FrmAkceptacjaWnioskowUrlop : Form
    {
        private Uprawnienia upr;
        private XOkresy okres;
        private DataSet ds = new DataSet();
        private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
        private Button btnAkceptuj = new Button { Name = "btnAkceptuj", Text = "&Akceptuj", Width = 100 };
        private Button btnOdrzuc = new Button { Name = "btnOdrzuc", Text = "&Odrzuć", Width = 100 };
        private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Width = 100, DialogResult = DialogResult.Cancel };

        public FrmAkceptacjaWnioskowUrlop(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            Text = "Akceptacja wniosków urlopowych z e-usługi";
            Size = new Size(900, 500);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow, the first button added, Zamknij, ends up at the right edge.
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnOdrzuc, btnAkceptuj });
            Controls.Add(grid);
            // The grid is added before the button panel, so the panel docks to the bottom first
            // and the filled grid takes the remaining space.
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            btnAkceptuj.Click += (s, e) => Decyzja('T');
            btnOdrzuc.Click += (s, e) => Decyzja('N');
            Load += (s, e) => Wczytaj();
        }

        private void Wczytaj()
        {
            ds.Clear();
            KPAbsenc.DajWnioskiDoAkceptacji(ds);
            grid.DataSource = ds.Tables["KPAbsenc"];
            // Both decision buttons are disabled when the list is empty.
            btnAkceptuj.Enabled = btnOdrzuc.Enabled = ds.Tables["KPAbsenc"].Rows.Count > 0;
        }

        private void Decyzja(char decyzja)
        {
            // Nothing happens unless there is a current row bound to a DataRowView.
            if (grid.CurrentRow == null || !(grid.CurrentRow.DataBoundItem is DataRowView))
                return;
            DataRow r = ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
            // The row's TypUmowy, NrEwid and NrAbsencji identify the absence. If it is gone, a
            // warning is shown and the list is reloaded.
            KPAbsenc absencja = KPAbsenc.DajObiekt(r["TypUmowy"].ToString()[0], Convert.ToInt32(r["NrEwid"]), Convert.ToInt32(r["NrAbsencji"]));
            if (absencja == null)
            {
                OknaDialogowe.WarningSzablon("Wniosku nie ma już w bazie");
                Wczytaj();
                return;
            }
            absencja.wniosekAkceptacja = decyzja;
            absencja.wniosekDataAkcept = DateTime.Now;
            absencja.wniosekOperAkcept = upr.Login;
            // A rejection also annuls the absence with today's date.
            if (decyzja == 'N')
            {
                absencja.anulowanie = true;
                absencja.dataAnul = DateTime.Today;
            }
            try
            {
                // A failed save shows the error and returns before the e-service is told anything.
                absencja.Modyfikuj();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                return;
            }
            // Only absences stored from the e-service, with symbol EU, are reported. A send
            // failure only warns, and the saved decision stays.
            if (absencja.syDokumentu == CntrlEInfra.SymbolDokumentu)
            {
                try
                {
                    new CntrlEInfra(upr).PrzekazDecyzje(absencja.nrDokumentu, decyzja);
                }
                catch (Exception ex)
                {
                    OknaDialogowe.WarningSzablon("Decyzji nie przekazano do e-usługi: " + ex.Message);
                }
            }
            // The list is reloaded after every saved decision, even when sending to the e-service
            // failed.
            Wczytaj();
        }
    }
}
