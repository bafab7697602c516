using System.Windows.Forms;
using Infra.XInfra;
using Infra.Bezpieczenstwo;

namespace Infra.Mandaty
{ /***
  * CntrlMDTKolejneTytulyWITD
  * 
  * Kontroler formatki FrmMDTKolejneTytulyWITD
  * 
 **/
    public class CntrlMDTKolejneTytulyWITD
    {
        /// <summary>
        /// Kept for the dialog's lifetime.
        /// </summary>
        Uprawnienia upr;
        XOkresy okres;

        public CntrlMDTKolejneTytulyWITD(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /***
         * Pokaz
         * 
         * @param decyzja - decyzja w sparawie WITD dla wybranego mandatu
         * @param owner - okno-rodzic okna dialogowego
        **/
        public void Pokaz(MDTDecyzjeWITD decyzja, IWin32Window owner)
        {
            // The using block disposes the form once ShowDialog returns; a modal form is not
            // disposed on close, so without it the window handle stays alive.
            using (FrmMDTKolejneTytulyWITD frmKolejneTytuly = new FrmMDTKolejneTytulyWITD(decyzja, this, upr, okres))
            {
                frmKolejneTytuly.ShowDialog(owner);
            }
        }
    }
}
