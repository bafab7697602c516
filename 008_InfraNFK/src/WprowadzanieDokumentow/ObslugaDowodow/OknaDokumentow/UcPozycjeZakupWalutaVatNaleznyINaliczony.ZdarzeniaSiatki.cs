/*
 * Event handlers for the line-item grid dgPozycje, where each row is a DSZakupWaluta.FKDokPozRow
 * holding net, VAT and gross amounts in PLN and in a currency, a VAT rate, a currency and an
 * exchange rate. When an amount, rate, currency, rate date or exchange rate is edited, the
 * matching handler compares the new value with the before-edit fields wartoscPrzedEdycja,
 * wartoscStringPrzedEdycja or wartoscDatyPrzedEdycja. It sets the Cust*Recznie flags recording
 * which amount was typed, derives the other amounts, then refreshes the R amounts and the totals.
 * The flag czyPozycjeFakturyWWalucie switches between PLN-driven and currency-driven calculation.
 * Other handlers map unbound columns to row data, run lookup dialogs for the combos, block some
 * cells from editing, validate rows before saving and adjust cell drawing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Standardy;
using Infra.XInfra;
using Infra.Formy;
using System.Collections.Generic;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Infra.XInfra.Refleksja;
using Infra.Narzedzia;
using Infra.Bezpieczenstwo;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
	public partial class UcPozycjeZakupWalutaVatNaleznyINaliczony : UserControl
	{
		#region AfterEdit, AfterAddRow, AfterDeleteRow oraz GetUnboundValue, SetUnboundValue
		/// <summary>
		/// Picks a branch by the edited column's name. Amount branches recompute dependent values
		/// only on a real change, but always refresh R amounts and totals. Every edit ends with
		/// column auto-sizing and a change notification.
		/// </summary>
		private void dgPozycje_AfterEdit(object sender, RowColEventArgs e)
		{
			Column col = dgPozycje.Cols[e.Col];
			string colName = col.Name;
			
			if (colName == dsZakupWaluta.FKDokPoz.KwotaPozNettoColumn.ColumnName)
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				// A null cell becomes an empty decimal? so clearing a cell is compared with the
				// before-edit value like any other value.
				decimal? kwotaPozNettoNowa = !row.IsKwotaPozNettoNull() ? row.KwotaPozNetto : new decimal?();

				if (!kwotaPozNettoNowa.Equals(wartoscPrzedEdycja))
				{
					// This flag later steers the VAT-rate branch, which keeps the manually entered
					// net and derives VAT and gross from it.
					row.CustNettoRecznie = true;
					// In currency mode the PLN amounts come from currency amounts, so they are not
					// derived from each other here.
					if (!czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
					{
						WyliczKwoteVatZNetto(row, false);
						WyliczKwoteBruttoWgNettoIVat(row, false);
					}
				}

				// Runs even when the value did not change, so R amounts and totals are refreshed
				// after every commit in this column.
				WyliczWszystkieKwotyR(row);
				WyliczIWyswietlSumy();
			}
			else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozVatColumn.ColumnName)
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				decimal? kwotaPozVatNowa = !row.IsKwotaPozVatNull() ? row.KwotaPozVat : new decimal?();

				if (!kwotaPozVatNowa.Equals(wartoscPrzedEdycja))
				{

					row.CustVatRecznie = true;
					if (!czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
					{
						// A typed VAT keeps the net value and only rebuilds gross from net plus
						// VAT.
						WyliczKwoteBruttoWgNettoIVat(row, false);
					}
				}

				WyliczWszystkieKwotyR(row);
				WyliczIWyswietlSumy();
			}
			else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozBruttoColumn.ColumnName)
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				decimal? kwotaPozBruttoNowa = !row.IsKwotaPozBruttoNull() ? row.KwotaPozBrutto : new decimal?();

				if (!kwotaPozBruttoNowa.Equals(wartoscPrzedEdycja))
				{

					row.CustBruttoRecznie = true;
					if (!czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
					{
						// A typed gross is split back into net and VAT.
						WyliczKwoteNettoIVatWgBrutto(row, false);
					}
				}

				WyliczWszystkieKwotyR(row);
				WyliczIWyswietlSumy();
			}
			else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozNettoWalColumn.ColumnName)
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				decimal? kwotaPozNetoWalNowa = !row.IsKwotaPozNettoWalNull() ? row.KwotaPozNettoWal : new decimal?();

				if (!kwotaPozNetoWalNowa.Equals(wartoscPrzedEdycja))
				{
					// The order matters: currency VAT comes from currency net, currency gross from
					// both, and only then are PLN amounts converted from the finished currency
					// amounts.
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
				decimal? kwotaPozVatWalNowa = !row.IsKwotaPozVatWalNull() ? row.KwotaPozVatWal : new decimal?();

				if (!kwotaPozVatWalNowa.Equals(wartoscPrzedEdycja))
				{
					row.CustVatWalRecznie = true;
					// A typed currency VAT keeps currency net, rebuilds currency gross, then
					// converts to PLN.
					WyliczKwoteBruttoWalWgNettoWalIVatWal(row, false);
					WyliczWartosciPLNNaPodstawieWartosciWal(row, false);
				}

				WyliczWszystkieKwotyR(row);
				WyliczIWyswietlSumy();

			}
			else if (colName == dsZakupWaluta.FKDokPoz.KwotaPozBruttoWalColumn.ColumnName)
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				decimal? kwotaPozBruttoWalNowa = !row.IsKwotaPozBruttoWalNull() ? row.KwotaPozBruttoWal : new decimal?();

				if (!kwotaPozBruttoWalNowa.Equals(wartoscPrzedEdycja))
				{
					row.CustBruttoWalRecznie = true;
					// A typed currency gross is split into currency net and VAT before converting
					// to PLN.
					WyliczKwoteNettoWalIVatWalWgBruttoWal(row, false);
					WyliczWartosciPLNNaPodstawieWartosciWal(row, false);
				}

				WyliczWszystkieKwotyR(row);
				WyliczIWyswietlSumy();
			}
			else if (colName == dsZakupWaluta.FKDokPoz.PozVatColumn.ColumnName)
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				if (!czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
				{
					// After a rate change, net is kept when it was typed or when neither net nor
					// gross was typed, and VAT and gross are derived from it. Only a typed gross
					// without a typed net keeps gross instead. Example: CustNettoRecznie false and
					// CustBruttoRecznie true takes the else branch.
					if (row.CustNettoRecznie || (!row.CustNettoRecznie && !row.CustBruttoRecznie))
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
					// Same choice as above, using the currency flags, followed by conversion to
					// PLN.
					if (row.CustNettoWalRecznie || (!row.CustNettoWalRecznie && !row.CustBruttoWalRecznie))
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
				// Changing the VAT moment recomputes its date and refreshes the row's description
				// text.
				WyliczWartoscDataZobVat(row);

				row.CustMomentVatOpis = DajOpisMomentVatPozycji(row);
			}
			else if (colName == KolumnaRokMcVat)
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				// The year-month column is unbound: its value comes from the dtpRokMcVat editor,
				// and an empty editor clears both year and month.
				if (dtpRokMcVat.ValueIsDbNull)
				{
					row.SetRokVatNull();
					row.SetMiesiacVatNull();
				}
				else
				{
					row.RokVat = (short)dtpRokMcVat.Value.Year;
					row.MiesiacVat = (short)dtpRokMcVat.Value.Month;
				}
			}
			else if (colName == dsZakupWaluta.FKDokPoz.SyWalVATColumn.ColumnName)
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				string wartoscPoEdycji = row.IsSyWalVATNull() ? null : row.SyWalVAT;

				if (!String.Equals(wartoscStringPrzedEdycja, wartoscPoEdycji))
				{
					if (!row.IsSyWalVATNull())
					{
						// For PLN the rate is forced to 1, with multiplier 1, no rate date and the
						// manual-rate flag cleared. PLN amounts are then recomputed from currency
						// amounts.
						if (row.SyWalVAT == "PLN")
						{
							row.CustKursVATRecznie = false;
							row.KursVAT = (decimal)1.0;
							row.JePrzeliczWalVAT = 1;
							row.SetDataKursuTranKsiegiNull();
							WyliczWartosciPLNNaPodstawieWartosciWal(row, true);
						}
						else if (String.Equals(syWalVat, row.SyWalVAT))
						{

							row.JePrzeliczWalVAT = przelicznikKursuWalVat;

							if (dataKursuWalVat.HasValue)
								row.DataKursuTranKsiegi = dataKursuWalVat.Value;
							if (kursWalVat.HasValue)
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
					// Runs only when the currency actually changed; any other currency leaves the
					// row's rate fields untouched.
					WyliczWszystkieKwotyR(row);
					WyliczIWyswietlSumy();
				}
			}
			else if (colName == dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName)
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				DateTime? dataKursuPoEdycji = !row.IsDataKursuTranKsiegiNull() ? row.DataKursuTranKsiegi : (DateTime?)null;

				// The rate is fetched for the new date only when a date is set, the rate was not
				// typed manually, a non-PLN currency is set and the date really changed. A typed
				// rate therefore survives date edits.
				if (!row.IsDataKursuTranKsiegiNull() && !row.CustKursVATRecznie && !row.IsSyWalVATNull() && row.SyWalVAT != "PLN" && !dataKursuPoEdycji.Equals(wartoscDatyPrzedEdycja))
				{
					WyliczKursWalVATIWartosciPLNNaPodstawieWartosciWal(row, false);
					WyliczWszystkieKwotyR(row);
					WyliczIWyswietlSumy();
				}
			}
			else if (colName == dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName)
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				decimal? kursVatPoEdycji = !row.IsKursVATNull() ? row.KursVAT : new decimal?();

				if (!kursVatPoEdycji.Equals(wartoscPrzedEdycja))
				{
					// Marking the rate as manual stops later currency or date edits from
					// overwriting it.
					row.CustKursVATRecznie = true;
					WyliczWartosciPLNNaPodstawieWartosciWal(row, false);
					WyliczWszystkieKwotyR(row);
					WyliczIWyswietlSumy();
				}
			}
			else if (dgPozycje.Cols[e.Col].Name == dsZakupWaluta.FKDokPoz.PozEwVatColumn.ColumnName)
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				// Temporarily puts back the before-edit code so the two helpers below read the
				// traits of the previous value; the new value from cmbPozEwVat is applied
				// afterwards.
				if (wartoscStringPrzedEdycja == null)
					row.SetPozEwVatNull();
				else
					row.PozEwVat = wartoscStringPrzedEdycja;
				bool wartoscCzyOpiPrzed = _DajCzyOpiNie(row);
				bool wartoscCzyNieOpoPrzed = _DajCzyNieOpodatkowane(row);

				if (cmbPozEwVat.SelectedValue != null)
					row.PozEwVat = (string)cmbPozEwVat.SelectedValue;
				else
					row.SetPozEwVatNull();

				// The default R percentage is refilled only when the new code changes those traits
				// compared with the old one.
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

				if (pskAnalityka.Wartosc != null)
					hlpAnalityka.Text = pskAnalityka.Text;
				else
					hlpAnalityka.Text = null;
			}
			AutoRozmiarKolumn();
			OnDaneChanged();
		}

		/// <summary>
		/// After a delete, rows are renumbered and R amounts recomputed for every remaining row
		/// before the totals are refreshed.
		/// </summary>
		private void dgPozycje_AfterDeleteRow(object sender, RowColEventArgs e)
		{
			PonumerujPozycjeVAT();
			WyliczKwotyNettoRVatRIBruttoRDlaWszystkichPozycji();
			WyliczIWyswietlSumy();
			OnDaneChanged();
		}

		private void dgPozycje_GetUnboundValue(object sender, UnboundValueEventArgs e)
		{
			Column col = dgPozycje.Cols[e.Col];
			// The year-month column is built from RokVat and MiesiacVat as day 1 of that month.
			// Missing or non-positive parts give null, so the DateTime constructor never gets
			// month 0.
			if (dgPozycje.Cols[e.Col].Name != KolumnaRokMcVat)
			{
				if (col.UserData != null)
				{
					string dataMapping = (string)col.UserData;
					DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);

					// Other unbound columns read their value through the mapping string kept in
					// the column's UserData.
					e.Value = DajWartoscObiektuDlaPozycji(dataMapping, row);
				}
			}
			else
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				if (row != null && !row.IsRokVatNull() && !row.IsMiesiacVatNull() && row.RokVat > 0 && row.MiesiacVat > 0)
				{
					e.Value = new DateTime(row.RokVat, row.MiesiacVat, 1);
				}
				else
				{
					e.Value = null;
				}
			}
		}

		private void dgPozycje_SetUnboundValue(object sender, C1.Win.C1FlexGrid.UnboundValueEventArgs e)
		{
			Column col = dgPozycje.Cols[e.Col];

			if (col.UserData != null)
			{
				string dataMapping = (string)col.UserData;
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
				// Only string values are written; any other value type reaches the row as null
				// through the as cast.
				ZapiszWartoscObiektuDlaPozycji(dataMapping, e.Value as string, null, row);
			}
		}
		#endregion

		#region pola AjaxDropDown
		private void cmbPozEwVat_BtnSzukajClick(object sender, EventArgs e)
		{
			try
			{
				// Left empty (no filter) when the register allows opi-nie purchases, and set to
				// false otherwise.
				bool? czyPoprzednieForZakOpiNie = new bool?();
				if (!rejestr.czyZakupOpiNie.Value)
					czyPoprzednieForZakOpiNie = false;
				FKPozEwidencjiVat dw = CntrlFKPozEwidencjiVat.DajUchwyt(upr, okres.okresO.DajXOkres()).Szukaj(czyPoprzednieForZakOpiNie,this);
				// The list is refreshed before searching it, so a code added inside the dialog can
				// be found and selected.
				OdswiezPozEwidencjiVAT();
				if (dw != null)
				{
					int pos = cmbPozEwVat.FindString(dw.pozEwVat, 0, dsGridPozVat.FKPozEwidencjiVat.PozEwVatColumn.ColumnName);
					if (pos >= 0)
						cmbPozEwVat.SelectedIndex = pos;

					cmbPozEwVat._ClearErrors();
				}
			}
			catch
			{}
		}

		private void cmbFKWskVatOpod_BtnSzukajClick(object sender, EventArgs e)
		{
			try
			{
				CntrlFKWskVatOpod cntrl = new CntrlFKWskVatOpod(upr,okres.okresO.DajXOkres());
				FKWskVatOpod curr = null;
				if (cmbFKWskVatOpod.SelectedIndex >= 0)
				{
					// The current binding-source row seeds the dialog with the present selection.
					curr = FKWskVatOpod.DataRow2FKWskVatOpod((DSFKWskVatOpod.FKWskVatOpodRow)((DataRowView)bdsFKWskVatOpod.Current).Row);
				}
				curr = cntrl.Szukaj(curr, this.FindForm());
				// Refreshing before setting Text lets the combo match a value added in the dialog.
				OdswiezFKWskVatOpod();
				if (curr != null)
				{
					cmbFKWskVatOpod.Text = curr.procentR.Value.ToString();
					cmbFKWskVatOpod._ClearErrors();
				}
			}
			catch (Exception ex)
			{
				Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd","Błąd",ex);
			}
		}
		

		private void cmbSyKlasyfPoz_BtnSzukajClick(object sender, EventArgs e)
		{
			try
			{
				// The search is limited by the register's rdRejestru value.
				FKKlasyfikatoryPozDok curr = CntrlFKKlasyfikatoryPozDok.DajUchwyt(upr, okres.okresO.DajXOkres()).Szukaj(rejestr.rdRejestru,this);
				OdswiezSyKlasyfPoz();
				if (curr != null)
				{
					cmbSyKlasyfPoz.Text = curr.syKlasyfPoz;
					cmbSyKlasyfPoz._ClearErrors();
				}
			}
			catch (Exception ex)
			{
				Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd","Błąd",ex);
			}
		}

		private void cmbXTabVat_BtnSzukajClick(object sender, EventArgs e)
		{
			try
			{
				XTabVat curr = CntrlXTabVat.DajUchwyt(upr, okres.okresO.DajXOkres()).SzukajSprzedaz(true, false, this.FindForm());
				OdswiezXTabVAT();
				if (curr != null)
				{
					cmbXTabVat.Text = curr.pozVat;
					cmbXTabVat._ClearErrors();
				}
			}
			catch (Exception ex)
			{
				Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd","Błąd",ex);
			}
		}

		private void cmbMoment_BtnSzukajClick(object sender, EventArgs e)
		{
			try
			{
				CntrlFKFunKwVat cntrl = new CntrlFKFunKwVat(upr,okres.okresO.DajXOkres());
				FKFunKwVat curr = cntrl.Szukaj(this.FindForm());
				OdswiezDaneFKFunKWVAT();
				if (curr != null)
				{
					cmbMoment.Text = curr.syFunKwVat;
				}
			}
			catch (Exception ex)
			{
				Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd","Błąd",ex);
			}
		}
		#endregion

		#region piola InfraC1Combo

		/// <summary>
		/// The typed text is remembered first. If the dialog returns nothing, whether cancelled or
		/// failed, the earlier non-empty text is restored.
		/// </summary>
		private void cmbSymbolWaluty_BtnSzukajClick(object sender, EventArgs e)
		{
			string szukanaWartosc = cmbSymbolWaluty.Text;
			XWykazWalut curr = null;
			CntrlXWykazWalut cntrl = new CntrlXWykazWalut(upr, okres.okresO.DajXOkres());
			try
			{
				curr = cntrl.Szukaj(this.FindForm());
				OdswiezXWykazWalut();
			}
			catch (Exception ex)
			{
				Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyborze waluty", "Błąd", ex);
			}

			if (curr != null)
			{
				cmbSymbolWaluty.Text = curr.syWaluty;
			}
			else
				if (!String.IsNullOrEmpty(szukanaWartosc))
					cmbSymbolWaluty.Text = szukanaWartosc;
		}
		#endregion

		#region Sprawdzenie poprawności i nietypowe wymagania
		private void dgPozycje_RowColChange(object sender, EventArgs e)
		{
		}

		private void dgPozycje_TestujMozliwoscEdycjiDlaTabulacji(object sender, RowColEventArgs e)
		{
			// In currency mode a row in PLN cannot edit its rate, rate date or PLN amounts,
			// because the PLN branch fixes the rate at 1 and derives PLN from currency amounts.
			// Fixed rows and columns are skipped.
			if (czyPozycjeFakturyWWalucie.GetValueOrDefault(false) && e.Row >= dgPozycje.Rows.Fixed && e.Col >= dgPozycje.Cols.Fixed)
			{
				Column col = dgPozycje.Cols[e.Col];

				if (col.Name == dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName ||
					col.Name == dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName ||
					col.Name == dsZakupWaluta.FKDokPoz.KwotaPozBruttoColumn.ColumnName ||
					col.Name == dsZakupWaluta.FKDokPoz.KwotaPozNettoColumn.ColumnName ||
					col.Name == dsZakupWaluta.FKDokPoz.KwotaPozVatColumn.ColumnName
					)
				{
					DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
					if (row != null && !row.IsSyWalVATNull() && row.SyWalVAT == "PLN")
					{
						e.Cancel = true;
					}
				}
			}
			if (dgPozycje.Cols[e.Col].Name == dsZakupWaluta.FKDokPoz.ProcentRColumn.ColumnName)
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);

				// The R percentage is editable only for rows whose register code has the opi-nie
				// trait.
				if (!_DajCzyOpiNie(row))
				{
					e.Cancel = true;
				}
			}
		}
		
		/// <summary>
		/// A new row is numbered, filled with defaults, and then given values from the row above
		/// when one exists. That copy runs last, so it can replace the defaults.
		/// </summary>
		private void dgPozycje_AfterAddRow(object sender, RowColEventArgs e)
		{
			PonumerujPozycjeVAT();
			DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(e.Row);
			WypelnijDomyslneWartosciEwVatWPozycji(row);
			WypelnijDomyslnyProcentRWPozycji(row);
			WypelnijDomyslneWartosciWalutyWPozycji(row);

			DSZakupWaluta.FKDokPozRow rowPop = DajDaneZGrida(e.Row - 1);
			if (rowPop != null)
			{
				WypelnijDomyslneWartosciZPoprzedniejPozycji(row, rowPop);
			}

			OnDaneChanged();
		}

		/// <summary>
		/// Saving needs at least one row that would be saved.
		/// </summary>
		private void walGrid__WymaganeValidation(object sender, CustomValidationEventArgs e)
		{
			DSZakupWaluta.FKDokPozRow[] rows = _DajPozycjePotencjalnieDoZapisu();
			if (rows.Length == 0)
				e.CriticalError = true;
		}

		/// <summary>
		/// Three passes, each stopping at the first failing row: required cells, non-zero amounts,
		/// then currency.
		/// </summary>
		void walGrid__CustomValidation(object sender, CustomValidationEventArgs e)
		{
			DSZakupWaluta.FKDokPozRow[] rows = _DajPozycjePotencjalnieDoZapisu();

			for (int i = dgPozycje.Cols.Fixed; i < dgPozycje.Cols.Count; i++)
			{
				Column col = dgPozycje.Cols[i];

				// Checks only visible, editable, bound columns, skipping the line number and
				// year-month columns. Unbound columns are the ones with UserData.
				if (col.Visible && col.AllowEditing)
					if (!String.IsNullOrEmpty(col.Name) && col.Name != dsZakupWaluta.FKDokPoz.DokLpPozColumn.ColumnName && col.Name != KolumnaRokMcVat && col.UserData == null)
					{
						foreach (DSZakupWaluta.FKDokPozRow rowPoz in rows)
						{
							if (rowPoz.IsNull(col.Name))
							{
								//Teraz jest jeszcze taki wyjątek, kiedy data kursu jest pusta i waluta jest PLN - wtedy jest to dopuszczalne

								if (!(czyPozycjeFakturyWWalucie.GetValueOrDefault(false) && col.Name == dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName && !rowPoz.IsSyWalVATNull() && rowPoz.SyWalVAT == "PLN"))
								{
									e.CriticalError = true;
									e.ErrorMessage = "Nie wypełniono wszystkich danych w pozycji o numerze: " + rowPoz.DokLpPoz.ToString();
									break;
								}
							}
						}
					}
			
			}

			if (!e.CriticalError)
			{
				//Czy pozostałe pola danych finansowych są wypełnione

				foreach (DSZakupWaluta.FKDokPozRow rowPoz in rows)
				{
					if (!czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
					{
						// In PLN mode net, VAT and gross must all be set and gross must be
						// non-zero; a zero net or VAT alone still passes.
						if (rowPoz.IsKwotaPozNettoNull() || rowPoz.IsKwotaPozBruttoNull() || rowPoz.KwotaPozBrutto == 0 || rowPoz.IsKwotaPozVatNull())
						{
							e.CriticalError = true;
							e.ErrorMessage = "Zerowe pozycje nie są dopuszczalne (pozycja: " + rowPoz.DokLpPoz.ToString() + ")";
							break;
						}
					}
					else if (rowPoz.IsKwotaPozNettoWalNull() || rowPoz.IsKwotaPozBruttoWalNull() || rowPoz.KwotaPozBruttoWal == 0 || rowPoz.IsKwotaPozVatWalNull() ||
					    rowPoz.IsKwotaPozNettoWalNull() || rowPoz.IsKwotaPozBruttoWalNull() || rowPoz.KwotaPozBrutto == 0 || rowPoz.IsKwotaPozVatWalNull())
					{
						e.CriticalError = true;
						e.ErrorMessage = "Zerowe pozycje nie są dopuszczalne (pozycja: " + rowPoz.DokLpPoz.ToString() + ")";
						break;
					}

				}
			}

			// In currency mode every row needs a currency, which must be either PLN or the
			// document's VAT currency syWalVat.
			if (!e.CriticalError && czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
			{
				foreach (DSZakupWaluta.FKDokPozRow rowPoz in rows)
				{
					if (rowPoz.IsSyWalVATNull() || String.IsNullOrEmpty(rowPoz.SyWalVAT))
					{
						e.CriticalError = true;
						e.ErrorMessage = "Nie wypełniono waluty (pozycja: " + rowPoz.DokLpPoz.ToString() + ")";
						break;
					}
					else if (!rowPoz.IsSyWalVATNull() && rowPoz.SyWalVAT != "PLN" && !String.Equals(syWalVat, rowPoz.SyWalVAT))
					{
						e.CriticalError = true;
						e.ErrorMessage = "Błędna waluta. Dopuszczalna jest waluta wyceny VAT lub PLN (pozycja: " + rowPoz.DokLpPoz.ToString() + ")";
						break;
					}
				}
			}
		}

		private void pskAnalityka_OnSzukajClick(object sender, EventArgs args)
		{
			#region Wybór analityki
			try
			{
				DSZakupWaluta.FKDokPozRow row = DajDaneZGrida(dgPozycje.Row);
				// The class to search comes from the editor's CzlonPrzed. The chosen object's key
				// becomes the editor text, so the grid value is stored as that key.
				string klasaObiekt = this.pskAnalityka.CzlonPrzed;
				if (row != null && klasaObiekt != null)
				{
					IKlasaDziedzinowa dw = new CntrlRefleksja(upr, okres.okresO.DajXOkres()).DajObiektSzukanie(klasaObiekt, this, null);
					if (dw != null)
					{
						this.pskAnalityka.Text = dw.I_DajKlucz();
					}
				}
			}
			catch (Exception ex)
			{
				Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyborze wartości", "Błąd", ex);
			}
			#endregion
		}
		#endregion

		#region Wyprzedzające rysowanie komórek
		/// <summary>
		/// Umożliwia na zwykłe rysowanie i szeroko rozumiane przetwarzanie komórek
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgPozycje_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
		{
			// Data cells of the register-code column show the description found by period and
			// code; when no match is found, the raw code stays.
			if (e.Row >= dgPozycje.Rows.Fixed && e.Col >= dgPozycje.Cols.Fixed)
			{

				if (dgPozycje.Cols[e.Col].Name == dsZakupWaluta.FKDokPoz.PozEwVatColumn.ColumnName)
				{
					object rvRowSrc = dgPozycje.Rows[e.Row].DataSource;
					if (rvRowSrc != null)
					{
						DSZakupWaluta.FKDokPozRow rowData = (DSZakupWaluta.FKDokPozRow)((DataRowView)rvRowSrc).Row;
						if (!rowData.IsPozEwVatNull())
						{
							DSGridPozVat.FKPozEwidencjiVatRow rowPozEwVat = dsGridPozVat.FKPozEwidencjiVat.FindByOkresOPozEwVat((short)okres.okresO, rowData.PozEwVat);
							if (rowPozEwVat != null) e.Text = rowPozEwVat.ExprOpis;

						}
					}
				}
			}
			else if ((e.Row >= dgPozycje.Rows.Fixed && e.Row < dgPozycje.Rows.Count - 1) && e.Col == 0)
			{
				// The fixed first column of each data row except the last grid row shows the
				// cancel button image.
				e.Image =  Properties.Resources.button_Anuluj;
			} 
		}
		#endregion
	}

}
