/*
 * Handles part of a decree entry form: adding a decree text, filling the balance grid, copying
 * settlement rows into the form's dataset, and reacting to changes of the debit (WN) account and
 * of the WN and MA amounts. The change handlers share the fields kwotaWN/kwotaMA, kontoWN/kontoMA
 * and aktywnyGrid. Before each new amount or account takes effect, they pass the old amount,
 * negated, to AktualizujRozrachWN/MA. They then rebuild the settlement panel for the account and
 * call UstawSaldo last, so the balance grid reflects the state just set. UstawRozrachunek relies
 * on NrPoz and NrDek already naming the current decree.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.XInfra;
using C1.Win.C1List;
using System.Data.OleDb;
using Infra.Standardy;
using Infra;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using C1.Win.C1Report;
using C1.Win.C1Input;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.XInfra.KontrolkaKonto;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow {
    public partial class FrmDekrety : Form {
        /// <summary>
        /// Looks up the typed text in the register's text group and either warns, creates it or
        /// updates it, so the same text is never added twice to the group.
        /// </summary>
        private void btnDopiszTresc_Click(object sender, EventArgs e) {
            string grupa = ObsDokFunkcje.FUNTresciDowoduGrupaTresci(rejestr);
            FKTresciDekrety tresc = FKTresciDekrety.DajObiekt(grupa,txtTresc.Text);
            // An existing entry already marked with trescDekret blocks the save. An existing entry
            // without that flag is updated further down instead of being duplicated.
            if (tresc != null && tresc.trescDekret.Value) {
                OknaDialogowe.AsteriskSzablon("Podana treść już istnieje", "Uwaga");
                return;
            } 
            if (tresc == null) {
                // No entry exists yet, so a new one is built from the typed text, the current
                // user's login and the current time, then passed to DopiszTresc.
                tresc = new FKTresciDekrety(grupa, txtTresc.Text, "", false, true, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                try {
                    cntrl.DopiszTresc(tresc);
                    MessageBox.Show("Treść zapisana");
                } catch (Exception ex) {
                    OknaDialogowe.DodawanieNiePowiodloSie(this,ex);
                }
            } else {
                // The entry exists for the group but is not flagged for decrees, so only the flag
                // is raised and the row is saved through ZmienTresc.
                tresc.trescDekret = true;
                try {
                    cntrl.ZmienTresc(tresc);
                    MessageBox.Show("Treść zapisana");
                } catch (Exception ex) {
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                }
            }
        }

        /// <summary>
        /// Rebuilds the Bilans table with three rows in fixed order: the WN account, the MA account
        /// and a summary row for the document. The strona argument is not read.
        /// </summary>
        private void UstawSaldo(string strona) {
            dsDekrety.Bilans.Clear();
            if(!waluta) {
                dgBilans.Cols["Opis"].Caption = "Obroty konta do miesiąca " + okres.mies.ToString() + "/" + okres.rok.ToString();
                // An empty or invalid account still gets a row with zero turnover and balance, so
                // the account rows always stay first and second.
                if(txtKontoWN.Text  != "" && txtKontoWN._IsOk()) {
                    ObsDokFunkcje.WNMA salda = ObsDokFunkcje.FUNWyliczSaldo(txtKontoWN.Text, okres);
                    dsDekrety.Bilans.AddBilansRow(txtKontoWN.Text, "PLN", ObsDokFunkcje.FUNWyliczObrotyWN(txtKontoWN.Text, okres), ObsDokFunkcje.FUNWyliczObrotyMA(txtKontoWN.Text, okres), salda.wn, salda.ma);
                } else {
                    dsDekrety.Bilans.AddBilansRow("", "PLN", 0, 0, 0, 0);
                }
                if(txtKontoMA.Text != "" && txtKontoMA._IsOk()) {
                    ObsDokFunkcje.WNMA salda = ObsDokFunkcje.FUNWyliczSaldo(txtKontoMA.Text, okres);
                    dsDekrety.Bilans.AddBilansRow(txtKontoMA.Text, "PLN", ObsDokFunkcje.FUNWyliczObrotyWN(txtKontoMA.Text, okres), ObsDokFunkcje.FUNWyliczObrotyMA(txtKontoMA.Text, okres), salda.wn, salda.ma);
                } else {
                    dsDekrety.Bilans.AddBilansRow("", "PLN", 0, 0, 0, 0);
                }
            } else {
                dgBilans.Cols["Opis"].Caption = "Obroty konta do miesiąca " + okres.mies.ToString() + "/" + okres.rok.ToString();
                // In currency mode, the turnover and balance are computed in the side's currency
                // code (syWalWN or syWalMA) instead of PLN.
                if(txtKontoWN.Text  != "" && txtKontoWN._IsOk()) {
                    ObsDokFunkcje.WNMA salda = ObsDokFunkcje.FUNWyliczSaldoWal(txtKontoWN.Text, okres, syWalWN);
                    dsDekrety.Bilans.AddBilansRow(txtKontoWN.Text, syWalWN, ObsDokFunkcje.FUNWyliczObrotyWalWN(txtKontoWN.Text, okres, syWalWN), ObsDokFunkcje.FUNWyliczObrotyWalMA(txtKontoWN.Text, okres, syWalWN), salda.wn, salda.ma);
                } else {
                    dsDekrety.Bilans.AddBilansRow("", syWalWN, 0, 0, 0, 0);
                }
                if(txtKontoMA.Text != "" && txtKontoMA._IsOk()) {
                    ObsDokFunkcje.WNMA salda = ObsDokFunkcje.FUNWyliczSaldoWal(txtKontoMA.Text, okres, syWalMA);
                    dsDekrety.Bilans.AddBilansRow(txtKontoMA.Text, syWalMA, ObsDokFunkcje.FUNWyliczObrotyWalWN(txtKontoMA.Text, okres, syWalMA), ObsDokFunkcje.FUNWyliczObrotyWalMA(txtKontoMA.Text, okres, syWalMA), salda.wn, salda.ma);
                } else {
                    dsDekrety.Bilans.AddBilansRow("", syWalMA, 0, 0, 0, 0);
                }
            }
            decimal procWN, procMA;
            decimal saldoWN, saldoMA;
            procWN = 0;
            procMA = 0;
            // The decree amount counts toward the document totals only for accounts of type "B".
            // For other accounts the sum covers the document's existing turnover alone.
            if(kontoWN != null && kontoWN.tpKonta == "B") {
                procWN = sumaObWNDowodu + kwotaWN;
            } else {
                procWN = sumaObWNDowodu;
            }
            if(kontoMA != null && kontoMA.tpKonta == "B") {
                procMA = sumaObMADowodu + kwotaMA;
            } else {
                procMA = sumaObMADowodu;
            }
#region WN/MA

            // The difference goes to the larger side and the other side is zero. For example,
            // procWN 150 and procMA 100 give saldoWN 50 and saldoMA 0, while 100 against 150 give
            // saldoMA 50.
            if(procWN - procMA >= 0) {
                saldoWN = Math.Abs(procWN - procMA);
                saldoMA = 0;
            } else {
                saldoMA = Math.Abs(procWN - procMA);
                saldoWN = 0;
            }

            // The summary row is rounded to 2 places, with midpoints rounded away from zero, so
            // 10.005 shows as 10.01 and -10.005 as -10.01.
            dsDekrety.Bilans.AddBilansRow("Bilans dowodu z kwotą dekretu", "PLN", Math.Round(procWN, 2, MidpointRounding.AwayFromZero), Math.Round(procMA, 2, MidpointRounding.AwayFromZero), Math.Round(saldoWN, 2, MidpointRounding.AwayFromZero), Math.Round(saldoMA, 2, MidpointRounding.AwayFromZero));
            // The summary row was added last, so the last grid row receives the "Fixed" style that
            // sets it apart from the account rows.
            dgBilans.Rows[dgBilans.Rows.Count - 1].Style = dgBilans.Styles["Fixed"];
#endregion 
        }

        /// <summary>
        /// Refills the form's settlement rows with the rows of the document dataset that belong to
        /// the current document header and to decree NrDek at position NrPoz.
        /// </summary>
        private void UstawRozrachunek() {
            // The flag is true only while the table is cleared and is reset before any row is
            // added.
            blokadaZdarzeniaAfterRowColChange = true;
            dsDekrety.FKRDekrety.Clear();
            blokadaZdarzeniaAfterRowColChange = false;
            
            foreach(DSFKObslugaDowodu.FKRDekretyRow rRowOld in dsObsDow.FKRDekrety.Rows) {
                // Deleted rows are skipped first, because reading their columns throws. The
                // remaining rows must match all key columns of the first header row and both
                // decree numbers.
                if(
                    rRowOld.RowState != DataRowState.Deleted 
                    && rRowOld.OkresO == dsObsDow.FKDowNag[0].OkresO
                    && rRowOld.Rok == dsObsDow.FKDowNag[0].Rok
                    && rRowOld.Mies == dsObsDow.FKDowNag[0].Mies
                    && rRowOld.DowodNr == dsObsDow.FKDowNag[0].DowodNr
                    && rRowOld.NrPozycjiKs == NrPoz
                    && rRowOld.NrDekretu == NrDek
                    ) {
                        // A row that fails to copy is dropped silently, and the loop moves on to
                        // the next one.
                        try {
                            DodajRDekretDoDataSeta(rRowOld, dsDekrety);
                        } catch(Exception) {
                        }
                }
            }
        }

        /// <summary>
        /// Copies one settlement row into the target dataset and fetches the settled amounts (PLN
        /// and currency, WN and MA) from FKRDekretyRozliczenia.
        /// </summary>
        private void DodajRDekretDoDataSeta(DSFKObslugaDowodu.FKRDekretyRow rrow, DSDekrety dataSet) {
            int aktualnyNrDekretu = rrow.NrDekretu;
            int aktualnyNrPozycji = rrow.NrPozycjiKs;
            // The value -1 is passed as the original number whenever the form is not modifying a
            // decree or no renumbering entry matches.
            int pierwotnyNrDekretu = -1;
            int pierwotnyNrPozycji = -1;
            if(modyfikacja) {
                // In modification mode, the current decree and position numbers are mapped back to
                // their original numbers through the first matching renumbering entry. A null
                // przenumerowania list simply yields no match.
                PrzenumerowanieDekretu przenumerowanie = przenumerowania?.Where(p => p.aktualnyNrDekretu == aktualnyNrDekretu && p.aktualnyNrPozycji == aktualnyNrPozycji).FirstOrDefault();
                if(przenumerowanie != null) {
                    pierwotnyNrDekretu = przenumerowanie.pierwotnyNrDekretu;
                    pierwotnyNrPozycji = przenumerowanie.pierwotnyNrPozycji;
                }
            }    
                // A null payment due date or payment date is added as today and then replaced by
                // the blocks below: by the other date, or by null when both are missing.
                DSDekrety.FKRDekretyRow rRow = dataSet.FKRDekrety.AddFKRDekretyRow(rrow.OkresO, rrow.Rok, rrow.Mies, rrow.DowodNr, rrow.NrPozycjiKs, rrow.NrDekretu, rrow.ZStrony, rrow.NrPozycjiRozr, rrow.RodzOperRozr, rrow.StatusR, rrow.SaldoRozlWN,FKRDekretyRozliczenia.DajRozliczenieRDekretuPLNWN(rrow.OkresO,rrow.Rok,rrow.Mies,rrow.DowodNr,rrow.NrPozycjiKs,rrow.NrDekretu,pierwotnyNrPozycji,pierwotnyNrDekretu,rrow.ZStrony,rrow.NrPozycjiRozr), rrow.SaldoRozlMA,FKRDekretyRozliczenia.DajRozliczenieRDekretuPLNMA(rrow.OkresO, rrow.Rok, rrow.Mies, rrow.DowodNr, rrow.NrPozycjiKs, rrow.NrDekretu,pierwotnyNrPozycji,pierwotnyNrDekretu,rrow.ZStrony,rrow.NrPozycjiRozr), rrow.SaldoRozlWalWN,FKRDekretyRozliczenia.DajRozliczenieRDekretuWalWN(rrow.OkresO,rrow.Rok,rrow.Mies,rrow.DowodNr,rrow.NrPozycjiKs,rrow.NrDekretu,pierwotnyNrPozycji,pierwotnyNrDekretu,rrow.ZStrony,rrow.NrPozycjiRozr), rrow.SaldoRozlWalMA, FKRDekretyRozliczenia.DajRozliczenieRDekretuWalMA(rrow.OkresO, rrow.Rok, rrow.Mies, rrow.DowodNr, rrow.NrPozycjiKs, rrow.NrDekretu,pierwotnyNrPozycji,pierwotnyNrDekretu,rrow.ZStrony,rrow.NrPozycjiRozr), rrow.StatusWalR, rrow.SyWalRozl, rrow.KursRozl, rrow.KursJednPrzelRozl, DateTime.Today, 0, "", rrow.TKursuNz, rrow.SyRozrachTran, rrow.NrPary, rrow.NrParyArchiwum, rrow.RozlZatwierdzone, rrow.IsDekretTermZaplNull() ? DateTime.Today : rrow.DekretTermZapl, rrow.DekretIloscDniZapl, rrow.IsDekretDtZaplatyNull() ? DateTime.Today : rrow.DekretDtZaplaty, rrow.RKursowa, rrow.WskNotyOds, rrow.NrNoty, rrow.WskPrzelewu, rrow.NrPrzelewu, rrow.Archiwum, rrow.OstatnieKonto, DateTime.Today, rrow.OstatniOkresO, rrow.KontoDataDo, rrow.OperZaloz, rrow.DataCzasZaloz, rrow.Oper, rrow.DataCzas);
                // The copy gets a value in this column at creation. It is set to null here when
                // the source has none, so a missing date stays missing.
                if(rrow.IsDataKursuRozlNull()) {
                    rRow.SetDataKursuRozlNull();
                }
                if(rrow.IsDekretTermZaplNull()) {
                    try {
                        rRow.DekretTermZapl = rrow.DekretDtZaplaty;
                    } catch {
                        rRow.SetDekretTermZaplNull();
                    }
                }
                // TKursuOkresO and TKursuBank are copied after the row exists. A failed assignment
                // leaves the column null instead of aborting the copy.
                if(!rrow.IsTKursuOkresONull()) {
                    try {
                        rRow.TKursuOkresO = rrow.TKursuOkresO;
                    } catch {
                        rRow.SetTKursuOkresONull();
                    }
                } else {
                    rRow.SetTKursuOkresONull();
                }
                if(!rrow.IsTKursuBankNull()) {
                    try {
                        rRow.TKursuBank = rrow.TKursuBank;
                    } catch {
                        rRow.SetTKursuBankNull();
                    }
                } else {
                    rRow.SetTKursuBankNull();
                }
                if(rrow.IsDekretDtZaplatyNull()) {
                    try {    
                        rRow.DekretDtZaplaty = rrow.DekretTermZapl;
                    } catch {
                        rRow.SetDekretDtZaplatyNull();
                    }
                }
                // The copy gets a value in this column at creation. It is set to null here when
                // the source has none.
                if(rrow.IsArchiwumDataOdNull()) {
                    rRow.SetArchiwumDataOdNull();
                }
        }

        /// <summary>
        /// Shows the position and decree numbers, zero-padded to the widths held in parameters p10
        /// and p20. For example, NrPoz 3 with width 3 and NrDek 12 with width 2 give "003/12".
        /// </summary>
        private void UstawNrDekNrPoz() {
            try {
                lblNrDek.Text = NrPoz.ToString().PadLeft(int.Parse(p10.tekstParam), '0') + "/" + NrDek.ToString().PadLeft(int.Parse(p20.tekstParam), '0');
            } catch {
                // A parameter that does not parse as a number, or any other failure, leaves the
                // label empty.
                lblNrDek.Text = "";
            }
        }

        /// <summary>
        /// Applies a new WN amount. A previously done settlement (ostWN) is reset first. The
        /// balance is then recomputed even when the field value is invalid.
        /// </summary>
        private void nudWartoscWN_ValueChanged(object sender, EventArgs e) {
            if(ostWN) {
                aktywnyGrid = dgRozrWN;
                WyzerujRozliczenie(-1);
            }
            aktywnyGrid = dgRozrWN;
            if(nudWartoscWN._IsOk()) {
                // AktualizujRozrachWN is called twice: first with the old amount negated, then
                // with the new one. For example, a change from 100 to 120 passes -100, then 120.
                kwotaWN = -kwotaWN;
                AktualizujRozrachWN();
                kwotaWN = (decimal)nudWartoscWN.Value;
                AktualizujRozrachWN();
                ClearDGRdekretyWN(true);
                // A document header flagged BzBo never shows the settlement panel. Otherwise the
                // panel follows the current account.
                if(dsObsDow.FKDowNag[0].BzBo) {
                    pnlRozrachunekWN.Visible = false;
                } else {
                    UstawPanelRozrachunekWN(kontoWN);
                }
            }
            UstawSaldo("WN");
        }

        /// <summary>
        /// Mirrors the WN amount handler for the MA side, using the MA grid, amount, panel and
        /// account.
        /// </summary>
        private void nudWartoscMA_ValueChanged(object sender, EventArgs e) {
            if(ostMA) {
                aktywnyGrid = dgRozrMA;
                WyzerujRozliczenie(-1);
            }
            aktywnyGrid = dgRozrMA;
            if(nudWartoscMA._IsOk()) {
                // As on the WN side, the old MA amount is passed negated before the new one is set
                // and passed again.
                kwotaMA = -kwotaMA;
                AktualizujRozrachMA();
                kwotaMA = (decimal)nudWartoscMA.Value;
                AktualizujRozrachMA();
                ClearDGRdekretyMA(true);
                if(dsObsDow.FKDowNag[0].BzBo) {
                    pnlRozrachunekMA.Visible = false;
                } else {
                    UstawPanelRozrachunekMA(kontoMA);
                }
            }
            UstawSaldo("MA");
        }

        private void cmbGridSyWalutyWN_BtnSzukajClick(object sender, EventArgs e) {

        }

        /// <summary>
        /// Converts the position field's value through its string form into NrPoz, so the field
        /// must hold a whole number.
        /// </summary>
        private void nudPozycja_ValueChanged(object sender, EventArgs e) {
            NrPoz = int.Parse(nudPozycja.Value.ToString());
        }

        /// <summary>
        /// Reacts to a new WN account. The old amount is taken off the previous account, kontoWN is
        /// reset, and the new account is looked up and validated. The tax, rate and amount controls
        /// and the settlement panel are then set for it. Any failure ends in the catch, which hides
        /// or disables those controls.
        /// </summary>
        private void txtKontoWN_TextChanged(object sender, EventArgs e) {
            if(ostWN) {
                aktywnyGrid = dgRozrWN;
                WyzerujRozliczenie(-1);
            }
            // With the PLN amount field visible, the amount is passed negated and then restored,
            // so the same amount carries over to the new account.
            if(nudWartoscWN.Visible) {
                kwotaWN = -kwotaWN;
                AktualizujRozrachWN();
                kwotaWN = -kwotaWN;
            } else if(PnlWalutaWNVisible) {
                kwotaWN = -kwotaWN;
                kwotaWNWal = -kwotaWNWal;
                AktualizujRozrachWN();
                AktualizujRozrachWNWal();
                kwotaWN = 0;
                kwotaWNWal = 0;
            }
            ilWierszyWN = 0;
            kontoWN = null;
            try {
                // An invalid account is turned into an exception, which sends control to the catch
                // that hides the amount and settlement controls.
                if(!txtKontoWN._IsOk()) {
                    throw new Exception();
                }

                XTPKOpis konto = XTPKOpis.DajObiekt(okreso.okresO, txtKontoWN.Konto);
                // An account missing from the descriptor list is saved through the account control
                // and then looked up once more. If it is still missing, the property reads below
                // throw into the catch.
                if(konto == null) {
                    try {
                    txtKontoWN.ZapiszKonta();
                    } catch (Exception) {
                        throw;
                    }
                    konto = XTPKOpis.DajObiekt(okreso.okresO, txtKontoWN.Konto);
                }
                kontoWN = konto;
                // A currency account in a register with a currency code preselects that code for
                // both the settlement and the transaction currency.
                if(kontoWN.walutowe && rejestr.syWaluty != null && rejestr.syWaluty != "") {
                    cmbSyWalutyWNRozl.Text = rejestr.syWaluty;
                    cmbSyWalutyWNTran.Text = rejestr.syWaluty;
                }

                dtpDataObPodWN_VisibleChanged(null, null);
                kthWN = ObsDokFunkcje.FUNUstalKontrahentaDlaKonta(txtKontoWN.Text, okres);
                if(konto == null) {
                    try {
                    txtKontoWN.ZapiszKonta();
                    } catch (Exception) {
                        throw;
                    }
                    konto = XTPKOpis.DajObiekt(okreso.okresO, txtKontoWN.Konto);
                }
                // Account file 'P' preselects the first tax option and 'N' the second. Both make
                // the tax date visible and required. Any other value hides them and drops the
                // requirement.
                switch(konto.kartotekaRozr) {
                    case 'P':
                        cmbPodatekWN.Visible = true;
                        lblCmbPodatekWN.Visible = true;
                        cmbPodatekWN.Enabled = true;
                        cmbPodatekWN.SelectedIndex = 0;

                        dtpDataObPodWN.Visible = true;
                        lblDtpDataObPodWN.Visible = true;
                        dtpDataObPodWN.Enabled = true;
                        dtpDataObPodWN._Wymagane = true;
                        break;
                    case 'N':
                        cmbPodatekWN.Visible = true;
                        lblCmbPodatekWN.Visible = true;
                        cmbPodatekWN.Enabled = true;
                        cmbPodatekWN.SelectedIndex = 1;

                        dtpDataObPodWN.Visible = true;
                        lblDtpDataObPodWN.Visible = true;
                        dtpDataObPodWN.Enabled = true;
                        dtpDataObPodWN._Wymagane = true;
                        break;
                    default:
                        cmbPodatekWN.Visible = false;
                        lblCmbPodatekWN.Visible = false;
                        cmbPodatekWN.Enabled = false;

                        dtpDataObPodWN.Visible = false;
                        lblDtpDataObPodWN.Visible = false;
                        dtpDataObPodWN.Enabled =false;
                        dtpDataObPodWN._Wymagane = false;
                        break;
                }
                // A currency account enables the rate combo at its first entry. A PLN account
                // hides the currency panel and shows the plain amount field instead.
                if(konto.walutowe) {
                    cmbRKWN.Visible = true;
                    lblCmbRKWN.Visible = true;
                    cmbRKWN.Enabled = true;
                    cmbRKWN.SelectedIndex = 0;
                } else {
                    cmbRKWN.SelectedIndex = -1;
                    cmbRKWN.Enabled = false;
                    cmbRKWN.Visible = false;
                    lblCmbRKWN.Visible = false;
                    PnlWalutaWNVisible = false;
                    nudWartoscWN.Visible = true;
                    // When a decree is being modified and the field still reads 0, the stored WN
                    // amount of the decree found by its full key is loaded. If no such decree
                    // exists, the resulting exception lands in the catch.
                    if(modyfikacja) {
                        DSFKObslugaDowodu.FKDekretyRow dekret = dsObsDow.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(
                            (short)okres.okresO, (short)okres.rok, (short)okres.mies, dsObsDow.FKDowNag[0].DowodNr, (short)nrPoz, (short)nrDek);
                        if((decimal)nudWartoscWN.Value == 0) {
                            nudWartoscWN.Value = dekret.DekretKwotaWN;
                        }
                    }
                    lblWartoscWN.Visible = true;
                    AktualizujRozrachWN();
                }
                if(dsObsDow.FKDowNag[0].BzBo) {
                    pnlRozrachunekWN.Visible = false;
                } else {
                    UstawPanelRozrachunekWN(konto);
                }
            } catch(Exception) {
                // Leaves the side with no usable amount or settlement input until a valid account
                // is entered.
                cmbPodatekWN.Enabled = false;
                cmbPodatekWN.SelectedIndex = -1;
                cmbRKWN.SelectedIndex = -1;
                cmbRKWN.Enabled = false;
                PnlWalutaWNVisible = false;
                nudWartoscWN.Visible = false;
                lblWartoscWN.Visible = false;
                pnlRozrachunekWN.Visible = false;
            }
            UstawSaldo("WN");
            try {
                // When the account control's tab flag is set, focus moves to the rate combo if it
                // is enabled, otherwise to the amount field. Focus errors are ignored.
                if(txtKontoWN.tab) {
                    if(cmbRKWN.Enabled) {
                        cmbRKWN.Select();
                    } else {
                        nudWartoscWN.Select();
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Chooses what the WN settlement panel shows for an account. A settlement account of kind
        /// 'R', or a currency settlement account, shows the panel with the bank and table fields. A
        /// currency account without settlement hides them. Any other account only hides the panel.
        /// </summary>
        private void UstawPanelRozrachunekWN(XTPKOpis konto) {
            if(konto.rozrachunkowe && konto.rodzRozrach == 'R') {
                pnlRozrachunekWN.Visible = true;
                lblTxtBankRozlWN.Visible = true;
                txtBankRozlWN.Visible = true;
                lblTxtNazwaBankuRozlWN.Visible = true;
                lblTxtBankRozlWN.Visible = true;
                txtBankRozlWN.Visible = true;
                txtNazwaBankuRozlWN.Visible = true;
                lblTxtTabRozlWN.Visible = true;
                txtTabRozlWN.Visible = true;
                btnClearRozlWN.Visible = true;
                // For the first two cases and for a currency account without settlement, an empty
                // settlement list gets one starting row. aktywnyGrid is pointed at the WN grid
                // before the shared add-row handler runs. Errors from that handler are ignored.
                if(bdsRDekretyWN.Count == 0) {
                    aktywnyGrid = dgRozrWN;
                    try {
                        btnAddRow_Click(null, null);
                    } catch {
                    }
                }
            } else if(konto.walutowe) {
                if(konto.rozrachunkowe) {
                    pnlRozrachunekWN.Visible = true;
                    lblTxtBankRozlWN.Visible = true;
                    txtBankRozlWN.Visible = true;
                    lblTxtNazwaBankuRozlWN.Visible = true;
                    lblTxtBankRozlWN.Visible = true;
                    txtBankRozlWN.Visible = true;
                    txtNazwaBankuRozlWN.Visible = true;
                    lblTxtTabRozlWN.Visible = true;
                    txtTabRozlWN.Visible = true;
                    btnClearRozlWN.Visible = true;
                    if(bdsRDekretyWN.Count == 0) {
                        aktywnyGrid = dgRozrWN;
                        try {
                            btnAddRow_Click(null, null);
                        } catch {
                        }
                    }
                } else {
                    pnlRozrachunekWN.Visible = false;
                    lblTxtBankRozlWN.Visible = false;
                    txtBankRozlWN.Visible = false;
                    lblTxtNazwaBankuRozlWN.Visible = false;
                    lblTxtBankRozlWN.Visible = false;
                    txtBankRozlWN.Visible = false;
                    txtNazwaBankuRozlWN.Visible = false;
                    lblTxtTabRozlWN.Visible = false;
                    txtTabRozlWN.Visible = false;
                    btnClearRozlWN.Visible = false;
                    if(bdsRDekretyWN.Count == 0) {
                        aktywnyGrid = dgRozrWN;
                        try {
                            btnAddRow_Click(null, null);
                        } catch {
                        }
                    }
                }
            } else {
                pnlRozrachunekWN.Visible = false;
            }
        }

        /// <summary>
        /// Mirrors UstawPanelRozrachunekWN for the MA side, using the MA panel, fields, row list
        /// and grid.
        /// </summary>
        private void UstawPanelRozrachunekMA(XTPKOpis konto) {
            if(konto.rozrachunkowe && konto.rodzRozrach == 'R') {
                pnlRozrachunekMA.Visible = true;
                lblTxtBankRozlMA.Visible = true;
                txtBankRozlMA.Visible = true;
                lblTxtNazwaBankuRozlMA.Visible = true;
                lblTxtBankRozlMA.Visible = true;
                txtBankRozlMA.Visible = true;
                txtNazwaBankuRozlMA.Visible = true;
                lblTxtTabRozlMA.Visible = true;
                txtTabRozlMA.Visible = true;
                btnClearRozlMA.Visible = true;
                if(bdsRDekretyMA.Count == 0) {
                    aktywnyGrid = dgRozrMA;
                    try {
                        btnAddRow_Click(null, null);
                    } catch {
                    }
                }
            } else if(konto.walutowe) {
                if(konto.rozrachunkowe) {
                    pnlRozrachunekMA.Visible = true;
                    lblTxtBankRozlMA.Visible = true;
                    txtBankRozlMA.Visible = true;
                    lblTxtNazwaBankuRozlMA.Visible = true;
                    lblTxtBankRozlMA.Visible = true;
                    txtBankRozlMA.Visible = true;
                    txtNazwaBankuRozlMA.Visible = true;
                    lblTxtTabRozlMA.Visible = true;
                    txtTabRozlMA.Visible = true;
                    btnClearRozlMA.Visible = true;
                    if(bdsRDekretyMA.Count == 0) {
                        aktywnyGrid = dgRozrMA;
                        try {
                            btnAddRow_Click(null, null);
                        } catch {
                        }
                    }
                } else {
                    pnlRozrachunekMA.Visible = false;
                    lblTxtBankRozlMA.Visible = false;
                    txtBankRozlMA.Visible = false;
                    lblTxtNazwaBankuRozlMA.Visible = false;
                    lblTxtBankRozlMA.Visible = false;
                    txtBankRozlMA.Visible = false;
                    txtNazwaBankuRozlMA.Visible = false;
                    lblTxtTabRozlMA.Visible = false;
                    txtTabRozlMA.Visible = false;
                    btnClearRozlMA.Visible = false;
                    // A currency account without settlement still gets one starting row when its
                    // MA list is empty, even though the panel stays hidden.
                    if(bdsRDekretyMA.Count == 0) {
                        aktywnyGrid = dgRozrMA;
                        try {
                            btnAddRow_Click(null, null);
                        } catch {
                        }
                    }
                }
            } else {
                pnlRozrachunekMA.Visible = false;
            }
        }
    }
}
