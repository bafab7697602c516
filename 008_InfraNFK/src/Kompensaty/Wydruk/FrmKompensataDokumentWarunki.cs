/*
 * A modal dialog that collects the year, month and proof number of a compensation proof in the
 * given period, plus a document date, for printing. The constructor builds the layout and seeds
 * year and month from the period. A caller may set DaneWprowadzone before showing the form, and
 * OnLoad copies it into the fields. OK accepts the input only when FKDowNag.DajObiekt finds the
 * proof, then writes the key and date back into DaneWprowadzone and closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.NFK.Pomocnicze;
using Infra.XInfra;

namespace Infra.NFK.Kompensaty.Wydruk
{
    /// <summary>
    /// Warunki wydruku dokumentu kompensaty: rok, miesiąc i numer dowodu kompensaty okresu oraz data dokumentu.
    /// OK tylko dla istniejącego dowodu; DaneWprowadzone - wprowadzone warunki.
    /// </summary>
    public class FrmKompensataDokumentWarunki : Form
    {
        private readonly XOkresy okres;
        private readonly NumericUpDown numRok = new NumericUpDown { Name = "numRok", Minimum = 1900, Maximum = 2999, Width = 70 };
        /// <summary>
        /// The month also accepts 0 and 13 besides 1–12, and the value goes unchanged into both the
        /// lookup and the stored key.
        /// </summary>
        private readonly NumericUpDown numMies = new NumericUpDown { Name = "numMies", Minimum = 0, Maximum = 13, Width = 50 };
        private readonly TextBox txtDowodNr = new TextBox { Name = "txtDowodNr", Width = 160 };
        private readonly DateTimePicker dtpDataDokumentu = new DateTimePicker { Name = "dtpDataDokumentu", Format = DateTimePickerFormat.Short, Width = 100 };
        private readonly Button btnOK = new Button { Name = "btnOK", Text = "OK" };
        /// <summary>
        /// Only Anuluj carries a DialogResult, so it closes the form by itself; OK has none and
        /// closes only through btnOK_Click after validation.
        /// </summary>
        private readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel };
        private KompensataDokumentWarunki daneWprowadzone;

        public FrmKompensataDokumentWarunki(XOkresy okres)
        {
            this.okres = okres;
            Text = "Dokument kompensaty";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(320, 150);

            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5, Padding = new Padding(6) };
            panel.Controls.Add(new Label { Text = "Rok / miesiąc", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            FlowLayoutPanel rokMies = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
            rokMies.Controls.AddRange(new Control[] { numRok, numMies });
            panel.Controls.Add(rokMies, 1, 0);
            panel.Controls.Add(new Label { Text = "Numer dowodu", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            panel.Controls.Add(txtDowodNr, 1, 1);
            panel.Controls.Add(new Label { Text = "Data dokumentu", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            panel.Controls.Add(dtpDataDokumentu, 1, 2);
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
            Controls.Add(panel);
            Controls.Add(przyciski);
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;

            // Today is used when it falls inside the period from dataOd to dataDo, otherwise the
            // period start; so a period that ended before today opens on its first year and month.
            DateTime biezacy = okres.dataOd > DateTime.Today || okres.dataDo < DateTime.Today ? okres.dataOd : DateTime.Today;
            numRok.Value = biezacy.Year;
            numMies.Value = biezacy.Month;
            btnOK.Click += btnOK_Click;
        }

        /// <summary>Warunki wydruku; ustawione przed pokazaniem okna wypełniają jego pola.</summary>
        public KompensataDokumentWarunki DaneWprowadzone
        {
            get { return daneWprowadzone; }
            set { daneWprowadzone = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            // This runs once before the form is shown, so values assigned after loading never
            // reach the fields; a stored Rok or Mies outside the spinners' ranges makes the Value
            // setter throw.
            if (daneWprowadzone != null && daneWprowadzone.Dowod != null)
            {
                numRok.Value = daneWprowadzone.Dowod.Rok;
                numMies.Value = daneWprowadzone.Dowod.Mies;
                txtDowodNr.Text = daneWprowadzone.Dowod.DowodNr;
            }
            // The date is copied even when no proof is stored; with no conditions at all the
            // picker keeps its default value.
            if (daneWprowadzone != null)
                dtpDataDokumentu.Value = daneWprowadzone.DataDokumentu;
            base.OnLoad(e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string dowodNr = txtDowodNr.Text.Trim();
            // An empty trimmed number short-circuits before the lookup; a null result means no
            // such proof, and the message keeps the dialog open for correction.
            if (dowodNr.Length == 0 || FKDowNag.DajObiekt(okres.okresO, (int)numRok.Value, (int)numMies.Value, dowodNr) == null)
            {
                MessageBox.Show(this, "Nie ma dowodu " + dowodNr + " z " + numRok.Value + "/" + numMies.Value + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // An object passed in by the caller is updated in place, so the caller's reference
            // sees the new values; a new one is created only when none was given.
            if (daneWprowadzone == null)
                daneWprowadzone = new KompensataDokumentWarunki();
            daneWprowadzone.Dowod = new KluczDowodu(okres.okresO, (int)numRok.Value, (int)numMies.Value, dowodNr);
            // Date drops the time part, so only the calendar day is stored.
            daneWprowadzone.DataDokumentu = dtpDataDokumentu.Value.Date;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
