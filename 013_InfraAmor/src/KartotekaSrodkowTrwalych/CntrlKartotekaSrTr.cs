/*
 * Shows the fixed-asset card form after a permission check, either modal or modeless, and also
 * uses that form as a picker that returns the chosen record. The controller keeps the permissions
 * and period objects it is built with, and passes them, with itself, to every form it creates. Two
 * helpers pick the nearest available year-month for card data and load component data into a
 * caller's DataSet.
 */
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using System.Data;
using Infra.Typy;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Infra.Amor.KartotekaSrodkowTrwalych
{
    [InfraExecutable("NAM", "Kartoteka środków trwałych")]
    public class
        CntrlKartotekaSrTr
    {
        private Uprawnienia upr;
        private XOkresy okres;

        public CntrlKartotekaSrTr(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlKartotekaSrTr DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlKartotekaSrTr(upr, okres);
        }


        [InfraExecutable("NAM", "Kartoteka środków trwałych"), InfraPerm("NAM", "KART", "SRTR")]
        public void PokazSlownik()
        {
            PokazSlownik(true, null);
        }

        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            // The same permission triple as on the attribute is checked here, so callers of this
            // overload are gated too.
            if (!upr.CzyUprawniony("NAM", "KART", "SRTR"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji(); return;
            }
            if (modal)
            {
                // The modal form is disposed once the dialog closes; the modeless one below must
                // outlive Show, so it is not disposed here.
                using (FrmKartotekaSrTr f = new FrmKartotekaSrTr(this, upr, okres))
                    f.ShowDialog(oknoRodzica);
            }
            else
            {
                FrmKartotekaSrTr f = new FrmKartotekaSrTr(this, upr, okres);
                f.Show(oknoRodzica);
            }
        }

        public RokMiesiac WyznaczRokMiesiacDlaKaSTra(RokMiesiac rokMiesiacPozadany)
        {
            RokMiesiac[] dRokMiesiac = AMNKaSTra.DajLataIMiesiace();
            RokMiesiac idealny;

            // If the requested value is absent, the greatest listed value below it is taken, and
            // if none is below it, the request itself comes back unchanged.
            if (dRokMiesiac.Contains(rokMiesiacPozadany))
                idealny = rokMiesiacPozadany;
            else
                idealny = dRokMiesiac.Where(m => m < rokMiesiacPozadany).DefaultIfEmpty(rokMiesiacPozadany).Max();

            return idealny;
        }

        public AMNKaSTra Szukaj(IWin32Window oknoRodzica, int? wybranyKrst, AMNKaSTra obiekt)
        {
            AMNKaSTra kasTra = null;
            using (FrmKartotekaSrTr f = new FrmKartotekaSrTr(this, upr, okres))
            {
                f.PrzyciskOKWidoczny = true;
                f.DaneWprowadzoneKRST = wybranyKrst;
                f.DaneWprowadzone = obiekt;
                // Only OK copies the selection back; any other result leaves null.
                if (f.ShowDialog(oknoRodzica) == DialogResult.OK)
                    kasTra = f.DaneWprowadzone;
            }
            return kasTra;
        }

        public void GetDataCzSkl(DataSet ds, int rok, int krst, string nrInw)
        {
            // Results are added to the passed DataSet.
            AMCzSkl.DajWszystko(rok, krst, nrInw, ds);
        }

    }
}
