/*
 * Two forms for payment reminders: a parameter form that drives the controller, and a contractor
 * picker. The parameter form loads contractor dictionaries, e-mail templates and sender accounts
 * from the controller. On Wykonaj it copies its choices into the controller's fields and, if
 * requested, runs the controller's contractor selection. It then runs the sending and shows the
 * text report file named in raportTxt. FrmWyborKth edits the Wybrane flag of the SumyNaKth rows it
 * is given in place, so the caller reads the selection from that same dataset after the picker
 * closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace CRM
{
    /// <summary>
    /// Przypomnienie o zapłacie: słownik kontrahentów, liczba dni do terminu, wzorzec e-maila (moduł i funkcja POZ), konto
    /// pocztowe nadawcy, symulacja (bez wysyłki), wybór kontrahentów z listy i kopie na adres nadawcy; po wykonaniu raport
    /// wysyłki (plik tekstowy kontrolera) w oknie.
    /// </summary>
    internal class FrmPrzypomnienieOZaplacie : Form
    {
        readonly CntrlPrzypomnienieOZaplacie cntrl;
        /// <summary>
        /// Only its XNagObEw table is used here, as the source of the dictionary list.
        /// </summary>
        readonly DSCRMGrupyProduktow ds = new DSCRMGrupyProduktow();

        readonly ComboBox cmbSySlow = new ComboBox { Name = "cmbSySlow", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        /// <summary>
        /// Number of days ahead of the due date, from 0 to 365, starting at 7.
        /// </summary>
        readonly NumericUpDown nudIleDni = new NumericUpDown { Name = "nudIleDni", Maximum = 365, Value = 7, Width = 60 };
        readonly ComboBox cmbWzor = new ComboBox { Name = "cmbWzor", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        readonly ComboBox cmbPoczta = new ComboBox { Name = "cmbPoczta", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        readonly CheckBox chkSymulacja = new CheckBox { Name = "chkSymulacja", Text = "Tylko symulacja", AutoSize = true };
        readonly CheckBox chkWyborKth = new CheckBox { Name = "chkWyborKth", Text = "Wybór kontrahentów", AutoSize = true };
        readonly CheckBox chkKopie = new CheckBox { Name = "chkKopie", Text = "Kopie do nadawcy", AutoSize = true };
        readonly TextBox txtRaport = new TextBox { Name = "txtRaport", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
        readonly Button btnWykonaj = new Button { Name = "btnWykonaj", Text = "&Wykonaj", AutoSize = true };
        readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "&Zamknij", AutoSize = true, DialogResult = DialogResult.Cancel };

        public FrmPrzypomnienieOZaplacie(Uprawnienia upr, CntrlPrzypomnienieOZaplacie cntrl, XOkresy okres)
        {
            this.cntrl = cntrl;
            Text = "Przypomnienie o zapłacie";
            Width = 800;
            Height = 500;
            cntrl.DajXNagObEwKontrah(ds);
            cmbSySlow.DataSource = ds.XNagObEw;
            cmbSySlow.DisplayMember = "NzSlow";
            cmbSySlow.ValueMember = "SySlow";
            cmbWzor.DataSource = cntrl.DajWzorceMaili(new DSXWzoryMaile()).XWzoryMaile;
            cmbWzor.DisplayMember = "Nazwa";
            cmbWzor.ValueMember = "IdWzoru";
            cmbPoczta.DataSource = cntrl.DajXNaszaPoczta(new DSXNaszaPoczta()).XNaszaPoczta;
            cmbPoczta.DisplayMember = "Nazwa";
            cmbPoczta.ValueMember = "IdPoczty";
            var gora = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            gora.Controls.AddRange(new Control[] { new Label { Text = "Słownik:", AutoSize = true }, cmbSySlow, new Label { Text = "Dni do terminu:", AutoSize = true },
                nudIleDni, new Label { Text = "Wzorzec:", AutoSize = true }, cmbWzor, new Label { Text = "Nadawca:", AutoSize = true }, cmbPoczta,
                chkSymulacja, chkWyborKth, chkKopie });
            var dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            dol.Controls.AddRange(new Control[] { btnWykonaj, btnZamknij });
            // txtRaport is added first, so the top and bottom panels are docked before it and it
            // fills the space that remains.
            Controls.Add(txtRaport);
            Controls.Add(gora);
            Controls.Add(dol);
            CancelButton = btnZamknij;
            btnWykonaj.Click += (s, e) => Wykonaj();
        }

        void Wykonaj()
        {
            // The dictionary and the template are required; the sender account is optional.
            if (cmbSySlow.SelectedValue == null || cmbWzor.SelectedValue == null)
            {
                MessageBox.Show(this, "Wybierz słownik kontrahentów i wzorzec e-maila", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            cntrl.sySlow = cmbSySlow.SelectedValue.ToString();
            cntrl.ileDni = nudIleDni.Value;
            cntrl.idWzoru = Convert.ToInt32(cmbWzor.SelectedValue);
            // When no sender account is selected, 0 is passed.
            cntrl.idPocztyNadawcy = cmbPoczta.SelectedValue == null ? 0 : Convert.ToInt32(cmbPoczta.SelectedValue);
            cntrl.tylkoSymulacja = chkSymulacja.Checked;
            cntrl.wyborKth = chkWyborKth.Checked;
            cntrl.kopie = chkKopie.Checked;
            cntrl.licznik = 0;
            // Each run fills its own dataset, separate from the one bound to cmbSySlow.
            var kontrahenci = new DSCRMGrupyProduktow();
            cntrl.DajXNagObEwKontrah(kontrahenci);
            var sumy = new DSPrzypomnienia();
            // With selection on, sumy goes through WyborKontrahentow first; otherwise it reaches
            // the sending step as freshly created.
            if (cntrl.wyborKth)
                cntrl.WyborKontrahentow(null, sumy, kontrahenci);
            cntrl.WysylkaPrzypomnienOZaplacie(null, kontrahenci, sumy);
            // The report is shown only when the controller named a file and that file exists;
            // otherwise the previous report text stays.
            if (cntrl.raportTxt != "" && File.Exists(cntrl.raportTxt))
                txtRaport.Text = File.ReadAllText(cntrl.raportTxt);
        }
    }

    /// <summary>Kontrahenci z należnościami przeterminowanymi albo z terminem w najbliższych dniach: wybór, do kogo wysłać przypomnienie</summary>
    internal class FrmWyborKth : Form
    {
        readonly DataGridView dgvKontrahenci = new DataGridView { Name = "dgvKontrahenci", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        readonly Button btnWszystkie = new Button { Name = "btnWszystkie", Text = "Zaznacz &wszystkie", AutoSize = true };
        readonly Button btnOK = new Button { Name = "btnOK", Text = "&OK", AutoSize = true, DialogResult = DialogResult.OK };

        public FrmWyborKth(Uprawnienia upr, CntrlPrzypomnienieOZaplacie cntrl, DSPrzypomnienia ds, XOkresy okres)
        {
            Text = "Wybór kontrahentów do przypomnienia o zapłacie";
            Width = 800;
            Height = 400;
            var dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            dol.Controls.AddRange(new Control[] { btnWszystkie, btnOK });
            Controls.Add(dgvKontrahenci);
            Controls.Add(dol);
            AcceptButton = btnOK;
            dgvKontrahenci.DataSource = ds.SumyNaKth;
            dgvKontrahenci.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn k in dgvKontrahenci.Columns)
                    k.ReadOnly = k.DataPropertyName != "Wybrane";
            };
            btnWszystkie.Click += (s, e) =>
            {
                // The flag is set on the data rows directly, and the grid shows the change through
                // binding.
                foreach (DSPrzypomnienia.SumyNaKthRow w in ds.SumyNaKth.Rows)
                    w.Wybrane = true;
            };
            // EndEdit commits a check box that is still being edited, so the last click is in ds
            // when the caller reads it.
            FormClosing += (s, e) => dgvKontrahenci.EndEdit();
        }
    }
}
