/*
 * Maintains the list of TPK chart-of-accounts projects and also serves as a picker of one project.
 * Loading, adding, changing and deleting are the FrmSlownikNFK hooks, and each one hands the work
 * to CntrlFKWykazProjektyTPK. Add and change report success from whether the controller returns an
 * object. Szukaj converts the row the user picks into a FKWykazProjektyTPK.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Słownik "Wykaz projektów TPK": przegląd, dopisanie, zmiana i usunięcie projektu planu kont,
    /// a w trybie szukania wybór projektu
    /// </summary>
    public class FrmFKWykazProjektyTPK : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlFKWykazProjektyTPK cntrl;
        readonly XOkresy okres;
        readonly DSFKWykazProjektyTPK ds = new DSFKWykazProjektyTPK();

        public FrmFKWykazProjektyTPK(Uprawnienia upr, CntrlFKWykazProjektyTPK cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Wykaz projektów TPK";
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        protected override void Wczytaj()
        {
            // The controller fills the typed dataset, and the grid shows its FKWykazProjektyTPK
            // table.
            cntrl.GetData(ds);
            grid.DataSource = ds.FKWykazProjektyTPK;
        }

        protected override bool Dodaj()
        {
            // Succeeds only when the controller returns a non-null object.
            return cntrl.Dodaj(this) != null;
        }

        protected override bool Zmien(DataRow r)
        {
            // The selected DataRow becomes an entity before it is passed on. A null result from
            // the controller means no change.
            return cntrl.Modyfikuj(FKWykazProjektyTPK.DataRow2FKWykazProjektyTPK(r), this) != null;
        }

        protected override void Usun(DataRow r)
        {
            cntrl.Usun(FKWykazProjektyTPK.DataRow2FKWykazProjektyTPK(r));
        }

        /// <summary>Pokazuje słownik w trybie szukania; zwraca wybrany projekt albo null</summary>
        public FKWykazProjektyTPK Szukaj(IWin32Window oknoRodzica)
        {
            // Returns null when the search ends without a row.
            DataRow r = SzukajWiersza(oknoRodzica);
            return r == null ? null : FKWykazProjektyTPK.DataRow2FKWykazProjektyTPK(r);
        }
    }
}
