namespace Infra.NFK.ObceSystemy {
    partial class FrmFKDokObceLista {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFKDokObceLista));
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbPrezentacjaDanych = new System.Windows.Forms.ComboBox();
            this.bdsPrezentacjaDanych = new System.Windows.Forms.BindingSource(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtRodzajSystemuOpis = new System.Windows.Forms.TextBox();
            this.bdsSystemy = new System.Windows.Forms.BindingSource(this.components);
            this.dsObceSystemyLista = new DSObceSystemy();
            this.btnPokazDane = new System.Windows.Forms.Button();
            this.cmbStatusDokumentow = new System.Windows.Forms.ComboBox();
            this.bdsStatusDokumentow = new System.Windows.Forms.BindingSource(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.cmbRodzajSystemow = new Infra.Formy.InfraC1Combo();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbOkres = new Infra.Formy.InfraC1Combo();
            this.bdsOkresy = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dg = new Infra.Formy.InfraFlexGrid();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.pnlPrzyciskiDol = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPrzyciskiZadekretowane = new System.Windows.Forms.Panel();
            this.btnUsunDowody = new Infra.Formy.DropDownButton();
            this.button1 = new System.Windows.Forms.Button();
            this.filterCheckBox1 = new Infra.Formy.FilterCheckBox();
            this.pnlPrzyciskiNiezadekretowane = new System.Windows.Forms.Panel();
            this.btnDekretuj = new Infra.Formy.DropDownButton();
            this.btnUsun = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.infraWordExcelToolStrip1 = new Infra.Formy.InfraWordExcelToolStrip();
            this.infraBindingNavigator1 = new Infra.Formy.InfraBindingNavigator();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsPrezentacjaDanych)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSystemy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsObceSystemyLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsStatusDokumentow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRodzajSystemow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panel2.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            this.pnlPrzyciskiDol.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlPrzyciskiZadekretowane.SuspendLayout();
            this.pnlPrzyciskiNiezadekretowane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).BeginInit();
            this.infraBindingNavigator1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbPrezentacjaDanych);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtRodzajSystemuOpis);
            this.panel1.Controls.Add(this.btnPokazDane);
            this.panel1.Controls.Add(this.cmbStatusDokumentow);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cmbRodzajSystemow);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmbOkres);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1005, 78);
            this.panel1.TabIndex = 0;
            // 
            // cmbPrezentacjaDanych
            // 
            this.cmbPrezentacjaDanych.DataSource = this.bdsPrezentacjaDanych;
            this.cmbPrezentacjaDanych.DisplayMember = "Opis";
            this.cmbPrezentacjaDanych.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrezentacjaDanych.FormattingEnabled = true;
            this.cmbPrezentacjaDanych.Location = new System.Drawing.Point(542, 42);
            this.cmbPrezentacjaDanych.Name = "cmbPrezentacjaDanych";
            this.cmbPrezentacjaDanych.Size = new System.Drawing.Size(232, 21);
            this.cmbPrezentacjaDanych.TabIndex = 8;
            this.cmbPrezentacjaDanych.ValueMember = "Kod";
            // 
            // bdsPrezentacjaDanych
            // 
            this.bdsPrezentacjaDanych.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(416, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Prezentacja danych:";
            // 
            // txtRodzajSystemuOpis
            // 
            this.txtRodzajSystemuOpis.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bdsSystemy, "NazwaGrupyDokumentow", true));
            this.txtRodzajSystemuOpis.Location = new System.Drawing.Point(686, 13);
            this.txtRodzajSystemuOpis.Name = "txtRodzajSystemuOpis";
            this.txtRodzajSystemuOpis.ReadOnly = true;
            this.txtRodzajSystemuOpis.Size = new System.Drawing.Size(250, 20);
            this.txtRodzajSystemuOpis.TabIndex = 4;
            this.txtRodzajSystemuOpis.TabStop = false;
            // 
            // bdsSystemy
            // 
            this.bdsSystemy.DataMember = "XIDokObceGrupy";
            this.bdsSystemy.DataSource = this.dsObceSystemyLista;
            // 
            // dsObceSystemyLista
            // 
            this.dsObceSystemyLista.DataSetName = "DSObceSystemy";
            this.dsObceSystemyLista.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnPokazDane
            // 
            this.btnPokazDane.Image = Infra.NFK.Properties.Resources.epPokazDeklaracje;
            this.btnPokazDane.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPokazDane.Location = new System.Drawing.Point(821, 40);
            this.btnPokazDane.Name = "btnPokazDane";
            this.btnPokazDane.Size = new System.Drawing.Size(115, 23);
            this.btnPokazDane.TabIndex = 9;
            this.btnPokazDane.Text = "Pokaż dane";
            this.btnPokazDane.UseVisualStyleBackColor = true;
            this.btnPokazDane.Click += new System.EventHandler(this.btnPokazDane_Click);
            // 
            // cmbStatusDokumentow
            // 
            this.cmbStatusDokumentow.DataSource = this.bdsStatusDokumentow;
            this.cmbStatusDokumentow.DisplayMember = "Opis";
            this.cmbStatusDokumentow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatusDokumentow.FormattingEnabled = true;
            this.cmbStatusDokumentow.Location = new System.Drawing.Point(190, 42);
            this.cmbStatusDokumentow.Name = "cmbStatusDokumentow";
            this.cmbStatusDokumentow.Size = new System.Drawing.Size(179, 21);
            this.cmbStatusDokumentow.TabIndex = 6;
            this.cmbStatusDokumentow.ValueMember = "Kod";
            this.cmbStatusDokumentow.SelectedIndexChanged += new System.EventHandler(this.cmbStatusDokumentow_SelectedIndexChanged);
            // 
            // bdsStatusDokumentow
            // 
            this.bdsStatusDokumentow.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Status dokumentów:";
            // 
            // cmbRodzajSystemow
            // 
            this.cmbRodzajSystemow._NazwaPola = "Rodzaj systemów";
            this.cmbRodzajSystemow._PierwszaWartosc = 0;
            this.cmbRodzajSystemow._Wymagane = true;
            this.cmbRodzajSystemow.AddItemSeparator = ';';
            this.cmbRodzajSystemow.AutoCompletion = true;
            this.cmbRodzajSystemow.AutoDropDown = true;
            this.cmbRodzajSystemow.BtnSzukajVisible = true;
            this.cmbRodzajSystemow.Caption = "";
            this.cmbRodzajSystemow.CaptionHeight = 17;
            this.cmbRodzajSystemow.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbRodzajSystemow.ColumnCaptionHeight = 17;
            this.cmbRodzajSystemow.ColumnFooterHeight = 17;
            this.cmbRodzajSystemow.ColumnWidth = 100;
            this.cmbRodzajSystemow.ContentHeight = 15;
            this.cmbRodzajSystemow.DataSource = this.bdsSystemy;
            this.cmbRodzajSystemow.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbRodzajSystemow.DisplayMember = "ExprGrupaNumer";
            this.cmbRodzajSystemow.DropDownWidth = 350;
            this.cmbRodzajSystemow.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbRodzajSystemow.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbRodzajSystemow.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRodzajSystemow.EditorHeight = 15;
            this.cmbRodzajSystemow.ExtendRightColumn = true;
            this.cmbRodzajSystemow.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbRodzajSystemow.Images"))));
            this.cmbRodzajSystemow.ItemHeight = 15;
            this.cmbRodzajSystemow.KolumnaOpisu = "NazwaGrupyDokumentow";
            this.cmbRodzajSystemow.KontrolkaOpisu = null;
            this.cmbRodzajSystemow.LimitToList = true;
            this.cmbRodzajSystemow.Location = new System.Drawing.Point(542, 12);
            this.cmbRodzajSystemow.MatchEntryTimeout = ((long)(2000));
            this.cmbRodzajSystemow.MaxDropDownItems = ((short)(20));
            this.cmbRodzajSystemow.MaxLength = 32767;
            this.cmbRodzajSystemow.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbRodzajSystemow.Name = "cmbRodzajSystemow";
            this.cmbRodzajSystemow.NullText = null;
            this.cmbRodzajSystemow.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRodzajSystemow.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRodzajSystemow.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbRodzajSystemow.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbRodzajSystemow.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbRodzajSystemow.Size = new System.Drawing.Size(120, 21);
            this.cmbRodzajSystemow.SuperBack = true;
            this.cmbRodzajSystemow.TabIndex = 13;
            this.cmbRodzajSystemow.ValueMember = "Okres";
            this.cmbRodzajSystemow.BtnSzukajClick += new System.EventHandler(this.cmbRodzajSystemow_BtnSzukajClick);
            this.cmbRodzajSystemow.PropBag = resources.GetString("cmbRodzajSystemow.PropBag");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(416, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Rodzaj systemów:";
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
            this.cmbOkres.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkres.ColumnCaptionHeight = 17;
            this.cmbOkres.ColumnFooterHeight = 17;
            this.cmbOkres.ColumnWidth = 100;
            this.cmbOkres.ContentHeight = 15;
            this.cmbOkres.DataSource = this.bdsOkresy;
            this.cmbOkres.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkres.DisplayMember = "Okres";
            this.cmbOkres.DropDownWidth = 220;
            this.cmbOkres.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkres.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkres.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkres.EditorHeight = 15;
            this.cmbOkres.ExtendRightColumn = true;
            this.cmbOkres.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkres.Images"))));
            this.cmbOkres.ItemHeight = 15;
            this.cmbOkres.KolumnaOpisu = "Opis";
            this.cmbOkres.KontrolkaOpisu = null;
            this.cmbOkres.LimitToList = true;
            this.cmbOkres.Location = new System.Drawing.Point(190, 12);
            this.cmbOkres.MatchEntryTimeout = ((long)(2000));
            this.cmbOkres.MaxDropDownItems = ((short)(20));
            this.cmbOkres.MaxLength = 32767;
            this.cmbOkres.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkres.Name = "cmbOkres";
            this.cmbOkres.NullText = null;
            this.cmbOkres.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkres.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkres.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkres.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkres.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkres.Size = new System.Drawing.Size(179, 21);
            this.cmbOkres.SuperBack = true;
            this.cmbOkres.TabIndex = 1;
            this.cmbOkres.ValueMember = "Okres";
            this.cmbOkres.BtnSzukajClick += new System.EventHandler(this.cmbOkres_BtnSzukajClick);
            this.cmbOkres.PropBag = resources.GetString("cmbOkres.PropBag");
            // 
            // bdsOkresy
            // 
            this.bdsOkresy.DataMember = "FKOkresySprawozdawczeCntrl";
            this.bdsOkresy.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSFKObslugaDowodu";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Miesiąc sprawozdawczy:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.toolStripContainer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 78);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1005, 536);
            this.panel2.TabIndex = 1;
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel3);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlPrzyciskiDol);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1005, 511);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1005, 536);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraBindingNavigator1);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dg);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1005, 451);
            this.panel3.TabIndex = 1;
            // 
            // dg
            // 
            this.dg.AutoSearchDelay = 5D;
            this.dg.ColumnInfo = resources.GetString("dg.ColumnInfo");
            this.dg.DataSource = this.bds;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.FiltrIgnorujKolumne = null;
            this.dg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dg.Location = new System.Drawing.Point(0, 0);
            this.dg.Name = "dg";
            this.dg.OriginalFilter = "";
            this.dg.Rows.Count = 2;
            this.dg.Rows.DefaultSize = 17;
            this.dg.Rows.Fixed = 2;
            this.dg.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.dg.Size = new System.Drawing.Size(1005, 451);
            this.dg.StyleInfo = resources.GetString("dg.StyleInfo");
            this.dg.TabIndex = 0;
            // 
            // bds
            // 
            this.bds.DataMember = "XIDokNagDoD";
            this.bds.DataSource = this.dsObceSystemyLista;
            // 
            // pnlPrzyciskiDol
            // 
            this.pnlPrzyciskiDol.AutoSize = true;
            this.pnlPrzyciskiDol.Controls.Add(this.tableLayoutPanel1);
            this.pnlPrzyciskiDol.Controls.Add(this.infraFormExtender1);
            this.pnlPrzyciskiDol.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPrzyciskiDol.Location = new System.Drawing.Point(0, 451);
            this.pnlPrzyciskiDol.Name = "pnlPrzyciskiDol";
            this.pnlPrzyciskiDol.Size = new System.Drawing.Size(1005, 60);
            this.pnlPrzyciskiDol.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlPrzyciskiZadekretowane, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.filterCheckBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlPrzyciskiNiezadekretowane, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1005, 60);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // pnlPrzyciskiZadekretowane
            // 
            this.pnlPrzyciskiZadekretowane.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPrzyciskiZadekretowane.AutoSize = true;
            this.pnlPrzyciskiZadekretowane.Controls.Add(this.btnUsunDowody);
            this.pnlPrzyciskiZadekretowane.Controls.Add(this.button1);
            this.pnlPrzyciskiZadekretowane.Location = new System.Drawing.Point(48, 30);
            this.pnlPrzyciskiZadekretowane.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrzyciskiZadekretowane.Name = "pnlPrzyciskiZadekretowane";
            this.pnlPrzyciskiZadekretowane.Size = new System.Drawing.Size(957, 30);
            this.pnlPrzyciskiZadekretowane.TabIndex = 4;
            this.pnlPrzyciskiZadekretowane.Visible = false;
            // 
            // btnUsunDowody
            // 
            this.btnUsunDowody.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsunDowody.ButtonText = "Usuń dowód";
            this.btnUsunDowody.Commands = new string[] {
        "Dekretuj wszystkie",
        "Dekretuj tylko wybrane"};
            this.btnUsunDowody.Image = Infra.NFK.Properties.Resources.Usuwanie;
            this.btnUsunDowody.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUsunDowody.Location = new System.Drawing.Point(605, 4);
            this.btnUsunDowody.Name = "btnUsunDowody";
            this.btnUsunDowody.Size = new System.Drawing.Size(167, 23);
            this.btnUsunDowody.TabIndex = 5;
            this.btnUsunDowody.Text = "Usuń dowód";
            this.btnUsunDowody.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Image = Infra.NFK.Properties.Resources.Usuwanie;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.Location = new System.Drawing.Point(778, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(167, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "&Usuń";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // filterCheckBox1
            // 
            this.filterCheckBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.filterCheckBox1.AutoSize = true;
            this.filterCheckBox1.Grid = this.dg;
            this.filterCheckBox1.Location = new System.Drawing.Point(3, 21);
            this.filterCheckBox1.Name = "filterCheckBox1";
            this.tableLayoutPanel1.SetRowSpan(this.filterCheckBox1, 2);
            this.filterCheckBox1.Size = new System.Drawing.Size(42, 17);
            this.filterCheckBox1.TabIndex = 2;
            this.filterCheckBox1.TabStop = false;
            this.filterCheckBox1.Text = "&Filtr";
            this.filterCheckBox1.UseVisualStyleBackColor = true;
            // 
            // pnlPrzyciskiNiezadekretowane
            // 
            this.pnlPrzyciskiNiezadekretowane.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPrzyciskiNiezadekretowane.AutoSize = true;
            this.pnlPrzyciskiNiezadekretowane.Controls.Add(this.btnDekretuj);
            this.pnlPrzyciskiNiezadekretowane.Controls.Add(this.btnUsun);
            this.pnlPrzyciskiNiezadekretowane.Location = new System.Drawing.Point(48, 0);
            this.pnlPrzyciskiNiezadekretowane.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrzyciskiNiezadekretowane.Name = "pnlPrzyciskiNiezadekretowane";
            this.pnlPrzyciskiNiezadekretowane.Size = new System.Drawing.Size(957, 30);
            this.pnlPrzyciskiNiezadekretowane.TabIndex = 3;
            // 
            // btnDekretuj
            // 
            this.btnDekretuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDekretuj.ButtonText = "Dekretuj wszystkie";
            this.btnDekretuj.Commands = new string[] {
        "Dekretuj wszystkie",
        "Dekretuj tylko wybrane"};
            this.btnDekretuj.Image = Infra.NFK.Properties.Resources.button_OK;
            this.btnDekretuj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDekretuj.Location = new System.Drawing.Point(605, 4);
            this.btnDekretuj.Name = "btnDekretuj";
            this.btnDekretuj.Size = new System.Drawing.Size(167, 23);
            this.btnDekretuj.TabIndex = 5;
            this.btnDekretuj.Text = "Dekretuj wszystkie";
            this.btnDekretuj.UseVisualStyleBackColor = true;
            this.btnDekretuj.CommandClick += new Infra.Formy.DropDownButton.DropDownClick(this.btnDekretuj_CommandClick);
            // 
            // btnUsun
            // 
            this.btnUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsun.Image = Infra.NFK.Properties.Resources.Usuwanie;
            this.btnUsun.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUsun.Location = new System.Drawing.Point(778, 4);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(167, 23);
            this.btnUsun.TabIndex = 3;
            this.btnUsun.Text = "&Usuń";
            this.btnUsun.UseVisualStyleBackColor = true;
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(12, 14);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 1;
            this.infraFormExtender1.TabStop = false;
            // 
            // infraWordExcelToolStrip1
            // 
            this.infraWordExcelToolStrip1._Grid = this.dg;
            this.infraWordExcelToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.infraWordExcelToolStrip1.Location = new System.Drawing.Point(3, 0);
            this.infraWordExcelToolStrip1.Name = "infraWordExcelToolStrip1";
            this.infraWordExcelToolStrip1.Size = new System.Drawing.Size(64, 25);
            this.infraWordExcelToolStrip1.TabIndex = 0;
            this.infraWordExcelToolStrip1.RefreshClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.infraWordExcelToolStrip1_RefreshClick);
            // 
            // infraBindingNavigator1
            // 
            this.infraBindingNavigator1.AddNewItem = null;
            this.infraBindingNavigator1.BindingSource = this.bds;
            this.infraBindingNavigator1.CountItem = this.bindingNavigatorCountItem;
            this.infraBindingNavigator1.DeleteItem = null;
            this.infraBindingNavigator1.Dock = System.Windows.Forms.DockStyle.None;
            this.infraBindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem});
            this.infraBindingNavigator1.Location = new System.Drawing.Point(67, 0);
            this.infraBindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.infraBindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.infraBindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.infraBindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.infraBindingNavigator1.Name = "infraBindingNavigator1";
            this.infraBindingNavigator1.PositionItem = this.bindingNavigatorPositionItem;
            this.infraBindingNavigator1.Size = new System.Drawing.Size(193, 25);
            this.infraBindingNavigator1.TabIndex = 1;
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new System.Drawing.Size(35, 22);
            this.bindingNavigatorCountItem.Text = "of {0}";
            this.bindingNavigatorCountItem.ToolTipText = "Całkowita ilość rekordów";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "Move first";
            this.bindingNavigatorMoveFirstItem.ToolTipText = "Pierwszy rekord";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "Move previous";
            this.bindingNavigatorMovePreviousItem.ToolTipText = "Poprzedni rekord";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.AccessibleName = "Position";
            this.bindingNavigatorPositionItem.AutoSize = false;
            this.bindingNavigatorPositionItem.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(40, 22);
            this.bindingNavigatorPositionItem.Text = "0";
            this.bindingNavigatorPositionItem.ToolTipText = "Aktualna pozycja";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = "Move next";
            this.bindingNavigatorMoveNextItem.ToolTipText = "Następny rekord";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = "Move last";
            this.bindingNavigatorMoveLastItem.ToolTipText = "Ostatni rekord";
            // 
            // FrmFKDokObceLista
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1005, 614);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FrmFKDokObceLista";
            this.Text = "Zaimportowane dokumenty do dekretacji i zadekretowane";
            this.Load += new System.EventHandler(this.FrmFKDokObceLista_Load);
            this.Shown += new System.EventHandler(this.FrmFKDokObceLista_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsPrezentacjaDanych)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSystemy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsObceSystemyLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsStatusDokumentow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRodzajSystemow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panel2.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            this.pnlPrzyciskiDol.ResumeLayout(false);
            this.pnlPrzyciskiDol.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlPrzyciskiZadekretowane.ResumeLayout(false);
            this.pnlPrzyciskiNiezadekretowane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).EndInit();
            this.infraBindingNavigator1.ResumeLayout(false);
            this.infraBindingNavigator1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private Infra.Formy.InfraC1Combo cmbOkres;
        private System.Windows.Forms.BindingSource bdsOkresy;
        private Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu ds;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRodzajSystemuOpis;
        private System.Windows.Forms.Button btnPokazDane;
        private System.Windows.Forms.ComboBox cmbStatusDokumentow;
        private System.Windows.Forms.Label label3;
        private Infra.Formy.InfraC1Combo cmbRodzajSystemow;
        private System.Windows.Forms.BindingSource bdsSystemy;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.Panel panel3;
        private Infra.Formy.InfraFlexGrid dg;
        private System.Windows.Forms.Panel pnlPrzyciskiDol;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private Infra.Formy.InfraWordExcelToolStrip infraWordExcelToolStrip1;
        private Infra.Formy.InfraBindingNavigator infraBindingNavigator1;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private Infra.Formy.FilterCheckBox filterCheckBox1;
        private System.Windows.Forms.ComboBox cmbPrezentacjaDanych;
        private System.Windows.Forms.Label label4;
        private DSObceSystemy dsObceSystemyLista;
        private System.Windows.Forms.BindingSource bdsPrezentacjaDanych;
        private System.Windows.Forms.BindingSource bdsStatusDokumentow;
        private System.Windows.Forms.BindingSource bds;
        private System.Windows.Forms.Button btnUsun;
        private Infra.Formy.DropDownButton btnDekretuj;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlPrzyciskiNiezadekretowane;
        private System.Windows.Forms.Panel pnlPrzyciskiZadekretowane;
        private Infra.Formy.DropDownButton btnUsunDowody;
        private System.Windows.Forms.Button button1;
    }
}
