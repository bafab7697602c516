namespace Infra.NFK.ObceSystemy
{
    partial class FrmParametryImportTXT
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
            this.lblFolder = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Location = new System.Drawing.Point(10, 14);
            this.lblFolder.Size = new System.Drawing.Size(120, 20);
            this.lblFolder.Text = "Folder z plikami";
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Location = new System.Drawing.Point(140, 10);
            this.txtFolder.Size = new System.Drawing.Size(380, 20);
            this.txtFolder.Text = "";
            this.btnOK.Name = "btnOK";
            this.btnOK.Location = new System.Drawing.Point(330, 44);
            this.btnOK.Size = new System.Drawing.Size(90, 24);
            this.btnOK.Text = "Importuj";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Location = new System.Drawing.Point(430, 44);
            this.btnAnuluj.Size = new System.Drawing.Size(90, 24);
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.Name = "FrmParametryImportTXT";
            this.ClientSize = new System.Drawing.Size(540, 80);
            this.Text = "Import plików tekstowych z obcych systemów";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
    }
}
