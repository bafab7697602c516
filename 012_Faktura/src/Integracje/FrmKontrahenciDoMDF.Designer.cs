namespace Faktura.Integracje
{
	partial class FrmKontrahenciDoMDF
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
			this.dsxSlKth = new DSXSlKth();
			this.bdsXNagObEwO = new System.Windows.Forms.BindingSource(this.components);
			this.dsFaktNagPoz = new DSFaktNagPoz();
			this.ifeExtender = new Infra.Formy.InfraFormExtender(this.components);
			this.cbxSyKthDo = new Infra.Formy.InfraKthCombo();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.cbSySlow = new System.Windows.Forms.ComboBox();
			this.lblSlad = new System.Windows.Forms.Label();
			this.cbxSyKthOd = new Infra.Formy.InfraKthCombo();
			this.btnAnuluj = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.dsxSlKth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsXNagObEwO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsFaktNagPoz)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbxSyKthDo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbxSyKthOd)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dsxSlKth
			// 
			this.dsxSlKth.DataSetName = "DSXSlKth";
			this.dsxSlKth.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// bdsXNagObEwO
			// 
			this.bdsXNagObEwO.DataMember = "XNagObEw";
			this.bdsXNagObEwO.DataSource = this.dsxSlKth;
			// 
			// dsFaktNagPoz
			// 
			this.dsFaktNagPoz.DataSetName = "DSFaktNagPoz";
			this.dsFaktNagPoz.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// ifeExtender
			// 
			this.ifeExtender.Location = new System.Drawing.Point(31, 15);
			this.ifeExtender.Name = "ifeExtender";
			this.ifeExtender.Size = new System.Drawing.Size(274, 18);
			this.ifeExtender.SupressKeyEvents = false;
			this.ifeExtender.TabIndex = 50;
			this.ifeExtender.TabStop = false;
			// 
			// cbxSyKthDo
			// 
			this.cbxSyKthDo._DropDownWidth = 700;
			this.cbxSyKthDo._NazwaPola = "Dane kontrahenta: Symbol";
			this.cbxSyKthDo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cbxSyKthDo.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.cbxSyKthDo.CzyPokazacZnakWodnyPustyTekst = true;
			this.cbxSyKthDo.DataType = typeof(Infra.Standardy.KatalogKth.Kontrahent);
			this.cbxSyKthDo.DisplayFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
			this.cbxSyKthDo.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
			this.cbxSyKthDo.DropDownFormClassName = "Infra.Formy.InfraKthComboForm";
			this.cbxSyKthDo.EditFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
			this.cbxSyKthDo.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
			this.cbxSyKthDo.InitialSelection = ((C1.Win.C1Input.InitialSelectionEnum)(1));
			this.cbxSyKthDo.Location = new System.Drawing.Point(340, 43);
			this.cbxSyKthDo.Name = "cbxSyKthDo";
			this.cbxSyKthDo.ParseInfo.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
			this.cbxSyKthDo.ParseInfo.Inherit = ((C1.Win.C1Input.ParseInfoInheritFlags)(253));
			this.cbxSyKthDo.Size = new System.Drawing.Size(181, 21);
			this.cbxSyKthDo.TabIndex = 159;
			this.cbxSyKthDo.Tag = null;
			this.cbxSyKthDo.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(2));
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(19, 45);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(95, 13);
			this.label4.TabIndex = 176;
			this.label4.Text = "Kontrahent od - do";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(19, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 13);
			this.label7.TabIndex = 175;
			this.label7.Text = "Grupa kontrahentów";
			// 
			// cbSySlow
			// 
			this.cbSySlow.DataSource = this.bdsXNagObEwO;
			this.cbSySlow.DisplayMember = "NzSlow";
			this.cbSySlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSySlow.FormattingEnabled = true;
			this.cbSySlow.Location = new System.Drawing.Point(129, 13);
			this.cbSySlow.Name = "cbSySlow";
			this.cbSySlow.Size = new System.Drawing.Size(181, 21);
			this.cbSySlow.TabIndex = 157;
			this.cbSySlow.ValueMember = "SySlow";
			this.cbSySlow.SelectedIndexChanged += new System.EventHandler(this.cbSySlow_SelectedIndexChanged);
			// 
			// lblSlad
			// 
			this.lblSlad.AutoSize = true;
			this.lblSlad.Location = new System.Drawing.Point(19, 80);
			this.lblSlad.Name = "lblSlad";
			this.lblSlad.Size = new System.Drawing.Size(26, 13);
			this.lblSlad.TabIndex = 173;
			this.lblSlad.Text = "ślad";
			// 
			// cbxSyKthOd
			// 
			this.cbxSyKthOd._DropDownWidth = 700;
			this.cbxSyKthOd._NazwaPola = "Dane kontrahenta: Symbol";
			this.cbxSyKthOd._Wymagane = false;
			this.cbxSyKthOd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cbxSyKthOd.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.cbxSyKthOd.CzyPokazacZnakWodnyPustyTekst = true;
			this.cbxSyKthOd.DataType = typeof(Infra.Standardy.KatalogKth.Kontrahent);
			this.cbxSyKthOd.DisplayFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
			this.cbxSyKthOd.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
			this.cbxSyKthOd.DropDownFormClassName = "Infra.Formy.InfraKthComboForm";
			this.cbxSyKthOd.EditFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
			this.cbxSyKthOd.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
			this.cbxSyKthOd.InitialSelection = ((C1.Win.C1Input.InitialSelectionEnum)(1));
			this.cbxSyKthOd.Location = new System.Drawing.Point(129, 43);
			this.cbxSyKthOd.Name = "cbxSyKthOd";
			this.cbxSyKthOd.ParseInfo.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
			this.cbxSyKthOd.ParseInfo.Inherit = ((C1.Win.C1Input.ParseInfoInheritFlags)(253));
			this.cbxSyKthOd.Size = new System.Drawing.Size(181, 21);
			this.cbxSyKthOd.TabIndex = 158;
			this.cbxSyKthOd.Tag = null;
			this.cbxSyKthOd.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(2));
			// 
			// btnAnuluj
			// 
			this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnuluj.Image = global::Faktura.Properties.Resources.button_Anuluj;
			this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnAnuluj.Location = new System.Drawing.Point(477, 10);
			this.btnAnuluj.Name = "btnAnuluj";
			this.btnAnuluj.Size = new System.Drawing.Size(88, 23);
			this.btnAnuluj.TabIndex = 52;
			this.btnAnuluj.Text = "&Powrót";
			this.btnAnuluj.UseVisualStyleBackColor = true;
			this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Image = global::Faktura.Properties.Resources.button_OK;
			this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOk.Location = new System.Drawing.Point(377, 10);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(94, 23);
			this.btnOk.TabIndex = 51;
			this.btnOk.Text = "&OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(180, 245, 255);
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.btnAnuluj);
			this.panel1.Controls.Add(this.btnOk);
			this.panel1.Controls.Add(this.ifeExtender);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 122);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(579, 49);
			this.panel1.TabIndex = 168;
			// 
			// FrmKontrahenciDoMDF
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAnuluj;
			this.ClientSize = new System.Drawing.Size(579, 171);
			this.Controls.Add(this.cbxSyKthDo);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.cbSySlow);
			this.Controls.Add(this.lblSlad);
			this.Controls.Add(this.cbxSyKthOd);
			this.Controls.Add(this.panel1);
			this.Name = "FrmKontrahenciDoMDF";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Przesłanie kontrahentów do serisu www.MojaDobraFirma.pl";
			this.Shown += new System.EventHandler(this.FrmKontrahenciDoMDF_Shown);
			((System.ComponentModel.ISupportInitialize)(this.dsxSlKth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsXNagObEwO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsFaktNagPoz)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbxSyKthDo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbxSyKthOd)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DSXSlKth dsxSlKth;
		private System.Windows.Forms.BindingSource bdsXNagObEwO;
		private DSFaktNagPoz dsFaktNagPoz;
		private Infra.Formy.InfraFormExtender ifeExtender;
		private Infra.Formy.InfraKthCombo cbxSyKthDo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cbSySlow;
		private System.Windows.Forms.Label lblSlad;
		private Infra.Formy.InfraKthCombo cbxSyKthOd;
		private System.Windows.Forms.Button btnAnuluj;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Panel panel1;
	}
}
