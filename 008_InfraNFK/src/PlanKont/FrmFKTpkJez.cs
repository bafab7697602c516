/*
 * Builds an editable three-column grid from the chart-of-accounts descriptions in the shared
 * DSPlanKont, showing the translated name found in XTPKOpisJez for the selected language. The
 * language list comes from the XJezyki dictionary without PL. Changing the selection rebuilds the
 * grid and raises ZmianaJezyka; reloading the list rebuilds it once and raises ZmianaListyJezykow.
 * Each finished edit of a translation cell is saved at once through CntrlPlanKont, and the
 * translations are reloaded into the same dataset. The wczytywanie flag stops list reloads from
 * running the selection handler.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.XInfra.Wspolne;

namespace Infra.NFK.PlanKont
{
    /// <summary>Co tłumaczy zakładka planu kont okna tłumaczeń.</summary>
    public enum Tryb
    {
        /// <summary>Nazwy kont planu kont (XTPKOpis → XTPKOpisJez)</summary>
        XTpkOpis
    }

    /// <summary>
    /// Tłumaczenie nazw kont planu kont okresu na wybrany język: konto, nazwa (PL) i nazwa w języku (zapis od razu
    /// po zmianie; pusta nazwa usuwa tłumaczenie). Zakładka okien tłumaczenia raportów.
    /// </summary>
    public class FrmFKTpkJez : Form, IFormaTlumaczenia
    {
        private readonly Uprawnienia upr;
        private readonly CntrlPlanKont cntrl;
        /// <summary>
        /// Shared dataset: Odswiez reads XTPKOpis and XTPKOpisJez from it, and saving reloads
        /// translations into it.
        /// </summary>
        private readonly DSPlanKont ds;
        private readonly int okresO;
        private readonly XOkresy okres;
        private readonly ComboBox cmbJezyki = new ComboBox { Name = "cmbJezyki", DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
        /// <summary>
        /// Visible only when the hosting window sets DrukujWidoczny.
        /// </summary>
        private readonly Button btnDrukuj = new Button { Name = "btnDrukuj", Text = "Drukuj", Visible = false };
        /// <summary>
        /// Visible only when the hosting window sets TlumaczenieTekstowDostepne.
        /// </summary>
        private readonly Button btnTlumaczenieTekstow = new Button { Name = "btnTlumaczenieTekstow", Text = "Teksty", Visible = false };
        /// <summary>
        /// Unbound grid with rows added by hand; Odswiez rebuilds it in full each time.
        /// </summary>
        private readonly DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
        /// <summary>
        /// True while OdswiezJezyki rebuilds the list, so the SelectedIndexChanged raised by Clear
        /// and by reselecting does not rebuild the grid or raise ZmianaJezyka in the middle of
        /// loading.
        /// </summary>
        private bool wczytywanie;

        public event EventHandler ZmianaJezyka;
        public event EventHandler ZmianaListyJezykow;

        public FrmFKTpkJez(Uprawnienia upr, CntrlPlanKont cntrl, DSPlanKont ds, BindingSource bds, Tryb tryb, int okresO, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.ds = ds;
            this.okresO = okresO;
            this.okres = okres;
            Text = "Plan kont - tłumaczenie nazw kont";
            Size = new Size(760, 520);
            FlowLayoutPanel gora = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            gora.Controls.Add(new Label { Text = "Język", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            gora.Controls.AddRange(new Control[] { cmbJezyki, btnTlumaczenieTekstow, btnDrukuj });
            grid.Columns.Add("Konto", "Konto");
            grid.Columns.Add("NzKonta", "Nazwa");
            grid.Columns.Add("Tlumaczenie", "Tłumaczenie");
            // Only the translation column stays editable, so CellEndEdit sees edits of that column
            // alone.
            grid.Columns["Konto"].ReadOnly = true;
            grid.Columns["NzKonta"].ReadOnly = true;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.CellEndEdit += grid_CellEndEdit;
            Controls.Add(grid);
            Controls.Add(gora);
            cmbJezyki.SelectedIndexChanged += (s, e) =>
            {
                if (wczytywanie) return;
                Odswiez();
                ZmianaJezyka?.Invoke(this, EventArgs.Empty);
            };
            // Loads the list and the grid at construction; with null, the first language is
            // selected when there is any.
            OdswiezJezyki(null);
        }

        public bool DrukujWidoczny
        {
            get { return btnDrukuj.Visible; }
            set { btnDrukuj.Visible = value; }
        }

        public bool TlumaczenieTekstowDostepne
        {
            get { return btnTlumaczenieTekstow.Visible; }
            set { btnTlumaczenieTekstow.Visible = value; }
        }

        public string Jezyk
        {
            // Null when the list is empty or nothing is selected.
            get { return cmbJezyki.SelectedItem as string; }
            set
            {
                // A null or unknown value is ignored and the selection stays; a valid one fires
                // SelectedIndexChanged, which rebuilds the grid and raises ZmianaJezyka.
                if (value != null && cmbJezyki.Items.Contains(value))
                    cmbJezyki.SelectedItem = value;
            }
        }

        /// <summary>Lista języków (bez PL) ze słownika; wybranyJezyk zostaje wybrany, gdy jest na liście.</summary>
        public void OdswiezJezyki(string wybranyJezyk)
        {
            wczytywanie = true;
            DSXJezyki dsJ = new DSXJezyki();
            new CntrlXJezyki(upr, okres).GetData(dsJ);
            cmbJezyki.Items.Clear();
            foreach (DSXJezyki.XJezykiRow r in dsJ.XJezyki)
                if (r.SyJezyka.ToUpper() != "PL")
                    cmbJezyki.Items.Add(r.SyJezyka);
            if (wybranyJezyk != null && cmbJezyki.Items.Contains(wybranyJezyk))
                cmbJezyki.SelectedItem = wybranyJezyk;
            else if (cmbJezyki.Items.Count > 0)
                cmbJezyki.SelectedIndex = 0;
            // The flag is cleared before Odswiez so the grid is rebuilt exactly once, from the
            // final list. Only ZmianaListyJezykow is raised here, not ZmianaJezyka.
            wczytywanie = false;
            Odswiez();
            ZmianaListyJezykow?.Invoke(this, EventArgs.Empty);
        }

        private void Odswiez()
        {
            grid.Rows.Clear();
            string jezyk = Jezyk;
            foreach (DSPlanKont.XTPKOpisRow r in ds.XTPKOpis)
            {
                // With no language selected, every translation cell is empty; the lookup key is
                // period, account and language code.
                DSPlanKont.XTPKOpisJezRow t = jezyk == null ? null : ds.XTPKOpisJez.FindByOkresOKontoSyJezyka(r.OkresO, r.Konto, jezyk);
                grid.Rows.Add(r.Konto, r.IsNzKontaNull() ? "" : r.NzKonta, t == null || t.IsNzKontaNull() ? "" : t.NzKonta);
            }
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string jezyk = Jezyk;
            // Without a language, an edit is not saved; a negative row index is skipped as well.
            if (jezyk == null || e.RowIndex < 0)
                return;
            string konto = (string)grid.Rows[e.RowIndex].Cells["Konto"].Value;
            // A null cell becomes an empty string, and trimming turns whitespace-only input into
            // an empty name.
            string nazwa = ((grid.Rows[e.RowIndex].Cells["Tlumaczenie"].Value as string) ?? "").Trim();
            try
            {
                cntrl.ZapiszTlumaczenieKonta(konto, jezyk, nazwa);
                // Reloaded so that a later Odswiez, for example after switching language back,
                // shows the saved value.
                cntrl.GetDataJezyki(ds);
            }
            catch (Exception exc)
            {
                // The grid is not reverted, so the typed text stays visible although it was not
                // saved.
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Nie udało się zapisać tłumaczenia.", Text, exc);
            }
        }
    }
}
