namespace Infra.NFK.ObceSystemy
{
    partial class FrmFKDokObceSchematyDM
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label3;
            this.panel1 = new System.Windows.Forms.Panel();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pskSySchem = new Infra.Formy.ProstySlownikKontrolka();
            this.pskSymbolRejestru = new Infra.Formy.ProstySlownikKontrolka();
            label1 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(18, 34);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(90, 26);
            label1.TabIndex = 36;
            label1.Text = "Symbol schematu\r\ndekretacji";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(18, 15);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(78, 13);
            label3.TabIndex = 40;
            label3.Text = "Symbol rejestru";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 92);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(491, 39);
            this.panel1.TabIndex = 0;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(3, 9);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(186, 21);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 7;
            this.infraFormExtender1.TabStop = false;
            this.infraFormExtender1.Visible = false;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(407, 9);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 8;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(326, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pskSySchem
            // 
            this.pskSySchem._MaskaInfra = false;
            this.pskSySchem._NazwaPola = "Symbol schematu";
            this.pskSySchem.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskSySchem.CzlonPo = "";
            this.pskSySchem.CzlonPrzed = "";
            this.pskSySchem.EditMask = null;
            this.pskSySchem.KlasaDziedzinowa = "Infra.NFK.FKSchematyWykaz";
            this.pskSySchem.Location = new System.Drawing.Point(122, 36);
            this.pskSySchem.MaxLength = 32767;
            this.pskSySchem.Name = "pskSySchem";
            this.pskSySchem.NullText = null;
            this.pskSySchem.PlikDLL = "NFK.dll";
            this.pskSySchem.Size = new System.Drawing.Size(336, 20);
            this.pskSySchem.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pskSySchem.StronaBledow = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskSySchem.StronaOpisu = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskSySchem.TabIndex = 5;
            this.pskSySchem.Wartosc = null;
            this.pskSySchem.Wymagane = false;
            this.pskSySchem._CustomValidation += new Infra.Formy.ValidateControl(this.pskSySchem__CustomValidation);
            this.pskSySchem.OnSzukajClick += new Infra.Formy.Szukaj(this.pskSySchem_OnSzukajClick);
            // 
            // pskSymbolRejestru
            // 
            this.pskSymbolRejestru._MaskaInfra = false;
            this.pskSymbolRejestru._NazwaPola = "Symbol rejestru";
            this.pskSymbolRejestru.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskSymbolRejestru.CzlonPo = "";
            this.pskSymbolRejestru.CzlonPrzed = "";
            this.pskSymbolRejestru.EditMask = null;
            this.pskSymbolRejestru.KlasaDziedzinowa = "Infra.NFK.FKRejestry";
            this.pskSymbolRejestru.Location = new System.Drawing.Point(122, 8);
            this.pskSymbolRejestru.MaxLength = 32767;
            this.pskSymbolRejestru.Name = "pskSymbolRejestru";
            this.pskSymbolRejestru.NullText = null;
            this.pskSymbolRejestru.PlikDLL = "NFK.dll";
            this.pskSymbolRejestru.Size = new System.Drawing.Size(336, 20);
            this.pskSymbolRejestru.StosunekDlugosci = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.pskSymbolRejestru.StronaBledow = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskSymbolRejestru.StronaOpisu = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskSymbolRejestru.TabIndex = 41;
            this.pskSymbolRejestru.Wartosc = null;
            this.pskSymbolRejestru.Wymagane = false;
            this.pskSymbolRejestru._CustomValidation += new Infra.Formy.ValidateControl(this.pskSymbolRejestru__CustomValidation);
            this.pskSymbolRejestru.OnSzukajClick += new Infra.Formy.Szukaj(this.pskSymbolRejestru_OnSzukajClick);
            // 
            // FrmFKDokObceSchematyDM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 131);
            this.Controls.Add(this.pskSymbolRejestru);
            this.Controls.Add(label3);
            this.Controls.Add(label1);
            this.Controls.Add(this.pskSySchem);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFKDokObceSchematyDM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Przydział rejestrów i schematów - Zmień";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private Infra.Formy.ProstySlownikKontrolka pskSySchem;
        private Infra.Formy.ProstySlownikKontrolka pskSymbolRejestru;
    }
}
