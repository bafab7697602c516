/*
 * Keeps the currency fields of both booking sides (WN and MA) consistent: currency code, exchange
 * rate, amount in currency and amount in PLN, each for the transaction and for the settlement.
 * Every edit goes through a TextChanged handler. The handler marks that side's settlement grid as
 * active, cross-computes the related field, then calls WyliczKwotyWN or WyliczKwotyMA and may drop
 * settlement grid rows that have no settlements. The flags refresh, oknoPokazane and liczkontrolki
 * decide which handlers act, so loading and the handlers' own writes do not loop or overwrite
 * stored values. FrmDekrety_Shown fills the fields of an existing entry and turns these flags on
 * only at the end.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Formy;
using Infra.XInfra;
using Infra.XInfra.Slowniki;
using Infra.Standardy;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    /// <summary>
    /// Obsługa pól walutowych strony WN (lustro strony MA z FrmDekrety.WalutaMA), zdarzenia pól kursu i waluty obu stron
    /// oraz ostrzeżenie o utracie rozliczeń dekretu przy zmianie kwot.
    /// </summary>
    public partial class FrmDekrety
    {
        /// <summary>
        /// Przy modyfikacji dekretu z rozliczeniami strony: jednorazowe ostrzeżenie, że zmiana kwoty, waluty lub kursu
        /// usunie te rozliczenia (po nim zmiany strony zerują rozliczenie - ostWN/ostMA).
        /// </summary>
        private void PokazOstrzezenieOUtracieRozliczenia(string strona)
        {
            // Does nothing for a new entry, or when this side's warning has already been shown, so
            // the message appears at most once per side.
            if (!modyfikacja || (strona == "WN" ? ostWN : ostMA))
                return;
            // The WN and MA settlement grids have the same layout, with the column suffixed by the
            // side name, so one loop serves both.
            InfraFlexGrid grid = strona == "WN" ? dgRozrWN : dgRozrMA;
            bool saRozliczenia = false;
            // Starts at Rows.Fixed to skip header rows, and scans every row without stopping
            // early.
            for (int r = grid.Rows.Fixed; r < grid.Rows.Count; r++)
            {
                object rozl = grid[r, "RozlWPLN" + strona];
                // A cell counts as a settlement only if it is not null, not DBNull, not an empty
                // string and converts to a nonzero decimal.
                if (rozl != null && rozl != DBNull.Value && rozl.ToString() != "" && Convert.ToDecimal(rozl) != 0)
                    saRozliczenia = true;
            }
            if (!saRozliczenia)
                return;
            // Passing this makes the message box owned by the form; the flag is set after the
            // message, so later amount handlers see it.
            OknaDialogowe.AsteriskSzablon("Zmiana kwoty, waluty lub kursu strony " + strona + " usunie rozliczenia tej strony dekretu.", "Uwaga", this);
            if (strona == "WN") ostWN = true; else ostMA = true;
        }

        /// <summary>
        /// Po zmianie kwoty strony WN: wiersze rozrachunków strony bez rozliczeń są usuwane (czysc), aby panel rozrachunku
        /// dodał wiersz z nową kwotą.
        /// </summary>
        private void ClearDGRdekretyWN(bool czysc)
        {
            // Nothing is removed while refresh is true, so rows survive while the form is being
            // filled programmatically.
            if (!czysc || refresh)
                return;
            // Iterates backwards because deleting a newly added row removes it from the binding
            // source and shifts the indices that follow.
            for (int i = bdsRDekretyWN.Count - 1; i >= 0; i--)
            {
                DataRow row = ((DataRowView)bdsRDekretyWN[i]).Row;
                // Rows with a nonzero RozlWPLNWN value are kept, and so is every row when the
                // column is missing; only rows without settlements are deleted.
                if (row.Table.Columns.Contains("RozlWPLNWN") && row["RozlWPLNWN"] != DBNull.Value && Convert.ToDecimal(row["RozlWPLNWN"]) != 0)
                    continue;
                row.Delete();
            }
        }

        /// <summary>
        /// Any edit to a WN rate makes the WN grid active and recomputes the WN amounts.
        /// </summary>
        private void nudKursWNTran_TextChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            WyliczKwotyWN();
        }

        private void nudKursWNRozl_TextChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            WyliczKwotyWN();
        }

        /// <summary>
        /// F2 in the rate field opens the same rate lookup as the help button; Handled stops the
        /// key going further.
        /// </summary>
        private void nudKursWNTran_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                btnKursWNTranHelp_Click(sender, e);
                e.Handled = true;
            }
        }

        private void nudKursWNRozl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                btnKursWNRozlHelp_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// aktywnyGrid is set before the refresh check, so it changes even while the form is being
        /// filled.
        /// </summary>
        private void cmbSyWalutyWNTran_TextChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            if (refresh)
                return;
            // Waluta rozliczenia idzie za walutą transakcji, dopóki nie wybrano innej.
            if (cmbSyWalutyWNRozl.Text == "" || cmbSyWalutyWNRozl.Text == syWalWN)
                cmbSyWalutyWNRozl.Text = cmbSyWalutyWNTran.Text;
            // syWalWN keeps the previous transaction currency for the follow check above. Example:
            // transaction and settlement both EUR, transaction changed to USD, so settlement
            // becomes USD; had settlement been GBP, it would stay GBP.
            syWalWN = cmbSyWalutyWNTran.Text;
            // PLN needs no conversion, so its rate is forced to 1.
            if (cmbSyWalutyWNTran.Text == "PLN")
                nudKursWNTran.Value = 1m;
            WyliczKwotyWN();
        }

        /// <summary>
        /// Same PLN rule for the settlement rate; the transaction currency is not touched from
        /// here.
        /// </summary>
        private void cmbSyWalutyWNRozl_TextChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            if (refresh)
                return;
            if (cmbSyWalutyWNRozl.Text == "PLN")
                nudKursWNRozl.Value = 1m;
            WyliczKwotyWN();
        }

        /// <summary>
        /// A null result from the currency search leaves the field unchanged; setting Text fires
        /// the currency TextChanged chain above.
        /// </summary>
        private void cmbSyWalutyWNTran_BtnSzukajClick(object sender, EventArgs e)
        {
            XWykazWalut waluta = CntrlXWykazWalut.DajUchwyt(upr, okreso).Szukaj(this);
            if (waluta != null)
                cmbSyWalutyWNTran.Text = waluta.syWaluty;
        }

        private void cmbSyWalutyWNRozl_BtnSzukajClick(object sender, EventArgs e)
        {
            XWykazWalut waluta = CntrlXWykazWalut.DajUchwyt(upr, okreso).Szukaj(this);
            if (waluta != null)
                cmbSyWalutyWNRozl.Text = waluta.syWaluty;
        }

        /// <summary>
        /// Po zmianie kwoty strony MA: wiersze rozrachunków strony bez rozliczeń są usuwane (czysc), aby panel rozrachunku
        /// dodał wiersz z nową kwotą.
        /// </summary>
        private void ClearDGRdekretyMA(bool czysc)
        {
            // Mirror of ClearDGRdekretyWN for the MA binding source and the RozlWPLNMA column,
            // with the same backward delete.
            if (!czysc || refresh)
                return;
            for (int i = bdsRDekretyMA.Count - 1; i >= 0; i--)
            {
                DataRow row = ((DataRowView)bdsRDekretyMA[i]).Row;
                if (row.Table.Columns.Contains("RozlWPLNMA") && row["RozlWPLNMA"] != DBNull.Value && Convert.ToDecimal(row["RozlWPLNMA"]) != 0)
                    continue;
                row.Delete();
            }
        }

        /// <summary>
        /// Any edit to an MA rate makes the MA grid active and recomputes the MA amounts.
        /// </summary>
        private void nudKursMATran_TextChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrMA;
            WyliczKwotyMA();
        }

        private void nudKursMARozl_TextChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrMA;
            WyliczKwotyMA();
        }

        /// <summary>
        /// F2 opens the MA rate lookup, as on the WN side.
        /// </summary>
        private void nudKursMATran_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                btnKursMATranHelp_Click(sender, e);
                e.Handled = true;
            }
        }

        private void nudKursMARozl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                btnKursMARozlHelp_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The MA side follows the same currency rule as WN, with syWalMA holding the previous
        /// transaction currency.
        /// </summary>
        private void cmbSyWalutyMATran_TextChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrMA;
            if (refresh)
                return;
            // Waluta rozliczenia idzie za walutą transakcji, dopóki nie wybrano innej.
            if (cmbSyWalutyMARozl.Text == "" || cmbSyWalutyMARozl.Text == syWalMA)
                cmbSyWalutyMARozl.Text = cmbSyWalutyMATran.Text;
            syWalMA = cmbSyWalutyMATran.Text;
            if (cmbSyWalutyMATran.Text == "PLN")
                nudKursMATran.Value = 1m;
            WyliczKwotyMA();
        }

        /// <summary>
        /// A PLN settlement currency forces the MA settlement rate to 1 before recomputing.
        /// </summary>
        private void cmbSyWalutyMARozl_TextChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrMA;
            if (refresh)
                return;
            if (cmbSyWalutyMARozl.Text == "PLN")
                nudKursMARozl.Value = 1m;
            WyliczKwotyMA();
        }

        /// <summary>
        /// Picked codes go into Text, so the MA currency TextChanged handler does the rest.
        /// </summary>
        private void cmbSyWalutyMATran_BtnSzukajClick(object sender, EventArgs e)
        {
            XWykazWalut waluta = CntrlXWykazWalut.DajUchwyt(upr, okreso).Szukaj(this);
            if (waluta != null)
                cmbSyWalutyMATran.Text = waluta.syWaluty;
        }

        private void cmbSyWalutyMARozl_BtnSzukajClick(object sender, EventArgs e)
        {
            XWykazWalut waluta = CntrlXWykazWalut.DajUchwyt(upr, okreso).Szukaj(this);
            if (waluta != null)
                cmbSyWalutyMARozl.Text = waluta.syWaluty;
        }

        /// <summary>
        /// Chooses a transaction rate from the rate table for the current WN currency and copies
        /// its date, rate, bank and table number into the form.
        /// </summary>
        private void btnKursWNTranHelp_Click(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            // The warning comes before the lookup, so it appears even if the lookup is cancelled.
            PokazOstrzezenieOUtracieRozliczenia("WN");
            XTabKursowWalut tkw = ObsDokFunkcje.FUNHelpKursWalut(cmbSyWalutyWNTran.Text, 2, "", okres, this);
            // A null result means nothing was chosen, and every field stays as it was.
            if (tkw != null)
            {
                dtpDataKursuWNTran.Value = tkw.dataObOd.Value;
                nudKursWNTran.Value = tkw.kursSredni.Value;
                // The amounts are recomputed as soon as the new rate is set, before the bank and
                // table fields are filled.
                WyliczKwotyWN();
                XTabKursowBanki tk = XTabKursowBanki.DajObiekt(tkw.okresO, tkw.tKursuBank);
                txtBankTranWN.Text = tk.tKursuBank;
                txtNazwaBankuTranWN.Text = tk.bankNazwa;
                txtTabTranWN.Text = tkw.nrTabeli;
                // With the same currency on both parts, the settlement bank and table number
                // follow the transaction ones.
                if (cmbSyWalutyWNRozl.Text == cmbSyWalutyWNTran.Text)
                {
                    txtBankRozlWN.Text = tk.tKursuBank;
                    txtNazwaBankuRozlWN.Text = tk.bankNazwa;
                    txtTabRozlWN.Text = tkw.nrTabeli;
                }
            }
        }

        /// <summary>
        /// Settlement rate lookup for WN; unlike the transaction lookup, it checks the date of the
        /// chosen rate.
        /// </summary>
        private void btnKursWNRozlHelp_Click(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            PokazOstrzezenieOUtracieRozliczenia("WN");
            XTabKursowWalut tkw = ObsDokFunkcje.FUNHelpKursWalut(cmbSyWalutyWNRozl.Text, 2, "", okres, this);
            if (tkw == null) return;
            // The chosen rate is applied only if its dataObOd equals the settlement rate date, or
            // if the transaction currency is PLN; otherwise the user gets a message and nothing
            // changes.
            if (tkw.dataObOd == dtpDataKursuWNRozl.Value || cmbSyWalutyWNTran.Text == "PLN")
            {
                dtpDataKursuWNRozl.Value = tkw.dataObOd.Value;
                nudKursWNRozl.Value = tkw.kursSredni.Value;
                WyliczKwotyWN();
                XTabKursowBanki tk = XTabKursowBanki.DajObiekt(tkw.okresO, tkw.tKursuBank);
                txtBankRozlWN.Text = tk.tKursuBank;
                txtNazwaBankuRozlWN.Text = tk.bankNazwa;
                txtTabRozlWN.Text = tkw.nrTabeli;
            }
            else OknaDialogowe.AsteriskSzablon("Wybrano kurs z innego dnia niż data kursu.", "Zły kurs");
        }

        /// <summary>
        /// Handles an edit to the WN amount in currency: recomputes the PLN amount, mirrors the
        /// amount to the settlement part, then refreshes the settlement panel.
        /// </summary>
        private void nudWartoscWNTran_TextChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            // oknoPokazane stays false until the end of FrmDekrety_Shown, so loaded values are not
            // recalculated here.
            if (oknoPokazane)
            {
                try
                {
                    if (liczkontrolki)
                    {
                        // Clearing liczkontrolki stops the TextChanged handlers of the fields
                        // written here from computing back into this field.
                        liczkontrolki = false;
                        upr.DajDostepBd().OtworzPolaczenie();
                        XWykazWalut wal = XWykazWalut.DajObiekt(cmbSyWalutyWNTran.Text);
                        // PLN = rate / jePrzelicz * amount; for example, rate 4.50, jePrzelicz 1
                        // and amount 100 give 450. With a zero rate and a nonzero PLN amount, the
                        // rate is derived instead as PLN / amount.
                        if ((decimal)nudKursWNTran.Value != 0)
                            nudWartoscPLNWNTran.Value = (decimal)nudKursWNTran.Value / wal.jePrzelicz * (decimal)nudWartoscWNTran.Value;
                        else if ((decimal)nudWartoscPLNWNTran.Value != 0)
                            nudKursWNTran.Value = (decimal)nudWartoscPLNWNTran.Value / (decimal)nudWartoscWNTran.Value;
                        liczkontrolki = true;
                    }
                }
                catch
                {
                    // Any failure, such as a division by zero, still restores liczkontrolki, so
                    // later edits recalculate again.
                    liczkontrolki = true;
                }
            }
            // With the same currency on both parts, the settlement amount copies the transaction
            // amount; its handler then clears unsettled grid rows.
            if (cmbSyWalutyWNTran.Text == cmbSyWalutyWNRozl.Text)
            {
                nudWartoscWNRozl.Value = nudWartoscWNTran.Value;
            }

            WyliczKwotyWN();
            // Once a PLN amount exists, the panel is hidden when the header's BzBo is true and
            // otherwise set up for the WN account.
            if ((decimal)nudWartoscPLNWNTran.Value != 0 && (decimal)nudWartoscPLNWNTran.Value != 0)
            {
                if (dsObsDow.FKDowNag[0].BzBo == true)
                {
                    pnlRozrachunekWN.Visible = false;
                }
                else
                {
                    UstawPanelRozrachunekWN(kontoWN);
                }
            }
        }

        /// <summary>
        /// WyzerujRozliczenie(-1) runs only after the loss warning has been shown for WN, and
        /// before the recomputation.
        /// </summary>
        private void nudWartoscWNRozl_TextChanged(object sender, EventArgs e)
        {
            if (ostWN)
            {
                aktywnyGrid = dgRozrWN;
                WyzerujRozliczenie(-1);
            }

            aktywnyGrid = dgRozrWN;
            WyliczKwotyWN();
            // Unsettled WN rows are dropped so the settlement panel can add a row with the new
            // amount.
            ClearDGRdekretyWN(true);
        }

        /// <summary>
        /// Reverse of the currency amount handler: a PLN edit derives the rate, or the currency
        /// amount when that is zero.
        /// </summary>
        private void nudWartoscPLNWNTran_TextChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            if (oknoPokazane)
            {
                try
                {
                    if (liczkontrolki)
                    {
                        liczkontrolki = false;
                        upr.DajDostepBd().OtworzPolaczenie();
                        XWykazWalut wal = XWykazWalut.DajObiekt(cmbSyWalutyWNTran.Text);
                        // A currency amount that is neither empty nor "0,00" gives rate = PLN /
                        // amount; for example, 450 / 100 = 4.5. The rate is written only when it
                        // differs, which avoids a redundant TextChanged.
                        if (nudWartoscWNTran.Text != "0,00" && nudWartoscWNTran.Text != "")
                        {
                            if ((decimal)nudKursWNTran.Value != (decimal)nudWartoscPLNWNTran.Value / (decimal)nudWartoscWNTran.Value)
                            {
                                nudKursWNTran.Value = (decimal)nudWartoscPLNWNTran.Value / (decimal)nudWartoscWNTran.Value;
                            }
                        }
                        else if ((decimal)nudKursWNTran.Value != 0 && (decimal)nudWartoscWNTran.Value != (decimal)nudWartoscPLNWNTran.Value / ((decimal)nudKursWNTran.Value / wal.jePrzelicz))
                        {
                            // With no currency amount, amount = PLN / (rate / jePrzelicz); for
                            // example, 450 / (4.50 / 1) = 100. The field's errors are then
                            // cleared.
                            nudWartoscWNTran.Value = (decimal)nudWartoscPLNWNTran.Value / ((decimal)nudKursWNTran.Value / wal.jePrzelicz);
                            nudWartoscWNTran._ClearErrors();
                        }
                        liczkontrolki = true;
                    }
                }
                catch
                {
                    liczkontrolki = true;
                }
            }
            // The settlement PLN amount always mirrors the transaction one, which fires
            // nudWartoscPLNWNRozl_TextChanged.
            nudWartoscPLNWNRozl.Value = nudWartoscPLNWNTran.Value;

            WyliczKwotyWN();

            if ((decimal)nudWartoscPLNWNTran.Value != 0 && (decimal)nudWartoscPLNWNTran.Value != 0)
            {
                if (dsObsDow.FKDowNag[0].BzBo == true)
                {
                    pnlRozrachunekWN.Visible = false;
                }
                else
                {
                    UstawPanelRozrachunekWN(kontoWN);
                }
            }
        }

        /// <summary>
        /// Derives the WN settlement amount in currency from the settlement PLN amount and rate,
        /// then drops unsettled grid rows.
        /// </summary>
        private void nudWartoscPLNWNRozl_TextChanged(object sender, EventArgs e)
        {
            if (ostWN)
            {
                aktywnyGrid = dgRozrWN;
                WyzerujRozliczenie(-1);
            }

            aktywnyGrid = dgRozrWN;
            // Unlike the transaction handlers, this one has no liczkontrolki guard, and exceptions
            // are swallowed without any other action.
            if (oknoPokazane)
            {
                try
                {
                    upr.DajDostepBd().OtworzPolaczenie();
                    XWykazWalut wal = XWykazWalut.DajObiekt(cmbSyWalutyWNRozl.Text);
                    // The amount is PLN / (settlement rate / jePrzelicz) of the settlement
                    // currency; a zero rate leaves the amount unchanged.
                    if ((decimal)nudKursWNRozl.Value != 0)
                        nudWartoscWNRozl.Value = (decimal)nudWartoscPLNWNRozl.Value / ((decimal)nudKursWNRozl.Value / wal.jePrzelicz);
                }
                catch
                { }
            }
            // Rows are cleared even when the form is not yet shown; ClearDGRdekretyWN still skips
            // them while refresh is true.
            ClearDGRdekretyWN(true);
        }

        /// <summary>
        /// Modyfikacja (Modyfikuj: aktualizujSumy i oknoPokazane wyłączone): pola z wiersza dekretu - konta (ich zdarzenia
        /// wczytują kwoty bez zmiany obrotów bieżących), dokument, data, treść, opis, strony walutowe z wiersza FKDekretyWaluta
        /// (zdarzenia pól walutowych liczą z nich kwoty w PLN i w walucie oraz walutę strony); wartości początkowe, które przywraca
        /// anulowanie (FrmDekrety_FormClosing). Dalej zmiany kont i kwot aktualizują obroty bieżące.
        /// </summary>
        private void FrmDekrety_Shown(object sender, EventArgs e)
        {
            // shown is set for new entries too; everything below runs only in modification mode.
            shown = true;
            if (!modyfikacja)
                return;
            var nag = dsObsDow.FKDowNag[0];
            // The entry row is looked up by the header key together with NrPoz and NrDek cast to
            // short.
            var dek = dsObsDow.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(nag.OkresO, nag.Rok, nag.Mies, nag.DowodNr, (short)NrPoz, (short)NrDek);
            txtKontoWN.Konto = Convert.ToString(dek["KontoWN"]);
            // The account handlers are called directly, and accounts are set before amounts so
            // they are in place when amounts are loaded.
            txtKontoWN_TextChanged(txtKontoWN, EventArgs.Empty);
            txtKontoMA.Konto = Convert.ToString(dek["KontoMA"]);
            txtKontoMA_TextChanged(txtKontoMA, EventArgs.Empty);
            // podatek i różnica kursowa z dekretu (różnica kursowa pokazuje kwotę dekretu zamiast strony walutowej)
            if (!dek.IsPodatekWNNull()) PodatekWN = dek.PodatekWN;
            if (!dek.IsPodatekMANull()) PodatekMA = dek.PodatekMA;
            if (!dek.IsRKursowaWNNull()) RKWN = dek.RKursowaWN;
            if (!dek.IsRKursowaMANull()) RKMA = dek.RKursowaMA;
            cmbDekretDokNr.Text = Convert.ToString(dek["DekretDokNr"]);
            if (!dek.IsDekretDokDtWysNull()) dtpDataDok.Value = dek.DekretDokDtWys;
            if (!dek.IsDataZobPodWNNull()) dtpDataObPodWN.Value = dek.DataZobPodWN;
            if (!dek.IsDataZobPodMANull()) dtpDataObPodMA.Value = dek.DataZobPodMA;
            txtTresc.Text = Convert.ToString(dek["DekretTresc"]);
            txtOpis.Text = Convert.ToString(dek["DekretOpis"]);
            // strona walutowa: waluta, data kursu (jej zdarzenie bierze kurs z tabeli, więc zapisany kurs po niej), kwoty
            // w walucie i w PLN, rozliczenie, bank kursu
            var wal = dsObsDow.FKDekretyWaluta.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(nag.OkresO, nag.Rok, nag.Mies, nag.DowodNr, (short)NrPoz, (short)NrDek);
            // A side's currency fields are filled only if the FKDekretyWaluta row exists, has that
            // side's currency and its currency panel is visible.
            if (wal != null && !wal.IsSyWalWNNull() && PnlWalutaWNVisible)
            {
                cmbSyWalutyWNTran.Text = wal.SyWalWN;
                // A missing settlement currency falls back to the transaction currency.
                cmbSyWalutyWNRozl.Text = wal.IsSyWalRozlWNNull() ? wal.SyWalWN : wal.SyWalRozlWN;
                if (!wal.IsDekretDataKursuWNNull()) dtpDataKursuWNTran.Value = wal.DekretDataKursuWN;
                // The PLN amount is taken from the FKDekrety row, not from the currency row.
                nudKursWNTran.Value = Convert.ToDecimal(wal.KursWN);
                nudWartoscWNTran.Value = wal.DekretKwotaWalWN;
                nudWartoscPLNWNTran.Value = dek.DekretKwotaWN;
                if (!wal.IsKursRozlWNNull()) nudKursWNRozl.Value = Convert.ToDecimal(wal.KursRozlWN);
                if (!wal.IsDekretKwotaWalRozlWNNull()) nudWartoscWNRozl.Value = wal.DekretKwotaWalRozlWN;
                txtBankRozlWN.Text = wal.IsTKursuBankWNNull() ? "" : wal.TKursuBankWN;
                txtNazwaBankuRozlWN.Text = Convert.ToString(wal["TKursuNzWN"]);
                if (cmbSyWalutyWNTran.Text == cmbSyWalutyWNRozl.Text)
                {
                    txtBankTranWN.Text = txtBankRozlWN.Text;
                    txtNazwaBankuTranWN.Text = txtNazwaBankuRozlWN.Text;
                }
            }
            // The MA side is filled in the same order and with the same null fallbacks as WN.
            if (wal != null && !wal.IsSyWalMANull() && PnlWalutaMAVisible)
            {
                cmbSyWalutyMATran.Text = wal.SyWalMA;
                cmbSyWalutyMARozl.Text = wal.IsSyWalRozlMANull() ? wal.SyWalMA : wal.SyWalRozlMA;
                if (!wal.IsDekretDataKursuMANull()) dtpDataKursuMATran.Value = wal.DekretDataKursuMA;
                nudKursMATran.Value = Convert.ToDecimal(wal.KursMA);
                nudWartoscMATran.Value = wal.DekretKwotaWalMA;
                nudWartoscPLNMATran.Value = dek.DekretKwotaMA;
                if (!wal.IsKursRozlMANull()) nudKursMARozl.Value = Convert.ToDecimal(wal.KursRozlMA);
                if (!wal.IsDekretKwotaWalRozlMANull()) nudWartoscMARozl.Value = wal.DekretKwotaWalRozlMA;
                txtBankRozlMA.Text = wal.IsTKursuBankMANull() ? "" : wal.TKursuBankMA;
                txtNazwaBankuRozlMA.Text = Convert.ToString(wal["TKursuNzMA"]);
                if (cmbSyWalutyMATran.Text == cmbSyWalutyMARozl.Text)
                {
                    txtBankTranMA.Text = txtBankRozlMA.Text;
                    txtNazwaBankuTranMA.Text = txtNazwaBankuRozlMA.Text;
                }
            }
            // rozrachunki dekretu z dowodu
            UstawRozrachunek();
            // The start values are taken after all handlers have run, so they hold the loaded
            // state that closing restores.
            startKontoWN = kontoWN;
            startKontoMA = kontoMA;
            startKwotaWN = kwotaWN;
            startKwotaMA = kwotaMA;
            startKwotaWNWal = kwotaWNWal;
            startKwotaMAWal = kwotaMAWal;
            startSyWalWN = syWalWN;
            startSyWalMA = syWalMA;
            // These flags are turned on last; turning them on earlier would let the loading
            // handlers recompute and overwrite the stored amounts.
            aktualizujSumy = true;
            oknoPokazane = true;
        }
    }
}
