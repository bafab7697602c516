using Infra.Formy;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkKr_1
{
    partial class FrmTworzDeklaracje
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
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTworzDeklaracje));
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
            this.ideOkresDzienDo = new Infra.Formy.InfraDateEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbOkresMiesiacDo = new Infra.Formy.InfraC1Combo();
            this.bdsOkresMcDo = new System.Windows.Forms.BindingSource(this.components);
            this.dsWartosciDomyslne = new Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslne();
            this.ideOkresDzienOd = new Infra.Formy.InfraDateEdit();
            this.cmbOkresMiesiacOd = new Infra.Formy.InfraC1Combo();
            this.bdsOkresMcOd = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtWzorFormularza = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.rbOkresRokMiesiacObr = new System.Windows.Forms.RadioButton();
            this.rbOkresDatySporzadzenia = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideOkresDzienDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresMiesiacDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresMcDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartosciDomyslne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideOkresDzienOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresMiesiacOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresMcOd)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Size = new System.Drawing.Size(594, 176);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbOkresDatySporzadzenia);
            this.groupBox1.Controls.Add(this.rbOkresRokMiesiacObr);
            this.groupBox1.Controls.Add(this.ideOkresDzienDo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbOkresMiesiacDo);
            this.groupBox1.Controls.Add(this.ideOkresDzienOd);
            this.groupBox1.Controls.Add(this.cmbOkresMiesiacOd);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtWzorFormularza);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(578, 160);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dane deklaracji";
            // 
            // ideOkresDzienDo
            // 
            this.ideOkresDzienDo._NazwaPola = "Okres - wg stanu na dzień do";
            this.ideOkresDzienDo._Wymagane = false;
            this.ideOkresDzienDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.ideOkresDzienDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.ideOkresDzienDo.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideOkresDzienDo.EmptyAsNull = true;
            this.ideOkresDzienDo.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericDate;
            this.ideOkresDzienDo.Location = new System.Drawing.Point(395, 114);
            this.ideOkresDzienDo.Margin = new System.Windows.Forms.Padding(0, 0, 23, 0);
            this.ideOkresDzienDo.Name = "ideOkresDzienDo";
            this.ideOkresDzienDo.Size = new System.Drawing.Size(160, 20);
            this.ideOkresDzienDo.TabIndex = 9;
            this.ideOkresDzienDo.Tag = null;
            this.ideOkresDzienDo._CustomValidation += new Infra.Formy.ValidateControl(this.ideOkresDzienDo__CustomValidation);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(364, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(22, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "do:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(135, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "od:";
            // 
            // cmbOkresMiesiacDo
            // 
            this.cmbOkresMiesiacDo._NazwaPola = "Okres wg stanu za miesiąc do";
            this.cmbOkresMiesiacDo._PierwszaWartosc = -1;
            this.cmbOkresMiesiacDo._Wymagane = false;
            this.cmbOkresMiesiacDo.AddItemSeparator = ';';
            this.cmbOkresMiesiacDo.Caption = "";
            this.cmbOkresMiesiacDo.CaptionHeight = 17;
            this.cmbOkresMiesiacDo.CaptionStyle = style1;
            this.cmbOkresMiesiacDo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkresMiesiacDo.ColumnCaptionHeight = 17;
            this.cmbOkresMiesiacDo.ColumnFooterHeight = 17;
            this.cmbOkresMiesiacDo.ColumnWidth = 100;
            this.cmbOkresMiesiacDo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbOkresMiesiacDo.ContentHeight = 15;
            this.cmbOkresMiesiacDo.DataSource = this.bdsOkresMcDo;
            this.cmbOkresMiesiacDo.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkresMiesiacDo.DisplayMember = "CustRokMies";
            this.cmbOkresMiesiacDo.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.BottomRight;
            this.cmbOkresMiesiacDo.DropDownWidth = 260;
            this.cmbOkresMiesiacDo.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkresMiesiacDo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbOkresMiesiacDo.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresMiesiacDo.EditorHeight = 15;
            this.cmbOkresMiesiacDo.EvenRowStyle = style2;
            this.cmbOkresMiesiacDo.ExtendRightColumn = true;
            this.cmbOkresMiesiacDo.FooterStyle = style3;
            this.cmbOkresMiesiacDo.HeadingStyle = style4;
            this.cmbOkresMiesiacDo.HighLightRowStyle = style5;
            this.cmbOkresMiesiacDo.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresMiesiacDo.Images"))));
            this.cmbOkresMiesiacDo.ItemHeight = 15;
            this.cmbOkresMiesiacDo.KolumnaOpisu = null;
            this.cmbOkresMiesiacDo.KontrolkaOpisu = null;
            this.cmbOkresMiesiacDo.Location = new System.Drawing.Point(395, 114);
            this.cmbOkresMiesiacDo.Margin = new System.Windows.Forms.Padding(0, 0, 23, 0);
            this.cmbOkresMiesiacDo.MatchEntryTimeout = ((long)(2000));
            this.cmbOkresMiesiacDo.MaxDropDownItems = ((short)(20));
            this.cmbOkresMiesiacDo.MaxLength = 32767;
            this.cmbOkresMiesiacDo.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkresMiesiacDo.Name = "cmbOkresMiesiacDo";
            this.cmbOkresMiesiacDo.NullText = null;
            this.cmbOkresMiesiacDo.OddRowStyle = style6;
            this.cmbOkresMiesiacDo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresMiesiacDo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresMiesiacDo.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkresMiesiacDo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkresMiesiacDo.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkresMiesiacDo.SelectedStyle = style7;
            this.cmbOkresMiesiacDo.Size = new System.Drawing.Size(160, 21);
            this.cmbOkresMiesiacDo.Style = style8;
            this.cmbOkresMiesiacDo.TabIndex = 10;
            this.cmbOkresMiesiacDo.Visible = false;
            this.cmbOkresMiesiacDo.PropBag = resources.GetString("cmbOkresMiesiacDo.PropBag");
            this.cmbOkresMiesiacDo._CustomValidation += new Infra.Formy.ValidateControl(this.cmbOkresMiesiacDo__CustomValidation);
            // 
            // bdsOkresMcDo
            // 
            this.bdsOkresMcDo.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresMcDo.DataSource = this.dsWartosciDomyslne;
            // 
            // dsWartosciDomyslne
            // 
            this.dsWartosciDomyslne.DataSetName = "DSWartosciDomyslne";
            this.dsWartosciDomyslne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ideOkresDzienOd
            // 
            this.ideOkresDzienOd._NazwaPola = "Okres - wg stanu na dzień od";
            this.ideOkresDzienOd._Wymagane = false;
            this.ideOkresDzienOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.ideOkresDzienOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.ideOkresDzienOd.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideOkresDzienOd.EmptyAsNull = true;
            this.ideOkresDzienOd.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericDate;
            this.ideOkresDzienOd.Location = new System.Drawing.Point(171, 114);
            this.ideOkresDzienOd.Margin = new System.Windows.Forms.Padding(0, 0, 23, 0);
            this.ideOkresDzienOd.Name = "ideOkresDzienOd";
            this.ideOkresDzienOd.Size = new System.Drawing.Size(160, 20);
            this.ideOkresDzienOd.TabIndex = 6;
            this.ideOkresDzienOd.Tag = null;
            // 
            // cmbOkresMiesiacOd
            // 
            this.cmbOkresMiesiacOd._NazwaPola = "Okres wg stanu za miesiąc od";
            this.cmbOkresMiesiacOd._PierwszaWartosc = -1;
            this.cmbOkresMiesiacOd._Wymagane = false;
            this.cmbOkresMiesiacOd.AddItemSeparator = ';';
            this.cmbOkresMiesiacOd.Caption = "";
            this.cmbOkresMiesiacOd.CaptionHeight = 17;
            this.cmbOkresMiesiacOd.CaptionStyle = style9;
            this.cmbOkresMiesiacOd.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkresMiesiacOd.ColumnCaptionHeight = 17;
            this.cmbOkresMiesiacOd.ColumnFooterHeight = 17;
            this.cmbOkresMiesiacOd.ColumnWidth = 100;
            this.cmbOkresMiesiacOd.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbOkresMiesiacOd.ContentHeight = 15;
            this.cmbOkresMiesiacOd.DataSource = this.bdsOkresMcOd;
            this.cmbOkresMiesiacOd.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkresMiesiacOd.DisplayMember = "CustRokMies";
            this.cmbOkresMiesiacOd.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.BottomRight;
            this.cmbOkresMiesiacOd.DropDownWidth = 260;
            this.cmbOkresMiesiacOd.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkresMiesiacOd.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbOkresMiesiacOd.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresMiesiacOd.EditorHeight = 15;
            this.cmbOkresMiesiacOd.EvenRowStyle = style10;
            this.cmbOkresMiesiacOd.ExtendRightColumn = true;
            this.cmbOkresMiesiacOd.FooterStyle = style11;
            this.cmbOkresMiesiacOd.HeadingStyle = style12;
            this.cmbOkresMiesiacOd.HighLightRowStyle = style13;
            this.cmbOkresMiesiacOd.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresMiesiacOd.Images"))));
            this.cmbOkresMiesiacOd.ItemHeight = 15;
            this.cmbOkresMiesiacOd.KolumnaOpisu = null;
            this.cmbOkresMiesiacOd.KontrolkaOpisu = null;
            this.cmbOkresMiesiacOd.Location = new System.Drawing.Point(171, 113);
            this.cmbOkresMiesiacOd.Margin = new System.Windows.Forms.Padding(0, 0, 23, 0);
            this.cmbOkresMiesiacOd.MatchEntryTimeout = ((long)(2000));
            this.cmbOkresMiesiacOd.MaxDropDownItems = ((short)(20));
            this.cmbOkresMiesiacOd.MaxLength = 32767;
            this.cmbOkresMiesiacOd.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkresMiesiacOd.Name = "cmbOkresMiesiacOd";
            this.cmbOkresMiesiacOd.NullText = null;
            this.cmbOkresMiesiacOd.OddRowStyle = style14;
            this.cmbOkresMiesiacOd.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresMiesiacOd.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresMiesiacOd.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkresMiesiacOd.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkresMiesiacOd.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkresMiesiacOd.SelectedStyle = style15;
            this.cmbOkresMiesiacOd.Size = new System.Drawing.Size(160, 21);
            this.cmbOkresMiesiacOd.Style = style16;
            this.cmbOkresMiesiacOd.TabIndex = 7;
            this.cmbOkresMiesiacOd.Visible = false;
            this.cmbOkresMiesiacOd.PropBag = resources.GetString("cmbOkresMiesiacOd.PropBag");
            // 
            // bdsOkresMcOd
            // 
            this.bdsOkresMcOd.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresMcOd.DataSource = this.dsWartosciDomyslne;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Okres:";
            // 
            // txtWzorFormularza
            // 
            this.txtWzorFormularza.Location = new System.Drawing.Point(138, 32);
            this.txtWzorFormularza.Name = "txtWzorFormularza";
            this.txtWzorFormularza.ReadOnly = true;
            this.txtWzorFormularza.Size = new System.Drawing.Size(417, 20);
            this.txtWzorFormularza.TabIndex = 1;
            this.txtWzorFormularza.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wzór formularza:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAnuluj);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 176);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(594, 36);
            this.panel2.TabIndex = 1;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(511, 6);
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
            this.btnOK.Location = new System.Drawing.Point(430, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(27, 9);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 2;
            this.infraFormExtender1.TabStop = false;
            // 
            // rbOkresRokMiesiacObr
            // 
            this.rbOkresRokMiesiacObr.AutoSize = true;
            this.rbOkresRokMiesiacObr.Location = new System.Drawing.Point(138, 61);
            this.rbOkresRokMiesiacObr.Name = "rbOkresRokMiesiacObr";
            this.rbOkresRokMiesiacObr.Size = new System.Drawing.Size(141, 17);
            this.rbOkresRokMiesiacObr.TabIndex = 3;
            this.rbOkresRokMiesiacObr.TabStop = true;
            this.rbOkresRokMiesiacObr.Text = "Miesiące obrachunkowe";
            this.rbOkresRokMiesiacObr.UseVisualStyleBackColor = true;
            this.rbOkresRokMiesiacObr.CheckedChanged += new System.EventHandler(this.rbOkres_CheckedChanged);
            // 
            // rbOkresDatySporzadzenia
            // 
            this.rbOkresDatySporzadzenia.AutoSize = true;
            this.rbOkresDatySporzadzenia.Location = new System.Drawing.Point(138, 84);
            this.rbOkresDatySporzadzenia.Name = "rbOkresDatySporzadzenia";
            this.rbOkresDatySporzadzenia.Size = new System.Drawing.Size(182, 17);
            this.rbOkresDatySporzadzenia.TabIndex = 4;
            this.rbOkresDatySporzadzenia.TabStop = true;
            this.rbOkresDatySporzadzenia.Text = "Zakres dat sporządzenia dowodu";
            this.rbOkresDatySporzadzenia.UseVisualStyleBackColor = true;
            this.rbOkresDatySporzadzenia.CheckedChanged += new System.EventHandler(this.rbOkres_CheckedChanged);
            // 
            // FrmTworzDeklaracje
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(594, 212);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTworzDeklaracje";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nowy plik kontrolny JPK_KR";
            this.Load += new System.EventHandler(this.FrmTworzDeklaracje_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideOkresDzienDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresMiesiacDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresMcDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartosciDomyslne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideOkresDzienOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresMiesiacOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresMcOd)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtWzorFormularza;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Label label2;
        private InfraDateEdit ideOkresDzienDo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private InfraC1Combo cmbOkresMiesiacDo;
        private System.Windows.Forms.BindingSource bdsOkresMcOd;
        private ZarzadzanieRaportami.DSWartosciDomyslne dsWartosciDomyslne;
        private InfraDateEdit ideOkresDzienOd;
        private InfraC1Combo cmbOkresMiesiacOd;
        private System.Windows.Forms.BindingSource bdsOkresMcDo;
        private System.Windows.Forms.RadioButton rbOkresDatySporzadzenia;
        private System.Windows.Forms.RadioButton rbOkresRokMiesiacObr;
    }
}
