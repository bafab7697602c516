/*
 * Recalculates one month's charges after prices change. The constructor fills the price-list
 * dropdown and presets the controller's list and the current year and month. Zapisz checks the
 * inputs and that some component uses the chosen list. It then runs
 * CZNaliczeniaMc.PrzeliczWgCennika and shows how many items were recalculated.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Przeliczenie naliczeń miesiąca po zmianie cen w cenniku: wybór cennika, roku i miesiąca; OK przelicza
    /// naliczenia składników tego cennika (CZNaliczeniaMc.PrzeliczWgCennika) i podaje ich liczbę
    /// </summary>
    internal class FrmCZCennikiPrzeliczOplaty : FrmCZEdycja
    {
        private CntrlCZCennikiBudynki cntrl;
        private ComboBox cmbCennik;
        private TextBox txtRok, txtMc;

        public FrmCZCennikiPrzeliczOplaty(Uprawnienia upr, CntrlCZCennikiBudynki cntrl, XOkresy okres)
        {
            this.cntrl = cntrl;
            Text = "Przeliczenie opłat po zmianie w cenniku";
            DSCZSkladniki ds = new DSCZSkladniki();
            CZCennikiBudynki.DajNumeryCennikow(ds);
            // The cast to object lets the conditional mix an int with null; null keeps the default
            // first item.
            cmbCennik = Lista("cmbCennik", "Cennik", ds.Cenniki, "NrCennika", "NrCennika", cntrl.nrCennika >= 0 ? (object)cntrl.nrCennika : null);
            // Defaults to today's year and month.
            txtRok = Tekst("txtRok", "Rok", DateTime.Today.Year.ToString(), 4);
            txtMc = Tekst("txtMc", "Miesiąc", DateTime.Today.Month.ToString(), 2);
        }

        protected override bool Zapisz()
        {
            int rok, mc;
            if (cmbCennik.SelectedValue == null)
                return Blad("Wybierz cennik", cmbCennik);
            // The year must lie in 1900-2999 and the month in 1-12, so an entry such as 13 is
            // rejected before anything is recalculated.
            if (!int.TryParse(txtRok.Text, out rok) || rok < 1900 || rok > 2999)
                return Blad("Podaj rok", txtRok);
            if (!int.TryParse(txtMc.Text, out mc) || mc < 1 || mc > 12)
                return Blad("Podaj miesiąc (1-12)", txtMc);
            int nrCennika = Convert.ToInt32(cmbCennik.SelectedValue);
            // Stops a run for a price list that prices no component, since it would change
            // nothing.
            if (!cntrl.CzySaSkladnikiDlaCennika(nrCennika))
                return Blad("Cennikiem " + nrCennika + " nie jest wyceniany żaden składnik", cmbCennik);
            int n = CZNaliczeniaMc.PrzeliczWgCennika(nrCennika, rok, mc);
            // The message is shown before true is returned, and the dialog closes after it is
            // dismissed.
            OknaDialogowe.AsteriskSzablon("Przeliczono pozycji naliczeń: " + n, "Przeliczenie opłat", this);
            return true;
        }
    }
}
