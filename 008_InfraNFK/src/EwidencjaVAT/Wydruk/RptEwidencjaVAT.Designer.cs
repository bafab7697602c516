namespace Infra.NFK.EwidencjaVAT.Wydruk
{
	partial class RptEwidencjaVAT
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing && cWydruk != null)
			{
				cWydruk.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptEwidencjaVAT));
			this.rptRaportWyboru = new C1.Win.C1Report.C1Report();
			this.rptTabelaNaglowkow = new C1.Win.C1Report.C1Report();
			this.rptTabelaNumerow = new C1.Win.C1Report.C1Report();
			this.rptDetale = new C1.Win.C1Report.C1Report();
			this.rptLegenda = new C1.Win.C1Report.C1Report();
			this.rptSumaStrony = new C1.Win.C1Report.C1Report();
			this.rptTabelaFiltra = new C1.Win.C1Report.C1Report();
			((System.ComponentModel.ISupportInitialize)(this.rptRaportWyboru)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rptTabelaNaglowkow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rptTabelaNumerow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rptDetale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rptLegenda)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rptSumaStrony)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rptTabelaFiltra)).BeginInit();
			this.SuspendLayout();
			// 
			// rptRaportWyboru
			// 
			this.rptRaportWyboru.ReportDefinition = resources.GetString("rptRaportWyboru.ReportDefinition");
			this.rptRaportWyboru.ReportName = "raportWyboru";
			// 
			// rptTabelaNaglowkow
			// 
			this.rptTabelaNaglowkow.ReportDefinition = resources.GetString("rptTabelaNaglowkow.ReportDefinition");
			this.rptTabelaNaglowkow.ReportName = "New Report";
			// 
			// rptTabelaNumerow
			// 
			this.rptTabelaNumerow.ReportDefinition = resources.GetString("rptTabelaNumerow.ReportDefinition");
			this.rptTabelaNumerow.ReportName = "New Report";
			// 
			// rptDetale
			// 
			this.rptDetale.ReportDefinition = resources.GetString("rptDetale.ReportDefinition");
			this.rptDetale.ReportName = "RptDetale";
			this.rptDetale.StartReport += new System.EventHandler(this.rptDetale_StartReport);
			this.rptDetale.StartSection += new C1.Win.C1Report.ReportEventHandler(this.rptDetale_StartSection);
			this.rptDetale.EndSection += new C1.Win.C1Report.ReportEventHandler(this.rptDetale_EndSection);
			// 
			// rptLegenda
			// 
			this.rptLegenda.ReportDefinition = resources.GetString("rptLegenda.ReportDefinition");
			this.rptLegenda.ReportName = "Legenda";
			// 
			// rptSumaStrony
			// 
			this.rptSumaStrony.ReportDefinition = resources.GetString("rptSumaStrony.ReportDefinition");
			this.rptSumaStrony.ReportName = "rptSumaStrony";
			this.rptSumaStrony.StartReport += new System.EventHandler(this.rptSumaStrony_StartReport);
			this.rptSumaStrony.EndReport += new System.EventHandler(this.rptSumaStrony_EndReport);
			// 
			// rptTabelaFiltra
			// 
			this.rptTabelaFiltra.ReportDefinition = resources.GetString("rptTabelaFiltra.ReportDefinition");
			this.rptTabelaFiltra.ReportName = "New Report";
			// 
			// RptEwidencjaVAT
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(557, 352);
			this.Name = "RptEwidencjaVAT";
			this.Text = "RptEwidencjaVAT";
			((System.ComponentModel.ISupportInitialize)(this.rptRaportWyboru)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rptTabelaNaglowkow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rptTabelaNumerow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rptDetale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rptLegenda)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rptSumaStrony)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rptTabelaFiltra)).EndInit();
			this.ResumeLayout(false);
		}

		private C1.Win.C1Report.C1Report rptRaportWyboru;
		private C1.Win.C1Report.C1Report rptTabelaNaglowkow;
		private C1.Win.C1Report.C1Report rptTabelaNumerow;
		private C1.Win.C1Report.C1Report rptDetale;
		private C1.Win.C1Report.C1Report rptLegenda;
		private C1.Win.C1Report.C1Report rptSumaStrony;
		private C1.Win.C1Report.C1Report rptTabelaFiltra;
	}
}
