/*
 * Shows a modal details form for one payment and fills a caller-supplied DataSet for it through a
 * static loader. The permissions and period objects given to the constructor are passed to every
 * form it opens.
 */
using System.Data;
using System.Windows.Forms;

using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty {
    public class CntrlMDTWplatySzczegolyWITD {

        Uprawnienia upr;
        XOkresy okres;

        public CntrlMDTWplatySzczegolyWITD(Uprawnienia upr, XOkresy okres) {
            this.upr = upr;
            this.okres = okres;
        }

        public void Pokaz(MDTWplatyWITD wplata, IWin32Window owner) {
            // The using block disposes the form once ShowDialog returns.
            using (FrmMDTWplatySzczegolyWITD f = new FrmMDTWplatySzczegolyWITD(wplata, this, upr, okres)) {
                f.ShowDialog(owner);
            }
        }

        public void GetData(MDTWplatyWITD wplata, DataSet ds) {
            // Results go into the caller's DataSet.
            MDTWplatySzczegolyWITD.DajWszystkoRodzWplatyO(wplata, ds);
        }
    }
}
