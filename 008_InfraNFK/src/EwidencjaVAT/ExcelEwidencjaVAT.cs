using C1.C1Excel;
using Infra.Standardy;
using Infra.XInfra;
using Infra.NFK.ZarzadzanieRaportami;
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using System.IO;

namespace Infra.NFK.EwidencjaVAT
{
    /// <summary>
    /// Writes one VAT register into a two-sheet workbook. The data sheet holds the register and the
    /// parameter sheet holds the report settings. The export fields are set only for the duration
    /// of one ZapiszDoExcela call.
    /// </summary>
    public class ExcelEwidencjaVAT
    {
        #region Predefiniowane nazwy arkuszy
        private const string NazwaArkuszaParametrow = "Parametry";
        private const string NazwaArkuszaDanych = "Ewidencja VAT";
        #endregion

        private Uprawnienia upr;
        private CntrlEwidencjaVAT cntrl;
        private DSEwidencjaVAT ds;
        private ParametryEwVAT parametry;
        private FKWartDomyslnePar[] parametryTab;
        private string rodzajEwVAT;
        private C1XLBook excel;
        private XOkresy okres;
        

        public ExcelEwidencjaVAT( Uprawnienia upr, CntrlEwidencjaVAT cntrl, XOkresy okres )
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        #region Metody
        /// <summary>
        /// The steps must run in this order. PrzygotujArkuszExcel renames the first sheet and adds
        /// the parameter sheet, and both export steps look those sheets up by name.
        /// </summary>
        public void ZapiszDoExcela( string nazwaPliku, ParametryEwVAT parametry, FKWartDomyslnePar[] parametryTab, DSEwidencjaVAT ds, string rodzajEwVAT, IRaportPostepu reporter )
        {
            try
            {
                this.parametry = parametry;
                this.parametryTab = parametryTab;
                this.ds = ds;
                this.rodzajEwVAT = rodzajEwVAT;

                excel = new C1XLBook();
                PrzygotujArkuszExcel();
                EksportujParametryRaportu();
                EksportujDane( reporter );
                // The workbook is saved to a temporary file first and then copied over the target,
                // so the target is written only once the save itself has succeeded.
                string pathPdf = Path.GetTempFileName();
                try
                {
                    excel.Save( pathPdf );

                    // Passing true overwrites an existing file at the target path.
                    File.Copy( pathPdf, nazwaPliku, true );
                }
                finally
                {
                    // The temporary file is removed whether the save or the copy succeeded or
                    // failed.
                    File.Delete( pathPdf );
                }
            }
            finally
            {
                // Drops the references to the dataset, parameters and workbook, even when the
                // export throws.
                this.ds = null;
                this.parametry = null;
                
                this.excel = null;
            }
        }

        /// <summary>
        /// Metoda przygotowuje wszystkie wymagane elementy w arkuszu.
        /// </summary>
        private void PrzygotujArkuszExcel()
        {
            // A new workbook comes with one sheet at index 0. Renaming it lets the later lookups
            // by NazwaArkuszaDanych find it.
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
            // The header row gets its own height. The helper turns 60 pixels into 80 pixels' worth
            // of twips.
            arkuszDane.Rows[0].Height = PixelsToTwips( 60 );

            int kolumnaExcel = 0;
            // Only columns flagged with KluczKolumnaDynamiczna get a sheet column. kolumnaExcel
            // therefore counts flagged columns, not DataColumn ordinals. EksportujWierszDanych
            // walks the same columns with the same test, which keeps headers and values aligned.
            foreach( DataColumn col in ds.DajTabeleDlaRodzajuEwVat( rodzajEwVAT ).Columns )
            {
                if( col.ExtendedProperties.ContainsKey( DSEwidencjaVAT.KluczKolumnaDynamiczna ) )
                {
                    XLStyle style = styleStandard;

                    // The first matching rule wins: decimal, then date, then the right-align flag.
                    // A right-aligned decimal column keeps the N2 format.
                    if( col.DataType == typeof( decimal ) )
                        style = styleDecimal;
                    else if( col.DataType == typeof( DateTime ) )
                        style = styleDate;
                    else if( col.ExtendedProperties.ContainsKey( DSEwidencjaVAT.KluczKolumnaWyrowanieDoPrawej ) )
                        style = styleAlignRight;

                    string nazwaKolumny;
                    // The header uses the display name from the extended properties when there is
                    // one, and the raw column name otherwise.
                    if( col.ExtendedProperties.ContainsKey( DSEwidencjaVAT.KluczKolumnaNazwa ) )
                    {
                        nazwaKolumny = (string)col.ExtendedProperties[DSEwidencjaVAT.KluczKolumnaNazwa];
                    }
                    else
                        nazwaKolumny = col.ColumnName;

                    
                    if( style != null )
                        arkuszDane.Columns[kolumnaExcel].Style = style;
                    arkuszDane.Columns[kolumnaExcel].Width = PixelsToTwips( 100 );

                    arkuszDane[0, kolumnaExcel].Value = nazwaKolumny;
                    arkuszDane[0, kolumnaExcel].Style = styleTitle;

                    kolumnaExcel++;
                }
            }
                        

            // Przygotowywanie arkusza z parametrami
            XLSheet arkuszParametrow = excel.Sheets[NazwaArkuszaParametrow];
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
            int numerWiersza = 1;
            CntrlZarzadzanieRaportami cntrlRap = new CntrlZarzadzanieRaportami( upr, okres );
            // Parameters are listed ordered by symbol, starting at row 1 under the header. Every
            // parameter takes a row, and a missing name is shown as "Błąd".
            foreach( FKWartDomyslnePar par in parametryTab.OrderBy( p => p.wDomSymbPar ) )
            {
                string nazwaParametru = string.IsNullOrEmpty( par.wDomNzPar ) ? "Błąd" : par.wDomNzPar;
                string wartosc = cntrlRap.DajOpisWartosciDomyslnejEwVATGrid( par.wDomSymbPar, par.wDomWartPar, par.wDomSymbFun );
                                
                EksportujParametrRaportu( arkusz, numerWiersza, kolumnaNazwy, kolumnaWartosci, nazwaParametru, wartosc );
                numerWiersza++;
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
            // Both the sort and the filter apply to this view only, so the table's own DefaultView
            // is left as it is.
            BindingSource danematki = new BindingSource( ds, ds.DajTabeleDlaRodzajuEwVat( rodzajEwVAT ).TableName );
            // Reuses the table's default-view sort, so rows come out in the same order as in that
            // view.
            danematki.Sort = ds.DajTabeleDlaRodzajuEwVat( rodzajEwVAT ).DefaultView.Sort;
            // Keeps only rows whose CustPoziomSumy is below 1000. The column name is taken from
            // VatFaktury, so the chosen table must have a column with that name.
            danematki.Filter = ds.VatFaktury.CustPoziomSumyColumn.ColumnName + " < " + 1000.ToString();
            if( parametry.PokazTylkoSumy( rodzajEwVAT ) )
            {
                // In sums-only mode, level 0 rows are also dropped, which leaves levels 1 to 999
                // and any negative levels.
                string fx2 = ds.VatFaktury.CustPoziomSumyColumn.ColumnName + " <> 0";
                danematki.Filter += " AND " + fx2;
            }
            // The count is taken after filtering, so the progress total equals the number of rows
            // written.
            RaportPostepuRozszerzenia.RaportPoczatekPracyEx( reporter, danematki.Count );
            foreach( object iitem in danematki )
            {
                DataRow wiersz = ( (DataRowView)iitem ).Row;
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
            int maxNumerWiersza = 1;
                       

            int kolumnaExcel = 0;
            foreach( DataColumn col in ds.DajTabeleDlaRodzajuEwVat( rodzajEwVAT ).Columns )
            {
                if( col.ExtendedProperties.ContainsKey( DSEwidencjaVAT.KluczKolumnaDynamiczna ) )
                {
                    int maxNumerWierszaKolumna = 1;

                    if( col.ExtendedProperties.ContainsKey( DSEwidencjaVAT.KluczFunkcje ) )
                    {
                        maxNumerWierszaKolumna = ( (short[])col.ExtendedProperties[DSEwidencjaVAT.KluczFunkcje] ).Length;
                    }
                    maxNumerWiersza = Math.Max( maxNumerWierszaKolumna, maxNumerWiersza );

                    // Eksport danych
                    if( !wiersz.IsNull( col ) )
                    {
                        object wartosc = wiersz[col];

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
            // Adds 20 pixels before converting. For example, a width of 100 becomes the twips for
            // 120 pixels.
            return C1XLBook.PixelsToTwips( pixels + 20 );
        }
        #endregion
    }
}
