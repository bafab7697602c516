/*
 * Browser for the attachments of one order or purchase order, with the files of the current
 * attachment shown in a lower grid. Both tables come from the controller into one dataset. bs
 * follows the attachment rows, and its current row sets the filter on bsPliki, so the lower grid
 * shows only that attachment's files. Adding and editing go through the controller's dialogs, and
 * deleting goes through the entity. Each successful change reloads everything and, after an add or
 * edit, moves the cursor to the affected attachment.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace CRM
{
	/// <summary>
	/// Załączniki i notatki zamówienia lub zlecenia wybranego w sterowniku: lista załączników z ich plikami,
	/// dopisywanie, zmiana, usuwanie i otwarcie pliku.
	/// </summary>
	internal class FrmZalaczniki : Form
	{
		private Uprawnienia upr;
		private CntrlZalaczniki cntrl;
		private XOkresy okres;
		private DSCRMZalaczniki ds = new DSCRMZalaczniki();
		private BindingSource bs = new BindingSource(), bsPliki = new BindingSource();
		private InfraFlexGrid dg = new InfraFlexGrid { Name = "dg", Dock = DockStyle.Fill, AllowEditing = false };
		private InfraFlexGrid dgPliki = new InfraFlexGrid { Name = "dgPliki", Dock = DockStyle.Bottom, Height = 150, AllowEditing = false };
		private InfraForm5Buttons infraForm5Buttons1 = new InfraForm5Buttons { Name = "infraForm5Buttons1", Dock = DockStyle.Left, Width = 400 };
		private Button btnPokazPlik = new Button { Name = "btnPokazPlik", Text = "Pokaż &plik", Dock = DockStyle.Left };
		private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };

		public FrmZalaczniki(Uprawnienia upr, CntrlZalaczniki cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			// A non-null order number takes precedence; otherwise the title shows the
			// purchase-order id.
			Text = "Załączniki" + (cntrl.nrZlecGetData != null ? " zlecenia " + cntrl.nrZlecGetData : " zamówienia " + cntrl.idZamowGetData);
			Size = new Size(760, 520);
			StartPosition = FormStartPosition.CenterParent;
			Panel dol = new Panel { Dock = DockStyle.Bottom, Height = 28 };
			dol.Controls.AddRange(new Control[] { btnPokazPlik, infraForm5Buttons1, btnZamknij });
			Controls.Add(dg);
			Controls.Add(dgPliki);
			Controls.Add(dol);
			CancelButton = btnZamknij;
			infraForm5Buttons1.BtnOkVisible = false;
			infraForm5Buttons1.BtnDrukuj.Visible = false;
			// The add, change and delete buttons are enabled from the user's CRM attachment
			// rights.
			infraForm5Buttons1.BtnDopisz.Enabled = upr.CzyUprawniony("CRM", "ZALACZNIKI", "NOWY");
			infraForm5Buttons1.BtnZmien.Enabled = upr.CzyUprawniony("CRM", "ZALACZNIKI", "ZMIANA");
			infraForm5Buttons1.BtnUsun.Enabled = upr.CzyUprawniony("CRM", "ZALACZNIKI", "USUN");
			infraForm5Buttons1.DopiszClick += (s, e) => { CRMZalaczniki z = cntrl.Dodaj(this); if (z != null) GetData(z.idZalacznika); };
			infraForm5Buttons1.ZmienClick += (s, e) => { CRMZalaczniki z = Biezacy(); if (z != null && cntrl.Modyfikuj(z, this) != null) GetData(z.idZalacznika); };
			infraForm5Buttons1.UsunClick += Usun_Click;
			btnPokazPlik.Click += (s, e) => { CRMZalaczniki z = Biezacy(); if (z != null) cntrl.PokazPlik(z, this); };
			// With no current row the filter uses -1, so no file row shows unless one has that id.
			bs.CurrentChanged += (s, e) => bsPliki.Filter = "IdZalacznika=" + (Biezacy()?.idZalacznika ?? -1);
			Load += (s, e) => { GetData(null); CntrlXOkresy.ExtendForm(this, okres, true); };
		}

		private void GetData(int? idZalacznika)
		{
			try
			{
				cntrl.GetData(ds);
				cntrl.GetDataPliki(ds);
			}
			catch (Exception ex)
			{
				OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
				return;
			}
			bs.DataSource = ds.CRMZalaczniki;
			bsPliki.DataSource = ds.CRMZalacznikiPliki;
			dg.DataSource = bs;
			dgPliki.DataSource = bsPliki;
			if (idZalacznika != null)
				bs.Position = Math.Max(0, ds.CRMZalaczniki.Rows.IndexOf(ds.CRMZalaczniki.FindByIdZalacznika(idZalacznika.Value)));
			// The filter is set here as well, so the file grid matches the current row after a
			// reload even when no CurrentChanged event fires.
			bsPliki.Filter = "IdZalacznika=" + (Biezacy()?.idZalacznika ?? -1);
		}

		private CRMZalaczniki Biezacy()
		{
			// Converts the current row into an entity; returns null when there is no current row.
			return bs.Current is DataRowView w ? CRMZalaczniki.DataRow2CRMZalaczniki(w.Row) : null;
		}

		private void Usun_Click(object sender, EventArgs e)
		{
			CRMZalaczniki z = Biezacy();
			// Nothing happens without a current attachment or without the user's confirmation.
			if (z == null || OknaDialogowe.Usunac(this) != DialogResult.Yes)
				return;
			try
			{
				z.Usun();
			}
			catch (Exception ex)
			{
				OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
				return;
			}
			// After a delete the data is reloaded without a target attachment.
			GetData(null);
		}
	}
}
