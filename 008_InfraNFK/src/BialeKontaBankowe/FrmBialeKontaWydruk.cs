/*
 * Builds a window that filters the history of white-list checks. The text boxes and optional date
 * pickers are turned into nullable filters. Pokaż passes those filters and the form's dataset to
 * the controller's DajDane. Drukuj passes the same filters and that dataset to RptBialeKonta. The
 * grid stays bound to the dataset's XBialeKontaRaport table, so both the screen and the printout
 * show whatever rows the dataset holds at that moment.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.BialeKontaBankowe
{
    /// <summary>
    /// Raport sprawdzania białych kont: historia sprawdzeń (XBialeKontaRaport) wg filtrów — słownik i kontrahent, NIP, konto,
    /// daty od–do (pusty filtr nie ogranicza); Pokaż wczytuje, Drukuj drukuje wczytane (RptBialeKonta).
    /// </summary>
    public class FrmBialeKontaWydruk : Form
    {
        private readonly Uprawnienia upr;
        private readonly CntrlBialeKontaBankowe cntrl;
        private readonly XOkresy okres;
        /// <summary>
        /// There is one dataset for the whole life of the form: the grid binds to its table, and
        /// Drukuj prints from it.
        /// </summary>
        private readonly DSXBialeKontaRaport ds = new DSXBialeKontaRaport();
        private readonly TextBox txtSySlow = new TextBox { Name = "txtSySlow" }, txtSyKth = new TextBox { Name = "txtSyKth" }, txtNip = new TextBox { Name = "txtNip" },
            txtKonto = new TextBox { Name = "txtKonto" };
        /// <summary>
        /// ShowCheckBox with Checked false makes the date optional, and an unchecked picker leaves
        /// that end of the range open.
        /// </summary>
        private readonly DateTimePicker dtpOd = new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short };
        private readonly DateTimePicker dtpDo = new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short };
        private readonly DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public FrmBialeKontaWydruk(Uprawnienia upr, CntrlBialeKontaBankowe cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Raport sprawdzania białych kont";
            Size = new System.Drawing.Size(900, 550);
            StartPosition = FormStartPosition.CenterParent;
            Panel filtry = new Panel { Dock = DockStyle.Top, Height = 64 };
            string[] etykiety = { "Słownik", "Kontrahent", "NIP", "Konto", "Od", "Do" };
            Control[] pola = { txtSySlow, txtSyKth, txtNip, txtKonto, dtpOd, dtpDo };
            // Lays out six label and field pairs in two rows of three, using column i % 3 and row
            // i / 3; for example, i = 4 (Od) puts the label at left 295, top 36 and the picker at
            // left 370, top 33.
            for (int i = 0; i < pola.Length; i++)
            {
                filtry.Controls.Add(new Label { Text = etykiety[i], Left = 5 + (i % 3) * 290, Top = 8 + (i / 3) * 28, Width = 75 });
                pola[i].SetBounds(80 + (i % 3) * 290, 5 + (i / 3) * 28, 200, 22);
                filtry.Controls.Add(pola[i]);
            }
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };
            Button btnDrukuj = new Button { Name = "btnDrukuj", Text = "&Drukuj" };
            Button btnPokaz = new Button { Name = "btnPokaz", Text = "&Pokaż" };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnDrukuj, btnPokaz });
            // The grid is added before the docked panels because WinForms docks the last added
            // control first, so the Fill grid takes only the space left between the filter panel
            // and the button bar.
            Controls.Add(grid);
            Controls.Add(filtry);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            grid.DataSource = ds.XBialeKontaRaport;
            btnPokaz.Click += (s, e) => cntrl.DajDane(Filtr(txtSySlow), Filtr(txtSyKth), Filtr(txtNip), Filtr(txtKonto), Data(dtpOd), Data(dtpDo), ds);
            // The filters are read again at click time and go only into the printout header, while
            // the rows come from the dataset as it stands.
            btnDrukuj.Click += (s, e) =>
            {
                var raport = new RptBialeKonta(upr, cntrl, okres);
                if (raport.PokazWyborParametrow(this))
                    raport.PokazRaport(Filtr(txtSySlow), Filtr(txtSyKth), Filtr(txtNip), Filtr(txtKonto), Data(dtpOd), Data(dtpDo), Text, ds, this);
            };
        }

        /// <summary>
        /// Blank or whitespace-only text becomes null; otherwise the text is trimmed, so "  123 "
        /// gives "123".
        /// </summary>
        private static string Filtr(TextBox t) => t.Text.Trim().Length == 0 ? null : t.Text.Trim();

        /// <summary>
        /// Date drops the time of day, so a checked picker gives midnight of the chosen day.
        /// </summary>
        private static DateTime? Data(DateTimePicker d) => d.Checked ? d.Value.Date : (DateTime?)null;
    }
}
