namespace Infra.NFK.ObceSystemy
{
    partial class FrmFKDokObceKwoty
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
            this.btnZmien = new System.Windows.Forms.Button();
            this.btnZamknij = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.grid.Name = "grid";
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.AllowUserToAddRows = false;
            this.panelPrzyciski.Name = "panelPrzyciski";
            this.panelPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPrzyciski.Text = "";
            this.btnZmien.Name = "btnZmien";
            this.btnZmien.Location = new System.Drawing.Point(8, 6);
            this.btnZmien.Size = new System.Drawing.Size(90, 24);
            this.btnZmien.Text = "Zmień";
            this.btnZmien.Click += new System.EventHandler(this.btnZmien_Click);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Location = new System.Drawing.Point(616, 6);
            this.btnZamknij.Size = new System.Drawing.Size(90, 24);
            this.btnZamknij.Text = "Zamknij";
            this.btnZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panelPrzyciski);
            this.panelPrzyciski.Controls.Add(this.btnZmien);
            this.panelPrzyciski.Controls.Add(this.btnZamknij);
            this.Name = "FrmFKDokObceKwoty";
            this.ClientSize = new System.Drawing.Size(720, 420);
            this.Text = "Kwoty grupy dokumentów";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.Panel panelPrzyciski;
        private System.Windows.Forms.Button btnZmien;
        private System.Windows.Forms.Button btnZamknij;
    }
}
