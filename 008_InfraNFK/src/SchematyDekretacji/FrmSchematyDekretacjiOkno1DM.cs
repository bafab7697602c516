/*
 * Collects the fields of one FKSchematyWykaz record in a modal form and saves it through cntrl,
 * with DopiszWykazInt when adding and ModyfikujWykazInt when editing. Callers use Dopisz or
 * Modyfikuj. Each one fills and locks fields, shows the dialog and returns ret, which is null
 * unless a save succeeds. The event handlers keep the fields jakiOkresWaz and trescSAlg in step
 * with their combos and switch which date and text fields are editable and required. Picking a
 * register type filters the list of cmbSyRozrachTran through bds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Standardy;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.SchematyDekretacji
{
    public partial class FrmSchematyDekretacjiOkno1DM : Form
    {
        /// <summary>
        /// Supplies the login stamped on saved records and is passed to the register-type search.
        /// </summary>
        Uprawnienia upr;
        CntrlSchematyDekretacji cntrl;
        /// <summary>
        /// Result handed back by Dopisz and Modyfikuj; btnOK_Click sets it only on a successful
        /// save and resets it to null when the save throws.
        /// </summary>
        FKSchematyWykaz ret;
        /// <summary>
        /// True only after Modyfikuj; it selects which branch btnOK_Click takes.
        /// </summary>
        private bool modyfikacja;
        /// <summary>
        /// Record being edited; its key and creation fields are copied unchanged into the saved
        /// record.
        /// </summary>
        private FKSchematyWykaz modyfikowany;
        /// <summary>
        /// 'S' for index 0 of cmbJakOkresWaz, 'P' for index 1 and '\0' for no selection, as set by
        /// cmbJakOkresWaz_SelectedIndexChanged.
        /// </summary>
        private char jakiOkresWaz;
        /// <summary>
        /// Code for the chosen cmbTrescSAlg entry, such as "TR-S(ST)" for index 2; stays "" until a
        /// selection is made.
        /// </summary>
        private string trescSAlg = "";
        private XOkresy okres;

        public FrmSchematyDekretacjiOkno1DM(Uprawnienia upr, CntrlSchematyDekretacji cntrl, DSSchematyDekretacji ds, XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;
            this.cntrl = cntrl;
            this.upr = upr;
            // InitializeComponent created its own dataset, so the caller's dataset replaces it and
            // both binding sources are pointed at it again.
            this.ds = ds;
            bds.DataSource = ds;
            bdsRdRejestru.DataSource = ds;
            // Calling the handlers directly sets the starting state: the unchecked box clears and
            // locks cmbJakOkresWaz, and index -1 leaves both dates read-only and not required.
            ChkCzyOkresWaz_CheckedChanged(null, null);
            cmbJakOkresWaz_SelectedIndexChanged(null, null);
            cntrl.GetDataRodzajeRejestrow(ds);
            try
            {
                // Colours depend on the period; if any lookup throws, the remaining group boxes
                // keep their designer colours.
                this.groupBox1.BackColor = FKParKolory.DajKolorStosowany(okres.okresO, "10KolEw");
                this.groupBox2.BackColor = FKParKolory.DajKolorStosowany(okres.okresO, "20KolEw");
                this.groupBox3.BackColor = FKParKolory.DajKolorStosowany(okres.okresO, "30KolEw");
                this.groupBox4.BackColor = FKParKolory.DajKolorStosowany(okres.okresO, "40KolEw");
            }
            catch { }
            // modyfikacja is still false here, because Modyfikuj runs only after construction.
            CntrlXOkresy.ExtendForm(this, okres, modyfikacja);
        }

        internal FKSchematyWykaz Dopisz(IWin32Window oknoRodzica)
        {
            Text = Text + "dopisywanie";

            // With a preset register type, the Shown handler selects and locks it and focus starts
            // on the symbol; otherwise the user must choose the type first.
            if (cntrl.rdRejestru != "")
            {
                this.Shown += new EventHandler(this.FrmSchematyDekretacjiOkno1DM_Shown);
                txtSySchematu.Select();
            }
            else
                cmbRdRejestru.Select();

            ShowDialog(oknoRodzica);
            return ret;
        }

        private void FrmSchematyDekretacjiOkno1DM_Shown(object sender, EventArgs e)
        {
            // Setting SelectedValue raises cmbRdRejestru_SelectedValueChanged, which refilters and
            // presets cmbSyRozrachTran.
            cmbRdRejestru.SelectedValue = cntrl.rdRejestru;
            cmbRdRejestru.ReadOnly = true;
            cmbRdRejestru.TabStop = false;
        }
        
        internal FKSchematyWykaz Modyfikuj(FKSchematyWykaz ent, IWin32Window oknoRodzica)
        {
            Text = Text + "modyfikacja";

            modyfikowany = ent;
            modyfikacja = true;

            // The register type is set before the other fields, because its change handler
            // overwrites cmbSyRozrachTran; the stored value is applied later, after the handler
            // has run.
            cmbRdRejestru.SelectedValue = modyfikowany.rdRejestru;
            txtSySchematu.Text = modyfikowany.sySchematu;
            txtNzSchematu.Text = modyfikowany.nzSchematu;

            // Changing Checked runs ChkCzyOkresWaz_CheckedChanged, which resets cmbJakOkresWaz to
            // -1, so the index is chosen only afterwards. Any code other than 'S' maps to index 1.
            ChkCzyOkresWaz.Checked = (bool)modyfikowany.czyOkresWaz;
            if (modyfikowany.czyOkresWaz==true)
            {
                switch(modyfikowany.jakiOkresWaz)
                    {
                    case 'S': cmbJakOkresWaz.SelectedIndex = 0;
                        break;
                    default: cmbJakOkresWaz.SelectedIndex = 1;
                        break;
                    }
            }

            // btnOK_Click stores 1753-01-01 when the dates are unused, so that value is not loaded
            // into the pickers.
            if (modyfikowany.dataWaznOd != new DateTime(1753,1,1))
                if (modyfikowany.dataWaznOd != null)
                    dtpDataWaznOd.Value = (DateTime)modyfikowany.dataWaznOd;

            if (modyfikowany.dataWaznDo != new DateTime(1753, 1, 1))
                if (modyfikowany.dataWaznDo != null)
                    dtpDataWaznDo.Value = (DateTime)modyfikowany.dataWaznDo;

            cmbSyRozrachTran.Text = modyfikowany.syRozrachTran;

            chkCzySumaKonto.Checked = (bool)modyfikowany.czySumaKonto;

            // A code not listed here leaves cmbTrescSAlg unselected and trescSAlg at "".
            switch (modyfikowany.trescSAlg)
            {
                case "TR-S(NAG)" :
                    {
                        cmbTrescSAlg.SelectedIndex = 0;
                        break;
                    }
                case "TR-S(POZ)" :
                    {
                        cmbTrescSAlg.SelectedIndex = 1;
                        break;
                    }
                case "TR-S(ST)" :
                    {
                        cmbTrescSAlg.SelectedIndex = 2;
                        break;
                    }
                case "TR-S(DEK)" :
                    {
                        cmbTrescSAlg.SelectedIndex = 3;
                        break;
                    }
            } 
            // Set after the switch, because selecting a cmbTrescSAlg index clears this text box.
            txtTrescDoDekretu.Text = modyfikowany.trescDoDekretu;

            txtOpis.Text = modyfikowany.opis255;

            cmbRdRejestru.ReadOnly = true;  //rodzaj nie podlega modyfikacji, bo to składowa klucza
            cmbRdRejestru.TabStop = false;
            txtSySchematu.ReadOnly = true;  //symbol w tej wersji danych nie podlega modyfikacji, bo to składowa klucza
            txtSySchematu.TabStop = false;

            txtNzSchematu.Select();

            ShowDialog(oknoRodzica);

            return ret;
        }

        /// <summary>
        /// Index 0 makes both dates editable and required. Index 1 and no selection lock them and
        /// make them optional. Errors are cleared in every case, so stale messages do not outlive a
        /// change of mode.
        /// </summary>
        private void cmbJakOkresWaz_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbJakOkresWaz.SelectedIndex == 0)
            {
                jakiOkresWaz = 'S';
                dtpDataWaznOd._Wymagane = true;
                dtpDataWaznDo._Wymagane = true;
                lblOkresOd.Enabled = true;
                lblOkresDo.Enabled = true;
                dtpDataWaznOd.ReadOnly = false;
                dtpDataWaznDo.ReadOnly = false;
                dtpDataWaznOd.TabStop = true;
                dtpDataWaznDo.TabStop = true;

                dtpDataWaznDo._ClearErrors();
                dtpDataWaznOd._ClearErrors();
            }

            else if (cmbJakOkresWaz.SelectedIndex == 1)
            {
                jakiOkresWaz = 'P';
                dtpDataWaznOd._Wymagane = false;
                dtpDataWaznDo._Wymagane = false;
                lblOkresOd.Enabled = false;
                lblOkresDo.Enabled = false;
                dtpDataWaznOd.ReadOnly = true;
                dtpDataWaznDo.ReadOnly = true;
                dtpDataWaznOd.TabStop = false;
                dtpDataWaznDo.TabStop = false;

                dtpDataWaznDo._ClearErrors();
                dtpDataWaznOd._ClearErrors();
            }

            else
            {
                jakiOkresWaz = '\0';
                dtpDataWaznOd._Wymagane = false;
                dtpDataWaznDo._Wymagane = false;
                lblOkresOd.Enabled = false;
                lblOkresDo.Enabled = false;
                dtpDataWaznOd.ReadOnly = true;
                dtpDataWaznDo.ReadOnly = true;
                dtpDataWaznOd.TabStop = false;
                dtpDataWaznDo.TabStop = false;

                dtpDataWaznDo._ClearErrors();
                dtpDataWaznOd._ClearErrors();
            }
        }

        /// <summary>
        /// Shared by both date pickers. It is skipped while the dates are read-only, and it also
        /// fails when the two dates are equal, because the test is &gt;=. If either field is empty,
        /// the required-field check handles it instead.
        /// </summary>
        private void dtpDataWaznOd__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            if (dtpDataWaznDo.ReadOnly)
                return;

            if (dtpDataWaznOd.Value >= dtpDataWaznDo.Value && dtpDataWaznOd.Text != "" && dtpDataWaznDo.Text != "")
            {
                e.CriticalError = true;
                e.ErrorMessage = "Ważność schematu od musi być mniejsza od ważności schematu do";
            }
        }

        /// <summary>
        /// Every toggle resets cmbJakOkresWaz to -1, which runs its handler and locks the dates, so
        /// the user must choose the mode again.
        /// </summary>
        private void ChkCzyOkresWaz_CheckedChanged(object sender, EventArgs e)
        {
            cmbJakOkresWaz.SelectedIndex = -1;
            if (ChkCzyOkresWaz.Checked == true)
                {
                    cmbJakOkresWaz.ReadOnly = false;
                    cmbJakOkresWaz.TabStop = true;
                    cmbJakOkresWaz._Wymagane = true;
                }
                else
                {
                    cmbJakOkresWaz.ReadOnly = true;
                    cmbJakOkresWaz.TabStop = false;
                    cmbJakOkresWaz._Wymagane = false;
                }
            lblOkres.Enabled = ChkCzyOkresWaz.Checked;
        }

        /// <summary>
        /// Only index 2 leaves txtTrescDoDekretu editable and required. Every selection change
        /// empties the box, including a change to index 2.
        /// </summary>
        private void cmbTrescSAlg_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbTrescSAlg.SelectedIndex)
            {
                case 0 :
                    {
                        trescSAlg = "TR-S(NAG)";

                        txtTrescDoDekretu.ReadOnly = true;
                        txtTrescDoDekretu.TabStop = false;
                        txtTrescDoDekretu._PoleWymagane = false;
                        txtTrescDoDekretu.Text = "";

                        break;
                    }
                case 1 :
                    {
                        trescSAlg = "TR-S(POZ)";

                        txtTrescDoDekretu.ReadOnly = true;
                        txtTrescDoDekretu.TabStop = false;
                        txtTrescDoDekretu._PoleWymagane = false;
                        txtTrescDoDekretu.Text = "";

                        break;
                    }
                case 2 :
                    {
                        trescSAlg = "TR-S(ST)";

                        txtTrescDoDekretu.ReadOnly = false;
                        txtTrescDoDekretu.TabStop = true;
                        txtTrescDoDekretu._PoleWymagane = true;
                        txtTrescDoDekretu.Text = "";

                        break;
                    }
                case 3 :
                    {
                        trescSAlg = "TR-S(DEK)";
                        
                        txtTrescDoDekretu.ReadOnly = true;
                        txtTrescDoDekretu.TabStop = false;
                        txtTrescDoDekretu._PoleWymagane = false;
                        txtTrescDoDekretu.Text = "";

                        break;
                    }
            }
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            ret = null;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trimmed before validation, so validation and the saved record see the symbol without
            // surrounding spaces.
            txtSySchematu.Text = txtSySchematu.Text.Trim();

            if (!InfraFormExtender.Validate(this))
                return;

            // 1753-01-01 is stored when the dates are not in use, that is when jakiOkresWaz is 'P'
            // or '\0'.
            DateTime _dataWaznOd = new DateTime(1753, 1, 1);
            DateTime _dataWaznDo = new DateTime(1753, 1, 1);
            
            // The read-only state of the end date stands for mode 'S', since only index 0 of
            // cmbJakOkresWaz makes it editable.
            if (dtpDataWaznDo.ReadOnly == false)
            {
                _dataWaznOd = dtpDataWaznOd.Value;
                _dataWaznDo = dtpDataWaznDo.Value;
            }
            
            if (modyfikacja == true)
            {
                bool czyClearDekret = false;

                // These checks run only when the checkbox differs from the stored value. Turning
                // it on with per-item mode stops the save.
                if (ChkCzyOkresWaz.Checked != modyfikowany.czyOkresWaz)
                {
                    if (ChkCzyOkresWaz.Checked == true && jakiOkresWaz == 'P')
                    {
                        MessageBox.Show(this, "Należy zdefiniować okres ważności dla tej pozycji", "Uwaga!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    else
                    {
                        if (ChkCzyOkresWaz.Checked == false && jakiOkresWaz == 'P')
                        {
                            if (OknaDialogowe.TakNie("Był zdefiniowany okres ważności dta tej pozycji schematu - zostanie anulowany. Wykonać?") == DialogResult.No)
                                return;
                        }
                    }
                }

                // Moving away from "TR-S(DEK)" needs confirmation. czyClearDekret tells
                // ModyfikujWykazInt to drop the definitions tied to that mode.
                if (trescSAlg != modyfikowany.trescSAlg && modyfikowany.trescSAlg == "TR-S(DEK)")
                {
                    if (OknaDialogowe.TakNie("Była zdefiniowana treść dla dekretu schematu - zostanie anulowana. Wykonać?") == DialogResult.No)
                        return;
                    czyClearDekret = true;
                }


                // Period, symbol, register type and creation stamp come from the original record;
                // the modifier is the current login at the current time. An empty or "(BRAK)"
                // settlement choice is saved as null.
                ret = new FKSchematyWykaz(
                    modyfikowany.okresO,
                    modyfikowany.sySchematu,
                    modyfikowany.rdRejestru,

                    txtNzSchematu.Text,

                    ChkCzyOkresWaz.Checked,
                    jakiOkresWaz, 
                    _dataWaznOd,
                    _dataWaznDo,

                    (cmbSyRozrachTran.Text == "") || (cmbSyRozrachTran.Text == "(BRAK)")? null : cmbSyRozrachTran.Text,
                    chkCzySumaKonto.Checked,

                    trescSAlg,
                    txtTrescDoDekretu.Text,
                    txtOpis.Text,


                    modyfikowany.operZaloz,
                    modyfikowany.dataCzasZaloz,
                    upr.Login,
                    DateTime.Now
                    );

                try
                {
                    // The dialog closes only after the save succeeds. On an exception the error is
                    // shown, ret becomes null and the form stays open for another try.
                    cntrl.ModyfikujWykazInt(ret, czyClearDekret);
                    Close();
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    ret = null;

                    return;
                }
            }
            else        //tryb dopisywania
            {
                // In add mode the period comes from okres, and both the creation and modification
                // stamps use the current login.
                ret = new FKSchematyWykaz(
                    okres.okresO,
                    txtSySchematu.Text,
                    cmbRdRejestru.SelectedValue.ToString(),

                    txtNzSchematu.Text,

                    ChkCzyOkresWaz.Checked,
                    jakiOkresWaz, 
                    _dataWaznOd,
                    _dataWaznDo,

                    (cmbSyRozrachTran.Text == "") || (cmbSyRozrachTran.Text == "(BRAK)") ? null : cmbSyRozrachTran.Text,
                    chkCzySumaKonto.Checked,

                    trescSAlg,
                    txtTrescDoDekretu.Text,
                    txtOpis.Text,

                    upr.Login,
                    DateTime.Now,

                    upr.Login,
                    DateTime.Now
                    );
                try
                {
                    cntrl.DopiszWykazInt(ret);
                    Close();
                }
                catch (Exception ex)
                {
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    ret = null;

                    return;
                }
            }
        }

        /// <summary>
        /// The search returns the chosen register type or null. Register types are reloaded before
        /// the selection, and a failure to select is ignored.
        /// </summary>
        private void cmbRdRejestru_BtnSzukajClick(object sender, EventArgs e)
        {
            if (!cmbRdRejestru.DroppedDown)
            {
                cmbRdRejestru.DroppedDown = true;
                cmbRdRejestru.DroppedDown = false;
            }
            FKRejestryRodzaje r = CntrlFKRejestryRodzaje.DajUchwyt(upr, okres).Szukaj(this);
            if (r != null)
            {
                cntrl.GetDataRodzajeRejestrow(ds);
                try
                {
                    cmbRdRejestru.SelectedValue = r.rdRejestru;
                    cmbRdRejestru.SelectedText = r.rdRejestru;
                }
                catch { }
            }
        }

        /// <summary>
        /// The switch decides whether cmbSyRozrachTran is editable and which settlement types bds
        /// shows. A null selection throws at ToString and is handled by the catch, which empties
        /// and locks the combo.
        /// </summary>
        private void cmbRdRejestru_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Removes the row keyed by 0 and "" before each change, so the row added in the
                // PK/PP case does not pile up; when no such row exists, the resulting exception is
                // ignored.
                try { ds.FKRozrachTran.RemoveFKRozrachTranRow(ds.FKRozrachTran.FindByOkresOSyRozrachTran(0, "")); }
                catch { }
                switch (cmbRdRejestru.SelectedValue.ToString())
                {
                    case "BO" :
                        {
                            cmbSyRozrachTran.Text = "";

                            cmbSyRozrachTran.ReadOnly = true;
                            cmbSyRozrachTran.TabStop = false;
                            break;
                        }
                    case "SK" :
                    case "SU" : 
                    case "WD" : 
                    case "ET" :
                        {
                            // Only settlement types whose RozrachTran is 'N' are shown, and the
                            // first of them is preselected. If none match, bds[0] throws and the
                            // catch locks the combo.
                            bds.Filter = "RozrachTran='N'";

                            cmbSyRozrachTran.ReadOnly = false;
                            cmbSyRozrachTran.TabStop = true;
                            cmbSyRozrachTran.Text = ((DataRowView)bds[0]).Row["SyRozrachTran"].ToString();
                            break;
                        }
                    case "WN" :
                    case "ZK" :
                    case "IU" :
                    case "IT" :
                    case "DN" :
                    case "NU" :
                        {
                            bds.Filter = "RozrachTran='Z'";

                            cmbSyRozrachTran.ReadOnly = false;
                            cmbSyRozrachTran.TabStop = true;
                            cmbSyRozrachTran.Text = ((DataRowView)bds[0]).Row["SyRozrachTran"].ToString();
                            break;
                        }
                    case "BA" :
                    case "KA" :
                        {
                            bds.Filter = "RozrachTran='R'";

                            cmbSyRozrachTran.ReadOnly = false;
                            cmbSyRozrachTran.TabStop = true;
                            cmbSyRozrachTran.Text = ((DataRowView)bds[0]).Row["SyRozrachTran"].ToString();
                            break;
                        }
                    case "PK" :
                    case "PP" :
                        {
                            // An empty filter shows every settlement type, and the added row lets
                            // the user pick "(BRAK)", which btnOK_Click saves as null.
                            bds.Filter = "";

                            ds.FKRozrachTran.AddFKRozrachTranRow(0, "", "(BRAK)", "", true, 0, true, "", DateTime.Now, "", DateTime.Now);
                            
                            cmbSyRozrachTran.ReadOnly = false;
                            cmbSyRozrachTran.TabStop = true;
                            cmbSyRozrachTran.Text = "";
                            break;
                        }
                    // Types not listed, like BO, have no settlement type: the combo is emptied and
                    // locked.
                    default :
                        {
                            cmbSyRozrachTran.Text = "";

                            cmbSyRozrachTran.ReadOnly = true;
                            cmbSyRozrachTran.TabStop = false;
                            break;
                        }
                }
            }
            catch
            {
                cmbSyRozrachTran.Text = "";

                cmbSyRozrachTran.ReadOnly = true;
                cmbSyRozrachTran.TabStop = false;
            }
        }

    }
}
