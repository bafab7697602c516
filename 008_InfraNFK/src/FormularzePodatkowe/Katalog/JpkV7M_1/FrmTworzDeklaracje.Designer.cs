using C1.Win.C1List;
namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_1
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
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Style style9 = new Style();
            Style style10 = new Style();
            Style style11 = new Style();
            Style style12 = new Style();
            Style style13 = new Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTworzDeklaracje));
            Style style14 = new Style();
            Style style15 = new Style();
            Style style16 = new Style();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtUzasadnienieKorekty = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.rbCelZlozeniaKorekta = new System.Windows.Forms.RadioButton();
            this.rbCelZlozeniaZlozenie = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbOkresOd = new Infra.Formy.InfraC1Combo();
            this.bdsOkresyMcOd = new System.Windows.Forms.BindingSource(this.components);
            this.dsWartDomyslne = new Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneEwVAT();
            this.cmbOkresRodzaj = new Infra.Formy.InfraCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.txtWzorFormularza = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.cmbKwotyVat7 = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).BeginInit();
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
            this.panel1.Size = new System.Drawing.Size(594, 303);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbKwotyVat7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtUzasadnienieKorekty);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.rbCelZlozeniaKorekta);
            this.groupBox1.Controls.Add(this.rbCelZlozeniaZlozenie);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbOkresOd);
            this.groupBox1.Controls.Add(this.cmbOkresRodzaj);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtWzorFormularza);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(578, 287);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dane pliku kontrolnego";
            // 
            // txtUzasadnienieKorekty
            // 
            this.txtUzasadnienieKorekty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUzasadnienieKorekty.Enabled = false;
            this.txtUzasadnienieKorekty.Location = new System.Drawing.Point(171, 133);
            this.txtUzasadnienieKorekty.Multiline = true;
            this.txtUzasadnienieKorekty.Name = "txtUzasadnienieKorekty";
            this.txtUzasadnienieKorekty.Size = new System.Drawing.Size(384, 105);
            this.txtUzasadnienieKorekty.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 136);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Uzasadnienie korekty:";
            // 
            // rbCelZlozeniaKorekta
            // 
            this.rbCelZlozeniaKorekta.AutoSize = true;
            this.rbCelZlozeniaKorekta.Location = new System.Drawing.Point(171, 108);
            this.rbCelZlozeniaKorekta.Name = "rbCelZlozeniaKorekta";
            this.rbCelZlozeniaKorekta.Size = new System.Drawing.Size(179, 17);
            this.rbCelZlozeniaKorekta.TabIndex = 11;
            this.rbCelZlozeniaKorekta.Text = "Korekta deklaracji za dany okres";
            this.rbCelZlozeniaKorekta.UseVisualStyleBackColor = true;
            this.rbCelZlozeniaKorekta.CheckedChanged += new System.EventHandler(this.rbCelZlozenia_CheckedChanged);
            // 
            // rbCelZlozeniaZlozenie
            // 
            this.rbCelZlozeniaZlozenie.AutoSize = true;
            this.rbCelZlozeniaZlozenie.Checked = true;
            this.rbCelZlozeniaZlozenie.Location = new System.Drawing.Point(171, 85);
            this.rbCelZlozeniaZlozenie.Name = "rbCelZlozeniaZlozenie";
            this.rbCelZlozeniaZlozenie.Size = new System.Drawing.Size(259, 17);
            this.rbCelZlozeniaZlozenie.TabIndex = 10;
            this.rbCelZlozeniaZlozenie.TabStop = true;
            this.rbCelZlozeniaZlozenie.Text = "Złożenie po raz pierwszy deklaracji za dany okres";
            this.rbCelZlozeniaZlozenie.UseVisualStyleBackColor = true;
            this.rbCelZlozeniaZlozenie.CheckedChanged += new System.EventHandler(this.rbCelZlozenia_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Cel złożenia:";
            // 
            // cmbOkresOd
            // 
            this.cmbOkresOd._NazwaPola = "Okres";
            this.cmbOkresOd._PierwszaWartosc = -1;
            this.cmbOkresOd._Wymagane = true;
            this.cmbOkresOd.AddItemSeparator = ';';
            this.cmbOkresOd.AllowSort = false;
            this.cmbOkresOd.Caption = "";
            this.cmbOkresOd.CaptionHeight = 17;
            this.cmbOkresOd.CaptionStyle = style9;
            this.cmbOkresOd.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkresOd.ColumnCaptionHeight = 17;
            this.cmbOkresOd.ColumnFooterHeight = 17;
            this.cmbOkresOd.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbOkresOd.ContentHeight = 15;
            this.cmbOkresOd.DataSource = this.bdsOkresyMcOd;
            this.cmbOkresOd.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkresOd.DisplayMember = "CustRokMies";
            this.cmbOkresOd.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.DropDownBelow;
            this.cmbOkresOd.DropDownWidth = 260;
            this.cmbOkresOd.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkresOd.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkresOd.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresOd.EditorHeight = 15;
            this.cmbOkresOd.EvenRowStyle = style10;
            this.cmbOkresOd.ExtendRightColumn = true;
            this.cmbOkresOd.FooterStyle = style11;
            this.cmbOkresOd.HeadingStyle = style12;
            this.cmbOkresOd.HighLightRowStyle = style13;
            this.cmbOkresOd.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresOd.Images"))));
            this.cmbOkresOd.ItemHeight = 15;
            this.cmbOkresOd.KolumnaOpisu = null;
            this.cmbOkresOd.KontrolkaOpisu = null;
            this.cmbOkresOd.Location = new System.Drawing.Point(355, 58);
            this.cmbOkresOd.MatchEntryTimeout = ((long)(2000));
            this.cmbOkresOd.MaxDropDownItems = ((short)(20));
            this.cmbOkresOd.MaxLength = 32767;
            this.cmbOkresOd.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkresOd.Name = "cmbOkresOd";
            this.cmbOkresOd.NullText = "Okres podatkowy";
            this.cmbOkresOd.OddRowStyle = style14;
            this.cmbOkresOd.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresOd.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresOd.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkresOd.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkresOd.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkresOd.SelectedStyle = style15;
            this.cmbOkresOd.Size = new System.Drawing.Size(200, 21);
            this.cmbOkresOd.Style = style16;
            this.cmbOkresOd.TabIndex = 6;
            this.cmbOkresOd.Text = "Okres podatkowy";
            this.cmbOkresOd.PropBag = resources.GetString("cmbOkresOd.PropBag");
            // 
            // bdsOkresyMcOd
            // 
            this.bdsOkresyMcOd.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyMcOd.DataSource = this.dsWartDomyslne;
            // 
            // dsWartDomyslne
            // 
            this.dsWartDomyslne.DataSetName = "DSWartosciDomyslneEwVAT";
            this.dsWartDomyslne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cmbOkresRodzaj
            // 
            this.cmbOkresRodzaj._NazwaPola = "";
            this.cmbOkresRodzaj._PierwszaWartosc = -1;
            this.cmbOkresRodzaj._Wymagane = true;
            this.cmbOkresRodzaj.BackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOkresRodzaj.Enabled = false;
            this.cmbOkresRodzaj.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresRodzaj.FormattingEnabled = true;
            this.cmbOkresRodzaj.Location = new System.Drawing.Point(171, 58);
            this.cmbOkresRodzaj.Name = "cmbOkresRodzaj";
            this.cmbOkresRodzaj.NullText = null;
            this.cmbOkresRodzaj.ReadOnly = true;
            this.cmbOkresRodzaj.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresRodzaj.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresRodzaj.Size = new System.Drawing.Size(167, 21);
            this.cmbOkresRodzaj.TabIndex = 5;
            this.cmbOkresRodzaj.SelectedIndexChanged += new System.EventHandler(this.cmbOkresRodzaj_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Okres podatkowy:";
            // 
            // txtWzorFormularza
            // 
            this.txtWzorFormularza.Location = new System.Drawing.Point(171, 32);
            this.txtWzorFormularza.Name = "txtWzorFormularza";
            this.txtWzorFormularza.ReadOnly = true;
            this.txtWzorFormularza.Size = new System.Drawing.Size(384, 20);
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
            this.panel2.Location = new System.Drawing.Point(0, 303);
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 252);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(135, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Kwoty na deklaracji VAT-7:";
            // 
            // cmbKwotyVat7
            // 
            this.cmbKwotyVat7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKwotyVat7.FormattingEnabled = true;
            this.cmbKwotyVat7.Items.AddRange(new object[] {
            "Zaokrąglaj kwoty (typowe ustawienie)",
            "Nie zaokrąglaj kwot (dla jednostek budżetowych - cząstkowa deklaracja)"});
            this.cmbKwotyVat7.Location = new System.Drawing.Point(171, 249);
            this.cmbKwotyVat7.Name = "cmbKwotyVat7";
            this.cmbKwotyVat7.Size = new System.Drawing.Size(384, 21);
            this.cmbKwotyVat7.TabIndex = 15;
            // 
            // FrmTworzDeklaracje
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(594, 339);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTworzDeklaracje";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nowy plik kontrolny JPK_VAT";
            this.Load += new System.EventHandler(this.FrmTworzDeklaracje_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtWzorFormularza;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.InfraCombo cmbOkresRodzaj;
        private Infra.Formy.InfraC1Combo cmbOkresOd;
        private System.Windows.Forms.BindingSource bdsOkresyMcOd;
        private Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneEwVAT dsWartDomyslne;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.RadioButton rbCelZlozeniaKorekta;
        private System.Windows.Forms.RadioButton rbCelZlozeniaZlozenie;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtUzasadnienieKorekty;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbKwotyVat7;
        private System.Windows.Forms.Label label3;
    }
}
