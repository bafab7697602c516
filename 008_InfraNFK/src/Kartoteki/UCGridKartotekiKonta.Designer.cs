namespace Infra.NFK.Kartoteki
{
    partial class UCGridKartotekiKonta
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGridKartotekiKonta));
            this.dgKonta = new Infra.Formy.InfraFlexGrid();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnPokazDowod = new System.Windows.Forms.Button();
            this.filterCheckBox2 = new Infra.Formy.FilterCheckBox();
            this.dgDekrety = new Infra.Formy.InfraFlexGrid();
            this.lblKonta = new System.Windows.Forms.Label();
            this.lblWybraneKonto = new System.Windows.Forms.Label();
            this.dgSumyKonta = new Infra.Formy.InfraFlexGrid();
            this.filterCheckBox1 = new Infra.Formy.FilterCheckBox();
            this.bdsKonta = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.Kartoteki.DSKartotekiKsiegaGlowna();
            this.bdsDekrety = new System.Windows.Forms.BindingSource(this.components);
            this.bdsSumyKonta = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgKonta)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDekrety)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSumyKonta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKonta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDekrety)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSumyKonta)).BeginInit();
            this.SuspendLayout();
            // 
            // dgKonta
            // 
            this.dgKonta.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgKonta.AutoSearchDelay = 5D;
            this.dgKonta.ColumnInfo = resources.GetString("dgKonta.ColumnInfo");
            this.dgKonta.DataSource = this.bdsKonta;
            this.dgKonta.FiltrIgnorujKolumne = null;
            this.dgKonta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgKonta.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgKonta.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgKonta.Location = new System.Drawing.Point(3, 16);
            this.dgKonta.Name = "dgKonta";
            this.dgKonta.OriginalFilter = "";
            this.dgKonta.Rows.Count = 2;
            this.dgKonta.Rows.DefaultSize = 17;
            this.dgKonta.Rows.Fixed = 2;
            this.tableLayoutPanel1.SetRowSpan(this.dgKonta, 2);
            this.dgKonta.Size = new System.Drawing.Size(194, 425);
            this.dgKonta.StyleInfo = resources.GetString("dgKonta.StyleInfo");
            this.dgKonta.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.dgKonta, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblKonta, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblWybraneKonto, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgSumyKonta, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.dgDekrety, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.filterCheckBox1, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(867, 472);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.btnPokazDowod, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.filterCheckBox2, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(200, 444);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(667, 28);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // btnPokazDowod
            // 
            this.btnPokazDowod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPokazDowod.Image = global::Infra.NFK.Properties.Resources.epPokazDeklaracje;
            this.btnPokazDowod.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPokazDowod.Location = new System.Drawing.Point(509, 3);
            this.btnPokazDowod.Name = "btnPokazDowod";
            this.btnPokazDowod.Size = new System.Drawing.Size(155, 22);
            this.btnPokazDowod.TabIndex = 7;
            this.btnPokazDowod.Text = "Pokaż do&wód";
            this.btnPokazDowod.UseVisualStyleBackColor = true;
            this.btnPokazDowod.Click += new System.EventHandler(this.btnPokazDowod_Click);
            // 
            // filterCheckBox2
            // 
            this.filterCheckBox2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.filterCheckBox2.AutoSize = true;
            this.filterCheckBox2.Grid = this.dgDekrety;
            this.filterCheckBox2.Location = new System.Drawing.Point(3, 5);
            this.filterCheckBox2.Name = "filterCheckBox2";
            this.filterCheckBox2.Size = new System.Drawing.Size(42, 17);
            this.filterCheckBox2.TabIndex = 6;
            this.filterCheckBox2.TabStop = false;
            this.filterCheckBox2.Text = "F&iltr";
            this.filterCheckBox2.UseVisualStyleBackColor = true;
            // 
            // dgDekrety
            // 
            this.dgDekrety.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDekrety.AutoSearchDelay = 5D;
            this.dgDekrety.ColumnInfo = "1,1,0,0,0,85,Columns:0{Width:20;AllowEditing:False;}\t";
            this.dgDekrety.DataSource = this.bdsDekrety;
            this.dgDekrety.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgDekrety.ExtendLastCol = false;
            this.dgDekrety.FiltrIgnorujKolumne = null;
            this.dgDekrety.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgDekrety.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgDekrety.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgDekrety.Location = new System.Drawing.Point(203, 156);
            this.dgDekrety.Name = "dgDekrety";
            this.dgDekrety.OriginalFilter = "";
            this.dgDekrety.Rows.Count = 2;
            this.dgDekrety.Rows.DefaultSize = 17;
            this.dgDekrety.Rows.Fixed = 2;
            this.dgDekrety.Size = new System.Drawing.Size(661, 285);
            this.dgDekrety.StyleInfo = resources.GetString("dgDekrety.StyleInfo");
            this.dgDekrety.TabIndex = 4;
            this.dgDekrety.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgDekrety_OwnerDrawCell);
            // 
            // lblKonta
            // 
            this.lblKonta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblKonta.AutoSize = true;
            this.lblKonta.Location = new System.Drawing.Point(3, 0);
            this.lblKonta.Name = "lblKonta";
            this.lblKonta.Size = new System.Drawing.Size(35, 13);
            this.lblKonta.TabIndex = 1;
            this.lblKonta.Text = "Konta";
            // 
            // lblWybraneKonto
            // 
            this.lblWybraneKonto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWybraneKonto.AutoSize = true;
            this.lblWybraneKonto.Location = new System.Drawing.Point(203, 0);
            this.lblWybraneKonto.Name = "lblWybraneKonto";
            this.lblWybraneKonto.Size = new System.Drawing.Size(83, 13);
            this.lblWybraneKonto.TabIndex = 2;
            this.lblWybraneKonto.Text = "Kartoteka konta";
            // 
            // dgSumyKonta
            // 
            this.dgSumyKonta.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            this.dgSumyKonta.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgSumyKonta.AutoSearchDelay = 5D;
            this.dgSumyKonta.ColumnInfo = resources.GetString("dgSumyKonta.ColumnInfo");
            this.dgSumyKonta.DataSource = this.bdsSumyKonta;
            this.dgSumyKonta.ExtendLastCol = false;
            this.dgSumyKonta.FiltrIgnorujKolumne = null;
            this.dgSumyKonta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgSumyKonta.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgSumyKonta.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgSumyKonta.Location = new System.Drawing.Point(203, 16);
            this.dgSumyKonta.Name = "dgSumyKonta";
            this.dgSumyKonta.OriginalFilter = "";
            this.dgSumyKonta.Rows.Count = 3;
            this.dgSumyKonta.Rows.DefaultSize = 17;
            this.dgSumyKonta.Rows.Fixed = 3;
            this.dgSumyKonta.Size = new System.Drawing.Size(661, 134);
            this.dgSumyKonta.StyleInfo = resources.GetString("dgSumyKonta.StyleInfo");
            this.dgSumyKonta.TabIndex = 3;
            // 
            // filterCheckBox1
            // 
            this.filterCheckBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.filterCheckBox1.AutoSize = true;
            this.filterCheckBox1.Grid = this.dgKonta;
            this.filterCheckBox1.Location = new System.Drawing.Point(3, 449);
            this.filterCheckBox1.Name = "filterCheckBox1";
            this.filterCheckBox1.Size = new System.Drawing.Size(42, 17);
            this.filterCheckBox1.TabIndex = 5;
            this.filterCheckBox1.TabStop = false;
            this.filterCheckBox1.Text = "&Filtr";
            this.filterCheckBox1.UseVisualStyleBackColor = true;
            // 
            // bdsKonta
            // 
            this.bdsKonta.DataMember = "XTPKOpis";
            this.bdsKonta.DataSource = this.ds;
            this.bdsKonta.Filter = "";
            this.bdsKonta.CurrentChanged += new System.EventHandler(this.bdsKonta_CurrentChanged);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSKartotekiKsiegaGlowna";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bdsDekrety
            // 
            this.bdsDekrety.DataMember = "DekretyKonta";
            this.bdsDekrety.DataSource = this.ds;
            this.bdsDekrety.Filter = "";
            this.bdsDekrety.CurrentChanged += new System.EventHandler(this.bdsDekrety_CurrentChanged);
            // 
            // bdsSumyKonta
            // 
            this.bdsSumyKonta.DataMember = "SumyKonta";
            this.bdsSumyKonta.DataSource = this.ds;
            this.bdsSumyKonta.Filter = "";
            this.bdsSumyKonta.Sort = "ExprCzyWalutaPLN Desc, SyWal ASC, ObrotySaldo ASC";
            // 
            // UCGridKartotekiKonta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCGridKartotekiKonta";
            this.Size = new System.Drawing.Size(867, 472);
            this.Load += new System.EventHandler(this.UCGridKartotekiKonta_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgKonta)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDekrety)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSumyKonta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKonta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDekrety)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSumyKonta)).EndInit();
            this.ResumeLayout(false);

        }

        private Infra.Formy.InfraFlexGrid dgKonta;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblKonta;
        private System.Windows.Forms.Label lblWybraneKonto;
        private Infra.Formy.InfraFlexGrid dgSumyKonta;
        private Infra.Formy.InfraFlexGrid dgDekrety;
        private System.Windows.Forms.BindingSource bdsKonta;
        private System.Windows.Forms.BindingSource bdsSumyKonta;
        private DSKartotekiKsiegaGlowna ds;
        private System.Windows.Forms.BindingSource bdsDekrety;
        private Infra.Formy.FilterCheckBox filterCheckBox1;
        private Infra.Formy.FilterCheckBox filterCheckBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnPokazDowod;
    }
}
