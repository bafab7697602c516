// Stand-in for the ComponentOne C1FlexGrid control (C1.Win.C1FlexGrid): rows, columns, their collections,
// cell ranges, nodes and hit-test results. Rows.Count and Cols.Count include the fixed rows and columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace C1.Win.C1FlexGrid
{
    public abstract class RowCol
    {
        internal C1FlexGrid Siatka;
        private CellStyle style;
        private bool visible = true;

        public abstract int Index { get; }
        public int SafeIndex => Index;
        public CellStyle Style { get => style; set { style = value; Siatka?.Odswiez(); } }
        public CellStyle StyleNew => style ?? (style = new CellStyle(null, Siatka?.Styles.Normal));
        public CellStyle StyleFixed { get => style ?? Siatka?.Styles.Fixed; set => Style = value; }
        public CellStyle StyleDisplay => style ?? Siatka?.Styles.Normal;
        public bool Visible { get => visible; set { visible = value; Siatka?.ZmienionoUklad(); } }
        public object UserData { get; set; }
        private bool allowEditing = true;
        private Type dataType;
        private TextAlignEnum textAlign = TextAlignEnum.GeneralCenter;
        public bool AllowEditing { get => allowEditing; set { allowEditing = value; Siatka?.ZmienionoUklad(); } }
        public bool AllowMerging { get; set; }
        public bool AllowResizing { get; set; } = true;
        public bool AllowDragging { get; set; } = true;
        public Type DataType { get => dataType; set { dataType = value; Siatka?.ZmienionoUklad(); } }
        public string Format { get; set; }
        public string EditMask { get; set; }
        public string ComboList { get; set; }
        public IDictionary DataMap { get; set; }
        public TextAlignEnum TextAlign { get => textAlign; set { textAlign = value; Siatka?.ZmienionoUklad(); } }
        public ImageAlignEnum ImageAlign { get; set; }
        public object Editor { get; set; }
        public bool Selected
        {
            get => Siatka != null && Siatka.CzyZaznaczony(this);
            set => Siatka?.Zaznacz(this, value);
        }
        /// <summary>
        /// Always false in this stub, while in C1FlexGrid it is true for the new-row template shown
        /// when adding rows is allowed.
        /// </summary>
        public bool IsNew => false;
        /// <summary>
        /// Only ClearFlags.Style has an effect here. Content and UserData are ignored, so cell
        /// values and UserData stay. In C1FlexGrid those flags also clear the row's or column's
        /// data and user data.
        /// </summary>
        public void Clear(ClearFlags flags) { if ((flags & ClearFlags.Style) != 0) style = null; Siatka?.Odswiez(); }
    }

    [Flags] public enum ClearFlags { Content = 1, Style = 2, UserData = 4, All = 7 }

    public class Row : RowCol
    {
        internal readonly Dictionary<Column, object> Wartosci = new Dictionary<Column, object>();
        internal object Element;
        internal int Poziom = -1;
        private int height = -1;

        public override int Index => Siatka?.Rows.IndexOf(this) ?? -1;
        /// <summary>The bound item (DataRowView, object) behind this row, null for unbound and node rows.</summary>
        public object DataSource => Element;
        public int Height { get => height < 0 ? Siatka?.Rows.DefaultSize ?? 17 : height; set { height = value; Siatka?.ZmienionoUklad(); } }
        public int HeightDisplay => Height;
        internal int WysokoscWlasna => height;
        public bool IsNode { get => Poziom >= 0; set { Poziom = value ? Math.Max(Poziom, 0) : -1; Siatka?.Odswiez(); } }
        public Node Node => IsNode ? new Node(this) : null;

        public object this[int col]
        {
            get => Siatka[Index, col];
            set => Siatka[Index, col] = value;
        }
        public object this[string colName]
        {
            get => Siatka[Index, colName];
            set => Siatka[Index, colName] = value;
        }
    }

    public class Column : RowCol
    {
        private int width = -1;
        private string caption;
        internal PropertyDescriptor Wlasciwosc;
        /// <summary>Position in the layout given by ColumnInfo, -1 for a column outside it</summary>
        internal int PozycjaUkladu = -1;

        public override int Index => Siatka?.Cols.IndexOf(this) ?? -1;
        public string Name { get; set; }
        public string Caption { get => caption ?? Name ?? ""; set { caption = value; Siatka?.ZmienionoUklad(); } }
        public int Width { get => width < 0 ? Siatka?.Cols.DefaultSize ?? 75 : width; set { width = value; Siatka?.ZmienionoUklad(); } }
        public int WidthDisplay => Width;
        internal void UstawSzerokosc(int w) { width = w; }
        public bool AllowSorting { get; set; } = true;
        /// <summary>Name of the bound field (the column's Name when it is empty).</summary>
        public string DataField { get; set; }
        public bool IsCollapsed => false;
        internal bool Niezwiazana => Wlasciwosc == null;
        /// <summary>Position of the bound field in the data source's item properties, -1 for an unbound column.</summary>
        public int DataIndex => Wlasciwosc == null || Siatka?.WlasciwosciListy == null ? -1 : Siatka.WlasciwosciListy.IndexOf(Wlasciwosc);
        public int Left => Siatka == null ? 0 : Siatka.Cols.Lista.TakeWhile(c => c != this).Where(c => c.Visible).Sum(c => c.Width);
        public int Right => Left + (Visible ? Width : 0);

        public void Move(int indexNew)
        {
            Siatka?.Cols.Przesun(this, indexNew);
        }
    }

    public abstract class RowColCollection<T> : IEnumerable<T> where T : RowCol
    {
        internal readonly List<T> Lista = new List<T>();
        internal readonly C1FlexGrid Siatka;
        private int fixedCount = 1;
        private int frozen;

        internal RowColCollection(C1FlexGrid siatka) { Siatka = siatka; }

        internal abstract T Nowy();
        /// <summary>True for a row or column that comes from the bound data (Count and Fixed keep those).</summary>
        internal abstract bool Dane(T x);

        public T this[int index] => Lista[index];

        public int Count
        {
            get => Lista.Count;
            set
            {
                if (value < 0) value = 0;
                while (Lista.Count > value && !Dane(Lista[Lista.Count - 1])) Lista.RemoveAt(Lista.Count - 1);
                while (Lista.Count < value) Lista.Add(Przypisz(Nowy()));
                Siatka.ZmienionoUklad();
            }
        }

        /// <summary>Number of fixed (header) rows or columns at the start; they count in Count.</summary>
        public int Fixed
        {
            get => fixedCount;
            set
            {
                fixedCount = Math.Max(0, value);
                int wiodace = Lista.TakeWhile(x => !Dane(x)).Count();
                bool zwiazane = Lista.Any(Dane);
                if (zwiazane && wiodace > fixedCount) Lista.RemoveRange(fixedCount, wiodace - fixedCount);
                for (; wiodace < fixedCount && zwiazane; wiodace++) Lista.Insert(wiodace, Przypisz(Nowy()));
                if (Lista.Count < fixedCount) Count = fixedCount;
                Siatka.ZmienionoUklad();
            }
        }

        public int Frozen { get => frozen; set { frozen = value; Siatka.ZmienionoUklad(); } }
        public int DefaultSize { get; set; }
        public int MinSize { get; set; }
        public int MaxSize { get; set; }

        internal T Przypisz(T x) { x.Siatka = Siatka; return x; }

        public T Add()
        {
            var x = Przypisz(Nowy());
            Lista.Add(x);
            Siatka.ZmienionoUklad();
            return x;
        }

        public T Insert(int index)
        {
            var x = Przypisz(Nowy());
            Lista.Insert(index, x);
            Siatka.ZmienionoUklad();
            return x;
        }

        public T InsertAt(int index) => Insert(index);

        public void Remove(int index)
        {
            Lista.RemoveAt(index);
            Siatka.ZmienionoUklad();
        }

        public void Remove(T item)
        {
            if (Lista.Remove(item)) Siatka.ZmienionoUklad();
        }

        public void RemoveAt(int index) => Remove(index);

        public void RemoveRange(int index, int count)
        {
            Lista.RemoveRange(index, count);
            Siatka.ZmienionoUklad();
        }

        public int IndexOf(T item) => Lista.IndexOf(item);

        public void Clear()
        {
            Lista.RemoveRange(Math.Min(Lista.Count, fixedCount), Math.Max(0, Lista.Count - fixedCount));
            Siatka.ZmienionoUklad();
        }

        public IEnumerator<T> GetEnumerator() => Lista.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RowCollection : RowColCollection<Row>
    {
        internal RowCollection(C1FlexGrid siatka) : base(siatka) { DefaultSize = 17; }
        internal override Row Nowy() => new Row();
        internal override bool Dane(Row x) => x.Element != null;

        /// <summary>Inserts a node (group) row at index with the given outline level.</summary>
        public Node InsertNode(int index, int level)
        {
            var r = Insert(index);
            r.Poziom = level;
            return r.Node;
        }

        public Node AddNode(int level)
        {
            var r = Add();
            r.Poziom = level;
            return r.Node;
        }

        /// <summary>The selected rows (ListBox selection mode) or the rows of the selection.</summary>
        public IList<Row> Selected => Siatka.ZaznaczoneWiersze();
    }

    public class ColumnCollection : RowColCollection<Column>
    {
        internal ColumnCollection(C1FlexGrid siatka) : base(siatka) { DefaultSize = 75; }
        internal override Column Nowy() => new Column();
        internal override bool Dane(Column x) => x.Wlasciwosc != null;

        public Column this[string name] => Lista.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool Contains(string name) => this[name] != null;

        public int IndexOf(string name)
        {
            var c = this[name];
            return c == null ? -1 : Lista.IndexOf(c);
        }

        public Column Add(string name)
        {
            var c = Add();
            c.Name = name;
            return c;
        }

        internal void Przesun(Column c, int nowyIndeks)
        {
            Lista.Remove(c);
            Lista.Insert(Math.Max(0, Math.Min(nowyIndeks, Lista.Count)), c);
            Siatka.ZmienionoUklad();
        }
    }

    public class CellRange
    {
        private readonly C1FlexGrid siatka;
        internal CellRange(C1FlexGrid siatka, int r1, int c1, int r2, int c2)
        {
            this.siatka = siatka; this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2;
        }
        public int r1, c1, r2, c2;
        public int TopRow => Math.Min(r1, r2);
        public int BottomRow => Math.Max(r1, r2);
        public int LeftCol => Math.Min(c1, c2);
        public int RightCol => Math.Max(c1, c2);
        public bool IsValid => siatka != null && r1 >= 0 && c1 >= 0 && r2 >= 0 && c2 >= 0
            && BottomRow < siatka.Rows.Count && RightCol < siatka.Cols.Count;
        public bool IsSingleCell => r1 == r2 && c1 == c2;
        public bool Contains(int row, int col) => row >= TopRow && row <= BottomRow && col >= LeftCol && col <= RightCol;
        public bool ContainsRow(int row) => row >= TopRow && row <= BottomRow;
        public bool ContainsCol(int col) => col >= LeftCol && col <= RightCol;
        public void Normalize()
        {
            int t = TopRow, b = BottomRow, l = LeftCol, r = RightCol;
            r1 = t; r2 = b; c1 = l; c2 = r;
        }
        public object Data
        {
            get => IsValid ? siatka[TopRow, LeftCol] : null;
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) siatka[r, c] = value; }
        }
        public string Clip => IsValid ? siatka.GetDataDisplay(TopRow, LeftCol) : "";
        public CellStyle Style
        {
            get => IsValid ? siatka.GetCellStyle(TopRow, LeftCol) : null;
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) siatka.SetCellStyle(r, c, value); }
        }
        public CellStyle StyleNew
        {
            get
            {
                var s = Style;
                if (s == null) { s = new CellStyle(null, siatka.Styles.Normal); Style = s; }
                return s;
            }
        }
        public Image Image
        {
            get => IsValid ? siatka.GetCellImage(TopRow, LeftCol) : null;
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) siatka.SetCellImage(r, c, value); }
        }
        public object UserData { get; set; }
    }

    /// <summary>A node (outline) row of the grid's tree.</summary>
    public class Node
    {
        internal Node(Row row) { Row = row; }
        public Row Row { get; }
        public int Level { get => Row.Poziom; set => Row.Poziom = value; }
        /// <summary>
        /// This flag lives only on this Node object, and Row.Node builds a new Node on every read,
        /// so later reads show it as false (Key and Image are lost the same way). Setting it hides
        /// no child rows, unlike C1FlexGrid, where collapsing a node hides its children.
        /// </summary>
        public bool Collapsed { get; set; }
        public bool Expanded { get => !Collapsed; set => Collapsed = !value; }
        public object Data { get => Row[Row.Siatka.Tree.Column]; set => Row[Row.Siatka.Tree.Column] = value; }
        public string Key { get; set; }
        public Image Image { get; set; }
    }

    public class GridTree
    {
        private readonly C1FlexGrid siatka;
        internal GridTree(C1FlexGrid siatka) { this.siatka = siatka; }
        public int Column { get; set; } = -1;
        public TreeStyleFlags Style { get; set; }
        public Color LineColor { get; set; } = Color.Gray;
        public int Indent { get; set; } = 12;
        /// <summary>
        /// Does nothing in this stub. In C1FlexGrid, Show(level) expands the nodes up to the given
        /// level and collapses the rest.
        /// </summary>
        public void Show(int level) { }
        public int NodeCount => Enumerable.Count(siatka.Rows, r => r.IsNode);
    }

    [Flags] public enum TreeStyleFlags { None = 0, Lines = 1, Symbols = 2, ButtonBar = 4, Leaf = 8, Simple = 3, Complete = 7 }

    public class HitTestInfo
    {
        internal HitTestInfo(int row, int col, HitTestTypeEnum type, int x, int y) { Row = row; Column = col; Type = type; X = x; Y = y; }
        public int Row { get; }
        public int Column { get; }
        public int Col => Column;
        public HitTestTypeEnum Type { get; }
        public int X { get; }
        public int Y { get; }
    }
}
