/*
 * Fills the totals text boxes from per-currency sums, manages the cell note manager on the VAT
 * moment column, auto-sizes selected columns and raises DaneChanged. It also prepares the
 * positions grid dgPozycje for editing. dgPozycje_StartEdit picks the editor control for the
 * edited column by its name and stores the cell's old value in one of three snapshot fields.
 * dgPozycje_SetupEditor then rebinds and positions the three combo-box editors on the row's
 * current value. Both handlers read the edited row through DajDaneZGrida.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Formy;
using Infra.NFK.Pomocnicze;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    /// <summary>
    /// Pozycje dokumentu dla ksiąg walutowych - część VAT należny i VAT naliczony.
    /// </summary>
    public partial class UcPozycjeZakupWalutaVatNaleznyINaliczony : UserControl
    {
        /// <summary>
        /// Sumuje pola "netto", "VAT", "brutto" w walucie podatkowej oraz w walucie tranzakcji.
        /// </summary>
        private void WyliczIWyswietlSumy()
        {
            // Each element of the result carries a currency symbol (SyWaluty) and Netto, Vat and
            // Brutto totals. The element with a null or empty symbol is taken as the tax-currency
            // total for the main fields.
            var tabWartosciWalut = _WyliczSumy();
            var sumaPodatkowa = tabWartosciWalut.FirstOrDefault(s => string.IsNullOrEmpty(s.SyWaluty));
            if (sumaPodatkowa != null)
            {
                // "N2" gives two decimals with group separators in the current culture; for
                // example 1234.5 shows as "1 234,50" under Polish culture.
                txtRazemNetto.Text = sumaPodatkowa.Netto.ToString("N2");
                txtRazemVAT.Text = sumaPodatkowa.Vat.ToString("N2");
                txtRazemBrutto.Text = sumaPodatkowa.Brutto.ToString("N2");
            }
            else
            {
                // The fields are cleared rather than left alone, so totals from an earlier state
                // do not stay on screen when no tax-currency entry exists.
                txtRazemNetto.Text = string.Empty;
                txtRazemVAT.Text = string.Empty;
                txtRazemBrutto.Text = string.Empty;
            }

            string waluta1 = null;
            string waluta2 = null;
            // Picks which currency rows to show. With syWalVat "EUR", waluta1 is "EUR" and waluta2
            // is "PLN". With "PLN", only waluta1 is set and there is no second row. An empty
            // syWalVat is copied as is, so only a null one reaches the "WAL:" placeholder branch.
            if (!string.IsNullOrEmpty(syWalVat) && syWalVat != "PLN")
            {
                waluta1 = syWalVat;
                waluta2 = "PLN";
            }
            else
            {
                waluta1 = syWalVat;
            }

            if (waluta1 != null)
            {
                lblOpisSumaWal.Text = waluta1 + ":";
                // The match is by exact symbol, so a currency that has no entry in the sums clears
                // the boxes instead of showing zero.
                var sumaWal = tabWartosciWalut.FirstOrDefault(s => s.SyWaluty == waluta1);
                if (sumaWal != null)
                {
                    txtRazemNettoWal.Text = sumaWal.Netto.ToString("N2");
                    txtRazemVATWal.Text = sumaWal.Vat.ToString("N2");
                    txtRazemBruttoWal.Text = sumaWal.Brutto.ToString("N2");
                }
                else
                {
                    txtRazemNettoWal.Text = string.Empty;
                    txtRazemVATWal.Text = string.Empty;
                    txtRazemBruttoWal.Text = string.Empty;
                }
            }
            else
            {
                // Only the label is reset here; the three currency text boxes keep whatever text
                // they already held.
                lblOpisSumaWal.Text = "WAL:";
            }

            if (waluta2 != null)
            {
                // The second panel is shown only when a PLN entry exists in the sums. Otherwise it
                // is hidden and its boxes are emptied.
                var sumaWal2 = tabWartosciWalut.FirstOrDefault(s => s.SyWaluty == waluta2);
                if (sumaWal2 != null)
                {
                    pnlSumy2.Visible = true;
                    lblOpisSumaWal2.Text = waluta2 + ":";
                    txtRazemNettoWal2.Text = sumaWal2.Netto.ToString("N2");
                    txtRazemVATWal2.Text = sumaWal2.Vat.ToString("N2");
                    txtRazemBruttoWal2.Text = sumaWal2.Brutto.ToString("N2");
                }
                else
                {
                    pnlSumy2.Visible = false;
                    txtRazemNettoWal2.Text = string.Empty;
                    txtRazemVATWal2.Text = string.Empty;
                    txtRazemBruttoWal2.Text = string.Empty;
                }
            }
            else
            {
                pnlSumy2.Visible = false;
            }
        }

        private void ZwolnijCellNoteManagery()
        {
            // The field is set to null after release so a later DodajCellNoteManagery starts from
            // an empty field.
            ZwolnijCellNoteManagera(cnmMomentVat);
            cnmMomentVat = null;
        }

        private void ZwolnijCellNoteManagera(CellNoteManager manager)
        {
            // Null-tolerant, so it can run before any manager has been created. The manager is
            // disabled before Dispose.
            if (manager != null)
            {
                manager.Enabled = false;
                manager.Dispose();
            }
        }

        private void DodajCellNoteManagery()
        {
            // The manager is built on dgPozycje from the CustMomentVatOpis and SyFunKwVat column
            // names. Any instance already held in cnmMomentVat is replaced here without being
            // released, so ZwolnijCellNoteManagery handles that.
            cnmMomentVat = new CellNoteManager(dgPozycje, dsZakupWaluta.FKDokPoz.CustMomentVatOpisColumn.ColumnName, dsZakupWaluta.FKDokPoz.SyFunKwVatColumn.ColumnName);
            cnmMomentVat.PokazPusteNotatki = false;
        }

        private void AutoRozmiarKolumn()
        {
            // Redraw is switched off while columns are measured and then restored to its saved
            // value, not forced to true. A caller that had already turned redraw off keeps it off.
            var wartoscRedraw = dgPozycje.Redraw;
            dgPozycje.Redraw = false;

            foreach (var item in dgPozycje.Cols)
            {
                var c = (Column)item;
                // Only visible columns whose Name is in this list are auto-sized; every other
                // column keeps its width. Matching is by Name, so grid columns must carry these
                // dataset column names, plus the KolumnaRokMcVat constant.
                string[] kolumnyDoOpcjonalnegoRozmiaru =
                    {
                        dsZakupWaluta.FKDokPoz.DokLpPozColumn.ColumnName,
                        KolumnaRokMcVat,
                        dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName,
                        dsZakupWaluta.FKDokPoz.KwotaPozNettoWalColumn.ColumnName,
                        dsZakupWaluta.FKDokPoz.KwotaPozVatWalColumn.ColumnName,
                        dsZakupWaluta.FKDokPoz.KwotaPozBruttoWalColumn.ColumnName,
                        dsZakupWaluta.FKDokPoz.KwotaPozNettoColumn.ColumnName,
                        dsZakupWaluta.FKDokPoz.KwotaPozVatColumn.ColumnName,
                        dsZakupWaluta.FKDokPoz.KwotaPozBruttoColumn.ColumnName
                    };

                if (c.Visible && kolumnyDoOpcjonalnegoRozmiaru.Contains(c.Name))
                {
                    dgPozycje.AutoSizeCol(c.Index);
                }
            }

            dgPozycje.Redraw = wartoscRedraw;
        }

        private void OnDaneChanged()
        {
            // PokazUkryjKolumneProcentR and the event both run only when there is a subscriber and
            // blokadaZdarzeniaDaneChanged is false. The ProcentR column visibility is refreshed
            // before subscribers are notified.
            if (DaneChanged != null && !blokadaZdarzeniaDaneChanged)
            {
                PokazUkryjKolumneProcentR();
                DaneChanged(this, EventArgs.Empty);
            }
        }

        private void dgPozycje_StartEdit(object sender, RowColEventArgs e)
        {
            DSZakupWaluta.FKDokPozRow dane;
            // All three snapshot fields are reset at every edit start so a value from a previously
            // edited cell cannot carry over. Below, at most one of them is filled, according to
            // the column type: decimal, date or string.
            wartoscPrzedEdycja = null;
            wartoscDatyPrzedEdycja = null;
            wartoscStringPrzedEdycja = null;

            // The first branch whose column name matches wins. A column with no match and no
            // UserData gets no editor assignment in this handler.
            var c = dgPozycje.Cols[e.Col];
            var nazwaKolumny = c.Name;

            if (nazwaKolumny == dsZakupWaluta.FKDokPoz.PozEwVatColumn.ColumnName)
            {
                dane = DajDaneZGrida(e.Row);
                dgPozycje.Editor = cmbPozEwVat;
                wartoscStringPrzedEdycja = dane.IsPozEwVatNull() ? null : dane.PozEwVat;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.SyKlasyfPozColumn.ColumnName)
            {
                // No old value is stored for this column, or for the PozVat, SyFunKwVat, month and
                // year columns.
                dgPozycje.Editor = cmbSyKlasyfPoz;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.PozVatColumn.ColumnName)
            {
                dgPozycje.Editor = cmbXTabVat;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.SyFunKwVatColumn.ColumnName)
            {
                dgPozycje.Editor = cmbMoment;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.ProcentRColumn.ColumnName)
            {
                dane = DajDaneZGrida(e.Row);

                // A null ProcentR counts as 0. If the row's percentage is missing from
                // FKWskVatOpod for okres.okresO, a row labelled "Procent " plus the value is
                // added, stamped with upr.Login and the current time, so the combo can show it.
                // For example, 0 absent gives "Procent 0".
                float procentR = dane.IsProcentRNull() ? 0 : dane.ProcentR;
                if (dsfkWskVatOpod.FKWskVatOpod.FindByOkresOProcentR(okres.okresO, procentR) == null)
                    dsfkWskVatOpod.FKWskVatOpod.AddFKWskVatOpodRow(okres.okresO, procentR, "Procent " + procentR.ToString(), upr.Login, DateTime.Now);
                dgPozycje.Editor = cmbFKWskVatOpod;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.MiesiacVatColumn.ColumnName)
            {
                dgPozycje.Editor = numMcVat;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.RokVatColumn.ColumnName)
            {
                dgPozycje.Editor = numRokVat;
            }
            else if (nazwaKolumny == KolumnaRokMcVat)
            {
                dane = DajDaneZGrida(e.Row);
                // The picker is set only when year and month are both present and the year is
                // positive. A month of 0 or below maps to January, for example RokVat 2020 with
                // MiesiacVat 0 gives 1 January 2020. Otherwise dtpRokMcVat keeps its earlier
                // value.
                if (!dane.IsRokVatNull() && !dane.IsMiesiacVatNull() && dane.RokVat > 0)
                {
                    if (dane.MiesiacVat > 0)
                    {
                        dtpRokMcVat.Value = new DateTime(dane.RokVat, dane.MiesiacVat, 1);
                    }
                    else
                    {
                        dtpRokMcVat.Value = new DateTime(dane.RokVat, 1, 1);
                    }
                }
                dgPozycje.Editor = hlpRokMcVat;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.SyWalVATColumn.ColumnName)
            {
                dane = DajDaneZGrida(e.Row);
                wartoscStringPrzedEdycja = dane.IsSyWalVATNull() ? null : dane.SyWalVAT;
                dgPozycje.Editor = cmbSymbolWaluty;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName)
            {
                dane = DajDaneZGrida(e.Row);
                // For the rate date only the old value is stored; no editor is assigned in this
                // handler.
                wartoscDatyPrzedEdycja = dane.IsDataKursuTranKsiegiNull() ? default(DateTime?) : dane.DataKursuTranKsiegi;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.KwotaPozNettoColumn.ColumnName)
            {
                dane = DajDaneZGrida(e.Row);
                // The PLN and currency columns of the same kind share one editor: numNetto here
                // and at the currency net column, and likewise numVat and numBrutto.
                wartoscPrzedEdycja = dane.IsKwotaPozNettoNull() ? default(decimal?) : dane.KwotaPozNetto;
                dgPozycje.Editor = numNetto;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.KwotaPozVatColumn.ColumnName)
            {
                dane = DajDaneZGrida(e.Row);
                wartoscPrzedEdycja = dane.IsKwotaPozVatNull() ? default(decimal?) : dane.KwotaPozVat;
                dgPozycje.Editor = numVat;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.KwotaPozBruttoColumn.ColumnName)
            {
                dane = DajDaneZGrida(e.Row);
                wartoscPrzedEdycja = dane.IsKwotaPozBruttoNull() ? default(decimal?) : dane.KwotaPozBrutto;
                dgPozycje.Editor = numBrutto;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.KwotaPozNettoWalColumn.ColumnName)
            {
                dane = DajDaneZGrida(e.Row);
                wartoscPrzedEdycja = dane.IsKwotaPozNettoWalNull() ? default(decimal?) : dane.KwotaPozNettoWal;
                dgPozycje.Editor = numNetto;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.KwotaPozVatWalColumn.ColumnName)
            {
                dane = DajDaneZGrida(e.Row);
                wartoscPrzedEdycja = dane.IsKwotaPozVatWalNull() ? default(decimal?) : dane.KwotaPozVatWal;
                dgPozycje.Editor = numVat;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.KwotaPozBruttoWalColumn.ColumnName)
            {
                dane = DajDaneZGrida(e.Row);
                wartoscPrzedEdycja = dane.IsKwotaPozBruttoWalNull() ? default(decimal?) : dane.KwotaPozBruttoWal;
                dgPozycje.Editor = numBrutto;
            }
            else if (nazwaKolumny == dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName)
            {
                dane = DajDaneZGrida(e.Row);
                wartoscPrzedEdycja = dane.IsKursVATNull() ? default(decimal?) : dane.KursVAT;
                dgPozycje.Editor = numKurs;
            }
            else if (c.UserData != null)//Edycja Człona we właściwosiach pola określającej odwołanie do czlonu struktury.
            {
                string czlon = (string)c.UserData;
                dane = DajDaneZGrida(e.Row);
                string wartosc = DajWartoscObiektuDlaPozycji(czlon, dane);

                //Za pomocą kotnrolki pskAnalityka pokazuje się słownik ze strukturą
                pskAnalityka.CzlonPrzed = czlon;
                pskAnalityka.Text = wartosc;
                dgPozycje.Editor = hlpAnalityka;
                pskAnalityka.Visible = true;
                hlpAnalityka.Visible = true;
            }
        }

        private void dgPozycje_SetupEditor(object sender, RowColEventArgs e)
        {
            // Prepares the combo chosen in dgPozycje_StartEdit; only these three columns need
            // their list rebound and positioned.
            if (dgPozycje.Cols[e.Col].Name == dsZakupWaluta.FKDokPoz.PozEwVatColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow dane = DajDaneZGrida(e.Row);
                cmbPozEwVat.Visible = true;
                cmbPozEwVat.Rebind(true);
                if (dane.IsPozEwVatNull())
                {
                    cmbPozEwVat.SelectedIndex = -1;
                }
                else
                {
                    // If the stored value is not found, the selection is left as Rebind set it.
                    int idx = cmbPozEwVat.FindString(dane.PozEwVat, 0, dsGridPozVat.FKPozEwidencjiVat.PozEwVatColumn.ColumnName);
                    if (idx >= 0)
                        cmbPozEwVat.SelectedIndex = idx;
                }
            }
            else if (dgPozycje.Cols[e.Col].Name == dsZakupWaluta.FKDokPoz.SyWalVATColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow dane = DajDaneZGrida(e.Row);
                // Builds the allowed currency list without duplicates: the row's current currency,
                // the document VAT currency and PLN. With no row currency and syWalVat "EUR" the
                // list is null, "EUR", "PLN". String.Join writes null as empty, giving the filter
                // SyWaluty IN ('','EUR','PLN').
                var biezaca = dane.IsSyWalVATNull() ? null : dane.SyWalVAT;
                var walutyKoszyk = new List<string>();
                walutyKoszyk.Add(biezaca);
                if (!string.IsNullOrEmpty(syWalVat) && !walutyKoszyk.Contains(syWalVat))
                {
                    walutyKoszyk.Add(syWalVat);
                }
                if (!walutyKoszyk.Contains("PLN"))
                {
                    walutyKoszyk.Add("PLN");
                }
                // The filter is applied before Rebind so the combo lists only these currencies.
                bdsWykazWalut.Filter = dsMoment.XWykazWalut.SyWalutyColumn.ColumnName + " IN ('" + String.Join("','", walutyKoszyk) + "')";
                cmbSymbolWaluty.Visible = true;
                cmbSymbolWaluty.Rebind(true);
                if (dane.IsSyWalVATNull())
                {
                    cmbSymbolWaluty.SelectedIndex = -1;
                }
                else
                {
                    int idx = cmbSymbolWaluty.FindString(dane.SyWalVAT, 0, dsZakupWaluta.XWykazWalut.SyWalutyColumn.ColumnName);
                    if (idx >= 0)
                        cmbSymbolWaluty.SelectedIndex = idx;
                }
            }
            else if (dgPozycje.Cols[e.Col].Name == dsZakupWaluta.FKDokPoz.SyKlasyfPozColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow dane = DajDaneZGrida(e.Row);
                var syKlasyfPoz = dane.IsSyKlasyfPozNull() ? null : dane.SyKlasyfPoz;
                cmbSyKlasyfPoz.Visible = true;
                cmbSyKlasyfPoz.Rebind(true);
                // Unlike PozEwVat, where only null clears the selection, an empty classifier
                // string also leaves the combo with no selection.
                if (string.IsNullOrEmpty(syKlasyfPoz))
                {
                    cmbSyKlasyfPoz.SelectedIndex = -1;
                }
                else
                {
                    int idx = cmbSyKlasyfPoz.FindString(syKlasyfPoz, 0, dsZakupWaluta.FKKlasyfikatoryPozDok.SyKlasyfPozColumn.ColumnName);
                    if (idx >= 0)
                        cmbSyKlasyfPoz.SelectedIndex = idx;
                }
            }
        }
    }
}
