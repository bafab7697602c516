namespace Infra.NFK.Rozrachunki.UzgadnianieWieluKth
{
    partial class FrmUzgadnianieWszystkichMiesiacami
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
            this.label1 = new System.Windows.Forms.Label();
            this.dtpDoMiesiaca = new System.Windows.Forms.DateTimePicker();
            this.btnUzgadniaj = new System.Windows.Forms.Button();
            this.btnZamknij = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Text = "Uzgadniaj od początku okresu do miesiąca:";
            // 
            // dtpDoMiesiaca
            // 
            this.dtpDoMiesiaca.CustomFormat = "yyyy-MM";
            this.dtpDoMiesiaca.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDoMiesiaca.Location = new System.Drawing.Point(250, 12);
            this.dtpDoMiesiaca.Name = "dtpDoMiesiaca";
            this.dtpDoMiesiaca.ShowUpDown = true;
            this.dtpDoMiesiaca.Size = new System.Drawing.Size(90, 20);
            this.dtpDoMiesiaca.TabIndex = 0;
            // 
            // btnUzgadniaj
            // 
            this.btnUzgadniaj.Location = new System.Drawing.Point(150, 50);
            this.btnUzgadniaj.Name = "btnUzgadniaj";
            this.btnUzgadniaj.Size = new System.Drawing.Size(100, 25);
            this.btnUzgadniaj.TabIndex = 1;
            this.btnUzgadniaj.Text = "Uzgadniaj";
            this.btnUzgadniaj.Click += new System.EventHandler(this.btnUzgadniaj_Click);
            // 
            // btnZamknij
            // 
            this.btnZamknij.Location = new System.Drawing.Point(260, 50);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new System.Drawing.Size(80, 25);
            this.btnZamknij.TabIndex = 2;
            this.btnZamknij.Text = "Zamknij";
            this.btnZamknij.Click += new System.EventHandler(this.btnZamknij_Click);
            // 
            // FrmUzgadnianieWszystkichMiesiacami
            // 
            this.AcceptButton = this.btnUzgadniaj;
            this.CancelButton = this.btnZamknij;
            this.ClientSize = new System.Drawing.Size(354, 88);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpDoMiesiaca);
            this.Controls.Add(this.btnUzgadniaj);
            this.Controls.Add(this.btnZamknij);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUzgadnianieWszystkichMiesiacami";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Uzgadnianie wszystkich kontrahentów miesiącami";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpDoMiesiaca;
        private System.Windows.Forms.Button btnUzgadniaj;
        private System.Windows.Forms.Button btnZamknij;
    }
}
