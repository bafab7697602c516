/*
 * Dialog that adds or edits one language-specific name of a parameter identified by the
 * controller's group, product and parameter codes. A caller picks Dodaj or Modyfikuj. Each sets
 * the mode and the entity, then shows the form modally, and returns the entity on OK or null
 * otherwise. btnOK_Click validates the input, writes the entity to storage and closes with OK only
 * after the write succeeds. The dopisanie flag decides both the duplicate check and whether Dopisz
 * or Modyfikuj is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace CRM
{
	/// <summary>
	/// Dopisanie lub zmiana nazwy parametru wybranego w sterowniku (kodGrupy, kodProduktu, kod) w języku:
	/// język wymagany i przy dopisaniu niepowtarzalny, przy zmianie stały.
	/// </summary>
	public class FrmCRMProduktyParJezDM : Form
	{
		private Uprawnienia upr;
		private CntrlCRMProduktyPar cntrl;
		private XOkresy okres;
		private CRMProduktyParJez ent;
		/// <summary>
		/// Set only by Dodaj; Modyfikuj does not clear it.
		/// </summary>
		private bool dopisanie;
		/// <summary>
		/// Upper casing turns typed codes such as "pl" into "PL" before the duplicate check and the
		/// save.
		/// </summary>
		private TextBox txtJezyk = new TextBox { Name = "txtJezyk", MaxLength = 3, Location = new Point(90, 12), Width = 60, CharacterCasing = CharacterCasing.Upper };
		private TextBox txtNazwa = new TextBox { Name = "txtNazwa", MaxLength = 100, Location = new Point(90, 40), Width = 300 };
		private Button btnOK = new Button { Name = "btnOK", Text = "&OK", Location = new Point(234, 76) };
		private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", Location = new Point(315, 76), DialogResult = DialogResult.Cancel };

		public FrmCRMProduktyParJezDM(Uprawnienia upr, CntrlCRMProduktyPar cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			ClientSize = new Size(410, 112);
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Controls.AddRange(new Control[] {
				new Label { Text = "Język", Location = new Point(12, 15), AutoSize = true }, txtJezyk,
				new Label { Text = "Nazwa", Location = new Point(12, 43), AutoSize = true }, txtNazwa, btnOK, btnAnuluj });
			AcceptButton = btnOK;
			CancelButton = btnAnuluj;
			btnOK.Click += btnOK_Click;
		}

		public CRMProduktyParJez Dodaj(IWin32Window oknoRodzica)
		{
			dopisanie = true;
			// Keys are copied from the controller so the new name belongs to its currently
			// selected parameter; language and name are filled in by btnOK_Click.
			ent = new CRMProduktyParJez();
			ent.kodGrupy = cntrl.kodGrupy;
			ent.kodProduktu = cntrl.kodProduktu;
			ent.kod = cntrl.kod;
			Text = "Nazwa parametru " + ent.kod + " w języku - dopisywanie";
			return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
		}

		public CRMProduktyParJez Modyfikuj(CRMProduktyParJez pEnt, IWin32Window oknoRodzica)
		{
			ent = pEnt;
			Text = "Nazwa parametru " + ent.kod + " w języku - zmiana";
			txtJezyk.Text = ent.jezyk;
			// The language is part of the key of an existing entry, so it is locked in edit mode.
			txtJezyk.ReadOnly = true;
			txtNazwa.Text = ent.nazwa;
			return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string jezyk = txtJezyk.Text.Trim();
			if (jezyk == "")
			{
				OknaDialogowe.WarningSzablon("Podaj język", "Uwaga", this);
				return;
			}
			// The duplicate check runs only on add, because in edit mode the language field is
			// read-only.
			if (dopisanie && CRMProduktyParJez.CzyIstnieje(ent.kodGrupy, ent.kodProduktu, ent.kod, jezyk))
			{
				OknaDialogowe.WarningSzablon("Nazwa w języku " + jezyk + " już istnieje", "Uwaga", this);
				return;
			}
			// Fields are assigned before the save, so the entity passed to Modyfikuj keeps the
			// edited values even if the save fails and the user then cancels; an empty name is
			// accepted.
			ent.jezyk = jezyk;
			ent.nazwa = txtNazwa.Text.Trim();
			try
			{
				if (dopisanie)
					ent.Dopisz();
				else
					ent.Modyfikuj();
			}
			catch (Exception ex)
			{
				if (dopisanie)
					OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
				else
					OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
				// Returning without setting DialogResult keeps the dialog open so the user can try
				// again.
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
