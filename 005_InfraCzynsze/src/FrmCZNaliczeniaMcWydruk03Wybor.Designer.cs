namespace Infra.Czynsze
{
    partial class FrmCZNaliczeniaMcWydruk03Wybor
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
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
        /// Metoda wymagana przez Projektanta - nie należy zmieniać
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCZNaliczeniaMcWydruk03Wybor));
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.nudMcDo = new Infra.Formy.InfraNumericEdit();
            this.nudRokDo = new Infra.Formy.InfraNumericEdit();
            this.nudMcOd = new Infra.Formy.InfraNumericEdit();
            this.nudRokOd = new Infra.Formy.InfraNumericEdit();
            this.cmbBudynek = new Infra.Formy.InfraC1Combo();
            this.bdsBudynek = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.Czynsze.DSCZNaliczeniaMcWydruk01();
            this.cmbUlica = new Infra.Formy.InfraC1Combo();
            this.bdsUlica = new System.Windows.Forms.BindingSource(this.components);
            this.cmbMiasto = new Infra.Formy.InfraC1Combo();
            this.bdsMiasta = new System.Windows.Forms.BindingSource(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.rbnOgolem = new System.Windows.Forms.RadioButton();
            this.rbnSkladniki = new System.Windows.Forms.RadioButton();
            this.chkSumyNaBudynki = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbGrupaSkladnikow = new Infra.Formy.InfraC1Combo();
            this.bdsGrupa = new System.Windows.Forms.BindingSource(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMcDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRokDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMcOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRokOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBudynek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsBudynek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUlica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsUlica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMiasto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMiasta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGrupaSkladnikow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsGrupa)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(100, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "miesiąc";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(233, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(22, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "rok";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(48, 202);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Budynek";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(48, 174);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Ulica";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(48, 147);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Miejscowość";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 302);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(493, 39);
            this.panel1.TabIndex = 50;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.Czynsze.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(411, 6);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 60;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.Czynsze.Properties.Resources.button_OK1;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(330, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 55;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 13);
            this.label6.TabIndex = 26;
            this.label6.Text = "za okres od:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(55, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 13);
            this.label7.TabIndex = 31;
            this.label7.Text = " od:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(100, 77);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 13);
            this.label8.TabIndex = 29;
            this.label8.Text = "miesiąc";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(233, 77);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(22, 13);
            this.label9.TabIndex = 27;
            this.label9.Text = "rok";
            // 
            // nudMcDo
            // 
            this.nudMcDo._NazwaPola = "Miesiąc";
            this.nudMcDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.nudMcDo.Location = new System.Drawing.Point(149, 74);
            this.nudMcDo.Name = "nudMcDo";
            this.nudMcDo.Size = new System.Drawing.Size(65, 20);
            this.nudMcDo.TabIndex = 5;
            this.nudMcDo.Tag = null;
            this.nudMcDo.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.UpDown;
            // 
            // nudRokDo
            // 
            this.nudRokDo._NazwaPola = "Rok";
            this.nudRokDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.nudRokDo.Location = new System.Drawing.Point(266, 74);
            this.nudRokDo.Name = "nudRokDo";
            this.nudRokDo.Size = new System.Drawing.Size(79, 20);
            this.nudRokDo.TabIndex = 7;
            this.nudRokDo.Tag = null;
            this.nudRokDo.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.UpDown;
            // 
            // nudMcOd
            // 
            this.nudMcOd._NazwaPola = "Miesiąc";
            this.nudMcOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage2")));
            this.nudMcOd.Location = new System.Drawing.Point(149, 48);
            this.nudMcOd.Name = "nudMcOd";
            this.nudMcOd.Size = new System.Drawing.Size(65, 20);
            this.nudMcOd.TabIndex = 1;
            this.nudMcOd.Tag = null;
            this.nudMcOd.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.UpDown;
            // 
            // nudRokOd
            // 
            this.nudRokOd._NazwaPola = "Rok";
            this.nudRokOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage3")));
            this.nudRokOd.Location = new System.Drawing.Point(266, 48);
            this.nudRokOd.Name = "nudRokOd";
            this.nudRokOd.Size = new System.Drawing.Size(79, 20);
            this.nudRokOd.TabIndex = 3;
            this.nudRokOd.Tag = null;
            this.nudRokOd.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.UpDown;
            // 
            // cmbBudynek
            // 
            this.cmbBudynek._NazwaPola = "Ulica";
            this.cmbBudynek._PierwszaWartosc = 0;
            this.cmbBudynek._Wymagane = false;
            this.cmbBudynek.AddItemSeparator = ';';
            this.cmbBudynek.Caption = "";
            this.cmbBudynek.CaptionHeight = 17;
            this.cmbBudynek.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbBudynek.ColumnCaptionHeight = 17;
            this.cmbBudynek.ColumnFooterHeight = 17;
            this.cmbBudynek.ColumnWidth = 100;
            this.cmbBudynek.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbBudynek.ContentHeight = 15;
            this.cmbBudynek.DataSource = this.bdsBudynek;
            this.cmbBudynek.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbBudynek.DisplayMember = "KodBudynku";
            this.cmbBudynek.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbBudynek.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbBudynek.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbBudynek.EditorHeight = 15;
            this.cmbBudynek.Enabled = false;
            this.cmbBudynek.ExtendRightColumn = true;
            this.cmbBudynek.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbBudynek.Images"))));
            this.cmbBudynek.ItemHeight = 15;
            this.cmbBudynek.KolumnaOpisu = null;
            this.cmbBudynek.KontrolkaOpisu = null;
            this.cmbBudynek.Location = new System.Drawing.Point(149, 197);
            this.cmbBudynek.MatchEntryTimeout = ((long)(2000));
            this.cmbBudynek.MaxDropDownItems = ((short)(5));
            this.cmbBudynek.MaxLength = 32767;
            this.cmbBudynek.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbBudynek.Name = "cmbBudynek";
            this.cmbBudynek.NullText = null;
            this.cmbBudynek.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbBudynek.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbBudynek.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbBudynek.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbBudynek.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbBudynek.Size = new System.Drawing.Size(295, 21);
            this.cmbBudynek.TabIndex = 13;
            this.cmbBudynek.ValueMember = "KodBudynku";
            this.cmbBudynek.PropBag = resources.GetString("cmbBudynek.PropBag");
            // 
            // bdsBudynek
            // 
            this.bdsBudynek.DataMember = "Budynki";
            this.bdsBudynek.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSCZLokaleWydruk01";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cmbUlica
            // 
            this.cmbUlica._NazwaPola = "Ulica";
            this.cmbUlica._PierwszaWartosc = 0;
            this.cmbUlica._Wymagane = false;
            this.cmbUlica.AddItemSeparator = ';';
            this.cmbUlica.Caption = "";
            this.cmbUlica.CaptionHeight = 17;
            this.cmbUlica.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbUlica.ColumnCaptionHeight = 17;
            this.cmbUlica.ColumnFooterHeight = 17;
            this.cmbUlica.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbUlica.ContentHeight = 15;
            this.cmbUlica.DataSource = this.bdsUlica;
            this.cmbUlica.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbUlica.DisplayMember = "Ulica";
            this.cmbUlica.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbUlica.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbUlica.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbUlica.EditorHeight = 15;
            this.cmbUlica.Enabled = false;
            this.cmbUlica.ExtendRightColumn = true;
            this.cmbUlica.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbUlica.Images"))));
            this.cmbUlica.ItemHeight = 15;
            this.cmbUlica.KolumnaOpisu = null;
            this.cmbUlica.KontrolkaOpisu = null;
            this.cmbUlica.Location = new System.Drawing.Point(149, 170);
            this.cmbUlica.MatchEntryTimeout = ((long)(2000));
            this.cmbUlica.MaxDropDownItems = ((short)(5));
            this.cmbUlica.MaxLength = 32767;
            this.cmbUlica.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbUlica.Name = "cmbUlica";
            this.cmbUlica.NullText = null;
            this.cmbUlica.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbUlica.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbUlica.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbUlica.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbUlica.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbUlica.Size = new System.Drawing.Size(295, 21);
            this.cmbUlica.TabIndex = 11;
            this.cmbUlica.ValueMember = "Kod";
            this.cmbUlica.SelectedValueChanged += new System.EventHandler(this.cmbUlica_SelectedValueChanged);
            this.cmbUlica.PropBag = resources.GetString("cmbUlica.PropBag");
            // 
            // bdsUlica
            // 
            this.bdsUlica.DataMember = "Ulice";
            this.bdsUlica.DataSource = this.ds;
            // 
            // cmbMiasto
            // 
            this.cmbMiasto._NazwaPola = "Miejscowość";
            this.cmbMiasto._PierwszaWartosc = 0;
            this.cmbMiasto._Wymagane = false;
            this.cmbMiasto.AddItemSeparator = ';';
            this.cmbMiasto.Caption = "";
            this.cmbMiasto.CaptionHeight = 17;
            this.cmbMiasto.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbMiasto.ColumnCaptionHeight = 17;
            this.cmbMiasto.ColumnFooterHeight = 17;
            this.cmbMiasto.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbMiasto.ContentHeight = 15;
            this.cmbMiasto.DataSource = this.bdsMiasta;
            this.cmbMiasto.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbMiasto.DisplayMember = "NMiasta";
            this.cmbMiasto.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbMiasto.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbMiasto.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbMiasto.EditorHeight = 15;
            this.cmbMiasto.ExtendRightColumn = true;
            this.cmbMiasto.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbMiasto.Images"))));
            this.cmbMiasto.ItemHeight = 15;
            this.cmbMiasto.KolumnaOpisu = null;
            this.cmbMiasto.KontrolkaOpisu = null;
            this.cmbMiasto.Location = new System.Drawing.Point(149, 143);
            this.cmbMiasto.MatchEntryTimeout = ((long)(2000));
            this.cmbMiasto.MaxDropDownItems = ((short)(5));
            this.cmbMiasto.MaxLength = 32767;
            this.cmbMiasto.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbMiasto.Name = "cmbMiasto";
            this.cmbMiasto.NullText = null;
            this.cmbMiasto.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbMiasto.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbMiasto.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbMiasto.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbMiasto.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbMiasto.Size = new System.Drawing.Size(295, 21);
            this.cmbMiasto.TabIndex = 10;
            this.cmbMiasto.ValueMember = "NrMiasta";
            this.cmbMiasto.SelectedValueChanged += new System.EventHandler(this.cmbMiasto_SelectedValueChanged);
            this.cmbMiasto.PropBag = resources.GetString("cmbMiasto.PropBag");
            // 
            // bdsMiasta
            // 
            this.bdsMiasta.DataMember = "Miasta";
            this.bdsMiasta.DataSource = this.ds;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(39, 244);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 13);
            this.label10.TabIndex = 51;
            this.label10.Text = "Drukuj:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rbnOgolem
            // 
            this.rbnOgolem.AutoSize = true;
            this.rbnOgolem.Checked = true;
            this.rbnOgolem.Location = new System.Drawing.Point(149, 242);
            this.rbnOgolem.Name = "rbnOgolem";
            this.rbnOgolem.Size = new System.Drawing.Size(104, 17);
            this.rbnOgolem.TabIndex = 52;
            this.rbnOgolem.TabStop = true;
            this.rbnOgolem.Text = "Wartość ogółem";
            this.rbnOgolem.UseVisualStyleBackColor = true;
            // 
            // rbnSkladniki
            // 
            this.rbnSkladniki.AutoSize = true;
            this.rbnSkladniki.Location = new System.Drawing.Point(290, 242);
            this.rbnSkladniki.Name = "rbnSkladniki";
            this.rbnSkladniki.Size = new System.Drawing.Size(70, 17);
            this.rbnSkladniki.TabIndex = 53;
            this.rbnSkladniki.Text = "Składniki";
            this.rbnSkladniki.UseVisualStyleBackColor = true;
            // 
            // chkSumyNaBudynki
            // 
            this.chkSumyNaBudynki.AutoSize = true;
            this.chkSumyNaBudynki.Location = new System.Drawing.Point(149, 266);
            this.chkSumyNaBudynki.Name = "chkSumyNaBudynki";
            this.chkSumyNaBudynki.Size = new System.Drawing.Size(142, 17);
            this.chkSumyNaBudynki.TabIndex = 54;
            this.chkSumyNaBudynki.Text = "Pokaż sumy na budynek";
            this.chkSumyNaBudynki.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label11.Location = new System.Drawing.Point(16, 13);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(465, 23);
            this.label11.TabIndex = 55;
            this.label11.Text = "Zestawienie wybranych naliczeń czynszów ";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbGrupaSkladnikow
            // 
            this.cmbGrupaSkladnikow._NazwaPola = "Nazwa";
            this.cmbGrupaSkladnikow._PierwszaWartosc = 0;
            this.cmbGrupaSkladnikow._Wymagane = true;
            this.cmbGrupaSkladnikow.AddItemSeparator = ';';
            this.cmbGrupaSkladnikow.Caption = "";
            this.cmbGrupaSkladnikow.CaptionHeight = 17;
            this.cmbGrupaSkladnikow.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbGrupaSkladnikow.ColumnCaptionHeight = 17;
            this.cmbGrupaSkladnikow.ColumnFooterHeight = 17;
            this.cmbGrupaSkladnikow.ColumnWidth = 100;
            this.cmbGrupaSkladnikow.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbGrupaSkladnikow.ContentHeight = 15;
            this.cmbGrupaSkladnikow.DataSource = this.bdsGrupa;
            this.cmbGrupaSkladnikow.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbGrupaSkladnikow.DisplayMember = "Nazwa";
            this.cmbGrupaSkladnikow.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbGrupaSkladnikow.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbGrupaSkladnikow.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbGrupaSkladnikow.EditorHeight = 15;
            this.cmbGrupaSkladnikow.ExtendRightColumn = true;
            this.cmbGrupaSkladnikow.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbGrupaSkladnikow.Images"))));
            this.cmbGrupaSkladnikow.ItemHeight = 15;
            this.cmbGrupaSkladnikow.KolumnaOpisu = null;
            this.cmbGrupaSkladnikow.KontrolkaOpisu = null;
            this.cmbGrupaSkladnikow.Location = new System.Drawing.Point(149, 114);
            this.cmbGrupaSkladnikow.MatchEntryTimeout = ((long)(2000));
            this.cmbGrupaSkladnikow.MaxDropDownItems = ((short)(5));
            this.cmbGrupaSkladnikow.MaxLength = 32767;
            this.cmbGrupaSkladnikow.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbGrupaSkladnikow.Name = "cmbGrupaSkladnikow";
            this.cmbGrupaSkladnikow.NullText = null;
            this.cmbGrupaSkladnikow.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbGrupaSkladnikow.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbGrupaSkladnikow.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbGrupaSkladnikow.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbGrupaSkladnikow.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbGrupaSkladnikow.Size = new System.Drawing.Size(295, 21);
            this.cmbGrupaSkladnikow.TabIndex = 8;
            this.cmbGrupaSkladnikow.ValueMember = "Grupa";
            this.cmbGrupaSkladnikow.PropBag = resources.GetString("cmbGrupaSkladnikow.PropBag");
            // 
            // bdsGrupa
            // 
            this.bdsGrupa.DataMember = "GrupySkladnikow";
            this.bdsGrupa.DataSource = this.ds;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(48, 118);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(94, 13);
            this.label12.TabIndex = 57;
            this.label12.Text = "Grupa składników";
            // 
            // FrmCZNaliczeniaMcWydruk03Wybor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 341);
            this.Controls.Add(this.cmbGrupaSkladnikow);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.chkSumyNaBudynki);
            this.Controls.Add(this.rbnSkladniki);
            this.Controls.Add(this.rbnOgolem);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.nudMcDo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.nudRokDo);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.nudMcOd);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.nudRokOd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbBudynek);
            this.Controls.Add(this.cmbUlica);
            this.Controls.Add(this.cmbMiasto);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Name = "FrmCZNaliczeniaMcWydruk03Wybor";
            this.Text = "Wydór danych do wydruku";
            this.Load += new System.EventHandler(this.FrmCZNaliczeniaMcWydruk03Wybor_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudMcDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRokDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMcOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRokOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBudynek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsBudynek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUlica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsUlica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMiasto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMiasta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGrupaSkladnikow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsGrupa)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infra.Formy.InfraNumericEdit nudMcOd;
        private System.Windows.Forms.Label label5;
        private Infra.Formy.InfraNumericEdit nudRokOd;
        private System.Windows.Forms.Label label4;
        private Infra.Formy.InfraC1Combo cmbBudynek;
        private System.Windows.Forms.BindingSource bdsBudynek;
        private DSCZNaliczeniaMcWydruk01 ds;
        private Infra.Formy.InfraC1Combo cmbUlica;
        private System.Windows.Forms.BindingSource bdsUlica;
        private Infra.Formy.InfraC1Combo cmbMiasto;
        private System.Windows.Forms.BindingSource bdsMiasta;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private Infra.Formy.InfraNumericEdit nudMcDo;
        private System.Windows.Forms.Label label8;
        private Infra.Formy.InfraNumericEdit nudRokDo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton rbnOgolem;
        private System.Windows.Forms.RadioButton rbnSkladniki;
        private System.Windows.Forms.CheckBox chkSumyNaBudynki;
        private System.Windows.Forms.Label label11;
        private Infra.Formy.InfraC1Combo cmbGrupaSkladnikow;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.BindingSource bdsGrupa;
    }
}
