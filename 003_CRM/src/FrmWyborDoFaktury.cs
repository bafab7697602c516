/*
 * Builds a checklist of the order numbers in the first table of the given dataset, each with the
 * name of its product group, and ticks all of them at the start. The caller reads the public table
 * dt after the dialog closes. Ticked rows are the orders to invoice, and any close other than OK
 * clears every tick.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace CRM
{
	/// <summary>
	/// Wybór zleceń do jednej faktury spośród gotowych do zafakturowania zleceń kontrahenta (zbiór ds: NrZlec): tabela dt
	/// (Fakturowac, NrZlec, Produkt - nazwa grupy produktów zlecenia); Anuluj odznacza wszystkie
	/// </summary>
	internal class FrmWyborDoFaktury : Form
	{
		private Uprawnienia upr;
		private XOkresy okres;
		public DataTable dt = new DataTable();
		private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
		private Button btnOK = new Button { Name = "btnOK", Text = "&OK", DialogResult = DialogResult.OK };
		private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

		public FrmWyborDoFaktury(Uprawnienia upr, DataSet ds, XOkresy okres)
		{
			this.upr = upr;
			this.okres = okres;
			Text = "Zlecenia do faktury";
			ClientSize = new Size(480, 320);
			dt.Columns.Add("Fakturowac", typeof(bool));
			dt.Columns.Add("NrZlec", typeof(string));
			dt.Columns.Add("Produkt", typeof(string));
			foreach (DataRow r in ds.Tables[0].Rows)
			{
				CRMZlecNag z = CRMZlecNag.DajObiekt(r["NrZlec"].ToString());
				// An order or product group that cannot be found gives an empty product name
				// instead of an error.
				CRMGrupyProduktow g = z == null ? null : CRMGrupyProduktow.DajObiekt(z.kodGrupyProduktow);
				dt.Rows.Add(true, r["NrZlec"].ToString(), g == null ? "" : g.nazwa);
			}
			grid.DataSource = dt;
			FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
			Controls.Add(grid);
			Controls.Add(przyciski);
			AcceptButton = btnOK;
			CancelButton = btnAnuluj;
			// Columns are generated from dt when the grid binds, so they are locked on Load; only
			// Fakturowac stays editable.
			Load += (s, e) => { foreach (DataGridViewColumn c in grid.Columns) c.ReadOnly = c.Name != "Fakturowac"; };
			FormClosed += (s, e) =>
			{
				// EndEdit commits a pending tick before dt is read or cleared.
				grid.EndEdit();
				if (DialogResult != DialogResult.OK)
					foreach (DataRow r in dt.Rows) r["Fakturowac"] = false;
			};
		}
	}
}
