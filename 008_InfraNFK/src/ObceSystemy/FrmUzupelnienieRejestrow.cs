/*
 * Shows the given FK registers in a grid with a single Zamknij button, which closes the dialog
 * with a Cancel result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    /// <summary>Rejestry FK bez funkcji kwalifikacji VAT, do których trafią dekretowane dokumenty</summary>
    public partial class FrmUzupelnienieRejestrow : Form
    {
        public FrmUzupelnienieRejestrow(List<FKRejestry> rejestry, CntrlObceSystemy cntrl, Uprawnienia upr, XOkresy okres)
        {
            InitializeComponent();
            // The grid builds its columns from the anonymous type, so the headers are Rejestr,
            // Nazwa and Rodzaj; a null list would throw here.
            grid.DataSource = rejestry.Select(r => new { Rejestr = r.syRejestru, Nazwa = r.nzRejestru, Rodzaj = r.rdRejestru }).ToList();
        }
    }
}
