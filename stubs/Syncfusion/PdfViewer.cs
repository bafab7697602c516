// Stand-in for the Syncfusion PDF viewer control (Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl) and the settings
// objects a designer sets on it. It renders nothing: Load(path) keeps the file and shows its name, size and page count
// (the "/Type /Page" objects of the file) in the control.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.PdfViewer
{
    public enum PdfViewerCursorMode { SelectTool, HandTool, MarqueeZoom }
    public enum VisualStyle { Default, Metro, Office2016Colorful, Office2016White }
    public enum ZoomMode { Default, FitPage, FitWidth }

    public class MessageBoxSettings
    {
        public bool EnableNotification { get; set; }
    }

    public class TextSearchSettings
    {
        public Color CurrentInstanceColor { get; set; }
        public Color OtherInstanceColor { get; set; }
        public bool HighlightAllInstance { get; set; }
    }

    public class PdfViewerControl : Control
    {
        readonly Label opis = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public PdfViewerControl()
        {
            Controls.Add(opis);
        }

        /// <summary>The file last loaded (null before any)</summary>
        public string LoadedDocumentPath { get; private set; }
        /// <summary>Pages of the file last loaded</summary>
        public int PageCount { get; private set; }

        /// <summary>
        /// Unlike the Syncfusion control, where these settings change zoom, scrolling, toolbar and
        /// style, here they are only stored and change nothing on screen.
        /// </summary>
        public PdfViewerCursorMode CursorMode { get; set; }
        public bool EnableContextMenu { get; set; }
        public bool EnableNotificationBar { get; set; }
        public int HorizontalScrollOffset { get; set; }
        public int VerticalScrollOffset { get; set; }
        public bool IsBookmarkEnabled { get; set; }
        public bool IsTextSearchEnabled { get; set; }
        public bool IsTextSelectionEnabled { get; set; }
        public MessageBoxSettings MessageBoxSettings { get; set; }
        public int MinimumZoomPercentage { get; set; }
        public int PageBorderThickness { get; set; }
        public Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings PrinterSettings { get; set; }
        public string ReferencePath { get; set; }
        public int ScrollDisplacementValue { get; set; }
        public bool ShowHorizontalScrollBar { get; set; }
        public bool ShowVerticalScrollBar { get; set; }
        public bool ShowToolBar { get; set; }
        public int SpaceBetweenPages { get; set; }
        public TextSearchSettings TextSearchSettings { get; set; }
        public string ThemeName { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public ZoomMode ZoomMode { get; set; }

        /// <summary>Loads a PDF file; a file that is not PDF is refused</summary>
        public void Load(string path)
        {
            // The Syncfusion control parses and renders the pages. This stub only checks the %PDF-
            // header and counts "/Type /Page" markers by regex, where [^s] skips "/Type /Pages".
            // Page objects kept inside compressed object streams are not counted, and neither is a
            // marker that ends the file.
            byte[] b = File.ReadAllBytes(path);
            string tekst = Encoding.ASCII.GetString(b);
            if (!tekst.StartsWith("%PDF-"))
                throw new InvalidDataException("Not a PDF document: " + path);
            LoadedDocumentPath = path;
            PageCount = Regex.Matches(tekst, @"/Type\s*/Page[^s]").Count;
            opis.Text = Path.GetFileName(path) + Environment.NewLine + b.Length + " B, " + PageCount + " str.";
        }

        public void Unload()
        {
            LoadedDocumentPath = null;
            PageCount = 0;
            opis.Text = "";
        }
    }
}

namespace Syncfusion.Windows.PdfViewer
{
    public enum PdfViewerPrintOrientation { Auto, Portrait, Landscape }
    public enum PdfViewerPrintSize { ActualSize, Fit, CustomScale }

    public class PdfViewerPrinterSettings
    {
        public int Copies { get; set; }
        public PdfViewerPrintOrientation PageOrientation { get; set; }
        public PdfViewerPrintSize PageSize { get; set; }
        public PointF PrintLocation { get; set; }
        public bool ShowPrintStatusDialog { get; set; }
    }
}
