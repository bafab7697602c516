namespace Infra.NFK.Kartoteki.Wydruk
{
    partial class RptDodSumy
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptDodSumy));
            this.label1 = new System.Windows.Forms.Label();
            this.rptSumy = new C1.Win.C1Report.C1Report();
            ((System.ComponentModel.ISupportInitialize)(this.rptSumy)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(144, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Kontener raportów";
            // 
            // rptSumy
            // 
            this.rptSumy.ReportDefinition = resources.GetString("rptSumy.ReportDefinition");
            this.rptSumy.ReportName = "RptDetale";
            this.rptSumy.StartSection += new C1.Win.C1Report.ReportEventHandler(this.rptSumy_StartSection);
            // 
            // RptDodSumy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 159);
            this.Controls.Add(this.label1);
            this.Name = "RptDodSumy";
            this.Text = "RptDodSumy";
            ((System.ComponentModel.ISupportInitialize)(this.rptSumy)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private C1.Win.C1Report.C1Report rptSumy;
    }
}
