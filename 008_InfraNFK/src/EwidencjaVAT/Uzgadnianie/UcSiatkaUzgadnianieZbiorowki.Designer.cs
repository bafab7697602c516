namespace Infra.NFK.EwidencjaVAT.Uzgadnianie
{
    partial class UcSiatkaUzgadnianieZbiorowki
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcSiatkaUzgadnianieZbiorowki));
            this.dgDane = new Infra.Formy.InfraFlexGrid();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSUzgadnianie();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkPokazDowody = new System.Windows.Forms.CheckBox();
            this.rbPokazNiezgodnosci = new System.Windows.Forms.RadioButton();
            this.rbPokazWszystko = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgDane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgDane
            // 
            this.dgDane.AutoSearchDelay = 5D;
            this.dgDane.ColumnInfo = resources.GetString("dgDane.ColumnInfo");
            this.dgDane.DataSource = this.bds;
            this.dgDane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDane.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgDane.ExtendLastCol = false;
            this.dgDane.FiltrIgnorujKolumne = null;
            this.dgDane.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgDane.Location = new System.Drawing.Point(0, 39);
            this.dgDane.Name = "dgDane";
            this.dgDane.OriginalFilter = "";
            this.dgDane.Rows.Count = 2;
            this.dgDane.Rows.DefaultSize = 17;
            this.dgDane.Rows.Fixed = 2;
            this.dgDane.Size = new System.Drawing.Size(937, 551);
            this.dgDane.StyleInfo = resources.GetString("dgDane.StyleInfo");
            this.dgDane.TabIndex = 1;
            this.dgDane.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgDane_OwnerDrawCell);
            // 
            // bds
            // 
            this.bds.DataMember = "SumyNaRejestry";
            this.bds.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSUzgadnianie";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkPokazDowody);
            this.panel1.Controls.Add(this.rbPokazNiezgodnosci);
            this.panel1.Controls.Add(this.rbPokazWszystko);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(937, 39);
            this.panel1.TabIndex = 0;
            // 
            // chkPokazDowody
            // 
            this.chkPokazDowody.AutoSize = true;
            this.chkPokazDowody.Checked = true;
            this.chkPokazDowody.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPokazDowody.Location = new System.Drawing.Point(389, 12);
            this.chkPokazDowody.Name = "chkPokazDowody";
            this.chkPokazDowody.Size = new System.Drawing.Size(192, 17);
            this.chkPokazDowody.TabIndex = 2;
            this.chkPokazDowody.Text = "Pokaż dowody wykazujące różnice";
            this.chkPokazDowody.UseVisualStyleBackColor = true;
            this.chkPokazDowody.CheckedChanged += new System.EventHandler(this.chkPokazDowody_CheckedChanged);
            // 
            // rbPokazNiezgodnosci
            // 
            this.rbPokazNiezgodnosci.AutoSize = true;
            this.rbPokazNiezgodnosci.Checked = true;
            this.rbPokazNiezgodnosci.Location = new System.Drawing.Point(10, 11);
            this.rbPokazNiezgodnosci.Name = "rbPokazNiezgodnosci";
            this.rbPokazNiezgodnosci.Size = new System.Drawing.Size(168, 17);
            this.rbPokazNiezgodnosci.TabIndex = 0;
            this.rbPokazNiezgodnosci.TabStop = true;
            this.rbPokazNiezgodnosci.Text = "Pokaż tylko niezgodne rejestry";
            this.rbPokazNiezgodnosci.UseVisualStyleBackColor = true;
            this.rbPokazNiezgodnosci.CheckedChanged += new System.EventHandler(this.rbPokaz_CheckedChanged);
            // 
            // rbPokazWszystko
            // 
            this.rbPokazWszystko.AutoSize = true;
            this.rbPokazWszystko.Location = new System.Drawing.Point(190, 11);
            this.rbPokazWszystko.Name = "rbPokazWszystko";
            this.rbPokazWszystko.Size = new System.Drawing.Size(139, 17);
            this.rbPokazWszystko.TabIndex = 1;
            this.rbPokazWszystko.Text = "Pokaż wszystkie rejestry";
            this.rbPokazWszystko.UseVisualStyleBackColor = true;
            this.rbPokazWszystko.CheckedChanged += new System.EventHandler(this.rbPokaz_CheckedChanged);
            // 
            // UcSiatkaUzgadnianieZbiorowki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgDane);
            this.Controls.Add(this.panel1);
            this.Name = "UcSiatkaUzgadnianieZbiorowki";
            this.Size = new System.Drawing.Size(937, 590);
            ((System.ComponentModel.ISupportInitialize)(this.dgDane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private Infra.Formy.InfraFlexGrid dgDane;
        private DSUzgadnianie ds;
        private System.Windows.Forms.BindingSource bds;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbPokazNiezgodnosci;
        private System.Windows.Forms.RadioButton rbPokazWszystko;
        private System.Windows.Forms.CheckBox chkPokazDowody;
    }
}
