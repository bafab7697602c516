/*
 * Handles the grid and lookup-button events of a user control that edits purchase document
 * positions, with extra rules when czyPozycjeFakturyWWalucie is true. The edit-gating handler
 * locks amount and rate columns for rows whose VAT currency is PLN, and the validation handler
 * allows an empty rate date for those same rows. Adding a row renumbers the positions and fills in
 * defaults. Clicking the icon in column 0 deletes a position and then calls the after-delete
 * handler directly. Each lookup button refreshes its combo's data source before putting the chosen
 * key in the combo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using C1.Win.C1Input;

using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Properties;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.Refleksja;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
	{
	public partial class UcPozycjeZakupWaluta : UserControl
		{
		#region eventy formularza pozycji

		/// <summary>
		/// Sets e.Cancel to block the cell. Two independent checks can do so: the currency-mode
		/// lock on amount and rate columns, and a ProcentR check that runs for every row and mode.
		/// </summary>
		private void dgPozycje_TestujMozliwoscEdycjiDlaTabulacji(object sender, RowColEventArgs e)
			{
			if (czyPozycjeFakturyWWalucie == true)
				{
				// Header rows and fixed columns are never locked by the currency rule.
				if (e.Row >= dgPozycje.Rows.Fixed && e.Col >= dgPozycje.Cols.Fixed)
					{
					Column kol = dgPozycje.Cols[e.Col];
					if (kol.Name == dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName
						|| kol.Name == dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName
						|| kol.Name == dsZakupWaluta.FKDokPoz.KwotaPozBruttoColumn.ColumnName
						|| kol.Name == dsZakupWaluta.FKDokPoz.KwotaPozNettoColumn.ColumnName
						|| kol.Name == dsZakupWaluta.FKDokPoz.KwotaPozVatColumn.ColumnName)
						{
						DSZakupWaluta.FKDokPozRow wiersz = DajDaneZGrida(e.Row);
						// In currency mode, a position whose VAT currency is PLN has these five
						// columns read-only, because no conversion applies to it.
						if (wiersz != null && !wiersz.IsSyWalVATNull() && wiersz.SyWalVAT == "PLN")
							e.Cancel = true;
						}
					}
				}
			// This check sits outside the currency and fixed-range checks, so it applies even when
			// the currency flag is off. _DajCzyOpiNie decides whether ProcentR is editable for the
			// row.
			if (dgPozycje.Cols[e.Col].Name == dsZakupWaluta.FKDokPoz.ProcentRColumn.ColumnName)
				{
				DSZakupWaluta.FKDokPozRow wiersz = DajDaneZGrida(e.Row);
				if (!_DajCzyOpiNie(wiersz)) e.Cancel = true;
				}
			}

		private void dgPozycje_AfterAddRow(object sender, RowColEventArgs e)
			{
			// Renumbering runs before the defaults are filled, so the new row already has its
			// position number.
			PonumerujPozycjeVAT();

			DSZakupWaluta.FKDokPozRow nowyWiersz = DajDaneZGrida(e.Row);
			WypelnijDomyslneWartosciEwVatWPozycji(nowyWiersz);
			WypelnijDomyslnyProcentRWPozycji(nowyWiersz);
			WypelnijDomyslneWartosciWalutyWPozycji(nowyWiersz);

			// Values from the row above are applied last, after the row's own defaults. This step
			// is skipped when DajDaneZGrida yields null for that row.
			DSZakupWaluta.FKDokPozRow poprzedniWiersz = DajDaneZGrida(e.Row - 1);
			if (poprzedniWiersz != null)
			{
				WypelnijDomyslneWartosciZPoprzedniejPozycji(nowyWiersz, poprzedniWiersz);
			}
			OnDaneChanged();
			}

		private void walGrid__WymaganeValidation(object sender, CustomValidationEventArgs e)
			{
			// Fails the required check when no position would be saved.
			if (_DajPozycjePotencjalnieDoZapisu().Length == 0) e.CriticalError = true;
			}

		/// <summary>
		/// Runs three passes over the positions that would be saved. Later passes run only if no
		/// critical error was found earlier: required cells, then non-empty amounts, then currency.
		/// </summary>
		private void walGrid__CustomValidation(object sender, CustomValidationEventArgs e)
			{
			DSZakupWaluta.FKDokPozRow[] pozycje = _DajPozycjePotencjalnieDoZapisu();
			for (int i = dgPozycje.Cols.Fixed; i < dgPozycje.Cols.Count; i++)
				{
				var col = dgPozycje.Cols[i];
				// Checks only visible, editable, named columns, skipping the position number, the
				// KolumnaRokMcVat column and any column carrying UserData.
				if (col.Visible && col.AllowEditing && !string.IsNullOrEmpty(col.Name)
					&& col.Name != dsZakupWaluta.FKDokPoz.DokLpPozColumn.ColumnName
					&& col.Name != this.KolumnaRokMcVat
					&& col.UserData == null)
					{
					foreach (DSZakupWaluta.FKDokPozRow row in pozycje)
						{
						if (row.IsNull(col.Name))
							{
							// A PLN position in currency mode may leave DataKursuTranKsiegi empty,
							// matching the lock set in the edit-gating handler.
							if (czyPozycjeFakturyWWalucie != true || col.Name != dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName || row.IsSyWalVATNull() || row.SyWalVAT != "PLN")
								{
								e.CriticalError = true;
								e.ErrorMessage = "Nie wypełniono wszystkich danych w pozycji o numerze: " + row.DokLpPoz.ToString();
								// This break leaves only the row loop, so later columns are still
								// checked. The message therefore names a row from the last column
								// found with an empty cell.
								break;
								}
							}
						}
					}
				}
			if (!e.CriticalError)
				{
				foreach (DSZakupWaluta.FKDokPozRow pozycja in pozycje)
					{
					// Outside currency mode only the base amounts are required and gross must be
					// non-zero. In currency mode the currency amounts must also be filled and
					// non-zero. For example, a currency position with KwotaPozBruttoWal 100 and
					// KwotaPozBrutto 0 fails.
					if (czyPozycjeFakturyWWalucie != true)
						{
						if (pozycja.IsKwotaPozNettoNull() || pozycja.IsKwotaPozBruttoNull() || pozycja.KwotaPozBrutto == 0 || pozycja.IsKwotaPozVatNull())
							{
							e.CriticalError = true;
							e.ErrorMessage = "Zerowe pozycje nie są dopuszczalne (pozycja: " + pozycja.DokLpPoz.ToString() + ")";
							break;
							}
						}
					else
						{
						if (pozycja.IsKwotaPozNettoWalNull() || pozycja.IsKwotaPozBruttoWalNull() || pozycja.KwotaPozBruttoWal == 0 || pozycja.IsKwotaPozVatWalNull() || pozycja.IsKwotaPozNettoNull() || pozycja.IsKwotaPozBruttoNull() || pozycja.KwotaPozBrutto == 0 || pozycja.IsKwotaPozVatNull())
							{
							e.CriticalError = true;
							e.ErrorMessage = "Zerowe pozycje nie są dopuszczalne (pozycja: " + pozycja.DokLpPoz.ToString() + ")";
							break;
							}
						}
					}
				}
			if (e.CriticalError == false && czyPozycjeFakturyWWalucie == true)
				foreach (DSZakupWaluta.FKDokPozRow pozycja in pozycje)
					{
					if (pozycja.IsSyWalVATNull() || string.IsNullOrEmpty(pozycja.SyWalVAT))
						{
						e.CriticalError = true;
						e.ErrorMessage = "Nie wypełniono waluty (pozycja: " + pozycja.DokLpPoz.ToString() + ")";
						break;
						}
					else if (!pozycja.IsSyWalVATNull() && pozycja.SyWalVAT != "PLN" && !string.Equals(syWalVat, pozycja.SyWalVAT))
						{
						e.CriticalError = true;
						e.ErrorMessage = "Błędna waluta. Dopuszczalna jest waluta wyceny VAT lub PLN (pozycja: " + pozycja.DokLpPoz.ToString() + ")";
						break;
						}
					}
			}

		private void cmbPozEwVat_BtnSzukajClick(object sender, EventArgs e)
			{
			try
				{
				bool? czyOpiNie = null;
				// The lookup is filtered with false only when the register flag is false;
				// otherwise null is passed.
				if (rejestr.czyZakupOpiNie.Value == false) czyOpiNie = false;

				var sy = CntrlFKPozEwidencjiVat.DajUchwyt(upr, XOkresy.DajXOkres(okres.okresO)).Szukaj(czyOpiNie, this);
				// The list is refreshed before searching it, so an entry added inside the lookup
				// can be selected.
				OdswiezPozEwidencjiVAT();
				if (sy != null)
					{
					// FindString searches the PozEwVat column from index 0. A result of -1 leaves
					// the selection unchanged.
					var idx = cmbPozEwVat.FindString(sy.pozEwVat, 0, dsGridPozVat.FKPozEwidencjiVat.PozEwVatColumn.ColumnName);
					if (idx >= 0) cmbPozEwVat.SelectedIndex = idx;
					cmbPozEwVat._ClearErrors();
					}
				}
			catch { }
			}

		private void cmbFKWskVatOpod_BtnSzukajClick(object sender, EventArgs e)
			{
			try
				{
				CntrlFKWskVatOpod cntrl = new CntrlFKWskVatOpod(upr, XOkresy.DajXOkres(okres.okresO));
				FKWskVatOpod wskaznik = null;
				// The current selection is passed to the lookup as its starting value; with no
				// selection it gets null.
				if (cmbFKWskVatOpod.SelectedIndex >= 0)
					wskaznik = FKWskVatOpod.DataRow2FKWskVatOpod((DSFKWskVatOpod.FKWskVatOpodRow) ((DataRowView)bdsFKWskVatOpod.Current).Row);
				var sy = cntrl.Szukaj(wskaznik, this.FindForm());
				OdswiezFKWskVatOpod();
				if (sy != null)
					{
					cmbFKWskVatOpod.Text = sy.procentR.Value.ToString();
					cmbFKWskVatOpod._ClearErrors();
					}
				}
			catch (Exception ex)
				{
				OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", ex);
				}
			}

		private void cmbSyKlasyfPoz_BtnSzukajClick(object sender, EventArgs e)
			{
			try
				{
				// The lookup is limited by the register's rdRejestru value.
				var sy = CntrlFKKlasyfikatoryPozDok.DajUchwyt(upr, XOkresy.DajXOkres(okres.okresO)).Szukaj(rejestr.rdRejestru, this);
				OdswiezSyKlasyfPoz();
				if (sy != null)
					{
					cmbSyKlasyfPoz.Text = sy.syKlasyfPoz;
					cmbSyKlasyfPoz._ClearErrors();
					}
				}
			catch (Exception ex)
				{
				OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", ex);
				}
			}

		private void cmbXTabVat_BtnSzukajClick(object sender, EventArgs e)
			{
			try
				{
				// Uses the sales variant of the VAT table lookup with fixed arguments true and
				// false.
				XTabVat tabVat = CntrlXTabVat.DajUchwyt(upr, XOkresy.DajXOkres(okres.okresO)).SzukajSprzedaz(true, false, this.FindForm());
				OdswiezXTabVAT();
				if (tabVat != null)
					{
					cmbXTabVat.Text = tabVat.pozVat;
					cmbXTabVat._ClearErrors();
					}
				}
			catch (Exception ex)
				{
				OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", ex);
				}
			}

		private void cmbMoment_BtnSzukajClick(object sender, EventArgs e)
			{
			try
				{
				CntrlFKFunKwVat cntrl = new CntrlFKFunKwVat(upr, XOkresy.DajXOkres(okres.okresO));
				FKFunKwVat funKwVat = cntrl.Szukaj(this.FindForm());
				OdswiezDaneFKFunKWVAT();
				if (funKwVat != null)
					{
					cmbMoment.Text = funKwVat.syFunKwVat;
					}
				}
			catch (Exception ex)
				{
				OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", ex);
				}
			}

		private void cmbSymbolWaluty_BtnSzukajClick(object sender, EventArgs e)
			{
			// The current text is saved first so it can be put back when the lookup returns
			// nothing, including after an error.
			string pom = cmbSymbolWaluty.Text;
			XWykazWalut waluta = null;
			CntrlXWykazWalut cntrlWalut = new CntrlXWykazWalut(upr, XOkresy.DajXOkres(okres.okresO));
			try
				{
				waluta = cntrlWalut.Szukaj(this.FindForm());
				OdswiezXWykazWalut();
				}
			catch (Exception ex)
				{
				OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyborze waluty", "Błąd", ex);
				}
			if (waluta != null)
				{
				cmbSymbolWaluty.Text = waluta.syWaluty;
				}
			else if (!string.IsNullOrEmpty(pom))
				{
				cmbSymbolWaluty.Text = pom;
				}
			}

		private void pskAnalityka_OnSzukajClick(object sender, EventArgs args)
			{
			try
				{
				// The reflection lookup runs only when the current grid row has data and the field
				// has a CzlonPrzed value. The key of the found object becomes the field's text.
				DSZakupWaluta.FKDokPozRow wiersz = DajDaneZGrida(dgPozycje.Row);
				string czlon = pskAnalityka.CzlonPrzed;
				if (wiersz != null && czlon != null)
					{
					var wynik = new CntrlRefleksja(upr, XOkresy.DajXOkres(okres.okresO)).DajObiektSzukanie(czlon, this, null);
					if (wynik != null)
						pskAnalityka.Text = wynik.I_DajKlucz();
					}
				}
			catch (Exception ex)
				{
				OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyborze wartości", "Błąd", ex);
				}
			}

		private void dgPozycje_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
			{
			if (e.Row >= dgPozycje.Rows.Fixed && e.Col >= dgPozycje.Cols.Fixed)
				{
				if (dgPozycje.Cols[e.Col].Name == dsZakupWaluta.FKDokPoz.PozEwVatColumn.ColumnName)
					{
					object zrodlo = dgPozycje.Rows[e.Row].DataSource;
					if (zrodlo != null)
						{
						DSZakupWaluta.FKDokPozRow wiersz = (DSZakupWaluta.FKDokPozRow)((DataRowView)zrodlo).Row;
						if (!wiersz.IsPozEwVatNull())
							{
							// Shows the entry's description instead of its code.
							// FindByOkresOPozEwVat is the typed DataSet's key lookup and returns
							// null for a code missing from the current period, which is then
							// shown as its code.
							DSGridPozVat.FKPozEwidencjiVatRow pozEw = dsGridPozVat.FKPozEwidencjiVat.FindByOkresOPozEwVat((short)okres.okresO, wiersz.PozEwVat);
							if (pozEw != null) e.Text = pozEw.ExprOpis;
							}
						}
					}
				}
			else if (e.Row >= dgPozycje.Rows.Fixed && e.Row < dgPozycje.Rows.Count - 1 && e.Col == 0)
				{
				e.Image = Infra.NFK.Properties.Resources.button_Anuluj;
				}
			}

		private void UcPozycjeZakupWaluta_Enter(object sender, EventArgs e)
			{
			// Only when the control is entered by keyboard, with no mouse button down, is an
			// editable cell chosen and editing started.
			if (!Narzedzia.DesignMode && automatycznaEdycjaPrzyFocus)
				{
				dgPozycje.Focus();
				dgPozycje.Select();
				if (MouseButtons == MouseButtons.None)
					{
					var fc = dgPozycje.Cols.Cast<Column>().FirstOrDefault(c => c.Visible && c.AllowEditing);
					if (dsZakupWaluta.FKDokPoz.Count == 0)
						{
						// With no positions, editing starts on the first data row in the first
						// visible, editable column.
						if (fc != null) dgPozycje.StartEditing(dgPozycje.Rows.Fixed, fc.Index);
						}
					else
						{
						if (dgPozycje.Row < dgPozycje.Rows.Fixed) dgPozycje.Row = dgPozycje.Rows.Fixed;
						// Moves the cursor off fixed or non-editable cells to the first visible,
						// editable column.
						if (dgPozycje.Col < dgPozycje.Cols.Fixed || !dgPozycje.Cols[dgPozycje.Col].Visible || !dgPozycje.Cols[dgPozycje.Col].AllowEditing)
							dgPozycje.Col = fc.Index;
						}
					if (dgPozycje.CzyKomorkeMoznaEdytowac(dgPozycje.Row, dgPozycje.Col))
						this.BeginInvoke((Action)(() => dgPozycje.StartEditing()));
					}
				}
			}

		private void dgPozycje_Click(object sender, EventArgs e)
			{
			HitTestInfo hit = dgPozycje.HitTest();
			// The hit range matches the icons drawn in OwnerDrawCell: column 0, data rows, and not
			// the last row.
			if (hit.Type == HitTestTypeEnum.Cell && hit.Column == 0 && hit.Row >= dgPozycje.Rows.Fixed && hit.Row < dgPozycje.Rows.Count - 1)
				{
				object zrodlo = dgPozycje.Rows[hit.Row].DataSource;
				if (zrodlo != null)
					{
					bool usun = true;
					DSZakupWaluta.FKDokPozRow pozycja = (DSZakupWaluta.FKDokPozRow)((DataRowView)zrodlo).Row;
					// Confirmation is asked only for positions that would be saved; other rows are
					// removed at once. Yes or OK both confirm.
					if (_DajPozycjePotencjalnieDoZapisu().Contains(pozycja))
						{
						var odp = MessageBox.Show("Czy usunąć pozycję?", "Usuwanie pozycji", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
						if (odp != DialogResult.Yes && odp != DialogResult.OK)
							usun = false;
						}
					if (usun)
						{
						dgPozycje.Rows.Remove(hit.Row);
						// The after-delete handler is called directly with the removed row's
						// index.
						dgPozycje_AfterDeleteRow(dgPozycje, new RowColEventArgs(hit.Row, hit.Column));
						}
					}
				}
			}

		#endregion

		protected override void Dispose(bool disposing)
			{
			if (disposing && components != null)
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}
		}
	}
