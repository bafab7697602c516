/*
 * Lets the user tick sales registers and pick a month range within one year, then builds monthly
 * sales sums for them. Shown loads the registers into the checked list as "code - name" text and
 * sets default dates. On OK, btnOk_Click asks the controller for sums for each ticked register,
 * fills in register names and sorts the rows. It then opens them in an Excel form or prints them
 * through FrmWydruk.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Infra;
using Infra.Bezpieczenstwo;
using Infra.Bazy;
using Infra.XInfra;
using Infra.Formy;
using Wydruki.Prezentacja;


namespace Faktura
{
	public partial class FrmSprzedazWgMiesiecyWyborRejestrow : Form
	{
		Uprawnienia upr;
		CntrlWydruki cntrl;
		XOkresy okres;

		internal FrmSprzedazWgMiesiecyWyborRejestrow(Uprawnienia pUpr, CntrlWydruki pCntrl, XOkresy okres)
		{
			InitializeComponent();
			this.okres = okres;
			upr = pUpr;
			cntrl = pCntrl;

			CntrlXOkresy.ExtendForm(this, okres, false);
		}

		private void FrmSprzedazWgMiesiecy_Shown(object sender, EventArgs e)
		{
			this.DajRejestry();
			nbxMiesiacOd.Wartosc = 1;
			// The default range runs from January to the current month of the current year.
			nbxMiesiacDo.Wartosc = DateTime.Today.Month;
			nbxRokOd.Wartosc = DateTime.Today.Year;
		}

		private void DajRejestry()
		{
			dsRejFakt.FARejFakt.Clear();
			FARejFakt.DajWszystkoSprzedaz(dsRejFakt);
			foreach (DSRejFakt.FARejFaktRow row in dsRejFakt.FARejFakt.Rows)
			{
				// The dataset's Nazwa is overwritten with the list text. For example, code "S1"
				// and name "Sales" become "S1 - Sales"; an empty code leaves only the name.
				row.Nazwa = row.RejestrFaktur + (string.IsNullOrEmpty(row.RejestrFaktur) ? "" : " - ") + row.Nazwa;
				clbRejestry.Items.Add(row.Nazwa);
			}
		}
		private void btnOk_Click(object sender, EventArgs e)
		{
			string rej = "";
			// The table is cleared once, before the loop, so each register's call adds its rows to
			// the same table.
			this.dsAnalizy.SumyRejestrMiesiac.Clear();
			foreach (string item in clbRejestry.CheckedItems)
			{
				string[] temp = item.ToString().Split(new string[] { " - " }, StringSplitOptions.None);
				// Splitting "S1 - Sales" on " - " gives "S1", which is passed as both the from and
				// to register.
				string rejestr = temp[0].ToString();
				this.cntrl.DajSprzedazWgMiesiecy(true, true,
					int.Parse(this.nbxRokOd.Wartosc.ToString()), int.Parse(this.nbxMiesiacOd.Wartosc.ToString()),
					int.Parse(this.nbxMiesiacDo.Wartosc.ToString()), rejestr, rejestr, this.dsAnalizy);
			}
			foreach (DSAnalizy.SumyRejestrMiesiacRow rej_row in this.dsAnalizy.SumyRejestrMiesiac.Rows)
			{
				// Each row's name is looked up again from the database by register code.
				rej_row.Nazwa = Faktura.FARejFakt.DajObiekt(rej_row.Rejestr).nazwa;
			}
			DataView dv = this.dsAnalizy.SumyRejestrMiesiac.AsDataView();
			dv.Sort = "Rok, Miesiac, Rejestr";
			if (this.rbnExcel.Checked)
			{
				FrmExcel frmExcel = new FrmExcel(upr, dv, okres);
				frmExcel.ShowDialog(this);
				// After the Excel dialog the form closes and nothing is printed.
				this.Close();
				return;
			}
			rej = "Wybrane rejestry: " + Environment.NewLine;
			foreach (string item in clbRejestry.CheckedItems)
			{
				string[] temp = item.ToString().Split(new string[] { " - " }, StringSplitOptions.None);
				rej = rej + temp[0] + "; ";
			}
			// Lists the ticked codes, each followed by "; ", under a heading line.
			repRaportWyboru.Fields["Linia1"].Text = rej;
			// Both ends use the same year, since the range is chosen within one year.
			rej = "Za okres od (mc/rok) " + this.nbxMiesiacOd.Text + "/" + nbxRokOd.Text +
				" do (mies/rok) " + nbxMiesiacDo.Text + "/" + nbxRokOd.Text;
			repRaportWyboru.Fields["Linia2"].Text = rej;
			using (FrmWydruk prez = new FrmWydruk(this, upr,
				"FAKT", "FA-WYDRSP-03", this.repRaportWyboru, null, repTabelaNazw, null, repDetale, null, this.bds,
				null, okres,
				(from DataColumn c in this.dsAnalizy.SumyRejestrMiesiac.Columns select c.ColumnName).ToArray()))
			{
				if (prez.Anuluj)
				{
					return;
				}
				this.repDetale.DataSource.Recordset = dv;
				// Summary-only hides the detail and month header sections so only the totals
				// print; the else branch turns them back on for the next run.
				if (this.cbxTylkoZbiorowka.Checked)
				{
					this.repDetale.Sections["Detail"].Visible = false;
					this.repDetale.Sections["Miesiac_Header"].Visible = false;
				}
				else
				{
					this.repDetale.Sections["Detail"].Visible = true;
					this.repDetale.Sections["Miesiac_Header"].Visible = true;
				}
				new SkalowanieRaportow().DostosujSzerokoscDoStrony(prez.RaportGlowny);
				prez.RaportGlowny.Layout.MarginLeft = 800;
				prez.RaportGlowny.Layout.MarginTop = 100;

				prez.PokazSlownik();
			}
		}
	}
}
