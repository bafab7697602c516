/*
 * Fills the counterparty fields when a counterparty is chosen from the list and recomputes its
 * default bank account. DaneChanged is raised only once at the end, not once for each field
 * changed.
 */
using System;

using Infra.XInfra;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    public partial class UcDaneKontrahenta
    {
        /// <summary>
        /// Wybrany kontrahent listy: symbol do danych wprowadzonych, a z kartoteki kontrahentów słownika (tryb 0) jego nazwy, kraj, NIP
        /// i adres; konta bankowe kontrahenta z kontem domyślnym na dzień sporządzenia dowodu. DaneChanged raz, na końcu.
        /// </summary>
        private void cmbSyKth2_ValueChanged(object sender, EventArgs e)
        {
            var wybrany = this.cmbSyKth2._WybranyKontrahent;
            // The previous flag value is restored afterwards, not simply cleared, so a caller that
            // already suppresses DaneChanged keeps suppressing it.
            bool pierwotna = this.blokadaZdarzeniaDaneChanged;
            this.blokadaZdarzeniaDaneChanged = true;

            // The counterparty card is read only in mode 0. In other modes only the short name
            // from the list entry is copied.
            XSlKth kth = wybrany != null && this.cmbJakKontrahent.SelectedIndex == 0 ? XSlKth.DajObiekt(wybrany.SySlow, wybrany.SyKth) : null;
            if (kth != null)
            {
                this.txtNaSkrKth.Text = kth.naSkrKth;
                this.txtNazwa1.Text = kth.naKth1;
                this.txtNazwa2.Text = kth.naKth2;
                this.txtNazwa3.Text = kth.naKth3;
                this.txtNazwa4.Text = kth.naKth4;
                XPanstwa panstwo = string.IsNullOrEmpty(kth.syKraj) ? null : XPanstwa.DajObiekt(kth.syKraj);
                this.cmbKraj.SelectedValue = string.IsNullOrEmpty(kth.syKraj) ? null : kth.syKraj;
                // EU countries other than PL get the country code, a space and the EU NIP; for
                // example, DE gives "DE " followed by nIPUE. Poland, non-EU countries and an empty
                // country get the plain NIP.
                this.txtNIP.Text = panstwo != null && kth.syKraj != "PL" && panstwo.czyUE ? kth.syKraj + " " + kth.nIPUE : kth.nIP;
                this.txtKod.Text = kth.kodPoczt;
                // A city id of 0 is passed on as -1.
                this.cmbMiasto.SelectedValue = kth.idMiejscowosc != 0 ? kth.idMiejscowosc : -1;
                this.txtUlica.Text = kth.ulica;
                this.txtDom.Text = kth.nrDomu;
                this.txtLokal.Text = kth.nrLokalu;
            }
            else if (wybrany != null)
            {
                this.txtNaSkrKth.Text = wybrany.NazwaSkr;
            }

            this.DaneWprowadzoneSyKth = wybrany?.SyKth;
            this.GetDataXKontaBankowe();
            // With no counterparty, or no default account on the preparation date, the account
            // list ends with nothing selected (-1).
            var kontoDomyslne = wybrany == null ? null : XKontaBankowe.DajKontoDomyslne(this.DaneWprowadzoneSySlow, wybrany.SyKth, this.dowodDtSporzadzenia);
            this.cmbNumerKonta.SelectedIndex = kontoDomyslne == null ? -1 : this.ZnajdzIndeksKonta(kontoDomyslne.syKraj, kontoDomyslne.nrBanku, kontoDomyslne.nrKonta);

            this.blokadaZdarzeniaDaneChanged = pierwotna;
            this.OnDaneChanged();
        }
    }
}
