/*
 * Opens a modal interest form for a reminder record and loads its data; the form gets this
 * controller along with the stored permissions and period, so it can call back into GetData.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.Mandaty;


namespace Infra.Mandaty
{
    public class CntrlMDTUpomnieniaOdsetkiW
    {
        private Uprawnienia upr;
        private XOkresy okres;

        public CntrlMDTUpomnieniaOdsetkiW(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public void Pokaz(MDTUpomnieniaW upom, IWin32Window owner)
        {
            // The using block disposes of the form once the modal dialog closes.
            using (FrmMDTUpomnieniaOdsetkiW c = new FrmMDTUpomnieniaOdsetkiW(upom, this,upr,okres))
            {
                c.ShowDialog(owner);
            }
        }

        public void GetData(MDTUpomnieniaW upom, DataSet ds)
        {
            MDTUpomnieniaOdsetkiW.DajWszystko(upom, ds);
        }
    }
}
