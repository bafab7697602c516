/*
 * Shows a modal list of all debtors and returns the one the user confirms. Szukaj loads the whole
 * MDTDluznicy table into a read-only grid and preselects the row whose Symbol matches the given
 * debtor once the window is shown. After OK it rereads the chosen debtor by that Symbol.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty
{
  /// <summary>
  /// Wybór dłużnika z wykazu dłużników.
  /// </summary>
  public class CntrlMDTDluznicy
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlMDTDluznicy(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }

    /// <summary>Dłużnik wybrany w oknie wykazu (ustawionym na podanym); null, gdy nie wybrano.</summary>
    public MDTDluznicy Szukaj(MDTDluznicy ent, IWin32Window parent)
    {
      DataSet ds = MDTDluznicy.DajWszystko(new DataSet());
      using (Form f = new Form { Text = "Dłużnicy", Size = new Size(700, 450), StartPosition = FormStartPosition.CenterParent })
      {
        DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, DataSource = ds.Tables["MDTDluznicy"] };
        Button btnOK = new Button { Name = "btnOK", Text = "&OK", DialogResult = DialogResult.OK };
        Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };
        FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
        przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
        f.Controls.Add(grid);
        f.Controls.Add(przyciski);
        f.AcceptButton = btnOK;
        f.CancelButton = btnAnuluj;
        // Double-clicking a row acts like OK and closes the dialog with that row current.
        grid.CellDoubleClick += (s, e) => btnOK.PerformClick();
        // Preselection runs on Shown, when the bound grid has its rows. With ent null nothing is
        // selected and the first row stays current.
        f.Shown += (s, e) =>
        {
          foreach (DataGridViewRow r in grid.Rows)
            if (ent != null && Convert.ToInt32(r.Cells["Symbol"].Value) == ent.symbol)
              grid.CurrentCell = r.Cells["Symbol"];
        };
        // Cancel, closing the window or an empty list all give null.
        if (f.ShowDialog(parent) != DialogResult.OK || grid.CurrentRow == null)
          return null;
        return MDTDluznicy.DajObiekt(Convert.ToInt32(grid.CurrentRow.Cells["Symbol"].Value));
      }
    }
  }
}
