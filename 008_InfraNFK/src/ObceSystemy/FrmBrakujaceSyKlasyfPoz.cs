using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    /// <summary>Klasyfikatory pozycji dokumentów, których brak w FK, znalezione przy sprawdzaniu grupy dokumentów</summary>
    public partial class FrmBrakujaceSyKlasyfPoz : Form
    {
        public FrmBrakujaceSyKlasyfPoz(Uprawnienia upr, List<string> brakujace, XOkresy okres)
        {
            InitializeComponent();
            grid.DataSource = brakujace.Select(s => new { Klasyfikator = s }).ToList();
        }
    }
}
