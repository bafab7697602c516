/*
 * Modal dialog for choosing a from–to date pair, starting from the two dates given. OK closes it
 * only when the start date is not after the end date. The chosen dates are read with their time
 * part dropped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Mandaty.Decyzje
{
  /// <summary>
  /// Wybór okresu (od - do) do wydruku.
  /// </summary>
  public class FrmWyborOkresu : Form
  {
    private DateTimePicker dtpOd = new DateTimePicker { Name = "dtpOd", Format = DateTimePickerFormat.Short, Location = new Point(40, 12), Width = 110 };
    private DateTimePicker dtpDo = new DateTimePicker { Name = "dtpDo", Format = DateTimePickerFormat.Short, Location = new Point(190, 12), Width = 110 };
    private Button btnOK = new Button { Name = "btnOK", Text = "&OK", Location = new Point(140, 48) };
    private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(225, 48) };

    public FrmWyborOkresu(DateTime od, DateTime doDnia, XOkresy okres)
    {
      Text = "Wybór okresu";
      ClientSize = new Size(315, 84);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      // Assigning a date outside the picker's MinDate..MaxDate throws, so od and doDnia must lie
      // in that range.
      dtpOd.Value = od;
      dtpDo.Value = doDnia;
      Controls.AddRange(new Control[] { new Label { Text = "Od", Location = new Point(10, 16), AutoSize = true }, dtpOd,
        new Label { Text = "do", Location = new Point(160, 16), AutoSize = true }, dtpDo, btnOK, btnAnuluj });
      AcceptButton = btnOK;
      CancelButton = btnAnuluj;
      btnOK.Click += (s, e) =>
      {
        // Only whole dates are compared, so equal dates (a one-day range) pass whatever the times.
        if (dtpOd.Value.Date > dtpDo.Value.Date)
        {
          OknaDialogowe.ErrorSzablon("Data początkowa jest późniejsza od końcowej", "Błąd", this);
          return;
        }
        DialogResult = DialogResult.OK;
      };
    }

    public DateTime DaneWprowadzoneOkresOd { get { return dtpOd.Value.Date; } }
    public DateTime DaneWprowadzoneOkresDo { get { return dtpDo.Value.Date; } }
  }
}
