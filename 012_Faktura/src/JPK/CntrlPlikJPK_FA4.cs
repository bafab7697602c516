/*
 * Builds a JPK_FA variant 4 XML file from the invoices and corrections stored for a month range,
 * and reads such a file back into the ledger tables. TworzPlikJPKFA_4 fills the header, then the
 * company subject and its address, then lets WypelnijDaneFaktur walk the invoices and after them
 * the corrections, summing their positions by the rows of the period's VAT table, and finally
 * serializes everything with XmlCreator. Problems found along the way go into one shared list of
 * notes that the caller gets back with the result. WczytajJPKFaktura4 deserializes a file and
 * hands each invoice to JPKFaktura4_DopiszFakture, which writes the counterparty, a document and
 * its positions inside one database transaction per invoice. Both directions read the company
 * record and the VAT table through the period number okresO given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using Infra.Xml;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Faktura.JPK.JPK_FA_4;

namespace Faktura.JPK
{
    public class CntrlPlikJPK_FA4
    {
        /// <summary>
        /// Used only on the import path: it opens and closes the connection and transaction through
        /// DajDostepBd and supplies the operator login for newly created parameters.
        /// </summary>
        public Uprawnienia upr;
        /// <summary>
        /// Its okresO selects the active company record, the VAT table for export and the VAT row
        /// lookups on import.
        /// </summary>
        private XOkresy okres;

        public CntrlPlikJPK_FA4(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Returns a result in every case: CzyUtworzonoJPK is true and PlikJPK is filled only when
        /// every step, serialization included, finished without an exception. BledyIUwagi always
        /// holds the notes gathered so far, plus the exception message when one occurred. The month
        /// and year pairs give the first and last month of the range, both inclusive.
        /// </summary>
        public WynikiKonstrukcjiJPK TworzPlikJPKFA_4(int pMiesOd, int pRokOd, int pMiesDo, int pRokDo, Label pSlad)
        {
            WynikiKonstrukcjiJPK wynikiKonstrukcjiJPK = new WynikiKonstrukcjiJPK();
            // pSlad doubles as a progress counter on the form: it is reset here and
            // WypelnijDaneFaktur adds one per invoice and per correction by parsing its text, so
            // the text must stay an integer.
            pSlad.Text = "0";
            List<string> bledyIUwagi = new List<string>();
            try
            {
                JPK_FA_4.JPK jpk = new JPK_FA_4.JPK();
                DateTime dataOd = new DateTime(pRokOd, pMiesOd, 1);
                // The range ends on the last day of the end month: the first of the month is moved
                // one month on and one day back, so month 2 ends on the 28th or 29th and month 12
                // rolls into the next year before stepping back to the 31st.
                DateTime dataDo = new DateTime(pRokDo, pMiesDo, 1).AddMonths(1).AddDays(-1);
                // The header and subject steps report missing company or tax office data as notes
                // and leave those fields empty, so a file can still be produced when such notes
                // exist.
                jpk.Naglowek = JPKNaglowek(dataOd, dataDo, bledyIUwagi);
                jpk.Podmiot1 = Podmiot1(bledyIUwagi);
                WypelnijDaneFaktur(jpk, pRokOd, pMiesOd, pRokDo, pMiesDo, bledyIUwagi, pSlad);
                // Serialization runs only after every section is in place; if it throws, PlikJPK
                // stays unset and the flag is never raised.
                var xmlCreator = new XmlCreator<JPK_FA_4.JPK>(false);
                wynikiKonstrukcjiJPK.PlikJPK = xmlCreator.Create(jpk);
                wynikiKonstrukcjiJPK.CzyUtworzonoJPK = true;
            }
            catch (Exception ex)
            {
                // Any exception from the steps above lands here as a single note, after the notes
                // already collected.
                wynikiKonstrukcjiJPK.CzyUtworzonoJPK = false;
                bledyIUwagi.Add("Błąd: " + ex.Message);
            }
            wynikiKonstrukcjiJPK.BledyIUwagi = bledyIUwagi.ToArray();
            return wynikiKonstrukcjiJPK;
        }

        /// <summary>
        /// Fills the invoice sections and both control sections of jpk. Invoices are processed
        /// first and corrections after them, each producing one JPKFaktura plus one
        /// JPKFakturaWiersz per matched position, linked to it by document number. Both passes
        /// share the counters and lists declared below, so the control totals cover invoices and
        /// corrections together. The dataset dsFaktNag is reused: it holds invoice headers and
        /// positions in the first pass and correction headers and positions in the second.
        /// </summary>
        private void WypelnijDaneFaktur(JPK_FA_4.JPK jpk, int pRokOd, int pMiesOd, int pRokDo, int pMiesDo, List<string> bledyIUwagi, Label pSlad)
        {
            // A position rate equal to this value is reported as zw and a rate below it as np; the
            // import side maps zw back to -1 and np to -2.
            int procVat_ZW = -1;
            // Counts documents of both kinds; it becomes LiczbaFaktur in the control section.
            int liczbaFakturWierszyFaktury = 0;
            // Sum of P_15 over all documents, reported as WartoscFaktur.
            decimal wartoscFaktur = 0m;
            // Number of JPK rows written, reported as LiczbaWierszyFaktur.
            int liczbaWierszyFaktur = 0;
            // Sum of P_11 over all rows, reported as WartoscWierszyFaktur.
            decimal wartoscPozycjiFakturWierszyFaktur = 0m;
            List<JPKFaktura> jpkFakturaLista = new List<JPKFaktura>();
            List<JPKFakturaWiersz> jpkFakturaWierszLista = new List<JPKFakturaWiersz>();

            decimal kwotaNettoSumaWierszyDokumentu_SprawdzeniePrawidlowosciDokumentu = 0m;

            DataSet dsFaktNagKOR = new DataSet();
            // Row i of this VAT table owns slot i of every per-document sum array below, so the
            // order in which DajWszystkoOkresO returns the rows decides which P_13 and P_14 fields
            // receive which rate. dsFaktNagKOR only serves as the container the call fills.
            DataTable dtTabVat = XTabVat.DajWszystkoOkresO(okres.okresO, dsFaktNagKOR).Tables[0];
            DataSet dsFaktNag = new DataSet();
            // Loads every invoice header of the month range into the FAFaktNag table of dsFaktNag.
            FAFaktNag.DajWszystko(pRokOd, pMiesOd, pRokDo, pMiesDo, dsFaktNag);
            // The company's city is looked up once and reused as P_3D on every invoice and
            // correction.
            string miasto = XSlMiast.DajObiekt(XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC").idMiejscowosc).nMiasta;
            foreach (DataRow dr in dsFaktNag.Tables["FAFaktNag"].Rows)  //faktury
            {
                // Counting up and then calling Application.DoEvents lets the form repaint the
                // counter during a long loop running on the UI thread.
                pSlad.Text = (int.Parse(pSlad.Text) + 1).ToString();
                Application.DoEvents();
                FAFaktNag fafaktnag = FAFaktNag.DataRow2FAFaktNag(dr);
                string nrDokumentu = fafaktnag.DajNrFaktText();
                TKodWaluty kodWaluty = TKodWaluty.PLN;
                // A currency symbol that is not a TKodWaluty member makes Enum.Parse throw; the
                // empty catch keeps the PLN default.
                try { kodWaluty = (TKodWaluty)Enum.Parse(typeof(TKodWaluty), fafaktnag.walutaSymbol); }
                catch { }
                // The positions of the previous invoice are removed first so that
                // DajPozycjeFaktury leaves only this invoice's rows; on the first pass the table
                // may not exist yet, and the empty catch absorbs that.
                try { dsFaktNag.Tables["FAFaktPoz"].Clear(); }
                catch { }
                // The key passed here is the invoice's register, number, year and month; the Value
                // reads require all three numeric parts to be present.
                FAFaktPoz.DajPozycjeFaktury(fafaktnag.rejestrFaktur, fafaktnag.nrFaktury.Value, fafaktnag.rokSprzedazy.Value, fafaktnag.miesiacSprzedazy.Value, dsFaktNag);
                // Per-rate net and VAT sums for this one invoice, one slot per VAT table row; they
                // start at zero for every document.
                decimal[] sumaKwotNettoWg_VAT = new decimal[dtTabVat.Rows.Count];
                decimal[] sumaKwotVATWg_VAT = new decimal[dtTabVat.Rows.Count];
                for (int i = 0; i < dtTabVat.Rows.Count; i++)
                {
                    sumaKwotNettoWg_VAT[i] = sumaKwotVATWg_VAT[i] = 0;
                }
                decimal sumaKwotNetto = 0m;
                decimal sumaKwotVAT = 0m;
                foreach (DataRow drPoz in dsFaktNag.Tables["FAFaktPoz"].Rows)   //wiersze faktur
                {
                    FAFaktPoz fafaktPoz = FAFaktPoz.DataRow2FAFaktPoz(drPoz);
                    // Each position is compared with every VAT table row and its amounts go to
                    // every slot whose procVat equals its rate; a position whose rate matches no
                    // row produces no JPK row and adds nothing to any total.
                    for (int i = 0; i < dtTabVat.Rows.Count; i++)
                    {
                        // Positions with a rate of -2 or lower are left out completely.
                        if (fafaktPoz.vatProcent.Value > -2)
                        {
                            XTabVat xtabVat = XTabVat.DataRow2XTabVat(dtTabVat.Rows[i]);
                            // The rate is turned into a double through its string form so it can
                            // be compared with the double procVat of the table row.
                            if (double.Parse(fafaktPoz.vatProcent.Value.ToString()) == xtabVat.procVat)
                            {
                                sumaKwotNettoWg_VAT[i] += fafaktPoz.nettoWartosc.Value;
                                sumaKwotVATWg_VAT[i] += fafaktPoz.vatWartosc.Value;
                                // These document totals feed P_15, while the per-slot sums feed
                                // P_13 and P_14.
                                sumaKwotNetto += fafaktPoz.nettoWartosc.Value;
                                sumaKwotVAT += fafaktPoz.vatWartosc.Value;
                                kwotaNettoSumaWierszyDokumentu_SprawdzeniePrawidlowosciDokumentu += fafaktPoz.nettoWartosc.Value + fafaktPoz.vatWartosc.Value;
                                // Item23 is the fallback: a rate for which no member named "Item"
                                // plus the rate exists makes Enum.Parse throw, and the catch
                                // restores Item23. For a rate of 8 the name tried is "Item8".
                                JPKFakturaWierszP_12 jpkFakturaWierszP_12 = JPKFakturaWierszP_12.Item23;
                                try
                                {
                                    if (fafaktPoz.vatProcent == procVat_ZW) jpkFakturaWierszP_12 = JPKFakturaWierszP_12.zw;
                                    else if (fafaktPoz.vatProcent < procVat_ZW) jpkFakturaWierszP_12 = JPKFakturaWierszP_12.np;
                                    else jpkFakturaWierszP_12 = (JPKFakturaWierszP_12)Enum.Parse(typeof(JPKFakturaWierszP_12), "Item" + fafaktPoz.vatProcent.Value.ToString("n0"));
                                }
                                catch { jpkFakturaWierszP_12 = JPKFakturaWierszP_12.Item23; };
                                // P_2B carries the document number, which is the only link between
                                // a row and its invoice in the file; the import matches rows to
                                // invoices by comparing it with P_2A.
                                var jpkFakturaWiersz = new JPKFakturaWiersz()
                                {
                                    P_2B = nrDokumentu,
                                    P_7 = fafaktPoz.nazwaPozycji1 + fafaktPoz.nazwaPozycji2 + fafaktPoz.nazwaPozycji3 + fafaktPoz.nazwaPozycji4 + fafaktPoz.nazwaPozycji5,

                                    P_8BSpecified = true,
                                    P_8B = fafaktPoz.ilosc.Value,
                                    P_9ASpecified = true,
                                    P_9A = Math.Round(fafaktPoz.cenaJednostkowa.Value, 2, MidpointRounding.AwayFromZero),
                                    P_9B = 0m,
                                    P_9BSpecified = true,
                                    P_10 = 0m,
                                    P_10Specified = true,
                                    P_11 = fafaktPoz.nettoWartosc.Value,
                                    P_11Specified = true,
                                    P_11ASpecified = false,
                                    P_12 = jpkFakturaWierszP_12,
                                    P_12Specified = true,
                                    P_12_XIISpecified = false
                                };
                                // The unit is written only when it holds text; a blank unit leaves
                                // P_8A unset.
                                if (!string.IsNullOrWhiteSpace(fafaktPoz.jednostkaMiary)) jpkFakturaWiersz.P_8A = fafaktPoz.jednostkaMiary;
                                jpkFakturaWierszLista.Add(jpkFakturaWiersz);
                                // The row total uses the unrounded net value, the same value as
                                // P_11.
                                wartoscPozycjiFakturWierszyFaktur += jpkFakturaWiersz.P_11;
                                liczbaWierszyFaktur++;
                            }
                        }
                    }
                }

                // Header values for the invoice. The company name, NIP and city are repeated on
                // every document, and the buyer name joins six parts with no separator while
                // street and town are joined with a comma and space.
                var jpkFaktura = new JPKFaktura()
                {
                    KodWaluty = kodWaluty,
                    P_1 = (DateTime)fafaktnag.dataWystawienia,
                    P_2A = fafaktnag.DajNrFaktText(),
                    P_3A = fafaktnag.platnikNaKth1 + fafaktnag.platnikNaKth2 + fafaktnag.platnikNaKth3 + fafaktnag.platnikNaKth4 + fafaktnag.platnikNaKth5 + fafaktnag.platnikNaKth6,
                    P_3B = fafaktnag.platnikUlica + ", " + fafaktnag.platnikMiejscowosc,
                    P_3C = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC").naSkrFirmy,
                    P_3D = miasto,
                    P_4B = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC").nIP,
                    P_6Specified = false,
                    P_13_5Specified = false,
                    P_14_5Specified = false,
                    P_13_6 = sumaKwotNettoWg_VAT[4],
                    P_13_6Specified = true,
                    P_13_7 = sumaKwotNettoWg_VAT[5],
                    P_13_7Specified = true,
                    P_15 = sumaKwotNetto + sumaKwotVAT,
                    P_16 = false,
                    P_17 = false,
                    P_18 = false,
                    P_19 = false,
                    P_20 = false,
                    P_21 = false,
                    P_22 = false,
                    P_22ASpecified = false,
                    P_23 = false,
                    P_106E_2 = false,
                    P_106E_3 = false,

                    RodzajFaktury = JPKFakturaRodzajFaktury.VAT
                };
                // The buyer's country code is looked up; an unknown code falls back to the PL
                // record.
                XPanstwa panstwaUE = XPanstwa.DajObiekt(fafaktnag.platnikSyKraj);
                if (panstwaUE == null)
                {
                    panstwaUE = XPanstwa.DajObiekt("PL");
                }
                // Only a buyer in another EU country gets P_4A, always PL, and P_5A, the buyer's
                // own code; a Polish or non-EU buyer gets neither.
                if (panstwaUE.czyUE && panstwaUE.syKraj != "PL")
                {
                    jpkFaktura.P_4ASpecified = true;
                    jpkFaktura.P_4A = TKodyKrajowUE.PL;
                    try
                    {
                        // A country code missing from TKodyKrajowUE throws here, and the catch
                        // leaves P_4A set but P_5A unspecified.
                        TKodyKrajowUE tKodyKrajowUE = (TKodyKrajowUE)Enum.Parse(typeof(TKodyKrajowUE), fafaktnag.platnikSyKraj);
                        jpkFaktura.P_5ASpecified = true;
                        jpkFaktura.P_5A = tKodyKrajowUE;
                    }
                    catch
                    {
                        jpkFaktura.P_5ASpecified = false;
                    }
                }
                else
                {
                    jpkFaktura.P_4ASpecified = false;
                    jpkFaktura.P_5ASpecified = false;
                }
                // The buyer NIP is copied only when it holds text, so on invoices a blank NIP
                // leaves P_5B unset.
                if (!string.IsNullOrWhiteSpace(fafaktnag.platnikNIP)) jpkFaktura.P_5B = fafaktnag.platnikNIP;
                // Slots 0 to 3 map to P_13_1 to P_13_4 and P_14_1 to P_14_4. A rate slot whose net
                // sum is zero is marked unspecified together with its VAT, even if that VAT sum is
                // not zero.
                if (sumaKwotNettoWg_VAT[0] != 0)
                {
                    jpkFaktura.P_13_1 = sumaKwotNettoWg_VAT[0];
                    jpkFaktura.P_13_1Specified = true;
                    jpkFaktura.P_14_1 = sumaKwotVATWg_VAT[0];
                    jpkFaktura.P_14_1Specified = true;
                    // The converted VAT field is written only for a rate other than 1 and above 0,
                    // so PLN invoices at rate 1 and invoices with a zero or negative rate omit it.
                    if (fafaktnag.walutaPrzelwZl.Value != 1 && fafaktnag.walutaPrzelwZl.Value > 0)
                    {
                        // The VAT sum is multiplied by the invoice's rate and rounded away from
                        // zero, so 100.00 at a rate of 4.3215 gives 432.15.
                        jpkFaktura.P_14_1W = Math.Round(sumaKwotVATWg_VAT[0] * fafaktnag.walutaPrzelwZl.Value, 2, MidpointRounding.AwayFromZero);
                        jpkFaktura.P_14_1WSpecified = true;
                    }
                    else
                    {
                        jpkFaktura.P_14_1WSpecified = false;
                    }
                }
                else
                {
                    jpkFaktura.P_13_1Specified = false;
                    jpkFaktura.P_14_1Specified = false;
                    jpkFaktura.P_14_1WSpecified = false;
                }
                if (sumaKwotNettoWg_VAT[1] != 0)
                {
                    jpkFaktura.P_13_2 = sumaKwotNettoWg_VAT[1];
                    jpkFaktura.P_13_2Specified = true;
                    jpkFaktura.P_14_2 = sumaKwotVATWg_VAT[1];
                    jpkFaktura.P_14_2Specified = true;
                    if (fafaktnag.walutaPrzelwZl.Value != 1 && fafaktnag.walutaPrzelwZl.Value > 0)
                    {
                        jpkFaktura.P_14_2W = Math.Round(sumaKwotVATWg_VAT[1] * fafaktnag.walutaPrzelwZl.Value, 2, MidpointRounding.AwayFromZero);
                        jpkFaktura.P_14_2WSpecified = true;
                    }
                    else
                    {
                        jpkFaktura.P_14_2WSpecified = false;
                    }
                }
                else
                {
                    jpkFaktura.P_13_2Specified = false;
                    jpkFaktura.P_14_2Specified = false;
                    jpkFaktura.P_14_2WSpecified = false;
                }
                if (sumaKwotNettoWg_VAT[2] != 0)
                {
                    jpkFaktura.P_13_3 = sumaKwotNettoWg_VAT[2];
                    jpkFaktura.P_13_3Specified = true;
                    jpkFaktura.P_14_3 = sumaKwotVATWg_VAT[2];
                    jpkFaktura.P_14_3Specified = true;
                    if (fafaktnag.walutaPrzelwZl.Value != 1 && fafaktnag.walutaPrzelwZl.Value > 0)
                    {
                        jpkFaktura.P_14_3W = Math.Round(sumaKwotVATWg_VAT[2] * fafaktnag.walutaPrzelwZl.Value, 2, MidpointRounding.AwayFromZero);
                        jpkFaktura.P_14_3WSpecified = true;
                    }
                    else
                    {
                        jpkFaktura.P_14_3WSpecified = false;
                    }
                }
                else
                {
                    jpkFaktura.P_13_3Specified = false;
                    jpkFaktura.P_14_3Specified = false;
                    jpkFaktura.P_14_3WSpecified = false;
                }
                if (sumaKwotNettoWg_VAT[3] != 0)
                {
                    jpkFaktura.P_13_4 = sumaKwotNettoWg_VAT[3];
                    jpkFaktura.P_13_4Specified = true;
                    jpkFaktura.P_14_4 = sumaKwotVATWg_VAT[3];
                    jpkFaktura.P_14_4Specified = true;
                    if (fafaktnag.walutaPrzelwZl.Value != 1 && fafaktnag.walutaPrzelwZl.Value > 0)
                    {
                        jpkFaktura.P_14_4W = Math.Round(sumaKwotVATWg_VAT[3] * fafaktnag.walutaPrzelwZl.Value, 2, MidpointRounding.AwayFromZero);
                        jpkFaktura.P_14_4WSpecified = true;
                    }
                    else
                    {
                        jpkFaktura.P_14_4WSpecified = false;
                    }
                }
                else
                {
                    jpkFaktura.P_13_4Specified = false;
                    jpkFaktura.P_14_4Specified = false;
                    jpkFaktura.P_14_4WSpecified = false;
                }

                // Invoice-level counters advance once per document, whatever number of rows it
                // produced, including none.
                jpkFakturaLista.Add(jpkFaktura);
                liczbaFakturWierszyFaktury++;
                wartoscFaktur += jpkFaktura.P_15;

            }  //koniec faktur

            try
            {
                // Clear empties the rows of every table in the dataset, so the invoice headers and
                // positions are gone before the correction headers are loaded into the same
                // dataset.
                dsFaktNag.Clear();
            }
            catch { }
            // Loads every correction header of the month range into the FAKorNag table.
            FAKorNag.DajWszystko(pRokOd, pMiesOd, pRokDo, pMiesDo, dsFaktNag);

            foreach (DataRow dr in dsFaktNag.Tables["FAKorNag"].Rows) //korekty
            {
                // The same progress counter keeps rising, so its final value is the number of
                // invoices plus corrections.
                pSlad.Text = (int.Parse(pSlad.Text) + 1).ToString();
                Application.DoEvents();
                FAKorNag fakorNag = FAKorNag.DataRow2FAKorNag(dr);
                // The corrected invoice supplies the currency and the rate; when it is not found,
                // its key from the correction stands in, so the currency falls back to PLN and the
                // rate check fails.
                FAFaktNag fafaktNag = FAFaktNag.DajObiekt(fakorNag.rejestrFaktur, fakorNag.nrFaktury.Value, fakorNag.rokSprzedazy.Value, fakorNag.miesiacSprzedazy.Value);
                if (fafaktNag == null) fafaktNag = new FAFaktNag() { rejestrFaktur = fakorNag.rejestrFaktur, nrFaktury = fakorNag.nrFaktury, rokSprzedazy = fakorNag.rokSprzedazy, miesiacSprzedazy = fakorNag.miesiacSprzedazy, formatNumeruFaktury = fakorNag.formatNumeruKorekty, znakRozdzielajacy = fakorNag.znakRozdzielajacy };
                string nrDokumentu = fakorNag.DajNrKorText();
                TKodWaluty kodWaluty = TKodWaluty.PLN;
                try { kodWaluty = (TKodWaluty)Enum.Parse(typeof(TKodWaluty), fafaktNag.walutaSymbol); }
                catch { }

                // Both position tables are emptied before loading; the null-conditional calls skip
                // a table that does not exist yet.
                try { dsFaktNag.Tables["FAFaktPoz"]?.Clear(); dsFaktNag.Tables["FAKorPoz"]?.Clear(); }
                catch { }
                // Correction positions are keyed by the correction's own register, number, year
                // and month, not by those of the corrected invoice.
                FAKorPoz.DajPozycjeKorekty(fakorNag.rejestrKorekt, fakorNag.nrKorekty.Value, fakorNag.rokKorekty.Value, fakorNag.miesiacKorekty.Value, dsFaktNag);
                // The corrections repeat the invoice pass with FAKorPoz positions: the same rate
                // matching, the same P_12 mapping and the same totals, except that the unit price
                // comes from cena.
                decimal[] sumaKwotNettoWg_VAT = new decimal[dtTabVat.Rows.Count];
                decimal[] sumaKwotVATWg_VAT = new decimal[dtTabVat.Rows.Count];
                for (int i = 0; i < dtTabVat.Rows.Count; i++)
                {
                    sumaKwotNettoWg_VAT[i] = sumaKwotVATWg_VAT[i] = 0;
                }
                decimal sumaKwotNetto = 0m;
                decimal sumaKwotVAT = 0m;
                foreach (DataRow drPoz in dsFaktNag.Tables["FAKorPoz"].Rows)   //wiersze faktur
                {
                    FAKorPoz fakorPoz = FAKorPoz.DataRow2FAKorPoz(drPoz);
                    for (int i = 0; i < dtTabVat.Rows.Count; i++)
                    {
                        if (fakorPoz.vatProcent.Value > -2)
                        {
                            XTabVat xtabVat = XTabVat.DataRow2XTabVat(dtTabVat.Rows[i]);
                            if (double.Parse(fakorPoz.vatProcent.Value.ToString()) == xtabVat.procVat)
                            {
                                sumaKwotNettoWg_VAT[i] += fakorPoz.nettoWartosc.Value;
                                sumaKwotVATWg_VAT[i] += fakorPoz.vatWartosc.Value;
                                sumaKwotNetto += fakorPoz.nettoWartosc.Value;
                                sumaKwotVAT += fakorPoz.vatWartosc.Value;
                                kwotaNettoSumaWierszyDokumentu_SprawdzeniePrawidlowosciDokumentu += fakorPoz.nettoWartosc.Value + fakorPoz.vatWartosc.Value;
                                JPKFakturaWierszP_12 jpkFakturaWierszP_12 = JPKFakturaWierszP_12.Item23;
                                try
                                {
                                    if (fakorPoz.vatProcent == procVat_ZW) jpkFakturaWierszP_12 = JPKFakturaWierszP_12.zw;
                                    else if (fakorPoz.vatProcent < procVat_ZW) jpkFakturaWierszP_12 = JPKFakturaWierszP_12.np;
                                    else jpkFakturaWierszP_12 = (JPKFakturaWierszP_12)Enum.Parse(typeof(JPKFakturaWierszP_12), "Item" + fakorPoz.vatProcent.Value.ToString("n0"));
                                }
                                catch { jpkFakturaWierszP_12 = JPKFakturaWierszP_12.Item23; };
                                var jpkFakturaWiersz = new JPKFakturaWiersz()
                                {
                                    P_2B = nrDokumentu,
                                    P_7 = fakorPoz.nazwaPozycji1 + fakorPoz.nazwaPozycji2 + fakorPoz.nazwaPozycji3 + fakorPoz.nazwaPozycji4 + fakorPoz.nazwaPozycji5,
                                    P_8A = fakorPoz.jednostkaMiary,
                                    P_8BSpecified = true,
                                    P_8B = fakorPoz.ilosc.Value,
                                    P_9ASpecified = true,
                                    P_9A = Math.Round(fakorPoz.cena.Value, 2, MidpointRounding.AwayFromZero),
                                    P_9B = 0m,
                                    P_9BSpecified = true,
                                    P_10 = 0m,
                                    P_10Specified = true,
                                    P_11 = fakorPoz.nettoWartosc.Value,
                                    P_11Specified = true,
                                    P_11ASpecified = false,
                                    P_12 = jpkFakturaWierszP_12,
                                    P_12Specified = true,
                                    P_12_XIISpecified = false
                                };
                                jpkFakturaWierszLista.Add(jpkFakturaWiersz);
                                wartoscPozycjiFakturWierszyFaktur += jpkFakturaWiersz.P_11;
                                liczbaWierszyFaktur++;
                            }
                        }
                    }
                }

                var jpkFaktura = new JPKFaktura()
                {
                    KodWaluty = kodWaluty,
                    P_1 = (DateTime)fakorNag.dataKorekty,
                    P_2A = fakorNag.DajNrKorText(),
                    P_3A = fakorNag.platnikNaKth1 + fakorNag.platnikNaKth2 + fakorNag.platnikNaKth3 + fakorNag.platnikNaKth4 + fakorNag.platnikNaKth5 + fakorNag.platnikNaKth6,
                    P_3B = fakorNag.platnikUlica + ", " + fakorNag.platnikMiejscowosc,
                    P_3C = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC").naSkrFirmy,
                    P_3D = miasto,
                    P_4B = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC").nIP,
                    P_5B = fakorNag.platnikNIP,
                    P_6Specified = false,
                    P_13_5Specified = false,
                    P_14_5Specified = false,
                    P_13_6 = sumaKwotNettoWg_VAT[4],
                    P_13_6Specified = true,
                    P_13_7 = sumaKwotNettoWg_VAT[5],
                    P_13_7Specified = true,
                    P_15 = sumaKwotNetto + sumaKwotVAT,
                    P_16 = false,
                    P_17 = false,
                    P_18 = false,
                    P_19 = false,
                    P_20 = false,
                    P_21 = false,
                    P_22 = false,
                    P_22ASpecified = false,
                    P_23 = false,
                    P_106E_2 = false,
                    P_106E_3 = false,

                    RodzajFaktury = JPKFakturaRodzajFaktury.KOREKTA,
                    PrzyczynaKorekty = fakorNag.przyczynaKorekty,
                    NrFaKorygowanej = fafaktNag.DajNrFaktText()
                };
                XPanstwa panstwaUE = XPanstwa.DajObiekt(fakorNag.platnikSyKraj);
                if (panstwaUE == null)
                {
                    panstwaUE = XPanstwa.DajObiekt("PL");
                }
                if (panstwaUE.czyUE && panstwaUE.syKraj != "PL")
                {
                    jpkFaktura.P_4ASpecified = true;
                    jpkFaktura.P_4A = TKodyKrajowUE.PL;
                    try
                    {
                        TKodyKrajowUE tKodyKrajowUE = (TKodyKrajowUE)Enum.Parse(typeof(TKodyKrajowUE), fakorNag.platnikSyKraj);
                        jpkFaktura.P_5ASpecified = true;
                        jpkFaktura.P_5A = tKodyKrajowUE;
                    }
                    catch
                    {
                        jpkFaktura.P_5ASpecified = false;
                    }
                }
                else
                {
                    jpkFaktura.P_4ASpecified = false;
                    jpkFaktura.P_5ASpecified = false;
                }
                if (sumaKwotNettoWg_VAT[0] != 0)
                {
                    jpkFaktura.P_13_1 = sumaKwotNettoWg_VAT[0];
                    jpkFaktura.P_13_1Specified = true;
                    jpkFaktura.P_14_1 = sumaKwotVATWg_VAT[0];
                    jpkFaktura.P_14_1Specified = true;
                    // The currency rate comes from the corrected invoice, not from the correction
                    // itself.
                    if (fafaktNag.walutaPrzelwZl.Value != 1 && fafaktNag.walutaPrzelwZl.Value > 0)
                    {
                        jpkFaktura.P_14_1W = Math.Round(sumaKwotVATWg_VAT[0] * fafaktNag.walutaPrzelwZl.Value, 2, MidpointRounding.AwayFromZero);
                        jpkFaktura.P_14_1WSpecified = true;
                    }
                    else
                    {
                        jpkFaktura.P_14_1WSpecified = false;
                    }
                }
                else
                {
                    jpkFaktura.P_13_1Specified = false;
                    jpkFaktura.P_14_1Specified = false;
                    jpkFaktura.P_14_1WSpecified = false;
                }
                if (sumaKwotNettoWg_VAT[1] != 0)
                {
                    jpkFaktura.P_13_2 = sumaKwotNettoWg_VAT[1];
                    jpkFaktura.P_13_2Specified = true;
                    jpkFaktura.P_14_2 = sumaKwotVATWg_VAT[1];
                    jpkFaktura.P_14_2Specified = true;
                    if (fafaktNag.walutaPrzelwZl.Value != 1 && fafaktNag.walutaPrzelwZl.Value > 0)
                    {
                        jpkFaktura.P_14_2W = Math.Round(sumaKwotVATWg_VAT[1] * fafaktNag.walutaPrzelwZl.Value, 2, MidpointRounding.AwayFromZero);
                        jpkFaktura.P_14_2WSpecified = true;
                    }
                    else
                    {
                        jpkFaktura.P_14_2WSpecified = false;
                    }
                }
                else
                {
                    jpkFaktura.P_13_2Specified = false;
                    jpkFaktura.P_14_2Specified = false;
                    jpkFaktura.P_14_2WSpecified = false;
                }
                if (sumaKwotNettoWg_VAT[2] != 0)
                {
                    jpkFaktura.P_13_3 = sumaKwotNettoWg_VAT[2];
                    jpkFaktura.P_13_3Specified = true;
                    jpkFaktura.P_14_3 = sumaKwotVATWg_VAT[2];
                    jpkFaktura.P_14_3Specified = true;
                    if (fafaktNag.walutaPrzelwZl.Value != 1 && fafaktNag.walutaPrzelwZl.Value > 0)
                    {
                        jpkFaktura.P_14_3W = Math.Round(sumaKwotVATWg_VAT[2] * fafaktNag.walutaPrzelwZl.Value, 2, MidpointRounding.AwayFromZero);
                        jpkFaktura.P_14_3WSpecified = true;
                    }
                    else
                    {
                        jpkFaktura.P_14_3WSpecified = false;
                    }
                }
                else
                {
                    jpkFaktura.P_13_3Specified = false;
                    jpkFaktura.P_14_3Specified = false;
                    jpkFaktura.P_14_3WSpecified = false;
                }
                if (sumaKwotNettoWg_VAT[3] != 0)
                {
                    jpkFaktura.P_13_4 = sumaKwotNettoWg_VAT[3];
                    jpkFaktura.P_13_4Specified = true;
                    jpkFaktura.P_14_4 = sumaKwotVATWg_VAT[3];
                    jpkFaktura.P_14_4Specified = true;
                    if (fafaktNag.walutaPrzelwZl.Value != 1 && fafaktNag.walutaPrzelwZl.Value > 0)
                    {
                        jpkFaktura.P_14_4W = Math.Round(sumaKwotVATWg_VAT[3] * fafaktNag.walutaPrzelwZl.Value, 2, MidpointRounding.AwayFromZero);
                        jpkFaktura.P_14_4WSpecified = true;
                    }
                    else
                    {
                        jpkFaktura.P_14_4WSpecified = false;
                    }
                }
                else
                {
                    jpkFaktura.P_13_4Specified = false;
                    jpkFaktura.P_14_4Specified = false;
                    jpkFaktura.P_14_4WSpecified = false;
                }

                // Corrections are counted in the same totals as invoices, so LiczbaFaktur and
                // WartoscFaktur cover both kinds.
                jpkFakturaLista.Add(jpkFaktura);
                liczbaFakturWierszyFaktury++;
                wartoscFaktur += jpkFaktura.P_15;

            }           //koniec korekt

            // The lists become arrays in the order collected: all invoices first, then all
            // corrections, and rows in the same order.
            jpk.Faktura = jpkFakturaLista.ToArray();
            jpk.FakturaWiersz = jpkFakturaWierszLista.ToArray();
            jpk.FakturaCtrl = new JPKFakturaCtrl()
            {
                LiczbaFaktur = liczbaFakturWierszyFaktury.ToString(),
                WartoscFaktur = wartoscFaktur
            };
            jpk.FakturaWierszCtrl = new JPKFakturaWierszCtrl()
            {
                LiczbaWierszyFaktur = liczbaWierszyFaktur.ToString(),
                WartoscWierszyFaktur = wartoscPozycjiFakturWierszyFaktur
            };
        }

        /// <summary>
        /// Builds the file header for form JPK_FA variant 4 with the given range and the current
        /// time as creation time. The tax office code is the only field that depends on company
        /// data; when it cannot be found, notes are added and KodUrzedu keeps its default value.
        /// </summary>
        private JPKNaglowek JPKNaglowek(DateTime dataOd, DateTime dataDo, List<string> bledyIUwagi)
        {
            JPKNaglowek jpkNaglowek = new JPKNaglowek();
            jpkNaglowek.KodFormularza = new TNaglowekKodFormularza();
            jpkNaglowek.KodFormularza.Value = TKodFormularza.JPK_FA;
            jpkNaglowek.WariantFormularza = 4;
            jpkNaglowek.DataWytworzeniaJPK = DateTime.Now;
            jpkNaglowek.DataOd = dataOd;
            jpkNaglowek.DataDo = dataDo;
            // CelZlozenia is fixed at 1 for every file built here.
            jpkNaglowek.CelZlozenia = 1;
            XFirmaCechy xFirmaCechy = null;
            XSlUS xSlUS = null;
            xFirmaCechy = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (xFirmaCechy != null)
            {
                // The tax office is found through the company record's opisFirmy2 value.
                xSlUS = XSlUS.DajObiekt(xFirmaCechy.opisFirmy2);
            }
            // With no company record, xSlUS also stays null, so both notes below are added.
            if (xFirmaCechy == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            if (xSlUS == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy");
            }
            if (xSlUS != null)
            {
                TKodUS kodUrzedu;
                // The office code is matched case-insensitively to a TKodUS member named "Item"
                // followed by kodEUS; a code with no such member only adds a note naming the code
                // and office.
                if (Enum.TryParse("Item" + xSlUS.kodEUS, true, out kodUrzedu))
                {
                    jpkNaglowek.KodUrzedu = kodUrzedu;
                }
                else
                {
                    bledyIUwagi.Add("Błędny kod urzędu skarbowego: \"" + xSlUS.kodEUS + "\" dla urzędu firmy: \"" + xSlUS.nazwaSkr + "\"");
                }
            }
            return jpkNaglowek;
        }

        /// <summary>
        /// Builds the subject section from the active company record: the full name, the NIP with
        /// dashes and spaces removed, and the address from AdresPodmiotu1. Each missing piece adds
        /// a note and leaves its field empty; the address step still runs when the company record
        /// is missing.
        /// </summary>
        private JPKPodmiot1 Podmiot1(List<string> bledyIUwagi)
        {
            JPKPodmiot1 jpkPodmiot1 = new JPKPodmiot1();
            XFirmaCechy xFirmaCechy = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (xFirmaCechy == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            else
            {
                // The four name parts are joined by DajNazwePelnaFirmy, which stops at the first
                // blank part.
                string nazwaFirmy = DajNazwePelnaFirmy(new string[] { xFirmaCechy.naFirmy1, xFirmaCechy.naFirmy2, xFirmaCechy.naFirmy3, xFirmaCechy.naFirmy4 });
                if (string.IsNullOrEmpty(nazwaFirmy))
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");
                }
                string nip;
                if (!string.IsNullOrWhiteSpace(xFirmaCechy.nIP))
                {
                    // Dashes and spaces are stripped, so "12-34 5" becomes "12345"; other
                    // characters are kept.
                    nip = xFirmaCechy.nIP.Replace("-", "").Replace(" ", "");
                }
                else
                {
                    bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                    nip = string.Empty;
                }
                jpkPodmiot1.IdentyfikatorPodmiotu = new TIdentyfikatorOsobyNiefizycznej1();
                if (!string.IsNullOrEmpty(nazwaFirmy))
                {
                    jpkPodmiot1.IdentyfikatorPodmiotu.PelnaNazwa = nazwaFirmy;
                }
                if (!string.IsNullOrEmpty(nip))
                {
                    jpkPodmiot1.IdentyfikatorPodmiotu.Item = nip;
                    // ItemElementName tells the serializer that Item holds a NIP.
                    jpkPodmiot1.IdentyfikatorPodmiotu.ItemElementName = Faktura.JPK.JPK_FA_4.ItemChoiceType.NIP;
                }
            }
            jpkPodmiot1.Item = AdresPodmiotu1(bledyIUwagi);
            return jpkPodmiot1;
        }

        /// <summary>
        /// Builds a Polish address with country PL. Town, commune, county and voivodeship are
        /// resolved as a chain, and the first missing link adds one note and leaves that field and
        /// all later ones empty. Postal code, house number, flat number and street are read
        /// independently of the chain.
        /// </summary>
        private TAdresPolski1 AdresPodmiotu1(List<string> bledyIUwagi)
        {
            TAdresPolski1 tAdresPolski1 = new TAdresPolski1();
            tAdresPolski1.KodKraju = Faktura.JPK.JPK_FA_4.TKodKraju.PL;
            XFirmaCechy xFirmaCechy = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (xFirmaCechy == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            else
            {
                // Each dictionary row leads to the next: the city names its commune by lpGmina,
                // the commune its county by lpPow, and the county its voivodeship by syWoj.
                XSlMiast miasto = XSlMiast.DajObiekt(xFirmaCechy.idMiejscowosc);
                if (miasto == null)
                {
                    bledyIUwagi.Add("Nie wypełniono miasta w danych firmy");
                }
                else
                {
                    tAdresPolski1.Miejscowosc = miasto.nMiasta;
                    XSlGmin gmina = XSlGmin.DajObiekt(miasto.lpGmina);
                    if (gmina == null)
                    {
                        bledyIUwagi.Add("Nie wypełniono gminy dla miasta firmy: " + miasto.nMiasta);
                    }
                    else
                    {
                        tAdresPolski1.Gmina = gmina.nGmina;
                        XSlPow powiat = XSlPow.DajObiekt(gmina.lpPow);
                        if (powiat == null)
                        {
                            bledyIUwagi.Add("Nie wypełniono powiatu dla gminy firmy: " + gmina.nGmina);
                        }
                        else
                        {
                            tAdresPolski1.Powiat = powiat.nPowiat;
                            XSlWoj wojewodztwo = XSlWoj.DajObiekt(powiat.syWoj);
                            if (wojewodztwo == null)
                            {
                                bledyIUwagi.Add("Nie wypełniono województwa dla powiatu firmy: " + powiat.nPowiat);
                            }
                            else
                            {
                                tAdresPolski1.Wojewodztwo = wojewodztwo.nWojew;
                            }
                        }
                    }
                }
                if (string.IsNullOrWhiteSpace(xFirmaCechy.kodPoczt))
                {
                    bledyIUwagi.Add("Nie wypełniono kodu pocztowego w danych firmy");
                }
                else
                {
                    tAdresPolski1.KodPocztowy = xFirmaCechy.kodPoczt;
                }
                // House number and street are copied as they are, blank or not; the flat number is
                // set only when it holds text.
                tAdresPolski1.NrDomu = xFirmaCechy.nrDomu;
                if (!string.IsNullOrWhiteSpace(xFirmaCechy.nrLokalu))
                {
                    tAdresPolski1.NrLokalu = xFirmaCechy.nrLokalu;
                }
                tAdresPolski1.Ulica = xFirmaCechy.ulica;
            }
            return tAdresPolski1;
        }

        /// <summary>
        /// Joins the parts with single spaces up to the first blank one, so parts "A", "B", "", "C"
        /// give "A B"; the part after the gap is dropped, and a blank first part gives an empty
        /// string.
        /// </summary>
        private string DajNazwePelnaFirmy(params string[] czlonyNazwy)
        {
            return string.Join(" ", czlonyNazwy.TakeWhile(c => !string.IsNullOrWhiteSpace(c)));
        }

        /// <summary>
        /// Returns null on success and an error text otherwise. Each invoice is written in its own
        /// transaction, so when a later invoice fails the earlier ones stay saved and the method
        /// stops at the failing one.
        /// </summary>
        public string WczytajJPKFaktura4(string pPlik)
        {
            JPK_FA_4.JPK jpk;
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.Load(pPlik);
                XmlCreator<JPK_FA_4.JPK> XmlCreator = new XmlCreator<JPK_FA_4.JPK>(false);
                jpk = XmlCreator.Create(xml);
            }
            catch (Exception ex)
            {
                // A file that cannot be loaded as XML or deserialized into the JPK type returns at
                // once, before anything is written.
                return "Błędny format pliku." + Environment.NewLine + ex.Message;
            }
            var jpkFaktura = jpk.Faktura;
            var jpkFakturaWiersz = jpk.FakturaWiersz;
            for (int i = 0; i < jpkFaktura.Length; i++)
            {
                var faktura = jpkFaktura[i];
                bool czyPoprawnieDopisano = true;
                // Only documents of kind VAT or KOREKTA are imported; any other kind is skipped
                // and counts as success.
                if (faktura.RodzajFaktury == JPKFakturaRodzajFaktury.VAT || faktura.RodzajFaktury == JPKFakturaRodzajFaktury.KOREKTA)
                {
                    // All rows of the file are passed each time; the callee picks those whose P_2B
                    // equals the invoice's P_2A.
                    czyPoprawnieDopisano = JPKFaktura4_DopiszFakture(faktura, jpkFakturaWiersz);
                }
                if (!czyPoprawnieDopisano)
                {
                    return "Błąd wczytania!";
                }
            }

            return null;
        }

        /// <summary>
        /// Writes one file invoice as a sales document with its positions and, when it is new, the
        /// buyer as a foreign counterparty. Returns false after rolling back and showing a message
        /// when the register, its system number definition or a unique document slot is missing, or
        /// when any step throws. On success the transaction is committed.
        /// </summary>
        private bool JPKFaktura4_DopiszFakture(JPKFaktura jpkFA, JPKFakturaWiersz[] jpkWiersze)
        {
            // The connection and transaction are opened first; the early returns below and the
            // catch, which takes any error from here on, close both.
            upr.DajDostepBd().OtworzPolaczenie();
            upr.DajDostepBd().OtworzTransakcje();
            // punkt records the last step reached and is shown as "Linia bledu" when an exception
            // is caught, to locate the failure.
            int punkt = 0;
            try
            {
                // Missing import parameters are created with defaults, register FS and dictionary
                // symbol KA; this happens inside the transaction, so a later failure rolls their
                // creation back too.
                FAParGlob fapgaRejestr = FAParGlob.DajObiekt("IMPORTJPKFAREJ");
                if (fapgaRejestr == null)
                {
                    fapgaRejestr = new FAParGlob() { syParam = "IMPORTJPKFAREJ", naParam = "Rejestr dla faktur importowanych z pliku JPK", wartoscParam = "FS", oper = upr.Login, lpPrezentacji = 0, dataCzas = System.DateTime.Now };
                    fapgaRejestr.Dopisz();
                }
                FAParGlob fapgaSyKTH = FAParGlob.DajObiekt("IMPORTJPKFASYSLOW");
                if (fapgaSyKTH == null)
                {
                    fapgaSyKTH = new FAParGlob() { syParam = "IMPORTJPKFASYSLOW", naParam = "Symbol slownika kth dla faktur importowanych z pliku JPK", wartoscParam = "KA", oper = upr.Login, lpPrezentacji = 0, dataCzas = System.DateTime.Now };
                    fapgaSyKTH.Dopisz();
                }

                // The register named by the parameter must exist; its rejWalut flag decides below
                // whether the document gets currency data.
                FARejFakt farejFakt = FARejFakt.DajObiekt(fapgaRejestr.wartoscParam);
                if (farejFakt == null)
                {
                    upr.DajDostepBd().ZamknijTransakcje(false);
                    upr.DajDostepBd().ZamknijPolaczenie();
                    MessageBox.Show("Brak rejestru zdefiniowanego w parametrze IMPORTJPKFAREJ", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                bool czyRejestrWalutowy = farejFakt.rejWalut.Value;
                // Both the document number and the pair number come from P_2A.
                string nrDokumentu = jpkFA.P_2A;
                string nrPary = jpkFA.P_2A;
                punkt = 1;
                FARejNrSyst farejNrSyst = FARejNrSyst.DajObiekt(farejFakt.rejestrFaktur);
                if (farejNrSyst == null)
                {
                    upr.DajDostepBd().ZamknijTransakcje(false);
                    upr.DajDostepBd().ZamknijPolaczenie();
                    MessageBox.Show("Brak definicji numeru systemu dla rejestru faktur " + farejFakt.rejestrFaktur, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                char nrSystemu = farejNrSyst.nrSystemu.Value;
                // An existing sales document with the same year, system number and document number
                // blocks the import, unless both its gross amounts are zero; such an empty
                // document is deleted and replaced.
                XIDokDoD xidokDoD = XIDokDoD.DajObiekt(jpkFA.P_1.Year, 'S', nrSystemu, nrDokumentu);
                if (xidokDoD != null)
                {
                    if (xidokDoD.kwotaBrutto.Value == 0 && xidokDoD.kwotaBruttoWal == 0)
                    {
                        xidokDoD.Usun();
                    }
                    else
                    {
                        upr.DajDostepBd().ZamknijTransakcje(false);
                        upr.DajDostepBd().ZamknijPolaczenie();
                        MessageBox.Show("Dokument " + nrDokumentu + " już był zaksięgowany!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                string rodzajDokumentow = "FS";
                string zawartoscInfo5 = "";
                string zawartoscInfo6 = "";
                XSlKthObcy kthObcy = new XSlKthObcy();
                // The buyer NIP from P_5B is both the dictionary key and the document's
                // kluczGlowny; a missing NIP becomes an empty key here.
                kthObcy.analitykaKlucz = jpkFA.P_5B ?? "";
                kthObcy.nIP = jpkFA.P_5B;   // numer NIP nabywcy
                kthObcy.bank1 = "";
                kthObcy.bank2 = "";
                kthObcy.dataCzas = DateTime.Now;
                kthObcy.email = "";
                kthObcy.grupaNumeracjiKth = "";
                kthObcy.kodPocztowy = "";
                kthObcy.kontoBankowe = "";
                kthObcy.miejscowosc = "";
                string skrotyZawartosciKthRequired = jpkFA.P_3A + ", " + jpkFA.P_3B;  // nazwa i adres nabywcy
                // Buyer name and address are cut into up to four 35-character parts, so at most
                // 140 characters survive; a 50-character text fills nazwa1 with 35 characters and
                // nazwa2 with the last 15, leaving nazwa3 and nazwa4 empty.
                kthObcy.nazwa1 = skrotyZawartosciKthRequired.Length > 35 ? skrotyZawartosciKthRequired.Substring(0, 35) : skrotyZawartosciKthRequired;
                kthObcy.nazwa2 = skrotyZawartosciKthRequired.Length > 70 ? skrotyZawartosciKthRequired.Substring(35, 35) : skrotyZawartosciKthRequired.Length > 35 ? skrotyZawartosciKthRequired.Substr(35) : "";
                kthObcy.nazwa3 = skrotyZawartosciKthRequired.Length > 105 ? skrotyZawartosciKthRequired.Substring(70, 35) : skrotyZawartosciKthRequired.Length > 70 ? skrotyZawartosciKthRequired.Substr(70) : "";
                kthObcy.nazwa4 = skrotyZawartosciKthRequired.Length > 140 ? skrotyZawartosciKthRequired.Substring(105, 35) : skrotyZawartosciKthRequired.Length > 105 ? skrotyZawartosciKthRequired.Substr(105) : "";
                // The short name is the first 35-character part.
                kthObcy.nazwaSkr = kthObcy.nazwa1;
                kthObcy.pesel = "";
                kthObcy.rdAnalityk = fapgaSyKTH.wartoscParam;
                kthObcy.regon = "";
                kthObcy.syKraj = "PL";
                kthObcy.telefon = "";
                kthObcy.ulica = "";
                // The existence check uses the dictionary symbol and analitykaKlucz, the buyer's NIP
                // that the document's kluczGlowny carries, so each buyer is written once.
                if (!XSlKthObcy.CzyIstnieje(kthObcy.rdAnalityk, kthObcy.analitykaKlucz))
                {
                    kthObcy.Dopisz();
                }

                // A fresh document object replaces any empty one deleted above.
                xidokDoD = new XIDokDoD();
                punkt = 2;
                xidokDoD.analityka = "";
                xidokDoD.bankKursu = "";
                xidokDoD.czyZaksFK = false;
                xidokDoD.dataSprzedazyWplywu = jpkFA.P_1;
                // P_6 is used when present; the export always leaves P_6 unspecified, so for its
                // files the issue date equals P_1.
                xidokDoD.dataWystawienia = jpkFA.P_6Specified ? jpkFA.P_6 : jpkFA.P_1;
                xidokDoD.info1 = rodzajDokumentow;
                xidokDoD.info2 = farejFakt.rejestrFaktur;
                xidokDoD.info3 = "";
                xidokDoD.info4 = "";
                xidokDoD.info5 = zawartoscInfo5;
                xidokDoD.info6 = zawartoscInfo6;
                xidokDoD.kluczGlowny = kthObcy.nIP;
                xidokDoD.kontoMA = "";
                xidokDoD.kontoWN = "";
                if (!czyRejestrWalutowy) xidokDoD.kurs = 1;
                else xidokDoD.kurs = 1;
                xidokDoD.kwota1 = 0;
                xidokDoD.kwota2 = 0;
                xidokDoD.kwota3 = 0;
                xidokDoD.kwota4 = 0;
                xidokDoD.kwota5 = 0;
                xidokDoD.kwota6 = 0;
                xidokDoD.kwota7 = 0;
                xidokDoD.kwota8 = 0;
                xidokDoD.kwota9 = 0;
                // Both gross amounts take P_15 directly, with no conversion.
                xidokDoD.kwotaBrutto = jpkFA.P_15;
                xidokDoD.kwotaBruttoWal = jpkFA.P_15;
                // Net and VAT fields 1 to 6 and 1 to 5 take the file's per-rate values when
                // specified and 0 otherwise; P_13_7 is not read.
                xidokDoD.netto1 = jpkFA.P_13_1Specified ? jpkFA.P_13_1 : 0;
                xidokDoD.netto2 = jpkFA.P_13_2Specified ? jpkFA.P_13_2 : 0;
                xidokDoD.netto3 = jpkFA.P_13_3Specified ? jpkFA.P_13_3 : 0;
                xidokDoD.netto4 = jpkFA.P_13_4Specified ? jpkFA.P_13_4 : 0;
                xidokDoD.netto5 = jpkFA.P_13_5Specified ? jpkFA.P_13_5 : 0;
                xidokDoD.netto6 = jpkFA.P_13_6Specified ? jpkFA.P_13_6 : 0;
                xidokDoD.netto7 = 0;
                xidokDoD.netto8 = 0;
                xidokDoD.netto9 = 0;
                xidokDoD.nrDokumentu = nrDokumentu;
                xidokDoD.nrDowodu = "";
                xidokDoD.nrPartiiFK = 0;
                xidokDoD.nrPary = nrPary;
                xidokDoD.nrSystemu = farejNrSyst.nrSystemu.Value;
                // The rate columns are fixed to 23, 8 and 5 for the first three slots and 0 for
                // the rest, whatever rates the file carries.
                xidokDoD.procVAT1 = 23;
                xidokDoD.procVAT2 = 8;
                xidokDoD.procVAT3 = 5;
                xidokDoD.procVAT4 = 0;
                xidokDoD.procVAT5 = 0;
                xidokDoD.procVAT6 = 0;
                xidokDoD.procVAT7 = 0;
                xidokDoD.procVAT8 = 0;
                xidokDoD.procVAT9 = 0;
                xidokDoD.vat1 = jpkFA.P_14_1Specified ? jpkFA.P_14_1 : 0;
                xidokDoD.vat2 = jpkFA.P_14_2Specified ? jpkFA.P_14_2 : 0;
                xidokDoD.vat3 = jpkFA.P_14_3Specified ? jpkFA.P_14_3 : 0;
                xidokDoD.vat4 = jpkFA.P_14_4Specified ? jpkFA.P_14_4 : 0;
                xidokDoD.vat5 = jpkFA.P_14_5Specified ? jpkFA.P_14_5 : 0;
                xidokDoD.vat6 = 0;
                xidokDoD.vat7 = 0;
                xidokDoD.vat8 = 0;
                xidokDoD.vat9 = 0;
                punkt = 3;
                // A currency register gets PLN at converter 1, dated on the issue date; any other
                // register gets converter 0.
                if (czyRejestrWalutowy)
                {
                    xidokDoD.przelicznikKursu = 1;
                    xidokDoD.dataKursu = xidokDoD.dataWystawienia;
                    xidokDoD.syWal = "PLN";
                }
                else
                {
                    xidokDoD.przelicznikKursu = 0;
                }
                xidokDoD.rodzajDokumentow = 'S';
                // The year comes from the issue date, the same date that keyed the duplicate check
                // only when P_6 is absent.
                xidokDoD.rok = xidokDoD.dataWystawienia.Value.Year;
                xidokDoD.syRejestru = farejFakt.rejestrFaktur;
                punkt = 4;
                // FKDOKTRESC chooses the document text: "0" gives the register symbol and "2" the
                // register name; an empty text is replaced by "Faktura".
                string wartRej = FAParGlob.DajObiekt("FKDOKTRESC").wartoscParam;
                if (wartRej == "0") xidokDoD.tresc = farejFakt.rejestrFaktur;
                else if (wartRej == "2") xidokDoD.tresc = farejFakt.nazwa;
                if (xidokDoD.tresc == "") xidokDoD.tresc = "Faktura";
                xidokDoD.wyekspDoTekstu = 0;
                xidokDoD.trescDod = "";
                xidokDoD.syFunKwVAT = "";
                // The document is written before its positions, which copy its number, pair,
                // system, year and register.
                xidokDoD.Dopisz();


                punkt = 5;
                punkt = 6;
                int okresO = this.okres.okresO;
                int lp = 0;
                // Positions are taken in file order and numbered from 1 by lp, only among rows
                // that belong to this invoice.
                for (int i = 0; i < jpkWiersze.Length; i++)                                         //dopisz pozycje faktury
                {
                    // Rows are linked to the invoice only through P_2B equal to P_2A, so two
                    // invoices with the same number would share rows.
                    if (jpkWiersze[i].P_2B != jpkFA.P_2A) continue;
                    lp++;
                    var jpkWiersz = jpkWiersze[i];
                    // A row without P_12 is treated as rate 0.
                    string s_procVat = jpkWiersz.P_12Specified ? jpkWiersz.P_12.ToString() : "item0";
                    // "zw" and "np" carry no number; they take the rates the export writes them for.
                    if (s_procVat == "zw") s_procVat = "item-1";
                    else if (s_procVat == "np") s_procVat = "item-2";
                    // The VAT row of the period for the row's rate provides pozVat and the rate
                    // used to compute VAT.
                    XTabVat xtabVat = XTabVat.DajObiekt(okresO, float.Parse(s_procVat.Substring(4)));
                    XIPozDoD xipozDoD = new XIPozDoD();
                    xipozDoD.czyZaksFK = false;
                    xipozDoD.dataCzas = System.DateTime.Now;
                    // Every position takes the document's issue date as its delivery date.
                    xipozDoD.dataDostawy = xidokDoD.dataWystawienia;
                    xipozDoD.indeks = "";
                    punkt = 7;
                    xipozDoD.info1 = xidokDoD.info1;
                    xipozDoD.info2 = xidokDoD.info2;
                    xipozDoD.info3 = xidokDoD.info3;
                    xipozDoD.kontoMA = "";
                    xipozDoD.kontoWN = "";
                    // kwota1 and kwotaPozNettoWal both take the row's net value P_11.
                    xipozDoD.kwota1 = jpkWiersz.P_11;
                    // P_11A is never set on export (P_11ASpecified is false), so for files written
                    // by this class the VAT is taken from the net value at the row's rate.
                    xipozDoD.kwota2 = jpkWiersz.P_11ASpecified ? jpkWiersz.P_11A - jpkWiersz.P_11 : Math.Round(jpkWiersz.P_11 * (decimal)Math.Max(xtabVat.procVat, 0) / 100, 2, MidpointRounding.AwayFromZero);
                    xipozDoD.kwota3 = 0;
                    xipozDoD.kwota4 = 0;
                    xipozDoD.kwota5 = 0;
                    xipozDoD.kwota6 = 0;
                    xipozDoD.kwota7 = 0;
                    xipozDoD.kwota8 = 0;
                    xipozDoD.kwota9 = 0;
                    xipozDoD.kwota10 = 0;
                    xipozDoD.kwota11 = 0;
                    xipozDoD.kwotaPozNettoWal = jpkWiersz.P_11;
                    xipozDoD.lpPozDok = lp;
                    xipozDoD.nrDokumentu = xidokDoD.nrDokumentu;
                    xipozDoD.nrPartii = 0;
                    xipozDoD.nrPary = xidokDoD.nrPary;
                    xipozDoD.nrSystemu = xidokDoD.nrSystemu.Value;
                    xipozDoD.oper = xidokDoD.oper;
                    xipozDoD.pozVat = xtabVat.pozVat;
                    // The rate is parsed back from the enum name by dropping its first four
                    // characters, so "Item23" gives 23; this relies on every P_12 value, including
                    // the "item0" default and the "zw" and "np" stand-ins, starting with a
                    // four-character prefix.
                    xipozDoD.procVat = double.Parse(s_procVat.Substring(4));
                    xipozDoD.rodzajDokumentow = xidokDoD.rodzajDokumentow;
                    xipozDoD.rok = xidokDoD.rok.Value;
                    xipozDoD.syRejestru = xidokDoD.syRejestru;
                    xipozDoD.syFunKwVAT = "";
                    xipozDoD.tresc1 = "";
                    punkt = 8;
                    xipozDoD.tresc1 = jpkWiersz.P_7;
                    punkt = 9;
                    if (xipozDoD.tresc1 == "") xipozDoD.tresc1 = "Faktura";
                    // The position text is the row's item name, "Faktura" when empty, cut to 40
                    // characters.
                    if (xipozDoD.tresc1.Length > 40) xipozDoD.tresc1 = xipozDoD.tresc1.Substring(0, 40);
                    xipozDoD.tresc2 = "";
                    // The position carries the buyer NIP and the analytics of its document.
                    xipozDoD.kluczGlowny = xidokDoD.kluczGlowny;
                    xipozDoD.analityka = xidokDoD.analityka;
                    xipozDoD.Dopisz();
                }
            }
            catch (Exception ex)
            {
                // Any exception after the transaction opened rolls back everything written for
                // this invoice, including parameters and the counterparty, and shows the step
                // reached.
                upr.DajDostepBd().ZamknijTransakcje(false);
                upr.DajDostepBd().ZamknijPolaczenie();
                MessageBox.Show("Wczytanie faktur JPK: " + ex.Message + Environment.NewLine + "Linia bledu=" + punkt.ToString());
                return false;
            }

            // Only this point commits, after the document and all its positions were written.
            upr.DajDostepBd().ZamknijTransakcje(true);
            upr.DajDostepBd().ZamknijPolaczenie();
            return true;
        }
    }
}
