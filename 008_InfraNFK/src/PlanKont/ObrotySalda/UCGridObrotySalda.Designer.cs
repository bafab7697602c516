namespace Infra.NFK.PlanKont.ObrotySalda
{
    partial class UCGridObrotySalda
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGridObrotySalda));
            this.dg = new Infra.Formy.InfraFlexGrid();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.bdsWzorzecPrezentacji = new System.Windows.Forms.BindingSource(this.components);
            this.bdsOkresyMc = new System.Windows.Forms.BindingSource(this.components);
            this.dsWartosciDomyslne = new Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslne();
            this.dsObrotySalda = new DSObrotySalda();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecPrezentacji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartosciDomyslne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsObrotySalda)).BeginInit();
            this.SuspendLayout();
            // 
            // dg
            // 
            this.dg.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.dg.AllowEditing = true;
            this.dg.AutoResize = true;
            this.dg.AutoSearchDelay = 5D;
            this.dg.ColumnInfo = resources.GetString("dg.ColumnInfo");
            this.dg.DataSource = this.bds;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dg.ExtendLastCol = false;
            this.dg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dg.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dg.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dg.Location = new System.Drawing.Point(0, 0);
            this.dg.Name = "dg";
            this.dg.OriginalFilter = "";
            this.dg.Rows.Count = 4;
            this.dg.Rows.DefaultSize = 17;
            this.dg.Rows.Fixed = 4;
            this.dg.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.dg.ShowThemedHeaders = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Rows;
            this.dg.Size = new System.Drawing.Size(593, 211);
            this.dg.StyleInfo = resources.GetString("dg.StyleInfo");
            this.dg.TabIndex = 3;
            this.dg.GetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.dg_GetUnboundValue);
            this.dg.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dg_OwnerDrawCell);
            this.dg.Click += new System.EventHandler(this.dg_Click);
            // 
            // bds
            // 
            this.bds.DataSource = typeof(KontaDoZestObrotySalda);
            this.bds.Filter = "";
            // 
            // bdsWzorzecPrezentacji
            // 
            this.bdsWzorzecPrezentacji.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // bdsOkresyMc
            // 
            this.bdsOkresyMc.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyMc.DataSource = this.dsWartosciDomyslne;
            // 
            // dsWartosciDomyslne
            // 
            this.dsWartosciDomyslne.DataSetName = "DSWartosciDomyslne";
            this.dsWartosciDomyslne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dsObrotySalda
            // 
            this.dsObrotySalda.DataSetName = "DSObrotySalda";
            this.dsObrotySalda.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(77, 5);
            this.label16.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 13);
            this.label16.TabIndex = 1;
            this.label16.Text = "label16";
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(197, 5);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 13);
            this.label18.TabIndex = 3;
            this.label18.Text = "label18";
            // 
            // UCGridObrotySalda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dg);
            this.Name = "UCGridObrotySalda";
            this.Size = new System.Drawing.Size(593, 211);
            this.Load += new System.EventHandler(this.UCGridObrotySalda_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecPrezentacji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartosciDomyslne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsObrotySalda)).EndInit();
            this.ResumeLayout(false);

        }

        private Infra.Formy.InfraFlexGrid dg;
        private System.Windows.Forms.BindingSource bds;
        private DSObrotySalda dsObrotySalda;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.BindingSource bdsWzorzecPrezentacji;
        private Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslne dsWartosciDomyslne;
        private System.Windows.Forms.BindingSource bdsOkresyMc;
    }
}
