namespace Infra.NFK.SchematyDekretacji
{
    partial class FrmSchematyDekretacjiOkno2DM
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSchematyDekretacjiOkno2DM));
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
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
            C1.Win.C1List.Style style33 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style34 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style35 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style36 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style37 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style38 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style39 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style40 = new C1.Win.C1List.Style();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpDataWaznDo = new Infra.Formy.InfraDateEdit();
            this.lblDataDo = new System.Windows.Forms.Label();
            this.dtpDataWaznOd = new Infra.Formy.InfraDateEdit();
            this.txtTrescDekretu = new Infra.Formy.InfraTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lblDataOd = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtKlasyfikatoryPozDok = new System.Windows.Forms.TextBox();
            this.txtPozEwVat = new System.Windows.Forms.TextBox();
            this.txtStawkaVat = new System.Windows.Forms.TextBox();
            this.pskPozEwVat = new Infra.Formy.InfraC1Combo();
            this.bdsFKPozEwVat = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.SchematyDekretacji.DSSchematyDekretacji();
            this.pskKlasyfikatoryPozDok = new Infra.Formy.InfraC1Combo();
            this.bdsFKKlasyfikatoryPozDok = new System.Windows.Forms.BindingSource(this.components);
            this.lblKwotaOpN = new System.Windows.Forms.Label();
            this.cmbKwotaOpN = new Infra.Formy.InfraCombo();
            this.pskStawkaVAT = new Infra.Formy.InfraC1Combo();
            this.bdsXTabVat = new System.Windows.Forms.BindingSource(this.components);
            this.lblPozDekStr = new System.Windows.Forms.Label();
            this.lblPozDek = new System.Windows.Forms.Label();
            this.cmbPozDekStr = new Infra.Formy.InfraCombo();
            this.txtPozDek = new Infra.Formy.InfraTextBox();
            this.lblKwotaStala = new System.Windows.Forms.Label();
            this.txtKwotaStala = new Infra.Formy.ValidCharactersTextBox();
            this.cmbKwotaKod = new Infra.Formy.InfraCombo();
            this.bdsKwotaDoDekretacji = new System.Windows.Forms.BindingSource(this.components);
            this.lblPozEwVat = new System.Windows.Forms.Label();
            this.lblKlasyfikatoryPozDok = new System.Windows.Forms.Label();
            this.txtProcentKwoty = new Infra.Formy.InfraTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lblStawkaVAT = new System.Windows.Forms.Label();
            this.lblKwotaKod = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbKwotaAlg = new Infra.Formy.InfraCombo();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkKontoWN = new System.Windows.Forms.CheckBox();
            this.grbKontoWN = new System.Windows.Forms.GroupBox();
            this.txtTabKonwWN = new Infra.Formy.InfraC1Combo();
            this.bdsWN = new System.Windows.Forms.BindingSource(this.components);
            this.dsWN = new Infra.NFK.SchematyDekretacji.DSTabKonwStrona();
            this.txtKontoWN = new Infra.XInfra.KontrolkaKonto.KontrolkaKonto();
            this.cmbAlgorytmWN = new Infra.Formy.InfraCombo();
            this.cmbZnakWN = new Infra.Formy.InfraCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.lblKontoWN = new System.Windows.Forms.Label();
            this.lblTabKonwWN = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chkKontoMA = new System.Windows.Forms.CheckBox();
            this.grbKontoMA = new System.Windows.Forms.GroupBox();
            this.txtTabKonwMA = new Infra.Formy.InfraC1Combo();
            this.bdsMA = new System.Windows.Forms.BindingSource(this.components);
            this.dsMA = new Infra.NFK.SchematyDekretacji.DSTabKonwStrona();
            this.txtKontoMA = new Infra.XInfra.KontrolkaKonto.KontrolkaKonto();
            this.cmbAlgorytmMA = new Infra.Formy.InfraCombo();
            this.cmbZnakMA = new Infra.Formy.InfraCombo();
            this.label5 = new System.Windows.Forms.Label();
            this.lblKontoMA = new System.Windows.Forms.Label();
            this.lblTabKonwMA = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.grbDefinicjaWN = new System.Windows.Forms.GroupBox();
            this.dgDefinicjaWN = new Infra.Formy.InfraFlexGrid();
            this.bdsDefinicjaWN = new System.Windows.Forms.BindingSource(this.components);
            this.grbDefinicjaMA = new System.Windows.Forms.GroupBox();
            this.dgDefinicjaMA = new Infra.Formy.InfraFlexGrid();
            this.bdsDefinicjaMA = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.grbDUMA = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.chkDUMA = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.chkDUWN = new System.Windows.Forms.CheckBox();
            this.grbDUWN = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.bdsDUMA = new System.Windows.Forms.BindingSource(this.components);
            this.bdsDUWN = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataWaznDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataWaznOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTrescDekretu)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pskPozEwVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFKPozEwVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pskKlasyfikatoryPozDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFKKlasyfikatoryPozDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pskStawkaVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXTabVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPozDek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKwotaDoDekretacji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProcentKwoty)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.grbKontoWN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTabKonwWN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWN)).BeginInit();
            this.panel4.SuspendLayout();
            this.grbKontoMA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTabKonwMA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMA)).BeginInit();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.grbDefinicjaWN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefinicjaWN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDefinicjaWN)).BeginInit();
            this.grbDefinicjaMA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefinicjaMA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDefinicjaMA)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.grbDUMA.SuspendLayout();
            this.panel5.SuspendLayout();
            this.grbDUWN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDUMA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDUWN)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtpDataWaznDo);
            this.groupBox1.Controls.Add(this.lblDataDo);
            this.groupBox1.Controls.Add(this.dtpDataWaznOd);
            this.groupBox1.Controls.Add(this.txtTrescDekretu);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.lblDataOd);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(871, 63);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // dtpDataWaznDo
            // 
            this.dtpDataWaznDo._NazwaPola = "Okres ważności pozycji do";
            this.dtpDataWaznDo._Wymagane = true;
            // 
            // dtpDataWaznDo.Calendar
            // 
            this.dtpDataWaznDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpDataWaznDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpDataWaznDo.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataWaznDo.CustomFormat = "dd-MM-yyyy";
            this.dtpDataWaznDo.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpDataWaznDo.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.dtpDataWaznDo.EmptyAsNull = true;
            this.dtpDataWaznDo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dtpDataWaznDo.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpDataWaznDo.Location = new System.Drawing.Point(393, 36);
            this.dtpDataWaznDo.Name = "dtpDataWaznDo";
            this.dtpDataWaznDo.Size = new System.Drawing.Size(196, 20);
            this.dtpDataWaznDo.TabIndex = 5;
            this.dtpDataWaznDo.Tag = null;
            this.dtpDataWaznDo._CustomValidation += new Infra.Formy.ValidateControl(this.dtpDataWaznDo__CustomValidation);
            // 
            // lblDataDo
            // 
            this.lblDataDo.AutoSize = true;
            this.lblDataDo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDataDo.Location = new System.Drawing.Point(371, 39);
            this.lblDataDo.Name = "lblDataDo";
            this.lblDataDo.Size = new System.Drawing.Size(19, 13);
            this.lblDataDo.TabIndex = 4;
            this.lblDataDo.Text = "do";
            // 
            // dtpDataWaznOd
            // 
            this.dtpDataWaznOd._NazwaPola = "Okres ważności pozycji od";
            this.dtpDataWaznOd._Wymagane = true;
            // 
            // dtpDataWaznOd.Calendar
            // 
            this.dtpDataWaznOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.dtpDataWaznOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dtpDataWaznOd.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataWaznOd.CustomFormat = "dd-MM-yyyy";
            this.dtpDataWaznOd.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpDataWaznOd.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.dtpDataWaznOd.EmptyAsNull = true;
            this.dtpDataWaznOd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dtpDataWaznOd.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpDataWaznOd.Location = new System.Drawing.Point(158, 36);
            this.dtpDataWaznOd.Name = "dtpDataWaznOd";
            this.dtpDataWaznOd.Size = new System.Drawing.Size(196, 20);
            this.dtpDataWaznOd.TabIndex = 3;
            this.dtpDataWaznOd.Tag = null;
            // 
            // txtTrescDekretu
            // 
            this.txtTrescDekretu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtTrescDekretu._NazwaPola = "Treść dekretu";
            this.txtTrescDekretu._PoleWymagane = false;
            this.txtTrescDekretu._PowiekszajPierwszaLitere = false;
            this.txtTrescDekretu.EditMask = null;
            // 
            // txtTrescDekretu.Calendar
            // 
            this.txtTrescDekretu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtTrescDekretu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtTrescDekretu.ErrorInfo.ShowErrorMessage = false;
            this.txtTrescDekretu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtTrescDekretu.Location = new System.Drawing.Point(158, 13);
            this.txtTrescDekretu.MaxLength = 40;
            this.txtTrescDekretu.Name = "txtTrescDekretu";
            this.txtTrescDekretu.NullText = null;
            this.txtTrescDekretu.ReadOnly = true;
            this.txtTrescDekretu.Size = new System.Drawing.Size(431, 20);
            this.txtTrescDekretu.TabIndex = 1;
            this.txtTrescDekretu.Tag = null;
            this.txtTrescDekretu.Value = "";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label10.Location = new System.Drawing.Point(2, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Treść dekretu";
            // 
            // lblDataOd
            // 
            this.lblDataOd.AutoSize = true;
            this.lblDataOd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDataOd.Location = new System.Drawing.Point(2, 39);
            this.lblDataOd.Name = "lblDataOd";
            this.lblDataOd.Size = new System.Drawing.Size(132, 13);
            this.lblDataOd.TabIndex = 2;
            this.lblDataOd.Text = "Okres ważności pozycji od";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtKlasyfikatoryPozDok);
            this.groupBox2.Controls.Add(this.txtPozEwVat);
            this.groupBox2.Controls.Add(this.txtStawkaVat);
            this.groupBox2.Controls.Add(this.pskPozEwVat);
            this.groupBox2.Controls.Add(this.pskKlasyfikatoryPozDok);
            this.groupBox2.Controls.Add(this.lblKwotaOpN);
            this.groupBox2.Controls.Add(this.cmbKwotaOpN);
            this.groupBox2.Controls.Add(this.pskStawkaVAT);
            this.groupBox2.Controls.Add(this.lblPozDekStr);
            this.groupBox2.Controls.Add(this.lblPozDek);
            this.groupBox2.Controls.Add(this.cmbPozDekStr);
            this.groupBox2.Controls.Add(this.txtPozDek);
            this.groupBox2.Controls.Add(this.lblKwotaStala);
            this.groupBox2.Controls.Add(this.txtKwotaStala);
            this.groupBox2.Controls.Add(this.cmbKwotaKod);
            this.groupBox2.Controls.Add(this.lblPozEwVat);
            this.groupBox2.Controls.Add(this.lblKlasyfikatoryPozDok);
            this.groupBox2.Controls.Add(this.txtProcentKwoty);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.lblStawkaVAT);
            this.groupBox2.Controls.Add(this.lblKwotaKod);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.cmbKwotaAlg);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 63);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(871, 239);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Kwota dekretacji";
            // 
            // txtKlasyfikatoryPozDok
            // 
            this.txtKlasyfikatoryPozDok.Location = new System.Drawing.Point(605, 206);
            this.txtKlasyfikatoryPozDok.Name = "txtKlasyfikatoryPozDok";
            this.txtKlasyfikatoryPozDok.ReadOnly = true;
            this.txtKlasyfikatoryPozDok.Size = new System.Drawing.Size(268, 20);
            this.txtKlasyfikatoryPozDok.TabIndex = 22;
            this.txtKlasyfikatoryPozDok.TabStop = false;
            // 
            // txtPozEwVat
            // 
            this.txtPozEwVat.Location = new System.Drawing.Point(605, 134);
            this.txtPozEwVat.Name = "txtPozEwVat";
            this.txtPozEwVat.ReadOnly = true;
            this.txtPozEwVat.Size = new System.Drawing.Size(268, 20);
            this.txtPozEwVat.TabIndex = 15;
            this.txtPozEwVat.TabStop = false;
            // 
            // txtStawkaVat
            // 
            this.txtStawkaVat.Location = new System.Drawing.Point(605, 111);
            this.txtStawkaVat.Name = "txtStawkaVat";
            this.txtStawkaVat.ReadOnly = true;
            this.txtStawkaVat.Size = new System.Drawing.Size(268, 20);
            this.txtStawkaVat.TabIndex = 12;
            this.txtStawkaVat.TabStop = false;
            // 
            // pskPozEwVat
            // 
            this.pskPozEwVat._NazwaPola = "Pozycja ewidencji VAT";
            this.pskPozEwVat._PierwszaWartosc = -1;
            this.pskPozEwVat._Wymagane = true;
            this.pskPozEwVat.AddItemSeparator = ';';
            this.pskPozEwVat.AutoCompletion = true;
            this.pskPozEwVat.AutoDropDown = true;
            this.pskPozEwVat.BtnSzukajVisible = true;
            this.pskPozEwVat.Caption = "";
            this.pskPozEwVat.CaptionHeight = 17;
            this.pskPozEwVat.CaptionStyle = style1;
            this.pskPozEwVat.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskPozEwVat.ColumnCaptionHeight = 17;
            this.pskPozEwVat.ColumnFooterHeight = 17;
            this.pskPozEwVat.ColumnWidth = 100;
            this.pskPozEwVat.ContentHeight = 15;
            this.pskPozEwVat.DataSource = this.bdsFKPozEwVat;
            this.pskPozEwVat.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.pskPozEwVat.DisplayMember = "PozEwVatSkrot";
            this.pskPozEwVat.DropDownWidth = 430;
            this.pskPozEwVat.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskPozEwVat.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.pskPozEwVat.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.pskPozEwVat.EditorHeight = 15;
            this.pskPozEwVat.EvenRowStyle = style2;
            this.pskPozEwVat.ExtendRightColumn = true;
            this.pskPozEwVat.FooterStyle = style3;
            this.pskPozEwVat.HeadingStyle = style4;
            this.pskPozEwVat.HighLightRowStyle = style5;
            this.pskPozEwVat.Images.Add(((System.Drawing.Image)(resources.GetObject("pskPozEwVat.Images"))));
            this.pskPozEwVat.ItemHeight = 15;
            this.pskPozEwVat.KolumnaOpisu = "NzPozEwVat1";
            this.pskPozEwVat.KontrolkaOpisu = this.txtPozEwVat;
            this.pskPozEwVat.LimitToList = true;
            this.pskPozEwVat.Location = new System.Drawing.Point(158, 134);
            this.pskPozEwVat.MatchEntryTimeout = ((long)(2000));
            this.pskPozEwVat.MaxDropDownItems = ((short)(5));
            this.pskPozEwVat.MaxLength = 32767;
            this.pskPozEwVat.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.pskPozEwVat.Name = "pskPozEwVat";
            this.pskPozEwVat.NullText = null;
            this.pskPozEwVat.OddRowStyle = style6;
            this.pskPozEwVat.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.pskPozEwVat.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.pskPozEwVat.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.pskPozEwVat.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.pskPozEwVat.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.pskPozEwVat.SelectedStyle = style7;
            this.pskPozEwVat.Size = new System.Drawing.Size(431, 21);
            this.pskPozEwVat.Style = style8;
            this.pskPozEwVat.SuperBack = true;
            this.pskPozEwVat.TabIndex = 14;
            this.pskPozEwVat.ValueMember = "PozEwVat";
            this.pskPozEwVat.BtnSzukajClick += new System.EventHandler(this.pskPozEwVat_BtnSzukajClick);
            this.pskPozEwVat.TextChanged += new System.EventHandler(this.pskPozEwVat_TextChanged);
            this.pskPozEwVat.PropBag = resources.GetString("pskPozEwVat.PropBag");
            // 
            // bdsFKPozEwVat
            // 
            this.bdsFKPozEwVat.DataMember = "FKPozEwidencjiVat";
            this.bdsFKPozEwVat.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSSchematyDekretacji";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pskKlasyfikatoryPozDok
            // 
            this.pskKlasyfikatoryPozDok._NazwaPola = "Klasyfikacja pozycji dokumentu";
            this.pskKlasyfikatoryPozDok._PierwszaWartosc = -1;
            this.pskKlasyfikatoryPozDok._Wymagane = false;
            this.pskKlasyfikatoryPozDok.AddItemSeparator = ';';
            this.pskKlasyfikatoryPozDok.AutoCompletion = true;
            this.pskKlasyfikatoryPozDok.AutoDropDown = true;
            this.pskKlasyfikatoryPozDok.BtnSzukajVisible = true;
            this.pskKlasyfikatoryPozDok.Caption = "";
            this.pskKlasyfikatoryPozDok.CaptionHeight = 17;
            this.pskKlasyfikatoryPozDok.CaptionStyle = style9;
            this.pskKlasyfikatoryPozDok.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskKlasyfikatoryPozDok.ColumnCaptionHeight = 17;
            this.pskKlasyfikatoryPozDok.ColumnFooterHeight = 17;
            this.pskKlasyfikatoryPozDok.ContentHeight = 15;
            this.pskKlasyfikatoryPozDok.DataSource = this.bdsFKKlasyfikatoryPozDok;
            this.pskKlasyfikatoryPozDok.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.pskKlasyfikatoryPozDok.DisplayMember = "SyKlasyfPoz";
            this.pskKlasyfikatoryPozDok.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskKlasyfikatoryPozDok.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.pskKlasyfikatoryPozDok.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.pskKlasyfikatoryPozDok.EditorHeight = 15;
            this.pskKlasyfikatoryPozDok.Enabled = false;
            this.pskKlasyfikatoryPozDok.EvenRowStyle = style10;
            this.pskKlasyfikatoryPozDok.FooterStyle = style11;
            this.pskKlasyfikatoryPozDok.HeadingStyle = style12;
            this.pskKlasyfikatoryPozDok.HighLightRowStyle = style13;
            this.pskKlasyfikatoryPozDok.Images.Add(((System.Drawing.Image)(resources.GetObject("pskKlasyfikatoryPozDok.Images"))));
            this.pskKlasyfikatoryPozDok.ItemHeight = 15;
            this.pskKlasyfikatoryPozDok.KolumnaOpisu = "NaPozDok";
            this.pskKlasyfikatoryPozDok.KontrolkaOpisu = this.txtKlasyfikatoryPozDok;
            this.pskKlasyfikatoryPozDok.LimitToList = true;
            this.pskKlasyfikatoryPozDok.Location = new System.Drawing.Point(158, 206);
            this.pskKlasyfikatoryPozDok.MatchEntryTimeout = ((long)(2000));
            this.pskKlasyfikatoryPozDok.MaxDropDownItems = ((short)(5));
            this.pskKlasyfikatoryPozDok.MaxLength = 32767;
            this.pskKlasyfikatoryPozDok.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.pskKlasyfikatoryPozDok.Name = "pskKlasyfikatoryPozDok";
            this.pskKlasyfikatoryPozDok.NullText = null;
            this.pskKlasyfikatoryPozDok.OddRowStyle = style14;
            this.pskKlasyfikatoryPozDok.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.pskKlasyfikatoryPozDok.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.pskKlasyfikatoryPozDok.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.pskKlasyfikatoryPozDok.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.pskKlasyfikatoryPozDok.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.pskKlasyfikatoryPozDok.SelectedStyle = style15;
            this.pskKlasyfikatoryPozDok.Size = new System.Drawing.Size(431, 21);
            this.pskKlasyfikatoryPozDok.Style = style16;
            this.pskKlasyfikatoryPozDok.TabIndex = 21;
            this.pskKlasyfikatoryPozDok.ValueMember = "SyKlasyfPoz";
            this.pskKlasyfikatoryPozDok.BtnSzukajClick += new System.EventHandler(this.pskKlasyfikatoryPozDok_OnSzukajClick);
            this.pskKlasyfikatoryPozDok.PropBag = resources.GetString("pskKlasyfikatoryPozDok.PropBag");
            // 
            // bdsFKKlasyfikatoryPozDok
            // 
            this.bdsFKKlasyfikatoryPozDok.DataMember = "FKKlasyfikatoryPozDok";
            this.bdsFKKlasyfikatoryPozDok.DataSource = this.ds;
            // 
            // lblKwotaOpN
            // 
            this.lblKwotaOpN.AutoSize = true;
            this.lblKwotaOpN.Enabled = false;
            this.lblKwotaOpN.Location = new System.Drawing.Point(2, 162);
            this.lblKwotaOpN.Name = "lblKwotaOpN";
            this.lblKwotaOpN.Size = new System.Drawing.Size(97, 13);
            this.lblKwotaOpN.TabIndex = 16;
            this.lblKwotaOpN.Text = "Księgowana kwota";
            // 
            // cmbKwotaOpN
            // 
            this.cmbKwotaOpN._NazwaPola = "Księgowana kwota";
            this.cmbKwotaOpN._PierwszaWartosc = -1;
            this.cmbKwotaOpN._Wymagane = false;
            this.cmbKwotaOpN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKwotaOpN.Enabled = false;
            this.cmbKwotaOpN.FormattingEnabled = true;
            this.cmbKwotaOpN.Location = new System.Drawing.Point(158, 159);
            this.cmbKwotaOpN.Name = "cmbKwotaOpN";
            this.cmbKwotaOpN.NullText = null;
            this.cmbKwotaOpN.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbKwotaOpN.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKwotaOpN.Size = new System.Drawing.Size(431, 21);
            this.cmbKwotaOpN.TabIndex = 17;
            // 
            // pskStawkaVAT
            // 
            this.pskStawkaVAT._NazwaPola = "Stawka VAT";
            this.pskStawkaVAT._PierwszaWartosc = -1;
            this.pskStawkaVAT._Wymagane = true;
            this.pskStawkaVAT.AddItemSeparator = ';';
            this.pskStawkaVAT.BtnSzukajVisible = true;
            this.pskStawkaVAT.Caption = "";
            this.pskStawkaVAT.CaptionHeight = 17;
            this.pskStawkaVAT.CaptionStyle = style17;
            this.pskStawkaVAT.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskStawkaVAT.ColumnCaptionHeight = 17;
            this.pskStawkaVAT.ColumnFooterHeight = 17;
            this.pskStawkaVAT.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.pskStawkaVAT.ContentHeight = 15;
            this.pskStawkaVAT.DataSource = this.bdsXTabVat;
            this.pskStawkaVAT.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.pskStawkaVAT.DisplayMember = "PozVat";
            this.pskStawkaVAT.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskStawkaVAT.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.pskStawkaVAT.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.pskStawkaVAT.EditorHeight = 15;
            this.pskStawkaVAT.Enabled = false;
            this.pskStawkaVAT.EvenRowStyle = style18;
            this.pskStawkaVAT.FooterStyle = style19;
            this.pskStawkaVAT.HeadingStyle = style20;
            this.pskStawkaVAT.HighLightRowStyle = style21;
            this.pskStawkaVAT.Images.Add(((System.Drawing.Image)(resources.GetObject("pskStawkaVAT.Images"))));
            this.pskStawkaVAT.ItemHeight = 15;
            this.pskStawkaVAT.KolumnaOpisu = "NzPozVat";
            this.pskStawkaVAT.KontrolkaOpisu = this.txtStawkaVat;
            this.pskStawkaVAT.Location = new System.Drawing.Point(158, 110);
            this.pskStawkaVAT.MatchEntryTimeout = ((long)(2000));
            this.pskStawkaVAT.MaxDropDownItems = ((short)(5));
            this.pskStawkaVAT.MaxLength = 32767;
            this.pskStawkaVAT.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.pskStawkaVAT.Name = "pskStawkaVAT";
            this.pskStawkaVAT.NullText = null;
            this.pskStawkaVAT.OddRowStyle = style22;
            this.pskStawkaVAT.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.pskStawkaVAT.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.pskStawkaVAT.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.pskStawkaVAT.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.pskStawkaVAT.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.pskStawkaVAT.SelectedStyle = style23;
            this.pskStawkaVAT.Size = new System.Drawing.Size(431, 21);
            this.pskStawkaVAT.Style = style24;
            this.pskStawkaVAT.TabIndex = 11;
            this.pskStawkaVAT.ValueMember = "PozVat";
            this.pskStawkaVAT.BtnSzukajClick += new System.EventHandler(this.pskStawkaVAT_OnSzukajClick);
            this.pskStawkaVAT.PropBag = resources.GetString("pskStawkaVAT.PropBag");
            // 
            // bdsXTabVat
            // 
            this.bdsXTabVat.DataMember = "XTabVat";
            this.bdsXTabVat.DataSource = this.ds;
            // 
            // lblPozDekStr
            // 
            this.lblPozDekStr.AutoSize = true;
            this.lblPozDekStr.Enabled = false;
            this.lblPozDekStr.Location = new System.Drawing.Point(375, 91);
            this.lblPozDekStr.Name = "lblPozDekStr";
            this.lblPozDekStr.Size = new System.Drawing.Size(51, 13);
            this.lblPozDekStr.TabIndex = 8;
            this.lblPozDekStr.Text = "Ze strony";
            // 
            // lblPozDek
            // 
            this.lblPozDek.AutoSize = true;
            this.lblPozDek.Enabled = false;
            this.lblPozDek.Location = new System.Drawing.Point(2, 90);
            this.lblPozDek.Name = "lblPozDek";
            this.lblPozDek.Size = new System.Drawing.Size(146, 13);
            this.lblPozDek.TabIndex = 6;
            this.lblPozDek.Text = "Kwota pobrana z innego dek.";
            // 
            // cmbPozDekStr
            // 
            this.cmbPozDekStr._NazwaPola = "Ze strony";
            this.cmbPozDekStr._PierwszaWartosc = -1;
            this.cmbPozDekStr._Wymagane = false;
            this.cmbPozDekStr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPozDekStr.Enabled = false;
            this.cmbPozDekStr.FormattingEnabled = true;
            this.cmbPozDekStr.Items.AddRange(new object[] {
            "WN",
            "MA"});
            this.cmbPozDekStr.Location = new System.Drawing.Point(432, 87);
            this.cmbPozDekStr.Name = "cmbPozDekStr";
            this.cmbPozDekStr.NullText = null;
            this.cmbPozDekStr.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbPozDekStr.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbPozDekStr.Size = new System.Drawing.Size(157, 21);
            this.cmbPozDekStr.TabIndex = 9;
            this.cmbPozDekStr.TextChanged += new System.EventHandler(this.cmbPozDekStr_TextChanged);
            // 
            // txtPozDek
            // 
            this.txtPozDek._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtPozDek._NazwaPola = "Kwota pobrana z innego dek.";
            this.txtPozDek._PoleWymagane = false;
            this.txtPozDek._PowiekszajPierwszaLitere = false;
            this.txtPozDek.EditMask = "990\\/99990";
            // 
            // txtPozDek.Calendar
            // 
            this.txtPozDek.Enabled = false;
            this.txtPozDek.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtPozDek.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtPozDek.ErrorInfo.ShowErrorMessage = false;
            this.txtPozDek.Location = new System.Drawing.Point(158, 87);
            this.txtPozDek.Name = "txtPozDek";
            this.txtPozDek.NullText = "___/_____";
            this.txtPozDek.Size = new System.Drawing.Size(196, 20);
            this.txtPozDek.TabIndex = 7;
            this.txtPozDek.Tag = null;
            this.txtPozDek.Text = "___/_____";
            this.txtPozDek.Value = "___/_____";
            this.txtPozDek._CustomValidation += new Infra.Formy.ValidateControl(this.txtPozDek__CustomValidation);
            this.txtPozDek.Leave += new System.EventHandler(this.txtPozDek_Leave);
            // 
            // lblKwotaStala
            // 
            this.lblKwotaStala.AutoSize = true;
            this.lblKwotaStala.Enabled = false;
            this.lblKwotaStala.Location = new System.Drawing.Point(2, 67);
            this.lblKwotaStala.Name = "lblKwotaStala";
            this.lblKwotaStala.Size = new System.Drawing.Size(64, 13);
            this.lblKwotaStala.TabIndex = 4;
            this.lblKwotaStala.Text = "Kwota stała";
            // 
            // txtKwotaStala
            // 
            this.txtKwotaStala._NazwaPola = "Kwota stała";
            this.txtKwotaStala.Enabled = false;
            this.txtKwotaStala.FieldReference = "";
            this.txtKwotaStala.Location = new System.Drawing.Point(158, 64);
            this.txtKwotaStala.MaxLength = 12;
            this.txtKwotaStala.Name = "txtKwotaStala";
            this.txtKwotaStala.Size = new System.Drawing.Size(196, 20);
            this.txtKwotaStala.TabIndex = 5;
            this.txtKwotaStala.ValidText = "1234567890,";
            this.txtKwotaStala._CustomValidation += new Infra.Formy.ValidateControl(this.txtKwotaStala__CustomValidation);
            // 
            // cmbKwotaKod
            // 
            this.cmbKwotaKod._NazwaPola = "Kwota z dokumentu";
            this.cmbKwotaKod._PierwszaWartosc = -1;
            this.cmbKwotaKod._Wymagane = false;
            this.cmbKwotaKod.BtnSzukajVisible = true;
            this.cmbKwotaKod.DataSource = this.bdsKwotaDoDekretacji;
            this.cmbKwotaKod.DisplayMember = "NzKwoty";
            this.cmbKwotaKod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKwotaKod.Enabled = false;
            this.cmbKwotaKod.FormattingEnabled = true;
            this.cmbKwotaKod.Location = new System.Drawing.Point(158, 40);
            this.cmbKwotaKod.Name = "cmbKwotaKod";
            this.cmbKwotaKod.NullText = null;
            this.cmbKwotaKod.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbKwotaKod.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKwotaKod.Size = new System.Drawing.Size(431, 21);
            this.cmbKwotaKod.TabIndex = 3;
            this.cmbKwotaKod.ValueMember = "KwotaKod";
            this.cmbKwotaKod.BtnSzukajClick += new System.EventHandler(this.cmbKwotaKod_BtnSzukajClick);
            this.cmbKwotaKod.SelectedIndexChanged += new System.EventHandler(this.cmbKwotaKod_SelectedIndexChanged);
            // 
            // bdsKwotaDoDekretacji
            // 
            this.bdsKwotaDoDekretacji.DataMember = "FKKwotyDoDekretacji";
            this.bdsKwotaDoDekretacji.DataSource = this.ds;
            // 
            // lblPozEwVat
            // 
            this.lblPozEwVat.AutoSize = true;
            this.lblPozEwVat.Location = new System.Drawing.Point(2, 137);
            this.lblPozEwVat.Name = "lblPozEwVat";
            this.lblPozEwVat.Size = new System.Drawing.Size(115, 13);
            this.lblPozEwVat.TabIndex = 13;
            this.lblPozEwVat.Text = "Pozycja ewidencji VAT";
            // 
            // lblKlasyfikatoryPozDok
            // 
            this.lblKlasyfikatoryPozDok.AutoSize = true;
            this.lblKlasyfikatoryPozDok.Location = new System.Drawing.Point(2, 209);
            this.lblKlasyfikatoryPozDok.Name = "lblKlasyfikatoryPozDok";
            this.lblKlasyfikatoryPozDok.Size = new System.Drawing.Size(122, 13);
            this.lblKlasyfikatoryPozDok.TabIndex = 20;
            this.lblKlasyfikatoryPozDok.Text = "Klasyfikacja pozycji dok.";
            // 
            // txtProcentKwoty
            // 
            this.txtProcentKwoty._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtProcentKwoty._NazwaPola = "% kwoty do rozksięgowania";
            this.txtProcentKwoty._PoleWymagane = true;
            this.txtProcentKwoty._PowiekszajPierwszaLitere = false;
            this.txtProcentKwoty.CustomFormat = "f4";
            this.txtProcentKwoty.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.txtProcentKwoty.EditMask = null;
            // 
            // txtProcentKwoty.Calendar
            // 
            this.txtProcentKwoty.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtProcentKwoty.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtProcentKwoty.ErrorInfo.ShowErrorMessage = false;
            this.txtProcentKwoty.Location = new System.Drawing.Point(158, 183);
            this.txtProcentKwoty.MaxLength = 8;
            this.txtProcentKwoty.Name = "txtProcentKwoty";
            this.txtProcentKwoty.NullText = "100,0000";
            this.txtProcentKwoty.Size = new System.Drawing.Size(196, 20);
            this.txtProcentKwoty.TabIndex = 19;
            this.txtProcentKwoty.Tag = null;
            this.txtProcentKwoty.Text = "100,0000";
            this.txtProcentKwoty.Value = "100,0000";
            this.txtProcentKwoty._CustomValidation += new Infra.Formy.ValidateControl(this.txtProcentKwoty__CustomValidation);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(2, 186);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(137, 13);
            this.label15.TabIndex = 18;
            this.label15.Text = "% kwoty do rozksięgowania";
            // 
            // lblStawkaVAT
            // 
            this.lblStawkaVAT.AutoSize = true;
            this.lblStawkaVAT.Location = new System.Drawing.Point(2, 114);
            this.lblStawkaVAT.Name = "lblStawkaVAT";
            this.lblStawkaVAT.Size = new System.Drawing.Size(67, 13);
            this.lblStawkaVAT.TabIndex = 10;
            this.lblStawkaVAT.Text = "Stawka VAT";
            // 
            // lblKwotaKod
            // 
            this.lblKwotaKod.AutoSize = true;
            this.lblKwotaKod.Enabled = false;
            this.lblKwotaKod.Location = new System.Drawing.Point(2, 43);
            this.lblKwotaKod.Name = "lblKwotaKod";
            this.lblKwotaKod.Size = new System.Drawing.Size(101, 13);
            this.lblKwotaKod.TabIndex = 2;
            this.lblKwotaKod.Text = "Kwota z dokumentu";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(2, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(129, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Algorytm wyliczania kwoty";
            // 
            // cmbKwotaAlg
            // 
            this.cmbKwotaAlg._NazwaPola = "Algorytm wyliczania kwoty";
            this.cmbKwotaAlg._PierwszaWartosc = -1;
            this.cmbKwotaAlg._Wymagane = true;
            this.cmbKwotaAlg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKwotaAlg.FormattingEnabled = true;
            this.cmbKwotaAlg.Location = new System.Drawing.Point(158, 16);
            this.cmbKwotaAlg.Name = "cmbKwotaAlg";
            this.cmbKwotaAlg.NullText = null;
            this.cmbKwotaAlg.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbKwotaAlg.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKwotaAlg.Size = new System.Drawing.Size(431, 21);
            this.cmbKwotaAlg.TabIndex = 1;
            this.cmbKwotaAlg.SelectedIndexChanged += new System.EventHandler(this.cmbKwotaAlg_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 302);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(871, 119);
            this.panel1.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(871, 119);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chkKontoWN);
            this.panel3.Controls.Add(this.grbKontoWN);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(429, 113);
            this.panel3.TabIndex = 2;
            // 
            // chkKontoWN
            // 
            this.chkKontoWN.AutoSize = true;
            this.chkKontoWN.Location = new System.Drawing.Point(2, 0);
            this.chkKontoWN.Name = "chkKontoWN";
            this.chkKontoWN.Size = new System.Drawing.Size(67, 17);
            this.chkKontoWN.TabIndex = 0;
            this.chkKontoWN.Text = "Aktywne";
            this.chkKontoWN.UseVisualStyleBackColor = true;
            this.chkKontoWN.CheckedChanged += new System.EventHandler(this.chkKontoWN_CheckedChanged);
            // 
            // grbKontoWN
            // 
            this.grbKontoWN.Controls.Add(this.txtTabKonwWN);
            this.grbKontoWN.Controls.Add(this.txtKontoWN);
            this.grbKontoWN.Controls.Add(this.cmbAlgorytmWN);
            this.grbKontoWN.Controls.Add(this.cmbZnakWN);
            this.grbKontoWN.Controls.Add(this.label4);
            this.grbKontoWN.Controls.Add(this.lblKontoWN);
            this.grbKontoWN.Controls.Add(this.lblTabKonwWN);
            this.grbKontoWN.Controls.Add(this.label1);
            this.grbKontoWN.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grbKontoWN.Enabled = false;
            this.grbKontoWN.Location = new System.Drawing.Point(0, 16);
            this.grbKontoWN.Name = "grbKontoWN";
            this.grbKontoWN.Size = new System.Drawing.Size(429, 97);
            this.grbKontoWN.TabIndex = 1;
            this.grbKontoWN.TabStop = false;
            this.grbKontoWN.Text = "Konto WN";
            // 
            // txtTabKonwWN
            // 
            this.txtTabKonwWN._NazwaPola = "Konto WN - Tablica konwersji";
            this.txtTabKonwWN._PierwszaWartosc = -1;
            this.txtTabKonwWN._Wymagane = true;
            this.txtTabKonwWN.AddItemSeparator = ';';
            this.txtTabKonwWN.BtnSzukajVisible = true;
            this.txtTabKonwWN.Caption = "";
            this.txtTabKonwWN.CaptionHeight = 17;
            this.txtTabKonwWN.CaptionStyle = style25;
            this.txtTabKonwWN.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtTabKonwWN.ColumnCaptionHeight = 17;
            this.txtTabKonwWN.ColumnFooterHeight = 17;
            this.txtTabKonwWN.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.txtTabKonwWN.ContentHeight = 15;
            this.txtTabKonwWN.DataSource = this.bdsWN;
            this.txtTabKonwWN.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtTabKonwWN.DisplayMember = "SyTabKonw";
            this.txtTabKonwWN.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtTabKonwWN.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtTabKonwWN.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtTabKonwWN.EditorHeight = 15;
            this.txtTabKonwWN.Enabled = false;
            this.txtTabKonwWN.EvenRowStyle = style26;
            this.txtTabKonwWN.FooterStyle = style27;
            this.txtTabKonwWN.HeadingStyle = style28;
            this.txtTabKonwWN.HighLightRowStyle = style29;
            this.txtTabKonwWN.Images.Add(((System.Drawing.Image)(resources.GetObject("txtTabKonwWN.Images"))));
            this.txtTabKonwWN.ItemHeight = 15;
            this.txtTabKonwWN.KolumnaOpisu = null;
            this.txtTabKonwWN.KontrolkaOpisu = null;
            this.txtTabKonwWN.Location = new System.Drawing.Point(118, 73);
            this.txtTabKonwWN.MatchEntryTimeout = ((long)(2000));
            this.txtTabKonwWN.MaxDropDownItems = ((short)(5));
            this.txtTabKonwWN.MaxLength = 32767;
            this.txtTabKonwWN.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txtTabKonwWN.Name = "txtTabKonwWN";
            this.txtTabKonwWN.NullText = null;
            this.txtTabKonwWN.OddRowStyle = style30;
            this.txtTabKonwWN.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.txtTabKonwWN.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.txtTabKonwWN.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txtTabKonwWN.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.txtTabKonwWN.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.txtTabKonwWN.SelectedStyle = style31;
            this.txtTabKonwWN.Size = new System.Drawing.Size(295, 21);
            this.txtTabKonwWN.Style = style32;
            this.txtTabKonwWN.TabIndex = 7;
            this.txtTabKonwWN.ValueMember = "SyTabKonw";
            this.txtTabKonwWN.BtnSzukajClick += new System.EventHandler(this.txtTabKonwWN_Enter);
            this.txtTabKonwWN.TextChanged += new System.EventHandler(this.txtTabKonwWN_TextChanged);
            this.txtTabKonwWN.PropBag = resources.GetString("txtTabKonwWN.PropBag");
            // 
            // bdsWN
            // 
            this.bdsWN.DataMember = "XTabKonwWyk";
            this.bdsWN.DataSource = this.dsWN;
            // 
            // dsWN
            // 
            this.dsWN.DataSetName = "DSTabKonwStrona";
            this.dsWN.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // txtKontoWN
            // 
            this.txtKontoWN.AnalitykaKoncowa = "";
            this.txtKontoWN.AnalitykaKoncowaSymbol = null;
            this.txtKontoWN.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtKontoWN.Enabled = false;
            this.txtKontoWN.Konto = "";
            this.txtKontoWN.KontrolkaAnalitykaKoncowa = null;
            this.txtKontoWN.KontrolkaSyntetyka = null;
            this.txtKontoWN.Ksiegowalny = false;
            this.txtKontoWN.Location = new System.Drawing.Point(118, 53);
            this.txtKontoWN.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtKontoWN.Name = "txtKontoWN";
            this.txtKontoWN.NazwaPola = "Konto WN - Konto";
            this.txtKontoWN.OstatniBladBrakujacaAnalitykaIndex = null;
            this.txtKontoWN.OstatniBladBrakujacaAnalitykaSyAnal = null;
            this.txtKontoWN.OstatniBladBrakujacaAnalitykaSySlow = null;
            this.txtKontoWN.Size = new System.Drawing.Size(295, 20);
            this.txtKontoWN.Status = "";
            this.txtKontoWN.Syntetyka = "";
            this.txtKontoWN.SyntetykaSymbol = null;
            this.txtKontoWN.TabIndex = 5;
            this.txtKontoWN.TablicaKonwersji = "";
            this.txtKontoWN.Uprawnienia = null;
            this.txtKontoWN.Wymagane = false;
            this.txtKontoWN.WyswietlajNazwe = false;
            this.txtKontoWN.ZdarzenieTextChanged = false;
            this.txtKontoWN._CustomValidation += new Infra.Formy.ValidateControl(this.kontrolkaKonto1__CustomValidation);
            // 
            // cmbAlgorytmWN
            // 
            this.cmbAlgorytmWN._NazwaPola = "Konto WN - Algorytm definicji konta";
            this.cmbAlgorytmWN._PierwszaWartosc = -1;
            this.cmbAlgorytmWN._Wymagane = true;
            this.cmbAlgorytmWN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlgorytmWN.FormattingEnabled = true;
            this.cmbAlgorytmWN.Location = new System.Drawing.Point(118, 32);
            this.cmbAlgorytmWN.Name = "cmbAlgorytmWN";
            this.cmbAlgorytmWN.NullText = null;
            this.cmbAlgorytmWN.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbAlgorytmWN.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbAlgorytmWN.Size = new System.Drawing.Size(295, 21);
            this.cmbAlgorytmWN.TabIndex = 3;
            this.cmbAlgorytmWN.SelectedIndexChanged += new System.EventHandler(this.cmbAlgorytmWN_SelectedIndexChanged);
            // 
            // cmbZnakWN
            // 
            this.cmbZnakWN._NazwaPola = "Konto WN - Znak";
            this.cmbZnakWN._PierwszaWartosc = 0;
            this.cmbZnakWN._Wymagane = true;
            this.cmbZnakWN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZnakWN.FormattingEnabled = true;
            this.cmbZnakWN.Items.AddRange(new object[] {
            "+",
            "-"});
            this.cmbZnakWN.Location = new System.Drawing.Point(118, 11);
            this.cmbZnakWN.Name = "cmbZnakWN";
            this.cmbZnakWN.NullText = null;
            this.cmbZnakWN.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbZnakWN.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbZnakWN.Size = new System.Drawing.Size(295, 21);
            this.cmbZnakWN.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Algorytm def. konta";
            // 
            // lblKontoWN
            // 
            this.lblKontoWN.AutoSize = true;
            this.lblKontoWN.Enabled = false;
            this.lblKontoWN.Location = new System.Drawing.Point(6, 56);
            this.lblKontoWN.Name = "lblKontoWN";
            this.lblKontoWN.Size = new System.Drawing.Size(35, 13);
            this.lblKontoWN.TabIndex = 4;
            this.lblKontoWN.Text = "Konto";
            // 
            // lblTabKonwWN
            // 
            this.lblTabKonwWN.AutoSize = true;
            this.lblTabKonwWN.Enabled = false;
            this.lblTabKonwWN.Location = new System.Drawing.Point(6, 76);
            this.lblTabKonwWN.Name = "lblTabKonwWN";
            this.lblTabKonwWN.Size = new System.Drawing.Size(89, 13);
            this.lblTabKonwWN.TabIndex = 6;
            this.lblTabKonwWN.Text = "Tablica konwersji";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Znak";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.chkKontoMA);
            this.panel4.Controls.Add(this.grbKontoMA);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(438, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(430, 113);
            this.panel4.TabIndex = 3;
            // 
            // chkKontoMA
            // 
            this.chkKontoMA.AutoSize = true;
            this.chkKontoMA.Location = new System.Drawing.Point(0, 0);
            this.chkKontoMA.Name = "chkKontoMA";
            this.chkKontoMA.Size = new System.Drawing.Size(67, 17);
            this.chkKontoMA.TabIndex = 0;
            this.chkKontoMA.Text = "Aktywne";
            this.chkKontoMA.UseVisualStyleBackColor = true;
            this.chkKontoMA.CheckedChanged += new System.EventHandler(this.chkKontoMA_CheckedChanged);
            // 
            // grbKontoMA
            // 
            this.grbKontoMA.Controls.Add(this.txtTabKonwMA);
            this.grbKontoMA.Controls.Add(this.txtKontoMA);
            this.grbKontoMA.Controls.Add(this.cmbAlgorytmMA);
            this.grbKontoMA.Controls.Add(this.cmbZnakMA);
            this.grbKontoMA.Controls.Add(this.label5);
            this.grbKontoMA.Controls.Add(this.lblKontoMA);
            this.grbKontoMA.Controls.Add(this.lblTabKonwMA);
            this.grbKontoMA.Controls.Add(this.label8);
            this.grbKontoMA.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grbKontoMA.Enabled = false;
            this.grbKontoMA.Location = new System.Drawing.Point(0, 16);
            this.grbKontoMA.Name = "grbKontoMA";
            this.grbKontoMA.Size = new System.Drawing.Size(430, 97);
            this.grbKontoMA.TabIndex = 1;
            this.grbKontoMA.TabStop = false;
            this.grbKontoMA.Text = "Konto MA";
            // 
            // txtTabKonwMA
            // 
            this.txtTabKonwMA._NazwaPola = "Konto MA - Tablica konwersji";
            this.txtTabKonwMA._PierwszaWartosc = -1;
            this.txtTabKonwMA._Wymagane = true;
            this.txtTabKonwMA.AddItemSeparator = ';';
            this.txtTabKonwMA.BtnSzukajVisible = true;
            this.txtTabKonwMA.Caption = "";
            this.txtTabKonwMA.CaptionHeight = 17;
            this.txtTabKonwMA.CaptionStyle = style33;
            this.txtTabKonwMA.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtTabKonwMA.ColumnCaptionHeight = 17;
            this.txtTabKonwMA.ColumnFooterHeight = 17;
            this.txtTabKonwMA.ColumnWidth = 100;
            this.txtTabKonwMA.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.txtTabKonwMA.ContentHeight = 15;
            this.txtTabKonwMA.DataSource = this.bdsMA;
            this.txtTabKonwMA.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtTabKonwMA.DisplayMember = "SyTabKonw";
            this.txtTabKonwMA.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtTabKonwMA.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtTabKonwMA.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtTabKonwMA.EditorHeight = 15;
            this.txtTabKonwMA.Enabled = false;
            this.txtTabKonwMA.EvenRowStyle = style34;
            this.txtTabKonwMA.FooterStyle = style35;
            this.txtTabKonwMA.HeadingStyle = style36;
            this.txtTabKonwMA.HighLightRowStyle = style37;
            this.txtTabKonwMA.Images.Add(((System.Drawing.Image)(resources.GetObject("txtTabKonwMA.Images"))));
            this.txtTabKonwMA.ItemHeight = 15;
            this.txtTabKonwMA.KolumnaOpisu = null;
            this.txtTabKonwMA.KontrolkaOpisu = null;
            this.txtTabKonwMA.Location = new System.Drawing.Point(120, 73);
            this.txtTabKonwMA.MatchEntryTimeout = ((long)(2000));
            this.txtTabKonwMA.MaxDropDownItems = ((short)(5));
            this.txtTabKonwMA.MaxLength = 32767;
            this.txtTabKonwMA.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txtTabKonwMA.Name = "txtTabKonwMA";
            this.txtTabKonwMA.NullText = null;
            this.txtTabKonwMA.OddRowStyle = style38;
            this.txtTabKonwMA.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.txtTabKonwMA.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.txtTabKonwMA.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txtTabKonwMA.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.txtTabKonwMA.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.txtTabKonwMA.SelectedStyle = style39;
            this.txtTabKonwMA.Size = new System.Drawing.Size(295, 21);
            this.txtTabKonwMA.Style = style40;
            this.txtTabKonwMA.TabIndex = 7;
            this.txtTabKonwMA.ValueMember = "SyTabKonw";
            this.txtTabKonwMA.BtnSzukajClick += new System.EventHandler(this.txtTabKonwMA_Enter);
            this.txtTabKonwMA.TextChanged += new System.EventHandler(this.txtTabKonwMA_TextChanged);
            this.txtTabKonwMA.PropBag = resources.GetString("txtTabKonwMA.PropBag");
            // 
            // bdsMA
            // 
            this.bdsMA.DataMember = "XTabKonwWyk";
            this.bdsMA.DataSource = this.dsMA;
            // 
            // dsMA
            // 
            this.dsMA.DataSetName = "DSTabKonwStrona";
            this.dsMA.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // txtKontoMA
            // 
            this.txtKontoMA.AnalitykaKoncowa = "";
            this.txtKontoMA.AnalitykaKoncowaSymbol = null;
            this.txtKontoMA.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtKontoMA.Enabled = false;
            this.txtKontoMA.Konto = "";
            this.txtKontoMA.KontrolkaAnalitykaKoncowa = null;
            this.txtKontoMA.KontrolkaSyntetyka = null;
            this.txtKontoMA.Ksiegowalny = false;
            this.txtKontoMA.Location = new System.Drawing.Point(120, 53);
            this.txtKontoMA.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtKontoMA.Name = "txtKontoMA";
            this.txtKontoMA.NazwaPola = "Konto MA - Konto";
            this.txtKontoMA.OstatniBladBrakujacaAnalitykaIndex = null;
            this.txtKontoMA.OstatniBladBrakujacaAnalitykaSyAnal = null;
            this.txtKontoMA.OstatniBladBrakujacaAnalitykaSySlow = null;
            this.txtKontoMA.Size = new System.Drawing.Size(295, 20);
            this.txtKontoMA.Status = "";
            this.txtKontoMA.Syntetyka = "";
            this.txtKontoMA.SyntetykaSymbol = null;
            this.txtKontoMA.TabIndex = 5;
            this.txtKontoMA.TablicaKonwersji = "";
            this.txtKontoMA.Uprawnienia = null;
            this.txtKontoMA.Wymagane = false;
            this.txtKontoMA.WyswietlajNazwe = false;
            this.txtKontoMA.ZdarzenieTextChanged = false;
            this.txtKontoMA._CustomValidation += new Infra.Formy.ValidateControl(this.kontrolkaKonto1__CustomValidation_1);
            // 
            // cmbAlgorytmMA
            // 
            this.cmbAlgorytmMA._NazwaPola = "Konto MA - Algorytm definicji konta";
            this.cmbAlgorytmMA._PierwszaWartosc = -1;
            this.cmbAlgorytmMA._Wymagane = true;
            this.cmbAlgorytmMA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlgorytmMA.FormattingEnabled = true;
            this.cmbAlgorytmMA.Location = new System.Drawing.Point(120, 32);
            this.cmbAlgorytmMA.Name = "cmbAlgorytmMA";
            this.cmbAlgorytmMA.NullText = null;
            this.cmbAlgorytmMA.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbAlgorytmMA.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbAlgorytmMA.Size = new System.Drawing.Size(295, 21);
            this.cmbAlgorytmMA.TabIndex = 3;
            this.cmbAlgorytmMA.SelectedIndexChanged += new System.EventHandler(this.cmbAlgorytmMA_SelectedIndexChanged);
            // 
            // cmbZnakMA
            // 
            this.cmbZnakMA._NazwaPola = "KontoMA - Znak";
            this.cmbZnakMA._PierwszaWartosc = 0;
            this.cmbZnakMA._Wymagane = true;
            this.cmbZnakMA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZnakMA.FormattingEnabled = true;
            this.cmbZnakMA.Items.AddRange(new object[] {
            "+",
            "-"});
            this.cmbZnakMA.Location = new System.Drawing.Point(120, 11);
            this.cmbZnakMA.Name = "cmbZnakMA";
            this.cmbZnakMA.NullText = null;
            this.cmbZnakMA.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbZnakMA.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbZnakMA.Size = new System.Drawing.Size(295, 21);
            this.cmbZnakMA.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Algorytm def. konta";
            // 
            // lblKontoMA
            // 
            this.lblKontoMA.AutoSize = true;
            this.lblKontoMA.Enabled = false;
            this.lblKontoMA.Location = new System.Drawing.Point(6, 56);
            this.lblKontoMA.Name = "lblKontoMA";
            this.lblKontoMA.Size = new System.Drawing.Size(35, 13);
            this.lblKontoMA.TabIndex = 4;
            this.lblKontoMA.Text = "Konto";
            // 
            // lblTabKonwMA
            // 
            this.lblTabKonwMA.AutoSize = true;
            this.lblTabKonwMA.Location = new System.Drawing.Point(6, 76);
            this.lblTabKonwMA.Name = "lblTabKonwMA";
            this.lblTabKonwMA.Size = new System.Drawing.Size(89, 13);
            this.lblTabKonwMA.TabIndex = 6;
            this.lblTabKonwMA.Text = "Tablica konwersji";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 14);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Znak";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAnuluj);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 421);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(871, 261);
            this.panel2.TabIndex = 5;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(794, 235);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 2;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(713, 235);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(212, 270);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 0;
            this.infraFormExtender1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.grbDefinicjaWN, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.grbDefinicjaMA, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 421);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(871, 184);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // grbDefinicjaWN
            // 
            this.grbDefinicjaWN.Controls.Add(this.dgDefinicjaWN);
            this.grbDefinicjaWN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbDefinicjaWN.Enabled = false;
            this.grbDefinicjaWN.Location = new System.Drawing.Point(3, 3);
            this.grbDefinicjaWN.Name = "grbDefinicjaWN";
            this.grbDefinicjaWN.Size = new System.Drawing.Size(429, 178);
            this.grbDefinicjaWN.TabIndex = 0;
            this.grbDefinicjaWN.TabStop = false;
            this.grbDefinicjaWN.Text = "Definicja poziomów konta WN";
            // 
            // dgDefinicjaWN
            // 
            this.dgDefinicjaWN.AllowDelete = true;
            this.dgDefinicjaWN.AllowEditing = true;
            this.dgDefinicjaWN.AutoSearchDelay = 5D;
            this.dgDefinicjaWN.ColumnInfo = resources.GetString("dgDefinicjaWN.ColumnInfo");
            this.dgDefinicjaWN.DataSource = this.bdsDefinicjaWN;
            this.dgDefinicjaWN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDefinicjaWN.FiltrIgnorujKolumne = null;
            this.dgDefinicjaWN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgDefinicjaWN.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgDefinicjaWN.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgDefinicjaWN.Location = new System.Drawing.Point(3, 16);
            this.dgDefinicjaWN.Name = "dgDefinicjaWN";
            this.dgDefinicjaWN.OriginalFilter = "";
            this.dgDefinicjaWN.Rows.Count = 2;
            this.dgDefinicjaWN.Rows.DefaultSize = 17;
            this.dgDefinicjaWN.Rows.Fixed = 2;
            this.dgDefinicjaWN.Size = new System.Drawing.Size(423, 159);
            this.dgDefinicjaWN.StyleInfo = resources.GetString("dgDefinicjaWN.StyleInfo");
            this.dgDefinicjaWN.TabIndex = 0;
            this.dgDefinicjaWN.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDefinicjaWN_BeforeEdit);
            this.dgDefinicjaWN.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDefinicjaWN_AfterEdit);
            this.dgDefinicjaWN.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDefinicjaWN_CellButtonClick);
            this.dgDefinicjaWN.BeforeAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDefinicjaWN_BeforeAddRow);
            this.dgDefinicjaWN.BeforeDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDefinicjaWN_BeforeDeleteRow);
            this.dgDefinicjaWN.EnabledChanged += new System.EventHandler(this.dgDefinicjaWN_EnabledChanged);
            // 
            // bdsDefinicjaWN
            // 
            this.bdsDefinicjaWN.DataMember = "FKSchematyDefKontWN";
            this.bdsDefinicjaWN.DataSource = this.ds;
            this.bdsDefinicjaWN.Filter = "";
            // 
            // grbDefinicjaMA
            // 
            this.grbDefinicjaMA.Controls.Add(this.dgDefinicjaMA);
            this.grbDefinicjaMA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbDefinicjaMA.Enabled = false;
            this.grbDefinicjaMA.Location = new System.Drawing.Point(438, 3);
            this.grbDefinicjaMA.Name = "grbDefinicjaMA";
            this.grbDefinicjaMA.Size = new System.Drawing.Size(430, 178);
            this.grbDefinicjaMA.TabIndex = 1;
            this.grbDefinicjaMA.TabStop = false;
            this.grbDefinicjaMA.Text = "Definicja poziomów konta MA";
            // 
            // dgDefinicjaMA
            // 
            this.dgDefinicjaMA.AllowDelete = true;
            this.dgDefinicjaMA.AllowEditing = true;
            this.dgDefinicjaMA.AutoSearchDelay = 5D;
            this.dgDefinicjaMA.ColumnInfo = resources.GetString("dgDefinicjaMA.ColumnInfo");
            this.dgDefinicjaMA.DataSource = this.bdsDefinicjaMA;
            this.dgDefinicjaMA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDefinicjaMA.FiltrIgnorujKolumne = null;
            this.dgDefinicjaMA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgDefinicjaMA.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgDefinicjaMA.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgDefinicjaMA.Location = new System.Drawing.Point(3, 16);
            this.dgDefinicjaMA.Name = "dgDefinicjaMA";
            this.dgDefinicjaMA.OriginalFilter = "";
            this.dgDefinicjaMA.Rows.Count = 2;
            this.dgDefinicjaMA.Rows.DefaultSize = 17;
            this.dgDefinicjaMA.Rows.Fixed = 2;
            this.dgDefinicjaMA.Size = new System.Drawing.Size(424, 159);
            this.dgDefinicjaMA.StyleInfo = resources.GetString("dgDefinicjaMA.StyleInfo");
            this.dgDefinicjaMA.TabIndex = 0;
            this.dgDefinicjaMA.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDefinicjaMA_BeforeEdit);
            this.dgDefinicjaMA.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDefinicjaMA_AfterEdit);
            this.dgDefinicjaMA.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDefinicjaMA_CellButtonClick);
            this.dgDefinicjaMA.BeforeAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDefinicjaMA_BeforeAddRow);
            this.dgDefinicjaMA.BeforeDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDefinicjaMA_BeforeDeleteRow);
            this.dgDefinicjaMA.EnabledChanged += new System.EventHandler(this.dgDefinicjaMA_EnabledChanged);
            // 
            // bdsDefinicjaMA
            // 
            this.bdsDefinicjaMA.DataMember = "FKSchematyDefKontMA";
            this.bdsDefinicjaMA.DataSource = this.ds;
            this.bdsDefinicjaMA.Filter = "";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.panel6, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel5, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 605);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(871, 55);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.grbDUMA);
            this.panel6.Controls.Add(this.chkDUMA);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(438, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(430, 49);
            this.panel6.TabIndex = 3;
            // 
            // grbDUMA
            // 
            this.grbDUMA.Controls.Add(this.button2);
            this.grbDUMA.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grbDUMA.Enabled = false;
            this.grbDUMA.Location = new System.Drawing.Point(0, 19);
            this.grbDUMA.Name = "grbDUMA";
            this.grbDUMA.Size = new System.Drawing.Size(430, 30);
            this.grbDUMA.TabIndex = 1;
            this.grbDUMA.TabStop = false;
            this.grbDUMA.Text = "Dodatkowe urządzenia powiązane z kontem MA";
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(354, 1);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 0;
            this.button2.Text = "Edycja DU";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // chkDUMA
            // 
            this.chkDUMA.AutoSize = true;
            this.chkDUMA.Enabled = false;
            this.chkDUMA.Location = new System.Drawing.Point(1, 0);
            this.chkDUMA.Name = "chkDUMA";
            this.chkDUMA.Size = new System.Drawing.Size(67, 17);
            this.chkDUMA.TabIndex = 0;
            this.chkDUMA.Text = "Aktywne";
            this.chkDUMA.UseVisualStyleBackColor = true;
            this.chkDUMA.CheckedChanged += new System.EventHandler(this.chkDUMA_CheckedChanged);
            this.chkDUMA.EnabledChanged += new System.EventHandler(this.chkDUMA_EnabledChanged);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.chkDUWN);
            this.panel5.Controls.Add(this.grbDUWN);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(429, 49);
            this.panel5.TabIndex = 3;
            // 
            // chkDUWN
            // 
            this.chkDUWN.AutoSize = true;
            this.chkDUWN.Enabled = false;
            this.chkDUWN.Location = new System.Drawing.Point(1, 0);
            this.chkDUWN.Name = "chkDUWN";
            this.chkDUWN.Size = new System.Drawing.Size(67, 17);
            this.chkDUWN.TabIndex = 0;
            this.chkDUWN.Text = "Aktywne";
            this.chkDUWN.UseVisualStyleBackColor = true;
            this.chkDUWN.CheckedChanged += new System.EventHandler(this.chkDUWN_CheckedChanged);
            this.chkDUWN.EnabledChanged += new System.EventHandler(this.chkDUWN_EnabledChanged);
            // 
            // grbDUWN
            // 
            this.grbDUWN.Controls.Add(this.button1);
            this.grbDUWN.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grbDUWN.Enabled = false;
            this.grbDUWN.Location = new System.Drawing.Point(0, 19);
            this.grbDUWN.Name = "grbDUWN";
            this.grbDUWN.Size = new System.Drawing.Size(429, 30);
            this.grbDUWN.TabIndex = 1;
            this.grbDUWN.TabStop = false;
            this.grbDUWN.Text = "Dodatkowe urządzenia powiązane z kontem WN";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(352, 1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Edycja DU";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Konto";
            // 
            // bdsDUMA
            // 
            this.bdsDUMA.DataMember = "FKSchematyDefDUMA";
            this.bdsDUMA.DataSource = this.ds;
            // 
            // bdsDUWN
            // 
            this.bdsDUWN.DataMember = "FKSchematyDefDUWN";
            this.bdsDUWN.DataSource = this.ds;
            // 
            // FrmSchematyDekretacjiOkno2DM
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(871, 682);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSchematyDekretacjiOkno2DM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmSchematyDekretacjiOkno2DM";
            this.Shown += new System.EventHandler(this.FrmSchematyDekretacjiOkno2DM_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataWaznDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataWaznOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTrescDekretu)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pskPozEwVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFKPozEwVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pskKlasyfikatoryPozDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFKKlasyfikatoryPozDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pskStawkaVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXTabVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPozDek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKwotaDoDekretacji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProcentKwoty)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.grbKontoWN.ResumeLayout(false);
            this.grbKontoWN.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTabKonwWN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWN)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.grbKontoMA.ResumeLayout(false);
            this.grbKontoMA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTabKonwMA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMA)).EndInit();
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.grbDefinicjaWN.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDefinicjaWN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDefinicjaWN)).EndInit();
            this.grbDefinicjaMA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDefinicjaMA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDefinicjaMA)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.grbDUMA.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.grbDUWN.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bdsDUMA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDUWN)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
