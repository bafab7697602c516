/*
 * Collects print-filter choices for the land decision register and hands them to the CntrlGrunty
 * instance instead of returning them. The constructor binds both contractor combos to the caller's
 * XSlKth table, preselects its first and last symbols and clears cntrl.wyborWydruk. Shown sets
 * default dates and loads the classification list. Only okButton_Click writes SQL fragments
 * (wyborWydruk, wyborKth), the parameter dates and the caption text (wyborDecyzji) into cntrl, so
 * a dialog closed with Anuluj leaves wyborWydruk null.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;

namespace Infra.NFK.Grunty
{
    public partial class FrmWyborOpcjiWydruku : System.Windows.Forms.Form
    {
        /// <summary>
        /// Receives every chosen option; its sySlow also keys the contractor lookups.
        /// </summary>
        private CntrlGrunty cntrl;
        private Infra.Bezpieczenstwo.Uprawnienia upr;

        /// <summary>
        /// Shared with CntrlXOkresy.ExtendForm and with each contractor search controller.
        /// </summary>
        private Infra.XInfra.XOkresy okres;

        public FrmWyborOpcjiWydruku(DSGruntyRejestr pDS, CntrlGrunty pCntrl, Infra.Bezpieczenstwo.Uprawnienia pUpr, Infra.XInfra.XOkresy okres)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.okres = okres;
            this.cntrl = pCntrl;

            this.upr = pUpr;
            Infra.XInfra.CntrlXOkresy.ExtendForm(this, okres, false);
            // The caller's dataset replaces the designer instance, so the binding sources are
            // pointed at its table in the next lines.
            this.ds = pDS;
            this.bdsOd.DataSource = this.ds.XSlKth;
            this.bdsDo.DataSource = this.ds.XSlKth;
            // Requires at least one XSlKth row, since Rows[0] is indexed directly. The first and
            // last rows give the default range covering all contractors.
            cbxSyKthOd.SelectedValue = ds.XSlKth.Rows[0]["SyKth"].ToString();
            cbxSyKthDo.SelectedValue = ds.XSlKth.Rows[ds.XSlKth.Rows.Count - 1]["SyKth"].ToString();
            // Descriptions are filled while the combos are still enabled; DajOpisKthOd and
            // DajOpisKthDo return early once the combos are disabled below.
            DajOpisKthOd();
            DajOpisKthDo();
            cbxSyKthOd.Enabled = false;
            cbxSyKthDo.Enabled = false;

            cntrl.wyborWydruk = null;

        }

        private void FrmWyborOpcjiWydruku_Shown(object sender, EventArgs e)
        {
            // Defaults the range to the current month up to today, e.g. on the 17th it is the 1st
            // to the 17th.
            dataRejOd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dataRejDo.Value = DateTime.Today;

            FKGruntyKlasyfikacja.DajWszystko(ds);
            bdsKlasyfikacje.DataSource = ds.FKGruntyKlasyfikacja;

            // Leaves the selection empty when no classifications exist, which okButton_Click
            // checks through SelectedValue.
            if (ds.FKGruntyKlasyfikacja.Rows.Count > 0)
            { cbbWybranaKlasyfikacja.SelectedIndex = 0; }


        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            cntrl.nieDrukDaneVAT = cbxNieDrukDaneVAT.Checked;
            cntrl.tylkoNastOkres = cbxNastepnyOkres.Checked;

            if (rbtDataAktualizacji.Checked)
            {
                cntrl.wyborDecyzji = Environment.NewLine + "Decyzje aktualizowane w okresie: " + dataRejOd.Value.ToString("dd'/'MM'/'yyyy") + " - " + dataRejDo.Value.ToString("dd'/'MM'/'yyyy");
                if (cntrl.tylkoNastOkres)
                {
                    cntrl.wyborDecyzji += " Tylko decyzje z następnego okresu";
                }
                // Widens the range by one day on each side to pair with the strict > and < in the
                // fragment: 01/03–15/03 becomes 28/02 and 16/03.
                cntrl.dataWyborOd = dataRejOd.Value.AddDays(-1);
                cntrl.dataWyborDo = dataRejDo.Value.AddDays(1);
                cntrl.wyborWydruk = " and CAST(FKGruntyRejestr.DataCzas AS DATE)>@2 and CAST(FKGruntyRejestr.DataCzas AS DATE)<@3 ";
            }
            else if (rbtDataWydania.Checked)
            {
                // Unlike the update-date branch, keeps the exact dates and uses >= and <= in the
                // fragment.
                cntrl.dataDecyzjiOd = dataRejOd.Value.Date;
                cntrl.dataDecyzjiDo = dataRejDo.Value.Date;
                cntrl.wyborWydruk = " and CAST(FKGruntyRejestr.DataDecyzji AS DATE)>=@2 and CAST(FKGruntyRejestr.DataDecyzji AS DATE)<=@3 ";
                cntrl.wyborDecyzji = Environment.NewLine + "Decyzje wydane w okresie: " + cntrl.dataDecyzjiOd.ToString("dd'/'MM'/'yyyy") + " - " + cntrl.dataDecyzjiDo.ToString("dd'/'MM'/'yyyy");
                if (cntrl.tylkoNastOkres)
                {
                    cntrl.wyborDecyzji += " Tylko decyzje z następnego okresu";
                }
            }
            else
            {
                // Choosing all decisions also resets wyborKth, which the contractor branch below
                // appends to.
                cntrl.wyborWydruk = "";
                cntrl.wyborDecyzji = "";
                cntrl.wyborKth = "";
                cntrl.dataDecyzjiOd = DateTime.MinValue;
                cntrl.dataDecyzjiDo = DateTime.MaxValue;
            }

            if (rbtkthWybrani.Checked)
            {
                // Doubles single quotes so the typed symbol stays inside the SQL string literal.
                // The comparison is lexical on SyKth.
                cntrl.wyborKth += " and x.SyKth>='" + cbxSyKthOd.Text.Replace("'", "''") + "' and x.SyKth<='" + cbxSyKthDo.Text.Replace("'", "''") + "'";
                // The contractor range is placed before any date caption built above.
                cntrl.wyborDecyzji = "Kontrahenci z przedziału od " + cbxSyKthOd.Text + " do " + cbxSyKthDo.Text + ". " + cntrl.wyborDecyzji;
            }

            // Without a selected value the classification filter is skipped even when the box is
            // ticked.
            if (cbxWybranaKlasyfikacja.Checked && cbbWybranaKlasyfikacja.SelectedValue != null)
            {
                cntrl.wyborWydruk += " and FKGruntyRejestr.SymbolKlasyfikacji='"+ cbbWybranaKlasyfikacja.SelectedValue.ToString().Replace("'", "''") +"' ";
                cntrl.wyborDecyzji += "Wybrany symbol klasyfikacji: "+ cbbWybranaKlasyfikacja.SelectedValue.ToString();
            }
            this.Close();
        }

        private void rbtWszystkie_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by the date radio buttons: the date edits are usable only when a date-based
            // choice is active.
            dataRejOd.Enabled = !rbtWszystkie.Checked;
            dataRejDo.Enabled = !rbtWszystkie.Checked;

        }

        private void cbxSyKthOd_BtnSzukajClick(object sender, EventArgs e)
        {
            Infra.XInfra.CntrlXSlKth cntrlKth = new Infra.XInfra.CntrlXSlKth(upr, okres);
            Infra.XInfra.XSlKth kth = null;
            // Without a current symbol the search opens on the whole dictionary; otherwise it
            // starts from the selected symbol. A null result leaves the selection unchanged.
            if (cbxSyKthOd.SelectedValue == null)
            {
                kth = cntrlKth.Szukaj(new string[1] { cntrl.sySlow }, this);
            }
            else
            {
                kth = cntrlKth.Szukaj(cntrl.sySlow, cbxSyKthOd.SelectedValue.ToString(), this);
            }
            if (kth != null)
            {
                cbxSyKthOd.SelectedValue = kth.syKth;
            }
        }

        private void cbxSyKthOd_TextChanged(object sender, EventArgs e)
        {
            DajOpisKthOd();
        }

        private void DajOpisKthOd()
        {
            // Skipped while the combo is disabled, i.e. while all contractors are chosen.
            if (!cbxSyKthOd.Enabled) return;
            try
            {
                // A null SelectedValue or a failed lookup throws here; the catch then clears both
                // the selection and the description.
                Infra.XInfra.XSlKth kth = Infra.XInfra.XSlKth.DajObiekt(cntrl.sySlow, cbxSyKthOd.SelectedValue.ToString());
                tbxNaKthOd.Text = kth.naKth1 + " " + kth.naKth2 + " " + kth.naKth3 + " " + kth.naKth4 + " " + kth.naKth5 + " " + kth.naKth6;
            }
            catch
            {
                cbxSyKthOd.SelectedIndex = -1;
                tbxNaKthOd.Text = "";
            }
        }

        private void cbxSyKthDo_TextChanged(object sender, EventArgs e)
        {
            DajOpisKthDo();
        }

        private void DajOpisKthDo()
        {
            if (!cbxSyKthDo.Enabled) return;
            try
            {
                Infra.XInfra.XSlKth kth = Infra.XInfra.XSlKth.DajObiekt(cntrl.sySlow, cbxSyKthDo.SelectedValue.ToString());
                tbxNaKthDo.Text = kth.naKth1 + " " + kth.naKth2 + " " + kth.naKth3 + " " + kth.naKth4 + " " + kth.naKth5 + " " + kth.naKth6;
            }
            catch
            {
                cbxSyKthDo.SelectedIndex = -1;
                tbxNaKthDo.Text = "";
            }
        }

        private void cbxSyKthDo_BtnSzukajClick(object sender, EventArgs e)
        {
            Infra.XInfra.CntrlXSlKth cntrlKth = new Infra.XInfra.CntrlXSlKth(upr, okres);
            Infra.XInfra.XSlKth kth = null;
            if (cbxSyKthDo.SelectedValue == null)
            {
                kth = cntrlKth.Szukaj(new string[1] { cntrl.sySlow }, this);
            }
            else
            {
                kth = cntrlKth.Szukaj(cntrl.sySlow, cbxSyKthDo.SelectedValue.ToString(), this);
            }
            if (kth != null)
            {
                cbxSyKthDo.SelectedValue = kth.syKth;
            }
        }

        private void rbtKthWszyscy_CheckedChanged(object sender, EventArgs e)
        {
            // Restores the first-to-last default and refreshes the descriptions before disabling,
            // because disabled combos skip the refresh.
            if (rbtKthWszyscy.Checked)
            {
                cbxSyKthOd.SelectedValue = ds.XSlKth.Rows[0]["SyKth"].ToString();
                cbxSyKthDo.SelectedValue = ds.XSlKth.Rows[ds.XSlKth.Rows.Count - 1]["SyKth"].ToString();
                DajOpisKthOd();
                DajOpisKthDo();
                cbxSyKthOd.Enabled = false;
                cbxSyKthDo.Enabled = false;

            }
            else
            {
                cbxSyKthOd.Enabled = true;
                cbxSyKthDo.Enabled = true;

                cbxSyKthOd.Focus();
            }
        }

        private void cbxWybranaKlasyfikacja_CheckedChanged(object sender, EventArgs e)
        {
            cbbWybranaKlasyfikacja.Visible = this.cbxWybranaKlasyfikacja.Checked;
            // The flag goes straight to cntrl, even if the dialog is later cancelled.
            cntrl.vWybranySymbolKlasyfikacji = this.cbxWybranaKlasyfikacja.Checked;
        }

    }
}
