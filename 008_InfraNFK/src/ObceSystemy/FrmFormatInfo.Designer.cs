namespace Infra.NFK.ObceSystemy
{
    partial class FrmFormatInfo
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
            this.label2 = new System.Windows.Forms.Label();
            this.llbMM = new System.Windows.Forms.LinkLabel();
            this.llbRRRR = new System.Windows.Forms.LinkLabel();
            this.llbRR = new System.Windows.Forms.LinkLabel();
            this.llbX = new System.Windows.Forms.LinkLabel();
            this.llbD = new System.Windows.Forms.LinkLabel();
            this.llbI1 = new System.Windows.Forms.LinkLabel();
            this.llbI2 = new System.Windows.Forms.LinkLabel();
            this.llbI6 = new System.Windows.Forms.LinkLabel();
            this.llbI5 = new System.Windows.Forms.LinkLabel();
            this.llbI4 = new System.Windows.Forms.LinkLabel();
            this.llbI3 = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(250, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Segmenty dynamiczne (zamknięte w nawiasach [ ] )";
            // 
            // llbMM
            // 
            this.llbMM.AutoSize = true;
            this.llbMM.Location = new System.Drawing.Point(25, 31);
            this.llbMM.Name = "llbMM";
            this.llbMM.Size = new System.Drawing.Size(75, 13);
            this.llbMM.TabIndex = 2;
            this.llbMM.TabStop = true;
            this.llbMM.Text = "[MM] - miesiąc";
            this.llbMM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbMM_LinkClicked);
            // 
            // llbRRRR
            // 
            this.llbRRRR.AutoSize = true;
            this.llbRRRR.Location = new System.Drawing.Point(25, 53);
            this.llbRRRR.Name = "llbRRRR";
            this.llbRRRR.Size = new System.Drawing.Size(148, 13);
            this.llbRRRR.TabIndex = 3;
            this.llbRRRR.TabStop = true;
            this.llbRRRR.Text = "[RRRR] - Rok na 4 miejscach";
            this.llbRRRR.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llnRRRR_LinkClicked);
            // 
            // llbRR
            // 
            this.llbRR.AutoSize = true;
            this.llbRR.Location = new System.Drawing.Point(25, 75);
            this.llbRR.Name = "llbRR";
            this.llbRR.Size = new System.Drawing.Size(132, 13);
            this.llbRR.TabIndex = 4;
            this.llbRR.TabStop = true;
            this.llbRR.Text = "[RR] - Rok na 2 miejscach";
            this.llbRR.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbRR_LinkClicked);
            // 
            // llbX
            // 
            this.llbX.AutoSize = true;
            this.llbX.Location = new System.Drawing.Point(25, 97);
            this.llbX.Name = "llbX";
            this.llbX.Size = new System.Drawing.Size(159, 13);
            this.llbX.TabIndex = 5;
            this.llbX.TabStop = true;
            this.llbX.Text = "[X:a,b] - Znaki rejestru od a do b";
            this.llbX.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbX_LinkClicked);
            // 
            // llbD
            // 
            this.llbD.AutoSize = true;
            this.llbD.Location = new System.Drawing.Point(25, 119);
            this.llbD.Name = "llbD";
            this.llbD.Size = new System.Drawing.Size(217, 13);
            this.llbD.TabIndex = 6;
            this.llbD.TabStop = true;
            this.llbD.Text = "[D:a,b] - Znaki numeru dokumentu od a do b";
            this.llbD.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbD_LinkClicked);
            // 
            // llbI1
            // 
            this.llbI1.AutoSize = true;
            this.llbI1.Location = new System.Drawing.Point(25, 141);
            this.llbI1.Name = "llbI1";
            this.llbI1.Size = new System.Drawing.Size(158, 13);
            this.llbI1.TabIndex = 7;
            this.llbI1.TabStop = true;
            this.llbI1.Text = "[I1:a,b] - Znaki INFO1 od a do b";
            this.llbI1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbI1_LinkClicked);
            // 
            // llbI2
            // 
            this.llbI2.AutoSize = true;
            this.llbI2.Location = new System.Drawing.Point(25, 163);
            this.llbI2.Name = "llbI2";
            this.llbI2.Size = new System.Drawing.Size(158, 13);
            this.llbI2.TabIndex = 8;
            this.llbI2.TabStop = true;
            this.llbI2.Text = "[I2:a,b] - Znaki INFO2 od a do b";
            this.llbI2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbI2_LinkClicked);
            // 
            // llbI6
            // 
            this.llbI6.AutoSize = true;
            this.llbI6.Location = new System.Drawing.Point(25, 251);
            this.llbI6.Name = "llbI6";
            this.llbI6.Size = new System.Drawing.Size(158, 13);
            this.llbI6.TabIndex = 9;
            this.llbI6.TabStop = true;
            this.llbI6.Text = "[I6:a,b] - Znaki INFO6 od a do b";
            this.llbI6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbI6_LinkClicked);
            // 
            // llbI5
            // 
            this.llbI5.AutoSize = true;
            this.llbI5.Location = new System.Drawing.Point(25, 229);
            this.llbI5.Name = "llbI5";
            this.llbI5.Size = new System.Drawing.Size(158, 13);
            this.llbI5.TabIndex = 10;
            this.llbI5.TabStop = true;
            this.llbI5.Text = "[I5:a,b] - Znaki INFO5 od a do b";
            this.llbI5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbI5_LinkClicked);
            // 
            // llbI4
            // 
            this.llbI4.AutoSize = true;
            this.llbI4.Location = new System.Drawing.Point(25, 207);
            this.llbI4.Name = "llbI4";
            this.llbI4.Size = new System.Drawing.Size(158, 13);
            this.llbI4.TabIndex = 11;
            this.llbI4.TabStop = true;
            this.llbI4.Text = "[I4:a,b] - Znaki INFO4 od a do b";
            this.llbI4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbI4_LinkClicked);
            // 
            // llbI3
            // 
            this.llbI3.AutoSize = true;
            this.llbI3.Location = new System.Drawing.Point(25, 185);
            this.llbI3.Name = "llbI3";
            this.llbI3.Size = new System.Drawing.Size(158, 13);
            this.llbI3.TabIndex = 12;
            this.llbI3.TabStop = true;
            this.llbI3.Text = "[I3:a,b] - Znaki INFO3 od a do b";
            this.llbI3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbI3_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 273);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Lub dowolny tekst";
            // 
            // FrmFormatInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 298);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.llbI3);
            this.Controls.Add(this.llbI4);
            this.Controls.Add(this.llbI5);
            this.Controls.Add(this.llbI6);
            this.Controls.Add(this.llbI2);
            this.Controls.Add(this.llbI1);
            this.Controls.Add(this.llbD);
            this.Controls.Add(this.llbX);
            this.Controls.Add(this.llbRR);
            this.Controls.Add(this.llbRRRR);
            this.Controls.Add(this.llbMM);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFormatInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Segmenty numeru dowodu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFormatInfo_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel llbMM;
        private System.Windows.Forms.LinkLabel llbRRRR;
        private System.Windows.Forms.LinkLabel llbRR;
        private System.Windows.Forms.LinkLabel llbX;
        private System.Windows.Forms.LinkLabel llbD;
        private System.Windows.Forms.LinkLabel llbI1;
        private System.Windows.Forms.LinkLabel llbI2;
        private System.Windows.Forms.LinkLabel llbI6;
        private System.Windows.Forms.LinkLabel llbI5;
        private System.Windows.Forms.LinkLabel llbI4;
        private System.Windows.Forms.LinkLabel llbI3;
        private System.Windows.Forms.Label label3;
    }
}
