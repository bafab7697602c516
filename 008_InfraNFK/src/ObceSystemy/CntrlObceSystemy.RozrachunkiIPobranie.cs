/*
 * Turns data imported from external systems into accounting entries and their settlement records.
 * PobranieTXTWsadowo drives the batch import: it collects every file under a folder, loads the
 * period's document groups and VAT tables into one DSObceSystemy dataset, reads the files,
 * recalculates VAT rounding per rate through PoprawVAT, saves the dataset and renames the imported
 * files. UruchomSchematPLN feeds position amounts into a posting scheme in PLN through Generator.
 * SprawdzIUtworzRDekrety adds a missing settlement row for each side of a decree whose account is
 * a settlement account. The instance fields upr, okres and oknoRodzica are shared with the rest of
 * the partial class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Pomocnicze;
using Infra.NFK.SchematyDekretacji.WykonanieSchematow;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    public partial class CntrlObceSystemy
    {
        //Uruchomienie dodanego schematu dekretacji w PLN
        private void UruchomSchematPLN(DSObceSystemy ds, int okresO, string sySchematu, string nrDok, string nrPary, DateTime dataWys, string dekretTresc, DateTime? dataPlatnosci)
        {
            // dsKwoty collects one Kwoty row per qualifying position, and the generator receives
            // it together with the summed amount.
            DSWykonanieSchematow dsKwoty = new DSWykonanieSchematow();
            FKSchematyWykaz schemat = FKSchematyWykaz.DajObiekt(okresO, sySchematu);
            const Boolean czyWezNrDok = false;
            String nrDokument = nrDok;
            DateTime dataWystawienia = dataWys;
            Boolean czyRozrTranWybrano;
            Char rozrachTranWybranej = '\0';
            // A settlement type counts as chosen whenever the scheme names one, even if the lookup
            // below returns null; rozrachTranWybranej then stays '\0', and the later branch treats
            // it like any type other than N or Z.
            if (schemat.syRozrachTran != null && schemat.syRozrachTran != "")
            {
                czyRozrTranWybrano = true;
                FKRozrachTran rozrachTran = FKRozrachTran.DajObiekt(okresO, schemat.syRozrachTran);
                if (rozrachTran != null)
                {
                    rozrachTranWybranej = rozrachTran.rozrachTran;
                }
            }
            else
            {
                czyRozrTranWybrano = false;
            }
            Int32 dnZap = 0;
            // The year-1 dates and zero days are the values passed on when no settlement type is
            // chosen.
            DateTime dtPlat = new DateTime(1, 1, 1);
            DateTime dtZap = new DateTime(1, 1, 1);
            if (czyRozrTranWybrano)
            {
                // For types N and Z the payment date becomes a term, and the days count is its
                // difference from the issue date: an issue on the 1st and a payment on the 15th of
                // the same month gives 14. Any other type passes the payment date as the
                // payment-made date instead. In both branches dataPlatnosci must have a value, or
                // .Value throws InvalidOperationException.
                if (rozrachTranWybranej == 'N' || rozrachTranWybranej == 'Z')
                {
                    dnZap = dataPlatnosci.Value.Subtract(dataWys).Days;
                    dtPlat = dataPlatnosci.Value;
                }
                else
                {
                    dtZap = dataPlatnosci.Value;
                }
            }
            foreach (DSObceSystemy.XIPozDoDRow xrow in ds.XIPozDoD)
            {
                // A position becomes an amount only if it has neither a WN nor an MA account, has
                // a non-blank Indeks and has a Kwota1. Positions that already carry accounts are
                // left out of the scheme.
                if ((xrow.IsKontoWNNull() || String.IsNullOrWhiteSpace(xrow.KontoWN)) &&
                    (xrow.IsKontoMANull() || String.IsNullOrWhiteSpace(xrow.KontoMA)) &&
                    !String.IsNullOrWhiteSpace(xrow.Indeks) && !xrow.IsKwota1Null())
                {
                    DSWykonanieSchematow.KwotyRow kwotyRow = dsKwoty.Kwoty.NewKwotyRow();

                    // The classification key joins document kind, system number and Indeks with no
                    // separator.
                    kwotyRow.SyKlasyfPoz = xrow.RodzajDokumentow + xrow.NrSystemu + xrow.Indeks;
                    kwotyRow.KwotaPln = xrow.Kwota1;
                    dsKwoty.Kwoty.AddKwotyRow(kwotyRow);
                }
            }
            // Summing an empty table gives 0, and that zero is then passed as every currency
            // amount.
            Decimal sumaKwot = dsKwoty.Kwoty.Sum(k => k.KwotaPln);
            //Parametry dekretowania
            String nrPar = nrPary; //numer w parze w grupie tranzakcji dla danego dokumentu
            String dekretT = dekretTresc;
            Boolean czyWstepny = false;
            String nazwaWaluty;
            DateTime dataKursu;
            Decimal kursPrzelicznika1;
            Decimal kwotaWaluty1;
            Decimal kwotaWalutyBaz1;
            //druga waluta i kwota
            String nazwaWaluty2;
            DateTime dataKursu2;
            Decimal wal2kurs;
            Decimal wal2wal;
            Decimal wal2walBazowa;
            Int32 kursL;
            Int32 kursM;
            VDaneWalutowe daneWalutowe;
            // Both currencies are PLN at rate 1 with multipliers of 1, so the amounts in currency
            // and in base currency are both the plain sum.
            nazwaWaluty = "PLN";
            dataKursu = DateTime.Today;
            kursPrzelicznika1 = 1.0m;
            kwotaWaluty1 = sumaKwot;
            kwotaWalutyBaz1 = sumaKwot;
            nazwaWaluty2 = "PLN";
            dataKursu2 = DateTime.Today;
            wal2kurs = 1.0m;
            wal2wal = sumaKwot;
            wal2walBazowa = sumaKwot;
            kursL = 1;
            kursM = 1;
            daneWalutowe = new VDaneWalutowe(nazwaWaluty, dataKursu, kursPrzelicznika1, kursL, nazwaWaluty2, wal2kurs, kursM);
            // Generator is built from the scheme symbol and the instance fields upr and okres, not
            // from the okresO argument. The call then starts the scheme run with everything
            // gathered above.
            Generator generator = new Generator(sySchematu, upr, okres);
            generator.GeneratorOknoSchematStart(
                dsKwoty, schemat, czyWezNrDok, czyWstepny, dekretT, dnZap, nrPar, dtPlat,
                daneWalutowe, nrDokument, dataWystawienia, dtZap, czyRozrTranWybrano, rozrachTranWybranej,
                kwotaWalutyBaz1, kwotaWaluty1, wal2walBazowa, "");
        }

        /// <summary>
        /// Generuj RDekrety - rozrachunki dla dekretów w zależności od planu kont, wykorzystaj NrPary.
        /// </summary>
        /// <param name="dekretZrodloDict">Kolekcja Klucz - z jakiego dekretu stworzono dekret w dsDowod, Wartość - dane ze źródła</param>
        private void SprawdzIUtworzRDekrety(int okresO, DSFKObslugaDowodu dsDowod, XIDokDoD xdod, int? dokLp, string sySchematu, Dictionary<DSFKObslugaDowodu.FKDekretyRow, DSDekretacjaObce.XIPozDoDRow> dekretZrodloDict)
        {
            // pobranie danych wspólnych

            // plan kont
            PlanKontSzukanie pkSzuk = new PlanKontSzukanie(okresO);

            // okres bieżący
            XOkresy okresBiezacy = XOkresy.DajOkresDlaDaty(XOkresy.DajOstatniaDate(), true);

            // aktualny schemat dekretacji
            FKSchematyWykaz schemat = null;
            // A null or empty scheme symbol leaves schemat null. That matters only later, when a
            // settlement row has to be created.
            if (!String.IsNullOrEmpty(sySchematu))
                schemat = FKSchematyWykaz.DajObiekt(okresO, sySchematu);

            // aktualny rodzaj rozrachunku
            FKRozrachTran rozrTran = null;
            if (schemat != null && !String.IsNullOrEmpty(schemat.syRozrachTran))
                rozrTran = FKRozrachTran.DajObiekt(schemat.okresO.Value, schemat.syRozrachTran);

            //filtrowanie elementów do odrzucenia
            IEnumerable<DSFKObslugaDowodu.FKDekretyRow> dekiterator;
            // Without dokLp only decrees with no DokLp are checked, and with it only those whose
            // DokLp equals it. Decrees of other documents in the same dataset are left untouched.
            if (!dokLp.HasValue)
                dekiterator = dsDowod.FKDekrety.Where(d => d.IsDokLpNull());
            else
                dekiterator = dsDowod.FKDekrety.Where(d => !d.IsDokLpNull() && d.DokLp == dokLp.Value);

            // pętla po dekretach
            foreach (DSFKObslugaDowodu.FKDekretyRow dek in dekiterator)
            {
                #region Sprawdzanie Strony WN

                // A WN account missing from the plan of accounts stops the whole run with an
                // exception that names the document and the account.
                if (!dek.IsKontoWNNull())
                {
                    XTPKOpisSkrot konto = pkSzuk.DajKonto(dek.KontoWN);
                    if (konto == null)
                        throw new ApplicationException(string.Format("Dokumentu o cechach (system, info1, info2, info3, numer): ({0}{1}, {2}, {3}, {4}, {5}) zawiera błedne konto WN w dekrecie {6}",
                                                                    xdod.rodzajDokumentow, xdod.nrSystemu, xdod.info1, xdod.info2, xdod.info3, xdod.nrDokumentu, dek.KontoWN));

                    // Non-settlement accounts need no settlement row. For settlement accounts a
                    // row is added only when the decree has none with ZStrony "WN", so running
                    // this again does not add duplicates.
                    if (konto.Rozrachunkowe)
                    {
                        // sprawdzenie czy istnieje rozrachunek po stronie WN
                        DSFKObslugaDowodu.FKRDekretyRow[] rowyrozr = dek.GetFKRDekretyRows();
                        if (rowyrozr == null || rowyrozr.Length == 0 || !rowyrozr.Any(r => r.ZStrony == "WN"))
                        {
                            // brak schematu dekretacji, uniemożliwienie dodawania
                            if (schemat == null)
                                throw new ApplicationException(string.Format("Dla dokumentu o cechach (system, info1, info2, info3): ({0}{1}, {2}, {3}, {4}) nie wprowadzono schematu dekretacji - jest on konieczny do wygenerowanie RDekretów",
                                                               xdod.rodzajDokumentow, xdod.nrSystemu, xdod.info1, xdod.info2, xdod.info3));

                            // brak zapisanej formy rozrachunku => bug
                            if (rozrTran == null)
                                throw new ApplicationException("Dla schematu: " + schemat.sySchematu + " nie wprowadzono rodzaju rozrachunku");


                            // tworzenie nowego rozrachunku
                            DSFKObslugaDowodu.FKRDekretyRow rw = dsDowod.FKRDekrety.NewFKRDekretyRow();

                            // wyczyszczenie komórek: termin płatności, krajowa forma płatności, data zapłaty
                            Wspolne.Narzedzia.WyczyscWierszFKRDekrety(rw, "WN", dek, schemat.syRozrachTran, okresBiezacy);

                            // Odszukiwanie speca z numerem pary - klucz to Dekret a wartość to pUZ
                            DSDekretacjaObce.XIPozDoDRow rekordSpec;
                            // A decree recorded in the dictionary takes the pair number of its
                            // source position. Any other decree falls back to the document-level
                            // pair number.
                            if (dekretZrodloDict.TryGetValue(dek, out rekordSpec))
                                rw.NrPary = rekordSpec.NrPary;
                            else
                                rw.NrPary = xdod.nrPary;     //wykorzystaj super-globalny numer pary

                            //ustawiani dnia zapłaty - skopiowanie informacji na dekret
                            if (xdod.terminZaplaty.HasValue)
                                rw.DekretIloscDniZapl = (Int16)(xdod.terminZaplaty.Value - xdod.dataWystawienia.Value).Days;

                            // ustawianie dekretTerminZapłaty & dekretDtZapłaty
                            if (!rozrTran.rozrachZaplata)
                            {
                                // When rozrachZaplata is false, the term and the payment date both
                                // take the document's payment term. terminZaplaty must then have a
                                // value or .Value throws, whereas the days count above is simply
                                // skipped when it has none.
                                rw.DekretTermZapl = xdod.terminZaplaty.Value;
                                rw.DekretDtZaplaty = xdod.terminZaplaty.Value;
                            }

                            // dodanie do zbioru
                            dsDowod.FKRDekrety.AddFKRDekretyRow(rw);
                        }
                    }
                }

                #endregion

                #region Sprawdzanie Strony MA

                // The MA side repeats the WN checks: an unknown account throws, and a settlement
                // account gets a row only if no MA row exists yet.
                if (!dek.IsKontoMANull())
                {
                    XTPKOpisSkrot konto = pkSzuk.DajKonto(dek.KontoMA);
                    if (konto == null)
                        throw new ApplicationException(string.Format("Dokumentu o cechach (system, info1, info2, info3, numer): ({0}{1}, {2}, {3}, {4}, {5}) zawiera błedne konto MA w dekrecie {6}",
                                                                    xdod.rodzajDokumentow, xdod.nrSystemu, xdod.info1, xdod.info2, xdod.info3, xdod.nrDokumentu, dek.KontoMA));

                    if (konto.Rozrachunkowe)
                    {
                        // sprawdzenie czy istnieje rozrachunek po stronie MA
                        DSFKObslugaDowodu.FKRDekretyRow[] rowyrozr = dek.GetFKRDekretyRows();
                        // This continue ends the current decree's iteration, and since the MA
                        // block is last, only the MA row is skipped.
                        if (rowyrozr != null && rowyrozr.Length > 0 && rowyrozr.Any(r => r.ZStrony == "MA"))
                            continue;

                        // brak schematu dekretacji, uniemożliwienie dodawania
                        if (schemat == null)
                            throw new ApplicationException("Dla dokumentu o cechach (info1, info2, info3): (" + xdod.info1 + ", " + xdod.info2 + ", " + xdod.info3 + ") nie wprowadzono schematu dekretacji - jest on konieczny do wygenerowanie RDekretów");

                        // brak zapisanej formy rozrachunku => bug
                        if (rozrTran == null)
                            throw new ApplicationException("Dla schematu: " + schemat.sySchematu + " nie wprowadzono rodzaju rozrachunku");

                        // tworzenie nowego rozrachunku
                        DSFKObslugaDowodu.FKRDekretyRow rw = dsDowod.FKRDekrety.NewFKRDekretyRow();

                        // wyczyszczenie komórek: termin płatności, krajowa forma płatności, data zapłaty
                        Wspolne.Narzedzia.WyczyscWierszFKRDekrety(rw, "MA", dek, schemat.syRozrachTran, okresBiezacy);

                        // Odszukiwanie speca z numerem pary
                        DSDekretacjaObce.XIPozDoDRow dekretZrodlo;
                        // Same pair-number rule as on the WN side: the source position's number if
                        // known, otherwise the document's.
                        if (dekretZrodloDict.TryGetValue(dek, out dekretZrodlo))
                            rw.NrPary = dekretZrodlo.NrPary;
                        else
                            rw.NrPary = xdod.nrPary;     //wykorzystaj super-globalny numer pary

                        //ustawiani dnia zapłaty - skopiowanie informacji na dekret
                        if (xdod.terminZaplaty.HasValue)
                            rw.DekretIloscDniZapl = (Int16)(xdod.terminZaplaty.Value - xdod.dataWystawienia.Value).Days;

                        // ustawianie dekretTerminZapłaty & dekretDtZapłaty
                        if (!rozrTran.rozrachZaplata)
                        {
                            // As on the WN side, a settlement type without rozrachZaplata needs
                            // terminZaplaty, or .Value throws.
                            rw.DekretTermZapl = xdod.terminZaplaty.Value;
                            rw.DekretDtZaplaty = xdod.terminZaplaty.Value;
                        }
                        // dodanie do zbioru
                        dsDowod.FKRDekrety.AddFKRDekretyRow(rw);
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Registers the parameterless entry point under the NFK module with its description, and
        /// it opens the dialog without a parent window.
        /// </summary>
        [InfraExecutable("NFK", "Import plików tekstowych z obcych systemów")]
        public void PobranieTXTStart()
        {
            PobranieTXTStart(null);
        }

        /// <summary>
        /// Obsługa okna parametrów importu plików tekstowych
        /// </summary>
        public void PobranieTXTStart(IWin32Window rodzic)
        {
            // The stored parent window becomes the owner of the parameter dialog.
            oknoRodzica = rodzic;

            String folder = "E:\\Dane_Firm\\ALTAVEX\\IMPORT\\idok\\";
            // The starting folder comes from the global parameter 010DirImport for the current
            // period, which replaces the value assigned on the line before.
            folder = FKParGlob.DajWartoscParametru(okres.okresO, "010DirImport", "C:\\TEMP\\");

            using (FrmParametryImportTXT import = new FrmParametryImportTXT(upr, this, okres))
            {
                import.FolderZrodlowy = folder;
                // Cancelling or closing the dialog ends the method. On OK the folder chosen in the
                // dialog is read back.
                if (import.ShowDialog(oknoRodzica) != DialogResult.OK)
                    return;
                folder = import.FolderZrodlowy;
            }
        }

        public DaneWczytania PobranieTXTWsadowo(String folderZrodla, IRaportPostepu reporter)
        {
            // DajPliki runs before the try block. Exceptions other than
            // UnauthorizedAccessException, such as a missing folder, therefore reach the caller
            // instead of becoming a message.
            List<String> pliki = DajPliki(folderZrodla, "*.*");
            List<String> plikiDobrze = new List<String>();
            XInfra.XOkresy okresOi = okres;
            Boolean sukces = true;
            List<string> bledneLinie = new List<String>();

            // The dataset gets the period's document groups and VAT tables before any file is read
            // into it.
            DSObceSystemy dsObce = new DSObceSystemy();

            //Wczytanie danych okresu
            XInfra.XIDokObceGrupy.DajWszystkoOkresO(dsObce, okresOi.okresO);
            XInfra.XTabVat.DajWszystkoOkresO(okresOi.okresO, dsObce);

            //Wczytanie części podstawowej jako słownika
            DajSySlow("KA", null);
            Int32 filesImported = 0;

            // bledneLinie and plikiDobrze are shared by reference with the returned DaneWczytania,
            // so messages and file names added later show up in the result.
            DaneWczytania wczytanie = new DaneWczytania() { BledneLinie = bledneLinie, WszystkiePliki = pliki, WczytanePliki = plikiDobrze, PlikiWielokrotnegoWczytania = new List<string>() };

            try
            {
                RaportPostepuRozszerzenia.RaportWiadomoscEx(reporter, "Importowanie plików, proszę czekać...");

                // If reading fails, nothing is saved or renamed and no summary lines are added.
                // The result then carries only the messages gathered while reading.
                sukces = WczytajPliki(wczytanie, dsObce, okresOi, reporter);
                if (sukces)
                {
                    PoprawVAT(dsObce);

                    //Dodanie reszty powstałej przy importowaniu
                    RaportPostepuRozszerzenia.RaportWiadomoscEx(reporter, "Zapisywanie danych, proszę czekać...");

                    try
                    {
                        // A save failure turns into sukces = false with a message. Renaming
                        // then runs only when the save succeeded.
                        sukces = ZapiszDSdoBazy(dsObce, bledneLinie, reporter);
                    }
                    catch (Exception ex)
                    {
                        bledneLinie.Add("Wystąpił błąd: " + ex.Message);
                        sukces = false;
                    }
                    // Files that were read more than once are left out of the renaming. After a
                    // failed save the sequence is empty and nothing is renamed.
                    var doMove = sukces ? plikiDobrze.Except(wczytanie.PlikiWielokrotnegoWczytania) : Enumerable.Empty<String>();
                    foreach (String pl in doMove)
                    {
                        //zmiana pliku
                        string newFile = pl + "_OK";
                        // File.Move throws when the target file exists, so an older file with the
                        // same "_OK" name is deleted first.
                        if (File.Exists(newFile))
                            File.Delete(newFile);
                        File.Move(pl, newFile);
                        filesImported++;
                    }
                    // The count adds the repeatedly read files to the renamed ones. With three
                    // good files, one of them read repeatedly, two are renamed and the count is 2
                    // + 1 = 3. The count and the summary lines are added even after a failed save.
                    filesImported += wczytanie.PlikiWielokrotnegoWczytania?.Count ?? 0;

                    if (filesImported > 0)
                        bledneLinie.Add(String.Format("(info) Zakończono wczytywanie plików ({0})", filesImported));
                    else
                        bledneLinie.Add("(info) Brak plików spełniających warunki");
                    bledneLinie.Add(String.Format("(info) Koniec funkcji"));
                }
            }
            catch (Exception ex)
            {
                // Errors from reading, VAT correction, renaming or reporting land here. The
                // message goes into the same list as the per-line errors, and the result is marked
                // as not loaded.
                bledneLinie.Add("Wystąpił błąd: " + ex.Message);
                sukces = false;
            }

            // CzyWczytano reflects the last of the reading, saving and exception outcomes.
            wczytanie.CzyWczytano = sukces;
            return wczytanie;
        }

        /// <summary>
        /// M.p,. Gdy stawka wynosi 2- procentowy zastosowanie w naliczeniu kwot
        /// VAT musi się różnić od sytuacji dla 23% - wpływ na tabelkę Obcych
        /// </summary>
        internal void PoprawVAT(DSObceSystemy dsObce)
        {
            foreach (DSObceSystemy.XIDokDoDRow xd in dsObce.XIDokDoD)
            {
                // A position belongs to a document header when all six key fields match: system
                // number, document kind, the three info fields and the document number.
                List<DSObceSystemy.XIPozDoDRow> dod = dsObce.XIPozDoD.Where(rw => rw.NrSystemu == xd.NrSystemu && rw.RodzajDokumentow == xd.RodzajDokumentow && rw.Info1 == xd.Info1 && rw.Info2 == xd.Info2 && rw.Info3 == xd.Info3 && rw.NrDokumentu == xd.NrDokumentu)
                                                      .ToList();
                if (dod == null)
                    return;

                //Pobranie kwot nettoVAT po stawkach procentowych
                Dictionary<short, Pomocnicze.NettoVatBrutto> nettoVatWgProc = DajProcVatIKwotyNettoVat(xd);

                foreach (var procVat in nettoVatWgProc.Keys)
                {
                    Pomocnicze.NettoVatBrutto kwNVBvItem = nettoVatWgProc[procVat];
                    // Each pass works over all of the document's positions, so a document with two
                    // rates has its positions passed through the rounding twice.
                    WyliczZaokragleniaWartosciVatIBruttoWarunkowoNetto(procVat, kwNVBvItem.Netto, kwNVBvItem.Vat, dod, false, false);
                }
            }

            // AcceptChanges commits every pending change in the dataset. After it, all rows,
            // including those loaded from the files, have RowState Unchanged.
            dsObce.AcceptChanges();
        }

        #region wspólne

        private List<String> DajPliki(String path, String pattern)
        {
            List<String> files = new List<String>();
            // A folder that denies access is skipped: files already added from it stay in the
            // list. The exception is caught at that recursion level, so sibling folders are still
            // searched.
            try
            {
                // Only the folder's own files are taken here, and subfolders are reached through
                // the recursive call below.
                files.AddRange(Directory.GetFiles(path, pattern, SearchOption.TopDirectoryOnly));
                foreach (String d in Directory.GetDirectories(path))
                {
                    files.AddRange(DajPliki(d, pattern));
                }
            }
            catch (UnauthorizedAccessException)
            { }

            // The list holds full paths in the order the directory calls return them, with each
            // folder's files before those of its subfolders.
            return files;
        }

        #endregion
    }
}
