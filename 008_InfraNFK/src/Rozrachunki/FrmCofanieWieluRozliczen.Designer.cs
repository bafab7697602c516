namespace Infra.NFK.Rozrachunki
{
    partial class FrmCofanieWieluRozliczen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCofanieWieluRozliczen));
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnWycofajRozliczenia = new System.Windows.Forms.Button();
            this.btnPokazRozliczenia = new System.Windows.Forms.Button();
            this.ideDataDo = new Infra.Formy.InfraDateEdit();
            this.ideDataOd = new Infra.Formy.InfraDateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbLista = new Infra.Formy.InfraC1Combo();
            this.bdsSySlow = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.Rozrachunki.DSUzgadnianieRozrachunkow();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCmbAnalitykaOpis = new System.Windows.Forms.TextBox();
            this.cmbAnalityka = new Infra.Formy.InfraKthCombo();
            this.bdsAnalityka = new System.Windows.Forms.BindingSource(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgRozliczenia = new Infra.Formy.InfraFlexGrid();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideDataDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideDataOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSySlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAnalityka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsAnalityka)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRozliczenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Size = new System.Drawing.Size(1182, 143);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnWycofajRozliczenia);
            this.groupBox1.Controls.Add(this.btnPokazRozliczenia);
            this.groupBox1.Controls.Add(this.ideDataDo);
            this.groupBox1.Controls.Add(this.ideDataOd);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbLista);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtCmbAnalitykaOpis);
            this.groupBox1.Controls.Add(this.cmbAnalityka);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1166, 127);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Kryteria wyboru rozliczeń";
            // 
            // btnWycofajRozliczenia
            // 
            this.btnWycofajRozliczenia.Image = global::Infra.NFK.Properties.Resources.generuj;
            this.btnWycofajRozliczenia.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnWycofajRozliczenia.Location = new System.Drawing.Point(462, 94);
            this.btnWycofajRozliczenia.Name = "btnWycofajRozliczenia";
            this.btnWycofajRozliczenia.Size = new System.Drawing.Size(173, 23);
            this.btnWycofajRozliczenia.TabIndex = 10;
            this.btnWycofajRozliczenia.Text = "&Wycofaj zaznaczone";
            this.btnWycofajRozliczenia.UseVisualStyleBackColor = true;
            this.btnWycofajRozliczenia.Click += new System.EventHandler(this.btnWycofajRozliczenia_Click);
            // 
            // btnPokazRozliczenia
            // 
            this.btnPokazRozliczenia.Image = global::Infra.NFK.Properties.Resources.podglad;
            this.btnPokazRozliczenia.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPokazRozliczenia.Location = new System.Drawing.Point(280, 94);
            this.btnPokazRozliczenia.Name = "btnPokazRozliczenia";
            this.btnPokazRozliczenia.Size = new System.Drawing.Size(173, 23);
            this.btnPokazRozliczenia.TabIndex = 9;
            this.btnPokazRozliczenia.Text = "&Pokaż rozliczenia";
            this.btnPokazRozliczenia.UseVisualStyleBackColor = true;
            this.btnPokazRozliczenia.Click += new System.EventHandler(this.btnPokazRozliczenia_Click);
            // 
            // ideDataDo
            // 
            this.ideDataDo._NazwaPola = "Data do";
            this.ideDataDo._Wymagane = false;
            this.ideDataDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.ideDataDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.ideDataDo.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideDataDo.EmptyAsNull = true;
            this.ideDataDo.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.ideDataDo.Location = new System.Drawing.Point(83, 96);
            this.ideDataDo.Name = "ideDataDo";
            this.ideDataDo.Size = new System.Drawing.Size(173, 20);
            this.ideDataDo.TabIndex = 8;
            this.ideDataDo.Tag = null;
            // 
            // ideDataOd
            // 
            this.ideDataOd._NazwaPola = "Data od";
            this.ideDataOd._Wymagane = true;
            this.ideDataOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.ideDataOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.ideDataOd.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideDataOd.EmptyAsNull = true;
            this.ideDataOd.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.ideDataOd.Location = new System.Drawing.Point(83, 66);
            this.ideDataOd.Name = "ideDataOd";
            this.ideDataOd.Size = new System.Drawing.Size(173, 20);
            this.ideDataOd.TabIndex = 6;
            this.ideDataOd.Tag = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Lista:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Data do:";
            // 
            // cmbLista
            // 
            this.cmbLista._NazwaPola = "Lista";
            this.cmbLista._PierwszaWartosc = -1;
            this.cmbLista._Wymagane = false;
            this.cmbLista.AddItemSeparator = ';';
            this.cmbLista.Caption = "";
            this.cmbLista.CaptionHeight = 17;
            this.cmbLista.CaptionStyle = style1;
            this.cmbLista.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbLista.ColumnCaptionHeight = 17;
            this.cmbLista.ColumnFooterHeight = 17;
            this.cmbLista.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbLista.ContentHeight = 15;
            this.cmbLista.DataSource = this.bdsSySlow;
            this.cmbLista.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbLista.DisplayMember = "SySlow";
            this.cmbLista.DropdownPosition = ((C1.Win.C1List.DropdownPositionEnum)(3));
            this.cmbLista.DropDownWidth = 300;
            this.cmbLista.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbLista.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbLista.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbLista.EditorHeight = 15;
            this.cmbLista.EvenRowStyle = style2;
            this.cmbLista.ExtendRightColumn = true;
            this.cmbLista.FooterStyle = style3;
            this.cmbLista.HeadingStyle = style4;
            this.cmbLista.HighLightRowStyle = style5;
            this.cmbLista.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbLista.Images"))));
            this.cmbLista.ItemHeight = 15;
            this.cmbLista.KolumnaOpisu = null;
            this.cmbLista.KontrolkaOpisu = null;
            this.cmbLista.Location = new System.Drawing.Point(83, 22);
            this.cmbLista.MatchEntryTimeout = ((long)(2000));
            this.cmbLista.MaxDropDownItems = ((short)(16));
            this.cmbLista.MaxLength = 32767;
            this.cmbLista.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbLista.Name = "cmbLista";
            this.cmbLista.NullText = null;
            this.cmbLista.OddRowStyle = style6;
            this.cmbLista.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbLista.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbLista.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbLista.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbLista.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbLista.SelectedStyle = style7;
            this.cmbLista.Size = new System.Drawing.Size(173, 21);
            this.cmbLista.Style = style8;
            this.cmbLista.TabIndex = 1;
            this.cmbLista.RowChange += new System.EventHandler(this.cmbLista_RowChange);
            this.cmbLista.PropBag = resources.GetString("cmbLista.PropBag");
            // 
            // bdsSySlow
            // 
            this.bdsSySlow.DataMember = "XNagObEw";
            this.bdsSySlow.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSUzgadnianieRozrachunkow";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Data od:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(274, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Analityka:";
            // 
            // txtCmbAnalitykaOpis
            // 
            this.txtCmbAnalitykaOpis.Location = new System.Drawing.Point(538, 23);
            this.txtCmbAnalitykaOpis.Name = "txtCmbAnalitykaOpis";
            this.txtCmbAnalitykaOpis.ReadOnly = true;
            this.txtCmbAnalitykaOpis.Size = new System.Drawing.Size(230, 20);
            this.txtCmbAnalitykaOpis.TabIndex = 4;
            this.txtCmbAnalitykaOpis.TabStop = false;
            // 
            // cmbAnalityka
            // 
            this.cmbAnalityka._AutomatyczniePobierajDane = false;
            this.cmbAnalityka._DropDownWidth = 500;
            this.cmbAnalityka._NazwaPola = "Analityka";
            this.cmbAnalityka.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbAnalityka.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbAnalityka.CzyPokazacZnakWodnyPustyTekst = true;
            this.cmbAnalityka.DataType = typeof(Infra.Standardy.KatalogKth.Kontrahent);
            this.cmbAnalityka.DisplayFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
            this.cmbAnalityka.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.cmbAnalityka.DropDownFormClassName = "Infra.Formy.InfraKthComboForm";
            this.cmbAnalityka.EditFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
            this.cmbAnalityka.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.cmbAnalityka.InitialSelection = ((C1.Win.C1Input.InitialSelectionEnum)(1));
            this.cmbAnalityka.Location = new System.Drawing.Point(340, 22);
            this.cmbAnalityka.Name = "cmbAnalityka";
            this.cmbAnalityka.ParseInfo.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
            this.cmbAnalityka.ParseInfo.Inherit = ((C1.Win.C1Input.ParseInfoInheritFlags)(253));
            this.cmbAnalityka.Size = new System.Drawing.Size(182, 21);
            this.cmbAnalityka.TabIndex = 3;
            this.cmbAnalityka.Tag = null;
            this.cmbAnalityka.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(2));
            this.cmbAnalityka.BtnSzukajClick += new System.EventHandler(this.cmbAnalityka_BtnSzukajClick);
            this.cmbAnalityka.ValueChanged += new System.EventHandler(this.cmbAnalityka_ValueChanged);
            // 
            // bdsAnalityka
            // 
            this.bdsAnalityka.DataMember = "Analityka";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgRozliczenia);
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 143);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(8);
            this.panel2.Size = new System.Drawing.Size(1182, 435);
            this.panel2.TabIndex = 3;
            // 
            // dgRozliczenia
            // 
            this.dgRozliczenia.AllowEditing = true;
            this.dgRozliczenia.AutoSearchDelay = 5D;
            this.dgRozliczenia.ColumnInfo = resources.GetString("dgRozliczenia.ColumnInfo");
            this.dgRozliczenia.DataSource = this.bds;
            this.dgRozliczenia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRozliczenia.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgRozliczenia.FiltrIgnorujKolumne = null;
            this.dgRozliczenia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgRozliczenia.Location = new System.Drawing.Point(8, 8);
            this.dgRozliczenia.Name = "dgRozliczenia";
            this.dgRozliczenia.OriginalFilter = "";
            this.dgRozliczenia.Rows.Count = 2;
            this.dgRozliczenia.Rows.DefaultSize = 17;
            this.dgRozliczenia.Rows.Fixed = 2;
            this.dgRozliczenia.ShowThemedHeaders = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Both;
            this.dgRozliczenia.Size = new System.Drawing.Size(1166, 419);
            this.dgRozliczenia.StyleInfo = resources.GetString("dgRozliczenia.StyleInfo");
            this.dgRozliczenia.TabIndex = 16;
            this.dgRozliczenia.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgRozliczenia_OwnerDrawCell);
            this.dgRozliczenia.Click += new System.EventHandler(this.dgRozliczenia_Click);
            // 
            // bds
            // 
            this.bds.DataMember = "FKRDekretyRozliczenia";
            this.bds.DataSource = this.ds;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(15, 356);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 15;
            this.infraFormExtender1.TabStop = false;
            // 
            // FrmCofanieWieluRozliczen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1182, 578);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "FrmCofanieWieluRozliczen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cofanie wielu rozliczeń kontrahenta";
            this.Load += new System.EventHandler(this.FrmCofanieWieluRozliczen_Load);
            this.Shown += new System.EventHandler(this.FrmCofanieWieluRozliczen_Shown);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideDataDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideDataOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSySlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAnalityka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsAnalityka)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRozliczenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtCmbAnalitykaOpis;
        private Infra.Formy.InfraKthCombo cmbAnalityka;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.InfraC1Combo cmbLista;
        private System.Windows.Forms.BindingSource bdsSySlow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource bdsAnalityka;
        private DSUzgadnianieRozrachunkow ds;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private Infra.Formy.InfraDateEdit ideDataDo;
        private Infra.Formy.InfraDateEdit ideDataOd;
        private System.Windows.Forms.Button btnPokazRozliczenia;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnWycofajRozliczenia;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private Infra.Formy.InfraFlexGrid dgRozliczenia;
        private System.Windows.Forms.BindingSource bds;
    }
}
