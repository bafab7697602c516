// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid): the parts of a cell that
// OwnerDrawCellEventArgs.DrawCell(DrawCellFlags) draws.
using System;

namespace C1.Win.C1FlexGrid
{
    [Flags]
    public enum DrawCellFlags
    {
        Background = 1,
        Border = 2,
        Content = 4,
        All = Background | Border | Content
    }
}
