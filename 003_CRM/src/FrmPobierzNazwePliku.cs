/*
 * Small dialog that asks for the name under which a disk file is stored as an attachment,
 * proposing the file's own name without its folder. OK with a blank name does nothing; otherwise
 * the trimmed name is stored in nazwaPliku and the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CRM
{
	/// <summary>
	/// Nazwa, pod jaką plik z dysku zostanie zapisany w załączniku (proponowana: nazwa pliku); nazwaPliku
	/// jest null, gdy okno zamknięto bez OK.
	/// </summary>
	internal class FrmPobierzNazwePliku : Form
	{
		public string nazwaPliku;
		private TextBox txtNazwa = new TextBox { Name = "txtNazwa", Location = new Point(12, 30), Width = 380, MaxLength = 260 };
		private Button btnOK = new Button { Name = "btnOK", Text = "&OK", Location = new Point(236, 62) };
		private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", Location = new Point(317, 62), DialogResult = DialogResult.Cancel };

		public FrmPobierzNazwePliku(string plik)
		{
			Text = "Nazwa pliku załącznika";
			ClientSize = new Size(404, 96);
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			txtNazwa.Text = Path.GetFileName(plik);
			Controls.AddRange(new Control[] { new Label { Text = "Plik: " + plik, Location = new Point(12, 9), AutoSize = true }, txtNazwa, btnOK, btnAnuluj });
			AcceptButton = btnOK;
			CancelButton = btnAnuluj;
			btnOK.Click += (s, e) =>
			{
				if (txtNazwa.Text.Trim() == "")
					return;
				nazwaPliku = txtNazwa.Text.Trim();
				DialogResult = DialogResult.OK;
			};
		}
	}
}
