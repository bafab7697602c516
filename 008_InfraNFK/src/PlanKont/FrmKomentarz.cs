/*
 * Read-only, scrollable multiline window for a comment text. The constructor builds it, shows it
 * modally over the given parent and disposes it before returning, so constructing the object is
 * the whole call.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infra.NFK.PlanKont
{
    /// <summary>Podgląd komentarza (opisu) w osobnym oknie: tworzone okno pokazuje się od razu modalnie nad oknem rodzica</summary>
    public class FrmKomentarz : Form
    {
        readonly TextBox txtKomentarz = new TextBox { Name = "txtKomentarz", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };

        public FrmKomentarz(string komentarz, string tytul, IWin32Window oknoRodzica)
        {
            Text = tytul;
            ClientSize = new Size(480, 260);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            txtKomentarz.Text = komentarz;
            Controls.Add(txtKomentarz);
            Controls.Add(btnZamknij);
            CancelButton = btnZamknij;
            // The using block disposes the form as soon as ShowDialog returns, so the instance
            // must not be used after construction.
            using (this)
                ShowDialog(oknoRodzica);
        }
    }
}
