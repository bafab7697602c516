/*
 * Lets the user pick source documents to settle against the WN or MA side of a posting and writes
 * them into the settlement grids dgRozrWN and dgRozrMA. It also handles edit mode, copying the
 * amount between the WN and MA fields, finding a settlement symbol, choosing which side to settle
 * before closing, and a lost-settlement warning shown when many inputs get focus. Each
 * document-selection handler follows the same steps. It reads a currency and an amount from
 * whichever amount control is visible. It copies dsDekrety and adds this document's pending
 * FKRDekrety rows. It calls CntrlWyborDokumentow.WybierzDokumenty with an "NA" or "ZO" code chosen
 * by the amount's sign. Then it writes the returned rows marked DoRaportu into a grid. The
 * handlers share aktywnyGrid, the bdsRDekretyWN/MA filters and the rozrMAZmiana flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra;
using Infra.Formy;
using Infra.Standardy;
using Infra.NFK;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.WprowadzanieDokumentow.WyborDokumentow;
using Infra.NFK.Pomocnicze;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
	public partial class FrmDekrety : Form
	{
		/// <summary>
		/// Rebuilds the whole MA settlement from the chosen documents: existing MA rows are cleared
		/// and one grid row is added per selected document. Any exception is caught at the end and
		/// shown to the user.
		/// </summary>
		private void btnWplatyMA_Click(object sender, EventArgs e)
		{
			try
			{
				// Currency defaults to "PLN" and is taken from cmbSyWalutyMARozl only while the MA
				// currency panel is visible.
				string wal = "PLN";
				this.aktywnyGrid = this.dgRozrMA;
				if (this.KontoMA == "")
				{
					return;
				}
				// The confirmation check runs only when an existing document is being modified and
				// the MA settlement has already been changed in this session.
				if (this.modyfikacja && this.rozrMAZmiana)
				{
					int aktualnyNrDekretu = this.nrDek;
					int aktualnyNrPozycji = this.nrPoz;
					int pierwotnyNrDekretu = -1;
					int pierwotnyNrPozycji = -1;
					// przenumerowania may be null; the first entry matching the current
					// nrDek/nrPoz supplies the original numbers, otherwise both stay -1.
					PrzenumerowanieDekretu przenumerowanieDekretu = this.przenumerowania == null ? null : this.przenumerowania.FirstOrDefault(p => p.aktualnyNrDekretu == aktualnyNrDekretu && p.aktualnyNrPozycji == aktualnyNrPozycji);
					if (przenumerowanieDekretu != null)
					{
						pierwotnyNrDekretu = przenumerowanieDekretu.pierwotnyNrDekretu;
						pierwotnyNrPozycji = przenumerowanieDekretu.pierwotnyNrPozycji;
					}
					// Because of the short-circuit &&, the question is asked only when
					// CzySaRozliczeniaDekretu reports existing settlements; any answer other than
					// Yes leaves everything unchanged.
					if (FKRDekretyRozliczenia.CzySaRozliczeniaDekretu(new int?(this.dsObsDow.FKDowNag[0].OkresO), new int?(this.dsObsDow.FKDowNag[0].Rok), new int?(this.dsObsDow.FKDowNag[0].Mies), this.dsObsDow.FKDowNag[0].DowodNr, new int?(this.nrPoz), new int?(this.nrDek), new int?(pierwotnyNrPozycji), new int?(pierwotnyNrDekretu), "MA") && OknaDialogowe.QuestionSzablon("Spowoduje to usunięcie aktualnego rozrachunku i utworzenie go na nowo na podstawie wybranych dokumentów. Czy kontynuować?", "Uwaga", this) != DialogResult.Yes)
					{
						return;
					}
				}
				if (this.pnlWalutaMA.Visible)
				{
					wal = this.cmbSyWalutyMARozl.Text;
				}
				// The amount comes from the first applicable source: nudWartoscMA if visible, else
				// nudWartoscMARozl for a currency account (kontoMA.walutowe), else
				// nudWartoscPLNMATran; a DB-null value counts as 0.
				decimal kwota;
				if (this.nudWartoscMA.Visible)
				{
					if (this.nudWartoscMA.ValueIsDbNull)
					{
						kwota = 0m;
					}
					else
					{
						kwota = (decimal)this.nudWartoscMA.Value;
					}
				}
				else
				{
					if (this.kontoMA.walutowe)
					{
						if (this.nudWartoscMARozl.ValueIsDbNull)
						{
							kwota = 0m;
						}
						else
						{
							kwota = (decimal)this.nudWartoscMARozl.Value;
						}
					}
					else
					{
						if (this.nudWartoscPLNMATran.ValueIsDbNull)
						{
							kwota = 0m;
						}
						else
						{
							kwota = (decimal)this.nudWartoscPLNMATran.Value;
						}
					}
				}
				// The selection dialog gets a copy, so the working dsDekrety is not touched. The
				// copy gains every non-deleted FKRDekrety row whose OkresO, Rok, Mies and DowodNr
				// match header row 0 and whose full key is not already there. A failure to add one
				// row is caught and the loop moves on.
				DSDekrety dsDekretyClone = (DSDekrety)this.dsDekrety.Copy();
				foreach (DSFKObslugaDowodu.FKRDekretyRow fKRDekretyRow in this.dsObsDow.FKRDekrety.Rows)
				{
					if (fKRDekretyRow.RowState != DataRowState.Deleted && fKRDekretyRow.OkresO == this.dsObsDow.FKDowNag[0].OkresO && fKRDekretyRow.Rok == this.dsObsDow.FKDowNag[0].Rok && fKRDekretyRow.Mies == this.dsObsDow.FKDowNag[0].Mies && fKRDekretyRow.DowodNr == this.dsObsDow.FKDowNag[0].DowodNr && dsDekretyClone.FKRDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretuZStronyNrPozycjiRozr(fKRDekretyRow.OkresO, fKRDekretyRow.Rok, fKRDekretyRow.Mies, fKRDekretyRow.DowodNr, fKRDekretyRow.NrPozycjiKs, fKRDekretyRow.NrDekretu, fKRDekretyRow.ZStrony, fKRDekretyRow.NrPozycjiRozr) == null)
					{
						try
						{
							this.DodajRDekretDoDataSeta(fKRDekretyRow, dsDekretyClone);
						}
						catch (Exception ex)
						{
							ex.ToString();
						}
					}
				}
				DataTable dataTable;
				// Zero counts as non-negative. A non-negative amount uses "NA" and passes the
				// amount rounded away from zero (12.345 becomes 12.35). A negative amount uses
				// "ZO" and passes null. The last argument is true when RKMA is non-zero.
				if (kwota >= 0m)
				{
					dataTable = CntrlWyborDokumentow.WybierzDokumenty(wal, this.okreso.okresO, "NA", this.txtKontoMA.AnalitykaKoncowaSySlow, this.txtKontoMA.AnalitykaKoncowaSymbol, this, "Wybierz dokumenty", this.okreso, false, true, dsDekretyClone, this.cmbDekretDokNr.Text, this.txtTresc.Text, this.dsObsDow.FKDowNag[0].DowodTresc, "WN", this.NrDek, this.NrPoz, this.kwotaMA > 0m, new decimal?(Math.Round(kwota, 2, MidpointRounding.AwayFromZero)), wal, this.RKMA != 0);
				}
				else
				{
					dataTable = CntrlWyborDokumentow.WybierzDokumenty(wal, this.okreso.okresO, "ZO", this.txtKontoMA.AnalitykaKoncowaSySlow, this.txtKontoMA.AnalitykaKoncowaSymbol, this, "Wybierz dokumenty", this.okreso, false, true, dsDekretyClone, this.cmbDekretDokNr.Text, this.txtTresc.Text, this.dsObsDow.FKDowNag[0].DowodTresc, "WN", this.NrDek, this.NrPoz, this.kwotaMA > 0m, null, wal, this.RKMA != 0);
				}
				// A null result means nothing could be offered; the message is shown and the grid
				// stays as it was.
				if (dataTable == null)
				{
					OknaDialogowe.AsteriskSzablon("Brak dokumentów do wyboru", "Brak dokumentów", this);
					return;
				}
				this.aktywnyGrid = this.dgRozrMA;
				// Both filters are reset so each binding source lists only rows of its own side
				// before MA rows are removed below.
				this.bdsRDekretyWN.Filter = "ZStrony='WN'";
				this.bdsRDekretyMA.Filter = "ZStrony='MA'";
				// If no returned row is marked DoRaportu, the method returns before clearing
				// anything, so the old settlement survives. bool.Parse throws on text that is not
				// a boolean, which the outer catch reports.
				bool raporty = false;
				for (int i = 0; i < dataTable.Rows.Count; i++)
				{
					if (bool.Parse(dataTable.Rows[i]["DoRaportu"].ToString()))
					{
						raporty = true;
						break;
					}
				}
				if (!raporty)
				{
					return;
				}
				// Ensures at least one non-fixed row exists, because the symbol and payment date
				// are read from the last grid row next.
				if (this.dgRozrMA.Rows.Count <= this.dgRozrMA.Rows.Fixed)
				{
					this.btnAddRow_Click(null, null);
				}
				// The settlement symbol and payment date of the last row are captured before the
				// MA rows are removed, then stamped onto every new row. The cast fails if that
				// cell holds no date.
				string symbolRozrachunku = this.dgRozrMA[this.dgRozrMA.Rows.Count - 1, "SyRozrachTran"].ToString();
				DateTime dataZaplaty = (DateTime)this.dgRozrMA[this.dgRozrMA.Rows.Count - 1, "DekretDtZaplaty"];
				// Runs backwards because RemoveAt shifts the indexes of later items. Each row's
				// grid index is found by matching its DataSource, and WyzerujRozliczenie is called
				// for it before the row is removed.
				for (int j = this.bdsRDekretyMA.Count - 1; j >= 0; j--)
				{
					int index = this.aktywnyGrid.Rows.Cast<Row>().FirstIndexOf((Row r) => r.DataSource == this.bdsRDekretyMA[j]);
					this.WyzerujRozliczenie(index);
					this.bdsRDekretyMA.RemoveAt(j);
				}
				// Commits the pending changes in dsDekrety.FKRDekrety, so rows deleted there are
				// dropped instead of staying in the Deleted state.
				this.dsDekrety.FKRDekrety.AcceptChanges();
				this.aktywnyGrid = this.dgRozrMA;
				// Each selected document gets a fresh grid row from btnAddRow_Click, and that
				// row's own rate and rate unit convert the amount. Example: Kwota 100, KursRozl
				// 4.2, KursJednPrzelRozl 1 gives SaldoRozlMA 420.00. SaldoRozlWalMA is 100.00, or
				// 0 when RKMA is non-zero.
				for (int k = 0; k < dataTable.Rows.Count; k++)
				{
					if (dataTable.Rows[k]["DoRaportu"].ToString() == bool.TrueString)
					{
						this.btnAddRow_Click(null, null);
						decimal kurs = (decimal)this.dgRozrMA[this.dgRozrMA.Rows.Count - 1, "KursRozl"];
						// The rate unit is stored as a short, so it is unboxed as short before
						// widening to decimal; a direct decimal cast of the boxed value would
						// throw.
						decimal jednostkaKursu = (decimal)(short)this.dgRozrMA[this.dgRozrMA.Rows.Count - 1, "KursJednPrzelRozl"];
						this.dgRozrMA[this.dgRozrMA.Rows.Count - 1, "NrPary"] = dataTable.Rows[k]["NrPary"];
						this.dgRozrMA[this.dgRozrMA.Rows.Count - 1, "SaldoRozlWalMA"] = ((this.RKMA != 0) ? 0m : Math.Round((decimal)dataTable.Rows[k]["Kwota"], 2, MidpointRounding.AwayFromZero));
						this.dgRozrMA[this.dgRozrMA.Rows.Count - 1, "SaldoRozlMA"] = Math.Round((decimal)dataTable.Rows[k]["Kwota"] * kurs / jednostkaKursu, 2, MidpointRounding.AwayFromZero);
						this.dgRozrMA[this.dgRozrMA.Rows.Count - 1, "SyRozrachTran"] = symbolRozrachunku;
						this.dgRozrMA[this.dgRozrMA.Rows.Count - 1, "DekretDtZaplaty"] = dataZaplaty;
						this.dgRozrMA[this.dgRozrMA.Rows.Count - 1, "DekretTermZapl"] = dataZaplaty;
					}
				}
				// Adds a trailing empty row and recomputes days to payment for the MA side.
				// Setting rozrMAZmiana makes the next run ask before replacing existing
				// settlements.
				this.btnAddRow_Click(null, null);
				this.WyliczIloscDniZaplaty(StronaEnum.MA);
				this.rozrMAZmiana = true;
			}
			catch (Exception ex)
			{
				OknaDialogowe.AsteriskSzablon(ex.Message, "Błąd", this);
			}
		}
		/// <summary>
		/// Switches the form into editing. It enables the description, the text buttons, both
		/// settlement grids and the selection buttons, and puts them in the tab order. It then adds
		/// one row to each settlement grid whose panel is visible.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			this.btnEdit.Enabled = false;
			this.btnEdit.TabStop = false;
			this.txtTresc.ReadOnly = false;
			this.txtTresc.TabStop = true;
			this.btnDopiszTresc.Enabled = true;
			this.btnDopiszTresc.TabStop = true;
			this.btnOpis.Enabled = true;
			this.btnOpis.TabStop = true;
			this.dgRozrWN.Enabled = true;
			this.dgRozrWN.AllowEditing = true;
			this.dgRozrWN.TabStop = true;
			this.dgRozrMA.Enabled = true;
			this.dgRozrMA.AllowEditing = true;
			this.dgRozrMA.TabStop = true;
			this.btnAnuluj.Enabled = true;
			this.btnAnuluj.TabStop = true;
			this.btnWplatyWN.Enabled = true;
			this.btnWplatyWN.TabStop = true;
			this.btnWplatyMA.Enabled = true;
			this.btnWplatyMA.TabStop = true;
			if (this.pnlRozrachunekWN.Visible)
			{
				// aktywnyGrid is set to the grid right before btnAddRow_Click, the same pairing
				// the selection handlers use.
				this.aktywnyGrid = this.dgRozrWN;
				this.btnAddRow_Click(null, null);
			}
			if (this.pnlRozrachunekMA.Visible)
			{
				this.aktywnyGrid = this.dgRozrMA;
				this.btnAddRow_Click(null, null);
			}
			// Marks settlement editing and unsaved changes on the form.
			this.edycjaR = true;
			this.zmiany = true;
		}
		/// <summary>
		/// When the global option "190WDOM(D)" is active for the period and WN is empty while MA
		/// holds a value, the MA value is copied into WN as soon as the field becomes visible.
		/// nieAktualizujRozrach is raised only for the duration of that assignment.
		/// </summary>
		private void nudWartoscWN_VisibleChanged(object sender, EventArgs e)
		{
			FKZarzadzanieDowGlob fKZarzadzanieDowGlob = FKZarzadzanieDowGlob.DajObiekt(new int?(this.okreso.okresO), "190WDOM(D)");
			if (fKZarzadzanieDowGlob != null && fKZarzadzanieDowGlob.aktywny.Value && this.nudWartoscWN.Text == "" && this.nudWartoscMA.Text != "")
			{
				this.nieAktualizujRozrach = true;
				this.nudWartoscWN.Value = this.nudWartoscMA.Value;
				this.nieAktualizujRozrach = false;
			}
		}
		/// <summary>
		/// Mirror of the WN handler: fills an empty MA amount from the WN amount under the same
		/// option.
		/// </summary>
		private void nudWartoscMA_VisibleChanged(object sender, EventArgs e)
		{
			FKZarzadzanieDowGlob fKZarzadzanieDowGlob = FKZarzadzanieDowGlob.DajObiekt(new int?(this.okreso.okresO), "190WDOM(D)");
			if (fKZarzadzanieDowGlob != null && fKZarzadzanieDowGlob.aktywny.Value && this.nudWartoscMA.Text == "" && this.nudWartoscWN.Text != "")
			{
				this.nieAktualizujRozrach = true;
				this.nudWartoscMA.Value = this.nudWartoscWN.Value;
				this.nieAktualizujRozrach = false;
			}
		}
		/// <summary>
		/// The active cell is saved before the search dialog opens, and the chosen symbol is
		/// written back to that saved cell. A null result, when nothing is chosen, changes nothing.
		/// </summary>
		private void cmbRozrach_BtnSzukajClick(object sender, EventArgs e)
		{
			this.colRozr = this.aktywnyGrid.Col;
			this.rowRozr = this.aktywnyGrid.Row;
			CntrlFKRozrachTran cntrlFKRozrachTran = new CntrlFKRozrachTran(this.upr, this.okreso);
			FKRozrachTran fKRozrachTran = cntrlFKRozrachTran.Szukaj(this);
			if (fKRozrachTran != null)
			{
				this.GetDataRozrach();
				if (this.aktywnyGrid == this.dgRozrWN)
				{
					this.cmbRozrachWN.Text = fKRozrachTran.syRozrachTran;
				}
				else
				{
					this.cmbRozrachMA.Text = fKRozrachTran.syRozrachTran;
				}
				// Besides the symbol, the cell row receives the days to payment. For a transaction
				// type 'R' the payment date is also set to the document date.
				this.aktywnyGrid[this.rowRozr, this.colRozr] = fKRozrachTran.syRozrachTran.ToString();
				this.aktywnyGrid[this.rowRozr, "DekretIloscDniZapl"] = fKRozrachTran.dniDoZaplaty;
				if (fKRozrachTran.rozrachTran == 'R')
				{
					this.aktywnyGrid[this.rowRozr, "DekretDtZaplaty"] = this.dtpDataDok.Value;
				}
			}
		}
		/// <summary>
		/// Decides which side to settle. If only one grid is visible, that side is used without
		/// asking. Otherwise a dialog asks: choice 0 means WN, 1 means MA, and any other result
		/// clears rozrech and stops. The form is then closed through the OK handler if OK is
		/// enabled, otherwise through Cancel.
		/// </summary>
		private void btnRozrach_Click(object sender, EventArgs e)
		{
			if (this.dgRozrWN.Visible && !this.dgRozrMA.Visible)
			{
				this.rozrech = "WN";
			}
			else if (this.dgRozrMA.Visible && !this.dgRozrWN.Visible)
			{
				this.rozrech = "MA";
			}
			else
			{
				int wybor = new FrmRadioButtonChooseForm("Wybierz rozrachunek", "Wybierz stronę rozrachunku", -1, false, new string[]
				{
					"Rozrachunek WN",
					"Rozrachunek MA"
				}).ShowDialog2(this);
				if (wybor == 0)
				{
					this.rozrech = "WN";
				}
				else if (wybor == 1)
				{
					this.rozrech = "MA";
				}
				else
				{
					this.rozrech = "";
					return;
				}
			}
			if (this.btnOK.Enabled)
			{
				this.btnOK_Click(sender, e);
				return;
			}
			this.btnAnuluj_Click(sender, e);
		}
		private void txtKontoMA_Load(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Unlike btnWplatyMA_Click, this handler fills the current WN grid row in place instead of
		/// rebuilding the settlement, and it has no exception handler of its own. The amount comes
		/// from nudWartoscWN if visible, else nudWartoscPLNWNTran; DB null counts as 0.
		/// </summary>
		private void psgNrParyWN_OnSzukajClick(object sender, EventArgs args)
		{
			if (this.KontoWN == "")
			{
				return;
			}
			string wal = "PLN";
			if (this.pnlWalutaWN.Visible)
			{
				wal = this.cmbSyWalutyWNRozl.Text;
			}
			decimal wartosc;
			if (this.nudWartoscWN.Visible)
			{
				if (this.nudWartoscWN.ValueIsDbNull)
				{
					wartosc = 0m;
				}
				else
				{
					wartosc = (decimal)this.nudWartoscWN.Value;
				}
			}
			else
			{
				if (this.nudWartoscPLNWNTran.ValueIsDbNull)
				{
					wartosc = 0m;
				}
				else
				{
					wartosc = (decimal)this.nudWartoscPLNWNTran.Value;
				}
			}
			DSDekrety dsDekretyClone = (DSDekrety)this.dsDekrety.Copy();
			foreach (DSFKObslugaDowodu.FKRDekretyRow fKRDekretyRow in this.dsObsDow.FKRDekrety.Rows)
			{
				if (fKRDekretyRow.RowState != DataRowState.Deleted && fKRDekretyRow.OkresO == this.dsObsDow.FKDowNag[0].OkresO && fKRDekretyRow.Rok == this.dsObsDow.FKDowNag[0].Rok && fKRDekretyRow.Mies == this.dsObsDow.FKDowNag[0].Mies && fKRDekretyRow.DowodNr == this.dsObsDow.FKDowNag[0].DowodNr && dsDekretyClone.FKRDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretuZStronyNrPozycjiRozr(fKRDekretyRow.OkresO, fKRDekretyRow.Rok, fKRDekretyRow.Mies, fKRDekretyRow.DowodNr, fKRDekretyRow.NrPozycjiKs, fKRDekretyRow.NrDekretu, fKRDekretyRow.ZStrony, fKRDekretyRow.NrPozycjiRozr) == null)
				{
					try
					{
						this.DodajRDekretDoDataSeta(fKRDekretyRow, dsDekretyClone);
					}
					catch (Exception ex)
					{
						ex.ToString();
					}
				}
			}
			DataTable dataTable;
			// The sign mapping is the reverse of the MA side: a non-negative WN amount uses "ZO"
			// and a negative one "NA". No amount or currency filter is passed.
			if (wartosc >= 0m)
			{
				dataTable = CntrlWyborDokumentow.WybierzDokumenty(wal, this.okreso.okresO, "ZO", this.txtKontoWN.AnalitykaKoncowaSySlow, this.txtKontoWN.AnalitykaKoncowaSymbol, this, "Wybierz dokumenty", this.okreso, false, false, dsDekretyClone, this.cmbDekretDokNr.Text, this.txtTresc.Text, this.dsObsDow.FKDowNag[0].DowodTresc, "MA", this.NrDek, this.NrPoz, this.kwotaWN > 0m, null, "", false);
			}
			else
			{
				dataTable = CntrlWyborDokumentow.WybierzDokumenty(wal, this.okreso.okresO, "NA", this.txtKontoWN.AnalitykaKoncowaSySlow, this.txtKontoWN.AnalitykaKoncowaSymbol, this, "Wybierz dokumenty", this.okreso, false, false, dsDekretyClone, this.cmbDekretDokNr.Text, this.txtTresc.Text, this.dsObsDow.FKDowNag[0].DowodTresc, "MA", this.NrDek, this.NrPoz, this.kwotaWN > 0m, null, "", false);
			}
			if (dataTable == null)
			{
				OknaDialogowe.AsteriskSzablon("Brak dokumentów do wyboru", "Brak dokumentów", this);
				return;
			}
			this.aktywnyGrid = this.dgRozrWN;
			this.bdsRDekretyWN.Filter = "ZStrony='WN'";
			this.bdsRDekretyMA.Filter = "ZStrony='MA'";
			// Every selected row writes into the same current row, so when several are marked, the
			// last one wins. The PLN value is Kwota × KursRozl ÷ KursJednPrzelRozl without
			// rounding; for example 100 × 4 ÷ 1 = 400.
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				if (dataTable.Rows[i]["DoRaportu"].ToString() == bool.TrueString)
				{
					decimal kurs = (decimal)this.dgRozrWN[this.dgRozrWN.Row, "KursRozl"];
					decimal jednostkaKursu = (decimal)(short)this.dgRozrWN[this.dgRozrWN.Row, "KursJednPrzelRozl"];
					this.pskNrParyWN.Text = dataTable.Rows[i]["NrPary"].ToString();
					this.dgRozrWN[this.dgRozrWN.Row, "NrPary"] = dataTable.Rows[i]["NrPary"];
					this.dgRozrWN[this.dgRozrWN.Row, "SaldoRozlWalWN"] = dataTable.Rows[i]["Kwota"];
					this.dgRozrWN[this.dgRozrWN.Row, "SaldoRozlWN"] = (decimal)dataTable.Rows[i]["Kwota"] * kurs / jednostkaKursu;
				}
			}
			this.btnAddRow_Click(null, null);
		}
		/// <summary>
		/// MA counterpart of the WN pair-number search: it fills the current MA row. A non-negative
		/// amount uses "NA" and a negative one "ZO".
		/// </summary>
		private void pskNrParyMA_OnSzukajClick(object sender, EventArgs args)
		{
			if (this.KontoMA == "")
			{
				return;
			}
			string wal = "PLN";
			if (this.pnlWalutaMA.Visible)
			{
				wal = this.cmbSyWalutyMARozl.Text;
			}
			decimal wartosc;
			if (this.nudWartoscMA.Visible)
			{
				if (this.nudWartoscMA.ValueIsDbNull)
				{
					wartosc = 0m;
				}
				else
				{
					wartosc = (decimal)this.nudWartoscMA.Value;
				}
			}
			else
			{
				if (this.nudWartoscPLNMATran.ValueIsDbNull)
				{
					wartosc = 0m;
				}
				else
				{
					wartosc = (decimal)this.nudWartoscPLNMATran.Value;
				}
			}
			DSDekrety dsDekretyClone = (DSDekrety)this.dsDekrety.Copy();
			foreach (DSFKObslugaDowodu.FKRDekretyRow fKRDekretyRow in this.dsObsDow.FKRDekrety.Rows)
			{
				if (fKRDekretyRow.RowState != DataRowState.Deleted && fKRDekretyRow.OkresO == this.dsObsDow.FKDowNag[0].OkresO && fKRDekretyRow.Rok == this.dsObsDow.FKDowNag[0].Rok && fKRDekretyRow.Mies == this.dsObsDow.FKDowNag[0].Mies && fKRDekretyRow.DowodNr == this.dsObsDow.FKDowNag[0].DowodNr && dsDekretyClone.FKRDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretuZStronyNrPozycjiRozr(fKRDekretyRow.OkresO, fKRDekretyRow.Rok, fKRDekretyRow.Mies, fKRDekretyRow.DowodNr, fKRDekretyRow.NrPozycjiKs, fKRDekretyRow.NrDekretu, fKRDekretyRow.ZStrony, fKRDekretyRow.NrPozycjiRozr) == null)
				{
					try
					{
						this.DodajRDekretDoDataSeta(fKRDekretyRow, dsDekretyClone);
					}
					catch (Exception ex)
					{
						ex.ToString();
					}
				}
			}
			DataTable dataTable;
			if (wartosc >= 0m)
			{
				dataTable = CntrlWyborDokumentow.WybierzDokumenty(wal, this.okreso.okresO, "NA", this.txtKontoMA.AnalitykaKoncowaSySlow, this.txtKontoMA.AnalitykaKoncowaSymbol, this, "Wybierz dokumenty", this.okreso, false, false, dsDekretyClone, this.cmbDekretDokNr.Text, this.txtTresc.Text, this.dsObsDow.FKDowNag[0].DowodTresc, "WN", this.NrDek, this.NrPoz, this.kwotaMA > 0m, null, "", false);
			}
			else
			{
				dataTable = CntrlWyborDokumentow.WybierzDokumenty(wal, this.okreso.okresO, "ZO", this.txtKontoMA.AnalitykaKoncowaSySlow, this.txtKontoMA.AnalitykaKoncowaSymbol, this, "Wybierz dokumenty", this.okreso, false, false, dsDekretyClone, this.cmbDekretDokNr.Text, this.txtTresc.Text, this.dsObsDow.FKDowNag[0].DowodTresc, "WN", this.NrDek, this.NrPoz, this.kwotaMA > 0m, null, "", false);
			}
			if (dataTable == null)
			{
				OknaDialogowe.AsteriskSzablon("Brak dokumentów do wyboru", "Brak dokumentów", this);
				return;
			}
			this.aktywnyGrid = this.dgRozrMA;
			this.bdsRDekretyWN.Filter = "ZStrony='WN'";
			this.bdsRDekretyMA.Filter = "ZStrony='MA'";
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				if (dataTable.Rows[i]["DoRaportu"].ToString() == bool.TrueString)
				{
					// Rate and unit are read from the current row before the row is overwritten.
					// The unit is unboxed as short, as in btnWplatyMA_Click.
					decimal kurs = (decimal)this.dgRozrMA[this.dgRozrMA.Row, "KursRozl"];
					decimal jednostkaKursu = (decimal)(short)this.dgRozrMA[this.dgRozrMA.Row, "KursJednPrzelRozl"];
					this.pskNrParyMA.Text = dataTable.Rows[i]["NrPary"].ToString();
					this.dgRozrMA[this.dgRozrMA.Row, "NrPary"] = dataTable.Rows[i]["NrPary"];
					this.dgRozrMA[this.dgRozrMA.Row, "SaldoRozlWalMA"] = dataTable.Rows[i]["Kwota"];
					this.dgRozrMA[this.dgRozrMA.Row, "SaldoRozlMA"] = (decimal)dataTable.Rows[i]["Kwota"] * kurs / jednostkaKursu;
				}
			}
			this.btnAddRow_Click(null, null);
		}
		/// <summary>
		/// This handler and all the Enter handlers below it pass the side of the control that got
		/// focus ("WN" or "MA") to PokazOstrzezenieOUtracieRozliczenia. Amount, rate, currency,
		/// rate-date and RK inputs all share this warning.
		/// </summary>
		private void nudWartoscWN_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("WN");
		}
		private void nudWartoscMA_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("MA");
		}
		private void nudWartoscWNRozl_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("WN");
		}
		private void nudWartoscPLNWNRozl_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("WN");
		}
		private void nudWartoscMARozl_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("MA");
		}
		private void nudWartoscPLNMARozl_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("MA");
		}
		private void pnlRozrachunekWN_VisibleChanged(object sender, EventArgs e)
		{
		}
		private void cmbRKWN_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("WN");
		}
		private void cmbRKMA_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("MA");
		}
		private void nudWartoscWNTran_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("WN");
		}
		private void nudKursWNRozl_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("WN");
		}
		private void nudKursWNTran_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("WN");
		}
		private void nudWartoscPLNWNTran_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("WN");
		}
		private void cmbSyWalutyWNTran_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("WN");
		}
		private void cmbSyWalutyMATran_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("MA");
		}
		private void nudKursMATran_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("MA");
		}
		private void nudWartoscMATran_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("MA");
		}
		private void nudWartoscPLNMATran_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("MA");
		}
		private void nudKursMARozl_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("MA");
		}
		private void dtpDataKursuWNTran_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("WN");
		}
		private void dtpDataKursuWNRozl_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("WN");
		}
		private void dtpDataKursuMATran_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("MA");
		}
		private void dtpDataKursuMARozl_Enter(object sender, EventArgs e)
		{
			this.PokazOstrzezenieOUtracieRozliczenia("MA");
		}
		/// <summary>
		/// Disposes the designer's components container only on an explicit dispose, then lets the
		/// base form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
