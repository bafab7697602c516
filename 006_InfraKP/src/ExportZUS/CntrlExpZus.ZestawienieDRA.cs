/*
 * Fills the RobRCZA table of the shared dataset ds with contribution rows for one month, taken
 * from the year and month of parOkresOd. Contract rows are loaded into KPKUPiCUZUS and list rows
 * into KPWyplatyRejestr. Each contract is then filtered by end date, establishment and its
 * dictionary entries. Variant '1' adds one row per person and code through UzupelnijRobRCZA; other
 * variants add one row per person and list through UzupelnijRobRCZA_wariant2 and merge rows that
 * share a key. Afterwards, variant '3' adds component amounts, variant '2' deletes lists whose
 * totals are zero, and variants other than '1' add the amounts of the component named by the
 * GFKZUSFEP parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infra.Formy;
using System.Drawing.Drawing2D;
using System.Linq;
using Infra.XInfra.XKP;
using Infra.KP.Dziedzinowa;
using Infra.XInfra.XKP.Dziedzinowa;
using Infra.KP.Slowniki;

namespace Infra.KP.ExportZUS
{
    internal partial class CntrlExpZus
    {
        /// <summary>
        /// Builds the RobRCZA rows for the month of parOkresOd and returns true, or lets an
        /// exception through. parSyZak limits the output to one establishment and an empty string
        /// means no limit. parWariant selects '1' (per person and code), '2' (per list, with
        /// zero-total lists removed) or '3' (per list with a blank code plus component amounts).
        /// parWgMiesiaca selects which loader reads the month's lists. parKwotyNal only affects
        /// WyplatyWypadkowe in variant '3'. czyFEP tells the caller whether GFKZUSFEP amounts were
        /// added.
        /// </summary>
        private bool KPEXPZUS_DRUK_DRA(String parSyZak, DateTime parOkresOd, DateTime parOkresDo, char parWariant, bool parWgMiesiaca, bool parKwotyNal, out bool czyFEP)
        {
            String kodZus, statusUb, typUmowy, nrUmowy, typUmowyRej;
            int nrEwid;
            KPSlSklZUS slSkZUS_O1 = null, slSkZUS_O2 = null, slSkZUS_OC = null, slSkZUS_OE = null, slSkZUS_OR = null, slSkZUS_OW = null, slSkZUS_OZ = null;
            XInfra.XKP.XKOP xkop = null;
            // kodZUSUMZAK is the code given to an ended basic contract that has no code entry for
            // the period, and it is also the code checked by the variant '1' duplicate test
            // further down.
            String jakDRA, kodZUSUMZAK = "300000";
            // The same value is copied into the class field kodZusUMZAK before any processing
            // starts.
            kodZusUMZAK = kodZUSUMZAK;

            // Maps a list key (NrListy_RRML) to the sum of the payer and insured contribution
            // amounts of every row built for that list. Only variant '2' fills it, and it is used
            // at the end to find lists whose total is zero.
            System.Collections.Generic.Dictionary<string, decimal> zestawienieStr = new System.Collections.Generic.Dictionary<string, decimal>();

            // Set first so that the out parameter has a value on every return path; only the
            // GFKZUSFEP section turns it true.
            czyFEP = false;

            try
            {
                // The four tables are emptied and then committed, so rows from an earlier run
                // leave no pending deletions and cannot collide with the new keys.
                ds.KPKUPiCUZUS.Clear();
                ds.RobRCZA.Clear();
                ds.KPWyplatyRejestr.Clear();
                ds.KpWyplatySkladniki.Clear();
                ds.AcceptChanges();

                DateTime dataWczesniejszaWszystkie = Infra.KP.Dziedzinowa.KPKUPiC.DajNajdawniejszaDateZakonczeniaUmowyPrzedData(parOkresOd);

                // Fills ds.KPKUPiCUZUS, which the main loop walks and which later checks scan with
                // Any and Where to see the person's other contracts.
                Infra.KP.Dziedzinowa.KPKUPiCUZUS.DajUmowyZaOkresDo_ExportZusRaportyRCA2(ds, parOkresDo);

                // Both branches load lists for register 'P' and register 'C' into
                // ds.KPWyplatyRejestr, using only the year and month of parOkresOd; parOkresDo
                // plays no part in selecting lists.
                if (parWgMiesiaca==false)
                {
                    Infra.KP.Dziedzinowa.KPWyplatyRejestr.DajListyPlacDlaRejestruMcaWyplatyBezListy0RCA('P', new Infra.Typy.RokMiesiac(parOkresOd.Year, parOkresOd.Month), ds.KPWyplatyRejestr);
                    Infra.KP.Dziedzinowa.KPWyplatyRejestr.DajListyPlacDlaRejestruMcaWyplatyBezListy0RCA('C', new Infra.Typy.RokMiesiac(parOkresOd.Year, parOkresOd.Month), ds.KPWyplatyRejestr);
                }
                else
                {
                    Infra.KP.Dziedzinowa.KPWyplatyRejestr.DajListyPlacDlaRejestruMcaWyplatyBezListy0RCA_McObrach('P', new Infra.Typy.RokMiesiac(parOkresOd.Year, parOkresOd.Month), ds.KPWyplatyRejestr);
                    Infra.KP.Dziedzinowa.KPWyplatyRejestr.DajListyPlacDlaRejestruMcaWyplatyBezListy0RCA_McObrach('C', new Infra.Typy.RokMiesiac(parOkresOd.Year, parOkresOd.Month), ds.KPWyplatyRejestr);
                }

                // Skipped when no list was loaded for the month.
                if (ds.KPWyplatyRejestr.Count > 0)
                {
                    DopiszBrakujaceOsobyWystepujaceNaListach(false);
                }

                Infra.KP.ListaPlac.CntrlListaPlac li;

                // These five flags are reassigned for every contract, so each contract is judged
                // only on its own dictionary entries.
                bool czyWarunekPrzejsciaDlaV2_OC = false;
                bool czyWarunekPrzejsciaDlaV2_OE = false;
                bool czyWarunekPrzejsciaDlaV2_OR = false;
                bool czyWarunekPrzejsciaDlaV2_OW = false;
                bool czyWarunekPrzejsciaDlaV2_OZ = false;

                // The defaults apply to every variant other than '3'. Splitting an empty string
                // gives a one-element array holding an empty string.
                string parListKodsklZaWypad = "";
                string[] parListKodsklZaWypad_do_if = parListKodsklZaWypad.Split(',');
                string parListNaliczenWZ = "";

                // Variant '3' builds a comma-separated list of component codes from two code
                // ranges, plus one separate code taken from a third lookup.
                if (parWariant == '3')
                {
                    // The lookups may return null or a string with a leading comma. Both cases are
                    // normalised below, so for example ",A,B" becomes "A,B".
                    string ssparListSkWyplWypad = Infra.XInfra.XSlSkPl.DajKodySkladnikow("Z", "200", "331");
                    string ssparListNaliczenWZ = Infra.XInfra.XSlSkPl.DajKodySkladnikow("Z", "336", "349");

                    ssparListSkWyplWypad = ssparListSkWyplWypad == null ? "" : ssparListSkWyplWypad.TrimStart(',');
                    ssparListNaliczenWZ = ssparListNaliczenWZ == null ? "" : ssparListNaliczenWZ.TrimStart(',');

                    // A comma is inserted only when both parts are non-empty, so that joining
                    // "A,B" with "" gives "A,B" and not "A,B,".
                    if (ssparListSkWyplWypad.Length > 0 && ssparListNaliczenWZ.Length > 0)
                    {
                        parListKodsklZaWypad = ssparListSkWyplWypad + "," + ssparListNaliczenWZ;
                    }
                    else
                    {
                        parListKodsklZaWypad = ssparListSkWyplWypad + ssparListNaliczenWZ;
                    }

                    // When both lookups are empty, the array keeps its single empty element, and
                    // the component fetch after the main loop then runs once per list with an
                    // empty code.
                    if(parListKodsklZaWypad.Length>0)
                    {
                        parListKodsklZaWypad_do_if = parListKodsklZaWypad.Split(',');
                    }

                    // This is compared with a single component code as a whole string, so it only
                    // matches when the lookup yields exactly one code.
                    parListNaliczenWZ = (Infra.XInfra.XSlSkPl.DajKodySkladnikow("Z", "314", "314") ?? "").TrimStart(',');
                }

                #region Główny foreach, dla składek RZA
                // Each contract row may produce no row, one variant '1' row, or one row per list
                // in the other variants.
                foreach (DSExportZus.KPKUPiCUZUSRow rowKPKupicUZus in ds.KPKUPiCUZUS)
                {
                    // Becomes true for an ended basic contract that has no code entry at
                    // parOkresOd. Such a row is saved under kodZUSUMZAK, and the contract's period
                    // is stretched to the current one.
                    bool brakKodZusUbu = false;
                    nrEwid = rowKPKupicUZus.NrEwid;

                    // A contract that ended before the period starts is kept only if one of the
                    // month's lists pays it. An open contract (OkresDo null) or one ending inside
                    // the period skips this whole check.
                    if (rowKPKupicUZus.IsOkresDoNull() == false)
                    {
                        if (rowKPKupicUZus.OkresDo < parOkresOd)
                        {
                            DataTable dtkpwosob;
                            bool czyPasujeListaDoRCA = false;
                            // Type "1" contracts are looked for on register 'P' lists and every
                            // other type on register 'C' lists.
                            string kodlst = rowKPKupicUZus.TypUmowy == "1" ? "P" : "C";
                            foreach (DSExportZus.KPWyplatyRejestrRow rwLP in ds.KPWyplatyRejestr)
                            {
                                if (rwLP.RejestrLP == kodlst)
                                {
                                    // Fetches the person's rows on this one list. An empty result
                                    // moves the search on to the next list of the same register.
                                    dtkpwosob = Infra.KP.Dziedzinowa.KPWyplatyOsoby.DajWierszeRejestrRokMcNrEwidNrListy(rwLP.RejestrLP[0], rwLP.RokObrach, rwLP.McObrach, rowKPKupicUZus.NrEwid, rwLP.NrListy);

                                    if (dtkpwosob.Rows.Count > 0)
                                    {
                                        // A type "1" contract matches as soon as the person
                                        // appears on the list. Other types also need the payment's
                                        // contract number to match.
                                        if (rowKPKupicUZus.TypUmowy == "1")
                                        {
                                            czyPasujeListaDoRCA = true;
                                        }
                                        else
                                        {
                                            // Matches when any payment row of the person on this
                                            // list names this contract's NrUmowy.
                                            czyPasujeListaDoRCA = dtkpwosob.AsEnumerable()
                                                                            .Where(r_ => Infra.KP.Dziedzinowa.KPWyplatyOsoby.DataRow2KPWyplatyOsoby(r_).nrUmowyWyplaty == rowKPKupicUZus.NrUmowy)
                                                                                .Count() > 0;
                                            if (!czyPasujeListaDoRCA)
                                            {
                                                // When the first payment row names a different
                                                // contract that is itself in the loaded set, the
                                                // search over lists stops with no match. The
                                                // month-wide lookup below then decides instead.
                                                if (ds.KPKUPiCUZUS
                                                    .AsEnumerable()
                                                        .Where(r_ => r_.NrUmowy == dtkpwosob.Rows[0]["NrUmowyWyplaty"].ToString())
                                                            .Count() > 0)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    // Otherwise the payment's contract number is looked
                                                    // up through DajWierszeNrEwid for this person and
                                                    // contract type, and any row returned counts as a
                                                    // match.
                                                    czyPasujeListaDoRCA = Infra.KP.Dziedzinowa.KPKUPiCUZUS.DajWierszeNrEwid(rowKPKupicUZus.TypUmowy[0], nrEwid, dtkpwosob.Rows[0]["NrUmowyWyplaty"].ToString(), true).Rows.Count > 0;
                                                }
                                            }
                                        }
                                        if (czyPasujeListaDoRCA)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }

                            // Fallback search: the person's payment rows in the register for the
                            // year and month of parOkresOd, without a list number. The matching
                            // rules are the same as above.
                            if (!czyPasujeListaDoRCA)
                            {
                                dtkpwosob = Infra.KP.Dziedzinowa.KPWyplatyOsoby.DajWierszeRejestrRokMcNrEwid(rowKPKupicUZus.TypUmowy == "1" ? 'P' : 'C', parOkresOd.Year, parOkresOd.Month, rowKPKupicUZus.NrEwid);
                                if (dtkpwosob.Rows.Count > 0)
                                {
                                    if (rowKPKupicUZus.TypUmowy == "1")
                                    {
                                        czyPasujeListaDoRCA = true;
                                    }
                                    else
                                    {
                                        czyPasujeListaDoRCA = dtkpwosob.AsEnumerable()
                                                                        .Where(r_ => Infra.KP.Dziedzinowa.KPWyplatyOsoby.DataRow2KPWyplatyOsoby(r_).nrUmowyWyplaty == rowKPKupicUZus.NrUmowy)
                                                                            .Count() > 0;
                                        if (czyPasujeListaDoRCA == false)
                                        {
                                            // Only the contract number on the first payment row is
                                            // tried here.
                                            czyPasujeListaDoRCA = Infra.KP.Dziedzinowa.KPKUPiCUZUS.DajWierszeNrEwid(rowKPKupicUZus.TypUmowy[0], nrEwid, dtkpwosob.Rows[0]["NrUmowyWyplaty"].ToString(), true).Rows.Count > 0;
                                        }                                            
                                    }
                                }
                            }

                            // An ended contract that no payment matches produces no row at all.
                            if (!czyPasujeListaDoRCA)
                            {
                                continue;
                            }

                            if (rowKPKupicUZus.OkresDo < parOkresOd)
                            {
                                // Only a basic contract ("P") goes on after ending. An ended
                                // additional contract is skipped even when it was paid.
                                if (rowKPKupicUZus.UbPodstDodat == "P")
                                {
                                    // If the contract's code has no entry at parOkresOd, the row's
                                    // dates are rewritten in memory to parOkresOd..parOkresDo and
                                    // brakKodZusUbu sends it out under kodZUSUMZAK.
                                    if (!Infra.KP.Dziedzinowa.KPKUPiCUZUS.CzyIstnieje(rowKPKupicUZus.TypUmowy[0], rowKPKupicUZus.NrEwid, rowKPKupicUZus.NrUmowy, rowKPKupicUZus.KodUbZUS, parOkresOd))
                                    {
                                        brakKodZusUbu = true;
                                        rowKPKupicUZus.OkresOd = parOkresOd;
                                        rowKPKupicUZus.OkresDo = parOkresDo;
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    kodZus = rowKPKupicUZus.KodUbZUS;
                    statusUb = rowKPKupicUZus.StatusUb;
                    typUmowy = rowKPKupicUZus.TypUmowy;
                    nrUmowy = rowKPKupicUZus.NrUmowy;

                    #region ZAKL
                    // Establishment filter. It uses the last KPKHP object of this contract before
                    // parOkresDo, and a contract without such an object is kept.
                    if (parSyZak != "")
                    {
                        Infra.KP.Dziedzinowa.KPKHP kPKHP = Infra.KP.Dziedzinowa.KPKHP.DajObiektOstatniPrzedDataTylkoUA(nrEwid, typUmowy[0], nrUmowy, parOkresDo);
                        if (kPKHP != null)
                        {
                            if (parSyZak != kPKHP.zaklad)
                            {
                                continue;
                            }
                        }
                    }
                    #endregion
                    // Dictionary entries for five groups, looked up by code, first character of
                    // status and parOkresOd. A lookup may give null, which clears that group's
                    // flag below.
                    slSkZUS_OC = KPSlSklZUS.DajObiektDataZmianyMax(rowKPKupicUZus.KodUbZUS, rowKPKupicUZus.StatusUb[0], "OC", parOkresOd);
                    slSkZUS_OE = KPSlSklZUS.DajObiektDataZmianyMax(rowKPKupicUZus.KodUbZUS, rowKPKupicUZus.StatusUb[0], "OE", parOkresOd);
                    slSkZUS_OR = KPSlSklZUS.DajObiektDataZmianyMax(rowKPKupicUZus.KodUbZUS, rowKPKupicUZus.StatusUb[0], "OR", parOkresOd);
                    slSkZUS_OW = KPSlSklZUS.DajObiektDataZmianyMax(rowKPKupicUZus.KodUbZUS, rowKPKupicUZus.StatusUb[0], "OW", parOkresOd);
                    slSkZUS_OZ = KPSlSklZUS.DajObiektDataZmianyMax(rowKPKupicUZus.KodUbZUS, rowKPKupicUZus.StatusUb[0], "OZ", parOkresOd);

                    
                    #region OC
                    // A group counts when its entry exists and either obowUbezp or obowPlatnik
                    // differs from 78; only when both equal 78 does the group not count.
                    if (slSkZUS_OC != null && (slSkZUS_OC.obowUbezp != 78 || slSkZUS_OC.obowPlatnik != 78))
                    {
                        czyWarunekPrzejsciaDlaV2_OC = true;
                    }
                    else
                    {
                        czyWarunekPrzejsciaDlaV2_OC = false;
                    }
                    #endregion

                    #region OE
                    if (slSkZUS_OE != null && (slSkZUS_OE.obowUbezp != 78 || slSkZUS_OE.obowPlatnik != 78))
                    {
                        czyWarunekPrzejsciaDlaV2_OE = true;
                    }
                    else
                    {
                        czyWarunekPrzejsciaDlaV2_OE = false;
                    }
                    #endregion

                    #region OR
                    if (slSkZUS_OR != null && (slSkZUS_OR.obowUbezp != 78 || slSkZUS_OR.obowPlatnik != 78))
                    {
                        czyWarunekPrzejsciaDlaV2_OR = true;
                    }
                    else
                    {
                        czyWarunekPrzejsciaDlaV2_OR = false;
                    }
                    #endregion

                    #region OW
                    if (slSkZUS_OW != null && (slSkZUS_OW.obowUbezp != 78 || slSkZUS_OW.obowPlatnik != 78))
                    {
                        czyWarunekPrzejsciaDlaV2_OW = true;
                    }
                    else
                    {
                        czyWarunekPrzejsciaDlaV2_OW = false;
                    }
                    #endregion

                    #region OZ
                    // Unlike the other four groups, OZ is decided by obowUbezp alone.
                    if (slSkZUS_OZ != null && slSkZUS_OZ.obowUbezp != 78)
                    {
                        czyWarunekPrzejsciaDlaV2_OZ = true;
                    }
                    else
                    {
                        czyWarunekPrzejsciaDlaV2_OZ = false;
                    }
                    #endregion

                    // A basic contract ("P") needs at least one counting group, while a non-basic
                    // contract passes whatever its entries say. A basic contract whose five
                    // entries are all missing or marked 78 therefore produces no row.
                    if (czyWarunekPrzejsciaDlaV2_OC || czyWarunekPrzejsciaDlaV2_OE ||
                        czyWarunekPrzejsciaDlaV2_OR || czyWarunekPrzejsciaDlaV2_OW ||
                        czyWarunekPrzejsciaDlaV2_OZ || (rowKPKupicUZus.UbPodstDodat != "P"))
                    {
                        string kodUbZus = rowKPKupicUZus.KodUbZUS;
                        // In variant '1', a contract with code kodZUSUMZAK is dropped when
                        // SprawdzCzyJestInnaWaznaUmowaWDataSet returns true for it. In every other
                        // case this test lets the contract through.
                        if (kodUbZus != kodZUSUMZAK || parWariant != '1' || !SprawdzCzyJestInnaWaznaUmowaWDataSet(rowKPKupicUZus))
                        {

                            #region OO
                            // The O1 and O2 entries are fetched only for contracts that reach this
                            // point, and they may be null like the other five.
                            slSkZUS_O1 = KPSlSklZUS.DajObiektDataZmianyMax(rowKPKupicUZus.KodUbZUS, rowKPKupicUZus.StatusUb[0], "O1", parOkresOd);
                            #endregion

                            #region OKSH
                            slSkZUS_O2 = KPSlSklZUS.DajObiektDataZmianyMax(rowKPKupicUZus.KodUbZUS, rowKPKupicUZus.StatusUb[0], "O2", parOkresOd);
                            #endregion

                            // Supplies the surname and first name copied onto every row built for
                            // this person.
                            xkop = XInfra.XKP.XKOP.DajObiekt("XKP", rowKPKupicUZus.NrEwid);

                            if (parWariant == '1')
                            {
                                // Variant '1' keeps one row per person, code and month, with an
                                // empty register and list number 0. The lookup uses kodZUSUMZAK
                                // when brakKodZusUbu is set so that it matches the key the row
                                // will be saved with. If a row with that key already exists, this
                                // contract is ignored and not added to it: two contracts of one
                                // person with the same code give one row, filled from the first.
                                if (ds.RobRCZA.FindByNrEwidKodUbZUSRejestrLPRokObrachMcObrachNrListy(nrEwid, brakKodZusUbu ? kodZUSUMZAK : kodZus, "", (short)parOkresOd.Year, (short)parOkresOd.Month, 0) == null)
                                {
                                    DSExportZus.RobRCZARow robRCArowSave = ds.RobRCZA.NewRobRCZARow();
                                    Infra.KP.Dziedzinowa.KPKUPiCUZUS kpkupicUZUSRow = Infra.KP.Dziedzinowa.KPKUPiCUZUS.DataRow2KPKUPiCUZUS(rowKPKupicUZus);

                                    #region OZ

                                    // All seven calls write into the same new row, one dictionary
                                    // group each, with identical flag arguments.
                                    UzupelnijRobRCZA(slSkZUS_OZ, robRCArowSave, nrEwid, typUmowy, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, false, true, false, false, false, false, 3);

                                    #endregion

                                    #region OC

                                    UzupelnijRobRCZA(slSkZUS_OC, robRCArowSave, nrEwid, typUmowy, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, false, true, false, false, false, false, 3);

                                    #endregion

                                    #region OE

                                    UzupelnijRobRCZA(slSkZUS_OE, robRCArowSave, nrEwid, typUmowy, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, false, true, false, false, false, false, 3);

                                    #endregion

                                    #region OR

                                    UzupelnijRobRCZA(slSkZUS_OR, robRCArowSave, nrEwid, typUmowy, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, false, true, false, false, false, false, 3);

                                    #endregion

                                    #region OW

                                    UzupelnijRobRCZA(slSkZUS_OW, robRCArowSave, nrEwid, typUmowy, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, false, true, false, false, false, false, 3);

                                    #endregion

                                    #region OO

                                    UzupelnijRobRCZA(slSkZUS_O1, robRCArowSave, nrEwid, typUmowy, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, false, true, false, false, false, false, 3);

                                    #endregion

                                    #region OKSH

                                    UzupelnijRobRCZA(slSkZUS_O2, robRCArowSave, nrEwid, typUmowy, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, false, true, false, false, false, false, 3);

                                    #endregion

                                    // The key column is set after the fill calls, so its value
                                    // comes from the checks here and not from anything the fill
                                    // calls write.
                                    if (brakKodZusUbu)
                                    {
                                        robRCArowSave.KodUbZUS = kodZUSUMZAK;
                                    }
                                    else
                                    {
                                        robRCArowSave.KodUbZUS = kodZus;
                                    }

                                    robRCArowSave.RejestrLP = "";
                                    robRCArowSave.NrListy = 0;
                                    robRCArowSave.RokObrach = (short)parOkresOd.Year;
                                    robRCArowSave.McObrach = (short)parOkresOd.Month;
                                    robRCArowSave.Zaklad = parSyZak;
                                    robRCArowSave.NrEwid = nrEwid;
                                    robRCArowSave.Nazwisko = xkop.nazwisko;
                                    robRCArowSave.Imie1 = xkop.imie1;

                                    // The key columns set above must be unique in RobRCZA for this
                                    // to succeed, and the lookup before guarantees that.
                                    ds.RobRCZA.AddRobRCZARow(robRCArowSave);
                                }
                            }


                            else //Wariant parWariant != '1' 
                            {
                                // A new CntrlListaPlac is built from the class fields upr and
                                // okres for each contract and handed to every variant-2 fill call
                                // for that contract.
                                li = new Infra.KP.ListaPlac.CntrlListaPlac(upr, okres);

                                // Every loaded list is tried for this contract, whichever register
                                // it belongs to. The checks below decide whether a list from the
                                // other register may be used.
                                foreach (DSExportZus.KPWyplatyRejestrRow rwRej in ds.KPWyplatyRejestr)
                                {
                                    DataTable dtlpwosob;

                                    // Both values are reset for each list so that a register
                                    // switch decided for one list does not carry over to the next.
                                    typUmowyRej = typUmowy;
                                    jakDRA = "";


                                    dtlpwosob = Infra.KP.Dziedzinowa.KPWyplatyOsoby.DajWierszeRejestrRokMcNrEwidNrListy(rwRej.RejestrLP[0], rwRej.RokObrach, rwRej.McObrach, nrEwid, rwRej.NrListy);

                                    // Lists on which the person has no rows produce nothing for
                                    // this contract.
                                    if (dtlpwosob != null && dtlpwosob.Rows.Count > 0)
                                    {
                                        bool przejdzDalej = false;

                                        // A type "1" contract on a 'C' list is accepted only when
                                        // the person has no non-"1" contract in the loaded set.
                                        // jakDRA then makes the fill also run for contract types
                                        // "2" to "9".
                                        if ((typUmowy == "1") && (rwRej.RejestrLP[0] == 'C'))
                                        {
                                            if (!ds.KPKUPiCUZUS.Any(r => r.TypUmowy != "1" && r.NrEwid == nrEwid))
                                            {
                                                jakDRA = "TAK";
                                                przejdzDalej = true;
                                            }
                                        }

                                        // A non-"1" contract on a 'P' list is accepted only when
                                        // the person has no type "1" contract in the loaded set,
                                        // and it is then filled as type "1".
                                        if ((typUmowy != "1") && (rwRej.RejestrLP[0] == 'P'))
                                        {
                                            if (!ds.KPKUPiCUZUS.Any(r => r.TypUmowy == "1" && r.NrEwid == nrEwid))
                                            {
                                                typUmowyRej = "1";
                                                przejdzDalej = true;
                                            }
                                        }


                                        // && binds before ||, so this reads "not accepted above,
                                        // and a cross-register pairing". Same-register pairings
                                        // (type "1" on 'P', other types on 'C') always go on.
                                        if (!przejdzDalej && ((typUmowy == "1") && (rwRej.RejestrLP[0] == 'C') || (typUmowy != "1") && (rwRej.RejestrLP[0] == 'P')))
                                        {
                                            continue;
                                        }

                                        // One row per contract and list collects the amounts of
                                        // every qualifying payment row of the person on that list.
                                        DSExportZus.RobRCZARow robRCArowSave = ds.RobRCZA.NewRobRCZARow();
                                        Infra.KP.Dziedzinowa.KPKUPiCUZUS kpkupicUZUSRow = Infra.KP.Dziedzinowa.KPKUPiCUZUS.DataRow2KPKUPiCUZUS(rowKPKupicUZus);

                                        for (int i = 0; i < dtlpwosob.Rows.Count; i++)
                                        {
                                            KPWyplatyOsoby kpWyplOsoba = Infra.KP.Dziedzinowa.KPWyplatyOsoby.DataRow2KPWyplatyOsoby(dtlpwosob.Rows[i]);
                                            String nrUmWyplat = dtlpwosob.Rows[i]["NrUmowyWyplaty"].ToString();

                                            // A payment row is counted when it names this
                                            // contract, or when its contract number belongs to
                                            // none of the person's loaded contract rows. Such a
                                            // payment is then taken by whichever contracts of the
                                            // person reach this list.
                                            if (nrUmowy == nrUmWyplat || !ds.KPKUPiCUZUS.Any(r => r.NrUmowy == nrUmWyplat && r.NrEwid == nrEwid))
                                            {
                                                UzupelnijRobRCZA_wariant2(slSkZUS_OZ, robRCArowSave, nrEwid, typUmowyRej, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                UzupelnijRobRCZA_wariant2(slSkZUS_OC, robRCArowSave, nrEwid, typUmowyRej, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                UzupelnijRobRCZA_wariant2(slSkZUS_OE, robRCArowSave, nrEwid, typUmowyRej, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                UzupelnijRobRCZA_wariant2(slSkZUS_OR, robRCArowSave, nrEwid, typUmowyRej, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                UzupelnijRobRCZA_wariant2(slSkZUS_OW, robRCArowSave, nrEwid, typUmowyRej, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                UzupelnijRobRCZA_wariant2(slSkZUS_O1, robRCArowSave, nrEwid, typUmowyRej, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                UzupelnijRobRCZA_wariant2(slSkZUS_O2, robRCArowSave, nrEwid, typUmowyRej, nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);

                                                if (jakDRA != "")
                                                {
                                                    // cc runs from 2 to 9, and its string form is passed
                                                    // as the contract type so that each of those types
                                                    // is also filled for the same payment.
                                                    for (int cc = 2; cc < 10; cc++)
                                                    {
                                                        UzupelnijRobRCZA_wariant2(slSkZUS_OZ, robRCArowSave, nrEwid, cc.ToString(), nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                        UzupelnijRobRCZA_wariant2(slSkZUS_OC, robRCArowSave, nrEwid, cc.ToString(), nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                        UzupelnijRobRCZA_wariant2(slSkZUS_OE, robRCArowSave, nrEwid, cc.ToString(), nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                        UzupelnijRobRCZA_wariant2(slSkZUS_OR, robRCArowSave, nrEwid, cc.ToString(), nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                        UzupelnijRobRCZA_wariant2(slSkZUS_OW, robRCArowSave, nrEwid, cc.ToString(), nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                        UzupelnijRobRCZA_wariant2(slSkZUS_O1, robRCArowSave, nrEwid, cc.ToString(), nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                        UzupelnijRobRCZA_wariant2(slSkZUS_O2, robRCArowSave, nrEwid, cc.ToString(), nrUmowy, kodZus, statusUb, parOkresOd, kpkupicUZUSRow, rwRej, li, kpWyplOsoba);
                                                    }
                                                }
                                            }
                                        }

                                        // As in variant '1', an ended contract without a code
                                        // entry is saved under kodZUSUMZAK.
                                        if (brakKodZusUbu)
                                        {
                                            robRCArowSave.KodUbZUS = kodZUSUMZAK;
                                        }
                                        else
                                        {
                                            robRCArowSave.KodUbZUS = kodZus;
                                        }

                                        // The list fields come from the register row, so the key
                                        // becomes (person, code, register, year, month, list).
                                        robRCArowSave.RejestrLP = rwRej.RejestrLP;
                                        robRCArowSave.NrListy = rwRej.NrListy;
                                        robRCArowSave.TytulListy = rwRej.TytulListy;
                                        robRCArowSave.DataWyplaty = rwRej.DataWyplaty;
                                        robRCArowSave.RokObrach = rwRej.RokObrach;
                                        robRCArowSave.McObrach = rwRej.McObrach;
                                        robRCArowSave.NrEwid = nrEwid;
                                        robRCArowSave.Zaklad = parSyZak;

                                        Boolean updatujRCAPrzyZestawianiuNaPodstawListPlac = false;

                                        // Variant '3' blanks the code, so all contracts of a
                                        // person on one list share one row. If that row already
                                        // exists, the new amounts are merged into it.
                                        if (parWariant == '3')
                                        {
                                            robRCArowSave.KodUbZUS = "";

                                            if (ds.RobRCZA.FindByNrEwidKodUbZUSRejestrLPRokObrachMcObrachNrListy(robRCArowSave.NrEwid, "", robRCArowSave.RejestrLP, robRCArowSave.RokObrach, robRCArowSave.McObrach, robRCArowSave.NrListy) == null)
                                            {
                                                robRCArowSave.KodUbZUS = "";
                                            }
                                            else
                                            {
                                                updatujRCAPrzyZestawianiuNaPodstawListPlac = true;
                                            }
                                        }
                                        else // wariant = 2
                                        {
                                            // Builds a list key by concatenating the register,
                                            // year, month and list number with no separators. For
                                            // example, register 'P', month 3 and list 7 put "P",
                                            // the year digits, "3" and "7" side by side. Every row
                                            // of a list carries the same key, which the zero-total
                                            // cleanup matches on.
                                            robRCArowSave.NrListy_RRML = robRCArowSave.RejestrLP + robRCArowSave.RokObrach + robRCArowSave.McObrach + robRCArowSave.NrListy;

                                            // A second contract of the person with the same code on
                                            // this list merges into the row of the first.
                                            if (ds.RobRCZA.FindByNrEwidKodUbZUSRejestrLPRokObrachMcObrachNrListy(robRCArowSave.NrEwid, robRCArowSave.KodUbZUS, robRCArowSave.RejestrLP, robRCArowSave.RokObrach, robRCArowSave.McObrach, robRCArowSave.NrListy) != null)
                                            {
                                                updatujRCAPrzyZestawianiuNaPodstawListPlac = true;
                                            }

                                            decimal wartWDic;
                                            decimal wartNaliczenia = 0;

                                            // Only the payer (_Pl) and insured (_Ub) amounts are
                                            // summed; the base (_Podst) columns are left out. O1
                                            // and O2 contribute only their payer parts.
                                            wartNaliczenia += robRCArowSave.O1_Pl;
                                            wartNaliczenia += robRCArowSave.O2_Pl;
                                            wartNaliczenia += robRCArowSave.OC_Pl;
                                            wartNaliczenia += robRCArowSave.OE_Pl;
                                            wartNaliczenia += robRCArowSave.OR_Pl;
                                            wartNaliczenia += robRCArowSave.OW_Pl;
                                            wartNaliczenia += robRCArowSave.OZ_Pl;
                                            wartNaliczenia += robRCArowSave.OC_Ub;
                                            wartNaliczenia += robRCArowSave.OE_Ub;
                                            wartNaliczenia += robRCArowSave.OR_Ub;
                                            wartNaliczenia += robRCArowSave.OW_Ub;
                                            wartNaliczenia += robRCArowSave.OZ_Ub;

                                            // Totals accumulate across all contracts and persons
                                            // on the same list, so a list is treated as empty only
                                            // if every row built for it sums to zero.
                                            if (!zestawienieStr.TryGetValue(robRCArowSave.NrListy_RRML, out wartWDic))
                                            {
                                                zestawienieStr.Add(robRCArowSave.NrListy_RRML, wartNaliczenia);
                                            }
                                            else
                                            {
                                                zestawienieStr[robRCArowSave.NrListy_RRML] += wartNaliczenia;
                                            }

                                        }

                                        robRCArowSave.Nazwisko = xkop.nazwisko;
                                        robRCArowSave.Imie1 = xkop.imie1;

                                        // A row whose key (person, code, list) is already there
                                        // is merged into the earlier row.
                                        try
                                        {
                                            // A new key is added as a row. An existing key has the
                                            // payer, insured and base amounts added to the earlier
                                            // row, and the new row is dropped, so the earlier row
                                            // keeps its other columns.
                                            if (updatujRCAPrzyZestawianiuNaPodstawListPlac == false)
                                            {
                                                ds.RobRCZA.AddRobRCZARow(robRCArowSave);
                                            }
                                            else
                                            {
                                                // In variant '3' the saved code is "", so this finds
                                                // the blank-code row found by the earlier check.
                                                DSExportZus.RobRCZARow rRCArowOrg = ds.RobRCZA.FindByNrEwidKodUbZUSRejestrLPRokObrachMcObrachNrListy(nrEwid, robRCArowSave.KodUbZUS, rwRej.RejestrLP, rwRej.RokObrach, rwRej.McObrach, rwRej.NrListy);

                                                if (rRCArowOrg != null)
                                                {
                                                    #region Update nalicznie bez r.pr
                                                    rRCArowOrg.O1_Pl += robRCArowSave.O1_Pl;
                                                    rRCArowOrg.O2_Pl += robRCArowSave.O2_Pl;
                                                    rRCArowOrg.OC_Pl += robRCArowSave.OC_Pl;
                                                    rRCArowOrg.OE_Pl += robRCArowSave.OE_Pl;
                                                    rRCArowOrg.OR_Pl += robRCArowSave.OR_Pl;
                                                    rRCArowOrg.OW_Pl += robRCArowSave.OW_Pl;
                                                    rRCArowOrg.OZ_Pl += robRCArowSave.OZ_Pl;
                                                    rRCArowOrg.OC_Ub += robRCArowSave.OC_Ub;
                                                    rRCArowOrg.OE_Ub += robRCArowSave.OE_Ub;
                                                    rRCArowOrg.OR_Ub += robRCArowSave.OR_Ub;
                                                    rRCArowOrg.OW_Ub += robRCArowSave.OW_Ub;
                                                    rRCArowOrg.OZ_Ub += robRCArowSave.OZ_Ub;
                                                    rRCArowOrg.O1_Podst += robRCArowSave.O1_Podst;
                                                    rRCArowOrg.O2_Podst += robRCArowSave.O2_Podst;
                                                    rRCArowOrg.OC_Podst += robRCArowSave.OC_Podst;
                                                    rRCArowOrg.OE_Podst += robRCArowSave.OE_Podst;
                                                    rRCArowOrg.OR_Podst += robRCArowSave.OR_Podst;
                                                    rRCArowOrg.OW_Podst += robRCArowSave.OW_Podst;
                                                    rRCArowOrg.OZ_Podst += robRCArowSave.OZ_Podst;
                                                    // Marks the merged row unchanged, so its summed
                                                    // values stand as the current state of the row.
                                                    rRCArowOrg.AcceptChanges();
                                                    #endregion
                                                }
                                            }
                                        }
                                        catch (Exception ex) 
                                        {
                                            // Exceptions from adding or merging are caught here,
                                            // so the loop goes on with the next list.
                                            ex.ToString();
                                        }
                                    }
                                    
                                }
                            }
                        }
                    }//if (czyWarunekPrzejsciaDlaV2_OC || czyWarunekPrzejsciaDlaV2_OE ||...

                }
                #endregion

                ///update do RCA składki za okresy gdy była choroba
                if (parWariant == '3')
                {
                    // Loads into ds.KpWyplatySkladniki the components of each loaded list for
                    // every code gathered in the variant '3' set-up, one call per list and code.
                    foreach (DSExportZus.KPWyplatyRejestrRow rwRej1 in ds.KPWyplatyRejestr)
                    {
                        foreach (string kodPar1 in parListKodsklZaWypad_do_if)
                        {

                            Infra.KP.Dziedzinowa.KPWyplatySkladniki.DajWszystkoOkresORokMiesRejestrLPNrListyKodSkl(ds, rwRej1.OkresO, rwRej1.RokObrach, rwRej1.McObrach, rwRej1.RejestrLP[0], rwRej1.NrListy, kodPar1);
                        }
                    }

                    // Each loaded component is added to the blank-code row of its person and list,
                    // and components without such a row are passed over.
                    foreach (DSExportZus.KpWyplatySkladnikiRow rowKpWyplSkl in ds.KpWyplatySkladniki)
                    {
                        DSExportZus.RobRCZARow rRCArowOrg = ds.RobRCZA.FindByNrEwidKodUbZUSRejestrLPRokObrachMcObrachNrListy(rowKpWyplSkl.NrEwid, "", rowKpWyplSkl.RejestrLP, rowKpWyplSkl.RokObrach, rowKpWyplSkl.McObrach, rowKpWyplSkl.NrListy);
                        if (rRCArowOrg != null)
                        {
                            rRCArowOrg.WyplatyZUS += rowKpWyplSkl.WartoscBilansowa;
                            if (parListNaliczenWZ != "")
                            {
                                // WyplatyWypadkowe only collects the component whose code equals
                                // the single code from the third lookup, and only when parKwotyNal
                                // is true.
                                if (rowKpWyplSkl.KodSkPl == parListNaliczenWZ && parKwotyNal == true)
                                {
                                    rRCArowOrg.WyplatyWypadkowe += rowKpWyplSkl.WartoscBilansowa;
                                }
                            }
                        }
                    }
                }

                #region Uaktualnienie sieci do kodu wariant = 2, aby usunoąć liście plac -dla których nie ma żadnych wpisów
                // Variant '2' removes every row of a list whose summed contribution amounts came
                // to zero, using the totals gathered in zestawienieStr.
                if (parWariant == '2')
                {
                    //Przygotowanie pustej listy
                    List<string> listaNalicz = new List<string>();
                    //Zapełnienie danymi
                    listaNalicz = zestawienieStr.Where(d => { return d.Value == 0; }).Select(d => { return d.Key; }).ToList();
                    //Update sieci usunięcie tytułów list plac z zerowymi kwotami
                    if (listaNalicz.Count > 0)
                    {
                        // Deleting rows marks them deleted, and the AcceptChanges that follows
                        // removes them from the table, while also committing every row added
                        // earlier.
                        listaNalicz.ForEach(l => { ds.RobRCZA.Where(rw => { return rw.NrListy_RRML == l; }).ToList().ForEach(ro => { ro.Delete(); }); });
                        ds.AcceptChanges();
                    }
                }
                #endregion

                #region FEPhd
                // Variants '2' and '3' add the amounts of the component code held in the global
                // parameter GFKZUSFEP. A blank parameter skips this section and leaves czyFEP
                // false.
                if (parWariant != '1')
                {
                    String kodsklepFEP = XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc(0, "GFKZUSFEP");
                    if (kodsklepFEP.Trim() != "")
                    {
                        czyFEP = true;
                        // Emptied first so that components loaded for variant '3' are not counted
                        // again into FEP.
                        ds.KpWyplatySkladniki.Clear();

                        foreach (DSExportZus.KPWyplatyRejestrRow rwRej1 in ds.KPWyplatyRejestr)
                        {

                            // Loads the FEP component for each list through a call whose name sets
                            // it apart from the one used in variant '3'.
                            Infra.KP.Dziedzinowa.KPWyplatySkladniki.DajWszystkoOkresORokMiesRejestrLPNrListyKodSklBezAnulowanychAbsencji(ds, rwRej1.OkresO, rwRej1.RokObrach, rwRej1.McObrach, rwRej1.RejestrLP[0], rwRej1.NrListy, kodsklepFEP);

                        }

                        foreach (DSExportZus.KpWyplatySkladnikiRow rowKpWyplSkl in ds.KpWyplatySkladniki)
                        {
                            if (parWariant == '3')
                            {
                                // Variant '3' rows carry a blank code, so the lookup by key with
                                // "" finds the person's single row for the list.
                                DSExportZus.RobRCZARow rRCArowOrg = ds.RobRCZA.FindByNrEwidKodUbZUSRejestrLPRokObrachMcObrachNrListy(rowKpWyplSkl.NrEwid, "", rowKpWyplSkl.RejestrLP, rowKpWyplSkl.RokObrach, rowKpWyplSkl.McObrach, rowKpWyplSkl.NrListy);
                                if (rRCArowOrg != null)
                                {
                                    rRCArowOrg.FEP += rowKpWyplSkl.WartoscBilansowa;
                                }
                            }
                            else
                            {
                                // Variant '2' rows may exist under several codes for one person
                                // and list. The filter leaves out the code and adds the amount to
                                // the first row that Select returns. When no row matches, indexing
                                // the empty result throws, and the exception is caught so that
                                // component is passed over.
                                try
                                {
                                    // For example, person 12 on list 7 of register 'P' in month 3
                                    // gives "Nrewid=12 AND rejestrLP='P' AND rokobrach=<year> AND
                                    // McObrach=3 AND nrListy = 7".
                                    string filtr = "Nrewid=" + rowKpWyplSkl.NrEwid + " AND rejestrLP='" + rowKpWyplSkl.RejestrLP + "' AND rokobrach=" + rowKpWyplSkl.RokObrach + " AND McObrach=" + rowKpWyplSkl.McObrach + " AND nrListy = " + rowKpWyplSkl.NrListy + "";
                                    ((DSExportZus.RobRCZARow)ds.RobRCZA.Select(filtr)[0]).FEP += rowKpWyplSkl.WartoscBilansowa;
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                #endregion

            }
            catch
            {
                // A bare throw passes the original exception and its stack trace to the caller.
                // Rows added before the failure stay in ds.
                throw;
            }

            // Reached only when no exception escaped. The result is the filled ds.RobRCZA together
            // with czyFEP.
            return true;
        }

    }

}
