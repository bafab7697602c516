/*
 * Builds a JPK_FA variant 3 XML document from the sales register for a range of whole months. A
 * modal dialog is opened with this controller, and TworzPlikJPKFA_3 assembles three parts in turn:
 * the header, the reporting company with its address, and the invoice data, then serializes them
 * with XmlCreator. Invoices and then corrections are loaded into one shared DataSet. Each position
 * is matched by rate against the period's VAT table, and per-row net and tax sums fill the
 * document fields, while each matched position also becomes an invoice row. Missing company, tax
 * office or address data is collected as messages, and any exception stops the build and is
 * returned as a message with the failure flag cleared.
 */
namespace Faktura.JPK
{
    using Faktura.JPK.JPK_FA_3;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using Infra.Formy;
    using Infra.XInfra;
    using Infra.Xml;
	using Infra.Bezpieczenstwo;

    /// <summary>
    /// Entry point registered through InfraExecutable. It holds the user's permissions and the
    /// period whose okresO key selects the VAT table and the active company record for every lookup
    /// below.
    /// </summary>
    [InfraExecutable("FAKT", "FAKTURA")]
    public class CntrlPlikJPK
    {
        #region vars

        /// <summary>
        /// Passed on to the dialog opened by DajPlikJPK_FA; nothing else in this class reads it.
        /// </summary>
        public Uprawnienia Permissions;
        /// <summary>
        /// Period whose okresO is the key for the VAT rate table and for each
        /// XFirmaCechy.DajObiektAktywny lookup.
        /// </summary>
        XOkresy okres;

        #endregion

        #region create

        /// <summary>
        /// Stores both arguments as given; nothing is loaded until a build is requested.
        /// </summary>
        public CntrlPlikJPK(Uprawnienia upr, XOkresy okres)
        {
            this.Permissions = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Factory that only wraps the constructor; both arguments are stored without a null check.
        /// </summary>
        public static CntrlPlikJPK DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            CntrlPlikJPK obj = new CntrlPlikJPK(upr, okres);

            return obj;
        }

        #endregion

        /// <summary>
        /// Opens the JPK_FA dialog modally, handing it the permissions, this controller and the
        /// period; the using block disposes the form once the dialog closes.
        /// </summary>
        [InfraExecutable("FAKT", "FAKTURA: Plik JPK_FA")]
        public void DajPlikJPK_FA()
        {
            using (FrmJPK_FA frm = new FrmJPK_FA(this.Permissions, this, okres))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Builds the whole JPK_FA document for the months from pMiesOd/pRokOd to pMiesDo/pRokDo
        /// and returns it with a success flag and the collected messages. Lookup gaps only add
        /// messages. Any exception is caught here, sets CzyUtworzonoJPK to false and adds the
        /// exception text, including an invalid month in the DateTime constructors or a failure
        /// inside WypelnijDaneFaktur.
        /// </summary>
        public WynikiKonstrukcjiJPK TworzPlikJPKFA_3(int pMiesOd, int pRokOd,
                                                     int pMiesDo, int pRokDo,
                                                     Label pSlad)
        {
            WynikiKonstrukcjiJPK ret = new WynikiKonstrukcjiJPK();
            // pSlad is reset to a numeric string because WypelnijDaneFaktur parses its text and
            // adds one for each invoice and correction it processes.
            pSlad.Text = "0";
            List<string> bledyIUwagi = new List<string>();
            try
            {
                JPK_FA_3.JPK jpk_fa = new JPK();
                // The range starts on the first day of the start month.
                DateTime dataOd = new DateTime(pRokOd, pMiesOd, 1);
                DateTime dataDo = new DateTime(pRokDo, pMiesDo, 1);
                // The first day of the end month plus one month minus one day gives the last day
                // of the end month. For example, end month 4 yields day 30 of month 4, and end
                // month 2 yields day 28 or 29 depending on the year.
                dataDo = dataDo.AddMonths(1);
                dataDo = dataDo.AddDays(-1);
                // The header and Podmiot1 record missing data as messages in bledyIUwagi and
                // return partly filled objects, so the build continues.
                jpk_fa.Naglowek = JPKNaglowek(dataOd, dataDo, bledyIUwagi);
                jpk_fa.Podmiot1 = Podmiot1(bledyIUwagi);
                WypelnijDaneFaktur(jpk_fa, pRokOd, pMiesOd, pRokDo, pMiesDo, bledyIUwagi, pSlad);
                // Serialization runs only after all parts are filled; if anything before or during
                // it throws, PlikJPK stays unset and the catch reports the failure.
                XmlCreator<JPK> writer = new XmlCreator<JPK>(false);
                ret.PlikJPK = writer.Create(jpk_fa);
                ret.CzyUtworzonoJPK = true;
            }
            catch(Exception e)
            {
                ret.CzyUtworzonoJPK = false;
                bledyIUwagi.Add("Błąd: " + e.Message);
            }

            // Messages are returned whether or not the file was built.
            ret.BledyIUwagi = bledyIUwagi.ToArray();
            return ret;
        }

        /// <summary>
        /// Fills Faktura, FakturaWiersz and both control blocks of jpk, first with one JPKFaktura
        /// per sales invoice and then one per correction, each built the same way from its
        /// positions. Positions are matched to rows of the period's VAT table by rate, and the sums
        /// kept per table row index feed P_13_x and P_14_x. So the order and count of those rows
        /// matter: indices 0 to 3 map to P_13_1..P_13_4, indices 4 and 5 to P_13_6 and P_13_7, and
        /// a table with fewer than six rows makes the stawki[4] access throw.
        /// </summary>
        private void WypelnijDaneFaktur(JPK jpk, int pRokOd, int pMiesOd, int pRokDo, int pMiesDo,
                                        List<string> bledyIUwagi, Label pSlad)
        {
			// Sentinel rate for the P_12 mapping: a position rate equal to -1 maps to zw and one
			// below -1 maps to np.
			int mp = -1;
            // Running totals for the control blocks: the document count with the sum of P_15, and
            // the row count with the sum of row net values P_11. Invoices and corrections both add
            // to them.
            int iFaktura = 0;
            decimal kwotaFaktur = 0m;
            int iFakturaWiersz = 0;
            decimal kwotaFakturWierszy = 0m;
            List<JPKFaktura> jpkFaktura = new List<JPKFaktura>();
            List<JPKFakturaWiersz> jpkFakturaWiersz = new List<JPKFakturaWiersz>();
            // Tworzenie faktur na podstawie rejestru sprzedaży
            // Pobierz wszystkie wartości NetoVat i odpowiadającegomu im VAT
            // -------------------------------------------------------------
            DataSet dsVat = new DataSet();
            // VAT rate table for the period, read once; its row order decides which stawki/podatek
            // index feeds which document field.
            DataTable dt = XTabVat.DajWszystkoOkresO(this.okres.okresO, dsVat).Tables[0];
            // -------------------------------------------------------------

            // Tworz listę faktur
            // -------------------------------------------------------------
            DataSet dsFaktura = new DataSet();
            // Loads the headers of all invoices in the month range into the FAFaktNag table of
            // dsFaktura; positions are later loaded into the same DataSet.
            FAFaktNag.DajWszystko(pRokOd, pMiesOd, pRokDo, pMiesDo, dsFaktura);
            // Company city, resolved once and written as P_3D of every document. A null from
            // either lookup makes this line throw, which aborts the whole build.
            string miasto = XSlMiast.DajObiekt(XFirmaCechy.DajObiektAktywny(
                            this.okres.okresO, "XFC").idMiejscowosc).nMiasta;
            foreach(DataRow rw in dsFaktura.Tables["FAFaktNag"].Rows)
            {
                // Counts processed documents in the label; DoEvents lets the form repaint it
                // during this long loop.
                pSlad.Text = (int.Parse(pSlad.Text) + 1).ToString();
                Application.DoEvents();
                FAFaktNag naglowek = FAFaktNag.DataRow2FAFaktNag(rw);
                string nrFaktury = naglowek.DajNrFaktText();
                currCode_Type kodWaluty;
                // An unknown or empty currency symbol falls back to PLN instead of failing.
                if(!Enum.TryParse<currCode_Type>(naglowek.walutaSymbol, out kodWaluty))
                {
                    kodWaluty = currCode_Type.PLN;
                }

                try
                {
                    // Rows of the previous invoice are removed so the position table holds only
                    // this invoice's positions once it is refilled. The empty catch covers the
                    // table not existing yet, where the indexer returns null.
                    dsFaktura.Tables["FAFaktPoz"].Clear();
                }
                catch { }
                // .Value on these nullable header fields throws if one is null, aborting the
                // build.
                FAFaktPoz.DajPozycjeFaktury(naglowek.rejestrFaktur, naglowek.nrFaktury.Value,
                                            naglowek.rokSprzedazy.Value,
                                            naglowek.miesiacSprzedazy.Value, dsFaktura);
                // Per-rate accumulators with one slot per VAT table row: stawki collects net
                // amounts and podatek collects tax amounts.
                decimal[] stawki = new decimal[dt.Rows.Count];
                decimal[] podatek = new decimal[dt.Rows.Count];
                for(int kursVat = 0; kursVat < dt.Rows.Count; kursVat++)
                {
                    stawki[kursVat] = 0m;
                    podatek[kursVat] = 0m;
                }
                // Totals of matched positions only; their sum becomes P_15.
                decimal sumaNetto = 0m;
                decimal sumaVat = 0m;
                foreach(DataRow rwPoz in dsFaktura.Tables["FAFaktPoz"].Rows)
                {
                    FAFaktPoz pozycja = FAFaktPoz.DataRow2FAFaktPoz(rwPoz);
                    // Each position is compared against every VAT row, so it is counted once per
                    // matching row. A rate that matches no row adds nothing and produces no
                    // invoice row, and two rows with the same rate would count it twice.
                    for(int kursVat = 0; kursVat < dt.Rows.Count; kursVat++)
                    {
                        // Positions with a rate of -2 or below are skipped entirely, adding no
                        // sums and no row.
                        if(pozycja.vatProcent.Value > -2)
                        {
                            XTabVat vat = XTabVat.DataRow2XTabVat(dt.Rows[kursVat]);
                            // Both sides are compared as double. The rate is formatted and parsed
                            // with the same current culture, so a rate of 23 becomes 23.0 and
                            // matches a procVat of 23.
                            if(double.Parse(pozycja.vatProcent.Value.ToString()) == vat.procVat)
                            {
                                // Sums for the matched VAT row; the same amounts also go into
                                // sumaNetto and sumaVat for the gross total.
                                stawki[kursVat] = stawki[kursVat] + pozycja.nettoWartosc.Value;
                                podatek[kursVat] = podatek[kursVat] + pozycja.vatWartosc.Value;

                                sumaNetto += pozycja.nettoWartosc.Value;
                                sumaVat += pozycja.vatWartosc.Value;
                                // Przygotuj pozycje faktury
                                // ---------------------
                                JPKFakturaWierszP_12 p12 = JPKFakturaWierszP_12.Item23;
                                // Maps the rate to the P_12 enum: -1 gives zw, below -1 gives np,
                                // and any other rate is formatted without decimals and looked up
                                // by name, so 8 becomes "Item8". A rate with no matching member
                                // makes Enum.Parse throw, and the catch falls back to Item23.
                                try
                                {
									if(pozycja.vatProcent.GetValueOrDefault() == mp)
									{
										p12 = JPKFakturaWierszP_12.zw;
									}
									else if(pozycja.vatProcent.GetValueOrDefault() < mp)
									{
										p12 = JPKFakturaWierszP_12.np;
									}
									else
	                                {
										p12 = (JPKFakturaWierszP_12)Enum.Parse(typeof(JPKFakturaWierszP_12),
		                                                                "Item" + pozycja.vatProcent.Value.ToString("n0"));
	                                }
                                }
                                catch 
                                { 
                                    p12 = JPKFakturaWierszP_12.Item23;
                                }
                                // Row for this position. P_2B carries the invoice number, so the
                                // row links to the document with the same P_2A. P_9B and P_10 are
                                // always sent as zero.
                                JPKFakturaWiersz pkfw = new JPKFakturaWiersz()
                                {
                                    P_2B = nrFaktury,
                                    P_7 = pozycja.nazwaPozycji1 + pozycja.nazwaPozycji2 +
                                            pozycja.nazwaPozycji3 + pozycja.nazwaPozycji4 +
                                            pozycja.nazwaPozycji5,
                                    P_8BSpecified = true,
                                    P_8B = pozycja.ilosc.Value,
                                    P_9ASpecified = true,
                                    P_9A = pozycja.cenaJednostkowa.Value,
                                    P_9B = decimal.Zero,
                                    P_9BSpecified = true,
                                    P_10 = decimal.Zero,
                                    P_10Specified = true,
                                    P_11 = pozycja.nettoWartosc.Value,
                                    P_11Specified = true,
                                    P_11ASpecified = false,
                                    P_12 = p12,
                                    P_12Specified = true
                                };
                                // The unit of measure is set only when it has content; a blank
                                // unit leaves P_8A unset.
                                if(!string.IsNullOrWhiteSpace(pozycja.jednostkaMiary))
                                {
                                    pkfw.P_8A = pozycja.jednostkaMiary;
                                }
                                // ---------------------

                                jpkFakturaWiersz.Add(pkfw);
                                // The row control sums net values (P_11), while the document
                                // control sums the gross P_15.
                                kwotaFakturWierszy += pkfw.P_11;
                                iFakturaWiersz++;
                            }
                        }
                    }
                }
                // Document for the invoice. Seller name and NIP come from the active company
                // record, which is read again for each document. P_15 is the gross total of
                // matched positions, so net 100.00 with tax 23.00 gives 123.00. P_13_6 and P_13_7
                // always take the fifth and sixth VAT row sums.
                JPKFaktura jpkfaktura = new JPKFaktura
                {
                    KodWaluty = kodWaluty,
                    P_1 = naglowek.dataWystawienia.Value,
                    P_2A = naglowek.DajNrFaktText(),
                    P_3A = naglowek.platnikNaKth1 + naglowek.platnikNaKth2 +
                           naglowek.platnikNaKth3 + naglowek.platnikNaKth4 +
                           naglowek.platnikNaKth5 + naglowek.platnikNaKth6,
                    P_3B = naglowek.platnikUlica + ", " + naglowek.platnikMiejscowosc,
                    P_3C = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC").naSkrFirmy,
                    P_3D = miasto,
                    P_4B = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC").nIP,
                    P_6Specified = false,
                    P_13_5Specified = false,
                    P_13_6 = stawki[4],
                    P_13_6Specified = true,
                    P_13_7 = stawki[5],
                    P_13_7Specified = true,
                    P_15 = sumaNetto + sumaVat,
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
                // Wypełnij informacje na podstawie płatnika
                // należy wielkości przeliczone na zł (płatnik mógł być z unii europejskiej)
                // -----------------------
                XPanstwa panPlatnika = XPanstwa.DajObiekt(naglowek.platnikSyKraj);
                // An unknown buyer country code falls back to the PL record.
                if(panPlatnika == null)
                {
                    panPlatnika = XPanstwa.DajObiekt("PL");
                }
                // A buyer from another EU country gets the seller prefix P_4A set to PL. The buyer
                // prefix P_5A is set to the buyer's code only if that code is a member of
                // MSCountryCode_Type. Domestic and non-EU buyers get neither prefix.
                if(panPlatnika.czyUE == true && panPlatnika.syKraj != "PL")
                {
                    jpkfaktura.P_4ASpecified = true;
                    jpkfaktura.P_4A = MSCountryCode_Type.PL;
                    MSCountryCode_Type taxEU;
                    if(Enum.TryParse<MSCountryCode_Type>(naglowek.platnikSyKraj, out taxEU))
                    {
                        jpkfaktura.P_5ASpecified = true;
                        jpkfaktura.P_5A = taxEU;
                    }
                    else
                    {
                        jpkfaktura.P_5ASpecified = false;
                    }
                }
                else
                {
                    jpkfaktura.P_4ASpecified = false;
                    jpkfaktura.P_5ASpecified = false;
                }
                // The buyer NIP is written only when present; corrections below set P_5B without
                // this check.
                if(!string.IsNullOrWhiteSpace(naglowek.platnikNIP))
                {
                    jpkfaktura.P_5B = naglowek.platnikNIP;
                }
                // ---------------------

                // Wpisz informacje o fakturze
                // ---------------------------
                if(stawki[0] != 0)
                {
                    // Slot 0 is written because its net sum is nonzero. A slot whose net sum is
                    // zero, even with nonzero tax, has its P_13, P_14 and P_14 W fields marked
                    // unspecified in the else branch. Slots 1 to 3 follow the same pattern.
                    jpkfaktura.P_13_1 = stawki[0];
                    jpkfaktura.P_13_1Specified = true;
                    jpkfaktura.P_14_1 = podatek[0];
                    jpkfaktura.P_14_1Specified = true;
                    // A converted tax amount is added only for an exchange rate other than 1 and
                    // above 0. It is the tax times the rate, rounded to 2 places away from zero,
                    // so 23.45 × 4.3215 = 101.339175 gives 101.34. A null rate makes .Value throw.
                    if(naglowek.walutaPrzelwZl.Value != 1
                        && naglowek.walutaPrzelwZl.Value > 0)
                    {
                        jpkfaktura.P_14_1W = Math.Round(podatek[0] *
                                             naglowek.walutaPrzelwZl.Value, 2,
                                             MidpointRounding.AwayFromZero);
                        jpkfaktura.P_14_1WSpecified = true;
                    }
                    else
                    {
                        jpkfaktura.P_14_1WSpecified = false;
                    }
                }
                else
                {
                    jpkfaktura.P_13_1Specified = false;
                    jpkfaktura.P_14_1Specified = false;
                    jpkfaktura.P_14_1WSpecified = false;
                }
                // Same rule as slot 0, for the second VAT row.
                if(stawki[1] != 0)
                {
                    jpkfaktura.P_13_2 = stawki[1];
                    jpkfaktura.P_13_2Specified = true;
                    jpkfaktura.P_14_2 = podatek[1];
                    jpkfaktura.P_14_2Specified = true;
                    if(naglowek.walutaPrzelwZl.Value != 1
                        && naglowek.walutaPrzelwZl.Value > 0)
                    {
                        jpkfaktura.P_14_2W = Math.Round(podatek[1] *
                                             naglowek.walutaPrzelwZl.Value, 2,
                                             MidpointRounding.AwayFromZero);
                        jpkfaktura.P_14_2WSpecified = true;
                    }
                    else
                    {
                        jpkfaktura.P_14_2WSpecified = false;
                    }
                }
                else
                {
                    jpkfaktura.P_13_2Specified = false;
                    jpkfaktura.P_14_2Specified = false;
                    jpkfaktura.P_14_2WSpecified = false;
                }
                // Same rule for the third VAT row.
                if(stawki[2] != 0)
                {
                    jpkfaktura.P_13_3 = stawki[2];
                    jpkfaktura.P_13_3Specified = true;
                    jpkfaktura.P_14_3 = podatek[2];
                    jpkfaktura.P_14_3Specified = true;
                    if(naglowek.walutaPrzelwZl.Value != 1
                        && naglowek.walutaPrzelwZl.Value > 0)
                    {
                        jpkfaktura.P_14_3W = Math.Round(podatek[2] *
                                             naglowek.walutaPrzelwZl.Value, 2,
                                             MidpointRounding.AwayFromZero);
                        jpkfaktura.P_14_3WSpecified = true;
                    }
                    else
                    {
                        jpkfaktura.P_14_3WSpecified = false;
                    }
                }
                else
                {
                    jpkfaktura.P_13_3Specified = false;
                    jpkfaktura.P_14_3Specified = false;
                    jpkfaktura.P_14_3WSpecified = false;
                }
                // Same rule for the fourth VAT row. Rows beyond the sixth add to P_15 but to no
                // P_13 field.
                if(stawki[3] != 0)
                {
                    jpkfaktura.P_13_4 = stawki[3];
                    jpkfaktura.P_13_4Specified = true;
                    jpkfaktura.P_14_4 = podatek[3];
                    jpkfaktura.P_14_4Specified = true;
                    if(naglowek.walutaPrzelwZl.Value != 1
                        && naglowek.walutaPrzelwZl.Value > 0)
                    {
                        jpkfaktura.P_14_4W = Math.Round(podatek[3] *
                                             naglowek.walutaPrzelwZl.Value, 2,
                                             MidpointRounding.AwayFromZero);
                        jpkfaktura.P_14_4WSpecified = true;
                    }
                    else
                    {
                        jpkfaktura.P_14_4WSpecified = false;
                    }
                }
                else
                {
                    jpkfaktura.P_13_4Specified = false;
                    jpkfaktura.P_14_4Specified = false;
                    jpkfaktura.P_14_4WSpecified = false;
                }
                // ---------------------------
                jpkFaktura.Add(jpkfaktura);
                // Each invoice counts toward the control block even when none of its positions
                // matched, in which case its P_15 is zero.
                iFaktura++;
                kwotaFaktur += jpkfaktura.P_15;
            }
            // -------------------------------------------------------------
            // Tworzenie faktur na podstawie korekt
            // tworzenie korekty jako faktury pozwoli w łatwy sposób
            // je zagregować
            // -------------------------------------------------------------
            try
            {
                // Clears the rows of every table in the DataSet, including the invoice headers
                // just iterated, before the correction headers are loaded into it.
                dsFaktura.Clear();
            }
            catch { }
            // Corrections in the month range become documents of type KOREKTA and use the same
            // per-rate logic as invoices.
            FAKorNag.DajWszystko(pRokOd, pMiesOd, pRokDo, pMiesDo, dsFaktura);
            foreach(DataRow rwKor in dsFaktura.Tables["FAKorNag"].Rows)
            {
                pSlad.Text = (int.Parse(pSlad.Text) + 1).ToString();
                Application.DoEvents();
                FAKorNag korNag = FAKorNag.DataRow2FAKorNag(rwKor);
                // Original invoice of the correction; it supplies the currency, the exchange rate
                // for P_14_xW and NrFaKorygowanej. A null result makes later member access throw
                // and aborts the build.
                FAFaktNag fnag = FAFaktNag.DajObiekt(korNag.rejestrFaktur,
                                                     korNag.nrFaktury.Value,
                                                     korNag.rokSprzedazy.Value,
                                                     korNag.miesiacSprzedazy.Value);
                // The correction number serves both as P_2B of its rows and as P_2A of the
                // document.
                string nrFaktury = korNag.DajNrKorText();
                currCode_Type kodWaluty;
                if(!Enum.TryParse<currCode_Type>(fnag.walutaSymbol, out kodWaluty))
                {
                    kodWaluty = currCode_Type.PLN;
                }

                try
                {
                    // Both position tables are cleared for each correction. Either may be absent
                    // at this point, so each is cleared only where it exists.
                    dsFaktura.Tables["FAFaktPoz"]?.Clear();
                    dsFaktura.Tables["FAKorPoz"]?.Clear();
                }
                catch { }
                // Correction positions go into the FAKorPoz table, which is the one read below.
                FAKorPoz.DajPozycjeKorekty(korNag.rejestrKorekt, korNag.nrKorekty.Value,
                                           korNag.rokKorekty.Value, korNag.miesiacKorekty.Value,
                                           dsFaktura);
                decimal[] stawki = new decimal[dt.Rows.Count];
                decimal[] podatek = new decimal[dt.Rows.Count];
                for(int kursVat = 0; kursVat < dt.Rows.Count; kursVat++)
                {
                    stawki[kursVat] = 0m;
                    podatek[kursVat] = 0m;
                }
                decimal sumaNetto = 0m;
                decimal sumaVat = 0m;
                foreach(DataRow rwPoz in dsFaktura.Tables["FAKorPoz"].Rows)
                {
                    FAKorPoz pozycja = FAKorPoz.DataRow2FAKorPoz(rwPoz);

                    for(int kursVat = 0; kursVat < dt.Rows.Count; kursVat++)
                    {
                        // Rates of -2 or below are skipped here too.
                        if(pozycja.vatProcent.Value > -2)
                        {
                            XTabVat vat = XTabVat.DataRow2XTabVat(dt.Rows[kursVat]);
                            if(double.Parse(pozycja.vatProcent.Value.ToString()) == vat.procVat)
                            {
                                stawki[kursVat] = stawki[kursVat] + pozycja.nettoWartosc.Value;
                                podatek[kursVat] = podatek[kursVat] + pozycja.vatWartosc.Value;

                                sumaNetto += pozycja.nettoWartosc.Value;
                                sumaVat += pozycja.vatWartosc.Value;

                                // Przygotuj pozycje faktury
                                // ---------------------
                                JPKFakturaWierszP_12 p12 = JPKFakturaWierszP_12.Item23;
                                try
                                {
									// Same P_12 mapping and Item23 fallback as for invoice rows.
									if(pozycja.vatProcent.GetValueOrDefault() == mp)
									{
										p12 = JPKFakturaWierszP_12.zw;
									}
									else if(pozycja.vatProcent.GetValueOrDefault() < mp)
									{
										p12 = JPKFakturaWierszP_12.np;
									}
									else
	                                {
										p12 = (JPKFakturaWierszP_12)Enum.Parse(typeof(JPKFakturaWierszP_12),
		                                                                "Item" + pozycja.vatProcent.Value.ToString("n0"));
	                                }
                                }
                                catch 
                                { 
                                    p12 = JPKFakturaWierszP_12.Item23;
                                }
                                // Unlike invoice rows, the unit is assigned even when blank, and
                                // the price comes from the cena field.
                                JPKFakturaWiersz pkfw = new JPKFakturaWiersz()
                                {
                                    P_2B = nrFaktury,
                                    P_7 = pozycja.nazwaPozycji1 + pozycja.nazwaPozycji2 +
                                            pozycja.nazwaPozycji3 + pozycja.nazwaPozycji4 +
                                            pozycja.nazwaPozycji5,
                                    P_8A = pozycja.jednostkaMiary,
                                    P_8BSpecified = true,
                                    P_8B = pozycja.ilosc.Value,
                                    P_9ASpecified = true,
                                    P_9A = pozycja.cena.Value,
                                    P_9B = decimal.Zero,
                                    P_9BSpecified = true,
                                    P_10 = decimal.Zero,
                                    P_10Specified = true,
                                    P_11 = pozycja.nettoWartosc.Value,
                                    P_11Specified = true,
                                    P_11ASpecified = false,
                                    P_12 = p12,
                                    P_12Specified = true
                                };

                                jpkFakturaWiersz.Add(pkfw);
                                kwotaFakturWierszy += pkfw.P_11;
                                iFakturaWiersz++;

                                // ---------------------
                            }
                        }
                    }
                }
                // Document for the correction. P_1 is the correction date, P_5B is always copied,
                // and P_15 is the gross total of the correction's matched positions, which adds to
                // WartoscFaktur like any invoice.
                JPKFaktura jpkfaktura = new JPKFaktura
                {
                    KodWaluty = kodWaluty,
                    P_1 = korNag.dataKorekty.Value,
                    P_2A = korNag.DajNrKorText(),
                    P_3A = korNag.platnikNaKth1 + korNag.platnikNaKth2 +
                           korNag.platnikNaKth3 + korNag.platnikNaKth4 +
                           korNag.platnikNaKth5 + korNag.platnikNaKth6,
                    P_3B = korNag.platnikUlica + ", " + korNag.platnikMiejscowosc,
                    P_3C = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC").naSkrFirmy,
                    P_3D = miasto,
                    P_4B = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC").nIP,
                    P_5B = korNag.platnikNIP,
                    P_6Specified = false,
                    P_13_5Specified = false,
                    P_13_6 = stawki[4],
                    P_13_6Specified = true,
                    P_13_7 = stawki[5],
                    P_13_7Specified = true,
                    P_15 = sumaNetto + sumaVat,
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
                    PrzyczynaKorekty = korNag.przyczynaKorekty,
                    NrFaKorygowanej = fnag.DajNrFaktText()
                };
                // Wypełnij informacje na podstawie płatnika
                // należy wielkości przeliczone na zł (płatnik mógł być z unii europejskiej)
                // -----------------------
                XPanstwa panPlatnika = XPanstwa.DajObiekt(korNag.platnikSyKraj);
                // Buyer country handling matches the invoice path but uses the correction's own
                // country code.
                if(panPlatnika == null)
                {
                    panPlatnika = XPanstwa.DajObiekt("PL");
                }
                if(panPlatnika.czyUE == true && panPlatnika.syKraj != "PL")
                {
                    jpkfaktura.P_4ASpecified = true;
                    jpkfaktura.P_4A = MSCountryCode_Type.PL;
                    MSCountryCode_Type taxEU;
                    if(Enum.TryParse<MSCountryCode_Type>(korNag.platnikSyKraj, out taxEU))
                    {
                        jpkfaktura.P_5ASpecified = true;
                        jpkfaktura.P_5A = taxEU;
                    }
                    else
                    {
                        jpkfaktura.P_5ASpecified = false;
                    }
                }
                else
                {
                    jpkfaktura.P_4ASpecified = false;
                    jpkfaktura.P_5ASpecified = false;
                }
                // ---------------------
                // Wpisz informacje o fakturze
                // ---------------------------
                if(stawki[0] != 0)
                {
                    // Slots 0 to 3 follow the invoice rules, but the converted tax uses the
                    // exchange rate of the original invoice.
                    jpkfaktura.P_13_1 = stawki[0];
                    jpkfaktura.P_13_1Specified = true;
                    jpkfaktura.P_14_1 = podatek[0];
                    jpkfaktura.P_14_1Specified = true;
                    if(fnag.walutaPrzelwZl.Value != 1
                        && fnag.walutaPrzelwZl.Value > 0)
                    {
                        jpkfaktura.P_14_1W = Math.Round(podatek[0] *
                                             fnag.walutaPrzelwZl.Value, 2,
                                             MidpointRounding.AwayFromZero);
                        jpkfaktura.P_14_1WSpecified = true;
                    }
                    else
                    {
                        jpkfaktura.P_14_1WSpecified = false;
                    }
                }
                else
                {
                    jpkfaktura.P_13_1Specified = false;
                    jpkfaktura.P_14_1Specified = false;
                    jpkfaktura.P_14_1WSpecified = false;
                }
                // Second VAT row, same rule.
                if(stawki[1] != 0)
                {
                    jpkfaktura.P_13_2 = stawki[1];
                    jpkfaktura.P_13_2Specified = true;
                    jpkfaktura.P_14_2 = podatek[1];
                    jpkfaktura.P_14_2Specified = true;
                    if(fnag.walutaPrzelwZl.Value != 1
                        && fnag.walutaPrzelwZl.Value > 0)
                    {
                        jpkfaktura.P_14_2W = Math.Round(podatek[1] *
                                             fnag.walutaPrzelwZl.Value, 2,
                                             MidpointRounding.AwayFromZero);
                        jpkfaktura.P_14_2WSpecified = true;
                    }
                    else
                    {
                        jpkfaktura.P_14_2WSpecified = false;
                    }
                }
                else
                {
                    jpkfaktura.P_13_2Specified = false;
                    jpkfaktura.P_14_2Specified = false;
                    jpkfaktura.P_14_2WSpecified = false;
                }
                // Third VAT row, same rule.
                if(stawki[2] != 0)
                {
                    jpkfaktura.P_13_3 = stawki[2];
                    jpkfaktura.P_13_3Specified = true;
                    jpkfaktura.P_14_3 = podatek[2];
                    jpkfaktura.P_14_3Specified = true;
                    if(fnag.walutaPrzelwZl.Value != 1
                        && fnag.walutaPrzelwZl.Value > 0)
                    {
                        jpkfaktura.P_14_3W = Math.Round(podatek[2] *
                                             fnag.walutaPrzelwZl.Value, 2,
                                             MidpointRounding.AwayFromZero);
                        jpkfaktura.P_14_3WSpecified = true;
                    }
                    else
                    {
                        jpkfaktura.P_14_3WSpecified = false;
                    }
                }
                else
                {
                    jpkfaktura.P_13_3Specified = false;
                    jpkfaktura.P_14_3Specified = false;
                    jpkfaktura.P_14_3WSpecified = false;
                }
                // Fourth VAT row, same rule.
                if(stawki[3] != 0)
                {
                    jpkfaktura.P_13_4 = stawki[3];
                    jpkfaktura.P_13_4Specified = true;
                    jpkfaktura.P_14_4 = podatek[3];
                    jpkfaktura.P_14_4Specified = true;
                    if(fnag.walutaPrzelwZl.Value != 1
                        && fnag.walutaPrzelwZl.Value > 0)
                    {
                        jpkfaktura.P_14_4W = Math.Round(podatek[3] *
                                             fnag.walutaPrzelwZl.Value, 2,
                                             MidpointRounding.AwayFromZero);
                        jpkfaktura.P_14_4WSpecified = true;
                    }
                    else
                    {
                        jpkfaktura.P_14_4WSpecified = false;
                    }
                }
                else
                {
                    jpkfaktura.P_13_4Specified = false;
                    jpkfaktura.P_14_4Specified = false;
                    jpkfaktura.P_14_4WSpecified = false;
                }
                // ---------------------------
                jpkFaktura.Add(jpkfaktura);
                // Corrections count as documents in LiczbaFaktur.
                iFaktura++;
                kwotaFaktur += jpkfaktura.P_15;
            }
            // -------------------------------------------------------------

            jpk.Faktura = jpkFaktura.ToArray();
            jpk.FakturaWiersz = jpkFakturaWiersz.ToArray();
            // Counts are written as strings. WartoscFaktur is the sum of P_15 over all documents,
            // and WartoscWierszyFaktur is the sum of row net values.
            jpk.FakturaCtrl = new JPKFakturaCtrl()
            {
                LiczbaFaktur = iFaktura.ToString(),
                WartoscFaktur = kwotaFaktur
            };
            jpk.FakturaWierszCtrl = new JPKFakturaWierszCtrl()
            {
                LiczbaWierszyFaktur = iFakturaWiersz.ToString(),
                WartoscWierszyFaktur = kwotaFakturWierszy
            };
        }
        
        /// <summary>
        /// Builds the file header with form code JPK_FA, variant 3, the creation time, the
        /// requested date range and CelZlozenia 1, then resolves the tax office code through the
        /// company record. Missing company or tax office data only adds messages, and KodUrzedu
        /// then keeps its default value.
        /// </summary>
        private JPKNaglowek JPKNaglowek(DateTime dataOd, DateTime dataDo, List<string> bledyIUwagi)
        {
            JPKNaglowek naglJPK = new JPKNaglowek();
            naglJPK.KodFormularza = new TNaglowekKodFormularza();
            naglJPK.KodFormularza.Value = TKodFormularza.JPK_FA;
            naglJPK.WariantFormularza = 3;
            // Local time of the machine that builds the file.
            naglJPK.DataWytworzeniaJPK = DateTime.Now;
            naglJPK.DataOd = dataOd;
            naglJPK.DataDo = dataDo;
            naglJPK.CelZlozenia = 1;
            XFirmaCechy firma = null;
            XSlUS US = null;
            firma = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");
            // The tax office is looked up by the company's opisFirmy2 value.
            if(firma != null)
            {
                US = XSlUS.DajObiekt(firma.opisFirmy2);
            }
            // Without a company record US stays null, so both this message and the tax office
            // message below are added.
            if(firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            if(US == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy");
            }

            // Można przystąpić do wypełniania danych
            if(US != null)
            {
                TKodUS kodUrzedu;
                // Office codes are matched as enum member names with an Item prefix, ignoring
                // case. A code that is not a member leaves KodUrzedu unset and adds a message
                // quoting the code and the office.
                if(Enum.TryParse<TKodUS>("Item" + US.kodEUS, true, out kodUrzedu))
                {
                    naglJPK.KodUrzedu = kodUrzedu;
                }
                else
                {
                    bledyIUwagi.Add("Błędny kod urzędu skarbowego: \"" + US.kodEUS +
                                    "\" dla urzędu firmy: \"" + US.nazwaSkr + "\"");
                }
            }

            return naglJPK;
        }

        /// <summary>
        /// Builds the reporting entity: the full name from the four name parts, the NIP without
        /// dashes or spaces, then the address from AdresPodmiotu1. The address is built even when
        /// the company record is missing, so that case yields the same missing-company message from
        /// both this method and AdresPodmiotu1.
        /// </summary>
        private Podmiot1 Podmiot1(List<string> bledyIUwagi)
        {
            Podmiot1 podmiot = new Podmiot1();
            XFirmaCechy firma = null;
            firma = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");
            if(firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            else
            {
                string naFirma = DajNazwePelnaFirmy(firma.naFirmy1, firma.naFirmy2,
                                                    firma.naFirmy3, firma.naFirmy4);

                if(string.IsNullOrEmpty(naFirma))
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");
                }
                string nIP;

                if(!string.IsNullOrWhiteSpace(firma.nIP))
                {
                    // Separators are dropped, so "12-34 56" becomes "123456".
                    nIP = firma.nIP.Replace("-", "").Replace(" ", "");
                }
                else
                {
                    bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                    nIP = string.Empty;
                }

                // The identifier is created whenever the company exists. Name and NIP are set only
                // when non-empty, so a missing value leaves that property unset.
                podmiot.IdentyfikatorPodmiotu = new TIdentyfikatorOsobyNiefizycznej1();
                if(!string.IsNullOrEmpty(naFirma))
                {
                    podmiot.IdentyfikatorPodmiotu.PelnaNazwa = naFirma;
                }
                if(!string.IsNullOrEmpty(nIP))
                {
                    podmiot.IdentyfikatorPodmiotu.NIP = nIP;
                }
            }

            podmiot.Item = AdresPodmiotu1(bledyIUwagi);
            return podmiot;
        }

        /// <summary>
        /// Builds the company address with KodKraju PL. Miejscowosc, Gmina, Powiat and Wojewodztwo
        /// are resolved as a chain starting from the city record, and the chain stops at the first
        /// missing link with a message naming the last level found. The postal code and flat number
        /// are set only when non-blank, while the house number and street are copied as they are.
        /// </summary>
        private TAdresPolski1 AdresPodmiotu1(List<string> bledyIUwagi)
        {
            TAdresPolski1 adresPodmiotu = new TAdresPolski1();
            adresPodmiotu.KodKraju = TKodKraju.PL; // Zgodnie ze specyfikacją powinien być zawsze PL
            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");
            if(firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            else
            {
                // Można próbować wypełnić informację o adresie firmy,
                // gdyż te dane występują w rekordzie firmy
                XSlMiast slMiast = XSlMiast.DajObiekt(firma.idMiejscowosc);
                // A missing city skips the whole chain, but the postal code, house number and
                // street below are still filled.
                if(slMiast == null)
                {
                    bledyIUwagi.Add("Nie wypełniono miasta w danych firmy");
                }
                else
                {
                    adresPodmiotu.Miejscowosc = slMiast.nMiasta;

                    XSlGmin slGmina = XSlGmin.DajObiekt(slMiast.lpGmina);
                    if(slGmina == null)
                    {
                        bledyIUwagi.Add("Nie wypełniono gminy dla miasta firmy: " + slMiast.nMiasta);
                    }
                    else
                    {
                        adresPodmiotu.Gmina = slGmina.nGmina;

                        XSlPow slPow = XSlPow.DajObiekt(slGmina.lpPow);
                        if(slPow == null)
                        {
                            bledyIUwagi.Add("Nie wypełniono powiatu dla gminy firmy: " + slGmina.nGmina);
                        }
                        else
                        {
                            adresPodmiotu.Powiat = slPow.nPowiat;

                            XSlWoj slWoj = XSlWoj.DajObiekt(slPow.syWoj);
                            if(slWoj == null)
                            {
                                bledyIUwagi.Add("Nie wypełniono województwa dla powiatu firmy: " +
                                                slPow.nPowiat);
                            }
                            else
                            {
                                adresPodmiotu.Wojewodztwo = slWoj.nWojew;
                            }
                        }
                    }
                }

                if(string.IsNullOrWhiteSpace(firma.kodPoczt))
                {
                    bledyIUwagi.Add("Nie wypełniono kodu pocztowego w danych firmy");
                }
                else
                {
                    adresPodmiotu.KodPocztowy = firma.kodPoczt;
                }

                adresPodmiotu.NrDomu = firma.nrDomu;
                if(!string.IsNullOrWhiteSpace(firma.nrLokalu))
                {
                    adresPodmiotu.NrLokalu = firma.nrLokalu;
                }
                adresPodmiotu.Ulica = firma.ulica;
            }

            return adresPodmiotu;
        }
    
        /// <summary>
        /// Joins name parts with single spaces up to the first blank part, and later parts are
        /// dropped even if filled, so ("A", "", "C", "D") gives "A". A blank first part gives an
        /// empty string, which Podmiot1 reports as a missing name.
        /// </summary>
        private string DajNazwePelnaFirmy(params string[] czlonyNazwy)
        {
            string ret = string.Join(" ", czlonyNazwy.TakeWhile(c => !string.IsNullOrWhiteSpace(c)));
            return ret;
        }
    }
}
