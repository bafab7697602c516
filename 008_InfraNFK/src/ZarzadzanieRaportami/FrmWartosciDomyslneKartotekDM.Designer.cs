namespace Infra.NFK.ZarzadzanieRaportami
{
  partial class FrmWartosciDomyslneKartotekDM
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

    #region Windows Form Designer generated code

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWartosciDomyslneKartotekDM));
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
      this.panel1 = new System.Windows.Forms.Panel();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.pnlWyborKont = new Infra.Formy.InfraExpanderPanel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.rbWyborKontWprowadzane = new System.Windows.Forms.RadioButton();
      this.rbWyborKontWgDef = new System.Windows.Forms.RadioButton();
      this.lblWyborKontOpis = new System.Windows.Forms.Label();
      this.cmbWyborKontDef = new Infra.Formy.InfraC1Combo();
      this.bdsWyborKontSymb = new System.Windows.Forms.BindingSource(this.components);
      this.dgDefWybKont = new Infra.Formy.InfraFlexGrid();
      this.bdsWybKont = new System.Windows.Forms.BindingSource(this.components);
      this.dsWybKont = new Infra.NFK.ZarzadzanieRaportami.DSWybKont();
      this.panel3 = new System.Windows.Forms.Panel();
      this.chkKartotekiZerowe = new System.Windows.Forms.CheckBox();
      this.cmbUporzadkowanie = new Infra.Formy.InfraC1Combo();
      this.bdsUporzadkowanieSymbol = new System.Windows.Forms.BindingSource(this.components);
      this.label6 = new System.Windows.Forms.Label();
      this.cmbKontaPrzeciwstawne = new Infra.Formy.InfraCombo();
      this.bdsKontaPrzeciwstawne = new System.Windows.Forms.BindingSource(this.components);
      this.dsWartDomyslne = new Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneKartotek();
      this.label5 = new System.Windows.Forms.Label();
      this.cmbPoziomKontPoziom = new Infra.Formy.InfraCombo();
      this.bdsPoziomKont = new System.Windows.Forms.BindingSource(this.components);
      this.label4 = new System.Windows.Forms.Label();
      this.cmbPoziomKontRodzaj = new Infra.Formy.InfraCombo();
      this.label8 = new System.Windows.Forms.Label();
      this.cmbObiektyEwidencyjne = new Infra.Formy.InfraCombo();
      this.label14 = new System.Windows.Forms.Label();
      this.cmbObiektyEwidencyjneSymbole = new Infra.Formy.InfraCheckBoxComboBox();
      this.bdsObiekty = new System.Windows.Forms.BindingSource(this.components);
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.cmbOkresDo = new Infra.Formy.InfraC1Combo();
      this.bdsOkresyMcDo = new System.Windows.Forms.BindingSource(this.components);
      this.label17 = new System.Windows.Forms.Label();
      this.cmbOkresOd = new Infra.Formy.InfraC1Combo();
      this.bdsOkresyMcOd = new System.Windows.Forms.BindingSource(this.components);
      this.cmbWzorzecPrezentacji = new Infra.Formy.InfraC1Combo();
      this.bdsWzorzecPrezentacji = new System.Windows.Forms.BindingSource(this.components);
      this.lstStatusDokumentow = new System.Windows.Forms.CheckedListBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.btnAnuluj = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
      this.walRodzajKont = new Infra.Formy.KomponentDoWalidacji(this.components);
      this.walStatusDok = new Infra.Formy.KomponentDoWalidacji(this.components);
      this.panel1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlWyborKont)).BeginInit();
      this.pnlWyborKont.ZawartoscGora.SuspendLayout();
      this.pnlWyborKont.ZawartoscRozwinieta.SuspendLayout();
      this.pnlWyborKont.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbWyborKontDef)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsWyborKontSymb)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgDefWybKont)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsWybKont)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsWybKont)).BeginInit();
      this.panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanie)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieSymbol)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsKontaPrzeciwstawne)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsPoziomKont)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbObiektyEwidencyjneSymbole)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsObiekty)).BeginInit();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbOkresDo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacji)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecPrezentacji)).BeginInit();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.groupBox2);
      this.panel1.Controls.Add(this.groupBox1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding(8);
      this.panel1.Size = new System.Drawing.Size(695, 508);
      this.panel1.TabIndex = 0;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.tableLayoutPanel1);
      this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBox2.Location = new System.Drawing.Point(8, 147);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Padding = new System.Windows.Forms.Padding(8, 6, 8, 8);
      this.groupBox2.Size = new System.Drawing.Size(679, 353);
      this.groupBox2.TabIndex = 1;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Parametry dodatkowe";
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.pnlWyborKont, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 19);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(663, 326);
      this.tableLayoutPanel1.TabIndex = 20;
      // 
      // pnlWyborKont
      // 
      this.pnlWyborKont.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlWyborKont.Location = new System.Drawing.Point(0, 0);
      this.pnlWyborKont.Margin = new System.Windows.Forms.Padding(0);
      this.pnlWyborKont.Name = "pnlWyborKont";
      this.pnlWyborKont.Size = new System.Drawing.Size(663, 151);
      this.pnlWyborKont.TabIndex = 19;
      // 
      // pnlWyborKont.ZawartoscGora
      // 
      this.pnlWyborKont.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
      this.pnlWyborKont.ZawartoscGora.Controls.Add(this.cmbWyborKontDef);
      this.pnlWyborKont.ZawartoscGora.Controls.Add(this.panel4);
      this.pnlWyborKont.ZawartoscGora.Controls.Add(this.rbWyborKontWprowadzane);
      this.pnlWyborKont.ZawartoscGora.Controls.Add(this.rbWyborKontWgDef);
      this.pnlWyborKont.ZawartoscGora.Controls.Add(this.lblWyborKontOpis);
      this.pnlWyborKont.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlWyborKont.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
      this.pnlWyborKont.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
      this.pnlWyborKont.ZawartoscGora.Name = "ZawartoscGora";
      this.pnlWyborKont.ZawartoscGora.Size = new System.Drawing.Size(633, 30);
      this.pnlWyborKont.ZawartoscGora.TabIndex = 0;
      // 
      // pnlWyborKont.ZawartoscRozwinieta
      // 
      this.pnlWyborKont.ZawartoscRozwinieta.Controls.Add(this.dgDefWybKont);
      this.pnlWyborKont.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlWyborKont.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
      this.pnlWyborKont.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
      this.pnlWyborKont.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
      this.pnlWyborKont.ZawartoscRozwinieta.Size = new System.Drawing.Size(663, 121);
      this.pnlWyborKont.ZawartoscRozwinieta.TabIndex = 0;
      // 
      // panel4
      // 
      this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel4.Location = new System.Drawing.Point(266, 4);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(1, 20);
      this.panel4.TabIndex = 14;
      // 
      // rbWyborKontWprowadzane
      // 
      this.rbWyborKontWprowadzane.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.rbWyborKontWprowadzane.AutoSize = true;
      this.rbWyborKontWprowadzane.Location = new System.Drawing.Point(123, -70);
      this.rbWyborKontWprowadzane.Name = "rbWyborKontWprowadzane";
      this.rbWyborKontWprowadzane.Size = new System.Drawing.Size(93, 17);
      this.rbWyborKontWprowadzane.TabIndex = 12;
      this.rbWyborKontWprowadzane.TabStop = true;
      this.rbWyborKontWprowadzane.Text = "Wprowadzany";
      this.rbWyborKontWprowadzane.UseVisualStyleBackColor = true;
      this.rbWyborKontWprowadzane.CheckedChanged += new System.EventHandler(this.rbWyborKont_CheckedChanged);
      // 
      // rbWyborKontWgDef
      // 
      this.rbWyborKontWgDef.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.rbWyborKontWgDef.AutoSize = true;
      this.rbWyborKontWgDef.Location = new System.Drawing.Point(291, -70);
      this.rbWyborKontWgDef.Name = "rbWyborKontWgDef";
      this.rbWyborKontWgDef.Size = new System.Drawing.Size(102, 17);
      this.rbWyborKontWgDef.TabIndex = 11;
      this.rbWyborKontWgDef.TabStop = true;
      this.rbWyborKontWgDef.Text = "Według definicji";
      this.rbWyborKontWgDef.UseVisualStyleBackColor = true;
      this.rbWyborKontWgDef.CheckedChanged += new System.EventHandler(this.rbWyborKont_CheckedChanged);
      // 
      // lblWyborKontOpis
      // 
      this.lblWyborKontOpis.AutoSize = true;
      this.lblWyborKontOpis.Location = new System.Drawing.Point(7, 8);
      this.lblWyborKontOpis.Name = "lblWyborKontOpis";
      this.lblWyborKontOpis.Size = new System.Drawing.Size(65, 13);
      this.lblWyborKontOpis.TabIndex = 10;
      this.lblWyborKontOpis.Text = "Wybór kont:";
      // 
      // cmbWyborKontDef
      // 
      this.cmbWyborKontDef._NazwaPola = "Wybór kont - definicja";
      this.cmbWyborKontDef._PierwszaWartosc = 0;
      this.cmbWyborKontDef._Wymagane = true;
      this.cmbWyborKontDef.AddItemSeparator = ';';
      this.cmbWyborKontDef.BtnSzukajVisible = true;
      this.cmbWyborKontDef.Caption = "";
      this.cmbWyborKontDef.CaptionHeight = 17;
      this.cmbWyborKontDef.CaptionStyle = style1;
      this.cmbWyborKontDef.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.cmbWyborKontDef.ColumnCaptionHeight = 17;
      this.cmbWyborKontDef.ColumnFooterHeight = 17;
      this.cmbWyborKontDef.ColumnWidth = 100;
      this.cmbWyborKontDef.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
      this.cmbWyborKontDef.ContentHeight = 15;
      this.cmbWyborKontDef.DataSource = this.bdsWyborKontSymb;
      this.cmbWyborKontDef.DeadAreaBackColor = System.Drawing.Color.Empty;
      this.cmbWyborKontDef.DisplayMember = "Kod";
      this.cmbWyborKontDef.EditorBackColor = System.Drawing.SystemColors.Window;
      this.cmbWyborKontDef.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cmbWyborKontDef.EditorForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbWyborKontDef.EditorHeight = 15;
      this.cmbWyborKontDef.EvenRowStyle = style2;
      this.cmbWyborKontDef.ExtendRightColumn = true;
      this.cmbWyborKontDef.FooterStyle = style3;
      this.cmbWyborKontDef.HeadingStyle = style4;
      this.cmbWyborKontDef.HighLightRowStyle = style5;
      this.cmbWyborKontDef.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWyborKontDef.Images"))));
      this.cmbWyborKontDef.ItemHeight = 15;
      this.cmbWyborKontDef.KolumnaOpisu = null;
      this.cmbWyborKontDef.KontrolkaOpisu = null;
      this.cmbWyborKontDef.Location = new System.Drawing.Point(428, 4);
      this.cmbWyborKontDef.MatchEntryTimeout = ((long)(2000));
      this.cmbWyborKontDef.MaxDropDownItems = ((short)(20));
      this.cmbWyborKontDef.MaxLength = 32767;
      this.cmbWyborKontDef.MouseCursor = System.Windows.Forms.Cursors.Default;
      this.cmbWyborKontDef.Name = "cmbWyborKontDef";
      this.cmbWyborKontDef.NullText = null;
      this.cmbWyborKontDef.OddRowStyle = style6;
      this.cmbWyborKontDef.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
      this.cmbWyborKontDef.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbWyborKontDef.RowDivider.Color = System.Drawing.Color.DarkGray;
      this.cmbWyborKontDef.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
      this.cmbWyborKontDef.RowSubDividerColor = System.Drawing.Color.DarkGray;
      this.cmbWyborKontDef.SelectedStyle = style7;
      this.cmbWyborKontDef.Size = new System.Drawing.Size(179, 21);
      this.cmbWyborKontDef.Style = style8;
      this.cmbWyborKontDef.TabIndex = 16;
      this.cmbWyborKontDef.ValueMember = "Kod";
      this.cmbWyborKontDef.BtnSzukajClick += new System.EventHandler(this.cmbWyborKontDef_BtnSzukajClick);
      this.cmbWyborKontDef.PropBag = resources.GetString("cmbWyborKontDef.PropBag");
      // 
      // bdsWyborKontSymb
      // 
      this.bdsWyborKontSymb.DataSource = typeof(Infra.Typy.KodOpis);
      this.bdsWyborKontSymb.CurrentChanged += new System.EventHandler(this.bdsWyborKontSymb_CurrentChanged);
      // 
      // dgDefWybKont
      // 
      this.dgDefWybKont.AutoSearchDelay = 5D;
      this.dgDefWybKont.ColumnInfo = resources.GetString("dgDefWybKont.ColumnInfo");
      this.dgDefWybKont.DataSource = this.bdsWybKont;
      this.dgDefWybKont.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgDefWybKont.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.dgDefWybKont.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
      this.dgDefWybKont.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
      this.dgDefWybKont.Location = new System.Drawing.Point(0, 0);
      this.dgDefWybKont.Name = "dgDefWybKont";
      this.dgDefWybKont.OriginalFilter = "";
      this.dgDefWybKont.Rows.Count = 2;
      this.dgDefWybKont.Rows.DefaultSize = 17;
      this.dgDefWybKont.Rows.Fixed = 2;
      this.dgDefWybKont.Size = new System.Drawing.Size(663, 121);
      this.dgDefWybKont.StyleInfo = resources.GetString("dgDefWybKont.StyleInfo");
      this.dgDefWybKont.TabIndex = 0;
      // 
      // bdsWybKont
      // 
      this.bdsWybKont.DataMember = "FKWyborKontDef";
      this.bdsWybKont.DataSource = this.dsWybKont;
      this.bdsWybKont.Filter = "";
      // 
      // dsWybKont
      // 
      this.dsWybKont.DataSetName = "DSWybKont";
      this.dsWybKont.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this.chkKartotekiZerowe);
      this.panel3.Controls.Add(this.cmbUporzadkowanie);
      this.panel3.Controls.Add(this.label6);
      this.panel3.Controls.Add(this.cmbKontaPrzeciwstawne);
      this.panel3.Controls.Add(this.label5);
      this.panel3.Controls.Add(this.cmbPoziomKontPoziom);
      this.panel3.Controls.Add(this.label4);
      this.panel3.Controls.Add(this.cmbPoziomKontRodzaj);
      this.panel3.Controls.Add(this.label8);
      this.panel3.Controls.Add(this.cmbObiektyEwidencyjne);
      this.panel3.Controls.Add(this.label14);
      this.panel3.Controls.Add(this.cmbObiektyEwidencyjneSymbole);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel3.Location = new System.Drawing.Point(0, 151);
      this.panel3.Margin = new System.Windows.Forms.Padding(0);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(663, 175);
      this.panel3.TabIndex = 20;
      // 
      // chkKartotekiZerowe
      // 
      this.chkKartotekiZerowe.AutoSize = true;
      this.chkKartotekiZerowe.Location = new System.Drawing.Point(123, 38);
      this.chkKartotekiZerowe.Name = "chkKartotekiZerowe";
      this.chkKartotekiZerowe.Size = new System.Drawing.Size(168, 17);
      this.chkKartotekiZerowe.TabIndex = 15;
      this.chkKartotekiZerowe.Text = "Uwzględniać kartoteki zerowe";
      this.chkKartotekiZerowe.UseVisualStyleBackColor = true;
      // 
      // cmbUporzadkowanie
      // 
      this.cmbUporzadkowanie._NazwaPola = "Uporządkowanie wg:";
      this.cmbUporzadkowanie._PierwszaWartosc = -1;
      this.cmbUporzadkowanie._Wymagane = false;
      this.cmbUporzadkowanie.AddItemSeparator = ';';
      this.cmbUporzadkowanie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbUporzadkowanie.BtnSzukajVisible = true;
      this.cmbUporzadkowanie.Caption = "";
      this.cmbUporzadkowanie.CaptionHeight = 17;
      this.cmbUporzadkowanie.CaptionStyle = style9;
      this.cmbUporzadkowanie.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.cmbUporzadkowanie.ColumnCaptionHeight = 17;
      this.cmbUporzadkowanie.ColumnFooterHeight = 17;
      this.cmbUporzadkowanie.ColumnWidth = 100;
      this.cmbUporzadkowanie.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
      this.cmbUporzadkowanie.ContentHeight = 15;
      this.cmbUporzadkowanie.DataSource = this.bdsUporzadkowanieSymbol;
      this.cmbUporzadkowanie.DeadAreaBackColor = System.Drawing.Color.Empty;
      this.cmbUporzadkowanie.DisplayMember = "Opis";
      this.cmbUporzadkowanie.EditorBackColor = System.Drawing.SystemColors.Window;
      this.cmbUporzadkowanie.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cmbUporzadkowanie.EditorForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbUporzadkowanie.EditorHeight = 15;
      this.cmbUporzadkowanie.EvenRowStyle = style10;
      this.cmbUporzadkowanie.ExtendRightColumn = true;
      this.cmbUporzadkowanie.FooterStyle = style11;
      this.cmbUporzadkowanie.HeadingStyle = style12;
      this.cmbUporzadkowanie.HighLightRowStyle = style13;
      this.cmbUporzadkowanie.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbUporzadkowanie.Images"))));
      this.cmbUporzadkowanie.ItemHeight = 15;
      this.cmbUporzadkowanie.KolumnaOpisu = null;
      this.cmbUporzadkowanie.KontrolkaOpisu = null;
      this.cmbUporzadkowanie.Location = new System.Drawing.Point(123, 141);
      this.cmbUporzadkowanie.MatchEntryTimeout = ((long)(2000));
      this.cmbUporzadkowanie.MaxDropDownItems = ((short)(20));
      this.cmbUporzadkowanie.MaxLength = 32767;
      this.cmbUporzadkowanie.MouseCursor = System.Windows.Forms.Cursors.Default;
      this.cmbUporzadkowanie.Name = "cmbUporzadkowanie";
      this.cmbUporzadkowanie.NullText = null;
      this.cmbUporzadkowanie.OddRowStyle = style14;
      this.cmbUporzadkowanie.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
      this.cmbUporzadkowanie.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbUporzadkowanie.RowDivider.Color = System.Drawing.Color.DarkGray;
      this.cmbUporzadkowanie.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
      this.cmbUporzadkowanie.RowSubDividerColor = System.Drawing.Color.DarkGray;
      this.cmbUporzadkowanie.SelectedStyle = style15;
      this.cmbUporzadkowanie.Size = new System.Drawing.Size(520, 21);
      this.cmbUporzadkowanie.Style = style16;
      this.cmbUporzadkowanie.TabIndex = 23;
      this.cmbUporzadkowanie.ValueMember = "Kod";
      this.cmbUporzadkowanie.BtnSzukajClick += new System.EventHandler(this.cmbUporzadkowanie_BtnSzukajClick);
      this.cmbUporzadkowanie.PropBag = resources.GetString("cmbUporzadkowanie.PropBag");
      // 
      // bdsUporzadkowanieSymbol
      // 
      this.bdsUporzadkowanieSymbol.DataSource = typeof(Infra.Typy.KodOpis);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(7, 145);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(107, 13);
      this.label6.TabIndex = 22;
      this.label6.Text = "Uporządkowanie wg:";
      // 
      // cmbKontaPrzeciwstawne
      // 
      this.cmbKontaPrzeciwstawne._NazwaPola = "Konta przeciwstawne";
      this.cmbKontaPrzeciwstawne._PierwszaWartosc = 0;
      this.cmbKontaPrzeciwstawne._Wymagane = true;
      this.cmbKontaPrzeciwstawne.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbKontaPrzeciwstawne.DataSource = this.bdsKontaPrzeciwstawne;
      this.cmbKontaPrzeciwstawne.DisplayMember = "NaParam";
      this.cmbKontaPrzeciwstawne.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbKontaPrzeciwstawne.FormattingEnabled = true;
      this.cmbKontaPrzeciwstawne.Location = new System.Drawing.Point(123, 114);
      this.cmbKontaPrzeciwstawne.Name = "cmbKontaPrzeciwstawne";
      this.cmbKontaPrzeciwstawne.NullText = null;
      this.cmbKontaPrzeciwstawne.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
      this.cmbKontaPrzeciwstawne.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbKontaPrzeciwstawne.Size = new System.Drawing.Size(520, 21);
      this.cmbKontaPrzeciwstawne.TabIndex = 21;
      this.cmbKontaPrzeciwstawne.ValueMember = "SyParam";
      // 
      // bdsKontaPrzeciwstawne
      // 
      this.bdsKontaPrzeciwstawne.DataMember = "FKParGlob";
      this.bdsKontaPrzeciwstawne.DataSource = this.dsWartDomyslne;
      // 
      // dsWartDomyslne
      // 
      this.dsWartDomyslne.DataSetName = "DSWartosciDomyslneKartotek";
      this.dsWartDomyslne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(7, 117);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(111, 13);
      this.label5.TabIndex = 20;
      this.label5.Text = "Konta przeciwstawne:";
      // 
      // cmbPoziomKontPoziom
      // 
      this.cmbPoziomKontPoziom._NazwaPola = "Poziom kont - poziom";
      this.cmbPoziomKontPoziom._PierwszaWartosc = 0;
      this.cmbPoziomKontPoziom._Wymagane = true;
      this.cmbPoziomKontPoziom.DataSource = this.bdsPoziomKont;
      this.cmbPoziomKontPoziom.DisplayMember = "Opis";
      this.cmbPoziomKontPoziom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbPoziomKontPoziom.FormattingEnabled = true;
      this.cmbPoziomKontPoziom.Location = new System.Drawing.Point(291, 11);
      this.cmbPoziomKontPoziom.Name = "cmbPoziomKontPoziom";
      this.cmbPoziomKontPoziom.NullText = null;
      this.cmbPoziomKontPoziom.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
      this.cmbPoziomKontPoziom.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbPoziomKontPoziom.Size = new System.Drawing.Size(134, 21);
      this.cmbPoziomKontPoziom.TabIndex = 2;
      this.cmbPoziomKontPoziom.ValueMember = "Kod";
      // 
      // bdsPoziomKont
      // 
      this.bdsPoziomKont.DataSource = typeof(Infra.Typy.KodOpis);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(7, 14);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(68, 13);
      this.label4.TabIndex = 0;
      this.label4.Text = "Poziom kont:";
      // 
      // cmbPoziomKontRodzaj
      // 
      this.cmbPoziomKontRodzaj._NazwaPola = "Poziom kont - rodzaj";
      this.cmbPoziomKontRodzaj._PierwszaWartosc = 0;
      this.cmbPoziomKontRodzaj._Wymagane = true;
      this.cmbPoziomKontRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbPoziomKontRodzaj.FormattingEnabled = true;
      this.cmbPoziomKontRodzaj.Location = new System.Drawing.Point(123, 11);
      this.cmbPoziomKontRodzaj.Name = "cmbPoziomKontRodzaj";
      this.cmbPoziomKontRodzaj.NullText = null;
      this.cmbPoziomKontRodzaj.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
      this.cmbPoziomKontRodzaj.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbPoziomKontRodzaj.Size = new System.Drawing.Size(134, 21);
      this.cmbPoziomKontRodzaj.TabIndex = 1;
      this.cmbPoziomKontRodzaj.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbPoziomKontRodzaj_Format);
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(7, 64);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(108, 13);
      this.label8.TabIndex = 16;
      this.label8.Text = "Obiekty ewidencyjne:";
      // 
      // cmbObiektyEwidencyjne
      // 
      this.cmbObiektyEwidencyjne._NazwaPola = "Obiekty ewidencyjne";
      this.cmbObiektyEwidencyjne._PierwszaWartosc = 0;
      this.cmbObiektyEwidencyjne._Wymagane = true;
      this.cmbObiektyEwidencyjne.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbObiektyEwidencyjne.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbObiektyEwidencyjne.FormattingEnabled = true;
      this.cmbObiektyEwidencyjne.Location = new System.Drawing.Point(123, 61);
      this.cmbObiektyEwidencyjne.Name = "cmbObiektyEwidencyjne";
      this.cmbObiektyEwidencyjne.NullText = null;
      this.cmbObiektyEwidencyjne.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
      this.cmbObiektyEwidencyjne.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbObiektyEwidencyjne.Size = new System.Drawing.Size(520, 21);
      this.cmbObiektyEwidencyjne.TabIndex = 17;
      this.cmbObiektyEwidencyjne.SelectedIndexChanged += new System.EventHandler(this.cmbObiektyEwidencyjne_SelectedIndexChanged);
      this.cmbObiektyEwidencyjne.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbObiektyEwidencyjne_Format);
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Location = new System.Drawing.Point(7, 91);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(90, 13);
      this.label14.TabIndex = 18;
      this.label14.Text = "Wybrane obiekty:";
      // 
      // cmbObiektyEwidencyjneSymbole
      // 
      this.cmbObiektyEwidencyjneSymbole._CheckedIndices = new int[0];
      this.cmbObiektyEwidencyjneSymbole._CheckedItems = new object[0];
      this.cmbObiektyEwidencyjneSymbole._MaxDropDownItems = 20;
      this.cmbObiektyEwidencyjneSymbole._NazwaPola = "Wybrane obiekty";
      this.cmbObiektyEwidencyjneSymbole.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbObiektyEwidencyjneSymbole.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.cmbObiektyEwidencyjneSymbole.DataSource = this.bdsObiekty;
      this.cmbObiektyEwidencyjneSymbole.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
      this.cmbObiektyEwidencyjneSymbole.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)((((((((C1.Win.C1Input.FormatInfoInheritFlags.Culture | C1.Win.C1Input.FormatInfoInheritFlags.NullText) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DisplayFormatType) 
            | C1.Win.C1Input.FormatInfoInheritFlags.EditFormatType) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DisplayFormatCustomFormat) 
            | C1.Win.C1Input.FormatInfoInheritFlags.EditFormatCustomFormat) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DisplayFormatDateTimeFormatString) 
            | C1.Win.C1Input.FormatInfoInheritFlags.EditFormatDateTimeFormatString)));
      this.cmbObiektyEwidencyjneSymbole.DropDownFormClassName = "Infra.Formy.FrmDropDownCheckBoxList";
      this.cmbObiektyEwidencyjneSymbole.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
      this.cmbObiektyEwidencyjneSymbole.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)((((((((C1.Win.C1Input.FormatInfoInheritFlags.Culture | C1.Win.C1Input.FormatInfoInheritFlags.NullText) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DisplayFormatType) 
            | C1.Win.C1Input.FormatInfoInheritFlags.EditFormatType) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DisplayFormatCustomFormat) 
            | C1.Win.C1Input.FormatInfoInheritFlags.EditFormatCustomFormat) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DisplayFormatDateTimeFormatString) 
            | C1.Win.C1Input.FormatInfoInheritFlags.EditFormatDateTimeFormatString)));
      this.cmbObiektyEwidencyjneSymbole.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.SelectAll;
      this.cmbObiektyEwidencyjneSymbole.Location = new System.Drawing.Point(123, 88);
      this.cmbObiektyEwidencyjneSymbole.Name = "cmbObiektyEwidencyjneSymbole";
      this.cmbObiektyEwidencyjneSymbole.Size = new System.Drawing.Size(520, 20);
      this.cmbObiektyEwidencyjneSymbole.TabIndex = 19;
      this.cmbObiektyEwidencyjneSymbole.Tag = null;
      this.cmbObiektyEwidencyjneSymbole.Value = "Object[] Array";
      this.cmbObiektyEwidencyjneSymbole.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
      // 
      // bdsObiekty
      // 
      this.bdsObiekty.DataSource = typeof(Infra.Typy.KodOpis);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.cmbOkresDo);
      this.groupBox1.Controls.Add(this.label17);
      this.groupBox1.Controls.Add(this.cmbOkresOd);
      this.groupBox1.Controls.Add(this.cmbWzorzecPrezentacji);
      this.groupBox1.Controls.Add(this.lstStatusDokumentow);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupBox1.Location = new System.Drawing.Point(8, 8);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(679, 139);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Parametry podstawowe";
      // 
      // cmbOkresDo
      // 
      this.cmbOkresDo._NazwaPola = "Kartoteki za okres do";
      this.cmbOkresDo._PierwszaWartosc = -1;
      this.cmbOkresDo._Wymagane = false;
      this.cmbOkresDo.AddItemSeparator = ';';
      this.cmbOkresDo.Caption = "";
      this.cmbOkresDo.CaptionHeight = 17;
      this.cmbOkresDo.CaptionStyle = style17;
      this.cmbOkresDo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.cmbOkresDo.ColumnCaptionHeight = 17;
      this.cmbOkresDo.ColumnFooterHeight = 17;
      this.cmbOkresDo.ColumnWidth = 100;
      this.cmbOkresDo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
      this.cmbOkresDo.ContentHeight = 15;
      this.cmbOkresDo.DataSource = this.bdsOkresyMcDo;
      this.cmbOkresDo.DeadAreaBackColor = System.Drawing.Color.Empty;
      this.cmbOkresDo.DisplayMember = "CustRokMies";
      this.cmbOkresDo.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.Left;
      this.cmbOkresDo.DropDownWidth = 260;
      this.cmbOkresDo.EditorBackColor = System.Drawing.SystemColors.Window;
      this.cmbOkresDo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cmbOkresDo.EditorForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbOkresDo.EditorHeight = 15;
      this.cmbOkresDo.EvenRowStyle = style18;
      this.cmbOkresDo.ExtendRightColumn = true;
      this.cmbOkresDo.FooterStyle = style19;
      this.cmbOkresDo.HeadingStyle = style20;
      this.cmbOkresDo.HighLightRowStyle = style21;
      this.cmbOkresDo.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresDo.Images"))));
      this.cmbOkresDo.ItemHeight = 15;
      this.cmbOkresDo.KolumnaOpisu = null;
      this.cmbOkresDo.KontrolkaOpisu = null;
      this.cmbOkresDo.Location = new System.Drawing.Point(299, 50);
      this.cmbOkresDo.MatchEntryTimeout = ((long)(2000));
      this.cmbOkresDo.MaxDropDownItems = ((short)(20));
      this.cmbOkresDo.MaxLength = 32767;
      this.cmbOkresDo.MouseCursor = System.Windows.Forms.Cursors.Default;
      this.cmbOkresDo.Name = "cmbOkresDo";
      this.cmbOkresDo.NullText = null;
      this.cmbOkresDo.OddRowStyle = style22;
      this.cmbOkresDo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
      this.cmbOkresDo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbOkresDo.RowDivider.Color = System.Drawing.Color.DarkGray;
      this.cmbOkresDo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
      this.cmbOkresDo.RowSubDividerColor = System.Drawing.Color.DarkGray;
      this.cmbOkresDo.SelectedStyle = style23;
      this.cmbOkresDo.Size = new System.Drawing.Size(134, 21);
      this.cmbOkresDo.Style = style24;
      this.cmbOkresDo.TabIndex = 5;
      this.cmbOkresDo._CustomValidation += new Infra.Formy.ValidateControl(this.cmbOkresDo__CustomValidation);
      this.cmbOkresDo.PropBag = resources.GetString("cmbOkresDo.PropBag");
      // 
      // bdsOkresyMcDo
      // 
      this.bdsOkresyMcDo.DataMember = "FKOkresySprawozdawcze";
      this.bdsOkresyMcDo.DataSource = this.dsWartDomyslne;
      // 
      // label17
      // 
      this.label17.AutoSize = true;
      this.label17.Location = new System.Drawing.Point(271, 52);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(22, 13);
      this.label17.TabIndex = 4;
      this.label17.Text = "do:";
      // 
      // cmbOkresOd
      // 
      this.cmbOkresOd._NazwaPola = "Kartoteki za okres od";
      this.cmbOkresOd._PierwszaWartosc = -1;
      this.cmbOkresOd._Wymagane = false;
      this.cmbOkresOd.AddItemSeparator = ';';
      this.cmbOkresOd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbOkresOd.Caption = "";
      this.cmbOkresOd.CaptionHeight = 17;
      this.cmbOkresOd.CaptionStyle = style25;
      this.cmbOkresOd.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.cmbOkresOd.ColumnCaptionHeight = 17;
      this.cmbOkresOd.ColumnFooterHeight = 17;
      this.cmbOkresOd.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
      this.cmbOkresOd.ContentHeight = 15;
      this.cmbOkresOd.DataSource = this.bdsOkresyMcOd;
      this.cmbOkresOd.DeadAreaBackColor = System.Drawing.Color.Empty;
      this.cmbOkresOd.DisplayMember = "CustRokMies";
      this.cmbOkresOd.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.Left;
      this.cmbOkresOd.DropDownWidth = 260;
      this.cmbOkresOd.EditorBackColor = System.Drawing.SystemColors.Window;
      this.cmbOkresOd.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cmbOkresOd.EditorForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbOkresOd.EditorHeight = 15;
      this.cmbOkresOd.EvenRowStyle = style26;
      this.cmbOkresOd.ExtendRightColumn = true;
      this.cmbOkresOd.FooterStyle = style27;
      this.cmbOkresOd.HeadingStyle = style28;
      this.cmbOkresOd.HighLightRowStyle = style29;
      this.cmbOkresOd.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresOd.Images"))));
      this.cmbOkresOd.ItemHeight = 15;
      this.cmbOkresOd.KolumnaOpisu = null;
      this.cmbOkresOd.KontrolkaOpisu = null;
      this.cmbOkresOd.Location = new System.Drawing.Point(131, 50);
      this.cmbOkresOd.MatchEntryTimeout = ((long)(2000));
      this.cmbOkresOd.MaxDropDownItems = ((short)(20));
      this.cmbOkresOd.MaxLength = 32767;
      this.cmbOkresOd.MouseCursor = System.Windows.Forms.Cursors.Default;
      this.cmbOkresOd.Name = "cmbOkresOd";
      this.cmbOkresOd.NullText = null;
      this.cmbOkresOd.OddRowStyle = style30;
      this.cmbOkresOd.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
      this.cmbOkresOd.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbOkresOd.RowDivider.Color = System.Drawing.Color.DarkGray;
      this.cmbOkresOd.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
      this.cmbOkresOd.RowSubDividerColor = System.Drawing.Color.DarkGray;
      this.cmbOkresOd.SelectedStyle = style31;
      this.cmbOkresOd.Size = new System.Drawing.Size(134, 21);
      this.cmbOkresOd.Style = style32;
      this.cmbOkresOd.TabIndex = 3;
      this.cmbOkresOd.TextChanged += new System.EventHandler(this.cmbOkresOd_TextChanged);
      this.cmbOkresOd.PropBag = resources.GetString("cmbOkresOd.PropBag");
      // 
      // bdsOkresyMcOd
      // 
      this.bdsOkresyMcOd.DataMember = "FKOkresySprawozdawcze";
      this.bdsOkresyMcOd.DataSource = this.dsWartDomyslne;
      // 
      // cmbWzorzecPrezentacji
      // 
      this.cmbWzorzecPrezentacji._NazwaPola = "Wzorzec prezentacji";
      this.cmbWzorzecPrezentacji._PierwszaWartosc = 0;
      this.cmbWzorzecPrezentacji._Wymagane = true;
      this.cmbWzorzecPrezentacji.AddItemSeparator = ';';
      this.cmbWzorzecPrezentacji.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbWzorzecPrezentacji.BtnSzukajVisible = true;
      this.cmbWzorzecPrezentacji.Caption = "";
      this.cmbWzorzecPrezentacji.CaptionHeight = 17;
      this.cmbWzorzecPrezentacji.CaptionStyle = style33;
      this.cmbWzorzecPrezentacji.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.cmbWzorzecPrezentacji.ColumnCaptionHeight = 17;
      this.cmbWzorzecPrezentacji.ColumnFooterHeight = 17;
      this.cmbWzorzecPrezentacji.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
      this.cmbWzorzecPrezentacji.ContentHeight = 15;
      this.cmbWzorzecPrezentacji.DataSource = this.bdsWzorzecPrezentacji;
      this.cmbWzorzecPrezentacji.DeadAreaBackColor = System.Drawing.Color.Empty;
      this.cmbWzorzecPrezentacji.DisplayMember = "Kod";
      this.cmbWzorzecPrezentacji.EditorBackColor = System.Drawing.SystemColors.Window;
      this.cmbWzorzecPrezentacji.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cmbWzorzecPrezentacji.EditorForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbWzorzecPrezentacji.EditorHeight = 15;
      this.cmbWzorzecPrezentacji.EvenRowStyle = style34;
      this.cmbWzorzecPrezentacji.ExtendRightColumn = true;
      this.cmbWzorzecPrezentacji.FooterStyle = style35;
      this.cmbWzorzecPrezentacji.HeadingStyle = style36;
      this.cmbWzorzecPrezentacji.HighLightRowStyle = style37;
      this.cmbWzorzecPrezentacji.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecPrezentacji.Images"))));
      this.cmbWzorzecPrezentacji.ItemHeight = 15;
      this.cmbWzorzecPrezentacji.KolumnaOpisu = null;
      this.cmbWzorzecPrezentacji.KontrolkaOpisu = null;
      this.cmbWzorzecPrezentacji.Location = new System.Drawing.Point(131, 23);
      this.cmbWzorzecPrezentacji.MatchEntryTimeout = ((long)(2000));
      this.cmbWzorzecPrezentacji.MaxDropDownItems = ((short)(20));
      this.cmbWzorzecPrezentacji.MaxLength = 32767;
      this.cmbWzorzecPrezentacji.MouseCursor = System.Windows.Forms.Cursors.Default;
      this.cmbWzorzecPrezentacji.Name = "cmbWzorzecPrezentacji";
      this.cmbWzorzecPrezentacji.NullText = null;
      this.cmbWzorzecPrezentacji.OddRowStyle = style38;
      this.cmbWzorzecPrezentacji.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
      this.cmbWzorzecPrezentacji.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
      this.cmbWzorzecPrezentacji.RowDivider.Color = System.Drawing.Color.DarkGray;
      this.cmbWzorzecPrezentacji.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
      this.cmbWzorzecPrezentacji.RowSubDividerColor = System.Drawing.Color.DarkGray;
      this.cmbWzorzecPrezentacji.SelectedStyle = style39;
      this.cmbWzorzecPrezentacji.Size = new System.Drawing.Size(520, 21);
      this.cmbWzorzecPrezentacji.Style = style40;
      this.cmbWzorzecPrezentacji.TabIndex = 1;
      this.cmbWzorzecPrezentacji.ValueMember = "Kod";
      this.cmbWzorzecPrezentacji.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecPrezentacji_BtnSzukajClick);
      this.cmbWzorzecPrezentacji.PropBag = resources.GetString("cmbWzorzecPrezentacji.PropBag");
      // 
      // bdsWzorzecPrezentacji
      // 
      this.bdsWzorzecPrezentacji.DataSource = typeof(Infra.Typy.KodOpis);
      // 
      // lstStatusDokumentow
      // 
      this.lstStatusDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lstStatusDokumentow.CheckOnClick = true;
      this.lstStatusDokumentow.FormattingEnabled = true;
      this.lstStatusDokumentow.Location = new System.Drawing.Point(131, 77);
      this.lstStatusDokumentow.Name = "lstStatusDokumentow";
      this.lstStatusDokumentow.Size = new System.Drawing.Size(520, 49);
      this.lstStatusDokumentow.TabIndex = 7;
      this.lstStatusDokumentow.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.lstStatusDokumentow_Format);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(15, 79);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(104, 13);
      this.label3.TabIndex = 6;
      this.label3.Text = "Status dokumentów:";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(15, 52);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(110, 13);
      this.label2.TabIndex = 2;
      this.label2.Text = "Kartoteki za okres od:";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(15, 27);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(96, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Wzorzec kartoteki:";
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.btnAnuluj);
      this.panel2.Controls.Add(this.btnOK);
      this.panel2.Controls.Add(this.infraFormExtender1);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel2.Location = new System.Drawing.Point(0, 508);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(695, 36);
      this.panel2.TabIndex = 1;
      // 
      // btnAnuluj
      // 
      this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAnuluj.Location = new System.Drawing.Point(608, 6);
      this.btnAnuluj.Name = "btnAnuluj";
      this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
      this.btnAnuluj.TabIndex = 2;
      this.btnAnuluj.Text = "&Anuluj";
      this.btnAnuluj.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.Location = new System.Drawing.Point(527, 6);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 1;
      this.btnOK.Text = "&OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // infraFormExtender1
      // 
      this.infraFormExtender1.Location = new System.Drawing.Point(12, 13);
      this.infraFormExtender1.Name = "infraFormExtender1";
      this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
      this.infraFormExtender1.SupressKeyEvents = false;
      this.infraFormExtender1.TabIndex = 0;
      this.infraFormExtender1.TabStop = false;
      // 
      // walRodzajKont
      // 
      this.walRodzajKont._NazwaKontrolki = "Rodzaj kont";
      this.walRodzajKont._WalidacjaGdyKontrolkaNiewidoczna = true;
      // 
      // walStatusDok
      // 
      this.walStatusDok._Kontrolka = this.lstStatusDokumentow;
      this.walStatusDok._NazwaKontrolki = "Status dokumentów";
      this.walStatusDok._WalidacjaGdyKontrolkaNiewidoczna = true;
      this.walStatusDok._WymaganeValidation += new Infra.Formy.ValidateControl(this.walStatusDok__WymaganeValidation);
      // 
      // FrmWartosciDomyslneKartotekDM
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnAnuluj;
      this.ClientSize = new System.Drawing.Size(695, 544);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panel2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmWartosciDomyslneKartotekDM";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Aktualizacja parametrów {0} funkcja: {1} - {2}";
      this.Load += new System.EventHandler(this.FrmWartosciDomyslneKartotekDM_Load);
      this.panel1.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.pnlWyborKont.ZawartoscGora.ResumeLayout(false);
      this.pnlWyborKont.ZawartoscGora.PerformLayout();
      this.pnlWyborKont.ZawartoscRozwinieta.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pnlWyborKont)).EndInit();
      this.pnlWyborKont.ResumeLayout(false);
      this.pnlWyborKont.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbWyborKontDef)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsWyborKontSymb)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgDefWybKont)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsWybKont)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsWybKont)).EndInit();
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanie)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieSymbol)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsKontaPrzeciwstawne)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsPoziomKont)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbObiektyEwidencyjneSymbole)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsObiekty)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbOkresDo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacji)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecPrezentacji)).EndInit();
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button btnAnuluj;
    private System.Windows.Forms.Button btnOK;
    private Infra.Formy.InfraFormExtender infraFormExtender1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private Infra.Formy.InfraCombo cmbPoziomKontPoziom;
    private Infra.Formy.InfraCombo cmbPoziomKontRodzaj;
    private System.Windows.Forms.CheckedListBox lstStatusDokumentow;
    private System.Windows.Forms.Label label14;
    private Infra.Formy.InfraCombo cmbObiektyEwidencyjne;
    private Infra.Formy.InfraC1Combo cmbWzorzecPrezentacji;
    private System.Windows.Forms.BindingSource bdsWzorzecPrezentacji;
    private Infra.Formy.InfraC1Combo cmbOkresOd;
    private System.Windows.Forms.BindingSource bdsPoziomKont;
    private DSWartosciDomyslneKartotek dsWartDomyslne;
    private Infra.Formy.InfraCheckBoxComboBox cmbObiektyEwidencyjneSymbole;
    private System.Windows.Forms.BindingSource bdsObiekty;
    private System.Windows.Forms.BindingSource bdsOkresyMcOd;
    private Infra.Formy.KomponentDoWalidacji walRodzajKont;
    private Infra.Formy.KomponentDoWalidacji walStatusDok;
    private Infra.Formy.InfraC1Combo cmbOkresDo;
    private System.Windows.Forms.Label label17;
    private Infra.Formy.InfraExpanderPanel pnlWyborKont;
    private Formy.InfraFlexGrid dgDefWybKont;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.RadioButton rbWyborKontWprowadzane;
    private System.Windows.Forms.RadioButton rbWyborKontWgDef;
    private System.Windows.Forms.Label lblWyborKontOpis;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Label label6;
    private Infra.Formy.InfraCombo cmbKontaPrzeciwstawne;
    private System.Windows.Forms.Label label5;
    private Infra.Formy.InfraC1Combo cmbUporzadkowanie;
    private System.Windows.Forms.BindingSource bdsWybKont;
    private DSWybKont dsWybKont;
    private System.Windows.Forms.BindingSource bdsWyborKontSymb;
    private Infra.Formy.InfraC1Combo cmbWyborKontDef;
    private System.Windows.Forms.BindingSource bdsUporzadkowanieSymbol;
    private System.Windows.Forms.BindingSource bdsKontaPrzeciwstawne;
    private System.Windows.Forms.BindingSource bdsOkresyMcDo;
    private System.Windows.Forms.CheckBox chkKartotekiZerowe;
  }
}
