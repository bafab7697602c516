/*
 * Edit handlers for the WN and MA settlement grids of the postings form. BeforeEdit copies the
 * current posting row into desRow and remembers which cell it came from. AfterEdit compares the
 * edit against that copy, because editing a posting that already has settlements asks the user how
 * to handle them. AfterEdit then recalculates the dependent columns: payment dates, amounts in PLN
 * and in currency, and the exchange rate and bank. Finally it takes a new snapshot, runs CheckGrid
 * and calls DodajRDekret. aktywnyGrid picks which side each handler works on, and
 * AfterRowColChange locks the rate columns for PLN postings.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Formy;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    public partial class FrmDekrety : Form
    {
        #region metody

        /// <summary>
        /// Po edycji komórki w gridzie
        /// </summary>
        private void dgRozrWNMA_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            DSDekrety.FKRDekretyRow edytowanyRow = aktywnyGrid == dgRozrWN
                ? (DSDekrety.FKRDekretyRow)((DataRowView)bdsRDekretyWN.Current).Row
                : (DSDekrety.FKRDekretyRow)((DataRowView)bdsRDekretyMA.Current).Row;

            // Marks which side changed, using the same aktywnyGrid test that picks the row and the
            // binding source.
            if (aktywnyGrid == dgRozrWN)
                rozrWNZmiana = true;
            else rozrMAZmiana = true;

            // The settlement check runs only in modification mode. New postings go straight to the
            // recalculation below.
            if (modyfikacja)
            {
                // nrDek and nrPoz are the posting numbers as they are now. After renumbering they
                // can differ from the numbers the settlements were stored under.
                int aktualnyNrDekretu = nrDek;
                int aktualnyNrPozycji = nrPoz;

                // -1 means no renumbering entry was found, so the check works with the current
                // numbers only.
                int pierwotnyNrDekretu = -1;
                int pierwotnyNrPozycji = -1;

                // przenumerowania may be null, in which case there is no match. A match gives the
                // posting and position numbers from before renumbering.
                PrzenumerowanieDekretu przenumerowanie =
                    przenumerowania?.FirstOrDefault(p =>
                        p.aktualnyNrDekretu == aktualnyNrDekretu &&
                        p.aktualnyNrPozycji == aktualnyNrPozycji);

                if (przenumerowanie != null)
                {
                    pierwotnyNrDekretu = przenumerowanie.pierwotnyNrDekretu;
                    pierwotnyNrPozycji = przenumerowanie.pierwotnyNrPozycji;
                }

                // The dialogs run only when CzySaRozliczeniaRDekretu reports settlements for this
                // posting, position, side and grid row, and the edited column is not one of the
                // four settlement balance columns. Editing a balance column therefore never
                // triggers the dialogs.
                if (FKRDekretyRozliczenia.CzySaRozliczeniaRDekretu(dsObsDow.FKDowNag[0].OkresO,
                        dsObsDow.FKDowNag[0].Rok, dsObsDow.FKDowNag[0].Mies, dsObsDow.FKDowNag[0].DowodNr,
                        nrPoz, nrDek, pierwotnyNrPozycji, pierwotnyNrDekretu,
                        aktywnyGrid == dgRozrWN ? "WN" : "MA",
                        int.Parse(aktywnyGrid[e.Row, "NrPozycjiRozr"].ToString())) &&
                    aktywnyGrid.Cols[e.Col].Name != "SaldoRozlWN" &&
                    aktywnyGrid.Cols[e.Col].Name != "SaldoRozlMA" &&
                    aktywnyGrid.Cols[e.Col].Name != "SaldoRozlWalWN" &&
                    aktywnyGrid.Cols[e.Col].Name != "SaldoRozlWalMA")
                {
                    // A zero remaining balance on this side changes what the NO button does. With
                    // zero, NO reverts the edit. Otherwise NO moves the change onto a new posting.
                    bool czyZero = false;

                    if (aktywnyGrid == dgRozrWN)
                        czyZero = (decimal)aktywnyGrid[e.Row, "SaldoRozlWN"] == 0;
                    else
                        czyZero = (decimal)aktywnyGrid[e.Row, "SaldoRozlMA"] == 0;

                    // Zero balance: YES clears the settlement through WyzerujRozliczenie and lets
                    // the edit continue. NO writes the value from the desRow snapshot back into
                    // the cell.
                    if (czyZero)
                    {
                        if (OknaDialogowe.QuestionSzablon(
                                "Zmiana danych spowoduje utratę rozliczenia. Kontynuować?\nPrzycisk TAK spowoduje cofnięcie rozliczenia.\nPrzycisk NIE spowoduje cofnięcie zmiany.", "Uwaga",
                                this) == DialogResult.Yes)
                        {
                            // Wyzerowanie rozliczen i kontynuacja
                            WyzerujRozliczenie(e.Row);
                        }
                        else
                        {
                            // Przywrócenie i koniec
                            aktywnyGrid[e.Row, e.Col] = desRow[aktywnyGrid.Cols[e.Col].Name];
                            // Returning here skips the recalculation and the snapshot reset at the
                            // end. desRow stays the baseline for this cell.
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        // Non-zero balance: YES clears the settlement as in the zero case. NO
                        // keeps the old posting with its balance set to zero and adds a new
                        // posting that carries the edit.
                        if (OknaDialogowe.QuestionSzablon(
                                "Zmiana danych spowoduje utratę rozliczenia. Kontynuować?\nPrzycisk TAK spowoduje cofnięcie rozliczenia.\nPrzycisk NIE spowoduje powstanie nowego dekretu rozrachunkowego.", "Uwaga",
                                this) == DialogResult.Yes)
                        {
                            // Wyzerowanie rozliczen i kontynuacja
                            WyzerujRozliczenie(e.Row);
                        }
                        else
                        {
                            // Rozliczenie na 0, dekret wylozony
                            if (aktywnyGrid == dgRozrWN)
                            {
                                // The old posting's remaining balance in PLN and in currency is
                                // set to 0 for this side.
                                aktywnyGrid[e.Row, "SaldoRozlWN"] = 0;
                                aktywnyGrid[e.Row, "SaldoRozlWalWN"] = 0;
                            }
                            else
                            {
                                aktywnyGrid[e.Row, "SaldoRozlMA"] = 0;
                                // The MA side uses its own pair of balance columns, just as WN
                                // does above.
                                aktywnyGrid[e.Row, "SaldoRozlWalMA"] = 0;
                            }

                            // Dodanie nowego
                            btnAddRow_Click(null, null);

                            // Ostatni row data
                            DSDekrety.FKRDekretyRow desRowNew = aktywnyGrid == dgRozrWN
                                ? (DSDekrety.FKRDekretyRow)((DataRowView)bdsRDekretyWN[bdsRDekretyWN.Count - 1]).Row
                                : (DSDekrety.FKRDekretyRow)((DataRowView)bdsRDekretyMA[bdsRDekretyMA.Count - 1]).Row;

                            // Przepisujemy wszystkie dane ze starego dekretu
                            for (int i = 8; i < dsDekrety.FKRDekrety.Columns.Count; i++)
                            {
                                // Copies the snapshot from column index 8 onward. Columns before
                                // index 8 keep the values the new row got from DodajRDekret.
                                desRowNew[i] = desRow[i];
                            }

                            // Ustawienie zmienionej wartosci
                            desRowNew[aktywnyGrid.Cols[e.Col].Name] = aktywnyGrid[e.Row, e.Col];

                            // Wyzerowanie rozliczen
                            if (aktywnyGrid == dgRozrWN)
                            {
                                // The new posting gets the edited value but no amounts already
                                // settled, on the WN side.
                                desRowNew["RozlWPLNWN"] = 0;
                                desRowNew["RozlWWalWN"] = 0;
                            }
                            else
                            {
                                // On the MA side the new posting likewise starts with no settled
                                // amounts.
                                desRowNew["RozlWPLNMA"] = 0;
                                desRowNew["RozlWWalMA"] = 0;
                            }

                            // Pozostawiamy wartosc
                            aktywnyGrid[e.Row, e.Col] = desRow[aktywnyGrid.Cols[e.Col].Name];

                            // The grid cell was just reset to the snapshot value, so the old
                            // posting keeps its data. The edit survives only on the new row.
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }

            // Each case recalculates the columns that depend on the one just edited.
            switch (aktywnyGrid.Cols[e.Col].Name)
            {
                // The number of payment days drives both the payment term and the payment date,
                // counted from the document date. For example, 14 gives the document date plus 14
                // days.
                case "DekretIloscDniZapl":
                    try
                    {
                        aktywnyGrid[e.Row, "DekretTermZapl"] =
                            dtpDataDok.Value.AddDays(int.Parse(aktywnyGrid[e.Row, "DekretIloscDniZapl"].ToString()));
                        aktywnyGrid[e.Row, "DekretDtZaplaty"] =
                            dtpDataDok.Value.AddDays(int.Parse(aktywnyGrid[e.Row, "DekretIloscDniZapl"].ToString()));
                    }
                    catch
                    {
                        // If the days value cannot be parsed, days are reset to 0 and both dates
                        // fall back to the document date. Errors from that second attempt are
                        // ignored.
                        e.Cancel = true;
                        aktywnyGrid[e.Row, "DekretIloscDniZapl"] = 0;
                        try
                        {
                            aktywnyGrid[e.Row, "DekretTermZapl"] = dtpDataDok.Value.AddDays(int.Parse(aktywnyGrid[e.Row, "DekretIloscDniZapl"].ToString()));
                            aktywnyGrid[e.Row, "DekretDtZaplaty"] = dtpDataDok.Value.AddDays(int.Parse(aktywnyGrid[e.Row, "DekretIloscDniZapl"].ToString()));
                        }
                        catch { }
                    }
                    break;

                // The reverse of the days case: a typed payment date copies into the term and sets
                // the days. The days are counted from the date part of the document date, and a
                // date before it gives a negative number.
                case "DekretDtZaplaty":
                    // A cleared date changes nothing else.
                    if (aktywnyGrid[e.Row, "DekretDtZaplaty"] != null)
                    {
                        // A payment date 30 days after the document date stores 30 in
                        // DekretIloscDniZapl.
                        int dni = ((DateTime)aktywnyGrid[e.Row, "DekretDtZaplaty"] - dtpDataDok.Value.Date).Days;
                        aktywnyGrid[e.Row, "DekretTermZapl"] = aktywnyGrid[e.Row, "DekretDtZaplaty"];
                        aktywnyGrid[e.Row, "DekretIloscDniZapl"] = dni;
                    }
                    break;

                // Currency amount = PLN amount / (KursRozl / KursJednPrzelRozl). With rate 4.30
                // per 1 unit, 430 PLN gives 100. With rate 25 per 100 units, 50 PLN gives 200.
                case "SaldoRozlWN":
                    #region 1. z 4

                    // Recalculation runs only while oknoPokazane is set, and only when RKWN is 0.
                    if (oknoPokazane)
                    {
                        {
                            if (RKWN == 0)
                                aktywnyGrid[e.Row, "SaldoRozlWalWN"] = ((decimal)aktywnyGrid[e.Row, "SaldoRozlWN"] / ((decimal)aktywnyGrid[e.Row, "KursRozl"] /
                                    (short)aktywnyGrid[e.Row, "KursJednPrzelRozl"]));
                        }
                    }

                    #endregion 1. z 4

                    break;

                // The inverse of the case above: PLN amount = currency amount * (KursRozl /
                // KursJednPrzelRozl). With 100 at 4.30 per 1, it gives 430.
                case "SaldoRozlWalWN":
                    #region 2. z 4

                    if (oknoPokazane)
                    {
                        if (RKWN == 0)
                        {
                            aktywnyGrid[e.Row, "SaldoRozlWN"] = ((decimal)aktywnyGrid[e.Row, "SaldoRozlWalWN"] * ((decimal)aktywnyGrid[e.Row, "KursRozl"] /
                                   (short)aktywnyGrid[e.Row, "KursJednPrzelRozl"]));
                        }
                    }

                    #endregion 2. z 4

                    break;

                // Same formula as SaldoRozlWN for the MA side, run only when RKMA is 0.
                case "SaldoRozlMA":
                    #region 3. z 4

                    if (oknoPokazane)
                    {
                        if (RKMA == 0)
                            aktywnyGrid[e.Row, "SaldoRozlWalMA"] = ((decimal)aktywnyGrid[e.Row, "SaldoRozlMA"] / ((decimal)aktywnyGrid[e.Row, "KursRozl"] /
                                   (short)aktywnyGrid[e.Row, "KursJednPrzelRozl"]));
                    }

                    #endregion 3. z 4

                    break;

                // Same formula as SaldoRozlWalWN for the MA side, run only when RKMA is 0.
                case "SaldoRozlWalMA":
                    #region 4. z 4

                    if (oknoPokazane)
                    {
                        if (RKMA == 0)
                            aktywnyGrid[e.Row, "SaldoRozlMA"] = ((decimal)aktywnyGrid[e.Row, "SaldoRozlWalMA"] * ((decimal)aktywnyGrid[e.Row, "KursRozl"] /
                                   (short)aktywnyGrid[e.Row, "KursJednPrzelRozl"]));
                    }

                    #endregion 4. z 4

                    break;

                // A rate change reads the rate from the lookup control pskKursGridWN or
                // pskKursGridMA and recomputes the currency balance from the PLN balance. The PLN
                // amount stays fixed.
                case "KursRozl":

                    #region 1. (slownik) z 2.

                    if (oknoPokazane)
                    {
                        try
                        {
                            if (aktywnyGrid == dgRozrWN)
                            {
                                if (RKWN == 0)
                                {
                                    // Convert.ToDecimal throws on text that is not a number. A
                                    // zero rate makes the division throw. Both cases land in the
                                    // catch, which sets the rate to 1.
                                    aktywnyGrid[e.Row, "KursRozl"] = Convert.ToDecimal(pskKursGridWN.Text);
                                    aktywnyGrid[e.Row, "SaldoRozlWalWN"] = ((decimal)aktywnyGrid[e.Row, "SaldoRozlWN"] / ((decimal)aktywnyGrid[e.Row, "KursRozl"] /
                                       (short)aktywnyGrid[e.Row, "KursJednPrzelRozl"]));
                                }
                            }
                            else
                            {
                                if (RKMA == 0)
                                {
                                    aktywnyGrid[e.Row, "KursRozl"] = Convert.ToDecimal(pskKursGridMA.Text);
                                    aktywnyGrid[e.Row, "SaldoRozlWalMA"] = ((decimal)aktywnyGrid[e.Row, "SaldoRozlMA"] / ((decimal)aktywnyGrid[e.Row, "KursRozl"] /
                                       (short)aktywnyGrid[e.Row, "KursJednPrzelRozl"]));
                                }
                            }

                            // When _gridWal is set, the bank and bank name come from its period
                            // and table. _gridWal is then cleared so later edits do not reuse it.
                            if (_gridWal != null)
                            {
                                var tKursuBank = XTabKursowBanki.DajObiekt(_gridWal.okresO, _gridWal.tKursuBank);
                                aktywnyGrid[aktywnyGrid.Row, "TKursuBank"] = tKursuBank.tKursuBank;
                                aktywnyGrid[aktywnyGrid.Row, "TKursuNz"] = tKursuBank.bankNazwa;
                                _gridWal = null;
                            }
                            else
                            {
                                // wart_przed holds the rate captured by BeforeEdit. A rate the
                                // user changed by hand no longer belongs to any bank table, so
                                // TKursuBank is cleared. An unchanged rate keeps its bank.
                                if (wart_przed != (decimal)aktywnyGrid[e.Row, e.Col])
                                {
                                    aktywnyGrid[aktywnyGrid.Row, "TKursuBank"] = "";
                                }
                            }
                        }
                        catch
                        {
                            aktywnyGrid[e.Row, "KursRozl"] = 1;
                        }
                    }

                    #endregion 1. (slownik) z 2.

                    break;

                // A currency change looks up a rate by period, the side's bank text, currency and
                // the side's rate date.
                case "SyWalRozl":
                    #region 2. (slownik) z 2.

                    if (oknoPokazane)
                    {
                        try
                        {
                            var kurs = XTabKursowWalut.DajObiekt(okres.okresO, (aktywnyGrid == dgRozrWN ? txtBankRozlWN.Text : txtBankRozlMA.Text),
                                aktywnyGrid[aktywnyGrid.Row, "SyWalRozl"].ToString(), aktywnyGrid == dgRozrWN ? dtpDataKursuWNRozl.Value : dtpDataKursuMARozl.Value);
                            // When a rate is found, the bank, its name, the average rate, the
                            // conversion unit, the rate date and the period are filled from it.
                            // The currency balance is then recomputed from the PLN balance.
                            if (kurs != null)
                            {
                                var tKursuBank = XTabKursowBanki.DajObiekt(kurs.okresO, kurs.tKursuBank);
                                aktywnyGrid[aktywnyGrid.Row, "TKursuBank"] = tKursuBank.tKursuBank;
                                aktywnyGrid[aktywnyGrid.Row, "TKursuNz"] = tKursuBank.bankNazwa;
                                aktywnyGrid[aktywnyGrid.Row, "KursRozl"] = kurs.kursSredni.Value;
                                aktywnyGrid[aktywnyGrid.Row, "KursJednPrzelRozl"] =
                                    (short)XWykazWalut.DajObiekt(kurs.syWaluty).jePrzelicz;
                                aktywnyGrid[aktywnyGrid.Row, "DataKursuRozl"] = kurs.dataObOd.Value;
                                aktywnyGrid[aktywnyGrid.Row, "TKursuOkresO"] = kurs.okresO;

                                if (aktywnyGrid == dgRozrWN)
                                {
                                    aktywnyGrid[e.Row, "SaldoRozlWalWN"] = ((decimal)aktywnyGrid[e.Row, "SaldoRozlWN"] / ((decimal)aktywnyGrid[e.Row, "KursRozl"] /
                                           (short)aktywnyGrid[e.Row, "KursJednPrzelRozl"]));
                                }
                                else
                                {
                                    aktywnyGrid[e.Row, "SaldoRozlWalMA"] = ((decimal)aktywnyGrid[e.Row, "SaldoRozlMA"] / ((decimal)aktywnyGrid[e.Row, "KursRozl"] /
                                           (short)aktywnyGrid[e.Row, "KursJednPrzelRozl"]));
                                }
                            }
                            else
                            {
                                // When no rate is found, the bank is cleared and the unit comes
                                // from the currency list. The rate date is the side's picker date,
                                // or today if the picker text is empty. The period is derived from
                                // that date.
                                aktywnyGrid[aktywnyGrid.Row, "TKursuBank"] = "";
                                XWykazWalut walNowa = XWykazWalut.DajObiekt(aktywnyGrid[aktywnyGrid.Row, "SyWalRozl"].ToString());
                                aktywnyGrid[aktywnyGrid.Row, "KursJednPrzelRozl"] = walNowa.jePrzelicz;
                                aktywnyGrid[aktywnyGrid.Row, "DataKursuRozl"] = aktywnyGrid == dgRozrWN ? dtpDataKursuWNRozl.Text == "" ? DateTime.Today : dtpDataKursuWNRozl.Value : dtpDataKursuMARozl.Text == "" ? DateTime.Today : dtpDataKursuMARozl.Value;
                                aktywnyGrid[aktywnyGrid.Row, "TKursuOkresO"] =
                                    (short)XInfra.XOkresy.DajOkresDlaDaty((DateTime)aktywnyGrid[aktywnyGrid.Row, "DataKursuRozl"], true).okresO;
                            }
                        }
                        catch
                        {
                            // If the lookup throws, the same fallback runs, but it takes the
                            // picker value without checking for empty text.
                            aktywnyGrid[aktywnyGrid.Row, "TKursuBank"] = "";
                            XWykazWalut walNowa = XWykazWalut.DajObiekt(aktywnyGrid[aktywnyGrid.Row, "SyWalRozl"].ToString());
                            aktywnyGrid[aktywnyGrid.Row, "KursJednPrzelRozl"] = walNowa.jePrzelicz;
                            aktywnyGrid[aktywnyGrid.Row, "DataKursuRozl"] = aktywnyGrid == dgRozrWN ? dtpDataKursuWNRozl.Value : dtpDataKursuMARozl.Value;
                            aktywnyGrid[aktywnyGrid.Row, "TKursuOkresO"] =
                                (short)XInfra.XOkresy.DajOkresDlaDaty((DateTime)aktywnyGrid[aktywnyGrid.Row, "DataKursuRozl"], true).okresO;
                        }
                    }

                    #endregion 2. (slownik) z 2.

                    break;
            }

            // Setting the cell coordinates to -1 makes BeforeEdit treat this cell as new. The
            // snapshot is then retaken with the values just written, which become the baseline for
            // the next edit.
            desColNum = -1;
            desRowNum = -1;
            dgRozrWN_BeforeEdit(aktywnyGrid, new RowColEventArgs(e.Row, e.Col));
            CheckGrid(false);

            // Dodanie nowego dekretu
            btnAddRow_Click(null, null);
        }

        /// <summary>
        /// Po zmianie pozycji w gridzie
        /// </summary>
        private void dgRozrWNMA_AfterRowColChange(object sender, RangeEventArgs e)
        {
            // Set elsewhere to suppress this handler while rows or columns are changed from code.
            if (blokadaZdarzeniaAfterRowColChange)
                return;

            DSDekrety.FKRDekretyRow dekret = null;

            // Each side has the same logic on its own grid and binding source.
            if (aktywnyGrid == dgRozrWN)
            {
                // With no current row the side is treated as PLN, so the rate columns end up
                // locked.
                bool isPLN = true;

                if (bdsRDekretyWN.Current != null)
                {
                    dekret = (DSDekrety.FKRDekretyRow)((DataRowView) bdsRDekretyWN.Current).Row;
                    isPLN = dekret.SyWalRozl == "PLN";
                }

                // A PLN posting needs no rate: its columns are locked, and an existing row gets
                // rate 1, no rate date and no bank. These values are written into the row each
                // time it becomes current.
                if (isPLN)
                {
                    dgRozrWN.Cols["KursRozl"].AllowEditing = false;
                    dgRozrWN.Cols["DataKursuRozl"].AllowEditing = false;
                    dgRozrWN.Cols["TKursuBank"].AllowEditing = false;
                    dgRozrWN.Cols["TKursuNz"].AllowEditing = false;

                    if (dekret != null)
                    {
                        dekret.KursRozl = 1;
                        dekret.SetDataKursuRozlNull();
                        dekret.TKursuBank = "";
                    }
                }
                else
                {
                    // For foreign currency, KursRozl, DataKursuRozl and TKursuNz are unlocked.
                    // TKursuBank is not among them.
                    dgRozrWN.Cols["KursRozl"].AllowEditing = true;
                    dgRozrWN.Cols["DataKursuRozl"].AllowEditing = true;
                    dgRozrWN.Cols["TKursuNz"].AllowEditing = true;
                }
            }
            else
            {
                // Same logic as the WN branch, on dgRozrMA and bdsRDekretyMA.
                bool isPLN = true;

                if (bdsRDekretyMA.Current != null)
                {
                    dekret = (DSDekrety.FKRDekretyRow)((DataRowView) bdsRDekretyMA.Current).Row;
                    isPLN = dekret.SyWalRozl == "PLN";
                }

                if (isPLN)
                {
                    dgRozrMA.Cols["KursRozl"].AllowEditing = false;
                    dgRozrMA.Cols["DataKursuRozl"].AllowEditing = false;
                    dgRozrMA.Cols["TKursuBank"].AllowEditing = false;
                    dgRozrMA.Cols["TKursuNz"].AllowEditing = false;

                    if (dekret != null)
                    {
                        dekret.KursRozl = 1;
                        dekret.SetDataKursuRozlNull();
                        dekret.TKursuBank = "";
                    }
                }
                else
                {
                    dgRozrMA.Cols["KursRozl"].AllowEditing = true;
                    dgRozrMA.Cols["DataKursuRozl"].AllowEditing = true;
                    dgRozrMA.Cols["TKursuNz"].AllowEditing = true;
                }
            }
        }

        /// <summary>
        /// Metoda dodajaca nowy dekret zamiast nowego wiersza w gridzie
        /// </summary>
        private void dgRozrWN_BeforeAddRow(object sender, RowColEventArgs e)
        {
            // The grid's own new row is cancelled. The row is created through DodajRDekret
            // instead, so it is added as a posting in the data set.
            btnAddRow_Click(null, null);
            e.Cancel = true;
        }

        private void dgRozrWN_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            var grid = sender as InfraFlexGrid;
            // Fixed header rows and columns are not snapshotted.
            if (e.Col >= grid.Cols.Fixed && e.Row >= grid.Rows.Fixed)
            {
                // A snapshot is taken only when a different cell starts editing. Repeated
                // BeforeEdit calls on the same cell keep the original values that AfterEdit
                // restores from. AfterEdit forces a new snapshot by resetting desRowNum and
                // desColNum.
                if (e.Col != desColNum || e.Row != desRowNum)
                {
                    desRowNum = e.Row;
                    desColNum = e.Col;
                    // desRow is a detached row from NewRow, never added to the table. It holds a
                    // copy of the current posting's values that later grid edits do not change.
                    desRow = (DSDekrety.FKRDekretyRow)dsDekrety.FKRDekrety.NewRow();

                    DataRow edytowanyRow = dsDekrety.FKRDekrety.NewRow();
                    if (aktywnyGrid == dgRozrWN)
                    {
                        edytowanyRow = (DSDekrety.FKRDekretyRow)((DataRowView)bdsRDekretyWN.Current).Row;
                    }
                    else
                    {
                        edytowanyRow = (DSDekrety.FKRDekretyRow)((DataRowView)bdsRDekretyMA.Current).Row;
                    }

                    desRow.ItemArray = edytowanyRow.ItemArray.Clone() as object[];
                }

                // Keeps the rate from before the edit, so AfterEdit can tell whether KursRozl
                // really changed.
                if (aktywnyGrid.Cols[e.Col].Name == "KursRozl")
                    wart_przed = (decimal)aktywnyGrid[e.Row, e.Col];
            }
        }

        private void dgRozrWN_Enter(object sender, EventArgs e)
        {
            // Records which grid handlers such as AfterEdit, BeforeEdit and AfterRowColChange
            // should work on.
            aktywnyGrid = dgRozrWN;
        }

        private void btnAddRow_Click(object sender, EventArgs e)
        {
            // Also called from the grid handlers with null arguments, so it must not rely on
            // sender or e.
            DodajRDekret(null, null, null);
        }

        #endregion metody
    }
}
