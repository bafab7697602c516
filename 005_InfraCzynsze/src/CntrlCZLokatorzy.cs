/*
 * Controller for the tenants dictionary of the rent module. It opens the main tenant form only
 * when the user holds the CZYNSZE/SLOWNIKI/WIDOK permission, and it opens the add/modify form and
 * two report windows. It passes itself, the permissions and the period to every form it creates.
 * It also fills data sets through static loaders. The public fields kodBudynku, nrDomu, nrLokalu,
 * kodMiasta and kodUlicy hold the current selection, and the tenant and premises loaders filter by
 * kodBudynku and nrDomu.
 */
using System;
using System.Linq.Expressions;

using Infra.Formy;
using Infra.Bazy;
using Infra.Standardy;
using System.Windows.Forms;
using Infra.XInfra;

namespace Infra.Czynsze
{
    [InfraExecutable("CZM", "Czynsze")]
    [DbVersion(2, 80)]
    public class CntrlCZLokatorzy
    {
        private XOkresy                      okres;

        public  CZLokatorzy                  czLokatorzy;
        public  CZLokatorzyZmiany            czLokatorzyZmiana;
        
        private FrmCZLokatorzy frmMain;

        private Infra.Bezpieczenstwo.Uprawnienia upr;

        public String kodBudynku    = "";
        public String nrDomu        = "";
        public String nrLokalu      = "";

        public int kodMiasta;
        public int kodUlicy;

        /// <summary>
        /// Stores the permission object and the period, which are later handed unchanged to each
        /// form this controller builds.
        /// </summary>
        public CntrlCZLokatorzy(Infra.Bezpieczenstwo.Uprawnienia pUpr, Infra.XInfra.XOkresy okres)
        {
            this.upr = pUpr;
            this.okres = okres;
        }

        /// <summary>
        /// Factory that returns a fresh controller on every call; nothing is cached or shared
        /// between instances.
        /// </summary>
        public static CntrlCZLokatorzy DajUchwyt(Infra.Bezpieczenstwo.Uprawnienia pUpr
                                                , Infra.XInfra.XOkresy          okres)
        {

            return new CntrlCZLokatorzy(pUpr, okres);
        }

        [InfraExecutable("CZM", "Czynsze: Lokatorzy")]
        [InfraPerm("CZYNSZE", "SLOWNIKI", "WIDOK")]
        public void PokazSlownik()
        {
            // Without the permission, only the no-permission message is shown and no form is
            // created.
            if (upr.CzyUprawniony("CZYNSZE", "SLOWNIKI", "WIDOK"))
            {
                frmMain = new FrmCZLokatorzy(upr, this, okres);
                frmMain.ShowDialog();
                return;
            }
            OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

        public void PokazSlownik(string pKodBudynku, IWin32Window oknoRodzica)
        {
            if (upr.CzyUprawniony("CZYNSZE", "SLOWNIKI", "WIDOK"))
            {
                // The building's city and street codes are copied into the public fields before
                // the form is built, so the form receives a controller already holding them.
                // nrDomu is not set here and keeps its previous value.
                CZBudynki cZBudynki = CZBudynki.DajObiekt(pKodBudynku);
                kodMiasta = cZBudynki.kodMiasta.Value;
                kodUlicy = cZBudynki.kodUlicy.Value;
                kodBudynku = pKodBudynku;
                frmMain = new FrmCZLokatorzy(upr, this, okres);
                frmMain.ShowDialog(oknoRodzica);
                return;
            }
            OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

        public  CZLokatorzy Dodaj(IWin32Window oknoRodzica)
        {
            // Each call builds a new add/modify form and returns whatever entity that form's Dodaj
            // produces.
            FrmCZLokatorzyDM frmMain = new FrmCZLokatorzyDM(upr, this, okres);
            return frmMain.Dodaj(oknoRodzica);
        }

        public CZLokatorzy Modyfikuj(CZLokatorzy ent, IWin32Window oknoRodzica)
        {
            FrmCZLokatorzyDM frmMain = new FrmCZLokatorzyDM(upr, this, okres);
            return frmMain.Modyfikuj(ent, oknoRodzica);
        }

        #region METODY

        public DSCZLokale DajDane(DSCZLokale ds)
        {
            // Empties the whole data set, then reloads cities, streets, buildings and premises,
            // and loads tenants last through DajLokatorow.
            ds.Clear();
            XSlMiast.DajWszystkoDlaCzynsze(ds, "PL");
            CZSlUlic.DajWszystko(ds);
            CZBudynki.DajWszystko(ds);
            CZLokale.DajWszystko(ds);
            DajLokatorow(ds);
            return ds;
        }

        public DSCZLokale DajLokatorow(DSCZLokale ds)
        {
            ds.CZLokatorzy.Clear();
            // Both building and house number must be non-blank. For example, kodBudynku "B1" with
            // an empty nrDomu leaves the tenants table empty.
            if (!string.IsNullOrWhiteSpace(kodBudynku) &&
                !string.IsNullOrWhiteSpace(nrDomu))
            {
                CZLokatorzy.DajWszystkoDoGridaCZLokatorzy(kodBudynku, nrDomu, ds);   
            }
            return ds;
        }

        public DSCZFormyWlasnosci DajFormyWlasnosci(DSCZFormyWlasnosci ds)
        {
            ds.CZFormyWlasnosci.Clear();
            CZFormyWlasnosci.DajWszystko(ds);
            return ds;
        }

        public DSCZLokale DajLokale(DSCZLokale ds)
        {
            ds.CZLokale.Clear();
            // Unlike DajLokatorow, this calls the loader without checking for blank building or
            // house number.
            CZLokale.DajWszystkoBudynekNrDomu(kodBudynku, nrDomu, ds);
            return ds;
        }

        public DSLokatorzy DajKontrahentow(DSLokatorzy ds)
        {
            ds.XNagObEw.Clear();
            // Adds one row of empty strings, zeros, false flags and today's dates as the first
            // XNagObEw row, before the contractor rows of category 'K' are loaded.
            ds.XNagObEw.AddXNagObEwRow("", "", "", 0, "", "", "", "",
       		                0, 0, false, "", "", "", "", false, false, "", "", false, false, "", DateTime.Today, "", "", DateTime.Today);
            ds.XSlKth.Clear();
            XNagObEw.DajWszystkoSingleTableKategoria(ds, 'K');
            return ds;
        }

        #endregion

        #region WYDRUKI

        [InfraExecutable("CZM", "Czynsze: Lokatorzy: Zestawienie bieżących wymiarów opłat czynszu")]
        public void Wydruk01()
        {
            // The using block disposes the report window as soon as PokazWydruk returns.
            using (FrmCZLokatorzyWydruk01 window = new FrmCZLokatorzyWydruk01(upr, this, okres))
            {
                window.PokazWydruk(null);
            }
        }

        [InfraExecutable("CZM", "Czynsze: Lokatorzy: Lista najemców / właścicieli lokali")]
        public void Wydruk02()
        {
            using (FrmCZLokatorzyWydruk02 window = new FrmCZLokatorzyWydruk02(upr, this, okres))
            {
                window.PokazWydruk(null);
            }
        }

        #endregion

    }
}
