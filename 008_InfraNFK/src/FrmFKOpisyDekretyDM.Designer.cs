namespace Infra.NFK
{
	partial class FrmFKOpisyDekretyDM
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnuluj = new System.Windows.Forms.Button();
			this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
			this.Treść = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtTresc = new Infra.Formy.InfraTextBox();
			this.cmbRejestr = new Infra.Formy.InfraCombo();
			this.bdsRejestry = new System.Windows.Forms.BindingSource(this.components);
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkDokument = new Infra.Formy.InfraCheckBox();
			this.chkDekret = new Infra.Formy.InfraCheckBox();
			this.chkDowod = new Infra.Formy.InfraCheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.Treść.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTresc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsRejestry)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Controls.Add(this.btnAnuluj);
			this.panel1.Controls.Add(this.infraFormExtender1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 271);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(607, 37);
			this.panel1.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
			this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOK.Location = new System.Drawing.Point(439, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnAnuluj
			// 
			this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
			this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnAnuluj.Location = new System.Drawing.Point(520, 6);
			this.btnAnuluj.Name = "btnAnuluj";
			this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
			this.btnAnuluj.TabIndex = 1;
			this.btnAnuluj.Text = "&Anuluj";
			this.btnAnuluj.UseVisualStyleBackColor = true;
			// 
			// infraFormExtender1
			// 
			this.infraFormExtender1.Location = new System.Drawing.Point(0, 6);
			this.infraFormExtender1.Name = "infraFormExtender1";
			this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
			this.infraFormExtender1.SupressKeyEvents = false;
			this.infraFormExtender1.TabIndex = 2;
			this.infraFormExtender1.TabStop = false;
			// 
			// Treść
			// 
			this.Treść.Controls.Add(this.label3);
			this.Treść.Controls.Add(this.label1);
			this.Treść.Controls.Add(this.txtTresc);
			this.Treść.Controls.Add(this.cmbRejestr);
			this.Treść.Dock = System.Windows.Forms.DockStyle.Top;
			this.Treść.Location = new System.Drawing.Point(8, 8);
			this.Treść.Name = "Treść";
			this.Treść.Size = new System.Drawing.Size(591, 151);
			this.Treść.TabIndex = 0;
			this.Treść.TabStop = false;
			this.Treść.Text = "Treść opisu";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(31, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Opis:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Rejestr:";
			// 
			// txtTresc
			// 
			this.txtTresc._ErrorText = "Proszę wypełnić poprawną wartością.";
			this.txtTresc._NazwaPola = "Opis";
			this.txtTresc._PoleWymagane = true;
			this.txtTresc._PowiekszajPierwszaLitere = false;
			this.txtTresc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTresc.EditMask = null;
			this.txtTresc.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
			this.txtTresc.ErrorInfo.ErrorMessageCaption = "Błąd maski";
			this.txtTresc.ErrorInfo.ShowErrorMessage = false;
			this.txtTresc.Location = new System.Drawing.Point(87, 49);
			this.txtTresc.MaxLength = 255;
			this.txtTresc.Multiline = true;
			this.txtTresc.Name = "txtTresc";
			this.txtTresc.NullText = null;
			this.txtTresc.Size = new System.Drawing.Size(481, 84);
			this.txtTresc.TabIndex = 3;
			this.txtTresc.Tag = null;
			this.txtTresc.Value = "";
			// 
			// cmbRejestr
			// 
			this.cmbRejestr._NazwaPola = "Rejestr";
			this.cmbRejestr._PierwszaWartosc = -1;
			this.cmbRejestr._Wymagane = true;
			this.cmbRejestr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbRejestr.BtnSzukajVisible = true;
			this.cmbRejestr.DataSource = this.bdsRejestry;
			this.cmbRejestr.DisplayMember = "KodIOpis";
			this.cmbRejestr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRejestr.FormattingEnabled = true;
			this.cmbRejestr.Location = new System.Drawing.Point(87, 16);
			this.cmbRejestr.Name = "cmbRejestr";
			this.cmbRejestr.NullText = null;
			this.cmbRejestr.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbRejestr.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbRejestr.Size = new System.Drawing.Size(481, 21);
			this.cmbRejestr.TabIndex = 1;
			this.cmbRejestr.ValueMember = "Kod";
			this.cmbRejestr.BtnSzukajClick += new System.EventHandler(this.cmbRejestr_BtnSzukajClick);
			// 
			// bdsRejestry
			// 
			this.bdsRejestry.DataSource = typeof(Infra.Typy.KodOpis);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkDokument);
			this.groupBox2.Controls.Add(this.chkDekret);
			this.groupBox2.Controls.Add(this.chkDowod);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(8, 159);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(591, 101);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Charakterystyka wykorzystania opisu";
			// 
			// chkDokument
			// 
			this.chkDokument._NazwaPola = "";
			this.chkDokument.AutoSize = true;
			this.chkDokument.Checked = true;
			this.chkDokument.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDokument.Location = new System.Drawing.Point(87, 69);
			this.chkDokument.Name = "chkDokument";
			this.chkDokument.ReadOnly = false;
			this.chkDokument.Size = new System.Drawing.Size(176, 17);
			this.chkDokument.TabIndex = 2;
			this.chkDokument.Text = "Opis dostępny przy dokumencie";
			this.chkDokument.UseVisualStyleBackColor = true;
			// 
			// chkDekret
			// 
			this.chkDekret._NazwaPola = "";
			this.chkDekret.AutoSize = true;
			this.chkDekret.Checked = true;
			this.chkDekret.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDekret.Location = new System.Drawing.Point(87, 46);
			this.chkDekret.Name = "chkDekret";
			this.chkDekret.ReadOnly = false;
			this.chkDekret.Size = new System.Drawing.Size(159, 17);
			this.chkDekret.TabIndex = 1;
			this.chkDekret.Text = "Opis dostępny przy dekrecie";
			this.chkDekret.UseVisualStyleBackColor = true;
			// 
			// chkDowod
			// 
			this.chkDowod._NazwaPola = "";
			this.chkDowod.AutoSize = true;
			this.chkDowod.Checked = true;
			this.chkDowod.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDowod.Location = new System.Drawing.Point(87, 23);
			this.chkDowod.Name = "chkDowod";
			this.chkDowod.ReadOnly = false;
			this.chkDowod.Size = new System.Drawing.Size(267, 17);
			this.chkDowod.TabIndex = 0;
			this.chkDowod.Text = "Opis dostępny przy nagłówku dowodu księgowego";
			this.chkDowod.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.groupBox2);
			this.panel2.Controls.Add(this.Treść);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(8);
			this.panel2.Size = new System.Drawing.Size(607, 271);
			this.panel2.TabIndex = 0;
			// 
			// FrmFKOpisyDekretyDM
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAnuluj;
			this.ClientSize = new System.Drawing.Size(607, 308);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmFKOpisyDekretyDM";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FK Wykaz opisów dekretów, dowodów, dokumentów - ";
			this.Load += new System.EventHandler(this.FrmFKOpisyDekretyDM_Load);
			this.Shown += new System.EventHandler(this.FrmFKOpisyDekretyDM_Shown);
			this.panel1.ResumeLayout(false);
			this.Treść.ResumeLayout(false);
			this.Treść.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTresc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsRejestry)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox Treść;
		private Infra.Formy.InfraTextBox txtTresc;
		private Infra.Formy.InfraCombo cmbRejestr;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private Infra.Formy.InfraCheckBox chkDekret;
		private Infra.Formy.InfraCheckBox chkDowod;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnuluj;
		private Infra.Formy.InfraFormExtender infraFormExtender1;
		private Infra.Formy.InfraCheckBox chkDokument;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.BindingSource bdsRejestry;
	}
}
