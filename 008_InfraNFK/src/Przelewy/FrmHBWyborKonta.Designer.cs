#pragma warning disable 1591

namespace Infra.NFK.Przelewy
{
    partial class FrmHBWyborKonta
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
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHBWyborKonta));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlParametry = new System.Windows.Forms.Panel();
            this.txtKontoBankoweOpis = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgKonta = new Infra.Formy.InfraFlexGrid();
            this.bdsKonta = new System.Windows.Forms.BindingSource(this.components);
            this.dsPrzelewy = new Infra.NFK.Przelewy.DSDysponowaniePrzelewow();
            this.panel2 = new System.Windows.Forms.Panel();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.pnlParametry.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKonta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKonta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsPrzelewy)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlParametry);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(834, 179);
            this.panel1.TabIndex = 0;
            // 
            // pnlParametry
            // 
            this.pnlParametry.Controls.Add(this.txtKontoBankoweOpis);
            this.pnlParametry.Controls.Add(this.label1);
            this.pnlParametry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParametry.Location = new System.Drawing.Point(381, 0);
            this.pnlParametry.Name = "pnlParametry";
            this.pnlParametry.Size = new System.Drawing.Size(453, 179);
            this.pnlParametry.TabIndex = 1;
            this.pnlParametry.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlParametry_Paint);
            // 
            // txtKontoBankoweOpis
            // 
            this.txtKontoBankoweOpis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKontoBankoweOpis.Location = new System.Drawing.Point(165, 3);
            this.txtKontoBankoweOpis.Multiline = true;
            this.txtKontoBankoweOpis.Name = "txtKontoBankoweOpis";
            this.txtKontoBankoweOpis.ReadOnly = true;
            this.txtKontoBankoweOpis.Size = new System.Drawing.Size(276, 48);
            this.txtKontoBankoweOpis.TabIndex = 1;
            this.txtKontoBankoweOpis.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Konto bankowe:";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgKonta);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(381, 179);
            this.panel4.TabIndex = 0;
            // 
            // dgKonta
            // 
            this.dgKonta.AutoSearchDelay = 5D;
            this.dgKonta.ColumnInfo = resources.GetString("dgKonta.ColumnInfo");
            this.dgKonta.DataSource = this.bdsKonta;
            this.dgKonta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgKonta.FiltrIgnorujKolumne = null;
            this.dgKonta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgKonta.Location = new System.Drawing.Point(0, 0);
            this.dgKonta.Name = "dgKonta";
            this.dgKonta.OriginalFilter = "";
            this.dgKonta.Rows.Count = 2;
            this.dgKonta.Rows.DefaultSize = 17;
            this.dgKonta.Rows.Fixed = 2;
            this.dgKonta.Size = new System.Drawing.Size(381, 179);
            this.dgKonta.StyleInfo = resources.GetString("dgKonta.StyleInfo");
            this.dgKonta.TabIndex = 0;
            this.dgKonta.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.dgKonta_BeforeRowColChange);
            // 
            // bdsKonta
            // 
            this.bdsKonta.DataMember = "XKontaBankowe";
            this.bdsKonta.DataSource = this.dsPrzelewy;
            this.bdsKonta.CurrentChanged += new System.EventHandler(this.bdsKonta_CurrentChanged);
            this.bdsKonta.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bdsKonta_ListChanged);
            // 
            // dsPrzelewy
            // 
            this.dsPrzelewy.DataSetName = "DSDysponowaniePrzelewow";
            this.dsPrzelewy.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Controls.Add(this.btnAnuluj);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 179);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(834, 36);
            this.panel2.TabIndex = 1;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(12, 6);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 2;
            this.infraFormExtender1.TabStop = false;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(747, 6);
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
            this.btnOK.Location = new System.Drawing.Point(666, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmHBWyborKonta
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(834, 215);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHBWyborKonta";
            this.Text = "Wybór konta";
            this.Load += new System.EventHandler(this.FrmHBWyborKonta_Load);
            this.panel1.ResumeLayout(false);
            this.pnlParametry.ResumeLayout(false);
            this.pnlParametry.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgKonta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKonta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsPrzelewy)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlParametry;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private Formy.InfraFlexGrid dgKonta;
        private System.Windows.Forms.TextBox txtKontoBankoweOpis;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource bdsKonta;
        private Formy.InfraFormExtender infraFormExtender1;
        private DSDysponowaniePrzelewow dsPrzelewy;
    }
}
#pragma warning restore 1591
