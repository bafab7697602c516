/*
 * Loads settlements of receivables paid after their due date, with a settlement date in the
 * from–to range and an account matching the mask. They go into a typed table bound to the grid.
 * For each row it computes the days from the due date to payment and the interest on the settled
 * amount with the chosen rate kind, then shows the total. The range starts as the accounting
 * period's dates. Pokaz rereads all filters on every click and is the only place the table is
 * refilled.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.Pisma
{
    /// <summary>
    /// Symulacja odsetek wpłat nieterminowych: rozliczenia należności zapłatami po terminie płatności (data rozliczenia od - do,
    /// konta wg maski) z odsetkami od kwoty rozliczonej za dni od terminu do zapłaty wg stawek rodzaju (XSlOdsetek).
    /// </summary>
    public partial class FrmWyborRozliczen : Form
    {
        CntrlKalkulatorOdsetek cntrl;
        FKDokPismaWyk wyk;
        Uprawnienia upr;
        XOkresy okres;
        /// <summary>
        /// Bound to the grid once; Pokaz clears and refills this same instance.
        /// </summary>
        DSWyborRozliczenia ds = new DSWyborRozliczenia();

        TextBox txtKonto = new TextBox { Name = "txtKonto", Text = "%", Width = 120 };
        DateTimePicker dtpDataOd = new DateTimePicker { Name = "dtpDataOd", Format = DateTimePickerFormat.Short, Width = 100 };
        DateTimePicker dtpDataDo = new DateTimePicker { Name = "dtpDataDo", Format = DateTimePickerFormat.Short, Width = 100 };
        ComboBox cmbRodzajStawek = new ComboBox { Name = "cmbRodzajStawek", DropDownStyle = ComboBoxStyle.DropDownList, Width = 50 };
        Button btnPokaz = new Button { Name = "btnPokaz", Text = "&Pokaż", AutoSize = true };
        DataGridView dgvRozliczenia = new DataGridView { Name = "dgvRozliczenia", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        Label lblSuma = new Label { Name = "lblSuma", AutoSize = true };
        Button btnZamknij = new Button { Name = "btnZamknij", Text = "&Zamknij", AutoSize = true, DialogResult = DialogResult.Cancel };

        public FrmWyborRozliczen(CntrlKalkulatorOdsetek cntrl, FKDokPismaWyk wyk, Uprawnienia upr, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.wyk = wyk;
            this.upr = upr;
            this.okres = okres;
            Text = "Symulacja odsetek wpłat nieterminowych";
            Width = 900;
            Height = 500;
            // Codes go as they stand to XSlOdsetek.DajOdsetki; index 0 makes "P" the default so
            // the rate kind is never empty.
            cmbRodzajStawek.Items.AddRange(new object[] { "P", "O", "U", "M", "W", "H" });
            cmbRodzajStawek.SelectedIndex = 0;
            // The default range covers the whole accounting period okres.
            dtpDataOd.Value = okres.dataOd;
            dtpDataDo.Value = okres.dataDo;
            var gora = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            gora.Controls.AddRange(new Control[] { new Label { Text = "Konto:", AutoSize = true }, txtKonto, new Label { Text = "Zapłaty od:", AutoSize = true }, dtpDataOd,
                new Label { Text = "do:", AutoSize = true }, dtpDataDo, new Label { Text = "Rodzaj stawek:", AutoSize = true }, cmbRodzajStawek, btnPokaz });
            var dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            dol.Controls.AddRange(new Control[] { lblSuma, btnZamknij });
            Controls.Add(dgvRozliczenia);
            Controls.Add(gora);
            Controls.Add(dol);
            CancelButton = btnZamknij;
            btnPokaz.Click += (s, e) => Pokaz();
            dgvRozliczenia.DataSource = ds.FKRDekretyRozliczenia;
        }

        /// <summary>Okno symulacji: rozliczenia z odsetkami do wydruku</summary>
        public void Wydruk()
        {
        }

        /// <summary>Rozliczenia po terminie i odsetki od kwot rozliczonych za dni od terminu płatności do zapłaty</summary>
        void Pokaz()
        {
            // Cleared before the query so that rows from an earlier Pokaz do not remain.
            ds.FKRDekretyRozliczenia.Clear();
            // Both bounds are taken with .Date, so the pickers' time part never narrows the range.
            FKRDekrety.DajRozliczeniaPoTerminie(ds, okres.okresO, dtpDataOd.Value.Date, dtpDataDo.Value.Date, txtKonto.Text);
            string rodzaj = cmbRodzajStawek.Text;
            foreach (DSWyborRozliczenia.FKRDekretyRozliczeniaRow r in ds.FKRDekretyRozliczenia.Rows)
            {
                r.RodzajOdsetek = rodzaj;
                // Counted for every row the query returns; for example, due 5 May and paid 20 May
                // gives 15.
                r.DniZwloki = (r.DataZaplaty.Date - r.TerminPlatnosci.Date).Days;
                // Unlike the balance simulation, interest runs from the due date to the payment
                // date on the settled amount KwotaRozl.
                r.OdsetkiP = XSlOdsetek.DajOdsetki(r.TerminPlatnosci, r.DataZaplaty, rodzaj, r.KwotaRozl, "N", r.IsSySlowNull() ? "" : r.SySlow,
                    r.IsAnalitykaNull() ? "" : r.Analityka, okres.okresO);
            }
            // Marks the computed columns as unchanged, so no pending edits remain after a
            // recalculation.
            ds.FKRDekretyRozliczenia.AcceptChanges();
            // The sum covers every row, formatted with two decimals.
            lblSuma.Text = "Odsetki razem: " + ds.FKRDekretyRozliczenia.Sum(r => r.OdsetkiP).ToString("N2");
        }
    }
}
