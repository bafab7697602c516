// Stand-in for the ComponentOne C1Excel library (C1.C1Excel): a workbook of sheets, cells, columns, rows and
// styles kept in memory and written as a real spreadsheet file through NPOI (.xlsx by extension, else .xls).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace C1.C1Excel
{
    public enum XLAlignHorzEnum { General, Left, Center, Right, Justify }

    public class C1XLBook
    {
        public C1XLBook()
        {
            Sheets = new XLSheetCollection(this);
            Sheets.Add("Sheet1");
        }

        public XLSheetCollection Sheets { get; }
        public Font DefaultFont { get; set; } = new Font("Arial", 10f);

        /// <summary>Screen pixels (96 per inch) as twips (1440 per inch).</summary>
        public static int PixelsToTwips(double pixels) => (int)Math.Round(pixels * 15.0);

        public static double TwipsToPixels(double twips) => twips / 15.0;

        /// <summary>Writes the workbook: Office Open XML for a .xlsx name, the binary Excel format otherwise.</summary>
        public void Save(string fileName)
        {
            IWorkbook wb = string.Equals(Path.GetExtension(fileName), ".xlsx", StringComparison.OrdinalIgnoreCase)
                ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            var style = new Dictionary<XLStyle, ICellStyle>();
            var formatDaty = XLStyle.FormatDotNetToXL("d");
            ICellStyle Styl(XLStyle s, bool data)
            {
                if (s == null && !data) return null;
                var klucz = s ?? XLStyle.Domyslny;
                if (data && string.IsNullOrEmpty(klucz.Format)) klucz = klucz.ZFormatem(formatDaty);
                if (style.TryGetValue(klucz, out var cs)) return cs;
                cs = wb.CreateCellStyle();
                if (!string.IsNullOrEmpty(klucz.Format)) cs.DataFormat = wb.CreateDataFormat().GetFormat(klucz.Format);
                cs.WrapText = klucz.WordWrap;
                cs.Alignment = klucz.AlignHorz == XLAlignHorzEnum.Right ? HorizontalAlignment.Right
                    : klucz.AlignHorz == XLAlignHorzEnum.Center ? HorizontalAlignment.Center
                    : klucz.AlignHorz == XLAlignHorzEnum.Left ? HorizontalAlignment.Left
                    : klucz.AlignHorz == XLAlignHorzEnum.Justify ? HorizontalAlignment.Justify : HorizontalAlignment.General;
                var f = klucz.Font;
                if (f != null)
                {
                    var font = wb.CreateFont();
                    font.FontName = f.Name;
                    font.FontHeightInPoints = f.SizeInPoints;
                    font.IsBold = f.Bold;
                    font.IsItalic = f.Italic;
                    font.Underline = f.Underline ? FontUnderlineType.Single : FontUnderlineType.None;
                    cs.SetFont(font);
                }
                style[klucz] = cs;
                return cs;
            }
            foreach (var arkusz in Sheets)
            {
                var sh = wb.CreateSheet(string.IsNullOrEmpty(arkusz.Name) ? "Sheet" + (Sheets.IndexOf(arkusz) + 1) : arkusz.Name);
                foreach (var k in arkusz.Kolumny)
                {
                    if (k.Value.Width > 0) sh.SetColumnWidth(k.Key, Math.Min(255 * 256, (int)(TwipsToPixels(k.Value.Width) / 7.0 * 256)));
                    if (k.Value.Style != null) sh.SetDefaultColumnStyle(k.Key, Styl(k.Value.Style, false));
                }
                foreach (var w in arkusz.Wiersze)
                    if (w.Value.Height > 0) (sh.GetRow(w.Key) ?? sh.CreateRow(w.Key)).Height = (short)Math.Min(short.MaxValue, w.Value.Height);
                foreach (var kv in arkusz.Komorki.OrderBy(k => k.Key.Item1).ThenBy(k => k.Key.Item2))
                {
                    var (r, c) = kv.Key;
                    var komorka = kv.Value;
                    var row = sh.GetRow(r) ?? sh.CreateRow(r);
                    var cell = row.CreateCell(c);
                    object v = komorka.Value;
                    switch (v)
                    {
                        case null: case DBNull _: break;
                        case string s: cell.SetCellValue(s); break;
                        case bool b: cell.SetCellValue(b); break;
                        case DateTime d: cell.SetCellValue(d); break;
                        case IConvertible n when v is decimal || v is double || v is float || v is int || v is long || v is short || v is byte || v is uint || v is ulong || v is ushort || v is sbyte:
                            cell.SetCellValue(n.ToDouble(CultureInfo.InvariantCulture)); break;
                        default: cell.SetCellValue(Convert.ToString(v, CultureInfo.CurrentCulture)); break;
                    }
                    var st = komorka.Style ?? (arkusz.Wiersze.TryGetValue(r, out var xr) ? xr.Style : null) ?? (arkusz.Kolumny.TryGetValue(c, out var xc) ? xc.Style : null);
                    var cs = Styl(st, v is DateTime);
                    if (cs != null) cell.CellStyle = cs;
                }
            }
            using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                wb.Write(fs);
        }
    }

    public class XLSheetCollection : IEnumerable<XLSheet>
    {
        private readonly C1XLBook ksiazka;
        private readonly List<XLSheet> arkusze = new List<XLSheet>();
        internal XLSheetCollection(C1XLBook ksiazka) { this.ksiazka = ksiazka; }

        public int Count => arkusze.Count;
        public XLSheet this[int index] => arkusze[index];
        public XLSheet this[string name] => arkusze.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));

        public XLSheet Add(string name)
        {
            var a = new XLSheet(ksiazka) { Name = name };
            arkusze.Add(a);
            return a;
        }

        public int IndexOf(XLSheet sheet) => arkusze.IndexOf(sheet);
        public void Remove(string name) => arkusze.RemoveAll(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
        public IEnumerator<XLSheet> GetEnumerator() => arkusze.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class XLSheet
    {
        internal readonly Dictionary<(int, int), XLCell> Komorki = new Dictionary<(int, int), XLCell>();
        internal readonly Dictionary<int, XLColumn> Kolumny = new Dictionary<int, XLColumn>();
        internal readonly Dictionary<int, XLRow> Wiersze = new Dictionary<int, XLRow>();
        internal XLSheet(C1XLBook book) { Book = book; Columns = new XLColumnCollection(this); Rows = new XLRowCollection(this); }

        public C1XLBook Book { get; }
        public string Name { get; set; }
        public XLColumnCollection Columns { get; }
        public XLRowCollection Rows { get; }

        /// <summary>The cell at row, col (both from 0), made on first use.</summary>
        public XLCell this[int row, int col]
        {
            get
            {
                if (!Komorki.TryGetValue((row, col), out var k)) Komorki[(row, col)] = k = new XLCell();
                return k;
            }
        }

        public XLCell GetCell(int row, int col) => Komorki.TryGetValue((row, col), out var k) ? k : null;
    }

    public class XLCell
    {
        public object Value { get; set; }
        public XLStyle Style { get; set; }
        public string Text => Convert.ToString(Value, CultureInfo.CurrentCulture);
    }

    public class XLColumn
    {
        /// <summary>Width in twips; 0 for the default.</summary>
        public int Width { get; set; }
        public XLStyle Style { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class XLRow
    {
        /// <summary>Height in twips; 0 for the default.</summary>
        public int Height { get; set; }
        public XLStyle Style { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class XLColumnCollection
    {
        private readonly XLSheet arkusz;
        internal XLColumnCollection(XLSheet arkusz) { this.arkusz = arkusz; }
        public int Count => arkusz.Kolumny.Count == 0 ? 0 : arkusz.Kolumny.Keys.Max() + 1;
        public XLColumn this[int index]
        {
            get
            {
                if (!arkusz.Kolumny.TryGetValue(index, out var k)) arkusz.Kolumny[index] = k = new XLColumn();
                return k;
            }
        }
    }

    public class XLRowCollection
    {
        private readonly XLSheet arkusz;
        internal XLRowCollection(XLSheet arkusz) { this.arkusz = arkusz; }
        public int Count => arkusz.Wiersze.Count == 0 ? 0 : arkusz.Wiersze.Keys.Max() + 1;
        public XLRow this[int index]
        {
            get
            {
                if (!arkusz.Wiersze.TryGetValue(index, out var w)) arkusz.Wiersze[index] = w = new XLRow();
                return w;
            }
        }
    }

    public class XLStyle
    {
        internal static readonly XLStyle Domyslny = new XLStyle(null);
        private readonly C1XLBook ksiazka;

        public XLStyle(C1XLBook book) { ksiazka = book; }

        public string Format { get; set; }
        public XLAlignHorzEnum AlignHorz { get; set; }
        public bool WordWrap { get; set; }
        public Font Font { get; set; }

        internal XLStyle ZFormatem(string format) => new XLStyle(ksiazka) { Format = format, AlignHorz = AlignHorz, WordWrap = WordWrap, Font = Font };

        /// <summary>A .NET format string ("N2", "d", "F0", "C", "P1", or a custom pattern) as an Excel number format.</summary>
        public static string FormatDotNetToXL(string format)
        {
            if (string.IsNullOrEmpty(format)) return "General";
            var kultura = CultureInfo.CurrentCulture;
            char rodzaj = char.ToUpperInvariant(format[0]);
            if (format.Length <= 3 && "NFCP".IndexOf(rodzaj) >= 0 && (format.Length == 1 || format.Skip(1).All(char.IsDigit)))
            {
                int miejsca = format.Length > 1 ? int.Parse(format.Substring(1), CultureInfo.InvariantCulture) : (rodzaj == 'C' ? kultura.NumberFormat.CurrencyDecimalDigits : 2);
                string ulamek = miejsca > 0 ? "." + new string('0', miejsca) : "";
                switch (rodzaj)
                {
                    case 'N': return "#,##0" + ulamek;
                    case 'F': return "0" + ulamek;
                    case 'C': return "#,##0" + ulamek + " \"" + kultura.NumberFormat.CurrencySymbol + "\"";
                    default: return "0" + ulamek + "%";
                }
            }
            if (format == "d") return DataNaExcel(kultura.DateTimeFormat.ShortDatePattern);
            if (format == "D") return DataNaExcel(kultura.DateTimeFormat.LongDatePattern);
            if (format == "g" || format == "G") return DataNaExcel(kultura.DateTimeFormat.ShortDatePattern) + " hh:mm";
            if (format.IndexOfAny(new[] { 'y', 'M', 'd', 'H' }) >= 0 && format.IndexOf('#') < 0 && format.IndexOf('0') < 0) return DataNaExcel(format);
            return format;
        }

        private static string DataNaExcel(string wzorzec) => wzorzec.Replace("MM", "mm").Replace("M", "m").Replace("HH", "hh").Replace("tt", "AM/PM");
    }
}

// The newer namespace of the same library, imported by a file that uses nothing from it.
namespace C1.Excel { internal static class Skoroszyt { } }
