namespace Infra.NFK.PlanKont
{
    partial class FrmZnacznikiCAS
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmZnacznikiCAS));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgMainLista = new Infra.Formy.InfraFlexGrid();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.PlanKont.DSPlanKont();
            this.pnlTree = new System.Windows.Forms.Panel();
            this.dgTree = new Infra.Formy.C1FlexDataTree();
            this.dsTree = new Infra.NFK.PlanKont.DSTree();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnZmienSaldo = new System.Windows.Forms.Button();
            this.btnZmien3 = new System.Windows.Forms.Button();
            this.btnZmien2 = new System.Windows.Forms.Button();
            this.filterCheckBox1 = new Infra.Formy.FilterCheckBox();
            this.btnZmien1 = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnDictionary = new System.Windows.Forms.ToolStripDropDownButton();
            this.aktualneKontoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.wybraneSłownikiAnalitykToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wszystkieSłownikiAnalitykToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDictionaryOff = new System.Windows.Forms.ToolStripButton();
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
            this.tlt = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMainLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.pnlTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsTree)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).BeginInit();
            this.infraBindingNavigator1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgMainLista);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlTree);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1204, 552);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1204, 602);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraBindingNavigator1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // dgMainLista
            // 
            this.dgMainLista.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.dgMainLista.AutoSearchDelay = 5D;
            this.dgMainLista.BackColor = System.Drawing.Color.White;
            this.dgMainLista.ColumnInfo = resources.GetString("dgMainLista.ColumnInfo");
            this.dgMainLista.DataSource = this.bds;
            this.dgMainLista.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMainLista.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgMainLista.FiltrIgnorujKolumne = null;
            this.dgMainLista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgMainLista.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgMainLista.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.dgMainLista.Location = new System.Drawing.Point(0, 0);
            this.dgMainLista.Name = "dgMainLista";
            this.dgMainLista.OriginalFilter = "";
            this.dgMainLista.Rows.Count = 2;
            this.dgMainLista.Rows.DefaultSize = 17;
            this.dgMainLista.Rows.Fixed = 2;
            this.dgMainLista.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.dgMainLista.Size = new System.Drawing.Size(1204, 522);
            this.dgMainLista.StyleInfo = resources.GetString("dgMainLista.StyleInfo");
            this.dgMainLista.TabIndex = 1;
            this.dgMainLista.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgMainLista_OwnerDrawCell);
            // 
            // bds
            // 
            this.bds.DataMember = "XTPKZnacznikiCAS";
            this.bds.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSPlanKont";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pnlTree
            // 
            this.pnlTree.Controls.Add(this.dgTree);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTree.Location = new System.Drawing.Point(0, 0);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(1204, 522);
            this.pnlTree.TabIndex = 2;
            this.pnlTree.Visible = false;
            // 
            // dgTree
            // 
            this.dgTree.CellNoteManager = null;
            this.dgTree.ColumnInfo = resources.GetString("dgTree.ColumnInfo");
            this.dgTree.DataMember = "XTPKOpis0";
            this.dgTree.DataSource = this.dsTree;
            this.dgTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgTree.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgTree.ExtendLastColEx = false;
            this.dgTree.KolumnaRelacjiDoRozwijania = null;
            this.dgTree.Location = new System.Drawing.Point(0, 0);
            this.dgTree.Name = "dgTree";
            this.dgTree.Rows.Count = 1;
            this.dgTree.Rows.DefaultSize = 17;
            this.dgTree.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.dgTree.Size = new System.Drawing.Size(1204, 522);
            this.dgTree.TabIndex = 0;
            // 
            // dsTree
            // 
            this.dsTree.DataSetName = "DSTree";
            this.dsTree.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnZmienSaldo);
            this.panel1.Controls.Add(this.btnZmien3);
            this.panel1.Controls.Add(this.btnZmien2);
            this.panel1.Controls.Add(this.filterCheckBox1);
            this.panel1.Controls.Add(this.btnZmien1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 522);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1204, 30);
            this.panel1.TabIndex = 0;
            // 
            // btnZmienSaldo
            // 
            this.btnZmienSaldo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZmienSaldo.Image = global::Infra.NFK.Properties.Resources.Modyfikacja;
            this.btnZmienSaldo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZmienSaldo.Location = new System.Drawing.Point(1046, 4);
            this.btnZmienSaldo.Name = "btnZmienSaldo";
            this.btnZmienSaldo.Size = new System.Drawing.Size(146, 23);
            this.btnZmienSaldo.TabIndex = 3;
            this.btnZmienSaldo.Text = "&Zmień saldo";
            this.btnZmienSaldo.UseVisualStyleBackColor = true;
            // 
            // btnZmien3
            // 
            this.btnZmien3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZmien3.Image = global::Infra.NFK.Properties.Resources.Modyfikacja;
            this.btnZmien3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZmien3.Location = new System.Drawing.Point(894, 4);
            this.btnZmien3.Name = "btnZmien3";
            this.btnZmien3.Size = new System.Drawing.Size(146, 23);
            this.btnZmien3.TabIndex = 2;
            this.btnZmien3.Text = "&Zmień zn. pod.";
            this.btnZmien3.UseVisualStyleBackColor = true;
            this.btnZmien3.Click += new System.EventHandler(this.btnZmien3_Click);
            // 
            // btnZmien2
            // 
            this.btnZmien2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZmien2.Image = global::Infra.NFK.Properties.Resources.Modyfikacja;
            this.btnZmien2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZmien2.Location = new System.Drawing.Point(742, 4);
            this.btnZmien2.Name = "btnZmien2";
            this.btnZmien2.Size = new System.Drawing.Size(146, 23);
            this.btnZmien2.TabIndex = 1;
            this.btnZmien2.Text = "&Zmień zn. dod.";
            this.btnZmien2.UseVisualStyleBackColor = true;
            this.btnZmien2.Click += new System.EventHandler(this.btnZmien2_Click);
            // 
            // filterCheckBox1
            // 
            this.filterCheckBox1.AutoSize = true;
            this.filterCheckBox1.Grid = this.dgMainLista;
            this.filterCheckBox1.Location = new System.Drawing.Point(3, 7);
            this.filterCheckBox1.Name = "filterCheckBox1";
            this.filterCheckBox1.Size = new System.Drawing.Size(42, 17);
            this.filterCheckBox1.TabIndex = 5;
            this.filterCheckBox1.TabStop = false;
            this.filterCheckBox1.Text = "Filtr";
            this.filterCheckBox1.UseVisualStyleBackColor = true;
            // 
            // btnZmien1
            // 
            this.btnZmien1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZmien1.Image = global::Infra.NFK.Properties.Resources.Modyfikacja;
            this.btnZmien1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZmien1.Location = new System.Drawing.Point(590, 4);
            this.btnZmien1.Name = "btnZmien1";
            this.btnZmien1.Size = new System.Drawing.Size(146, 23);
            this.btnZmien1.TabIndex = 0;
            this.btnZmien1.Text = "&Zmień zn. główny";
            this.btnZmien1.UseVisualStyleBackColor = true;
            this.btnZmien1.Click += new System.EventHandler(this.btnZmien1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDictionary,
            this.btnDictionaryOff});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(381, 25);
            this.toolStrip1.TabIndex = 3;
            // 
            // btnDictionary
            // 
            this.btnDictionary.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aktualneKontoToolStripMenuItem1,
            this.wybraneSłownikiAnalitykToolStripMenuItem,
            this.wszystkieSłownikiAnalitykToolStripMenuItem});
            this.btnDictionary.Image = ((System.Drawing.Image)(resources.GetObject("btnDictionary.Image")));
            this.btnDictionary.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDictionary.Name = "btnDictionary";
            this.btnDictionary.Size = new System.Drawing.Size(185, 22);
            this.btnDictionary.Text = "Analityki ze słownika - włącz";
            this.btnDictionary.ToolTipText = "Analityki ze słowników włącz";
            // 
            // aktualneKontoToolStripMenuItem1
            // 
            this.aktualneKontoToolStripMenuItem1.Name = "aktualneKontoToolStripMenuItem1";
            this.aktualneKontoToolStripMenuItem1.Size = new System.Drawing.Size(215, 22);
            this.aktualneKontoToolStripMenuItem1.Text = "Aktualne konto";
            this.aktualneKontoToolStripMenuItem1.Click += new System.EventHandler(this.aktualneKontoToolStripMenuItem1_Click);
            // 
            // wybraneSłownikiAnalitykToolStripMenuItem
            // 
            this.wybraneSłownikiAnalitykToolStripMenuItem.Name = "wybraneSłownikiAnalitykToolStripMenuItem";
            this.wybraneSłownikiAnalitykToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.wybraneSłownikiAnalitykToolStripMenuItem.Text = "Wybrane słowniki analityk";
            this.wybraneSłownikiAnalitykToolStripMenuItem.Click += new System.EventHandler(this.wybraneSłownikiAnalitykToolStripMenuItem_Click);
            // 
            // wszystkieSłownikiAnalitykToolStripMenuItem
            // 
            this.wszystkieSłownikiAnalitykToolStripMenuItem.Name = "wszystkieSłownikiAnalitykToolStripMenuItem";
            this.wszystkieSłownikiAnalitykToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.wszystkieSłownikiAnalitykToolStripMenuItem.Text = "Wszystkie słowniki analityk";
            this.wszystkieSłownikiAnalitykToolStripMenuItem.Click += new System.EventHandler(this.wszystkieSłownikiAnalitykToolStripMenuItem_Click);
            // 
            // btnDictionaryOff
            // 
            this.btnDictionaryOff.Checked = true;
            this.btnDictionaryOff.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnDictionaryOff.Image = ((System.Drawing.Image)(resources.GetObject("btnDictionaryOff.Image")));
            this.btnDictionaryOff.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDictionaryOff.Name = "btnDictionaryOff";
            this.btnDictionaryOff.Size = new System.Drawing.Size(184, 22);
            this.btnDictionaryOff.Text = "Analityki ze słowników wyłącz";
            this.btnDictionaryOff.ToolTipText = "Analityki ze słowników wyłącz";
            this.btnDictionaryOff.Click += new System.EventHandler(this.btnDictionaryOff_Click);
            // 
            // infraWordExcelToolStrip1
            // 
            this.infraWordExcelToolStrip1._Grid = this.dgMainLista;
            this.infraWordExcelToolStrip1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.infraWordExcelToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.infraWordExcelToolStrip1.Location = new System.Drawing.Point(3, 25);
            this.infraWordExcelToolStrip1.Name = "infraWordExcelToolStrip1";
            this.infraWordExcelToolStrip1.Size = new System.Drawing.Size(64, 25);
            this.infraWordExcelToolStrip1.TabIndex = 0;
            // 
            // infraBindingNavigator1
            // 
            this.infraBindingNavigator1.AddNewItem = null;
            this.infraBindingNavigator1.Anchor = System.Windows.Forms.AnchorStyles.None;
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
            this.infraBindingNavigator1.Location = new System.Drawing.Point(67, 25);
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
            // tlt
            // 
            this.tlt.IsBalloon = true;
            // 
            // FrmZnacznikiCAS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1204, 602);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmZnacznikiCAS";
            this.Text = "Znaczniki CIT";
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMainLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.pnlTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsTree)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).EndInit();
            this.infraBindingNavigator1.ResumeLayout(false);
            this.infraBindingNavigator1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private Formy.InfraWordExcelToolStrip infraWordExcelToolStrip1;
        private Formy.InfraBindingNavigator infraBindingNavigator1;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.Panel panel1;
        private Formy.InfraFlexGrid dgMainLista;
        private System.Windows.Forms.Button btnZmien1;
        private Formy.FilterCheckBox filterCheckBox1;
        private DSPlanKont ds;
        private System.Windows.Forms.BindingSource bds;
        private System.Windows.Forms.ToolTip tlt;
        private DSTree dsTree;
        private System.Windows.Forms.Panel pnlTree;
        private Formy.C1FlexDataTree dgTree;
        private System.Windows.Forms.Button btnZmienSaldo;
        private System.Windows.Forms.Button btnZmien3;
        private System.Windows.Forms.Button btnZmien2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton btnDictionary;
        private System.Windows.Forms.ToolStripMenuItem aktualneKontoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem wybraneSłownikiAnalitykToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wszystkieSłownikiAnalitykToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnDictionaryOff;
    }
}
