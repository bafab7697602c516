/*
 * Shows the additional debtor data form, either as a permission-gated dictionary or as a picker
 * returning the chosen entry; both paths pass the stored debtor, permissions, period and this
 * controller to the form.
 */
using System.Windows.Forms;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty
{
    public class CntrlMDTDaneDodatkowe
    {
        private Uprawnienia upr;
        private MDTDluznicy dluznik;
        private XOkresy okres;
        public CntrlMDTDaneDodatkowe(Uprawnienia upr, MDTDluznicy dluznik, XOkresy okres)
        {
            this.dluznik = dluznik;
            this.upr = upr;
            this.okres = okres;
        }

        public void PokazSlownik(IWin32Window parent)
        {
            // When permission is missing, a refusal message is shown and no form is created.
            if (!upr.CzyUprawniony("MDT", "SLOW", "DLUZNICY"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            using (FrmMDTDaneDodatkowe frm = new FrmMDTDaneDodatkowe(dluznik, this, upr, okres))
            {
                frm.ShowDialog(parent);
            }
        }

        public MDTDaneDodatkowe Szukaj(MDTDaneDodatkowe ent,IWin32Window parent)
        {
            MDTDaneDodatkowe wynik = null;
            using (FrmMDTDaneDodatkowe frm = new FrmMDTDaneDodatkowe(dluznik, this, upr, okres))
            {
                // Gives null unless the search ends with OK; wartosc is read before the using
                // block disposes the form.
                if (frm.Szukaj(ent, parent) == DialogResult.OK)
                    wynik = frm.wartosc;
            }
            return wynik;
        }

    }
}
