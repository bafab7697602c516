namespace Infra.NFK.Integracje.RSAqua
{
    partial class FrmPrzekazanieNowychRozliczen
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
            this.lblNieprzekazane = new System.Windows.Forms.Label();
            this.btnPrzekaz = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblNieprzekazane
            // 
            this.lblNieprzekazane.AutoSize = true;
            this.lblNieprzekazane.Location = new System.Drawing.Point(42, 27);
            this.lblNieprzekazane.Name = "lblNieprzekazane";
            this.lblNieprzekazane.TabIndex = 0;
            // 
            // btnPrzekaz
            // 
            this.btnPrzekaz.Location = new System.Drawing.Point(140, 70);
            this.btnPrzekaz.Name = "btnPrzekaz";
            this.btnPrzekaz.Size = new System.Drawing.Size(75, 23);
            this.btnPrzekaz.TabIndex = 1;
            this.btnPrzekaz.Text = "Przekaż";
            this.btnPrzekaz.UseVisualStyleBackColor = true;
            this.btnPrzekaz.Click += new System.EventHandler(this.btnPrzekaz_Click);
            // 
            // FrmPrzekazanieNowychRozliczen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 120);
            this.Controls.Add(this.btnPrzekaz);
            this.Controls.Add(this.lblNieprzekazane);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmPrzekazanieNowychRozliczen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Przekazanie wszystkich nieprzekazanych zapłat do RSAqua";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblNieprzekazane;
        private System.Windows.Forms.Button btnPrzekaz;
    }
}
