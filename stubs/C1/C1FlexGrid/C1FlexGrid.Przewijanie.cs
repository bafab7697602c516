// Stand-in for the ComponentOne C1FlexGrid control: AfterScroll, raised when the inner view scrolls.
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGrid
    {
        private RangeEventHandler afterScroll;

        public event RangeEventHandler AfterScroll
        {
            add { if (afterScroll == null) widok.Scroll += Widok_Scroll; afterScroll += value; }
            remove { afterScroll -= value; }
        }

        private void Widok_Scroll(object sender, ScrollEventArgs e)
        {
            CellRange r = GetCellRange(Row, Col);
            afterScroll?.Invoke(this, new RangeEventArgs(r, r));
        }
    }
}
