namespace Infra.NFK.Pisma
{
    partial class FrmDokumentPozycjaDM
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
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDokumentPozycjaDM));
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style17 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style18 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style19 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style20 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style21 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style22 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style23 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style24 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style25 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style26 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style27 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style28 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style29 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style30 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style31 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style32 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style33 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style34 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style35 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style36 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style37 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style38 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style39 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style40 = new C1.Win.C1List.Style();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbZStrony = new Infra.Formy.InfraCombo();
            this.cmbRodzRozrach = new Infra.Formy.InfraC1Combo();
            this.bdsFkRozrachTran = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.Pisma.DSDopiszPozycja();
            this.lblRodzRozrach = new System.Windows.Forms.Label();
            this.cmbRodzajPozycji = new Infra.Formy.InfraCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOdsetki = new System.Windows.Forms.Button();
            this.btnWybierzZrodlo = new System.Windows.Forms.Button();
            this.dtpDataNaliczenia = new Infra.Formy.InfraDateEdit();
            this.lblRodzajStawek = new System.Windows.Forms.Label();
            this.nudKwotaOdsetek = new Infra.Formy.InfraNumericEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpTerminPlatnosci = new Infra.Formy.InfraDateEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.txtOpis = new Infra.Formy.InfraTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.nudKwota = new Infra.Formy.InfraNumericEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNrDokumentu = new Infra.Formy.InfraTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpDataDokumentu = new Infra.Formy.InfraDateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.txtZrodlo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlKsiegowanie = new System.Windows.Forms.GroupBox();
            this.btnWybierzZ = new System.Windows.Forms.Button();
            this.cmbKlasyfikacjaPozycji = new Infra.Formy.InfraC1Combo();
            this.bdsKlasyf = new System.Windows.Forms.BindingSource(this.components);
            this.cmbRejestr = new Infra.Formy.InfraC1Combo();
            this.bdsRejestry = new System.Windows.Forms.BindingSource(this.components);
            this.cmbKodKwoty = new Infra.Formy.InfraC1Combo();
            this.bdsKwoty = new System.Windows.Forms.BindingSource(this.components);
            this.cmbOkresObrachunkowy = new Infra.Formy.InfraC1Combo();
            this.bdsOkresy = new System.Windows.Forms.BindingSource(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtZaksiegowane = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbZaksiegowac = new Infra.Formy.InfraCombo();
            this.label11 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRodzRozrach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFkRozrachTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataNaliczenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKwotaOdsetek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTerminPlatnosci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKwota)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNrDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataDokumentu)).BeginInit();
            this.pnlKsiegowanie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKlasyfikacjaPozycji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKlasyf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRejestr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRejestry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKodKwoty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKwoty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresObrachunkowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresy)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbZStrony);
            this.panel1.Controls.Add(this.cmbRodzRozrach);
            this.panel1.Controls.Add(this.lblRodzRozrach);
            this.panel1.Controls.Add(this.cmbRodzajPozycji);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(691, 33);
            this.panel1.TabIndex = 0;
            // 
            // cmbZStrony
            // 
            this.cmbZStrony._NazwaPola = "Rodzaj rozrachunku strona";
            this.cmbZStrony._PierwszaWartosc = -1;
            this.cmbZStrony._Wymagane = true;
            this.cmbZStrony.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZStrony.FormattingEnabled = true;
            this.cmbZStrony.Items.AddRange(new object[] {
            "za należności",
            "za zobowiązania"});
            this.cmbZStrony.Location = new System.Drawing.Point(563, 6);
            this.cmbZStrony.Name = "cmbZStrony";
            this.cmbZStrony.NullText = null;
            this.cmbZStrony.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbZStrony.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbZStrony.Size = new System.Drawing.Size(105, 21);
            this.cmbZStrony.TabIndex = 8;
            this.cmbZStrony.Visible = false;
            this.cmbZStrony.EnabledChanged += new System.EventHandler(this.cmbZStrony_VisibleChanged);
            this.cmbZStrony.VisibleChanged += new System.EventHandler(this.cmbZStrony_VisibleChanged);
            // 
            // cmbRodzRozrach
            // 
            this.cmbRodzRozrach._NazwaPola = "Rodzaj rozrachunku";
            this.cmbRodzRozrach._PierwszaWartosc = -1;
            this.cmbRodzRozrach._Wymagane = true;
            this.cmbRodzRozrach.AddItemSeparator = ';';
            this.cmbRodzRozrach.Caption = "";
            this.cmbRodzRozrach.CaptionHeight = 17;
            this.cmbRodzRozrach.CaptionStyle = style1;
            this.cmbRodzRozrach.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbRodzRozrach.ColumnCaptionHeight = 17;
            this.cmbRodzRozrach.ColumnFooterHeight = 17;
            this.cmbRodzRozrach.ColumnWidth = 100;
            this.cmbRodzRozrach.ContentHeight = 15;
            this.cmbRodzRozrach.DataSource = this.bdsFkRozrachTran;
            this.cmbRodzRozrach.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbRodzRozrach.DisplayMember = "SymbolNazwa";
            this.cmbRodzRozrach.DropDownWidth = 350;
            this.cmbRodzRozrach.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbRodzRozrach.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbRodzRozrach.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRodzRozrach.EditorHeight = 15;
            this.cmbRodzRozrach.EvenRowStyle = style2;
            this.cmbRodzRozrach.ExtendRightColumn = true;
            this.cmbRodzRozrach.FooterStyle = style3;
            this.cmbRodzRozrach.HeadingStyle = style4;
            this.cmbRodzRozrach.HighLightRowStyle = style5;
            this.cmbRodzRozrach.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbRodzRozrach.Images"))));
            this.cmbRodzRozrach.ItemHeight = 15;
            this.cmbRodzRozrach.KolumnaOpisu = null;
            this.cmbRodzRozrach.KontrolkaOpisu = null;
            this.cmbRodzRozrach.Location = new System.Drawing.Point(381, 6);
            this.cmbRodzRozrach.MatchEntryTimeout = ((long)(2000));
            this.cmbRodzRozrach.MaxDropDownItems = ((short)(5));
            this.cmbRodzRozrach.MaxLength = 32767;
            this.cmbRodzRozrach.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbRodzRozrach.Name = "cmbRodzRozrach";
            this.cmbRodzRozrach.NullText = null;
            this.cmbRodzRozrach.OddRowStyle = style6;
            this.cmbRodzRozrach.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRodzRozrach.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRodzRozrach.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbRodzRozrach.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbRodzRozrach.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbRodzRozrach.SelectedStyle = style7;
            this.cmbRodzRozrach.Size = new System.Drawing.Size(162, 21);
            this.cmbRodzRozrach.Style = style8;
            this.cmbRodzRozrach.TabIndex = 7;
            this.cmbRodzRozrach.ValueMember = "SyRozrachTran";
            this.cmbRodzRozrach.Visible = false;
            this.cmbRodzRozrach.SelectedValueChanged += new System.EventHandler(this.cmbRodzRozrach_SelectedValueChanged);
            this.cmbRodzRozrach.PropBag = resources.GetString("cmbRodzRozrach.PropBag");
            // 
            // bdsFkRozrachTran
            // 
            this.bdsFkRozrachTran.DataMember = "FKRozrachTran";
            this.bdsFkRozrachTran.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSDopiszPozycja";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // lblRodzRozrach
            // 
            this.lblRodzRozrach.AutoSize = true;
            this.lblRodzRozrach.Location = new System.Drawing.Point(299, 9);
            this.lblRodzRozrach.Name = "lblRodzRozrach";
            this.lblRodzRozrach.Size = new System.Drawing.Size(76, 13);
            this.lblRodzRozrach.TabIndex = 2;
            this.lblRodzRozrach.Text = "Rodz. rozrach.";
            // 
            // cmbRodzajPozycji
            // 
            this.cmbRodzajPozycji._NazwaPola = "Rodzaj pozycji";
            this.cmbRodzajPozycji._PierwszaWartosc = -1;
            this.cmbRodzajPozycji._Wymagane = true;
            this.cmbRodzajPozycji.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRodzajPozycji.FormattingEnabled = true;
            this.cmbRodzajPozycji.Location = new System.Drawing.Point(129, 6);
            this.cmbRodzajPozycji.Name = "cmbRodzajPozycji";
            this.cmbRodzajPozycji.NullText = null;
            this.cmbRodzajPozycji.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRodzajPozycji.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRodzajPozycji.Size = new System.Drawing.Size(153, 21);
            this.cmbRodzajPozycji.TabIndex = 1;
            this.cmbRodzajPozycji.SelectedIndexChanged += new System.EventHandler(this.cmbRodzajPozycji_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Rodzaj pozycji";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnOdsetki);
            this.groupBox1.Controls.Add(this.btnWybierzZrodlo);
            this.groupBox1.Controls.Add(this.dtpDataNaliczenia);
            this.groupBox1.Controls.Add(this.lblRodzajStawek);
            this.groupBox1.Controls.Add(this.nudKwotaOdsetek);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.dtpTerminPlatnosci);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtOpis);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.nudKwota);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtNrDokumentu);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.dtpDataDokumentu);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtZrodlo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 33);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(691, 190);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dokument";
            // 
            // btnOdsetki
            // 
            this.btnOdsetki.Location = new System.Drawing.Point(593, 115);
            this.btnOdsetki.Name = "btnOdsetki";
            this.btnOdsetki.Size = new System.Drawing.Size(75, 23);
            this.btnOdsetki.TabIndex = 15;
            this.btnOdsetki.Text = "Odsetki";
            this.btnOdsetki.UseVisualStyleBackColor = true;
            this.btnOdsetki.Click += new System.EventHandler(this.btnOdsetki_Click);
            // 
            // btnWybierzZrodlo
            // 
            this.btnWybierzZrodlo.Location = new System.Drawing.Point(593, 18);
            this.btnWybierzZrodlo.Name = "btnWybierzZrodlo";
            this.btnWybierzZrodlo.Size = new System.Drawing.Size(75, 23);
            this.btnWybierzZrodlo.TabIndex = 2;
            this.btnWybierzZrodlo.Text = "Wybierz";
            this.btnWybierzZrodlo.UseVisualStyleBackColor = true;
            this.btnWybierzZrodlo.Click += new System.EventHandler(this.btnWybierzZrodlo_Click);
            // 
            // dtpDataNaliczenia
            // 
            this.dtpDataNaliczenia._NazwaPola = "Data naliczenia";
            this.dtpDataNaliczenia._Wymagane = true;
            this.dtpDataNaliczenia.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpDataNaliczenia.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpDataNaliczenia.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataNaliczenia.EmptyAsNull = true;
            this.dtpDataNaliczenia.FormatType = C1.Win.C1Input.FormatTypeEnum.LongDatePattern;
            this.dtpDataNaliczenia.Location = new System.Drawing.Point(474, 84);
            this.dtpDataNaliczenia.Name = "dtpDataNaliczenia";
            this.dtpDataNaliczenia.Size = new System.Drawing.Size(194, 20);
            this.dtpDataNaliczenia.TabIndex = 10;
            this.dtpDataNaliczenia.Tag = null;
            this.dtpDataNaliczenia.ValueChanged += new System.EventHandler(this.dtpDataNaliczenia_ValueChanged);
            // 
            // lblRodzajStawek
            // 
            this.lblRodzajStawek.AutoSize = true;
            this.lblRodzajStawek.Location = new System.Drawing.Point(471, 138);
            this.lblRodzajStawek.Name = "lblRodzajStawek";
            this.lblRodzajStawek.Size = new System.Drawing.Size(122, 13);
            this.lblRodzajStawek.TabIndex = 16;
            this.lblRodzajStawek.Text = "Rodzaj stawek nieznany";
            // 
            // nudKwotaOdsetek
            // 
            this.nudKwotaOdsetek._KontrolujDlugosc = true;
            this.nudKwotaOdsetek._NazwaPola = "Kwota odsetek";
            this.nudKwotaOdsetek.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.nudKwotaOdsetek.CustomFormat = "N2";
            this.nudKwotaOdsetek.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.nudKwotaOdsetek.Location = new System.Drawing.Point(474, 118);
            this.nudKwotaOdsetek.Name = "nudKwotaOdsetek";
            this.nudKwotaOdsetek.ReadOnly = true;
            this.nudKwotaOdsetek.Size = new System.Drawing.Size(102, 20);
            this.nudKwotaOdsetek.TabIndex = 14;
            this.nudKwotaOdsetek.Tag = null;
            this.nudKwotaOdsetek.ValueChanged += new System.EventHandler(this.nudKwotaOdsetek_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(357, 121);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(78, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "Kwota odsetek";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(357, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Data naliczenia";
            // 
            // dtpTerminPlatnosci
            // 
            this.dtpTerminPlatnosci._NazwaPola = "Termin płatnosci";
            this.dtpTerminPlatnosci._Wymagane = true;
            this.dtpTerminPlatnosci.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage2")));
            this.dtpTerminPlatnosci.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dtpTerminPlatnosci.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpTerminPlatnosci.EmptyAsNull = true;
            this.dtpTerminPlatnosci.FormatType = C1.Win.C1Input.FormatTypeEnum.LongDatePattern;
            this.dtpTerminPlatnosci.Location = new System.Drawing.Point(474, 51);
            this.dtpTerminPlatnosci.Name = "dtpTerminPlatnosci";
            this.dtpTerminPlatnosci.Size = new System.Drawing.Size(194, 20);
            this.dtpTerminPlatnosci.TabIndex = 6;
            this.dtpTerminPlatnosci.Tag = null;
            this.dtpTerminPlatnosci.ValueChanged += new System.EventHandler(this.dtpTerminPlatnosci_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(357, 54);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Termin płatności";
            // 
            // txtOpis
            // 
            this.txtOpis._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtOpis._NazwaPola = "Opis";
            this.txtOpis._PoleWymagane = false;
            this.txtOpis._PowiekszajPierwszaLitere = false;
            this.txtOpis.EditMask = null;
            this.txtOpis.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtOpis.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtOpis.ErrorInfo.ShowErrorMessage = false;
            this.txtOpis.Location = new System.Drawing.Point(129, 158);
            this.txtOpis.Name = "txtOpis";
            this.txtOpis.NullText = null;
            this.txtOpis.Size = new System.Drawing.Size(539, 20);
            this.txtOpis.TabIndex = 18;
            this.txtOpis.Tag = null;
            this.txtOpis.Value = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 161);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(28, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Opis";
            // 
            // nudKwota
            // 
            this.nudKwota._NazwaPola = "Kwota";
            this.nudKwota.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage3")));
            this.nudKwota.Location = new System.Drawing.Point(129, 118);
            this.nudKwota.Name = "nudKwota";
            this.nudKwota.Size = new System.Drawing.Size(194, 20);
            this.nudKwota.TabIndex = 12;
            this.nudKwota.Tag = null;
            this.nudKwota.ValueChanged += new System.EventHandler(this.nudKwota_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Kwota";
            // 
            // txtNrDokumentu
            // 
            this.txtNrDokumentu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNrDokumentu._NazwaPola = "Nr dokumentu";
            this.txtNrDokumentu._PoleWymagane = true;
            this.txtNrDokumentu._PowiekszajPierwszaLitere = false;
            this.txtNrDokumentu.EditMask = null;
            this.txtNrDokumentu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNrDokumentu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNrDokumentu.ErrorInfo.ShowErrorMessage = false;
            this.txtNrDokumentu.Location = new System.Drawing.Point(129, 84);
            this.txtNrDokumentu.Name = "txtNrDokumentu";
            this.txtNrDokumentu.NullText = null;
            this.txtNrDokumentu.Size = new System.Drawing.Size(194, 20);
            this.txtNrDokumentu.TabIndex = 8;
            this.txtNrDokumentu.Tag = null;
            this.txtNrDokumentu.Value = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Nr dokumentu";
            // 
            // dtpDataDokumentu
            // 
            this.dtpDataDokumentu._NazwaPola = "Data dokumentu";
            this.dtpDataDokumentu._Wymagane = true;
            this.dtpDataDokumentu.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage4")));
            this.dtpDataDokumentu.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage2")));
            this.dtpDataDokumentu.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataDokumentu.EmptyAsNull = true;
            this.dtpDataDokumentu.FormatType = C1.Win.C1Input.FormatTypeEnum.LongDatePattern;
            this.dtpDataDokumentu.Location = new System.Drawing.Point(129, 51);
            this.dtpDataDokumentu.Name = "dtpDataDokumentu";
            this.dtpDataDokumentu.Size = new System.Drawing.Size(194, 20);
            this.dtpDataDokumentu.TabIndex = 4;
            this.dtpDataDokumentu.Tag = null;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Data dokumentu";
            // 
            // txtZrodlo
            // 
            this.txtZrodlo.Location = new System.Drawing.Point(129, 20);
            this.txtZrodlo.Name = "txtZrodlo";
            this.txtZrodlo.ReadOnly = true;
            this.txtZrodlo.Size = new System.Drawing.Size(447, 20);
            this.txtZrodlo.TabIndex = 1;
            this.txtZrodlo.TabStop = false;
            this.txtZrodlo.TextChanged += new System.EventHandler(this.txtZrodlo_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Źródło";
            // 
            // pnlKsiegowanie
            // 
            this.pnlKsiegowanie.Controls.Add(this.btnWybierzZ);
            this.pnlKsiegowanie.Controls.Add(this.cmbKlasyfikacjaPozycji);
            this.pnlKsiegowanie.Controls.Add(this.cmbRejestr);
            this.pnlKsiegowanie.Controls.Add(this.cmbKodKwoty);
            this.pnlKsiegowanie.Controls.Add(this.cmbOkresObrachunkowy);
            this.pnlKsiegowanie.Controls.Add(this.label13);
            this.pnlKsiegowanie.Controls.Add(this.label14);
            this.pnlKsiegowanie.Controls.Add(this.label15);
            this.pnlKsiegowanie.Controls.Add(this.label16);
            this.pnlKsiegowanie.Controls.Add(this.txtZaksiegowane);
            this.pnlKsiegowanie.Controls.Add(this.label12);
            this.pnlKsiegowanie.Controls.Add(this.cmbZaksiegowac);
            this.pnlKsiegowanie.Controls.Add(this.label11);
            this.pnlKsiegowanie.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlKsiegowanie.Enabled = false;
            this.pnlKsiegowanie.Location = new System.Drawing.Point(0, 223);
            this.pnlKsiegowanie.Name = "pnlKsiegowanie";
            this.pnlKsiegowanie.Size = new System.Drawing.Size(691, 158);
            this.pnlKsiegowanie.TabIndex = 2;
            this.pnlKsiegowanie.TabStop = false;
            this.pnlKsiegowanie.Text = "Księgowanie";
            // 
            // btnWybierzZ
            // 
            this.btnWybierzZ.Location = new System.Drawing.Point(593, 54);
            this.btnWybierzZ.Name = "btnWybierzZ";
            this.btnWybierzZ.Size = new System.Drawing.Size(75, 23);
            this.btnWybierzZ.TabIndex = 4;
            this.btnWybierzZ.Text = "Wybierz";
            this.btnWybierzZ.UseVisualStyleBackColor = true;
            this.btnWybierzZ.Click += new System.EventHandler(this.btnWybierzZ_Click);
            // 
            // cmbKlasyfikacjaPozycji
            // 
            this.cmbKlasyfikacjaPozycji._NazwaPola = "Klasyfikacja pozycji";
            this.cmbKlasyfikacjaPozycji._PierwszaWartosc = -1;
            this.cmbKlasyfikacjaPozycji._Wymagane = true;
            this.cmbKlasyfikacjaPozycji.AddItemSeparator = ';';
            this.cmbKlasyfikacjaPozycji.Caption = "";
            this.cmbKlasyfikacjaPozycji.CaptionHeight = 17;
            this.cmbKlasyfikacjaPozycji.CaptionStyle = style9;
            this.cmbKlasyfikacjaPozycji.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbKlasyfikacjaPozycji.ColumnCaptionHeight = 17;
            this.cmbKlasyfikacjaPozycji.ColumnFooterHeight = 17;
            this.cmbKlasyfikacjaPozycji.ContentHeight = 15;
            this.cmbKlasyfikacjaPozycji.DataSource = this.bdsKlasyf;
            this.cmbKlasyfikacjaPozycji.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbKlasyfikacjaPozycji.DisplayMember = "NaPozDok";
            this.cmbKlasyfikacjaPozycji.DropDownWidth = 300;
            this.cmbKlasyfikacjaPozycji.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbKlasyfikacjaPozycji.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbKlasyfikacjaPozycji.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKlasyfikacjaPozycji.EditorHeight = 15;
            this.cmbKlasyfikacjaPozycji.EvenRowStyle = style10;
            this.cmbKlasyfikacjaPozycji.ExtendRightColumn = true;
            this.cmbKlasyfikacjaPozycji.FooterStyle = style11;
            this.cmbKlasyfikacjaPozycji.HeadingStyle = style12;
            this.cmbKlasyfikacjaPozycji.HighLightRowStyle = style13;
            this.cmbKlasyfikacjaPozycji.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbKlasyfikacjaPozycji.Images"))));
            this.cmbKlasyfikacjaPozycji.ItemHeight = 15;
            this.cmbKlasyfikacjaPozycji.KolumnaOpisu = null;
            this.cmbKlasyfikacjaPozycji.KontrolkaOpisu = null;
            this.cmbKlasyfikacjaPozycji.Location = new System.Drawing.Point(474, 127);
            this.cmbKlasyfikacjaPozycji.MatchEntryTimeout = ((long)(2000));
            this.cmbKlasyfikacjaPozycji.MaxDropDownItems = ((short)(5));
            this.cmbKlasyfikacjaPozycji.MaxLength = 32767;
            this.cmbKlasyfikacjaPozycji.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbKlasyfikacjaPozycji.Name = "cmbKlasyfikacjaPozycji";
            this.cmbKlasyfikacjaPozycji.NullText = null;
            this.cmbKlasyfikacjaPozycji.OddRowStyle = style14;
            this.cmbKlasyfikacjaPozycji.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbKlasyfikacjaPozycji.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKlasyfikacjaPozycji.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbKlasyfikacjaPozycji.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbKlasyfikacjaPozycji.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbKlasyfikacjaPozycji.SelectedStyle = style15;
            this.cmbKlasyfikacjaPozycji.Size = new System.Drawing.Size(194, 21);
            this.cmbKlasyfikacjaPozycji.Style = style16;
            this.cmbKlasyfikacjaPozycji.TabIndex = 12;
            this.cmbKlasyfikacjaPozycji.ValueMember = "SyKlasyfPoz";
            this.cmbKlasyfikacjaPozycji.BtnSzukajClick += new System.EventHandler(this.cmbKlasyfikacjaPozycji_BtnSzukajClick);
            this.cmbKlasyfikacjaPozycji.PropBag = resources.GetString("cmbKlasyfikacjaPozycji.PropBag");
            // 
            // bdsKlasyf
            // 
            this.bdsKlasyf.DataMember = "FKKlasyfikatoryPozDok";
            this.bdsKlasyf.DataSource = this.ds;
            // 
            // cmbRejestr
            // 
            this.cmbRejestr._NazwaPola = "Rejestr";
            this.cmbRejestr._PierwszaWartosc = -1;
            this.cmbRejestr._Wymagane = true;
            this.cmbRejestr.AddItemSeparator = ';';
            this.cmbRejestr.Caption = "";
            this.cmbRejestr.CaptionHeight = 17;
            this.cmbRejestr.CaptionStyle = style17;
            this.cmbRejestr.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbRejestr.ColumnCaptionHeight = 17;
            this.cmbRejestr.ColumnFooterHeight = 17;
            this.cmbRejestr.ColumnWidth = 100;
            this.cmbRejestr.ContentHeight = 15;
            this.cmbRejestr.DataSource = this.bdsRejestry;
            this.cmbRejestr.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbRejestr.DisplayMember = "NzRodzRej";
            this.cmbRejestr.DropDownWidth = 300;
            this.cmbRejestr.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbRejestr.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbRejestr.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRejestr.EditorHeight = 15;
            this.cmbRejestr.EvenRowStyle = style18;
            this.cmbRejestr.ExtendRightColumn = true;
            this.cmbRejestr.FooterStyle = style19;
            this.cmbRejestr.HeadingStyle = style20;
            this.cmbRejestr.HighLightRowStyle = style21;
            this.cmbRejestr.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbRejestr.Images"))));
            this.cmbRejestr.ItemHeight = 15;
            this.cmbRejestr.KolumnaOpisu = null;
            this.cmbRejestr.KontrolkaOpisu = null;
            this.cmbRejestr.Location = new System.Drawing.Point(474, 93);
            this.cmbRejestr.MatchEntryTimeout = ((long)(2000));
            this.cmbRejestr.MaxDropDownItems = ((short)(5));
            this.cmbRejestr.MaxLength = 32767;
            this.cmbRejestr.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbRejestr.Name = "cmbRejestr";
            this.cmbRejestr.NullText = null;
            this.cmbRejestr.OddRowStyle = style22;
            this.cmbRejestr.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRejestr.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRejestr.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbRejestr.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbRejestr.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbRejestr.SelectedStyle = style23;
            this.cmbRejestr.Size = new System.Drawing.Size(194, 21);
            this.cmbRejestr.Style = style24;
            this.cmbRejestr.TabIndex = 8;
            this.cmbRejestr.ValueMember = "RdRejestru";
            this.cmbRejestr.BtnSzukajClick += new System.EventHandler(this.cmbRejestr_BtnSzukajClick);
            this.cmbRejestr.TextChanged += new System.EventHandler(this.cmbRejestr_TextChanged);
            this.cmbRejestr.PropBag = resources.GetString("cmbRejestr.PropBag");
            // 
            // bdsRejestry
            // 
            this.bdsRejestry.DataMember = "FKRejestryRodzaje";
            this.bdsRejestry.DataSource = this.ds;
            // 
            // cmbKodKwoty
            // 
            this.cmbKodKwoty._NazwaPola = "Kod kwoty";
            this.cmbKodKwoty._PierwszaWartosc = -1;
            this.cmbKodKwoty._Wymagane = true;
            this.cmbKodKwoty.AddItemSeparator = ';';
            this.cmbKodKwoty.Caption = "";
            this.cmbKodKwoty.CaptionHeight = 17;
            this.cmbKodKwoty.CaptionStyle = style25;
            this.cmbKodKwoty.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbKodKwoty.ColumnCaptionHeight = 17;
            this.cmbKodKwoty.ColumnFooterHeight = 17;
            this.cmbKodKwoty.ContentHeight = 15;
            this.cmbKodKwoty.DataSource = this.bdsKwoty;
            this.cmbKodKwoty.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbKodKwoty.DisplayMember = "NzKwotySkrot";
            this.cmbKodKwoty.DropDownWidth = 300;
            this.cmbKodKwoty.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbKodKwoty.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbKodKwoty.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKodKwoty.EditorHeight = 15;
            this.cmbKodKwoty.EvenRowStyle = style26;
            this.cmbKodKwoty.ExtendRightColumn = true;
            this.cmbKodKwoty.FooterStyle = style27;
            this.cmbKodKwoty.HeadingStyle = style28;
            this.cmbKodKwoty.HighLightRowStyle = style29;
            this.cmbKodKwoty.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbKodKwoty.Images"))));
            this.cmbKodKwoty.ItemHeight = 15;
            this.cmbKodKwoty.KolumnaOpisu = null;
            this.cmbKodKwoty.KontrolkaOpisu = null;
            this.cmbKodKwoty.Location = new System.Drawing.Point(129, 127);
            this.cmbKodKwoty.MatchEntryTimeout = ((long)(2000));
            this.cmbKodKwoty.MaxDropDownItems = ((short)(5));
            this.cmbKodKwoty.MaxLength = 32767;
            this.cmbKodKwoty.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbKodKwoty.Name = "cmbKodKwoty";
            this.cmbKodKwoty.NullText = null;
            this.cmbKodKwoty.OddRowStyle = style30;
            this.cmbKodKwoty.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbKodKwoty.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKodKwoty.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbKodKwoty.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbKodKwoty.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbKodKwoty.SelectedStyle = style31;
            this.cmbKodKwoty.Size = new System.Drawing.Size(194, 21);
            this.cmbKodKwoty.Style = style32;
            this.cmbKodKwoty.TabIndex = 10;
            this.cmbKodKwoty.ValueMember = "KwotaKod";
            this.cmbKodKwoty.BtnSzukajClick += new System.EventHandler(this.cmbKodKwoty_BtnSzukajClick);
            this.cmbKodKwoty.PropBag = resources.GetString("cmbKodKwoty.PropBag");
            // 
            // bdsKwoty
            // 
            this.bdsKwoty.DataMember = "FKKwotyDoDekretacji";
            this.bdsKwoty.DataSource = this.ds;
            // 
            // cmbOkresObrachunkowy
            // 
            this.cmbOkresObrachunkowy._NazwaPola = "Okres obrachunkowy";
            this.cmbOkresObrachunkowy._PierwszaWartosc = -1;
            this.cmbOkresObrachunkowy._Wymagane = true;
            this.cmbOkresObrachunkowy.AddItemSeparator = ';';
            this.cmbOkresObrachunkowy.Caption = "";
            this.cmbOkresObrachunkowy.CaptionHeight = 17;
            this.cmbOkresObrachunkowy.CaptionStyle = style33;
            this.cmbOkresObrachunkowy.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkresObrachunkowy.ColumnCaptionHeight = 17;
            this.cmbOkresObrachunkowy.ColumnFooterHeight = 17;
            this.cmbOkresObrachunkowy.ContentHeight = 15;
            this.cmbOkresObrachunkowy.DataSource = this.bdsOkresy;
            this.cmbOkresObrachunkowy.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkresObrachunkowy.DisplayMember = "OkresO";
            this.cmbOkresObrachunkowy.DropDownWidth = 350;
            this.cmbOkresObrachunkowy.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkresObrachunkowy.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkresObrachunkowy.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresObrachunkowy.EditorHeight = 15;
            this.cmbOkresObrachunkowy.EvenRowStyle = style34;
            this.cmbOkresObrachunkowy.ExtendRightColumn = true;
            this.cmbOkresObrachunkowy.FooterStyle = style35;
            this.cmbOkresObrachunkowy.HeadingStyle = style36;
            this.cmbOkresObrachunkowy.HighLightRowStyle = style37;
            this.cmbOkresObrachunkowy.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresObrachunkowy.Images"))));
            this.cmbOkresObrachunkowy.ItemHeight = 15;
            this.cmbOkresObrachunkowy.KolumnaOpisu = null;
            this.cmbOkresObrachunkowy.KontrolkaOpisu = null;
            this.cmbOkresObrachunkowy.Location = new System.Drawing.Point(129, 93);
            this.cmbOkresObrachunkowy.MatchEntryTimeout = ((long)(2000));
            this.cmbOkresObrachunkowy.MaxDropDownItems = ((short)(5));
            this.cmbOkresObrachunkowy.MaxLength = 32767;
            this.cmbOkresObrachunkowy.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkresObrachunkowy.Name = "cmbOkresObrachunkowy";
            this.cmbOkresObrachunkowy.NullText = null;
            this.cmbOkresObrachunkowy.OddRowStyle = style38;
            this.cmbOkresObrachunkowy.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresObrachunkowy.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresObrachunkowy.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkresObrachunkowy.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkresObrachunkowy.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkresObrachunkowy.SelectedStyle = style39;
            this.cmbOkresObrachunkowy.Size = new System.Drawing.Size(194, 21);
            this.cmbOkresObrachunkowy.Style = style40;
            this.cmbOkresObrachunkowy.TabIndex = 6;
            this.cmbOkresObrachunkowy.ValueMember = "OkresO";
            this.cmbOkresObrachunkowy.TextChanged += new System.EventHandler(this.cmbOkresObrachunkowy_TextChanged);
            this.cmbOkresObrachunkowy.PropBag = resources.GetString("cmbOkresObrachunkowy.PropBag");
            // 
            // bdsOkresy
            // 
            this.bdsOkresy.DataMember = "XOkresy";
            this.bdsOkresy.DataSource = this.ds;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(357, 130);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(98, 13);
            this.label13.TabIndex = 11;
            this.label13.Text = "Klasyfikacja pozycji";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(357, 96);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(77, 13);
            this.label14.TabIndex = 7;
            this.label14.Text = "Rodzaj rejestru";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 130);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(57, 13);
            this.label15.TabIndex = 9;
            this.label15.Text = "Kod kwoty";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 96);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(108, 13);
            this.label16.TabIndex = 5;
            this.label16.Text = "Okres obrachunkowy";
            // 
            // txtZaksiegowane
            // 
            this.txtZaksiegowane.Location = new System.Drawing.Point(129, 56);
            this.txtZaksiegowane.Name = "txtZaksiegowane";
            this.txtZaksiegowane.ReadOnly = true;
            this.txtZaksiegowane.Size = new System.Drawing.Size(447, 20);
            this.txtZaksiegowane.TabIndex = 3;
            this.txtZaksiegowane.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 59);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Zaksięgowane";
            // 
            // cmbZaksiegowac
            // 
            this.cmbZaksiegowac._NazwaPola = "Czy zaksięgować";
            this.cmbZaksiegowac._PierwszaWartosc = -1;
            this.cmbZaksiegowac._Wymagane = true;
            this.cmbZaksiegowac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZaksiegowac.FormattingEnabled = true;
            this.cmbZaksiegowac.Items.AddRange(new object[] {
            "Z - zaksięgowane",
            "N - nigdy nie księguj",
            "P - do zaksięgowania w przyszłości"});
            this.cmbZaksiegowac.Location = new System.Drawing.Point(129, 21);
            this.cmbZaksiegowac.Name = "cmbZaksiegowac";
            this.cmbZaksiegowac.NullText = null;
            this.cmbZaksiegowac.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbZaksiegowac.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbZaksiegowac.Size = new System.Drawing.Size(194, 21);
            this.cmbZaksiegowac.TabIndex = 1;
            this.cmbZaksiegowac.SelectedIndexChanged += new System.EventHandler(this.cmbZaksiegowac_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Czy zaksięgować";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 381);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(691, 33);
            this.panel2.TabIndex = 3;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(6, 11);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 0;
            this.infraFormExtender1.TabStop = false;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.Location = new System.Drawing.Point(613, 5);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "&Anuluj";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.Location = new System.Drawing.Point(532, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "&OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FrmDokumentPozycjaDM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(691, 414);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlKsiegowanie);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmDokumentPozycjaDM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmDokumentPozycjaDM";
            this.Load += new System.EventHandler(this.FrmDokumentPozycja_Load);
            this.Shown += new System.EventHandler(this.FrmDokumentPozycja_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRodzRozrach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFkRozrachTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataNaliczenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKwotaOdsetek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTerminPlatnosci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKwota)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNrDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataDokumentu)).EndInit();
            this.pnlKsiegowanie.ResumeLayout(false);
            this.pnlKsiegowanie.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKlasyfikacjaPozycji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKlasyf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRejestr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRejestry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKodKwoty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKwoty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresObrachunkowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresy)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox pnlKsiegowanie;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private Infra.Formy.InfraCombo cmbRodzajPozycji;
        private System.Windows.Forms.Label label1;
        private Infra.Formy.InfraDateEdit dtpDataNaliczenia;
        private System.Windows.Forms.Label lblRodzajStawek;
        private Infra.Formy.InfraNumericEdit nudKwotaOdsetek;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private Infra.Formy.InfraDateEdit dtpTerminPlatnosci;
        private System.Windows.Forms.Label label7;
        private Infra.Formy.InfraTextBox txtOpis;
        private System.Windows.Forms.Label label6;
        private Infra.Formy.InfraNumericEdit nudKwota;
        private System.Windows.Forms.Label label5;
        private Infra.Formy.InfraTextBox txtNrDokumentu;
        private System.Windows.Forms.Label label4;
        private Infra.Formy.InfraDateEdit dtpDataDokumentu;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtZrodlo;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.InfraC1Combo cmbKlasyfikacjaPozycji;
        private Infra.Formy.InfraC1Combo cmbRejestr;
        private Infra.Formy.InfraC1Combo cmbKodKwoty;
        private Infra.Formy.InfraC1Combo cmbOkresObrachunkowy;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtZaksiegowane;
        private System.Windows.Forms.Label label12;
        private Infra.Formy.InfraCombo cmbZaksiegowac;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnWybierzZrodlo;
        private System.Windows.Forms.Button btnOdsetki;
        private System.Windows.Forms.Button btnWybierzZ;
        private System.Windows.Forms.BindingSource bdsRejestry;
        private Infra.NFK.Pisma.DSDopiszPozycja ds;
        private System.Windows.Forms.BindingSource bdsKlasyf;
        private System.Windows.Forms.BindingSource bdsOkresy;
        private System.Windows.Forms.BindingSource bdsKwoty;
        private Infra.Formy.InfraCombo cmbZStrony;
        private Infra.Formy.InfraC1Combo cmbRodzRozrach;
        private System.Windows.Forms.Label lblRodzRozrach;
        private System.Windows.Forms.BindingSource bdsFkRozrachTran;
    }
}
