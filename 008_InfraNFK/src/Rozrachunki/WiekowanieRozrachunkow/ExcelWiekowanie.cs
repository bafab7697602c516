/*
 * Writes an aging-of-settlements report to an Excel workbook with C1Excel. The workbook has a data
 * sheet built from the dataset columns flagged as dynamic, and a parameter sheet listing the
 * report settings. ZapiszDoExcela stores its arguments in fields and creates the book. It then
 * runs sheet setup, parameter export and data export in that order, because the later steps find
 * sheets by the names the setup gives them. The book is saved to a temporary file and copied to
 * the target, and the dataset, parameters and book fields are cleared afterwards even when a step
 * throws.
 */
using System;
using System.Linq;
using Infra.Bezpieczenstwo;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;
using C1.C1Excel;
using System.Data;
using System.Windows.Forms;
using Infra.Standardy;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
    /// <summary>
    /// Export state lives in fields set by ZapiszDoExcela, so two exports running at once on one
    /// instance would overwrite each other's data.
    /// </summary>
    public class ExcelWiekowanie
    {
        private const String NazwaArkuszaParametrow = "Parametry";
        private const String NazwaArkuszaDanych = "Wiekowanie";

        private Uprawnienia upr;
        private CntrlWiekowanieRozrachunkow cntrl;

        private DSWiekowanieRozrachunkow ds;
        private ParametryRozr parametry;
        private FKWartDomyslnePar[] parametryTab;

        private Boolean czyWalutaPLNPrzeliczeniowa;
        private String syWalRozl;
        private DateTime wiekowanieNaDzien;
        private String[] syRozrachTran;

        private C1XLBook excel;

        private XOkresy okres;

        /// <summary>
        /// upr and okres are passed on to the report-management controller when parameter values
        /// are turned into readable descriptions.
        /// </summary>
        public ExcelWiekowanie(Uprawnienia upr, CntrlWiekowanieRozrachunkow cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        /// <summary>
        /// An existing file at nazwaPliku is overwritten. Because the book is saved to a temporary
        /// file first, a failed save leaves the target untouched.
        /// </summary>
        public void ZapiszDoExcela(String nazwaPliku, ParametryRozr parametry, FKWartDomyslnePar[] parametryTab, 
            String syWalRozl, Boolean czyWalutaPLNPrzeliczeniowa, DateTime wiekowanieNaDzien, String[] syRozrachTran, 
            DSWiekowanieRozrachunkow ds, IRaportPostepu reporter)
        {
            try
            {
                //Przygotowanie zmiennych
                this.parametry = parametry;
                this.parametryTab = parametryTab;
                this.syWalRozl = syWalRozl;
                this.czyWalutaPLNPrzeliczeniowa = czyWalutaPLNPrzeliczeniowa;
                this.wiekowanieNaDzien = wiekowanieNaDzien;
                this.syRozrachTran = syRozrachTran;
                this.ds = ds;
                // A fresh book is created on each call. The setup step renames its first sheet
                // instead of adding a new data sheet.
                excel = new C1XLBook();

                //Zasadnicza część
                PrzygotujArkuszExcel();
                EksportujParametryRaportu();
                EksportujDane(reporter);
                // GetTempFileName creates an empty file, which Save then overwrites with the
                // workbook.
                String sTempFile = System.IO.Path.GetTempFileName();
                try
                {
                    excel.Save(sTempFile);
                    System.IO.File.Copy(sTempFile, nazwaPliku, true);
                }
                finally
                {
                    // The temporary file is removed even when the save or the copy throws.
                    System.IO.File.Delete(sTempFile);
                }
            }
            finally
            {
                // These fields are reset so the instance does not keep the dataset or workbook
                // after the call.
                this.ds = null;
                this.parametry = null;
                this.excel = null;
            }
        }

        private void PrzygotujArkuszExcel()
        {
            // The data sheet stays first, so the file opens on the data, and the parameter sheet
            // is added after it.
            excel.Sheets[0].Name = NazwaArkuszaDanych;
            excel.Sheets.Add(NazwaArkuszaParametrow);

            XLStyle stylTekst = new XLStyle(excel);
            stylTekst.WordWrap = true;

            XLStyle stylDaty = new XLStyle(excel);
            stylDaty.Format = XLStyle.FormatDotNetToXL("d");
            stylDaty.AlignHorz = XLAlignHorzEnum.Right;

            XLStyle stylLiczb = new XLStyle(excel);
            stylLiczb.Format = XLStyle.FormatDotNetToXL("N2");
            stylLiczb.AlignHorz = XLAlignHorzEnum.Right;

            XLStyle stylWyrownanieDoPrawej = new XLStyle(excel);
            stylWyrownanieDoPrawej.AlignHorz = XLAlignHorzEnum.Right;
            stylWyrownanieDoPrawej.WordWrap = true;

            XLStyle stylNaglowkaTabeli = new XLStyle(excel);
            stylNaglowkaTabeli.WordWrap = true;

            //Właściwa część
            XLSheet arkuszDane = excel.Sheets[NazwaArkuszaDanych];
            // Header row height is 60 px, which becomes 80 px because PixelsToTwips adds 20 px.
            arkuszDane.Rows[0].Height = PixelsToTwips(60);
            int liczbaKolumnDynamicznych = 0;

            // Only columns flagged as dynamic become sheet columns, placed one after another. For
            // example, table columns A (dynamic), B (not dynamic) and C (dynamic) land in sheet
            // columns 0 and 1. EksportujWierszDanych walks the columns with the same filter and
            // order, which keeps values under their headers.
            foreach (DataColumn kolumna in ds.WIEKOWANIE.Columns)
            {
                if (kolumna.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaDynamiczna))
                {
                    // Style precedence: Decimal gets N2, DateTime gets a short date, and other
                    // types get right alignment only if flagged. Anything else stays as wrapped
                    // text.
                    XLStyle stylKolumny = stylTekst;
             
                    if (kolumna.DataType == typeof(Decimal))
                    {
                        stylKolumny = stylLiczb;
                    }
                    else if (kolumna.DataType == typeof(DateTime))
                    {
                        stylKolumny = stylDaty;
                    }
                    else if (kolumna.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaWyrowanieDoPrawej))
                    {
                        stylKolumny = stylWyrownanieDoPrawej;
                    }

                    string nazwaKolumny;
                    // The header shows the display name stored in the column's extended
                    // properties, falling back to the technical column name.
                    if (kolumna.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaNazwa))
                    {
                        nazwaKolumny = (string)kolumna.ExtendedProperties[DSWiekowanieRozrachunkow.KluczKolumnaNazwa];
                    }
                    else
                    {
                        nazwaKolumny = kolumna.ColumnName;
                    }

                    if (stylKolumny != null)
                    {
                        arkuszDane.Columns[liczbaKolumnDynamicznych].Style = stylKolumny;
                    }
                    // Every dynamic column is 100 px wide, which becomes 120 px after
                    // PixelsToTwips.
                    arkuszDane.Columns[liczbaKolumnDynamicznych].Width = PixelsToTwips(100);

                    arkuszDane[0, liczbaKolumnDynamicznych].Value = nazwaKolumny;
                    arkuszDane[0, liczbaKolumnDynamicznych].Style = stylNaglowkaTabeli;

                    liczbaKolumnDynamicznych++;
                }
            }

            // Row 0 of the parameter sheet holds the headers for the name column (160 px) and the
            // value column (460 px).
            XLSheet arkuszParametry = excel.Sheets[NazwaArkuszaParametrow];
            arkuszParametry[0, 0].Value = "Parametr";
            arkuszParametry.Columns[0].Width = PixelsToTwips(160);
            arkuszParametry.Columns[0].Style = stylTekst;

            arkuszParametry[0, 1].Value = "Wartość";
            arkuszParametry.Columns[1].Width = PixelsToTwips(460);
            arkuszParametry.Columns[1].Style = stylTekst;
        }

        private void EksportujParametryRaportu()
        {
            XLSheet arkusz = excel.Sheets[NazwaArkuszaParametrow];

            int kolumnaNazwy = 0;
            int kolumnaWartosci = 1;

            EksportujParametryRaportuWew(arkusz, kolumnaNazwy, kolumnaWartosci);
        }

        private void EksportujParametryRaportuWew(XLSheet arkusz, Int32 kolumnaNazwy, Int32 kolumnaWartosci)
        {
            // Row 0 holds the headers written during setup, so parameter rows start at 1.
            Int32 wierszDokumentu = 1;

            CntrlZarzadzanieRaportami cntrlZarzadzanieRaportami = new CntrlZarzadzanieRaportami(upr, okres);
            // Parameters are ordered by symbol, not by display name. A parameter with an empty
            // name is still listed, labelled "Błąd".
            foreach (FKWartDomyslnePar par in parametryTab.OrderBy(p => p.wDomSymbPar))
            {
                String nazwaParametru = String.IsNullOrEmpty(par.wDomNzPar) ? "Błąd" : par.wDomNzPar;
                String wartoscParametru = cntrlZarzadzanieRaportami.DajOpisWartosciDomyslnejDziennikaGrid(par.wDomSymbPar, par.wDomWartPar, par.wDomSymbFun);

                EksportujParametrRaportu(arkusz, wierszDokumentu, kolumnaNazwy, kolumnaWartosci, nazwaParametru, wartoscParametru);

                wierszDokumentu++;
            }

            // Three fixed rows follow the parameter list: currency, aging date and settlement
            // kinds.
            String walutaInformacji;
            // When the PLN conversion flag is set, a fixed label is shown instead of syWalRozl.
            if (czyWalutaPLNPrzeliczeniowa)
            {
                walutaInformacji = "PLN - przeliczeniowa";
            }
            else
            {
                walutaInformacji = syWalRozl;
            }
            EksportujParametrRaportu(arkusz, wierszDokumentu, kolumnaNazwy, kolumnaWartosci, "Waluta rozliczeniowa", walutaInformacji);
            wierszDokumentu++;

            EksportujParametrRaportu(arkusz, wierszDokumentu, kolumnaNazwy, kolumnaWartosci, "Wiekowanie na dzień", wiekowanieNaDzien.ToShortDateString());
            wierszDokumentu++;

            // The settlement kind symbols are joined with commas and no spaces, for example "N,Z".
            EksportujParametrRaportu(arkusz, wierszDokumentu, kolumnaNazwy, kolumnaWartosci, "Rodzaj rozrachunków", String.Join(",", syRozrachTran));
            wierszDokumentu++;
        }

        private void EksportujParametrRaportu(XLSheet arkusz, Int32 numerWiersza, Int32 kolumnaNazwa, Int32 kolumnaWartosci, String nazwaParametru, String wartosc)
        {
            arkusz[numerWiersza, kolumnaNazwa].Value = nazwaParametru;
            arkusz[numerWiersza, kolumnaWartosci].Value = wartosc;
        }

        private void EksportujDane(IRaportPostepu reporter)
        {
            // Row 0 holds the column headers, so data starts at row 1.
            Int32 numerWiersza = 1;

            // The BindingSource applies the table's default-view sort to the export. The filter
            // keeps only rows whose CustPoziomSumy is greater than zero, so rows with level 0 or a
            // null level are left out.
            BindingSource bsWiekowania = new BindingSource(ds, ds.WIEKOWANIE.TableName);
            bsWiekowania.Sort = ds.WIEKOWANIE.DefaultView.Sort;
            bsWiekowania.Filter = ds.WIEKOWANIE.CustPoziomSumyColumn.ColumnName + " > 0";
            
            // The progress total is the filtered row count, and each exported row advances
            // progress by one.
            Infra.Standardy.RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, bsWiekowania.Count);

            foreach (DataRowView elementGrupyView in bsWiekowania)
            {
                DataRow elementGrupy = elementGrupyView.Row;

                EksportujWierszDanych(elementGrupy, numerWiersza);
                Infra.Standardy.RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);

                numerWiersza++;
            }
        }

        /// <summary>
        /// Delegates to the main overload without a row style.
        /// </summary>
        private void EksportujWierszDanych(DataRow wiersz, Int32 numerWierszaDane)
        {
            EksportujWierszDanych(wiersz, numerWierszaDane, null);
        }

        private void EksportujWierszDanych(DataRow wiersz, Int32 numerWierszaDane, XLStyle stylWiersza)
        {
            XLSheet arkuszDane = excel.Sheets[NazwaArkuszaDanych];

            Int32 liczbaWierszy = 1;

            Int32 kolumnaDynamiczna = 0;
            // The column filter and order match the header loop in PrzygotujArkuszExcel, so the
            // n-th dynamic column's value goes under the n-th header.
            foreach (DataColumn kolumna in ds.WIEKOWANIE.Columns)
            {
                if (kolumna.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaDynamiczna))
                {
                    Int32 liczbaFunkcji = 1;
                    if (kolumna.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczFunkcje))
                    {
                        liczbaFunkcji = ((Int16[])kolumna.ExtendedProperties[DSWiekowanieRozrachunkow.KluczFunkcje]).Length;
                    }
                    liczbaWierszy = Math.Max(liczbaFunkcji, liczbaWierszy);

                    // Null values leave the cell empty instead of writing DBNull into the sheet.
                    if (!wiersz.IsNull(kolumna))
                    {
                        var wartosc = wiersz[kolumna];
                        arkuszDane[numerWierszaDane, kolumnaDynamiczna].Value = wartosc;
                    }

                    kolumnaDynamiczna++;
                }
            }
        }

        private int PixelsToTwips(double pixels)
        {
            // 20 px are added before converting, so a requested 100 px becomes 120 px in twips.
            return C1XLBook.PixelsToTwips(pixels + 20);
        }
    }
}
