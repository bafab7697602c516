// Stand-in for the ComponentOne C1FlexGrid control (C1.Win.C1FlexGrid): event arguments and handlers.
using System;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        public bool Cancel { get; set; }
    }
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class RangeEventArgs : EventArgs
    {
        public RangeEventArgs(CellRange oldRange, CellRange newRange) { OldRange = oldRange; NewRange = newRange; }
        public CellRange OldRange { get; }
        public CellRange NewRange { get; }
        public bool Cancel { get; set; }
    }
    public delegate void RangeEventHandler(object sender, RangeEventArgs e);

    public class UnboundValueEventArgs : EventArgs
    {
        public UnboundValueEventArgs(int row, int col, object value) { Row = row; Col = col; Value = value; }
        public int Row { get; }
        public int Col { get; }
        public object Value { get; set; }
    }
    public delegate void UnboundValueEventHandler(object sender, UnboundValueEventArgs e);

    public class SortColEventArgs : EventArgs
    {
        public SortColEventArgs(int col, SortFlags order) { Col = col; Order = order; }
        public int Col { get; }
        public SortFlags Order { get; set; }
        public bool Cancel { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void SortColEventHandler(object sender, SortColEventArgs e);

    public class GetErrorInfoEventArgs : EventArgs
    {
        public GetErrorInfoEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        public string ErrorText { get; set; }
    }
    public delegate void GetErrorInfoEventHandler(object sender, GetErrorInfoEventArgs e);

    /// <summary>Arguments of OwnerDrawCell: the handler may change Text, Image and Style, draw the cell itself
    /// (Handled = true) or ask for the default drawing at once (DrawCell).</summary>
    public class OwnerDrawCellEventArgs : EventArgs
    {
        private readonly C1FlexGrid siatka;
        internal bool Narysowana;
        public OwnerDrawCellEventArgs(C1FlexGrid siatka, Graphics g, int row, int col, CellStyle style, Rectangle bounds, string text, Image image)
        {
            this.siatka = siatka; Graphics = g; Row = row; Col = col; Style = style; Bounds = bounds; Text = text; Image = image;
        }
        public Graphics Graphics { get; }
        public int Row { get; }
        public int Col { get; }
        public Rectangle Bounds { get; }
        public CellStyle Style { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public bool Handled { get; set; }
        internal bool Zaznaczona { get; set; }

        public void DrawCell()
        {
            if (!Narysowana) siatka.RysujKomorke(this);
            Narysowana = true;
            Handled = true;
        }

        /// <summary>Draws only the given parts: without Content, background and border with no text or image.</summary>
        public void DrawCell(DrawCellFlags flags)
        {
            // Only the Content flag is read. Background and border are always drawn, while
            // C1FlexGrid leaves out whichever of Background or Border is not in the flags.
            if ((flags & DrawCellFlags.Content) == 0) { Text = null; Image = null; }
            DrawCell();
        }
    }
    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);
}
