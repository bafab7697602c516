/*
 * Modal dialog for choosing one date within a range. On each call PokazOkno sets the title,
 * description, limits and starting value, then returns the chosen date, or null on cancel.
 */
using System;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>Okno wyboru jednej daty z zakresu (min–max): tytuł, opis, data początkowa; null, gdy operator zrezygnował</summary>
    public class FrmWyborDaty : Form
    {
        private readonly Label lblOpis = new Label { Left = 10, Top = 10, Width = 360, Height = 36 };
        private readonly DateTimePicker dtpData = new DateTimePicker { Left = 10, Top = 50, Width = 200, Format = DateTimePickerFormat.Short };

        public FrmWyborDaty()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(380, 120);
            Button ok = new Button { Text = "OK", Left = 210, Top = 85, Width = 75, DialogResult = DialogResult.OK };
            Button anuluj = new Button { Text = "Anuluj", Left = 295, Top = 85, Width = 75, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblOpis, dtpData, ok, anuluj });
            AcceptButton = ok;
            CancelButton = anuluj;
        }

        public DateTime? PokazOkno(string tytul, string opis, DateTime domyslna, DateTime min, DateTime max, IWin32Window oknoRodzica)
        {
            Text = tytul;
            lblOpis.Text = opis;
            // The limits are clamped to what DateTimePicker accepts, so extreme values such as
            // DateTime.MinValue do not throw.
            dtpData.MinDate = min < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : min;
            dtpData.MaxDate = max > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : max;
            // A starting date before the range falls back to today, and one after the range falls
            // back to the upper limit.
            dtpData.Value = domyslna < dtpData.MinDate ? DateTime.Today : domyslna > dtpData.MaxDate ? dtpData.MaxDate : domyslna;
            // Only the date part is returned; the time of day is dropped.
            return ShowDialog(oknoRodzica) == DialogResult.OK ? dtpData.Value.Date : (DateTime?)null;
        }
    }
}
