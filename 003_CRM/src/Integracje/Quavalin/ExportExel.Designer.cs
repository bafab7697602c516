namespace CRM.Integracje.Quavalin
{
    partial class ExportExel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportExel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSlowniki = new System.Windows.Forms.Button();
            this.btnProduktyPar = new System.Windows.Forms.Button();
            this.btnProdukty = new System.Windows.Forms.Button();
            this.btnGrupy = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.exelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grid = new Infra.Formy.InfraFlexGrid();
            this.btnWykazSlowmikow = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnWykazSlowmikow);
            this.panel1.Controls.Add(this.btnSlowniki);
            this.panel1.Controls.Add(this.btnProduktyPar);
            this.panel1.Controls.Add(this.btnProdukty);
            this.panel1.Controls.Add(this.btnGrupy);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 388);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 62);
            this.panel1.TabIndex = 0;
            // 
            // btnSlowniki
            // 
            this.btnSlowniki.Location = new System.Drawing.Point(474, 23);
            this.btnSlowniki.Name = "btnSlowniki";
            this.btnSlowniki.Size = new System.Drawing.Size(146, 23);
            this.btnSlowniki.TabIndex = 3;
            this.btnSlowniki.Text = "Słowniki pomocnicze";
            this.btnSlowniki.UseVisualStyleBackColor = true;
            this.btnSlowniki.Click += new System.EventHandler(this.btnSlowniki_Click);
            // 
            // btnProduktyPar
            // 
            this.btnProduktyPar.Location = new System.Drawing.Point(322, 23);
            this.btnProduktyPar.Name = "btnProduktyPar";
            this.btnProduktyPar.Size = new System.Drawing.Size(146, 23);
            this.btnProduktyPar.TabIndex = 2;
            this.btnProduktyPar.Text = "Parametry produktów";
            this.btnProduktyPar.UseVisualStyleBackColor = true;
            this.btnProduktyPar.Click += new System.EventHandler(this.btnProduktyPar_Click);
            // 
            // btnProdukty
            // 
            this.btnProdukty.Location = new System.Drawing.Point(232, 23);
            this.btnProdukty.Name = "btnProdukty";
            this.btnProdukty.Size = new System.Drawing.Size(84, 23);
            this.btnProdukty.TabIndex = 1;
            this.btnProdukty.Text = "Produkty";
            this.btnProdukty.UseVisualStyleBackColor = true;
            this.btnProdukty.Click += new System.EventHandler(this.btnProdukty_Click);
            // 
            // btnGrupy
            // 
            this.btnGrupy.Location = new System.Drawing.Point(80, 23);
            this.btnGrupy.Name = "btnGrupy";
            this.btnGrupy.Size = new System.Drawing.Size(146, 23);
            this.btnGrupy.TabIndex = 0;
            this.btnGrupy.Text = "Grupy produktów";
            this.btnGrupy.UseVisualStyleBackColor = true;
            this.btnGrupy.Click += new System.EventHandler(this.btnGrupy_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exelToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // exelToolStripMenuItem
            // 
            this.exelToolStripMenuItem.Name = "exelToolStripMenuItem";
            this.exelToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.exelToolStripMenuItem.Text = "Exel";
            this.exelToolStripMenuItem.Click += new System.EventHandler(this.exelToolStripMenuItem_Click);
            // 
            // grid
            // 
            this.grid.AutoGenerateColumns = true;
            this.grid.AutoSearchDelay = 5D;
            this.grid.ColumnInfo = "10,1,0,0,0,85,Columns:0{Width:20;AllowEditing:False;}\t";
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.FiltrIgnorujKolumne = null;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.grid.Location = new System.Drawing.Point(0, 24);
            this.grid.Name = "grid";
            this.grid.OriginalFilter = "";
            this.grid.Rows.DefaultSize = 17;
            this.grid.Rows.Fixed = 2;
            this.grid.Size = new System.Drawing.Size(800, 364);
            this.grid.StyleInfo = resources.GetString("grid.StyleInfo");
            this.grid.TabIndex = 2;
            // 
            // btnWykazSlowmikow
            // 
            this.btnWykazSlowmikow.Location = new System.Drawing.Point(626, 23);
            this.btnWykazSlowmikow.Name = "btnWykazSlowmikow";
            this.btnWykazSlowmikow.Size = new System.Drawing.Size(160, 23);
            this.btnWykazSlowmikow.TabIndex = 4;
            this.btnWykazSlowmikow.Text = "Słowniki pomocnicze - nazwy";
            this.btnWykazSlowmikow.UseVisualStyleBackColor = true;
            this.btnWykazSlowmikow.Click += new System.EventHandler(this.btnWykazSlowmikow_Click);
            // 
            // ExportExel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ExportExel";
            this.Text = "ExportExel";
            this.panel1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnGrupy;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem exelToolStripMenuItem;
        private Infra.Formy.InfraFlexGrid grid;
        private System.Windows.Forms.Button btnProdukty;
        private System.Windows.Forms.Button btnProduktyPar;
        private System.Windows.Forms.Button btnSlowniki;
        private System.Windows.Forms.Button btnWykazSlowmikow;
    }
}
