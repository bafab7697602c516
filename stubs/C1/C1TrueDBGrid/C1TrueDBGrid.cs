// Stand-in for the ComponentOne C1TrueDBGrid control (C1.Win.C1TrueDBGrid): a Windows Forms DataGridView that
// shows its DataSource; the designer's look settings are kept as given.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
    public class C1TrueDBGrid : DataGridView
    {
        public string GroupByCaption { get; set; }
        public List<Image> Images { get; } = new List<Image>();
        public PrintPreviewWinSettings PreviewInfo { get; } = new PrintPreviewWinSettings();
        public PrintInfo PrintInfo { get; } = new PrintInfo();
        public string PropBag { get; set; }
    }

    public class PrintPreviewWinSettings
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public double ZoomFactor { get; set; } = 100;
    }

    public class PrintInfo
    {
        public PageSettings PageSettings { get; set; }
    }
}
