namespace Infra.NFK.ObceSystemy
{
	partial class FrmFKDokObceDoDekretacji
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFKDokObceDoDekretacji));
			this.ds = new Infra.NFK.ObceSystemy.DSObceSystemy();
			this.bs = new System.Windows.Forms.BindingSource(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnKlasyf = new System.Windows.Forms.Button();
			this.btnDekretuj = new System.Windows.Forms.Button();
			this.btnPrzywroc = new System.Windows.Forms.Button();
			this.fxGridWykaz = new Infra.Formy.InfraFlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fxGridWykaz)).BeginInit();
			this.SuspendLayout();
			// 
			// ds
			// 
			this.ds.DataSetName = "DSObceSystemy";
			this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// bs
			// 
			this.bs.DataMember = "XIDokNagDoD";
			this.bs.DataSource = this.ds;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(644, 27);
			this.panel1.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label1.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnKlasyf);
			this.panel2.Controls.Add(this.btnDekretuj);
			this.panel2.Controls.Add(this.btnPrzywroc);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 209);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(644, 34);
			this.panel2.TabIndex = 7;
			// 
			// btnKlasyf
			// 
			this.btnKlasyf.Location = new System.Drawing.Point(27, 6);
			this.btnKlasyf.Name = "btnKlasyf";
			this.btnKlasyf.Size = new System.Drawing.Size(200, 23);
			this.btnKlasyf.TabIndex = 9;
			this.btnKlasyf.Text = "Sprawdź symbole klasyfikacji kwot";
			this.btnKlasyf.UseVisualStyleBackColor = true;
			this.btnKlasyf.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnDekretuj
			// 
			this.btnDekretuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDekretuj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnDekretuj.Location = new System.Drawing.Point(439, 6);
			this.btnDekretuj.Name = "btnDekretuj";
			this.btnDekretuj.Size = new System.Drawing.Size(200, 23);
			this.btnDekretuj.TabIndex = 11;
			this.btnDekretuj.Text = "&Dekretuj wszystkie niezadekretowane";
			this.btnDekretuj.UseVisualStyleBackColor = true;
			this.btnDekretuj.Click += new System.EventHandler(this.btnDekretuj_Click);
			// 
			// btnPrzywroc
			// 
			this.btnPrzywroc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrzywroc.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnPrzywroc.Location = new System.Drawing.Point(233, 6);
			this.btnPrzywroc.Name = "btnPrzywroc";
			this.btnPrzywroc.Size = new System.Drawing.Size(200, 23);
			this.btnPrzywroc.TabIndex = 10;
			this.btnPrzywroc.Text = "&Przywróć dokument do dekretacji";
			this.btnPrzywroc.UseVisualStyleBackColor = true;
			this.btnPrzywroc.Click += new System.EventHandler(this.btnPrzywroc_Click);
			// 
			// fxGridWykaz
			// 
			this.fxGridWykaz._PozwalajNaNiezaznaczoneWiersze = true;
			this.fxGridWykaz.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Free;
			this.fxGridWykaz.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.None;
			this.fxGridWykaz.AutoSearchDelay = 5D;
			this.fxGridWykaz.ColumnInfo = resources.GetString("fxGridWykaz.ColumnInfo");
			this.fxGridWykaz.DataSource = this.bs;
			this.fxGridWykaz.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fxGridWykaz.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.fxGridWykaz.FiltrIgnorujKolumne = null;
			this.fxGridWykaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.fxGridWykaz.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.fxGridWykaz.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.fxGridWykaz.Location = new System.Drawing.Point(0, 27);
			this.fxGridWykaz.Name = "fxGridWykaz";
			this.fxGridWykaz.OriginalFilter = "";
			this.fxGridWykaz.Rows.Count = 2;
			this.fxGridWykaz.Rows.DefaultSize = 17;
			this.fxGridWykaz.Rows.Fixed = 2;
			this.fxGridWykaz.Size = new System.Drawing.Size(644, 182);
			this.fxGridWykaz.StyleInfo = resources.GetString("fxGridWykaz.StyleInfo");
			this.fxGridWykaz.TabIndex = 8;
			// 
			// FrmFKDokObceDoDekretacji
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(644, 243);
			this.Controls.Add(this.fxGridWykaz);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmFKDokObceDoDekretacji";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Dokumenty do dekretacji";
			this.Load += new System.EventHandler(this.FrmFKDokObceDoDekretacji_Load);
			this.Shown += new System.EventHandler(this.FrmFKDokObceDoDekretacji_Shown);
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fxGridWykaz)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.BindingSource bs;
		private DSObceSystemy ds;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private Infra.Formy.InfraFlexGrid fxGridWykaz;
		private System.Windows.Forms.Button btnDekretuj;
		private System.Windows.Forms.Button btnPrzywroc;
		private System.Windows.Forms.Button btnKlasyf;
	}
}
