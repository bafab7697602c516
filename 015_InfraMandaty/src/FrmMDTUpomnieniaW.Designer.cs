namespace Infra.Mandaty
{
	partial class FrmMDTUpomnieniaW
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMDTUpomnieniaW));
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.dg = new Infra.Formy.InfraFlexGrid();
			this.bds = new System.Windows.Forms.BindingSource(this.components);
			this.ds = new Infra.Mandaty.DSUpomnieniaW();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnUsunDok = new System.Windows.Forms.Button();
			this.btnOdsetki = new System.Windows.Forms.Button();
			this.infraForm5Buttons1 = new Infra.Formy.InfraForm5Buttons();
			this.filterCheckBox1 = new Infra.Formy.FilterCheckBox();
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
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.cmbKtore = new System.Windows.Forms.ToolStripComboBox();
			this.bdsAnulowane = new System.Windows.Forms.BindingSource(this.components);
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).BeginInit();
			this.infraBindingNavigator1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bdsAnulowane)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.dg);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(779, 513);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(779, 538);
			this.toolStripContainer1.TabIndex = 0;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraBindingNavigator1);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
			// 
			// dg
			// 
			this.dg.AllowEditing = true;
			this.dg.AutoSearchDelay = 5D;
			this.dg.ColumnInfo = resources.GetString("dg.ColumnInfo");
			this.dg.DataSource = this.bds;
			this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dg.FiltrIgnorujKolumne = "Druk";
			this.dg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.dg.Location = new System.Drawing.Point(0, 0);
			this.dg.Name = "dg";
			this.dg.OriginalFilter = "";
			this.dg.Rows.Count = 2;
			this.dg.Rows.DefaultSize = 17;
			this.dg.Rows.Fixed = 2;
			this.dg.Size = new System.Drawing.Size(779, 479);
			this.dg.StyleInfo = resources.GetString("dg.StyleInfo");
			this.dg.TabIndex = 0;
			// 
			// bds
			// 
			this.bds.DataMember = "MDTUpomnieniaW";
			this.bds.DataSource = this.ds;
			this.bds.CurrentChanged += new System.EventHandler(this.bds_CurrentChanged);
			// 
			// ds
			// 
			this.ds.DataSetName = "DSUpomnieniaW";
			this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnUsunDok);
			this.panel1.Controls.Add(this.btnOdsetki);
			this.panel1.Controls.Add(this.infraForm5Buttons1);
			this.panel1.Controls.Add(this.filterCheckBox1);
			this.panel1.Controls.Add(this.infraFormExtender1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 479);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(779, 34);
			this.panel1.TabIndex = 1;
			// 
			// btnUsunDok
			// 
			this.btnUsunDok.Enabled = false;
			this.btnUsunDok.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnUsunDok.Location = new System.Drawing.Point(60, 6);
			this.btnUsunDok.Name = "btnUsunDok";
			this.btnUsunDok.Size = new System.Drawing.Size(126, 23);
			this.btnUsunDok.TabIndex = 6;
			this.btnUsunDok.Text = "Usuń dokument";
			this.btnUsunDok.UseVisualStyleBackColor = true;
			this.btnUsunDok.Click += new System.EventHandler(this.btnUsunDok_Click);
			// 
			// btnOdsetki
			// 
			this.btnOdsetki.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOdsetki.Image = global::Infra.Mandaty.Properties.Resources.Percent_icon;
			this.btnOdsetki.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOdsetki.Location = new System.Drawing.Point(366, 6);
			this.btnOdsetki.Name = "btnOdsetki";
			this.btnOdsetki.Size = new System.Drawing.Size(85, 23);
			this.btnOdsetki.TabIndex = 4;
			this.btnOdsetki.Text = "&Odsetki";
			this.btnOdsetki.UseVisualStyleBackColor = true;
			this.btnOdsetki.Click += new System.EventHandler(this.btnOdsetki_Click);
			// 
			// infraForm5Buttons1
			// 
			this.infraForm5Buttons1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// infraForm5Buttons1.BtnDopisz
			// 
			this.infraForm5Buttons1.BtnDopisz.Image = global::Infra.Mandaty.Properties.Resources.Dopisywanie;
			this.infraForm5Buttons1.BtnDopisz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.infraForm5Buttons1.BtnDopisz.Location = new System.Drawing.Point(81, 0);
			this.infraForm5Buttons1.BtnDopisz.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.infraForm5Buttons1.BtnDopisz.Name = "btnDopisz";
			this.infraForm5Buttons1.BtnDopisz.TabIndex = 2;
			this.infraForm5Buttons1.BtnDopisz.Text = "&Dopisz";
			this.infraForm5Buttons1.BtnDopisz.UseVisualStyleBackColor = true;
			// 
			// infraForm5Buttons1.BtnDrukuj
			// 
			this.infraForm5Buttons1.BtnDrukuj.Image = global::Infra.Mandaty.Properties.Resources.Drukowanie;
			this.infraForm5Buttons1.BtnDrukuj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.infraForm5Buttons1.BtnDrukuj.Location = new System.Drawing.Point(323, 0);
			this.infraForm5Buttons1.BtnDrukuj.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
			this.infraForm5Buttons1.BtnDrukuj.Name = "btnDrukuj";
			this.infraForm5Buttons1.BtnDrukuj.TabIndex = 5;
			this.infraForm5Buttons1.BtnDrukuj.Text = "D&rukuj";
			this.infraForm5Buttons1.BtnDrukuj.UseVisualStyleBackColor = true;
			// 
			// infraForm5Buttons1.BtnOk
			// 
			this.infraForm5Buttons1.BtnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.infraForm5Buttons1.BtnOk.ImageIndex = 0;
			this.infraForm5Buttons1.BtnOk.Location = new System.Drawing.Point(0, 0);
			this.infraForm5Buttons1.BtnOk.Margin = new System.Windows.Forms.Padding(0);
			this.infraForm5Buttons1.BtnOk.Name = "btnOk";
			this.infraForm5Buttons1.BtnOk.TabIndex = 1;
			this.infraForm5Buttons1.BtnOk.Text = "&OK";
			this.infraForm5Buttons1.BtnOk.UseVisualStyleBackColor = true;
			this.infraForm5Buttons1.BtnOk.Visible = false;
			this.infraForm5Buttons1.BtnOkVisible = false;
			// 
			// infraForm5Buttons1.BtnUsun
			// 
			this.infraForm5Buttons1.BtnUsun.Image = global::Infra.Mandaty.Properties.Resources.Usuwanie;
			this.infraForm5Buttons1.BtnUsun.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.infraForm5Buttons1.BtnUsun.Location = new System.Drawing.Point(243, 0);
			this.infraForm5Buttons1.BtnUsun.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.infraForm5Buttons1.BtnUsun.Name = "btnUsun";
			this.infraForm5Buttons1.BtnUsun.TabIndex = 4;
			this.infraForm5Buttons1.BtnUsun.Text = "&Usuń";
			this.infraForm5Buttons1.BtnUsun.UseVisualStyleBackColor = true;
			// 
			// infraForm5Buttons1.BtnZmien
			// 
			this.infraForm5Buttons1.BtnZmien.Image = global::Infra.Mandaty.Properties.Resources.Modyfikacja;
			this.infraForm5Buttons1.BtnZmien.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.infraForm5Buttons1.BtnZmien.Location = new System.Drawing.Point(162, 0);
			this.infraForm5Buttons1.BtnZmien.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.infraForm5Buttons1.BtnZmien.Name = "btnZmien";
			this.infraForm5Buttons1.BtnZmien.TabIndex = 3;
			this.infraForm5Buttons1.BtnZmien.Text = "&Zmień";
			this.infraForm5Buttons1.BtnZmien.UseVisualStyleBackColor = true;
			this.infraForm5Buttons1.Location = new System.Drawing.Point(375, 6);
			this.infraForm5Buttons1.Margin = new System.Windows.Forms.Padding(0);
			this.infraForm5Buttons1.Name = "infraForm5Buttons1";
			this.infraForm5Buttons1.Size = new System.Drawing.Size(398, 24);
			this.infraForm5Buttons1.TabIndex = 2;
			this.infraForm5Buttons1.DopiszClick += new System.EventHandler(this.infraForm4Buttons1_DopiszClick);
			this.infraForm5Buttons1.ZmienClick += new System.EventHandler(this.infraForm4Buttons1_ZmienClick);
			this.infraForm5Buttons1.UsunClick += new System.EventHandler(this.infraForm4Buttons1_UsunClick);
			this.infraForm5Buttons1.DrukujClick += new System.EventHandler(this.infraForm5Buttons1_DrukujClick);
			// 
			// filterCheckBox1
			// 
			this.filterCheckBox1.AutoSize = true;
			this.filterCheckBox1.Grid = this.dg;
			this.filterCheckBox1.Location = new System.Drawing.Point(12, 10);
			this.filterCheckBox1.Name = "filterCheckBox1";
			this.filterCheckBox1.Size = new System.Drawing.Size(42, 17);
			this.filterCheckBox1.TabIndex = 0;
			this.filterCheckBox1.TabStop = false;
			this.filterCheckBox1.Text = "Filtr";
			this.filterCheckBox1.UseVisualStyleBackColor = true;
			// 
			// infraFormExtender1
			// 
			this.infraFormExtender1.Location = new System.Drawing.Point(81, 11);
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
			this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 23);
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
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cmbKtore});
			this.toolStrip1.Location = new System.Drawing.Point(270, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(205, 25);
			this.toolStrip1.TabIndex = 2;
			// 
			// cmbKtore
			// 
			this.cmbKtore.Items.AddRange(new object[] {
			"Wszystkie nieanulowane",
			"Niedostarczone",
			"Anulowane"});
			this.cmbKtore.Name = "cmbKtore";
			this.cmbKtore.Size = new System.Drawing.Size(191, 25);
			this.cmbKtore.SelectedIndexChanged += new System.EventHandler(this.cmbKtore_SelectedIndexChanged);
			// 
			// bdsAnulowane
			// 
			this.bdsAnulowane.DataMember = "MDTUpomnieniaAnulowaneW";
			this.bdsAnulowane.DataSource = this.ds;
			// 
			// FrmMDTUpomnieniaW
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(779, 538);
			this.Controls.Add(this.toolStripContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmMDTUpomnieniaW";
			this.Text = "Upomnienia - Ważenie";
			this.Load += new System.EventHandler(this.FrmMDTDaneDodatkowe_Load);
			this.Shown += new System.EventHandler(this.FrmMDTUpomnienia_Shown);
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).EndInit();
			this.infraBindingNavigator1.ResumeLayout(false);
			this.infraBindingNavigator1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bdsAnulowane)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.BindingSource bds;
		private Infra.Mandaty.DSUpomnieniaW ds;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private Infra.Formy.InfraFlexGrid dg;
		private System.Windows.Forms.Panel panel1;
		private Infra.Formy.InfraFormExtender infraFormExtender1;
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
		private Infra.Formy.InfraForm5Buttons infraForm5Buttons1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripComboBox cmbKtore;
		private System.Windows.Forms.Button btnOdsetki;
		private System.Windows.Forms.BindingSource bdsAnulowane;
		private System.Windows.Forms.Button btnUsunDok;
	}
}
