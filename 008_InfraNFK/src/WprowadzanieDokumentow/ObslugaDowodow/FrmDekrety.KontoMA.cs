/*
 * Handles changes to the MA-side account of a posting and keeps the running account turnovers in
 * step with what the form shows. txtKontoMA_TextChanged first withdraws the amount already posted
 * on the old MA account, then loads the new account's descriptor and shows or hides the tax,
 * rate-kind, amount and settlement controls to match it. The AktualizujRozrach* helpers post the
 * shared kwota* fields to the turnovers. FrmDekrety_FormClosing uses them on cancel to take back
 * what was posted and, when editing, to re-post the starting values. WyliczKwotyWN and
 * WyliczKwotyMA keep each side's foreign amount, rate and PLN amount consistent and re-post the
 * new amounts.
 */
using System;
using System.Windows.Forms;
using Infra.XInfra;
using System.Data;
using System.Data.Common;
using C1.Excel;
using C1.C1Excel;
using System.Linq;

using Infra;
using Infra.Formy;

using Infra.NFK.WprowadzanieDokumentow.Funkcje;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    public partial class FrmDekrety : Form
    {
        /// <summary>
        /// Runs whenever the MA account text changes. Order matters: the old amount is taken off
        /// the old account while kontoMA still points to it, and only then is kontoMA cleared and
        /// rebuilt from the new text.
        /// </summary>
        private void txtKontoMA_TextChanged(object sender, EventArgs e)
        {

            // When ostMA is set, the MA settlement grid becomes aktywnyGrid and
            // WyzerujRozliczenie(-1) runs on it before the account is replaced.
            if (ostMA)
            {
                aktywnyGrid = dgRozrMA;
                WyzerujRozliczenie(-1);
            }

            // Plain PLN entry: the sign flip makes AktualizujRozrachMA post -kwotaMA to the old
            // account, removing its earlier contribution. The second flip restores kwotaMA so the
            // same amount can be posted to the new account further down. For example, 500 is
            // posted as -500 and kwotaMA is back to 500 afterwards.
            if (nudWartoscMA.Visible)
            {
                kwotaMA = -kwotaMA;
                AktualizujRozrachMA();
                kwotaMA = -kwotaMA;
            }
            else if (PnlWalutaMAVisible)
            {
                // Currency entry: both the PLN and foreign amounts are withdrawn from the old
                // account, then zeroed rather than restored. On this path the new account gets
                // nothing until WyliczKwotyMA posts fresh amounts.
                kwotaMA = -kwotaMA;
                kwotaMAWal = -kwotaMAWal;
                AktualizujRozrachMA();
                AktualizujRozrachMAWal();
                kwotaMA = 0;
                kwotaMAWal = 0;
            }

            // kontoMA stays null if any step below fails, so later postings for this side have no
            // account.
            kontoMA = null;
            ilWierszyMA = 0;

            try
            {
                // An invalid account text throws here on purpose to reach the catch block, which
                // disables and hides the MA entry controls.
                if (!txtKontoMA._IsOk())
                {
                    throw new Exception();
                }

                // If no descriptor exists for this account in the period, ZapiszKonta is called
                // and the lookup is repeated. If it is still null, the first use of kontoMA throws
                // and the catch block runs.
                XTPKOpis tpkOpis = XTPKOpis.DajObiekt(okreso.okresO, txtKontoMA.Konto);
                if (tpkOpis == null)
                {
                    try
                    {
                        txtKontoMA.ZapiszKonta();
                    }
                    catch (Exception)
                    {

                        throw;
                    }

                    tpkOpis = XTPKOpis.DajObiekt(okreso.okresO, txtKontoMA.Konto);
                }

                kontoMA = tpkOpis;

                // For a currency account, both currency pickers (settlement and transaction) are
                // preset from the register's currency when the register has a non-empty one.
                if (kontoMA.walutowe && rejestr.syWaluty != null && rejestr.syWaluty != "")
                {
                    cmbSyWalutyMARozl.Text = rejestr.syWaluty;
                    cmbSyWalutyMATran.Text = rejestr.syWaluty;
                }

                // Calls the date picker's VisibleChanged handler directly with null sender and
                // args, so that handler must not rely on either.
                dtpDataObPodMA_VisibleChanged(null, null);

                // kthMA is set from the raw account text and the current period.
                kthMA = ObsDokFunkcje.FUNUstalKontrahentaDlaKonta(txtKontoMA.Text, okres);

                if (tpkOpis == null)
                {
                    try
                    {
                        txtKontoMA.ZapiszKonta();
                    }
                    catch (Exception)
                    {

                        throw;
                    }

                    tpkOpis = XTPKOpis.DajObiekt(okreso.okresO, txtKontoMA.Konto);
                }

                // The descriptor's kartotekaRozr letter decides whether the tax picker and tax
                // date appear. 'N' preselects index 1, 'P' preselects index 0, and both make the
                // date required. Any other letter hides them and drops the requirement.
                switch (tpkOpis.kartotekaRozr)
                {
                    case 'N':
                        cmbPodatekMA.Visible = true;
                        lblCmbPodatekMA.Visible = true;
                        cmbPodatekMA.Enabled = true;
                        cmbPodatekMA.SelectedIndex = 1;
                        dtpDataObPodMA.Visible = true;
                        lblDtpDataObPodMA.Visible = true;
                        dtpDataObPodMA.Enabled = true;
                        dtpDataObPodMA._Wymagane = true;
                        break;
                    case 'P':
                        cmbPodatekMA.Visible = true;
                        lblCmbPodatekMA.Visible = true;
                        cmbPodatekMA.Enabled = true;
                        cmbPodatekMA.SelectedIndex = 0;
                        dtpDataObPodMA.Visible = true;
                        lblDtpDataObPodMA.Visible = true;
                        dtpDataObPodMA.Enabled = true;
                        dtpDataObPodMA._Wymagane = true;
                        break;
                    default:
                        cmbPodatekMA.Visible = false;
                        lblCmbPodatekMA.Visible = false;
                        cmbPodatekMA.Enabled = false;
                        dtpDataObPodMA.Visible = false;
                        lblDtpDataObPodMA.Visible = false;
                        dtpDataObPodMA.Enabled = false;
                        dtpDataObPodMA._Wymagane = false;
                        break;
                }




                // A currency account gets the rate-kind picker with its first entry selected. The
                // currency panel itself is not opened here.
                if (tpkOpis.walutowe)
                {
                    cmbRKMA.Visible = true;
                    lblCmbRKMA.Visible = true;
                    cmbRKMA.Enabled = true;
                    cmbRKMA.SelectedIndex = 0;
                }
                else
                {
                    // A non-currency account clears and hides the rate-kind picker, closes the
                    // currency panel and switches to the plain PLN amount field.
                    cmbRKMA.SelectedIndex = -1;
                    cmbRKMA.Enabled = false;
                    cmbRKMA.Visible = false;
                    lblCmbRKMA.Visible = false;
                    PnlWalutaMAVisible = false;
                    nudWartoscMA.Visible = true;

                    // When an existing posting is being modified and the amount field still shows
                    // 0, the stored MA amount of the same row is loaded. The row is found by
                    // period, year, month, document number, item number and posting number.
                    if (this.modyfikacja)
                    {
                        DSFKObslugaDowodu.FKDekretyRow dekret = this.dsObsDow.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu((short)okres.okresO, (short)okres.rok, (short)okres.mies, this.dsObsDow.FKDowNag[0].DowodNr, (short)this.nrPoz, (short)this.nrDek);
                        if ((decimal)this.nudWartoscMA.Value == 0)
                            this.nudWartoscMA.Value = dekret.DekretKwotaMA;
                    }
                    lblWartoscMA.Visible = true;
                    // Posts the current kwotaMA to the new account. This pairs with the withdrawal
                    // at the top of the method.
                    AktualizujRozrachMA();
                }

                // Documents with the BzBo header flag never show the MA settlement panel.
                // Otherwise its layout follows the account descriptor.
                if (dsObsDow.FKDowNag[0].BzBo)
                {
                    pnlRozrachunekMA.Visible = false;
                }
                else
                {
                    UstawPanelRozrachunekMA(tpkOpis);
                }
            }
            catch (Exception)
            {
                // Any failure, including the invalid-account throw above, leaves the MA side
                // without a tax choice, rate kind, amount field or settlement panel.
                cmbPodatekMA.Enabled = false;
                cmbPodatekMA.SelectedIndex = -1;
                cmbRKMA.SelectedIndex = -1;
                cmbRKMA.Enabled = false;
                PnlWalutaMAVisible = false;
                nudWartoscMA.Visible = false;
                lblWartoscMA.Visible = false;
                pnlRozrachunekMA.Visible = false;
            }

            // The WN/MA grid filters are reapplied before and after the focus move below.
            bdsRDekretyWN.Filter = "ZStrony='WN'";
            bdsRDekretyMA.Filter = "ZStrony='MA'";

            // Recomputes the MA balance display for the new account.
            UstawSaldo("MA");

            try
            {
                // When the account field was left with Tab, focus moves to the rate-kind picker if
                // it is enabled, otherwise to the PLN amount. Any error while moving focus is
                // ignored.
                if (txtKontoMA.tab == true)
                {
                    if (cmbRKMA.Enabled)
                        cmbRKMA.Select();
                    else
                        nudWartoscMA.Select();
                }
            }
            catch { }

            bdsRDekretyWN.Filter = "ZStrony='WN'";
            bdsRDekretyMA.Filter = "ZStrony='MA'";
        }

        /// <summary>
        /// Toggles the balance display between PLN and currency. The button text names the mode the
        /// next press switches to, and both sides' balances are then recomputed.
        /// </summary>
        private void btnWaluta_Click(object sender, EventArgs e)
        {
            if (waluta == false)
            {
                waluta = true;
                btnWaluta.Text = "F9 - PLN";
            }
            else
            {
                waluta = false;
                btnWaluta.Text = "F9 - Waluta";
            }
            UstawSaldo("WNMA");
        }

        /// <summary>
        /// Checks the posting date against the document's preparation date only when setting pK165
        /// exists and is active and a date is entered.
        /// </summary>
        private void dtpDataDok__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            if (pK165 != null && pK165.aktywny.Value && !dtpDataDok.ValueIsDbNull)
                if (dtpDataDok.Value.Date < dowodDtSp)
                {
                    // An earlier date with action "O" gives a non-critical warning and with "B" a
                    // critical error. Any other action value leaves the validation untouched.
                    if (pK165.akcja == "O")
                    {
                        e.CriticalError = false;
                        e.ErrorMessage = "Ostrzeżenie: Data opisująca dekret jest mniejsza niż data sporządzenia dowodu.";
                    }
                    else if (pK165.akcja == "B")
                    {
                        e.CriticalError = true;
                        e.ErrorMessage = "Blokada: Data opisująca dekret jest mniejsza niż data sporządzenia dowodu.";
                    }
                }
        }

        private void btnOpis_Click(object sender, EventArgs e)
        {
            WprowadzNotatke();
        }



        private void cmbRodzajRozrachunkuWN_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbRodzajRozrachunkuMA_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Posts kwotaWN, rounded half away from zero to two places, to kontoWN's current turnover.
        /// Nothing happens unless aktualizujSumy is on and nieAktualizujRozrach is off. For
        /// example, 10.005 is posted as 10.01.
        /// </summary>
        private void AktualizujRozrachWN()
        {

            if (aktualizujSumy && !nieAktualizujRozrach)
                Infra.NFK.WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(okres, kontoWN, Math.Round(kwotaWN, 2, MidpointRounding.AwayFromZero), "WN");

        }

        /// <summary>
        /// MA twin of AktualizujRozrachWN: posts the rounded kwotaMA to kontoMA under the same two
        /// flags. Callers pass a negated kwotaMA to withdraw an earlier posting.
        /// </summary>
        private void AktualizujRozrachMA()
        {

            if (aktualizujSumy && !nieAktualizujRozrach)
                Infra.NFK.WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(okres, kontoMA, Math.Round(kwotaMA, 2, MidpointRounding.AwayFromZero), "MA");

        }

        /// <summary>
        /// Posts the rounded foreign WN amount in currency syWalWN. Only aktualizujSumy gates it,
        /// not nieAktualizujRozrach.
        /// </summary>
        private void AktualizujRozrachWNWal()
        {

            if (aktualizujSumy)
                Infra.NFK.WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezaceWaluta(okres, kontoWN, Math.Round(kwotaWNWal, 2, MidpointRounding.AwayFromZero), syWalWN, "WN");

        }

        /// <summary>
        /// Posts the rounded foreign MA amount in currency syWalMA, gated only by aktualizujSumy.
        /// </summary>
        private void AktualizujRozrachMAWal()
        {

            if (aktualizujSumy)
                Infra.NFK.WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezaceWaluta(okres, kontoMA, Math.Round(kwotaMAWal, 2, MidpointRounding.AwayFromZero), syWalMA, "MA");

        }



        /// <summary>
        /// On a cancelled close, each side's posted amounts are withdrawn by posting their
        /// negation. Only the PLN amount is withdrawn when the plain amount field is visible, and
        /// both amounts otherwise.
        /// </summary>
        private void FrmDekrety_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cancel)
            {
                if (nudWartoscWN.Visible)
                {
                    kwotaWN = -kwotaWN;
                    AktualizujRozrachWN();
                }
                else
                {
                    kwotaWN = -kwotaWN;
                    kwotaWNWal = -kwotaWNWal;
                    AktualizujRozrachWN();
                    AktualizujRozrachWNWal();
                }
                if (nudWartoscMA.Visible)
                {
                    kwotaMA = -kwotaMA;
                    AktualizujRozrachMA();
                }
                else
                {
                    kwotaMA = -kwotaMA;
                    kwotaMAWal = -kwotaMAWal;
                    AktualizujRozrachMA();
                    AktualizujRozrachMAWal();
                }

                // When an existing posting was being modified, the starting amounts, currencies
                // and accounts are restored and posted again. The turnovers then end as they were
                // before the form opened.
                if (this.modyfikacja)
                {
                    kwotaMA = startKwotaMA;
                    kwotaWN = startKwotaWN;
                    kwotaMAWal = startKwotaMAWal;
                    kwotaWNWal = startKwotaWNWal;

                    syWalMA = startSyWalMA;
                    syWalWN = startSyWalWN;

                    kontoMA = startKontoMA;
                    kontoWN = startKontoWN;

                    // The foreign amount is re-posted only when the starting foreign amount is
                    // non-zero. The PLN amount is always re-posted.
                    if (kwotaWNWal == 0)
                    {
                        AktualizujRozrachWN();
                    }
                    else
                    {
                        AktualizujRozrachWN();
                        AktualizujRozrachWNWal();
                    }
                    if (kwotaMAWal == 0)
                    {
                        AktualizujRozrachMA();
                    }
                    else
                    {
                        AktualizujRozrachMA();
                        AktualizujRozrachMAWal();
                    }
                }
            }
        }



        /// <summary>
        /// Reconciles the WN transaction fields (foreign amount, rate, PLN amount), re-posts the WN
        /// amounts and derives the WN settlement fields. The work flag stops re-entry while the
        /// method writes to the controls. It is set back at the end because every failure inside is
        /// caught.
        /// </summary>
        private void WyliczKwotyWN()
        {
            if (!work)
                return;
            work = false;
            try
            {
                // Opens the database connection for the currency lookups. It is closed in its own
                // try block at the end, so a failed close cannot skip resetting work.
                upr.DajDostepBd().OtworzPolaczenie();
                // Rates are applied as rate / wykaz.jePrzelicz. For example, foreign 250 with rate
                // 420 and jePrzelicz 100 gives 250 × 4.2 = 1050 PLN.
                XWykazWalut wykaz = XWykazWalut.DajObiekt(cmbSyWalutyWNTran.Text);
                // While the window is shown, the control that has focus decides which of the three
                // values is derived from the other two.
                if (oknoPokazane)
                {
                    bool focusKwotaPLN = nudWartoscPLNWNTran.Focused;
                    bool focusKwotaWal = nudWartoscWNTran.Focused;
                    // Rate edited: if the foreign amount is 0 but the rate and PLN are set,
                    // foreign = PLN / (rate / jePrzelicz), for example 1050 / (420 / 100) = 250.
                    // Otherwise PLN is recomputed from foreign × rate.
                    if (nudKursWNTran.Focused)
                    {
                        if ((decimal)nudKursWNTran.Value != 0 && (decimal)nudWartoscWNTran.Value == 0 && (decimal)nudWartoscPLNWNTran.Value != 0)
                        {
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNWNTran.Value / ((decimal)nudKursWNTran.Value / wykaz.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNWNTran.Value / ((decimal)nudKursWNTran.Value / wykaz.jePrzelicz);
                            // A control is overwritten only if neither the exact nor the rounded
                            // result equals it. A field already showing, say, 33.33 for an exact
                            // 33.3333 is left alone.
                            if (kwotaD1 != (decimal)nudWartoscWNTran.Value && kwotaL1 != (decimal)nudWartoscWNTran.Value)
                            {
                                nudWartoscWNTran.Value = kwotaD1;
                                nudWartoscWNTran._ClearErrors();
                            }
                        }
                        else
                        {
                            decimal kwotaL = Math.Round((decimal)nudWartoscWNTran.Value * ((decimal)nudKursWNTran.Value / wykaz.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                            decimal kwotaD = (decimal)nudWartoscWNTran.Value * ((decimal)nudKursWNTran.Value / wykaz.jePrzelicz);
                            if (kwotaD != (decimal)nudWartoscPLNWNTran.Value && kwotaL != (decimal)nudWartoscPLNWNTran.Value)
                            {
                                nudWartoscPLNWNTran.Value = kwotaD;
                            }
                        }
                    }
                    else if (focusKwotaWal)
                    {
                        // Foreign amount edited with no rate yet: rate = PLN / foreign ×
                        // jePrzelicz, compared at four places. For example, 1050 / 250 × 100 =
                        // 420.
                        if ((decimal)nudKursWNTran.Value == 0 && (decimal)nudWartoscWNTran.Value != 0 && (decimal)nudWartoscPLNWNTran.Value != 0)
                        {
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNWNTran.Value / (decimal)nudWartoscWNTran.Value * wykaz.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNWNTran.Value / (decimal)nudWartoscWNTran.Value * wykaz.jePrzelicz;
                            if (kwotaD1 != (decimal)nudKursWNTran.Value && kwotaL1 != (decimal)nudKursWNTran.Value)
                            {
                                nudKursWNTran.Value = kwotaD1;
                            }
                        }
                        else
                        {
                            // Any other case after editing the foreign amount recomputes PLN from
                            // foreign × rate.
                            decimal kwotaL = Math.Round((decimal)nudWartoscWNTran.Value * ((decimal)nudKursWNTran.Value / wykaz.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                            decimal kwotaD = (decimal)nudWartoscWNTran.Value * ((decimal)nudKursWNTran.Value / wykaz.jePrzelicz);
                            if (kwotaD != (decimal)nudWartoscPLNWNTran.Value && kwotaL != (decimal)nudWartoscPLNWNTran.Value)
                            {
                                nudWartoscPLNWNTran.Value = kwotaD;
                            }
                        }
                    }
                    else if (focusKwotaPLN)
                    {
                        // PLN edited with a rate but no foreign amount: the foreign amount is
                        // derived from PLN and rate.
                        if ((decimal)nudKursWNTran.Value != 0 && (decimal)nudWartoscWNTran.Value == 0 && (decimal)nudWartoscPLNWNTran.Value != 0)
                        {
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNWNTran.Value / ((decimal)nudKursWNTran.Value / wykaz.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNWNTran.Value / ((decimal)nudKursWNTran.Value / wykaz.jePrzelicz);
                            if (kwotaD1 != (decimal)nudWartoscWNTran.Value && kwotaL1 != (decimal)nudWartoscWNTran.Value)
                            {
                                nudWartoscWNTran.Value = kwotaD1;
                                nudWartoscWNTran._ClearErrors();
                            }
                        }
                        else
                        {
                            // PLN edited otherwise: the rate is re-derived from the two amounts. A
                            // foreign amount of 0 makes this division throw, and the outer catch
                            // then skips the rest, UstawSaldo included.
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNWNTran.Value / (decimal)nudWartoscWNTran.Value * wykaz.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNWNTran.Value / (decimal)nudWartoscWNTran.Value * wykaz.jePrzelicz;
                            if (kwotaD1 != (decimal)nudKursWNTran.Value && kwotaL1 != (decimal)nudKursWNTran.Value)
                            {
                                nudKursWNTran.Value = kwotaD1;
                            }
                        }
                    }
                }
                // Postings change only when all three values are non-zero. The rate is first
                // re-derived from the two amounts so it matches them exactly.
                if ((decimal)nudKursWNTran.Value != 0 && (decimal)nudWartoscWNTran.Value != 0 && (decimal)nudWartoscPLNWNTran.Value != 0)
                {
                    if (oknoPokazane)
                    {
                        decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNWNTran.Value / (decimal)nudWartoscWNTran.Value * wykaz.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                        decimal kwotaD1 = (decimal)nudWartoscPLNWNTran.Value / (decimal)nudWartoscWNTran.Value * wykaz.jePrzelicz;
                        if (kwotaD1 != (decimal)nudKursWNTran.Value && kwotaL1 != (decimal)nudKursWNTran.Value)
                        {
                            nudKursWNTran.Value = kwotaD1;
                        }
                    }
                    // The old PLN amount is withdrawn through its negation and the field value
                    // posted in its place. For example, with old 1000 and new 1050, -1000 is
                    // posted and then 1050.
                    kwotaWN = -kwotaWN;
                    AktualizujRozrachWN();
                    kwotaWN = (decimal)nudWartoscPLNWNTran.Value;
                    AktualizujRozrachWN();

                    kwotaWNWal = -kwotaWNWal;
                    AktualizujRozrachWNWal();
                    kwotaWNWal = (decimal)nudWartoscWNTran.Value;
                    // The currency symbol is replaced only after the old foreign amount has been
                    // withdrawn, so the withdrawal still uses the old currency.
                    syWalWN = cmbSyWalutyWNTran.Text;
                    AktualizujRozrachWNWal();
                }

                // Settlement-field errors are swallowed separately so the WN balance below is
                // still refreshed.
                try
                {
                    if (oknoPokazane)
                    {
                        wykaz = XWykazWalut.DajObiekt(cmbSyWalutyWNRozl.Text);

                        // When the settlement currency equals the transaction currency, all
                        // settlement values are copied straight from the transaction side.
                        if (cmbSyWalutyWNTran.Text == cmbSyWalutyWNRozl.Text)
                        {
                            nudKursWNRozl.Value = nudKursWNTran.Value;
                            dtpDataKursuWNRozl.Value = dtpDataKursuWNTran.Value;
                            nudWartoscWNRozl.Value = nudWartoscWNTran.Value;
                            nudWartoscPLNWNRozl.Value = nudWartoscPLNWNTran.Value;
                        }
                        else if ((decimal)nudKursWNRozl.Value != 0 && (decimal)nudWartoscWNRozl.Value != 0 && (decimal)nudWartoscPLNWNRozl.Value == 0)
                        {
                            // Settlement rate and foreign amount set, PLN missing: PLN = foreign ×
                            // rate / jePrzelicz of the settlement currency.
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscWNRozl.Value * ((decimal)nudKursWNRozl.Value / wykaz.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscWNRozl.Value * ((decimal)nudKursWNRozl.Value / wykaz.jePrzelicz);
                            if (kwotaD1 != (decimal)nudWartoscPLNWNRozl.Value && kwotaL1 != (decimal)nudWartoscPLNWNRozl.Value)
                            {
                                nudWartoscPLNWNRozl.Value = kwotaD1;
                            }
                        }
                        else if ((decimal)nudKursWNRozl.Value != 0 && (decimal)nudWartoscWNRozl.Value == 0 && (decimal)nudWartoscPLNWNRozl.Value != 0)
                        {
                            // Settlement rate and PLN set, foreign missing: foreign = PLN / (rate
                            // / jePrzelicz).
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNWNRozl.Value / ((decimal)nudKursWNRozl.Value / wykaz.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNWNRozl.Value / ((decimal)nudKursWNRozl.Value / wykaz.jePrzelicz);
                            if (kwotaD1 != (decimal)nudWartoscWNRozl.Value && kwotaL1 != (decimal)nudWartoscWNRozl.Value)
                            {
                                nudWartoscWNRozl.Value = kwotaD1;
                            }
                        }
                        else if ((decimal)nudKursWNRozl.Value == 0 && (decimal)nudWartoscWNRozl.Value != 0 && (decimal)nudWartoscPLNWNRozl.Value != 0)
                        {
                            // Settlement amounts set, rate missing: rate = PLN / foreign ×
                            // jePrzelicz, compared at four places.
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNWNRozl.Value / (decimal)nudWartoscWNRozl.Value * wykaz.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNWNRozl.Value / (decimal)nudWartoscWNRozl.Value * wykaz.jePrzelicz;
                            if (kwotaD1 != (decimal)nudKursWNRozl.Value && kwotaL1 != (decimal)nudKursWNRozl.Value)
                            {
                                nudKursWNRozl.Value = kwotaD1;
                            }
                        }
                        else if ((decimal)nudKursWNRozl.Value != 0 && (decimal)nudWartoscWNRozl.Value != 0 && (decimal)nudWartoscPLNWNRozl.Value != 0)
                        {
                            // All three settlement values set: the rate is re-derived from the
                            // amounts so the three stay consistent.
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNWNRozl.Value / (decimal)nudWartoscWNRozl.Value * wykaz.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNWNRozl.Value / (decimal)nudWartoscWNRozl.Value * wykaz.jePrzelicz;
                            if (kwotaD1 != (decimal)nudKursWNRozl.Value && kwotaL1 != (decimal)nudKursWNRozl.Value)
                            {
                                nudKursWNRozl.Value = kwotaD1;
                            }
                        }
                    }
                }
                catch { }
                // Balance refresh is reached only if nothing above threw outside the settlement
                // block.
                UstawSaldo("WN");
            }
            catch { }
            try
            {
                upr.DajDostepBd().ZamknijPolaczenie();
            }
            catch { }
            // Re-enables the method for the next call whether or not the work above succeeded.
            work = true;
        }

        /// <summary>
        /// MA twin of WyliczKwotyWN, using the MA transaction and settlement controls, kwotaMA,
        /// kwotaMAWal and syWalMA. Any change to the rules should be made on both sides.
        /// </summary>
        private void WyliczKwotyMA()
        {
            if (!work)
                return;
            work = false;
            try
            {
                // Connection and work flag are handled as on the WN side: opened here and closed
                // in a separate try at the end.
                upr.DajDostepBd().OtworzPolaczenie();

                XWykazWalut wykaz = XWykazWalut.DajObiekt(cmbSyWalutyMATran.Text);
                if (oknoPokazane)
                {
                    bool focusKwotaPLN = nudWartoscPLNMATran.Focused;
                    bool focusKwotaWal = nudWartoscMATran.Focused;

                    // Rate edited: a missing foreign amount is derived from PLN and rate,
                    // otherwise PLN is recomputed from foreign × rate.
                    if (nudKursMATran.Focused)
                    {
                        if ((decimal)nudKursMATran.Value != 0 && (decimal)nudWartoscMATran.Value == 0 && (decimal)nudWartoscPLNMATran.Value != 0)
                        {
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNMATran.Value / ((decimal)nudKursMATran.Value / wykaz.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNMATran.Value / ((decimal)nudKursMATran.Value / wykaz.jePrzelicz);
                            if (kwotaD1 != (decimal)nudWartoscMATran.Value && kwotaL1 != (decimal)nudWartoscMATran.Value)
                            {
                                nudWartoscMATran.Value = kwotaD1;
                                nudWartoscMATran._ClearErrors();
                            }
                        }
                        else
                        {
                            decimal kwotaL = Math.Round((decimal)nudWartoscMATran.Value * ((decimal)nudKursMATran.Value / wykaz.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                            decimal kwotaD = (decimal)nudWartoscMATran.Value * ((decimal)nudKursMATran.Value / wykaz.jePrzelicz);
                            if (kwotaD != (decimal)nudWartoscPLNMATran.Value && kwotaL != (decimal)nudWartoscPLNMATran.Value)
                            {
                                nudWartoscPLNMATran.Value = kwotaD;
                            }
                        }
                    }
                    else if (focusKwotaWal)
                    {
                        // Foreign amount edited with no rate yet: rate is derived from PLN /
                        // foreign × jePrzelicz, otherwise PLN is recomputed.
                        if ((decimal)nudKursMATran.Value == 0 && (decimal)nudWartoscMATran.Value != 0 && (decimal)nudWartoscPLNMATran.Value != 0)
                        {
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNMATran.Value / (decimal)nudWartoscMATran.Value * wykaz.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNMATran.Value / (decimal)nudWartoscMATran.Value * wykaz.jePrzelicz;
                            if (kwotaD1 != (decimal)nudKursMATran.Value && kwotaL1 != (decimal)nudKursMATran.Value)
                            {
                                nudKursMATran.Value = kwotaD1;
                            }
                        }
                        else
                        {
                            decimal kwotaL = Math.Round((decimal)nudWartoscMATran.Value * ((decimal)nudKursMATran.Value / wykaz.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                            decimal kwotaD = (decimal)nudWartoscMATran.Value * ((decimal)nudKursMATran.Value / wykaz.jePrzelicz);
                            if (kwotaD != (decimal)nudWartoscPLNMATran.Value && kwotaL != (decimal)nudWartoscPLNMATran.Value)
                            {
                                nudWartoscPLNMATran.Value = kwotaD;
                            }
                        }
                    }
                    else if (focusKwotaPLN)
                    {
                        // PLN edited with a rate but no foreign amount: the foreign amount is
                        // derived. Otherwise the rate is re-derived from the amounts, and a zero
                        // foreign amount throws there.
                        if ((decimal)nudKursMATran.Value != 0 && (decimal)nudWartoscMATran.Value == 0 && (decimal)nudWartoscPLNMATran.Value != 0)
                        {
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNMATran.Value / ((decimal)nudKursMATran.Value / wykaz.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNMATran.Value / ((decimal)nudKursMATran.Value / wykaz.jePrzelicz);
                            if (kwotaD1 != (decimal)nudWartoscMATran.Value && kwotaL1 != (decimal)nudWartoscMATran.Value)
                            {
                                nudWartoscMATran.Value = kwotaD1;
                                nudWartoscMATran._ClearErrors();
                            }
                        }
                        else
                        {
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNMATran.Value / (decimal)nudWartoscMATran.Value * wykaz.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNMATran.Value / (decimal)nudWartoscMATran.Value * wykaz.jePrzelicz;
                            if (kwotaD1 != (decimal)nudKursMATran.Value && kwotaL1 != (decimal)nudKursMATran.Value)
                            {
                                nudKursMATran.Value = kwotaD1;
                            }
                        }
                    }
                }
                // With all three MA values non-zero, the rate is aligned to the amounts and the
                // old PLN and foreign postings are swapped for the field values.
                if ((decimal)nudKursMATran.Value != 0 && (decimal)nudWartoscMATran.Value != 0 && (decimal)nudWartoscPLNMATran.Value != 0)
                {
                    if (oknoPokazane)
                    {
                        decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNMATran.Value / (decimal)nudWartoscMATran.Value * wykaz.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                        decimal kwotaD1 = (decimal)nudWartoscPLNMATran.Value / (decimal)nudWartoscMATran.Value * wykaz.jePrzelicz;
                        if (kwotaD1 != (decimal)nudKursMATran.Value && kwotaL1 != (decimal)nudKursMATran.Value)
                        {
                            nudKursMATran.Value = kwotaD1;
                        }
                    }
                    // Withdraws the old kwotaMA through its negation before posting the field's
                    // PLN value.
                    kwotaMA = -kwotaMA;
                    AktualizujRozrachMA();
                    kwotaMA = (decimal)nudWartoscPLNMATran.Value;
                    AktualizujRozrachMA();

                    kwotaMAWal = -kwotaMAWal;
                    AktualizujRozrachMAWal();
                    kwotaMAWal = (decimal)nudWartoscMATran.Value;
                    // syWalMA changes only after the withdrawal, so the old foreign amount comes
                    // off under its old currency.
                    syWalMA = cmbSyWalutyMATran.Text;
                    AktualizujRozrachMAWal();
                }

                try
                {
                    if (oknoPokazane)
                    {
                        wykaz = XWykazWalut.DajObiekt(cmbSyWalutyMARozl.Text);

                        // Same currency on both MA panels copies the transaction values. Otherwise
                        // the missing settlement value is filled from the other two, or the rate
                        // is re-derived when all three are set.
                        if (cmbSyWalutyMATran.Text == cmbSyWalutyMARozl.Text)
                        {
                            nudKursMARozl.Value = nudKursMATran.Value;
                            dtpDataKursuMARozl.Value = dtpDataKursuMATran.Value;
                            nudWartoscMARozl.Value = nudWartoscMATran.Value;
                            nudWartoscPLNMARozl.Value = nudWartoscPLNMATran.Value;
                        }
                        else if ((decimal)nudKursMARozl.Value != 0 && (decimal)nudWartoscMARozl.Value != 0 && (decimal)nudWartoscPLNMARozl.Value == 0)
                        {
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscMARozl.Value * ((decimal)nudKursMARozl.Value / wykaz.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscMARozl.Value * ((decimal)nudKursMARozl.Value / wykaz.jePrzelicz);
                            if (kwotaD1 != (decimal)nudWartoscPLNMARozl.Value && kwotaL1 != (decimal)nudWartoscPLNMARozl.Value)
                            {
                                nudWartoscPLNMARozl.Value = kwotaD1;
                            }
                        }
                        else if ((decimal)nudKursMARozl.Value != 0 && (decimal)nudWartoscMARozl.Value == 0 && (decimal)nudWartoscPLNMARozl.Value != 0)
                        {
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNMARozl.Value / ((decimal)nudKursMARozl.Value / wykaz.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNMARozl.Value / ((decimal)nudKursMARozl.Value / wykaz.jePrzelicz);
                            if (kwotaD1 != (decimal)nudWartoscMARozl.Value && kwotaL1 != (decimal)nudWartoscMARozl.Value)
                            {
                                nudWartoscMARozl.Value = kwotaD1;
                            }
                        }
                        else if ((decimal)nudKursMARozl.Value == 0 && (decimal)nudWartoscMARozl.Value != 0 && (decimal)nudWartoscPLNMARozl.Value != 0)
                        {
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNMARozl.Value / (decimal)nudWartoscMARozl.Value * wykaz.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNMARozl.Value / (decimal)nudWartoscMARozl.Value * wykaz.jePrzelicz;
                            if (kwotaD1 != (decimal)nudKursMARozl.Value && kwotaL1 != (decimal)nudKursMARozl.Value)
                            {
                                nudKursMARozl.Value = kwotaD1;
                            }
                        }
                        else if ((decimal)nudKursMARozl.Value != 0 && (decimal)nudWartoscMARozl.Value != 0 && (decimal)nudWartoscPLNMARozl.Value != 0)
                        {
                            decimal kwotaL1 = Math.Round((decimal)nudWartoscPLNMARozl.Value / (decimal)nudWartoscMARozl.Value * wykaz.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                            decimal kwotaD1 = (decimal)nudWartoscPLNMARozl.Value / (decimal)nudWartoscMARozl.Value * wykaz.jePrzelicz;
                            if (kwotaD1 != (decimal)nudKursMARozl.Value && kwotaL1 != (decimal)nudKursMARozl.Value)
                            {
                                nudKursMARozl.Value = kwotaD1;
                            }
                        }
                    }
                }
                catch { }
                // Refreshes the MA balance display unless an exception outside the settlement
                // block skipped it.
                UstawSaldo("MA");
            }
            catch { }
            try
            {
                upr.DajDostepBd().ZamknijPolaczenie();
            }
            catch { }
            // Unblocks later recalculations of the MA side.
            work = true;
        }

        private void nudIlDniWN_TextChanged(object sender, EventArgs e)
        {

        }

        private void nudIlDniMA_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
