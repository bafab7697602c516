/*
 * Dialog for adding or editing one FKOpisyDekrety record, made of a register, a description text
 * and three availability flags. Before showing it, the caller sets DaneWprowadzone to edit a
 * record, or WybranyRejestr to preselect a register for a new one. Load fills the register list
 * for the period and copies the record into the controls. OK validates and writes the controls
 * back into DaneWprowadzone, creating it when null, then closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Infra.Standardy;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK
{
	public partial class FrmFKOpisyDekretyDM : Form
	{
		readonly Uprawnienia upr;
		readonly CntrlFKOpisyDekrety cntrl;
		readonly Infra.XInfra.XOkresy okres;

		readonly ObjectBindingList<KodOpis> listaRejestrow = new ObjectBindingList<KodOpis>();

		public FrmFKOpisyDekretyDM(Uprawnienia upr, CntrlFKOpisyDekrety cntrl, XOkresy okres)
		{
			InitializeComponent();

			this.upr = upr;
			this.cntrl = cntrl;

			this.okres = okres;

			// The combo reads its items through bdsRejestry, so the combo shows listaRejestrow.
			bdsRejestry.DataSource = listaRejestrow;

			CntrlXOkresy.ExtendForm(this, okres, false);
		}

		public FKOpisyDekrety DaneWprowadzone { get; set; }

		public string WybranyRejestr { get; set; }

		void OdswiezRejestry()
		{
			var tabela = FKRejestry.DajWszystkoRdRejestruSkrot(okres.okresO, null);

			listaRejestrow.Clear();
			listaRejestrow.AddRange(tabela);
		}

		void PrzepiszDaneDoKontrolek()
		{
			WybierzRejestr(DaneWprowadzone.syRejestru);
			txtTresc.Text = DaneWprowadzone.opisTresc;
			// The flags are nullable, so a null flag makes Value throw, and Load's catch reports
			// it.
			chkDowod.Checked = DaneWprowadzone.opisDowod.Value;
			chkDekret.Checked = DaneWprowadzone.opisDekret.Value;
			chkDokument.Checked = DaneWprowadzone.opisDokument.Value;
		}

		void WybierzRejestr(string syRejestru)
		{
			// A code not in the list gets a placeholder labelled as a deleted register at index 0,
			// so an edited record keeps its code, and OK saves it unchanged.
			int ind = listaRejestrow.FirstIndexOf(r => r.Kod == syRejestru);
			if (ind >= 0)
				cmbRejestr.SelectedIndex = ind;
			else
			{
				listaRejestrow.Insert(0, new KodOpis(syRejestru, "(rejestr usunięty)"));
				cmbRejestr.SelectedIndex = 0;
			}
		}

		private void FrmFKOpisyDekretyDM_Load(object sender, EventArgs e)
		{
			try
			{
				OdswiezRejestry();

				if (DaneWprowadzone != null)
				{
					PrzepiszDaneDoKontrolek();
					this.Text += "Modyfikacja";
				}
				else
				{
					if (!String.IsNullOrEmpty(WybranyRejestr))
						WybierzRejestr(WybranyRejestr);
					this.Text += "Dopisywanie";
				}
			}
			catch(Exception ex)
			{
				OknaDialogowe.ErrorWLoad(ex);
			}
		}

		private void FrmFKOpisyDekretyDM_Shown(object sender, EventArgs e)
		{
			txtTresc.Select();
		}

		private void cmbRejestr_BtnSzukajClick(object sender, EventArgs e)
		{
			// The selection is read before the search because OdswiezRejestry clears the list. If
			// the search returns null, the earlier code is selected again.
			var s = cmbRejestr.SelectedValue as string;
			try
			{
				var ctrZElementDr = new Rejestry.CntrlRejestry(upr, okres);

				var wybrany = ctrZElementDr.Szukaj(this);
				OdswiezRejestry();

				if (wybrany != null)
					s = wybrany.syRejestru;
				if (s != null)
					WybierzRejestr(s);
			}
			catch (Exception ee) { Infra.Standardy.OknaDialogowe.ErrorSzablon(this, ee); }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (InfraFormExtender.Validate(this))
			{
				// Creation operator and time are set only for a new record. oper and dataCzas
				// change on every save.
				if (DaneWprowadzone == null)
				{
					DaneWprowadzone = new FKOpisyDekrety();
					DaneWprowadzone.operZaloz = upr.Login;
					DaneWprowadzone.dataCzasZaloz = DateTime.Now;
				}

				DaneWprowadzone.syRejestru = (string)cmbRejestr.SelectedValue;
				DaneWprowadzone.opisTresc = txtTresc.Text;
				DaneWprowadzone.opisDowod = chkDowod.Checked;
				DaneWprowadzone.opisDekret = chkDekret.Checked;
				DaneWprowadzone.opisDokument = chkDokument.Checked;

				DaneWprowadzone.oper = upr.Login;
				DaneWprowadzone.dataCzas = DateTime.Now;

				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
