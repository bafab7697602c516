/*
 * Opens the TPK template list, but only for users holding the FK/SLOW/WZORCETPK permission, either
 * as a window or as a lookup that returns the chosen row. The form gets this controller, so it can
 * call GetData to load its dataset.
 */
using System.Windows.Forms;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK
{
    [InfraExecutable("Infra", "Wykaz wzorców TPK")]
    public class CntrlFKWykazWzorceTPK
    {
        Uprawnienia upr;
        XOkresy okres;
        public CntrlFKWykazWzorceTPK(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlFKWykazWzorceTPK DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlFKWykazWzorceTPK(upr, okres);
        }

        [InfraExecutable("NFK", "Wykaz wzorców TPK")]
        [InfraPerm("FK", "SLOW", "WZORCETPK")]
        public void PokazSlownik()
        {
            if (!upr.CzyUprawniony("FK", "SLOW", "WZORCETPK")) { Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji(); return; }
            // The parameterless entry opens a modal dialog with no owner window, and the overload
            // checks the permission again.
            PokazSlownik(true, null);
        }

        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            if (!upr.CzyUprawniony("FK", "SLOW", "WZORCETPK")) { Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji(); return; }

            FrmFKWykazWzorceTPK o = new FrmFKWykazWzorceTPK(upr, this, okres);
            if (modal)
                o.ShowDialog(oknoRodzica);
            else
                o.Show(oknoRodzica);
        }

        public FKWykazWzorceTPK Szukaj(IWin32Window oknoRodzica)
        {
            // A failed permission check returns null, so callers must handle null.
            if (!upr.CzyUprawniony("FK", "SLOW", "WZORCETPK")) { Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji(); return null; }

            FrmFKWykazWzorceTPK o = new FrmFKWykazWzorceTPK(upr, this, okres);
            return o.Szukaj(oknoRodzica);
        }

        internal DSFKWykazWzorceTPK GetData(DSFKWykazWzorceTPK ds)
        {
            // Clearing first leaves rows from an earlier load out of the refilled table.
            ds.FKWykazWzorceTPK.Clear();
            // The as cast yields null when the result is not a DSFKWykazWzorceTPK.
            return FKWykazWzorceTPK.DajWszystko(ds) as DSFKWykazWzorceTPK;
        }
    }
}
