namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.Dekrety
{
	partial class UcDekretWaluta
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
	
		#region Kod generowany przez Projektanta składników

		/// <summary> 
		/// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
		/// jej zawartości w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcDekretWaluta));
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
			this.txtNazwaBankuRozl = new System.Windows.Forms.TextBox();
			this.lblTxtNazwaBankuRozlWN = new System.Windows.Forms.Label();
			this.txtNazwaBankuTran = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnClearRozl = new System.Windows.Forms.Button();
			this.txtTabRozl = new System.Windows.Forms.TextBox();
			this.lblTxtTabRozlWN = new System.Windows.Forms.Label();
			this.txtBankRozl = new System.Windows.Forms.TextBox();
			this.lblTxtBankRozlWN = new System.Windows.Forms.Label();
			this.btnClearTran = new System.Windows.Forms.Button();
			this.txtTabTran = new System.Windows.Forms.TextBox();
			this.label47 = new System.Windows.Forms.Label();
			this.txtBankTran = new System.Windows.Forms.TextBox();
			this.label46 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.btnKursRozlHelp = new System.Windows.Forms.Button();
			this.cmbSyWalutyTran = new Infra.Formy.InfraC1Combo();
			this.btnKursTranHelp = new System.Windows.Forms.Button();
			this.label27 = new System.Windows.Forms.Label();
			this.nudWartoscPLNRozl = new Infra.Formy.InfraNumericEdit();
			this.label28 = new System.Windows.Forms.Label();
			this.nudWartoscRozl = new Infra.Formy.InfraNumericEdit();
			this.label29 = new System.Windows.Forms.Label();
			this.nudKursRozl = new Infra.Formy.InfraNumericEdit();
			this.cmbSyWalutyRozl = new Infra.Formy.InfraC1Combo();
			this.label34 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.nudWartoscPLNTran = new Infra.Formy.InfraNumericEdit();
			this.dtpDataKursuTran = new Infra.Formy.InfraDateEdit();
			this.nudWartoscTran = new Infra.Formy.InfraNumericEdit();
			this.dtpDataKursuRozl = new Infra.Formy.InfraDateEdit();
			this.nudKursTran = new Infra.Formy.InfraNumericEdit();
			this.label32 = new System.Windows.Forms.Label();
			this.dsDekrety = new DSDekrety();
			this.bdsWykazWalutTran = new System.Windows.Forms.BindingSource(this.components);
			this.bdsWykazWalutRozl = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.cmbSyWalutyTran)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLNRozl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWartoscRozl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudKursRozl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbSyWalutyRozl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLNTran)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpDataKursuTran)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWartoscTran)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpDataKursuRozl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudKursTran)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsDekrety)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutTran)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutRozl)).BeginInit();
			this.SuspendLayout();
			// 
			// txtNazwaBankuRozl
			// 
			this.txtNazwaBankuRozl.Location = new System.Drawing.Point(186, 85);
			this.txtNazwaBankuRozl.Name = "txtNazwaBankuRozl";
			this.txtNazwaBankuRozl.Size = new System.Drawing.Size(132, 20);
			this.txtNazwaBankuRozl.TabIndex = 24;
			// 
			// lblTxtNazwaBankuRozlWN
			// 
			this.lblTxtNazwaBankuRozlWN.AutoSize = true;
			this.lblTxtNazwaBankuRozlWN.Location = new System.Drawing.Point(143, 88);
			this.lblTxtNazwaBankuRozlWN.Name = "lblTxtNazwaBankuRozlWN";
			this.lblTxtNazwaBankuRozlWN.Size = new System.Drawing.Size(40, 13);
			this.lblTxtNazwaBankuRozlWN.TabIndex = 23;
			this.lblTxtNazwaBankuRozlWN.Text = "Nazwa";
			// 
			// txtNazwaBankuTran
			// 
			this.txtNazwaBankuTran.Location = new System.Drawing.Point(186, 42);
			this.txtNazwaBankuTran.Name = "txtNazwaBankuTran";
			this.txtNazwaBankuTran.Size = new System.Drawing.Size(132, 20);
			this.txtNazwaBankuTran.TabIndex = 10;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(143, 45);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "Nazwa";
			// 
			// btnClearRozl
			// 
			this.btnClearRozl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnClearRozl.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
			this.btnClearRozl.Location = new System.Drawing.Point(457, 85);
			this.btnClearRozl.Name = "btnClearRozl";
			this.btnClearRozl.Size = new System.Drawing.Size(25, 20);
			this.btnClearRozl.TabIndex = 27;
			this.btnClearRozl.TabStop = false;
			this.btnClearRozl.UseVisualStyleBackColor = true;
			this.btnClearRozl.Click += new System.EventHandler(this.btnClearRozl_Click);
			// 
			// txtTabRozl
			// 
			this.txtTabRozl.Location = new System.Drawing.Point(414, 85);
			this.txtTabRozl.Name = "txtTabRozl";
			this.txtTabRozl.ReadOnly = true;
			this.txtTabRozl.Size = new System.Drawing.Size(42, 20);
			this.txtTabRozl.TabIndex = 26;
			this.txtTabRozl.TabStop = false;
			// 
			// lblTxtTabRozlWN
			// 
			this.lblTxtTabRozlWN.AutoSize = true;
			this.lblTxtTabRozlWN.Location = new System.Drawing.Point(324, 88);
			this.lblTxtTabRozlWN.Name = "lblTxtTabRozlWN";
			this.lblTxtTabRozlWN.Size = new System.Drawing.Size(77, 13);
			this.lblTxtTabRozlWN.TabIndex = 25;
			this.lblTxtTabRozlWN.Text = "Tabela kursów";
			// 
			// txtBankRozl
			// 
			this.txtBankRozl.Location = new System.Drawing.Point(52, 85);
			this.txtBankRozl.Name = "txtBankRozl";
			this.txtBankRozl.ReadOnly = true;
			this.txtBankRozl.Size = new System.Drawing.Size(85, 20);
			this.txtBankRozl.TabIndex = 22;
			this.txtBankRozl.TabStop = false;
			// 
			// lblTxtBankRozlWN
			// 
			this.lblTxtBankRozlWN.AutoSize = true;
			this.lblTxtBankRozlWN.Location = new System.Drawing.Point(14, 88);
			this.lblTxtBankRozlWN.Name = "lblTxtBankRozlWN";
			this.lblTxtBankRozlWN.Size = new System.Drawing.Size(32, 13);
			this.lblTxtBankRozlWN.TabIndex = 21;
			this.lblTxtBankRozlWN.Text = "Bank";
			// 
			// btnClearTran
			// 
			this.btnClearTran.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnClearTran.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
			this.btnClearTran.Location = new System.Drawing.Point(457, 42);
			this.btnClearTran.Name = "btnClearTran";
			this.btnClearTran.Size = new System.Drawing.Size(25, 20);
			this.btnClearTran.TabIndex = 13;
			this.btnClearTran.TabStop = false;
			this.btnClearTran.UseVisualStyleBackColor = true;
			this.btnClearTran.Click += new System.EventHandler(this.btnClearTran_Click);
			// 
			// txtTabTran
			// 
			this.txtTabTran.Location = new System.Drawing.Point(414, 42);
			this.txtTabTran.Name = "txtTabTran";
			this.txtTabTran.ReadOnly = true;
			this.txtTabTran.Size = new System.Drawing.Size(42, 20);
			this.txtTabTran.TabIndex = 12;
			this.txtTabTran.TabStop = false;
			// 
			// label47
			// 
			this.label47.AutoSize = true;
			this.label47.Location = new System.Drawing.Point(324, 45);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(77, 13);
			this.label47.TabIndex = 11;
			this.label47.Text = "Tabela kursów";
			// 
			// txtBankTran
			// 
			this.txtBankTran.Location = new System.Drawing.Point(52, 42);
			this.txtBankTran.Name = "txtBankTran";
			this.txtBankTran.ReadOnly = true;
			this.txtBankTran.Size = new System.Drawing.Size(85, 20);
			this.txtBankTran.TabIndex = 8;
			this.txtBankTran.TabStop = false;
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.Location = new System.Drawing.Point(14, 45);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(32, 13);
			this.label46.TabIndex = 7;
			this.label46.Text = "Bank";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label33.Location = new System.Drawing.Point(411, 3);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(71, 13);
			this.label33.TabIndex = 11;
			this.label33.Text = "Wartość PLN";
			// 
			// btnKursRozlHelp
			// 
			this.btnKursRozlHelp.Enabled = false;
			this.btnKursRozlHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnKursRozlHelp.Location = new System.Drawing.Point(318, 64);
			this.btnKursRozlHelp.Name = "btnKursRozlHelp";
			this.btnKursRozlHelp.Size = new System.Drawing.Size(25, 20);
			this.btnKursRozlHelp.TabIndex = 18;
			this.btnKursRozlHelp.TabStop = false;
			this.btnKursRozlHelp.Text = "F5";
			this.btnKursRozlHelp.UseVisualStyleBackColor = true;
			this.btnKursRozlHelp.Click += new System.EventHandler(this.btnKursRozlHelp_Click);
			// 
			// cmbSyWalutyTran
			// 
			this.cmbSyWalutyTran._NazwaPola = "Symbol waluty transakcyjnej";
			this.cmbSyWalutyTran._PierwszaWartosc = -1;
			this.cmbSyWalutyTran._Wymagane = true;
			this.cmbSyWalutyTran._WyrozniajBledyKolorem = true;
			this.cmbSyWalutyTran._WyswietlajBledy = false;
			// 
			// 
			// 
			this.cmbSyWalutyTran.AddItemSeparator = ';';
			this.cmbSyWalutyTran.AutoCompletion = true;
			this.cmbSyWalutyTran.AutoDropDown = true;
			this.cmbSyWalutyTran.BtnSzukajVisible = true;
			this.cmbSyWalutyTran.Caption = "";
			this.cmbSyWalutyTran.CaptionHeight = 17;
			this.cmbSyWalutyTran.CaptionStyle = style1;
			this.cmbSyWalutyTran.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.cmbSyWalutyTran.ColumnCaptionHeight = 17;
			this.cmbSyWalutyTran.ColumnFooterHeight = 17;
			this.cmbSyWalutyTran.ColumnWidth = 100;
			// 
			// 
			// 
			this.cmbSyWalutyTran.ContentHeight = 15;
			this.cmbSyWalutyTran.DataSource = this.bdsWykazWalutTran;
			this.cmbSyWalutyTran.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbSyWalutyTran.DisplayMember = "SyWaluty";
			this.cmbSyWalutyTran.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.UpAutomatic;
			this.cmbSyWalutyTran.DropDownWidth = 250;
			this.cmbSyWalutyTran.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbSyWalutyTran.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbSyWalutyTran.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbSyWalutyTran.EditorHeight = 15;
			this.cmbSyWalutyTran.EvenRowStyle = style2;
			this.cmbSyWalutyTran.ExtendRightColumn = true;
			this.cmbSyWalutyTran.FooterStyle = style3;
			this.cmbSyWalutyTran.HeadingStyle = style4;
			this.cmbSyWalutyTran.HighLightRowStyle = style5;
			this.cmbSyWalutyTran.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSyWalutyTran.Images"))));
			this.cmbSyWalutyTran.ItemHeight = 15;
			this.cmbSyWalutyTran.KolumnaOpisu = null;
			this.cmbSyWalutyTran.KontrolkaOpisu = null;
			this.cmbSyWalutyTran.LimitToList = true;
			this.cmbSyWalutyTran.Location = new System.Drawing.Point(52, 20);
			this.cmbSyWalutyTran.MatchEntryTimeout = ((long)(2000));
			this.cmbSyWalutyTran.MaxDropDownItems = ((short)(20));
			this.cmbSyWalutyTran.MaxLength = 32767;
			this.cmbSyWalutyTran.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbSyWalutyTran.Name = "cmbSyWalutyTran";
			this.cmbSyWalutyTran.NullText = null;
			this.cmbSyWalutyTran.OddRowStyle = style6;
			this.cmbSyWalutyTran.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbSyWalutyTran.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbSyWalutyTran.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbSyWalutyTran.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbSyWalutyTran.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbSyWalutyTran.SelectedStyle = style7;
			this.cmbSyWalutyTran.Size = new System.Drawing.Size(85, 21);
			this.cmbSyWalutyTran.Style = style8;
			this.cmbSyWalutyTran.SuperBack = true;
			this.cmbSyWalutyTran.TabIndex = 1;
			this.cmbSyWalutyTran.ValueMember = "SyWaluty";
			this.cmbSyWalutyTran.BtnSzukajClick += new System.EventHandler(this.cmbSyWalutyTran_BtnSzukajClick);
			this.cmbSyWalutyTran.TextChanged += new System.EventHandler(this.cmbSyWalutyTran_TextChanged);
			this.cmbSyWalutyTran.PropBag = resources.GetString("cmbSyWalutyTran.PropBag");
			// 
			// btnKursTranHelp
			// 
			this.btnKursTranHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnKursTranHelp.Location = new System.Drawing.Point(318, 20);
			this.btnKursTranHelp.Name = "btnKursTranHelp";
			this.btnKursTranHelp.Size = new System.Drawing.Size(25, 20);
			this.btnKursTranHelp.TabIndex = 4;
			this.btnKursTranHelp.TabStop = false;
			this.btnKursTranHelp.Text = "F5";
			this.btnKursTranHelp.UseVisualStyleBackColor = true;
			this.btnKursTranHelp.Click += new System.EventHandler(this.btnKursTranHelp_Click);
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label27.Location = new System.Drawing.Point(7, 3);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(41, 13);
			this.label27.TabIndex = 0;
			this.label27.Text = "Waluta";
			// 
			// nudWartoscPLNRozl
			// 
			this.nudWartoscPLNRozl._KontrolujDlugosc = true;
			this.nudWartoscPLNRozl._NazwaPola = "Wartość rozliczeniowa w PLN";
			this.nudWartoscPLNRozl._PozwalajNaWartoscZerowa = false;
			this.nudWartoscPLNRozl._WyrozniajBledyKolorem = true;
			this.nudWartoscPLNRozl._WyswietlajBledy = false;
			this.nudWartoscPLNRozl.BackColor = System.Drawing.Color.Pink;
			this.nudWartoscPLNRozl.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
			this.nudWartoscPLNRozl.CustomFormat = "F2";
			this.nudWartoscPLNRozl.EmptyAsNull = false;
			this.nudWartoscPLNRozl.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.nudWartoscPLNRozl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.nudWartoscPLNRozl.Location = new System.Drawing.Point(414, 64);
			this.nudWartoscPLNRozl.Name = "nudWartoscPLNRozl";
			this.nudWartoscPLNRozl.NieWykonujUpdateTextPrzyISOK = true;
			this.nudWartoscPLNRozl.ReadOnly = true;
			this.nudWartoscPLNRozl.Size = new System.Drawing.Size(70, 20);
			this.nudWartoscPLNRozl.TabIndex = 20;
			this.nudWartoscPLNRozl.Tag = null;
			this.nudWartoscPLNRozl.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			this.nudWartoscPLNRozl.ValueChanged += new System.EventHandler(this.nudWartoscPLNRozl_ValueChanged);
			this.nudWartoscPLNRozl.Enter += new System.EventHandler(this.nudWartoscPLNRozl_Enter);
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label28.Location = new System.Drawing.Point(11, 67);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(36, 13);
			this.label28.TabIndex = 14;
			this.label28.Text = "Rozl.";
			// 
			// nudWartoscRozl
			// 
			this.nudWartoscRozl._KontrolujDlugosc = true;
			this.nudWartoscRozl._NazwaPola = "Wartość rozliczeniowa";
			this.nudWartoscRozl._PozwalajNaWartoscZerowa = false;
			this.nudWartoscRozl._WyrozniajBledyKolorem = true;
			this.nudWartoscRozl._WyswietlajBledy = false;
			this.nudWartoscRozl.BackColor = System.Drawing.Color.Pink;
			this.nudWartoscRozl.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
			this.nudWartoscRozl.CustomFormat = "F2";
			this.nudWartoscRozl.EmptyAsNull = false;
			this.nudWartoscRozl.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.nudWartoscRozl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.nudWartoscRozl.Location = new System.Drawing.Point(343, 64);
			this.nudWartoscRozl.Name = "nudWartoscRozl";
			this.nudWartoscRozl.NieWykonujUpdateTextPrzyISOK = true;
			this.nudWartoscRozl.ReadOnly = true;
			this.nudWartoscRozl.Size = new System.Drawing.Size(70, 20);
			this.nudWartoscRozl.TabIndex = 19;
			this.nudWartoscRozl.Tag = null;
			this.nudWartoscRozl.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			this.nudWartoscRozl.ValueChanged += new System.EventHandler(this.nudWartoscRozl_ValueChanged);
			this.nudWartoscRozl.Enter += new System.EventHandler(this.nudWartoscRozl_Enter);
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label29.Location = new System.Drawing.Point(11, 23);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(37, 13);
			this.label29.TabIndex = 0;
			this.label29.Text = "Tran.";
			// 
			// nudKursRozl
			// 
			this.nudKursRozl._NazwaPola = "Kurs waluty rozliczeniowej";
			this.nudKursRozl._PozwalajNaWartoscZerowa = false;
			this.nudKursRozl._WyrozniajBledyKolorem = true;
			this.nudKursRozl._WyswietlajBledy = false;
			this.nudKursRozl.BackColor = System.Drawing.Color.Pink;
			this.nudKursRozl.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
			this.nudKursRozl.CustomFormat = "F4";
			this.nudKursRozl.EmptyAsNull = false;
			this.nudKursRozl.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.nudKursRozl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
			this.nudKursRozl.Location = new System.Drawing.Point(248, 64);
			this.nudKursRozl.Name = "nudKursRozl";
			this.nudKursRozl.NieWykonujUpdateTextPrzyISOK = true;
			this.nudKursRozl.ReadOnly = true;
			this.nudKursRozl.Size = new System.Drawing.Size(70, 20);
			this.nudKursRozl.TabIndex = 17;
			this.nudKursRozl.Tag = null;
			this.nudKursRozl.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			this.nudKursRozl.TextChanged += new System.EventHandler(this.nudKursRozl_TextChanged);
			this.nudKursRozl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudKursRozl_KeyDown);
			// 
			// cmbSyWalutyRozl
			// 
			this.cmbSyWalutyRozl._NazwaPola = "Symbol waluty rozliczeniowej";
			this.cmbSyWalutyRozl._PierwszaWartosc = -1;
			this.cmbSyWalutyRozl._Wymagane = true;
			this.cmbSyWalutyRozl._WyrozniajBledyKolorem = true;
			this.cmbSyWalutyRozl._WyswietlajBledy = false;
			// 
			// 
			// 
			this.cmbSyWalutyRozl.AddItemSeparator = ';';
			this.cmbSyWalutyRozl.AutoCompletion = true;
			this.cmbSyWalutyRozl.AutoDropDown = true;
			this.cmbSyWalutyRozl.BtnSzukajVisible = true;
			this.cmbSyWalutyRozl.Caption = "";
			this.cmbSyWalutyRozl.CaptionHeight = 17;
			this.cmbSyWalutyRozl.CaptionStyle = style9;
			this.cmbSyWalutyRozl.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.cmbSyWalutyRozl.ColumnCaptionHeight = 17;
			this.cmbSyWalutyRozl.ColumnFooterHeight = 17;
			this.cmbSyWalutyRozl.ColumnWidth = 100;
			// 
			// 
			// 
			this.cmbSyWalutyRozl.ContentHeight = 15;
			this.cmbSyWalutyRozl.DataSource = this.bdsWykazWalutRozl;
			this.cmbSyWalutyRozl.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbSyWalutyRozl.DisplayMember = "SyWaluty";
			this.cmbSyWalutyRozl.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.UpAutomatic;
			this.cmbSyWalutyRozl.DropDownWidth = 250;
			this.cmbSyWalutyRozl.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbSyWalutyRozl.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbSyWalutyRozl.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbSyWalutyRozl.EditorHeight = 15;
			this.cmbSyWalutyRozl.EvenRowStyle = style10;
			this.cmbSyWalutyRozl.ExtendRightColumn = true;
			this.cmbSyWalutyRozl.FooterStyle = style11;
			this.cmbSyWalutyRozl.HeadingStyle = style12;
			this.cmbSyWalutyRozl.HighLightRowStyle = style13;
			this.cmbSyWalutyRozl.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSyWalutyRozl.Images"))));
			this.cmbSyWalutyRozl.ItemHeight = 15;
			this.cmbSyWalutyRozl.KolumnaOpisu = null;
			this.cmbSyWalutyRozl.KontrolkaOpisu = null;
			this.cmbSyWalutyRozl.LimitToList = true;
			this.cmbSyWalutyRozl.Location = new System.Drawing.Point(52, 64);
			this.cmbSyWalutyRozl.MatchEntryTimeout = ((long)(2000));
			this.cmbSyWalutyRozl.MaxDropDownItems = ((short)(20));
			this.cmbSyWalutyRozl.MaxLength = 32767;
			this.cmbSyWalutyRozl.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbSyWalutyRozl.Name = "cmbSyWalutyRozl";
			this.cmbSyWalutyRozl.NullText = null;
			this.cmbSyWalutyRozl.OddRowStyle = style14;
			this.cmbSyWalutyRozl.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbSyWalutyRozl.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbSyWalutyRozl.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbSyWalutyRozl.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbSyWalutyRozl.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbSyWalutyRozl.SelectedStyle = style15;
			this.cmbSyWalutyRozl.Size = new System.Drawing.Size(85, 21);
			this.cmbSyWalutyRozl.Style = style16;
			this.cmbSyWalutyRozl.SuperBack = true;
			this.cmbSyWalutyRozl.TabIndex = 15;
			this.cmbSyWalutyRozl.ValueMember = "SyWaluty";
			this.cmbSyWalutyRozl.BtnSzukajClick += new System.EventHandler(this.cmbSyWalutyRozl_BtnSzukajClick);
			this.cmbSyWalutyRozl.TextChanged += new System.EventHandler(this.cmbSyWalutyRozl_TextChanged);
			this.cmbSyWalutyRozl.Enter += new System.EventHandler(this.cmbSyWalutyRozl_Enter);
			this.cmbSyWalutyRozl.PropBag = resources.GetString("cmbSyWalutyRozl.PropBag");
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label34.Location = new System.Drawing.Point(340, 3);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(47, 13);
			this.label34.TabIndex = 8;
			this.label34.Text = "Wartość";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label30.Location = new System.Drawing.Point(49, 3);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(41, 13);
			this.label30.TabIndex = 2;
			this.label30.Text = "Symbol";
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label31.Location = new System.Drawing.Point(135, 3);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(59, 13);
			this.label31.TabIndex = 4;
			this.label31.Text = "Data kursu";
			// 
			// nudWartoscPLNTran
			// 
			this.nudWartoscPLNTran._KontrolujDlugosc = true;
			this.nudWartoscPLNTran._NazwaPola = "Wartość transakcyjna w PLN";
			this.nudWartoscPLNTran._PozwalajNaWartoscZerowa = false;
			this.nudWartoscPLNTran._WyrozniajBledyKolorem = true;
			this.nudWartoscPLNTran._WyswietlajBledy = false;
			this.nudWartoscPLNTran.BackColor = System.Drawing.Color.Pink;
			this.nudWartoscPLNTran.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage3")));
			this.nudWartoscPLNTran.CustomFormat = "F2";
			this.nudWartoscPLNTran.EmptyAsNull = false;
			this.nudWartoscPLNTran.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.nudWartoscPLNTran.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.nudWartoscPLNTran.Location = new System.Drawing.Point(414, 20);
			this.nudWartoscPLNTran.Name = "nudWartoscPLNTran";
			this.nudWartoscPLNTran.NieWykonujUpdateTextPrzyISOK = true;
			this.nudWartoscPLNTran.Size = new System.Drawing.Size(70, 20);
			this.nudWartoscPLNTran.TabIndex = 6;
			this.nudWartoscPLNTran.Tag = null;
			this.nudWartoscPLNTran.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			this.nudWartoscPLNTran.ValueChanged += new System.EventHandler(this.nudWartoscPLNTran_ValueChanged);
			// 
			// dtpDataKursuTran
			// 
			this.dtpDataKursuTran._NazwaPola = "Data kursu waluty transakcyjnej";
			this.dtpDataKursuTran._Wymagane = true;
			this.dtpDataKursuTran._WyrozniajBledyKolorem = true;
			this.dtpDataKursuTran._WyswietlajBledy = false;
			this.dtpDataKursuTran.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
			this.dtpDataKursuTran.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
			this.dtpDataKursuTran.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
			this.dtpDataKursuTran.EmptyAsNull = true;
			this.dtpDataKursuTran.FormatType = C1.Win.C1Input.FormatTypeEnum.LongDate;
			this.dtpDataKursuTran.Location = new System.Drawing.Point(138, 20);
			this.dtpDataKursuTran.Name = "dtpDataKursuTran";
			this.dtpDataKursuTran.Size = new System.Drawing.Size(110, 20);
			this.dtpDataKursuTran.TabIndex = 2;
			this.dtpDataKursuTran.Tag = null;
			this.dtpDataKursuTran.ValueChanged += new System.EventHandler(this.dtpDataKursuTran_ValueChanged);
			// 
			// nudWartoscTran
			// 
			this.nudWartoscTran._KontrolujDlugosc = true;
			this.nudWartoscTran._NazwaPola = "Wartość transakcyjna";
			this.nudWartoscTran._PozwalajNaWartoscZerowa = false;
			this.nudWartoscTran._WyrozniajBledyKolorem = true;
			this.nudWartoscTran._WyswietlajBledy = false;
			this.nudWartoscTran.BackColor = System.Drawing.Color.Pink;
			this.nudWartoscTran.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage5")));
			this.nudWartoscTran.CustomFormat = "F2";
			this.nudWartoscTran.EmptyAsNull = false;
			this.nudWartoscTran.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.nudWartoscTran.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.nudWartoscTran.Location = new System.Drawing.Point(343, 20);
			this.nudWartoscTran.Name = "nudWartoscTran";
			this.nudWartoscTran.NieWykonujUpdateTextPrzyISOK = true;
			this.nudWartoscTran.Size = new System.Drawing.Size(70, 20);
			this.nudWartoscTran.TabIndex = 5;
			this.nudWartoscTran.Tag = null;
			this.nudWartoscTran.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			this.nudWartoscTran.ValueChanged += new System.EventHandler(this.nudWartoscTran_ValueChanged);
			// 
			// dtpDataKursuRozl
			// 
			this.dtpDataKursuRozl._NazwaPola = "Data kursu waluty rozliczeniowej";
			this.dtpDataKursuRozl._Wymagane = true;
			this.dtpDataKursuRozl._WyrozniajBledyKolorem = true;
			this.dtpDataKursuRozl._WyswietlajBledy = false;
			this.dtpDataKursuRozl.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
			this.dtpDataKursuRozl.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
			this.dtpDataKursuRozl.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
			this.dtpDataKursuRozl.EmptyAsNull = true;
			this.dtpDataKursuRozl.FormatType = C1.Win.C1Input.FormatTypeEnum.LongDate;
			this.dtpDataKursuRozl.Location = new System.Drawing.Point(138, 64);
			this.dtpDataKursuRozl.Name = "dtpDataKursuRozl";
			this.dtpDataKursuRozl.ReadOnly = true;
			this.dtpDataKursuRozl.Size = new System.Drawing.Size(110, 20);
			this.dtpDataKursuRozl.TabIndex = 16;
			this.dtpDataKursuRozl.Tag = null;
			this.dtpDataKursuRozl.ValueChanged += new System.EventHandler(this.dtpDataKursuRozl_ValueChanged);
			// 
			// nudKursTran
			// 
			this.nudKursTran._NazwaPola = "Kurs waluty transakcyjnej";
			this.nudKursTran._PozwalajNaWartoscZerowa = false;
			this.nudKursTran._WyrozniajBledyKolorem = true;
			this.nudKursTran._WyswietlajBledy = false;
			this.nudKursTran.BackColor = System.Drawing.Color.Pink;
			this.nudKursTran.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage7")));
			this.nudKursTran.CustomFormat = "F4";
			this.nudKursTran.EmptyAsNull = false;
			this.nudKursTran.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.nudKursTran.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
			this.nudKursTran.Location = new System.Drawing.Point(248, 20);
			this.nudKursTran.Name = "nudKursTran";
			this.nudKursTran.NieWykonujUpdateTextPrzyISOK = true;
			this.nudKursTran.Size = new System.Drawing.Size(70, 20);
			this.nudKursTran.TabIndex = 3;
			this.nudKursTran.Tag = null;
			this.nudKursTran.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			this.nudKursTran.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudKursTran_KeyDown);
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label32.Location = new System.Drawing.Point(245, 3);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(28, 13);
			this.label32.TabIndex = 6;
			this.label32.Text = "Kurs";
			// 
			// dsDekrety
			// 
			this.dsDekrety.DataSetName = "DSDekrety";
			this.dsDekrety.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// bdsWykazWalutTran
			// 
			this.bdsWykazWalutTran.DataMember = "XWykazWalut";
			this.bdsWykazWalutTran.DataSource = this.dsDekrety;
			// 
			// bdsWykazWalutRozl
			// 
			this.bdsWykazWalutRozl.DataMember = "XWykazWalut";
			this.bdsWykazWalutRozl.DataSource = this.dsDekrety;
			// 
			// UcDekretWaluta
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtNazwaBankuRozl);
			this.Controls.Add(this.lblTxtNazwaBankuRozlWN);
			this.Controls.Add(this.label27);
			this.Controls.Add(this.txtNazwaBankuTran);
			this.Controls.Add(this.label32);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.nudKursTran);
			this.Controls.Add(this.btnClearRozl);
			this.Controls.Add(this.dtpDataKursuRozl);
			this.Controls.Add(this.txtTabRozl);
			this.Controls.Add(this.nudWartoscTran);
			this.Controls.Add(this.lblTxtTabRozlWN);
			this.Controls.Add(this.dtpDataKursuTran);
			this.Controls.Add(this.txtBankRozl);
			this.Controls.Add(this.nudWartoscPLNTran);
			this.Controls.Add(this.lblTxtBankRozlWN);
			this.Controls.Add(this.label31);
			this.Controls.Add(this.btnClearTran);
			this.Controls.Add(this.label30);
			this.Controls.Add(this.txtTabTran);
			this.Controls.Add(this.label34);
			this.Controls.Add(this.label47);
			this.Controls.Add(this.cmbSyWalutyRozl);
			this.Controls.Add(this.txtBankTran);
			this.Controls.Add(this.nudKursRozl);
			this.Controls.Add(this.label46);
			this.Controls.Add(this.label29);
			this.Controls.Add(this.label33);
			this.Controls.Add(this.nudWartoscRozl);
			this.Controls.Add(this.btnKursRozlHelp);
			this.Controls.Add(this.label28);
			this.Controls.Add(this.cmbSyWalutyTran);
			this.Controls.Add(this.nudWartoscPLNRozl);
			this.Controls.Add(this.btnKursTranHelp);
			this.Name = "UcDekretWaluta";
			this.Size = new System.Drawing.Size(488, 108);
			((System.ComponentModel.ISupportInitialize)(this.cmbSyWalutyTran)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLNRozl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWartoscRozl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudKursRozl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbSyWalutyRozl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLNTran)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpDataKursuTran)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWartoscTran)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpDataKursuRozl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudKursTran)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsDekrety)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutTran)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutRozl)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox txtNazwaBankuRozl;
		private System.Windows.Forms.Label lblTxtNazwaBankuRozlWN;
		private System.Windows.Forms.TextBox txtNazwaBankuTran;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnClearRozl;
		private System.Windows.Forms.TextBox txtTabRozl;
		private System.Windows.Forms.Label lblTxtTabRozlWN;
		private System.Windows.Forms.TextBox txtBankRozl;
		private System.Windows.Forms.Label lblTxtBankRozlWN;
		private System.Windows.Forms.Button btnClearTran;
		private System.Windows.Forms.TextBox txtTabTran;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.TextBox txtBankTran;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Button btnKursRozlHelp;
		private Infra.Formy.InfraC1Combo cmbSyWalutyTran;
		private System.Windows.Forms.Button btnKursTranHelp;
		private System.Windows.Forms.Label label27;
		private Infra.Formy.InfraNumericEdit nudWartoscPLNRozl;
		private System.Windows.Forms.Label label28;
		private Infra.Formy.InfraNumericEdit nudWartoscRozl;
		private System.Windows.Forms.Label label29;
		private Infra.Formy.InfraNumericEdit nudKursRozl;
		private Infra.Formy.InfraC1Combo cmbSyWalutyRozl;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private Infra.Formy.InfraNumericEdit nudWartoscPLNTran;
		private Infra.Formy.InfraDateEdit dtpDataKursuTran;
		private Infra.Formy.InfraNumericEdit nudWartoscTran;
		private Infra.Formy.InfraDateEdit dtpDataKursuRozl;
		private Infra.Formy.InfraNumericEdit nudKursTran;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.BindingSource bdsWykazWalutTran;
		private DSDekrety dsDekrety;
		private System.Windows.Forms.BindingSource bdsWykazWalutRozl;
	}
}
