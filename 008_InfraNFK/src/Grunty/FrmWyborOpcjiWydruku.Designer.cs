namespace Infra.NFK.Grunty
{
    partial class FrmWyborOpcjiWydruku
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Button AnulujButton;
        private System.Windows.Forms.Button okButton;
        private Infra.Formy.InfraDateEdit dataRejDo;
        private Infra.Formy.InfraDateEdit dataRejOd;
        private System.Windows.Forms.RadioButton rbtWszystkie;
        private System.Windows.Forms.RadioButton rbtDataAktualizacji;
        private System.Windows.Forms.RadioButton rbtDataWydania;
        private System.Windows.Forms.Label label1;
        private Infra.Formy.InfraTextBox tbxNaKthOd;
        private Infra.Formy.InfraC1Combo cbxSyKthOd;
        private System.Windows.Forms.RadioButton rbtKthWszyscy;
        private System.Windows.Forms.RadioButton rbtkthWybrani;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private Infra.Formy.InfraTextBox tbxNaKthDo;
        private Infra.Formy.InfraC1Combo cbxSyKthDo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private Infra.NFK.Dzienniki.TlumaczWydruku.DSFKDziennikiTlum dsfkDziennikiTlum1;
        private Infra.NFK.Dzienniki.TlumaczWydruku.DSFKDziennikiTlum dsfkDziennikiTlum2;
        private DSGruntyRejestr ds;
        private System.Windows.Forms.BindingSource bdsOd;
        private Infra.NFK.Dzienniki.TlumaczWydruku.DSFKDziennikiTlum dsfkDziennikiTlum3;
        private System.Windows.Forms.BindingSource bdsDo;
        private System.Windows.Forms.CheckBox cbxNieDrukDaneVAT;
        private System.Windows.Forms.CheckBox cbxNastepnyOkres;
        private System.Windows.Forms.CheckBox cbxWybranaKlasyfikacja;
        private System.Windows.Forms.ComboBox cbbWybranaKlasyfikacja;
        private System.Windows.Forms.BindingSource bdsKlasyfikacje;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWyborOpcjiWydruku));
            this.panel1 = new System.Windows.Forms.Panel();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.AnulujButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.rbtWszystkie = new System.Windows.Forms.RadioButton();
            this.rbtDataAktualizacji = new System.Windows.Forms.RadioButton();
            this.rbtDataWydania = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.rbtKthWszyscy = new System.Windows.Forms.RadioButton();
            this.rbtkthWybrani = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbbWybranaKlasyfikacja = new System.Windows.Forms.ComboBox();
            this.bdsKlasyfikacje = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.Grunty.DSGruntyRejestr();
            this.cbxWybranaKlasyfikacja = new System.Windows.Forms.CheckBox();
            this.cbxNastepnyOkres = new System.Windows.Forms.CheckBox();
            this.cbxNieDrukDaneVAT = new System.Windows.Forms.CheckBox();
            this.dataRejOd = new Infra.Formy.InfraDateEdit();
            this.dataRejDo = new Infra.Formy.InfraDateEdit();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbxNaKthDo = new Infra.Formy.InfraTextBox();
            this.cbxSyKthDo = new Infra.Formy.InfraC1Combo();
            this.bdsDo = new System.Windows.Forms.BindingSource(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxNaKthOd = new Infra.Formy.InfraTextBox();
            this.cbxSyKthOd = new Infra.Formy.InfraC1Combo();
            this.bdsOd = new System.Windows.Forms.BindingSource(this.components);
            this.dsfkDziennikiTlum1 = new Infra.NFK.Dzienniki.TlumaczWydruku.DSFKDziennikiTlum();
            this.dsfkDziennikiTlum2 = new Infra.NFK.Dzienniki.TlumaczWydruku.DSFKDziennikiTlum();
            this.dsfkDziennikiTlum3 = new Infra.NFK.Dzienniki.TlumaczWydruku.DSFKDziennikiTlum();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKlasyfikacje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRejOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRejDo)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNaKthDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSyKthDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNaKthOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSyKthOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsfkDziennikiTlum1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsfkDziennikiTlum2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsfkDziennikiTlum3)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Controls.Add(this.AnulujButton);
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 275);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(733, 44);
            this.panel1.TabIndex = 20;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(-61, 18);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 42;
            this.infraFormExtender1.TabStop = false;
            // 
            // AnulujButton
            // 
            this.AnulujButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AnulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AnulujButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AnulujButton.Location = new System.Drawing.Point(644, 11);
            this.AnulujButton.Name = "AnulujButton";
            this.AnulujButton.Size = new System.Drawing.Size(75, 23);
            this.AnulujButton.TabIndex = 22;
            this.AnulujButton.Text = "Anuluj";
            this.AnulujButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.okButton.Location = new System.Drawing.Point(563, 11);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 21;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // rbtWszystkie
            // 
            this.rbtWszystkie.AutoSize = true;
            this.rbtWszystkie.Checked = true;
            this.rbtWszystkie.Location = new System.Drawing.Point(29, 12);
            this.rbtWszystkie.Name = "rbtWszystkie";
            this.rbtWszystkie.Size = new System.Drawing.Size(205, 17);
            this.rbtWszystkie.TabIndex = 2;
            this.rbtWszystkie.TabStop = true;
            this.rbtWszystkie.Text = "Wszystkie decyzje zgodnie z wyborem";
            this.rbtWszystkie.UseVisualStyleBackColor = true;
            this.rbtWszystkie.CheckedChanged += new System.EventHandler(this.rbtWszystkie_CheckedChanged);
            // 
            // rbtDataAktualizacji
            // 
            this.rbtDataAktualizacji.AutoSize = true;
            this.rbtDataAktualizacji.Location = new System.Drawing.Point(245, 12);
            this.rbtDataAktualizacji.Name = "rbtDataAktualizacji";
            this.rbtDataAktualizacji.Size = new System.Drawing.Size(182, 17);
            this.rbtDataAktualizacji.TabIndex = 3;
            this.rbtDataAktualizacji.Text = "Decyzje aktualizowane w okresie";
            this.rbtDataAktualizacji.UseVisualStyleBackColor = true;
            this.rbtDataAktualizacji.CheckedChanged += new System.EventHandler(this.rbtWszystkie_CheckedChanged);
            // 
            // rbtDataWydania
            // 
            this.rbtDataWydania.AutoSize = true;
            this.rbtDataWydania.Location = new System.Drawing.Point(438, 12);
            this.rbtDataWydania.Name = "rbtDataWydania";
            this.rbtDataWydania.Size = new System.Drawing.Size(151, 17);
            this.rbtDataWydania.TabIndex = 4;
            this.rbtDataWydania.TabStop = true;
            this.rbtDataWydania.Text = "Decyzje wydane w okresie";
            this.rbtDataWydania.UseVisualStyleBackColor = true;
            this.rbtDataWydania.CheckedChanged += new System.EventHandler(this.rbtWszystkie_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(80, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Wybrany okres od - do";
            // 
            // rbtKthWszyscy
            // 
            this.rbtKthWszyscy.AutoSize = true;
            this.rbtKthWszyscy.Checked = true;
            this.rbtKthWszyscy.Location = new System.Drawing.Point(29, 16);
            this.rbtKthWszyscy.Name = "rbtKthWszyscy";
            this.rbtKthWszyscy.Size = new System.Drawing.Size(126, 17);
            this.rbtKthWszyscy.TabIndex = 11;
            this.rbtKthWszyscy.TabStop = true;
            this.rbtKthWszyscy.Text = "Wszyscy kontrahenci";
            this.rbtKthWszyscy.UseVisualStyleBackColor = true;
            this.rbtKthWszyscy.CheckedChanged += new System.EventHandler(this.rbtKthWszyscy_CheckedChanged);
            // 
            // rbtkthWybrani
            // 
            this.rbtkthWybrani.AutoSize = true;
            this.rbtkthWybrani.Location = new System.Drawing.Point(245, 16);
            this.rbtkthWybrani.Name = "rbtkthWybrani";
            this.rbtkthWybrani.Size = new System.Drawing.Size(181, 17);
            this.rbtkthWybrani.TabIndex = 12;
            this.rbtkthWybrani.Text = "Wybrany przedział kontrahentów";
            this.rbtkthWybrani.UseVisualStyleBackColor = true;
            this.rbtkthWybrani.CheckedChanged += new System.EventHandler(this.rbtWszystkie_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.cbbWybranaKlasyfikacja);
            this.panel2.Controls.Add(this.cbxWybranaKlasyfikacja);
            this.panel2.Controls.Add(this.cbxNastepnyOkres);
            this.panel2.Controls.Add(this.cbxNieDrukDaneVAT);
            this.panel2.Controls.Add(this.rbtDataWydania);
            this.panel2.Controls.Add(this.dataRejOd);
            this.panel2.Controls.Add(this.dataRejDo);
            this.panel2.Controls.Add(this.rbtWszystkie);
            this.panel2.Controls.Add(this.rbtDataAktualizacji);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(733, 156);
            this.panel2.TabIndex = 1;
            // 
            // cbbWybranaKlasyfikacja
            // 
            this.cbbWybranaKlasyfikacja.DataSource = this.bdsKlasyfikacje;
            this.cbbWybranaKlasyfikacja.DisplayMember = "NazwaKlasyfikacji";
            this.cbbWybranaKlasyfikacja.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbWybranaKlasyfikacja.FormattingEnabled = true;
            this.cbbWybranaKlasyfikacja.Location = new System.Drawing.Point(378, 119);
            this.cbbWybranaKlasyfikacja.Name = "cbbWybranaKlasyfikacja";
            this.cbbWybranaKlasyfikacja.Size = new System.Drawing.Size(342, 21);
            this.cbbWybranaKlasyfikacja.TabIndex = 25;
            this.cbbWybranaKlasyfikacja.ValueMember = "SymbolKlasyfikacji";
            this.cbbWybranaKlasyfikacja.Visible = false;
            // 
            // bdsKlasyfikacje
            // 
            this.bdsKlasyfikacje.DataMember = "FKGruntyKlasyfikacja";
            this.bdsKlasyfikacje.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSGruntyRejestr";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cbxWybranaKlasyfikacja
            // 
            this.cbxWybranaKlasyfikacja.AutoSize = true;
            this.cbxWybranaKlasyfikacja.Location = new System.Drawing.Point(29, 123);
            this.cbxWybranaKlasyfikacja.Name = "cbxWybranaKlasyfikacja";
            this.cbxWybranaKlasyfikacja.Size = new System.Drawing.Size(243, 17);
            this.cbxWybranaKlasyfikacja.TabIndex = 24;
            this.cbxWybranaKlasyfikacja.Text = "Decyzje dotyczące tylko wybrane j klasyfikacji";
            this.cbxWybranaKlasyfikacja.UseVisualStyleBackColor = true;
            this.cbxWybranaKlasyfikacja.CheckedChanged += new System.EventHandler(this.cbxWybranaKlasyfikacja_CheckedChanged);
            // 
            // cbxNastepnyOkres
            // 
            this.cbxNastepnyOkres.AutoSize = true;
            this.cbxNastepnyOkres.Location = new System.Drawing.Point(29, 100);
            this.cbxNastepnyOkres.Name = "cbxNastepnyOkres";
            this.cbxNastepnyOkres.Size = new System.Drawing.Size(237, 17);
            this.cbxNastepnyOkres.TabIndex = 23;
            this.cbxNastepnyOkres.Text = "Tylko decyzje dotyczące następnego okresu";
            this.cbxNastepnyOkres.UseVisualStyleBackColor = true;
            // 
            // cbxNieDrukDaneVAT
            // 
            this.cbxNieDrukDaneVAT.AutoSize = true;
            this.cbxNieDrukDaneVAT.Location = new System.Drawing.Point(29, 77);
            this.cbxNieDrukDaneVAT.Name = "cbxNieDrukDaneVAT";
            this.cbxNieDrukDaneVAT.Size = new System.Drawing.Size(198, 17);
            this.cbxNieDrukDaneVAT.TabIndex = 22;
            this.cbxNieDrukDaneVAT.Text = "Na wydruku pomiń informacje o VAT";
            this.cbxNieDrukDaneVAT.UseVisualStyleBackColor = true;
            // 
            // dataRejOd
            // 
            this.dataRejOd._NazwaPola = "";
            this.dataRejOd._Wymagane = true;
            this.dataRejOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dataRejOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dataRejOd.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dataRejOd.EmptyAsNull = true;
            this.dataRejOd.Enabled = false;
            this.dataRejOd.FormatType = C1.Win.C1Input.FormatTypeEnum.LongDate;
            this.dataRejOd.Location = new System.Drawing.Point(239, 46);
            this.dataRejOd.Name = "dataRejOd";
            this.dataRejOd.Size = new System.Drawing.Size(121, 20);
            this.dataRejOd.TabIndex = 5;
            this.dataRejOd.Tag = null;
            this.dataRejOd.ValueNullable = null;
            // 
            // dataRejDo
            // 
            this.dataRejDo._NazwaPola = "";
            this.dataRejDo._Wymagane = true;
            this.dataRejDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.dataRejDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dataRejDo.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dataRejDo.EmptyAsNull = true;
            this.dataRejDo.Enabled = false;
            this.dataRejDo.FormatType = C1.Win.C1Input.FormatTypeEnum.LongDate;
            this.dataRejDo.Location = new System.Drawing.Point(378, 46);
            this.dataRejDo.Name = "dataRejDo";
            this.dataRejDo.Size = new System.Drawing.Size(121, 20);
            this.dataRejDo.TabIndex = 6;
            this.dataRejDo.Tag = null;
            this.dataRejDo.ValueNullable = null;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.tbxNaKthDo);
            this.panel3.Controls.Add(this.cbxSyKthDo);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.rbtkthWybrani);
            this.panel3.Controls.Add(this.rbtKthWszyscy);
            this.panel3.Controls.Add(this.tbxNaKthOd);
            this.panel3.Controls.Add(this.cbxSyKthOd);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 156);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(733, 120);
            this.panel3.TabIndex = 10;
            // 
            // tbxNaKthDo
            // 
            this.tbxNaKthDo._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxNaKthDo._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxNaKthDo._PoleWymagane = false;
            this.tbxNaKthDo._PowiekszajPierwszaLitere = false;
            this.tbxNaKthDo.EditMask = null;
            this.tbxNaKthDo.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxNaKthDo.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxNaKthDo.ErrorInfo.ShowErrorMessage = false;
            this.tbxNaKthDo.Location = new System.Drawing.Point(388, 72);
            this.tbxNaKthDo.MaxLength = 35;
            this.tbxNaKthDo.Name = "tbxNaKthDo";
            this.tbxNaKthDo.NullText = null;
            this.tbxNaKthDo.ReadOnly = true;
            this.tbxNaKthDo.Size = new System.Drawing.Size(332, 20);
            this.tbxNaKthDo.TabIndex = 21;
            this.tbxNaKthDo.Tag = null;
            this.tbxNaKthDo.Value = "";
            // 
            // cbxSyKthDo
            // 
            this.cbxSyKthDo._NazwaPola = "Dane kontrahenta: Symbol";
            this.cbxSyKthDo._PierwszaWartosc = -1;
            this.cbxSyKthDo._PozwalajNaPustyWybor = true;
            this.cbxSyKthDo._Wymagane = false;
            this.cbxSyKthDo.AddItemSeparator = ';';
            this.cbxSyKthDo.AutoCompletion = true;
            this.cbxSyKthDo.AutoDropDown = true;
            this.cbxSyKthDo.BtnSzukajVisible = true;
            this.cbxSyKthDo.Caption = "";
            this.cbxSyKthDo.CaptionHeight = 17;
            this.cbxSyKthDo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cbxSyKthDo.ColumnCaptionHeight = 17;
            this.cbxSyKthDo.ColumnFooterHeight = 17;
            this.cbxSyKthDo.ColumnWidth = 100;
            this.cbxSyKthDo.ContentHeight = 15;
            this.cbxSyKthDo.DataSource = this.bdsDo;
            this.cbxSyKthDo.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cbxSyKthDo.DisplayMember = "SyKth";
            this.cbxSyKthDo.DropDownWidth = 500;
            this.cbxSyKthDo.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cbxSyKthDo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbxSyKthDo.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cbxSyKthDo.EditorHeight = 15;
            this.cbxSyKthDo.ExtendRightColumn = true;
            this.cbxSyKthDo.Images.Add(((System.Drawing.Image)(resources.GetObject("cbxSyKthDo.Images"))));
            this.cbxSyKthDo.ItemHeight = 15;
            this.cbxSyKthDo.KolumnaOpisu = "NaSkrKth";
            this.cbxSyKthDo.KontrolkaOpisu = this.tbxNaKthDo;
            this.cbxSyKthDo.LimitToList = true;
            this.cbxSyKthDo.Location = new System.Drawing.Point(239, 71);
            this.cbxSyKthDo.MatchEntryTimeout = ((long)(2000));
            this.cbxSyKthDo.MaxDropDownItems = ((short)(20));
            this.cbxSyKthDo.MaxLength = 32767;
            this.cbxSyKthDo.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cbxSyKthDo.Name = "cbxSyKthDo";
            this.cbxSyKthDo.NullText = null;
            this.cbxSyKthDo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cbxSyKthDo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cbxSyKthDo.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cbxSyKthDo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cbxSyKthDo.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cbxSyKthDo.Size = new System.Drawing.Size(146, 21);
            this.cbxSyKthDo.SuperBack = true;
            this.cbxSyKthDo.TabIndex = 14;
            this.cbxSyKthDo.ValueMember = "SyKth";
            this.cbxSyKthDo.BtnSzukajClick += new System.EventHandler(this.cbxSyKthDo_BtnSzukajClick);
            this.cbxSyKthDo.TextChanged += new System.EventHandler(this.cbxSyKthDo_TextChanged);
            this.cbxSyKthDo.PropBag = resources.GetString("cbxSyKthDo.PropBag");
            // 
            // bdsDo
            // 
            this.bdsDo.DataMember = "XSlKth";
            this.bdsDo.DataSource = this.ds;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(204, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "do:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(80, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(143, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Przedział kontrahentów - od:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbxNaKthOd
            // 
            this.tbxNaKthOd._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbxNaKthOd._NazwaPola = "Dane kontrahenta: Nazwa skrócona";
            this.tbxNaKthOd._PoleWymagane = false;
            this.tbxNaKthOd._PowiekszajPierwszaLitere = false;
            this.tbxNaKthOd.EditMask = null;
            this.tbxNaKthOd.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbxNaKthOd.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbxNaKthOd.ErrorInfo.ShowErrorMessage = false;
            this.tbxNaKthOd.Location = new System.Drawing.Point(388, 44);
            this.tbxNaKthOd.MaxLength = 35;
            this.tbxNaKthOd.Name = "tbxNaKthOd";
            this.tbxNaKthOd.NullText = null;
            this.tbxNaKthOd.ReadOnly = true;
            this.tbxNaKthOd.Size = new System.Drawing.Size(332, 20);
            this.tbxNaKthOd.TabIndex = 15;
            this.tbxNaKthOd.Tag = null;
            this.tbxNaKthOd.Value = "";
            // 
            // cbxSyKthOd
            // 
            this.cbxSyKthOd._NazwaPola = "Dane kontrahenta: Symbol";
            this.cbxSyKthOd._PierwszaWartosc = -1;
            this.cbxSyKthOd._PozwalajNaPustyWybor = true;
            this.cbxSyKthOd._Wymagane = false;
            this.cbxSyKthOd.AddItemSeparator = ';';
            this.cbxSyKthOd.AutoCompletion = true;
            this.cbxSyKthOd.AutoDropDown = true;
            this.cbxSyKthOd.BtnSzukajVisible = true;
            this.cbxSyKthOd.Caption = "";
            this.cbxSyKthOd.CaptionHeight = 17;
            this.cbxSyKthOd.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cbxSyKthOd.ColumnCaptionHeight = 17;
            this.cbxSyKthOd.ColumnFooterHeight = 17;
            this.cbxSyKthOd.ContentHeight = 15;
            this.cbxSyKthOd.DataSource = this.bdsOd;
            this.cbxSyKthOd.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cbxSyKthOd.DisplayMember = "SyKth";
            this.cbxSyKthOd.DropDownWidth = 500;
            this.cbxSyKthOd.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cbxSyKthOd.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbxSyKthOd.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cbxSyKthOd.EditorHeight = 15;
            this.cbxSyKthOd.ExtendRightColumn = true;
            this.cbxSyKthOd.Images.Add(((System.Drawing.Image)(resources.GetObject("cbxSyKthOd.Images"))));
            this.cbxSyKthOd.ItemHeight = 15;
            this.cbxSyKthOd.KolumnaOpisu = "Nazwa";
            this.cbxSyKthOd.KontrolkaOpisu = this.tbxNaKthOd;
            this.cbxSyKthOd.LimitToList = true;
            this.cbxSyKthOd.Location = new System.Drawing.Point(239, 43);
            this.cbxSyKthOd.MatchEntryTimeout = ((long)(2000));
            this.cbxSyKthOd.MaxDropDownItems = ((short)(20));
            this.cbxSyKthOd.MaxLength = 32767;
            this.cbxSyKthOd.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cbxSyKthOd.Name = "cbxSyKthOd";
            this.cbxSyKthOd.NullText = null;
            this.cbxSyKthOd.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cbxSyKthOd.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cbxSyKthOd.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cbxSyKthOd.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cbxSyKthOd.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cbxSyKthOd.Size = new System.Drawing.Size(146, 21);
            this.cbxSyKthOd.SuperBack = true;
            this.cbxSyKthOd.TabIndex = 13;
            this.cbxSyKthOd.ValueMember = "SyKth";
            this.cbxSyKthOd.BtnSzukajClick += new System.EventHandler(this.cbxSyKthOd_BtnSzukajClick);
            this.cbxSyKthOd.TextChanged += new System.EventHandler(this.cbxSyKthOd_TextChanged);
            this.cbxSyKthOd.PropBag = resources.GetString("cbxSyKthOd.PropBag");
            // 
            // bdsOd
            // 
            this.bdsOd.DataMember = "XSlKth";
            this.bdsOd.DataSource = this.ds;
            // 
            // dsfkDziennikiTlum1
            // 
            this.dsfkDziennikiTlum1.DataSetName = "DSFKDziennikiTlum";
            this.dsfkDziennikiTlum1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dsfkDziennikiTlum2
            // 
            this.dsfkDziennikiTlum2.DataSetName = "DSFKDziennikiTlum";
            this.dsfkDziennikiTlum2.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dsfkDziennikiTlum3
            // 
            this.dsfkDziennikiTlum3.DataSetName = "DSFKDziennikiTlum";
            this.dsfkDziennikiTlum3.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // FrmWyborOpcjiWydruku
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 319);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FrmWyborOpcjiWydruku";
            this.Text = "Wybór opcji wydruku";
            this.Shown += new System.EventHandler(this.FrmWyborOpcjiWydruku_Shown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKlasyfikacje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRejOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRejDo)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNaKthDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSyKthDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNaKthOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSyKthOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsfkDziennikiTlum1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsfkDziennikiTlum2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsfkDziennikiTlum3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
