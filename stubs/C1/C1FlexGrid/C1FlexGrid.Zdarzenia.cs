// Stand-in for the ComponentOne C1FlexGrid control: mouse and key events of the inner view raised as the grid's own.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGrid
    {
        private MouseEventArgs NaSiatke(MouseEventArgs e)
        {
            var p = PointToClient(widok.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        internal void WywolajClick(EventArgs e) => OnClick(e);
        internal void WywolajDoubleClick(EventArgs e) => OnDoubleClick(e);
        internal void WywolajMouseClick(MouseEventArgs e) => OnMouseClick(NaSiatke(e));
        internal void WywolajMouseDoubleClick(MouseEventArgs e) => OnMouseDoubleClick(NaSiatke(e));
        internal void WywolajMouseDown(MouseEventArgs e) => OnMouseDown(NaSiatke(e));
        internal void WywolajMouseUp(MouseEventArgs e) => OnMouseUp(NaSiatke(e));
        internal void WywolajMouseMove(MouseEventArgs e) => OnMouseMove(NaSiatke(e));
        internal void WywolajKeyDown(KeyEventArgs e) => OnKeyDown(e);
        internal void WywolajKeyPress(KeyPressEventArgs e) => OnKeyPress(e);
        internal void WywolajKeyUp(KeyEventArgs e) => OnKeyUp(e);

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (!widok.Focused) widok.Focus();
        }

        public override bool Focused => base.Focused || widok.ContainsFocus;
    }
}
