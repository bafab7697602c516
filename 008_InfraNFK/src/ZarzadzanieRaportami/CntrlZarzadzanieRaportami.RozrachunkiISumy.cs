/*
 * Builds display text for the stored default values of settlement report parameters and serves the
 * VAT aggregate sum screens. Parameter values arrive as strings, often with several parts joined
 * by '|'; each parameter symbol selects how those parts are split, parsed into enums, dates or
 * year-month pairs, and described. The VAT part reads templates and sum definitions into typed
 * datasets, refuses to add, change or delete templates flagged as installation entries, and writes
 * a definition with its child register and rate rows in one ITransakcjaBD scope. Several readers
 * take the period key from this.okres.okresO, so they act on the operator's current period set.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Globalization;
    using Infra.Bezpieczenstwo;
    using Infra.Formy;
    using Infra.Narzedzia;
    using Infra.Testy;
    using Infra.Typy;
    using Infra.XInfra;
    using Infra.XInfra.Wspolne;
    using Infra.NFK.EwidencjaVAT;
    using Infra.NFK.WprowadzanieDokumentow;
    using Infra.NFK.WprowadzanieDokumentow.Funkcje;

    public partial class CntrlZarzadzanieRaportami
    {
        #region SUM ZB VAT
        
        /// <summary>
        /// Chooses the description by parameter symbol; an unknown symbol and any exception thrown
        /// inside give "BŁĄD", so a malformed stored value shows an error text instead of breaking
        /// the grid.
        /// </summary>
        internal string DajOpisWartosciDomyslnejRozrGrid(string symbPar, string wartPar, string symbolFunkcji)
        {
            const char separator = '|';
            string[] opisUst;
            string errorRozrGrid = "BŁĄD";
            string opis = string.Empty;

            try
            {
                switch (symbPar)
                {
                    #region Filtrowanie kont rozrachunkowych przez podawanie fraz znakowych
                    // The phrase filters for settlement accounts are free text, so the stored
                    // value is shown as it is.
                    case "100Rozr01":
                    case "105Rozr01":
                    case "110Rozr01":
                    case "115Rozr01":
                        opis = wartPar;
                        break;
                    #endregion

                    #region Data księgowania VAT
                    case "200Rozr01":
                        // An empty value shows the book-date default, as the reports apply it.
                        opis = RodzajDatRozrEnumRozszerzenia.DajOpis(RodzajDatRozrEnumParser.Parse(String.IsNullOrEmpty(wartPar) ?
                            RodzajDatRozrEnumRozszerzenia.DajKod(RodzajDatRozrEnum.WgDatyKsiegowej) : wartPar));
                        break;
                    #endregion

                    #region Data dla pozycji księgowej rozrachunku
                    case "210Rozr01":
                        DateTime dataPozRozrWzorc;

                        // The date is parsed with the invariant culture but shown in the current
                        // culture's short format; an empty or unparsable value leaves the
                        // description empty.
                        if (!String.IsNullOrEmpty(wartPar) && !string.IsNullOrEmpty(wartPar) &&
                            DateTime.TryParse(wartPar, CultureInfo.InvariantCulture, DateTimeStyles.None, out dataPozRozrWzorc) == true)
                        {
                            opis = dataPozRozrWzorc.ToShortDateString();
                        }
                        break;
                    #endregion

                    #region Wzorzec selekcji rozrachunków
                    // An empty value falls back to the code of RozrachunkiZSaldemWOkresie before
                    // parsing, so the grid shows that default's description.
                    case "220Rozr01":
                        opis = WzorzecSelekcjiRozrEnumRozszerzenia.DajOpis(WzorzecSelekcjiRozrEnumParser.Parse(String.IsNullOrEmpty(wartPar)
                            ? WzorzecSelekcjiRozrEnumRozszerzenia.DajKod(WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemWOkresie) : wartPar));
                        break;
                    #endregion

                    #region Okresy
                    // An empty value leaves the description empty; otherwise the part count picks
                    // the format: two parts are dates, four parts are month and year pairs, and
                    // any other count gives an empty description.
                    case "230Rozr01":
                        if (string.IsNullOrEmpty(wartPar))
                            break;
                        opisUst = wartPar.Split(separator);

                        DateTime? wybDokOd = null,
                            wybDokDo = null;
                        RokMiesiac? wybDokOdRokMies = null,
                            wybDokDoRokMies = null;

                        if (opisUst.Length == 2)
                        {
                            DateTime dataTmp;

                            // A part that does not parse as a date stays null, so only the other
                            // bound is shown.
                            if (DateTime.TryParse(opisUst[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out dataTmp))
                                wybDokOd = dataTmp;

                            if (DateTime.TryParse(opisUst[1], CultureInfo.InvariantCulture, DateTimeStyles.None, out dataTmp))
                                wybDokDo = dataTmp;
                        }
                        else if (opisUst.Length == 4)
                        {
                            int wybDokOdRok,
                                wybDokOdMies;
                            int wybDokDoRok,
                                wybDokDoMies;

                            // The four-part form is month first, then year: "1|2023|3|2023"
                            // becomes from 2023/1 to 2023/3. Only the year is range-checked here,
                            // to 1..9999.
                            if (Int32.TryParse(opisUst[0], out wybDokOdMies) && Int32.TryParse(opisUst[1], out wybDokOdRok) &&
                                (wybDokOdRok >= 1 && wybDokOdRok <= 9999))
                                wybDokOdRokMies = new RokMiesiac(wybDokOdRok, wybDokOdMies);

                            if (Int32.TryParse(opisUst[2], out wybDokDoMies) && Int32.TryParse(opisUst[3], out wybDokDoRok) &&
                                (wybDokDoRok >= 1 && wybDokDoRok <= 9999))
                                wybDokDoRokMies = new RokMiesiac(wybDokDoRok, wybDokDoMies);
                        }

                        // Output is "od A do B", or just "od A" or "do B" when one bound is
                        // missing; the date pair is tried before the year-month pair.
                        if (wybDokOd != null || wybDokDo != null)
                        {
                            if (wybDokOd != null)
                                opis = "od " + wybDokOd.Value.ToShortDateString();

                            if (wybDokDo != null)
                            {
                                if (wybDokOd != null)
                                    opis += " ";

                                opis += "do " + wybDokDo.Value.ToShortDateString();
                            }
                        }
                        else if (wybDokOdRokMies != null || wybDokDoRokMies != null)
                        {
                            if (wybDokOdRokMies != null)
                                opis = "od " + ObsDokFunkcje.FUNOkresyOperatoraOkres(wybDokOdRokMies.Value.Rok, wybDokOdRokMies.Value.Miesiac);

                            if (wybDokDoRokMies != null)
                            {
                                if (wybDokOdRokMies != null)
                                    opis += " ";

                                opis += "do " + ObsDokFunkcje.FUNOkresyOperatoraOkres(wybDokDoRokMies.Value.Rok, wybDokDoRokMies.Value.Miesiac);
                            }
                        }

                        break;
                    #endregion

                    #region Wybór dokumentów
                    case "300Rozr01":
                        // Empty segments are dropped, each remaining code is parsed to a document
                        // status and the descriptions are joined one per line; a null value throws
                        // and ends as "BŁĄD".
                        opisUst = wartPar.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                        opisUst = opisUst.Select(wartosc => StatusDokumentowEnumRozszerzenia.DajOpis(StatusDokumentowEnumParser.Parse(wartosc))).ToArray();
                        opis = String.Join(Environment.NewLine, opisUst);
                        break;
                    // An empty value defaults to the Wprowadzany code. For WgDefinicji the value
                    // must have at least three parts, e.g. "code|a|b" gives "description: a|b";
                    // fewer parts throw and end as "BŁĄD".
                    case "310Rozr01":
                        opisUst = (string.IsNullOrEmpty(wartPar) ? WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany) : wartPar)
                            .Split(separator);

                        WyborDokumentowMetodaEnum wybDokMetoda = WyborDokumentowMetodaEnumParser.Parse(opisUst[0]);

                        opis = WyborDokumentowMetodaEnumRozszerzenia.DajOpis(wybDokMetoda);

                        if (wybDokMetoda == WyborDokumentowMetodaEnum.WgDefinicji)
                            opis += ": " + opisUst[1] + separator + opisUst[2];

                        break;
                    #endregion

                    #region Wybór kont
                    // Same layout as the document selection above: method code first, and for
                    // WgDefinicji two more parts rejoined with '|'.
                    case "320Rozr01":
                        opisUst = (string.IsNullOrEmpty(wartPar) ? WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany)
                            : wartPar).Split(separator);

                        WyborKontMetodaEnum wybKontMetoda = WyborKontMetodaEnumParser.Parse(opisUst[0]);

                        opis = WyborKontMetodaEnumRozszerzenia.DajOpis(wybKontMetoda);

                        if (wybKontMetoda == WyborKontMetodaEnum.WgDefinicji)
                            opis += ": " + opisUst[1] + separator + opisUst[2];

                        break;
                    #endregion

                    #region Selekcja obcych/własnych
                    // Same layout again, for the own/foreign selection method.
                    case "330Rozr01":
                        opisUst = (string.IsNullOrEmpty(wartPar) ? WyborObEwMetodaEnumRozszerzenia.DajKod(WyborObEwMetodaEnum.Wprowadzany)
                            : wartPar).Split(separator);

                        WyborObEwMetodaEnum wybObEwMetoda = WyborObEwMetodaEnumParser.Parse(opisUst[0]);

                        opis = WyborObEwMetodaEnumRozszerzenia.DajOpis(wybObEwMetoda);

                        if (wybObEwMetoda == WyborObEwMetodaEnum.WgDefinicji)
                            opis += ": " + opisUst[1] + separator + opisUst[2];

                        break;
                    #endregion

                    #region Statusy rozliczenia
                    case "400Rozr01":

                        StatusRozliczeniaEnum[] statusyRozliczenia;

                        // An empty value means no filter, so all three settlement statuses are
                        // listed.
                        if (string.IsNullOrEmpty(wartPar))
                            statusyRozliczenia = new[] { StatusRozliczeniaEnum.Nierozliczone,
                                StatusRozliczeniaEnum.Rozliczone, StatusRozliczeniaEnum.RozliczoneCzesciowo };
                        else
                        {
                            opisUst = wartPar.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                            statusyRozliczenia = opisUst.Select(wartosc => StatusRozliczeniaEnumParser.Parse(wartosc)).ToArray();
                        }

                        opis = String.Join(Environment.NewLine, statusyRozliczenia.Select(s => StatusRozliczeniaEnumRozszerzenia.DajOpis(s)));
                        break;
                    #endregion

                    #region Poziom kont
                    case "600Rozr01":
                        // The value must be "kind|level"; a missing or non-numeric level throws
                        // and ends as "BŁĄD", and a kind other than the two handled below also
                        // gives "BŁĄD".
                        opisUst = wartPar.Split(separator);

                        PoziomKontEnum poziomKontEnum = PoziomKontEnumParser.Parse(opisUst[0]);
                        int poziomKont = int.Parse(opisUst[1]);

                        switch (poziomKontEnum)
                        {
                            case PoziomKontEnum.KontaDoPoziomu:
                                opis = "Do poziomu: " + DajOpisPoziomKont(poziomKont);
                                break;
                            case PoziomKontEnum.KontaTylkoZPoziomu:
                                opis = "Tylko z poziomu: " + DajOpisPoziomKont(poziomKont);
                                break;
                            default:
                                opis = errorRozrGrid;
                                break;
                        }

                        break;
                    #endregion

                    #region Uporządkowanie
                    // Each ordering parameter builds its lookup key from symbolFunkcji plus a
                    // fixed suffix that names the report section, and hands it with the stored
                    // value to DajOpisWartosciDomyslnejUporzadkowania.
                    case "700Rozr01":
                        opis = DajOpisWartosciDomyslnejUporzadkowania(wartPar, symbolFunkcji + "/RAP_FAKTUR");
                        break;
                    case "705Rozr01":
                        opis = DajOpisWartosciDomyslnejUporzadkowania(wartPar, symbolFunkcji + "/RAP_ZAPLAT");
                        break;
                    case "710Rozr01":
                        opis = DajOpisWartosciDomyslnejUporzadkowania(wartPar, symbolFunkcji + "/KSIEGOWO");
                        break;
                    case "715Rozr01":
                        opis = DajOpisWartosciDomyslnejUporzadkowania(wartPar, symbolFunkcji + "/RAPORT");
                        break;
                    #endregion

                    default:
                        opis = errorRozrGrid;
                        break;
                }
            }
            catch
            {
                // The catch takes every exception, including parse failures and index errors from
                // too few '|' parts.
                opis = errorRozrGrid;
            }

            return opis;
        }
        
        /// <summary>
        /// Refills the period table for the current period set. If the first period is not among
        /// the loaded rows, it is inserted at the top, and every row then gets its display columns.
        /// </summary>
        internal void DajOkresySprawDlaWartosciDomyslnychRozr(DSWartosciDomyslneRozr.FKOkresySprawozdawczeDataTable dt, bool dodacMinimalnyOkres)
        {
            // Clearing first keeps rows from an earlier call out of the new list.
            dt.Clear();

            FKOkresySprawozdawcze.DajWszystkoOkresOSkrot(this.okres.okresO, dt);
            
            FKOkresySprawozdawcze okresPoczatku = FKOkresySprawozdawcze.DajPierwszyOkres();

            // A period is matched by year and month together; okresPoczatku being null skips the
            // insert.
            if (okresPoczatku != null && dt.Any(okr => okr.Rok == okresPoczatku.rok && okr.Mies == okresPoczatku.mies) == false)
            {
                DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow nowyrow = dt.NewFKOkresySprawozdawczeRow();
                nowyrow.Rok = (short)okresPoczatku.rok;
                nowyrow.Mies = (short)okresPoczatku.mies;
                nowyrow.Status = okresPoczatku.status;

                // InsertAt index 0 places the first period at the head of the list rather than at
                // its end.
                dt.Rows.InsertAt(nowyrow, 0);
            }

            foreach (DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow row in dt)
            {
                row.CustRokMies = ObsDokFunkcje.FUNOkresyOperatoraOkres(row.Rok, row.Mies);
                row.CustOpis = ObsDokFunkcje.FUNOkresyOperatoraOpis(row.Mies);
            }

            // AcceptChanges marks the loaded, inserted and edited rows as unchanged, so the table
            // holds no pending changes after the fill.
            dt.AcceptChanges();
        }

        #region Wykaz operacji VAT
        public void DajWykazOperacjiVAT(DSWykazOperajiVAT ds)
        {
            // Cleared before loading so repeated calls do not stack rows.
            ds.FKVatSymbOperacji.Clear();
            FKVatSymbOperacji.DajWszystko(ds);
        }
        #endregion

        #region Sumy zbiorcze VAT - metody ogólne

        public FKVatSumyWzorzec DajVatSumyWzorzec(int okresO, int rokObOd, int miesObOd, string wzorzecSumyVat)
        {
            return FKVatSumyWzorzec.DajObiekt(okresO, rokObOd, miesObOd, wzorzecSumyVat);
        }

        /// <summary>
        /// Clears both tables and reloads templates and definitions for the operator's current
        /// period set.
        /// </summary>
        public void DajVatSumyWzorceIDef(DSSumyZbiorczeVAT ds)
        {
            ds.FKVatSumyWzorzec.Clear();
            ds.FKVatSumy.Clear();

            int okresO = this.okres.okresO;

            FKVatSumyWzorzec.DajWszystkoOkresO(okresO, ds);
            FKVatSumy.DajWszystkoOkresO(okresO, ds);
        }

        /// <summary>
        /// Unlike DajVatSumyWzorceIDef this does not clear the tables first, and it uses the okresO
        /// passed in. After loading, it fills the descriptive columns of the sums and rate rows.
        /// </summary>
        public void DajVatSumyDSWybor(int okresO, DSSumyZbiorczeVATWybor ds)
        {
            FKVatSumyWzorzec.DajWszystkoOkresO(okresO, ds);
            FKVatSumy.DajWszystkoOkresO(okresO, ds);
            FKRejVatSumyStawki.DajWszystkoOkresO(okresO, ds);

            foreach (DSSumyZbiorczeVATWybor.FKVatSumyRow row in ds.FKVatSumy)
            {
                // The stored VAT-kind code is parsed to JakiVATEnum so its description can be
                // shown.
                JakiVATEnum jakiVAT = JakiVATEnumParser.Parse(row.JakiVat);
                row.CustJakiVat = JakiVATEnumRozszerzenia.DajOpis(jakiVAT);
            }

            foreach (DSSumyZbiorczeVATWybor.FKRejVatSumyStawkiRow row in ds.FKRejVatSumyStawki)
            {
                // The '|'-joined rate list is shown comma-separated, e.g. "a|b|c" becomes "a, b,
                // c".
                row.CustWybraneStawki = String.Join(", ", row.WybraneStawkiVat.Split('|'));
            }
        }

        /// <summary>
        /// Templates flagged as installation entries cannot be added; reading .Value throws when
        /// the flag is null.
        /// </summary>
        public void DopiszVatSumyWzorzec(FKVatSumyWzorzec wzorzec)
        {
            if (wzorzec.czyWpisInstalacyjny.Value)
                throw new ArgumentException("Nie mozna dopisac wzorca oznaczonego jako wpis instalacyjny");

            wzorzec.Dopisz();
        }

        /// <summary>
        /// The same installation-entry guard blocks changes.
        /// </summary>
        public void ZmienVatSumyWzorzec(FKVatSumyWzorzec wzorzec)
        {
            if (wzorzec.czyWpisInstalacyjny.Value)
                throw new ArgumentException("Nie zmienic wzorca oznaczonego jako wpis instalacyjny");

            wzorzec.Modyfikuj();
        }

        /// <summary>
        /// The same guard blocks deletes.
        /// </summary>
        public void UsunVatSumyWzorzec(FKVatSumyWzorzec wzorzec)
        {
            if (wzorzec.czyWpisInstalacyjny.Value)
                throw new ArgumentException("Nie usunac wzorca oznaczonego jako wpis instalacyjny");

            wzorzec.Usun();
        }
        #endregion

        #region Sumy zbiorcze VAT - metody dla definicji sumy

        /// <summary>
        /// Writes the header row ds.FKVatSumy[0], then every register row and every rate row,
        /// inside one transaction scope. ZatwierdzPrzyDispose is called only after all inserts, so
        /// an exception from any insert leaves the scope before that call.
        /// </summary>
        public void DopiszVatSumyDef(DSSumyZbiorczeVATDM ds)
        {
            using (ITransakcjaBD tran = IoC.DajObiekt<ITransakcjaBD>())
            {
                FKVatSumy.DataRow2FKVatSumy(ds.FKVatSumy[0]).Dopisz();

                foreach (DSSumyZbiorczeVATDM.FKRejVatSumyRow row in ds.FKRejVatSumy)
                {
                    FKRejVatSumy.DataRow2FKRejVatSumy(row).Dopisz();
                }

                foreach (DSSumyZbiorczeVATDM.FKRejVatSumyStawkiRow row in ds.FKRejVatSumyStawki)
                {
                    FKRejVatSumyStawki.DataRow2FKRejVatSumyStawki(row).Dopisz();
                }

                tran.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Replaces a sum definition's children in a fixed order inside one transaction: tax form
        /// position links to this sum are cleared, the old register and rate rows are deleted, the
        /// header is modified, the new rows are inserted, and the new links are set. The links are
        /// cleared before the rate rows are deleted and reset only after the new rows exist.
        /// </summary>
        public void ZmienVatSumyDef(DSSumyZbiorczeVATDM ds, DSSumyZbiorczeZmianaStawek przenumerowanie)
        {
            using (ITransakcjaBD tran = IoC.DajObiekt<ITransakcjaBD>())
            {
                DSSumyZbiorczeVATDM.FKVatSumyRow defRow = ds.FKVatSumy[0];

                // Without a supplied mapping, the change is refused when
                // SprawdzCzySaZmianySumowaniaStawekVatWplywajaceNaFormularzePodatkowe reports an
                // effect on tax forms; otherwise the mapping is built from the dataset.
                if (przenumerowanie == null)
                {
                    if (SprawdzCzySaZmianySumowaniaStawekVatWplywajaceNaFormularzePodatkowe(ds))
                        throw new InvalidOperationException("Nie można zmienić definicji sumy zbiorczej z powodu powiązania w funkcji defnicji słownika formularzy podatkowych");

                    //1. stwórz obiekt przenumerowanie i wypelnij go
                    przenumerowanie = SumyZbiorczeDajDSZmianeStawekFormularzyPodatkowych(ds);
                }

                //2. przenumeruj wszystko co jest w definicjach form pod
                foreach (DSSumyZbiorczeZmianaStawek.ZmianaStawekRow row in przenumerowanie.ZmianaStawek)
                {
                    // Each affected tax form position is found by period set, declaration symbol,
                    // year, form number and field name, and its link to the rate sum is set to
                    // null.
                    FKFormularzePodatkowePozDef pozycjaDef = FKFormularzePodatkowePozDef.DajObiekt(row.OkresO, row.SymbolDeklaracji, row.Rok, row.NumerWzoru,
                        row.NazwaPola);

                    pozycjaDef.lpSumyWgStawek = null;
                    pozycjaDef.Modyfikuj();
                }

                //3. usun slowniki
                FKRejVatSumy.UsunWszystkoDlaSumy(
                    defRow.OkresO, defRow.RokObOd, defRow.McObOd, defRow.WzorzecSumyVat, defRow.SySumyVat);
                // Both child tables are emptied for the full key of the sum: period set, start
                // year, start month, template and sum symbol.
                FKRejVatSumyStawki.UsunWszystkoDlaSumy(
                   defRow.OkresO, defRow.RokObOd, defRow.McObOd, defRow.WzorzecSumyVat, defRow.SySumyVat);

                // The header is updated after the old children are removed and before the new ones
                // are written.
                FKVatSumy.DataRow2FKVatSumy(defRow).Modyfikuj();
                
                //4. dopisz nowe

                foreach (DSSumyZbiorczeVATDM.FKRejVatSumyRow row in ds.FKRejVatSumy)
                {
                    FKRejVatSumy.DataRow2FKRejVatSumy(row).Dopisz();
                }

                foreach (DSSumyZbiorczeVATDM.FKRejVatSumyStawkiRow row in ds.FKRejVatSumyStawki)
                {
                    FKRejVatSumyStawki.DataRow2FKRejVatSumyStawki(row).Dopisz();
                }

                //5. modyfikuj definicje form pod
                foreach (DSSumyZbiorczeZmianaStawek.ZmianaStawekRow row in przenumerowanie.ZmianaStawek)
                {
                    // Only rows with a new number get a link again; rows where it is null keep the
                    // null set in step 2.
                    if (!row.IsLpStawekNoweNull())
                    {
                        FKFormularzePodatkowePozDef pozycjaDef = FKFormularzePodatkowePozDef.DajObiekt(row.OkresO, row.SymbolDeklaracji, row.Rok, row.NumerWzoru, row.NazwaPola);
                        pozycjaDef.lpSumyWgStawek = row.LpStawekNowe;
                        pozycjaDef.Modyfikuj();
                    }
                }
                
                tran.ZatwierdzPrzyDispose();
            }
        }

        public void UsunVatSumyDef(FKVatSumy sumy)
        {
            // Deletes through the object itself; this method adds no installation-entry check.
            sumy.Usun();
        }

        /// <summary>
        /// Copies the sum into a new header row, storing jakiVat as its ToString text, then loads
        /// the register and rate rows for the same five-part key. Each .Value throws if that field
        /// is null.
        /// </summary>
        public void DajVatSumyDefDlaSumy(FKVatSumy sumy, DSSumyZbiorczeVATDM ds)
        {
            ds.FKVatSumy.AddFKVatSumyRow(
                (short)sumy.okresO.Value, (short)sumy.rokObOd.Value, (short)sumy.mcObOd.Value, sumy.wzorzecSumyVat, sumy.sySumyVat,
                sumy.jakiVat.Value.ToString(), (short)sumy.lpSumyKolPrezent.Value, sumy.nzSumy, sumy.wyborDokWgJakie, sumy.jakSumyWgStawekVat,
                sumy.czyWpisInstalacyjny.Value, sumy.operZaloz, sumy.dataCzasZaloz.Value, sumy.oper, sumy.dataCzas.Value);

            FKRejVatSumy.DajWszystkoDlaSumy(sumy.okresO.Value, sumy.rokObOd.Value, sumy.mcObOd.Value, sumy.wzorzecSumyVat, sumy.sySumyVat, ds);
            FKRejVatSumyStawki.DajWszystkoDlaSumy(sumy.okresO.Value, sumy.rokObOd.Value, sumy.mcObOd.Value, sumy.wzorzecSumyVat, sumy.sySumyVat, ds);
        }

        public int DajVatSumyNastepnyNrKolPrez(FKVatSumyWzorzec wzorzec, JakiVATEnum jakiVat)
        {
            // The next presentation number is taken within one template and one VAT kind.
            return FKVatSumy.DajNastepnyNrKolejnyPrez(wzorzec.okresO.Value, wzorzec.rokObOd.Value, wzorzec.mcObOd.Value, wzorzec.wzorzecSumyVat, jakiVat);
        }

        public bool CzyIstniejeVatSumyNastepnyNrKolPrez(FKVatSumyWzorzec wzorzec, JakiVATEnum jakiVat, int nrKolPrez, string sySumyDoPominiecia)
        {
            // Checks whether the presentation number is taken within the template and VAT kind;
            // sySumyDoPominiecia is passed on with the other arguments.
            return FKVatSumy.CzyIstniejeNrKolejnyPrez(wzorzec.okresO.Value, wzorzec.rokObOd.Value, wzorzec.mcObOd.Value, wzorzec.wzorzecSumyVat, jakiVat,
                nrKolPrez, sySumyDoPominiecia);
        }

        public bool CzyIstniejeSymbolVatSumyDef(FKVatSumyWzorzec wzorzec, string symbol)
        {
            // Checks whether the sum symbol exists under the template's key.
            return FKVatSumy.CzyIstnieje(wzorzec.okresO.Value, wzorzec.rokObOd.Value, wzorzec.mcObOd.Value, wzorzec.wzorzecSumyVat, symbol);
        }

        /// <summary>
        /// Fills three display columns of a register row from its codes without touching its key or
        /// data columns.
        /// </summary>
        public void VatSumyRejVatUzupelnijKolumnyOpisowe(DSSumyZbiorczeVATDM.FKRejVatSumyRow defRow)
        {
            WybDokPozDokVatWgEnum wyborWgJaki = WybDokPozDokVatWgEnumParser.Parse(defRow.WyborDokWg);

            // The selection basis is shown as the code followed by its description.
            string wyborDokVatWgOpis = defRow.WyborDokWg + " " + WybDokPozDokVatWgEnumRozszerzenia.DajOpis(wyborWgJaki);

            string wyborDokRodzaj;
            string wykorDokKluczOpis;

            // "M" and "L" show the single key, "P" shows the range as "from - to", e.g. "A - Z";
            // any other code puts an error text in both columns.
            switch (defRow.WyborDokRodzDef)
            {
                case "M":
                    wyborDokRodzaj = "M - Maska";
                    wykorDokKluczOpis = defRow.WyborDokKlucz;
                    break;
                case "P":
                    wyborDokRodzaj = "P - Przedział";
                    wykorDokKluczOpis = String.Format("{0} - {1}", defRow.WyborDokKluczOd, defRow.WyborDokKluczDo);
                    break;
                case "L":
                    wyborDokRodzaj = "L - Wybór z listy";
                    wykorDokKluczOpis = defRow.WyborDokKlucz;
                    break;
                default:
                    wyborDokRodzaj = "BŁĄD rodzaju definicji";
                    wykorDokKluczOpis = "BŁĄD rodzaju definicji";
                    break;
            }

            defRow.CustWyborDokRodzDefOpis = wyborDokRodzaj;
            defRow.CustWyborDokKluczOpis = wykorDokKluczOpis;
            defRow.CustWyborDokWgOpis = wyborDokVatWgOpis;
        }

        /// <summary>
        /// Clears the table, then refuses a definition whose wyborDokWgJakie holds neither the
        /// register-kind code nor the register-list code. Since the clear comes first, the table is
        /// empty even when the call throws.
        /// </summary>
        public void DajDokumentyWgDefinicjiVAT(FKVatSumy wyborDokVAT, DSWybDokVat.WyborDokVatDataTable dt)
        {
            dt.Clear();

            if (!wyborDokVAT.wyborDokWgJakie.Contains(WybDokPozDokVatWgEnumRozszerzenia.DajKod(WybDokPozDokVatWgEnum.RodzajuRejestrow))
                && !wyborDokVAT.wyborDokWgJakie.Contains(WybDokPozDokVatWgEnumRozszerzenia.DajKod(WybDokPozDokVatWgEnum.WykazuRejestrow)))
                throw new InvalidOperationException("Definicja nie zawiera wyboru wg rodzajów rejestrów ani wg rejestrów");

            // The documents for the definition's full key are loaded into the cleared table.
            FKDowNag.WyborDokumentowVATWybierzDoDataTable(wyborDokVAT.okresO.Value, wyborDokVAT.rokObOd.Value, wyborDokVAT.mcObOd.Value,
                wyborDokVAT.wzorzecSumyVat, wyborDokVAT.sySumyVat, true, dt);
        }

        /// <summary>
        /// Accepts a definition whose wyborDokWgJakie holds the VAT position code or the
        /// register-list code, and returns the position keys for the definition's full key.
        /// </summary>
        public string[] DajDokumentyWgDefinicjiVATPozycjeEwidencjiVAT(FKVatSumy wyborDokVAT)
        {
            if (!wyborDokVAT.wyborDokWgJakie.Contains(WybDokPozDokVatWgEnumRozszerzenia.DajKod(WybDokPozDokVatWgEnum.PozycjeEwidencjiVAT))
                && !wyborDokVAT.wyborDokWgJakie.Contains(WybDokPozDokVatWgEnumRozszerzenia.DajKod(WybDokPozDokVatWgEnum.WykazuRejestrow)))
                throw new InvalidOperationException("Definicja nie zawiera wyboru wg pozycji ewidencji VAT");

            return FKPozEwidencjiVat.DajKluczeWgWyborDokumentowVAT(
                wyborDokVAT.okresO.Value, wyborDokVAT.rokObOd.Value, wyborDokVAT.mcObOd.Value,
                wyborDokVAT.wzorzecSumyVat, wyborDokVAT.sySumyVat);
        }

        /// <summary>
        /// Copies the period and printing settings of the VAT register parameters into a new
        /// aggregate sum parameter object.
        /// </summary>
        public ParametrySumyZbiorczeVAT DajParametrySumyZbiorczeZParametrowEwVAT(ParametryEwVAT parametryEwVat)
        {
            var parametry = new ParametrySumyZbiorczeVAT();

            parametry.OkresRodzaj = parametryEwVat.OkresRodzaj;
            parametry.OkresOkres = parametryEwVat.OkresOkres;
            parametry.OkresKwartal = parametryEwVat.OkresKwartal;
            parametry.OkresMiesiacOd = parametryEwVat.OkresMiesiacOd;
            parametry.OkresMiesiacDo = parametryEwVat.OkresMiesiacDo;
           
            // The arrays are cloned, so later edits to either parameter object's arrays do not
            // change the other; a null array stays null.
            parametry.StatusDokumentow = parametryEwVat.StatusDokumentow != null ? (StatusDokumentowEnum[])parametryEwVat.StatusDokumentow.Clone() : null;
            parametry.WariantWydruku = parametryEwVat.WariantWydruku;
            parametry.StatusyVAT = parametryEwVat.StatusyVAT != null ? (StatusVATEnum[])parametryEwVat.StatusyVAT.Clone() : null;

            return parametry;
        }

        #region Sumy zbiorcze VAT - grid
        /// <summary>
        /// Only the three shared VAT symbols are described, through
        /// DajOpisWartosciDomyslnejEwVATGrid; any other symbol gives null rather than an empty
        /// string, and an exception gives "BŁĄD".
        /// </summary>
        internal string DajOpisWartosciDomyslnejSumyZbiorczeVATGrid(string symbPar, string wartPar, string symbolFunkcji)
        {
            string errorSumyZbiorczeVATGrid = "BŁĄD";
            string opis = String.Empty;

            try
            {
                if (new string[] { "200VAT01", "300VAT01", "330VAT01" }.Contains(symbPar))
                {
                    opis = this.DajOpisWartosciDomyslnejEwVATGrid(symbPar, wartPar, symbolFunkcji);
                }
                else
                {
                    opis = null;
                }
            }
            catch
            {
                opis = errorSumyZbiorczeVATGrid;
            }

            return opis;
        }

        #endregion
        
        /// <summary>
        /// Output VAT takes register kinds with codes '1' and '3'; any other value, including input
        /// VAT, takes '2' and '3', so kind '3' is offered for both.
        /// </summary>
        internal KodOpis[] DajRodzajeRejestruDoWyboruDokVat(JakiVATEnum jakiVat)
        {
            if (jakiVat == JakiVATEnum.VatNalezny)
                return
                    FKRejestryRodzaje.DajWszystkoSkrotOkresOJakVat(this.okres.okresO, '1').Concat(
                        FKRejestryRodzaje.DajWszystkoSkrotOkresOJakVat(this.okres.okresO, '3')
                    ).ToArray();
            else
                return
                    FKRejestryRodzaje.DajWszystkoSkrotOkresOJakVat(this.okres.okresO, '2').Concat(
                        FKRejestryRodzaje.DajWszystkoSkrotOkresOJakVat(this.okres.okresO, '3')
                    ).ToArray();
        }

        /// <summary>
        /// Print kind names for the VAT reconciliation reports.
        /// </summary>
        public static readonly string[] RodzajeWydrukowUzgadanienieVAT = new string[] {
            "KontaRej", "KontaFak"
        };

        /// <summary>
        /// Print kind names for the VAT register reports.
        /// </summary>
        public static readonly string[] RodzajeWydrukowEwidencjaVAT = new string[] {
            "VatFaktury", "VatRej", "VatRdRej"
        };

        /// <summary>
        /// Maps the VAT kind to filter flags for the rate table: output VAT sets sprzedaz, input
        /// VAT sets zakup, and null sets neither; przychodowa is null in every case. The table is
        /// cleared before the reload.
        /// </summary>
        internal void DajStawkiVATDoPodsumowanSumyZbiorczeVAT(JakiVATEnum? jakiVat, DSSumyZbiorczeVATDM ds)
        {
            bool? sprzedaz = null;
            bool? zakup = null;
            bool? przychodowa = null;

            if (jakiVat != null)
            {
                if (jakiVat == JakiVATEnum.VatNalezny)
                    sprzedaz = true;
                else if (jakiVat == JakiVATEnum.VatNaliczony)
                    zakup = true;
            }

            ds.XTabVat.Clear();
            XTabVat.DajWszystkoOkresO(sprzedaz, zakup, przychodowa, ds, this.okres.okresO);
        }

        #endregion
        #endregion

        /// <summary>
        /// Delegates to the upr field, passing the string through unchanged.
        /// </summary>
        private string DajOpisUzytkownika(String s)
        {
            return upr.DajOpisUzytkownika(s);
        }
    }
}
