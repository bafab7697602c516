/*
 * Opens the generic record editor on the leave plan table for the selected person. Only the person
 * number is fixed, so plans of every contract group load and PodstDodat is edited like any other
 * column.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.KP.Kadry.KPZATR;
using Infra.XInfra;

namespace Infra.KP.Kadry.KPEKP
{
    /// <summary>Plan urlopów osoby wybranej w kontekście (tabela KPPlanUrlopu) w oknie edycji zapisów osoby</summary>
    public class CntrlFrmPlanUrlopow
    {
        private readonly CtrlKPZATR ctrlKontekstowa;
        private readonly Uprawnienia upr;

        public CntrlFrmPlanUrlopow(CtrlKPZATR ctrlkpzatr, Uprawnienia upr, XOkresy okres)
        {
            ctrlKontekstowa = ctrlkpzatr;
            this.upr = upr;
        }

        public void OtwarcieOknaDoEdycji(Form oknowywolujace)
        {
            Dictionary<string, object> osoba = new Dictionary<string, object> { { "NrEwid", ctrlKontekstowa.WybranaOsoba.Osoba.nrEwid } };
            // With the key NrEwid, PodstDodat, OkresOd, changing the group or start date updates
            // the row found under the old values.
            using (FrmEdycjaZapisowOsoby frm = new FrmEdycjaZapisowOsoby(upr.DajDostepBd(), "Plan urlopów", "KPPlanUrlopu", new[] { "TypUmowy", "NrUmowy", "PodstDodat", "OkresOd", "OkresDo", "KodAbsencji", "Uwagi" },
                new[] { "NrEwid", "PodstDodat", "OkresOd" }, osoba))
                frm.ShowDialog(oknowywolujace);
        }
    }
}
