using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>Okno "proszę czekać" pokazywane (Show) na czas długiej czynności i zamykane (Close) po niej</summary>
    public partial class SplashDialog : Form
    {
        public SplashDialog(string tytul, string tekst)
        {
            Text = tytul;
            ClientSize = new Size(360, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            Controls.Add(new Label { Name = "lblTekst", Text = tekst, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        /// <summary>Pokazuje okno i od razu je rysuje (czynność, na którą się czeka, zajmuje wątek okien)</summary>
        public new void Show()
        {
            base.Show();
            Refresh();
        }
    }
}
