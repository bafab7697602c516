/*
 * Exports journal data from a DSDzienniki data set to an Excel workbook through C1Excel. The
 * workbook gets a data sheet and a parameters sheet. ZapiszDoExcela stores its inputs in fields,
 * then runs three steps in order: it lays out headers and column styles, writes the report
 * parameters sorted by symbol, and writes the filtered, sorted data rows while reporting progress.
 * It then saves the workbook. The helpers read excel, ds, parametry and rodzajDziennika from these
 * fields, so they only work after ZapiszDoExcela has set them. Each sheet keeps its own row
 * counter, and every export resets it to 1 because row 0 holds the headers.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Data;
using Infra;
using Infra.Bezpieczenstwo;
using C1.C1Excel;

namespace Infra.NFK.Dzienniki
{
    public class ExcelDzienniki
    {
        private const string NazwaArkuszaParametrow="Parametry";
        private const string NazwaArkuszaDanych = "Dziennik";

        private Uprawnienia upr;
        private CntrlDzienniki cntrl;
        private DSDzienniki ds;
        private Infra.NFK.ZarzadzanieRaportami.ParametryDziennikow parametry;
        private FKWartDomyslnePar[] parametryTab;
        private string rodzajDziennika;
        private C1XLBook excel;
        private Infra.XInfra.XOkresy okres;
        public ExcelDzienniki(Uprawnienia upr, CntrlDzienniki cntrl, Infra.XInfra.XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        /// <summary>
        /// Next row to write on the parameters sheet and on the data sheet. Row 0 is the header, so
        /// writing starts at row 1.
        /// </summary>
        private int numerWierszaParam=1;
        private int numerWierszaDane=1;
        public void ZapiszDoExcela(string nazwaPliku, Infra.NFK.ZarzadzanieRaportami.ParametryDziennikow parametry, FKWartDomyslnePar[] parametryTab, DSDzienniki ds, string rodzajDziennika, 
            Infra.Standardy.IRaportPostepu reporter)
        {

            try
            {
                this.parametry = parametry;
                this.parametryTab = parametryTab;
                this.ds = ds;
                this.rodzajDziennika = rodzajDziennika;
                this.excel = new C1XLBook();
                PrzygotujArkuszExcel();
                EksportujParametryRaportu();
                EksportujDane(reporter);

                // The workbook is saved to a temporary file and copied over the target with
                // overwrite. The temporary file is deleted in the finally block even when saving
                // or copying throws.
                string zapSciezka = System.IO.Path.GetTempFileName();
                try
                {
                    excel.Save(zapSciezka);
                    System.IO.File.Copy(zapSciezka, nazwaPliku, true);
                }
                finally
                {
                    System.IO.File.Delete(zapSciezka);
                }
            }
            finally
            {
                // Clears the per-export references whether or not the export succeeded; any
                // exception still propagates to the caller.
                this.ds = null;
                this.parametry = null;
                excel = null;
            }
        }

        private void PrzygotujArkuszExcel()
        {
            // The book's first sheet becomes the data sheet and the parameters sheet is added
            // after it, so the data sheet is the first tab.
            excel.Sheets[0].Name = NazwaArkuszaDanych;
            excel.Sheets.Add(NazwaArkuszaParametrow);

            //style
            XLStyle stylTekst = new XLStyle(excel);
            stylTekst.WordWrap = true;


            XLStyle stylKwota = new XLStyle(excel);
            // Amounts use the .NET "N2" format translated to an Excel format, giving two decimals
            // with group separators, right-aligned.
            stylKwota.Format = XLStyle.FormatDotNetToXL("N2");
            stylKwota.AlignHorz = XLAlignHorzEnum.Right;

            XLStyle stylKolumnyWyrPrawa = new XLStyle(excel);
            stylKolumnyWyrPrawa.AlignHorz = XLAlignHorzEnum.Right;
            stylKolumnyWyrPrawa.WordWrap = true;

            XLStyle stylNaglowek = new XLStyle(excel);
            stylNaglowek.WordWrap = true;

            XLSheet arkusz = excel.Sheets[NazwaArkuszaDanych];
            arkusz.Rows[0].Height = PixelsToTwips(60);

            // sd counts only dynamic columns, so a column's Excel position is its rank among
            // dynamic columns, not its DataTable ordinal. For columns A (not dynamic), B and C, B
            // goes to Excel column 0 and C to column 1. EksportujWierszDanych must walk the
            // columns the same way for values to land under their headers.
            int sd = 0;
            foreach (DataColumn c in ds.DajTabeleDlaRodzajuDziennika(this.rodzajDziennika).Columns)
            {
                if (c.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna))
                {
                    XLStyle styl = stylTekst;

                    // A decimal column always gets the amount style, even if it also carries the
                    // right-alignment property.
                    if (c.DataType == typeof(Decimal))
                    {
                        styl = stylKwota;
                    }
                    else if (c.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaWyrowanieDoPrawej))
                    {
                        styl = stylKolumnyWyrPrawa;
                    }

                    string nazwaKolumny;
                    // The header text comes from the column's name property when present;
                    // otherwise the DataColumn name is used.
                    if (c.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaNazwa))
                    {
                        nazwaKolumny = (string)c.ExtendedProperties[DSDzienniki.KluczKolumnaNazwa];
                    }
                    else
                    {
                        nazwaKolumny = c.ColumnName;
                    }

                    if (styl != null)
                    {
                        arkusz.Columns[sd].Style = styl;
                    }
                    // Every data column gets the same width: 100 pixels, which PixelsToTwips
                    // widens to 120.
                    arkusz.Columns[sd].Width = PixelsToTwips(100);
                    arkusz[0, sd].Value = nazwaKolumny;
                    arkusz[0, sd].Style = stylNaglowek;
                    sd++;
                }
            }

            XLSheet arkPar = excel.Sheets[NazwaArkuszaParametrow];
            arkPar[0, 0].Value = "Parametr";
            arkPar.Columns[0].Width = PixelsToTwips(160);
            arkPar.Columns[0].Style = stylTekst;
            arkPar[0, 1].Value = "Wartość";
            arkPar.Columns[1].Width = PixelsToTwips(460);
            arkPar.Columns[1].Style = stylTekst;
        }
        /// <summary>
        /// Eksportuje parametry raportu wraz z wartościami do wskazanego arkusza
        /// </summary>
        /// <param name="parametry"></param>
        /// <param name="parametryTab"></param>
        /// <param name="arkusz"></param>
        public void EksportujParametryRaportuDlaEksportuZewnetrzengo(Infra.NFK.ZarzadzanieRaportami.ParametryDziennikow parametry,
            FKWartDomyslnePar[] parametryTab, XLSheet arkusz, int kolumnaNazwy, int kolumnaWartosci)
        {
            // Entry point for writing the parameters into a caller's sheet at chosen columns. It
            // does not need ZapiszDoExcela's setup, and it also starts at row 1.
            this.parametry = parametry;
            this.parametryTab = parametryTab;
            EksportujParametryRaportuWew(arkusz, kolumnaNazwy, kolumnaWartosci);
        }
        
        private void EksportujParametryRaportu()
        {
            XLSheet arkusz = excel.Sheets[NazwaArkuszaParametrow];
            int kolumnaNazwaParametru = 0;
            int kolumnaWartosc = 1;
            EksportujParametryRaportuWew(arkusz, kolumnaNazwaParametru, kolumnaWartosc);
        }

        private void EksportujParametryRaportuWew(XLSheet arkusz, int kolumnaNazwy, int kolumnaWartosci)
        {
            // Resets the counter so each call writes directly below the header row, even when the
            // instance is reused.
            numerWierszaParam = 1;
            Infra.NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami cntrlRaport =
                new Infra.NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);

            // Parameters are listed by symbol. A missing or empty name is shown as "Błąd", and the
            // value text comes from the report controller's description for the symbol, value and
            // function.
            foreach (FKWartDomyslnePar wd in parametryTab.OrderBy(p => p.wDomSymbPar))
            {
                string nazwaParametru = string.IsNullOrEmpty(wd.wDomNzPar) ? "Błąd" : wd.wDomNzPar;
                string opisWartosci = cntrlRaport.DajOpisWartosciDomyslnejDziennikaGrid(wd.wDomSymbPar, wd.wDomWartPar, wd.wDomSymbFun);
                EksportujParametrRaportu(arkusz, kolumnaNazwy, kolumnaWartosci, nazwaParametru, opisWartosci);
            }
        }

        private void EksportujParametrRaportu(XLSheet arkusz, int kolumnaNazwa, int kolumnaWartosci, string nazwaParametru, string wartosc)
        {
            // Writes into the shared row counter and then advances it, so successive calls fill
            // consecutive rows.
            arkusz[numerWierszaParam, kolumnaNazwa].Value = nazwaParametru;
            arkusz[numerWierszaParam, kolumnaWartosci].Value = wartosc;
            numerWierszaParam++;
        }

        private void EksportujDane(Infra.Standardy.IRaportPostepu reporter)
        {
            numerWierszaDane = 1;

            // Binds to the table chosen by rodzajDziennika and copies its DefaultView sort, so the
            // exported rows follow that view's order.
            BindingSource bsDane = new BindingSource(ds, ds.DajTabeleDlaRodzajuDziennika(this.rodzajDziennika).TableName);
            bsDane.Sort = ds.DajTabeleDlaRodzajuDziennika(this.rodzajDziennika).DefaultView.Sort;
            // Keeps only rows whose CustPoziomSumy is below 1000. When only sums are requested,
            // the filter becomes "CustPoziomSumy < 1000 AND CustPoziomSumy <> 0", which also drops
            // level-0 rows.
            bsDane.Filter = ds.Dekrety.CustPoziomSumyColumn.ColumnName + " < " + 1000.ToString();
            if (parametry.PokazTylkoSumy(this.rodzajDziennika))
            {
                string filtrWiersze = ds.Dekrety.CustPoziomSumyColumn.ColumnName + " <> 0";
                bsDane.Filter = bsDane.Filter + " AND " + filtrWiersze;
            }

            // Progress starts with the filtered row count and advances by one per exported row.
            Infra.Standardy.RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, bsDane.Count);
            foreach (object o in bsDane)
            {
                DataRowView rv = (DataRowView)o;
                DataRow wiersz = rv.Row;
                EksportujWierszDanych(wiersz);
                Infra.Standardy.RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
            }
        }

        private void EksportujWierszDanych(DataRow wiersz)
        {
            EksportujWierszDanych(wiersz,null);
        }

        /// <summary>
        /// Writes the row's values in the same dynamic-column order as the headers, one sheet row
        /// per data row.
        /// </summary>
        private void EksportujWierszDanych(DataRow wiersz, XLStyle stylWiersza)
        {
            XLSheet arkusz = excel.Sheets[NazwaArkuszaDanych];

            int ostatniWiersz = 1;
            int sk = 0;
            foreach (DataColumn c in ds.DajTabeleDlaRodzajuDziennika(this.rodzajDziennika).Columns)
            {
                if (c.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna))
                {
                    int liczba = 1;
                    if (c.ExtendedProperties.ContainsKey(DSDzienniki.KluczFunkcje))
                    {
                        liczba = ((Int16[])c.ExtendedProperties[DSDzienniki.KluczFunkcje]).Length;
                    }

                    ostatniWiersz = Math.Max(liczba, ostatniWiersz);

                    // Null values are skipped, so their cells stay empty instead of receiving
                    // DBNull.
                    if (!wiersz.IsNull(c))
                    {
                        object wartosc = wiersz[c];
                        arkusz[numerWierszaDane, sk].Value = wartosc;
                    }

                    sk++;
                }
            }
            numerWierszaDane++;
        }

        private int PixelsToTwips(double pixels)
        {
            // Adds 20 pixels before converting, so every width and height is 20 pixels larger than
            // requested. For example, the header row's 60 becomes 80 pixels.
            return C1XLBook.PixelsToTwips(pixels + 20);
        }
    }
}
