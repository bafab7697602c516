/*
 * Modal editor for a single block of free text, read and written through DaneWprowadzoneUwagi.
 * Setting that property to null shows an empty box. OK and Anuluj close the dialog through their
 * DialogResult without any check.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Mandaty.Decyzje
{
  /// <summary>
  /// Uwagi (tekst wielowierszowy) do decyzji lub jej etapu.
  /// </summary>
  public class FrmUwagi : Form
  {
    /// <summary>
    /// AcceptsReturn makes Enter start a new line inside the text.
    /// </summary>
    private TextBox txtUwagi = new TextBox { Name = "txtUwagi", Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, AcceptsReturn = true };
    private Button btnOK = new Button { Name = "btnOK", Text = "&OK", DialogResult = DialogResult.OK };
    private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

    public FrmUwagi()
    {
      Text = "Uwagi";
      Size = new Size(500, 300);
      StartPosition = FormStartPosition.CenterParent;
      FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
      przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
      Controls.Add(txtUwagi);
      Controls.Add(przyciski);
      CancelButton = btnAnuluj;
    }

    /// <summary>Tekst uwag.</summary>
    public string DaneWprowadzoneUwagi { get { return txtUwagi.Text; } set { txtUwagi.Text = value ?? ""; } }
  }
}
