namespace Infra.NFK.SchematyDekretacji
{
    partial class FrmSchematyDekretacjiKopia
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
            this.txtNowySySchematu = new Infra.Formy.InfraTextBox();
            this.txtNowyNzSchematu = new Infra.Formy.InfraTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.pskStarySySchematu = new Infra.Formy.ProstySlownikKontrolka();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.prgProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.bgwKopia = new System.ComponentModel.BackgroundWorker();
            this.dsKopia = new Infra.NFK.SchematyDekretacji.DSSchematyDekretacjiKopia();
            ((System.ComponentModel.ISupportInitialize)(this.txtNowySySchematu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNowyNzSchematu)).BeginInit();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsKopia)).BeginInit();
            this.SuspendLayout();
            // 
            // txtNowySySchematu
            // 
            this.txtNowySySchematu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNowySySchematu._NazwaPola = "Nowy symbol schematu dekretacji";
            this.txtNowySySchematu._PoleWymagane = true;
            this.txtNowySySchematu._PowiekszajPierwszaLitere = false;
            this.txtNowySySchematu.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNowySySchematu.EditMask = null;
            this.txtNowySySchematu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNowySySchematu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNowySySchematu.ErrorInfo.ShowErrorMessage = false;
            this.txtNowySySchematu.Location = new System.Drawing.Point(255, 34);
            this.txtNowySySchematu.MaxLength = 15;
            this.txtNowySySchematu.Name = "txtNowySySchematu";
            this.txtNowySySchematu.NullText = null;
            this.txtNowySySchematu.Size = new System.Drawing.Size(118, 20);
            this.txtNowySySchematu.TabIndex = 1;
            this.txtNowySySchematu.Tag = null;
            this.txtNowySySchematu.Value = "";
            // 
            // txtNowyNzSchematu
            // 
            this.txtNowyNzSchematu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNowyNzSchematu._NazwaPola = "Nazwa schematu";
            this.txtNowyNzSchematu._PoleWymagane = true;
            this.txtNowyNzSchematu._PowiekszajPierwszaLitere = true;
            this.txtNowyNzSchematu.EditMask = null;
            this.txtNowyNzSchematu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNowyNzSchematu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNowyNzSchematu.ErrorInfo.ShowErrorMessage = false;
            this.txtNowyNzSchematu.Location = new System.Drawing.Point(255, 61);
            this.txtNowyNzSchematu.MaxLength = 80;
            this.txtNowyNzSchematu.Name = "txtNowyNzSchematu";
            this.txtNowyNzSchematu.NullText = null;
            this.txtNowyNzSchematu.Size = new System.Drawing.Size(444, 20);
            this.txtNowyNzSchematu.TabIndex = 2;
            this.txtNowyNzSchematu.Tag = null;
            this.txtNowyNzSchematu.Value = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(195, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Kopiowany symbol schematu dekretacji:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(170, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Nowy symbol schematu dekretacji:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Nazwa schematu:";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(563, 84);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(644, 84);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 4;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(7, 84);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 8;
            this.infraFormExtender1.TabStop = false;
            // 
            // pskStarySySchematu
            // 
            this.pskStarySySchematu._MaskaInfra = false;
            this.pskStarySySchematu._NazwaPola = "Kopiowany symbol schematu dekretacji";
            this.pskStarySySchematu.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskStarySySchematu.CzlonPo = "";
            this.pskStarySySchematu.CzlonPrzed = "";
            this.pskStarySySchematu.EditMask = null;
            this.pskStarySySchematu.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskStarySySchematu.KlasaDziedzinowa = "Infra.NFK.FKSchematyWykaz";
            this.pskStarySySchematu.Location = new System.Drawing.Point(255, 9);
            this.pskStarySySchematu.MaxLength = 15;
            this.pskStarySySchematu.Name = "pskStarySySchematu";
            this.pskStarySySchematu.NullText = null;
            this.pskStarySySchematu.PlikDLL = "NFK.dll";
            this.pskStarySySchematu.Size = new System.Drawing.Size(444, 20);
            this.pskStarySySchematu.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pskStarySySchematu.StronaBledow = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskStarySySchematu.StronaOpisu = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskStarySySchematu.TabIndex = 0;
            this.pskStarySySchematu.Wartosc = null;
            this.pskStarySySchematu.OnSzukajClick += new Infra.Formy.Szukaj(this.pskStarySySchematu_OnSzukajClick);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pskStarySySchematu);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.infraFormExtender1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.txtNowySySchematu);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.btnAnuluj);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.txtNowyNzSchematu);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.btnOK);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label3);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label2);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(720, 84);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(720, 131);
            this.toolStripContainer1.TabIndex = 9;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgProgress});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(720, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 0;
            // 
            // prgProgress
            // 
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Size = new System.Drawing.Size(720, 16);
            // 
            // bgwKopia
            // 
            this.bgwKopia.WorkerReportsProgress = true;
            this.bgwKopia.WorkerSupportsCancellation = true;
            this.bgwKopia.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwKopia_DoWork);
            this.bgwKopia.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwKopia_RunWorkerCompleted);
            this.bgwKopia.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwKopia_ProgressChanged);
            // 
            // dsKopia
            // 
            this.dsKopia.DataSetName = "DSSchematyDekretacjiKopia";
            this.dsKopia.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // FrmSchematyDekretacjiKopia
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(720, 131);
            this.Controls.Add(this.toolStripContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSchematyDekretacjiKopia";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Kopia definicji schematu dekretacji";
            ((System.ComponentModel.ISupportInitialize)(this.txtNowySySchematu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNowyNzSchematu)).EndInit();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsKopia)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Formy.InfraTextBox txtNowySySchematu;
        private Formy.InfraTextBox txtNowyNzSchematu;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
        private Formy.InfraFormExtender infraFormExtender1;
        private Formy.ProstySlownikKontrolka pskStarySySchematu;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar prgProgress;
        private System.ComponentModel.BackgroundWorker bgwKopia;
        private DSSchematyDekretacjiKopia dsKopia;
    }
}
