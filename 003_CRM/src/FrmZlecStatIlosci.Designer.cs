namespace CRM
{
    partial class FrmZlecStatIlosci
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

        #region Kod generowany przez Projektanta Windows Forms

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmZlecStatIlosci));
			this.panel1 = new System.Windows.Forms.Panel();
			this.clbStatusy = new System.Windows.Forms.CheckedListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnPokaz = new System.Windows.Forms.Button();
			this.dataDO = new System.Windows.Forms.DateTimePicker();
			this.dataOD = new System.Windows.Forms.DateTimePicker();
			this.bdsDaty = new System.Windows.Forms.BindingSource(this.components);
			this.ds = new CRM.DSZlecenia();
			this.bdsIlosci = new System.Windows.Forms.BindingSource(this.components);
			this.bdsProdukty = new System.Windows.Forms.BindingSource(this.components);
			this.gridProdukty = new Infra.Formy.InfraFlexGrid();
			this.gridIlosci = new Infra.Formy.InfraFlexGrid();
			this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
			this.gridDaty = new Infra.Formy.InfraFlexGrid();
            this.btnExcel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bdsDaty)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsIlosci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsProdukty)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridProdukty)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridIlosci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridDaty)).BeginInit();
            this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnExcel);
            this.panel1.Controls.Add(this.clbStatusy);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.btnPokaz);
			this.panel1.Controls.Add(this.dataDO);
			this.panel1.Controls.Add(this.dataOD);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(836, 94);
			this.panel1.TabIndex = 1;
			// 
			// clbStatusy
			// 
			this.clbStatusy.CheckOnClick = true;
			this.clbStatusy.FormattingEnabled = true;
			this.clbStatusy.Location = new System.Drawing.Point(9, 7);
			this.clbStatusy.Name = "clbStatusy";
			this.clbStatusy.Size = new System.Drawing.Size(186, 79);
			this.clbStatusy.TabIndex = 7;
			this.clbStatusy.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbStatusy_ItemCheck);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(206, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(267, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "Statystyka ilości wg przyjętych zleceń w okresie od - do";
			// 
			// btnPokaz
			// 
			this.btnPokaz.Location = new System.Drawing.Point(707, 14);
			this.btnPokaz.Name = "btnPokaz";
			this.btnPokaz.Size = new System.Drawing.Size(101, 23);
			this.btnPokaz.TabIndex = 4;
			this.btnPokaz.Text = "Pokaż";
			this.btnPokaz.UseVisualStyleBackColor = true;
			this.btnPokaz.Visible = false;
			this.btnPokaz.Click += new System.EventHandler(this.btnPokaz_Click);
			// 
			// dataDO
			// 
			this.dataDO.Location = new System.Drawing.Point(501, 40);
			this.dataDO.Name = "dataDO";
			this.dataDO.Size = new System.Drawing.Size(200, 20);
			this.dataDO.TabIndex = 3;
			this.dataDO.ValueChanged += new System.EventHandler(this.dataDO_ValueChanged);
			// 
			// dataOD
			// 
			this.dataOD.Location = new System.Drawing.Point(501, 14);
			this.dataOD.Name = "dataOD";
			this.dataOD.Size = new System.Drawing.Size(200, 20);
			this.dataOD.TabIndex = 1;
			this.dataOD.ValueChanged += new System.EventHandler(this.dataOD_ValueChanged);
			// 
			// bdsDaty
			// 
			this.bdsDaty.DataMember = "StatDaty";
			this.bdsDaty.DataSource = this.ds;
			// 
			// ds
			// 
			this.ds.DataSetName = "DSZlecenia";
			this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// bdsIlosci
			// 
			this.bdsIlosci.DataMember = "StatDaty_StatGrupy";
			this.bdsIlosci.DataSource = this.bdsDaty;
			// 
			// bdsProdukty
			// 
			this.bdsProdukty.DataMember = "StatGrupy_StatProdukty";
			this.bdsProdukty.DataSource = this.bdsIlosci;
			// 
			// gridProdukty
			// 
			this.gridProdukty.AutoSearchDelay = 5D;
			this.gridProdukty.ColumnInfo = resources.GetString("gridProdukty.ColumnInfo");
			this.gridProdukty.DataSource = this.bdsProdukty;
			this.gridProdukty.FiltrIgnorujKolumne = null;
			this.gridProdukty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.gridProdukty.Location = new System.Drawing.Point(520, 111);
			this.gridProdukty.Name = "gridProdukty";
			this.gridProdukty.OriginalFilter = "";
			this.gridProdukty.Rows.Count = 2;
			this.gridProdukty.Rows.DefaultSize = 17;
			this.gridProdukty.Rows.Fixed = 2;
			this.gridProdukty.Size = new System.Drawing.Size(307, 522);
			this.gridProdukty.StyleInfo = resources.GetString("gridProdukty.StyleInfo");
			this.gridProdukty.TabIndex = 5;
			// 
			// gridIlosci
			// 
			this.gridIlosci.AutoSearchDelay = 5D;
			this.gridIlosci.ColumnInfo = resources.GetString("gridIlosci.ColumnInfo");
			this.gridIlosci.DataSource = this.bdsIlosci;
			this.gridIlosci.FiltrIgnorujKolumne = null;
			this.gridIlosci.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.gridIlosci.Location = new System.Drawing.Point(231, 111);
			this.gridIlosci.Name = "gridIlosci";
			this.gridIlosci.OriginalFilter = "";
			this.gridIlosci.Rows.Count = 2;
			this.gridIlosci.Rows.DefaultSize = 17;
			this.gridIlosci.Rows.Fixed = 2;
			this.gridIlosci.Size = new System.Drawing.Size(283, 522);
			this.gridIlosci.StyleInfo = resources.GetString("gridIlosci.StyleInfo");
			this.gridIlosci.TabIndex = 4;
			// 
			// infraFormExtender1
			// 
			this.infraFormExtender1.Location = new System.Drawing.Point(26, 96);
			this.infraFormExtender1.Name = "infraFormExtender1";
			this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
			this.infraFormExtender1.SupressKeyEvents = false;
			this.infraFormExtender1.TabIndex = 3;
			this.infraFormExtender1.TabStop = false;
			// 
			// gridDaty
			// 
			this.gridDaty.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gridDaty.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.gridDaty.AutoSearchDelay = 5D;
			this.gridDaty.ColumnInfo = resources.GetString("gridDaty.ColumnInfo");
			this.gridDaty.DataSource = this.bdsDaty;
			this.gridDaty.FiltrIgnorujKolumne = null;
			this.gridDaty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.gridDaty.Location = new System.Drawing.Point(54, 111);
			this.gridDaty.Name = "gridDaty";
			this.gridDaty.OriginalFilter = "";
			this.gridDaty.Rows.Count = 2;
			this.gridDaty.Rows.DefaultSize = 17;
			this.gridDaty.Rows.Fixed = 2;
			this.gridDaty.Size = new System.Drawing.Size(171, 522);
			this.gridDaty.StyleInfo = resources.GetString("gridDaty.StyleInfo");
			this.gridDaty.TabIndex = 2;
			// 
			// btnExcel
			// 
			this.btnExcel.Location = new System.Drawing.Point(707, 38);
			this.btnExcel.Name = "btnExcel";
			this.btnExcel.Size = new System.Drawing.Size(101, 23);
			this.btnExcel.TabIndex = 8;
			this.btnExcel.Text = "Excel";
			this.btnExcel.UseVisualStyleBackColor = true;
			this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
			// 
			// FrmZlecStatIlosci
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(836, 642);
			this.Controls.Add(this.gridProdukty);
			this.Controls.Add(this.gridIlosci);
			this.Controls.Add(this.infraFormExtender1);
			this.Controls.Add(this.gridDaty);
			this.Controls.Add(this.panel1);
			this.MinimizeBox = false;
			this.Name = "FrmZlecStatIlosci";
			this.ShowIcon = false;
			this.Text = "Statystyki ilości";
			this.Load += new System.EventHandler(this.FrmZlecStatIlosci_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bdsDaty)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsIlosci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsProdukty)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridProdukty)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridIlosci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridDaty)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPokaz;
        private System.Windows.Forms.DateTimePicker dataDO;
        private System.Windows.Forms.DateTimePicker dataOD;
        private Infra.Formy.InfraFlexGrid gridDaty;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private Infra.Formy.InfraFlexGrid gridIlosci;
        private Infra.Formy.InfraFlexGrid gridProdukty;
		private DSZlecenia ds;
		private System.Windows.Forms.BindingSource bdsDaty;
		private System.Windows.Forms.BindingSource bdsIlosci;
		private System.Windows.Forms.BindingSource bdsProdukty;
        private System.Windows.Forms.CheckedListBox clbStatusy;
        private System.Windows.Forms.Button btnExcel;
    }
}
