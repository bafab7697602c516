/*
 * Dialog that adds a new invoice correction or changes an existing one. When adding, the user
 * picks a correction register and an invoice, and Pobierz loads that invoice and its lines through
 * cntrl; the grid then lets only the after-correction quantity and price be edited. When changing,
 * the key fields are filled in and locked on Load and the lines are loaded at once. btnOK_Click
 * checks the input and fills a FAKorNag header; a new header also gets the next number and copies
 * payer and payment data from the invoice. It then hands header, invoice and lines to
 * cntrl.Zapisz. The fields korekta, faktura and pozycje carry state between these steps.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Faktura
{
    /// <summary>
    /// Korekta faktury: rejestr korekt, faktura korygowana (rejestr, numer, miesiąc, rok; "Pobierz" wczytuje jej pozycje),
    /// data i przyczyna korekty, pozycje faktury z ilością i ceną po korekcie do wpisania. OK zapisuje korektę: nowa
    /// dostaje kolejny numer w rejestrze korekt (w roku albo, przy numeracji miesięcznej, w miesiącu daty korekty).
    /// </summary>
    public class FrmKorektaDM : Form
    {
        Uprawnienia upr;
        CntrlWystawianieKorekt cntrl;
        /// <summary>
        /// Null while adding; after a successful save it holds the header that was written.
        /// </summary>
        FAKorNag korekta;
        FAFaktNag faktura;
        /// <summary>
        /// Lines returned by cntrl.DajPozycjeDoKorekty and bound to the grid. The user's edits land
        /// in its IloscPo and CenaPo columns, and the whole table goes to cntrl.Zapisz.
        /// </summary>
        DataTable pozycje;
        ComboBox cmbRejestrKorekt = new ComboBox { Name = "cmbRejestrKorekt", DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        ComboBox cmbRejestrFaktur = new ComboBox { Name = "cmbRejestrFaktur", DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        TextBox txtNrFaktury = new TextBox { Name = "txtNrFaktury", Width = 60 };
        TextBox txtMiesiac = new TextBox { Name = "txtMiesiac", Width = 30 };
        TextBox txtRok = new TextBox { Name = "txtRok", Width = 45 };
        Button btnPobierz = new Button { Name = "btnPobierz", Text = "&Pobierz" };
        DateTimePicker dtpDataKorekty = new DateTimePicker { Name = "dtpDataKorekty", Format = DateTimePickerFormat.Short, Width = 100 };
        TextBox txtPrzyczyna = new TextBox { Name = "txtPrzyczyna", Width = 500 };
        Label lblPlatnik = new Label { Name = "lblPlatnik", AutoSize = true };
        DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        Button btnOK = new Button { Name = "btnOK", Text = "&OK" };
        Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

        public FrmKorektaDM(Uprawnienia upr, CntrlWystawianieKorekt cntrl, FAKorNag korekta)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.korekta = korekta;
            Text = korekta == null ? "Korekta faktury - dopisywanie" : "Korekta faktury " + korekta.DajNrKorText() + " - zmiana";
            Size = new Size(900, 520);
            StartPosition = FormStartPosition.CenterParent;
            TableLayoutPanel gora = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true, Padding = new Padding(6) };
            FlowLayoutPanel fakt = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            fakt.Controls.AddRange(new Control[] { cmbRejestrFaktur, new Label { Text = "nr", AutoSize = true }, txtNrFaktury, new Label { Text = "miesiąc", AutoSize = true },
                txtMiesiac, new Label { Text = "rok", AutoSize = true }, txtRok, btnPobierz });
            foreach (var p in new[] { Tuple.Create("Rejestr korekt", (Control)cmbRejestrKorekt), Tuple.Create("Faktura", (Control)fakt), Tuple.Create("Nabywca", (Control)lblPlatnik),
                Tuple.Create("Data korekty", (Control)dtpDataKorekty), Tuple.Create("Przyczyna", (Control)txtPrzyczyna) })
            {
                gora.Controls.Add(new Label { Text = p.Item1, AutoSize = true, Anchor = AnchorStyles.Left });
                gora.Controls.Add(p.Item2);
            }
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
            Controls.Add(grid);
            Controls.Add(gora);
            Controls.Add(przyciski);
            CancelButton = btnAnuluj;
            // One query fills both lists. Registers whose RejKorekt is true go to the correction
            // list; all others, including rows where RejKorekt is null, go to the invoice list.
            // Codes are trimmed before being added, so the selected items are trimmed codes.
            DataTable rejestry = upr.DajDostepBd().PolDajDT_DA("select RejestrFaktur, Nazwa, RejKorekt from FARejFakt order by RejestrFaktur");
            foreach (DataRow r in rejestry.Rows)
                (r["RejKorekt"] != DBNull.Value && Convert.ToBoolean(r["RejKorekt"]) ? cmbRejestrKorekt : cmbRejestrFaktur).Items.Add(r["RejestrFaktur"].ToString().Trim());
            btnPobierz.Click += (s, e) => Pobierz();
            btnOK.Click += btnOK_Click;
            Load += (s, e) =>
            {
                // A new correction starts dated today with no invoice loaded; the user must choose
                // one and press Pobierz before OK is accepted.
                if (korekta == null)
                {
                    dtpDataKorekty.Value = DateTime.Today;
                    return;
                }
                cmbRejestrKorekt.SelectedItem = korekta.rejestrKorekt;
                cmbRejestrFaktur.SelectedItem = korekta.rejestrFaktur;
                txtNrFaktury.Text = korekta.nrFaktury.ToString();
                txtMiesiac.Text = korekta.miesiacSprzedazy.ToString();
                txtRok.Text = korekta.rokSprzedazy.ToString();
                dtpDataKorekty.Value = korekta.dataKorekty ?? DateTime.Today;
                txtPrzyczyna.Text = korekta.przyczynaKorekty;
                // In edit mode the correction register and the corrected invoice cannot be
                // changed, so the correction stays tied to the same invoice.
                foreach (Control c in new Control[] { cmbRejestrKorekt, cmbRejestrFaktur, txtNrFaktury, txtMiesiac, txtRok, btnPobierz })
                    c.Enabled = false;
                Pobierz();
            };
        }

        /// <summary>Wczytuje fakturę korygowaną i jej pozycje (przy zmianie: ze stanem po korekcie)</summary>
        void Pobierz()
        {
            int nr, mies, rok;
            // faktura becomes null in three cases: no invoice register is selected, any of number,
            // month or year is not an integer, or DajObiekt finds nothing. Every case shows the
            // same message and clears the grid.
            faktura = cmbRejestrFaktur.SelectedItem != null && int.TryParse(txtNrFaktury.Text, out nr) && int.TryParse(txtMiesiac.Text, out mies) && int.TryParse(txtRok.Text, out rok)
                ? FAFaktNag.DajObiekt(cmbRejestrFaktur.SelectedItem.ToString(), nr, rok, mies) : null;
            if (faktura == null)
            {
                OknaDialogowe.ErrorSzablon("Nie ma takiej faktury", "Korekta", this);
                grid.DataSource = null;
                return;
            }
            lblPlatnik.Text = faktura.platnikNaSkrKth + (string.IsNullOrEmpty(faktura.platnikNIP) ? "" : ", NIP " + faktura.platnikNIP);
            pozycje = cntrl.DajPozycjeDoKorekty(faktura, korekta);
            grid.DataSource = pozycje;
            // After each rebinding every column becomes read-only except IloscPo and CenaPo.
            foreach (DataGridViewColumn k in grid.Columns)
                k.ReadOnly = k.Name != "IloscPo" && k.Name != "CenaPo";
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited, so a value typed but not yet confirmed counts
            // in the checks and in the save.
            grid.EndEdit();
            if (cmbRejestrKorekt.SelectedItem == null)
            {
                OknaDialogowe.ErrorSzablon("Wybierz rejestr korekt", "Korekta", this);
                return;
            }
            if (faktura == null || pozycje == null)
            {
                OknaDialogowe.ErrorSzablon("Pobierz fakturę korygowaną", "Korekta", this);
                return;
            }
            if (txtPrzyczyna.Text.Trim().Length == 0)
            {
                OknaDialogowe.ErrorSzablon("Podaj przyczynę korekty", "Korekta", this);
                return;
            }
            // At least one line must differ before and after the correction. For example, a line
            // with IloscPrzed 10 and IloscPo 8 passes. A table where every IloscPo equals
            // IloscPrzed and every CenaPo equals CenaPrzed is rejected.
            if (!pozycje.AsEnumerable().Any(r => (decimal)r["IloscPo"] != (decimal)r["IloscPrzed"] || (decimal)r["CenaPo"] != (decimal)r["CenaPrzed"]))
            {
                OknaDialogowe.ErrorSzablon("Korekta nie zmienia żadnej pozycji faktury", "Korekta", this);
                return;
            }
            DateTime data = dtpDataKorekty.Value.Date;
            bool nowa = korekta == null;
            FAKorNag k = korekta ?? new FAKorNag();
            // Numbering and copied invoice data are set only for a new correction. An existing one
            // keeps its number, registers and payer.
            if (nowa)
            {
                FARejFakt rej = FARejFakt.DajObiekt(cmbRejestrKorekt.SelectedItem.ToString());
                k.rejestrKorekt = rej.rejestrFaktur;
                k.formatNumeruKorekty = rej.formatNumeruFaktury;
                k.znakRozdzielajacy = rej.znakRozdzielenia;
                k.rokKorekty = data.Year;
                k.miesiacKorekty = data.Month;
                // For registers with sposobNumeracji "M", numbering runs within the month of the
                // correction date; for others it runs within its year. Year and month are taken
                // from the same date as the number.
                k.nrKorekty = FAKorNag.DajKolejnyNrKorekty(k.rejestrKorekt, rej.sposobNumeracji == "M", data.Month, data.Year);
                k.rejestrFaktur = faktura.rejestrFaktur;
                k.nrFaktury = faktura.nrFaktury;
                k.rokSprzedazy = faktura.rokSprzedazy;
                k.miesiacSprzedazy = faktura.miesiacSprzedazy;
                k.sposobZaplaty = faktura.sposobZaplaty;
                k.nazwaSposobuZaplaty = faktura.nazwaSposobuZaplaty;
                k.typZaplaty = faktura.typZaplaty;
                // Keeps the invoice's payment period. An invoice issued 1 March and due 15 March
                // has 14 days, so a correction dated 10 April is due 24 April. A missing invoice
                // date counts as the correction date; if either is missing the period is 0 days
                // and the due date equals the correction date.
                k.terminZaplaty = data.AddDays(((faktura.terminZaplaty ?? data) - (faktura.dataWystawienia ?? data)).Days);
                k.wystawilUpowazniony = upr.Opis;
                k.platnikSySlow = faktura.platnikSySlow; k.platnikSyKth = faktura.platnikSyKth; k.platnikTypKth = faktura.platnikTypKth; k.platnikSyKraj = faktura.platnikSyKraj;
                k.platnikNaSkrKth = faktura.platnikNaSkrKth; k.platnikNaKth1 = faktura.platnikNaKth1; k.platnikNaKth2 = faktura.platnikNaKth2; k.platnikNaKth3 = faktura.platnikNaKth3;
                k.platnikNaKth4 = faktura.platnikNaKth4; k.platnikNaKth5 = faktura.platnikNaKth5; k.platnikNaKth6 = faktura.platnikNaKth6; k.platnikKodPoczt = faktura.platnikKodPoczt;
                k.platnikPoczta = faktura.platnikPoczta; k.platnikMiejscowosc = faktura.platnikMiejscowosc; k.platnikUlica = faktura.platnikUlica; k.platnikNrDomu = faktura.platnikNrDomu;
                k.platnikNrLokalu = faktura.platnikNrLokalu; k.platnikNIP = faktura.platnikNIP;
            }
            // Date and reason are set for both new and changed corrections.
            k.dataKorekty = data;
            k.przyczynaKorekty = txtPrzyczyna.Text.Trim();
            try
            {
                cntrl.Zapisz(k, nowa, faktura, pozycje);
            }
            catch (Exception ex)
            {
                // On failure korekta is not replaced and the form stays open for another attempt.
                OknaDialogowe.ErrorSzablon("Zapisanie korekty nie powiodło się: " + ex.Message, "Korekta", this);
                return;
            }
            korekta = k;
            // Setting DialogResult closes the form when it is shown modally and reports OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}
