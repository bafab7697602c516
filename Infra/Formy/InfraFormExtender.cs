using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Pasek dołączany do formularza, który pokazuje ostrzeżenie (np. o innym okresie obrachunkowym okna)
    /// </summary>
    public class InfraFormExtender : Label
    {
        public InfraFormExtender()
        {
            Dock = DockStyle.Bottom;
            BackColor = Color.LightYellow;
            ForeColor = Color.DarkRed;
            Visible = false;
        }

        /// <summary>Pokazuje ostrzeżenie na formularzu; null: brak ostrzeżenia</summary>
        public void ExtendForm(Form f, string toolTip)
        {
            Text = toolTip ?? "";
            Visible = toolTip != null;
            if (Visible) BringToFront();
        }
    }
}
