/*
 * Shows contracts with their cost account and cost position assignment on a chosen day, and writes
 * edited rows back as assignments starting that day. Load and the refresh button both call
 * Wczytaj, which refills the shared data set through the controller and accepts changes. Zapisz
 * then walks only the rows edited since that load. In WYDRUK mode the grid is read-only, and a
 * print button that previews the bound rows replaces the save button.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.KP.Dziedzinowa;
using Infra.Standardy;
using Wydruki.Generic;

namespace Infra.KP.Kadry.KPZATR_Stkosz
{
    /// <summary>
    /// Przydział umów do konta i stanowiska kosztów na dzień: umowy (tylko bez przydziału w trybie BRAK) z przydziałem
    /// obowiązującym w tym dniu. Zmienione koszty zapisują się jako przydział od tego dnia; w trybie WYDRUK zestawienie
    /// tylko się ogląda i drukuje.
    /// </summary>
    public class FrmKPZATR_StKosz : Form
    {
        public enum Tryb { BRAK, PODGLAD, WYDRUK }

        /// <summary>
        /// These are the only grid columns the user may edit; the constructor locks every other
        /// column.
        /// </summary>
        private static readonly string[] KolumnyKosztow = { "SyZak", "SyStan", "KontoKosztow", "SyZlec" };

        private Uprawnienia upr;
        private CntrlKPZATR_StKosz cntrl;
        private Tryb tryb;
        private XInfra.XOkresy okres;
        private DSKPZATR_StKosz ds = new DSKPZATR_StKosz();
        private BindingSource bs = new BindingSource();
        private DateTimePicker dtpData = new DateTimePicker { Name = "dtpData", Format = DateTimePickerFormat.Short, Width = 110 };
        private CheckBox chkWszystkie = new CheckBox { Name = "chkWszystkie", Text = "Także umowy nietrwające w tym dniu", AutoSize = true };
        private Button btnOdswiez = new Button { Name = "btnOdswiez", Text = "&Odśwież" };
        private InfraFlexGrid grid = new InfraFlexGrid { Name = "grid", Dock = DockStyle.Fill };
        private Button btnZapisz = new Button { Name = "btnZapisz", Text = "&Zapisz" };
        private Button btnDrukuj = new Button { Name = "btnDrukuj", Text = "&Drukuj" };
        private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmKPZATR_StKosz(Uprawnienia upr, CntrlKPZATR_StKosz cntrl, Tryb tryb, XInfra.XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.tryb = tryb;
            this.okres = okres;
            Text = tryb == Tryb.BRAK ? "Przydział osób do kont i stanowisk kosztów - komu brak"
                : tryb == Tryb.WYDRUK ? "Przydział osób do kont i stanowisk kosztów - wydruk" : "Przydział osób do kont i stanowisk kosztów";
            Size = new Size(1000, 560);
            StartPosition = FormStartPosition.CenterParent;
            dtpData.Value = DateTime.Today;
            FlowLayoutPanel gora = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            gora.Controls.AddRange(new Control[] { new Label { Text = "Na dzień:", AutoSize = true, Margin = new Padding(3, 8, 3, 3) }, dtpData, chkWszystkie, btnOdswiez });
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // Exactly one action button is shown: Drukuj in WYDRUK mode and Zapisz otherwise, so
            // Zapisz cannot run in print mode.
            dol.Controls.AddRange(new Control[] { btnZamknij, tryb == Tryb.WYDRUK ? btnDrukuj : btnZapisz });
            // The grid is added before the docked panels, so its Fill docking takes only the space
            // the top and bottom panels leave.
            Controls.Add(grid);
            Controls.Add(gora);
            Controls.Add(dol);
            CancelButton = btnZamknij;
            bs.DataSource = ds;
            bs.DataMember = ds.KPKUPiCStKosz.TableName;
            grid.AllowEditing = tryb != Tryb.WYDRUK;
            grid.DataSource = bs;
            foreach (string k in new[] { "PodstDodat", "DataUmowyDo", "DataZakoncz", "Oper", "DataCzas" })
                grid.Cols[k].Visible = false;
            // This per-column setting applies on top of the grid-wide flag set above. In WYDRUK
            // nothing is editable; otherwise only KolumnyKosztow are.
            foreach (C1.Win.C1FlexGrid.Column c in grid.Cols)
                c.AllowEditing = KolumnyKosztow.Contains(c.Name);
            Load += (s, e) => Wczytaj();
            btnOdswiez.Click += (s, e) => Wczytaj();
            btnZapisz.Click += (s, e) => Zapisz();
            btnDrukuj.Click += (s, e) => new DrukowanieGrida(grid, bs)
            {
                Tytul = "Przydział osób do kont i stanowisk kosztów na dzień " + dtpData.Value.ToShortDateString(),
                Podtytul = chkWszystkie.Checked ? "Wszystkie umowy" : "Umowy trwające w tym dniu"
            }.PokazPodgladWydruku(this);
        }

        private void Wczytaj()
        {
            cntrl.GetData(ds, dtpData.Value.Date, chkWszystkie.Checked);
            // Accepting changes right after loading resets every row to Unchanged, so Zapisz later
            // sees as Modified only the rows the user edited.
            ds.AcceptChanges();
        }

        /// <summary>Zmienione koszty umów jako przydział od dnia wskazanego u góry</summary>
        private void Zapisz()
        {
            DateTime data = dtpData.Value.Date;
            try
            {
                foreach (DSKPZATR_StKosz.KPKUPiCStKoszRow r in ds.KPKUPiCStKosz.Where(r => r.RowState == DataRowState.Modified))
                {
                    // The lookup asks for an assignment of exactly this contract and this date. If
                    // one is found it is updated; otherwise a new assignment starting that day is
                    // added.
                    KPKUPiCStKosz k = KPKUPiCStKosz.DajObiekt(r.NrEwid, r.TypUmowy[0], r.NrUmowy, data);
                    bool nowy = k == null;
                    k = k ?? new KPKUPiCStKosz { nrEwid = r.NrEwid, typUmowy = r.TypUmowy[0], nrUmowy = r.NrUmowy, dataZmiany = data };
                    // A null grid cell is written as null, so clearing a cell removes that value
                    // from the assignment instead of keeping the old one.
                    k.syZak = r.IsSyZakNull() ? null : r.SyZak;
                    k.syStan = r.IsSyStanNull() ? null : r.SyStan;
                    k.kontoKosztow = r.IsKontoKosztowNull() ? null : r.KontoKosztow;
                    k.syZlec = r.IsSyZlecNull() ? null : r.SyZlec;
                    if (nowy) k.Dopisz(); else k.Modyfikuj();
                }
            }
            catch (Exception ex)
            {
                // The first failure stops the loop; rows handled before it have already gone
                // through Dopisz or Modyfikuj.
                OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
            }
            // Reloading after both success and failure replaces the grid with what the controller
            // returns for the chosen day, discarding edits not yet written.
            Wczytaj();
        }
    }
}
