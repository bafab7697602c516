/*
 * Opens the media-install dictionary window and fills its dataset. Each call to PokazSlownik or
 * Szukaj builds a new form, handing it the stored permissions, period and this controller.
 * PokazSlownik shows the form modally or modelessly, and Szukaj returns whatever the form's own
 * Szukaj yields.
 */
extern alias Base;
using System.Windows.Forms;

using Base::Infra;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    public class CntrlXMediaInstal
    {
        public const string GrMediaEMail = "40EMAIL";
        public const string GrMediaTelStacj = "10TelStacj";
        public const string GrMediaTelKom = "30TelKom";
        public const string GrMediaFax = "20Fax";
        Uprawnienia upr;
        XOkresy okres;

        public CntrlXMediaInstal(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            FrmXMediaInstal frmXMediaInstal = new FrmXMediaInstal(upr, this, okres);

            // Prezentacja runs before the window is shown, in either mode.
            frmXMediaInstal.Prezentacja();
            if (modal)
                frmXMediaInstal.ShowDialog(oknoRodzica);
            else
                frmXMediaInstal.Show(oknoRodzica);
        }

        public XMediaInstal Szukaj(IWin32Window oknoRodzica)
        {
            FrmXMediaInstal frmXMediaInstal = new FrmXMediaInstal(upr, this, okres);

            return frmXMediaInstal.Szukaj(oknoRodzica);
        }

        internal void GetData(DSXMediaInstal ds)
        {
            // Clearing first keeps rows from an earlier load out of the refilled table.
            ds.XMediaInstal.Clear();
            XMediaInstal.DajWszystko(ds);
        }
    }
}
