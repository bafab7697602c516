namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    partial class UcDaneFakturyZakupKraj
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

        #region Kod wygenerowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcDaneFakturyZakupKraj));
            this.grbFaktura = new System.Windows.Forms.GroupBox();
            this.pnlDaneJPK = new System.Windows.Forms.Panel();
            this.cmbTypDokumentu = new Infra.Formy.InfraC1Combo();
            this.bdsTypDokumentu = new System.Windows.Forms.BindingSource(this.components);
            this.chkcmbProcedury = new Infra.Formy.InfraCheckBoxComboBoxEx();
            this.bdsProcedury = new System.Windows.Forms.BindingSource(this.components);
            this.dsProcedury = new Infra.NFK.Znaczniki.DSZnaczniki();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlTresc = new System.Windows.Forms.Panel();
            this.btnNotatka = new System.Windows.Forms.Button();
            this.txtNotatka = new Infra.Formy.InfraTextBox();
            this.txtDokTresc = new Infra.Formy.InfraTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.pnlTerminZapl = new System.Windows.Forms.Panel();
            this.txtNrPary = new Infra.Formy.InfraTextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtRozrachTran = new Infra.Formy.InfraTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.dtpDokTerminZaplaty = new Infra.Formy.InfraDateEdit();
            this.label24 = new System.Windows.Forms.Label();
            this.txtIlDniDoZaplaty = new Infra.Formy.NumbersTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtKSeF = new Infra.Formy.InfraTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpDataWplywu = new Infra.Formy.InfraDateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpDokDtSp = new Infra.Formy.InfraDateEdit();
            this.lblDataSprzedazy = new System.Windows.Forms.Label();
            this.pnlNrFakt = new System.Windows.Forms.Panel();
            this.cmbKSeF = new Infra.Formy.InfraCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpDokDtWys = new Infra.Formy.InfraDateEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.txtDokNr = new Infra.Formy.InfraTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.walIloscDni = new Infra.Formy.KomponentDoWalidacji(this.components);
            this.grbFaktura.SuspendLayout();
            this.pnlDaneJPK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTypDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsTypDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsProcedury)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsProcedury)).BeginInit();
            this.pnlTresc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotatka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDokTresc)).BeginInit();
            this.pnlTerminZapl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNrPary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRozrachTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDokTerminZaplaty)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataWplywu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDokDtSp)).BeginInit();
            this.pnlNrFakt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDokDtWys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDokNr)).BeginInit();
            this.SuspendLayout();
            // 
            // grbFaktura
            // 
            this.grbFaktura.Controls.Add(this.pnlDaneJPK);
            this.grbFaktura.Controls.Add(this.pnlTresc);
            this.grbFaktura.Controls.Add(this.pnlTerminZapl);
            this.grbFaktura.Controls.Add(this.panel1);
            this.grbFaktura.Controls.Add(this.pnlNrFakt);
            this.grbFaktura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbFaktura.Location = new System.Drawing.Point(0, 0);
            this.grbFaktura.Name = "grbFaktura";
            this.grbFaktura.Size = new System.Drawing.Size(968, 134);
            this.grbFaktura.TabIndex = 3;
            this.grbFaktura.TabStop = false;
            this.grbFaktura.Text = "Faktura";
            // 
            // pnlDaneJPK
            // 
            this.pnlDaneJPK.Controls.Add(this.cmbTypDokumentu);
            this.pnlDaneJPK.Controls.Add(this.chkcmbProcedury);
            this.pnlDaneJPK.Controls.Add(this.label3);
            this.pnlDaneJPK.Controls.Add(this.label4);
            this.pnlDaneJPK.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDaneJPK.Location = new System.Drawing.Point(3, 108);
            this.pnlDaneJPK.Name = "pnlDaneJPK";
            this.pnlDaneJPK.Size = new System.Drawing.Size(962, 22);
            this.pnlDaneJPK.TabIndex = 7;
            // 
            // cmbTypDokumentu
            // 
            this.cmbTypDokumentu._NazwaPola = "Typ dokumentu";
            this.cmbTypDokumentu._PierwszaWartosc = -1;
            this.cmbTypDokumentu._Wymagane = false;
            this.cmbTypDokumentu.AddItemSeparator = ';';
            this.cmbTypDokumentu.Caption = "";
            this.cmbTypDokumentu.CaptionHeight = 17;
            this.cmbTypDokumentu.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbTypDokumentu.ColumnCaptionHeight = 17;
            this.cmbTypDokumentu.ColumnFooterHeight = 17;
            this.cmbTypDokumentu.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbTypDokumentu.ContentHeight = 15;
            this.cmbTypDokumentu.DataSource = this.bdsTypDokumentu;
            this.cmbTypDokumentu.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbTypDokumentu.DisplayMember = "KodIOpis";
            this.cmbTypDokumentu.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.LeftDown;
            this.cmbTypDokumentu.DropDownWidth = 250;
            this.cmbTypDokumentu.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbTypDokumentu.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbTypDokumentu.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTypDokumentu.EditorHeight = 15;
            this.cmbTypDokumentu.ExtendRightColumn = true;
            this.cmbTypDokumentu.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbTypDokumentu.Images"))));
            this.cmbTypDokumentu.ItemHeight = 15;
            this.cmbTypDokumentu.KolumnaOpisu = null;
            this.cmbTypDokumentu.KontrolkaOpisu = null;
            this.cmbTypDokumentu.Location = new System.Drawing.Point(121, 1);
            this.cmbTypDokumentu.MatchEntryTimeout = ((long)(2000));
            this.cmbTypDokumentu.MaxDropDownItems = ((short)(5));
            this.cmbTypDokumentu.MaxLength = 32767;
            this.cmbTypDokumentu.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbTypDokumentu.Name = "cmbTypDokumentu";
            this.cmbTypDokumentu.NullText = null;
            this.cmbTypDokumentu.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbTypDokumentu.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTypDokumentu.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbTypDokumentu.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbTypDokumentu.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbTypDokumentu.Size = new System.Drawing.Size(144, 21);
            this.cmbTypDokumentu.TabIndex = 1;
            this.cmbTypDokumentu.Text = "infraC1Combo1";
            this.cmbTypDokumentu.ValueMember = "Kod";
            this.cmbTypDokumentu.TextChanged += new System.EventHandler(this.cmbTypDokumentu_TextChanged);
            this.cmbTypDokumentu.PropBag = resources.GetString("cmbTypDokumentu.PropBag");
            // 
            // bdsTypDokumentu
            // 
            this.bdsTypDokumentu.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // chkcmbProcedury
            // 
            this.chkcmbProcedury._CheckedIndices = new int[0];
            this.chkcmbProcedury._CheckedItems = new object[0];
            this.chkcmbProcedury._MaxDropDownItems = 13;
            this.chkcmbProcedury._NazwaPola = "Procedury";
            this.chkcmbProcedury._Wymagane = false;
            this.chkcmbProcedury.DataSource = this.bdsProcedury;
            this.chkcmbProcedury.DropDownWidth = 270;
            this.chkcmbProcedury.Location = new System.Drawing.Point(359, 0);
            this.chkcmbProcedury.Name = "chkcmbProcedury";
            this.chkcmbProcedury.Size = new System.Drawing.Size(274, 20);
            this.chkcmbProcedury.TabIndex = 5;
            this.chkcmbProcedury._FormatLista += new System.Windows.Forms.ListControlConvertEventHandler(this.chkcmbZnacznik__FormatLista);
            this.chkcmbProcedury._FormatWybor += new System.Windows.Forms.ListControlConvertEventHandler(this.chkcmbZnacznik__FormatWybor);
            this.chkcmbProcedury.ValueChanged += new System.EventHandler(this.chkcmbProcedury_ValueChanged);
            // 
            // bdsProcedury
            // 
            this.bdsProcedury.DataMember = "FKZnacznikiWykaz";
            this.bdsProcedury.DataSource = this.dsProcedury;
            this.bdsProcedury.Filter = "CustUkryty = 0";
            // 
            // dsProcedury
            // 
            this.dsProcedury.DataSetName = "DSZnaczniki";
            this.dsProcedury.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(292, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Procedury";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Typ dokumentu";
            // 
            // pnlTresc
            // 
            this.pnlTresc.Controls.Add(this.btnNotatka);
            this.pnlTresc.Controls.Add(this.txtNotatka);
            this.pnlTresc.Controls.Add(this.txtDokTresc);
            this.pnlTresc.Controls.Add(this.label21);
            this.pnlTresc.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTresc.Location = new System.Drawing.Point(3, 85);
            this.pnlTresc.Name = "pnlTresc";
            this.pnlTresc.Size = new System.Drawing.Size(962, 23);
            this.pnlTresc.TabIndex = 3;
            // 
            // btnNotatka
            // 
            this.btnNotatka.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnNotatka.Location = new System.Drawing.Point(456, 1);
            this.btnNotatka.Name = "btnNotatka";
            this.btnNotatka.Size = new System.Drawing.Size(75, 20);
            this.btnNotatka.TabIndex = 2;
            this.btnNotatka.Text = "F3 Notatka";
            this.btnNotatka.UseVisualStyleBackColor = true;
            this.btnNotatka.Click += new System.EventHandler(this.btnNotatka_Click);
            // 
            // txtNotatka
            // 
            this.txtNotatka._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNotatka._NazwaPola = "Faktura: Notatka";
            this.txtNotatka._PoleWymagane = false;
            this.txtNotatka._PowiekszajPierwszaLitere = false;
            this.txtNotatka.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNotatka.EditMask = null;
            this.txtNotatka.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNotatka.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNotatka.ErrorInfo.ShowErrorMessage = false;
            this.txtNotatka.Location = new System.Drawing.Point(535, 1);
            this.txtNotatka.MaxLength = 512;
            this.txtNotatka.Name = "txtNotatka";
            this.txtNotatka.NullText = null;
            this.txtNotatka.ReadOnly = true;
            this.txtNotatka.Size = new System.Drawing.Size(403, 20);
            this.txtNotatka.TabIndex = 3;
            this.txtNotatka.TabStop = false;
            this.txtNotatka.Tag = null;
            this.txtNotatka.Value = "";
            this.txtNotatka.TextChanged += new System.EventHandler(this.txtNotatka_TextChanged);
            // 
            // txtDokTresc
            // 
            this.txtDokTresc._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtDokTresc._NazwaPola = "Faktura: Treść";
            this.txtDokTresc._PoleWymagane = false;
            this.txtDokTresc._PowiekszajPierwszaLitere = false;
            this.txtDokTresc.EditMask = null;
            this.txtDokTresc.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtDokTresc.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtDokTresc.ErrorInfo.ShowErrorMessage = false;
            this.txtDokTresc.Location = new System.Drawing.Point(40, 1);
            this.txtDokTresc.MaxLength = 40;
            this.txtDokTresc.Name = "txtDokTresc";
            this.txtDokTresc.NullText = null;
            this.txtDokTresc.Size = new System.Drawing.Size(398, 20);
            this.txtDokTresc.TabIndex = 1;
            this.txtDokTresc.Tag = null;
            this.txtDokTresc.Value = "";
            this.txtDokTresc.TextChanged += new System.EventHandler(this.txtDokTresc_TextChanged);
            this.txtDokTresc.Leave += new System.EventHandler(this.txtDokTresc_Leave);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(0, 3);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(34, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Treść";
            // 
            // pnlTerminZapl
            // 
            this.pnlTerminZapl.Controls.Add(this.txtNrPary);
            this.pnlTerminZapl.Controls.Add(this.label26);
            this.pnlTerminZapl.Controls.Add(this.txtRozrachTran);
            this.pnlTerminZapl.Controls.Add(this.label25);
            this.pnlTerminZapl.Controls.Add(this.dtpDokTerminZaplaty);
            this.pnlTerminZapl.Controls.Add(this.label24);
            this.pnlTerminZapl.Controls.Add(this.txtIlDniDoZaplaty);
            this.pnlTerminZapl.Controls.Add(this.label23);
            this.pnlTerminZapl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTerminZapl.Location = new System.Drawing.Point(3, 62);
            this.pnlTerminZapl.Name = "pnlTerminZapl";
            this.pnlTerminZapl.Size = new System.Drawing.Size(962, 23);
            this.pnlTerminZapl.TabIndex = 2;
            // 
            // txtNrPary
            // 
            this.txtNrPary._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNrPary._NazwaPola = "Faktura: Numer pary";
            this.txtNrPary._PoleWymagane = false;
            this.txtNrPary._PowiekszajPierwszaLitere = false;
            this.txtNrPary.EditMask = null;
            this.txtNrPary.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNrPary.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNrPary.ErrorInfo.ShowErrorMessage = false;
            this.txtNrPary.Location = new System.Drawing.Point(727, 1);
            this.txtNrPary.MaxLength = 30;
            this.txtNrPary.Name = "txtNrPary";
            this.txtNrPary.NullText = null;
            this.txtNrPary.Size = new System.Drawing.Size(211, 20);
            this.txtNrPary.TabIndex = 7;
            this.txtNrPary.Tag = null;
            this.txtNrPary.Value = "";
            this.txtNrPary.TextChanged += new System.EventHandler(this.txtNrPary_TextChanged);
            this.txtNrPary.Leave += new System.EventHandler(this.txtNrPary_Leave);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(648, 4);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(61, 13);
            this.label26.TabIndex = 6;
            this.label26.Text = "Numer pary";
            // 
            // txtRozrachTran
            // 
            this.txtRozrachTran._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtRozrachTran._NazwaPola = "Faktura: Rozrachunek";
            this.txtRozrachTran._PoleWymagane = true;
            this.txtRozrachTran._PowiekszajPierwszaLitere = false;
            this.txtRozrachTran.EditMask = null;
            this.txtRozrachTran.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtRozrachTran.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtRozrachTran.ErrorInfo.ShowErrorMessage = false;
            this.txtRozrachTran.Location = new System.Drawing.Point(535, 1);
            this.txtRozrachTran.Name = "txtRozrachTran";
            this.txtRozrachTran.NullText = null;
            this.txtRozrachTran.ReadOnly = true;
            this.txtRozrachTran.Size = new System.Drawing.Size(110, 20);
            this.txtRozrachTran.TabIndex = 5;
            this.txtRozrachTran.TabStop = false;
            this.txtRozrachTran.Tag = null;
            this.txtRozrachTran.Value = "";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(455, 4);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(71, 13);
            this.label25.TabIndex = 4;
            this.label25.Text = "Rozrachunek";
            // 
            // dtpDokTerminZaplaty
            // 
            this.dtpDokTerminZaplaty._NazwaPola = "Faktura: Termin zapłaty";
            this.dtpDokTerminZaplaty._Wymagane = true;
            this.dtpDokTerminZaplaty.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpDokTerminZaplaty.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpDokTerminZaplaty.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDokTerminZaplaty.EmptyAsNull = true;
            this.dtpDokTerminZaplaty.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDokTerminZaplaty.Location = new System.Drawing.Point(295, 1);
            this.dtpDokTerminZaplaty.Name = "dtpDokTerminZaplaty";
            this.dtpDokTerminZaplaty.Size = new System.Drawing.Size(143, 20);
            this.dtpDokTerminZaplaty.TabIndex = 3;
            this.dtpDokTerminZaplaty.Tag = null;
            this.dtpDokTerminZaplaty.ValueNullable = null;
            this.dtpDokTerminZaplaty.ValueChanged += new System.EventHandler(this.dtpDokTerminZaplaty_ValueChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(215, 4);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(77, 13);
            this.label24.TabIndex = 2;
            this.label24.Text = "Termin zapłaty";
            // 
            // txtIlDniDoZaplaty
            // 
            this.txtIlDniDoZaplaty._NazwaPola = "Faktura: Ilość dni do zapłaty";
            this.txtIlDniDoZaplaty.FieldReference = "";
            this.txtIlDniDoZaplaty.Location = new System.Drawing.Point(121, 1);
            this.txtIlDniDoZaplaty.MaxLength = 5;
            this.txtIlDniDoZaplaty.Name = "txtIlDniDoZaplaty";
            this.txtIlDniDoZaplaty.Size = new System.Drawing.Size(76, 20);
            this.txtIlDniDoZaplaty.TabIndex = 1;
            this.txtIlDniDoZaplaty.TextChanged += new System.EventHandler(this.txtIlDniDoZaplaty_TextChanged);
            this.txtIlDniDoZaplaty.Enter += new System.EventHandler(this.txtIlDniDoZaplaty_Enter);
            this.txtIlDniDoZaplaty.Leave += new System.EventHandler(this.txtIlDniDoZaplaty_Leave);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(0, 4);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(99, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Ilość dni do zapłaty";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtKSeF);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.dtpDataWplywu);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dtpDokDtSp);
            this.panel1.Controls.Add(this.lblDataSprzedazy);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 39);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(962, 23);
            this.panel1.TabIndex = 1;
            // 
            // txtKSeF
            // 
            this.txtKSeF._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtKSeF._NazwaPola = "Faktura: Nr faktury";
            this.txtKSeF._PoleWymagane = true;
            this.txtKSeF._PowiekszajPierwszaLitere = false;
            this.txtKSeF.EditMask = null;
            this.txtKSeF.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtKSeF.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtKSeF.ErrorInfo.ShowErrorMessage = false;
            this.txtKSeF.Location = new System.Drawing.Point(80, 1);
            this.txtKSeF.MaxLength = 40;
            this.txtKSeF.Name = "txtKSeF";
            this.txtKSeF.NullText = null;
            this.txtKSeF.Size = new System.Drawing.Size(244, 20);
            this.txtKSeF.TabIndex = 1;
            this.txtKSeF.Tag = null;
            this.txtKSeF.Value = "";
            this.txtKSeF._CustomValidation += new Infra.Formy.ValidateControl(this.txtKSeF__CustomValidation);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Nr KSeF";
            // 
            // dtpDataWplywu
            // 
            this.dtpDataWplywu._NazwaPola = "Faktura: Data wpływu";
            this.dtpDataWplywu._Wymagane = true;
            this.dtpDataWplywu.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.dtpDataWplywu.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dtpDataWplywu.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataWplywu.EmptyAsNull = true;
            this.dtpDataWplywu.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDataWplywu.Location = new System.Drawing.Point(794, 1);
            this.dtpDataWplywu.Name = "dtpDataWplywu";
            this.dtpDataWplywu.Size = new System.Drawing.Size(144, 20);
            this.dtpDataWplywu.TabIndex = 5;
            this.dtpDataWplywu.Tag = null;
            this.dtpDataWplywu.ValueNullable = null;
            this.dtpDataWplywu.ValueChanged += new System.EventHandler(this.dtpDataWplywu_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(715, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Data wpływu:";
            // 
            // dtpDokDtSp
            // 
            this.dtpDokDtSp._NazwaPola = "Faktura: Data dostawy / wyk. usługi";
            this.dtpDokDtSp._Wymagane = true;
            this.dtpDokDtSp.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage2")));
            this.dtpDokDtSp.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage2")));
            this.dtpDokDtSp.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDokDtSp.EmptyAsNull = true;
            this.dtpDokDtSp.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDokDtSp.Location = new System.Drawing.Point(492, 0);
            this.dtpDokDtSp.Name = "dtpDokDtSp";
            this.dtpDokDtSp.Size = new System.Drawing.Size(141, 20);
            this.dtpDokDtSp.TabIndex = 3;
            this.dtpDokDtSp.Tag = null;
            this.dtpDokDtSp.ValueNullable = null;
            this.dtpDokDtSp.ValueChanged += new System.EventHandler(this.dtpDokDtSp_ValueChanged);
            // 
            // lblDataSprzedazy
            // 
            this.lblDataSprzedazy.AutoSize = true;
            this.lblDataSprzedazy.Location = new System.Drawing.Point(343, 3);
            this.lblDataSprzedazy.Name = "lblDataSprzedazy";
            this.lblDataSprzedazy.Size = new System.Drawing.Size(140, 13);
            this.lblDataSprzedazy.TabIndex = 2;
            this.lblDataSprzedazy.Text = "Data dostawy / wyk. usługi:";
            // 
            // pnlNrFakt
            // 
            this.pnlNrFakt.Controls.Add(this.cmbKSeF);
            this.pnlNrFakt.Controls.Add(this.label2);
            this.pnlNrFakt.Controls.Add(this.dtpDokDtWys);
            this.pnlNrFakt.Controls.Add(this.label19);
            this.pnlNrFakt.Controls.Add(this.txtDokNr);
            this.pnlNrFakt.Controls.Add(this.label20);
            this.pnlNrFakt.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNrFakt.Location = new System.Drawing.Point(3, 16);
            this.pnlNrFakt.Name = "pnlNrFakt";
            this.pnlNrFakt.Size = new System.Drawing.Size(962, 23);
            this.pnlNrFakt.TabIndex = 0;
            // 
            // cmbKSeF
            // 
            this.cmbKSeF._NazwaPola = "Rodzaj KSeF";
            this.cmbKSeF._PierwszaWartosc = 0;
            this.cmbKSeF._Wymagane = true;
            this.cmbKSeF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKSeF.FormattingEnabled = true;
            this.cmbKSeF.Location = new System.Drawing.Point(492, 1);
            this.cmbKSeF.Name = "cmbKSeF";
            this.cmbKSeF.NullText = null;
            this.cmbKSeF.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbKSeF.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKSeF.Size = new System.Drawing.Size(141, 21);
            this.cmbKSeF.TabIndex = 3;
            this.cmbKSeF.SelectedIndexChanged += new System.EventHandler(this.cmbKSeF_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(346, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Rodzaj KSeF";
            // 
            // dtpDokDtWys
            // 
            this.dtpDokDtWys._NazwaPola = "Faktura: Data wystawienia";
            this.dtpDokDtWys._Wymagane = true;
            this.dtpDokDtWys.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage3")));
            this.dtpDokDtWys.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage3")));
            this.dtpDokDtWys.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDokDtWys.EmptyAsNull = true;
            this.dtpDokDtWys.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDokDtWys.Location = new System.Drawing.Point(794, 1);
            this.dtpDokDtWys.Name = "dtpDokDtWys";
            this.dtpDokDtWys.Size = new System.Drawing.Size(144, 20);
            this.dtpDokDtWys.TabIndex = 5;
            this.dtpDokDtWys.Tag = null;
            this.dtpDokDtWys.ValueNullable = null;
            this.dtpDokDtWys._CustomValidation += new Infra.Formy.ValidateControl(this.dtpDokDtWys__CustomValidation);
            this.dtpDokDtWys.ValueChanged += new System.EventHandler(this.dtpDokDtWys_ValueChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(695, 3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(93, 13);
            this.label19.TabIndex = 4;
            this.label19.Text = "Data wystawienia:";
            // 
            // txtDokNr
            // 
            this.txtDokNr._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtDokNr._NazwaPola = "Faktura: Nr faktury";
            this.txtDokNr._PoleWymagane = true;
            this.txtDokNr._PowiekszajPierwszaLitere = false;
            this.txtDokNr.EditMask = null;
            this.txtDokNr.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtDokNr.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtDokNr.ErrorInfo.ShowErrorMessage = false;
            this.txtDokNr.Location = new System.Drawing.Point(80, 1);
            this.txtDokNr.MaxLength = 30;
            this.txtDokNr.Name = "txtDokNr";
            this.txtDokNr.NullText = null;
            this.txtDokNr.Size = new System.Drawing.Size(244, 20);
            this.txtDokNr.TabIndex = 1;
            this.txtDokNr.Tag = null;
            this.txtDokNr.Value = "";
            this.txtDokNr._CustomValidation += new Infra.Formy.ValidateControl(this.txtDokNr__CustomValidation);
            this.txtDokNr.TextChanged += new System.EventHandler(this.txtDokNr_TextChanged);
            this.txtDokNr.Enter += new System.EventHandler(this.txtDokNr_Enter);
            this.txtDokNr.Leave += new System.EventHandler(this.txtDokNr_Leave);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(0, 3);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Nr faktury";
            // 
            // walIloscDni
            // 
            this.walIloscDni._Kontrolka = this.txtIlDniDoZaplaty;
            this.walIloscDni._NazwaKontrolki = "Ilość dni do zapłaty";
            this.walIloscDni._WymaganeValidation += new Infra.Formy.ValidateControl(this.walIloscDni__WymaganeValidation);
            // 
            // UcDaneFakturyZakupKraj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbFaktura);
            this.Name = "UcDaneFakturyZakupKraj";
            this.Size = new System.Drawing.Size(968, 134);
            this.Load += new System.EventHandler(this.UcDaneFakturyZakupKraj_Load);
            this.grbFaktura.ResumeLayout(false);
            this.pnlDaneJPK.ResumeLayout(false);
            this.pnlDaneJPK.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTypDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsTypDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsProcedury)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsProcedury)).EndInit();
            this.pnlTresc.ResumeLayout(false);
            this.pnlTresc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotatka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDokTresc)).EndInit();
            this.pnlTerminZapl.ResumeLayout(false);
            this.pnlTerminZapl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNrPary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRozrachTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDokTerminZaplaty)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataWplywu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDokDtSp)).EndInit();
            this.pnlNrFakt.ResumeLayout(false);
            this.pnlNrFakt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDokDtWys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDokNr)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbFaktura;
        private System.Windows.Forms.Panel pnlTresc;
        private System.Windows.Forms.Panel pnlTerminZapl;
        private Infra.Formy.InfraTextBox txtNrPary;
        private System.Windows.Forms.Label label26;
        private Infra.Formy.InfraTextBox txtRozrachTran;
        private System.Windows.Forms.Label label25;
        private Infra.Formy.InfraDateEdit dtpDokTerminZaplaty;
        private System.Windows.Forms.Label label24;
        private Infra.Formy.NumbersTextBox txtIlDniDoZaplaty;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel pnlNrFakt;
        private Infra.Formy.InfraDateEdit dtpDokDtSp;
        private System.Windows.Forms.Label lblDataSprzedazy;
        private Infra.Formy.InfraDateEdit dtpDokDtWys;
        private System.Windows.Forms.Label label19;
        private Infra.Formy.InfraTextBox txtDokNr;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnNotatka;
        private Infra.Formy.InfraTextBox txtNotatka;
        private Infra.Formy.InfraTextBox txtDokTresc;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Panel panel1;
        private Infra.Formy.InfraDateEdit dtpDataWplywu;
        private System.Windows.Forms.Label label1;
        private Infra.Formy.KomponentDoWalidacji walIloscDni;
        private System.Windows.Forms.Panel pnlDaneJPK;
        private Infra.Formy.InfraC1Combo cmbTypDokumentu;
        private System.Windows.Forms.BindingSource bdsTypDokumentu;
        private Infra.Formy.InfraCheckBoxComboBoxEx chkcmbProcedury;
        private System.Windows.Forms.BindingSource bdsProcedury;
        private Infra.NFK.Znaczniki.DSZnaczniki dsProcedury;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Infra.Formy.InfraTextBox txtKSeF;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.InfraCombo cmbKSeF;
    }
}
