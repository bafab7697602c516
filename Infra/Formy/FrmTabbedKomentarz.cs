/*
 * Shows each name–text pair from the dictionary on its own tab, in the dictionary's enumeration
 * order, with the text read-only and scrollable; an empty dictionary leaves only the close button.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Podgląd kilku uwag naraz: każda para (nazwa, tekst) na swojej zakładce, tekst tylko do odczytu.
    /// </summary>
    public class FrmTabbedKomentarz : Form
    {
        private TabControl tabUwagi = new TabControl { Name = "tabUwagi", Dock = DockStyle.Fill };

        public FrmTabbedKomentarz(Dictionary<string, string> teksty)
        {
            Text = "Uwagi";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(500, 350);
            foreach (KeyValuePair<string, string> t in teksty)
            {
                // The key serves as both the tab caption and the tab's control name.
                TabPage strona = new TabPage(t.Key) { Name = t.Key };
                strona.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = t.Value });
                tabUwagi.TabPages.Add(strona);
            }
            Button btnZamknij = new Button { Name = "btnZamknij", Text = "&Zamknij", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // The fill-docked tabs are added before the bottom-docked button, so the button keeps
            // its strip and the tabs take the rest of the window.
            Controls.Add(tabUwagi);
            Controls.Add(btnZamknij);
            CancelButton = btnZamknij;
        }
    }
}
