namespace Infra.NFK.Dzienniki.TlumaczWydruku {
    public partial class FrmTlumaczDzienniki {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.tcZakladki = new System.Windows.Forms.TabControl();
            this.tabTekstyRaportu = new System.Windows.Forms.TabPage();
            this.tabPlanKont = new System.Windows.Forms.TabPage();
            this.tabObiektyEw = new System.Windows.Forms.TabPage();
            this.infraFormExtender = new Infra.Formy.InfraFormExtender(this.components);
            this.tcZakladki.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcZakladki
            // 
            this.tcZakladki.Controls.Add(this.tabTekstyRaportu);
            this.tcZakladki.Controls.Add(this.tabPlanKont);
            this.tcZakladki.Controls.Add(this.tabObiektyEw);
            this.tcZakladki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcZakladki.Location = new System.Drawing.Point(0, 4);
            this.tcZakladki.Name = "tcZakladki";
            this.tcZakladki.SelectedIndex = 0;
            this.tcZakladki.Size = new System.Drawing.Size(867, 534);
            this.tcZakladki.TabIndex = 0;
            this.tcZakladki.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcZakladki_Selecting);
            // 
            // tabTekstyRaportu
            // 
            this.tabTekstyRaportu.Location = new System.Drawing.Point(4, 22);
            this.tabTekstyRaportu.Name = "tabTekstyRaportu";
            this.tabTekstyRaportu.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tabTekstyRaportu.Size = new System.Drawing.Size(859, 508);
            this.tabTekstyRaportu.TabIndex = 0;
            this.tabTekstyRaportu.Text = "Tłumacz - teksty raportu";
            this.tabTekstyRaportu.UseVisualStyleBackColor = true;
            // 
            // tabPlanKont
            // 
            this.tabPlanKont.Location = new System.Drawing.Point(4, 22);
            this.tabPlanKont.Name = "tabPlanKont";
            this.tabPlanKont.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tabPlanKont.Size = new System.Drawing.Size(859, 508);
            this.tabPlanKont.TabIndex = 1;
            this.tabPlanKont.Text = "Tłumacz - plan kont";
            this.tabPlanKont.UseVisualStyleBackColor = true;
            // 
            // tabObiektyEw
            // 
            this.tabObiektyEw.Location = new System.Drawing.Point(4, 22);
            this.tabObiektyEw.Name = "tabObiektyEw";
            this.tabObiektyEw.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tabObiektyEw.Size = new System.Drawing.Size(859, 508);
            this.tabObiektyEw.TabIndex = 2;
            this.tabObiektyEw.Text = "Tłumacz - obiekty ewidencyjne";
            this.tabObiektyEw.UseVisualStyleBackColor = true;
            // 
            // infraFormExtender
            // 
            this.infraFormExtender.Location = new System.Drawing.Point(100, 100);
            this.infraFormExtender.Name = "infraFormExtender";
            this.infraFormExtender.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender.SupressKeyEvents = false;
            this.infraFormExtender.TabIndex = 0;
            this.infraFormExtender.TabStop = false;
            // 
            // FrmTlumaczDzienniki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 538);
            this.Controls.Add(this.infraFormExtender);
            this.Controls.Add(this.tcZakladki);
            this.Name = "FrmTlumaczDzienniki";
            this.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "FK Tłumacz - dzienniki";
            this.Load += new System.EventHandler(this.FrmTlumaczDzienniki_Load);
            this.tcZakladki.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tcZakladki;
        private System.Windows.Forms.TabPage tabTekstyRaportu;
        private System.Windows.Forms.TabPage tabPlanKont;
        private System.Windows.Forms.TabPage tabObiektyEw;
        private Infra.Formy.InfraFormExtender infraFormExtender;
    }
}
