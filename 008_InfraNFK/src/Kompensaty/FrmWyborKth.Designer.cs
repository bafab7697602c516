namespace Infra.NFK.Kompensaty
{
    partial class FrmWyborKth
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWyborKth));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.chkRows = new System.Windows.Forms.CheckBox();
            this.dg = new Infra.Formy.InfraFlexGrid();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.Kompensaty.DSWyborKth();
            this.panel2 = new System.Windows.Forms.Panel();
            this.filterCheckBox1 = new Infra.Formy.FilterCheckBox();
            this.btnUzgadnianie = new System.Windows.Forms.Button();
            this.btnAutoRozl = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbWaluta = new Infra.Formy.InfraCheckBoxComboBox();
            this.bdsWaluty = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.chkRozneKonta = new System.Windows.Forms.CheckBox();
            this.chkJednoKonto = new System.Windows.Forms.CheckBox();
            this.dtpDoDaty = new Infra.Formy.InfraDateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWaluta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWaluty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDoDaty)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.chkRows);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dg);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(863, 641);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(863, 666);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // chkRows
            // 
            this.chkRows.AutoSize = true;
            this.chkRows.Checked = true;
            this.chkRows.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRows.Location = new System.Drawing.Point(28, 107);
            this.chkRows.Name = "chkRows";
            this.chkRows.Size = new System.Drawing.Size(15, 14);
            this.chkRows.TabIndex = 6;
            this.chkRows.UseVisualStyleBackColor = true;
            this.chkRows.CheckedChanged += new System.EventHandler(this.chkRows_CheckedChanged);
            // 
            // dg
            // 
            this.dg.AllowEditing = true;
            this.dg.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            this.dg.AutoSearchDelay = 5D;
            this.dg.ColumnInfo = resources.GetString("dg.ColumnInfo");
            this.dg.DataSource = this.bds;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.ExtendLastCol = false;
            this.dg.FiltrIgnorujKolumne = null;
            this.dg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dg.Location = new System.Drawing.Point(0, 105);
            this.dg.Name = "dg";
            this.dg.OriginalFilter = "";
            this.dg.Rows.Count = 2;
            this.dg.Rows.DefaultSize = 17;
            this.dg.Rows.Fixed = 2;
            this.dg.Size = new System.Drawing.Size(863, 503);
            this.dg.StyleInfo = resources.GetString("dg.StyleInfo");
            this.dg.TabIndex = 2;
            this.dg.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dg_AfterEdit);
            this.dg.Click += new System.EventHandler(this.infraFlexGrid1_Click);
            // 
            // bds
            // 
            this.bds.DataMember = "WyborKthPrezentacja";
            this.bds.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSWyborKth";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.filterCheckBox1);
            this.panel2.Controls.Add(this.btnUzgadnianie);
            this.panel2.Controls.Add(this.btnAutoRozl);
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 608);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(863, 33);
            this.panel2.TabIndex = 1;
            // 
            // filterCheckBox1
            // 
            this.filterCheckBox1.AutoSize = true;
            this.filterCheckBox1.Grid = this.dg;
            this.filterCheckBox1.Location = new System.Drawing.Point(12, 10);
            this.filterCheckBox1.Name = "filterCheckBox1";
            this.filterCheckBox1.Size = new System.Drawing.Size(42, 17);
            this.filterCheckBox1.TabIndex = 3;
            this.filterCheckBox1.TabStop = false;
            this.filterCheckBox1.Text = "&Flitr";
            this.filterCheckBox1.UseVisualStyleBackColor = true;
            // 
            // btnUzgadnianie
            // 
            this.btnUzgadnianie.Image = global::Infra.NFK.Properties.Resources.Modyfikacja;
            this.btnUzgadnianie.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUzgadnianie.Location = new System.Drawing.Point(676, 6);
            this.btnUzgadnianie.Name = "btnUzgadnianie";
            this.btnUzgadnianie.Size = new System.Drawing.Size(175, 23);
            this.btnUzgadnianie.TabIndex = 2;
            this.btnUzgadnianie.Text = "Kompensata wg wskazania";
            this.btnUzgadnianie.UseVisualStyleBackColor = true;
            this.btnUzgadnianie.Click += new System.EventHandler(this.btnUzgadnianie_Click);
            // 
            // btnAutoRozl
            // 
            this.btnAutoRozl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAutoRozl.Image = global::Infra.NFK.Properties.Resources.generuj;
            this.btnAutoRozl.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAutoRozl.Location = new System.Drawing.Point(495, 6);
            this.btnAutoRozl.Name = "btnAutoRozl";
            this.btnAutoRozl.Size = new System.Drawing.Size(175, 23);
            this.btnAutoRozl.TabIndex = 1;
            this.btnAutoRozl.Text = "Automatyczne kompensaty";
            this.btnAutoRozl.UseVisualStyleBackColor = true;
            this.btnAutoRozl.Click += new System.EventHandler(this.btnAutoRozl_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(73, 14);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 0;
            this.infraFormExtender1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbWaluta);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.chkRozneKonta);
            this.panel1.Controls.Add(this.chkJednoKonto);
            this.panel1.Controls.Add(this.dtpDoDaty);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(863, 105);
            this.panel1.TabIndex = 0;
            // 
            // cmbWaluta
            // 
            this.cmbWaluta._CheckedIndices = new int[0];
            this.cmbWaluta._CheckedIndicesString = "";
            this.cmbWaluta._CheckedItems = new object[0];
            this.cmbWaluta.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbWaluta.DataSource = this.bdsWaluty;
            this.cmbWaluta.DisplayFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
            this.cmbWaluta.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.cmbWaluta.DropDownFormClassName = "Infra.Formy.FrmDropDownCheckBoxList";
            this.cmbWaluta.EditFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
            this.cmbWaluta.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.cmbWaluta.InitialSelection = ((C1.Win.C1Input.InitialSelectionEnum)(1));
            this.cmbWaluta.Location = new System.Drawing.Point(104, 40);
            this.cmbWaluta.Name = "cmbWaluta";
            this.cmbWaluta.Size = new System.Drawing.Size(200, 20);
            this.cmbWaluta.TabIndex = 6;
            this.cmbWaluta.Tag = null;
            this.cmbWaluta.Value = "Object[] Array";
            this.cmbWaluta.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.cmbWaluta._FormatLista += new System.Windows.Forms.ListControlConvertEventHandler(this.infraCheckBoxComboBox1__FormatLista);
            this.cmbWaluta._FormatWybor += new System.Windows.Forms.ListControlConvertEventHandler(this.infraCheckBoxComboBox1__FormatWybor);
            this.cmbWaluta.TextChanged += new System.EventHandler(this.cmbWaluta_TextChanged);
            // 
            // bdsWaluty
            // 
            this.bdsWaluty.DataMember = "XWykazWalut";
            this.bdsWaluty.DataSource = this.ds;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Waluta";
            // 
            // chkRozneKonta
            // 
            this.chkRozneKonta.AutoSize = true;
            this.chkRozneKonta.Checked = true;
            this.chkRozneKonta.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRozneKonta.Location = new System.Drawing.Point(372, 42);
            this.chkRozneKonta.Name = "chkRozneKonta";
            this.chkRozneKonta.Size = new System.Drawing.Size(189, 17);
            this.chkRozneKonta.TabIndex = 3;
            this.chkRozneKonta.Text = "Do rozliczenia na różnych kontach";
            this.chkRozneKonta.UseVisualStyleBackColor = true;
            this.chkRozneKonta.CheckedChanged += new System.EventHandler(this.chkRozneKonta_CheckedChanged);
            // 
            // chkJednoKonto
            // 
            this.chkJednoKonto.AutoSize = true;
            this.chkJednoKonto.Checked = true;
            this.chkJednoKonto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkJednoKonto.Location = new System.Drawing.Point(372, 9);
            this.chkJednoKonto.Name = "chkJednoKonto";
            this.chkJednoKonto.Size = new System.Drawing.Size(212, 17);
            this.chkJednoKonto.TabIndex = 2;
            this.chkJednoKonto.Text = "Do rozliczenia w ramach jednego konta";
            this.chkJednoKonto.UseVisualStyleBackColor = true;
            this.chkJednoKonto.CheckedChanged += new System.EventHandler(this.chkJednoKonto_CheckedChanged);
            // 
            // dtpDoDaty
            // 
            this.dtpDoDaty._NazwaPola = "";
            this.dtpDoDaty._Wymagane = true;
            this.dtpDoDaty.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpDoDaty.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpDoDaty.Calendar.ShowClearButton = false;
            this.dtpDoDaty.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDoDaty.EmptyAsNull = true;
            this.dtpDoDaty.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.dtpDoDaty.Location = new System.Drawing.Point(104, 7);
            this.dtpDoDaty.Name = "dtpDoDaty";
            this.dtpDoDaty.Size = new System.Drawing.Size(200, 20);
            this.dtpDoDaty.TabIndex = 1;
            this.dtpDoDaty.Tag = null;
            this.dtpDoDaty.ValueChanged += new System.EventHandler(this.dtpDoDaty_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Do daty";
            // 
            // FrmWyborKth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(863, 666);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmWyborKth";
            this.Text = "Kompensaty - wybór kontrahenta";
            this.Load += new System.EventHandler(this.FrmWyborKth_Load);
            this.Shown += new System.EventHandler(this.FrmWyborKth_Shown);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWaluta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWaluty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDoDaty)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private Infra.Formy.InfraFlexGrid dg;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.BindingSource bds;
        private System.Windows.Forms.CheckBox chkRows;
        private Infra.Formy.InfraCheckBoxComboBox cmbWaluta;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkRozneKonta;
        private System.Windows.Forms.CheckBox chkJednoKonto;
        private Infra.Formy.InfraDateEdit dtpDoDaty;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource bdsWaluty;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Button btnAutoRozl;
        private System.Windows.Forms.Button btnUzgadnianie;
        private DSWyborKth ds;
        private Infra.Formy.FilterCheckBox filterCheckBox1;
    }
}
