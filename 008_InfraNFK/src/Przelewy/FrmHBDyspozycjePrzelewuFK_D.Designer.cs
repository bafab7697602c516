namespace Infra.NFK.Przelewy
{
    partial class FrmHBDyspozycjePrzelewuFK_D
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
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label5;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHBDyspozycjePrzelewuFK_D));
            this.labelTerminZaplaty = new System.Windows.Forms.Label();
            this.labelTytul = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabC = new System.Windows.Forms.TabControl();
            this.tab1Kth = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.pskXKonto = new Infra.Formy.ProstySlownikKontrolka();
            this.pskSyKth = new Infra.Formy.ProstySlownikKontrolka();
            this.pskSySlow = new Infra.Formy.ProstySlownikKontrolka();
            this.tabWieleKth = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlWyborObEw = new Infra.Formy.InfraExpanderPanel();
            this.lblWyborObEwStatus = new System.Windows.Forms.Label();
            this.lnkWyborObEw = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.infraFlexGrid1 = new Infra.Formy.InfraFlexGrid();
            this.bdsWybObEw = new System.Windows.Forms.BindingSource(this.components);
            this.dsWybObEw = new Infra.NFK.ZarzadzanieRaportami.DSWyborObEw();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnWybObEwZmien = new System.Windows.Forms.Button();
            this.btnWybObEwDopiszDefinicje = new System.Windows.Forms.Button();
            this.btnWybObEwUsun = new Infra.Formy.DropDownButton();
            this.btnWybObEwDopiszGrupe = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pskSySlow2 = new Infra.Formy.ProstySlownikKontrolka();
            this.pskSyKthOd = new Infra.Formy.ProstySlownikKontrolka();
            this.label6 = new System.Windows.Forms.Label();
            this.pskSyKthDo = new Infra.Formy.ProstySlownikKontrolka();
            this.datetimeTerminZaplatyDo = new Infra.Formy.InfraDateEdit();
            this.datetimeTerminZaplatyOd = new Infra.Formy.InfraDateEdit();
            this.labelTerminOdDo = new System.Windows.Forms.Label();
            this.ucWyborKontPanel1 = new Infra.NFK.ZarzadzanieRaportami.UcWyborKontPanel();
            this.btnRozrach = new System.Windows.Forms.Button();
            this.chbKumulacja = new System.Windows.Forms.CheckBox();
            this.chbKwotyDoTresci = new System.Windows.Forms.CheckBox();
            this.numKwota = new Infra.Formy.NumBox();
            this.datetimeTerminZaplaty = new Infra.Formy.InfraDateEdit();
            this.txtTytulem = new Infra.Formy.NazwaTextBox();
            this.chbSplitPayment = new System.Windows.Forms.CheckBox();
            this.labelSplit = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.tabC.SuspendLayout();
            this.tab1Kth.SuspendLayout();
            this.tabWieleKth.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborObEw)).BeginInit();
            this.pnlWyborObEw.ZawartoscGora.SuspendLayout();
            this.pnlWyborObEw.ZawartoscRozwinieta.SuspendLayout();
            this.pnlWyborObEw.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybObEw)).BeginInit();
            this.panel7.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datetimeTerminZaplatyDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datetimeTerminZaplatyOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datetimeTerminZaplaty)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(7, 425);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(68, 13);
            label3.TabIndex = 40;
            label3.Text = "Kwota razem";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(11, 90);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(35, 13);
            label4.TabIndex = 56;
            label4.Text = "Konto";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(11, 61);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(101, 13);
            label10.TabIndex = 52;
            label10.Text = "Symbol kontrahenta";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(8, 37);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(119, 13);
            label2.TabIndex = 56;
            label2.Text = "Przedział kontrahentów";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 7);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(103, 13);
            label5.TabIndex = 54;
            label5.Text = "Symbol słownika FK";
            // 
            // labelTerminZaplaty
            // 
            this.labelTerminZaplaty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTerminZaplaty.AutoSize = true;
            this.labelTerminZaplaty.Location = new System.Drawing.Point(7, 499);
            this.labelTerminZaplaty.Name = "labelTerminZaplaty";
            this.labelTerminZaplaty.Size = new System.Drawing.Size(77, 13);
            this.labelTerminZaplaty.TabIndex = 39;
            this.labelTerminZaplaty.Text = "Termin zapłaty";
            // 
            // labelTytul
            // 
            this.labelTytul.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTytul.AutoSize = true;
            this.labelTytul.Location = new System.Drawing.Point(7, 449);
            this.labelTytul.Name = "labelTytul";
            this.labelTytul.Size = new System.Drawing.Size(46, 13);
            this.labelTytul.TabIndex = 32;
            this.labelTytul.Text = "Tytułem";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 543);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(885, 39);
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
            this.btnAnuluj.Location = new System.Drawing.Point(799, 7);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 16;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(718, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabC
            // 
            this.tabC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabC.Controls.Add(this.tab1Kth);
            this.tabC.Controls.Add(this.tabWieleKth);
            this.tabC.Location = new System.Drawing.Point(3, 1);
            this.tabC.Name = "tabC";
            this.tabC.SelectedIndex = 0;
            this.tabC.Size = new System.Drawing.Size(882, 388);
            this.tabC.TabIndex = 49;
            this.tabC.SelectedIndexChanged += new System.EventHandler(this.tabC_SelectedIndexChanged);
            this.tabC.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabC_Selecting);
            // 
            // tab1Kth
            // 
            this.tab1Kth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tab1Kth.Controls.Add(this.label7);
            this.tab1Kth.Controls.Add(label4);
            this.tab1Kth.Controls.Add(this.pskXKonto);
            this.tab1Kth.Controls.Add(label10);
            this.tab1Kth.Controls.Add(this.pskSyKth);
            this.tab1Kth.Controls.Add(this.pskSySlow);
            this.tab1Kth.Location = new System.Drawing.Point(4, 22);
            this.tab1Kth.Name = "tab1Kth";
            this.tab1Kth.Padding = new System.Windows.Forms.Padding(3);
            this.tab1Kth.Size = new System.Drawing.Size(874, 362);
            this.tab1Kth.TabIndex = 1;
            this.tab1Kth.Text = "Jeden kontrahent z możliwością wyboru faktur";
            this.tab1Kth.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(103, 13);
            this.label7.TabIndex = 57;
            this.label7.Text = "Symbol słownika FK";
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
            this.pskXKonto.Location = new System.Drawing.Point(170, 83);
            this.pskXKonto.MaxLength = 32767;
            this.pskXKonto.Name = "pskXKonto";
            this.pskXKonto.NullText = null;
            this.pskXKonto.PlikDLL = "XINFRA.DLL";
            this.pskXKonto.Size = new System.Drawing.Size(463, 20);
            this.pskXKonto.StosunekDlugosci = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pskXKonto.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskXKonto.StronaOpisu = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskXKonto.TabIndex = 55;
            this.pskXKonto.TabStop = false;
            this.pskXKonto.Wartosc = null;
            this.pskXKonto.OnSzukajClick += new Infra.Formy.Szukaj(this.pskXKonto_OnSzukajClick);
            this.pskXKonto._CustomValidation += new Infra.Formy.ValidateControl(this.pskXKonto__CustomValidation);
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
            this.pskSyKth.Location = new System.Drawing.Point(170, 57);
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
            this.pskSyKth.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSyKth.StronaOpisu = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSyKth.TabIndex = 51;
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
            this.pskSySlow.Location = new System.Drawing.Point(170, 13);
            this.pskSySlow.MaxLength = 32767;
            this.pskSySlow.Name = "pskSySlow";
            this.pskSySlow.NullText = null;
            this.pskSySlow.PlikDLL = "XInfra.dll";
            this.pskSySlow.Size = new System.Drawing.Size(336, 20);
            this.pskSySlow.StosunekDlugosci = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.pskSySlow.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSySlow.StronaOpisu = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSySlow.TabIndex = 49;
            this.pskSySlow.Wartosc = null;
            this.pskSySlow.OnSzukajClick += new Infra.Formy.Szukaj(this.pskSySlow_OnSzukajClick);
            this.pskSySlow._CustomValidation += new Infra.Formy.ValidateControl(this.pskSySlow__CustomValidation);
            // 
            // tabWieleKth
            // 
            this.tabWieleKth.AutoScroll = true;
            this.tabWieleKth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabWieleKth.Controls.Add(this.tableLayoutPanel1);
            this.tabWieleKth.Location = new System.Drawing.Point(4, 22);
            this.tabWieleKth.Name = "tabWieleKth";
            this.tabWieleKth.Padding = new System.Windows.Forms.Padding(3);
            this.tabWieleKth.Size = new System.Drawing.Size(874, 362);
            this.tabWieleKth.TabIndex = 2;
            this.tabWieleKth.Text = "Przedział kontrahentów";
            this.tabWieleKth.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlWyborObEw, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucWyborKontPanel1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(849, 390);
            this.tableLayoutPanel1.TabIndex = 53;
            // 
            // pnlWyborObEw
            // 
            this.pnlWyborObEw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWyborObEw.Location = new System.Drawing.Point(3, 167);
            this.pnlWyborObEw.Name = "pnlWyborObEw";
            this.pnlWyborObEw.PokazPrzyciskZwijaniaRozwijania = false;
            this.pnlWyborObEw.Size = new System.Drawing.Size(843, 200);
            this.pnlWyborObEw.TabIndex = 62;
            // 
            // pnlWyborObEw.ZawartoscGora
            // 
            this.pnlWyborObEw.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.lblWyborObEwStatus);
            this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.lnkWyborObEw);
            this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.label8);
            this.pnlWyborObEw.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborObEw.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.pnlWyborObEw.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborObEw.ZawartoscGora.Name = "ZawartoscGora";
            this.pnlWyborObEw.ZawartoscGora.Size = new System.Drawing.Size(813, 30);
            this.pnlWyborObEw.ZawartoscGora.TabIndex = 0;
            // 
            // pnlWyborObEw.ZawartoscRozwinieta
            // 
            this.pnlWyborObEw.ZawartoscRozwinieta.Controls.Add(this.infraFlexGrid1);
            this.pnlWyborObEw.ZawartoscRozwinieta.Controls.Add(this.panel7);
            this.pnlWyborObEw.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborObEw.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.pnlWyborObEw.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborObEw.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.pnlWyborObEw.ZawartoscRozwinieta.Size = new System.Drawing.Size(843, 170);
            this.pnlWyborObEw.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // lblWyborObEwStatus
            // 
            this.lblWyborObEwStatus.AutoSize = true;
            this.lblWyborObEwStatus.Location = new System.Drawing.Point(255, 9);
            this.lblWyborObEwStatus.Name = "lblWyborObEwStatus";
            this.lblWyborObEwStatus.Size = new System.Drawing.Size(113, 13);
            this.lblWyborObEwStatus.TabIndex = 11;
            this.lblWyborObEwStatus.Text = "Wybór ob. ew. - status";
            // 
            // lnkWyborObEw
            // 
            this.lnkWyborObEw.AutoSize = true;
            this.lnkWyborObEw.Location = new System.Drawing.Point(148, 9);
            this.lnkWyborObEw.Name = "lnkWyborObEw";
            this.lnkWyborObEw.Size = new System.Drawing.Size(88, 13);
            this.lnkWyborObEw.TabIndex = 10;
            this.lnkWyborObEw.TabStop = true;
            this.lnkWyborObEw.Text = "Pobierz z definicji";
            this.lnkWyborObEw.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWyborObEw_LinkClicked);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Wybór obiektów ewid.";
            // 
            // infraFlexGrid1
            // 
            this.infraFlexGrid1.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictRows;
            this.infraFlexGrid1.AutoSearchDelay = 5D;
            this.infraFlexGrid1.ColumnInfo = resources.GetString("infraFlexGrid1.ColumnInfo");
            this.infraFlexGrid1.DataSource = this.bdsWybObEw;
            this.infraFlexGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infraFlexGrid1.FiltrIgnorujKolumne = null;
            this.infraFlexGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.infraFlexGrid1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.infraFlexGrid1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.infraFlexGrid1.Location = new System.Drawing.Point(0, 0);
            this.infraFlexGrid1.Name = "infraFlexGrid1";
            this.infraFlexGrid1.OriginalFilter = "";
            this.infraFlexGrid1.Rows.Count = 2;
            this.infraFlexGrid1.Rows.DefaultSize = 17;
            this.infraFlexGrid1.Rows.Fixed = 2;
            this.infraFlexGrid1.Size = new System.Drawing.Size(843, 141);
            this.infraFlexGrid1.StyleInfo = resources.GetString("infraFlexGrid1.StyleInfo");
            this.infraFlexGrid1.TabIndex = 4;
            // 
            // bdsWybObEw
            // 
            this.bdsWybObEw.DataMember = "FKWyborObEwDef";
            this.bdsWybObEw.DataSource = this.dsWybObEw;
            this.bdsWybObEw.Filter = "";
            this.bdsWybObEw.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bdsWybObEw_ListChanged);
            // 
            // dsWybObEw
            // 
            this.dsWybObEw.DataSetName = "DSWyborObEw";
            this.dsWybObEw.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnWybObEwZmien);
            this.panel7.Controls.Add(this.btnWybObEwDopiszDefinicje);
            this.panel7.Controls.Add(this.btnWybObEwUsun);
            this.panel7.Controls.Add(this.btnWybObEwDopiszGrupe);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 141);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(843, 29);
            this.panel7.TabIndex = 3;
            // 
            // btnWybObEwZmien
            // 
            this.btnWybObEwZmien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybObEwZmien.Location = new System.Drawing.Point(675, 3);
            this.btnWybObEwZmien.Name = "btnWybObEwZmien";
            this.btnWybObEwZmien.Size = new System.Drawing.Size(78, 23);
            this.btnWybObEwZmien.TabIndex = 3;
            this.btnWybObEwZmien.Text = "Zmień";
            this.btnWybObEwZmien.UseVisualStyleBackColor = true;
            this.btnWybObEwZmien.Click += new System.EventHandler(this.btnWybObEwZmien_Click);
            // 
            // btnWybObEwDopiszDefinicje
            // 
            this.btnWybObEwDopiszDefinicje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybObEwDopiszDefinicje.Location = new System.Drawing.Point(553, 3);
            this.btnWybObEwDopiszDefinicje.Name = "btnWybObEwDopiszDefinicje";
            this.btnWybObEwDopiszDefinicje.Size = new System.Drawing.Size(116, 23);
            this.btnWybObEwDopiszDefinicje.TabIndex = 2;
            this.btnWybObEwDopiszDefinicje.Text = "Dopi&sz definicję";
            this.btnWybObEwDopiszDefinicje.UseVisualStyleBackColor = true;
            this.btnWybObEwDopiszDefinicje.Click += new System.EventHandler(this.btnWybObEwDopiszDefinicje_Click);
            // 
            // btnWybObEwUsun
            // 
            this.btnWybObEwUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybObEwUsun.AutoSize = true;
            this.btnWybObEwUsun.ButtonText = "U&suń";
            this.btnWybObEwUsun.Commands = new string[] {
        "Usuń wiersz",
        "Usuń wszystko"};
            this.btnWybObEwUsun.Location = new System.Drawing.Point(759, 3);
            this.btnWybObEwUsun.Name = "btnWybObEwUsun";
            this.btnWybObEwUsun.Size = new System.Drawing.Size(75, 23);
            this.btnWybObEwUsun.TabIndex = 1;
            this.btnWybObEwUsun.Text = "U&suń";
            this.btnWybObEwUsun.UseVisualStyleBackColor = true;
            this.btnWybObEwUsun.CommandClick += new Infra.Formy.DropDownButton.DropDownClick(this.btnWybObEwUsun_CommandClick);
            // 
            // btnWybObEwDopiszGrupe
            // 
            this.btnWybObEwDopiszGrupe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybObEwDopiszGrupe.Location = new System.Drawing.Point(431, 3);
            this.btnWybObEwDopiszGrupe.Name = "btnWybObEwDopiszGrupe";
            this.btnWybObEwDopiszGrupe.Size = new System.Drawing.Size(116, 23);
            this.btnWybObEwDopiszGrupe.TabIndex = 0;
            this.btnWybObEwDopiszGrupe.Text = "Dopi&sz grupę";
            this.btnWybObEwDopiszGrupe.UseVisualStyleBackColor = true;
            this.btnWybObEwDopiszGrupe.Click += new System.EventHandler(this.btnWybObEwDopiszGrupe_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(label5);
            this.panel2.Controls.Add(this.pskSySlow2);
            this.panel2.Controls.Add(this.pskSyKthOd);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.pskSyKthDo);
            this.panel2.Controls.Add(this.datetimeTerminZaplatyDo);
            this.panel2.Controls.Add(this.datetimeTerminZaplatyOd);
            this.panel2.Controls.Add(this.labelTerminOdDo);
            this.panel2.Controls.Add(label2);
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(843, 122);
            this.panel2.TabIndex = 64;
            // 
            // pskSySlow2
            // 
            this.pskSySlow2._MaskaInfra = false;
            this.pskSySlow2._NazwaPola = "Symbol słownika ";
            this.pskSySlow2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskSySlow2.CzlonPo = "";
            this.pskSySlow2.CzlonPrzed = "";
            this.pskSySlow2.EditMask = null;
            this.pskSySlow2.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskSySlow2.KlasaDziedzinowa = "Infra.XInfra.XNagObEw";
            this.pskSySlow2.Location = new System.Drawing.Point(170, 7);
            this.pskSySlow2.MaxLength = 32767;
            this.pskSySlow2.Name = "pskSySlow2";
            this.pskSySlow2.NullText = null;
            this.pskSySlow2.PlikDLL = "XInfra.dll";
            this.pskSySlow2.Size = new System.Drawing.Size(336, 20);
            this.pskSySlow2.StosunekDlugosci = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.pskSySlow2.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSySlow2.StronaOpisu = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSySlow2.TabIndex = 53;
            this.pskSySlow2.Wartosc = null;
            this.pskSySlow2.OnSzukajClick += new Infra.Formy.Szukaj(this.pskSySlow_OnSzukajClick);
            this.pskSySlow2._CustomValidation += new Infra.Formy.ValidateControl(this.pskSySlow2__CustomValidation);
            // 
            // pskSyKthOd
            // 
            this.pskSyKthOd._MaskaInfra = true;
            this.pskSyKthOd._NazwaPola = "Symbol kontrahenta od";
            this.pskSyKthOd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskSyKthOd.CzlonPo = "";
            this.pskSyKthOd.CzlonPrzed = "";
            this.pskSyKthOd.EditMask = null;
            this.pskSyKthOd.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskSyKthOd.KlasaDziedzinowa = "Infra.XInfra.XSlKth";
            this.pskSyKthOd.Location = new System.Drawing.Point(170, 33);
            this.pskSyKthOd.MaskInfo.AutoTabWhenFilled = true;
            this.pskSyKthOd.MaskInfo.PromptChar = '0';
            this.pskSyKthOd.MaxLength = 32767;
            this.pskSyKthOd.Name = "pskSyKthOd";
            this.pskSyKthOd.NullText = "_______";
            this.pskSyKthOd.PlikDLL = "XInfra.dll";
            this.pskSyKthOd.Size = new System.Drawing.Size(336, 20);
            this.pskSyKthOd.StosunekDlugosci = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.pskSyKthOd.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSyKthOd.StronaOpisu = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSyKthOd.TabIndex = 55;
            this.pskSyKthOd.Wartosc = null;
            this.pskSyKthOd.Wymagane = false;
            this.pskSyKthOd.OnSzukajClick += new Infra.Formy.Szukaj(this.pskSyKthOd_OnSzukajClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(309, 91);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 61;
            this.label6.Text = "do";
            // 
            // pskSyKthDo
            // 
            this.pskSyKthDo._MaskaInfra = true;
            this.pskSyKthDo._NazwaPola = "Symbol kontrahenta do";
            this.pskSyKthDo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskSyKthDo.CzlonPo = "";
            this.pskSyKthDo.CzlonPrzed = "";
            this.pskSyKthDo.EditMask = null;
            this.pskSyKthDo.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskSyKthDo.KlasaDziedzinowa = "Infra.XInfra.XSlKth";
            this.pskSyKthDo.Location = new System.Drawing.Point(170, 59);
            this.pskSyKthDo.MaskInfo.AutoTabWhenFilled = true;
            this.pskSyKthDo.MaskInfo.PromptChar = '0';
            this.pskSyKthDo.MaxLength = 32767;
            this.pskSyKthDo.Name = "pskSyKthDo";
            this.pskSyKthDo.NullText = "_______";
            this.pskSyKthDo.PlikDLL = "XInfra.dll";
            this.pskSyKthDo.Size = new System.Drawing.Size(336, 20);
            this.pskSyKthDo.StosunekDlugosci = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.pskSyKthDo.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSyKthDo.StronaOpisu = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSyKthDo.TabIndex = 57;
            this.pskSyKthDo.Wartosc = null;
            this.pskSyKthDo.Wymagane = false;
            this.pskSyKthDo.OnSzukajClick += new Infra.Formy.Szukaj(this.pskSyKthDo_OnSzukajClick);
            // 
            // datetimeTerminZaplatyDo
            // 
            this.datetimeTerminZaplatyDo._NazwaPola = "Termin Zapłaty do";
            this.datetimeTerminZaplatyDo._Wymagane = true;
            this.datetimeTerminZaplatyDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.datetimeTerminZaplatyDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.datetimeTerminZaplatyDo.Calendar.FirstDayOfWeek = System.Windows.Forms.Day.Monday;
            this.datetimeTerminZaplatyDo.Calendar.ShowToday = true;
            this.datetimeTerminZaplatyDo.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.datetimeTerminZaplatyDo.EmptyAsNull = true;
            this.datetimeTerminZaplatyDo.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.datetimeTerminZaplatyDo.Location = new System.Drawing.Point(341, 88);
            this.datetimeTerminZaplatyDo.Name = "datetimeTerminZaplatyDo";
            this.datetimeTerminZaplatyDo.Size = new System.Drawing.Size(115, 20);
            this.datetimeTerminZaplatyDo.TabIndex = 60;
            this.datetimeTerminZaplatyDo.Tag = null;
            // 
            // datetimeTerminZaplatyOd
            // 
            this.datetimeTerminZaplatyOd._NazwaPola = "Termin zapłaty od";
            this.datetimeTerminZaplatyOd._Wymagane = true;
            this.datetimeTerminZaplatyOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.datetimeTerminZaplatyOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.datetimeTerminZaplatyOd.Calendar.FirstDayOfWeek = System.Windows.Forms.Day.Monday;
            this.datetimeTerminZaplatyOd.Calendar.ShowToday = true;
            this.datetimeTerminZaplatyOd.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.datetimeTerminZaplatyOd.EmptyAsNull = true;
            this.datetimeTerminZaplatyOd.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.datetimeTerminZaplatyOd.Location = new System.Drawing.Point(170, 88);
            this.datetimeTerminZaplatyOd.Name = "datetimeTerminZaplatyOd";
            this.datetimeTerminZaplatyOd.Size = new System.Drawing.Size(115, 20);
            this.datetimeTerminZaplatyOd.TabIndex = 58;
            this.datetimeTerminZaplatyOd.Tag = null;
            // 
            // labelTerminOdDo
            // 
            this.labelTerminOdDo.AutoSize = true;
            this.labelTerminOdDo.Location = new System.Drawing.Point(8, 91);
            this.labelTerminOdDo.Name = "labelTerminOdDo";
            this.labelTerminOdDo.Size = new System.Drawing.Size(92, 13);
            this.labelTerminOdDo.TabIndex = 59;
            this.labelTerminOdDo.Text = "Termin zapłaty od";
            // 
            // ucWyborKontPanel1
            // 
            this.ucWyborKontPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucWyborKontPanel1.Location = new System.Drawing.Point(3, 131);
            this.ucWyborKontPanel1.Name = "ucWyborKontPanel1";
            this.ucWyborKontPanel1.Size = new System.Drawing.Size(843, 30);
            this.ucWyborKontPanel1.TabIndex = 65;
            this.ucWyborKontPanel1.WyborKontSymbDef = "";
            // 
            // btnRozrach
            // 
            this.btnRozrach.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRozrach.Image = global::Infra.NFK.Properties.Resources.epPokazDeklaracje;
            this.btnRozrach.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRozrach.Location = new System.Drawing.Point(723, 396);
            this.btnRozrach.Name = "btnRozrach";
            this.btnRozrach.Size = new System.Drawing.Size(153, 49);
            this.btnRozrach.TabIndex = 14;
            this.btnRozrach.Text = "Pobierz rozrachunki";
            this.btnRozrach.UseVisualStyleBackColor = true;
            this.btnRozrach.Click += new System.EventHandler(this.btnRozrach_Click);
            // 
            // chbKumulacja
            // 
            this.chbKumulacja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chbKumulacja.AutoSize = true;
            this.chbKumulacja.Checked = true;
            this.chbKumulacja.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbKumulacja.Location = new System.Drawing.Point(12, 395);
            this.chbKumulacja.Name = "chbKumulacja";
            this.chbKumulacja.Size = new System.Drawing.Size(184, 17);
            this.chbKumulacja.TabIndex = 46;
            this.chbKumulacja.Text = "Kumuluj przelewy dla kontrahenta";
            this.chbKumulacja.UseVisualStyleBackColor = true;
            this.chbKumulacja.CheckedChanged += new System.EventHandler(this.chbKumulacja_CheckedChanged);
            // 
            // chbKwotyDoTresci
            // 
            this.chbKwotyDoTresci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chbKwotyDoTresci.AutoSize = true;
            this.chbKwotyDoTresci.Location = new System.Drawing.Point(201, 395);
            this.chbKwotyDoTresci.Name = "chbKwotyDoTresci";
            this.chbKwotyDoTresci.Size = new System.Drawing.Size(158, 17);
            this.chbKwotyDoTresci.TabIndex = 50;
            this.chbKwotyDoTresci.Text = "Kwoty dokumentów w treści";
            this.chbKwotyDoTresci.UseVisualStyleBackColor = true;
            // 
            // numKwota
            // 
            this.numKwota.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numKwota.Location = new System.Drawing.Point(131, 425);
            this.numKwota.Max = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numKwota.Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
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
            this.datetimeTerminZaplaty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.datetimeTerminZaplaty.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage2")));
            this.datetimeTerminZaplaty.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage2")));
            this.datetimeTerminZaplaty.Calendar.FirstDayOfWeek = System.Windows.Forms.Day.Monday;
            this.datetimeTerminZaplaty.Calendar.ShowToday = true;
            this.datetimeTerminZaplaty.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.datetimeTerminZaplaty.EmptyAsNull = true;
            this.datetimeTerminZaplaty.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.datetimeTerminZaplaty.Location = new System.Drawing.Point(131, 497);
            this.datetimeTerminZaplaty.Name = "datetimeTerminZaplaty";
            this.datetimeTerminZaplaty.Size = new System.Drawing.Size(115, 20);
            this.datetimeTerminZaplaty.TabIndex = 12;
            this.datetimeTerminZaplaty.Tag = null;
            // 
            // txtTytulem
            // 
            this.txtTytulem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTytulem.Location = new System.Drawing.Point(131, 452);
            this.txtTytulem.MaxLength = 200;
            this.txtTytulem.Multiline = true;
            this.txtTytulem.Name = "txtTytulem";
            this.txtTytulem.Size = new System.Drawing.Size(336, 42);
            this.txtTytulem.TabIndex = 11;
            // 
            // chbSplitPayment
            // 
            this.chbSplitPayment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chbSplitPayment.AutoSize = true;
            this.chbSplitPayment.Location = new System.Drawing.Point(367, 396);
            this.chbSplitPayment.Name = "chbSplitPayment";
            this.chbSplitPayment.Size = new System.Drawing.Size(90, 17);
            this.chbSplitPayment.TabIndex = 51;
            this.chbSplitPayment.Text = "Split Payment";
            this.chbSplitPayment.UseVisualStyleBackColor = true;
            this.chbSplitPayment.CheckedChanged += new System.EventHandler(this.chbSplitPayment_CheckedChanged);
            // 
            // labelSplit
            // 
            this.labelSplit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSplit.AutoSize = true;
            this.labelSplit.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelSplit.Location = new System.Drawing.Point(259, 425);
            this.labelSplit.Name = "labelSplit";
            this.labelSplit.Size = new System.Drawing.Size(68, 13);
            this.labelSplit.TabIndex = 52;
            this.labelSplit.Text = "Kwota razem";
            this.labelSplit.Visible = false;
            // 
            // FrmHBDyspozycjePrzelewuFK_D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(885, 582);
            this.Controls.Add(this.labelSplit);
            this.Controls.Add(this.chbSplitPayment);
            this.Controls.Add(this.chbKwotyDoTresci);
            this.Controls.Add(this.tabC);
            this.Controls.Add(this.numKwota);
            this.Controls.Add(this.chbKumulacja);
            this.Controls.Add(label3);
            this.Controls.Add(this.btnRozrach);
            this.Controls.Add(this.labelTerminZaplaty);
            this.Controls.Add(this.datetimeTerminZaplaty);
            this.Controls.Add(this.labelTytul);
            this.Controls.Add(this.txtTytulem);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHBDyspozycjePrzelewuFK_D";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dyspozycje przelewu - ";
            this.Load += new System.EventHandler(this.FrmHBDyspozycjePrzelewuFK_D_Load);
            this.panel1.ResumeLayout(false);
            this.tabC.ResumeLayout(false);
            this.tab1Kth.ResumeLayout(false);
            this.tab1Kth.PerformLayout();
            this.tabWieleKth.ResumeLayout(false);
            this.tabWieleKth.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlWyborObEw.ZawartoscGora.ResumeLayout(false);
            this.pnlWyborObEw.ZawartoscGora.PerformLayout();
            this.pnlWyborObEw.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborObEw)).EndInit();
            this.pnlWyborObEw.ResumeLayout(false);
            this.pnlWyborObEw.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybObEw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybObEw)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datetimeTerminZaplatyDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datetimeTerminZaplatyOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datetimeTerminZaplaty)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private Infra.Formy.NazwaTextBox txtTytulem;
        private Infra.Formy.NumBox numKwota;
        private Infra.Formy.InfraDateEdit datetimeTerminZaplaty;
        internal System.Windows.Forms.Label labelTytul;
        private System.Windows.Forms.TabControl tabC;
        private System.Windows.Forms.TabPage tab1Kth;
        private Infra.Formy.ProstySlownikKontrolka pskXKonto;
        private Infra.Formy.ProstySlownikKontrolka pskSyKth;
        private Infra.Formy.ProstySlownikKontrolka pskSySlow;
        private System.Windows.Forms.Button btnRozrach;
        private System.Windows.Forms.CheckBox chbKumulacja;
        internal System.Windows.Forms.Label labelTerminZaplaty;
        private System.Windows.Forms.TabPage tabWieleKth;
        private Infra.Formy.ProstySlownikKontrolka pskSyKthDo;
        private Infra.Formy.ProstySlownikKontrolka pskSyKthOd;
        private Infra.Formy.ProstySlownikKontrolka pskSySlow2;
        private Infra.Formy.InfraDateEdit datetimeTerminZaplatyDo;
        internal System.Windows.Forms.Label labelTerminOdDo;
        private Infra.Formy.InfraDateEdit datetimeTerminZaplatyOd;
        private System.Windows.Forms.CheckBox chbKwotyDoTresci;
        private System.Windows.Forms.CheckBox chbSplitPayment;
        private System.Windows.Forms.Label labelSplit;
        private System.Windows.Forms.Label label6;
        private Infra.Formy.InfraExpanderPanel pnlWyborObEw;
        private Infra.Formy.InfraFlexGrid infraFlexGrid1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btnWybObEwZmien;
        private System.Windows.Forms.Button btnWybObEwDopiszDefinicje;
        private Infra.Formy.DropDownButton btnWybObEwUsun;
        private System.Windows.Forms.Button btnWybObEwDopiszGrupe;
        private System.Windows.Forms.Label lblWyborObEwStatus;
        private System.Windows.Forms.LinkLabel lnkWyborObEw;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Infra.NFK.ZarzadzanieRaportami.DSWyborObEw dsWybObEw;
        private System.Windows.Forms.BindingSource bdsWybObEw;
        private Infra.NFK.ZarzadzanieRaportami.UcWyborKontPanel ucWyborKontPanel1;
    }
}
