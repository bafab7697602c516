/*
 * Validates the settlement rows on the WN and MA sides of the posting form and fills the tax
 * obligation date pickers from the document dates, choosing the rule by which global period
 * settings are active. It also recomputes the days-to-payment counts when the document date
 * changes, and rebuilds the WN settlement rows from documents the user picks. The Visible and
 * Enabled handlers of each date picker both go into one filler, which acts only on an empty picker
 * once kontoWN or kontoMA is set. The side's rdKonta value picks the revenue or cost rule, with WN
 * and MA mapped oppositely. btnWplatyWN_Click passes a copy of dsDekrety, merged with this
 * document's rows from dsObsDow, to the document chooser; when any chosen row is flagged
 * DoRaportu, it replaces every WN settlement row before recomputing payment days.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.Standardy;
using System.Linq;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.NFK.WprowadzanieDokumentow.WyborDokumentow;
using Infra.NFK.Pomocnicze;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using System.Linq;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    public partial class FrmDekrety : Form 
    {
        /// <summary>
        /// Checks each row of bdsRDekretyWN in order and stops at the first failing one, so only
        /// one message is reported, naming the 1-based row (index 2 becomes "wiersz 3"). Per row
        /// the checks run in a fixed order: settlement code, payment date, settlement currency,
        /// then a rate and a rate date for any currency other than PLN. When every row passes, e is
        /// left untouched.
        /// </summary>
        private void walDgWN__CustomValidation(object sender, Formy.CustomValidationEventArgs e)
        {
            for (int r = 0; r < this.bdsRDekretyWN.Count; r++)
            {
                DSDekrety.FKRDekretyRow fkr = (DSDekrety.FKRDekretyRow)((DataRowView)this.bdsRDekretyWN[r]).Row;
                // The else-if chain reports only the first missing field in a row; a row with an
                // empty code and no payment date reports the code.
                if (fkr.SyRozrachTran == "")
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Proszę wypełnić Rozrachunek w wierszu " + (r + 1);
                    break;
                }
                else
                    if (fkr.IsDekretDtZaplatyNull())
                    {
                        e.CriticalError = true;
                        e.ErrorMessage = "Proszę wypełnić Płatność w wierszu " + (r + 1);
                        break;
                    }
                else
                        if (fkr.SyWalRozl == "")
                        {
                            e.CriticalError = true;
                            e.ErrorMessage = "Proszę wypełnić Wal rozl. w wierszu " + (r + 1);
                            break;
                        }
                else
                            if (fkr.SyWalRozl != "PLN" && fkr.KursRozl == 0)
                            {
                                e.CriticalError = true;
                                e.ErrorMessage = "Proszę wypełnić Kurs w wierszu " + (r + 1);
                                break;
                            }
                else
                                if (fkr.SyWalRozl != "PLN" && fkr.IsDataKursuRozlNull())
                                {
                                    e.CriticalError = true;
                                    e.ErrorMessage = "Proszę wypełnić Data kursu w wierszu " + (r + 1);
                                    break;
                                }
            }
        }

        /// <summary>
        /// Same checks as the WN validator, applied to bdsRDekretyMA; the two methods are separate
        /// copies, so a rule changed in one stays unchanged in the other.
        /// </summary>
        private void walDgMA__CustomValidation(object sender, Formy.CustomValidationEventArgs e)
        {
            for (int r = 0; r < this.bdsRDekretyMA.Count; r++)
            {
                DSDekrety.FKRDekretyRow fkr = (DSDekrety.FKRDekretyRow)((DataRowView)this.bdsRDekretyMA[r]).Row;
                if (fkr.SyRozrachTran == "")
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Proszę wypełnić Rozrachunek w wierszu " + (r + 1);
                    break;
                }
                else
                    if (fkr.IsDekretDtZaplatyNull())
                    {
                        e.CriticalError = true;
                        e.ErrorMessage = "Proszę wypełnić Płatność w wierszu " + (r + 1);
                        break;
                    }
                else
                        if (fkr.SyWalRozl == "")
                        {
                            e.CriticalError = true;
                            e.ErrorMessage = "Proszę wypełnić Wal rozl. w wierszu " + (r + 1);
                            break;
                        }
                else
                            if (fkr.SyWalRozl != "PLN" && fkr.KursRozl == 0)
                            {
                                e.CriticalError = true;
                                e.ErrorMessage = "Proszę wypełnić Kurs w wierszu " + (r + 1);
                                break;
                            }
                else
                                if (fkr.SyWalRozl != "PLN" && fkr.IsDataKursuRozlNull())
                                {
                                    e.CriticalError = true;
                                    e.ErrorMessage = "Proszę wypełnić Data kursu w wierszu " + (r + 1);
                                    break;
                                }
            }
        }

        /// <summary>
        /// Keeps aktywnyGrid on the grid that last took focus; btnWplatyWN_Click sets it itself
        /// rather than relying on this.
        /// </summary>
        private void dgRozrMA_Enter(object sender, EventArgs e)
        {
            aktywnyGrid = this.dgRozrMA;
        }

        private void btnClearTranMA_Click(object sender, EventArgs e)
        {
            this.txtTabTranMA.Text = "";
        }

        private void btnClearRozlMA_Click(object sender, EventArgs e)
        {
            this.txtTabRozlMA.Text = "";
        }

        private void dgRozrWN_Click(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Becoming visible triggers the same fill as becoming enabled, since the fill needs both;
        /// passing nulls works because the target handler never reads sender or e.
        /// </summary>
        private void dtpDataObPodWN_VisibleChanged(object sender, EventArgs e)
        {
            dtpDataObPodWN_EnabledChanged(null, null);
        }

        /// <summary>
        /// Pre-fills the WN tax obligation date only when the picker is enabled, visible and empty
        /// and kontoWN is loaded, so a date already entered is never replaced. On WN, rdKonta "W+"
        /// or "NN" takes the cost rule and any other value the revenue rule; a null result leaves
        /// the picker empty.
        /// </summary>
        private void dtpDataObPodWN_EnabledChanged(object sender, EventArgs e)
        {
            if (this.dtpDataObPodWN.Enabled && this.dtpDataObPodWN.Visible && kontoWN != null && this.dtpDataObPodWN.Text == "")
            {
                if (this.kontoWN.rdKonta == "W+" || this.kontoWN.rdKonta == "NN")
                {
                    DateTime? dataObowiazkuPodatkowego = DataObowiazkuDlaKosztu();

                    if (dataObowiazkuPodatkowego != null)
                    {
                        this.dtpDataObPodWN.Value = (DateTime)dataObowiazkuPodatkowego;
                    }
                }
                else
                {
                    DateTime? dataObowiazkuPodatkowego = DataObowiazkuDlaPrzychodu();

                    if (dataObowiazkuPodatkowego != null)
                    {
                        this.dtpDataObPodWN.Value = (DateTime)dataObowiazkuPodatkowego;
                    }
                }
            }
        }

        private void dtpDataObPodMA_VisibleChanged(object sender, EventArgs e)
        {
            dtpDataObPodMA_EnabledChanged(null, null);
        }

        /// <summary>
        /// Mirror of the WN filler with the rules swapped: on MA, rdKonta "W+" or "NN" takes the
        /// revenue rule and any other value the cost rule.
        /// </summary>
        private void dtpDataObPodMA_EnabledChanged(object sender, EventArgs e)
        {
            if (this.dtpDataObPodMA.Enabled && this.dtpDataObPodMA.Visible && kontoMA != null && this.dtpDataObPodMA.Text == "")
            {
                if (this.kontoMA.rdKonta == "W+" || this.kontoMA.rdKonta == "NN")
                {
                    DateTime? dataObowiazkuPodatkowego = DataObowiazkuDlaPrzychodu();

                    if (dataObowiazkuPodatkowego != null)
                    {
                        this.dtpDataObPodMA.Value = (DateTime)dataObowiazkuPodatkowego;
                    }
                }
                else
                {
                    DateTime? dataObowiazkuPodatkowego = DataObowiazkuDlaKosztu();

                    if (dataObowiazkuPodatkowego != null)
                    {
                        this.dtpDataObPodMA.Value = (DateTime)dataObowiazkuPodatkowego;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses between dowodDtOp and dowodDtSp using the first active setting among four global
        /// settings for okreso.okresO, in fixed priority. First is "230WDOM(D)", which takes the
        /// later date, then "200WDOM(D)" (dowodDtOp), "210WDOM(D)" (dowodDtSp) and "220WDOM(D)"
        /// (earlier date). Returns null when none is active.
        /// </summary>
        private DateTime? DataObowiazkuDlaPrzychodu()
        {
            FKZarzadzanieDowGlob podDotIORozpDnia = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "200WDOM(D)");
            FKZarzadzanieDowGlob podDotIODokSpr = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "210WDOM(D)");
            FKZarzadzanieDowGlob podDotIORozpDniaRazPozDokSpr = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "220WDOM(D)");
            FKZarzadzanieDowGlob podDotIOMj = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "230WDOM(D)");

            if (podDotIOMj.aktywny.Value)
            {
                // The later date wins and a tie returns dowodDtOp; e.g. Sp on day 10 and Op on day
                // 5 gives day 10.
                if (this.dowodDtSp > this.dowodDtOp)
                {
                    return this.dowodDtSp;
                }
                else
                {
                    return this.dowodDtOp;
                }
            }
            else
                if (podDotIORozpDnia.aktywny.Value)
                {
                    return this.dowodDtOp;
                }
                else
                    if (podDotIODokSpr.aktywny.Value)
                    {
                        return this.dowodDtSp;
                    }
                    else
                        if (podDotIORozpDniaRazPozDokSpr.aktywny.Value)
                        {
                            // The earlier date wins and a tie returns dowodDtOp; e.g. Sp on day 10
                            // and Op on day 5 gives day 5.
                            if (this.dowodDtSp < this.dowodDtOp)
                            {
                                return this.dowodDtSp;
                            }
                            else
                            {
                                return this.dowodDtOp;
                            }
                        }
                        else
                        {
                            return null;
                        }
        }

        /// <summary>
        /// Cost-side counterpart with its own priority: "320WDOM(D)" (earlier date), then
        /// "310WDOM(D)" (dowodDtSp), "300WDOM(D)" (dowodDtOp) and last "330WDOM(D)" (later date). A
        /// setting that DajObiekt returns as null is treated as inactive, and the result is null
        /// when none applies.
        /// </summary>
        private DateTime? DataObowiazkuDlaKosztu()
        {
            FKZarzadzanieDowGlob podDotWOrozpDnia = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "300WDOM(D)");
            FKZarzadzanieDowGlob podDotWODokSpr = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "310WDOM(D)");
            FKZarzadzanieDowGlob podDotWORozpDniaRazPozDokSpr = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "320WDOM(D)");
            FKZarzadzanieDowGlob podDotWODokSprRazDniaBadProsp = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "330WDOM(D)");

            if (podDotWORozpDniaRazPozDokSpr != null && podDotWORozpDniaRazPozDokSpr.aktywny.Value)
            {
                // The earlier date wins and a tie returns dowodDtOp.
                if (this.dowodDtSp < this.dowodDtOp)
                {
                    return this.dowodDtSp;
                }
                else
                {
                    return this.dowodDtOp;
                }
            }
            else
                if (podDotWODokSpr != null && podDotWODokSpr.aktywny.Value)
                {
                    return this.dowodDtSp;
                }
                else
                    if (podDotWOrozpDnia != null && podDotWOrozpDnia.aktywny.Value)
                    {
                        return this.dowodDtOp;
                    }
                    else
                        if (podDotWODokSprRazDniaBadProsp != null && podDotWODokSprRazDniaBadProsp.aktywny.Value)
                        {
                            // The later date wins and a tie returns dowodDtOp.
                            if (this.dowodDtSp > this.dowodDtOp)
                            {
                                return this.dowodDtSp;
                            }
                            else
                            {
                                return this.dowodDtOp;
                            }
                        }
                        else
                        {
                            return null;
                        }
        }

        /// <summary>
        /// Both sides are recomputed because every payment-day count is measured from the document
        /// date.
        /// </summary>
        private void dtpDataDok_ValueChanged(object sender, EventArgs e)
        {
            WyliczIloscDniZaplaty(StronaEnum.WN);
            WyliczIloscDniZaplaty(StronaEnum.MA);
        }

        /// <summary>
        /// Walks the chosen side's grid, skipping fixed header rows and rows not bound to data. A
        /// row without a payment date gets the document date, which gives 0 days. Otherwise the
        /// count is whole days from document date to payment date; e.g. document day 1 and payment
        /// day 15 gives 14, and a payment date before the document date gives a negative count.
        /// </summary>
        private void WyliczIloscDniZaplaty(StronaEnum strona)
        {
            DateTime data = this.dtpDataDok.Value.Date;

            // StronaEnum value 0 selects the WN grid; any other value selects the MA grid.
            Infra.Formy.InfraFlexGrid wybranyGrid = (((short)strona) == 0) ? this.dgRozrWN : this.dgRozrMA;

            for (int r = wybranyGrid.Rows.Fixed; r < wybranyGrid.Rows.Count; r++)
            {
                if (wybranyGrid.Rows[r].DataSource != null)
                {
                    DSDekrety.FKRDekretyRow fkr = (DSDekrety.FKRDekretyRow)((DataRowView)wybranyGrid.Rows[r].DataSource).Row;
                    if (fkr.IsDekretDtZaplatyNull())
                    {
                        fkr.DekretDtZaplaty = data;
                    }

                    // TimeSpan.Days keeps only whole days, and the result is cast to short.
                    fkr.DekretIloscDniZapl = (short)(fkr.DekretDtZaplaty - data).Days;
                }
            }
        }

        private void txtKontoWN_Enter(object sender, EventArgs e)
        {
            PokazOstrzezenieOUtracieRozliczenia("WN");
        }

        private void txtKontoMA_Enter(object sender, EventArgs e)
        {
            PokazOstrzezenieOUtracieRozliczenia("MA");
        }

        /// <summary>
        /// Lets the user pick documents to settle against the WN posting. When at least one pick is
        /// flagged DoRaportu, replaces the WN settlement rows with one row per flagged pick plus
        /// one more added row. Nothing happens without a WN account, and any exception is shown in
        /// an error box instead of propagating.
        /// </summary>
        private void btnWplatyWN_Click(object sender, EventArgs e)
        {
            try
            {
                this.aktywnyGrid = this.dgRozrWN;

                if (this.KontoWN == "")
                {
                    return;
                }

                // When an existing document is being edited and the WN settlement has changed,
                // stored settlements are looked up under both the current and the pre-renumbering
                // numbers of this posting. This lets a renumbered posting still find its old
                // entries; -1 is passed when przenumerowania is null or has no entry for it.
                if (modyfikacja == true && rozrWNZmiana == true)
                {
                    int aktualnyNrDekretu = nrDek;
                    int aktualnyNrPozycji = nrPoz;

                    int pierwotnyNrDekretu = -1;
                    int pierwotnyNrPozycji = -1;

                    var przenumerowanie = przenumerowania?.FirstOrDefault(p => p.aktualnyNrDekretu == aktualnyNrDekretu && p.aktualnyNrPozycji == aktualnyNrPozycji);
                    if (przenumerowanie != null)
                    {
                        pierwotnyNrDekretu = przenumerowanie.pierwotnyNrDekretu;
                        pierwotnyNrPozycji = przenumerowanie.pierwotnyNrPozycji;
                    }

                    if (FKRDekretyRozliczenia.CzySaRozliczeniaDekretu(this.dsObsDow.FKDowNag[0].OkresO, this.dsObsDow.FKDowNag[0].Rok, this.dsObsDow.FKDowNag[0].Mies,
                       this.dsObsDow.FKDowNag[0].DowodNr,
                       this.nrPoz, this.nrDek, pierwotnyNrPozycji, pierwotnyNrDekretu, "WN"))
                    {
                        // Declining the confirmation returns before any row or filter is touched.
                        if (Standardy.OknaDialogowe.QuestionSzablon("Spowoduje to usunięcie aktualnego rozrachunku i utworzenie go na nowo na podstawie wybranych dokumentów. Czy kontynuować?", "Uwaga", this) != System.Windows.Forms.DialogResult.Yes)
                        {
                            return;
                        }
                    }
                }

                // Currency defaults to PLN and is read from the settlement currency combo only
                // while the currency panel is shown.
                String wal = "PLN";
                if (this.pnlWalutaWN.Visible)
                {
                    wal = cmbSyWalutyWNRozl.Text;
                }

                // The amount comes from nudWartoscWN when it is visible, else from
                // nudWartoscWNRozl when kontoWN.walutowe is true, else from nudWartoscPLNWNTran; a
                // DB-null value counts as 0.
                decimal wartosc;
                if (this.nudWartoscWN.Visible)
                {
                    if (this.nudWartoscWN.ValueIsDbNull)
                    {
                        wartosc = 0;
                    }
                    else
                    {
                        wartosc = (decimal)this.nudWartoscWN.Value;
                    }
                }
                else
                    if (kontoWN.walutowe)
                    {
                        if (this.nudWartoscWNRozl.ValueIsDbNull)
                        {
                            wartosc = 0;
                        }
                        else
                        {
                            wartosc = (decimal)this.nudWartoscWNRozl.Value;
                        }
                    }
                    else
                    {
                        if (this.nudWartoscPLNWNTran.ValueIsDbNull)
                        {
                            wartosc = 0;
                        }
                        else
                        {
                            wartosc = (decimal)this.nudWartoscPLNWNTran.Value;
                        }
                    }

                // DataSet.Copy gives the chooser its own copy, so rows added here do not enter
                // dsDekrety. Each row of dsObsDow.FKRDekrety that is not deleted, belongs to the
                // current document header and is not yet in the copy under its full key is added
                // to it.
                DSDekrety dsDekretyClone = (DSDekrety)dsDekrety.Copy();

                foreach (DSFKObslugaDowodu.FKRDekretyRow fkrwn in dsObsDow.FKRDekrety.Rows)
                {
                    if (fkrwn.RowState != DataRowState.Deleted && fkrwn.OkresO == dsObsDow.FKDowNag[0].OkresO &&
                       fkrwn.Rok == dsObsDow.FKDowNag[0].Rok && fkrwn.Mies == dsObsDow.FKDowNag[0].Mies && fkrwn.DowodNr == dsObsDow.FKDowNag[0].DowodNr &&
                       dsDekretyClone.FKRDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretuZStronyNrPozycjiRozr(fkrwn.OkresO, fkrwn.Rok,
                       fkrwn.Mies,
                       fkrwn.DowodNr,
                       fkrwn.NrPozycjiKs,
                       fkrwn.NrDekretu,
                       fkrwn.ZStrony,
                       fkrwn.NrPozycjiRozr) == null)
                    {
                        // A row that throws while being added is skipped and the loop goes on with
                        // the next one.
                        try
                        {
                            DodajRDekretDoDataSeta(fkrwn, dsDekretyClone);
                        }
                        catch (Exception kk)
                        {
                            kk.ToString();
                        }
                    }
                }

                DataTable dt;

                // A non-negative amount opens the chooser in "ZO" mode with the amount rounded to
                // two places away from zero (12.345 becomes 12.35); a negative amount uses "NA"
                // and passes no amount.
                if (wartosc >= 0)
                {
                    dt = WyborDokumentow.CntrlWyborDokumentow.WybierzDokumenty(wal, this.okreso.okresO, "ZO", this.txtKontoWN.AnalitykaKoncowaSySlow, this.txtKontoWN.AnalitykaKoncowaSymbol, this, "Wybierz dokumenty", okreso, false, true, dsDekretyClone, this.cmbDekretDokNr.Text, this.txtTresc.Text, dsObsDow.FKDowNag[0].DowodTresc, "MA", NrDek, NrPoz, kwotaWN > 0, Math.Round(wartosc, 2, MidpointRounding.AwayFromZero), wal, (this.RKMA != '\0'));
                }
                else
                {
                    dt = WyborDokumentow.CntrlWyborDokumentow.WybierzDokumenty(wal, this.okreso.okresO, "NA", this.txtKontoWN.AnalitykaKoncowaSySlow, this.txtKontoWN.AnalitykaKoncowaSymbol, this, "Wybierz dokumenty", okreso, false, true, dsDekretyClone, this.cmbDekretDokNr.Text, this.txtTresc.Text, dsObsDow.FKDowNag[0].DowodTresc, "MA", NrDek, NrPoz, kwotaWN > 0, null, wal, (this.RKMA != '\0'));
                }

                // A null table means there was nothing to pick, so the method stops after telling
                // the user.
                if (dt == null)
                {
                    Standardy.OknaDialogowe.AsteriskSzablon("Brak dokumentów do wyboru", "Brak dokumentów", this);
                    return;
                }
                this.aktywnyGrid = this.dgRozrWN;
                // Each binding source is filtered to its own side before any rows are rebuilt.
                this.bdsRDekretyWN.Filter = "ZStrony='WN'";
                this.bdsRDekretyMA.Filter = "ZStrony='MA'";

                // Only the DoRaportu flags decide whether the grid changes; if no picked row is
                // flagged, the settlement rows are left as they were.
                bool raporty = false;
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    if (Boolean.Parse(dt.Rows[r]["DoRaportu"].ToString()))
                    {
                        raporty = true;
                        break;
                    }
                }

                if (raporty)
                {
                    // The settlement code and payment date are taken from the grid's last row
                    // before it is cleared and are copied onto every rebuilt row.
                    string syRozrachTran = this.dgRozrWN[this.dgRozrWN.Rows.Count - 1, "SyRozrachTran"].ToString();
                    DateTime dekretDtZaplaty = (DateTime)this.dgRozrWN[this.dgRozrWN.Rows.Count - 1, "DekretDtZaplaty"];

                    // Rows are removed from the end so each removal does not shift the indexes
                    // still to visit; each row's settlement is zeroed through its grid index
                    // before the row goes. AcceptChanges then commits the removals in
                    // dsDekrety.FKRDekrety.
                    for (int r = bdsRDekretyWN.Count - 1; r >= 0; r--)
                    {
                        int index = aktywnyGrid.Rows.Cast<C1.Win.C1FlexGrid.Row>().FirstIndexOf(x => x.DataSource == this.bdsRDekretyWN[r]);
                        WyzerujRozliczenie(index);
                        this.bdsRDekretyWN.RemoveAt(r);
                    }

                    this.dsDekrety.FKRDekrety.AcceptChanges();

                    this.aktywnyGrid = this.dgRozrWN;
                    for (int r = 0; r < dt.Rows.Count; r++)
                    {
                        if (dt.Rows[r]["DoRaportu"].ToString() == bool.TrueString)
                        {
                            // Each flagged pick adds a grid row whose rate fields are read back to
                            // convert the picked amount. SaldoRozlWN is Kwota × KursRozl ÷
                            // KursJednPrzelRozl rounded to two places; e.g. 100 at rate 4.25 per
                            // unit 1 gives 425.00. SaldoRozlWalWN gets the rounded Kwota only when
                            // RKWN is the null char, otherwise 0.
                            this.btnAddRow_Click(null, null);
                            decimal kurs = (decimal)this.dgRozrWN[this.dgRozrWN.Rows.Count - 1, "KursRozl"];
                            decimal kursPrzel = (short)this.dgRozrWN[this.dgRozrWN.Rows.Count - 1, "KursJednPrzelRozl"];
                            this.dgRozrWN[this.dgRozrWN.Rows.Count - 1, "NrPary"] = dt.Rows[r]["NrPary"];
                            this.dgRozrWN[this.dgRozrWN.Rows.Count - 1, "SaldoRozlWalWN"] = (this.RKWN == '\0') ? Math.Round((decimal)dt.Rows[r]["Kwota"], 2, MidpointRounding.AwayFromZero) : 0;
                            this.dgRozrWN[this.dgRozrWN.Rows.Count - 1, "SaldoRozlWN"] = Math.Round((decimal)(dt.Rows[r]["Kwota"]) * kurs / kursPrzel, 2, MidpointRounding.AwayFromZero);
                            this.dgRozrWN[this.dgRozrWN.Rows.Count - 1, "SyRozrachTran"] = syRozrachTran;
                            this.dgRozrWN[this.dgRozrWN.Rows.Count - 1, "DekretDtZaplaty"] = dekretDtZaplaty;
                            this.dgRozrWN[this.dgRozrWN.Rows.Count - 1, "DekretTermZapl"] = dekretDtZaplaty;
                        }
                    }

                    // One more row is appended after the rebuilt ones and payment days are
                    // recomputed for WN. rozrWNZmiana is set so that a later call while editing
                    // checks again for stored settlements and may ask for confirmation.
                    this.btnAddRow_Click(null, null);
                    this.WyliczIloscDniZaplaty(StronaEnum.WN);
                    this.rozrWNZmiana = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
