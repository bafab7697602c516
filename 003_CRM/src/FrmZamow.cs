/*
 * Shows customer orders with the jobs of the current order underneath, reloading both whenever a
 * filter changes and trying to keep the same order selected. GetData pushes the filter settings
 * into the controller, refills the dataset and rebinds the grids. A filter on the job binding
 * source, updated whenever the current order changes, limits the lower grid to that order's jobs.
 * In search mode, set by Szukaj before the dialog opens, the order list is further limited to one
 * contractor, and OK or a double click returns the chosen order's id.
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
	/// Zamówienia kontrahentów: lista zamówień (filtr dat zamówienia i "tylko otwarte"), zlecenia zaznaczonego
	/// zamówienia, dopisanie, zmiana i podgląd zamówienia, podgląd zlecenia, załączniki. W trybie wyszukiwania
	/// (Szukaj) lista obejmuje zamówienia kontrahenta SySlowF5/SyKthF5, a OK zwraca id zaznaczonego.
	/// </summary>
	internal class FrmZamow : Form
	{
		private Uprawnienia upr;
		private CntrlZamow cntrl;
		private XOkresy okres;
		private DSZamow ds = new DSZamow();
		private BindingSource bs = new BindingSource(), bsZlec = new BindingSource();
		private InfraFlexGrid dg = new InfraFlexGrid { Name = "dg", Dock = DockStyle.Fill, AllowEditing = false };
		private InfraFlexGrid dgZlec = new InfraFlexGrid { Name = "dgZlec", Dock = DockStyle.Bottom, Height = 160, AllowEditing = false };
		private CheckBox cbTylkoOtwarte = new CheckBox { Name = "cbTylkoOtwarte", Text = "Tylko otwarte", Checked = true, AutoSize = true };
		private CheckBox cbDaty = new CheckBox { Name = "cbDaty", Text = "Zamówione od", AutoSize = true };
		private DateTimePicker dtpOd = new DateTimePicker { Name = "dtpOd", Format = DateTimePickerFormat.Short, Width = 100 };
		private DateTimePicker dtpDo = new DateTimePicker { Name = "dtpDo", Format = DateTimePickerFormat.Short, Width = 100 };
		private InfraForm5Buttons infraForm5Buttons1 = new InfraForm5Buttons { Name = "infraForm5Buttons1", Dock = DockStyle.Left, Width = 400 };
		private Button btnPokaz = new Button { Name = "btnPokaz", Text = "&Pokaż", Width = 75 };
		private Button btnPokazZlec = new Button { Name = "btnPokazZlec", Text = "Pokaż zlecenie", Width = 100 };
		private Button btnZalaczniki = new Button { Name = "btnZalaczniki", Text = "Załączniki", Width = 80 };
		private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
		/// <summary>
		/// Id of the order confirmed with OK in search mode; Szukaj reads it after the dialog
		/// closes.
		/// </summary>
		private int? wybrany;
		/// <summary>
		/// Set only by Szukaj; it switches on the contractor filter in GetData and makes a double
		/// click confirm instead of opening a preview.
		/// </summary>
		private bool szukanie;

		public FrmZamow(Uprawnienia upr, CntrlZamow cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			Text = "Zamówienia kontrahentów";
			Size = new Size(1000, 640);
			StartPosition = FormStartPosition.CenterParent;
			FlowLayoutPanel gora = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
			gora.Controls.AddRange(new Control[] { cbTylkoOtwarte, cbDaty, dtpOd, new Label { Text = "do", AutoSize = true }, dtpDo, btnPokazZlec, btnZalaczniki });
			Panel dol = new Panel { Dock = DockStyle.Bottom, Height = 28 };
			btnPokaz.Dock = DockStyle.Left;
			dol.Controls.AddRange(new Control[] { btnPokaz, infraForm5Buttons1, btnZamknij });
			Controls.Add(dg);
			Controls.Add(dgZlec);
			Controls.Add(gora);
			Controls.Add(dol);
			CancelButton = btnZamknij;
			dtpOd.Value = DateTime.Today.AddMonths(-1);
			infraForm5Buttons1.BtnOkVisible = false;
			infraForm5Buttons1.BtnDrukuj.Visible = false;
			infraForm5Buttons1.BtnUsun.Visible = false;
			// One permission governs both adding and changing orders.
			infraForm5Buttons1.BtnDopisz.Enabled = upr.CzyUprawniony("CRM", "ZAMOWIENIA", "WIDOK", "EDYCJA");
			infraForm5Buttons1.BtnZmien.Enabled = infraForm5Buttons1.BtnDopisz.Enabled;
			// The dialog closes with OK only when an order is current; with an empty list it stays
			// open.
			infraForm5Buttons1.OkClick += (s, e) => { wybrany = Biezace()?.idZamow; if (wybrany != null) DialogResult = DialogResult.OK; };
			// After adding, the list is reloaded and positioned on the new order; a cancelled add
			// passes null and leaves the position to the binding.
			infraForm5Buttons1.DopiszClick += (s, e) => { CRMZamow z = cntrl.Dodaj(this); GetData(z?.idZamow); };
			infraForm5Buttons1.ZmienClick += (s, e) => { CRMZamow z = Biezace(); if (z != null) { cntrl.Modyfikuj(z, this); GetData(z.idZamow); } };
			btnPokaz.Click += (s, e) => { CRMZamow z = Biezace(); if (z != null) cntrl.Pokaz(z, this); };
			btnPokazZlec.Click += PokazZlec_Click;
			btnZalaczniki.Click += (s, e) => { CRMZamow z = Biezace(); if (z != null) { new CntrlZalaczniki(upr, okres).PokazSlownik(z.idZamow.Value, null, this); GetData(z.idZamow); } };
			cbTylkoOtwarte.CheckedChanged += (s, e) => GetData(Biezace()?.idZamow);
			cbDaty.CheckedChanged += (s, e) => GetData(Biezace()?.idZamow);
			dtpOd.ValueChanged += (s, e) => { if (cbDaty.Checked) GetData(Biezace()?.idZamow); };
			dtpDo.ValueChanged += (s, e) => { if (cbDaty.Checked) GetData(Biezace()?.idZamow); };
			// With no current order the id falls back to -1, so the filter expression stays valid.
			bs.CurrentChanged += (s, e) => bsZlec.Filter = "IdZamow=" + (Biezace()?.idZamow ?? -1);
			dg.DoubleClick += (s, e) => { if (szukanie) infraForm5Buttons1.BtnOk.PerformClick(); else btnPokaz.PerformClick(); };
			// Data is first loaded on Load, which runs after Szukaj has had the chance to set
			// search mode.
			Load += (s, e) => { GetData(null); CntrlXOkresy.ExtendForm(this, okres, true); };
		}

		/// <summary>Wybór zamówienia kontrahenta SySlowF5/SyKthF5: zwraca id zamówienia albo null.</summary>
		public int? Szukaj(IWin32Window oknoRodzica)
		{
			szukanie = true;
			infraForm5Buttons1.BtnOkVisible = true;
			AcceptButton = infraForm5Buttons1.BtnOk;
			return ShowDialog(oknoRodzica) == DialogResult.OK ? wybrany : null;
		}

		private void GetData(int? idZamow)
		{
			cntrl.tylkoOtwarte = cbTylkoOtwarte.Checked;
			// With the date filter off, the range is widened to DateTime.MinValue through
			// DateTime.MaxValue, so the order date does not limit the list.
			cntrl.dataZamowOD = cbDaty.Checked ? dtpOd.Value.Date : DateTime.MinValue;
			cntrl.dataZamowDO = cbDaty.Checked ? dtpDo.Value.Date : DateTime.MaxValue;
			try
			{
				ds.SprawyZlecNag.Clear();
				cntrl.DajDaneDoGrida(ds);
			}
			catch (Exception ex)
			{
				OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
				return;
			}
			DataView widok = new DataView(ds.CRMZamow);
			if (szukanie)
				widok.RowFilter = "SySlow='" + cntrl.SySlowF5.Replace("'", "''") + "' and SyKth='" + cntrl.SyKthF5.Replace("'", "''") + "'";
			bs.DataSource = widok;
			bsZlec.DataSource = ds.SprawyZlecNag;
			dg.DataSource = bs;
			dgZlec.DataSource = bsZlec;
			// This is a linear search for the requested id; when the id is absent, the position
			// stays where the new binding put it.
			if (idZamow != null)
				for (int i = 0; i < bs.Count; i++)
					if (((DataRowView)bs[i])["IdZamow"].Equals(idZamow.Value))
						bs.Position = i;
			// The job filter is set explicitly after repositioning so the lower grid matches the
			// order that is now current.
			bsZlec.Filter = "IdZamow=" + (Biezace()?.idZamow ?? -1);
		}

		private CRMZamow Biezace()
		{
			// Builds the order object through CRMZamow.DajObiekt from the IdZamow of the current
			// row; returns null when nothing is current.
			return bs.Current is DataRowView w ? CRMZamow.DajObiekt(Convert.ToInt32(w["IdZamow"])) : null;
		}

		private void PokazZlec_Click(object sender, EventArgs e)
		{
			CRMZamow z = Biezace();
			// Both an order and a job in the lower grid must be current; otherwise only a warning
			// is shown.
			if (z == null || !(bsZlec.Current is DataRowView w))
			{
				OknaDialogowe.AsteriskSzablon("Nie zaznaczono zlecenia", "Uwaga!");
				return;
			}
			cntrl.PokazZlec(z, CRMZlecNag.DajObiekt(w["NrZlec"].ToString()), this);
		}
	}
}
