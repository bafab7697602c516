/*
 * Maintains the dictionary of transaction types for settlements in a reporting period, and can
 * also act as a picker. Each FrmSlownikNFK hook hands the work to CntrlFKRozrachTran. Wczytaj
 * fills the typed dataset and binds the grid, and the add and change hooks report success from the
 * controller's result. Szukaj turns the row the user picks into a FKRozrachTran object.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Słownik rodzajów transakcji rozrachunkowych okresu: przegląd, dopisanie, zmiana i usunięcie,
    /// a w trybie szukania wybór rodzaju
    /// </summary>
    public class FrmFKRozrachTran : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlFKRozrachTran cntrl;
        readonly XOkresy okres;
        readonly DSFKRozrachTran ds = new DSFKRozrachTran();

        public FrmFKRozrachTran(Uprawnienia upr, CntrlFKRozrachTran cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Rodzaje transakcji rozrachunkowych";
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        protected override void Wczytaj()
        {
            // The controller fills ds, and the grid is then bound to its FKRozrachTran table.
            cntrl.GetData(ds);
            grid.DataSource = ds.FKRozrachTran;
        }

        protected override bool Dodaj()
        {
            // Succeeds only when cntrl.Dodaj returns a non-null result. A null result counts as no
            // change.
            return cntrl.Dodaj(this) != null;
        }

        protected override bool Zmien(DataRow r)
        {
            // The grid row is converted to an entity before it goes to the controller, which shows
            // its own editing window with this form as owner.
            return cntrl.Modyfikuj(FKRozrachTran.DataRow2FKRozrachTran(r), this) != null;
        }

        protected override void Usun(DataRow r)
        {
            cntrl.Usun(FKRozrachTran.DataRow2FKRozrachTran(r));
        }

        /// <summary>Pokazuje słownik w trybie szukania; zwraca wybrany rodzaj albo null</summary>
        public FKRozrachTran Szukaj(IWin32Window oknoRodzica)
        {
            // A null row means nothing was chosen, and it is passed on as a null result instead of
            // being converted.
            DataRow r = SzukajWiersza(oknoRodzica);
            return r == null ? null : FKRozrachTran.DataRow2FKRozrachTran(r);
        }
    }
}
