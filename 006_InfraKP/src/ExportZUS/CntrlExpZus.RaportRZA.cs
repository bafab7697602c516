/*
 * Builds the monthly ZUS RZA report and holds two helpers used around that export.
 * KPEkspZUS_Form_RZA fills the shared dataset ds with the month's payroll lists and contracts. It
 * then filters each contract row through the social insurance dictionary and the contract's own
 * insurance settings. For each person and insurance code that passes, it stores one RobRCZA row
 * through UzupelnijRobRCZA and passes the collected items to the ZUS_RZA form created from the
 * okres field. DajIdentyfikatorOsobyDoKEDU chooses a person identifier, and SprawdzZPCHR decides
 * from global parameters whether the ZPCHR setting covers a whole period.
 */
using Infra.Bazy;
using Infra.Formy;
using Infra.KP.Dziedzinowa;
using Infra.KP.FormularzeZUS_2_1;
using Infra.KP.Slowniki;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.Dziedzinowa;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace Infra.KP.ExportZUS
{
    partial class CntrlExpZus
    {
        /// <summary>
        /// Returns the identifier type and value for a person. PESEL comes first. Without it, the
        /// newest identity document issued by the first day of the report month is used. When no
        /// such document exists, the result is type "P" with an empty value.
        /// </summary>
        private static void DajIdentyfikatorOsobyDoKEDU(int vMcRaportu, int vRokRaportu, XKOP xkop, out string typIdentyfikatora, out string wartoscIdentyfikatora)
        {
            // A non-empty PESEL wins outright, and no document lookup is made.
            if (!string.IsNullOrEmpty(xkop.pESEL))
            {
                typIdentyfikatora = "P";
                wartoscIdentyfikatora = xkop.pESEL;
                return;
            }
            // Loads every identity document recorded for the person's nrEwid and sySlow.
            XKOPDokId[] dcd = Infra.Bazy.Narzedzia.DataTable2Obiekt(XKOPDokId.DajWszystkoNrEwid(xkop.nrEwid, xkop.sySlow), XKOPDokId.DataRow2XKOPDokId);
            if (dcd != null && dcd.Length > 0)
            {
                // A null issue date fails the <= comparison, so such documents are dropped. The
                // newest remaining document comes first. For a March report, a document issued on
                // the 2nd of March is ignored, while one issued on the 1st counts.
                XKOPDokId r = (from d in dcd
                               where d.dataWyd <= new DateTime(vRokRaportu, vMcRaportu, 1)
                               orderby d.dataWyd.GetValueOrDefault(DateTime.MinValue) descending
                               select d).FirstOrDefault();

                // Documents exist but none qualifies by date: this falls back to the same "P" with
                // an empty value as having no documents at all.
                typIdentyfikatora = r == null ? "P" : "2";
                wartoscIdentyfikatora = r == null ? "" : r.nrDokum;

            }
            else
            {
                typIdentyfikatora = "P";
                wartoscIdentyfikatora = "";
            }
        }
        /// <summary>
        /// True only when ZPCHR starts with "T" and both ZPCHR_DataPocz and ZPCHR_DataZak exist.
        /// The start date must be on or before parOkresOd, and the end date on or after parOkresDo.
        /// A blank date text sets no limit on that side.
        /// </summary>
        private bool SprawdzZPCHR(DateTime parOkresOd, DateTime parOkresDo)
        {
            bool czyZPCHR = false;
            KPParGlob parglob = KPParGlob.DajObiekt(0, "ZPCHR");
            // Leading blanks are trimmed first, so " T" also switches the setting on.
            czyZPCHR = parglob != null && parglob.tekstParam.Trim().StartsWith("T");
            if (czyZPCHR)
            {
                parglob = KPParGlob.DajObiekt(0, "ZPCHR_DataPocz");
                // A missing start parameter turns the result off. An empty or blank text keeps it
                // on, with no lower limit.
                czyZPCHR = parglob != null;
                if (czyZPCHR)
                {
                    if (parglob.tekstParam.Trim().Length > 0)
                    {
                        int dataRok = 0, dataMc = 0, dataDzien = 0;
                        // The text is read as a four-digit year at positions 0 to 3, month at 5 to
                        // 6 and day at 8 to 9. Padding with spaces keeps Substring from throwing
                        // on short text. Any part that does not parse stays 0.
                        int.TryParse((parglob.tekstParam + "    ").Substring(0, 4), out dataRok);
                        int.TryParse((parglob.tekstParam + "      ").Substring(5, 2), out dataMc);
                        int.TryParse((parglob.tekstParam + "          ").Substring(8, 2), out dataDzien);
                        // A zero or out-of-range year, month or day makes the DateTime constructor
                        // throw, and the catch turns that into false rather than an error.
                        try
                        {
                            czyZPCHR = new DateTime(dataRok, dataMc, dataDzien) <= parOkresOd;
                        }
                        catch
                        {
                            czyZPCHR = false;
                        }
                    }
                }
            }
            if (czyZPCHR)
            {
                // The end limit is checked only when the start check passed. It is read with the
                // same layout and the same rule for a missing or blank parameter.
                parglob = KPParGlob.DajObiekt(0, "ZPCHR_DataZak");
                czyZPCHR = parglob != null;
                if (czyZPCHR)
                {
                    if (parglob.tekstParam.Trim().Length > 0)
                    {
                        int dataRok = 0, dataMc = 0, dataDzien = 0;
                        int.TryParse((parglob.tekstParam + "    ").Substring(0, 4), out dataRok);
                        int.TryParse((parglob.tekstParam + "      ").Substring(5, 2), out dataMc);
                        int.TryParse((parglob.tekstParam + "          ").Substring(8, 2), out dataDzien);
                        try
                        {
                            czyZPCHR = new DateTime(dataRok, dataMc, dataDzien) >= parOkresDo;
                        }
                        catch
                        {
                            czyZPCHR = false;
                        }
                    }
                }
            }
            return czyZPCHR;
        }
        /// <summary>
        /// Builds the RZA form for the given month and returns true only when at least one person
        /// was added. When it returns false, no form is created.
        /// </summary>
        private bool KPEkspZUS_Form_RZA(int vMcRaportu, int vRokRaportu, string vNrRaportu, DateTime vDataDok)
        {
            bool czyDod = false;
            ZUS_RZA zus_RZA = new ZUS_RZA(okres);
            ZUS_RZA_Item pozycjaRZA = null;
            List<ZUS_RZA_Item> dRZA = new List<ZUS_RZA_Item>();

            XKOP xKOP = null;

            int nrEw;
            string KodUbZUS, StatusUb, TypUmowy, NrUmowy;

            // okresOd is the first day of the report month. okresDo is the day before the first of
            // the next month. For month 4 that is 30 April, and for month 12 AddMonths rolls into
            // the next year, giving 31 December.
            DateTime okresOd = new DateTime(vRokRaportu, vMcRaportu, 1);
            DateTime okresDo;
            DateTime dataDok1 = new DateTime(vRokRaportu, vMcRaportu, 1);
            dataDok1 = dataDok1.AddMonths(1);
            okresDo = dataDok1.AddDays(-1);

            try
            {

                // Rows left from an earlier run in these shared tables would otherwise mix into
                // this month's data. AcceptChanges drops any pending row states.
                ds.KPKUPiCUZUS.Clear();
                ds.RobRCZA.Clear();
                ds.KPWyplatyRejestr.Clear();
                ds.AcceptChanges();

                // Lists from both registers, 'P' and 'C', go into the same table, which the
                // ended-contract check below searches.
                KPWyplatyRejestr.DajListyPlacDlaRejestruMcaWyplatyBezListy0RCA('P', new RokMiesiac(vRokRaportu, vMcRaportu), ds.KPWyplatyRejestr);
                KPWyplatyRejestr.DajListyPlacDlaRejestruMcaWyplatyBezListy0RCA('C', new RokMiesiac(vRokRaportu, vMcRaportu), ds.KPWyplatyRejestr);

                // Fills ds.KPKUPiCUZUS with contracts up to the last day of the month. The loop
                // below iterates these rows.
                KPKUPiCUZUS.DajUmowyZaOkresDo_ExportZusRaportyRCA2(ds, okresDo, true);

                KPSlSklZUS sklZUS_OZ = new KPSlSklZUS(), sklZUS_OC = new KPSlSklZUS(),
                    sklZUS_OE = new KPSlSklZUS(), sklZUS_OR = new KPSlSklZUS(), sklZUS_OW = new KPSlSklZUS();
                KPKUPiCSklZUS KpKupicSkldZUS = new KPKUPiCSklZUS();

                DopiszBrakujaceOsobyWystepujaceNaListach(true);

                bool czyOZDoZusu_OC = false, czyOZDoZusu_OE = false, czyOZDoZusu_OR = false, czyOZDoZusu_OW = false;

                foreach (DSExportZus.KPKUPiCUZUSRow rowKuPiCUZUS in ds.KPKUPiCUZUS)
                {

                    nrEw = rowKuPiCUZUS.NrEwid;
                    KodUbZUS = rowKuPiCUZUS.KodUbZUS;
                    StatusUb = rowKuPiCUZUS.StatusUb;
                    TypUmowy = rowKuPiCUZUS.TypUmowy;
                    NrUmowy = rowKuPiCUZUS.NrUmowy;

                    // A contract that ended before the report month is kept only if the person
                    // appears on one of the month's payroll lists in the matching register.
                    if (!rowKuPiCUZUS.IsOkresDoNull() && rowKuPiCUZUS.OkresDo < okresOd)
                    {
                        bool znalezionyWynik = false;
                        //sprawdź czy istnieje wynik to tworzymy ds.RobRCZA
                        foreach (DSExportZus.KPWyplatyRejestrRow rejestr in ds.KPWyplatyRejestr)
                        {
                            // Contract type "1" maps to register "P", and every other type to "C".
                            string sRejestr = rowKuPiCUZUS.TypUmowy == "1" ? "P" : "C";

                            if (rejestr.RejestrLP == sRejestr)
                            {
                                // Stops at the first list that has rows for this person and list
                                // number.
                                znalezionyWynik = KPWyplatyOsoby.DajWierszeRejestrRokMcNrEwidNrListy(rejestr.RejestrLP[0], rejestr.RokObrach, rejestr.McObrach, rowKuPiCUZUS.NrEwid, rejestr.NrListy).Rows.Count > 0;

                                if (znalezionyWynik)
                                    break;
                            }
                        }
                        if (!znalezionyWynik) 
                            continue;
                    }

                    KPKUPiCUZUS pKUPiCUZUS = KPKUPiCUZUS.DataRow2KPKUPiCUZUS(rowKuPiCUZUS);

                    // The OC, OE, OR and OW checks run only when an OZ dictionary entry exists and
                    // its insured flag is not 78. Otherwise the person is skipped.
                    sklZUS_OZ = KPSlSklZUS.DajObiektDataZmianyMax(rowKuPiCUZUS.KodUbZUS, rowKuPiCUZUS.StatusUb[0], "OZ", okresOd);

                    // For each of OC, OE, OR and OW the rule is the same: the dictionary
                    // definition for the insurance code and status decides first, and a missing
                    // definition counts as not required. If the dictionary says the insurance is
                    // required, the contract's own settings can still exempt it, but only when
                    // both payer and insured flags are 78.
                    if (sklZUS_OZ != null && sklZUS_OZ.obowUbezp != 78)
                    {
                        sklZUS_OC = KPSlSklZUS.DajObiektDataZmianyMax(rowKuPiCUZUS.KodUbZUS, rowKuPiCUZUS.StatusUb[0], "OC", okresOd);

                        if (sklZUS_OC != null)
                            czyOZDoZusu_OC = sklZUS_OC.obowUbezp == 78 && sklZUS_OC.obowPlatnik == 78;
                        else
                            czyOZDoZusu_OC = true;

                        // The contract's own settings are queried only when the dictionary gave
                        // false. Missing contract settings keep the value false.
                        if (czyOZDoZusu_OC == false)
                        {
                            KpKupicSkldZUS = KPKUPiCSklZUS.DajObiekt_EksportZus(nrEw, TypUmowy[0], NrUmowy, KodUbZUS, pKUPiCUZUS.okresOd, "OC", okresOd);
                            if (KpKupicSkldZUS != null)
                                czyOZDoZusu_OC = KpKupicSkldZUS.obowPlatnik == 78 && KpKupicSkldZUS.obowUbezp == 78;
                            else
                                czyOZDoZusu_OC = false;
                        }

                        sklZUS_OE = KPSlSklZUS.DajObiektDataZmianyMax(rowKuPiCUZUS.KodUbZUS, rowKuPiCUZUS.StatusUb[0], "OE", okresOd);

                        if (sklZUS_OE != null)
                            czyOZDoZusu_OE = sklZUS_OE.obowUbezp == 78 && sklZUS_OE.obowPlatnik == 78;
                        else
                            czyOZDoZusu_OE = true;

                        if (czyOZDoZusu_OE == false)
                        {
                            KpKupicSkldZUS = KPKUPiCSklZUS.DajObiekt_EksportZus(nrEw, TypUmowy[0], NrUmowy, KodUbZUS, pKUPiCUZUS.okresOd, "OE", okresOd);
                            if (KpKupicSkldZUS != null)
                                czyOZDoZusu_OE = KpKupicSkldZUS.obowPlatnik == 78 && KpKupicSkldZUS.obowUbezp == 78;
                            else
                                czyOZDoZusu_OE = false;
                        }

                        sklZUS_OR = KPSlSklZUS.DajObiektDataZmianyMax(rowKuPiCUZUS.KodUbZUS, rowKuPiCUZUS.StatusUb[0], "OR", okresOd);

                        if (sklZUS_OR != null)
                            czyOZDoZusu_OR = sklZUS_OR.obowUbezp == 78 && sklZUS_OR.obowPlatnik == 78;
                        else
                            czyOZDoZusu_OR = true;

                        if (czyOZDoZusu_OR == false)
                        {
                            KpKupicSkldZUS = KPKUPiCSklZUS.DajObiekt_EksportZus(nrEw, TypUmowy[0], NrUmowy, KodUbZUS, pKUPiCUZUS.okresOd, "OR", okresOd);
                            if (KpKupicSkldZUS != null)
                                czyOZDoZusu_OR = KpKupicSkldZUS.obowPlatnik == 78 && KpKupicSkldZUS.obowUbezp == 78;
                            else
                                czyOZDoZusu_OR = false;
                        }

                        sklZUS_OW = KPSlSklZUS.DajObiektDataZmianyMax(rowKuPiCUZUS.KodUbZUS, rowKuPiCUZUS.StatusUb[0], "OW", okresOd);

                        if (sklZUS_OW != null)
                            czyOZDoZusu_OW = sklZUS_OW.obowUbezp == 78 && sklZUS_OW.obowPlatnik == 78;
                        else
                            czyOZDoZusu_OW = true;

                        if (czyOZDoZusu_OW == false)
                        {
                            KpKupicSkldZUS = KPKUPiCSklZUS.DajObiekt_EksportZus(nrEw, TypUmowy[0], NrUmowy, KodUbZUS, pKUPiCUZUS.okresOd, "OW", okresOd);
                            if (KpKupicSkldZUS != null)
                                czyOZDoZusu_OW = KpKupicSkldZUS.obowPlatnik == 78 && KpKupicSkldZUS.obowUbezp == 78;
                            else
                                czyOZDoZusu_OW = false;
                        }

                        // The person is added only when all four flags are true. One false flag
                        // drops the row.
                        if (czyOZDoZusu_OC)
                        {
                            if (czyOZDoZusu_OE)
                            {
                                if (czyOZDoZusu_OR)
                                {
                                    if (czyOZDoZusu_OW)
                                    {
                                        // The key uses an empty register and zero year, month and
                                        // list, so each person and insurance code pair gives at
                                        // most one row, even with several contracts.
                                        if (ds.RobRCZA.FindByNrEwidKodUbZUSRejestrLPRokObrachMcObrachNrListy(nrEw, KodUbZUS, "", 0, 0, 0) == null)
                                        {
                                            DSExportZus.RobRCZARow rowRCZA = ds.RobRCZA.NewRobRCZARow();
                                            rowRCZA.NrEwid = nrEw;
                                            rowRCZA.KodUbZUS = KodUbZUS;
                                            // The row is filled before it is added, so it enters
                                            // the table complete.
                                            UzupelnijRobRCZA(sklZUS_OZ, rowRCZA, nrEw, TypUmowy, NrUmowy, KodUbZUS, StatusUb, okresOd, pKUPiCUZUS, true);
                                            ds.RobRCZA.AddRobRCZARow(rowRCZA);

                                            xKOP = XKOP.DajObiekt("XKP", rowKuPiCUZUS.NrEwid);
                                            czyDod = true;
                                            // Names are uppercased. The identifier is always type
                                            // "P" with the stored PESEL.
                                            pozycjaRZA = new ZUS_RZA_Item(xKOP.nazwisko.ToUpper(), xKOP.imie1.ToUpper(), "P", xKOP.pESEL, rowRCZA.KodUbZUS, rowRCZA.OZ_Podst, rowRCZA.OZ_Ub);
                                            dRZA.Add(pozycjaRZA);
                                        }
                                    }
                                }

                            }
                            
                        }
                    }
                }
                // The form is created only when at least one item was collected.
                if (czyDod)
                {
                    zus_RZA.TworzFormularz(dRZA.ToArray(), vNrRaportu, vMcRaportu.ToString(), vRokRaportu.ToString(), vDataDok);
                }
            }
            catch
            {
                throw;
            }
            // The same flag tells the caller whether a form was produced.
            return czyDod;
        }
        /// <summary>
        /// Forwards to the fuller UzupelnijRobRCZA overload. It passes false for the five extra
        /// flags and 3 for the last argument.
        /// </summary>
        private bool UzupelnijRobRCZA(KPSlSklZUS parKpslsklzus,
            DSExportZus.RobRCZARow parRowRobRCZA, int parNrEwid, string parTypUmowy, string parNrUmowy, string parKodUbZus, string parStatusUb, System.DateTime parOkresOdRaportuWczytany,
            KPKUPiCUZUS parKpKupicuZUS, bool parRZA)
        {
            return UzupelnijRobRCZA(parKpslsklzus, parRowRobRCZA, parNrEwid, parTypUmowy, parNrUmowy, parKodUbZus, parStatusUb,
                parOkresOdRaportuWczytany, parKpKupicuZUS, parRZA, false, false,
                    false, false, false, 3);
        }
    }
}
