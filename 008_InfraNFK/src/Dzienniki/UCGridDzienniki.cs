/*
 * A grid control for one journal of a DSDzienniki set. UstawDane binds it to the journal's table
 * through the caller's BindingSource and shows only the columns marked as dynamic in
 * ExtendedProperties, each captioned with its stored name. Rows whose CustPoziomSumy is non-zero
 * are drawn in italics and are never returned as the selected row. The control raises events for
 * row changes, filter changes, the key-action button and header sorting, which the host window may
 * take over. The show-document button opens the document of the current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Pomocnicze;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Dzienniki
{
    /// <summary>
    /// Siatka jednego dziennika (dekrety, dowody, rejestry, rodzaje rejestrów): kolumny wzorca wydruku (kolumny
    /// dynamiczne tabeli dziennika z opisem w ExtendedProperties), wiersze sum kursywą, wiersz filtra operatora,
    /// przyciski "Pokaż dowód" i akcji na kluczu wiersza.
    /// </summary>
    [InitUpr]
    public class UCGridDzienniki : UserControl
    {
        /// <summary>
        /// Shared by all instances. It is set through SetUprawnienia and used when a document is
        /// opened.
        /// </summary>
        private static Uprawnienia upr;

        private readonly InfraFlexGrid dg = new InfraFlexGrid();
        private readonly FilterCheckBox chkFiltr = new FilterCheckBox();
        private readonly Button btnPokazDowod = new Button();
        private readonly Button btnAkcjaNaKluczu = new Button();
        /// <summary>
        /// An italic copy of the normal style, applied to sum rows in dg_OwnerDrawCell.
        /// </summary>
        private CellStyle stylSumy;
        private DSDzienniki ds;
        private ParametryDziennikow parametry;
        private string rodzajDziennika;
        private BindingSource bds;
        /// <summary>
        /// The key-action button starts out visible.
        /// </summary>
        private bool pokazKolumneAkcjaNaKluczu = true;
        private bool ukryjPrzyciskPokazDowod;

        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public UCGridDzienniki()
        {
            dg.Dock = DockStyle.Fill;
            dg.AllowEditing = false;
            dg.SelectionMode = SelectionModeEnum.Row;
            dg.Name = "dg";
            // The sum style starts as a copy of Normal, and only its font is then changed to
            // italic.
            stylSumy = dg.Styles.Add("Sumy", dg.Styles.Normal);
            stylSumy.Font = new Font(stylSumy.Font, FontStyle.Italic);
            // Ties the filter checkbox to this grid.
            chkFiltr.Grid = dg;
            chkFiltr.Text = "Filtr";
            chkFiltr.AutoSize = true;
            btnPokazDowod.Text = "Pokaż dowód";
            btnPokazDowod.AutoSize = true;
            btnPokazDowod.Click += btnPokazDowod_Click;
            btnAkcjaNaKluczu.Text = "Dekrety...";
            btnAkcjaNaKluczu.AutoSize = true;
            // The button does nothing by itself; the host handles AkcjaNaKluczClicked.
            btnAkcjaNaKluczu.Click += (s, e) => AkcjaNaKluczClicked?.Invoke(this, EventArgs.Empty);
            FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            pnl.Controls.AddRange(new Control[] { chkFiltr, btnPokazDowod, btnAkcjaNaKluczu });
            Controls.Add(dg);
            Controls.Add(pnl);
            // Grid events are raised again with this control as the sender.
            dg.FiltrChanged += (s, e) => FiltrChanged?.Invoke(this, EventArgs.Empty);
            dg.RowColChange += (s, e) => WybranyWierszChanged?.Invoke(this, EventArgs.Empty);
            dg.BeforeSort += dg_BeforeSort;
            dg.OwnerDrawCell += dg_OwnerDrawCell;
            // OwnerDrawCell fires only in owner-draw mode, and that event is what gives sum rows
            // their italic style.
            dg.DrawMode = DrawModeEnum.OwnerDraw;
        }

        public event EventHandler WybranyWierszChanged;
        public event EventHandler FiltrChanged;
        public event EventHandler AkcjaNaKluczClicked;
        public event EventHandler<SortEventArgs> SortPrzezNaglowek;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public XOkresy Okres { get; set; }

        /// <summary>Czy pokazywać przycisk akcji na kluczu wiersza (okno dziennika dla klucza)</summary>
        public bool PokazKolumneAkcjaNaKluczu
        {
            get { return pokazKolumneAkcjaNaKluczu; }
            // Setting the flag also shows or hides the button at once.
            set { pokazKolumneAkcjaNaKluczu = value; btnAkcjaNaKluczu.Visible = value; }
        }

        public bool UkryjPrzyciskPokazDowod
        {
            get { return ukryjPrzyciskPokazDowod; }
            // The property is the inverse of the button's visibility.
            set { ukryjPrzyciskPokazDowod = value; btnPokazDowod.Visible = !value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool Redraw
        {
            get { return dg.Redraw; }
            set { dg.Redraw = value; }
        }

        /// <summary>Dane pokazywane w siatce</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DSDzienniki DataSet => ds;

        /// <summary>Filtr wpisany przez operatora w wierszu filtra (wyrażenie filtra wierszy tabeli), null gdy brak</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string DodatkowyFiltr
        {
            get
            {
                // While the filter row is hidden, no filter applies, even if text was typed into
                // it earlier.
                if (!dg._WidocznyWierszFiltra) return null;
                string filtr = dg.filterRow.DajWpisanyFiltr();
                // An empty filter is reported as null.
                return string.IsNullOrEmpty(filtr) ? null : filtr;
            }
        }

        /// <summary>Wiersz bieżący (null: brak albo wiersz sumy)</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DataRow WybranyWiersz
        {
            get
            {
                DataRow r = dg._BiezacyRekord;
                // Sum rows are hidden from callers, so actions on the current row skip them.
                if (r == null || CzySuma(r)) return null;
                return r;
            }
        }

        /// <summary>Pokazuje tabelę dziennika rodzaju rodzajDziennika zbioru ds (przez źródło bds)</summary>
        public void UstawDane(DSDzienniki ds, ParametryDziennikow parametry, string rodzajDziennika, BindingSource bds)
        {
            this.ds = ds;
            this.parametry = parametry;
            this.rodzajDziennika = rodzajDziennika;
            this.bds = bds;
            // The table is chosen by the journal kind, and its columns and their extended
            // properties decide what the grid shows.
            DataTable dt = ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika);
            // Redraw is turned off during the column changes and then restored to its previous
            // value, not forced back on.
            bool redraw = dg.Redraw;
            dg.Redraw = false;
            try
            {
                // Binding creates the grid columns that the loop below looks up by name.
                dg.DataSource = bds;
                // Widoczne są kolumny wzorca (dynamiczne) z ich opisem; kolumny danych i sum zostają ukryte.
                foreach (DataColumn kol in dt.Columns)
                {
                    // Data columns that have no grid column are skipped.
                    Column c = dg.Cols.Contains(kol.ColumnName) ? dg.Cols[kol.ColumnName] : null;
                    if (c == null) continue;
                    bool dynamiczna = kol.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna);
                    c.Visible = dynamiczna;
                    if (dynamiczna)
                    {
                        // The caption comes from the stored name. It falls back to the column name
                        // when no name is stored or the stored value is not a string.
                        c.Caption = kol.ExtendedProperties[DSDzienniki.KluczKolumnaNazwa] as string ?? kol.ColumnName;
                        // The presence of the key alone turns on right alignment.
                        if (kol.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaWyrowanieDoPrawej))
                            c.TextAlign = TextAlignEnum.RightTop;
                    }
                }
            }
            finally
            {
                dg.Redraw = redraw;
            }
            // Raised after new data is set, so listeners refresh for the new current row.
            WybranyWierszChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Po zmianie filtra sumy są w danych przeliczone: siatka pokazuje je od nowa</summary>
        public void OdswiezSumyPoZmianieFiltra()
        {
            // ResetBindings(false) makes bound controls re-read their values without a schema
            // change, and Invalidate repaints the grid so changed sums and their style show.
            if (bds != null) bds.ResetBindings(false);
            dg.Invalidate();
        }

        /// <summary>Nazwa kolumny danych -> opis kolumny (nagłówek), do opisu filtra na wydruku</summary>
        public Dictionary<string, string> DajTabliceTranslacjiDoFiltra()
        {
            Dictionary<string, string> wynik = new Dictionary<string, string>();
            // Before UstawDane is called, the map is empty.
            if (ds == null) return wynik;
            // Uses the same captions that UstawDane gives the grid, so the filter description
            // matches the visible headers.
            foreach (DataColumn kol in ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika).Columns)
                if (kol.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna))
                    wynik[kol.ColumnName] = kol.ExtendedProperties[DSDzienniki.KluczKolumnaNazwa] as string ?? kol.ColumnName;
            return wynik;
        }

        /// <summary>Szerokości widocznych kolumn siatki (nazwa kolumny danych -> szerokość w pikselach)</summary>
        public Dictionary<string, int> DajSzerokosciKolumn()
        {
            Dictionary<string, int> wynik = new Dictionary<string, int>();
            // Starts after the fixed columns so header columns are left out; hidden and unnamed
            // columns are skipped too.
            for (int i = dg.Cols.Fixed; i < dg.Cols.Count; i++)
            {
                Column c = dg.Cols[i];
                if (c.Visible && !string.IsNullOrEmpty(c.Name))
                    wynik[c.Name] = c.WidthDisplay;
            }
            return wynik;
        }

        private bool CzySuma(DataRow r)
        {
            // A row is a sum only if the table has CustPoziomSumy and the value is non-zero. For
            // example, 0 or DBNull means a detail row, while 1 or 2 means a sum.
            return r.Table.Columns.Contains("CustPoziomSumy") && !r.IsNull("CustPoziomSumy") && Convert.ToInt32(r["CustPoziomSumy"]) != 0;
        }

        private void dg_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Fixed header rows keep their own style.
            if (e.Row < dg.Rows.Fixed) return;
            // Rows that are not bound to a DataRowView keep the normal style.
            DataRowView drv = dg.Rows[e.Row].DataSource as DataRowView;
            if (drv != null && CzySuma(drv.Row))
                e.Style = stylSumy;
        }

        private void dg_BeforeSort(object sender, SortColEventArgs e)
        {
            // Sortowanie nagłówkiem przejmuje okno (uporządkowanie wprowadzone z sumami); gdy okno go nie
            // ustawi, siatka sortuje sama.
            if (SortPrzezNaglowek == null) return;
            // The sort is ascending when the descending flag is clear, and the column is passed by
            // name.
            SortEventArgs args = new SortEventArgs(dg.Cols[e.Col].Name, (e.Order & SortFlags.Descending) == 0);
            SortPrzezNaglowek(this, args);
            // The grid's own sort is cancelled only when the host reports that it set the order
            // itself.
            if (args.Ustawiono)
                e.Cancel = true;
        }

        private void btnPokazDowod_Click(object sender, EventArgs e)
        {
            DataRow r = WybranyWiersz;
            // Nothing happens when there is no row, the row is a sum, or the table has no DowodNr
            // column.
            if (r == null || !r.Table.Columns.Contains("DowodNr")) return;
            try
            {
                // Rok and Mies are read from the same row, and any missing column or bad value
                // ends up in the catch below.
                FKDowNag dowod = FKDowNag.DajObiekt(Okres.okresO, Convert.ToInt32(r["Rok"]), Convert.ToInt32(r["Mies"]), (string)r["DowodNr"]);
                new CntrlObslugaDowodow(upr, Okres).WyswietlDowod(dowod, FindForm());
            }
            catch (Exception ex)
            {
                // Any failure in the lookup or the display is shown as a single error message
                // instead of escaping the click handler.
                OknaDialogowe.ErrorSzablon("Wystąpił błąd w funkcji wyświetlania dowodu", "Błąd", ex);
            }
        }
    }
}
