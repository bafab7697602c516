namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    partial class UcPozycjeSprzedazKrajVatNaleznyINaliczony
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcPozycjeSprzedazKrajVatNaleznyINaliczony));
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
            this.dsMoment = new DSOknoDokumentu();
            this.bdsGrid = new System.Windows.Forms.BindingSource(this.components);
            this.dsSprzedazKrajVatNaleznyINaliczony = new DSSprzedazKraj();
            this.bdsXTabVat = new System.Windows.Forms.BindingSource(this.components);
            this.bdsMoment = new System.Windows.Forms.BindingSource(this.components);
            this.cmbMoment = new Infra.Formy.InfraC1Combo();
            this.bdsKlasyfPoz = new System.Windows.Forms.BindingSource(this.components);
            this.walGrid = new Infra.Formy.KomponentDoWalidacji(this.components);
            this.dgPozycje = new Infra.Formy.InfraFlexGrid();
            this.numBrutto = new Infra.Formy.InfraTextBox();
            this.numVat = new Infra.Formy.InfraTextBox();
            this.numNetto = new Infra.Formy.InfraTextBox();
            this.numRokVat = new System.Windows.Forms.NumericUpDown();
            this.numMcVat = new System.Windows.Forms.NumericUpDown();
            this.cmbXTabVat = new Infra.Formy.InfraC1Combo();
            this.cmbSyKlasyfPoz = new Infra.Formy.InfraC1Combo();
            this.pnlSumy = new System.Windows.Forms.Panel();
            this.txtRazemVAT = new System.Windows.Forms.TextBox();
            this.txtRazemBrutto = new System.Windows.Forms.TextBox();
            this.txtRazemNetto = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpRokMcVat = new Infra.Formy.InfraDateEdit();
            this.hlpRokMcVat = new Infra.Formy.FlexGridEditorHelper();
            this.pnlMomentOpis = new System.Windows.Forms.Panel();
            this.txtMomentOpis = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.hlpAnalityka = new Infra.Formy.FlexGridEditorHelper();
            this.pskAnalityka = new Infra.Formy.ProstySlownikKontrolka();
            ((System.ComponentModel.ISupportInitialize)(this.dsMoment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSprzedazKrajVatNaleznyINaliczony)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXTabVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMoment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMoment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKlasyfPoz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPozycje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBrutto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNetto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRokVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMcVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbXTabVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyKlasyfPoz)).BeginInit();
            this.pnlSumy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpRokMcVat)).BeginInit();
            this.hlpRokMcVat.SuspendLayout();
            this.pnlMomentOpis.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dsMoment
            // 
            this.dsMoment.DataSetName = "DSOknoDokumentu";
            this.dsMoment.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bdsGrid
            // 
            this.bdsGrid.DataMember = "FKDokPoz";
            this.bdsGrid.DataSource = this.dsSprzedazKrajVatNaleznyINaliczony;
            // 
            // dsSprzedazKrajVatNaleznyINaliczony
            // 
            this.dsSprzedazKrajVatNaleznyINaliczony.DataSetName = "DSSprzedazKraj";
            this.dsSprzedazKrajVatNaleznyINaliczony.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bdsXTabVat
            // 
            this.bdsXTabVat.DataMember = "XTabVat";
            this.bdsXTabVat.DataSource = this.dsSprzedazKrajVatNaleznyINaliczony;
            // 
            // bdsMoment
            // 
            this.bdsMoment.DataMember = "FKFunKwVat";
            this.bdsMoment.DataSource = this.dsMoment;
            // 
            // cmbMoment
            // 
            this.cmbMoment._NazwaPola = "Deklaracja VAT: Moment powstania obowiązku VAT";
            this.cmbMoment._PierwszaWartosc = -1;
            this.cmbMoment._PozwalajNaPustyWybor = true;
            this.cmbMoment._Wymagane = false;
            this.cmbMoment.AddItemSeparator = ';';
            this.cmbMoment.AutoCompletion = true;
            this.cmbMoment.AutoDropDown = true;
            this.cmbMoment.BtnSzukajVisible = true;
            this.cmbMoment.Caption = "";
            this.cmbMoment.CaptionHeight = 17;
            this.cmbMoment.CaptionStyle = style1;
            this.cmbMoment.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbMoment.ColumnCaptionHeight = 17;
            this.cmbMoment.ColumnFooterHeight = 17;
            this.cmbMoment.ContentHeight = 15;
            this.cmbMoment.DataSource = this.bdsMoment;
            this.cmbMoment.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbMoment.DisplayMember = "SyFunKwVat";
            this.cmbMoment.DropdownPosition = ((C1.Win.C1List.DropdownPositionEnum)(3));
            this.cmbMoment.DropDownWidth = 600;
            this.cmbMoment.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbMoment.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbMoment.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbMoment.EditorHeight = 15;
            this.cmbMoment.EvenRowStyle = style2;
            this.cmbMoment.ExtendRightColumn = true;
            this.cmbMoment.FooterStyle = style3;
            this.cmbMoment.HeadingStyle = style4;
            this.cmbMoment.HighLightRowStyle = style5;
            this.cmbMoment.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbMoment.Images"))));
            this.cmbMoment.ItemHeight = 15;
            this.cmbMoment.KolumnaOpisu = "NzFunkcji1";
            this.cmbMoment.KontrolkaOpisu = null;
            this.cmbMoment.LimitToList = true;
            this.cmbMoment.Location = new System.Drawing.Point(739, 103);
            this.cmbMoment.MatchEntryTimeout = ((long)(2000));
            this.cmbMoment.MaxDropDownItems = ((short)(20));
            this.cmbMoment.MaxLength = 32767;
            this.cmbMoment.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbMoment.Name = "cmbMoment";
            this.cmbMoment.NullText = null;
            this.cmbMoment.OddRowStyle = style6;
            this.cmbMoment.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbMoment.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbMoment.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbMoment.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbMoment.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbMoment.SelectedStyle = style7;
            this.cmbMoment.Size = new System.Drawing.Size(140, 21);
            this.cmbMoment.Style = style8;
            this.cmbMoment.SuperBack = true;
            this.cmbMoment.TabIndex = 28;
            this.cmbMoment.ValueMember = "SyFunKwVat";
            this.cmbMoment.Visible = false;
            this.cmbMoment.BtnSzukajClick += new System.EventHandler(this.cmbMoment_BtnSzukajClick);
            this.cmbMoment.PropBag = resources.GetString("cmbMoment.PropBag");
            // 
            // bdsKlasyfPoz
            // 
            this.bdsKlasyfPoz.DataMember = "FKKlasyfikatoryPozDok";
            this.bdsKlasyfPoz.DataSource = this.dsSprzedazKrajVatNaleznyINaliczony;
            // 
            // walGrid
            // 
            this.walGrid._Kontrolka = this.dgPozycje;
            this.walGrid._NazwaKontrolki = "Pozycje";
            this.walGrid._WymaganeValidation += new Infra.Formy.ValidateControl(this.walGrid__WymaganeValidation);
            this.walGrid._CustomValidation += new Infra.Formy.ValidateControl(this.walGrid__CustomValidation);
            // 
            // dgPozycje
            // 
            this.dgPozycje._EdycjaPoWejsciu = true;
            this.dgPozycje._TabTylkoPoEdytowalnych = true;
            this.dgPozycje.AllowAddNew = true;
            this.dgPozycje.AllowDelete = true;
            this.dgPozycje.AllowEditing = true;
            this.dgPozycje.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.dgPozycje.AutoSearchDelay = 5D;
            this.dgPozycje.ColumnInfo = resources.GetString("dgPozycje.ColumnInfo");
            this.dgPozycje.DataSource = this.bdsGrid;
            this.dgPozycje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPozycje.DoubleClickAkceptujeOkno = false;
            this.dgPozycje.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgPozycje.ExtendLastCol = false;
            this.dgPozycje.FiltrIgnorujKolumne = null;
            this.dgPozycje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgPozycje.Location = new System.Drawing.Point(0, 0);
            this.dgPozycje.Name = "dgPozycje";
            this.dgPozycje.OriginalFilter = "";
            this.dgPozycje.Rows.Count = 2;
            this.dgPozycje.Rows.DefaultSize = 17;
            this.dgPozycje.Rows.Fixed = 2;
            this.dgPozycje.ShowCursor = false;
            this.dgPozycje.Size = new System.Drawing.Size(941, 443);
            this.dgPozycje.StyleInfo = resources.GetString("dgPozycje.StyleInfo");
            this.dgPozycje.TabIndex = 20;
            this.dgPozycje.TestujMozliwoscEdycjiDlaTabulacji += new System.EventHandler<C1.Win.C1FlexGrid.RowColEventArgs>(this.dgPozycje_TestujMozliwoscEdycjiDlaTabulacji);
            this.dgPozycje.RowColChange += new System.EventHandler(this.dgPozycje_RowColChange);
            this.dgPozycje.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_StartEdit);
            this.dgPozycje.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_AfterEdit);
            this.dgPozycje.GetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.dgPozycje_GetUnboundValue);
            this.dgPozycje.SetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.dgPozycje_SetUnboundValue);
            this.dgPozycje.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgPozycje_OwnerDrawCell);
            this.dgPozycje.AfterAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_AfterAddRow);
            this.dgPozycje.AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_AfterDeleteRow);
            this.dgPozycje.Click += new System.EventHandler(this.dgPozycje_Click);
            // 
            // numBrutto
            // 
            this.numBrutto._AktualizujWartosc = false;
            this.numBrutto._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.numBrutto._NazwaPola = "";
            this.numBrutto._PoleWymagane = false;
            this.numBrutto._PowiekszajPierwszaLitere = false;
            this.numBrutto.CustomFormat = "N2";
            this.numBrutto.DataType = typeof(decimal);
            this.numBrutto.EditMask = null;
            this.numBrutto.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.numBrutto.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.numBrutto.ErrorInfo.ShowErrorMessage = false;
            this.numBrutto.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.numBrutto.Location = new System.Drawing.Point(739, 227);
            this.numBrutto.Name = "numBrutto";
            this.numBrutto.NullText = null;
            this.numBrutto.Size = new System.Drawing.Size(140, 20);
            this.numBrutto.TabIndex = 27;
            this.numBrutto.Tag = null;
            this.numBrutto.TextDetached = false;
            this.numBrutto.Visible = false;
            // 
            // numVat
            // 
            this.numVat._AktualizujWartosc = false;
            this.numVat._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.numVat._NazwaPola = "";
            this.numVat._PoleWymagane = false;
            this.numVat._PowiekszajPierwszaLitere = false;
            this.numVat.CustomFormat = "N2";
            this.numVat.DataType = typeof(decimal);
            this.numVat.EditMask = null;
            this.numVat.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.numVat.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.numVat.ErrorInfo.ShowErrorMessage = false;
            this.numVat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.numVat.Location = new System.Drawing.Point(739, 203);
            this.numVat.Name = "numVat";
            this.numVat.NullText = null;
            this.numVat.Size = new System.Drawing.Size(140, 20);
            this.numVat.TabIndex = 26;
            this.numVat.Tag = null;
            this.numVat.TextDetached = false;
            this.numVat.Visible = false;
            // 
            // numNetto
            // 
            this.numNetto._AktualizujWartosc = false;
            this.numNetto._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.numNetto._NazwaPola = "";
            this.numNetto._PoleWymagane = false;
            this.numNetto._PowiekszajPierwszaLitere = false;
            this.numNetto.CustomFormat = "N2";
            this.numNetto.DataType = typeof(decimal);
            this.numNetto.EditMask = null;
            this.numNetto.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.numNetto.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.numNetto.ErrorInfo.ShowErrorMessage = false;
            this.numNetto.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.numNetto.Location = new System.Drawing.Point(739, 179);
            this.numNetto.Name = "numNetto";
            this.numNetto.NullText = null;
            this.numNetto.Size = new System.Drawing.Size(140, 20);
            this.numNetto.TabIndex = 25;
            this.numNetto.Tag = null;
            this.numNetto.TextDetached = false;
            this.numNetto.Visible = false;
            // 
            // numRokVat
            // 
            this.numRokVat.Location = new System.Drawing.Point(739, 156);
            this.numRokVat.Maximum = new decimal(new int[] {
            2999,
            0,
            0,
            0});
            this.numRokVat.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.numRokVat.Name = "numRokVat";
            this.numRokVat.Size = new System.Drawing.Size(140, 20);
            this.numRokVat.TabIndex = 24;
            this.numRokVat.Value = new decimal(new int[] {
            2014,
            0,
            0,
            0});
            this.numRokVat.Visible = false;
            // 
            // numMcVat
            // 
            this.numMcVat.Location = new System.Drawing.Point(739, 130);
            this.numMcVat.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numMcVat.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMcVat.Name = "numMcVat";
            this.numMcVat.Size = new System.Drawing.Size(140, 20);
            this.numMcVat.TabIndex = 23;
            this.numMcVat.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMcVat.Visible = false;
            // 
            // cmbXTabVat
            // 
            this.cmbXTabVat._NazwaPola = "";
            this.cmbXTabVat._PierwszaWartosc = -1;
            this.cmbXTabVat._Wymagane = false;
            this.cmbXTabVat.AddItemSeparator = ';';
            this.cmbXTabVat.AutoCompletion = true;
            this.cmbXTabVat.AutoDropDown = true;
            this.cmbXTabVat.BtnSzukajVisible = true;
            this.cmbXTabVat.Caption = "";
            this.cmbXTabVat.CaptionHeight = 17;
            this.cmbXTabVat.CaptionStyle = style9;
            this.cmbXTabVat.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbXTabVat.ColumnCaptionHeight = 17;
            this.cmbXTabVat.ColumnFooterHeight = 17;
            this.cmbXTabVat.ContentHeight = 15;
            this.cmbXTabVat.DataSource = this.bdsXTabVat;
            this.cmbXTabVat.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbXTabVat.DisplayMember = "PozVat";
            this.cmbXTabVat.DropdownPosition = ((C1.Win.C1List.DropdownPositionEnum)(3));
            this.cmbXTabVat.DropDownWidth = 400;
            this.cmbXTabVat.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbXTabVat.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbXTabVat.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbXTabVat.EditorHeight = 15;
            this.cmbXTabVat.EvenRowStyle = style10;
            this.cmbXTabVat.ExtendRightColumn = true;
            this.cmbXTabVat.FooterStyle = style11;
            this.cmbXTabVat.HeadingStyle = style12;
            this.cmbXTabVat.HighLightRowStyle = style13;
            this.cmbXTabVat.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbXTabVat.Images"))));
            this.cmbXTabVat.ItemHeight = 15;
            this.cmbXTabVat.KolumnaOpisu = null;
            this.cmbXTabVat.KontrolkaOpisu = null;
            this.cmbXTabVat.LimitToList = true;
            this.cmbXTabVat.Location = new System.Drawing.Point(739, 76);
            this.cmbXTabVat.MatchEntryTimeout = ((long)(2000));
            this.cmbXTabVat.MaxDropDownItems = ((short)(20));
            this.cmbXTabVat.MaxLength = 32767;
            this.cmbXTabVat.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbXTabVat.Name = "cmbXTabVat";
            this.cmbXTabVat.NullText = null;
            this.cmbXTabVat.OddRowStyle = style14;
            this.cmbXTabVat.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbXTabVat.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbXTabVat.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbXTabVat.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbXTabVat.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbXTabVat.SelectedStyle = style15;
            this.cmbXTabVat.Size = new System.Drawing.Size(140, 21);
            this.cmbXTabVat.Style = style16;
            this.cmbXTabVat.SuperBack = true;
            this.cmbXTabVat.TabIndex = 22;
            this.cmbXTabVat.ValueMember = "PozVat";
            this.cmbXTabVat.Visible = false;
            this.cmbXTabVat.BtnSzukajClick += new System.EventHandler(this.cmbXTabVat_BtnSzukajClick);
            this.cmbXTabVat.PropBag = resources.GetString("cmbXTabVat.PropBag");
            // 
            // cmbSyKlasyfPoz
            // 
            this.cmbSyKlasyfPoz._NazwaPola = "";
            this.cmbSyKlasyfPoz._PierwszaWartosc = -1;
            this.cmbSyKlasyfPoz._Wymagane = false;
            this.cmbSyKlasyfPoz.AddItemSeparator = ';';
            this.cmbSyKlasyfPoz.AutoCompletion = true;
            this.cmbSyKlasyfPoz.AutoDropDown = true;
            this.cmbSyKlasyfPoz.BtnSzukajVisible = true;
            this.cmbSyKlasyfPoz.Caption = "";
            this.cmbSyKlasyfPoz.CaptionHeight = 17;
            this.cmbSyKlasyfPoz.CaptionStyle = style17;
            this.cmbSyKlasyfPoz.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSyKlasyfPoz.ColumnCaptionHeight = 17;
            this.cmbSyKlasyfPoz.ColumnFooterHeight = 17;
            this.cmbSyKlasyfPoz.ColumnWidth = 100;
            this.cmbSyKlasyfPoz.ContentHeight = 15;
            this.cmbSyKlasyfPoz.DataSource = this.bdsKlasyfPoz;
            this.cmbSyKlasyfPoz.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSyKlasyfPoz.DisplayMember = "SyKlasyfPoz";
            this.cmbSyKlasyfPoz.DropdownPosition = ((C1.Win.C1List.DropdownPositionEnum)(4));
            this.cmbSyKlasyfPoz.DropDownWidth = 280;
            this.cmbSyKlasyfPoz.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSyKlasyfPoz.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbSyKlasyfPoz.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyKlasyfPoz.EditorHeight = 15;
            this.cmbSyKlasyfPoz.EvenRowStyle = style18;
            this.cmbSyKlasyfPoz.ExtendRightColumn = true;
            this.cmbSyKlasyfPoz.FooterStyle = style19;
            this.cmbSyKlasyfPoz.HeadingStyle = style20;
            this.cmbSyKlasyfPoz.HighLightRowStyle = style21;
            this.cmbSyKlasyfPoz.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSyKlasyfPoz.Images"))));
            this.cmbSyKlasyfPoz.ItemHeight = 15;
            this.cmbSyKlasyfPoz.KolumnaOpisu = null;
            this.cmbSyKlasyfPoz.KontrolkaOpisu = null;
            this.cmbSyKlasyfPoz.LimitToList = true;
            this.cmbSyKlasyfPoz.Location = new System.Drawing.Point(739, 49);
            this.cmbSyKlasyfPoz.MatchEntryTimeout = ((long)(2000));
            this.cmbSyKlasyfPoz.MaxDropDownItems = ((short)(20));
            this.cmbSyKlasyfPoz.MaxLength = 32767;
            this.cmbSyKlasyfPoz.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSyKlasyfPoz.Name = "cmbSyKlasyfPoz";
            this.cmbSyKlasyfPoz.NullText = null;
            this.cmbSyKlasyfPoz.OddRowStyle = style22;
            this.cmbSyKlasyfPoz.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSyKlasyfPoz.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyKlasyfPoz.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSyKlasyfPoz.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSyKlasyfPoz.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSyKlasyfPoz.SelectedStyle = style23;
            this.cmbSyKlasyfPoz.Size = new System.Drawing.Size(140, 21);
            this.cmbSyKlasyfPoz.Style = style24;
            this.cmbSyKlasyfPoz.SuperBack = true;
            this.cmbSyKlasyfPoz.TabIndex = 21;
            this.cmbSyKlasyfPoz.ValueMember = "SyKlasyfPoz";
            this.cmbSyKlasyfPoz.Visible = false;
            this.cmbSyKlasyfPoz.BtnSzukajClick += new System.EventHandler(this.cmbSyKlasyfPoz_BtnSzukajClick);
            this.cmbSyKlasyfPoz.PropBag = resources.GetString("cmbSyKlasyfPoz.PropBag");
            // 
            // pnlSumy
            // 
            this.pnlSumy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSumy.AutoSize = true;
            this.pnlSumy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSumy.Controls.Add(this.txtRazemVAT);
            this.pnlSumy.Controls.Add(this.txtRazemBrutto);
            this.pnlSumy.Controls.Add(this.txtRazemNetto);
            this.pnlSumy.Controls.Add(this.label3);
            this.pnlSumy.Controls.Add(this.label2);
            this.pnlSumy.Controls.Add(this.label1);
            this.pnlSumy.Location = new System.Drawing.Point(0, 25);
            this.pnlSumy.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSumy.Name = "pnlSumy";
            this.pnlSumy.Size = new System.Drawing.Size(941, 25);
            this.pnlSumy.TabIndex = 29;
            // 
            // txtRazemVAT
            // 
            this.txtRazemVAT.Location = new System.Drawing.Point(316, 2);
            this.txtRazemVAT.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.txtRazemVAT.Name = "txtRazemVAT";
            this.txtRazemVAT.ReadOnly = true;
            this.txtRazemVAT.Size = new System.Drawing.Size(141, 20);
            this.txtRazemVAT.TabIndex = 5;
            this.txtRazemVAT.TabStop = false;
            // 
            // txtRazemBrutto
            // 
            this.txtRazemBrutto.Location = new System.Drawing.Point(554, 2);
            this.txtRazemBrutto.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.txtRazemBrutto.Name = "txtRazemBrutto";
            this.txtRazemBrutto.ReadOnly = true;
            this.txtRazemBrutto.Size = new System.Drawing.Size(141, 20);
            this.txtRazemBrutto.TabIndex = 4;
            this.txtRazemBrutto.TabStop = false;
            // 
            // txtRazemNetto
            // 
            this.txtRazemNetto.Location = new System.Drawing.Point(81, 2);
            this.txtRazemNetto.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.txtRazemNetto.Name = "txtRazemNetto";
            this.txtRazemNetto.ReadOnly = true;
            this.txtRazemNetto.Size = new System.Drawing.Size(141, 20);
            this.txtRazemNetto.TabIndex = 3;
            this.txtRazemNetto.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(242, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Razem VAT:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(473, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Razem Brutto:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Razem Netto:";
            // 
            // dtpRokMcVat
            // 
            this.dtpRokMcVat._NazwaPola = "Deklaracja VAT: Okres deklaracji VAT7";
            this.dtpRokMcVat._Wymagane = false;
            this.dtpRokMcVat.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpRokMcVat.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpRokMcVat.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpRokMcVat.CustomFormat = "MM-yyyy";
            this.dtpRokMcVat.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpRokMcVat.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.dtpRokMcVat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpRokMcVat.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpRokMcVat.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.dtpRokMcVat.EmptyAsNull = true;
            this.dtpRokMcVat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.dtpRokMcVat.Location = new System.Drawing.Point(0, 0);
            this.dtpRokMcVat.Name = "dtpRokMcVat";
            this.dtpRokMcVat.Size = new System.Drawing.Size(149, 20);
            this.dtpRokMcVat.TabIndex = 30;
            this.dtpRokMcVat.Tag = null;
            this.dtpRokMcVat.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(1));
            // 
            // hlpRokMcVat
            // 
            this.hlpRokMcVat.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.hlpRokMcVat.Controls.Add(this.dtpRokMcVat);
            this.hlpRokMcVat.Edytor = this.dtpRokMcVat;
            this.hlpRokMcVat.Location = new System.Drawing.Point(729, 306);
            this.hlpRokMcVat.Name = "hlpRokMcVat";
            this.hlpRokMcVat.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.hlpRokMcVat.Size = new System.Drawing.Size(150, 20);
            this.hlpRokMcVat.TabIndex = 31;
            this.hlpRokMcVat.Visible = false;
            // 
            // pnlMomentOpis
            // 
            this.pnlMomentOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMomentOpis.Controls.Add(this.txtMomentOpis);
            this.pnlMomentOpis.Controls.Add(this.label4);
            this.pnlMomentOpis.Location = new System.Drawing.Point(0, 0);
            this.pnlMomentOpis.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMomentOpis.Name = "pnlMomentOpis";
            this.pnlMomentOpis.Size = new System.Drawing.Size(941, 25);
            this.pnlMomentOpis.TabIndex = 32;
            // 
            // txtMomentOpis
            // 
            this.txtMomentOpis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMomentOpis.Location = new System.Drawing.Point(197, 3);
            this.txtMomentOpis.Name = "txtMomentOpis";
            this.txtMomentOpis.ReadOnly = true;
            this.txtMomentOpis.Size = new System.Drawing.Size(736, 20);
            this.txtMomentOpis.TabIndex = 1;
            this.txtMomentOpis.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(177, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Moment powstania obowiązku VAT:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlSumy, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlMomentOpis, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 443);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(941, 50);
            this.tableLayoutPanel1.TabIndex = 33;
            // 
            // hlpAnalityka
            // 
            this.hlpAnalityka.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.hlpAnalityka.DostosujSzerokoscDoKolumny = false;
            this.hlpAnalityka.Location = new System.Drawing.Point(573, 95);
            this.hlpAnalityka.Name = "hlpAnalityka";
            this.hlpAnalityka.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.hlpAnalityka.Size = new System.Drawing.Size(150, 26);
            this.hlpAnalityka.TabIndex = 40;
            this.hlpAnalityka.Visible = false;
            // 
            // pskAnalityka
            // 
            this.pskAnalityka._MaskaInfra = false;
            this.pskAnalityka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskAnalityka.CzlonPo = "";
            this.pskAnalityka.CzlonPrzed = "";
            this.pskAnalityka.EditMask = null;
            this.pskAnalityka.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskAnalityka.KlasaDziedzinowa = "Infra.XInfra.Refleksja.CntrlRefleksja";
            this.pskAnalityka.Location = new System.Drawing.Point(573, 49);
            this.pskAnalityka.MaxLength = 100;
            this.pskAnalityka.Name = "pskAnalityka";
            this.pskAnalityka.NullText = null;
            this.pskAnalityka.PlikDLL = "XInfra.dll";
            this.pskAnalityka.Size = new System.Drawing.Size(140, 40);
            this.pskAnalityka.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pskAnalityka.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskAnalityka.TabIndex = 39;
            this.pskAnalityka.Visible = false;
            this.pskAnalityka.Wartosc = null;
            this.pskAnalityka.Wymagane = false;
            this.pskAnalityka.OnSzukajClick += new Infra.Formy.Szukaj(this.pskAnalityka_OnSzukajClick);
            // 
            // UcPozycjeSprzedazKrajVatNaleznyINaliczony
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hlpAnalityka);
            this.Controls.Add(this.pskAnalityka);
            this.Controls.Add(this.hlpRokMcVat);
            this.Controls.Add(this.cmbMoment);
            this.Controls.Add(this.numBrutto);
            this.Controls.Add(this.numVat);
            this.Controls.Add(this.numNetto);
            this.Controls.Add(this.numRokVat);
            this.Controls.Add(this.numMcVat);
            this.Controls.Add(this.cmbXTabVat);
            this.Controls.Add(this.cmbSyKlasyfPoz);
            this.Controls.Add(this.dgPozycje);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UcPozycjeSprzedazKrajVatNaleznyINaliczony";
            this.Size = new System.Drawing.Size(941, 493);
            ((System.ComponentModel.ISupportInitialize)(this.dsMoment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSprzedazKrajVatNaleznyINaliczony)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXTabVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMoment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMoment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKlasyfPoz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPozycje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBrutto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNetto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRokVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMcVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbXTabVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyKlasyfPoz)).EndInit();
            this.pnlSumy.ResumeLayout(false);
            this.pnlSumy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpRokMcVat)).EndInit();
            this.hlpRokMcVat.ResumeLayout(false);
            this.pnlMomentOpis.ResumeLayout(false);
            this.pnlMomentOpis.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DSOknoDokumentu dsMoment;
        private System.Windows.Forms.BindingSource bdsGrid;
        private DSSprzedazKraj dsSprzedazKrajVatNaleznyINaliczony;
        private System.Windows.Forms.BindingSource bdsXTabVat;
        private System.Windows.Forms.BindingSource bdsMoment;
        private Infra.Formy.InfraC1Combo cmbMoment;
        private System.Windows.Forms.BindingSource bdsKlasyfPoz;
        private Infra.Formy.KomponentDoWalidacji walGrid;
        private Infra.Formy.InfraFlexGrid dgPozycje;
        private Infra.Formy.InfraTextBox numBrutto;
        private Infra.Formy.InfraTextBox numVat;
        private Infra.Formy.InfraTextBox numNetto;
        private System.Windows.Forms.NumericUpDown numRokVat;
        private System.Windows.Forms.NumericUpDown numMcVat;
        private Infra.Formy.InfraC1Combo cmbXTabVat;
        private Infra.Formy.InfraC1Combo cmbSyKlasyfPoz;
        private System.Windows.Forms.Panel pnlSumy;
        private System.Windows.Forms.TextBox txtRazemVAT;
        private System.Windows.Forms.TextBox txtRazemBrutto;
        private System.Windows.Forms.TextBox txtRazemNetto;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Infra.Formy.InfraDateEdit dtpRokMcVat;
        private Infra.Formy.FlexGridEditorHelper hlpRokMcVat;
        private System.Windows.Forms.Panel pnlMomentOpis;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox txtMomentOpis;
        private System.Windows.Forms.Label label4;
        private Infra.Formy.FlexGridEditorHelper hlpAnalityka;
        private Infra.Formy.ProstySlownikKontrolka pskAnalityka;
    }
}
