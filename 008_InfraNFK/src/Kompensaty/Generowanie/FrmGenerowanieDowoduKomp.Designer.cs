namespace Infra.NFK.Kompensaty.Generowanie
{
    partial class FrmGenerowanieDowoduKomp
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGenerowanieDowoduKomp));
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtRozrachOpis = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtDokumentOpis = new System.Windows.Forms.TextBox();
            this.cmbRozrach = new Infra.Formy.InfraC1Combo();
            this.bdsRozrachTran = new System.Windows.Forms.BindingSource(this.components);
            this.dsDekrety = new Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSDekrety();
            this.cmbDokument = new Infra.Formy.InfraC1Combo();
            this.bdsDokumenty = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu();
            this.txtNumerDowodu = new Infra.Formy.InfraTextBox();
            this.btnAutoNumer = new System.Windows.Forms.Button();
            this.btnWolneNumery = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLiczbaDowodow = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dtpDataZaplaty = new Infra.Formy.InfraDateEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.dtpDataRejestracji = new Infra.Formy.InfraDateEdit();
            this.dtpDataOperacji = new Infra.Formy.InfraDateEdit();
            this.dtpDataSporzadzenia = new Infra.Formy.InfraDateEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtOkresOpis = new System.Windows.Forms.TextBox();
            this.txtNzRejestru = new System.Windows.Forms.TextBox();
            this.cmbOkres = new Infra.Formy.InfraC1Combo();
            this.bdsOkresy = new System.Windows.Forms.BindingSource(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDziennik = new System.Windows.Forms.TextBox();
            this.cmbRejestr = new Infra.Formy.InfraC1Combo();
            this.bdsRejestry = new System.Windows.Forms.BindingSource(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkDrukujDokument = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnDopiszTresc = new System.Windows.Forms.Button();
            this.txtTresc = new Infra.Formy.ProstySlownikKontrolka();
            this.label9 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnNotatka = new System.Windows.Forms.Button();
            this.txtNotatka = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRozrach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRozrachTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDekrety)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDokument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDokumenty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumerDowodu)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataZaplaty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataRejestracji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataOperacji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataSporzadzenia)).BeginInit();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRejestr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRejestry)).BeginInit();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(953, 170);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Controls.Add(this.panel6);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(953, 170);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Nagłówek";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 560F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 51);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(947, 116);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtRozrachOpis);
            this.panel4.Controls.Add(this.label10);
            this.panel4.Controls.Add(this.txtDokumentOpis);
            this.panel4.Controls.Add(this.cmbRozrach);
            this.panel4.Controls.Add(this.cmbDokument);
            this.panel4.Controls.Add(this.txtNumerDowodu);
            this.panel4.Controls.Add(this.btnAutoNumer);
            this.panel4.Controls.Add(this.btnWolneNumery);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.txtLiczbaDowodow);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(554, 110);
            this.panel4.TabIndex = 0;
            // 
            // txtRozrachOpis
            // 
            this.txtRozrachOpis.Location = new System.Drawing.Point(294, 57);
            this.txtRozrachOpis.Name = "txtRozrachOpis";
            this.txtRozrachOpis.ReadOnly = true;
            this.txtRozrachOpis.Size = new System.Drawing.Size(251, 20);
            this.txtRozrachOpis.TabIndex = 10;
            this.txtRozrachOpis.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 60);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(106, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Symbol rozrachunku:";
            // 
            // txtDokumentOpis
            // 
            this.txtDokumentOpis.Location = new System.Drawing.Point(294, 32);
            this.txtDokumentOpis.Name = "txtDokumentOpis";
            this.txtDokumentOpis.ReadOnly = true;
            this.txtDokumentOpis.Size = new System.Drawing.Size(251, 20);
            this.txtDokumentOpis.TabIndex = 7;
            this.txtDokumentOpis.TabStop = false;
            // 
            // cmbRozrach
            // 
            this.cmbRozrach._NazwaPola = "Symbol rozrachunku";
            this.cmbRozrach._PierwszaWartosc = -1;
            this.cmbRozrach._Wymagane = false;
            this.cmbRozrach.AddItemSeparator = ';';
            this.cmbRozrach.AutoCompletion = true;
            this.cmbRozrach.AutoDropDown = true;
            this.cmbRozrach.BtnSzukajVisible = true;
            this.cmbRozrach.Caption = "";
            this.cmbRozrach.CaptionHeight = 17;
            this.cmbRozrach.CaptionStyle = style1;
            this.cmbRozrach.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbRozrach.ColumnCaptionHeight = 17;
            this.cmbRozrach.ColumnFooterHeight = 17;
            this.cmbRozrach.ContentHeight = 15;
            this.cmbRozrach.DataSource = this.bdsRozrachTran;
            this.cmbRozrach.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbRozrach.DisplayMember = "SyRozrachTran";
            this.cmbRozrach.DropDownWidth = 300;
            this.cmbRozrach.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbRozrach.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbRozrach.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRozrach.EditorHeight = 15;
            this.cmbRozrach.EvenRowStyle = style2;
            this.cmbRozrach.ExtendRightColumn = true;
            this.cmbRozrach.FooterStyle = style3;
            this.cmbRozrach.HeadingStyle = style4;
            this.cmbRozrach.HighLightRowStyle = style5;
            this.cmbRozrach.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbRozrach.Images"))));
            this.cmbRozrach.ItemHeight = 15;
            this.cmbRozrach.KolumnaOpisu = "NzRozrachTran";
            this.cmbRozrach.KontrolkaOpisu = this.txtRozrachOpis;
            this.cmbRozrach.LimitToList = true;
            this.cmbRozrach.Location = new System.Drawing.Point(118, 56);
            this.cmbRozrach.MatchEntryTimeout = ((long)(2000));
            this.cmbRozrach.MaxDropDownItems = ((short)(5));
            this.cmbRozrach.MaxLength = 32767;
            this.cmbRozrach.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbRozrach.Name = "cmbRozrach";
            this.cmbRozrach.NullText = null;
            this.cmbRozrach.OddRowStyle = style6;
            this.cmbRozrach.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRozrach.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRozrach.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbRozrach.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbRozrach.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbRozrach.SelectedStyle = style7;
            this.cmbRozrach.Size = new System.Drawing.Size(153, 21);
            this.cmbRozrach.Style = style8;
            this.cmbRozrach.TabIndex = 9;
            this.cmbRozrach.ValueMember = "SyRozrachTran";
            this.cmbRozrach.BtnSzukajClick += new System.EventHandler(this.cmbRozrach_BtnSzukajClick);
            this.cmbRozrach.PropBag = resources.GetString("cmbRozrach.PropBag");
            // 
            // bdsRozrachTran
            // 
            this.bdsRozrachTran.DataMember = "FKRozrachTran";
            this.bdsRozrachTran.DataSource = this.dsDekrety;
            // 
            // dsDekrety
            // 
            this.dsDekrety.DataSetName = "DSDekrety";
            this.dsDekrety.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cmbDokument
            // 
            this.cmbDokument._NazwaPola = "Rodzaj dokumentu";
            this.cmbDokument._PierwszaWartosc = -1;
            this.cmbDokument._Wymagane = false;
            this.cmbDokument.AddItemSeparator = ';';
            this.cmbDokument.AutoCompletion = true;
            this.cmbDokument.AutoDropDown = true;
            this.cmbDokument.BtnSzukajVisible = true;
            this.cmbDokument.Caption = "";
            this.cmbDokument.CaptionHeight = 17;
            this.cmbDokument.CaptionStyle = style9;
            this.cmbDokument.CellTips = C1.Win.C1List.CellTipEnum.Anchored;
            this.cmbDokument.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbDokument.ColumnCaptionHeight = 17;
            this.cmbDokument.ColumnFooterHeight = 17;
            this.cmbDokument.ColumnWidth = 100;
            this.cmbDokument.ContentHeight = 15;
            this.cmbDokument.DataSource = this.bdsDokumenty;
            this.cmbDokument.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbDokument.DisplayMember = "SyDokumentu";
            this.cmbDokument.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightDown;
            this.cmbDokument.DropDownWidth = 330;
            this.cmbDokument.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbDokument.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbDokument.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbDokument.EditorHeight = 15;
            this.cmbDokument.EvenRowStyle = style10;
            this.cmbDokument.ExtendRightColumn = true;
            this.cmbDokument.FooterStyle = style11;
            this.cmbDokument.HeadingStyle = style12;
            this.cmbDokument.HighLightRowStyle = style13;
            this.cmbDokument.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbDokument.Images"))));
            this.cmbDokument.ItemHeight = 15;
            this.cmbDokument.KolumnaOpisu = "NzDokumentu";
            this.cmbDokument.KontrolkaOpisu = this.txtDokumentOpis;
            this.cmbDokument.LimitToList = true;
            this.cmbDokument.Location = new System.Drawing.Point(118, 31);
            this.cmbDokument.MatchEntryTimeout = ((long)(2000));
            this.cmbDokument.MaxDropDownItems = ((short)(20));
            this.cmbDokument.MaxLength = 32767;
            this.cmbDokument.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbDokument.Name = "cmbDokument";
            this.cmbDokument.NullText = null;
            this.cmbDokument.OddRowStyle = style14;
            this.cmbDokument.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbDokument.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbDokument.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbDokument.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbDokument.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbDokument.SelectedStyle = style15;
            this.cmbDokument.Size = new System.Drawing.Size(153, 21);
            this.cmbDokument.Style = style16;
            this.cmbDokument.SuperBack = true;
            this.cmbDokument.TabIndex = 6;
            this.cmbDokument.ValueMember = "SyDokumentu";
            this.cmbDokument.BtnSzukajClick += new System.EventHandler(this.cmbDokument_BtnSzukajClick);
            this.cmbDokument.PropBag = resources.GetString("cmbDokument.PropBag");
            // 
            // bdsDokumenty
            // 
            this.bdsDokumenty.DataMember = "FKDokumentyCntrl";
            this.bdsDokumenty.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSFKObslugaDowodu";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // txtNumerDowodu
            // 
            this.txtNumerDowodu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNumerDowodu._NazwaPola = "Numer dowodu";
            this.txtNumerDowodu._PoleWymagane = true;
            this.txtNumerDowodu._PowiekszajPierwszaLitere = false;
            this.txtNumerDowodu.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumerDowodu.EditMask = null;
            this.txtNumerDowodu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNumerDowodu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNumerDowodu.ErrorInfo.ShowErrorMessage = false;
            this.txtNumerDowodu.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.CaretAtStart;
            this.txtNumerDowodu.Location = new System.Drawing.Point(118, 6);
            this.txtNumerDowodu.MaxLength = 50;
            this.txtNumerDowodu.Name = "txtNumerDowodu";
            this.txtNumerDowodu.NullText = null;
            this.txtNumerDowodu.Size = new System.Drawing.Size(153, 20);
            this.txtNumerDowodu.TabIndex = 1;
            this.txtNumerDowodu.Tag = null;
            this.txtNumerDowodu.Value = "";
            this.txtNumerDowodu._CustomValidation += new Infra.Formy.ValidateControl(this.txtNumerDowodu__CustomValidation);
            this.txtNumerDowodu.TextChanged += new System.EventHandler(this.txtNumerDowodu_TextChanged);
            // 
            // btnAutoNumer
            // 
            this.btnAutoNumer.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnAutoNumer.Location = new System.Drawing.Point(294, 6);
            this.btnAutoNumer.Name = "btnAutoNumer";
            this.btnAutoNumer.Size = new System.Drawing.Size(118, 20);
            this.btnAutoNumer.TabIndex = 2;
            this.btnAutoNumer.TabStop = false;
            this.btnAutoNumer.Text = "F2 - Auto numer";
            this.btnAutoNumer.UseVisualStyleBackColor = true;
            this.btnAutoNumer.Click += new System.EventHandler(this.btnAutoNumer_Click);
            // 
            // btnWolneNumery
            // 
            this.btnWolneNumery.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnWolneNumery.Location = new System.Drawing.Point(427, 6);
            this.btnWolneNumery.Name = "btnWolneNumery";
            this.btnWolneNumery.Size = new System.Drawing.Size(118, 20);
            this.btnWolneNumery.TabIndex = 3;
            this.btnWolneNumery.TabStop = false;
            this.btnWolneNumery.Text = "F3 - Wolne numery";
            this.btnWolneNumery.UseVisualStyleBackColor = true;
            this.btnWolneNumery.Click += new System.EventHandler(this.btnWolneNumery_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Rodzaj dokumentu";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Numer dowodu";
            // 
            // txtLiczbaDowodow
            // 
            this.txtLiczbaDowodow.Location = new System.Drawing.Point(294, 6);
            this.txtLiczbaDowodow.Name = "txtLiczbaDowodow";
            this.txtLiczbaDowodow.ReadOnly = true;
            this.txtLiczbaDowodow.Size = new System.Drawing.Size(251, 20);
            this.txtLiczbaDowodow.TabIndex = 4;
            this.txtLiczbaDowodow.TabStop = false;
            this.txtLiczbaDowodow.Visible = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.dtpDataZaplaty);
            this.panel5.Controls.Add(this.label11);
            this.panel5.Controls.Add(this.dtpDataRejestracji);
            this.panel5.Controls.Add(this.dtpDataOperacji);
            this.panel5.Controls.Add(this.dtpDataSporzadzenia);
            this.panel5.Controls.Add(this.label5);
            this.panel5.Controls.Add(this.label4);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(563, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(381, 110);
            this.panel5.TabIndex = 1;
            // 
            // dtpDataZaplaty
            // 
            this.dtpDataZaplaty._NazwaPola = "Data zapłaty";
            this.dtpDataZaplaty._Wymagane = true;
            this.dtpDataZaplaty.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpDataZaplaty.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpDataZaplaty.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataZaplaty.EmptyAsNull = true;
            this.dtpDataZaplaty.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDataZaplaty.Location = new System.Drawing.Point(145, 80);
            this.dtpDataZaplaty.Name = "dtpDataZaplaty";
            this.dtpDataZaplaty.Size = new System.Drawing.Size(200, 20);
            this.dtpDataZaplaty.TabIndex = 7;
            this.dtpDataZaplaty.Tag = null;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 83);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Data zapłaty:";
            // 
            // dtpDataRejestracji
            // 
            this.dtpDataRejestracji._NazwaPola = "Data rejestracji";
            this.dtpDataRejestracji._Wymagane = true;
            this.dtpDataRejestracji.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.dtpDataRejestracji.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dtpDataRejestracji.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataRejestracji.EmptyAsNull = true;
            this.dtpDataRejestracji.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDataRejestracji.Location = new System.Drawing.Point(145, 57);
            this.dtpDataRejestracji.Name = "dtpDataRejestracji";
            this.dtpDataRejestracji.ReadOnly = true;
            this.dtpDataRejestracji.Size = new System.Drawing.Size(200, 20);
            this.dtpDataRejestracji.TabIndex = 5;
            this.dtpDataRejestracji.TabStop = false;
            this.dtpDataRejestracji.Tag = null;
            // 
            // dtpDataOperacji
            // 
            this.dtpDataOperacji._NazwaPola = "Data operacji gospodarczej";
            this.dtpDataOperacji._Wymagane = true;
            this.dtpDataOperacji.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage2")));
            this.dtpDataOperacji.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage2")));
            this.dtpDataOperacji.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataOperacji.EmptyAsNull = true;
            this.dtpDataOperacji.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDataOperacji.Location = new System.Drawing.Point(145, 32);
            this.dtpDataOperacji.Name = "dtpDataOperacji";
            this.dtpDataOperacji.Size = new System.Drawing.Size(200, 20);
            this.dtpDataOperacji.TabIndex = 3;
            this.dtpDataOperacji.Tag = null;
            this.dtpDataOperacji._CustomValidation += new Infra.Formy.ValidateControl(this.dtpDataOperacji__CustomValidation);
            this.dtpDataOperacji.TextChanged += new System.EventHandler(this.dtpDataOperacji_TextChanged);
            this.dtpDataOperacji.Leave += new System.EventHandler(this.dtpDataOperacji_Leave);
            // 
            // dtpDataSporzadzenia
            // 
            this.dtpDataSporzadzenia._NazwaPola = "Data sporządzenia dowodu";
            this.dtpDataSporzadzenia._Wymagane = true;
            this.dtpDataSporzadzenia.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage3")));
            this.dtpDataSporzadzenia.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage3")));
            this.dtpDataSporzadzenia.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataSporzadzenia.EmptyAsNull = true;
            this.dtpDataSporzadzenia.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDataSporzadzenia.Location = new System.Drawing.Point(145, 6);
            this.dtpDataSporzadzenia.Name = "dtpDataSporzadzenia";
            this.dtpDataSporzadzenia.Size = new System.Drawing.Size(200, 20);
            this.dtpDataSporzadzenia.TabIndex = 1;
            this.dtpDataSporzadzenia.Tag = null;
            this.dtpDataSporzadzenia._CustomValidation += new Infra.Formy.ValidateControl(this.dtpDataSporzadzenia__CustomValidation);
            this.dtpDataSporzadzenia.ValueChanged += new System.EventHandler(this.dtpDataSporzadzenia_ValueChanged);
            this.dtpDataSporzadzenia.TextChanged += new System.EventHandler(this.dtpDataSporzadzenia_TextChanged);
            this.dtpDataSporzadzenia.Leave += new System.EventHandler(this.dtpDataSporzadzenia_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Data rejestracji";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(136, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Data operacji gospodarczej";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Data sporządzenia dowodu";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.txtOkresOpis);
            this.panel6.Controls.Add(this.txtNzRejestru);
            this.panel6.Controls.Add(this.cmbOkres);
            this.panel6.Controls.Add(this.label8);
            this.panel6.Controls.Add(this.label7);
            this.panel6.Controls.Add(this.txtDziennik);
            this.panel6.Controls.Add(this.cmbRejestr);
            this.panel6.Controls.Add(this.label6);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(3, 16);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(947, 35);
            this.panel6.TabIndex = 0;
            // 
            // txtOkresOpis
            // 
            this.txtOkresOpis.Location = new System.Drawing.Point(749, 7);
            this.txtOkresOpis.Name = "txtOkresOpis";
            this.txtOkresOpis.ReadOnly = true;
            this.txtOkresOpis.Size = new System.Drawing.Size(150, 20);
            this.txtOkresOpis.TabIndex = 7;
            this.txtOkresOpis.TabStop = false;
            // 
            // txtNzRejestru
            // 
            this.txtNzRejestru.Location = new System.Drawing.Point(183, 6);
            this.txtNzRejestru.Name = "txtNzRejestru";
            this.txtNzRejestru.ReadOnly = true;
            this.txtNzRejestru.Size = new System.Drawing.Size(223, 20);
            this.txtNzRejestru.TabIndex = 2;
            this.txtNzRejestru.TabStop = false;
            // 
            // cmbOkres
            // 
            this.cmbOkres._NazwaPola = "Okres";
            this.cmbOkres._PierwszaWartosc = -1;
            this.cmbOkres._Wymagane = true;
            this.cmbOkres.AddItemSeparator = ';';
            this.cmbOkres.AutoCompletion = true;
            this.cmbOkres.AutoDropDown = true;
            this.cmbOkres.BtnSzukajVisible = true;
            this.cmbOkres.Caption = "";
            this.cmbOkres.CaptionHeight = 17;
            this.cmbOkres.CaptionStyle = style17;
            this.cmbOkres.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkres.ColumnCaptionHeight = 17;
            this.cmbOkres.ColumnFooterHeight = 17;
            this.cmbOkres.ContentHeight = 15;
            this.cmbOkres.DataSource = this.bdsOkresy;
            this.cmbOkres.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkres.DisplayMember = "Okres";
            this.cmbOkres.DropDownWidth = 220;
            this.cmbOkres.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkres.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkres.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkres.EditorHeight = 15;
            this.cmbOkres.EvenRowStyle = style18;
            this.cmbOkres.ExtendRightColumn = true;
            this.cmbOkres.FooterStyle = style19;
            this.cmbOkres.HeadingStyle = style20;
            this.cmbOkres.HighLightRowStyle = style21;
            this.cmbOkres.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkres.Images"))));
            this.cmbOkres.ItemHeight = 15;
            this.cmbOkres.KolumnaOpisu = "Opis";
            this.cmbOkres.KontrolkaOpisu = this.txtOkresOpis;
            this.cmbOkres.LimitToList = true;
            this.cmbOkres.Location = new System.Drawing.Point(608, 6);
            this.cmbOkres.MatchEntryTimeout = ((long)(2000));
            this.cmbOkres.MaxDropDownItems = ((short)(20));
            this.cmbOkres.MaxLength = 32767;
            this.cmbOkres.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkres.Name = "cmbOkres";
            this.cmbOkres.NullText = null;
            this.cmbOkres.OddRowStyle = style22;
            this.cmbOkres.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkres.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkres.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkres.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkres.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkres.SelectedStyle = style23;
            this.cmbOkres.Size = new System.Drawing.Size(120, 21);
            this.cmbOkres.Style = style24;
            this.cmbOkres.SuperBack = true;
            this.cmbOkres.TabIndex = 6;
            this.cmbOkres.ValueMember = "Okres";
            this.cmbOkres.BtnSzukajClick += new System.EventHandler(this.cmbOkres_BtnSzukajClick);
            this.cmbOkres.TextChanged += new System.EventHandler(this.cmbOkres_TextChanged);
            this.cmbOkres.PropBag = resources.GetString("cmbOkres.PropBag");
            // 
            // bdsOkresy
            // 
            this.bdsOkresy.DataMember = "FKOkresySprawozdawczeCntrl";
            this.bdsOkresy.DataSource = this.ds;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(567, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Okres";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(409, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Dziennik";
            // 
            // txtDziennik
            // 
            this.txtDziennik.Location = new System.Drawing.Point(463, 6);
            this.txtDziennik.Name = "txtDziennik";
            this.txtDziennik.ReadOnly = true;
            this.txtDziennik.Size = new System.Drawing.Size(95, 20);
            this.txtDziennik.TabIndex = 4;
            this.txtDziennik.TabStop = false;
            // 
            // cmbRejestr
            // 
            this.cmbRejestr._NazwaPola = "Rejestr";
            this.cmbRejestr._PierwszaWartosc = -1;
            this.cmbRejestr._Wymagane = true;
            this.cmbRejestr.AddItemSeparator = ';';
            this.cmbRejestr.AutoCompletion = true;
            this.cmbRejestr.AutoDropDown = true;
            this.cmbRejestr.BtnSzukajVisible = true;
            this.cmbRejestr.Caption = "";
            this.cmbRejestr.CaptionHeight = 17;
            this.cmbRejestr.CaptionStyle = style25;
            this.cmbRejestr.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbRejestr.ColumnCaptionHeight = 17;
            this.cmbRejestr.ColumnFooterHeight = 17;
            this.cmbRejestr.ContentHeight = 15;
            this.cmbRejestr.DataSource = this.bdsRejestry;
            this.cmbRejestr.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbRejestr.DisplayMember = "SyRejestru";
            this.cmbRejestr.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightDown;
            this.cmbRejestr.DropDownWidth = 300;
            this.cmbRejestr.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbRejestr.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbRejestr.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRejestr.EditorHeight = 15;
            this.cmbRejestr.EvenRowStyle = style26;
            this.cmbRejestr.ExtendRightColumn = true;
            this.cmbRejestr.FooterStyle = style27;
            this.cmbRejestr.HeadingStyle = style28;
            this.cmbRejestr.HighLightRowStyle = style29;
            this.cmbRejestr.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbRejestr.Images"))));
            this.cmbRejestr.ItemHeight = 15;
            this.cmbRejestr.KolumnaOpisu = "NzRejestru";
            this.cmbRejestr.KontrolkaOpisu = this.txtNzRejestru;
            this.cmbRejestr.LimitToList = true;
            this.cmbRejestr.Location = new System.Drawing.Point(55, 6);
            this.cmbRejestr.MatchEntryTimeout = ((long)(2000));
            this.cmbRejestr.MaxDropDownItems = ((short)(20));
            this.cmbRejestr.MaxLength = 32767;
            this.cmbRejestr.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbRejestr.Name = "cmbRejestr";
            this.cmbRejestr.NullText = null;
            this.cmbRejestr.OddRowStyle = style30;
            this.cmbRejestr.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRejestr.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRejestr.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbRejestr.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbRejestr.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbRejestr.SelectedStyle = style31;
            this.cmbRejestr.Size = new System.Drawing.Size(104, 21);
            this.cmbRejestr.Style = style32;
            this.cmbRejestr.SuperBack = true;
            this.cmbRejestr.TabIndex = 1;
            this.cmbRejestr.ValueMember = "SyRejestru";
            this.cmbRejestr.BtnSzukajClick += new System.EventHandler(this.cmbRejestr_BtnSzukajClick);
            this.cmbRejestr.SelectedValueChanged += new System.EventHandler(this.cmbRejestr_SelectedValueChanged);
            this.cmbRejestr.PropBag = resources.GetString("cmbRejestr.PropBag");
            // 
            // bdsRejestry
            // 
            this.bdsRejestry.DataMember = "FKRejestryCntrl";
            this.bdsRejestry.DataSource = this.ds;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Rejestr";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkDrukujDokument);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.tableLayoutPanel2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 170);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(953, 172);
            this.panel2.TabIndex = 1;
            // 
            // chkDrukujDokument
            // 
            this.chkDrukujDokument.AutoSize = true;
            this.chkDrukujDokument.Checked = true;
            this.chkDrukujDokument.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDrukujDokument.Location = new System.Drawing.Point(415, 69);
            this.chkDrukujDokument.Name = "chkDrukujDokument";
            this.chkDrukujDokument.Size = new System.Drawing.Size(167, 17);
            this.chkDrukujDokument.TabIndex = 1;
            this.chkDrukujDokument.Text = "Drukuj dokument kompensaty";
            this.chkDrukujDokument.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(459, 115);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.panel7, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel8, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(953, 34);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnDopiszTresc);
            this.panel7.Controls.Add(this.txtTresc);
            this.panel7.Controls.Add(this.label9);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(3, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(470, 28);
            this.panel7.TabIndex = 0;
            // 
            // btnDopiszTresc
            // 
            this.btnDopiszTresc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDopiszTresc.Enabled = false;
            this.btnDopiszTresc.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnDopiszTresc.Location = new System.Drawing.Point(417, 4);
            this.btnDopiszTresc.Name = "btnDopiszTresc";
            this.btnDopiszTresc.Size = new System.Drawing.Size(50, 20);
            this.btnDopiszTresc.TabIndex = 2;
            this.btnDopiszTresc.TabStop = false;
            this.btnDopiszTresc.Text = "Dopisz";
            this.btnDopiszTresc.UseVisualStyleBackColor = true;
            this.btnDopiszTresc.Click += new System.EventHandler(this.btnDopiszTresc_Click);
            // 
            // txtTresc
            // 
            this.txtTresc._MaskaInfra = false;
            this.txtTresc._NazwaPola = "Treść";
            this.txtTresc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTresc.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtTresc.CzlonPo = "";
            this.txtTresc.CzlonPrzed = "";
            this.txtTresc.EditMask = null;
            this.txtTresc.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtTresc.KlasaDziedzinowa = null;
            this.txtTresc.Location = new System.Drawing.Point(52, 4);
            this.txtTresc.MaxLength = 40;
            this.txtTresc.Name = "txtTresc";
            this.txtTresc.NullText = null;
            this.txtTresc.PlikDLL = null;
            this.txtTresc.PokazujOpis = false;
            this.txtTresc.Size = new System.Drawing.Size(364, 20);
            this.txtTresc.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.txtTresc.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.txtTresc.TabIndex = 1;
            this.txtTresc.TylkoPoprawne = false;
            this.txtTresc.Wartosc = null;
            this.txtTresc.Wymagane = false;
            this.txtTresc.OnSzukajClick += new Infra.Formy.Szukaj(this.txtTresc_OnSzukajClick);
            this.txtTresc.OnTextChange += new Infra.Formy.TextChange(this.txtTresc_OnTextChange);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Treść";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnNotatka);
            this.panel8.Controls.Add(this.txtNotatka);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(479, 3);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(471, 28);
            this.panel8.TabIndex = 0;
            // 
            // btnNotatka
            // 
            this.btnNotatka.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnNotatka.Location = new System.Drawing.Point(3, 4);
            this.btnNotatka.Name = "btnNotatka";
            this.btnNotatka.Size = new System.Drawing.Size(95, 20);
            this.btnNotatka.TabIndex = 0;
            this.btnNotatka.TabStop = false;
            this.btnNotatka.Text = "F6 - Notatka";
            this.btnNotatka.UseVisualStyleBackColor = true;
            this.btnNotatka.Click += new System.EventHandler(this.btnNotatka_Click);
            // 
            // txtNotatka
            // 
            this.txtNotatka.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotatka.Location = new System.Drawing.Point(101, 4);
            this.txtNotatka.MaxLength = 255;
            this.txtNotatka.Multiline = true;
            this.txtNotatka.Name = "txtNotatka";
            this.txtNotatka.ReadOnly = true;
            this.txtNotatka.Size = new System.Drawing.Size(351, 20);
            this.txtNotatka.TabIndex = 1;
            this.txtNotatka.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.infraFormExtender1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 342);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(953, 100);
            this.panel3.TabIndex = 0;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(12, 6);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 0;
            this.infraFormExtender1.TabStop = false;
            // 
            // FrmGenerowanieDowoduKomp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(953, 442);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "FrmGenerowanieDowoduKomp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dowód dla kompensat";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGenerowanieDowoduKomp_FormClosing);
            this.Load += new System.EventHandler(this.FrmGenerowanieDowoduKomp_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGenerowanieDowoduKomp_KeyDown);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRozrach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRozrachTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDekrety)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDokument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDokumenty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumerDowodu)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataZaplaty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataRejestracji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataOperacji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataSporzadzenia)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRejestr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRejestry)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox txtDokumentOpis;
        private Infra.Formy.InfraC1Combo cmbDokument;
        private System.Windows.Forms.BindingSource bdsDokumenty;
        private Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu ds;
        private Infra.Formy.InfraTextBox txtNumerDowodu;
        private System.Windows.Forms.Button btnAutoNumer;
        private System.Windows.Forms.Button btnWolneNumery;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel5;
        private Infra.Formy.InfraDateEdit dtpDataRejestracji;
        private Infra.Formy.InfraDateEdit dtpDataOperacji;
        private Infra.Formy.InfraDateEdit dtpDataSporzadzenia;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TextBox txtOkresOpis;
        private System.Windows.Forms.TextBox txtNzRejestru;
        private Infra.Formy.InfraC1Combo cmbOkres;
        private System.Windows.Forms.BindingSource bdsOkresy;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtDziennik;
        private Infra.Formy.InfraC1Combo cmbRejestr;
        private System.Windows.Forms.BindingSource bdsRejestry;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btnDopiszTresc;
        private Infra.Formy.ProstySlownikKontrolka txtTresc;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btnNotatka;
        private System.Windows.Forms.TextBox txtNotatka;
        private System.Windows.Forms.Label label10;
        private Infra.Formy.InfraC1Combo cmbRozrach;
        private System.Windows.Forms.BindingSource bdsRozrachTran;
        private Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSDekrety dsDekrety;
        private Infra.Formy.InfraDateEdit dtpDataZaplaty;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtLiczbaDowodow;
        private System.Windows.Forms.TextBox txtRozrachOpis;
        private System.Windows.Forms.CheckBox chkDrukujDokument;
    }
}
