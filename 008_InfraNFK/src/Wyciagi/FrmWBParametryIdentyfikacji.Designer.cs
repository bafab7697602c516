namespace Infra.NFK.Wyciagi
{
    partial class FrmWBParametryIdentyfikacji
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWBParametryIdentyfikacji));
            C1.Win.C1List.Style c1ListStyle1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle8 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle10 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle11 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle12 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle13 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle14 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle15 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle16 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle17 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle18 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle19 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle20 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle21 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle22 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle23 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style c1ListStyle24 = new C1.Win.C1List.Style();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlParametry = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbSymbolDokParyOdb = new Infra.Formy.InfraC1Combo();
            this.bdsRozrachTranOdb = new System.Windows.Forms.BindingSource(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.chkCmbWykazGrupOdb = new Infra.Formy.InfraCheckBoxComboBoxEx();
            this.bdsSySlowOdb = new System.Windows.Forms.BindingSource(this.components);
            this.cmbAlgNrParyOdb = new System.Windows.Forms.ComboBox();
            this.cmbAlgKthOdb = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbSymbolDokParyDost = new Infra.Formy.InfraC1Combo();
            this.bdsRozrachTranDost = new System.Windows.Forms.BindingSource(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chkCmbWykazGrupDost = new Infra.Formy.InfraCheckBoxComboBoxEx();
            this.bdsSySlowDost = new System.Windows.Forms.BindingSource(this.components);
            this.cmbAlgNrParyDost = new System.Windows.Forms.ComboBox();
            this.cmbAlgKthDost = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtPlik = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.btnFolder = new System.Windows.Forms.Button();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbRejestr = new Infra.Formy.InfraC1Combo();
            this.bdsRejestry = new System.Windows.Forms.BindingSource(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtKontoBankoweOpis = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgKonta = new Infra.Formy.InfraFlexGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.folderBrowsDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.bdsKonta = new System.Windows.Forms.BindingSource(this.components);
            this.dsWyciagi = new Infra.NFK.Wyciagi.DSDysponowanieWyciagow();
            this.chbOsobnyWyciagDostOdb = new System.Windows.Forms.CheckBox();
            this.txtKonto = new Infra.XInfra.KontrolkaKonto.KontrolkaKonto();
            this.panel1.SuspendLayout();
            this.pnlParametry.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSymbolDokParyOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRozrachTranOdb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSySlowOdb)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSymbolDokParyDost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRozrachTranDost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSySlowDost)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRejestr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRejestry)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKonta)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKonta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWyciagi)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlParametry);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(984, 509);
            this.panel1.TabIndex = 0;
            // 
            // pnlParametry
            // 
            this.pnlParametry.Controls.Add(this.groupBox3);
            this.pnlParametry.Controls.Add(this.groupBox2);
            this.pnlParametry.Controls.Add(this.groupBox1);
            this.pnlParametry.Controls.Add(this.txtKontoBankoweOpis);
            this.pnlParametry.Controls.Add(this.label1);
            this.pnlParametry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParametry.Location = new System.Drawing.Point(381, 0);
            this.pnlParametry.Name = "pnlParametry";
            this.pnlParametry.Size = new System.Drawing.Size(603, 509);
            this.pnlParametry.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.cmbSymbolDokParyOdb);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.chkCmbWykazGrupOdb);
            this.groupBox3.Controls.Add(this.cmbAlgNrParyOdb);
            this.groupBox3.Controls.Add(this.cmbAlgKthOdb);
            this.groupBox3.Location = new System.Drawing.Point(9, 364);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(582, 143);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Parametry dla odbiorców";
            // 
            // cmbSymbolDokParyOdb
            // 
            this.cmbSymbolDokParyOdb._NazwaPola = "Symbol dla dokumentu pary - odbiorcy";
            this.cmbSymbolDokParyOdb._PierwszaWartosc = -1;
            this.cmbSymbolDokParyOdb._Wymagane = false;
            this.cmbSymbolDokParyOdb.AddItemSeparator = ';';
            this.cmbSymbolDokParyOdb.AutoCompletion = true;
            this.cmbSymbolDokParyOdb.AutoDropDown = true;
            this.cmbSymbolDokParyOdb.BtnSzukajVisible = true;
            this.cmbSymbolDokParyOdb.Caption = "";
            this.cmbSymbolDokParyOdb.CaptionHeight = 17;
            this.cmbSymbolDokParyOdb.CaptionStyle = c1ListStyle1;
            this.cmbSymbolDokParyOdb.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSymbolDokParyOdb.ColumnCaptionHeight = 17;
            this.cmbSymbolDokParyOdb.ColumnFooterHeight = 17;
            this.cmbSymbolDokParyOdb.ColumnWidth = 100;
            this.cmbSymbolDokParyOdb.ContentHeight = 15;
            this.cmbSymbolDokParyOdb.DataSource = this.bdsRozrachTranOdb;
            this.cmbSymbolDokParyOdb.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSymbolDokParyOdb.DisplayMember = "KodIOpis";
            this.cmbSymbolDokParyOdb.DropDownWidth = 300;
            this.cmbSymbolDokParyOdb.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSymbolDokParyOdb.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbSymbolDokParyOdb.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSymbolDokParyOdb.EditorHeight = 15;
            this.cmbSymbolDokParyOdb.EvenRowStyle = c1ListStyle2;
            this.cmbSymbolDokParyOdb.ExtendRightColumn = true;
            this.cmbSymbolDokParyOdb.FooterStyle = c1ListStyle3;
            this.cmbSymbolDokParyOdb.HeadingStyle = c1ListStyle4;
            this.cmbSymbolDokParyOdb.HighLightRowStyle = c1ListStyle5;
            this.cmbSymbolDokParyOdb.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSymbolDokParyOdb.Images"))));
            this.cmbSymbolDokParyOdb.ItemHeight = 15;
            this.cmbSymbolDokParyOdb.KolumnaOpisu = null;
            this.cmbSymbolDokParyOdb.KontrolkaOpisu = null;
            this.cmbSymbolDokParyOdb.LimitToList = true;
            this.cmbSymbolDokParyOdb.Location = new System.Drawing.Point(293, 50);
            this.cmbSymbolDokParyOdb.MatchEntryTimeout = ((long)(2000));
            this.cmbSymbolDokParyOdb.MaxDropDownItems = ((short)(5));
            this.cmbSymbolDokParyOdb.MaxLength = 32767;
            this.cmbSymbolDokParyOdb.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSymbolDokParyOdb.Name = "cmbSymbolDokParyOdb";
            this.cmbSymbolDokParyOdb.NullText = null;
            this.cmbSymbolDokParyOdb.OddRowStyle = c1ListStyle6;
            this.cmbSymbolDokParyOdb.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSymbolDokParyOdb.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSymbolDokParyOdb.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSymbolDokParyOdb.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSymbolDokParyOdb.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSymbolDokParyOdb.SelectedStyle = c1ListStyle7;
            this.cmbSymbolDokParyOdb.Size = new System.Drawing.Size(258, 21);
            this.cmbSymbolDokParyOdb.Style = c1ListStyle8;
            this.cmbSymbolDokParyOdb.TabIndex = 3;
            this.cmbSymbolDokParyOdb.ValueMember = "Kod";
            this.cmbSymbolDokParyOdb.BtnSzukajClick += new System.EventHandler(this.cmbSymbolDokParyDostOdb_BtnSzukajClick);
            this.cmbSymbolDokParyOdb.PropBag = resources.GetString("cmbSymbolDokParyOdb.PropBag");
            // 
            // bdsRozrachTranOdb
            // 
            this.bdsRozrachTranOdb.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(147, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Wykaz grup do przeszukania:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 79);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(168, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "Algorytm identyfikacji kontrahenta:";
            this.label9.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 53);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(269, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Symbol dla dokumentu pary (jeśli identyfikować nr pary):";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 106);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(232, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Algorytm identyfikacji dokumentu pary przelewu:";
            this.label11.Visible = false;
            // 
            // chkCmbWykazGrupOdb
            // 
            this.chkCmbWykazGrupOdb._CheckedIndices = new int[0];
            this.chkCmbWykazGrupOdb._CheckedItems = new object[0];
            this.chkCmbWykazGrupOdb._Wymagane = false;
            this.chkCmbWykazGrupOdb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCmbWykazGrupOdb.DataSource = this.bdsSySlowOdb;
            this.chkCmbWykazGrupOdb.Location = new System.Drawing.Point(293, 24);
            this.chkCmbWykazGrupOdb.Name = "chkCmbWykazGrupOdb";
            this.chkCmbWykazGrupOdb.Size = new System.Drawing.Size(258, 20);
            this.chkCmbWykazGrupOdb.TabIndex = 1;
            this.chkCmbWykazGrupOdb._FormatLista += new System.Windows.Forms.ListControlConvertEventHandler(this.chkCmbWykazGrupDostOdb__FormatLista);
            this.chkCmbWykazGrupOdb._FormatWybor += new System.Windows.Forms.ListControlConvertEventHandler(this.chkCmbWykazGrupDostOdb__FormatWybor);
            // 
            // bdsSySlowOdb
            // 
            this.bdsSySlowOdb.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // cmbAlgNrParyOdb
            // 
            this.cmbAlgNrParyOdb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAlgNrParyOdb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlgNrParyOdb.FormattingEnabled = true;
            this.cmbAlgNrParyOdb.Location = new System.Drawing.Point(293, 103);
            this.cmbAlgNrParyOdb.Name = "cmbAlgNrParyOdb";
            this.cmbAlgNrParyOdb.Size = new System.Drawing.Size(258, 21);
            this.cmbAlgNrParyOdb.TabIndex = 7;
            this.cmbAlgNrParyOdb.Visible = false;
            this.cmbAlgNrParyOdb.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbAlgNrParyDostOdb_Format);
            // 
            // cmbAlgKthOdb
            // 
            this.cmbAlgKthOdb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAlgKthOdb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlgKthOdb.FormattingEnabled = true;
            this.cmbAlgKthOdb.Location = new System.Drawing.Point(293, 76);
            this.cmbAlgKthOdb.Name = "cmbAlgKthOdb";
            this.cmbAlgKthOdb.Size = new System.Drawing.Size(258, 21);
            this.cmbAlgKthOdb.TabIndex = 5;
            this.cmbAlgKthOdb.Visible = false;
            this.cmbAlgKthOdb.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbAlgKthDostOdb_Format);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.cmbSymbolDokParyDost);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.chkCmbWykazGrupDost);
            this.groupBox2.Controls.Add(this.cmbAlgNrParyDost);
            this.groupBox2.Controls.Add(this.cmbAlgKthDost);
            this.groupBox2.Location = new System.Drawing.Point(9, 221);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(582, 140);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Parametry dla dostawców";
            // 
            // cmbSymbolDokParyDost
            // 
            this.cmbSymbolDokParyDost._NazwaPola = "Symbol dla dokumentu pary - dostawcy";
            this.cmbSymbolDokParyDost._PierwszaWartosc = -1;
            this.cmbSymbolDokParyDost._Wymagane = false;
            this.cmbSymbolDokParyDost.AddItemSeparator = ';';
            this.cmbSymbolDokParyDost.AutoCompletion = true;
            this.cmbSymbolDokParyDost.AutoDropDown = true;
            this.cmbSymbolDokParyDost.BtnSzukajVisible = true;
            this.cmbSymbolDokParyDost.Caption = "";
            this.cmbSymbolDokParyDost.CaptionHeight = 17;
            this.cmbSymbolDokParyDost.CaptionStyle = c1ListStyle9;
            this.cmbSymbolDokParyDost.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSymbolDokParyDost.ColumnCaptionHeight = 17;
            this.cmbSymbolDokParyDost.ColumnFooterHeight = 17;
            this.cmbSymbolDokParyDost.ColumnWidth = 100;
            this.cmbSymbolDokParyDost.ContentHeight = 15;
            this.cmbSymbolDokParyDost.DataSource = this.bdsRozrachTranDost;
            this.cmbSymbolDokParyDost.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSymbolDokParyDost.DisplayMember = "KodIOpis";
            this.cmbSymbolDokParyDost.DropDownWidth = 300;
            this.cmbSymbolDokParyDost.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSymbolDokParyDost.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbSymbolDokParyDost.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSymbolDokParyDost.EditorHeight = 15;
            this.cmbSymbolDokParyDost.EvenRowStyle = c1ListStyle10;
            this.cmbSymbolDokParyDost.ExtendRightColumn = true;
            this.cmbSymbolDokParyDost.FooterStyle = c1ListStyle11;
            this.cmbSymbolDokParyDost.HeadingStyle = c1ListStyle12;
            this.cmbSymbolDokParyDost.HighLightRowStyle = c1ListStyle13;
            this.cmbSymbolDokParyDost.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSymbolDokParyDost.Images"))));
            this.cmbSymbolDokParyDost.ItemHeight = 15;
            this.cmbSymbolDokParyDost.KolumnaOpisu = null;
            this.cmbSymbolDokParyDost.KontrolkaOpisu = null;
            this.cmbSymbolDokParyDost.LimitToList = true;
            this.cmbSymbolDokParyDost.Location = new System.Drawing.Point(293, 50);
            this.cmbSymbolDokParyDost.MatchEntryTimeout = ((long)(2000));
            this.cmbSymbolDokParyDost.MaxDropDownItems = ((short)(5));
            this.cmbSymbolDokParyDost.MaxLength = 32767;
            this.cmbSymbolDokParyDost.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSymbolDokParyDost.Name = "cmbSymbolDokParyDost";
            this.cmbSymbolDokParyDost.NullText = null;
            this.cmbSymbolDokParyDost.OddRowStyle = c1ListStyle14;
            this.cmbSymbolDokParyDost.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSymbolDokParyDost.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSymbolDokParyDost.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSymbolDokParyDost.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSymbolDokParyDost.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSymbolDokParyDost.SelectedStyle = c1ListStyle15;
            this.cmbSymbolDokParyDost.Size = new System.Drawing.Size(258, 21);
            this.cmbSymbolDokParyDost.Style = c1ListStyle16;
            this.cmbSymbolDokParyDost.TabIndex = 3;
            this.cmbSymbolDokParyDost.ValueMember = "Kod";
            this.cmbSymbolDokParyDost.BtnSzukajClick += new System.EventHandler(this.cmbSymbolDokParyDostOdb_BtnSzukajClick);
            this.cmbSymbolDokParyDost.PropBag = resources.GetString("cmbSymbolDokParyDost.PropBag");
            // 
            // bdsRozrachTranDost
            // 
            this.bdsRozrachTranDost.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(147, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Wykaz grup do przeszukania:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(168, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Algorytm identyfikacji kontrahenta:";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(269, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Symbol dla dokumentu pary (jeśli identyfikować nr pary):";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 106);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(232, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Algorytm identyfikacji dokumentu pary przelewu:";
            this.label6.Visible = false;
            // 
            // chkCmbWykazGrupDost
            // 
            this.chkCmbWykazGrupDost._CheckedIndices = new int[0];
            this.chkCmbWykazGrupDost._CheckedItems = new object[0];
            this.chkCmbWykazGrupDost._Wymagane = false;
            this.chkCmbWykazGrupDost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCmbWykazGrupDost.DataSource = this.bdsSySlowDost;
            this.chkCmbWykazGrupDost.Location = new System.Drawing.Point(293, 24);
            this.chkCmbWykazGrupDost.Name = "chkCmbWykazGrupDost";
            this.chkCmbWykazGrupDost.Size = new System.Drawing.Size(258, 20);
            this.chkCmbWykazGrupDost.TabIndex = 1;
            this.chkCmbWykazGrupDost._FormatLista += new System.Windows.Forms.ListControlConvertEventHandler(this.chkCmbWykazGrupDostOdb__FormatLista);
            this.chkCmbWykazGrupDost._FormatWybor += new System.Windows.Forms.ListControlConvertEventHandler(this.chkCmbWykazGrupDostOdb__FormatWybor);
            // 
            // bdsSySlowDost
            // 
            this.bdsSySlowDost.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // cmbAlgNrParyDost
            // 
            this.cmbAlgNrParyDost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAlgNrParyDost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlgNrParyDost.FormattingEnabled = true;
            this.cmbAlgNrParyDost.Location = new System.Drawing.Point(293, 103);
            this.cmbAlgNrParyDost.Name = "cmbAlgNrParyDost";
            this.cmbAlgNrParyDost.Size = new System.Drawing.Size(258, 21);
            this.cmbAlgNrParyDost.TabIndex = 7;
            this.cmbAlgNrParyDost.Visible = false;
            this.cmbAlgNrParyDost.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbAlgNrParyDostOdb_Format);
            // 
            // cmbAlgKthDost
            // 
            this.cmbAlgKthDost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAlgKthDost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlgKthDost.FormattingEnabled = true;
            this.cmbAlgKthDost.Location = new System.Drawing.Point(293, 76);
            this.cmbAlgKthDost.Name = "cmbAlgKthDost";
            this.cmbAlgKthDost.Size = new System.Drawing.Size(258, 21);
            this.cmbAlgKthDost.TabIndex = 5;
            this.cmbAlgKthDost.Visible = false;
            this.cmbAlgKthDost.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbAlgKthDostOdb_Format);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chbOsobnyWyciagDostOdb);
            this.groupBox1.Controls.Add(this.txtPlik);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.btnFolder);
            this.groupBox1.Controls.Add(this.txtFolder);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.cmbRejestr);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtKonto);
            this.groupBox1.Location = new System.Drawing.Point(9, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(582, 153);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametry ogólne";
            // 
            // txtPlik
            // 
            this.txtPlik.Location = new System.Drawing.Point(217, 101);
            this.txtPlik.Name = "txtPlik";
            this.txtPlik.Size = new System.Drawing.Size(259, 20);
            this.txtPlik.TabIndex = 11;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 101);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "Plik(maska):";
            // 
            // btnFolder
            // 
            this.btnFolder.Location = new System.Drawing.Point(501, 74);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(25, 21);
            this.btnFolder.TabIndex = 9;
            this.btnFolder.Text = "...";
            this.btnFolder.UseVisualStyleBackColor = true;
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // txtFolder
            // 
            this.txtFolder.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtFolder.Location = new System.Drawing.Point(217, 75);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(259, 20);
            this.txtFolder.TabIndex = 5;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 75);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(76, 13);
            this.label12.TabIndex = 4;
            this.label12.Text = "Folder importu:";
            // 
            // cmbRejestr
            // 
            this.cmbRejestr._NazwaPola = "Rejestr";
            this.cmbRejestr._PierwszaWartosc = -1;
            this.cmbRejestr._Wymagane = false;
            this.cmbRejestr.AddItemSeparator = ';';
            this.cmbRejestr.AutoCompletion = true;
            this.cmbRejestr.AutoDropDown = true;
            this.cmbRejestr.BtnSzukajVisible = true;
            this.cmbRejestr.Caption = "";
            this.cmbRejestr.CaptionHeight = 17;
            this.cmbRejestr.CaptionStyle = c1ListStyle17;
            this.cmbRejestr.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbRejestr.ColumnCaptionHeight = 17;
            this.cmbRejestr.ColumnFooterHeight = 17;
            this.cmbRejestr.ContentHeight = 15;
            this.cmbRejestr.DataSource = this.bdsRejestry;
            this.cmbRejestr.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbRejestr.DisplayMember = "KodIOpis";
            this.cmbRejestr.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.BoxRight;
            this.cmbRejestr.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbRejestr.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbRejestr.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRejestr.EditorHeight = 15;
            this.cmbRejestr.EvenRowStyle = c1ListStyle18;
            this.cmbRejestr.ExtendRightColumn = true;
            this.cmbRejestr.FooterStyle = c1ListStyle19;
            this.cmbRejestr.HeadingStyle = c1ListStyle20;
            this.cmbRejestr.HighLightRowStyle = c1ListStyle21;
            this.cmbRejestr.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbRejestr.Images"))));
            this.cmbRejestr.ItemHeight = 15;
            this.cmbRejestr.KolumnaOpisu = "NzRejestru";
            this.cmbRejestr.KontrolkaOpisu = null;
            this.cmbRejestr.LimitToList = true;
            this.cmbRejestr.Location = new System.Drawing.Point(217, 21);
            this.cmbRejestr.MatchEntryTimeout = ((long)(2000));
            this.cmbRejestr.MaxDropDownItems = ((short)(20));
            this.cmbRejestr.MaxLength = 32767;
            this.cmbRejestr.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbRejestr.Name = "cmbRejestr";
            this.cmbRejestr.NullText = null;
            this.cmbRejestr.OddRowStyle = c1ListStyle22;
            this.cmbRejestr.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRejestr.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRejestr.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbRejestr.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbRejestr.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbRejestr.SelectedStyle = c1ListStyle23;
            this.cmbRejestr.Size = new System.Drawing.Size(334, 21);
            this.cmbRejestr.Style = c1ListStyle24;
            this.cmbRejestr.SuperBack = true;
            this.cmbRejestr.TabIndex = 1;
            this.cmbRejestr.ValueMember = "Kod";
            this.cmbRejestr.BtnSzukajClick += new System.EventHandler(this.cmbRejestr_BtnSzukajClick);
            this.cmbRejestr.PropBag = resources.GetString("cmbRejestr.PropBag");
            // 
            // bdsRejestry
            // 
            this.bdsRejestry.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Rejestr:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(193, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Konto księgowe rachunku bankowego:";
            // 
            // txtKontoBankoweOpis
            // 
            this.txtKontoBankoweOpis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKontoBankoweOpis.Location = new System.Drawing.Point(117, 6);
            this.txtKontoBankoweOpis.Multiline = true;
            this.txtKontoBankoweOpis.Name = "txtKontoBankoweOpis";
            this.txtKontoBankoweOpis.ReadOnly = true;
            this.txtKontoBankoweOpis.Size = new System.Drawing.Size(474, 48);
            this.txtKontoBankoweOpis.TabIndex = 1;
            this.txtKontoBankoweOpis.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Konto bankowe:";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgKonta);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(381, 509);
            this.panel4.TabIndex = 0;
            // 
            // dgKonta
            // 
            this.dgKonta.AutoSearchDelay = ((double)(5));
            this.dgKonta.ColumnInfo = resources.GetString("dgKonta.ColumnInfo");
            this.dgKonta.DataSource = this.bdsKonta;
            this.dgKonta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgKonta.FiltrIgnorujKolumne = null;
            this.dgKonta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgKonta.Location = new System.Drawing.Point(0, 0);
            this.dgKonta.Name = "dgKonta";
            this.dgKonta.OriginalFilter = "";
            this.dgKonta.Rows.Count = 2;
            this.dgKonta.Rows.DefaultSize = 17;
            this.dgKonta.Rows.Fixed = 2;
            this.dgKonta.Size = new System.Drawing.Size(381, 509);
            this.dgKonta.StyleInfo = resources.GetString("dgKonta.StyleInfo");
            this.dgKonta.TabIndex = 0;
            this.dgKonta.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.dgKonta_BeforeRowColChange);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Controls.Add(this.btnAnuluj);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 509);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(984, 36);
            this.panel2.TabIndex = 1;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(12, 6);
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
            this.btnAnuluj.Location = new System.Drawing.Point(897, 6);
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
            this.btnOK.Location = new System.Drawing.Point(816, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // bdsKonta
            // 
            this.bdsKonta.DataMember = "XKontaBankowe";
            this.bdsKonta.DataSource = this.dsWyciagi;
            this.bdsKonta.CurrentChanged += new System.EventHandler(this.bdsKonta_CurrentChanged);
            this.bdsKonta.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bdsKonta_ListChanged);
            // 
            // dsWyciagi
            // 
            this.dsWyciagi.DataSetName = "DSDysponowanieWyciagow";
            this.dsWyciagi.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // chbOsobnyWyciagDostOdb
            // 
            this.chbOsobnyWyciagDostOdb.AutoSize = true;
            this.chbOsobnyWyciagDostOdb.Location = new System.Drawing.Point(6, 123);
            this.chbOsobnyWyciagDostOdb.Name = "chbOsobnyWyciagDostOdb";
            this.chbOsobnyWyciagDostOdb.Size = new System.Drawing.Size(263, 17);
            this.chbOsobnyWyciagDostOdb.TabIndex = 12;
            this.chbOsobnyWyciagDostOdb.Text = "Rozdziel wyciąg (osobne  na uznania i obciążenia)";
            this.chbOsobnyWyciagDostOdb.UseVisualStyleBackColor = true;
            // 
            // txtKonto
            // 
            this.txtKonto.AnalitykaKoncowa = "";
            this.txtKonto.AnalitykaKoncowaSymbol = null;
            this.txtKonto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKonto.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtKonto.Konto = "";
            this.txtKonto.KontrolkaAnalitykaKoncowa = null;
            this.txtKonto.KontrolkaSyntetyka = null;
            this.txtKonto.Ksiegowalny = true;
            this.txtKonto.Location = new System.Drawing.Point(217, 49);
            this.txtKonto.Margin = new System.Windows.Forms.Padding(4);
            this.txtKonto.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtKonto.Name = "txtKonto";
            this.txtKonto.NazwaPola = "WN: Konto";
            this.txtKonto.Size = new System.Drawing.Size(334, 20);
            this.txtKonto.Status = "";
            this.txtKonto.Syntetyka = "";
            this.txtKonto.SyntetykaSymbol = null;
            this.txtKonto.TabIndex = 3;
            this.txtKonto.TablicaKonwersji = "";
            this.txtKonto.Uprawnienia = null;
            this.txtKonto.Wymagane = false;
            this.txtKonto.WyswietlajNazwe = false;
            this.txtKonto.ZdarzenieTextChanged = false;
            // 
            // FrmWBParametryIdentyfikacji
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(984, 545);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWBParametryIdentyfikacji";
            this.Text = "Parametry idetyfikacji danych z wyciągu bankowego";
            this.Load += new System.EventHandler(this.FrmWBParametryIdentyfikacji_Load);
            this.panel1.ResumeLayout(false);
            this.pnlParametry.ResumeLayout(false);
            this.pnlParametry.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSymbolDokParyOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRozrachTranOdb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSySlowOdb)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSymbolDokParyDost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRozrachTranDost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSySlowDost)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRejestr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRejestry)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgKonta)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bdsKonta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWyciagi)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlParametry;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.InfraCheckBoxComboBoxEx chkCmbWykazGrupDost;
        private Infra.XInfra.KontrolkaKonto.KontrolkaKonto txtKonto;
        private System.Windows.Forms.ComboBox cmbAlgNrParyDost;
        private System.Windows.Forms.ComboBox cmbAlgKthDost;
        private System.Windows.Forms.Label label8;
        private Infra.Formy.InfraFlexGrid dgKonta;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private Infra.Formy.InfraCheckBoxComboBoxEx chkCmbWykazGrupOdb;
        private System.Windows.Forms.ComboBox cmbAlgNrParyOdb;
        private System.Windows.Forms.ComboBox cmbAlgKthOdb;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtKontoBankoweOpis;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource bdsKonta;
        private Wyciagi.DSDysponowanieWyciagow dsWyciagi;
        private Formy.InfraFormExtender infraFormExtender1;
        private Infra.Formy.InfraC1Combo cmbRejestr;
        private System.Windows.Forms.BindingSource bdsRejestry;
        private System.Windows.Forms.BindingSource bdsSySlowOdb;
        private System.Windows.Forms.BindingSource bdsSySlowDost;
        private Infra.Formy.InfraC1Combo cmbSymbolDokParyDost;
        private System.Windows.Forms.BindingSource bdsRozrachTranDost;
        private Infra.Formy.InfraC1Combo cmbSymbolDokParyOdb;
        private System.Windows.Forms.BindingSource bdsRozrachTranOdb;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowsDialog;
        private System.Windows.Forms.TextBox txtPlik;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox chbOsobnyWyciagDostOdb;
    }
}
