/*
 * Event handlers for the currency part of a two-sided (WN and MA) dekret entry form. They pick
 * exchange rates from a lookup dialog and keep each side's currency amount, rate and PLN value
 * consistent. They also mirror transaction values into the settlement ("Rozl") fields, copy one
 * side's currency panel into the other when it appears, switch between the currency panel and a
 * plain amount field, toggle tax-date fields, and clear settlement allocations. Nearly every
 * handler first sets the shared aktywnyGrid, because WyzerujRozliczenie and ZmodyfikujWierszRozl
 * use it to decide between WN and MA. The flags oknoPokazane and liczkontrolki gate and guard the
 * recalculations between linked fields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using C1.Win.C1Input;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.Formy;
using Infra.Standardy;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.Rozrachunki;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    public partial class FrmDekrety : Form
    {
        /// <summary>
        /// Wybranie kursu walut
        /// </summary>
        private void btnKursMATranHelp_Click(object sender, EventArgs e)
        {
            // The grid is set before the warning so that anything acting on the active grid works
            // on the MA side; the warning is shown before the rate dialog opens.
            aktywnyGrid = dgRozrMA;
            PokazOstrzezenieOUtracieRozliczenia("MA");
            // A null result is treated as "nothing chosen" and leaves every field as it was.
            XTabKursowWalut tkw = ObsDokFunkcje.FUNHelpKursWalut(cmbSyWalutyMATran.Text, 2, "", okres, this);
            if (tkw != null)
            {
                dtpDataKursuMATran.Value = tkw.dataObOd.Value;
                nudKursMATran.Value = tkw.kursSredni.Value;
                WyliczKwotyMA();

                //ustalenie kursu banku
                XTabKursowBanki tk = XTabKursowBanki.DajObiekt(tkw.okresO, tkw.tKursuBank);
                txtBankTranMA.Text = tk.tKursuBank;
                txtNazwaBankuTranMA.Text = tk.bankNazwa;
                txtTabTranMA.Text = tkw.nrTabeli;

                // The settlement bank fields are copied only when both currencies match, e.g. EUR
                // and EUR; a different settlement currency keeps its own bank and table.
                if (cmbSyWalutyMARozl.Text == cmbSyWalutyMATran.Text)
                {
                    txtBankRozlMA.Text = tk.tKursuBank;
                    txtNazwaBankuRozlMA.Text = tk.bankNazwa;
                    txtTabRozlMA.Text = tkw.nrTabeli;
                }
            }
        }
        /// <summary>
        /// Wybranie kursu dla wartości rozliczeniowej waluty MA
        /// </summary>
        private void btnKursMARozlHelp_Click(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrMA;
            PokazOstrzezenieOUtracieRozliczenia("MA");
            XTabKursowWalut tkw = ObsDokFunkcje.FUNHelpKursWalut(cmbSyWalutyMARozl.Text, 2, "", okres, this);
            if (tkw == null) return;
            // A rate is accepted only if its date equals the current settlement rate date, or if
            // the transaction currency is PLN; otherwise only the warning appears and no field
            // changes.
            if (tkw.dataObOd == dtpDataKursuMARozl.Value || cmbSyWalutyMATran.Text == "PLN")
            {
                dtpDataKursuMARozl.Value = tkw.dataObOd.Value;
                nudKursMARozl.Value = tkw.kursSredni.Value;
                WyliczKwotyMA();

                //ustalenie kursu banku
                XTabKursowBanki tk = XTabKursowBanki.DajObiekt(tkw.okresO, tkw.tKursuBank);
                txtBankRozlMA.Text = tk.tKursuBank;
                txtNazwaBankuRozlMA.Text = tk.bankNazwa;
                txtTabRozlMA.Text = tkw.nrTabeli;
            }
            else OknaDialogowe.AsteriskSzablon("Wybrano kurs z innego dnia niż data kursu.", "Zły kurs");
        }

        /// <summary>
        /// Recomputes the MA transaction PLN value, or the rate, when the currency amount is
        /// edited, then mirrors the amount into the settlement field and refreshes the totals and
        /// the settlement panel.
        /// </summary>
        private void nudWartoscMATran_TextChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrMA;
            // Before the form is shown (oknoPokazane false) the cross-calculation is skipped and
            // only the mirroring and totals below run.
            if (oknoPokazane)
            {
                try
                {
                    // liczkontrolki is cleared while this block writes the linked PLN or rate
                    // fields, so their own TextChanged handlers skip their recalculation blocks
                    // instead of recomputing this field. It is set back in the catch too, so an
                    // exception cannot leave the recalculation switched off.
                    if (liczkontrolki)
                    {
                        liczkontrolki = false;
                        // The connection is opened before the currency lookup, which supplies the
                        // jePrzelicz divisor.
                        upr.DajDostepBd().OtworzPolaczenie();
                        XWykazWalut wal = XWykazWalut.DajObiekt(cmbSyWalutyMATran.Text);
                        // PLN = rate / jePrzelicz × amount, e.g. rate 4.30, jePrzelicz 1, amount
                        // 100 gives 430.00; rate 25.00, jePrzelicz 100, amount 200 gives 50.00. If
                        // the rate is zero and PLN is set, the rate becomes PLN / amount instead,
                        // and a zero amount then throws, which the catch absorbs.
                        if ((decimal)nudKursMATran.Value != 0)
                            nudWartoscPLNMATran.Value = (decimal)nudKursMATran.Value / wal.jePrzelicz * (decimal)nudWartoscMATran.Value;
                        else if ((decimal)nudWartoscPLNMATran.Value != 0)
                            nudKursMATran.Value = (decimal)nudWartoscPLNMATran.Value / (decimal)nudWartoscMATran.Value;
                        liczkontrolki = true;
                    }
                }
                catch
                {
                    liczkontrolki = true;
                }
            }

            // With the same currency on both sides, the settlement amount follows the transaction
            // amount.
            if (cmbSyWalutyMATran.Text == cmbSyWalutyMARozl.Text)
            {
                nudWartoscMARozl.Value = nudWartoscMATran.Value;
            }

            WyliczKwotyMA();
            // Once a PLN value exists, the settlement panel is hidden when the BzBo flag on header
            // row 0 is set and is configured for kontoMA otherwise; row 0 of FKDowNag must exist
            // here.
            if ((decimal)nudWartoscPLNMATran.Value != 0 && (decimal)nudWartoscPLNMATran.Value != 0)
            {
                if (dsObsDow.FKDowNag[0].BzBo == true)
                {
                    pnlRozrachunekMA.Visible = false;
                }
                else
                {
                    UstawPanelRozrachunekMA(kontoMA);
                }
            }
        }

        /// <summary>
        /// When ostMA is set, every MA allocation is cleared (row -1) before the totals are
        /// recomputed; the MA dekret rows grid is cleared in every case.
        /// </summary>
        private void nudWartoscMARozl_TextChanged(object sender, EventArgs e)
        {
            if (ostMA)
            {
                aktywnyGrid = dgRozrMA;
                WyzerujRozliczenie(-1);
            }

            aktywnyGrid = dgRozrMA;
            WyliczKwotyMA();
            ClearDGRdekretyMA(true);
        }

        /// <summary>
        /// Obliczenie wartości PLN MA, WN, MADoRozliczenia, Walutowe MA, WN, Potrzebne (MADoRoz)
        /// </summary>
        private void nudWartoscPLNMATran_TextChanged(object sender, EventArgs e)
        {
            // Handles an edited MA transaction PLN value: it derives the rate, or the amount,
            // under the same liczkontrolki guard as the amount handler, then mirrors PLN into the
            // settlement field.
            aktywnyGrid = dgRozrMA;
            if (oknoPokazane)
            {
                try
                {
                    if (liczkontrolki)
                    {
                        liczkontrolki = false;
                        upr.DajDostepBd().OtworzPolaczenie();
                        XWykazWalut wal = XWykazWalut.DajObiekt(cmbSyWalutyMATran.Text);
                        // With a non-empty, non-zero amount text the rate is derived, e.g. PLN 430
                        // / amount 100 = 4.30, and it is written only when it differs, to avoid a
                        // needless change event.
                        if (nudWartoscMATran.Text != "0,00" && nudWartoscMATran.Text != "")
                        {
                            if ((decimal)nudKursMATran.Value != (decimal)nudWartoscPLNMATran.Value / (decimal)nudWartoscMATran.Value)
                            {
                                nudKursMATran.Value = (decimal)nudWartoscPLNMATran.Value / (decimal)nudWartoscMATran.Value;
                            }
                        }
                        else if ((decimal)nudKursMATran.Value != 0 && (decimal)nudWartoscMATran.Value != (decimal)nudWartoscPLNMATran.Value / ((decimal)nudKursMATran.Value / wal.jePrzelicz))
                        {
                            // With no amount but a non-zero rate, the amount is back-computed as
                            // PLN / (rate / jePrzelicz), e.g. 430 / (4.30 / 1) = 100, and then
                            // _ClearErrors is called on the amount field.
                            nudWartoscMATran.Value = (decimal)nudWartoscPLNMATran.Value / ((decimal)nudKursMATran.Value / wal.jePrzelicz);
                            nudWartoscMATran._ClearErrors();
                        }
                        liczkontrolki = true;
                    }
                }
                catch
                {
                    liczkontrolki = true;
                }
            }
            // This line sits outside the oknoPokazane gate, so the settlement PLN copies the
            // transaction PLN even while the form is still loading.
            nudWartoscPLNMARozl.Value = nudWartoscPLNMATran.Value;

            WyliczKwotyMA();

            if ((decimal)nudWartoscPLNMATran.Value != 0 && (decimal)nudWartoscPLNMATran.Value != 0)
            {
                if (dsObsDow.FKDowNag[0].BzBo == true)
                {
                    pnlRozrachunekMA.Visible = false;
                }
                else
                {
                    UstawPanelRozrachunekMA(kontoMA);
                }
            }
        }
        /// <summary>
        /// Handles an edited MA settlement PLN value: it optionally clears allocations,
        /// back-computes the settlement currency amount and clears the MA dekret rows. It has no
        /// liczkontrolki guard, and any exception is swallowed.
        /// </summary>
        private void nudWartoscPLNMARozl_TextChanged(object sender, EventArgs e)
        {

            if (ostMA)
            {
                aktywnyGrid = dgRozrMA;
                WyzerujRozliczenie(-1);
            }

            aktywnyGrid = dgRozrMA;
            if (oknoPokazane)
            {
                try
                {
                    upr.DajDostepBd().OtworzPolaczenie();
                    XWykazWalut wal = XWykazWalut.DajObiekt(cmbSyWalutyMARozl.Text);
                    // The settlement currency's divisor is used here, e.g. PLN 500 / (5.00 / 1) =
                    // 100; a zero rate leaves the amount unchanged.
                    if ((decimal)nudKursMARozl.Value != 0)
                        nudWartoscMARozl.Value = (decimal)nudWartoscPLNMARozl.Value / ((decimal)nudKursMARozl.Value / wal.jePrzelicz);
                }
                catch
                { }
            }
            ClearDGRdekretyMA(true);
        }


        /// <summary>
        /// When the WN currency panel appears it may be prefilled from MA and the WN totals are
        /// recomputed. When it is hidden, the stored currency and PLN amounts are passed through
        /// the WN update methods with a negated sign, and the plain WN amount is then applied.
        /// </summary>
        private void pnlWalutaWN_VisibleChanged(object sender, EventArgs e)
        {
            if (PnlWalutaWNVisible)//widoczny
            {
                //Sprawdzanie, jeśli jest włączone kopiowanie z MA jeśli WN puste
                FKZarzadzanieDowGlob zdg = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "190WDOM(D)");
                if (zdg != null && zdg.aktywny.Value == true && nudWartoscWNTran.Text == "" && nudWartoscMATran.Text != "")
                {
                    // The currency is set before the date, so any rate lookup in the date handler
                    // uses the copied currency; the MA rate copied on the next step then overrides
                    // it.
                    cmbSyWalutyWNTran.Text = cmbSyWalutyMATran.Text;
                    dtpDataKursuWNTran.Value = dtpDataKursuMATran.Value;
                    nudKursWNTran.Value = nudKursMATran.Value;
                    nudWartoscWNTran.Value = nudWartoscMATran.Value;
                    nudWartoscPLNWNTran.Value = nudWartoscPLNMATran.Value;
                    txtBankTranWN.Text = txtBankTranMA.Text;
                    txtNazwaBankuTranWN.Text = txtNazwaBankuTranMA.Text;
                    txtTabTranWN.Text = txtTabTranMA.Text;
                    cmbSyWalutyWNRozl.Text = cmbSyWalutyMARozl.Text;
                    dtpDataKursuWNRozl.Value = dtpDataKursuMARozl.Value;
                    nudKursWNRozl.Value = nudKursMARozl.Value;
                    nudWartoscWNRozl.Value = nudWartoscMARozl.Value;
                    nudWartoscPLNWNRozl.Value = nudWartoscPLNMARozl.Value;
                    txtBankRozlWN.Text = txtBankRozlMA.Text;
                    txtNazwaBankuRozlWN.Text = txtNazwaBankuRozlMA.Text;
                    txtTabRozlWN.Text = txtTabRozlMA.Text;
                }
                WyliczKwotyWN();
            }
            else
            {
                // The currency amount is negated for one call and then restored, e.g. 100 → -100 →
                // 100.
                kwotaWNWal = -kwotaWNWal;
                AktualizujRozrachWNWal();

                kwotaWNWal = -kwotaWNWal;
                // kwotaWN is passed negated, e.g. 430 → -430. It is then replaced by the plain
                // field value, or 0 if that read fails, and passed again.
                kwotaWN = -kwotaWN;
                AktualizujRozrachWN();

                try
                {
                    kwotaWN = (decimal)nudWartoscWN.Value;
                }
                catch
                {
                    kwotaWN = 0;
                }
                AktualizujRozrachWN();
            }

            // Runs after either branch, so the WN balance reflects the new state of the panel.
            UstawSaldo("WN");
        }
        /// <summary>
        /// Mirror of the WN handler above: it copies WN into an empty MA panel under the same
        /// setting, or reverses and replaces the MA amounts when the panel is hidden.
        /// </summary>
        private void pnlWalutaMA_VisibleChanged(object sender, EventArgs e)
        {
            if (PnlWalutaMAVisible)//widoczny
            {
                //Sprawdzanie, jeśli jest włączone kopiowanie z WN jeśli MA puste
                FKZarzadzanieDowGlob zdg = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "190WDOM(D)");
                if (zdg != null && zdg.aktywny.Value == true && nudWartoscMATran.Text == "" && nudWartoscWNTran.Text != "")
                {
                    cmbSyWalutyMATran.Text = cmbSyWalutyWNTran.Text;
                    dtpDataKursuMATran.Value = dtpDataKursuWNTran.Value;
                    nudKursMATran.Value = nudKursWNTran.Value;
                    nudWartoscMATran.Value = nudWartoscWNTran.Value;
                    nudWartoscPLNMATran.Value = nudWartoscPLNWNTran.Value;
                    txtBankTranMA.Text = txtBankTranWN.Text;
                    txtNazwaBankuTranMA.Text = txtNazwaBankuTranWN.Text;
                    txtTabTranMA.Text = txtTabTranWN.Text;
                    cmbSyWalutyMARozl.Text = cmbSyWalutyWNRozl.Text;
                    dtpDataKursuMARozl.Value = dtpDataKursuWNRozl.Value;
                    nudKursMARozl.Value = nudKursWNRozl.Value;
                    nudWartoscMARozl.Value = nudWartoscWNRozl.Value;
                    nudWartoscPLNMARozl.Value = nudWartoscPLNWNRozl.Value;
                    txtBankRozlMA.Text = txtBankRozlWN.Text;
                    txtNazwaBankuRozlMA.Text = txtNazwaBankuRozlWN.Text;
                    txtTabRozlMA.Text = txtTabRozlWN.Text;
                }
                WyliczKwotyMA();
            }
            else
            {
                kwotaMAWal = -kwotaMAWal;
                AktualizujRozrachMAWal();

                kwotaMAWal = -kwotaMAWal;
                kwotaMA = -kwotaMA;
                AktualizujRozrachMA();

                try
                {
                    kwotaMA = (decimal)nudWartoscMA.Value;
                }
                catch
                {
                    kwotaMA = 0;
                }
                AktualizujRozrachMA();
            }

            UstawSaldo("MA");
        }


        /// <summary>
        /// Entering the WN settlement currency selects the WN grid and shows the warning about
        /// losing the allocation before the user can change it.
        /// </summary>
        private void cmbSyWalutyWNRozl_Enter(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            PokazOstrzezenieOUtracieRozliczenia("WN");
        }

        private void cmbSyWalutyMARozl_Enter(object sender, EventArgs e)
        {
            PokazOstrzezenieOUtracieRozliczenia("MA");
        }

        /// <summary>
        /// Looks up the book rate from the register, currency, date and period. For PLN a zero
        /// result becomes 1. A failed lookup keeps the old rate.
        /// </summary>
        private void dtpDataKursuWNTran_ValueChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            try
            {
                nudKursWNTran.Value = ObsDokFunkcje.FUNUstalKursKsiegi(rejestr.rdRejestru,
                                                           cmbSyWalutyWNTran.Text,
                                                           dtpDataKursuWNTran.Value,
                                                           okres);
                if (cmbSyWalutyWNTran.Text == "PLN" && (decimal)nudKursWNTran.Value == 0)
                    nudKursWNTran.Value = 1;
            }
            catch { }
            // The settlement date always follows the transaction date. After the form is shown,
            // the change is flagged as manual in dataKursuWNTranRecznie.
            dtpDataKursuWNRozl.Value = dtpDataKursuWNTran.Value;
            if (oknoPokazane) dataKursuWNTranRecznie = true;
        }

        private void dtpDataKursuWNRozl_ValueChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            // For PLN the dates are kept equal both ways. The inequality check ends the
            // back-and-forth, because the transaction handler sets the settlement date back to the
            // same value.
            if (cmbSyWalutyWNTran.Text == "PLN" && dtpDataKursuWNTran.Value != dtpDataKursuWNRozl.Value)
                dtpDataKursuWNTran.Value = dtpDataKursuWNRozl.Value;
        }



        /// <summary>
        /// MA counterpart of the WN transaction-date handler: book-rate lookup, PLN fallback of 1,
        /// settlement date synchronised and the manual-change flag set.
        /// </summary>
        private void dtpDataKursuMATran_ValueChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrMA;
            try
            {
                nudKursMATran.Value = ObsDokFunkcje.FUNUstalKursKsiegi(rejestr.rdRejestru,
                                                           cmbSyWalutyMATran.Text,
                                                           dtpDataKursuMATran.Value,
                                                           okres);
                if (cmbSyWalutyMATran.Text == "PLN" && (decimal)nudKursMATran.Value == 0)
                    nudKursMATran.Value = 1;
            }
            catch { }
            dtpDataKursuMARozl.Value = dtpDataKursuMATran.Value;
            if (oknoPokazane) dataKursuMATranRecznie = true;
        }

        private void dtpDataKursuMARozl_ValueChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrMA;
            // MA counterpart of the PLN date sync; the equality check stops the two date handlers
            // from calling each other endlessly.
            if (cmbSyWalutyMATran.Text == "PLN" && dtpDataKursuMATran.Value != dtpDataKursuMARozl.Value)
                dtpDataKursuMATran.Value = dtpDataKursuMARozl.Value;
        }
        /// <summary>
        /// F6 opens the note dialog, and Handled stops further processing of the key.
        /// </summary>
        private void FrmDekrety_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6)
            {
                WprowadzNotatke();
                e.Handled = true;
            }
        }
        /// <summary>
        /// The dialog is filtered to the current register symbol, shows descriptions for dekrets
        /// and starts with the current description. Only OK writes the edited text back to txtOpis,
        /// and the using block disposes the dialog on either outcome.
        /// </summary>
        private void WprowadzNotatke()
        {
            string rej = rejestr.syRejestru;
            using (FrmNotatka frmNotatka = new FrmNotatka(upr, okreso))
            {
                frmNotatka.FiltrRejestr = rej;
                frmNotatka.PokazOpisyDlaDekretu = true;
                frmNotatka.DaneWprowadzone = txtOpis.Text;
                if (frmNotatka.ShowDialog() == DialogResult.OK)
                {
                    txtOpis.Text = frmNotatka.DaneWprowadzone;
                }
            }
        }

        private void label18_Click(object sender, EventArgs e)
        {

        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }


        /// <summary>
        /// "Podatkowe" and "Przejściowe" show, enable and require the WN tax date; "Niepodatkowe"
        /// and "Zmienne" hide, disable and un-require it. Any other text leaves the date field as
        /// it was, and errors are cleared in every case.
        /// </summary>
        private void cmbPodatekWN_SelectedIndexChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            switch (cmbPodatekWN.Text)
            {
                case "Podatkowe":
                    dtpDataObPodWN.Visible = true;
                    lblDtpDataObPodWN.Visible = true;
                    dtpDataObPodWN.Enabled = true;
                    dtpDataObPodWN._Wymagane = true;
                    break;
                case "Niepodatkowe":
                    dtpDataObPodWN.Visible = false;
                    lblDtpDataObPodWN.Visible = false;
                    dtpDataObPodWN.Enabled = false;
                    dtpDataObPodWN._Wymagane = false;
                    break;
                case "Przejściowe":
                    dtpDataObPodWN.Visible = true;
                    lblDtpDataObPodWN.Visible = true;
                    dtpDataObPodWN.Enabled = true;
                    dtpDataObPodWN._Wymagane = true;
                    break;
                case "Zmienne":
                    dtpDataObPodWN.Visible = false;
                    lblDtpDataObPodWN.Visible = false;
                    dtpDataObPodWN.Enabled = false;
                    dtpDataObPodWN._Wymagane = false;
                    break;
            }
            dtpDataObPodWN._ClearErrors();
        }

        /// <summary>
        /// Same four-way rule for the MA tax date.
        /// </summary>
        private void cmbPodatekMA_SelectedIndexChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrMA;
            switch (cmbPodatekMA.Text)
            {
                case "Podatkowe":
                    dtpDataObPodMA.Visible = true;
                    lblDtpDataObPodMA.Visible = true;
                    dtpDataObPodMA.Enabled = true;
                    dtpDataObPodMA._Wymagane = true;
                    break;
                case "Niepodatkowe":
                    dtpDataObPodMA.Visible = false;
                    lblDtpDataObPodMA.Visible = false;
                    dtpDataObPodMA.Enabled = false;
                    dtpDataObPodMA._Wymagane = false;
                    break;
                case "Przejściowe":
                    dtpDataObPodMA.Visible = true;
                    lblDtpDataObPodMA.Visible = true;
                    dtpDataObPodMA.Enabled = true;
                    dtpDataObPodMA._Wymagane = true;
                    break;
                case "Zmienne":
                    dtpDataObPodMA.Visible = false;
                    lblDtpDataObPodMA.Visible = false;
                    dtpDataObPodMA.Enabled = false;
                    dtpDataObPodMA._Wymagane = false;
                    break;
            }
            dtpDataObPodMA._ClearErrors();
        }

        /// <summary>
        /// Index -1 or 0 shows the WN currency panel and hides the plain amount; any higher index
        /// shows the plain amount and hides the panel.
        /// </summary>
        private void cmbRKWN_SelectedIndexChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrWN;
            switch (cmbRKWN.SelectedIndex)
            {
                case -1:
                    lblWartoscWN.Visible = false;
                    nudWartoscWN.Visible = false;
                    PnlWalutaWNVisible = true;
                    break;
                case 0:
                    lblWartoscWN.Visible = false;
                    nudWartoscWN.Visible = false;
                    PnlWalutaWNVisible = true;
                    break;
                default:
                    lblWartoscWN.Visible = true;
                    nudWartoscWN.Visible = true;
                    // In modification mode a zero plain amount is seeded from the stored dekret,
                    // found by period, year, month, document number, position and dekret number.
                    if (modyfikacja == true)
                    {
                        DSFKObslugaDowodu.FKDekretyRow dr =
                            dsObsDow.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu
                                ((short)okres.okresO,
                                (short)okres.rok,
                                (short)okres.mies,
                                dsObsDow.FKDowNag[0].DowodNr,
                                (short)nrPoz,
                                (short)nrDek);
                        if ((decimal)nudWartoscWN.Value == 0) nudWartoscWN.Value = dr.DekretKwotaWN;
                    }
                    PnlWalutaWNVisible = false;
                    break;
            }

            // The WN dekret rows grid is cleared on every selection change.
            ClearDGRdekretyWN(true);

            // The work is queued with BeginInvoke, so it runs after this handler returns and
            // checks SelectedIndex at that time. Each row bound to bdsRDekretyWN then gets
            // SyRozrachTran "ZR" only when the index is still above 0.
            this.BeginInvoke((Action)(() =>
            {
                if (cmbRKWN.SelectedIndex > 0)
                {
                    foreach (DataRowView dr in bdsRDekretyWN)
                    {
                        ((DSDekrety.FKRDekretyRow)dr.Row).SyRozrachTran = "ZR";
                    }
                }
            }));
        }

        /// <summary>
        /// MA counterpart: the same index rule, seeding from DekretKwotaMA, clearing the MA rows
        /// and the deferred "ZR" marking of bdsRDekretyMA.
        /// </summary>
        private void cmbRKMA_SelectedIndexChanged(object sender, EventArgs e)
        {
            aktywnyGrid = dgRozrMA;
            switch (cmbRKMA.SelectedIndex)
            {
                case -1:
                    lblWartoscMA.Visible = false;
                    nudWartoscMA.Visible = false;
                    PnlWalutaMAVisible = true;
                    break;
                case 0:
                    lblWartoscMA.Visible = false;
                    nudWartoscMA.Visible = false;
                    PnlWalutaMAVisible = true;
                    break;
                default:
                    lblWartoscMA.Visible = true;
                    nudWartoscMA.Visible = true;
                    if (modyfikacja == true)
                    {
                        DSFKObslugaDowodu.FKDekretyRow dr =
                            dsObsDow.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu
                                ((short)okres.okresO,
                                (short)okres.rok,
                                (short)okres.mies,
                                dsObsDow.FKDowNag[0].DowodNr,
                                (short)nrPoz,
                                (short)nrDek);
                        if ((decimal)nudWartoscMA.Value == 0) nudWartoscMA.Value = dr.DekretKwotaMA;
                    }
                    PnlWalutaMAVisible = false;
                    break;
            }

            ClearDGRdekretyMA(true);

            this.BeginInvoke((Action)(() =>
            {
                if (cmbRKMA.SelectedIndex > 0)
                { 
                    foreach (DataRowView dr in bdsRDekretyMA)
                    {
                        ((DSDekrety.FKRDekretyRow)dr.Row).SyRozrachTran = "ZR";
                    }
                }
            }));
        }

        /// <summary>
        /// Works only in modification mode, and any exception is swallowed. Callers must set
        /// aktywnyGrid first, because it picks "WN" or "MA". A row of 0 or more removes the
        /// allocations of that grid row's NrPozycjiRozr; a negative row removes all allocations of
        /// the dekret. UstawRozrachunek then runs, and the affected rows get their allocated
        /// amounts returned to their balances.
        /// </summary>
        private void WyzerujRozliczenie(int row)
        {
            if (modyfikacja)
            {
                try
                {
                    CntrlRozrachunki cntrlRozrachunki = new CntrlRozrachunki(upr, okreso);
                    //Wypełnij rozliczenia, ale nie zmieniaj ich status (niezamienialne kontrolki)
                    WypelnijRDekrety();
                    if (row >= 0)
                    {
                        cntrlRozrachunki.UsunRozliczeniaRDekretu(dsObsDow.FKDowNag[0].OkresO,
                                                    dsObsDow.FKDowNag[0].Rok,
                                                    dsObsDow.FKDowNag[0].Mies,
                                                    dsObsDow.FKDowNag[0].DowodNr,
                                                    nrPoz,
                                                    nrDek,
                                                    aktywnyGrid == dgRozrWN ? "WN" : "MA",
                                                    int.Parse(aktywnyGrid[row, "NrPozycjiRozr"].ToString()),
                                                    dsObsDow,
                                                    przenumerowania,
                                                    true
                                                    );
                    }
                    else
                    {
                        cntrlRozrachunki.UsunRozliczeniaDekretu((int)dsObsDow.FKDowNag[0].OkresO,
                                                    (int)dsObsDow.FKDowNag[0].Rok,
                                                    (int)dsObsDow.FKDowNag[0].Mies,
                                                    dsObsDow.FKDowNag[0].DowodNr,
                                                    nrPoz,
                                                    nrDek,
                                                    aktywnyGrid == dgRozrWN ? "WN" : "MA",
                                                    dsObsDow,
                                                    przenumerowania,
                                                    true
                                                    );
                    }

                    UstawRozrachunek();

                    //Przywrócenie tego, co usunięto przy wyzerowaniu

                    if (aktywnyGrid == dgRozrWN)
                    {
                        if (row < 0)
                        {
                            // Starting at Rows.Fixed skips the header rows, so only data rows are
                            // restored.
                            for (int z = aktywnyGrid.Rows.Fixed; z < aktywnyGrid.Rows.Count; z++)
                                ZmodyfikujWierszRozl(z, "WN");
                        }
                        else
                            ZmodyfikujWierszRozl(row, "WN");
                    }
                    else
                    {
                        if (row < 0)
                        {
                            for (int z = aktywnyGrid.Rows.Fixed; z < aktywnyGrid.Rows.Count; z++)
                                ZmodyfikujWierszRozl(z, "MA");
                        }
                        else
                            ZmodyfikujWierszRozl(row, "MA");
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Also sets aktywnyGrid to this side's grid as a side effect. The old values are read
        /// before any cell is zeroed, because the new balances need them.
        /// </summary>
        private void ZmodyfikujWierszRozl(int row, string strona)
        {
            if (strona == "WN")
                aktywnyGrid = dgRozrWN;
            else
                aktywnyGrid = dgRozrMA;

            decimal SaldoRozl = (decimal)aktywnyGrid[row, "SaldoRozl" + strona];
            decimal SaldoRozlWal = (decimal)aktywnyGrid[row, "SaldoRozlWal" + strona];
            decimal RozlWPLN = (decimal)aktywnyGrid[row, "RozlWPLN" + strona];
            decimal RozlWWal = (decimal)aktywnyGrid[row, "RozlWWal" + strona];

            aktywnyGrid[row, "RozlWPLN" + strona] = 0;
            aktywnyGrid[row, "RozlWWal" + strona] = 0;

            // The allocated amount goes back into the balance, e.g. SaldoRozlMA 200 with
            // RozlWPLNMA 300 becomes 500 and 0; the currency columns follow the same rule. The
            // casts require the cells to hold decimals.
            aktywnyGrid[row, "SaldoRozl" + strona] = SaldoRozl + RozlWPLN;
            aktywnyGrid[row, "SaldoRozlWal" + strona] = SaldoRozlWal + RozlWWal;
        }
    }
}
