namespace Infra.NFK.ObceSystemy
{
    partial class FrmParametryDekTXT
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
            System.Windows.Forms.Label label1;
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnZapiszRaport = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.chBoxNadpiszKth = new System.Windows.Forms.CheckBox();
            this.pskSySlow = new Infra.Formy.ProstySlownikKontrolka();
            this.labelBledy = new System.Windows.Forms.Label();
            this.rTxtBox = new System.Windows.Forms.RichTextBox();
            this.btnPlik = new System.Windows.Forms.Button();
            this.txtPlik = new Infra.Formy.InfraTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.chkZerowe = new System.Windows.Forms.CheckBox();
            label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlik)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(5, 36);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(151, 39);
            label1.TabIndex = 40;
            label1.Text = "Symbol słownika FK\r\n(jeśli występują pozycje\r\n dot. kontrahenta/pracownika)";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnZapiszRaport);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 356);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(550, 29);
            this.panel1.TabIndex = 0;
            // 
            // btnZapiszRaport
            // 
            this.btnZapiszRaport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZapiszRaport.Image = global::Infra.NFK.Properties.Resources._126_Edit_16x16_72;
            this.btnZapiszRaport.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZapiszRaport.Location = new System.Drawing.Point(51, 3);
            this.btnZapiszRaport.Name = "btnZapiszRaport";
            this.btnZapiszRaport.Size = new System.Drawing.Size(105, 23);
            this.btnZapiszRaport.TabIndex = 3;
            this.btnZapiszRaport.Text = "Zapi&sz raport";
            this.btnZapiszRaport.UseVisualStyleBackColor = true;
            this.btnZapiszRaport.Visible = false;
            this.btnZapiszRaport.Click += new System.EventHandler(this.btnZapiszRaport_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(391, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(472, 3);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 0;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(12, 13);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 2;
            this.infraFormExtender1.TabStop = false;
            this.infraFormExtender1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkZerowe);
            this.panel2.Controls.Add(this.chBoxNadpiszKth);
            this.panel2.Controls.Add(label1);
            this.panel2.Controls.Add(this.pskSySlow);
            this.panel2.Controls.Add(this.labelBledy);
            this.panel2.Controls.Add(this.rTxtBox);
            this.panel2.Controls.Add(this.btnPlik);
            this.panel2.Controls.Add(this.txtPlik);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(550, 356);
            this.panel2.TabIndex = 1;
            // 
            // chBoxNadpiszKth
            // 
            this.chBoxNadpiszKth.AutoSize = true;
            this.chBoxNadpiszKth.Location = new System.Drawing.Point(13, 79);
            this.chBoxNadpiszKth.Name = "chBoxNadpiszKth";
            this.chBoxNadpiszKth.Size = new System.Drawing.Size(207, 17);
            this.chBoxNadpiszKth.TabIndex = 41;
            this.chBoxNadpiszKth.Text = "Nadpisz zapisane dane kontrahentów ";
            this.chBoxNadpiszKth.UseVisualStyleBackColor = true;
            // 
            // pskSySlow
            // 
            this.pskSySlow._MaskaInfra = false;
            this.pskSySlow._NazwaPola = "Symbol słownika ";
            this.pskSySlow.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskSySlow.CzlonPo = "";
            this.pskSySlow.CzlonPrzed = "";
            this.pskSySlow.EditMask = null;
            this.pskSySlow.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskSySlow.KlasaDziedzinowa = "Infra.XInfra.XNagObEw";
            this.pskSySlow.Location = new System.Drawing.Point(160, 38);
            this.pskSySlow.MaxLength = 32767;
            this.pskSySlow.Name = "pskSySlow";
            this.pskSySlow.NullText = null;
            this.pskSySlow.PlikDLL = "XInfra.dll";
            this.pskSySlow.Size = new System.Drawing.Size(317, 20);
            this.pskSySlow.StosunekDlugosci = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.pskSySlow.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSySlow.StronaOpisu = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSySlow.TabIndex = 39;
            this.pskSySlow.Wartosc = null;
            this.pskSySlow.Wymagane = false;
            this.pskSySlow.OnSzukajClick += new Infra.Formy.Szukaj(this.pskSySlow_OnSzukajClick);
            this.pskSySlow._CustomValidation += new Infra.Formy.ValidateControl(this.pskSySlow__CustomValidation);
            // 
            // labelBledy
            // 
            this.labelBledy.AutoSize = true;
            this.labelBledy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelBledy.Location = new System.Drawing.Point(190, 117);
            this.labelBledy.Name = "labelBledy";
            this.labelBledy.Size = new System.Drawing.Size(91, 13);
            this.labelBledy.TabIndex = 10;
            this.labelBledy.Text = "Raport błędów";
            this.labelBledy.Visible = false;
            // 
            // rTxtBox
            // 
            this.rTxtBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rTxtBox.Location = new System.Drawing.Point(0, 143);
            this.rTxtBox.Name = "rTxtBox";
            this.rTxtBox.ReadOnly = true;
            this.rTxtBox.ShowSelectionMargin = true;
            this.rTxtBox.Size = new System.Drawing.Size(550, 213);
            this.rTxtBox.TabIndex = 9;
            this.rTxtBox.Text = "";
            this.rTxtBox.Visible = false;
            this.rTxtBox.WordWrap = false;
            // 
            // btnPlik
            // 
            this.btnPlik.Location = new System.Drawing.Point(484, 11);
            this.btnPlik.Name = "btnPlik";
            this.btnPlik.Size = new System.Drawing.Size(32, 21);
            this.btnPlik.TabIndex = 8;
            this.btnPlik.Text = "...";
            this.btnPlik.UseVisualStyleBackColor = true;
            this.btnPlik.Click += new System.EventHandler(this.btnPlik_Click);
            // 
            // txtPlik
            // 
            this.txtPlik._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtPlik._NazwaPola = "Nazwa pliku tekstowego";
            this.txtPlik._PoleWymagane = true;
            this.txtPlik._PowiekszajPierwszaLitere = false;
            this.txtPlik.EditMask = null;
            this.txtPlik.ErrorInfo.ErrorMessage = "Nieprawidłowa wartość";
            this.txtPlik.ErrorInfo.ErrorMessageCaption = "Błąd";
            this.txtPlik.ErrorInfo.ShowErrorMessage = false;
            this.txtPlik.Location = new System.Drawing.Point(160, 12);
            this.txtPlik.Name = "txtPlik";
            this.txtPlik.NullText = null;
            this.txtPlik.Size = new System.Drawing.Size(317, 20);
            this.txtPlik.TabIndex = 3;
            this.txtPlik.Tag = null;
            this.txtPlik.Value = "";
            this.txtPlik._CustomValidation += new Infra.Formy.ValidateControl(this.txtPlik__CustomValidation);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Plik do wczytania";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Pliki tekstowe|*.txt";
            this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "TXT";
            this.saveFileDialog.FileName = "RAPORT";
            // 
            // chkZerowe
            // 
            this.chkZerowe.AutoSize = true;
            this.chkZerowe.Checked = true;
            this.chkZerowe.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkZerowe.Location = new System.Drawing.Point(13, 97);
            this.chkZerowe.Name = "chkZerowe";
            this.chkZerowe.Size = new System.Drawing.Size(244, 17);
            this.chkZerowe.TabIndex = 42;
            this.chkZerowe.Text = "Zgłaszaj zerowe kwoty po WN i MA jako błąd";
            this.chkZerowe.UseVisualStyleBackColor = true;
            // 
            // FrmParametryDekTXT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 385);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmParametryDekTXT";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pobranie dekretów z pliku tekstowego";
            this.Load += new System.EventHandler(this.FrmParametryDekTXT_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlik)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Button btnPlik;
        private Infra.Formy.InfraTextBox txtPlik;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.RichTextBox rTxtBox;
        private System.Windows.Forms.Label labelBledy;
        private System.Windows.Forms.Button btnZapiszRaport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private Infra.Formy.ProstySlownikKontrolka pskSySlow;
        private System.Windows.Forms.CheckBox chBoxNadpiszKth;
        private System.Windows.Forms.CheckBox chkZerowe;
    }
}
