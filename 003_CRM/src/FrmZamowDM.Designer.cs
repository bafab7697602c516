using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CRM
{


    partial class FrmZamowDM
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmZamowDM));
            this.panel1 = new System.Windows.Forms.Panel();
            this.ifeExtender = new Infra.Formy.InfraFormExtender(this.components);
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnZalacznik = new System.Windows.Forms.Button();
            this.btnPrzydziel = new System.Windows.Forms.Button();
            this.btnPokaz = new System.Windows.Forms.Button();
            this.cbBezPrzydzialu = new System.Windows.Forms.CheckBox();
            this.infraForm4Buttons1 = new Infra.Formy.InfraForm4Buttons();
            this.cbJezyki = new System.Windows.Forms.ComboBox();
            this.bdsJezyki = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new CRM.DSCRMGrupyProduktow();
            this.label11 = new System.Windows.Forms.Label();
            this.tbOpis = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDataZamow = new Infra.Formy.InfraDateEdit();
            this.bdsXMedia = new System.Windows.Forms.BindingSource(this.components);
            this.bdsXNagObEw = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtNrZamowKth = new Infra.Formy.InfraTextBox();
            this.txtTerminZamow = new Infra.Formy.InfraDateEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnBIR = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.tbxNIP = new Infra.Formy.InfraTextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rbnInnyOdbiorca = new System.Windows.Forms.RadioButton();
            this.rbnInnyAdresDostawy = new System.Windows.Forms.RadioButton();
            this.rbnKthDostawaOdbiorca = new System.Windows.Forms.RadioButton();
            this.cbOdbTel = new System.Windows.Forms.ComboBox();
            this.bdsMediaTelOdb = new System.Windows.Forms.BindingSource(this.components);
            this.label22 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cbxSyKthOdb = new Infra.Formy.InfraKthCombo();
            this.tbxMiastoOdb = new Infra.Formy.InfraTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tbxNrLokaluOdb = new Infra.Formy.InfraTextBox();
            this.tbxNrDomuOdb = new Infra.Formy.InfraTextBox();
            this.tbxNaOdb = new Infra.Formy.InfraTextBox();
            this.tbxKodPocztOdb = new Infra.Formy.InfraTextBox();
            this.tbxOdbUlica = new Infra.Formy.InfraTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cbSySlowOdb = new System.Windows.Forms.ComboBox();
            this.cbxSyKth = new Infra.Formy.InfraKthCombo();
            this.rbnKomorkowy = new System.Windows.Forms.RadioButton();
            this.rbnStacjonarny = new System.Windows.Forms.RadioButton();
            this.cbKthTel = new System.Windows.Forms.ComboBox();
            this.bdsMediaTel = new System.Windows.Forms.BindingSource(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.cmbKraj = new System.Windows.Forms.ComboBox();
            this.bdsKraje = new System.Windows.Forms.BindingSource(this.components);
            this.dsZlecenia = new CRM.DSZlecenia();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxMiasto = new Infra.Formy.InfraTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.tbxNrLokalu = new Infra.Formy.InfraTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbxNrDomu = new Infra.Formy.InfraTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbxNaKth = new Infra.Formy.InfraTextBox();
            this.tbxKodPoczt = new Infra.Formy.InfraTextBox();
            this.tbxKthUlica = new Infra.Formy.InfraTextBox();
            this.txtNrZamNasz = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbKthMail = new System.Windows.Forms.ComboBox();
            this.cbZakonczona = new System.Windows.Forms.CheckBox();
            this.cbSySlow = new System.Windows.Forms.ComboBox();
            this.dgMain = new Infra.Formy.InfraFlexGrid();
            this.bdsZlecenia = new System.Windows.Forms.BindingSource(this.components);
            this.bdsXNagObEwOdb = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsJezyki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataZamow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXMedia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXNagObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNrZamowKth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTerminZamow)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNIP)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMediaTelOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSyKthOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxMiastoOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNrLokaluOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNrDomuOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNaOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxKodPocztOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxOdbUlica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSyKth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMediaTel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKraje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZlecenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxMiasto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNrLokalu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNrDomu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNaKth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxKodPoczt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxKthUlica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsZlecenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXNagObEwOdb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.ifeExtender);
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 651);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1015, 48);
            this.panel1.TabIndex = 60;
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
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(924, 9);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 62;
            this.btnAnuluj.Text = "&Powrót";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(843, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 61;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.btnZalacznik);
            this.panel3.Controls.Add(this.btnPrzydziel);
            this.panel3.Controls.Add(this.btnPokaz);
            this.panel3.Controls.Add(this.cbBezPrzydzialu);
            this.panel3.Controls.Add(this.infraForm4Buttons1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 587);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1015, 64);
            this.panel3.TabIndex = 51;
            // 
            // btnZalacznik
            // 
            this.btnZalacznik.Location = new System.Drawing.Point(243, 19);
            this.btnZalacznik.Name = "btnZalacznik";
            this.btnZalacznik.Size = new System.Drawing.Size(120, 23);
            this.btnZalacznik.TabIndex = 52;
            this.btnZalacznik.Text = "Załącznik / Notatka";
            this.btnZalacznik.UseVisualStyleBackColor = true;
            this.btnZalacznik.Click += new System.EventHandler(this.btnZalacznik_Click);
            // 
            // btnPrzydziel
            // 
            this.btnPrzydziel.Location = new System.Drawing.Point(467, 19);
            this.btnPrzydziel.Name = "btnPrzydziel";
            this.btnPrzydziel.Size = new System.Drawing.Size(101, 23);
            this.btnPrzydziel.TabIndex = 54;
            this.btnPrzydziel.Text = "Przydziel";
            this.btnPrzydziel.UseVisualStyleBackColor = true;
            this.btnPrzydziel.Visible = false;
            this.btnPrzydziel.Click += new System.EventHandler(this.btnPrzydziel_Click);
            // 
            // btnPokaz
            // 
            this.btnPokaz.Location = new System.Drawing.Point(369, 19);
            this.btnPokaz.Name = "btnPokaz";
            this.btnPokaz.Size = new System.Drawing.Size(117, 23);
            this.btnPokaz.TabIndex = 53;
            this.btnPokaz.Text = "Pokaz";
            this.btnPokaz.UseVisualStyleBackColor = true;
            this.btnPokaz.Click += new System.EventHandler(this.btnPokaz_Click);
            // 
            // cbBezPrzydzialu
            // 
            this.cbBezPrzydzialu.AutoSize = true;
            this.cbBezPrzydzialu.Location = new System.Drawing.Point(10, 23);
            this.cbBezPrzydzialu.Name = "cbBezPrzydzialu";
            this.cbBezPrzydzialu.Size = new System.Drawing.Size(229, 17);
            this.cbBezPrzydzialu.TabIndex = 51;
            this.cbBezPrzydzialu.Text = "Pokaż zlecenia kontrahenta bez przydziału";
            this.cbBezPrzydzialu.UseVisualStyleBackColor = true;
            this.cbBezPrzydzialu.CheckedChanged += new System.EventHandler(this.cbBezPrzydzialu_CheckedChanged);
            // 
            // infraForm4Buttons1
            // 
            this.infraForm4Buttons1.BtnDopisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.infraForm4Buttons1.BtnDopisz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.infraForm4Buttons1.BtnDopisz.ImageIndex = 1;
            this.infraForm4Buttons1.BtnDopisz.Location = new System.Drawing.Point(19, 0);
            this.infraForm4Buttons1.BtnDopisz.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.infraForm4Buttons1.BtnDopisz.Name = "btnDopisz";
            this.infraForm4Buttons1.BtnDopisz.Size = new System.Drawing.Size(135, 23);
            this.infraForm4Buttons1.BtnDopisz.TabIndex = 2;
            this.infraForm4Buttons1.BtnDopisz.Text = "&Dopisz zlecenie";
            this.infraForm4Buttons1.BtnDopisz.UseVisualStyleBackColor = true;
            // 
            // infraForm4Buttons1.BtnOk
            // 
            this.infraForm4Buttons1.BtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.infraForm4Buttons1.BtnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.infraForm4Buttons1.BtnOk.ImageIndex = 0;
            this.infraForm4Buttons1.BtnOk.Location = new System.Drawing.Point(244, 29);
            this.infraForm4Buttons1.BtnOk.Margin = new System.Windows.Forms.Padding(0);
            this.infraForm4Buttons1.BtnOk.Name = "btnOk";
            this.infraForm4Buttons1.BtnOk.TabIndex = 1;
            this.infraForm4Buttons1.BtnOk.Text = "&OK";
            this.infraForm4Buttons1.BtnOk.UseVisualStyleBackColor = true;
            this.infraForm4Buttons1.BtnOk.Visible = false;
            this.infraForm4Buttons1.BtnOkVisible = false;
            // 
            // infraForm4Buttons1.BtnUsun
            // 
            this.infraForm4Buttons1.BtnUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.infraForm4Buttons1.BtnUsun.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.infraForm4Buttons1.BtnUsun.ImageIndex = 3;
            this.infraForm4Buttons1.BtnUsun.Location = new System.Drawing.Point(301, 0);
            this.infraForm4Buttons1.BtnUsun.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.infraForm4Buttons1.BtnUsun.Name = "btnUsun";
            this.infraForm4Buttons1.BtnUsun.Size = new System.Drawing.Size(135, 23);
            this.infraForm4Buttons1.BtnUsun.TabIndex = 4;
            this.infraForm4Buttons1.BtnUsun.Text = "&Usuń zlecenie";
            this.infraForm4Buttons1.BtnUsun.UseVisualStyleBackColor = true;
            // 
            // infraForm4Buttons1.BtnZmien
            // 
            this.infraForm4Buttons1.BtnZmien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.infraForm4Buttons1.BtnZmien.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.infraForm4Buttons1.BtnZmien.ImageIndex = 2;
            this.infraForm4Buttons1.BtnZmien.Location = new System.Drawing.Point(160, 0);
            this.infraForm4Buttons1.BtnZmien.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.infraForm4Buttons1.BtnZmien.Name = "btnZmien";
            this.infraForm4Buttons1.BtnZmien.Size = new System.Drawing.Size(135, 23);
            this.infraForm4Buttons1.BtnZmien.TabIndex = 3;
            this.infraForm4Buttons1.BtnZmien.Text = "&Edytuj zlecenie";
            this.infraForm4Buttons1.BtnZmien.UseVisualStyleBackColor = true;
            this.infraForm4Buttons1.Location = new System.Drawing.Point(549, 19);
            this.infraForm4Buttons1.Margin = new System.Windows.Forms.Padding(0);
            this.infraForm4Buttons1.Name = "infraForm4Buttons1";
            this.infraForm4Buttons1.Size = new System.Drawing.Size(436, 24);
            this.infraForm4Buttons1.TabIndex = 55;
            this.infraForm4Buttons1.DopiszClick += new System.EventHandler(this.infraForm4Buttons1_DopiszClick);
            this.infraForm4Buttons1.ZmienClick += new System.EventHandler(this.infraForm4Buttons1_ZmienClick);
            this.infraForm4Buttons1.UsunClick += new System.EventHandler(this.infraForm4Buttons1_UsunClick);
            // 
            // cbJezyki
            // 
            this.cbJezyki.DataSource = this.bdsJezyki;
            this.cbJezyki.DisplayMember = "Nazwa";
            this.cbJezyki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbJezyki.FormattingEnabled = true;
            this.cbJezyki.Location = new System.Drawing.Point(166, 244);
            this.cbJezyki.Name = "cbJezyki";
            this.cbJezyki.Size = new System.Drawing.Size(341, 21);
            this.cbJezyki.TabIndex = 46;
            this.cbJezyki.ValueMember = "SyJezyka";
            // 
            // bdsJezyki
            // 
            this.bdsJezyki.DataMember = "XJezyki";
            this.bdsJezyki.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSCRMGrupyProduktow";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(27, 247);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(94, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "Język kontrahenta";
            // 
            // tbOpis
            // 
            this.tbOpis.Location = new System.Drawing.Point(166, 271);
            this.tbOpis.MaxLength = 2000;
            this.tbOpis.Multiline = true;
            this.tbOpis.Name = "tbOpis";
            this.tbOpis.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbOpis.Size = new System.Drawing.Size(826, 83);
            this.tbOpis.TabIndex = 47;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(26, 271);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(28, 13);
            this.label8.TabIndex = 27;
            this.label8.Text = "Opis";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(27, 91);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(37, 13);
            this.label9.TabIndex = 23;
            this.label9.Text = "e-mail ";
            // 
            // txtDataZamow
            // 
            this.txtDataZamow._NazwaPola = "";
            this.txtDataZamow._Wymagane = true;
            this.txtDataZamow.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.txtDataZamow.CustomFormat = "dd-MM-yyyy";
            this.txtDataZamow.EmptyAsNull = true;
            this.txtDataZamow.FormatType = C1.Win.C1Input.FormatTypeEnum.PredefinedFormat;
            this.txtDataZamow.Location = new System.Drawing.Point(166, 7);
            this.txtDataZamow.Name = "txtDataZamow";
            this.txtDataZamow.Size = new System.Drawing.Size(134, 20);
            this.txtDataZamow.TabIndex = 2;
            this.txtDataZamow.Tag = null;
            this.txtDataZamow.Value = new System.DateTime(2014, 8, 31, 0, 0, 0, 0);
            this.txtDataZamow.ValueNullable = new System.Nullable<System.DateTime>(new System.DateTime(2014, 8, 31, 0, 0, 0, 0));
            // 
            // bdsXMedia
            // 
            this.bdsXMedia.DataMember = "XMedia";
            this.bdsXMedia.DataSource = this.ds;
            this.bdsXMedia.Filter = "GrMedia=\'40EMAIL\'";
            // 
            // bdsXNagObEw
            // 
            this.bdsXNagObEw.DataMember = "XNagObEw";
            this.bdsXNagObEw.DataSource = this.ds;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Nr zamów. wg kontrahenta";
            // 
            // txtNrZamowKth
            // 
            this.txtNrZamowKth._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNrZamowKth._NazwaPola = "";
            this.txtNrZamowKth._PoleWymagane = false;
            this.txtNrZamowKth._PowiekszajPierwszaLitere = false;
            this.txtNrZamowKth.EditMask = null;
            this.txtNrZamowKth.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNrZamowKth.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNrZamowKth.ErrorInfo.ShowErrorMessage = false;
            this.txtNrZamowKth.Location = new System.Drawing.Point(166, 32);
            this.txtNrZamowKth.MaxLength = 32;
            this.txtNrZamowKth.Name = "txtNrZamowKth";
            this.txtNrZamowKth.NullText = null;
            this.txtNrZamowKth.Size = new System.Drawing.Size(184, 20);
            this.txtNrZamowKth.TabIndex = 7;
            this.txtNrZamowKth.Tag = null;
            this.txtNrZamowKth.Value = "";
            // 
            // txtTerminZamow
            // 
            this.txtTerminZamow._NazwaPola = "";
            this.txtTerminZamow._Wymagane = false;
            this.txtTerminZamow.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.txtTerminZamow.EmptyAsNull = true;
            this.txtTerminZamow.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtTerminZamow.Location = new System.Drawing.Point(511, 7);
            this.txtTerminZamow.Name = "txtTerminZamow";
            this.txtTerminZamow.Size = new System.Drawing.Size(166, 20);
            this.txtTerminZamow.TabIndex = 4;
            this.txtTerminZamow.Tag = null;
            this.txtTerminZamow.ValueNullable = null;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(27, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Data otwarcia ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(404, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Termin realizacji";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Kontrahent/płatnik";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btnBIR);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.tbxNIP);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.cbOdbTel);
            this.panel2.Controls.Add(this.label22);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.cbxSyKthOdb);
            this.panel2.Controls.Add(this.tbxMiastoOdb);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.tbxNrLokaluOdb);
            this.panel2.Controls.Add(this.tbxNrDomuOdb);
            this.panel2.Controls.Add(this.tbxNaOdb);
            this.panel2.Controls.Add(this.tbxKodPocztOdb);
            this.panel2.Controls.Add(this.tbxOdbUlica);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.cbSySlowOdb);
            this.panel2.Controls.Add(this.cbxSyKth);
            this.panel2.Controls.Add(this.rbnKomorkowy);
            this.panel2.Controls.Add(this.rbnStacjonarny);
            this.panel2.Controls.Add(this.cbKthTel);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.cmbKraj);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.tbxMiasto);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.tbxNrLokalu);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.tbxNrDomu);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.tbxNaKth);
            this.panel2.Controls.Add(this.tbxKodPoczt);
            this.panel2.Controls.Add(this.tbxKthUlica);
            this.panel2.Controls.Add(this.txtNrZamNasz);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.cbKthMail);
            this.panel2.Controls.Add(this.cbZakonczona);
            this.panel2.Controls.Add(this.cbJezyki);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.tbOpis);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.txtDataZamow);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txtNrZamowKth);
            this.panel2.Controls.Add(this.txtTerminZamow);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.cbSySlow);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1015, 367);
            this.panel2.TabIndex = 0;
            // 
            // btnBIR
            // 
            this.btnBIR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnBIR.Image = global::CRM.Properties.Resources.Dopisywanie;
            this.btnBIR.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBIR.Location = new System.Drawing.Point(910, 118);
            this.btnBIR.Name = "btnBIR";
            this.btnBIR.Size = new System.Drawing.Size(82, 23);
            this.btnBIR.TabIndex = 124;
            this.btnBIR.Text = "B.I.Regon";
            this.btnBIR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBIR.UseVisualStyleBackColor = false;
            this.btnBIR.Click += new System.EventHandler(this.btnBIR_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(635, 123);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(25, 13);
            this.label23.TabIndex = 49;
            this.label23.Text = "NIP";
            // 
            // tbxNIP
            // 
            this.tbxNIP._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxNIP._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxNIP._PoleWymagane = false;
            this.tbxNIP._PowiekszajPierwszaLitere = true;
            this.tbxNIP.EditMask = null;
            this.tbxNIP.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxNIP.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxNIP.ErrorInfo.ShowErrorMessage = false;
            this.tbxNIP.Location = new System.Drawing.Point(715, 120);
            this.tbxNIP.MaxLength = 30;
            this.tbxNIP.Name = "tbxNIP";
            this.tbxNIP.NullText = null;
            this.tbxNIP.Size = new System.Drawing.Size(140, 20);
            this.tbxNIP.TabIndex = 23;
            this.tbxNIP.Tag = null;
            this.tbxNIP.Value = "";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rbnInnyOdbiorca);
            this.panel4.Controls.Add(this.rbnInnyAdresDostawy);
            this.panel4.Controls.Add(this.rbnKthDostawaOdbiorca);
            this.panel4.Location = new System.Drawing.Point(30, 145);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(962, 30);
            this.panel4.TabIndex = 28;
            // 
            // rbnInnyOdbiorca
            // 
            this.rbnInnyOdbiorca.AutoSize = true;
            this.rbnInnyOdbiorca.Location = new System.Drawing.Point(398, 6);
            this.rbnInnyOdbiorca.Name = "rbnInnyOdbiorca";
            this.rbnInnyOdbiorca.Size = new System.Drawing.Size(157, 17);
            this.rbnInnyOdbiorca.TabIndex = 2;
            this.rbnInnyOdbiorca.Text = "Kontrahent nie jest odbiorcą";
            this.rbnInnyOdbiorca.UseVisualStyleBackColor = true;
            this.rbnInnyOdbiorca.CheckedChanged += new System.EventHandler(this.rbnKthDostawaOdbiorca_CheckedChanged);
            // 
            // rbnInnyAdresDostawy
            // 
            this.rbnInnyAdresDostawy.AutoSize = true;
            this.rbnInnyAdresDostawy.Location = new System.Drawing.Point(181, 6);
            this.rbnInnyAdresDostawy.Name = "rbnInnyAdresDostawy";
            this.rbnInnyAdresDostawy.Size = new System.Drawing.Size(187, 17);
            this.rbnInnyAdresDostawy.TabIndex = 1;
            this.rbnInnyAdresDostawy.Text = "Kontrahent ma inny adres dostawy";
            this.rbnInnyAdresDostawy.UseVisualStyleBackColor = true;
            this.rbnInnyAdresDostawy.CheckedChanged += new System.EventHandler(this.rbnKthDostawaOdbiorca_CheckedChanged);
            // 
            // rbnKthDostawaOdbiorca
            // 
            this.rbnKthDostawaOdbiorca.AutoSize = true;
            this.rbnKthDostawaOdbiorca.Checked = true;
            this.rbnKthDostawaOdbiorca.Location = new System.Drawing.Point(3, 6);
            this.rbnKthDostawaOdbiorca.Name = "rbnKthDostawaOdbiorca";
            this.rbnKthDostawaOdbiorca.Size = new System.Drawing.Size(140, 17);
            this.rbnKthDostawaOdbiorca.TabIndex = 0;
            this.rbnKthDostawaOdbiorca.TabStop = true;
            this.rbnKthDostawaOdbiorca.Text = "Kontrahent jest odbiorcą";
            this.rbnKthDostawaOdbiorca.UseVisualStyleBackColor = true;
            this.rbnKthDostawaOdbiorca.CheckedChanged += new System.EventHandler(this.rbnKthDostawaOdbiorca_CheckedChanged);
            // 
            // cbOdbTel
            // 
            this.cbOdbTel.DataSource = this.bdsMediaTelOdb;
            this.cbOdbTel.DisplayMember = "Zawartosc";
            this.cbOdbTel.FormattingEnabled = true;
            this.cbOdbTel.Location = new System.Drawing.Point(165, 206);
            this.cbOdbTel.Name = "cbOdbTel";
            this.cbOdbTel.Size = new System.Drawing.Size(185, 21);
            this.cbOdbTel.TabIndex = 45;
            this.cbOdbTel.ValueMember = "IdMedia";
            // 
            // bdsMediaTelOdb
            // 
            this.bdsMediaTelOdb.DataMember = "XMediaOdb";
            this.bdsMediaTelOdb.DataSource = this.ds;
            this.bdsMediaTelOdb.Filter = "GrMedia=\'10TelStacj\' or GrMedia=\'30TelKom\'";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(26, 208);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(39, 13);
            this.label22.TabIndex = 46;
            this.label22.Text = "telefon";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(896, 201);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(47, 13);
            this.label20.TabIndex = 44;
            this.label20.Text = "nr lokalu";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(798, 201);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(45, 13);
            this.label21.TabIndex = 43;
            this.label21.Text = "nr domu";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(635, 220);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(67, 13);
            this.label19.TabIndex = 42;
            this.label19.Text = "miejscowość";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(635, 102);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(67, 13);
            this.label18.TabIndex = 41;
            this.label18.Text = "miejscowość";
            // 
            // cbxSyKthOdb
            // 
            this.cbxSyKthOdb._DropDownWidth = 700;
            this.cbxSyKthOdb._NazwaPola = "Odbiorca: Symbol";
            this.cbxSyKthOdb._PokazKolumneSySlow = true;
            this.cbxSyKthOdb._Wymagane = false;
            this.cbxSyKthOdb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cbxSyKthOdb.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cbxSyKthOdb.CzyPokazacZnakWodnyPustyTekst = true;
            this.cbxSyKthOdb.DataType = typeof(Infra.Standardy.KatalogKth.Kontrahent);
            this.cbxSyKthOdb.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.UpperCase;
            this.cbxSyKthOdb.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)((((C1.Win.C1Input.FormatInfoInheritFlags.CustomFormat | C1.Win.C1Input.FormatInfoInheritFlags.NegativeInRed) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DateTimeFormat) 
            | (C1.Win.C1Input.FormatInfoInheritFlags.ShowCurrencySymbol | C1.Win.C1Input.FormatInfoInheritFlags.UseThousandsLimit))));
            this.cbxSyKthOdb.DropDownFormClassName = "Infra.Formy.InfraKthComboForm";
            this.cbxSyKthOdb.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.UpperCase;
            this.cbxSyKthOdb.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)((((C1.Win.C1Input.FormatInfoInheritFlags.CustomFormat | C1.Win.C1Input.FormatInfoInheritFlags.NegativeInRed) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DateTimeFormat) 
            | (C1.Win.C1Input.FormatInfoInheritFlags.ShowCurrencySymbol | C1.Win.C1Input.FormatInfoInheritFlags.UseThousandsLimit))));
            this.cbxSyKthOdb.Enabled = false;
            this.cbxSyKthOdb.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.SelectAll;
            this.cbxSyKthOdb.Location = new System.Drawing.Point(362, 178);
            this.cbxSyKthOdb.Name = "cbxSyKthOdb";
            this.cbxSyKthOdb.ParseInfo.FormatType = C1.Win.C1Input.FormatTypeEnum.UpperCase;
            this.cbxSyKthOdb.ParseInfo.Inherit = C1.Win.C1Input.ParseInfoInheritFlags.AnyNonNumericValue;
            this.cbxSyKthOdb.Size = new System.Drawing.Size(145, 21);
            this.cbxSyKthOdb.TabIndex = 32;
            this.cbxSyKthOdb.Tag = null;
            this.cbxSyKthOdb.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)((C1.Win.C1Input.DropDownControlButtonFlags.DropDown | C1.Win.C1Input.DropDownControlButtonFlags.Right)));
            this.cbxSyKthOdb.BtnSzukajClick += new System.EventHandler(this.cbxSyKthOdb_BtnSzukajClick);
            this.cbxSyKthOdb.ValueChanged += new System.EventHandler(this.cbxSyKthOdb_ValueChanged);
            this.cbxSyKthOdb.Leave += new System.EventHandler(this.cbxSyKthOdb_Leave);
            // 
            // tbxMiastoOdb
            // 
            this.tbxMiastoOdb._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxMiastoOdb._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxMiastoOdb._PoleWymagane = false;
            this.tbxMiastoOdb._PowiekszajPierwszaLitere = true;
            this.tbxMiastoOdb.EditMask = null;
            this.tbxMiastoOdb.Enabled = false;
            this.tbxMiastoOdb.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxMiastoOdb.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxMiastoOdb.ErrorInfo.ShowErrorMessage = false;
            this.tbxMiastoOdb.Location = new System.Drawing.Point(715, 217);
            this.tbxMiastoOdb.MaxLength = 30;
            this.tbxMiastoOdb.Name = "tbxMiastoOdb";
            this.tbxMiastoOdb.NullText = null;
            this.tbxMiastoOdb.Size = new System.Drawing.Size(278, 20);
            this.tbxMiastoOdb.TabIndex = 40;
            this.tbxMiastoOdb.Tag = null;
            this.tbxMiastoOdb.Value = "";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(475, 220);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(57, 13);
            this.label10.TabIndex = 38;
            this.label10.Text = "kod poczt.";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(514, 201);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(18, 13);
            this.label12.TabIndex = 34;
            this.label12.Text = "ul.";
            // 
            // tbxNrLokaluOdb
            // 
            this.tbxNrLokaluOdb._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxNrLokaluOdb._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxNrLokaluOdb._PoleWymagane = false;
            this.tbxNrLokaluOdb._PowiekszajPierwszaLitere = false;
            this.tbxNrLokaluOdb.EditMask = null;
            this.tbxNrLokaluOdb.Enabled = false;
            this.tbxNrLokaluOdb.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxNrLokaluOdb.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxNrLokaluOdb.ErrorInfo.ShowErrorMessage = false;
            this.tbxNrLokaluOdb.Location = new System.Drawing.Point(946, 198);
            this.tbxNrLokaluOdb.MaxLength = 35;
            this.tbxNrLokaluOdb.Name = "tbxNrLokaluOdb";
            this.tbxNrLokaluOdb.NullText = null;
            this.tbxNrLokaluOdb.Size = new System.Drawing.Size(47, 20);
            this.tbxNrLokaluOdb.TabIndex = 37;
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
            this.tbxNrDomuOdb.Enabled = false;
            this.tbxNrDomuOdb.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxNrDomuOdb.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxNrDomuOdb.ErrorInfo.ShowErrorMessage = false;
            this.tbxNrDomuOdb.Location = new System.Drawing.Point(846, 198);
            this.tbxNrDomuOdb.MaxLength = 35;
            this.tbxNrDomuOdb.Name = "tbxNrDomuOdb";
            this.tbxNrDomuOdb.NullText = null;
            this.tbxNrDomuOdb.Size = new System.Drawing.Size(47, 20);
            this.tbxNrDomuOdb.TabIndex = 36;
            this.tbxNrDomuOdb.Tag = null;
            this.tbxNrDomuOdb.Value = "";
            // 
            // tbxNaOdb
            // 
            this.tbxNaOdb._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxNaOdb._NazwaPola = "Odbiorca: Nazwa skrócona";
            this.tbxNaOdb._PoleWymagane = false;
            this.tbxNaOdb._PowiekszajPierwszaLitere = true;
            this.tbxNaOdb.EditMask = null;
            this.tbxNaOdb.Enabled = false;
            this.tbxNaOdb.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxNaOdb.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxNaOdb.ErrorInfo.ShowErrorMessage = false;
            this.tbxNaOdb.Location = new System.Drawing.Point(511, 179);
            this.tbxNaOdb.MaxLength = 35;
            this.tbxNaOdb.Name = "tbxNaOdb";
            this.tbxNaOdb.NullText = null;
            this.tbxNaOdb.Size = new System.Drawing.Size(482, 20);
            this.tbxNaOdb.TabIndex = 33;
            this.tbxNaOdb.Tag = null;
            this.tbxNaOdb.Value = "";
            // 
            // tbxKodPocztOdb
            // 
            this.tbxKodPocztOdb._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxKodPocztOdb._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxKodPocztOdb._PoleWymagane = false;
            this.tbxKodPocztOdb._PowiekszajPierwszaLitere = false;
            this.tbxKodPocztOdb.EditMask = null;
            this.tbxKodPocztOdb.Enabled = false;
            this.tbxKodPocztOdb.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxKodPocztOdb.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxKodPocztOdb.ErrorInfo.ShowErrorMessage = false;
            this.tbxKodPocztOdb.Location = new System.Drawing.Point(535, 217);
            this.tbxKodPocztOdb.MaxLength = 35;
            this.tbxKodPocztOdb.Name = "tbxKodPocztOdb";
            this.tbxKodPocztOdb.NullText = null;
            this.tbxKodPocztOdb.Size = new System.Drawing.Size(75, 20);
            this.tbxKodPocztOdb.TabIndex = 39;
            this.tbxKodPocztOdb.Tag = null;
            this.tbxKodPocztOdb.Value = "";
            // 
            // tbxOdbUlica
            // 
            this.tbxOdbUlica._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxOdbUlica._NazwaPola = "";
            this.tbxOdbUlica._PoleWymagane = false;
            this.tbxOdbUlica._PowiekszajPierwszaLitere = false;
            this.tbxOdbUlica.EditMask = null;
            this.tbxOdbUlica.Enabled = false;
            this.tbxOdbUlica.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxOdbUlica.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxOdbUlica.ErrorInfo.ShowErrorMessage = false;
            this.tbxOdbUlica.Location = new System.Drawing.Point(535, 198);
            this.tbxOdbUlica.MaxLength = 35;
            this.tbxOdbUlica.Name = "tbxOdbUlica";
            this.tbxOdbUlica.NullText = null;
            this.tbxOdbUlica.Size = new System.Drawing.Size(252, 20);
            this.tbxOdbUlica.TabIndex = 35;
            this.tbxOdbUlica.Tag = null;
            this.tbxOdbUlica.Value = "";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(27, 182);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(132, 13);
            this.label17.TabIndex = 30;
            this.label17.Text = "Odbiorca/miejsce dostawy";
            // 
            // cbSySlowOdb
            // 
            this.cbSySlowOdb.DataSource = this.bdsXNagObEwOdb;
            this.cbSySlowOdb.DisplayMember = "NzSlow";
            this.cbSySlowOdb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSySlowOdb.Enabled = false;
            this.cbSySlowOdb.FormattingEnabled = true;
            this.cbSySlowOdb.Location = new System.Drawing.Point(167, 179);
            this.cbSySlowOdb.Name = "cbSySlowOdb";
            this.cbSySlowOdb.Size = new System.Drawing.Size(184, 21);
            this.cbSySlowOdb.TabIndex = 31;
            this.cbSySlowOdb.ValueMember = "SySlow";
            this.cbSySlowOdb.SelectedIndexChanged += new System.EventHandler(this.cbSySlowOdb_SelectedIndexChanged);
            // 
            // cbxSyKth
            // 
            this.cbxSyKth._DropDownWidth = 700;
            this.cbxSyKth._NazwaPola = "Dane kontrahenta: Symbol";
            this.cbxSyKth._PokazKolumneSySlow = true;
            this.cbxSyKth._Wymagane = false;
            this.cbxSyKth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cbxSyKth.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cbxSyKth.CzyPokazacZnakWodnyPustyTekst = true;
            this.cbxSyKth.DataType = typeof(Infra.Standardy.KatalogKth.Kontrahent);
            this.cbxSyKth.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.UpperCase;
            this.cbxSyKth.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)((((C1.Win.C1Input.FormatInfoInheritFlags.CustomFormat | C1.Win.C1Input.FormatInfoInheritFlags.NegativeInRed) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DateTimeFormat) 
            | (C1.Win.C1Input.FormatInfoInheritFlags.ShowCurrencySymbol | C1.Win.C1Input.FormatInfoInheritFlags.UseThousandsLimit))));
            this.cbxSyKth.DropDownFormClassName = "Infra.Formy.InfraKthComboForm";
            this.cbxSyKth.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.UpperCase;
            this.cbxSyKth.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)((((C1.Win.C1Input.FormatInfoInheritFlags.CustomFormat | C1.Win.C1Input.FormatInfoInheritFlags.NegativeInRed) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DateTimeFormat) 
            | (C1.Win.C1Input.FormatInfoInheritFlags.ShowCurrencySymbol | C1.Win.C1Input.FormatInfoInheritFlags.UseThousandsLimit))));
            this.cbxSyKth.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.SelectAll;
            this.cbxSyKth.Location = new System.Drawing.Point(362, 60);
            this.cbxSyKth.Name = "cbxSyKth";
            this.cbxSyKth.ParseInfo.FormatType = C1.Win.C1Input.FormatTypeEnum.UpperCase;
            this.cbxSyKth.ParseInfo.Inherit = C1.Win.C1Input.ParseInfoInheritFlags.AnyNonNumericValue;
            this.cbxSyKth.Size = new System.Drawing.Size(145, 21);
            this.cbxSyKth.TabIndex = 12;
            this.cbxSyKth.Tag = null;
            this.cbxSyKth.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)((C1.Win.C1Input.DropDownControlButtonFlags.DropDown | C1.Win.C1Input.DropDownControlButtonFlags.Right)));
            this.cbxSyKth.BtnSzukajClick += new System.EventHandler(this.cbxSyKth_BtnSzukajClick);
            this.cbxSyKth.ValueChanged += new System.EventHandler(this.cbxSyKth_ValueChanged);
            this.cbxSyKth.Leave += new System.EventHandler(this.cbxSyKth_Leave);
            // 
            // rbnKomorkowy
            // 
            this.rbnKomorkowy.AutoSize = true;
            this.rbnKomorkowy.Location = new System.Drawing.Point(435, 115);
            this.rbnKomorkowy.Margin = new System.Windows.Forms.Padding(2);
            this.rbnKomorkowy.Name = "rbnKomorkowy";
            this.rbnKomorkowy.Size = new System.Drawing.Size(79, 17);
            this.rbnKomorkowy.TabIndex = 27;
            this.rbnKomorkowy.TabStop = true;
            this.rbnKomorkowy.Text = "komórkowy";
            this.rbnKomorkowy.UseVisualStyleBackColor = true;
            // 
            // rbnStacjonarny
            // 
            this.rbnStacjonarny.AutoSize = true;
            this.rbnStacjonarny.Checked = true;
            this.rbnStacjonarny.Location = new System.Drawing.Point(354, 115);
            this.rbnStacjonarny.Margin = new System.Windows.Forms.Padding(2);
            this.rbnStacjonarny.Name = "rbnStacjonarny";
            this.rbnStacjonarny.Size = new System.Drawing.Size(79, 17);
            this.rbnStacjonarny.TabIndex = 26;
            this.rbnStacjonarny.TabStop = true;
            this.rbnStacjonarny.Text = "stacjonarny";
            this.rbnStacjonarny.UseVisualStyleBackColor = true;
            // 
            // cbKthTel
            // 
            this.cbKthTel.DataSource = this.bdsMediaTel;
            this.cbKthTel.DisplayMember = "Zawartosc";
            this.cbKthTel.FormattingEnabled = true;
            this.cbKthTel.Location = new System.Drawing.Point(166, 114);
            this.cbKthTel.Name = "cbKthTel";
            this.cbKthTel.Size = new System.Drawing.Size(185, 21);
            this.cbKthTel.TabIndex = 25;
            this.cbKthTel.ValueMember = "IdMedia";
            this.cbKthTel.SelectedIndexChanged += new System.EventHandler(this.cbKthTel_SelectedIndexChanged);
            // 
            // bdsMediaTel
            // 
            this.bdsMediaTel.DataMember = "XMedia";
            this.bdsMediaTel.DataSource = this.ds;
            this.bdsMediaTel.Filter = "GrMedia=\'10TelStacj\' or GrMedia=\'30TelKom\'";
            this.bdsMediaTel.CurrentChanged += new System.EventHandler(this.bdsMediaTel_CurrentChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(27, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 13);
            this.label6.TabIndex = 29;
            this.label6.Text = "telefon";
            // 
            // cmbKraj
            // 
            this.cmbKraj.DataSource = this.bdsKraje;
            this.cmbKraj.DisplayMember = "NaPL";
            this.cmbKraj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKraj.FormattingEnabled = true;
            this.cmbKraj.Location = new System.Drawing.Point(809, 31);
            this.cmbKraj.Name = "cmbKraj";
            this.cmbKraj.Size = new System.Drawing.Size(184, 21);
            this.cmbKraj.TabIndex = 9;
            this.cmbKraj.ValueMember = "SyKraj";
            this.cmbKraj.SelectedIndexChanged += new System.EventHandler(this.cmbKraj_SelectedIndexChanged);
            // 
            // bdsKraje
            // 
            this.bdsKraje.DataMember = "XPanstwa";
            this.bdsKraje.DataSource = this.dsZlecenia;
            this.bdsKraje.Filter = "Aktywne=1";
            // 
            // dsZlecenia
            // 
            this.dsZlecenia.DataSetName = "DSZlecenia";
            this.dsZlecenia.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(697, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(108, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Państwo kontrahenta";
            // 
            // tbxMiasto
            // 
            this.tbxMiasto._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxMiasto._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxMiasto._PoleWymagane = false;
            this.tbxMiasto._PowiekszajPierwszaLitere = true;
            this.tbxMiasto.EditMask = null;
            this.tbxMiasto.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxMiasto.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxMiasto.ErrorInfo.ShowErrorMessage = false;
            this.tbxMiasto.Location = new System.Drawing.Point(715, 99);
            this.tbxMiasto.MaxLength = 30;
            this.tbxMiasto.Name = "tbxMiasto";
            this.tbxMiasto.NullText = null;
            this.tbxMiasto.Size = new System.Drawing.Size(278, 20);
            this.tbxMiasto.TabIndex = 22;
            this.tbxMiasto.Tag = null;
            this.tbxMiasto.Value = "";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(475, 102);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(57, 13);
            this.label16.TabIndex = 20;
            this.label16.Text = "kod poczt.";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(514, 83);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(18, 13);
            this.label15.TabIndex = 14;
            this.label15.Text = "ul.";
            // 
            // tbxNrLokalu
            // 
            this.tbxNrLokalu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxNrLokalu._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxNrLokalu._PoleWymagane = false;
            this.tbxNrLokalu._PowiekszajPierwszaLitere = false;
            this.tbxNrLokalu.EditMask = null;
            this.tbxNrLokalu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxNrLokalu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxNrLokalu.ErrorInfo.ShowErrorMessage = false;
            this.tbxNrLokalu.Location = new System.Drawing.Point(946, 80);
            this.tbxNrLokalu.MaxLength = 35;
            this.tbxNrLokalu.Name = "tbxNrLokalu";
            this.tbxNrLokalu.NullText = null;
            this.tbxNrLokalu.Size = new System.Drawing.Size(47, 20);
            this.tbxNrLokalu.TabIndex = 19;
            this.tbxNrLokalu.Tag = null;
            this.tbxNrLokalu.Value = "";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(896, 83);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 13);
            this.label14.TabIndex = 18;
            this.label14.Text = "nr lokalu";
            // 
            // tbxNrDomu
            // 
            this.tbxNrDomu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxNrDomu._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxNrDomu._PoleWymagane = false;
            this.tbxNrDomu._PowiekszajPierwszaLitere = false;
            this.tbxNrDomu.EditMask = null;
            this.tbxNrDomu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxNrDomu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxNrDomu.ErrorInfo.ShowErrorMessage = false;
            this.tbxNrDomu.Location = new System.Drawing.Point(846, 80);
            this.tbxNrDomu.MaxLength = 35;
            this.tbxNrDomu.Name = "tbxNrDomu";
            this.tbxNrDomu.NullText = null;
            this.tbxNrDomu.Size = new System.Drawing.Size(47, 20);
            this.tbxNrDomu.TabIndex = 16;
            this.tbxNrDomu.Tag = null;
            this.tbxNrDomu.Value = "";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(798, 83);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(45, 13);
            this.label13.TabIndex = 16;
            this.label13.Text = "nr domu";
            // 
            // tbxNaKth
            // 
            this.tbxNaKth._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxNaKth._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxNaKth._PoleWymagane = false;
            this.tbxNaKth._PowiekszajPierwszaLitere = true;
            this.tbxNaKth.EditMask = null;
            this.tbxNaKth.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxNaKth.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxNaKth.ErrorInfo.ShowErrorMessage = false;
            this.tbxNaKth.Location = new System.Drawing.Point(535, 61);
            this.tbxNaKth.MaxLength = 70;
            this.tbxNaKth.Name = "tbxNaKth";
            this.tbxNaKth.NullText = null;
            this.tbxNaKth.Size = new System.Drawing.Size(458, 20);
            this.tbxNaKth.TabIndex = 13;
            this.tbxNaKth.Tag = null;
            this.tbxNaKth.Value = "";
            // 
            // tbxKodPoczt
            // 
            this.tbxKodPoczt._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxKodPoczt._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxKodPoczt._PoleWymagane = false;
            this.tbxKodPoczt._PowiekszajPierwszaLitere = false;
            this.tbxKodPoczt.EditMask = null;
            this.tbxKodPoczt.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxKodPoczt.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxKodPoczt.ErrorInfo.ShowErrorMessage = false;
            this.tbxKodPoczt.Location = new System.Drawing.Point(535, 99);
            this.tbxKodPoczt.MaxLength = 35;
            this.tbxKodPoczt.Name = "tbxKodPoczt";
            this.tbxKodPoczt.NullText = null;
            this.tbxKodPoczt.Size = new System.Drawing.Size(75, 20);
            this.tbxKodPoczt.TabIndex = 21;
            this.tbxKodPoczt.Tag = null;
            this.tbxKodPoczt.Value = "";
            // 
            // tbxKthUlica
            // 
            this.tbxKthUlica._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxKthUlica._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxKthUlica._PoleWymagane = false;
            this.tbxKthUlica._PowiekszajPierwszaLitere = false;
            this.tbxKthUlica.EditMask = null;
            this.tbxKthUlica.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxKthUlica.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxKthUlica.ErrorInfo.ShowErrorMessage = false;
            this.tbxKthUlica.Location = new System.Drawing.Point(535, 80);
            this.tbxKthUlica.MaxLength = 35;
            this.tbxKthUlica.Name = "tbxKthUlica";
            this.tbxKthUlica.NullText = null;
            this.tbxKthUlica.Size = new System.Drawing.Size(252, 20);
            this.tbxKthUlica.TabIndex = 15;
            this.tbxKthUlica.Tag = null;
            this.tbxKthUlica.Value = "";
            // 
            // txtNrZamNasz
            // 
            this.txtNrZamNasz.Enabled = false;
            this.txtNrZamNasz.Location = new System.Drawing.Point(511, 32);
            this.txtNrZamNasz.Name = "txtNrZamNasz";
            this.txtNrZamNasz.Size = new System.Drawing.Size(166, 20);
            this.txtNrZamNasz.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(404, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Nasz nr zamówienia";
            // 
            // cbKthMail
            // 
            this.cbKthMail.DataSource = this.bdsXMedia;
            this.cbKthMail.DisplayMember = "Zawartosc";
            this.cbKthMail.FormattingEnabled = true;
            this.cbKthMail.Location = new System.Drawing.Point(166, 88);
            this.cbKthMail.Name = "cbKthMail";
            this.cbKthMail.Size = new System.Drawing.Size(186, 21);
            this.cbKthMail.TabIndex = 24;
            this.cbKthMail.ValueMember = "IdMedia";
            // 
            // cbZakonczona
            // 
            this.cbZakonczona.AutoSize = true;
            this.cbZakonczona.Location = new System.Drawing.Point(809, 9);
            this.cbZakonczona.Name = "cbZakonczona";
            this.cbZakonczona.Size = new System.Drawing.Size(84, 17);
            this.cbZakonczona.TabIndex = 5;
            this.cbZakonczona.Text = "zakończone";
            this.cbZakonczona.UseVisualStyleBackColor = true;
            // 
            // cbSySlow
            // 
            this.cbSySlow.DataSource = this.bdsXNagObEw;
            this.cbSySlow.DisplayMember = "NzSlow";
            this.cbSySlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSySlow.FormattingEnabled = true;
            this.cbSySlow.Location = new System.Drawing.Point(167, 61);
            this.cbSySlow.Name = "cbSySlow";
            this.cbSySlow.Size = new System.Drawing.Size(184, 21);
            this.cbSySlow.TabIndex = 11;
            this.cbSySlow.ValueMember = "SySlow";
            this.cbSySlow.SelectedIndexChanged += new System.EventHandler(this.cbSySlow_SelectedIndexChanged);
            // 
            // dgMain
            // 
            this.dgMain.AutoSearchDelay = 5D;
            this.dgMain.ColumnInfo = resources.GetString("dgMain.ColumnInfo");
            this.dgMain.DataSource = this.bdsZlecenia;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.FiltrIgnorujKolumne = null;
            this.dgMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgMain.Location = new System.Drawing.Point(0, 367);
            this.dgMain.Name = "dgMain";
            this.dgMain.OriginalFilter = "";
            this.dgMain.Rows.Count = 2;
            this.dgMain.Rows.DefaultSize = 17;
            this.dgMain.Rows.Fixed = 2;
            this.dgMain.Size = new System.Drawing.Size(1015, 220);
            this.dgMain.StyleInfo = resources.GetString("dgMain.StyleInfo");
            this.dgMain.TabIndex = 50;
            this.dgMain.DoubleClick += new System.EventHandler(this.btnPokaz_Click);
            // 
            // bdsZlecenia
            // 
            this.bdsZlecenia.DataMember = "CRMZlecNag";
            this.bdsZlecenia.DataSource = this.dsZlecenia;
            // 
            // bdsXNagObEwOdb
            // 
            this.bdsXNagObEwOdb.DataMember = "XNagObEw";
            this.bdsXNagObEwOdb.DataSource = this.ds;
            // 
            // FrmZamowDM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1015, 699);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "FrmZamowDM";
            this.Text = "Zamówienia";
            this.Shown += new System.EventHandler(this.FrmZamowDM_Shown);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsJezyki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataZamow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXMedia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXNagObEw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNrZamowKth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTerminZamow)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNIP)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMediaTelOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSyKthOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxMiastoOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNrLokaluOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNrDomuOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNaOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxKodPocztOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxOdbUlica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSyKth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMediaTel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKraje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZlecenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxMiasto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNrLokalu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNrDomu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNaKth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxKodPoczt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxKthUlica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsZlecenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXNagObEwOdb)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private Infra.Formy.InfraFormExtender ifeExtender;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel panel3;
        private Infra.Formy.InfraForm4Buttons infraForm4Buttons1;
        private System.Windows.Forms.ComboBox cbJezyki;
        private System.Windows.Forms.Label label11;
        private TextBox tbOpis;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private Infra.Formy.InfraDateEdit txtDataZamow;
        private System.Windows.Forms.Label label1;
        private Infra.Formy.InfraTextBox txtNrZamowKth;
        private Infra.Formy.InfraDateEdit txtTerminZamow;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox cbSySlow;
        private Infra.Formy.InfraFlexGrid dgMain;
        private System.Windows.Forms.CheckBox cbZakonczona;
        private DSCRMGrupyProduktow ds;
        private System.Windows.Forms.BindingSource bdsXMedia;
        private System.Windows.Forms.BindingSource bdsXNagObEw;
        private System.Windows.Forms.BindingSource bdsJezyki;
        private System.Windows.Forms.BindingSource bdsZlecenia;
        private CheckBox cbBezPrzydzialu;
        private System.Windows.Forms.Button btnPokaz;
        private System.Windows.Forms.Button btnPrzydziel;
        private System.Windows.Forms.Button btnZalacznik;
        private System.Windows.Forms.ComboBox cbKthMail;
        private TextBox txtNrZamNasz;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.InfraTextBox tbxMiasto;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private Infra.Formy.InfraTextBox tbxNrLokalu;
        private System.Windows.Forms.Label label14;
        private Infra.Formy.InfraTextBox tbxNrDomu;
        private System.Windows.Forms.Label label13;
        private Infra.Formy.InfraTextBox tbxNaKth;
        private Infra.Formy.InfraTextBox tbxKodPoczt;
        private Infra.Formy.InfraTextBox tbxKthUlica;
        private System.Windows.Forms.ComboBox cmbKraj;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.BindingSource bdsKraje;
        private DSZlecenia dsZlecenia;
        private System.Windows.Forms.ComboBox cbKthTel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton rbnKomorkowy;
        private System.Windows.Forms.RadioButton rbnStacjonarny;
        private System.Windows.Forms.BindingSource bdsMediaTel;
        private Infra.Formy.InfraKthCombo cbxSyKth;
        private Label label20;
        private Label label21;
        private Label label19;
        private Label label18;
        private Infra.Formy.InfraKthCombo cbxSyKthOdb;
        private Infra.Formy.InfraTextBox tbxMiastoOdb;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private Infra.Formy.InfraTextBox tbxNrLokaluOdb;
        private Infra.Formy.InfraTextBox tbxNrDomuOdb;
        private Infra.Formy.InfraTextBox tbxNaOdb;
        private Infra.Formy.InfraTextBox tbxKodPocztOdb;
        private Infra.Formy.InfraTextBox tbxOdbUlica;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cbSySlowOdb;
        private System.Windows.Forms.BindingSource bdsXNagObEwOdb;
        private System.Windows.Forms.ComboBox cbOdbTel;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.BindingSource bdsMediaTelOdb;
        private Panel panel4;
        private RadioButton rbnInnyOdbiorca;
        private RadioButton rbnInnyAdresDostawy;
        private RadioButton rbnKthDostawaOdbiorca;
        private Label label23;
        private Infra.Formy.InfraTextBox tbxNIP;
        private Button btnBIR;
    }
}
