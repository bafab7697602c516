/*
 * Shows a dialog where the user picks one free document number from a list. The caller fills the
 * list with UstawListeNumerow, shows the form, and on OK reads DaneWprowadzoneNumer.
 * Double-clicking an item or pressing Select ends with OK. The closing handler copies the chosen
 * item, or keeps the window open while nothing is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    /// <summary>Wybór jednego z wolnych numerów dowodów rejestru</summary>
    public class FrmWolneNumery : Form
    {
        internal readonly ListBox lstNumery = new ListBox { Name = "lstNumery", Dock = DockStyle.Fill };
        internal readonly Button btnWybierz = new Button { Name = "btnWybierz", Text = "Wybierz", DialogResult = DialogResult.OK };
        internal readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel };

        /// <summary>Wybrany numer</summary>
        public string DaneWprowadzoneNumer { get; private set; }

        public FrmWolneNumery()
        {
            Name = "FrmWolneNumery";
            Text = "Wolne numery dowodów";
            ClientSize = new Size(300, 320);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnWybierz });
            Controls.Add(lstNumery);
            Controls.Add(przyciski);
            AcceptButton = btnWybierz;
            CancelButton = btnAnuluj;
            // A double-click on empty list space has no selected item, so it does not close the
            // dialog.
            lstNumery.DoubleClick += (s, e) => { if (lstNumery.SelectedItem != null) DialogResult = DialogResult.OK; };
            FormClosing += (s, e) =>
            {
                // Cancel and other non-OK closes pass through and leave DaneWprowadzoneNumer
                // unchanged.
                if (DialogResult != DialogResult.OK) return;
                // OK with no selection is blocked, so after an OK result DaneWprowadzoneNumer
                // always holds a number from the list.
                if (lstNumery.SelectedItem == null) { e.Cancel = true; return; }
                DaneWprowadzoneNumer = lstNumery.SelectedItem.ToString();
            };
        }

        public void UstawListeNumerow(string[] numery)
        {
            lstNumery.Items.Clear();
            lstNumery.Items.AddRange(numery);
            // The first number is preselected so Enter accepts it at once; an empty array leaves
            // nothing selected, so OK cannot close the dialog.
            if (numery.Length > 0) lstNumery.SelectedIndex = 0;
        }
    }
}
