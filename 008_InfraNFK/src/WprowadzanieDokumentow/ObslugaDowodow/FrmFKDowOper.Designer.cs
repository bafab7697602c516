namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow {
    partial class FrmFKDowOper {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFKDowOper));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tbcDowodyDekrety = new System.Windows.Forms.TabControl();
            this.tbpDowody = new System.Windows.Forms.TabPage();
            this.toolStripContainer3 = new System.Windows.Forms.ToolStripContainer();
            this.dgDowody = new Infra.Formy.InfraFlexGrid();
            this.bdsDowody = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSObslugaDowodow();
            this.pnlDowody = new System.Windows.Forms.Panel();
            this.btnPokazDowod = new System.Windows.Forms.Button();
            this.btnDowodSpecjalne = new Infra.Formy.DropDownButton();
            this.btnDowodKoniec = new System.Windows.Forms.Button();
            this.btnDowodDrukuj = new System.Windows.Forms.Button();
            this.btnDowodUsun = new System.Windows.Forms.Button();
            this.btnDowodZmien = new System.Windows.Forms.Button();
            this.btnDowodDopisz = new System.Windows.Forms.Button();
            this.chkSortZlozonyDowody = new Infra.Formy.SortZlozonyCtrl.SortZlozonyCtrl();
            this.chkFiltrDowody = new Infra.Formy.FilterCheckBox();
            this.tbpDekrety = new System.Windows.Forms.TabPage();
            this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
            this.dgDekrety = new Infra.Formy.InfraFlexGrid();
            this.bdsDekrety = new System.Windows.Forms.BindingSource(this.components);
            this.pnlDekrety = new System.Windows.Forms.Panel();
            this.btnDekretuSuma = new System.Windows.Forms.Button();
            this.btnDekretyKoniec = new System.Windows.Forms.Button();
            this.btnDekretyDrukuj = new System.Windows.Forms.Button();
            this.btnDekretyUsun = new System.Windows.Forms.Button();
            this.btnDekretyZmien = new System.Windows.Forms.Button();
            this.btnDekretyDopisz = new System.Windows.Forms.Button();
            this.chkSortZlozonyDekrety = new Infra.Formy.SortZlozonyCtrl.SortZlozonyCtrl();
            this.chkFiltrDekrety = new Infra.Formy.FilterCheckBox();
            this.tbpRDekrety = new System.Windows.Forms.TabPage();
            this.toolStripContainer4 = new System.Windows.Forms.ToolStripContainer();
            this.dgRDekrety = new Infra.Formy.InfraFlexGrid();
            this.bdsRDekrety = new System.Windows.Forms.BindingSource(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSumaKontRDekrety = new System.Windows.Forms.Button();
            this.btnKoniecRDekrety = new System.Windows.Forms.Button();
            this.btnDrukujRDekrety = new System.Windows.Forms.Button();
            this.btnUsunRDekrety = new System.Windows.Forms.Button();
            this.btnZmienRDekrety = new System.Windows.Forms.Button();
            this.btnDopiszRDekrety = new System.Windows.Forms.Button();
            this.chkSortZlozonyRDekrety = new Infra.Formy.SortZlozonyCtrl.SortZlozonyCtrl();
            this.chkFiltrRDekrety = new Infra.Formy.FilterCheckBox();
            this.iweToolStrip = new Infra.Formy.InfraWordExcelToolStrip();
            this.tlsUstawieniaWlasneOperatora = new System.Windows.Forms.ToolStrip();
            this.tlbUstawieniaWlasneOperatora = new System.Windows.Forms.ToolStripButton();
            this.cmbTryb = new System.Windows.Forms.ToolStripComboBox();
            this.lblWybranyDowod = new System.Windows.Forms.ToolStripLabel();
            this.cmbWybranyDowod = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tbcDowodyDekrety.SuspendLayout();
            this.tbpDowody.SuspendLayout();
            this.toolStripContainer3.ContentPanel.SuspendLayout();
            this.toolStripContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDowody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDowody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.pnlDowody.SuspendLayout();
            this.tbpDekrety.SuspendLayout();
            this.toolStripContainer2.ContentPanel.SuspendLayout();
            this.toolStripContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDekrety)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDekrety)).BeginInit();
            this.pnlDekrety.SuspendLayout();
            this.tbpRDekrety.SuspendLayout();
            this.toolStripContainer4.ContentPanel.SuspendLayout();
            this.toolStripContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRDekrety)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRDekrety)).BeginInit();
            this.panel1.SuspendLayout();
            this.tlsUstawieniaWlasneOperatora.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tbcDowodyDekrety);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(919, 546);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(919, 571);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.iweToolStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tlsUstawieniaWlasneOperatora);
            // 
            // tbcDowodyDekrety
            // 
            this.tbcDowodyDekrety.Controls.Add(this.tbpDowody);
            this.tbcDowodyDekrety.Controls.Add(this.tbpDekrety);
            this.tbcDowodyDekrety.Controls.Add(this.tbpRDekrety);
            this.tbcDowodyDekrety.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcDowodyDekrety.Location = new System.Drawing.Point(0, 0);
            this.tbcDowodyDekrety.Name = "tbcDowodyDekrety";
            this.tbcDowodyDekrety.SelectedIndex = 0;
            this.tbcDowodyDekrety.Size = new System.Drawing.Size(919, 546);
            this.tbcDowodyDekrety.TabIndex = 0;
            this.tbcDowodyDekrety.SelectedIndexChanged += new System.EventHandler(this.tbcDowodyDekrety_SelectedIndexChanged);
            // 
            // tbpDowody
            // 
            this.tbpDowody.Controls.Add(this.toolStripContainer3);
            this.tbpDowody.Location = new System.Drawing.Point(4, 22);
            this.tbpDowody.Name = "tbpDowody";
            this.tbpDowody.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDowody.Size = new System.Drawing.Size(911, 520);
            this.tbpDowody.TabIndex = 0;
            this.tbpDowody.Text = "Dowody";
            this.tbpDowody.UseVisualStyleBackColor = true;
            // 
            // toolStripContainer3
            // 
            this.toolStripContainer3.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer3.ContentPanel
            // 
            this.toolStripContainer3.ContentPanel.Controls.Add(this.dgDowody);
            this.toolStripContainer3.ContentPanel.Controls.Add(this.pnlDowody);
            this.toolStripContainer3.ContentPanel.Size = new System.Drawing.Size(905, 514);
            this.toolStripContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer3.LeftToolStripPanelVisible = false;
            this.toolStripContainer3.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer3.Name = "toolStripContainer3";
            this.toolStripContainer3.RightToolStripPanelVisible = false;
            this.toolStripContainer3.Size = new System.Drawing.Size(905, 514);
            this.toolStripContainer3.TabIndex = 2;
            this.toolStripContainer3.Text = "toolStripContainer3";
            this.toolStripContainer3.TopToolStripPanelVisible = false;
            // 
            // dgDowody
            // 
            this.dgDowody.AutoSearchDelay = ((double)(5));
            this.dgDowody.ColumnInfo = resources.GetString("dgDowody.ColumnInfo");
            this.dgDowody.DataSource = this.bdsDowody;
            this.dgDowody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDowody.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgDowody.FiltrIgnorujKolumne = null;
            this.dgDowody.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgDowody.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgDowody.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.Cell;
            this.dgDowody.Location = new System.Drawing.Point(0, 0);
            this.dgDowody.Name = "dgDowody";
            this.dgDowody.OriginalFilter = "";
            this.dgDowody.Rows.Count = 2;
            this.dgDowody.Rows.DefaultSize = 17;
            this.dgDowody.Rows.Fixed = 2;
            this.dgDowody.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.CellEditor;
            this.dgDowody.Size = new System.Drawing.Size(905, 484);
            this.dgDowody.StyleInfo = resources.GetString("dgDowody.StyleInfo");
            this.dgDowody.TabIndex = 0;
            this.dgDowody.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDowody_AfterEdit);
            this.dgDowody.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDowody_CellButtonClick);
            this.dgDowody.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgDowody_OwnerDrawCell);
            this.dgDowody.Click += new System.EventHandler(this.dgDowody_Click);
            // 
            // bdsDowody
            // 
            this.bdsDowody.DataMember = "DowodyOperatora";
            this.bdsDowody.DataSource = this.ds;
            this.bdsDowody.Filter = "";
            this.bdsDowody.CurrentChanged += new System.EventHandler(this.bdsDowody_CurrentChanged);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSObslugaDowodow";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pnlDowody
            // 
            this.pnlDowody.Controls.Add(this.btnPokazDowod);
            this.pnlDowody.Controls.Add(this.btnDowodSpecjalne);
            this.pnlDowody.Controls.Add(this.btnDowodKoniec);
            this.pnlDowody.Controls.Add(this.btnDowodDrukuj);
            this.pnlDowody.Controls.Add(this.btnDowodUsun);
            this.pnlDowody.Controls.Add(this.btnDowodZmien);
            this.pnlDowody.Controls.Add(this.btnDowodDopisz);
            this.pnlDowody.Controls.Add(this.chkSortZlozonyDowody);
            this.pnlDowody.Controls.Add(this.chkFiltrDowody);
            this.pnlDowody.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDowody.Location = new System.Drawing.Point(0, 484);
            this.pnlDowody.Name = "pnlDowody";
            this.pnlDowody.Size = new System.Drawing.Size(905, 30);
            this.pnlDowody.TabIndex = 1;
            // 
            // btnPokazDowod
            // 
            this.btnPokazDowod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPokazDowod.Image = global::Infra.NFK.Properties.Resources.podglad;
            this.btnPokazDowod.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPokazDowod.Location = new System.Drawing.Point(339, 4);
            this.btnPokazDowod.Name = "btnPokazDowod";
            this.btnPokazDowod.Size = new System.Drawing.Size(75, 23);
            this.btnPokazDowod.TabIndex = 2;
            this.btnPokazDowod.Text = "&Pokaż";
            this.btnPokazDowod.UseVisualStyleBackColor = true;
            this.btnPokazDowod.Click += new System.EventHandler(this.btnPokazDowod_Click);
            // 
            // btnDowodSpecjalne
            // 
            this.btnDowodSpecjalne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDowodSpecjalne.ButtonText = "&Specjalne";
            this.btnDowodSpecjalne.Commands = new string[] {
        "Utwórz kopię dowodu",
        "Utwórz storno dowodu"};
            this.btnDowodSpecjalne.Location = new System.Drawing.Point(663, 3);
            this.btnDowodSpecjalne.Name = "btnDowodSpecjalne";
            this.btnDowodSpecjalne.Size = new System.Drawing.Size(75, 24);
            this.btnDowodSpecjalne.TabIndex = 6;
            this.btnDowodSpecjalne.Text = "&Specjalne";
            this.btnDowodSpecjalne.ZawszeRozwijajMenu = true;
            this.btnDowodSpecjalne.CommandClick += new Infra.Formy.DropDownButton.DropDownClick(this.btnDowodSpecjalne_CommandClick);
            // 
            // btnDowodKoniec
            // 
            this.btnDowodKoniec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDowodKoniec.Image = global::Infra.NFK.Properties.Resources.zamknij;
            this.btnDowodKoniec.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDowodKoniec.Location = new System.Drawing.Point(825, 4);
            this.btnDowodKoniec.Name = "btnDowodKoniec";
            this.btnDowodKoniec.Size = new System.Drawing.Size(75, 23);
            this.btnDowodKoniec.TabIndex = 8;
            this.btnDowodKoniec.Text = "&Koniec";
            this.btnDowodKoniec.UseVisualStyleBackColor = true;
            this.btnDowodKoniec.Click += new System.EventHandler(this.btnDowodKoniec_Click);
            // 
            // btnDowodDrukuj
            // 
            this.btnDowodDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDowodDrukuj.Image = global::Infra.NFK.Properties.Resources.Drukowanie;
            this.btnDowodDrukuj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDowodDrukuj.Location = new System.Drawing.Point(744, 4);
            this.btnDowodDrukuj.Name = "btnDowodDrukuj";
            this.btnDowodDrukuj.Size = new System.Drawing.Size(75, 23);
            this.btnDowodDrukuj.TabIndex = 7;
            this.btnDowodDrukuj.Text = "D&rukuj";
            this.btnDowodDrukuj.UseVisualStyleBackColor = true;
            this.btnDowodDrukuj.Click += new System.EventHandler(this.btnDowodDrukuj_Click);
            // 
            // btnDowodUsun
            // 
            this.btnDowodUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDowodUsun.Image = global::Infra.NFK.Properties.Resources.Usuwanie;
            this.btnDowodUsun.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDowodUsun.Location = new System.Drawing.Point(582, 4);
            this.btnDowodUsun.Name = "btnDowodUsun";
            this.btnDowodUsun.Size = new System.Drawing.Size(75, 23);
            this.btnDowodUsun.TabIndex = 5;
            this.btnDowodUsun.Text = "&Usuń";
            this.btnDowodUsun.UseVisualStyleBackColor = true;
            this.btnDowodUsun.Click += new System.EventHandler(this.btnDowodUsun_Click);
            // 
            // btnDowodZmien
            // 
            this.btnDowodZmien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDowodZmien.Image = global::Infra.NFK.Properties.Resources.Modyfikacja;
            this.btnDowodZmien.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDowodZmien.Location = new System.Drawing.Point(501, 4);
            this.btnDowodZmien.Name = "btnDowodZmien";
            this.btnDowodZmien.Size = new System.Drawing.Size(75, 23);
            this.btnDowodZmien.TabIndex = 4;
            this.btnDowodZmien.Text = "&Zmień";
            this.btnDowodZmien.UseVisualStyleBackColor = true;
            this.btnDowodZmien.Click += new System.EventHandler(this.btnDowodZmien_Click);
            // 
            // btnDowodDopisz
            // 
            this.btnDowodDopisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDowodDopisz.Image = global::Infra.NFK.Properties.Resources.Dopisywanie;
            this.btnDowodDopisz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDowodDopisz.Location = new System.Drawing.Point(420, 4);
            this.btnDowodDopisz.Name = "btnDowodDopisz";
            this.btnDowodDopisz.Size = new System.Drawing.Size(75, 23);
            this.btnDowodDopisz.TabIndex = 3;
            this.btnDowodDopisz.Text = "&Dopisz";
            this.btnDowodDopisz.UseVisualStyleBackColor = true;
            this.btnDowodDopisz.Click += new System.EventHandler(this.btnDowodDopisz_Click);
            // 
            // chkSortZlozonyDowody
            // 
            this.chkSortZlozonyDowody.Checked = false;
            this.chkSortZlozonyDowody.Grid = this.dgDowody;
            this.chkSortZlozonyDowody.Location = new System.Drawing.Point(51, 8);
            this.chkSortZlozonyDowody.MaximumSize = new System.Drawing.Size(110, 17);
            this.chkSortZlozonyDowody.MinimumSize = new System.Drawing.Size(110, 17);
            this.chkSortZlozonyDowody.Name = "chkSortZlozonyDowody";
            this.chkSortZlozonyDowody.TabIndex = 1;
            // 
            // chkFiltrDowody
            // 
            this.chkFiltrDowody.AutoSize = true;
            this.chkFiltrDowody.Grid = this.dgDowody;
            this.chkFiltrDowody.Location = new System.Drawing.Point(3, 8);
            this.chkFiltrDowody.Name = "chkFiltrDowody";
            this.chkFiltrDowody.Size = new System.Drawing.Size(42, 17);
            this.chkFiltrDowody.TabIndex = 0;
            this.chkFiltrDowody.TabStop = false;
            this.chkFiltrDowody.Text = "Filtr";
            this.chkFiltrDowody.UseVisualStyleBackColor = true;
            this.chkFiltrDowody.CheckedChanged += new System.EventHandler(this.chkFiltrDowody_CheckedChanged);
            // 
            // tbpDekrety
            // 
            this.tbpDekrety.Controls.Add(this.toolStripContainer2);
            this.tbpDekrety.Location = new System.Drawing.Point(4, 22);
            this.tbpDekrety.Name = "tbpDekrety";
            this.tbpDekrety.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDekrety.Size = new System.Drawing.Size(911, 518);
            this.tbpDekrety.TabIndex = 1;
            this.tbpDekrety.Text = "Dekrety";
            this.tbpDekrety.UseVisualStyleBackColor = true;
            // 
            // toolStripContainer2
            // 
            this.toolStripContainer2.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer2.ContentPanel
            // 
            this.toolStripContainer2.ContentPanel.Controls.Add(this.dgDekrety);
            this.toolStripContainer2.ContentPanel.Controls.Add(this.pnlDekrety);
            this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(905, 512);
            this.toolStripContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer2.LeftToolStripPanelVisible = false;
            this.toolStripContainer2.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer2.Name = "toolStripContainer2";
            this.toolStripContainer2.RightToolStripPanelVisible = false;
            this.toolStripContainer2.Size = new System.Drawing.Size(905, 512);
            this.toolStripContainer2.TabIndex = 2;
            this.toolStripContainer2.Text = "toolStripContainer2";
            this.toolStripContainer2.TopToolStripPanelVisible = false;
            // 
            // dgDekrety
            // 
            this.dgDekrety.AutoSearchDelay = ((double)(5));
            this.dgDekrety.ColumnInfo = resources.GetString("dgDekrety.ColumnInfo");
            this.dgDekrety.DataSource = this.bdsDekrety;
            this.dgDekrety.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDekrety.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgDekrety.FiltrIgnorujKolumne = null;
            this.dgDekrety.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgDekrety.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgDekrety.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.Cell;
            this.dgDekrety.Location = new System.Drawing.Point(0, 0);
            this.dgDekrety.Name = "dgDekrety";
            this.dgDekrety.OriginalFilter = "";
            this.dgDekrety.Rows.Count = 2;
            this.dgDekrety.Rows.DefaultSize = 17;
            this.dgDekrety.Rows.Fixed = 2;
            this.dgDekrety.Size = new System.Drawing.Size(905, 482);
            this.dgDekrety.StyleInfo = resources.GetString("dgDekrety.StyleInfo");
            this.dgDekrety.TabIndex = 1;
            this.dgDekrety.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDekrety_AfterEdit);
            this.dgDekrety.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgDekrety_OwnerDrawCell);
            // 
            // bdsDekrety
            // 
            this.bdsDekrety.DataMember = "DekretyOperatora";
            this.bdsDekrety.DataSource = this.ds;
            this.bdsDekrety.Filter = "";
            // 
            // pnlDekrety
            // 
            this.pnlDekrety.Controls.Add(this.btnDekretuSuma);
            this.pnlDekrety.Controls.Add(this.btnDekretyKoniec);
            this.pnlDekrety.Controls.Add(this.btnDekretyDrukuj);
            this.pnlDekrety.Controls.Add(this.btnDekretyUsun);
            this.pnlDekrety.Controls.Add(this.btnDekretyZmien);
            this.pnlDekrety.Controls.Add(this.btnDekretyDopisz);
            this.pnlDekrety.Controls.Add(this.chkSortZlozonyDekrety);
            this.pnlDekrety.Controls.Add(this.chkFiltrDekrety);
            this.pnlDekrety.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDekrety.Location = new System.Drawing.Point(0, 482);
            this.pnlDekrety.Name = "pnlDekrety";
            this.pnlDekrety.Size = new System.Drawing.Size(905, 30);
            this.pnlDekrety.TabIndex = 0;
            // 
            // btnDekretuSuma
            // 
            this.btnDekretuSuma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDekretuSuma.Location = new System.Drawing.Point(663, 4);
            this.btnDekretuSuma.Name = "btnDekretuSuma";
            this.btnDekretuSuma.Size = new System.Drawing.Size(75, 23);
            this.btnDekretuSuma.TabIndex = 14;
            this.btnDekretuSuma.Text = "&Suma kont";
            this.btnDekretuSuma.UseVisualStyleBackColor = true;
            this.btnDekretuSuma.Visible = false;
            // 
            // btnDekretyKoniec
            // 
            this.btnDekretyKoniec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDekretyKoniec.Image = global::Infra.NFK.Properties.Resources.zamknij;
            this.btnDekretyKoniec.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDekretyKoniec.Location = new System.Drawing.Point(825, 4);
            this.btnDekretyKoniec.Name = "btnDekretyKoniec";
            this.btnDekretyKoniec.Size = new System.Drawing.Size(75, 23);
            this.btnDekretyKoniec.TabIndex = 13;
            this.btnDekretyKoniec.Text = "&Koniec";
            this.btnDekretyKoniec.UseVisualStyleBackColor = true;
            this.btnDekretyKoniec.Click += new System.EventHandler(this.btnDowodKoniec_Click);
            // 
            // btnDekretyDrukuj
            // 
            this.btnDekretyDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDekretyDrukuj.Location = new System.Drawing.Point(744, 4);
            this.btnDekretyDrukuj.Name = "btnDekretyDrukuj";
            this.btnDekretyDrukuj.Size = new System.Drawing.Size(75, 23);
            this.btnDekretyDrukuj.TabIndex = 12;
            this.btnDekretyDrukuj.Text = "D&rukuj";
            this.btnDekretyDrukuj.UseVisualStyleBackColor = true;
            this.btnDekretyDrukuj.Visible = false;
            // 
            // btnDekretyUsun
            // 
            this.btnDekretyUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDekretyUsun.Location = new System.Drawing.Point(582, 4);
            this.btnDekretyUsun.Name = "btnDekretyUsun";
            this.btnDekretyUsun.Size = new System.Drawing.Size(75, 23);
            this.btnDekretyUsun.TabIndex = 11;
            this.btnDekretyUsun.Text = "&Usuń";
            this.btnDekretyUsun.UseVisualStyleBackColor = true;
            this.btnDekretyUsun.Visible = false;
            // 
            // btnDekretyZmien
            // 
            this.btnDekretyZmien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDekretyZmien.Location = new System.Drawing.Point(501, 4);
            this.btnDekretyZmien.Name = "btnDekretyZmien";
            this.btnDekretyZmien.Size = new System.Drawing.Size(75, 23);
            this.btnDekretyZmien.TabIndex = 10;
            this.btnDekretyZmien.Text = "&Zmień";
            this.btnDekretyZmien.UseVisualStyleBackColor = true;
            this.btnDekretyZmien.Visible = false;
            // 
            // btnDekretyDopisz
            // 
            this.btnDekretyDopisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDekretyDopisz.Location = new System.Drawing.Point(420, 4);
            this.btnDekretyDopisz.Name = "btnDekretyDopisz";
            this.btnDekretyDopisz.Size = new System.Drawing.Size(75, 23);
            this.btnDekretyDopisz.TabIndex = 9;
            this.btnDekretyDopisz.Text = "&Dopisz";
            this.btnDekretyDopisz.UseVisualStyleBackColor = true;
            this.btnDekretyDopisz.Visible = false;
            // 
            // chkSortZlozonyDekrety
            // 
            this.chkSortZlozonyDekrety.Checked = false;
            this.chkSortZlozonyDekrety.Grid = this.dgDekrety;
            this.chkSortZlozonyDekrety.Location = new System.Drawing.Point(51, 8);
            this.chkSortZlozonyDekrety.MaximumSize = new System.Drawing.Size(110, 17);
            this.chkSortZlozonyDekrety.MinimumSize = new System.Drawing.Size(110, 17);
            this.chkSortZlozonyDekrety.Name = "chkSortZlozonyDekrety";
            this.chkSortZlozonyDekrety.TabIndex = 1;
            // 
            // chkFiltrDekrety
            // 
            this.chkFiltrDekrety.AutoSize = true;
            this.chkFiltrDekrety.Grid = this.dgDekrety;
            this.chkFiltrDekrety.Location = new System.Drawing.Point(3, 8);
            this.chkFiltrDekrety.Name = "chkFiltrDekrety";
            this.chkFiltrDekrety.Size = new System.Drawing.Size(42, 17);
            this.chkFiltrDekrety.TabIndex = 0;
            this.chkFiltrDekrety.TabStop = false;
            this.chkFiltrDekrety.Text = "Filtr";
            this.chkFiltrDekrety.UseVisualStyleBackColor = true;
            this.chkFiltrDekrety.CheckedChanged += new System.EventHandler(this.chkFiltrDekrety_CheckedChanged);
            // 
            // tbpRDekrety
            // 
            this.tbpRDekrety.Controls.Add(this.toolStripContainer4);
            this.tbpRDekrety.Location = new System.Drawing.Point(4, 22);
            this.tbpRDekrety.Name = "tbpRDekrety";
            this.tbpRDekrety.Padding = new System.Windows.Forms.Padding(3);
            this.tbpRDekrety.Size = new System.Drawing.Size(911, 518);
            this.tbpRDekrety.TabIndex = 2;
            this.tbpRDekrety.Text = "RDekrety";
            this.tbpRDekrety.UseVisualStyleBackColor = true;
            // 
            // toolStripContainer4
            // 
            this.toolStripContainer4.BottomToolStripPanelVisible = false;
            this.toolStripContainer4.ContentPanel.Controls.Add(this.dgRDekrety);
            this.toolStripContainer4.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer4.ContentPanel.Size = new System.Drawing.Size(905, 512);
            this.toolStripContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer4.LeftToolStripPanelVisible = false;
            this.toolStripContainer4.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer4.Name = "toolStripContainer4";
            this.toolStripContainer4.RightToolStripPanelVisible = false;
            this.toolStripContainer4.Size = new System.Drawing.Size(905, 512);
            this.toolStripContainer4.TabIndex = 3;
            this.toolStripContainer4.Text = "toolStripContainer4";
            this.toolStripContainer4.TopToolStripPanelVisible = false;
            // 
            // dgRDekrety
            // 
            this.dgRDekrety.AutoSearchDelay = ((double)(5));
            this.dgRDekrety.ColumnInfo = resources.GetString("dgRDekrety.ColumnInfo");
            this.dgRDekrety.DataSource = this.bdsRDekrety;
            this.dgRDekrety.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRDekrety.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgRDekrety.FiltrIgnorujKolumne = null;
            this.dgRDekrety.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgRDekrety.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgRDekrety.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.Cell;
            this.dgRDekrety.Location = new System.Drawing.Point(0, 0);
            this.dgRDekrety.Name = "dgRDekrety";
            this.dgRDekrety.OriginalFilter = "";
            this.dgRDekrety.Rows.Count = 2;
            this.dgRDekrety.Rows.DefaultSize = 17;
            this.dgRDekrety.Rows.Fixed = 2;
            this.dgRDekrety.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.CellEditor;
            this.dgRDekrety.Size = new System.Drawing.Size(905, 482);
            this.dgRDekrety.StyleInfo = resources.GetString("dgRDekrety.StyleInfo");
            this.dgRDekrety.TabIndex = 3;
            this.dgRDekrety.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgRDekrety_AfterEdit);
            // 
            // bdsRDekrety
            // 
            this.bdsRDekrety.DataMember = "FKRdekretyOperatora";
            this.bdsRDekrety.DataSource = this.ds;
            this.bdsRDekrety.Filter = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSumaKontRDekrety);
            this.panel1.Controls.Add(this.btnKoniecRDekrety);
            this.panel1.Controls.Add(this.btnDrukujRDekrety);
            this.panel1.Controls.Add(this.btnUsunRDekrety);
            this.panel1.Controls.Add(this.btnZmienRDekrety);
            this.panel1.Controls.Add(this.btnDopiszRDekrety);
            this.panel1.Controls.Add(this.chkSortZlozonyRDekrety);
            this.panel1.Controls.Add(this.chkFiltrRDekrety);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 482);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(905, 30);
            this.panel1.TabIndex = 0;
            // 
            // btnSumaKontRDekrety
            // 
            this.btnSumaKontRDekrety.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSumaKontRDekrety.Location = new System.Drawing.Point(663, 4);
            this.btnSumaKontRDekrety.Name = "btnSumaKontRDekrety";
            this.btnSumaKontRDekrety.Size = new System.Drawing.Size(75, 23);
            this.btnSumaKontRDekrety.TabIndex = 14;
            this.btnSumaKontRDekrety.Text = "&Suma kont";
            this.btnSumaKontRDekrety.UseVisualStyleBackColor = true;
            this.btnSumaKontRDekrety.Visible = false;
            // 
            // btnKoniecRDekrety
            // 
            this.btnKoniecRDekrety.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKoniecRDekrety.Image = global::Infra.NFK.Properties.Resources.zamknij;
            this.btnKoniecRDekrety.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnKoniecRDekrety.Location = new System.Drawing.Point(825, 4);
            this.btnKoniecRDekrety.Name = "btnKoniecRDekrety";
            this.btnKoniecRDekrety.Size = new System.Drawing.Size(75, 23);
            this.btnKoniecRDekrety.TabIndex = 13;
            this.btnKoniecRDekrety.Text = "&Koniec";
            this.btnKoniecRDekrety.UseVisualStyleBackColor = true;
            this.btnKoniecRDekrety.Click += new System.EventHandler(this.btnDowodKoniec_Click);
            // 
            // btnDrukujRDekrety
            // 
            this.btnDrukujRDekrety.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrukujRDekrety.Location = new System.Drawing.Point(744, 4);
            this.btnDrukujRDekrety.Name = "btnDrukujRDekrety";
            this.btnDrukujRDekrety.Size = new System.Drawing.Size(75, 23);
            this.btnDrukujRDekrety.TabIndex = 12;
            this.btnDrukujRDekrety.Text = "D&rukuj";
            this.btnDrukujRDekrety.UseVisualStyleBackColor = true;
            this.btnDrukujRDekrety.Visible = false;
            // 
            // btnUsunRDekrety
            // 
            this.btnUsunRDekrety.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsunRDekrety.Location = new System.Drawing.Point(582, 4);
            this.btnUsunRDekrety.Name = "btnUsunRDekrety";
            this.btnUsunRDekrety.Size = new System.Drawing.Size(75, 23);
            this.btnUsunRDekrety.TabIndex = 11;
            this.btnUsunRDekrety.Text = "&Usuń";
            this.btnUsunRDekrety.UseVisualStyleBackColor = true;
            this.btnUsunRDekrety.Visible = false;
            // 
            // btnZmienRDekrety
            // 
            this.btnZmienRDekrety.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZmienRDekrety.Location = new System.Drawing.Point(501, 4);
            this.btnZmienRDekrety.Name = "btnZmienRDekrety";
            this.btnZmienRDekrety.Size = new System.Drawing.Size(75, 23);
            this.btnZmienRDekrety.TabIndex = 10;
            this.btnZmienRDekrety.Text = "&Zmień";
            this.btnZmienRDekrety.UseVisualStyleBackColor = true;
            this.btnZmienRDekrety.Visible = false;
            // 
            // btnDopiszRDekrety
            // 
            this.btnDopiszRDekrety.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDopiszRDekrety.Location = new System.Drawing.Point(420, 4);
            this.btnDopiszRDekrety.Name = "btnDopiszRDekrety";
            this.btnDopiszRDekrety.Size = new System.Drawing.Size(75, 23);
            this.btnDopiszRDekrety.TabIndex = 9;
            this.btnDopiszRDekrety.Text = "&Dopisz";
            this.btnDopiszRDekrety.UseVisualStyleBackColor = true;
            this.btnDopiszRDekrety.Visible = false;
            // 
            // chkSortZlozonyRDekrety
            // 
            this.chkSortZlozonyRDekrety.Checked = false;
            this.chkSortZlozonyRDekrety.Location = new System.Drawing.Point(51, 8);
            this.chkSortZlozonyRDekrety.MaximumSize = new System.Drawing.Size(110, 17);
            this.chkSortZlozonyRDekrety.MinimumSize = new System.Drawing.Size(110, 17);
            this.chkSortZlozonyRDekrety.Name = "chkSortZlozonyRDekrety";
            this.chkSortZlozonyRDekrety.TabIndex = 1;
            this.chkSortZlozonyRDekrety.Visible = false;
            // 
            // chkFiltrRDekrety
            // 
            this.chkFiltrRDekrety.AutoSize = true;
            this.chkFiltrRDekrety.Grid = this.dgRDekrety;
            this.chkFiltrRDekrety.Location = new System.Drawing.Point(3, 8);
            this.chkFiltrRDekrety.Name = "chkFiltrRDekrety";
            this.chkFiltrRDekrety.Size = new System.Drawing.Size(42, 17);
            this.chkFiltrRDekrety.TabIndex = 0;
            this.chkFiltrRDekrety.TabStop = false;
            this.chkFiltrRDekrety.Text = "Filtr";
            this.chkFiltrRDekrety.UseVisualStyleBackColor = true;
            this.chkFiltrRDekrety.CheckedChanged += new System.EventHandler(this.chkFiltrRDekrety_CheckedChanged);
            // 
            // iweToolStrip
            // 
            this.iweToolStrip._Grid = null;
            this.iweToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.iweToolStrip.Location = new System.Drawing.Point(3, 0);
            this.iweToolStrip.Name = "iweToolStrip";
            this.iweToolStrip.Size = new System.Drawing.Size(64, 25);
            this.iweToolStrip.TabIndex = 0;
            this.iweToolStrip.RefreshClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.iweToolStrip_RefreshClick);
            // 
            // tlsUstawieniaWlasneOperatora
            // 
            this.tlsUstawieniaWlasneOperatora.Dock = System.Windows.Forms.DockStyle.None;
            this.tlsUstawieniaWlasneOperatora.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlbUstawieniaWlasneOperatora,
            this.cmbTryb,
            this.lblWybranyDowod,
            this.cmbWybranyDowod});
            this.tlsUstawieniaWlasneOperatora.Location = new System.Drawing.Point(67, 0);
            this.tlsUstawieniaWlasneOperatora.Name = "tlsUstawieniaWlasneOperatora";
            this.tlsUstawieniaWlasneOperatora.Size = new System.Drawing.Size(337, 25);
            this.tlsUstawieniaWlasneOperatora.TabIndex = 1;
            // 
            // tlbUstawieniaWlasneOperatora
            // 
            this.tlbUstawieniaWlasneOperatora.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlbUstawieniaWlasneOperatora.Image = ((System.Drawing.Image)(resources.GetObject("tlbUstawieniaWlasneOperatora.Image")));
            this.tlbUstawieniaWlasneOperatora.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbUstawieniaWlasneOperatora.Name = "tlbUstawieniaWlasneOperatora";
            this.tlbUstawieniaWlasneOperatora.Size = new System.Drawing.Size(23, 22);
            this.tlbUstawieniaWlasneOperatora.Text = "Ustawienia własne operatora";
            this.tlbUstawieniaWlasneOperatora.Click += new System.EventHandler(this.tlbUstawieniaWlasneOperatora_Click);
            // 
            // cmbTryb
            // 
            this.cmbTryb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTryb.Items.AddRange(new object[] {
            "Niezbilansowane",
            "Wszystkie dostępne do aktualizacji bieżącej",
            "Dowody wstrzymane",
            "Zaksięgowane bieżące",
            "Zamknięte",
            "Wybrany dowód"});
            this.cmbTryb.Name = "cmbTryb";
            this.cmbTryb.Size = new System.Drawing.Size(300, 25);
            this.cmbTryb.SelectedIndexChanged += new System.EventHandler(this.cmbTryb_SelectedIndexChanged);
            // 
            // lblWybranyDowod
            // 
            this.lblWybranyDowod.Name = "lblWybranyDowod";
            this.lblWybranyDowod.Size = new System.Drawing.Size(97, 22);
            this.lblWybranyDowod.Text = "Wybrany dowód:";
            this.lblWybranyDowod.Visible = false;
            // 
            // cmbWybranyDowod
            // 
            this.cmbWybranyDowod.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbWybranyDowod.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbWybranyDowod.MaxDropDownItems = 12;
            this.cmbWybranyDowod.Name = "cmbWybranyDowod";
            this.cmbWybranyDowod.Size = new System.Drawing.Size(200, 25);
            this.cmbWybranyDowod.Visible = false;
            this.cmbWybranyDowod.TextChanged += new System.EventHandler(this.cmbWybranyDowod_TextChanged);
            // 
            // FrmFKDowOper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(919, 571);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmFKDowOper";
            this.Text = "FrmFKDowOper";
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tbcDowodyDekrety.ResumeLayout(false);
            this.tbpDowody.ResumeLayout(false);
            this.toolStripContainer3.ContentPanel.ResumeLayout(false);
            this.toolStripContainer3.ResumeLayout(false);
            this.toolStripContainer3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDowody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDowody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.pnlDowody.ResumeLayout(false);
            this.pnlDowody.PerformLayout();
            this.tbpDekrety.ResumeLayout(false);
            this.toolStripContainer2.ContentPanel.ResumeLayout(false);
            this.toolStripContainer2.ResumeLayout(false);
            this.toolStripContainer2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDekrety)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDekrety)).EndInit();
            this.pnlDekrety.ResumeLayout(false);
            this.pnlDekrety.PerformLayout();
            this.tbpRDekrety.ResumeLayout(false);
            this.toolStripContainer4.ContentPanel.ResumeLayout(false);
            this.toolStripContainer4.ResumeLayout(false);
            this.toolStripContainer4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRDekrety)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRDekrety)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tlsUstawieniaWlasneOperatora.ResumeLayout(false);
            this.tlsUstawieniaWlasneOperatora.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip tlsUstawieniaWlasneOperatora;
        private System.Windows.Forms.ToolStripButton tlbUstawieniaWlasneOperatora;
        private System.Windows.Forms.TabControl tbcDowodyDekrety;
        private System.Windows.Forms.TabPage tbpDowody;
        private Infra.Formy.InfraFlexGrid dgDowody;
        private System.Windows.Forms.Panel pnlDowody;
        private System.Windows.Forms.TabPage tbpDekrety;
        private Infra.Formy.InfraFlexGrid dgDekrety;
        private System.Windows.Forms.Panel pnlDekrety;
        private Infra.Formy.FilterCheckBox chkFiltrDekrety;
        private Infra.Formy.FilterCheckBox chkFiltrDowody;
        private Formy.SortZlozonyCtrl.SortZlozonyCtrl chkSortZlozonyDowody;
        private Formy.SortZlozonyCtrl.SortZlozonyCtrl chkSortZlozonyDekrety;
        private System.Windows.Forms.BindingSource bdsDowody;
        private DSObslugaDowodow ds;
        private Infra.Formy.InfraWordExcelToolStrip iweToolStrip;
        private System.Windows.Forms.BindingSource bdsDekrety;
        private System.Windows.Forms.ToolStripContainer toolStripContainer2;
        private System.Windows.Forms.ToolStripContainer toolStripContainer3;
        private System.Windows.Forms.Button btnDowodKoniec;
        private System.Windows.Forms.Button btnDowodDrukuj;
        private System.Windows.Forms.Button btnDowodUsun;
        private System.Windows.Forms.Button btnDowodZmien;
        private System.Windows.Forms.Button btnDowodDopisz;
        private Infra.Formy.DropDownButton btnDowodSpecjalne;
        private System.Windows.Forms.Button btnDekretuSuma;
        private System.Windows.Forms.Button btnDekretyKoniec;
        private System.Windows.Forms.Button btnDekretyDrukuj;
        private System.Windows.Forms.Button btnDekretyUsun;
        private System.Windows.Forms.Button btnDekretyZmien;
        private System.Windows.Forms.Button btnDekretyDopisz;
        private System.Windows.Forms.TabPage tbpRDekrety;
        private System.Windows.Forms.ToolStripContainer toolStripContainer4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSumaKontRDekrety;
        private System.Windows.Forms.Button btnKoniecRDekrety;
        private System.Windows.Forms.Button btnDrukujRDekrety;
        private System.Windows.Forms.Button btnUsunRDekrety;
        private System.Windows.Forms.Button btnZmienRDekrety;
        private System.Windows.Forms.Button btnDopiszRDekrety;
        private Formy.SortZlozonyCtrl.SortZlozonyCtrl chkSortZlozonyRDekrety;
        private Formy.FilterCheckBox chkFiltrRDekrety;
        private System.Windows.Forms.BindingSource bdsRDekrety;
        private Formy.InfraFlexGrid dgRDekrety;
        private System.Windows.Forms.Button btnPokazDowod;
        private System.Windows.Forms.ToolStripComboBox cmbTryb;
        private System.Windows.Forms.ToolStripLabel lblWybranyDowod;
        private System.Windows.Forms.ToolStripComboBox cmbWybranyDowod;
    }
}
