using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.Pisma
{
    public partial class FrmDokumenty : Form
    {
        CntrlKalkulatorOdsetek cntrl;
        Uprawnienia upr;
        XOkresy okres;

        public FrmDokumenty(CntrlKalkulatorOdsetek cntrl, Uprawnienia upr, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
        }

        public void SetFilter(string typDok, string symbDok, DateTime dataUtworz)
        {
        }
    }
}
