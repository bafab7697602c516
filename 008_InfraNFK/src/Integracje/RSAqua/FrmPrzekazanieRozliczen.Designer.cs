namespace Infra.NFK.Integracje.RSAqua
{
    partial class FrmPrzekazanieRozliczen
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtStatusPrzed = new System.Windows.Forms.TextBox();
            this.btnPrzekaz = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtStatusPo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Status rozliczeń do przekazania:";
            // 
            // txtStatusPrzed
            // 
            this.txtStatusPrzed.Location = new System.Drawing.Point(233, 24);
            this.txtStatusPrzed.Name = "txtStatusPrzed";
            this.txtStatusPrzed.Size = new System.Drawing.Size(100, 20);
            this.txtStatusPrzed.TabIndex = 1;
            // 
            // btnPrzekaz
            // 
            this.btnPrzekaz.Location = new System.Drawing.Point(150, 100);
            this.btnPrzekaz.Name = "btnPrzekaz";
            this.btnPrzekaz.Size = new System.Drawing.Size(75, 23);
            this.btnPrzekaz.TabIndex = 4;
            this.btnPrzekaz.Text = "Przekaż";
            this.btnPrzekaz.UseVisualStyleBackColor = true;
            this.btnPrzekaz.Click += new System.EventHandler(this.btnPrzekaz_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(42, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(173, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Status jaki ustawić po przekazaniu:";
            // 
            // txtStatusPo
            // 
            this.txtStatusPo.Location = new System.Drawing.Point(233, 50);
            this.txtStatusPo.Name = "txtStatusPo";
            this.txtStatusPo.Size = new System.Drawing.Size(100, 20);
            this.txtStatusPo.TabIndex = 3;
            // 
            // FrmPrzekazanieRozliczen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 187);
            this.Controls.Add(this.txtStatusPo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnPrzekaz);
            this.Controls.Add(this.txtStatusPrzed);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPrzekazanieRozliczen";
            this.Text = "Prekazanie rozliczeń do RSAqua";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtStatusPrzed;
        private System.Windows.Forms.Button btnPrzekaz;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtStatusPo;
    }
}
