/*
 * Fills a Druk print object with named markers, through ZapamietajZnacznik, for one stored letter
 * identified by period, type, symbol and number. GenerujZnacznikiNalNiezapl reads the letter's
 * positions twice into one DSZnaczniki set. Each pass emits one pipe-joined row marker per base
 * document, and the method then writes signed totals, the totals in PLN words and the earliest
 * accrual date. GenerujZnacznikiROZNE writes general letter fields such as dates, stamp lines,
 * signature, operators and comments. Each of those fields is guarded so that a failed read leaves
 * an empty or fallback value. The two dictionary methods copy fields of an XSlAnal or XSlUS
 * record; the XSlUS one walks city, commune, county and voivodeship and emits one marker group per
 * account title code.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Infra.Konwersje;
using ObInfDOK;
using Infra.XInfra.DaneFirmy;

namespace Infra.NFK.Pisma
{
    public partial class CntrlKalkulatorOdsetek 
    {
        /// <summary>
        /// Builds the row and total markers in two passes over the same DSZnaczniki table. The
        /// first set of positions yields the FKNal01Od rows and the interest totals; the second set
        /// yields the FKNal01 rows and the plain totals. Position 0 of the letter supplies an extra
        /// amount used by both sets of totals. Positions on the WN side count as positive and all
        /// others as negative.
        /// </summary>
        public void GenerujZnacznikiNalNiezapl(Druk obDruk, FKDokPismaWyk pismaWyk)
        {

            DSZnaczniki dsZnaczniki = new DSZnaczniki();
            // The typed set's FKDokPismaPoz table is the only input of the first pass; the letter
            // key comes from pismaWyk.
            FKDokPismaPoz.DajPozWWykDoZnacznikow(pismaWyk.okresO, pismaWyk.typDok, pismaWyk.symbDok, pismaWyk.nrDok, dsZnaczniki);

            // kwotaPodst and kwotaDokPodst become signed sums over the first-pass rows, while
            // kwotaPoLata and kwotaSaldo both take kwotaDok of position 0 further down.
            decimal kwotaPoLata;
            kwotaPoLata = 0;
            decimal kwotaPodst;
            kwotaPodst = 0;
            decimal kwotaDokPodst;
            kwotaDokPodst = 0;
            // Stays null until some row has a readable DataNalicz; if it is still null at the end,
            // FKNAL51ODN is written empty.
            DateTime? dataPoczOdsetek;
            dataPoczOdsetek = null;
            decimal kwotaSuma;
            kwotaSuma = 0;
            string opis = "";

            decimal kwotaSaldo;
            kwotaSaldo = 0;
            // These hold the words for FKNAL52SLS, FKNAL53SOS, FKNAL55SUS and FKNAL51SAS, in that
            // order.
            string dokDtPtDn_WO_K_KD_S_NAL;
            string dokDtPtDn_WO_K_KD_S_SUK;
            string dokDtPtDn_WO_K_KD_S_NAL_SAL_KD_SO;
            string dokDtPtDn_WO_K_KD_S_SUK_SAL_KD_SO;
            dokDtPtDn_WO_K_KD_S_NAL = "";
            dokDtPtDn_WO_K_KD_S_SUK = "";
            dokDtPtDn_WO_K_KD_S_NAL_SAL_KD_SO = "";
            dokDtPtDn_WO_K_KD_S_SUK_SAL_KD_SO = "";
            decimal odsetkiPlus;
            odsetkiPlus = 0;
            decimal odsetkiMinus;
            odsetkiMinus = 0;
            string opisStr = "";
            decimal kwotaOdsetek;
            kwotaOdsetek = 0;
            decimal naleznoscSaldo;
            naleznoscSaldo = 0;
            string kwotaSumaSlownie = "";
            string naleznoscSaldoSlownie = "";

            foreach (var fkdp in (from r in dsZnaczniki.FKDokPismaPoz.Select(x =>
                                  {
                                      // Each row becomes an FKDokPismaPoz object; when its
                                      // fKDekretKluczPodst resolves to a decree key, the decree
                                      // amounts with corrections are read in.
                                      FKDokPismaPoz dok = FKDokPismaPoz.DataRow2FKDokPismaPoz(x);
                                      FKDekretyKlucz klucz = FKDekretyKlucz.DajObiekt(dok.fKDekretKluczPodst);
                                      // An empty Wartosci table exists before the lookup, so
                                      // tabDekret always has a table. With no key, or when the
                                      // result has no tables, it has no rows and kwotaDok falls
                                      // back to the signed kwotaPodst.
                                      DataSet dsDekret = new DataSet();
                                      DataTable tabDekret = dsDekret.Tables.Add("Wartosci");
                                      if (klucz != null)
                                      {
                                          // The returned set replaces dsDekret; only its first
                                          // table, and below only that table's first row, is used.
                                          dsDekret = FKRDekrety.DajKwotyDekretuZKorektami(klucz.okresO.Value, klucz.rok.Value, klucz.mies.Value, klucz.dowodNr, klucz.nrPozycjiKs.Value, klucz.nrDekretu.Value, dok.zStronyPodst, dok.nrPozycjiRozrPodst.Value, dsDekret, "Wartosci");
                                          if (dsDekret.Tables.Count > 0)
                                          {
                                              tabDekret = dsDekret.Tables[0];
                                          }
                                      }
                                      return new
                                      {
                                          nrDokPodst = dok.nrDokPodst,
                                          dataDokumentu = dok.dataDokPodst.HasValue ? dok.dataDokPodst.Value.ToShortDateString() : "",
                                          terminPlatnosci = dok.terminPlatnosci.HasValue ? dok.terminPlatnosci.Value.ToShortDateString() : "",
                                          dniPoTerminie = dok.dataDokPodst.HasValue && dok.terminPlatnosci.HasValue && dok.dataNalicz.HasValue ? dok.dataNalicz.Value.Subtract(dok.terminPlatnosci.Value).Days.ToString() : "",
                                          kwotaDok = dok.zStronyPodst == "WN"
                                              ? (tabDekret != null && tabDekret.Rows.Count > 0 ? Convert.ToDecimal(tabDekret.Rows[0]["DekretWN"]) : dok.kwotaPodst.Value)
                                              : (tabDekret != null && tabDekret.Rows.Count > 0 ? -Convert.ToDecimal(tabDekret.Rows[0]["DekretMA"]) : -dok.kwotaPodst.Value),
                                          saldo = dok.zStronyPodst == "WN" ? dok.kwotaPodst.Value : -dok.kwotaPodst.Value,
                                          odsetki = dok.zStronyPodst == "WN" ? dok.kwotaDok.Value : -dok.kwotaDok.Value,
                                          kwotaDoZap = (dok.zStronyPodst == "WN" ? dok.kwotaPodst.Value : -dok.kwotaPodst.Value) + (dok.zStronyPodst == "WN" ? dok.kwotaDok.Value : -dok.kwotaDok.Value),
                                      };
                                  })
                                  group r by new
                                  {
                                      // Rows are merged per base document number with identical
                                      // dates and day count, so several positions of one document
                                      // print as one row with summed amounts.
                                      r.nrDokPodst,
                                      r.dataDokumentu,
                                      r.terminPlatnosci,
                                      r.dniPoTerminie,
                                  }
                                  into podst
                                  select new
                                  {
                                      podst.Key.nrDokPodst,
                                      podst.Key.dataDokumentu,
                                      podst.Key.terminPlatnosci,
                                      podst.Key.dniPoTerminie,
                                      kwotaDok = podst.Sum(g => g.kwotaDok),
                                      saldo = podst.Sum(g => g.saldo),
                                      odsetki = podst.Sum(g => g.odsetki),
                                      kwotaDoZap = podst.Sum(g => g.kwotaDoZap),
                                  }).ToList())
            {
                string znacznik;
                // The row is number, document date, term and days, followed by four amounts in the
                // current culture's currency format with two decimals, all joined by '|'.
                znacznik =
                    fkdp.nrDokPodst + '|' +
                    fkdp.dataDokumentu + '|' +
                    fkdp.terminPlatnosci + '|' +
                    fkdp.dniPoTerminie + '|' +
                    fkdp.kwotaDok.ToString("C2") + '|' +
                    fkdp.saldo.ToString("C2") + '|' +
                    fkdp.odsetki.ToString("C2") + '|' +
                    fkdp.kwotaDoZap.ToString("C2");
                // Called once per group, so the marker receives one entry per grouped base
                // document, in group order.
                obDruk.ZapamietajZnacznik("FKNal01Od", znacznik);
            };

            // A separate walk over the same rows builds the signed totals; it does not depend on
            // the grouping above.
            foreach (DSZnaczniki.FKDokPismaPozRow rowPozWyk in dsZnaczniki.FKDokPismaPoz.Rows)
            {
                if (rowPozWyk.ZStronyPodst == "WN")
                {
                    kwotaPodst += rowPozWyk.KwotaPodst;
                    kwotaDokPodst += rowPozWyk.KwotaDok;

                }
                else
                {
                    kwotaPodst -= rowPozWyk.KwotaPodst;
                    kwotaDokPodst -= rowPozWyk.KwotaDok;
                }
                // Any exception while reading DataNalicz is discarded by the empty catch, so a row
                // without a readable date simply doesn't move the start date.
                try
                {
                    // Keeps the earliest DataNalicz across all rows.
                    if ((dataPoczOdsetek == null) || (dataPoczOdsetek != null && rowPozWyk.DataNalicz < (DateTime)dataPoczOdsetek))
                    {
                        dataPoczOdsetek = rowPozWyk.DataNalicz; //data rozpoczęcia naliczania odsetek
                    }
                }
                catch
                {
                } 
            }
            FKDokPismaPoz fpp;
            // Position number 0 of the same letter carries a separate amount and description. When
            // it isn't found, the amounts stay 0 and the descriptions stay empty.
            fpp = FKDokPismaPoz.DajObiekt(pismaWyk.okresO, pismaWyk.typDok, pismaWyk.symbDok, pismaWyk.nrDok, 0);
            if (fpp != null)
            {
                if (fpp.kwotaDok != null)
                {
                    kwotaSaldo = fpp.kwotaDok.Value;
                    kwotaPoLata = fpp.kwotaDok.Value;
                }
                opisStr = (fpp.opis);
                opis = fpp.opis;
            }
            // For example, kwotaPodst 1000, kwotaDokPodst 50 and kwotaPoLata -20 give kwotaOdsetek
            // 1050, odsetkiMinus 980 and odsetkiPlus 1030.
            kwotaOdsetek = kwotaPodst + kwotaDokPodst;
            odsetkiMinus = kwotaPodst + kwotaPoLata;
            odsetkiPlus = kwotaPodst + kwotaDokPodst + kwotaPoLata;
            // Each total is turned into its amount in words for PLN.
            dokDtPtDn_WO_K_KD_S_NAL = KwotaSlownie.DajKwoteSlownie(kwotaPodst, "PLN");
            dokDtPtDn_WO_K_KD_S_SUK = KwotaSlownie.DajKwoteSlownie(kwotaOdsetek, "PLN");
            dokDtPtDn_WO_K_KD_S_NAL_SAL_KD_SO = KwotaSlownie.DajKwoteSlownie(odsetkiMinus, "PLN");
            dokDtPtDn_WO_K_KD_S_SUK_SAL_KD_SO = KwotaSlownie.DajKwoteSlownie(odsetkiPlus, "PLN");
            // The table is emptied before the second fill so the loops below see only second-set
            // rows; the first-pass totals are already final.
            dsZnaczniki.FKDokPismaPoz.Clear();
            FKDokPismaPoz.DajPozWWykDoZnacznikow2(pismaWyk.okresO, pismaWyk.typDok, pismaWyk.symbDok, pismaWyk.nrDok, dsZnaczniki);

            foreach (var fkdp in (from r in dsZnaczniki.FKDokPismaPoz.Select(x =>
                                  {
                                      FKDokPismaPoz dok = FKDokPismaPoz.DataRow2FKDokPismaPoz(x);
                                      FKDekretyKlucz klucz = FKDekretyKlucz.DajObiekt(dok.fKDekretKluczPodst);
                                      // Unlike the first pass, this one reads the FKDekrety record
                                      // directly rather than the amounts with corrections.
                                      FKDekrety dekret = null;
                                      if (klucz != null)
                                      {
                                          dekret = FKDekrety.DajObiekt(klucz.okresO, klucz.rok, klucz.mies, klucz.dowodNr, klucz.nrPozycjiKs, klucz.nrDekretu);
                                      }
                                      return new
                                      {
                                          nrDokPodst = dok.nrDokPodst,
                                          dataDokumentu = dok.dataDokPodst.HasValue ? dok.dataDokPodst.Value.ToShortDateString() : "",
                                          terminPlatnosci = dok.terminPlatnosci.HasValue ? dok.terminPlatnosci.Value.ToShortDateString() : "",
                                          kwotaDok = dok.zStronyPodst == "WN"
                                              ? (dekret != null ? dekret.dekretKwotaWN.Value : 0m)
                                              : (dekret != null ? -dekret.dekretKwotaMA.Value : 0m),
                                          kwotaDoZap = dok.zStronyPodst == "WN" ? dok.kwotaPodst.Value : -dok.kwotaPodst.Value,
                                      };
                                  })
                                  group r by new
                                  {
                                      // The grouping has no day count, so it merges rows with the
                                      // same number and the same two dates.
                                      r.nrDokPodst,
                                      r.dataDokumentu,
                                      r.terminPlatnosci
                                  } into podst
                                  select new
                                  {
                                      podst.Key.nrDokPodst,
                                      podst.Key.dataDokumentu,
                                      podst.Key.terminPlatnosci,
                                      kwotaDok = podst.Sum(g => g.kwotaDok),
                                      kwotaDoZap = podst.Sum(g => g.kwotaDoZap),
                                  }).ToList())
            {
                string znacznik;
                // The row has five pipe-joined fields: number, two dates and two currency amounts.
                znacznik =
                    fkdp.nrDokPodst + '|' +
                    fkdp.dataDokumentu + '|' +
                    fkdp.terminPlatnosci + '|' +
                    fkdp.kwotaDok.ToString("C2") + '|' +
                    fkdp.kwotaDoZap.ToString("C2");
                // One FKNal01 entry is written per group.
                obDruk.ZapamietajZnacznik("FKNal01", znacznik);
            };

            // kwotaSuma is the signed sum of KwotaPodst over the second-set rows only.
            foreach (DSZnaczniki.FKDokPismaPozRow rowPozWyk in dsZnaczniki.FKDokPismaPoz.Rows)
            {
                if (rowPozWyk.ZStronyPodst == "WN")
                {
                    kwotaSuma += rowPozWyk.KwotaPodst;
                }
                else
                {
                    kwotaSuma -= rowPozWyk.KwotaPodst;
                }
            }
            // For example, kwotaSuma 500 plus a position-0 amount of 30 gives naleznoscSaldo 530.
            naleznoscSaldo = kwotaSuma + kwotaSaldo;

            kwotaSumaSlownie = KwotaSlownie.DajKwoteSlownie(kwotaSuma, "PLN");
            naleznoscSaldoSlownie = KwotaSlownie.DajKwoteSlownie(naleznoscSaldo, "PLN");
            // These are the plain-section totals and words; FKNAL04UPO carries the position-0
            // description.
            obDruk.ZapamietajZnacznik("FKNAL02SLK", kwotaSuma.ToString("C2"));
            obDruk.ZapamietajZnacznik("FKNAL04UPK", kwotaSaldo.ToString("C2"));
            obDruk.ZapamietajZnacznik("FKNAL04UPO", opis);
            obDruk.ZapamietajZnacznik("FKNAL01SUK", naleznoscSaldo.ToString("C2"));
            obDruk.ZapamietajZnacznik("FKNAL02SLS", kwotaSumaSlownie);
            obDruk.ZapamietajZnacznik("FKNAL01SUS", naleznoscSaldoSlownie);
            //odsetki
            obDruk.ZapamietajZnacznik("FKNAL52SLK", kwotaPodst.ToString("C2"));
            // These are the interest-section values, built from the first-pass totals.
            obDruk.ZapamietajZnacznik("FKNAL53ODK", kwotaDokPodst.ToString("C2"));
            obDruk.ZapamietajZnacznik("FKNAL53SOK", kwotaOdsetek.ToString("C2"));
            // Written in both branches, so the template always finds FKNAL51ODN.
            if (dataPoczOdsetek != null)
            {
                obDruk.ZapamietajZnacznik("FKNAL51ODN", ((DateTime)(dataPoczOdsetek)).ToShortDateString());
            }
            else
            {
                obDruk.ZapamietajZnacznik("FKNAL51ODN", "");
            }

            // The same position-0 amount and description as the 04 markers, repeated under the
            // interest-section names.
            obDruk.ZapamietajZnacznik("FKNAL54UPK", kwotaPoLata.ToString("C2"));
            obDruk.ZapamietajZnacznik("FKNAL54UPO", opisStr);
            obDruk.ZapamietajZnacznik("FKNAL55SUK", odsetkiMinus.ToString("C2"));
            obDruk.ZapamietajZnacznik("FKNAL51SAK", odsetkiPlus.ToString("C2"));
            obDruk.ZapamietajZnacznik("FKNAL52SLS", dokDtPtDn_WO_K_KD_S_NAL);
            obDruk.ZapamietajZnacznik("FKNAL53SOS", dokDtPtDn_WO_K_KD_S_SUK);
            obDruk.ZapamietajZnacznik("FKNAL55SUS", dokDtPtDn_WO_K_KD_S_NAL_SAL_KD_SO);
            obDruk.ZapamietajZnacznik("FKNAL51SAS", dokDtPtDn_WO_K_KD_S_SUK_SAL_KD_SO);

        }
        
        /// <summary>
        /// Writes the general letter fields. Each pismaWyk read sits in its own try, so a null
        /// pismaWyk or a nullable date without a value writes that marker's fallback and the
        /// remaining markers are still written.
        /// </summary>
        public void GenerujZnacznikiROZNE(Druk obDruk, string typDok, string symbolDok, string nrDok, int okresO)
        {
            XFirmaCechy oPar;
            // The default company features supply the stamp lines below.
            oPar = CntrlDaneFirmy.DajDomyslneXFirmaCechy(okres);
            FKDokPismaWyk pismaWyk;
            pismaWyk = FKDokPismaWyk.DajObiekt(okresO, typDok, symbolDok, nrDok);
            try
            {
                // DateToMagicWord_FormatString sets the text form of every date marker in this
                // method.
                obDruk.ZapamietajZnacznik("FKDATABIEZ", DateTime.Today.ToString(DateToMagicWord_FormatString));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("FKDATABIEZ", "");
            }
            try
            {
                // Unlike the other dates, a missing document date falls back to today's date
                // instead of an empty string.
                obDruk.ZapamietajZnacznik("FKDATADOK", (pismaWyk.dataDok.Value).ToString(DateToMagicWord_FormatString));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("FKDATADOK", DateTime.Today.ToString(DateToMagicWord_FormatString));
            }
            try
            {
                // Stamp lines are stored under one marker name in order: the first two always, the
                // third and fourth only when they are not empty.
                obDruk.ZapamietajZnacznik("FKPIECZATKA", (oPar.naFirmy1));
                obDruk.ZapamietajZnacznik("FKPIECZATKA", (oPar.naFirmy2));
                if (oPar.naFirmy3 != "")
                {
                    obDruk.ZapamietajZnacznik("FKPIECZATKA", (oPar.naFirmy3));
                }
                if (oPar.naFirmy4 != "")
                {
                    obDruk.ZapamietajZnacznik("FKPIECZATKA", (oPar.naFirmy4));
                }
            }
            catch
            {
                // If a line fails, an empty entry is added after any lines that were already
                // stored.
                obDruk.ZapamietajZnacznik("FKPIECZATKA", "");
            }
            try
            {
                // The signature marker gets two entries, a dotted line and then its caption.
                obDruk.ZapamietajZnacznik("FKPODPIS", "...........................................");
                obDruk.ZapamietajZnacznik("FKPODPIS", "(podpis i pieczęć)");
            }
            catch
            {
                obDruk.ZapamietajZnacznik("FKPODPIS", "");
            }
            try
            {
                // The text comes from the global parameter 90SymbDzDok for the given period.
                FKParGlob parGlob = FKParGlob.DajObiekt(okresO, "90SymbDzDok");
                obDruk.ZapamietajZnacznik("FKSYDZIENN", (parGlob.tekstParam));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("FKSYDZIENN", "");
            }
            try
            {
                obDruk.ZapamietajZnacznik("FKNRPISMA", pismaWyk.nrDok);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("FKNRPISMA", "");
            }
            try
            {
                obDruk.ZapamietajZnacznik("FKDATAUTW", pismaWyk.dataUtworz.Value.ToString(DateToMagicWord_FormatString));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("FKDATAUTW", "");
            }
            try
            {
                obDruk.ZapamietajZnacznik("FKSTANNADZ", pismaWyk.stanNaDzien.Value.ToString(DateToMagicWord_FormatString));
            }
            catch
            {

                obDruk.ZapamietajZnacznik("FKSTANNADZ", "");
            }
            try
            {
                obDruk.ZapamietajZnacznik("FKKOMENT", pismaWyk.komentarz);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("FKKOMENT", "");
            }
            try
            {
                obDruk.ZapamietajZnacznik("FKOPIS", pismaWyk.opisDok);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("FKOPIS", "");
            }
            try
            {
                // Operator identifiers are turned into user descriptions through upr.
                obDruk.ZapamietajZnacznik("FKOPER", upr.DajOpisUzytkownika(pismaWyk.oper));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("FKOPER", "");
            }
            try
            {
                obDruk.ZapamietajZnacznik("FKOPERAKCP", upr.DajOpisUzytkownika(pismaWyk.operAkcept));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("FKOPERAKCP", "");
            }
            try
            {
                obDruk.ZapamietajZnacznik("FKDATAAKCP", pismaWyk.dataAkcept.Value.ToString(DateToMagicWord_FormatString));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("FKDATAAKCP", "");
            }


        }
        

        /// <summary>
        /// Copies five fields of the XSlAnal record into XAN markers.
        /// </summary>
        public void GenerujZnacznikiXSlAnal(Druk obDruk, XSlAnal anal, FKDokPismaWyk pismaWyk)
        {
            obDruk.ZapamietajZnacznik("XAN5000", anal.nazwaSkr);
            obDruk.ZapamietajZnacznik("XAN5001", anal.nzPelna);
            obDruk.ZapamietajZnacznik("XAN5002", anal.komentarz512);
            obDruk.ZapamietajZnacznik("XAN5005", anal.sySlow);
            obDruk.ZapamietajZnacznik("XAN5006", anal.syAnal);
        }
        /// <summary>
        /// Writes the XSlUS record's own fields, then its address hierarchy, then one group of
        /// account and bank markers per account title code.
        /// </summary>
        public void GenerujZnacznikiXSlUS(Druk obDruk, XSlUS us, FKDokPismaWyk pismaWyk)
        {
            obDruk.ZapamietajZnacznik("XUS3000", us.nazwaSkr);
            obDruk.ZapamietajZnacznik("XUS3001", us.nzUS1);
            obDruk.ZapamietajZnacznik("XUS3002", us.nzUS2);
            obDruk.ZapamietajZnacznik("XUS3006", us.nrUS);
            obDruk.ZapamietajZnacznik("XUS3007", us.kodEUS);

            obDruk.ZapamietajZnacznik("XUS3104", us.kodPoczt);
            obDruk.ZapamietajZnacznik("XUS3135", us.ulica);
            obDruk.ZapamietajZnacznik("XUS3138", us.nrDomu);
            obDruk.ZapamietajZnacznik("XUS3139", us.nrMieszk);
            // Requires nrMiasta to be present and not negative; otherwise every place marker from
            // city down to voivodeship is written empty.
            if (us.nrMiasta != null && us.nrMiasta >= 0)
            {
                XInfra.XSlMiast miasto = XInfra.XSlMiast.DajObiekt(us.nrMiasta.Value);
                obDruk.ZapamietajZnacznik("XUS3100", miasto.nMiasta);

                // Each deeper level is looked up only when the key taken from the level above is
                // not negative. When a level is missing, its markers and all deeper ones are
                // written empty.
                if (miasto.lpGmina >= 0)
                {
                    XInfra.XSlGmin gmina = XInfra.XSlGmin.DajObiekt(miasto.lpGmina);
                    obDruk.ZapamietajZnacznik("XUS3106", gmina.nGmina);
                    obDruk.ZapamietajZnacznik("XUS3110", gmina.kodGus);
                    if (gmina.lpPow >= 0)
                    {
                        XInfra.XSlPow powiat = XInfra.XSlPow.DajObiekt(gmina.lpPow);
                        obDruk.ZapamietajZnacznik("XUS3114", powiat.nPowiat);
                        obDruk.ZapamietajZnacznik("XUS3118", powiat.kodGus);
                        // When syWoj is null or empty, this method writes neither voivodeship
                        // marker.
                        if (powiat.syWoj != null && powiat.syWoj != "")
                        {
                            XInfra.XSlWoj wojewodztwo = XInfra.XSlWoj.DajObiekt(powiat.syWoj);
                            obDruk.ZapamietajZnacznik("XUS3122", wojewodztwo.nWojew);
                            obDruk.ZapamietajZnacznik("XUS3126", wojewodztwo.kodGus);
                        }
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XUS3114", "");
                        obDruk.ZapamietajZnacznik("XUS3118", "");
                        obDruk.ZapamietajZnacznik("XUS3122", "");
                        obDruk.ZapamietajZnacznik("XUS3126", "");
                    }
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XUS3106", "");
                    obDruk.ZapamietajZnacznik("XUS3110", "");
                    obDruk.ZapamietajZnacznik("XUS3114", "");
                    obDruk.ZapamietajZnacznik("XUS3118", "");
                    obDruk.ZapamietajZnacznik("XUS3122", "");
                    obDruk.ZapamietajZnacznik("XUS3126", "");
                }
            }
            else
            {
                obDruk.ZapamietajZnacznik("XUS3100", "");
                obDruk.ZapamietajZnacznik("XUS3106", "");
                obDruk.ZapamietajZnacznik("XUS3110", "");
                obDruk.ZapamietajZnacznik("XUS3114", "");
                obDruk.ZapamietajZnacznik("XUS3118", "");
                obDruk.ZapamietajZnacznik("XUS3122", "");
                obDruk.ZapamietajZnacznik("XUS3126", "");
            }
            DSZnaczniki dsZnaczniki;
            dsZnaczniki = new DSZnaczniki();
            // Fills the set's account-title table with the codes linked to this nrUS.
            XSlUSKontaB.DajKodTytKontaDlaUS(us.nrUS, dsZnaczniki);
            foreach (DSZnaczniki.XSlUSKontaB_TytulyKontaRow rUSK in dsZnaczniki.XSlUSKontaB_TytulyKonta.Rows)
            {
                XInfra.XSlUSKontaB uk;
                uk = XInfra.XSlUSKontaB.DajObiektDlaTytKonta(rUSK.KodTytuluKonta, us.nrUS);
                // Each marker name gets the title code as a suffix, so a code ABC gives
                // XUS3600_ABC, XUS3603_ABC and so on, one group per code.
                obDruk.ZapamietajZnacznik("XUS3600_" + rUSK.KodTytuluKonta, (uk.nrBanku));
                obDruk.ZapamietajZnacznik("XUS3601_" + rUSK.KodTytuluKonta, (uk.syWaluty));
                obDruk.ZapamietajZnacznik("XUS3603_" + rUSK.KodTytuluKonta, (uk.nrKonta));
                XInfra.XTytulKonta tytulKonta = XInfra.XTytulKonta.DajObiekt(rUSK.KodTytuluKonta);
                obDruk.ZapamietajZnacznik("XUS3606_" + rUSK.KodTytuluKonta, (tytulKonta.opis));
                // The bank is found by the nrBanku of the account entry loaded for this code.
                XInfra.XSlBank bank = XInfra.XSlBank.DajObiekt(uk.nrBanku);
                obDruk.ZapamietajZnacznik("XUS3610_" + rUSK.KodTytuluKonta, (bank.nazwaSkr));
                obDruk.ZapamietajZnacznik("XUS3611_" + rUSK.KodTytuluKonta, (bank.nzBank1));
                obDruk.ZapamietajZnacznik("XUS3612_" + rUSK.KodTytuluKonta, (bank.nzBank2));
            }
        }
    }
}
