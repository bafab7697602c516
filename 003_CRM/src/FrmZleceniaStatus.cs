/*
 * A modal dialog for changing an order header's realization status, remarks and colour category,
 * with read-only views of the order number, date, payer and delivery recipient. The caller passes
 * the header to Status, which fills the number and date and shows the dialog. The Shown handler
 * then loads the status list, selects the current values and looks up the payer's name, address,
 * e-mail and phone. OK copies the edited fields back onto the same header object, calls Modyfikuj
 * and closes. Colour categories are kept as the strings "Red", "Blue", "Green", "Yellow" or an
 * empty string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infra;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;

namespace CRM
{
    public class FrmZleceniaStatus : Form
    {
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        private CntrlZlecenia cntrl;
        private CRMZlecNag crmZlecNag;
        private XOkresy okres;
        /// <summary>
        /// The status held by the header when the dialog was shown. btnOk_Click falls back to it
        /// when the combo box has no selected value.
        /// </summary>
        private string statusWejsciowy = "";


        /// <summary>
        /// Stores the permissions, controller and period, then passes the form and period to
        /// CntrlXOkresy.ExtendForm. InitializeComponent runs first, so all controls exist by then.
        /// </summary>
        internal FrmZleceniaStatus(Infra.Bezpieczenstwo.Uprawnienia pUpr, CntrlZlecenia pCntrl, XOkresy okres)
        {
            this.InitializeComponent();
            this.okres = okres;
            this.upr = pUpr;
            this.cntrl = pCntrl;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }


        /// <summary>
        /// crmZlecNag must be set before ShowDialog, because both the Shown handler and btnOk_Click
        /// read it. The call blocks until the dialog closes and returns the same object it was
        /// given. Its fields change only if OK was clicked; Powrót just closes with Cancel.
        /// </summary>
        internal CRMZlecNag Status(CRMZlecNag pCRMZlecNag, IWin32Window oknoRodzica)
        {
            this.crmZlecNag = pCRMZlecNag;
            this.txtNrZlec.Text = this.crmZlecNag.nrZlec;
            this.txtDataZlecienia.Value = this.crmZlecNag.dataZlec.Value;
            this.ShowDialog(oknoRodzica);
            return this.crmZlecNag;
        }


        /// <summary>
        /// Runs when the dialog is displayed. The status table is cleared before DajWszystko
        /// refills it, so showing the form again does not duplicate rows in the combo box.
        /// </summary>
        private void FrmZleceniaStatus_Shown(object sender, EventArgs e)
        {
            this.dsStatusy.CRMStatusyRealizacji.Clear();
            CRMStatusyRealizacji.DajWszystko(this.dsStatusy);
            // The combo box value member is StatusSymbol, so this matches the header's
            // statusRealizacji against the loaded symbols.
            this.cbStatusy.SelectedValue = this.crmZlecNag.statusRealizacji;
            this.statusWejsciowy = this.crmZlecNag.statusRealizacji;

            this.tbUwagi.Text = this.crmZlecNag.uwagi;

            // Any value other than the four names, including null or empty, selects rbtPusta.
            // Setting Checked raises the CheckedChanged handlers, so the chosen button is coloured
            // at once.
            switch (this.crmZlecNag.kategoriaKolor)
            {
                case "Red":
                    this.rbtCzerwona.Checked = true;
                    break;
                case "Blue":
                    this.rbtNiebieska.Checked = true;
                    break;
                case "Green":
                    this.rbtZielona.Checked = true;
                    break;
                case "Yellow":
                    this.rbtZolta.Checked = true;
                    break;
                default:
                    this.rbtPusta.Checked = true;
                    break;

            }
            // Any exception during the payer lookup blanks all three payer fields, and the rest of
            // the dialog still fills.
            try
            {
                XSlKth slKth = XSlKth.DajObiekt(this.crmZlecNag.platnikSySlow, this.crmZlecNag.platnikSyKth);
                // Joins the six name parts with single spaces; empty parts leave extra spaces in
                // the result.
                this.txtNaKth.Text = slKth.naKth1 + " " + slKth.naKth2 + " " + slKth.naKth3 + " " + slKth.naKth4 + " " + slKth.naKth5 + " " + slKth.naKth6;
                // The flat number is added after a slash only when it is non-empty. For example,
                // "Polna", "5", "3" gives "Polna 5/3", and an empty flat number gives "Polna 5".
                this.txtKthUlica.Text = slKth.ulica + " " + slKth.nrDomu + (slKth.nrLokalu.Length > 0 ? "/" + slKth.nrLokalu : "");
                // The postal city name is looked up only for a non-zero id. The locality is added
                // after a comma only when its id is non-zero and differs from the postal city id,
                // so ids 7 and 7 give just "code city".
                this.txtKthAdres.Text = slKth.kodPoczt + " " + (slKth.idPocztaMiejsc == 0 ? "" : XSlMiast.DajObiekt(slKth.idPocztaMiejsc).nMiasta)
                    + (slKth.idMiejscowosc == 0 ? "" : slKth.idMiejscowosc == slKth.idPocztaMiejsc ? "" : ", " + XSlMiast.DajObiekt(slKth.idMiejscowosc).nMiasta);
            }
            catch
            {
                this.txtNaKth.Text = this.txtKthUlica.Text = this.txtKthAdres.Text = "";
            }

            // E-mail and phone are read by media id only when that id is set. A failed lookup is
            // swallowed, and the box keeps its previous text.
            if (this.crmZlecNag.platnikIdMedia != null)
            {
                try
                {
                    this.tbxEMail.Text = XMedia.DajObiekt(this.crmZlecNag.platnikSySlow, this.crmZlecNag.platnikSyKth, (Int32)this.crmZlecNag.platnikIdMedia).zawartosc;
                }
                catch { }
            }

            if (this.crmZlecNag.platnikIdMediaTel != null)
            {
                try
                {
                    this.tbxTelefon.Text = XMedia.DajObiekt(this.crmZlecNag.platnikSySlow, this.crmZlecNag.platnikSyKth, (Int32)this.crmZlecNag.platnikIdMediaTel).zawartosc;
                }
                catch { }
            }

            // Recipient data is copied straight from the header with no lookup.
            this.tbxNaOdb.Text = this.crmZlecNag.odbiorcaNaSkrKth;
            this.tbxKodPocztOdb.Text = this.crmZlecNag.odbiorcaKodPoczt;
            this.tbxMiastoOdb.Text = this.crmZlecNag.odbiorcaPoczta;
            this.tbxNrDomuOdb.Text = this.crmZlecNag.odbiorcaNrDomu;
            this.tbxNrLokaluOdb.Text = this.crmZlecNag.odbiorcaNrLokalu;
            this.tbxOdbUlica.Text = this.crmZlecNag.odbiorcaUlica;
            this.tbxTelOdb.Text = this.crmZlecNag.odbiorcaTel;
        }


        /// <summary>
        /// Writes the user's choices onto the header, then calls Modyfikuj on it and closes the
        /// dialog.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // A null SelectedValue keeps the status captured in the Shown handler instead of
            // storing null.
            this.crmZlecNag.statusRealizacji = this.cbStatusy.SelectedValue == null ? this.statusWejsciowy : this.cbStatusy.SelectedValue.ToString();
            this.crmZlecNag.uwagi = this.tbUwagi.Text;
            // All five radio buttons share panel2, so at most one is checked. Bez wyróżnienia, or
            // no selection at all, stores an empty string.
            if(rbtCzerwona.Checked)
            {
                this.crmZlecNag.kategoriaKolor = "Red";
            }
            else if(rbtNiebieska.Checked)
            {
                this.crmZlecNag.kategoriaKolor = "Blue";
            }
            else if (rbtZielona.Checked)
            {
                this.crmZlecNag.kategoriaKolor = "Green";
            }
            else if (rbtZolta.Checked)
            {
                this.crmZlecNag.kategoriaKolor = "Yellow";
            }
            else
            {
                this.crmZlecNag.kategoriaKolor = "";
            }
            this.crmZlecNag.Modyfikuj();
            this.Close();
        }

        /// <summary>
        /// CheckedChanged fires both for the newly checked button and for the one being unchecked.
        /// The else branch resets the old button to panel2's background with black text.
        /// </summary>
        private void rbtCzerwona_CheckedChanged(object sender, EventArgs e)
        {
            if(this.rbtCzerwona.Checked)
            {
                this.rbtCzerwona.BackColor = System.Drawing.Color.Red;
                this.rbtCzerwona.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                this.rbtCzerwona.BackColor = this.panel2.BackColor;
                this.rbtCzerwona.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void rbtNiebieska_CheckedChanged(object sender, EventArgs e)
        {
            if(this.rbtNiebieska.Checked)
            {
                this.rbtNiebieska.BackColor = System.Drawing.Color.Blue;
                this.rbtNiebieska.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                this.rbtNiebieska.BackColor = this.panel2.BackColor;
                this.rbtNiebieska.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void rbtZielona_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbtZielona.Checked)
            {
                this.rbtZielona.BackColor = System.Drawing.Color.Green;
                this.rbtZielona.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                this.rbtZielona.BackColor = this.panel2.BackColor;
                this.rbtZielona.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Only the background changes here; the text colour is left as it is, unlike the other
        /// three categories.
        /// </summary>
        private void rbtZolta_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbtZolta.Checked)
            {
                this.rbtZolta.BackColor = System.Drawing.Color.Yellow;
            }
            else
            {
                this.rbtZolta.BackColor = this.panel2.BackColor;
            }
        }

        private void rbtPusta_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void label15_Click(object sender, EventArgs e)
        {

        }

        private void tbUwagi_TextChanged(object sender, EventArgs e)
        {

        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        #region Generated Form Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, and with it the binding source and extender created
            // on it, before the base form cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Infra.Formy.InfraFormExtender ifeExtender;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbStatusy;
        private System.Windows.Forms.TextBox tbUwagi;
        private System.Windows.Forms.Label label8;
        private Infra.Formy.InfraDateEdit txtDataZlecienia;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private Infra.Formy.InfraTextBox txtNrZlec;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// This dataset's CRMStatusyRealizacji table feeds bdsStatusy, which is the combo box's
        /// data source. The combo shows Nazwa and uses StatusSymbol as its value.
        /// </summary>
        private DSCRMStatusyRealizacji dsStatusy;
        private System.Windows.Forms.BindingSource bdsStatusy;
        private Infra.Formy.InfraTextBox txtNaKth;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.InfraTextBox txtKthAdres;
        private Infra.Formy.InfraTextBox txtKthUlica;
        private System.Windows.Forms.RadioButton rbtZolta;
        private System.Windows.Forms.RadioButton rbtZielona;
        private System.Windows.Forms.RadioButton rbtNiebieska;
        private System.Windows.Forms.RadioButton rbtCzerwona;
        private System.Windows.Forms.RadioButton rbtPusta;
        private System.Windows.Forms.Label label15;
        private Infra.Formy.InfraTextBox tbxTelOdb;
        private System.Windows.Forms.Label label23;
        private Infra.Formy.InfraTextBox tbxMiastoOdb;
        private Infra.Formy.InfraTextBox tbxKodPocztOdb;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label18;
        private Infra.Formy.InfraTextBox tbxNrLokaluOdb;
        private Infra.Formy.InfraTextBox tbxNrDomuOdb;
        private Infra.Formy.InfraTextBox tbxNaOdb;
        private Infra.Formy.InfraTextBox tbxOdbUlica;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label4;
        private Infra.Formy.InfraTextBox tbxEMail;
        private System.Windows.Forms.Label label3;
        private Infra.Formy.InfraTextBox tbxTelefon;
        private System.Windows.Forms.Label label19;

        /// <summary>
        /// NOTE: The following procedure is required by the Windows Form Designer.
        /// It can be modified using the Windows Form Designer.
        /// Do not modify it using the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ifeExtender = new Infra.Formy.InfraFormExtender(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.cbStatusy = new System.Windows.Forms.ComboBox();
            this.bdsStatusy = new System.Windows.Forms.BindingSource(this.components);
            this.dsStatusy = new CRM.DSCRMStatusyRealizacji();
            this.tbUwagi = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDataZlecienia = new Infra.Formy.InfraDateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbxTelOdb = new Infra.Formy.InfraTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tbxMiastoOdb = new Infra.Formy.InfraTextBox();
            this.tbxKodPocztOdb = new Infra.Formy.InfraTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.tbxNrLokaluOdb = new Infra.Formy.InfraTextBox();
            this.tbxNrDomuOdb = new Infra.Formy.InfraTextBox();
            this.tbxNaOdb = new Infra.Formy.InfraTextBox();
            this.tbxOdbUlica = new Infra.Formy.InfraTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxEMail = new Infra.Formy.InfraTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxTelefon = new Infra.Formy.InfraTextBox();
            this.rbtZolta = new System.Windows.Forms.RadioButton();
            this.rbtZielona = new System.Windows.Forms.RadioButton();
            this.rbtNiebieska = new System.Windows.Forms.RadioButton();
            this.rbtCzerwona = new System.Windows.Forms.RadioButton();
            this.rbtPusta = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.txtNaKth = new Infra.Formy.InfraTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtKthAdres = new Infra.Formy.InfraTextBox();
            this.txtKthUlica = new Infra.Formy.InfraTextBox();
            this.txtNrZlec = new Infra.Formy.InfraTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsStatusy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsStatusy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataZlecienia)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxTelOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxMiastoOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxKodPocztOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNrLokaluOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNrDomuOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNaOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxOdbUlica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxEMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxTelefon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNaKth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKthAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKthUlica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNrZlec)).BeginInit();
            this.SuspendLayout();
            // 
            // ifeExtender
            // 
            this.ifeExtender.Location = new System.Drawing.Point(12, 26);
            this.ifeExtender.Name = "ifeExtender";
            this.ifeExtender.Size = new System.Drawing.Size(446, 18);
            this.ifeExtender.SupressKeyEvents = false;
            this.ifeExtender.TabIndex = 15;
            this.ifeExtender.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.ifeExtender);
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 458);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(972, 48);
            this.panel1.TabIndex = 22;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(881, 9);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 3;
            this.btnAnuluj.Text = "&Powrót";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(800, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(27, 52);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 13);
            this.label10.TabIndex = 41;
            this.label10.Text = "Status realizacji";
            // 
            // cbStatusy
            // 
            this.cbStatusy.DataSource = this.bdsStatusy;
            this.cbStatusy.DisplayMember = "Nazwa";
            this.cbStatusy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatusy.FormattingEnabled = true;
            this.cbStatusy.Location = new System.Drawing.Point(134, 49);
            this.cbStatusy.Name = "cbStatusy";
            this.cbStatusy.Size = new System.Drawing.Size(184, 21);
            this.cbStatusy.TabIndex = 0;
            this.cbStatusy.ValueMember = "StatusSymbol";
            // 
            // bdsStatusy
            // 
            this.bdsStatusy.DataMember = "CRMStatusyRealizacji";
            this.bdsStatusy.DataSource = this.dsStatusy;
            // 
            // dsStatusy
            // 
            this.dsStatusy.DataSetName = "DSCRMStatusyRealizacji";
            this.dsStatusy.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tbUwagi
            // 
            this.tbUwagi.Location = new System.Drawing.Point(121, 254);
            this.tbUwagi.Multiline = true;
            this.tbUwagi.Name = "tbUwagi";
            this.tbUwagi.Size = new System.Drawing.Size(826, 146);
            this.tbUwagi.TabIndex = 1;
            this.tbUwagi.TextChanged += new System.EventHandler(this.tbUwagi_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(27, 257);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 13);
            this.label8.TabIndex = 32;
            this.label8.Text = "Uwagi";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // txtDataZlecienia
            // 
            this.txtDataZlecienia._NazwaPola = "";
            this.txtDataZlecienia._Wymagane = true;
            this.txtDataZlecienia.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.txtDataZlecienia.EmptyAsNull = true;
            this.txtDataZlecienia.FormatType = C1.Win.C1Input.FormatTypeEnum.LongDate;
            this.txtDataZlecienia.Location = new System.Drawing.Point(443, 5);
            this.txtDataZlecienia.Name = "txtDataZlecienia";
            this.txtDataZlecienia.ReadOnly = true;
            this.txtDataZlecienia.Size = new System.Drawing.Size(134, 20);
            this.txtDataZlecienia.TabIndex = 22;
            this.txtDataZlecienia.TabStop = false;
            this.txtDataZlecienia.Tag = null;
            this.txtDataZlecienia.Value = new System.DateTime(2014, 8, 31, 0, 0, 0, 0);
            this.txtDataZlecienia.ValueNullable = new System.Nullable<System.DateTime>(new System.DateTime(2014, 8, 31, 0, 0, 0, 0));
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nr zlecenia";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.tbxTelOdb);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.label22);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.tbxMiastoOdb);
            this.panel2.Controls.Add(this.tbxKodPocztOdb);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.tbxNrLokaluOdb);
            this.panel2.Controls.Add(this.tbxNrDomuOdb);
            this.panel2.Controls.Add(this.tbxNaOdb);
            this.panel2.Controls.Add(this.tbxOdbUlica);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.tbxEMail);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.tbxTelefon);
            this.panel2.Controls.Add(this.rbtZolta);
            this.panel2.Controls.Add(this.rbtZielona);
            this.panel2.Controls.Add(this.rbtNiebieska);
            this.panel2.Controls.Add(this.rbtCzerwona);
            this.panel2.Controls.Add(this.rbtPusta);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.txtNaKth);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.txtKthAdres);
            this.panel2.Controls.Add(this.txtKthUlica);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.cbStatusy);
            this.panel2.Controls.Add(this.tbUwagi);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.txtDataZlecienia);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txtNrZlec);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(972, 458);
            this.panel2.TabIndex = 24;
            // 
            // tbxTelOdb
            // 
            this.tbxTelOdb._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxTelOdb._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxTelOdb._PoleWymagane = false;
            this.tbxTelOdb._PowiekszajPierwszaLitere = false;
            this.tbxTelOdb.EditMask = null;
            this.tbxTelOdb.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxTelOdb.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxTelOdb.ErrorInfo.ShowErrorMessage = false;
            this.tbxTelOdb.Location = new System.Drawing.Point(443, 222);
            this.tbxTelOdb.MaxLength = 30;
            this.tbxTelOdb.Name = "tbxTelOdb";
            this.tbxTelOdb.NullText = null;
            this.tbxTelOdb.ReadOnly = true;
            this.tbxTelOdb.Size = new System.Drawing.Size(231, 20);
            this.tbxTelOdb.TabIndex = 71;
            this.tbxTelOdb.Tag = null;
            this.tbxTelOdb.Value = "";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(397, 225);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(39, 13);
            this.label23.TabIndex = 83;
            this.label23.Text = "telefon";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(718, 205);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(57, 13);
            this.label22.TabIndex = 82;
            this.label22.Text = "kod poczt.";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(369, 205);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(67, 13);
            this.label19.TabIndex = 81;
            this.label19.Text = "miejscowość";
            // 
            // tbxMiastoOdb
            // 
            this.tbxMiastoOdb._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxMiastoOdb._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxMiastoOdb._PoleWymagane = false;
            this.tbxMiastoOdb._PowiekszajPierwszaLitere = false;
            this.tbxMiastoOdb.EditMask = null;
            this.tbxMiastoOdb.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxMiastoOdb.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxMiastoOdb.ErrorInfo.ShowErrorMessage = false;
            this.tbxMiastoOdb.Location = new System.Drawing.Point(443, 202);
            this.tbxMiastoOdb.MaxLength = 30;
            this.tbxMiastoOdb.Name = "tbxMiastoOdb";
            this.tbxMiastoOdb.NullText = null;
            this.tbxMiastoOdb.ReadOnly = true;
            this.tbxMiastoOdb.Size = new System.Drawing.Size(231, 20);
            this.tbxMiastoOdb.TabIndex = 76;
            this.tbxMiastoOdb.Tag = null;
            this.tbxMiastoOdb.Value = "";
            // 
            // tbxKodPocztOdb
            // 
            this.tbxKodPocztOdb._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxKodPocztOdb._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxKodPocztOdb._PoleWymagane = false;
            this.tbxKodPocztOdb._PowiekszajPierwszaLitere = false;
            this.tbxKodPocztOdb.EditMask = null;
            this.tbxKodPocztOdb.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxKodPocztOdb.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxKodPocztOdb.ErrorInfo.ShowErrorMessage = false;
            this.tbxKodPocztOdb.Location = new System.Drawing.Point(778, 202);
            this.tbxKodPocztOdb.MaxLength = 35;
            this.tbxKodPocztOdb.Name = "tbxKodPocztOdb";
            this.tbxKodPocztOdb.NullText = null;
            this.tbxKodPocztOdb.ReadOnly = true;
            this.tbxKodPocztOdb.Size = new System.Drawing.Size(77, 20);
            this.tbxKodPocztOdb.TabIndex = 75;
            this.tbxKodPocztOdb.Tag = null;
            this.tbxKodPocztOdb.Value = "";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(774, 185);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(47, 13);
            this.label20.TabIndex = 80;
            this.label20.Text = "nr lokalu";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(676, 185);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(45, 13);
            this.label21.TabIndex = 79;
            this.label21.Text = "nr domu";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(418, 185);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(18, 13);
            this.label18.TabIndex = 78;
            this.label18.Text = "ul.";
            // 
            // tbxNrLokaluOdb
            // 
            this.tbxNrLokaluOdb._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxNrLokaluOdb._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxNrLokaluOdb._PoleWymagane = false;
            this.tbxNrLokaluOdb._PowiekszajPierwszaLitere = false;
            this.tbxNrLokaluOdb.EditMask = null;
            this.tbxNrLokaluOdb.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxNrLokaluOdb.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxNrLokaluOdb.ErrorInfo.ShowErrorMessage = false;
            this.tbxNrLokaluOdb.Location = new System.Drawing.Point(824, 182);
            this.tbxNrLokaluOdb.MaxLength = 35;
            this.tbxNrLokaluOdb.Name = "tbxNrLokaluOdb";
            this.tbxNrLokaluOdb.NullText = null;
            this.tbxNrLokaluOdb.ReadOnly = true;
            this.tbxNrLokaluOdb.Size = new System.Drawing.Size(31, 20);
            this.tbxNrLokaluOdb.TabIndex = 74;
            this.tbxNrLokaluOdb.Tag = null;
            this.tbxNrLokaluOdb.Value = "";
            // 
            // tbxNrDomuOdb
            // 
            this.tbxNrDomuOdb._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxNrDomuOdb._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxNrDomuOdb._PoleWymagane = false;
            this.tbxNrDomuOdb._PowiekszajPierwszaLitere = false;
            this.tbxNrDomuOdb.EditMask = null;
            this.tbxNrDomuOdb.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxNrDomuOdb.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxNrDomuOdb.ErrorInfo.ShowErrorMessage = false;
            this.tbxNrDomuOdb.Location = new System.Drawing.Point(724, 182);
            this.tbxNrDomuOdb.MaxLength = 35;
            this.tbxNrDomuOdb.Name = "tbxNrDomuOdb";
            this.tbxNrDomuOdb.NullText = null;
            this.tbxNrDomuOdb.ReadOnly = true;
            this.tbxNrDomuOdb.Size = new System.Drawing.Size(47, 20);
            this.tbxNrDomuOdb.TabIndex = 73;
            this.tbxNrDomuOdb.Tag = null;
            this.tbxNrDomuOdb.Value = "";
            // 
            // tbxNaOdb
            // 
            this.tbxNaOdb._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxNaOdb._NazwaPola = "Odbiorca: Nazwa skrócona";
            this.tbxNaOdb._PoleWymagane = false;
            this.tbxNaOdb._PowiekszajPierwszaLitere = false;
            this.tbxNaOdb.EditMask = null;
            this.tbxNaOdb.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxNaOdb.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxNaOdb.ErrorInfo.ShowErrorMessage = false;
            this.tbxNaOdb.Location = new System.Drawing.Point(443, 162);
            this.tbxNaOdb.MaxLength = 35;
            this.tbxNaOdb.Name = "tbxNaOdb";
            this.tbxNaOdb.NullText = null;
            this.tbxNaOdb.ReadOnly = true;
            this.tbxNaOdb.Size = new System.Drawing.Size(482, 20);
            this.tbxNaOdb.TabIndex = 70;
            this.tbxNaOdb.Tag = null;
            this.tbxNaOdb.Value = "";
            // 
            // tbxOdbUlica
            // 
            this.tbxOdbUlica._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxOdbUlica._NazwaPola = "";
            this.tbxOdbUlica._PoleWymagane = false;
            this.tbxOdbUlica._PowiekszajPierwszaLitere = false;
            this.tbxOdbUlica.EditMask = null;
            this.tbxOdbUlica.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxOdbUlica.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxOdbUlica.ErrorInfo.ShowErrorMessage = false;
            this.tbxOdbUlica.Location = new System.Drawing.Point(443, 182);
            this.tbxOdbUlica.MaxLength = 35;
            this.tbxOdbUlica.Name = "tbxOdbUlica";
            this.tbxOdbUlica.NullText = null;
            this.tbxOdbUlica.ReadOnly = true;
            this.tbxOdbUlica.Size = new System.Drawing.Size(231, 20);
            this.tbxOdbUlica.TabIndex = 72;
            this.tbxOdbUlica.Tag = null;
            this.tbxOdbUlica.Value = "";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(304, 165);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(132, 13);
            this.label17.TabIndex = 77;
            this.label17.Text = "Odbiorca/miejsce dostawy";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(367, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 68;
            this.label4.Text = "E-mail";
            // 
            // tbxEMail
            // 
            this.tbxEMail._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxEMail._NazwaPola = "";
            this.tbxEMail._PoleWymagane = true;
            this.tbxEMail._PowiekszajPierwszaLitere = false;
            this.tbxEMail.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxEMail.EditMask = null;
            this.tbxEMail.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxEMail.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxEMail.ErrorInfo.ShowErrorMessage = false;
            this.tbxEMail.Location = new System.Drawing.Point(443, 129);
            this.tbxEMail.MaxLength = 32;
            this.tbxEMail.Name = "tbxEMail";
            this.tbxEMail.NullText = null;
            this.tbxEMail.ReadOnly = true;
            this.tbxEMail.Size = new System.Drawing.Size(482, 20);
            this.tbxEMail.TabIndex = 69;
            this.tbxEMail.TabStop = false;
            this.tbxEMail.Tag = null;
            this.tbxEMail.Value = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(367, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 66;
            this.label3.Text = "Telefon";
            // 
            // tbxTelefon
            // 
            this.tbxTelefon._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxTelefon._NazwaPola = "";
            this.tbxTelefon._PoleWymagane = true;
            this.tbxTelefon._PowiekszajPierwszaLitere = false;
            this.tbxTelefon.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxTelefon.EditMask = null;
            this.tbxTelefon.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxTelefon.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxTelefon.ErrorInfo.ShowErrorMessage = false;
            this.tbxTelefon.Location = new System.Drawing.Point(443, 109);
            this.tbxTelefon.MaxLength = 32;
            this.tbxTelefon.Name = "tbxTelefon";
            this.tbxTelefon.NullText = null;
            this.tbxTelefon.ReadOnly = true;
            this.tbxTelefon.Size = new System.Drawing.Size(482, 20);
            this.tbxTelefon.TabIndex = 67;
            this.tbxTelefon.TabStop = false;
            this.tbxTelefon.Tag = null;
            this.tbxTelefon.Value = "";
            // 
            // rbtZolta
            // 
            this.rbtZolta.AutoSize = true;
            this.rbtZolta.Location = new System.Drawing.Point(629, 421);
            this.rbtZolta.Name = "rbtZolta";
            this.rbtZolta.Size = new System.Drawing.Size(97, 17);
            this.rbtZolta.TabIndex = 65;
            this.rbtZolta.TabStop = true;
            this.rbtZolta.Text = "Kategoria żółta";
            this.rbtZolta.UseVisualStyleBackColor = true;
            this.rbtZolta.CheckedChanged += new System.EventHandler(this.rbtZolta_CheckedChanged);
            // 
            // rbtZielona
            // 
            this.rbtZielona.AutoSize = true;
            this.rbtZielona.Location = new System.Drawing.Point(517, 421);
            this.rbtZielona.Name = "rbtZielona";
            this.rbtZielona.Size = new System.Drawing.Size(106, 17);
            this.rbtZielona.TabIndex = 64;
            this.rbtZielona.TabStop = true;
            this.rbtZielona.Text = "Kategoria zielona";
            this.rbtZielona.UseVisualStyleBackColor = true;
            this.rbtZielona.CheckedChanged += new System.EventHandler(this.rbtZielona_CheckedChanged);
            // 
            // rbtNiebieska
            // 
            this.rbtNiebieska.AutoSize = true;
            this.rbtNiebieska.Location = new System.Drawing.Point(379, 421);
            this.rbtNiebieska.Name = "rbtNiebieska";
            this.rbtNiebieska.Size = new System.Drawing.Size(118, 17);
            this.rbtNiebieska.TabIndex = 63;
            this.rbtNiebieska.TabStop = true;
            this.rbtNiebieska.Text = "Kategoria niebieska";
            this.rbtNiebieska.UseVisualStyleBackColor = true;
            this.rbtNiebieska.CheckedChanged += new System.EventHandler(this.rbtNiebieska_CheckedChanged);
            // 
            // rbtCzerwona
            // 
            this.rbtCzerwona.AutoSize = true;
            this.rbtCzerwona.Location = new System.Drawing.Point(245, 421);
            this.rbtCzerwona.Name = "rbtCzerwona";
            this.rbtCzerwona.Size = new System.Drawing.Size(119, 17);
            this.rbtCzerwona.TabIndex = 62;
            this.rbtCzerwona.TabStop = true;
            this.rbtCzerwona.Text = "Kategoria czerwona";
            this.rbtCzerwona.UseVisualStyleBackColor = true;
            this.rbtCzerwona.CheckedChanged += new System.EventHandler(this.rbtCzerwona_CheckedChanged);
            // 
            // rbtPusta
            // 
            this.rbtPusta.AutoSize = true;
            this.rbtPusta.Checked = true;
            this.rbtPusta.Location = new System.Drawing.Point(125, 421);
            this.rbtPusta.Name = "rbtPusta";
            this.rbtPusta.Size = new System.Drawing.Size(101, 17);
            this.rbtPusta.TabIndex = 61;
            this.rbtPusta.TabStop = true;
            this.rbtPusta.Text = "Bez wyróżnienia";
            this.rbtPusta.UseVisualStyleBackColor = true;
            this.rbtPusta.CheckedChanged += new System.EventHandler(this.rbtPusta_CheckedChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(27, 423);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(84, 13);
            this.label15.TabIndex = 60;
            this.label15.Text = "Kategoria (kolor)";
            this.label15.Click += new System.EventHandler(this.label15_Click);
            // 
            // txtNaKth
            // 
            this.txtNaKth._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNaKth._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.txtNaKth._PoleWymagane = false;
            this.txtNaKth._PowiekszajPierwszaLitere = false;
            this.txtNaKth.EditMask = null;
            this.txtNaKth.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNaKth.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNaKth.ErrorInfo.ShowErrorMessage = false;
            this.txtNaKth.Location = new System.Drawing.Point(443, 51);
            this.txtNaKth.MaxLength = 35;
            this.txtNaKth.Name = "txtNaKth";
            this.txtNaKth.NullText = null;
            this.txtNaKth.ReadOnly = true;
            this.txtNaKth.Size = new System.Drawing.Size(482, 20);
            this.txtNaKth.TabIndex = 43;
            this.txtNaKth.TabStop = false;
            this.txtNaKth.Tag = null;
            this.txtNaKth.Value = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(367, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 42;
            this.label2.Text = "Zamawiający";
            // 
            // txtKthAdres
            // 
            this.txtKthAdres._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtKthAdres._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.txtKthAdres._PoleWymagane = false;
            this.txtKthAdres._PowiekszajPierwszaLitere = false;
            this.txtKthAdres.EditMask = null;
            this.txtKthAdres.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtKthAdres.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtKthAdres.ErrorInfo.ShowErrorMessage = false;
            this.txtKthAdres.Location = new System.Drawing.Point(443, 89);
            this.txtKthAdres.MaxLength = 35;
            this.txtKthAdres.Name = "txtKthAdres";
            this.txtKthAdres.NullText = null;
            this.txtKthAdres.ReadOnly = true;
            this.txtKthAdres.Size = new System.Drawing.Size(482, 20);
            this.txtKthAdres.TabIndex = 45;
            this.txtKthAdres.TabStop = false;
            this.txtKthAdres.Tag = null;
            this.txtKthAdres.Value = "";
            // 
            // txtKthUlica
            // 
            this.txtKthUlica._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtKthUlica._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.txtKthUlica._PoleWymagane = false;
            this.txtKthUlica._PowiekszajPierwszaLitere = false;
            this.txtKthUlica.EditMask = null;
            this.txtKthUlica.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtKthUlica.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtKthUlica.ErrorInfo.ShowErrorMessage = false;
            this.txtKthUlica.Location = new System.Drawing.Point(443, 70);
            this.txtKthUlica.MaxLength = 35;
            this.txtKthUlica.Name = "txtKthUlica";
            this.txtKthUlica.NullText = null;
            this.txtKthUlica.ReadOnly = true;
            this.txtKthUlica.Size = new System.Drawing.Size(482, 20);
            this.txtKthUlica.TabIndex = 44;
            this.txtKthUlica.TabStop = false;
            this.txtKthUlica.Tag = null;
            this.txtKthUlica.Value = "";
            // 
            // txtNrZlec
            // 
            this.txtNrZlec._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNrZlec._NazwaPola = "";
            this.txtNrZlec._PoleWymagane = true;
            this.txtNrZlec._PowiekszajPierwszaLitere = false;
            this.txtNrZlec.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNrZlec.EditMask = null;
            this.txtNrZlec.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNrZlec.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNrZlec.ErrorInfo.ShowErrorMessage = false;
            this.txtNrZlec.Location = new System.Drawing.Point(134, 8);
            this.txtNrZlec.MaxLength = 32;
            this.txtNrZlec.Name = "txtNrZlec";
            this.txtNrZlec.NullText = null;
            this.txtNrZlec.ReadOnly = true;
            this.txtNrZlec.Size = new System.Drawing.Size(184, 20);
            this.txtNrZlec.TabIndex = 20;
            this.txtNrZlec.TabStop = false;
            this.txtNrZlec.Tag = null;
            this.txtNrZlec.Value = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(362, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "z dnia";
            // 
            // FrmZleceniaStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 506);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FrmZleceniaStatus";
            this.ShowIcon = false;
            this.Text = "Zmiana statusu zamówienia";
            this.Shown += new System.EventHandler(this.FrmZleceniaStatus_Shown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bdsStatusy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsStatusy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataZlecienia)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxTelOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxMiastoOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxKodPocztOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNrLokaluOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNrDomuOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNaOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxOdbUlica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxEMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxTelefon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNaKth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKthAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKthUlica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNrZlec)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
