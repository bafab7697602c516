/*
 * Shows VAT register totals from a DSUzgadnianie dataset in a grid grouped by register, with a top
 * panel that chooses whether only non-matching registers and the documents showing differences are
 * listed. UstawDane copies the caller's rows into the control's own dataset, which is bound to the
 * grid through bds, and UstawFiltry turns the panel's state into a row filter; each then runs
 * UstawStylWierszy and UstawGrupowanie in that order. The owner-draw handler blanks values
 * repeated from the row above and paints amounts red where CustZgodnoscFunkcji is false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Infra.NFK.EwidencjaVAT.Uzgadnianie
{
    public partial class UcSiatkaUzgadnianieZbiorowki : UserControl
    {
        /// <summary>
        /// Grid columns are found by the dataset's column names, so they stay valid when the grid's
        /// column layout changes.
        /// </summary>
        private C1.Win.C1FlexGrid.Column kolumnaRejestrVat;
        private C1.Win.C1FlexGrid.Column kolumnaObroty;
        private C1.Win.C1FlexGrid.Column kolumnaWartoscRejestruVAT;
        private C1.Win.C1FlexGrid.Column kolumnaZgodnosc;
        
        /// <summary>
        /// Bold copies of the Normal and Alternate styles, used for rows with no account, which
        /// hold a register's sum.
        /// </summary>
        private C1.Win.C1FlexGrid.CellStyle boldStyle;
        private C1.Win.C1FlexGrid.CellStyle boldStyleAlternate;
        private System.Drawing.Color kolorNiezgodneKwoty = System.Drawing.Color.Red;
        
        public UcSiatkaUzgadnianieZbiorowki()
        {
            InitializeComponent();
            
            // These lookups need InitializeComponent to have run, since the grid's columns come
            // from its bound ColumnInfo.
            kolumnaRejestrVat = dgDane.Cols[ds.SumyNaRejestry.SyRejestruVatColumn.ColumnName];
            kolumnaObroty = dgDane.Cols[ds.SumyNaRejestry.ObrotyColumn.ColumnName];
            kolumnaWartoscRejestruVAT = dgDane.Cols[ds.SumyNaRejestry.KwotaRejVatColumn.ColumnName];
            kolumnaZgodnosc = dgDane.Cols[ds.SumyNaRejestry.CustZgodnoscRejestruColumn.ColumnName];
            
            boldStyle = dgDane.Styles.Add("bold", dgDane.Styles.Normal );
            boldStyle.BackColor = dgDane.Styles.Normal.BackColor; 
            boldStyle.Font = new System.Drawing.Font( boldStyle.Font, System.Drawing.FontStyle.Bold );
            boldStyleAlternate = dgDane.Styles.Add("boldAlt", dgDane.Styles.Alternate);
            boldStyleAlternate.BackColor = dgDane.Styles.Alternate.BackColor;
            boldStyleAlternate.Font = new System.Drawing.Font( boldStyleAlternate.Font, System.Drawing.FontStyle.Bold );
            
            // Group rows are drawn as a tree on the register column, and only node rows are
            // merged.
            dgDane.Tree.Column = kolumnaRejestrVat.SafeIndex;
            dgDane.AllowMerging = AllowMergingEnum.Nodes;
            
            // Applies the initial panel state: with "only non-matching" and "show documents"
            // checked, the filter keeps only rows whose compliance column equals 0.
            UstawFiltry();
        }
        
        /// <summary>
        /// Replaces the whole contents with the given dataset's SumyNaRejestry rows; null just
        /// empties the grid. Drawing is suspended and the previous Redraw value is restored even if
        /// the merge throws.
        /// </summary>
        public void UstawDane(DSUzgadnianie dsDane)
        {
            bool redraw = dgDane.Redraw;
            dgDane.Redraw = false;
            try
            {
                ds.SumyNaRejestry.Clear();
                if (dsDane != null)
                {
                    ds.SumyNaRejestry.Merge(dsDane.SumyNaRejestry);
                }
                // Styles run before grouping, so they are computed on the bound rows alone.
                UstawStylWierszy();
                UstawGrupowanie();
            }
            finally
            {
                dgDane.Redraw = redraw;
            }
        }

        public bool CzyPokazacTylkoNiezgodneRejestry
        {
            get { return rbPokazNiezgodnosci.Checked; }
        }

        public bool CzyPokazacDowody
        {
            get { return chkPokazDowody.Checked; }
        }
        
        /// <summary>
        /// The same dataset instance the grid is bound to, not a copy.
        /// </summary>
        public DSUzgadnianie Dane
        {
            get { return ds; }
        }

        private void UstawGrupowanie()
        {
            int groupCol = 0;
            int sourceCol = kolumnaRejestrVat.Index;
            int startCol = kolumnaRejestrVat.Index;
            int totalPosition = 0;

            // Builds level-0 group rows keyed on the register column with no aggregate, captioned
            // through the format "Rejestr {0}".
            dgDane.Subtotal(AggregateEnum.None, groupCol, sourceCol, startCol, totalPosition, "Rejestr {0}");
        }
        
        /// <summary>
        /// Alternates shading per document number: a row with no number resets to the first style,
        /// and a number differing from the row above flips it. For numbers null, A, A, B the
        /// indices are 0, 1, 1, 0.
        /// </summary>
        private void UstawStylWierszy()
        {
            bool redraw = dgDane.Redraw;
            dgDane.Redraw = false;
            try
            {
                C1.Win.C1FlexGrid.CellStyle[] stylIndywidualneKonta = new CellStyle[]{ dgDane.Styles.Normal, dgDane.Styles.Alternate }; 
                C1.Win.C1FlexGrid.CellStyle[] stylSumaNaRejestr = new CellStyle[]{ boldStyle, boldStyleAlternate }; 

                int stylIndex = 0;
                string prevNumerDowodu = null;
                for (int idx = dgDane.Rows.Fixed; idx < dgDane.Rows.Count; idx++)
                {
                    Row wiersz = dgDane.Rows[idx];
                    // Rows without a DataSource give null and are skipped, so they neither take a
                    // style nor change the previous number.
                    DSUzgadnianie.SumyNaRejestryRow wierszDane = DajWierszZDataSource(wiersz.DataSource);
                    if (wierszDane != null)
                    {
                        string numerDowodu = wierszDane.IsNumerDowoduNull() ? null : wierszDane.NumerDowodu;
                        if (numerDowodu == null)
                        {
                            stylIndex = 0;
                        }
                        else if (!string.Equals(prevNumerDowodu, numerDowodu))
                        {
                            stylIndex = ( stylIndex + 1 ) % stylIndywidualneKonta.Length;
                        }
                        
                        RowCol wierszSiatki = wiersz;
                        // A row without an account is a register total and gets the bold variant
                        // of the same shade.
                        if (wierszDane.IsKontoNull())
                        {
                            wierszSiatki.Style = stylSumaNaRejestr[stylIndex];
                        }
                        else
                        {
                            wierszSiatki.Style = stylIndywidualneKonta[stylIndex];
                        }
                        prevNumerDowodu = numerDowodu;
                    }
                }
            }
            finally
            {
                dgDane.Redraw = redraw;
            }
        }

        /// <summary>
        /// Each unchecked option adds one condition, joined by AND; with all shown and documents
        /// shown the list is empty and the empty string clears the filter. The grid's
        /// OriginalFilter is kept equal to the binding filter.
        /// </summary>
        private void UstawFiltry()
        {
            var warunkiFiltrowania = new List<string>();
            if (!rbPokazWszystko.Checked)
            {
                warunkiFiltrowania.Add(ds.SumyNaRejestry.CustZgodnoscRejestruColumn.ColumnName + " = 0");
            }
            if (!chkPokazDowody.Checked)
            {
                warunkiFiltrowania.Add(ds.SumyNaRejestry.NumerDowoduColumn.ColumnName + " IS NULL");
            }
            string filtr = string.Join(" AND ", warunkiFiltrowania);
            dgDane.OriginalFilter = filtr;
            bds.Filter = filtr;
            UstawStylWierszy();
            UstawGrupowanie();
        }

        /// <summary>
        /// Assumes bound rows carry a DataRowView whose row is a SumyNaRejestryRow.
        /// </summary>
        private DSUzgadnianie.SumyNaRejestryRow DajWierszZDataSource(object dataSource)
        {
            DSUzgadnianie.SumyNaRejestryRow ret = null;
            if (dataSource != null)
            {
                ret = (DSUzgadnianie.SumyNaRejestryRow)((System.Data.DataRowView)dataSource).Row;
            }
            return ret;
        }
        
        /// <summary>
        /// Both radio buttons share this handler, so one switch raises it for the button being
        /// cleared and the one being set; since the filter reads only rbPokazWszystko, both runs
        /// give the same result.
        /// </summary>
        private void rbPokaz_CheckedChanged(object sender, EventArgs e)
        {
            UstawFiltry();
        }

        private void chkPokazDowody_CheckedChanged(object sender, EventArgs e)
        {
            UstawFiltry();
        }
                
        /// <summary>
        /// Only bound cells below the header and right of fixed columns are handled; other cells
        /// keep the grid's default drawing.
        /// </summary>
        private void dgDane_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if(e.Row >= dgDane.Rows.Fixed && e.Col >= dgDane.Cols.Fixed)
            {
                var kolumna = dgDane.Cols[e.Col];      
                var wiersz = dgDane.Rows[e.Row];
                var wierszDane = DajWierszZDataSource(wiersz.DataSource);
                if (wierszDane == null)
                {
                    return;
                }
                // The first data row, and a row following a group row, have no previous data row,
                // so their values are always shown.
                DSUzgadnianie.SumyNaRejestryRow wierszDanePoprzedni = null;
                if (e.Row > dgDane.Rows.Fixed)
                {
                    wierszDanePoprzedni = DajWierszZDataSource(dgDane.Rows[e.Row - 1].DataSource);
                }

                if (wierszDanePoprzedni != null)
                {
                    var powtarzajNiezgodnosci = false;
                    if (kolumna == kolumnaObroty)
                    {
                        // dla kolumny "Obroty" nie ukrywamy powtarzających się wartości
                        powtarzajNiezgodnosci = false;
                    }
                    else if (wierszDane.NrKolWyd == wierszDanePoprzedni.NrKolWyd)
                    {
                        powtarzajNiezgodnosci = true;
                    }

                    if (powtarzajNiezgodnosci)
                    {
                        // A DBNull in both rows also counts as equal, because DBNull.Value equals
                        // itself.
                        var wartoscKolumny = wierszDane[kolumna.DataIndex];
                        if (wartoscKolumny != null)
                        {
                            var wartoscKolumnyPoprzedniej = wierszDanePoprzedni[kolumna.DataIndex];

                            if (wartoscKolumny.Equals(wartoscKolumnyPoprzedniej))
                            {
                                e.Text = "";
                                // Marking the event handled with only background and border drawn
                                // leaves this cell visually empty.
                                if (kolumna == kolumnaZgodnosc)
                                {
                                    // Dla kolumny z informacją o niezgodności rysujemy tylko tło i obramowanie
                                    e.DrawCell(DrawCellFlags.Background | DrawCellFlags.Border);
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
                                
                // podswietlamy niezgodne kwoty rejestru VAT oraz obroty dla wierszy bez konta
                if (kolumna == kolumnaWartoscRejestruVAT || 
                   (kolumna == kolumnaObroty && (wierszDane.IsKontoNull() || String.IsNullOrEmpty(wierszDane.Konto))))
                {
                    // Amounts are painted red only when CustZgodnoscFunkcji is false; the same
                    // check applies to every row in the VAT amount column but to Obroty only for
                    // rows without an account.
                    if (!wierszDane.CustZgodnoscFunkcji)
                    {
                        // The original color is put back right after drawing so the red does not
                        // stay on the style that other cells use.
                        var kolorPierwotny = e.Style.ForeColor;
                        e.Style.ForeColor = kolorNiezgodneKwoty;
                        e.DrawCell();
                        e.Style.ForeColor = kolorPierwotny;
                        e.Handled = true;
                    }
                }
            }
        }
    }
}
