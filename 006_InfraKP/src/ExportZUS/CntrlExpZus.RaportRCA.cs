/*
 * Builds the monthly ZUS RCA report. For the given month and year it reloads the pay-list
 * registers and the insurance-code contract rows into the shared dataset ds, then walks each
 * contract row, filtering rows by pay lists and end dates. For each remaining row it fills one
 * RobRCZA working row per person and insurance code and turns it into an item for the form version
 * selected by wersja_Kedu (3, 4 or 5). KPEkspZUS_Form_RCA is the entry point: it hands three empty
 * item lists to PrzygotujDaneRCA_WypelnijRobRCZA and builds the form only if at least one row was
 * produced. Both methods rely on the shared fields ds, wersja_Kedu, upr and okres, and the
 * preparation clears the ds tables first, so each call starts from freshly loaded data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Infra.Bezpieczenstwo;
using Infra.Typy;
using Infra.Formy;
using Infra.Narzedzia;
using Infra.XInfra;
using Infra.XInfra.XKP;
using StrukturyDanychKP = Infra.XInfra.XKP.StrukturyDanychKP;

using C1.Win.C1Preview;
using C1.C1Preview;
using C1.C1Report;

using Infra.KP.FormularzeZUS_2_1;
using Infra.KP.FormularzeZUS_2_2;
using Infra.KP.FormularzeZUS_2_10;
using Infra.KP.ListaPlac;
using Infra.KP.Slowniki;
using Infra.KP.Dziedzinowa;
using Infra.KP.OkresyObrachunkowe;


namespace Infra.KP.ExportZUS
{
    partial class CntrlExpZus
    {
        /// <summary>
        /// Returns true when preparation added at least one RobRCZA row. In that case, for
        /// wersja_Kedu 3, 4 or 5, a form of the matching version is built from the report number,
        /// the month and year as text (e.g. 3 and 2024 become "3" and "2024") and the document
        /// date. For any other wersja_Kedu no form is created, yet the result is still true.
        /// </summary>
        private bool KPEkspZUS_Form_RCA(int vMcRaportu, int vRokRaportu, string vNrRaportu, DateTime vDataDok, string kodZusUMZAK)
        {
            // Only the list matching wersja_Kedu gets items; the other two stay empty, and the
            // switch below reads only the matching one.
            List<FormularzeZUS_2_1.ZUS_RCA_Item> pozycjeRCA21 = new List<FormularzeZUS_2_1.ZUS_RCA_Item>();
            List<Infra.KP.FormularzeZUS_2_2.ZUS_RCA_Item> pozycjeRCA22 = new List<FormularzeZUS_2_2.ZUS_RCA_Item>();
            List<Infra.KP.FormularzeZUS_2_10.ZUS_RCA_Item> pozycjeRCA28 = new List<FormularzeZUS_2_10.ZUS_RCA_Item>();

            bool exportOK = PrzygotujDaneRCA_WypelnijRobRCZA(vMcRaportu, vRokRaportu, kodZusUMZAK, pozycjeRCA21, pozycjeRCA22, pozycjeRCA28);
            // The if has no braces, so it guards only the switch; when nothing was generated no
            // form is built and false is returned.
            if (exportOK) 


                switch (wersja_Kedu)
                {
                    case 3:
                        {
                            FormularzeZUS_2_1.ZUS_RCA zus = new FormularzeZUS_2_1.ZUS_RCA(okres);
                            zus.TworzFormularz(pozycjeRCA21.ToArray(), vNrRaportu, vMcRaportu.ToString(), vRokRaportu.ToString(), vDataDok);
                        }
                        break;
                    case 4:
                        {
                            FormularzeZUS_2_2.ZUS_RCA zus = new FormularzeZUS_2_2.ZUS_RCA(okres);
                            zus.TworzFormularz(pozycjeRCA22.ToArray(), vNrRaportu, vMcRaportu.ToString(), vRokRaportu.ToString(), vDataDok);
                        }
                        break;
                    case 5:
                        {
                            FormularzeZUS_2_10.ZUS_RCA zus = new FormularzeZUS_2_10.ZUS_RCA(okres);
                            zus.TworzFormularz(pozycjeRCA28.ToArray(), vNrRaportu, vMcRaportu.ToString(), vRokRaportu.ToString(), vDataDok);
                        }
                        break;
                }


            return exportOK;
        }

        /// <summary>
        /// Fills ds.RobRCZA and the item list for the current version, and returns gen. It becomes
        /// true as soon as any row is added to RobRCZA, even when wersja_Kedu matches no case and
        /// so no item is produced.
        /// </summary>
        private bool PrzygotujDaneRCA_WypelnijRobRCZA(int vMcRaportu, int vRokRaportu, string kodZusUMZAK,
            List<FormularzeZUS_2_1.ZUS_RCA_Item> pozycjeRCA21, List<Infra.KP.FormularzeZUS_2_2.ZUS_RCA_Item> pozycjeRCA22, List<Infra.KP.FormularzeZUS_2_10.ZUS_RCA_Item> pozycjeRCA28)
        {
            bool gen = false; //generowanie
            CntrlListaPlac cntrlListaPlac = CntrlListaPlac.DajUchwyt(upr, okres);
            #region val
            int ewid = 0;

            Infra.XInfra.XKP.XKOP xkop = null;

            CntrlKPOkresyObrachunkowe cntrlOkresyObrachunkowe = new CntrlKPOkresyObrachunkowe(upr, okres);

            string identyfikatorOsobyUbezpieczonej = "";
            string rodzaj_ekwiwalentu = "";

            string druk = "";

            // First day of the report month; contract rows whose OkresDo falls before it are
            // handled as already finished.
            DateTime data = new DateTime(vRokRaportu, vMcRaportu, 1);
            #endregion val
            // Last day of the report month, e.g. month 2 of 2024 gives 2024-02-01 plus one month
            // minus one day = 2024-02-29.
            DateTime ostatniDzienMca = new DateTime(vRokRaportu, vMcRaportu, 1).AddMonths(1).AddDays(-1);
            RokMiesiac rokMc = new RokMiesiac(vRokRaportu, vMcRaportu);

            //ustalenie, czy nalezy wykazac nowe kwoty nieskladkowe (powyzej 2.5 i powyzej 6 krotnosci  - rozpoczecie od 1.01.2013
            bool czyNaleznoscZaKrotnoscNiepelnospSprawnosciGr3 = wersja_Kedu > 3; 

            // These two flags, along with the one above, are only passed on to UzupelnijRobRCZA
            // and stay false unless a limits record exists for the month.
            bool przekroczoneLimityKrotnoscniepelnosprawnosciWybraneMc = false;
            bool czyNaliczycZapKrotnoscNiepelnosprawnosciGr3 = false;

            // Only versions above 3 report ZPCHR dues, and then only when SprawdzZPCHR confirms
            // them for the range from the first to the last day of the month.
            bool czyPRLACNIDL = wersja_Kedu > 3;
            if (czyNaleznoscZaKrotnoscNiepelnospSprawnosciGr3)
            {
                // The limits record is keyed by year*100+month, e.g. 2024 and 3 give 202403; with
                // no record the due flag is switched off and the other two stay false.
                KPLimityZUSNiepelnosp z1 = KPLimityZUSNiepelnosp.DajObiekt(100 * vRokRaportu + vMcRaportu);
                czyNaleznoscZaKrotnoscNiepelnospSprawnosciGr3 = (z1 != null);

                if (czyNaleznoscZaKrotnoscNiepelnospSprawnosciGr3)
                {
                    // The first flag is true when the real total staffing in full-time equivalents
                    // is below its limit. The charge flag then needs that flag to be false and the
                    // real disabled-employee ratio to reach at least its limit.
                    przekroczoneLimityKrotnoscniepelnosprawnosciWybraneMc = z1.stanZatrAllEtatyMcReal < z1.stanZatrAllEtatyMcLimit;
                    czyNaliczycZapKrotnoscNiepelnosprawnosciGr3 = !przekroczoneLimityKrotnoscniepelnosprawnosciWybraneMc && (z1.wskZatrInwalMcReal >= z1.wskZatrInwalMcLimit);
                }
            }

            //3. Naleznosci z ZPCHR: wprowadzono od 15.09.2014 
            if (czyPRLACNIDL)
                czyPRLACNIDL = SprawdzZPCHR(data, ostatniDzienMca);

            // Clearing and AcceptChanges drop rows left from an earlier run. This way the FindBy
            // lookups and the one-row-per-person-and-code check below see only this month's data.
            ds.KPWyplatyRejestr.Clear();
            ds.KPKUPiCUZUS.Clear();
            ds.RobRCZA.Clear();
            ds.AcceptChanges();

            // Pay lists of both registers, 'P' and 'C', are loaded for the month; the matching
            // loop below picks the register that fits each contract's type.
            KPWyplatyRejestr.DajListyPlacDlaRejestruMcaWyplatyBezListy0RCA('P', new RokMiesiac(vRokRaportu, vMcRaportu), ds.KPWyplatyRejestr);
            KPWyplatyRejestr.DajListyPlacDlaRejestruMcaWyplatyBezListy0RCA('C', new RokMiesiac(vRokRaportu, vMcRaportu), ds.KPWyplatyRejestr);

            // Receives ds and the last day of the month; the main loop below walks ds.KPKUPiCUZUS,
            // which was emptied above.
            KPKUPiCUZUS.DajUmowyZaOkresDo_ExportZusRaportyRCA2(ds, ostatniDzienMca, true, null);

            KPSlSklZUS slownikUmowaUBZ_OsubUbezp;
            KPSlSklZUS slownikUmowaUBZZdrowotny;

            KPSlSklZUS slownikUmowaUBZEmerytalny;
            KPSlSklZUS slownikUmowaUBZRentowy;
            KPSlSklZUS slownikUmowaUBZWypadkowy;

            DopiszBrakujaceOsobyWystepujaceNaListach(true);

            cntrlOkresyObrachunkowe.KPPLAOswiadczeniaZusAkcjeZbiorowePrzekroczeniePodstawyEmRen(vRokRaportu,vMcRaportu,true);

            // kody tylko dla KEDU<5
            bool oznOsubUbezpOctUzyte = false;
            // These flags are computed again for every row. The values that decide skl_plac are
            // the ones returned by the UzupelnijRobRCZA calls, not the dictionary checks.
            bool oznOsubUbezpOrUzyte = false;
            bool oznOsubUbezpOeUzyte = false;

            bool oznOsubUbezpOwUzyte = false;

            // Set when a finished basic contract has no successor for the month and no row yet
            // under its code; the row is then stretched to the whole month and reported under
            // kodZusUMZAK.
            bool ponownieWygenerujWartosciNieskladkowe = false;

            foreach (DSExportZus.KPKUPiCUZUSRow rowKPKupicUZus in ds.KPKUPiCUZUS)
            {
                // Reset per row so a stretched earlier contract does not redirect the code of the
                // next one.
                ponownieWygenerujWartosciNieskladkowe = false;

                ewid = rowKPKupicUZus.NrEwid;

                // Rows without OkresDo skip both the pay-list match and the end-date rules and go
                // straight to the dictionary lookups.
                if (!rowKPKupicUZus.IsOkresDoNull())
                {
                    bool pasujeListaPlac = false;

                    // A row with an end date is kept only when the person appears on a pay list of
                    // the register that fits the contract type: type "1" maps to 'P', any other
                    // type to 'C'.
                    foreach (DSExportZus.KPWyplatyRejestrRow wrrow in ds.KPWyplatyRejestr)
                    {
                        string lpp = rowKPKupicUZus.TypUmowy == "1" ? "P" : "C";
                        if (wrrow.RejestrLP != lpp)
                            continue;

                        DataTable dl = KPWyplatyOsoby.DajWierszeRejestrRokMcNrEwidNrListy(wrrow.RejestrLP[0], wrrow.RokObrach, wrrow.McObrach, rowKPKupicUZus.NrEwid, wrrow.NrListy);
                        if (dl.Rows.Count > 0)
                        {
                            // For type "1" any payout row of the person on the list is enough.
                            // Other types need a payout carrying this contract's number; failing
                            // that, the first payout's contract number must exist among the
                            // person's contract rows.
                            if (rowKPKupicUZus.TypUmowy == "1")
                            {
                                pasujeListaPlac = true;
                                break;
                            }
                            else
                            {
                                pasujeListaPlac = dl.AsEnumerable().Where(r_ => KPWyplatyOsoby.DataRow2KPWyplatyOsoby(r_).nrUmowyWyplaty == rowKPKupicUZus.NrUmowy).Count() > 0;
                                if (!pasujeListaPlac)
                                    pasujeListaPlac = KPKUPiCUZUS.DajWierszeNrEwid(rowKPKupicUZus.TypUmowy[0], ewid, dl.Rows[0]["NrUmowyWyplaty"].ToString(), true).Rows.Count > 0;
                                if (pasujeListaPlac)
                                    break;
                            }
                        }
                    }

                    // Fallback when no loaded list matched: the person's payout rows in the
                    // register for the report year and month are checked by the same rules.
                    if (!pasujeListaPlac)
                    {
                        DataTable dl = KPWyplatyOsoby.DajWierszeRejestrRokMcNrEwid(rowKPKupicUZus.TypUmowy == "1" ? 'P' : 'C', vRokRaportu, vMcRaportu, rowKPKupicUZus.NrEwid);
                        if (dl.Rows.Count > 0)
                        {
                            if (rowKPKupicUZus.TypUmowy == "1")
                            {
                                pasujeListaPlac = true;
                            }
                            else
                            {
                                pasujeListaPlac = dl.AsEnumerable().Where(r_ => KPWyplatyOsoby.DataRow2KPWyplatyOsoby(r_).nrUmowyWyplaty == rowKPKupicUZus.NrUmowy).Count() > 0;
                                if (!pasujeListaPlac)
                                    pasujeListaPlac = KPKUPiCUZUS.DajWierszeNrEwid(rowKPKupicUZus.TypUmowy[0], ewid, dl.Rows[0]["NrUmowyWyplaty"].ToString(), true).Rows.Count > 0;
                            }
                        }
                    }

                    if (!pasujeListaPlac)
                        continue;


                    // Rules for a contract that ended before the month started. Non-basic rows are
                    // kept only with a code starting "1240". Basic rows under kodZusUMZAK are
                    // dropped. Other basic rows are kept only when CzyIstnieje finds nothing for
                    // the month and RobRCZA has no row yet under the code. Example: a basic
                    // contract ending 2024-01-20, reported for February 2024, gets OkresOd
                    // 2024-02-01 and OkresDo 2024-02-29.
                    if (rowKPKupicUZus.OkresDo < data)
                    {
                        if (rowKPKupicUZus.UbPodstDodat != "P")
                        {
                            if (!rowKPKupicUZus.KodUbZUS.StartsWith("1240"))
                                continue;
                        }

                        if (rowKPKupicUZus.UbPodstDodat == "P" && rowKPKupicUZus.KodUbZUS == kodZusUMZAK)
                            continue;

                        if (rowKPKupicUZus.UbPodstDodat == "P" && rowKPKupicUZus.KodUbZUS != kodZusUMZAK)
                        {
                            if (!KPKUPiCUZUS.CzyIstnieje(rowKPKupicUZus.TypUmowy[0], rowKPKupicUZus.NrEwid, rowKPKupicUZus.NrUmowy, rowKPKupicUZus.KodUbZUS, data))
                            {
                                DSExportZus.RobRCZARow rw = ds.RobRCZA.FindByNrEwidKodUbZUSRejestrLPRokObrachMcObrachNrListy(rowKPKupicUZus.NrEwid, rowKPKupicUZus.KodUbZUS, "", 0, 0, 0);
                                if (rw == null)
                                {
                                    ponownieWygenerujWartosciNieskladkowe = true;

                                    rowKPKupicUZus.OkresOd = data;
                                    rowKPKupicUZus.OkresDo = ostatniDzienMca;
                                }
                            }
                            else
                                continue;
                        }
                    }
                }

                // Each of the five lookups uses the contract code, the first character of
                // StatusUb, a section (OZ, OC, OE, OR, OW) and the first day of the month.
                // StatusUb[0] throws on an empty string, so every row reaching here needs a
                // status.
                slownikUmowaUBZZdrowotny = KPSlSklZUS.DajObiektDataZmianyMax(rowKPKupicUZus.KodUbZUS, rowKPKupicUZus.StatusUb[0], "OZ", data);


                slownikUmowaUBZ_OsubUbezp = KPSlSklZUS.DajObiektDataZmianyMax(rowKPKupicUZus.KodUbZUS, rowKPKupicUZus.StatusUb[0], "OC", data);
                // A section counts as used when its dictionary entry exists and at least one of
                // its two obligation fields differs from 78.
                oznOsubUbezpOctUzyte = slownikUmowaUBZ_OsubUbezp != null && (slownikUmowaUBZ_OsubUbezp.obowUbezp != 78
                    || slownikUmowaUBZ_OsubUbezp.obowPlatnik != 78);

                slownikUmowaUBZEmerytalny = KPSlSklZUS.DajObiektDataZmianyMax(rowKPKupicUZus.KodUbZUS, rowKPKupicUZus.StatusUb[0], "OE", data);
                oznOsubUbezpOeUzyte = slownikUmowaUBZEmerytalny != null && (slownikUmowaUBZEmerytalny.obowUbezp != 78
                    || slownikUmowaUBZEmerytalny.obowPlatnik != 78);

                slownikUmowaUBZRentowy = KPSlSklZUS.DajObiektDataZmianyMax(rowKPKupicUZus.KodUbZUS, rowKPKupicUZus.StatusUb[0], "OR", data);
                oznOsubUbezpOrUzyte = slownikUmowaUBZRentowy != null && (slownikUmowaUBZRentowy.obowUbezp != 78
                    || slownikUmowaUBZRentowy.obowPlatnik != 78);

                slownikUmowaUBZWypadkowy = KPSlSklZUS.DajObiektDataZmianyMax(rowKPKupicUZus.KodUbZUS, rowKPKupicUZus.StatusUb[0], "OW", data);
                oznOsubUbezpOwUzyte = slownikUmowaUBZWypadkowy != null && (slownikUmowaUBZWypadkowy.obowUbezp != 78
                    || slownikUmowaUBZWypadkowy.obowPlatnik != 78);


                ewid = rowKPKupicUZus.NrEwid;

                string kodZUS = rowKPKupicUZus.KodUbZUS;

                // A row under kodZusUMZAK is dropped when SprawdzCzyJestInnaWaznaUmowaWDataSet
                // reports another valid contract for it in the dataset.
                if (kodZUS == kodZusUMZAK && SprawdzCzyJestInnaWaznaUmowaWDataSet(rowKPKupicUZus))
                {
                    continue;
                }

                string statusUbezp = rowKPKupicUZus.StatusUb;

                string typUmowy = rowKPKupicUZus.TypUmowy;
                string nrUmowy = rowKPKupicUZus.NrUmowy;

                bool czyPodstDod = false;
                string nrUmowyGl = "";


                #region -- zapamiętanie danych istotnych umowy

                // The reported code is kodZusUMZAK for a stretched finished contract, and the
                // contract's own code otherwise.
                string kodZusUBZ = ponownieWygenerujWartosciNieskladkowe ? kodZusUMZAK : kodZUS;

                // At most one RobRCZA row per person and reported code. A later contract row with
                // the same pair is skipped, so the first row processed wins.
                DSExportZus.RobRCZARow rwkui = ds.RobRCZA.FindByNrEwidKodUbZUSRejestrLPRokObrachMcObrachNrListy(ewid, kodZusUBZ, "", 0, 0, 0);

                if (rwkui != null)
                    continue;

                // For type "1" contracts, this looks for the person's other valid contract in the
                // month. For an additional ('D') contract that is a basic one ('P'), otherwise an
                // additional one. Rows are sorted by DataUmowyOd ascending and the last is taken,
                // so the latest start wins. Its FTE is added to this contract's FTE below.
                if (typUmowy == "1")
                {
                    if (KPKUPiC.DajPodstDodat(ewid, typUmowy[0], nrUmowy) == 'D') // UWAGA_ RCA - proba znalezienia podstaw glownych z umow podstawowych 
                    {
                        DataTable dwu = KPKUPiC.DajWazneUmowyPracownikaWOkresie(ewid, data, ostatniDzienMca, 'P', typUmowy[0]);
                        if (dwu.Rows.Count > 0)
                        {
                            DataRow[] dd = dwu.Select("", "DataUmowyOd");
                            KPKUPiC k = KPKUPiC.DataRow2KPKUPiC(dd[dd.Length - 1]);
                            czyPodstDod = true;
                            nrUmowyGl = k.nrUmowy;
                        }
                    }
                    else //ta sama umowa podst dodatkowa, ale z ekwiwalentami, lub jest umowa podst. głowna w danym miesiącu
                    {
                        DataTable dwu = KPKUPiC.DajWazneUmowyPracownikaWOkresie(ewid, data, ostatniDzienMca, 'D', typUmowy[0]);
                        if (dwu.Rows.Count > 0)
                        {
                            DataRow[] dd = dwu.Select("", "DataUmowyOd");
                            KPKUPiC k = KPKUPiC.DataRow2KPKUPiC(dd[dd.Length - 1]);
                            czyPodstDod = true;
                            nrUmowyGl = k.nrUmowy;
                        }
                    }
                }
                #endregion -- zapamiętanie danych istotnych umowy

                DSExportZus.RobRCZARow rwc;


                // The new row gets only its key fields here; all amounts come from the five
                // UzupelnijRobRCZA calls that follow.
                rwc = ds.RobRCZA.NewRobRCZARow();

                rwc.NrEwid = ewid;

                string kodUbZUSroboczy = rowKPKupicUZus.KodUbZUS;

                rwc.KodUbZUS = kodZusUBZ;

                KPKUPiCUZUS ukupu = KPKUPiCUZUS.DataRow2KPKUPiCUZUS(rowKPKupicUZus);

                // One call per section, all filling the same row. The health call's result is
                // discarded; the other four set the flags that decide skl_plac.
                UzupelnijRobRCZA(slownikUmowaUBZZdrowotny, rwc, ewid, typUmowy, nrUmowy, kodZUS, statusUbezp, data, ukupu, false, false, czyNaleznoscZaKrotnoscNiepelnospSprawnosciGr3, czyPRLACNIDL, przekroczoneLimityKrotnoscniepelnosprawnosciWybraneMc, czyNaliczycZapKrotnoscNiepelnosprawnosciGr3, wersja_Kedu);
                oznOsubUbezpOctUzyte = UzupelnijRobRCZA(slownikUmowaUBZ_OsubUbezp, rwc, ewid, typUmowy, nrUmowy, kodZUS, statusUbezp, data, ukupu, false, false, czyNaleznoscZaKrotnoscNiepelnospSprawnosciGr3, czyPRLACNIDL, przekroczoneLimityKrotnoscniepelnosprawnosciWybraneMc, czyNaliczycZapKrotnoscNiepelnosprawnosciGr3, wersja_Kedu); //przekazanie czyPRLACNIDL, czyNnadrz)
                oznOsubUbezpOeUzyte = UzupelnijRobRCZA(slownikUmowaUBZEmerytalny, rwc, ewid, typUmowy, nrUmowy, kodZUS, statusUbezp, data, ukupu, false, false, czyNaleznoscZaKrotnoscNiepelnospSprawnosciGr3, czyPRLACNIDL, przekroczoneLimityKrotnoscniepelnosprawnosciWybraneMc, czyNaliczycZapKrotnoscNiepelnosprawnosciGr3, wersja_Kedu);
                oznOsubUbezpOrUzyte = UzupelnijRobRCZA(slownikUmowaUBZRentowy, rwc, ewid, typUmowy, nrUmowy, kodZUS, statusUbezp, data, ukupu, false, false, czyNaleznoscZaKrotnoscNiepelnospSprawnosciGr3, czyPRLACNIDL, przekroczoneLimityKrotnoscniepelnosprawnosciWybraneMc, czyNaliczycZapKrotnoscNiepelnosprawnosciGr3, wersja_Kedu);
                oznOsubUbezpOwUzyte = UzupelnijRobRCZA(slownikUmowaUBZWypadkowy, rwc, ewid, typUmowy, nrUmowy, kodZUS, statusUbezp, data, ukupu, false, false, czyNaleznoscZaKrotnoscNiepelnospSprawnosciGr3, czyPRLACNIDL, przekroczoneLimityKrotnoscniepelnosprawnosciWybraneMc, czyNaliczycZapKrotnoscNiepelnosprawnosciGr3, wersja_Kedu);

                // Two kinds of rows are dropped when all bases and contributions sum to zero. The
                // first is a row under kodZusUMZAK whose contract code does not start with "01".
                // The second is any row whose code starts with "1240". E.g. bases 0, insured 0 and
                // payer 0 give 0, so the row is not added and gen stays as it was.
                if ((rwc.KodUbZUS == kodZusUMZAK && !kodUbZUSroboczy.StartsWith("01")) || rwc.KodUbZUS.StartsWith("1240"))
                {
                    decimal podst = rwc.O1_Podst + rwc.O2_Podst + rwc.OC_Podst + rwc.OR_Podst + rwc.OE_Podst + rwc.OW_Podst;
                    decimal ub = rwc.OC_Ub + rwc.OR_Ub + rwc.OE_Ub + rwc.OW_Ub;
                    decimal pl = rwc.O1_Pl + rwc.O2_Pl + rwc.OC_Pl + rwc.OR_Pl + rwc.OE_Pl + rwc.OW_Pl;

                    if (podst + ub + pl == 0)
                        continue;
                }

                // From here on the row counts: it blocks later rows with the same person and code,
                // and gen becomes true.
                ds.RobRCZA.AddRobRCZARow(rwc);

                // The person record supplies the name and identifiers written into the item.
                xkop = Infra.XInfra.XKP.XKOP.DajObiekt("XKP", rowKPKupicUZus.NrEwid);

                gen = true;
                // The print default is "0", replaced by the text of the person's declaration of
                // kind '2' for the report year when one exists.
                druk = "0";


                // skl is always read from register 'P' with component "SPPEP". skl_plac is read
                // only when one of the OC, OR, OE or OW sections was used. For type "1" it comes
                // from 'P' with "S5PPK". Other types get zero when both the OE and OC bases are
                // zero or the code starts "2250"; otherwise the value comes from 'C' with "S7PPK".
                // Version 3 items use neither value.
                decimal skl = cntrlListaPlac.SS_MK(xkop.nrEwid, 'P', rokMc,
                        "SPPEP", 'B', null, false);

                decimal skl_plac;
                if (oznOsubUbezpOctUzyte || oznOsubUbezpOrUzyte || oznOsubUbezpOeUzyte || oznOsubUbezpOwUzyte)
                {
                    if (rowKPKupicUZus.TypUmowy == "1")
                        skl_plac = cntrlListaPlac.SS_MK(xkop.nrEwid, 'P', rokMc,
                            "S5PPK", 'B', null, false);

                    else
                    {
                        if (rwc.OE_Podst == 0M && rwc.OC_Podst == 0M)
                            skl_plac = 0M;
                        else
                            if (rwc.KodUbZUS.StartsWith("2250")) // RCZA od 1. 2014, pusta kodUB 
                                skl_plac = 0M;
                            else
                                skl_plac = cntrlListaPlac.SS_MK(xkop.nrEwid, 'C', rokMc,
                                    "S7PPK", 'B', null, false);
                    }
                }
                else skl_plac = 0;



                KPKOPOswiadczRok os2 = KPKOPOswiadczRok.DajObiekt(rowKPKupicUZus.NrEwid, '2', data.Year, 1);
                if (os2 != null)
                    druk = os2.tekst;

                rodzaj_ekwiwalentu = "";
                // The FTE text comes from the latest history entry for the contract before the
                // last day of the month, and stays empty when there is none.
                KPKHP ukuhphis = KPKHP.DajObiektOstatniPrzedDataTylkoUA(rowKPKupicUZus.NrEwid, typUmowy[0], nrUmowy, ostatniDzienMca);
                if (ukuhphis != null)
                    rodzaj_ekwiwalentu = ukuhphis.etat;

                // With a paired contract both FTEs are parsed, summed and capped at full time,
                // e.g. 0.5 + 0.75 = 1.25 becomes 1. If the paired contract has no history entry,
                // the contract's own value stays.
                if (czyPodstDod)
                {
                    string rodzaj_ekwiwalentu1 = "";
                    ukuhphis = KPKHP.DajObiektOstatniPrzedDataTylkoUA(rowKPKupicUZus.NrEwid, typUmowy[0], nrUmowyGl, ostatniDzienMca); ;
                    if (ukuhphis != null)
                    {
                        rodzaj_ekwiwalentu1 = ukuhphis.etat;
                        StrukturyDanychKP.WymiarEtatu we = new StrukturyDanychKP.WymiarEtatu().FromString00L00M(rodzaj_ekwiwalentu);
                        StrukturyDanychKP.WymiarEtatu we1 = new StrukturyDanychKP.WymiarEtatu().FromString00L00M(rodzaj_ekwiwalentu1);


                        decimal et = we.DecimalEtat + we1.DecimalEtat;

                        if (et > 1)
                            et = 1;

                        StrukturyDanychKP.WymiarEtatu we2 = new StrukturyDanychKP.WymiarEtatu();
                        we2.DecimalEtat = et;

                        rodzaj_ekwiwalentu = we2.ToString();
                    }
                }

                // Only the case matching wersja_Kedu builds an item; for other versions the
                // RobRCZA row stays added without any item.
                switch (wersja_Kedu)
                {
                    case 3:
                        //RCA 2.1
                        //typ platnika 1: platnik rozlicza skladki tylko za ub. podstawowe
                        //metoda jak w R UB
                        //kwota wszystkich składek i kosztów
                        //jeżeli 2, towykazywane są kwoty finansowane z budżetów

                        {
                            FormularzeZUS_2_1.ZUS_RCA_Item z21;
                            // Version 2.1 item with identifier type "P" and the PESEL; the second
                            // base is OC when positive, else OW. Basic ('P') rows report health as
                            // OZ_Ub, while other rows add OZ_Pl to it and to the total, e.g. OZ_Ub
                            // 10 and OZ_Pl 5 give 15.
                            if (rowKPKupicUZus.UbPodstDodat == "P")
                                z21 = new FormularzeZUS_2_1.ZUS_RCA_Item(
                                    xkop.nazwisko.ToUpper(), xkop.imie1.ToUpper(), "P", xkop.pESEL,
                                    rwc.KodUbZUS, druk, rodzaj_ekwiwalentu,
                                    rwc.OE_Podst, rwc.OC_Podst > 0M ? rwc.OC_Podst : rwc.OW_Podst,
                                    rwc.OZ_Podst,
                                    rwc.OE_Ub, rwc.OR_Ub, rwc.OC_Ub, rwc.OZ_Ub,
                                    rwc.OE_Pl, rwc.OR_Pl, rwc.OW_Pl, 0M,
                                    rwc.OE_Ub + rwc.OR_Ub + rwc.OC_Ub + rwc.OZ_Ub + rwc.OE_Pl + rwc.OR_Pl + rwc.OW_Pl, 0M, 0M, 0M, 0M
                                    );
                            else
                                z21 = new FormularzeZUS_2_1.ZUS_RCA_Item(
                                    xkop.nazwisko.ToUpper(), xkop.imie1.ToUpper(), "P", xkop.pESEL,
                                    rwc.KodUbZUS, druk, rodzaj_ekwiwalentu,
                                    rwc.OE_Podst, rwc.OC_Podst > 0M ? rwc.OC_Podst : rwc.OW_Podst,
                                    rwc.OZ_Podst,
                                    rwc.OE_Ub, rwc.OR_Ub, rwc.OC_Ub, rwc.OZ_Ub + rwc.OZ_Pl,
                                    rwc.OE_Pl, rwc.OR_Pl, rwc.OW_Pl, 0M,
                                    rwc.OE_Ub + rwc.OR_Ub + rwc.OC_Ub + rwc.OZ_Ub + rwc.OZ_Pl + rwc.OE_Pl + rwc.OR_Pl + rwc.OW_Pl, 0M, 0M, 0M, 0M
                                    );

                            // nowy zus, nieskładkowe 


                            pozycjeRCA21.Add(z21);
                            break;
                        }
                    case 4:
                        {

                            // Version 2.2 item. It carries the OE, OC and OW bases, then four
                            // groups (insured, payer, budget, PFRON) over OE, OR, OC and OW.
                            // skl+skl_plac appears as its own amount and is also included in the
                            // total.
                            Infra.KP.FormularzeZUS_2_2.ZUS_RCA_Item z22 = new Infra.KP.FormularzeZUS_2_2.ZUS_RCA_Item(
                                xkop.nazwisko.ToUpper(), xkop.imie1.ToUpper(), "P", xkop.pESEL,
                                rwc.KodUbZUS, druk, rodzaj_ekwiwalentu,
                                rwc.OE_Podst, rwc.OC_Podst, rwc.OW_Podst,
                                rwc.OE_Ub, rwc.OR_Ub, rwc.OC_Ub, rwc.OW_Ub,
                                rwc.OE_Pl, rwc.OR_Pl, rwc.OC_Pl, rwc.OW_Pl,
                                rwc.OE_Budzet, rwc.OR_Budzet, rwc.OC_Budzet, rwc.OW_Budzet,
                                rwc.OE_Pfron, rwc.OR_Pfron, rwc.OC_Pfron, rwc.OW_Pfron,
                                0M, 0M, 0M, 0M, skl + skl_plac,
                                rwc.OE_Ub + rwc.OR_Ub + rwc.OC_Ub + rwc.OW_Ub +
                                rwc.OC_Pl + rwc.OE_Pl + rwc.OR_Pl + rwc.OW_Pl +
                                rwc.OE_Budzet + rwc.OR_Budzet + rwc.OC_Budzet + rwc.OW_Budzet +
                                rwc.OE_Pfron + rwc.OR_Pfron + rwc.OC_Pfron + rwc.OW_Pfron +
                                skl + skl_plac,
                                rwc.OZ_Podst, rwc.OZ_Pl, rwc.OZ_Budzet, rwc.OZ_Ub,
                                0M, 0M, 0M, 0M, 0M
                                );
                            // nowy zus, nieskładkowe

                            pozycjeRCA22.Add(z22);
                            break;
                        }


                    case 5:
                        {

                            string typIdentyf;

                            // Version 2.10 takes the identifier type and value from
                            // DajIdentyfikatorOsobyDoKEDU instead of a fixed PESEL. Unlike 2.2, it
                            // passes skl and skl_plac separately and leaves them out of the total.
                            DajIdentyfikatorOsobyDoKEDU(vMcRaportu, vRokRaportu, xkop, out typIdentyf, out identyfikatorOsobyUbezpieczonej);
                            FormularzeZUS_2_10.ZUS_RCA_Item z28 = new FormularzeZUS_2_10.ZUS_RCA_Item(


                                xkop.nazwisko.ToUpper(), xkop.imie1.ToUpper(), typIdentyf, identyfikatorOsobyUbezpieczonej,
                                rwc.KodUbZUS, druk, rodzaj_ekwiwalentu,
                                rwc.OE_Podst, rwc.OC_Podst, rwc.OW_Podst,
                                rwc.OE_Ub, rwc.OR_Ub, rwc.OC_Ub, rwc.OW_Ub,
                                rwc.OE_Pl, rwc.OR_Pl, rwc.OC_Pl, rwc.OW_Pl,
                                rwc.OE_Budzet, rwc.OR_Budzet, rwc.OC_Budzet, rwc.OW_Budzet,
                                rwc.OE_Pfron, rwc.OR_Pfron, rwc.OC_Pfron, rwc.OW_Pfron,
                                0M, 0M, 0M, 0M,
                                skl, skl_plac,
                                rwc.OE_Ub + rwc.OR_Ub + rwc.OC_Ub + rwc.OW_Ub + rwc.OC_Pl + rwc.OE_Pl + rwc.OR_Pl + rwc.OW_Pl + rwc.OE_Budzet + rwc.OR_Budzet + rwc.OC_Budzet + rwc.OW_Budzet + rwc.OE_Pfron + rwc.OR_Pfron + rwc.OC_Pfron + rwc.OW_Pfron,
                                rwc.OZ_Podst, rwc.OZ_Pl, rwc.OZ_Budzet, rwc.OZ_Ub,

                                //wartości nieskładkowe
                                0M, 0M, 0M, 0M, 0M

                                );
                            // nowy zus, nieskładkowe

                            pozycjeRCA28.Add(z28);
                            break;
                        }
                }
            }


            // True only if at least one RobRCZA row was added in this run; the caller builds the
            // form only in that case.
            return gen;
        }
    }
}
