namespace Infra.NFK.Przelewy
{
    partial class FrmHBDyspozycjePrzelewuKP_D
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
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHBDyspozycjePrzelewuKP_D));
            this.panel1 = new System.Windows.Forms.Panel();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbKontrahent = new System.Windows.Forms.GroupBox();
            this.pskXKonto = new Infra.Formy.ProstySlownikKontrolka();
            this.pskNrEwid = new Infra.Formy.ProstySlownikKontrolka();
            this.pskSySlow = new Infra.Formy.ProstySlownikKontrolka();
            this.numKwota = new Infra.Formy.NumBox();
            this.datetimeTerminZaplaty = new Infra.Formy.InfraDateEdit();
            this.txtTytulem = new Infra.Formy.NazwaTextBox();
            label8 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.gbKontrahent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datetimeTerminZaplaty)).BeginInit();
            this.SuspendLayout();
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(9, 144);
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
            label1.Size = new System.Drawing.Size(87, 13);
            label1.TabIndex = 38;
            label1.Text = "Symbol słownika";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(8, 48);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(99, 13);
            label10.TabIndex = 40;
            label10.Text = "Numer ewidencyjny";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(9, 194);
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
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 224);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(630, 39);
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
            this.btnAnuluj.Location = new System.Drawing.Point(544, 7);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 15;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(463, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbKontrahent
            // 
            this.gbKontrahent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbKontrahent.Controls.Add(label4);
            this.gbKontrahent.Controls.Add(this.pskXKonto);
            this.gbKontrahent.Controls.Add(label10);
            this.gbKontrahent.Controls.Add(this.pskNrEwid);
            this.gbKontrahent.Controls.Add(label1);
            this.gbKontrahent.Controls.Add(this.pskSySlow);
            this.gbKontrahent.Location = new System.Drawing.Point(3, -1);
            this.gbKontrahent.Name = "gbKontrahent";
            this.gbKontrahent.Size = new System.Drawing.Size(624, 112);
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
            this.pskXKonto.ForeColor = System.Drawing.SystemColors.Desktop;
            this.pskXKonto.KlasaDziedzinowa = "Infra.XInfra.XKP.XKOPBank";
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
            this.pskXKonto.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskXKonto.StronaOpisu = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskXKonto.TabIndex = 41;
            this.pskXKonto.TabStop = false;
            this.pskXKonto.Wartosc = null;
            this.pskXKonto.OnSzukajClick += new Infra.Formy.Szukaj(this.pskXKonto_OnSzukajClick);
            this.pskXKonto._CustomValidation += new Infra.Formy.ValidateControl(this.pskXKonto__CustomValidation);
            // 
            // pskNrEwid
            // 
            this.pskNrEwid._MaskaInfra = true;
            this.pskNrEwid._NazwaPola = "Numer ewidencyjny";
            this.pskNrEwid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskNrEwid.CzlonPo = "";
            this.pskNrEwid.CzlonPrzed = "";
            this.pskNrEwid.EditMask = null;
            this.pskNrEwid.KlasaDziedzinowa = "Infra.XInfra.XKP.XKOP";
            this.pskNrEwid.Location = new System.Drawing.Point(115, 42);
            this.pskNrEwid.MaskInfo.AutoTabWhenFilled = true;
            this.pskNrEwid.MaskInfo.PromptChar = '0';
            this.pskNrEwid.MaxLength = 32767;
            this.pskNrEwid.Name = "pskNrEwid";
            this.pskNrEwid.NullText = "_______";
            this.pskNrEwid.PlikDLL = "XInfra.dll";
            this.pskNrEwid.Size = new System.Drawing.Size(336, 20);
            this.pskNrEwid.StosunekDlugosci = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.pskNrEwid.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskNrEwid.StronaOpisu = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskNrEwid.TabIndex = 39;
            this.pskNrEwid.Wartosc = null;
            this.pskNrEwid.Wymagane = false;
            this.pskNrEwid.OnSzukajClick += new Infra.Formy.Szukaj(this.pskNrEwid_OnSzukajClick);
            this.pskNrEwid._CustomValidation += new Infra.Formy.ValidateControl(this.pskNrEwid__CustomValidation);
            // 
            // pskSySlow
            // 
            this.pskSySlow._MaskaInfra = false;
            this.pskSySlow._NazwaPola = "Symbol słownika ";
            this.pskSySlow.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskSySlow.CzlonPo = "";
            this.pskSySlow.CzlonPrzed = "";
            this.pskSySlow.EditMask = null;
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
            this.pskSySlow.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSySlow.StronaOpisu = Infra.Formy.StronaWyswietlania.Prawa;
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
            this.numKwota.Validating += new System.ComponentModel.CancelEventHandler(this.numKwota_Validating);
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
            this.datetimeTerminZaplaty.Location = new System.Drawing.Point(118, 189);
            this.datetimeTerminZaplaty.Name = "datetimeTerminZaplaty";
            this.datetimeTerminZaplaty.Size = new System.Drawing.Size(115, 20);
            this.datetimeTerminZaplaty.TabIndex = 12;
            this.datetimeTerminZaplaty.Tag = null;
            // 
            // txtTytulem
            // 
            this.txtTytulem.Location = new System.Drawing.Point(118, 144);
            this.txtTytulem.MaxLength = 200;
            this.txtTytulem.Multiline = true;
            this.txtTytulem.Name = "txtTytulem";
            this.txtTytulem.Size = new System.Drawing.Size(336, 42);
            this.txtTytulem.TabIndex = 11;
            // 
            // FrmHBDyspozycjePrzelewuKP_D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 263);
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
            this.Name = "FrmHBDyspozycjePrzelewuKP_D";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dyspozycje przelewu - ";
            this.panel1.ResumeLayout(false);
            this.gbKontrahent.ResumeLayout(false);
            this.gbKontrahent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datetimeTerminZaplaty)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private Infra.Formy.NazwaTextBox txtTytulem;
        private System.Windows.Forms.GroupBox gbKontrahent;
        private Infra.Formy.ProstySlownikKontrolka pskSySlow;
        private Infra.Formy.ProstySlownikKontrolka pskNrEwid;
        private Infra.Formy.InfraDateEdit datetimeTerminZaplaty;
        private Infra.Formy.NumBox numKwota;
        private Infra.Formy.ProstySlownikKontrolka pskXKonto;
    }
}
