/*
 * Opens a dictionary window, but only when the user holds the CZYNSZE/SLOWNIKI/WIDOK permission.
 * Otherwise it shows the no-permission dialog. Every window it creates gets this controller, the
 * stored permissions and the period. Add, modify and search each build a fresh window and return
 * the entity that window hands back.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using Infra;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using Infra.Formy;
using Infra.Czynsze;

namespace Infra.Czynsze
{
    [InfraExecutable("CZM", "Czynsze")]
    [DbVersion(2, 81)]
    public class CntrlCZFormyWlasnosci
    {
        public CZFormyWlasnosci czFormyWlasnosci;
        private FrmCZFormyWlasnosci frmMain;

        private Uprawnienia upr;
        private string statusSymbol;

        private XOkresy okres;

        public CntrlCZFormyWlasnosci(Uprawnienia pUpr, XOkresy okres)
        {
            upr = pUpr;
            this.okres = okres;
        }

        public static CntrlCZFormyWlasnosci Create(Uprawnienia pUpr, XOkresy okres)
        {
            CntrlCZFormyWlasnosci ch = new CntrlCZFormyWlasnosci(pUpr, okres);

            return ch;
        }
        [InfraExecutable("CZM", "Czynsze: Formy własności")]
        [InfraPerm("CZYNSZE", "SLOWNIKI", "WIDOK")]
        public void PokazSlownik()
        {
            // The permission is checked on every call, not once in the constructor. When it fails,
            // no window is created and frmMain keeps its earlier value.
            if (upr.CzyUprawniony("CZYNSZE", "SLOWNIKI", "WIDOK"))
            {
                frmMain = new FrmCZFormyWlasnosci(upr, this, okres);
                frmMain.ShowDialog();
            }
            else OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

        public void PokazSlownik(string pStatusSymbol, IWin32Window oknoRodzica)
        {
            if (upr.CzyUprawniony("CZYNSZE", "SLOWNIKI", "WIDOK"))
            {
                // Only this overload sets statusSymbol. A call to the parameterless overload
                // leaves it at its previous value, which is null on a new instance.
                statusSymbol = pStatusSymbol;
                frmMain = new FrmCZFormyWlasnosci(upr, this, okres);
                frmMain.ShowDialog(oknoRodzica);
            }
            else
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

        public DSCZFormyWlasnosci GetData(DSCZFormyWlasnosci ds)
        {
            // Clearing the table first makes this a full reload. Without it, rows from an earlier
            // call would stay alongside those DajWszystko adds.
            ds.CZFormyWlasnosci.Clear();
            CZFormyWlasnosci.DajWszystko(ds);

            return ds;
        }

        public CZFormyWlasnosci Dodaj(IWin32Window oknoRodzica)
        {
            // Each add or edit uses a new window, so nothing in a window carries over between
            // calls.
            FrmCZFormyWlasnosciDM frm = new FrmCZFormyWlasnosciDM(upr, this, okres);
            return frm.Dodaj(oknoRodzica);
        }

        public CZFormyWlasnosci Modify(CZFormyWlasnosci ent, IWin32Window oknoRodzica)
        {
            FrmCZFormyWlasnosciDM frm = new FrmCZFormyWlasnosciDM(upr, this, okres);
            return frm.Modyfikuj(ent, oknoRodzica);
        }

        public CZFormyWlasnosci Search(IWin32Window oknoRodzica)
        {
            FrmCZFormyWlasnosci frm = new FrmCZFormyWlasnosci(upr, this, okres);
            // Search builds its own window instead of reusing frmMain, so it leaves frmMain
            // untouched.
            return frm.Szukaj(oknoRodzica);
        }
    }
}
