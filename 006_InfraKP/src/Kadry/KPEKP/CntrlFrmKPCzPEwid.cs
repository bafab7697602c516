/*
 * Opens the generic per-person record editor on the working time register for the person selected
 * in the context control. Calling UstawWarunkiPoczatkowe first chooses the contract group; without
 * it the primary group is used. The person number and group code become fixed values, while twelve
 * columns are editable and four form the key.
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
    /// <summary>Ewidencja czasu pracy osoby wybranej w kontekście, w grupie umów z warunków początkowych (tabela KPCzPEwid) w oknie edycji zapisów osoby</summary>
    public class CntrlFrmKPCzPEwid
    {
        private readonly CtrlKPZATR ctrlKontekstowa;
        private readonly Uprawnienia upr;
        /// <summary>
        /// Null until UstawWarunkiPoczatkowe is called.
        /// </summary>
        private WarunkiAkcjiGrupowej warunki;

        public CntrlFrmKPCzPEwid(CtrlKPZATR ctrlkpzatr, Uprawnienia upr, XOkresy okres)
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
            // WybranaOsoba must be set before opening. Both entries filter the loaded rows and
            // fill new ones.
            Dictionary<string, object> osoba = new Dictionary<string, object> { { "NrEwid", ctrlKontekstowa.WybranaOsoba.Osoba.nrEwid }, { "PodstDodat", grupa.DajKod() } };
            // The key has LpZapisu but not PodstDodat. The dialog is disposed when it closes.
            using (FrmEdycjaZapisowOsoby frm = new FrmEdycjaZapisowOsoby(upr.DajDostepBd(), "Ewidencja czasu pracy", "KPCzPEwid", new[] { "TypUmowy", "NrUmowy", "LpZapisu", "DataDD", "RodzajDnia", "KodGodzin", "DataRozp", "GodzRozp", "DataZak", "GodzZak", "GodzPracy", "Uwagi" },
                new[] { "NrEwid", "TypUmowy", "NrUmowy", "LpZapisu" }, osoba))
                frm.ShowDialog(oknowywolujace);
        }
    }
}
