namespace Infra.NFK.Integracje.RSAqua
{
    partial class FrmSprawdzenieSaldWieluKth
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSprawdzenieSaldWieluKth));
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSprawdzSaldo = new System.Windows.Forms.Button();
            this.bdsXtpOpis = new System.Windows.Forms.BindingSource(this.components);
            this.dsRozrachunki = new Infra.NFK.Rozrachunki.DSUzgadnianieRozrachunkow();
            this.label5 = new System.Windows.Forms.Label();
            this.bdsSySlow = new System.Windows.Forms.BindingSource(this.components);
            this.cmbLista = new Infra.Formy.InfraC1Combo();
            this.cmbAnalitykaOd = new Infra.Formy.InfraKthCombo();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbAnalitykaDo = new Infra.Formy.InfraKthCombo();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.pbIkona = new System.Windows.Forms.PictureBox();
            this.lblTekst = new System.Windows.Forms.LinkLabel();
            this.pnlParametry = new System.Windows.Forms.Panel();
            this.ideDataSalda = new Infra.Formy.InfraDateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.infraFlexGrid1 = new Infra.Formy.InfraFlexGrid();
            this.bdsSalda = new System.Windows.Forms.BindingSource(this.components);
            this.dsSalda = new Infra.NFK.Integracje.RSAqua.DSPorownanieSald();
            this.infraBindingNavigator1 = new Infra.Formy.InfraBindingNavigator();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.infraWordExcelToolStrip1 = new Infra.Formy.InfraWordExcelToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.chkBtnFiltr = new System.Windows.Forms.ToolStripButton();
            this.rbPrzedzialKth = new System.Windows.Forms.RadioButton();
            this.rbWskazaniKth = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPrzedzialKth = new System.Windows.Forms.Panel();
            this.pnlWskazaniKth = new System.Windows.Forms.Panel();
            this.txtKontrahenci = new System.Windows.Forms.TextBox();
            this.btnWczytajListeKth = new System.Windows.Forms.Button();
            this.btnZapiszListeKth = new System.Windows.Forms.Button();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPobierzWidocznychKth = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXtpOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRozrachunki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSySlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAnalitykaOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAnalitykaDo)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIkona)).BeginInit();
            this.pnlParametry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideDataSalda)).BeginInit();
            this.panel2.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSalda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSalda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).BeginInit();
            this.infraBindingNavigator1.SuspendLayout();
            this.infraWordExcelToolStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlPrzedzialKth.SuspendLayout();
            this.pnlWskazaniKth.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Kontrahent od:";
            // 
            // btnSprawdzSaldo
            // 
            this.btnSprawdzSaldo.Location = new System.Drawing.Point(449, 148);
            this.btnSprawdzSaldo.Name = "btnSprawdzSaldo";
            this.btnSprawdzSaldo.Size = new System.Drawing.Size(173, 23);
            this.btnSprawdzSaldo.TabIndex = 8;
            this.btnSprawdzSaldo.Text = "Pokaż salda";
            this.btnSprawdzSaldo.UseVisualStyleBackColor = true;
            this.btnSprawdzSaldo.Click += new System.EventHandler(this.btnSprawdzSaldo_Click);
            // 
            // bdsXtpOpis
            // 
            this.bdsXtpOpis.DataMember = "XTPKOpis";
            this.bdsXtpOpis.DataSource = this.dsRozrachunki;
            // 
            // dsRozrachunki
            // 
            this.dsRozrachunki.DataSetName = "DSUzgadnianieRozrachunkow";
            this.dsRozrachunki.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Słownik kth:";
            // 
            // bdsSySlow
            // 
            this.bdsSySlow.DataMember = "XNagObEw";
            this.bdsSySlow.DataSource = this.dsRozrachunki;
            // 
            // cmbLista
            // 
            this.cmbLista._NazwaPola = "Lista";
            this.cmbLista._PierwszaWartosc = -1;
            this.cmbLista._Wymagane = false;
            this.cmbLista.AddItemSeparator = ';';
            this.cmbLista.Caption = "";
            this.cmbLista.CaptionHeight = 17;
            this.cmbLista.CaptionStyle = style1;
            this.cmbLista.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbLista.ColumnCaptionHeight = 17;
            this.cmbLista.ColumnFooterHeight = 17;
            this.cmbLista.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbLista.ContentHeight = 15;
            this.cmbLista.DataSource = this.bdsSySlow;
            this.cmbLista.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbLista.DisplayMember = "SySlow";
            this.cmbLista.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.LeftDown;
            this.cmbLista.DropDownWidth = 300;
            this.cmbLista.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbLista.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbLista.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbLista.EditorHeight = 15;
            this.cmbLista.EvenRowStyle = style2;
            this.cmbLista.ExtendRightColumn = true;
            this.cmbLista.FooterStyle = style3;
            this.cmbLista.HeadingStyle = style4;
            this.cmbLista.HighLightRowStyle = style5;
            this.cmbLista.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbLista.Images"))));
            this.cmbLista.ItemHeight = 15;
            this.cmbLista.KolumnaOpisu = null;
            this.cmbLista.KontrolkaOpisu = null;
            this.cmbLista.Location = new System.Drawing.Point(125, 5);
            this.cmbLista.MatchEntryTimeout = ((long)(2000));
            this.cmbLista.MaxDropDownItems = ((short)(16));
            this.cmbLista.MaxLength = 32767;
            this.cmbLista.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbLista.Name = "cmbLista";
            this.cmbLista.NullText = null;
            this.cmbLista.OddRowStyle = style6;
            this.cmbLista.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbLista.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbLista.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbLista.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbLista.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbLista.SelectedStyle = style7;
            this.cmbLista.Size = new System.Drawing.Size(289, 21);
            this.cmbLista.Style = style8;
            this.cmbLista.TabIndex = 1;
            this.cmbLista.RowChange += new System.EventHandler(this.cmbLista_RowChange);
            this.cmbLista.PropBag = resources.GetString("cmbLista.PropBag");
            // 
            // cmbAnalitykaOd
            // 
            this.cmbAnalitykaOd._AutomatyczniePobierajDane = false;
            this.cmbAnalitykaOd._DropDownWidth = 500;
            this.cmbAnalitykaOd._NazwaPola = "Analityka";
            this.cmbAnalitykaOd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbAnalitykaOd.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbAnalitykaOd.CzyPokazacZnakWodnyPustyTekst = true;
            this.cmbAnalitykaOd.DataType = typeof(Infra.Standardy.KatalogKth.Kontrahent);
            this.cmbAnalitykaOd.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cmbAnalitykaOd.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(((((C1.Win.C1Input.FormatInfoInheritFlags.CustomFormat | C1.Win.C1Input.FormatInfoInheritFlags.NullText) 
            | C1.Win.C1Input.FormatInfoInheritFlags.EmptyAsNull) 
            | C1.Win.C1Input.FormatInfoInheritFlags.TrimStart) 
            | C1.Win.C1Input.FormatInfoInheritFlags.TrimEnd)));
            this.cmbAnalitykaOd.DropDownFormClassName = "Infra.Formy.InfraKthComboForm";
            this.cmbAnalitykaOd.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cmbAnalitykaOd.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(((((C1.Win.C1Input.FormatInfoInheritFlags.CustomFormat | C1.Win.C1Input.FormatInfoInheritFlags.NullText) 
            | C1.Win.C1Input.FormatInfoInheritFlags.EmptyAsNull) 
            | C1.Win.C1Input.FormatInfoInheritFlags.TrimStart) 
            | C1.Win.C1Input.FormatInfoInheritFlags.TrimEnd)));
            this.cmbAnalitykaOd.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.CaretAtStart;
            this.cmbAnalitykaOd.Location = new System.Drawing.Point(125, 36);
            this.cmbAnalitykaOd.Name = "cmbAnalitykaOd";
            this.cmbAnalitykaOd.ParseInfo.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cmbAnalitykaOd.ParseInfo.Inherit = ((C1.Win.C1Input.ParseInfoInheritFlags)(((((((C1.Win.C1Input.ParseInfoInheritFlags.CaseSensitive | C1.Win.C1Input.ParseInfoInheritFlags.CustomFormat) 
            | C1.Win.C1Input.ParseInfoInheritFlags.NullText) 
            | C1.Win.C1Input.ParseInfoInheritFlags.EmptyAsNull) 
            | C1.Win.C1Input.ParseInfoInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.ParseInfoInheritFlags.TrimStart) 
            | C1.Win.C1Input.ParseInfoInheritFlags.TrimEnd)));
            this.cmbAnalitykaOd.Size = new System.Drawing.Size(289, 21);
            this.cmbAnalitykaOd.TabIndex = 3;
            this.cmbAnalitykaOd.Tag = null;
            this.cmbAnalitykaOd.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.cmbAnalitykaOd.BtnSzukajClick += new System.EventHandler(this.cmbAnalitykaOdDo_BtnSzukajClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Kontrahent do:";
            // 
            // cmbAnalitykaDo
            // 
            this.cmbAnalitykaDo._AutomatyczniePobierajDane = false;
            this.cmbAnalitykaDo._DropDownWidth = 500;
            this.cmbAnalitykaDo._NazwaPola = "Analityka";
            this.cmbAnalitykaDo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbAnalitykaDo.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbAnalitykaDo.CzyPokazacZnakWodnyPustyTekst = true;
            this.cmbAnalitykaDo.DataType = typeof(Infra.Standardy.KatalogKth.Kontrahent);
            this.cmbAnalitykaDo.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cmbAnalitykaDo.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(((((C1.Win.C1Input.FormatInfoInheritFlags.CustomFormat | C1.Win.C1Input.FormatInfoInheritFlags.NullText) 
            | C1.Win.C1Input.FormatInfoInheritFlags.EmptyAsNull) 
            | C1.Win.C1Input.FormatInfoInheritFlags.TrimStart) 
            | C1.Win.C1Input.FormatInfoInheritFlags.TrimEnd)));
            this.cmbAnalitykaDo.DropDownFormClassName = "Infra.Formy.InfraKthComboForm";
            this.cmbAnalitykaDo.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cmbAnalitykaDo.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(((((C1.Win.C1Input.FormatInfoInheritFlags.CustomFormat | C1.Win.C1Input.FormatInfoInheritFlags.NullText) 
            | C1.Win.C1Input.FormatInfoInheritFlags.EmptyAsNull) 
            | C1.Win.C1Input.FormatInfoInheritFlags.TrimStart) 
            | C1.Win.C1Input.FormatInfoInheritFlags.TrimEnd)));
            this.cmbAnalitykaDo.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.CaretAtStart;
            this.cmbAnalitykaDo.Location = new System.Drawing.Point(125, 64);
            this.cmbAnalitykaDo.Name = "cmbAnalitykaDo";
            this.cmbAnalitykaDo.ParseInfo.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cmbAnalitykaDo.ParseInfo.Inherit = ((C1.Win.C1Input.ParseInfoInheritFlags)(((((((C1.Win.C1Input.ParseInfoInheritFlags.CaseSensitive | C1.Win.C1Input.ParseInfoInheritFlags.CustomFormat) 
            | C1.Win.C1Input.ParseInfoInheritFlags.NullText) 
            | C1.Win.C1Input.ParseInfoInheritFlags.EmptyAsNull) 
            | C1.Win.C1Input.ParseInfoInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.ParseInfoInheritFlags.TrimStart) 
            | C1.Win.C1Input.ParseInfoInheritFlags.TrimEnd)));
            this.cmbAnalitykaDo.Size = new System.Drawing.Size(289, 21);
            this.cmbAnalitykaDo.TabIndex = 5;
            this.cmbAnalitykaDo.Tag = null;
            this.cmbAnalitykaDo.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.cmbAnalitykaDo.BtnSzukajClick += new System.EventHandler(this.cmbAnalitykaOdDo_BtnSzukajClick);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.pbIkona, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblTekst, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(994, 51);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // pbIkona
            // 
            this.pbIkona.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbIkona.Location = new System.Drawing.Point(12, 9);
            this.pbIkona.Margin = new System.Windows.Forms.Padding(12, 9, 12, 9);
            this.pbIkona.Name = "pbIkona";
            this.pbIkona.Size = new System.Drawing.Size(32, 32);
            this.pbIkona.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbIkona.TabIndex = 2;
            this.pbIkona.TabStop = false;
            // 
            // lblTekst
            // 
            this.lblTekst.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTekst.AutoSize = true;
            this.lblTekst.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.lblTekst.Location = new System.Drawing.Point(59, 0);
            this.lblTekst.Name = "lblTekst";
            this.lblTekst.Padding = new System.Windows.Forms.Padding(6);
            this.lblTekst.Size = new System.Drawing.Size(932, 51);
            this.lblTekst.TabIndex = 0;
            this.lblTekst.Text = resources.GetString("lblTekst.Text");
            // 
            // pnlParametry
            // 
            this.pnlParametry.Controls.Add(this.groupBox1);
            this.pnlParametry.Controls.Add(this.ideDataSalda);
            this.pnlParametry.Controls.Add(this.label2);
            this.pnlParametry.Controls.Add(this.btnSprawdzSaldo);
            this.pnlParametry.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlParametry.Location = new System.Drawing.Point(0, 51);
            this.pnlParametry.Name = "pnlParametry";
            this.pnlParametry.Padding = new System.Windows.Forms.Padding(8);
            this.pnlParametry.Size = new System.Drawing.Size(994, 187);
            this.pnlParametry.TabIndex = 1;
            // 
            // ideDataSalda
            // 
            this.ideDataSalda._NazwaPola = "";
            this.ideDataSalda._Wymagane = false;
            this.ideDataSalda.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.ideDataSalda.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.ideDataSalda.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideDataSalda.EmptyAsNull = true;
            this.ideDataSalda.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.ideDataSalda.Location = new System.Drawing.Point(139, 150);
            this.ideDataSalda.Name = "ideDataSalda";
            this.ideDataSalda.Size = new System.Drawing.Size(289, 20);
            this.ideDataSalda.TabIndex = 7;
            this.ideDataSalda.Tag = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 153);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Data salda:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.toolStripContainer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 238);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(994, 309);
            this.panel2.TabIndex = 17;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.infraFlexGrid1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(994, 259);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(994, 309);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraBindingNavigator1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
            // 
            // infraFlexGrid1
            // 
            this.infraFlexGrid1.AutoSearchDelay = 5D;
            this.infraFlexGrid1.ColumnInfo = resources.GetString("infraFlexGrid1.ColumnInfo");
            this.infraFlexGrid1.DataSource = this.bdsSalda;
            this.infraFlexGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infraFlexGrid1.FiltrIgnorujKolumne = null;
            this.infraFlexGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.infraFlexGrid1.Location = new System.Drawing.Point(0, 0);
            this.infraFlexGrid1.Name = "infraFlexGrid1";
            this.infraFlexGrid1.OriginalFilter = "";
            this.infraFlexGrid1.Rows.Count = 2;
            this.infraFlexGrid1.Rows.DefaultSize = 17;
            this.infraFlexGrid1.Rows.Fixed = 2;
            this.infraFlexGrid1.Size = new System.Drawing.Size(994, 259);
            this.infraFlexGrid1.StyleInfo = resources.GetString("infraFlexGrid1.StyleInfo");
            this.infraFlexGrid1.TabIndex = 0;
            // 
            // bdsSalda
            // 
            this.bdsSalda.DataMember = "Salda";
            this.bdsSalda.DataSource = this.dsSalda;
            // 
            // dsSalda
            // 
            this.dsSalda.DataSetName = "DSPorownanieSald";
            this.dsSalda.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // infraBindingNavigator1
            // 
            this.infraBindingNavigator1.AddNewItem = null;
            this.infraBindingNavigator1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.infraBindingNavigator1.BindingSource = this.bdsSalda;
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
            this.bindingNavigatorMoveLastItem,
            this.toolStripSeparator2,
            this.btnPobierzWidocznychKth});
            this.infraBindingNavigator1.Location = new System.Drawing.Point(3, 0);
            this.infraBindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.infraBindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.infraBindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.infraBindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.infraBindingNavigator1.Name = "infraBindingNavigator1";
            this.infraBindingNavigator1.PositionItem = this.bindingNavigatorPositionItem;
            this.infraBindingNavigator1.Size = new System.Drawing.Size(488, 25);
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
            this.bindingNavigatorPositionItem.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 21);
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
            // infraWordExcelToolStrip1
            // 
            this.infraWordExcelToolStrip1._Grid = this.infraFlexGrid1;
            this.infraWordExcelToolStrip1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.infraWordExcelToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.infraWordExcelToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.chkBtnFiltr});
            this.infraWordExcelToolStrip1.Location = new System.Drawing.Point(12, 25);
            this.infraWordExcelToolStrip1.Name = "infraWordExcelToolStrip1";
            this.infraWordExcelToolStrip1.Size = new System.Drawing.Size(117, 25);
            this.infraWordExcelToolStrip1.TabIndex = 0;
            this.infraWordExcelToolStrip1.RefreshClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.infraWordExcelToolStrip1_RefreshClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // chkBtnFiltr
            // 
            this.chkBtnFiltr.CheckOnClick = true;
            this.chkBtnFiltr.Image = global::Infra.NFK.Properties.Resources.Filtr;
            this.chkBtnFiltr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chkBtnFiltr.Name = "chkBtnFiltr";
            this.chkBtnFiltr.Size = new System.Drawing.Size(47, 22);
            this.chkBtnFiltr.Text = "&Filtr";
            this.chkBtnFiltr.Click += new System.EventHandler(this.chkBtnFiltr_Click);
            // 
            // rbPrzedzialKth
            // 
            this.rbPrzedzialKth.AutoSize = true;
            this.rbPrzedzialKth.Checked = true;
            this.rbPrzedzialKth.Location = new System.Drawing.Point(3, 3);
            this.rbPrzedzialKth.Name = "rbPrzedzialKth";
            this.rbPrzedzialKth.Size = new System.Drawing.Size(137, 17);
            this.rbPrzedzialKth.TabIndex = 9;
            this.rbPrzedzialKth.TabStop = true;
            this.rbPrzedzialKth.Text = "Przedział kontrahentów";
            this.rbPrzedzialKth.UseVisualStyleBackColor = true;
            this.rbPrzedzialKth.CheckedChanged += new System.EventHandler(this.rbTrybPracy_CheckedChanged);
            // 
            // rbWskazaniKth
            // 
            this.rbWskazaniKth.AutoSize = true;
            this.rbWskazaniKth.Location = new System.Drawing.Point(489, 3);
            this.rbWskazaniKth.Name = "rbWskazaniKth";
            this.rbWskazaniKth.Size = new System.Drawing.Size(337, 17);
            this.rbWskazaniKth.TabIndex = 10;
            this.rbWskazaniKth.Text = "Wskazani kotrahenci (1 kontrahent na linię, format: SySlow;SyKth)";
            this.rbWskazaniKth.UseVisualStyleBackColor = true;
            this.rbWskazaniKth.CheckedChanged += new System.EventHandler(this.rbTrybPracy_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.pnlWskazaniKth, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.rbPrzedzialKth, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbWskazaniKth, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlPrzedzialKth, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(972, 120);
            this.tableLayoutPanel1.TabIndex = 11;
            // 
            // pnlPrzedzialKth
            // 
            this.pnlPrzedzialKth.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPrzedzialKth.Controls.Add(this.label5);
            this.pnlPrzedzialKth.Controls.Add(this.cmbAnalitykaOd);
            this.pnlPrzedzialKth.Controls.Add(this.label6);
            this.pnlPrzedzialKth.Controls.Add(this.cmbLista);
            this.pnlPrzedzialKth.Controls.Add(this.label1);
            this.pnlPrzedzialKth.Controls.Add(this.cmbAnalitykaDo);
            this.pnlPrzedzialKth.Location = new System.Drawing.Point(3, 26);
            this.pnlPrzedzialKth.Name = "pnlPrzedzialKth";
            this.pnlPrzedzialKth.Size = new System.Drawing.Size(480, 91);
            this.pnlPrzedzialKth.TabIndex = 11;
            // 
            // pnlWskazaniKth
            // 
            this.pnlWskazaniKth.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWskazaniKth.Controls.Add(this.btnZapiszListeKth);
            this.pnlWskazaniKth.Controls.Add(this.btnWczytajListeKth);
            this.pnlWskazaniKth.Controls.Add(this.txtKontrahenci);
            this.pnlWskazaniKth.Location = new System.Drawing.Point(489, 26);
            this.pnlWskazaniKth.Name = "pnlWskazaniKth";
            this.pnlWskazaniKth.Size = new System.Drawing.Size(480, 91);
            this.pnlWskazaniKth.TabIndex = 12;
            // 
            // txtKontrahenci
            // 
            this.txtKontrahenci.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKontrahenci.Location = new System.Drawing.Point(3, 3);
            this.txtKontrahenci.Multiline = true;
            this.txtKontrahenci.Name = "txtKontrahenci";
            this.txtKontrahenci.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtKontrahenci.Size = new System.Drawing.Size(474, 56);
            this.txtKontrahenci.TabIndex = 0;
            // 
            // btnWczytajListeKth
            // 
            this.btnWczytajListeKth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWczytajListeKth.Image = global::Infra.NFK.Properties.Resources.CopyHS;
            this.btnWczytajListeKth.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnWczytajListeKth.Location = new System.Drawing.Point(255, 64);
            this.btnWczytajListeKth.Name = "btnWczytajListeKth";
            this.btnWczytajListeKth.Size = new System.Drawing.Size(105, 23);
            this.btnWczytajListeKth.TabIndex = 1;
            this.btnWczytajListeKth.Text = "&Wczytaj listę";
            this.btnWczytajListeKth.UseVisualStyleBackColor = true;
            this.btnWczytajListeKth.Click += new System.EventHandler(this.btnWczytajListeKth_Click);
            // 
            // btnZapiszListeKth
            // 
            this.btnZapiszListeKth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZapiszListeKth.Image = global::Infra.NFK.Properties.Resources.Zapisz;
            this.btnZapiszListeKth.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZapiszListeKth.Location = new System.Drawing.Point(366, 64);
            this.btnZapiszListeKth.Name = "btnZapiszListeKth";
            this.btnZapiszListeKth.Size = new System.Drawing.Size(105, 23);
            this.btnZapiszListeKth.TabIndex = 2;
            this.btnZapiszListeKth.Text = "&Zapisz listę";
            this.btnZapiszListeKth.UseVisualStyleBackColor = true;
            this.btnZapiszListeKth.Click += new System.EventHandler(this.btnZapiszListeKth_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPobierzWidocznychKth
            // 
            this.btnPobierzWidocznychKth.Image = global::Infra.NFK.Properties.Resources.biala_ksiega2;
            this.btnPobierzWidocznychKth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPobierzWidocznychKth.Name = "btnPobierzWidocznychKth";
            this.btnPobierzWidocznychKth.Size = new System.Drawing.Size(279, 22);
            this.btnPobierzWidocznychKth.Text = "Pobierz widocznych kth do listy wskazanych kth";
            this.btnPobierzWidocznychKth.Click += new System.EventHandler(this.btnPobierzWidocznychKth_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(978, 139);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Wybór kontrahentów do analizy";
            // 
            // FrmSprawdzenieSaldWieluKth
            // 
            this.AcceptButton = this.btnSprawdzSaldo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 547);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlParametry);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Name = "FrmSprawdzenieSaldWieluKth";
            this.Text = "Sprawdzenie sald w RS Aqua i NORREVIO dla przedziału kontrahentów";
            this.Load += new System.EventHandler(this.FrmSprawdzenieSaldWieluKth_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bdsXtpOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRozrachunki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSySlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAnalitykaOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAnalitykaDo)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIkona)).EndInit();
            this.pnlParametry.ResumeLayout(false);
            this.pnlParametry.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideDataSalda)).EndInit();
            this.panel2.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSalda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSalda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).EndInit();
            this.infraBindingNavigator1.ResumeLayout(false);
            this.infraBindingNavigator1.PerformLayout();
            this.infraWordExcelToolStrip1.ResumeLayout(false);
            this.infraWordExcelToolStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlPrzedzialKth.ResumeLayout(false);
            this.pnlPrzedzialKth.PerformLayout();
            this.pnlWskazaniKth.ResumeLayout(false);
            this.pnlWskazaniKth.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSprawdzSaldo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.BindingSource bdsXtpOpis;
        private Infra.NFK.Rozrachunki.DSUzgadnianieRozrachunkow dsRozrachunki;
        private System.Windows.Forms.BindingSource bdsSySlow;
        private Formy.InfraC1Combo cmbLista;
        private Formy.InfraKthCombo cmbAnalitykaOd;
        private System.Windows.Forms.Label label6;
        private Formy.InfraKthCombo cmbAnalitykaDo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.PictureBox pbIkona;
        private System.Windows.Forms.LinkLabel lblTekst;
        private System.Windows.Forms.Panel pnlParametry;
        private System.Windows.Forms.Panel panel2;
        private Formy.InfraFlexGrid infraFlexGrid1;
        private System.Windows.Forms.BindingSource bdsSalda;
        private DSPorownanieSald dsSalda;
        private Formy.InfraDateEdit ideDataSalda;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private Infra.Formy.InfraWordExcelToolStrip infraWordExcelToolStrip1;
        private Formy.InfraBindingNavigator infraBindingNavigator1;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton chkBtnFiltr;
        private System.Windows.Forms.RadioButton rbWskazaniKth;
        private System.Windows.Forms.RadioButton rbPrzedzialKth;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlWskazaniKth;
        private System.Windows.Forms.Button btnZapiszListeKth;
        private System.Windows.Forms.Button btnWczytajListeKth;
        private System.Windows.Forms.TextBox txtKontrahenci;
        private System.Windows.Forms.Panel pnlPrzedzialKth;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnPobierzWidocznychKth;
        private System.Windows.Forms.GroupBox groupBox1;
        
        
        #endregion
    }
}
