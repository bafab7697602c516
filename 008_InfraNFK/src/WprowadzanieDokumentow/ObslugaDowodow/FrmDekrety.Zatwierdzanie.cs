/*
 * Finishes the entry-editing form: the cancel button closes it flagged as cancelled, while OK
 * either discards pending changes (when the cancel button is disabled) or validates the input and
 * writes one entry row, plus an optional currency row, into the document dataset dsObsDow. Saving
 * runs in a fixed order: accept pending changes, check settlement discrepancies, validate
 * controls, require an account, confirm a zero entry, free the entry's key, build the new row,
 * then copy the settlement rows from the WN and MA grids into FKRDekrety through WypelnijRDekrety.
 * Form fields carry the shared state: cancel and ret hold the result, zatwierdzanie and
 * liczkontrolki are raised around validation and saving, and przenumerowania tracks where
 * renumbered rows now sit.
 */
namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    #region
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Infra.Bezpieczenstwo;
    using Infra.NFK.WprowadzanieDokumentow;
    using Infra.NFK.WprowadzanieDokumentow.Funkcje;
    using Infra.Standardy;
    using Infra.XInfra;
    using Infra.XInfra.KontrolkaKonto;
    using C1.Win.C1List;
    using Infra.Formy;
    #endregion

    /// <summary>
    /// Formatka obsługi dekretów BO, KO
    /// </summary>
    public partial class FrmDekrety : System.Windows.Forms.Form
    {
        #region

        private void dtpPlatnoscWN_ValueChanged(object sender, System.EventArgs e)
        {
        }

        private void dtpPlatnoscMA_ValueChanged(object sender, System.EventArgs e)
        {
        }

        private void nudIlDniWN__CustomValidation(object sender, CustomValidationEventArgs e)
        {
        }

        private void nudIlDniMA__CustomValidation(object sender, CustomValidationEventArgs e)
        {
        }

        private void dtpPlatnoscWN__CustomValidation(object sender, CustomValidationEventArgs e)
        {
        }

        private void dtpPlatnoscMA__CustomValidation(object sender, CustomValidationEventArgs e)
        {
        }
        #endregion
        #region

        private void btnAnuluj_Click(object sender, System.EventArgs e)
        {
            // The flag is set before Close so it is already in place while the form closes; the
            // entry row and ret are left untouched.
            cancel = true;
            Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // With the cancel button disabled, OK does not save: pending changes in all three
            // entry tables are rolled back, the form is flagged as cancelled and closed, and no
            // new row or ret is produced.
            if (!btnAnuluj.Enabled)
            {
                cancel = true;
                dsObsDow.FKDekrety.RejectChanges();
                dsObsDow.FKDekretyWaluta.RejectChanges();
                dsObsDow.FKRDekrety.RejectChanges();
                this.Close();
                return;
            }
            {
                // From here every row in the three tables counts as unchanged, so edits made so
                // far can no longer be undone with RejectChanges. This also leaves no rows in the
                // Deleted state, which the renumbering loops below rely on.
                dsObsDow.FKDekrety.AcceptChanges();
                dsObsDow.FKDekretyWaluta.AcceptChanges();
                dsObsDow.FKRDekrety.AcceptChanges();
            }
            //sprawdzenie, czy istnieją rozbieżności w rozliczeniach
            if (CheckGrid(true))
            {
                // Answering No leaves the form open; nothing beyond the AcceptChanges above has
                // been changed yet.
                if (OknaDialogowe.QuestionSzablon("Wartość rozliczenia nie odpowiada wartości dekretu. Czy kontynuować?", "Uwaga", this) == System.Windows.Forms.DialogResult.No)
                    return;
            }
            //sprawdzanie, czy wszystkie kontrolki sa poprawnie wypełnione (dane sa zgodne z formatem w którym podano)
            liczkontrolki = false;
            zatwierdzanie = true;
            if (!InfraFormExtender.Validate(this))
            {
                liczkontrolki = true;
                zatwierdzanie = false;
                rozrech = "";
                return;
            }
            liczkontrolki = true;

            //sprawdzenie, czy przynajmniej jedno z kont (WN, MA) jest wypełnione
            if (txtKontoWN.Konto == "" && txtKontoMA.Konto == "")
            {
                // Both controls report an empty string when no account is entered; an entry with
                // neither side is refused before any table is touched.
                OknaDialogowe.AsteriskSzablon("Przynajmniej jedno z kont (WN, MA) musi być wypełnione.", "Brak danych!");
                zatwierdzanie = false;
                rozrech = "";
                return;
            }

            // jeśli obie kwoty po stronie WN i MA są zerowe, to zapytać użytkownika o potwierdzenie zapisania dokumentu
            FKZarzadzanieDowGlob zdg = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "210OPCJEREJ(OST)");
            if (KontoWN == null && KontoMA == null && kwotaWN == 0 && kwotaMA == 0 && zdg != null && zdg.aktywny.GetValueOrDefault())
            {
                if (OknaDialogowe.QuestionSzablon("Czy na pewno dopisać dekret wartości 0?", "Uwaga", this) == System.Windows.Forms.DialogResult.No)
                    return;
            }

            //usunięcie dekretu (jeżeli istnieje już dekret o danym nr pozycji rozrachunkowej i nr dekretu)
            //jeżeli istnieją dekrety o numerach pozycji rozrachunkowej i numerach dekretu większych lub równych bieżącemu wg parametru przenumerujpozycje
            //przenumerowanie ich (inkrementacja) w bazie danych (w wyniku wstawienia w danym miejscu nowego dekretu)
            int LpDzDekretu = 0;
            #region remove old dekret row and verify if exists dekret in rdekret
            DSFKObslugaDowodu.FKDekretyRow dek = null;
            if (modyfikacja)
            {
                // In modify mode the entry being edited must exist under the key built from the
                // document header and NrPoz/NrDek. Its row is removed so the new row can take the
                // same key.
                dek = dsObsDow.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(dsObsDow.FKDowNag[0].OkresO, dsObsDow.FKDowNag[0].Rok, dsObsDow.FKDowNag[0].Mies, dsObsDow.FKDowNag[0].DowodNr, (short)this.NrPoz, (short)this.NrDek);
                LpDzDekretu = dek.DekretLpDz;
                dsObsDow.FKDekrety.RemoveFKDekretyRow(dek);
            }
            else
            {
                // In add mode, an existing row under the same key means the new entry is being
                // inserted in front of it, so that row and those after it are moved up by one.
                dek = dsObsDow.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(dsObsDow.FKDowNag[0].OkresO, dsObsDow.FKDowNag[0].Rok, dsObsDow.FKDowNag[0].Mies, dsObsDow.FKDowNag[0].DowodNr, (short)this.NrPoz, (short)this.NrDek);
                if (dek != null)
                {
                    // The view is sorted by position and then entry number, and the loops walk it
                    // from the end. The highest key is therefore moved first and never collides
                    // with a row not yet moved. The loop bound uses the table's row count, which
                    // equals the view's count because no deleted rows remain.
                    System.Windows.Forms.BindingSource bnd = new System.Windows.Forms.BindingSource(dsObsDow, "FKDekrety");
                    bnd.Sort = "NrPozycjiKs asc, NrDekretu asc";
                    if (przenumerujPozycje)
                    {
                        // Position mode moves every row whose position is at or above NrPoz,
                        // whatever its entry number. For NrPoz = 3, rows (2,1),(3,1),(3,2),(4,1)
                        // become (2,1),(4,1),(4,2),(5,1), so position 3 is freed entirely.
                        for (int i = dsObsDow.FKDekrety.Rows.Count - 1; i >= 0; i--)
                        {
                            if (((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrPozycjiKs >= this.NrPoz)
                            {
                                // Zachowaj informację o przenumerowaniach. Gdyby wyszło anulowanie, to będzie je można wycofać
                                if (przenumerowania != null)
                                {
                                    // If an earlier renumbering left a record pointing at the row
                                    // being moved, that record is advanced with it so it keeps
                                    // pointing at the same row. Only the first matching record is
                                    // updated.
                                    for (int j = 0; j < przenumerowania.Count; j++) // Sprawdź, czy poprzednio nie zostało przenumerowanie tam gdzie teraz
                                    {
                                        if (przenumerowania[j].aktualnyNrPozycji == ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrPozycjiKs && przenumerowania[j].aktualnyNrDekretu == ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrDekretu)
                                        {
                                            przenumerowania[j].aktualnyNrPozycji = ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrPozycjiKs + 1;
                                            break;
                                        }
                                    }
                                }

                                // Przenum w tabeli Rdekrety
                                FKRDekretyRozliczenia.PrzenumerujRDekretyRozliczeniaDekretuTempNowe((int?)((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).OkresO, (int?)((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).Rok, (int?)((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).Mies, ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).DowodNr, ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrPozycjiKs, ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrDekretu, ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrPozycjiKs + 1, ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrDekretu, upr.Login);

                                ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrPozycjiKs = (short)(((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrPozycjiKs + 1);
                            }
                        }
                    }
                    else
                    {
                        // Entry-number mode moves only rows in position NrPoz whose number is at
                        // or above NrDek. For NrPoz = 3 and NrDek = 2, rows (3,1),(3,2),(3,3)
                        // become (3,1),(3,3),(3,4).
                        for (int i = dsObsDow.FKDekrety.Rows.Count - 1; i >= 0; i--)
                        {
                            if (((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrDekretu >= this.NrDek && ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrPozycjiKs == this.NrPoz)
                            {
                                // Zachowaj informację o przenumerowaniach. Gdyby wyszło anulowanie, to będzie je można wycofać
                                if (przenumerowania != null)
                                {
                                    for (int j = 0; j < przenumerowania.Count; j++) // Sprawdź, czy poprzednio nie zostało przenumerowanie tam gdzie teraz
                                    {
                                        if (przenumerowania[j].aktualnyNrPozycji == ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrPozycjiKs && przenumerowania[j].aktualnyNrDekretu == ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrDekretu)
                                        {
                                            przenumerowania[j].aktualnyNrDekretu = ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrDekretu + 1;
                                            break;
                                        }
                                    }
                                }

                                // Przenum w tabeli Rdekrety
                                FKRDekretyRozliczenia.PrzenumerujRDekretyRozliczeniaDekretuTempNowe((int?)((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).OkresO, (int?)((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).Rok, (int?)((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).Mies, ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).DowodNr, ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrPozycjiKs, ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrDekretu, ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrPozycjiKs, ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrDekretu + 1, upr.Login);

                                ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrDekretu = (short)(((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bnd[i]).Row).NrDekretu + 1);
                            }
                        }
                    }
                }
            }
            #endregion

            //dodac brakujące pozycje (to co wpisane na ekranie)
            DSFKObslugaDowodu.FKDekretyRow row = dsObsDow.FKDekrety.NewFKDekretyRow();
            DSFKObslugaDowodu.FKDekretyWalutaRow rowW = null;
            row.OkresO = dsObsDow.FKDowNag[0].OkresO;
            row.Rok = dsObsDow.FKDowNag[0].Rok;
            row.Mies = dsObsDow.FKDowNag[0].Mies;
            row.DowodNr = dsObsDow.FKDowNag[0].DowodNr;
            row.NrPozycjiKs = (short)this.NrPoz;
            row.NrDekretu = (short)this.NrDek;
            // DokLp comes from the document-number list. A selected item is used directly.
            // Otherwise the first list row whose DokNr equals the typed text is used. If no row is
            // found, or the found row has no DokLp, the column is set to null.
            if (!String.IsNullOrEmpty(cmbDekretDokNr.Text))
            {
                DSDekrety.DokNrRow rowDokNr = null;
                if (cmbDekretDokNr.SelectedIndex >= 0)
                {
                    rowDokNr = (DSDekrety.DokNrRow)((DataRowView)bdsDokNr.Current).Row;
                }
                else
                {
                    for (int i = 0; i < bdsDokNr.Count; i++)
                    {
                        DSDekrety.DokNrRow row2 = (DSDekrety.DokNrRow)((DataRowView)bdsDokNr.List[i]).Row;
                        if (row2.DokNr == cmbDekretDokNr.Text)
                        {
                            rowDokNr = row2;
                            break;
                        }
                    }
                }
                if (rowDokNr != null && !rowDokNr.IsDokLpNull())
                    row.DokLp = rowDokNr.DokLp;
                else
                    row.SetDokLpNull();
            }
            else
            {
                row.SetDokLpNull();
            }
            row.DekretLpDz = LpDzDekretu;
            row.DekretDokNr = cmbDekretDokNr.Text;
            row.NrKsef = txtKsef.Text;
            row.DekretDokDtWys = dtpDataDok.Value;
            row.DekretTresc = txtTresc.Text;
            row.DekretOpis = txtOpis.Text;
            row.RKursowaWN = RKWN;
            row.RKursowaMA = RKMA;
            row.PodatekWN = PodatekWN;
            row.PodatekMA = PodatekMA;

            // Tax-obligation dates are stored only for the sides whose date picker is shown; a
            // hidden picker's value is ignored and the column is nulled.
            if (dtpDataObPodWN.Visible)
            {
                row.DataZobPodWN = dtpDataObPodWN.Value;
            }
            else
            {
                row.SetDataZobPodWNNull();
            }
            if (dtpDataObPodMA.Visible)
            {
                row.DataZobPodMA = dtpDataObPodMA.Value;
            }
            else
            {
                row.SetDataZobPodMANull();
            }
            // A null KontoWN means the WN side is empty: the account column is nulled and the
            // amount below is forced to 0. Otherwise the control's accounts are saved before the
            // code is copied.
            if (KontoWN == null)
            {
                row.SetKontoWNNull();
            }
            else
            {
                txtKontoWN.ZapiszKonta();
                row.KontoWN = KontoWN;
            }
            if (KontoMA == null)
            {
                row.SetKontoMANull();
            }
            else
            {
                txtKontoMA.ZapiszKonta();
                row.KontoMA = KontoMA;
            }

            //kwoty domyślnie w PLN
            row.DekretKwotaWN = (KontoWN == null) ? 0 : Decimal.Round(kwotaWN, 2, MidpointRounding.AwayFromZero);
            row.DekretKwotaMA = (KontoMA == null) ? 0 : Decimal.Round(kwotaMA, 2, MidpointRounding.AwayFromZero);
            row.SetDekretySySchematuNull();

            // The creating and modifying operator and both timestamps are set to the same login
            // and system-date source, because this row is always newly created.
            row.Oper = upr.Login;
            row.OperZaloz = upr.Login;
            row.DataCzas = ObsDokFunkcje.FUNDataSystemowa();
            row.DataCzasZaloz = ObsDokFunkcje.FUNDataSystemowa();

            // The row is added to the table before the currency row is built, and before the
            // settlement copy that follows.
            dsObsDow.FKDekrety.AddFKDekretyRow(row);
            // A currency row is created only when at least one currency panel is visible. A hidden
            // side gets nulls and zeros in its columns, so the row always carries both sides.
            if (PnlWalutaWNVisible || PnlWalutaMAVisible)
            {
                rowW = dsObsDow.FKDekretyWaluta.NewFKDekretyWalutaRow();
                rowW.OkresO = dsObsDow.FKDowNag[0].OkresO;
                rowW.Rok = dsObsDow.FKDowNag[0].Rok;
                rowW.Mies = dsObsDow.FKDowNag[0].Mies;
                rowW.DowodNr = dsObsDow.FKDowNag[0].DowodNr;
                rowW.NrPozycjiKs = (short)this.NrPoz;
                rowW.NrDekretu = (short)this.NrDek;
                if (PnlWalutaWNVisible)
                {
                    rowW.SyWalWN = cmbSyWalutyWNTran.Text;
                    // Foreign amounts are rounded like the base amounts, while exchange rates are
                    // stored as float converted from the control's decimal value.
                    rowW.DekretKwotaWalWN = System.Math.Round((System.Decimal)nudWartoscWNTran.Value, 2, System.MidpointRounding.AwayFromZero);
                    rowW.DekretDataKursuWN = dtpDataKursuWNTran.Value;
                    rowW.KursWN = System.Convert.ToSingle((System.Decimal)nudKursWNTran.Value);
                    // The conversion unit is looked up in the currency list by the symbol typed in
                    // the combo box, separately for the transaction currency and the settlement
                    // currency.
                    rowW.KursJednPrzelWN = (short)Infra.XInfra.XWykazWalut.DajObiekt(cmbSyWalutyWNTran.Text).jePrzelicz;
                    rowW.SyWalRozlWN = cmbSyWalutyWNRozl.Text;
                    rowW.DekretKwotaWalRozlWN = System.Math.Round((System.Decimal)nudWartoscWNRozl.Value, 2, System.MidpointRounding.AwayFromZero);
                    rowW.KursRozlWN = System.Convert.ToSingle((System.Decimal)nudKursWNRozl.Value);
                    rowW.KursJednPrzelRozlWN = (short)Infra.XInfra.XWykazWalut.DajObiekt(cmbSyWalutyWNRozl.Text).jePrzelicz;

                    // An empty bank field is stored as null, not as an empty string.
                    if (txtBankRozlWN.Text != "") rowW.TKursuBankWN = txtBankRozlWN.Text;
                    else rowW.SetTKursuBankWNNull();

                    rowW.TKursuNzWN = txtNazwaBankuRozlWN.Text;
                }
                else
                {
                    rowW.SetSyWalWNNull();
                    rowW.DekretKwotaWalWN = 0;
                    rowW.SetDekretDataKursuWNNull();
                    rowW.KursWN = 0;
                    rowW.KursJednPrzelWN = 0;
                    rowW.SetSyWalRozlWNNull();
                    rowW.DekretKwotaWalRozlWN = 0;
                    rowW.KursRozlWN = 0;
                    rowW.KursJednPrzelRozlWN = 0;
                    rowW.SetTKursuBankWNNull();
                    rowW.TKursuNzWN = "";
                }
                if (PnlWalutaMAVisible)
                {
                    rowW.SyWalMA = cmbSyWalutyMATran.Text;
                    rowW.DekretKwotaWalMA = System.Math.Round((System.Decimal)nudWartoscMATran.Value, 2, System.MidpointRounding.AwayFromZero);
                    rowW.DekretDataKursuMA = dtpDataKursuMATran.Value;
                    rowW.KursMA = System.Convert.ToSingle((System.Decimal)nudKursMATran.Value);
                    rowW.KursJednPrzelMA = (short)Infra.XInfra.XWykazWalut.DajObiekt(cmbSyWalutyMATran.Text).jePrzelicz;
                    rowW.SyWalRozlMA = cmbSyWalutyMARozl.Text;
                    rowW.DekretKwotaWalRozlMA = System.Math.Round((System.Decimal)nudWartoscMARozl.Value, 2, System.MidpointRounding.AwayFromZero);
                    rowW.KursRozlMA = System.Convert.ToSingle((System.Decimal)nudKursMARozl.Value);
                    rowW.KursJednPrzelRozlMA = (short)Infra.XInfra.XWykazWalut.DajObiekt(cmbSyWalutyMARozl.Text).jePrzelicz;
                    if (txtBankRozlMA.Text != "") rowW.TKursuBankMA = txtBankRozlMA.Text;
                    else rowW.SetTKursuBankMANull();
                    rowW.TKursuNzMA = txtNazwaBankuRozlMA.Text;
                }
                else
                {
                    rowW.SetSyWalMANull();
                    rowW.DekretKwotaWalMA = 0;
                    rowW.SetDekretDataKursuMANull();
                    rowW.KursMA = 0;
                    rowW.KursJednPrzelMA = 0;
                    rowW.SetSyWalRozlMANull();
                    rowW.DekretKwotaWalRozlMA = 0;
                    rowW.KursRozlMA = 0;
                    rowW.KursJednPrzelRozlMA = 0;
                    rowW.SetTKursuBankMANull();
                    rowW.TKursuNzMA = txtNazwaBankuRozlMA.Text;
                }
                rowW.Oper = upr.Login;
                rowW.OperZaloz = upr.Login;
                rowW.DataCzas = ObsDokFunkcje.FUNDataSystemowa();
                rowW.DataCzasZaloz = ObsDokFunkcje.FUNDataSystemowa();
                dsObsDow.FKDekretyWaluta.AddFKDekretyWalutaRow(rowW);
            }
            //dodanie do FKRDekrety (kontrolki grid)
            dsObsDow.FKDekrety.AcceptChanges();
            dsObsDow.FKDekretyWaluta.AcceptChanges();
            dsObsDow.FKRDekrety.AcceptChanges();
            this.WypelnijRDekrety();
            zatwierdzanie = false;
            dsObsDow.FKDekrety.AcceptChanges();
            dsObsDow.FKDekretyWaluta.AcceptChanges();
            dsObsDow.FKRDekrety.AcceptChanges();
            // ret is built from the saved row, and cancel is cleared just before closing, so both
            // hold the saved result once the form is closed.
            this.ret = FKDekrety.DataRow2FKDekrety(row);
            cancel = false;
            this.Close();
        }

        /// <summary>
        /// Replaces this entry's settlement rows in dsObsDow.FKRDekrety with the rows shown in the
        /// WN and MA grid sources. It does nothing unless the form is in edit or modify mode.
        /// aktywnyGrid is captured at entry and restored after each change.
        /// </summary>
        private void WypelnijRDekrety()
        {
            InfraFlexGrid aktywny = aktywnyGrid;
            if (!edycja && !modyfikacja)
                return;
            // Usuwa wiersze dekretu
            for (int i = dsObsDow.FKRDekrety.Count - 1; i >= 0; i--)
            {
                if (dsObsDow.FKRDekrety[i].RowState != DataRowState.Deleted && dsObsDow.FKRDekrety[i].RowState != DataRowState.Detached)
                {
                    if (dsObsDow.FKRDekrety[i].NrDekretu == NrDek && dsObsDow.FKRDekrety[i].NrPozycjiKs == NrPoz)
                    {
                        dsObsDow.FKRDekrety.Rows.Remove(dsObsDow.FKRDekrety[i]);
                    }
                    dsDekrety.FKRDekrety.AcceptChanges();
                    aktywnyGrid = aktywny;
                }
            }

            // Dodaje wiersze dekretu
            DSFKObslugaDowodu.FKRDekretyRow rowRD = null;
            // Each binding source is filtered to its own side. Rows are copied only when that
            // side's account is a settlement account and the document header's BzBo flag is false.
            bdsRDekretyWN.Filter = "ZStrony='WN'";
            bdsRDekretyMA.Filter = "ZStrony='MA'";
            if (kontoWN != null && kontoWN.rozrachunkowe && dsObsDow.FKDowNag[0].BzBo == false)
            {
                for (int i = 0; i < bdsRDekretyWN.Count; i++)
                {
                    DSDekrety.FKRDekretyRow row = (DSDekrety.FKRDekretyRow)((DataRowView)bdsRDekretyWN[i]).Row;

                    rowRD = dsObsDow.FKRDekrety.NewFKRDekretyRow();
                    rowRD.Archiwum = row.Archiwum;
                    if (row.IsArchiwumDataOdNull())
                        rowRD.SetArchiwumDataOdNull();
                    else
                        rowRD.ArchiwumDataOd = row.ArchiwumDataOd;
                    rowRD.DataCzasZaloz = row.DataCzasZaloz;
                    // A missing settlement-rate date, or one with a year outside 1900–2900, is
                    // stored as null.
                    if (row.IsDataKursuRozlNull() || row.DataKursuRozl.Year < 1900 || row.DataKursuRozl.Year > 2900)
                        rowRD.SetDataKursuRozlNull();
                    else
                        rowRD.DataKursuRozl = row.DataKursuRozl;
                    // The settlement type code for the period decides which payment fields are
                    // copied. For N or Z, the payment term and day count are copied. For R or K,
                    // the payment date and day count are copied. Any other code ends with no
                    // payment date and zero days.
                    string syRozrachTran = FKRozrachTran.DajObiekt(okres.okresO, row.SyRozrachTran).rozrachTran.ToString();
                    if (syRozrachTran == "N" || syRozrachTran == "Z")
                    {
                        if (row.IsDekretTermZaplNull())
                            rowRD.SetDekretTermZaplNull();
                        else
                            rowRD.DekretTermZapl = row.DekretTermZapl;
                        rowRD.DekretIloscDniZapl = row.DekretIloscDniZapl;
                    }
                    else
                    {
                        rowRD.SetDekretDtZaplatyNull();
                        rowRD.DekretIloscDniZapl = 0;
                    }

                    if (syRozrachTran == "R" || syRozrachTran == "K")
                    {
                        if (row.IsDekretDtZaplatyNull())
                            rowRD.SetDekretDtZaplatyNull();
                        else
                            rowRD.DekretDtZaplaty = row.DekretDtZaplaty;
                        rowRD.DekretIloscDniZapl = row.DekretIloscDniZapl;
                    }
                    else
                    {
                        rowRD.SetDekretDtZaplatyNull();
                    }
                    rowRD.DowodNr = row.DowodNr;
                    if (row.IsKontoDataDoNull())
                        rowRD.SetKontoDataDoNull();
                    else
                        rowRD.KontoDataDo = row.KontoDataDo;
                    rowRD.KursJednPrzelRozl = row.KursJednPrzelRozl;
                    rowRD.Mies = row.Mies;
                    rowRD.NrDekretu = row.NrDekretu;
                    rowRD.NrNoty = row.NrNoty;
                    rowRD.NrPary = row.NrPary;
                    rowRD.NrParyArchiwum = row.NrParyArchiwum;
                    rowRD.NrPozycjiKs = row.NrPozycjiKs;
                    rowRD.NrPozycjiRozr = row.NrPozycjiRozr;
                    rowRD.NrPrzelewu = row.NrPrzelewu;
                    rowRD.OkresO = row.OkresO;
                    rowRD.Oper = row.Oper;
                    rowRD.OperZaloz = row.OperZaloz;
                    // Unlike the other columns, OstatnieKonto is not copied from the grid row; it
                    // is set to the account currently chosen for this side.
                    rowRD.OstatnieKonto = kontoWN.konto;
                    rowRD.OstatniOkresO = row.OstatniOkresO;
                    rowRD.RKursowa = row.RKursowa;
                    rowRD.RodzOperRozr = row.RodzOperRozr;
                    rowRD.Rok = row.Rok;
                    rowRD.RozlZatwierdzone = row.RozlZatwierdzone;
                    rowRD.SyRozrachTran = row.SyRozrachTran;
                    rowRD.KursRozl = row.KursRozl;
                    // Balances are rounded to two decimals with midpoints away from zero, matching
                    // the rounding of the entry amounts.
                    rowRD.SaldoRozlMA = System.Math.Round(row.SaldoRozlMA, 2, System.MidpointRounding.AwayFromZero);
                    rowRD.SaldoRozlWalMA = System.Math.Round(row.SaldoRozlWalMA, 2, System.MidpointRounding.AwayFromZero);
                    rowRD.SaldoRozlWalWN = System.Math.Round(row.SaldoRozlWalWN, 2, System.MidpointRounding.AwayFromZero);
                    rowRD.SaldoRozlWN = System.Math.Round(row.SaldoRozlWN, 2, System.MidpointRounding.AwayFromZero);
                    rowRD.StatusR = row.StatusR;
                    rowRD.StatusWalR = row.StatusWalR;
                    rowRD.SyWalRozl = row.SyWalRozl;
                    if (row.IsTKursuBankNull())
                        rowRD.SetTKursuBankNull();
                    else
                        rowRD.TKursuBank = row.TKursuBank;
                    rowRD.TKursuNz = row.TKursuNz;
                    if (row.IsTKursuOkresONull())
                        rowRD.SetTKursuOkresONull();
                    else
                        rowRD.TKursuOkresO = row.TKursuOkresO;
                    rowRD.WskNotyOds = row.WskNotyOds;
                    rowRD.WskPrzelewu = row.WskPrzelewu;
                    rowRD.ZStrony = row.ZStrony;
                    // DataCzas is stamped with the current local time, not copied, while the
                    // creation time and operator keep the grid row's values.
                    rowRD.DataCzas = System.DateTime.Now;
                    dsObsDow.FKRDekrety.AddFKRDekretyRow(rowRD);
                }
            }

            // Druga strona
            bdsRDekretyWN.Filter = "ZStrony='WN'";
            bdsRDekretyMA.Filter = "ZStrony='MA'";
            if (kontoMA != null && kontoMA.rozrachunkowe && dsObsDow.FKDowNag[0].BzBo == false)
            {
                for (int i = 0; i < bdsRDekretyMA.Count; i++)
                {
                    DSDekrety.FKRDekretyRow row = (DSDekrety.FKRDekretyRow)((DataRowView)bdsRDekretyMA[i]).Row;

                    rowRD = dsObsDow.FKRDekrety.NewFKRDekretyRow();
                    rowRD.Archiwum = row.Archiwum;
                    if (row.IsArchiwumDataOdNull())
                        rowRD.SetArchiwumDataOdNull();
                    else
                        rowRD.ArchiwumDataOd = row.ArchiwumDataOd;
                    rowRD.DataCzasZaloz = row.DataCzasZaloz;
                    if (row.IsDataKursuRozlNull() || row.DataKursuRozl.Year < 1900 || row.DataKursuRozl.Year > 2900)
                        rowRD.SetDataKursuRozlNull();
                    else
                        rowRD.DataKursuRozl = row.DataKursuRozl;
                    string syRozrachTran = FKRozrachTran.DajObiekt(okres.okresO, row.SyRozrachTran).rozrachTran.ToString();
                    if (syRozrachTran == "N" || syRozrachTran == "Z")
                    {
                        if (row.IsDekretTermZaplNull())
                            rowRD.SetDekretTermZaplNull();
                        else
                            rowRD.DekretTermZapl = row.DekretTermZapl;
                        rowRD.DekretIloscDniZapl = row.DekretIloscDniZapl;
                    }
                    else
                    {
                        rowRD.SetDekretDtZaplatyNull();
                        rowRD.DekretIloscDniZapl = 0;
                    }

                    if (syRozrachTran == "R" || syRozrachTran == "K")
                    {
                        if (row.IsDekretDtZaplatyNull())
                            rowRD.SetDekretDtZaplatyNull();
                        else
                            rowRD.DekretDtZaplaty = row.DekretDtZaplaty;
                        rowRD.DekretIloscDniZapl = row.DekretIloscDniZapl;
                    }
                    else
                    {
                        rowRD.SetDekretDtZaplatyNull();
                    }
                    rowRD.DowodNr = row.DowodNr;
                    if (row.IsKontoDataDoNull())
                        rowRD.SetKontoDataDoNull();
                    else
                        rowRD.KontoDataDo = row.KontoDataDo;
                    rowRD.KursJednPrzelRozl = row.KursJednPrzelRozl;
                    rowRD.Mies = row.Mies;
                    rowRD.NrDekretu = row.NrDekretu;
                    rowRD.NrNoty = row.NrNoty;
                    rowRD.NrPary = row.NrPary;
                    rowRD.NrParyArchiwum = row.NrParyArchiwum;
                    rowRD.NrPozycjiKs = row.NrPozycjiKs;
                    rowRD.NrPozycjiRozr = row.NrPozycjiRozr;
                    rowRD.NrPrzelewu = row.NrPrzelewu;
                    rowRD.OkresO = row.OkresO;
                    rowRD.Oper = row.Oper;
                    rowRD.OperZaloz = row.OperZaloz;
                    rowRD.OstatnieKonto = kontoMA.konto;
                    rowRD.OstatniOkresO = row.OstatniOkresO;
                    rowRD.RKursowa = row.RKursowa;
                    rowRD.RodzOperRozr = row.RodzOperRozr;
                    rowRD.Rok = row.Rok;
                    rowRD.RozlZatwierdzone = row.RozlZatwierdzone;
                    rowRD.SyRozrachTran = row.SyRozrachTran;
                    rowRD.KursRozl = row.KursRozl;
                    rowRD.SaldoRozlMA = System.Math.Round(row.SaldoRozlMA, 2, System.MidpointRounding.AwayFromZero);
                    rowRD.SaldoRozlWalMA = System.Math.Round(row.SaldoRozlWalMA, 2, System.MidpointRounding.AwayFromZero);
                    rowRD.SaldoRozlWalWN = System.Math.Round(row.SaldoRozlWalWN, 2, System.MidpointRounding.AwayFromZero);
                    rowRD.SaldoRozlWN = System.Math.Round(row.SaldoRozlWN, 2, System.MidpointRounding.AwayFromZero);
                    rowRD.StatusR = row.StatusR;
                    rowRD.StatusWalR = row.StatusWalR;
                    rowRD.SyWalRozl = row.SyWalRozl;
                    if (row.IsTKursuBankNull())
                        rowRD.SetTKursuBankNull();
                    else
                        rowRD.TKursuBank = row.TKursuBank;
                    rowRD.TKursuNz = row.TKursuNz;
                    if (row.IsTKursuOkresONull())
                        rowRD.SetTKursuOkresONull();
                    else
                        rowRD.TKursuOkresO = row.TKursuOkresO;
                    rowRD.WskNotyOds = row.WskNotyOds;
                    rowRD.WskPrzelewu = row.WskPrzelewu;
                    rowRD.ZStrony = row.ZStrony;
                    rowRD.DataCzas = System.DateTime.Now;
                    dsObsDow.FKRDekrety.AddFKRDekretyRow(rowRD);
                }
            }
            dsDekrety.FKRDekrety.AcceptChanges();
            aktywnyGrid = aktywny;
        }
        #endregion

        /// <summary>
        /// Gives the WN account code only when an account object is resolved and the control text
        /// is not empty; otherwise null. Null here means the WN side is treated as empty: no
        /// account column and a zero amount.
        /// </summary>
        private string KontoWN
        {
            get
            {
                if (kontoWN != null && txtKontoWN.Konto != "")
                    return kontoWN.konto;
                return null;
            }
        }

        /// <summary>
        /// Gives the MA account code under the same rule as KontoWN: a resolved account object and
        /// non-empty control text; otherwise null, meaning the MA side is empty.
        /// </summary>
        private string KontoMA
        {
            get
            {
                if (kontoMA != null && txtKontoMA.Konto != "")
                    return kontoMA.konto;
                return null;
            }
        }
    }
}
