/*
 * Shows, read-only, how one WITD payment was split into dues. The controller fills the data set,
 * and the grid is then bound to its MDTWplatySzczegolyWITD table.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty
{
  /// <summary>
  /// Rozbicie wpłaty WITD na należności (szczegóły wpłaty).
  /// </summary>
  public class FrmMDTWplatySzczegolyWITD : Form
  {
    private DataSet ds = new DataSet();
    private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

    public FrmMDTWplatySzczegolyWITD(MDTWplatyWITD wplata, CntrlMDTWplatySzczegolyWITD cntrl, Uprawnienia upr, XOkresy okres)
    {
      Text = "Szczegóły wpłaty " + wplata.nrKol + " do decyzji " + wplata.nrDec;
      Size = new Size(800, 350);
      StartPosition = FormStartPosition.CenterParent;
      Controls.Add(grid);
      cntrl.GetData(wplata, ds);
      // The grid shows this table by name, so it must match the table the controller fills; if it
      // does not, the grid stays empty.
      grid.DataSource = ds.Tables["MDTWplatySzczegolyWITD"];
    }
  }
}
