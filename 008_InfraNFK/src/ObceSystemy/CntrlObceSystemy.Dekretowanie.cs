/*
 * Posts foreign-system document headers of one group, year and month into accounting vouchers. The
 * rows are loaded or taken from the caller, sorted, and walked backwards to mark the last row of
 * each voucher. The forward loop reads each row's XIDokDoD record, derives a voucher number, and
 * adds header, document, VAT, line and entry rows to a shared DSFKObslugaDowodu, optionally
 * running a posting scheme. At each marked row the voucher is balanced, its turnovers are raised,
 * it is saved, and its sources are flagged. Then the dataset and buffers are replaced.
 */
using Infra.Bazy;
using Infra.Formy;
using Infra.NFK.KSeF;
using Infra.NFK.Pomocnicze;
using Infra.NFK.SchematyDekretacji;
using Infra.NFK.SchematyDekretacji.WykonanieSchematow;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.Obliczenia;
using Infra.Standardy;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infra.NFK.ObceSystemy
{
    public partial class CntrlObceSystemy
    {
        /// <summary>
        /// Posts the selected foreign-system documents for one year and month into vouchers, saves
        /// them, and marks the sources as posted. Returns the keys of the vouchers that were saved.
        /// A document that is skipped or fails is reported to the user and is left out of the
        /// result.
        /// </summary>
        public KluczDowodu[] FK_DokObce_Dekretuj(IWin32Window oknoRodzica, XIDokObceGrupy pGrupa, int prok, int pmies, DSDekretacjaObce.XIDokNagDoDDataTable dokumentyDoDekretacji = null)
        {
            // The symbol of the document type is the group letter followed by the subgroup symbol.
            // Documents that are passed in must match it, and the rows are also loaded by this
            // symbol.
            string vSyDokumentuWe = pGrupa.grupaDokRodzSystemu.Value.ToString() +
                                    pGrupa.podgrupaNrSystemu.Value;

            // A list passed in explicitly must stay inside the year, month and document symbol
            // given by the other parameters. The comparison of the symbol ignores case.
            if (dokumentyDoDekretacji != null &&
                dokumentyDoDekretacji.Any(d => d.Rok != prok || pmies != d.Mies || !String.Equals(vSyDokumentuWe,d.SyDokumentu,StringComparison.CurrentCultureIgnoreCase)))
            {
                // The check runs before the splash window is shown and before the connection is
                // opened, so throwing here leaves nothing to close. For example, a row of month 4
                // passed with pmies 3 is rejected, and so is a symbol that differs from
                // vSyDokumentuWe in more than letter case.
                throw new ArgumentException("Przekazano dokumenty, które wykraczają poza zakres wynikający z pozostałych parametrów");
            }

            // Only vouchers whose save completed are added, so a run in which every document is
            // skipped returns an empty array, not null. When an exception leaves the method, this
            // list is not returned.
            var listaDowodow = new List<KluczDowodu>();

            // The splash window stays open for the whole run. Every dialog shown below hides it
            // first and restores it afterwards.
            SplashDialog okno = new SplashDialog("Trwa przetwarzanie danych", "Przetwarzam dokumenty...");
            okno.Show();
            // The connection is opened once here and closed on both the normal exit and the
            // exception exit.
            upr.DajDostepBd().OtworzPolaczenie();

            // The parent window is kept on the instance of this partial class, so it stays set
            // after this call and is available to the other members.
            this.oknoRodzica = oknoRodzica;

            // Errors are later shown in a box with the error icon and notes in one with the
            // warning icon. Both lists also receive the scheme generator's messages, and each is
            // shown once, after the loop or in the exception handler, with duplicates removed.
            List<string> bledyDekretacji = new List<string>();
            List<string> uwagiDekretacji = new List<string>();

            try
            {
                //najpierw sprawdzam i dopisuję obce systemy do definicji słowników i analityk
                if (!FKZrodloDanych.CzyIstnieje(pGrupa.okresO.Value, "OBCE"))
                {
                    // The "OBCE" data source is created once per accounting period. Voucher
                    // headers are stamped with SyDanych = "OBCE", so the source must exist before
                    // they are saved.
                    FKZrodloDanych slDoZrodlo = new FKZrodloDanych(pGrupa.okresO.Value, "OBCE", "Obce systemy", "Obce systemy komunikujące sie poprzez mechanizm tabel do wymiany danych", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                    // This insert runs inside the try, so if it throws, the outer handler closes
                    // the connection and the splash window before the exception is rethrown.
                    slDoZrodlo.Dopisz();
                }

                // infoPoleSlKth names one of the INFO1 to INFO6 fields. That field supplies the
                // document symbol of each record when the group does not define it.
                String infoPoleSlKth = "";
                // sySlDokumentu is shared by all rows. It starts as the group's document symbol
                // and can be replaced by the group letter plus subgroup. When an INFO field is
                // mapped, it is overwritten for each record. The value current at a save point
                // also names the FKDokumenty entry created there when it is missing.
                String sySlDokumentu = pGrupa.syDokumentuFK;
                // This later holds the numbering format of the register of the current record,
                // reassigned for every record.
                String infoPoleSlAnal = "";

                //generacja dowodow
                Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu ds = null;
                // Nothing below sets this flag to true, so the interruption prompt is never
                // reached in this method.
                bool przerwijDekretacje = false;
                // nrDokumentu becomes the DokLp of the document and of every row that belongs to
                // it. It lives across rows. In the running-counter case it is never reset at a
                // save point, so DokLp keeps growing across the vouchers of one run.
                int nrDokumentu = 0;

                //jeżeli nie podano informacji o używanym dokumencie to szukam go po informacji oraz wykonuję założenie w razie potrzeby
                if (pGrupa.syDokumentuFK == null || pGrupa.syDokumentuFK == "")
                {
                    // When the group has no document symbol, the object definition says which INFO
                    // field holds it.
                    if (XIDokObceObiekty.DajObiekt(pGrupa.okresO.Value,
                                                   pGrupa.grupaDokRodzSystemu,
                                                   pGrupa.podgrupaNrSystemu,
                                                   pGrupa.odDnia,
                                                   true) is XIDokObceObiekty slDoInfo)
                    {
                        // For example, nrPolaInfo 3 gives "INFO3", and the per-record switch then
                        // reads info3 as the document symbol.
                        infoPoleSlKth = "INFO" + slDoInfo.nrPolaInfo.ToString();
                    }

                    // With no INFO mapping, the document symbol falls back to the group letter
                    // plus the subgroup symbol. The document definition is created if it does not
                    // exist yet.
                    if (infoPoleSlKth == "")
                    {
                        //nie znaleziono informacji o dokumencie, sprawdzam czy dokument jest w bazie ksiąg
                        if (!FKDokumenty.CzyIstnieje(pGrupa.okresO.Value, pGrupa.grupaDokRodzSystemu.Value.ToString() + pGrupa.podgrupaNrSystemu.ToString()))
                        {
                            // This definition is named after the document group. The entry created
                            // at the save point for a still-missing symbol uses the symbol itself
                            // as its name.
                            FKDokumenty slDoDokument = new FKDokumenty(pGrupa.okresO.Value, pGrupa.grupaDokRodzSystemu.Value.ToString() + pGrupa.podgrupaNrSystemu.ToString(), pGrupa.nazwaGrupyDokumentow, false, false, "IMPORT", DateTime.Now, upr.Login, DateTime.Now);
                            slDoDokument.Dopisz();
                        }

                        // This is built from the nullable fields directly, not from .Value. It is
                        // meant to give the same text as the symbol checked above.
                        sySlDokumentu = pGrupa.grupaDokRodzSystemu.ToString() + pGrupa.podgrupaNrSystemu.ToString();
                    }
                }

                // ds_dok holds the header rows of this run. The same row objects later get their
                // voucher number and are written back through XIDokNagDoD.
                var ds_dok = new DSDekretacjaObce();

                if (dokumentyDoDekretacji == null)
                {
                    // With no explicit list, every header of this year, month and document symbol
                    // is loaded.
                    XIDokNagDoD.DajWszystkoRokMc(pGrupa.okresO.Value, prok, pmies, vSyDokumentuWe, ds_dok);
                }
                else
                {
                    // An explicit list is merged into a fresh dataset, so the caller's table is
                    // not enumerated while rows change.
                    ds_dok.XIDokNagDoD.Merge(dokumentyDoDekretacji);
                }

                // The check runs once for every header row. A register used by many rows still
                // appears once, because of the Contains test below.
                List<FKRejestry> listaRejestrowBezFunkcjiNaVAT = new List<FKRejestry>();
                // All vouchers saved in this run share one batch number, which is one more than
                // the highest already used for the year.
                var nrPartii = XIDokDoD.DajMaxNrPartii(prok) + 1;
                // Before any voucher is built, this pass collects VAT registers that have no VAT
                // qualification function. The user can then fill them in, because those documents
                // would otherwise need their tax obligation date entered by hand.
                foreach (DSDekretacjaObce.XIDokNagDoDRow wierszTab in ds_dok.XIDokNagDoD.Rows)
                {
                    FKRejestry infoO = FKRejestry.DajObiekt(pGrupa.okresO.Value, wierszTab.SyRejestru);
                    // infoO is dereferenced here before the null test below, so a missing register
                    // fails at this point.
                    if (infoO.czyDokVat != null && infoO.czyDokVat.Value)
                    {
                        if (infoO == null || infoO.syFunKwVat == null ||
                            !(infoO.syFunKwVat != ""))
                        {
                            // Each register is listed only once. This relies on reference or
                            // Equals equality of the objects returned.
                            if (!listaRejestrowBezFunkcjiNaVAT.Contains(infoO))
                            {
                                listaRejestrowBezFunkcjiNaVAT.Add(infoO);
                            }
                        }
                    }
                }

                if (listaRejestrowBezFunkcjiNaVAT.Count > 0)
                {
                    okno.Hide();
                    // Any answer lets the run continue. Only a Yes opens the form that lists the
                    // registers.
                    if (OknaDialogowe.QuestionSzablon("Występują rejestry bez przypisanej funkcji kwalifikacji VAT. Wygenerowane dokumenty będą wymagały uzupełnienia daty obowiązku podatkowego. Czy chcesz je teraz wyświetlić?.", "Brakujące dane",oknoRodzica) == DialogResult.Yes)
                    {
                        using (FrmUzupelnienieRejestrow frmUzupelnienia = new FrmUzupelnienieRejestrow(listaRejestrowBezFunkcjiNaVAT,
                            this, upr, okres))
                        {
                            // The form receives the collected registers, this controller, upr and
                            // okres. Its dialog result is not read, and the splash window is
                            // restored afterwards whatever happens in it.
                            frmUzupelnienia.ShowDialog(oknoRodzica);
                        }
                    }

                    okno.UnHide();
                }

                // The total is fixed before processing. With 45 rows, the first row shows
                // "Przetwarzam dokument 1 z 45", because p is incremented before the text is
                // changed.
                int iloscDokWek = ds_dok.XIDokNagDoD.Rows.Count;

                // p counts rows started, including rows that are later skipped. It also paces
                // Application.DoEvents. The call runs when p is 0, 20, 40 and so on, that is,
                // before the 1st, 21st and 41st rows.
                int p = 0;
                // This is set when any document hits an unknown header VAT rate and is never
                // cleared, so one bad document is enough for the warning after the loop.
                bool czyBylyBledneStawkiVAT = false;

                // Register evidence-object requirements are loaded once for the period. They are
                // filtered per voucher later.
                var fkRejstry = Infra.Bazy.Narzedzia.DataTable2Obiekt<FKRejestryObEw>(FKRejestryObEw.DajWszystko(pGrupa.okresO.Value, new DataSet()), FKRejestryObEw.DataRow2FKRejestryObEw);

                // The sort keys match the grouping key used below. Rows that go into one voucher
                // are therefore adjacent.
                var wierszeTab = ds_dok.XIDokNagDoD
                .OrderBy(d => d.Rok)
                .ThenBy(d=>d.Mies)
                .ThenBy(d=>d.SyRejestru)
                .ThenBy(d=>d.SyDokumentu)
                .ToList();

                // klucz remembers the key of the last row visited on the backward walk. It starts
                // empty, so the row at the end of the sorted list always becomes a save point.
                string klucz = "";
                // Contains later compares DataRow references, so only the exact row objects
                // collected here trigger a save.
                var listaNrDokumentow = new List<DSDekretacjaObce.XIDokNagDoDRow>();
                // The list is walked backwards, so listaNrDokumentow ends up holding the last row
                // of each group. When the main loop reaches that row, the voucher is complete and
                // gets saved. When vouchers are not combined, every row is a save point.
                for (int x = wierszeTab.Count - 1; x >= 0; x--)
                {
                    var wierszTab = wierszeTab[x];

                    if (!pGrupa.czyDoJednegoDowodu.Value)
                    {
                        // Without combining, every row is its own voucher, so every row is also a
                        // save point.
                        listaNrDokumentow.Add(wierszTab);
                    }
                    else
                    {
                        // "%" separates the parts of the key, so year 2024 and month 1 cannot
                        // merge with year 202 and month 41. For example, 2024%3%REJ%FV and
                        // 2024%3%REJ%FZ are two separate vouchers.
                        string k = $"{wierszTab.Rok}%{wierszTab.Mies}%{wierszTab.SyRejestru}%{wierszTab.SyDokumentu}";
                        if (k!= klucz)
                        {
                            // Take sorted rows A1 and A2 with the same key, then B1. Walking back,
                            // B1 has a new key and is added, A2 has a new key and is added, and A1
                            // repeats A2's key and is not. Saves therefore follow A2 and B1, each
                            // after its group is complete.
                            listaNrDokumentow.Add(wierszTab);
                            klucz = k;
                        }
                    }

                }


                // An empty NrDowoduAlfa means no number has been derived yet for the current
                // voucher. It is reset at every save point. Between rows of one combined group it
                // keeps its value, which is how the whole group shares one number.
                string NrDowoduAlfa = "";
                // ds collects one voucher, or one combined group, at a time. It is replaced after
                // each save point.
                ds = new DSFKObslugaDowodu();
                // id is a scratch dataset reused for source lines and their evidence objects. Its
                // tables are cleared before each load, so rows of the previous document do not
                // remain.
                var id = new DSDekretacjaObce();
                // The buffers hold the entries, headers and source records of the voucher being
                // built. They are flushed together when the voucher is saved.
                var Dekrety_Buffor = new Dictionary<DSFKObslugaDowodu.FKDekretyRow, DSDekretacjaObce.XIPozDoDRow>();
                // These are the header rows of the documents that were fully built. After a
                // successful save, each gets the voucher number and is written back.
                var idRows_Buffor = new List<DSDekretacjaObce.XIDokNagDoDRow>();
                // These are the source records of the documents that were fully built. After a
                // successful save they are marked as posted with the batch and voucher number.
                var DokDoD_Slin = new List<XIDokDoD>();
                // The forward loop processes rows in key order. A break inside the do/while below
                // drops only the current document, and the save check after it runs for every row.
                foreach (DSDekretacjaObce.XIDokNagDoDRow wierszTab in wierszeTab)
                {
                    // infoSlD is the numbering slot taken from the register counter. It is
                    // declared per row, so at a save point it refers only to a slot taken for that
                    // row. It stays null when the number came from the document or a template.
                    FKStosNumDok infoSlD = null;
                    // fkdv is the VAT document row of this record and stays null for registers
                    // without VAT. It selects the branch used for lines, and whether a
                    // shared-account position is passed at the save.
                    DSFKObslugaDowodu.FKDokVatRow fkdv = null;
                    // This stays null unless a posting scheme is found. In that case no scheme
                    // account definitions are loaded and no scheme runs for this document.
                    string schematKodPrefix = null;

                    // Every 20 documents the UI gets a chance to repaint and react.
                    if (p % 20 == 0)
                    {
                        Application.DoEvents();
                    }

                    // These are the amounts offered to the posting scheme for this document. Only
                    // entries with a classification symbol reach the scheme.
                    List<Str_Tab_Kwoty> listaKwot = new List<Str_Tab_Kwoty>();

                    // This is the per-document scratch dataset for tags, object definitions and
                    // scheme account definitions.
                    DSDekretacjaObce id_dok = new DSDekretacjaObce();

                    upr.DajDostepBd();
                    p++;
                    // This is set when a header VAT rate is unknown for this document. It makes
                    // the document's rows be removed after the rate loop.
                    bool bylyBledneStawkiVatWTymDokumencie = false;

                    //zmieniam tekst na oknie
                    okno.ChangeText("Przetwarzam dokument " + p.ToString() + " z " + iloscDokWek.ToString());

                    #region Sprawdzam przerwanie

                    if (przerwijDekretacje)
                    {
                        okno.Hide();
                        if (
                            OknaDialogowe.QuestionSzablon("Czy mam przerwać?", "Przerwać?",oknoRodzica) ==
                            DialogResult.Yes)
                        {
                            okno.UnHide();
                            break;
                        }

                        przerwijDekretacje = false;
                    }

                    #endregion Sprawdzam przerwanie

                    //sprawdzenie czy dokument z obcego systemu już nie istnieje (export/import) 
                    XIDokDoD doDDodatkowe = XIDokDoD.DajObiektKluczRokRdNrSysSyRejNrDok(prok.ToString() + wierszTab.SyDokumentu + wierszTab.SyRejestru + wierszTab.DokNr);
                    // The do/while(false) loop lets each break abandon the current document only.
                    // The save step after the loop still runs.
                    do
                    {
                        // A header row whose record is missing builds nothing and adds no message.
                        // If it is a save point, whatever ds already holds for its group is still
                        // saved when it has entries.
                        if (doDDodatkowe == null)
                        {
                            break;
                        }

                        // The description becomes the voucher content when it is not empty, and it
                        // is always stored as the document description.
                        string opisDokumentu = OpisDokumentu(doDDodatkowe);

                        DateTime dataDowodu;
                        // The voucher date is the border-crossing date when there is one.
                        // Otherwise it is the earlier of the issue date and the sale or receipt
                        // date. A missing sale date is filled with the issue date first. This is a
                        // change to the source object, and it is saved later.
                        if (doDDodatkowe.dataPrzekroczGranicy != null)
                        {
                            // The border-crossing date wins even when it is later than the issue
                            // date.
                            dataDowodu = doDDodatkowe.dataPrzekroczGranicy.Value;
                        }
                        else
                        {
                            if (doDDodatkowe.dataSprzedazyWplywu == null)
                            {
                                doDDodatkowe.dataSprzedazyWplywu = doDDodatkowe.dataWystawienia;
                            }

                            // Example: issued on 10 March and sold on 5 March gives 5 March.
                            dataDowodu = Infra.Obliczenia.Math2.Min(doDDodatkowe.dataWystawienia.Value,
                                doDDodatkowe.dataSprzedazyWplywu.Value);
                        }

                        //pobieram klucze kont
                        doDDodatkowe.kontoWN = doDDodatkowe.kontoWN.Trim();
                        // The trimmed accounts decide below whether the record is posted directly
                        // as one entry for the gross amount.
                        doDDodatkowe.kontoMA = doDDodatkowe.kontoMA.Trim();

                        //pobieram identyfikator dokumentu
                        if (infoPoleSlKth != "")
                        {
                            // A mapping outside INFO1 to INFO6 matches no case and leaves
                            // sySlDokumentu as it was, which may be the previous record's value.
                            switch (infoPoleSlKth)
                            {
                                case "INFO1":
                                    sySlDokumentu = doDDodatkowe.info1;
                                    break;
                                case "INFO2":
                                    sySlDokumentu = doDDodatkowe.info2;
                                    break;
                                case "INFO3":
                                    sySlDokumentu = doDDodatkowe.info3;
                                    break;
                                case "INFO4":
                                    sySlDokumentu = doDDodatkowe.info4;
                                    break;
                                case "INFO5":
                                    sySlDokumentu = doDDodatkowe.info5;
                                    break;
                                case "INFO6":
                                    sySlDokumentu = doDDodatkowe.info6;
                                    break;
                            }
                        }

                        //pobieram obiekt rejestru
                        FKRejestry infoO = FKRejestry.DajObiekt(pGrupa.okresO.Value, wierszTab.SyRejestru);

                        //pobieram obiekt rodzaju dziennika
                        FKRejestryRodzaje kkOb = FKRejestryRodzaje.DajObiekt(pGrupa.okresO.Value, infoO.rdRejestru);

                        //pobieram obiekt schematu numeracji dowodów, jeżeli schemat uzupełniony
                        infoPoleSlAnal = infoO.syFormatuNum;

                        // This collects "dictionary|analytic" pairs for the document: the
                        // contractor, the object definitions and, for VAT lines, the item index.
                        // It feeds the voucher's evidence objects and the scheme analytics.
                        List<string> listaSchematow = new List<string>();

                        //Pobieram informacje o obiekcie rokMiesiac
                        var rokMiesiacDowodu = DajRokMiesiacObrachDlaXIDokDod(doDDodatkowe);
                        // The year and month come from DajRokMiesiacObrachDlaXIDokDod for the
                        // record and key the voucher and its numbering. The VAT period, scheme
                        // lookup and amount definitions use prok and pmies instead, so the two
                        // months can differ.
                        short rokDowodu = rokMiesiacDowodu.Rok;
                        short miesiacDowodu = rokMiesiacDowodu.Miesiac;

                        #region Ustalenie numeru dowodu

                        // A new voucher number is derived for every document, or only once per
                        // group when documents are combined into one voucher. In that case
                        // NrDowoduAlfa is kept until the group is saved.
                        if ((!pGrupa.czyDoJednegoDowodu.Value) || NrDowoduAlfa == "")
                        {
                            // Automatic register numbering is used here. The register must have a
                            // numbering scheme, and its numbering must not be manual.
                            if (!pGrupa.czyNrDowoduWgNrDokum.Value)
                            {
                                // infoPoleSlAnal holds the register's syFormatuNum here, read for
                                // the current record.
                                if (infoPoleSlAnal == null || infoPoleSlAnal == "")
                                {
                                    uwagiDekretacji.Add($"Nie można zadekretować dokumentu z rejestru {infoO.syRejestru}, ponieważ nie jest określony schemat numeracji dowodów dla tego rejestru. Należy określić schemat atumatycznej numeracji w rejestrze, lub zmienić aby numer dowodu pochodził z pobranych danych.");
                                    // The break abandons this document. NrDowoduAlfa stays empty,
                                    // so nothing is built for it.
                                    break;
                                }

                                // The reporting period is taken for the voucher's own year and
                                // month, so the register counter used is the one of that month.
                                FKOkresySprawozdawcze infoOkresuSprawozdawczego = FKOkresySprawozdawcze.DajObiekt(wierszTab.OkresO, rokDowodu, miesiacDowodu);
                                // DajNumerDowod takes the next number. If the voucher is later
                                // rejected as a duplicate, ZwrocNumer gives it back.
                                infoSlD = ObsDokFunkcje.DajNumerDowod(wierszTab.SyRejestru, infoOkresuSprawozdawczego);

                                if (infoSlD == null)
                                {
                                    uwagiDekretacji.Add($"Nie można zadekretować dokumentu z rejestru {infoO.syRejestru}, ponieważ rejestr ma określony ręczny sposób numeracji dowodów. Tylko do rejestrów z automatyczną numeracją możliwa jest dekretacja. Należy ustawić automatyczny sposób numeracji, lub zmienić, aby numer dowodu pochodził z pobranych danych.");
                                    break;
                                }

                                // The voucher text is built from the register, the period object
                                // and the number of the slot just taken.
                                NrDowoduAlfa = ObsDokFunkcje.DajNrDowodu_FK(wierszTab.SyRejestru, infoOkresuSprawozdawczego,
                                    infoSlD.numer);
                            }
                            else
                            {

                                // In the prefix setting, the first character selects the mode. '1'
                                // uses the register symbol, '2' the document symbol, and '3' the
                                // next two characters. Any other value except '4' and '5' is used
                                // literally. '5' means a format template, and '4' means register
                                // numbering, optionally with the number taken from the document.
                                if (pGrupa.przedrostekNrDowodu.Length > 0)
                                {
                                    // Modes '4' and '5' go to the else branch. Every other prefix
                                    // gives a voucher number made of a prefix followed by a part
                                    // of the document number.
                                    if (pGrupa.przedrostekNrDowodu[0] != '4' && pGrupa.przedrostekNrDowodu[0] != '5')
                                    {
                                        string sp = "";
                                        // The comparison uses the trimmed setting. "1 " therefore
                                        // selects the register symbol, while "12" is neither "1"
                                        // nor "2", does not start with '3', and is used literally
                                        // as the prefix "12".
                                        if (pGrupa.przedrostekNrDowodu.Trim() == "1")
                                        {
                                            sp = wierszTab.SyRejestru;
                                        }
                                        else if (pGrupa.przedrostekNrDowodu.Trim() == "2")
                                        {
                                            sp = wierszTab.SyDokumentu;
                                        }
                                        else if (pGrupa.przedrostekNrDowodu[0] == '3')
                                        {
                                            // With prefix "3AB", the prefix is "AB". A shorter
                                            // setting throws here.
                                            sp = pGrupa.przedrostekNrDowodu.Substring(1, 2);
                                        }
                                        else
                                        {
                                            // Any other setting is used trimmed. For example, "
                                            // FV-" becomes the prefix "FV-".
                                            sp = pGrupa.przedrostekNrDowodu.Trim();
                                        }

                                        string num = doDDodatkowe.nrDokumentu;
                                        try
                                        {
                                            // The document-number range is 1-based and inclusive.
                                            // With a range of 3 to 6, "FV/2024/01" becomes "2024".
                                            // If the range is invalid, the whole number is kept,
                                            // because the exception is swallowed.
                                            num = num.Substring(pGrupa.nrDokumentuOdZnaku.Value - 1,
                                                pGrupa.nrDokumentuDoZnaku.Value - pGrupa.nrDokumentuOdZnaku.Value + 1);
                                        }
                                        catch { }

                                        // Mode "1" with register REJ and a number part of "2024"
                                        // gives "REJ2024". The number part is trimmed, but the
                                        // register or document symbol used as the prefix is not.
                                        NrDowoduAlfa = sp + num.Trim();

                                    }
                                    else
                                    {
                                        // The template and mode '4' build the number from scratch.
                                        // In combined mode this branch is reached only while the
                                        // number is still empty.
                                        NrDowoduAlfa = "";
                                        if (pGrupa.przedrostekNrDowodu[0] == '5')
                                        {
                                            // Text outside brackets is copied as is. [M] gives the
                                            // month. [R..] gives a 4-digit year, or a 2-digit year
                                            // when ']' follows two characters later. [X:a,b] takes
                                            // characters a to b of the register symbol. [D:a,b]
                                            // takes them from the document number. [In:a,b] takes
                                            // them from INFO field n. Example: "[M]/[R:4]" gives
                                            // "3/2024" for March 2024.
                                            string schemat = pGrupa.formatNrDowodu;
                                            // ps is the read position in the template. Each token
                                            // handler leaves it on the closing ']' of its bracket,
                                            // and the ']' case then moves past it.
                                            int ps = 0;

                                            // czyMaWartosc is true between '[' and ']'. In that
                                            // state the character at ps names the token. Outside
                                            // it, characters are copied.
                                            bool czyMaWartosc = false;
                                            do
                                            {
                                                if (czyMaWartosc)
                                                {
                                                    switch (schemat[ps]) //Fromat: "[Miesiąc]-[Rok:4,0]",xw:Miesiac:M
                                                    {
                                                        case 'M':
                                                            // The month is written without a leading zero: March
                                                            // gives "3", and December gives "12".
                                                            NrDowoduAlfa += miesiacDowodu.ToString();

                                                            // The index moves to the closing ']'. The ']' case
                                                            // then closes the bracket.
                                                            ps = schemat.IndexOf(']', ps);
                                                            break;
                                                        case 'R':
                                                            if (schemat[ps + 2] == ']') //tylko dwie cyfry roku
                                                            {
                                                                // For 2024, Substring(2) gives "24". A template of
                                                                // "[RR]" lands here, because the character two
                                                                // places after the first 'R' is ']'.
                                                                NrDowoduAlfa += rokDowodu.ToString().Substring(2);
                                                                ps += 2;
                                                            }
                                                            else
                                                            {
                                                                // For "[R:4]", the character two places after 'R' is
                                                                // '4', so the full year "2024" is written and ps
                                                                // jumps to the ']'.
                                                                NrDowoduAlfa += rokDowodu.ToString();
                                                                ps = schemat.IndexOf(']', ps);
                                                            }

                                                            break;
                                                        case 'X':
                                                            // This skips 'X' and ':', so ps points at the first
                                                            // parameter.
                                                            ps += 2;
                                                            int xr = schemat.IndexOf(']', ps);
                                                            string[] paramsX = schemat.Substring(ps, xr - ps).Split(',');
                                                            // For "[X:1,3]" the parameters are 1 and 3, giving
                                                            // start 0 and length 3, so register "REJ01"
                                                            // contributes "REJ". A register of three characters
                                                            // or fewer is copied whole.
                                                            int poz_x = int.Parse(paramsX[0]) - 1;
                                                            int len_x = int.Parse(paramsX[1]) - poz_x;
                                                            NrDowoduAlfa += infoO.syRejestru.Length > len_x
                                                                ? infoO.syRejestru.Substring(poz_x, len_x)
                                                                : infoO.syRejestru;
                                                            ps = xr;
                                                            break;
                                                        case 'D':
                                                            ps += 2;
                                                            int dr = schemat.IndexOf(']', ps);
                                                            string[] paramsD = schemat.Substring(ps, dr - ps).Split(',');
                                                            // The start is 1-based and the end inclusive. For
                                                            // "[D:4,7]" on "FV/2024/01", poz_d is 3 and pdo is
                                                            // 7, so the four characters "2024" are taken.
                                                            int poz_d = int.Parse(paramsD[0]) - 1;
                                                            int pdo = int.Parse(paramsD[1]);
                                                            // The D positions are clamped to the document-number
                                                            // length, so a short number gives a shorter part
                                                            // instead of throwing.
                                                            if (poz_d > doDDodatkowe.nrDokumentu.Length)
                                                            {
                                                                poz_d = doDDodatkowe.nrDokumentu.Length;
                                                            }

                                                            if (pdo > doDDodatkowe.nrDokumentu.Length)
                                                            {
                                                                pdo = doDDodatkowe.nrDokumentu.Length;
                                                            }

                                                            int len_d = pdo - poz_d;
                                                            NrDowoduAlfa += doDDodatkowe.nrDokumentu.Substring(poz_d, len_d);
                                                            ps = dr;
                                                            break;
                                                        case 'I':
                                                            // This moves from 'I' to the digit that selects the
                                                            // field.
                                                            ps++;

                                                            // The character after 'I' selects which INFO field
                                                            // is used.
                                                            char iK = schemat[ps];
                                                            ps += 2; //wskocznik na [
                                                            int ir = schemat.IndexOf(']', ps);
                                                            // For "[I2:1,4]", the digit is '2'. ps then passes
                                                            // the digit and ':', and the parameters "1,4" take
                                                            // the first 4 characters of info2. A digit outside 1
                                                            // to 6 leaves info empty and adds nothing.
                                                            string[] paramsI = schemat.Substring(ps, ir - ps).Split(',');
                                                            int poz_i = int.Parse(paramsI[0]) - 1;
                                                            int len_i = int.Parse(paramsI[1]) - poz_i;

                                                            string info = "";
                                                            switch (iK)
                                                            {
                                                                case '1':
                                                                    info = doDDodatkowe.info1;
                                                                    break;
                                                                case '2':
                                                                    info = doDDodatkowe.info2;
                                                                    break;
                                                                case '3':
                                                                    info = doDDodatkowe.info3;
                                                                    break;
                                                                case '4':
                                                                    info = doDDodatkowe.info4;
                                                                    break;
                                                                case '5':
                                                                    info = doDDodatkowe.info5;
                                                                    break;
                                                                case '6':
                                                                    info = doDDodatkowe.info6;
                                                                    break;
                                                            }

                                                            // When the field is no longer than the requested
                                                            // length, the whole field is used unchanged.
                                                            NrDowoduAlfa += info.Length > len_i ? info.Substring(poz_i, len_i) : info;

                                                            ps = ir;
                                                            break;
                                                        case ']':
                                                            // The closing bracket leaves token mode, and copying
                                                            // of literal text resumes after it.
                                                            ps++;
                                                            czyMaWartosc = false;
                                                            break;
                                                    }
                                                }
                                                else
                                                {
                                                    // An opening bracket switches to token mode. The
                                                    // token letter is read on the next pass.
                                                    if (schemat[ps] == '[')
                                                    {
                                                        czyMaWartosc = true;
                                                        ps++;
                                                    }
                                                    else
                                                    {
                                                        // Characters outside brackets are copied as they
                                                        // are, for example the '/' in "[M]/[R:4]".
                                                        NrDowoduAlfa += schemat[ps];
                                                        ps++;
                                                    }
                                                }

                                            } while (ps < schemat.Length);
                                        }
                                        else
                                        {
                                            // Mode '4' needs the register numbering format.
                                            // Without one, the document is abandoned.
                                            if (infoPoleSlAnal == null || infoPoleSlAnal == "")
                                            {
                                                // Unlike the automatic-numbering path, this exit
                                                // adds no note to uwagiDekretacji.
                                                break;
                                            }

                                            //DokNrNDoc from info header
                                            string nrDok = "";
                                            // A number embedded in the document is used only when
                                            // both range limits are positive and the part is
                                            // numeric. Otherwise the register counter supplies the
                                            // number.
                                            bool dokNumerDoroczny = pGrupa.nrDokumentuOdZnaku.Value > 0 && pGrupa.nrDokumentuDoZnaku.Value > 0;
                                            if (dokNumerDoroczny)
                                            {
                                                try
                                                {
                                                    // With a range of 5 to 8, "ABCD0042" gives "0042",
                                                    // which parses to 42. A substring out of range
                                                    // leaves nrDok empty, and the register counter is
                                                    // used instead.
                                                    nrDok = doDDodatkowe.nrDokumentu.Substring(
                                                        pGrupa.nrDokumentuOdZnaku.Value - 1,
                                                        pGrupa.nrDokumentuDoZnaku.Value - pGrupa.nrDokumentuOdZnaku.Value + 1);
                                                }
                                                catch { }
                                            }

                                            // TryParse overwrites the initial -1. It gives 0 when
                                            // nrDok does not parse, but pasuje is then false.
                                            int wartoscZamieniona = -1;
                                            bool pasuje = int.TryParse(nrDok, out wartoscZamieniona);


                                            // Both operands are plain bools, so & gives the same
                                            // result as &&. A positive range and a numeric part
                                            // are both needed.
                                            if ((pasuje) & (dokNumerDoroczny))
                                            {
                                                // Here the number comes from the document, and
                                                // infoSlD is not assigned, so there is no slot to
                                                // give back if the voucher number turns out to be a
                                                // duplicate.
                                                NrDowoduAlfa = ObsDokFunkcje.DajNrDowodu_FK(pGrupa.okresO.Value, wierszTab.SyRejestru, infoPoleSlAnal, rokDowodu, miesiacDowodu,
                                                    wartoscZamieniona);
                                            }
                                            else
                                            {
                                                // The counter of the voucher's own month is used
                                                // when the document supplies no usable number.
                                                FKOkresySprawozdawcze infOkresuSpraw = FKOkresySprawozdawcze.DajObiekt(wierszTab.OkresO, rokDowodu, miesiacDowodu);
                                                infoSlD = ObsDokFunkcje.DajNumerDowod(wierszTab.SyRejestru, infOkresuSpraw);
                                                if (infoSlD == null)
                                                {
                                                    uwagiDekretacji.Add($"Nie można zadekretować dokumentu z rejestru {infoO.syRejestru}, ponieważ rejestr ma określony ręczny sposób numeracji dowodów. Tylko do rejestrów z automatyczną numeracją możliwa jest dekretacja. Należy ustawić automatyczny sposób numeracji, lub zmienić, aby numer dowodu pochodził z pobranych danych.");
                                                    break;
                                                }
                                                NrDowoduAlfa = ObsDokFunkcje.DajNrDowodu_FK(pGrupa.okresO.Value, wierszTab.SyRejestru, infoPoleSlAnal, rokDowodu, miesiacDowodu,
                                                    infoSlD.numer);
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    // An empty prefix means the voucher number is the trimmed part
                                    // of the document number.
                                    string num = doDDodatkowe.nrDokumentu;
                                    try
                                    {
                                        num = num.Substring(pGrupa.nrDokumentuOdZnaku.Value - 1,
                                            pGrupa.nrDokumentuDoZnaku.Value - pGrupa.nrDokumentuOdZnaku.Value + 1);
                                    }
                                    catch { }

                                    // With a range of 4 to 8, "FV/00123" gives "00123". An invalid
                                    // range leaves the whole document number, which is then
                                    // trimmed.
                                    NrDowoduAlfa = num.Trim();
                                }
                            }
                        }

                        #endregion Ustalenie numeru dowodu

                        // Every failed numbering path ends here. The document is abandoned, and
                        // its header row is not marked as posted.
                        if (NrDowoduAlfa.Trim() == "")
                        {
                            break;
                        }

                        else
                        {
                            #region Tworzenie dowodu

                            DSFKObslugaDowodu.FKDowNagRow dNag = null;
                            if (pGrupa.czyDoJednegoDowodu.Value && NrDowoduAlfa != "")
                            {
                                // When combining, an existing header with the same period and
                                // number is reused. Otherwise a new one is created.
                                dNag = ds.FKDowNag.FindByOkresORokMiesDowodNr((short)pGrupa.okresO.Value, rokDowodu, miesiacDowodu,
                                                                            NrDowoduAlfa);
                            }
                            

                            //Jak nie ma dowodu w zbiorze, to go dopisuję
                            if ((!pGrupa.czyDoJednegoDowodu.Value) || NrDowoduAlfa == "" || dNag == null)
                            {
                                //Create header
                                dNag = ds.FKDowNag.NewFKDowNagRow();
                                // The period is narrowed to short to fit the header key.
                                dNag.OkresO = (short)pGrupa.okresO.Value;
                                dNag.Rok = rokDowodu;
                                dNag.Mies = miesiacDowodu;
                                dNag.DowodNr = NrDowoduAlfa;
                                // SyDanych ties the voucher to the data source created at the
                                // start of the run when it was missing.
                                dNag.SyDanych = "OBCE";
                                dNag.OkresStatusRej = 1;
                                // The initial status comes from the parameters. At the save it is
                                // set again from the Wn/Ma balance.
                                dNag.DowodStatus = CntrlObslugaDowodow.DajStatusZbilansowanyWgParametrow(upr, okres);
                                // The register comes from the detail record, while the grouping
                                // key was built from the header row's register.
                                dNag.SyRejestru = doDDodatkowe.syRejestru;
                                // The document symbol is the value of sySlDokumentu current for
                                // this record.
                                dNag.SyDokumentu = sySlDokumentu;
                                dNag.DowodLpDz = 0;
                                dNag.DowodLpDzKolWpr = 0;
                                // The preparation date follows the group setting. 'O' gives the
                                // month end, 'W' gives the issue date, and anything else gives
                                // today.
                                switch (pGrupa.algDowodDtSporzadzenia)
                                {
                                    case 'O': //Data_operacji
                                        // Mode 'O' dates the voucher on the last day of the
                                        // booking month, or of the issue month when there is no
                                        // booking date. For example, a booking date of 14 Feb 2024
                                        // gives 29 Feb 2024.
                                        dNag.DowodDtSporzadzenia =
                                            doDDodatkowe.dataKsiegowa == null
                                        ? new DateTime(doDDodatkowe.dataWystawienia.Value.Year, doDDodatkowe.dataWystawienia.Value.Month, 1).AddMonths(1).AddDays(-1)
                                        : new DateTime(doDDodatkowe.dataKsiegowa.Value.Year, doDDodatkowe.dataKsiegowa.Value.Month, 1).AddMonths(1).AddDays(-1);
                                        break;
                                    case 'W': //Jak_FA
                                        dNag.DowodDtSporzadzenia = doDDodatkowe.dataWystawienia.Value;
                                        break;
                                    default: //Dzień importu
                                        dNag.DowodDtSporzadzenia = DateTime.Today;
                                        break;
                                }

                                // 'S' uses the sale or receipt date and 'O' the receipt date, each
                                // falling back to the issue date. 'W' and any other value use the
                                // issue date. When there is no border-crossing date,
                                // dataSprzedazyWplywu was filled from the issue date above, so 'S'
                                // then always has a value.
                                switch (pGrupa.algDowodDtOperacji)
                                {
                                    case 'S': //Z faktury kosztowej
                                        dNag.DowodDtOperacji = doDDodatkowe.dataSprzedazyWplywu == null ? doDDodatkowe.dataWystawienia.Value : doDDodatkowe.dataSprzedazyWplywu.Value;
                                        break;
                                    case 'O':
                                        dNag.DowodDtOperacji = doDDodatkowe.dataWplywu == null ? doDDodatkowe.dataWystawienia.Value : doDDodatkowe.dataWplywu.Value;
                                        break;
                                    case 'W': //Jak_FV
                                        dNag.DowodDtOperacji = doDDodatkowe.dataWystawienia.Value;
                                        break;
                                    default:
                                        dNag.DowodDtOperacji = doDDodatkowe.dataWystawienia.Value;
                                        break;
                                }

                                // The book-entry date and the registration date below are the day
                                // of the run.
                                dNag.DowodDtWpisuWKsiegach = DateTime.Today;
                                // The voucher content is truncated to 40 characters.
                                dNag.DowodTresc = (opisDokumentu == "" ? doDDodatkowe.tresc : opisDokumentu).Left(40);
                                // The description is a fixed import text followed by today's date
                                // in the current culture's short format.
                                dNag.DowodOpis = "Import z innego systemu " + DateTime.Today.ToShortDateString();
                                // The turnovers start at 0. The real Wn and Ma sums are set at the
                                // save point.
                                dNag.DowodObWN = 0;
                                dNag.DowodObMA = 0;
                                // The voucher is registered under the current login and left
                                // unapproved, unbooked, not in edit and not a correction.
                                dNag.OperRejestrujacy = upr.Login;
                                dNag.DowodDtrejestracji = DateTime.Today;
                                dNag.OperZatwierdzajacy = "";
                                dNag.SetDowodDtZatwierdzeniaNull();
                                dNag.OperKsiegujacy = "";
                                dNag.SetDowodDtKsiegowaniaNull();
                                dNag.TrybEdycji = false;
                                dNag.OperEdycji = "";
                                dNag.SetDowodDtEdycjiNull();
                                dNag.Korekta = false;
                                dNag.SetDowKorOkresONull();
                                dNag.SetDowKorMiesNull();
                                dNag.SetDowKorRokNull();
                                dNag.SetDowKorDowodNrNull();
                                dNag.DowodNrStos = 0;
                                dNag.BzBo = false;
                                dNag.Oper = upr.Login;
                                dNag.DataCzas = DateTime.Now;

                                try
                                {
                                    // The typed table has a key, which FindBy relies on, so adding
                                    // a header with a key already present throws and lands in the
                                    // catch.
                                    ds.FKDowNag.AddFKDowNagRow(dNag);
                                }
                                catch (Exception ex)
                                {
                                    bledyDekretacji.Add($"Nie udało się utworzyć nagłówka dowodu: {ex.Message}");
                                    // A header that cannot be added abandons the document. The
                                    // message names the reason.
                                    break;
                                }
                            }

                            #endregion Tworzenie dowodu

                            // Registers with jakKsDokument 'A' and combined vouchers count the
                            // documents already under this voucher. Other registers use a running
                            // counter over the run.
                            if ((infoO.jakKsDokument == 'A') || pGrupa.czyDoJednegoDowodu.Value)
                            {
                                // With documents 1 and 2 already under this voucher, the count is
                                // 2, and this document gets 3.
                                nrDokumentu = ds.FKDokNag
                                .Count(r => r.OkresO == dNag.OkresO && r.Rok == dNag.Rok && r.Mies == dNag.Mies && r.DowodNr==dNag.DowodNr) + 1;
                            }
                            else
                            {
                                // The running counter only grows, and the first document of the
                                // run gets 1.
                                nrDokumentu++;
                            }


                            // A record that carries its own Wn or Ma account is posted directly as
                            // one entry for the gross amount, on each side that has an account.
                            if ((doDDodatkowe.kontoWN != null && doDDodatkowe.kontoWN != "") || (doDDodatkowe.kontoMA != null && doDDodatkowe.kontoMA != ""))
                            {
                                // This direct entry does not depend on the scheme. A scheme run
                                // later may add further entries for the same document.
                                DSFKObslugaDowodu.FKDekretyRow wDekret = ds.FKDekrety.NewFKDekretyRow();
                                wDekret.DataCzas = DateTime.Now;
                                wDekret.DataCzasZaloz = DateTime.Now;
                                wDekret.SetDataZobPodWNNull();
                                wDekret.SetDataZobPodMANull();
                                // The entry's document date is the day of the run, not the
                                // record's issue date.
                                wDekret.DekretDokDtWys = DateTime.Today;
                                wDekret.DekretDokNr = doDDodatkowe.nrDokumentu;

                                if (doDDodatkowe.kontoWN != null && doDDodatkowe.kontoWN != "")
                                {
                                    // A gross of 123.00 with both accounts gives 123.00 on Wn and
                                    // 123.00 on Ma. With only a Wn account, it gives 123.00 and 0.
                                    wDekret.DekretKwotaWN = doDDodatkowe.kwotaBrutto.Value;
                                }
                                else
                                {
                                    wDekret.DekretKwotaWN = 0;
                                }

                                if (doDDodatkowe.kontoMA != null && doDDodatkowe.kontoMA != "")
                                {
                                    wDekret.DekretKwotaMA = doDDodatkowe.kwotaBrutto.Value;
                                }
                                else
                                {
                                    wDekret.DekretKwotaMA = 0;
                                }

                                wDekret.DekretLpDz = 0;
                                wDekret.DekretOpis = doDDodatkowe.tresc;
                                wDekret.DekretTresc = doDDodatkowe.tresc;
                                wDekret.SetDekretySySchematuNull();
                                // DokLp ties the entry to this document, which lets
                                // UsunDokumentZDowodu find it.
                                wDekret.DokLp = (short)nrDokumentu;
                                wDekret.DoUzupDUMA = false;
                                wDekret.DoUzupDUWN = false;
                                wDekret.DoUzupKontoMA = false;
                                wDekret.DoUzupKontoWN = false;
                                wDekret.DoUzupKwotaMA = false;
                                wDekret.DoUzupKwotaWN = false;
                                wDekret.DoUzupParaMA = false;
                                wDekret.DoUzupParaWN = false;
                                // The key is blank here, and it is set to blank again before the
                                // save.
                                wDekret.FKDekretKlucz = "";
                                if (doDDodatkowe.kontoMA != null && doDDodatkowe.kontoMA != "")
                                {
                                    wDekret.KontoMA = doDDodatkowe.kontoMA;
                                }
                                else
                                {
                                    wDekret.SetKontoMANull();
                                }

                                if (doDDodatkowe.kontoWN != null && doDDodatkowe.kontoWN != "")
                                {
                                    wDekret.KontoWN = doDDodatkowe.kontoWN;
                                }
                                else
                                {
                                    wDekret.SetKontoWNNull();
                                }

                                wDekret.OkresO = dNag.OkresO;
                                wDekret.Rok = dNag.Rok;
                                wDekret.Mies = dNag.Mies;
                                wDekret.DowodNr = dNag.DowodNr;
                                wDekret.NrDekretu = (short)DajNastNrDek(ds);
                                wDekret.NrPozycjiKs = 1;
                                wDekret.Oper = upr.Login;
                                wDekret.OperZaloz = upr.Login;
                                wDekret.PodatekMA = '\0';
                                wDekret.PodatekWN = '\0';
                                wDekret.RKursowaMA = '\0';
                                wDekret.RKursowaWN = '\0';

                                if ((doDDodatkowe.kontoWN != null && doDDodatkowe.kontoWN != "") || (doDDodatkowe.kontoMA != null && doDDodatkowe.kontoMA != ""))
                                {

                                    // An entry with no amount on either side is not added.
                                    if (wDekret.DekretKwotaMA != 0 || wDekret.DekretKwotaWN != 0)
                                    {
                                        try
                                        {
                                            // A failed add is ignored. The record's voucher number
                                            // below is still set.
                                            ds.FKDekrety.AddFKDekretyRow(wDekret);
                                        }
                                        catch
                                        {
                                        }

                                        // The record remembers the voucher number it was first
                                        // posted to.
                                        if (doDDodatkowe.nrDowodu == "")
                                        {
                                            doDDodatkowe.nrDowodu = NrDowoduAlfa;
                                        }
                                    }
                                }
                            }

                            // Every record gets its own document row, also when several records
                            // share one voucher.
                            DSFKObslugaDowodu.FKDokNagRow dokNag = ds.FKDokNag.NewFKDokNagRow();
                            dokNag.OkresO = dNag.OkresO;
                            dokNag.Rok = dNag.Rok;
                            dokNag.Mies = dNag.Mies;
                            dokNag.DowodNr = dNag.DowodNr;
                            // The KSeF number and kind are copied unchanged from the record.
                            dokNag.NrKsef = doDDodatkowe.nrKsef;
                            dokNag.RodzajKsef = doDDodatkowe.rodzajKsef;
                            dokNag.DokLp = (short)nrDokumentu;
                            dokNag.SyDokumentu = sySlDokumentu;
                            if (doDDodatkowe.rodzajDokumentow == 'G')
                            {
                                // For type 'G' records, the document number is INFO4 and INFO5
                                // joined and cut to 30 characters.
                                dokNag.DokNr = (doDDodatkowe.info4.Trim() + doDDodatkowe.info5.Trim()).Left(30);

                            }
                            else
                            {
                                dokNag.DokNr = doDDodatkowe.nrDokumentu;
                            }

                            // KluczObcy keeps the record's main key, which links the document back
                            // to its source.
                            dokNag.KluczObcy = doDDodatkowe.kluczGlowny;
                            // The dictionary comes from the group and the analytic from the
                            // record. Both can be replaced by the bank-account lookup below.
                            dokNag.SySlow = pGrupa.sySlowKth;
                            dokNag.Analityka = doDDodatkowe.analityka?.Trim();

                            // For type 'G' records, INFO6 holds a date in yyyy-MM-dd form. When it
                            // does not parse, the issue date is used.
                            if (doDDodatkowe.rodzajDokumentow == 'G' && doDDodatkowe.info6.Length > 0)
                            {
                                try
                                {
                                    // "2024-03-15" parses. "15.03.2024" throws, and the issue date
                                    // is used instead.
                                    dokNag.DokDtWys = DateTime.ParseExact(doDDodatkowe.info6.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    dokNag.DokDtWys = doDDodatkowe.dataWystawienia.Value;
                                }
                            }
                            else
                            {
                                dokNag.DokDtWys = doDDodatkowe.dataWystawienia.Value;
                            }

                            // A receipt date on or before 1900-01-01 is treated as not set.
                            if (doDDodatkowe.dataWplywu != null && doDDodatkowe.dataWplywu > new DateTime(1900, 1, 1))
                            {
                                dokNag.DokDtWp = doDDodatkowe.dataWplywu.Value;
                            }

                            if (doDDodatkowe.rodzajDokumentow == 'G' && doDDodatkowe.info6.Length > 0)
                            {
                                try
                                {
                                    // The same INFO6 date also becomes the sale date. If it does
                                    // not parse, the record's sale date is used, or null when
                                    // there is none.
                                    dokNag.DokDtSp = DateTime.ParseExact(doDDodatkowe.info6.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    if (doDDodatkowe.dataSprzedazyWplywu != null)
                                    {
                                        dokNag.DokDtSp = doDDodatkowe.dataSprzedazyWplywu.Value;
                                    }
                                    else
                                    {
                                        dokNag.SetDokDtSpNull();
                                    }
                                }
                            }
                            else
                            {
                                // Other records take the sale or receipt date. It was filled from
                                // the issue date above unless a border-crossing date existed.
                                if (doDDodatkowe.dataSprzedazyWplywu != null)
                                {
                                    dokNag.DokDtSp = doDDodatkowe.dataSprzedazyWplywu.Value;
                                }
                                else
                                {
                                    dokNag.SetDokDtSpNull();
                                }
                            }

                            // A customs clearance date is recorded only for document symbol "SAD",
                            // and it is the issue date.
                            if (sySlDokumentu != "SAD")
                            {
                                dokNag.SetDokDtOdprCelnejNull();
                            }
                            else
                            {
                                dokNag.DokDtOdprCelnej = doDDodatkowe.dataWystawienia.Value;
                            }

                            if (doDDodatkowe.terminZaplaty != null)
                            {
                                // An issue date of 1 March and a due date of 15 March give 14
                                // days, narrowed to short.
                                dokNag.DokTermZapl = doDDodatkowe.terminZaplaty.Value;
                                // The number of payment days is counted from the issue date.
                                // Without a due date, the default is 14 days.
                                dokNag.DokIloscDniZapl = (short)(doDDodatkowe.terminZaplaty.Value - doDDodatkowe.dataWystawienia.Value).Days;
                            }
                            else
                            {
                                dokNag.DokTermZapl = doDDodatkowe.dataWystawienia.Value.AddDays(14);
                                dokNag.DokIloscDniZapl = 14;
                            }

                            // The gross amount is stored as the PLN transaction amount of the
                            // document.
                            dokNag.DokKwotaTranKsiegiPln = doDDodatkowe.kwotaBrutto.Value;
                            // Register type 'Z' maps to "Z", type 'S' to "N", and every other type
                            // to "R".
                            dokNag.RozrachTran = (infoO.rdDziennika == 'Z')
                                                 ? "Z"
                                                 : (infoO.rdDziennika == 'S') ? "N" : "R";


                            // The pair number and the VAT document type are copied from the
                            // record.
                            dokNag.NrPary = doDDodatkowe.nrPary;
                            dokNag.RodzajFaktury = doDDodatkowe.typDokumentuVat;

                            if (doDDodatkowe.rodzajDokumentow == 'G')
                            {
                                // For 'G' records, the three listed INFO1 codes choose a fixed
                                // content text. Any other code keeps the record's text.
                                switch (doDDodatkowe.info1.Trim())
                                {
                                    case "0470":
                                        dokNag.DokTresc = "Trwały zarząd";
                                        break;
                                    case "0550":
                                        dokNag.DokTresc = "Wieczyste użytkowanie";
                                        break;
                                    case "0750":
                                        dokNag.DokTresc = "Najem/dzierżawa";
                                        break;
                                    default:
                                        dokNag.DokTresc = doDDodatkowe.tresc;
                                        break;
                                }
                            }
                            else
                            {
                                dokNag.DokTresc = doDDodatkowe.tresc;
                            }

                            // The description from OpisDokumentu is stored even when it is empty.
                            dokNag.DokOpis = opisDokumentu;
                            dokNag.SetSySchematuNull();
                            dokNag.JakKth = "L";
                            dokNag.SetDokDtWysFWNull();
                            dokNag.DokNrFW = "";
                            dokNag.SetDokDtSpFWNull();
                            dokNag.BezFaktKthFW = true;
                            dokNag.JakLiczycVat = "N";
                            // PozWaluta follows the same test as the currency rows below. It is
                            // true unless the register's currency setting is null or 'A'.
                            if (infoO.jakWaluta != null && infoO.jakWaluta != 'A')
                            {
                                dokNag.PozWaluta = true;
                            }
                            else
                            {
                                dokNag.PozWaluta = false;
                            }

                            dokNag.DokKorekta = false;
                            dokNag.SetDokKorOkresONull();
                            dokNag.SetDokKorMiesNull();
                            dokNag.SetDokKorRokNull();
                            dokNag.SetDokKorDowodNrNull();
                            dokNag.SetDokKorDokLpNull();
                            dokNag.DokKorDokNr = "";

                            //sprawdzam czy mogę ustalić konto na podstawie NIP albo konta
                            if (KontaBankoweKontrahenta.SprobujUstalicKonto(doDDodatkowe.trescDod, dokNag.SySlow,
                                out string dokSl,out string dokAn, out string dokKraj, out string dokNrBanku,out string dokNrKonta))
                            {
                                // When the lookup on trescDod succeeds, the dictionary and
                                // analytic are replaced as well. The contractor snapshot and
                                // listaSchematow below then use the values found.
                                dokNag.SySlow = dokSl;
                                dokNag.Analityka = dokAn;
                                dokNag.SyKrajBanku = dokKraj;
                                dokNag.NrBanku = dokNrBanku;
                                dokNag.NrKonta = dokNrKonta;
                            }
                            else
                            {
                                // Without a match, the bank fields are null, and the group
                                // dictionary and the record's analytic stay.
                                dokNag.SetSyKrajBankuNull();
                                dokNag.SetNrBankuNull();
                                dokNag.SetNrKontaNull();
                            }

                            // VAT is not kept per line on these documents.
                            dokNag.CzyVatWgPozycji = false;
                            dokNag.OperZaloz = upr.Login;
                            dokNag.DataCzasZaloz = DateTime.Now;
                            dokNag.Oper = upr.Login;
                            dokNag.DataCzas = DateTime.Now;

                            try
                            {
                                // A failed add is ignored. The dependent rows below are still
                                // created for this DokLp.
                                ds.FKDokNag.AddFKDokNagRow(dokNag);
                            }
                            catch { }

                            // Entries are kept as "dictionary|analytic". They feed the evidence
                            // objects and the scheme analytics below, so neither part may contain
                            // '|'.
                            listaSchematow.Add(dokNag.SySlow + "|" + dokNag.Analityka);

                            //Dane kontrahenta
                            if (XSlKth.DajObiekt(dokNag.SySlow?.Trim(), dokNag.Analityka?.Trim()) is XSlKth daneKth)
                            {
                                // The contractor's data is copied into the document at posting
                                // time. No row is created when XSlKth has no such contractor.
                                DSFKObslugaDowodu.FKDokKontrahenciRow dpKth = ds.FKDokKontrahenci.NewFKDokKontrahenciRow();
                                dpKth.OkresO = dNag.OkresO;
                                dpKth.Rok = dNag.Rok;
                                dpKth.Mies = dNag.Mies;
                                dpKth.DowodNr = dNag.DowodNr;
                                dpKth.DokLp = (short)nrDokumentu;
                                dpKth.SyKraj = daneKth.syKraj;
                                dpKth.NaSkrKth = daneKth.naSkrKth;
                                dpKth.NaKth1 = daneKth.naKth1;
                                dpKth.NaKth2 = daneKth.naKth2;
                                dpKth.NaKth3 = daneKth.naKth3;
                                dpKth.NaKth4 = daneKth.naKth4;
                                dpKth.KodPoczt = daneKth.kodPoczt;
                                // The city is looked up only for a non-negative id. Otherwise, or
                                // when it is not found, the name is empty and the number is null.
                                if (daneKth.idMiejscowosc >= 0 && XSlMiast.DajObiekt(daneKth.idMiejscowosc)
                                    is XSlMiast miejscowoscSlownika)
                                {
                                    dpKth.NMiasta = miejscowoscSlownika.nMiasta;
                                    // The city id is narrowed to short without a range check.
                                    dpKth.NrMiasta = (short)daneKth.idMiejscowosc;
                                }
                                else
                                {
                                    dpKth.NMiasta = "";
                                    dpKth.SetNrMiastaNull();
                                }

                                dpKth.Ulica = daneKth.ulica;
                                dpKth.NrDomu = daneKth.nrDomu;
                                dpKth.NrLokalu = daneKth.nrLokalu;
                                // The tax number is trimmed, and a null one stays null.
                                dpKth.NIP = daneKth.nIP?.Trim();
                                dpKth.NIPKlucz = daneKth.nIPKlucz;
                                dpKth.OperZaloz = upr.Login;
                                dpKth.DataCzasZaloz = DateTime.Now;
                                dpKth.Oper = upr.Login;
                                dpKth.DataCzas = DateTime.Now;
                                try
                                {
                                    // A failed add is ignored.
                                    ds.FKDokKontrahenci.AddFKDokKontrahenciRow(dpKth);
                                }
                                catch { }
                            }


                            #region Waluty

                            // OV stays null for registers without currency. The line currency rows
                            // below are built under the same test and read OV.
                            DSFKObslugaDowodu.FKDokNagWalutaRow OV = null;

                            // Currency data is written only when the register does not keep
                            // accounts in the base currency ('A').
                            if (infoO.jakWaluta != null && infoO.jakWaluta != 'A')
                            {
                                // wstawiam walute transakcji                                    
                                OV = ds.FKDokNagWaluta.NewFKDokNagWalutaRow();
                                OV.OkresO = dNag.OkresO;
                                OV.Rok = dNag.Rok;
                                OV.Mies = dNag.Mies;
                                OV.DowodNr = dNag.DowodNr;
                                OV.DokLp = (short)nrDokumentu;
                                // The record's currency serves as both the transaction currency
                                // and the settlement currency.
                                OV.SyWalTran = doDDodatkowe.syWal;
                                // For PLN records, the gross amount is the transaction amount.
                                // Otherwise the foreign-currency gross amount is used.
                                OV.DokKwotaWalTran = doDDodatkowe.syWal == "PLN" ? doDDodatkowe.kwotaBrutto.Value : doDDodatkowe.kwotaBruttoWal.Value;
                                // A non-positive rate unit or rate becomes 1, so later divisions
                                // are never by zero.
                                OV.KursJednPrzelTran = doDDodatkowe.przelicznikKursu.Value > 0 ? (short)doDDodatkowe.przelicznikKursu.Value : (short)1;
                                // The rate date defaults to the day before the issue date, so an
                                // issue date of 10 March gives 9 March.
                                OV.DataKursTranKsiegi = doDDodatkowe.dataKursu == null ? doDDodatkowe.dataWystawienia.Value.AddDays(-1) : doDDodatkowe.dataKursu.Value;
                                // The rate goes to float through its text in the current culture.
                                // For example, 4.3 stays 4.3, while a rate of 0 or below becomes
                                // 1.
                                OV.KursTranKsiegi = float.Parse(doDDodatkowe.kurs.Value.ToString()) > 0 ? float.Parse(doDDodatkowe.kurs.Value.ToString()) : 1;
                                // Settlement uses the same currency, rate and unit as the
                                // transaction.
                                OV.SyWalRozl = doDDodatkowe.syWal;
                                OV.KursTranRozl = float.Parse(doDDodatkowe.kurs.Value.ToString()) > 0 ? float.Parse(doDDodatkowe.kurs.Value.ToString()) : 1;
                                OV.KursJednPrzelRozl = OV.KursJednPrzelTran;
                                // As for the transaction amount, PLN records use the gross amount,
                                // and other records use the foreign gross.
                                OV.DokKwotaWalRozl = doDDodatkowe.syWal == "PLN" ? doDDodatkowe.kwotaBrutto.Value : doDDodatkowe.kwotaBruttoWal.Value;
                                // The VAT rate and its date equal the book rate and its date.
                                OV.DataKursTranVAT = OV.DataKursTranKsiegi;
                                OV.KursTranVAT = OV.KursTranKsiegi;
                                // The VAT amount in PLN is the gross amount less the nine net
                                // amounts. For example, 123 − 100 = 23.
                                OV.DokKwotaTranVATPln =
                                    doDDodatkowe.kwotaBrutto.Value - doDDodatkowe.netto1.Value -
                                    doDDodatkowe.netto2.Value - doDDodatkowe.netto3.Value - doDDodatkowe.netto4.Value -
                                    doDDodatkowe.netto5.Value - doDDodatkowe.netto6.Value - doDDodatkowe.netto7.Value - doDDodatkowe.netto8.Value - doDDodatkowe.netto9.Value ;

                                // The bank rate table comes from the register, or is empty when
                                // the register has none.
                                if (infoO.tkursuBank != null && infoO.tkursuBank!="")
                                {
                                    OV.TKursuBankVAT = infoO.tkursuBank;
                                }
                                else
                                {
                                    OV.TKursuBankVAT = "";
                                }
                                OV.KursNzVAT = "";
                                OV.OperZaloz = upr.Login;
                                OV.DataCzasZaloz = DateTime.Now;
                                OV.Oper = upr.Login;
                                OV.DataCzas = DateTime.Now;
                                try
                                {
                                    ds.FKDokNagWaluta.AddFKDokNagWalutaRow(OV);
                                }
                                catch
                                { }
                            }
                            #endregion
                            

                            #region Dokumenty VAT 
                            //generacja tylko dla dokumentów, gdzie zaznaczono od VAT

                            if (infoO.czyDokVat != null && infoO.czyDokVat.Value)
                            {
                                // infoO was already dereferenced in the condition above, so this
                                // test never stops anything.
                                if (infoO == null)
                                {
                                    break;
                                }

                                // The reporting period here is the processed month from prok and
                                // pmies, not the voucher month.
                                FKOkresySprawozdawcze infoOkresSpr = FKOkresySprawozdawcze.DajObiekt(pGrupa.okresO.Value, prok, pmies);

                                #region Dokument VAT
                                // There is one VAT row per document, keyed like the document row.
                                fkdv = ds.FKDokVat.NewFKDokVatRow();
                                fkdv.OkresO = dNag.OkresO;
                                fkdv.Rok = dNag.Rok;
                                fkdv.Mies = dNag.Mies;
                                fkdv.DowodNr = dNag.DowodNr;
                                fkdv.DokLp = (short)nrDokumentu;
                                // The defaults are a blank status, domestic turnover, not paid,
                                // not triangular, no correction month, and an empty VatOpis that
                                // collects the source markers.
                                fkdv.StatusVat = "";
                                fkdv.ObrotKrajowy = true;
                                fkdv.Zaplacona = false;
                                // Register kinds with jakVat '1' have output VAT only, and '2'
                                // have input VAT only. Any other value has both.
                                fkdv.CzyVatNalezny = (kkOb.jakVat != '2');
                                fkdv.CzyVatNaliczony = (kkOb.jakVat != '1');
                                // Both the register and its VAT register are stored.
                                fkdv.SyRejestru = doDDodatkowe.syRejestru;
                                fkdv.SyRejestruVat = infoO.syRejestruVat;
                                fkdv.TranTrojstronna = false;
                                fkdv.SetTTSySlowNull();
                                fkdv.SetTTAnalitykaNull();
                                fkdv.KorDekMc = 0;
                                fkdv.KorDekRok = 0;
                                fkdv.VatOpis = "";

                                if (fkdv.CzyVatNalezny)
                                {
                                    // An explicit obligation date after 1900 on the record wins
                                    // over a qualification function. The "DN"/"FN" markers in
                                    // VatOpis show which source set the period.
                                    if (doDDodatkowe.dataObVATNalezny != null && doDDodatkowe.dataObVATNalezny.Value.Year > 1900)
                                    {
                                        fkdv.SyFunKwVat = null;
                                        fkdv.RokVatNalezny = (short)doDDodatkowe.dataObVATNalezny.Value.Year;
                                        fkdv.MiesiacVatNalezny = (short)doDDodatkowe.dataObVATNalezny.Value.Month;
                                        fkdv.DataObVatNalezny = doDDodatkowe.dataObVATNalezny.Value;
                                        fkdv.SetDataGranicznaVatNaleznyNull();
                                        // "DN1| " records that the output VAT period came from the
                                        // record's own date.
                                        fkdv.VatOpis = "DN1| ";
                                    }
                                    else
                                    {
                                        // The record's function is used only if it is defined.
                                        // Otherwise the register's function is used.
                                        if (doDDodatkowe.syFunKwVAT != null && FKFunKwVat.CzyIstnieje(doDDodatkowe.syFunKwVAT))
                                        {
                                            // "FN1| " records that the record's own function was
                                            // used.
                                            fkdv.SyFunKwVat = doDDodatkowe.syFunKwVAT;
                                            fkdv.VatOpis = "FN1| ";
                                        }
                                        else
                                        {
                                            // The register's function leaves no marker. It may be
                                            // empty, which is handled just below.
                                            fkdv.SyFunKwVat = infoO.syFunKwVat;
                                        }

                                        if (fkdv.IsSyFunKwVatNull() == false && fkdv.SyFunKwVat != null &&
                                            fkdv.SyFunKwVat != "")
                                        {
                                            // The same date is passed for several parameters. The
                                            // VAT period is derived by the shown function from the
                                            // record dates and the reporting period of prok and
                                            // pmies.
                                            var vDaneUstalaniaOkresuVAT = ObsDokFunkcje.FUNUstalOkresVat
                                            (doDDodatkowe.dataWystawienia, doDDodatkowe.terminZaplaty, doDDodatkowe.dataSprzedazyWplywu,doDDodatkowe.dataSprzedazyWplywu,dataDowodu, doDDodatkowe.dataWplywu,doDDodatkowe.dataSprzedazyWplywu, infoOkresSpr, infoO.rdRejestru, fkdv.SyFunKwVat);
                                            // A null year or month in the result is stored as 0.
                                            fkdv.RokVatNalezny = vDaneUstalaniaOkresuVAT.RokVatNalezny == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.RokVatNalezny.Value;
                                            fkdv.MiesiacVatNalezny = vDaneUstalaniaOkresuVAT.MiesiacVatNalezny == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.MiesiacVatNalezny.Value;
                                            if (vDaneUstalaniaOkresuVAT.DataGranicznaVatNalezny != null)
                                            {
                                                fkdv.DataGranicznaVatNalezny = vDaneUstalaniaOkresuVAT.DataGranicznaVatNalezny.Value;
                                            }
                                            else
                                            {
                                                fkdv.SetDataGranicznaVatNaleznyNull();
                                            }

                                            if (vDaneUstalaniaOkresuVAT.DataObVatNalezny != null)
                                            {
                                                fkdv.DataObVatNalezny = vDaneUstalaniaOkresuVAT.DataObVatNalezny.Value;
                                            }
                                            else
                                            {
                                                fkdv.SetDataObVatNaleznyNull();
                                            }

                                            // The output branch also stores the input period from
                                            // the same result. The input branch below may set it
                                            // again.
                                            fkdv.RokVatNaliczony = vDaneUstalaniaOkresuVAT.RokVatNaliczony == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.RokVatNaliczony.Value;
                                            fkdv.MiesiacVatNaliczony = vDaneUstalaniaOkresuVAT.MiesiacVatNaliczony == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.MiesiacVatNaliczony.Value;
                                        }
                                        else
                                        {
                                            // With no usable function, the output period is zero,
                                            // and its dates and function are null.
                                            fkdv.RokVatNalezny = 0;
                                            fkdv.MiesiacVatNalezny = 0;
                                            fkdv.SetDataGranicznaVatNaleznyNull();
                                            fkdv.SetDataObVatNaleznyNull();
                                            fkdv.SetSyFunKwVatNull();
                                        }
                                    }
                                }
                                else
                                {
                                    // The register kind has no output VAT.
                                    fkdv.RokVatNalezny = 0;
                                    fkdv.MiesiacVatNalezny = 0;
                                    fkdv.SetDataGranicznaVatNaleznyNull();
                                    fkdv.SetDataObVatNaleznyNull();
                                    fkdv.SetSyFunKwVatNull();
                                }

                                if (fkdv.CzyVatNaliczony)
                                {
                                    if (doDDodatkowe.dataObVATNaliczony != null && doDDodatkowe.dataObVATNaliczony.Value.Year > 1900)
                                    {
                                        // When both VAT sides are active, setting an input date
                                        // here clears the function chosen for the output side.
                                        fkdv.SyFunKwVat = null;
                                        // The input year and month come straight from the date, so
                                        // 3 May 2024 gives 2024 and 5.
                                        fkdv.RokVatNaliczony = (short)doDDodatkowe.dataObVATNaliczony.Value.Year;
                                        fkdv.MiesiacVatNaliczony = (short)doDDodatkowe.dataObVATNaliczony.Value.Month;
                                        fkdv.DataObVatNaliczony = doDDodatkowe.dataObVATNaliczony.Value;
                                        fkdv.SetDataGranicznaVatNaliczonyNull();
                                        // The input marker is appended after any output marker,
                                        // for example "DN1| DN2| ".
                                        fkdv.VatOpis +="DN2| ";
                                    }
                                    else
                                    {
                                        // Unlike the output side, there is no null check on the
                                        // symbol before CzyIstnieje.
                                        if (FKFunKwVat.CzyIstnieje(doDDodatkowe.syFunKwVAT))
                                        {
                                            fkdv.SyFunKwVat = doDDodatkowe.syFunKwVAT;
                                            fkdv.VatOpis += "FN2| ";
                                        }
                                        else
                                        {
                                            // SyFunKwVat is a single column, so the function set
                                            // here replaces one chosen on the output side.
                                            fkdv.SyFunKwVat = infoO.syFunKwVat;
                                        }

                                        if (fkdv.IsSyFunKwVatNull() == false && fkdv.SyFunKwVat != null &&
                                            fkdv.SyFunKwVat != "")
                                        {
                                            var vDaneUstalaniaOkresuVAT = ObsDokFunkcje.FUNUstalOkresVat
                                            (doDDodatkowe.dataWystawienia, doDDodatkowe.terminZaplaty, doDDodatkowe.dataSprzedazyWplywu,doDDodatkowe.dataSprzedazyWplywu,dataDowodu, doDDodatkowe.dataWplywu,doDDodatkowe.dataSprzedazyWplywu, infoOkresSpr, infoO.rdRejestru, fkdv.SyFunKwVat);

                                            fkdv.RokVatNaliczony = vDaneUstalaniaOkresuVAT.RokVatNaliczony == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.RokVatNaliczony.Value;
                                            fkdv.MiesiacVatNaliczony = vDaneUstalaniaOkresuVAT.MiesiacVatNaliczony == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.MiesiacVatNaliczony.Value;
                                            if (vDaneUstalaniaOkresuVAT.DataGranicznaVatNaliczony != null)
                                            {
                                                fkdv.DataGranicznaVatNaliczony = vDaneUstalaniaOkresuVAT.DataGranicznaVatNaliczony.Value;
                                            }
                                            else
                                            {
                                                fkdv.SetDataGranicznaVatNaliczonyNull();
                                            }

                                            if (vDaneUstalaniaOkresuVAT.DataObVatNaliczony != null)
                                            {
                                                fkdv.DataObVatNaliczony = vDaneUstalaniaOkresuVAT.DataObVatNaliczony.Value;
                                            }
                                            else
                                            {
                                                fkdv.SetDataObVatNaliczonyNull();
                                            }

                                            fkdv.RokVatNaliczony = vDaneUstalaniaOkresuVAT.RokVatNaliczony == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.RokVatNaliczony.Value;
                                            fkdv.MiesiacVatNaliczony = vDaneUstalaniaOkresuVAT.MiesiacVatNaliczony == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.MiesiacVatNaliczony.Value;
                                        }
                                        else
                                        {
                                            // With no usable function, the input period is zero
                                            // and its dates are null.
                                            fkdv.RokVatNaliczony = 0;
                                            fkdv.MiesiacVatNaliczony = 0;
                                            fkdv.SetDataGranicznaVatNaliczonyNull();
                                            fkdv.SetDataObVatNaliczonyNull();
                                        }
                                    }
                                }
                                else
                                {
                                    // The register kind has no input VAT.
                                    fkdv.RokVatNaliczony = 0;
                                    fkdv.MiesiacVatNaliczony = 0;
                                    fkdv.SetDataGranicznaVatNaliczonyNull();
                                    fkdv.SetDataObVatNaliczonyNull();
                                }

                                // Only the change stamp is set on the VAT row.
                                fkdv.Oper = upr.Login;
                                fkdv.DataCzas = DateTime.Now;
                                try
                                {
                                    ds.FKDokVat.AddFKDokVatRow(fkdv);
                                }
                                catch { }
                                #endregion Dokument VAT
                            }

                            #endregion Dokumenty VAT

                            #region Znaczniki i pozycje dokumentu

                            // The table is cleared first, so tags of the previous document are not
                            // copied again.
                            id_dok.XIDokDoDZnaczniki.Clear();
                            // Tags stored for the source record are copied to the document.
                            XIDokDoDZnaczniki.DajRokRodzDokumNrSystCzyZaksInfo123NrDokumKluczAnalityka(
                                doDDodatkowe.rok.Value, doDDodatkowe.rodzajDokumentow.Value,
                                doDDodatkowe.nrSystemu.Value,
                                doDDodatkowe.czyZaksFK.Value, doDDodatkowe.info1, doDDodatkowe.info2, doDDodatkowe.info3,
                                doDDodatkowe.nrDokumentu, doDDodatkowe.kluczGlowny, doDDodatkowe.analityka,
                                id_dok);

                            // Each stored tag becomes a document tag under this document's key.
                            foreach (DSDekretacjaObce.XIDokDoDZnacznikiRow znaczniki in id_dok.XIDokDoDZnaczniki)
                            {
                                // This add is not wrapped in a try. An exception here reaches the
                                // outer handler and ends the run.
                                ds.FKDokZnaczniki.AddFKDokZnacznikiRow(dokNag.OkresO, dokNag.Rok, dokNag.Mies, dokNag.DowodNr, dokNag.DokLp, znaczniki.ZnacznikiGrupa, znaczniki.ZnacznikiSymb
                                    , upr.Login, DateTime.Now);
                            }

                            #endregion Znaczniki i pozycje dokumentu

                            #region Uzupełnienie kontrahenta z obiektu

                            // The object definitions of the group are reloaded for each document.
                            id_dok.XIDokObceObiekty.Clear();
                            XIDokObceObiekty.DajWszystkoDlaGrupy(pGrupa, id_dok);

                            // Each object definition with a dictionary adds "dictionary|value of
                            // its INFO field" for the scheme. Field numbers outside 1 to 6 are
                            // skipped.
                            foreach (DSDekretacjaObce.XIDokObceObiektyRow OO in id_dok.XIDokObceObiekty.Rows)
                            {
                                // Definitions without a dictionary add nothing.
                                if (OO.IsSySlowNull() == false && OO.SySlow != "")
                                {
                                    String dek = "";
                                    switch (OO.NrPolaInfo)
                                    {
                                        case 1:
                                            dek = doDDodatkowe.info1;
                                            break;
                                        case 2:
                                            dek = doDDodatkowe.info2;
                                            break;
                                        case 3:
                                            dek = doDDodatkowe.info3;
                                            break;
                                        case 4:
                                            dek = doDDodatkowe.info4;
                                            break;
                                        case 5:
                                            dek = doDDodatkowe.info5;
                                            break;
                                        case 6:
                                            dek = doDDodatkowe.info6;
                                            break;
                                        default:
                                            continue;
                                    }

                                    // A dictionary KTH on field 2, with info2 set to "ABC", adds
                                    // "KTH|ABC".
                                    listaSchematow.Add(OO.SySlow + "|" + dek);
                                }
                            }

                            #endregion Uzupełnienie kontrahenta z obiektu

                            #region Schemat

                            // vSchematy stays null for any other posting level, so no scheme is
                            // used.
                            XIDokObceRejestrySchematy vSchematy = null;
                            // The scheme is looked up from INFO1, or from INFO1 to INFO2, or INFO1
                            // to INFO3, depending on the posting level. It must be valid before
                            // the first day of the processed month.
                            if (pGrupa.poziomDekretacji.Value == '1')
                            {
                                vSchematy = XIDokObceRejestrySchematy.DajObiektPrzedData(pGrupa.okresO, pGrupa.grupaDokRodzSystemu,
                                    pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1),
                                    doDDodatkowe.info1);
                            }
                            else if (pGrupa.poziomDekretacji.Value == '2')
                            {
                                vSchematy = XIDokObceRejestrySchematy.DajObiektPrzedData(pGrupa.okresO, pGrupa.grupaDokRodzSystemu,
                                    pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1),
                                    doDDodatkowe.info1, doDDodatkowe.info2);
                            }
                            else if (pGrupa.poziomDekretacji.Value == '3')
                            {
                                vSchematy = XIDokObceRejestrySchematy.DajObiektPrzedData(pGrupa.okresO, pGrupa.grupaDokRodzSystemu,
                                    pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1),
                                    doDDodatkowe.info1, doDDodatkowe.info2,
                                    doDDodatkowe.info3);
                            }

                            // A blank scheme symbol is treated like no scheme.
                            if (vSchematy != null && !String.IsNullOrWhiteSpace(vSchematy.sySchematu))
                            {
                                schematKodPrefix = vSchematy.sySchematu;
                            }

                            // The document row records the scheme symbol, or null when there is
                            // none.
                            dokNag.SySchematu = schematKodPrefix;

                            // The table is cleared first, so definitions of a previous scheme do
                            // not remain.
                            id_dok.FKSchematyDefKont.Clear();
                            if (schematKodPrefix != null)
                            {
                                FKSchematyDefKont.DajWszystko(pGrupa.okresO.Value, schematKodPrefix, id_dok);
                            }

                            #endregion Schemat

                            // Extra amounts kwota1 to kwota9 are passed to the scheme as KW(DOD)
                            // only when their header amount definition (numbers 1 to 9) exists.
                            // These entries have no classification, so the scheme run below skips
                            // them.
                            if (doDDodatkowe.kwota1 != null)
                            {
                                // The header amount definition number 1 ('N') is looked up for the
                                // group and the first day of the processed month.
                                XIDokObceKwoty slDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO,
                                    pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu,
                                    new DateTime(prok, pmies, 1), 'N', 1);
                                if (slDokObeKw != null)
                                {
                                    // The extra amount carries no VAT position, and its text is
                                    // the record's text.
                                    Str_Tab_Kwoty kwotaDodatkowa1 = new Str_Tab_Kwoty();
                                    kwotaDodatkowa1.T_Wartosc = doDDodatkowe.kwota1.Value;
                                    kwotaDodatkowa1.T_KwotaKod = "KW(DOD)";
                                    kwotaDodatkowa1.T_SyKlasyfKwotyFK = null;
                                    kwotaDodatkowa1.T_PozVat = null;
                                    kwotaDodatkowa1.T_KwotaDoDekretacjiFK = slDokObeKw.kwotaDoDekretacjiFK;
                                    kwotaDodatkowa1.T_Tresc = doDDodatkowe.tresc;
                                    try
                                    {
                                        listaKwot.Add(kwotaDodatkowa1);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }

                            if (doDDodatkowe.kwota2 != null)
                            {
                                // This follows the same rule as kwota1, with definition number 2.
                                XIDokObceKwoty slDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO,
                                    pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu,
                                    new DateTime(prok, pmies, 1), 'N', 2);
                                if (slDokObeKw != null)
                                {
                                    Str_Tab_Kwoty kwotaDodatkowa2 = new Str_Tab_Kwoty();
                                    kwotaDodatkowa2.T_Wartosc = doDDodatkowe.kwota2.Value;
                                    kwotaDodatkowa2.T_KwotaKod = "KW(DOD)";
                                    kwotaDodatkowa2.T_SyKlasyfKwotyFK = null;
                                    kwotaDodatkowa2.T_PozVat = null;
                                    kwotaDodatkowa2.T_KwotaDoDekretacjiFK = slDokObeKw.kwotaDoDekretacjiFK;
                                    kwotaDodatkowa2.T_Tresc = doDDodatkowe.tresc;
                                    try
                                    {
                                        listaKwot.Add(kwotaDodatkowa2);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }

                            if (doDDodatkowe.kwota3 != null)
                            {
                                XIDokObceKwoty slDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO,
                                    pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu,
                                    new DateTime(prok, pmies, 1), 'N', 3);
                                if (slDokObeKw != null)
                                {
                                    Str_Tab_Kwoty kwotaDodatkowa3 = new Str_Tab_Kwoty();
                                    kwotaDodatkowa3.T_Wartosc = doDDodatkowe.kwota3.Value;
                                    kwotaDodatkowa3.T_KwotaKod = "KW(DOD)";
                                    kwotaDodatkowa3.T_SyKlasyfKwotyFK = null;
                                    kwotaDodatkowa3.T_PozVat = null;
                                    kwotaDodatkowa3.T_KwotaDoDekretacjiFK = slDokObeKw.kwotaDoDekretacjiFK;
                                    kwotaDodatkowa3.T_Tresc = doDDodatkowe.tresc;
                                    try
                                    {
                                        listaKwot.Add(kwotaDodatkowa3);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }

                            if (doDDodatkowe.kwota4 != null)
                            {
                                XIDokObceKwoty slDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO,
                                    pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu,
                                    new DateTime(prok, pmies, 1), 'N', 4);
                                if (slDokObeKw != null)
                                {
                                    Str_Tab_Kwoty kwotaDodatkowa4 = new Str_Tab_Kwoty();
                                    kwotaDodatkowa4.T_Wartosc = doDDodatkowe.kwota4.Value;
                                    kwotaDodatkowa4.T_KwotaKod = "KW(DOD)";
                                    kwotaDodatkowa4.T_SyKlasyfKwotyFK = null;
                                    kwotaDodatkowa4.T_PozVat = null;
                                    kwotaDodatkowa4.T_KwotaDoDekretacjiFK = slDokObeKw.kwotaDoDekretacjiFK;
                                    kwotaDodatkowa4.T_Tresc = doDDodatkowe.tresc;
                                    try
                                    {
                                        listaKwot.Add(kwotaDodatkowa4);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }

                            if (doDDodatkowe.kwota5 != null)
                            {
                                XIDokObceKwoty slDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO,
                                    pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu,
                                    new DateTime(prok, pmies, 1), 'N', 5);
                                if (slDokObeKw != null)
                                {
                                    Str_Tab_Kwoty kwotaDodatkowa5 = new Str_Tab_Kwoty();
                                    kwotaDodatkowa5.T_Wartosc = doDDodatkowe.kwota5.Value;
                                    kwotaDodatkowa5.T_KwotaKod = "KW(DOD)";
                                    kwotaDodatkowa5.T_SyKlasyfKwotyFK = null;
                                    kwotaDodatkowa5.T_PozVat = null;
                                    kwotaDodatkowa5.T_KwotaDoDekretacjiFK = slDokObeKw.kwotaDoDekretacjiFK;
                                    kwotaDodatkowa5.T_Tresc = doDDodatkowe.tresc;
                                    try
                                    {
                                        listaKwot.Add(kwotaDodatkowa5);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }

                            if (doDDodatkowe.kwota6 != null)
                            {
                                XIDokObceKwoty slDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO,
                                    pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu,
                                    new DateTime(prok, pmies, 1), 'N', 6);
                                if (slDokObeKw != null)
                                {
                                    Str_Tab_Kwoty kwotaDodatkowa6 = new Str_Tab_Kwoty();
                                    kwotaDodatkowa6.T_Wartosc = doDDodatkowe.kwota6.Value;
                                    kwotaDodatkowa6.T_KwotaKod = "KW(DOD)";
                                    kwotaDodatkowa6.T_SyKlasyfKwotyFK = null;
                                    kwotaDodatkowa6.T_PozVat = null;
                                    kwotaDodatkowa6.T_KwotaDoDekretacjiFK = slDokObeKw.kwotaDoDekretacjiFK;
                                    kwotaDodatkowa6.T_Tresc = doDDodatkowe.tresc;
                                    try
                                    {
                                        listaKwot.Add(kwotaDodatkowa6);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }

                            if (doDDodatkowe.kwota7 != null)
                            {
                                XIDokObceKwoty slDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO,
                                    pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu,
                                    new DateTime(prok, pmies, 1), 'N', 7);
                                if (slDokObeKw != null)
                                {
                                    Str_Tab_Kwoty kwotaDodatkowa7 = new Str_Tab_Kwoty();
                                    kwotaDodatkowa7.T_Wartosc = doDDodatkowe.kwota7.Value;
                                    kwotaDodatkowa7.T_KwotaKod = "KW(DOD)";
                                    kwotaDodatkowa7.T_SyKlasyfKwotyFK = null;
                                    kwotaDodatkowa7.T_PozVat = null;
                                    kwotaDodatkowa7.T_KwotaDoDekretacjiFK = slDokObeKw.kwotaDoDekretacjiFK;
                                    kwotaDodatkowa7.T_Tresc = doDDodatkowe.tresc;
                                    try
                                    {
                                        listaKwot.Add(kwotaDodatkowa7);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }

                            if (doDDodatkowe.kwota8 != null)
                            {
                                XIDokObceKwoty slDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO,
                                    pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu,
                                    new DateTime(prok, pmies, 1), 'N', 8);
                                if (slDokObeKw != null)
                                {
                                    Str_Tab_Kwoty kwotaDodatkowa8 = new Str_Tab_Kwoty();
                                    kwotaDodatkowa8.T_Wartosc = doDDodatkowe.kwota8.Value;
                                    kwotaDodatkowa8.T_KwotaKod = "KW(DOD)";
                                    kwotaDodatkowa8.T_SyKlasyfKwotyFK = null;
                                    kwotaDodatkowa8.T_PozVat = null;
                                    kwotaDodatkowa8.T_KwotaDoDekretacjiFK = slDokObeKw.kwotaDoDekretacjiFK;
                                    kwotaDodatkowa8.T_Tresc = doDDodatkowe.tresc;
                                    try
                                    {
                                        listaKwot.Add(kwotaDodatkowa8);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }

                            if (doDDodatkowe.kwota9 != null)
                            {
                                // Definition 9 is the last header extra. The line extras below go
                                // up to 11.
                                XIDokObceKwoty slDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO,
                                    pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu,
                                    new DateTime(prok, pmies, 1), 'N', 9);
                                if (slDokObeKw != null)
                                {
                                    Str_Tab_Kwoty kwotaDodatkowa9 = new Str_Tab_Kwoty();
                                    kwotaDodatkowa9.T_Wartosc = doDDodatkowe.kwota9.Value;
                                    kwotaDodatkowa9.T_KwotaKod = "KW(DOD)";
                                    kwotaDodatkowa9.T_SyKlasyfKwotyFK = null;
                                    kwotaDodatkowa9.T_PozVat = null;
                                    kwotaDodatkowa9.T_KwotaDoDekretacjiFK = slDokObeKw.kwotaDoDekretacjiFK;
                                    kwotaDodatkowa9.T_Tresc = doDDodatkowe.tresc;
                                    try
                                    {
                                        listaKwot.Add(kwotaDodatkowa9);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }

                            // Without item-level posting, the lines come from the header rates.
                            // Definition 100 is the gross amount, 100 + k are the nets and 200 + k
                            // are the VATs.
                            if (pGrupa.czyDekretacjaWgPozycji.Value == false)
                            {
                                XIDokObceKwoty slDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO,
                                    pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu,
                                    new DateTime(prok, pmies, 1), 'N', 100);
                                if (slDokObeKw != null)
                                {
                                    // The gross amount is offered as KW(NAG) without a
                                    // classification, so it is filtered out before the scheme run.
                                    Str_Tab_Kwoty strwa10 = new Str_Tab_Kwoty();
                                    strwa10.T_Wartosc = doDDodatkowe.kwotaBrutto.Value;
                                    strwa10.T_KwotaKod = "KW(NAG)";
                                    strwa10.T_SyKlasyfKwotyFK = null;
                                    strwa10.T_PozVat = null;
                                    strwa10.T_KwotaDoDekretacjiFK = slDokObeKw.kwotaDoDekretacjiFK;
                                    strwa10.T_Tresc = doDDodatkowe.tresc;
                                    try
                                    {
                                        listaKwot.Add(strwa10);
                                    }
                                    catch
                                    {

                                    }
                                }

                                // All 9 rate slots are read.
                                for (int k = 1; k <= 9; k++)
                                {
                                    // pVAT is overwritten in every case of k, so -1 never reaches
                                    // the rate lookup.
                                    int pVAT = -1;
                                    switch (k)
                                    {
                                        case 1:
                                            // Every slot is read through .Value, including slots
                                            // with no amount.
                                            pVAT = doDDodatkowe.procVAT1.Value;
                                            break;
                                        case 2:
                                            pVAT = doDDodatkowe.procVAT2.Value;
                                            break;
                                        case 3:
                                            pVAT = doDDodatkowe.procVAT3.Value;
                                            break;
                                        case 4:
                                            pVAT = doDDodatkowe.procVAT4.Value;
                                            break;
                                        case 5:
                                            pVAT = doDDodatkowe.procVAT5.Value;
                                            break;
                                        case 6:
                                            pVAT = doDDodatkowe.procVAT6.Value;
                                            break;
                                        case 7:
                                            pVAT = doDDodatkowe.procVAT7.Value;
                                            break;
                                        case 8:
                                            pVAT = doDDodatkowe.procVAT8.Value;
                                            break;
                                        case 9:
                                            pVAT = doDDodatkowe.procVAT9.Value;
                                            break;
                                    }

                                    XTabVat tabVat = null;

                                    // Sales journals ('S') look the rate up in the sales table,
                                    // and all others use the purchase table.
                                    if (infoO.rdDziennika != null && infoO.rdDziennika.Value == 'S')
                                    {
                                        tabVat = XTabVat.DajObiektSprzedaz(pGrupa.okresO.Value, pVAT);
                                    }
                                    else
                                    {
                                        tabVat = XTabVat.DajObiektZakup(pGrupa.okresO.Value, pVAT);
                                    }

                                    // An unknown rate stops the whole document. The flag skips it
                                    // after the loop and shows a summary at the end. The rows
                                    // already added to ds for it are removed.
                                    if (tabVat == null)
                                    {
                                        czyBylyBledneStawkiVAT = true;
                                        bylyBledneStawkiVatWTymDokumencie = true;
                                        // The break leaves the rate loop at once. Lines for
                                        // earlier slots are already in ds and are removed after
                                        // the loop.
                                        break;
                                    }

                                    // pNetto is assigned in every case, since k always runs from 1
                                    // to 9.
                                    decimal pNetto = 0;

                                    switch (k)
                                    {
                                        case 1:
                                            pNetto = doDDodatkowe.netto1.Value;
                                            break;
                                        case 2:
                                            pNetto = doDDodatkowe.netto2.Value;
                                            break;
                                        case 3:
                                            pNetto = doDDodatkowe.netto3.Value;
                                            break;
                                        case 4:
                                            pNetto = doDDodatkowe.netto4.Value;
                                            break;
                                        case 5:
                                            pNetto = doDDodatkowe.netto5.Value;
                                            break;
                                        case 6:
                                            pNetto = doDDodatkowe.netto6.Value;
                                            break;
                                        case 7:
                                            pNetto = doDDodatkowe.netto7.Value;
                                            break;
                                        case 8:
                                            pNetto = doDDodatkowe.netto8.Value;
                                            break;
                                        case 9:
                                            pNetto = doDDodatkowe.netto9.Value;
                                            break;
                                    }

                                    // A zero net amount creates no line for that rate.
                                    if (pNetto != 0)
                                    {
                                        // One line is created for each rate slot with a non-zero
                                        // net.
                                        DSFKObslugaDowodu.FKDokPozRow pozDok = ds.FKDokPoz.NewFKDokPozRow();
                                        pozDok.OkresO = dNag.OkresO;
                                        pozDok.Rok = dNag.Rok;
                                        pozDok.Mies = dNag.Mies;
                                        pozDok.DowodNr = dNag.DowodNr;
                                        pozDok.DokLp = (short)nrDokumentu;
                                        // The line number is counted over all lines in ds. In a
                                        // combined voucher, numbering continues across documents.
                                        pozDok.DokLpPoz = (short)(ds.FKDokPoz.Rows.Count+1);
                                        // The line stores the VAT table position found for the
                                        // rate.
                                        pozDok.PozVat = tabVat.pozVat;
                                        
                                        if (infoO.rdDziennika != null && infoO.rdDziennika.Value == 'S')
                                        {
                                            // Sales lines have no evidence type.
                                            pozDok.SetPozEwVatNull();
                                        }
                                        else
                                        {
                                            // Purchase-side records of group 'Z' or 'K' are given
                                            // an evidence type. The default is "10Z(P)".
                                            if (pGrupa.grupaDokRodzSystemu == 'Z' || pGrupa.grupaDokRodzSystemu == 'K')
                                            {
                                                if (slDokObeKw.pozEwVat != null && !string.IsNullOrEmpty(slDokObeKw.pozEwVat))
                                                {
                                                    pozDok.PozEwVat = slDokObeKw.pozEwVat;
                                                }
                                                else
                                                {
                                                    pozDok.PozEwVat = "10Z(P)";
                                                }
                                            }
                                            else
                                            {
                                                // Other groups get no evidence type, which sets the
                                                // deductible amounts below to zero.
                                                pozDok.SetPozEwVatNull();
                                            }
                                        }

                                        // Header-rate lines have no classification.
                                        pozDok.SetSyKlasyfPozNull();
                                        pozDok.RdRejestru = infoO.rdRejestru;
                                        pozDok.ProcVat = pVAT;


                                        pozDok.KwotaPozNetto = pNetto;
                                        decimal vat = 0;

                                        // An explicit non-zero VAT on the record wins. Otherwise
                                        // VAT = net × rate / 100 without rounding. For example,
                                        // 100 at 23% gives 23.
                                        if (pVAT > 0)
                                        {
                                            switch (k)
                                            {
                                                case 1:
                                                    // An explicit vat1 of 0 counts as missing, and the
                                                    // VAT is computed instead. A rate of 0 or below
                                                    // skips this switch and leaves the VAT at 0, even
                                                    // when vat1 is set.
                                                    if ((doDDodatkowe.vat1 != null) && (doDDodatkowe.vat1.Value != 0))
                                                        vat = doDDodatkowe.vat1.Value;
                                                    else
                                                        vat = doDDodatkowe.netto1.Value * pVAT / 100;
                                                    break;
                                                case 2:
                                                    if ((doDDodatkowe.vat2 != null) && (doDDodatkowe.vat2.Value != 0))
                                                        vat = doDDodatkowe.vat2.Value;
                                                    else
                                                        vat = doDDodatkowe.netto2.Value * pVAT / 100;
                                                    break;
                                                case 3:
                                                    if ((doDDodatkowe.vat3 != null) && (doDDodatkowe.vat3.Value != 0))
                                                        vat = doDDodatkowe.vat3.Value;
                                                    else
                                                        vat = doDDodatkowe.netto3.Value * pVAT / 100;
                                                    break;
                                                case 4:
                                                    if ((doDDodatkowe.vat4 != null) && (doDDodatkowe.vat4.Value != 0))
                                                        vat = doDDodatkowe.vat4.Value;
                                                    else
                                                        vat = doDDodatkowe.netto4.Value * pVAT / 100;
                                                    break;
                                                case 5:
                                                    if ((doDDodatkowe.vat5 != null) && (doDDodatkowe.vat5.Value != 0))
                                                        vat = doDDodatkowe.vat5.Value;
                                                    else
                                                        vat = doDDodatkowe.netto5.Value * pVAT / 100;
                                                    break;
                                                case 6:
                                                    if ((doDDodatkowe.vat6 != null) && (doDDodatkowe.vat6.Value != 0))
                                                        vat = doDDodatkowe.vat6.Value;
                                                    else
                                                        vat = doDDodatkowe.netto6.Value * pVAT / 100;
                                                    break;
                                                case 7:
                                                    if ((doDDodatkowe.vat7 != null) && (doDDodatkowe.vat7.Value != 0))
                                                        vat = doDDodatkowe.vat7.Value;
                                                    else
                                                        vat = doDDodatkowe.netto7.Value * pVAT / 100;
                                                    break;
                                                case 8:
                                                    if ((doDDodatkowe.vat8 != null) && (doDDodatkowe.vat8.Value != 0))
                                                        vat = doDDodatkowe.vat8.Value;
                                                    else
                                                        vat = doDDodatkowe.netto8.Value * pVAT / 100;
                                                    break;
                                                case 9:
                                                    if ((doDDodatkowe.vat9 != null) && (doDDodatkowe.vat9.Value != 0))
                                                        vat = doDDodatkowe.vat9.Value;
                                                    else
                                                        vat = doDDodatkowe.netto9.Value * pVAT / 100;
                                                    break;
                                            }
                                        }

                                        pozDok.KwotaPozVat = vat;
                                        // 100 net and 23 VAT give 123 gross.
                                        pozDok.KwotaPozBrutto = pozDok.KwotaPozVat + pozDok.KwotaPozNetto;

                                        pozDok.TrescPozycji = doDDodatkowe.tresc;
                                        pozDok.SetSyFunKwVatNull();
                                        // Lines inherit the VAT periods of the document's VAT row.
                                        // For non-VAT registers fkdv is null, and they get 0 and
                                        // false.
                                        pozDok.RokVatNalezny = fkdv != null ? fkdv.RokVatNalezny : (short)0;
                                        pozDok.MiesiacVatNalezny = fkdv != null ? fkdv.MiesiacVatNalezny : (short)0;
                                        // The year-1 placeholder is cleared just below, so missing
                                        // dates end up null.
                                        pozDok.DataObVatNalezny = fkdv == null ? default(DateTime) : (fkdv.IsDataObVatNaleznyNull() ? new DateTime(1, 1, 1) : fkdv.DataObVatNalezny);
                                        pozDok.CzyVatNalezny = fkdv != null ? fkdv.CzyVatNalezny : false;
                                        pozDok.RokVatNaliczony = fkdv != null ? fkdv.RokVatNaliczony : (short)0;
                                        pozDok.MiesiacVatNaliczony = fkdv != null ? fkdv.MiesiacVatNaliczony : (short)0;
                                        // The same placeholder rule applies to the input date.
                                        pozDok.DataObVatNaliczony = fkdv == null ? default(DateTime) : (fkdv.IsDataObVatNaliczonyNull() ? new DateTime(1, 1, 1) : fkdv.DataObVatNaliczony);
                                        pozDok.CzyVatNaliczony = fkdv != null ? fkdv.CzyVatNaliczony : false;
                                        pozDok.Oper = upr.Login;
                                        pozDok.DataCzas = DateTime.Now;

                                        if (!pozDok.IsDataObVatNaleznyNull() && pozDok.DataObVatNalezny.Year < 1900)
                                        {
                                            pozDok.SetDataObVatNaleznyNull();
                                        }

                                        if (!pozDok.IsDataObVatNaliczonyNull() && pozDok.DataObVatNaliczony.Year < 1900)
                                        {
                                            pozDok.SetDataObVatNaliczonyNull();
                                        }

                                        // Without an evidence type nothing is deductible, and all
                                        // the R amounts are 0.
                                        if (pozDok.IsPozEwVatNull())
                                        {
                                            pozDok.ProcentR = 0;
                                            pozDok.KwotaPozBruttoR = 0;
                                            pozDok.KwotaPozNettoR = 0;
                                            pozDok.KwotaPozVatR = 0;
                                        }
                                        else
                                        {
                                            // "10Z(P)" and "20Z(ST)" deduct the full amount. The
                                            // "POPINIE" types deduct the percentage held in the
                                            // global parameter "20%VatOpN". For example, at 50%, a
                                            // gross of 123.00 gives 61.50.
                                            switch (pozDok.PozEwVat)
                                            {
                                                case "10Z(P)":
                                                case "20Z(ST)":
                                                    {
                                                        pozDok.ProcentR = 100;
                                                        pozDok.KwotaPozBruttoR = pozDok.KwotaPozBrutto;
                                                        pozDok.KwotaPozNettoR = pozDok.KwotaPozNetto;
                                                        pozDok.KwotaPozVatR = pozDok.KwotaPozVat;
                                                    }
                                                    break;
                                                case "30Z(POPINIE)":
                                                case "40Z(STOPINIE)":
                                                    {
                                                        float procentR = 0;
                                                        float.TryParse(FKParGlob.DajObiekt(okres.okresO, "20%VatOpN").tekstParam, out procentR);
                                                        pozDok.ProcentR = procentR;
                                                        pozDok.KwotaPozBruttoR = Math.Round(pozDok.KwotaPozBrutto * (Convert.ToDecimal(pozDok.ProcentR) / 100), 2, MidpointRounding.AwayFromZero);
                                                        pozDok.KwotaPozNettoR = Math.Round(pozDok.KwotaPozNetto * (Convert.ToDecimal(pozDok.ProcentR) / 100), 2, MidpointRounding.AwayFromZero);
                                                        pozDok.KwotaPozVatR = Math.Round(pozDok.KwotaPozVat * (Convert.ToDecimal(pozDok.ProcentR) / 100), 2, MidpointRounding.AwayFromZero);
                                                    }
                                                    break;
                                                default:
                                                    {
                                                        pozDok.ProcentR = 0;
                                                        pozDok.KwotaPozBruttoR = 0;
                                                        pozDok.KwotaPozNettoR = 0;
                                                        pozDok.KwotaPozVatR = 0;
                                                    }
                                                    break;
                                            }
                                        }

                                        try
                                        {
                                            // A failed add is ignored, yet the currency row and
                                            // the scheme amounts for this slot are still built.
                                            ds.FKDokPoz.AddFKDokPozRow(pozDok);
                                        }
                                        catch { }

                                        // The currency row follows the same test as OV above.
                                        if (infoO.jakWaluta != null && infoO.jakWaluta != 'A')
                                        {
                                            DSFKObslugaDowodu.FKDokPozWalutaRow dokPozW = ds.FKDokPozWaluta.NewFKDokPozWalutaRow();
                                            dokPozW.OkresO = pozDok.OkresO;
                                            dokPozW.Rok = pozDok.Rok;
                                            dokPozW.Mies = pozDok.Mies;
                                            dokPozW.DowodNr = pozDok.DowodNr;
                                            dokPozW.DokLp = pozDok.DokLp;
                                            dokPozW.DokLpPoz = pozDok.DokLpPoz;
                                            dokPozW.SyWalVAT = doDDodatkowe.syWal;
                                            // The unit is narrowed to short, and a unit of 0 is
                                            // replaced by 1.
                                            dokPozW.KursJednPrzelVAT = (short)doDDodatkowe.przelicznikKursu.Value;
                                            if (dokPozW.KursJednPrzelVAT == 0)
                                            {
                                                dokPozW.KursJednPrzelVAT = 1;
                                            }
                                            // OV is set whenever this currency branch is taken,
                                            // because it is created under the same condition
                                            // above.
                                            dokPozW.DataKursVAT = OV.DataKursTranKsiegi;
                                            // The VAT rate and its date come from the document's
                                            // book rate, and a zero rate becomes 1.
                                            dokPozW.KursVAT = OV.KursTranKsiegi;
                                            if (dokPozW.KursVAT == 0)
                                            {
                                                dokPozW.KursVAT = 1;
                                            }

                                            // The foreign net amount is PLN net / rate × unit. For
                                            // example, 430 / 4.30 × 1 = 100.
                                            dokPozW.KwotaPozNettoWal = (pNetto / (decimal)dokPozW.KursVAT) * dokPozW.KursJednPrzelVAT;
                                            // The foreign VAT is rounded to 2 places away from
                                            // zero, and a negative percentage counts as 0. So
                                            // 100.00 at 23% gives 23.00 and a gross of 123.00.
                                            dokPozW.KwotaPozVATWal = Math.Round(dokPozW.KwotaPozNettoWal * Math.Max(0, pVAT) / 100, 2,
                                                MidpointRounding.AwayFromZero);
                                            dokPozW.KwotaPozBruttoWal = dokPozW.KwotaPozNettoWal + dokPozW.KwotaPozVATWal;
                                            dokPozW.KwotaPozBruttoRWal = 0;
                                            dokPozW.KwotaPozNettoRWal = 0;
                                            dokPozW.KwotaPozVATRWal = 0;

                                            // The PLN VAT is recomputed from the net in the same
                                            // way, so it can differ from an explicit VAT stored on
                                            // the line.
                                            dokPozW.KwotaPozNettoPlnVAT = pNetto;
                                            dokPozW.KwotaPozPlnVAT = Math.Round(pNetto * Math.Max(0, pVAT) / 100, 2, MidpointRounding.AwayFromZero);
                                            dokPozW.KwotaPozBruttoPlnVAT = dokPozW.KwotaPozNettoPlnVAT + dokPozW.KwotaPozPlnVAT;
                                            dokPozW.KwotaPozBruttoRPlnVAT = 0;
                                            dokPozW.KwotaPozNettoRPlnVAT = 0;
                                            dokPozW.KwotaPozRPlnVAT = 0;

                                            // The book amounts copy the line's PLN amounts.
                                            dokPozW.KwotaPozBruttoPlnKsiegi = pozDok.KwotaPozBrutto;
                                            dokPozW.KwotaPozNettoPlnKsiegi = pozDok.KwotaPozNetto;
                                            dokPozW.KwotaPozVATPlnKsiegi = pozDok.KwotaPozVat;

                                            dokPozW.KursNzVAT = "";
                                            if (infoO.tkursuBank != null && infoO.tkursuBank != "")
                                            {
                                                dokPozW.TKursuBankVAT = infoO.tkursuBank;
                                            }
                                            else
                                            {
                                                dokPozW.TKursuBankVAT = "";
                                            }
                                            dokPozW.Oper = upr.Login;
                                            dokPozW.DataCzas = DateTime.Now;

                                            try
                                            {
                                                ds.FKDokPozWaluta.AddFKDokPozWalutaRow(dokPozW);
                                            }
                                            catch
                                            { }
                                        }
                                        
                                        // Classification amount 200 + k (VAT) must be defined,
                                        // because its fields are read without a null check. A
                                        // missing 100 + k passes the net without classification.
                                        XIDokObceKwoty slDokObeKwNetto = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'N', 100 + k);
                                        // The net is offered as KW(NAG) with the classification of
                                        // definition 100 + k, for example 101 for slot 1.
                                        var s = new Str_Tab_Kwoty();
                                        s.T_Wartosc = pNetto;
                                        s.T_KwotaKod = "KW(NAG)";
                                        s.T_SyKlasyfKwotyFK = slDokObeKwNetto?.syKlasyfikacjiKwotyFK;
                                        s.T_PozVat = pozDok.PozVat;
                                        s.T_KwotaDoDekretacjiFK = slDokObeKwNetto?.kwotaDoDekretacjiFK;
                                        s.T_Tresc = doDDodatkowe.tresc;

                                        // Only entries with a classification reach the scheme.
                                        listaKwot.Add(s);

                                        //vat
                                        XIDokObceKwoty slDokObeKwVat = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'N', 200 + k);
                                        // The VAT entry uses definition 200 + k, for example 201
                                        // for slot 1.
                                        s = new Str_Tab_Kwoty();
                                        // The VAT passed to the scheme is always recalculated and
                                        // rounded. It can differ from an explicit VAT on the
                                        // record.
                                        s.T_Wartosc = Math.Round(pNetto * Math.Max(0, pVAT) / 100, 2, MidpointRounding.AwayFromZero);
                                        s.T_KwotaKod = "KW(NAG)";
                                        s.T_SyKlasyfKwotyFK = slDokObeKwVat.syKlasyfikacjiKwotyFK;
                                        s.T_PozVat = pozDok.PozVat;
                                        s.T_KwotaDoDekretacjiFK = slDokObeKwVat.kwotaDoDekretacjiFK;
                                        s.T_Tresc = doDDodatkowe.tresc;

                                        listaKwot.Add(s);
                                    }
                                }

                                if (bylyBledneStawkiVatWTymDokumencie)
                                {
                                    // All rows of this document, that is with the same DokLp, are
                                    // removed from ds, while its voucher header stays. The break
                                    // skips the queueing at the end, so the source is not marked
                                    // as posted.
                                    UsunDokumentZDowodu(ds, dNag, nrDokumentu);
                                    break;
                                }
                            }
                            else if (fkdv != null)
                            {

                                string infoColumns = doDDodatkowe.info1.Trim() + doDDodatkowe.info2.Trim() + doDDodatkowe.info3.Trim();
                                // The table is cleared first, so lines of the previous document do
                                // not remain.
                                id.XIPozDoD.Clear();
                                // With item-level posting and a VAT register, each source line
                                // with a non-zero Kwota1 becomes a document line. Its numbering
                                // restarts at 1 for each document.
                                XIPozDoD.DajWszystkoRokRodzajDokumentowNrSystemuNrDokumentuInfo1Info2Info3(prok, pGrupa.grupaDokRodzSystemu.Value, pGrupa.podgrupaNrSystemu.Value.ToString(), doDDodatkowe.nrDokumentu, doDDodatkowe.info1, doDDodatkowe.info2, doDDodatkowe.info3, id);

                                // nrPoz counts only the lines that are added.
                                int nrPoz = 0;
                                foreach (DSDekretacjaObce.XIPozDoDRow pozDok in id.XIPozDoD.Rows)
                                {
                                    // Line amount definitions 1 and 2 ('P') for the processed
                                    // month are looked up again for every line.
                                    XIDokObceKwoty slDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'P', 1);
                                    XIDokObceKwoty slDokObeKw2 = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'P', 2);

                                    if (slDokObeKw2 == null)
                                    {
                                        // A missing second definition is replaced by a new empty
                                        // object.
                                        slDokObeKw2 = new XIDokObceKwoty();
                                    }

                                    // Lines whose Kwota1 equals 0 are skipped and take no number.
                                    if (pozDok.Kwota1 != 0)
                                    {
                                        nrPoz++;
                                        var pozDokRow = ds.FKDokPoz.NewFKDokPozRow();
                                        pozDokRow.OkresO = dNag.OkresO;
                                        pozDokRow.Rok = dNag.Rok;
                                        pozDokRow.Mies = dNag.Mies;
                                        pozDokRow.DowodNr = dNag.DowodNr;
                                        pozDokRow.DokLp = (short)nrDokumentu;
                                        pozDokRow.DokLpPoz = (short)nrPoz;
                                        pozDokRow.TrescPozycji = "";
                                        pozDokRow.CzyVatNalezny = fkdv.CzyVatNalezny;
                                        pozDokRow.CzyVatNaliczony = fkdv.CzyVatNaliczony;

                                        // The line's ProcVat is converted to int for the rate
                                        // lookup.
                                        int pVAT = Convert.ToInt32(pozDok.ProcVat);

                                        XTabVat vTabVat = null;
                                        if (infoO.rdDziennika != null && infoO.rdDziennika.Value == 'S')
                                        {
                                            vTabVat = XTabVat.DajObiektSprzedaz(pGrupa.okresO.Value, pVAT);
                                        }
                                        else
                                        {
                                            vTabVat = XTabVat.DajObiektZakup(pGrupa.okresO.Value, pVAT);
                                        }

                                        if (vTabVat == null)
                                        {
                                            // An unknown rate on a line aborts the whole run,
                                            // unlike header-level rates.
                                            throw new ApplicationException("Nie można znaleźć stawki VAT dla procentu VAT: " + pVAT);
                                        }

                                        pozDokRow.PozVat = vTabVat.pozVat;

                                        if (infoO.rdDziennika != null && infoO.rdDziennika.Value == 'S')
                                        {
                                                pozDokRow.SetPozEwVatNull();
                                        }
                                        else
                                        {
                                            if (pGrupa.grupaDokRodzSystemu == 'Z' || pGrupa.grupaDokRodzSystemu == 'K')
                                            {
                                            
                                                // Purchase groups 'Z' and 'K' need line definition
                                                // 1. Without it, the exception ends the run.
                                                if (slDokObeKw == null)
                                                {
                                                    throw new InvalidOperationException("Brak zdefiniowanej kwoty do dekretacji dla pozycji. Numer kwoty: 1");
                                                }

                                                if (slDokObeKw2 == null)
                                                {
                                                    throw new InvalidOperationException("Brak zdefiniowanej kwoty do dekretacji dla pozycji. Numer kwoty: 2");
                                                }

                                                // Group 'Z' takes the evidence type of definition 1,
                                                // or of definition 2 when 1 has none. Group 'K', and
                                                // 'Z' with neither set, gets "10Z(P)".
                                                if (pGrupa.grupaDokRodzSystemu == 'Z'
                                                    &&
                                                    ((slDokObeKw.pozEwVat != null && slDokObeKw.pozEwVat != "") ||
                                                     (slDokObeKw2.pozEwVat != null && slDokObeKw2.pozEwVat != "")))
                                                {
                                                    pozDokRow.PozEwVat = (slDokObeKw.pozEwVat == null || slDokObeKw.pozEwVat == "") ? slDokObeKw2.pozEwVat : slDokObeKw.pozEwVat;
                                                    
                                                }
                                                else
                                                {
                                                    pozDokRow.PozEwVat = "10Z(P)";
                                                }
                                            }
                                            else
                                            {
                                                pozDokRow.SetPozEwVatNull();
                                            }
                                        }

                                        //jak dla ds z indeksem to wstawiaj rd rejestr i concat nrsystemu i indeks

                                        if (pGrupa.czyIndeksPozycjiKlasyfKwoty.Value)
                                        {
                                            // The classification symbol is the group, subgroup and
                                            // line index in upper case, limited to 15 characters.
                                            string sp = Konwersje.Strings.LimitLength(pGrupa.grupaDokRodzSystemu.Value.ToString().ToUpper()
                                                                + pGrupa.podgrupaNrSystemu.Value.ToString().ToUpper()
                                                                + pozDok.Indeks.Trim(), 15);
                                            // Group 'Z', subgroup '1' and index "AB12" give
                                            // "Z1AB12".
                                            pozDokRow.SyKlasyfPoz = sp;
                                        }
                                        else
                                        {
                                            // Without index classification the line has no
                                            // classification.
                                            pozDokRow.SetSyKlasyfPozNull();
                                        }

                                        pozDokRow.RdRejestru = infoO.rdRejestru;
                                        pozDokRow.ProcVat = pVAT;                                        
                                        // A second-amount definition containing "(V" means Kwota2
                                        // is the line VAT. Otherwise VAT is the rounded net ×
                                        // rate.
                                        if (slDokObeKw2 != null && slDokObeKw2.kwotaDoDekretacjiFK.Contains("(V")) //VAT domyślny
                                        {
                                            // Kwota2 is taken as the VAT exactly as stored,
                                            // without rounding.
                                            pozDokRow.KwotaPozVat = pozDok.Kwota2;
                                        }
                                        else
                                        {   
                                            pozDokRow.KwotaPozVat = Math.Round(pozDok.Kwota1 * Math.Max(0, pVAT) / 100, 2, MidpointRounding.AwayFromZero);
                                        }
                                        // Kwota1 of 100 at 23%, with the VAT computed, gives VAT
                                        // 23.00 and gross 123.00.
                                        pozDokRow.KwotaPozNetto = pozDok.Kwota1;
                                        pozDokRow.KwotaPozBrutto = pozDokRow.KwotaPozVat + pozDokRow.KwotaPozNetto;

                                        // The reporting period is the processed month, the same as
                                        // for the document's VAT row.
                                        FKOkresySprawozdawcze infoOkresuSprawozdawczego = FKOkresySprawozdawcze.DajObiekt(pGrupa.okresO.Value, prok, pmies);

                                        //dokument vat - ustanowienie roku i miesiąca vat
                                        if (fkdv is { CzyVatNalezny: true })
                                        {
                                            // The priority for the line VAT period is: the line's
                                            // own obligation date, then the header obligation date
                                            // when the line has no function, then the line
                                            // function, the header function and the register
                                            // function. The Dx/Fx markers start the line text.
                                            if (pozDok.IsDataObVATNaleznyNull() == false && pozDok.DataObVATNalezny.Year > 1900)
                                            {
                                                pozDokRow.SyFunKwVat = null;
                                                pozDokRow.RokVatNalezny = (short)pozDok.DataObVATNalezny.Year;
                                                pozDokRow.MiesiacVatNalezny = (short)pozDok.DataObVATNalezny.Month;
                                                pozDokRow.DataObVatNalezny = pozDok.DataObVATNalezny;
                                                // "DP1| " marks a period taken from the line's own
                                                // date.
                                                pozDokRow.TrescPozycji = "DP1| ";
                                            }
                                            else
                                            {
                                                if (pozDok.IsDataObVATNaleznyNull() == true || pozDok.DataObVATNalezny.Year <= 1900)
                                                {
                                                    // The header date is used only when the line has no
                                                    // existing function.
                                                    if (FKFunKwVat.CzyIstnieje(pozDok.SyFunKwVAT) == false && doDDodatkowe.dataObVATNalezny!=null && doDDodatkowe.dataObVATNalezny.Value.Year>1900)
                                                    {
                                                        pozDokRow.SyFunKwVat = null;
                                                        pozDokRow.RokVatNalezny = (short)doDDodatkowe.dataObVATNalezny.Value.Year;
                                                        pozDokRow.MiesiacVatNalezny = (short)doDDodatkowe.dataObVATNalezny.Value.Month;
                                                        pozDokRow.DataObVatNalezny = doDDodatkowe.dataObVATNalezny.Value;
                                                        // "DN1| " marks a period taken from the header date.
                                                        pozDokRow.TrescPozycji = "DN1| ";
                                                    }
                                                    else
                                                    {
                                                        if (FKFunKwVat.CzyIstnieje(pozDok.SyFunKwVAT) == true)
                                                        {
                                                            pozDokRow.SyFunKwVat = pozDok.SyFunKwVAT;
                                                            // "FP1| " marks the line's own function, and "FN1| "
                                                            // below marks the header's function.
                                                            pozDokRow.TrescPozycji = "FP1| ";
                                                        }
                                                        else if (FKFunKwVat.CzyIstnieje(doDDodatkowe.syFunKwVAT) == true)
                                                        {
                                                            pozDokRow.SyFunKwVat = doDDodatkowe.syFunKwVAT;
                                                            pozDokRow.TrescPozycji = "FN1| ";
                                                        }
                                                        else
                                                        {
                                                            // The register's function leaves no marker.
                                                            pozDokRow.SyFunKwVat = infoO.syFunKwVat;
                                                        }

                                                        if (pozDokRow.IsSyFunKwVatNull() == false && pozDokRow.SyFunKwVat != null && pozDokRow.SyFunKwVat != "")
                                                        {
                                                            var vDaneUstalaniaOkresuVAT = ObsDokFunkcje.FUNUstalOkresVat
                                                                (doDDodatkowe.dataWystawienia, doDDodatkowe.terminZaplaty, doDDodatkowe.dataSprzedazyWplywu,doDDodatkowe.dataSprzedazyWplywu,dataDowodu, doDDodatkowe.dataWplywu,doDDodatkowe.dataSprzedazyWplywu, infoOkresuSprawozdawczego, infoO.rdRejestru, pozDokRow.SyFunKwVat);

                                                            pozDokRow.RokVatNalezny = vDaneUstalaniaOkresuVAT.RokVatNalezny == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.RokVatNalezny.Value;
                                                            pozDokRow.MiesiacVatNalezny = vDaneUstalaniaOkresuVAT.MiesiacVatNalezny == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.MiesiacVatNalezny.Value;
                                                            if (vDaneUstalaniaOkresuVAT.DataObVatNalezny != null)
                                                            {
                                                                pozDokRow.DataObVatNalezny = vDaneUstalaniaOkresuVAT.DataObVatNalezny.Value;
                                                            }
                                                            else
                                                            {
                                                                pozDokRow.SetDataObVatNaleznyNull();
                                                            }
                                                            // The input period is also set from this result. The
                                                            // input branch below can set it again.
                                                            pozDokRow.RokVatNaliczony = vDaneUstalaniaOkresuVAT.RokVatNaliczony == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.RokVatNaliczony.Value;
                                                            pozDokRow.MiesiacVatNaliczony = vDaneUstalaniaOkresuVAT.MiesiacVatNaliczony == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.MiesiacVatNaliczony.Value;
                                                        }
                                                        else
                                                        {
                                                            // With no usable function, the period is zero and
                                                            // the date and function are null.
                                                            pozDokRow.RokVatNalezny = 0;
                                                            pozDokRow.MiesiacVatNalezny = 0;
                                                            pozDokRow.SetDataObVatNaleznyNull();
                                                            pozDokRow.SetSyFunKwVatNull();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For lines that are not output VAT, the period is
                                            // zero and there is no function.
                                            pozDokRow.RokVatNalezny = 0;
                                            pozDokRow.MiesiacVatNalezny = 0;
                                            pozDokRow.SetDataObVatNaleznyNull();
                                            pozDokRow.SetSyFunKwVatNull();
                                        }

                                        //dokument vat - ustanowienie roku i miesiąca vat
                                        if (fkdv is { CzyVatNaliczony: true })
                                        {
                                            if (pozDok.IsDataObVATNaliczonyNull() == false && pozDok.DataObVATNaliczony.Year > 1900)
                                            {
                                                pozDokRow.SyFunKwVat = null;
                                                pozDokRow.RokVatNaliczony = (short)pozDok.DataObVATNaliczony.Year;
                                                pozDokRow.MiesiacVatNaliczony = (short)pozDok.DataObVATNaliczony.Month;
                                                pozDokRow.DataObVatNaliczony = pozDok.DataObVATNaliczony;
                                                // Input markers are appended after the output ones,
                                                // for example "DP1| DP2| ".
                                                pozDokRow.TrescPozycji += "DP2| ";
                                            }
                                            else
                                            {                                            
                                                if (pozDok.IsDataObVATNaliczonyNull() == true || pozDok.DataObVATNaliczony.Year <= 1900)
                                                {
                                                    // As on the output side, the header date is used
                                                    // only when the line has no existing function.
                                                    if (FKFunKwVat.CzyIstnieje(pozDok.SyFunKwVAT) == false && doDDodatkowe.dataObVATNaliczony != null && doDDodatkowe.dataObVATNaliczony.Value.Year >1900)
                                                    {
                                                        pozDokRow.SyFunKwVat = null;
                                                        pozDokRow.RokVatNaliczony = (short)doDDodatkowe.dataObVATNaliczony.Value.Year;
                                                        pozDokRow.MiesiacVatNaliczony = (short)doDDodatkowe.dataObVATNaliczony.Value.Month;
                                                        pozDokRow.DataObVatNaliczony = doDDodatkowe.dataObVATNaliczony.Value;
                                                        pozDokRow.TrescPozycji += "DN2| ";
                                                    }
                                                    else
                                                    {
                                                        if (FKFunKwVat.CzyIstnieje(pozDok.SyFunKwVAT) == true)
                                                        {
                                                            pozDokRow.SyFunKwVat = pozDok.SyFunKwVAT;
                                                            pozDokRow.TrescPozycji += "FP2| ";
                                                        }
                                                        else if (FKFunKwVat.CzyIstnieje(doDDodatkowe.syFunKwVAT) == true)
                                                        {
                                                            pozDokRow.SyFunKwVat = doDDodatkowe.syFunKwVAT;
                                                            pozDokRow.TrescPozycji += "FN2| ";
                                                        }
                                                        else
                                                        {
                                                            // The register's function leaves no marker.
                                                            pozDokRow.SyFunKwVat = infoO.syFunKwVat;
                                                        }

                                                        if (pozDokRow.IsSyFunKwVatNull() == false && pozDokRow.SyFunKwVat != null && pozDokRow.SyFunKwVat != "")
                                                        {
                                                            var vDaneUstalaniaOkresuVAT = ObsDokFunkcje.FUNUstalOkresVat
                                                                (doDDodatkowe.dataWystawienia, doDDodatkowe.terminZaplaty, doDDodatkowe.dataSprzedazyWplywu,doDDodatkowe.dataSprzedazyWplywu, dataDowodu, doDDodatkowe.dataWplywu,doDDodatkowe.dataSprzedazyWplywu, infoOkresuSprawozdawczego, infoO.rdRejestru, pozDokRow.SyFunKwVat);

                                                            pozDokRow.RokVatNaliczony = vDaneUstalaniaOkresuVAT.RokVatNaliczony == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.RokVatNaliczony.Value;
                                                            pozDokRow.MiesiacVatNaliczony = vDaneUstalaniaOkresuVAT.MiesiacVatNaliczony == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.MiesiacVatNaliczony.Value;
                                                            if (vDaneUstalaniaOkresuVAT.DataObVatNaliczony != null)
                                                            {
                                                                pozDokRow.DataObVatNaliczony = vDaneUstalaniaOkresuVAT.DataObVatNaliczony.Value;
                                                            }
                                                            else
                                                            {
                                                                pozDokRow.SetDataObVatNaliczonyNull();
                                                            }

                                                            pozDokRow.RokVatNaliczony = vDaneUstalaniaOkresuVAT.RokVatNaliczony == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.RokVatNaliczony.Value;
                                                            pozDokRow.MiesiacVatNaliczony = vDaneUstalaniaOkresuVAT.MiesiacVatNaliczony == null ? (short)0 : (short)vDaneUstalaniaOkresuVAT.MiesiacVatNaliczony.Value;
                                                        }
                                                        else
                                                        {
                                                            // With no usable function, the input period is zero
                                                            // and the date and function are null.
                                                            pozDokRow.RokVatNaliczony = 0;
                                                            pozDokRow.MiesiacVatNaliczony = 0;
                                                            pozDokRow.SetDataObVatNaliczonyNull();
                                                            pozDokRow.SetSyFunKwVatNull();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            pozDokRow.RokVatNaliczony = 0;
                                            pozDokRow.MiesiacVatNaliczony = 0;
                                            pozDokRow.SetDataObVatNaliczonyNull();
                                            pozDokRow.SetSyFunKwVatNull();
                                        }

                                        // The source marker comes before the line text, and the
                                        // result is cut to 80 characters.
                                        pozDokRow.TrescPozycji = (pozDokRow.TrescPozycji + pozDok.Tresc1 + pozDok.Tresc2).Left(80);
                                        pozDokRow.Oper = upr.Login;
                                        pozDokRow.DataCzas = DateTime.Now;


                                        // Without an evidence type, the deductible amounts are 0.
                                        if (pozDokRow.IsPozEwVatNull())
                                        {
                                            pozDokRow.ProcentR = 0;
                                            pozDokRow.KwotaPozBruttoR = 0;
                                            pozDokRow.KwotaPozNettoR = 0;
                                            pozDokRow.KwotaPozVatR = 0;
                                        }
                                        else
                                        {
                                            switch (pozDokRow.PozEwVat)
                                            {
                                                case "10Z(P)":
                                                    {
                                                        // Full deduction means the R amounts equal the line
                                                        // amounts.
                                                        pozDokRow.ProcentR = 100;
                                                        pozDokRow.KwotaPozBruttoR = pozDokRow.KwotaPozBrutto;
                                                        pozDokRow.KwotaPozNettoR = pozDokRow.KwotaPozNetto;
                                                        pozDokRow.KwotaPozVatR = pozDokRow.KwotaPozVat;
                                                    }
                                                    break;
                                                case "20Z(ST)":
                                                    {
                                                        pozDokRow.ProcentR = 100;
                                                        pozDokRow.KwotaPozBruttoR = pozDokRow.KwotaPozBrutto;
                                                        pozDokRow.KwotaPozNettoR = pozDokRow.KwotaPozNetto;
                                                        pozDokRow.KwotaPozVatR = pozDokRow.KwotaPozVat;
                                                    }
                                                    break;
                                                case "30Z(POPINIE)":
                                                    {
                                                        float procentR = 0;
                                                        // The percentage is read from the global parameter
                                                        // text. If it does not parse, TryParse leaves 0, and
                                                        // all R amounts become 0.
                                                        float.TryParse(FKParGlob.DajObiekt(okres.okresO, "20%VatOpN").tekstParam,out procentR );
                                                        pozDokRow.ProcentR = procentR;
                                                        pozDokRow.KwotaPozBruttoR = Math.Round(pozDokRow.KwotaPozBrutto * (Convert.ToDecimal(pozDokRow.ProcentR) / 100), 2, MidpointRounding.AwayFromZero);
                                                        pozDokRow.KwotaPozNettoR = Math.Round(pozDokRow.KwotaPozNetto * (Convert.ToDecimal(pozDokRow.ProcentR) / 100), 2, MidpointRounding.AwayFromZero);
                                                        pozDokRow.KwotaPozVatR = Math.Round(pozDokRow.KwotaPozVat * (Convert.ToDecimal(pozDokRow.ProcentR) / 100), 2, MidpointRounding.AwayFromZero);
                                                    }
                                                    break;
                                                case "40Z(STOPINIE)":
                                                    {
                                                        float procentR = 0;
                                                        float.TryParse(FKParGlob.DajObiekt(okres.okresO, "20%VatOpN").tekstParam, out procentR);
                                                        pozDokRow.ProcentR = procentR;
                                                        pozDokRow.KwotaPozBruttoR = Math.Round(pozDokRow.KwotaPozBrutto * (Convert.ToDecimal(pozDokRow.ProcentR) / 100), 2, MidpointRounding.AwayFromZero);
                                                        pozDokRow.KwotaPozNettoR = Math.Round(pozDokRow.KwotaPozNetto * (Convert.ToDecimal(pozDokRow.ProcentR) / 100),2,MidpointRounding.AwayFromZero);
                                                        pozDokRow.KwotaPozVatR = Math.Round(pozDokRow.KwotaPozVat * (Convert.ToDecimal(pozDokRow.ProcentR) / 100),2,MidpointRounding.AwayFromZero);
                                                    }
                                                    break;
                                                default:
                                                    {
                                                        pozDokRow.ProcentR = 0;
                                                        pozDokRow.KwotaPozBruttoR = 0;
                                                        pozDokRow.KwotaPozNettoR = 0;
                                                        pozDokRow.KwotaPozVatR = 0;
                                                    }
                                                    break;
                                            }
                                        }

                                        try
                                        {
                                            // A failed add is ignored. The evidence objects and
                                            // currency row are still built for the line.
                                            ds.FKDokPoz.AddFKDokPozRow(pozDokRow);
                                        }
                                        catch { }


                                        id.XIPozDoDObEw.Clear();
                                        // The evidence objects of the source line are looked up by
                                        // its key fields. RodzajDokumentow and NrSystemu pass only
                                        // their first character.
                                        XIPozDoDObEw.DajWszystkoDlaPozycji(id,
                        (int)pozDok.Rok,
                        pozDok.RodzajDokumentow[0],
                        pozDok.NrSystemu[0],
                        pozDok.CzyZaksFK,
                        pozDok.Info1,
                        pozDok.Info2,
                        pozDok.Info3,
                        pozDok.NrDokumentu,
                        pozDok.Indeks,
                        pozDok.LpPozDok,
                        pozDok.KluczGlowny,
                        pozDok.Analityka
                        );

                                        foreach (DSDekretacjaObce.XIPozDoDObEwRow ow in id.XIPozDoDObEw.Rows)
                                        {
                                            // Each stored evidence object becomes a line evidence
                                            // object keyed by the line.
                                            var owRw = ds.FKDokPozObEw.NewFKDokPozObEwRow();
                                            owRw.Analityka = ow.SyAnal;
                                            owRw.DataCzas = DateTime.Now;
                                            owRw.DokLp = pozDokRow.DokLp;
                                            owRw.DokLpPoz = pozDokRow.DokLpPoz;
                                            owRw.DowodNr = pozDokRow.DowodNr;
                                            owRw.Mies = pozDokRow.Mies;
                                            owRw.OkresO = pozDokRow.OkresO;
                                            owRw.Oper = upr.Login;
                                            owRw.Rok = pozDokRow.Rok;
                                            owRw.SySlow = ow.SySlow;
                                            try
                                            {
                                                // Any missing analytic for a dictionary backed by
                                                // the XSLANAL table is created as "Z importu".
                                                // Failures are ignored.
                                                ds.FKDokPozObEw.AddFKDokPozObEwRow(owRw);

                                                //szukam i zakładam analitkę za EW, jeżeli nie istnieje pasujący obiekt analitki
                                                XNagObEw ob = XNagObEw.DajXNagObEw(ow.SySlow);
                                                // The table name is compared in upper case, so
                                                // "xslanal" also matches. For other tables nothing
                                                // is created.
                                                if (ob.tabela.ToUpper() == "XSLANAL" && XSlAnal.DajObiekt((int)pozDokRow.OkresO, ow.SySlow, ow.SyAnal) == null)
                                                {
                                                    XSlAnal slownikAnalityki = new XSlAnal((int)pozDokRow.OkresO, ow.SySlow, ow.SyAnal,
                                                                "Z importu", "Z importu", 0, null,
                                                                'R', "", false, upr.Login,
                                                                DateTime.Now, upr.Login,
                                                                DateTime.Now);
                                                    slownikAnalityki.Dopisz();
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        // This is skipped when the group has no index dictionary.
                                        if (pGrupa.indeksPozycjiSySlow != null && pGrupa.indeksPozycjiSySlow != "")
                                        {
                                            // Item indexes are also offered to the scheme under
                                            // the configured dictionary.
                                            listaSchematow.Add(pGrupa.indeksPozycjiSySlow + "|" + pozDok.Indeks.Trim());
                                        }

                                        // The line currency row is built under the same test as
                                        // OV.
                                        if (infoO.jakWaluta != null && infoO.jakWaluta != 'A')
                                        {
                                            DSFKObslugaDowodu.FKDokPozWalutaRow dokPozW = ds.FKDokPozWaluta.NewFKDokPozWalutaRow();
                                            dokPozW.OkresO = pozDokRow.OkresO;
                                            dokPozW.Rok = pozDokRow.Rok;
                                            dokPozW.Mies = pozDokRow.Mies;
                                            dokPozW.DowodNr = pozDokRow.DowodNr;
                                            dokPozW.DokLp = pozDokRow.DokLp;
                                            dokPozW.DokLpPoz = pozDokRow.DokLpPoz;
                                            dokPozW.SyWalVAT = doDDodatkowe.syWal;
                                            dokPozW.KursJednPrzelVAT = (short)doDDodatkowe.przelicznikKursu.Value;
                                            if (dokPozW.KursJednPrzelVAT == 0)
                                            {
                                                dokPozW.KursJednPrzelVAT = 1;
                                            }

                                            // The line's own rate date wins. Otherwise the
                                            // document's book-rate date is used.
                                            if (pozDok.IsDataKursuNull())
                                            {
                                                dokPozW.DataKursVAT = OV.DataKursTranKsiegi;
                                            }
                                            else
                                            {
                                                dokPozW.DataKursVAT = pozDok.DataKursu;
                                            }


                                            // A non-zero line rate wins. Otherwise the document
                                            // rate is used, and a zero result becomes 1.
                                            if (pozDok.Kurs != 0)
                                            {
                                                dokPozW.KursVAT = Convert.ToSingle(pozDok.Kurs);
                                            }
                                            else
                                            {
                                                dokPozW.KursVAT = OV.KursTranKsiegi;
                                            }

                                            if (dokPozW.KursVAT == 0)
                                            {
                                                dokPozW.KursVAT = 1;
                                            }

                                            // The foreign net is taken from the source line as it
                                            // is.
                                            dokPozW.KwotaPozNettoWal = pozDok.KwotaPozNettoWal;

                                            if (slDokObeKw2 != null && slDokObeKw2.kwotaDoDekretacjiFK.Contains("(V")) //VAT domyślny
                                            {
                                                dokPozW.KwotaPozVATWal = pozDok.Kwota2;
                                            }
                                            else
                                            {   
                                                dokPozW.KwotaPozVATWal = Math.Round(pozDok.Kwota1 * Math.Max(0, pVAT) / 100, 2, MidpointRounding.AwayFromZero);
                                            }
                                            // This overwrites the VAT set just above. The foreign
                                            // VAT is always taken from the foreign net.
                                            dokPozW.KwotaPozVATWal = Math.Round(pozDok.KwotaPozNettoWal * Math.Max(0, pVAT) / 100, 2,
                                                MidpointRounding.AwayFromZero);
                                            // A foreign net of 100.00 at 23% gives VAT 23.00 and
                                            // gross 123.00.
                                            dokPozW.KwotaPozBruttoWal = dokPozW.KwotaPozNettoWal + dokPozW.KwotaPozVATWal;
                                            dokPozW.KwotaPozBruttoRWal = 0;
                                            dokPozW.KwotaPozNettoRWal = 0;
                                            dokPozW.KwotaPozVATRWal = 0;

                                            // The PLN VAT is recomputed from Kwota1 and rounded
                                            // away from zero.
                                            dokPozW.KwotaPozNettoPlnVAT = pozDok.Kwota1;
                                            dokPozW.KwotaPozPlnVAT = Math.Round(pozDok.Kwota1 * Math.Max(0, pVAT) / 100, 2, MidpointRounding.AwayFromZero);
                                            dokPozW.KwotaPozBruttoPlnVAT = dokPozW.KwotaPozNettoPlnVAT + dokPozW.KwotaPozPlnVAT;
                                            dokPozW.KwotaPozBruttoRPlnVAT = 0;
                                            dokPozW.KwotaPozNettoRPlnVAT = 0;
                                            dokPozW.KwotaPozRPlnVAT = 0;

                                            // The book amounts copy the line's PLN amounts.
                                            dokPozW.KwotaPozBruttoPlnKsiegi = pozDokRow.KwotaPozBrutto;
                                            dokPozW.KwotaPozNettoPlnKsiegi = pozDokRow.KwotaPozNetto;
                                            dokPozW.KwotaPozVATPlnKsiegi = pozDokRow.KwotaPozVat;

                                            dokPozW.KursNzVAT = "";
                                            if (infoO.tkursuBank != null && infoO.tkursuBank != "")
                                            {
                                                dokPozW.TKursuBankVAT = infoO.tkursuBank;
                                            }
                                            else
                                            {
                                                dokPozW.TKursuBankVAT = "";
                                            }
                                            dokPozW.Oper = upr.Login;
                                            dokPozW.DataCzas = DateTime.Now;
                                            try
                                            {
                                                ds.FKDokPozWaluta.AddFKDokPozWalutaRow(dokPozW);
                                            }
                                            catch { }
                                        }


                                        //slownik kwot
                                        if (slDokObeKw != null)
                                        {
                                            // Kwota1 is offered as KW(POZ) with definition 1's
                                            // classification and the line's VAT position. Its text
                                            // is the two trimmed texts joined and cut to 40
                                            // characters.
                                            Str_Tab_Kwoty K = new Str_Tab_Kwoty();
                                            K.T_Wartosc = pozDok.Kwota1;
                                            K.T_KwotaKod = "KW(POZ)";
                                            K.T_SyKlasyfKwotyFK = slDokObeKw.syKlasyfikacjiKwotyFK;
                                            K.T_PozVat = pozDokRow.PozVat;
                                            K.T_KwotaDoDekretacjiFK = slDokObeKw.kwotaDoDekretacjiFK;
                                            K.T_Tresc = (pozDok.Tresc1.Trim() + pozDok.Tresc2.Trim()).Left(40);
                                            listaKwot.Add(K);
                                        }


                                        //slownik kwot
                                        XIPozDoD pozDokX = XIPozDoD.DataRow2XIPozDoD(pozDok);

                                        // Line amounts kwota2 to kwota11 are offered with line
                                        // definitions 2 to 11. Each is added only when both the
                                        // amount and its definition exist.
                                        XIDokObceKwoty slwKwotyDokObeKw = null;

                                        if (pozDokX.kwota2 != null)
                                        {
                                            slwKwotyDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'P', 2);
                                            if (slwKwotyDokObeKw != null)
                                            {
                                                Str_Tab_Kwoty Kw = new Str_Tab_Kwoty();
                                                Kw.T_Wartosc = (pozDokX.kwota2.Value);
                                                // Amount definitions whose code starts with "99" are
                                                // passed as KW(DOD). The rest are passed as KW(POZ).
                                                if (slwKwotyDokObeKw.kwotaDoDekretacjiFK != null && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Length >= 2
                                                    && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Substring(0, 2) == "99"
                                                    )
                                                {
                                                    // A code such as "99A" gives KW(DOD). A code such as
                                                    // "10", or one shorter than 2 characters, gives
                                                    // KW(POZ).
                                                    Kw.T_KwotaKod = "KW(DOD)";
                                                }
                                                else
                                                {
                                                    Kw.T_KwotaKod = "KW(POZ)";
                                                }

                                                Kw.T_SyKlasyfKwotyFK = slwKwotyDokObeKw.syKlasyfikacjiKwotyFK;
                                                // Extra line amounts carry no VAT position.
                                                Kw.T_PozVat = null;
                                                Kw.T_KwotaDoDekretacjiFK = slwKwotyDokObeKw.kwotaDoDekretacjiFK;
                                                Kw.T_Tresc = (pozDokX.tresc1.Trim() + pozDokX.tresc2.Trim()).Left(40);

                                                try
                                                {
                                                    listaKwot.Add(Kw);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                        if (pozDokX.kwota3 != null)
                                        {
                                            // This follows the same rule, with line definition 3.
                                            slwKwotyDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'P', 3);
                                            if (slwKwotyDokObeKw != null)
                                            {
                                                Str_Tab_Kwoty Kw = new Str_Tab_Kwoty();
                                                Kw.T_Wartosc = (pozDokX.kwota3.Value);
                                                if (slwKwotyDokObeKw.kwotaDoDekretacjiFK != null && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Length >= 2
                                                    && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Substring(0, 2) == "99"
                                                )
                                                {
                                                    Kw.T_KwotaKod = "KW(DOD)";
                                                }
                                                else
                                                {
                                                    Kw.T_KwotaKod = "KW(POZ)";
                                                }

                                                Kw.T_SyKlasyfKwotyFK = slwKwotyDokObeKw.syKlasyfikacjiKwotyFK;
                                                Kw.T_PozVat = null;
                                                Kw.T_KwotaDoDekretacjiFK = slwKwotyDokObeKw.kwotaDoDekretacjiFK;
                                                Kw.T_Tresc = (pozDokX.tresc1.Trim() + pozDokX.tresc2.Trim()).Left(40);

                                                try
                                                {
                                                    listaKwot.Add(Kw);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                        if (pozDokX.kwota4 != null)
                                        {
                                            slwKwotyDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'P', 4);
                                            if (slwKwotyDokObeKw != null)
                                            {
                                                Str_Tab_Kwoty Kw = new Str_Tab_Kwoty();
                                                Kw.T_Wartosc = (pozDokX.kwota4.Value);
                                                if (slwKwotyDokObeKw.kwotaDoDekretacjiFK != null && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Length >= 2
                                                    && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Substring(0, 2) == "99"
                                                )
                                                {
                                                    Kw.T_KwotaKod = "KW(DOD)";
                                                }
                                                else
                                                {
                                                    Kw.T_KwotaKod = "KW(POZ)";
                                                }

                                                Kw.T_SyKlasyfKwotyFK = slwKwotyDokObeKw.syKlasyfikacjiKwotyFK;
                                                Kw.T_PozVat = null;
                                                Kw.T_KwotaDoDekretacjiFK = slwKwotyDokObeKw.kwotaDoDekretacjiFK;
                                                Kw.T_Tresc = (pozDokX.tresc1.Trim() + pozDokX.tresc2.Trim()).Left(40);

                                                try
                                                {
                                                    listaKwot.Add(Kw);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                        if (pozDokX.kwota5 != null)
                                        {
                                            slwKwotyDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'P', 5);
                                            if (slwKwotyDokObeKw != null)
                                            {
                                                Str_Tab_Kwoty Kw = new Str_Tab_Kwoty();
                                                Kw.T_Wartosc = (pozDokX.kwota5.Value);
                                                if (slwKwotyDokObeKw.kwotaDoDekretacjiFK != null && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Length >= 2
                                                    && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Substring(0, 2) == "99"
                                                )
                                                {
                                                    Kw.T_KwotaKod = "KW(DOD)";
                                                }
                                                else
                                                {
                                                    Kw.T_KwotaKod = "KW(POZ)";
                                                }

                                                Kw.T_SyKlasyfKwotyFK = slwKwotyDokObeKw.syKlasyfikacjiKwotyFK;
                                                Kw.T_PozVat = null;
                                                Kw.T_KwotaDoDekretacjiFK = slwKwotyDokObeKw.kwotaDoDekretacjiFK;
                                                Kw.T_Tresc = (pozDokX.tresc1.Trim() + pozDokX.tresc2.Trim()).Left(40);

                                                try
                                                {
                                                    listaKwot.Add(Kw);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                        if (pozDokX.kwota6 != null)
                                        {
                                            slwKwotyDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'P', 6);
                                            if (slwKwotyDokObeKw != null)
                                            {
                                                Str_Tab_Kwoty Kw = new Str_Tab_Kwoty();
                                                Kw.T_Wartosc = (pozDokX.kwota6.Value);
                                                if (slwKwotyDokObeKw.kwotaDoDekretacjiFK != null && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Length >= 2
                                                    && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Substring(0, 2) == "99"
                                                )
                                                {
                                                    Kw.T_KwotaKod = "KW(DOD)";
                                                }
                                                else
                                                {
                                                    Kw.T_KwotaKod = "KW(POZ)";
                                                }

                                                Kw.T_SyKlasyfKwotyFK = slwKwotyDokObeKw.syKlasyfikacjiKwotyFK;
                                                Kw.T_PozVat = null;
                                                Kw.T_KwotaDoDekretacjiFK = slwKwotyDokObeKw.kwotaDoDekretacjiFK;
                                                Kw.T_Tresc = (pozDokX.tresc1.Trim() + pozDokX.tresc2.Trim()).Left(40);

                                                try
                                                {
                                                    listaKwot.Add(Kw);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                        if (pozDokX.kwota7 != null)
                                        {
                                            slwKwotyDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'P', 7);
                                            if (slwKwotyDokObeKw != null)
                                            {
                                                Str_Tab_Kwoty Kw = new Str_Tab_Kwoty();
                                                Kw.T_Wartosc = (pozDokX.kwota7.Value);
                                                if (slwKwotyDokObeKw.kwotaDoDekretacjiFK != null && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Length >= 2
                                                    && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Substring(0, 2) == "99"
                                                )
                                                {
                                                    Kw.T_KwotaKod = "KW(DOD)";
                                                }
                                                else
                                                {
                                                    Kw.T_KwotaKod = "KW(POZ)";
                                                }

                                                Kw.T_SyKlasyfKwotyFK = slwKwotyDokObeKw.syKlasyfikacjiKwotyFK;
                                                Kw.T_PozVat = null;
                                                Kw.T_KwotaDoDekretacjiFK = slwKwotyDokObeKw.kwotaDoDekretacjiFK;
                                                Kw.T_Tresc = (pozDokX.tresc1.Trim() + pozDokX.tresc2.Trim()).Left(40);

                                                try
                                                {
                                                    listaKwot.Add(Kw);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                        if (pozDokX.kwota8 != null)
                                        {
                                            slwKwotyDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'P', 8);
                                            if (slwKwotyDokObeKw != null)
                                            {
                                                Str_Tab_Kwoty Kw = new Str_Tab_Kwoty();
                                                Kw.T_Wartosc = (pozDokX.kwota8.Value);
                                                if (slwKwotyDokObeKw.kwotaDoDekretacjiFK != null && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Length >= 2
                                                    && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Substring(0, 2) == "99"
                                                )
                                                {
                                                    Kw.T_KwotaKod = "KW(DOD)";
                                                }
                                                else
                                                {
                                                    Kw.T_KwotaKod = "KW(POZ)";
                                                }

                                                Kw.T_SyKlasyfKwotyFK = slwKwotyDokObeKw.syKlasyfikacjiKwotyFK;
                                                Kw.T_PozVat = null;
                                                Kw.T_KwotaDoDekretacjiFK = slwKwotyDokObeKw.kwotaDoDekretacjiFK;
                                                Kw.T_Tresc = (pozDokX.tresc1.Trim() + pozDokX.tresc2.Trim()).Left(40);

                                                try
                                                {
                                                    listaKwot.Add(Kw);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                        if (pozDokX.kwota9 != null)
                                        {
                                            slwKwotyDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'P', 9);
                                            if (slwKwotyDokObeKw != null)
                                            {
                                                Str_Tab_Kwoty Kw = new Str_Tab_Kwoty();
                                                Kw.T_Wartosc = (pozDokX.kwota9.Value);
                                                if (slwKwotyDokObeKw.kwotaDoDekretacjiFK != null && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Length >= 2
                                                    && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Substring(0, 2) == "99"
                                                )
                                                {
                                                    Kw.T_KwotaKod = "KW(DOD)";
                                                }
                                                else
                                                {
                                                    Kw.T_KwotaKod = "KW(POZ)";
                                                }

                                                Kw.T_SyKlasyfKwotyFK = slwKwotyDokObeKw.syKlasyfikacjiKwotyFK;
                                                Kw.T_PozVat = null;
                                                Kw.T_KwotaDoDekretacjiFK = slwKwotyDokObeKw.kwotaDoDekretacjiFK;
                                                Kw.T_Tresc = (pozDokX.tresc1.Trim() + pozDokX.tresc2.Trim()).Left(40);

                                                try
                                                {
                                                    listaKwot.Add(Kw);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                        if (pozDokX.kwota10 != null)
                                        {
                                            // Line definitions go up to 11, beyond the 9 header
                                            // extras.
                                            slwKwotyDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'P', 10);
                                            if (slwKwotyDokObeKw != null)
                                            {
                                                Str_Tab_Kwoty Kw = new Str_Tab_Kwoty();
                                                Kw.T_Wartosc = (pozDokX.kwota10.Value);
                                                if (slwKwotyDokObeKw.kwotaDoDekretacjiFK != null && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Length >= 2
                                                    && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Substring(0, 2) == "99"
                                                    )
                                                {
                                                    Kw.T_KwotaKod = "KW(DOD)";
                                                }
                                                else
                                                {
                                                    Kw.T_KwotaKod = "KW(POZ)";
                                                }

                                                Kw.T_SyKlasyfKwotyFK = slwKwotyDokObeKw.syKlasyfikacjiKwotyFK;
                                                Kw.T_PozVat = null;
                                                Kw.T_KwotaDoDekretacjiFK = slwKwotyDokObeKw.kwotaDoDekretacjiFK;
                                                Kw.T_Tresc = (pozDokX.tresc1.Trim() + pozDokX.tresc2.Trim()).Left(40);

                                                try
                                                {
                                                    listaKwot.Add(Kw);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                        if (pozDokX.kwota11 != null)
                                        {
                                            slwKwotyDokObeKw = XIDokObceKwoty.DajObiektMaxOdDnia(pGrupa.okresO, pGrupa.grupaDokRodzSystemu, pGrupa.podgrupaNrSystemu, new DateTime(prok, pmies, 1), 'P', 11);
                                            if (slwKwotyDokObeKw != null)
                                            {
                                                Str_Tab_Kwoty Kw = new Str_Tab_Kwoty();
                                                Kw.T_Wartosc = (pozDokX.kwota11.Value);
                                                if (slwKwotyDokObeKw.kwotaDoDekretacjiFK != null && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Length >= 2
                                                    && slwKwotyDokObeKw.kwotaDoDekretacjiFK.Substring(0, 2) == "99"
                                                    )
                                                {
                                                    Kw.T_KwotaKod = "KW(DOD)";
                                                }
                                                else
                                                {
                                                    Kw.T_KwotaKod = "KW(POZ)";
                                                }

                                                Kw.T_SyKlasyfKwotyFK = slwKwotyDokObeKw.syKlasyfikacjiKwotyFK;
                                                Kw.T_PozVat = null;
                                                Kw.T_KwotaDoDekretacjiFK = slwKwotyDokObeKw.kwotaDoDekretacjiFK;
                                                Kw.T_Tresc = (pozDokX.tresc1.Trim() + pozDokX.tresc2.Trim()).Left(40);

                                                try
                                                {
                                                    listaKwot.Add(Kw);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else //DlaDokumentow bez VAT
                            {
                                // Lines of non-VAT documents are posted directly as entries.
                                // Kwota1 goes on Wn and Kwota2 on Ma, and each entry keeps a link
                                // to its source line for the settlement entries.
                                string infoColumns = doDDodatkowe.info1.Trim() + doDDodatkowe.info2.Trim() + doDDodatkowe.info3.Trim();

                                // The table is cleared first, so lines of the previous document do
                                // not remain.
                                id.XIPozDoD.Clear();
                                XIPozDoD.DajWszystkoRokRodzajDokumentowNrSystemuNrDokumentuInfo1Info2Info3(prok, pGrupa.grupaDokRodzSystemu.Value, pGrupa.podgrupaNrSystemu.Value.ToString(), doDDodatkowe.nrDokumentu,  doDDodatkowe.info1, doDDodatkowe.info2, doDDodatkowe.info3, id);
                                foreach (DSDekretacjaObce.XIPozDoDRow pozDok in id.XIPozDoD.Rows)
                                {
                                    DSFKObslugaDowodu.FKDekretyRow wDekret = ds.FKDekrety.NewFKDekretyRow();
                                    // Each new row is a distinct object, so this Add never meets a
                                    // duplicate key.
                                    Dekrety_Buffor.Add(wDekret, pozDok);
                                    wDekret.DataCzas = DateTime.Now;
                                    wDekret.DataCzasZaloz = DateTime.Now;
                                    wDekret.SetDataZobPodWNNull();
                                    wDekret.SetDataZobPodMANull();
                                    wDekret.DekretDokDtWys = DateTime.Today;
                                    wDekret.DekretDokNr = doDDodatkowe.nrDokumentu;
                                    // KontoWN "400" with Kwota1 of 50 and an empty KontoMA gives
                                    // Wn 50 and Ma 0, and KontoMA is left unset.
                                    if (pozDok.KontoWN != null && pozDok.KontoWN != "")
                                    {
                                        wDekret.KontoWN = pozDok.KontoWN;
                                        wDekret.DekretKwotaWN = pozDok.Kwota1;
                                    }
                                    else
                                    {
                                        wDekret.DekretKwotaWN = 0;
                                    }

                                    if (pozDok.KontoMA != null && pozDok.KontoMA != "")
                                    {
                                        wDekret.KontoMA = pozDok.KontoMA;
                                        wDekret.DekretKwotaMA = pozDok.Kwota2;
                                    }
                                    else
                                    {
                                        wDekret.DekretKwotaMA = 0;
                                    }

                                    wDekret.DekretLpDz = 0;
                                    // The entry content is Tresc1, and its description is Tresc1
                                    // and Tresc2 joined by a space.
                                    wDekret.DekretTresc = pozDok.Tresc1;
                                    wDekret.DekretOpis = pozDok.Tresc1 + " " + pozDok.Tresc2;
                                    wDekret.SetDekretySySchematuNull();
                                    // Non-VAT entries have no DokLp, so they are not tied to a
                                    // document row.
                                    wDekret.SetDokLpNull();
                                    wDekret.DoUzupDUMA = false;
                                    wDekret.DoUzupDUWN = false;
                                    wDekret.DoUzupKontoMA = false;
                                    wDekret.DoUzupKontoWN = false;
                                    wDekret.DoUzupKwotaMA = false;
                                    wDekret.DoUzupKwotaWN = false;
                                    wDekret.DoUzupParaMA = false;
                                    wDekret.DoUzupParaWN = false;
                                    wDekret.FKDekretKlucz = "";
                                    wDekret.OkresO = dNag.OkresO;
                                    wDekret.Rok = dNag.Rok;
                                    wDekret.Mies = dNag.Mies;
                                    wDekret.DowodNr = dNag.DowodNr;
                                    wDekret.NrDekretu = (short)DajNastNrDek(ds);
                                    wDekret.NrPozycjiKs = 1;
                                    wDekret.Oper = upr.Login;
                                    wDekret.OperZaloz = upr.Login;
                                    wDekret.PodatekMA = '\0';
                                    wDekret.PodatekWN = '\0';
                                    wDekret.RKursowaMA = '\0';
                                    wDekret.RKursowaWN = '\0';
                                    // Only entries with a non-zero amount on an existing side are
                                    // added. Dekrety_Buffor still keeps the ones that were
                                    // skipped.
                                    if (((wDekret.IsKontoWNNull() == false && wDekret.KontoWN != "" &&
                                          wDekret.DekretKwotaWN != 0)) ||
                                        ((wDekret.IsKontoMANull() == false && wDekret.KontoMA != "" &&
                                          wDekret.DekretKwotaMA != 0)))
                                    {
                                        try
                                        {
                                            ds.FKDekrety.AddFKDekretyRow(wDekret);
                                        }
                                        catch { }
                                    }

                                    // Lines with an index offer Kwota1 to the scheme. Only the
                                    // value and the classification are set.
                                    if (!string.IsNullOrEmpty(pozDok.Indeks))
                                    {                                            
                                        Str_Tab_Kwoty W = new Str_Tab_Kwoty();
                                        W.T_Wartosc = pozDok.Kwota1;
                                        // The classification is built from the document type, the
                                        // system and the index.
                                        W.T_SyKlasyfKwotyFK = pozDok.RodzajDokumentow + pozDok.NrSystemu + pozDok.Indeks;
                                        try
                                        {
                                            listaKwot.Add(W);
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                            }

                            if (dokNag != null && dokNag.CzyVatWgPozycji)
                            {
                                // CzyVatWgPozycji is set to false above, so this check never
                                // changes it.
                                if (dokNag.GetFKDokPozRows().All(poz => poz.IsDataObVatNaleznyNull() && poz.IsDataObVatNaliczonyNull()))
                                {
                                    dokNag.CzyVatWgPozycji = false;
                                }
                            }

                            //obiekty ewidencyjne dowodu wymagane przez rejestr
                            var obEwRejestru = fkRejstry.Where(r => r.syRejestru == dNag.SyRejestru).ToList();
                            // Evidence objects are added only when the voucher's register requires
                            // some.
                            if (obEwRejestru.Any())
                            {
                                for (int nrSchematu = 0; nrSchematu < listaSchematow.Count; nrSchematu++)
                                {
                                    // "KTH|ABC" splits into the dictionary "KTH" and the analytic
                                    // "ABC".
                                    string[] czesci = listaSchematow[nrSchematu].Split('|');
                                    string sySlow = czesci[0];
                                    string analityka = czesci[1];
                                    // Each dictionary required by the register is added once per
                                    // voucher, with the first analytic offered.
                                    if (obEwRejestru.Any(r => r.sySlow == sySlow) &&
                                        !ds.FKDowObEw.Any(d => d.OkresO == dNag.OkresO && d.Rok == dNag.Rok && d.Mies == dNag.Mies && d.DowodNr == dNag.DowodNr && d.SySlow == sySlow))
                                    {
                                        // This add is not wrapped in a try.
                                        ds.FKDowObEw.AddFKDowObEwRow(dNag.OkresO, dNag.Rok, dNag.Mies, dNag.DowodNr, sySlow, analityka, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                                    }
                                }
                            }

                            //wykonanie schematu dekretacji
                            FKSchematyWykaz schematWykaz = FKSchematyWykaz.DajObiekt(okres.okresO, schematKodPrefix);
                            // The scheme runs only when a list entry is found for schematKodPrefix
                            // in the current period.
                            if (schematWykaz != null)
                            {
                                Generator generator = new Generator(schematKodPrefix, upr, okres);
                                // The generator's errors and notes are read from its lists after
                                // each run.
                                generator.PokazujPowiadomienia = false;
                                VDaneWalutowe daneWalutowe = null;
                                bool czyWaluta = false;
                                // Foreign-currency data uses the record's rate date, or the day
                                // before the issue date, and a unit of 1 when the record's unit is
                                // 0 or below.
                                if (doDDodatkowe.syWal != null && doDDodatkowe.syWal != "PLN")
                                {
                                    DateTime dataKursu = doDDodatkowe.dataKursu == null ? doDDodatkowe.dataWystawienia.Value.AddDays(-1) : doDDodatkowe.dataKursu.Value;
                                    int przelicznik = doDDodatkowe.przelicznikKursu.Value <= 0 ? 1 : (short)doDDodatkowe.przelicznikKursu.Value;
                                    // The rate goes to decimal through its text. The settlement
                                    // unit is taken from OV, or 1 when OV is null.
                                    daneWalutowe = new VDaneWalutowe(doDDodatkowe.syWal, dataKursu, decimal.Parse(doDDodatkowe.kurs.Value.ToString()), przelicznik,
                                        doDDodatkowe.syWal, decimal.Parse(doDDodatkowe.kurs.Value.ToString()), OV == null ? 1 : OV.KursJednPrzelTran);
                                    czyWaluta = true;
                                }
                                else
                                {
                                    // Base-currency records run the scheme with rate 1 and today's
                                    // date.
                                    daneWalutowe = new VDaneWalutowe("PLN", DateTime.Today, 1m, 1, "PLN", 1m, 1);
                                }

                                // Every pair becomes an analytic. Amounts without a classification
                                // are left out, and each value is passed twice.
                                DSWykonanieSchematow dsWykonanie = new DSWykonanieSchematow();
                                foreach (string wpis in listaSchematow)
                                {
                                    string[] czesci = wpis.Split('|');
                                    dsWykonanie.Analityki.AddAnalitykiRow(czesci[0], "", czesci[1], "");
                                }

                                foreach (Str_Tab_Kwoty kwota in listaKwot)
                                {
                                    if (kwota.T_SyKlasyfKwotyFK != null)
                                    {
                                        dsWykonanie.Kwoty.AddKwotyRow(kwota.T_SyKlasyfKwotyFK, kwota.T_Wartosc, kwota.T_Wartosc);
                                    }
                                }

                                // Registers "PK" and "PP" run the scheme without a window, with
                                // payment and settlement data. This is skipped for group 'I' with
                                // subgroups 6 to 9. Other registers run it per document.
                                if (infoO.rdRejestru == "PK" || infoO.rdRejestru == "PP")
                                {
                                    // && binds tighter than ||, so the condition holds for every
                                    // group except 'I' with subgroups 6 to 9.
                                    if (pGrupa.grupaDokRodzSystemu.Value != 'I' || pGrupa.podgrupaNrSystemu.Value != '6' && pGrupa.podgrupaNrSystemu.Value != '7' && pGrupa.podgrupaNrSystemu.Value != '8' && pGrupa.podgrupaNrSystemu.Value != '9')
                                    {
                                        // The year-1 date stays when there is no due date, because
                                        // reading .Value throws and the catch keeps it.
                                        DateTime terminZaplaty = new DateTime(1, 1, 1);
                                        try
                                        {
                                            terminZaplaty = doDDodatkowe.terminZaplaty.Value;
                                        }
                                        catch
                                        {
                                        }

                                        // '\0' stays when the settlement type lookup fails.
                                        char rozrachTran = '\0';
                                        try
                                        {
                                            rozrachTran = FKRozrachTran.DajObiekt(schematWykaz.okresO.Value, schematWykaz.syRozrachTran).rozrachTran;
                                        }
                                        catch
                                        {
                                        }

                                        generator.GeneratorBezOkna(ds, dsWykonanie, schematWykaz, true, false, pGrupa.nazwaGrupyDokumentow, 0, doDDodatkowe.nrPary, terminZaplaty, daneWalutowe,
                                            doDDodatkowe.nrDokumentu, doDDodatkowe.dataWystawienia.Value, new DateTime(1, 1, 1), false, rozrachTran,
                                            doDDodatkowe.kwotaBrutto.Value, doDDodatkowe.kwotaBrutto.Value, doDDodatkowe.kwotaBrutto.Value, "");
                                        // The generator's errors and notes are added to the run's
                                        // lists.
                                        bledyDekretacji.AddRange(generator.BledyWykonaniaSchematu);
                                        uwagiDekretacji.AddRange(generator.UwagiWykonaniaSchematu);
                                    }
                                }
                                else
                                {
                                    // Other registers run the scheme on this document's position,
                                    // with the currency flag and currency data from above.
                                    generator.GeneratorOknoDokument(ds, nrDokumentu, 'X', czyWaluta, daneWalutowe);
                                    bledyDekretacji.AddRange(generator.BledyWykonaniaSchematu);
                                    uwagiDekretacji.AddRange(generator.UwagiWykonaniaSchematu);
                                }
                            }

                            // Only documents that reach this point are queued for marking after
                            // the save.
                            idRows_Buffor.Add(wierszTab);
                            DokDoD_Slin.Add(doDDodatkowe);
                        }
                    } while (false);

                    #region Dekretacja

                    // Only the last row of a group triggers the save. For earlier rows, ds keeps
                    // collecting.
                    if (listaNrDokumentow.Contains(wierszTab))
                    {
                        // With no entries at all, nothing is saved. The buffers are still cleared,
                        // so the source stays unposted.
                        if (ds.FKDekrety.Rows.Count > 0)
                        {
                            #region Zapis

                            // The progress text changes only for vouchers with more than 10
                            // entries.
                            if (ds.FKDekrety.Rows.Count > 10 && okno != null)
                            {
                                okno.ChangeText(String.Format("Przygotowanie do zapisania dowodu, proszę czekać... (liczba dekretów w dowodzie: {0})", ds.FKDekrety.Rows.Count));
                            }

                            // These are the sums of all entries of the voucher, which the balance
                            // test below uses.
                            decimal sumWn = 0, sumMa = 0;
                            Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.CntrlObslugaDowodow obsDow = new Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.CntrlObslugaDowodow(
                                upr, okres);
                            // The account turnovers are raised before saving. They are reversed if
                            // the save fails.
                            foreach (Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDekretyRow dd in ds.FKDekrety.Rows)
                            {
                                // Entries of 123.00 Wn and 123.00 Ma sum to 123.00 on both sides,
                                // so the voucher balances.
                                sumWn += dd.DekretKwotaWN;
                                sumMa += dd.DekretKwotaMA;
                                // The entry key is blanked before the save.
                                dd.FKDekretKlucz = "";
                                FKOkresySprawozdawcze infOkresu = FKOkresySprawozdawcze.DajObiekt(dd.OkresO, dd.Rok, dd.Mies);
                                if (!dd.IsKontoWNNull())
                                {
                                    XTPKOpis infKonta = XTPKOpis.DajObiekt((int)dd.OkresO, dd.KontoWN);
                                    ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(infOkresu, infKonta, dd.DekretKwotaWN, "WN");
                                }

                                if (!dd.IsKontoMANull())
                                {
                                    XTPKOpis infKonta = dd.IsKontoMANull() ? null : XTPKOpis.DajObiekt((int)dd.OkresO, dd.KontoMA);
                                    ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(infOkresu, infKonta, dd.DekretKwotaMA, "MA");
                                }
                            }

                            // A voucher that does not balance is saved with status "N".
                            if (sumWn == sumMa)
                            {
                                // ds is replaced at every save point, so FKDowNag[0] is the first
                                // header added since the previous one.
                                ds.FKDowNag[0].DowodStatus = CntrlObslugaDowodow.DajStatusZbilansowanyWgParametrow(upr, okres);
                            }
                            else
                            {
                                ds.FKDowNag[0].DowodStatus = "N";
                            }

                            // The stored turnovers are the summed entry amounts.
                            ds.FKDowNag[0].DowodObWN = sumWn;
                            ds.FKDowNag[0].DowodObMA = sumMa;

                            //Zapisanie

                            try
                            {

                                #region Dodanie dokumentu jeżeli nie ma go w liście

                                // A missing document definition is created and named after its
                                // symbol.
                                if (!FKDokumenty.CzyIstnieje(pGrupa.okresO.Value, sySlDokumentu))
                                {
                                    FKDokumenty slDoDokument = new FKDokumenty(pGrupa.okresO.Value, sySlDokumentu, sySlDokumentu, false, false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                                    slDoDokument.Dopisz();
                                }

                                #endregion Dodanie dokumentu jeżeli nie ma go w liście

                                //odbijam dowody o tym samym numerze w tym samym roku i miesiącu
                                if (FKDowNag.CzyIstnieje(wierszTab.OkresO, wierszTab.Rok, wierszTab.Mies, NrDowoduAlfa) &&
                                    (pGrupa.czyDoJednegoDowodu.Value) == false)
                                {
                                    // When documents are not combined, a voucher number that
                                    // already exists stops the whole run. The turnovers are
                                    // reversed, the numbering slot is given back, and a message is
                                    // shown. The break then leaves the main loop, so later rows
                                    // are not processed.
                                    CofnijObrotyKontDowodu(ds);
                                    okno.Hide();
                                    if (infoSlD != null)
                                    {
                                        infoSlD.ZwrocNumer();
                                    }


                                    OknaDialogowe.AsteriskSzablon(
                                        "Nie można zadekretować dowodu " + NrDowoduAlfa + " w rejestrze " +
                                        wierszTab.SyRejestru +
                                        " ponieważ ten numer dowodu już istnieje. Należy upewnić się, czy numeracja dowodów w tym rejestrze nie została przesunięta i ją poprawić. Można to zrobić w edycji danych rejestru. Dalsza dekretacja została zatrzymana.",
                                        "Wykryto błąd w numeracji dowodów",oknoRodzica);
                                    okno.UnHide();
                                    break;
                                }

                                //dopisanie kont księgowych ustalonych w dekretacji, które jeszcze nie istnieją
                                string[] listaBrakujacychKont = null;
                                // Accounts missing after posting are added as "Z IMPORTU". If that
                                // fails, the voucher is skipped and its turnovers are
                                // reversed.
                                if (!obsDow.SprawdzIDopiszKonta(ds.FKDekrety, (sySl, schematAnal) => "Z IMPORTU", out listaBrakujacychKont))
                                {
                                    bledyDekretacji.Add("Nie można zapisać dowodu " + NrDowoduAlfa + ", ponieważ niektóre konta nie istnieją oraz nie udało się ich automatycznie dopisać");
                                    // Each missing account is listed once.
                                    listaBrakujacychKont = listaBrakujacychKont?.Distinct().ToArray();
                                    foreach (String nazwaKonta in listaBrakujacychKont)
                                    {
                                        bledyDekretacji.Add("Nie można dopisać konta: " + nazwaKonta);
                                    }

                                    // This is the same reset as the cleanup below. continue then
                                    // moves to the next row and skips that cleanup.
                                    CofnijObrotyKontDowodu(ds);
                                    NrDowoduAlfa = "";
                                    ds = new Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu();
                                    Dekrety_Buffor = new Dictionary<Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDekretyRow, DSDekretacjaObce.XIPozDoDRow>();
                                    idRows_Buffor = new List<DSDekretacjaObce.XIDokNagDoDRow>();
                                    DokDoD_Slin = new List<XIDokDoD>();
                                    continue;
                                }

                                try
                                {
                                    // Non-VAT documents pass no position.
                                    int? pozycjaKontoWspolne = null;
                                    if (fkdv != null)
                                    {
                                        // VAT documents pass their position for the shared account
                                        // when the settlement entries are built.
                                        pozycjaKontoWspolne = nrDokumentu;
                                    }

                                    // In a combined voucher, only the last processed record, its
                                    // position and its scheme are passed, together with the whole
                                    // entry buffer.
                                    SprawdzIUtworzRDekrety(pGrupa.okresO.Value, ds, doDDodatkowe, pozycjaKontoWspolne, schematKodPrefix, Dekrety_Buffor);
                                }
                                catch (Exception ex)
                                {
                                    bledyDekretacji.Add($"Wystąpił błąd przy tworzeniu RDekretów: {ex.Message}");
                                    // Rethrowing ends the run through the outer handler. The
                                    // turnovers are reversed by the catch below.
                                    throw;
                                }

                                if (ds.FKDekrety.Rows.Count > 10 && okno != null)
                                {
                                    okno.ChangeText(String.Format("Zapisywanie dowodu, proszę czekać... (liczba dekretów w dowodzie: {0})", ds.FKDekrety.Rows.Count));
                                }

                                // If the save throws, the catch below reverses the turnovers, and
                                // the sources stay unmarked.
                                obsDow.ZapiszDowod(ds, true);

                                // The key uses the save-point row's period, year and month,
                                // together with the voucher number.
                                listaDowodow.Add(new KluczDowodu(wierszTab.OkresO, wierszTab.Rok, wierszTab.Mies, NrDowoduAlfa));

                                #region dodaj do tabeli rejestry dokumenty

                                try
                                {
                                    // The register-document link is created only when it is
                                    // missing.
                                    if (FKRejestryDokumenty.DajObiekt(okres.okresO, ds.FKDowNag[0].SyRejestru, ds.FKDowNag[0].SyDokumentu) == null)
                                    {
                                        FKRejestryDokumenty rejDok = new FKRejestryDokumenty(okres.okresO, ds.FKDowNag[0].SyRejestru, ds.FKDowNag[0].SyDokumentu, false, false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                                        rejDok.Dopisz();
                                    }
                                }
                                catch (Exception)
                                {
                                    //mogę tu ignorować wyjątek - powiązanie mogło zostać dopisane równolegle
                                }

                                #endregion dodaj do tabeli rejestry dokumenty

                                // Sources are marked as posted only after a successful save, with
                                // the batch number and voucher number.
                                foreach (XIDokDoD vDokDoD in DokDoD_Slin)
                                {
                                    // Each source record gets the batch number, the voucher number
                                    // and the posted flag.
                                    vDokDoD.nrPartiiFK = nrPartii;
                                    vDokDoD.nrDowodu = NrDowoduAlfa;
                                    vDokDoD.czyZaksFK = true;
                                    vDokDoD.oper = upr.Login;
                                    vDokDoD.dataCzas = DateTime.Now;
                                    vDokDoD.Modyfikuj();
                                }
                                foreach (var wit in idRows_Buffor)
                                {
                                    // The header row's DowodNr is set, and the row is written
                                    // back.
                                    wit.DowodNr = NrDowoduAlfa;
                                    XIDokNagDoD vDokDod = XIDokNagDoD.DataRow2XIDokNagDoD(wit);
                                    vDokDod.oper = upr.Login;
                                    vDokDod.dataCzas = DateTime.Now;
                                    vDokDod.Modyfikuj("");
                                }
                            }
                            catch (Exception ex2)
                            {
                                // The save error is recorded, and the loop goes on to the next
                                // voucher.
                                bledyDekretacji.Add("Wystąpił błąd przy zapisywaniu dowodu " + ds.FKDowNag[0].DowodNr + ": " + ex2.Message);

                                #region Usunięcie ze stanów kont
                                // Negative amounts undo the turnovers raised before the save, as
                                // in CofnijObrotyKontDowodu.
                                foreach (Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDekretyRow dd in ds.FKDekrety.Rows)
                                {
                                    //usunięcie ze stanów kont
                                    FKOkresySprawozdawcze infOkresu = FKOkresySprawozdawcze.DajObiekt(dd.OkresO, dd.Rok, dd.Mies);
                                    if (!dd.IsKontoWNNull())
                                    {
                                        XTPKOpis infKonta = XTPKOpis.DajObiekt((int)dd.OkresO, dd.KontoWN);
                                        ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(infOkresu, infKonta, -dd.DekretKwotaWN, "WN");
                                    }

                                    if (!dd.IsKontoMANull())
                                    {
                                        XTPKOpis infKonta = dd.IsKontoMANull() ? null : XTPKOpis.DajObiekt((int)dd.OkresO, dd.KontoMA);
                                        ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(infOkresu, infKonta, -dd.DekretKwotaMA, "MA");
                                    }
                                }
                                #endregion
                                
                            }


                            #endregion Zapis
                        }
                        #region Cleanup

                        // Cleanup runs at every save point, whether or not the voucher was saved.
                        NrDowoduAlfa = "";
                        // A fresh dataset means rows of this voucher cannot reach the next one.
                        ds = new Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu();

                        Dekrety_Buffor = new Dictionary<Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDekretyRow, DSDekretacjaObce.XIPozDoDRow>();
                        idRows_Buffor = new List<DSDekretacjaObce.XIDokNagDoDRow>();
                        DokDoD_Slin = new List<XIDokDoD>();

                        #endregion Cleanup
                    }

                    #endregion Dekretacja
                }

                // This warning is shown once after the loop when any document was skipped for an
                // unknown rate.
                if (czyBylyBledneStawkiVAT)
                {
                    OknaDialogowe.AsteriskSzablon("Niektóre przygotowane dokumenty zawierają złe stawki VAT i zostały pominięte", "Uwaga", oknoRodzica);
                }

                // The messages are shown with the splash window hidden and duplicates removed.
                if (bledyDekretacji.Count > 0 || uwagiDekretacji.Count > 0)
                {
                    okno.Hide();
                    if (bledyDekretacji.Count > 0)
                    {
                        MessageBox.Show(oknoRodzica, "Wystąpiły błędy przy dekretacji: " + Environment.NewLine + String.Join(Environment.NewLine, bledyDekretacji.Distinct().ToArray()), "Błędy dekretacji",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    if (uwagiDekretacji.Count > 0)
                    {
                        MessageBox.Show(oknoRodzica, "Wystąpiły uwagi przy dekretacji: " + Environment.NewLine + String.Join(Environment.NewLine, uwagiDekretacji.Distinct().ToArray()), "Uwagi przy dekretacji",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    okno.UnHide();
                }
            }
            catch (Exception)
            {
                // On any exception, the connection and the splash window are closed before the
                // messages. The exception then goes to the caller, and the keys of vouchers
                // already saved are not returned.
                upr.DajDostepBd().ZamknijPolaczenie();
                okno.Close();
                if (bledyDekretacji.Count > 0)
                {
                    MessageBox.Show(oknoRodzica, "Wystąpiły błędy przy dekretacji: " + Environment.NewLine + String.Join(Environment.NewLine, bledyDekretacji.Distinct().ToArray()), "Błędy dekretacji",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (uwagiDekretacji.Count > 0)
                {
                    MessageBox.Show(oknoRodzica, "Wystąpiły uwagi przy dekretacji: " + Environment.NewLine + String.Join(Environment.NewLine, uwagiDekretacji.Distinct().ToArray()), "Uwagi przy dekretacji",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                throw;
            }

            // On the normal exit, the connection and the window are closed before the keys are
            // returned.
            upr.DajDostepBd().ZamknijPolaczenie();
            okno.Close();

            return listaDowodow.ToArray();
        }

        /// <summary>
        /// Reverses the turnover changes of every entry in ds by passing negated amounts to
        /// FUNAktualizacjaTPKObrotyBiezace, so Wn 123.00 is applied as -123.00. It is used when a
        /// voucher whose turnovers were raised is not saved.
        /// </summary>
        private static void CofnijObrotyKontDowodu(DSFKObslugaDowodu ds)
        {
            foreach (DSFKObslugaDowodu.FKDekretyRow dd in ds.FKDekrety.Rows)
            {
                // The period object matches the entry's own period, year and month.
                FKOkresySprawozdawcze infOkresu = FKOkresySprawozdawcze.DajObiekt(dd.OkresO, dd.Rok, dd.Mies);
                if (!dd.IsKontoWNNull())
                {
                    XTPKOpis infKonta = XTPKOpis.DajObiekt((int)dd.OkresO, dd.KontoWN);
                    ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(infOkresu, infKonta, -dd.DekretKwotaWN, "WN");
                }

                if (!dd.IsKontoMANull())
                {
                    XTPKOpis infKonta = XTPKOpis.DajObiekt((int)dd.OkresO, dd.KontoMA);
                    ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(infOkresu, infKonta, -dd.DekretKwotaMA, "MA");
                }
            }
        }

        /// <summary>
        /// Removes one document's rows from ds. Tables are walked backwards, and any table lacking
        /// DokLp, DowodNr, OkresO, Rok or Mies keeps all its rows.
        /// </summary>
        private static void UsunDokumentZDowodu(DSFKObslugaDowodu ds, DSFKObslugaDowodu.FKDowNagRow dNag, int dokLp)
        {
            for (int t = ds.Tables.Count - 1; t >= 0; t--)
            {
                DataTable tabela = ds.Tables[t];
                if (!tabela.Columns.Contains("DokLp") || !tabela.Columns.Contains("DowodNr") || !tabela.Columns.Contains("OkresO") ||
                    !tabela.Columns.Contains("Rok") || !tabela.Columns.Contains("Mies"))
                {
                    continue;
                }

                // The rows are copied to a list first, so deleting does not change the collection
                // being walked.
                foreach (DataRow wiersz in tabela.Rows.Cast<DataRow>().ToList())
                {
                    // Rows already detached or deleted are left alone, and so are rows with a null
                    // key part, such as entries without DokLp.
                    if (wiersz.RowState == DataRowState.Detached || wiersz.RowState == DataRowState.Deleted ||
                        wiersz.IsNull("DokLp") || wiersz.IsNull("OkresO") || wiersz.IsNull("Rok") || wiersz.IsNull("Mies"))
                    {
                        continue;
                    }

                    // Key parts are compared as int, and DowodNr with object Equals on the stored
                    // values.
                    if (Convert.ToInt32(wiersz["DokLp"]) == dokLp && Convert.ToInt32(wiersz["OkresO"]) == dNag.OkresO &&
                        Convert.ToInt32(wiersz["Rok"]) == dNag.Rok && Convert.ToInt32(wiersz["Mies"]) == dNag.Mies &&
                        Equals(wiersz["DowodNr"], dNag.DowodNr))
                    {
                        // Calling Delete on a row added in this run removes it from the table.
                        wiersz.Delete();
                    }
                }
            }
        }
    }
}
