namespace Infra.XInfra.KSeF
{
    partial class FrmKsefFakturyPrzychodzace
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKsefFakturyPrzychodzace));
            Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings messageBoxSettings1 = new Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings();
            Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings pdfViewerPrinterSettings1 = new Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings();
            Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings textSearchSettings1 = new Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings();
            panel1 = new System.Windows.Forms.Panel();
            btnKsieguj = new System.Windows.Forms.Button();
            btnFetch = new System.Windows.Forms.Button();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            infraFlexGrid1 = new Infra.Formy.InfraFlexGrid();
            bdsNag = new System.Windows.Forms.BindingSource(components);
            dskSeF = new DSKSeF();
            infraFlexGrid2 = new Infra.Formy.InfraFlexGrid();
            bdsPoz = new System.Windows.Forms.BindingSource(components);
            pdfViewer = new Infra.Formy.InfraPDFViewer.InfraPDFViewerControl();
            toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            panel1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)infraFlexGrid1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bdsNag).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dskSeF).BeginInit();
            ((System.ComponentModel.ISupportInitialize)infraFlexGrid2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bdsPoz).BeginInit();
            toolStripContainer1.ContentPanel.SuspendLayout();
            toolStripContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(btnKsieguj);
            panel1.Controls.Add(btnFetch);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 478);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(916, 38);
            panel1.TabIndex = 0;
            // 
            // btnKsieguj
            // 
            btnKsieguj.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnKsieguj.Image = Properties.Resources.gear_2;
            btnKsieguj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnKsieguj.Location = new System.Drawing.Point(754, 6);
            btnKsieguj.Name = "btnKsieguj";
            btnKsieguj.Size = new System.Drawing.Size(150, 23);
            btnKsieguj.TabIndex = 1;
            btnKsieguj.Text = "Wyślij do dekretacji";
            btnKsieguj.UseVisualStyleBackColor = true;
            btnKsieguj.Click += btnKsieguj_Click;
            // 
            // btnFetch
            // 
            btnFetch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnFetch.Image = Properties.Resources.Web_Download;
            btnFetch.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnFetch.Location = new System.Drawing.Point(598, 6);
            btnFetch.Name = "btnFetch";
            btnFetch.Size = new System.Drawing.Size(150, 23);
            btnFetch.TabIndex = 0;
            btnFetch.Text = "Importuj z KSeF";
            btnFetch.UseVisualStyleBackColor = true;
            btnFetch.Click += btnFetch_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            tableLayoutPanel1.Controls.Add(infraFlexGrid1, 0, 0);
            tableLayoutPanel1.Controls.Add(infraFlexGrid2, 0, 1);
            tableLayoutPanel1.Controls.Add(pdfViewer, 1, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new System.Drawing.Size(916, 478);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // infraFlexGrid1
            // 
            infraFlexGrid1.AutoSearchDelay = 5D;
            infraFlexGrid1.ColumnInfo = resources.GetString("infraFlexGrid1.ColumnInfo");
            infraFlexGrid1.DataSource = bdsNag;
            infraFlexGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            infraFlexGrid1.FiltrIgnorujKolumne = null;
            infraFlexGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            infraFlexGrid1.Location = new System.Drawing.Point(3, 3);
            infraFlexGrid1.Name = "infraFlexGrid1";
            infraFlexGrid1.OriginalFilter = "";
            infraFlexGrid1.Rows.Count = 2;
            infraFlexGrid1.Rows.DefaultSize = 17;
            infraFlexGrid1.Rows.Fixed = 2;
            infraFlexGrid1.Size = new System.Drawing.Size(543, 233);
            infraFlexGrid1.StyleInfo = resources.GetString("infraFlexGrid1.StyleInfo");
            infraFlexGrid1.TabIndex = 0;
            // 
            // bdsNag
            // 
            bdsNag.DataMember = "XIDokDoD";
            bdsNag.DataSource = dskSeF;
            bdsNag.CurrentChanged += bdsNag_CurrentChanged;
            // 
            // dskSeF
            // 
            dskSeF.DataSetName = "DSKSeF";
            dskSeF.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // infraFlexGrid2
            // 
            infraFlexGrid2.AutoSearchDelay = 5D;
            infraFlexGrid2.ColumnInfo = resources.GetString("infraFlexGrid2.ColumnInfo");
            infraFlexGrid2.DataSource = bdsPoz;
            infraFlexGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            infraFlexGrid2.FiltrIgnorujKolumne = null;
            infraFlexGrid2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            infraFlexGrid2.Location = new System.Drawing.Point(3, 242);
            infraFlexGrid2.Name = "infraFlexGrid2";
            infraFlexGrid2.OriginalFilter = "";
            infraFlexGrid2.Rows.Count = 2;
            infraFlexGrid2.Rows.DefaultSize = 17;
            infraFlexGrid2.Rows.Fixed = 2;
            infraFlexGrid2.Size = new System.Drawing.Size(543, 233);
            infraFlexGrid2.StyleInfo = resources.GetString("infraFlexGrid2.StyleInfo");
            infraFlexGrid2.TabIndex = 1;
            // 
            // bdsPoz
            // 
            bdsPoz.DataMember = "XIPozDoD";
            bdsPoz.DataSource = dskSeF;
            // 
            // pdfViewer
            // 
            pdfViewer.CursorMode = Syncfusion.Windows.Forms.PdfViewer.PdfViewerCursorMode.SelectTool;
            pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            pdfViewer.EnableContextMenu = true;
            pdfViewer.EnableNotificationBar = true;
            pdfViewer.HorizontalScrollOffset = 0;
            pdfViewer.IsBookmarkEnabled = false;
            pdfViewer.IsTextSearchEnabled = true;
            pdfViewer.IsTextSelectionEnabled = true;
            pdfViewer.Location = new System.Drawing.Point(552, 3);
            messageBoxSettings1.EnableNotification = true;
            pdfViewer.MessageBoxSettings = messageBoxSettings1;
            pdfViewer.MinimumZoomPercentage = 50;
            pdfViewer.Name = "pdfViewer";
            pdfViewer.PageBorderThickness = 1;
            pdfViewerPrinterSettings1.Copies = 1;
            pdfViewerPrinterSettings1.PageOrientation = Syncfusion.Windows.PdfViewer.PdfViewerPrintOrientation.Auto;
            pdfViewerPrinterSettings1.PageSize = Syncfusion.Windows.PdfViewer.PdfViewerPrintSize.ActualSize;
            pdfViewerPrinterSettings1.PrintLocation = (System.Drawing.PointF)resources.GetObject("pdfViewerPrinterSettings1.PrintLocation");
            pdfViewerPrinterSettings1.ShowPrintStatusDialog = true;
            pdfViewer.PrinterSettings = pdfViewerPrinterSettings1;
            pdfViewer.ReferencePath = null;
            tableLayoutPanel1.SetRowSpan(pdfViewer, 2);
            pdfViewer.ScrollDisplacementValue = 0;
            pdfViewer.ShowHorizontalScrollBar = true;
            pdfViewer.ShowToolBar = true;
            pdfViewer.ShowVerticalScrollBar = true;
            pdfViewer.Size = new System.Drawing.Size(361, 472);
            pdfViewer.SpaceBetweenPages = 8;
            pdfViewer.TabIndex = 2;
            pdfViewer.Text = "infraPDFViewerControl1";
            textSearchSettings1.CurrentInstanceColor = System.Drawing.Color.FromArgb(127, 255, 171, 64);
            textSearchSettings1.HighlightAllInstance = true;
            textSearchSettings1.OtherInstanceColor = System.Drawing.Color.FromArgb(127, 254, 255, 0);
            pdfViewer.TextSearchSettings = textSearchSettings1;
            pdfViewer.ThemeName = "Default";
            pdfViewer.VerticalScrollOffset = 0;
            pdfViewer.VisualStyle = Syncfusion.Windows.Forms.PdfViewer.VisualStyle.Default;
            pdfViewer.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.Default;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            toolStripContainer1.ContentPanel.Controls.Add(tableLayoutPanel1);
            toolStripContainer1.ContentPanel.Controls.Add(panel1);
            toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(916, 516);
            toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.Size = new System.Drawing.Size(916, 541);
            toolStripContainer1.TabIndex = 2;
            toolStripContainer1.Text = "toolStripContainer1";
            // 
            // FrmKsefFakturyPrzychodzace
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(916, 541);
            Controls.Add(toolStripContainer1);
            Name = "FrmKsefFakturyPrzychodzace";
            Text = "Faktury przychodzące";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Load += FrmKsefFakturyPrzychodzace_Load;
            panel1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)infraFlexGrid1).EndInit();
            ((System.ComponentModel.ISupportInitialize)bdsNag).EndInit();
            ((System.ComponentModel.ISupportInitialize)dskSeF).EndInit();
            ((System.ComponentModel.ISupportInitialize)infraFlexGrid2).EndInit();
            ((System.ComponentModel.ISupportInitialize)bdsPoz).EndInit();
            toolStripContainer1.ContentPanel.ResumeLayout(false);
            toolStripContainer1.ResumeLayout(false);
            toolStripContainer1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
