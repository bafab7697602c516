/*
 * Opens the dialogs for organisational structure models and carries out their database work,
 * passing the stored permissions and period to each form and to the other controllers it calls.
 * Adding a model first shows an entry dialog. If that dialog yields both a model and its user
 * record, the definition editor opens next. DodajWykaz saves the model and its user record
 * together in one transaction.
 */
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra.DaneFirmy;
using Infra.Bazy;
using System.Data;
namespace Infra.XInfra
{
    [InfraExecutable("Infra", "Modele struktury organizacyjnej")]
    [DbVersion(1, 23)]
    public class CntrlXSOWykaz
    {
        private XOkresy okres;
        private Uprawnienia upr;

        public CntrlXSOWykaz(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlXSOWykaz DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlXSOWykaz(upr, okres);
        }
        [InfraExecutable("Infra", "Wykaz wszystkich struktur organizacyjnych")]
        public void PokazWykazWszystkich()
        {
            FrmXSOWykaz frm = new FrmXSOWykaz(upr, this, okres);
            frm.ShowDialog();

        }

        /// <summary>
        /// Returns the model from the dialog, or null if none was created; the definition editor
        /// opens only when both the model and its user record are set.
        /// </summary>
        internal XSOWykaz DodajModel(string symbolModulu, bool showInTaskbar, IWin32Window oknoRodzica)
        {
            FrmXSOWykazD frm = new FrmXSOWykazD(upr, this, symbolModulu, okres) { ShowInTaskbar = showInTaskbar };
            frm.ShowDialog(oknoRodzica);
            XSOWykaz dodanyWykaz = frm.DodanyWykaz;
            XSOUser dodanyUser = frm.DodanyUser;
            if (dodanyWykaz != null && dodanyUser != null)
            {
                CntrlXSODef.DajUchwyt(upr, okres).ModyfikujDefinicje(dodanyWykaz, showInTaskbar, oknoRodzica);
            }
            return dodanyWykaz;
            
        }

        public XSOWykaz Szukaj(IWin32Window oknoRodzica)
        {

            FrmXSOWykaz FAT = new FrmXSOWykaz(upr, this, okres);
            return FAT.Szukaj(oknoRodzica);

        }

        public int[] DajNumeryDefinicjiDlaModeliZSegmentami(string modul, int okresO, params string[] symboleSegmentow)
        {
            // The arguments are passed on in a different order (period, then module), so their
            // positions must match the static method's signature.
            return XSOWykaz.DajNumeryDefinicjiDlaModeliZSegmentami(okresO, modul, symboleSegmentow);
        }

        internal void GetData(DataSet ds, int okresO)
        {
            // Clearing first keeps rows from a previous call from mixing with the newly loaded
            // data.
            ds.Clear();
            XSOWykaz.DajWszystkoStatusSlownie(okresO, ds);

        }

        internal bool DodajWykaz(XSOWykaz wykaz, XSOUser user)
        {
            bool ok = false;
            DostepBd db = upr.DajDostepBd();
            db.OtworzPolaczenie();
            // Both writes share one transaction, so a failure in either rolls back both. Any
            // exception is caught, and the method reports false instead of throwing; the finally
            // block closes the connection either way.
            try
            {
                db.OtworzTransakcje();
                wykaz.Dopisz();
                user.Dopisz();
                db.ZamknijTransakcje(true);
                ok = true;

            }
            catch
            {
                db.ZamknijTransakcje(false);

            }
            finally
            {
                db.ZamknijPolaczenie();
            }

            return ok;
        }

        internal string DajNazweFirmy()
        {
            // Returned as-is when no default company record exists for the period.
            string r = "Nie zdefiniowano nazwy firmy";
            XFirmaCechy firma = CntrlDaneFirmy.DajDomyslneXFirmaCechy(okres);
            if (firma != null)
            {
                r = firma.naSkrFirmy;

            }
            return r;
        }



        internal void PokazModulyUzytkujace(int nrDef, int okresO, IWin32Window oknoNadrzedne)
        {
            CntrlXSOUser.DajUchwyt(upr, okres).PokazModulyUzytkujace(nrDef, okresO, oknoNadrzedne);
        }
    }
}
