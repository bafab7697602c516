/*
 * Lets the operator pick a VAT summary template, then one of its sums and, if wanted, one rate
 * group of that sum. Three list boxes are filled from one dataset loaded once for the period.
 * Selecting a template refills the sums list, and that refills the rates list, so each list shows
 * only the children of the row selected to its left. A caller can set WybranyWzorzec, WybranaSuma
 * and WybranaStawka before showing the form to preselect rows. After OK it reads the same
 * properties back, rebuilt from the rows that are then selected.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;

namespace Infra.NFK.FormularzePodatkowe
{
    /// <summary>
    /// Wybór sumy zbiorczej VAT dla pola formularza: wzorzec sum, jego suma i (opcjonalnie) grupa stawek sumy.
    /// Brak zaznaczenia na niższym poziomie - wybór bez niego.
    /// </summary>
    public class FrmSumyZbiorczeVATWybor : Form
    {
        /// <summary>
        /// Filled once in the constructor. PokazSumy and PokazStawki later filter these in-memory
        /// tables and never reload them.
        /// </summary>
        private readonly DSSumyZbiorczeVATWybor ds = new DSSumyZbiorczeVATWybor();
        private readonly ListBox lstWzorce = new ListBox { Name = "lstWzorce", Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly ListBox lstSumy = new ListBox { Name = "lstSumy", Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly ListBox lstStawki = new ListBox { Name = "lstStawki", Dock = DockStyle.Fill, IntegralHeight = false };
        /// <summary>
        /// Both buttons carry a DialogResult, so clicking either one closes a modal form with that
        /// result, and OnFormClosing reads it.
        /// </summary>
        private readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel };

        public FrmSumyZbiorczeVATWybor(Uprawnienia upr, CntrlZarzadzanieRaportami cZarzadzanie, XOkresy okres)
        {
            Text = "Wybór sumy zbiorczej VAT";
            Size = new System.Drawing.Size(700, 420);
            StartPosition = FormStartPosition.CenterParent;
            var uklad = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2 };
            for (int i = 0; i < 3; i++)
                uklad.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
            uklad.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
            uklad.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            uklad.Controls.Add(new Label { Text = "Wzorzec sum", Dock = DockStyle.Fill }, 0, 0);
            uklad.Controls.Add(new Label { Text = "Suma zbiorcza", Dock = DockStyle.Fill }, 1, 0);
            uklad.Controls.Add(new Label { Text = "Stawki VAT", Dock = DockStyle.Fill }, 2, 0);
            uklad.Controls.Add(lstWzorce, 0, 1);
            uklad.Controls.Add(lstSumy, 1, 1);
            uklad.Controls.Add(lstStawki, 2, 1);
            var przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            // The panel flows right to left, so Anuluj, added first, ends at the right edge with
            // OK to its left.
            przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
            Controls.Add(uklad);
            Controls.Add(przyciski);
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;

            cZarzadzanie.DajVatSumyDSWybor(okres.okresO, ds);
            // Templates sort by code, then year, then month. A template with code W1, RokObOd Y,
            // McObOd M and name N shows as "W1 (Y/M) N"; the name part is empty when null.
            lstWzorce.Items.AddRange(ds.FKVatSumyWzorzec.OrderBy(w => w.WzorzecSumyVat).ThenBy(w => w.RokObOd).ThenBy(w => w.McObOd)
                .Select(w => new Pozycja(w, w.WzorzecSumyVat + " (" + w.RokObOd + "/" + w.McObOd + ") " + (w.IsNzWzorcaNull() ? "" : w.NzWzorca))).ToArray());
            lstWzorce.SelectedIndexChanged += (s, e) => PokazSumy();
            lstSumy.SelectedIndexChanged += (s, e) => PokazStawki();
            // Double-clicking clears the rate selection, and this is the only way back to choosing
            // a sum without a rate group.
            lstStawki.DoubleClick += (s, e) => lstStawki.ClearSelected();
        }

        /// <summary>Czy operator może wybrać inny wzorzec niż podany w WybranyWzorzec</summary>
        public bool PozwalajNaZmianeWzorca { get; set; } = true;

        /// <summary>
        /// These are preselection input before the form is shown and the result after it closes
        /// with OK.
        /// </summary>
        public FKVatSumyWzorzec WybranyWzorzec { get; set; }
        public FKVatSumy WybranaSuma { get; set; }
        public FKRejVatSumyStawki WybranaStawka { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Order matters. Selecting a template raises SelectedIndexChanged, which fills
            // lstSumy, and selecting a sum fills lstStawki, so each later Zaznacz finds rows only
            // because the earlier one ran. The columns are unboxed as short and string, so they
            // must hold exactly those types.
            Zaznacz(lstWzorce, WybranyWzorzec == null ? null : (Func<DataRow, bool>)(r => (short)r["RokObOd"] == WybranyWzorzec.rokObOd && (short)r["McObOd"] == WybranyWzorzec.mcObOd
                && (string)r["WzorzecSumyVat"] == WybranyWzorzec.wzorzecSumyVat));
            Zaznacz(lstSumy, WybranaSuma == null ? null : (Func<DataRow, bool>)(r => (string)r["SySumyVat"] == WybranaSuma.sySumyVat));
            Zaznacz(lstStawki, WybranaStawka == null ? null : (Func<DataRow, bool>)(r => (short)r["LpSumyWgStawek"] == WybranaStawka.lpSumyWgStawek));
            // Locked only when changing the template is forbidden and a template was given.
            lstWzorce.Enabled = PozwalajNaZmianeWzorca || WybranyWzorzec == null;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // On cancel the three properties keep whatever the caller set.
            if (DialogResult == DialogResult.OK)
            {
                var w = (lstWzorce.SelectedItem as Pozycja)?.Wiersz;
                var s = (lstSumy.SelectedItem as Pozycja)?.Wiersz;
                var st = (lstStawki.SelectedItem as Pozycja)?.Wiersz;
                WybranyWzorzec = w == null ? null : FKVatSumyWzorzec.DataRow2FKVatSumyWzorzec(w);
                // A sum is returned only together with a template, and a rate group only together
                // with a sum, so the result never holds a child without its parent.
                WybranaSuma = w == null || s == null ? null : FKVatSumy.DataRow2FKVatSumy(s);
                WybranaStawka = WybranaSuma == null || st == null ? null : FKRejVatSumyStawki.DataRow2FKRejVatSumyStawki(st);
            }
            base.OnFormClosing(e);
        }

        private void PokazSumy()
        {
            lstSumy.Items.Clear();
            var w = (lstWzorce.SelectedItem as Pozycja)?.Wiersz as DSSumyZbiorczeVATWybor.FKVatSumyWzorzecRow;
            if (w != null)
                lstSumy.Items.AddRange(ds.FKVatSumy.Where(s => s.RokObOd == w.RokObOd && s.McObOd == w.McObOd && s.WzorzecSumyVat == w.WzorzecSumyVat)
                    .OrderBy(s => s.IsLpSumyKolPrezentNull() ? 0 : s.LpSumyKolPrezent).Select(s => new Pozycja(s, s.SySumyVat + " " + (s.IsNzSumyNull() ? "" : s.NzSumy))).ToArray());
            // Refilling the sums drops their selection, so the rates list must be emptied as well.
            PokazStawki();
        }

        private void PokazStawki()
        {
            lstStawki.Items.Clear();
            var s = (lstSumy.SelectedItem as Pozycja)?.Wiersz as DSSumyZbiorczeVATWybor.FKVatSumyRow;
            // Rates match on all four key columns and keep dataset order.
            if (s != null)
                lstStawki.Items.AddRange(ds.FKRejVatSumyStawki.Where(st => st.RokObOd == s.RokObOd && st.McObOd == s.McObOd && st.WzorzecSumyVat == s.WzorzecSumyVat && st.SySumyVat == s.SySumyVat)
                    .Select(st => new Pozycja(st, st.LpSumyWgStawek + ": " + (st.IsWybraneStawkiVatNull() ? "" : st.WybraneStawkiVat))).ToArray());
        }

        /// <summary>
        /// Selects the first item whose row meets the condition and stops. A null condition or no
        /// match leaves the selection as it was.
        /// </summary>
        private static void Zaznacz(ListBox lista, Func<DataRow, bool> warunek)
        {
            if (warunek == null)
                return;
            for (int i = 0; i < lista.Items.Count; i++)
                if (warunek(((Pozycja)lista.Items[i]).Wiersz))
                {
                    lista.SelectedIndex = i;
                    return;
                }
        }

        /// <summary>
        /// A list item that keeps its dataset row for the filters and OnFormClosing; ToString
        /// supplies the text the ListBox shows.
        /// </summary>
        private class Pozycja
        {
            public Pozycja(DataRow wiersz, string opis) { Wiersz = wiersz; Opis = opis; }
            public DataRow Wiersz { get; }
            public string Opis { get; }
            public override string ToString() => Opis;
        }
    }
}
