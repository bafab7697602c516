/*
 * Opens the FrmMDTKaucje form modally, either as a permission-gated dictionary view or as a lookup
 * that returns a selection. Both entry points hand the stored upr and okres to the form they
 * create.
 */
using System.Windows.Forms;

using Infra;
using Infra.Standardy;

namespace Infra.Mandaty
{
    [Infra.Formy.InfraExecutable("MDT", "Kaucje")]
    public class CntrlMDTKaucje
    {
        Infra.Bezpieczenstwo.Uprawnienia upr;
        Infra.XInfra.XOkresy okres;
        public CntrlMDTKaucje(Infra.Bezpieczenstwo.Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlMDTKaucje DajUchwyt(Infra.Bezpieczenstwo.Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            return new CntrlMDTKaucje(upr, okres);
        }

        [Infra.Formy.InfraExecutable("MDT", "Kaucje")]
        [Infra.Formy.InfraPerm("MDT", "SLOW", "KAUCJE")]
        public void PokazSlownik()
        {
            PokazSlownik(null);
        }

        public void PokazSlownik(IWin32Window parent)
        {
            // Repeats the check the InfraPerm attribute declares; on failure it shows the
            // no-permission message and returns before any form exists.
            if (upr.CzyUprawniony("MDT", "SLOW", "KAUCJE") == false)
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            // Passes null for both the entity and the debtor, so the form opens with neither set.
            using (FrmMDTKaucje frm = new FrmMDTKaucje(this, upr, okres, null, null))
            {
                frm.ShowDialog(parent);
            }
        }

        /// <summary>
        /// Unlike PokazSlownik, this path performs no permission check.
        /// </summary>
        public MDTKaucje Szukaj(IWin32Window owner, MDTDluznicy dluznik, MDTKaucje ent = null)
        {
            using (FrmMDTKaucje frm = new FrmMDTKaucje(this, upr, okres, ent, dluznik))
            {
                // PokazOK is called before ShowDialog so that it takes effect before the modal
                // loop starts.
                frm.PokazOK();
                frm.ShowDialog(owner);
                // The result is read inside the using block, before the form is disposed.
                return frm.DaneWprowadzoneMDTKaucje;
            }
        }
    }
}
