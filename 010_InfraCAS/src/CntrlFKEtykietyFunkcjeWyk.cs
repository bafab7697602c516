/*
 * Shows a modal dialog for label functions and loads its data. DajUchwyt builds a controller
 * holding the permissions and period, PokazSlownik hands both plus the controller itself to the
 * form, and GetData fills the dataset.
 */
using System.Windows.Forms;

using Infra.Bezpieczenstwo;
using Infra.NFK;
using Infra.XInfra;

using Infra.Formy;


namespace Infra.CAS
{
    [Infra.Formy.InfraExecutable("Infra", "FKEtykietyFunkcjeWyk")]
    public class CntrlFKEtykietyFunkcjeWyk
    {
        private Uprawnienia upr;
        private XOkresy okres;

        public CntrlFKEtykietyFunkcjeWyk(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlFKEtykietyFunkcjeWyk DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlFKEtykietyFunkcjeWyk(upr, okres);
        }

        [Infra.Formy.InfraExecutable("NFK", "CAS - Funkcje etykiet")]
        public void PokazSlownik()
        {
            // The using block disposes the form after ShowDialog returns, because WinForms does
            // not dispose a modal form when it closes.
            using (FrmFKEtykietyFunkcjeWyk dlg = new FrmFKEtykietyFunkcjeWyk(upr, this, okres))
            {
                dlg.ShowDialog();
            }
        }

        internal void GetData(DSFKEtykietyFunkcjeWyk ds)
        {
            // Emptying the table first drops rows left from an earlier load before DajWszystko
            // fills the dataset.
            ds.FKEtykietyFunkcjeWyk.Clear();
            FKEtykietyFunkcjeWyk.DajWszystko(ds);
        }
    }
}
