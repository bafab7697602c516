namespace Faktura
{
    partial class FrmListaKorekt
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmListaKorekt));
            this.dataDO = new Infra.Formy.InfraDateEdit();
            this.dataOD = new Infra.Formy.InfraDateEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPokaz = new System.Windows.Forms.Button();
            this.cbZaOkres = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.btnKSeF = new System.Windows.Forms.Button();
            this.infraForm5Buttons1 = new Infra.Formy.InfraForm5Buttons();
            this.checkFiltr = new System.Windows.Forms.CheckBox();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.grid = new Infra.Formy.InfraFlexGrid();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Faktura.DSFaktNagPoz();
            ((System.ComponentModel.ISupportInitialize)(this.dataDO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataOD)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.SuspendLayout();
            // 
            // dataDO
            // 
            this.dataDO._NazwaPola = "";
            this.dataDO._Wymagane = false;
            this.dataDO.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dataDO.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dataDO.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dataDO.CustomFormat = "dd-MM-yyyy";
            this.dataDO.DisplayFormat.CustomFormat = "dd-MM-yyyy";
            this.dataDO.DisplayFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(2));
            this.dataDO.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(208));
            this.dataDO.DisplayFormat.NullText = "        ";
            this.dataDO.EditFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(2));
            this.dataDO.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.dataDO.EmptyAsNull = true;
            this.dataDO.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dataDO.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.dataDO.Location = new System.Drawing.Point(302, 21);
            this.dataDO.Name = "dataDO";
            this.dataDO.Size = new System.Drawing.Size(101, 21);
            this.dataDO.TabIndex = 4;
            this.dataDO.Tag = null;
            this.dataDO.Value = new System.DateTime(((long)(0)));
            this.dataDO.ValueNullable = new System.DateTime(((long)(0)));
            this.dataDO.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(2));
            this.dataDO.ValueChanged += new System.EventHandler(this.dataDO_ValueChanged);
            // 
            // dataOD
            // 
            this.dataOD._NazwaPola = "";
            this.dataOD._Wymagane = false;
            this.dataOD.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.dataOD.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dataOD.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dataOD.CustomFormat = "dd-MM-yyyy";
            this.dataOD.DisplayFormat.CustomFormat = "dd-MM-yyyy";
            this.dataOD.DisplayFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(2));
            this.dataOD.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(208));
            this.dataOD.DisplayFormat.NullText = "        ";
            this.dataOD.EditFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(2));
            this.dataOD.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.dataOD.EmptyAsNull = true;
            this.dataOD.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dataOD.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.dataOD.Location = new System.Drawing.Point(183, 21);
            this.dataOD.Name = "dataOD";
            this.dataOD.Size = new System.Drawing.Size(101, 21);
            this.dataOD.TabIndex = 3;
            this.dataOD.Tag = null;
            this.dataOD.Value = new System.DateTime(((long)(0)));
            this.dataOD.ValueNullable = new System.DateTime(((long)(0)));
            this.dataOD.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(2));
            this.dataOD.ValueChanged += new System.EventHandler(this.dataOD_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dataDO);
            this.panel1.Controls.Add(this.dataOD);
            this.panel1.Controls.Add(this.btnPokaz);
            this.panel1.Controls.Add(this.cbZaOkres);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1412, 65);
            this.panel1.TabIndex = 5;
            // 
            // btnPokaz
            // 
            this.btnPokaz.Image = global::Faktura.Properties.Resources.button_Edycja;
            this.btnPokaz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPokaz.Location = new System.Drawing.Point(523, 20);
            this.btnPokaz.Name = "btnPokaz";
            this.btnPokaz.Size = new System.Drawing.Size(95, 24);
            this.btnPokaz.TabIndex = 10;
            this.btnPokaz.Text = "&Odśwież";
            this.btnPokaz.UseVisualStyleBackColor = true;
            this.btnPokaz.Visible = false;
            this.btnPokaz.Click += new System.EventHandler(this.btnPokaz_Click);
            // 
            // cbZaOkres
            // 
            this.cbZaOkres.AutoSize = true;
            this.cbZaOkres.Checked = true;
            this.cbZaOkres.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbZaOkres.Location = new System.Drawing.Point(18, 25);
            this.cbZaOkres.Name = "cbZaOkres";
            this.cbZaOkres.Size = new System.Drawing.Size(162, 17);
            this.cbZaOkres.TabIndex = 2;
            this.cbZaOkres.Text = "Wystawione w okresie od-do";
            this.cbZaOkres.UseVisualStyleBackColor = true;
            this.cbZaOkres.CheckedChanged += new System.EventHandler(this.cbZaOkres_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.btnKSeF);
            this.panel2.Controls.Add(this.infraForm5Buttons1);
            this.panel2.Controls.Add(this.checkFiltr);
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 488);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1412, 58);
            this.panel2.TabIndex = 21;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Image = global::Faktura.Properties.Resources.Web_Download;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.Location = new System.Drawing.Point(626, 18);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(152, 23);
            this.button1.TabIndex = 31;
            this.button1.Text = "Pobierz numery KSeF";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnKSeF
            // 
            this.btnKSeF.Image = global::Faktura.Properties.Resources.Web_Download;
            this.btnKSeF.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnKSeF.Location = new System.Drawing.Point(784, 18);
            this.btnKSeF.Name = "btnKSeF";
            this.btnKSeF.Size = new System.Drawing.Size(152, 23);
            this.btnKSeF.TabIndex = 29;
            this.btnKSeF.Text = "Prześlij do KSeF";
            this.btnKSeF.UseVisualStyleBackColor = true;
            this.btnKSeF.Click += new System.EventHandler(this.btnKSeF_Click);
            // 
            // infraForm5Buttons1
            // 
            this.infraForm5Buttons1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.infraForm5Buttons1.BtnDopisz.Image = global::Faktura.Properties.Resources.Dopisywanie;
            this.infraForm5Buttons1.BtnDopisz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.infraForm5Buttons1.BtnDopisz.Location = new System.Drawing.Point(59, 0);
            this.infraForm5Buttons1.BtnDopisz.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.infraForm5Buttons1.BtnDopisz.Name = "btnDopisz";
            this.infraForm5Buttons1.BtnDopisz.Size = new System.Drawing.Size(95, 24);
            this.infraForm5Buttons1.BtnDopisz.TabIndex = 2;
            this.infraForm5Buttons1.BtnDopisz.Text = "&Dopisz";
            this.infraForm5Buttons1.BtnDopisz.UseVisualStyleBackColor = true;
            this.infraForm5Buttons1.BtnDrukuj.Image = global::Faktura.Properties.Resources.Drukowanie;
            this.infraForm5Buttons1.BtnDrukuj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.infraForm5Buttons1.BtnDrukuj.Location = new System.Drawing.Point(361, 0);
            this.infraForm5Buttons1.BtnDrukuj.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.infraForm5Buttons1.BtnDrukuj.Name = "btnDrukuj";
            this.infraForm5Buttons1.BtnDrukuj.Size = new System.Drawing.Size(95, 24);
            this.infraForm5Buttons1.BtnDrukuj.TabIndex = 5;
            this.infraForm5Buttons1.BtnDrukuj.Text = "D&rukuj";
            this.infraForm5Buttons1.BtnDrukuj.UseVisualStyleBackColor = true;
            this.infraForm5Buttons1.BtnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.infraForm5Buttons1.BtnOk.ImageIndex = 0;
            this.infraForm5Buttons1.BtnOk.Location = new System.Drawing.Point(323, 29);
            this.infraForm5Buttons1.BtnOk.Margin = new System.Windows.Forms.Padding(0);
            this.infraForm5Buttons1.BtnOk.Name = "btnOk";
            this.infraForm5Buttons1.BtnOk.TabIndex = 1;
            this.infraForm5Buttons1.BtnOk.Text = "&OK";
            this.infraForm5Buttons1.BtnOk.UseVisualStyleBackColor = true;
            this.infraForm5Buttons1.BtnOk.Visible = false;
            this.infraForm5Buttons1.BtnOkVisible = false;
            this.infraForm5Buttons1.BtnUsun.Image = global::Faktura.Properties.Resources.Usuwanie;
            this.infraForm5Buttons1.BtnUsun.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.infraForm5Buttons1.BtnUsun.Location = new System.Drawing.Point(261, 0);
            this.infraForm5Buttons1.BtnUsun.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.infraForm5Buttons1.BtnUsun.Name = "btnUsun";
            this.infraForm5Buttons1.BtnUsun.Size = new System.Drawing.Size(95, 24);
            this.infraForm5Buttons1.BtnUsun.TabIndex = 4;
            this.infraForm5Buttons1.BtnUsun.Text = "&Usuń";
            this.infraForm5Buttons1.BtnUsun.UseVisualStyleBackColor = true;
            this.infraForm5Buttons1.BtnZmien.Image = global::Faktura.Properties.Resources.Modyfikacja;
            this.infraForm5Buttons1.BtnZmien.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.infraForm5Buttons1.BtnZmien.Location = new System.Drawing.Point(160, 0);
            this.infraForm5Buttons1.BtnZmien.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.infraForm5Buttons1.BtnZmien.Name = "btnZmien";
            this.infraForm5Buttons1.BtnZmien.Size = new System.Drawing.Size(95, 24);
            this.infraForm5Buttons1.BtnZmien.TabIndex = 3;
            this.infraForm5Buttons1.BtnZmien.Text = "&Zmień";
            this.infraForm5Buttons1.BtnZmien.UseVisualStyleBackColor = true;
            this.infraForm5Buttons1.Location = new System.Drawing.Point(939, 17);
            this.infraForm5Buttons1.Margin = new System.Windows.Forms.Padding(0);
            this.infraForm5Buttons1.Name = "infraForm5Buttons1";
            this.infraForm5Buttons1.Size = new System.Drawing.Size(456, 24);
            this.infraForm5Buttons1.TabIndex = 13;
            this.infraForm5Buttons1.DopiszClick += new System.EventHandler(this.infraForm5Buttons1_DopiszClick);
            this.infraForm5Buttons1.ZmienClick += new System.EventHandler(this.infraForm5Buttons1_ZmienClick);
            this.infraForm5Buttons1.UsunClick += new System.EventHandler(this.infraForm5Buttons1_UsunClick);
            this.infraForm5Buttons1.DrukujClick += new System.EventHandler(this.infraForm5Buttons1_DrukujClick);
            // 
            // checkFiltr
            // 
            this.checkFiltr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkFiltr.AutoSize = true;
            this.checkFiltr.Location = new System.Drawing.Point(32, 22);
            this.checkFiltr.Name = "checkFiltr";
            this.checkFiltr.Size = new System.Drawing.Size(42, 17);
            this.checkFiltr.TabIndex = 12;
            this.checkFiltr.Text = "Filtr";
            this.checkFiltr.UseVisualStyleBackColor = true;
            this.checkFiltr.CheckedChanged += new System.EventHandler(this.checkFiltr_CheckedChanged);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.infraFormExtender1.Location = new System.Drawing.Point(152, 15);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 11;
            this.infraFormExtender1.TabStop = false;
            // 
            // grid
            // 
            this.grid.AllowEditing = true;
            this.grid.AutoSearchDelay = 5D;
            this.grid.ColumnInfo = resources.GetString("grid.ColumnInfo");
            this.grid.DataSource = this.bds;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.FiltrIgnorujKolumne = null;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.grid.Location = new System.Drawing.Point(0, 65);
            this.grid.Name = "grid";
            this.grid.OriginalFilter = "";
            this.grid.Rows.Count = 2;
            this.grid.Rows.DefaultSize = 17;
            this.grid.Rows.Fixed = 2;
            this.grid.Size = new System.Drawing.Size(1412, 423);
            this.grid.StyleInfo = resources.GetString("grid.StyleInfo");
            this.grid.TabIndex = 22;
            // 
            // bds
            // 
            this.bds.DataMember = "FAKorNag";
            this.bds.DataSource = this.ds;
            this.bds.CurrentChanged += new System.EventHandler(this.bds_CurrentChanged);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSFaktNagPoz";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // FrmListaKorekt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1412, 546);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FrmListaKorekt";
            this.Text = "Lista korekt";
            this.Load += new System.EventHandler(this.FrmListaKorekt_Load);
            this.Shown += new System.EventHandler(this.FrmListaKorekt_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataDO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataOD)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.ResumeLayout(false);

        }

        private DSFaktNagPoz ds;
        private Infra.Formy.InfraDateEdit dataDO;
        private Infra.Formy.InfraDateEdit dataOD;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnPokaz;
        private System.Windows.Forms.CheckBox cbZaOkres;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnKSeF;
        private Infra.Formy.InfraForm5Buttons infraForm5Buttons1;
        private System.Windows.Forms.CheckBox checkFiltr;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private Infra.Formy.InfraFlexGrid grid;
        private System.Windows.Forms.BindingSource bds;
        private System.Windows.Forms.Button button1;
    }
}
