/*
 * Lists the file names from the PlikNazwa column of the dataset's first table. List indexes match
 * row indexes, so retLp addresses a row of ds.Tables[0]. OK or a double-click stores the selected
 * index and closes with OK; cancelling leaves retLp at -1.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CRM
{
	/// <summary>
	/// Wybór jednego z plików załącznika (tabela zbioru z kolumną PlikNazwa): retLp to indeks wybranego
	/// wiersza, -1 gdy nie wybrano.
	/// </summary>
	internal class FrmWyborPliku : Form
	{
		public DataSet ds;
		public int retLp = -1;
		private ListBox lstPliki = new ListBox { Name = "lstPliki", Dock = DockStyle.Fill };
		private Button btnOK = new Button { Name = "btnOK", Text = "&OK" };
		private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

		public FrmWyborPliku(DataSet ds)
		{
			this.ds = ds;
			Text = "Wybierz plik";
			Size = new Size(380, 300);
			StartPosition = FormStartPosition.CenterParent;
			FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
			przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
			Controls.Add(lstPliki);
			Controls.Add(przyciski);
			AcceptButton = btnOK;
			CancelButton = btnAnuluj;
			foreach (DataRow r in ds.Tables[0].Rows)
				lstPliki.Items.Add(r["PlikNazwa"].ToString());
			// The first file is preselected, so OK returns 0 for a one-file list; with an empty
			// list SelectedIndex stays -1, and OK still closes with OK and retLp at -1.
			if (lstPliki.Items.Count > 0)
				lstPliki.SelectedIndex = 0;
			lstPliki.DoubleClick += (s, e) => btnOK.PerformClick();
			btnOK.Click += (s, e) => { retLp = lstPliki.SelectedIndex; DialogResult = DialogResult.OK; };
		}
	}
}
