/*
 * Lets the user enter aging intervals as a chain of rows in a FlexGrid bound, through bdsOkresy,
 * to the Okresy table of dsWiekowanie, which holds the only copy of the entered data. Each row's
 * start (WartoscOd) is derived from the end of the row above, so the user mainly types ends.
 * Giving the last row an end appends a new row, editing any other row re-derives the start of the
 * row below, and deleting a row re-links its neighbours. The unit (days or months) and the kind
 * (before or after the due date) decide the first start and the step between rows, while
 * WiekowanieNaDzien feeds the date columns computed on each grid request. DaneWprowadzone hands
 * out the rows marked CzyDrukowac as WiekowanieOdDo values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Data;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
    public class UcPodzialNaOkresy : UserControl
    {
        /// <summary>
        /// Kind of aging; it decides whether the first day-based interval starts at 0 (Terminowe)
        /// or 1 (Nieterminowe), and which open end gets a text label in the date columns.
        /// </summary>
        private TerminoweNieterminoweEnum rodzajWiekowania = TerminoweNieterminoweEnum.Nieterminowe;
        
        #region Nazwy kolumn w gridzie

        /// <summary>
        /// Names of unbound grid columns; their values are not stored in the dataset and are
        /// supplied by dgOkresy_GetUnboundValue each time the grid asks.
        /// </summary>
        private const string kolumnaLP = "UnbLp";
        private const string kolumnaTerminOd = "UnbTerminOdDnia";
        private const string kolumnaTerminDo = "UnbTerminDoDnia";
        #endregion

        #region Styl kolumny w gridzie
        /// <summary>
        /// Taken from the grid's Frozen style in the constructor and used for every cell the user
        /// may not edit, so locked cells look the same everywhere.
        /// </summary>
        private CellStyle stylKolumnBezEdycji;
        /// <summary>
        /// Style of the CzyDrukowac column as loaded from the layout, kept so owner drawing can
        /// give editable check boxes their own look back.
        /// </summary>
        private CellStyle stylKolumnyCheckBox;
        #endregion

        private PodzialNaOkresyWiekowaniaEnum podzialNaOkresy = PodzialNaOkresyWiekowaniaEnum.Dni;
        private bool pokazKolumneCzyDrukowac = false;
        /// <summary>
        /// Reference date for the computed date columns; the constructor sets it to today.
        /// </summary>
        private DateTime wiekowanieNaDzien;

        private System.ComponentModel.IContainer components = null;
        private Infra.Formy.InfraFlexGrid dgOkresy;
        private System.Windows.Forms.BindingSource bdsOkresy;
        private DSWiekowanieRozrachunkow dsWiekowanie;
        private System.Windows.Forms.Label lblWiekowanieOpis;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.ContextMenuStrip cmnuOkresy;
        private System.Windows.Forms.ToolStripMenuItem mnuUsunOkres;

        public UcPodzialNaOkresy()
        {
            InitializeComponent();
            wiekowanieNaDzien = DateTime.Today;
            lblWiekowanieOpis.Font = new System.Drawing.Font(lblWiekowanieOpis.Font, FontStyle.Italic);
            // Locked columns (AllowEditing false in the layout) get the Frozen style, and the
            // CzyDrukowac column's own style is captured in the same pass.
            stylKolumnBezEdycji = dgOkresy.Styles.Frozen;
            for (int i = dgOkresy.Cols.Fixed; i < dgOkresy.Cols.Count; i++)
            {
                Column curCol = dgOkresy.Cols[i];
                if (!curCol.AllowEditing) curCol.Style = stylKolumnBezEdycji;
                if (curCol.Name == dsWiekowanie.Okresy.CzyDrukowacColumn.ColumnName) stylKolumnyCheckBox = curCol.Style;
            }

            // The highlight copies the locked style, so the selected cell is drawn like a locked
            // cell instead of in the grid's default highlight colours.
            dgOkresy.Styles.Highlight.BackColor = stylKolumnBezEdycji.BackColor;
            dgOkresy.Styles.Highlight.Border.Color = stylKolumnBezEdycji.Border.Color;
            dgOkresy.Styles.Highlight.Border.Direction = stylKolumnBezEdycji.Border.Direction;
            dgOkresy.Styles.Highlight.Border.Style = stylKolumnBezEdycji.Border.Style;
            dgOkresy.Styles.Highlight.Border.Width = stylKolumnBezEdycji.Border.Width;
            dgOkresy.Styles.Highlight.ForeColor = stylKolumnBezEdycji.ForeColor;
            // Applies the initial column visibility, then seeds the table with its first row,
            // whose start follows the defaults (days, Nieterminowe, so WartoscOd = 1).
            PokazUkryjKolumneCzyDrukowac();
            DodajNastepnyWierszWiekowania();
        }

       
        [DefaultValue(TerminoweNieterminoweEnum.Nieterminowe)]
        [Category("Infra")]
        public TerminoweNieterminoweEnum RodzajWiekowania
        {
            get { return rodzajWiekowania; }
            set
            {
                // Only a real change touches the grid; setting the same kind again leaves the rows
                // as they are.
                if (rodzajWiekowania != value)
                {
                    rodzajWiekowania = value;
                    UstawFormeRodzajWiekowania();                    
                }
            }
        }

        [DefaultValue(PodzialNaOkresyWiekowaniaEnum.Dni)]
        [Category("Infra")]
        public PodzialNaOkresyWiekowaniaEnum PodzialNaOkresy
        {
            get { return podzialNaOkresy; }
            set 
            {  
                // Changing the unit wipes all entered rows, because ends typed in days mean
                // nothing in months; one fresh starting row is added.
                if (value != podzialNaOkresy) 
                {
                    podzialNaOkresy = value;
                    UstawFormePodzialNaOkresy();
                }
            }
        }

        [DefaultValue(false)]
        [Category("Infra")]
        [Description("Pobiera lub ustawia czy pokazać kolumnę użytkownikowi, w której można pokazać lub ukryć przedział do wiekowania")]
        public bool PokazKolumneCzyDrukowac
        {
            get { return pokazKolumneCzyDrukowac; }
            // Visibility is applied on every set, even when the value is unchanged.
            set { pokazKolumneCzyDrukowac = value; PokazUkryjKolumneCzyDrukowac(); }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DateTime WiekowanieNaDzien
        {
            get { return wiekowanieNaDzien; }
            set
            {
                // A new date changes no stored data; only the computed date columns need
                // redrawing.
                if (wiekowanieNaDzien != value)
                {
                    wiekowanieNaDzien = value;
                    OdswiezWartosciKolumnTerminow();
                }
            }
        }

        public WiekowanieOdDo[] DaneWprowadzone
        {
            // Builds a new array on each read, so callers get a snapshot that does not follow
            // later edits.
            get { return DajOkresyJakoTablica(); }
        }

        /// <summary>
        /// Copies only rows whose CzyDrukowac is true, in table order; a null WartoscOd or
        /// WartoscDo stays null, e.g. an open last row 61..null yields WartoscOd 61 and WartoscDo
        /// null.
        /// </summary>
        private WiekowanieOdDo[] DajOkresyJakoTablica()
        {
            // Przepisuje ręcznie zawartość DataSetu na tablicę - fuj!
            DSWiekowanieRozrachunkow.OkresyRow[] okresy = dsWiekowanie.Okresy.Where(okr => okr.CzyDrukowac == true).ToArray();
            WiekowanieOdDo[] wyniki = null;
            wyniki = new WiekowanieOdDo[okresy.Length];
            for (int i = 0; i < okresy.Length; i++)
            {
                DSWiekowanieRozrachunkow.OkresyRow wiersz = okresy[i];
                WiekowanieOdDo pojedynczeWiekowanie = new WiekowanieOdDo();
                pojedynczeWiekowanie.WartoscOd = wiersz.IsWartoscOdNull() ? null : (int?)wiersz.WartoscOd;
                pojedynczeWiekowanie.WartoscDo = wiersz.IsWartoscDoNull() ? null : (int?)wiersz.WartoscDo;
                wyniki[i] = pojedynczeWiekowanie;
            }
            return wyniki;
        }

        private void PokazUkryjKolumneCzyDrukowac()
        {
            dgOkresy.Cols[dsWiekowanie.Okresy.CzyDrukowacColumn.ColumnName].Visible = pokazKolumneCzyDrukowac;
        }

        private void UstawFormeRodzajWiekowania()
        {
            // Re-derives only the first row's start as for a row with no predecessor (with days,
            // switching to Terminowe turns 1 into 0); later rows keep their starts. ResetBindings
            // makes the grid re-read the rows and recompute the unbound columns.
            if (dsWiekowanie.Okresy.Count >= 0) UstawWartoscOdWWierszu(dsWiekowanie.Okresy[0], null);
            bdsOkresy.ResetBindings(false);      
        }

        private void UstawFormePodzialNaOkresy()
        {
            // Clears every table in the dataset, then adds a single starting row for the new unit.
            dsWiekowanie.Clear();
            DodajNastepnyWierszWiekowania();
        }

        private void OdswiezWartosciKolumnTerminow()
        {
            // Forces the grid to request unbound values again, which recomputes the date columns
            // with the new reference date.
            bdsOkresy.ResetBindings(false);
        }

        private void DodajNastepnyWierszWiekowania()
        {
            // The new row is linked to the current last row: if that row has an end, the new start
            // follows from it; otherwise this call sets no start. The row is added only after its
            // start is set.
            DSWiekowanieRozrachunkow.OkresyRow nowyWiersz = dsWiekowanie.Okresy.NewOkresyRow();
            DSWiekowanieRozrachunkow.OkresyRow poprzedniOkres = null;
            if (dsWiekowanie.Okresy.Count > 0) poprzedniOkres = dsWiekowanie.Okresy[dsWiekowanie.Okresy.Count - 1];
            UstawWartoscOdWWierszu(nowyWiersz, poprzedniOkres);
            dsWiekowanie.Okresy.AddOkresyRow(nowyWiersz);
        }

        private void UsunZaznaczonyOkres()
        {
            // Nothing is deleted when only one row remains or the cursor is on a header row, so
            // the table never becomes empty this way.
            if (dsWiekowanie.Okresy.Count > 1 && dgOkresy.Row >= dgOkresy.Rows.Fixed)
            {
                DSWiekowanieRozrachunkow.OkresyRow okresPoprzedni = null;
                DSWiekowanieRozrachunkow.OkresyRow okresNastepny = null;
                // Neighbours are read through grid rows, so previous and next follow the order the
                // grid shows.
                if (dgOkresy.Row > dgOkresy.Rows.Fixed)
                {
                    System.Data.DataRowView pw = dgOkresy.Rows[dgOkresy.Row - 1].DataSource as System.Data.DataRowView;
                    if (pw != null) okresPoprzedni = (DSWiekowanieRozrachunkow.OkresyRow)pw.Row;
                }

                if (dgOkresy.Row < dgOkresy.Rows.Count - 1)
                {
                    System.Data.DataRowView nw = dgOkresy.Rows[dgOkresy.Row + 1].DataSource as System.Data.DataRowView;
                    if (nw != null) okresNastepny = (DSWiekowanieRozrachunkow.OkresyRow)nw.Row;
                }
                
                // Middle or first row deleted: the next row's start is re-derived from the
                // previous row's end, or gets the first-period default when there is no previous
                // row; e.g. with 1-30, 31-60, 61-open in days, deleting 31-60 makes the last row
                // start at 31. Deleting the last row instead clears the previous row's end, so
                // 31-60 becomes the new open row 31-open.
                if (okresNastepny != null)
                {
                    // usunięto wiersz w środku
                    UstawWartoscOdWWierszu(okresNastepny, okresPoprzedni);
                }
                else
                {
                    // Usunięto ostatni wiersz
                    okresPoprzedni.SetWartoscDoNull();
                }
                // The grid row is removed last, after its neighbours were found through its
                // position.
                dgOkresy.Rows.Remove(dgOkresy.Row);
            }
        }

        /// <summary>
        /// Sets okres.WartoscOd. With a predecessor that has an end, days continue one after it
        /// (1-30 gives a next start of 31) and months reuse the same value (0-3 gives 3); a
        /// predecessor without an end leaves okres untouched. Without a predecessor the
        /// first-period default applies: days give 0 for Terminowe and 1 for Nieterminowe, and
        /// months always give 0.
        /// </summary>
        private void UstawWartoscOdWWierszu(DSWiekowanieRozrachunkow.OkresyRow okres, DSWiekowanieRozrachunkow.OkresyRow okresPoprzedni)
        {
            if (okresPoprzedni != null)
            {
                if (!okresPoprzedni.IsWartoscDoNull())
                {
                    switch (PodzialNaOkresy)
                    {
                        case PodzialNaOkresyWiekowaniaEnum.Dni:
                            okres.WartoscOd = okresPoprzedni.WartoscDo + 1;
                            break;
                        case PodzialNaOkresyWiekowaniaEnum.Miesiace:
                            okres.WartoscOd = okresPoprzedni.WartoscDo;
                            break;
                    }
                }
                // drugi warunek nie może być else, gdyż jest to ostatni wiersz i nie mamy o czym informować
            }
            else
            { 
                // pierwszy okres wiekowania
                switch (podzialNaOkresy)
                {
                    case PodzialNaOkresyWiekowaniaEnum.Dni:
                        // wiekowanie od - zależy od (domyślnego) podzialu i rodzaju wiekowania
                        switch (rodzajWiekowania)
                        {
                            case TerminoweNieterminoweEnum.Terminowe:
                                okres.WartoscOd = 0;
                                break;
                            case TerminoweNieterminoweEnum.Nieterminowe:
                                okres.WartoscOd = 1;
                                break;
                        }
                        break;
                    case PodzialNaOkresyWiekowaniaEnum.Miesiace:
                        // wiekowanie od - zawsze 0
                        okres.WartoscOd = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Shared rule for drawing and tabbing. Fixed columns are never editable, and CzyDrukowac
        /// is always editable while shown. Row index Rows.Fixed is the first data row (index 2 with
        /// two fixed rows), so there WartoscOd follows the column's AllowEditing; in every later
        /// row WartoscOd is locked because it is derived from the row above.
        /// </summary>
        private bool CzyKomorkeMoznaEdytowac(int col, int row)
        {
            // generalna zasada dla komorek w grid'zie to stwierdzenie czy styl komorki speleni warunek AllowEditing
            // czyli w projekckie grid'zie to atrybut Locked=True
            // warunek uwzględnia zablokowanie niektórych komórek z uwagi na np. wiersz nagłówkowy lub jakieś reguły biznesowe
            bool czyMoznaEdytowac;

            if (col >= dgOkresy.Cols.Fixed)
            {
                Column curCol = dgOkresy.Cols[col];

                if (pokazKolumneCzyDrukowac && curCol.Name == dsWiekowanie.Okresy.CzyDrukowacColumn.ColumnName)
                {
                    czyMoznaEdytowac = true;
                }
                else if (row == dgOkresy.Rows.Fixed)
                {
                    // w przypadku wierszy stalych to wszystko wyniak z projektu formatki
                    czyMoznaEdytowac = curCol.AllowEditing;
                }

                else if (curCol.Name == dsWiekowanie.Okresy.WartoscOdColumn.ColumnName)
                {
                    // nie mozna edytowac gdy kolumna wyliczana
                    czyMoznaEdytowac = false;
                }
                else
                {
                    // w pozostałych przypadkach raczej komorka jest edytowalna
                    czyMoznaEdytowac = curCol.AllowEditing;
                }
            }
            else
            {
                czyMoznaEdytowac = false;
            }

            return czyMoznaEdytowac;
        }

        private void dgOkresy_GetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            // Header rows and fixed columns get no value.
            if (e.Row >= dgOkresy.Rows.Fixed && e.Col >= dgOkresy.Cols.Fixed)
            {
                C1.Win.C1FlexGrid.Column col = dgOkresy.Cols[e.Col];
                // Ordinal number counted from the first data row, e.g. with two fixed rows grid
                // row 2 shows 1.
                if (col.Name == kolumnaLP)
                {
                    // kolumna liczby kolejnej
                    e.Value = e.Row - dgOkresy.Rows.Fixed + 1;
                }
                else if (col.Name == kolumnaTerminOd || col.Name == kolumnaTerminDo)
                {
                    System.Data.DataRowView rw = dgOkresy.Rows[e.Row].DataSource as System.Data.DataRowView;
                    if (rw != null)
                    {
                        DSWiekowanieRozrachunkow.OkresyRow okres = (DSWiekowanieRozrachunkow.OkresyRow)rw.Row;

                        // A row without a start leaves both date cells empty.
                        if (!okres.IsWartoscOdNull())
                        {
                            int? wartoscDoOkres = okres.IsWartoscDoNull() ? null : (int?)okres.WartoscDo;

                            DateTime? terminOd = null;
                            DateTime? terminDo = null;
                            bool komorkaUzupelniona;
                            // wyliczenie wartości terminów od i do - zgodnie z parametrami podanymi przez użytkownika
                            try
                            {
                                // The dates come from
                                // CntrlWiekowanieRozrachunkow.WyliczTerminyOdDo with the current
                                // kind, reference date and unit; a false result or any exception
                                // shows "zły okres" in both date cells.
                                komorkaUzupelniona = CntrlWiekowanieRozrachunkow.WyliczTerminyOdDo(
                                    rodzajWiekowania, wiekowanieNaDzien, podzialNaOkresy,
                                    okres.WartoscOd, wartoscDoOkres, out terminOd, out terminDo);
                            }
                            catch (Exception)
                            {
                                komorkaUzupelniona = false;
                            }

                            if (komorkaUzupelniona)
                            {
                                // A missing date becomes text only on the open side the kind
                                // allows: an empty start reads "poniżej" for Nieterminowe, an
                                // empty end reads "powyżej" for Terminowe; otherwise the date, or
                                // null, is shown.
                                if (col.Name == kolumnaTerminOd)
                                {
                                    // zawsze bedzie wartosc "poniżej" jeżeli (nieterminowe) i brak wartoscOd
                                    if (terminOd == null && RodzajWiekowania == TerminoweNieterminoweEnum.Nieterminowe)
                                        e.Value = "poniżej";
                                    else
                                        e.Value = terminOd;
                                }
                                else if (col.Name == kolumnaTerminDo)
                                {
                                    // zawsze bedzie wartosc "powyżej" jeżeli (terminowe) i brak wartoscDo
                                    if (terminDo == null && rodzajWiekowania == TerminoweNieterminoweEnum.Terminowe)
                                        e.Value = "powyżej";
                                    else
                                        e.Value = terminDo;
                                }
                            }
                            else
                                e.Value = "zły okres";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Giving the last row an end appends the next row, which is how the list grows; leaving
        /// the end empty adds nothing. Editing any other row re-derives only the start of the row
        /// directly below, e.g. changing 1-30 to 1-45 in days sets the next start to 46, while rows
        /// further down keep their values.
        /// </summary>
        private void dgOkresy_AfterEdit(object sender, RowColEventArgs e)
        {
            if (e.Row == dgOkresy.Rows.Count - 1) // Edycja ostatniego wiersza
            {
                System.Data.DataRowView drw = dgOkresy.Rows[e.Row].DataSource as System.Data.DataRowView;
                if (drw != null && !((DSWiekowanieRozrachunkow.OkresyRow)drw.Row).IsWartoscDoNull())
                {
                    DodajNastepnyWierszWiekowania();
                }
            }
            else
            {
                System.Data.DataRowView drw = dgOkresy.Rows[e.Row].DataSource as System.Data.DataRowView;
                System.Data.DataRowView drw2 = dgOkresy.Rows[e.Row+1].DataSource as System.Data.DataRowView;
                if (drw != null && drw2 != null)
                {
                    DSWiekowanieRozrachunkow.OkresyRow okres = (DSWiekowanieRozrachunkow.OkresyRow)drw.Row;
                    DSWiekowanieRozrachunkow.OkresyRow okres2 = (DSWiekowanieRozrachunkow.OkresyRow)drw2.Row;
                    UstawWartoscOdWWierszu(okres2, okres);
                }
            }
            
        }

        #region Zachowanie grid'za
        /// <summary>
        /// Only the start, end and CzyDrukowac cells of data rows get a per-cell style, chosen by
        /// CzyKomorkeMoznaEdytowac, so a locked WartoscOd in a later row looks like the locked
        /// columns. The layout's OwnerDraw mode is what makes this handler run.
        /// </summary>
        private void dgOkresy_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e.Row >= dgOkresy.Rows.Fixed && e.Col >= dgOkresy.Cols.Fixed &&
                (dgOkresy.Cols[e.Col].Name == dsWiekowanie.Okresy.WartoscOdColumn.ColumnName ||
                dgOkresy.Cols[e.Col].Name == dsWiekowanie.Okresy.WartoscDoColumn.ColumnName ||
                dgOkresy.Cols[e.Col].Name == dsWiekowanie.Okresy.CzyDrukowacColumn.ColumnName))
            {
                // formatowanie tylko dla niektórych wybranych przypadków
                if (CzyKomorkeMoznaEdytowac(e.Col, e.Row))
                {
                    if (dgOkresy.Cols[e.Col].Name == dsWiekowanie.Okresy.CzyDrukowacColumn.ColumnName)
                        e.Style = stylKolumnyCheckBox;
                    else
                        e.Style = dgOkresy.Styles.Normal;
                }
                else
                {
                    e.Style = stylKolumnBezEdycji;
                }
            }
        }

        private void dgOkresy_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key and the context menu both go through UsunZaznaczonyOkres, so the same
            // neighbour re-linking applies.
            if (e.KeyCode == Keys.Delete)
            {
                UsunZaznaczonyOkres();
            }
        }

        private void mnuUsunOkres_Click(object sender, EventArgs e)
        {
            UsunZaznaczonyOkres();
        }

        private void dgOkresy_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click on a data cell or row header first moves the cursor there, so the
                // menu acts on the clicked row and not on the one selected before.
                C1.Win.C1FlexGrid.HitTestInfo htInfo = dgOkresy.HitTest();
                if (htInfo.Type == HitTestTypeEnum.Cell ||
                    htInfo.Type == HitTestTypeEnum.RowHeader)
                {
                    if (htInfo.Row >= dgOkresy.Rows.Fixed)
                    {
                        // _EdycjaPoWejsciu is switched off only while the cursor moves, then set
                        // back to its earlier value.
                        bool ep = dgOkresy._EdycjaPoWejsciu;
                        dgOkresy._EdycjaPoWejsciu = false;
                        dgOkresy.Row = htInfo.Row;
                        dgOkresy.Col = htInfo.Column;
                        dgOkresy._EdycjaPoWejsciu = ep;
                        cmnuOkresy.Show(dgOkresy, htInfo.X, htInfo.Y);
                    }
                }
            }
        }
        #endregion

        private void dgOkresy_TestujMozliwoscEdycjiDlaTabulacji(object sender, RowColEventArgs e)
        {
            // Sets Cancel for every cell CzyKomorkeMoznaEdytowac rejects, the same rule used for
            // drawing.
            e.Cancel = !CzyKomorkeMoznaEdytowac(e.Col, e.Row);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers. Grid columns and styles come from resource
        /// strings, the grid reads the Okresy member of dsWiekowanie through bdsOkresy, and
        /// Rows.Fixed = 2 gives two header rows; the constructor reads the grid and dataset, so it
        /// must run this first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcPodzialNaOkresy));
            this.dgOkresy = new Infra.Formy.InfraFlexGrid();
            this.bdsOkresy = new System.Windows.Forms.BindingSource(this.components);
            this.dsWiekowanie = new DSWiekowanieRozrachunkow();
            this.lblWiekowanieOpis = new System.Windows.Forms.Label();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.cmnuOkresy = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuUsunOkres = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgOkresy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWiekowanie)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            this.cmnuOkresy.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgOkresy
            // 
            this.dgOkresy._EdycjaPoWejsciu = true;
            this.dgOkresy._TabTylkoPoEdytowalnych = true;
            this.dgOkresy.AllowEditing = true;
            this.dgOkresy.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.dgOkresy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgOkresy.AutoSearchDelay = 5D;
            this.dgOkresy.ColumnInfo = resources.GetString("dgOkresy.ColumnInfo");
            this.dgOkresy.DataSource = this.bdsOkresy;
            this.dgOkresy.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgOkresy.ExtendLastCol = false;
            this.dgOkresy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgOkresy.Location = new System.Drawing.Point(3, 16);
            this.dgOkresy.Name = "dgOkresy";
            this.dgOkresy.OriginalFilter = "";
            this.dgOkresy.Rows.Count = 2;
            this.dgOkresy.Rows.DefaultSize = 17;
            this.dgOkresy.Rows.Fixed = 2;
            this.dgOkresy.Size = new System.Drawing.Size(386, 273);
            this.dgOkresy.StyleInfo = resources.GetString("dgOkresy.StyleInfo");
            this.dgOkresy.TabIndex = 0;
            this.dgOkresy.TestujMozliwoscEdycjiDlaTabulacji += new System.EventHandler<C1.Win.C1FlexGrid.RowColEventArgs>(this.dgOkresy_TestujMozliwoscEdycjiDlaTabulacji);
            this.dgOkresy.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgOkresy_AfterEdit);
            this.dgOkresy.GetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.dgOkresy_GetUnboundValue);
            this.dgOkresy.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgOkresy_OwnerDrawCell);
            this.dgOkresy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgOkresy_KeyDown);
            this.dgOkresy.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgOkresy_MouseDown);
            // 
            // bdsOkresy
            // 
            this.bdsOkresy.DataMember = "Okresy";
            this.bdsOkresy.DataSource = this.dsWiekowanie;
            // 
            // dsWiekowanie
            // 
            this.dsWiekowanie.DataSetName = "DSWiekowanieRozrachunkow";
            this.dsWiekowanie.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // lblWiekowanieOpis
            // 
            this.lblWiekowanieOpis.AutoSize = true;
            this.lblWiekowanieOpis.Location = new System.Drawing.Point(3, 0);
            this.lblWiekowanieOpis.Name = "lblWiekowanieOpis";
            this.lblWiekowanieOpis.Size = new System.Drawing.Size(298, 13);
            this.lblWiekowanieOpis.TabIndex = 1;
            this.lblWiekowanieOpis.Text = "Proszę wprowadzić pożądaną liczbę okresów do wiekowania:";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.dgOkresy, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.lblWiekowanieOpis, 0, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(392, 292);
            this.tableLayoutPanel7.TabIndex = 2;
            // 
            // cmnuOkresy
            // 
            this.cmnuOkresy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUsunOkres});
            this.cmnuOkresy.Name = "cmnuOkresy";
            this.cmnuOkresy.Size = new System.Drawing.Size(133, 26);
            // 
            // mnuUsunOkres
            // 
            this.mnuUsunOkres.Name = "mnuUsunOkres";
            this.mnuUsunOkres.Size = new System.Drawing.Size(132, 22);
            this.mnuUsunOkres.Text = "Usuń okres";
            this.mnuUsunOkres.Click += new System.EventHandler(this.mnuUsunOkres_Click);
            // 
            // UcPodzialNaOkresy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel7);
            this.Name = "UcPodzialNaOkresy";
            this.Size = new System.Drawing.Size(392, 292);
            ((System.ComponentModel.ISupportInitialize)(this.dgOkresy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWiekowanie)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.cmnuOkresy.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
