namespace Infra.NFK.EwidencjaVAT.Uzgadnianie
{
    partial class FrmUzgodnienieZbiorowkiIRejestrow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUzgodnienieZbiorowkiIRejestrow));
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgRejestry = new Infra.Formy.InfraFlexGrid();
            this.bdsRejestry = new System.Windows.Forms.BindingSource(this.components);
            this.dsUzgadnianie = new Infra.NFK.EwidencjaVAT.Uzgadnianie.DSUzgadnianie();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgWzorzecDefinicja = new Infra.Formy.InfraFlexGrid();
            this.bdsWzorzecDetale = new System.Windows.Forms.BindingSource(this.components);
            this.bdsWzorzec = new System.Windows.Forms.BindingSource(this.components);
            this.dsWzorceWydrukowEwVATUzgadnianie1 = new Infra.NFK.ZarzadzanieRaportami.DSWzorceWydrukowEwVATUzgadnianie();
            this.cmbWzorzecKartoteki = new Infra.Formy.InfraC1Combo();
            this.cmbMiesiac = new Infra.Formy.InfraC1Combo();
            this.bdsMiesiac = new System.Windows.Forms.BindingSource(this.components);
            this.dsWartDomyslne = new Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslne();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlPrzyciski = new System.Windows.Forms.FlowLayoutPanel();
            this.btnPokaz = new System.Windows.Forms.Button();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ucSiatkaUzgadnianieZbiorowki1 = new Infra.NFK.EwidencjaVAT.Uzgadnianie.UcSiatkaUzgadnianieZbiorowki();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRejestry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRejestry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUzgadnianie)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgWzorzecDefinicja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecDetale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzorceWydrukowEwVATUzgadnianie1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecKartoteki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMiesiac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMiesiac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).BeginInit();
            this.pnlPrzyciski.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.pnlPrzyciski);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.panel1.Size = new System.Drawing.Size(1009, 201);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.cmbWzorzecKartoteki);
            this.groupBox1.Controls.Add(this.cmbMiesiac);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(926, 197);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametry uzgadniania";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.dgRejestry);
            this.groupBox3.Location = new System.Drawing.Point(16, 49);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(402, 142);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Rejestry VAT";
            // 
            // dgRejestry
            // 
            this.dgRejestry.AllowEditing = true;
            this.dgRejestry.AutoSearchDelay = ((double)(5));
            this.dgRejestry.ColumnInfo = resources.GetString("dgRejestry.ColumnInfo");
            this.dgRejestry.DataSource = this.bdsRejestry;
            this.dgRejestry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRejestry.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgRejestry.FiltrIgnorujKolumne = null;
            this.dgRejestry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgRejestry.Location = new System.Drawing.Point(3, 16);
            this.dgRejestry.Name = "dgRejestry";
            this.dgRejestry.OriginalFilter = "";
            this.dgRejestry.Rows.Count = 2;
            this.dgRejestry.Rows.DefaultSize = 17;
            this.dgRejestry.Rows.Fixed = 2;
            this.dgRejestry.Size = new System.Drawing.Size(396, 123);
            this.dgRejestry.StyleInfo = resources.GetString("dgRejestry.StyleInfo");
            this.dgRejestry.TabIndex = 0;
            this.dgRejestry.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgRejestry_OwnerDrawCell);
            this.dgRejestry.Click += new System.EventHandler(this.dgRejestry_Click);
            // 
            // bdsRejestry
            // 
            this.bdsRejestry.DataMember = "FKRejestry";
            this.bdsRejestry.DataSource = this.dsUzgadnianie;
            // 
            // dsUzgadnianie
            // 
            this.dsUzgadnianie.DataSetName = "DSUzgadnianie";
            this.dsUzgadnianie.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.dgWzorzecDefinicja);
            this.groupBox2.Location = new System.Drawing.Point(436, 49);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(477, 142);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Definicja wzorca uzgadniania";
            // 
            // dgWzorzecDefinicja
            // 
            this.dgWzorzecDefinicja._ZmieniajWysokosc = true;
            this.dgWzorzecDefinicja.AutoSearchDelay = ((double)(5));
            this.dgWzorzecDefinicja.ColumnInfo = resources.GetString("dgWzorzecDefinicja.ColumnInfo");
            this.dgWzorzecDefinicja.DataSource = this.bdsWzorzecDetale;
            this.dgWzorzecDefinicja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgWzorzecDefinicja.FiltrIgnorujKolumne = null;
            this.dgWzorzecDefinicja.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgWzorzecDefinicja.Location = new System.Drawing.Point(3, 16);
            this.dgWzorzecDefinicja.Name = "dgWzorzecDefinicja";
            this.dgWzorzecDefinicja.OriginalFilter = "";
            this.dgWzorzecDefinicja.Rows.Count = 2;
            this.dgWzorzecDefinicja.Rows.DefaultSize = 17;
            this.dgWzorzecDefinicja.Rows.Fixed = 2;
            this.dgWzorzecDefinicja.Size = new System.Drawing.Size(471, 123);
            this.dgWzorzecDefinicja.StyleInfo = resources.GetString("dgWzorzecDefinicja.StyleInfo");
            this.dgWzorzecDefinicja.TabIndex = 0;
            // 
            // bdsWzorzecDetale
            // 
            this.bdsWzorzecDetale.DataMember = "FKVATWzorce_FKVatWzorceSzablonyUzgadnianie_FK1";
            this.bdsWzorzecDetale.DataSource = this.bdsWzorzec;
            // 
            // bdsWzorzec
            // 
            this.bdsWzorzec.DataMember = "FKVATWzorce";
            this.bdsWzorzec.DataSource = this.dsWzorceWydrukowEwVATUzgadnianie1;
            this.bdsWzorzec.Filter = "";
            // 
            // dsWzorceWydrukowEwVATUzgadnianie1
            // 
            this.dsWzorceWydrukowEwVATUzgadnianie1.DataSetName = "DSWzorceWydrukowEwVATUzgadnianie";
            this.dsWzorceWydrukowEwVATUzgadnianie1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cmbWzorzecKartoteki
            // 
            this.cmbWzorzecKartoteki._NazwaPola = "Wzorzec kartoteki";
            this.cmbWzorzecKartoteki._PierwszaWartosc = 0;
            this.cmbWzorzecKartoteki._Wymagane = false;
            this.cmbWzorzecKartoteki.AddItemSeparator = ';';
            this.cmbWzorzecKartoteki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWzorzecKartoteki.BtnSzukajVisible = true;
            this.cmbWzorzecKartoteki.Caption = "";
            this.cmbWzorzecKartoteki.CaptionHeight = 17;
            this.cmbWzorzecKartoteki.CaptionStyle = style1;
            this.cmbWzorzecKartoteki.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbWzorzecKartoteki.ColumnCaptionHeight = 17;
            this.cmbWzorzecKartoteki.ColumnFooterHeight = 17;
            this.cmbWzorzecKartoteki.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWzorzecKartoteki.ContentHeight = 15;
            this.cmbWzorzecKartoteki.DataSource = this.bdsWzorzec;
            this.cmbWzorzecKartoteki.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWzorzecKartoteki.DisplayMember = "ExprKodOperSymb";
            this.cmbWzorzecKartoteki.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWzorzecKartoteki.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbWzorzecKartoteki.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecKartoteki.EditorHeight = 15;
            this.cmbWzorzecKartoteki.EvenRowStyle = style2;
            this.cmbWzorzecKartoteki.ExtendRightColumn = true;
            this.cmbWzorzecKartoteki.FooterStyle = style3;
            this.cmbWzorzecKartoteki.HeadingStyle = style4;
            this.cmbWzorzecKartoteki.HighLightRowStyle = style5;
            this.cmbWzorzecKartoteki.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecKartoteki.Images"))));
            this.cmbWzorzecKartoteki.ItemHeight = 15;
            this.cmbWzorzecKartoteki.KolumnaOpisu = null;
            this.cmbWzorzecKartoteki.KontrolkaOpisu = null;
            this.cmbWzorzecKartoteki.Location = new System.Drawing.Point(507, 22);
            this.cmbWzorzecKartoteki.MatchEntryTimeout = ((long)(2000));
            this.cmbWzorzecKartoteki.MaxDropDownItems = ((short)(20));
            this.cmbWzorzecKartoteki.MaxLength = 32767;
            this.cmbWzorzecKartoteki.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWzorzecKartoteki.Name = "cmbWzorzecKartoteki";
            this.cmbWzorzecKartoteki.NullText = null;
            this.cmbWzorzecKartoteki.OddRowStyle = style6;
            this.cmbWzorzecKartoteki.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWzorzecKartoteki.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecKartoteki.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWzorzecKartoteki.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWzorzecKartoteki.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWzorzecKartoteki.SelectedStyle = style7;
            this.cmbWzorzecKartoteki.Size = new System.Drawing.Size(406, 21);
            this.cmbWzorzecKartoteki.Style = style8;
            this.cmbWzorzecKartoteki.TabIndex = 10;
            this.cmbWzorzecKartoteki.Tag = "";
            this.cmbWzorzecKartoteki.ValueMember = "ExprKodOperSymb";
            this.cmbWzorzecKartoteki.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecKartoteki_BtnSzukajClick);
            this.cmbWzorzecKartoteki.PropBag = resources.GetString("cmbWzorzecKartoteki.PropBag");
            // 
            // cmbMiesiac
            // 
            this.cmbMiesiac._NazwaPola = "Miesiąc obrachunkowy";
            this.cmbMiesiac._PierwszaWartosc = -1;
            this.cmbMiesiac._Wymagane = true;
            this.cmbMiesiac.AddItemSeparator = ';';
            this.cmbMiesiac.Caption = "";
            this.cmbMiesiac.CaptionHeight = 17;
            this.cmbMiesiac.CaptionStyle = style9;
            this.cmbMiesiac.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbMiesiac.ColumnCaptionHeight = 17;
            this.cmbMiesiac.ColumnFooterHeight = 17;
            this.cmbMiesiac.ColumnWidth = 100;
            this.cmbMiesiac.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbMiesiac.ContentHeight = 15;
            this.cmbMiesiac.DataSource = this.bdsMiesiac;
            this.cmbMiesiac.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbMiesiac.DisplayMember = "CustRokMies";
            this.cmbMiesiac.DropDownWidth = 300;
            this.cmbMiesiac.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbMiesiac.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbMiesiac.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbMiesiac.EditorHeight = 15;
            this.cmbMiesiac.EvenRowStyle = style10;
            this.cmbMiesiac.ExtendRightColumn = true;
            this.cmbMiesiac.FooterStyle = style11;
            this.cmbMiesiac.HeadingStyle = style12;
            this.cmbMiesiac.HighLightRowStyle = style13;
            this.cmbMiesiac.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbMiesiac.Images"))));
            this.cmbMiesiac.ItemHeight = 15;
            this.cmbMiesiac.KolumnaOpisu = null;
            this.cmbMiesiac.KontrolkaOpisu = null;
            this.cmbMiesiac.Location = new System.Drawing.Point(138, 22);
            this.cmbMiesiac.MatchEntryTimeout = ((long)(2000));
            this.cmbMiesiac.MaxDropDownItems = ((short)(15));
            this.cmbMiesiac.MaxLength = 32767;
            this.cmbMiesiac.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbMiesiac.Name = "cmbMiesiac";
            this.cmbMiesiac.NullText = null;
            this.cmbMiesiac.OddRowStyle = style14;
            this.cmbMiesiac.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbMiesiac.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbMiesiac.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbMiesiac.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbMiesiac.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbMiesiac.SelectedStyle = style15;
            this.cmbMiesiac.Size = new System.Drawing.Size(280, 21);
            this.cmbMiesiac.Style = style16;
            this.cmbMiesiac.TabIndex = 8;
            this.cmbMiesiac.PropBag = resources.GetString("cmbMiesiac.PropBag");
            // 
            // bdsMiesiac
            // 
            this.bdsMiesiac.DataMember = "FKOkresySprawozdawcze";
            this.bdsMiesiac.DataSource = this.dsWartDomyslne;
            // 
            // dsWartDomyslne
            // 
            this.dsWartDomyslne.DataSetName = "DSWartosciDomyslne";
            this.dsWartDomyslne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(433, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Wzorzec:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Miesiąc obrachunkowy:";
            // 
            // pnlPrzyciski
            // 
            this.pnlPrzyciski.AutoSize = true;
            this.pnlPrzyciski.Controls.Add(this.btnPokaz);
            this.pnlPrzyciski.Controls.Add(this.btnDrukuj);
            this.pnlPrzyciski.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPrzyciski.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlPrzyciski.Location = new System.Drawing.Point(928, 2);
            this.pnlPrzyciski.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrzyciski.Name = "pnlPrzyciski";
            this.pnlPrzyciski.Size = new System.Drawing.Size(81, 197);
            this.pnlPrzyciski.TabIndex = 27;
            // 
            // btnPokaz
            // 
            this.btnPokaz.Location = new System.Drawing.Point(3, 3);
            this.btnPokaz.Name = "btnPokaz";
            this.btnPokaz.Size = new System.Drawing.Size(75, 23);
            this.btnPokaz.TabIndex = 4;
            this.btnPokaz.Text = "&Pokaż";
            this.btnPokaz.UseVisualStyleBackColor = true;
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
            // panel2
            // 
            this.panel2.Controls.Add(this.ucSiatkaUzgadnianieZbiorowki1);
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 201);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1009, 469);
            this.panel2.TabIndex = 1;
            // 
            // ucSiatkaUzgadnianieZbiorowki1
            // 
            this.ucSiatkaUzgadnianieZbiorowki1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSiatkaUzgadnianieZbiorowki1.Location = new System.Drawing.Point(0, 0);
            this.ucSiatkaUzgadnianieZbiorowki1.Name = "ucSiatkaUzgadnianieZbiorowki1";
            this.ucSiatkaUzgadnianieZbiorowki1.Size = new System.Drawing.Size(1009, 469);
            this.ucSiatkaUzgadnianieZbiorowki1.TabIndex = 14;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(168, 45);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 13;
            this.infraFormExtender1.TabStop = false;
            // 
            // FrmUzgodnienieZbiorowkiIRejestrow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1009, 670);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FrmUzgodnienieZbiorowkiIRejestrow";
            this.Text = "Uzgodnienie zbiorówki wybranych rejestrów z obrotami na kontach";
            this.Load += new System.EventHandler(this.FrmUzgodnienieZbiorowkiIRejestrow_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRejestry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRejestry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUzgadnianie)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgWzorzecDefinicja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecDetale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzorceWydrukowEwVATUzgadnianie1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecKartoteki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMiesiac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMiesiac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).EndInit();
            this.pnlPrzyciski.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private Infra.Formy.InfraC1Combo cmbWzorzecKartoteki;
        private Infra.Formy.InfraC1Combo cmbMiesiac;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.FlowLayoutPanel pnlPrzyciski;
        private System.Windows.Forms.Button btnPokaz;
        private System.Windows.Forms.Button btnDrukuj;
        private System.Windows.Forms.BindingSource bdsMiesiac;
        private Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslne dsWartDomyslne;
        private System.Windows.Forms.BindingSource bdsWzorzec;
        private Infra.NFK.ZarzadzanieRaportami.DSWzorceWydrukowEwVATUzgadnianie dsWzorceWydrukowEwVATUzgadnianie1;
        private System.Windows.Forms.BindingSource bdsWzorzecDetale;
        private System.Windows.Forms.GroupBox groupBox2;
        private Infra.Formy.InfraFlexGrid dgWzorzecDefinicja;
        private System.Windows.Forms.GroupBox groupBox3;
        private Infra.Formy.InfraFlexGrid dgRejestry;
        private System.Windows.Forms.BindingSource bdsRejestry;
        private DSUzgadnianie dsUzgadnianie;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private UcSiatkaUzgadnianieZbiorowki ucSiatkaUzgadnianieZbiorowki1;
    }
}
