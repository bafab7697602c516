/*
 * Opens the professional-qualification records of one person: the caller stores the chosen
 * personnel numbers with WybierzOsoby, then WywolanieXKOPEWOS_UPRZAWOD shows a modal record editor
 * over table KPKOPUprZawod fixed to the first of them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.KP.Kadry.KPEWOS
{
    /// <summary>Ewidencja osobowa wybranej osoby: uprawnienia zawodowe w oknie edycji zapisów osoby</summary>
    public class CtrlKPEWOS
    {
        private Uprawnienia upr;
        private XOkresy okres;
        private int[] wybraneOsoby = new int[0];

        public CtrlKPEWOS(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CtrlKPEWOS DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CtrlKPEWOS(upr, okres);
        }

        public void WybierzOsoby(int[] nrEwid)
        {
            // Null is turned into an empty array, so the field is never null.
            wybraneOsoby = nrEwid ?? new int[0];
        }

        /// <summary>Uprawnienia zawodowe pierwszej wybranej osoby</summary>
        public void WywolanieXKOPEWOS_UPRZAWOD(Form okno)
        {
            // NrEwid is fixed to the first selected person, so any other selected people are
            // ignored; First throws InvalidOperationException on an empty selection, so at least
            // one number must be chosen before this call.
            using (FrmEdycjaZapisowOsoby frm = new FrmEdycjaZapisowOsoby(upr.DajDostepBd(), "Uprawnienia zawodowe", "KPKOPUprZawod", new[] { "KodUprZawod", "DataNabycia", "DataWaznosci" },
                new[] { "NrEwid", "KodUprZawod", "DataNabycia" }, new Dictionary<string, object> { { "NrEwid", wybraneOsoby.First() } }))
                frm.ShowDialog(okno);
        }
    }
}
