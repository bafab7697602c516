namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
	partial class FrmWplywyIWydatki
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWplywyIWydatki));
			this.label1 = new System.Windows.Forms.Label();
			this.rbRdZestWplywy = new System.Windows.Forms.RadioButton();
			this.rbRdZestWydatki = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.rbRodzGrupTerminy = new System.Windows.Forms.RadioButton();
			this.rbRodzGrupKontrah = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlPrzyciski = new System.Windows.Forms.FlowLayoutPanel();
			this.btnPokaz = new System.Windows.Forms.Button();
			this.btnDrukuj = new System.Windows.Forms.Button();
			this.btnWyborOpcji = new System.Windows.Forms.Button();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmbWalutaRozliczeniowa = new System.Windows.Forms.ComboBox();
			this.bdsWaluta = new System.Windows.Forms.BindingSource(this.components);
			this.label6 = new System.Windows.Forms.Label();
			this.chkDrukowacFaktury = new System.Windows.Forms.CheckBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.ideZakresDo = new Infra.Formy.InfraDateEdit();
			this.ideZakresOd = new Infra.Formy.InfraDateEdit();
			this.pnlWyborDokumentow = new Infra.Formy.InfraExpanderPanel();
			this.lblWyborDokStatus = new System.Windows.Forms.Label();
			this.lnkWyborDok = new System.Windows.Forms.LinkLabel();
			this.lblWyborDokumentowOpis = new System.Windows.Forms.Label();
			this.dgDefWybDok = new Infra.Formy.InfraFlexGrid();
			this.bdsWybDok = new System.Windows.Forms.BindingSource(this.components);
			this.dsWybDok = new Infra.NFK.ZarzadzanieRaportami.DSWybDok();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnWybDokDopisz = new System.Windows.Forms.Button();
			this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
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
			this.ucWyborKontPanel1 = new Infra.NFK.ZarzadzanieRaportami.UcWyborKontPanel();
			this.walWaluta = new Infra.Formy.KomponentDoWalidacji(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.pnlPrzyciski.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bdsWaluta)).BeginInit();
			this.panel5.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ideZakresDo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ideZakresOd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlWyborDokumentow)).BeginInit();
			this.pnlWyborDokumentow.ZawartoscGora.SuspendLayout();
			this.pnlWyborDokumentow.ZawartoscRozwinieta.SuspendLayout();
			this.pnlWyborDokumentow.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).BeginInit();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlWyborObEw)).BeginInit();
			this.pnlWyborObEw.ZawartoscGora.SuspendLayout();
			this.pnlWyborObEw.ZawartoscRozwinieta.SuspendLayout();
			this.pnlWyborObEw.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWybObEw)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWybObEw)).BeginInit();
			this.panel7.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(101, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Rodzaj zestawienia:";
			// 
			// rbRdZestWplywy
			// 
			this.rbRdZestWplywy.AutoSize = true;
			this.rbRdZestWplywy.Checked = true;
			this.rbRdZestWplywy.Location = new System.Drawing.Point(3, 3);
			this.rbRdZestWplywy.Name = "rbRdZestWplywy";
			this.rbRdZestWplywy.Size = new System.Drawing.Size(202, 17);
			this.rbRdZestWplywy.TabIndex = 0;
			this.rbRdZestWplywy.TabStop = true;
			this.rbRdZestWplywy.Text = "Symulacja przewidywanych wpływów";
			this.rbRdZestWplywy.UseVisualStyleBackColor = true;
			// 
			// rbRdZestWydatki
			// 
			this.rbRdZestWydatki.AutoSize = true;
			this.rbRdZestWydatki.Location = new System.Drawing.Point(3, 26);
			this.rbRdZestWydatki.Name = "rbRdZestWydatki";
			this.rbRdZestWydatki.Size = new System.Drawing.Size(205, 17);
			this.rbRdZestWydatki.TabIndex = 1;
			this.rbRdZestWydatki.Text = "Symulacja przewidywanych wydatków";
			this.rbRdZestWydatki.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 67);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(101, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Rodzaj grupowania:";
			// 
			// rbRodzGrupTerminy
			// 
			this.rbRodzGrupTerminy.AutoSize = true;
			this.rbRodzGrupTerminy.Checked = true;
			this.rbRodzGrupTerminy.Location = new System.Drawing.Point(3, 3);
			this.rbRodzGrupTerminy.Name = "rbRodzGrupTerminy";
			this.rbRodzGrupTerminy.Size = new System.Drawing.Size(189, 17);
			this.rbRodzGrupTerminy.TabIndex = 0;
			this.rbRodzGrupTerminy.TabStop = true;
			this.rbRodzGrupTerminy.Text = "Wykaz według terminów płatności";
			this.rbRodzGrupTerminy.UseVisualStyleBackColor = true;
			// 
			// rbRodzGrupKontrah
			// 
			this.rbRodzGrupKontrah.AutoSize = true;
			this.rbRodzGrupKontrah.Location = new System.Drawing.Point(3, 26);
			this.rbRodzGrupKontrah.Name = "rbRodzGrupKontrah";
			this.rbRodzGrupKontrah.Size = new System.Drawing.Size(165, 17);
			this.rbRodzGrupKontrah.TabIndex = 1;
			this.rbRodzGrupKontrah.Text = "Wykaz według kontrahentów";
			this.rbRodzGrupKontrah.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 150);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(344, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Obliczenia dla rozrachunów, których termin zapłaty przypada w okresie:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(109, 174);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(22, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "od:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(309, 174);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(22, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "do:";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.pnlPrzyciski, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 569F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(671, 569);
			this.tableLayoutPanel1.TabIndex = 15;
			// 
			// pnlPrzyciski
			// 
			this.pnlPrzyciski.AutoSize = true;
			this.pnlPrzyciski.Controls.Add(this.btnPokaz);
			this.pnlPrzyciski.Controls.Add(this.btnDrukuj);
			this.pnlPrzyciski.Controls.Add(this.btnWyborOpcji);
			this.pnlPrzyciski.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPrzyciski.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.pnlPrzyciski.Location = new System.Drawing.Point(590, 0);
			this.pnlPrzyciski.Margin = new System.Windows.Forms.Padding(0);
			this.pnlPrzyciski.Name = "pnlPrzyciski";
			this.pnlPrzyciski.Size = new System.Drawing.Size(81, 569);
			this.pnlPrzyciski.TabIndex = 52;
			// 
			// btnPokaz
			// 
			this.btnPokaz.Enabled = false;
			this.btnPokaz.Location = new System.Drawing.Point(3, 3);
			this.btnPokaz.Name = "btnPokaz";
			this.btnPokaz.Size = new System.Drawing.Size(75, 23);
			this.btnPokaz.TabIndex = 4;
			this.btnPokaz.Text = "&Excel";
			this.btnPokaz.UseVisualStyleBackColor = true;
			this.btnPokaz.Visible = false;
			this.btnPokaz.Click += new System.EventHandler(this.btnPokaz_Click);
			// 
			// btnDrukuj
			// 
			this.btnDrukuj.Location = new System.Drawing.Point(3, 32);
			this.btnDrukuj.Name = "btnDrukuj";
			this.btnDrukuj.Size = new System.Drawing.Size(75, 23);
			this.btnDrukuj.TabIndex = 5;
			this.btnDrukuj.Text = "&Drukuj";
			this.btnDrukuj.UseVisualStyleBackColor = true;
			this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
			// 
			// btnWyborOpcji
			// 
			this.btnWyborOpcji.Location = new System.Drawing.Point(3, 61);
			this.btnWyborOpcji.Name = "btnWyborOpcji";
			this.btnWyborOpcji.Size = new System.Drawing.Size(75, 23);
			this.btnWyborOpcji.TabIndex = 6;
			this.btnWyborOpcji.Text = "Wybór &opcji";
			this.btnWyborOpcji.UseVisualStyleBackColor = true;
			this.btnWyborOpcji.Visible = false;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel2.AutoScroll = true;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.pnlWyborDokumentow, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.pnlWyborObEw, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.ucWyborKontPanel1, 0, 3);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 5;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.Size = new System.Drawing.Size(584, 563);
			this.tableLayoutPanel2.TabIndex = 53;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.cmbWalutaRozliczeniowa);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.chkDrukowacFaktury);
			this.panel1.Controls.Add(this.panel5);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.ideZakresDo);
			this.panel1.Controls.Add(this.ideZakresOd);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(584, 232);
			this.panel1.TabIndex = 0;
			// 
			// cmbWalutaRozliczeniowa
			// 
			this.cmbWalutaRozliczeniowa.DataSource = this.bdsWaluta;
			this.cmbWalutaRozliczeniowa.DisplayMember = "Kod";
			this.cmbWalutaRozliczeniowa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWalutaRozliczeniowa.FormattingEnabled = true;
			this.cmbWalutaRozliczeniowa.Location = new System.Drawing.Point(152, 200);
			this.cmbWalutaRozliczeniowa.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.cmbWalutaRozliczeniowa.Name = "cmbWalutaRozliczeniowa";
			this.cmbWalutaRozliczeniowa.Size = new System.Drawing.Size(137, 21);
			this.cmbWalutaRozliczeniowa.TabIndex = 11;
			this.cmbWalutaRozliczeniowa.ValueMember = "Kod";
			// 
			// bdsWaluta
			// 
			this.bdsWaluta.DataSource = typeof(Infra.Typy.KodOpis);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 203);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(110, 13);
			this.label6.TabIndex = 10;
			this.label6.Text = "Waluta rozliczeniowa:";
			// 
			// chkDrukowacFaktury
			// 
			this.chkDrukowacFaktury.AutoSize = true;
			this.chkDrukowacFaktury.Location = new System.Drawing.Point(152, 125);
			this.chkDrukowacFaktury.Name = "chkDrukowacFaktury";
			this.chkDrukowacFaktury.Size = new System.Drawing.Size(110, 17);
			this.chkDrukowacFaktury.TabIndex = 4;
			this.chkDrukowacFaktury.Text = "Drukować faktury";
			this.chkDrukowacFaktury.UseVisualStyleBackColor = true;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.rbRodzGrupTerminy);
			this.panel5.Controls.Add(this.rbRodzGrupKontrah);
			this.panel5.Location = new System.Drawing.Point(149, 62);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(336, 52);
			this.panel5.TabIndex = 3;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.rbRdZestWplywy);
			this.panel2.Controls.Add(this.rbRdZestWydatki);
			this.panel2.Location = new System.Drawing.Point(149, 6);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(336, 50);
			this.panel2.TabIndex = 1;
			// 
			// ideZakresDo
			// 
			this.ideZakresDo._NazwaPola = "Zakres dat do";
			this.ideZakresDo._Wymagane = true;
			this.ideZakresDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
			this.ideZakresDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
			this.ideZakresDo.Calendar.UIStrings.Content = new string[] {
				"&Clear:&Wyczyść",
				"&Today:&Dziś"};
			this.ideZakresDo.EmptyAsNull = true;
			this.ideZakresDo.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
			this.ideZakresDo.Location = new System.Drawing.Point(349, 171);
			this.ideZakresDo.Name = "ideZakresDo";
			this.ideZakresDo.Size = new System.Drawing.Size(136, 20);
			this.ideZakresDo.TabIndex = 9;
			this.ideZakresDo.Tag = null;
			this.ideZakresDo._CustomValidation += new Infra.Formy.ValidateControl(this.ideZakresDo__CustomValidation);
			// 
			// ideZakresOd
			// 
			this.ideZakresOd._NazwaPola = "Zakres dat od";
			this.ideZakresOd._Wymagane = true;
			this.ideZakresOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
			this.ideZakresOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
			this.ideZakresOd.Calendar.UIStrings.Content = new string[] {
				"&Clear:&Wyczyść",
				"&Today:&Dziś"};
			this.ideZakresOd.EmptyAsNull = true;
			this.ideZakresOd.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
			this.ideZakresOd.Location = new System.Drawing.Point(153, 171);
			this.ideZakresOd.Name = "ideZakresOd";
			this.ideZakresOd.Size = new System.Drawing.Size(136, 20);
			this.ideZakresOd.TabIndex = 7;
			this.ideZakresOd.Tag = null;
			// 
			// pnlWyborDokumentow
			// 
			this.pnlWyborDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlWyborDokumentow.BackColor = System.Drawing.SystemColors.Control;
			this.pnlWyborDokumentow.Location = new System.Drawing.Point(3, 416);
			this.pnlWyborDokumentow.Name = "pnlWyborDokumentow";
			this.pnlWyborDokumentow.Size = new System.Drawing.Size(578, 175);
			this.pnlWyborDokumentow.TabIndex = 51;
			// 
			// pnlWyborDokumentow.ZawartoscGora
			// 
			this.pnlWyborDokumentow.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
			this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.lblWyborDokStatus);
			this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.lnkWyborDok);
			this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.lblWyborDokumentowOpis);
			this.pnlWyborDokumentow.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWyborDokumentow.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
			this.pnlWyborDokumentow.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWyborDokumentow.ZawartoscGora.Name = "ZawartoscGora";
			this.pnlWyborDokumentow.ZawartoscGora.Size = new System.Drawing.Size(548, 30);
			this.pnlWyborDokumentow.ZawartoscGora.TabIndex = 0;
			// 
			// pnlWyborDokumentow.ZawartoscRozwinieta
			// 
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Controls.Add(this.dgDefWybDok);
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Controls.Add(this.panel4);
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Size = new System.Drawing.Size(578, 145);
			this.pnlWyborDokumentow.ZawartoscRozwinieta.TabIndex = 0;
			this.pnlWyborDokumentow.RozwinietyChaged += new System.EventHandler(this.pnlWybor_RozwinietyChaged);
			// 
			// lblWyborDokStatus
			// 
			this.lblWyborDokStatus.AutoSize = true;
			this.lblWyborDokStatus.Location = new System.Drawing.Point(259, 9);
			this.lblWyborDokStatus.Name = "lblWyborDokStatus";
			this.lblWyborDokStatus.Size = new System.Drawing.Size(139, 13);
			this.lblWyborDokStatus.TabIndex = 6;
			this.lblWyborDokStatus.Text = "Wybór dokumentów - status";
			// 
			// lnkWyborDok
			// 
			this.lnkWyborDok.AutoSize = true;
			this.lnkWyborDok.Location = new System.Drawing.Point(120, 9);
			this.lnkWyborDok.Name = "lnkWyborDok";
			this.lnkWyborDok.Size = new System.Drawing.Size(88, 13);
			this.lnkWyborDok.TabIndex = 5;
			this.lnkWyborDok.TabStop = true;
			this.lnkWyborDok.Text = "Pobierz z definicji";
			this.lnkWyborDok.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWyborDok_LinkClicked);
			// 
			// lblWyborDokumentowOpis
			// 
			this.lblWyborDokumentowOpis.AutoSize = true;
			this.lblWyborDokumentowOpis.Location = new System.Drawing.Point(3, 9);
			this.lblWyborDokumentowOpis.Name = "lblWyborDokumentowOpis";
			this.lblWyborDokumentowOpis.Size = new System.Drawing.Size(102, 13);
			this.lblWyborDokumentowOpis.TabIndex = 4;
			this.lblWyborDokumentowOpis.Text = "Wybór dokumentów";
			// 
			// dgDefWybDok
			// 
			this.dgDefWybDok.AutoSearchDelay = 5D;
			this.dgDefWybDok.ColumnInfo = resources.GetString("dgDefWybDok.ColumnInfo");
			this.dgDefWybDok.DataSource = this.bdsWybDok;
			this.dgDefWybDok.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgDefWybDok.FiltrIgnorujKolumne = null;
			this.dgDefWybDok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.dgDefWybDok.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.dgDefWybDok.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.dgDefWybDok.Location = new System.Drawing.Point(0, 0);
			this.dgDefWybDok.Name = "dgDefWybDok";
			this.dgDefWybDok.OriginalFilter = "";
			this.dgDefWybDok.Rows.Count = 2;
			this.dgDefWybDok.Rows.DefaultSize = 17;
			this.dgDefWybDok.Rows.Fixed = 2;
			this.dgDefWybDok.Size = new System.Drawing.Size(578, 116);
			this.dgDefWybDok.StyleInfo = resources.GetString("dgDefWybDok.StyleInfo");
			this.dgDefWybDok.TabIndex = 0;
			// 
			// bdsWybDok
			// 
			this.bdsWybDok.DataMember = "FKWyborDokDef";
			this.bdsWybDok.DataSource = this.dsWybDok;
			this.bdsWybDok.Filter = "";
			this.bdsWybDok.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bdsWybDok_ListChanged);
			// 
			// dsWybDok
			// 
			this.dsWybDok.DataSetName = "DSWybDok";
			this.dsWybDok.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btnWybDokDopisz);
			this.panel4.Controls.Add(this.infraFormExtender1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 116);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(578, 29);
			this.panel4.TabIndex = 1;
			// 
			// btnWybDokDopisz
			// 
			this.btnWybDokDopisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnWybDokDopisz.Location = new System.Drawing.Point(511, 3);
			this.btnWybDokDopisz.Name = "btnWybDokDopisz";
			this.btnWybDokDopisz.Size = new System.Drawing.Size(75, 23);
			this.btnWybDokDopisz.TabIndex = 2;
			this.btnWybDokDopisz.Text = "Z&mień";
			this.btnWybDokDopisz.UseVisualStyleBackColor = true;
			this.btnWybDokDopisz.Click += new System.EventHandler(this.btnWybDokDopisz_Click);
			// 
			// infraFormExtender1
			// 
			this.infraFormExtender1.Location = new System.Drawing.Point(16, 6);
			this.infraFormExtender1.Name = "infraFormExtender1";
			this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
			this.infraFormExtender1.SupressKeyEvents = false;
			this.infraFormExtender1.TabIndex = 7;
			this.infraFormExtender1.TabStop = false;
			// 
			// pnlWyborObEw
			// 
			this.pnlWyborObEw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlWyborObEw.Location = new System.Drawing.Point(3, 235);
			this.pnlWyborObEw.Name = "pnlWyborObEw";
			this.pnlWyborObEw.Size = new System.Drawing.Size(578, 175);
			this.pnlWyborObEw.TabIndex = 48;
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
			this.pnlWyborObEw.ZawartoscGora.Size = new System.Drawing.Size(548, 30);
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
			this.pnlWyborObEw.ZawartoscRozwinieta.Size = new System.Drawing.Size(578, 145);
			this.pnlWyborObEw.ZawartoscRozwinieta.TabIndex = 1;
			this.pnlWyborObEw.RozwinietyChaged += new System.EventHandler(this.pnlWybor_RozwinietyChaged);
			// 
			// lblWyborObEwStatus
			// 
			this.lblWyborObEwStatus.AutoSize = true;
			this.lblWyborObEwStatus.Location = new System.Drawing.Point(259, 9);
			this.lblWyborObEwStatus.Name = "lblWyborObEwStatus";
			this.lblWyborObEwStatus.Size = new System.Drawing.Size(113, 13);
			this.lblWyborObEwStatus.TabIndex = 8;
			this.lblWyborObEwStatus.Text = "Wybór ob. ew. - status";
			// 
			// lnkWyborObEw
			// 
			this.lnkWyborObEw.AutoSize = true;
			this.lnkWyborObEw.Location = new System.Drawing.Point(120, 9);
			this.lnkWyborObEw.Name = "lnkWyborObEw";
			this.lnkWyborObEw.Size = new System.Drawing.Size(88, 13);
			this.lnkWyborObEw.TabIndex = 7;
			this.lnkWyborObEw.TabStop = true;
			this.lnkWyborObEw.Text = "Pobierz z definicji";
			this.lnkWyborObEw.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWyborObEw_LinkClicked);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(4, 9);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(112, 13);
			this.label8.TabIndex = 6;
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
			this.infraFlexGrid1.Size = new System.Drawing.Size(578, 116);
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
			this.panel7.Location = new System.Drawing.Point(0, 116);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(578, 29);
			this.panel7.TabIndex = 3;
			// 
			// btnWybObEwZmien
			// 
			this.btnWybObEwZmien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnWybObEwZmien.Location = new System.Drawing.Point(427, 3);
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
			this.btnWybObEwDopiszDefinicje.Location = new System.Drawing.Point(305, 3);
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
			this.btnWybObEwUsun.Location = new System.Drawing.Point(511, 3);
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
			this.btnWybObEwDopiszGrupe.Location = new System.Drawing.Point(183, 3);
			this.btnWybObEwDopiszGrupe.Name = "btnWybObEwDopiszGrupe";
			this.btnWybObEwDopiszGrupe.Size = new System.Drawing.Size(116, 23);
			this.btnWybObEwDopiszGrupe.TabIndex = 0;
			this.btnWybObEwDopiszGrupe.Text = "Dopi&sz grupę";
			this.btnWybObEwDopiszGrupe.UseVisualStyleBackColor = true;
			this.btnWybObEwDopiszGrupe.Click += new System.EventHandler(this.btnWybObEwDopiszGrupe_Click);
			// 
			// ucWyborKontPanel1
			// 
			this.ucWyborKontPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ucWyborKontPanel1.Location = new System.Drawing.Point(3, 597);
			this.ucWyborKontPanel1.Margin = new System.Windows.Forms.Padding(3);
			this.ucWyborKontPanel1.Name = "ucWyborKontPanel1";
			this.ucWyborKontPanel1.Size = new System.Drawing.Size(578, 30);
			this.ucWyborKontPanel1.TabIndex = 52;
			this.ucWyborKontPanel1.WyborKontSymbDef = "";
			this.ucWyborKontPanel1.ZmianaWyboruKont += new System.EventHandler(this.ucWyborKontPanel1_ZmianaWyboruKont);
			// 
			// walWaluta
			// 
			this.walWaluta._Kontrolka = this.cmbWalutaRozliczeniowa;
			this.walWaluta._NazwaKontrolki = "Waluta rozliczeniowa";
			this.walWaluta._WymaganeValidation += new Infra.Formy.ValidateControl(this.walWaluta__WymaganeValidation);
			// 
			// FrmWplywyIWydatki
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(671, 569);
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmWplywyIWydatki";
			this.Text = "Przewidywane wpływy, wydatki w okresie. Okres obrachunkowy {0} - {1}";
			this.Load += new System.EventHandler(this.FrmWplywyIWydatki_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.pnlPrzyciski.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bdsWaluta)).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ideZakresDo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ideZakresOd)).EndInit();
			this.pnlWyborDokumentow.ZawartoscGora.ResumeLayout(false);
			this.pnlWyborDokumentow.ZawartoscGora.PerformLayout();
			this.pnlWyborDokumentow.ZawartoscRozwinieta.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlWyborDokumentow)).EndInit();
			this.pnlWyborDokumentow.ResumeLayout(false);
			this.pnlWyborDokumentow.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).EndInit();
			this.panel4.ResumeLayout(false);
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
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rbRdZestWplywy;
		private System.Windows.Forms.RadioButton rbRdZestWydatki;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton rbRodzGrupTerminy;
		private System.Windows.Forms.RadioButton rbRodzGrupKontrah;
		private System.Windows.Forms.Label label3;
		private Infra.Formy.InfraDateEdit ideZakresOd;
		private Infra.Formy.InfraDateEdit ideZakresDo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private Infra.Formy.InfraExpanderPanel pnlWyborObEw;
		private System.Windows.Forms.Label lblWyborObEwStatus;
		private System.Windows.Forms.LinkLabel lnkWyborObEw;
		private System.Windows.Forms.Label label8;
		private Infra.Formy.InfraFlexGrid infraFlexGrid1;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Button btnWybObEwZmien;
		private System.Windows.Forms.Button btnWybObEwDopiszDefinicje;
		private Infra.Formy.DropDownButton btnWybObEwUsun;
		private System.Windows.Forms.Button btnWybObEwDopiszGrupe;
		private Infra.Formy.InfraExpanderPanel pnlWyborDokumentow;
		private System.Windows.Forms.Label lblWyborDokStatus;
		private System.Windows.Forms.LinkLabel lnkWyborDok;
		private System.Windows.Forms.Label lblWyborDokumentowOpis;
		private Infra.Formy.InfraFlexGrid dgDefWybDok;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnWybDokDopisz;
		private Infra.Formy.InfraFormExtender infraFormExtender1;
		private System.Windows.Forms.FlowLayoutPanel pnlPrzyciski;
		private System.Windows.Forms.Button btnPokaz;
		private System.Windows.Forms.Button btnDrukuj;
		private System.Windows.Forms.Button btnWyborOpcji;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.BindingSource bdsWybDok;
		private Infra.NFK.ZarzadzanieRaportami.DSWybDok dsWybDok;
		private System.Windows.Forms.BindingSource bdsWybObEw;
		private Infra.NFK.ZarzadzanieRaportami.DSWyborObEw dsWybObEw;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.CheckBox chkDrukowacFaktury;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cmbWalutaRozliczeniowa;
		private System.Windows.Forms.BindingSource bdsWaluta;
		private Infra.Formy.KomponentDoWalidacji walWaluta;
		private Infra.NFK.ZarzadzanieRaportami.UcWyborKontPanel ucWyborKontPanel1;
	}
}
