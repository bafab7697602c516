/*
 * Modal dialog that asks which upomnienia printout to make. The caller shows it, checks for
 * DialogResult.OK and then reads Wynik. Wynik is 0 while the period listing option is checked,
 * which is the default, and 1 otherwise.
 */
using System.Drawing;
using System.Windows.Forms;
using Infra.XInfra;

namespace Infra.Mandaty
{
  /// <summary>
  /// Wybór wydruku upomnień: 0 - zestawienie upomnień z okresu, 1 - zaznaczone upomnienia.
  /// </summary>
  public class FrmWydrukUpomWWybor : Form
  {
    /// <summary>
    /// Both radio buttons sit directly on the form, so checking one clears the other and exactly
    /// one stays checked; Wynik relies on that.
    /// </summary>
    private RadioButton rbZestawienie = new RadioButton { Name = "rbZestawienie", Text = "Zestawienie upomnień za okres", Checked = true, AutoSize = true, Location = new Point(12, 12) };
    private RadioButton rbZaznaczone = new RadioButton { Name = "rbZaznaczone", Text = "Zaznaczone upomnienia", AutoSize = true, Location = new Point(12, 38) };
    /// <summary>
    /// Each button's DialogResult closes the modal dialog with that result, so no click handlers
    /// are needed.
    /// </summary>
    private Button btnOK = new Button { Name = "btnOK", Text = "&OK", DialogResult = DialogResult.OK, Location = new Point(110, 72) };
    private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(195, 72) };

    public FrmWydrukUpomWWybor(XOkresy okres)
    {
      Text = "Wydruk upomnień";
      ClientSize = new Size(285, 108);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      Controls.AddRange(new Control[] { rbZestawienie, rbZaznaczone, btnOK, btnAnuluj });
      // Enter triggers OK and Esc triggers Anuluj.
      AcceptButton = btnOK;
      CancelButton = btnAnuluj;
    }

    /// <summary>Wybrany wydruk: 0 - zestawienie za okres, 1 - zaznaczone upomnienia.</summary>
    public int Wynik { get { return rbZestawienie.Checked ? 0 : 1; } }
  }
}
