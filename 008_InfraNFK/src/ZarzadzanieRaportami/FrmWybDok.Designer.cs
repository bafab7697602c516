namespace Infra.NFK.ZarzadzanieRaportami
{
    partial class FrmWybDok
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWybDok));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblOperDataCzas = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblOperZalDataCzasZal = new System.Windows.Forms.ToolStripStatusLabel();
            this.flexTree = new Infra.Formy.C1FlexDataTree();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSWybDok();
            this.tblPrzyciski = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnUsun = new System.Windows.Forms.Button();
            this.btnZmien = new System.Windows.Forms.Button();
            this.btnKopia = new System.Windows.Forms.Button();
            this.btnDopisz = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnRozwin = new System.Windows.Forms.ToolStripButton();
            this.btnZwin = new System.Windows.Forms.ToolStripButton();
            this.btnOdswiez = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.tblPrzyciski.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.flexTree);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tblPrzyciski);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(818, 464);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(818, 511);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // statusStrip
            // 
            this.statusStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lblOperDataCzas,
            this.toolStripStatusLabel3,
            this.lblOperZalDataCzasZal});
            this.statusStrip.Location = new System.Drawing.Point(0, 0);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip.Size = new System.Drawing.Size(818, 22);
            this.statusStrip.TabIndex = 0;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel1.Text = "Ostatnia aktualizacja:";
            // 
            // lblOperDataCzas
            // 
            this.lblOperDataCzas.Name = "lblOperDataCzas";
            this.lblOperDataCzas.Size = new System.Drawing.Size(38, 17);
            this.lblOperDataCzas.Text = "(brak)";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(60, 17);
            this.toolStripStatusLabel3.Text = "Założenie:";
            // 
            // lblOperZalDataCzasZal
            // 
            this.lblOperZalDataCzasZal.Name = "lblOperZalDataCzasZal";
            this.lblOperZalDataCzasZal.Size = new System.Drawing.Size(38, 17);
            this.lblOperZalDataCzasZal.Text = "(brak)";
            // 
            // flexTree
            // 
            this.flexTree.CellNoteManager = null;
            this.flexTree.ColumnInfo = resources.GetString("flexTree.ColumnInfo");
            this.flexTree.DataSource = this.bds;
            this.flexTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexTree.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.flexTree.ExtendLastColEx = false;
            this.flexTree.Location = new System.Drawing.Point(0, 0);
            this.flexTree.Name = "flexTree";
            this.flexTree.Rows.Count = 1;
            this.flexTree.Rows.DefaultSize = 17;
            this.flexTree.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.flexTree.ShowCellLabels = true;
            this.flexTree.ShowThemedHeadersEx = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.None;
            this.flexTree.Size = new System.Drawing.Size(818, 423);
            this.flexTree.StyleInfo = resources.GetString("flexTree.StyleInfo");
            this.flexTree.TabIndex = 2;
            this.flexTree.SetupColumns += new System.EventHandler(this.flexTree_SetupColumns);
            this.flexTree.RowColChange += new System.EventHandler(this.flexTree_RowColChange);
            // 
            // bds
            // 
            this.bds.DataMember = "FKWyborDokWyk";
            this.bds.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSZarzadzRaportWybDok";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tblPrzyciski
            // 
            this.tblPrzyciski.AutoSize = true;
            this.tblPrzyciski.ColumnCount = 1;
            this.tblPrzyciski.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPrzyciski.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tblPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tblPrzyciski.Location = new System.Drawing.Point(0, 423);
            this.tblPrzyciski.Name = "tblPrzyciski";
            this.tblPrzyciski.Padding = new System.Windows.Forms.Padding(3);
            this.tblPrzyciski.RowCount = 1;
            this.tblPrzyciski.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPrzyciski.Size = new System.Drawing.Size(818, 41);
            this.tblPrzyciski.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnUsun);
            this.flowLayoutPanel1.Controls.Add(this.btnZmien);
            this.flowLayoutPanel1.Controls.Add(this.btnKopia);
            this.flowLayoutPanel1.Controls.Add(this.btnDopisz);
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(806, 29);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // btnUsun
            // 
            this.btnUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsun.Location = new System.Drawing.Point(715, 3);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(88, 23);
            this.btnUsun.TabIndex = 5;
            this.btnUsun.Text = "&Usuń";
            this.btnUsun.UseVisualStyleBackColor = true;
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
            // 
            // btnZmien
            // 
            this.btnZmien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZmien.Location = new System.Drawing.Point(621, 3);
            this.btnZmien.Name = "btnZmien";
            this.btnZmien.Size = new System.Drawing.Size(88, 23);
            this.btnZmien.TabIndex = 4;
            this.btnZmien.Text = "&Zmień";
            this.btnZmien.UseVisualStyleBackColor = true;
            this.btnZmien.Click += new System.EventHandler(this.btnZmien_Click);
            // 
            // btnKopia
            // 
            this.btnKopia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKopia.Location = new System.Drawing.Point(527, 3);
            this.btnKopia.Name = "btnKopia";
            this.btnKopia.Size = new System.Drawing.Size(88, 23);
            this.btnKopia.TabIndex = 2;
            this.btnKopia.Text = "&Kopia";
            this.btnKopia.UseVisualStyleBackColor = true;
            this.btnKopia.Click += new System.EventHandler(this.btnKopia_Click);
            // 
            // btnDopisz
            // 
            this.btnDopisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDopisz.Location = new System.Drawing.Point(433, 3);
            this.btnDopisz.Name = "btnDopisz";
            this.btnDopisz.Size = new System.Drawing.Size(88, 23);
            this.btnDopisz.TabIndex = 3;
            this.btnDopisz.Text = "&Dopisz";
            this.btnDopisz.UseVisualStyleBackColor = true;
            this.btnDopisz.Click += new System.EventHandler(this.btnDopisz_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(339, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRozwin,
            this.btnZwin,
            this.btnOdswiez});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(81, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnRozwin
            // 
            this.btnRozwin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRozwin.Image = ((System.Drawing.Image)(resources.GetObject("btnRozwin.Image")));
            this.btnRozwin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRozwin.Name = "btnRozwin";
            this.btnRozwin.Size = new System.Drawing.Size(23, 22);
            this.btnRozwin.Text = "toolStripButton1";
            this.btnRozwin.ToolTipText = "Rozwiń wszystko";
            this.btnRozwin.Click += new System.EventHandler(this.btnRozwin_Click);
            // 
            // btnZwin
            // 
            this.btnZwin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZwin.Image = ((System.Drawing.Image)(resources.GetObject("btnZwin.Image")));
            this.btnZwin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZwin.Name = "btnZwin";
            this.btnZwin.Size = new System.Drawing.Size(23, 22);
            this.btnZwin.Text = "toolStripButton2";
            this.btnZwin.ToolTipText = "Zwiń wszystko";
            this.btnZwin.Click += new System.EventHandler(this.btnZwin_Click);
            // 
            // btnOdswiez
            // 
            this.btnOdswiez.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOdswiez.Image = ((System.Drawing.Image)(resources.GetObject("btnOdswiez.Image")));
            this.btnOdswiez.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOdswiez.Name = "btnOdswiez";
            this.btnOdswiez.Size = new System.Drawing.Size(23, 22);
            this.btnOdswiez.Text = "toolStripButton3";
            this.btnOdswiez.ToolTipText = "Odśwież";
            this.btnOdswiez.Click += new System.EventHandler(this.btnOdswiez_Click);
            // 
            // FrmWybDok
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(818, 511);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmWybDok";
            this.Text = "Definicje: Wybór dokumentów; Zarządzanie raportami w okresie obrachunkowym {0} - {1}";
            this.Load += new System.EventHandler(this.FrmZarzadzRaportWybDok_Load);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.tblPrzyciski.ResumeLayout(false);
            this.tblPrzyciski.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnRozwin;
        private System.Windows.Forms.ToolStripButton btnZwin;
        private System.Windows.Forms.ToolStripButton btnOdswiez;
        private System.Windows.Forms.TableLayoutPanel tblPrzyciski;
        private System.Windows.Forms.Button btnUsun;
        private System.Windows.Forms.Button btnZmien;
        private System.Windows.Forms.Button btnDopisz;
        private System.Windows.Forms.Button btnKopia;
        private System.Windows.Forms.Button btnOK;
        private DSWybDok ds;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lblOperDataCzas;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel lblOperZalDataCzasZal;
        private System.Windows.Forms.BindingSource bds;
        private Infra.Formy.C1FlexDataTree flexTree;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
