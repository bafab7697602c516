using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    /// <summary>
    /// Kontrahenci obcego systemu (XSlKthObcy) do przypisania kontrahentom FK: w kolumnie ROBSyKth symbol kontrahenta
    /// (pusty: kontrahent zostanie dopisany); OK przyjmuje przypisania, Anuluj przerywa import.
    /// </summary>
    public partial class FrmXSlkthObcyPrzypisz : Form
    {
        private DSObceSystemy ds;

        public DSObceSystemy DSObcesys
        {
            get { grid.EndEdit(); return ds; }
            set { ds = value; grid.DataSource = ds == null ? null : ds.XSlKthObcy; }
        }

        public FrmXSlkthObcyPrzypisz(XOkresy okres)
        {
            InitializeComponent();
        }

        public DialogResult OtworzFrmXSlkthObcyPrzypisz(IWin32Window oknoRodzica, Uprawnienia upr, CntrlObceSystemy cntrl)
        {
            return ShowDialog(oknoRodzica);
        }
    }
}
