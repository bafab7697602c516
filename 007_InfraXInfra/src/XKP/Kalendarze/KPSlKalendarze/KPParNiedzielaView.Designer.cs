namespace Infra.XInfra.XKP.Kalendarze.KPSlKalendarze
{
    partial class KPParNiedzielaView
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
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KPParNiedzielaView));
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigator = new Infra.Formy.InfraBindingNavigator();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.XInfra.XKPSlowniki.KPKALENDDataSet();
            this.gridOkresy = new Infra.Formy.InfraFlexGrid();
            this.groupboxOkresy = new System.Windows.Forms.GroupBox();
            this.toolStripButtonDopisz = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZmien = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUsun = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).BeginInit();
            this.bindingNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOkresy)).BeginInit();
            this.groupboxOkresy.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigator
            // 
            this.bindingNavigator.AddNewItem = null;
            this.bindingNavigator.BindingSource = this.bindingSource;
            this.bindingNavigator.CountItem = null;
            this.bindingNavigator.DeleteItem = null;
            this.bindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonDopisz,
            this.toolStripButtonZmien,
            this.toolStripSeparator1,
            this.toolStripButtonUsun});
            this.bindingNavigator.Location = new System.Drawing.Point(3, 21);
            this.bindingNavigator.MoveFirstItem = null;
            this.bindingNavigator.MoveLastItem = null;
            this.bindingNavigator.MoveNextItem = null;
            this.bindingNavigator.MovePreviousItem = null;
            this.bindingNavigator.Name = "bindingNavigator";
            this.bindingNavigator.PositionItem = null;
            this.bindingNavigator.Size = new System.Drawing.Size(478, 25);
            this.bindingNavigator.TabIndex = 2;
            this.bindingNavigator.Text = "infraBindingNavigator";
            // 
            // bindingSource
            // 
            this.bindingSource.DataMember = "KPParNiedziela";
            this.bindingSource.DataSource = this.ds;
            this.bindingSource.Filter = "";
            // 
            // ds
            // 
            this.ds.DataSetName = "KPKALENDDataSet";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // gridOkresy
            // 
            this.gridOkresy.AutoSearchDelay = 5;
            this.gridOkresy.ColumnInfo = resources.GetString("gridOkresy.ColumnInfo");
            this.gridOkresy.DataSource = this.bindingSource;
            this.gridOkresy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOkresy.FiltrIgnorujKolumne = null;
            this.gridOkresy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gridOkresy.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.gridOkresy.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gridOkresy.Location = new System.Drawing.Point(3, 46);
            this.gridOkresy.Name = "gridOkresy";
            this.gridOkresy.OriginalFilter = "";
            this.gridOkresy.Rows.Count = 2;
            this.gridOkresy.Rows.DefaultSize = 17;
            this.gridOkresy.Rows.Fixed = 2;
            this.gridOkresy.Size = new System.Drawing.Size(478, 468);
            this.gridOkresy.StyleInfo = resources.GetString("gridOkresy.StyleInfo");
            this.gridOkresy.TabIndex = 3;
            // 
            // groupboxOkresy
            // 
            this.groupboxOkresy.Controls.Add(this.gridOkresy);
            this.groupboxOkresy.Controls.Add(this.bindingNavigator);
            this.groupboxOkresy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupboxOkresy.Location = new System.Drawing.Point(0, 0);
            this.groupboxOkresy.Name = "groupboxOkresy";
            this.groupboxOkresy.Padding = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.groupboxOkresy.Size = new System.Drawing.Size(484, 517);
            this.groupboxOkresy.TabIndex = 0;
            this.groupboxOkresy.TabStop = false;
            this.groupboxOkresy.Text = "Okresy obowiązywania";
            // 
            // toolStripButtonDopisz
            // 
            this.toolStripButtonDopisz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDopisz.Image = global::Infra.XInfra.Properties.Resources.Add;
            this.toolStripButtonDopisz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDopisz.Name = "toolStripButtonDopisz";
            this.toolStripButtonDopisz.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDopisz.Text = "Nowy okres";
            this.toolStripButtonDopisz.Click += new System.EventHandler(this.toolStripButtonDopisz_Click);
            // 
            // toolStripButtonZmien
            // 
            this.toolStripButtonZmien.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZmien.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZmien.Image")));
            this.toolStripButtonZmien.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZmien.Name = "toolStripButtonZmien";
            this.toolStripButtonZmien.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZmien.Text = "Zmień";
            this.toolStripButtonZmien.Click += new System.EventHandler(this.toolStripButtonZmien_Click);
            // 
            // toolStripButtonUsun
            // 
            this.toolStripButtonUsun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUsun.Image = global::Infra.XInfra.Properties.Resources.Delete;
            this.toolStripButtonUsun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUsun.Name = "toolStripButtonUsun";
            this.toolStripButtonUsun.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUsun.Text = "Usuń";
            this.toolStripButtonUsun.Click += new System.EventHandler(this.toolStripButtonUsun_Click);
            // 
            // KPParNiedzielaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupboxOkresy);
            this.Name = "KPParNiedzielaView";
            this.Size = new System.Drawing.Size(484, 517);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).EndInit();
            this.bindingNavigator.ResumeLayout(false);
            this.bindingNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOkresy)).EndInit();
            this.groupboxOkresy.ResumeLayout(false);
            this.groupboxOkresy.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip tooltip;
        private System.Windows.Forms.ToolStripButton toolStripButtonUsun;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonZmien;
        private System.Windows.Forms.ToolStripButton toolStripButtonDopisz;
        private Infra.Formy.InfraBindingNavigator bindingNavigator;
        private System.Windows.Forms.BindingSource bindingSource;
        private Infra.Formy.InfraFlexGrid gridOkresy;
        private System.Windows.Forms.GroupBox groupboxOkresy;
        private Infra.XInfra.XKPSlowniki.KPKALENDDataSet ds;
    }
}
