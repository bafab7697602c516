using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Infra.Formy
{
    /// <summary>
    /// Siatka hierarchiczna: wiersze tabeli nadrzędnej, pod wierszem rozwiniętym (znak +/- w kolumnie stałej)
    /// siatka podrzędna (też C1FlexDataTree) z wierszami tabeli podrzędnej relacji DataSet
    /// (KolumnaRelacjiDoRozwijania albo pierwszej relacji tabeli). Każda siatka po związaniu z danymi
    /// zgłasza SetupColumns siatki głównej (nadawcą jest ona sama), żeby okno ułożyło jej kolumny.
    /// Poziom siatki głównej to 0, jej siatek podrzędnych 1 itd.
    /// </summary>
    public class C1FlexDataTree : InfraFlexGrid
    {
        static readonly Image plus = Znak(true), minus = Znak(false);
        readonly Dictionary<object, C1FlexDataTree> dzieci = new Dictionary<object, C1FlexDataTree>();
        readonly Label naglowek = new Label { AutoSize = false, Height = 0, Visible = false };
        IBindingList obserwowana;
        readonly DataGridView widok;
        bool ukladanie;
        C1FlexDataTree aktywny;

        public C1FlexDataTree()
        {
            AfterDataRefresh += (s, e) => PoZwiazaniu();
            widok = Controls.OfType<DataGridView>().FirstOrDefault();
            if (widok != null)
            {
                widok.GotFocus += (s, e) => Korzen.aktywny = this;
                widok.Scroll += (s, e) => UlozDzieci();
                widok.SizeChanged += (s, e) => UlozDzieci();
                widok.ColumnWidthChanged += (s, e) => UlozDzieci();
            }
        }

        /// <summary>Siatka nadrzędna (null dla siatki głównej)</summary>
        public C1FlexDataTree ParentGrid { get; private set; }

        /// <summary>Poziom siatki w hierarchii (0: siatka główna)</summary>
        public int _PoziomGrida { get; private set; }

        C1FlexDataTree Korzen => ParentGrid == null ? this : ParentGrid.Korzen;

        /// <summary>Nazwa relacji rozwijanej pod wierszami; null: pierwsza relacja podrzędna tabeli</summary>
        public string KolumnaRelacjiDoRozwijania { get; set; }

        /// <summary>Nagłówek siatki podrzędnej (nazwa tabeli podrzędnej)</summary>
        public Label _GridHeader => naglowek;

        /// <summary>Które nagłówki mają wygląd systemowy (jak ShowThemedHeaders siatki)</summary>
        public C1.Win.C1FlexGrid.ShowThemedHeadersEnum ShowThemedHeadersEx { get; set; }

        /// <summary>Czy ostatnia kolumna wypełnia szerokość siatki</summary>
        public bool ExtendLastColEx
        {
            get { return ExtendLastCol; }
            set { ExtendLastCol = value; }
        }

        /// <summary>Czy wysokość nagłówka dopasowuje się do treści</summary>
        public bool _ZmieniajWysokoscNaglowka { get; set; }

        /// <summary>Kolumny siatki (tej lub podrzędnej) po związaniu z danymi: nadawcą jest układana siatka</summary>
        public event EventHandler SetupColumns;

        /// <summary>Przed rozwinięciem lub zwinięciem wiersza (Cancel zatrzymuje)</summary>
        public event EventHandler<RowColEventArgs> BeforeExpandRow;

        /// <summary>Siatka z ostatnio aktywnym wierszem (ta albo jedna z podrzędnych)</summary>
        public C1FlexDataTree _AktywnyGrid
        {
            get
            {
                C1FlexDataTree a = Korzen.aktywny;
                return a != null && !a.IsDisposed && a.NalezyDo(this) ? a : this;
            }
        }

        bool NalezyDo(C1FlexDataTree drzewo)
        {
            for (C1FlexDataTree g = this; g != null; g = g.ParentGrid)
                if (g == drzewo) return true;
            return false;
        }

        /// <summary>Wiersz danych (DataRow) bieżącego wiersza aktywnej siatki albo null</summary>
        public DataRow _SelectedRow()
        {
            C1FlexDataTree g = _AktywnyGrid;
            return g.Row >= g.Rows.Fixed && g.Row < g.Rows.Count ? g.WierszDanych(g.Row) : null;
        }

        DataRow WierszDanych(int r) => (Rows[r].DataSource as DataRowView)?.Row ?? Rows[r].DataSource as DataRow;

        /// <summary>Siatka podrzędna rozwiniętego wiersza albo null</summary>
        public C1FlexDataTree ChildGrid(int row)
        {
            if (row < Rows.Fixed || row >= Rows.Count) return null;
            object e = Rows[row].DataSource;
            return e != null && dzieci.TryGetValue(e, out C1FlexDataTree g) ? g : null;
        }

        /// <summary>Rozwija wiersz: pokazuje pod nim siatkę podrzędną</summary>
        public void ExpandRow(int row)
        {
            if (row < Rows.Fixed || row >= Rows.Count || ChildGrid(row) != null) return;
            DataRowView w = Rows[row].DataSource as DataRowView;
            DataRelation relacja = Relacja(w);
            if (relacja == null || !Przed(row)) return;
            C1FlexDataTree dziecko = new C1FlexDataTree
            {
                ParentGrid = this, _PoziomGrida = _PoziomGrida + 1, KolumnaRelacjiDoRozwijania = KolumnaRelacjiDoRozwijania,
                SelectionMode = SelectionMode, DrawMode = DrawMode, AllowEditing = AllowEditing, AllowSorting = AllowSorting,
                ShowCellLabels = ShowCellLabels, ExtendLastCol = ExtendLastCol, BorderStyle = BorderStyle.FixedSingle
            };
            dziecko._GridHeader.Text = relacja.ChildTable.TableName;
            dzieci[w] = dziecko;
            Controls.Add(dziecko);
            dziecko.BringToFront();
            dziecko.DataSource = w.CreateChildView(relacja);
            UlozWiersze();
        }

        /// <summary>Zwija wiersz: usuwa jego siatkę podrzędną</summary>
        public void CollapseRow(int row)
        {
            C1FlexDataTree g = ChildGrid(row);
            if (g == null || !Przed(row)) return;
            Usun(Rows[row].DataSource);
            UlozWiersze();
        }

        bool Przed(int row)
        {
            RowColEventArgs e = new RowColEventArgs(row, Cols.Fixed > 0 ? 0 : Col);
            Korzen.BeforeExpandRow?.Invoke(this, e);
            return !e.Cancel;
        }

        /// <summary>Rozwija wszystkie wiersze siatek do podanego poziomu (0: wiersze siatki głównej)</summary>
        public void ExpandAll(int poziom)
        {
            if (_PoziomGrida > poziom) return;
            bool przerysuj = Redraw;
            Redraw = false;
            try
            {
                for (int r = Rows.Fixed; r < Rows.Count; r++)
                    if (Rows[r].DataSource != null) ExpandRow(r);
                foreach (C1FlexDataTree g in dzieci.Values.ToList()) g.ExpandAll(poziom);
            }
            finally { Redraw = przerysuj; }
            UlozWiersze();
        }

        /// <summary>Zwija wszystkie wiersze</summary>
        public void CollapseAll()
        {
            foreach (object e in dzieci.Keys.ToList()) Usun(e);
            UlozWiersze();
        }

        void Usun(object element)
        {
            if (!dzieci.TryGetValue(element, out C1FlexDataTree g)) return;
            dzieci.Remove(element);
            g.CollapseAll();
            Controls.Remove(g);
            g.Dispose();
        }

        DataRelation Relacja(DataRowView w)
        {
            if (w == null) return null;
            DataRelationCollection relacje = w.Row.Table.ChildRelations;
            if (!string.IsNullOrEmpty(KolumnaRelacjiDoRozwijania) && relacje.Contains(KolumnaRelacjiDoRozwijania)) return relacje[KolumnaRelacjiDoRozwijania];
            return relacje.Count > 0 ? relacje[0] : null;
        }

        /// <summary>
        /// Ustawia kursor na wierszu siatki danego poziomu, w którym kolumny mają podane wartości
        /// (pary nazwa kolumny, wartość; porównanie tekstowe). Dla poziomu podrzędnego rozwija wiersze, gdy trzeba.
        /// </summary>
        public bool _UstawNaWierszu(int poziom, params string[] kolumnyIWartosci)
        {
            if (Szukaj(poziom, kolumnyIWartosci)) return true;
            if (poziom <= _PoziomGrida) return false;
            ExpandAll(poziom - 1);
            return Szukaj(poziom, kolumnyIWartosci);
        }

        /// <summary>Jak _UstawNaWierszu</summary>
        public bool _UstawNaWierszu2(int poziom, params string[] kolumnyIWartosci) => _UstawNaWierszu(poziom, kolumnyIWartosci);

        bool Szukaj(int poziom, string[] kv)
        {
            if (poziom == _PoziomGrida)
            {
                for (int r = Rows.Fixed; r < Rows.Count; r++)
                {
                    if (Rows[r].DataSource == null) continue;
                    bool zgodny = true;
                    for (int i = 0; i + 1 < kv.Length && zgodny; i += 2)
                        zgodny = Cols[kv[i]] != null && string.Equals(Convert.ToString(this[r, kv[i]]), kv[i + 1], StringComparison.OrdinalIgnoreCase);
                    if (!zgodny) continue;
                    // siatka aktywna przed zmianą wiersza: obsługa zmiany wiersza czyta już jej wiersz
                    // (także gdy siatka staje się aktywna na wierszu, na którym już stoi)
                    bool zmianaSiatki = Korzen.aktywny != this;
                    Korzen.aktywny = this;
                    if (zmianaSiatki && Row == r) Row = -1;
                    Row = r;
                    ShowCell(r, Math.Max(Col, Cols.Fixed));
                    if (ParentGrid != null) Focus();
                    return true;
                }
                return false;
            }
            foreach (C1FlexDataTree g in dzieci.Values)
                if (g.Szukaj(poziom, kv)) return true;
            return false;
        }

        /// <summary>Dopasowuje wysokość siatki do jej wierszy (i wierszy siatek podrzędnych)</summary>
        public void _DopasujWysokosc(bool tylkoZmniejszaj, bool zPodrzednymi)
        {
            int h = Rows.Cast<Row>().Where(w => w.Visible).Sum(w => w.Height) + 4 + (naglowek.Visible ? naglowek.Height : 0);
            if (zPodrzednymi) foreach (C1FlexDataTree g in dzieci.Values) g._DopasujWysokosc(tylkoZmniejszaj, true);
            if (!tylkoZmniejszaj || h < Height) Height = h;
        }

        void PoZwiazaniu()
        {
            IBindingList lista = DataSource == null ? null : ListBindingHelper.GetList(DataSource, DataMember) as IBindingList;
            if (obserwowana != lista)
            {
                if (obserwowana != null) obserwowana.ListChanged -= ListaZmieniona;
                obserwowana = lista;
                if (obserwowana != null) obserwowana.ListChanged += ListaZmieniona;
            }
            Korzen.SetupColumns?.Invoke(this, EventArgs.Empty);
            UlozWiersze();
        }

        void ListaZmieniona(object sender, ListChangedEventArgs e)
        {
            // Siatka (podłączona wcześniej) przebudowała już wiersze: znikły wiersze pod siatkami podrzędnymi.
            if (IsHandleCreated) BeginInvoke((Action)UlozWiersze); else UlozWiersze();
        }

        /// <summary>
        /// Wiersze pod siatkami podrzędnymi: pusty wiersz o wysokości siatki po każdym rozwiniętym wierszu,
        /// znaki +/- w kolumnie stałej, położenie siatek podrzędnych
        /// </summary>
        void UlozWiersze()
        {
            if (ukladanie || IsDisposed) return;
            ukladanie = true;
            try
            {
                HashSet<object> elementy = new HashSet<object>(Rows.Cast<Row>().Select(w => w.DataSource).Where(x => x != null));
                foreach (object e in dzieci.Keys.Where(k => !elementy.Contains(k)).ToList()) Usun(e);
                for (int r = Rows.Count - 1; r >= Rows.Fixed; r--)
                    if (Rows[r].DataSource == null && Rows[r].UserData is C1FlexDataTree) Rows.Remove(r);
                for (int r = Rows.Fixed; r < Rows.Count; r++)
                {
                    object e = Rows[r].DataSource;
                    if (e == null) continue;
                    if (Cols.Fixed > 0 && Relacja(e as DataRowView) != null) SetCellImage(r, 0, dzieci.ContainsKey(e) ? minus : plus);
                    if (!dzieci.TryGetValue(e, out C1FlexDataTree g)) continue;
                    Row pod = Rows.Insert(r + 1);
                    pod.UserData = g;
                    pod.AllowEditing = false;
                    pod.Height = Math.Max(g.WysokoscZalecana(), 20);
                    r++;
                }
            }
            finally { ukladanie = false; }
            UlozDzieci();
        }

        int WysokoscZalecana()
        {
            int h = Rows.Cast<Row>().Where(w => w.Visible).Sum(w => w.Height) + 6;
            return Math.Min(h, 400);
        }

        void UlozDzieci()
        {
            for (int r = Rows.Fixed; r < Rows.Count; r++)
            {
                if (!(Rows[r].UserData is C1FlexDataTree g) || Rows[r].DataSource != null) continue;
                int kol = Math.Min(Cols.Fixed, Cols.Count - 1);
                Rectangle p = kol >= 0 ? GetCellRect(r, kol) : Rectangle.Empty;
                if (p.IsEmpty) { g.Visible = false; continue; }
                Rectangle cel = new Rectangle(p.Left, p.Top, Math.Max(ClientSize.Width - p.Left - 2, 50), Rows[r].Height - 1);
                if (g.Bounds != cel) g.Bounds = cel;
                g.Visible = true;
                g.BringToFront();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || Cols.Fixed == 0) return;
            HitTestInfo h = HitTest(e.X, e.Y);
            if (h.Row < Rows.Fixed || h.Row >= Rows.Count || h.Column != 0 || Rows[h.Row].DataSource == null) return;
            if (ChildGrid(h.Row) != null) CollapseRow(h.Row); else ExpandRow(h.Row);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (!ukladanie) UlozDzieci();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (obserwowana != null) obserwowana.ListChanged -= ListaZmieniona;
                obserwowana = null;
                naglowek.Dispose();
            }
            base.Dispose(disposing);
        }

        static Image Znak(bool zPlusem)
        {
            Bitmap b = new Bitmap(9, 9);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.Gray, 0, 0, 8, 8);
                g.DrawLine(Pens.Black, 2, 4, 6, 4);
                if (zPlusem) g.DrawLine(Pens.Black, 4, 2, 4, 6);
            }
            return b;
        }
    }
}
