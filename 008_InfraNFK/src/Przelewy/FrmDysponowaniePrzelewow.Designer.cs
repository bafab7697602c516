namespace Infra.NFK.Przelewy
{
    partial class FrmDysponowaniePrzelewow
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDysponowaniePrzelewow));
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbox = new System.Windows.Forms.GroupBox();
            this.chbHB = new System.Windows.Forms.CheckBox();
            this.chbFK = new System.Windows.Forms.CheckBox();
            this.chbKP = new System.Windows.Forms.CheckBox();
            this.labelNaglowek = new System.Windows.Forms.Label();
            this.pskXKonto = new Infra.Formy.ProstySlownikKontrolka();
            this.panelPrawy = new System.Windows.Forms.Panel();
            this.btnZmienDatePrzelewu = new System.Windows.Forms.Button();
            this.btnPrzekazaneDoBanku = new System.Windows.Forms.Button();
            this.btnBialeKontaWszystkie = new System.Windows.Forms.Button();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.btnZmienKonto = new System.Windows.Forms.Button();
            this.btnKopiuj = new System.Windows.Forms.Button();
            this.btnDopiszPlace = new System.Windows.Forms.Button();
            this.btnDopiszFK = new System.Windows.Forms.Button();
            this.btnZaznaczOdznacz = new System.Windows.Forms.Button();
            this.btnEksport = new System.Windows.Forms.Button();
            this.btnUsun = new System.Windows.Forms.Button();
            this.btnZmien = new System.Windows.Forms.Button();
            this.btnDopisz = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNazwaKTH1 = new System.Windows.Forms.TextBox();
            this.bs = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSDysponowaniePrzelewow();
            this.txtSyKth = new System.Windows.Forms.TextBox();
            this.txtSyslow = new System.Windows.Forms.TextBox();
            this.txtKonto = new System.Windows.Forms.TextBox();
            this.txtBank = new System.Windows.Forms.TextBox();
            this.txtTytulem = new System.Windows.Forms.TextBox();
            this.panelDolny = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtAdresKTH1 = new System.Windows.Forms.TextBox();
            this.txtAdresKTH2 = new System.Windows.Forms.TextBox();
            this.fbDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.labelIleZaznaczonych = new System.Windows.Forms.Label();
            this.labelSumaZaznaczonych = new System.Windows.Forms.Label();
            this.labelNFKDowod = new System.Windows.Forms.Label();
            this.labelKlasyfikacja = new System.Windows.Forms.Label();
            this.labelSplitPayment = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtNIP = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.fxGridWykaz = new Infra.Formy.InfraFlexGrid();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.gbox.SuspendLayout();
            this.panelPrawy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panelDolny.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fxGridWykaz)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbox);
            this.panel1.Controls.Add(this.labelNaglowek);
            this.panel1.Controls.Add(this.pskXKonto);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(970, 58);
            this.panel1.TabIndex = 6;
            // 
            // gbox
            // 
            this.gbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbox.Controls.Add(this.chbHB);
            this.gbox.Controls.Add(this.chbFK);
            this.gbox.Controls.Add(this.chbKP);
            this.gbox.Location = new System.Drawing.Point(797, 3);
            this.gbox.Name = "gbox";
            this.gbox.Size = new System.Drawing.Size(170, 48);
            this.gbox.TabIndex = 49;
            this.gbox.TabStop = false;
            this.gbox.Text = "Przelewy z systemu";
            this.gbox.UseCompatibleTextRendering = true;
            // 
            // chbHB
            // 
            this.chbHB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chbHB.AutoSize = true;
            this.chbHB.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.chbHB.Location = new System.Drawing.Point(62, 19);
            this.chbHB.Name = "chbHB";
            this.chbHB.Size = new System.Drawing.Size(49, 17);
            this.chbHB.TabIndex = 45;
            this.chbHB.Text = "NHB";
            this.chbHB.UseVisualStyleBackColor = false;
            // 
            // chbFK
            // 
            this.chbFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chbFK.AutoSize = true;
            this.chbFK.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.chbFK.Location = new System.Drawing.Point(8, 19);
            this.chbFK.Name = "chbFK";
            this.chbFK.Size = new System.Drawing.Size(47, 17);
            this.chbFK.TabIndex = 48;
            this.chbFK.Text = "NFK";
            this.chbFK.UseVisualStyleBackColor = false;
            // 
            // chbKP
            // 
            this.chbKP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chbKP.AutoSize = true;
            this.chbKP.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.chbKP.Location = new System.Drawing.Point(117, 19);
            this.chbKP.Name = "chbKP";
            this.chbKP.Size = new System.Drawing.Size(48, 17);
            this.chbKP.TabIndex = 47;
            this.chbKP.Text = "NKP";
            this.chbKP.UseVisualStyleBackColor = false;
            // 
            // labelNaglowek
            // 
            this.labelNaglowek.AutoSize = true;
            this.labelNaglowek.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelNaglowek.ForeColor = System.Drawing.SystemColors.Desktop;
            this.labelNaglowek.Location = new System.Drawing.Point(12, 9);
            this.labelNaglowek.Name = "labelNaglowek";
            this.labelNaglowek.Size = new System.Drawing.Size(70, 15);
            this.labelNaglowek.TabIndex = 0;
            this.labelNaglowek.Text = "Naglowek";
            // 
            // pskXKonto
            // 
            this.pskXKonto._MaskaInfra = false;
            this.pskXKonto._NazwaPola = "Konto bankowe";
            this.pskXKonto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pskXKonto.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskXKonto.CzlonPo = "";
            this.pskXKonto.CzlonPrzed = "";
            this.pskXKonto.EditMask = null;
            this.pskXKonto.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskXKonto.ForeColor = System.Drawing.SystemColors.Desktop;
            this.pskXKonto.KlasaDziedzinowa = "Infra.XInfra.XKontaBankowe";
            this.pskXKonto.Location = new System.Drawing.Point(16, 31);
            this.pskXKonto.MaxLength = 32767;
            this.pskXKonto.Name = "pskXKonto";
            this.pskXKonto.NullText = null;
            this.pskXKonto.PlikDLL = "XINFRA.DLL";
            this.pskXKonto.Size = new System.Drawing.Size(773, 20);
            this.pskXKonto.StosunekDlugosci = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pskXKonto.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskXKonto.StronaOpisu = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskXKonto.TabIndex = 26;
            this.pskXKonto.TabStop = false;
            this.pskXKonto.Wartosc = null;
            this.pskXKonto.OnSzukajClick += new Infra.Formy.Szukaj(this.pskXKonto_OnSzukajClick);
            // 
            // panelPrawy
            // 
            this.panelPrawy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPrawy.Controls.Add(this.btnZmienDatePrzelewu);
            this.panelPrawy.Controls.Add(this.btnPrzekazaneDoBanku);
            this.panelPrawy.Controls.Add(this.btnBialeKontaWszystkie);
            this.panelPrawy.Controls.Add(this.btnDrukuj);
            this.panelPrawy.Controls.Add(this.btnZmienKonto);
            this.panelPrawy.Controls.Add(this.btnKopiuj);
            this.panelPrawy.Controls.Add(this.btnDopiszPlace);
            this.panelPrawy.Controls.Add(this.btnDopiszFK);
            this.panelPrawy.Controls.Add(this.btnZaznaczOdznacz);
            this.panelPrawy.Controls.Add(this.btnEksport);
            this.panelPrawy.Controls.Add(this.btnUsun);
            this.panelPrawy.Controls.Add(this.btnZmien);
            this.panelPrawy.Controls.Add(this.btnDopisz);
            this.panelPrawy.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelPrawy.Location = new System.Drawing.Point(796, 0);
            this.panelPrawy.Name = "panelPrawy";
            this.panelPrawy.Size = new System.Drawing.Size(174, 498);
            this.panelPrawy.TabIndex = 9;
            // 
            // btnZmienDatePrzelewu
            // 
            this.btnZmienDatePrzelewu.Image = global::Infra.NFK.Properties.Resources._126_Edit_16x16_72;
            this.btnZmienDatePrzelewu.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZmienDatePrzelewu.Location = new System.Drawing.Point(8, 357);
            this.btnZmienDatePrzelewu.Name = "btnZmienDatePrzelewu";
            this.btnZmienDatePrzelewu.Size = new System.Drawing.Size(154, 23);
            this.btnZmienDatePrzelewu.TabIndex = 9;
            this.btnZmienDatePrzelewu.Text = "Zmień termin zapłaty";
            this.btnZmienDatePrzelewu.UseVisualStyleBackColor = true;
            this.btnZmienDatePrzelewu.Click += new System.EventHandler(this.btnZmienDatePrzelewu_Click);
            // 
            // btnPrzekazaneDoBanku
            // 
            this.btnPrzekazaneDoBanku.Image = global::Infra.NFK.Properties.Resources.epPokazDeklaracje;
            this.btnPrzekazaneDoBanku.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrzekazaneDoBanku.Location = new System.Drawing.Point(8, 445);
            this.btnPrzekazaneDoBanku.Name = "btnPrzekazaneDoBanku";
            this.btnPrzekazaneDoBanku.Size = new System.Drawing.Size(154, 23);
            this.btnPrzekazaneDoBanku.TabIndex = 12;
            this.btnPrzekazaneDoBanku.Text = "Przekazane do banku";
            this.btnPrzekazaneDoBanku.UseVisualStyleBackColor = true;
            this.btnPrzekazaneDoBanku.Click += new System.EventHandler(this.btnPrzekazaneDoBanku_Click);
            // 
            // btnBialeKontaWszystkie
            // 
            this.btnBialeKontaWszystkie.Image = ((System.Drawing.Image)(resources.GetObject("btnBialeKontaWszystkie.Image")));
            this.btnBialeKontaWszystkie.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBialeKontaWszystkie.Location = new System.Drawing.Point(8, 386);
            this.btnBialeKontaWszystkie.Name = "btnBialeKontaWszystkie";
            this.btnBialeKontaWszystkie.Size = new System.Drawing.Size(154, 23);
            this.btnBialeKontaWszystkie.TabIndex = 10;
            this.btnBialeKontaWszystkie.Text = "Białe konta";
            this.toolTip1.SetToolTip(this.btnBialeKontaWszystkie, "Sprawdz, czy konta z przelewów występują na białej liście");
            this.btnBialeKontaWszystkie.UseVisualStyleBackColor = true;
            this.btnBialeKontaWszystkie.Click += new System.EventHandler(this.btnBialeKontaWszystkie_Click);
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Image = global::Infra.NFK.Properties.Resources.Drukowanie;
            this.btnDrukuj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDrukuj.Location = new System.Drawing.Point(8, 299);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(154, 23);
            this.btnDrukuj.TabIndex = 7;
            this.btnDrukuj.Text = "D&rukuj";
            this.btnDrukuj.UseVisualStyleBackColor = true;
            this.btnDrukuj.Visible = false;
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // btnZmienKonto
            // 
            this.btnZmienKonto.Image = global::Infra.NFK.Properties.Resources.Tree;
            this.btnZmienKonto.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZmienKonto.Location = new System.Drawing.Point(8, 3);
            this.btnZmienKonto.Name = "btnZmienKonto";
            this.btnZmienKonto.Size = new System.Drawing.Size(154, 23);
            this.btnZmienKonto.TabIndex = 0;
            this.btnZmienKonto.Text = "Zmień &konto";
            this.btnZmienKonto.UseVisualStyleBackColor = true;
            this.btnZmienKonto.Click += new System.EventHandler(this.btnZmienKonto_Click);
            // 
            // btnKopiuj
            // 
            this.btnKopiuj.Image = global::Infra.NFK.Properties.Resources.CopyHS;
            this.btnKopiuj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnKopiuj.Location = new System.Drawing.Point(8, 156);
            this.btnKopiuj.Name = "btnKopiuj";
            this.btnKopiuj.Size = new System.Drawing.Size(154, 23);
            this.btnKopiuj.TabIndex = 4;
            this.btnKopiuj.Text = "Po&wiel";
            this.btnKopiuj.UseVisualStyleBackColor = true;
            this.btnKopiuj.Click += new System.EventHandler(this.btnKopiuj_Click);
            // 
            // btnDopiszPlace
            // 
            this.btnDopiszPlace.Image = global::Infra.NFK.Properties.Resources.Osoby_16;
            this.btnDopiszPlace.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDopiszPlace.Location = new System.Drawing.Point(8, 248);
            this.btnDopiszPlace.Name = "btnDopiszPlace";
            this.btnDopiszPlace.Size = new System.Drawing.Size(154, 23);
            this.btnDopiszPlace.TabIndex = 6;
            this.btnDopiszPlace.Text = "Dopisz przelew &pracownika";
            this.btnDopiszPlace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDopiszPlace.UseVisualStyleBackColor = true;
            this.btnDopiszPlace.Click += new System.EventHandler(this.btnDopiszPlace_Click);
            // 
            // btnDopiszFK
            // 
            this.btnDopiszFK.Image = global::Infra.NFK.Properties.Resources.gear_2;
            this.btnDopiszFK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDopiszFK.Location = new System.Drawing.Point(8, 219);
            this.btnDopiszFK.Name = "btnDopiszFK";
            this.btnDopiszFK.Size = new System.Drawing.Size(154, 23);
            this.btnDopiszFK.TabIndex = 5;
            this.btnDopiszFK.Text = "&Generuj z FK";
            this.btnDopiszFK.UseVisualStyleBackColor = true;
            this.btnDopiszFK.Click += new System.EventHandler(this.btnDopiszFK_Click);
            // 
            // btnZaznaczOdznacz
            // 
            this.btnZaznaczOdznacz.Image = global::Infra.NFK.Properties.Resources.CheckBoxHS;
            this.btnZaznaczOdznacz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZaznaczOdznacz.Location = new System.Drawing.Point(8, 328);
            this.btnZaznaczOdznacz.Name = "btnZaznaczOdznacz";
            this.btnZaznaczOdznacz.Size = new System.Drawing.Size(154, 23);
            this.btnZaznaczOdznacz.TabIndex = 8;
            this.btnZaznaczOdznacz.Text = "Zaznacz &wszystko";
            this.btnZaznaczOdznacz.UseVisualStyleBackColor = true;
            this.btnZaznaczOdznacz.Click += new System.EventHandler(this.btnZaznaczOdznacz_Click);
            // 
            // btnEksport
            // 
            this.btnEksport.Image = global::Infra.NFK.Properties.Resources.generuj;
            this.btnEksport.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEksport.Location = new System.Drawing.Point(8, 416);
            this.btnEksport.Name = "btnEksport";
            this.btnEksport.Size = new System.Drawing.Size(154, 23);
            this.btnEksport.TabIndex = 11;
            this.btnEksport.Text = "Program &bankowy";
            this.btnEksport.UseVisualStyleBackColor = true;
            this.btnEksport.Click += new System.EventHandler(this.btnEksport_Click);
            // 
            // btnUsun
            // 
            this.btnUsun.Image = global::Infra.NFK.Properties.Resources.Usuwanie;
            this.btnUsun.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUsun.Location = new System.Drawing.Point(8, 124);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(154, 23);
            this.btnUsun.TabIndex = 3;
            this.btnUsun.Text = "&Usuń";
            this.btnUsun.UseVisualStyleBackColor = true;
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
            // 
            // btnZmien
            // 
            this.btnZmien.Image = global::Infra.NFK.Properties.Resources.Modyfikacja;
            this.btnZmien.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZmien.Location = new System.Drawing.Point(8, 91);
            this.btnZmien.Name = "btnZmien";
            this.btnZmien.Size = new System.Drawing.Size(154, 23);
            this.btnZmien.TabIndex = 2;
            this.btnZmien.Text = "&Zmień";
            this.btnZmien.UseVisualStyleBackColor = true;
            this.btnZmien.Click += new System.EventHandler(this.btnZmien_Click);
            // 
            // btnDopisz
            // 
            this.btnDopisz.Image = global::Infra.NFK.Properties.Resources.Dopisywanie;
            this.btnDopisz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDopisz.Location = new System.Drawing.Point(8, 60);
            this.btnDopisz.Name = "btnDopisz";
            this.btnDopisz.Size = new System.Drawing.Size(154, 23);
            this.btnDopisz.TabIndex = 1;
            this.btnDopisz.Text = "&Dopisz";
            this.btnDopisz.UseVisualStyleBackColor = true;
            this.btnDopisz.Click += new System.EventHandler(this.btnDopisz_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Konto";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Tytułem";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Beneficjent";
            // 
            // txtNazwaKTH1
            // 
            this.txtNazwaKTH1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "CustNazwaPelna", true));
            this.txtNazwaKTH1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.txtNazwaKTH1.Location = new System.Drawing.Point(147, 60);
            this.txtNazwaKTH1.Name = "txtNazwaKTH1";
            this.txtNazwaKTH1.ReadOnly = true;
            this.txtNazwaKTH1.Size = new System.Drawing.Size(403, 20);
            this.txtNazwaKTH1.TabIndex = 41;
            this.txtNazwaKTH1.TabStop = false;
            // 
            // bs
            // 
            this.bs.DataMember = "HBDyspozycjePrzelewu";
            this.bs.DataSource = this.ds;
            this.bs.CurrentChanged += new System.EventHandler(this.bs_CurrentChanged);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSDysponowaniePrzelewow";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // txtSyKth
            // 
            this.txtSyKth.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "SyKth", true));
            this.txtSyKth.Location = new System.Drawing.Point(96, 60);
            this.txtSyKth.Name = "txtSyKth";
            this.txtSyKth.ReadOnly = true;
            this.txtSyKth.Size = new System.Drawing.Size(50, 20);
            this.txtSyKth.TabIndex = 20;
            this.txtSyKth.TabStop = false;
            // 
            // txtSyslow
            // 
            this.txtSyslow.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "SySlow", true));
            this.txtSyslow.Location = new System.Drawing.Point(66, 60);
            this.txtSyslow.Name = "txtSyslow";
            this.txtSyslow.ReadOnly = true;
            this.txtSyslow.Size = new System.Drawing.Size(30, 20);
            this.txtSyslow.TabIndex = 21;
            this.txtSyslow.TabStop = false;
            // 
            // txtKonto
            // 
            this.txtKonto.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "KontoKth", true));
            this.txtKonto.Location = new System.Drawing.Point(66, 104);
            this.txtKonto.Name = "txtKonto";
            this.txtKonto.ReadOnly = true;
            this.txtKonto.Size = new System.Drawing.Size(216, 20);
            this.txtKonto.TabIndex = 22;
            this.txtKonto.TabStop = false;
            // 
            // txtBank
            // 
            this.txtBank.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "KthBank", true));
            this.txtBank.Location = new System.Drawing.Point(288, 104);
            this.txtBank.Name = "txtBank";
            this.txtBank.ReadOnly = true;
            this.txtBank.Size = new System.Drawing.Size(384, 20);
            this.txtBank.TabIndex = 23;
            this.txtBank.TabStop = false;
            this.txtBank.TextChanged += new System.EventHandler(this.txtBank_TextChanged);
            // 
            // txtTytulem
            // 
            this.txtTytulem.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "Tytulem", true));
            this.txtTytulem.Location = new System.Drawing.Point(66, 127);
            this.txtTytulem.Multiline = true;
            this.txtTytulem.Name = "txtTytulem";
            this.txtTytulem.ReadOnly = true;
            this.txtTytulem.Size = new System.Drawing.Size(606, 42);
            this.txtTytulem.TabIndex = 24;
            this.txtTytulem.TabStop = false;
            this.txtTytulem.TextChanged += new System.EventHandler(this.txtTytulem_TextChanged);
            // 
            // panelDolny
            // 
            this.panelDolny.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDolny.Controls.Add(this.btnOK);
            this.panelDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDolny.Location = new System.Drawing.Point(0, 556);
            this.panelDolny.Name = "panelDolny";
            this.panelDolny.Size = new System.Drawing.Size(970, 43);
            this.panelDolny.TabIndex = 25;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(881, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtAdresKTH1
            // 
            this.txtAdresKTH1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "AdresKTH1", true));
            this.txtAdresKTH1.Location = new System.Drawing.Point(66, 81);
            this.txtAdresKTH1.Name = "txtAdresKTH1";
            this.txtAdresKTH1.ReadOnly = true;
            this.txtAdresKTH1.Size = new System.Drawing.Size(354, 20);
            this.txtAdresKTH1.TabIndex = 43;
            this.txtAdresKTH1.TabStop = false;
            this.txtAdresKTH1.TextChanged += new System.EventHandler(this.txtAdresKTH1_TextChanged);
            // 
            // txtAdresKTH2
            // 
            this.txtAdresKTH2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "AdresKTH2", true));
            this.txtAdresKTH2.Location = new System.Drawing.Point(420, 81);
            this.txtAdresKTH2.Name = "txtAdresKTH2";
            this.txtAdresKTH2.ReadOnly = true;
            this.txtAdresKTH2.Size = new System.Drawing.Size(251, 20);
            this.txtAdresKTH2.TabIndex = 44;
            this.txtAdresKTH2.TabStop = false;
            // 
            // fbDialog
            // 
            this.fbDialog.Description = "Wybierz katolog docelowy do wygenerowania przelewów";
            this.fbDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // labelIleZaznaczonych
            // 
            this.labelIleZaznaczonych.AutoSize = true;
            this.labelIleZaznaczonych.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelIleZaznaczonych.ForeColor = System.Drawing.SystemColors.Desktop;
            this.labelIleZaznaczonych.Location = new System.Drawing.Point(3, 10);
            this.labelIleZaznaczonych.Name = "labelIleZaznaczonych";
            this.labelIleZaznaczonych.Size = new System.Drawing.Size(104, 13);
            this.labelIleZaznaczonych.TabIndex = 45;
            this.labelIleZaznaczonych.Text = "Zaznaczonych: 0";
            // 
            // labelSumaZaznaczonych
            // 
            this.labelSumaZaznaczonych.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSumaZaznaczonych.ForeColor = System.Drawing.SystemColors.Desktop;
            this.labelSumaZaznaczonych.Location = new System.Drawing.Point(282, 10);
            this.labelSumaZaznaczonych.Name = "labelSumaZaznaczonych";
            this.labelSumaZaznaczonych.Size = new System.Drawing.Size(125, 13);
            this.labelSumaZaznaczonych.TabIndex = 46;
            this.labelSumaZaznaczonych.Text = "Suma: 0";
            this.labelSumaZaznaczonych.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNFKDowod
            // 
            this.labelNFKDowod.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "CustNrDowodu", true));
            this.labelNFKDowod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelNFKDowod.ForeColor = System.Drawing.Color.MidnightBlue;
            this.labelNFKDowod.Location = new System.Drawing.Point(68, 40);
            this.labelNFKDowod.Name = "labelNFKDowod";
            this.labelNFKDowod.Size = new System.Drawing.Size(130, 17);
            this.labelNFKDowod.TabIndex = 47;
            this.labelNFKDowod.Text = "nrdow";
            // 
            // labelKlasyfikacja
            // 
            this.labelKlasyfikacja.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "CustKlasyfikacja", true));
            this.labelKlasyfikacja.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelKlasyfikacja.ForeColor = System.Drawing.Color.MidnightBlue;
            this.labelKlasyfikacja.Location = new System.Drawing.Point(282, 40);
            this.labelKlasyfikacja.Name = "labelKlasyfikacja";
            this.labelKlasyfikacja.Size = new System.Drawing.Size(236, 17);
            this.labelKlasyfikacja.TabIndex = 48;
            this.labelKlasyfikacja.Text = "Klasyfikacja bud.";
            // 
            // labelSplitPayment
            // 
            this.labelSplitPayment.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "CustSP", true));
            this.labelSplitPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSplitPayment.ForeColor = System.Drawing.Color.MidnightBlue;
            this.labelSplitPayment.Location = new System.Drawing.Point(68, 23);
            this.labelSplitPayment.Name = "labelSplitPayment";
            this.labelSplitPayment.Size = new System.Drawing.Size(339, 17);
            this.labelSplitPayment.TabIndex = 49;
            this.labelSplitPayment.Text = "Split Payment";
            // 
            // txtNIP
            // 
            this.txtNIP.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "CustNIP", true));
            this.txtNIP.Location = new System.Drawing.Point(586, 60);
            this.txtNIP.Name = "txtNIP";
            this.txtNIP.ReadOnly = true;
            this.txtNIP.Size = new System.Drawing.Size(85, 20);
            this.txtNIP.TabIndex = 52;
            this.txtNIP.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panelPrawy);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 58);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(970, 498);
            this.panel2.TabIndex = 53;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.fxGridWykaz);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(796, 319);
            this.panel3.TabIndex = 10;
            // 
            // fxGridWykaz
            // 
            this.fxGridWykaz._PozwalajNaNiezaznaczoneWiersze = true;
            this.fxGridWykaz.AllowEditing = true;
            this.fxGridWykaz.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Free;
            this.fxGridWykaz.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.None;
            this.fxGridWykaz.AutoSearchDelay = 5D;
            this.fxGridWykaz.ColumnInfo = resources.GetString("fxGridWykaz.ColumnInfo");
            this.fxGridWykaz.DataSource = this.bs;
            this.fxGridWykaz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fxGridWykaz.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fxGridWykaz.FiltrIgnorujKolumne = null;
            this.fxGridWykaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fxGridWykaz.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.fxGridWykaz.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.fxGridWykaz.Location = new System.Drawing.Point(0, 0);
            this.fxGridWykaz.Name = "fxGridWykaz";
            this.fxGridWykaz.OriginalFilter = "";
            this.fxGridWykaz.Rows.Count = 2;
            this.fxGridWykaz.Rows.DefaultSize = 17;
            this.fxGridWykaz.Rows.Fixed = 2;
            this.fxGridWykaz.Size = new System.Drawing.Size(796, 319);
            this.fxGridWykaz.StyleInfo = resources.GetString("fxGridWykaz.StyleInfo");
            this.fxGridWykaz.TabIndex = 8;
            this.fxGridWykaz.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fxGridWykaz_OwnerDrawCell);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.labelIleZaznaczonych);
            this.panel4.Controls.Add(this.txtNIP);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.labelSplitPayment);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.labelKlasyfikacja);
            this.panel4.Controls.Add(this.txtNazwaKTH1);
            this.panel4.Controls.Add(this.labelNFKDowod);
            this.panel4.Controls.Add(this.txtSyKth);
            this.panel4.Controls.Add(this.labelSumaZaznaczonych);
            this.panel4.Controls.Add(this.txtSyslow);
            this.panel4.Controls.Add(this.txtKonto);
            this.panel4.Controls.Add(this.txtAdresKTH2);
            this.panel4.Controls.Add(this.txtBank);
            this.panel4.Controls.Add(this.txtAdresKTH1);
            this.panel4.Controls.Add(this.txtTytulem);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 319);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(796, 179);
            this.panel4.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(556, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 13);
            this.label1.TabIndex = 53;
            this.label1.Text = "NIP";
            // 
            // FrmDysponowaniePrzelewow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(970, 599);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelDolny);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDysponowaniePrzelewow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dysponowanie przelewów";
            this.Load += new System.EventHandler(this.FrmDysponowaniePrzelewow_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbox.ResumeLayout(false);
            this.gbox.PerformLayout();
            this.panelPrawy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panelDolny.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fxGridWykaz)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bs;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelNaglowek;
        private Infra.Formy.InfraFlexGrid fxGridWykaz;
        private System.Windows.Forms.Panel panelPrawy;
        private System.Windows.Forms.Button btnUsun;
        private System.Windows.Forms.Button btnZmien;
        private System.Windows.Forms.Button btnDopisz;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtNazwaKTH1;
        private System.Windows.Forms.TextBox txtSyKth;
        private System.Windows.Forms.TextBox txtSyslow;
        private System.Windows.Forms.TextBox txtKonto;
        private System.Windows.Forms.TextBox txtBank;
        private System.Windows.Forms.TextBox txtTytulem;
        private System.Windows.Forms.Panel panelDolny;
        private Infra.Formy.ProstySlownikKontrolka pskXKonto;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnEksport;
        private System.Windows.Forms.TextBox txtAdresKTH1;
        private System.Windows.Forms.TextBox txtAdresKTH2;
        private System.Windows.Forms.Button btnZaznaczOdznacz;
        private System.Windows.Forms.CheckBox chbHB;
        private System.Windows.Forms.CheckBox chbFK;
        private System.Windows.Forms.CheckBox chbKP;
        private System.Windows.Forms.FolderBrowserDialog fbDialog;
        private System.Windows.Forms.GroupBox gbox;
        private System.Windows.Forms.Label labelIleZaznaczonych;
        private System.Windows.Forms.Label labelSumaZaznaczonych;
        private System.Windows.Forms.Button btnDopiszFK;
        private System.Windows.Forms.Button btnDopiszPlace;
        private System.Windows.Forms.Button btnKopiuj;
        private DSDysponowaniePrzelewow ds;
        private System.Windows.Forms.Label labelNFKDowod;
        private System.Windows.Forms.Label labelKlasyfikacja;
        private System.Windows.Forms.Label labelSplitPayment;
        private System.Windows.Forms.Button btnZmienKonto;
        private System.Windows.Forms.Button btnDrukuj;
        private System.Windows.Forms.Button btnBialeKontaWszystkie;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtNIP;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPrzekazaneDoBanku;
        private System.Windows.Forms.Button btnZmienDatePrzelewu;
    }
}
