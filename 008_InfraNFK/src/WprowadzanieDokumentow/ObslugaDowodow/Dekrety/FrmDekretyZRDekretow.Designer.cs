namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.Dekrety
{
    partial class FrmDekretyZRDekretow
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
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDekretyZRDekretow));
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmbDekretDokNr = new Infra.Formy.InfraC1Combo();
            this.bdsDokNr = new System.Windows.Forms.BindingSource(this.components);
            this.dsDekrety = new DSDekrety();
            this.nudPozycja = new System.Windows.Forms.NumericUpDown();
            this.txtOpis = new System.Windows.Forms.TextBox();
            this.btnOpis = new System.Windows.Forms.Button();
            this.btnDopiszTresc = new System.Windows.Forms.Button();
            this.txtTresc = new Infra.Formy.ProstySlownikKontrolka();
            this.label18 = new System.Windows.Forms.Label();
            this.dtpDataDok = new Infra.Formy.InfraDateEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblNrDek = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblWgAnalSySlow = new System.Windows.Forms.Label();
            this.rbRozrachWgAnal = new System.Windows.Forms.RadioButton();
            this.rbRozrachWgNrDok = new System.Windows.Forms.RadioButton();
            this.lblWgAnalAnalityka = new System.Windows.Forms.Label();
            this.lblWgNrNumerDok = new System.Windows.Forms.Label();
            this.txtNrDokumentuRozrach = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.rbRozlNal = new System.Windows.Forms.RadioButton();
            this.rbRozlZob = new System.Windows.Forms.RadioButton();
            this.nudKwota = new Infra.Formy.InfraNumericEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtNzAnal = new System.Windows.Forms.TextBox();
            this.cmbFKObEw = new Infra.Formy.InfraC1Combo();
            this.bdsFKObEw = new System.Windows.Forms.BindingSource(this.components);
            this.cmbSyKth2 = new Infra.Formy.InfraKthCombo();
            this.pskSyAnal = new Infra.Formy.ProstySlownikKontrolka();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPokazRozrach = new System.Windows.Forms.Button();
            this.ucWyborDokumentow1 = new Infra.NFK.WprowadzanieDokumentow.WyborDokumentow.UcWyborDokumentow();
            this.walRDekrety = new Infra.Formy.KomponentDoWalidacji(this.components);
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDekretDokNr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDokNr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDekrety)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPozycja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataDok)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudKwota)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFKObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFKObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyKth2)).BeginInit();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmbDekretDokNr);
            this.panel2.Controls.Add(this.nudPozycja);
            this.panel2.Controls.Add(this.txtOpis);
            this.panel2.Controls.Add(this.btnOpis);
            this.panel2.Controls.Add(this.btnDopiszTresc);
            this.panel2.Controls.Add(this.txtTresc);
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.dtpDataDok);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.lblNrDek);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1008, 59);
            this.panel2.TabIndex = 0;
            // 
            // cmbDekretDokNr
            // 
            this.cmbDekretDokNr._NazwaPola = "Dokument";
            this.cmbDekretDokNr._PierwszaWartosc = -1;
            this.cmbDekretDokNr._Wymagane = true;
            this.cmbDekretDokNr.AddItemSeparator = ';';
            this.cmbDekretDokNr.Caption = "";
            this.cmbDekretDokNr.CaptionHeight = 17;
            this.cmbDekretDokNr.CaptionStyle = style1;
            this.cmbDekretDokNr.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbDekretDokNr.ColumnCaptionHeight = 17;
            this.cmbDekretDokNr.ColumnFooterHeight = 17;
            this.cmbDekretDokNr.ColumnWidth = 100;
            this.cmbDekretDokNr.ContentHeight = 15;
            this.cmbDekretDokNr.DataSource = this.bdsDokNr;
            this.cmbDekretDokNr.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbDekretDokNr.DisplayMember = "DokNr";
            this.cmbDekretDokNr.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbDekretDokNr.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbDekretDokNr.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbDekretDokNr.EditorHeight = 15;
            this.cmbDekretDokNr.EvenRowStyle = style2;
            this.cmbDekretDokNr.ExtendRightColumn = true;
            this.cmbDekretDokNr.FooterStyle = style3;
            this.cmbDekretDokNr.HeadingStyle = style4;
            this.cmbDekretDokNr.HighLightRowStyle = style5;
            this.cmbDekretDokNr.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbDekretDokNr.Images"))));
            this.cmbDekretDokNr.ItemHeight = 15;
            this.cmbDekretDokNr.KolumnaOpisu = null;
            this.cmbDekretDokNr.KontrolkaOpisu = null;
            this.cmbDekretDokNr.Location = new System.Drawing.Point(101, 29);
            this.cmbDekretDokNr.MatchEntryTimeout = ((long)(2000));
            this.cmbDekretDokNr.MaxDropDownItems = ((short)(5));
            this.cmbDekretDokNr.MaxLength = 30;
            this.cmbDekretDokNr.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbDekretDokNr.Name = "cmbDekretDokNr";
            this.cmbDekretDokNr.NullText = null;
            this.cmbDekretDokNr.OddRowStyle = style6;
            this.cmbDekretDokNr.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbDekretDokNr.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbDekretDokNr.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbDekretDokNr.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbDekretDokNr.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbDekretDokNr.SelectedStyle = style7;
            this.cmbDekretDokNr.Size = new System.Drawing.Size(306, 21);
            this.cmbDekretDokNr.Style = style8;
            this.cmbDekretDokNr.TabIndex = 4;
            this.cmbDekretDokNr.ValueMember = "DokNr";
            this.cmbDekretDokNr.PropBag = resources.GetString("cmbDekretDokNr.PropBag");
            // 
            // bdsDokNr
            // 
            this.bdsDokNr.DataMember = "DokNr";
            this.bdsDokNr.DataSource = this.dsDekrety;
            // 
            // dsDekrety
            // 
            this.dsDekrety.DataSetName = "DSDekrety";
            this.dsDekrety.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // nudPozycja
            // 
            this.nudPozycja.Location = new System.Drawing.Point(1, 29);
            this.nudPozycja.Name = "nudPozycja";
            this.nudPozycja.Size = new System.Drawing.Size(16, 20);
            this.nudPozycja.TabIndex = 1;
            this.nudPozycja.TabStop = false;
            this.nudPozycja.ValueChanged += new System.EventHandler(this.nudPozycja_ValueChanged);
            // 
            // txtOpis
            // 
            this.txtOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOpis.Location = new System.Drawing.Point(849, 30);
            this.txtOpis.Name = "txtOpis";
            this.txtOpis.ReadOnly = true;
            this.txtOpis.Size = new System.Drawing.Size(150, 20);
            this.txtOpis.TabIndex = 11;
            this.txtOpis.TabStop = false;
            // 
            // btnOpis
            // 
            this.btnOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOpis.Location = new System.Drawing.Point(849, 6);
            this.btnOpis.Name = "btnOpis";
            this.btnOpis.Size = new System.Drawing.Size(75, 20);
            this.btnOpis.TabIndex = 10;
            this.btnOpis.TabStop = false;
            this.btnOpis.Text = "F6 - Opis";
            this.btnOpis.UseVisualStyleBackColor = true;
            this.btnOpis.Click += new System.EventHandler(this.btnOpis_Click);
            // 
            // btnDopiszTresc
            // 
            this.btnDopiszTresc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDopiszTresc.Enabled = false;
            this.btnDopiszTresc.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnDopiszTresc.Location = new System.Drawing.Point(790, 29);
            this.btnDopiszTresc.Name = "btnDopiszTresc";
            this.btnDopiszTresc.Size = new System.Drawing.Size(47, 20);
            this.btnDopiszTresc.TabIndex = 9;
            this.btnDopiszTresc.TabStop = false;
            this.btnDopiszTresc.Text = "Dopisz";
            this.btnDopiszTresc.UseVisualStyleBackColor = true;
            this.btnDopiszTresc.Click += new System.EventHandler(this.btnDopiszTresc_Click);
            // 
            // txtTresc
            // 
            this.txtTresc._MaskaInfra = false;
            this.txtTresc._NazwaPola = "Treść";
            this.txtTresc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTresc.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtTresc.CzlonPo = "";
            this.txtTresc.CzlonPrzed = "";
            this.txtTresc.EditMask = null;
            this.txtTresc.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtTresc.KlasaDziedzinowa = null;
            this.txtTresc.Location = new System.Drawing.Point(569, 29);
            this.txtTresc.MaxLength = 40;
            this.txtTresc.Name = "txtTresc";
            this.txtTresc.NullText = null;
            this.txtTresc.PlikDLL = null;
            this.txtTresc.PokazujBledy = false;
            this.txtTresc.PokazujOpis = false;
            this.txtTresc.Size = new System.Drawing.Size(222, 20);
            this.txtTresc.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.txtTresc.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.txtTresc.TabIndex = 8;
            this.txtTresc.TylkoPoprawne = false;
            this.txtTresc.Wartosc = null;
            this.txtTresc.Wymagane = false;
            this.txtTresc.OnSzukajClick += new Infra.Formy.Szukaj(this.txtTresc_OnSzukajClick);
            this.txtTresc.OnTextChange += new Infra.Formy.TextChange(this.txtTresc_OnTextChange);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label18.Location = new System.Drawing.Point(570, 9);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(39, 13);
            this.label18.TabIndex = 7;
            this.label18.Text = "Treść";
            // 
            // dtpDataDok
            // 
            this.dtpDataDok._NazwaPola = "Data dokumentu";
            this.dtpDataDok._Wymagane = true;
            this.dtpDataDok.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpDataDok.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpDataDok.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataDok.EmptyAsNull = true;
            this.dtpDataDok.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDataDok.Location = new System.Drawing.Point(428, 30);
            this.dtpDataDok.Name = "dtpDataDok";
            this.dtpDataDok.Size = new System.Drawing.Size(120, 20);
            this.dtpDataDok.TabIndex = 6;
            this.dtpDataDok.Tag = null;
            this.dtpDataDok._CustomValidation += new Infra.Formy.ValidateControl(this.dtpDataDok__CustomValidation);
            this.dtpDataDok.ValueChanged += new System.EventHandler(this.dtpDataDok_ValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label17.Location = new System.Drawing.Point(425, 9);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 13);
            this.label17.TabIndex = 5;
            this.label17.Text = "Data dokumentu";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label14.Location = new System.Drawing.Point(98, 9);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "Dokument";
            // 
            // lblNrDek
            // 
            this.lblNrDek.AutoSize = true;
            this.lblNrDek.Location = new System.Drawing.Point(19, 32);
            this.lblNrDek.Name = "lblNrDek";
            this.lblNrDek.Size = new System.Drawing.Size(72, 13);
            this.lblNrDek.TabIndex = 2;
            this.lblNrDek.Text = "NrPoz/NrDek";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label13.Location = new System.Drawing.Point(12, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Nr dekretu";
            // 
            // lblWgAnalSySlow
            // 
            this.lblWgAnalSySlow.AutoSize = true;
            this.lblWgAnalSySlow.Location = new System.Drawing.Point(275, 23);
            this.lblWgAnalSySlow.Name = "lblWgAnalSySlow";
            this.lblWgAnalSySlow.Size = new System.Drawing.Size(90, 13);
            this.lblWgAnalSySlow.TabIndex = 1;
            this.lblWgAnalSySlow.Text = "Symbol słownika:";
            // 
            // rbRozrachWgAnal
            // 
            this.rbRozrachWgAnal.AutoSize = true;
            this.rbRozrachWgAnal.Checked = true;
            this.rbRozrachWgAnal.Location = new System.Drawing.Point(22, 21);
            this.rbRozrachWgAnal.Name = "rbRozrachWgAnal";
            this.rbRozrachWgAnal.Size = new System.Drawing.Size(183, 17);
            this.rbRozrachWgAnal.TabIndex = 0;
            this.rbRozrachWgAnal.TabStop = true;
            this.rbRozrachWgAnal.Text = "Wybierz rozrachunek wg analityki";
            this.rbRozrachWgAnal.UseVisualStyleBackColor = true;
            this.rbRozrachWgAnal.CheckedChanged += new System.EventHandler(this.rbRozrach_CheckedChanged);
            // 
            // rbRozrachWgNrDok
            // 
            this.rbRozrachWgNrDok.AutoSize = true;
            this.rbRozrachWgNrDok.Enabled = false;
            this.rbRozrachWgNrDok.Location = new System.Drawing.Point(22, 48);
            this.rbRozrachWgNrDok.Name = "rbRozrachWgNrDok";
            this.rbRozrachWgNrDok.Size = new System.Drawing.Size(236, 17);
            this.rbRozrachWgNrDok.TabIndex = 6;
            this.rbRozrachWgNrDok.Text = "Wybierz rozrachunek wg numeru dokumentu";
            this.rbRozrachWgNrDok.UseVisualStyleBackColor = true;
            this.rbRozrachWgNrDok.CheckedChanged += new System.EventHandler(this.rbRozrach_CheckedChanged);
            // 
            // lblWgAnalAnalityka
            // 
            this.lblWgAnalAnalityka.AutoSize = true;
            this.lblWgAnalAnalityka.Location = new System.Drawing.Point(490, 23);
            this.lblWgAnalAnalityka.Name = "lblWgAnalAnalityka";
            this.lblWgAnalAnalityka.Size = new System.Drawing.Size(53, 13);
            this.lblWgAnalAnalityka.TabIndex = 3;
            this.lblWgAnalAnalityka.Text = "Analityka:";
            // 
            // lblWgNrNumerDok
            // 
            this.lblWgNrNumerDok.AutoSize = true;
            this.lblWgNrNumerDok.Location = new System.Drawing.Point(275, 50);
            this.lblWgNrNumerDok.Name = "lblWgNrNumerDok";
            this.lblWgNrNumerDok.Size = new System.Drawing.Size(97, 13);
            this.lblWgNrNumerDok.TabIndex = 7;
            this.lblWgNrNumerDok.Text = "Numer dokumentu:";
            // 
            // txtNrDokumentuRozrach
            // 
            this.txtNrDokumentuRozrach.Location = new System.Drawing.Point(378, 47);
            this.txtNrDokumentuRozrach.Name = "txtNrDokumentuRozrach";
            this.txtNrDokumentuRozrach.Size = new System.Drawing.Size(581, 20);
            this.txtNrDokumentuRozrach.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 657);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1008, 40);
            this.panel1.TabIndex = 4;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(29, 7);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 2;
            this.infraFormExtender1.TabStop = false;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(921, 7);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(840, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // rbRozlNal
            // 
            this.rbRozlNal.AutoSize = true;
            this.rbRozlNal.Checked = true;
            this.rbRozlNal.Location = new System.Drawing.Point(22, 16);
            this.rbRozlNal.Name = "rbRozlNal";
            this.rbRozlNal.Size = new System.Drawing.Size(157, 17);
            this.rbRozlNal.TabIndex = 0;
            this.rbRozlNal.TabStop = true;
            this.rbRozlNal.Text = "Rozliczenie należności (MA)";
            this.rbRozlNal.UseVisualStyleBackColor = true;
            this.rbRozlNal.CheckedChanged += new System.EventHandler(this.rbRozl_CheckedChanged);
            // 
            // rbRozlZob
            // 
            this.rbRozlZob.AutoSize = true;
            this.rbRozlZob.Location = new System.Drawing.Point(278, 16);
            this.rbRozlZob.Name = "rbRozlZob";
            this.rbRozlZob.Size = new System.Drawing.Size(174, 17);
            this.rbRozlZob.TabIndex = 1;
            this.rbRozlZob.Text = "Rozliczenie zobowiązania (WN)";
            this.rbRozlZob.UseVisualStyleBackColor = true;
            this.rbRozlZob.CheckedChanged += new System.EventHandler(this.rbRozl_CheckedChanged);
            // 
            // nudKwota
            // 
            this.nudKwota._KontrolujDlugosc = true;
            this.nudKwota._NazwaPola = "Kwota";
            this.nudKwota._Wymagane = false;
            this.nudKwota.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.nudKwota.CustomFormat = "F2";
            this.nudKwota.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.nudKwota.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudKwota.Location = new System.Drawing.Point(563, 15);
            this.nudKwota.MaxLength = 13;
            this.nudKwota.Name = "nudKwota";
            this.nudKwota.NieWykonujUpdateTextPrzyISOK = true;
            this.nudKwota.Size = new System.Drawing.Size(169, 20);
            this.nudKwota.TabIndex = 3;
            this.nudKwota.Tag = null;
            this.nudKwota.ValueChanged += new System.EventHandler(this.nudKwota_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(490, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Kwota:";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.txtNzAnal);
            this.groupBox2.Controls.Add(this.cmbFKObEw);
            this.groupBox2.Controls.Add(this.rbRozrachWgAnal);
            this.groupBox2.Controls.Add(this.lblWgAnalSySlow);
            this.groupBox2.Controls.Add(this.rbRozrachWgNrDok);
            this.groupBox2.Controls.Add(this.lblWgAnalAnalityka);
            this.groupBox2.Controls.Add(this.txtNrDokumentuRozrach);
            this.groupBox2.Controls.Add(this.lblWgNrNumerDok);
            this.groupBox2.Controls.Add(this.pskSyAnal);
            this.groupBox2.Controls.Add(this.cmbSyKth2);
            this.groupBox2.Location = new System.Drawing.Point(6, 3);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(996, 80);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Źródło rozrachunków";
            // 
            // txtNzAnal
            // 
            this.txtNzAnal.Location = new System.Drawing.Point(753, 20);
            this.txtNzAnal.Name = "txtNzAnal";
            this.txtNzAnal.ReadOnly = true;
            this.txtNzAnal.Size = new System.Drawing.Size(206, 20);
            this.txtNzAnal.TabIndex = 9;
            this.txtNzAnal.TabStop = false;
            // 
            // cmbFKObEw
            // 
            this.cmbFKObEw._NazwaPola = "Dane kontrahenta: Grupa";
            this.cmbFKObEw._PierwszaWartosc = -1;
            this.cmbFKObEw._Wymagane = false;
            this.cmbFKObEw.AddItemSeparator = ';';
            this.cmbFKObEw.AutoCompletion = true;
            this.cmbFKObEw.AutoDropDown = true;
            this.cmbFKObEw.Caption = "";
            this.cmbFKObEw.CaptionHeight = 17;
            this.cmbFKObEw.CaptionStyle = style9;
            this.cmbFKObEw.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbFKObEw.ColumnCaptionHeight = 17;
            this.cmbFKObEw.ColumnFooterHeight = 17;
            this.cmbFKObEw.ColumnWidth = 100;
            this.cmbFKObEw.ContentHeight = 15;
            this.cmbFKObEw.DataSource = this.bdsFKObEw;
            this.cmbFKObEw.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbFKObEw.DisplayMember = "Kod";
            this.cmbFKObEw.DropDownWidth = 300;
            this.cmbFKObEw.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbFKObEw.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbFKObEw.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbFKObEw.EditorHeight = 15;
            this.cmbFKObEw.EvenRowStyle = style10;
            this.cmbFKObEw.ExtendRightColumn = true;
            this.cmbFKObEw.FooterStyle = style11;
            this.cmbFKObEw.HeadingStyle = style12;
            this.cmbFKObEw.HighLightRowStyle = style13;
            this.cmbFKObEw.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbFKObEw.Images"))));
            this.cmbFKObEw.ItemHeight = 15;
            this.cmbFKObEw.KolumnaOpisu = null;
            this.cmbFKObEw.KontrolkaOpisu = null;
            this.cmbFKObEw.LimitToList = true;
            this.cmbFKObEw.Location = new System.Drawing.Point(378, 18);
            this.cmbFKObEw.MatchEntryTimeout = ((long)(2000));
            this.cmbFKObEw.MaxDropDownItems = ((short)(20));
            this.cmbFKObEw.MaxLength = 32767;
            this.cmbFKObEw.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbFKObEw.Name = "cmbFKObEw";
            this.cmbFKObEw.NullText = null;
            this.cmbFKObEw.OddRowStyle = style14;
            this.cmbFKObEw.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbFKObEw.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbFKObEw.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbFKObEw.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbFKObEw.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbFKObEw.SelectedStyle = style15;
            this.cmbFKObEw.Size = new System.Drawing.Size(85, 21);
            this.cmbFKObEw.Style = style16;
            this.cmbFKObEw.SuperBack = true;
            this.cmbFKObEw.TabIndex = 2;
            this.cmbFKObEw.ValueMember = "Kod";
            this.cmbFKObEw.TextChanged += new System.EventHandler(this.cmbFKObEw_TextChanged);
            this.cmbFKObEw.PropBag = resources.GetString("cmbFKObEw.PropBag");
            // 
            // bdsFKObEw
            // 
            this.bdsFKObEw.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // cmbSyKth2
            // 
            this.cmbSyKth2._AutomatyczniePobierajDane = false;
            this.cmbSyKth2._DropDownWidth = 500;
            this.cmbSyKth2._NazwaPola = "Analityka";
            this.cmbSyKth2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbSyKth2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbSyKth2.CzyPokazacZnakWodnyPustyTekst = true;
            this.cmbSyKth2.DataType = typeof(Infra.Standardy.KatalogKth.Kontrahent);
            this.cmbSyKth2.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.UseEvent;
            this.cmbSyKth2.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.cmbSyKth2.DropDownFormClassName = "Infra.Formy.InfraKthComboForm";
            this.cmbSyKth2.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.UseEvent;
            this.cmbSyKth2.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.cmbSyKth2.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.CaretAtStart;
            this.cmbSyKth2.Location = new System.Drawing.Point(563, 21);
            this.cmbSyKth2.Name = "cmbSyKth2";
            this.cmbSyKth2.ParseInfo.FormatType = C1.Win.C1Input.FormatTypeEnum.UseEvent;
            this.cmbSyKth2.ParseInfo.Inherit = ((C1.Win.C1Input.ParseInfoInheritFlags)(253));
            this.cmbSyKth2.Size = new System.Drawing.Size(169, 21);
            this.cmbSyKth2.TabIndex = 4;
            this.cmbSyKth2.Tag = null;
            this.cmbSyKth2.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.cmbSyKth2.ValueChanged += new System.EventHandler(this.cmbSyKth2_ValueChanged);
            // 
            // pskSyAnal
            // 
            this.pskSyAnal._MaskaInfra = false;
            this.pskSyAnal._NazwaPola = "Analityka";
            this.pskSyAnal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pskSyAnal.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskSyAnal.CzlonPo = "";
            this.pskSyAnal.CzlonPrzed = "";
            this.pskSyAnal.EditMask = null;
            this.pskSyAnal.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskSyAnal.KlasaDziedzinowa = "Infra.XInfra.Refleksja.CntrlRefleksja";
            this.pskSyAnal.Location = new System.Drawing.Point(563, 22);
            this.pskSyAnal.MaxLength = 32767;
            this.pskSyAnal.Name = "pskSyAnal";
            this.pskSyAnal.NullText = null;
            this.pskSyAnal.PlikDLL = "XInfra.dll";
            this.pskSyAnal.PokazujOpis = false;
            this.pskSyAnal.Size = new System.Drawing.Size(169, 20);
            this.pskSyAnal.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pskSyAnal.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskSyAnal.TabIndex = 5;
            this.pskSyAnal.Wartosc = null;
            this.pskSyAnal.OnSzukajClick += new Infra.Formy.Szukaj(this.pskSyAnal_OnSzukajClick);
            this.pskSyAnal.OnTextChange += new Infra.Formy.TextChange(this.pskSyAnal_OnTextChange);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tableLayoutPanel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 59);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1008, 598);
            this.panel4.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ucWyborDokumentow1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1008, 598);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.nudKwota);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rbRozlZob);
            this.groupBox1.Controls.Add(this.rbRozlNal);
            this.groupBox1.Controls.Add(this.btnPokazRozrach);
            this.groupBox1.Location = new System.Drawing.Point(6, 89);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(996, 46);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Strona rozliczenia";
            // 
            // btnPokazRozrach
            // 
            this.btnPokazRozrach.Location = new System.Drawing.Point(844, 13);
            this.btnPokazRozrach.Name = "btnPokazRozrach";
            this.btnPokazRozrach.Size = new System.Drawing.Size(115, 23);
            this.btnPokazRozrach.TabIndex = 4;
            this.btnPokazRozrach.Text = "Pokaż rozrachunki";
            this.btnPokazRozrach.UseVisualStyleBackColor = true;
            this.btnPokazRozrach.Click += new System.EventHandler(this.btnPokazRozrach_Click);
            // 
            // ucWyborDokumentow1
            // 
            this.ucWyborDokumentow1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucWyborDokumentow1.Location = new System.Drawing.Point(3, 141);
            this.ucWyborDokumentow1.Name = "ucWyborDokumentow1";
            this.ucWyborDokumentow1.Size = new System.Drawing.Size(1002, 454);
            this.ucWyborDokumentow1.TabIndex = 2;
            // 
            // walRDekrety
            // 
            this.walRDekrety._Kontrolka = this.ucWyborDokumentow1;
            this.walRDekrety._NazwaKontrolki = "Tabela dokumentów";
            this.walRDekrety._PokazywacBledy = false;
            this.walRDekrety._WalidacjaAutomatyczna = false;
            this.walRDekrety._WiadomoscPoleWymagane = "Nie wybrano żadnego dokumentu";
            this.walRDekrety._WymaganeValidation += new Infra.Formy.ValidateControl(this.walRDekrety__WymaganeValidation);
            // 
            // FrmDekretyZRDekretow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(1008, 697);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MinimizeBox = false;
            this.Name = "FrmDekretyZRDekretow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dopisz dekrety z rozrachunku";
            this.Load += new System.EventHandler(this.FrmDekretyZRDekretow_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDekretyZRDekretow_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDekretDokNr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDokNr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDekrety)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPozycja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataDok)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudKwota)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFKObEw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFKObEw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyKth2)).EndInit();
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private Infra.Formy.InfraC1Combo cmbDekretDokNr;
        private System.Windows.Forms.NumericUpDown nudPozycja;
        private System.Windows.Forms.TextBox txtOpis;
        private System.Windows.Forms.Button btnOpis;
        private System.Windows.Forms.Button btnDopiszTresc;
        private Infra.Formy.ProstySlownikKontrolka txtTresc;
        private System.Windows.Forms.Label label18;
        private Infra.Formy.InfraDateEdit dtpDataDok;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblNrDek;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblWgAnalSySlow;
        private System.Windows.Forms.RadioButton rbRozrachWgAnal;
        private System.Windows.Forms.RadioButton rbRozrachWgNrDok;
        private System.Windows.Forms.Label lblWgAnalAnalityka;
        private System.Windows.Forms.Label lblWgNrNumerDok;
        private System.Windows.Forms.TextBox txtNrDokumentuRozrach;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rbRozlNal;
        private System.Windows.Forms.RadioButton rbRozlZob;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel4;
        private Infra.Formy.InfraKthCombo cmbSyKth2;
        private Infra.Formy.InfraC1Combo cmbFKObEw;
        private System.Windows.Forms.BindingSource bdsFKObEw;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private DSDekrety dsDekrety;
        private System.Windows.Forms.BindingSource bdsDokNr;
        private Infra.Formy.ProstySlownikKontrolka pskSyAnal;
        private Infra.NFK.WprowadzanieDokumentow.WyborDokumentow.UcWyborDokumentow ucWyborDokumentow1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private Infra.Formy.InfraNumericEdit nudKwota;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnPokazRozrach;
        private Infra.Formy.KomponentDoWalidacji walRDekrety;
        private System.Windows.Forms.TextBox txtNzAnal;
    }
}
