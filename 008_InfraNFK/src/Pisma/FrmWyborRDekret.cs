/*
 * Lists unsettled settlement entries into a typed table bound to the grid. For each row it then
 * works out the days past due and the interest on a positive balance up to the chosen date, using
 * the chosen rate kind, and totals the interest under the grid. The same form serves two uses.
 * Wydruk keeps the choose button hidden for a plain simulation. WybierzJeden shows that button,
 * fills the grid for the given letter position before opening modally, and returns the row picked
 * in Wybierz. Pokaz is the only place the table is refilled, and it rereads the account mask, date
 * and rate kind on every call.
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
    /// Symulacja odsetek: nierozliczone rozrachunki (konta wg maski albo kontrahenta pisma) z odsetkami na dzień
    /// naliczenia wg stawek rodzaju (XSlOdsetek); w trybie wyboru zwraca wskazany rozrachunek pozycji pisma.
    /// </summary>
    public partial class FrmWyborRDekret : Form
    {
        CntrlKalkulatorOdsetek cntrl;
        FKDokPismaWyk wyk;
        Uprawnienia upr;
        XOkresy okres;
        /// <summary>
        /// Bound to the grid once in the constructor; Pokaz clears and refills this same instance,
        /// so the binding never has to be reset.
        /// </summary>
        DSWyborRDekret ds = new DSWyborRDekret();
        /// <summary>
        /// Set by Wybierz just before the dialog closes with OK; WybierzJeden returns it only for
        /// that result.
        /// </summary>
        DSWyborRDekret.FKRDekretyRow wybrany;

        /// <summary>
        /// Passed unchanged to the query as the account mask, so the initial text is what the first
        /// Pokaz filters by.
        /// </summary>
        TextBox txtKonto = new TextBox { Name = "txtKonto", Text = "%", Width = 120 };
        DateTimePicker dtpDataDo = new DateTimePicker { Name = "dtpDataDo", Format = DateTimePickerFormat.Short, Width = 100 };
        ComboBox cmbRodzajStawek = new ComboBox { Name = "cmbRodzajStawek", DropDownStyle = ComboBoxStyle.DropDownList, Width = 50 };
        Button btnPokaz = new Button { Name = "btnPokaz", Text = "&Pokaż", AutoSize = true };
        DataGridView dgvRozrachunki = new DataGridView { Name = "dgvRozrachunki", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        Label lblSuma = new Label { Name = "lblSuma", AutoSize = true };
        Button btnWybierz = new Button { Name = "btnWybierz", Text = "&Wybierz", AutoSize = true, Visible = false };
        Button btnZamknij = new Button { Name = "btnZamknij", Text = "&Zamknij", AutoSize = true, DialogResult = DialogResult.Cancel };

        public FrmWyborRDekret(CntrlKalkulatorOdsetek cntrl, FKDokPismaWyk wyk, Uprawnienia upr, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.wyk = wyk;
            this.upr = upr;
            this.okres = okres;
            Text = "Symulacja odsetek";
            Width = 900;
            Height = 500;
            // The rate kind codes go as they stand to XSlOdsetek.DajOdsetki; selecting index 0
            // makes "P" the default, so Pokaz never reads an empty rate kind.
            cmbRodzajStawek.Items.AddRange(new object[] { "P", "O", "U", "M", "W", "H" });
            cmbRodzajStawek.SelectedIndex = 0;
            dtpDataDo.Value = DateTime.Today;
            var gora = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            gora.Controls.AddRange(new Control[] { new Label { Text = "Konto:", AutoSize = true }, txtKonto, new Label { Text = "Na dzień:", AutoSize = true }, dtpDataDo,
                new Label { Text = "Rodzaj stawek:", AutoSize = true }, cmbRodzajStawek, btnPokaz });
            var dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            dol.Controls.AddRange(new Control[] { lblSuma, btnWybierz, btnZamknij });
            Controls.Add(dgvRozrachunki);
            Controls.Add(gora);
            Controls.Add(dol);
            // Escape and Zamknij both end the dialog with Cancel, which makes WybierzJeden return
            // null.
            CancelButton = btnZamknij;
            btnPokaz.Click += (s, e) => Pokaz();
            btnWybierz.Click += (s, e) => Wybierz();
            dgvRozrachunki.DataSource = ds.FKRDekrety;
        }

        /// <summary>Okno symulacji: rozrachunki z odsetkami do wydruku</summary>
        public void Wydruk()
        {
            // Only hides the choose button; the grid stays empty until the user clicks Pokaż.
            btnWybierz.Visible = false;
        }

        /// <summary>Wybór jednego rozrachunku kontrahenta pisma; null, gdy nie wybrano</summary>
        public DSWyborRDekret.FKRDekretyRow WybierzJeden(FKDokPismaWyk wyk, IWin32Window wlasciciel)
        {
            // Replaces the letter position given to the constructor, so Pokaz filters by this
            // one's sySlow and syKth.
            this.wyk = wyk;
            btnWybierz.Visible = true;
            // Filled before showing, so the grid already holds rows when the modal dialog opens.
            Pokaz();
            // Any other result, such as Zamknij, Escape or closing the window, gives null.
            return ShowDialog(wlasciciel) == DialogResult.OK ? wybrany : null;
        }

        void Wybierz()
        {
            // With no current row or a row not bound to a DataRowView, the click is ignored and
            // the dialog stays open.
            if (dgvRozrachunki.CurrentRow == null || !(dgvRozrachunki.CurrentRow.DataBoundItem is DataRowView w))
                return;
            wybrany = (DSWyborRDekret.FKRDekretyRow)w.Row;
            // Setting DialogResult on a modal form closes it, so ShowDialog in WybierzJeden
            // returns OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>Rozrachunki na dzień i odsetki od ich sald za dni po terminie płatności</summary>
        void Pokaz()
        {
            // Cleared first so that rows from an earlier Pokaz do not remain next to the new ones.
            ds.FKRDekrety.Clear();
            // Without a letter position, empty strings are passed for sySlow and syKth.
            FKRDekrety.DajNierozliczoneDoOdsetek(ds, okres.okresO, txtKonto.Text, wyk == null ? "" : wyk.sySlow, wyk == null ? "" : wyk.syKth);
            // Taking .Date drops the picker's time part, so day counts are whole days.
            DateTime dataDo = dtpDataDo.Value.Date;
            string rodzaj = cmbRodzajStawek.Text;
            foreach (DSWyborRDekret.FKRDekretyRow r in ds.FKRDekrety.Rows)
            {
                r.RodzStawki = rodzaj;
                // Interest applies only when a due date exists, lies strictly before the chosen
                // date and the balance is positive; a due date on 10 March with the date set to 10
                // March gives no delay.
                bool poTerminie = !r.IsTerminPlatnosciNull() && r.TerminPlatnosci.Date < dataDo && r.Saldo > 0;
                // Example: due 1 March and date 31 March gives 30 days.
                r.DniZwloki = poTerminie ? (dataDo - r.TerminPlatnosci.Date).Days : 0;
                // Interest runs from the due date to the chosen date on the row's balance.
                r.Odsetki = poTerminie ? XSlOdsetek.DajOdsetki(r.TerminPlatnosci, dataDo, rodzaj, r.Saldo, "N", r.IsSySlowNull() ? "" : r.SySlow,
                    r.IsAnalitykaNull() ? "" : r.Analityka, okres.okresO) : 0m;
            }
            // Marks the computed values as unchanged, so the table holds no pending edits after a
            // recalculation.
            ds.FKRDekrety.AcceptChanges();
            // Rows that are not past due add 0; "N2" formats with two decimals and the current
            // culture's separators.
            lblSuma.Text = "Odsetki razem: " + ds.FKRDekrety.Sum(r => r.Odsetki).ToString("N2");
        }
    }
}
