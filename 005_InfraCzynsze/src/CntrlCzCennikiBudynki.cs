/*
 * Opens the building price-list forms after a permission check and holds the selection state they
 * work on: price-list number, building code, component code, price date and the city and street
 * codes. Each form is given this controller, so anything set on it before the form is built is
 * visible to that form. PokazSlownik, Dodaj and Modyfikuj set nrCennika before creating their
 * forms. DajSkladniki later reads whatever nrCennika holds at that moment.
 */
using System;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Wydruki;
using C1.Win.C1Input;
using Infra.Formy;
using System.Windows.Forms;
using Infra.XInfra;

namespace Infra.Czynsze
{
    [InfraExecutable("CZM", "Czynsze")]
    [DbVersion(4, 67)]
    class CntrlCZCennikiBudynki
    {
        public CZCennikiBudynki czCennikiBudynki;
        public CZSkladniki czSkladnik;
        /// <summary>
        /// Stays -1 until a caller sets it, and DajSkladniki queries with the current value as is.
        /// </summary>
        public int nrCennika = -1;
        public string kodBudynku = "";
        public string kodSkladnika = "";
        public DateTime dataCeny = DateTime.Today;
        public int kodMiasta;
        public int kodUlicy;

        XOkresy okres;
        FrmCZCennikiBudynki frmMain;
        Uprawnienia upr;

        public CntrlCZCennikiBudynki( Uprawnienia pUpr, XOkresy okres )
        {
            upr = pUpr;
            this.okres = okres;
        }
        /// <summary>
        /// Builds a new controller on every call, so no state carries over between callers.
        /// </summary>
        public static CntrlCZCennikiBudynki DajUchwyt( Uprawnienia pUpr, XOkresy okres )
        {
            return new CntrlCZCennikiBudynki( pUpr, okres );
        }
        [InfraExecutable( "CZM", "Czynsze: Przeliczenie opłat po zmianie w cenniku" )]
        [InfraPerm( "CZYNSZE", "SLOWNIKI", "WIDOK" )]
        public void PrzeliczOpłatyPoZmianieCennika()
        {
            // Checks the same module, area and right that the attribute declares, and stops before
            // any form is created.
            if( upr.CzyUprawniony( "CZYNSZE", "SLOWNIKI", "WIDOK" ) == false ) { OknaDialogowe.BrakUprawnieniaDoFunkcji(); return; }

            FrmCZCennikiPrzeliczOplaty frm = new FrmCZCennikiPrzeliczOplaty( upr, this, okres );
            frm.ShowDialog();
        }
        [InfraExecutable( "CZM", "Czynsze: Cenniki - budynki" )]
        [InfraPerm( "CZYNSZE", "SLOWNIKI", "WIDOK" )]
        public void PokazSlownik()
        {
            if( upr.CzyUprawniony( "CZYNSZE", "SLOWNIKI", "WIDOK" ) == false ) { OknaDialogowe.BrakUprawnieniaDoFunkcji(); return; }

            frmMain = new FrmCZCennikiBudynki( upr, this, okres );
            frmMain.ShowDialog();
        }
        public void PokazSlownik( int pNrCennika, string pKodBudynku, DateTime pDataCeny, IWin32Window oknoRodzica )
        {
            if( upr.CzyUprawniony( "CZYNSZE", "SLOWNIKI", "WIDOK" ) == false ) { OknaDialogowe.BrakUprawnieniaDoFunkcji(); return; }

            nrCennika = pNrCennika;
            // The building code and date are replaced together and only for a non-blank code. A
            // blank code keeps both previous values, even when pDataCeny differs.
            if(!string.IsNullOrWhiteSpace(pKodBudynku)) {
                kodBudynku = pKodBudynku;
                dataCeny = pDataCeny;
            }
            frmMain = new FrmCZCennikiBudynki( upr, this, okres );
            frmMain.ShowDialog( oknoRodzica );
        }
        public CZCennikiBudynki Dodaj( int pNrCennika, bool pCennikPodstawowy, IWin32Window oknoRodzica )
        {
            nrCennika = pNrCennika;
            FrmCZCennikiBudynkiDM frmMain = new FrmCZCennikiBudynkiDM(pCennikPodstawowy, upr, this, okres);
            return frmMain.Dodaj(oknoRodzica);
        }
        public CZCennikiBudynki Modyfikuj( CZCennikiBudynki pEnt, bool pCennikPodstawowy, IWin32Window oknoRodzica )
        {
            nrCennika = pEnt.nrCennika.Value;
            FrmCZCennikiBudynkiDM frmMain = new FrmCZCennikiBudynkiDM(pCennikPodstawowy, upr, this, okres);
            return frmMain.Modyfikuj( pEnt, oknoRodzica );
        }

        public DSCZSkladniki DajSkladniki( DSCZSkladniki ds )
        {
            // Clearing first keeps rows from an earlier price list out of the caller's dataset.
            ds.Clear();
            CZSkladniki.DajWszystkoDlaCennika( nrCennika, ds );
            return ds;
        }
        public bool CzySaSkladnikiDlaCennika( int pNrCennika )
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            CZSkladniki.DajWszystkoDlaCennika( pNrCennika, ds );
            // The first table is the one the query filled; any row makes the result true.
            return ds.Tables[0].Rows.Count > 0;
        }
    }
}
