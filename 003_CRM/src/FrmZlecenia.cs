/*
 * Lists jobs with the items of the current job below, and hosts the actions on a job: preview,
 * status, history, invoice, e-mail, attachments and quantity summary, plus add, change and delete.
 * Odswiez sets the date range in the controller, reloads the dataset, rebinds both grids and
 * returns to a given job. The item grid is filtered by the current job's number. Top-bar buttons
 * are built by Przycisk, which blocks every action except the quantity summary when no job is
 * current.
 */
using System;
using System.Collections;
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
	/// Zlecenia: lista zleceń (filtr dat zlecenia), pozycje zaznaczonego, dopisanie, zmiana, podgląd, usunięcie,
	/// zmiana statusu (jednego i zaznaczonych), historia, e-mail, załączniki, faktura,
	/// zestawienie ilości.
	/// </summary>
	internal class FrmZlecenia : Form
	{
		private Uprawnienia upr;
		private CntrlZlecenia cntrl;
		private XOkresy okres;
		private DSZlecenia ds = new DSZlecenia();
		private BindingSource bs = new BindingSource(), bsPoz = new BindingSource();
		/// <summary>
		/// ListBox selection mode lets the user mark several rows, which StatusGrupowo then reads.
		/// </summary>
		private InfraFlexGrid dg = new InfraFlexGrid { Name = "dg", Dock = DockStyle.Fill, AllowEditing = false, SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox };
		private InfraFlexGrid dgPoz = new InfraFlexGrid { Name = "dgPoz", Dock = DockStyle.Bottom, Height = 150, AllowEditing = false };
		private CheckBox cbDaty = new CheckBox { Name = "cbDaty", Text = "Zlecone od", AutoSize = true };
		private DateTimePicker dtpOd = new DateTimePicker { Name = "dtpOd", Format = DateTimePickerFormat.Short, Width = 100 };
		private DateTimePicker dtpDo = new DateTimePicker { Name = "dtpDo", Format = DateTimePickerFormat.Short, Width = 100 };
		private InfraForm5Buttons infraForm5Buttons1 = new InfraForm5Buttons { Name = "infraForm5Buttons1", Dock = DockStyle.Left, Width = 400 };
		private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };

		public FrmZlecenia(Uprawnienia upr, CntrlZlecenia cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			Text = "Zlecenia";
			Size = new Size(1100, 680);
			StartPosition = FormStartPosition.CenterParent;
			FlowLayoutPanel gora = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
			gora.Controls.AddRange(new Control[] { cbDaty, dtpOd, new Label { Text = "do", AutoSize = true }, dtpDo,
				Przycisk("btnPokaz", "Pokaż", () => cntrl.Pokaz(Biezace(), this)),
				Przycisk("btnStatus", "Status", () => { CRMZlecNag z = cntrl.Status(Biezace(), this); Odswiez(z); }),
				Przycisk("btnStatusGrupowo", "Status zaznaczonych", StatusGrupowo),
				Przycisk("btnHistoria", "Historia", () => cntrl.PokazHistorie(Biezace().nrZlec, this)),
				Przycisk("btnFaktura", "Faktura", () => { CRMZlecNag z = Biezace(); cntrl.WystawFakture(z, this); Odswiez(z); }),
				Przycisk("btnEMail", "E-mail", () => { CRMZlecNag z = Biezace(); new CntrlEMail(upr, z.platnikSySlow, z.platnikSyKth, okres) { crmZlecNag = z, doZlecenia = true }.Pokaz(this); }),
				Przycisk("btnZalaczniki", "Załączniki", () => { CRMZlecNag z = Biezace(); new CntrlZalaczniki(upr, okres) { nrZlec = z.nrZlec }.PokazSlownik(this); Odswiez(z); }),
				Przycisk("btnIlosci", "Zestawienie ilości", () => cntrl.StatIlosci(this)) });
			Panel dol = new Panel { Dock = DockStyle.Bottom, Height = 28 };
			dol.Controls.AddRange(new Control[] { infraForm5Buttons1, btnZamknij });
			Controls.Add(dg);
			Controls.Add(dgPoz);
			Controls.Add(gora);
			Controls.Add(dol);
			CancelButton = btnZamknij;
			dtpOd.Value = DateTime.Today.AddMonths(-1);
			infraForm5Buttons1.BtnOkVisible = false;
			infraForm5Buttons1.BtnDrukuj.Visible = false;
			bool edycja = upr.CzyUprawniony("CRM", "ZLECENIA", "WIDOK", "EDYCJA");
			// All three editing buttons share the single edit permission.
			infraForm5Buttons1.BtnDopisz.Enabled = infraForm5Buttons1.BtnZmien.Enabled = infraForm5Buttons1.BtnUsun.Enabled = edycja;
			// The list is refreshed and positioned on the job the controller returns; null leaves
			// the position to the binding.
			infraForm5Buttons1.DopiszClick += (s, e) => Odswiez(cntrl.Dodaj("PL", this));
			infraForm5Buttons1.ZmienClick += (s, e) => { CRMZlecNag z = Biezace(); if (z != null) Odswiez(cntrl.Modyfikuj(z, this)); };
			infraForm5Buttons1.UsunClick += Usun_Click;
			cbDaty.CheckedChanged += (s, e) => Odswiez(Biezace());
			dtpOd.ValueChanged += (s, e) => { if (cbDaty.Checked) Odswiez(Biezace()); };
			dtpDo.ValueChanged += (s, e) => { if (cbDaty.Checked) Odswiez(Biezace()); };
			// The job number is quoted with its single quotes doubled; with no current job, an
			// empty number is used.
			bs.CurrentChanged += (s, e) => bsPoz.Filter = "NrZlec='" + (Biezace()?.nrZlec ?? "").Replace("'", "''") + "'";
			Load += (s, e) => { Odswiez(null); CntrlXOkresy.ExtendForm(this, okres, true); };
		}

		private Button Przycisk(string nazwa, string tekst, Action akcja)
		{
			Button b = new Button { Name = nazwa, Text = tekst, AutoSize = true };
			b.Click += (s, e) =>
			{
				// btnIlosci is exempt because the quantity summary does not use the current job;
				// every other action relies on this check before calling Biezace() members
				// directly.
				if (Biezace() == null && nazwa != "btnIlosci")
				{
					OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji", "Uwaga!");
					return;
				}
				akcja();
			};
			return b;
		}

		private void Odswiez(CRMZlecNag naWierszu)
		{
			// With the date filter off, the full DateTime range is used.
			cntrl.dataZamOD = cbDaty.Checked ? dtpOd.Value.Date : DateTime.MinValue;
			cntrl.dataZamDO = cbDaty.Checked ? dtpDo.Value.Date : DateTime.MaxValue;
			try
			{
				cntrl.DajDaneDoGrida(ds, "");
			}
			catch (Exception ex)
			{
				OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
				return;
			}
			bs.DataSource = ds.CRMZlecNag;
			bsPoz.DataSource = ds.CRMZlecPoz;
			dg.DataSource = bs;
			dgPoz.DataSource = bsPoz;
			if (naWierszu != null)
				bs.Position = Math.Max(0, ds.CRMZlecNag.Rows.IndexOf(ds.CRMZlecNag.FindByNrZlec(naWierszu.nrZlec)));
			bsPoz.Filter = "NrZlec='" + (Biezace()?.nrZlec ?? "").Replace("'", "''") + "'";
		}

		private CRMZlecNag Biezace()
		{
			return bs.Current is DataRowView w ? CRMZlecNag.DajObiekt(w["NrZlec"].ToString()) : null;
		}

		private void StatusGrupowo()
		{
			ArrayList zaznaczone = new ArrayList();
			// Fixed header rows and rows not bound to a data row are skipped.
			foreach (C1.Win.C1FlexGrid.Row r in dg.Rows.Selected)
				if (r.Index >= dg.Rows.Fixed && r.DataSource is DataRowView w)
					zaznaczone.Add(CRMZlecNag.DajObiekt(w["NrZlec"].ToString()));
			if (zaznaczone.Count == 0)
				zaznaczone.Add(Biezace());
			// The status of the first selected job is passed as the starting status for the group
			// change.
			cntrl.StatusGrupowo(zaznaczone, ((CRMZlecNag)zaznaczone[0]).statusRealizacji, this);
			Odswiez(Biezace());
		}

		private void Usun_Click(object sender, EventArgs e)
		{
			CRMZlecNag z = Biezace();
			// Nothing happens without a current job or when the user does not confirm with Yes.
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
			// After a deletion the list is reloaded with no job to return to.
			Odswiez(null);
		}
	}
}
