/*
 * Exports the collective VAT sums held in a DSSumyZbiorczeVAT to a workbook with two sheets: a
 * data sheet named "Ewidencja VAT" and a "Parametry" sheet that lists each report parameter's name
 * and description. ZapiszDoExcela runs the steps in a fixed order. It copies the caller's dataset,
 * PrzygotujDataSet adds two lookup columns and tags the columns to export, PrzygotujArkuszExcel
 * writes headers and column styles, and then the parameters and data rows are filled in. The
 * KluczKolumnaDynamiczna tag is the shared contract: only tagged FKVatSumy columns become sheet
 * columns. The header pass and the row pass walk the same column collection with the same test, so
 * values land under their headers.
 */
using System;
using System.Linq;
using Infra.XInfra;
using System.Data;
using C1.C1Excel;
using Infra.Standardy;
using Infra.NFK.ZarzadzanieRaportami;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using System.IO;

namespace Infra.NFK.EwidencjaVAT
{
    public class ExcelSumyZbiorczeVAT
    {
        #region Predefiniowane nazwy arkuszy
        private const string NazwaArkuszaParametrow = "Parametry";
        private const string NazwaArkuszaDanych = "Ewidencja VAT";
        #endregion

        #region Pola
        /// <summary>
        /// Rights object passed, together with okres, to CntrlZarzadzanieRaportami when parameter
        /// descriptions are built.
        /// </summary>
        private Uprawnienia upr;
        private CntrlEwidencjaVAT cntrl;
        /// <summary>
        /// Private copy of the caller's dataset for the current export. It is set at the start of
        /// ZapiszDoExcela and reset to null in that method's finally block.
        /// </summary>
        private DSSumyZbiorczeVAT ds;
        private ParametrySumyZbiorczeVAT parametry;
        private FKWartDomyslnePar[] parametryTab;
        /// <summary>
        /// Workbook under construction. It is valid only between its creation in ZapiszDoExcela and
        /// the finally block that clears it.
        /// </summary>
        private C1XLBook excel;
        private XOkresy okres;
        #endregion

        #region Konstruktory
        public ExcelSumyZbiorczeVAT( Uprawnienia upr, CntrlEwidencjaVAT cntrl, XOkresy okres )
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }
        #endregion

        #region Metody
        /// <summary>
        /// Builds the whole workbook and writes it to nazwaPliku, overwriting any existing file.
        /// The order matters: PrzygotujDataSet sets the tags that PrzygotujArkuszExcel and
        /// EksportujWierszDanych both read, and the sheets must exist before parameters and rows
        /// are written into them.
        /// </summary>
        public void ZapiszDoExcela( string nazwaPliku, ParametrySumyZbiorczeVAT parametry, FKWartDomyslnePar[] parametryTab, DSSumyZbiorczeVAT ds, IRaportPostepu reporter )
        {
            try
            {
                this.parametry = parametry;
                this.parametryTab = parametryTab;
                // Clone copies only the schema, and Merge then brings in the rows. The columns and
                // tags added next therefore land on the copy, and the caller's dataset does not
                // gain them across repeated exports, where a second Add of the same column or key
                // would throw.
                this.ds = (DSSumyZbiorczeVAT)ds.Clone();
                this.ds.Merge( ds );
                PrzygotujDataSet();

                excel = new C1XLBook();
                PrzygotujArkuszExcel();
                EksportujParametryRaportu();
                EksportujDane( reporter );
                // GetTempFileName creates an empty temporary file. The workbook is saved there
                // first and copied over the target only after Save succeeds, so a failed save
                // never reaches nazwaPliku.
                string pathPdf = Path.GetTempFileName();
                try
                {
                    excel.Save( pathPdf );

                    File.Copy( pathPdf, nazwaPliku, true );
                }
                finally
                {
                    // Runs whether Save or Copy succeeded or threw, so the temporary file is
                    // removed in either case.
                    File.Delete( pathPdf );
                }
            }
            finally
            {
                // Releases the dataset copy, the parameters and the workbook even when an export
                // step throws.
                this.ds = null;
                this.parametry = null;

                this.excel = null;
            }
        }

        /// <summary>
        /// Adds two expression columns to FKVatSumy that take ExprObOd and NzWzorca from the parent
        /// FKVatSumyWzorzec row. It also tags eight columns with KluczKolumnaDynamiczna and gives
        /// each a header text under KluczOpisOkresu. Only tagged columns are exported, and their
        /// DataColumn ordinal order decides the order of the sheet columns.
        /// </summary>
        private void PrzygotujDataSet()
        {
            int idx = ds.FKVatSumy.WzorzecSumyVatColumn.Ordinal;

            // The expression "Parent.<column>" reads the value from the related parent row;
            // ADO.NET accepts this short form only when the table has exactly one parent relation.
            // The new column reuses the parent column's name and type, so an existing FKVatSumy
            // column with that name would make Add throw.
            DataColumn obColumn = ds.FKVatSumy.Columns.Add( ds.FKVatSumyWzorzec.ExprObOdColumn.ColumnName, ds.FKVatSumyWzorzec.ExprObOdColumn.DataType, "Parent." + ds.FKVatSumyWzorzec.ExprObOdColumn.ColumnName );
            // ExtendedProperties.Add throws if the key already exists, which is another reason the
            // tags go onto the fresh copy.
            obColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczKolumnaDynamiczna, true );
            obColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczOpisOkresu, "Obowiązuje od" );
            // Moves the column directly after WzorzecSumyVat. With that column at ordinal 3, this
            // one lands at 4 and every later column shifts one place right.
            obColumn.SetOrdinal( idx + 1 );

            DataColumn nzColumn = ds.FKVatSumy.Columns.Add( ds.FKVatSumyWzorzec.NzWzorcaColumn.ColumnName, ds.FKVatSumyWzorzec.NzWzorcaColumn.DataType, "Parent." + ds.FKVatSumyWzorzec.NzWzorcaColumn.ColumnName );
            nzColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczKolumnaDynamiczna, true );
            nzColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczOpisOkresu, "Nazwa" );
            // Placed at idx + 2, after the column moved just before it, which gives
            // WzorzecSumyVat, ExprObOd, NzWzorca at ordinals 3, 4 and 5 in the example above.
            nzColumn.SetOrdinal( idx + 2 );

            // Existing typed columns are tagged in place and keep their ordinals. The order of
            // tagging here has no effect on the sheet; only ordinal order does.
            DataColumn definicjaColumn = ds.FKVatSumy.WzorzecSumyVatColumn;
            definicjaColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczKolumnaDynamiczna, true );
            definicjaColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczOpisOkresu, "Definicja" );

            DataColumn symbolsumyColumn = ds.FKVatSumy.SySumyVatColumn;
            symbolsumyColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczKolumnaDynamiczna, true );
            symbolsumyColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczOpisOkresu, "Symbol sumy" );

            DataColumn jakivatColumn = ds.FKVatSumy.ExprJakiVatColumn;
            jakivatColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczKolumnaDynamiczna, true );
            jakivatColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczOpisOkresu, "Jaki VAT" );

            DataColumn lpColumn = ds.FKVatSumy.CustPrezLpColumn;
            lpColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczKolumnaDynamiczna, true );
            lpColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczOpisOkresu, "Lp" );

            DataColumn symbolColumn = ds.FKVatSumy.CustPrezSymbolColumn;
            symbolColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczKolumnaDynamiczna, true );
            symbolColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczOpisOkresu, "Symbol" );

            DataColumn nazwaColumn = ds.FKVatSumy.CustPrezNazwaColumn;
            nazwaColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczKolumnaDynamiczna, true );
            // This header text is the same as the one given to nzColumn, so the sheet can show two
            // columns titled "Nazwa".
            nazwaColumn.ExtendedProperties.Add( DSSumyZbiorczeVAT.KluczOpisOkresu, "Nazwa" );
        }

        /// <summary>
        /// Metoda przygotowuje wszystkie wymagane elementy w arkuszu.
        /// </summary>
        private void PrzygotujArkuszExcel()
        {
            // A new C1XLBook is indexed here as already holding one sheet, which is renamed to the
            // data sheet. The parameters sheet is added after it as the second sheet.
            excel.Sheets[0].Name = NazwaArkuszaDanych;
            excel.Sheets.Add( NazwaArkuszaParametrow );

            XLStyle styleStandard = new XLStyle( excel );
            styleStandard.WordWrap = true;

            XLStyle styleDate = new XLStyle( excel );
            styleDate.Format = XLStyle.FormatDotNetToXL( "d" );
            styleDate.AlignHorz = XLAlignHorzEnum.Right;

            XLStyle styleDecimal = new XLStyle( excel );
            styleDecimal.Format = XLStyle.FormatDotNetToXL( "N2" );
            styleDecimal.AlignHorz = XLAlignHorzEnum.Right;

            XLStyle styleAlignRight = new XLStyle( excel );
            styleAlignRight.AlignHorz = XLAlignHorzEnum.Right;
            styleAlignRight.WordWrap = true;

            XLStyle styleTitle = new XLStyle( excel );
            styleTitle.WordWrap = true;
            

            // Przygotowywanie arkusza z dokumentami
            XLSheet arkuszDane = excel.Sheets[NazwaArkuszaDanych];
            // The header row is made taller, 60 pixels plus the 20 that PixelsToTwips adds, so
            // wrapped header text has room.
            arkuszDane.Rows[0].Height = PixelsToTwips( 60 );

            // Counts only tagged columns, so it is the sheet column index and not the DataColumn
            // ordinal. EksportujWierszDanych counts the same way, which keeps each header and its
            // values in the same sheet column.
            int kolumnaExcel = 0;
            foreach( DataColumn col in ds.FKVatSumy.Columns )
            {
                if( col.ExtendedProperties.ContainsKey( DSSumyZbiorczeVAT.KluczKolumnaDynamiczna ) )
                {
                    XLStyle style = styleStandard;

                    // Decimals get the .NET "N2" format, two decimals with group separators, and
                    // dates get the short date pattern; both are right-aligned. Every other type
                    // keeps the word-wrapping standard style.
                    if( col.DataType == typeof( decimal ) )
                        style = styleDecimal;
                    else if( col.DataType == typeof( DateTime ) )
                        style = styleDate;

                    string nazwaKolumny;
                    // The header comes from the KluczOpisOkresu text, with the KluczNettoVatBrutto
                    // text appended after a space when that key is present too. Columns without a
                    // text fall back to the DataColumn name. For example, a column carrying only
                    // "Obowiązuje od" gets exactly that header.
                    if( col.ExtendedProperties.ContainsKey( DSSumyZbiorczeVAT.KluczOpisOkresu ) )
                    {
                        nazwaKolumny = (string)col.ExtendedProperties[DSSumyZbiorczeVAT.KluczOpisOkresu];
                        if( col.ExtendedProperties.ContainsKey( DSSumyZbiorczeVAT.KluczNettoVatBrutto ) )
                        {
                            nazwaKolumny += " " + (string)col.ExtendedProperties[DSSumyZbiorczeVAT.KluczNettoVatBrutto];
                        }
                    }
                    else
                        nazwaKolumny = col.ColumnName;


                    if( style != null )
                        arkuszDane.Columns[kolumnaExcel].Style = style;
                    // Every exported column gets the same width: 100 pixels, widened by
                    // PixelsToTwips.
                    arkuszDane.Columns[kolumnaExcel].Width = PixelsToTwips( 100 );

                    arkuszDane[0, kolumnaExcel].Value = nazwaKolumny;
                    // Row 0 holds only headers; data rows start at row 1 in EksportujDane.
                    arkuszDane[0, kolumnaExcel].Style = styleTitle;

                    kolumnaExcel++;
                }
            }


            // Przygotowywanie arkusza z parametrami
            XLSheet arkuszParametrow = excel.Sheets[NazwaArkuszaParametrow];
            // The parameters sheet has fixed columns, with names in column 0, descriptions in
            // column 1 and headers in row 0. These match the constants used by
            // EksportujParametryRaportu.
            arkuszParametrow[0, 0].Value = "Parametr";
            arkuszParametrow.Columns[0].Width = PixelsToTwips( 160 );
            arkuszParametrow.Columns[0].Style = styleStandard;
            arkuszParametrow[0, 1].Value = "Wartość";
            arkuszParametrow.Columns[1].Width = PixelsToTwips( 460 );
            arkuszParametrow.Columns[1].Style = styleStandard;
        }

        /// <summary>
        /// Metoda eksportuje do arkusza parametry raportu.
        /// </summary>
        private void EksportujParametryRaportu()
        {
            XLSheet arkusz = excel.Sheets[NazwaArkuszaParametrow];

            const int kolumnaNazwy = 0;
            const int kolumnaWartosci = 1;

            EksportujParametryRaportuWew( arkusz, kolumnaNazwy, kolumnaWartosci );
        }

        /// <summary>
        /// Metoda eksportuje do arkusza parametry raportu.
        /// Metoda odpowiada za wewnętrzną część procesu eksportu, tylko uzupełnia parametry, bez tworzenia arkusza,
        /// aby można było używać jej przy współdzielonym arkuszu.
        /// </summary>
        /// <param name="arkusz">Interesujący arkusz.</param>
        /// <param name="kolumnaNazwy">Numer kolumny, gdzie umieszczone zostają nazwy parametrów.</param>
        /// <param name="kolumnaWartosci">Numer kolumny, gdzie umieszczone zostają wartości parametrów.</param>
        private void EksportujParametryRaportuWew( XLSheet arkusz, int kolumnaNazwy, int kolumnaWartosci )
        {
            // Starts below the header row written by PrzygotujArkuszExcel.
            int numerWiersza = 1;
            CntrlZarzadzanieRaportami cntrlRap = new CntrlZarzadzanieRaportami( upr, okres );
            // Parameters are listed in wDomSymbPar order rather than array order. OrderBy is
            // stable, so entries with equal symbols keep their array order.
            foreach( FKWartDomyslnePar par in parametryTab.OrderBy( p => p.wDomSymbPar ) )
            {
                // A null or empty display name is shown as "Błąd" instead of leaving the cell
                // blank.
                string nazwaParametru = string.IsNullOrEmpty( par.wDomNzPar ) ? "Błąd" : par.wDomNzPar;
                string wartosc = cntrlRap.DajOpisWartosciDomyslnejSumyZbiorczeVATGrid( par.wDomSymbPar, par.wDomWartPar, par.wDomSymbFun );
                // A parameter whose description comes back null is skipped. numerWiersza advances
                // only after a write, so the sheet has no gaps: with five parameters where the
                // second has no description, rows 1 to 4 are filled.
                if( wartosc != null )
                {
                    EksportujParametrRaportu( arkusz, numerWiersza, kolumnaNazwy, kolumnaWartosci, nazwaParametru, wartosc );
                    numerWiersza++;
                }
            }
        }

        /// <summary>
        /// Metoda eksportuje pojedynczy parametr do podanego arkusza w podany wiersz.
        /// </summary>
        /// <param name="arkusz">Interesujący arkusz.</param>
        /// <param name="numerWiersza">Numer wiersza.</param>
        /// <param name="kolumnaNazwa">Numer kolumny, w której ma się znaleźć nazwa parametru.</param>
        /// <param name="kolumnaWartosci">Numer kolumny, w której ma się znaleźć wartość parametru.</param>
        /// <param name="nazwaParametru">Nazwa wyświetlana parametru.</param>
        /// <param name="wartosc">Opisowa wartość parametru.</param>
        private void EksportujParametrRaportu( XLSheet arkusz, int numerWiersza, int kolumnaNazwa, int kolumnaWartosci, string nazwaParametru, string wartosc )
        {
            arkusz[numerWiersza, kolumnaNazwa].Value = nazwaParametru;
            arkusz[numerWiersza, kolumnaWartosci].Value = wartosc;
        }

        /// <summary>
        /// Metoda eksportuje dane z datasetu do arkusza z danymi.
        /// </summary>
        private void EksportujDane( IRaportPostepu reporter )
        {
            // przygotowanie do iteracji wierszy arkusza
            int numerWierszaDane = 1;
            // The BindingSource yields DataRowView items from a view of FKVatSumy, so the Sort
            // below fixes the export order without reordering the table itself.
            BindingSource danematki = new BindingSource( ds, ds.FKVatSumy.TableName );
            // Sorts on seven columns, compared left to right, with WzorzecSumyVat first and
            // CustLpPrezentacji last. All are ascending because no direction is given, and the
            // joined string has the form "A, B, C".
            danematki.Sort = string.Join( ", ",
                                          ds.FKVatSumy.WzorzecSumyVatColumn.ColumnName,
                                          ds.FKVatSumy.RokObOdColumn.ColumnName,
                                          ds.FKVatSumy.McObOdColumn.ColumnName,
                                          ds.FKVatSumy.JakiVatColumn.ColumnName,
                                          ds.FKVatSumy.LpSumyKolPrezentColumn.ColumnName,
                                          ds.FKVatSumy.SySumyVatColumn.ColumnName,
                                          ds.FKVatSumy.CustLpPrezentacjiColumn.ColumnName );
            // Progress starts with the sorted row count and advances by one per exported row, so
            // after the last row it has reached that count.
            RaportPostepuRozszerzenia.RaportPoczatekPracyEx( reporter, danematki.Count );
            foreach( object iitem in danematki )
            {
                DataRow wiersz = ( (DataRowView)iitem ).Row;
                // numerWierszaDane starts at 1 because row 0 holds the headers; the n-th sorted
                // row goes to sheet row n.
                EksportujWierszDanych( wiersz, numerWierszaDane );
                RaportPostepuRozszerzenia.RaportPostepEx( reporter, 1 );
                numerWierszaDane++;
            }
        }

        /// <summary>
        /// Metoda eksportuje pojedynczy wiersz do arkusza.
        /// </summary>
        /// <param name="wiersz">Wiersz obecny w datasecie.</param>
        /// <param name="numerWierszaDane">Numer wiersza, gdzie ma być wyeksportowany wiersz danych.</param>
        private void EksportujWierszDanych( DataRow wiersz, int numerWierszaDane )
        {
            EksportujWierszDanych( wiersz, numerWierszaDane, null );
        }

        /// <summary>
        /// Metoda eksportuje pojedynczy wiersz do arkusza.
        /// Metoda gwarantuje że wiersze danych będą mogły być wyeksportowane gdużo wyżej (a nie zależnie od wysokości innych wierszy w aruszu).
        /// </summary>
        /// <param name="wiersz">Wiersz obecny w datasecie.</param>
        /// <param name="numerWierszaDane">Numer wiersza, gdzie ma być wyeksportowany wiersz danych.</param>
        /// <param name="stylWiersza">Styl dla wiersza.</param>
        private void EksportujWierszDanych( DataRow wiersz, int numerWierszaDane, XLStyle stylWiersza )
        {
            XLSheet arkuszDane = excel.Sheets[NazwaArkuszaDanych];

            // Advanced for every tagged column, including those with null values, so a missing
            // value leaves an empty cell instead of shifting later values left.
            int kolumnaExcel = 0;
            foreach( DataColumn col in ds.FKVatSumy.Columns )
            {
                if( col.ExtendedProperties.ContainsKey( DSSumyZbiorczeVAT.KluczKolumnaDynamiczna ) )
                {
                    // Eksport danych
                    if( !wiersz.IsNull( col ) )
                    {
                        object wartosc = wiersz[col];

                        // The raw value is written, and the column style set in
                        // PrzygotujArkuszExcel formats it; for example, a decimal 1234.5 shows
                        // with two decimals under N2.
                        arkuszDane[numerWierszaDane, kolumnaExcel].Value = wartosc;
                    }

                    kolumnaExcel++;
                }
            }
        }

        /// <summary>
        /// Metoda konwertuje wartośc pixeli na wartość akceptowaną przez biblioteke (edytowana tak aby odpowiadała wartościom z siatki).
        /// </summary>
        private int PixelsToTwips( double pixels )
        {
            // Adds 20 pixels before the library conversion, so every width or height passed in
            // comes out 20 pixels larger: 100 becomes 120 and 160 becomes 180.
            return C1XLBook.PixelsToTwips( pixels + 20 );
        }
        #endregion
    }
}
