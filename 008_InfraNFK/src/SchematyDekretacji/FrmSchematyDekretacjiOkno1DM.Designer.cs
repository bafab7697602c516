namespace Infra.NFK.SchematyDekretacji
{
    partial class FrmSchematyDekretacjiOkno1DM
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSchematyDekretacjiOkno1DM));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtNzRd = new System.Windows.Forms.TextBox();
            this.cmbRdRejestru = new Infra.Formy.InfraC1Combo();
            this.bdsRdRejestru = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSSchematyDekretacji();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNzSchematu = new Infra.Formy.InfraTextBox();
            this.txtSySchematu = new Infra.Formy.InfraTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblOkresDo = new System.Windows.Forms.Label();
            this.dtpDataWaznDo = new Infra.Formy.InfraDateEdit();
            this.dtpDataWaznOd = new Infra.Formy.InfraDateEdit();
            this.cmbJakOkresWaz = new Infra.Formy.InfraCombo();
            this.ChkCzyOkresWaz = new System.Windows.Forms.CheckBox();
            this.lblOkres = new System.Windows.Forms.Label();
            this.lblOkresOd = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbSyRozrachTran = new C1.Win.C1List.C1Combo();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtTrescDoDekretu = new Infra.Formy.InfraTextBox();
            this.cmbTrescSAlg = new Infra.Formy.InfraCombo();
            this.chkCzySumaKonto = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtOpis = new Infra.Formy.InfraTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRdRejestru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRdRejestru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNzSchematu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSySchematu)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataWaznDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataWaznOd)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyRozrachTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTrescDoDekretu)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOpis)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtNzRd);
            this.groupBox1.Controls.Add(this.cmbRdRejestru);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtNzSchematu);
            this.groupBox1.Controls.Add(this.txtSySchematu);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(613, 97);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Symbol";
            // 
            // txtNzRd
            // 
            this.txtNzRd.Location = new System.Drawing.Point(266, 18);
            this.txtNzRd.Name = "txtNzRd";
            this.txtNzRd.ReadOnly = true;
            this.txtNzRd.Size = new System.Drawing.Size(324, 20);
            this.txtNzRd.TabIndex = 2;
            // 
            // cmbRdRejestru
            // 
            this.cmbRdRejestru._NazwaPola = "Rodzaj";
            this.cmbRdRejestru._PierwszaWartosc = -1;
            this.cmbRdRejestru._PozwalajNaPustyWybor = true;
            this.cmbRdRejestru._Wymagane = true;
            this.cmbRdRejestru.AddItemSeparator = ';';
            this.cmbRdRejestru.AllowColMove = false;
            this.cmbRdRejestru.AllowDrop = true;
            this.cmbRdRejestru.AllowSort = false;
            this.cmbRdRejestru.AutoCompletion = true;
            this.cmbRdRejestru.AutoDropDown = true;
            this.cmbRdRejestru.AutoSelect = true;
            this.cmbRdRejestru.BtnSzukajVisible = true;
            this.cmbRdRejestru.Caption = "";
            this.cmbRdRejestru.CaptionHeight = 17;
            this.cmbRdRejestru.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbRdRejestru.ColumnCaptionHeight = 17;
            this.cmbRdRejestru.ColumnFooterHeight = 17;
            this.cmbRdRejestru.ColumnWidth = 100;
            this.cmbRdRejestru.ContentHeight = 15;
            this.cmbRdRejestru.DataSource = this.bdsRdRejestru;
            this.cmbRdRejestru.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbRdRejestru.DisplayMember = "RdRejestru";
            this.cmbRdRejestru.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.LeftDown;
            this.cmbRdRejestru.DropDownWidth = 400;
            this.cmbRdRejestru.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbRdRejestru.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbRdRejestru.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRdRejestru.EditorHeight = 15;
            this.cmbRdRejestru.ExtendRightColumn = true;
            this.cmbRdRejestru.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbRdRejestru.Images"))));
            this.cmbRdRejestru.ItemHeight = 15;
            this.cmbRdRejestru.KolumnaOpisu = "NzRodzRej";
            this.cmbRdRejestru.KontrolkaOpisu = this.txtNzRd;
            this.cmbRdRejestru.LimitToList = true;
            this.cmbRdRejestru.Location = new System.Drawing.Point(120, 18);
            this.cmbRdRejestru.MatchEntryTimeout = ((long)(2000));
            this.cmbRdRejestru.MaxDropDownItems = ((short)(20));
            this.cmbRdRejestru.MaxLength = 32767;
            this.cmbRdRejestru.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbRdRejestru.Name = "cmbRdRejestru";
            this.cmbRdRejestru.NullText = null;
            this.cmbRdRejestru.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRdRejestru.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRdRejestru.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbRdRejestru.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbRdRejestru.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbRdRejestru.Size = new System.Drawing.Size(126, 21);
            this.cmbRdRejestru.TabIndex = 1;
            this.cmbRdRejestru.ValueMember = "RdRejestru";
            this.cmbRdRejestru.BtnSzukajClick += new System.EventHandler(this.cmbRdRejestru_BtnSzukajClick);
            this.cmbRdRejestru.SelectedValueChanged += new System.EventHandler(this.cmbRdRejestru_SelectedValueChanged);
            this.cmbRdRejestru.PropBag = resources.GetString("cmbRdRejestru.PropBag");
            // 
            // bdsRdRejestru
            // 
            this.bdsRdRejestru.DataMember = "FKRejestryRodzaje";
            this.bdsRdRejestru.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSSchematyDekretacji";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Nazwa schematu";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Symbol schematu";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Rodzaj";
            // 
            // txtNzSchematu
            // 
            this.txtNzSchematu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNzSchematu._NazwaPola = "Nazwa schematu";
            this.txtNzSchematu._PoleWymagane = true;
            this.txtNzSchematu._PowiekszajPierwszaLitere = true;
            this.txtNzSchematu.EditMask = null;
            this.txtNzSchematu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNzSchematu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNzSchematu.ErrorInfo.ShowErrorMessage = false;
            this.txtNzSchematu.Location = new System.Drawing.Point(120, 70);
            this.txtNzSchematu.MaxLength = 80;
            this.txtNzSchematu.Name = "txtNzSchematu";
            this.txtNzSchematu.NullText = null;
            this.txtNzSchematu.Size = new System.Drawing.Size(470, 20);
            this.txtNzSchematu.TabIndex = 6;
            this.txtNzSchematu.Tag = null;
            this.txtNzSchematu.Value = "";
            // 
            // txtSySchematu
            // 
            this.txtSySchematu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtSySchematu._NazwaPola = "Symbol schematu";
            this.txtSySchematu._PoleWymagane = true;
            this.txtSySchematu._PowiekszajPierwszaLitere = false;
            this.txtSySchematu.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSySchematu.EditMask = null;
            this.txtSySchematu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtSySchematu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtSySchematu.ErrorInfo.ShowErrorMessage = false;
            this.txtSySchematu.Location = new System.Drawing.Point(120, 45);
            this.txtSySchematu.MaxLength = 15;
            this.txtSySchematu.Name = "txtSySchematu";
            this.txtSySchematu.NullText = null;
            this.txtSySchematu.Size = new System.Drawing.Size(126, 20);
            this.txtSySchematu.TabIndex = 4;
            this.txtSySchematu.Tag = null;
            this.txtSySchematu.Value = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblOkresDo);
            this.groupBox2.Controls.Add(this.dtpDataWaznDo);
            this.groupBox2.Controls.Add(this.dtpDataWaznOd);
            this.groupBox2.Controls.Add(this.cmbJakOkresWaz);
            this.groupBox2.Controls.Add(this.ChkCzyOkresWaz);
            this.groupBox2.Controls.Add(this.lblOkres);
            this.groupBox2.Controls.Add(this.lblOkresOd);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 97);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(613, 107);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Okres ważności dla schematu";
            // 
            // lblOkresDo
            // 
            this.lblOkresDo.AutoSize = true;
            this.lblOkresDo.Location = new System.Drawing.Point(380, 82);
            this.lblOkresDo.Name = "lblOkresDo";
            this.lblOkresDo.Size = new System.Drawing.Size(19, 13);
            this.lblOkresDo.TabIndex = 5;
            this.lblOkresDo.Text = "do";
            // 
            // dtpDataWaznDo
            // 
            this.dtpDataWaznDo._NazwaPola = "Ważność schematu do";
            this.dtpDataWaznDo._Wymagane = true;
            this.dtpDataWaznDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpDataWaznDo.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dtpDataWaznDo.EmptyAsNull = true;
            this.dtpDataWaznDo.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDataWaznDo.Location = new System.Drawing.Point(402, 79);
            this.dtpDataWaznDo.Name = "dtpDataWaznDo";
            this.dtpDataWaznDo.Size = new System.Drawing.Size(188, 20);
            this.dtpDataWaznDo.TabIndex = 6;
            this.dtpDataWaznDo.Tag = null;
            this.dtpDataWaznDo.ValueNullable = null;
            this.dtpDataWaznDo._CustomValidation += new Infra.Formy.ValidateControl(this.dtpDataWaznOd__CustomValidation);
            // 
            // dtpDataWaznOd
            // 
            this.dtpDataWaznOd._NazwaPola = "Ważność schematu od";
            this.dtpDataWaznOd._Wymagane = true;
            this.dtpDataWaznOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dtpDataWaznOd.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dtpDataWaznOd.EmptyAsNull = true;
            this.dtpDataWaznOd.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDataWaznOd.Location = new System.Drawing.Point(171, 79);
            this.dtpDataWaznOd.Name = "dtpDataWaznOd";
            this.dtpDataWaznOd.Size = new System.Drawing.Size(188, 20);
            this.dtpDataWaznOd.TabIndex = 4;
            this.dtpDataWaznOd.Tag = null;
            this.dtpDataWaznOd.ValueNullable = null;
            this.dtpDataWaznOd._CustomValidation += new Infra.Formy.ValidateControl(this.dtpDataWaznOd__CustomValidation);
            // 
            // cmbJakOkresWaz
            // 
            this.cmbJakOkresWaz._NazwaPola = "Okres ważności definiowany dla";
            this.cmbJakOkresWaz._PierwszaWartosc = -1;
            this.cmbJakOkresWaz._Wymagane = true;
            this.cmbJakOkresWaz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJakOkresWaz.FormattingEnabled = true;
            this.cmbJakOkresWaz.Items.AddRange(new object[] {
            "Dla schematu",
            "Dla pozycji schematu"});
            this.cmbJakOkresWaz.Location = new System.Drawing.Point(171, 49);
            this.cmbJakOkresWaz.Name = "cmbJakOkresWaz";
            this.cmbJakOkresWaz.NullText = null;
            this.cmbJakOkresWaz.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbJakOkresWaz.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbJakOkresWaz.Size = new System.Drawing.Size(419, 21);
            this.cmbJakOkresWaz.TabIndex = 2;
            this.cmbJakOkresWaz.SelectedIndexChanged += new System.EventHandler(this.cmbJakOkresWaz_SelectedIndexChanged);
            // 
            // ChkCzyOkresWaz
            // 
            this.ChkCzyOkresWaz.AutoSize = true;
            this.ChkCzyOkresWaz.Location = new System.Drawing.Point(171, 24);
            this.ChkCzyOkresWaz.Name = "ChkCzyOkresWaz";
            this.ChkCzyOkresWaz.Size = new System.Drawing.Size(178, 17);
            this.ChkCzyOkresWaz.TabIndex = 0;
            this.ChkCzyOkresWaz.Text = "Czy definiowany okres ważności";
            this.ChkCzyOkresWaz.UseVisualStyleBackColor = true;
            this.ChkCzyOkresWaz.CheckedChanged += new System.EventHandler(this.ChkCzyOkresWaz_CheckedChanged);
            // 
            // lblOkres
            // 
            this.lblOkres.AutoSize = true;
            this.lblOkres.Location = new System.Drawing.Point(6, 52);
            this.lblOkres.Name = "lblOkres";
            this.lblOkres.Size = new System.Drawing.Size(158, 13);
            this.lblOkres.TabIndex = 1;
            this.lblOkres.Text = "Okres ważności definiowany dla";
            // 
            // lblOkresOd
            // 
            this.lblOkresOd.AutoSize = true;
            this.lblOkresOd.Location = new System.Drawing.Point(6, 82);
            this.lblOkresOd.Name = "lblOkresOd";
            this.lblOkresOd.Size = new System.Drawing.Size(116, 13);
            this.lblOkresOd.TabIndex = 3;
            this.lblOkresOd.Text = "Ważność schematu od";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmbSyRozrachTran);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.txtTrescDoDekretu);
            this.groupBox3.Controls.Add(this.cmbTrescSAlg);
            this.groupBox3.Controls.Add(this.chkCzySumaKonto);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 204);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(613, 133);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Właściwości schematu";
            // 
            // cmbSyRozrachTran
            // 
            this.cmbSyRozrachTran.AddItemSeparator = ';';
            this.cmbSyRozrachTran.Caption = "";
            this.cmbSyRozrachTran.CaptionHeight = 17;
            this.cmbSyRozrachTran.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSyRozrachTran.ColumnCaptionHeight = 17;
            this.cmbSyRozrachTran.ColumnFooterHeight = 17;
            this.cmbSyRozrachTran.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbSyRozrachTran.ContentHeight = 15;
            this.cmbSyRozrachTran.DataSource = this.bds;
            this.cmbSyRozrachTran.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSyRozrachTran.DisplayMember = "SyRozrachTran";
            this.cmbSyRozrachTran.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSyRozrachTran.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbSyRozrachTran.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyRozrachTran.EditorHeight = 15;
            this.cmbSyRozrachTran.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSyRozrachTran.Images"))));
            this.cmbSyRozrachTran.ItemHeight = 15;
            this.cmbSyRozrachTran.Location = new System.Drawing.Point(171, 24);
            this.cmbSyRozrachTran.MatchEntryTimeout = ((long)(2000));
            this.cmbSyRozrachTran.MaxDropDownItems = ((short)(5));
            this.cmbSyRozrachTran.MaxLength = 32767;
            this.cmbSyRozrachTran.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSyRozrachTran.Name = "cmbSyRozrachTran";
            this.cmbSyRozrachTran.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSyRozrachTran.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSyRozrachTran.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSyRozrachTran.Size = new System.Drawing.Size(419, 21);
            this.cmbSyRozrachTran.TabIndex = 1;
            this.cmbSyRozrachTran.ValueMember = "SyRozrachTran";
            this.cmbSyRozrachTran.PropBag = resources.GetString("cmbSyRozrachTran.PropBag");
            // 
            // bds
            // 
            this.bds.DataMember = "FKRozrachTran";
            this.bds.DataSource = this.ds;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(152, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Rodzaj dok. rozrachunkowego";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 81);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(127, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Treść do dekretu według";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 108);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Treść dla schematu";
            // 
            // txtTrescDoDekretu
            // 
            this.txtTrescDoDekretu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtTrescDoDekretu._NazwaPola = "Treść dla schematu";
            this.txtTrescDoDekretu._PoleWymagane = true;
            this.txtTrescDoDekretu._PowiekszajPierwszaLitere = false;
            this.txtTrescDoDekretu.EditMask = null;
            this.txtTrescDoDekretu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtTrescDoDekretu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtTrescDoDekretu.ErrorInfo.ShowErrorMessage = false;
            this.txtTrescDoDekretu.Location = new System.Drawing.Point(171, 105);
            this.txtTrescDoDekretu.MaxLength = 40;
            this.txtTrescDoDekretu.Name = "txtTrescDoDekretu";
            this.txtTrescDoDekretu.NullText = null;
            this.txtTrescDoDekretu.Size = new System.Drawing.Size(419, 20);
            this.txtTrescDoDekretu.TabIndex = 6;
            this.txtTrescDoDekretu.Tag = null;
            this.txtTrescDoDekretu.Value = "";
            // 
            // cmbTrescSAlg
            // 
            this.cmbTrescSAlg._NazwaPola = "Treść do dekretu według";
            this.cmbTrescSAlg._PierwszaWartosc = 0;
            this.cmbTrescSAlg._Wymagane = true;
            this.cmbTrescSAlg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTrescSAlg.FormattingEnabled = true;
            this.cmbTrescSAlg.Items.AddRange(new object[] {
            "Treść z nagłówka dokumentu",
            "Treść z pozycji dokumentu",
            "Treść stała dla schematu",
            "Treść definiowana dla dekretu"});
            this.cmbTrescSAlg.Location = new System.Drawing.Point(171, 78);
            this.cmbTrescSAlg.Name = "cmbTrescSAlg";
            this.cmbTrescSAlg.NullText = null;
            this.cmbTrescSAlg.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbTrescSAlg.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTrescSAlg.Size = new System.Drawing.Size(419, 21);
            this.cmbTrescSAlg.TabIndex = 4;
            this.cmbTrescSAlg.SelectedIndexChanged += new System.EventHandler(this.cmbTrescSAlg_SelectedIndexChanged);
            // 
            // chkCzySumaKonto
            // 
            this.chkCzySumaKonto.AutoSize = true;
            this.chkCzySumaKonto.Location = new System.Drawing.Point(171, 51);
            this.chkCzySumaKonto.Name = "chkCzySumaKonto";
            this.chkCzySumaKonto.Size = new System.Drawing.Size(327, 17);
            this.chkCzySumaKonto.TabIndex = 2;
            this.chkCzySumaKonto.Text = "Sumowanie kwot na tych samych kontach dla pozycji schematu";
            this.chkCzySumaKonto.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.txtOpis);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(0, 337);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(613, 49);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Opis";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(28, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Opis";
            // 
            // txtOpis
            // 
            this.txtOpis._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtOpis._NazwaPola = "Opis";
            this.txtOpis._PoleWymagane = false;
            this.txtOpis._PowiekszajPierwszaLitere = false;
            this.txtOpis.EditMask = null;
            this.txtOpis.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtOpis.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtOpis.ErrorInfo.ShowErrorMessage = false;
            this.txtOpis.Location = new System.Drawing.Point(120, 20);
            this.txtOpis.MaxLength = 255;
            this.txtOpis.Multiline = true;
            this.txtOpis.Name = "txtOpis";
            this.txtOpis.NullText = null;
            this.txtOpis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOpis.Size = new System.Drawing.Size(470, 20);
            this.txtOpis.TabIndex = 1;
            this.txtOpis.Tag = null;
            this.txtOpis.Value = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 386);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(613, 38);
            this.panel1.TabIndex = 4;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(531, 6);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 2;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnOK
            // 
            this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(450, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(247, 19);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 0;
            this.infraFormExtender1.TabStop = false;
            // 
            // FrmSchematyDekretacjiOkno1DM
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(613, 424);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSchematyDekretacjiOkno1DM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Schematy dekretacji - ";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRdRejestru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRdRejestru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNzSchematu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSySchematu)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataWaznDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataWaznOd)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyRozrachTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTrescDoDekretu)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOpis)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Infra.Formy.InfraTextBox txtNzSchematu;
        private Infra.Formy.InfraTextBox txtSySchematu;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Label lblOkres;
        private System.Windows.Forms.Label lblOkresOd;
        private System.Windows.Forms.Label lblOkresDo;
        private Infra.Formy.InfraDateEdit dtpDataWaznDo;
        private Infra.Formy.InfraDateEdit dtpDataWaznOd;
        private Infra.Formy.InfraCombo cmbJakOkresWaz;
        private System.Windows.Forms.CheckBox ChkCzyOkresWaz;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private Infra.Formy.InfraTextBox txtTrescDoDekretu;
        private Infra.Formy.InfraCombo cmbTrescSAlg;
        private System.Windows.Forms.CheckBox chkCzySumaKonto;
        private System.Windows.Forms.Label label12;
        private Infra.Formy.InfraTextBox txtOpis;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private C1.Win.C1List.C1Combo cmbSyRozrachTran;
        private System.Windows.Forms.BindingSource bds;
        private DSSchematyDekretacji ds;
        private Infra.Formy.InfraC1Combo cmbRdRejestru;
        private System.Windows.Forms.BindingSource bdsRdRejestru;
        private System.Windows.Forms.TextBox txtNzRd;
    }
}
