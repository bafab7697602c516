/*
 * Opens a modal details dialog for one payment, handing the form this controller plus the stored
 * permissions and period objects.
 */
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using System.Data;
using System.Windows.Forms;

namespace Infra.Mandaty
{
    public class CntrlMDTWplatySzczegolyW
    {
        Infra.Bezpieczenstwo.Uprawnienia upr;
        XOkresy okres;

        public CntrlMDTWplatySzczegolyW(Infra.Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public void Pokaz(MDTWplatyW wplata, IWin32Window owner)
        {
            // The using block disposes the form after the modal dialog closes, because ShowDialog
            // does not dispose it.
            using (FrmMDTWplatySzczegolyW c = new FrmMDTWplatySzczegolyW(wplata,this, upr, okres))
            {
                c.ShowDialog(owner);
            }
        }


        /// <summary>
        /// Passes the payment and the caller's DataSet on to a static helper; nothing is returned.
        /// </summary>
        public void GetData(MDTWplatyW wplata, DataSet ds)
        {
            MDTWplatySzczegolyW.DajWszystkoRodzWplatyO(wplata, ds);
        }
    }
}
