namespace Infra.NFK.GeneratorPK
{
    partial class UCWykorzystanieParametrowDodatkowych
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infra.Formy.C1FlexDataTree dgTree;
        private DSWykorzystanieParametrow ds;
        private System.Windows.Forms.BindingSource bds;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCWykorzystanieParametrowDodatkowych));
            this.dgTree = new Infra.Formy.C1FlexDataTree();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSWykorzystanieParametrow();
            ((System.ComponentModel.ISupportInitialize)(this.dgTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.SuspendLayout();
            // 
            // dgTree
            // 
            this.dgTree.CellNoteManager = null;
            this.dgTree.ColumnInfo = resources.GetString("dgTree.ColumnInfo");
            this.dgTree.DataSource = this.bds;
            this.dgTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgTree.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgTree.ExtendLastColEx = false;
            this.dgTree.Location = new System.Drawing.Point(0, 0);
            this.dgTree.Name = "dgTree";
            this.dgTree.Rows.Count = 1;
            this.dgTree.Rows.DefaultSize = 17;
            this.dgTree.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.dgTree.ShowCellLabels = true;
            this.dgTree.Size = new System.Drawing.Size(928, 537);
            this.dgTree.TabIndex = 0;
            this.dgTree.SetupColumns += new System.EventHandler(this.dgTree_SetupColumns);
            // 
            // bds
            // 
            this.bds.DataMember = "GrupyParametrow";
            this.bds.DataSource = this.ds;
            this.bds.CurrentChanged += new System.EventHandler(this.bds_CurrentChanged);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSWykorzystanieParametrow";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // UCWykorzystanieParametrowDodatkowych
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgTree);
            this.Name = "UCWykorzystanieParametrowDodatkowych";
            this.Size = new System.Drawing.Size(928, 537);
            ((System.ComponentModel.ISupportInitialize)(this.dgTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
