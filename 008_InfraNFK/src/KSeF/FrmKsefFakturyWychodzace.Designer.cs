namespace Infra.NFK.KSeF {
	partial class FrmKsefFakturyWychodzace {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKsefFakturyWychodzace));
			Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings messageBoxSettings1 = new Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings();
			Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings pdfViewerPrinterSettings3 = new Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings();
			Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings textSearchSettings1 = new Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.btnKsieguj = new System.Windows.Forms.Button();
			this.btnFetch = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.infraFlexGrid1 = new Infra.Formy.InfraFlexGrid();
			this.bdsNag = new System.Windows.Forms.BindingSource(this.components);
			this.dskSeF = new DSKSeF();
			this.infraFlexGrid2 = new Infra.Formy.InfraFlexGrid();
			this.bdsPoz = new System.Windows.Forms.BindingSource(this.components);
			this.pdfViewer = new Infra.Formy.InfraPDFViewer.InfraPDFViewerControl();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.dekretacjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.otwórzDokumentyDoDekretacjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btnKsefNumb = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsNag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dskSeF)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsPoz)).BeginInit();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnKsefNumb);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.btnKsieguj);
			this.panel1.Controls.Add(this.btnFetch);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 479);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(916, 38);
			this.panel1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(12, 6);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(175, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "Zaznacz/odznacz wszystkie";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnKsieguj
			// 
			this.btnKsieguj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnKsieguj.Image = global::Infra.NFK.Properties.Resources.gear_2;
			this.btnKsieguj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnKsieguj.Location = new System.Drawing.Point(754, 6);
			this.btnKsieguj.Name = "btnKsieguj";
			this.btnKsieguj.Size = new System.Drawing.Size(150, 23);
			this.btnKsieguj.TabIndex = 1;
			this.btnKsieguj.Text = "Wyślij do dekretacji";
			this.btnKsieguj.UseVisualStyleBackColor = true;
			this.btnKsieguj.Click += new System.EventHandler(this.btnKsieguj_Click);
			// 
			// btnFetch
			// 
			this.btnFetch.Image = global::Infra.NFK.Properties.Resources.Web_Download;
			this.btnFetch.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnFetch.Location = new System.Drawing.Point(193, 6);
			this.btnFetch.Name = "btnFetch";
			this.btnFetch.Size = new System.Drawing.Size(150, 23);
			this.btnFetch.TabIndex = 0;
			this.btnFetch.Text = "Importuj z KSeF";
			this.btnFetch.UseVisualStyleBackColor = true;
			this.btnFetch.Click += new System.EventHandler(this.btnFetch_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tableLayoutPanel1.Controls.Add(this.infraFlexGrid1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.infraFlexGrid2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.pdfViewer, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(916, 479);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// infraFlexGrid1
			// 
			this.infraFlexGrid1.AllowEditing = true;
			this.infraFlexGrid1.AutoSearchDelay = 5D;
			this.infraFlexGrid1.ColumnInfo = resources.GetString("infraFlexGrid1.ColumnInfo");
			this.infraFlexGrid1.DataSource = this.bdsNag;
			this.infraFlexGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infraFlexGrid1.FiltrIgnorujKolumne = null;
			this.infraFlexGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.infraFlexGrid1.Location = new System.Drawing.Point(3, 3);
			this.infraFlexGrid1.Name = "infraFlexGrid1";
			this.infraFlexGrid1.OriginalFilter = "";
			this.infraFlexGrid1.Rows.Count = 2;
			this.infraFlexGrid1.Rows.DefaultSize = 17;
			this.infraFlexGrid1.Rows.Fixed = 2;
			this.infraFlexGrid1.Size = new System.Drawing.Size(543, 233);
			this.infraFlexGrid1.StyleInfo = resources.GetString("infraFlexGrid1.StyleInfo");
			this.infraFlexGrid1.TabIndex = 0;
			// 
			// bdsNag
			// 
			this.bdsNag.DataMember = "XIDokDoD";
			this.bdsNag.DataSource = this.dskSeF;
			this.bdsNag.CurrentChanged += new System.EventHandler(this.bdsNag_CurrentChanged);
			// 
			// dskSeF
			// 
			this.dskSeF.DataSetName = "DSKSeF";
			this.dskSeF.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// infraFlexGrid2
			// 
			this.infraFlexGrid2.AutoSearchDelay = 5D;
			this.infraFlexGrid2.ColumnInfo = resources.GetString("infraFlexGrid2.ColumnInfo");
			this.infraFlexGrid2.DataSource = this.bdsPoz;
			this.infraFlexGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infraFlexGrid2.FiltrIgnorujKolumne = null;
			this.infraFlexGrid2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.infraFlexGrid2.Location = new System.Drawing.Point(3, 242);
			this.infraFlexGrid2.Name = "infraFlexGrid2";
			this.infraFlexGrid2.OriginalFilter = "";
			this.infraFlexGrid2.Rows.Count = 2;
			this.infraFlexGrid2.Rows.DefaultSize = 17;
			this.infraFlexGrid2.Rows.Fixed = 2;
			this.infraFlexGrid2.Size = new System.Drawing.Size(543, 234);
			this.infraFlexGrid2.StyleInfo = resources.GetString("infraFlexGrid2.StyleInfo");
			this.infraFlexGrid2.TabIndex = 1;
			// 
			// bdsPoz
			// 
			this.bdsPoz.DataMember = "XIPozDoD";
			this.bdsPoz.DataSource = this.dskSeF;
			// 
			// pdfViewer
			// 
			this.pdfViewer.CursorMode = Syncfusion.Windows.Forms.PdfViewer.PdfViewerCursorMode.SelectTool;
			this.pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pdfViewer.EnableContextMenu = true;
			this.pdfViewer.EnableNotificationBar = true;
			this.pdfViewer.HorizontalScrollOffset = 0;
			this.pdfViewer.IsBookmarkEnabled = false;
			this.pdfViewer.IsTextSearchEnabled = true;
			this.pdfViewer.IsTextSelectionEnabled = true;
			this.pdfViewer.Location = new System.Drawing.Point(552, 3);
			messageBoxSettings1.EnableNotification = true;
			this.pdfViewer.MessageBoxSettings = messageBoxSettings1;
			this.pdfViewer.MinimumZoomPercentage = 50;
			this.pdfViewer.Name = "pdfViewer";
			this.pdfViewer.PageBorderThickness = 1;
			pdfViewerPrinterSettings3.Copies = 1;
			pdfViewerPrinterSettings3.PageOrientation = Syncfusion.Windows.PdfViewer.PdfViewerPrintOrientation.Auto;
			pdfViewerPrinterSettings3.PageSize = Syncfusion.Windows.PdfViewer.PdfViewerPrintSize.ActualSize;
			pdfViewerPrinterSettings3.PrintLocation = ((System.Drawing.PointF)(resources.GetObject("pdfViewerPrinterSettings3.PrintLocation")));
			pdfViewerPrinterSettings3.ShowPrintStatusDialog = true;
			this.pdfViewer.PrinterSettings = pdfViewerPrinterSettings3;
			this.pdfViewer.ReferencePath = null;
			this.tableLayoutPanel1.SetRowSpan(this.pdfViewer, 2);
			this.pdfViewer.ScrollDisplacementValue = 0;
			this.pdfViewer.ShowHorizontalScrollBar = true;
			this.pdfViewer.ShowToolBar = true;
			this.pdfViewer.ShowVerticalScrollBar = true;
			this.pdfViewer.Size = new System.Drawing.Size(361, 473);
			this.pdfViewer.SpaceBetweenPages = 8;
			this.pdfViewer.TabIndex = 2;
			this.pdfViewer.Text = "infraPDFViewerControl1";
			textSearchSettings1.CurrentInstanceColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(255)))), ((int)(((byte)(171)))), ((int)(((byte)(64)))));
			textSearchSettings1.HighlightAllInstance = true;
			textSearchSettings1.OtherInstanceColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
			this.pdfViewer.TextSearchSettings = textSearchSettings1;
			this.pdfViewer.ThemeName = "Default";
			this.pdfViewer.VerticalScrollOffset = 0;
			this.pdfViewer.VisualStyle = Syncfusion.Windows.Forms.PdfViewer.VisualStyle.Default;
			this.pdfViewer.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.Default;
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.tableLayoutPanel1);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(916, 517);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(916, 541);
			this.toolStripContainer1.TabIndex = 2;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.dekretacjaToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(916, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// dekretacjaToolStripMenuItem
			// 
			this.dekretacjaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.otwórzDokumentyDoDekretacjiToolStripMenuItem});
			this.dekretacjaToolStripMenuItem.Name = "dekretacjaToolStripMenuItem";
			this.dekretacjaToolStripMenuItem.Size = new System.Drawing.Size(74, 20);
			this.dekretacjaToolStripMenuItem.Text = "Dekretacja";
			// 
			// otwórzDokumentyDoDekretacjiToolStripMenuItem
			// 
			this.otwórzDokumentyDoDekretacjiToolStripMenuItem.Name = "otwórzDokumentyDoDekretacjiToolStripMenuItem";
			this.otwórzDokumentyDoDekretacjiToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
			this.otwórzDokumentyDoDekretacjiToolStripMenuItem.Text = "Otwórz dokumenty do dekretacji";
			this.otwórzDokumentyDoDekretacjiToolStripMenuItem.Click += new System.EventHandler(this.otwórzDokumentyDoDekretacjiToolStripMenuItem_Click);
			// 
			// btnKsefNumb
			// 
			this.btnKsefNumb.Image = global::Infra.NFK.Properties.Resources.Web_Download;
			this.btnKsefNumb.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnKsefNumb.Location = new System.Drawing.Point(349, 6);
			this.btnKsefNumb.Name = "btnKsefNumb";
			this.btnKsefNumb.Size = new System.Drawing.Size(150, 23);
			this.btnKsefNumb.TabIndex = 3;
			this.btnKsefNumb.Text = "Pobierz numer KSeF";
			this.btnKsefNumb.UseVisualStyleBackColor = true;
			this.btnKsefNumb.Visible = false;
			this.btnKsefNumb.Click += new System.EventHandler(this.btnKsefNumb_Click);
			// 
			// FrmKsefFakturyWychodzace
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(916, 541);
			this.Controls.Add(this.toolStripContainer1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FrmKsefFakturyWychodzace";
			this.Text = "Faktury wychodzące";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FrmKsefFakturyPrzychodzace_Load);
			this.panel1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsNag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dskSeF)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsPoz)).EndInit();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private Infra.Formy.InfraFlexGrid infraFlexGrid1;
		private Infra.Formy.InfraFlexGrid infraFlexGrid2;
		private DSKSeF dskSeF;
		private System.Windows.Forms.BindingSource bdsNag;
		private System.Windows.Forms.BindingSource bdsPoz;
		private System.Windows.Forms.Button btnFetch;
		private System.Windows.Forms.Button btnKsieguj;
		private Infra.Formy.InfraPDFViewer.InfraPDFViewerControl pdfViewer;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem dekretacjaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem otwórzDokumentyDoDekretacjiToolStripMenuItem;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button btnKsefNumb;
	}
}
