namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    partial class FrmFKDokumentyDowoduD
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFKDokumentyDowoduD));
            this.cmbRejestr = new Infra.Formy.InfraC1Combo();
            this.bdsRejestr = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSFKDokumentyDowoduD();
            this.txtRejestr = new System.Windows.Forms.TextBox();
            this.cmbSchemat = new Infra.Formy.InfraC1Combo();
            this.bdsSchemat = new System.Windows.Forms.BindingSource(this.components);
            this.txtSchemat = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmbRejestr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRejestr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSchemat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSchemat)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbRejestr
            // 
            this.cmbRejestr._NazwaPola = "Rejestr VAT";
            this.cmbRejestr._PierwszaWartosc = -1;
            this.cmbRejestr._Wymagane = true;
            this.cmbRejestr.AddItemSeparator = ';';
            this.cmbRejestr.AutoCompletion = true;
            this.cmbRejestr.AutoDropDown = true;
            this.cmbRejestr.BtnSzukajVisible = true;
            this.cmbRejestr.Caption = "";
            this.cmbRejestr.CaptionHeight = 17;
            this.cmbRejestr.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbRejestr.ColumnCaptionHeight = 17;
            this.cmbRejestr.ColumnFooterHeight = 17;
            this.cmbRejestr.ContentHeight = 15;
            this.cmbRejestr.DataSource = this.bdsRejestr;
            this.cmbRejestr.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbRejestr.DisplayMember = "SyRejestru";
            this.cmbRejestr.DropDownWidth = 230;
            this.cmbRejestr.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbRejestr.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbRejestr.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRejestr.EditorHeight = 15;
            this.cmbRejestr.ExtendRightColumn = true;
            this.cmbRejestr.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbRejestr.Images"))));
            this.cmbRejestr.ItemHeight = 15;
            this.cmbRejestr.KolumnaOpisu = "NzRejestru";
            this.cmbRejestr.KontrolkaOpisu = this.txtRejestr;
            this.cmbRejestr.LimitToList = true;
            this.cmbRejestr.Location = new System.Drawing.Point(130, 5);
            this.cmbRejestr.MatchEntryTimeout = ((long)(2000));
            this.cmbRejestr.MaxDropDownItems = ((short)(20));
            this.cmbRejestr.MaxLength = 32767;
            this.cmbRejestr.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbRejestr.Name = "cmbRejestr";
            this.cmbRejestr.NullText = null;
            this.cmbRejestr.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRejestr.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRejestr.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbRejestr.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbRejestr.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbRejestr.Size = new System.Drawing.Size(121, 21);
            this.cmbRejestr.SuperBack = true;
            this.cmbRejestr.TabIndex = 0;
            this.cmbRejestr.ValueMember = "SyRejestru";
            this.cmbRejestr.TextChanged += new System.EventHandler(this.cmbRejestr_TextChanged);
            this.cmbRejestr.PropBag = resources.GetString("cmbRejestr.PropBag");
            // 
            // bdsRejestr
            // 
            this.bdsRejestr.DataMember = "FKRejestryCntrl";
            this.bdsRejestr.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSFKDokumentyDowoduD";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // txtRejestr
            // 
            this.txtRejestr.Location = new System.Drawing.Point(271, 6);
            this.txtRejestr.Name = "txtRejestr";
            this.txtRejestr.Size = new System.Drawing.Size(350, 20);
            this.txtRejestr.TabIndex = 4;
            // 
            // cmbSchemat
            // 
            this.cmbSchemat._NazwaPola = "Schemat dekretacji";
            this.cmbSchemat._PierwszaWartosc = -1;
            this.cmbSchemat._Wymagane = false;
            this.cmbSchemat.AddItemSeparator = ';';
            this.cmbSchemat.AutoCompletion = true;
            this.cmbSchemat.AutoDropDown = true;
            this.cmbSchemat.BtnSzukajVisible = true;
            this.cmbSchemat.Caption = "";
            this.cmbSchemat.CaptionHeight = 17;
            this.cmbSchemat.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSchemat.ColumnCaptionHeight = 17;
            this.cmbSchemat.ColumnFooterHeight = 17;
            this.cmbSchemat.ColumnWidth = 100;
            this.cmbSchemat.ContentHeight = 15;
            this.cmbSchemat.DataSource = this.bdsSchemat;
            this.cmbSchemat.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSchemat.DisplayMember = "SySchematu";
            this.cmbSchemat.DropDownWidth = 300;
            this.cmbSchemat.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSchemat.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbSchemat.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSchemat.EditorHeight = 15;
            this.cmbSchemat.ExtendRightColumn = true;
            this.cmbSchemat.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSchemat.Images"))));
            this.cmbSchemat.ItemHeight = 15;
            this.cmbSchemat.KolumnaOpisu = "NzSchematu";
            this.cmbSchemat.KontrolkaOpisu = this.txtSchemat;
            this.cmbSchemat.LimitToList = true;
            this.cmbSchemat.Location = new System.Drawing.Point(130, 34);
            this.cmbSchemat.MatchEntryTimeout = ((long)(2000));
            this.cmbSchemat.MaxDropDownItems = ((short)(20));
            this.cmbSchemat.MaxLength = 32767;
            this.cmbSchemat.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSchemat.Name = "cmbSchemat";
            this.cmbSchemat.NullText = null;
            this.cmbSchemat.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSchemat.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSchemat.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSchemat.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSchemat.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSchemat.Size = new System.Drawing.Size(121, 21);
            this.cmbSchemat.SuperBack = true;
            this.cmbSchemat.TabIndex = 1;
            this.cmbSchemat.ValueMember = "SySchematu";
            this.cmbSchemat.BtnSzukajClick += new System.EventHandler(this.cmbSchemat_BtnSzukajClick);
            this.cmbSchemat.PropBag = resources.GetString("cmbSchemat.PropBag");
            // 
            // bdsSchemat
            // 
            this.bdsSchemat.DataMember = "FKSchematyWykazCtrl";
            this.bdsSchemat.DataSource = this.ds;
            // 
            // txtSchemat
            // 
            this.txtSchemat.Location = new System.Drawing.Point(271, 34);
            this.txtSchemat.Name = "txtSchemat";
            this.txtSchemat.Size = new System.Drawing.Size(350, 20);
            this.txtSchemat.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Rejestr VAT";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Schemat dekretacji";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(465, 60);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(546, 60);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 7;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(15, 67);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 8;
            this.infraFormExtender1.TabStop = false;
            // 
            // FrmFKDokumentyDowoduD
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(620, 83);
            this.ControlBox = false;
            this.Controls.Add(this.infraFormExtender1);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtSchemat);
            this.Controls.Add(this.txtRejestr);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbSchemat);
            this.Controls.Add(this.cmbRejestr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFKDokumentyDowoduD";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Dopisz dokument";
            ((System.ComponentModel.ISupportInitialize)(this.cmbRejestr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRejestr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSchemat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSchemat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Infra.Formy.InfraC1Combo cmbRejestr;
        private Infra.Formy.InfraC1Combo cmbSchemat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRejestr;
        private System.Windows.Forms.TextBox txtSchemat;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private DSFKDokumentyDowoduD ds;
        private System.Windows.Forms.BindingSource bdsRejestr;
        private System.Windows.Forms.BindingSource bdsSchemat;
    }
}
