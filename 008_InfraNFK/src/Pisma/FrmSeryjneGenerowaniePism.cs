using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.Pisma
{
    public partial class FrmSeryjneGenerowaniePism : Form
    {
        CntrlKalkulatorOdsetek cntrl;
        Uprawnienia upr;
        XOkresy okres;

        public FrmSeryjneGenerowaniePism(CntrlKalkulatorOdsetek cntrl, Uprawnienia upr, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
        }
    }
}
