namespace Infra.NFK.WprowadzanieDokumentow.WyborDokumentow
{
    partial class FrmWyborDokumentow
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
            this.ucWyborDokumentow = new Infra.NFK.WprowadzanieDokumentow.WyborDokumentow.UcWyborDokumentow();
            this.pnlPrzyciski = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlPrzyciski.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucWyborDokumentow
            // 
            this.ucWyborDokumentow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucWyborDokumentow.Name = "ucWyborDokumentow";
            this.ucWyborDokumentow.TabIndex = 0;
            // 
            // pnlPrzyciski
            // 
            this.pnlPrzyciski.Controls.Add(this.btnAnuluj);
            this.pnlPrzyciski.Controls.Add(this.btnOK);
            this.pnlPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPrzyciski.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlPrzyciski.Height = 36;
            this.pnlPrzyciski.Name = "pnlPrzyciski";
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Text = "Anuluj";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            // 
            // FrmWyborDokumentow
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(800, 420);
            this.Controls.Add(this.ucWyborDokumentow);
            this.Controls.Add(this.pnlPrzyciski);
            this.MinimizeBox = false;
            this.Name = "FrmWyborDokumentow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wybór dokumentów";
            this.Load += new System.EventHandler(this.FrmWyborDokumentow_Load);
            this.pnlPrzyciski.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Infra.NFK.WprowadzanieDokumentow.WyborDokumentow.UcWyborDokumentow ucWyborDokumentow;
        private System.Windows.Forms.FlowLayoutPanel pnlPrzyciski;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
    }
}
