/*
 * Builds a modal dialog that lists radio buttons for the given texts and reports the chosen index.
 * The constructor lays out a question, one button per text, and OK/Cancel. When a choice is
 * required, the dialog drops the close box and the cancel button. A closing handler then blocks OK
 * until an option is checked. ShowDialog2 shows the dialog once, disposes it, and maps the result
 * to an index or -1.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    /// <summary>Wybór jednej z opcji przyciskami opcji; ShowDialog2 zwraca indeks wybranej opcji albo -1 (rezygnacja)</summary>
    public class FrmRadioButtonChooseForm : Form
    {
        /// <summary>
        /// Index i in this array matches teksty[i], so Wybrana can return the array position as the
        /// answer.
        /// </summary>
        readonly RadioButton[] opcje;
        readonly bool wymagajWyboru;

        /// <param name="tytul">tytuł okna</param>
        /// <param name="pytanie">tekst nad opcjami</param>
        /// <param name="wybranaOpcja">indeks opcji zaznaczonej na początku (-1: żadna)</param>
        /// <param name="wymagajWyboru">true: okna nie można zamknąć bez wybrania opcji</param>
        /// <param name="teksty">teksty opcji</param>
        public FrmRadioButtonChooseForm(string tytul, string pytanie, int wybranaOpcja, bool wymagajWyboru, string[] teksty)
        {
            this.wymagajWyboru = wymagajWyboru;
            Text = tytul;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            // With a required choice, the title-bar close box is removed, so the window can only
            // be closed through OK.
            ControlBox = !wymagajWyboru;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8), AutoSize = true };
            panel.Controls.Add(new Label { Name = "lblPytanie", Text = pytanie, AutoSize = true });
            opcje = new RadioButton[teksty.Length];
            for (int i = 0; i < teksty.Length; i++)
            {
                // Only the button whose index equals wybranaOpcja starts checked, so -1 or an
                // index out of range leaves all of them unchecked. Buttons in one panel exclude
                // each other automatically.
                opcje[i] = new RadioButton { Name = "rb" + i, Text = teksty[i], AutoSize = true, Checked = i == wybranaOpcja };
                panel.Controls.Add(opcje[i]);
            }
            Button ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
            Button anuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel, Visible = !wymagajWyboru };
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.AddRange(new Control[] { anuluj, ok });
            Controls.Add(panel);
            Controls.Add(przyciski);
            AcceptButton = ok;
            CancelButton = anuluj;
            // The height grows 24 pixels per option; for example, three texts give 90 + 72 = 162.
            ClientSize = new Size(320, 90 + 24 * teksty.Length);
            FormClosing += (s, e) =>
            {
                // OK with nothing checked is rejected only when a choice is required. Without that
                // requirement, OK closes and ShowDialog2 returns -1.
                if (this.wymagajWyboru && DialogResult == DialogResult.OK && Wybrana() < 0)
                    e.Cancel = true;
            };
        }

        /// <summary>
        /// Returns the index of the first checked button, or -1 when none is checked.
        /// </summary>
        int Wybrana()
        {
            for (int i = 0; i < opcje.Length; i++)
                if (opcje[i].Checked) return i;
            return -1;
        }

        /// <summary>Pokazuje okno; indeks wybranej opcji albo -1</summary>
        public int ShowDialog2(IWin32Window oknoRodzica)
        {
            // The using disposes the form after the dialog closes, so an instance can be shown
            // only once. Any result other than OK gives -1.
            using (this)
                return ShowDialog(oknoRodzica) == DialogResult.OK ? Wybrana() : -1;
        }
    }
}
