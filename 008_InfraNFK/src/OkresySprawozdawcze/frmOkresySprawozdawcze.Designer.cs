namespace Infra.NFK.OkresySprawozdawcze
{
    partial class FrmOkresySprawozdawcze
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOkresySprawozdawcze));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblOkresRok = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMies = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblNazwaMies = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblOperOtwDataCzasOtw = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblOperZamknDataCzasZamkn = new System.Windows.Forms.ToolStripStatusLabel();
            this.dgMain = new Infra.Formy.C1FlexDataTree();
            this.bdsMain = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.OkresySprawozdawcze.DSOkresySprawozdawcze();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnRaporty = new Infra.Formy.DropDownButton();
            this.btnSpecjalne = new Infra.Formy.DropDownButton();
            this.btnZamkniecie = new Infra.Formy.DropDownButton();
            this.btnOtwarcie = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgMain);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.infraFormExtender1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(754, 464);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(754, 511);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lblOkresRok,
            this.toolStripStatusLabel2,
            this.lblMies,
            this.lblNazwaMies,
            this.toolStripStatusLabel3,
            this.lblOperOtwDataCzasOtw,
            this.toolStripStatusLabel4,
            this.lblOperZamknDataCzasZamkn});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(754, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(40, 17);
            this.toolStripStatusLabel1.Text = "Okres:";
            // 
            // lblOkresRok
            // 
            this.lblOkresRok.Name = "lblOkresRok";
            this.lblOkresRok.Size = new System.Drawing.Size(31, 17);
            this.lblOkresRok.Text = "2006";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(12, 17);
            this.toolStripStatusLabel2.Text = "/";
            // 
            // lblMies
            // 
            this.lblMies.Name = "lblMies";
            this.lblMies.Size = new System.Drawing.Size(13, 17);
            this.lblMies.Text = "1";
            // 
            // lblNazwaMies
            // 
            this.lblNazwaMies.Name = "lblNazwaMies";
            this.lblNazwaMies.Size = new System.Drawing.Size(55, 17);
            this.lblNazwaMies.Text = "(Styczeń)";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(95, 17);
            this.toolStripStatusLabel3.Text = "Otwarcie okresu:";
            // 
            // lblOperOtwDataCzasOtw
            // 
            this.lblOperOtwDataCzasOtw.Name = "lblOperOtwDataCzasOtw";
            this.lblOperOtwDataCzasOtw.Size = new System.Drawing.Size(97, 17);
            this.lblOperOtwDataCzasOtw.Text = "(Oper+DataCzas)";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(109, 17);
            this.toolStripStatusLabel4.Text = "Zamknięcie okresu:";
            // 
            // lblOperZamknDataCzasZamkn
            // 
            this.lblOperZamknDataCzasZamkn.Name = "lblOperZamknDataCzasZamkn";
            this.lblOperZamknDataCzasZamkn.Size = new System.Drawing.Size(97, 17);
            this.lblOperZamknDataCzasZamkn.Text = "(Oper+DataCzas)";
            // 
            // dgMain
            // 
            this.dgMain.AllowEditing = false;
            this.dgMain.CellNoteManager = null;
            this.dgMain.ColumnInfo = resources.GetString("dgMain.ColumnInfo");
            this.dgMain.DataSource = this.bdsMain;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgMain.Location = new System.Drawing.Point(0, 0);
            this.dgMain.Name = "dgMain";
            this.dgMain.Rows.Count = 1;
            this.dgMain.Rows.DefaultSize = 17;
            this.dgMain.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.dgMain.Size = new System.Drawing.Size(754, 431);
            this.dgMain.StyleInfo = resources.GetString("dgMain.StyleInfo");
            this.dgMain.TabIndex = 0;
            this.dgMain.SetupColumns += new System.EventHandler(this.dgMain_SetupColumns);
            this.dgMain.RowColChange += new System.EventHandler(this.dgMain_RowColChange);
            // 
            // bdsMain
            // 
            this.bdsMain.DataMember = "FKOkresySprawozdawcze";
            this.bdsMain.DataSource = this.ds;
            this.bdsMain.CurrentChanged += new System.EventHandler(this.bdsMain_CurrentChanged);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSOkresySprawozdawcze";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(279, 238);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 1;
            this.infraFormExtender1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnRaporty);
            this.panel1.Controls.Add(this.btnSpecjalne);
            this.panel1.Controls.Add(this.btnZamkniecie);
            this.panel1.Controls.Add(this.btnOtwarcie);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 431);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(754, 33);
            this.panel1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(277, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnRaporty
            // 
            this.btnRaporty.ButtonText = "&Raporty";
            this.btnRaporty.Commands = new string[0];
            this.btnRaporty.Location = new System.Drawing.Point(676, 6);
            this.btnRaporty.Name = "btnRaporty";
            this.btnRaporty.Size = new System.Drawing.Size(75, 24);
            this.btnRaporty.TabIndex = 4;
            // 
            // btnSpecjalne
            // 
            this.btnSpecjalne.ButtonText = "&Specjalne";
            this.btnSpecjalne.Commands = new string[] {
        "Ponowne otwarcie miesiąca",
        "Nadanie statusu nieaktywny",
        "Blokada czasowa dla wprowadzania dokumentów"};
            this.btnSpecjalne.Location = new System.Drawing.Point(595, 6);
            this.btnSpecjalne.Name = "btnSpecjalne";
            this.btnSpecjalne.Size = new System.Drawing.Size(75, 24);
            this.btnSpecjalne.TabIndex = 3;
            this.btnSpecjalne.ZawszeRozwijajMenu = true;
            this.btnSpecjalne.Click += new System.EventHandler(this.btnSpecjalne_Click);
            this.btnSpecjalne.CommandClick += new Infra.Formy.DropDownButton.DropDownClick(this.btnSpecjalne_CommandClick);
            // 
            // btnZamkniecie
            // 
            this.btnZamkniecie.AkcjaDomyslna = 1;
            this.btnZamkniecie.ButtonText = "&Zamknięcie okresu";
            this.btnZamkniecie.Commands = new string[] {
        "Zamknięcie wstępne",
        "Zamknięcie końcowe"};
            this.btnZamkniecie.Location = new System.Drawing.Point(464, 6);
            this.btnZamkniecie.Name = "btnZamkniecie";
            this.btnZamkniecie.Size = new System.Drawing.Size(125, 24);
            this.btnZamkniecie.TabIndex = 2;
            this.btnZamkniecie.ZawszeRozwijajMenu = true;
            this.btnZamkniecie.CommandClick += new Infra.Formy.DropDownButton.DropDownClick(this.btnZamkniecie_CommandClick);
            // 
            // btnOtwarcie
            // 
            this.btnOtwarcie.Location = new System.Drawing.Point(358, 6);
            this.btnOtwarcie.Name = "btnOtwarcie";
            this.btnOtwarcie.Size = new System.Drawing.Size(100, 23);
            this.btnOtwarcie.TabIndex = 1;
            this.btnOtwarcie.Text = "&Otwarcie okresu";
            this.btnOtwarcie.UseVisualStyleBackColor = true;
            this.btnOtwarcie.Click += new System.EventHandler(this.btnOtwarcie_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(81, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.ToolTipText = "Rozwiń wszystko";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "toolStripButton2";
            this.toolStripButton2.ToolTipText = "Zwiń wszystko";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "toolStripButton3";
            this.toolStripButton3.ToolTipText = "Odśwież";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // bds
            // 
            this.bds.DataMember = "FKOkresySprawozdawcze_LOG_Full";
            this.bds.DataSource = this.ds;
            // 
            // FrmOkresySprawozdawcze
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 511);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmOkresySprawozdawcze";
            this.Text = "FK - Okresy sprawozdawcze";
            this.Shown += new System.EventHandler(this.FrmOkresySprawozdawcze_Shown);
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
            ((System.ComponentModel.ISupportInitialize)(this.bdsMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private Infra.Formy.C1FlexDataTree dgMain;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Panel panel1;
        private Infra.Formy.DropDownButton btnRaporty;
        private Infra.Formy.DropDownButton btnSpecjalne;
        private Infra.Formy.DropDownButton btnZamkniecie;
        private System.Windows.Forms.Button btnOtwarcie;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private DSOkresySprawozdawcze ds;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.BindingSource bds;
        private System.Windows.Forms.BindingSource bdsMain;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lblOkresRok;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel lblMies;
        private System.Windows.Forms.ToolStripStatusLabel lblNazwaMies;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel lblOperOtwDataCzasOtw;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel lblOperZamknDataCzasZamkn;
        private System.Windows.Forms.Button btnOK;
    }
}
