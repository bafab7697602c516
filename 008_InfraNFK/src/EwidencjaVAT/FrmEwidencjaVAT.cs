/*
 * This partial form keeps the VAT register's settings object (parametry) and the side-panel
 * controls in step, and fills the status labels. On load it reads default values, reporting
 * periods, print templates, the operation list and ordering columns. PokazDaneDlaZakladki then
 * filters the templates for the active tab and pushes the stored parameters into the controls.
 * UstawParametrOkres encodes period edits as a pipe-joined string and passes it to UstawParametr.
 * PrzepiszWyboryDoParametrow copies selection rows, ordering definitions and VAT/operation choices
 * back into parametry before the grid is refreshed or a per-key window opens. Flags are set around
 * changes the code makes itself, so handlers can ignore them.
 */
#region Importy przestrzeni nazw
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using Infra;
using Infra.Typy;
using Infra.Narzedzia;
using Infra.Formy;
using Infra.XInfra;
using Infra.NFK;
using Infra.NFK.ZarzadzanieRaportami;
#endregion

namespace Infra.NFK.EwidencjaVAT
{
	public partial class FrmEwidencjaVAT : Form
	{

		/// <summary>
		/// wyświetla bieżący status definicji wyboru dokumentów
		/// </summary>
		private void PokazStatusWyborDokumentow()
		{
			// An empty binding source means no selection definition exists, and the label says
			// every document is included.
			if (bdsWybDok.Count == 0)
			{
				lblWyborDokStatus.Text = "Brak definicji (wszystkie dokumenty)";
				return;
			}
            // This default label remains when there is no saved symbol, when the rows differ from
            // the saved definition, or when loading it fails.
            string status = "(robocza definicja)";
			if (!string.IsNullOrEmpty(wyborDokWykaz.wyborDokSymbDef))
			{
				try
				{
					DSWybDok dsPomDef = new DSWybDok();
					// The saved definition loads into a separate dataset so the working rows are
					// left untouched; the last argument is true when operator_ is a non-empty
					// string.
					cZarzadzanie.DajWyborDokDefinicje(dsPomDef, wyborDokWykaz.wyborDokSymbDef, wyborDokWykaz.operator_ != "");
					// The definitions match only with equal row counts; for example, 3 working
					// rows against 2 saved rows keeps the "working" label. Both sides are sorted
					// by WyborDokLpDef, so rows are compared by ordinal rather than by table
					// order.
					if (dsPomDef.FKWyborDokDef.Count == dsWybDok.FKWyborDokDef.Count)
					{
						DSWybDok.FKWyborDokDefRow[] rowsAkt = dsWybDok.FKWyborDokDef.OrderBy(k => k.WyborDokLpDef).ToArray();
						DSWybDok.FKWyborDokDefRow[] rowsSdb = dsPomDef.FKWyborDokDef.OrderBy(k => k.WyborDokLpDef).ToArray();
						bool zgodne = true;
						for(int i = 0; i < rowsAkt.Length; i++)
						{
							DSWybDok.FKWyborDokDefRow rowAkt = rowsAkt[i];
							DSWybDok.FKWyborDokDefRow rowSdb = rowsSdb[i];
							// A difference in any one of these seven fields makes the working
							// definition count as modified.
							if (rowAkt.WyborDokWg != rowSdb.WyborDokWg ||
								rowAkt.WyborDokDzialanie != rowSdb.WyborDokDzialanie ||
								rowAkt.WyborDokRodzDef != rowSdb.WyborDokRodzDef ||
								rowAkt.WyborDokKluczMaska != rowSdb.WyborDokKluczMaska ||
								rowAkt.WyborDokKlucz != rowSdb.WyborDokKlucz ||
								rowAkt.WyborDokKluczDo != rowSdb.WyborDokKluczDo ||
								rowAkt.WyborDokKluczOd != rowSdb.WyborDokKluczOd)
							{
								zgodne = false;
								break;
							}
						}
						if (zgodne)
						{
							// Only an exact match shows the saved definition's name.
							status = wyborDokWykaz.wyborDokNzDef;
						}
					}
				}
				catch
				{
				}
			}
			lblWyborDokStatus.Text = status;
		}

		/// <summary>
		/// Copies every value in parametry into the panel controls. Selections that no longer exist
		/// in a control's list are dropped or cleared rather than forced in.
		/// </summary>
		private void OdswiezPanelParametrow()
		{
            // rejestr
            cmbRodzajRejestru.SelectedItem = parametry.RejestrSprzedazyZakupu;

			// status dokumentów
			if (parametry.StatusDokumentow != null)
			{
				// Stored statuses missing from the combo's ObjectBindingList data source are
				// silently skipped, so only offered statuses end up checked.
				ObjectBindingList<StatusDokumentowEnum> dostepneStatusyDoWyboru =
					(ObjectBindingList<StatusDokumentowEnum>)cmbStatusDokumentow.DataSource.DataSource;
				cmbStatusDokumentow._CheckedItems =
					parametry.StatusDokumentow.Where(
						status => dostepneStatusyDoWyboru.Contains(status)).Cast<object>().ToArray();
			}
            else
            {
                cmbStatusDokumentow._CheckedItems = new object[0];
            }

			// okres + miesiące
			cmbOkresRodzaj.SelectedItem = parametry.OkresRodzaj;
			cmbOkresOkres.SelectedItem = parametry.OkresOkres;
			// The period kind drives the layout. BezWyboruOkresu hides the range panel.
			// OkresObrachunkowy shows a month From–To range. OkresPodatkowy shows a single From
			// combo over months or quarters, depending on cmbOkresOkres.
			if (parametry.OkresRodzaj == OkresVATRodzajEnum.BezWyboruOkresu)
			{
				cmbOkresOkres.Visible = false;
				pnlZakresOdDo.Visible = false;
			}
			else if (parametry.OkresRodzaj == OkresVATRodzajEnum.OkresObrachunkowy)
			{
				pnlZakresOdDo.Visible = true;
				cmbOkresOkres.Visible = false;
				lblOkresOdKomentarz.Visible = true;
				pnlOkresMcDo.Visible = true;
				// The From list is filtered to monthly rows before searching. The loop index
				// therefore refers to the filtered view, which is what cmbOkresOd.SelectedIndex
				// uses.
				bdsOkresyMcOd.Filter = "" + dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='M'";
				if (parametry.OkresMiesiacOd != null)
				{
					// The first row whose Rok and Mies both match is selected. If none matches,
					// the combo keeps whatever it showed before.
					for (int i = 0; i < bdsOkresyMcOd.Count; i++)
					{
                        DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow row = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd[i]).Row;
						if (row.Rok == parametry.OkresMiesiacOd.Value.Rok && row.Mies == parametry.OkresMiesiacOd.Value.Miesiac)
						{
							cmbOkresOd.SelectedIndex = i;
							break;
						}
					}
				}

				// bdsOkresyMcDo is filtered to monthly rows once in FrmEwidencjaVAT_Load and is
				// not refiltered here.
				if (parametry.OkresMiesiacDo != null)
				{
					for (int i = 0; i < bdsOkresyMcDo.Count; i++)
					{
                        DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow row = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcDo[i]).Row;
						if (row.Rok == parametry.OkresMiesiacDo.Value.Rok && row.Mies == parametry.OkresMiesiacDo.Value.Miesiac)
						{
							cmbOkresDo.SelectedIndex = i;
							break;
						}
					}
				}
			}
			else if (parametry.OkresRodzaj == OkresVATRodzajEnum.OkresPodatkowy)
			{
				pnlZakresOdDo.Visible = true;
				cmbOkresOkres.Visible = true;
				lblOkresOdKomentarz.Visible = false;
				pnlOkresMcDo.Visible = false;
				if (parametry.OkresOkres == OkresVATOkresEnum.Miesiac)
				{
					bdsOkresyMcOd.Filter = "" + dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='M'";
					if (parametry.OkresMiesiacOd != null)
					{
						for (int i = 0; i < bdsOkresyMcOd.Count; i++)
						{
                            DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow row = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd[i]).Row;
							if (row.Rok == parametry.OkresMiesiacOd.Value.Rok && row.Mies == parametry.OkresMiesiacOd.Value.Miesiac)
							{
								cmbOkresOd.SelectedIndex = i;
								break;
							}
						}
					}
				}
				else
				{
					// Quarterly rows are matched by comparing their Mies column with the stored
					// quarter number, so quarter rows hold the quarter number in Mies.
					bdsOkresyMcOd.Filter = "" + dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='K'";
					if (parametry.OkresKwartal != null)
					{
						for (int i = 0; i < bdsOkresyMcOd.Count; i++)
						{
                            DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow row = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd[i]).Row;
							if (row.Rok == parametry.OkresKwartal.Value.Rok && row.Mies == parametry.OkresKwartal.Value.Kwartal)
							{
								cmbOkresOd.SelectedIndex = i;
								break;
							}
						}
					}
				}
			}

			// The variant list is rebuilt before the Contains check so the check sees the current
			// items. A stored variant that is not offered leaves nothing selected.
			PrzygotujCmbWariantWydruku();
			if (cmbWariantRaportu.Items.Contains(parametry.WariantWydruku))
			{
				cmbWariantRaportu.SelectedItem = parametry.WariantWydruku;
			}
			else
			{
				cmbWariantRaportu.SelectedIndex = -1;
			}
			
			// status VAT
			StatusVATEnum[] poprzednieZastosowaneStatusy = wybraneStatusyVAT;
			PrzygotujCmbWyborStatusVAT();
			StatusVATEnum[] statusyDoZaznaczenia = (poprzednieZastosowaneStatusy == null || cmbWyborStatusVAT.DataSource == null) ?
                new StatusVATEnum[0] :
                poprzednieZastosowaneStatusy.Intersect(cmbWyborStatusVAT.DataSource.Cast<StatusVATEnum>()).ToArray();
			cmbWyborStatusVAT._CheckedItems = statusyDoZaznaczenia.Cast<object>().ToArray();

			// status operacji
			string kodOperacji = this.wybranyStatusOperacjiKod;
			// An operation code that is not in the list resets the stored code to empty and
			// selects the first item. OdswiezOperacjeVAT fills that list with only the empty-code
			// "Bez wyboru" entry.
			int index = cmbWyborOperacjeVAT.Items.Cast<KodOpis>().FirstIndexOf(k => k.Kod == kodOperacji);
			if (index < 0)
			{
				wybranyStatusOperacjiKod = "";
				index = 0;
			}
			cmbWyborOperacjeVAT.SelectedIndex = index;

			// tylko dla ewidencji
			if (this.CzyEwidencja)
			{
				// fakturFP
				if (parametry.FakturyDoParagonu == FakturyDoParagonuEnum.NieUwzgledniaj)
				{
					rbNiePokazujFP.Checked = true;
				}
				else
				{
					rbPokazTylkoFP.Checked = true;
				}

				// wzorzec
				cmbWzorzecKartoteki.SelectedValue = (parametry.DajWzorzecPrezentacjiPrywatny(RodzajEwVAT) ? "P" : "G") +
						"|" + parametry.DajWzorzecPrezentacji(RodzajEwVAT);
				// Errors are cleared only when the assignment produced a non-empty string value,
				// meaning the template was found in the list.
				if (!string.IsNullOrEmpty(cmbWzorzecKartoteki.SelectedValue as string))
				{
					cmbWzorzecKartoteki._ClearErrors();
				}

				// uporzadkowanie
				if (!string.IsNullOrEmpty(zastosowaneUporzadkowanieDefinicja[ucEwidencjaVAT.AktywnaZakladkaIndex]))
				{
					// The ordering label uses the per-tab arrays indexed by the active tab, so
					// each of the three tabs shows its own ordering.
					string charakter = uporzadkowanieSprawozdawcze[ucEwidencjaVAT.AktywnaZakladkaIndex] ? "sprawozdawcze" : "dowolne";
					lblUporzadkowanie.Text = charakter + " - " + zastosowaneUporzadkowanieOpis[ucEwidencjaVAT.AktywnaZakladkaIndex];
				}
				else
				{
					lblUporzadkowanie.Text = "(brak)";
				}

				// dodatkowe sumy + tylko sumy dodatkowe
				KolumnaSortowania[] dostepneKolumny = null;
				if (parametry.DodatkoweSumyNrKolumn(RodzajEwVAT) != null &&
					parametry.DodatkoweSumyNrKolumn(RodzajEwVAT).Length > 0)
				{
					// przygotowanie pełnego zestawu kolumn wyboru
					dostepneKolumny = DajKolumnDoDodatkowychSum();
				}
				// With no extra-sum columns, the "only sums" option is disabled and forced off, so
				// a stored true value cannot survive.
				if (dostepneKolumny == null || dostepneKolumny.Length == 0)
				{
					lblDodatkoweSumy.Text = "(brak)";
					chkTylkoSumy.Enabled = false;
				}
				else
				{
					lblDodatkoweSumy.Text = string.Join(", ",
						dostepneKolumny.Select(k => k.WyswietlanaNazwa));
					chkTylkoSumy.Enabled = true;
				}
				if (chkTylkoSumy.Enabled)
				{
					chkTylkoSumy.Checked = parametry.PokazTylkoSumy(RodzajEwVAT);
				}
				else
				{
					chkTylkoSumy.Checked = false;
				}
			}
			else
			{
				// Outside register mode, the template selection is cleared and the ordering and
				// sum summaries are reset.
				cmbWzorzecKartoteki.SelectedValue = -1;
				lblUporzadkowanie.Text = "(brak)";
				lblDodatkoweSumy.Text = "(brak)";
				chkTylkoSumy.Enabled = false;
			}
		}

		/// <summary>
		/// Builds the extra-sum columns by applying the active tab's ordering string to the
		/// template's columns. A column is kept only if that ordering sorts it and its Nazwa is in
		/// the stored sum list. For example, sum list {A, B} with an ordering that sorts only A
		/// returns [A]. The result follows the order of the template columns, and an empty array is
		/// returned when there is no sum list.
		/// </summary>
		private KolumnaSortowania[] DajKolumnDoDodatkowychSum()
		{
			List<KolumnaSortowania> resultLst = new List<KolumnaSortowania>();
			if (parametry.DodatkoweSumyNrKolumn(RodzajEwVAT) != null &&
				parametry.DodatkoweSumyNrKolumn(RodzajEwVAT).Length > 0)
			{
				// przygotowanie atrybutów dla kolumn dostępnych do wyboru
				KolumnaSortowania[] dostepneKolumny = DajKolumnyDoSortowania();
				// zastosowanie uporządkowania
				SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(
					zastosowaneUporzadkowanieDefinicja[ucEwidencjaVAT.AktywnaZakladkaIndex], dostepneKolumny);
				// określenie kolumn wybranych jako dodatkowa suma
				foreach (KolumnaSortowania kolumna in dostepneKolumny)
				{
					if (kolumna.KierunekSortowania != SortOrder.None &&
						parametry.DodatkoweSumyNrKolumn(RodzajEwVAT).Contains(kolumna.Nazwa))
					{
						resultLst.Add(kolumna);
					}
				}
			}
			return resultLst.ToArray();
		}

		/// <summary>
		/// Uses the register kind of the current tab; the overload below takes the kind explicitly.
		/// </summary>
		private KolumnaSortowania[] DajKolumnyDoSortowania()
		{
			//  + kolumny do sortowania
			return cntrl.DajKolumnyWzorcaJakoKolumnySort(parametry, RodzajEwVAT);
		}

		private KolumnaSortowania[] DajKolumnyDoSortowania(string rodzajEwVAT)
		{
			//  + kolumny do sortowania
			return cntrl.DajKolumnyWzorcaJakoKolumnySort(parametry, rodzajEwVAT);
		}

		/// <summary>
		/// Refreshes the panel for the active tab while drawing is suspended on the tool strip
		/// container.
		/// </summary>
		private void PokazDaneDlaZakladki()
		{
			// The earlier suspension state is recorded so that drawing is resumed only if this
			// call suspended it. A caller's outer suspension is therefore not ended here.
			bool blokadaPrzerysowania = redrawManager.IsDrawingSuspended(toolStripContainer1);
			redrawManager.SuspendDrawing(toolStripContainer1);
			try
			{
				// tabela parametrów domyślnych
				UstawWyborParametrowDlaZakladki();

				// tabela wzorce
				blokadaZmianyWzorzecDziennikaCmb = true;
				// Templates are narrowed to the current tab's register kind. The flag set around
				// the filter change marks it as a programmatic change for the template combo.
				bdsWzorzec.Filter = "" + dsWzorce.FKVATWzorce.WzrVatRodzColumn.ColumnName + "='" + RodzajEwVAT + "'";
				blokadaZmianyWzorzecDziennikaCmb = false;

				// pozostałe pola
				UstawParametry(parametryTab, false, false);
			}
			finally
			{
				if (!blokadaPrzerysowania)
				{
					redrawManager.ResumeDrawing(toolStripContainer1);
				}
			}
		}

		/// <summary>
		/// An empty code clears the selection instead of setting an empty value. Validation errors
		/// are cleared in both cases.
		/// </summary>
		private void ZaznaczDaneInfraC1Cmb(InfraC1Combo cmb, string kodDoZaznaczenia)
		{
			if (!string.IsNullOrEmpty(kodDoZaznaczenia))
			{
				cmb.SelectedValue = kodDoZaznaczenia;
			}
			else
			{
				cmb.SelectedIndex = -1;
			}
			cmb._ClearErrors();
		}

		/// <summary>
		/// The displayed text, not the value, is remembered and later passed back as the value to
		/// reselect. If it matches no value, the combo is left as SelectedValue sets it.
		/// </summary>
		private void OdswiezWzorceWydrukow()
		{
			// pamietanie, czy kijas wybrany
			string zaznaczonyKod = cmbWzorzecKartoteki.Text;

			// wykonanie selecta
			dsWzorce.Clear();
			// The dataset is cleared, then filled by two calls that differ only in the boolean
			// flag, so both template sets share one table.
			cZarzadzanie.DajWzorceWydrukowEwVAT(dsWzorce, true, null);
			cZarzadzanie.DajWzorceWydrukowEwVAT(dsWzorce, false, null);

			// próba przywrócenia wyboru z pamięci
			ZaznaczDaneInfraC1Cmb(this.cmbWzorzecKartoteki, zaznaczonyKod);
		}

		/// <summary>
		/// The operation list is reset to a single empty-code entry, which OdswiezPanelParametrow
		/// falls back to when a stored code is not found.
		/// </summary>
		private void OdswiezOperacjeVAT()
		{
			// operacje ogólne
			cmbWyborOperacjeVAT.Items.Clear();
			object[] tabZero = new object[] { new KodOpis("", "Bez wyboru") };
			cmbWyborOperacjeVAT.Items.AddRange(tabZero);
		}

		private void PobierzKolumnyDoUporzadkowania()
		{
			cZarzadzanie.DajRozrFunkcjeDoUporzadkowania(null, dsUporzadkowanie.FKRozrachunkiFunkcje);
		}

		/// <summary>
		/// Does nothing until the grid has been shown. Otherwise it always pushes the current
		/// choices into the grid's parameters, but reloads data only when asked to.
		/// </summary>
		private void OdswiezGrid(bool wymusOdswiezenieDanych)
		{
			if (gridPokazany)
			{
				PrzepiszWyboryDoParametrow();
				ucEwidencjaVAT.Parametry = parametry;
				if (wymusOdswiezenieDanych)
				{
					ucEwidencjaVAT.OdswiezDaneWgParametrow();
				}
			}
		}

		/// <summary>
		/// Two pairs of statuses share a label, so the combo may show duplicate texts. Any other
		/// value yields an empty string.
		/// </summary>
		private string DajOpisDlaStatusuDokumentu(StatusDokumentowEnum status)
		{
			string result = string.Empty;
			switch(status)
			{
				case StatusDokumentowEnum.Zaksiegowany:
					result = "Zaksięgowane";
					break;
				case StatusDokumentowEnum.ZaksiegowanyMcZamkniety:
					result = "Zaksięgowane";
					break;
				case StatusDokumentowEnum.ZbilansowanyNiezatwierdzony:
					result = "Robocze zbilansowane";
					break;
				case StatusDokumentowEnum.ZbilansowanyZatwierdzony:
					result = "Robocze zbilansowane";
					break;
				case StatusDokumentowEnum.Niezbilansowany:
					result = "Robocze niezbilansowane";
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Encodes the period choice as "rodzaj code|okres code", followed by month|year From and
		/// month|year To for OkresObrachunkowy, or month|year for OkresPodatkowy. BezWyboruOkresu
		/// adds nothing more. Nothing is saved unless both kind combos have a selection.
		/// </summary>
		private void UstawParametrOkres(object sender)
		{
			if (blokadaZmianyOkresu)
			{
				return;
			}
			if (cmbOkresRodzaj.SelectedIndex >= 0 && cmbOkresOkres.SelectedIndex >= 0)
			{
				OkresVATRodzajEnum okresRodzaj = (OkresVATRodzajEnum)cmbOkresRodzaj.SelectedItem;
				OkresVATOkresEnum okresOkres = (OkresVATOkresEnum)cmbOkresOkres.SelectedItem;

				List<string> nowyParametr = new List<string>();
				nowyParametr.Add(OkresVATRodzajEnumRozszerzenia.DajKod(okresRodzaj));
				nowyParametr.Add(OkresVATOkresEnumRozszerzenia.DajKod(okresOkres));
				if (okresRodzaj == OkresVATRodzajEnum.OkresObrachunkowy)
				{
					DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow wybranyParamOd = null;
					DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow wybranyParamDo = null;

					if (bdsOkresyMcOd.Current != null)
					{
						wybranyParamOd = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)(((DataRowView)bdsOkresyMcOd.Current).Row);
					}
					if (bdsOkresyMcDo.Current != null)
					{
						wybranyParamDo = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)(((DataRowView)bdsOkresyMcDo.Current).Row);
					}

					// An inverted range is corrected by moving the other combo onto the one just
					// changed. For example, From at month 6 with To changed to month 4 sets From
					// to 4. The flag stops the selection changes made here from re-entering this
					// method.
					if (wybranyParamOd != null && wybranyParamDo != null &&
						new RokMiesiac(wybranyParamOd.Rok, wybranyParamOd.Mies) >
						new RokMiesiac(wybranyParamDo.Rok, wybranyParamDo.Mies))
					{
						blokadaZmianyOkresu = true;
						if (sender == bdsOkresyMcDo || sender == cmbOkresDo)
						{
							// If the matching CustRokMies entry is not in the other list, the
							// inverted range is left and saved as is.
							int indexZgodnejPozycji = cmbOkresOd.FindString(wybranyParamDo.CustRokMies, 0, "CustRokMies");
							if (indexZgodnejPozycji >= 0)
							{
								cmbOkresOd.SelectedIndex = indexZgodnejPozycji;
								// The row is re-read from Current because the selected index has
								// just changed.
								wybranyParamOd = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)(((DataRowView)bdsOkresyMcOd.Current).Row);
							}
						}
						else
						{
							int indexZgodnejPozycji = cmbOkresDo.FindString(wybranyParamOd.CustRokMies, 0, "CustRokMies");
							if (indexZgodnejPozycji >= 0)
							{
								cmbOkresDo.SelectedIndex = indexZgodnejPozycji;
								wybranyParamDo = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)(((DataRowView)bdsOkresyMcDo.Current).Row);
							}
						}
						blokadaZmianyOkresu = false;
					}

					if (wybranyParamOd != null)
					{
						nowyParametr.Add(wybranyParamOd.Mies.ToString());
						nowyParametr.Add(wybranyParamOd.Rok.ToString());
					}
					else
					{
						// Empty placeholders keep the fields at fixed positions in the joined
						// string when no row is current.
						nowyParametr.Add("");
						nowyParametr.Add("");
					}
					if (wybranyParamDo != null)
					{
						nowyParametr.Add(wybranyParamDo.Mies.ToString());
						nowyParametr.Add(wybranyParamDo.Rok.ToString());
					}
					else
					{
						nowyParametr.Add("");
						nowyParametr.Add("");
					}
				}
				else if (okresRodzaj == OkresVATRodzajEnum.OkresPodatkowy)
				{
					if (bdsOkresyMcOd.Current != null)
					{
                        DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow wybranyParamOd = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)(((DataRowView)bdsOkresyMcOd.Current).Row);
						nowyParametr.Add(wybranyParamOd.Mies.ToString());
						nowyParametr.Add(wybranyParamOd.Rok.ToString());
					}
					else
					{
						nowyParametr.Add("");
						nowyParametr.Add("");
					}
				}

				// The parameter template for this function receives the joined string as its value
				// and is applied through UstawParametr.
				FKWartDomyslnePar wybranyParam = cZarzadzanie.DajSzablonParametruDoZapisu("200VAT01", funkcja.Kod, true, parametryTab);
				wybranyParam.wDomWartPar = string.Join("|", nowyParametr);
				UstawParametr(wybranyParam, false, false);
			}
		}
		
		private void PrzepiszWyboryDoParametrow()
		{
			// definicja wyboru dok.
			FKWyborDokDef[] defWyb = new FKWyborDokDef[dsWybDok.FKWyborDokDef.Count];
			// Rows are converted in table order into an array sized to the row count.
			int lp = 0;
			foreach (DSWybDok.FKWyborDokDefRow wiersz in dsWybDok.FKWyborDokDef)
			{
				defWyb[lp] = FKWyborDokDef.DataRow2FKWyborDokDef(wiersz);
				lp++;
			}
			parametry.WyborDokWprowadzanyDefinicja = defWyb;

			// pilnowanie definicji uporządkowania (bez nich nie będzie sortowania)
			if (!parametry.DajUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(0)).HasValue)
			{
				parametry.UstawUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(0), UporzadkowanieMetodaEnum.Wprowadzany);
			}
			if (!parametry.DajUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(1)).HasValue)
			{
				parametry.UstawUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(1), UporzadkowanieMetodaEnum.Wprowadzany);
			}
			if (!parametry.DajUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(2)).HasValue)
			{
				parametry.UstawUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(2), UporzadkowanieMetodaEnum.Wprowadzany);
			}
			// definicja uporządkowania
			parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucEwidencjaVAT.DajRodzajEwVATZakladki(0),
				zastosowaneUporzadkowanieDefinicja[0]);
			parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucEwidencjaVAT.DajRodzajEwVATZakladki(1),
				zastosowaneUporzadkowanieDefinicja[1]);
			parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucEwidencjaVAT.DajRodzajEwVATZakladki(2),
				zastosowaneUporzadkowanieDefinicja[2]);

			// statusy VAT
			parametry.StatusyVAT = this.wybraneStatusyVAT == null || this.wybraneStatusyVAT.Length == 0 ? null : (StatusVATEnum[])wybraneStatusyVAT.Clone();

			// status operacji
			parametry.StatusOperacji = this.wybranyStatusOperacjiKod;
		}

		/// <summary>
		/// Choices are copied into parametry first so that the new window starts from the current
		/// panel state. It opens non-modally, owned by this form, with the active tab's selected
		/// row and dataset.
		/// </summary>
		private void PokazOknoAkcjaNaKluczu()
		{
			PrzepiszWyboryDoParametrow();
			UCGridEwidencjaVAT grid = ucEwidencjaVAT.DajGridZakladki(ucEwidencjaVAT.AktywnaZakladkaIndex);
			FrmEwidencjaVATDlaKlucza frm = new FrmEwidencjaVATDlaKlucza(upr, funkcja, ucEwidencjaVAT.RodzajEwVAT,
				grid.WybranyWiersz, grid.DataSet, parametry,
				parametryTab, uporzadkowanieSprawozdawcze,
				zastosowanaDefinicjaUporzadkownia, zastosowaneUporzadkowanieDefinicja,
				zastosowaneUporzadkowanieOpis, zastosowaneDodatkoweSumy, zastosowaneTylkoSumy,
				wybraneStatusyVAT, wybranyStatusOperacjiKod, okres);
			frm.Show(this);
		}

		private void FrmEwidencjaVAT_Load(object sender, EventArgs e)
		{
			// The designer text serves as a format string, filled with the function code and
			// description and the period's start and end dates.
			Text = string.Format(Text, funkcja.Kod + " " + funkcja.Opis, okres.dataOd.ToShortDateString(), okres.dataDo.ToShortDateString());

			parametryTab = cZarzadzanie.DajWartosciDomyslneEwVATOper(funkcja.Kod);

			// okresy do okalania + miesiące
			cZarzadzanie.DajOkresySprawDlaWartosciDomyslnychEwVAT(dsWartDomyslne.FKOkresySprawozdawcze);
			cmbOkresOd.Visible = true;
			cmbOkresOd.Rebind(true);
			cmbOkresOd.DroppedDown = true;
			cmbOkresOd.DroppedDown = false;
			cmbOkresDo.Visible = true;
			cmbOkresDo.Rebind(true);
			cmbOkresDo.DroppedDown = true;
			cmbOkresDo.DroppedDown = false;
			// The To list is permanently monthly; only the From list's filter changes with the
			// period kind in OdswiezPanelParametrow.
			bdsOkresyMcDo.Filter = "" + dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='M'";

			//  + Wzorce
			OdswiezWzorceWydrukow();

			//  + Operacje
			OdswiezOperacjeVAT();

			// kolumny do uporządkowania
			PobierzKolumnyDoUporzadkowania();

			// odświeżenie danych dla etykiety
			PokazDaneDlaZakladki();
			
			// The form is made fully opaque only after all the loading above.
			Opacity = 1F;
		}

		/// <summary>
		/// A tab switch re-runs the whole per-tab refresh, including the template filter and the
		/// parameters.
		/// </summary>
		private void ucEwidencjaVAT_AktywnaZakladkaChanged(object sender, EventArgs e)
		{
			// odświeżenie drzewa definicji wyborów i definicji wyraportowanych wartości
			PokazDaneDlaZakladki();
		}

		/// <summary>
		/// Formats each entry in the status list with its descriptive label.
		/// </summary>
		private void cmbStatusDokumentow__FormatLista(object sender, ListControlConvertEventArgs e)
		{
			StatusDokumentowEnum status = (StatusDokumentowEnum)e.ListItem;
			e.Value = DajOpisDlaStatusuDokumentu(status);
		}

		/// <summary>
		/// The closed combo's text joins the labels of the checked statuses with commas, or shows
		/// "Bez wyboru" when none is checked.
		/// </summary>
		private void cmbStatusDokumentow__FormatWybor(object sender, ListControlConvertEventArgs e)
		{
			if (((object[])cmbStatusDokumentow._CheckedItems).Length > 0)
			{
				string[] opisy = ((object[])cmbStatusDokumentow._CheckedItems).Cast<StatusDokumentowEnum>().Select(status => DajOpisDlaStatusuDokumentu(status)).ToArray();
				e.Value = string.Join(", ", opisy);
			}
			else
			{
				e.Value = "Bez wyboru";
			}
		}

	}
}
