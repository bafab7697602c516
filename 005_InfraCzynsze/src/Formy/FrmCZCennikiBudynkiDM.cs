/*
 * Dialog that adds a price or changes one in the controller's price list. Dodaj presets a new
 * price from the controller's price list, building and date, with an empty building code for the
 * base list. Modyfikuj opens a price that already exists. Both go through Pokaz, which builds the
 * fields and returns the price or null on cancel. Zapisz validates the input and inserts or
 * updates.
 */
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Dopisanie lub zmiana ceny w cenniku kontrolera (nrCennika) dla jego budynku, albo - w cenniku podstawowym -
    /// dla wszystkich budynków (pusty kod budynku): składnik cennika, data ceny i cena; przy zmianie tylko cena
    /// </summary>
    internal class FrmCZCennikiBudynkiDM : FrmCZEdycja
    {
        private CntrlCZCennikiBudynki cntrl;
        private bool cennikPodstawowy;
        private CZCennikiBudynki ent;
        private ComboBox cmbSkladnik;
        private DateTimePicker dtpDataCeny;
        private TextBox txtBudynek, txtCena;

        public FrmCZCennikiBudynkiDM(bool pCennikPodstawowy, Uprawnienia upr, CntrlCZCennikiBudynki cntrl, XOkresy okres)
        {
            this.cntrl = cntrl;
            cennikPodstawowy = pCennikPodstawowy;
        }

        public CZCennikiBudynki Dodaj(IWin32Window oknoRodzica)
        {
            // The base list is stored with an empty building code whatever building the controller
            // holds.
            return Pokaz(new CZCennikiBudynki { nrCennika = cntrl.nrCennika, kodBudynku = cennikPodstawowy ? "" : cntrl.kodBudynku, dataCeny = cntrl.dataCeny }, true, oknoRodzica);
        }

        public CZCennikiBudynki Modyfikuj(CZCennikiBudynki ent, IWin32Window oknoRodzica)
        {
            return Pokaz(ent, false, oknoRodzica);
        }

        CZCennikiBudynki Pokaz(CZCennikiBudynki ent, bool nowy, IWin32Window oknoRodzica)
        {
            this.ent = ent;
            this.nowy = nowy;
            Text = "Cennik " + ent.nrCennika + (nowy ? " - dopisywanie ceny" : " - zmiana ceny");
            txtBudynek = Tekst("txtBudynek", "Budynek", cennikPodstawowy ? "(cennik podstawowy)" : ent.kodBudynku, 10);
            txtBudynek.ReadOnly = true;
            DSCZSkladniki ds = cntrl.DajSkladniki(new DSCZSkladniki());
            // In edit mode the stored component is selected; for a new price null leaves the
            // list's default first item.
            cmbSkladnik = Lista("cmbSkladnik", "Składnik", ds.CZSkladniki, "KodSkladnika", "NazwaSkladnika", nowy ? null : ent.kodSkladnika);
            // The component and the date identify the price, so only the price can change in edit
            // mode.
            cmbSkladnik.Enabled = nowy;
            dtpDataCeny = Data("dtpDataCeny", "Cena od dnia", ent.dataCeny, false);
            dtpDataCeny.Enabled = nowy;
            // Format 0.00## keeps two to four decimals: 12.5 shows as 12.50, 12.3456 as 12.3456,
            // 12.34567 as 12.3457.
            txtCena = Tekst("txtCena", "Cena netto", ent.cena == null ? "" : ent.cena.Value.ToString("0.00##"), 20);
            return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
        }

        protected override bool Zapisz()
        {
            decimal cena;
            if (cmbSkladnik.SelectedValue == null)
                return Blad("Wybierz składnik", cmbSkladnik);
            // Zero is allowed; negative or unparsable text is rejected.
            if (!Liczba(txtCena, out cena) || cena < 0)
                return Blad("Podaj cenę", txtCena);
            string skladnik = cmbSkladnik.SelectedValue.ToString();
            // Duplicates are checked only when adding, on the date part of the picker, for the
            // same list, building and component.
            if (nowy && CZCennikiBudynki.DajObiekt(ent.nrCennika.Value, ent.kodBudynku, skladnik, dtpDataCeny.Value.Date) != null)
                return Blad("Cena składnika od tego dnia już jest w cenniku", dtpDataCeny);
            // The entity changes only after every check has passed, so a rejected input leaves it
            // as it was.
            ent.kodSkladnika = skladnik;
            ent.dataCeny = dtpDataCeny.Value.Date;
            ent.cena = cena;
            if (nowy) ent.Dopisz();
            else ent.Modyfikuj();
            return true;
        }
    }
}
