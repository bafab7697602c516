namespace Infra.NFK.Dzienniki.TlumaczWydruku {
    partial class FrmTekstyRaportu {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTekstyRaportu));
            this.bdsFunkcjeJez = new System.Windows.Forms.BindingSource(this.components);
            this.dsFunkcjeJez = new Infra.NFK.Dzienniki.TlumaczWydruku.DSFKDziennikiTlum();
            this.panel1 = new System.Windows.Forms.Panel();
            this.filterCheckBox1 = new Infra.Formy.FilterCheckBox();
            this.pnlFunkcjeJezyki = new System.Windows.Forms.Panel();
            this.dgFunkcjeJez = new Infra.Formy.InfraFlexGrid();
            this.pnlWybierzSymbolWydruku = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.cmbTrybTlumaczenia = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblSymbolWydruku = new System.Windows.Forms.ToolStripLabel();
            this.cmbSymbolWydruku = new System.Windows.Forms.ToolStripComboBox();
            this.tlsJezyki = new System.Windows.Forms.ToolStrip();
            this.cmbJezyki = new System.Windows.Forms.ToolStripComboBox();
            this.btnJezyki = new System.Windows.Forms.ToolStripButton();
            this.stsStatus = new System.Windows.Forms.StatusStrip();
            this.lblAktualizacja = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblAktualizacjaOperatorDataCzas = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblZalozenie = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblZalozenieOperatorDataCzas = new System.Windows.Forms.ToolStripStatusLabel();
            this.bdsJezyki = new System.Windows.Forms.BindingSource(this.components);
            this.dsxJezyki = new Infra.XInfra.DSXJezyki();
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
            ((System.ComponentModel.ISupportInitialize)(this.bdsFunkcjeJez)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsFunkcjeJez)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlFunkcjeJezyki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFunkcjeJez)).BeginInit();
            this.pnlWybierzSymbolWydruku.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tlsJezyki.SuspendLayout();
            this.stsStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsJezyki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsxJezyki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).BeginInit();
            this.infraBindingNavigator1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bdsFunkcjeJez
            // 
            this.bdsFunkcjeJez.DataMember = "FKDziennikiFunkcjeJez";
            this.bdsFunkcjeJez.DataSource = this.dsFunkcjeJez;
            this.bdsFunkcjeJez.Filter = "";
            this.bdsFunkcjeJez.CurrentChanged += new System.EventHandler(this.bdsFunkcjeJez_CurrentChanged);
            // 
            // dsFunkcjeJez
            // 
            this.dsFunkcjeJez.DataSetName = "DSFKDziennikiTlum";
            this.dsFunkcjeJez.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.filterCheckBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 428);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(847, 30);
            this.panel1.TabIndex = 0;
            // 
            // filterCheckBox1
            // 
            this.filterCheckBox1.AutoSize = true;
            this.filterCheckBox1.Grid = this.dgFunkcjeJez;
            this.filterCheckBox1.Location = new System.Drawing.Point(3, 7);
            this.filterCheckBox1.Name = "filterCheckBox1";
            this.filterCheckBox1.Size = new System.Drawing.Size(42, 17);
            this.filterCheckBox1.TabIndex = 0;
            this.filterCheckBox1.TabStop = false;
            this.filterCheckBox1.Text = "Filtr";
            this.filterCheckBox1.UseVisualStyleBackColor = true;
            // 
            // pnlFunkcjeJezyki
            // 
            this.pnlFunkcjeJezyki.Controls.Add(this.dgFunkcjeJez);
            this.pnlFunkcjeJezyki.Controls.Add(this.panel1);
            this.pnlFunkcjeJezyki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFunkcjeJezyki.Location = new System.Drawing.Point(0, 0);
            this.pnlFunkcjeJezyki.Name = "pnlFunkcjeJezyki";
            this.pnlFunkcjeJezyki.Size = new System.Drawing.Size(847, 458);
            this.pnlFunkcjeJezyki.TabIndex = 0;
            // 
            // dgFunkcjeJez
            // 
            this.dgFunkcjeJez.AllowEditing = true;
            this.dgFunkcjeJez.AutoSearchDelay = 5D;
            this.dgFunkcjeJez.ColumnInfo = resources.GetString("dgFunkcjeJez.ColumnInfo");
            this.dgFunkcjeJez.DataSource = this.bdsFunkcjeJez;
            this.dgFunkcjeJez.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgFunkcjeJez.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgFunkcjeJez.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgFunkcjeJez.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.dgFunkcjeJez.Location = new System.Drawing.Point(0, 0);
            this.dgFunkcjeJez.Name = "dgFunkcjeJez";
            this.dgFunkcjeJez.OriginalFilter = "";
            this.dgFunkcjeJez.Rows.Count = 2;
            this.dgFunkcjeJez.Rows.DefaultSize = 17;
            this.dgFunkcjeJez.Rows.Fixed = 2;
            this.dgFunkcjeJez.Size = new System.Drawing.Size(847, 428);
            this.dgFunkcjeJez.StyleInfo = resources.GetString("dgFunkcjeJez.StyleInfo");
            this.dgFunkcjeJez.TabIndex = 1;
            this.dgFunkcjeJez.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgFunkcjeJez_BeforeEdit);
            this.dgFunkcjeJez.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgFunkcjeJez_AfterEdit);
            this.dgFunkcjeJez.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgFunkcjeJez_SetupEditor);
            // 
            // pnlWybierzSymbolWydruku
            // 
            this.pnlWybierzSymbolWydruku.ColumnCount = 1;
            this.pnlWybierzSymbolWydruku.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlWybierzSymbolWydruku.Controls.Add(this.label1, 0, 0);
            this.pnlWybierzSymbolWydruku.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWybierzSymbolWydruku.Location = new System.Drawing.Point(0, 0);
            this.pnlWybierzSymbolWydruku.Name = "pnlWybierzSymbolWydruku";
            this.pnlWybierzSymbolWydruku.RowCount = 1;
            this.pnlWybierzSymbolWydruku.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlWybierzSymbolWydruku.Size = new System.Drawing.Size(847, 458);
            this.pnlWybierzSymbolWydruku.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(315, 222);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(216, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Proszę wybrać symbol wydruku u góry okna.";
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
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlFunkcjeJezyki);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlWybierzSymbolWydruku);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(847, 458);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(847, 503);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraBindingNavigator1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tlsJezyki);
            // 
            // cmbTrybTlumaczenia
            // 
            this.cmbTrybTlumaczenia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTrybTlumaczenia.Items.AddRange(new object[] {
            "Tłumaczenie nazw funkcji",
            "Tłumaczenie tekstów"});
            this.cmbTrybTlumaczenia.Name = "cmbTrybTlumaczenia";
            this.cmbTrybTlumaczenia.Size = new System.Drawing.Size(160, 25);
            this.cmbTrybTlumaczenia.ToolTipText = "Wybór trybu tłumaczenia";
            this.cmbTrybTlumaczenia.SelectedIndexChanged += new System.EventHandler(this.cmbTrybTlumaczenia_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // lblSymbolWydruku
            // 
            this.lblSymbolWydruku.Name = "lblSymbolWydruku";
            this.lblSymbolWydruku.Size = new System.Drawing.Size(99, 22);
            this.lblSymbolWydruku.Text = "Symbol wydruku:";
            // 
            // cmbSymbolWydruku
            // 
            this.cmbSymbolWydruku.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSymbolWydruku.DropDownWidth = 160;
            this.cmbSymbolWydruku.Name = "cmbSymbolWydruku";
            this.cmbSymbolWydruku.Size = new System.Drawing.Size(160, 25);
            this.cmbSymbolWydruku.ToolTipText = "Wybór symbolu wydruku";
            this.cmbSymbolWydruku.SelectedIndexChanged += new System.EventHandler(this.cmbSymbolWydruku_SelectedIndexChanged);
            // 
            // tlsJezyki
            // 
            this.tlsJezyki.Dock = System.Windows.Forms.DockStyle.None;
            this.tlsJezyki.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmbJezyki,
            this.btnJezyki,
            this.toolStripSeparator1,
            this.cmbTrybTlumaczenia,
            this.lblSymbolWydruku,
            this.cmbSymbolWydruku});
            this.tlsJezyki.Location = new System.Drawing.Point(270, 0);
            this.tlsJezyki.Name = "tlsJezyki";
            this.tlsJezyki.Size = new System.Drawing.Size(572, 25);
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
            this.stsStatus.Size = new System.Drawing.Size(847, 20);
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
            // bdsJezyki
            // 
            this.bdsJezyki.DataMember = "XJezyki";
            this.bdsJezyki.DataSource = this.dsxJezyki;
            // 
            // dsxJezyki
            // 
            this.dsxJezyki.DataSetName = "DSXJezyki";
            this.dsxJezyki.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // infraWordExcelToolStrip1
            // 
            this.infraWordExcelToolStrip1._Grid = this.dgFunkcjeJez;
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
            this.infraBindingNavigator1.BindingSource = this.bdsFunkcjeJez;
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
            // FrmTekstyRaportu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(847, 503);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmTekstyRaportu";
            this.Text = "FrmTekstyRaportu";
            this.Load += new System.EventHandler(this.FrmTekstyRaportu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bdsFunkcjeJez)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsFunkcjeJez)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlFunkcjeJezyki.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgFunkcjeJez)).EndInit();
            this.pnlWybierzSymbolWydruku.ResumeLayout(false);
            this.pnlWybierzSymbolWydruku.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tlsJezyki.ResumeLayout(false);
            this.tlsJezyki.PerformLayout();
            this.stsStatus.ResumeLayout(false);
            this.stsStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsJezyki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsxJezyki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).EndInit();
            this.infraBindingNavigator1.ResumeLayout(false);
            this.infraBindingNavigator1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.StatusStrip stsStatus;
        private System.Windows.Forms.ToolStripStatusLabel lblZalozenieOperatorDataCzas;
        private System.Windows.Forms.ToolStripStatusLabel lblZalozenie;
        private System.Windows.Forms.ToolStripStatusLabel lblAktualizacjaOperatorDataCzas;
        private System.Windows.Forms.ToolStripStatusLabel lblAktualizacja;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.BindingSource bdsFunkcjeJez;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.BindingSource bdsJezyki;
        private Infra.Formy.FilterCheckBox filterCheckBox1;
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
        private Infra.XInfra.DSXJezyki dsxJezyki;
        private System.Windows.Forms.ToolStripLabel lblSymbolWydruku;
        private System.Windows.Forms.ToolStripComboBox cmbSymbolWydruku;
        private System.Windows.Forms.Panel pnlFunkcjeJezyki;
        private System.Windows.Forms.TableLayoutPanel pnlWybierzSymbolWydruku;
        private System.Windows.Forms.Label label1;
        private Infra.Formy.InfraFlexGrid dgFunkcjeJez;
        private DSFKDziennikiTlum dsFunkcjeJez;
    }
}
