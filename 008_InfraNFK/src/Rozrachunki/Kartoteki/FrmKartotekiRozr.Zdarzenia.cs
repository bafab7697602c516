/*
 * Event handlers for the settlements record form. Most parameter controls follow one path: fetch a
 * writable parameter from cZarzadzanie.DajSzablonParametruDoZapisu against parametryTab, encode
 * the control's value as a pipe-separated string in wDomWartPar, and hand it to UstawParametr.
 * Document and record-object selections are edited through modal dialogs or popups, written into
 * the dsWybDok and dsWybObEw datasets or applied through the Zastosuj methods, and then
 * OdswiezGrid(false) runs. The flags blokadaZmianyWzorzecDziennikaCmb and blokadaZmianyParametrow
 * suppress handlers while lists are refilled programmatically. gridPokazany records whether data
 * has been loaded, so the Excel export can load it first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne;
using Infra.Standardy;
using Infra.Typy;

namespace Infra.NFK.Rozrachunki.Kartoteki
{
	public partial class FrmKartotekiRozr : Form
	{
		#region Obsluga zmiany wartosci parametrow

		private void cmbStatusDokumentow_ValueChanged(object sender, EventArgs e)
		{
			// While the checked list is still dropped down, nothing is saved; the value is written
			// only when this event fires with the list closed.
			if (!cmbStatusDokumentow.DroppingDown)
			{
				FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("300Rozr01", funkcja.Kod, true, parametryTab);
				var statusy = cmbStatusDokumentow._CheckedItems.Cast<StatusDokumentowEnum>();
				var statusyPrzepiete = new List<StatusDokumentowEnum>();
				// A single checked item can stand for two stored statuses. For example, checking
				// Zaksiegowany and Niezbilansowany yields Zaksiegowany, ZaksiegowanyMcZamkniety
				// and Niezbilansowany, whose DajKod codes are joined with "|".
				if (statusy.Contains(StatusDokumentowEnum.Zaksiegowany))
				{
					statusyPrzepiete.Add(StatusDokumentowEnum.Zaksiegowany);
					statusyPrzepiete.Add(StatusDokumentowEnum.ZaksiegowanyMcZamkniety);
				}
				if (statusy.Contains(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony))
				{
					statusyPrzepiete.Add(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony);
					statusyPrzepiete.Add(StatusDokumentowEnum.ZbilansowanyZatwierdzony);
				}
				if (statusy.Contains(StatusDokumentowEnum.Niezbilansowany))
				{
					statusyPrzepiete.Add(StatusDokumentowEnum.Niezbilansowany);
				}
				par.wDomWartPar = string.Join("|", statusyPrzepiete.Select(status => status.DajKod()).ToArray());
				UstawParametr(par, false);
			}
		}
		
		private void chkcmbStatusRozliczenia_ValueChanged(object sender, EventArgs e)
		{
			if (!chkcmbStatusRozliczenia.DroppingDown)
			{
				FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("400Rozr01", funkcja.Kod, true, parametryTab);
			
				var statusy = chkcmbStatusRozliczenia._CheckedItems.Cast<StatusRozliczeniaEnum>();
				// Unlike the document status list, each checked settlement status maps to exactly
				// one code, joined with "|".
				par.wDomWartPar = string.Join("|", statusy.Select(status => status.DajKod()).ToArray());
				UstawParametr(par, false);
			}
		}
		
		private void cmbWzorzecKartoteki_SelectedValueChanged(object sender, EventArgs e)
		{
			// The search-button handler sets this flag while it refills the combo, so repopulating
			// the list does not overwrite the saved template choice.
			if (!blokadaZmianyWzorzecDziennikaCmb)
			{
				// The parameter symbol depends on RodzajRozr, so each settlement kind keeps its
				// own template choice.
				string symbolParametru = cZarzadzanie.DajSymbolParametruWzorzecPrezentacjiRozr(RodzajRozr);
				FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu(symbolParametru, funkcja.Kod, true, parametryTab);
				// With nothing selected, an empty string is stored.
				par.wDomWartPar = cmbWzorzecKartoteki.SelectedValue != null ? cmbWzorzecKartoteki.SelectedValue.ToString() : string.Empty;
				UstawParametr(par, false);
			}
		}
		
		private void cmbSelekcjaDanych_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Assumes the combo items are WzorzecSelekcjiRozrEnum values; the enum's code is
			// stored, not its display text.
			WzorzecSelekcjiRozrEnum wzorzec = (WzorzecSelekcjiRozrEnum)cmbSelekcjaDanych.SelectedItem;
				
			FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("220Rozr01", funkcja.Kod, true, parametryTab);
			par.wDomWartPar = wzorzec.DajKod();
			UstawParametr(par, false);
		}
		
		private void ideStanNaDzien_ValueChanged(object sender, EventArgs e)
		{
			FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("210Rozr01", funkcja.Kod, true, parametryTab);
			string wartoscParametru = "";
			if (!ideStanNaDzien.ValueIsDbNull)
			{
				// Only the date part is kept, formatted with the invariant culture so the stored
				// text does not depend on the user's regional settings; an empty value is stored
				// as "".
				wartoscParametru = ideStanNaDzien.Value.Date.ToString(CultureInfo.InvariantCulture);
			}
			par.wDomWartPar = wartoscParametru;
			UstawParametr(par, false);
		}		
		
		private void ideZakresOdDo_ValueChanged(object sender, EventArgs e)
		{
			FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("230Rozr01", funkcja.Kod, true, parametryTab);
			string wartoscParametruOd = "";
			if (!ideZakresOd.ValueIsDbNull)
			{
				wartoscParametruOd = ideZakresOd.Value.Date.ToString(CultureInfo.InvariantCulture);
			}
			string wartoscParametruDo = "";
			if (!ideZakresDo.ValueIsDbNull)
			{
				wartoscParametruDo = ideZakresDo.Value.Date.ToString(CultureInfo.InvariantCulture);
			}
			// Stored as "od|do", where either side may be empty; with only the end date set, the
			// value starts with "|".
			par.wDomWartPar = wartoscParametruOd + "|" + wartoscParametruDo;
			UstawParametr(par, false);
		}
		
		private void cmbOkresOdDo_TextChanged(object sender, EventArgs e)
		{
			// This writes the same parameter symbol as ideZakresOdDo_ValueChanged, so whichever of
			// the date range or the month range changed last decides the stored value.
			FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("230Rozr01", funkcja.Kod, true, parametryTab);
			string wartoscParametruOd = "";
			string wartoscParametruDo = "";
			
			if(cmbOkresOd.SelectedIndex >= 0)
			{
				// The month and year come from the bound row under bdsOkresyMcOd.Current, not from
				// the combo text.
				var row = (DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;
				wartoscParametruOd = string.Format("{0}|{1}", row.Mies, row.Rok);
			}
			else
			{
				// An unselected side still contributes a "|", so the result always has four
				// pipe-separated fields (Mies|Rok|Mies|Rok); choosing only the start month yields
				// "Mies|Rok||".
				wartoscParametruOd = "|";
			}
			
			if(cmbOkresDo.SelectedIndex >= 0)
			{
				var row = (DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcDo.Current).Row;
				wartoscParametruDo = string.Format("{0}|{1}", row.Mies, row.Rok);
			}
			else
			{
				wartoscParametruDo = "|";
			}
			
			par.wDomWartPar = wartoscParametruOd + "|" + wartoscParametruDo;
			UstawParametr(par, false);
		}
		
		private void ucWyborKontPanel1_ZmianaWyboruKont(object sender, EventArgs e)
		{
			// Account selection changes made while parameters are being loaded programmatically do
			// not trigger a reload.
			if (!blokadaZmianyParametrow)
				OdswiezGrid(false);
		}
		#endregion

		#region Hook na zmianę wybranych danych - wybór dokumentow

		private void btnWybDokDopisz_Click(object sender, EventArgs e)
		{
			using (FrmWybDokDM forma = new FrmWybDokDM(upr, cZarzadzanie, true, okres))
			{
				// The dialog works directly on dsWybDok, and its result is copied back below only
				// on OK.
				forma.DefinicjaAdHoc = true;
				forma.Dane = dsWybDok;
				DialogResult dr = forma.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
					try
					{
						// Both tables are emptied first, so the dialog's result replaces the
						// previous selection instead of adding to it.
						dsWybDok.FKWyborDokDef.Clear();
						dsWybDok.FKWyborDokWyk.Clear();
						// Only the first FKWyborDokWyk row is taken, so the dialog's dataset must
						// contain at least one such row.
						dsWybDok.FKWyborDokWyk.ImportRow(forma.Dane.FKWyborDokWyk[0]);
						foreach (var w in forma.Dane.FKWyborDokDef)
						{
							// The descriptive columns are filled in on the source row before it is
							// imported, so the imported copy carries them.
							cZarzadzanie.WybDokDefUzupelnijKolumnyOpisowe(w);
							dsWybDok.FKWyborDokDef.ImportRow(w);
						}
						OdswiezGrid(false);
					}
					catch (Exception ex)
					{
						Infra.Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
					}
				}
			}
		}

		/// <summary>
		/// Any change to the document selection list, including one made by the handler above,
		/// updates the status display.
		/// </summary>
		private void bdsWybDok_ListChanged(object sender, ListChangedEventArgs e)
		{
			PokazStatusWyborDokumentow();
		}
		#endregion

		#region Hook na zmianę wybranych danych - wybór obiektów ewidencji wykazu

		private void btnWybObEwDopiszGrupe_Click(object sender, EventArgs e)
		{
			// A new group gets a number one higher than the largest existing group; with groups 1
			// and 3 it gets 4, and with no definitions it gets 1.
			int lastGrupa = dsWybObEw.FKWyborObEwDef.Count > 0 ? dsWybObEw.FKWyborObEwDef.Select(d => d.WyborObEwLpGrupy).Max() + 1 : 1;
			using (FrmWyborObEwDefDM forma = new FrmWyborObEwDefDM(upr, cZarzadzanie, wyborObEwWykaz, lastGrupa, false, okres))
			{
				DialogResult dr = forma.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
					try
					{
						foreach (FKWyborObEwDef obEw in forma.DaneWprowadzone)
						{
							DSWyborObEw.FKWyborObEwDefRow dataRow = dsWybObEw.FKWyborObEwDef.NewFKWyborObEwDefRow();
							// Every definition returned by the dialog becomes a new row; the
							// dialog received lastGrupa, so these rows belong to the new group.
							PrzepiszFKWyborObEwDefDoDataRow(obEw, dataRow);
							dsWybObEw.FKWyborObEwDef.AddFKWyborObEwDefRow(dataRow);
						}
						OdswiezGrid(false);
					}
					catch (Exception ex)
					{
						Infra.Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
					}
				}
			}
		}
		
		private void btnWybObEwDopiszDefinicje_Click(object sender, EventArgs e)
		{
			// A definition can only be added to an existing group, taken from the row currently
			// selected in the binding source.
			if (bdsWybObEw.Current != null)
			{
				var aktualnyWiersz = (DSWyborObEw.FKWyborObEwDefRow)((DataRowView)bdsWybObEw.Current).Row;
				var pytania = aktualnyWiersz.FKWyborObEwPytaniaRow;
					
				using (FrmWyborObEwDefDM forma = new FrmWyborObEwDefDM(upr, cZarzadzanie, wyborObEwWykaz, aktualnyWiersz.WyborObEwLpGrupy, false, okres))
				{
					// The dialog is seeded with Grupa1Pytania from the current row's related
					// FKWyborObEwPytaniaRow.
					forma.DaneWprowadzoneKateria = pytania.Grupa1Pytania;
					DialogResult dr = forma.ShowDialog(this);
					if (dr == DialogResult.OK)
					{
						try
						{
							foreach (FKWyborObEwDef obEw in forma.DaneWprowadzone)
							{
								DSWyborObEw.FKWyborObEwDefRow dataRow = dsWybObEw.FKWyborObEwDef.NewFKWyborObEwDefRow();
								PrzepiszFKWyborObEwDefDoDataRow(obEw, dataRow);
								// Each new row gets the next definition number within its group.
								// With definitions 1 and 2 already present, the first added row
								// gets 3 and the second 4, because each row is added to the table
								// before the next maximum is computed.
								int lpDef = dsWybObEw.FKWyborObEwDef
									.Where(d => d.WyborObEwLpGrupy == dataRow.WyborObEwLpGrupy)
									.Select(d => d.WyborObEwLpDef)
									.Max() + 1;
								dataRow.WyborObEwLpDef = (short)lpDef;
								dsWybObEw.FKWyborObEwDef.AddFKWyborObEwDefRow(dataRow);
							}
							OdswiezGrid(false);
						}
						catch (Exception ex)
						{
							Infra.Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
						}
					}
				}
			}
			else
			{
				MessageBox.Show("Proszę wskazać lub dopisać grupę", "Dopisywanie definicji", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void btnWybObEwZmien_Click(object sender, EventArgs e)
		{
			if (bdsWybObEw.Current != null)
			{
				var aktualnyWiersz = (DSWyborObEw.FKWyborObEwDefRow)((DataRowView)bdsWybObEw.Current).Row;
				// The selected row is converted to an object, edited in the dialog, and written
				// back into the same row, so it keeps its place and group.
				FKWyborObEwDef obEw = FKWyborObEwDef.DataRow2FKWyborObEwDef(aktualnyWiersz);
				using (FrmWyborObEwDefDM forma = new FrmWyborObEwDefDM(upr, cZarzadzanie, wyborObEwWykaz, aktualnyWiersz.WyborObEwLpGrupy, false, okres))
				{
					forma.DaneWprowadzone = new FKWyborObEwDef[] { obEw };
					DialogResult dr = forma.ShowDialog(this);
					if (dr == DialogResult.OK)
					{
						try
						{
							PrzepiszFKWyborObEwDefDoDataRow(forma.DaneWprowadzone[0], aktualnyWiersz);
							OdswiezGrid(false);
						}
						catch (Exception ex)
						{
							Infra.Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
						}
					}
				}
			}
			else
			{
				MessageBox.Show("Proszę wskazać definicję", "Zmiana definicji", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		
		private void btnWybObEwUsun_CommandClick(object sender, DropDownClickEventArgs args)
		{
			// Akcja 0 deletes only the current definition; any other value clears every definition
			// of every group.
			if (args.Akcja == 0)
			{
				if (bdsWybObEw.Current != null)
				{
					var aktualnyWiersz = (DSWyborObEw.FKWyborObEwDefRow)((DataRowView)bdsWybObEw.Current).Row;
					int wSelectedLpGrupy = aktualnyWiersz.WyborObEwLpGrupy;
					// The group number is read before the row is removed, because the row cannot
					// be read afterwards.
					dsWybObEw.FKWyborObEwDef.RemoveFKWyborObEwDefRow(aktualnyWiersz);
					
					//reodczenie lp def dla pozostałych
					short lpDef = 1;
					// The remaining definitions of the group are renumbered from 1 in table order,
					// so deleting definition 2 of 1, 2, 3 leaves 1, 2 with no gap.
					foreach (var dr in dsWybObEw.FKWyborObEwDef)
					{
						if (dr.WyborObEwLpGrupy == wSelectedLpGrupy)
						{
							dr.WyborObEwLpDef = lpDef;
							lpDef++;
						}
					}
					OdswiezGrid(false);
				}
			}
			else
			{
				dsWybObEw.FKWyborObEwDef.Clear();
				OdswiezGrid(false);
			}
		}

		/// <summary>
		/// This keeps the status display in step with every add, edit and delete made above.
		/// </summary>
		private void bdsWybObEw_ListChanged(object sender, ListChangedEventArgs e)
		{
			PokazStatusWyborObEw();
		}
		#endregion

		#region Inicjowanie formy / dostepnych danych / wydruki

		private void cmbWzorzecKartoteki_BtnSzukajClick(object sender, EventArgs e)
		{
			try
			{
				string numerKsiegowyLoc = null;
				bool czyOperat = false;
				if (cmbWzorzecKartoteki.SelectedValue != null)
				{
					var propertiesTab = cmbWzorzecKartoteki.SelectedValue.ToString().Split('|');
					czyOperat = propertiesTab[0] == "P";
					numerKsiegowyLoc = propertiesTab[1];
				}
				var wzorzec = cZarzadzanie.DajWzorzecWydrukowRozr(numerKsiegowyLoc, RodzajRozr, czyOperat);
				var znaleziony = cZarzadzanie.WyszukajWzorzecWydrukowRozr(wzorzec, true, new string[] { RodzajRozr }, this);
				// The flag stops cmbWzorzecKartoteki_SelectedValueChanged from saving a parameter
				// while the list is refilled.
				blokadaZmianyWzorzecDziennikaCmb = true;
				OdswiezWzorceWydrukow();
				blokadaZmianyWzorzecDziennikaCmb = false;
				// If the search returns nothing, the template built from the current selection is
				// reselected.
				znaleziony = znaleziony ?? wzorzec;
				if (znaleziony != null)
				{
					var prefiks = string.IsNullOrEmpty(znaleziony.operat) ? "G" : "P";
					cmbWzorzecKartoteki.SelectedValue = prefiks + "|" + znaleziony.wzrRozrSymb;
				}
			}
			catch (Exception ex)
			{
				Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca", "Wybór wzorca", ex);
				// The flag is cleared here as well, so an exception thrown while refilling the
				// list does not leave template changes permanently ignored.
				blokadaZmianyWzorzecDziennikaCmb = false;
			}
		}
		#endregion

		#region Obsługa zmiany wyboru dokumentow

		private void lnkWyborDok_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			PopWyborDok popup = new PopWyborDok(okres);
			popup.WyborDok = zastosowanyWyborDok;
			// The callback applies the popup's selection and reloads the grid only when the popup
			// was neither cancelled nor failed.
			popup.PokazPopup(upr, (Control)sender, delegate(object s, PopupEventArgs args)
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					ZastosujWyborDok(popup.WyborDok);
					OdswiezGrid(false);
				}
			});
		}
		
		private void lnkWyborObEw_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			PopWyborObEw popup = new PopWyborObEw(okres);
			popup.WyborObEw = zastosowanyWyborObEw;
			popup.PokazPopup(upr, (Control)sender, delegate(object s, PopupEventArgs args)
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					ZastosujWyborObEw(popup.WyborObEw);
					OdswiezGrid(false);
				}
			});
		}

		#endregion
	
		#region Obsługa zmiany innych parametrów(uporządkowanie, dodatkowe sumy, etc)

		private void lnkUporzadkowanie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieRozr(RodzajRozr);
			// The saved parameter, if any, only prefills the popup; a writable template is fetched
			// only after the user confirms.
			FKWartDomyslnePar parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == symbolParametru);
		
			var popup = new PopUporzadkowanie(okres);
			popup.UstawDaneZapisOdczyt(funkcja.Kod + "/" + RodzajRozr, okres.okresO, upr);
			popup._Kolumny = DajKolumnyDoSortowania();
			// Sort definitions are kept per tab, indexed by ucKartotekiRozr.AktywnaZakladkaIndex,
			// so the popup edits the active tab's ordering.
			popup._WybranaDefinicja = zastosowanaDefinicjaUporzadkownia[ucKartotekiRozr.AktywnaZakladkaIndex];
			if (parametr != null)
				popup.WartoscParametru = parametr.wDomWartPar;
			popup.UporzadkowanieWprowadzaneDefinicja = zastosowaneUporzadkowanieDefinicja[ucKartotekiRozr.AktywnaZakladkaIndex];
			popup.PokazPopup(upr, (Control)sender, delegate(object s, PopupEventArgs args)
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					parametr = cZarzadzanie.DajSzablonParametruDoZapisu(symbolParametru, funkcja.Kod, true, parametryTab);
					parametr.wDomWartPar = popup.WartoscParametru;
					// The ad hoc ordering is applied directly only when no saved definition was
					// picked in the popup.
					if (popup._WybranaDefinicja == null)
						ZastosujUporzadkowanie(popup.UporzadkowanieWprowadzaneDefinicja, RodzajRozr);
					UstawParametr(parametr);
				}
			});
		}
		
		private void lnkDodatkoweSumy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var kolumnySortowania = DajKolumnyDoSortowania();
			// The active tab's sort definition is applied to the column list first, so the sort
			// directions below reflect it.
			SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(zastosowaneUporzadkowanieDefinicja[ucKartotekiRozr.AktywnaZakladkaIndex], kolumnySortowania);

			string[] kolumnyWykluczone = new string[] { };
			
			var popup = new PopDodatkoweSumy(okres);
			// Only columns that are actually sorted are offered for additional sums.
			popup.KolumnySortowania = kolumnySortowania.Where(k => k.KierunekSortowania != KolumnaSortowania.KierunekSortowaniaKol.NieSortuj && !kolumnyWykluczone.Contains(k.Nazwa)).Select(k => new KodOpis(k.Nazwa, k.WyswietlanaNazwa)).ToArray();
			popup.DaneWprowadzone = parametry.DodatkoweSumyNrKolumn(RodzajRozr);
			popup.PokazPopup(upr, (Control)sender, delegate(object s, PopupEventArgs args)
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					ZastosujDodatkoweSumy(popup.DaneWprowadzone);
				}
			});
		}
		#endregion
		
		#region Obsluga tego jak wygladaja dane - ta sekcja pozostaje w ogolnym aspekcie nizalezny od kartoteki czy dziennika

		private void chkTylkoSumy_CheckedChanged(object sender, EventArgs e)
		{
			ZastosujTylkoSumy(chkTylkoSumy.Checked);
		}
		
		private void lnkPoziomKont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// This parameter symbol is fixed and not tied to RodzajRozr, unlike the ordering
			// parameter.
			FKWartDomyslnePar parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == "600Rozr01");

			var popup = new PopPoziomKont(okres);
			if (parametr != null)
				popup.WartoscParametru = parametr.wDomWartPar;
			popup.PokazPopup(upr, (Control)sender, delegate(object s, PopupEventArgs args)
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					parametr = cZarzadzanie.DajSzablonParametruDoZapisu("600Rozr01", funkcja.Kod, true, parametryTab);
					parametr.wDomWartPar = popup.WartoscParametru;
					// Unlike the other handlers, this one passes an extra true argument to
					// UstawParametr.
					UstawParametr(parametr, false, true);
				}
			});
		}
		#endregion
		
		// Obsluga przyciskow w toolbar
		private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
		{
			// Marking the grid as shown lets the Excel export skip reloading data that is already
			// loaded.
			gridPokazany = true;
			OdswiezGrid(true);
		}

		private void infraWordExcelToolStrip1_ExcelClick(EventArgs args, object sender)
		{
			// The mode is copied into locals before any dialog opens, so the export delegate uses
			// the mode in effect when the user clicked.
			bool czyKartotekiLoc = CzyKartoteki;
            string rodzajRozr = czyKartotekiLoc ? RodzajRozr : null;
			if (czyKartotekiLoc)
				dlgZapiszExcel.FileName = "Kartoteki rozrachunków.xls";
			else
				dlgZapiszExcel.FileName = "Obroty i salda.xls";
			DialogResult dr = dlgZapiszExcel.ShowDialog(this);
			if (dr == DialogResult.OK)
			{
				// If nothing has been loaded yet, data is loaded before export so the file is not
				// empty.
				if (!gridPokazany)
				{
					gridPokazany = true;
					OdswiezGrid(true);
				}
				DSKartotekiRozr dsRozr = null;
				if (czyKartotekiLoc)
				{
					// In record mode, the dataset behind the grid of the tab matching RodzajRozr
					// is exported; in the other mode, data is read from ucKartotekiRozr inside the
					// delegate.
					dsRozr = ucKartotekiRozr.DajGridZakladki(rodzajRozr).DataSet;
				}
				RaportPostepuDialog dialog = new RaportPostepuDialog();
				dialog.Text = "Eksport do Excela";
				dialog.InformacjaPoczatkowa = "Eksport do Excela, proszę czekać...";
				dialog.MoznaAnulowac = false;
				// The progress dialog runs this delegate and passes it its reporter; the null
				// return value carries no result.
				dialog.Logika = delegate(Standardy.IRaportPostepu reporter)
				{
					if (czyKartotekiLoc)
					{
						cntrl.ZapiszDoExcela(dlgZapiszExcel.FileName, parametry, parametryTab, dsRozr, rodzajRozr, reporter);
					}
					else
					{
						cntrl.ZapiszDoExcelaObrotyISalda(dlgZapiszExcel.FileName, parametry, parametryTab, ucKartotekiRozr.DaneObrotowISald, ucKartotekiRozr.GridObrotySalda.PrezentacjaKont);
					}
					return null;
				};
				// An Abort result is treated as a failure, and the error captured in dialog.Blad
				// is shown.
				if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.Abort)
				{
					OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie eksportu danych do Excela", dialog.Blad);
					return;
				}
				// The saved file is opened only when Excel is detected; otherwise a success
				// message is shown.
				if (Infra.Excel.Narzedzia.CzyExcelZainstalowany())
				{
					System.Diagnostics.Process.Start(dlgZapiszExcel.FileName);
				}
				else
				{
					MessageBox.Show("Eksport danych do Excela zakończony sukcesem", "Eksport danych", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		private void btnPokaz_Click(object sender, EventArgs e)
		{
			// Same effect as the toolbar refresh button.
			gridPokazany = true;
			OdswiezGrid(true);
		}
	}
}
