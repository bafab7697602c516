using System.ComponentModel;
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

        /// <summary>Pasek jako składnik formularza (zwalniany razem z kontenerem składników)</summary>
        public InfraFormExtender(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>Czy pasek ma pomijać zdarzenia klawiatury formularza</summary>
        public bool SupressKeyEvents { get; set; }

        /// <summary>Pokazuje ostrzeżenie na formularzu; null: brak ostrzeżenia</summary>
        public void ExtendForm(Form f, string toolTip)
        {
            Text = toolTip ?? "";
            Visible = toolTip != null;
            if (Visible) BringToFront();
        }
    }
}
