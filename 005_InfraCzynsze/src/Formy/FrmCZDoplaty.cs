/*
 * Lists subsidies in a grid: all of them, or only the controller's tenant when czLokator is set.
 * Adding, editing and deleting go through the controller and CZDoplaty.
 */
using System.Data;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Rejestr dopłat: dopłaty lokatorów (lokatora kontrolera, gdy go podano) z dopisywaniem, zmianą i usuwaniem
    /// </summary>
    public class FrmCZDoplaty : FrmCZSlownik
    {
        private CtrlCZDoplaty cntrl;
        private DSCZDoplaty ds = new DSCZDoplaty();

        internal FrmCZDoplaty(Uprawnienia upr, CtrlCZDoplaty cntrl, XOkresy okres)
            : base("Czynsze - rejestr dopłat", upr, okres)
        {
            this.cntrl = cntrl;
        }

        protected override DataTable Wczytaj()
        {
            // czLokator decides between all subsidies and one tenant's; the same choice is made
            // again in Dopisz.
            return (cntrl.czLokator == null ? cntrl.DajDane(ds) : cntrl.DajDaneLokator(cntrl.czLokator, ds)).CZDoplaty;
        }

        protected override bool Dopisz()
        {
            CZDoplaty nowa = cntrl.czLokator == null ? cntrl.Dodaj(this) : cntrl.DodajDlaLokatora(cntrl.czLokator, this);
            if (nowa == null) return false;
            // nrDoplaty lets the base grid select the new row after the reload.
            kluczPoOdswiezeniu = new object[] { nowa.nrDoplaty.Value };
            return true;
        }

        protected override bool Zmien(DataRow r) { return cntrl.Modyfikuj(CZDoplaty.DataRow2CZDoplaty(r), this) != null; }

        /// <summary>
        /// The object is rebuilt from the grid row, and its own Usun removes it.
        /// </summary>
        protected override void Usun(DataRow r) { CZDoplaty.DataRow2CZDoplaty(r).Usun(); }
    }
}
