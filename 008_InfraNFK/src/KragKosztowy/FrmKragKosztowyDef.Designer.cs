namespace Infra.NFK.KragKosztowy
{
  partial class FrmKragKosztowyDef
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKragKosztowyDef));
      this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.lblAkt = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblOperator = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblDataCzas = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblZal = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblOperatorZal = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblDataCzasZal = new System.Windows.Forms.ToolStripStatusLabel();
      this.dgMain = new Infra.Formy.C1FlexDataTree();
      this.ds = new DSKragKosztowy();
      this.panel1 = new System.Windows.Forms.Panel();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.btnUsunDef = new System.Windows.Forms.Button();
      this.btnDopiszDef = new System.Windows.Forms.Button();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.btnDopiszWyk = new System.Windows.Forms.Button();
      this.btnOKWyk = new System.Windows.Forms.Button();
      this.btnZmienWyk = new System.Windows.Forms.Button();
      this.btnKopiaWyk = new System.Windows.Forms.Button();
      this.btnUsunWyk = new System.Windows.Forms.Button();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.tlbExpand = new System.Windows.Forms.ToolStripButton();
      this.tlbCollapse = new System.Windows.Forms.ToolStripButton();
      this.btnRefresh = new System.Windows.Forms.ToolStripButton();
      this.bds = new System.Windows.Forms.BindingSource(this.components);
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
      this.toolStripContainer1.ContentPanel.SuspendLayout();
      this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
      this.toolStripContainer1.SuspendLayout();
      this.statusStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
      this.panel1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.toolStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
      this.SuspendLayout();
      // 
      // toolStripContainer1
      // 
      this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
      this.toolStripContainer1.ContentPanel.Controls.Add(this.dgMain);
      this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
      this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(758, 453);
      this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
      this.toolStripContainer1.Name = "toolStripContainer1";
      this.toolStripContainer1.Size = new System.Drawing.Size(758, 500);
      this.toolStripContainer1.TabIndex = 0;
      this.toolStripContainer1.Text = "toolStripContainer1";
      this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
      // 
      // statusStrip1
      // 
      this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAkt,
            this.lblOperator,
            this.lblDataCzas,
            this.lblZal,
            this.lblOperatorZal,
            this.lblDataCzasZal});
      this.statusStrip1.Location = new System.Drawing.Point(0, 0);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
      this.statusStrip1.Size = new System.Drawing.Size(758, 22);
      this.statusStrip1.TabIndex = 0;
      // 
      // lblAkt
      // 
      this.lblAkt.Name = "lblAkt";
      this.lblAkt.Size = new System.Drawing.Size(118, 17);
      this.lblAkt.Text = "Ostatnia aktualizacja:";
      // 
      // lblOperator
      // 
      this.lblOperator.Name = "lblOperator";
      this.lblOperator.Size = new System.Drawing.Size(54, 17);
      this.lblOperator.Text = "Operator";
      // 
      // lblDataCzas
      // 
      this.lblDataCzas.Name = "lblDataCzas";
      this.lblDataCzas.Size = new System.Drawing.Size(55, 17);
      this.lblDataCzas.Text = "DataCzas";
      // 
      // lblZal
      // 
      this.lblZal.Name = "lblZal";
      this.lblZal.Size = new System.Drawing.Size(60, 17);
      this.lblZal.Text = "Założenie:";
      // 
      // lblOperatorZal
      // 
      this.lblOperatorZal.Name = "lblOperatorZal";
      this.lblOperatorZal.Size = new System.Drawing.Size(70, 17);
      this.lblOperatorZal.Text = "OperatorZal";
      // 
      // lblDataCzasZal
      // 
      this.lblDataCzasZal.Name = "lblDataCzasZal";
      this.lblDataCzasZal.Size = new System.Drawing.Size(71, 17);
      this.lblDataCzasZal.Text = "DataCzasZal";
      // 
      // dgMain
      // 
      this.dgMain.AllowEditing = false;
      this.dgMain.CellNoteManager = null;
      this.dgMain.ColumnInfo = resources.GetString("dgMain.ColumnInfo");
      this.dgMain.DataMember = "FKKragKosztowyDef";
      this.dgMain.DataSource = this.ds;
      this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgMain.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
      this.dgMain.Location = new System.Drawing.Point(0, 0);
      this.dgMain.Name = "dgMain";
      this.dgMain.Rows.Count = 1;
      this.dgMain.Rows.DefaultSize = 17;
      this.dgMain.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
      this.dgMain.Size = new System.Drawing.Size(758, 364);
      this.dgMain.StyleInfo = resources.GetString("dgMain.StyleInfo");
      this.dgMain.TabIndex = 1;
      this.dgMain.SetupColumns += new System.EventHandler(this.dgMain_SetupColumns);
      this.dgMain.RowColChange += new System.EventHandler(this.dgMain_RowColChange);
      // 
      // ds
      // 
      this.ds.DataSetName = "DSKragKosztowy";
      this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.groupBox2);
      this.panel1.Controls.Add(this.groupBox1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 364);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(758, 89);
      this.panel1.TabIndex = 0;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.btnUsunDef);
      this.groupBox2.Controls.Add(this.btnDopiszDef);
      this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.groupBox2.Location = new System.Drawing.Point(0, 3);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(758, 43);
      this.groupBox2.TabIndex = 0;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Definicja";
      // 
      // btnUsunDef
      // 
      this.btnUsunDef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnUsunDef.Location = new System.Drawing.Point(652, 14);
      this.btnUsunDef.Name = "btnUsunDef";
      this.btnUsunDef.Size = new System.Drawing.Size(100, 23);
      this.btnUsunDef.TabIndex = 1;
      this.btnUsunDef.Text = "U&suń definicję";
      this.btnUsunDef.UseVisualStyleBackColor = true;
      this.btnUsunDef.Click += new System.EventHandler(this.btnUsunDef_Click);
      // 
      // btnDopiszDef
      // 
      this.btnDopiszDef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDopiszDef.Location = new System.Drawing.Point(546, 14);
      this.btnDopiszDef.Name = "btnDopiszDef";
      this.btnDopiszDef.Size = new System.Drawing.Size(100, 23);
      this.btnDopiszDef.TabIndex = 0;
      this.btnDopiszDef.Text = "Do&pisz definicję";
      this.btnDopiszDef.UseVisualStyleBackColor = true;
      this.btnDopiszDef.Click += new System.EventHandler(this.btnDopiszDef_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.btnDopiszWyk);
      this.groupBox1.Controls.Add(this.btnOKWyk);
      this.groupBox1.Controls.Add(this.btnZmienWyk);
      this.groupBox1.Controls.Add(this.btnKopiaWyk);
      this.groupBox1.Controls.Add(this.btnUsunWyk);
      this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.groupBox1.Location = new System.Drawing.Point(0, 46);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(758, 43);
      this.groupBox1.TabIndex = 1;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Krąg kosztowy";
      // 
      // btnDopiszWyk
      // 
      this.btnDopiszWyk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDopiszWyk.Location = new System.Drawing.Point(515, 14);
      this.btnDopiszWyk.Name = "btnDopiszWyk";
      this.btnDopiszWyk.Size = new System.Drawing.Size(75, 23);
      this.btnDopiszWyk.TabIndex = 2;
      this.btnDopiszWyk.Text = "&Dopisz krąg";
      this.btnDopiszWyk.UseVisualStyleBackColor = true;
      this.btnDopiszWyk.Click += new System.EventHandler(this.btnDopiszWyk_Click);
      // 
      // btnOKWyk
      // 
      this.btnOKWyk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOKWyk.Location = new System.Drawing.Point(353, 14);
      this.btnOKWyk.Name = "btnOKWyk";
      this.btnOKWyk.Size = new System.Drawing.Size(75, 23);
      this.btnOKWyk.TabIndex = 0;
      this.btnOKWyk.Text = "&OK";
      this.btnOKWyk.UseVisualStyleBackColor = true;
      this.btnOKWyk.Click += new System.EventHandler(this.btnOKWyk_Click);
      // 
      // btnZmienWyk
      // 
      this.btnZmienWyk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnZmienWyk.Location = new System.Drawing.Point(596, 14);
      this.btnZmienWyk.Name = "btnZmienWyk";
      this.btnZmienWyk.Size = new System.Drawing.Size(75, 23);
      this.btnZmienWyk.TabIndex = 3;
      this.btnZmienWyk.Text = "&Zmień";
      this.btnZmienWyk.UseVisualStyleBackColor = true;
      this.btnZmienWyk.Click += new System.EventHandler(this.btnZmienWyk_Click);
      // 
      // btnKopiaWyk
      // 
      this.btnKopiaWyk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnKopiaWyk.Location = new System.Drawing.Point(434, 14);
      this.btnKopiaWyk.Name = "btnKopiaWyk";
      this.btnKopiaWyk.Size = new System.Drawing.Size(75, 23);
      this.btnKopiaWyk.TabIndex = 1;
      this.btnKopiaWyk.Text = "&Kopia";
      this.btnKopiaWyk.UseVisualStyleBackColor = true;
      this.btnKopiaWyk.Click += new System.EventHandler(this.btnKopiaWyk_Click);
      // 
      // btnUsunWyk
      // 
      this.btnUsunWyk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnUsunWyk.Location = new System.Drawing.Point(677, 14);
      this.btnUsunWyk.Name = "btnUsunWyk";
      this.btnUsunWyk.Size = new System.Drawing.Size(75, 23);
      this.btnUsunWyk.TabIndex = 4;
      this.btnUsunWyk.Text = "&Usuń krąg";
      this.btnUsunWyk.UseVisualStyleBackColor = true;
      this.btnUsunWyk.Click += new System.EventHandler(this.btnUsunWyk_Click);
      // 
      // toolStrip1
      // 
      this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlbExpand,
            this.tlbCollapse,
            this.btnRefresh});
      this.toolStrip1.Location = new System.Drawing.Point(3, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(81, 25);
      this.toolStrip1.TabIndex = 0;
      // 
      // tlbExpand
      // 
      this.tlbExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tlbExpand.Image = ((System.Drawing.Image)(resources.GetObject("tlbExpand.Image")));
      this.tlbExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tlbExpand.Name = "tlbExpand";
      this.tlbExpand.Size = new System.Drawing.Size(23, 22);
      this.tlbExpand.Text = "toolStripButton1";
      this.tlbExpand.ToolTipText = "Rozwiń wszystko";
      this.tlbExpand.Click += new System.EventHandler(this.tlbExpand_Click);
      // 
      // tlbCollapse
      // 
      this.tlbCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tlbCollapse.Image = ((System.Drawing.Image)(resources.GetObject("tlbCollapse.Image")));
      this.tlbCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tlbCollapse.Name = "tlbCollapse";
      this.tlbCollapse.Size = new System.Drawing.Size(23, 22);
      this.tlbCollapse.Text = "toolStripButton2";
      this.tlbCollapse.ToolTipText = "Zwiń wszystko";
      this.tlbCollapse.Click += new System.EventHandler(this.tlbCollapse_Click);
      // 
      // btnRefresh
      // 
      this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
      this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnRefresh.Name = "btnRefresh";
      this.btnRefresh.Size = new System.Drawing.Size(23, 22);
      this.btnRefresh.Text = "toolStripButton1";
      this.btnRefresh.ToolTipText = "Odśwież";
      this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
      // 
      // bds
      // 
      this.bds.DataMember = "FKKragKosztowyWyk";
      this.bds.DataSource = this.ds;
      // 
      // toolTip1
      // 
      this.toolTip1.IsBalloon = true;
      // 
      // FrmKragKosztowyDef
      // 
      this.AcceptButton = this.btnOKWyk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(758, 500);
      this.Controls.Add(this.toolStripContainer1);
      this.Name = "FrmKragKosztowyDef";
      this.Text = "FrmKragKosztowyDef";
      this.Shown += new System.EventHandler(this.FrmKragKosztowyDef_Shown);
      this.Load += new System.EventHandler(this.FrmFKRejestryWyk_Load);
      this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
      this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
      this.toolStripContainer1.ContentPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.PerformLayout();
      this.toolStripContainer1.ResumeLayout(false);
      this.toolStripContainer1.PerformLayout();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
      this.panel1.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
      this.ResumeLayout(false);

    }

    private System.Windows.Forms.ToolStripContainer toolStripContainer1;
    private Infra.Formy.C1FlexDataTree dgMain;
    private System.Windows.Forms.Panel panel1;
    private DSKragKosztowy ds;
    private System.Windows.Forms.BindingSource bds;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton tlbExpand;
    private System.Windows.Forms.ToolStripButton tlbCollapse;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Button btnZmienWyk;
    private System.Windows.Forms.Button btnDopiszWyk;
    private System.Windows.Forms.Button btnKopiaWyk;
    private System.Windows.Forms.Button btnOKWyk;
    private System.Windows.Forms.Button btnUsunWyk;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripButton btnRefresh;
    private System.Windows.Forms.ToolStripStatusLabel lblAkt;
    private System.Windows.Forms.ToolStripStatusLabel lblOperator;
    private System.Windows.Forms.ToolStripStatusLabel lblDataCzas;
    private System.Windows.Forms.ToolStripStatusLabel lblZal;
    private System.Windows.Forms.ToolStripStatusLabel lblOperatorZal;
    private System.Windows.Forms.ToolStripStatusLabel lblDataCzasZal;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button btnUsunDef;
    private System.Windows.Forms.Button btnDopiszDef;
  }
}
