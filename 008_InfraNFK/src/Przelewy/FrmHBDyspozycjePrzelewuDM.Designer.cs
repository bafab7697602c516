namespace Infra.NFK.Przelewy
{
    partial class FrmHBDyspozycjePrzelewuDM
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        ///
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
        /// Metoda wymagana dla obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label7;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHBDyspozycjePrzelewuDM));
            this.labelKlasyfikacjaB = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbKontrahent = new System.Windows.Forms.GroupBox();
            this.pskXKonto = new Infra.Formy.ProstySlownikKontrolka();
            this.pskSyKth = new Infra.Formy.ProstySlownikKontrolka();
            this.pskSySlow = new Infra.Formy.ProstySlownikKontrolka();
            this.numKwota = new Infra.Formy.NumBox();
            this.datetimeTerminZaplaty = new Infra.Formy.InfraDateEdit();
            this.txtTytulem = new Infra.Formy.NazwaTextBox();
            this.txtRozdzial = new System.Windows.Forms.TextBox();
            this.txtParagraf = new System.Windows.Forms.TextBox();
            this.chbSplitPayment = new System.Windows.Forms.CheckBox();
            this.numVAT = new Infra.Formy.NumbersTextBox();
            this.numNetto = new Infra.Formy.NumbersTextBox();
            this.txtDokument = new Infra.Formy.InfraTextBox();
            label8 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.gbKontrahent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datetimeTerminZaplaty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDokument)).BeginInit();
            this.SuspendLayout();
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(9, 179);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(46, 13);
            label8.TabIndex = 32;
            label8.Text = "Tytułem";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(103, 13);
            label1.TabIndex = 38;
            label1.Text = "Symbol słownika FK";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(8, 48);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(101, 13);
            label10.TabIndex = 40;
            label10.Text = "Symbol kontrahenta";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(9, 229);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(77, 13);
            label2.TabIndex = 39;
            label2.Text = "Termin zapłaty";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(9, 117);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(37, 13);
            label3.TabIndex = 40;
            label3.Text = "Kwota";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(9, 75);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(35, 13);
            label4.TabIndex = 42;
            label4.Text = "Konto";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(79, 147);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(33, 13);
            label5.TabIndex = 46;
            label5.Text = "Netto";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(225, 147);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(28, 13);
            label6.TabIndex = 48;
            label6.Text = "VAT";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(349, 147);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(56, 13);
            label7.TabIndex = 49;
            label7.Text = "Dokument";
            // 
            // labelKlasyfikacjaB
            // 
            this.labelKlasyfikacjaB.AutoSize = true;
            this.labelKlasyfikacjaB.Location = new System.Drawing.Point(259, 229);
            this.labelKlasyfikacjaB.Name = "labelKlasyfikacjaB";
            this.labelKlasyfikacjaB.Size = new System.Drawing.Size(118, 13);
            this.labelKlasyfikacjaB.TabIndex = 41;
            this.labelKlasyfikacjaB.Text = "Klasyfikacja budżetowa";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 255);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(635, 39);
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
            this.btnAnuluj.Image = ((System.Drawing.Image)(Infra.NFK.Properties.Resources.button_Anuluj));
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(549, 7);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 80;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = ((System.Drawing.Image)(Infra.NFK.Properties.Resources.button_OK));
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(468, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbKontrahent
            // 
            this.gbKontrahent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbKontrahent.Controls.Add(label4);
            this.gbKontrahent.Controls.Add(this.pskXKonto);
            this.gbKontrahent.Controls.Add(label10);
            this.gbKontrahent.Controls.Add(this.pskSyKth);
            this.gbKontrahent.Controls.Add(label1);
            this.gbKontrahent.Controls.Add(this.pskSySlow);
            this.gbKontrahent.Location = new System.Drawing.Point(3, -1);
            this.gbKontrahent.Name = "gbKontrahent";
            this.gbKontrahent.Size = new System.Drawing.Size(629, 112);
            this.gbKontrahent.TabIndex = 1;
            this.gbKontrahent.TabStop = false;
            this.gbKontrahent.Text = "Kontrahent";
            // 
            // pskXKonto
            // 
            this.pskXKonto._MaskaInfra = false;
            this.pskXKonto._NazwaPola = "Konto bankowe";
            this.pskXKonto.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskXKonto.CzlonPo = "";
            this.pskXKonto.CzlonPrzed = "";
            this.pskXKonto.EditMask = null;
            this.pskXKonto.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskXKonto.ForeColor = System.Drawing.SystemColors.Desktop;
            this.pskXKonto.KlasaDziedzinowa = "Infra.XInfra.XKontaBankowe";
            this.pskXKonto.Location = new System.Drawing.Point(115, 68);
            this.pskXKonto.MaxLength = 32767;
            this.pskXKonto.Name = "pskXKonto";
            this.pskXKonto.NullText = null;
            this.pskXKonto.PlikDLL = "XINFRA.DLL";
            this.pskXKonto.Size = new System.Drawing.Size(500, 20);
            this.pskXKonto.StosunekDlugosci = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pskXKonto.StronaBledow = Infra.Formy.StronaWyswietlania.Slownika;
            this.pskXKonto.StronaOpisu = Infra.Formy.StronaWyswietlania.Slownika;
            this.pskXKonto.TabIndex = 41;
            this.pskXKonto.TabStop = false;
            this.pskXKonto.Wartosc = null;
            this.pskXKonto.OnSzukajClick += new Infra.Formy.Szukaj(this.pskXKonto_OnSzukajClick);
            // 
            // pskSyKth
            // 
            this.pskSyKth._MaskaInfra = true;
            this.pskSyKth._NazwaPola = "Symbol kontrahenta";
            this.pskSyKth.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskSyKth.CzlonPo = "";
            this.pskSyKth.CzlonPrzed = "";
            this.pskSyKth.EditMask = null;
            this.pskSyKth.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskSyKth.KlasaDziedzinowa = "Infra.XInfra.XSlKth";
            this.pskSyKth.Location = new System.Drawing.Point(115, 42);
            this.pskSyKth.MaskInfo.AutoTabWhenFilled = true;
            this.pskSyKth.MaskInfo.PromptChar = '0';
            this.pskSyKth.MaxLength = 32767;
            this.pskSyKth.Name = "pskSyKth";
            this.pskSyKth.NullText = "_______";
            this.pskSyKth.PlikDLL = "XInfra.dll";
            this.pskSyKth.Size = new System.Drawing.Size(336, 20);
            this.pskSyKth.StosunekDlugosci = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.pskSyKth.StronaBledow = Infra.Formy.StronaWyswietlania.Slownika;
            this.pskSyKth.StronaOpisu = Infra.Formy.StronaWyswietlania.Slownika;
            this.pskSyKth.TabIndex = 39;
            this.pskSyKth.Wartosc = null;
            this.pskSyKth.Wymagane = false;
            this.pskSyKth.OnSzukajClick += new Infra.Formy.Szukaj(this.pskSyKth_OnSzukajClick);
            this.pskSyKth._CustomValidation += new Infra.Formy.ValidateControl(this.pskSyKth__CustomValidation);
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
            this.pskSySlow.Location = new System.Drawing.Point(115, 16);
            this.pskSySlow.MaxLength = 32767;
            this.pskSySlow.Name = "pskSySlow";
            this.pskSySlow.NullText = null;
            this.pskSySlow.PlikDLL = "XInfra.dll";
            this.pskSySlow.Size = new System.Drawing.Size(336, 20);
            this.pskSySlow.StosunekDlugosci = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.pskSySlow.StronaBledow = Infra.Formy.StronaWyswietlania.Slownika;
            this.pskSySlow.StronaOpisu = Infra.Formy.StronaWyswietlania.Slownika;
            this.pskSySlow.TabIndex = 37;
            this.pskSySlow.Wartosc = null;
            this.pskSySlow.Wymagane = false;
            this.pskSySlow.OnSzukajClick += new Infra.Formy.Szukaj(this.pskSySlow_OnSzukajClick);
            this.pskSySlow._CustomValidation += new Infra.Formy.ValidateControl(this.pskSySlow__CustomValidation);
            // 
            // numKwota
            // 
            this.numKwota.Location = new System.Drawing.Point(118, 117);
            this.numKwota.Max = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numKwota.Min = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.numKwota.Name = "numKwota";
            this.numKwota.Size = new System.Drawing.Size(100, 20);
            this.numKwota.TabIndex = 10;
            this.numKwota.Text = "0,00";
            this.numKwota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numKwota.Wartosc = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.numKwota.WykrzyknikZLewej = false;
            // 
            // datetimeTerminZaplaty
            // 
            this.datetimeTerminZaplaty._NazwaPola = "TerminZaplaty";
            this.datetimeTerminZaplaty._Wymagane = true;
            this.datetimeTerminZaplaty.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.datetimeTerminZaplaty.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.datetimeTerminZaplaty.Calendar.FirstDayOfWeek = System.Windows.Forms.Day.Monday;
            this.datetimeTerminZaplaty.Calendar.ShowToday = true;
            this.datetimeTerminZaplaty.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.datetimeTerminZaplaty.EmptyAsNull = true;
            this.datetimeTerminZaplaty.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.datetimeTerminZaplaty.Location = new System.Drawing.Point(118, 224);
            this.datetimeTerminZaplaty.Name = "datetimeTerminZaplaty";
            this.datetimeTerminZaplaty.Size = new System.Drawing.Size(115, 20);
            this.datetimeTerminZaplaty.TabIndex = 16;
            this.datetimeTerminZaplaty.Tag = null;
            // 
            // txtTytulem
            // 
            this.txtTytulem.Location = new System.Drawing.Point(118, 179);
            this.txtTytulem.MaxLength = 200;
            this.txtTytulem.Multiline = true;
            this.txtTytulem.Name = "txtTytulem";
            this.txtTytulem.Size = new System.Drawing.Size(426, 42);
            this.txtTytulem.TabIndex = 15;
            // 
            // txtRozdzial
            // 
            this.txtRozdzial.Location = new System.Drawing.Point(383, 226);
            this.txtRozdzial.MaxLength = 5;
            this.txtRozdzial.Name = "txtRozdzial";
            this.txtRozdzial.Size = new System.Drawing.Size(71, 20);
            this.txtRozdzial.TabIndex = 17;
            // 
            // txtParagraf
            // 
            this.txtParagraf.Location = new System.Drawing.Point(460, 226);
            this.txtParagraf.MaxLength = 4;
            this.txtParagraf.Name = "txtParagraf";
            this.txtParagraf.Size = new System.Drawing.Size(71, 20);
            this.txtParagraf.TabIndex = 18;
            // 
            // chbSplitPayment
            // 
            this.chbSplitPayment.AutoSize = true;
            this.chbSplitPayment.Location = new System.Drawing.Point(10, 145);
            this.chbSplitPayment.Name = "chbSplitPayment";
            this.chbSplitPayment.Size = new System.Drawing.Size(59, 17);
            this.chbSplitPayment.TabIndex = 11;
            this.chbSplitPayment.Text = "Split P.";
            this.chbSplitPayment.UseVisualStyleBackColor = true;
            this.chbSplitPayment.CheckedChanged += new System.EventHandler(this.chbSplitPayment_CheckedChanged);
            // 
            // numVAT
            // 
            this.numVAT._NazwaPola = "Kwota VAT";
            this.numVAT.FieldReference = "";
            this.numVAT.Location = new System.Drawing.Point(259, 144);
            this.numVAT.Name = "numVAT";
            this.numVAT.Size = new System.Drawing.Size(84, 20);
            this.numVAT.TabIndex = 13;
            this.numVAT._CustomValidation += new Infra.Formy.ValidateControl(this.numVAT__CustomValidation);
            // 
            // numNetto
            // 
            this.numNetto._NazwaPola = "Kwota Netto";
            this.numNetto.FieldReference = "";
            this.numNetto.Location = new System.Drawing.Point(118, 145);
            this.numNetto.Name = "numNetto";
            this.numNetto.Size = new System.Drawing.Size(100, 20);
            this.numNetto.TabIndex = 12;
            this.numNetto._CustomValidation += new Infra.Formy.ValidateControl(this.numNetto__CustomValidation);
            // 
            // txtDokument
            // 
            this.txtDokument._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtDokument._NazwaPola = "Numer dokumentu";
            this.txtDokument._PoleWymagane = false;
            this.txtDokument._PowiekszajPierwszaLitere = false;
            this.txtDokument.EditMask = null;
            this.txtDokument.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtDokument.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtDokument.ErrorInfo.ShowErrorMessage = false;
            this.txtDokument.Location = new System.Drawing.Point(427, 144);
            this.txtDokument.MaxLength = 30;
            this.txtDokument.Name = "txtDokument";
            this.txtDokument.NullText = null;
            this.txtDokument.Size = new System.Drawing.Size(117, 20);
            this.txtDokument.TabIndex = 14;
            this.txtDokument.Tag = null;
            this.txtDokument.Value = "";
            this.txtDokument._CustomValidation += new Infra.Formy.ValidateControl(this.txtDokument__CustomValidation);
            // 
            // FrmHBDyspozycjePrzelewuDM
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(635, 294);
            this.Controls.Add(this.txtDokument);
            this.Controls.Add(this.numNetto);
            this.Controls.Add(this.numVAT);
            this.Controls.Add(label7);
            this.Controls.Add(label6);
            this.Controls.Add(label5);
            this.Controls.Add(this.chbSplitPayment);
            this.Controls.Add(this.txtParagraf);
            this.Controls.Add(this.txtRozdzial);
            this.Controls.Add(this.labelKlasyfikacjaB);
            this.Controls.Add(this.numKwota);
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Controls.Add(this.datetimeTerminZaplaty);
            this.Controls.Add(this.gbKontrahent);
            this.Controls.Add(label8);
            this.Controls.Add(this.txtTytulem);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHBDyspozycjePrzelewuDM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dyspozycje przelewu - ";
            this.panel1.ResumeLayout(false);
            this.gbKontrahent.ResumeLayout(false);
            this.gbKontrahent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datetimeTerminZaplaty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDokument)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private Infra.Formy.NazwaTextBox txtTytulem;
        private System.Windows.Forms.GroupBox gbKontrahent;
        private Infra.Formy.ProstySlownikKontrolka pskSySlow;
        private Infra.Formy.ProstySlownikKontrolka pskSyKth;
        private Infra.Formy.InfraDateEdit datetimeTerminZaplaty;
        private Infra.Formy.NumBox numKwota;
        private Infra.Formy.ProstySlownikKontrolka pskXKonto;
        private System.Windows.Forms.TextBox txtRozdzial;
        private System.Windows.Forms.TextBox txtParagraf;
        private System.Windows.Forms.Label labelKlasyfikacjaB;
        private System.Windows.Forms.CheckBox chbSplitPayment;
        private Infra.Formy.NumbersTextBox numVAT;
        private Infra.Formy.NumbersTextBox numNetto;
        private Infra.Formy.InfraTextBox txtDokument;
    }
}
