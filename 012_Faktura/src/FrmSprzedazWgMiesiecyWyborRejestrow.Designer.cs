using System.Data;
using Infra;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.Formy;

namespace Faktura
{
	partial class FrmSprzedazWgMiesiecyWyborRejestrow
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton rbnExcel;
		private System.Windows.Forms.RadioButton rbnWydruk;
		private System.Windows.Forms.CheckBox cbxTylkoZbiorowka;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label8;
		private NumBox nbxMiesiacDo;
		private NumBox nbxMiesiacOd;
		private System.Windows.Forms.Label label10;
		private NumBox nbxRokOd;
		private System.Windows.Forms.CheckedListBox clbRejestry;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnAnuluj;
		private System.Windows.Forms.Button btnOk;
		private InfraFormExtender ifeExtender;
		private System.Windows.Forms.BindingSource bdsRejOd;
		private DSRejFakt dsRejFakt;
		private System.Windows.Forms.BindingSource bdsRejDo;
		private C1.Win.C1Report.C1Report repTabelaNazw;
		private C1.Win.C1Report.C1Report repDetale;
		private C1.Win.C1Report.C1Report repRaportWyboru;
		private C1.Win.C1Report.C1Report repTabelaNumerow;
		private DSAnalizy dsAnalizy;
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSprzedazWgMiesiecyWyborRejestrow));
			this.rbnExcel = new System.Windows.Forms.RadioButton();
			this.rbnWydruk = new System.Windows.Forms.RadioButton();
			this.cbxTylkoZbiorowka = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.nbxMiesiacDo = new Infra.Formy.NumBox();
			this.nbxMiesiacOd = new Infra.Formy.NumBox();
			this.label10 = new System.Windows.Forms.Label();
			this.nbxRokOd = new Infra.Formy.NumBox();
			this.clbRejestry = new System.Windows.Forms.CheckedListBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnAnuluj = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.ifeExtender = new Infra.Formy.InfraFormExtender(this.components);
			this.bdsRejOd = new System.Windows.Forms.BindingSource(this.components);
			this.dsRejFakt = new Faktura.DSRejFakt();
			this.bdsRejDo = new System.Windows.Forms.BindingSource(this.components);
			this.repTabelaNazw = new C1.Win.C1Report.C1Report();
			this.repDetale = new C1.Win.C1Report.C1Report();
			this.repRaportWyboru = new C1.Win.C1Report.C1Report();
			this.repTabelaNumerow = new C1.Win.C1Report.C1Report();
			this.dsAnalizy = new Faktura.DSAnalizy();
			this.bds = new System.Windows.Forms.BindingSource(this.components);
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bdsRejOd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsRejFakt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsRejDo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repTabelaNazw)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repDetale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repRaportWyboru)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repTabelaNumerow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAnalizy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
			this.SuspendLayout();
			// 
			// rbnExcel
			// 
			this.rbnExcel.AutoSize = true;
			this.rbnExcel.Location = new System.Drawing.Point(538, 255);
			this.rbnExcel.Name = "rbnExcel";
			this.rbnExcel.Size = new System.Drawing.Size(106, 17);
			this.rbnExcel.TabIndex = 40;
			this.rbnExcel.TabStop = true;
			this.rbnExcel.Text = "Dane dla Excel-a";
			this.rbnExcel.UseVisualStyleBackColor = true;
			// 
			// rbnWydruk
			// 
			this.rbnWydruk.AutoSize = true;
			this.rbnWydruk.Checked = true;
			this.rbnWydruk.Location = new System.Drawing.Point(406, 254);
			this.rbnWydruk.Name = "rbnWydruk";
			this.rbnWydruk.Size = new System.Drawing.Size(122, 17);
			this.rbnWydruk.TabIndex = 35;
			this.rbnWydruk.TabStop = true;
			this.rbnWydruk.Text = "Wydruk na drukarce";
			this.rbnWydruk.UseVisualStyleBackColor = true;
			// 
			// cbxTylkoZbiorowka
			// 
			this.cbxTylkoZbiorowka.AutoSize = true;
			this.cbxTylkoZbiorowka.Location = new System.Drawing.Point(401, 229);
			this.cbxTylkoZbiorowka.Name = "cbxTylkoZbiorowka";
			this.cbxTylkoZbiorowka.Size = new System.Drawing.Size(250, 17);
			this.cbxTylkoZbiorowka.TabIndex = 30;
			this.cbxTylkoZbiorowka.Text = "Drukować tylko zbiorówkę (bez sum na rejestry)";
			this.cbxTylkoZbiorowka.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(398, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(39, 13);
			this.label1.TabIndex = 131;
			this.label1.Text = "w roku";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(307, 11);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(45, 13);
			this.label8.TabIndex = 130;
			this.label8.Text = "do m-ca";
			// 
			// nbxMiesiacDo
			// 
			this.nbxMiesiacDo.Location = new System.Drawing.Point(360, 8);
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
			this.nbxMiesiacOd.Location = new System.Drawing.Point(259, 8);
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
			this.label10.Location = new System.Drawing.Point(14, 11);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(233, 13);
			this.label10.TabIndex = 129;
			this.label10.Text = "Faktury dotyczące sprzedaży w okresie od m-ca";
			// 
			// nbxRokOd
			// 
			this.nbxRokOd.Location = new System.Drawing.Point(443, 8);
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
			this.nbxRokOd.TabIndex = 5;
			this.nbxRokOd.Text = "2000";
			this.nbxRokOd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nbxRokOd.Wartosc = new decimal(new int[] {
            2000,
            0,
            0,
            0});
			this.nbxRokOd.WykrzyknikZLewej = true;
			// 
			// clbRejestry
			// 
			this.clbRejestry.CheckOnClick = true;
			this.clbRejestry.FormattingEnabled = true;
			this.clbRejestry.Location = new System.Drawing.Point(12, 34);
			this.clbRejestry.Name = "clbRejestry";
			this.clbRejestry.Size = new System.Drawing.Size(373, 244);
			this.clbRejestry.TabIndex = 10;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.btnAnuluj);
			this.panel1.Controls.Add(this.btnOk);
			this.panel1.Controls.Add(this.ifeExtender);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 301);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(671, 49);
			this.panel1.TabIndex = 50;
			// 
			// btnAnuluj
			// 
			this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnuluj.Image = global::Faktura.Properties.Resources.button_Anuluj;
			this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnAnuluj.Location = new System.Drawing.Point(569, 10);
			this.btnAnuluj.Name = "btnAnuluj";
			this.btnAnuluj.Size = new System.Drawing.Size(88, 23);
			this.btnAnuluj.TabIndex = 70;
			this.btnAnuluj.Text = "&Powrót";
			this.btnAnuluj.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Image = global::Faktura.Properties.Resources.button_OK;
			this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOk.Location = new System.Drawing.Point(469, 10);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(94, 23);
			this.btnOk.TabIndex = 60;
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
			// bdsRejOd
			// 
			this.bdsRejOd.DataMember = "FARejFakt";
			this.bdsRejOd.DataSource = this.dsRejFakt;
			// 
			// dsRejFakt
			// 
			this.dsRejFakt.DataSetName = "DSRejFakt";
			this.dsRejFakt.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// bdsRejDo
			// 
			this.bdsRejDo.DataMember = "FARejFakt";
			this.bdsRejDo.DataSource = this.dsRejFakt;
			// 
			// repTabelaNazw
			// 
			this.repTabelaNazw.ReportDefinition = resources.GetString("repTabelaNazw.ReportDefinition");
			this.repTabelaNazw.ReportName = "New Report";
			// 
			// repDetale
			// 
			this.repDetale.ReportDefinition = resources.GetString("repDetale.ReportDefinition");
			this.repDetale.ReportName = "FAFaktPoz Report";
			// 
			// repRaportWyboru
			// 
			this.repRaportWyboru.ReportDefinition = resources.GetString("repRaportWyboru.ReportDefinition");
			this.repRaportWyboru.ReportName = "New Report";
			// 
			// repTabelaNumerow
			// 
			this.repTabelaNumerow.ReportDefinition = resources.GetString("repTabelaNumerow.ReportDefinition");
			this.repTabelaNumerow.ReportName = "New Report";
			// 
			// dsAnalizy
			// 
			this.dsAnalizy.DataSetName = "DSAnalizy";
			this.dsAnalizy.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// bds
			// 
			this.bds.DataMember = "SumyRejestrMiesiac";
			this.bds.DataSource = this.dsAnalizy;
			// 
			// FrmSprzedazWgMiesiecyWyborRejestrow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(671, 350);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.clbRejestry);
			this.Controls.Add(this.rbnExcel);
			this.Controls.Add(this.rbnWydruk);
			this.Controls.Add(this.cbxTylkoZbiorowka);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.nbxMiesiacDo);
			this.Controls.Add(this.nbxMiesiacOd);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.nbxRokOd);
			this.Name = "FrmSprzedazWgMiesiecyWyborRejestrow";
			this.Text = "Zestawienie sprzedaży wg miesięcy dla wybranych rejestrów";
			this.Shown += new System.EventHandler(this.FrmSprzedazWgMiesiecy_Shown);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bdsRejOd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsRejFakt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsRejDo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repTabelaNazw)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repDetale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repRaportWyboru)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repTabelaNumerow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAnalizy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

	}
}
