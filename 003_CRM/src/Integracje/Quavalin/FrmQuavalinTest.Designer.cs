namespace CRM.Integracje.Quavalin
{
    partial class FrmQuavalinTest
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQuavalinTest));
            this.txtAdresBazowy = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtToken = new System.Windows.Forms.TextBox();
            this.btnZamowieniaZDnia = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.ideDzienZamowien = new Infra.Formy.InfraDateEdit();
            this.txtWynik = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ideDzienZamowien)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAdresBazowy
            // 
            this.txtAdresBazowy.Location = new System.Drawing.Point(122, 12);
            this.txtAdresBazowy.Name = "txtAdresBazowy";
            this.txtAdresBazowy.Size = new System.Drawing.Size(369, 20);
            this.txtAdresBazowy.TabIndex = 0;
            this.txtAdresBazowy.Text = "https://shop.example";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Adres bazowy:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Token:";
            // 
            // txtToken
            // 
            this.txtToken.Location = new System.Drawing.Point(122, 38);
            this.txtToken.Name = "txtToken";
            this.txtToken.Size = new System.Drawing.Size(369, 20);
            this.txtToken.TabIndex = 3;
            // 
            // btnZamowieniaZDnia
            // 
            this.btnZamowieniaZDnia.Location = new System.Drawing.Point(26, 119);
            this.btnZamowieniaZDnia.Name = "btnZamowieniaZDnia";
            this.btnZamowieniaZDnia.Size = new System.Drawing.Size(134, 23);
            this.btnZamowieniaZDnia.TabIndex = 4;
            this.btnZamowieniaZDnia.Text = "Zamowienia z dnia";
            this.btnZamowieniaZDnia.UseVisualStyleBackColor = true;
            this.btnZamowieniaZDnia.Click += new System.EventHandler(this.btnZamowieniaZDnia_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(166, 124);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Dzień:";
            // 
            // ideDzienZamowien
            // 
            this.ideDzienZamowien._NazwaPola = "";
            this.ideDzienZamowien._Wymagane = true;
            this.ideDzienZamowien.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.ideDzienZamowien.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.ideDzienZamowien.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideDzienZamowien.EmptyAsNull = true;
            this.ideDzienZamowien.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.ideDzienZamowien.Location = new System.Drawing.Point(209, 121);
            this.ideDzienZamowien.Name = "ideDzienZamowien";
            this.ideDzienZamowien.Size = new System.Drawing.Size(129, 20);
            this.ideDzienZamowien.TabIndex = 6;
            this.ideDzienZamowien.Tag = null;
            // 
            // txtWynik
            // 
            this.txtWynik.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWynik.Location = new System.Drawing.Point(425, 122);
            this.txtWynik.Multiline = true;
            this.txtWynik.Name = "txtWynik";
            this.txtWynik.Size = new System.Drawing.Size(483, 367);
            this.txtWynik.TabIndex = 7;
            // 
            // FrmQuavalinTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(967, 561);
            this.Controls.Add(this.txtWynik);
            this.Controls.Add(this.ideDzienZamowien);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnZamowieniaZDnia);
            this.Controls.Add(this.txtToken);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAdresBazowy);
            this.Name = "FrmQuavalinTest";
            this.Text = "FrmQuavalinTest";
            ((System.ComponentModel.ISupportInitialize)(this.ideDzienZamowien)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtAdresBazowy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtToken;
        private System.Windows.Forms.Button btnZamowieniaZDnia;
        private System.Windows.Forms.Label label3;
        private Infra.Formy.InfraDateEdit ideDzienZamowien;
        private System.Windows.Forms.TextBox txtWynik;
    }
}
