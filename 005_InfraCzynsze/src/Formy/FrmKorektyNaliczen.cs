/*
 * Builds a correction invoice for monthly charges: the operator picks tenants from a contractor
 * dictionary, adds amount lines for each tenant and saves them all through the controller in one
 * call. ds holds the pending data in two tables: Naglowki has one row per tenant, keyed by
 * dictionary and contractor symbol, and Pozycje holds the lines, linked to their header by the
 * same pair. The lower grid is a read-only list of corrections already stored for the month in the
 * Rok and Miesiąc boxes. It is refreshed when the form loads, when either box loses focus and
 * after each save.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Wprowadzanie korekt, wyrównań i rozliczeń naliczeń: miesiąc, daty i tekst dokumentu, lokatorzy korygowani
    /// (kontrahenci słownika) i ich pozycje (składnik, netto; VAT ze stawki składnika); Zapisz tworzy fakturę korekt
    /// z naliczeniami (CntrlCZNaliczeniaMc.ZapiszKorekty). Niżej korekty zapisane w miesiącu.
    /// </summary>
    public class FrmKorektyNaliczen : Form
    {
        private CntrlCZNaliczeniaMc cntrl;
        private DSKorekty ds = new DSKorekty();
        private DSLokatorzy dsKth = new DSLokatorzy();
        private DataSet dsSkladniki = new DataSet();
        /// <summary>
        /// Four columns hold two label-and-control pairs per row; Tekst, Data and Lista each add
        /// one pair, so the order of the calls in the constructor sets the layout.
        /// </summary>
        private TableLayoutPanel tab = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 4, Height = 150 };
        private TextBox txtRok, txtMc, txtTresc, txtNetto;
        private DateTimePicker dtpDataWystawienia, dtpTerminZaplaty;
        private ComboBox cmbSlownik, cmbKontrahent, cmbSkladnik;
        private DataGridView gridNaglowki = Siatka("gridNaglowki"), gridPozycje = Siatka("gridPozycje"), gridKorekty = Siatka("gridKorekty");
        private Button btnDodajLokatora = new Button { Name = "btnDodajLokatora", Text = "Dodaj lokatora", AutoSize = true };
        private Button btnDodajPozycje = new Button { Name = "btnDodajPozycje", Text = "Dodaj pozycję", AutoSize = true };
        private Button btnUsunPozycje = new Button { Name = "btnUsunPozycje", Text = "Usuń pozycję", AutoSize = true };
        private Button btnZapisz = new Button { Name = "btnZapisz", Text = "&Zapisz" };
        private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmKorektyNaliczen(Uprawnienia upr, CntrlCZNaliczeniaMc cntrl, XOkresy okres)
        {
            this.cntrl = cntrl;
            Text = "Czynsze - korekty, wyrównania, rozliczenia";
            Size = new Size(900, 640);
            StartPosition = FormStartPosition.CenterParent;
            txtRok = Tekst("txtRok", "Rok", DateTime.Today.Year.ToString());
            txtMc = Tekst("txtMc", "Miesiąc", DateTime.Today.Month.ToString());
            dtpDataWystawienia = Data("dtpDataWystawienia", "Data wystawienia", DateTime.Today);
            dtpTerminZaplaty = Data("dtpTerminZaplaty", "Termin zapłaty", DateTime.Today.AddDays(14));
            txtTresc = Tekst("txtTresc", "Tekst dokumentu", "");
            cntrl.DajKontrahentow(dsKth);
            cmbSlownik = Lista("cmbSlownik", "Słownik kontrahentów", dsKth.XNagObEw, "SySlow", "NzSlow");
            cmbKontrahent = Lista("cmbKontrahent", "Lokator", dsKth.XSlKth, "SyKth", "NaSkrKth");
            // The empty label takes the label cell, so the button lands in the control column of
            // its pair.
            tab.Controls.Add(new Label());
            tab.Controls.Add(btnDodajLokatora);
            CZSkladniki.DajWszystko(dsSkladniki);
            cmbSkladnik = Lista("cmbSkladnik", "Składnik", dsSkladniki.Tables["CZSkladniki"], "KodSkladnika", "NazwaSkladnika");
            txtNetto = Tekst("txtNetto", "Netto", "");
            tab.Controls.Add(btnDodajPozycje);
            tab.Controls.Add(btnUsunPozycje);
            SplitContainer podzial = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            SplitContainer gora = new SplitContainer { Dock = DockStyle.Fill };
            gora.Panel1.Controls.Add(gridNaglowki);
            gora.Panel2.Controls.Add(gridPozycje);
            podzial.Panel1.Controls.Add(gora);
            podzial.Panel2.Controls.Add(gridKorekty);
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnZapisz });
            // The Fill-docked split is added before the Top and Bottom panels; docking lays out
            // later-added controls first, so the split gets only the space they leave.
            Controls.Add(podzial);
            Controls.Add(tab);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            gridNaglowki.DataSource = ds.Naglowki;
            gridPozycje.DataSource = ds.Pozycje;
            // Changing the dictionary reloads the contractor table that cmbKontrahent is bound to.
            cmbSlownik.SelectedIndexChanged += (s, e) => UstawKontrahentow();
            btnDodajLokatora.Click += btnDodajLokatora_Click;
            btnDodajPozycje.Click += btnDodajPozycje_Click;
            // AcceptChanges removes the deleted row from the table at once; a row left in the
            // Deleted state would throw when btnZapisz_Click reads its SySlow and SyKth.
            btnUsunPozycje.Click += (s, e) => { if (gridPozycje.CurrentRow != null) ((DataRowView)gridPozycje.CurrentRow.DataBoundItem).Row.Delete(); ds.Pozycje.AcceptChanges(); };
            btnZapisz.Click += btnZapisz_Click;
            txtRok.Leave += (s, e) => PokazKorekty();
            txtMc.Leave += (s, e) => PokazKorekty();
            Load += (s, e) => PokazKorekty();
        }

        public void Pokaz()
        {
            ShowDialog();
        }

        static DataGridView Siatka(string nazwa)
        {
            // Read-only with single-row selection: the grids are for viewing and for picking the
            // current row, and all edits go through the buttons.
            return new DataGridView { Name = nazwa, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
        }

        TextBox Tekst(string nazwa, string opis, string wartosc)
        {
            tab.Controls.Add(new Label { Text = opis, AutoSize = true, Anchor = AnchorStyles.Left });
            TextBox t = new TextBox { Name = nazwa, Text = wartosc, Width = 200 };
            tab.Controls.Add(t);
            return t;
        }

        DateTimePicker Data(string nazwa, string opis, DateTime wartosc)
        {
            tab.Controls.Add(new Label { Text = opis, AutoSize = true, Anchor = AnchorStyles.Left });
            DateTimePicker d = new DateTimePicker { Name = nazwa, Format = DateTimePickerFormat.Short, Value = wartosc, Width = 200 };
            tab.Controls.Add(d);
            return d;
        }

        ComboBox Lista(string nazwa, string opis, DataTable dane, string wartosci, string opisy)
        {
            tab.Controls.Add(new Label { Text = opis, AutoSize = true, Anchor = AnchorStyles.Left });
            ComboBox c = new ComboBox { Name = nazwa, DropDownStyle = ComboBoxStyle.DropDownList, Width = 200, DisplayMember = opisy, ValueMember = wartosci, DataSource = dane };
            tab.Controls.Add(c);
            return c;
        }

        void UstawKontrahentow()
        {
            // The table is cleared first, so an empty or unset dictionary leaves the tenant list
            // empty instead of showing the previous dictionary's contractors.
            dsKth.XSlKth.Clear();
            if (cmbSlownik.SelectedValue != null && cmbSlownik.SelectedValue.ToString() != "")
                XSlKth.DajWszystkoDlaSlownika(dsKth, cmbSlownik.SelectedValue.ToString());
        }

        bool Miesiac(out int rok, out int mc)
        {
            // mc needs a value even when the year check fails and the month is never parsed,
            // because out parameters must be assigned before returning.
            mc = 0;
            return int.TryParse(txtRok.Text.Trim(), out rok) && rok >= 1900 && rok <= 2999 && int.TryParse(txtMc.Text.Trim(), out mc) && mc >= 1 && mc <= 12;
        }

        /// <summary>Korekty zapisane w wybranym miesiącu</summary>
        void PokazKorekty()
        {
            int rok, mc;
            // With an invalid year or month, the grid keeps its previous contents.
            if (Miesiac(out rok, out mc))
                gridKorekty.DataSource = CZNaliczeniaMc.DajKorektyMiesiaca(rok, mc, new DataSet()).Tables["Korekty"];
        }

        private void btnDodajLokatora_Click(object sender, EventArgs e)
        {
            if (cmbKontrahent.SelectedValue == null)
            {
                OknaDialogowe.WarningSzablon("Wybierz lokatora", "Uwaga", this);
                return;
            }
            string sySlow = cmbSlownik.SelectedValue.ToString(), syKth = cmbKontrahent.SelectedValue.ToString();
            // Only a contractor who has tenant data for some unit may be added.
            if (CZLokatorzy.DajOstatnieDaneLokatora(sySlow, syKth) == null)
            {
                OknaDialogowe.WarningSzablon("Kontrahent nie jest lokatorem żadnego lokalu", "Uwaga", this);
                return;
            }
            // The header key is the dictionary–contractor pair, so adding the same tenant twice
            // does nothing; the list's display text is stored as the name.
            if (ds.Naglowki.FindBySySlowSyKth(sySlow, syKth) == null)
                ds.Naglowki.AddNaglowkiRow(sySlow, syKth, cmbKontrahent.Text);
        }

        private void btnDodajPozycje_Click(object sender, EventArgs e)
        {
            decimal netto;
            if (gridNaglowki.CurrentRow == null)
            {
                OknaDialogowe.WarningSzablon("Dodaj i wskaż lokatora", "Uwaga", this);
                return;
            }
            // The comma is turned into a dot and the text is parsed with the invariant culture, so
            // both "123,45" and "123.45" give 123.45 whatever the system culture is.
            if (cmbSkladnik.SelectedValue == null || !decimal.TryParse(txtNetto.Text.Trim().Replace(',', '.'), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out netto))
            {
                OknaDialogowe.WarningSzablon("Wybierz składnik i podaj kwotę netto", "Uwaga", this);
                return;
            }
            // The line belongs to the tenant selected in the upper-left grid; its SySlow and SyKth
            // are copied as the link to the header.
            DSKorekty.NaglowkiRow n = (DSKorekty.NaglowkiRow)((DataRowView)gridNaglowki.CurrentRow.DataBoundItem).Row;
            CZSkladniki s = CZSkladniki.DajObiekt(cmbSkladnik.SelectedValue.ToString());
            // A component with no VAT rate is treated as 0%.
            int proc = s.procVat ?? 0;
            // VAT is rounded to the cent, with halves rounded away from zero. Example: netto
            // 123.45 at 23% gives 28.3935, which rounds to 28.39, so brutto is 151.84.
            decimal vat = Math.Round(netto * proc / 100m, 2, MidpointRounding.AwayFromZero);
            ds.Pozycje.AddPozycjeRow(n.SySlow, n.SyKth, s.kodSkladnika, proc, netto, vat, netto + vat);
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            int rok, mc;
            if (!Miesiac(out rok, out mc))
            {
                OknaDialogowe.WarningSzablon("Podaj rok i miesiąc (1-12)", "Uwaga", this);
                return;
            }
            // Saving needs at least one line whose tenant header exists in Naglowki.
            if (!ds.Pozycje.Any(p => ds.Naglowki.FindBySySlowSyKth(p.SySlow, p.SyKth) != null))
            {
                OknaDialogowe.WarningSzablon("Dodaj pozycje korekty", "Uwaga", this);
                return;
            }
            // Both dates are passed without their time part, and the whole ds, headers and lines
            // together, goes to the controller in one call.
            cntrl.ZapiszKorekty(true, mc, rok, dtpDataWystawienia.Value.Date, dtpTerminZaplaty.Value.Date, txtTresc.Text.Trim(), null, ds);
            // Refreshes the lower grid for the month in the boxes.
            PokazKorekty();
        }
    }
}
