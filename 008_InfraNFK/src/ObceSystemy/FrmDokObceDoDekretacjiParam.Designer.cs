namespace Infra.NFK.ObceSystemy
{
    partial class FrmDokObceDoDekretacjiParam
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
            this.lblGrupa = new System.Windows.Forms.Label();
            this.cmbGrupa = new System.Windows.Forms.ComboBox();
            this.lblRok = new System.Windows.Forms.Label();
            this.numRok = new System.Windows.Forms.NumericUpDown();
            this.lblMies = new System.Windows.Forms.Label();
            this.numMies = new System.Windows.Forms.NumericUpDown();
            this.chkNowe = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblGrupa.Name = "lblGrupa";
            this.lblGrupa.Location = new System.Drawing.Point(10, 14);
            this.lblGrupa.Size = new System.Drawing.Size(120, 20);
            this.lblGrupa.Text = "Grupa dokumentów";
            this.cmbGrupa.Name = "cmbGrupa";
            this.cmbGrupa.Location = new System.Drawing.Point(140, 10);
            this.cmbGrupa.Size = new System.Drawing.Size(300, 21);
            this.cmbGrupa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblRok.Name = "lblRok";
            this.lblRok.Location = new System.Drawing.Point(10, 44);
            this.lblRok.Size = new System.Drawing.Size(120, 20);
            this.lblRok.Text = "Rok";
            this.numRok.Name = "numRok";
            this.numRok.Location = new System.Drawing.Point(140, 40);
            this.numRok.Size = new System.Drawing.Size(80, 20);
            this.numRok.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.lblMies.Name = "lblMies";
            this.lblMies.Location = new System.Drawing.Point(10, 74);
            this.lblMies.Size = new System.Drawing.Size(120, 20);
            this.lblMies.Text = "Miesiąc";
            this.numMies.Name = "numMies";
            this.numMies.Location = new System.Drawing.Point(140, 70);
            this.numMies.Size = new System.Drawing.Size(80, 20);
            this.numMies.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.chkNowe.Name = "chkNowe";
            this.chkNowe.Location = new System.Drawing.Point(140, 100);
            this.chkNowe.Size = new System.Drawing.Size(250, 20);
            this.chkNowe.Text = "Tylko niezadekretowane";
            this.btnOK.Name = "btnOK";
            this.btnOK.Location = new System.Drawing.Point(250, 134);
            this.btnOK.Size = new System.Drawing.Size(90, 24);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Location = new System.Drawing.Point(350, 134);
            this.btnAnuluj.Size = new System.Drawing.Size(90, 24);
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.lblGrupa);
            this.Controls.Add(this.cmbGrupa);
            this.Controls.Add(this.lblRok);
            this.Controls.Add(this.numRok);
            this.Controls.Add(this.lblMies);
            this.Controls.Add(this.numMies);
            this.Controls.Add(this.chkNowe);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.Name = "FrmDokObceDoDekretacjiParam";
            this.ClientSize = new System.Drawing.Size(460, 170);
            this.Text = "Dokumenty do dekretacji";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblGrupa;
        private System.Windows.Forms.ComboBox cmbGrupa;
        private System.Windows.Forms.Label lblRok;
        private System.Windows.Forms.NumericUpDown numRok;
        private System.Windows.Forms.Label lblMies;
        private System.Windows.Forms.NumericUpDown numMies;
        private System.Windows.Forms.CheckBox chkNowe;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
    }
}
