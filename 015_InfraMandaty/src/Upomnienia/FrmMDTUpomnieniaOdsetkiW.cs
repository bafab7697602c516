/*
 * Shows, in a read-only grid, the dues and interest of one MDTUpomnieniaW reminder. The controller
 * fills the form's dataset in the constructor, so the data is loaded once, before the window
 * appears.
 */
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty
{
  /// <summary>
  /// Należności i odsetki wyliczone do upomnienia W.
  /// </summary>
  public class FrmMDTUpomnieniaOdsetkiW : Form
  {
    private DSUpomnieniaW ds = new DSUpomnieniaW();
    private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

    public FrmMDTUpomnieniaOdsetkiW(MDTUpomnieniaW upom, CntrlMDTUpomnieniaOdsetkiW cntrl, Uprawnienia upr, XOkresy okres)
    {
      Text = "Odsetki upomnienia " + upom.nrUpomnienia;
      Size = new Size(800, 350);
      StartPosition = FormStartPosition.CenterParent;
      Controls.Add(grid);
      // The grid is bound only after GetData has filled the table.
      cntrl.GetData(upom, ds);
      grid.DataSource = ds.MDTUpomnieniaOdsetkiW;
    }
  }
}
