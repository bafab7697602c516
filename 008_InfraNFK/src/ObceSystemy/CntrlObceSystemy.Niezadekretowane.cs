/*
 * Both methods take one XIDokObceGrupy plus a year and month, load that group's XIDokDoD documents
 * and XIDokObceObiekty rows into a fresh DSDekretacjaObce, and walk the documents one by one.
 * NoweSyKlasyfPozDok is a checking pass: it calls Dopisz on new FKRejestry and
 * FKKlasyfikatoryPozDok objects where the existence checks fail, shortens long position indexes,
 * and lists schema/classifier pairs that FKSchematyDef lacks.
 * DekretacjaNiezadekretowanychZObcychSystemow prepares decreeing: it resolves a register symbol
 * per document, fills XIDokObceRejestrySchematy and XIDokNagDoD, writes the register onto
 * documents and positions, and adds dictionary entries. It repeats its pass while the user keeps
 * agreeing to complete schema rows, then calls FK_DokObce_Dekretuj unless told only to fill data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Xml.XPath;
using System.Transactions;
using System.Data.OleDb;
using System.Drawing.Imaging;
using Infra;
using Infra.Typy;
using Infra.Formy;
using Infra.XInfra;
using Infra.Konwersje;
using Infra.Standardy;
using Infra.Bezpieczenstwo;




namespace Infra.NFK.ObceSystemy
{
    public partial class CntrlObceSystemy
    {


        #region Odczyty XIDokOb...



       

        /// <summary>
        /// Reports missing classifier links without decreeing anything. Along the way it calls
        /// Dopisz on new FKRejestry and FKKlasyfikatoryPozDok objects and rewrites over-long
        /// position indexes. It then shows either a dialog listing the gaps found or a plain
        /// completion message.
        /// </summary>
        public void NoweSyKlasyfPozDok(XIDokObceGrupy pardokGrupa, int parrok, int parmies, Form oknoRodzica)
        {

            // Holds every table this method reads; XIPozDoD is refilled per document, while
            // XIDokDoD stays fixed for the whole walk.
            DSDekretacjaObce ds = new DSDekretacjaObce();



            DateTime odDnia = pardokGrupa.odDnia.Value;
            string RdRejestruFK = pardokGrupa.rdRejestruFK;
            string syRejestru = pardokGrupa.syRejestru;
            // Reading .Value throws if the group has no decreeing level; level 1, 2 or 3 later
            // picks how many Info fields identify a schema.
            char PoziomDekretacji = pardokGrupa.poziomDekretacji.Value;





            string nrInfo = "";
            string opisInfo = "";
            // Collects "schema: classifier" texts for the final dialog; Contains keeps each pair
            // once even when many positions share it.
            List<String> syKlasyfPozNieistniejaceJesliDodaneToPowstanieWsumieSamoczlonowyMozewymagac = new List<string>();

            // With no fixed register on the group, the register is read per document from an INFO
            // column; for example nrPolaInfo 2 gives column "INFO2". opisInfo then serves as the
            // description of any register added.
            if (syRejestru == null || syRejestru == "")
            {
                XIDokObceObiekty poz = XIDokObceObiekty.DajObiektDataZmianyWiekszaOdCzyRejFKTrue(pardokGrupa.okresO, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, pardokGrupa.odDnia);
                if (poz != null)
                {
                    nrInfo = "INFO" + poz.nrPolaInfo.ToString();
                    opisInfo = poz.opisPolaInfo;
                }
            }


            // Both loads fill the same dataset ds, so the later loop sees this group's documents
            // for parrok/parmies only.
            XInfra.XIDokDoD.DajWszystkoRokMiesRodzajDokumentowNrSystemuNotZaksiegowane(parrok, parmies, pardokGrupa.grupaDokRodzSystemu.Value, pardokGrupa.podgrupaNrSystemu.Value, ds);
            XInfra.XIDokObceObiekty.DajWszystkoDlaGrupy(pardokGrupa, ds);


            foreach (DSDekretacjaObce.XIDokDoDRow dokument in ds.XIDokDoD)
            {
                // Here, documents without a SyRejestru of their own are skipped entirely, unlike
                // in the decreeing method.
                if (dokument.SyRejestru != null && dokument.SyRejestru != "")
                {
                    string grupaNrSyste = pardokGrupa.grupaDokRodzSystemu.Value + dokument.NrSystemu + dokument.NrDokumentu;

                    // The group's fixed register wins; otherwise the INFO column chosen above is
                    // used, and with neither the symbol stays empty and no register is added.
                    string _XRejFK = syRejestru;
                    if (_XRejFK == null || _XRejFK == "")
                        if (nrInfo != "")
                            _XRejFK = dokument[nrInfo].ToString();
                        else
                            _XRejFK = "";


                    // An empty symbol never reaches FKRejestry; a non-empty one missing in the
                    // period gets a new register of the group's register kind, with the kind's
                    // rdDziennika and a description cut to 35 characters.
                    if (_XRejFK != "" && !FKRejestry.CzyIstnieje(pardokGrupa.okresO.Value, _XRejFK))
                    {
                        FKRejestryRodzaje RejO = FKRejestryRodzaje.DajObiekt(pardokGrupa.okresO.Value, RdRejestruFK);
                        // When syRejestru came from the group, opisInfo is still empty, so the new
                        // register's description is empty too.
                        new FKRejestry(pardokGrupa.okresO.Value, RdRejestruFK, _XRejFK, RejO.rdDziennika, opisInfo.Left(35), false, null, 'B', null, null, false, true, 'A', 
                            null, 'R', 'M', null, null, "DOW", "", false, '\0', null, null, null, "IMPORT", "IMPORT", DateTime.Now, upr.Login, DateTime.Now)
                            .Dopisz();


                    }



                    // Positions are examined only when the group decrees by position; otherwise
                    // the document contributes only its register.
                    if (pardokGrupa.czyDekretacjaWgPozycji.HasValue && pardokGrupa.czyDekretacjaWgPozycji.Value)
                    {
                        // Clearing first matters because ds.XIPozDoD is shared; without it
                        // positions of earlier documents would be checked again under this
                        // document.
                        ds.XIPozDoD.Clear();
                        XInfra.XIPozDoD.DajWszystkoRokRodzajDokumentowNrSystemuNrDokumentuInfo1Info2Info3CzyZaks((int)dokument.Rok, dokument.RodzajDokumentow[0], dokument.NrSystemu, dokument.NrDokumentu, dokument.Info1, dokument.Info2, dokument.Info3, false, ds);
                        foreach (DSDekretacjaObce.XIPozDoDRow poz in ds.XIPozDoD)
                        {
                            // Index shortening and classifier checks both sit under this flag, so
                            // with it off no pairs are collected for the dialog.
                            if (pardokGrupa.czyIndeksPozycjiKlasyfKwoty.HasValue && pardokGrupa.czyIndeksPozycjiKlasyfKwoty.Value)
                            {
                                // Only indexes longer than 13 characters after trimming are
                                // touched, and the matching XIPozDoD object is looked up by the
                                // row's full key before any change.
                                if (poz.Indeks.Trim().Length > 13)
                                {
                                    XIPozDoD poz_obiekt = XIPozDoD.DajObiekt((int)poz.Rok,
                                          poz.RodzajDokumentow[0],
                                          poz.NrSystemu[0],
                                         poz.CzyZaksFK,
                                         poz.Info1,
                                         poz.Info2,
                                         poz.Info3,
                                         poz.NrDokumentu,
                                         poz.Indeks,
                                         poz.LpPozDok,
                                         poz.KluczGlowny,
                                         poz.Analityka);

                                    // Removing inner spaces is tried first; for example "AB CD EF
                                    // GH IJ K" (16) becomes "ABCDEFGHIJK" (11) and is kept. A
                                    // dense "ABCDEFGHIJKLMNO" (15) instead falls to the branch
                                    // that cuts it to "ABCDEFGHIJKLM".
                                    if (poz.Indeks.Trim().RemoveWhiteSpace().Length <= 13)
                                    {
                                        if (poz_obiekt != null)
                                        {
                                            poz_obiekt.indeks = poz.Indeks.Trim().RemoveWhiteSpace();
                                            // Modyfikuj is passed the index as it was before
                                            // shortening, since poz.Indeks is reassigned only
                                            // afterwards; the in-memory row is updated even when
                                            // no object was found.
                                            poz_obiekt.Modyfikuj(poz.Indeks);
                                        }
                                        poz.Indeks = poz.Indeks.Trim().RemoveWhiteSpace();
                                    }
                                    else
                                    {
                                        if (poz_obiekt != null)
                                        {
                                            poz_obiekt.indeks = poz.Indeks.Trim().Left(13);
                                            poz_obiekt.Modyfikuj(poz.Indeks);
                                        }
                                        poz.Indeks = poz.Indeks.Trim().Left(13);
                                    }
                                }







                                // Classifier symbol is group, subgroup and trimmed index cut to 15
                                // characters; if group and subgroup each render as one character,
                                // a 13-character index fills it exactly, e.g. "F" + "A" +
                                // "ABCDEFGHIJKLM".
                                string syKlasyfPoz = Strings.LimitLength(pardokGrupa.grupaDokRodzSystemu.ToString() + pardokGrupa.podgrupaNrSystemu.ToString() + poz.Indeks.Trim(), 15);

                                // A missing classifier is added under the group's register kind
                                // with the same text prefixed by "IMPORT: " and cut to 35
                                // characters.
                                if (!FKKlasyfikatoryPozDok.CzyIstnieje(pardokGrupa.okresO.Value, RdRejestruFK, syKlasyfPoz))
                                {
                                    FKKlasyfikatoryPozDok schPozDokOb = new FKKlasyfikatoryPozDok(pardokGrupa.okresO.Value, RdRejestruFK,
                                        syKlasyfPoz,
                                        Strings.LimitLength("IMPORT: " + pardokGrupa.grupaDokRodzSystemu.ToString() + pardokGrupa.podgrupaNrSystemu.ToString() + poz.Indeks.Trim(), 35), "", "IMPORT", DateTime.Now, upr.Login, DateTime.Now);
                                    schPozDokOb.Dopisz();
                                }
                                //dalej to samo tylko dla schemay

                                string syschematu = "";
                                // The schema is searched as of the first day of parrok/parmies; a
                                // level other than 1, 2 or 3 leaves sch null, so nothing is
                                // checked for it.
                                XIDokObceRejestrySchematy sch = null;
                                if (PoziomDekretacji == '1')
                                    sch = XIDokObceRejestrySchematy.DajObiektPrzedData(pardokGrupa.okresO, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, new DateTime(parrok,parmies,1), dokument.Info1);
                                else if (PoziomDekretacji == '2')
                                    sch = XIDokObceRejestrySchematy.DajObiektPrzedData(pardokGrupa.okresO, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, new DateTime(parrok, parmies, 1), dokument.Info1, dokument.Info2);
                                else if (PoziomDekretacji == '3')
                                    sch = XIDokObceRejestrySchematy.DajObiektPrzedData(pardokGrupa.okresO, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, new DateTime(parrok, parmies, 1), dokument.Info1, dokument.Info2, dokument.Info3);

                                if (sch != null)
                                {
                                    syschematu = sch.sySchematu;


                                    // The pair is reported when none of the schema's FKSchematyDef
                                    // rows carries this classifier symbol.
                                    if (FKSchematyDef.DajWszystkoOkresOSySchematu(pardokGrupa.okresO.Value, syschematu).FirstOrDefault(d => d.syKlasyfPoz == syKlasyfPoz) == null)
                                    {
                                        if (!syKlasyfPozNieistniejaceJesliDodaneToPowstanieWsumieSamoczlonowyMozewymagac.Contains(syschematu + ": " + syKlasyfPoz))
                                            syKlasyfPozNieistniejaceJesliDodaneToPowstanieWsumieSamoczlonowyMozewymagac.Add(syschematu + ": " + syKlasyfPoz);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Any collected pair opens FrmBrakujaceSyKlasyfPoz modally over oknoRodzica; the using
            // block disposes the form after it closes.
            if (syKlasyfPozNieistniejaceJesliDodaneToPowstanieWsumieSamoczlonowyMozewymagac.Count > 0)
            {
                using (FrmBrakujaceSyKlasyfPoz frm = new FrmBrakujaceSyKlasyfPoz(upr, syKlasyfPozNieistniejaceJesliDodaneToPowstanieWsumieSamoczlonowyMozewymagac, okres))
                {
                    frm.ShowDialog(oknoRodzica);
                }
            }
            else
            {
                OknaDialogowe.AsteriskSzablon("Sprawdzenie zakończone bez ostrzeżeń", "Zakończono", oknoRodzica);
            }
        }
        #endregion

        #region Dekretacje

        /// <summary>
        /// Prepares a group's documents for decreeing and, unless tylkoUzupelnijBezDekretacji is
        /// true, hands them to FK_DokObce_Dekretuj afterwards. The splash screen shown here is
        /// hidden during questions and closed before the final message or hand-off, and also before
        /// the level error is thrown.
        /// </summary>
        internal void DekretacjaNiezadekretowanychZObcychSystemow(XIDokObceGrupy pardokGrupa, int parrok, int parmies, bool tylkoUzupelnijBezDekretacji = false)
        {
            SplashDialog sp = new SplashDialog("Trwa przetwarzanie danych", "Uzupełniam dane dekretacji");
            sp.Show();
            DSDekretacjaObce ds = new DSDekretacjaObce();
            DateTime odDnia = pardokGrupa.odDnia.Value;
            string RdRejestruFK = pardokGrupa.rdRejestruFK;
            string syRejestru =pardokGrupa.syRejestru;
            char PoziomDekretacji = pardokGrupa.poziomDekretacji.Value;




            // Same register-source rule as in NoweSyKlasyfPozDok: an INFO column is used only when
            // the group has no fixed register.
            string nrInfo = "";
            string opisInfo = "";
            if (syRejestru == null || syRejestru == "")
            {
                XIDokObceObiekty poz = XIDokObceObiekty.DajObiektDataZmianyWiekszaOdCzyRejFKTrue(pardokGrupa.okresO, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, pardokGrupa.odDnia);
                if (poz != null)
                {
                    nrInfo = "INFO" + poz.nrPolaInfo.ToString();
                    opisInfo = poz.opisPolaInfo;
                }
            }

            XInfra.XIDokDoD.DajWszystkoRokMiesRodzajDokumentowNrSystemuNotZaksiegowane(parrok, parmies, pardokGrupa.grupaDokRodzSystemu.Value, pardokGrupa.podgrupaNrSystemu.Value, ds);
            XInfra.XIDokObceObiekty.DajWszystkoDlaGrupy(pardokGrupa, ds);

            // DopiszObiektyObce receives the group and the freshly loaded dataset before any
            // document is processed.
            DopiszObiektyObce(pardokGrupa, ds);

           


            // The whole document pass is repeated after the user completes schemas, so registers
            // taken from newly completed schema rows can reach documents on the next pass;
            // ds.XIDokDoD is not reloaded between passes.
            bool pozostajWPetli = true;
            while (pozostajWPetli)
            {
                string maxDocs = ds.XIDokDoD.Count.ToString();
                // The counter restarts on each pass, so the splash shows "Dokument n z total" for
                // the current pass only.
                int licznikDocs = 1;
                foreach (DSDekretacjaObce.XIDokDoDRow dokument in ds.XIDokDoD)
                {
                    sp.Napis = string.Format("Uzupełniam dane dekretacji \n Dokument {0} z {1}", (licznikDocs++).ToString(), maxDocs);
                    string grupaNrSyste = pardokGrupa.grupaDokRodzSystemu.Value + dokument.NrSystemu + dokument.NrDokumentu;

                    string _XRejFK = syRejestru;
                    if (_XRejFK == null || _XRejFK == "")
                        if (nrInfo != "")
                            _XRejFK = dokument[nrInfo].ToString();
                        else
                            _XRejFK = "";


                    // Unlike the check pass, documents with an empty SyRejestru are not skipped
                    // here; a missing register is added the same way before schemas are consulted.
                    if (_XRejFK != "" && !FKRejestry.CzyIstnieje(pardokGrupa.okresO.Value, _XRejFK))
                    {
                        FKRejestryRodzaje RejO = FKRejestryRodzaje.DajObiekt(pardokGrupa.okresO.Value, RdRejestruFK);
                        new FKRejestry(pardokGrupa.okresO.Value, RdRejestruFK, _XRejFK, RejO.rdDziennika, opisInfo.Left(35), false, null, 'B', null, null, false, true, 'A', null, 'R', 'M', null, null, "DOW", "", false, '\0', null, null, null, "IMPORT", "IMPORT", DateTime.Now, upr.Login, DateTime.Now)
                            .Dopisz();
                        
                        
                    }




                        // For each level the schema row is keyed by the first 1, 2 or 3 trimmed
                        // Info fields at odDnia; a missing row is added carrying _XRejFK and an
                        // empty schema symbol. An existing row can supply the register when none
                        // came from the group or the INFO column.
                        if (PoziomDekretacji == '1' && !XIDokObceRejestrySchematy.CzyIstnieje(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, dokument.Info1.Trim()))
                            new XIDokObceRejestrySchematy(
                                pardokGrupa.okresO,
                                pardokGrupa.grupaDokRodzSystemu,
                                pardokGrupa.podgrupaNrSystemu,
                                odDnia,
                                dokument.Info1, dokument.Info2, dokument.Info3,
                                _XRejFK, "", upr.Login, DateTime.Now)
                            .Dopisz();
                        else if (PoziomDekretacji == '1')
                        {
                            XIDokObceRejestrySchematy schemat = XIDokObceRejestrySchematy.DajObiekt(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, dokument.Info1.Trim());
                            // The schema's register is taken only when the document still has
                            // none, so a group or INFO register is never overridden.
                            if (schemat.syRejestruFK != null && schemat.syRejestruFK != "" && _XRejFK == "")
                                _XRejFK = schemat.syRejestruFK;
                        }
                        else if (PoziomDekretacji == '2' && !XIDokObceRejestrySchematy.CzyIstnieje(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, dokument.Info1.Trim(), dokument.Info2.Trim()))
                            new XIDokObceRejestrySchematy(pardokGrupa.okresO,
                                pardokGrupa.grupaDokRodzSystemu,
                                pardokGrupa.podgrupaNrSystemu,
                                odDnia,
                                dokument.Info1, dokument.Info2, dokument.Info3,
                                _XRejFK, "", upr.Login, DateTime.Now)
                            .Dopisz();
                        else if (PoziomDekretacji == '2')
                        {
                            XIDokObceRejestrySchematy schemat = XIDokObceRejestrySchematy.DajObiekt(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, dokument.Info1.Trim(), dokument.Info2.Trim());
                            if (schemat.syRejestruFK != null && schemat.syRejestruFK != "" && _XRejFK == "")
                                _XRejFK = schemat.syRejestruFK;
                        }
                        else if (PoziomDekretacji == '3' && !XIDokObceRejestrySchematy.CzyIstnieje(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, dokument.Info1.Trim(), dokument.Info2.Trim(), dokument.Info3.Trim()))
                            new XIDokObceRejestrySchematy(pardokGrupa.okresO,
                                pardokGrupa.grupaDokRodzSystemu,
                                pardokGrupa.podgrupaNrSystemu,
                                odDnia,
                                dokument.Info1, dokument.Info2, dokument.Info3,
                                _XRejFK, "", upr.Login, DateTime.Now)
                            .Dopisz();
                        else if (PoziomDekretacji == '3')
                        {
                            XIDokObceRejestrySchematy schemat = XIDokObceRejestrySchematy.DajObiekt(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, dokument.Info1.Trim(), dokument.Info2.Trim(), dokument.Info3.Trim());
                            if (schemat.syRejestruFK != null && schemat.syRejestruFK != "" && _XRejFK == "")
                                _XRejFK = schemat.syRejestruFK;
                        }
                        else
                        {
                            // Any level other than 1, 2 or 3 ends processing with an exception;
                            // the splash is closed first so it does not stay on screen.
                            sp.Close();
                            throw new Exception("Błędny poziom dekretacji");
                        }

                        // The resolved symbol, even an empty one, is written back to the row and
                        // persisted through a converted XIDokDoD object.
                        dokument.SyRejestru = _XRejFK;
                        XInfra.XIDokDoD dokumentX = XInfra.XIDokDoD.DataRow2XIDokDoD(dokument);
                        dokumentX.Modyfikuj();
                        // A header is built only for documents that ended with a register, and its
                        // year and month come from DajRokMiesiacObrachDlaXIDokDod rather than
                        // parrok/parmies.
                        if (_XRejFK != null && _XRejFK != "")
                        {
                            RokMiesiac rm = DajRokMiesiacObrachDlaXIDokDod(dokumentX);
                            // Document symbol joins RodzajDokumentow and NrSystemu; the
                            // description joins trimmed Info1 and Info2.
                            XIDokNagDoD XNag1 = new XIDokNagDoD(pardokGrupa.okresO, rm.Rok, rm.Miesiac, dokument.RodzajDokumentow + dokument.NrSystemu, dokument.SyRejestru, dokument.NrDokumentu, "", dokument.DataWystawienia, dokument.Info1.Trim() + dokument.Info2.Trim(), pardokGrupa.sySlowKth, dokument.Analityka, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                            // With no header matching the full key including analytics, one with
                            // empty analytics is looked for and given this analytics, so a header
                            // is not duplicated; only when neither exists is the new header added.
                            if (!XIDokNagDoD.CzyIstnieje(XNag1.okresO, rm.Rok, rm.Miesiac, XNag1.syDokumentu, XNag1.syRejestru, XNag1.dokNr, XNag1.dowodNr, XNag1.sySlow, XNag1.analityka))
                            {
                                if (XIDokNagDoD.CzyIstnieje(XNag1.okresO, rm.Rok, rm.Miesiac, XNag1.syDokumentu, XNag1.syRejestru, XNag1.dokNr, XNag1.dowodNr, XNag1.sySlow, ""))
                                {
                                    XIDokNagDoD.ZmienAnalityke(XNag1.okresO, rm.Rok, rm.Miesiac, XNag1.syDokumentu, XNag1.syRejestru, XNag1.dokNr, XNag1.dowodNr, XNag1.sySlow, "", XNag1.analityka);
                                }
                                else
                                {
                                    XNag1.Dopisz();
                                }

                            }
                        }

                        // Position handling runs per document inside the same pass, with the
                        // shared XIPozDoD table cleared first as in the check pass.
                        if (pardokGrupa.czyDekretacjaWgPozycji.HasValue && pardokGrupa.czyDekretacjaWgPozycji.Value)
                        {
                            ds.XIPozDoD.Clear();
                            XInfra.XIPozDoD.DajWszystkoRokRodzajDokumentowNrSystemuNrDokumentuInfo1Info2Info3CzyZaks((int)dokument.Rok, dokument.RodzajDokumentow[0], dokument.NrSystemu, dokument.NrDokumentu, dokument.Info1, dokument.Info2, dokument.Info3, false, ds);
                            foreach (DSDekretacjaObce.XIPozDoDRow poz in ds.XIPozDoD)
                            {
                            
                                    

                                    // Each position gets the document's resolved register and is
                                    // persisted before classifier and dictionary handling.
                                    poz.SyRejestru = _XRejFK;
                                    XInfra.XIPozDoD pozX = XInfra.XIPozDoD.DataRow2XIPozDoD(poz);
                                    pozX.Modyfikuj();

                                    string syKlasyfPoz = null;
                                    if (pardokGrupa.czyIndeksPozycjiKlasyfKwoty.HasValue && pardokGrupa.czyIndeksPozycjiKlasyfKwoty.Value)
                                    {
                                        // Same 15-character classifier symbol as in the check
                                        // pass, but here the index is not first cut to 13, so
                                        // LimitLength alone does the shortening.
                                        syKlasyfPoz = Konwersje.Strings.LimitLength(pardokGrupa.grupaDokRodzSystemu.ToString() + pardokGrupa.podgrupaNrSystemu.ToString() + poz.Indeks.Trim(), 15);

                                        if (!FKKlasyfikatoryPozDok.CzyIstnieje(pardokGrupa.okresO.Value, RdRejestruFK, syKlasyfPoz))
                                        {
                                            FKKlasyfikatoryPozDok schPozDokOb = new FKKlasyfikatoryPozDok(pardokGrupa.okresO.Value, RdRejestruFK,
                                                syKlasyfPoz,
                                                Strings.LimitLength("IMPORT: " + pardokGrupa.grupaDokRodzSystemu.ToString() + pardokGrupa.podgrupaNrSystemu.ToString() + poz.Indeks.Trim(), 35), "", "IMPORT", DateTime.Now, upr.Login, DateTime.Now);
                                            schPozDokOb.Dopisz();
                                        }
                                    }
                                    // When the group names a dictionary, XNagObEw for that symbol
                                    // tells which table the position index is added to; only two
                                    // table names lead to any work.
                                    if (pardokGrupa.indeksPozycjiSySlow != null && pardokGrupa.indeksPozycjiSySlow != "")//obsługa słowników
                                    {
                                        XNagObEw nagobew = XNagObEw.DajXNagObEw(pardokGrupa.indeksPozycjiSySlow);
                                        string indeksSchematuAnalityka = poz.Indeks.Trim();


                                        switch (nagobew.tabela.ToUpper())
                                        {
                                            case "XSLKTH":
                                                // When the dictionary picture contains "9", a
                                                // non-numeric index is skipped; continue moves to
                                                // the next position, which here has the same effect
                                                // as break.
                                                if (nagobew.obraz.Contains("9") && !poz.Indeks.Trim().All(Char.IsDigit))
                                                    continue;

                                                if (!XInfra.XSlKth.CzyIstnieje(pardokGrupa.indeksPozycjiSySlow?.Trim(), poz.Indeks?.Trim()))
                                                {
                                                    // The new XSlKth entry uses the index, cut to 35
                                                    // characters, for both name fields.
                                                    new XInfra.XSlKth(pardokGrupa.indeksPozycjiSySlow?.Trim(), poz.Indeks?.Trim(), 'W', "", indeksSchematuAnalityka.Left(35).Trim(), indeksSchematuAnalityka.Left(35).Trim(), "", "", "", "", "", "", -1, -1, "", "", "", "", false, "", "", "", "", "", "IMPORT", DateTime.Now, upr.Login, DateTime.Now)
                                                            .Dopisz();
                                                }
                                                break;
                                            case "XSLANAL":
                                                if (nagobew.obraz.Contains("9") && !poz.Indeks.Trim().All(Char.IsDigit))
                                                    continue;

                                                if (!XInfra.XSlAnal.CzyIstnieje(pardokGrupa.okresO.Value, pardokGrupa.indeksPozycjiSySlow?.Trim(), poz.Indeks.Trim()))
                                                {
                                                    // The new XSlAnal entry uses the index cut to 35
                                                    // characters for its short name and to 120 for its
                                                    // long one.
                                                    new XInfra.XSlAnal(pardokGrupa.okresO.Value, pardokGrupa.indeksPozycjiSySlow?.Trim(), poz.Indeks.Trim(), indeksSchematuAnalityka.Left(35).Trim(),
                                                        indeksSchematuAnalityka.Left(120).Trim(), 0, null, 'R', "Z importu", false, "IMPORT", DateTime.Now, upr.Login, DateTime.Now)
                                                        .Dopisz();
                                                }
                                                break;
                                            case "XSZLEC":
                                                // These recognised tables need no entries added;
                                                // listing them keeps them out of the default branch.
                                                break;
                                            case "XMPK":
                                                break;
                                            case "XFIRMACECHY":
                                                break;
                                            case "XSLUS":
                                                break;
                                            case "KPSLSYSPL":
                                                break;
                                            case "XSTANKOSZ":
                                                break;
                                            case "KPSLMWYP":
                                                break;
                                            case "XKOP":
                                                break;
                                            case "EMTYPYASORT":
                                                break;
                                            case "EMGRASORT":
                                                break;
                                            case "EMROASORT":
                                                break;
                                            case "EMMAGAZYNY":
                                                break;
                                            case "EMPARROASORT":
                                                break;
                                            case "KPSLKORG":
                                                break;
                                            case "KPSLSTPR":
                                                break;
                                            case "XZAKLADY":
                                                break;
                                            default:
                                                // An unrecognised table name stops the whole
                                                // preparation with an exception.
                                                throw new Exception("Nieznana tabela w XNagObEw");

                                        }
                                    }
                            }
                        }

                }
                // After each pass, schema rows of this group lacking a register or a schema symbol
                // are reloaded; if any remain the user is asked to complete them, with the splash
                // hidden during the question.
                ds.XIDokObceRejestrySchematy.Clear();
                XIDokObceRejestrySchematy.DajPusteSyRejPusteSySchemWOkresieGrupaPodgrupa(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu.Value, pardokGrupa.podgrupaNrSystemu.Value, ds);
                if (ds.XIDokObceRejestrySchematy.Rows.Count > 0)
                {
                    sp.Hide();
                    if (OknaDialogowe.QuestionSzablon("Są nowe dokumenty, dla których nie znaleziono wskazania rejestru lub schematu dekretacji. Bez tych informacji pełna dekretacja nie jest mozliwa. Czy chcesz uzupełnić teraz?", "Uwaga!", oknoRodzica) == DialogResult.Yes)
                    {
                        // Editing schemas and then looping again lets completed registers reach
                        // documents; answering No ends the loop with the gaps left.
                        this.FK_DokObce_Schematy(oknoRodzica, pardokGrupa, true);
                    }
                    else
                        pozostajWPetli = false;
                    sp.Show();
                }
                else
                    pozostajWPetli = false;
            }

            // Headers are reloaded for parrok/parmies, with the group key built from group and
            // subgroup text joined, to decide whether anything is left to decree.
            ds.XIDokNagDoD.Clear();
            string grupa = pardokGrupa.grupaDokRodzSystemu.Value.ToString();
            string podgrupa = pardokGrupa.podgrupaNrSystemu.Value.ToString();
            string grupaPodgrupa = grupa + podgrupa;
            XInfra.XIDokNagDoD.DajWszystkoRokMc(pardokGrupa.okresO.Value, parrok, parmies, grupaPodgrupa, ds, true);
            sp.Close();
            // With no headers found the user is told so and the method returns without decreeing,
            // whatever tylkoUzupelnijBezDekretacji says.
            if (ds.XIDokNagDoD.Count == 0)
            {
                OknaDialogowe.AsteriskSzablon("Nie znaleziono nowych dokumentów możliwych do dekretacji", "Brak dokumentów", oknoRodzica);
                return;
            }

            // FK_DokObce_Dekretuj runs only after the splash is closed and only when the caller
            // wanted decreeing, not mere data completion.
            if (!tylkoUzupelnijBezDekretacji)
                FK_DokObce_Dekretuj(oknoRodzica, pardokGrupa, parrok, parmies, null);
        }
        #endregion
    }
}
