/*
 * Shows the objects table from one document group's data set as a read-only list. The table is
 * loaded through cntrl once, when the dialog opens, and a null group leaves the grid empty.
 */
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    /// <summary>Obiekty (pola informacyjne Info1…Info6 i ich słowniki) grupy pobieranych dokumentów (XIDokObceObiekty)</summary>
    public partial class FrmFKDokObceObiekty : Form
    {
        private XOkresy okres;

        public FrmFKDokObceObiekty(XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
        }

        public DialogResult OtworzFrmFKDokObceObiekty(IWin32Window oknoRodzica, Uprawnienia upr, CntrlObceSystemy cntrl, XIDokObceGrupy grupa)
        {
            grid.DataSource = grupa == null ? null : cntrl.OdswiezDSGrupy(grupa.okresO.Value, grupa, false).XIDokObceObiekty;
            return ShowDialog(oknoRodzica);
        }
    }
}
