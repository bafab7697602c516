/*
 * Interactive interest calculator for one letter position. It starts from the position's amount,
 * due date, calculation date and rate kind, and recalculates the days of delay and the interest
 * whenever any input changes. The letter supplies the dictionary and addressee, and the period
 * supplies the period argument of `XSlOdsetek.DajOdsetki`. Nothing is written back to the
 * position.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.Pisma
{
    /// <summary>
    /// Kalkulator odsetek pozycji pisma: kwota, termin płatności, dzień naliczenia i rodzaj stawek pozycji (do zmiany na próbę)
    /// i odsetki od nich wg stawek XSlOdsetek (pozycja 'Z': część zapłaty po terminie). Pozycji nie zapisuje.
    /// </summary>
    public partial class FrmKalkulatorOdsetek : Form
    {
        FKDokPismaWyk wyk;
        FKDokPismaPoz poz;
        XOkresy okres;

        NumericUpDown nudKwota = new NumericUpDown { Name = "nudKwota", DecimalPlaces = 2, Maximum = 999999999999m, Minimum = -999999999999m, Width = 120 };
        DateTimePicker dtpTerminPlatnosci = new DateTimePicker { Name = "dtpTerminPlatnosci", Format = DateTimePickerFormat.Short, Width = 100 };
        DateTimePicker dtpDataNaliczenia = new DateTimePicker { Name = "dtpDataNaliczenia", Format = DateTimePickerFormat.Short, Width = 100 };
        ComboBox cmbRodzajStawek = new ComboBox { Name = "cmbRodzajStawek", DropDownStyle = ComboBoxStyle.DropDownList, Width = 50 };
        Label lblDniZwloki = new Label { Name = "lblDniZwloki", AutoSize = true };
        Label lblOdsetki = new Label { Name = "lblOdsetki", AutoSize = true };
        Button btnZamknij = new Button { Name = "btnZamknij", Text = "&Zamknij", AutoSize = true, DialogResult = DialogResult.Cancel };

        public FrmKalkulatorOdsetek(CntrlKalkulatorOdsetek cntrl, Uprawnienia upr, FKDokPismaWyk wyk, FKDokPismaPoz poz, XOkresy okres)
        {
            this.wyk = wyk;
            this.poz = poz;
            this.okres = okres;
            Text = "Kalkulator odsetek";
            Width = 420;
            Height = 260;
            cmbRodzajStawek.Items.AddRange(new object[] { "P", "O", "U", "M", "W", "H" });
            // Only the first character of the position's rate kind is used. An empty kind, or one
            // not in the list, falls back to "P".
            string rodzaj = string.IsNullOrEmpty(poz.rodzajInf) ? "P" : poz.rodzajInf.Substring(0, 1);
            cmbRodzajStawek.SelectedItem = cmbRodzajStawek.Items.Contains(rodzaj) ? rodzaj : "P";
            // A missing amount starts at 0, and missing dates start at today, with the time part
            // dropped.
            nudKwota.Value = poz.kwotaPodst ?? 0m;
            dtpTerminPlatnosci.Value = (poz.terminPlatnosci ?? DateTime.Today).Date;
            dtpDataNaliczenia.Value = (poz.dataNalicz ?? DateTime.Today).Date;
            var pola = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            pola.Controls.AddRange(new Control[] { new Label { Text = "Kwota:", AutoSize = true }, nudKwota, new Label { Text = "Termin płatności:", AutoSize = true },
                dtpTerminPlatnosci, new Label { Text = "Dzień naliczenia:", AutoSize = true }, dtpDataNaliczenia, new Label { Text = "Rodzaj stawek:", AutoSize = true },
                cmbRodzajStawek, new Label { Text = "Dni zwłoki:", AutoSize = true }, lblDniZwloki, new Label { Text = "Odsetki:", AutoSize = true }, lblOdsetki });
            var dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            dol.Controls.Add(btnZamknij);
            Controls.Add(pola);
            Controls.Add(dol);
            CancelButton = btnZamknij;
            nudKwota.ValueChanged += (s, e) => Wylicz();
            dtpTerminPlatnosci.ValueChanged += (s, e) => Wylicz();
            dtpDataNaliczenia.ValueChanged += (s, e) => Wylicz();
            cmbRodzajStawek.SelectedIndexChanged += (s, e) => Wylicz();
            // The handlers are attached after the starting values are set, and this call produces
            // the first result.
            Wylicz();
        }

        void Wylicz()
        {
            DateTime termin = dtpTerminPlatnosci.Value.Date, naDzien = dtpDataNaliczenia.Value.Date;
            // Days of delay are the whole days from the due date to the calculation date, and 0
            // when the calculation date is not later. A due date on the 10th and a calculation
            // date on the 25th give 15.
            lblDniZwloki.Text = (naDzien > termin ? (naDzien - termin).Days : 0).ToString();
            // The rate kind is read from the combo text. Positions with algorithm "Z" pass "Z" and
            // all others pass "N". The result is shown with two decimals in the current culture.
            lblOdsetki.Text = XSlOdsetek.DajOdsetki(termin, naDzien, cmbRodzajStawek.Text, nudKwota.Value, poz.algorytm == "Z" ? "Z" : "N",
                wyk.sySlow, wyk.syKth, okres.okresO).ToString("N2");
        }
    }
}
