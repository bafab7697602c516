/*
 * Builds an Excel workbook with C1Excel that holds a turnover-and-balance statement: a data sheet
 * with one amount column per function of the chosen presentation template, and a sheet of report
 * parameters. The three public entry points all call ZapiszDoExcelaWew. It loads the template rows
 * into the dataset, works out the periods for each column, creates both sheets and their headers,
 * and fills the parameter sheet itself or through the journal or settlement-card exporter. It then
 * writes one or more rows per account and saves the workbook through a temporary file. The report
 * parameters, presentation dictionary, column periods, workbook, style and both row counters live
 * in fields only for one call and are reset afterwards, so the private helpers work only inside
 * that call and calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using C1.C1Excel;
using Infra.Typy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.NFK.Dzienniki;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.Rozrachunki.Kartoteki;
using Infra.Konwersje;


namespace Infra.NFK.PlanKont.ObrotySalda
{
    /// <summary>
    /// Writes one export per ZapiszDoExcela* call. The dataset created in the constructor is reused
    /// and cleared after every export.
    /// </summary>
    public class ExcelObrotySalda
    {
        /// <summary>
        /// Both sheet names are used to look sheets up by name, so renaming either constant changes
        /// the tab title and every lookup together.
        /// </summary>
        private const string NazwaArkuszaParametrow = "Parametry";
        private const string NazwaArkuszaDanych = "Obroty i salda";

        /// <summary>
        /// Passed on to the journal and settlement-card exporters and their controllers when those
        /// write the parameter sheet.
        /// </summary>
        private Uprawnienia upr;
        private CntrlObrotySalda cntrl;
        private DSObrotySalda dsObrotySalda;
        /// <summary>
        /// Per-column period data from the controller, read only while the column headers are
        /// built.
        /// </summary>
        private KolumnyOkresy[] kolumnyOkresy;

        /// <summary>
        /// Next free row on the parameter sheet. It starts at 1 because row 0 holds the
        /// "Parametr"/"Wartość" header.
        /// </summary>
        private int numerWierszaParam = 1;
        /// <summary>
        /// Next free row on the data sheet, below the header row 0. EksportujWierszDanych advances
        /// it by one per written row.
        /// </summary>
        private int numerWierszaDane = 1;

        private ParametryRaportu parametry;
        /// <summary>
        /// Keyed by KontaDoZestObrotySalda.WyborKontoPrezentacja. EksportujDane reads it with the
        /// indexer, so an account whose key is missing throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, PrezentacjaKonta> prezentacjaDict;

        private C1XLBook excel;
        /// <summary>
        /// Italic style applied to whole rows marked "SD", which are the second rows of two-sided
        /// balances.
        /// </summary>
        private XLStyle stylSaldoDwustronne;

        /// <summary>
        /// The accounting period in use. Its okresO selects template data and register kinds, and
        /// its dates appear on the parameter sheet.
        /// </summary>
        private XOkresy okres;

        /// <summary>
        /// Only stores the dependencies and creates the reusable dataset; nothing is loaded until
        /// an export runs.
        /// </summary>
        public ExcelObrotySalda(Uprawnienia upr, CntrlObrotySalda cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;

            this.dsObrotySalda = new DSObrotySalda();
        }

        /// <summary>
        /// Settlement-card variant: passes parametryRozr so the parameter sheet is written by
        /// ExcelKartotekiRozr instead of this class.
        /// </summary>
        public void ZapiszDoExcelaKartotekiRozr(string nazwaPliku, ParametryRaportu parametry, ParametryRozr parametryRozr, FKWartDomyslnePar[] parametryRozrTab,
            IEnumerable<KontaDoZestObrotySalda> dane, Dictionary<string, PrezentacjaKonta> prezentacjaDict)
        {
            this.ZapiszDoExcelaWew(nazwaPliku, parametry, null, parametryRozr, parametryRozrTab, dane, prezentacjaDict);
        }

        /// <summary>
        /// Journal variant: passes parametryDziennikow so the parameter sheet is written by
        /// ExcelDzienniki.
        /// </summary>
        public void ZapiszDoExcelaDzienniki(string nazwaPliku, ParametryRaportu parametry, ParametryDziennikow parametryDziennikow, FKWartDomyslnePar[] parametryDziennikowTab,
            IEnumerable<KontaDoZestObrotySalda> dane, Dictionary<string, PrezentacjaKonta> prezentacjaDict)
        {
            this.ZapiszDoExcelaWew(nazwaPliku, parametry, parametryDziennikow, null, parametryDziennikowTab, dane, prezentacjaDict);
        }

        /// <summary>
        /// Plain variant: with both external parameter objects null, this class writes its own
        /// parameter list.
        /// </summary>
        public void ZapiszDoExcela(string nazwaPliku, ParametryRaportu parametry,
            IEnumerable<KontaDoZestObrotySalda> dane, Dictionary<string, PrezentacjaKonta> prezentacjaDict)
        {
            this.ZapiszDoExcelaWew(nazwaPliku, parametry, null, null, null, dane, prezentacjaDict);
        }

        /// <summary>
        /// Runs the whole export. The order matters: the dataset must be filled before
        /// PrzygotujArkuszExcel builds columns from it, and the sheets must exist before parameters
        /// and data are written. If both lubParametryDziennikow and lubParametryRozr are given,
        /// only the journal branch runs.
        /// </summary>
        public void ZapiszDoExcelaWew(string nazwaPliku, ParametryRaportu parametry, Infra.NFK.ZarzadzanieRaportami.ParametryDziennikow lubParametryDziennikow, Infra.NFK.ZarzadzanieRaportami.ParametryRozr lubParametryRozr, FKWartDomyslnePar[] parametryDziennikowLubRozrTab,
            IEnumerable<KontaDoZestObrotySalda> dane, Dictionary<string, PrezentacjaKonta> prezentacjaDict)
        {
            try
            {
                // Stored in fields because the private helpers read them. The outer finally clears
                // them again even when the export throws.
                this.parametry = parametry;
                this.prezentacjaDict = prezentacjaDict;

                // Emptied first so template rows from an earlier call cannot add extra columns.
                dsObrotySalda.FKObrotySaldaWzorceSzablony.Clear();
                dsObrotySalda.FKObrotySaldaFunkcje.Clear();
                Int32 nrOkresuOper = okres.okresO;

                // Loads the function names used for header text. The template rows loaded next
                // decide the number and order of amount columns, and column position i matches the
                // amount rows with NrKolWiersza i+1.
                cntrl.DajNazwyFunkcjiDoRaportu(dsObrotySalda.FKObrotySaldaFunkcje);
                cntrl.DajFunkcjeDlaWzorcaPrezentacji(nrOkresuOper, parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny, dsObrotySalda.FKObrotySaldaWzorceSzablony);

                // The template's period kind is parsed from wzrObrSaldaJakOkres and passed on so
                // the controller can compute the periods behind each column.
                OkresRaportuEnum okresWierszaObrSalda = OkresRaportuEnumParser.Parse(cntrl.DajWzorzecPrezentacji(nrOkresuOper, parametry.WzorzecPrezentacji,
                    parametry.WzorzecPrezentacjiPrywatny).wzrObrSaldaJakOkres.Value);
                this.kolumnyOkresy = cntrl.DajOkresyDlaKolumnZestawienia(nrOkresuOper, parametry, okresWierszaObrSalda, dsObrotySalda);

                excel = new C1XLBook();
                // The style is bound to this workbook and has to be recreated for each new book.
                stylSaldoDwustronne = new XLStyle(excel);
                stylSaldoDwustronne.Font = new Font(excel.DefaultFont, FontStyle.Italic);

                // Must run before any parameter export, because it adds the "Parametry" sheet that
                // all three branches write into.
                PrzygotujArkuszExcel();

                if(lubParametryDziennikow == null && lubParametryRozr == null)
                {
                    this.EksportujParametryRaportu();
                }
                else
                {
                    if(lubParametryDziennikow != null)
                    {
                        ExcelDzienniki eksport = new ExcelDzienniki(this.upr, new CntrlDzienniki(this.upr, okres), this.okres);
                        // The external exporters write straight into this workbook's parameter
                        // sheet instead of the list built by EksportujParametryRaportu.
                        eksport.EksportujParametryRaportuDlaEksportuZewnetrzengo(lubParametryDziennikow, parametryDziennikowLubRozrTab,
                            excel.Sheets[NazwaArkuszaParametrow], 0, 1);
                    }
                    else if(lubParametryRozr != null)
                    {
                        ExcelKartotekiRozr eksport = new ExcelKartotekiRozr(this.upr, new CntrlKartotekiRozr(this.upr, okres), this.okres);
                        eksport.EksportujParametryRaportuDlaEksportuZewnetrzengo(lubParametryRozr, 
                            parametryDziennikowLubRozrTab, excel.Sheets[NazwaArkuszaParametrow], 0, 1);
                    }
                }

                // Only accounts kept by the controller's filter against the presentation
                // dictionary are written.
                this.EksportujDane(this.cntrl.FiltrujKontaDoRozwinietych(dane, prezentacjaDict));

                // The workbook is saved to a temporary file and then copied over the target, so
                // the target is overwritten only after Save succeeds.
                string fileTemp = Path.GetTempFileName();
                try
                {
                    excel.Save(fileTemp);
                    File.Copy(fileTemp, nazwaPliku, true);
                }
                finally
                {
                    // Runs whether Save or Copy fails, so the temporary file is always removed.
                    File.Delete(fileTemp);
                }
            }
            finally
            {
                // Resets the per-call state, so a later call starts clean and the helpers cannot
                // be used with a previous export's workbook.
                dsObrotySalda.Clear();
                this.parametry = null;
                this.kolumnyOkresy = null;
                this.excel = null;
                this.prezentacjaDict = null;
                this.stylSaldoDwustronne = null;
            }
        }

        /// <summary>
        /// Renames the default first sheet, writes the fixed headers and one header per template
        /// function, and adds the parameter sheet. It depends on FKObrotySaldaWzorceSzablony,
        /// FKObrotySaldaFunkcje and kolumnyOkresy being filled already.
        /// </summary>
        private void PrzygotujArkuszExcel()
        {
            excel.Sheets[0].Name = NazwaArkuszaDanych;

            // style komórek
            XLStyle stylKwota = new XLStyle(excel);
            // N2 formatting gives the amount columns two decimal places with group separators.
            stylKwota.Format = XLStyle.FormatDotNetToXL("N2");

            XLStyle stylNaglowek = new XLStyle(excel);
            stylNaglowek.WordWrap = true;


            // nagłówek arkusza "Obroty i salda"
            XLSheet daneSheet = excel.Sheets[NazwaArkuszaDanych];
            // Header row height for about three wrapped lines: 3 * 20 = 60 px, plus the 20 px that
            // PixelsToTwips adds.
            daneSheet.Rows[0].Height = this.PixelsToTwips(3 * 20);

            daneSheet[0, 0].Value = "Konto";
            daneSheet.Columns[0].Width = this.PixelsToTwips(110);
            daneSheet[0, 1].Value = "Nazwa konta";
            daneSheet.Columns[1].Width = this.PixelsToTwips(220);
            daneSheet[0, 2].Value = "Waluta";
            daneSheet.Columns[2].Width = this.PixelsToTwips(50);
            daneSheet[0, 3].Value = "Typ salda";
            daneSheet.Columns[3].Width = this.PixelsToTwips(60);

            // Column numbers start at 1, so the first function lands in sheet column 4 (3 + 1).
            // This matches the i + 4 offset EksportujWierszDanych uses for zero-based amount
            // indexes.
            int i = 1;
            foreach (DSObrotySalda.FKObrotySaldaWzorceSzablonyRow wierszWzorca in dsObrotySalda.FKObrotySaldaWzorceSzablony)
            {
                // Finds the function row by symbol to get the two parts of the header text.
                DSObrotySalda.FKObrotySaldaFunkcjeRow wierszFunkcji = dsObrotySalda.FKObrotySaldaFunkcje.FindByFunObrSaldaSymb(wierszWzorca.FunObrSaldaSymb);

                string opisDomyslny1 = wierszFunkcji.FunObrSaldaNzRaport1;
                // Uses the column number i, not the symbol alone, because the same function can
                // appear in several columns with different periods.
                string opisOkresu = DajOpisOkresuDlaKolumny(i, wierszWzorca.FunObrSaldaSymb, kolumnyOkresy);
                string opisDomyslny2 = wierszFunkcji.FunObrSaldaNzRaport2;

                daneSheet.Columns[3 + i].Style = stylKwota;
                daneSheet.Columns[3 + i].Width = this.PixelsToTwips(100);
                // The header is built as text1 + period + text2 separated by spaces. For example
                // "Obroty" + "do marzec 2020" + "WN" gives "Obroty do marzec 2020 WN".
                daneSheet[0, 3 + i].Value = opisDomyslny1 + " " + opisOkresu + " " + opisDomyslny2;
                daneSheet[0, 3 + i].Style = stylNaglowek;

                ++i;
            }

            // dodajemy arkusz z parametrami tworzenai zestawienia
            excel.Sheets.Add(NazwaArkuszaParametrow);
            XLSheet parametryRaportu = excel.Sheets[NazwaArkuszaParametrow];
            parametryRaportu[0, 0].Value = "Parametr";
            parametryRaportu.Columns[0].Width = this.PixelsToTwips(160);

            parametryRaportu[0, 1].Value = "Wartość";
            parametryRaportu.Columns[1].Width = this.PixelsToTwips(460);
        }

        /// <summary>
        /// Writes this class's own list of parameters, one row each, starting below the header.
        /// Some rows appear only for certain function symbols or options.
        /// </summary>
        private void EksportujParametryRaportu()
        {
            this.numerWierszaParam = 1;

            // If the controller knows no description for the symbol, the symbol is used as both
            // code and description, so the row reads "X - X".
            KodOpis wzrObrSald = cntrl.DajKodOpisFunkcji(parametry.FunkcjaSymbol);
            if (wzrObrSald == null)
            {
                wzrObrSald = new KodOpis(parametry.FunkcjaSymbol, parametry.FunkcjaSymbol);
            }

            this.EksportujParametrRaportu("Symbol i nazwa zestawienia", (string)wzrObrSald.Kod + " - " + (string)wzrObrSald.Opis);
            XOkresy okres = this.okres;
            this.EksportujParametrRaportu("Okres obrachunkowy", (string)okres.dataOd.ToShortDateString() + " - " + (string)okres.dataDo.ToShortDateString());

            // Collects labels for the selected document statuses. The two posted statuses share
            // one label and the two balanced ones share another. For example, Zaksiegowany plus
            // Niezbilansowany gives "zaksięgowane, robocze niezbilansowane".
            StringBuilder statusDok = new StringBuilder();
            if ((parametry.StatusDokumentow.Contains<StatusDokumentowEnum>(StatusDokumentowEnum.Zaksiegowany) || parametry.StatusDokumentow.Contains<StatusDokumentowEnum>(StatusDokumentowEnum.ZaksiegowanyMcZamkniety)))
            {
                statusDok.Append("zaksięgowane");
            }

            if ((parametry.StatusDokumentow.Contains<StatusDokumentowEnum>(StatusDokumentowEnum.ZbilansowanyZatwierdzony) || parametry.StatusDokumentow.Contains<StatusDokumentowEnum>(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony)))
            {
                if ((int)statusDok.Length > 0)
                {
                    statusDok.Append(", ");
                }
                statusDok.Append("robocze zbilansowane");
            }

            if (parametry.StatusDokumentow.Contains<StatusDokumentowEnum>(StatusDokumentowEnum.Niezbilansowany))
            {
                if ((int)statusDok.Length > 0)
                {
                    statusDok.Append(", ");
                }
                statusDok.Append("robocze niezbilansowane");
            }

            this.EksportujParametrRaportu("Status dokumentów", statusDok.ToString());

            // Account selection is listed only for the four function symbols accepted by
            // EksportowacWyborKont.
            if (this.EksportowacWyborKont())
            {
                StringBuilder buf = new StringBuilder();

                if (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji)
                {
                    // A saved definition is shown as "P|symbol" when it is private and "G|symbol"
                    // otherwise.
                    buf.Append((parametry.WyborKontSymbolPrywatny ? "P" : "G") + "|" + parametry.WyborKontSymbol);
                }
                else
                {
                    // Each entered rule is written as "(action)" followed by a range "od A do B;",
                    // a mask, or a single account, depending on the rule kind. Kinds other than P,
                    // M or L add only the action.
                    foreach (FKWyborKontDef wierszWyboru in parametry.WyborKontWprowadzanyDefinicja)
                    {
                        buf.Append("(").Append(wierszWyboru.wyborKontDzialanie.Value).Append(")");
                        switch (wierszWyboru.wyborKontRodzDef.Value)
                        {
                            case 'P':
                                buf.Append("od ").Append(wierszWyboru.wyborKontPrzedzOd).Append(" do ").Append(wierszWyboru.wyborKontPrzedzDo).Append(";");
                                break;
                            case 'M':
                                buf.Append(wierszWyboru.wyborKontKluczMaska).Append(";");
                                break;
                            case 'L': // tak naprawdę to powinno być '.', ale w VisualFoxPro listy nie udało się tu uzyskać właściwego znaku i VFP domyślnie wstawia 'L'
                                buf.Append(wierszWyboru.wyborKontKontoZTPK).Append(";");
                                break;
                        }
                    }
                }

                this.EksportujParametrRaportu("Wybór kont", buf.ToString());
            }

            // Document selection is listed only for the three symbols accepted by
            // EksportowacWyborDokumentow.
            if (this.EksportowacWyborDokumentow())
            {
                StringBuilder buf = new StringBuilder();

                if (parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji)
                {
                    buf.Append((parametry.WyborDokSymbolPrywatny ? "P" : "G") + "|" + parametry.WyborDokSymbol);
                }
                else
                {
                    foreach (FKWyborDokDef wierszWyboru in parametry.WyborDokWprowadzanyDefinicja)
                    {
                        buf.Append("(").Append(wierszWyboru.wyborDokDzialanie.Value).Append(")");
                        // For rules of type "10RR" the key is looked up as a register kind of the
                        // current period and shown as "key-name;". Other types get a word prefix
                        // and then a range, mask or key.
                        if (wierszWyboru.wyborDokWg == "10RR")
                        {
                            FKRejestryRodzaje rejestr = FKRejestryRodzaje.DajObiekt(okres.okresO, wierszWyboru.wyborDokKlucz);
                            buf.Append(wierszWyboru.wyborDokKlucz).Append("-").Append(rejestr.nzRodzRej).Append(";");
                        }
                        else
                        {
                            switch (wierszWyboru.wyborDokWg)
                            {
                                case "20SR":
                                    buf.Append("rejestry ");
                                    break;
                                case "30RD":
                                    buf.Append("dokumenty ");
                                    break;
                                case "40DK":
                                    buf.Append("dowody ");
                                    break;
                            }

                            switch (wierszWyboru.wyborDokRodzDef.Value)
                            {
                                case 'P':
                                    buf.Append("od ").Append(wierszWyboru.wyborDokKluczOd).Append(" do ").Append(wierszWyboru.wyborDokKluczDo).Append(";");
                                    break;
                                case 'M':
                                    buf.Append(wierszWyboru.wyborDokKluczMaska).Append(";");
                                    break;
                                case 'L': // tak naprawdę to powinno być '.', ale w VisualFoxPro listy nie udało się tu uzyskać właściwego znaku i VFP domyślnie wstawia 'L'
                                    buf.Append(wierszWyboru.wyborDokKlucz).Append(";");
                                    break;
                            }
                        }
                    }
                }

                this.EksportujParametrRaportu("Wybór dokumentów", buf.ToString());
            }

            // CIT statements show the marker level instead of the account level, both in lower
            // case.
            if (parametry.CzyObrotowkaCit)
            {
                String poziomZnacznika = PoziomZnacznikaEnumRozszerzenia.DajOpis(parametry.PoziomZnacznikaRodzaj).ToLower() + ": " +
                    parametry.PoziomZnacznikaOpis.ToLower();
                this.EksportujParametrRaportu("Poziom znacznika", poziomZnacznika);
            }
            else
            {
                string poziomKont = string.Empty;
                // Any account-level kind other than the two listed adds no text, so only the level
                // number is shown.
                switch (parametry.PoziomKontRodzaj)
                {
                    case PoziomKontEnum.KontaDoPoziomu:
                        poziomKont = "do poziomu kont ";
                        break;
                    case PoziomKontEnum.KontaTylkoZPoziomu:
                        poziomKont = "tylko z poziomu ";
                        break;
                }
                poziomKont += parametry.PoziomKontPoziom.ToString();

                this.EksportujParametrRaportu("Poziom kont", poziomKont);
            }

            // Lists every selected account kind by description, separated by commas.
            string[] rodzajeKont = parametry.RodzajKont.Select(r => RodzajKontEnumRozszerzenia.DajOpis(r)).ToArray<string>();
            string rodzajKonta = string.Join(", ", rodzajeKont);

            this.EksportujParametrRaportu("Rodzaj kont", rodzajKonta);

            string waluta = WalutaEnumRozszerzenia.DajOpis(parametry.Waluta);

            // The currency symbol is added only for the single-currency option. The presentation
            // level is added whenever one is set.
            if (parametry.Waluta == WalutaEnum.TylkoKontaWalutoweWWalucie)
            {
                waluta += " " + parametry.WalutaSymbol;
            }

            if (parametry.WalutaPoziomPrezentacji != null)
            {
                waluta += " " + WalutaPozionPrezentacjiEnumRozszerzenia.DajOpis((WalutaPozionPrezentacjiEnum)parametry.WalutaPoziomPrezentacji);
            }

            this.EksportujParametrRaportu("Waluta", waluta);

            string przedmiot;

            przedmiot = RozrachunkoweEnumRozszerzenia.DajOpis(parametry.Rozrachunkowe);
            // The object is added only when settlement accounts are limited to one object.
            if (parametry.Rozrachunkowe == RozrachunkoweEnum.RozrachunkoweDlaObiektuEwid)
            {
                przedmiot += " " + parametry.RozrachunkoweObiekt;
            }

            this.EksportujParametrRaportu("Rozrachunkowe", przedmiot);

            string czyObiektyEwidencyjne = ObiektyEwidencyjneEnumRozszerzenia.DajOpis(parametry.ObiektyEwidencyjne);

            // For the two options that name specific objects, their symbols are appended as a
            // comma-separated list right after the description.
            if (parametry.ObiektyEwidencyjne == ObiektyEwidencyjneEnum.TylkoWybraneObiekty
                || parametry.ObiektyEwidencyjne == ObiektyEwidencyjneEnum.BezWybranychObiektow)
            {
                czyObiektyEwidencyjne += String.Join(", ", parametry.ObiektyEwidencyjneSymbole);
            }

            this.EksportujParametrRaportu("Obiekty ewidencyjne", czyObiektyEwidencyjne);

            string salda = String.Empty;

            // Salda values not listed here leave the row with an empty value.
            switch (parametry.Salda)
            {
                case SaldaEnum.TPK:
                    salda = "Zg. z def. planu kont (per saldo lub saldo dwustr.)";
                    break;
                case SaldaEnum.TPKi:
                    salda = "Zg. z def. planu kont (per saldo i saldo dwustr.)";
                    break;
                case SaldaEnum.Persaldo:
                    salda = "Persaldo";
                    break;
            }

            this.EksportujParametrRaportu("Salda", salda);

            string bezZerowychKont = BezZerowychKontEnumRozszerzenia.DajOpis(parametry.BezZerowychKont);

            this.EksportujParametrRaportu("Bez zerowych kont", bezZerowychKont);
        }

        /// <summary>
        /// Writes one name/value pair at the current parameter row and moves to the next row.
        /// Callers depend on this order for the sheet layout.
        /// </summary>
        private void EksportujParametrRaportu(String nazwaParametru, String wartosc)
        {
            excel.Sheets[NazwaArkuszaParametrow][this.numerWierszaParam, 0].Value = nazwaParametru;
            excel.Sheets[NazwaArkuszaParametrow][this.numerWierszaParam, 1].Value = wartosc;
            ++this.numerWierszaParam;
        }

        /// <summary>
        /// Writes every account in the given order. For PLN-type currency options it writes the PLN
        /// rows, then for each listed currency of an expanded account it writes the currency rows.
        /// For example, with Salda TPKi, an account with JakieSaldo "D", option PLN and two
        /// expanded currencies, the account takes 2 + 2×2 = 6 rows.
        /// </summary>
        private void EksportujDane(IEnumerable<KontaDoZestObrotySalda> dane)
        {
            this.numerWierszaDane = 1;

            foreach (KontaDoZestObrotySalda konto in dane)
            {
                // na razie nr parametryzowane tylko z powodu uwzględnienie tego od razu w prototypie
                int iloscWierszyDanych = this.CzyWyswietlacPoDwaWierszeWartosci(konto) ? 2 : 1;
                // The PLN rows are skipped for currency options other than these three, so such
                // accounts show only their currency rows, if any.
                if (parametry.Waluta == WalutaEnum.PLN || parametry.Waluta == WalutaEnum.PLNIInne || parametry.Waluta == WalutaEnum.TylkoKontaWalutowe)
                {
                    for (int i = 0; i < iloscWierszyDanych; ++i)
                    {
                        this.EksportujKwotyPLN(konto, i + 1);
                    }
                }

                PrezentacjaKonta prezentacjaKonta = this.prezentacjaDict[konto.WyborKontoPrezentacja];
                // Currency rows need both a non-empty symbol list and the expansion flag set to
                // true. A null flag counts as not expanded.
                if (prezentacjaKonta.WalutySymbole != null && prezentacjaKonta.WalutySymbole.Length > 0 && prezentacjaKonta.WalutaRozwiniete != null && prezentacjaKonta.WalutaRozwiniete == true)
                {
                    foreach (String walutaSymbol in prezentacjaKonta.WalutySymbole)
                    {
                        for (int i = 0; i < iloscWierszyDanych; ++i)
                        {
                            this.EksportujKwotyWaluta(konto, i + 1, walutaSymbol);
                        }
                    }
                }
            }
        }

        private void EksportujKwotyPLN(KontaDoZestObrotySalda konto, int linia)
        {
            string saldoDwustronne = String.Empty;
            // The array is sized by the template, so every row has as many amounts as there are
            // headers.
            int iloscPol = dsObrotySalda.FKObrotySaldaWzorceSzablony.Count;
            bool czyWyswietlacPoDwaWierszeWartosci = CzyWyswietlacPoDwaWierszeWartosci(konto);

            Decimal?[] kwoty = new Decimal?[iloscPol];
            for (int i = 0; i < iloscPol; ++i)
            {
                string funkcja = dsObrotySalda.FKObrotySaldaWzorceSzablony[i].FunObrSaldaSymb;
                bool bilansowe = (parametry.Salda == SaldaEnum.TPK && konto.DaneKonta.JakieSaldo == "D" && funkcja.Contains("Saldo"));
                // True for balance columns of accounts shown on two rows (Salda TPKi and
                // JakieSaldo "D").
                bool odwrocSismaIDwaWiersze = czyWyswietlacPoDwaWierszeWartosci && funkcja.Contains("Saldo"); ;

                Decimal? kwotaWyjsciowa = null;

                // jeżeli jest linia 1 to:
                //      dla marzystych salda D, w kw 2 (bo tam są przesunięte salda S)
                //      dla pozostałych salda z nr kw 1 (bo tam są salda D lub M) 
                // dla linii 2 to tylko dla marzystych salda M, w kw 2 (bo tam są przesunięte salda S)
                if (linia == 2 && odwrocSismaIDwaWiersze) // dla linii 1 zostawiamy puste
                {
                    saldoDwustronne = "SD";
                }

                if (linia == 1
                    || (linia == 2 && odwrocSismaIDwaWiersze))
                {
                    kwotaWyjsciowa = new Decimal?(0);
                    // Amount rows are matched by the one-based column number, so template position
                    // i reads NrKolWiersza i + 1. The first match wins.
                    KwotyDoZestObrotySalda wierszKwot = konto.Kwoty.FirstOrDefault(k => k.NrKolWiersza == i + 1);
                    if (wierszKwot != null)
                    {
                        if (linia == 1)
                        {
                            kwotaWyjsciowa = (bilansowe) ? (Decimal?)wierszKwot.KwotaZest2 : (Decimal?)wierszKwot.KwotaZest1;
                        }
                        else if (linia == 2)
                        {
                            kwotaWyjsciowa = (Decimal?)wierszKwot.KwotaZest2;
                        }
                    }
                }

                kwoty[i] = kwotaWyjsciowa;
            }

            this.EksportujWierszDanych(konto, "PLN", saldoDwustronne, kwoty);
        }

        private void EksportujKwotyWaluta(KontaDoZestObrotySalda konto, int linia, String waluta)
        {
            string saldoDwustronne = String.Empty;
            int iloscPol = dsObrotySalda.FKObrotySaldaWzorceSzablony.Count;
            bool czyWyswietlacPoDwaWierszeWartosci = CzyWyswietlacPoDwaWierszeWartosci(konto);

            Decimal?[] kwoty = new Decimal?[iloscPol];
            for (int i = 0; i < iloscPol; ++i)
            {
                string funkcja = dsObrotySalda.FKObrotySaldaWzorceSzablony[i].FunObrSaldaSymb;
                bool bilansowe = (parametry.Salda == SaldaEnum.TPK && konto.DaneKonta.JakieSaldo == "D" && funkcja.Contains("Saldo"));
                bool odwrocSismaIDwaWiersze = czyWyswietlacPoDwaWierszeWartosci && funkcja.Contains("Saldo"); ;

                Decimal? kwotaWyjsciowa = null;

                // jeżeli jest linia 1 to:
                //      dla marzystych salda D, w kw 2 (bo tam są przesunięte salda S)
                //      dla pozostałych salda z nr kw 1 (bo tam są salda D lub M) 
                // dla linii 2 to tylko dla marzystych salda M, w kw 2 (bo tam są przesunięte salda S)
                if (linia == 2 && odwrocSismaIDwaWiersze) // dla linii 1 zostawiamy puste
                {
                    saldoDwustronne = "SD";
                }

                if (linia == 1
                    || (linia == 2 && odwrocSismaIDwaWiersze))
                {
                    kwotaWyjsciowa = new Decimal?(0);
                    KwotyDoZestObrotySalda wierszKwot = konto.Kwoty.FirstOrDefault(k => k.NrKolWiersza == i + 1);
                    KwotyDoZestObrotySaldaWaluta wierszWaluty = null;
                    if(wierszKwot != null && wierszKwot.KwotyWaluta != null)
                    {
                        // The currency entry is matched by exact symbol, and the first match is
                        // used.
                        wierszWaluty = wierszKwot.KwotyWaluta.FirstOrDefault(kw => kw.SyWaluty == waluta);
                    }

                    if (wierszWaluty != null)
                    {
                        if (linia == 1)
                        {
                            kwotaWyjsciowa = (bilansowe) ? (Decimal?)wierszWaluty.KwotaZest2Wal : (Decimal?)wierszWaluty.KwotaZest1Wal;
                        }
                        else if (linia == 2)
                        {
                            kwotaWyjsciowa = (Decimal?)wierszWaluty.KwotaZest2Wal;
                        }
                    }
                }

                kwoty[i] = kwotaWyjsciowa;
            }

            this.EksportujWierszDanych(konto, waluta, saldoDwustronne, kwoty);
        }

        /// <summary>
        /// Writes a data row in the default style.
        /// </summary>
        private void EksportujWierszDanych(KontaDoZestObrotySalda konto, String waluta, string saldoDwustronne, Decimal?[] kwoty)
        {
            this.EksportujWierszDanych(konto, waluta, saldoDwustronne, kwoty, null);
        }

        /// <summary>
        /// Puts account, name, currency and the "SD" mark in columns 0–3 and the amounts from
        /// column 4 on. It then moves the data row counter on, so rows are written strictly in call
        /// order.
        /// </summary>
        private void EksportujWierszDanych(KontaDoZestObrotySalda konto, String waluta, string saldoDwustronne, Decimal?[] kwoty, XLStyle stylWiersza)
        {
            XLSheet sheet = this.excel.Sheets[NazwaArkuszaDanych];

            sheet[this.numerWierszaDane, 0].Value = konto.WyborKontoPrezentacja;
            sheet[this.numerWierszaDane, 1].Value = konto.NazwaKonta;
            sheet[this.numerWierszaDane, 2].Value = waluta;
            sheet[this.numerWierszaDane, 3].Value = saldoDwustronne;
            for (int i = 0; i < kwoty.Length; ++i)
            {
                // A null amount leaves the cell empty, unlike 0, which shows as 0.00.
                sheet[this.numerWierszaDane, i + 4].Value = kwoty[i];
            }

            if (!String.IsNullOrEmpty(saldoDwustronne))
            {
                // Any non-empty mark turns the whole row italic. The stylWiersza argument is not
                // applied here.
                sheet.Rows[this.numerWierszaDane].Style = this.stylSaldoDwustronne;
            }

            ++this.numerWierszaDane;
        }

        /// <summary>
        /// Two rows per value are used only for Salda TPKi together with an account whose
        /// JakieSaldo is "D". The TPK option keeps one row but swaps which amount is shown.
        /// </summary>
        private bool CzyWyswietlacPoDwaWierszeWartosci(KontaDoZestObrotySalda konto)
        {
            return (this.parametry.Salda == SaldaEnum.TPKi
                        && konto.DaneKonta.JakieSaldo == "D");
        }

        /// <summary>
        /// True only for the four function symbols listed. Any other symbol, including null, gives
        /// false.
        /// </summary>
        private Boolean EksportowacWyborKont()
        {
            bool wynik;
            string s = this.parametry.FunkcjaSymbol;
            if (s == "FK-EWObrotyK-02" || s == "FK-EWObrotyKD-03" || s == "FK-EWObrotyOB-01" || s == "FK-EWObrotyCIT-01")
            {
                wynik = true;
            }
            else
            {
                wynik = false;
            }

            return wynik;
        }

        /// <summary>
        /// Same test as EksportowacWyborKont but with three symbols, so FK-EWObrotyK-02 lists
        /// accounts but not documents.
        /// </summary>
        private Boolean EksportowacWyborDokumentow()
        {
            bool wynik;
            string s = this.parametry.FunkcjaSymbol;
            if (s == "FK-EWObrotyKD-03" || s == "FK-EWObrotyOB-01" || s == "FK-EWObrotyCIT-01")
            {
                wynik = true;
            }
            else
            {
                wynik = false;
            }

            return wynik;
        }

        /// <summary>
        /// Adds 20 pixels of padding before converting, so 110 px requested becomes 130 px. Every
        /// column width and the header height go through this.
        /// </summary>
        private int PixelsToTwips(double pixels)
        {
            return C1XLBook.PixelsToTwips(pixels + 20);
        }

        /// <summary>
        /// Builds the period text for one header column from the periods with that column number.
        /// It returns an empty string when the column has no periods or the function symbol is not
        /// listed. Month mode uses month names and years, and other modes use dates.
        /// </summary>
        private string DajOpisOkresuDlaKolumny(int nrKol, String funkcja, KolumnyOkresy[] kolumnyOkresy)
        {
            string opisOkresu = String.Empty;
            KolumnyOkresy[] okresyDla = kolumnyOkresy.Where(kolOkres => kolOkres.NrKol == nrKol).ToArray<KolumnyOkresy>();

            if (okresyDla.Length == 0)
            {
                return opisOkresu;
            }

            if (this.parametry.OkresRodzaj == OkresRodzajEnum.Miesiac)
            {
                // The earliest and latest months of the column give the range.
                RokMiesiac minOkres = okresyDla.Min(kolOkres => kolOkres.RokMiesiac);
                RokMiesiac maxOkres = okresyDla.Max(kolOkres => kolOkres.RokMiesiac);

                // Months 1–12 get Polish month names. Other values, for example special operator
                // periods, get the short period description instead.
                string opisMiesiacaMin = (1 <= minOkres.Miesiac && minOkres.Miesiac <= 12) ?
                   Dates.DajNazweMiesiacaPL((int)minOkres.Miesiac) : ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(minOkres.Miesiac);
                string opisMiesiacaMax = (1 <= maxOkres.Miesiac && maxOkres.Miesiac <= 12) ?
                    Dates.DajNazweMiesiacaPL((int)maxOkres.Miesiac) : ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(maxOkres.Miesiac);

                switch (funkcja)
                {
                    //BO no adnotation
                    case "BOObrotyWN":
                    case "BOObrotyMA":
                    case "BOSaldoWN":
                    case "BOSaldoMA":
                        opisOkresu = String.Empty;
                        break;

                    // Miesiac Rok
                    case "ObrotyWNMc":
                    case "ObrotyMAMc":
                    case "SaldoWNMc":
                    case "SaldoMAMc":
                        string opisMiesiaca = (1 <= minOkres.Miesiac && minOkres.Miesiac <= 12) ?
                            Dates.DajNazweMiesiacaPL((int)minOkres.Miesiac) : ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(minOkres.Miesiac);

                        // A single-month function uses the earliest month, for example "marzec
                        // 2020".
                        opisOkresu = opisMiesiaca + " " + minOkres.Rok;
                        break;

                    //  do (miesiac rok) %
                    case "ObrotyNarastWNBezBO":
                    case "ObrotyNarastMABezBO":
                    case "ObrotyNarastWNzBO":
                    case "ObrotyNarastMAzBO":
                    case "SaldoNarastWNBezBO":
                    case "SaldoNarastMABezBO":
                    case "SaldoNarastWNzBO":
                    case "SaldoNarastMAzBO":
                        // Cumulative functions show only the end of the range, for example "do
                        // czerwiec 2020".
                        opisOkresu = "do " + opisMiesiacaMax + " " + maxOkres.Rok;
                        break;

                    //od-(miesiac rok) do-(miesiac rok)
                    case "SaldoWNOkr":
                    case "SaldoMAOkr":
                    case "ObrotyWNOkr":
                    case "ObrotyMAOkr":
                        // Range functions show both ends, for example "od styczeń 2020 do marzec
                        // 2020".
                        opisOkresu = "od " + opisMiesiacaMin + " " + minOkres.Rok + " do " + opisMiesiacaMax + " " + maxOkres.Rok;
                        break;
                }
            }
            else
            {
                DateTime min, max;

                // For a report-wide period the start is the first day of the month of OkresDzien.
                // Otherwise it is the column's own start date from OkresyKolumny.
                if (this.parametry.OkresRaportu == OkresRaportuEnum.DlaRaportu)
                {
                    min = (new RokMiesiac(this.parametry.OkresDzien.Value)).PoczatekMiesiaca;
                }
                else
                {
                    // Columns are numbered from 1 and the array from 0, hence nrKol - 1. With no
                    // column entry or no start date, the start is DateTime.MinValue.
                    FKWartDomObrotyOkresy okresDomKol = this.parametry.OkresyKolumny[nrKol - 1];

                    if (okresDomKol != null && okresDomKol.wzrObrSaldaDomDataOd != null)
                    {
                        min = (DateTime)okresDomKol.wzrObrSaldaDomDataOd;
                    }
                    else
                    {
                        min = DateTime.MinValue;
                    }
                }

                // The end is the latest DataDo among the column's periods with CzyNaliczacMc
                // false. If there are none, the end equals the start.
                max = min;
                if (okresyDla.FirstOrDefault(ok => !ok.CzyNaliczacMc) != null)
                {
                    max = okresyDla.Where(ok => !ok.CzyNaliczacMc).Max(ok => ok.PrzedzialCzasu.DataDo.Value);

                }

                switch (funkcja)
                {
                    //BO no adnotation
                    case "BOObrotyWN":
                    case "BOObrotyMA":
                    case "BOSaldoWN":
                    case "BOSaldoMA":
                        opisOkresu = String.Empty;
                        break;

                    // Miesiac Rok
                    case "ObrotyWNMc":
                    case "ObrotyMAMc":
                    case "SaldoWNMc":
                    case "SaldoMAMc":
                    case "ObrotyNarastWNBezBO":
                    case "ObrotyNarastMABezBO":
                    case "ObrotyNarastWNzBO":
                    case "ObrotyNarastMAzBO":
                    case "SaldoNarastWNBezBO":
                    case "SaldoNarastMABezBO":
                    case "SaldoNarastWNzBO":
                    case "SaldoNarastMAzBO":
                        // Here single-month and cumulative functions both show only the end date.
                        opisOkresu = "do " + max.ToShortDateString();
                        break;

                    //od-(miesiac rok) do-(miesiac rok)
                    case "SaldoWNOkr":
                    case "SaldoMAOkr":
                    case "ObrotyWNOkr":
                    case "ObrotyMAOkr":
                        // For example, a start of 2020-01-01 and an end of 2020-03-31 give "od
                        // 01.01.2020 do 31.03.2020" under a Polish short date format.
                        opisOkresu = "od " + min.ToShortDateString() + " do " + max.ToShortDateString();
                        break;
                }
            }

            return opisOkresu;
        }
    }
}
