/*
 * Edits schema lists and their definitions, maintains indicator records with their values and
 * symbols, and runs a schema to produce decrees. Each editing method opens an ITransakcjaBD from
 * IoC in a using block and calls ZatwierdzPrzyDispose as its last step, so an exception thrown
 * earlier never reaches that call. Moves, inserts and deletes keep the kolejnosc numbering
 * consistent by pairing the record change with PrzesunLp…DoTylu and PrzesunLp…DoPrzodu calls.
 * Running a schema walks the definitions in order and passes one DSSchematyGenPKWykonanie through
 * every step before building decrees from it.
 */
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.GeneratorPK.Wskazniki;
using Infra.Standardy;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Infra.NFK.GeneratorPK
{
    public partial class CntrlGeneratorPK
    {
        /// <summary>
        /// Zmiana wykazu schematów
        /// </summary>
        public void ZmienWykazSchematu(FKGeneratorPKWykaz wykaz)
        {
            using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                // The stored copy supplies the old position, which is compared with the position
                // the caller has set on the edited object.
                FKGeneratorPKWykaz wykazStara = FKGeneratorPKWykaz.DajObiekt(wykaz.okresO, wykaz.pKSymbol);

                if (wykazStara.kolejnosc != wykaz.kolejnosc)
                {
                    // Moving later, for example from 2 to 5, first calls the backward shift
                    // starting at 3, right after the old slot, and then the forward shift at 5,
                    // the target slot.
                    if (wykazStara.kolejnosc < wykaz.kolejnosc)
                    {
                        PrzesunLpWykazuDoTylu(wykaz.okresO.Value, wykazStara.kolejnosc.Value + 1);
                        PrzesunLpWykazuDoPrzodu(wykaz.okresO.Value, wykaz.kolejnosc.Value);
                    }
                    else
                    {
                        // Moving earlier, for example from 5 to 2, calls the forward shift at 2
                        // first; the record is then re-read because that shift may have changed
                        // its stored position.
                        PrzesunLpWykazuDoPrzodu(wykaz.okresO.Value, wykaz.kolejnosc.Value);
                        wykazStara = FKGeneratorPKWykaz.DajObiekt(wykaz.okresO, wykaz.pKSymbol);
                        PrzesunLpWykazuDoTylu(wykaz.okresO.Value, wykazStara.kolejnosc.Value + 1);
                    }
                }

                // The edited object is saved only after the other positions have been shifted.
                wykaz.Modyfikuj();
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Usuwanie wykazu schematów
        /// </summary>
        public void UsunWykazSchematu(FKGeneratorPKWykaz wykaz)
        {
            using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                // Definitions belonging to the list are deleted before the list itself, inside the
                // same transaction.
                FKGeneratorPKDef.UsunWszystkoDlaWykazu(wykaz.okresO.Value, wykaz.pKSymbol);
                wykaz.Usun();

                // The shift starts one past the deleted position, for example at 4 when kolejnosc
                // 3 is deleted.
                PrzesunLpWykazuDoTylu(wykaz.okresO.Value, wykaz.kolejnosc.Value + 1);
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Utworzenie kopii wykazu schematów
        /// </summary>
        public void UtworzKopieWykazuSchematu(FKGeneratorPKWykaz wykaz, string symbolKopia, string nazwaKopia)
        {
            // The dataset is filled before the transaction starts its writes and holds the source
            // definitions for the copy.
            DSFKGeneratorPKDef dsSchematy = new DSFKGeneratorPKDef();
            using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                // Definitions must be loaded under the original symbol, because the next line
                // overwrites pKSymbol on the caller's object.
                FKGeneratorPKDef.DajWszystkoDlaWykazu(wykaz.okresO.Value, wykaz.pKSymbol, dsSchematy);
                wykaz.pKSymbol = symbolKopia;
                wykaz.nazwa = nazwaKopia;
                // The caller's wykaz object is inserted as a new record, so it now carries the
                // copy's symbol and name.
                wykaz.Dopisz();

                // Each loaded definition is given the copy's symbol and inserted as a new record.
                // The source list's definitions are not touched.
                foreach (DSFKGeneratorPKDef.FKGeneratorPKDefRow r in dsSchematy.FKGeneratorPKDef)
                {
                    r.PKSymbol = symbolKopia;
                    FKGeneratorPKDef.DataRow2FKGeneratorPKDef(r).Dopisz();
                }

                transakcja.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Dopisanie schematu
        /// </summary>
        public void DopiszDefinicjeSchematu(FKGeneratorPKDef definicja, char dopisaniePozycjaCzyDekret)
        {
            using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                // All definitions of the target list are loaded to check whether the new one's
                // position and decree pair is already taken.
                DSFKGeneratorPKDef dsPozycja = new DSFKGeneratorPKDef();
                FKGeneratorPKDef.DajWszystkoDlaWykazu(definicja.okresO.Value, definicja.pKSymbol, dsPozycja);
                if (dsPozycja.FKGeneratorPKDef.Any(r => r.NrDekretu == definicja.nrDekretu.Value &&
                                                   r.NrPozycjiKs == definicja.nrPozycjiKs.Value))
                {
                    // When the pair is taken, every definition of the list is deleted and then
                    // re-inserted from the loaded rows with renumbered keys, leaving a free slot
                    // for the new one.
                    FKGeneratorPKDef.UsunWszystkoDlaWykazu(definicja.okresO.Value, definicja.pKSymbol);

                    // Rows are re-inserted in position order, then decree order.
                    var uporzadkoWiersze = dsPozycja.FKGeneratorPKDef.OrderBy(d => d.NrPozycjiKs).ThenBy(d => d.NrDekretu);
                    // 'P' shifts whole positions: with positions 1, 2 and 3 and an insert at 2,
                    // rows at 2 become 3 and rows at 3 become 4, whatever their decree number.
                    if (dopisaniePozycjaCzyDekret == 'P')
                    {
                        foreach (var wiCurr in uporzadkoWiersze)
                        {
                            FKGeneratorPKDef dCurr = FKGeneratorPKDef.DataRow2FKGeneratorPKDef(wiCurr);
                            if (dCurr.nrPozycjiKs.Value >= definicja.nrPozycjiKs.Value)
                            {
                                dCurr.nrPozycjiKs = dCurr.nrPozycjiKs.Value + 1;
                            }

                            dCurr.Dopisz();
                        }
                    }
                    else
                    {
                        // Any value other than 'P' shifts decrees inside one position only:
                        // inserting decree 1 at position 2 raises every decree numbered 1 or more
                        // at position 2, and other positions keep their numbers.
                        foreach (var wiCurr in uporzadkoWiersze)
                        {
                            FKGeneratorPKDef dCurr = FKGeneratorPKDef.DataRow2FKGeneratorPKDef(wiCurr);
                            if (dCurr.nrPozycjiKs.Value == definicja.nrPozycjiKs.Value)
                            {
                                if (dCurr.nrDekretu >= definicja.nrDekretu.Value)
                                {
                                    dCurr.nrDekretu = dCurr.nrDekretu.Value + 1;
                                }
                            }

                            dCurr.Dopisz();
                        }
                    }
                }
                // The forward shift runs only when the new definition's kolejnosc is already in
                // use; otherwise it is inserted without moving the others.
                if (CzyIstniejeLpDefinicjiSchematu(definicja.okresO.Value, definicja.pKSymbol, definicja.kolejnosc.Value))
                {
                    PrzesunLpDefinicjiDoPrzodu(definicja.okresO.Value, definicja.pKSymbol, definicja.kolejnosc.Value);
                }

                definicja.Dopisz();

                transakcja.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Zmiana schematu
        /// </summary>
        public void ZmienDefinicjeSchematu(FKGeneratorPKDef definicja)
        {
            using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                // The stored definition is looked up by period, symbol, position and decree, so
                // those key fields identify the record and are not changed by this method.
                FKGeneratorPKDef definicjaStara = FKGeneratorPKDef.DajObiekt(definicja.okresO, definicja.pKSymbol,
                                                                                definicja.nrPozycjiKs.Value, definicja.nrDekretu.Value);
                if (definicjaStara.kolejnosc != definicja.kolejnosc)
                {
                    // The steps match ZmienWykazSchematu: moving later closes the gap after the
                    // old slot and then opens the target; moving earlier opens the target first
                    // and re-reads the stored position before closing the gap.
                    if (definicjaStara.kolejnosc.Value < definicja.kolejnosc.Value)
                    {
                        PrzesunLpDefinicjiDoTylu(definicja.okresO.Value, definicja.pKSymbol, definicjaStara.kolejnosc.Value + 1);
                        PrzesunLpDefinicjiDoPrzodu(definicja.okresO.Value, definicja.pKSymbol, definicja.kolejnosc.Value);
                    }
                    else
                    {
                        PrzesunLpDefinicjiDoPrzodu(definicja.okresO.Value, definicja.pKSymbol, definicja.kolejnosc.Value);
                        definicjaStara = FKGeneratorPKDef.DajObiekt(definicja.okresO, definicja.pKSymbol,
                                                                    definicja.nrPozycjiKs.Value, definicja.nrDekretu.Value);
                        PrzesunLpDefinicjiDoTylu(definicja.okresO.Value, definicja.pKSymbol, definicjaStara.kolejnosc.Value + 1);
                    }
                }

                definicja.Modyfikuj();
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Usuwanie definicji schematu
        /// </summary>
        public void UsunDefinicjeSchematu(FKGeneratorPKDef definicja)
        {
            using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                // After the delete, the shift starts at the deleted kolejnosc plus one.
                definicja.Usun();
                PrzesunLpDefinicjiDoTylu(definicja.okresO.Value, definicja.pKSymbol, definicja.kolejnosc.Value + 1);
                transakcja.ZatwierdzPrzyDispose();
            }
        }



        // ==================================================
        // WSKAZNIKI
        // ==================================================

        /// <summary>
        /// Edytuje listę wskaźników
        /// </summary>
        public XTabWskWyk SzukajXTabWskWyk(XTabWskWyk wskaznikZaznaczony, IWin32Window oknoRodzica)
        {
            // The permission check runs before the form is created, so an unauthorised user gets
            // BrakUprawnienException and no dialog is shown.
            if (!upr.CzyUprawniony("FK", "DEF", "GENPK"))
            {
                throw new BrakUprawnienException("Brak uprawnień do wykazu schematów PK");
            }

            // The method returns null when the dialog ends with any result other than OK.
            XTabWskWyk wynik = null;
            using (FrmXTabWskWyk szukaj = new FrmXTabWskWyk(upr, this, okres))
            {
                // The currently selected indicator is passed in as the dialog's starting value,
                // and the OK button is enabled.
                szukaj.DaneWprowadzone = wskaznikZaznaczony;
                szukaj.PrzyciskOKDostepny = true;
                szukaj.StartPosition = FormStartPosition.CenterParent;
                if (szukaj.ShowDialog(oknoRodzica) == DialogResult.OK)
                {
                    wynik = szukaj.DaneWprowadzone;
                }
            }
            return wynik;
        }

        // --------------------------------------------------
        // Repozytorium danych
        // --------------------------------------------------
        internal void DajDaneXTabWskWyk(DSXTabWskWyk ds)
        {
            // The table is cleared before loading, so it holds only the indicators of the
            // controller's current period.
            ds.XTabWskWyk.Clear();
            XTabWskWyk.DajWszystkoOkresO(okres.okresO, ds);
        }

        internal XTabWskWyk DajWskaznik(int okresO, string syTabWsk)
        {
            return XTabWskWyk.DajObiekt(okresO, syTabWsk);
        }

        internal XTabWskWart[] DajWartosciWskaznika(int okresO, string syTabWsk)
        {
            // DajWszystkoDlaWskaznika fills a new DataSet. Its first table's rows are converted
            // one by one into XTabWskWart objects, giving an empty array when there are no rows.
            return XTabWskWart.DajWszystkoDlaWskaznika(okresO, syTabWsk, new DataSet()).Tables[0].Rows.Cast<DataRow>().Select(wartRow => XTabWskWart.DataRow2XTabWskWart(wartRow)).ToArray();
        }

        internal XTabWskSymbole[] DajSymboleWskaznika(int okresO, string syTabWsk)
        {
            // Symbols are read in the same way as values: the first table of a new DataSet is
            // converted row by row.
            return XTabWskSymbole.DajWszystkoDlaWskaznika(okresO, syTabWsk, new DataSet()).Tables[0].Rows.Cast<DataRow>().Select(wartRow => XTabWskSymbole.DataRow2XTabWskSymbole(wartRow)).ToArray();
        }

        internal void DajFunkcjeDoWskaznika(DSFKEtykietyFunkcjeWyk ds)
        {
            // The whole dataset is cleared, and then only label functions of type code 'W' for the
            // current period are loaded.
            ds.Clear();
            FKEtykietyFunkcjeWyk.DajWszystkoOkresOTypEtykiet(okres.okresO, 'W', ds);
        }

        internal bool CzyIstniejeSymbolXTabWskWyk(string syTabWsk)
        {
            return XTabWskWyk.CzyIstnieje(okres.okresO, syTabWsk);
        }

        // --------------------------------------------------
        // AKCJE INTEGUJĄCE Z AUDYTEM
        // --------------------------------------------------
        public void DopiszWskaznik(XTabWskWyk daneWprowadzoneXTabWskWyk, XTabWskWart[] daneWprowadzoneXTabWskWart, XTabWskSymbole[] daneWprowadzoneXTabWskSymbole)
        {
            using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                // The header is inserted first, then its values and symbols. A null array is
                // skipped, so the indicator is saved without those items.
                daneWprowadzoneXTabWskWyk.Dopisz();
                if (daneWprowadzoneXTabWskWart != null)
                {
                    foreach (XTabWskWart wartosc in daneWprowadzoneXTabWskWart)
                        wartosc.Dopisz();
                }
                if (daneWprowadzoneXTabWskSymbole != null)
                {
                    foreach (XTabWskSymbole symbol in daneWprowadzoneXTabWskSymbole)
                        symbol.Dopisz();
                }
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        public void ZmienWskaznik(XTabWskWyk daneWprowadzoneXTabWskWyk, XTabWskWart[] daneWprowadzoneXTabWskWart, XTabWskSymbole[] daneWprowadzoneXTabWskSymbole)
        {
            using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                // Symbols and values are not updated one by one. All stored items are deleted, and
                // the passed arrays are inserted again.
                daneWprowadzoneXTabWskWyk.Modyfikuj();
                XTabWskSymbole.UsunWszystkoDlaWskaznika(daneWprowadzoneXTabWskWyk.okresO.Value, daneWprowadzoneXTabWskWyk.syTabWsk);
                XTabWskWart.UsunWszystkoDlaWskaznika(daneWprowadzoneXTabWskWyk.okresO.Value, daneWprowadzoneXTabWskWyk.syTabWsk);
                // A null array here means the indicator ends up with no stored values or symbols,
                // because the deletes above have already run.
                if (daneWprowadzoneXTabWskWart != null)
                {
                    foreach (XTabWskWart wartosc in daneWprowadzoneXTabWskWart)
                        wartosc.Dopisz();    //bez optymalizacji z powodu wczytywania starych obiektów na liście
                }
                if (daneWprowadzoneXTabWskSymbole != null)
                {
                    foreach (XTabWskSymbole symbol in daneWprowadzoneXTabWskSymbole)
                        symbol.Dopisz();    //bez optymalizacji z powodu wczytywania starych obiektów na liście
                }
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        public void UsunWskaznik(int okresO, string syTabWsk)
        {
            using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                // Symbols and values are deleted before the indicator itself. The indicator is
                // read back with DajWskaznik before its Usun call.
                XTabWskSymbole.UsunWszystkoDlaWskaznika(okresO, syTabWsk);
                XTabWskWart.UsunWszystkoDlaWskaznika(okresO, syTabWsk);
                DajWskaznik(okresO, syTabWsk).Usun();
                transakcja.ZatwierdzPrzyDispose();
            }
        }


        /// <summary>
        /// Wykonuje schemat generatora po tym schemacie
        /// </summary>
        public int WykonajSchematGenPK(int okresO, string pkSymbol, FKDowNag dowodDlaDekretow, IRaportPostepu reporter)
        {
            // Stays 0 when the run is cancelled, so a cancelled run reports no decrees.
            int iloscDekretow = 0;
            try
            {
                FKGeneratorPKWykaz.DajObiekt(okresO, pkSymbol);
                DSFKGeneratorPKDef dsPreparatSchematu = new DSFKGeneratorPKDef();
                int iloscDefinicjiSchematu;
                // All definitions of the schema are loaded once and processed in kolejnosc order,
                // with position and decree number as tie-breakers.
                FKGeneratorPKDef.DajWszystkoDlaWykazu(okresO, pkSymbol, dsPreparatSchematu);
                DSFKGeneratorPKDef.FKGeneratorPKDefRow[] wiDefSchematu =
                    dsPreparatSchematu.FKGeneratorPKDef.OrderBy(def => def.Kolejnosc).ThenBy(def => def.NrPozycjiKs).ThenBy(def => def.NrDekretu).ToArray();
                iloscDefinicjiSchematu = wiDefSchematu.Length;
                
                // Progress is reported in units of definitions, one step for each definition
                // processed.
                RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, iloscDefinicjiSchematu);

                DSSchematyGenPKWykonanie dsPodstawy = new DSSchematyGenPKWykonanie();

                for (int iDef = 0; iDef < iloscDefinicjiSchematu; iDef++)
                {
                    DSFKGeneratorPKDef.FKGeneratorPKDefRow wiDef = wiDefSchematu[iDef];
                    FKGeneratorPKDef def = FKGeneratorPKDef.DataRow2FKGeneratorPKDef(wiDef);

                    RaportPostepuRozszerzenia.RaportWiadomoscEx(reporter,
                                            "Tworzenie podstaw - przetwarzanie definicji: " +
                                            def.pKSymbol + "/" + def.nrPozycjiKs + "/" + def.nrDekretu);

                    // The row count before this definition marks where its newly created bases
                    // start in the shared dataset.
                    int ilePodstawPrzed = dsPodstawy.Podstawa.Count;

                    if (!wiDef.IsKodFunkcjiEtykietNull())
                    {
                        FKEtykietyFunkcjeWyk funkcjaEtykiet =
                            FKEtykietyFunkcjeWyk.DajObiekt(wiDef.OkresOEtykiety, wiDef.GrupaEtykiet,
                                                            wiDef.KodFunkcjiEtykiet);
                        switch (funkcjaEtykiet.typFunkcji)
                        {
                            // Label functions of types 'R' and 'V' create no bases here, so the
                            // target-account step below is skipped for them.
                            case 'R':
                            case 'V':
                                break;
                            // Only type 'O' creates bases, through UstalPodstObroty.
                            case 'O':
                                UstalPodstObroty(def, dsPodstawy);
                                break;
                            default:
                                // Any other function type aborts the whole run, because only
                                // AnulujException is caught below.
                                throw new ArgumentException("Nieznany typ funkcji etykiet: " +
                                                            funkcjaEtykiet.typFunkcji.Value);
                        }
                    }
                    else
                    {
                        // A definition without a label-function code also aborts the run with this
                        // exception.
                        throw new NotImplementedException("Ta wersja programu nie pozwala na wykonanie schematu przeksięgowań, w którym nie ma wypełnionej funkcji etykiet");
                    }

                    // Target accounts are set only when this definition added rows. The start
                    // index limits that step to those new rows.
                    if (ilePodstawPrzed < dsPodstawy.Podstawa.Count)
                    {
                        RaportPostepuRozszerzenia.RaportWiadomoscEx(reporter,
                                                "Ustalanie kont docelowych - przetwarzanie definicji: " +
                                                def.pKSymbol + "/" + def.nrPozycjiKs + "/" + def.nrDekretu);
                        
                        UstalKontaDoceloweZKont(def, dsPodstawy, ilePodstawPrzed, reporter);
                    }

                    RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, iloscDefinicjiSchematu);
                    // Progress is reported as the number of definitions done so far, which is why
                    // the step is iDef + 1.
                    RaportPostepuRozszerzenia.RaportPostepEx(reporter, iDef + 1);
                }

                // Decrees are built once, after all definitions have added their bases, from the
                // shared dataset and into the given document.
                iloscDekretow = UstalDekretySchematu(okresO, pkSymbol, dowodDlaDekretow, dsPodstawy, reporter);
                
                RaportPostepuRozszerzenia.RaportKoniecPracyEx(reporter);
            }
            catch (AnulujException)
            {
                // Cancellation is recorded on the reporter instead of being rethrown, and the
                // method returns the initial 0.
                reporter.AnulowaniePrzetworzone = true;
            }
            return iloscDekretow;
        }
    }
}
