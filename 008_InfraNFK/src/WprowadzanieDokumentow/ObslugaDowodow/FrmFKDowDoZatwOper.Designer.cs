namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    partial class FrmFKDowDoZatwOper
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TabControl tbcDowodyDekrety;
        private System.Windows.Forms.TabPage tbpDowody;
        private System.Windows.Forms.ToolStripContainer toolStripContainer3;
        private Infra.Formy.InfraFlexGrid dgDowody;
        private System.Windows.Forms.BindingSource bdsDowody;
        private DSObslugaDowodow ds;
        private System.Windows.Forms.Panel pnlDowody;
        private System.Windows.Forms.Button btnDowodKoniec;
        private Infra.Formy.SortZlozonyCtrl.SortZlozonyCtrl chkSortZlozonyDowody;
        private Infra.Formy.FilterCheckBox chkFiltrDowody;
        private System.Windows.Forms.TabPage tbpDekrety;
        private System.Windows.Forms.ToolStripContainer toolStripContainer2;
        private Infra.Formy.InfraFlexGrid dgDekrety;
        private System.Windows.Forms.BindingSource bdsDekrety;
        private System.Windows.Forms.Panel pnlDekrety;
        private Infra.Formy.SortZlozonyCtrl.SortZlozonyCtrl chkSortZlozonyDekrety;
        private Infra.Formy.FilterCheckBox chkFiltrDekrety;
        private Infra.Formy.InfraWordExcelToolStrip iweToolStrip;
        private System.Windows.Forms.ToolStrip tlsUstawieniaWlasneOperatora;
        private System.Windows.Forms.ToolStripButton tlbUstawieniaWlasneOperatora;
        private System.Windows.Forms.ToolStripComboBox cmbTryb;
        private Infra.Formy.InfraExpanderPanel iepZrodlo;
        private Infra.Formy.InfraExpanderPanel iepRejestry;
        private Infra.Formy.InfraExpanderPanel iepOkres;
        private System.Windows.Forms.Label lblOkres;
        private System.Windows.Forms.Label labelOkresX;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.InfraDateEdit dtpOkresDo;
        private Infra.Formy.InfraDateEdit dtpOkresOd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lsvZrodlo;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ListView lsvSyRejestru;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label lblZrodla;
        private System.Windows.Forms.Label lblRejestry;
        private System.Windows.Forms.CheckBox chkZaznaczenie;
        private System.Windows.Forms.Button btnKsiegowanie;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFKDowDoZatwOper));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tbcDowodyDekrety = new System.Windows.Forms.TabControl();
            this.tbpDowody = new System.Windows.Forms.TabPage();
            this.toolStripContainer3 = new System.Windows.Forms.ToolStripContainer();
            this.dgDowody = new Infra.Formy.InfraFlexGrid();
            this.bdsDowody = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSObslugaDowodow();
            this.pnlDowody = new System.Windows.Forms.Panel();
            this.btnKsiegowanie = new System.Windows.Forms.Button();
            this.chkZaznaczenie = new System.Windows.Forms.CheckBox();
            this.btnDowodKoniec = new System.Windows.Forms.Button();
            this.chkSortZlozonyDowody = new Infra.Formy.SortZlozonyCtrl.SortZlozonyCtrl();
            this.chkFiltrDowody = new Infra.Formy.FilterCheckBox();
            this.tbpDekrety = new System.Windows.Forms.TabPage();
            this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
            this.dgDekrety = new Infra.Formy.InfraFlexGrid();
            this.bdsDekrety = new System.Windows.Forms.BindingSource(this.components);
            this.pnlDekrety = new System.Windows.Forms.Panel();
            this.chkSortZlozonyDekrety = new Infra.Formy.SortZlozonyCtrl.SortZlozonyCtrl();
            this.chkFiltrDekrety = new Infra.Formy.FilterCheckBox();
            this.iepZrodlo = new Infra.Formy.InfraExpanderPanel();
            this.lblZrodla = new System.Windows.Forms.Label();
            this.lsvZrodlo = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.iepRejestry = new Infra.Formy.InfraExpanderPanel();
            this.lblRejestry = new System.Windows.Forms.Label();
            this.lsvSyRejestru = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.iepOkres = new Infra.Formy.InfraExpanderPanel();
            this.lblOkres = new System.Windows.Forms.Label();
            this.labelOkresX = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpOkresDo = new Infra.Formy.InfraDateEdit();
            this.dtpOkresOd = new Infra.Formy.InfraDateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.iweToolStrip = new Infra.Formy.InfraWordExcelToolStrip();
            this.tlsUstawieniaWlasneOperatora = new System.Windows.Forms.ToolStrip();
            this.tlbUstawieniaWlasneOperatora = new System.Windows.Forms.ToolStripButton();
            this.cmbTryb = new System.Windows.Forms.ToolStripComboBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.iepZrodlo)).BeginInit();
            this.iepZrodlo.ZawartoscGora.SuspendLayout();
            this.iepZrodlo.ZawartoscRozwinieta.SuspendLayout();
            this.iepZrodlo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iepRejestry)).BeginInit();
            this.iepRejestry.ZawartoscGora.SuspendLayout();
            this.iepRejestry.ZawartoscRozwinieta.SuspendLayout();
            this.iepRejestry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iepOkres)).BeginInit();
            this.iepOkres.ZawartoscGora.SuspendLayout();
            this.iepOkres.ZawartoscRozwinieta.SuspendLayout();
            this.iepOkres.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpOkresDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpOkresOd)).BeginInit();
            this.tlsUstawieniaWlasneOperatora.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tbcDowodyDekrety);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.iepZrodlo);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.iepRejestry);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.iepOkres);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(787, 539);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(787, 564);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.iweToolStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tlsUstawieniaWlasneOperatora);
            // 
            // tbcDowodyDekrety
            // 
            this.tbcDowodyDekrety.Controls.Add(this.tbpDowody);
            this.tbcDowodyDekrety.Controls.Add(this.tbpDekrety);
            this.tbcDowodyDekrety.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcDowodyDekrety.Location = new System.Drawing.Point(0, 359);
            this.tbcDowodyDekrety.Name = "tbcDowodyDekrety";
            this.tbcDowodyDekrety.SelectedIndex = 0;
            this.tbcDowodyDekrety.Size = new System.Drawing.Size(787, 180);
            this.tbcDowodyDekrety.TabIndex = 2;
            this.tbcDowodyDekrety.SelectedIndexChanged += new System.EventHandler(this.tbcDowodyDekrety_SelectedIndexChanged);
            // 
            // tbpDowody
            // 
            this.tbpDowody.Controls.Add(this.toolStripContainer3);
            this.tbpDowody.Location = new System.Drawing.Point(4, 22);
            this.tbpDowody.Name = "tbpDowody";
            this.tbpDowody.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDowody.Size = new System.Drawing.Size(779, 154);
            this.tbpDowody.TabIndex = 0;
            this.tbpDowody.Text = "Dowody";
            this.tbpDowody.UseVisualStyleBackColor = true;
            // 
            // toolStripContainer3
            // 
            this.toolStripContainer3.BottomToolStripPanelVisible = false;
            this.toolStripContainer3.ContentPanel.Controls.Add(this.chkZaznaczenie);
            this.toolStripContainer3.ContentPanel.Controls.Add(this.dgDowody);
            this.toolStripContainer3.ContentPanel.Controls.Add(this.pnlDowody);
            this.toolStripContainer3.ContentPanel.Size = new System.Drawing.Size(773, 148);
            this.toolStripContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer3.LeftToolStripPanelVisible = false;
            this.toolStripContainer3.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer3.Name = "toolStripContainer3";
            this.toolStripContainer3.RightToolStripPanelVisible = false;
            this.toolStripContainer3.Size = new System.Drawing.Size(773, 148);
            this.toolStripContainer3.TabIndex = 2;
            this.toolStripContainer3.Text = "toolStripContainer3";
            this.toolStripContainer3.TopToolStripPanelVisible = false;
            // 
            // dgDowody
            // 
            this.dgDowody.AllowEditing = true;
            this.dgDowody.AutoSearchDelay = 5D;
            this.dgDowody.ColumnInfo = resources.GetString("dgDowody.ColumnInfo");
            this.dgDowody.DataSource = this.bdsDowody;
            this.dgDowody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDowody.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgDowody.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgDowody.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgDowody.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgDowody.Location = new System.Drawing.Point(0, 0);
            this.dgDowody.Name = "dgDowody";
            this.dgDowody.OriginalFilter = "";
            this.dgDowody.Rows.Count = 2;
            this.dgDowody.Rows.DefaultSize = 17;
            this.dgDowody.Rows.Fixed = 2;
            this.dgDowody.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.dgDowody.Size = new System.Drawing.Size(773, 118);
            this.dgDowody.StyleInfo = resources.GetString("dgDowody.StyleInfo");
            this.dgDowody.TabIndex = 1;
            this.dgDowody.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDowody_AfterEdit);
            this.dgDowody.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgDowody_CellButtonClick);
            this.dgDowody.AfterDataRefresh += new System.ComponentModel.ListChangedEventHandler(this.dgDowody_AfterDataRefresh);
            this.dgDowody.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgDowody_OwnerDrawCell);
            // 
            // bdsDowody
            // 
            this.bdsDowody.DataMember = "DowodyOperatoraDoZatw";
            this.bdsDowody.DataSource = this.ds;
            this.bdsDowody.Filter = "";
            // 
            // ds
            // 
            this.ds.DataSetName = "DSObslugaDowodow";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pnlDowody
            // 
            this.pnlDowody.Controls.Add(this.btnKsiegowanie);
            this.pnlDowody.Controls.Add(this.btnDowodKoniec);
            this.pnlDowody.Controls.Add(this.chkSortZlozonyDowody);
            this.pnlDowody.Controls.Add(this.chkFiltrDowody);
            this.pnlDowody.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDowody.Location = new System.Drawing.Point(0, 118);
            this.pnlDowody.Name = "pnlDowody";
            this.pnlDowody.Size = new System.Drawing.Size(773, 30);
            this.pnlDowody.TabIndex = 0;
            // 
            // btnKsiegowanie
            // 
            this.btnKsiegowanie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKsiegowanie.Location = new System.Drawing.Point(587, 4);
            this.btnKsiegowanie.Name = "btnKsiegowanie";
            this.btnKsiegowanie.Size = new System.Drawing.Size(100, 23);
            this.btnKsiegowanie.TabIndex = 10;
            this.btnKsiegowanie.Text = "&Zatwierdzanie";
            this.btnKsiegowanie.UseVisualStyleBackColor = true;
            this.btnKsiegowanie.Click += new System.EventHandler(this.Ksiegowanie);
            // 
            // chkZaznaczenie
            // 
            this.chkZaznaczenie.AutoSize = true;
            this.chkZaznaczenie.Location = new System.Drawing.Point(24, 3);
            this.chkZaznaczenie.Name = "chkZaznaczenie";
            this.chkZaznaczenie.Size = new System.Drawing.Size(15, 14);
            this.chkZaznaczenie.TabIndex = 9;
            this.chkZaznaczenie.UseVisualStyleBackColor = true;
            this.chkZaznaczenie.CheckedChanged += new System.EventHandler(this.chkZaznaczenie_CheckedChanged);
            // 
            // btnDowodKoniec
            // 
            this.btnDowodKoniec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDowodKoniec.Location = new System.Drawing.Point(693, 4);
            this.btnDowodKoniec.Name = "btnDowodKoniec";
            this.btnDowodKoniec.Size = new System.Drawing.Size(75, 23);
            this.btnDowodKoniec.TabIndex = 7;
            this.btnDowodKoniec.Text = "&Koniec";
            this.btnDowodKoniec.UseVisualStyleBackColor = true;
            this.btnDowodKoniec.Click += new System.EventHandler(this.btnDowodKoniec_Click_1);
            // 
            // chkSortZlozonyDowody
            // 
            this.chkSortZlozonyDowody.Grid = this.dgDowody;
            this.chkSortZlozonyDowody.Location = new System.Drawing.Point(56, 8);
            this.chkSortZlozonyDowody.MaximumSize = new System.Drawing.Size(110, 17);
            this.chkSortZlozonyDowody.MinimumSize = new System.Drawing.Size(110, 17);
            this.chkSortZlozonyDowody.Name = "chkSortZlozonyDowody";
            this.chkSortZlozonyDowody.TabIndex = 1;
            // 
            // chkFiltrDowody
            // 
            this.chkFiltrDowody.AutoSize = true;
            this.chkFiltrDowody.Grid = this.dgDowody;
            this.chkFiltrDowody.Location = new System.Drawing.Point(8, 8);
            this.chkFiltrDowody.Name = "chkFiltrDowody";
            this.chkFiltrDowody.Size = new System.Drawing.Size(42, 17);
            this.chkFiltrDowody.TabIndex = 0;
            this.chkFiltrDowody.TabStop = false;
            this.chkFiltrDowody.Text = "Filtr";
            this.chkFiltrDowody.UseVisualStyleBackColor = true;
            // 
            // tbpDekrety
            // 
            this.tbpDekrety.Controls.Add(this.toolStripContainer2);
            this.tbpDekrety.Location = new System.Drawing.Point(4, 22);
            this.tbpDekrety.Name = "tbpDekrety";
            this.tbpDekrety.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDekrety.Size = new System.Drawing.Size(779, 152);
            this.tbpDekrety.TabIndex = 1;
            this.tbpDekrety.Text = "Dekrety";
            this.tbpDekrety.UseVisualStyleBackColor = true;
            // 
            // toolStripContainer2
            // 
            this.toolStripContainer2.BottomToolStripPanelVisible = false;
            this.toolStripContainer2.ContentPanel.Controls.Add(this.dgDekrety);
            this.toolStripContainer2.ContentPanel.Controls.Add(this.pnlDekrety);
            this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(773, 146);
            this.toolStripContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer2.LeftToolStripPanelVisible = false;
            this.toolStripContainer2.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer2.Name = "toolStripContainer2";
            this.toolStripContainer2.RightToolStripPanelVisible = false;
            this.toolStripContainer2.Size = new System.Drawing.Size(773, 146);
            this.toolStripContainer2.TabIndex = 2;
            this.toolStripContainer2.Text = "toolStripContainer2";
            this.toolStripContainer2.TopToolStripPanelVisible = false;
            // 
            // dgDekrety
            // 
            this.dgDekrety.AutoResize = true;
            this.dgDekrety.AutoSearchDelay = 5D;
            this.dgDekrety.ColumnInfo = resources.GetString("dgDekrety.ColumnInfo");
            this.dgDekrety.DataSource = this.bdsDekrety;
            this.dgDekrety.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDekrety.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgDekrety.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgDekrety.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgDekrety.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgDekrety.Location = new System.Drawing.Point(0, 0);
            this.dgDekrety.Name = "dgDekrety";
            this.dgDekrety.OriginalFilter = "";
            this.dgDekrety.Rows.Count = 2;
            this.dgDekrety.Rows.DefaultSize = 17;
            this.dgDekrety.Rows.Fixed = 2;
            this.dgDekrety.Size = new System.Drawing.Size(773, 116);
            this.dgDekrety.StyleInfo = resources.GetString("dgDekrety.StyleInfo");
            this.dgDekrety.TabIndex = 1;
            // 
            // bdsDekrety
            // 
            this.bdsDekrety.DataMember = "DekretyOperatoraDoZatw";
            this.bdsDekrety.DataSource = this.ds;
            this.bdsDekrety.Filter = "";
            // 
            // pnlDekrety
            // 
            this.pnlDekrety.Controls.Add(this.chkSortZlozonyDekrety);
            this.pnlDekrety.Controls.Add(this.chkFiltrDekrety);
            this.pnlDekrety.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDekrety.Location = new System.Drawing.Point(0, 116);
            this.pnlDekrety.Name = "pnlDekrety";
            this.pnlDekrety.Size = new System.Drawing.Size(773, 30);
            this.pnlDekrety.TabIndex = 0;
            // 
            // chkSortZlozonyDekrety
            // 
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
            // 
            // iepZrodlo
            // 
            this.iepZrodlo.Dock = System.Windows.Forms.DockStyle.Top;
            this.iepZrodlo.Location = new System.Drawing.Point(0, 209);
            this.iepZrodlo.Name = "iepZrodlo";
            this.iepZrodlo.Size = new System.Drawing.Size(787, 150);
            this.iepZrodlo.TabIndex = 5;
            this.iepZrodlo.Visible = false;
            // 
            // iepZrodlo.ZawartoscGora
            // 
            this.iepZrodlo.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.iepZrodlo.ZawartoscGora.Controls.Add(this.lblZrodla);
            this.iepZrodlo.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iepZrodlo.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.iepZrodlo.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.iepZrodlo.ZawartoscGora.Name = "ZawartoscGora";
            this.iepZrodlo.ZawartoscGora.Size = new System.Drawing.Size(757, 30);
            this.iepZrodlo.ZawartoscGora.TabIndex = 0;
            // 
            // iepZrodlo.ZawartoscRozwinieta
            // 
            this.iepZrodlo.ZawartoscRozwinieta.Controls.Add(this.lsvZrodlo);
            this.iepZrodlo.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iepZrodlo.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.iepZrodlo.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.iepZrodlo.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.iepZrodlo.ZawartoscRozwinieta.Size = new System.Drawing.Size(787, 120);
            this.iepZrodlo.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // lblZrodla
            // 
            this.lblZrodla.AutoSize = true;
            this.lblZrodla.Location = new System.Drawing.Point(7, 9);
            this.lblZrodla.Name = "lblZrodla";
            this.lblZrodla.Size = new System.Drawing.Size(124, 13);
            this.lblZrodla.TabIndex = 0;
            this.lblZrodla.Text = "Wybrane źródła danych:";
            // 
            // lsvZrodlo
            // 
            this.lsvZrodlo.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lsvZrodlo.AutoArrange = false;
            this.lsvZrodlo.CheckBoxes = true;
            this.lsvZrodlo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader5,
            this.columnHeader6});
            this.lsvZrodlo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsvZrodlo.GridLines = true;
            this.lsvZrodlo.HideSelection = false;
            this.lsvZrodlo.Location = new System.Drawing.Point(0, 0);
            this.lsvZrodlo.MultiSelect = false;
            this.lsvZrodlo.Name = "lsvZrodlo";
            this.lsvZrodlo.Size = new System.Drawing.Size(787, 120);
            this.lsvZrodlo.TabIndex = 1;
            this.lsvZrodlo.UseCompatibleStateImageBehavior = false;
            this.lsvZrodlo.View = System.Windows.Forms.View.Details;
            this.lsvZrodlo.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lsvZrodlo_ItemChecked);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Wybrane";
            this.columnHeader3.Width = 61;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Symbol";
            this.columnHeader5.Width = 126;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Nazwa";
            this.columnHeader6.Width = 646;
            // 
            // iepRejestry
            // 
            this.iepRejestry.Dock = System.Windows.Forms.DockStyle.Top;
            this.iepRejestry.Location = new System.Drawing.Point(0, 59);
            this.iepRejestry.Name = "iepRejestry";
            this.iepRejestry.Size = new System.Drawing.Size(787, 150);
            this.iepRejestry.TabIndex = 4;
            this.iepRejestry.Visible = false;
            // 
            // iepRejestry.ZawartoscGora
            // 
            this.iepRejestry.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.iepRejestry.ZawartoscGora.Controls.Add(this.lblRejestry);
            this.iepRejestry.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iepRejestry.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.iepRejestry.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.iepRejestry.ZawartoscGora.Name = "ZawartoscGora";
            this.iepRejestry.ZawartoscGora.Size = new System.Drawing.Size(757, 30);
            this.iepRejestry.ZawartoscGora.TabIndex = 0;
            // 
            // iepRejestry.ZawartoscRozwinieta
            // 
            this.iepRejestry.ZawartoscRozwinieta.Controls.Add(this.lsvSyRejestru);
            this.iepRejestry.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iepRejestry.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.iepRejestry.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.iepRejestry.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.iepRejestry.ZawartoscRozwinieta.Size = new System.Drawing.Size(787, 120);
            this.iepRejestry.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // lblRejestry
            // 
            this.lblRejestry.AutoSize = true;
            this.lblRejestry.Location = new System.Drawing.Point(7, 9);
            this.lblRejestry.Name = "lblRejestry";
            this.lblRejestry.Size = new System.Drawing.Size(89, 13);
            this.lblRejestry.TabIndex = 0;
            this.lblRejestry.Text = "Wybrane rejestry:";
            // 
            // lsvSyRejestru
            // 
            this.lsvSyRejestru.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lsvSyRejestru.AutoArrange = false;
            this.lsvSyRejestru.CheckBoxes = true;
            this.lsvSyRejestru.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader1,
            this.columnHeader2});
            this.lsvSyRejestru.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsvSyRejestru.GridLines = true;
            this.lsvSyRejestru.HideSelection = false;
            this.lsvSyRejestru.Location = new System.Drawing.Point(0, 0);
            this.lsvSyRejestru.MultiSelect = false;
            this.lsvSyRejestru.Name = "lsvSyRejestru";
            this.lsvSyRejestru.Size = new System.Drawing.Size(787, 120);
            this.lsvSyRejestru.TabIndex = 1;
            this.lsvSyRejestru.UseCompatibleStateImageBehavior = false;
            this.lsvSyRejestru.View = System.Windows.Forms.View.Details;
            this.lsvSyRejestru.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lsvSyRejestru_ItemChecked);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Wybrane";
            this.columnHeader4.Width = 61;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Symbol";
            this.columnHeader1.Width = 126;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Nazwa";
            this.columnHeader2.Width = 646;
            // 
            // iepOkres
            // 
            this.iepOkres.Dock = System.Windows.Forms.DockStyle.Top;
            this.iepOkres.Location = new System.Drawing.Point(0, 0);
            this.iepOkres.Name = "iepOkres";
            this.iepOkres.Size = new System.Drawing.Size(787, 59);
            this.iepOkres.TabIndex = 3;
            this.iepOkres.Visible = false;
            // 
            // iepOkres.ZawartoscGora
            // 
            this.iepOkres.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.iepOkres.ZawartoscGora.Controls.Add(this.lblOkres);
            this.iepOkres.ZawartoscGora.Controls.Add(this.labelOkresX);
            this.iepOkres.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iepOkres.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.iepOkres.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.iepOkres.ZawartoscGora.Name = "ZawartoscGora";
            this.iepOkres.ZawartoscGora.Size = new System.Drawing.Size(757, 30);
            this.iepOkres.ZawartoscGora.TabIndex = 0;
            // 
            // iepOkres.ZawartoscRozwinieta
            // 
            this.iepOkres.ZawartoscRozwinieta.Controls.Add(this.label2);
            this.iepOkres.ZawartoscRozwinieta.Controls.Add(this.dtpOkresDo);
            this.iepOkres.ZawartoscRozwinieta.Controls.Add(this.dtpOkresOd);
            this.iepOkres.ZawartoscRozwinieta.Controls.Add(this.label1);
            this.iepOkres.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iepOkres.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.iepOkres.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.iepOkres.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.iepOkres.ZawartoscRozwinieta.Size = new System.Drawing.Size(787, 29);
            this.iepOkres.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // lblOkres
            // 
            this.lblOkres.AutoSize = true;
            this.lblOkres.Location = new System.Drawing.Point(159, 9);
            this.lblOkres.Name = "lblOkres";
            this.lblOkres.Size = new System.Drawing.Size(107, 13);
            this.lblOkres.TabIndex = 1;
            this.lblOkres.Text = "99/9999 do 99/9999";
            // 
            // labelOkresX
            // 
            this.labelOkresX.AutoSize = true;
            this.labelOkresX.Location = new System.Drawing.Point(7, 9);
            this.labelOkresX.Name = "labelOkresX";
            this.labelOkresX.Size = new System.Drawing.Size(146, 13);
            this.labelOkresX.TabIndex = 0;
            this.labelOkresX.Text = "Do zatwierdzenia z okresu od";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(171, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Do";
            // 
            // dtpOkresDo
            // 
            this.dtpOkresDo._NazwaPola = "";
            this.dtpOkresDo._Wymagane = false;
            this.dtpOkresDo._WyswietlajBledy = false;
            this.dtpOkresDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpOkresDo.Calendar.UIStrings.Content = new string[] {
            "&Clear:&Wyczyść",
            "&Today:&Dziś"};
            this.dtpOkresDo.EmptyAsNull = true;
            this.dtpOkresDo.FormatType = C1.Win.C1Input.FormatTypeEnum.YearAndMonth;
            this.dtpOkresDo.Location = new System.Drawing.Point(195, 5);
            this.dtpOkresDo.Name = "dtpOkresDo";
            this.dtpOkresDo.Size = new System.Drawing.Size(108, 20);
            this.dtpOkresDo.TabIndex = 2;
            this.dtpOkresDo.Tag = null;
            this.dtpOkresDo.TextChanged += new System.EventHandler(this.dtpOkresDo_TextAlignChanged);
            // 
            // dtpOkresOd
            // 
            this.dtpOkresOd._NazwaPola = "";
            this.dtpOkresOd._Wymagane = false;
            this.dtpOkresOd._WyswietlajBledy = false;
            this.dtpOkresOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dtpOkresOd.Calendar.UIStrings.Content = new string[] {
            "&Clear:&Wyczyść",
            "&Today:&Dziś"};
            this.dtpOkresOd.EmptyAsNull = true;
            this.dtpOkresOd.FormatType = C1.Win.C1Input.FormatTypeEnum.YearAndMonth;
            this.dtpOkresOd.Location = new System.Drawing.Point(60, 5);
            this.dtpOkresOd.Name = "dtpOkresOd";
            this.dtpOkresOd.Size = new System.Drawing.Size(108, 20);
            this.dtpOkresOd.TabIndex = 1;
            this.dtpOkresOd.Tag = null;
            this.dtpOkresOd.TextChanged += new System.EventHandler(this.dtpOkresOd_TextAlignChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Okres od";
            // 
            // iweToolStrip
            // 
            this.iweToolStrip._Grid = null;
            this.iweToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.iweToolStrip.Location = new System.Drawing.Point(3, 0);
            this.iweToolStrip.Name = "iweToolStrip";
            this.iweToolStrip.Size = new System.Drawing.Size(64, 25);
            this.iweToolStrip.TabIndex = 1;
            this.iweToolStrip.RefreshClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.iweToolStrip_RefreshClick);
            // 
            // tlsUstawieniaWlasneOperatora
            // 
            this.tlsUstawieniaWlasneOperatora.Dock = System.Windows.Forms.DockStyle.None;
            this.tlsUstawieniaWlasneOperatora.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlbUstawieniaWlasneOperatora,
            this.cmbTryb});
            this.tlsUstawieniaWlasneOperatora.Location = new System.Drawing.Point(67, 0);
            this.tlsUstawieniaWlasneOperatora.Name = "tlsUstawieniaWlasneOperatora";
            this.tlsUstawieniaWlasneOperatora.Size = new System.Drawing.Size(337, 25);
            this.tlsUstawieniaWlasneOperatora.TabIndex = 0;
            // 
            // tlbUstawieniaWlasneOperatora
            // 
            this.tlbUstawieniaWlasneOperatora.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlbUstawieniaWlasneOperatora.Image = ((System.Drawing.Image)(resources.GetObject("tlbUstawieniaWlasneOperatora.Image")));
            this.tlbUstawieniaWlasneOperatora.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbUstawieniaWlasneOperatora.Name = "tlbUstawieniaWlasneOperatora";
            this.tlbUstawieniaWlasneOperatora.Size = new System.Drawing.Size(23, 22);
            this.tlbUstawieniaWlasneOperatora.Text = "Ustawienia własne operatora";
            this.tlbUstawieniaWlasneOperatora.Click += new System.EventHandler(this.tlbUstawieniaWlasneOperatora_Click_1);
            // 
            // cmbTryb
            // 
            this.cmbTryb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTryb.Items.AddRange(new object[] {
            "Zbilansowane do zatwierdzenia wszystkie",
            "Zbilansowane do zatwierdzenia z okresu",
            "Zbilansowane do zatwierdzenia wybrane rejestry"});
            this.cmbTryb.Name = "cmbTryb";
            this.cmbTryb.Size = new System.Drawing.Size(300, 25);
            this.cmbTryb.SelectedIndexChanged += new System.EventHandler(this.cmbTryb_SelectedIndexChanged);
            // 
            // FrmFKDowDoZatwOper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 564);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmFKDowDoZatwOper";
            this.Text = "FrmFKDowDoZatwOper";
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tbcDowodyDekrety.ResumeLayout(false);
            this.tbpDowody.ResumeLayout(false);
            this.toolStripContainer3.ContentPanel.ResumeLayout(false);
            this.toolStripContainer3.ContentPanel.PerformLayout();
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
            this.iepZrodlo.ZawartoscGora.ResumeLayout(false);
            this.iepZrodlo.ZawartoscGora.PerformLayout();
            this.iepZrodlo.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iepZrodlo)).EndInit();
            this.iepZrodlo.ResumeLayout(false);
            this.iepZrodlo.PerformLayout();
            this.iepRejestry.ZawartoscGora.ResumeLayout(false);
            this.iepRejestry.ZawartoscGora.PerformLayout();
            this.iepRejestry.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iepRejestry)).EndInit();
            this.iepRejestry.ResumeLayout(false);
            this.iepRejestry.PerformLayout();
            this.iepOkres.ZawartoscGora.ResumeLayout(false);
            this.iepOkres.ZawartoscGora.PerformLayout();
            this.iepOkres.ZawartoscRozwinieta.ResumeLayout(false);
            this.iepOkres.ZawartoscRozwinieta.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iepOkres)).EndInit();
            this.iepOkres.ResumeLayout(false);
            this.iepOkres.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpOkresDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpOkresOd)).EndInit();
            this.tlsUstawieniaWlasneOperatora.ResumeLayout(false);
            this.tlsUstawieniaWlasneOperatora.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
