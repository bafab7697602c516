/*
 * Opens the generic per-person record editor on the remote work request table for the selected
 * person. The contract group comes from the initial conditions when they were set, otherwise the
 * primary group. Person number and group code are fixed values, and nine columns are editable.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.KP.Kadry.KPZATR;
using Infra.XInfra;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Kadry.KPEKP
{
    /// <summary>Wnioski o pracę zdalną osoby wybranej w kontekście, w grupie umów z warunków początkowych (tabela KPWnioskiPracaZdalna) w oknie edycji zapisów osoby</summary>
    public class CntrlFrmKPWnioskiPracaZdalna
    {
        private readonly CtrlKPZATR ctrlKontekstowa;
        private readonly Uprawnienia upr;
        /// <summary>
        /// Stays null when no initial conditions were given, which selects the primary group.
        /// </summary>
        private WarunkiAkcjiGrupowej warunki;

        public CntrlFrmKPWnioskiPracaZdalna(CtrlKPZATR ctrlkpzatr, Uprawnienia upr, XOkresy okres)
        {
            ctrlKontekstowa = ctrlkpzatr;
            this.upr = upr;
        }

        public void UstawWarunkiPoczatkowe(WarunkiAkcjiGrupowej warunki)
        {
            this.warunki = warunki;
        }

        public void OtwarcieOknaDoEdycji(Form oknowywolujace)
        {
            // grupa umów (podstawowe/dodatkowe) z warunków początkowych
            TypUmowyOPraceEnum grupa = warunki != null ? warunki.TypUmowy : TypUmowyOPraceEnum.Podstawowa;
            // WybranaOsoba must be set on the context control. Both entries act as load filter and
            // as values of added rows.
            Dictionary<string, object> osoba = new Dictionary<string, object> { { "NrEwid", ctrlKontekstowa.WybranaOsoba.Osoba.nrEwid }, { "PodstDodat", grupa.DajKod() } };
            // DataWniosku is part of the key, so changing a request's date in the grid updates the
            // row stored under its old date.
            using (FrmEdycjaZapisowOsoby frm = new FrmEdycjaZapisowOsoby(upr.DajDostepBd(), "Wnioski o pracę zdalną", "KPWnioskiPracaZdalna", new[] { "TypUmowy", "NrUmowy", "DataWniosku", "NumerWniosku", "OdDnia", "DoDnia", "TrybUdzielenia", "AdresPracyZdalnej", "Akceptacja" },
                new[] { "NrEwid", "TypUmowy", "NrUmowy", "PodstDodat", "DataWniosku" }, osoba))
                frm.ShowDialog(oknowywolujace);
        }
    }
}
