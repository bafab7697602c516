/*
 * Handles printing, the parameter-options dialog, header sorting and list formatting for the
 * settlements card-index form. Printing takes one of two paths. When CzyKartoteki is set, a
 * card-index report asks for parameters and then prints the active tab's data. Otherwise a
 * turnover-and-balance report is built from the control's turnover data. Both paths load the grid
 * first if it has not been shown yet. The options button and header sorting both record ordering
 * choices as parameters through UstawParametry/UstawParametr.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.NFK.PlanKont.ObrotySalda.Wydruk;
using Infra.NFK.Pomocnicze;
using Infra.NFK.Rozrachunki.Kartoteki.Wydruk;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using ObInfDOK;

namespace Infra.NFK.Rozrachunki.Kartoteki {
	public partial class FrmKartotekiRozr : Form {
		private void btnDrukuj_Click(object sender, EventArgs e) {
			try {
				if (CzyKartoteki) {
					// The using block disposes the report once printing ends, and the return below
					// keeps the turnover path from running as well.
					using (RptKartotekiRozr rp = new RptKartotekiRozr(upr, cntrl, okres)) {
						// Parameters are chosen before any grid refresh, so cancelling the dialog
						// avoids loading data.
						if (!rp.PokazWyborParametrow(this)) return;

						// Data is reloaded when the grid was never shown or the control reports it
						// stale; otherwise the loaded tab data is printed as is.
						if (!gridPokazany || ucKartotekiRozr.WymaganeOdswiezenie) {
							gridPokazany = true;
							OdswiezGrid(true);
						}
						var zakladka = ucKartotekiRozr.DajGridZakladki(RodzajRozr);
						rp.PokazWydruk(parametry, RodzajRozr, zakladka.DataSet, zakladka.DajSzerokosciKolumn(), zakladka.DajWierszeZRozwinietymiRozliczeniami(), this);
					}
					return;
				}
				// tu jest wydruk na kartotece rozrachunkow, obroty i salda:
				var cntrlObrSal = new CntrlObrotySalda(upr, okres);
				var rptObrSal = new RptObrotySalda(upr, cntrlObrSal, okres);
				if (!rptObrSal.PokazWyborParametrowDlaKartotekiRozr(this)) return;
				// Only gridPokazany is checked here; WymaganeOdswiezenie is not consulted on this
				// path.
				if (!gridPokazany) {
					gridPokazany = true;
					OdswiezGrid(true);
				}
				// A null turnover set is replaced by an empty array, so the report receives an
				// empty list rather than null.
				rptObrSal.PokazWydrukRozrachunki(parametry, ucKartotekiRozr.DaneObrotowISald ?? new KontaDoZestObrotySalda[0], ucKartotekiRozr.GridObrotySalda.PrezentacjaKont, this);
			} catch (Exception ex) {
				OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji wydruku.", "Wydruk", this, ex);
			}
		}

		private void btnWyborOpcji_Click(object sender, EventArgs e) {
			// Array.Clone copies only the array, so its elements are still shared with
			// parametryTab. That is why each element is cloned before it is changed below.
			var parametryWprowadzone = (FKWartDomyslnePar[])parametryTab.Clone();
			//Dopisanie parametrów określających zastosowane uporzadkownia w kontrolkach w danym momencie
			for (int i = 0; i < zastosowanaDefinicjaUporzadkownia.Length; i++) {
				// A null entry means no ordering is applied on that tab, and its parameter keeps
				// the stored value.
				if (zastosowanaDefinicjaUporzadkownia[i] != null) {
					string rodzajRozr = ucKartotekiRozr.DajRodzajRozrZakladki(i);
					string symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieRozr(rodzajRozr);
					int indexParametr = parametryWprowadzone.FirstIndexOf(p => p.wDomSymbPar == symbolParametru);
					FKWartDomyslnePar parametr = parametryWprowadzone[indexParametr];
					parametr = (FKWartDomyslnePar)parametr.Clone();
					// The value is "G" when operator_ is empty and "P" otherwise, followed by "|"
					// and the set number. For example, an empty operator and lpZestawu 3 give
					// "G|3". A null lpZestawu makes .Value throw.
					parametr.wDomWartPar = (String.IsNullOrEmpty(zastosowanaDefinicjaUporzadkownia[i].operator_) ? "G" : "P") + "|" + zastosowanaDefinicjaUporzadkownia[i].lpZestawu.Value;
					parametryWprowadzone[indexParametr] = parametr;
				}
			}
			try {
				var cntrlZarz = new CntrlZarzadzanieRaportami(upr, okres);
				using (var dm = new FrmWartosciDomyslneRozrDM(upr, cntrlZarz, funkcja, true, okres)) {
					dm.DaneWprowadzone = parametryWprowadzone;
					// Only OK applies the edited parameters; any other result leaves the current
					// ones unchanged.
					if (dm.ShowDialog(this) == DialogResult.OK) {
						UstawParametry(dm.DaneWprowadzone, false, false);
					}
				}
			} catch (Exception ex) {
				OknaDialogowe.ErrorSzablon("Wystapił błąd podczas zmiany wartości parametrów.", "Zmiana parametrów", ex);
			}
		}

		private void cmbRodzajDat_SelectedIndexChanged(object sender, EventArgs e) {
			RodzajDatRozrEnum rodzajDat = (RodzajDatRozrEnum)cmbRodzajDat.SelectedItem;
			FKWartDomyslnePar nowyParametr = cZarzadzanie.DajSzablonParametruDoZapisu(
				"200Rozr01",
				funkcja.Kod,
				true,
				parametryTab);
			// The chosen date kind is stored by its code under the "200Rozr01" parameter, built
			// from a template based on parametryTab.
			nowyParametr.wDomWartPar = RodzajDatRozrEnumRozszerzenia.DajKod(rodzajDat);
			UstawParametr(nowyParametr, false, false);
		}

		private void cmbRodzajDat_Format(object sender, ListControlConvertEventArgs e) {
			RodzajDatRozrEnum rodzajDat = (RodzajDatRozrEnum)e.ListItem;
			e.Value = RodzajDatRozrEnumRozszerzenia.DajOpis(rodzajDat);
		}

		private void chkcmbStatusRozliczenia__FormatLista(object sender, ListControlConvertEventArgs e) {
			StatusRozliczeniaEnum status = (StatusRozliczeniaEnum)e.ListItem;
			e.Value = StatusRozliczeniaEnumRozszerzenia.DajOpis(status);
		}

		private void chkcmbStatusRozliczenia__FormatWybor(object sender, ListControlConvertEventArgs e) {
			// ListItem holds the selected statuses. Null or empty gives empty text, and two
			// statuses give their descriptions joined by ", ".
			var lista = (object[])e.ListItem;
			string display = "";
			if (lista != null && lista.Length > 0) {
				display = string.Join(", ", lista.Cast<StatusRozliczeniaEnum>().Select(w => StatusRozliczeniaEnumRozszerzenia.DajOpis(w)));
			}
			e.Value = display;
		}

		private void cmbSelekcjaDanych_Format(object sender, ListControlConvertEventArgs e) {
			WzorzecSelekcjiRozrEnum wzorzec = (WzorzecSelekcjiRozrEnum)e.ListItem;
			e.Value = WzorzecSelekcjiRozrEnumRozszerzenia.DajOpis(wzorzec);
		}

		private void ucKartotekiRozr_SortPrzezNaglowek(object sender, SortEventArgs e) {
			if (e.Kolumna != null) {
				DataTable tabela = ucKartotekiRozr.DajGridZakladki(ucKartotekiRozr.AktywnaZakladkaIndex).DataSet.DajTabeleDlaRodzajuRozr(ucKartotekiRozr.RodzajRozr);
				//ustalenie funkcji (dla których jest raport), na których bazuje dana kolumna:
				if (tabela.Columns.Contains(e.Kolumna)) {
					DataColumn kolumna = tabela.Columns[e.Kolumna];
					// Only columns backed by report functions can be sorted here; for any other
					// column e.Ustawiono is left untouched.
					short[] dzialaniaWykorzystane = cntrl.DajWykorzystaneFunkcje(kolumna);
					if (dzialaniaWykorzystane != null && dzialaniaWykorzystane.Length > 0) {
						string kierunekSort = e.CzyRosnaco ? "asc" : "desc";
						// For example, functions 12 and 15 sorted descending give "12 desc, 15
						// desc".
						string sortString = string.Join(", ", dzialaniaWykorzystane.Select(k => k.ToString() + " " + kierunekSort));

						string symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieRozr(RodzajRozr);
						FKWartDomyslnePar nowyParametr = cZarzadzanie.DajSzablonParametruDoZapisu(symbolParametru, funkcja.Kod, true, parametryTab);
						nowyParametr.wDomWartPar = UporzadkowanieMetodaEnum.Wprowadzany.DajKod();
						// The sort is applied to the grid first, and then the ordering parameter
						// is set to the entered-ordering method.
						ZastosujUporzadkowanie(sortString, RodzajRozr);
						UstawParametr(nowyParametr, true, false);
						e.Ustawiono = true;
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			// components is released only on explicit disposal, not from a finalizer.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
