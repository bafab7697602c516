/*
 * Reviews the payments already handed to the bank for the period and lets one of them be returned
 * for further handling. On Load, Odswiez fills dsDane through cntrl. Filtruj then has cntrl copy
 * the rows that match the three trimmed text boxes into dsFiltr, which both grids show through
 * their BindingSources. Changing the current dispatch row re-filters the lower grid to that
 * dispatch's transfers. Przywroc finds the current transfer, asks for confirmation, restores it
 * through cntrl and reloads everything.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Przelewy
{
    /// <summary>
    /// Przegląd płatności przekazanych do dyspozycji (do banku) w okresie: wysyłki (konto, numer, operator, data) i ich przelewy,
    /// filtr wg konta nadawcy i kontrahenta (słownik + symbol: wysyłki z jego przelewem). "Przywróć" oddaje wskazany przelew
    /// z powrotem do dysponowania (CntrlPrzelewy.PrzywrocPlatnoscPrzekazana).
    /// </summary>
    public class FrmHBPrzegladDyspozycji : Form
    {
        private readonly Uprawnienia upr;
        private readonly CntrlPrzelewy cntrl;
        private readonly XOkresy okres;
        /// <summary>
        /// dsDane keeps everything that was loaded, while dsFiltr receives the filtered copy the
        /// grids display, so the Filtruj button works without calling the loader again.
        /// </summary>
        private readonly DSHBPrzegladDyspozycji dsDane = new DSHBPrzegladDyspozycji();
        private readonly DSHBPrzegladDyspozycji dsFiltr = new DSHBPrzegladDyspozycji();
        private readonly BindingSource bdsWysylki = new BindingSource();
        private readonly BindingSource bdsPrzelewy = new BindingSource();
        private readonly TextBox txtKonto = new TextBox { Name = "txtKonto" }, txtSySlow = new TextBox { Name = "txtSySlow" }, txtSyKth = new TextBox { Name = "txtSyKth" };
        private readonly DataGridView gridWysylki = new DataGridView { Name = "gridWysylki", Dock = DockStyle.Top, Height = 180, ReadOnly = true, AllowUserToAddRows = false };
        private readonly DataGridView gridPrzelewy = new DataGridView { Name = "gridPrzelewy", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public FrmHBPrzegladDyspozycji(Uprawnienia upr, CntrlPrzelewy cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Przegląd płatności przekazanych do dyspozycji";
            Size = new System.Drawing.Size(950, 600);
            StartPosition = FormStartPosition.CenterParent;
            Panel filtry = new Panel { Dock = DockStyle.Top, Height = 34 };
            string[] etykiety = { "Konto", "Słownik", "Kontrahent" };
            Control[] pola = { txtKonto, txtSySlow, txtSyKth };
            // Each label is 65 wide and its box starts right after it. The account box starts at
            // 70 and is 230 wide, x then moves to 310 and 475 for the two boxes 90 wide, and the
            // Filtruj button lands at 640.
            int x = 5;
            for (int i = 0; i < pola.Length; i++)
            {
                filtry.Controls.Add(new Label { Text = etykiety[i], Left = x, Top = 9, Width = 65 });
                pola[i].SetBounds(x + 65, 6, i == 0 ? 230 : 90, 22);
                filtry.Controls.Add(pola[i]);
                x += i == 0 ? 305 : 165;
            }
            Button btnFiltruj = new Button { Name = "btnFiltruj", Text = "&Filtruj", Left = x, Top = 5 };
            filtry.Controls.Add(btnFiltruj);
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };
            Button btnPrzywroc = new Button { Name = "btnPrzywroc", Text = "&Przywróć", AutoSize = true };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnPrzywroc });
            // Controls added later dock first. So the bottom buttons and the filter bar take their
            // space first, the dispatch grid sits under the filter bar, and the transfer grid
            // fills the rest.
            Controls.Add(gridPrzelewy);
            Controls.Add(gridWysylki);
            Controls.Add(filtry);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            bdsWysylki.DataSource = dsFiltr;
            bdsWysylki.DataMember = dsFiltr.HBDyspozycjePrzelewuWysylki.TableName;
            bdsPrzelewy.DataSource = dsFiltr;
            bdsPrzelewy.DataMember = dsFiltr.HBDyspozycjePrzelewu.TableName;
            gridWysylki.DataSource = bdsWysylki;
            gridPrzelewy.DataSource = bdsPrzelewy;
            // Filtruj also calls PokazPrzelewyWysylki itself, so the lower grid is refreshed even
            // when refilling does not change the current row.
            bdsWysylki.CurrentChanged += (s, e) => PokazPrzelewyWysylki();
            btnFiltruj.Click += (s, e) => Filtruj();
            btnPrzywroc.Click += (s, e) => Przywroc();
            Load += (s, e) => Odswiez();
        }

        private void Odswiez()
        {
            cntrl.DajDanePrzegladDyspozycji(dsDane);
            Filtruj();
        }

        private void Filtruj()
        {
            cntrl.FiltrujDanePrzegladDyspozycji(txtKonto.Text.Trim(), txtSySlow.Text.Trim(), txtSyKth.Text.Trim(), dsDane, dsFiltr);
            PokazPrzelewyWysylki();
        }

        private void PokazPrzelewyWysylki()
        {
            DataRowView w = bdsWysylki.Current as DataRowView;
            // With no dispatch selected, the filter 1 = 0 hides every transfer. Example: account
            // K1, dispatch 7 and period 1 give KontoNasze = 'K1' and NrWysylki = 7 and OkresO = 1;
            // only the account is quoted, with its quotes doubled.
            bdsPrzelewy.Filter = w == null ? "1 = 0" : string.Format("KontoNasze = '{0}' and NrWysylki = {1} and OkresO = {2}",
                w["KontoNasze"].ToString().Replace("'", "''"), w["NrWysylki"], w["OkresO"]);
        }

        private void Przywroc()
        {
            DataRowView w = bdsPrzelewy.Current as DataRowView;
            if (w == null) return;
            // The unboxing casts require OkresO and NrPrzelewu to be stored as int. If the lookup
            // returns null, the action ends without a message.
            HBDyspozycjePrzelewu przelew = cntrl.DajObiektPrzelewu((int)w["OkresO"], w["System"].ToString(), (int)w["NrPrzelewu"]);
            if (przelew == null) return;
            if (MessageBox.Show(this, "Przywrócić przelew nr " + przelew.nrPrzelewu + " do dysponowania?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // A failure is shown in a dialog instead of being passed on, and the reload below runs
            // whether or not the restore succeeded.
            try
            {
                cntrl.PrzywrocPlatnoscPrzekazana(przelew);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Nie udało się przywrócić przelewu", "Błąd", ex);
            }
            Odswiez();
        }
    }
}
