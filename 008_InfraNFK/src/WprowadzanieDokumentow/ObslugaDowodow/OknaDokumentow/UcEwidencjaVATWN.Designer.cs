namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    partial class UcEwidencjaVATWN
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcEwidencjaVATWN));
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
            this.infraC1Combo2 = new Infra.Formy.InfraC1Combo();
            this.grbVAT = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtTTNaSkrKth = new Infra.Formy.InfraTextBox();
            this.lblTT1 = new System.Windows.Forms.Label();
            this.lblTT4 = new System.Windows.Forms.Label();
            this.cmbTTSyKth = new Infra.Formy.InfraC1Combo();
            this.bdsTTKth = new System.Windows.Forms.BindingSource(this.components);
            this.dsTT = new DSOknoDokumentuTT();
            this.lblTT3 = new System.Windows.Forms.Label();
            this.lblTT2 = new System.Windows.Forms.Label();
            this.cmbTTFKObEw = new Infra.Formy.InfraC1Combo();
            this.bdsTTFKObEw = new System.Windows.Forms.BindingSource(this.components);
            this.chkTransakcjaTrojstronna = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dtpVATNalezny = new Infra.Formy.InfraDateEdit();
            this.dtpVATNaliczony = new Infra.Formy.InfraDateEdit();
            this.cmbOkres = new Infra.Formy.InfraC1Combo();
            this.bdsOkresy = new System.Windows.Forms.BindingSource(this.components);
            this.dsMain = new DSOknoDokumentu();
            this.chkCzyVatNalezny = new System.Windows.Forms.CheckBox();
            this.chkKorekta = new System.Windows.Forms.CheckBox();
            this.chkCzyVatNaliczony = new System.Windows.Forms.CheckBox();
            this.pnlObowiazekVAT = new System.Windows.Forms.Panel();
            this.txtMoment = new Infra.Formy.InfraTextBox();
            this.cmbMoment = new Infra.Formy.InfraC1Combo();
            this.bdsMoment = new System.Windows.Forms.BindingSource(this.components);
            this.lblMoment = new System.Windows.Forms.Label();
            this.pnlDataZobowiazaniaZChk = new System.Windows.Forms.Panel();
            this.cmbCzyPozycjeFakturyWWalucie = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCzyVATNaPodstawieFaktury = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.infraC1Combo2)).BeginInit();
            this.grbVAT.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTTNaSkrKth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTTSyKth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsTTKth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsTT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTTFKObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsTTFKObEw)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpVATNalezny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpVATNaliczony)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMain)).BeginInit();
            this.pnlObowiazekVAT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMoment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMoment)).BeginInit();
            this.pnlDataZobowiazaniaZChk.SuspendLayout();
            this.SuspendLayout();
            // 
            // infraC1Combo2
            // 
            this.infraC1Combo2._NazwaPola = "Deklaracja VAT: Moment powstania obowiązku VAT";
            this.infraC1Combo2._PierwszaWartosc = -1;
            this.infraC1Combo2._PozwalajNaPustyWybor = true;
            this.infraC1Combo2._Wymagane = false;
            this.infraC1Combo2.AddItemSeparator = ';';
            this.infraC1Combo2.AutoCompletion = true;
            this.infraC1Combo2.AutoDropDown = true;
            this.infraC1Combo2.BtnSzukajVisible = true;
            this.infraC1Combo2.Caption = "";
            this.infraC1Combo2.CaptionHeight = 17;
            this.infraC1Combo2.CaptionStyle = style1;
            this.infraC1Combo2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.infraC1Combo2.ColumnCaptionHeight = 17;
            this.infraC1Combo2.ColumnFooterHeight = 17;
            this.infraC1Combo2.ContentHeight = 15;
            this.infraC1Combo2.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.infraC1Combo2.DisplayMember = "SyFunKwVat";
            this.infraC1Combo2.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightDown;
            this.infraC1Combo2.DropDownWidth = 600;
            this.infraC1Combo2.EditorBackColor = System.Drawing.SystemColors.Window;
            this.infraC1Combo2.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.infraC1Combo2.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.infraC1Combo2.EditorHeight = 15;
            this.infraC1Combo2.EvenRowStyle = style2;
            this.infraC1Combo2.ExtendRightColumn = true;
            this.infraC1Combo2.FooterStyle = style3;
            this.infraC1Combo2.HeadingStyle = style4;
            this.infraC1Combo2.HighLightRowStyle = style5;
            this.infraC1Combo2.Images.Add(((System.Drawing.Image)(resources.GetObject("infraC1Combo2.Images"))));
            this.infraC1Combo2.ItemHeight = 15;
            this.infraC1Combo2.KolumnaOpisu = "NzFunkcji1";
            this.infraC1Combo2.KontrolkaOpisu = null;
            this.infraC1Combo2.LimitToList = true;
            this.infraC1Combo2.Location = new System.Drawing.Point(190, 0);
            this.infraC1Combo2.MatchEntryTimeout = ((long)(2000));
            this.infraC1Combo2.MaxDropDownItems = ((short)(20));
            this.infraC1Combo2.MaxLength = 32767;
            this.infraC1Combo2.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.infraC1Combo2.Name = "infraC1Combo2";
            this.infraC1Combo2.NullText = null;
            this.infraC1Combo2.OddRowStyle = style6;
            this.infraC1Combo2.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.infraC1Combo2.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.infraC1Combo2.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.infraC1Combo2.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.infraC1Combo2.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.infraC1Combo2.SelectedStyle = style7;
            this.infraC1Combo2.Size = new System.Drawing.Size(220, 21);
            this.infraC1Combo2.Style = style8;
            this.infraC1Combo2.SuperBack = true;
            this.infraC1Combo2.TabIndex = 1;
            this.infraC1Combo2.ValueMember = "SyFunKwVat";
            this.infraC1Combo2.PropBag = resources.GetString("infraC1Combo2.PropBag");
            // 
            // grbVAT
            // 
            this.grbVAT.Controls.Add(this.panel2);
            this.grbVAT.Controls.Add(this.panel1);
            this.grbVAT.Controls.Add(this.pnlObowiazekVAT);
            this.grbVAT.Controls.Add(this.pnlDataZobowiazaniaZChk);
            this.grbVAT.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbVAT.Location = new System.Drawing.Point(0, 0);
            this.grbVAT.Name = "grbVAT";
            this.grbVAT.Size = new System.Drawing.Size(968, 112);
            this.grbVAT.TabIndex = 0;
            this.grbVAT.TabStop = false;
            this.grbVAT.Text = "Deklaracja VAT";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtTTNaSkrKth);
            this.panel2.Controls.Add(this.lblTT1);
            this.panel2.Controls.Add(this.lblTT4);
            this.panel2.Controls.Add(this.cmbTTSyKth);
            this.panel2.Controls.Add(this.lblTT3);
            this.panel2.Controls.Add(this.lblTT2);
            this.panel2.Controls.Add(this.cmbTTFKObEw);
            this.panel2.Controls.Add(this.chkTransakcjaTrojstronna);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 85);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(962, 23);
            this.panel2.TabIndex = 4;
            // 
            // txtTTNaSkrKth
            // 
            this.txtTTNaSkrKth._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtTTNaSkrKth._NazwaPola = "Deklaracja VAT: Nazwa skrócona";
            this.txtTTNaSkrKth._PoleWymagane = false;
            this.txtTTNaSkrKth._PowiekszajPierwszaLitere = false;
            this.txtTTNaSkrKth.EditMask = null;
            this.txtTTNaSkrKth.Enabled = false;
            this.txtTTNaSkrKth.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtTTNaSkrKth.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtTTNaSkrKth.ErrorInfo.ShowErrorMessage = false;
            this.txtTTNaSkrKth.Location = new System.Drawing.Point(692, 1);
            this.txtTTNaSkrKth.MaxLength = 35;
            this.txtTTNaSkrKth.Name = "txtTTNaSkrKth";
            this.txtTTNaSkrKth.NullText = null;
            this.txtTTNaSkrKth.ReadOnly = true;
            this.txtTTNaSkrKth.Size = new System.Drawing.Size(245, 20);
            this.txtTTNaSkrKth.TabIndex = 7;
            this.txtTTNaSkrKth.Tag = null;
            this.txtTTNaSkrKth.Value = "";
            // 
            // lblTT1
            // 
            this.lblTT1.AutoSize = true;
            this.lblTT1.Enabled = false;
            this.lblTT1.Location = new System.Drawing.Point(190, 4);
            this.lblTT1.Name = "lblTT1";
            this.lblTT1.Size = new System.Drawing.Size(76, 13);
            this.lblTT1.TabIndex = 1;
            this.lblTT1.Text = "Kontrahent TT";
            // 
            // lblTT4
            // 
            this.lblTT4.AutoSize = true;
            this.lblTT4.Enabled = false;
            this.lblTT4.Location = new System.Drawing.Point(602, 4);
            this.lblTT4.Name = "lblTT4";
            this.lblTT4.Size = new System.Drawing.Size(87, 13);
            this.lblTT4.TabIndex = 6;
            this.lblTT4.Text = "Nazwa skrócona";
            // 
            // cmbTTSyKth
            // 
            this.cmbTTSyKth._NazwaPola = "Deklaracja VAT: Symbol";
            this.cmbTTSyKth._PierwszaWartosc = -1;
            this.cmbTTSyKth._Wymagane = true;
            this.cmbTTSyKth.AddItemSeparator = ';';
            this.cmbTTSyKth.AutoCompletion = true;
            this.cmbTTSyKth.AutoDropDown = true;
            this.cmbTTSyKth.BtnSzukajVisible = true;
            this.cmbTTSyKth.Caption = "";
            this.cmbTTSyKth.CaptionHeight = 17;
            this.cmbTTSyKth.CaptionStyle = style9;
            this.cmbTTSyKth.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbTTSyKth.ColumnCaptionHeight = 17;
            this.cmbTTSyKth.ColumnFooterHeight = 17;
            this.cmbTTSyKth.ColumnWidth = 100;
            this.cmbTTSyKth.ContentHeight = 15;
            this.cmbTTSyKth.DataSource = this.bdsTTKth;
            this.cmbTTSyKth.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbTTSyKth.DisplayMember = "SyKth";
            this.cmbTTSyKth.DropDownWidth = 450;
            this.cmbTTSyKth.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbTTSyKth.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbTTSyKth.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTTSyKth.EditorHeight = 15;
            this.cmbTTSyKth.Enabled = false;
            this.cmbTTSyKth.EvenRowStyle = style10;
            this.cmbTTSyKth.ExtendRightColumn = true;
            this.cmbTTSyKth.FooterStyle = style11;
            this.cmbTTSyKth.HeadingStyle = style12;
            this.cmbTTSyKth.HighLightRowStyle = style13;
            this.cmbTTSyKth.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbTTSyKth.Images"))));
            this.cmbTTSyKth.ItemHeight = 15;
            this.cmbTTSyKth.KolumnaOpisu = "NaSkrKth";
            this.cmbTTSyKth.KontrolkaOpisu = this.txtTTNaSkrKth;
            this.cmbTTSyKth.LimitToList = true;
            this.cmbTTSyKth.Location = new System.Drawing.Point(500, 1);
            this.cmbTTSyKth.MatchEntryTimeout = ((long)(2000));
            this.cmbTTSyKth.MaxDropDownItems = ((short)(20));
            this.cmbTTSyKth.MaxLength = 32767;
            this.cmbTTSyKth.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbTTSyKth.Name = "cmbTTSyKth";
            this.cmbTTSyKth.NullText = null;
            this.cmbTTSyKth.OddRowStyle = style14;
            this.cmbTTSyKth.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbTTSyKth.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTTSyKth.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbTTSyKth.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbTTSyKth.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbTTSyKth.SelectedStyle = style15;
            this.cmbTTSyKth.Size = new System.Drawing.Size(98, 21);
            this.cmbTTSyKth.Style = style16;
            this.cmbTTSyKth.SuperBack = true;
            this.cmbTTSyKth.TabIndex = 5;
            this.cmbTTSyKth.ValueMember = "SyKth";
            this.cmbTTSyKth.BtnSzukajClick += new System.EventHandler(this.cmbTTSyKth_BtnSzukajClick);
            this.cmbTTSyKth.TextChanged += new System.EventHandler(this.cmbTTSyKth_TextChanged);
            this.cmbTTSyKth.PropBag = resources.GetString("cmbTTSyKth.PropBag");
            // 
            // bdsTTKth
            // 
            this.bdsTTKth.DataMember = "XSlKth";
            this.bdsTTKth.DataSource = this.dsTT;
            // 
            // dsTT
            // 
            this.dsTT.DataSetName = "DSOknoDokumentuTT";
            this.dsTT.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // lblTT3
            // 
            this.lblTT3.AutoSize = true;
            this.lblTT3.Enabled = false;
            this.lblTT3.Location = new System.Drawing.Point(448, 4);
            this.lblTT3.Name = "lblTT3";
            this.lblTT3.Size = new System.Drawing.Size(41, 13);
            this.lblTT3.TabIndex = 4;
            this.lblTT3.Text = "Symbol";
            // 
            // lblTT2
            // 
            this.lblTT2.AutoSize = true;
            this.lblTT2.Enabled = false;
            this.lblTT2.Location = new System.Drawing.Point(299, 4);
            this.lblTT2.Name = "lblTT2";
            this.lblTT2.Size = new System.Drawing.Size(36, 13);
            this.lblTT2.TabIndex = 2;
            this.lblTT2.Text = "Grupa";
            // 
            // cmbTTFKObEw
            // 
            this.cmbTTFKObEw._NazwaPola = "Deklaracja VAT: Grupa";
            this.cmbTTFKObEw._PierwszaWartosc = -1;
            this.cmbTTFKObEw._Wymagane = true;
            this.cmbTTFKObEw.AddItemSeparator = ';';
            this.cmbTTFKObEw.AutoCompletion = true;
            this.cmbTTFKObEw.AutoDropDown = true;
            this.cmbTTFKObEw.BtnSzukajVisible = true;
            this.cmbTTFKObEw.Caption = "";
            this.cmbTTFKObEw.CaptionHeight = 17;
            this.cmbTTFKObEw.CaptionStyle = style17;
            this.cmbTTFKObEw.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbTTFKObEw.ColumnCaptionHeight = 17;
            this.cmbTTFKObEw.ColumnFooterHeight = 17;
            this.cmbTTFKObEw.ColumnWidth = 100;
            this.cmbTTFKObEw.ContentHeight = 15;
            this.cmbTTFKObEw.DataSource = this.bdsTTFKObEw;
            this.cmbTTFKObEw.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbTTFKObEw.DisplayMember = "SySlow";
            this.cmbTTFKObEw.DropDownWidth = 300;
            this.cmbTTFKObEw.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbTTFKObEw.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbTTFKObEw.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTTFKObEw.EditorHeight = 15;
            this.cmbTTFKObEw.Enabled = false;
            this.cmbTTFKObEw.EvenRowStyle = style18;
            this.cmbTTFKObEw.ExtendRightColumn = true;
            this.cmbTTFKObEw.FooterStyle = style19;
            this.cmbTTFKObEw.HeadingStyle = style20;
            this.cmbTTFKObEw.HighLightRowStyle = style21;
            this.cmbTTFKObEw.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbTTFKObEw.Images"))));
            this.cmbTTFKObEw.ItemHeight = 15;
            this.cmbTTFKObEw.KolumnaOpisu = null;
            this.cmbTTFKObEw.KontrolkaOpisu = null;
            this.cmbTTFKObEw.LimitToList = true;
            this.cmbTTFKObEw.Location = new System.Drawing.Point(341, 1);
            this.cmbTTFKObEw.MatchEntryTimeout = ((long)(2000));
            this.cmbTTFKObEw.MaxDropDownItems = ((short)(20));
            this.cmbTTFKObEw.MaxLength = 32767;
            this.cmbTTFKObEw.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbTTFKObEw.Name = "cmbTTFKObEw";
            this.cmbTTFKObEw.NullText = null;
            this.cmbTTFKObEw.OddRowStyle = style22;
            this.cmbTTFKObEw.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbTTFKObEw.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTTFKObEw.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbTTFKObEw.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbTTFKObEw.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbTTFKObEw.SelectedStyle = style23;
            this.cmbTTFKObEw.Size = new System.Drawing.Size(80, 21);
            this.cmbTTFKObEw.Style = style24;
            this.cmbTTFKObEw.SuperBack = true;
            this.cmbTTFKObEw.TabIndex = 3;
            this.cmbTTFKObEw.ValueMember = "SySlow";
            this.cmbTTFKObEw.BtnSzukajClick += new System.EventHandler(this.cmbTTFKObEw_BtnSzukajClick);
            this.cmbTTFKObEw.TextChanged += new System.EventHandler(this.cmbTTFKObEw_TextChanged);
            this.cmbTTFKObEw.PropBag = resources.GetString("cmbTTFKObEw.PropBag");
            // 
            // bdsTTFKObEw
            // 
            this.bdsTTFKObEw.DataMember = "FKObEwCtrl";
            this.bdsTTFKObEw.DataSource = this.dsTT;
            // 
            // chkTransakcjaTrojstronna
            // 
            this.chkTransakcjaTrojstronna.AutoSize = true;
            this.chkTransakcjaTrojstronna.Location = new System.Drawing.Point(3, 2);
            this.chkTransakcjaTrojstronna.Name = "chkTransakcjaTrojstronna";
            this.chkTransakcjaTrojstronna.Size = new System.Drawing.Size(131, 17);
            this.chkTransakcjaTrojstronna.TabIndex = 0;
            this.chkTransakcjaTrojstronna.Text = "Transakcja trójstronna";
            this.chkTransakcjaTrojstronna.UseVisualStyleBackColor = true;
            this.chkTransakcjaTrojstronna.CheckedChanged += new System.EventHandler(this.chkTransakcjaTrojstronna_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dtpVATNalezny);
            this.panel1.Controls.Add(this.dtpVATNaliczony);
            this.panel1.Controls.Add(this.cmbOkres);
            this.panel1.Controls.Add(this.chkCzyVatNalezny);
            this.panel1.Controls.Add(this.chkKorekta);
            this.panel1.Controls.Add(this.chkCzyVatNaliczony);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(962, 23);
            this.panel1.TabIndex = 3;
            // 
            // dtpVATNalezny
            // 
            this.dtpVATNalezny._NazwaPola = "Deklaracja VAT: Data zobowiązania podatkowego";
            this.dtpVATNalezny._Wymagane = true;
            this.dtpVATNalezny.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpVATNalezny.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpVATNalezny.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpVATNalezny.EmptyAsNull = true;
            this.dtpVATNalezny.Enabled = false;
            this.dtpVATNalezny.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpVATNalezny.Location = new System.Drawing.Point(190, 0);
            this.dtpVATNalezny.Name = "dtpVATNalezny";
            this.dtpVATNalezny.Size = new System.Drawing.Size(137, 20);
            this.dtpVATNalezny.TabIndex = 1;
            this.dtpVATNalezny.Tag = null;
            this.dtpVATNalezny.ValueChanged += new System.EventHandler(this.dtpVATNalezny_ValueChanged);
            // 
            // dtpVATNaliczony
            // 
            this.dtpVATNaliczony._NazwaPola = "Deklaracja VAT: Data zobowiązania podatkowego";
            this.dtpVATNaliczony._Wymagane = true;
            this.dtpVATNaliczony.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.dtpVATNaliczony.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dtpVATNaliczony.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpVATNaliczony.EmptyAsNull = true;
            this.dtpVATNaliczony.Enabled = false;
            this.dtpVATNaliczony.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpVATNaliczony.Location = new System.Drawing.Point(461, 0);
            this.dtpVATNaliczony.Name = "dtpVATNaliczony";
            this.dtpVATNaliczony.Size = new System.Drawing.Size(136, 20);
            this.dtpVATNaliczony.TabIndex = 3;
            this.dtpVATNaliczony.Tag = null;
            this.dtpVATNaliczony.ValueChanged += new System.EventHandler(this.dtpVATNaliczony_ValueChanged);
            // 
            // cmbOkres
            // 
            this.cmbOkres._NazwaPola = "Deklaracja VAT: Faktura wymaga sporządzenia korekty deklaracji VAT z okresu";
            this.cmbOkres._PierwszaWartosc = -1;
            this.cmbOkres._Wymagane = true;
            this.cmbOkres.AddItemSeparator = ';';
            this.cmbOkres.AutoCompletion = true;
            this.cmbOkres.AutoDropDown = true;
            this.cmbOkres.Caption = "";
            this.cmbOkres.CaptionHeight = 17;
            this.cmbOkres.CaptionStyle = style25;
            this.cmbOkres.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkres.ColumnCaptionHeight = 17;
            this.cmbOkres.ColumnFooterHeight = 17;
            this.cmbOkres.ColumnWidth = 100;
            this.cmbOkres.ContentHeight = 15;
            this.cmbOkres.DataSource = this.bdsOkresy;
            this.cmbOkres.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkres.DisplayMember = "OkresOpis";
            this.cmbOkres.DropDownWidth = 220;
            this.cmbOkres.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkres.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkres.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkres.EditorHeight = 15;
            this.cmbOkres.Enabled = false;
            this.cmbOkres.EvenRowStyle = style26;
            this.cmbOkres.ExtendRightColumn = true;
            this.cmbOkres.FooterStyle = style27;
            this.cmbOkres.HeadingStyle = style28;
            this.cmbOkres.HighLightRowStyle = style29;
            this.cmbOkres.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkres.Images"))));
            this.cmbOkres.ItemHeight = 15;
            this.cmbOkres.KolumnaOpisu = "Opis";
            this.cmbOkres.KontrolkaOpisu = null;
            this.cmbOkres.LimitToList = true;
            this.cmbOkres.Location = new System.Drawing.Point(803, 0);
            this.cmbOkres.MatchEntryTimeout = ((long)(2000));
            this.cmbOkres.MaxDropDownItems = ((short)(20));
            this.cmbOkres.MaxLength = 32767;
            this.cmbOkres.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkres.Name = "cmbOkres";
            this.cmbOkres.NullText = null;
            this.cmbOkres.OddRowStyle = style30;
            this.cmbOkres.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkres.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkres.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkres.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkres.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkres.SelectedStyle = style31;
            this.cmbOkres.Size = new System.Drawing.Size(134, 21);
            this.cmbOkres.Style = style32;
            this.cmbOkres.SuperBack = true;
            this.cmbOkres.TabIndex = 5;
            this.cmbOkres.ValueMember = "OkresOpis";
            this.cmbOkres._CustomValidation += new Infra.Formy.ValidateControl(this.cmbOkres__CustomValidation);
            this.cmbOkres.TextChanged += new System.EventHandler(this.cmbOkres_TextChanged);
            this.cmbOkres.PropBag = resources.GetString("cmbOkres.PropBag");
            // 
            // bdsOkresy
            // 
            this.bdsOkresy.DataMember = "FKOkresySprawozdawczeWczesniejszeCntrl";
            this.bdsOkresy.DataSource = this.dsMain;
            // 
            // dsMain
            // 
            this.dsMain.DataSetName = "DSOknoDokumentu";
            this.dsMain.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // chkCzyVatNalezny
            // 
            this.chkCzyVatNalezny.AutoSize = true;
            this.chkCzyVatNalezny.Location = new System.Drawing.Point(3, 4);
            this.chkCzyVatNalezny.Name = "chkCzyVatNalezny";
            this.chkCzyVatNalezny.Size = new System.Drawing.Size(89, 17);
            this.chkCzyVatNalezny.TabIndex = 0;
            this.chkCzyVatNalezny.Text = "VAT należny:";
            this.chkCzyVatNalezny.UseVisualStyleBackColor = true;
            this.chkCzyVatNalezny.CheckedChanged += new System.EventHandler(this.chkCzyVatNalezny_CheckedChanged);
            // 
            // chkKorekta
            // 
            this.chkKorekta.AutoSize = true;
            this.chkKorekta.Location = new System.Drawing.Point(613, 2);
            this.chkKorekta.Name = "chkKorekta";
            this.chkKorekta.Size = new System.Drawing.Size(178, 17);
            this.chkKorekta.TabIndex = 4;
            this.chkKorekta.Text = "Korekta deklaracji VAT z okresu";
            this.chkKorekta.UseVisualStyleBackColor = true;
            this.chkKorekta.CheckedChanged += new System.EventHandler(this.chkKorekta_CheckedChanged);
            // 
            // chkCzyVatNaliczony
            // 
            this.chkCzyVatNaliczony.AutoSize = true;
            this.chkCzyVatNaliczony.Location = new System.Drawing.Point(343, 4);
            this.chkCzyVatNaliczony.Name = "chkCzyVatNaliczony";
            this.chkCzyVatNaliczony.Size = new System.Drawing.Size(97, 17);
            this.chkCzyVatNaliczony.TabIndex = 2;
            this.chkCzyVatNaliczony.Text = "VAT naliczony:";
            this.chkCzyVatNaliczony.UseVisualStyleBackColor = true;
            this.chkCzyVatNaliczony.CheckedChanged += new System.EventHandler(this.chkCzyVatNaliczony_CheckedChanged);
            // 
            // pnlObowiazekVAT
            // 
            this.pnlObowiazekVAT.Controls.Add(this.txtMoment);
            this.pnlObowiazekVAT.Controls.Add(this.cmbMoment);
            this.pnlObowiazekVAT.Controls.Add(this.lblMoment);
            this.pnlObowiazekVAT.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlObowiazekVAT.Location = new System.Drawing.Point(3, 39);
            this.pnlObowiazekVAT.Name = "pnlObowiazekVAT";
            this.pnlObowiazekVAT.Size = new System.Drawing.Size(962, 23);
            this.pnlObowiazekVAT.TabIndex = 1;
            // 
            // txtMoment
            // 
            this.txtMoment._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtMoment._NazwaPola = "Deklaracja VAT: Zapłaty";
            this.txtMoment._PoleWymagane = false;
            this.txtMoment._PowiekszajPierwszaLitere = false;
            this.txtMoment.EditMask = null;
            this.txtMoment.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtMoment.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtMoment.ErrorInfo.ShowErrorMessage = false;
            this.txtMoment.Location = new System.Drawing.Point(461, 1);
            this.txtMoment.Name = "txtMoment";
            this.txtMoment.NullText = null;
            this.txtMoment.ReadOnly = true;
            this.txtMoment.Size = new System.Drawing.Size(476, 20);
            this.txtMoment.TabIndex = 2;
            this.txtMoment.TabStop = false;
            this.txtMoment.Tag = null;
            this.txtMoment.Value = "";
            // 
            // cmbMoment
            // 
            this.cmbMoment._NazwaPola = "Deklaracja VAT: Moment powstania obowiązku VAT";
            this.cmbMoment._PierwszaWartosc = -1;
            this.cmbMoment._PozwalajNaPustyWybor = true;
            this.cmbMoment._Wymagane = false;
            this.cmbMoment.AddItemSeparator = ';';
            this.cmbMoment.AutoCompletion = true;
            this.cmbMoment.AutoDropDown = true;
            this.cmbMoment.BtnSzukajVisible = true;
            this.cmbMoment.Caption = "";
            this.cmbMoment.CaptionHeight = 17;
            this.cmbMoment.CaptionStyle = style33;
            this.cmbMoment.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbMoment.ColumnCaptionHeight = 17;
            this.cmbMoment.ColumnFooterHeight = 17;
            this.cmbMoment.ContentHeight = 15;
            this.cmbMoment.DataSource = this.bdsMoment;
            this.cmbMoment.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbMoment.DisplayMember = "SyFunKwVat";
            this.cmbMoment.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightDown;
            this.cmbMoment.DropDownWidth = 600;
            this.cmbMoment.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbMoment.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbMoment.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbMoment.EditorHeight = 15;
            this.cmbMoment.EvenRowStyle = style34;
            this.cmbMoment.ExtendRightColumn = true;
            this.cmbMoment.FooterStyle = style35;
            this.cmbMoment.HeadingStyle = style36;
            this.cmbMoment.HighLightRowStyle = style37;
            this.cmbMoment.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbMoment.Images"))));
            this.cmbMoment.ItemHeight = 15;
            this.cmbMoment.KolumnaOpisu = "NzFunkcji1";
            this.cmbMoment.KontrolkaOpisu = this.txtMoment;
            this.cmbMoment.LimitToList = true;
            this.cmbMoment.Location = new System.Drawing.Point(222, 0);
            this.cmbMoment.MatchEntryTimeout = ((long)(2000));
            this.cmbMoment.MaxDropDownItems = ((short)(20));
            this.cmbMoment.MaxLength = 32767;
            this.cmbMoment.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbMoment.Name = "cmbMoment";
            this.cmbMoment.NullText = null;
            this.cmbMoment.OddRowStyle = style38;
            this.cmbMoment.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbMoment.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbMoment.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbMoment.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbMoment.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbMoment.SelectedStyle = style39;
            this.cmbMoment.Size = new System.Drawing.Size(188, 21);
            this.cmbMoment.Style = style40;
            this.cmbMoment.SuperBack = true;
            this.cmbMoment.TabIndex = 1;
            this.cmbMoment.ValueMember = "SyFunKwVat";
            this.cmbMoment.BtnSzukajClick += new System.EventHandler(this.cmbMoment_BtnSzukajClick);
            this.cmbMoment.TextChanged += new System.EventHandler(this.cmbMoment_TextChanged);
            this.cmbMoment.PropBag = resources.GetString("cmbMoment.PropBag");
            // 
            // bdsMoment
            // 
            this.bdsMoment.DataMember = "FKFunKwVat";
            this.bdsMoment.DataSource = this.dsMain;
            // 
            // lblMoment
            // 
            this.lblMoment.AutoSize = true;
            this.lblMoment.Location = new System.Drawing.Point(0, 4);
            this.lblMoment.Name = "lblMoment";
            this.lblMoment.Size = new System.Drawing.Size(177, 13);
            this.lblMoment.TabIndex = 0;
            this.lblMoment.Text = "Moment powstania obowiązku VAT:";
            // 
            // pnlDataZobowiazaniaZChk
            // 
            this.pnlDataZobowiazaniaZChk.Controls.Add(this.cmbCzyPozycjeFakturyWWalucie);
            this.pnlDataZobowiazaniaZChk.Controls.Add(this.label2);
            this.pnlDataZobowiazaniaZChk.Controls.Add(this.cmbCzyVATNaPodstawieFaktury);
            this.pnlDataZobowiazaniaZChk.Controls.Add(this.label1);
            this.pnlDataZobowiazaniaZChk.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDataZobowiazaniaZChk.Location = new System.Drawing.Point(3, 16);
            this.pnlDataZobowiazaniaZChk.Name = "pnlDataZobowiazaniaZChk";
            this.pnlDataZobowiazaniaZChk.Size = new System.Drawing.Size(962, 23);
            this.pnlDataZobowiazaniaZChk.TabIndex = 0;
            // 
            // cmbCzyPozycjeFakturyWWalucie
            // 
            this.cmbCzyPozycjeFakturyWWalucie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCzyPozycjeFakturyWWalucie.FormattingEnabled = true;
            this.cmbCzyPozycjeFakturyWWalucie.Location = new System.Drawing.Point(613, 0);
            this.cmbCzyPozycjeFakturyWWalucie.Name = "cmbCzyPozycjeFakturyWWalucie";
            this.cmbCzyPozycjeFakturyWWalucie.Size = new System.Drawing.Size(178, 21);
            this.cmbCzyPozycjeFakturyWWalucie.TabIndex = 3;
            this.cmbCzyPozycjeFakturyWWalucie.SelectedIndexChanged += new System.EventHandler(this.cmbCzyPozycjeFakturyWWalucie_SelectedIndexChanged);
            this.cmbCzyPozycjeFakturyWWalucie.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbCzyPozycjeFakturyWWalucie_Format);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(458, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Pozycje faktury w walucie:";
            // 
            // cmbCzyVATNaPodstawieFaktury
            // 
            this.cmbCzyVATNaPodstawieFaktury.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCzyVATNaPodstawieFaktury.FormattingEnabled = true;
            this.cmbCzyVATNaPodstawieFaktury.Location = new System.Drawing.Point(222, 0);
            this.cmbCzyVATNaPodstawieFaktury.Name = "cmbCzyVATNaPodstawieFaktury";
            this.cmbCzyVATNaPodstawieFaktury.Size = new System.Drawing.Size(188, 21);
            this.cmbCzyVATNaPodstawieFaktury.TabIndex = 1;
            this.cmbCzyVATNaPodstawieFaktury.SelectedIndexChanged += new System.EventHandler(this.cmbCzyVATNaPodstawieFaktury_SelectedIndexChanged);
            this.cmbCzyVATNaPodstawieFaktury.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbCzyVATNaPodstawieFaktury_Format);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(207, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Czy ew. VAT na podstawie pozycji faktury:";
            // 
            // UcEwidencjaVATWN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbVAT);
            this.Name = "UcEwidencjaVATWN";
            this.Size = new System.Drawing.Size(968, 112);
            ((System.ComponentModel.ISupportInitialize)(this.infraC1Combo2)).EndInit();
            this.grbVAT.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTTNaSkrKth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTTSyKth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsTTKth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsTT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTTFKObEw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsTTFKObEw)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpVATNalezny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpVATNaliczony)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMain)).EndInit();
            this.pnlObowiazekVAT.ResumeLayout(false);
            this.pnlObowiazekVAT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMoment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMoment)).EndInit();
            this.pnlDataZobowiazaniaZChk.ResumeLayout(false);
            this.pnlDataZobowiazaniaZChk.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Infra.Formy.InfraC1Combo infraC1Combo2;
        private System.Windows.Forms.GroupBox grbVAT;
        private Infra.Formy.InfraC1Combo cmbOkres;
        private System.Windows.Forms.CheckBox chkKorekta;
        private System.Windows.Forms.Panel pnlObowiazekVAT;
        private Infra.Formy.InfraTextBox txtMoment;
        private Infra.Formy.InfraC1Combo cmbMoment;
        private System.Windows.Forms.BindingSource bdsMoment;
        private DSOknoDokumentu dsMain;
        private System.Windows.Forms.Label lblMoment;
        private System.Windows.Forms.Panel pnlDataZobowiazaniaZChk;
        private System.Windows.Forms.ComboBox cmbCzyVATNaPodstawieFaktury;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource bdsOkresy;
        private System.Windows.Forms.ComboBox cmbCzyPozycjeFakturyWWalucie;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkCzyVatNalezny;
        private System.Windows.Forms.CheckBox chkCzyVatNaliczony;
        private Infra.Formy.InfraDateEdit dtpVATNalezny;
        private Infra.Formy.InfraDateEdit dtpVATNaliczony;
        private Infra.Formy.InfraTextBox txtTTNaSkrKth;
        private System.Windows.Forms.Label lblTT1;
        private System.Windows.Forms.Label lblTT4;
        private Infra.Formy.InfraC1Combo cmbTTSyKth;
        private System.Windows.Forms.BindingSource bdsTTKth;
        private DSOknoDokumentuTT dsTT;
        private System.Windows.Forms.Label lblTT3;
        private System.Windows.Forms.Label lblTT2;
        private Infra.Formy.InfraC1Combo cmbTTFKObEw;
        private System.Windows.Forms.BindingSource bdsTTFKObEw;
        private System.Windows.Forms.CheckBox chkTransakcjaTrojstronna;
    }
}
