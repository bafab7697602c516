namespace Infra.KP.Kadry.KPDOKPRAC
{
    partial class FrmKPDOKPRACD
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKPDOKPRACD));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cmbTypDok = new Infra.Formy.InfraCombo();
            this.bdsTypy = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.KP.Kadry.KPDOKPRAC.DSKPDOKPRACD();
            this.label2 = new System.Windows.Forms.Label();
            this.bdsWzorce = new System.Windows.Forms.BindingSource(this.components);
            this.lettersTextBox1 = new Infra.Formy.LettersTextBox();
            this.cmbWzorDok = new Infra.Formy.InfraCombo();
            this.txtSymbolDziennika = new Infra.Formy.LettersTextBox();
            this.dtpDataDok = new Infra.Formy.InfraDateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbRodzStaz = new Infra.Formy.InfraCombo();
            this.bdsStaze = new System.Windows.Forms.BindingSource(this.components);
            this.labelRodzStazu = new System.Windows.Forms.Label();
            this.dtpDataStazuOd = new Infra.Formy.InfraDateEdit();
            this.dtpDataStazuDo = new Infra.Formy.InfraDateEdit();
            this.labelPrzedzial = new System.Windows.Forms.Label();
            this.oswiadczeniaDataSet1 = new OswiadczeniaDataSet();
            this.labelNastJubileusz = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsTypy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsStaze)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataStazuOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataStazuDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oswiadczeniaDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 172);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(423, 30);
            this.panel1.TabIndex = 5;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.Image = global::Infra.KP.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(345, 3);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.KP.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(264, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbTypDok
            // 
            this.cmbTypDok._NazwaPola = "Typ dokumentu";
            this.cmbTypDok._PierwszaWartosc = -1;
            this.cmbTypDok._Wymagane = true;
            this.cmbTypDok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTypDok.DataSource = this.bdsTypy;
            this.cmbTypDok.DisplayMember = "Opis";
            this.cmbTypDok.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypDok.FormattingEnabled = true;
            this.cmbTypDok.Location = new System.Drawing.Point(135, 6);
            this.cmbTypDok.Name = "cmbTypDok";
            this.cmbTypDok.NullText = null;
            this.cmbTypDok.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbTypDok.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTypDok.Size = new System.Drawing.Size(270, 21);
            this.cmbTypDok.TabIndex = 2;
            this.cmbTypDok.ValueMember = "Typ";
            this.cmbTypDok.SelectedIndexChanged += new System.EventHandler(this.cmbTypDok_SelectedIndexChanged);
            // 
            // bdsTypy
            // 
            this.bdsTypy.DataMember = "Typy";
            this.bdsTypy.DataSource = this.ds;
            this.bdsTypy.CurrentChanged += new System.EventHandler(this.bdsTypy_CurrentChanged);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSKPDOKPRACD";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Typ dokumentu";
            // 
            // bdsWzorce
            // 
            this.bdsWzorce.DataMember = "Wzorce";
            this.bdsWzorce.DataSource = this.ds;
            // 
            // lettersTextBox1
            // 
            this.lettersTextBox1._NazwaPola = "Symbol dziennika pism";
            this.lettersTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lettersTextBox1.FieldReference = "";
            this.lettersTextBox1.Location = new System.Drawing.Point(78, -28);
            this.lettersTextBox1.MaxLength = 7;
            this.lettersTextBox1.Name = "lettersTextBox1";
            this.lettersTextBox1.Required = true;
            this.lettersTextBox1.Size = new System.Drawing.Size(241, 20);
            this.lettersTextBox1.TabIndex = 12;
            // 
            // cmbWzorDok
            // 
            this.cmbWzorDok._NazwaPola = "";
            this.cmbWzorDok._PierwszaWartosc = -1;
            this.cmbWzorDok._Wymagane = true;
            this.cmbWzorDok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWzorDok.BtnSzukajVisible = true;
            this.cmbWzorDok.DataSource = this.bdsWzorce;
            this.cmbWzorDok.DisplayMember = "Opis";
            this.cmbWzorDok.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWzorDok.FormattingEnabled = true;
            this.cmbWzorDok.Location = new System.Drawing.Point(135, 111);
            this.cmbWzorDok.Name = "cmbWzorDok";
            this.cmbWzorDok.NullText = null;
            this.cmbWzorDok.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWzorDok.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorDok.Size = new System.Drawing.Size(270, 21);
            this.cmbWzorDok.TabIndex = 6;
            this.cmbWzorDok.ValueMember = "Symbol";
            this.cmbWzorDok.BtnSzukajClick += new System.EventHandler(this.cmbWzorDok_BtnSzukajClick);
            // 
            // txtSymbolDziennika
            // 
            this.txtSymbolDziennika._NazwaPola = "Symbol dziennika pism";
            this.txtSymbolDziennika.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSymbolDziennika.FieldReference = "";
            this.txtSymbolDziennika.Location = new System.Drawing.Point(135, 138);
            this.txtSymbolDziennika.MaxLength = 7;
            this.txtSymbolDziennika.Name = "txtSymbolDziennika";
            this.txtSymbolDziennika.Required = true;
            this.txtSymbolDziennika.Size = new System.Drawing.Size(270, 20);
            this.txtSymbolDziennika.TabIndex = 7;
            // 
            // dtpDataDok
            // 
            this.dtpDataDok._NazwaPola = "Data dokumentu";
            this.dtpDataDok._Wymagane = true;
            this.dtpDataDok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDataDok.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpDataDok.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpDataDok.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataDok.EmptyAsNull = true;
            this.dtpDataDok.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.dtpDataDok.Location = new System.Drawing.Point(135, 85);
            this.dtpDataDok.Name = "dtpDataDok";
            this.dtpDataDok.Size = new System.Drawing.Size(132, 20);
            this.dtpDataDok.TabIndex = 5;
            this.dtpDataDok.Tag = null;
            this.dtpDataDok.ValueChanged += new System.EventHandler(this.dtpDataDok_ValueChanged);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 115);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Wzór dokumentu";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Data dokumentu";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 141);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Symbol dziennika pism";
            // 
            // cmbRodzStaz
            // 
            this.cmbRodzStaz._NazwaPola = "";
            this.cmbRodzStaz._PierwszaWartosc = -1;
            this.cmbRodzStaz._Wymagane = true;
            this.cmbRodzStaz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbRodzStaz.BtnSzukajVisible = true;
            this.cmbRodzStaz.DataSource = this.bdsStaze;
            this.cmbRodzStaz.DisplayMember = "NazwaSkr";
            this.cmbRodzStaz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRodzStaz.FormattingEnabled = true;
            this.cmbRodzStaz.Location = new System.Drawing.Point(135, 33);
            this.cmbRodzStaz.Name = "cmbRodzStaz";
            this.cmbRodzStaz.NullText = null;
            this.cmbRodzStaz.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRodzStaz.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRodzStaz.Size = new System.Drawing.Size(270, 21);
            this.cmbRodzStaz.TabIndex = 3;
            this.cmbRodzStaz.ValueMember = "RodzStazu";
            this.cmbRodzStaz.BtnSzukajClick += new System.EventHandler(this.cmbRodzStaz_BtnSzukajClick);
            this.cmbRodzStaz.SelectedIndexChanged += new System.EventHandler(this.cmbRodzStaz_SelectedIndexChanged);
            // 
            // bdsStaze
            // 
            this.bdsStaze.DataMember = "Staze";
            this.bdsStaze.DataSource = this.ds;
            // 
            // labelRodzStazu
            // 
            this.labelRodzStazu.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelRodzStazu.AutoSize = true;
            this.labelRodzStazu.Location = new System.Drawing.Point(12, 36);
            this.labelRodzStazu.Name = "labelRodzStazu";
            this.labelRodzStazu.Size = new System.Drawing.Size(68, 13);
            this.labelRodzStazu.TabIndex = 22;
            this.labelRodzStazu.Text = "Rodzaj stażu";
            // 
            // dtpDataStazuOd
            // 
            this.dtpDataStazuOd._NazwaPola = "Data stażu od";
            this.dtpDataStazuOd._Wymagane = true;
            this.dtpDataStazuOd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDataStazuOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.dtpDataStazuOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dtpDataStazuOd.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataStazuOd.EmptyAsNull = true;
            this.dtpDataStazuOd.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.dtpDataStazuOd.Location = new System.Drawing.Point(135, 59);
            this.dtpDataStazuOd.Name = "dtpDataStazuOd";
            this.dtpDataStazuOd.Size = new System.Drawing.Size(132, 20);
            this.dtpDataStazuOd.TabIndex = 23;
            this.dtpDataStazuOd.Tag = null;
            this.dtpDataStazuOd._CustomValidation += new Infra.Formy.ValidateControl(this.dtpDataStazuOd__CustomValidation);
            this.dtpDataStazuOd.ValueChanged += new System.EventHandler(this.dtpDataStazu_ValueChanged);
            // 
            // dtpDataStazuDo
            // 
            this.dtpDataStazuDo._NazwaPola = "Data stażu do";
            this.dtpDataStazuDo._Wymagane = true;
            this.dtpDataStazuDo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDataStazuDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage2")));
            this.dtpDataStazuDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage2")));
            this.dtpDataStazuDo.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpDataStazuDo.EmptyAsNull = true;
            this.dtpDataStazuDo.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.dtpDataStazuDo.Location = new System.Drawing.Point(273, 59);
            this.dtpDataStazuDo.Name = "dtpDataStazuDo";
            this.dtpDataStazuDo.Size = new System.Drawing.Size(132, 20);
            this.dtpDataStazuDo.TabIndex = 24;
            this.dtpDataStazuDo.Tag = null;
            this.dtpDataStazuDo._CustomValidation += new Infra.Formy.ValidateControl(this.dtpDataStazuDo__CustomValidation);
            this.dtpDataStazuDo.ValueChanged += new System.EventHandler(this.dtpDataStazu_ValueChanged);
            // 
            // labelPrzedzial
            // 
            this.labelPrzedzial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPrzedzial.AutoSize = true;
            this.labelPrzedzial.Location = new System.Drawing.Point(12, 66);
            this.labelPrzedzial.Name = "labelPrzedzial";
            this.labelPrzedzial.Size = new System.Drawing.Size(99, 13);
            this.labelPrzedzial.TabIndex = 25;
            this.labelPrzedzial.Text = "Przedział dat zmian";
            // 
            // oswiadczeniaDataSet1
            // 
            this.oswiadczeniaDataSet1.DataSetName = "OswiadczeniaDataSet";
            this.oswiadczeniaDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // labelNastJubileusz
            // 
            this.labelNastJubileusz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelNastJubileusz.AutoSize = true;
            this.labelNastJubileusz.Location = new System.Drawing.Point(275, 88);
            this.labelNastJubileusz.Name = "labelNastJubileusz";
            this.labelNastJubileusz.Size = new System.Drawing.Size(0, 13);
            this.labelNastJubileusz.TabIndex = 26;
            this.labelNastJubileusz.Visible = false;
            // 
            // FrmKPDOKPRACD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(423, 202);
            this.ControlBox = false;
            this.Controls.Add(this.labelNastJubileusz);
            this.Controls.Add(this.labelPrzedzial);
            this.Controls.Add(this.dtpDataStazuDo);
            this.Controls.Add(this.dtpDataStazuOd);
            this.Controls.Add(this.cmbRodzStaz);
            this.Controls.Add(this.labelRodzStazu);
            this.Controls.Add(this.cmbWzorDok);
            this.Controls.Add(this.txtSymbolDziennika);
            this.Controls.Add(this.dtpDataDok);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbTypDok);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmKPDOKPRACD";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cechy nowego dokumentu";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bdsTypy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsStaze)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataStazuOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataStazuDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oswiadczeniaDataSet1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private Infra.Formy.InfraCombo cmbTypDok;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.BindingSource bdsTypy;
        private DSKPDOKPRACD ds;
        private System.Windows.Forms.BindingSource bdsWzorce;
        private Infra.Formy.LettersTextBox lettersTextBox1;
        private Infra.Formy.InfraCombo cmbWzorDok;
        private Infra.Formy.LettersTextBox txtSymbolDziennika;
        private Infra.Formy.InfraDateEdit dtpDataDok;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private Infra.Formy.InfraCombo cmbRodzStaz;
        private System.Windows.Forms.BindingSource bdsStaze;
        private System.Windows.Forms.Label labelRodzStazu;
        private Infra.Formy.InfraDateEdit dtpDataStazuOd;
        private Infra.Formy.InfraDateEdit dtpDataStazuDo;
        private System.Windows.Forms.Label labelPrzedzial;
        private OswiadczeniaDataSet oswiadczeniaDataSet1;
        private System.Windows.Forms.Label labelNastJubileusz;
    }
}
