/*
 * Reads the account selection from the panel and an optional currency code, asks CntrlObrotySalda
 * for turnover data and binds its PrzegladanieObrotow table to the grid. Each Pokaz replaces Dane
 * and the grid source; on an error both keep their previous values.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;

namespace Infra.NFK.PlanKont.ObrotySalda.PrzegladanieObrotow
{
    /// <summary>
    /// Przeglądanie obrotów kont wybranych w panelu wyboru kont: po miesiącach okresu obroty Wn i Ma, saldo
    /// narastająco i wiersz sumy; waluta pusta: PLN.
    /// </summary>
    public class FrmPrzegladanieObrotow : Form
    {
        private readonly CntrlObrotySalda cntrl;
        /// <summary>
        /// Filled and initialised with the user's rights and period in the constructor; Pokaz reads
        /// its selected accounts.
        /// </summary>
        private readonly UcWyborKontPanel ucWyborKontPanel1 = new UcWyborKontPanel { Name = "ucWyborKontPanel1", Dock = DockStyle.Top, Height = 110 };
        private readonly TextBox txtWaluta = new TextBox { Name = "txtWaluta", Width = 60 };
        private readonly Button btnPokaz = new Button { Name = "btnPokaz", Text = "Pokaż" };
        private readonly DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };

        public FrmPrzegladanieObrotow(Uprawnienia upr, CntrlObrotySalda cntrl, XOkresy okres)
        {
            this.cntrl = cntrl;
            Text = "Przeglądanie obrotów";
            Size = new Size(800, 560);
            FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            pnl.Controls.Add(new Label { Text = "Waluta", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            pnl.Controls.Add(txtWaluta);
            pnl.Controls.Add(btnPokaz);
            btnPokaz.Click += (s, e) => Pokaz();
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(grid);
            Controls.Add(ucWyborKontPanel1);
            Controls.Add(pnl);
            ucWyborKontPanel1.Init(upr, okres);
            // Symbol under which this view's account selection definitions are kept.
            ucWyborKontPanel1.WyborKontSymbDef = "FK-EWPrzegladanieObrotow";
        }

        /// <summary>Obroty ostatnio pokazane.</summary>
        public DSPrzegladanieObrotow Dane { get; private set; }

        private void Pokaz()
        {
            // Rows deleted in the panel's table are skipped before conversion.
            FKWyborKontDef[] definicje = ucWyborKontPanel1.WybraneKonta.FKWyborKontDef
                .Where(r => r.RowState != System.Data.DataRowState.Deleted).Select(r => FKWyborKontDef.DataRow2FKWyborKontDef(r)).ToArray();
            // Trimmed, so input of spaces only counts as no currency.
            string waluta = txtWaluta.Text.Trim();
            try
            {
                // An empty currency is passed as null; the other arguments are fixed at null and
                // false.
                Dane = cntrl.DajDanePrzegladanieObrotow(null, false, definicje, waluta.Length == 0 ? null : waluta, null);
                // No columns are defined here, so the grid generates them from the table.
                grid.DataSource = Dane.PrzegladanieObrotow;
            }
            catch (Exception exc)
            {
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", Text, exc);
            }
        }
    }
}
