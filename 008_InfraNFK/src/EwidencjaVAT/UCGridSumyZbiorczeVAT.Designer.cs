namespace Infra.NFK.EwidencjaVAT
{
    partial class UCGridSumyZbiorczeVAT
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgtreeSumy = new Infra.Formy.C1FlexDataTree();
            this.redrawManager = new Infra.Formy.RedrawManager();
            ((System.ComponentModel.ISupportInitialize)(this.dgtreeSumy)).BeginInit();
            this.SuspendLayout();
            // 
            // dgtreeSumy
            // 
            this.dgtreeSumy.CellNoteManager = null;
            this.dgtreeSumy.ColumnInfo = "10,1,0,0,0,85,Columns:0{Width:34;Style:\"ImageAlign:RightCenter;\";}\t";
            this.dgtreeSumy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgtreeSumy.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgtreeSumy.ExtendLastColEx = false;
            this.dgtreeSumy.Location = new System.Drawing.Point(0, 0);
            this.dgtreeSumy.Name = "dgtreeSumy";
            this.dgtreeSumy.Rows.DefaultSize = 17;
            this.dgtreeSumy.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.dgtreeSumy.Size = new System.Drawing.Size(794, 558);
            this.dgtreeSumy.TabIndex = 0;
            this.dgtreeSumy.SetupColumns += new System.EventHandler(this.dgtreeSumy_SetupColumns);
            this.dgtreeSumy.BeforeExpandRow += new System.EventHandler<C1.Win.C1FlexGrid.RowColEventArgs>(this.flexSumy_BeforeExpandRow);
            // 
            // UCGridSumyZbiorczeVAT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgtreeSumy);
            this.Name = "UCGridSumyZbiorczeVAT";
            this.Size = new System.Drawing.Size(794, 558);
            ((System.ComponentModel.ISupportInitialize)(this.dgtreeSumy)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Formy.C1FlexDataTree dgtreeSumy;
        private Formy.RedrawManager redrawManager;
    }
}
