namespace Infra.Formy.InfraPDFViewer
{
    /// <summary>Podgląd dokumentu PDF w oknach programu (kontrolka przeglądarki PDF Syncfusion)</summary>
    public class InfraPDFViewerControl : Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl
    {
    }
}
