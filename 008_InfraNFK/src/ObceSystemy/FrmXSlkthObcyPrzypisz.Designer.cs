namespace Infra.NFK.ObceSystemy
{
    partial class FrmXSlkthObcyPrzypisz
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
            this.grid = new System.Windows.Forms.DataGridView();
            this.panelPrzyciski = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.grid.Name = "grid";
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.AllowUserToAddRows = false;
            this.panelPrzyciski.Name = "panelPrzyciski";
            this.panelPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPrzyciski.Text = "";
            this.btnOK.Name = "btnOK";
            this.btnOK.Location = new System.Drawing.Point(520, 6);
            this.btnOK.Size = new System.Drawing.Size(90, 24);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Location = new System.Drawing.Point(616, 6);
            this.btnAnuluj.Size = new System.Drawing.Size(90, 24);
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panelPrzyciski);
            this.panelPrzyciski.Controls.Add(this.btnOK);
            this.panelPrzyciski.Controls.Add(this.btnAnuluj);
            this.Name = "FrmXSlkthObcyPrzypisz";
            this.ClientSize = new System.Drawing.Size(720, 420);
            this.Text = "Przypisanie kontrahentów obcego systemu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.Panel panelPrzyciski;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
    }
}
