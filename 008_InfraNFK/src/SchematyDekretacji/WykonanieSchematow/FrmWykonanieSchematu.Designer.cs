namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    partial class FrmWykonanieSchematu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWykonanieSchematu));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Razem:",
            "0,00",
            "0,00"}, -1);
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtSchemat = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSchemat = new Infra.Formy.InfraC1Combo();
            this.bdsSchemat = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSWykonanieSchematow();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.cmbFkObEw1 = new Infra.Formy.InfraC1Combo();
            this.bdsFkObEwHelp1 = new System.Windows.Forms.BindingSource(this.components);
            this.pskAnalityka = new Infra.Formy.ProstySlownikKontrolka();
            this.dgAnalityki = new Infra.Formy.InfraFlexGrid();
            this.bdsAnalityki = new System.Windows.Forms.BindingSource(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAnalAddRow = new System.Windows.Forms.ToolStripButton();
            this.btnAnalRemoveRow = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkAnalityki = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnDopiszTresc = new System.Windows.Forms.Button();
            this.txtTresc = new Infra.Formy.ProstySlownikKontrolka();
            this.label9 = new System.Windows.Forms.Label();
            this.txtNumerPary = new Infra.Formy.InfraTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpPlatnosc = new Infra.Formy.InfraDateEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbRodzajRozrachunku = new Infra.Formy.InfraCombo();
            this.chkRozrachunek = new System.Windows.Forms.CheckBox();
            this.dtpDataWystawienia = new Infra.Formy.InfraDateEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNrDokumentu = new Infra.Formy.InfraTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkWaluta = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.nudWartoscPLN2 = new Infra.Formy.InfraNumericEdit();
            this.nudWartoscWal2 = new Infra.Formy.InfraNumericEdit();
            this.nudWartoscPLN1 = new Infra.Formy.InfraNumericEdit();
            this.nudWartoscWal1 = new Infra.Formy.InfraNumericEdit();
            this.btnKursHelp2 = new System.Windows.Forms.Button();
            this.nudKurs2 = new Infra.Formy.InfraNumericEdit();
            this.btnKursHelp1 = new System.Windows.Forms.Button();
            this.nudKurs1 = new Infra.Formy.InfraNumericEdit();
            this.dtpDataKursu2 = new Infra.Formy.InfraDateEdit();
            this.dtpDataKursu1 = new Infra.Formy.InfraDateEdit();
            this.lblWalutaRozliczeniowa = new System.Windows.Forms.Label();
            this.cmbSymbolWaluty2 = new Infra.Formy.InfraC1Combo();
            this.bdsWaluty2 = new System.Windows.Forms.BindingSource(this.components);
            this.cmbSymbolWaluty1 = new Infra.Formy.InfraC1Combo();
            this.bdsWaluty1 = new System.Windows.Forms.BindingSource(this.components);
            this.lblSymbol = new System.Windows.Forms.Label();
            this.lblWalutaTransakcyjna = new System.Windows.Forms.Label();
            this.lblDataKursu = new System.Windows.Forms.Label();
            this.lblKurs = new System.Windows.Forms.Label();
            this.lblKwotaWal = new System.Windows.Forms.Label();
            this.lblKwotaPLN = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
            this.cmbSyKlasyfPoz = new Infra.Formy.InfraC1Combo();
            this.bdsKlasyfPoz = new System.Windows.Forms.BindingSource(this.components);
            this.dgPoz = new Infra.Formy.InfraFlexGrid();
            this.bdsKwoty = new System.Windows.Forms.BindingSource(this.components);
            this.lstPoz = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnPozAddRow = new System.Windows.Forms.ToolStripButton();
            this.btnPozRemoveRow = new System.Windows.Forms.ToolStripButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.txtKSeF = new Infra.Formy.InfraTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSchemat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSchemat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFkObEw1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFkObEwHelp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAnalityki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsAnalityki)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumerPary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpPlatnosc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataWystawienia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNrDokumentu)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLN2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscWal2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLN1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscWal1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKurs2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKurs1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataKursu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataKursu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSymbolWaluty2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWaluty2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSymbolWaluty1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWaluty1)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.toolStripContainer2.ContentPanel.SuspendLayout();
            this.toolStripContainer2.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyKlasyfPoz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKlasyfPoz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPoz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKwoty)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKSeF)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtSchemat);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmbSchemat);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(723, 36);
            this.panel1.TabIndex = 0;
            // 
            // txtSchemat
            // 
            this.txtSchemat.Location = new System.Drawing.Point(264, 7);
            this.txtSchemat.Name = "txtSchemat";
            this.txtSchemat.Size = new System.Drawing.Size(447, 20);
            this.txtSchemat.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Schemat dekretacji";
            // 
            // cmbSchemat
            // 
            this.cmbSchemat._NazwaPola = "Schemat dekretacji";
            this.cmbSchemat._PierwszaWartosc = -1;
            this.cmbSchemat._Wymagane = false;
            this.cmbSchemat.AddItemSeparator = ';';
            this.cmbSchemat.AutoCompletion = true;
            this.cmbSchemat.AutoDropDown = true;
            this.cmbSchemat.BtnSzukajVisible = true;
            this.cmbSchemat.Caption = "";
            this.cmbSchemat.CaptionHeight = 17;
            this.cmbSchemat.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSchemat.ColumnCaptionHeight = 17;
            this.cmbSchemat.ColumnFooterHeight = 17;
            this.cmbSchemat.ColumnWidth = 100;
            this.cmbSchemat.ContentHeight = 15;
            this.cmbSchemat.DataSource = this.bdsSchemat;
            this.cmbSchemat.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSchemat.DisplayMember = "SySchematu";
            this.cmbSchemat.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightDown;
            this.cmbSchemat.DropDownWidth = 300;
            this.cmbSchemat.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSchemat.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbSchemat.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSchemat.EditorHeight = 15;
            this.cmbSchemat.ExtendRightColumn = true;
            this.cmbSchemat.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSchemat.Images"))));
            this.cmbSchemat.ItemHeight = 15;
            this.cmbSchemat.KolumnaOpisu = "NzSchematu";
            this.cmbSchemat.KontrolkaOpisu = this.txtSchemat;
            this.cmbSchemat.LimitToList = true;
            this.cmbSchemat.Location = new System.Drawing.Point(123, 7);
            this.cmbSchemat.MatchEntryTimeout = ((long)(2000));
            this.cmbSchemat.MaxDropDownItems = ((short)(20));
            this.cmbSchemat.MaxLength = 32767;
            this.cmbSchemat.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSchemat.Name = "cmbSchemat";
            this.cmbSchemat.NullText = null;
            this.cmbSchemat.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSchemat.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSchemat.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSchemat.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSchemat.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSchemat.Size = new System.Drawing.Size(121, 21);
            this.cmbSchemat.SuperBack = true;
            this.cmbSchemat.TabIndex = 1;
            this.cmbSchemat.ValueMember = "SySchematu";
            this.cmbSchemat.BtnSzukajClick += new System.EventHandler(this.cmbSchemat_BtnSzukajClick);
            this.cmbSchemat.TextChanged += new System.EventHandler(this.cmbSchemat_TextChanged);
            this.cmbSchemat.PropBag = resources.GetString("cmbSchemat.PropBag");
            // 
            // bdsSchemat
            // 
            this.bdsSchemat.DataMember = "FKSchematyWykazCtrl";
            this.bdsSchemat.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSWykonanieSchematow";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.toolStripContainer1);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(723, 146);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Analityki";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.cmbFkObEw1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pskAnalityka);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgAnalityki);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(717, 78);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 40);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(717, 103);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // cmbFkObEw1
            // 
            this.cmbFkObEw1._NazwaPola = "Słownik analityk linia 1";
            this.cmbFkObEw1._PierwszaWartosc = -1;
            this.cmbFkObEw1._Wymagane = false;
            this.cmbFkObEw1.AddItemSeparator = ';';
            this.cmbFkObEw1.AllowColMove = false;
            this.cmbFkObEw1.AutoCompletion = true;
            this.cmbFkObEw1.AutoDropDown = true;
            this.cmbFkObEw1.BtnSzukajVisible = true;
            this.cmbFkObEw1.Caption = "";
            this.cmbFkObEw1.CaptionHeight = 17;
            this.cmbFkObEw1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbFkObEw1.ColumnCaptionHeight = 17;
            this.cmbFkObEw1.ColumnFooterHeight = 17;
            this.cmbFkObEw1.ContentHeight = 15;
            this.cmbFkObEw1.DataSource = this.bdsFkObEwHelp1;
            this.cmbFkObEw1.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbFkObEw1.DisplayMember = "SySlowNzSlow";
            this.cmbFkObEw1.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightDown;
            this.cmbFkObEw1.DropDownWidth = 400;
            this.cmbFkObEw1.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbFkObEw1.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbFkObEw1.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbFkObEw1.EditorHeight = 15;
            this.cmbFkObEw1.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbFkObEw1.Images"))));
            this.cmbFkObEw1.ItemHeight = 15;
            this.cmbFkObEw1.KolumnaOpisu = null;
            this.cmbFkObEw1.KontrolkaOpisu = null;
            this.cmbFkObEw1.LimitToList = true;
            this.cmbFkObEw1.Location = new System.Drawing.Point(21, 30);
            this.cmbFkObEw1.MatchEntryTimeout = ((long)(2000));
            this.cmbFkObEw1.MaxDropDownItems = ((short)(20));
            this.cmbFkObEw1.MaxLength = 32767;
            this.cmbFkObEw1.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbFkObEw1.Name = "cmbFkObEw1";
            this.cmbFkObEw1.NullText = null;
            this.cmbFkObEw1.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbFkObEw1.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbFkObEw1.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbFkObEw1.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbFkObEw1.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbFkObEw1.Size = new System.Drawing.Size(203, 21);
            this.cmbFkObEw1.TabIndex = 0;
            this.cmbFkObEw1.ValueMember = "SySlow";
            this.cmbFkObEw1.Visible = false;
            this.cmbFkObEw1.BtnSzukajClick += new System.EventHandler(this.cmbFkObEw_BtnSzukajClick);
            this.cmbFkObEw1.TextChanged += new System.EventHandler(this.cmbFkObEw1_TextChanged);
            this.cmbFkObEw1.PropBag = resources.GetString("cmbFkObEw1.PropBag");
            // 
            // bdsFkObEwHelp1
            // 
            this.bdsFkObEwHelp1.DataMember = "FKObEwHelp";
            this.bdsFkObEwHelp1.DataSource = this.ds;
            // 
            // pskAnalityka
            // 
            this.pskAnalityka._MaskaInfra = true;
            this.pskAnalityka.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskAnalityka.CzlonPo = "";
            this.pskAnalityka.CzlonPrzed = "";
            this.pskAnalityka.EditMask = null;
            this.pskAnalityka.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskAnalityka.KlasaDziedzinowa = "Infra.XInfra.Refleksja.CntrlRefleksja";
            this.pskAnalityka.Location = new System.Drawing.Point(273, 30);
            this.pskAnalityka.MaxLength = 32767;
            this.pskAnalityka.Name = "pskAnalityka";
            this.pskAnalityka.NullText = null;
            this.pskAnalityka.PlikDLL = "xinfra.dll";
            this.pskAnalityka.PokazujBledy = false;
            this.pskAnalityka.PokazujOpis = false;
            this.pskAnalityka.Size = new System.Drawing.Size(260, 20);
            this.pskAnalityka.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pskAnalityka.TabIndex = 1;
            this.pskAnalityka.Visible = false;
            this.pskAnalityka.Wartosc = null;
            this.pskAnalityka.Wymagane = false;
            this.pskAnalityka.OnSzukajClick += new Infra.Formy.Szukaj(this.pskAnalityka_OnSzukajClick);
            this.pskAnalityka.OnTextChange += new Infra.Formy.TextChange(this.pskAnalityka_OnTextChange);
            // 
            // dgAnalityki
            // 
            this.dgAnalityki._EdycjaPoWejsciu = true;
            this.dgAnalityki._TabTylkoPoEdytowalnych = true;
            this.dgAnalityki.AllowDelete = true;
            this.dgAnalityki.AllowEditing = true;
            this.dgAnalityki.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.dgAnalityki.AutoSearchDelay = 5D;
            this.dgAnalityki.ColumnInfo = resources.GetString("dgAnalityki.ColumnInfo");
            this.dgAnalityki.DataSource = this.bdsAnalityki;
            this.dgAnalityki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgAnalityki.Enabled = false;
            this.dgAnalityki.FiltrIgnorujKolumne = null;
            this.dgAnalityki.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgAnalityki.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgAnalityki.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgAnalityki.Location = new System.Drawing.Point(0, 0);
            this.dgAnalityki.Name = "dgAnalityki";
            this.dgAnalityki.OriginalFilter = "";
            this.dgAnalityki.Rows.Count = 2;
            this.dgAnalityki.Rows.DefaultSize = 17;
            this.dgAnalityki.Rows.Fixed = 2;
            this.dgAnalityki.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.dgAnalityki.Size = new System.Drawing.Size(717, 78);
            this.dgAnalityki.StyleInfo = resources.GetString("dgAnalityki.StyleInfo");
            this.dgAnalityki.TabIndex = 0;
            this.dgAnalityki.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgAnalityki_BeforeEdit);
            this.dgAnalityki.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgAnalityki_StartEdit);
            this.dgAnalityki.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgAnalityki_AfterEdit);
            this.dgAnalityki.BeforeAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgAnalityki_BeforeAddRow);
            this.dgAnalityki.AfterAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgAnalityki_AfterAddRow);
            this.dgAnalityki.AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgAnalityki_AfterDeleteRow);
            this.dgAnalityki.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgAnalityki_KeyDown);
            // 
            // bdsAnalityki
            // 
            this.bdsAnalityki.DataMember = "Analityki";
            this.bdsAnalityki.DataSource = this.ds;
            this.bdsAnalityki.Filter = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAnalAddRow,
            this.btnAnalRemoveRow});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(58, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnAnalAddRow
            // 
            this.btnAnalAddRow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAnalAddRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAnalAddRow.Image = ((System.Drawing.Image)(resources.GetObject("btnAnalAddRow.Image")));
            this.btnAnalAddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAnalAddRow.Name = "btnAnalAddRow";
            this.btnAnalAddRow.Size = new System.Drawing.Size(23, 22);
            this.btnAnalAddRow.Text = "&Dodaj wiersz (Alt + D)";
            this.btnAnalAddRow.Click += new System.EventHandler(this.btnAnalAddRow_Click);
            // 
            // btnAnalRemoveRow
            // 
            this.btnAnalRemoveRow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAnalRemoveRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAnalRemoveRow.Image = ((System.Drawing.Image)(resources.GetObject("btnAnalRemoveRow.Image")));
            this.btnAnalRemoveRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAnalRemoveRow.Name = "btnAnalRemoveRow";
            this.btnAnalRemoveRow.Size = new System.Drawing.Size(23, 22);
            this.btnAnalRemoveRow.Text = "&Usuń wiersz (Alt + U)";
            this.btnAnalRemoveRow.Click += new System.EventHandler(this.btnAnalRemoveRow_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkAnalityki);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(717, 24);
            this.panel2.TabIndex = 0;
            // 
            // chkAnalityki
            // 
            this.chkAnalityki.AutoSize = true;
            this.chkAnalityki.Location = new System.Drawing.Point(4, 5);
            this.chkAnalityki.Name = "chkAnalityki";
            this.chkAnalityki.Size = new System.Drawing.Size(65, 17);
            this.chkAnalityki.TabIndex = 0;
            this.chkAnalityki.Text = "Analityki";
            this.chkAnalityki.UseVisualStyleBackColor = true;
            this.chkAnalityki.CheckedChanged += new System.EventHandler(this.chkAnalityki_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtKSeF);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.btnDopiszTresc);
            this.groupBox2.Controls.Add(this.txtTresc);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtNumerPary);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.dtpPlatnosc);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.cmbRodzajRozrachunku);
            this.groupBox2.Controls.Add(this.chkRozrachunek);
            this.groupBox2.Controls.Add(this.dtpDataWystawienia);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtNrDokumentu);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 182);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(723, 126);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Cechy dokumentu";
            // 
            // btnDopiszTresc
            // 
            this.btnDopiszTresc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDopiszTresc.Enabled = false;
            this.btnDopiszTresc.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnDopiszTresc.Location = new System.Drawing.Point(645, 93);
            this.btnDopiszTresc.Name = "btnDopiszTresc";
            this.btnDopiszTresc.Size = new System.Drawing.Size(50, 20);
            this.btnDopiszTresc.TabIndex = 12;
            this.btnDopiszTresc.TabStop = false;
            this.btnDopiszTresc.Text = "Dopisz";
            this.btnDopiszTresc.UseVisualStyleBackColor = true;
            this.btnDopiszTresc.Click += new System.EventHandler(this.btnDopiszTresc_Click);
            // 
            // txtTresc
            // 
            this.txtTresc._MaskaInfra = false;
            this.txtTresc._NazwaPola = "Treść";
            this.txtTresc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTresc.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtTresc.CzlonPo = "";
            this.txtTresc.CzlonPrzed = "";
            this.txtTresc.EditMask = null;
            this.txtTresc.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtTresc.KlasaDziedzinowa = null;
            this.txtTresc.Location = new System.Drawing.Point(107, 93);
            this.txtTresc.MaxLength = 40;
            this.txtTresc.Name = "txtTresc";
            this.txtTresc.NullText = null;
            this.txtTresc.PlikDLL = null;
            this.txtTresc.PokazujOpis = false;
            this.txtTresc.Size = new System.Drawing.Size(532, 20);
            this.txtTresc.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.txtTresc.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.txtTresc.TabIndex = 11;
            this.txtTresc.TylkoPoprawne = false;
            this.txtTresc.Wartosc = null;
            this.txtTresc.Wymagane = false;
            this.txtTresc.OnSzukajClick += new Infra.Formy.Szukaj(this.txtTresc_OnSzukajClick);
            this.txtTresc.OnTextChange += new Infra.Formy.TextChange(this.txtTresc_OnTextChange);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 96);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Treść";
            // 
            // txtNumerPary
            // 
            this.txtNumerPary._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNumerPary._NazwaPola = "Numer pary";
            this.txtNumerPary._PoleWymagane = false;
            this.txtNumerPary._PowiekszajPierwszaLitere = false;
            this.txtNumerPary.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumerPary.EditMask = null;
            this.txtNumerPary.Enabled = false;
            this.txtNumerPary.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNumerPary.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNumerPary.ErrorInfo.ShowErrorMessage = false;
            this.txtNumerPary.Location = new System.Drawing.Point(548, 69);
            this.txtNumerPary.MaxLength = 30;
            this.txtNumerPary.Name = "txtNumerPary";
            this.txtNumerPary.NullText = null;
            this.txtNumerPary.Size = new System.Drawing.Size(147, 20);
            this.txtNumerPary.TabIndex = 9;
            this.txtNumerPary.Tag = null;
            this.txtNumerPary.Value = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(446, 69);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Numer pary";
            // 
            // dtpPlatnosc
            // 
            this.dtpPlatnosc._NazwaPola = "Płatność";
            this.dtpPlatnosc._Wymagane = false;
            this.dtpPlatnosc.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpPlatnosc.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpPlatnosc.Calendar.UIStrings.Content = new string[] {
            "&Today:&Dziś",
            "&Clear:&Wyczyść"};
            this.dtpPlatnosc.EmptyAsNull = true;
            this.dtpPlatnosc.Enabled = false;
            this.dtpPlatnosc.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpPlatnosc.Location = new System.Drawing.Point(311, 66);
            this.dtpPlatnosc.Name = "dtpPlatnosc";
            this.dtpPlatnosc.Size = new System.Drawing.Size(116, 20);
            this.dtpPlatnosc.TabIndex = 7;
            this.dtpPlatnosc.Tag = null;
            this.dtpPlatnosc.ValueNullable = null;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(249, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Płatność";
            // 
            // cmbRodzajRozrachunku
            // 
            this.cmbRodzajRozrachunku._NazwaPola = "Rozrachunek";
            this.cmbRodzajRozrachunku._PierwszaWartosc = -1;
            this.cmbRodzajRozrachunku._Wymagane = true;
            this.cmbRodzajRozrachunku.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRodzajRozrachunku.Enabled = false;
            this.cmbRodzajRozrachunku.FormattingEnabled = true;
            this.cmbRodzajRozrachunku.Items.AddRange(new object[] {
            "Należność",
            "Zobowiązanie",
            "Kompensata",
            "Zapłata"});
            this.cmbRodzajRozrachunku.Location = new System.Drawing.Point(107, 66);
            this.cmbRodzajRozrachunku.Name = "cmbRodzajRozrachunku";
            this.cmbRodzajRozrachunku.NullText = null;
            this.cmbRodzajRozrachunku.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRodzajRozrachunku.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRodzajRozrachunku.Size = new System.Drawing.Size(121, 21);
            this.cmbRodzajRozrachunku.TabIndex = 5;
            this.cmbRodzajRozrachunku.SelectedIndexChanged += new System.EventHandler(this.cmbRodzajRozrachunku_SelectedIndexChanged);
            // 
            // chkRozrachunek
            // 
            this.chkRozrachunek.AutoSize = true;
            this.chkRozrachunek.Location = new System.Drawing.Point(9, 68);
            this.chkRozrachunek.Name = "chkRozrachunek";
            this.chkRozrachunek.Size = new System.Drawing.Size(90, 17);
            this.chkRozrachunek.TabIndex = 4;
            this.chkRozrachunek.Text = "Rozrachunek";
            this.chkRozrachunek.UseVisualStyleBackColor = true;
            this.chkRozrachunek.CheckedChanged += new System.EventHandler(this.chkRozrachunek_CheckedChanged);
            // 
            // dtpDataWystawienia
            // 
            this.dtpDataWystawienia._NazwaPola = "Data wystawienia";
            this.dtpDataWystawienia._Wymagane = true;
            this.dtpDataWystawienia.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.dtpDataWystawienia.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dtpDataWystawienia.Calendar.UIStrings.Content = new string[] {
            "&Today:&Dziś",
            "&Clear:&Wyczyść"};
            this.dtpDataWystawienia.EmptyAsNull = true;
            this.dtpDataWystawienia.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDataWystawienia.Location = new System.Drawing.Point(548, 13);
            this.dtpDataWystawienia.Name = "dtpDataWystawienia";
            this.dtpDataWystawienia.Size = new System.Drawing.Size(147, 20);
            this.dtpDataWystawienia.TabIndex = 3;
            this.dtpDataWystawienia.Tag = null;
            this.dtpDataWystawienia.ValueNullable = null;
            this.dtpDataWystawienia._CustomValidation += new Infra.Formy.ValidateControl(this.dtpDataWystawienia__CustomValidation);
            this.dtpDataWystawienia.ValueChanged += new System.EventHandler(this.dtpDataWystawienia_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(446, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Data wystawienia";
            // 
            // txtNrDokumentu
            // 
            this.txtNrDokumentu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNrDokumentu._NazwaPola = "Nr dokumentu";
            this.txtNrDokumentu._PoleWymagane = true;
            this.txtNrDokumentu._PowiekszajPierwszaLitere = false;
            this.txtNrDokumentu.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNrDokumentu.EditMask = null;
            this.txtNrDokumentu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNrDokumentu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNrDokumentu.ErrorInfo.ShowErrorMessage = false;
            this.txtNrDokumentu.Location = new System.Drawing.Point(107, 13);
            this.txtNrDokumentu.MaxLength = 30;
            this.txtNrDokumentu.Name = "txtNrDokumentu";
            this.txtNrDokumentu.NullText = null;
            this.txtNrDokumentu.Size = new System.Drawing.Size(320, 20);
            this.txtNrDokumentu.TabIndex = 1;
            this.txtNrDokumentu.Tag = null;
            this.txtNrDokumentu.Value = "";
            this.txtNrDokumentu.Leave += new System.EventHandler(this.txtNrDokumentu_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Nr dokumentu";
            // 
            // chkWaluta
            // 
            this.chkWaluta.AutoSize = true;
            this.chkWaluta.Location = new System.Drawing.Point(8, 19);
            this.chkWaluta.Name = "chkWaluta";
            this.chkWaluta.Size = new System.Drawing.Size(60, 17);
            this.chkWaluta.TabIndex = 0;
            this.chkWaluta.Text = "Waluta";
            this.chkWaluta.UseVisualStyleBackColor = true;
            this.chkWaluta.CheckedChanged += new System.EventHandler(this.chkWaluta_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.nudWartoscPLN2);
            this.groupBox3.Controls.Add(this.nudWartoscWal2);
            this.groupBox3.Controls.Add(this.nudWartoscPLN1);
            this.groupBox3.Controls.Add(this.nudWartoscWal1);
            this.groupBox3.Controls.Add(this.btnKursHelp2);
            this.groupBox3.Controls.Add(this.nudKurs2);
            this.groupBox3.Controls.Add(this.btnKursHelp1);
            this.groupBox3.Controls.Add(this.nudKurs1);
            this.groupBox3.Controls.Add(this.dtpDataKursu2);
            this.groupBox3.Controls.Add(this.dtpDataKursu1);
            this.groupBox3.Controls.Add(this.lblWalutaRozliczeniowa);
            this.groupBox3.Controls.Add(this.cmbSymbolWaluty2);
            this.groupBox3.Controls.Add(this.cmbSymbolWaluty1);
            this.groupBox3.Controls.Add(this.lblSymbol);
            this.groupBox3.Controls.Add(this.lblWalutaTransakcyjna);
            this.groupBox3.Controls.Add(this.lblDataKursu);
            this.groupBox3.Controls.Add(this.lblKurs);
            this.groupBox3.Controls.Add(this.lblKwotaWal);
            this.groupBox3.Controls.Add(this.lblKwotaPLN);
            this.groupBox3.Controls.Add(this.chkWaluta);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 308);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(723, 93);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Waluta";
            // 
            // nudWartoscPLN2
            // 
            this.nudWartoscPLN2._NazwaPola = "Waluta rozliczeniowa - Kwota w walucie";
            this.nudWartoscPLN2._PozwalajNaWartoscZerowa = false;
            this.nudWartoscPLN2._Wymagane = false;
            this.nudWartoscPLN2.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage2")));
            this.nudWartoscPLN2.CustomFormat = "F2";
            this.nudWartoscPLN2.EmptyAsNull = false;
            this.nudWartoscPLN2.Enabled = false;
            this.nudWartoscPLN2.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.nudWartoscPLN2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscPLN2.Location = new System.Drawing.Point(605, 64);
            this.nudWartoscPLN2.Name = "nudWartoscPLN2";
            this.nudWartoscPLN2.Size = new System.Drawing.Size(90, 20);
            this.nudWartoscPLN2.TabIndex = 19;
            this.nudWartoscPLN2.Tag = null;
            this.nudWartoscPLN2.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudWartoscPLN2.ValueChanged += new System.EventHandler(this.nudWartoscPLN2_ValueChanged);
            // 
            // nudWartoscWal2
            // 
            this.nudWartoscWal2._NazwaPola = "Waluta rozliczeniowa - Kwota w walucie";
            this.nudWartoscWal2._PozwalajNaWartoscZerowa = false;
            this.nudWartoscWal2._Wymagane = false;
            this.nudWartoscWal2.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage3")));
            this.nudWartoscWal2.CustomFormat = "F2";
            this.nudWartoscWal2.EmptyAsNull = false;
            this.nudWartoscWal2.Enabled = false;
            this.nudWartoscWal2.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.nudWartoscWal2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscWal2.Location = new System.Drawing.Point(495, 64);
            this.nudWartoscWal2.Name = "nudWartoscWal2";
            this.nudWartoscWal2.Size = new System.Drawing.Size(90, 20);
            this.nudWartoscWal2.TabIndex = 18;
            this.nudWartoscWal2.Tag = null;
            this.nudWartoscWal2.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudWartoscWal2.ValueChanged += new System.EventHandler(this.nudWartoscWal2_ValueChanged);
            // 
            // nudWartoscPLN1
            // 
            this.nudWartoscPLN1._NazwaPola = "Waluta transakcyjna - Kwota w PLN (VAT)";
            this.nudWartoscPLN1._PozwalajNaWartoscZerowa = false;
            this.nudWartoscPLN1._Wymagane = false;
            this.nudWartoscPLN1.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage4")));
            this.nudWartoscPLN1.CustomFormat = "F2";
            this.nudWartoscPLN1.EmptyAsNull = false;
            this.nudWartoscPLN1.Enabled = false;
            this.nudWartoscPLN1.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.nudWartoscPLN1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscPLN1.Location = new System.Drawing.Point(605, 37);
            this.nudWartoscPLN1.Name = "nudWartoscPLN1";
            this.nudWartoscPLN1.Size = new System.Drawing.Size(90, 20);
            this.nudWartoscPLN1.TabIndex = 12;
            this.nudWartoscPLN1.Tag = null;
            this.nudWartoscPLN1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudWartoscPLN1.ValueChanged += new System.EventHandler(this.nudWartoscPLN1_ValueChanged);
            // 
            // nudWartoscWal1
            // 
            this.nudWartoscWal1._NazwaPola = "Waluta transakcyjna - Kwota w walucie (VAT)";
            this.nudWartoscWal1._PozwalajNaWartoscZerowa = false;
            this.nudWartoscWal1._Wymagane = false;
            this.nudWartoscWal1.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage5")));
            this.nudWartoscWal1.CustomFormat = "F2";
            this.nudWartoscWal1.EmptyAsNull = false;
            this.nudWartoscWal1.Enabled = false;
            this.nudWartoscWal1.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.nudWartoscWal1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscWal1.Location = new System.Drawing.Point(495, 37);
            this.nudWartoscWal1.Name = "nudWartoscWal1";
            this.nudWartoscWal1.Size = new System.Drawing.Size(90, 20);
            this.nudWartoscWal1.TabIndex = 11;
            this.nudWartoscWal1.Tag = null;
            this.nudWartoscWal1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudWartoscWal1.ValueChanged += new System.EventHandler(this.nudWartoscWal1_ValueChanged);
            // 
            // btnKursHelp2
            // 
            this.btnKursHelp2.Enabled = false;
            this.btnKursHelp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnKursHelp2.Location = new System.Drawing.Point(451, 64);
            this.btnKursHelp2.Name = "btnKursHelp2";
            this.btnKursHelp2.Size = new System.Drawing.Size(25, 20);
            this.btnKursHelp2.TabIndex = 17;
            this.btnKursHelp2.TabStop = false;
            this.btnKursHelp2.Text = "F5";
            this.btnKursHelp2.UseVisualStyleBackColor = true;
            this.btnKursHelp2.Click += new System.EventHandler(this.btnKursHelp2_Click);
            // 
            // nudKurs2
            // 
            this.nudKurs2._NazwaPola = "Kurs waluty rozliczeniowej";
            this.nudKurs2._PozwalajNaWartoscZerowa = false;
            this.nudKurs2._Wymagane = false;
            this.nudKurs2.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage6")));
            this.nudKurs2.CustomFormat = "F4";
            this.nudKurs2.EmptyAsNull = false;
            this.nudKurs2.Enabled = false;
            this.nudKurs2.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.nudKurs2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudKurs2.Location = new System.Drawing.Point(365, 64);
            this.nudKurs2.Name = "nudKurs2";
            this.nudKurs2.Size = new System.Drawing.Size(70, 20);
            this.nudKurs2.TabIndex = 16;
            this.nudKurs2.Tag = null;
            this.nudKurs2.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudKurs2.ValueChanged += new System.EventHandler(this.nudKurs2_ValueChanged);
            this.nudKurs2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudKurs2_KeyDown);
            // 
            // btnKursHelp1
            // 
            this.btnKursHelp1.Enabled = false;
            this.btnKursHelp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnKursHelp1.Location = new System.Drawing.Point(452, 37);
            this.btnKursHelp1.Name = "btnKursHelp1";
            this.btnKursHelp1.Size = new System.Drawing.Size(25, 20);
            this.btnKursHelp1.TabIndex = 10;
            this.btnKursHelp1.TabStop = false;
            this.btnKursHelp1.Text = "F5";
            this.btnKursHelp1.UseVisualStyleBackColor = true;
            this.btnKursHelp1.Click += new System.EventHandler(this.btnKursHelp1_Click);
            // 
            // nudKurs1
            // 
            this.nudKurs1._NazwaPola = "Kurs waluty transakcyjnej (VAT)";
            this.nudKurs1._PozwalajNaWartoscZerowa = false;
            this.nudKurs1._Wymagane = false;
            this.nudKurs1.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage7")));
            this.nudKurs1.CustomFormat = "F4";
            this.nudKurs1.EmptyAsNull = false;
            this.nudKurs1.Enabled = false;
            this.nudKurs1.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.nudKurs1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudKurs1.Location = new System.Drawing.Point(365, 37);
            this.nudKurs1.Name = "nudKurs1";
            this.nudKurs1.Size = new System.Drawing.Size(70, 20);
            this.nudKurs1.TabIndex = 9;
            this.nudKurs1.Tag = null;
            this.nudKurs1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudKurs1.ValueChanged += new System.EventHandler(this.nudKurs1_ValueChanged);
            this.nudKurs1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudKurs1_KeyDown);
            // 
            // dtpDataKursu2
            // 
            this.dtpDataKursu2._NazwaPola = "Waluta rozliczeniowa - Data kursu";
            this.dtpDataKursu2._Wymagane = false;
            this.dtpDataKursu2.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage2")));
            this.dtpDataKursu2.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage2")));
            this.dtpDataKursu2.Calendar.UIStrings.Content = new string[] {
            "&Today:&Dziś",
            "&Clear:&Wyczyść"};
            this.dtpDataKursu2.EmptyAsNull = true;
            this.dtpDataKursu2.Enabled = false;
            this.dtpDataKursu2.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDataKursu2.Location = new System.Drawing.Point(230, 64);
            this.dtpDataKursu2.Name = "dtpDataKursu2";
            this.dtpDataKursu2.Size = new System.Drawing.Size(117, 20);
            this.dtpDataKursu2.TabIndex = 15;
            this.dtpDataKursu2.Tag = null;
            this.dtpDataKursu2.ValueNullable = null;
            // 
            // dtpDataKursu1
            // 
            this.dtpDataKursu1._NazwaPola = "Waluta transakcyjna - Data kursu (VAT)";
            this.dtpDataKursu1._Wymagane = false;
            this.dtpDataKursu1.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage3")));
            this.dtpDataKursu1.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage3")));
            this.dtpDataKursu1.Calendar.UIStrings.Content = new string[] {
            "&Today:&Dziś",
            "&Clear:&Wyczyść"};
            this.dtpDataKursu1.EmptyAsNull = true;
            this.dtpDataKursu1.Enabled = false;
            this.dtpDataKursu1.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDataKursu1.Location = new System.Drawing.Point(230, 37);
            this.dtpDataKursu1.Name = "dtpDataKursu1";
            this.dtpDataKursu1.Size = new System.Drawing.Size(117, 20);
            this.dtpDataKursu1.TabIndex = 8;
            this.dtpDataKursu1.Tag = null;
            this.dtpDataKursu1.ValueNullable = null;
            this.dtpDataKursu1.ValueChanged += new System.EventHandler(this.dtpDataKursu1_ValueChanged);
            // 
            // lblWalutaRozliczeniowa
            // 
            this.lblWalutaRozliczeniowa.AutoSize = true;
            this.lblWalutaRozliczeniowa.Location = new System.Drawing.Point(4, 67);
            this.lblWalutaRozliczeniowa.Name = "lblWalutaRozliczeniowa";
            this.lblWalutaRozliczeniowa.Size = new System.Drawing.Size(107, 13);
            this.lblWalutaRozliczeniowa.TabIndex = 13;
            this.lblWalutaRozliczeniowa.Text = "Waluta rozliczeniowa";
            // 
            // cmbSymbolWaluty2
            // 
            this.cmbSymbolWaluty2._NazwaPola = "Symbol waluty rozliczeniowej";
            this.cmbSymbolWaluty2._PierwszaWartosc = -1;
            this.cmbSymbolWaluty2._Wymagane = false;
            this.cmbSymbolWaluty2.AddItemSeparator = ';';
            this.cmbSymbolWaluty2.AutoCompletion = true;
            this.cmbSymbolWaluty2.AutoDropDown = true;
            this.cmbSymbolWaluty2.BtnSzukajVisible = true;
            this.cmbSymbolWaluty2.Caption = "";
            this.cmbSymbolWaluty2.CaptionHeight = 17;
            this.cmbSymbolWaluty2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmbSymbolWaluty2.ColumnCaptionHeight = 17;
            this.cmbSymbolWaluty2.ColumnFooterHeight = 17;
            this.cmbSymbolWaluty2.ColumnWidth = 100;
            this.cmbSymbolWaluty2.ContentHeight = 15;
            this.cmbSymbolWaluty2.DataSource = this.bdsWaluty2;
            this.cmbSymbolWaluty2.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSymbolWaluty2.DisplayMember = "SyWaluty";
            this.cmbSymbolWaluty2.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightDown;
            this.cmbSymbolWaluty2.DropDownWidth = 250;
            this.cmbSymbolWaluty2.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSymbolWaluty2.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbSymbolWaluty2.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSymbolWaluty2.EditorHeight = 15;
            this.cmbSymbolWaluty2.Enabled = false;
            this.cmbSymbolWaluty2.ExtendRightColumn = true;
            this.cmbSymbolWaluty2.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSymbolWaluty2.Images"))));
            this.cmbSymbolWaluty2.ItemHeight = 15;
            this.cmbSymbolWaluty2.KolumnaOpisu = null;
            this.cmbSymbolWaluty2.KontrolkaOpisu = null;
            this.cmbSymbolWaluty2.LimitToList = true;
            this.cmbSymbolWaluty2.Location = new System.Drawing.Point(116, 63);
            this.cmbSymbolWaluty2.MatchEntryTimeout = ((long)(2000));
            this.cmbSymbolWaluty2.MaxDropDownItems = ((short)(20));
            this.cmbSymbolWaluty2.MaxLength = 32767;
            this.cmbSymbolWaluty2.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSymbolWaluty2.Name = "cmbSymbolWaluty2";
            this.cmbSymbolWaluty2.NullText = null;
            this.cmbSymbolWaluty2.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSymbolWaluty2.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSymbolWaluty2.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSymbolWaluty2.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSymbolWaluty2.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSymbolWaluty2.Size = new System.Drawing.Size(96, 21);
            this.cmbSymbolWaluty2.SuperBack = true;
            this.cmbSymbolWaluty2.TabIndex = 14;
            this.cmbSymbolWaluty2.ValueMember = "SyWaluty";
            this.cmbSymbolWaluty2.BtnSzukajClick += new System.EventHandler(this.cmbSymbolWaluty2_BtnSzukajClick);
            this.cmbSymbolWaluty2.TextChanged += new System.EventHandler(this.cmbSymbolWaluty2_TextChanged);
            this.cmbSymbolWaluty2.PropBag = resources.GetString("cmbSymbolWaluty2.PropBag");
            // 
            // bdsWaluty2
            // 
            this.bdsWaluty2.DataMember = "XWykazWalut";
            this.bdsWaluty2.DataSource = this.ds;
            // 
            // cmbSymbolWaluty1
            // 
            this.cmbSymbolWaluty1._NazwaPola = "Symbol waluty transakcyjnej (VAT)";
            this.cmbSymbolWaluty1._PierwszaWartosc = -1;
            this.cmbSymbolWaluty1._Wymagane = false;
            this.cmbSymbolWaluty1.AddItemSeparator = ';';
            this.cmbSymbolWaluty1.AutoCompletion = true;
            this.cmbSymbolWaluty1.AutoDropDown = true;
            this.cmbSymbolWaluty1.BtnSzukajVisible = true;
            this.cmbSymbolWaluty1.Caption = "";
            this.cmbSymbolWaluty1.CaptionHeight = 17;
            this.cmbSymbolWaluty1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmbSymbolWaluty1.ColumnCaptionHeight = 17;
            this.cmbSymbolWaluty1.ColumnFooterHeight = 17;
            this.cmbSymbolWaluty1.ColumnWidth = 100;
            this.cmbSymbolWaluty1.ContentHeight = 15;
            this.cmbSymbolWaluty1.DataSource = this.bdsWaluty1;
            this.cmbSymbolWaluty1.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSymbolWaluty1.DisplayMember = "SyWaluty";
            this.cmbSymbolWaluty1.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightDown;
            this.cmbSymbolWaluty1.DropDownWidth = 250;
            this.cmbSymbolWaluty1.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSymbolWaluty1.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbSymbolWaluty1.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSymbolWaluty1.EditorHeight = 15;
            this.cmbSymbolWaluty1.Enabled = false;
            this.cmbSymbolWaluty1.ExtendRightColumn = true;
            this.cmbSymbolWaluty1.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSymbolWaluty1.Images"))));
            this.cmbSymbolWaluty1.ItemHeight = 15;
            this.cmbSymbolWaluty1.KolumnaOpisu = null;
            this.cmbSymbolWaluty1.KontrolkaOpisu = null;
            this.cmbSymbolWaluty1.LimitToList = true;
            this.cmbSymbolWaluty1.Location = new System.Drawing.Point(116, 36);
            this.cmbSymbolWaluty1.MatchEntryTimeout = ((long)(2000));
            this.cmbSymbolWaluty1.MaxDropDownItems = ((short)(20));
            this.cmbSymbolWaluty1.MaxLength = 32767;
            this.cmbSymbolWaluty1.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSymbolWaluty1.Name = "cmbSymbolWaluty1";
            this.cmbSymbolWaluty1.NullText = null;
            this.cmbSymbolWaluty1.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSymbolWaluty1.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSymbolWaluty1.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSymbolWaluty1.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSymbolWaluty1.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSymbolWaluty1.Size = new System.Drawing.Size(96, 21);
            this.cmbSymbolWaluty1.SuperBack = true;
            this.cmbSymbolWaluty1.TabIndex = 7;
            this.cmbSymbolWaluty1.ValueMember = "SyWaluty";
            this.cmbSymbolWaluty1.BtnSzukajClick += new System.EventHandler(this.cmbSymbolWaluty1_BtnSzukajClick);
            this.cmbSymbolWaluty1.TextChanged += new System.EventHandler(this.cmbSymbolWaluty1_TextChanged);
            this.cmbSymbolWaluty1.PropBag = resources.GetString("cmbSymbolWaluty1.PropBag");
            // 
            // bdsWaluty1
            // 
            this.bdsWaluty1.DataMember = "XWykazWalut";
            this.bdsWaluty1.DataSource = this.ds;
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Location = new System.Drawing.Point(113, 19);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(41, 13);
            this.lblSymbol.TabIndex = 1;
            this.lblSymbol.Text = "Symbol";
            // 
            // lblWalutaTransakcyjna
            // 
            this.lblWalutaTransakcyjna.AutoSize = true;
            this.lblWalutaTransakcyjna.Location = new System.Drawing.Point(3, 40);
            this.lblWalutaTransakcyjna.Name = "lblWalutaTransakcyjna";
            this.lblWalutaTransakcyjna.Size = new System.Drawing.Size(104, 13);
            this.lblWalutaTransakcyjna.TabIndex = 6;
            this.lblWalutaTransakcyjna.Text = "Waluta transakcyjna";
            // 
            // lblDataKursu
            // 
            this.lblDataKursu.AutoSize = true;
            this.lblDataKursu.Location = new System.Drawing.Point(227, 20);
            this.lblDataKursu.Name = "lblDataKursu";
            this.lblDataKursu.Size = new System.Drawing.Size(59, 13);
            this.lblDataKursu.TabIndex = 2;
            this.lblDataKursu.Text = "Data kursu";
            // 
            // lblKurs
            // 
            this.lblKurs.AutoSize = true;
            this.lblKurs.Location = new System.Drawing.Point(362, 20);
            this.lblKurs.Name = "lblKurs";
            this.lblKurs.Size = new System.Drawing.Size(28, 13);
            this.lblKurs.TabIndex = 3;
            this.lblKurs.Text = "Kurs";
            // 
            // lblKwotaWal
            // 
            this.lblKwotaWal.AutoSize = true;
            this.lblKwotaWal.Location = new System.Drawing.Point(492, 20);
            this.lblKwotaWal.Name = "lblKwotaWal";
            this.lblKwotaWal.Size = new System.Drawing.Size(87, 13);
            this.lblKwotaWal.TabIndex = 4;
            this.lblKwotaWal.Text = "Kwota w walucie";
            // 
            // lblKwotaPLN
            // 
            this.lblKwotaPLN.AutoSize = true;
            this.lblKwotaPLN.Location = new System.Drawing.Point(602, 20);
            this.lblKwotaPLN.Name = "lblKwotaPLN";
            this.lblKwotaPLN.Size = new System.Drawing.Size(72, 13);
            this.lblKwotaPLN.TabIndex = 5;
            this.lblKwotaPLN.Text = "Kwota w PLN";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.toolStripContainer2);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(0, 401);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(723, 161);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Kwoty";
            // 
            // toolStripContainer2
            // 
            this.toolStripContainer2.ContentPanel.Controls.Add(this.cmbSyKlasyfPoz);
            this.toolStripContainer2.ContentPanel.Controls.Add(this.dgPoz);
            this.toolStripContainer2.ContentPanel.Controls.Add(this.lstPoz);
            this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(717, 117);
            this.toolStripContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer2.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainer2.Name = "toolStripContainer2";
            this.toolStripContainer2.Size = new System.Drawing.Size(717, 142);
            this.toolStripContainer2.TabIndex = 0;
            this.toolStripContainer2.Text = "toolStripContainer2";
            this.toolStripContainer2.TopToolStripPanel.Controls.Add(this.toolStrip2);
            // 
            // cmbSyKlasyfPoz
            // 
            this.cmbSyKlasyfPoz._NazwaPola = "";
            this.cmbSyKlasyfPoz._PierwszaWartosc = -1;
            this.cmbSyKlasyfPoz._Wymagane = true;
            this.cmbSyKlasyfPoz.AddItemSeparator = ';';
            this.cmbSyKlasyfPoz.AutoCompletion = true;
            this.cmbSyKlasyfPoz.AutoDropDown = true;
            this.cmbSyKlasyfPoz.BtnSzukajVisible = true;
            this.cmbSyKlasyfPoz.Caption = "";
            this.cmbSyKlasyfPoz.CaptionHeight = 17;
            this.cmbSyKlasyfPoz.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSyKlasyfPoz.ColumnCaptionHeight = 17;
            this.cmbSyKlasyfPoz.ColumnFooterHeight = 17;
            this.cmbSyKlasyfPoz.ColumnWidth = 100;
            this.cmbSyKlasyfPoz.ContentHeight = 15;
            this.cmbSyKlasyfPoz.DataSource = this.bdsKlasyfPoz;
            this.cmbSyKlasyfPoz.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSyKlasyfPoz.DisplayMember = "SyKlasyfPoz";
            this.cmbSyKlasyfPoz.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightUp;
            this.cmbSyKlasyfPoz.DropDownWidth = 400;
            this.cmbSyKlasyfPoz.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSyKlasyfPoz.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbSyKlasyfPoz.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyKlasyfPoz.EditorHeight = 15;
            this.cmbSyKlasyfPoz.ExtendRightColumn = true;
            this.cmbSyKlasyfPoz.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSyKlasyfPoz.Images"))));
            this.cmbSyKlasyfPoz.ItemHeight = 15;
            this.cmbSyKlasyfPoz.KolumnaOpisu = null;
            this.cmbSyKlasyfPoz.KontrolkaOpisu = null;
            this.cmbSyKlasyfPoz.LimitToList = true;
            this.cmbSyKlasyfPoz.Location = new System.Drawing.Point(180, 46);
            this.cmbSyKlasyfPoz.MatchEntryTimeout = ((long)(2000));
            this.cmbSyKlasyfPoz.MaxDropDownItems = ((short)(20));
            this.cmbSyKlasyfPoz.MaxLength = 32767;
            this.cmbSyKlasyfPoz.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSyKlasyfPoz.Name = "cmbSyKlasyfPoz";
            this.cmbSyKlasyfPoz.NullText = null;
            this.cmbSyKlasyfPoz.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSyKlasyfPoz.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyKlasyfPoz.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSyKlasyfPoz.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSyKlasyfPoz.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSyKlasyfPoz.Size = new System.Drawing.Size(140, 21);
            this.cmbSyKlasyfPoz.SuperBack = true;
            this.cmbSyKlasyfPoz.TabIndex = 1;
            this.cmbSyKlasyfPoz.ValueMember = "SyKlasyfPoz";
            this.cmbSyKlasyfPoz.Visible = false;
            this.cmbSyKlasyfPoz.BtnSzukajClick += new System.EventHandler(this.cmbSyKlasyfPoz_BtnSzukajClick);
            this.cmbSyKlasyfPoz.PropBag = resources.GetString("cmbSyKlasyfPoz.PropBag");
            // 
            // bdsKlasyfPoz
            // 
            this.bdsKlasyfPoz.DataMember = "FKKlasyfikatoryPozDok";
            this.bdsKlasyfPoz.DataSource = this.ds;
            // 
            // dgPoz
            // 
            this.dgPoz._EdycjaPoWejsciu = true;
            this.dgPoz._TabTylkoPoEdytowalnych = true;
            this.dgPoz.AllowDelete = true;
            this.dgPoz.AllowEditing = true;
            this.dgPoz.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.dgPoz.AutoSearchDelay = 5D;
            this.dgPoz.ColumnInfo = resources.GetString("dgPoz.ColumnInfo");
            this.dgPoz.DataSource = this.bdsKwoty;
            this.dgPoz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPoz.FiltrIgnorujKolumne = null;
            this.dgPoz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgPoz.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgPoz.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgPoz.Location = new System.Drawing.Point(0, 0);
            this.dgPoz.Name = "dgPoz";
            this.dgPoz.OriginalFilter = "";
            this.dgPoz.Rows.Count = 2;
            this.dgPoz.Rows.DefaultSize = 17;
            this.dgPoz.Rows.Fixed = 2;
            this.dgPoz.Size = new System.Drawing.Size(717, 96);
            this.dgPoz.StyleInfo = resources.GetString("dgPoz.StyleInfo");
            this.dgPoz.TabIndex = 0;
            this.dgPoz.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPoz_AfterEdit);
            this.dgPoz.BeforeAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPoz_BeforeAddRow);
            this.dgPoz.AfterAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPoz_AfterAddRow);
            this.dgPoz.AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPoz_AfterDeleteRow);
            this.dgPoz.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgPoz_KeyDown);
            // 
            // bdsKwoty
            // 
            this.bdsKwoty.DataMember = "Kwoty";
            this.bdsKwoty.DataSource = this.ds;
            this.bdsKwoty.Filter = "";
            // 
            // lstPoz
            // 
            this.lstPoz.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9});
            this.lstPoz.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lstPoz.FullRowSelect = true;
            this.lstPoz.GridLines = true;
            this.lstPoz.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstPoz.HideSelection = false;
            this.lstPoz.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.lstPoz.Location = new System.Drawing.Point(0, 96);
            this.lstPoz.Name = "lstPoz";
            this.lstPoz.Size = new System.Drawing.Size(717, 21);
            this.lstPoz.TabIndex = 2;
            this.lstPoz.TabStop = false;
            this.lstPoz.UseCompatibleStateImageBehavior = false;
            this.lstPoz.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Width = 300;
            // 
            // columnHeader8
            // 
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader8.Width = 180;
            // 
            // columnHeader9
            // 
            this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader9.Width = 170;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPozAddRow,
            this.btnPozRemoveRow});
            this.toolStrip2.Location = new System.Drawing.Point(3, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(58, 25);
            this.toolStrip2.TabIndex = 0;
            // 
            // btnPozAddRow
            // 
            this.btnPozAddRow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPozAddRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPozAddRow.Image = ((System.Drawing.Image)(resources.GetObject("btnPozAddRow.Image")));
            this.btnPozAddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPozAddRow.Name = "btnPozAddRow";
            this.btnPozAddRow.Size = new System.Drawing.Size(23, 22);
            this.btnPozAddRow.Text = "&Dodaj wiersz (Alt + D)";
            this.btnPozAddRow.Click += new System.EventHandler(this.btnPozAddRow_Click);
            // 
            // btnPozRemoveRow
            // 
            this.btnPozRemoveRow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPozRemoveRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPozRemoveRow.Image = ((System.Drawing.Image)(resources.GetObject("btnPozRemoveRow.Image")));
            this.btnPozRemoveRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPozRemoveRow.Name = "btnPozRemoveRow";
            this.btnPozRemoveRow.Size = new System.Drawing.Size(23, 22);
            this.btnPozRemoveRow.Text = "&Usuń wiersz (Alt + U)";
            this.btnPozRemoveRow.Click += new System.EventHandler(this.btnPozRemoveRow_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnAnuluj);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Controls.Add(this.infraFormExtender1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 562);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(723, 34);
            this.panel3.TabIndex = 5;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(643, 6);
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
            this.btnOK.Location = new System.Drawing.Point(562, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(9, 6);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 0;
            this.infraFormExtender1.TabStop = false;
            // 
            // txtKSeF
            // 
            this.txtKSeF._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtKSeF._NazwaPola = "Nr KSeF";
            this.txtKSeF._PoleWymagane = true;
            this.txtKSeF._PowiekszajPierwszaLitere = false;
            this.txtKSeF.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtKSeF.EditMask = null;
            this.txtKSeF.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtKSeF.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtKSeF.ErrorInfo.ShowErrorMessage = false;
            this.txtKSeF.Location = new System.Drawing.Point(107, 39);
            this.txtKSeF.MaxLength = 100;
            this.txtKSeF.Name = "txtKSeF";
            this.txtKSeF.NullText = null;
            this.txtKSeF.Size = new System.Drawing.Size(320, 20);
            this.txtKSeF.TabIndex = 14;
            this.txtKSeF.Tag = null;
            this.txtKSeF.Value = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Nr KSeF";
            // 
            // FrmWykonanieSchematu
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(723, 596);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWykonanieSchematu";
            this.ShowInTaskbar = false;
            this.Text = "FrmWykonanieSchematu";
            this.Load += new System.EventHandler(this.FrmWykonanieSchematu_Load);
            this.Shown += new System.EventHandler(this.FrmWykonanieSchematu_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSchemat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSchemat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFkObEw1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFkObEwHelp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAnalityki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsAnalityki)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumerPary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpPlatnosc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataWystawienia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNrDokumentu)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLN2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscWal2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLN1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscWal1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKurs2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKurs1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataKursu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataKursu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSymbolWaluty2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWaluty2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSymbolWaluty1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWaluty1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.toolStripContainer2.ContentPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.PerformLayout();
            this.toolStripContainer2.ResumeLayout(false);
            this.toolStripContainer2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyKlasyfPoz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKlasyfPoz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPoz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKwoty)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtKSeF)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkAnalityki;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkWaluta;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtSchemat;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.InfraC1Combo cmbSchemat;
        private DSWykonanieSchematow ds;
        private System.Windows.Forms.BindingSource bdsSchemat;
        private System.Windows.Forms.BindingSource bdsFkObEwHelp1;
        private Infra.Formy.InfraC1Combo cmbFkObEw1;
        private System.Windows.Forms.Label label5;
        private Infra.Formy.InfraCombo cmbRodzajRozrachunku;
        private System.Windows.Forms.CheckBox chkRozrachunek;
        private Infra.Formy.InfraDateEdit dtpDataWystawienia;
        private System.Windows.Forms.Label label6;
        private Infra.Formy.InfraTextBox txtNrDokumentu;
        private Infra.Formy.InfraTextBox txtNumerPary;
        private System.Windows.Forms.Label label8;
        private Infra.Formy.InfraDateEdit dtpPlatnosc;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnDopiszTresc;
        private Infra.Formy.ProstySlownikKontrolka txtTresc;
        private System.Windows.Forms.Label label9;
        private Infra.Formy.InfraNumericEdit nudWartoscPLN2;
        private Infra.Formy.InfraNumericEdit nudWartoscWal2;
        private Infra.Formy.InfraNumericEdit nudWartoscPLN1;
        private Infra.Formy.InfraNumericEdit nudWartoscWal1;
        private System.Windows.Forms.Button btnKursHelp2;
        private Infra.Formy.InfraNumericEdit nudKurs2;
        private System.Windows.Forms.Button btnKursHelp1;
        private Infra.Formy.InfraNumericEdit nudKurs1;
        private Infra.Formy.InfraDateEdit dtpDataKursu2;
        private Infra.Formy.InfraDateEdit dtpDataKursu1;
        private System.Windows.Forms.Label lblWalutaRozliczeniowa;
        private Infra.Formy.InfraC1Combo cmbSymbolWaluty2;
        private Infra.Formy.InfraC1Combo cmbSymbolWaluty1;
        private System.Windows.Forms.Label lblSymbol;
        private System.Windows.Forms.Label lblWalutaTransakcyjna;
        private System.Windows.Forms.Label lblDataKursu;
        private System.Windows.Forms.Label lblKurs;
        private System.Windows.Forms.Label lblKwotaWal;
        private System.Windows.Forms.Label lblKwotaPLN;
        private System.Windows.Forms.BindingSource bdsWaluty1;
        private System.Windows.Forms.BindingSource bdsWaluty2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel panel3;
        private Infra.Formy.InfraFlexGrid dgPoz;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.ListView lstPoz;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.BindingSource bdsKwoty;
        private Infra.Formy.InfraC1Combo cmbSyKlasyfPoz;
        private System.Windows.Forms.BindingSource bdsKlasyfPoz;
        private Infra.Formy.InfraFlexGrid dgAnalityki;
        private System.Windows.Forms.BindingSource bdsAnalityki;
        private Infra.Formy.ProstySlownikKontrolka pskAnalityka;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAnalAddRow;
        private System.Windows.Forms.ToolStripButton btnAnalRemoveRow;
        private System.Windows.Forms.ToolStripContainer toolStripContainer2;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btnPozAddRow;
        private System.Windows.Forms.ToolStripButton btnPozRemoveRow;
        private Infra.Formy.InfraTextBox txtKSeF;
        private System.Windows.Forms.Label label1;
    }
}
