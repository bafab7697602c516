namespace Faktura.Integracje
{
	partial class FrmWczytajFakturyMDF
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
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lblSlad = new System.Windows.Forms.Label();
			this.btnAnuluj = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tbxRejestr = new System.Windows.Forms.TextBox();
			this.tbxMies = new System.Windows.Forms.TextBox();
			this.tbxRok = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dsxSlKth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsXNagObEwO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsFaktNagPoz)).BeginInit();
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
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(167, 38);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(55, 13);
			this.label4.TabIndex = 183;
			this.label4.Text = "Mies / rok";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(167, 9);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(70, 13);
			this.label7.TabIndex = 182;
			this.label7.Text = "Rejestr faktur";
			// 
			// lblSlad
			// 
			this.lblSlad.AutoSize = true;
			this.lblSlad.Location = new System.Drawing.Point(167, 73);
			this.lblSlad.Name = "lblSlad";
			this.lblSlad.Size = new System.Drawing.Size(26, 13);
			this.lblSlad.TabIndex = 181;
			this.lblSlad.Text = "ślad";
			// 
			// btnAnuluj
			// 
			this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnuluj.Image = global::Faktura.Properties.Resources.button_Anuluj;
			this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnAnuluj.Location = new System.Drawing.Point(459, 10);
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
			this.btnOk.Location = new System.Drawing.Point(359, 10);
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
			this.panel1.Location = new System.Drawing.Point(0, 95);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(561, 49);
			this.panel1.TabIndex = 180;
			// 
			// tbxRejestr
			// 
			this.tbxRejestr.Location = new System.Drawing.Point(277, 6);
			this.tbxRejestr.Name = "tbxRejestr";
			this.tbxRejestr.Size = new System.Drawing.Size(100, 20);
			this.tbxRejestr.TabIndex = 184;
			this.tbxRejestr.Text = "SADM";
			// 
			// tbxMies
			// 
			this.tbxMies.Location = new System.Drawing.Point(277, 35);
			this.tbxMies.Name = "tbxMies";
			this.tbxMies.Size = new System.Drawing.Size(30, 20);
			this.tbxMies.TabIndex = 185;
			// 
			// tbxRok
			// 
			this.tbxRok.Location = new System.Drawing.Point(328, 35);
			this.tbxRok.Name = "tbxRok";
			this.tbxRok.Size = new System.Drawing.Size(49, 20);
			this.tbxRok.TabIndex = 186;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(310, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(12, 13);
			this.label1.TabIndex = 187;
			this.label1.Text = "/";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(133, 13);
			this.label2.TabIndex = 188;
			this.label2.Text = "Pobranie faktur z MDF dla:";
			// 
			// FrmWczytajFakturyMDF
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(561, 144);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbxRok);
			this.Controls.Add(this.tbxMies);
			this.Controls.Add(this.tbxRejestr);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.lblSlad);
			this.Controls.Add(this.panel1);
			this.Name = "FrmWczytajFakturyMDF";
			this.Text = "FrmWczytajFakturyMDF";
			this.Shown += new System.EventHandler(this.FrmWczytajFakturyMDF_Shown);
			((System.ComponentModel.ISupportInitialize)(this.dsxSlKth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsXNagObEwO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsFaktNagPoz)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DSXSlKth dsxSlKth;
		private System.Windows.Forms.BindingSource bdsXNagObEwO;
		private DSFaktNagPoz dsFaktNagPoz;
		private Infra.Formy.InfraFormExtender ifeExtender;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblSlad;
		private System.Windows.Forms.Button btnAnuluj;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox tbxRejestr;
		private System.Windows.Forms.TextBox tbxMies;
		private System.Windows.Forms.TextBox tbxRok;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
	}
}
