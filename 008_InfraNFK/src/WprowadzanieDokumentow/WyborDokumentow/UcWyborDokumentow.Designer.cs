namespace Infra.NFK.WprowadzanieDokumentow.WyborDokumentow
{
    partial class UcWyborDokumentow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dgDokumenty = new System.Windows.Forms.DataGridView();
            this.lblKwotaPozostala = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgDokumenty)).BeginInit();
            this.SuspendLayout();
            // 
            // dgDokumenty
            // 
            this.dgDokumenty.AllowUserToAddRows = false;
            this.dgDokumenty.AllowUserToDeleteRows = false;
            this.dgDokumenty.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgDokumenty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDokumenty.Name = "dgDokumenty";
            this.dgDokumenty.RowHeadersVisible = false;
            this.dgDokumenty.TabIndex = 0;
            this.dgDokumenty.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDokumenty_CellValueChanged);
            this.dgDokumenty.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgDokumenty_CurrentCellDirtyStateChanged);
            // 
            // lblKwotaPozostala
            // 
            this.lblKwotaPozostala.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblKwotaPozostala.Height = 22;
            this.lblKwotaPozostala.Name = "lblKwotaPozostala";
            this.lblKwotaPozostala.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblKwotaPozostala.Visible = false;
            // 
            // UcWyborDokumentow
            // 
            this.Controls.Add(this.dgDokumenty);
            this.Controls.Add(this.lblKwotaPozostala);
            this.Name = "UcWyborDokumentow";
            this.Size = new System.Drawing.Size(760, 360);
            ((System.ComponentModel.ISupportInitialize)(this.dgDokumenty)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgDokumenty;
        private System.Windows.Forms.Label lblKwotaPozostala;
    }
}
