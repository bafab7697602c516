namespace Infra.NFK.ObceSystemy
{
    partial class FrmFKDokObceGrupyView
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

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Infra.NFK.ObceSystemy.FrmFKDokObceGrupyView));
            this.btnObiekty = new System.Windows.Forms.Button();
            this.bs = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.ObceSystemy.DSObceSystemy();
            this.btnDopisz = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelOKCancel = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lnkLabelKopiujDef = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelDopiszZmien = new System.Windows.Forms.Panel();
            this.btnSchematy = new System.Windows.Forms.Button();
            this.btnDataZmiany = new System.Windows.Forms.Button();
            this.btnUsun = new System.Windows.Forms.Button();
            this.btnZmien = new System.Windows.Forms.Button();
            this.btnKwoty = new System.Windows.Forms.Button();
            this.fxGridWykaz = new Infra.Formy.InfraFlexGrid();
            this.uc = new Infra.NFK.ObceSystemy.UCXIDokObceGrupy();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelOKCancel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelDopiszZmien.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fxGridWykaz)).BeginInit();
            this.SuspendLayout();
            // 
            // btnObiekty
            // 
            this.btnObiekty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnObiekty.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnObiekty.Location = new System.Drawing.Point(188, 37);
            this.btnObiekty.Name = "btnObiekty";
            this.btnObiekty.Size = new System.Drawing.Size(140, 23);
            this.btnObiekty.TabIndex = 7;
            this.btnObiekty.Text = "Specyfikacja &obiektów";
            this.btnObiekty.UseVisualStyleBackColor = true;
            this.btnObiekty.Click += new System.EventHandler(this.btnObiekty_Click);
            // 
            // bs
            // 
            this.bs.DataMember = "XIDokObceGrupy";
            this.bs.DataSource = this.ds;
            this.bs.Filter = "";
            this.bs.Sort = "";
            this.bs.CurrentItemChanged += new System.EventHandler(this.bs_CurrentItemChanged);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSObceSystemy";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnDopisz
            // 
            this.btnDopisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDopisz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDopisz.Location = new System.Drawing.Point(131, 7);
            this.btnDopisz.Name = "btnDopisz";
            this.btnDopisz.Size = new System.Drawing.Size(96, 23);
            this.btnDopisz.TabIndex = 5;
            this.btnDopisz.Text = "&Dopisz";
            this.btnDopisz.UseVisualStyleBackColor = true;
            this.btnDopisz.Click += new System.EventHandler(this.btnDopisz_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.fxGridWykaz);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.uc);
            this.panel1.Controls.Add(this.panelDopiszZmien);
            this.panel1.Controls.Add(this.panelOKCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(575, 744);
            this.panel1.TabIndex = 9;
            // 
            // panelOKCancel
            // 
            this.panelOKCancel.Controls.Add(this.btnAnuluj);
            this.panelOKCancel.Controls.Add(this.btnOK);
            this.panelOKCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelOKCancel.Location = new System.Drawing.Point(0, 707);
            this.panelOKCancel.Name = "panelOKCancel";
            this.panelOKCancel.Size = new System.Drawing.Size(575, 37);
            this.panelOKCancel.TabIndex = 7;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(491, 8);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 10;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(410, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lnkLabelKopiujDef);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(575, 20);
            this.panel3.TabIndex = 6;
            // 
            // lnkLabelKopiujDef
            // 
            this.lnkLabelKopiujDef.AutoSize = true;
            this.lnkLabelKopiujDef.Location = new System.Drawing.Point(344, 5);
            this.lnkLabelKopiujDef.Name = "lnkLabelKopiujDef";
            this.lnkLabelKopiujDef.Size = new System.Drawing.Size(188, 13);
            this.lnkLabelKopiujDef.TabIndex = 1;
            this.lnkLabelKopiujDef.TabStop = true;
            this.lnkLabelKopiujDef.Text = "Kopiuj definicje z poprzedniego okresu";
            this.lnkLabelKopiujDef.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLabelKopiujDef_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(27, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // panelDopiszZmien
            // 
            this.panelDopiszZmien.Controls.Add(this.btnSchematy);
            this.panelDopiszZmien.Controls.Add(this.btnDataZmiany);
            this.panelDopiszZmien.Controls.Add(this.btnUsun);
            this.panelDopiszZmien.Controls.Add(this.btnZmien);
            this.panelDopiszZmien.Controls.Add(this.btnObiekty);
            this.panelDopiszZmien.Controls.Add(this.btnDopisz);
            this.panelDopiszZmien.Controls.Add(this.btnKwoty);
            this.panelDopiszZmien.Controls.Add(this.infraFormExtender1);
            this.panelDopiszZmien.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDopiszZmien.Location = new System.Drawing.Point(0, 642);
            this.panelDopiszZmien.Name = "panelDopiszZmien";
            this.panelDopiszZmien.Size = new System.Drawing.Size(575, 65);
            this.panelDopiszZmien.TabIndex = 3;
            // 
            // btnSchematy
            // 
            this.btnSchematy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSchematy.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSchematy.Location = new System.Drawing.Point(12, 37);
            this.btnSchematy.Name = "btnSchematy";
            this.btnSchematy.Size = new System.Drawing.Size(170, 23);
            this.btnSchematy.TabIndex = 11;
            this.btnSchematy.Text = "Przydział  &rejestrów i schematów";
            this.btnSchematy.UseVisualStyleBackColor = true;
            this.btnSchematy.Click += new System.EventHandler(this.btnSchematy_Click);
            // 
            // btnDataZmiany
            // 
            this.btnDataZmiany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDataZmiany.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDataZmiany.Location = new System.Drawing.Point(12, 7);
            this.btnDataZmiany.Name = "btnDataZmiany";
            this.btnDataZmiany.Size = new System.Drawing.Size(113, 23);
            this.btnDataZmiany.TabIndex = 10;
            this.btnDataZmiany.Text = "&Nowa data zmiany";
            this.btnDataZmiany.UseVisualStyleBackColor = true;
            this.btnDataZmiany.Click += new System.EventHandler(this.btnDataZmiany_Click);
            // 
            // btnUsun
            // 
            this.btnUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUsun.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUsun.Location = new System.Drawing.Point(335, 8);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(96, 23);
            this.btnUsun.TabIndex = 9;
            this.btnUsun.Text = "&Usuń";
            this.btnUsun.UseVisualStyleBackColor = true;
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
            // 
            // btnZmien
            // 
            this.btnZmien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnZmien.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZmien.Location = new System.Drawing.Point(233, 8);
            this.btnZmien.Name = "btnZmien";
            this.btnZmien.Size = new System.Drawing.Size(96, 23);
            this.btnZmien.TabIndex = 8;
            this.btnZmien.Text = "&Zmień";
            this.btnZmien.UseVisualStyleBackColor = true;
            this.btnZmien.Click += new System.EventHandler(this.btnZmien_Click);
            // 
            // btnKwoty
            // 
            this.btnKwoty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnKwoty.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnKwoty.Location = new System.Drawing.Point(335, 37);
            this.btnKwoty.Name = "btnKwoty";
            this.btnKwoty.Size = new System.Drawing.Size(139, 23);
            this.btnKwoty.TabIndex = 4;
            this.btnKwoty.Text = "Specyfikacja &kwot";
            this.btnKwoty.UseVisualStyleBackColor = true;
            this.btnKwoty.Click += new System.EventHandler(this.btnKwoty_Click);
            // 
            // fxGridWykaz
            // 
            this.fxGridWykaz._PozwalajNaNiezaznaczoneWiersze = true;
            this.fxGridWykaz.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
            this.fxGridWykaz.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.None;
            this.fxGridWykaz.AutoSearchDelay = 5D;
            this.fxGridWykaz.ColumnInfo = resources.GetString("fxGridWykaz.ColumnInfo");
            this.fxGridWykaz.DataSource = this.bs;
            this.fxGridWykaz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fxGridWykaz.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fxGridWykaz.FiltrIgnorujKolumne = null;
            this.fxGridWykaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fxGridWykaz.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.fxGridWykaz.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.fxGridWykaz.Location = new System.Drawing.Point(0, 20);
            this.fxGridWykaz.Name = "fxGridWykaz";
            this.fxGridWykaz.OriginalFilter = "";
            this.fxGridWykaz.Rows.Count = 2;
            this.fxGridWykaz.Rows.DefaultSize = 17;
            this.fxGridWykaz.Rows.Fixed = 2;
            this.fxGridWykaz.Size = new System.Drawing.Size(575, 133);
            this.fxGridWykaz.StyleInfo = resources.GetString("fxGridWykaz.StyleInfo");
            this.fxGridWykaz.TabIndex = 4;
            // 
            // uc
            // 
            this.uc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.uc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.uc.Location = new System.Drawing.Point(0, 153);
            this.uc.Name = "uc";
            this.uc.Size = new System.Drawing.Size(575, 489);
            this.uc.TabIndex = 5;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(12, 23);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 6;
            this.infraFormExtender1.TabStop = false;
            this.infraFormExtender1.Visible = false;
            // 
            // FrmFKDokObceGrupyView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(575, 744);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.Name = "FrmFKDokObceGrupyView";
            this.ShowIcon = false;
            this.Text = "Wykaz grup dokumentów";
            this.Load += new System.EventHandler(this.FrmFKDokObceGrupyView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelOKCancel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelDopiszZmien.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fxGridWykaz)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnObiekty;
        private Infra.Formy.InfraFlexGrid fxGridWykaz;
        private System.Windows.Forms.BindingSource bs;
        private DSObceSystemy ds;
        private System.Windows.Forms.Button btnDopisz;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelDopiszZmien;
        private System.Windows.Forms.Button btnKwoty;
        private UCXIDokObceGrupy uc;
        private Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Button btnZmien;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lnkLabelKopiujDef;
        private System.Windows.Forms.Button btnUsun;
        private System.Windows.Forms.Button btnDataZmiany;
        private System.Windows.Forms.Button btnSchematy;
        private System.Windows.Forms.Panel panelOKCancel;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;



    }
}
