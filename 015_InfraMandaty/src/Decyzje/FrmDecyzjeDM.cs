/*
 * A modal Windows Forms dialog for adding or editing one decision record: the constructor stores
 * the controller, permissions and period, creates an empty data set and fetches six global
 * parameters by key, and then the caller opens the form through Dopisz (add) or Modyfikuj (edit).
 * Dopisz may prefill the decision number from global parameters, while Modyfikuj stores the record
 * being edited before the dialog is shown. The appeal, court, installment and enforcement-title
 * sections are driven by four checkboxes whose handlers clear, disable and un-require the fields
 * of their section when unchecked. The debtor field opens a search dialog and writes the chosen
 * debtor's symbol back into the field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra;
using Infra.XInfra;

namespace Infra.Mandaty.Decyzje
{
    public partial class FrmDecyzjeDM : System.Windows.Forms.Form
    {
        #region pola
        CntrlDecyzje controller; // element MVC
        Uprawnienia permissions;
        /// <summary>
        /// The record being edited; it stays null on the add path and is set by Modyfikuj before
        /// ShowDialog, so the handlers can tell add from edit by testing it for null.
        /// </summary>
        MDTDecyzje modyfikowany;
        public MDTDecyzje wartosc;
        bool zagr;
        /// <summary>
        /// Global parameter objects looked up by key once in the constructor and kept for the
        /// form's lifetime.
        /// </summary>
        MDTParGlob tDec;
        MDTParGlob tZagr;
        MDTParGlob tGITD;
        MDTParGlob courtTermParam;
        MDTParGlob gitdThreatTermParam;
        MDTParGlob courtThreatTermParam;
        /// <summary>
        /// Created empty in the constructor and filled with installment rows by LoadRaty.
        /// </summary>
        private DSDecyzje dataSet;
        bool pobierzNrKol;
        /// <summary>
        /// Passed to CntrlXOkresy.ExtendForm when the form loads and to the debtor search
        /// controller.
        /// </summary>
        XOkresy okres;   // okres rozliczeniowy
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel panel1;
        private InfraDateEdit dtpTermPlat;
        private InfraDateEdit dtpDataOtrz;
        private InfraDateEdit dtpDataDec;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private ProstySlownikKontrolka pskDluznik;
        private System.Windows.Forms.Label label2;
        private InfraTextBox txtNrDec;
        private System.Windows.Forms.Label label1;
        private InfraNumericEdit nudKwotaDec;
        private System.Windows.Forms.Label label7;
        private InfraDateEdit dtpOdwolanieTermPlat;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkOdwolanie;
        private System.Windows.Forms.Label label10;
        private InfraCombo cmbOdwolanieRoztrzygniecie;
        private System.Windows.Forms.Label label9;
        private InfraNumericEdit nudSadKwotaDec;
        private System.Windows.Forms.Label label11;
        private InfraCombo cmbSadRoztrzygniecie;
        private System.Windows.Forms.Label label12;
        private InfraDateEdit dtpSadTermPlat;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox chkSad;
        private System.Windows.Forms.Button btnRatyHarmonogram;
        private InfraNumericEdit nudRatyKwotaDec;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkRaty;
        private System.Windows.Forms.GroupBox groupBox5;
        private InfraNumericEdit nudTytulKwotaDec;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox chkTytul;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
        private InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.CheckBox chkWstrzymaj;
        private InfraNumericEdit nudOdwolanieKwotaDec;
        private InfraTextBox txtTytulNrTyt;
        private System.Windows.Forms.Label label17;
        private InfraTextBox txtNrKonta;
        private System.Windows.Forms.Label label18;
        private InfraDateEdit dtpOdwolanieDataDoreczenia;
        private System.Windows.Forms.Label label21;
        private InfraDateEdit dtpOdwolanieDataRozst;
        private System.Windows.Forms.Label label20;
        private InfraDateEdit dtpOdwolanieDataWpl;
        private System.Windows.Forms.Label label19;
        private InfraTextBox txtOdwolanieNrDecGITD;
        private System.Windows.Forms.Label label22;
        private InfraDateEdit dtpTytulData;
        private System.Windows.Forms.Label label23;
        private InfraTextBox txtNrPorz;
        private System.Windows.Forms.Label label16;
        private InfraDateEdit dtpSadDataRozstrzygniecia;
        private System.Windows.Forms.Label label3;
        private InfraCombo cmbRatyRoztrzygniecie;
        private System.Windows.Forms.Label label26;
        private InfraDateEdit dtpRatyDataRozstrzygniecia;
        private System.Windows.Forms.Label label25;
        private InfraDateEdit dtpRatyDataWplywu;
        private System.Windows.Forms.Label label24;
        private InfraDateEdit dtpDataWpr;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox6;
        private InfraTextBox txtNrUp;
        private System.Windows.Forms.Label label28;
        private InfraDateEdit dtpUpDataWys;
        private System.Windows.Forms.Label label29;
        private InfraDateEdit dtpUpDataOtrz;
        private System.Windows.Forms.Label label30;
        private InfraDateEdit dtpUpTermPlat;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.CheckBox chkOdsetki;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label lblKorespondencja;
        private System.Windows.Forms.Button btnKorespondencja;
        private System.Windows.Forms.LinkLabel linkTytuly;
        private InfraDateEdit dtpSkutCzyn;
        private System.Windows.Forms.Label label33;
        private InfraDateEdit dtpDataUm;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button btnUwagiUpom;
        private System.Windows.Forms.Button btnUwagiGITD;
        private System.Windows.Forms.Button btnUwagiSad;
        private InfraTextBox txtNrPostSad;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Button btnUwagiUlga;
        private InfraDateEdit dtpDataPrzedawnienia;
        private System.Windows.Forms.Label label35;
        private InfraDateEdit dtpStopOdsetek;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Button btnUwagiTytul;
        /// <summary>
        /// Note buffers start as empty strings rather than null, so they can be concatenated or
        /// compared without null checks.
        /// </summary>
        String uwagi = "";
        String uwagiUpom="";
        String uwagiGITD = "";
        String uwagiSad = "";
        String uwagiUlga = "";
        String uwagiTytul = "";
        #endregion
        #region konstruktory

        /// <summary>
        /// Dependencies are stored and parameters fetched before InitializeComponent runs, so they
        /// are already in place when the designer-built controls are created.
        /// </summary>
        public FrmDecyzjeDM(CntrlDecyzje cntrl, Uprawnienia upr, XOkresy okres)
        {
            this.controller = cntrl;
            this.permissions = upr;
            this.okres = okres;
            dataSet = new DSDecyzje();

            tDec = MDTParGlob.DajObiekt("10TermPlatDec");
            tZagr = MDTParGlob.DajObiekt("20TermPlatZagr");
            tGITD = MDTParGlob.DajObiekt("30TermPlatGITD");
            courtTermParam = MDTParGlob.DajObiekt("40TermPlatSad");
            gitdThreatTermParam = MDTParGlob.DajObiekt("60TermPlatGZ");
            courtThreatTermParam = MDTParGlob.DajObiekt("70TermPlatSZ"); ;
            
            InitializeComponent();
        }

        /// <summary>
        /// Reads modyfikowany.nrDec, so it may only run once Modyfikuj has set the record; on the
        /// add path modyfikowany is null and the call would throw.
        /// </summary>
        private void LoadRaty()
        {
            MDTRaty.DajWszystkoDlaDecyzji(dataSet, modyfikowany.nrDec);
        }
        #endregion
        #region Dopisz, Modyfikuj, Usun
        /// <summary>
        /// Appends a mode suffix to the caption and returns the result of the modal dialog;
        /// modyfikowany is left null here.
        /// </summary>
        public DialogResult Dopisz(Form f)
        {
            this.Text += " dopisywanie";

            MDTParGlob lNrDec = MDTParGlob.DajObiekt("05NumDec");
            MDTParGlob lNrW = MDTParGlob.DajObiekt("10NumWITD");
            // Prefills the number only when the numbering parameter's text equals
            // false.ToString(), which is "False"; the comparison is a case-sensitive string
            // equality.
            if (lNrDec.tekstParam == false.ToString())
            {
                // For example, a parameter text of "7" gives "WITD.DI.0152.7", and the next two
                // lines put the caret after its 14th character so the user can keep typing the
                // number.
                txtNrDec.Text = "WITD.DI.0152." + lNrW.tekstParam;
                txtNrDec.SelectionStart = txtNrDec.Text.Length;
                txtNrDec.SelectionLength = 0;
            }

            return ShowDialog(f);
        }
        /// <summary>
        /// The record is stored before ShowDialog so that the Load event and the checkbox handlers
        /// see it while the dialog is open.
        /// </summary>
        public DialogResult Modyfikuj(Form f, MDTDecyzje decyzja)
        {
            this.Text += " modyfikacja";
            this.modyfikowany = decyzja;
            return ShowDialog(f);
        }

        #endregion
        #region changed

        /// <summary>
        /// Unchecking empties and locks the whole appeal section; checking unlocks only the receipt
        /// date and makes it required, and the other appeal fields stay disabled here.
        /// </summary>
        private void chkOdwolanie_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkOdwolanie.Checked)
            {
                // Each clear is guarded by Enabled and not ReadOnly, so it must run before the
                // disabling steps below; once those have run, the guard would skip every field.
                if (dtpOdwolanieTermPlat.Enabled && !dtpOdwolanieTermPlat.ReadOnly)
                {
                    dtpOdwolanieTermPlat.Clear();
                }
                if (dtpOdwolanieDataDoreczenia.Enabled && !dtpOdwolanieDataDoreczenia.ReadOnly)
                {
                    dtpOdwolanieDataDoreczenia.Clear();
                }
                if (dtpOdwolanieDataRozst.Enabled && !dtpOdwolanieDataRozst.ReadOnly)
                {
                    dtpOdwolanieDataRozst.Clear();
                }
                if (dtpOdwolanieDataWpl.Enabled && !dtpOdwolanieDataWpl.ReadOnly)
                {
                    dtpOdwolanieDataWpl.Clear();
                }
                // Both the index and the text are reset, because clearing the selection alone can
                // leave typed text in an editable combo.
                cmbOdwolanieRoztrzygniecie.SelectedIndex = -1;
                cmbOdwolanieRoztrzygniecie.Text="";
                if (nudOdwolanieKwotaDec.Enabled && !nudOdwolanieKwotaDec.ReadOnly)
                {
                    nudOdwolanieKwotaDec.Clear();
                }
                txtOdwolanieNrDecGITD.Text="";
                
                txtOdwolanieNrDecGITD.Enabled = false;
                dtpOdwolanieTermPlat.Enabled = false;
                cmbOdwolanieRoztrzygniecie.Enabled = false;
                nudOdwolanieKwotaDec.Enabled = false;
                dtpOdwolanieTermPlat._Wymagane = false;
                cmbOdwolanieRoztrzygniecie._Wymagane = false;
                nudOdwolanieKwotaDec._Wymagane = false;
                txtOdwolanieNrDecGITD._PoleWymagane = false;

                dtpOdwolanieDataDoreczenia.Enabled = false;
                dtpOdwolanieDataRozst.Enabled = false;
                dtpOdwolanieDataWpl.Enabled = false;
                dtpOdwolanieDataDoreczenia._Wymagane = false;
                dtpOdwolanieDataRozst._Wymagane = false;
                dtpOdwolanieDataWpl._Wymagane = false;
            }
            else
            {
                dtpOdwolanieDataWpl.Enabled = chkOdwolanie.Checked;
                dtpOdwolanieDataWpl._Wymagane = chkOdwolanie.Checked;
            }
            // Errors are cleared on both paths so that validation marks from the previous state do
            // not remain on fields that are now disabled or newly required.
            dtpOdwolanieTermPlat._ClearErrors();
            dtpOdwolanieDataDoreczenia._ClearErrors();
            dtpOdwolanieDataRozst._ClearErrors();
            dtpOdwolanieDataWpl._ClearErrors();
            cmbOdwolanieRoztrzygniecie._ClearErrors();
            nudOdwolanieKwotaDec._ClearErrors();
            txtOdwolanieNrDecGITD._ClearErrors();
        }

        /// <summary>
        /// Unchecking clears only the court decision date, swallowing any exception from Clear, and
        /// disables the rest of the section without clearing it; checking enables only that date.
        /// </summary>
        private void chkSad_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkSad.Checked)
            {
                try
                {
                    dtpSadDataRozstrzygniecia.Clear();
                }
                catch
                {
                }
                dtpSadTermPlat.Enabled = false;
                cmbSadRoztrzygniecie.Enabled = false;
                nudSadKwotaDec.Enabled = false;
                dtpSadDataRozstrzygniecia.Enabled = false;
                dtpSadTermPlat._Wymagane = false;
                cmbSadRoztrzygniecie._Wymagane = false;
                nudSadKwotaDec._Wymagane = false;
                dtpSadDataRozstrzygniecia._Wymagane = false;
            }
            else
            {
                dtpSadDataRozstrzygniecia.Enabled = true;
            }
            dtpSadTermPlat._ClearErrors();
            cmbSadRoztrzygniecie._ClearErrors();
            nudSadKwotaDec._ClearErrors();
            dtpSadDataRozstrzygniecia._ClearErrors();
        }

        /// <summary>
        /// Same pattern as the court section: only the intake date is cleared, with exceptions
        /// swallowed, and checking re-enables only that date, while the schedule button is disabled
        /// on uncheck and left as it is on check.
        /// </summary>
        private void chkRaty_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRaty.Checked)
            {
                try
                {
                    dtpRatyDataWplywu.Clear();
                }
                catch
                {
                }

                dtpRatyDataWplywu.Enabled = false;
                cmbRatyRoztrzygniecie.Enabled = false;
                nudRatyKwotaDec.Enabled = false;
                dtpRatyDataRozstrzygniecia.Enabled = false;
                cmbRatyRoztrzygniecie._Wymagane = false;
                nudRatyKwotaDec._Wymagane = false;
                dtpRatyDataRozstrzygniecia._Wymagane = false;
                dtpRatyDataWplywu._Wymagane = false;
                btnRatyHarmonogram.Enabled = false;
            }
            else
            {
                dtpRatyDataWplywu.Enabled = true;
            }            
            dtpRatyDataWplywu._ClearErrors();
            cmbRatyRoztrzygniecie._ClearErrors();
            nudRatyKwotaDec._ClearErrors();
            dtpRatyDataRozstrzygniecia._ClearErrors();
        }

        /// <summary>
        /// Unlike the other sections, every title field follows the checkbox in both directions:
        /// the amount, number and date become enabled and required together, and they are emptied
        /// first on uncheck.
        /// </summary>
        private void chkTytul_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkTytul.Checked)
            {

                nudTytulKwotaDec.Clear();
                dtpTytulData.Clear();
                txtTytulNrTyt.Text = "";
            }
            nudTytulKwotaDec.Enabled = chkTytul.Checked;
            nudTytulKwotaDec._Wymagane = chkTytul.Checked;
            txtTytulNrTyt.Enabled = chkTytul.Checked;
            txtTytulNrTyt._PoleWymagane = chkTytul.Checked;
            dtpTytulData.Enabled = chkTytul.Checked;
            dtpTytulData._Wymagane = chkTytul.Checked;
            // The agreement date and the effective-action date are enabled with the section but
            // never made required and never cleared.
            dtpDataUm.Enabled = chkTytul.Checked;
            dtpSkutCzyn.Enabled = chkTytul.Checked;
            nudTytulKwotaDec._ClearErrors();
            dtpTytulData._ClearErrors();
            
            // The titles link is toggled only in edit mode; on the add path it keeps whatever
            // state it was given at design time.
            if (modyfikowany != null)
            {
                if (chkTytul.Checked)
                    linkTytuly.Enabled = true;
                else linkTytuly.Enabled = false;
            }            
        }
        #endregion
        #region formularz

        /// <summary>
        /// Extends the form with the settlement period; the false argument is passed through
        /// unchanged.
        /// </summary>
        private void FrmDecyzjeDM_Load(object sender, EventArgs e)
        {
            CntrlXOkresy.ExtendForm(this, okres,false);            
        }

        #endregion
        #region przyciski table

        /// <summary>
        /// Looks up the current debtor from the field text when it parses as an int and passes it
        /// to the search dialog as the starting selection.
        /// </summary>
        private void pskDluznik_OnSzukajClick(object sender, EventArgs args)
        {
            CntrlMDTDluznicy cmdd = new CntrlMDTDluznicy(permissions, okres);
            MDTDluznicy mdtd = null;
            if (pskDluznik.Text != "")
            {
                // Both a failed int.Parse (for example "abc" or an overflowing number) and a
                // failed lookup are swallowed, leaving mdtd null, so the search simply opens with
                // no preselected debtor.
                try
                {
                    mdtd = MDTDluznicy.DajObiekt(int.Parse(pskDluznik.Text));
                }
                catch
                {
                }
            }
            // The form is passed as the owner, and a null result (a cancelled search) leaves the
            // field text unchanged.
            mdtd = cmdd.Szukaj(mdtd, this);
            if (mdtd != null)
            {
                pskDluznik.Text = mdtd.symbol.ToString();
            }
        }
        #endregion
    }
}
