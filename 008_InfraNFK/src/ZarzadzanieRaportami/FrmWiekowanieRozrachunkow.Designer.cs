namespace Infra.NFK.ZarzadzanieRaportami
{
    partial class FrmWiekowanieRozrachunkow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.tcZakladki = new System.Windows.Forms.TabControl();
            this.tabWzorceWydrukow = new System.Windows.Forms.TabPage();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.tcZakladki.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer
            // 
            // 
            // toolStripContainer.BottomToolStripPanel
            // 
            this.toolStripContainer.BottomToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.Controls.Add(this.tcZakladki);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(846, 471);
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(846, 496);
            this.toolStripContainer.TabIndex = 0;
            this.toolStripContainer.Text = "toolStripContainer1";
            // 
            // tcZakladki
            // 
            this.tcZakladki.Controls.Add(this.tabWzorceWydrukow);
            this.tcZakladki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcZakladki.Location = new System.Drawing.Point(0, 0);
            this.tcZakladki.Multiline = true;
            this.tcZakladki.Name = "tcZakladki";
            this.tcZakladki.SelectedIndex = 0;
            this.tcZakladki.Size = new System.Drawing.Size(846, 471);
            this.tcZakladki.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tcZakladki.TabIndex = 0;
            this.tcZakladki.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcZakladki_Selecting);
            // 
            // tabWzorceWydrukow
            // 
            this.tabWzorceWydrukow.Location = new System.Drawing.Point(4, 22);
            this.tabWzorceWydrukow.Name = "tabWzorceWydrukow";
            this.tabWzorceWydrukow.Padding = new System.Windows.Forms.Padding(3);
            this.tabWzorceWydrukow.Size = new System.Drawing.Size(838, 445);
            this.tabWzorceWydrukow.TabIndex = 0;
            this.tabWzorceWydrukow.Text = "Wzorce wydruków wiekowania (globalne)";
            this.tabWzorceWydrukow.UseVisualStyleBackColor = true;
            // 
            // FrmWiekowanieRozrachunkow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 496);
            this.Controls.Add(this.toolStripContainer);
            this.Name = "FrmWiekowanieRozrachunkow";
            this.Text = "FK Zarządzanie raportami w module NFK w okresie obrachunkowym {0} - {1}: Wiek" +
                "owanie rozrachunków";
            this.Load += new System.EventHandler(this.FrmWiekowanieRozrachunkow_Load);
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.tcZakladki.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer;
        private System.Windows.Forms.TabControl tcZakladki;
        private System.Windows.Forms.TabPage tabWzorceWydrukow;
    }
}
