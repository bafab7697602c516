/*
 * Shows the charges for the month chosen in the first step that can still be posted as subsidies,
 * lets the operator tick them, and posts the ticked ones as one FK document. The month, year and
 * document number come from the controller that FrmDoplaty_RozliczFK filled. Ticking a row updates
 * a running total at once, and the same total is handed to the controller as the subsidy amount
 * when posting.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Księgowanie dopłat do FK, krok 2: lokatorzy z dopłatą i naliczeniami miesiąca kontrolera jeszcze bez dowodu FK;
    /// zaznaczone (Wybor) Księguj zapisuje jednym dowodem (CtrlCZDoplaty.KsiegujDotacje) na sumę ich dopłat
    /// </summary>
    public class FrmWyborDlaDotacji : Form
    {
        private CtrlCZDoplaty cntrl;
        private DSCZDoplaty ds = new DSCZDoplaty();
        private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private Label lblSuma = new Label { Name = "lblSuma", AutoSize = true };
        private Button btnKsieguj = new Button { Name = "btnKsieguj", Text = "&Księguj" };
        private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        internal FrmWyborDlaDotacji(Uprawnienia upr, CtrlCZDoplaty cntrl, XOkresy okres)
        {
            this.cntrl = cntrl;
            Text = "Dopłaty za " + cntrl.vMcFK + "/" + cntrl.vRokFK + " do dowodu " + cntrl.vNrDowFK;
            Size = new Size(800, 480);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnKsieguj, lblSuma });
            Controls.Add(grid);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            CZDoplaty.DajNaliczeniaDoDotacji(cntrl.vRokFK, cntrl.vMcFK, ds);
            grid.DataSource = ds.CZNaliczeniaMc;
            // Only the Wybor tick box can be edited; every other column is read-only.
            foreach (DataGridViewColumn k in grid.Columns)
                k.ReadOnly = k.Name != "Wybor";
            // Commits a tick as soon as it is clicked rather than when the cell is left, so the
            // DataTable changes at once and ColumnChanged refreshes the total.
            grid.CurrentCellDirtyStateChanged += (s, e) => { if (grid.IsCurrentCellDirty) grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            ds.CZNaliczeniaMc.ColumnChanged += (s, e) => PokazSume();
            PokazSume();
            btnKsieguj.Click += (s, e) => Ksieguj();
        }

        /// <summary>
        /// Total gross value of the ticked rows; 0 when none are ticked.
        /// </summary>
        decimal Suma() => ds.CZNaliczeniaMc.Where(n => n.Wybor).Sum(n => n.WartoscBrutto);

        void PokazSume() { lblSuma.Text = "Suma dopłat: " + Suma().ToString("N2"); }

        void Ksieguj()
        {
            if (!ds.CZNaliczeniaMc.Any(n => n.Wybor))
            {
                OknaDialogowe.WarningSzablon("Nie wybrano dopłat do zaksięgowania", "Uwaga", this);
                return;
            }
            try
            {
                // The amount is stored in the controller before posting and is also passed as the
                // argument.
                cntrl.vKwotaDotacji = Suma();
                cntrl.KsiegujDotacje(cntrl.vKwotaDotacji, ds);
                // The dialog closes with OK only after posting succeeds; on an exception it stays
                // open and shows the error.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
            }
        }
    }
}
