namespace Infra.NFK.Grunty
{
    partial class FrmPrzekazanieDoIDokDod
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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.AnulujButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.lblKomunikat = new System.Windows.Forms.Label();
            this.pbrWykonano = new System.Windows.Forms.ProgressBar();
            this.tbxRokTermin = new Infra.Formy.NumBox();
            this.tbxMiesKs = new Infra.Formy.NumBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.label5 = new System.Windows.Forms.Label();
            this.tbxGrupaPodgrupa = new System.Windows.Forms.TextBox();
            this.tbxMcTerm = new Infra.Formy.NumBox();
            this.pnlOpcjaA = new System.Windows.Forms.Panel();
            this.rbnOpcjaA = new System.Windows.Forms.RadioButton();
            this.rbnOpcjaB = new System.Windows.Forms.RadioButton();
            this.pnlOpcjaB = new System.Windows.Forms.Panel();
            this.tbxMcKsOpcjaB = new Infra.Formy.NumBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxMcOpcjaB = new Infra.Formy.NumBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cbSyKlasyf = new System.Windows.Forms.ComboBox();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.dsfkGruntyKlasyfikacja = new DSFKGruntyKlasyfikacja();
            this.dtpDataDowodu = new System.Windows.Forms.DateTimePicker();
            this.panel1.SuspendLayout();
            this.pnlOpcjaA.SuspendLayout();
            this.pnlOpcjaB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsfkGruntyKlasyfikacja)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.AnulujButton);
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Controls.Add(this.lblKomunikat);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 394);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(496, 57);
            this.panel1.TabIndex = 50;
            // 
            // AnulujButton
            // 
            this.AnulujButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AnulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AnulujButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AnulujButton.Location = new System.Drawing.Point(405, 15);
            this.AnulujButton.Name = "AnulujButton";
            this.AnulujButton.Size = new System.Drawing.Size(75, 23);
            this.AnulujButton.TabIndex = 52;
            this.AnulujButton.Text = "Anuluj";
            this.AnulujButton.UseVisualStyleBackColor = true;
            this.AnulujButton.Click += new System.EventHandler(this.AnulujButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.okButton.Location = new System.Drawing.Point(324, 15);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 51;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.infraFormExtender1.Location = new System.Drawing.Point(-150, 22);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 39;
            this.infraFormExtender1.TabStop = false;
            // 
            // lblKomunikat
            // 
            this.lblKomunikat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblKomunikat.Location = new System.Drawing.Point(-2, 20);
            this.lblKomunikat.Name = "lblKomunikat";
            this.lblKomunikat.Size = new System.Drawing.Size(377, 23);
            this.lblKomunikat.TabIndex = 40;
            this.lblKomunikat.Text = "Proszę czekać - trwa naliczanie opłat.";
            this.lblKomunikat.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblKomunikat.Visible = false;
            // 
            // pbrWykonano
            // 
            this.pbrWykonano.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbrWykonano.Location = new System.Drawing.Point(12, 365);
            this.pbrWykonano.Name = "pbrWykonano";
            this.pbrWykonano.Size = new System.Drawing.Size(470, 23);
            this.pbrWykonano.TabIndex = 78;
            this.pbrWykonano.Visible = false;
            // 
            // tbxRokTermin
            // 
            this.tbxRokTermin.Blad = "Brak lub błędny rok";
            this.tbxRokTermin.Location = new System.Drawing.Point(284, 49);
            this.tbxRokTermin.Max = new decimal(new int[] { 2100, 0, 0, 0 });
            this.tbxRokTermin.Min = new decimal(new int[] { 2015, 0, 0, 0 });
            this.tbxRokTermin.Name = "tbxRokTermin";
            this.tbxRokTermin.Picture = "4";
            this.tbxRokTermin.Size = new System.Drawing.Size(78, 20);
            this.tbxRokTermin.TabIndex = 2;
            this.tbxRokTermin.Text = "1";
            this.tbxRokTermin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxRokTermin.Wartosc = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbxRokTermin.WykrzyknikZLewej = false;
            // 
            // tbxMiesKs
            // 
            this.tbxMiesKs.Blad = "Brak lub błędny miesiąc księgowania";
            this.tbxMiesKs.Location = new System.Drawing.Point(177, 34);
            this.tbxMiesKs.Max = new decimal(new int[] { 12, 0, 0, 0 });
            this.tbxMiesKs.Min = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbxMiesKs.Name = "tbxMiesKs";
            this.tbxMiesKs.Picture = "2";
            this.tbxMiesKs.Size = new System.Drawing.Size(78, 20);
            this.tbxMiesKs.TabIndex = 11;
            this.tbxMiesKs.Text = "1";
            this.tbxMiesKs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxMiesKs.Wartosc = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbxMiesKs.WykrzyknikZLewej = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 13);
            this.label3.TabIndex = 76;
            this.label3.Text = "Miesiąc księgowania:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(159, 13);
            this.label2.TabIndex = 74;
            this.label2.Text = "Z terminem zapłaty do miesiąca:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 13);
            this.label1.TabIndex = 73;
            this.label1.Text = "Przekaż naliczenia z terminem zapłaty w roku:";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(54, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(103, 13);
            this.label5.TabIndex = 79;
            this.label5.Text = "Grupa dokumentów:";
            // 
            // tbxGrupaPodgrupa
            // 
            this.tbxGrupaPodgrupa.Location = new System.Drawing.Point(284, 19);
            this.tbxGrupaPodgrupa.Name = "tbxGrupaPodgrupa";
            this.tbxGrupaPodgrupa.ReadOnly = true;
            this.tbxGrupaPodgrupa.Size = new System.Drawing.Size(78, 20);
            this.tbxGrupaPodgrupa.TabIndex = 1;
            this.tbxGrupaPodgrupa.TabStop = false;
            // 
            // tbxMcTerm
            // 
            this.tbxMcTerm.Blad = "Brak lub błędny miesiąc terminu zapłaty";
            this.tbxMcTerm.Location = new System.Drawing.Point(177, 8);
            this.tbxMcTerm.Max = new decimal(new int[] { 12, 0, 0, 0 });
            this.tbxMcTerm.Min = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbxMcTerm.Name = "tbxMcTerm";
            this.tbxMcTerm.Picture = "2";
            this.tbxMcTerm.Size = new System.Drawing.Size(78, 20);
            this.tbxMcTerm.TabIndex = 10;
            this.tbxMcTerm.Text = "1";
            this.tbxMcTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxMcTerm.Wartosc = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbxMcTerm.WykrzyknikZLewej = false;
            // 
            // pnlOpcjaA
            // 
            this.pnlOpcjaA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlOpcjaA.Controls.Add(this.tbxMiesKs);
            this.pnlOpcjaA.Controls.Add(this.label2);
            this.pnlOpcjaA.Controls.Add(this.tbxMcTerm);
            this.pnlOpcjaA.Controls.Add(this.label3);
            this.pnlOpcjaA.Location = new System.Drawing.Point(89, 164);
            this.pnlOpcjaA.Name = "pnlOpcjaA";
            this.pnlOpcjaA.Size = new System.Drawing.Size(288, 68);
            this.pnlOpcjaA.TabIndex = 83;
            // 
            // rbnOpcjaA
            // 
            this.rbnOpcjaA.AutoSize = true;
            this.rbnOpcjaA.Checked = true;
            this.rbnOpcjaA.Location = new System.Drawing.Point(57, 141);
            this.rbnOpcjaA.Name = "rbnOpcjaA";
            this.rbnOpcjaA.Size = new System.Drawing.Size(246, 17);
            this.rbnOpcjaA.TabIndex = 5;
            this.rbnOpcjaA.TabStop = true;
            this.rbnOpcjaA.Text = "Opłaty naliczone na podstawie ubiegłego roku";
            this.rbnOpcjaA.UseVisualStyleBackColor = true;
            this.rbnOpcjaA.CheckedChanged += new System.EventHandler(this.rbnOpcjaAB_CheckedChanged);
            // 
            // rbnOpcjaB
            // 
            this.rbnOpcjaB.AutoSize = true;
            this.rbnOpcjaB.Location = new System.Drawing.Point(57, 263);
            this.rbnOpcjaB.Name = "rbnOpcjaB";
            this.rbnOpcjaB.Size = new System.Drawing.Size(149, 17);
            this.rbnOpcjaB.TabIndex = 21;
            this.rbnOpcjaB.Text = "Opłaty dla nowych decyzji";
            this.rbnOpcjaB.UseVisualStyleBackColor = true;
            this.rbnOpcjaB.CheckedChanged += new System.EventHandler(this.rbnOpcjaAB_CheckedChanged);
            // 
            // pnlOpcjaB
            // 
            this.pnlOpcjaB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlOpcjaB.Controls.Add(this.tbxMcKsOpcjaB);
            this.pnlOpcjaB.Controls.Add(this.label4);
            this.pnlOpcjaB.Controls.Add(this.tbxMcOpcjaB);
            this.pnlOpcjaB.Controls.Add(this.label6);
            this.pnlOpcjaB.Location = new System.Drawing.Point(89, 286);
            this.pnlOpcjaB.Name = "pnlOpcjaB";
            this.pnlOpcjaB.Size = new System.Drawing.Size(288, 63);
            this.pnlOpcjaB.TabIndex = 86;
            this.pnlOpcjaB.Visible = false;
            // 
            // tbxMcKsOpcjaB
            // 
            this.tbxMcKsOpcjaB.Blad = "Brak lub błędny miesiąc księgowania";
            this.tbxMcKsOpcjaB.Location = new System.Drawing.Point(177, 34);
            this.tbxMcKsOpcjaB.Max = new decimal(new int[] { 12, 0, 0, 0 });
            this.tbxMcKsOpcjaB.Min = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbxMcKsOpcjaB.Name = "tbxMcKsOpcjaB";
            this.tbxMcKsOpcjaB.Picture = "2";
            this.tbxMcKsOpcjaB.Size = new System.Drawing.Size(78, 20);
            this.tbxMcKsOpcjaB.TabIndex = 23;
            this.tbxMcKsOpcjaB.Text = "1";
            this.tbxMcKsOpcjaB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxMcKsOpcjaB.Wartosc = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbxMcKsOpcjaB.WykrzyknikZLewej = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 13);
            this.label4.TabIndex = 74;
            this.label4.Text = "Miesiąc wydania decyzji";
            // 
            // tbxMcOpcjaB
            // 
            this.tbxMcOpcjaB.Blad = "Brak lub błędny miesiąc terminu zapłaty";
            this.tbxMcOpcjaB.Location = new System.Drawing.Point(177, 8);
            this.tbxMcOpcjaB.Max = new decimal(new int[] { 12, 0, 0, 0 });
            this.tbxMcOpcjaB.Min = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbxMcOpcjaB.Name = "tbxMcOpcjaB";
            this.tbxMcOpcjaB.Picture = "2";
            this.tbxMcOpcjaB.Size = new System.Drawing.Size(78, 20);
            this.tbxMcOpcjaB.TabIndex = 22;
            this.tbxMcOpcjaB.Text = "1";
            this.tbxMcOpcjaB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxMcOpcjaB.Wartosc = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbxMcOpcjaB.WykrzyknikZLewej = false;
            this.tbxMcOpcjaB.Leave += new System.EventHandler(this.tbxMcOpcjaB_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(108, 13);
            this.label6.TabIndex = 76;
            this.label6.Text = "Miesiąc księgowania:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(54, 78);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(165, 13);
            this.label7.TabIndex = 87;
            this.label7.Text = "Data wystawienia dowodu księg.:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(54, 107);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 13);
            this.label8.TabIndex = 159;
            this.label8.Text = "Symbol klasyfikacji";
            // 
            // cbSyKlasyf
            // 
            this.cbSyKlasyf.DataSource = this.bds;
            this.cbSyKlasyf.DisplayMember = "NazwaKlasyfikacji";
            this.cbSyKlasyf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSyKlasyf.FormattingEnabled = true;
            this.cbSyKlasyf.Location = new System.Drawing.Point(208, 104);
            this.cbSyKlasyf.Name = "cbSyKlasyf";
            this.cbSyKlasyf.Size = new System.Drawing.Size(169, 21);
            this.cbSyKlasyf.TabIndex = 4;
            this.cbSyKlasyf.ValueMember = "SymbolKlasyfikacji";
            // 
            // bds
            // 
            this.bds.DataMember = "FKGruntyKlasyfikacja";
            this.bds.DataSource = this.dsfkGruntyKlasyfikacja;
            // 
            // dsfkGruntyKlasyfikacja
            // 
            this.dsfkGruntyKlasyfikacja.DataSetName = "DSFKGruntyKlasyfikacja";
            this.dsfkGruntyKlasyfikacja.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dtpDataDowodu
            // 
            this.dtpDataDowodu.Location = new System.Drawing.Point(225, 75);
            this.dtpDataDowodu.Name = "dtpDataDowodu";
            this.dtpDataDowodu.Size = new System.Drawing.Size(152, 20);
            this.dtpDataDowodu.TabIndex = 3;
            // 
            // FrmPrzekazanieDoIDokDod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 451);
            this.Controls.Add(this.dtpDataDowodu);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbSyKlasyf);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.pnlOpcjaB);
            this.Controls.Add(this.rbnOpcjaB);
            this.Controls.Add(this.rbnOpcjaA);
            this.Controls.Add(this.pnlOpcjaA);
            this.Controls.Add(this.tbxGrupaPodgrupa);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pbrWykonano);
            this.Controls.Add(this.tbxRokTermin);
            this.Controls.Add(this.label1);
            this.Name = "FrmPrzekazanieDoIDokDod";
            this.Text = "Przekazanie naliczonych opłat do FK";
            this.Load += new System.EventHandler(this.FrmPrzekazanieDoIDokDod_Load);
            this.panel1.ResumeLayout(false);
            this.pnlOpcjaA.ResumeLayout(false);
            this.pnlOpcjaA.PerformLayout();
            this.pnlOpcjaB.ResumeLayout(false);
            this.pnlOpcjaB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsfkGruntyKlasyfikacja)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button AnulujButton;
        private System.Windows.Forms.Button okButton;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Label lblKomunikat;
        private System.Windows.Forms.ProgressBar pbrWykonano;
        private Infra.Formy.NumBox tbxRokTermin;
        private Infra.Formy.NumBox tbxMiesKs;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbxGrupaPodgrupa;
        private Infra.Formy.NumBox tbxMcTerm;
        private System.Windows.Forms.Panel pnlOpcjaA;
        private System.Windows.Forms.RadioButton rbnOpcjaA;
        private System.Windows.Forms.RadioButton rbnOpcjaB;
        private System.Windows.Forms.Panel pnlOpcjaB;
        private Infra.Formy.NumBox tbxMcKsOpcjaB;
        private System.Windows.Forms.Label label4;
        private Infra.Formy.NumBox tbxMcOpcjaB;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbSyKlasyf;
        private DSFKGruntyKlasyfikacja dsfkGruntyKlasyfikacja;
        private System.Windows.Forms.BindingSource bds;
        private System.Windows.Forms.DateTimePicker dtpDataDowodu;
    }
}
