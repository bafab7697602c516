namespace Infra.NFK
{
	partial class FrmFkObEwJez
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFkObEwJez));
			this.stsStatus = new System.Windows.Forms.StatusStrip();
			this.lblAktualizacja = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblAktualizacjaOperatorDataCzas = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblZalozenie = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblZalozenieOperatorDataCzas = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.dgMain = new Infra.Formy.InfraFlexGrid();
			this.bdsSource = new System.Windows.Forms.BindingSource(this.components);
			this.ds = new Infra.NFK.DSFKObEw();
			this.dgKat = new Infra.Formy.InfraFlexGrid();
			this.bdsKategorie = new System.Windows.Forms.BindingSource(this.components);
			this.pnl = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.filterCheckBox1 = new Infra.Formy.FilterCheckBox();
			this.btnDrukuj = new System.Windows.Forms.Button();
			this.txtKomentarz = new C1.Win.C1Input.C1TextBox();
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
			this.tlsJezyki = new System.Windows.Forms.ToolStrip();
			this.cmbJezyki = new System.Windows.Forms.ToolStripComboBox();
			this.btnJezyki = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cmbTrybTlumaczenia = new System.Windows.Forms.ToolStripComboBox();
			this.c1TextBox1 = new C1.Win.C1Input.C1TextBox();
			this.bdsJezyki = new System.Windows.Forms.BindingSource(this.components);
			this.repDetale = new C1.Win.C1Report.C1Report();
			this.dsWydruk = new Infra.NFK.DSFKObEwWydruk();
			this.repRaportWyboru = new C1.Win.C1Report.C1Report();
			this.repTabelaNazw = new C1.Win.C1Report.C1Report();
			this.repTabelaNumerow = new C1.Win.C1Report.C1Report();
			this.repTabelaFiltra = new C1.Win.C1Report.C1Report();
			this.bdsWydruk = new System.Windows.Forms.BindingSource(this.components);
			this.stsStatus.SuspendLayout();
			this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgKat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsKategorie)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtKomentarz)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).BeginInit();
			this.infraBindingNavigator1.SuspendLayout();
			this.tlsJezyki.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsJezyki)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repDetale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWydruk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repRaportWyboru)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repTabelaNazw)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repTabelaNumerow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repTabelaFiltra)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWydruk)).BeginInit();
			this.SuspendLayout();
			// 
			// stsStatus
			// 
			this.stsStatus.Dock = System.Windows.Forms.DockStyle.None;
            this.stsStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAktualizacja,
            this.lblAktualizacjaOperatorDataCzas,
            this.lblZalozenie,
            this.lblZalozenieOperatorDataCzas});
			this.stsStatus.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.stsStatus.Location = new System.Drawing.Point(0, 0);
			this.stsStatus.Name = "stsStatus";
			this.stsStatus.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.stsStatus.Size = new System.Drawing.Size(691, 20);
			this.stsStatus.TabIndex = 0;
			this.stsStatus.Text = "statusStrip1";
			// 
			// lblAktualizacja
			// 
			this.lblAktualizacja.Name = "lblAktualizacja";
			this.lblAktualizacja.Size = new System.Drawing.Size(118, 15);
			this.lblAktualizacja.Text = "Ostatnia aktualizacja:";
			// 
			// lblAktualizacjaOperatorDataCzas
			// 
			this.lblAktualizacjaOperatorDataCzas.Name = "lblAktualizacjaOperatorDataCzas";
			this.lblAktualizacjaOperatorDataCzas.Size = new System.Drawing.Size(105, 15);
			this.lblAktualizacjaOperatorDataCzas.Text = "Operator DataCzas";
			// 
			// lblZalozenie
			// 
			this.lblZalozenie.Name = "lblZalozenie";
			this.lblZalozenie.Size = new System.Drawing.Size(60, 15);
			this.lblZalozenie.Text = "Założenie:";
			// 
			// lblZalozenieOperatorDataCzas
			// 
			this.lblZalozenieOperatorDataCzas.Name = "lblZalozenieOperatorDataCzas";
			this.lblZalozenieOperatorDataCzas.Size = new System.Drawing.Size(137, 15);
			this.lblZalozenieOperatorDataCzas.Text = "OperatorZal DataCzasZal";
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.stsStatus);
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.dgMain);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.dgKat);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.pnl);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.txtKomentarz);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(691, 333);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(691, 378);
			this.toolStripContainer1.TabIndex = 2;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraBindingNavigator1);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tlsJezyki);
			// 
			// dgMain
			// 
			this.dgMain._ZmieniajWysokosc = true;
			this.dgMain.AllowEditing = true;
			this.dgMain.AutoSearchDelay = 5D;
			this.dgMain.ColumnInfo = resources.GetString("dgMain.ColumnInfo");
			this.dgMain.DataSource = this.bdsSource;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.dgMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.dgMain.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.dgMain.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.dgMain.Location = new System.Drawing.Point(0, 0);
			this.dgMain.Name = "dgMain";
			this.dgMain.OriginalFilter = "";
			this.dgMain.Rows.Count = 2;
			this.dgMain.Rows.DefaultSize = 17;
			this.dgMain.Rows.Fixed = 2;
			this.dgMain.Size = new System.Drawing.Size(691, 303);
			this.dgMain.StyleInfo = resources.GetString("dgMain.StyleInfo");
			this.dgMain.TabIndex = 1;
			this.dgMain.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgMain_OwnerDrawCell);
			// 
			// bdsSource
			// 
			this.bdsSource.DataMember = "FKObEw";
			this.bdsSource.DataSource = this.ds;
			this.bdsSource.Filter = "";
			// 
			// ds
			// 
			this.ds.DataSetName = "DSFkObEw";
			this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

			// 
			// dgKat
			// 
            this.dgKat._ZmieniajWysokosc = true;
            this.dgKat.AllowEditing = true;
            this.dgKat.AutoSearchDelay = 5D;
            this.dgKat.ColumnInfo = resources.GetString("dgKat.ColumnInfo");
            this.dgKat.DataSource = this.bdsKategorie;
            this.dgKat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgKat.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgKat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgKat.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgKat.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgKat.Location = new System.Drawing.Point(0, 0);
            this.dgKat.Name = "dgKat";
            this.dgKat.OriginalFilter = "";
            this.dgKat.Rows.Count = 2;
            this.dgKat.Rows.DefaultSize = 17;
            this.dgKat.Rows.Fixed = 2;
            this.dgKat.Size = new System.Drawing.Size(691, 303);
            this.dgKat.StyleInfo = resources.GetString("dgKat.StyleInfo");
            this.dgKat.TabIndex = 3;
            this.dgKat.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgMain_OwnerDrawCell);
            // 
            // bdsKategorie
            // 
            this.bdsKategorie.DataMember = "XNagKategoriaJez";
            this.bdsKategorie.DataSource = this.ds;
            this.bdsKategorie.Filter = "";
            // 
            // pnl
            // 
            this.pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl.Location = new System.Drawing.Point(0, 0);
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(691, 303);
            this.pnl.TabIndex = 4;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.filterCheckBox1);
			this.panel1.Controls.Add(this.btnDrukuj);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 303);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(691, 30);
			this.panel1.TabIndex = 0;
			// 
			// filterCheckBox1
			// 
			this.filterCheckBox1.AutoSize = true;
			this.filterCheckBox1.Grid = null;
			this.filterCheckBox1.Location = new System.Drawing.Point(3, 7);
			this.filterCheckBox1.Name = "filterCheckBox1";
			this.filterCheckBox1.Size = new System.Drawing.Size(42, 17);
			this.filterCheckBox1.TabIndex = 4;
			this.filterCheckBox1.TabStop = false;
			this.filterCheckBox1.Text = "Filtr";
			this.filterCheckBox1.UseVisualStyleBackColor = true;
			// 
			// btnDrukuj
			// 
			this.btnDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDrukuj.Location = new System.Drawing.Point(613, 3);
			this.btnDrukuj.Name = "btnDrukuj";
			this.btnDrukuj.Size = new System.Drawing.Size(75, 23);
			this.btnDrukuj.TabIndex = 3;
			this.btnDrukuj.Text = "&Drukuj";
			this.btnDrukuj.UseVisualStyleBackColor = true;
			this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
			// 
			// txtKomentarz
			// 
			this.txtKomentarz.AcceptsReturn = true;
			this.txtKomentarz.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.SelectAll;
			this.txtKomentarz.Location = new System.Drawing.Point(412, 182);
			this.txtKomentarz.MaxLength = 512;
			this.txtKomentarz.Multiline = true;
			this.txtKomentarz.Name = "txtKomentarz";
			this.txtKomentarz.Size = new System.Drawing.Size(223, 20);
			this.txtKomentarz.TabIndex = 2;
			this.txtKomentarz.TabStop = false;
			this.txtKomentarz.Tag = null;
			this.txtKomentarz.TextDetached = true;
			this.txtKomentarz.Visible = false;
			this.txtKomentarz.Enter += new System.EventHandler(this.txtKomentarz_Enter);
			this.txtKomentarz.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKomentarz_KeyDown);
			this.txtKomentarz.Leave += new System.EventHandler(this.txtKomentarz_Leave);
			this.txtKomentarz.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtKomentarz_PreviewKeyDown);
			// 
			// infraBindingNavigator1
			// 
			this.infraBindingNavigator1.AddNewItem = null;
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
			this.infraBindingNavigator1.Size = new System.Drawing.Size(203, 25);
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
			this.infraWordExcelToolStrip1._Grid = this.dgMain;
			this.infraWordExcelToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.infraWordExcelToolStrip1.Location = new System.Drawing.Point(3, 0);
			this.infraWordExcelToolStrip1.Name = "infraWordExcelToolStrip1";
			this.infraWordExcelToolStrip1.Size = new System.Drawing.Size(64, 25);
			this.infraWordExcelToolStrip1.TabIndex = 0;
			this.infraWordExcelToolStrip1.RefreshClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.infraWordExcelToolStrip1_RefreshClick);
			// 
			// tlsJezyki
			// 
			this.tlsJezyki.Dock = System.Windows.Forms.DockStyle.None;
			this.tlsJezyki.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmbJezyki,
            this.btnJezyki,
            this.toolStripSeparator1,
            this.cmbTrybTlumaczenia});
			this.tlsJezyki.Location = new System.Drawing.Point(270, 0);
			this.tlsJezyki.Name = "tlsJezyki";
			this.tlsJezyki.Size = new System.Drawing.Size(320, 25);
			this.tlsJezyki.TabIndex = 2;
			// 
			// cmbJezyki
			// 
			this.cmbJezyki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbJezyki.Name = "cmbJezyki";
			this.cmbJezyki.Size = new System.Drawing.Size(75, 25);
			this.cmbJezyki.ToolTipText = "Wybierz język tłumaczenia";
			this.cmbJezyki.SelectedIndexChanged += new System.EventHandler(this.cmbJezyki_SelectedIndexChanged);
			this.cmbJezyki.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbJezyki_KeyDown);
			// 
			// btnJezyki
			// 
			this.btnJezyki.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnJezyki.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnJezyki.Name = "btnJezyki";
			this.btnJezyki.Size = new System.Drawing.Size(23, 22);
			this.btnJezyki.Text = "F5";
			this.btnJezyki.ToolTipText = "Otwórz słównik języków";
			this.btnJezyki.Click += new System.EventHandler(this.btnJezyki_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// cmbTrybTlumaczenia
			// 
			this.cmbTrybTlumaczenia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTrybTlumaczenia.Items.AddRange(new object[] {
            "Tłumaczenie wykazu",
            "Tłumaczenie nazw kategorii",
            "Tłumaczenie tekstów"});
			this.cmbTrybTlumaczenia.Name = "cmbTrybTlumaczenia";
			this.cmbTrybTlumaczenia.Size = new System.Drawing.Size(200, 25);
			this.cmbTrybTlumaczenia.ToolTipText = "Wybór trybu tłumaczenia";
			this.cmbTrybTlumaczenia.SelectedIndexChanged += new System.EventHandler(this.cmbTrybTlumaczenia_SelectedIndexChanged);
			// 
			// c1TextBox1
			// 
			this.c1TextBox1.AcceptsReturn = true;
			this.c1TextBox1.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.SelectAll;
			this.c1TextBox1.Location = new System.Drawing.Point(234, 179);
			this.c1TextBox1.MaxLength = 512;
			this.c1TextBox1.Multiline = true;
			this.c1TextBox1.Name = "c1TextBox1";
			this.c1TextBox1.Size = new System.Drawing.Size(223, 20);
			this.c1TextBox1.TabIndex = 3;
			this.c1TextBox1.Tag = null;
			this.c1TextBox1.TextDetached = true;
			// 
			// bdsJezyki
			// 
			this.bdsJezyki.DataMember = "XJezyki";
			this.bdsJezyki.DataSource = this.ds;
			// 
			// repDetale
			// 
			this.repDetale.DataSource.DataObject = this.dsWydruk;
			this.repDetale.ReportDefinition = resources.GetString("repDetale.ReportDefinition");
			this.repDetale.ReportName = "FK-SL-OBEW";
			// 
			// dsWydruk
			// 
			this.dsWydruk.DataSetName = "DSFKObEwWydruk";
			this.dsWydruk.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// repRaportWyboru
			// 
			this.repRaportWyboru.ReportDefinition = resources.GetString("repRaportWyboru.ReportDefinition");
			this.repRaportWyboru.ReportName = "New Report";
			// 
			// repTabelaNazw
			// 
			this.repTabelaNazw.ReportDefinition = resources.GetString("repTabelaNazw.ReportDefinition");
			this.repTabelaNazw.ReportName = "New Report";
			// 
			// repTabelaNumerow
			// 
			this.repTabelaNumerow.ReportDefinition = resources.GetString("repTabelaNumerow.ReportDefinition");
			this.repTabelaNumerow.ReportName = "New Report";
			// 
			// repTabelaFiltra
			// 
			this.repTabelaFiltra.ReportDefinition = resources.GetString("repTabelaFiltra.ReportDefinition");
			this.repTabelaFiltra.ReportName = "New Report";
			// 
			// FrmFkObEwJez
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(691, 378);
			this.Controls.Add(this.toolStripContainer1);
			this.Controls.Add(this.c1TextBox1);
			this.Name = "FrmFkObEwJez";
			this.Text = "FrmFkObEwJez";
			this.Load += new System.EventHandler(this.FrmFkObEwJez_Load);
			this.Shown += new System.EventHandler(this.FrmFkObEwJez_Shown);
			this.VisibleChanged += new System.EventHandler(this.FrmFkObEwJez_VisibleChanged);
			this.stsStatus.ResumeLayout(false);
			this.stsStatus.PerformLayout();
			this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgKat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsKategorie)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtKomentarz)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).EndInit();
			this.infraBindingNavigator1.ResumeLayout(false);
			this.infraBindingNavigator1.PerformLayout();
			this.tlsJezyki.ResumeLayout(false);
			this.tlsJezyki.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsJezyki)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repDetale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWydruk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repRaportWyboru)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repTabelaNazw)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repTabelaNumerow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repTabelaFiltra)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWydruk)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.StatusStrip stsStatus;
		private System.Windows.Forms.ToolStripStatusLabel lblZalozenieOperatorDataCzas;
		private System.Windows.Forms.ToolStripStatusLabel lblZalozenie;
		private System.Windows.Forms.ToolStripStatusLabel lblAktualizacjaOperatorDataCzas;
		private System.Windows.Forms.ToolStripStatusLabel lblAktualizacja;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private Infra.Formy.InfraFlexGrid dgMain;
		private System.Windows.Forms.BindingSource bdsSource;
		private Infra.NFK.DSFKObEw ds;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnDrukuj;
		private C1.Win.C1Input.C1TextBox txtKomentarz;
		private System.Windows.Forms.BindingSource bdsJezyki;
		private C1.Win.C1Input.C1TextBox c1TextBox1;
		private Infra.Formy.InfraFlexGrid dgKat;
		private C1.Win.C1Report.C1Report repDetale;
		private C1.Win.C1Report.C1Report repRaportWyboru;
		private C1.Win.C1Report.C1Report repTabelaNazw;
		private C1.Win.C1Report.C1Report repTabelaNumerow;
		private C1.Win.C1Report.C1Report repTabelaFiltra;
		private Infra.Formy.FilterCheckBox filterCheckBox1;
		private System.Windows.Forms.Panel pnl;
		private Infra.NFK.DSFKObEwWydruk dsWydruk;
		private System.Windows.Forms.BindingSource bdsWydruk;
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
		private System.Windows.Forms.ToolStrip tlsJezyki;
		private System.Windows.Forms.ToolStripComboBox cmbJezyki;
		private System.Windows.Forms.ToolStripButton btnJezyki;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripComboBox cmbTrybTlumaczenia;
        private System.Windows.Forms.BindingSource bdsKategorie;
	}
}
