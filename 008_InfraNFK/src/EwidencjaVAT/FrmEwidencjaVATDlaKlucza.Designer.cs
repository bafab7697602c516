namespace Infra.NFK.EwidencjaVAT {
    partial class FrmEwidencjaVATDlaKlucza {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.ucEwidencjaVAT = new Infra.NFK.EwidencjaVAT.UCEwidencjaVAT();
            this.pnlParametryPodstawowe = new System.Windows.Forms.TableLayoutPanel();
            this.bdsWzorzec = new System.Windows.Forms.BindingSource(this.components);
            this.dsWzorce = new Infra.NFK.ZarzadzanieRaportami.DSWzorceWydrukowEwVAT();
            this.pnlPrzyciski = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlDodatkoweUporzadkowanie = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkUporzadkowanie = new System.Windows.Forms.LinkLabel();
            this.lblUporzadkowanie = new System.Windows.Forms.Label();
            this.lnkDodatkoweSumy = new System.Windows.Forms.LinkLabel();
            this.lblDodatkoweSumy = new System.Windows.Forms.Label();
            this.chkTylkoSumy = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlParametry = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblKluczOpis = new System.Windows.Forms.Label();
            this.lblKlucz = new System.Windows.Forms.Label();
            this.redrawManager = new Infra.Formy.RedrawManager();
            this.dsUporzadkowanie = new Infra.NFK.ZarzadzanieRaportami.DSUporzadkowanieRozr();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.pnlParametryPodstawowe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzorce)).BeginInit();
            this.pnlDodatkoweUporzadkowanie.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsUporzadkowanie)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.ucEwidencjaVAT);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlParametryPodstawowe);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1004, 507);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1004, 532);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // ucEwidencjaVAT
            // 
            this.ucEwidencjaVAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEwidencjaVAT.Location = new System.Drawing.Point(0, 66);
            this.ucEwidencjaVAT.Name = "ucEwidencjaVAT";
            this.ucEwidencjaVAT.PokazPasekPostepu = true;
            this.ucEwidencjaVAT.Size = new System.Drawing.Size(1004, 441);
            this.ucEwidencjaVAT.TabIndex = 2;
            this.ucEwidencjaVAT.AktywnaZakladkaChanged += new System.EventHandler(this.ucEwidencjaVAT_AktywnaZakladkaChanged);
            // 
            // pnlParametryPodstawowe
            // 
            this.pnlParametryPodstawowe.AutoSize = true;
            this.pnlParametryPodstawowe.ColumnCount = 5;
            this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPrzyciski, 4, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlDodatkoweUporzadkowanie, 0, 4);
            this.pnlParametryPodstawowe.Controls.Add(this.label1, 0, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.panel3, 0, 2);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlParametry, 0, 1);
            this.pnlParametryPodstawowe.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.pnlParametryPodstawowe.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlParametryPodstawowe.Location = new System.Drawing.Point(0, 0);
            this.pnlParametryPodstawowe.Name = "pnlParametryPodstawowe";
            this.pnlParametryPodstawowe.RowCount = 5;
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.Size = new System.Drawing.Size(1004, 66);
            this.pnlParametryPodstawowe.TabIndex = 1;
            // 
            // bdsWzorzec
            // 
            this.bdsWzorzec.DataMember = "FKVATWzorce";
            this.bdsWzorzec.DataSource = this.dsWzorce;
            this.bdsWzorzec.Filter = "";
            // 
            // dsWzorce
            // 
            this.dsWzorce.DataSetName = "DSWzorceWydrukowEwVAT";
            this.dsWzorce.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pnlPrzyciski
            // 
            this.pnlPrzyciski.AutoSize = true;
            this.pnlPrzyciski.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrzyciski.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlPrzyciski.Location = new System.Drawing.Point(1004, 0);
            this.pnlPrzyciski.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrzyciski.Name = "pnlPrzyciski";
            this.pnlParametryPodstawowe.SetRowSpan(this.pnlPrzyciski, 5);
            this.pnlPrzyciski.Size = new System.Drawing.Size(1, 66);
            this.pnlPrzyciski.TabIndex = 26;
            // 
            // pnlDodatkoweUporzadkowanie
            // 
            this.pnlDodatkoweUporzadkowanie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDodatkoweUporzadkowanie.AutoSize = true;
            this.pnlParametryPodstawowe.SetColumnSpan(this.pnlDodatkoweUporzadkowanie, 4);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lnkUporzadkowanie);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lblUporzadkowanie);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lnkDodatkoweSumy);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lblDodatkoweSumy);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.chkTylkoSumy);
            this.pnlDodatkoweUporzadkowanie.Location = new System.Drawing.Point(0, 43);
            this.pnlDodatkoweUporzadkowanie.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDodatkoweUporzadkowanie.Name = "pnlDodatkoweUporzadkowanie";
            this.pnlDodatkoweUporzadkowanie.Size = new System.Drawing.Size(1004, 23);
            this.pnlDodatkoweUporzadkowanie.TabIndex = 14;
            // 
            // lnkUporzadkowanie
            // 
            this.lnkUporzadkowanie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkUporzadkowanie.AutoSize = true;
            this.lnkUporzadkowanie.Location = new System.Drawing.Point(3, 5);
            this.lnkUporzadkowanie.Name = "lnkUporzadkowanie";
            this.lnkUporzadkowanie.Size = new System.Drawing.Size(90, 13);
            this.lnkUporzadkowanie.TabIndex = 8;
            this.lnkUporzadkowanie.TabStop = true;
            this.lnkUporzadkowanie.Text = "Uporządkowanie:";
            this.lnkUporzadkowanie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUporzadkowanie_LinkClicked);
            // 
            // lblUporzadkowanie
            // 
            this.lblUporzadkowanie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUporzadkowanie.AutoSize = true;
            this.lblUporzadkowanie.Location = new System.Drawing.Point(99, 5);
            this.lblUporzadkowanie.Name = "lblUporzadkowanie";
            this.lblUporzadkowanie.Size = new System.Drawing.Size(34, 13);
            this.lblUporzadkowanie.TabIndex = 9;
            this.lblUporzadkowanie.Text = "(brak)";
            // 
            // lnkDodatkoweSumy
            // 
            this.lnkDodatkoweSumy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkDodatkoweSumy.AutoSize = true;
            this.lnkDodatkoweSumy.Location = new System.Drawing.Point(139, 5);
            this.lnkDodatkoweSumy.Name = "lnkDodatkoweSumy";
            this.lnkDodatkoweSumy.Size = new System.Drawing.Size(92, 13);
            this.lnkDodatkoweSumy.TabIndex = 5;
            this.lnkDodatkoweSumy.TabStop = true;
            this.lnkDodatkoweSumy.Text = "Dodatkowe sumy:";
            this.lnkDodatkoweSumy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDodatkoweSumy_LinkClicked);
            // 
            // lblDodatkoweSumy
            // 
            this.lblDodatkoweSumy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDodatkoweSumy.AutoSize = true;
            this.lblDodatkoweSumy.Location = new System.Drawing.Point(237, 5);
            this.lblDodatkoweSumy.Name = "lblDodatkoweSumy";
            this.lblDodatkoweSumy.Size = new System.Drawing.Size(34, 13);
            this.lblDodatkoweSumy.TabIndex = 6;
            this.lblDodatkoweSumy.Text = "(brak)";
            // 
            // chkTylkoSumy
            // 
            this.chkTylkoSumy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTylkoSumy.AutoSize = true;
            this.chkTylkoSumy.Enabled = false;
            this.chkTylkoSumy.Location = new System.Drawing.Point(277, 3);
            this.chkTylkoSumy.Name = "chkTylkoSumy";
            this.chkTylkoSumy.Size = new System.Drawing.Size(108, 17);
            this.chkTylkoSumy.TabIndex = 10;
            this.chkTylkoSumy.Text = "Pokaż tylko sumy";
            this.chkTylkoSumy.UseVisualStyleBackColor = true;
            this.chkTylkoSumy.CheckedChanged += new System.EventHandler(this.chkTylkoSumy_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Parametry wyboru danych:";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlParametryPodstawowe.SetColumnSpan(this.panel3, 4);
            this.panel3.Location = new System.Drawing.Point(3, 22);
            this.panel3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(998, 2);
            this.panel3.TabIndex = 31;
            // 
            // pnlParametry
            // 
            this.pnlParametry.AutoSize = true;
            this.pnlParametry.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlParametryPodstawowe.SetColumnSpan(this.pnlParametry, 4);
            this.pnlParametry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParametry.Location = new System.Drawing.Point(3, 16);
            this.pnlParametry.Name = "pnlParametry";
            this.pnlParametry.Size = new System.Drawing.Size(998, 1);
            this.pnlParametry.TabIndex = 32;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlParametryPodstawowe.SetColumnSpan(this.flowLayoutPanel1, 4);
            this.flowLayoutPanel1.Controls.Add(this.lblKluczOpis);
            this.flowLayoutPanel1.Controls.Add(this.lblKlucz);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 27);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1004, 13);
            this.flowLayoutPanel1.TabIndex = 33;
            // 
            // lblKluczOpis
            // 
            this.lblKluczOpis.AutoSize = true;
            this.lblKluczOpis.Location = new System.Drawing.Point(3, 0);
            this.lblKluczOpis.Name = "lblKluczOpis";
            this.lblKluczOpis.Size = new System.Drawing.Size(163, 13);
            this.lblKluczOpis.TabIndex = 29;
            this.lblKluczOpis.Text = "Wiersze składające się na klucz:";
            // 
            // lblKlucz
            // 
            this.lblKlucz.AutoSize = true;
            this.lblKlucz.Location = new System.Drawing.Point(172, 0);
            this.lblKlucz.Name = "lblKlucz";
            this.lblKlucz.Size = new System.Drawing.Size(32, 13);
            this.lblKlucz.TabIndex = 30;
            this.lblKlucz.Text = "klucz";
            // 
            // dsUporzadkowanie
            // 
            this.dsUporzadkowanie.DataSetName = "DSUporzadkowanieRozr";
            this.dsUporzadkowanie.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // FrmEwidencjaVATDlaKlucza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 532);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmEwidencjaVATDlaKlucza";
            this.Text = "Ewidencja VAT dla klucza";
            this.Load += new System.EventHandler(this.FrmEwidencjaVATDlaKlucza_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.pnlParametryPodstawowe.ResumeLayout(false);
            this.pnlParametryPodstawowe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzorce)).EndInit();
            this.pnlDodatkoweUporzadkowanie.ResumeLayout(false);
            this.pnlDodatkoweUporzadkowanie.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsUporzadkowanie)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TableLayoutPanel pnlParametryPodstawowe;
        private System.Windows.Forms.FlowLayoutPanel pnlDodatkoweUporzadkowanie;
        private System.Windows.Forms.LinkLabel lnkUporzadkowanie;
        private System.Windows.Forms.Label lblUporzadkowanie;
        private System.Windows.Forms.LinkLabel lnkDodatkoweSumy;
        private System.Windows.Forms.Label lblDodatkoweSumy;
        private System.Windows.Forms.CheckBox chkTylkoSumy;
        private System.Windows.Forms.FlowLayoutPanel pnlPrzyciski;
        private Infra.Formy.RedrawManager redrawManager;

        private System.Windows.Forms.BindingSource bdsWzorzec;
        
        private Infra.NFK.ZarzadzanieRaportami.DSUporzadkowanieRozr dsUporzadkowanie;
        private Infra.NFK.ZarzadzanieRaportami.DSWzorceWydrukowEwVAT dsWzorce;
        private UCEwidencjaVAT ucEwidencjaVAT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblKluczOpis;
        private System.Windows.Forms.Label lblKlucz;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.FlowLayoutPanel pnlParametry;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
