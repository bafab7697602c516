namespace Infra.NFK.KragKosztowy
{
    partial class FrmKragKosztowyDefOkno2DM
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
            this.txtSymbolKregu = new Infra.Formy.InfraTextBox();
            this.txtNazwaKregu = new Infra.Formy.InfraTextBox();
            this.cmbPozycja = new Infra.Formy.InfraCombo();
            this.cmbDefinicja = new Infra.Formy.InfraCombo();
            this.kntKonto = new Infra.XInfra.KontrolkaKonto.KontrolkaKonto();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtKonto = new Infra.Formy.InfraTextBox();
            this.cmbAkcja = new Infra.Formy.InfraCombo();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbolKregu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwaKregu)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKonto)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSymbolKregu
            // 
            this.txtSymbolKregu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtSymbolKregu._NazwaPola = "Symbol definicji kręgu kosztów";
            this.txtSymbolKregu._PoleWymagane = true;
            this.txtSymbolKregu._PowiekszajPierwszaLitere = false;
            this.txtSymbolKregu.EditMask = null;
            this.txtSymbolKregu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtSymbolKregu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtSymbolKregu.ErrorInfo.ShowErrorMessage = false;
            this.txtSymbolKregu.Location = new System.Drawing.Point(160, 13);
            this.txtSymbolKregu.Name = "txtSymbolKregu";
            this.txtSymbolKregu.NullText = null;
            this.txtSymbolKregu.ReadOnly = true;
            this.txtSymbolKregu.Size = new System.Drawing.Size(296, 20);
            this.txtSymbolKregu.TabIndex = 0;
            this.txtSymbolKregu.TabStop = false;
            this.txtSymbolKregu.Tag = null;
            this.txtSymbolKregu.TextDetached = true;
            this.txtSymbolKregu.Value = "";
            // 
            // txtNazwaKregu
            // 
            this.txtNazwaKregu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNazwaKregu._NazwaPola = "";
            this.txtNazwaKregu._PoleWymagane = true;
            this.txtNazwaKregu._PowiekszajPierwszaLitere = false;
            this.txtNazwaKregu.EditMask = null;
            this.txtNazwaKregu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNazwaKregu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNazwaKregu.ErrorInfo.ShowErrorMessage = false;
            this.txtNazwaKregu.Location = new System.Drawing.Point(160, 43);
            this.txtNazwaKregu.Name = "txtNazwaKregu";
            this.txtNazwaKregu.NullText = null;
            this.txtNazwaKregu.ReadOnly = true;
            this.txtNazwaKregu.Size = new System.Drawing.Size(296, 20);
            this.txtNazwaKregu.TabIndex = 1;
            this.txtNazwaKregu.TabStop = false;
            this.txtNazwaKregu.Tag = null;
            this.txtNazwaKregu.TextDetached = true;
            this.txtNazwaKregu.Value = "";
            // 
            // cmbPozycja
            // 
            this.cmbPozycja._NazwaPola = "Pozycja kontroli kręgu";
            this.cmbPozycja._PierwszaWartosc = 0;
            this.cmbPozycja._Wymagane = true;
            this.cmbPozycja.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPozycja.FormattingEnabled = true;
            this.cmbPozycja.Items.AddRange(new object[] {
            "W : Konta kosztów wywołujące kontrolę kręgu [WN]",
            "R : Konta rozliczenia kosztów [MA]",
            "Z : Konta kosztów zamykające kontrolę kręgu [WN]"});
            this.cmbPozycja.Location = new System.Drawing.Point(160, 13);
            this.cmbPozycja.Name = "cmbPozycja";
            this.cmbPozycja.NullText = null;
            this.cmbPozycja.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbPozycja.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbPozycja.Size = new System.Drawing.Size(296, 21);
            this.cmbPozycja.TabIndex = 2;
            this.cmbPozycja.SelectedIndexChanged += new System.EventHandler(this.cmbPozycja_SelectedIndexChanged);
            // 
            // cmbDefinicja
            // 
            this.cmbDefinicja._NazwaPola = "Definicja kont";
            this.cmbDefinicja._PierwszaWartosc = 0;
            this.cmbDefinicja._Wymagane = true;
            this.cmbDefinicja.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefinicja.FormattingEnabled = true;
            this.cmbDefinicja.Items.AddRange(new object[] {
            "Konta kosztów zespołu 4* - definiowana maska kont",
            "Konta kosztów zespołu 5* - definiowana maska kont",
            "Konta kosztów zespołu 6* - definiowana maska kont",
            "Konta kosztów zespołu 7* - definiowana maska kont",
            "Wybrane konto z planu kont"});
            this.cmbDefinicja.Location = new System.Drawing.Point(160, 39);
            this.cmbDefinicja.Name = "cmbDefinicja";
            this.cmbDefinicja.NullText = null;
            this.cmbDefinicja.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbDefinicja.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbDefinicja.Size = new System.Drawing.Size(296, 21);
            this.cmbDefinicja.TabIndex = 3;
            this.cmbDefinicja.SelectedIndexChanged += new System.EventHandler(this.cmbDefinicja_SelectedIndexChanged);
            // 
            // kntKonto
            // 
            this.kntKonto.Konto = "";
            this.kntKonto.Ksiegowalny = false;
            this.kntKonto.Location = new System.Drawing.Point(160, 90);
            this.kntKonto.MinimumSize = new System.Drawing.Size(476, 20);
            this.kntKonto.Name = "kntKonto";
            this.kntKonto.NazwaPola = "Konto";
            this.kntKonto.Size = new System.Drawing.Size(536, 20);
            this.kntKonto.Status = "";
            this.kntKonto.TabIndex = 4;
            this.kntKonto.Uprawnienia = null;
            this.kntKonto.Wymagane = true;
            this.kntKonto.WyswietlajNazwe = true;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(59, 231);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 6;
            this.infraFormExtender1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Symbol definicji kręgu kosztów";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Nazwa";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(111, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Pozycja kontroli kręgu";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Definicja kont";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Konto maska";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(542, 226);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(623, 226);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 13;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtSymbolKregu);
            this.groupBox1.Controls.Add(this.txtNazwaKregu);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(699, 72);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Krąg kosztowy";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtKonto);
            this.groupBox2.Controls.Add(this.cmbAkcja);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.kntKonto);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cmbPozycja);
            this.groupBox2.Controls.Add(this.cmbDefinicja);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 72);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(699, 146);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Definicja";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 94);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Konto";
            // 
            // txtKonto
            // 
            this.txtKonto._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtKonto._NazwaPola = "Konto maska";
            this.txtKonto._PoleWymagane = true;
            this.txtKonto._PowiekszajPierwszaLitere = false;
            this.txtKonto.EditMask = null;
            this.txtKonto.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtKonto.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtKonto.ErrorInfo.ShowErrorMessage = false;
            this.txtKonto.Location = new System.Drawing.Point(160, 65);
            this.txtKonto.Name = "txtKonto";
            this.txtKonto.NullText = null;
            this.txtKonto.Size = new System.Drawing.Size(296, 20);
            this.txtKonto.TabIndex = 15;
            this.txtKonto.Tag = null;
            this.txtKonto.TextDetached = true;
            this.txtKonto.Value = "";
            this.txtKonto._CustomValidation += new Infra.Formy.ValidateControl(this.txtKonto__CustomValidation);
            // 
            // cmbAkcja
            // 
            this.cmbAkcja._NazwaPola = "Akcja w kontroli kręgu";
            this.cmbAkcja._PierwszaWartosc = 0;
            this.cmbAkcja._Wymagane = true;
            this.cmbAkcja.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAkcja.FormattingEnabled = true;
            this.cmbAkcja.Items.AddRange(new object[] {
            "+ : Uwzględnienie w kontroli kręgu",
            "- : Wyłączenie z kontroli kręgu"});
            this.cmbAkcja.Location = new System.Drawing.Point(160, 117);
            this.cmbAkcja.Name = "cmbAkcja";
            this.cmbAkcja.NullText = null;
            this.cmbAkcja.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbAkcja.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbAkcja.Size = new System.Drawing.Size(296, 21);
            this.cmbAkcja.TabIndex = 14;
            this.cmbAkcja.SelectedIndexChanged += new System.EventHandler(this.cmbAkcja_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 120);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Akcja w kontroli kręgu";
            // 
            // FrmKragKosztowyDefOkno2DM
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(699, 252);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.infraFormExtender1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmKragKosztowyDefOkno2DM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Definicja kręgu kosztowego - ";
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbolKregu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwaKregu)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKonto)).EndInit();
            this.ResumeLayout(false);
        }

        private Infra.Formy.InfraTextBox txtSymbolKregu;
        private Infra.Formy.InfraTextBox txtNazwaKregu;
        private Infra.Formy.InfraCombo cmbPozycja;
        private Infra.Formy.InfraCombo cmbDefinicja;
        private Infra.XInfra.KontrolkaKonto.KontrolkaKonto kntKonto;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private Infra.Formy.InfraCombo cmbAkcja;
        private System.Windows.Forms.Label label6;
        private Infra.Formy.InfraTextBox txtKonto;
        private System.Windows.Forms.Label label7;
    }
}
