/*
 * Shows VAT summary patterns in a tree grid whose rows expand into child grids of summary rows,
 * and formats those child grids. UstawDane binds the top grid to the pattern table. SetupColumns
 * then configures either the top grid's columns or, for a child grid, its two header rows, sort
 * order, draw, mouse and navigation handlers and inserted group total rows. Expanding a pattern
 * row schedules WyznaczPrezentacjeWierszy on the child grid, which finds each row with empty
 * CustPozVat that is directly followed by rows with CustPozVat set, and collapses those rows.
 * rozwijaneWierszeDict, keyed by grid and row index, is the shared state that the click, drawing,
 * collapse and expand code read and toggle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Formy;

namespace Infra.NFK.EwidencjaVAT
{
    public partial class UCGridSumyZbiorczeVAT : UserControl
    {
        /// <summary>
        /// Plus image, drawn in the toggle column for a collapsed row.
        /// </summary>
        Image imgRozwin;
        /// <summary>
        /// Minus image, drawn in the toggle column for an expanded row.
        /// </summary>
        Image imgZwin;
        /// <summary>
        /// Set by UstawDane and null before that; the column setup, total and drawing code read
        /// table and column names from it.
        /// </summary>
        DSSumyZbiorczeVAT ds;
        /// <summary>
        /// Słownik rozwijanych wierszy odwołuje się do Item1 tabeli jako kluczu, bo logika operuje na nim wielokrotnie w zapętleniach itp.
        /// </summary>
        Dictionary<Tuple<C1FlexDataTree, int>, bool> rozwijaneWierszeDict = new Dictionary<Tuple<C1FlexDataTree, int>, bool>();
        /// <summary>
        /// Column index that takes the toggle click and image. Nothing here assigns it, so it keeps
        /// its default 0, the first column.
        /// </summary>
        int kolumnaRozwijaniaStawek;
        /// <summary>
        /// Index of the ExprJakiVat column. It is looked up on the first draw of a row with
        /// CustPozVat set and then reused for every child grid.
        /// </summary>
        int? kolumnaSumyJakiVat;

        /// <summary>
        /// Styles built by DajStyl, keyed by the string it composes, so each combination of
        /// overrides is added to grid styles only once.
        /// </summary>
        Dictionary<string, CellStyle> styleCacheGridPodsumowanie = new Dictionary<string, CellStyle>();
        /// <summary>
        /// Per-column running totals for the VAT-kind group currently being scanned in
        /// WstawWierszeRazemNaleznyNaliczony; cleared whenever a group starts.
        /// </summary>
        Dictionary<System.Data.DataColumn, decimal> sumyWgKolumn = new Dictionary<System.Data.DataColumn, decimal>();
        /// <summary>
        /// Font scale for rows with CustPozVat set: with a 10 pt Normal font they draw at 9 pt.
        /// </summary>
        float wspolczynnikCzcionkiWgStawki = 0.9f;

        /// <summary>
        /// Background for rows with CustPozVat set, except the current row.
        /// </summary>
        Color kolorSumyWgStawek = Color.LightCyan;
        /// <summary>
        /// Hidden from the designer's property grid and never serialized into designer code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Color KolorSumyWgStawek
        {
            get { return kolorSumyWgStawek; }
            set { kolorSumyWgStawek = value; }
        }

        /// <summary>
        /// Returns the set last passed to UstawDane, or null before the first call.
        /// </summary>
        public DSSumyZbiorczeVAT DataSet
        {
            get { return ds; }
        }

        /// <summary>
        /// Pattern row for the current selection: the parent pattern when a summary row is
        /// selected, the row itself when a pattern row is selected, and null when nothing is
        /// selected or the selection is of any other kind.
        /// </summary>
        public DSSumyZbiorczeVAT.FKVatSumyWzorzecRow WybranyWzorzec
        {
            get
            {
                DSSumyZbiorczeVAT.FKVatSumyWzorzecRow wzorzecAktywny = null;
                var aktywnyWiersz = dgtreeSumy._SelectedRow();
                if (aktywnyWiersz != null)
                {
                    var wierszSumyVat = aktywnyWiersz as DSSumyZbiorczeVAT.FKVatSumyRow;
                    if (wierszSumyVat != null)
                    {
                        wzorzecAktywny = wierszSumyVat.FKVatSumyWzorzecRowParent;
                    }
                    else
                    {
                        wzorzecAktywny = aktywnyWiersz as DSSumyZbiorczeVAT.FKVatSumyWzorzecRow;
                    }
                }
                return wzorzecAktywny;
            }
        }

        /// <summary>
        /// Loads both toggle images from resources embedded in this assembly, so they are ready
        /// before any cell is drawn.
        /// </summary>
        public UCGridSumyZbiorczeVAT()
        {
            InitializeComponent();

            imgZwin = DajObrazekZZasobow("Infra.NFK.Ikony.Minus.png");
            imgRozwin = DajObrazekZZasobow("Infra.NFK.Ikony.plus.png");

            // żeby grid ZAWSZE miał źródło danych, grid jest podpięty do pustej tabelki
            dgtreeSumy.DataSource = new BindingSource();
        }

        /// <summary>
        /// Binds the top grid to the pattern table of ds through a new BindingSource. The toggle
        /// dictionary is cleared first because its keys point at grids and row indices of the
        /// previous data.
        /// </summary>
        public void UstawDane(DSSumyZbiorczeVAT ds)
        {
            this.ds = ds;
            rozwijaneWierszeDict.Clear();

            BindingSource bs = new BindingSource();
            bs.DataSource = ds;
            bs.DataMember = ds.FKVatSumyWzorzec.TableName;
            dgtreeSumy.DataSource = bs;
        }

        /// <summary>
        /// Collapses every breakdown block in a freshly expanded child grid. Rows are walked bottom
        /// to top, so when a row is reached the flag already tells whether the row directly below
        /// it has CustPozVat set. Example with rows 2 empty, 3 set, 4 set and 5 empty: at i=5 the
        /// flag is false; i=4 and i=3 set it true; at i=2 it is true, so (grid, 2) is registered
        /// and collapsed, hiding rows 3 and 4.
        /// </summary>
        void WyznaczPrezentacjeWierszy(C1FlexDataTree grid)
        {
            if (grid.DataSource != null)
            {
                // Drawing is suspended only if the caller has not already done so, so the resume
                // below never ends an outer suspension.
                bool rysowanieWstrzymane = redrawManager.IsDrawingSuspended(this);
                if (!rysowanieWstrzymane) { redrawManager.SuspendDrawing(this); }
                grid.Redraw = false;
                // Child grids are bound to a DataView; this cast fails for any other source.
                var dataView = (DataView)grid.DataSource;

                // wyznacz prezentację wierszy
                bool nastepnyWierszJestSuma = false;
                for (int i = grid.Rows.Count - 1; i >= grid.Rows.Fixed; i--)
                {
                    var wiersz = grid.Rows[i];
                    // Node rows, such as inserted totals, are skipped and leave the flag
                    // unchanged.
                    if (!wiersz.IsNode)
                    {
                        string custPozVat = ((DSSumyZbiorczeVAT.FKVatSumyRow)((DataRowView)wiersz.DataSource).Row).CustPozVat;
                        bool wierszJestSuma = !string.IsNullOrEmpty(custPozVat);
                        if (!wierszJestSuma)
                        {
                            if (nastepnyWierszJestSuma)
                            {
                                // Registered as expanded so that the following ZwinStawki call
                                // passes its state check and hides the rows.
                                rozwijaneWierszeDict.Add(new Tuple<C1FlexDataTree, int>(grid, i), true);
                                // Passing false leaves Redraw off here; it is switched back on
                                // once, after the loop.
                                ZwinStawki(grid, i, false);

                            }
                        }
                        nastepnyWierszJestSuma = wierszJestSuma;
                    }
                }
                grid.Redraw = true;
                if (!rysowanieWstrzymane) { redrawManager.ResumeDrawing(this); }
            }
        }

        /// <summary>
        /// Reads a named embedded resource of this assembly into a Bitmap.
        /// </summary>
        Bitmap DajObrazekZZasobow(string strName)
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            Stream myStream = myAssembly.GetManifestResourceStream(strName);
            Bitmap img = new Bitmap(myStream);
            return img;
        }

        /// <summary>
        /// Collapse entry point used by clicks. It suspends control drawing around the work and
        /// lets the inner call switch grid Redraw back on.
        /// </summary>
        void ZwinStawki(C1FlexDataTree grid, int wierszGrida)
        {
            redrawManager.SuspendDrawing(this);

            ZwinStawki(grid, wierszGrida, true);

            redrawManager.ResumeDrawing(this);

        }
        /// <summary>
        /// Sets the height of the rows that follow wierszGrida and have CustPozVat set to 0,
        /// stopping at the first node row or row with empty CustPozVat, then marks the key
        /// collapsed. Rows that are unregistered or already collapsed are left alone. odswiezGrida
        /// only controls whether Redraw is switched on at the end.
        /// </summary>
        void ZwinStawki(C1FlexDataTree grid, int wierszGrida, bool odswiezGrida)
        {
            Tuple<C1FlexDataTree, int> key = new Tuple<C1FlexDataTree, int>(grid, wierszGrida);
            if (rozwijaneWierszeDict.ContainsKey(key))
            {
                var wiersz = grid.Rows[wierszGrida];
                if (rozwijaneWierszeDict[key])
                {
                    // zwiń
                    for (int i = wierszGrida + 1; i < grid.Rows.Count; i++)
                    {
                        Row w = grid.Rows[i];
                        if (w.IsNode) { break; }
                        if (string.IsNullOrEmpty(((DSSumyZbiorczeVAT.FKVatSumyRow)((DataRowView)w.DataSource).Row).CustPozVat)) { break; }

                        // A height of 0 hides the row but keeps it in the grid, so row indices,
                        // and with them the dictionary keys, stay valid.
                        grid.Rows[i].Height = 0;
                    }
                    rozwijaneWierszeDict[key] = false;
                }
            }
            // Redraw is switched on even when nothing was collapsed.
            if (odswiezGrida) { grid.Redraw = true; }
        }

        /// <summary>
        /// Mirror of ZwinStawki: it gives the same following rows back a visible height and marks
        /// the key expanded, all with drawing and Redraw suspended.
        /// </summary>
        void RozwinStawki(C1FlexDataTree grid, int wierszGrida)
        {
            redrawManager.SuspendDrawing(this);
            grid.Redraw = false;
            Tuple<C1FlexDataTree, int> key = new Tuple<C1FlexDataTree, int>(grid, wierszGrida);
            if (rozwijaneWierszeDict.ContainsKey(key))
            {
                var wiersz = grid.Rows[wierszGrida];
                if (!rozwijaneWierszeDict[key])
                {
                    // rozwiń
                    for (int i = wierszGrida + 1; i < grid.Rows.Count; i++)
                    {
                        Row w = grid.Rows[i];
                        if (w.IsNode) { break; }
                        if (string.IsNullOrEmpty(((DSSumyZbiorczeVAT.FKVatSumyRow)((DataRowView)w.DataSource).Row).CustPozVat)) { break; }

                        // Hidden rows take the toggle row's own height rather than a fixed size.
                        w.Height = wiersz.Height;
                    }
                    rozwijaneWierszeDict[key] = true;
                }
            }
            grid.Redraw = true;
            redrawManager.ResumeDrawing(this);
        }

        #region Ustawianie kolumn
        /// <summary>
        /// Sets up the top grid: hides the period and audit columns and places Definicja,
        /// Obowiązuje od and Nazwa at positions 1 to 3, after the first column.
        /// </summary>
        void UstawKolumnyWzorce(C1FlexDataTree flex)
        {
            // zbędne kolumny
            flex.Cols[ds.FKVatSumyWzorzec.OkresOColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumyWzorzec.RokObOdColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumyWzorzec.McObOdColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumyWzorzec.CzyWpisInstalacyjnyColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumyWzorzec.OperZalozColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumyWzorzec.DataCzasZalozColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumyWzorzec.OperColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumyWzorzec.DataCzasColumn.ColumnName].Visible = false;

            Column col;
            col = flex.Cols[ds.FKVatSumyWzorzec.WzorzecSumyVatColumn.ColumnName];
            col.Caption = "Definicja";
            col.Move(1);

            col = flex.Cols[ds.FKVatSumyWzorzec.ExprObOdColumn.ColumnName];
            col.Caption = "Obowiązuje od";
            col.Move(2);

            col = flex.Cols[ds.FKVatSumyWzorzec.NzWzorcaColumn.ColumnName];
            col.Caption = "Nazwa";
            col.Move(3);
        }

        /// <summary>
        /// Sets up a child grid with two fixed rows. Row 0 shows each column's Caption and row 1
        /// shows a second label written directly into the cell. Static columns repeat their caption
        /// there, while amount columns flagged as dynamic show the period description in row 0 and
        /// Netto, VAT or Brutto in row 1.
        /// </summary>
        void UstawKolumnySumy(C1FlexDataTree flex)
        {
            flex.Rows.Fixed = 2;
            flex._GridHeader.Visible = false;

            // grupujemy kolumny = sumowanie
            flex.Cols[0].AllowMerging = true;

            #region ukrywamy kolumny gridzie
            flex.Cols[ds.FKVatSumy.OkresOColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.RokObOdColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.McObOdColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.WzorzecSumyVatColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.LpSumyKolPrezentColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.SySumyVatColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.NzSumyColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.JakiVatColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.WyborDokWgJakieColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.JakSumyWgStawekVatColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.CzyWpisInstalacyjnyColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.OperZalozColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.DataCzasZalozColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.OperColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.DataCzasColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.CustLpPrezentacjiColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.CustPozVatColumn.ColumnName].Visible = false;
            flex.Cols[ds.FKVatSumy.CustPrezSymbolINazwaColumn.ColumnName].Visible = false;
            #endregion

            Column col;
            col = flex.Cols[ds.FKVatSumy.ExprJakiVatColumn.ColumnName];
            col.Caption = "Jaki VAT";
            flex[flex.Rows.Fixed - 1, col.Index] = col.Caption;
            col.AllowMerging = true;
            col.Move(1);

            col = flex.Cols[ds.FKVatSumy.CustPrezLpColumn.ColumnName];
            col.Caption = "Lp";
            flex[flex.Rows.Fixed - 1, col.Index] = col.Caption;
            // Width follows the grid's scale factor: at factor 1.5 it is 60 pixels.
            col.Width = (int)(40 * flex.WspolczynnikSkalowania.Width);
            col.AllowMerging = true;
            col.Move(2);

            col = flex.Cols[ds.FKVatSumy.CustPrezSymbolColumn.ColumnName];
            col.Caption = "Symbol";
            flex[flex.Rows.Fixed - 1, col.Index] = col.Caption;
            col.AllowMerging = true;
            col.Move(3);

            col = flex.Cols[ds.FKVatSumy.CustPrezNazwaColumn.ColumnName];
            col.Caption = "Nazwa sumy";
            flex[flex.Rows.Fixed - 1, col.Index] = col.Caption;
            col.AllowMerging = true;
            col.Move(4);

            // dodajemy kolumny dynamiczne
            foreach (System.Data.DataColumn dataColKwota in ds.FKVatSumy.Columns)
            {
                // Only columns carrying the dynamic marker are amount columns; their period text
                // and value kind come from extended properties, and an unknown kind leaves the row
                // 1 label empty.
                if (dataColKwota.ExtendedProperties.ContainsKey(DSSumyZbiorczeVAT.KluczKolumnaDynamiczna))
                {
                    string okresOpis = (string)dataColKwota.ExtendedProperties[DSSumyZbiorczeVAT.KluczOpisOkresu];
                    string nettoVatBrutto = (string)dataColKwota.ExtendedProperties[DSSumyZbiorczeVAT.KluczNettoVatBrutto];
                    string nettoVatBruttoCaption;
                    if (nettoVatBrutto == DSSumyZbiorczeVAT.WartoscNetto) { nettoVatBruttoCaption = "Netto"; }
                    else if (nettoVatBrutto == DSSumyZbiorczeVAT.WartoscVat) { nettoVatBruttoCaption = "VAT"; }
                    else if (nettoVatBrutto == DSSumyZbiorczeVAT.WartoscBrutto) { nettoVatBruttoCaption = "Brutto"; }
                    else
                    {
                        Debugger.Break();
                        nettoVatBruttoCaption = "";
                    }

                    col = flex.Cols[dataColKwota.ColumnName];
                    col.Caption = okresOpis;
                    col.Format = "N2";
                    flex[flex.Rows.Fixed - 1, col.Index] = nettoVatBruttoCaption;
                    col.AllowMerging = true;
                }
            }
            // Freezes the four columns moved to positions 1 to 4, so they stay in view while the
            // amount columns scroll.
            flex.Cols.Frozen = 4;

            flex.ShowCellLabels = true;
        }

        /// <summary>
        /// Returns a cached style derived from stylZrodlowy with the given overrides applied. The
        /// key joins the source style name with a tag and value for each given override and ends
        /// with '|'; for example, source Normal with margin 8 and font 9 gives "NormalLM8RC9|". The
        /// same key always returns the same style object, which is added to the styles of the grid
        /// used on the first request.
        /// </summary>
        CellStyle DajStyl(Dictionary<string, CellStyle> styleCache, C1FlexDataTree grid, CellStyle stylZrodlowy, int? lewyMargines, float? rozmiarCzcionki, TextAlignEnum? wyrownanie, Color? backColor)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(stylZrodlowy.Name);
            if (lewyMargines.HasValue) { sb.Append("LM").Append(lewyMargines.Value); }
            if (rozmiarCzcionki.HasValue) { sb.Append("RC").Append(rozmiarCzcionki.Value); }
            if (wyrownanie.HasValue) { sb.Append("TA").Append((int)wyrownanie.Value); }
            if (backColor.HasValue) { sb.Append("BC").Append(backColor.Value.ToArgb()); }
            sb.Append("|");

            string klucz = sb.ToString();
            CellStyle styl;
            if (!styleCache.TryGetValue(klucz, out styl))
            {
                styl = grid.Styles.Add(klucz, stylZrodlowy);
                // Only the left margin is replaced; the other three margins come from the source
                // style.
                if (lewyMargines.HasValue) { styl.Margins = new Margins(lewyMargines.Value, stylZrodlowy.Margins.Right, stylZrodlowy.Margins.Top, stylZrodlowy.Margins.Bottom); }
                if (rozmiarCzcionki.HasValue) { styl.Font = new Font(styl.Font.FontFamily, rozmiarCzcionki.Value); }
                if (wyrownanie.HasValue) { styl.TextAlign = wyrownanie.Value; }
                if (backColor.HasValue) { styl.BackColor = backColor.Value; }
                styleCache.Add(klucz, styl);
            }
            return styl;
        }

        /// <summary>
        /// Rebuilds the group total rows of a child grid. Earlier totals, recognised as node rows
        /// without a data source, are removed first so that repeated setup does not stack them.
        /// Rows are then scanned bottom to top: each run of rows with the same ExprJakiVat forms
        /// one group, and only rows with empty CustPozVat add to its per-column totals.
        /// </summary>
        void WstawWierszeRazemNaleznyNaliczony(C1FlexDataTree flex)
        {
            // usuń wiersze RAZEM z grida
            for (int i = flex.Rows.Count - 1; i >= flex.Rows.Fixed; i--)
            {
                Row w = flex.Rows[i];
                if (w.IsNode && w.DataSource == null)
                {
                    flex.Rows.Remove(w);
                }
            }

            decimal sumaNetto = 0;
            decimal sumaVat = 0;
            decimal sumaBrutto = 0;
            sumyWgKolumn.Clear();
            string jakiVatStart = null;
            int indexStart = 0;
            // Inserting below the scan position leaves the indices above it unchanged, so the
            // bottom-up loop stays valid. Example with rows 2 and 3 of kind A and rows 4 to 6 of
            // kind B: i=6 starts B; at i=3 the B total goes in at row 7 and A starts at 3; after
            // the loop the A total goes in at row 4, giving A, A, total A, B, B, B, total B.
            for (int i = flex.Rows.Count - 1; i >= flex.Rows.Fixed; i--)
            {
                Row wiersz = flex.Rows[i];
                if (wiersz.DataSource != null)
                {
                    DSSumyZbiorczeVAT.FKVatSumyRow sumaRow = (DSSumyZbiorczeVAT.FKVatSumyRow)((DataRowView)wiersz.DataSource).Row;
                    if (jakiVatStart == null)
                    {
                        indexStart = i;
                        jakiVatStart = sumaRow.ExprJakiVat;
                    }
                    else if (sumaRow.ExprJakiVat != jakiVatStart)
                    {
                        WstawWierszRazemNaleznyNaliczony(flex, indexStart + 1, jakiVatStart, sumaNetto, sumaVat, sumaBrutto);
                        sumaNetto = 0;
                        sumaVat = 0;
                        sumaBrutto = 0;
                        // Totals restart for the next group.
                        sumyWgKolumn.Clear();

                        indexStart = i;
                        jakiVatStart = sumaRow.ExprJakiVat;
                    }

                    if (string.IsNullOrEmpty(sumaRow.CustPozVat)) // suma
                    {
                        foreach (System.Data.DataColumn dataColKwota in ds.FKVatSumy.Columns)
                        {
                            // Null cells are skipped, so they neither add to a total nor create a
                            // per-column entry.
                            if (dataColKwota.ExtendedProperties.ContainsKey(DSSumyZbiorczeVAT.KluczKolumnaDynamiczna) && !sumaRow.IsNull(dataColKwota))
                            {
                                string nettoVatBrutto = (string)dataColKwota.ExtendedProperties[DSSumyZbiorczeVAT.KluczNettoVatBrutto];
                                if (nettoVatBrutto == DSSumyZbiorczeVAT.WartoscNetto) { sumaNetto += (decimal)sumaRow[dataColKwota]; }
                                else if (nettoVatBrutto == DSSumyZbiorczeVAT.WartoscVat) { sumaVat += (decimal)sumaRow[dataColKwota]; }
                                else if (nettoVatBrutto == DSSumyZbiorczeVAT.WartoscBrutto) { sumaBrutto += (decimal)sumaRow[dataColKwota]; }
                                decimal kwota;
                                // A column seen for the first time in the group reads 0 here.
                                sumyWgKolumn.TryGetValue(dataColKwota, out kwota);
                                sumyWgKolumn[dataColKwota] = kwota + (decimal)sumaRow[dataColKwota];
                            }
                        }
                    }
                }
            }
            // Closes the last group; with no bound rows, nothing is inserted.
            if (jakiVatStart != null)
            {
                WstawWierszRazemNaleznyNaliczony(flex, indexStart + 1, jakiVatStart, sumaNetto, sumaVat, sumaBrutto);
            }
        }

        /// <summary>
        /// Inserts one total node at indexWiersza, just below its group, and styles it as a
        /// Subtotal0 row. It shows the VAT kind in the Jaki VAT column, "Razem VAT " followed by
        /// the kind in lower case as its name, and the totals from sumyWgKolumn in the amount
        /// columns.
        /// </summary>
        void WstawWierszRazemNaleznyNaliczony(C1FlexDataTree flex, int indexWiersza, string jakiVat, decimal sumaNetto, decimal sumaVat, decimal sumaBrutto)
        {
            Node wierszRazem = flex.Rows.InsertNode(indexWiersza, 0);
            wierszRazem.Row.Style = flex.Styles[CellStyleEnum.Subtotal0];
            wierszRazem.Row[ds.FKVatSumy.ExprJakiVatColumn.ColumnName] = jakiVat;
            wierszRazem.Row[ds.FKVatSumy.CustPrezNazwaColumn.ColumnName] = "Razem VAT " + jakiVat.ToLower();
            foreach (System.Data.DataColumn dataColKwota in ds.FKVatSumy.Columns)
            {
                if (dataColKwota.ExtendedProperties.ContainsKey(DSSumyZbiorczeVAT.KluczKolumnaDynamiczna))
                {
                    decimal s = 0;
                    string nettoVatBrutto = (string)dataColKwota.ExtendedProperties[DSSumyZbiorczeVAT.KluczNettoVatBrutto];
                    if (nettoVatBrutto == DSSumyZbiorczeVAT.WartoscNetto) { sumyWgKolumn.TryGetValue(dataColKwota, out s); }
                    else if (nettoVatBrutto == DSSumyZbiorczeVAT.WartoscVat) { sumyWgKolumn.TryGetValue(dataColKwota, out s); }
                    else if (nettoVatBrutto == DSSumyZbiorczeVAT.WartoscBrutto) { sumyWgKolumn.TryGetValue(dataColKwota, out s); }

                    // Every amount column gets the total of its own column, so each period
                    // shows its own figure. Columns of an unknown kind get 0.
                    wierszRazem.Row[dataColKwota.ColumnName] = s;
                }
            }
        }
        #endregion

        #region Eventy
        /// <summary>
        /// Runs for the top grid and for each child grid, and acts only once some column is bound
        /// to data. The top grid gets the pattern columns; any other grid is set up as a child
        /// summary grid.
        /// </summary>
        private void dgtreeSumy_SetupColumns(object sender, EventArgs e)
        {
            C1FlexDataTree flex = (C1FlexDataTree)sender;
            if (flex.Cols.Cast<Column>().Any(c => c.DataIndex >= 0))
            {
                if (flex == dgtreeSumy)
                {
                    try { UstawKolumnyWzorce(flex); }
                    catch { }
                }
                else
                {
                    try
                    {
                        UstawKolumnySumy(flex);


                        // Header-click sorting is off; row order comes from the DataView sort set
                        // below, which the group scan and the collapse pass read row by row.
                        flex.AllowSorting = AllowSortingEnum.None;
                        flex.AllowMerging = AllowMergingEnum.Spill;
                        flex.Rows[0].AllowMerging = true;
                        flex.Rows[1].AllowMerging = true;
                        ((DataView)flex.DataSource).Sort = string.Join(", ", new string[] { ds.FKVatSumy.JakiVatColumn.ColumnName, ds.FKVatSumy.LpSumyKolPrezentColumn.ColumnName, ds.FKVatSumy.SySumyVatColumn.ColumnName, ds.FKVatSumy.CustLpPrezentacjiColumn.ColumnName });

                        #region event
                        // Detaching before attaching keeps exactly one subscription per handler
                        // when setup runs more than once for the same grid.
                        flex.OwnerDrawCell -= dgtreeSumy_OwnerDrawCell;
                        flex.OwnerDrawCell += dgtreeSumy_OwnerDrawCell;
                        flex.MouseDown -= flexSumy_MouseDown;
                        flex.MouseDown += flexSumy_MouseDown;
                        flex.BeforeRowColChange -= flex_BeforeRowColChange;
                        flex.BeforeRowColChange += flex_BeforeRowColChange;

                        #endregion


                        // Runs after the sort, so groups are formed from the sorted rows.
                        WstawWierszeRazemNaleznyNaliczony(flex);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// The child grid work is posted with BeginInvoke, so it runs after this handler returns
        /// rather than inside the expand event.
        /// </summary>
        private void flexSumy_BeforeExpandRow(object sender, RowColEventArgs e)
        {
            redrawManager.SuspendDrawing(this);
            this.BeginInvoke(new Action(() =>
            {
                var innerFlex = dgtreeSumy.ChildGrid(e.Row);
                WyznaczPrezentacjeWierszy(innerFlex);
            }));
            redrawManager.ResumeDrawing(this);
        }

        /// <summary>
        /// A left click in the toggle column of a registered row switches it between collapsed and
        /// expanded. Clicks on header rows, in other columns or on unregistered rows do nothing.
        /// </summary>
        void flexSumy_MouseDown(object sender, MouseEventArgs e)
        {
            C1FlexDataTree flex = (C1FlexDataTree)sender;
            if (e.Button == MouseButtons.Left)
            {
                // user clicked the left mouse button
                HitTestInfo hti = flex.HitTest();
                // HitTest without arguments uses the current mouse position; header rows are
                // ignored.
                if (hti.Row >= flex.Rows.Fixed)
                {
                    if (hti.Column == kolumnaRozwijaniaStawek)
                    {
                        Tuple<C1FlexDataTree, int> key = new Tuple<C1FlexDataTree, int>(flex, hti.Row);
                        if (rozwijaneWierszeDict.ContainsKey(key))
                        {
                            if (rozwijaneWierszeDict[key]) { ZwinStawki(flex, hti.Row); }
                            else { RozwinStawki(flex, hti.Row); }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In the toggle column, registered rows show the minus image when expanded and the plus
        /// image when collapsed, while rows with CustPozVat set are marked handled so the cell
        /// stays blank. In other data cells, rows with CustPozVat set get a smaller font, alignment
        /// by column type, an indent in the Jaki VAT column and the breakdown background.
        /// </summary>
        private void dgtreeSumy_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            C1FlexDataTree flex = (C1FlexDataTree)sender;
            if (e.Col == kolumnaRozwijaniaStawek)
            {
                Tuple<C1FlexDataTree, int> key = new Tuple<C1FlexDataTree, int>(flex, e.Row);
                if (rozwijaneWierszeDict.ContainsKey(key))
                {
                    // j.w.
                    if (rozwijaneWierszeDict[key])
                    {
                        e.Image = imgZwin;
                    }
                    else
                    {
                        e.Image = imgRozwin;
                    }
                }
                else
                {
                    var row = flex.Rows[e.Row];
                    if (row.DataSource != null &&
                    !string.IsNullOrEmpty(((DSSumyZbiorczeVAT.FKVatSumyRow)((DataRowView)row.DataSource).Row).CustPozVat))
                    {
                        e.Handled = true;
                    }
                }
            }
            else
            {
                if (e.Row >= flex.Rows.Fixed && e.Col >= flex.Cols.Fixed)
                {
                    Row w = flex.Rows[e.Row];
                    if (w.DataSource != null &&
                        !string.IsNullOrEmpty(((DSSumyZbiorczeVAT.FKVatSumyRow)((DataRowView)w.DataSource).Row).CustPozVat))
                    {
                        if (kolumnaSumyJakiVat == null)
                        {
                            kolumnaSumyJakiVat = flex.Cols[ds.FKVatSumy.ExprJakiVatColumn.ColumnName].Index;
                        }

                        int? lewyMargines = null;
                        float? rozmiarCzcionki = null;
                        TextAlignEnum? wyrownanie = null;
                        Color? bkColor = null;

                        // The indent is 8 pixels times the grid's scale factor, for example 12 at
                        // factor 1.5.
                        if (e.Col == kolumnaSumyJakiVat.Value) { lewyMargines = Convert.ToInt32(8 * flex.WspolczynnikSkalowania.Width); }

                        Type dataType = flex.Cols[e.Col].DataType;
                        if (dataType == typeof(decimal)) { wyrownanie = TextAlignEnum.RightTop; }
                        else if (dataType == typeof(string)) { wyrownanie = TextAlignEnum.LeftTop; }

                        // The current row keeps its selection colour.
                        if (e.Row != flex.Row) { bkColor = KolorSumyWgStawek; }


                        // Font size is always passed, so every key here contains RC; the result is
                        // derived from whatever style the cell would otherwise use.
                        e.Style = DajStyl(styleCacheGridPodsumowanie, flex, e.Style, lewyMargines, flex.Styles.Normal.Font.Size * wspolczynnikCzcionkiWgStawki, wyrownanie, bkColor);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps row changes off hidden rows. When a vertical move within one non-fixed column
        /// would land on a row of height 0, the move is cancelled and the nearest visible row
        /// further in the same direction is selected; if there is none, the selection stays where
        /// it was. Example: moving down from row 3 to hidden row 4, with rows 5 and 6 hidden and
        /// row 7 visible, selects row 7.
        /// </summary>
        void flex_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            if (e.OldRange.c1 == e.NewRange.c1)
            {
                C1FlexDataTree flex = (C1FlexDataTree)sender;
                if (e.OldRange.c1 >= flex.Cols.Fixed)
                {
                    int nowyTopRow = e.NewRange.TopRow;
                    if (nowyTopRow >= flex.Rows.Fixed)
                    {
                        if (flex.Rows[e.NewRange.TopRow].Height == 0)
                        {
                            e.Cancel = true;
                            int nowyIndex = -1;
                            if (e.OldRange.TopRow < e.NewRange.TopRow)
                            {
                                for (int i = e.NewRange.TopRow + 1; i < flex.Rows.Count; i++)
                                {
                                    if (flex.Rows[i].Height != 0) { nowyIndex = i; break; }
                                }
                            }
                            else
                            {
                                for (int i = e.NewRange.TopRow - 1; i >= flex.Rows.Fixed; i--)
                                {
                                    if (flex.Rows[i].Height != 0) { nowyIndex = i; break; }
                                }
                            }
                            if (nowyIndex != -1)
                            {
                                // Posted so the new selection is set after the cancelled change
                                // has finished, not inside it.
                                this.BeginInvoke(new Action(() => { flex.Row = nowyIndex; }));
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
