/*
 * Adds settlement rows to the FKRDekrety table for whichever debit (WN) or credit (MA) settlement
 * grid is active, and works out the amounts and terms each new row starts with. DodajRDekret first
 * calls CheckGrid to prune empty rows and confirm an amount is still left to settle. For the first
 * row on a grid it then derives the settlement type, payment days, due date and pair number from
 * the register, contractor info and global settings. Later rows copy these values from the grid's
 * last row. The DajAktualneSaldo helpers supply the remaining balances, and the two rate-lookup
 * handlers overwrite the rate fields of the current row.
 */
using System;
using System.Data;

using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Infra.XInfra;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;


namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    /// <summary>
    /// Klasa odpowiedzialna za zarządzanie wprowadzaniem dekretów
    /// </summary>
    public partial class FrmDekrety : Form
    {
        #region Funkcje

        /// <summary>
        /// Dodaje nowy dekret rozliczenia do tabeli z odpowiednim kontem
        /// </summary>
        private void DodajRDekret(string syRozrachTran = null, string nrPary = null, DateTime? dataPlatnosci = default(DateTime?))
        {
            // The && binds before ||, so the method returns when neither edit mode is on, or when
            // the window is not yet shown.
            if (!edycja && !edycjaR || !oknoPokazane)
                return;

            if (!aktywnyGrid.Visible)
                return;

            // Each binding source is filtered to its own side before CheckGrid runs. After
            // CheckGrid has pruned rows, the filters are set again so that the side counts used
            // for NrPozycjiRozr below reflect what is left.
            bdsRDekretyWN.Filter = "ZStrony='WN'";
            bdsRDekretyMA.Filter = "ZStrony='MA'";
            // CheckGrid returns false when the active side has nothing left to settle or its panel
            // is hidden, so no row is added.
            if (!CheckGrid())
            {
                return;
            }

            bdsRDekretyWN.Filter = "ZStrony='WN'";
            bdsRDekretyMA.Filter = "ZStrony='MA'";

            string syRozrach = "";

            // int.MinValue marks the payment-day count as not yet known. Each source below fills
            // it only while it still holds this value, so a due date passed by the caller takes
            // priority. For example, a due date 14 days after the document date gives 14.
            int IlDniZapl = int.MinValue;
            if (dataPlatnosci != null)
            {
                IlDniZapl = ((DateTime)dataPlatnosci - this.dtpDataDok.Value.Date).Days;
            }

            string NrPary = nrPary ?? "";
            // A year of 1 marks a due date that has not been given. It is tested as TermZapl.Year
            // == 1 below and ends up as null in the row.
            DateTime TermZapl = dataPlatnosci ?? new DateTime(1, 1, 1);

            FKRozrachTran rozrachT = null;

            // The grid holds only fixed rows, so this is the first settlement row and its terms
            // must be derived rather than copied.
            if (aktywnyGrid.Rows.Count == aktywnyGrid.Rows.Fixed)
            {
                // pierwszy dekret na kwitku
                //syRozrach
                if (syRozrachTran != null)
                    syRozrach = syRozrachTran;
                else
                {
                    // Without an explicit type, the register kind picks the settlement type. Kinds
                    // not listed leave it as an empty string.
                    switch (rejestr.rdRejestru)
                    {
                        case "BA":
                        case "KA":
                            syRozrach = "ZR";
                            break;
                        case "WN":
                        case "ZK":
                        case "IU":
                        case "IT":
                        case "DN":
                        case "NU":
                            syRozrach = "ZO";
                            break;
                        case "WD":
                        case "SK":
                        case "SU":
                        case "ET":
                            syRozrach = "NA";
                            break;
                        case "BO":
                        case "PK":
                        case "PP":
                            // For these register kinds the side decides the type: the WN grid
                            // gives NA and the MA grid gives ZO.
                            if (((aktywnyGrid == dgRozrWN) ? "WN" : "MA") == "WN")
                                syRozrach = "NA";
                            else
                                syRozrach = "ZO";
                            break;
                        default:
                            break;
                    }
                }

                // The period's settlement-type record decides, through rozrachTran, whether the
                // receivable ('N') or the liability ('Z') rules below apply. Any other value skips
                // both blocks.
                rozrachT = FKRozrachTran.DajObiekt(okreso.okresO, syRozrach);

                //Należności
                if (rozrachT.rozrachTran == 'N')
                {
                    // The contractor info record for the side's account is read first. Its
                    // info1War field holds the receivable day count.
                    XSlKthInfo info = XSlKthInfo.DajObiekt(aktywnyGrid == dgRozrWN ? kontoWN.sySlow : kontoMA.sySlow, aktywnyGrid == dgRozrWN ? kontoWN.syAnal : kontoMA.syAnal, "100TerminZaplat");

                    // The global parameter is used only when the contractor value is missing or
                    // empty. A contractor value that fails to parse leaves the sentinel in place
                    // and does not fall back to the parameter.
                    if (info != null && info.info1War != "")
                    {
                        if (IlDniZapl == int.MinValue)
                        {
                            try
                            {
                                IlDniZapl = int.Parse(info.info1War);
                            }
                            catch { }
                        }
                    }
                    else if (IlDniZapl == int.MinValue)
                    {
                        FKParGlob par = FKParGlob.DajObiekt(okreso.okresO, "100IlDniN");

                        if (par != null && par.tekstParam != "")
                        {
                            try
                            {
                                IlDniZapl = int.Parse(par.tekstParam);
                            }
                            catch { }
                        }
                    }

                }

                //Zobowiązania
                if (rozrachT.rozrachTran == 'Z')
                {
                    // Liabilities mirror the receivable rules, but use info2War and the 110IlDniZ
                    // parameter.
                    XSlKthInfo info = XSlKthInfo.DajObiekt(aktywnyGrid == dgRozrWN ? kontoWN.sySlow : kontoMA.sySlow, aktywnyGrid == dgRozrWN ? kontoWN.syAnal : kontoMA.syAnal, "100TerminZaplat");

                    if (info != null && info.info2War != "")
                    {
                        if (IlDniZapl == int.MinValue)
                        {
                            try
                            {
                                IlDniZapl = int.Parse(info.info2War);
                            }
                            catch { }
                        }
                    }
                    else if (IlDniZapl == int.MinValue)
                    {
                        FKParGlob par = FKParGlob.DajObiekt(okreso.okresO, "110IlDniZ");

                        if (par != null && par.tekstParam != "")
                        {
                            try
                            {
                                IlDniZapl = int.Parse(par.tekstParam);
                            }
                            catch { }
                        }
                    }
                }

                // When no source gave a parseable number, the row is stored with 0 payment days.
                if (IlDniZapl == int.MinValue)
                {
                    IlDniZapl = 0;
                }

                // The first setting gates the document-date due date below. The second is used
                // only in the pair-number rule for types other than 'N' and 'Z'.
                FKZarzadzanieDowGlob zarzDowGlobValuta = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "140WDOM(D)");
                FKZarzadzanieDowGlob zarzDowGlob = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "125WDOM(D)");

#region Pobieranie termínu płatności
                bool terminZDokumentu = false;
                // For these register kinds, when the setting is active and the header date DokDtWp
                // is later than 1900, the due date is DokDtWp plus the day count. For example, a
                // 30-day count gives 30 days after DokDtWp. The flag is set even when the caller
                // already gave a date, and in that case the dtpDataDok fallback is skipped.
                if (rejestr.rdRejestru == "WN" || rejestr.rdRejestru == "ZK" ||
                    rejestr.rdRejestru == "IU" || rejestr.rdRejestru == "IT" ||
                    rejestr.rdRejestru == "DN")
                {
                    //Wyliczyć termin płatności na podstawie wprowadzonej faktury
                    if (zarzDowGlobValuta != null && zarzDowGlobValuta.aktywny != null && zarzDowGlobValuta.aktywny.Value)
                    {
                        if (dsObsDow.FKDokNag.Rows.Count > 0 && !dsObsDow.FKDokNag[0].IsDokDtWpNull())
                        {
                            if (dsObsDow.FKDokNag[0].DokDtWp.Year > 1900)
                            {
                                try
                                {
                                    if (TermZapl.Year == 1)
                                    {
                                        TermZapl = dsObsDow.FKDokNag[0].DokDtWp.AddDays(IlDniZapl);
                                    }
                                }
                                catch
                                {
                                }
                                terminZDokumentu = true;
                            }
                        }
                    }
                }
                // Otherwise the due date is the document date plus the day count. This happens
                // only when no date is known yet and the picker holds a date later than 1900.
                if (!terminZDokumentu)
                {
                    if (TermZapl.Year == 1)
                    {
                        if (dtpDataDok.Value.Year > 1900)
                        {
                            TermZapl = dtpDataDok.Value.AddDays(IlDniZapl);
                        }
                    }
                }
#endregion

                // Both variables read the same setting key.
                FKZarzadzanieDowGlob zarzRozrachowania = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "110WDOM(D)");
                FKZarzadzanieDowGlob zarzRozrachowaniaNieRozp = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "110WDOM(D)");

                // When the setting that matches the settlement type is active, an empty pair
                // number defaults to the document number typed in cmbDekretDokNr.
                if ((rozrachT != null && rozrachT.rozrachTran == 'N' && zarzRozrachowania != null && zarzRozrachowania.aktywny != null && zarzRozrachowania.aktywny.Value) ||
                    (rozrachT != null && rozrachT.rozrachTran == 'Z' && zarzRozrachowaniaNieRozp != null && zarzRozrachowania.aktywny != null && zarzRozrachowaniaNieRozp.aktywny.Value) ||
                    (rozrachT != null && rozrachT.rozrachTran != 'N' && rozrachT.rozrachTran != 'Z' && zarzDowGlob != null && zarzDowGlob.aktywny != null && zarzDowGlob.aktywny.Value))
                {
                    if (string.IsNullOrEmpty(NrPary))
                    {
                        NrPary = cmbDekretDokNr.Text;
                    }
                }
            }
            else
            {
                //pobieram z pierwszego, poza totalem
                try
                {
                    // Later rows take the type, day count, pair number and due date from the
                    // grid's last row, unless the caller supplied them. An exception, such as a
                    // null due-date cell failing the cast, stops the copying at that point. Values
                    // already copied are kept.
                    syRozrach = aktywnyGrid.Rows[aktywnyGrid.Rows.Count - 1]["SyRozrachTran"].ToString();
                    if (IlDniZapl == int.MinValue)
                    {
                        try
                        {
                            IlDniZapl = int.Parse(aktywnyGrid.Rows[aktywnyGrid.Rows.Count - 1]["DekretIloscDniZapl"].ToString());
                        }
                        catch
                        {
                        }
                        if (IlDniZapl == int.MinValue)
                            IlDniZapl = 0;
                    }
                    if (string.IsNullOrEmpty(NrPary))
                        NrPary = aktywnyGrid.Rows[aktywnyGrid.Rows.Count - 1]["NrPary"].ToString();
                    if (TermZapl.Year == 1)
                        TermZapl = (DateTime)aktywnyGrid.Rows[aktywnyGrid.Rows.Count - 1]["DekretTermZapl"];
                }
                catch { }
            }

            // The key fields come from the first voucher header row, the current posting position
            // NrPoz and the current decree NrDek.
            DSDekrety.FKRDekretyRow newRow = dsDekrety.FKRDekrety.NewFKRDekretyRow();

            //klucz 
            newRow.OkresO = (Int16)okreso.okresO;
            newRow.Rok = dsObsDow.FKDowNag[0].Rok;
            newRow.Mies = dsObsDow.FKDowNag[0].Mies;
            newRow.DowodNr = dsObsDow.FKDowNag[0].DowodNr;
            // klucz pozycji ksiegowej
            newRow.NrPozycjiKs = (Int16)NrPoz;
            // klucz dekretu
            newRow.NrDekretu = (Int16)NrDek;
            newRow.ZStrony = (aktywnyGrid == dgRozrWN) ? "WN" : "MA";
            // The position number is one more than the rows on this side. For example, two
            // existing WN rows give 3.
            newRow.NrPozycjiRozr = (Int16)((aktywnyGrid == dgRozrWN) ?
                    (bdsRDekretyWN.Count + 1)
                    : (bdsRDekretyMA.Count + 1));
            newRow.RodzOperRozr = "";
            newRow.StatusR = "N";
            // Each helper returns 0 for the other side, so only the active side gets a non-zero
            // local-currency balance.
            newRow.SaldoRozlWN = DajAktualneSaldoWPLNWN();
            newRow.RozlWPLNWN = 0.00M;
            newRow.SaldoRozlMA = DajAktualneSaldoWPLNMA();
            newRow.RozlWPLNMA = 0.00M;
            // The foreign-currency balance is filled only on its own side and only when RKWN (or
            // RKMA) is 0. Otherwise it is 0.
            newRow.SaldoRozlWalWN = (newRow.ZStrony == "WN") ? ((RKWN != 0) ? 0.00M : DajAktualneSaldoWWalWN()) : 0.00M;
            newRow.RozlWWalWN = 0.00M;
            newRow.SaldoRozlWalMA = (newRow.ZStrony == "MA") ? ((RKMA != 0) ? 0.00M : DajAktualneSaldoWWalMA()) : 0.00M;
            newRow.RozlWWalMA = 0.00M;
            newRow.StatusWalR = "N";
            // The currency panel of the active side decides whether the rate fields come from its
            // controls or default to PLN at rate 1.
            if (((aktywnyGrid == dgRozrWN) && pnlWalutaWN.Visible) || ((aktywnyGrid == dgRozrMA) && pnlWalutaMA.Visible))
            {
                newRow.SyWalRozl = (aktywnyGrid == dgRozrWN) ? cmbSyWalutyWNRozl.Text : cmbSyWalutyMARozl.Text;
                newRow.KursRozl = (aktywnyGrid == dgRozrWN) ? (decimal)nudKursWNRozl.Value : (decimal)nudKursMARozl.Value;
                newRow.KursJednPrzelRozl = (short)((aktywnyGrid == dgRozrWN) ? XWykazWalut.DajObiekt(cmbSyWalutyWNRozl.Text).jePrzelicz : XWykazWalut.DajObiekt(cmbSyWalutyMARozl.Text).jePrzelicz);
                // An empty date-picker text means no rate date was chosen, so today is used.
                newRow.DataKursuRozl = (aktywnyGrid == dgRozrWN) ? ((dtpDataKursuWNRozl.Text == "") ? DateTime.Today : dtpDataKursuWNRozl.Value) : ((dtpDataKursuMARozl.Text == "") ? DateTime.Today : dtpDataKursuMARozl.Value);

                XTabKursowWalut tabKur = null;

                // The rate table is looked up by bank, currency and date, and any failure is
                // ignored. When no table is found, the period containing the rate date is stored
                // instead.
                try
                {
                    tabKur = XTabKursowWalut.DajObiekt(okres.okresO, (aktywnyGrid == dgRozrWN) ? txtBankTranWN.Text : txtBankTranMA.Text, (aktywnyGrid == dgRozrWN) ? cmbSyWalutyWNRozl.Text : cmbSyWalutyMARozl.Text, (aktywnyGrid == dgRozrWN) ? dtpDataKursuWNRozl.Value : dtpDataKursuMARozl.Value);
                }
                catch
                {

                }

                if (tabKur != null)
                {
                    newRow.TKursuOkresO = (Int16)tabKur.okresO;
                }
                else
                {
                    newRow.TKursuOkresO = (Int16)XOkresy.DajOkresDlaDaty(newRow.DataKursuRozl, true).okresO;
                }

                newRow.TKursuBank = (aktywnyGrid == dgRozrWN) ? txtBankRozlWN.Text : txtBankRozlMA.Text;
                newRow.TKursuNz = (aktywnyGrid == dgRozrWN) ? txtNazwaBankuRozlWN.Text : txtNazwaBankuRozlMA.Text;
            }
            else
            {
                newRow.SyWalRozl = "PLN";
                newRow.KursRozl = 1.00M;
                newRow.KursJednPrzelRozl = 1;
                newRow.SetDataKursuRozlNull();
                newRow.TKursuOkresO = (Int16)okres.okresO;
                newRow.TKursuBank = "";
                newRow.TKursuNz = "";
            }
            newRow.SyRozrachTran = syRozrach;
            newRow.NrPary = NrPary;
            newRow.NrParyArchiwum = 0;
            newRow.RozlZatwierdzone = false;
            // When no date later than 1900 was derived, today is assigned here. For years below
            // 1900 it is then replaced by null further down.
            newRow.DekretTermZapl = (TermZapl.Year>1900)? TermZapl : DateTime.Today;
            newRow.DekretIloscDniZapl = (Int16)IlDniZapl;
            newRow.DekretDtZaplaty = (TermZapl.Year > 1900) ? TermZapl : DateTime.Today;
            // RKWN or RKMA is stored as its text form.
            newRow.RKursowa = ((aktywnyGrid == dgRozrWN) ? RKWN : RKMA).ToString();
            newRow.WskNotyOds = false;
            newRow.NrNoty = "";
            newRow.WskPrzelewu = false;
            newRow.NrPrzelewu = "";
            newRow.Archiwum = false;
            newRow.OstatnieKonto = (aktywnyGrid == dgRozrWN) ? KontoWN : KontoMA;
            newRow.ArchiwumDataOd = DateTime.Now;
            newRow.OstatniOkresO = (short)okreso.okresO;
            newRow.KontoDataDo = okreso.dataDo;
            newRow.OperZaloz = upr.Login;
            newRow.DataCzasZaloz = DateTime.Now;
            newRow.Oper = upr.Login;
            newRow.DataCzas = DateTime.Now;
            newRow.SetArchiwumDataOdNull();


            // A due date still at year 1, meaning none was resolved, is stored as null in both
            // date columns.
            if (TermZapl.Year < 1900)//na podstawie 100IlDniN/ZTerminZaplat.M
            {
                newRow.SetDekretDtZaplatyNull();
                newRow.SetDekretTermZaplNull();
            }

            //aktualizowanie tabeli FKRDekrety
            try
            {
                // If adding the row throws, for example on a constraint violation, the exception
                // is swallowed and the row is not added.
                dsDekrety.FKRDekrety.AddFKRDekretyRow(newRow);

            }
            catch { }
        }

        /// <summary>
        /// Returns the debit amount still to settle in local currency: the entered value minus
        /// every grid row's SaldoRozlWN and RozlWPLNWN, with each term rounded to two places away
        /// from zero. For example, 1000.00 entered with rows (300, 0) and (200, 50) gives 450.00.
        /// It returns 0 when the credit grid is active. There is no try block, so a cell that does
        /// not cast to decimal throws to the caller.
        /// </summary>
        private decimal DajAktualneSaldoWPLNWN()
        {
            if (aktywnyGrid == dgRozrMA)
            {
                return 0.00M;
            }
            decimal saldoBiezace;
            // With the currency panel shown, the local-currency equivalent field is the starting
            // amount. Otherwise the plain value field is used.
            if (pnlWalutaWN.Visible)
                saldoBiezace = Math.Round((decimal)nudWartoscPLNWNRozl.Value, 2, MidpointRounding.AwayFromZero);
            else
                saldoBiezace = Math.Round((decimal)nudWartoscWN.Value, 2, MidpointRounding.AwayFromZero);
            for (int i = aktywnyGrid.Rows.Fixed; i < aktywnyGrid.Rows.Count; i++)
            {
                decimal col1, col2;
                col1 = 0; col2 = 0;
                col1 = Math.Round((decimal)aktywnyGrid.Rows[i]["SaldoRozlWN"], 2, MidpointRounding.AwayFromZero);
                col2 = Math.Round((decimal)aktywnyGrid.Rows[i]["RozlWPLNWN"], 2, MidpointRounding.AwayFromZero);
                saldoBiezace -= (col1 + col2);
            }
            return saldoBiezace;
        }

        /// <summary>
        /// Debit-side remaining balance in foreign currency. Each line's foreign amounts are
        /// converted back to local currency at that line's rate per conversion unit and subtracted,
        /// and the remainder is divided by the current rate per conversion unit. For example, 1000 local, a
        /// line of 100 at 4.00 per 1 leaves 600, and 600 / 4.00 gives 150.00. Any error, such as a
        /// zero unit or an unknown currency, returns 0.
        /// </summary>
        private decimal DajAktualneSaldoWWalWN()
        {
            try
            {
                // The credit grid being active means there is no debit foreign balance to compute.
                if (aktywnyGrid == dgRozrMA)
                {
                    return 0.00M;
                }

                decimal saldoBiezace, kurs;
                XWykazWalut wykaz = null;

                if (pnlWalutaWN.Visible)
                {
                    saldoBiezace = Math.Round((decimal)nudWartoscPLNWNRozl.Value, 2, MidpointRounding.AwayFromZero);
                    wykaz = XWykazWalut.DajObiekt(cmbSyWalutyWNRozl.Text);
                    kurs = (decimal)nudKursWNRozl.Value;
                }
                else
                {
                    saldoBiezace = Math.Round((decimal)nudWartoscWN.Value, 2, MidpointRounding.AwayFromZero);
                    // Without a currency panel, PLN and a rate of 1 are used. The division at the
                    // end then uses only PLN's conversion unit.
                    wykaz = XWykazWalut.DajObiekt("PLN");
                    kurs = 1.00M;
                }

                for (int i = aktywnyGrid.Rows.Fixed; i < aktywnyGrid.Rows.Count; i++)
                {
                    decimal col1, col2;
                    col1 = 0; col2 = 0;
                    // Each row's foreign amount is turned back into local currency with that row's
                    // own rate per unit, so rows booked at different rates subtract correctly.
                    col1 = ((decimal)aktywnyGrid.Rows[i]["KursRozl"] / (short)aktywnyGrid.Rows[i]["KursJednPrzelRozl"]) * Math.Round((decimal)aktywnyGrid.Rows[i]["SaldoRozlWalWN"], 2, MidpointRounding.AwayFromZero);
                    col2 = ((decimal)aktywnyGrid.Rows[i]["KursRozl"] / (short)aktywnyGrid.Rows[i]["KursJednPrzelRozl"]) * Math.Round((decimal)aktywnyGrid.Rows[i]["RozlWWalWN"], 2, MidpointRounding.AwayFromZero);
                    saldoBiezace -= (col1 + col2);
                }
                // A zero rate or a missing currency entry throws here and is caught, which returns
                // 0.
                saldoBiezace = saldoBiezace / (kurs / (decimal)wykaz.jePrzelicz);
                return Math.Round(saldoBiezace, 2, MidpointRounding.AwayFromZero);
            }
            catch
            {
                return 0.00M;
            }
        }

        /// <summary>
        /// Credit-side mirror of DajAktualneSaldoWWalWN. It returns 0 when the debit grid is
        /// active. Otherwise it subtracts each row's SaldoRozlWalMA and RozlWWalMA, converted at
        /// the row's rate per unit, and divides the remainder by the current rate per unit. For
        /// example, 800 local with one row of 50 at 4.00 per 1 leaves 600, and 600 / 4.00 gives
        /// 150.00.
        /// </summary>
        private decimal DajAktualneSaldoWWalMA()
        {
            try
            {
                if (aktywnyGrid == dgRozrWN)
                {
                    return 0.00M;
                }
                decimal saldoBiezace, kurs;
                XWykazWalut wykaz = null;

                if (pnlWalutaMA.Visible)
                {
                    saldoBiezace = Math.Round((decimal)nudWartoscPLNMARozl.Value, 2, MidpointRounding.AwayFromZero);
                    wykaz = XWykazWalut.DajObiekt(cmbSyWalutyMARozl.Text);
                    kurs = (decimal)nudKursMARozl.Value;
                }
                else
                {
                    saldoBiezace = Math.Round((decimal)nudWartoscMA.Value, 2, MidpointRounding.AwayFromZero);
                    wykaz = XWykazWalut.DajObiekt("PLN");
                    kurs = 1.00M;
                }

                for (int i = aktywnyGrid.Rows.Fixed; i < aktywnyGrid.Rows.Count; i++)
                {
                    decimal col1, col2;
                    col1 = 0; col2 = 0;
                    col1 = ((decimal)aktywnyGrid.Rows[i]["KursRozl"] / (short)aktywnyGrid.Rows[i]["KursJednPrzelRozl"]) * Math.Round((decimal)aktywnyGrid.Rows[i]["SaldoRozlWalMA"], 2, MidpointRounding.AwayFromZero);
                    col2 = ((decimal)aktywnyGrid.Rows[i]["KursRozl"] / (short)aktywnyGrid.Rows[i]["KursJednPrzelRozl"]) * Math.Round((decimal)aktywnyGrid.Rows[i]["RozlWWalMA"], 2, MidpointRounding.AwayFromZero);
                    saldoBiezace -= (col1 + col2);
                }
                saldoBiezace = saldoBiezace / (kurs / (decimal)wykaz.jePrzelicz);
                return Math.Round(saldoBiezace, 2, MidpointRounding.AwayFromZero);
            }
            catch
            {
                return 0.00M;
            }
        }

        /// <summary>
        /// Credit-side mirror of DajAktualneSaldoWPLNWN. It returns 0 when the debit grid is
        /// active, and otherwise the entered amount minus each row's rounded SaldoRozlMA and
        /// RozlWPLNMA. For example, 500.00 entered with one row of 120 and 30 gives 350.00.
        /// </summary>
        private decimal DajAktualneSaldoWPLNMA()
        {
            if (aktywnyGrid == dgRozrWN)
            {
                return 0.00M;
            }
            decimal saldoBiezace;
            if (pnlWalutaMA.Visible)
                saldoBiezace = Math.Round((decimal)nudWartoscPLNMARozl.Value, 2, MidpointRounding.AwayFromZero);
            else
                saldoBiezace = Math.Round((decimal)nudWartoscMA.Value, 2, MidpointRounding.AwayFromZero);
            for (int i = aktywnyGrid.Rows.Fixed; i < aktywnyGrid.Rows.Count; i++)
            {
                decimal col1, col2;
                col1 = 0; col2 = 0;
                col1 = Math.Round((decimal)aktywnyGrid.Rows[i]["SaldoRozlMA"], 2, MidpointRounding.AwayFromZero);
                col2 = Math.Round((decimal)aktywnyGrid.Rows[i]["RozlWPLNMA"], 2, MidpointRounding.AwayFromZero);
                saldoBiezace -= (col1 + col2);
            }
            return saldoBiezace;
        }

        /// <summary>
        /// Decides whether another settlement row may be added and prunes empty rows as a side
        /// effect. With bothSides set, both sides are checked instead of only the active one. It
        /// returns false when a checked, visible side already has rows and its remaining amount
        /// rounds to 0.00. It also returns false when no checked side's panel is visible. Otherwise
        /// it returns true.
        /// </summary>
        private bool CheckGrid(bool bothSides = false)
        {
            bdsRDekretyWN.Filter = "ZStrony='WN'";
            bdsRDekretyMA.Filter = "ZStrony='MA'";

            decimal suma_WN;
            decimal suma_MA;

            suma_WN = 0;
            suma_MA = 0;

            // The starting amount is the local-currency equivalent when the currency panel is
            // shown, otherwise the plain value, matching the DajAktualneSaldoWPLN helpers.
            if (pnlWalutaWN.Visible)
                suma_WN = (decimal)nudWartoscPLNWNRozl.Value;
            else
                suma_WN = (decimal)nudWartoscWN.Value;

            if (pnlWalutaMA.Visible)
                suma_MA = (decimal)nudWartoscPLNMARozl.Value;
            else
                suma_MA = (decimal)nudWartoscMA.Value;

            // The loop walks the whole FKRDekrety table, not the filtered views, and subtracts
            // only the rows of the sides being checked. For example, 500 entered with WN rows of
            // 300 and 200 leaves 0.
            foreach (DSDekrety.FKRDekretyRow row_r in dsDekrety.FKRDekrety)
            {
                if (row_r.ZStrony == "WN" && (aktywnyGrid == dgRozrWN || bothSides))
                    suma_WN -= (row_r.SaldoRozlWN + row_r.RozlWPLNWN);
                if (row_r.ZStrony == "MA" && (aktywnyGrid == dgRozrMA || bothSides))
                    suma_MA -= (row_r.SaldoRozlMA + row_r.RozlWPLNMA);
            }

            bdsRDekretyWN.Filter = "ZStrony='WN'";
            bdsRDekretyMA.Filter = "ZStrony='MA'";

            // The loop runs backwards so that RemoveAt does not shift rows still to be visited. It
            // stops at index 1, so the first row of each side is never removed. A row is removed
            // when its SaldoRozl and RozlWWal values are both zero.
            for (int i = bdsRDekretyWN.Count - 1; i > 0; i--)
            {
                DSDekrety.FKRDekretyRow row = (DSDekrety.FKRDekretyRow)((DataRowView)bdsRDekretyWN[i]).Row;
                if (row.SaldoRozlWN == decimal.Zero && row.RozlWWalWN == decimal.Zero)
                {
                    bdsRDekretyWN.RemoveAt(i);
                }
            }
            bdsRDekretyWN.Filter = "ZStrony='WN'";
            bdsRDekretyMA.Filter = "ZStrony='MA'";
            for (int i = bdsRDekretyMA.Count - 1; i > 0; i--)
            {
                DSDekrety.FKRDekretyRow row = (DSDekrety.FKRDekretyRow)((DataRowView)bdsRDekretyMA[i]).Row;
                if (row.SaldoRozlMA == decimal.Zero && row.RozlWWalMA == decimal.Zero)
                {
                    bdsRDekretyMA.RemoveAt(i);
                }
            }

            bool wn = (bothSides || aktywnyGrid == dgRozrWN) && pnlRozrachunekWN.Visible;
            bool ma = (bothSides || aktywnyGrid == dgRozrMA) && pnlRozrachunekMA.Visible;

            // A remainder of 0.00 with rows present means the side is fully allocated. An empty
            // grid with a zero remainder still passes this check.
            if (wn && Math.Round(suma_WN, 2, MidpointRounding.AwayFromZero) == decimal.Zero && dgRozrWN.Rows.Count > dgRozrWN.Rows.Fixed)
            {
                return false;
            }

            if (ma && Math.Round(suma_MA, 2, MidpointRounding.AwayFromZero) == decimal.Zero && dgRozrMA.Rows.Count > dgRozrMA.Rows.Fixed)
            {
                return false;
            }
           

            if (wn || ma)
                return true;
            else
                return false;
        }
        #endregion

        #region Interfejs

        #region filtrowanie_tabeli_i_walut

        private void btnClearTran_Click(object sender, EventArgs e)
        {
            txtTabTranWN.Text = "";
        }

        private void btnClearRozl_Click(object sender, EventArgs e)
        {
            txtTabRozlWN.Text = "";
        }
        #endregion

        #endregion

        #region Pobieranie
        /// <summary>
        /// Opens the exchange-rate lookup for the current WN row's currency. If a rate is chosen,
        /// its average rate, conversion unit, date, period and bank are written into that row. The
        /// bank code and name also go into the active grid's current row. _gridWal is cleared first
        /// so that a cancelled lookup leaves no earlier selection in place.
        /// </summary>
        private void pskKursGridWN_OnSzukajClick(object sender, EventArgs args)
        {
            _gridWal = null;
            DSDekrety.FKRDekretyRow row = (DSDekrety.FKRDekretyRow)((DataRowView)bdsRDekretyWN.Current).Row;
            _gridWal = ObsDokFunkcje.FUNHelpKursWalut(row.SyWalRozl, 2, "", okres, this);
            if (_gridWal != null)
            {
                pskKursGridWN.Text = _gridWal.kursSredni.Value.ToString();
                XTabKursowBanki tKursuBank = XTabKursowBanki.DajObiekt(_gridWal.okresO, _gridWal.tKursuBank);
                aktywnyGrid[aktywnyGrid.Row, "TKursuBank"] = tKursuBank.tKursuBank;
                aktywnyGrid[aktywnyGrid.Row, "TKursuNz"] = tKursuBank.bankNazwa;
                row.KursRozl = _gridWal.kursSredni.Value;
                row.KursJednPrzelRozl = (short)XWykazWalut.DajObiekt(_gridWal.syWaluty).jePrzelicz;
                row.DataKursuRozl = _gridWal.dataObOd.Value;
                row.TKursuOkresO = (short)XOkresy.DajOkresDlaDaty(_gridWal.dataObOd.Value, true).okresO;
                row.TKursuBank = tKursuBank.tKursuBank;
                row.TKursuNz = tKursuBank.bankNazwa;
            }
        }

        /// <summary>
        /// Credit-side copy of the WN rate lookup. It works on the current row of bdsRDekretyMA and
        /// writes the same fields.
        /// </summary>
        private void pskKursGridMA_OnSzukajClick(object sender, EventArgs args)
        {
            _gridWal = null;
            DSDekrety.FKRDekretyRow row = (DSDekrety.FKRDekretyRow)((DataRowView)bdsRDekretyMA.Current).Row;
            _gridWal = ObsDokFunkcje.FUNHelpKursWalut(row.SyWalRozl, 2, "", okres, this);
            if (_gridWal != null)
            {
                pskKursGridMA.Text = _gridWal.kursSredni.Value.ToString();
                XTabKursowBanki tKursuBank = XTabKursowBanki.DajObiekt(_gridWal.okresO, _gridWal.tKursuBank);
                aktywnyGrid[aktywnyGrid.Row, "TKursuBank"] = tKursuBank.tKursuBank;
                aktywnyGrid[aktywnyGrid.Row, "TKursuNz"] = tKursuBank.bankNazwa;
                row.KursRozl = _gridWal.kursSredni.Value;
                row.KursJednPrzelRozl = (short)XWykazWalut.DajObiekt(_gridWal.syWaluty).jePrzelicz;
                row.DataKursuRozl = _gridWal.dataObOd.Value;
                row.TKursuOkresO = (short)XOkresy.DajOkresDlaDaty(_gridWal.dataObOd.Value, true).okresO;
                row.TKursuBank = tKursuBank.tKursuBank;
                row.TKursuNz = tKursuBank.bankNazwa;
            }
        }
        #endregion
    }
}
