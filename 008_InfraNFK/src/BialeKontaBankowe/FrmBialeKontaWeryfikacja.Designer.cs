using Infra.Formy;
using Infra.NFK.Properties;
namespace Infra.NFK.BialeKontaBankowe
{
    partial class FrmBialeKontaWeryfikacja
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBialeKontaWeryfikacja));
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtTytul = new Infra.Formy.InfraTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgMain = new Infra.Formy.InfraFlexGrid();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.dsxBialeKontaRaport1 = new Infra.XInfra.DSXBialeKontaRaport();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dbtnSprawdz = new Infra.Formy.DropDownButton();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTytul)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsxBialeKontaRaport1)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtTytul);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(745, 45);
            this.panel1.TabIndex = 0;
            // 
            // txtTytul
            // 
            this.txtTytul._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtTytul._NazwaPola = "Tytuł";
            this.txtTytul._PoleWymagane = false;
            this.txtTytul._PowiekszajPierwszaLitere = false;
            this.txtTytul.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTytul.EditMask = null;
            this.txtTytul.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtTytul.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtTytul.ErrorInfo.ShowErrorMessage = false;
            this.txtTytul.Location = new System.Drawing.Point(91, 12);
            this.txtTytul.Name = "txtTytul";
            this.txtTytul.NullText = null;
            this.txtTytul.Size = new System.Drawing.Size(627, 20);
            this.txtTytul.TabIndex = 3;
            this.txtTytul.Tag = null;
            this.txtTytul.Value = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tytuł raportu:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgMain);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 45);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(745, 337);
            this.panel2.TabIndex = 1;
            // 
            // dgMain
            // 
            this.dgMain.AllowEditing = true;
            this.dgMain.AutoSearchDelay = 5D;
            this.dgMain.ColumnInfo = resources.GetString("dgMain.ColumnInfo");
            this.dgMain.DataSource = this.bds;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.FiltrIgnorujKolumne = null;
            this.dgMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgMain.Location = new System.Drawing.Point(0, 0);
            this.dgMain.Name = "dgMain";
            this.dgMain.OriginalFilter = "";
            this.dgMain.Rows.Count = 2;
            this.dgMain.Rows.DefaultSize = 17;
            this.dgMain.Rows.Fixed = 2;
            this.dgMain.Size = new System.Drawing.Size(745, 337);
            this.dgMain.StyleInfo = resources.GetString("dgMain.StyleInfo");
            this.dgMain.TabIndex = 0;
            // 
            // bds
            // 
            this.bds.DataMember = "XBialeKontaRaport";
            this.bds.DataSource = this.dsxBialeKontaRaport1;
            // 
            // dsxBialeKontaRaport1
            // 
            this.dsxBialeKontaRaport1.DataSetName = "DSXBialeKontaRaport";
            this.dsxBialeKontaRaport1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dbtnSprawdz);
            this.panel3.Controls.Add(this.btnDrukuj);
            this.panel3.Controls.Add(this.infraFormExtender1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 382);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(745, 37);
            this.panel3.TabIndex = 2;
            // 
            // dbtnSprawdz
            // 
            this.dbtnSprawdz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dbtnSprawdz.ButtonText = "Sprawdź";
            this.dbtnSprawdz.Commands = new string[] {
        "Sprawdź nieznane",
        "Sprawdź wszystkie"};
            this.dbtnSprawdz.Image = global::Infra.NFK.Properties.Resources.biala_ksiega2;
            this.dbtnSprawdz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dbtnSprawdz.Location = new System.Drawing.Point(608, 6);
            this.dbtnSprawdz.Name = "dbtnSprawdz";
            this.dbtnSprawdz.Size = new System.Drawing.Size(125, 23);
            this.dbtnSprawdz.TabIndex = 3;
            this.dbtnSprawdz.Text = "Sprawdź";
            this.dbtnSprawdz.UseVisualStyleBackColor = true;
            this.dbtnSprawdz.CommandClick += new Infra.Formy.DropDownButton.DropDownClick(this.dbtnSprawdz_CommandClick);
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrukuj.Image = global::Infra.NFK.Properties.Resources.Drukowanie;
            this.btnDrukuj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDrukuj.Location = new System.Drawing.Point(477, 6);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(125, 23);
            this.btnDrukuj.TabIndex = 2;
            this.btnDrukuj.Text = "&Drukuj";
            this.btnDrukuj.UseVisualStyleBackColor = true;
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(3, 6);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 0;
            this.infraFormExtender1.TabStop = false;
            // 
            // FrmBialeKontaWeryfikacja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 419);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Name = "FrmBialeKontaWeryfikacja";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Weryfikacja kont bankowych z białą listą";
            this.Load += new System.EventHandler(this.FrmBialaKsiegaWeryfikacja_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTytul)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsxBialeKontaRaport1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private InfraFlexGrid dgMain;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource bds;
        private InfraTextBox txtTytul;
        private System.Windows.Forms.Button btnDrukuj;
        private Infra.XInfra.DSXBialeKontaRaport dsxBialeKontaRaport1;
        private Infra.Formy.DropDownButton dbtnSprawdz;
    }
}
