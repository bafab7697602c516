// Stand-in for the ComponentOne C1FlexGrid control (C1.Win.C1FlexGrid): cell styles, kept and applied simply
// (back/fore colour, font, alignment, format) when the grid paints.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace C1.Win.C1FlexGrid
{
    public class CellBorder
    {
        public BorderStyleEnum Style { get; set; }
        public Color Color { get; set; } = Color.Gray;
        public int Width { get; set; } = 1;
        public BorderDirEnum Direction { get; set; }
    }
    public enum BorderStyleEnum { None, Flat, Double, Raised, Inset, Groove, Fillet, Dotted }

    public class CellStyle
    {
        private readonly CellStyle rodzic;
        private Color? backColor, foreColor;
        private Font font;
        private TextAlignEnum? textAlign;

        internal CellStyle(string name, CellStyle rodzic) { Name = name; this.rodzic = rodzic; }

        public string Name { get; set; }
        public Color BackColor { get => backColor ?? rodzic?.BackColor ?? SystemColors.Window; set => backColor = value; }
        public Color ForeColor { get => foreColor ?? rodzic?.ForeColor ?? SystemColors.WindowText; set => foreColor = value; }
        public Font Font { get => font ?? rodzic?.Font ?? System.Windows.Forms.Control.DefaultFont; set => font = value; }
        public TextAlignEnum TextAlign { get => textAlign ?? rodzic?.TextAlign ?? TextAlignEnum.GeneralCenter; set => textAlign = value; }
        public ImageAlignEnum ImageAlign { get; set; }
        public Margins Margins { get; set; } = new Margins(1, 1, 1, 1);
        public CellBorder Border { get; } = new CellBorder();
        public Type DataType { get; set; }
        public string Format { get; set; }
        public string ComboList { get; set; }
        public bool WordWrap { get; set; }

        public void Clear()
        {
            backColor = foreColor = null; font = null; textAlign = null;
            Format = null; ComboList = null; DataType = null;
        }

        internal bool MaTlo => backColor.HasValue;
        internal bool MaKolorTekstu => foreColor.HasValue;
        internal bool MaCzcionke => font != null;
        internal bool MaWyrownanie => textAlign.HasValue;
    }

    public class CellStyleCollection : IEnumerable<CellStyle>
    {
        private readonly Dictionary<string, CellStyle> style = new Dictionary<string, CellStyle>(StringComparer.OrdinalIgnoreCase);

        internal CellStyleCollection()
        {
            Normal = Dodaj("Normal", null);
            Alternate = Dodaj("Alternate", Normal);
            Fixed = Dodaj("Fixed", Normal);
            Fixed.BackColor = SystemColors.Control;
            Fixed.ForeColor = SystemColors.ControlText;
            Highlight = Dodaj("Highlight", Normal);
            Highlight.BackColor = SystemColors.Highlight;
            Highlight.ForeColor = SystemColors.HighlightText;
            Focus = Dodaj("Focus", Normal);
            Subtotal0 = Dodaj("Subtotal0", Normal);
            Subtotal0.BackColor = SystemColors.ControlDark;
            Subtotal1 = Dodaj("Subtotal1", Normal);
            Subtotal1.BackColor = SystemColors.ControlLight;
            Subtotal2 = Dodaj("Subtotal2", Normal);
            Subtotal3 = Dodaj("Subtotal3", Normal);
            Frozen = Dodaj("Frozen", Normal);
            Frozen.BackColor = SystemColors.ControlLightLight;
            EmptyArea = Dodaj("EmptyArea", Normal);
            EmptyArea.BackColor = SystemColors.AppWorkspace;
        }

        private CellStyle Dodaj(string nazwa, CellStyle rodzic)
        {
            var s = new CellStyle(nazwa, rodzic);
            style[nazwa] = s;
            return s;
        }

        public CellStyle Normal { get; }
        public CellStyle Alternate { get; }
        public CellStyle Fixed { get; }
        public CellStyle Highlight { get; }
        public CellStyle Focus { get; }
        public CellStyle Subtotal0 { get; }
        public CellStyle Subtotal1 { get; }
        public CellStyle Subtotal2 { get; }
        public CellStyle Subtotal3 { get; }
        public CellStyle EmptyArea { get; }
        public CellStyle Frozen { get; }

        public CellStyle this[string name] => name != null && style.TryGetValue(name, out var s) ? s : null;

        public CellStyle this[CellStyleEnum styl] => this[styl.ToString()];

        public int Count => style.Count;

        public CellStyle Add(string name) => Add(name, Normal);

        public CellStyle Add(string name, CellStyle basedOn)
        {
            if (style.TryGetValue(name, out var s)) return s;
            return Dodaj(name, basedOn ?? Normal);
        }

        public bool Contains(string name) => name != null && style.ContainsKey(name);

        public void Remove(string name) => style.Remove(name);

        public IEnumerator<CellStyle> GetEnumerator() => style.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
