/*
 * Manages one dictionary through Windows Forms dialogs: it shows a list form modally or modelessly
 * once a permission check passes, runs a pick dialog that returns the selected entry, and opens an
 * add/edit dialog that returns the entered object. It also fills a DataSet for the selected year
 * and deletes entries after stamping them with the user and time. The permission object and period
 * given to the constructor are passed on to every form it creates.
 */
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Amor
{
    [InfraExecutable("NAM", "Słownik zakładów")]
    public class CntrlAMSZakl
    {
        /// <summary>
        /// Used for the permission check and as the source of the operator login on deletion.
        /// </summary>
        private Uprawnienia upr;
        private XOkresy okres;

        public CntrlAMSZakl(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlAMSZakl DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlAMSZakl(upr, okres);
        }

        [InfraExecutable("NAM", "Słownik zakładów")]
        [InfraPerm("NAM", "SLOW", "SZAKL")]
        public void PokazSlownik()
        {
            // The parameterless entry point opens the form modally, with no owner window.
            PokazSlownik(true, null);
        }

        public void PokazSlownik(bool modal, IWin32Window oknoRodzica, AMSZakl obiekt = null)
        {
            // Only this method checks the permission; Szukaj, Dopisz and Modyfikuj open their
            // forms without a check.
            if (!upr.CzyUprawniony("NAM", "SLOW", "SZAKL"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            if (modal)
            {
                // The modal form is disposed once ShowDialog returns; the modeless one below is
                // not disposed here, since Show returns at once.
                using (FrmAMSZakl frmAMSZakl = new FrmAMSZakl(this, upr, okres, obiekt))
                    frmAMSZakl.ShowDialog((IWin32Window)oknoRodzica);
            }
            else
            {
                FrmAMSZakl frmAMSZakl = new FrmAMSZakl(this, upr, okres, obiekt);
                frmAMSZakl.Show((IWin32Window)oknoRodzica);
            }
        }

        public AMSZakl Szukaj(Form owner, AMSZakl obiekt = null)
        {
            using (FrmAMSZakl frmAMSZakl = new FrmAMSZakl(this, upr, okres, obiekt))
            {
                frmAMSZakl.Szukaj();
                // Any result other than OK, such as cancel or closing the window, gives null.
                if (frmAMSZakl.ShowDialog((IWin32Window)owner) == DialogResult.OK)
                    return frmAMSZakl.DaneWprowadzoneWybranyObiekt;
                return (AMSZakl)null;
            }
        }

        public void GetData(System.Data.DataSet ds)
        {
            // The year comes from the year-selection control, not from the period held by this
            // object.
            AMSZakl.DajWszystko(WyborRoku.CntrlWyborRoku.Rok, ds);
        }

        public bool Usun(AMSZakl obiekt)
        {
            // The operator and timestamp are set before Usun runs, so the delete carries them.
            obiekt.oper = upr.Login;
            obiekt.dataCzas = new System.DateTime?(System.DateTime.Now);
            return obiekt.Usun();
        }

        public AMSZakl Dopisz(Form owner)
        {
            // Passing null opens the dialog for a new entry, while Modyfikuj passes the existing
            // object.
            using (FrmAMSZaklDM frmAMSZaklDm = new FrmAMSZaklDM(upr, this, (AMSZakl)null))
            {
                if (frmAMSZaklDm.ShowDialog((IWin32Window)owner) == DialogResult.OK)
                    return frmAMSZaklDm.DaneWprowadzoneObiekt;
                return (AMSZakl)null;
            }
        }

        public AMSZakl Modyfikuj(Form owner, AMSZakl modyfikowany)
        {
            using (FrmAMSZaklDM frmAMSZaklDm = new FrmAMSZaklDM(upr, this, modyfikowany))
            {
                if (frmAMSZaklDm.ShowDialog((IWin32Window)owner) == DialogResult.OK)
                    return frmAMSZaklDm.DaneWprowadzoneObiekt;
                return (AMSZakl)null;
            }
        }
    }
}
