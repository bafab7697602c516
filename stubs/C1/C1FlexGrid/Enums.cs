// Stand-in for the ComponentOne C1FlexGrid control (C1.Win.C1FlexGrid): enumerations the code sets.
using System;

namespace C1.Win.C1FlexGrid
{
    public enum KeyActionEnum { None, MoveDown, MoveAcross, MoveAcrossOut, Cell }
    public enum DrawModeEnum { Normal, OwnerDraw }
    public enum SelectionModeEnum { Default, Cell, CellRange, Row, RowRange, Column, ColumnRange, ListBox }
    public enum AllowMergingEnum { None, Free, RestrictRows, RestrictCols, RestrictAll, FixedOnly, Spill, Nodes }
    public enum ShowThemedHeadersEnum { None, Rows, Columns, Both }
    public enum AllowSortingEnum { None, SingleColumn, MultiColumn }
    public enum ShowButtonsEnum { WithFocus, Always, WhenEditing, CellEditor }
    public enum AllowResizingEnum { None, Columns, Rows, Both }
    public enum AllowDraggingEnum { None, Columns, Rows, Both }
    public enum AllowFreezingEnum { None, Columns, Rows, Both }
    public enum AutoSearchEnum { None, FromTop, FromCursor }
    public enum ImageAlignEnum { LeftCenter, CenterCenter, RightCenter }
    public enum TextAlignEnum { LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom, GeneralTop, GeneralCenter, GeneralBottom }
    public enum HitTestTypeEnum { None, Cell, ColumnHeader, RowHeader, Checkbox }
    public enum GlyphEnum { Checked, Unchecked }
    public enum BorderDirEnum { Both, Horizontal, Vertical }
    public enum AggregateEnum { None, Clear, Sum, Percent, Count, Average, Max, Min }
    public enum CheckEnum { None, Checked, Unchecked }
    [Flags] public enum AutoSizeFlags { None = 0, IgnoreHidden = 1, IgnoreMerged = 2, HeaderOnly = 4 }
    [Flags] public enum SortFlags { None = 0, Ascending = 1, Descending = 2 }
    [Flags] public enum EditFlags { None = 0 }
}
