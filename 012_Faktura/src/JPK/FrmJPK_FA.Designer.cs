namespace Faktura.JPK
{
 public partial class FrmJPK_FA 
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

#region Windows Form Designer generated code

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  void InitializeComponent()
  {
  this.components = new System.ComponentModel.Container();          
  this.panel1 = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.ifeExtender = new Infra.Formy.InfraFormExtender(this.components);
            this.nbxMiesiacDo = new Infra.Formy.NumBox();
            this.nbxMiesiacOd = new Infra.Formy.NumBox();
            this.label10 = new System.Windows.Forms.Label();
            this.nbxRokOd = new Infra.Formy.NumBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nbxRokDo = new Infra.Formy.NumBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxPlik = new Infra.Formy.TxtBox();
            this.button1 = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lblSlad = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.ifeExtender);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 162);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(526, 49);
            this.panel1.TabIndex = 7;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Faktura.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(424, 10);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(88, 23);
            this.btnAnuluj.TabIndex = 13;
            this.btnAnuluj.Text = "&Powrót";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Image = global::Faktura.Properties.Resources.button_OK;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOk.Location = new System.Drawing.Point(324, 10);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(94, 23);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ifeExtender
            // 
            this.ifeExtender.Location = new System.Drawing.Point(31, 15);
            this.ifeExtender.Name = "ifeExtender";
            this.ifeExtender.Size = new System.Drawing.Size(274, 18);
            this.ifeExtender.SupressKeyEvents = false;
            this.ifeExtender.TabIndex = 11;
            this.ifeExtender.TabStop = false;
            // 
            // nbxMiesiacDo
            // 
            this.nbxMiesiacDo.Location = new System.Drawing.Point(375, 26);
            this.nbxMiesiacDo.Max = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.nbxMiesiacDo.Min = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nbxMiesiacDo.Name = "nbxMiesiacDo";
            this.nbxMiesiacDo.Picture = "##";
            this.nbxMiesiacDo.Size = new System.Drawing.Size(25, 20);
            this.nbxMiesiacDo.TabIndex = 3;
            this.nbxMiesiacDo.Text = "1";
            this.nbxMiesiacDo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbxMiesiacDo.Wartosc = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nbxMiesiacDo.WykrzyknikZLewej = true;
            // 
            // nbxMiesiacOd
            // 
            this.nbxMiesiacOd.Location = new System.Drawing.Point(164, 26);
            this.nbxMiesiacOd.Max = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.nbxMiesiacOd.Min = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nbxMiesiacOd.Name = "nbxMiesiacOd";
            this.nbxMiesiacOd.Picture = "##";
            this.nbxMiesiacOd.Size = new System.Drawing.Size(25, 20);
            this.nbxMiesiacOd.TabIndex = 1;
            this.nbxMiesiacOd.Text = "1";
            this.nbxMiesiacOd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbxMiesiacOd.Wartosc = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nbxMiesiacOd.WykrzyknikZLewej = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(289, 13);
            this.label10.TabIndex = 130;
            this.label10.Text = "Utwórz plik JPK-FA dla dokumentów wystawinych w okresie";
            // 
            // nbxRokOd
            // 
            this.nbxRokOd.Location = new System.Drawing.Point(195, 26);
            this.nbxRokOd.Max = new decimal(new int[] {
            2200,
            0,
            0,
            0});
            this.nbxRokOd.Min = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nbxRokOd.Name = "nbxRokOd";
            this.nbxRokOd.Picture = "####";
            this.nbxRokOd.Size = new System.Drawing.Size(40, 20);
            this.nbxRokOd.TabIndex = 2;
            this.nbxRokOd.Text = "2000";
            this.nbxRokOd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbxRokOd.Wartosc = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nbxRokOd.WykrzyknikZLewej = true;
            this.nbxRokOd.Leave += new System.EventHandler(this.nbxRokOd_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(60, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 131;
            this.label1.Text = "od miesiąca / roku:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(271, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 132;
            this.label2.Text = "od miesiąca / roku:";
            // 
            // nbxRokDo
            // 
            this.nbxRokDo.Location = new System.Drawing.Point(406, 26);
            this.nbxRokDo.Max = new decimal(new int[] {
            2200,
            0,
            0,
            0});
            this.nbxRokDo.Min = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nbxRokDo.Name = "nbxRokDo";
            this.nbxRokDo.Picture = "####";
            this.nbxRokDo.Size = new System.Drawing.Size(40, 20);
            this.nbxRokDo.TabIndex = 4;
            this.nbxRokDo.Text = "2000";
            this.nbxRokDo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbxRokDo.Wartosc = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nbxRokDo.WykrzyknikZLewej = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(188, 13);
            this.label3.TabIndex = 134;
            this.label3.Text = "Podaj folder i nazwę tworzonego pliku:";
            // 
            // tbxPlik
            // 
            this.tbxPlik.BladKrytyczny = true;
            this.tbxPlik.Location = new System.Drawing.Point(63, 106);
            this.tbxPlik.Name = "tbxPlik";
            this.tbxPlik.Size = new System.Drawing.Size(383, 20);
            this.tbxPlik.TabIndex = 5;
            this.tbxPlik.TextBezSeparatorow = "";
            this.tbxPlik.WykrzyknikZLewej = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(453, 104);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(27, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.CheckFileExists = false;
            this.openFileDialog.DefaultExt = "jpk";
            this.openFileDialog.Title = "Plik JPK";
            // 
            // lblSlad
            // 
            this.lblSlad.AutoSize = true;
            this.lblSlad.Location = new System.Drawing.Point(426, 143);
            this.lblSlad.Name = "lblSlad";
            this.lblSlad.Size = new System.Drawing.Size(35, 13);
            this.lblSlad.TabIndex = 135;
            this.lblSlad.Text = "label4";
            // 
            // FrmJPK_FA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 211);
            this.Controls.Add(this.lblSlad);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tbxPlik);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nbxRokDo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.nbxMiesiacDo);
            this.Controls.Add(this.nbxMiesiacOd);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.nbxRokOd);
            this.Name = "FrmJPK_FA";
            this.Text = "Tworzenie pliku JPK-FA za okres";
            this.Load += new System.EventHandler(this.FrmJPK_FA_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

#endregion

  #region  Definicja pól
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOk;
        private Infra.Formy.InfraFormExtender ifeExtender;
        private Infra.Formy.NumBox nbxMiesiacDo;
        private Infra.Formy.NumBox nbxMiesiacOd;
        private System.Windows.Forms.Label label10;
        private Infra.Formy.NumBox nbxRokOd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.NumBox nbxRokDo;
        private System.Windows.Forms.Label label3;
        private Infra.Formy.TxtBox tbxPlik;
        private System.Windows.Forms.Button button1;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.Label lblSlad;
    #endregion
 }
}
