namespace Infra.NFK.Integracje.RSAqua
{
    partial class FrmNaliczenieRozliczenDoFKRSAquaZaplaty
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
            this.lblOd = new System.Windows.Forms.Label();
            this.dtpOd = new System.Windows.Forms.DateTimePicker();
            this.lblDo = new System.Windows.Forms.Label();
            this.dtpDo = new System.Windows.Forms.DateTimePicker();
            this.btnNalicz = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblOd
            // 
            this.lblOd.AutoSize = true;
            this.lblOd.Location = new System.Drawing.Point(12, 18);
            this.lblOd.Name = "lblOd";
            this.lblOd.Text = "Rozliczenia od miesiąca";
            // 
            // dtpOd
            // 
            this.dtpOd.CustomFormat = "yyyy-MM";
            this.dtpOd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOd.Location = new System.Drawing.Point(160, 14);
            this.dtpOd.Name = "dtpOd";
            this.dtpOd.Size = new System.Drawing.Size(90, 20);
            this.dtpOd.TabIndex = 0;
            // 
            // lblDo
            // 
            this.lblDo.AutoSize = true;
            this.lblDo.Location = new System.Drawing.Point(12, 48);
            this.lblDo.Name = "lblDo";
            this.lblDo.Text = "do miesiąca";
            // 
            // dtpDo
            // 
            this.dtpDo.CustomFormat = "yyyy-MM";
            this.dtpDo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDo.Location = new System.Drawing.Point(160, 44);
            this.dtpDo.Name = "dtpDo";
            this.dtpDo.Size = new System.Drawing.Size(90, 20);
            this.dtpDo.TabIndex = 1;
            // 
            // btnNalicz
            // 
            this.btnNalicz.Location = new System.Drawing.Point(140, 80);
            this.btnNalicz.Name = "btnNalicz";
            this.btnNalicz.Size = new System.Drawing.Size(75, 23);
            this.btnNalicz.TabIndex = 2;
            this.btnNalicz.Text = "Nalicz";
            this.btnNalicz.UseVisualStyleBackColor = true;
            this.btnNalicz.Click += new System.EventHandler(this.btnNalicz_Click);
            // 
            // FrmNaliczenieRozliczenDoFKRSAquaZaplaty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 120);
            this.Controls.Add(this.btnNalicz);
            this.Controls.Add(this.dtpDo);
            this.Controls.Add(this.lblDo);
            this.Controls.Add(this.dtpOd);
            this.Controls.Add(this.lblOd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmNaliczenieRozliczenDoFKRSAquaZaplaty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nalicz ponownie dane w FKRSAquaZaplaty";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblOd;
        private System.Windows.Forms.DateTimePicker dtpOd;
        private System.Windows.Forms.Label lblDo;
        private System.Windows.Forms.DateTimePicker dtpDo;
        private System.Windows.Forms.Button btnNalicz;
    }
}
