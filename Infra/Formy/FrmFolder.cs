/*
 * Asks for a folder path, typed in or picked with the folder browser, and accepts it only if the
 * directory exists. The Folder property is the one place where the path is read and written, and
 * it is trimmed on read. A folder that does not exist keeps the dialog open with a warning, while
 * Anuluj closes it with Cancel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Wskazanie folderu: pole z jego ścieżką i przycisk wyboru; OK przyjmuje tylko istniejący folder
    /// </summary>
    public class FrmFolder : Form
    {
        private TextBox txtFolder = new TextBox { Name = "txtFolder", Location = new Point(12, 36), Width = 380 };
        private Button btnWybierz = new Button { Name = "btnWybierz", Text = "...", Location = new Point(398, 34), Width = 30 };
        private Button btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(262, 72), Width = 80 };
        private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", Location = new Point(348, 72), Width = 80, DialogResult = DialogResult.Cancel };

        /// <summary>Okno o tytule; opis - tekst nad polem folderu (null: bez opisu); tekstWyboru - opis okna wyboru folderu</summary>
        public FrmFolder(string tytul, string opis, string tekstWyboru)
        {
            Text = tytul;
            ClientSize = new Size(440, 108);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            // When there is no description, the label repeats the title.
            Controls.Add(new Label { Name = "lblOpis", Text = opis ?? tytul, Location = new Point(12, 12), AutoSize = true });
            Controls.AddRange(new Control[] { txtFolder, btnWybierz, btnOK, btnAnuluj });
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
            btnWybierz.Click += (s, e) =>
            {
                // The browser opens at the path currently typed in the field.
                using (FolderBrowserDialog dlg = new FolderBrowserDialog { Description = tekstWyboru, SelectedPath = Folder })
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        Folder = dlg.SelectedPath;
            };
            btnOK.Click += (s, e) =>
            {
                // An empty or blank path also fails this check, so OK never accepts it.
                if (!Directory.Exists(Folder))
                {
                    Standardy.OknaDialogowe.WarningSzablon("Folder nie istnieje", Text, this);
                    return;
                }
                DialogResult = DialogResult.OK;
                Close();
            };
        }

        /// <summary>Wskazany folder</summary>
        public string Folder
        {
            get { return txtFolder.Text.Trim(); }
            // Null becomes empty text, so the getter always has a string to trim.
            set { txtFolder.Text = value ?? ""; }
        }
    }
}
