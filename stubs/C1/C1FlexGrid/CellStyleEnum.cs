// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid): the built-in styles of a grid, named as in
// CellStyleCollection (Styles[CellStyleEnum.Subtotal0] is Styles["Subtotal0"]).
namespace C1.Win.C1FlexGrid
{
    public enum CellStyleEnum { Normal, Alternate, Fixed, Highlight, Focus, EmptyArea, Frozen, Subtotal0, Subtotal1, Subtotal2, Subtotal3 }
}
