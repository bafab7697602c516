/*
 * Drives cell editing on the dgPozycje item grid, where each row is an FKDokPoz record with PLN
 * amounts, foreign-currency amounts, a VAT rate and VAT currency data. dgPozycje_StartEdit picks
 * an editor control for the column and stores the cell's pre-edit value in wartoscPrzedEdycja,
 * wartoscDatyPrzedEdycja or wartoscStringPrzedEdycja. dgPozycje_SetupEditor positions the combo
 * editors on the row's current value. dgPozycje_AfterEdit compares the new value with that stored
 * value, marks hand-entered amounts and runs the matching recalculation chain, then the R amounts
 * and the totals. The grid raises StartEdit before AfterEdit, and AfterEdit depends on the fields
 * that StartEdit filled. The year-month column and the analytic columns, which carry a string in
 * UserData, are unbound and are read and written through GetUnboundValue and SetUnboundValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    public partial class UcPozycjeZakupWaluta : UserControl
    {
        /// <summary>
        /// Auto-sizes only the visible columns named in the list: the item number, the year-month
        /// column, the VAT rate and the six net, VAT and gross amounts in currency and in PLN.
        /// Redraw is turned off during the loop and then set back to its earlier value, so a caller
        /// that had already switched redraw off keeps it off.
        /// </summary>
        private void AutoRozmiarKolumn()
        {
            bool wartoscRedraw = this.dgPozycje.Redraw;
            this.dgPozycje.Redraw = false;
            foreach (Column c in dgPozycje.Cols)
            {
                string[] kolumny = new string[]
                    {
                        this.dsZakupWaluta.FKDokPoz.DokLpPozColumn.ColumnName, 
                        this.KolumnaRokMcVat,
                        this.dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName, 
                        this.dsZakupWaluta.FKDokPoz.KwotaPozNettoWalColumn.ColumnName,
                        this.dsZakupWaluta.FKDokPoz.KwotaPozVatWalColumn.ColumnName,
                        this.dsZakupWaluta.FKDokPoz.KwotaPozBruttoWalColumn.ColumnName,
                        this.dsZakupWaluta.FKDokPoz.KwotaPozNettoColumn.ColumnName, 
                        this.dsZakupWaluta.FKDokPoz.KwotaPozVatColumn.ColumnName,
                        this.dsZakupWaluta.FKDokPoz.KwotaPozBruttoColumn.ColumnName
                    };
                // Hidden columns are skipped even when they are in the list, so they keep their
                // width.
                if ((c.Visible) && (kolumny.Contains(c.Name)))
                {
                    dgPozycje.AutoSizeCol(c.Index);
                }
            }

            // Restores the saved flag rather than forcing true, which would repaint the grid while
            // an outer caller still expects it frozen.
            dgPozycje.Redraw = wartoscRedraw;
        }
        /// <summary>
        /// Raises DaneChanged only when something is subscribed and blokadaZdarzeniaDaneChanged is
        /// false. When the event is blocked, PokazUkryjKolumneProcentR is skipped as well.
        /// </summary>
        private void OnDaneChanged()
        {
            if ((DaneChanged != null) && (!blokadaZdarzeniaDaneChanged))
            {
                // The visibility of the ProcentR column is refreshed before subscribers are
                // notified, so they see the grid in its updated state.
                PokazUkryjKolumneProcentR();
                DaneChanged(this, EventArgs.Empty);
            }
        }

        #region dgPozycje

        /// <summary>
        /// Chooses the editor for the column about to be edited and stores the value that
        /// dgPozycje_AfterEdit later uses to tell a real change from an unchanged edit. The
        /// branches match on the column name and the first match wins. The UserData branch is
        /// checked last.
        /// </summary>
        private void dgPozycje_StartEdit(object sender, RowColEventArgs e)
        {
            // All three stored values are cleared first, so a value left from editing another cell
            // cannot be compared against this one. Only the branch for the edited column sets one
            // of them again.
            wartoscPrzedEdycja = null;
            wartoscDatyPrzedEdycja = null;
            wartoscStringPrzedEdycja = null;

            Column col = this.dgPozycje.Cols[e.Col];
            string colName = col.Name;

            if (colName == dsZakupWaluta.FKDokPoz.PozEwVatColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);

                this.dgPozycje.Editor = cmbPozEwVat;

                // The pre-edit code is kept because dgPozycje_AfterEdit writes it back into the
                // row for a moment, to work out the row's characteristics before the change.
                wartoscStringPrzedEdycja = row.IsPozEwVatNull() ? null : row.PozEwVat;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.SyKlasyfPozColumn.ColumnName)
            {
                dgPozycje.Editor = cmbSyKlasyfPoz;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.PozVatColumn.ColumnName)
            {
                dgPozycje.Editor = this.cmbXTabVat;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.SyFunKwVatColumn.ColumnName)
            {
                dgPozycje.Editor = this.cmbMoment;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.ProcentRColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                // A null ProcentR is treated as 0 for the lookup and for the entry that may be
                // added.
                float procentR = row.IsProcentRNull() ? 0 : row.ProcentR;
                // If the lookup table has no entry for the current period and this percentage, one
                // is added so that the combo can show the row's value. For example, a ProcentR of
                // 40 that is missing gets a new entry described as "Procent 40", stamped with the
                // user's login and the current time.
                if (dsfkWskVatOpod.FKWskVatOpod.FindByOkresOProcentR(okres.okresO, procentR) == null)
                {
                    dsfkWskVatOpod.FKWskVatOpod.AddFKWskVatOpodRow(okres.okresO, procentR,
                        "Procent " + procentR.ToString(), upr.Login, DateTime.Now);
                }
                this.dgPozycje.Editor = cmbFKWskVatOpod;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.MiesiacVatColumn.ColumnName)
            {
                dgPozycje.Editor = this.numMcVat;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.RokVatColumn.ColumnName)
            {
                dgPozycje.Editor = this.numRokVat;
            }
            else if (colName == KolumnaRokMcVat)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                // The picker is preset only when both year and month are present and the year is
                // positive. A month of zero or less opens on January of that year. In every other
                // case dtpRokMcVat keeps the value it already had.
                if ((!row.IsRokVatNull()) && (!row.IsMiesiacVatNull()) && row.RokVat > 0)
                {
                    if (row.MiesiacVat > 0)
                    {
                        dtpRokMcVat.Value = new DateTime(row.RokVat, row.MiesiacVat, 1);
                    }
                    else
                    {
                        dtpRokMcVat.Value = new DateTime(row.RokVat, 1, 1);
                    }
                }
                dgPozycje.Editor = this.hlpRokMcVat;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.SyWalVATColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                wartoscStringPrzedEdycja = row.IsSyWalVATNull() ? null : row.SyWalVAT;
                dgPozycje.Editor = cmbSymbolWaluty;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                // No editor is assigned here, so the grid uses the column's own editor. Only the
                // old date is kept, for the rate check in dgPozycje_AfterEdit.
                wartoscDatyPrzedEdycja = !row.IsDataKursuTranKsiegiNull() ? row.DataKursuTranKsiegi : (DateTime?)null;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozNettoColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                // The amount is stored as decimal? so that a change from null to a number, or
                // back, also counts as a change. The PLN and currency columns share the numNetto,
                // numVat and numBrutto editors.
                wartoscPrzedEdycja = !row.IsKwotaPozNettoNull() ? row.KwotaPozNetto : (decimal?)null;
                dgPozycje.Editor = this.numNetto;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozVatColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                wartoscPrzedEdycja = !row.IsKwotaPozVatNull() ? row.KwotaPozVat : (decimal?)null;
                dgPozycje.Editor = this.numVat;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozBruttoColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                wartoscPrzedEdycja = !row.IsKwotaPozBruttoNull() ? row.KwotaPozBrutto : (decimal?)null;
                dgPozycje.Editor = this.numBrutto;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozNettoWalColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                // The same snapshot is taken for the currency amounts. The change test in
                // dgPozycje_AfterEdit works the same way for PLN and currency columns.
                wartoscPrzedEdycja = !row.IsKwotaPozNettoWalNull() ? row.KwotaPozNettoWal : (decimal?)null;
                dgPozycje.Editor = this.numNetto;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozVatWalColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                wartoscPrzedEdycja = !row.IsKwotaPozVatWalNull() ? row.KwotaPozVatWal : (decimal?)null;
                dgPozycje.Editor = this.numVat;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozBruttoWalColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                wartoscPrzedEdycja = !row.IsKwotaPozBruttoWalNull() ? row.KwotaPozBruttoWal : (decimal?)null;
                dgPozycje.Editor = this.numBrutto;
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                // The old rate lets dgPozycje_AfterEdit set CustKursVATRecznie only when the user
                // really typed a different rate.
                wartoscPrzedEdycja = !row.IsKursVATNull() ? row.KursVAT : (decimal?)null;
                dgPozycje.Editor = this.numKurs;
            }
            else if (col.UserData != null)
            {
                // Any other column with UserData is an analytic column, and its UserData string is
                // passed to pskAnalityka as CzlonPrzed. The picker is loaded with the row's
                // current value and shown inside hlpAnalityka, which acts as the cell editor.
                string tabCzlonPrzed = (string)col.UserData;
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                string wartosc = DajWartoscObiektuDlaPozycji(tabCzlonPrzed, row);
                this.pskAnalityka.CzlonPrzed = tabCzlonPrzed;
                this.pskAnalityka.Text = wartosc;
                this.dgPozycje.Editor = this.hlpAnalityka;
                this.pskAnalityka.Visible = true;
                this.hlpAnalityka.Visible = true;
            }
        }

        /// <summary>
        /// Sets the starting selection of each combo editor from the row. A null value clears the
        /// selection with -1. A value that FindString cannot find (pos &lt; 0) leaves the combo's
        /// earlier selection unchanged.
        /// </summary>
        private void dgPozycje_SetupEditor(object sender, RowColEventArgs e)
        {
            string colName = this.dgPozycje.Cols[e.Col].Name;

            if (colName == dsZakupWaluta.FKDokPoz.PozEwVatColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                cmbPozEwVat.Visible = true;
                // Rebind refreshes the combo's list before searching, so FindString sees the
                // current data.
                cmbPozEwVat.Rebind(true);
                if (row.IsPozEwVatNull())
                {
                    cmbPozEwVat.SelectedIndex = -1;
                }
                else
                {
                    int pos = cmbPozEwVat.FindString(row.PozEwVat, 0, 
                        dsGridPozVat.FKPozEwidencjiVat.PozEwVatColumn.ColumnName);
                    if (pos >= 0)
                        cmbPozEwVat.SelectedIndex = pos;
                }
            }
            else if (colName == dsZakupWaluta.FKDokPoz.SyWalVATColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                // Limits the currency list to the row's currency, the document's currency syWalVat
                // and PLN, each added once. For example, a row in EUR on a USD document gives the
                // filter SyWaluty IN ('EUR','USD','PLN'). A row already in PLN on a PLN document
                // gives a single entry.
                string syWalValue = row.IsSyWalVATNull() ? null : row.SyWalVAT;
                List<string> syWalList = new List<string>();
                syWalList.Add(syWalValue);
                if (!String.IsNullOrEmpty(this.syWalVat))
                {
                    if (!syWalList.Contains(this.syWalVat))
                        syWalList.Add(this.syWalVat);
                }
                if (!syWalList.Contains("PLN"))
                {
                    syWalList.Add("PLN");
                }
                bdsWykazWalut.Filter = dsMoment.XWykazWalut.SyWalutyColumn.ColumnName + " IN ('" + String.Join("','", syWalList) + "')";
                cmbSymbolWaluty.Visible = true;
                cmbSymbolWaluty.Rebind(true);
                if (row.IsSyWalVATNull())
                {
                    cmbSymbolWaluty.SelectedIndex = -1;
                }
                else
                {
                    int pos = cmbSymbolWaluty.FindString(row.SyWalVAT, 0, 
                        this.dsZakupWaluta.XWykazWalut.SyWalutyColumn.ColumnName);
                    if (pos >= 0)
                        cmbSymbolWaluty.SelectedIndex = pos;
                }
            }
            else if (colName == dsZakupWaluta.FKDokPoz.SyKlasyfPozColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                string syKlasyf = row.IsSyKlasyfPozNull() ? null : row.SyKlasyfPoz;
                cmbSyKlasyfPoz.Visible = true;
                cmbSyKlasyfPoz.Rebind(true);
                // An empty classification code is treated like null and clears the selection.
                if (string.IsNullOrEmpty(syKlasyf))
                {
                    cmbSyKlasyfPoz.SelectedIndex = -1;
                }
                else
                {
                    int pos = cmbSyKlasyfPoz.FindString(syKlasyf, 0,
                        this.dsZakupWaluta.FKKlasyfikatoryPozDok.SyKlasyfPozColumn.ColumnName);
                    if (pos >= 0)
                        cmbSyKlasyfPoz.SelectedIndex = pos;
                }
            }
        }

        /// <summary>
        /// Works the same way for every amount column. If the value differs from the one stored by
        /// dgPozycje_StartEdit, the row's Cust…Recznie flag marks it as typed by hand and the
        /// dependent amounts are recalculated. The R amounts and the totals are recalculated even
        /// when the value is unchanged.
        /// </summary>
        private void dgPozycje_AfterEdit(object sender, RowColEventArgs e)
        {
            Column col = this.dgPozycje.Cols[e.Col];
            string colName = col.Name;

            if (colName == dsZakupWaluta.FKDokPoz.KwotaPozNettoColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                decimal? nowaWartosc = !row.IsKwotaPozNettoNull() ? row.KwotaPozNetto : (decimal?)null;

                // Nullable Equals treats null and null as equal. A change from 100 to 120, or from
                // null to 120, goes into the branch, but confirming 100 unchanged does not.
                if (!(nowaWartosc.Equals(this.wartoscPrzedEdycja)))
                {
                    row.CustNettoRecznie = true;
                    // A null czyPozycjeFakturyWWalucie counts as false. VAT is derived from net
                    // first, then gross from net and VAT, because the gross step needs the new
                    // VAT. When the items are in a currency, the PLN amounts are left as typed.
                    if (!czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
                    {
                        WyliczKwoteVatZNetto(row, false);
                        WyliczKwoteBruttoWgNettoIVat(row, false);
                    }
                }
                WyliczWszystkieKwotyR(row);
                WyliczIWyswietlSumy();
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozVatColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                decimal? nowaWartosc = !row.IsKwotaPozVatNull() ? row.KwotaPozVat : (decimal?)null;

                if (!(nowaWartosc.Equals(this.wartoscPrzedEdycja)))
                {
                    row.CustVatRecznie = true;
                    // When VAT is changed by hand, only the gross amount follows. The net amount
                    // stays as it was.
                    if (!czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
                    {
                        WyliczKwoteBruttoWgNettoIVat(row, false);
                    }
                }
                WyliczWszystkieKwotyR(row);
                WyliczIWyswietlSumy();
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozBruttoColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                decimal? nowaWartosc = !row.IsKwotaPozBruttoNull() ? row.KwotaPozBrutto : (decimal?)null;

                if (!(nowaWartosc.Equals(this.wartoscPrzedEdycja)))
                {
                    row.CustBruttoRecznie = true;
                    if (!czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
                    {
                        // When gross is typed, net and VAT are derived back from it.
                        WyliczKwoteNettoIVatWgBrutto(row, false);
                    }
                }
                WyliczWszystkieKwotyR(row);
                WyliczIWyswietlSumy();
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozNettoWalColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                decimal? nowaWartosc = !row.IsKwotaPozNettoWalNull() ? row.KwotaPozNettoWal : (decimal?)null;

                // Currency amounts always drive the chain, whatever czyPozycjeFakturyWWalucie
                // says: VAT in currency from net, gross in currency, then the PLN values converted
                // from the currency values.
                if (!(nowaWartosc.Equals(this.wartoscPrzedEdycja)))
                {
                    row.CustNettoWalRecznie = true;
                    WyliczKwoteVatWalZNettoWal(row, false);
                    WyliczKwoteBruttoWalWgNettoWalIVatWal(row, false);
                    WyliczWartosciPLNNaPodstawieWartosciWal(row, false);
                }
                WyliczWszystkieKwotyR(row);
                WyliczIWyswietlSumy();
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozVatWalColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                decimal? nowaWartosc = !row.IsKwotaPozVatWalNull() ? row.KwotaPozVatWal : (decimal?)null;

                if (!(nowaWartosc.Equals(this.wartoscPrzedEdycja)))
                {
                    row.CustVatWalRecznie = true;
                    WyliczKwoteBruttoWalWgNettoWalIVatWal(row, false);
                    WyliczWartosciPLNNaPodstawieWartosciWal(row, false);
                }
                WyliczWszystkieKwotyR(row);
                WyliczIWyswietlSumy();
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozBruttoWalColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                decimal? nowaWartosc = !row.IsKwotaPozBruttoWalNull() ? row.KwotaPozBruttoWal : (decimal?)null;

                if (!(nowaWartosc.Equals(this.wartoscPrzedEdycja)))
                {
                    row.CustBruttoWalRecznie = true;
                    // When gross in currency is typed, net and VAT in currency are derived back,
                    // and then the PLN values are converted.
                    WyliczKwoteNettoWalIVatWalWgBruttoWal(row, false);
                    WyliczWartosciPLNNaPodstawieWartosciWal(row, false);
                }
                WyliczWszystkieKwotyR(row);
                WyliczIWyswietlSumy();
            }
            else if (colName == dsZakupWaluta.FKDokPoz.PozVatColumn.ColumnName)
            {
                // A rate change recalculates from the amount the user typed. Net is the anchor
                // when net was entered by hand or when neither net nor gross was. Gross is the
                // anchor only when gross was entered by hand and net was not. These calls pass
                // true as the second argument, unlike the amount branches. With items in a
                // currency, the same choice is made on the currency flags and the PLN values are
                // converted afterwards.
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);

                if (!czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
                {
                    if ((!row.CustNettoRecznie && !row.CustBruttoRecznie) ||
                        (row.CustNettoRecznie))
                    {
                        WyliczKwoteVatZNetto(row, true);
                        WyliczKwoteBruttoWgNettoIVat(row, true);
                    }
                    else if (row.CustBruttoRecznie)
                    {
                        WyliczKwoteNettoIVatWgBrutto(row, true);
                    }
                }
                else
                {
                    if ((!row.CustNettoWalRecznie && !row.CustBruttoWalRecznie) ||
                        (row.CustNettoWalRecznie))
                    {
                        WyliczKwoteVatWalZNettoWal(row, true);
                        WyliczKwoteBruttoWalWgNettoWalIVatWal(row, true);
                        WyliczWartosciPLNNaPodstawieWartosciWal(row, true);
                    }
                    else if (row.CustBruttoWalRecznie)
                    {
                        WyliczKwoteNettoWalIVatWalWgBruttoWal(row, true);
                        WyliczWartosciPLNNaPodstawieWartosciWal(row, true);
                    }
                }

                WyliczWszystkieKwotyR(row);
                WyliczIWyswietlSumy();
            }
            else if (colName == dsZakupWaluta.FKDokPoz.SyFunKwVatColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                // Changing the VAT moment function recalculates the dependent date and refreshes
                // the row's description. Amounts and totals are not touched.
                WyliczWartoscDataZobVat(row);
                row.CustMomentVatOpis = DajOpisMomentVatPozycji(row);
            }
            else if (colName == this.KolumnaRokMcVat)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                // An empty picker clears both year and month together. A picked date stores only
                // its year and month, and the day is dropped.
                if (dtpRokMcVat.ValueIsDbNull)
                {
                    row.SetRokVatNull();
                    row.SetMiesiacVatNull();
                }
                else
                {
                    row.RokVat = (Int16)dtpRokMcVat.Value.Year;
                    row.MiesiacVat = (Int16)dtpRokMcVat.Value.Month;
                }
            }
            else if (colName == dsZakupWaluta.FKDokPoz.SyWalVATColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                string syWalOpisRow = row.IsSyWalVATNull() ? null : row.SyWalVAT;
                // Acts only when the currency actually changed against the code stored in
                // dgPozycje_StartEdit.
                if (!String.Equals(wartoscStringPrzedEdycja, syWalOpisRow))
                {
                    if (!row.IsSyWalVATNull())
                    {
                        // PLN fixes the rate at 1.0 with a converter of 1, clears the rate date
                        // and the hand-entered flag, and recomputes the PLN values, which then
                        // equal the currency values.
                        if (row.SyWalVAT == "PLN")
                        {
                            row.CustKursVATRecznie = false;
                            row.KursVAT = 1.0M;
                            row.JePrzeliczWalVAT = 1;
                            row.SetDataKursuTranKsiegiNull();
                            WyliczWartosciPLNNaPodstawieWartosciWal(row, true);
                        }
                        else if (String.Equals(syWalVat, row.SyWalVAT))
                        {
                            row.JePrzeliczWalVAT = przelicznikKursuWalVat;
                            if (dataKursuWalVat != null)
                            {
                                row.DataKursuTranKsiegi = dataKursuWalVat.Value;
                            }
                            if (kursWalVat != null)
                            {
                                row.KursVAT = kursWalVat.Value;
                                row.CustKursVATRecznie = false;
                            }
                            if (!row.CustKursVATRecznie)
                            {
                                WyliczKursWalVATIWartosciPLNNaPodstawieWartosciWal(row, false);
                            }
                        }
                    }
                    // This also runs when the currency was cleared or set to a third currency,
                    // although no rate was recalculated in those cases.
                    WyliczWszystkieKwotyR(row);
                    WyliczIWyswietlSumy();
                }
            }
            else if (colName == dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                DateTime? nowaWartosc = !row.IsDataKursuTranKsiegiNull() ? row.DataKursuTranKsiegi : (DateTime?)null;

                // The rate is fetched again for a new date only when the date is set, the rate was
                // not typed by hand, the currency is set and is not PLN, and the date really
                // changed.
                if ((!row.IsDataKursuTranKsiegiNull()) && (!row.CustKursVATRecznie) &&
                    (!row.IsSyWalVATNull()) && (row.SyWalVAT != "PLN") && 
                    (!nowaWartosc.Equals(this.wartoscDatyPrzedEdycja)))
                {
                    WyliczKursWalVATIWartosciPLNNaPodstawieWartosciWal(row, false);
                    WyliczWszystkieKwotyR(row);
                    WyliczIWyswietlSumy();
                }
            }
            else if (colName == dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                decimal? nowaWartosc = !row.IsKursVATNull() ? row.KursVAT : (decimal?)null;

                if (!(nowaWartosc.Equals(this.wartoscPrzedEdycja)))
                {
                    // Marks the rate as typed by hand, so later changes of currency or date
                    // (through the checks on CustKursVATRecznie above) do not overwrite it.
                    row.CustKursVATRecznie = true;
                    WyliczWartosciPLNNaPodstawieWartosciWal(row, false);
                    WyliczWszystkieKwotyR(row);
                    WyliczIWyswietlSumy();
                }
            }
            else if (this.dgPozycje.Cols[e.Col].Name == dsZakupWaluta.FKDokPoz.PozEwVatColumn.ColumnName)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                // The editor may already have written the new code into the row, so the old code
                // is put back first. This lets _DajCzyOpiNie and _DajCzyNieOpodatkowane report the
                // characteristics from before the edit.
                if (wartoscStringPrzedEdycja == null)
                {
                    row.SetPozEwVatNull();
                }
                else
                {
                    row.PozEwVat = wartoscStringPrzedEdycja;
                }
                bool wartoscCzyOpiPrzed = _DajCzyOpiNie(row);
                bool wartoscCzyNieOpoPrzed = _DajCzyNieOpodatkowane(row);

                // Then the combo's selection becomes the row's value. No selection stores null.
                if (cmbPozEwVat.SelectedValue != null)
                {
                    row.PozEwVat = (string)cmbPozEwVat.SelectedValue;
                }
                else
                {
                    row.SetPozEwVatNull();
                }

                // The default ProcentR is refilled only when the characteristics returned by those
                // two helpers differ after the change. Totals are not recalculated in this branch.
                if (SprawdzCzyZmianaCechOpiNie(row, wartoscCzyOpiPrzed, wartoscCzyNieOpoPrzed))
                {
                    WypelnijDomyslnyProcentRWPozycji(row);
                }
                WyliczWszystkieKwotyR(row);
            }
            else if (col.UserData != null)
            {
                string tabCzlonPrzed = (string)col.UserData;
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                // Copies the picker's text to the helper only when the picker holds a value, and
                // null otherwise. The row itself is written through dgPozycje_SetUnboundValue.
                string wartosc = pskAnalityka.Wartosc != null ? pskAnalityka.Text : null;
                this.hlpAnalityka.Text = wartosc;
            }
            // Runs after every edit in any column, changed or not, so widths follow the new
            // contents and subscribers are told about the edit.
            AutoRozmiarKolumn();
            OnDaneChanged();
        }

        /// <summary>
        /// Renumbers the remaining items first, then recalculates the R amounts for every row and
        /// the totals, and notifies subscribers last.
        /// </summary>
        private void dgPozycje_AfterDeleteRow(object sender, RowColEventArgs e)
        {
            PonumerujPozycjeVAT();
            WyliczKwotyNettoRVatRIBruttoRDlaWszystkichPozycji();
            WyliczIWyswietlSumy();
            OnDaneChanged();
        }

        /// <summary>
        /// Supplies the displayed value of unbound cells. The year-month cell shows the first day
        /// of the month only when both year and month are positive. Unlike the editor preset in
        /// dgPozycje_StartEdit, a month of zero shows an empty cell.
        /// </summary>
        private void dgPozycje_GetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            Column col = this.dgPozycje.Cols[e.Col];
            if (col.Name == KolumnaRokMcVat)
            {
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
                if (row != null && (!row.IsRokVatNull()) && (!row.IsMiesiacVatNull()) && (row.RokVat > 0) && (row.MiesiacVat > 0))
                    e.Value = new DateTime(row.RokVat, row.MiesiacVat, 1);
                else
                    e.Value = null;
            }
            else if (col.UserData != null)
            {
                string tabCzlonPrzed = (string)col.UserData;
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);

                // Analytic cells show the value that DajWartoscObiektuDlaPozycji returns for the
                // column's UserData string and the row.
                e.Value = DajWartoscObiektuDlaPozycji(tabCzlonPrzed, row);

            }
        }

        /// <summary>
        /// Stores an edited analytic value in the row. A value that is not a string reaches
        /// ZapiszWartoscObiektuDlaPozycji as null through the as cast. The year-month column is not
        /// handled here, because dgPozycje_AfterEdit writes its year and month.
        /// </summary>
        private void dgPozycje_SetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            Column col = this.dgPozycje.Cols[e.Col];

            if (col.UserData != null)
            {
                string tabCzlonPrzed = (string)col.UserData;
                DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);

                ZapiszWartoscObiektuDlaPozycji(tabCzlonPrzed, e.Value as string, null, row);
            }
        }

        private void dgPozycje_RowColChange(object sender, EventArgs e)
        {
        }

        #endregion dgPozycje
    }
}
