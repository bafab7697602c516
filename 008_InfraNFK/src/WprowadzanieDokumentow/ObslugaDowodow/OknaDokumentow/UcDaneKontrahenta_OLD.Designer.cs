namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    partial class UcDaneKontrahenta_OLD
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcDaneKontrahenta_OLD));
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style17 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style18 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style19 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style20 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style21 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style22 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style23 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style24 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style25 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style26 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style27 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style28 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style29 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style30 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style31 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style32 = new C1.Win.C1List.Style();
            this.bdsXPanstwa = new System.Windows.Forms.BindingSource(this.components);
            this.dsMain = new DSOknoDokumentu();
            this.bdsKth = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbNumerKonta = new Infra.Formy.InfraC1Combo();
            this.bdsNumerKonta = new System.Windows.Forms.BindingSource(this.components);
            this.dsKontaBankowe = new Infra.XInfra.DSXKontaBankowe();
            this.lblNumerKonta = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLokal = new Infra.Formy.InfraTextBox();
            this.txtDom = new Infra.Formy.InfraTextBox();
            this.txtUlica = new Infra.Formy.InfraTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbMiasto = new Infra.XInfra.MiastaComboBox();
            this.txtKod = new Infra.Formy.InfraTextBox();
            this.txtNazwa4 = new Infra.Formy.InfraTextBox();
            this.txtNazwa3 = new Infra.Formy.InfraTextBox();
            this.txtNazwa2 = new Infra.Formy.InfraTextBox();
            this.txtNazwa1 = new Infra.Formy.InfraTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtNIP = new Infra.Formy.InfraTextBox();
            this.txtKraj = new Infra.Formy.InfraTextBox();
            this.txtNaSkrKth = new Infra.Formy.InfraTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbKraj = new Infra.Formy.InfraC1Combo();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSyKth = new Infra.Formy.InfraC1Combo();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbFKObEw = new Infra.Formy.InfraC1Combo();
            this.bdsFKObEw = new System.Windows.Forms.BindingSource(this.components);
            this.cmbJakKontrahent = new Infra.Formy.InfraCombo();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXPanstwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKth)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNumerKonta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsNumerKonta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsKontaBankowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLokal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUlica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwa4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwa3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwa2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwa1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKraj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNaSkrKth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKraj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyKth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFKObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFKObEw)).BeginInit();
            this.SuspendLayout();
            // 
            // bdsXPanstwa
            // 
            this.bdsXPanstwa.DataMember = "XPanstwa";
            this.bdsXPanstwa.DataSource = this.dsMain;
            // 
            // dsMain
            // 
            this.dsMain.DataSetName = "DSOknoDokumentu";
            this.dsMain.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bdsKth
            // 
            this.bdsKth.DataMember = "XSlKth";
            this.bdsKth.DataSource = this.dsMain;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbNumerKonta);
            this.groupBox1.Controls.Add(this.lblNumerKonta);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtLokal);
            this.groupBox1.Controls.Add(this.txtDom);
            this.groupBox1.Controls.Add(this.txtUlica);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.cmbMiasto);
            this.groupBox1.Controls.Add(this.txtKod);
            this.groupBox1.Controls.Add(this.txtNazwa4);
            this.groupBox1.Controls.Add(this.txtNazwa3);
            this.groupBox1.Controls.Add(this.txtNazwa2);
            this.groupBox1.Controls.Add(this.txtNazwa1);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtNIP);
            this.groupBox1.Controls.Add(this.txtKraj);
            this.groupBox1.Controls.Add(this.txtNaSkrKth);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cmbKraj);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cmbSyKth);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbFKObEw);
            this.groupBox1.Controls.Add(this.cmbJakKontrahent);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(972, 135);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dane kontrahenta";
            // 
            // cmbNumerKonta
            // 
            this.cmbNumerKonta._NazwaPola = "Dane kontrahenta: Numer konta";
            this.cmbNumerKonta._PierwszaWartosc = -1;
            this.cmbNumerKonta._Wymagane = false;
            this.cmbNumerKonta.AddItemSeparator = ';';
            this.cmbNumerKonta.AutoCompletion = true;
            this.cmbNumerKonta.AutoDropDown = true;
            this.cmbNumerKonta.BtnSzukajVisible = true;
            this.cmbNumerKonta.Caption = "";
            this.cmbNumerKonta.CaptionHeight = 17;
            this.cmbNumerKonta.CaptionStyle = style1;
            this.cmbNumerKonta.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbNumerKonta.ColumnCaptionHeight = 17;
            this.cmbNumerKonta.ColumnFooterHeight = 17;
            this.cmbNumerKonta.ContentHeight = 15;
            this.cmbNumerKonta.DataSource = this.bdsNumerKonta;
            this.cmbNumerKonta.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbNumerKonta.DisplayMember = "NrKonta";
            this.cmbNumerKonta.DropDownWidth = 450;
            this.cmbNumerKonta.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbNumerKonta.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.cmbNumerKonta.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbNumerKonta.EditorHeight = 15;
            this.cmbNumerKonta.EvenRowStyle = style2;
            this.cmbNumerKonta.ExtendRightColumn = true;
            this.cmbNumerKonta.FooterStyle = style3;
            this.cmbNumerKonta.HeadingStyle = style4;
            this.cmbNumerKonta.HighLightRowStyle = style5;
            this.cmbNumerKonta.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbNumerKonta.Images"))));
            this.cmbNumerKonta.ItemHeight = 15;
            this.cmbNumerKonta.KolumnaOpisu = "NrKonta";
            this.cmbNumerKonta.KontrolkaOpisu = null;
            this.cmbNumerKonta.LimitToList = true;
            this.cmbNumerKonta.Location = new System.Drawing.Point(684, 41);
            this.cmbNumerKonta.MatchEntryTimeout = 2000;
            this.cmbNumerKonta.MaxDropDownItems = 20;
            this.cmbNumerKonta.MaxLength = 32767;
            this.cmbNumerKonta.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbNumerKonta.Name = "cmbNumerKonta";
            this.cmbNumerKonta.NullText = null;
            this.cmbNumerKonta.OddRowStyle = style6;
            this.cmbNumerKonta.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbNumerKonta.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbNumerKonta.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbNumerKonta.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbNumerKonta.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbNumerKonta.SelectedStyle = style7;
            this.cmbNumerKonta.Size = new System.Drawing.Size(257, 21);
            this.cmbNumerKonta.Style = style8;
            this.cmbNumerKonta.SuperBack = true;
            this.cmbNumerKonta.TabIndex = 27;
            this.cmbNumerKonta.BtnSzukajClick += new System.EventHandler(this.cmbNumerKonta_BtnSzukajClick);
            this.cmbNumerKonta.TextChanged += new System.EventHandler(this.cmbNumerKonta_TextChanged);
            this.cmbNumerKonta.PropBag = resources.GetString("cmbNumerKonta.PropBag");
            // 
            // bdsNumerKonta
            // 
            this.bdsNumerKonta.DataMember = "XKontaBankowe";
            this.bdsNumerKonta.DataSource = this.dsKontaBankowe;
            // 
            // dsKontaBankowe
            // 
            this.dsKontaBankowe.DataSetName = "DSXKontaBankowe";
            this.dsKontaBankowe.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // lblNumerKonta
            // 
            this.lblNumerKonta.AutoSize = true;
            this.lblNumerKonta.Location = new System.Drawing.Point(594, 45);
            this.lblNumerKonta.Name = "lblNumerKonta";
            this.lblNumerKonta.Size = new System.Drawing.Size(68, 13);
            this.lblNumerKonta.TabIndex = 26;
            this.lblNumerKonta.Text = "Numer konta";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 114);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(34, 13);
            this.label13.TabIndex = 18;
            this.label13.Text = "Adres";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(876, 114);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(12, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = "/";
            // 
            // txtLokal
            // 
            this.txtLokal._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtLokal._NazwaPola = "Dane kontrahenta: Adres - lokal";
            this.txtLokal._PoleWymagane = false;
            this.txtLokal._PowiekszajPierwszaLitere = false;
            this.txtLokal.EditMask = null;
            this.txtLokal.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtLokal.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtLokal.ErrorInfo.ShowErrorMessage = false;
            this.txtLokal.Location = new System.Drawing.Point(891, 111);
            this.txtLokal.MaxLength = 10;
            this.txtLokal.Name = "txtLokal";
            this.txtLokal.NullText = null;
            this.txtLokal.ReadOnly = true;
            this.txtLokal.Size = new System.Drawing.Size(50, 20);
            this.txtLokal.TabIndex = 25;
            this.txtLokal.Tag = null;
            this.txtLokal.Value = "";
            this.txtLokal.TextChanged += new System.EventHandler(this.txtLokal_TextChanged);
            this.txtLokal.Leave += new System.EventHandler(this.txtLokal_Leave);
            // 
            // txtDom
            // 
            this.txtDom._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtDom._NazwaPola = "Dane kontrahenta: Adres - dom";
            this.txtDom._PoleWymagane = false;
            this.txtDom._PowiekszajPierwszaLitere = false;
            this.txtDom.EditMask = null;
            this.txtDom.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtDom.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtDom.ErrorInfo.ShowErrorMessage = false;
            this.txtDom.Location = new System.Drawing.Point(823, 111);
            this.txtDom.MaxLength = 10;
            this.txtDom.Name = "txtDom";
            this.txtDom.NullText = null;
            this.txtDom.ReadOnly = true;
            this.txtDom.Size = new System.Drawing.Size(50, 20);
            this.txtDom.TabIndex = 23;
            this.txtDom.Tag = null;
            this.txtDom.Value = "";
            this.txtDom.TextChanged += new System.EventHandler(this.txtDom_TextChanged);
            this.txtDom.Leave += new System.EventHandler(this.txtDom_Leave);
            // 
            // txtUlica
            // 
            this.txtUlica._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtUlica._NazwaPola = "Dane kontrahenta: Adres - ulica";
            this.txtUlica._PoleWymagane = false;
            this.txtUlica._PowiekszajPierwszaLitere = false;
            this.txtUlica.EditMask = null;
            this.txtUlica.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtUlica.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtUlica.ErrorInfo.ShowErrorMessage = false;
            this.txtUlica.Location = new System.Drawing.Point(540, 111);
            this.txtUlica.MaxLength = 50;
            this.txtUlica.Name = "txtUlica";
            this.txtUlica.NullText = null;
            this.txtUlica.ReadOnly = true;
            this.txtUlica.Size = new System.Drawing.Size(259, 20);
            this.txtUlica.TabIndex = 22;
            this.txtUlica.Tag = null;
            this.txtUlica.Value = "";
            this.txtUlica.TextChanged += new System.EventHandler(this.txtUlica_TextChanged);
            this.txtUlica.Leave += new System.EventHandler(this.txtUlica_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(518, 114);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(20, 13);
            this.label11.TabIndex = 21;
            this.label11.Text = "Ul.";
            // 
            // cmbMiasto
            // 
            this.cmbMiasto._Kraj = "";
            this.cmbMiasto._Nazwa = "Dane kontrahenta: Adres - miejscowość";
            this.cmbMiasto._Wymagane = false;
            this.cmbMiasto.Location = new System.Drawing.Point(199, 110);
            this.cmbMiasto.Name = "cmbMiasto";
            this.cmbMiasto.ReadOnly = true;
            this.cmbMiasto.Size = new System.Drawing.Size(304, 22);
            this.cmbMiasto.TabIndex = 20;
            this.cmbMiasto.Uprawnienia = null;
            this.cmbMiasto.SelectedValueChanged += new System.EventHandler(this.cmbMiasto_SelectedValueChanged);
            // 
            // txtKod
            // 
            this.txtKod._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtKod._NazwaPola = "Dane kontrahenta: Adres - kod";
            this.txtKod._PoleWymagane = false;
            this.txtKod._PowiekszajPierwszaLitere = false;
            this.txtKod.EditMask = null;
            this.txtKod.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtKod.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtKod.ErrorInfo.ShowErrorMessage = false;
            this.txtKod.Location = new System.Drawing.Point(98, 111);
            this.txtKod.MaxLength = 15;
            this.txtKod.Name = "txtKod";
            this.txtKod.NullText = null;
            this.txtKod.ReadOnly = true;
            this.txtKod.Size = new System.Drawing.Size(79, 20);
            this.txtKod.TabIndex = 19;
            this.txtKod.Tag = null;
            this.txtKod.Value = "";
            this.txtKod.TextChanged += new System.EventHandler(this.txtKod_TextChanged);
            this.txtKod.Leave += new System.EventHandler(this.txtKod_Leave);
            // 
            // txtNazwa4
            // 
            this.txtNazwa4._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNazwa4._NazwaPola = "Dane kontrahenta: Nazwa 4";
            this.txtNazwa4._PoleWymagane = false;
            this.txtNazwa4._PowiekszajPierwszaLitere = false;
            this.txtNazwa4.EditMask = null;
            this.txtNazwa4.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNazwa4.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNazwa4.ErrorInfo.ShowErrorMessage = false;
            this.txtNazwa4.Location = new System.Drawing.Point(540, 88);
            this.txtNazwa4.MaxLength = 35;
            this.txtNazwa4.Name = "txtNazwa4";
            this.txtNazwa4.NullText = null;
            this.txtNazwa4.ReadOnly = true;
            this.txtNazwa4.Size = new System.Drawing.Size(401, 20);
            this.txtNazwa4.TabIndex = 17;
            this.txtNazwa4.Tag = null;
            this.txtNazwa4.Value = "";
            this.txtNazwa4.TextChanged += new System.EventHandler(this.txtNazwa4_TextChanged);
            this.txtNazwa4.Leave += new System.EventHandler(this.txtNazwa4_Leave);
            // 
            // txtNazwa3
            // 
            this.txtNazwa3._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNazwa3._NazwaPola = "Dane kontrahenta: Nazwa 3";
            this.txtNazwa3._PoleWymagane = false;
            this.txtNazwa3._PowiekszajPierwszaLitere = false;
            this.txtNazwa3.EditMask = null;
            this.txtNazwa3.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNazwa3.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNazwa3.ErrorInfo.ShowErrorMessage = false;
            this.txtNazwa3.Location = new System.Drawing.Point(98, 88);
            this.txtNazwa3.MaxLength = 35;
            this.txtNazwa3.Name = "txtNazwa3";
            this.txtNazwa3.NullText = null;
            this.txtNazwa3.ReadOnly = true;
            this.txtNazwa3.Size = new System.Drawing.Size(405, 20);
            this.txtNazwa3.TabIndex = 16;
            this.txtNazwa3.Tag = null;
            this.txtNazwa3.Value = "";
            this.txtNazwa3.TextChanged += new System.EventHandler(this.txtNazwa3_TextChanged);
            this.txtNazwa3.Leave += new System.EventHandler(this.txtNazwa3_Leave);
            // 
            // txtNazwa2
            // 
            this.txtNazwa2._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNazwa2._NazwaPola = "Dane kontrahenta: Nazwa 2";
            this.txtNazwa2._PoleWymagane = false;
            this.txtNazwa2._PowiekszajPierwszaLitere = false;
            this.txtNazwa2.EditMask = null;
            this.txtNazwa2.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNazwa2.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNazwa2.ErrorInfo.ShowErrorMessage = false;
            this.txtNazwa2.Location = new System.Drawing.Point(540, 65);
            this.txtNazwa2.MaxLength = 35;
            this.txtNazwa2.Name = "txtNazwa2";
            this.txtNazwa2.NullText = null;
            this.txtNazwa2.ReadOnly = true;
            this.txtNazwa2.Size = new System.Drawing.Size(401, 20);
            this.txtNazwa2.TabIndex = 15;
            this.txtNazwa2.Tag = null;
            this.txtNazwa2.Value = "";
            this.txtNazwa2.TextChanged += new System.EventHandler(this.txtNazwa2_TextChanged);
            this.txtNazwa2.Leave += new System.EventHandler(this.txtNazwa2_Leave);
            // 
            // txtNazwa1
            // 
            this.txtNazwa1._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNazwa1._NazwaPola = "Dane kontrahenta: Nazwa 1";
            this.txtNazwa1._PoleWymagane = false;
            this.txtNazwa1._PowiekszajPierwszaLitere = false;
            this.txtNazwa1.EditMask = null;
            this.txtNazwa1.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNazwa1.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNazwa1.ErrorInfo.ShowErrorMessage = false;
            this.txtNazwa1.Location = new System.Drawing.Point(98, 65);
            this.txtNazwa1.MaxLength = 35;
            this.txtNazwa1.Name = "txtNazwa1";
            this.txtNazwa1.NullText = null;
            this.txtNazwa1.ReadOnly = true;
            this.txtNazwa1.Size = new System.Drawing.Size(405, 20);
            this.txtNazwa1.TabIndex = 14;
            this.txtNazwa1.Tag = null;
            this.txtNazwa1.Value = "";
            this.txtNazwa1.TextChanged += new System.EventHandler(this.txtNazwa1_TextChanged);
            this.txtNazwa1.Leave += new System.EventHandler(this.txtNazwa1_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 68);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "Nazwa";
            // 
            // txtNIP
            // 
            this.txtNIP._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNIP._NazwaPola = "Dane kontrahenta: NIP";
            this.txtNIP._PoleWymagane = true;
            this.txtNIP._PowiekszajPierwszaLitere = false;
            this.txtNIP.EditMask = null;
            this.txtNIP.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNIP.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNIP.ErrorInfo.ShowErrorMessage = false;
            this.txtNIP.Location = new System.Drawing.Point(400, 42);
            this.txtNIP.Name = "txtNIP";
            this.txtNIP.NullText = null;
            this.txtNIP.ReadOnly = true;
            this.txtNIP.Size = new System.Drawing.Size(103, 20);
            this.txtNIP.TabIndex = 12;
            this.txtNIP.Tag = null;
            this.txtNIP.Value = "";
            this.txtNIP.TextChanged += new System.EventHandler(this.txtNIP_TextChanged);
            this.txtNIP.Leave += new System.EventHandler(this.txtNIP_Leave);
            // 
            // txtKraj
            // 
            this.txtKraj._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtKraj._NazwaPola = "Dane kontrahenta: Kraj nazwa";
            this.txtKraj._PoleWymagane = true;
            this.txtKraj._PowiekszajPierwszaLitere = false;
            this.txtKraj.EditMask = null;
            this.txtKraj.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtKraj.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtKraj.ErrorInfo.ShowErrorMessage = false;
            this.txtKraj.Location = new System.Drawing.Point(199, 42);
            this.txtKraj.Name = "txtKraj";
            this.txtKraj.NullText = null;
            this.txtKraj.Size = new System.Drawing.Size(151, 20);
            this.txtKraj.TabIndex = 10;
            this.txtKraj.Tag = null;
            this.txtKraj.Value = "";
            // 
            // txtNaSkrKth
            // 
            this.txtNaSkrKth._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNaSkrKth._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.txtNaSkrKth._PoleWymagane = true;
            this.txtNaSkrKth._PowiekszajPierwszaLitere = false;
            this.txtNaSkrKth.EditMask = null;
            this.txtNaSkrKth.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNaSkrKth.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNaSkrKth.ErrorInfo.ShowErrorMessage = false;
            this.txtNaSkrKth.Location = new System.Drawing.Point(684, 19);
            this.txtNaSkrKth.MaxLength = 35;
            this.txtNaSkrKth.Name = "txtNaSkrKth";
            this.txtNaSkrKth.NullText = null;
            this.txtNaSkrKth.Size = new System.Drawing.Size(257, 20);
            this.txtNaSkrKth.TabIndex = 7;
            this.txtNaSkrKth.Tag = null;
            this.txtNaSkrKth.Value = "";
            this.txtNaSkrKth.TextChanged += new System.EventHandler(this.txtNaSkrKth_TextChanged);
            this.txtNaSkrKth.Leave += new System.EventHandler(this.txtNaSkrKth_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(368, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(25, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "NIP";
            // 
            // cmbKraj
            // 
            this.cmbKraj._NazwaPola = "Dane kontrahenta: Kraj";
            this.cmbKraj._PierwszaWartosc = -1;
            this.cmbKraj._Wymagane = true;
            this.cmbKraj.AddItemSeparator = ';';
            this.cmbKraj.AutoCompletion = true;
            this.cmbKraj.AutoDropDown = true;
            this.cmbKraj.BtnSzukajVisible = true;
            this.cmbKraj.Caption = "";
            this.cmbKraj.CaptionHeight = 17;
            this.cmbKraj.CaptionStyle = style9;
            this.cmbKraj.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbKraj.ColumnCaptionHeight = 17;
            this.cmbKraj.ColumnFooterHeight = 17;
            this.cmbKraj.ContentHeight = 15;
            this.cmbKraj.DataSource = this.bdsXPanstwa;
            this.cmbKraj.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbKraj.DisplayMember = "SyKraj";
            this.cmbKraj.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightUp;
            this.cmbKraj.DropDownWidth = 300;
            this.cmbKraj.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbKraj.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.cmbKraj.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKraj.EditorHeight = 15;
            this.cmbKraj.EvenRowStyle = style10;
            this.cmbKraj.ExtendRightColumn = true;
            this.cmbKraj.FooterStyle = style11;
            this.cmbKraj.HeadingStyle = style12;
            this.cmbKraj.HighLightRowStyle = style13;
            this.cmbKraj.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbKraj.Images"))));
            this.cmbKraj.ItemHeight = 15;
            this.cmbKraj.KolumnaOpisu = "NaPL";
            this.cmbKraj.KontrolkaOpisu = this.txtKraj;
            this.cmbKraj.LimitToList = true;
            this.cmbKraj.Location = new System.Drawing.Point(98, 41);
            this.cmbKraj.MatchEntryTimeout = 2000;
            this.cmbKraj.MaxDropDownItems = 20;
            this.cmbKraj.MaxLength = 32767;
            this.cmbKraj.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbKraj.Name = "cmbKraj";
            this.cmbKraj.NullText = null;
            this.cmbKraj.OddRowStyle = style14;
            this.cmbKraj.ReadOnly = true;
            this.cmbKraj.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbKraj.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKraj.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbKraj.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbKraj.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbKraj.SelectedStyle = style15;
            this.cmbKraj.Size = new System.Drawing.Size(79, 21);
            this.cmbKraj.Style = style16;
            this.cmbKraj.SuperBack = true;
            this.cmbKraj.TabIndex = 9;
            this.cmbKraj.ValueMember = "SyKraj";
            this.cmbKraj.BtnSzukajClick += new System.EventHandler(this.cmbKraj_BtnSzukajClick);
            this.cmbKraj.TextChanged += new System.EventHandler(this.cmbKraj_TextChanged);
            this.cmbKraj.PropBag = resources.GetString("cmbKraj.PropBag");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(594, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Nazwa skrócona";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Kraj";
            // 
            // cmbSyKth
            // 
            this.cmbSyKth._NazwaPola = "Dane kontrahenta: Symbol";
            this.cmbSyKth._PierwszaWartosc = -1;
            this.cmbSyKth._Wymagane = true;
            this.cmbSyKth.AddItemSeparator = ';';
            this.cmbSyKth.AutoCompletion = true;
            this.cmbSyKth.AutoDropDown = true;
            this.cmbSyKth.BtnSzukajVisible = true;
            this.cmbSyKth.Caption = "";
            this.cmbSyKth.CaptionHeight = 17;
            this.cmbSyKth.CaptionStyle = style17;
            this.cmbSyKth.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSyKth.ColumnCaptionHeight = 17;
            this.cmbSyKth.ColumnFooterHeight = 17;
            this.cmbSyKth.ContentHeight = 15;
            this.cmbSyKth.DataSource = this.bdsKth;
            this.cmbSyKth.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSyKth.DisplayMember = "SyKth";
            this.cmbSyKth.DropDownWidth = 450;
            this.cmbSyKth.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSyKth.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.cmbSyKth.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyKth.EditorHeight = 15;
            this.cmbSyKth.EvenRowStyle = style18;
            this.cmbSyKth.ExtendRightColumn = true;
            this.cmbSyKth.FooterStyle = style19;
            this.cmbSyKth.HeadingStyle = style20;
            this.cmbSyKth.HighLightRowStyle = style21;
            this.cmbSyKth.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSyKth.Images"))));
            this.cmbSyKth.ItemHeight = 15;
            this.cmbSyKth.KolumnaOpisu = "NaSkrKth";
            this.cmbSyKth.KontrolkaOpisu = this.txtNaSkrKth;
            this.cmbSyKth.LimitToList = true;
            this.cmbSyKth.Location = new System.Drawing.Point(480, 19);
            this.cmbSyKth.MatchEntryTimeout = 2000;
            this.cmbSyKth.MaxDropDownItems = 20;
            this.cmbSyKth.MaxLength = 32767;
            this.cmbSyKth.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSyKth.Name = "cmbSyKth";
            this.cmbSyKth.NullText = null;
            this.cmbSyKth.OddRowStyle = style22;
            this.cmbSyKth.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSyKth.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyKth.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSyKth.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSyKth.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSyKth.SelectedStyle = style23;
            this.cmbSyKth.Size = new System.Drawing.Size(98, 21);
            this.cmbSyKth.Style = style24;
            this.cmbSyKth.SuperBack = true;
            this.cmbSyKth.TabIndex = 5;
            this.cmbSyKth.ValueMember = "SyKth";
            this.cmbSyKth.BtnSzukajClick += new System.EventHandler(this.cmbSyKth_BtnSzukajClick);
            this.cmbSyKth.TextChanged += new System.EventHandler(this.cmbSyKth_TextChanged);
            this.cmbSyKth.PropBag = resources.GetString("cmbSyKth.PropBag");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(433, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Symbol";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(291, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Grupa";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Kontrahent";
            // 
            // cmbFKObEw
            // 
            this.cmbFKObEw._NazwaPola = "Dane kontrahenta: Grupa";
            this.cmbFKObEw._PierwszaWartosc = -1;
            this.cmbFKObEw._Wymagane = true;
            this.cmbFKObEw.AddItemSeparator = ';';
            this.cmbFKObEw.AutoCompletion = true;
            this.cmbFKObEw.AutoDropDown = true;
            this.cmbFKObEw.BtnSzukajVisible = true;
            this.cmbFKObEw.Caption = "";
            this.cmbFKObEw.CaptionHeight = 17;
            this.cmbFKObEw.CaptionStyle = style25;
            this.cmbFKObEw.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbFKObEw.ColumnCaptionHeight = 17;
            this.cmbFKObEw.ColumnFooterHeight = 17;
            this.cmbFKObEw.ContentHeight = 15;
            this.cmbFKObEw.DataSource = this.bdsFKObEw;
            this.cmbFKObEw.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbFKObEw.DisplayMember = "SySlow";
            this.cmbFKObEw.DropDownWidth = 300;
            this.cmbFKObEw.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbFKObEw.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.cmbFKObEw.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbFKObEw.EditorHeight = 15;
            this.cmbFKObEw.EvenRowStyle = style26;
            this.cmbFKObEw.ExtendRightColumn = true;
            this.cmbFKObEw.FooterStyle = style27;
            this.cmbFKObEw.HeadingStyle = style28;
            this.cmbFKObEw.HighLightRowStyle = style29;
            this.cmbFKObEw.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbFKObEw.Images"))));
            this.cmbFKObEw.ItemHeight = 15;
            this.cmbFKObEw.KolumnaOpisu = null;
            this.cmbFKObEw.KontrolkaOpisu = null;
            this.cmbFKObEw.LimitToList = true;
            this.cmbFKObEw.Location = new System.Drawing.Point(333, 19);
            this.cmbFKObEw.MatchEntryTimeout = 2000;
            this.cmbFKObEw.MaxDropDownItems = 20;
            this.cmbFKObEw.MaxLength = 32767;
            this.cmbFKObEw.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbFKObEw.Name = "cmbFKObEw";
            this.cmbFKObEw.NullText = null;
            this.cmbFKObEw.OddRowStyle = style30;
            this.cmbFKObEw.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbFKObEw.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbFKObEw.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbFKObEw.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbFKObEw.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbFKObEw.SelectedStyle = style31;
            this.cmbFKObEw.Size = new System.Drawing.Size(80, 21);
            this.cmbFKObEw.Style = style32;
            this.cmbFKObEw.SuperBack = true;
            this.cmbFKObEw.TabIndex = 3;
            this.cmbFKObEw.ValueMember = "SySlow";
            this.cmbFKObEw.BtnSzukajClick += new System.EventHandler(this.cmbFKObEw_BtnSzukajClick);
            this.cmbFKObEw.TextChanged += new System.EventHandler(this.cmbFKObEw_TextChanged);
            this.cmbFKObEw.PropBag = resources.GetString("cmbFKObEw.PropBag");
            // 
            // bdsFKObEw
            // 
            this.bdsFKObEw.DataMember = "FKObEwCtrl";
            this.bdsFKObEw.DataSource = this.dsMain;
            // 
            // cmbJakKontrahent
            // 
            this.cmbJakKontrahent._NazwaPola = "Dane kontrachenta: Kontrahent";
            this.cmbJakKontrahent._PierwszaWartosc = 0;
            this.cmbJakKontrahent._Wymagane = true;
            this.cmbJakKontrahent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJakKontrahent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.cmbJakKontrahent.FormattingEnabled = true;
            this.cmbJakKontrahent.Items.AddRange(new object[] {
            "L - z listy kontrahentów",
            "O - z listy osób",
            "W - jednorazowy wprowadzany"});
            this.cmbJakKontrahent.Location = new System.Drawing.Point(98, 19);
            this.cmbJakKontrahent.Name = "cmbJakKontrahent";
            this.cmbJakKontrahent.NullText = null;
            this.cmbJakKontrahent.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbJakKontrahent.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbJakKontrahent.Size = new System.Drawing.Size(177, 21);
            this.cmbJakKontrahent.TabIndex = 1;
            this.cmbJakKontrahent.SelectedIndexChanged += new System.EventHandler(this.cmbJakKontrahent_SelectedIndexChanged);
            // 
            // UcDaneKontrahenta_OLD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UcDaneKontrahenta_OLD";
            this.Size = new System.Drawing.Size(972, 138);
            ((System.ComponentModel.ISupportInitialize)(this.bdsXPanstwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKth)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNumerKonta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsNumerKonta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsKontaBankowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLokal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUlica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwa4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwa3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwa2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwa1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKraj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNaSkrKth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKraj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyKth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFKObEw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFKObEw)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bdsXPanstwa;
        private DSOknoDokumentu dsMain;
        private System.Windows.Forms.BindingSource bdsKth;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private Infra.Formy.InfraTextBox txtLokal;
        private Infra.Formy.InfraTextBox txtDom;
        private Infra.Formy.InfraTextBox txtUlica;
        private System.Windows.Forms.Label label11;
        private Infra.XInfra.MiastaComboBox cmbMiasto;
        private Infra.Formy.InfraTextBox txtKod;
        private Infra.Formy.InfraTextBox txtNazwa4;
        private Infra.Formy.InfraTextBox txtNazwa3;
        private Infra.Formy.InfraTextBox txtNazwa2;
        private Infra.Formy.InfraTextBox txtNazwa1;
        private System.Windows.Forms.Label label10;
        private Infra.Formy.InfraTextBox txtNIP;
        private Infra.Formy.InfraTextBox txtKraj;
        private Infra.Formy.InfraTextBox txtNaSkrKth;
        private System.Windows.Forms.Label label9;
        private Infra.Formy.InfraC1Combo cmbKraj;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private Infra.Formy.InfraC1Combo cmbSyKth;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private Infra.Formy.InfraC1Combo cmbFKObEw;
        private System.Windows.Forms.BindingSource bdsFKObEw;
        private Infra.Formy.InfraCombo cmbJakKontrahent;
        private Infra.Formy.InfraC1Combo cmbNumerKonta;
        private System.Windows.Forms.Label lblNumerKonta;
        private System.Windows.Forms.BindingSource bdsNumerKonta;
        private Infra.XInfra.DSXKontaBankowe dsKontaBankowe;
    }
}
